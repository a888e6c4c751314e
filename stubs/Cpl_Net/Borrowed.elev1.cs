// Members of other areas of the core library's replacement that the elevation dialogs (branch elev1)
// call, written here until those areas land (each names its area); at a merge one copy of each is kept.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cpl_Net
{
	// area: geometry (geo)
	/// <summary>A vertex list with a name (e.g. "FRAME\0\1") and a number (e.g. an axis).</summary>
	public class VertexArrayEx
	{
		readonly string _str; readonly int _data; readonly VertexArray _vl;
		public VertexArrayEx(string str, int data, VertexArray vl) { _str = str; _data = data; _vl = new VertexArray(vl); }
		public string getStr() { return _str; }
		public int getData() { return _data; }
		public VertexArray getVl() { return new VertexArray(_vl); }
	}

	// area: geometry (geo)
	/// <summary>Outlines with a name and a number each.</summary>
	public partial class Vertex2ArrayEx : Vertex2Array
	{
		readonly List<VertexArrayEx> _x = new List<VertexArrayEx>();
		public VertexArrayEx getVertexArrayEx(int i) { return _x[VertexArray.Ix(i, _x.Count)]; }
		public void append(VertexArrayEx v) { _x.Add(v); L.Add(v.getVl()); }
	}

	// area: geometry (geo)
	/// <summary>A list of named outlines' lists.</summary>
	public class Vertex3ArrayEx
	{
		internal readonly List<Vertex2ArrayEx> L = new List<Vertex2ArrayEx>();
		public int len() { return L.Count; }
		public Vertex2ArrayEx getVertex2ArrayEx(int i) { return L[VertexArray.Ix(i, L.Count)]; }
		public void append(Vertex2ArrayEx v) { L.Add(v); }
	}

	// area: geometry (geo)
	public partial class Vector3d
	{
		/// <summary>A new vector, this one plus <paramref name="o"/>.</summary>
		public Vector3d sum(Vector3d o) { return new Vector3d(x + o.x, y + o.y, z + o.z); }
		/// <summary>Scales this vector by <paramref name="f"/> and returns it.</summary>
		public Vector3d scale(double f) { x *= f; y *= f; z *= f; return this; }
	}

	// area: geometry (geo)
	public partial class VertexArray
	{
		public VertexArray(Vertex[] vs) { foreach (var v in vs) append(v); }

		/// <summary>Sets the array to straight vertices joining the points, with <paramref name="closed"/> back to the first.</summary>
		public VertexArray fromPoints(Point3dArray pts, bool closed)
		{
			V.Clear();
			for (int i = 1; i < pts.P.Count; i++) V.Add(new Vertex(pts.P[i - 1], pts.P[i]));
			if (closed && pts.P.Count > 2 && !pts.P[0].Same(pts.P[pts.P.Count - 1])) V.Add(new Vertex(pts.P[pts.P.Count - 1], pts.P[0]));
			return this;
		}
	}

	// area: geometry (geo)
	public partial class Vertex3Array
	{
		public Vertex3Array(Vertex2Array r) { append(r); }
	}

	// area: geometry (geo)
	/// <summary>The area values of an outline: its area fl and its centre of gravity ps.</summary>
	public class Statics { public double fl; public Point3d ps = new Point3d(); }

	public static partial class Main
	{
		// area: geometry (geo)
		/// <summary>The lower left and upper right corners of the array's extents; empty for an empty array.</summary>
		public static ArrayList gVlExtmax(VertexArray vl) { return gVllExtmax(new Vertex2Array(vl)); }

		// area: geometry (geo)
		/// <summary>The rectangle of the array's extents seen along the direction <paramref name="ang"/>, counter-clockwise from its lower left corner.</summary>
		public static VertexArray gVlExtrect(VertexArray vl, double ang)
		{
			Point3d a = null, b = null;
			if (!vl.getTransformedCopy(Matrix3d.Rotation(-ang)).extents(ref a, ref b)) return new VertexArray();
			return gOutline(1, a.asVector(), b.x - a.x, b.y - a.y).transformBy(Matrix3d.Rotation(ang));
		}

		// area: geometry (geo)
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

		// area: geometry (geo)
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

		// area: preview drawing (geo)
		/// <summary>Sets the bits <paramref name="bits"/> in <paramref name="flag"/>.</summary>
		public static void setBits(ref uint flag, int bits) { flag |= (uint)bits; }

		// area: preview drawing (geo)
		/// <summary>
		/// The section of a bar as display items: the outlines of its part "BT" "1" (REGL, else VL) as
		/// lines, placed by the parameters' MTX; CMODE 1 draws them in the highlight colour class.
		/// </summary>
		public static GdxInterface gdx_image_bar(DtaFilePointer obj, DtaFilePointer parm)
		{
			var regl = new Vertex3Array();
			var vl = new Vertex2Array();
			if (!obj.get(new object[] { "BT", "1", "REGL" }, ref regl) && obj.get(new object[] { "BT", "1", "VL" }, ref vl)) regl = new Vertex3Array(vl);
			var items = new List<DisplayItemInterface>();
			foreach (var r in regl.L) foreach (var l in r.L) items.Add(Item(l, parm));
			var g = new GdxInterface();
			g.setDisplayList(items);
			return g;
		}

		// area: preview drawing (geo)
		/// <summary>The section of a panel as display items: a rectangle of its length L (parameters) by its thickness D, placed by the parameters' MTX.</summary>
		public static GdxInterface gdx_image_panel(DtaFilePointer obj, DtaFilePointer parm)
		{
			double d = 0, l = 0;
			obj.get("D", ref d);
			parm?.get("L", ref l);
			var g = new GdxInterface();
			g.setDisplayList(new List<DisplayItemInterface> { Item(gOutline(1, new Vector3d(), l, d), parm) });
			return g;
		}

		static DisplayItemInterface Item(VertexArray vl, DtaFilePointer parm)
		{
			var m = new Matrix3d();
			int cmode = 0;
			parm?.get("MTX", ref m);
			parm?.get("CMODE", ref cmode);
			return new DisplayItemInterface { type = 1, geomVl = vl, mtx = m, flag = (uint)(cmode == 1 ? 1 << 8 : 0) };
		}

		// area: configuration (core)
		public static bool cfgGet<T>(object k1, object k2, object k3, object k4, ref T value) { return cfgGet(new[] { k1, k2, k3, k4 }, ref value); }
		public static bool cfgGet<T>(object k1, object k2, object k3, object k4, object k5, ref T value) { return cfgGet(new[] { k1, k2, k3, k4, k5 }, ref value); }
	}

	// area: data (core)
	public partial class DataItem
	{
		public bool get<T>(object k1, object k2, ref T value) { return get(new[] { k1, k2 }, ref value); }
		public bool get<T>(object k1, object k2, object k3, object k4, ref T value) { return get(new[] { k1, k2, k3, k4 }, ref value); }
		public bool set(object k1, object k2, object value) { return set(new[] { k1, k2 }, value); }
		public bool set(object k1, object k2, object k3, object value) { return set(new[] { k1, k2, k3 }, value); }
		public bool set(object k1, object k2, object k3, object k4, object value) { return set(new[] { k1, k2, k3, k4 }, value); }
		public bool getKeyList<T>(ref T[] keys, object k1, object k2) { return getKeyList(ref keys, new[] { k1, k2 }); }
	}

	// area: the attributes (AttributeMgr)
	public partial class AttributeMgr
	{
		/// <summary>The object's generic data made from all attributes (gen_from_cfg(true)).</summary>
		public DataItem gen_from_cfg() { return gen_from_cfg(true); }
	}
}
