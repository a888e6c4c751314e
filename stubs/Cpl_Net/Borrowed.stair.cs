// Stands in for members of the maker's core library that the stair dialogs call from other areas
// (each with the area it belongs to).
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		// area: configuration (core)
		public static bool cfgSet(object k1, object k2, object value) { return cfgSet(new[] { k1, k2 }, value); }
	}

	// area: data (core): paths given key by key
	public partial class DataItem
	{
		public DataItem get(params object[] path) { return get((object)path); }
		public bool get<T>(object k1, object k2, object k3, object k4, object k5, object k6, ref T value) { return get(new[] { k1, k2, k3, k4, k5, k6 }, ref value); }
	}

	public partial class DtaFilePointer
	{
		public DataItem get(params object[] path) { return get((object)path); }
		public bool set(object k1, object k2, object k3, object k4, object k5, object value) { return set(new[] { k1, k2, k3, k4, k5 }, value); }
		public bool lobjGet<T>(object k1, object k2, object k3, ref T value) { return get(new[] { k1, k2, k3 }, ref value); }
		public bool lobjGet<T>(object k1, object k2, object k3, object k4, ref T value) { return get(new[] { k1, k2, k3, k4 }, ref value); }
		public bool lobjGet<T>(object k1, object k2, object k3, object k4, object k5, ref T value) { return get(new[] { k1, k2, k3, k4, k5 }, ref value); }
		public bool lobjSet(object k1, object k2, object k3, object value) { return set(new[] { k1, k2, k3 }, value); }
		public bool lobjSet(object k1, object k2, object k3, object k4, object value) { return set(new[] { k1, k2, k3, k4 }, value); }
		public bool lobjSet(object k1, object k2, object k3, object k4, object k5, object value) { return set(new[] { k1, k2, k3, k4, k5 }, value); }
		public bool lobjSet(object k1, object k2, object k3, object k4, object k5, object k6, object value) { return set(new[] { k1, k2, k3, k4, k5, k6 }, value); }
		public bool dir<T>(object k1, object k2, object k3, ref T[] keys) { return dir(new[] { k1, k2, k3 }, ref keys); }
	}

	// area: units
	public static partial class Methods
	{
		public static bool LabelFormatVal(ref string s, double val, string type, int prec, int format, bool trim = false) { return LabelFormatVal(ref s, val, type, prec, (lFormat)format, trim); }
	}

	// area: geometry
	public partial class Point3d
	{
		/// <summary>A new point, this one transformed.</summary>
		public Point3d getTransformedCopy(Matrix3d m) { return new Point3d(this).transformBy(m); }
	}

	public partial class Vector3d
	{
		public Point3d asPoint() { return new Point3d(x, y, z); }
	}

	public partial class Vertex
	{
		/// <summary>The foot of the perpendicular from <paramref name="p"/> on the vertex's line (on its circle for an arc).</summary>
		public Point3d lotp(Point3d p)
		{
			if (!IsArc) return At(Param(p));
			var c = cen();
			return Main.polar(c, Main.angle(c, p), Radius);
		}
		/// <summary>The centre of an arc; the midpoint of a straight vertex.</summary>
		public Point3d center() { return cen(); }
		/// <summary>True where <paramref name="p"/> lies on the vertex, within the tolerance of <see cref="Point3dTol"/>.</summary>
		public bool isPoint(Point3d p) { return p != null && On(p, Point3dTol.Current); }
		/// <summary>Turns the vertex round in place and returns it.</summary>
		public Vertex revert() { var a = p1; p1 = p2; p2 = a; bulg = -bulg; return this; }
		/// <summary>Moves the vertex by <paramref name="d"/> and returns it.</summary>
		public Vertex move(Vector3d d) { p1 = p1.move(d); p2 = p2.move(d); return this; }
		/// <summary>The meeting point, nearest to <paramref name="near"/>, of the lines or circles that carry this vertex and <paramref name="o"/>; false where they do not meet.</summary>
		public bool intNear(Vertex o, Point3d near, ref Point3d p)
		{
			var r = Main.gVxIntNear(this, o, near);
			if (r == null) return false;
			p = r;
			return true;
		}
		public Point3dArray intersectWith(Vertex o, VertexIntFlag flag = VertexIntFlag.NONE) { return new VertexArray(this).intersectWith(new VertexArray(o), flag); }
	}

	public partial class VertexArray
	{
		Point3d _start;

		/// <summary>Appends a vertex from the last end point to <paramref name="p"/> (the first point of an empty array only starts it) and returns this array.</summary>
		public VertexArray append(Point3d p, double bulge = 0)
		{
			Point3d a = V.Count > 0 ? V[V.Count - 1].p2 : _start;
			if (a == null) _start = new Point3d(p);
			else V.Add(new Vertex(a, p, bulge));
			return this;
		}
		public VertexArray fromPoints(Point3dArray pts) { return fromPoints(pts, false); }
		public VertexArray offset(double d0, double d1, params double[] more)
		{
			var d = new List<double> { d0, d1 };
			d.AddRange(more);
			return offset(d.ToArray());
		}
		/// <summary>Moves the first vertex's start point and returns this array.</summary>
		public VertexArray setStartPoint(Point3d p) { if (V.Count > 0) V[0].setStartPoint(p); return this; }
		/// <summary>Moves the last vertex's end point and returns this array.</summary>
		public VertexArray setEndPoint(Point3d p) { if (V.Count > 0) V[V.Count - 1].setEndPoint(p); return this; }
		public void remove(int i) { V.RemoveAt(Ix(i, V.Count)); }
		/// <summary>Turns the array round in place and returns it.</summary>
		public VertexArray revert() { Main.Reverse(this); return this; }
		/// <summary>A new array, this one turned round.</summary>
		public VertexArray reverse() { return new VertexArray(this).revert(); }
		/// <summary>Mirrors the array in place at the line through <paramref name="p"/> at angle <paramref name="ang"/> and returns it.</summary>
		public VertexArray mirror(double ang, Point3d p)
		{
			double c = Math.Cos(2 * ang), s = Math.Sin(2 * ang);
			foreach (var v in V)
			{
				foreach (var q in new[] { v.p1, v.p2 })
				{
					double dx = q.x - p.x, dy = q.y - p.y;
					q.set(p.x + c * dx + s * dy, p.y + s * dx - c * dy, q.z);
				}
				v.bulg = -v.bulg;
			}
			return this;
		}
		/// <summary>The point at distance <paramref name="d"/> along the array from its start; false beyond its ends.</summary>
		public bool pointAtDist(ref Point3d p, double d)
		{
			if (d < -Geo.Eps || V.Count == 0) return false;
			foreach (var v in V)
			{
				double l = v.bulgLen();
				if (d <= l + Geo.Eps) { p = v.At(l == 0 ? 0 : Math.Min(1, Math.Max(0, d / l))); return true; }
				d -= l;
			}
			return false;
		}
	}

	public partial class Vertex2Array
	{
		public void append(Vertex2Array o) { foreach (var vl in o.L) L.Add(new VertexArray(vl)); }
	}

	public partial class Point3dArray
	{
		public void setPtAt(int i, Point3d p) { P[VertexArray.Ix(i, P.Count)] = new Point3d(p); }
		public void insertAt(int i, Point3d p) { P.Insert(i, new Point3d(p)); }
		public void removeAt(int i) { P.RemoveAt(VertexArray.Ix(i, P.Count)); }
		/// <summary>Keeps the first <paramref name="n"/> points.</summary>
		public void setLogicalLength(int n) { if (n < P.Count) P.RemoveRange(Math.Max(0, n), P.Count - Math.Max(0, n)); }
		/// <summary>Orders the points along the direction <paramref name="ang"/>.</summary>
		public void sort(double ang)
		{
			double c = Math.Cos(ang), s = Math.Sin(ang);
			P.Sort((a, b) => (a.x * c + a.y * s).CompareTo(b.x * c + b.y * s));
		}
	}

	public static partial class Main
	{
		/// <summary>A new vector of length <paramref name="d"/> at angle <paramref name="ang"/>.</summary>
		public static Vector3d polar(double ang, double d) { return new Vector3d(d * Math.Cos(ang), d * Math.Sin(ang)); }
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

	/// <summary>A tolerance for points lying on vertices, in force from its making until reset.</summary>
	public class Point3dTol
	{
		internal static double Current = Geo.Eps;
		readonly double _old;
		public Point3dTol(double tol) { _old = Current; Current = tol; }
		public void reset() { Current = _old; }
	}
}
