// Members of other areas of the core library's replacement that the files of the constr2 branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept.
using System;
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

	// area: dialogs (Dlg)
	/// <summary>What a dialog of the CAD side is opened with: the window over which it opens and its help.</summary>
	public partial class DlgEnv
	{
		public long hWndParent;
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
		// area: object/type helpers (cplath)
		/// <summary>Whether the object of <paramref name="type"/> that the command works on (editObj) is sheared (its own data holds SHEAR).</summary>
		public static bool isSheared(string type)
		{
			Ename e = null;
			return editObj(ref e, type) && Drawing.Current.Data(e).get(new object[] { "", "SHEAR" }) != null;
		}

		// area: outlines
		/// <summary>Completes the current outline "*OUTL*" (see dlOutlInit) and reads into <paramref name="outl"/> the outline catalog ("*CPL_OUTLINE*"); false where there is none.</summary>
		public static bool OutlineInit(ref DataItem outl)
		{
			dlOutlInit();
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
