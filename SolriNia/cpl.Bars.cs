/*
 * Helpers for bar objects: the effective text height of a leader, the label and sort order of a
 * bar item, and the cut classes of a bar. bar_bt_label0 and bar_bt_order0 resolve an item in the
 * same order of sources: a TOP redirect, then FROMGRP, then XREF, then FROMOBJ, then the item's
 * own value. bar_cut_classes and bar_cut_notch accept a name, an Ename or a DataItem, and
 * bar_cut_notch also accepts an open DtaFilePointer. Each opens a read pointer, scans the groups
 * BT, ZZ and UG for CUT values, and closes the pointer. bar_cut_data_set rewrites a data record
 * for a chosen cut class and uses bar_cutline_modes to keep MODE valid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{
		/// <summary>
		/// Puts a space after every backslash and forward slash, so "C:\a/b" becomes "C:\ a/ b".
		/// </summary>
		public static string str_path_display(string path) {
			path = path.Replace("\\", "\\ ");
			path = path.Replace("/", "/ ");
			return path;
		}

		public static string version() {
			string ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			return ver.Substring(0, 6);
		}

		//	effective text height of a leader
		public static double ldrTxtHeff(DataItem gen) {
			// A null record has no text, so the result is 0.
			if (gen == null) {
				return 0.0;
			}
			bool anno = false;
			int annoscale = 0;
			// Only an ANNOSCALE value of exactly 1 marks the leader as annotative.
			if (gen.get("ANNOSCALE", ref annoscale) && annoscale == 1) {
				anno = true;
			}
			string dimstyle = "";
			gen.get("DIMSTYLE", ref dimstyle);
			double dimtxt = 0.0;
			if (!gen.get("DIMTXT", ref dimtxt)) {
				// Without its own DIMTXT, the record uses the dimension style named by DIMSTYLE.
				// That name stays empty when DIMSTYLE is missing.
				dimtxt = (double)Main.acadDimstyleGet(dimstyle, "DIMTXT", true);
			}
			double scale = 0.0;
			if (anno) {
				// An annotative leader uses the reciprocal of the current annotation scale, so
				// 0.02 gives 50, and any DIMSCALE in the record is ignored.
				scale = 1.0 / (double)Main.acadGetVar("cannoscalevalue");
			}
			else if (!gen.get("DIMSCALE", ref scale)) {
				scale = (double)Main.acadGetVar("dimscale");
			}
			// For example, DIMTXT 2.5 with DIMSCALE 20 gives an effective height of 50.
			return dimtxt * scale;
		}

		/// <summary>
		/// Resolves an item's label from the first matching source. A TOP entry redirects to
		/// another item of the same group and recurses. FROMGRP uses the object's own label. XREF
		/// opens the referenced library object. FROMOBJ derives the label from the GEN directory.
		/// Otherwise the item's own LABEL is used. The result is "" when nothing matches.
		/// </summary>
		public static string bar_bt_label0(DtaFilePointer obj, string grp, string bt, string country) {
			string label = "";
			if (obj == null) {
				return label;
			}
			// The TOP value names the item whose label is used instead, looked up in the same
			// group.
			if (obj.get(new object[]{grp, bt, "", "TOP"}) != null) {
				string top = "";
				if (obj.lobjGet(new object[]{grp, bt, "", "TOP"}, ref top)) {
					label = bar_bt_label0(obj, grp, top, country);
				}
			}
			else if (obj.get(new object[]{grp, bt, "", "FROMGRP"}) != null) {
				// The header entry ("" key) is tried first, then the top-level LABEL.
				if (!obj.lobjGet(new object[]{"", "LABEL"}, ref label)) {
					obj.lobjGet("LABEL", ref label);
				}
				label = Main.bezGet(label, country);
			}
			else if (obj.get(new object[]{grp, bt, "XREF"}) != null) {
				DataItem xref = obj.get(new object[]{grp, bt, "XREF"});
				// ateRefSearch must resolve the reference as a BAR. The using block disposes the
				// opened library object after its header label is read.
				if (xref != null && Main.ateRefSearch(ref xref, "BAR")) {
					using (DtaFilePointer xlobj = DtaFilePointer.lobjOpen(xref)) {
						if (xlobj != null) {
							xlobj.lobjGet(new object[]{"", "LABEL"}, ref label);
							label = Main.bezGet(label, country);
						}
					}
				}
			}
			else if (obj.get(new object[]{grp, bt, "", "FROMOBJ"}) != null) {
				// When GEN is missing or is not a directory, the label stays empty.
				DataItem gen = obj.get(new object[]{grp, bt, "GEN"});
				if (gen != null && gen.isDir()) {
					label = Main.objLabel(gen, country);
				}
			}
			else {
				obj.lobjGet(new object[]{grp, bt, "LABEL"}, ref label);
				label = Main.bezGet(label, country);
			}
			return label;
		}

		/// <summary>
		/// Follows the same source order as bar_bt_label0 but reads ORDER, with no country lookup.
		/// </summary>
		public static string bar_bt_order0(DtaFilePointer obj, string grp, string bt) {
			string order = "";
			if (obj == null) {
				return order;
			}
			if (obj.get(new object[]{grp, bt, "", "TOP"}) != null) {
				string top = "";
				if (obj.lobjGet(new object[]{grp, bt, "", "TOP"}, ref top)) {
					order = bar_bt_order0(obj, grp, top);
				}
			}
			else if (obj.get(new object[]{grp, bt, "", "FROMGRP"}) != null) {
				if (!obj.lobjGet(new object[]{"", "ORDER"}, ref order)) {
					obj.lobjGet("ORDER", ref order);
				}
			}
			else if (obj.get(new object[]{grp, bt, "XREF"}) != null) {
				DataItem xref = obj.get(new object[]{grp, bt, "XREF"});
				if (xref != null && Main.ateRefSearch(ref xref, "BAR")) {
					using (DtaFilePointer xlobj = DtaFilePointer.lobjOpen(xref)) {
						if (xlobj != null) {
							xlobj.lobjGet(new object[]{"", "ORDER"}, ref order);
						}
					}
				}
			}
			else if (obj.get(new object[]{grp, bt, "", "FROMOBJ"}) != null) {
				DataItem gen = obj.get(new object[]{grp, bt, "GEN"});
				if (gen != null && gen.isDir()) {
					// A FROMOBJ item without GEN ORDER falls back to the BST value under GEN.
					if (!obj.lobjGet(new object[]{grp, bt, "GEN", "ORDER"}, ref order)) {
						obj.lobjGet(new object[]{grp, bt, "GEN", "BST"}, ref order);
					}
				}
			}
			else {
				obj.lobjGet(new object[]{grp, bt, "ORDER"}, ref order);
			}
			return order;
		}

		/// <summary>
		/// Returns the sorted, distinct, non-empty CUT values of the bar's items. When all is
		/// false, classes that bar_cut_notch reports as subtracting are left out.
		/// </summary>
		public static List<string> bar_cut_classes(object obj, bool all) {
			List<string> classes = new List<string>();
			if (obj == null) {
				return classes;
			}
			DtaFilePointer lobj = null;
			// The type is compared exactly, so a subclass of any accepted type yields an empty
			// list.
			if (obj.GetType() == typeof(string)) {
				string name = (string)obj;
				// A library reference opens as LIB or ATE, depending on which check matches. A
				// plain name must be an ATH_BAR dictionary entry whose Ename has both e0 and e1
				// non-zero.
				if (Main.lobjRefp(name)) {
					if (Main.libRefp(name)) {
						lobj = DtaFilePointer.open(DtaType.LIB, DtaFilePointer.kRead, name);
					}
					else if (Main.ateRefp(name)) {
						lobj = DtaFilePointer.open(DtaType.ATE, DtaFilePointer.kRead, name);
					}
				}
				else {
					string[] bars = Main.dictDir("ATH_BAR");
					if (bars.Contains(name)) {
						Ename ename = Main.dictObj(new string[]{"ATH_BAR", name});
						if (ename != null && ename.e0 != 0 && ename.e1 != 0) {
							lobj = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, ename);
						}
					}
				}
			}
			else if (obj.GetType() == typeof(Ename)) {
				Ename ename = (Ename)obj;
				if (Main.lobjRefp(ename)) {
					lobj = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, ename);
				}
				else {
					// An Ename that is not a library reference is read as an xrecord. Only TYPE
					// "BAR" continues; any other type leaves lobj null and returns an empty list.
					DtaFilePointer xrec = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kRead, ename);
					string type = "";
					if (xrec.get("TYPE", ref type) && type == "BAR") {
						DtaFilePointer bar = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, ename);
						object[] xr = new object[]{};
						// A bar with a non-empty XR directory opens directly by its Ename.
						// Otherwise the xrecord's NAME is read, first as a string, then as an
						// Ename.
						if (bar.dir("XR", ref xr) && xr.Length > 0) {
							lobj = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, ename);
						}
						else {
							string bar_name = "";
							Ename bar_ename = new Ename();
							if (xrec.get("NAME", ref bar_name)) {
								string[] bars = Main.dictDir("ATH_BAR");
								if (bars.Contains(bar_name)) {
									Ename dict_obj = Main.dictObj(new string[]{"ATH_BAR", bar_name});
									if (dict_obj != null && dict_obj.e0 != 0 && dict_obj.e1 != 0) {
										lobj = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, bar_name);
									}
								}
							}
							else if (xrec.get("NAME", ref bar_ename)) {
								lobj = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, bar_ename);
							}
						}
						// The temporary bar and xrecord pointers are closed here. Only lobj stays
						// open until the scan ends.
						DtaFilePointer.close(ref bar);
					}
					DtaFilePointer.close(ref xrec);
				}
			}
			else if (obj.GetType() == typeof(DataItem)) {
				lobj = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kRead, (DataItem)obj);
			}
			if (lobj == null) {
				return classes;
			}
			// Classes are collected in scan order: BT, then ZZ, then UG. Duplicates are skipped.
			foreach(string grp in new string[]{"BT", "ZZ", "UG"}) {
				object[] bts = new object[]{};
				lobj.dir(grp, ref bts);
				foreach(object bt in bts) {
					string cut = "";
					if (lobj.lobjGet(new object[]{grp, bt, "CUT"}, ref cut) && cut != "" && !classes.Contains(cut)) {
						classes.Add(cut);
					}
				}
			}
			// Passes the open pointer on, so bar_cut_notch works on the same data without
			// reopening it.
			if (!all) {
				SortedList<string, string> notch = bar_cut_notch(lobj);
				foreach(string key in notch.Keys) {
					classes.Remove(key);
				}
			}
			DtaFilePointer.close(ref lobj);
			classes.Sort();
			return classes;
		}

		/// <summary>
		/// Returns a map from each subtracting cut class to the label of an item that carries it.
		/// The map is empty when the object cannot be opened.
		/// </summary>
		public static SortedList<string, string> bar_cut_notch(object obj) {
			SortedList<string, string> notch = new SortedList<string, string>();
			if (obj == null) {
				return notch;
			}
			DtaFilePointer lobj = null;
			if (obj.GetType() == typeof(string)) {
				string name = (string)obj;
				if (Main.lobjRefp(name)) {
					if (Main.libRefp(name)) {
						lobj = DtaFilePointer.open(DtaType.LIB, DtaFilePointer.kRead, name);
					}
					else if (Main.ateRefp(name)) {
						lobj = DtaFilePointer.open(DtaType.ATE, DtaFilePointer.kRead, name);
					}
				}
				else {
					string[] bars = Main.dictDir("ATH_BAR");
					if (bars.Contains(name)) {
						Ename ename = Main.dictObj(new string[]{"ATH_BAR", name});
						if (ename != null && ename.e0 != 0 && ename.e1 != 0) {
							lobj = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, ename);
						}
					}
				}
			}
			else if (obj.GetType() == typeof(Ename)) {
				Ename ename = (Ename)obj;
				if (Main.lobjRefp(ename)) {
					lobj = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, ename);
				}
				else {
					DtaFilePointer xrec = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kRead, ename);
					string type = "";
					if (xrec.get("TYPE", ref type) && type == "BAR") {
						DtaFilePointer bar = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, ename);
						object[] xr = new object[]{};
						if (bar.dir("XR", ref xr) && xr.Length > 0) {
							lobj = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, ename);
						}
						else {
							string bar_name = "";
							Ename bar_ename = new Ename();
							if (xrec.get("NAME", ref bar_name)) {
								string[] bars = Main.dictDir("ATH_BAR");
								if (bars.Contains(bar_name)) {
									Ename dict_obj = Main.dictObj(new string[]{"ATH_BAR", bar_name});
									if (dict_obj != null && dict_obj.e0 != 0 && dict_obj.e1 != 0) {
										lobj = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, bar_name);
									}
								}
							}
							else if (xrec.get("NAME", ref bar_ename)) {
								lobj = DtaFilePointer.open(DtaType.ATH_BAR, DtaFilePointer.kRead, bar_ename);
							}
						}
						DtaFilePointer.close(ref bar);
					}
					DtaFilePointer.close(ref xrec);
				}
			}
			else if (obj.GetType() == typeof(DataItem)) {
				lobj = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kRead, (DataItem)obj);
			}
			else if (obj.GetType() == typeof(DtaFilePointer)) {
				// A pointer passed in is used as is and is also closed at the end of this method.
				lobj = (DtaFilePointer)obj;
			}
			if (lobj == null) {
				return notch;
			}
			//	all cut classes
			List<string> cuts = new List<string>();
			foreach(string grp in new string[]{"BT", "ZZ", "UG"}) {
				object[] bts = new object[]{};
				lobj.dir(grp, ref bts);
				foreach(object bt in bts) {
					string cut = "";
					if (lobj.lobjGet(new object[]{grp, bt, "CUT"}, ref cut) && cut != "" && !cuts.Contains(cut)) {
						cuts.Add(cut);
					}
				}
			}
			// Every distinct class starts in the map with an empty label. The second pass then
			// removes or labels it.
			foreach(string cut in cuts) {
				notch.Add(cut, "");
			}
			//	keep only classes that subtract
			foreach(string grp in new string[]{"BT", "ZZ", "UG"}) {
				object[] bts = new object[]{};
				lobj.dir(grp, ref bts);
				foreach(object bt in bts) {
					string cut = "";
					lobj.lobjGet(new object[]{grp, bt, "CUT"}, ref cut);
					// Once a class has been removed, later items of that class are skipped, so a
					// class survives only if every item carrying it has SUBTRACT set. For example,
					// two BT items with CUT "S", where the second has SUBTRACT false, remove "S".
					if (!notch.ContainsKey(cut)) {
						continue;
					}
					bool subtract = false;
					lobj.lobjGet(new object[]{grp, bt, "SUBTRACT"}, ref subtract);
					if (cut != "" && subtract) {
						string label = ath.bar_bt_label(lobj, grp, bt.ToString(), "-1");
						// Keeps only the text before the first tab, trimmed. "Glass\tinner" gives
						// "Glass". When several items share a class, the last item's label wins.
						label = (label + "\t" + cut).Split('\t')[0].Trim();
						notch[cut] = label;
					}
					else {
						notch.Remove(cut);
					}
				}
			}
			DtaFilePointer.close(ref lobj);
			return notch;
		}

		/// <summary>
		/// Rewrites the record for the cut class. MODE is recomputed from bar_cutline_modes while
		/// CUTLINE is still present; only afterwards are CUTLINE and SHADOW cleared for every class
		/// except Z.
		/// </summary>
		public static void bar_cut_data_set(DataItem data, string cut) {
			if (data == null) {
				return;
			}
			data.set("CUT", cut);
			double[] off = new double[1];
			// When OFF is absent, the one-element array stays {0}.
			data.get("OFF", ref off);
			// The length check keeps "" and multi-character cuts out, since string.Contains would
			// match them. Single classes from "01G/<N" keep only the first offset.
			if ("01G/<N".Contains(cut) && cut.Length == 1) {
				data.set("OFF", new double[]{off[0]});
			}
			else {
				data.set("OFF", off);
			}
			data.set("ORIG", null);
			data.set("SOURCE", null);
			// NOTCH survives only for S and Z. RECT, UNION and GROUP survive only for S, Z, 0 and
			// 1.
			if (cut != "S" && cut != "Z") {
				data.set("NOTCH", null);
			}
			if (cut.Length != 1 || !"SZ01".Contains(cut)) {
				data.set("RECT", null);
				data.set("UNION", null);
				data.set("GROUP", null);
			}
			string mode = "FACADE";
			data.get("MODE", ref mode);
			CplMap_Unsorted<string, string> modes = bar_cutline_modes(cut, data.get("CUTLINE") != null);
			// An invalid MODE falls back to Keys[0] of the allowed modes, or to null when there
			// are none. For example, cut "0" with MODE FACADE becomes the first key of its modes.
			if (!modes.Keys.Contains(mode)) {
				mode = (modes.Count > 0) ? modes.Keys[0] : null;
			}
			data.set("MODE", mode);
			if (cut != "Z") {
				data.set("CUTLINE", null);
				data.set("SHADOW", null);
			}
			else if (data.get("SHADOW") == null) {
				data.set("SHADOW", 1);
			}
		}

		/// <summary>
		/// With no prior MODE, "FACADE" is checked first. Cut "Z" keeps it; cut "S" without CUTLINE
		/// gets null, because its mode map is empty.
		/// </summary>
		public static DataItem bar_cut_data_set(string cut) {
			DataItem data = new DataItem();
			bar_cut_data_set(data, cut);
			return data;
		}

		/// <summary>
		/// Modes per class: Z gets BASIC and FACADE, plus SPECIFIC when a cutline exists. S gets
		/// BASIC and FACADE only with a cutline. 0 gets BASIC and AXIS. 1 gets BASIC, AXIS and
		/// GLASS. The Add order decides Keys[0], which bar_cut_data_set uses as its fallback.
		/// </summary>
		public static CplMap_Unsorted<string, string> bar_cutline_modes(string cut, bool cutline) {
			CplMap_Unsorted<string, string> modes = new CplMap_Unsorted<string, string>();
			// string.Contains also accepts "" and substrings such as "ZS". No branch below adds
			// modes for these, so the map stays empty.
			if (!"ZS01".Contains(cut)) {
				return modes;
			}
			if (cut == "Z" || (cut == "S" && cutline) || cut == "0" || cut == "1") {
				modes.Add("BASIC", Main.getMsg("ATH_BAR_156", "Basis"));
			}
			if (cut == "Z" || (cut == "S" && cutline)) {
				modes.Add("FACADE", Main.getMsg("ATH_BAR_157", "Fassade"));
			}
			if (cut == "Z" && cutline) {
				modes.Add("SPECIFIC", Main.getMsg("ATH_BAR_158", "Extern"));
			}
			if (cut == "0" || cut == "1") {
				modes.Add("AXIS", Main.getMsg("ATH_BAR_160", "Achse"));
			}
			if (cut == "1") {
				modes.Add("GLASS", Main.getMsg("ATH_BAR_159", "Füllung"));
			}
			return modes;
		}
	}
}
