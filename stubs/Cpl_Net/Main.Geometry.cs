// Replacement of the core library's geometry functions (angles in radians, counter-clockwise from
// the X axis; polylines are VertexArrays, see Geometry.Arrays.cs), with the outline (VL) and matrix
// (MTX) of an entity and the user coordinate system (UCSORG, UCSXDIR, UCSYDIR).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The point at distance <paramref name="d"/> from <paramref name="p"/> in direction <paramref name="ang"/>.</summary>
		public static Point3d polar(Point3d p, double ang, double d) { return new Point3d(p.x + d * Math.Cos(ang), p.y + d * Math.Sin(ang), p.z); }
		/// <summary>A new vector of length <paramref name="d"/> at angle <paramref name="ang"/>.</summary>
		public static Vector3d polar(double ang, double d) { return new Vector3d(d * Math.Cos(ang), d * Math.Sin(ang)); }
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
		/// half arcs from +X), 0x1c a rhombus about it with corners |p[0]| away (from +X), 0x21 one
		/// rounded at both ends about it, p[0] wide and p[1] long along Y (from its lower end), 0x22
		/// a hexagon about it with corners |p[0]| away (a side at +X). Other codes give an empty array.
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
				double r = Math.Abs(p[0]);
				var c = new List<Point3d>();
				if (type == 0x22) for (int i = 0; i < 6; i++) c.Add(polar(o, Math.PI / 6 + i * Math.PI / 3, r));
				else for (int i = 0; i < 4; i++) c.Add(polar(o, i * Math.PI / 2, r));
				for (int i = 0; i < c.Count; i++) vl.append(new Vertex(c[i], c[(i + 1) % c.Count]));
			}
			else if (type == 0x21 && p.Length >= 2)
			{
				double r = p[0] / 2, l = p[1] / 2 - r;
				Point3d a = new Point3d(o.x - r, o.y - l, o.z), b = new Point3d(o.x + r, o.y - l, o.z), c = new Point3d(o.x + r, o.y + l, o.z), d = new Point3d(o.x - r, o.y + l, o.z);
				vl.append(new Vertex(a, b, 1)).append(new Vertex(b, c)).append(new Vertex(c, d, 1)).append(new Vertex(d, a));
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

		/// <summary>The matrix of the entity <paramref name="e"/> (its MTX); the identity where it has none.</summary>
		public static Matrix3d gEMtx(Ename e)
		{
			Matrix3d m = new Matrix3d();
			Drawing.Current.Data(e)?.get("MTX", ref m);
			return m;
		}

		/// <summary>The outline (VL) of entity <paramref name="e"/>, with <paramref name="ucs"/> in the current user coordinate system; empty where it has none.</summary>
		public static VertexArray gEVl(Ename e, bool ucs)
		{
			VertexArray vl = null;
			if (Drawing.Current.Data(e)?.get("VL", ref vl) != true) return new VertexArray();
			return ucs ? vl.transformBy(gMtxUcs().inverse()) : vl;
		}

		/// <summary>The outline (VL) of entity <paramref name="e"/> in world coordinates (see gEVl).</summary>
		public static VertexArray gEVl(Ename e) { return gEVl(e, false); }

		/// <summary>The current user coordinate system, from the CAD variables UCSORG, UCSXDIR and UCSYDIR (the world's where unset).</summary>
		public static Matrix3d gMtxUcs()
		{
			Point3d o = acadGetVar("UCSORG") as Point3d ?? new Point3d(), x = acadGetVar("UCSXDIR") as Point3d ?? new Point3d(1, 0, 0), y = acadGetVar("UCSYDIR") as Point3d ?? new Point3d(0, 1, 0);
			var z = new Vector3d(x.y * y.z - x.z * y.y, x.z * y.x - x.x * y.z, x.x * y.y - x.y * y.x);
			return new Matrix3d().setCoordSystem(o, x.asVector(), y.asVector(), z);
		}

		/// <summary>The lower left and upper right corners of the points' extents; empty where there are none.</summary>
		public static ArrayList gPlExtmax(Point3dArray pts)
		{
			if (pts.len() == 0) return new ArrayList();
			Point3d a = pts.getPt(0), b = pts.getPt(0);
			foreach (Point3d p in pts.P)
			{
				a.set(Math.Min(a.x, p.x), Math.Min(a.y, p.y), Math.Min(a.z, p.z));
				b.set(Math.Max(b.x, p.x), Math.Max(b.y, p.y), Math.Max(b.z, p.z));
			}
			return new ArrayList { a, b };
		}

		/// <summary>
		/// The outline <paramref name="vl"/> projected along <paramref name="dir"/> onto the XY plane of
		/// the coordinate system <paramref name="mtx"/>, in that system's coordinates (z 0); edges that
		/// the projection makes shorter than <paramref name="tol"/> are left out.
		/// </summary>
		public static VertexArray gVlProjeMtx1(VertexArray vl, Matrix3d mtx, Vector3d dir, double tol)
		{
			Matrix3d inv = mtx.inverse();
			Vector3d n = mtx.axis(2), o = mtx.translation();
			double dn = dir.x * n.x + dir.y * n.y + dir.z * n.z;
			Func<Point3d, Point3d> proj = p =>
			{
				double t = dn == 0 ? 0 : ((p.x - o.x) * n.x + (p.y - o.y) * n.y + (p.z - o.z) * n.z) / dn;
				Point3d q = new Point3d(p.x - dir.x * t, p.y - dir.y * t, p.z - dir.z * t).transformBy(inv);
				q.z = 0;
				return q;
			};
			var r = new VertexArray();
			for (int i = 0; i < vl.len(); i++)
			{
				Vertex v = vl.getVertex(i);
				Point3d a = proj(v.p1), b = proj(v.p2);
				if (a.distanceTo(b) >= tol) r.append(new Vertex(a, b, v.bulg));
			}
			return r;
		}

		/// <summary>Stretches <paramref name="vl"/> away from <paramref name="p"/>: points right of it move by dx, left of it by -dx, above it by dy, below it by -dy.</summary>
		public static void gVlStretch(ref VertexArray vl, Point3d p, double dx, double dy)
		{
			foreach (var v in vl.V)
				foreach (var q in new[] { v.p1, v.p2 })
				{
					q.x += Math.Sign(Math.Round(q.x - p.x, 9)) * dx;
					q.y += Math.Sign(Math.Round(q.y - p.y, 9)) * dy;
				}
		}

		/// <summary>The vertex of <paramref name="vl"/> nearest to <paramref name="p"/> (the first of equals); an empty vertex for an empty array.</summary>
		public static Vertex gVxSearchNear(VertexArray vl, Point3d p)
		{
			Vertex best = new Vertex();
			double d = double.MaxValue;
			foreach (var v in vl.V)
			{
				double t = Math.Max(0, Math.Min(1, v.Param(p))), dv = v.At(t).distanceTo(p);
				if (dv < d) { d = dv; best = new Vertex(v); }
			}
			return best;
		}

		/// <summary>The distance from a to b measured along the direction <paramref name="ang"/>.</summary>
		public static double gPDistW(Point3d a, Point3d b, double ang) { return Math.Abs((b.x - a.x) * Math.Cos(ang) + (b.y - a.y) * Math.Sin(ang)); }

		/// <summary>Copies the outlines of <paramref name="vllx"/> into <paramref name="vll"/>.</summary>
		public static void gVllExToVll(ref Vertex2Array vll, ref Vertex2ArrayEx vllx) { vll = new Vertex2Array(vllx); }

		/// <summary>Puts the outline into the XY plane (z 0).</summary>
		public static void g2d(ref VertexArray vl) { foreach (var v in vl.V) v.p1.z = v.p2.z = 0; }

		/// <summary>The vertex of <paramref name="vl"/> nearest to <paramref name="p"/>.</summary>
		public static Vertex gVlNear(VertexArray vl, Point3d p) { return gVxSearchNear(vl, p); }

		/// <summary>The lower left and upper right corners of the array's extents; empty for an empty array.</summary>
		public static ArrayList gVlExtmax(VertexArray vl) { return gVllExtmax(new Vertex2Array(vl)); }

		/// <summary>The rectangle of the array's extents seen along the direction <paramref name="ang"/>, counter-clockwise from its lower left corner.</summary>
		public static VertexArray gVlExtrect(VertexArray vl, double ang)
		{
			Point3d a = null, b = null;
			if (!vl.getTransformedCopy(Matrix3d.Rotation(-ang)).extents(ref a, ref b)) return new VertexArray();
			return gOutline(1, a.asVector(), b.x - a.x, b.y - a.y).transformBy(Matrix3d.Rotation(ang));
		}

		/// <summary>
		/// The point of a rectangle (as gVlExtrect gives it) that <paramref name="code"/> names: row T, C,
		/// B (top, centre, bottom) and column L, C, R; "00" the origin. Null for another code.
		/// </summary>
		public static Point3d gVlPoint(VertexArray rect, string code)
		{
			if (code == "00") return new Point3d();
			if (rect.len() < 4 || code == null || code.Length != 2 || "TCB".IndexOf(code[0]) < 0 || "LCR".IndexOf(code[1]) < 0) return null;
			Point3d o = rect.V[0].p1, px = rect.V[0].p2, py = rect.V[3].p1;
			double fx = "LCR".IndexOf(code[1]) / 2.0, fy = (2 - "TCB".IndexOf(code[0])) / 2.0;
			return new Point3d(o.x + (px.x - o.x) * fx + (py.x - o.x) * fy, o.y + (px.y - o.y) * fx + (py.y - o.y) * fy, o.z);
		}

		/// <summary>The area and centre of gravity of the polygon through the points; false for fewer than three.</summary>
		public static bool gPlStatics(Point3dArray pts, ref Statics stat)
		{
			double a = 0, cx = 0, cy = 0;
			var p = pts.P;
			for (int i = 0; i < p.Count; i++)
			{
				Point3d p1 = p[i], p2 = p[(i + 1) % p.Count];
				double f = p1.x * p2.y - p2.x * p1.y;
				a += f; cx += (p1.x + p2.x) * f; cy += (p1.y + p2.y) * f;
			}
			if (p.Count < 3) return false;
			stat = new Statics { fl = Math.Abs(a / 2), ps = a == 0 ? new Point3d(p[0]) : new Point3d(cx / (3 * a), cy / (3 * a), p[0].z) };
			return true;
		}

		/// <summary>True where the vertices run on in the same or the opposite direction at <paramref name="p"/> (a tangential joint).</summary>
		public static bool gVxIsTang(Vertex a, Vertex b, Point3d p) { return Math.Abs(Math.Sin(a.wTan(p) - b.wTan(p))) < 1e-6; }

		/// <summary>The vertex's points sorted along it.</summary>
		public static Point3dArray gPlSortVx(Point3dArray pl, Vertex vx)
		{
			var r = new Point3dArray();
			r.P.AddRange(pl.P.ConvertAll(p => new Point3d(p)));
			r.P.Sort((a, b) => vx.Param(a).CompareTo(vx.Param(b)));
			return r;
		}

		/// <summary>The bulge of the arc from <paramref name="p1"/> through <paramref name="pm"/> to <paramref name="p2"/>; false where the points lie on a line.</summary>
		public static bool gArc3pBulg(Point3d p1, Point3d pm, Point3d p2, ref double bulg)
		{
			double cr = (pm.x - p1.x) * (p2.y - pm.y) - (pm.y - p1.y) * (p2.x - pm.x);
			if (Math.Abs(cr) < 1e-12) { bulg = 0; return false; }
			double a = Math.Abs(gAng(angle(pm, p1) - angle(pm, p2)));
			if (a > Math.PI) a = 2 * Math.PI - a;
			bulg = Math.Sign(cr) * Math.Tan((Math.PI - a) / 2);
			return true;
		}

		/// <summary>The bulge of the shorter arc about <paramref name="c"/> from <paramref name="p1"/> to <paramref name="p2"/>.</summary>
		public static double gArcmpBulg(Point3d c, Point3d p1, Point3d p2)
		{
			double t = gAng(angle(c, p2) - angle(c, p1));
			if (t > Math.PI) t -= 2 * Math.PI;
			return Math.Tan(t / 4);
		}

		/// <summary>The midpoint of two points.</summary>
		public static Point3d gMidp3d(Point3d a, Point3d b) { return new Point3d((a.x + b.x) / 2, (a.y + b.y) / 2, (a.z + b.z) / 2); }

		/// <summary>Turns the outline counter-clockwise.</summary>
		public static void gVlOrientSet(ref VertexArray vl) { if (Area(vl) < 0) Reverse(vl); }

		/// <summary>A copy of the array with vertices of no length dropped and neighbours in line joined.</summary>
		public static VertexArray gVlNormal(VertexArray vl) { return new VertexArray(vl).norm(); }

		/// <summary>True where both arrays hold the same vertices in the same order.</summary>
		public static bool gVlEqual(VertexArray a, VertexArray b)
		{
			if (a == null || b == null || a.len() != b.len()) return false;
			for (int i = 0; i < a.len(); i++)
				if (!a.V[i].p1.Same(b.V[i].p1) || !a.V[i].p2.Same(b.V[i].p2) || Math.Abs(a.V[i].bulg - b.V[i].bulg) > 1e-9) return false;
			return true;
		}

		/// <summary>The pieces of <paramref name="vl"/> between the given points lying on it, in order.</summary>
		public static Vertex2Array gVlBreak(VertexArray vl, Point3dArray pts)
		{
			var r = new Vertex2Array();
			var cur = new VertexArray();
			foreach (var v in gVlSplit(vl, pts).V)
			{
				cur.V.Add(v);
				if (pts.P.Exists(p => p.Same(v.p2))) { r.L.Add(cur); cur = new VertexArray(); }
			}
			if (cur.len() > 0) r.L.Add(cur);
			return r;
		}

		/// <summary>
		/// Splits <paramref name="vl"/> where it crosses the outlines of <paramref name="reg"/>: the
		/// pieces inside the region are hidden, the others visible, each run of pieces one array.
		/// False for an empty array.
		/// </summary>
		public static bool gVlHide(VertexArray vl, Vertex2Array reg, ref Vertex2Array vis, ref Vertex2Array hid)
		{
			vis = new Vertex2Array(); hid = new Vertex2Array();
			if (vl == null || vl.len() == 0) return false;
			var cuts = new Point3dArray();
			foreach (var o in reg.L) cuts.P.AddRange(vl.intersectWith(o).P);
			VertexArray cur = null; bool curIn = false;
			foreach (var v in gVlSplit(vl, cuts).V)
			{
				bool inside = Math.Abs(Winding(reg.L, v.mid())) > 0.5 && !reg.L.Exists(o => o.isPoint(v.mid()));
				if (cur == null || inside != curIn || !cur.V[cur.V.Count - 1].p2.Same(v.p1))
				{
					cur = new VertexArray(); curIn = inside;
					(inside ? hid : vis).L.Add(cur);
				}
				cur.V.Add(v);
			}
			return true;
		}

		/// <summary>The chord of a circle of radius <paramref name="r"/> over the angle <paramref name="a"/>.</summary>
		public static double gSecLen(double r, double a) { return 2 * r * Math.Sin(a / 2); }
		/// <summary>Each vertex of <paramref name="vl"/> as an array of its own.</summary>
		public static Vertex2Array gVlToVll(VertexArray vl)
		{
			var r = new Vertex2Array();
			foreach (var v in vl.V) r.L.Add(new VertexArray(v));
			return r;
		}
		/// <summary>
		/// A new array: <paramref name="vl"/> with the corners between straight neighbours rounded by
		/// arcs of radius <paramref name="r"/> (a corner whose arc would not fit stays).
		/// </summary>
		public static VertexArray gVlFillet(VertexArray vl, double r)
		{
			var res = new VertexArray(vl);
			if (r <= 0) return res;
			for (int i = res.V.Count - 1; i > 0; i--)
			{
				Vertex a = res.V[i - 1], b = res.V[i];
				if (a.IsArc || b.IsArc || !a.p2.Same(b.p1)) continue;
				double turn = Math.IEEERemainder(angle(b.p1, b.p2) - angle(a.p1, a.p2), 2 * Math.PI), t = r * Math.Tan(Math.Abs(turn) / 2);
				if (Math.Abs(turn) < 1e-9 || t > a.bulgLen() + Geo.Eps || t > b.bulgLen() + Geo.Eps) continue;
				Point3d e = polar(a.p2, angle(a.p2, a.p1), t), s = polar(b.p1, angle(b.p1, b.p2), t);
				a.p2 = e; b.p1 = s;
				res.V.Insert(i, new Vertex(e, s, Math.Tan(turn / 4)));
			}
			return res.norm();
		}
	}

	/// <summary>The area values of an outline: its area fl and its centre of gravity ps.</summary>
	public class Statics { public double fl; public Point3d ps = new Point3d(); }
}
