// Replacement of the core library's object and type helpers. An entity of the drawing (Drawing.cs)
// names its kind of CAD object (ATH_POLY, CPL_ELEVATION, …) under ENTITY where that differs from its
// TYPE (as for a poly whose TYPE is ELEM); records and dictionaries give it as TYPE. Labels of object types and leader subtypes come from the message catalog
// (keys OBJ_TYPE_<type> and LDR_SUBTYPE_<subtype>), else from the defaults here.
// An object's generic data (its TYPE and the values that make it what it is) is completed from its
// type's preset in the configuration's "*ATH_OBJ_PROP*" ("*TYPE*"); its key (objKey) and the lines of
// its label (objTxtGen, after its TXTGEN bits: StdId) are made from it. The object a command edits is
// the first of the drawing's SELECTION entry of that type (editObj); another kind that it asks for is a
// temporary object.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>Reads into <paramref name="type"/> the kind of CAD object of entity <paramref name="e"/> (its ENTITY, else its TYPE); false where the drawing holds no such entity.</summary>
		public static bool objectType(Ename e, ref string type)
		{
			DataItem d = Drawing.Current.Data(e);
			return d != null && (d.get("ENTITY", ref type) || d.get("TYPE", ref type));
		}

		/// <summary>The label of the object type <paramref name="type"/>.</summary>
		public static string objTypeLabel(string type)
		{
			string def = type;
			foreach (string p in "BLECH=Blech|FOLIE=Folie|SILIKON=Silikon|KLOTZ=Klotz|DICHT=Dichtung|REGION=Region|DRILL=Bohrung|COAT=Beschichtung".Split('|'))
				if (p.StartsWith(type + "=")) def = p.Substring(type.Length + 1);
			return getMsg("OBJ_TYPE_" + type, def);
		}

		/// <summary>The subtypes of leaders, each with its LABEL and what the configuration's "*LDR_SUBTYPES*" gives it (SOURCE, the section of its settings, …).</summary>
		public static DataItem ldrSubtypes()
		{
			var st = new DataItem();
			foreach (string p in ("LDR=Hinweis|PANEL=Paneel|BAR=Stab|BAR_SPLICE=Stabstoß|FRONT_PANEL=Fassadenpaneel|POS=Position|GRID=Raster" +
				"|GRID_OUTL=Rasterumriss|CSSYM=Schnittsymbol|SHEET_UNFOLD=Blechabwicklung|BUILD=Bauteil|FRONT=Fassade").Split('|'))
			{
				string[] kv = p.Split('=');
				st.set(new object[] { kv[0], "LABEL" }, getMsg("LDR_SUBTYPE_" + kv[0], kv[1]));
			}
			st.mergeFrom(cfgGet("*LDR_SUBTYPES*"), true);
			return st;
		}

		/// <summary>
		/// Brings entity <paramref name="e"/> up to date with its data; the replacement draws no
		/// graphics, so only the entity's presence is checked. False where the drawing holds none.
		/// </summary>
		public static bool objUpd(Ename e) { return Drawing.Current.Data(e) != null; }

		/// <summary>
		/// The bar parameters of a poly: its entries PLANANG, PA, GLAZING, EXCHG, STRUT and STRETCH
		/// (the keys that SolriNia.ath.bar_parmp tests), in a pointer on memory; null where it has none or <paramref name="fp"/> is null.
		/// </summary>
		public static DtaFilePointer barParm0(DtaFilePointer fp)
		{
			if (fp == null) return null;
			DataItem parm = null;
			foreach (string k in new[] { "PLANANG", "PA", "GLAZING", "EXCHG", "STRUT", "STRETCH" })
			{
				DataItem v = fp.get(k);
				if (v == null) continue;
				if (parm == null) parm = new DataItem();
				parm.set(k, v);
			}
			return parm == null ? null : DtaFilePointer.open(DtaType.MEM, DtaFilePointer.kReadWrite, parm);
		}

		/// <summary>Sets the hard pointer <paramref name="name"/> of the object <paramref name="e"/> (its HARDPOINTER entry) to the object <paramref name="target"/>; null removes it. False where e has no data.</summary>
		public static bool dHardpointer(Ename e, string name, Ename target)
		{
			DataItem d = Drawing.Current.Data(e);
			return d != null && d.set(new object[] { "HARDPOINTER", name }, target);
		}

		/// <summary>The lines of an object type's label that its label parts go to (the type's preset TXTLINE in *ATH_OBJ_PROP*, else one line each).</summary>
		public static int[] objTxtLine(string type)
		{
			int[] l = { 0, 1, 2, 3 };
			cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*", "TXTLINE" }, ref l);
			return l;
		}

		/// <summary>The order of an object type's label parts by their TXTGEN bits (the type's preset TXTSEQU in *ATH_OBJ_PROP*, else type, dimensions, label, article).</summary>
		public static int[] objTxtSequ(string type)
		{
			int[] l = { 1, 2, 4, 8 };
			cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*", "TXTSEQU" }, ref l);
			return l;
		}

		static System.Windows.Forms.Form _cmd;
		static string _cmdType;
		static readonly Dictionary<string, Ename> _cmdTemp = new Dictionary<string, Ename>();

		/// <summary>
		/// The object of the kind <paramref name="type"/> that the command works on: the first entity
		/// of the drawing's selection (its entry SELECTION, the objects picked before the command, as
		/// the CAD side keeps them) whose kind (objectType) or header TYPE is that type. The command is
		/// the dialog the CAD side opened (the first open form, none before it shows), and its object
		/// is of the kind it asks for first; for any other kind it is handed a temporary object of that
		/// kind, the same until the command ends (the shell in which WallDlg edits a layer in ShellDlg).
		/// </summary>
		public static bool editObj(ref Ename e, string type)
		{
			var form = System.Windows.Forms.Application.OpenForms.Count > 0 ? System.Windows.Forms.Application.OpenForms[0] : null;
			if (form == null || form != _cmd)
			{
				foreach (Ename t in _cmdTemp.Values) Drawing.CloseFile(t.e1);
				_cmd = form; _cmdType = type; _cmdTemp.Clear();
			}
			if (type != _cmdType)
			{
				if (!_cmdTemp.TryGetValue(type, out Ename t)) _cmdTemp[type] = t = Drawing.NewTemp(type);
				e = new Ename { e0 = t.e0, e1 = t.e1 };
				return true;
			}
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

		/// <summary>The generic data that a key of objKey (mode 4) stands for; empty data for an empty key.</summary>
		public static DataItem objKeyToGen(string key)
		{
			var gen = new DataItem();
			string[] parts = (key ?? "").Split('|');
			if (parts[0].Length > 0) gen.set("TYPE", parts[0]);
			for (int i = 1; i < parts.Length; i++)
			{
				int eq = parts[i].IndexOf('=');
				if (eq < 0) continue;
				string v = parts[i].Substring(eq + 1);
				if (double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) gen.set(parts[i].Substring(0, eq), d);
				else gen.set(parts[i].Substring(0, eq), v);
			}
			return gen;
		}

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

		/// <summary>The lines of a label without blanks at their ends and without empty lines.</summary>
		public static string[] ldrTxtNrm(string[] lines)
		{
			var l = new List<string>();
			foreach (string s in lines ?? new string[0]) if (s != null && s.Trim().Length > 0) l.Add(s.Trim());
			return l.ToArray();
		}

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

		/// <summary>Whether the object of <paramref name="type"/> that the command works on (editObj) is sheared (its own data holds SHEAR).</summary>
		public static bool isSheared(string type)
		{
			Ename e = null;
			return editObj(ref e, type) && Drawing.Current.Data(e).get(new object[] { "", "SHEAR" }) != null;
		}

		/// <summary>
		/// Takes the values of the generic data <paramref name="gen"/> into its type's presets in
		/// <paramref name="props"/> (the configuration's *ATH_OBJ_PROP*, keyed "*TYPE*"): each preset
		/// that gen holds gets gen's value.
		/// </summary>
		public static void objPresetSync(DataItem gen, DataItem props)
		{
			string type = "";
			if (gen == null || props == null || !gen.get("TYPE", ref type)) return;
			DataItem preset = props.get("*" + type + "*");
			if (preset == null) return;
			object[] keys = new object[0];
			preset.getKeyList(ref keys);
			foreach (object k in keys)
				if (gen.get(new object[] { k }) != null) preset.set(new object[] { k }, gen.get(new object[] { k }));
		}

		/// <summary>The label of the object type <paramref name="type"/> in the language of <paramref name="country"/> ("-1": the current).</summary>
		public static string objTypeLabel(string type, string country) { return bezGet(objTypeLabel(type), country); }

		/// <summary>The label of the object group of the data's TYPE.</summary>
		public static string objGrpBez(DataItem data, string country)
		{
			string type = "";
			data?.get("TYPE", ref type);
			return objTypeLabel(type);
		}

		/// <summary>Deletes the entity <paramref name="e"/> (a dictionary with what it holds); false where the drawing holds none.</summary>
		public static bool entDel(Ename e)
		{
			if (Drawing.Current.Data(e) == null) return false;
			Drawing.Current.Delete(e);
			return true;
		}

		/// <summary>The subtypes of half-finished objects, from the configuration's "*HALF_TYPES*"; empty where it has none.</summary>
		public static string[] objHalfTypes() { return Keys(cfgGet("*HALF_TYPES*")); }

		/// <summary>The subtypes of single pieces, from the configuration's "*PIECE_TYPES*"; empty where it has none.</summary>
		public static string[] objPieceTypes() { return Keys(cfgGet("*PIECE_TYPES*")); }

		static string[] Keys(DataItem d)
		{
			string[] keys = new string[0];
			d?.getKeyList(ref keys);
			return keys;
		}
	}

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

	/// <summary>Flags of an object's text generation (TXTGEN).</summary>
	public static class StdId
	{
		/// <summary>Only the text of a tag, without its number.</summary>
		public const int kTagText = 1 << 13;
		/// <summary>Only the active tag.</summary>
		public const int kTagActive = 1 << 14;
	}
}
