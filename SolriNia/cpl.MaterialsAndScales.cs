/*
 * Material name helpers, lists for dimension settings, drawing scales and drawing template data.
 * mat_subst normalizes material names, and the mat_long overloads build labels along a material's
 * MatMgr path. dim_mode_get reads a DIM_MODE setting with fallbacks and writes the result back.
 * acad_scales1 and acad_scale_search put the current unit system's scales first; names containing
 * "=" count as imperial. dwg_bkr_read loads a template into the *DWT* configuration once, and
 * dwg_bkr_layouts and dwg_bkr_scales read that data back.
 */
using System;
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{
		public static string mat_subst(string mat) {
			if (mat == null) {
				return "";
			}
			DataItem d = new DataItem();
			d.set("ALU", "AL");
			d.set("ALUMINIUM", "AL");
			d.set("STAHL", "STEEL");
			d.set("LUFT", "SPACE");
			// The name is uppercased and aliases are mapped, so "alu" gives "AL". Unknown names
			// such as "glas" come back as "GLAS".
			string mat_subst = mat.ToUpper();
			d.get(mat.ToUpper(), ref mat_subst);
			return mat_subst;
		}

		public static string mat_long(string mat, string country) {
			MatMgr mmgr = new MatMgr();
			string[] path = mmgr.matPath(mat);
			if (path == null) {
				return "";
			}
			// The path is reversed and joined with " <- ", so path {A,B,C} gives "C <- B <- A" in
			// labels. A null path gives "".
			path = path.Reverse();
			string label = "";
			while (path.Length > 0) {
				string sep = (path.Length > 1) ? " <- " : "";
				label = label + mmgr.matLabel(path[0], country) + sep;
				path = path.RemoveAt(0);
			}
			return label;
		}

		public static string[] mat_long(string mat, string country, string key, ref int index) {
			MatMgr mmgr = new MatMgr();
			string[] path = mmgr.matPath(mat);
			if (path == null) {
				return new string[]{};
			}
			// index becomes the first path position whose property chosen by key is ON. It stays
			// -1 for an unknown key or when no position matches. It is left untouched when the
			// path is null.
			index = -1;
			for (int i = 0; i < path.Length; i++) {
				MatProp prop = new MatProp();
				mmgr.propGet(path[i], ref prop);
				PropMode mode = default(PropMode);
				if (key == "IS_LAY") {
					mode = prop.is_lay;
				}
				else if (key == "IS_HATCH") {
					mode = prop.is_hatch;
				}
				else if (key == "IS_FORM") {
					mode = prop.is_form;
				}
				else if (key == "IS_PHYS") {
					mode = prop.is_phys;
				}
				else if (key == "IS_EDGE") {
					mode = prop.is_edge;
				}
				if (index == -1 && mode == PropMode.ON) {
					index = i;
				}
			}
			// The labels keep path order, not reversed, and come from Main.matBez.
			string[] labels = new string[]{};
			while (path.Length > 0) {
				labels = labels.Append(Main.matBez(path[0], country));
				path = path.RemoveAt(0);
			}
			return labels;
		}

		public static string[] dim_dec_lst(bool is_imp) {
			string[] dec_lst = null;
			if (is_imp) {
				// The entry index is the precision: decimals 0 to 8, or the fraction from whole
				// inches down to 1/256.
				dec_lst = new string[]{"0'-0\"","0'-0 1/2\"","0'-0 1/4\"","0'-0 1/8\"","0'-0 1/16\"","0'-0 1/32\"","0'-0 1/64\"","0'-0 1/128\"","0'-0 1/256\""};
			}
			else {
				dec_lst = new string[]{"0","0.0","0.00","0.000","0.0000","0.00000","0.000000","0.0000000","0.00000000"};
			}
			return dec_lst;
		}

		public static DataItem dim_dsep_lst() {
			DataItem dsep_lst = new DataItem();
			string msg = "\".\" (" + Main.getMsg("CPL_DIM_021", "Punkt") + ")";
			// The keys are the separator characters. The values quote the character with a
			// localized name.
			dsep_lst.set(".", msg);
			
			msg = "\",\" (" + Main.getMsg("CPL_DIM_022", "Komma") + ")";
			dsep_lst.set(",", msg);
			
			msg = "\" \" (" + Main.getMsg("CPL_DIM_023", "Leerzeichen") + ")";
			dsep_lst.set(" ", msg);
			return dsep_lst;
		}

		public static DataItem dim_mode_get(string asz, string[] key) {
			asz = (asz.Length > 0) ? asz : "";
			// An empty key array becomes {""}, so key[0] below always exists.
			key = (key.Length > 0) ? key : new string[]{""};
			MatMgr mmgr = new MatMgr();
			string[] directories = mmgr.matExAll();
			string[] def_ = new string[]{};
			string mat = "";
			object[] obj = new object[]{"*ATL_SYS*", "MAT"};
			// The default material is read as a string first. If that fails it is read as an array
			// and its first entry is used.
			if (!Main.cfgGet(obj, ref mat)) {
				obj = new object[]{"*ATL_SYS*", "MAT"};
				Main.cfgGet(obj, ref def_);
			}
			mat = (def_.Length > 0) ? def_[0] : mat;
			// A known material is passed through mat_subst. An unknown one is replaced by the
			// first material MatMgr lists.
			if (directories.Contains(mat)) {
				mat = cpl.mat_subst(mat);
			}
			else if (directories.Length > 0) {
				mat = directories[0];
			}
			obj = new object[key.Length+2];
			obj[0] = "DIM_MODE";
			obj[1] = asz;
			for (int i = 0; i < key.Length; i++) {
				obj[i+2] = key[i];
			}
			DataItem dms = Main.cfgGet(obj);
			// Second try at the global entry with an empty asz.
			if (dms == null) {
				// If the entry for asz is missing, the global entry with an empty asz is tried.
				obj = new object[]{"DIM_MODE", ""}.Append(key);
				dms = Main.cfgGet(obj);
			}
			if (dms == null) {
				dms = new DataItem();
				// Without any entry, OFFS defaults to 150.0 and MAT to the material found above.
				// Other keys get an empty DataItem.
				if (key[0] == "OFFS") {
					dms.set(null, 150.0);
				}
				else if (key[0] == "MAT") {
					dms.set(null, mat);
				}
			}
			obj = new object[key.Length+2];
			obj[0] = "DIM_MODE";
			obj[1] = asz;
			for (int i = 0; i < key.Length; i++) {
				obj[i+2] = key[i];
			}
			// The result is stored under the asz-specific path, so a fallback or default found
			// once is later read directly.
			Main.cfgSet(obj, dms);
			return Main.cfgGet(obj);
		}

		//	scales of the current unit system first
		public static DataItem acad_scales1() {
			lUnit unit = Main.acadUnitGet();
			bool is_imp = (new lUnit[]{lUnit.INCH, lUnit.FEET, lUnit.FEET_INCH}).Contains(unit);
			DataItem scales = Main.acad_scales();
			object[] keys = new object[]{};
			if (scales != null) {
				scales.getKeyList(ref keys);
			}
			DataItem imp_scales = new DataItem();
			DataItem met_scales = new DataItem();
			for (int i = 0; i < keys.Length; i++) {
				string key = (string)keys[i];
				double scale = 0.0;
				// Names containing "=" are imperial scales. All others count as metric.
				if (key.IndexOf("=") != -1) {
					if (scales.get(key, ref scale)) {
						imp_scales.set(key, scale);
					}
				}
				else {
					if (scales.get(key, ref scale)) {
						met_scales.set(key, scale);
					}
				}
			}
			DataItem scale_lst = null;
			if (is_imp) {
				// The current system's group is copied first, and the other group's entries are
				// set after it.
				scale_lst = new DataItem(imp_scales);
				keys = new object[]{};
				met_scales.getKeyList(ref keys);
				foreach(object k in keys) {
					double scale = 0.0;
					if (met_scales.get(k, ref scale)) {
						scale_lst.set(k, scale);
					}
				}
			}
			else {
				scale_lst = new DataItem(met_scales);
				keys = new object[]{};
				imp_scales.getKeyList(ref keys);
				foreach(object k in keys) {
					double scale = 0.0;
					if (imp_scales.get(k, ref scale)) {
						scale_lst.set(k, scale);
					}
				}
			}
			return scale_lst;
		}

		public static string acad_scale_search(double scale) {
			lUnit unit = Main.acadUnitGet();
			DataItem scale_lst = Main.acad_scale_list();
			object[] keys = new object[]{};
			if (scale_lst != null) {
				scale_lst.getKeyList(ref keys);
			}
			int[] imp_idx = new int[]{};
			int[] met_idx = new int[]{};
			for (int i = 0; i < keys.Length; i++) {
				string name = "";
				scale_lst.get(new object[]{i, "NAME"}, ref name);
				if (name.IndexOf("=") != -1) {
					// InsertAt(0) collects the indices in reverse order within each group.
					imp_idx = imp_idx.InsertAt(0, i);
				}
				else {
					met_idx = met_idx.InsertAt(0, i);
				}
			}
			string scale_name = "";
			int[] idx_lst = new int[]{};
			if ((new lUnit[]{lUnit.INCH, lUnit.FEET, lUnit.FEET_INCH}).Contains(unit)) {
				idx_lst = imp_idx.Append(met_idx);
			}
			else {
				idx_lst = met_idx.Append(imp_idx);
			}
			double rndl = 0.0;
			Main.cfgGet("_RNDL", ref rndl);
			foreach(int i in idx_lst) {
				if (scale_lst == null) {
					break;
				}
				double val = 0.0;
				scale_lst.get(new object[]{i, "SCALE"}, ref val);
				// A match needs |scale - val| < rndl, and the first match wins. With rndl 0.001,
				// 0.02 matches a scale of 0.02. Without a configured _RNDL the tolerance is 0, so
				// nothing matches and "" is returned.
				if (scale > val - rndl && scale < val + rndl && scale_name.Length == 0) {
					scale_lst.get(new object[]{i, "NAME"}, ref scale_name);
				}
			}
			return scale_name;
		}

		public static string str_fromscale(double m) {
			int dimzin = (int)Main.acadGetVar("dimzin");
			// dimzin is set to 8 only while the number is formatted, then restored. m = 50 gives
			// "1:50", m = 0.5 gives "2:1", and 0 or 1 give "1:1".
			Main.acadSetVar("dimzin", 8);
			string scale_str = "";
			if (m == 0.0 || m == 1.0) {
				scale_str = "1:1";
			}
			else if (m > 1.0) {
				string val = "";
				Main.cplRtoS(ref val, m, lFormat.DECIMAL, 2);
				scale_str = "1:" + val;
			}
			else {
				string val = "";
				Main.cplRtoS(ref val, 1.0 / m, lFormat.DECIMAL, 2);
				scale_str = val + ":1";
			}
			Main.acadSetVar("dimzin", dimzin);
			return scale_str;
		}

		public static string[] dwg_bkr_layouts(string dwt) {
			DataItem layouts = Main.cfgGet(new object[]{"*DWT*", dwt, "LAYOUT"});
			object[] keys = new object[]{};
			if (layouts != null) {
				layouts.getKeyList(ref keys);
			}
			string[] names = new string[]{};
			foreach(object k in keys) {
				// The model space layout is left out, so only paper layouts are listed.
				if ((string)k == "Model") {
					continue;
				}
				names = names.Append((string)k);
			}
			return names;
		}

		public static DataItem dwg_bkr_scales(string dwt) {
			return Main.cfgGet(new object[]{"*DWT*", dwt, "SCALES"});
		}

		//	reads a drawing template once into the configuration
		public static void dwg_bkr_read(string dwt, string dwt_path) {
			// Any existing data for this template ends the call, so the file is read only once.
			DataItem dwt_data = Main.cfgGet(new object[]{"*DWT*", dwt});
			object[] keys = new object[]{};
			if (dwt_data != null) {
				dwt_data.getKeyList(ref keys);
			}
			if (keys.Length > 0) {
				return;
			}
			DataItem info = Main.dwgInfo(dwt_path);
			if (info != null) {
				Main.cfgSet(new object[]{"*DWT*", dwt}, info);
			}
			//	dimension variables as header
			DataItem dims = Main.cfgGet(new object[]{"*DWT*", dwt, "DIMENSION"});
			object[] dim_keys = new object[]{};
			if (dims != null) {
				dims.getKeyList(ref dim_keys);
			}
			// Every DIMENSION value is copied under HEADER with the same key.
			foreach(object dim in dim_keys) {
				object val = new object();
				if (Main.cfgGet(new object[]{"*DWT*", dwt, "DIMENSION", dim}, ref val)) {
					Main.cfgSet(new object[]{"*DWT*", dwt, "HEADER", dim}, val);
				}
			}
			double dimtxt = double.MaxValue;
			// Without DIMTXT in the template, the current drawing's dimtxt is stored instead.
			if (!Main.cfgGet(new object[]{"*DWT*", dwt, "HEADER", "DIMTXT"}, ref dimtxt)) {
				dimtxt = (double)Main.acadGetVar("dimtxt");
				if (dimtxt != double.MaxValue) {
					Main.cfgSet(new object[]{"*DWT*", dwt, "HEADER", "DIMTXT"}, dimtxt);
				}
			}
			//	frame and caption blocks of the layouts
			DataItem layouts = Main.cfgGet(new object[]{"*DWT*", dwt, "LAYOUT"});
			object[] layout_keys = new object[]{};
			if (layouts != null) {
				layouts.getKeyList(ref layout_keys);
			}
			foreach(object lo in layout_keys) {
				string layout = (string)lo;
				DataItem blocks = Main.cfgGet(new object[]{"*DWT*", dwt, "LAYOUT", layout, "BLOCK"});
				object[] block_keys = new object[]{};
				if (blocks != null) {
					blocks.getKeyList(ref block_keys);
				}
				foreach(object bl in block_keys) {
					string block = (string)bl;
					string block_up = block.ToUpper();
					// The prefix checks ignore case: ATH_FRAME marks a frame block, and SCHRIFT or
					// LEGEND mark a caption block.
					bool is_frame = block_up.StartsWith("ATH_FRAME");
					bool is_caption = block_up.StartsWith("SCHRIFT") || block_up.StartsWith("LEGEND");
					DataItem att_data = Main.cfgGet(new object[]{"*DWT*", dwt, "LAYOUT", layout, "BLOCK", block, "ATT"});
					object[] atts = new object[]{};
					if (att_data != null) {
						att_data.getKeyList(ref atts);
					}
					foreach(string section in new string[]{"FRAME", "CAPTION"}) {
						bool is_section = (section == "FRAME") ? is_frame : is_caption;
						// Unnamed blocks, blocks of the wrong kind and blocks without attributes
						// are skipped.
						if (block.Length == 0 || !is_section || atts.Length == 0) {
							continue;
						}
						Main.cfgSet(new object[]{"*DWT*", dwt, "LAYOUT", layout, section, "NAME"}, block);
						// ATT is cleared before it is refilled. When several blocks in a layout
						// match the same section, the last one processed wins.
						Main.cfgSet(new object[]{"*DWT*", dwt, "LAYOUT", layout, section, "ATT"}, null);
						foreach(object at in atts) {
							string tag = (string)at;
							string value = "";
							Main.cfgGet(new object[]{"*DWT*", dwt, "LAYOUT", layout, "BLOCK", block, "ATT", tag, "VALUE"}, ref value);
							string prompt = "";
							Main.cfgGet(new object[]{"*DWT*", dwt, "LAYOUT", layout, "BLOCK", block, "ATT", tag, "PROMPT"}, ref prompt);
							// ATH_PATH_PL in a frame maps to PATH_FULL. Every other tag gets its
							// key from ath.plan_caption_att_name.
							string att_key = (section == "FRAME" && tag.ToUpper() == "ATH_PATH_PL") ? "PATH_FULL" : ath.plan_caption_att_name(tag);
							string label = "";
							DataItem att_labels = ath.plan_att_label0();
							if (att_labels != null) {
								att_labels.get(att_key, ref label);
							}
							// The label falls back to the prompt without colons, then to the tag
							// itself.
							if (label.Length == 0) {
								label = prompt.Replace(":", "").Trim();
							}
							if (label.Length == 0) {
								label = tag;
							}
							// An attribute value of "_" is stored as empty.
							if (value == "_") {
								value = "";
							}
							Main.cfgSet(new object[]{"*DWT*", dwt, "LAYOUT", layout, section, "ATT", att_key, "TAG"}, tag);
							Main.cfgSet(new object[]{"*DWT*", dwt, "LAYOUT", layout, section, "ATT", att_key, "LABEL"}, label);
							Main.cfgSet(new object[]{"*DWT*", dwt, "LAYOUT", layout, section, "ATT", att_key, "VALUE"}, value);
						}
					}
				}
			}
		}
	}
}
