// Replacement of the core library's geometry arrays: VertexArray (a polyline or outline of vertices),
// Vertex2Array (a list of them: a region, its first outline the border and the others holes),
// Vertex3Array (a list of regions) and Point3dArray, and VertexArrayEx, Vertex2ArrayEx, Vertex3ArrayEx
// (outlines with a name and a number each). Getters return copies; a negative index counts from the
// end (-1 is the last).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cpl_Net
{
	public partial class Vertex
	{
		/// <summary>Moves the vertex sideways by <paramref name="d"/>, to the right of its direction where positive (an arc keeps its centre), and returns it.</summary>
		public Vertex offset(double d)
		{
			if (IsArc)
			{
				var c = cen(); double r = Radius, f = Math.Max(0, r + (bulg > 0 ? d : -d)) / r;
				p1.set(c.x + (p1.x - c.x) * f, c.y + (p1.y - c.y) * f, p1.z);
				p2.set(c.x + (p2.x - c.x) * f, c.y + (p2.y - c.y) * f, p2.z);
			}
			else
			{
				double l = Math.Sqrt(Len2);
				if (l == 0) return this;
				double nx = (p2.y - p1.y) / l * d, ny = -(p2.x - p1.x) / l * d;
				p1.set(p1.x + nx, p1.y + ny, p1.z); p2.set(p2.x + nx, p2.y + ny, p2.z);
			}
			return this;
		}

		/// <summary>Moves the start point (an arc stays on its circle and turns the same way) and returns this vertex.</summary>
		public Vertex setStartPoint(Point3d p) { SetEnds(p, p2); return this; }
		/// <summary>Moves the end point (an arc stays on its circle and turns the same way) and returns this vertex.</summary>
		public Vertex setEndPoint(Point3d p) { SetEnds(p1, p); return this; }

		void SetEnds(Point3d a, Point3d b)
		{
			if (IsArc)
			{
				var c = cen(); double s = Math.Sign(bulg);
				bulg = Math.Tan(s * Main.gAng(s * (Main.angle(c, b) - Main.angle(c, a))) / 4);
			}
			p1 = new Point3d(a); p2 = new Point3d(b);
		}
	}

	public partial class VertexArray
	{
		internal readonly List<Vertex> V = new List<Vertex>();
		Point3d _start;

		public VertexArray() { }
		public VertexArray(Vertex v) { if (v != null) V.Add(new Vertex(v)); }
		public VertexArray(VertexArray o) { append(o); }
		public VertexArray(Vertex[] vs) { foreach (var v in vs) append(v); }

		internal static int Ix(int i, int n) { return i < 0 ? n + i : i; }

		public int len() { return V.Count; }
		public Vertex getVertex(int i) { return new Vertex(V[Ix(i, V.Count)]); }
		/// <summary>Appends a copy of the vertex and returns this array.</summary>
		public VertexArray append(Vertex v) { V.Add(new Vertex(v)); return this; }
		/// <summary>Appends copies of the other array's vertices and returns this array.</summary>
		public VertexArray append(VertexArray o) { foreach (var v in o.V.ToArray()) V.Add(new Vertex(v)); return this; }

		public VertexArray transformBy(Matrix3d m) { foreach (var v in V) v.transformBy(m); return this; }
		public VertexArray getTransformedCopy(Matrix3d m) { return new VertexArray(this).transformBy(m); }
		public VertexArray move(Vector3d d)
		{
			foreach (var v in V) { v.p1 = v.p1.move(d); v.p2 = v.p2.move(d); }
			return this;
		}

		/// <summary>The bounding box of all vertices (arcs included); false for an empty array.</summary>
		public bool extents(ref Point3d min, ref Point3d max)
		{
			if (V.Count == 0) return false;
			Point3d a = null, b = null;
			foreach (var v in V) v.Extend(ref a, ref b);
			min = a; max = b;
			return true;
		}

		/// <summary>The length along all vertices.</summary>
		public double geomLength() { double l = 0; foreach (var v in V) l += v.bulgLen(); return l; }

		/// <summary>The points where this array meets <paramref name="o"/>, in order along this array.</summary>
		public Point3dArray intersectWith(VertexArray o, VertexIntFlag flag = VertexIntFlag.NONE)
		{
			var hits = new List<KeyValuePair<double, Point3d>>();
			for (int i = 0; i < V.Count; i++)
				foreach (var w in o.V)
					foreach (var p in flag == VertexIntFlag.kExtendThis ? Geo.Raw(V[i], w).FindAll(q => w.On(q)) : Geo.Meet(V[i], w))
						hits.Add(new KeyValuePair<double, Point3d>(i + V[i].Param(p), p));
			hits.Sort((a, b) => a.Key.CompareTo(b.Key));
			var r = new Point3dArray();
			foreach (var h in hits)
				if (!r.P.Exists(q => q.Same(h.Value))) r.P.Add(h.Value);
			return r;
		}

		public bool isClosed() { return V.Count > 0 && V[V.Count - 1].p2.Same(V[0].p1); }
		public bool isContinuous()
		{
			for (int i = 1; i < V.Count; i++) if (!V[i - 1].p2.Same(V[i].p1)) return false;
			return true;
		}
		/// <summary>True where <paramref name="p"/> lies on one of the vertices.</summary>
		public bool isPoint(Point3d p) { return p != null && V.Exists(v => v.On(p)); }

		/// <summary>Drops vertices of no length and joins straight neighbours in line and arc neighbours on one circle; returns this array.</summary>
		public VertexArray norm()
		{
			V.RemoveAll(v => v.bulgLen() < Geo.Eps);
			for (int i = V.Count - 1; i > 0; i--)
			{
				Vertex a = V[i - 1], b = V[i];
				if (!a.p2.Same(b.p1)) continue;
				double t = a.wTan(a.p1) - b.wTan(b.p1);
				if (!a.IsArc && !b.IsArc && Math.Abs(Math.Sin(t)) < 1e-9 && Math.Cos(t) > 0)
					a.p2 = b.p2;
				else if (a.IsArc && b.IsArc && Math.Sign(a.bulg) == Math.Sign(b.bulg) && a.cen().Same(b.cen()) && Math.Abs(a.Theta + b.Theta) < 2 * Math.PI - 1e-9)
					V[i - 1] = new Vertex(a.p1, b.p2, Math.Tan((a.Theta + b.Theta) / 4));
				else continue;
				V.RemoveAt(i);
			}
			return this;
		}

		/// <summary>Offsets every vertex by the same distance (see <see cref="offset(double[])"/>).</summary>
		public VertexArray offset(double d) { return offset(new[] { d }); }

		/// <summary>
		/// Moves each vertex i sideways by d[i] (the last value for the vertices beyond; positive to the
		/// right of the direction, so outward for a counter-clockwise outline) and joins neighbours at
		/// the meeting point of their lines or circles nearest to the old corner, or by a straight
		/// vertex where they do not meet. Returns this array.
		/// </summary>
		public VertexArray offset(double[] d)
		{
			int n = V.Count;
			if (n == 0 || d.Length == 0) return this;
			bool closed = isClosed();
			var old = new VertexArray(this);
			for (int i = 0; i < n; i++) V[i].offset(d[Math.Min(i, d.Length - 1)]);
			for (int i = closed ? n - 1 : n - 2; i >= 0; i--)
			{
				int j = (i + 1) % n;
				Vertex a = V[i], b = V[j];
				if (a.p2.Same(b.p1)) continue;
				Point3d corner = old.V[i].p2, best = null;
				foreach (var p in Geo.Raw(a, b))
					if (best == null || p.distanceTo(corner) < best.distanceTo(corner)) best = p;
				if (best != null) { a.setEndPoint(best); b.setStartPoint(best); }
				else V.Insert(i + 1, new Vertex(a.p2, b.p1));
			}
			return this;
		}

		/// <summary>The vertices' points in order (the last end point too); with <paramref name="arcs"/>, arcs add points every <paramref name="step"/> radians.</summary>
		public Point3dArray pts(bool arcs = false, double step = 0)
		{
			var r = new Point3dArray();
			foreach (var v in V)
			{
				r.P.Add(new Point3d(v.p1));
				if (arcs && step > 0 && v.IsArc)
					for (int k = 1, n = (int)Math.Ceiling(Math.Abs(v.Theta) / step); k < n; k++) r.P.Add(v.At((double)k / n));
			}
			if (V.Count > 0) r.P.Add(new Point3d(V[V.Count - 1].p2));
			return r;
		}

		/// <summary>Turns the array by <paramref name="ang"/> about <paramref name="center"/> (the origin) and returns it.</summary>
		public VertexArray rotate(double ang, Point3d center = null)
		{
			Vector3d c = (center ?? new Point3d()).asVector();
			return transformBy(new Matrix3d().setTranslation(c).multiply(Matrix3d.Rotation(ang)).multiply(new Matrix3d().setTranslation(new Vector3d(-c.x, -c.y, -c.z))));
		}

		/// <summary>Whether <paramref name="o"/> has as many vertices, each with the same bulge and its ends within <paramref name="tol"/> of these.</summary>
		public bool Equal(VertexArray o, double tol)
		{
			if (o == null || o.V.Count != V.Count) return false;
			for (int i = 0; i < V.Count; i++)
				if (V[i].p1.distanceTo(o.V[i].p1) > tol || V[i].p2.distanceTo(o.V[i].p2) > tol || Math.Abs(V[i].bulg - o.V[i].bulg) > 1e-9) return false;
			return true;
		}

		/// <summary>Sets the array to straight vertices joining the points, with <paramref name="closed"/> back to the first.</summary>
		public VertexArray fromPoints(Point3dArray pts, bool closed)
		{
			V.Clear();
			for (int i = 1; i < pts.P.Count; i++) V.Add(new Vertex(pts.P[i - 1], pts.P[i]));
			if (closed && pts.P.Count > 2 && !pts.P[0].Same(pts.P[pts.P.Count - 1])) V.Add(new Vertex(pts.P[pts.P.Count - 1], pts.P[0]));
			return this;
		}

		public void setVertexAt(int i, Vertex v) { V[Ix(i, V.Count)] = new Vertex(v); }
		public void insertAt(int i, Vertex v) { V.Insert(i, new Vertex(v)); }
		/// <summary>Keeps the first <paramref name="n"/> vertices.</summary>
		public void setLogicalLength(int n) { if (n < V.Count) V.RemoveRange(n, V.Count - n); }
		/// <summary>Offsets the vertices (see <see cref="offset(double[])"/>); an open array stays open.</summary>
		public VertexArray offset(double[] d, bool closed) { return offset(d); }
		public VertexArray offset(double d, bool closed) { return offset(d); }
		/// <summary>Closes an open array: by a straight vertex back to the start, or else by moving its last end point onto the start.</summary>
		public VertexArray close(bool byVertex)
		{
			if (V.Count == 0 || isClosed()) return this;
			if (byVertex) V.Add(new Vertex(V[V.Count - 1].p2, V[0].p1));
			else V[V.Count - 1].setEndPoint(V[0].p1);
			return this;
		}
		/// <summary>Mirrors the array on the line through the origin in direction <paramref name="ang"/> and returns it.</summary>
		public VertexArray mirror(double ang) { return mirror(ang, new Point3d()); }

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
		internal readonly List<VertexArray> L = new List<VertexArray>();

		public Vertex2Array() { }
		public Vertex2Array(VertexArray vl) { L.Add(new VertexArray(vl)); }
		public Vertex2Array(Vertex2Array o) { foreach (var vl in o.L) L.Add(new VertexArray(vl)); }

		public int len() { return L.Count; }
		public VertexArray getVertexArray(int i) { return new VertexArray(L[VertexArray.Ix(i, L.Count)]); }
		public void append(VertexArray vl) { L.Add(new VertexArray(vl)); }
		public Vertex2Array transformBy(Matrix3d m) { foreach (var vl in L) vl.transformBy(m); return this; }
		public Vertex2Array getTransformedCopy(Matrix3d m) { return new Vertex2Array(this).transformBy(m); }

		/// <summary>Moves all outlines by <paramref name="d"/> and returns this array.</summary>
		public Vertex2Array move(Vector3d d) { foreach (var vl in L) vl.move(d); return this; }

		public void setVertexArrayAt(int i, VertexArray vl) { L[VertexArray.Ix(i, L.Count)] = new VertexArray(vl); }
		public void insertAt(int i, VertexArray vl) { L.Insert(i, new VertexArray(vl)); }

		public void append(Vertex2Array o) { foreach (var vl in o.L) L.Add(new VertexArray(vl)); }
	}

	public partial class Vertex3Array
	{
		internal readonly List<Vertex2Array> L = new List<Vertex2Array>();

		public Vertex3Array() { }
		public Vertex3Array(Vertex3Array o) { foreach (var r in o.L) L.Add(new Vertex2Array(r)); }
		public Vertex3Array(Vertex2Array r) { append(r); }

		public int len() { return L.Count; }
		public Vertex2Array getVertex2Array(int i) { return new Vertex2Array(L[VertexArray.Ix(i, L.Count)]); }
		public void append(Vertex2Array r) { L.Add(new Vertex2Array(r)); }
		public Vertex3Array move(Vector3d d) { foreach (var r in L) foreach (var vl in r.L) vl.move(d); return this; }
		public Vertex3Array transformBy(Matrix3d m) { foreach (var r in L) r.transformBy(m); return this; }

		/// <summary>Keeps the first <paramref name="n"/> regions.</summary>
		public void setLogicalLength(int n) { if (n < L.Count) L.RemoveRange(n, L.Count - n); }
	}

	public partial class Point3dArray
	{
		internal readonly List<Point3d> P = new List<Point3d>();

		public int len() { return P.Count; }
		public Point3d getPt(int i) { return new Point3d(P[VertexArray.Ix(i, P.Count)]); }
		public Point3dArray append(Point3d p) { P.Add(new Point3d(p)); return this; }

		/// <summary>Sorts the points along the X axis.</summary>
		public void sort() { sort(0); }
		/// <summary>The index of the first point within <paramref name="tol"/> of <paramref name="p"/>; -1 for none.</summary>
		public int indexOf(Point3d p, double tol) { return P.FindIndex(q => q.Same(p, tol)); }
		/// <summary>Sets the array to the points of the list; false where it holds anything else.</summary>
		public bool fromArrayList(ArrayList l)
		{
			P.Clear();
			foreach (var o in l) { if (!(o is Point3d p)) return false; P.Add(new Point3d(p)); }
			return true;
		}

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

	/// <summary>A vertex list with a name (e.g. "FRAME\0\1") and a number (e.g. an axis).</summary>
	public class VertexArrayEx
	{
		readonly string _str; readonly int _data; readonly VertexArray _vl;
		public VertexArrayEx(string str, int data, VertexArray vl) { _str = str; _data = data; _vl = new VertexArray(vl); }
		public string getStr() { return _str; }
		public int getData() { return _data; }
		public VertexArray getVl() { return new VertexArray(_vl); }
	}

	/// <summary>Outlines as an outline generator gives them (the outer outlines and holes of a region), each with a name and a number.</summary>
	public partial class Vertex2ArrayEx : Vertex2Array
	{
		readonly List<VertexArrayEx> _x = new List<VertexArrayEx>();
		public VertexArrayEx getVertexArrayEx(int i) { return _x[VertexArray.Ix(i, _x.Count)]; }
		public void append(VertexArrayEx v) { _x.Add(v); L.Add(v.getVl()); }
	}

	/// <summary>A list of named outlines' lists.</summary>
	public class Vertex3ArrayEx
	{
		internal readonly List<Vertex2ArrayEx> L = new List<Vertex2ArrayEx>();
		public int len() { return L.Count; }
		public Vertex2ArrayEx getVertex2ArrayEx(int i) { return L[VertexArray.Ix(i, L.Count)]; }
		public void append(Vertex2ArrayEx v) { L.Add(v); }
	}
}
