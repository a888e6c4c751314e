// Members of other areas of the core library's replacement that the files of the cplath branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept.
// Object library as held here: the drawing's dictionaries are entities of TYPE DICTIONARY whose
// ENTRIES name entities; the named object dictionary, which holds the others, is the entity of handle
// 12 (C), as in the CAD system's drawings. A library object's data has the header "" with its TYPE.
// A key of the library tree is "TYPE:NAME"; a catalog object is referred to as "ATE:TYPE:Folder\…\Name",
// its data being the configuration's ("*ATE*" "FOLDER:Folder" … "TYPE:Name").
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
	// area: data (DtaFilePointer)
	public partial class DtaFilePointer
	{
		/// <summary>An empty pointer: it reads nothing and writes nothing.</summary>
		public DtaFilePointer() : this(new DataItem(), kRead) { }

		// area: object library
		/// <summary>Opens a library object: an entity, a catalog reference, a DataItem holding one, or the object's data itself; null where there is none.</summary>
		public static DtaFilePointer lobjOpen(object target)
		{
			if (target is DataItem d && !d.isDir()) target = d.Value;
			string[] path = null;
			if (target is string s) target = Main.atePath(s, ref path) ? Main.cfgGet(path) : null;
			DataItem data = target is Ename e ? Drawing.Current.Data(e) : target as DataItem;
			return data == null ? null : new DtaFilePointer(data, kReadWrite);
		}
	}

	// area: object library
	public static partial class Main
	{
		/// <summary>The entity at the key path <paramref name="path"/> below the named object dictionary; null where there is none.</summary>
		public static Ename dictObj(params string[] path)
		{
			Ename e = new Ename(12);
			foreach (string k in path)
			{
				Ename next = null;
				DataItem entries = Drawing.Current.Data(e)?.get("ENTRIES");
				if (entries == null || !entries.get(new object[] { k }, ref next)) return null;
				e = next;
			}
			return e;
		}

		/// <summary>The keys of the dictionary at <paramref name="path"/>; empty where there is none.</summary>
		public static string[] dictDir(params string[] path)
		{
			string[] keys = new string[0];
			Drawing.Current.Data(dictObj(path))?.get("ENTRIES")?.getKeyList(ref keys);
			return keys;
		}

		/// <summary>The objects of the dictionary at <paramref name="path"/>; empty where there is none.</summary>
		public static Ename[] objDictDir(params string[] path) { return objDictDir(dictObj(path)); }

		/// <summary>The objects of the dictionary <paramref name="dict"/>.</summary>
		public static Ename[] objDictDir(Ename dict)
		{
			var objs = new List<Ename>();
			DataItem entries = Drawing.Current.Data(dict)?.get("ENTRIES");
			if (entries != null)
				foreach (var e in entries.Entries)
					if (e.Value.Value is Ename o) objs.Add(o);
			return objs.ToArray();
		}

		/// <summary>The dictionary of the drawing that holds the objects of <paramref name="type"/> outside the library tree, e.g. "ATH_BAR".</summary>
		public static string objDict(string type) { return "ATH_" + type; }

		/// <summary>Whether entity <paramref name="e"/> is a library object (its data has the header "" with a TYPE).</summary>
		public static bool lobjRefp(Ename e) { return Drawing.Current.Data(e)?.get(new object[] { "", "TYPE" }) != null; }

		/// <summary>Whether <paramref name="s"/> refers to a library or catalog object (not a plain name).</summary>
		public static bool lobjRefp(string s) { return libRefp(s) || ateRefp(s); }

		public static bool libRefp(string s) { return s != null && s.StartsWith("LIB:"); }
		public static bool ateRefp(string s) { return s != null && s.StartsWith("ATE:"); }

		/// <summary>The key of an object of <paramref name="type"/> named <paramref name="name"/>, e.g. "BAR:R60".</summary>
		public static string strLib(string type, string name) { return type + ":" + name; }

		/// <summary>The name part of a key ("BAR:R60" gives "R60"); a key without type is its own name.</summary>
		public static string strLibName(string key) { return key.Substring(key.IndexOf(':') + 1); }

		/// <summary>The reference of the catalog object (or folder) of <paramref name="type"/> at <paramref name="path"/> (names or keys); "" for an empty path.</summary>
		public static string ateRef(string type, string[] path)
		{
			return path == null || path.Length == 0 ? "" : "ATE:" + type + ":" + string.Join("\\", Array.ConvertAll(path, strLibName));
		}

		/// <summary>
		/// The configuration path of the catalog object <paramref name="r"/> refers to: "*ATE*", the
		/// folder keys and the object's key (with <paramref name="obj"/> false the last name is a
		/// folder too). False where <paramref name="r"/> is no catalog reference.
		/// </summary>
		public static bool atePath(string r, ref string[] path, bool obj = true)
		{
			string[] p = ateRefp(r) ? r.Split(new[] { ':' }, 3) : new string[0];
			if (p.Length < 3) return false;
			string[] names = p[2].Split('\\');
			path = new string[names.Length + 1];
			path[0] = "*ATE*";
			for (int i = 0; i < names.Length; i++) path[i + 1] = strLib(obj && i == names.Length - 1 ? p[1] : "FOLDER", names[i]);
			return true;
		}

		/// <summary>
		/// Whether <paramref name="xref"/> names an object of the catalog's <paramref name="type"/>: a
		/// reference to it, or its name, which is then replaced by its reference.
		/// </summary>
		public static bool ateRefSearch(ref DataItem xref, string type)
		{
			string s = xref?.Value as string, r = null;
			string[] path = null;
			if (ateRefp(s)) return atePath(s, ref path) && cfgGet(path) != null;
			if (s == null || (r = FindRef(cfgGet("*ATE*"), new string[0], strLib(type, strLibName(s)), type)) == null) return false;
			xref = new DataItem();
			xref.set(null, r);
			return true;
		}

		/// <summary>The reference of the object keyed <paramref name="key"/> in the folder <paramref name="dir"/> at <paramref name="path"/> or below it; null where there is none.</summary>
		static string FindRef(DataItem dir, string[] path, string key, string type)
		{
			if (dir == null) return null;
			foreach (var e in dir.Entries)
			{
				if (!(e.Key is string k) || !e.Value.isDir()) continue;
				string[] p = new string[path.Length + 1];
				path.CopyTo(p, 0);
				p[path.Length] = k;
				if (k == key) return ateRef(type, p);
				if (k.StartsWith("FOLDER:") && (k = FindRef(e.Value, p, key, type)) != null) return k;
			}
			return null;
		}

		/// <summary>The object types of the library and catalog with their titles, from the configuration's "*ATE_TYPES*".</summary>
		public static DataItem atetypes() { return cfgGet("*ATE_TYPES*"); }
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

		double Chord => p1.distanceTo(p2);
		double Ang => Main.gBulgAng(bulg);

		/// <summary>The centre of the arc (the chord's middle for a straight segment).</summary>
		public Point3d cen()
		{
			double c = Chord, off = bulg == 0 ? 0 : c * (1 - bulg * bulg) / (4 * bulg);
			return Offset(off);
		}

		/// <summary>The point halfway along the segment.</summary>
		public Point3d mid() { return Offset(-bulg * Chord / 2); }

		/// <summary>The chord's middle moved by <paramref name="d"/> to the left of the chord.</summary>
		Point3d Offset(double d)
		{
			double c = Chord, nx = c == 0 ? 0 : -(p2.y - p1.y) / c, ny = c == 0 ? 0 : (p2.x - p1.x) / c;
			return new Point3d((p1.x + p2.x) / 2 + nx * d, (p1.y + p2.y) / 2 + ny * d, p1.z);
		}

		/// <summary>The length of the segment along the arc.</summary>
		public double bulgLen() { return bulg == 0 ? Chord : Math.Abs(Ang) * cen().distanceTo(p1); }

		/// <summary>The angle of the direction of the segment at its point <paramref name="p"/>.</summary>
		public double wTan(Point3d p) { return bulg == 0 ? Main.angle(p1, p2) : Main.angle(cen(), p) + (bulg > 0 ? 1 : -1) * Math.PI / 2; }

		/// <summary>Where <paramref name="p"/> lies along the segment, 0 at p1 to 1 at p2; NaN off the segment.</summary>
		internal double At(Point3d p)
		{
			const double tol = Main.GTol;
			double t;
			if (bulg == 0)
			{
				double c = Chord;
				if (c == 0) return p.distanceTo(p1) < tol ? 0 : double.NaN;
				t = ((p.x - p1.x) * (p2.x - p1.x) + (p.y - p1.y) * (p2.y - p1.y)) / (c * c);
				Point3d f = new Point3d(p1.x + t * (p2.x - p1.x), p1.y + t * (p2.y - p1.y));
				return f.distanceTo(new Point3d(p.x, p.y)) < tol && t > -tol / c && t < 1 + tol / c ? Math.Max(0, Math.Min(1, t)) : double.NaN;
			}
			Point3d m = cen();
			double r = m.distanceTo(p1), a = Ang, s = (Main.angle(m, p) - Main.angle(m, p1)) * Math.Sign(a);
			s -= 2 * Math.PI * Math.Floor(s / (2 * Math.PI));
			if (Math.Abs(new Point3d(p.x, p.y).distanceTo(new Point3d(m.x, m.y)) - r) > tol) return double.NaN;
			if (s > Math.Abs(a) + tol / r) s -= 2 * Math.PI;
			t = s / Math.Abs(a);
			return t > -tol / r && t < 1 + tol / r ? Math.Max(0, Math.Min(1, t)) : double.NaN;
		}

		/// <summary>The part of the segment from <paramref name="t1"/> to <paramref name="t2"/> (see At), its ends <paramref name="q1"/> and <paramref name="q2"/>.</summary>
		internal Vertex Part(double t1, double t2, Point3d q1, Point3d q2) { return new Vertex(new Point3d(q1), new Point3d(q2), bulg == 0 ? 0 : Main.gAngBulg(Ang * (t2 - t1))); }
	}

	// area: geometry
	/// <summary>A chain of segments (a polyline).</summary>
	public partial class VertexArray
	{
		internal readonly List<Vertex> Items = new List<Vertex>();
		public VertexArray() { }
		public VertexArray(VertexArray v) { foreach (Vertex x in v.Items) Items.Add(new Vertex(x)); }
		public VertexArray(Vertex v) { Items.Add(v); }

		/// <summary>Adds <paramref name="v"/> at the end; this chain.</summary>
		public VertexArray append(Vertex v) { Items.Add(v); return this; }

		public int len() { return Items.Count; }

		/// <summary>The segment at <paramref name="i"/>; a negative index counts from the end (-1 the last).</summary>
		public Vertex getVertex(int i) { return Items[i < 0 ? Items.Count + i : i]; }

		/// <summary>The length of the chain.</summary>
		public double geomLength() { double l = 0; foreach (Vertex v in Items) l += v.bulgLen(); return l; }

		/// <summary>Moves the chain by <paramref name="v"/>; this chain.</summary>
		public VertexArray move(Vector3d v)
		{
			var moved = new List<Point3d>();
			foreach (Vertex x in Items)
				foreach (Point3d p in new[] { x.p1, x.p2 })
					if (!moved.Contains(p)) { p.x += v.x; p.y += v.y; p.z += v.z; moved.Add(p); }
			return this;
		}

		/// <summary>Whether <paramref name="p"/> lies on the chain.</summary>
		public bool isPoint(Point3d p) { return p != null && Items.Exists(v => !double.IsNaN(v.At(p))); }

		/// <summary>The chain without its segments of no length.</summary>
		public VertexArray norm()
		{
			var n = new VertexArray();
			foreach (Vertex v in Items) if (v.p1.distanceTo(v.p2) >= Main.GTol) n.append(new Vertex(v));
			return n;
		}

		/// <summary>The points where the chain meets <paramref name="other"/>, in the order of the chain.</summary>
		public Point3dArray intersectWith(VertexArray other, VertexIntFlag flag)
		{
			var pts = new Point3dArray();
			foreach (Vertex a in Items)
			{
				var hits = new List<KeyValuePair<double, Point3d>>();
				foreach (Vertex b in other.Items)
					foreach (Point3d p in Main.Carriers(a, b))
					{
						double t = a.At(p);
						if (!double.IsNaN(t) && !double.IsNaN(b.At(p)) && !hits.Exists(h => h.Value.distanceTo(p) < Main.GTol)) hits.Add(new KeyValuePair<double, Point3d>(t, p));
					}
				hits.Sort((x, y) => x.Key.CompareTo(y.Key));
				foreach (var h in hits)
					if (pts.len() == 0 || pts.getPt(-1).distanceTo(h.Value) >= Main.GTol) pts.append(h.Value);
			}
			return pts;
		}
	}

	// area: geometry
	/// <summary>A list of chains, e.g. a region: its outline, then its holes.</summary>
	public partial class Vertex2Array
	{
		internal readonly List<VertexArray> Items = new List<VertexArray>();
		public Vertex2Array() { }
		public Vertex2Array(Vertex2Array v) { foreach (VertexArray x in v.Items) Items.Add(new VertexArray(x)); }
		public Vertex2Array(VertexArray v) { Items.Add(v); }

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

	// area: geometry
	/// <summary>How intersections are taken; NONE: of the segments as they are.</summary>
	public enum VertexIntFlag { NONE }

	// area: geometry
	/// <summary>A displacement in space.</summary>
	public partial class Vector3d
	{
		public double x, y, z;
		public Vector3d(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
	}

	// area: geometry
	public partial class Point3d
	{
		public Vector3d asVector() { return new Vector3d(x, y, z); }
		public double distanceTo(Point3d p) { return Math.Sqrt((p.x - x) * (p.x - x) + (p.y - y) * (p.y - y) + (p.z - z) * (p.z - z)); }
	}

	// area: geometry
	public static partial class Main
	{
		internal const double GTol = 1e-6;

		public static double disTance(Point3d p, Point3d q) { return p.distanceTo(q); }

		/// <summary>The angle of the direction from <paramref name="p"/> to <paramref name="q"/> in the plane.</summary>
		public static double angle(Point3d p, Point3d q) { return Math.Atan2(q.y - p.y, q.x - p.x); }

		/// <summary>The point at <paramref name="d"/> from <paramref name="p"/> in the direction <paramref name="ang"/>.</summary>
		public static Point3d polar(Point3d p, double ang, double d) { return new Point3d(p.x + d * Math.Cos(ang), p.y + d * Math.Sin(ang), p.z); }

		/// <summary>The angle of an arc of bulge <paramref name="b"/>; the bulge of an arc of angle <paramref name="a"/>.</summary>
		public static double gBulgAng(double b) { return 4 * Math.Atan(b); }
		public static double gAngBulg(double a) { return Math.Tan(a / 4); }

		/// <summary>
		/// The direction of a segment from p1 to p2 in eighths: 0, 2, 4, 6 along +x, +y, -x, -y; 1, 3,
		/// 5, 7 between them.
		/// </summary>
		public static int gVxOktant(Vertex vx)
		{
			double q = Math.Atan2(vx.p2.y - vx.p1.y, vx.p2.x - vx.p1.x) / (Math.PI / 2);
			if (q < 0) q += 4;
			double k = Math.Round(q);
			return Math.Abs(q - k) * vx.p1.distanceTo(vx.p2) < GTol ? (int)(2 * k) % 8 : 2 * (int)Math.Floor(q) + 1;
		}

		/// <summary>The direction (see gVxOktant) of each segment of <paramref name="vl"/>.</summary>
		public static int[] gVlOktant(VertexArray vl) { return vl.Items.ConvertAll(gVxOktant).ToArray(); }

		/// <summary>An outline around the origin; kind 22: the circle of radius |p[0]|, from (r, 0), clockwise where p[0] is negative.</summary>
		public static VertexArray gOutline(int kind, double[] p)
		{
			if (kind != 22) return null;
			double r = Math.Abs(p[0]), b = p[0] < 0 ? -1 : 1;
			return new VertexArray(new Vertex(new Point3d(r, 0), new Point3d(-r, 0), b)).append(new Vertex(new Point3d(-r, 0), new Point3d(r, 0), b));
		}

		/// <summary>The part of <paramref name="vl"/> from its point <paramref name="pa"/> to its later point <paramref name="pb"/>; empty where either is off it.</summary>
		public static VertexArray gVlCut(VertexArray vl, Point3d pa, Point3d pb)
		{
			var cut = new VertexArray();
			int ia = vl.Items.FindIndex(v => !double.IsNaN(v.At(pa))), ib = vl.Items.FindLastIndex(v => !double.IsNaN(v.At(pb)));
			if (ia < 0 || ib < ia) return cut;
			for (int i = ia; i <= ib; i++)
			{
				Vertex v = vl.Items[i];
				double t1 = i == ia ? v.At(pa) : 0, t2 = i == ib ? v.At(pb) : 1;
				cut.append(v.Part(t1, t2, i == ia ? pa : v.p1, i == ib ? pb : v.p2));
			}
			return cut;
		}

		/// <summary>Reads into <paramref name="vx"/> the segment of <paramref name="vl"/> on which <paramref name="px"/> lies; false where it is off the chain.</summary>
		public static bool gVxSearch(VertexArray vl, Point3d px, ref Vertex vx)
		{
			Vertex found = vl.Items.Find(v => !double.IsNaN(v.At(px)));
			if (found != null) vx = found;
			return found != null;
		}

		/// <summary>The point where the line or circle of <paramref name="a"/> meets that of <paramref name="b"/> nearest <paramref name="px"/>; null where they do not meet.</summary>
		public static Point3d gVxIntNear(Vertex a, Vertex b, Point3d px)
		{
			var pts = new Point3dArray();
			foreach (Point3d p in Carriers(a, b)) pts.append(p);
			return gNearP1(px, pts);
		}

		/// <summary>The point of <paramref name="pts"/> nearest <paramref name="p"/>; null for none.</summary>
		public static Point3d gNearP1(Point3d p, Point3dArray pts)
		{
			Point3d near = null;
			for (int i = 0; i < pts.len(); i++)
				if (near == null || pts.getPt(i).distanceTo(p) < near.distanceTo(p)) near = pts.getPt(i);
			return near;
		}

		/// <summary>The points where the line or circle that carries <paramref name="a"/> meets that of <paramref name="b"/>, in the plane of a.</summary>
		internal static List<Point3d> Carriers(Vertex a, Vertex b)
		{
			var pts = new List<Point3d>();
			if (a.bulg == 0 && b.bulg == 0)
			{
				double dx = a.p2.x - a.p1.x, dy = a.p2.y - a.p1.y, ex = b.p2.x - b.p1.x, ey = b.p2.y - b.p1.y, den = dx * ey - dy * ex;
				if (Math.Abs(den) < 1e-12) return pts;
				double t = ((b.p1.x - a.p1.x) * ey - (b.p1.y - a.p1.y) * ex) / den;
				pts.Add(new Point3d(a.p1.x + t * dx, a.p1.y + t * dy, a.p1.z));
			}
			else if (a.bulg == 0 || b.bulg == 0)
			{
				Vertex l = a.bulg == 0 ? a : b, c = a.bulg == 0 ? b : a;
				Point3d m = c.cen();
				double r = m.distanceTo(c.p1), dx = l.p2.x - l.p1.x, dy = l.p2.y - l.p1.y, fx = l.p1.x - m.x, fy = l.p1.y - m.y;
				double qa = dx * dx + dy * dy, qb = 2 * (fx * dx + fy * dy), qc = fx * fx + fy * fy - r * r, disc = qb * qb - 4 * qa * qc;
				if (qa == 0 || disc < -GTol) return pts;
				disc = Math.Sqrt(Math.Max(0, disc));
				foreach (double t in disc == 0 ? new[] { -qb / (2 * qa) } : new[] { (-qb - disc) / (2 * qa), (-qb + disc) / (2 * qa) })
					pts.Add(new Point3d(l.p1.x + t * dx, l.p1.y + t * dy, a.p1.z));
			}
			else
			{
				Point3d m1 = a.cen(), m2 = b.cen();
				double r1 = m1.distanceTo(a.p1), r2 = m2.distanceTo(b.p1), d = Math.Sqrt((m2.x - m1.x) * (m2.x - m1.x) + (m2.y - m1.y) * (m2.y - m1.y));
				if (d < 1e-12 || d > r1 + r2 + GTol || d < Math.Abs(r1 - r2) - GTol) return pts;
				double k = (d * d + r1 * r1 - r2 * r2) / (2 * d), h = Math.Sqrt(Math.Max(0, r1 * r1 - k * k));
				double ux = (m2.x - m1.x) / d, uy = (m2.y - m1.y) / d, bx = m1.x + k * ux, by = m1.y + k * uy;
				pts.Add(new Point3d(bx - h * uy, by + h * ux, a.p1.z));
				if (h > GTol) pts.Add(new Point3d(bx + h * uy, by - h * ux, a.p1.z));
			}
			return pts;
		}
	}
}
