// Replacement of the core library's geometry functions (angles in radians, counter-clockwise from
// the X axis; polylines are VertexArrays, see Geometry.Arrays.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The point at distance <paramref name="d"/> from <paramref name="p"/> in direction <paramref name="ang"/>.</summary>
		public static Point3d polar(Point3d p, double ang, double d) { return new Point3d(p.x + d * Math.Cos(ang), p.y + d * Math.Sin(ang), p.z); }
		/// <summary>The direction angle from p1 to p2 in the XY plane, 0 to 2π.</summary>
		public static double angle(Point3d p1, Point3d p2) { return gAng(Math.Atan2(p2.y - p1.y, p2.x - p1.x)); }
		/// <summary>The angle brought into 0 to 2π.</summary>
		public static double gAng(double a) { a %= 2 * Math.PI; if (a < 0) a += 2 * Math.PI; return a >= 2 * Math.PI ? 0 : a; }
		public static double gRad(double deg) { return deg * Math.PI / 180; }
		public static double gDeg(double rad) { return rad * 180 / Math.PI; }
		/// <summary>The bulge of an arc of included angle <paramref name="a"/>.</summary>
		public static double gAngBulg(double a) { return Math.Tan(a / 4); }
		/// <summary>The included angle of an arc of bulge <paramref name="b"/>.</summary>
		public static double gBulgAng(double b) { return 4 * Math.Atan(b); }
		public static double disTance(Point3d p1, Point3d p2) { return p1.distanceTo(p2); }

		/// <summary>
		/// The intersection of the lines p1-p2 and p3-p4 in the XY plane; with <paramref name="onseg"/>
		/// it must lie on both segments. False for parallel lines.
		/// </summary>
		public static bool inters(Point3d p1, Point3d p2, Point3d p3, Point3d p4, bool onseg, ref Point3d pi)
		{
			double dx1 = p2.x - p1.x, dy1 = p2.y - p1.y, dx2 = p4.x - p3.x, dy2 = p4.y - p3.y, d = dx1 * dy2 - dy1 * dx2;
			if (Math.Abs(d) < 1e-12 * (dx1 * dx1 + dy1 * dy1 + dx2 * dx2 + dy2 * dy2) || d == 0) return false;
			double t = ((p3.x - p1.x) * dy2 - (p3.y - p1.y) * dx2) / d, u = ((p3.x - p1.x) * dy1 - (p3.y - p1.y) * dx1) / d;
			const double e = 1e-10;
			if (onseg && (t < -e || t > 1 + e || u < -e || u > 1 + e)) return false;
			pi = new Point3d(p1.x + t * dx1, p1.y + t * dy1, p1.z + t * (p2.z - p1.z));
			return true;
		}

		/// <summary>The angle across the vertex at <paramref name="p"/>: its tangent turned left by 90°.</summary>
		public static double gVxWrad(Vertex vx, Point3d p) { return gAng(vx.wTan(p) + Math.PI / 2); }

		/// <summary>The octant of the vertex's chord: 0, 2, 4, 6 along +X, +Y, -X, -Y; 1, 3, 5, 7 between.</summary>
		public static int gVxOktant(Vertex vx)
		{
			double dx = vx.p2.x - vx.p1.x, dy = vx.p2.y - vx.p1.y;
			if (Math.Abs(dy) < Geo.Eps) return dx >= -Geo.Eps ? 0 : 4;
			if (Math.Abs(dx) < Geo.Eps) return dy > 0 ? 2 : 6;
			return dy > 0 ? (dx > 0 ? 1 : 3) : (dx < 0 ? 5 : 7);
		}

		/// <summary>The octant of each vertex, in order.</summary>
		public static int[] gVlOktant(VertexArray vl) { return vl.V.ConvertAll(gVxOktant).ToArray(); }

		/// <summary>
		/// A standard outline at <paramref name="basis"/>: 0x01 a rectangle of width p[0] and height
		/// p[1] from that corner, 0x0a one centred on it, 0x16 a circle of radius |p[0]| about it (two
		/// half arcs from +X), 0x1c a triangle about it with corners |p[0]| away (point up, down for a
		/// negative p[0]; the side facing the point halved), 0x22 a hexagon about it with corners
		/// |p[0]| away (a side at +X). Other codes give an empty array.
		/// </summary>
		public static VertexArray gOutline(int type, Vector3d basis, params double[] p)
		{
			var vl = new VertexArray();
			var o = new Point3d(basis.x, basis.y, basis.z);
			if (type == 0x01 && p.Length >= 2)
			{
				var c = new[] { o, new Point3d(o.x + p[0], o.y, o.z), new Point3d(o.x + p[0], o.y + p[1], o.z), new Point3d(o.x, o.y + p[1], o.z) };
				for (int i = 0; i < 4; i++) vl.append(new Vertex(c[i], c[(i + 1) % 4]));
			}
			else if (type == 0x16 && p.Length >= 1)
			{
				Point3d a = polar(o, 0, Math.Abs(p[0])), b = polar(o, Math.PI, Math.Abs(p[0]));
				vl.append(new Vertex(a, b, 1)).append(new Vertex(b, a, 1));
			}
			else if (type == 0x0a && p.Length >= 2) return gOutline(0x01, new Vector3d(o.x - p[0] / 2, o.y - p[1] / 2, o.z), p[0], p[1]);
			else if ((type == 0x1c || type == 0x22) && p.Length >= 1)
			{
				double r = Math.Abs(p[0]), up = p[0] < 0 ? -1 : 1;
				var c = new List<Point3d>();
				if (type == 0x22) for (int i = 0; i < 6; i++) c.Add(polar(o, Math.PI / 6 + i * Math.PI / 3, r));
				else { c.Add(polar(o, up * Math.PI * 7 / 6, r)); c.Add(polar(o, up * Math.PI / 2, r)); c.Add(polar(o, -up * Math.PI / 6, r)); c.Add(new Point3d(o.x, o.y - up * r / 2, o.z)); }
				for (int i = 0; i < c.Count; i++) vl.append(new Vertex(c[i], c[(i + 1) % c.Count]));
			}
			return vl;
		}

		/// <summary>The outline <paramref name="type"/> at the origin.</summary>
		public static VertexArray gOutline(int type, double[] p) { return gOutline(type, new Vector3d(), p); }

		/// <summary>The first vertex of <paramref name="vl"/> on which <paramref name="p"/> lies.</summary>
		public static bool gVxSearch(VertexArray vl, Point3d p, ref Vertex vx)
		{
			var v = vl.V.Find(w => w.On(p));
			if (v == null) return false;
			vx = new Vertex(v);
			return true;
		}

		/// <summary>The meeting point of the lines or circles carrying the two vertices nearest to <paramref name="p"/>; null where they do not meet.</summary>
		public static Point3d gVxIntNear(Vertex v1, Vertex v2, Point3d p) { return Nearest(p, Geo.Raw(v1, v2)); }

		/// <summary>The point of <paramref name="pa"/> nearest to <paramref name="p"/>; null for none.</summary>
		public static Point3d gNearP1(Point3d p, Point3dArray pa) { return Nearest(p, pa.P); }

		static Point3d Nearest(Point3d p, List<Point3d> l)
		{
			Point3d best = null;
			foreach (var q in l) if (best == null || q.distanceTo(p) < best.distanceTo(p)) best = q;
			return best == null ? null : new Point3d(best);
		}

		/// <summary>The position of the point of <paramref name="vl"/> nearest to <paramref name="p"/>: vertex index plus parameter.</summary>
		static double PosOn(VertexArray vl, Point3d p)
		{
			double best = 0, dist = double.MaxValue;
			for (int i = 0; i < vl.V.Count; i++)
			{
				double t = Math.Max(0, Math.Min(1, vl.V[i].Param(p))), d = vl.V[i].At(t).distanceTo(p);
				if (d < dist - 1e-12) { dist = d; best = i + t; }
			}
			return best;
		}

		/// <summary>The part of <paramref name="vl"/> between the points (taken where they lie on it), in the array's direction.</summary>
		public static VertexArray gVlCut(VertexArray vl, Point3d pa, Point3d pb)
		{
			var r = new VertexArray();
			if (vl.len() == 0) return r;
			double sa = PosOn(vl, pa), sb = PosOn(vl, pb);
			if (sa > sb) { double s = sa; sa = sb; sb = s; }
			int i0 = Math.Min((int)sa, vl.len() - 1), i1 = Math.Min((int)sb, vl.len() - 1);
			for (int i = i0; i <= i1; i++)
			{
				var v = vl.V[i];
				double t0 = i == i0 ? sa - i0 : 0, t1 = i == i1 ? sb - i1 : 1;
				if (t1 - t0 > 1e-12) r.V.Add(v.Part(t0, t1, v.At(t0), v.At(t1)));
			}
			return r;
		}

		/// <summary>A copy of <paramref name="vl"/> whose vertices are split at the given points lying inside them.</summary>
		public static VertexArray gVlSplit(VertexArray vl, Point3dArray pts) { return Split(vl.V, pts.P); }

		internal static VertexArray Split(List<Vertex> vs, List<Point3d> pts)
		{
			var r = new VertexArray();
			foreach (var v in vs)
			{
				var cut = new List<KeyValuePair<double, Point3d>>();
				foreach (var p in pts)
					if (v.On(p) && !v.p1.Same(p) && !v.p2.Same(p) && !cut.Exists(c => c.Value.Same(p)))
						cut.Add(new KeyValuePair<double, Point3d>(v.Param(p), p));
				cut.Sort((a, b) => a.Key.CompareTo(b.Key));
				double t = 0; Point3d s = v.p1;
				foreach (var c in cut) { r.V.Add(v.Part(t, c.Key, s, c.Value)); t = c.Key; s = c.Value; }
				r.V.Add(v.Part(t, 1, s, v.p2));
			}
			return r;
		}

		/// <summary>
		/// The outline of a band of width <paramref name="w"/> along <paramref name="vl"/>, half on
		/// each side: the right side forward, the left side back, joined at the ends.
		/// </summary>
		public static Vertex2Array gVlThick(VertexArray vl, double w)
		{
			if (vl.len() == 0) return new Vertex2Array();
			VertexArray right = new VertexArray(vl).offset(w / 2), left = new VertexArray(vl).offset(-w / 2);
			Reverse(left);
			right.append(new Vertex(right.V[right.V.Count - 1].p2, left.V[0].p1)).append(left);
			right.append(new Vertex(left.V[left.V.Count - 1].p2, right.V[0].p1));
			return new Vertex2Array(right);
		}

		/// <summary>The width along the direction <paramref name="ang"/> of the array's extents.</summary>
		public static double gVlExtmaxX(VertexArray vl, double ang = 0) { return Extent(vl, ang, true); }
		/// <summary>The height across the direction <paramref name="ang"/> of the array's extents.</summary>
		public static double gVlExtmaxY(VertexArray vl, double ang = 0) { return Extent(vl, ang, false); }

		static double Extent(VertexArray vl, double ang, bool x)
		{
			Point3d a = null, b = null;
			if (!vl.getTransformedCopy(Matrix3d.Rotation(-ang)).extents(ref a, ref b)) return 0;
			return x ? b.x - a.x : b.y - a.y;
		}

		/// <summary>The lower left and upper right corners of all outlines' extents; empty where there are none.</summary>
		public static ArrayList gVllExtmax(Vertex2Array vll)
		{
			Point3d a = null, b = null;
			foreach (var vl in vll.L) foreach (var v in vl.V) v.Extend(ref a, ref b);
			return a == null ? new ArrayList() : new ArrayList { a, b };
		}

		/// <summary>True where <paramref name="p"/> lies inside the closed outline; a point on it counts as <paramref name="border"/>.</summary>
		public static bool gVlPtInside(VertexArray vl, Point3d p, bool border = false)
		{
			if (vl.isPoint(p)) return border;
			return Math.Abs(Winding(new[] { vl }, p)) > 0.5;
		}

		/// <summary>Turns outlines not inside another counter-clockwise and those inside one (holes) clockwise, in place.</summary>
		public static void gVllOrientSet(ref Vertex2Array vll)
		{
			foreach (var vl in vll.L)
			{
				if (vl.len() == 0) continue;
				var p = vl.V[0].mid();
				int depth = vll.L.FindAll(o => o != vl && o.len() > 0 && Math.Abs(Winding(new[] { o }, p)) > 0.5).Count;
				if ((Area(vl) < 0) == (depth % 2 == 0)) Reverse(vl);
			}
		}

		internal static void Reverse(VertexArray vl)
		{
			vl.V.Reverse();
			for (int i = 0; i < vl.V.Count; i++) vl.V[i] = vl.V[i].reverse();
		}

		/// <summary>The signed area (positive counter-clockwise) of the outline closed by a straight vertex where open.</summary>
		internal static double Area(VertexArray vl)
		{
			double a = 0;
			foreach (var v in Closed(vl))
			{
				a += (v.p1.x * v.p2.y - v.p2.x * v.p1.y) / 2;
				if (v.IsArc) { double r = v.Radius, t = v.Theta; a += r * r / 2 * (t - Math.Sin(t)); }
			}
			return a;
		}

		static IEnumerable<Vertex> Closed(VertexArray vl)
		{
			foreach (var v in vl.V) yield return v;
			if (vl.len() > 0 && !vl.isClosed()) yield return new Vertex(vl.V[vl.V.Count - 1].p2, vl.V[0].p1);
		}

		/// <summary>How often the outlines (each closed by a straight vertex where open) wind round <paramref name="p"/>.</summary>
		internal static double Winding(IEnumerable<VertexArray> vls, Point3d p)
		{
			double s = 0;
			foreach (var vl in vls)
				foreach (var v in Closed(vl))
				{
					int n = v.IsArc ? (int)Math.Ceiling(Math.Abs(v.Theta) / (Math.PI / 2)) : 1;
					Point3d c = v.IsArc ? v.cen() : null, a = v.p1;
					for (int k = 1; k <= n; k++)
					{
						var b = k == n ? v.p2 : v.At((double)k / n);
						double ax = a.x - p.x, ay = a.y - p.y, bx = b.x - p.x, by = b.y - p.y;
						s += Math.Atan2(ax * by - ay * bx, ax * bx + ay * by);
						if (c != null && p.distanceTo(new Point3d(c.x, c.y, p.z)) < v.Radius)
						{
							var m = new Vertex(a, b, Math.Tan(v.Theta / n / 4)).mid();
							double sp = (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x), sm = (b.x - a.x) * (m.y - a.y) - (b.y - a.y) * (m.x - a.x);
							if (sp * sm > 0) s += 2 * Math.PI * Math.Sign(v.bulg);
						}
						a = b;
					}
				}
			return s / (2 * Math.PI);
		}
	}
}
