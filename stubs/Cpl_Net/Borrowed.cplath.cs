// Members of other areas of the core library's replacement that the files of the cplath branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept.
using System.Collections.Generic;

namespace Cpl_Net
{
	// area: data (DtaFilePointer)
	public partial class DtaFilePointer
	{
		/// <summary>A pointer on empty data: reads find nothing.</summary>
		public DtaFilePointer() : this(new DataItem(), kReadWrite) { }
	}

	// area: geometry
	/// <summary>A list of points.</summary>
	public partial class Point3dArray
	{
		readonly List<Point3d> _pts = new List<Point3d>();

		public int len() { return _pts.Count; }

		/// <summary>The point at <paramref name="i"/>; a negative index counts from the end (-1 the last).</summary>
		public Point3d getPt(int i) { return _pts[i < 0 ? _pts.Count + i : i]; }

		/// <summary>Adds <paramref name="p"/> at the end; this list.</summary>
		public Point3dArray append(Point3d p) { _pts.Add(p); return this; }
	}

	// area: geometry
	/// <summary>A segment from p1 to p2; an arc where bulg (the tangent of a quarter of its angle) is not 0.</summary>
	public partial class Vertex
	{
		public Point3d p1, p2;
		public double bulg;
		public Vertex(Point3d p1, Point3d p2, double bulg = 0) { this.p1 = p1; this.p2 = p2; this.bulg = bulg; }
		public Vertex(Vertex v) : this(new Point3d(v.p1), new Point3d(v.p2), v.bulg) { }
	}

	// area: geometry
	/// <summary>A chain of segments (a polyline).</summary>
	public partial class VertexArray
	{
		internal readonly List<Vertex> Items = new List<Vertex>();
		public VertexArray() { }
		public VertexArray(VertexArray v) { foreach (Vertex x in v.Items) Items.Add(new Vertex(x)); }

		/// <summary>Adds <paramref name="v"/> at the end; this chain.</summary>
		public VertexArray append(Vertex v) { Items.Add(v); return this; }
	}

	// area: geometry
	/// <summary>A list of chains, e.g. a region: its outline, then its holes.</summary>
	public partial class Vertex2Array
	{
		internal readonly List<VertexArray> Items = new List<VertexArray>();
		public Vertex2Array() { }
		public Vertex2Array(Vertex2Array v) { foreach (VertexArray x in v.Items) Items.Add(new VertexArray(x)); }

		/// <summary>Adds <paramref name="v"/> at the end; this list.</summary>
		public Vertex2Array append(VertexArray v) { Items.Add(v); return this; }
	}

	// area: geometry
	/// <summary>A list of regions.</summary>
	public partial class Vertex3Array
	{
		internal readonly List<Vertex2Array> Items = new List<Vertex2Array>();
		public Vertex3Array() { }
		public Vertex3Array(Vertex3Array v) { foreach (Vertex2Array x in v.Items) Items.Add(new Vertex2Array(x)); }

		/// <summary>Adds <paramref name="v"/> at the end; this list.</summary>
		public Vertex3Array append(Vertex2Array v) { Items.Add(v); return this; }
	}
}
