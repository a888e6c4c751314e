// Replacement of the core library's regions made of contours (a region object's REG: its contours
// keyed "1", "2", …, each with GEN, what makes it — a drawn contour as a vertex array, or a drill —
// and its placement MOV, SCAL, ROT), their section values, and the matrices that place them.
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
	/// <summary>A list of vectors.</summary>
	public partial class Vector3Array
	{
		internal readonly List<Vector3d> V = new List<Vector3d>();
	}

	public partial class Matrix3d
	{
		/// <summary>Sets this matrix to the scaling by <paramref name="s"/> (one factor an axis) followed by the rotation by <paramref name="rot"/> about the Z axis.</summary>
		public Matrix3d setToSRM(Point3d s, double rot)
		{
			var r = Rotation(rot).multiply(Scaling(new Vector3d(s.x, s.y, s.z)));
			Array.Copy(r.m, m, 16);
			return this;
		}

		/// <summary>A new scaling by one factor an axis about the origin.</summary>
		internal static Matrix3d Scaling(Vector3d s)
		{
			var r = new Matrix3d();
			r.m[0, 0] = s.x; r.m[1, 1] = s.y; r.m[2, 2] = s.z;
			return r;
		}

		/// <summary>Sets this matrix to scale by <paramref name="s"/> (x, y, z), then turn by <paramref name="ang"/> about Z, then move by <paramref name="v"/>.</summary>
		public Matrix3d setToSRM(Point3d s, double ang, Vector3d v) { return setToSRM(s, ang).setTranslation(v); }
	}

	public static partial class Main
	{
		/// <summary>
		/// The contours of a region's REG, one for each entry in key order: its GEN (a drawn contour, or a drill's
		/// outline) scaled by SCAL, turned by ROT and moved by MOV. An entry that gives none gives an empty contour.
		/// </summary>
		public static Vertex2Array regionVll(DataItem reg)
		{
			var r = new Vertex2Array();
			var keys = new List<object>();
			foreach (var e in reg.Entries) keys.Add(e.Key);
			keys.Sort((a, b) => string.CompareOrdinal(Convert.ToString(a).PadLeft(9), Convert.ToString(b).PadLeft(9)));
			foreach (object k in keys)
			{
				DataItem c = reg.get(k), gen = c.get("GEN");
				var vl = Contour(gen);
				Point3d mov = new Point3d();
				Vector3d scal = new Vector3d(1, 1, 1);
				double rot = 0;
				c.get("MOV", ref mov); c.get("SCAL", ref scal); c.get("ROT", ref rot);
				r.L.Add(vl.transformBy(Matrix3d.Rotation(rot).setTranslation(mov.asVector()).multiply(Matrix3d.Scaling(scal))));
			}
			return r;
		}

		/// <summary>The contour that GEN makes: a drawn one (its first outline), or the top view of a drill; empty for any other.</summary>
		static VertexArray Contour(DataItem gen)
		{
			string type = "";
			if (gen == null) return new VertexArray();
			if (gen.Value is Vertex2Array va) return va.len() > 0 ? va.getVertexArray(0) : new VertexArray();
			if (gen.Value is VertexArray vl) return new VertexArray(vl);
			return gen.get("TYPE", ref type) && type == "DRILL" ? DrillOutline(gen) : new VertexArray();
		}

		/// <summary>The top view of a drill about its axis: a circle of its diameter D, for a slot (CONS L) one of length B along X.</summary>
		internal static VertexArray DrillOutline(DataItem drill)
		{
			double d = 0, b = 0;
			string cons = "";
			drill.get("D", ref d); drill.get("B", ref b); drill.get("CONS", ref cons);
			double r = d / 2, h = cons == "L" ? Math.Max(0, b - d) / 2 : 0;
			if (r <= 0) return new VertexArray();
			if (h <= 0) return gOutline(0x16, new Vector3d(), r);
			Point3d a = new Point3d(h, -r), c = new Point3d(h, r), e = new Point3d(-h, r), f = new Point3d(-h, -r);
			return new VertexArray(new Vertex(a, c, 1)).append(new Vertex(c, e)).append(new Vertex(e, f, 1)).append(new Vertex(f, a));
		}

		/// <summary>The contours that can bound a region: each closed (after dropping vertices of no length) and of an area; copies, in order.</summary>
		public static Vertex2Array gVllRegionsPrepare(ref Vertex2Array vll)
		{
			var r = new Vertex2Array();
			foreach (var vl in vll.L)
			{
				var c = new VertexArray(vl).norm();
				if (c.isClosed() && Math.Abs(Area(c)) > Geo.Eps) r.L.Add(c);
			}
			return r;
		}

		/// <summary>The regions that the closed contours make: each outer contour with the contours inside it as holes, the largest first; <paramref name="vll"/> is turned outer counter-clockwise, holes clockwise.</summary>
		public static Vertex3Array gVllRegions(ref Vertex2Array vll)
		{
			var c = new Vertex2Array(vll);
			gVllOrientSet(ref c);
			vll = c;
			return Group(new List<VertexArray>(c.L));
		}

		/// <summary>The section values of a region: A its area (outer contours less their holes).</summary>
		public static DataItem gRegStatik(Vertex2Array reg)
		{
			var c = new Vertex2Array(reg);
			gVllOrientSet(ref c);
			double a = 0;
			foreach (var vl in c.L) a += Area(vl);
			var d = new DataItem();
			d.set("A", a);
			return d;
		}

		/// <summary>The placement of a part: scale by its SCAL, turn by its ROT, move by its MOV (each missing one leaves the identity).</summary>
		public static Matrix3d gMtxLocal(DataItem part)
		{
			Point3d mov = new Point3d();
			Vector3d scal = new Vector3d(1, 1, 1);
			double rot = 0;
			if (part != null) { part.get("MOV", ref mov); part.get("SCAL", ref scal); part.get("ROT", ref rot); }
			return new Matrix3d().setToSRM(new Point3d(scal.x, scal.y, scal.z), rot, mov.asVector());
		}
	}
}
