// Members of other areas of the core library's replacement that the files of the bars branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept.
using System;
using System.Collections;
using System.IO;

namespace Cpl_Net
{
	public static partial class Main
	{
		// area: names and files (logic)
		/// <summary>The value <paramref name="key"/> of the application <paramref name="app"/> in the registry (HKEY_CURRENT_USER\Software\app); empty where unset.</summary>
		public static string regRead(string app, string key)
		{
			return Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\" + app, key, "") as string ?? "";
		}

		// area: names and files (logic)
		/// <summary>The data of the file <paramref name="file"/> (DataText form), merged into <paramref name="into"/> where given; null where there is no such file.</summary>
		public static DataItem d_bread(DataItem into, string file)
		{
			if (!File.Exists(file)) return null;
			DataItem d = DataText.ReadFile(file);
			if (into == null) return d;
			into.mergeFrom(d, true);
			return into;
		}

		// area: names and files (logic)
		/// <summary>Writes <paramref name="data"/> (at <paramref name="key"/> where given) to the file <paramref name="file"/> (DataText form); false where there is nothing to write.</summary>
		public static bool d_bwrite(object key, string file, DataItem data)
		{
			DataItem d = key == null ? data : data?.get(key);
			if (d == null || string.IsNullOrEmpty(file)) return false;
			File.WriteAllText(file, DataText.Write(d));
			return true;
		}

		// area: units (cplath)
		/// <summary>The names of the units, indexed by lUnit (INSUNITS): 1 inches, 4 millimetres, …</summary>
		public static string[] acadUnits()
		{
			return new[] { "Ohne Einheit", "Zoll", "Fuß", "Fuß-Zoll", "Millimeter", "Zentimeter", "Meter", "Winkel", "Angström" };
		}

		// area: building objects (Drawing.Build.cs)
		/// <summary>The groups of the drawing (the records of its dictionary BUILD_GROUP) by their NAME; null where it has none.</summary>
		public static DataItem frontNamesMap()
		{
			var map = new DataItem();
			Ename dict = Drawing.Current.Find(new object[] { "BUILD_GROUP" });
			if (dict != null)
				foreach (var g in Drawing.Current.Items(dict))
				{
					string name = g.Key;
					Drawing.Current.Data(g.Value).get("NAME", ref name);
					map.set(name, g.Value);
				}
			return map.Count > 0 ? map : null;
		}
		// area: names and files (logic)
		/// <summary>
		/// Reads into <paramref name="files"/> the files that match <paramref name="pattern"/> (a folder
		/// and a name with * and ?), sorted; with <paramref name="flags"/> bit 1 as full paths, else as
		/// the pattern's folder names them. False where none matches.
		/// </summary>
		public static bool fileDir(ref string[] files, string pattern, int flags)
		{
			string dir = Path.GetDirectoryName(pattern), look = dir.Length > 0 ? dir : ".";
			if (!Directory.Exists(look)) return false;
			string[] f = Directory.GetFiles(look, Path.GetFileName(pattern));
			Array.Sort(f, StringComparer.Ordinal);
			for (int i = 0; i < f.Length; i++) f[i] = (flags & 1) != 0 ? Path.GetFullPath(f[i]) : Path.Combine(dir, Path.GetFileName(f[i]));
			if (f.Length == 0) return false;
			files = f;
			return true;
		}

		// area: object data
		/// <summary>Sets the hard pointer <paramref name="name"/> of the object <paramref name="e"/> (its HARDPOINTER entry) to the object <paramref name="target"/>; null removes it. False where e has no data.</summary>
		public static bool dHardpointer(Ename e, string name, Ename target)
		{
			DataItem d = Drawing.Current.Data(e);
			return d != null && d.set(new object[] { "HARDPOINTER", name }, target);
		}

		// area: leaders (construction)
		/// <summary>The variables that a leader's text can hold, as the beginnings of their tags ("&lt;D:", …): the keys of the configuration's "*LDR_VAR*".</summary>
		public static string[] ldrVarAll()
		{
			string[] keys = new string[0];
			cfgDir("*LDR_VAR*", ref keys);
			return keys;
		}

		// area: geometry (geo)
		/// <summary>The matrix of the entity <paramref name="e"/> (its MTX); the identity where it has none.</summary>
		public static Matrix3d gEMtx(Ename e)
		{
			Matrix3d m = new Matrix3d();
			Drawing.Current.Data(e)?.get("MTX", ref m);
			return m;
		}

		// area: geometry (geo)
		/// <summary>The outline (VL) of entity <paramref name="e"/>, with <paramref name="ucs"/> in the current user coordinate system; empty where it has none.</summary>
		public static VertexArray gEVl(Ename e, bool ucs)
		{
			VertexArray vl = null;
			if (Drawing.Current.Data(e)?.get("VL", ref vl) != true) return new VertexArray();
			return ucs ? vl.transformBy(gMtxUcs().inverse()) : vl;
		}

		// area: geometry (geo)
		/// <summary>The current user coordinate system, from the CAD variables UCSORG, UCSXDIR and UCSYDIR (the world's where unset).</summary>
		public static Matrix3d gMtxUcs()
		{
			Point3d o = acadGetVar("UCSORG") as Point3d ?? new Point3d(), x = acadGetVar("UCSXDIR") as Point3d ?? new Point3d(1, 0, 0), y = acadGetVar("UCSYDIR") as Point3d ?? new Point3d(0, 1, 0);
			var z = new Vector3d(x.y * y.z - x.z * y.y, x.z * y.x - x.x * y.z, x.x * y.y - x.y * y.x);
			return new Matrix3d().setCoordSystem(o, x.asVector(), y.asVector(), z);
		}

		// area: geometry (geo)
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

		// area: geometry (geo)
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
	}

	// area: geometry (geo)
	public partial class Matrix3d
	{
		/// <summary>The axis <paramref name="i"/> (0 x, 1 y, 2 z) of the coordinate system the matrix maps to.</summary>
		public Vector3d axis(int i) { return new Vector3d(m[0, i], m[1, i], m[2, i]); }
	}

	// area: geometry (geo)
	public partial class Vector3d
	{
		/// <summary>Makes this vector one long (a zero vector stays) and returns it.</summary>
		public Vector3d normalize() { double l = abs(); if (l > 0) { x /= l; y /= l; z /= l; } return this; }

		/// <summary>The cross product of this vector and <paramref name="v"/>.</summary>
		public Vector3d multiply(Vector3d v) { return new Vector3d(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x); }
	}
}
