// Replacement of the core library's region functions. A region is a Vertex2Array: closed outlines,
// those not inside another the border, those inside one holes; a Vertex3Array holds regions. The
// Boolean operations split both regions' vertices where they meet, keep the pieces that lie inside
// or outside the other region (pieces running along the other's border by their direction) and
// chain the pieces to outlines again.
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The union of two regions; false where it is empty.</summary>
		public static bool gRegionUnion(Vertex2Array a, Vertex2Array b, ref Vertex3Array res) { return Boolean(a, b, 0, ref res); }
		/// <summary>The common part of two regions; false where they have none.</summary>
		public static bool gRegionSect(Vertex2Array a, Vertex2Array b, ref Vertex3Array res) { return Boolean(a, b, 1, ref res); }
		/// <summary>Region <paramref name="a"/> less region <paramref name="b"/>; false where nothing is left.</summary>
		public static bool gRegionDiff(Vertex2Array a, Vertex2Array b, ref Vertex3Array res) { return Boolean(a, b, 2, ref res); }

		/// <summary>
		/// The part of the region to the right of <paramref name="vx"/> (its line extended; for an arc,
		/// its circle), as the outlines of the pieces.
		/// </summary>
		public static Vertex2Array gRegionSlice(Vertex2Array reg, Vertex vx)
		{
			var r = new Vertex2Array();
			var ext = gVllExtmax(reg);
			if (ext.Count == 0) return r;
			Vertex2Array side;
			int op = 1;
			if (vx.IsArc)
			{
				side = new Vertex2Array(gOutline(0x16, vx.cen().asVector(), vx.Radius));
				if (vx.bulg > 0) op = 2;
			}
			else
			{
				double l = vx.p1.distanceTo(vx.p2), R = 2 * (((Point3d)ext[0]).distanceTo((Point3d)ext[1]) + vx.p1.distanceTo((Point3d)ext[0]) + l) + 1;
				if (l < Geo.Eps) return r;
				var d = new Vector3d((vx.p2.x - vx.p1.x) / l * R, (vx.p2.y - vx.p1.y) / l * R);
				var n = new Vector3d(d.y, -d.x);
				Point3d a = vx.p1.move(new Vector3d(-d.x, -d.y)), b = vx.p2.move(d), c = b.move(n), e = a.move(n);
				var box = new VertexArray(new Vertex(a, b)).append(new Vertex(b, c)).append(new Vertex(c, e)).append(new Vertex(e, a));
				side = new Vertex2Array(box);
			}
			var res = new Vertex3Array();
			if (Boolean(reg, side, op, ref res))
				foreach (var g in res.L) r.L.AddRange(g.L);
			return r;
		}

		/// <summary>op 0 union, 1 common part, 2 difference.</summary>
		static bool Boolean(Vertex2Array a, Vertex2Array b, int op, ref Vertex3Array res)
		{
			List<VertexArray> ra = Rings(a), rb = Rings(b);
			var pieces = new List<Vertex>();
			foreach (var v in Pieces(ra, rb))
			{
				int k = Classify(v, rb);
				if (op == 0 ? k == 0 || k == 2 : op == 1 ? k == 1 || k == 2 : k == 0 || k == 3) pieces.Add(v);
			}
			foreach (var v in Pieces(rb, ra))
			{
				int k = Classify(v, ra);
				if (op == 0 && k == 0 || op == 1 && k == 1) pieces.Add(v);
				else if (op == 2 && k == 1) pieces.Add(v.reverse());
			}
			res = Group(Chain(pieces));
			return res.len() > 0;
		}

		/// <summary>Closed, oriented copies of the region's outlines.</summary>
		static List<VertexArray> Rings(Vertex2Array reg)
		{
			var c = new Vertex2Array();
			foreach (var vl in reg.L)
			{
				var r = new VertexArray(vl).norm();
				if (r.len() == 0) continue;
				if (!r.isClosed()) r.append(new Vertex(r.V[r.V.Count - 1].p2, r.V[0].p1));
				c.L.Add(r);
			}
			gVllOrientSet(ref c);
			return c.L;
		}

		/// <summary>The vertices of <paramref name="rs"/>, split where they meet those of <paramref name="other"/>.</summary>
		static List<Vertex> Pieces(List<VertexArray> rs, List<VertexArray> other)
		{
			var l = new List<Vertex>();
			foreach (var r in rs)
				foreach (var v in r.V)
				{
					var pts = new List<Point3d>();
					foreach (var o in other) foreach (var w in o.V) pts.AddRange(Geo.Meet(v, w));
					l.AddRange(Split(new List<Vertex> { v }, pts).V);
				}
			l.RemoveAll(v => v.bulgLen() < Geo.Eps);
			return l;
		}

		/// <summary>0 outside the outlines, 1 inside, 2 along their border the same way, 3 along it the other way.</summary>
		static int Classify(Vertex v, List<VertexArray> rs)
		{
			var m = v.mid();
			foreach (var r in rs)
				foreach (var w in r.V)
					if (w.On(m)) return Math.Cos(v.wTan(m) - w.wTan(m)) > 0 ? 2 : 3;
			return Math.Abs(Winding(rs, m)) > 0.5 ? 1 : 0;
		}

		/// <summary>Joins the pieces end to start into closed outlines.</summary>
		static List<VertexArray> Chain(List<Vertex> pieces)
		{
			var rings = new List<VertexArray>();
			while (pieces.Count > 0)
			{
				var r = new VertexArray();
				r.V.Add(pieces[0]); pieces.RemoveAt(0);
				while (!r.isClosed())
				{
					int k = pieces.FindIndex(v => v.p1.Same(r.V[r.V.Count - 1].p2, 1e-5));
					if (k < 0) break;
					r.V.Add(pieces[k]); pieces.RemoveAt(k);
				}
				if (r.isClosed() && Math.Abs(Area(r.norm())) > Geo.Eps) rings.Add(r);
			}
			return rings;
		}

		/// <summary>Regions from oriented outlines: each counter-clockwise one with the clockwise ones inside it as holes.</summary>
		static Vertex3Array Group(List<VertexArray> rings)
		{
			var res = new Vertex3Array();
			var outers = rings.FindAll(r => Area(r) > 0);
			outers.Sort((x, y) => Area(x).CompareTo(Area(y)));
			var regs = outers.ConvertAll(o => new Vertex2Array(o));
			foreach (var h in rings.FindAll(r => Area(r) < 0))
			{
				int i = outers.FindIndex(o => Math.Abs(Winding(new[] { o }, h.V[0].mid())) > 0.5);
				if (i >= 0) regs[i].append(h);
			}
			regs.Reverse();
			foreach (var g in regs) res.L.Add(g);
			return res;
		}
	}
}
