// Members of other areas of the core library's replacement that the front dialogs (FrontDlg,
// FrontDimControlDlg, FrontInfillDlg) call, each marked with the area it belongs to.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cpl_Net
{
	// area: geometry (geo)
	public partial class Vertex
	{
		/// <summary>The points where this vertex meets <paramref name="o"/> (see <see cref="VertexIntFlag"/>).</summary>
		public Point3dArray intersectWith(VertexArray o, VertexIntFlag flag = VertexIntFlag.NONE) { return new VertexArray(this).intersectWith(o, flag); }

		/// <summary>The radius of an arc; 0 for a straight vertex.</summary>
		public double radius() { return IsArc ? Radius : 0; }
		/// <summary>Turns the vertex by <paramref name="a"/> about <paramref name="c"/> and returns it.</summary>
		public Vertex rotate(double a, Point3d c)
		{
			p1 = Main.polar(c, Main.angle(c, p1) + a, c.distanceTo(new Point3d(p1.x, p1.y, c.z)));
			p2 = Main.polar(c, Main.angle(c, p2) + a, c.distanceTo(new Point3d(p2.x, p2.y, c.z)));
			return this;
		}
	}

	// area: geometry (geo)
	public partial class VertexArray
	{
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
	}

	// area: geometry (geo)
	public partial class Vertex2Array
	{
		public void setVertexArrayAt(int i, VertexArray vl) { L[VertexArray.Ix(i, L.Count)] = new VertexArray(vl); }
		public void insertAt(int i, VertexArray vl) { L.Insert(i, new VertexArray(vl)); }
	}

	// area: geometry (geo)
	public partial class Vertex3Array
	{
		/// <summary>Keeps the first <paramref name="n"/> regions.</summary>
		public void setLogicalLength(int n) { if (n < L.Count) L.RemoveRange(n, L.Count - n); }
	}

	// area: geometry (geo)
	public partial class Point3dArray
	{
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
	}

	// area: geometry (geo)
	public partial class Point3d
	{
		/// <summary>True where <paramref name="p"/> lies within <paramref name="tol"/> in each coordinate.</summary>
		public bool Equals(Point3d p, double tol) { return p != null && Same(p, tol); }
	}

	// area: geometry (geo)
	public partial class Vector3d
	{
		public Vector3d(double x) : this(x, 0) { }
	}

	public static partial class Main
	{
		// area: geometry (geo)
		/// <summary>True where the vertices run on in the same or the opposite direction at <paramref name="p"/> (a tangential joint).</summary>
		public static bool gVxIsTang(Vertex a, Vertex b, Point3d p) { return Math.Abs(Math.Sin(a.wTan(p) - b.wTan(p))) < 1e-6; }

		// area: geometry (geo)
		/// <summary>The vertex's points sorted along it.</summary>
		public static Point3dArray gPlSortVx(Point3dArray pl, Vertex vx)
		{
			var r = new Point3dArray();
			r.P.AddRange(pl.P.ConvertAll(p => new Point3d(p)));
			r.P.Sort((a, b) => vx.Param(a).CompareTo(vx.Param(b)));
			return r;
		}

		// area: geometry (geo)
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

		// area: geometry (geo)
		/// <summary>The bulge of the shorter arc about <paramref name="c"/> from <paramref name="p1"/> to <paramref name="p2"/>.</summary>
		public static double gArcmpBulg(Point3d c, Point3d p1, Point3d p2)
		{
			double t = gAng(angle(c, p2) - angle(c, p1));
			if (t > Math.PI) t -= 2 * Math.PI;
			return Math.Tan(t / 4);
		}

		// area: geometry (geo)
		/// <summary>The midpoint of two points.</summary>
		public static Point3d gMidp3d(Point3d a, Point3d b) { return new Point3d((a.x + b.x) / 2, (a.y + b.y) / 2, (a.z + b.z) / 2); }

		// area: geometry (geo)
		/// <summary>Turns the outline counter-clockwise.</summary>
		public static void gVlOrientSet(ref VertexArray vl) { if (Area(vl) < 0) Reverse(vl); }

		// area: geometry (geo)
		/// <summary>A copy of the array with vertices of no length dropped and neighbours in line joined.</summary>
		public static VertexArray gVlNormal(VertexArray vl) { return new VertexArray(vl).norm(); }

		// area: geometry (geo)
		/// <summary>True where both arrays hold the same vertices in the same order.</summary>
		public static bool gVlEqual(VertexArray a, VertexArray b)
		{
			if (a == null || b == null || a.len() != b.len()) return false;
			for (int i = 0; i < a.len(); i++)
				if (!a.V[i].p1.Same(b.V[i].p1) || !a.V[i].p2.Same(b.V[i].p2) || Math.Abs(a.V[i].bulg - b.V[i].bulg) > 1e-9) return false;
			return true;
		}

		// area: geometry (geo)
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

		// area: geometry (geo)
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

		// area: data (core)
		/// <summary>Clears the bits <paramref name="bits"/> in <paramref name="flag"/>.</summary>
		public static void delBits(ref int flag, int bits) { flag &= ~bits; }

		// area: data (core)
		/// <summary>Appends <paramref name="v"/> where the list does not hold it yet.</summary>
		public static void appendUniq(ref ArrayList l, object v) { if (!l.Contains(v)) l.Add(v); }
	}

	// area: data (core)
	public partial class DataItem
	{
		public bool get<T>(object k1, object k2, object k3, object k4, object k5, ref T value) { return get(new[] { k1, k2, k3, k4, k5 }, ref value); }
		/// <summary>The node at the keys, or null.</summary>
		public DataItem get(object k1, object k2, params object[] more) { return get(Keys(k1, k2, more)); }

		internal static object[] Keys(object k1, object k2, object[] more)
		{
			var r = new object[more.Length + 2];
			r[0] = k1; r[1] = k2; more.CopyTo(r, 2);
			return r;
		}
	}

	// area: data (core)
	public partial class DataKey
	{
		/// <summary>Sets the path to the keys given.</summary>
		public void set(object k1, object k2, params object[] more) { Path = DataItem.Keys(k1, k2, more); }
	}

	// area: data (core)
	public partial class DtaFilePointer
	{
		/// <summary>A copy of the data at the keys, or null.</summary>
		public DataItem get(object k1, object k2, params object[] more) { return get(DataItem.Keys(k1, k2, more)); }
		public bool get<T>(object k1, object k2, object k3, object k4, object k5, ref T value) { return get(new[] { k1, k2, k3, k4, k5 }, ref value); }
		/// <summary>Sets the value (the last argument) at the keys before it.</summary>
		public bool set(object k1, object k2, object k3, object k4, params object[] more)
		{
			var all = DataItem.Keys(k1, k2, DataItem.Keys(k3, k4, more));
			var keys = new object[all.Length - 1];
			Array.Copy(all, keys, keys.Length);
			return set(keys, all[all.Length - 1]);
		}
		/// <summary>Removes the entry at <paramref name="path"/>.</summary>
		public bool lobjSet(object path) { return set(path, null); }
	}

	public static partial class Main
	{
		// area: materials (cplath)
		/// <summary>The cut class seen from the other bar: S and Z, / and \, &lt; and &gt; swap; the others stay.</summary>
		public static void matCutRevers(ref string cut)
		{
			const string a = "SZ/\\<>", b = "ZS\\/><";
			int i = a.IndexOf(cut ?? "");
			if (cut != null && cut.Length == 1 && i >= 0) cut = b[i].ToString();
		}

		// area: layers and colours (cplath)
		/// <summary>Puts an object's layer settings (IS_LAY and its own layers) into the layer dialog's configuration "*ATH_OBJ_LAY*".</summary>
		public static void matObjLayerInit(DataItem gen)
		{
			int isLay = 2;
			if (gen != null && gen.get("IS_LAY", ref isLay)) cfgSet(new object[] { "*ATH_OBJ_LAY*", "IS_LAY" }, isLay);
			var own = new DataItem(gen ?? new DataItem());
			own.set("IS_LAY", null); own.set("TYPE", null);
			cfgSet(new object[] { "*ATH_OBJ_LAY*", "LAY_OWN" }, own);
		}

		// area: building structure (build)
		/// <summary>True where the data is a building object's record (a directory of its values NBR, CPOS, CCOM, COFFER, CPART).</summary>
		public static bool objBuildGen(ref DataItem gen) { return gen != null && gen.isDir() && gen.Count > 0; }

		// area: object/type helpers (cplath)
		/// <summary>Trims the tag; true where it ends in a counter that strIncrement can count on (digits or letters).</summary>
		public static bool strIncrement0(ref string s)
		{
			s = (s ?? "").Trim();
			return s.Length > 0 && s[s.Length - 1] < 128 && char.IsLetterOrDigit(s[s.Length - 1]);
		}

		// area: fronts (core)
		/// <summary>Sets the front dialogs' working state ("*FRONT*": the open page and section, the active members and field) back to the start, as for a newly loaded front.</summary>
		public static void frontInit()
		{
			foreach (var k in new object[] { "MODE", "MAIN_MODE", "FIELD_CLASS", "SETTING_MODE", "ACT_FIELD", "ACT_INFILL" }) cfgSet(new object[] { "*FRONT*", k }, null);
			cfgSet(new object[] { "*FRONT*", "MULLION", "ACT" }, null);
			cfgSet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, null);
		}
	}
}
