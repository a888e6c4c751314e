// Members of other areas of the core library's replacement that the elevation dialogs call, written
// here until those areas land (each names its area); at a merge one copy of each is kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Cpl_Net
{
	public partial class DtaFilePointer
	{
		// area: data
		/// <summary>Opens new, empty data in memory.</summary>
		public static DtaFilePointer open(DtaType type, int mode) { return new DtaFilePointer(new DataItem(), mode); }
	}

	// area: dialogs (logic)
	public partial class DlgEnv
	{
		/// <summary>The handle of the window that the dialogs open over: the active window of the process (none: 0).</summary>
		public IntPtr hWndParent => System.Windows.Forms.Form.ActiveForm?.Handle ?? IntPtr.Zero;
	}

	// area: geometry (geo)
	public partial class Vector3d
	{
		/// <summary>Scales this vector by <paramref name="f"/> and returns it.</summary>
		public Vector3d scale(double f) { x *= f; y *= f; z *= f; return this; }
	}

	public partial class Matrix3d
	{
		/// <summary>The axis <paramref name="i"/> (0 x, 1 y, 2 z) of the coordinate system the matrix maps to.</summary>
		public Vector3d axis(int i) { return new Vector3d(m[0, i], m[1, i], m[2, i]); }

		/// <summary>Sets this matrix to scale by <paramref name="s"/> (x, y, z), then turn by <paramref name="ang"/> about Z, then move by <paramref name="v"/>.</summary>
		public Matrix3d setToSRM(Point3d s, double ang, Vector3d v = null)
		{
			setToIdentity();
			double c = Math.Cos(ang), n = Math.Sin(ang);
			m[0, 0] = c * s.x; m[0, 1] = -n * s.y; m[1, 0] = n * s.x; m[1, 1] = c * s.y; m[2, 2] = s.z;
			return setTranslation(v ?? new Vector3d());
		}
	}

	/// <summary>The statics of a plane outline: its area and its centre of gravity.</summary>
	public class Statics
	{
		public double area;
		public Point3d ps = new Point3d();
	}

	public static partial class Main
	{
		// area: building objects (Drawing.Export.cs)
		/// <summary>The elements of the drawing (TYPE ELEM).</summary>
		public static Ename[] elemAll() { return Drawing.Current.OfType("ELEM"); }

		// area: geometry (geo)
		/// <summary>The lower left and upper right corners of the outline's extents; empty where it has none.</summary>
		public static ArrayList gVlExtmax(VertexArray vl)
		{
			Point3d a = null, b = null;
			return vl.extents(ref a, ref b) ? new ArrayList { a, b } : new ArrayList();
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
		/// <summary>The outline (VL) of entity <paramref name="e"/>, with <paramref name="ucs"/> in the current user coordinate system; empty where it has none.</summary>
		public static VertexArray gEVl(Ename e, bool ucs)
		{
			VertexArray vl = null;
			if (Drawing.Current.Data(e)?.get("VL", ref vl) != true) return new VertexArray();
			return ucs ? vl.transformBy(gMtxUcs().inverse()) : vl;
		}

		// area: geometry (geo)
		/// <summary>The area and centre of gravity of the closed polygon <paramref name="pts"/>; false for fewer than three points or no area.</summary>
		public static bool gPlStatics(Point3dArray pts, ref Statics st)
		{
			double a = 0, cx = 0, cy = 0;
			var p = pts.P;
			for (int i = 0; i < p.Count; i++)
			{
				Point3d p1 = p[i], p2 = p[(i + 1) % p.Count];
				double f = p1.x * p2.y - p2.x * p1.y;
				a += f; cx += (p1.x + p2.x) * f; cy += (p1.y + p2.y) * f;
			}
			if (p.Count < 3 || Math.Abs(a) < 1e-12) return false;
			st = new Statics { area = Math.Abs(a / 2), ps = new Point3d(cx / (3 * a), cy / (3 * a), p[0].z) };
			return true;
		}

		// area: names (cplath)
		/// <summary>
		/// Counts the trailing counter of <paramref name="s"/> on by <paramref name="step"/>: digits
		/// as a number ("A9" → "A10"), else letters as a letter count ("A" → "B", "Z" → "AA", "az" →
		/// "ba"); a name without counter gets "1" appended for a step other than 0.
		/// </summary>
		public static void strIncrement(ref string s, int step)
		{
			s = (s ?? "").Trim();
			int i = s.Length;
			while (i > 0 && char.IsDigit(s[i - 1])) i--;
			if (i < s.Length)
			{
				s = s.Substring(0, i) + (long.Parse(s.Substring(i)) + step).ToString().PadLeft(s.Length - i, '0');
				return;
			}
			while (i > 0 && char.IsLetter(s[i - 1]) && s[i - 1] < 128) i--;
			if (i == s.Length) { if (step != 0) s += step; return; }
			char a = char.IsUpper(s[s.Length - 1]) ? 'A' : 'a';
			long n = 0;
			foreach (char c in s.Substring(i)) n = n * 26 + char.ToLower(c) - 'a' + 1;
			n = Math.Max(1, n + step);
			var sb = new StringBuilder();
			for (; n > 0; n = (n - 1) / 26) sb.Insert(0, (char)(a + (n - 1) % 26));
			s = s.Substring(0, i) + sb;
		}

		// area: names (cplath)
		/// <summary>Reads into <paramref name="type"/> the kind of counter that ends <paramref name="s"/>, as strIncrement counts it: "INT" digits, "ALPHA" letters; false where it ends in neither.</summary>
		public static bool strIncrType(ref string type, string s)
		{
			s = (s ?? "").Trim();
			if (s.Length == 0) return false;
			char c = s[s.Length - 1];
			if (char.IsDigit(c)) type = "INT";
			else if (char.IsLetter(c) && c < 128) type = "ALPHA";
			else return false;
			return true;
		}

		// area: object/type helpers (cplath)
		/// <summary>The lines of an object's label after its TXTGEN bits (1 its type's label, 4 its LABEL for the country, 8 its ORDER; 5 where unset); false where there are none.</summary>
		public static bool objTxtGen(ref string[] lines, DataItem gen, lFormat format = lFormat.DECIMAL, bool full = true, string country = "-1")
		{
			var l = new List<string>();
			string type = "", s = "";
			int bits = 5;
			if (gen == null || !gen.get("TYPE", ref type)) { lines = new string[0]; return false; }
			gen.get("TXTGEN", ref bits);
			if ((bits & 1) != 0) l.Add(objTypeLabel(type));
			if ((bits & 4) != 0 && gen.get("LABEL", ref s) && bezGet(s, country).Length > 0) l.Add(bezGet(s, country));
			if ((bits & 8) != 0 && gen.get("ORDER", ref s) && s.Length > 0) l.Add(s);
			lines = l.ToArray();
			return lines.Length > 0;
		}

		// area: object/type helpers (cplath)
		/// <summary>The lines of a label without blanks at their ends and without empty lines.</summary>
		public static string[] ldrTxtNrm(string[] lines)
		{
			var l = new List<string>();
			foreach (string s in lines ?? new string[0]) if (s != null && s.Trim().Length > 0) l.Add(s.Trim());
			return l.ToArray();
		}

		// area: object/type helpers (cplath)
		/// <summary>The label of the object group of the data's TYPE.</summary>
		public static string objGrpBez(DataItem data, string country)
		{
			string type = "";
			data?.get("TYPE", ref type);
			return objTypeLabel(type);
		}

		// area: files (logic)
		/// <summary>The value <paramref name="key"/> of the application's registry key (HKEY_CURRENT_USER\Software\<paramref name="app"/>); "" where there is none.</summary>
		public static string regRead(string app, string key)
		{
			return Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\" + app, key, "") as string ?? "";
		}

		// area: files (logic)
		/// <summary>The data of the file <paramref name="file"/> (DataText form), merged into <paramref name="into"/> where given; null where there is no such file.</summary>
		public static DataItem d_bread(DataItem into, string file)
		{
			if (!File.Exists(file)) return null;
			DataItem d = DataText.ReadFile(file);
			if (into == null) return d;
			into.mergeFrom(d, true);
			return into;
		}

		// area: files (logic)
		/// <summary>Writes <paramref name="data"/> (at <paramref name="key"/> where given) to the file <paramref name="file"/> (DataText form); false where there is nothing to write.</summary>
		public static bool d_bwrite(object key, string file, DataItem data)
		{
			DataItem d = key == null ? data : data?.get(key);
			if (d == null || string.IsNullOrEmpty(file)) return false;
			File.WriteAllText(file, DataText.Write(d));
			return true;
		}

		// area: the object library (logic)
		/// <summary>Notes that the insert <paramref name="ins"/> shows the library object <paramref name="obj"/>: the object's REFS list gains it.</summary>
		public static bool lobjMapRef(Ename ins, Ename obj) { return MapRefs(ins, obj, true); }

		// area: the object library (logic)
		/// <summary>Takes the insert <paramref name="ins"/> off the REFS list of the library object <paramref name="obj"/>.</summary>
		public static bool lobjMapUnref(Ename ins, Ename obj) { return MapRefs(ins, obj, false); }

		static bool MapRefs(Ename ins, Ename obj, bool add)
		{
			DataItem d = Drawing.Current.Data(obj);
			if (d == null || ins == null) return false;
			Ename[] refs = new Ename[0];
			d.get("REFS", ref refs);
			var l = new List<Ename>(refs);
			l.RemoveAll(ins.Equals);
			if (add) l.Add(ins);
			return d.set("REFS", l.ToArray());
		}
	}

	// area: names and files (logic)
	public static partial class Methods
	{
		/// <summary>
		/// Writes <paramref name="val"/> into <paramref name="s"/> as the labels show it: "kFloat" a
		/// length in the form <paramref name="format"/> with <paramref name="prec"/> decimals, "kAngle"
		/// radians as degrees, "kInt" a whole number; trailing zeros go where DIMZIN says, or always
		/// with <paramref name="trim"/>.
		/// </summary>
		public static bool LabelFormatVal(ref string s, double val, string type, int prec, lFormat format, bool trim = false)
		{
			if (type == "kInt") { s = Math.Round(val).ToString(CultureInfo.InvariantCulture); return true; }
			if (type == "kAngle") val = Main.gDeg(val);
			Main.cplRtoS(ref s, val, format, prec);
			if (trim && s.IndexOf('.') >= 0) s = s.TrimEnd('0').TrimEnd('.');
			return true;
		}
	}
}
