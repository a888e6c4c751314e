// Members of other areas of the core library's replacement that the files of the constr2 branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cpl_Net
{
	// area: attributes of object types (AttributeMgr.cs)
	public partial class AttributeMgr
	{
		/// <summary>Writes the generic data <paramref name="gen"/> into the object's own data (its entry ""), keeping the entries that gen does not hold.</summary>
		public bool gen_to_obj(DataItem gen, DtaFilePointer fp)
		{
			if (fp == null || gen == null) return false;
			var own = new DataItem(fp.get(""));
			own.mergeFrom(gen, true);
			return fp.set("", own);
		}

		/// <summary>Takes the object's own data (its entry "") as the attributes; false where the object has none.</summary>
		public bool gen_from_obj(DtaFilePointer fp)
		{
			var own = fp?.get("");
			return own != null && own.isDir() && Main.cfgSet(_entry, own);
		}

		/// <summary>Completes the attributes: the object TYPE, then each entry of the type's preset ("*ATH_OBJ_PROP*") that they lack.</summary>
		public void init()
		{
			if (att_get("TYPE") == null) att_set("TYPE", _entry.Trim('*'));
			var d = Main.cfgGet(_entry);
			d.mergeFrom(Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", _entry }), false);
		}

		/// <summary>Drops all attributes and starts again from the type's preset (see init).</summary>
		public void att_reset()
		{
			Main.cfgSet(_entry, null);
			init();
		}
	}

	// area: the drawing's entities
	internal sealed partial class Drawing
	{
		/// <summary>The entity that the CAD side edits as an object of <paramref name="type"/>: the drawing file's entry ("EDIT" (type . #e…) …); null where there is none.</summary>
		public Ename Edited(string type)
		{
			Ename e = null;
			return _root.get(new object[] { "EDIT", type }, ref e) && Data(e) != null ? e : null;
		}

		/// <summary>The drawing's materials (its entry "MAT"), made where missing.</summary>
		public DataItem Materials
		{
			get
			{
				if (_root.get("MAT") == null) _root.set("MAT", new DataItem());
				return _root.get("MAT");
			}
		}
	}

	// area: data
	public partial class DataItem
	{
		/// <summary>Sorts the entries of this directory by key, numbers (by value) before texts; descending where not <paramref name="ascending"/>.</summary>
		public void sort(bool ascending)
		{
			_entries?.Sort((a, b) =>
			{
				bool na = IsNumber(a.Key), nb = IsNumber(b.Key);
				int c = na && nb ? Convert.ToDouble(a.Key).CompareTo(Convert.ToDouble(b.Key)) : na != nb ? (na ? -1 : 1) : string.CompareOrdinal(Convert.ToString(a.Key), Convert.ToString(b.Key));
				return ascending ? c : -c;
			});
		}
	}

	public partial class DtaFilePointer
	{
		/// <summary>Opens a new empty record in memory.</summary>
		public static DtaFilePointer open(DtaType type, int mode) { return new DtaFilePointer(new DataItem(), mode); }

		/// <summary>Opens the configuration's entry <paramref name="entry"/> (e.g. "*HZ_DRILL*"), made where missing.</summary>
		public static DtaFilePointer open(DtaType type, int mode, string entry)
		{
			if (Main.cfgGet(entry) == null) Main.cfgSet(entry, new DataItem());
			return new DtaFilePointer(Main.cfgGet(entry), mode);
		}
	}

	// area: dialogs (Dlg)
	/// <summary>What a dialog of the CAD side is opened with: the window over which it opens and its help.</summary>
	public partial class DlgEnv
	{
		public IntPtr hWndParent;
		public string helpFile = "", helpTopic = "";
	}

	/// <summary>What the material tree dialog is opened with: the materials left out (filter), whether it shows the full table and all materials.</summary>
	public class DlgEnvMatTree : DlgEnv
	{
		public string[] filter = new string[0];
		public bool bFull, bAll;
	}

	public static partial class Dlg
	{
		/// <summary>Finds the help file of <paramref name="name"/> ("ATH": ATH.chm), as given or in the drawing's folder; false where there is none.</summary>
		public static bool helpFind(string name, ref string file) { return Main.cpl_file_find(name + ".chm", ref file); }

		// The material tree and outline dialogs are native dialogs of the CAD side, which is not here:
		// as their stand-in nothing is chosen, so each answers 0.
		/// <summary>The material tree dialog; 1 where a material was chosen into <paramref name="mat"/>.</summary>
		public static int MatTree(DlgEnvMatTree env, ref string mat) { return 0; }
		/// <summary>The outline dialog on the configuration's "*OUTL*"; 1 where it was changed.</summary>
		public static int dlOutline(DlgEnv env) { return 0; }
	}

	// area: list helpers
	public static partial class Methods
	{
		/// <summary>
		/// Writes <paramref name="val"/> as a label text into <paramref name="s"/>: "kAngle" in degrees, "kInt" rounded, else
		/// with <paramref name="prec"/> decimals in <paramref name="fmt"/>; with <paramref name="trim"/> without trailing zeros.
		/// </summary>
		public static void LabelFormatVal(ref string s, double val, string type, int prec, lFormat fmt, bool trim)
		{
			if (type == "kAngle") val = Main.gDeg(val);
			if (type == "kInt") prec = 0;
			s = val.ToString("F" + Math.Max(0, prec), CultureInfo.InvariantCulture);
			if (trim && s.IndexOf('.') >= 0) s = s.TrimEnd('0').TrimEnd('.');
		}

		/// <summary>
		/// After the object key of the settings of <paramref name="type"/> changed: takes the type's preset ("*ATH_OBJ_PROP*")
		/// into its settings (DRILL: "*HZ_DRILL*", OUTLINE: "*OUTL*", else "*TYPE*") where they lack an entry; false where it has none.
		/// </summary>
		public static bool objGenObjPropSync(string type)
		{
			var pre = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" });
			var cfg = Main.cfgGet(type == "DRILL" ? "*HZ_DRILL*" : type == "OUTLINE" ? "*OUTL*" : "*" + type + "*");
			if (pre == null || cfg == null) return false;
			cfg.mergeFrom(pre, false);
			return true;
		}
	}

	public static partial class Main
	{
		// area: object and type helpers
		/// <summary>Reads into <paramref name="e"/> the object of <paramref name="type"/> that the CAD side edits (see Drawing.Edited); false where there is none.</summary>
		public static bool editObj(ref Ename e, string type)
		{
			var ed = Drawing.Current.Edited(type);
			if (ed == null) return false;
			e = ed;
			return true;
		}

		/// <summary>The entries that tell objects of a type apart, most telling first.</summary>
		static readonly Dictionary<string, string[]> ObjKeys = new Dictionary<string, string[]>
		{
			{ "DRILL", new[] { "ND", "D", "CONS" } }, { "SINK", new[] { "NRM", "ND" } }, { "PIPE", new[] { "STACK", "DN", "LID" } }, { "DIN", new[] { "NAM", "ND", "L" } }
		};

		/// <summary>
		/// The key of an object's generic data at <paramref name="level"/>: its TYPE and the values of up to level - 1 of
		/// the entries that tell objects of the type apart, joined by '|' (lists by '\'); e.g. "DRILL|M10|10".
		/// </summary>
		public static string objKey(DataItem gen, int level)
		{
			string type = "";
			if (gen == null || !gen.get("TYPE", ref type)) return "";
			var key = type;
			if (ObjKeys.TryGetValue(type, out string[] keys))
				for (int i = 0; i < keys.Length && i < level - 1; i++)
				{
					object v = gen.get(keys[i])?.Value;
					key += "|" + (v is Array a ? string.Join("\\", System.Linq.Enumerable.Cast<object>(a)) : Convert.ToString(v, CultureInfo.InvariantCulture));
				}
			return key;
		}

		/// <summary>Brings the derived entries of an object's generic data up to date (DRILL: see DrillDerive); false for a type without a generator.</summary>
		public static bool objGen(ref DataItem gen, int level = 0)
		{
			string type = "";
			if (gen == null || !gen.get("TYPE", ref type) || type != "DRILL") return false;
			DrillDerive(gen);
			return true;
		}

		/// <summary>Drops from generic data the entries that only the dialogs keep (MODE, ORIG, SINK_MODE).</summary>
		public static void objGenReduce(ref DataItem gen)
		{
			if (gen == null) return;
			foreach (string k in new[] { "MODE", "ORIG", "SINK_MODE" }) gen.set(k, null);
		}

		/// <summary>Whether the object of <paramref name="type"/> that the CAD side edits is sheared (its own data holds SHEAR).</summary>
		public static bool isSheared(string type)
		{
			Ename e = null;
			return editObj(ref e, type) && Drawing.Current.Data(e).get(new object[] { "", "SHEAR" }) != null;
		}

		/// <summary>The text bits of an object (its TXTGEN), 0 where it has none.</summary>
		public static int objTxtBit(DataItem gen)
		{
			int bits = 0;
			gen?.get("TXTGEN", ref bits);
			return bits;
		}

		/// <summary>
		/// The text of an object as its TXTGEN bits ask: 0x1000 its norm number (normDinIso), 0x10 a drill's "Ø" and
		/// diameter, then its size ND with "x" and length L where it has them; one line, false where it is empty.
		/// </summary>
		public static bool objTxtGen(ref string[] lines, DataItem gen, lFormat fmt, bool all, string country)
		{
			if (gen == null) return false;
			int bits = objTxtBit(gen);
			var parts = new List<string>();
			string nd = "", txt = "";
			double d = 0, l = 0;
			if ((bits & 0x1000) != 0 && (txt = normDinIso(gen)).Length > 0) parts.Add(txt);
			if ((bits & 0x10) != 0 && gen.get("D", ref d)) { cplRtoS(ref txt, d, fmt, 2); parts.Add("Ø" + txt); }
			if (gen.get("ND", ref nd) && nd.Length > 0) { if (gen.get("L", ref l)) { cplRtoS(ref txt, l, fmt, 0); nd += "x" + txt; } parts.Add(nd); }
			if (parts.Count == 0) return false;
			lines = new[] { string.Join(" ", parts) };
			return true;
		}

		// area: outlines
		/// <summary>Reads into <paramref name="outl"/> the outline catalog ("*CPL_OUTLINE*") and starts the outline settings "*OUTL*" (TYPE OUTLINE) where there are none; false where there is no catalog.</summary>
		public static bool OutlineInit(ref DataItem outl)
		{
			if (cfgGet("*OUTL*") == null) cfgSet(new object[] { "*OUTL*", "TYPE" }, "OUTLINE");
			outl = cfgGet("*CPL_OUTLINE*");
			return outl != null;
		}

		// area: labels
		/// <summary>The header of an object's label: its type's label, its own label (objLabel) and its article ORDER, joined by " - ", empty parts left out.</summary>
		public static string objLabelHeader(DataItem gen)
		{
			string type = "", order = "";
			if (gen == null || !gen.get("TYPE", ref type)) return "";
			gen.get("ORDER", ref order);
			var parts = new List<string> { objTypeLabel(type), objLabel(gen, "-1"), order };
			parts.RemoveAll(p => p.Length == 0 || p == type);
			return string.Join(" - ", parts.ToArray());
		}

		/// <summary>The lines of a leader text without blanks at their ends, empty lines left out.</summary>
		public static string[] ldrTxtNrm(string[] lines)
		{
			var l = new List<string>();
			foreach (string s in lines ?? new string[0]) if (s != null && s.Trim().Length > 0) l.Add(s.Trim());
			return l.ToArray();
		}

		// area: units and formats
		/// <summary>The short name of a unit ("mm", "cm", "m", "\"", "'", "Å"); "" for none.</summary>
		public static string acad_unit_sh(lUnit u)
		{
			switch (u)
			{
				case lUnit.MM: return "mm";
				case lUnit.CM: return "cm";
				case lUnit.METER: return "m";
				case lUnit.INCH: case lUnit.FEET_INCH: return "\"";
				case lUnit.FEET: return "'";
				case lUnit.ANGSTROM: return "Å";
				default: return "";
			}
		}

		/// <summary>The drawing's number format (its LUNITS).</summary>
		public static lFormat lunits() { return (lFormat)Convert.ToInt32(acadGetVar("LUNITS")); }

		// area: texts
		/// <summary>Whether <paramref name="s"/> matches the wildcard <paramref name="pattern"/> ('*' any text, '?' one character; ',' separates alternatives).</summary>
		public static bool strMatch(string s, string pattern)
		{
			foreach (string p in pattern.Split(','))
				if (System.Text.RegularExpressions.Regex.IsMatch(s ?? "", "^" + System.Text.RegularExpressions.Regex.Escape(p).Replace("\\*", ".*").Replace("\\?", ".") + "$")) return true;
			return false;
		}

		/// <summary>The bits that the hexadecimal numbers <paramref name="a"/> and <paramref name="b"/> share, as a hexadecimal number; "" where they share none.</summary>
		public static string dXlogand(string a, string b)
		{
			long x, y;
			if (!long.TryParse(a, NumberStyles.HexNumber, null, out x) || !long.TryParse(b, NumberStyles.HexNumber, null, out y) || (x & y) == 0) return "";
			return (x & y).ToString("x");
		}

		// area: materials
		/// <summary>Copies material <paramref name="mat"/> from the table into the drawing (its entry "MAT") where the drawing lacks it (<paramref name="overwrite"/>: always); false for a material the table lacks.</summary>
		public static bool matCreate(string mat, bool create, bool overwrite)
		{
			DataItem d = MatData(mat), mats = Drawing.Current.Materials;
			if (d == null) return false;
			if (create && (overwrite || mats.get(mat) == null)) mats.set(mat, d);
			return true;
		}
	}
}
