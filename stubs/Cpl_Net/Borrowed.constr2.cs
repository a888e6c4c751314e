// Members of other areas of the core library's replacement that the files of the constr2 branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept. Those that the
// constr branch also writes are its text unchanged.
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
			var own = fp.get("") ?? new DataItem();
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
			var d = Main.cfgGet(_entry) ?? new DataItem();
			if (d.get("TYPE") == null) d.set("TYPE", _entry.Trim('*'));
			d.mergeFrom(Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", _entry }), false);
			Main.cfgSet(_entry, d);
		}

		/// <summary>Drops all attributes and starts again from the type's preset (see init).</summary>
		public void att_reset()
		{
			Main.cfgSet(_entry, null);
			init();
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

	// area: data (DtaFilePointer, DataItem)
	public partial class DtaFilePointer
	{
		/// <summary>Opens new, empty data of the kind <paramref name="type"/> in memory (a temporary object).</summary>
		public static DtaFilePointer open(DtaType type, int mode) { return new DtaFilePointer(new DataItem(), mode); }

		/// <summary>Opens the configuration's entry <paramref name="entry"/> (e.g. "*HZ_DRILL*"), made where missing.</summary>
		public static DtaFilePointer open(DtaType type, int mode, string entry)
		{
			if (Main.CfgNode(entry) == null) Main.cfgSet(entry, new DataItem());
			return new DtaFilePointer(Main.CfgNode(entry), mode);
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

		/// <summary>
		/// After the object key of the settings of <paramref name="type"/> changed: takes the type's preset ("*ATH_OBJ_PROP*")
		/// into its settings (DRILL: "*HZ_DRILL*", OUTLINE: "*OUTL*", else "*TYPE*") where they lack an entry; false where it has none.
		/// </summary>
		public static bool objGenObjPropSync(string type)
		{
			string entry = type == "DRILL" ? "*HZ_DRILL*" : type == "OUTLINE" ? "*OUTL*" : "*" + type + "*";
			DataItem pre = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }), cfg = Main.cfgGet(entry);
			if (pre == null || cfg == null) return false;
			cfg.mergeFrom(pre, false);
			return Main.cfgSet(entry, cfg);
		}
	}

	public static partial class Main
	{
		// area: configuration (Main.Cfg.cs)
		/// <summary>The configuration's node at <paramref name="path"/> itself (writes go into the configuration), or null.</summary>
		internal static DataItem CfgNode(object path) { return Cfg.get(path); }

		// area: object/type helpers (cplath)
		/// <summary>
		/// The object of the kind <paramref name="type"/> that the command works on: the first entity
		/// of the drawing's selection (its entry SELECTION, the objects picked before the command, as
		/// the CAD side keeps them) whose kind (objectType) or header TYPE is that type.
		/// </summary>
		public static bool editObj(ref Ename e, string type)
		{
			Ename[] sel = new Ename[0];
			Drawing.Current.Own("SELECTION")?.get(null, ref sel);
			foreach (Ename s in sel)
			{
				string t = "", h = "";
				objectType(s, ref t);
				Drawing.Current.Data(s)?.get(new object[] { "", "TYPE" }, ref h);
				if (t == type || h == type) { e = s; return true; }
			}
			return false;
		}

		// area: object/type helpers (cplath)
		/// <summary>Keys of generic data that say how an object is shown or kept, not what it is.</summary>
		static readonly string[] NotKey = { "TYPE", "VIEW", "AXIS", "TXTGEN", "TXTSEQU", "TXTLINE", "PREFIX", "SUFFIX", "LABEL", "ORDER", "NAME", "OBJ",
			"CHANGE", "CREATE", "INSUNIT", "LAYER", "IS_LAY", "PART_CON", "PART_FILL", "DRAW", "HPNAME", "HPANG", "HPSCALE", "MTX", "VL", "ORIENT", "CONS",
			"CMODE", "COORD", "MODE", "ORIG", "MAT", "OLD_ID", "COUNTRY", "RANGE", "CODE" };

		/// <summary>
		/// The key of an object's generic data: with <paramref name="mode"/> 4 its TYPE and every value
		/// that makes it what it is as "TYPE|KEY=value|…" (objKeyToGen reads it back), else the TYPE
		/// (mode bit 1) and those values but an ID (bit 2: the texts, then the numbers joined by "x",
		/// e.g. "RO 20x2"). "" for no data.
		/// </summary>
		public static string objKey(DataItem gen, int mode)
		{
			if (gen == null || !gen.isDir()) return "";
			string type = "";
			gen.get("TYPE", ref type);
			var parts = new List<string>();
			var words = new List<string>();
			foreach (var e in gen.Entries)
			{
				if (!(e.Key is string k) || Array.IndexOf(NotKey, k) >= 0 || e.Value.isDir() || mode != 4 && k == "ID") continue;
				object v = e.Value.Value;
				string s = DataItem.IsNumber(v) ? Convert.ToDouble(v).ToString("0.######", CultureInfo.InvariantCulture) : v as string;
				if (s != null) (mode == 4 || DataItem.IsNumber(v) ? parts : words).Add(mode == 4 ? k + "=" + s : s);
			}
			if (mode == 4) return type + (parts.Count > 0 ? "|" + string.Join("|", parts) : "");
			return (((mode & 1) != 0 ? type + " " : "") + ((mode & 2) != 0 ? string.Join(" ", words) + " " + string.Join("x", parts) : "")).Trim();
		}

		// area: object/type helpers (cplath)
		/// <summary>
		/// Completes an object's generic data: what its type's preset (*ATH_OBJ_PROP* "*TYPE*") holds
		/// and the data lacks, its label bits (TXTGEN, see objTxtBit) and the drawing's unit (INSUNIT).
		/// False for data without TYPE.
		/// </summary>
		public static bool objGen(ref DataItem gen, int mode = 0)
		{
			string type = "";
			if (gen == null || !gen.get("TYPE", ref type)) return false;
			gen.mergeFrom(cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }), false);
			if (gen.get("TXTGEN") == null) gen.set("TXTGEN", objTxtBit(gen));
			if (gen.get("INSUNIT") == null) gen.set("INSUNIT", (int)acadUnitGet());
			return true;
		}

		// area: object/type helpers (cplath)
		/// <summary>Takes from an object's generic data what objGen would give it again: the values equal to its type's preset, its default label bits, the drawing's unit.</summary>
		public static bool objGenReduce(ref DataItem gen)
		{
			string type = "";
			if (gen == null || !gen.get("TYPE", ref type)) return false;
			DataItem preset = cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }) ?? new DataItem();
			int i = 0;
			foreach (var e in new List<KeyValuePair<object, DataItem>>(gen.Entries))
				if (!"TYPE".Equals(e.Key) && preset.get(new object[] { e.Key }) != null && preset.get(new object[] { e.Key }).ToString() == e.Value.ToString()) gen.set(new object[] { e.Key }, null);
			if (gen.get("TXTGEN", ref i) && i == objTxtBit(gen)) gen.set("TXTGEN", null);
			if (gen.get("INSUNIT", ref i) && i == (int)acadUnitGet()) gen.set("INSUNIT", null);
			return true;
		}

		// area: object/type helpers (cplath)
		/// <summary>
		/// The label bits of an object type, which lines objTxtGen makes: 1 the type, 2 the dimensions,
		/// 4 the label, 8 the article; the type's preset TXTGEN (with <paramref name="preset"/>), else 3.
		/// </summary>
		public static int objTxtBit(DataItem gen, bool preset = true)
		{
			string type = "";
			int bits = 3;
			if (preset && gen != null && gen.get("TYPE", ref type)) cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*", "TXTGEN" }, ref bits);
			return bits;
		}

		// area: object/type helpers (cplath)
		/// <summary>
		/// The lines of an object's label after its TXTGEN bits (objTxtBit): its type's label with its
		/// dimensions (objKey), its LABEL for <paramref name="country"/>, its ORDER; PREFIX before the
		/// first line, SUFFIX after the last. False where there are none.
		/// </summary>
		public static bool objTxtGen(ref string[] lines, DataItem gen, lFormat format = lFormat.DECIMAL, bool full = true, string country = "-1")
		{
			var l = new List<string>();
			string type = "", s = "";
			if (gen == null || !gen.get("TYPE", ref type)) { lines = new string[0]; return false; }
			int bits = objTxtBit(gen);
			gen.get("TXTGEN", ref bits);
			s = ((bits & 1) != 0 ? objTypeLabel(type) + " " : "") + ((bits & 2) != 0 ? objKey(gen, 2) : "");
			if (s.Trim().Length > 0) l.Add(s.Trim());
			if ((bits & 4) != 0 && gen.get("LABEL", ref s) && bezGet(s, country).Length > 0) l.Add(bezGet(s, country));
			if ((bits & 8) != 0 && gen.get("ORDER", ref s) && s.Length > 0) l.Add(s);
			if (l.Count > 0 && gen.get("PREFIX", ref s)) l[0] = s + l[0];
			if (l.Count > 0 && gen.get("SUFFIX", ref s)) l[l.Count - 1] += s;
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
		/// <summary>The heading of an object's data: its type's label, with its name or label where it has one ("Bohrung: B12").</summary>
		public static string objLabelHeader(DataItem gen)
		{
			string type = "", name = "", label = "";
			if (gen == null) return "";
			gen.get("TYPE", ref type);
			gen.get("NAME", ref name);
			gen.get("LABEL", ref label);
			string more = name.Length > 0 ? name : bezGet(label);
			return objTypeLabel(type) + (more.Length > 0 ? ": " + more : "");
		}

		// area: object/type helpers (cplath)
		/// <summary>Whether the object of <paramref name="type"/> that the command works on (editObj) is sheared (its own data holds SHEAR).</summary>
		public static bool isSheared(string type)
		{
			Ename e = null;
			return editObj(ref e, type) && Drawing.Current.Data(e).get(new object[] { "", "SHEAR" }) != null;
		}

		// area: construction objects (Main.Construction.cs, branch constr)
		/// <summary>Fills the current drill (*HZ_DRILL*) where it lacks, from the drill preset (*ATH_OBJ_PROP* *DRILL*); TYPE DRILL, diameter D 10 mm in the drawing's unit.</summary>
		public static void drillInit()
		{
			DataItem d = cfgGet("*HZ_DRILL*") ?? new DataItem();
			d.set("TYPE", "DRILL");
			d.mergeFrom(cfgGet(new object[] { "*ATH_OBJ_PROP*", "*DRILL*" }), false);
			double dia = 10;
			if (d.get("D") == null && acad_unit_cv(ref dia, lUnit.MM)) d.set("D", dia);
			cfgSet("*HZ_DRILL*", d);
		}

		/// <summary>The drill made from drill data: completed by objGen, of TYPE DRILL with its diameter D (10 where it has none).</summary>
		public static DataItem drillGen(DataItem data)
		{
			DataItem d = new DataItem(data ?? new DataItem());
			d.set("TYPE", "DRILL");
			if (d.get("D") == null) d.set("D", 10.0);
			objGen(ref d);
			return d;
		}


		// area: outlines
		/// <summary>Reads into <paramref name="outl"/> the outline catalog ("*CPL_OUTLINE*") and starts the outline settings "*OUTL*" (TYPE OUTLINE) where there are none; false where there is no catalog.</summary>
		public static bool OutlineInit(ref DataItem outl)
		{
			if (cfgGet("*OUTL*") == null) cfgSet(new object[] { "*OUTL*", "TYPE" }, "OUTLINE");
			outl = cfgGet("*CPL_OUTLINE*");
			return outl != null;
		}

		// area: units and formats (cplath)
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

		// area: units and formats (cplath)
		/// <summary>The form of lengths after the drawing's LUNITS (decimal for any other than 3 to 5), as CplForm.getFormat counts it.</summary>
		public static lFormat lunits()
		{
			int lunits = Convert.ToInt32(acadGetVar("LUNITS"));
			return (lFormat)(lunits >= 3 && lunits <= 5 ? lunits - 2 : 0);
		}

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
			DataItem d = MatData(mat);
			if (d == null) return false;
			if (create && (overwrite || Drawing.Current.Own("MAT", mat) == null)) Drawing.Current.SetOwn(new object[] { "MAT", mat }, d);
			return true;
		}
	}
}
