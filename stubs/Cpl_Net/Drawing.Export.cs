// Replacement of the core library's access to the building objects of the drawing and to the solids
// of the CAD system, as the IFC export reads them: the bars, panels, fronts and logical elements
// (entities whose TYPE is BAR, PANEL, FRONT, LOGI_ELEM), and the faces of a solid. A solid (TYPE
// 3DSOLID) is held as a region extruded along a vector:
//   ("REGION" (0 . #(#p(x y z) …)) (1 . #(…)) …)   its outlines as points, the border first, then holes
//   ("EXTR" . #p(x y z))                            the extrusion
using System.Collections.Generic;

namespace Cpl_Net
{
	internal sealed partial class Drawing
	{
		/// <summary>The entities whose TYPE is <paramref name="type"/>, in the drawing's order.</summary>
		internal Ename[] OfType(string type)
		{
			var l = new List<Ename>();
			foreach (var e in _root.Entries)
			{
				string t = null;
				if (e.Key is int h && e.Value.get("TYPE", ref t) && t == type) l.Add(new Ename(h));
			}
			return l.ToArray();
		}
	}

	public static partial class Main
	{
		/// <summary>The bars of the drawing.</summary>
		public static Ename[] buildBarAll() { return Drawing.Current.OfType("BAR"); }

		/// <summary>The panels of the drawing.</summary>
		public static Ename[] buildPanelAll() { return Drawing.Current.OfType("PANEL"); }

		/// <summary>The fronts of the drawing.</summary>
		public static Ename[] buildFrontAll() { return Drawing.Current.OfType("FRONT"); }

		/// <summary>The logical elements of the drawing.</summary>
		public static Ename[] LogiElemAll() { return Drawing.Current.OfType("LOGI_ELEM"); }

		/// <summary>
		/// The faces of the solid <paramref name="solid"/>, each a region (its outer loop first, then
		/// its holes) whose loops run counter-clockwise seen from outside: the base, the top, and one
		/// four-sided face for each edge of the outlines. Empty where the drawing holds no such solid.
		/// </summary>
		public static Vertex3Array GetObjSolidsByEname(Ename solid)
		{
			var faces = new Vertex3Array();
			DataItem d = Drawing.Current.Data(solid);
			Point3d extr = null;
			if (d == null || !d.get("EXTR", ref extr) || d.get("REGION") == null) return faces;
			Vector3d v = extr.asVector();
			Vertex2Array bottom = new Vertex2Array(), top = new Vertex2Array();
			var sides = new List<VertexArray>();
			foreach (var e in d.get("REGION").Entries)
			{
				Point3d[] a = null;
				if (!e.Value.get(null, ref a) || a.Length < 3) continue;
				var p = new List<Point3d>(a);
				// The border turns counter-clockwise about the extrusion, the holes clockwise.
				double n = 0;
				for (int i = 0; i < p.Count; i++)
				{
					Point3d p1 = p[i], p2 = p[(i + 1) % p.Count];
					n += (p1.y - p2.y) * (p1.z + p2.z) * v.x + (p1.z - p2.z) * (p1.x + p2.x) * v.y + (p1.x - p2.x) * (p1.y + p2.y) * v.z;
				}
				if (n > 0 != (top.len() == 0)) p.Reverse();
				top.append(SolidLoop(p.ConvertAll(q => q.move(v))));
				for (int i = 0; i < p.Count; i++)
				{
					Point3d p1 = p[i], p2 = p[(i + 1) % p.Count];
					sides.Add(SolidLoop(new List<Point3d> { p1, p2, p2.move(v), p1.move(v) }));
				}
				p.Reverse();
				bottom.append(SolidLoop(p));
			}
			if (top.len() == 0) return faces;
			faces.append(bottom);
			faces.append(top);
			foreach (var s in sides) faces.append(new Vertex2Array(s));
			return faces;
		}

		/// <summary>The closed loop through the points.</summary>
		static VertexArray SolidLoop(List<Point3d> p)
		{
			var va = new VertexArray();
			for (int i = 0; i < p.Count; i++) va.append(new Vertex(p[i], p[(i + 1) % p.Count]));
			return va;
		}

		/// <summary>The elements of the drawing (TYPE ELEM).</summary>
		public static Ename[] elemAll() { return Drawing.Current.OfType("ELEM"); }
	}
}
