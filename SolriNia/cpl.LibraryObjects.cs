/*
 * Helpers for library objects stored in drawing dictionaries. libDwgIsTree decides whether objects
 * live in one CPL_OBJ tree or in a dictionary per type, and caches that answer in the
 * configuration. libTmpName and objDictLst branch on it to find taken names or objects of a type.
 * The other methods build temporary names, map leader subtypes, read an object's label, update
 * elements that reference an object, stamp create and change dates, and filter types.
 */
using System;
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{
		public static bool libDwgIsTree() {
			bool is_tree = false;
			// The check runs only while *OBJ_DICT_TREE* is unset. The layout counts as a tree
			// unless the first entry of some type dictionary is a library reference; with no types
			// at all it is a tree. The answer is stored as 1 or 0.
			if (Main.cfgGet("*OBJ_DICT_TREE*") == null) {
				is_tree = true;
				DataItem types = Main.atetypes();
				object[] keys = new object[]{};
				if (types != null) {
					types.getKeyList(ref keys);
				}
				foreach(object t in keys) {
					string dict = Main.objDict((string)t);
					Ename[] objs = Main.objDictDir(dict);
					Ename first = (objs.Length > 0) ? objs[0] : null;
					if (first != null && Main.lobjRefp(first)) {
						is_tree = false;
					}
				}
				Main.cfgSet("*OBJ_DICT_TREE*", is_tree ? 1 : 0);
			}
			int tree = 0;
			Main.cfgGet("*OBJ_DICT_TREE*", ref tree);
			return tree == 1;
		}

		/// <summary>
		/// Returns the first free name PREFIX plus a four-digit counter, for example "BAR0001",
		/// then "BAR0002". The prefix is uppercased and is "TMP" when empty. Counts above 9999 get
		/// no padding. In tree mode each candidate is wrapped by strLib(libtype, …) before the
		/// check, and strLibName is applied to the result.
		/// </summary>
		public static string libTmpName(string libtype, string[] folder, string prefix) {
			string[] names = new string[]{};
			// objref names
			if (cpl.libDwgIsTree() == true) {
				names = new string[]{"CPL_OBJ"};
				if (folder != null) {
					foreach(string f in folder) {
						string dwgn = Main.strLibName(f);
						string tmp = Main.strLib("FOLDER", dwgn);
						if (tmp.Length > 0) {
							names = names.Append(tmp);
						}
					}
				}
			}
			else {
				string dict = Main.objDict(libtype);
				names = new string[]{dict};
			}
			int count = 1;
			string[] keys = new string[]{};
			if (names.Length > 0) {
				// Keys from all listed dictionaries are uppercased, so the check ignores case.
				string[] t_keys = Main.dictDir(names);
				foreach(string k in t_keys) {
					keys = keys.Append(k.ToUpper());
				}
			}
			prefix = ( prefix.Length > 0 ) ? prefix.ToUpper() : "TMP";
			string tmp_name = count.ToString();
			int len_diff = 4 - tmp_name.Length;
			for (int i = 0; i < len_diff; i++) {
				tmp_name = tmp_name.Insert(0, "0");
			}
			tmp_name = prefix + tmp_name;
			tmp_name = (libDwgIsTree() == true) ? Main.strLib(libtype, tmp_name) : tmp_name;
			while (keys.Contains(tmp_name)) {
				count += 1;
				tmp_name = count.ToString();
				len_diff = 4 - tmp_name.Length;
				for (int i = 0; i < len_diff; i++) {
					tmp_name = tmp_name.Insert(0, "0");
				}
				tmp_name = prefix + tmp_name;
				tmp_name = (libDwgIsTree() == true) ? Main.strLib(libtype, tmp_name) : tmp_name;
			}
			return Main.strLibName(tmp_name);
		}

		public static Ename[] objDictLst(string libtype, string[] folder) {
			Ename[] objs = new Ename[]{};
			if (libDwgIsTree()) {
				string[] path = new string[]{};
				// The BAR reference path for the folder loses its first element and gets "CPL_OBJ"
				// in front. Only objects whose header TYPE equals libtype are kept, and each
				// pointer is closed after the check.
				Main.atePath(Main.ateRef("BAR", folder), ref path, false);
				path = lst_cut(path, 1);
				path = path.InsertAt(0, "CPL_OBJ");
				Ename[] all = Main.objDictDir(path);
				foreach(Ename o in all) {
					DtaFilePointer lobj = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kReadWrite, o, null);
					string type = "";
					lobj.get(new object[]{"", "TYPE"}, ref type);
					if (type == libtype) {
						objs = objs.Append(o);
					}
					DtaFilePointer.close(ref lobj);
				}
			}
			else {
				string dict = Main.objDict(libtype);
				objs = Main.objDictDir(dict);
			}
			return objs;
		}

		public static string objTmpName(string typ, string prefix) {
			string dict = Main.objDict(typ);
			int count = 1;
			string[] keys = new string[]{};
			if (dict != null && dict.Length > 0) {
				keys = Main.dictDir(dict);
				for (int i = 0; i < keys.Length; i++) {
					keys[i] = keys[i].ToUpper();
				}
			}
			prefix = (prefix != null && prefix.Length > 0) ? prefix.ToUpper() : "TMP";
			// The first candidate is padded to four digits, "TMP0001". Later candidates always
			// insert "000", so count 10 gives "TMP00010".
			string tmp_name = prefix + Main.strLFill(count.ToString(), 4, "0");
			while (keys.Contains(tmp_name)) {
				count++;
				tmp_name = prefix + "000" + count.ToString();
			}
			return tmp_name;
		}

		public static DataItem ateSubtypes() {
			DataItem subtypes = new DataItem();
			subtypes.set("BLECH", Main.objTypeLabel("BLECH"));
			subtypes.set("FOLIE", Main.objTypeLabel("FOLIE"));
			subtypes.set("SILIKON", Main.objTypeLabel("SILIKON"));
			subtypes.set("KLOTZ", Main.objTypeLabel("KLOTZ"));
			subtypes.set("DICHT", Main.objTypeLabel("DICHT"));
			subtypes.set("REGION", Main.objTypeLabel("REGION"));
			subtypes.set("HLBZ", Main.objTypeLabel("HLBZ"));
			subtypes.set("DM", Main.objTypeLabel("DM"));
			subtypes.set("DIN", Main.objTypeLabel("DIN"));
			subtypes.set("PIECE", Main.objTypeLabel("DIN"));
			subtypes.set("FSHEET", Main.objTypeLabel("FSHEET"));
			subtypes.set("DRILL", Main.objTypeLabel("DRILL"));
			subtypes.set("EXTR", Main.getMsg("", "Extrusion"));
			//	leader subtypes
			DataItem ldr = Main.ldrSubtypes();
			// The two arrays are parallel: the label of leader kind i is stored under sub key i,
			// so PANEL is stored as PANEL_LDR. The pairs match objLeaderSubtypes. Kinds without a
			// LABEL are left out.
			string[] ldr_keys = new string[]{"LDR", "PANEL", "BAR", "BAR_SPLICE", "FRONT_PANEL", "POS", "GRID", "GRID_OUTL", "CSSYM", "SHEET_UNFOLD", "BUILD", "FRONT"};
			string[] sub_keys = new string[]{"LDR", "PANEL_LDR", "BAR_LDR", "BAR_SPLICE", "FRONT_PANEL", "POS", "GRID_LDR", "GRID_OUTL", "CSSYM", "SHEET_UNFOLD", "BUILD_LDR", "FRONT_LDR"};
			for (int i = 0; i < ldr_keys.Length; i++) {
				string label = "";
				if (ldr.get(new object[]{ldr_keys[i], "LABEL"}, ref label)) {
					subtypes.set(sub_keys[i], label);
				}
			}
			return subtypes;
		}

		/// <summary>
		/// Maps each leader subtype key to its leader kind, the reverse of the pairing in
		/// ateSubtypes.
		/// </summary>
		public static DataItem objLeaderSubtypes() {
			DataItem subtypes = new DataItem();
			subtypes.set("LDR", "LDR");
			subtypes.set("PANEL_LDR", "PANEL");
			subtypes.set("BAR_LDR", "BAR");
			subtypes.set("BAR_SPLICE", "BAR_SPLICE");
			subtypes.set("FRONT_PANEL", "FRONT_PANEL");
			subtypes.set("POS", "POS");
			subtypes.set("GRID_LDR", "GRID");
			subtypes.set("GRID_OUTL", "GRID_OUTL");
			subtypes.set("CSSYM", "CSSYM");
			subtypes.set("SHEET_UNFOLD", "SHEET_UNFOLD");
			subtypes.set("BUILD_LDR", "BUILD");
			subtypes.set("FRONT_LDR", "FRONT");
			return subtypes;
		}

		public static string[] objLeaderSubtypeEnable(string libtype) {
			string[] enable = new string[]{};
			string[] multi = new string[]{"LDR", "BAR_SPLICE", "GRID_LDR", "GRID_OUTL", "FRONT_PANEL", "BAR_LDR", "SHEET_UNFOLD", "BUILD_LDR", "FRONT_LDR"};
			// Multi-purpose leader types enable the nine shared kinds. Any other type enables only
			// its own mapped kind, so "PANEL_LDR" gives {"PANEL"}, and an unknown type gives an
			// empty array.
			if (multi.Contains(libtype)) {
				enable = new string[]{"LDR", "BAR", "BAR_SPLICE", "GRID", "GRID_OUTL", "FRONT_PANEL", "SHEET_UNFOLD", "BUILD", "FRONT"};
			}
			else {
				string subtype = "";
				if (objLeaderSubtypes().get(libtype, ref subtype)) {
					enable = new string[]{subtype};
				}
			}
			return enable;
		}

		public static string[] objLeaderTypes() {
			return new string[]{"LDR", "PANEL_LDR", "BAR_LDR", "BAR_SPLICE", "FRONT_PANEL", "POS", "GRID_LDR", "GRID_OUTL", "CSSYM", "SHEET_UNFOLD", "BUILD_LDR", "FRONT_LDR"};
		}

		public static string[] objWorkTypes() {
			return new string[]{"DRILL", "EXTR"};
		}
		
		/// <summary>
		/// Uses country "-1", the same value bar_cut_notch passes for labels.
		/// </summary>
		public static string lobj_label0(DtaFilePointer lobj) {
			return lobj_label0(lobj, "-1");
		}

		public static string lobj_label0(DtaFilePointer lobj, string country) {
			string label_ = "";
			if (lobj == null) {
				return label_;
			}
			string type = "";
			string subtype = "";
			lobj.get(new object[]{"", "TYPE"}, ref type);
			lobj.get(new object[]{"", "SUBTYPE"}, ref subtype);
			// PIPE reads GEN of item 0, HALF reads the top-level GEN, and SCORD PIECE reads BT of
			// the first BT item. Every other type uses LABEL from the header or the top level,
			// passed through bezGet.
			if (type == "PIPE") {
				DataItem gen = lobj.get(new object[]{0, "GEN"});
				label_ = Main.objLabel(gen, country);
			}
			else if (type == "HALF") {
				DataItem gen = lobj.get("GEN");
				label_ = Main.objLabel(gen, country);
			}
			else if (type == "SCORD" && subtype == "PIECE") {
				DataItem bt = lobj.get(new object[]{"BT", 0, "BT"});
				label_ = Main.objLabel(bt, country);
			}
			else {
				string label = "";
				if (!lobj.get(new object[]{"", "LABEL"}, ref label)) {
					lobj.get("LABEL", ref label);
				}
				label_ = Main.bezGet(label, country);
			}
			return label_;
		}
		
		public static void lobj_rename(Ename obj) {
			Ename[] aelems = new Ename[]{};
			// The CPL_LOBJ REF entry for obj lists the elements that reference it. Each entity
			// under an element's BOT is passed to objUpd.
			DtaFilePointer lobjclass = DtaFilePointer.open(DtaType.ATH_LOBJ, DtaFilePointer.kReadWrite, new object[]{"CPL_LOBJ", "REF"}, null);
			lobjclass.get(obj, ref aelems);
			foreach(Ename aelem in aelems) {
				DtaFilePointer xlobj = DtaFilePointer.open(DtaType.ATH_ELEM, DtaFilePointer.kReadWrite, aelem, null);
				Ename[] oarr = new Ename[]{};
				xlobj.get("BOT", ref oarr);
				foreach(Ename o in oarr) {
					Main.objUpd(o);
				}
				DtaFilePointer.close(ref xlobj);
			}
			DtaFilePointer.close(ref lobjclass);
		}

		public static void lobj_time_stamp(DtaFilePointer obj) {
			if (obj == null) {
				return;
			}
			//	create
			double tmp = 0f;
			// CREATE is written only when missing, while CHANGE takes the current cdate on every
			// call.
			if (!obj.lobjGet(new object[]{"", "CREATE"}, ref tmp)) {
				obj.lobjSet(new object[]{"", "CREATE"}, (double)Main.acadGetVar("cdate"));
			}
			//	change
			obj.lobjSet(new object[]{"", "CHANGE"}, (double)Main.acadGetVar("cdate"));
		}

		public static bool lobjFilterp(string typ, bool all) {
			string[] t_arr = new string[]{"BAR", "BGR", "FRAME", "HOLE", "SECTION", "SYMBOL"};
			if (all)
			{
				string[] add_ = new string[]{"HALF", "WORK", "LEADER"};
				// all adds HALF, WORK and LEADER to the six base types.
				t_arr = t_arr.Append(add_);
			}
			if (t_arr.Contains(typ)) {
				return true;
			}
			return false;
		}
	}
}
