// Replacement of the core library's geometry arrays: VertexArray (a polyline or outline of vertices),
// Vertex2Array (a list of them: a region, its first outline the border and the others holes),
// Vertex3Array (a list of regions) and Point3dArray. Getters return copies; a negative index
// counts from the end (-1 is the last).
using System;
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

		public VertexArray() { }
		public VertexArray(Vertex v) { V.Add(new Vertex(v)); }
		public VertexArray(VertexArray o) { append(o); }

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
	}

	public partial class Vertex3Array
	{
		internal readonly List<Vertex2Array> L = new List<Vertex2Array>();

		public Vertex3Array() { }
		public Vertex3Array(Vertex3Array o) { foreach (var r in o.L) L.Add(new Vertex2Array(r)); }

		public int len() { return L.Count; }
		public Vertex2Array getVertex2Array(int i) { return new Vertex2Array(L[VertexArray.Ix(i, L.Count)]); }
		public void append(Vertex2Array r) { L.Add(new Vertex2Array(r)); }
		public Vertex3Array move(Vector3d d) { foreach (var r in L) foreach (var vl in r.L) vl.move(d); return this; }
		public Vertex3Array transformBy(Matrix3d m) { foreach (var r in L) r.transformBy(m); return this; }
	}

	public partial class Point3dArray
	{
		internal readonly List<Point3d> P = new List<Point3d>();

		public int len() { return P.Count; }
		public Point3d getPt(int i) { return new Point3d(P[VertexArray.Ix(i, P.Count)]); }
		public Point3dArray append(Point3d p) { P.Add(new Point3d(p)); return this; }
	}
}
