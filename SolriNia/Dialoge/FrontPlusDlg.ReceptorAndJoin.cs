/*
 * Fills and reacts to the receptor and join sections of a front-editing dialog, using the FRONT
 * object currently being edited and the "*FRONT*" configuration branch. receptorDefaults keeps
 * only the receptor types that appear in the front's receptor map and settles on a default type in
 * config. It then fills the type list, the width and depth labels and the bar preview, and redraws
 * the front image. joinAction rebuilds the current join context from config and front data (bar
 * type, join type, container, adjacent entry, cuts), then applies one control change either to
 * config or to the data. joinDefaults0 validates the join type and refills its combo. The shared
 * m_defaults_is_running flag makes joinAction return at once while a defaults method is refilling
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using LanlaVo;
using Cpl_Net;



namespace SolriNia.Dialoge
{
public partial class FrontPlusDlg :SolriNia.Basics.CplForm
{
	// custom methods
	
	private void receptorDefaults()
	{
		// Set for the whole refill, because clearing and refilling list items and checkboxes
		// raises control events that joinAction must ignore.
		m_defaults_is_running = true;
		Ename front_ref = new Ename();
		DtaFilePointer dta = new DtaFilePointer();
		// If no FRONT object is being edited, dta stays the unopened pointer built above, and the
		// reads below go against it.
		if(Main.editObj(ref front_ref, "FRONT"))
			dta = DtaFilePointer.open(DtaType.LOCAL, DtaFilePointer.kReadWrite, front_ref);
		Ename elm_ref = new Ename();
		Main.cfgGet(new Object[]{"*FRONT*", "BUILD"}, ref elm_ref);
		DtaFilePointer elm = new DtaFilePointer();
		if(!Ename.isNullOrEmpty(elm_ref))
			elm = DtaFilePointer.open(DtaType.LOCAL, DtaFilePointer.kReadWrite, elm_ref);
		// Step1: Ermittle alle aktiven Reiheninnendeckungs-Typen
		DataItem map = receptorMap(dta);
		// Keys are copied into an array before any are cleared, so types is not being walked while
		// it is modified; after this loop only types present in the receptor map are meant to
		// remain.
		DataItem types = FrontDlg.cpl_front_receptor_types();
		Object[] keys = new Object[0];
		if(types != null) types.getKeyList(ref keys);
		foreach(String key in keys)
		{
			if(map.get(key) == null) types.set(key, null);
		}
		// Step2: Hole Vorgabe-Reiheninnendeckungstyp
		String type = "";
		Main.cfgGet(new Object[]{"*FRONT*", "RECEPTOR"}, ref type);
		keys = new Object[0];
		if(types != null) types.getKeyList(ref keys);
		// Ist keine Vorgabe vorhanden, so nimm den ersten aktiven Reiheninnendeckungs-Typ
		if(keys.Length > 0 && !CplArray.Contains(keys, type)) type = (String)keys[0];
		// Written back unconditionally, so after this call config always holds the effective
		// default type.
		Main.cfgSet(new Object[]{"*FRONT*", "RECEPTOR"}, type);

		// Step3: Fuelle das typeReceptorTab mit allen in der Datenbank gespeicherten Reiheninnendeckungstypen
		receptorTypeLb.Items.Clear();
		Object[] rec_keys_all = new Object[0];
		if(types != null) types.getKeyList(ref rec_keys_all);
		foreach(Object rec_key in rec_keys_all)
		{
			String tName = "";
			types.get(rec_key, ref tName);
			Ename bar_ref = new Ename();
			// Each row is a marker, a tab and the display name. The marker is "*" when a bar
			// object is stored for that receptor type in the front data and a blank otherwise,
			// giving for example "*\tName".
			tName = (dta.get(new Object[]{"RECEPTOR", rec_key, "BAR", "OBJ"}, ref bar_ref) ? "*" : " ") + "\t" + tName;
			receptorTypeLb.Items.Add(tName);
		}

		// Step4: Falls ein Vorgabe-Reiheninnendeckungstyp vorhanden ist
		if(type.Length > 0)
		{
			// Wird der Typ in der Liste gefunden, so Markiere und scrolle in Liste an den Eintrag
			if(type.Length > 0 && CplArray.Contains(rec_keys_all, type))
				receptorTypeLb.SelectedIndex = CplArray.IndexOf(rec_keys_all, type);
			// Step4.1: Hole def. Daten aus der Babenbank
			double width = 0d;
			// WIDTH and DEPTH keep 0 when not stored, so the labels then show a formatted zero.
			dta.lobjGet(new Object[]{"RECEPTOR", type, "WIDTH"}, ref width);
			double depth = 0d;
			dta.lobjGet(new Object[]{"RECEPTOR", type, "DEPTH"}, ref depth);
			Ename bar_ref = new Ename();
			dta.get(new Object[]{"RECEPTOR", type, "BAR", "OBJ"}, ref bar_ref);
			DataItem parm = dta.get(new Object[]{"RECEPTOR", type, "BAR", "PARM"});
			String tStr = "";
			// Step4.2: Fuelle Datenfelder 
			Methods.LabelFormatVal(ref tStr, width, "kFloat", 1, (Cpl_Net.lFormat)getFormat(), false);
			widthReceptorTabLbl.Text = tStr;
			// Cleared before reuse because the buffer is passed by ref, so the depth text starts
			// from the same empty state the width text did.
			tStr = "";
			Methods.LabelFormatVal(ref tStr, depth, "kFloat", 1, (Cpl_Net.lFormat)getFormat(), false);
			depthReceptorTabLbl.Text = tStr;
			// Step4.3: Fuelle Defaultfelder per Hand
			if (!Ename.isNullOrEmpty(bar_ref))
			{
				// A stored bar object checks the box, shows its label and renders the preview with
				// the stored BAR PARM data.
				isBarReceptorTabChk.Checked = true;
				barLabelReceptorTabLbl.Text = Cpl_Net.Main.lobjLabel(bar_ref, "-1");
				barImgReceptorTabDp.Visible = true;
				imageBarFront(barImgReceptorTabDp, bar_ref, parm, null, null);
			}
			else
			{
				isBarReceptorTabChk.Checked = false;
				barLabelReceptorTabLbl.Text = "";
				barImgReceptorTabDp.Visible = false;
			}
		}
		else
		{
			// With no receptor type at all, the list and bar controls are disabled and the fields
			// blanked; nothing in the other branch of this method enables them again.
			receptorTypeLb.Enabled = false;
			widthReceptorTabLbl.Text = "";
			depthReceptorTabLbl.Text = "";
			isBarReceptorTabChk.Checked = false;
			isBarReceptorTabChk.Enabled = false;
			barEditReceptorTabBtn.Enabled = false;
			barLabelReceptorTabLbl.Text = "";
			barImgReceptorTabDp.Visible = false;
		}
		// Step5: Lasse Bild anpassen
		DataItem parm1 = new DataItem();
		// Image parameters switch the front preview into the receptor view for the chosen type,
		// which may be an empty string.
		parm1.set("MODE", "MAIN");
		parm1.set("MAIN_MODE", "RECEPTOR");
		parm1.set("RECEPTOR", type);
		imageFront(dta, parm1);
		DtaFilePointer.close(ref elm);
		DtaFilePointer.close(ref dta);
		m_defaults_is_running = false;
	}

	/// <summary>
	/// key names the control that changed. Every branch works on the context rebuilt in the first
	/// part of the method. Selection changes write config and call joinDefaults to rebuild; value
	/// and mode changes write into the front data under ATTACH/joint/bar/container/adjacent.
	/// </summary>
	private void joinAction(String key)
	{
		// Ignores events raised while a defaults method is refilling controls.
		if(m_defaults_is_running) return;
		Ename front = new Ename();
		DtaFilePointer all = new DtaFilePointer();
		if(Main.editObj(ref front, "FRONT")) all = DtaFilePointer.open(DtaType.LOCAL, DtaFilePointer.kReadWrite, front);
		// Lese Defaults
		String bar = "";
		Main.cfgGet(new Object[]{"*FRONT*", "ATTACH", "BAR_TYPE"}, ref bar);
		DataItem attach_types = joinTypes();
		String attach_type_default = "";
		Main.cfgGet(new Object[]{"*FRONT*", "JOIN", "TYPE"}, ref attach_type_default);
		String jointStr = "";
		if("T" == attach_type_default) jointStr = "T_JOIN";
		else if("I" == attach_type_default) jointStr = "I_JOIN";
		else if("L" == attach_type_default) jointStr = "L_JOIN";
		else jointStr = "";
		Object[] attach_types_all = new Object[0];
		// The contLst branch uses the combo's SelectedIndex directly as an index into this array.
		if(all != null) all.dir(new Object[]{"ATTACH", jointStr, bar}, ref attach_types_all);
		Ename cont_default = new Ename();
		Main.cfgGet(new Object[]{"*FRONT*", "JOIN", "CONT"}, ref cont_default);
		// Ist der defaultmässig gesuchte Eintrag nicht vorhanden, nimm den ersten vorhandenen
		if(!CplArray.Contains(attach_types_all, cont_default) && attach_types_all.Length > 0)
			cont_default = (Ename)attach_types_all[0];
		Object[] conts = new Object[0];
		if(all != null) all.dir(new Object[]{"ATTACH", jointStr, bar, cont_default}, ref conts);
		Ename adj_default = new Ename();
		Main.cfgGet(new Object[]{"*FRONT*", "JOIN", "ADJ"}, ref adj_default);
		// Ist der defaultmässig gesuchte Eintrag nicht vorhanden, nimm den ersten vorhandenen
		if(!CplArray.Contains(conts, adj_default) && conts.Length > 0) adj_default = (Ename)conts[0];
		Ename bgr_cont = new Ename();
		Ename bgr_adj = new Ename();
		Object[] adjs = new String[0];
		// Background references and the ADJ cut keys are read only once both container and
		// adjacent entry have been resolved.
		if(all != null && !Ename.isNullOrEmpty(cont_default) && !Ename.isNullOrEmpty(adj_default))
		{
			all.get(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "BGR_CONT"}, ref bgr_cont);
			all.get(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "BGR_ADJ"}, ref bgr_adj);
			all.dir(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ"}, ref adjs);
		}
		String[] cuts = new String[0];
		Main.cfgGet(new Object[]{"*FRONT*", "JOIN", "CUT"}, ref cuts);
		// Only the first configured cut supplies the adj and cont records used by the single-cut
		// fields; several cuts can be configured at once.
		String cut_default = cuts.Length > 0 ? cuts[0] : "";
		DataItem adj = new DataItem();
		if(!Ename.isNullOrEmpty(cont_default) && !Ename.isNullOrEmpty(adj_default) && cut_default.Length > 0)
			adj = all.get(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ", cut_default});
		// A missing record becomes an empty DataItem, so later get calls on adj and cont do not
		// depend on the lookup succeeding.
		if(adj == null) adj = new DataItem();
		DataItem cont = new DataItem();
		if(!Ename.isNullOrEmpty(cont_default) && !Ename.isNullOrEmpty(adj_default) && cut_default.Length > 0)
			cont = all.get(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "CONT", cut_default});
		if(cont == null) cont = new DataItem();

		CplMap_Unsorted<String, String> adj_modes = new CplMap_Unsorted<String, String>();
		CplMap_Unsorted<String, String> cont_modes = new CplMap_Unsorted<String, String>();
		System.Collections.Generic.SortedList<String, String> cont_notches = new System.Collections.Generic.SortedList<String, String>();
		System.Collections.Generic.SortedList<String, String> adj_notches = new System.Collections.Generic.SortedList<String, String>();
		if(!Ename.isNullOrEmpty(cont_default) && !Ename.isNullOrEmpty(adj_default) && cut_default.Length > 0)
		{
			String adj_cut = "";
			adj.get("CUT", ref adj_cut);
			String cont_cut = "";
			cont.get("CUT", ref cont_cut);
			// The lists cross over: container notch options come from the adjacent bar and
			// adjacent options from the container bar. When any exist, a "" entry labelled as
			// standard is added; the empty key sorts first in the SortedList, so it takes combo
			// index 0.
			cont_notches = cpl.bar_cut_notch(adj_default);
			if(cont_notches.Count > 0) cont_notches.Add("", Main.getMsg("ATH_C3D_008", "Standard"));
			adj_notches = cpl.bar_cut_notch(cont_default);
			if(adj_notches.Count > 0) adj_notches.Add("", Main.getMsg("ATH_C3D_008", "Standard"));
			// The ADJ side's CUTLINE presence feeds the adjacent modes, and the CONT side's feeds
			// the container modes.
			Boolean is_cont_bgr = all.get(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ", cut_default, "CUTLINE"}) != null;
			adj_modes = cpl.bar_cutline_modes(adj_cut, is_cont_bgr);
			Boolean is_adj_bgr = all.get(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "CONT", cut_default, "CUTLINE"}) != null;
			cont_modes = cpl.bar_cutline_modes(cont_cut, is_adj_bgr);
		}

		// Keys of the cut-line radio buttons; any key in this set is handled as a cut operator
		// further down.
		String[] cutopers = new String[]{"Z", "S", "X", "0", "1", "G", "/", "<", "N"};

		if(key == "barType")
		{
			var index = barTypeCb.SelectedIndex;
			var keys = new Object[0];;
			if(barTypes() != null) barTypes().getKeyList(ref keys);
			// The bar type is identified by its position in the barTypes key list; config is
			// rewritten and the dialog rebuilt only when it differs from the current one.
			var bar_type = (String)keys[index];
			if(bar_type != bar)
			{
				Main.cfgSet(new Object[]{"*FRONT*", "ATTACH", "BAR_TYPE"}, bar_type);
				joinDefaults();
			}
		}
		else if(key == "joinType")
		{
			var index = joinTypeCb.SelectedIndex;
			var keys = new Object[0];
			if(attach_types != null) attach_types.getKeyList(ref keys);
			// The join type is stored without comparing it to the old value, so every selection
			// triggers a rebuild.
			var attach_type = (String)keys[index];
			Main.cfgSet(new Object[]{"*FRONT*", "JOIN", "TYPE"}, attach_type);
			joinDefaults();
		}
		else if(key == "contLst")
		{
			var index = contLstCb.SelectedIndex;
			var cont_new = (Ename)attach_types_all[index];
			if(!cont_new.Equals(cont_default))
			{
				Main.cfgSet(new Object[]{"*FRONT*", "JOIN", "CONT"}, cont_new);
				joinDefaults();
			}
		}
		else if(key == "is_cont_bgr") {}
		else if(key == "adjLst")
		{
			var index = adjLstCb.SelectedIndex;
			var adj_new = (Ename)conts[index];
			if(!adj_new.Equals(adj_default))
			{
				Main.cfgSet(new Object[]{"*FRONT*", "JOIN", "ADJ"}, adj_new);
				joinDefaults();
			}
		}
		else if(key == "isAdjBgr") {}
		else if(key == "cutLst")
		{
			var clist = new String[0];
			var selected = new Int32[cutLstLb.SelectedIndices.Count];
			cutLstLb.SelectedIndices.CopyTo(selected, 0);
			// Maps the selected list positions to entries of adjs. Example: indices [0,2] with
			// adjs ["a","b","c"] give ["a","c"]. An empty selection stores null rather than an
			// empty array.
			for(var cc = 0; cc < selected.Length; cc++) clist = CplArray.Append(clist, (String)adjs[selected[cc]]);
			Main.cfgSet(new Object[]{"*FRONT*", "JOIN", "CUT"}, (clist.Length > 0 ? clist : null));
			joinDefaults();
		}
		else if(key == "w") {}
		else if(key == "dist1")
		{
			// A one-element array, so newValue starts at 0 when OFF is missing; getVal then
			// overwrites it with the box value, and setVal writes the result back to the box.
			var dist_list = new double[1];
			cont.get("OFF", ref dist_list);
			var cut = "";
			cont.get("CUT", ref cut);
			var newValue = dist_list[0];
			dist1Tb.getVal(ref newValue);
			dist1Tb.setVal(newValue);
			// Veraendere Abstand in allen anderen Anschliessern wo die
			// gleiche Anschlusslinie verwendet wird
			if(cuts.Length > 1)
			{
				// Collects the container offsets of every configured cut that uses the same cut
				// line as the current one.
				foreach(var key0 in cuts)
				{
					var cut1 = "";
					all.lobjGet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "CONT", key0, "CUT"}, ref cut1);
					if(cut == cut1)
					{
						var offs = new double[0];
						if(all.lobjGet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "CONT", key0, "OFF"}, ref offs))
							dist_list = CplArray.Append(dist_list, offs);
					}
				}
			}
			// Writes happen only when some offset currently used on this cut line differs from
			// the new value, so typing the same value again does not trigger a rebuild.
			if(CplArray.SetDiff(dist_list, new double[]{newValue}).Length > 0)
			{
				foreach(var key0 in cuts)
				{
					var cut1 = "";
					all.lobjGet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "CONT", key0, "CUT"}, ref cut1);
					if(cut == cut1)
					{
						var offs = new double[0];
						if(all.lobjGet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "CONT", key0, "OFF"}, ref offs))
						{
							dist_list = offs;
							offs = new double[0];
						}
						// Each matching cut gets an OFF array of the same length as its stored
						// offsets, all set to the new value: [5,5,8] becomes [7,7,7]. If no OFF is
						// stored, the length comes from whatever dist_list holds at that point.
						for(Int32 cnt = 0; cnt < dist_list.Length; cnt++) offs = CplArray.InsertAt(offs, 0, newValue);
						all.lobjSet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "CONT", key0, "OFF"}, offs);
					}
				}
				joinDefaults();
			}
		}
		else if(key == "mode1")
		{
			var index = mode1Cb.SelectedIndex;
			var mode1 = "";
			// An index beyond the mode list, or an empty key, writes nothing. This container mode
			// is written only for the first cut, unlike mode0.
			if(cont_modes.Keys.Length > index) mode1 = cont_modes.Keys[index];
			if(mode1.Length > 0)
				all.lobjSet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "CONT", cut_default, "MODE"}, mode1);
		}
		else if(key == "notch1")
		{
			var index = notch1Cb.SelectedIndex;
			var notch1 = "";
			// Choosing the added "" standard entry yields an empty key, so nothing is written.
			if(cont_notches.Count > index) notch1 = cont_notches.Keys[index];
			if(notch1.Length > 0)
				all.lobjSet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "CONT", cut_default, "NOTCH"}, notch1);
		}
		// Anschlusslinienradiobuttons
		else if(cutopers != null && CplArray.Contains(cutopers, key))
		{
			// Wertzuweisung: Entweder alle, oder nur die selektierte aendern
			var oper = key;
			// The list starts with the chosen operator and takes in each configured cut's current
			// ADJ cut line. Data is rewritten only when the result has more than one entry; with
			// no cuts configured it stays [oper] and nothing changes.
			var cut_list = new String[]{oper};
			foreach(var key0 in cuts)
			{
				var cut1 = "";
				all.lobjGet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ", key0, "CUT"}, ref cut1);
				cut_list = cpl.lst_cons_uniq(cut1, cut_list);
			}
			if(cut_list.Length > 1)
			{
				var newAdj = cpl.bar_cut_data_set(oper);
				var newOper = oper;
				// The adjacent side gets the operator as chosen, the container side gets the
				// result of matCutRevers. For T_JOIN only the adjacent side is written.
				Main.matCutRevers(ref newOper);
				var newCont = cpl.bar_cut_data_set(newOper);
				foreach(var key0 in cuts)
				{
					all.lobjSet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ", key0}, newAdj);
					if("T_JOIN" != jointStr)
					    all.lobjSet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "CONT", key0}, newCont);
				}
				joinDefaults();
			}
		}
		else if(key == "dist0")
		{
			var dist_list = new double[1];
			// Mirrors dist1 on the adjacent (ADJ) side, with the same offset collection, change
			// test and writes.
			adj.get("OFF", ref dist_list);
			var cut = "";
			adj.get("CUT", ref cut);
			var newValue = dist_list[0];
			dist0Tb.getVal(ref newValue);
			dist0Tb.setVal(newValue);
			// Veraendere Abstand in allen anderen Anschliessern wo die
			// gleiche Anschlusslinie verwendet wird
			if(cuts.Length > 1)
			{
				foreach(var key0 in cuts)
				{
					var cut1 = "";
					all.lobjGet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ", key0, "CUT"}, ref cut1);
					if(cut == cut1)
					{
						var offs = new double[0];
						if(all.lobjGet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ", key0, "OFF"}, ref offs))
							dist_list = CplArray.Append(dist_list, offs);
					}
				}
			}
			if(CplArray.SetDiff(dist_list, new double[]{newValue}).Length > 0)
			{
				foreach(var key0 in cuts)
				{
					var cut1 = "";
					all.lobjGet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ", key0, "CUT"}, ref cut1);
					if(cut == cut1)
					{
						var offs = new double[0];
						if(all.lobjGet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ", key0, "OFF"}, ref offs))
						{
							dist_list = offs;
							offs = new double[0];
						}
						for(Int32 cnt = 0; cnt < dist_list.Length; cnt++) offs = CplArray.InsertAt(offs, 0, newValue);
						all.lobjSet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ", key0, "OFF"}, offs);
					}
				}
				joinDefaults();
			}
		}
		else if(key == "mode0")
		{
			var index = mode0Cb.SelectedIndex;
			var mode0 = "";
			// Unlike mode1, the adjacent mode is written to every configured cut.
			if(adj_modes.Keys.Length > index) mode0 = adj_modes.Keys[index];
			if(mode0.Length > 0)
				for(var cc = 0; cc < cuts.Length; cc++)
					all.lobjSet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ", cuts[cc], "MODE"}, mode0);
		}
		else if(key == "notch0")
		{
			var index = notch0Cb.SelectedIndex;
			var notch0 = "";
			if(adj_notches.Count > index) notch0 = adj_notches.Keys[index];
			if(notch0.Length > 0)
				all.lobjSet(new Object[]{"ATTACH", jointStr, bar, cont_default, adj_default, "ADJ", cut_default, "NOTCH"}, notch0);
		}
		// Wechsel des joinTypes zum C3D_JOIN-DLG
		else if(key == "joinEdit")
		{
			// Passes the configured join letter, not the mapped branch name. Data is copied back
			// and the dialog rebuilt only when the join dialog reports success.
			frontToJoin(front, attach_type_default, bar, cont_default, adj_default);
			if(C3dJoinDlg.joinMenu())
			{
				frontFromJoin(front, attach_type_default, bar, cont_default, adj_default);
				joinDefaults();
			}
		}
		DtaFilePointer.close(ref all);
	}
	/// <summary>
	/// Sets the shared flag, recalculates the front's nodes before opening its data, then validates
	/// the configured join type and refills the join type combo.
	/// </summary>
	private void joinDefaults0()
	{
		m_defaults_is_running = true;
		Ename front = new Ename();
		DtaFilePointer all = new DtaFilePointer();
		if(Main.editObj(ref front, "FRONT"))
		{
			FrontDlg.front_calc_nodes(front);
			all = DtaFilePointer.open(DtaType.LOCAL, DtaFilePointer.kReadWrite, front);
		}
		DataItem join_types = joinTypes();
		String attach_type = "";
		Main.cfgGet(new Object[]{"*FRONT*", "JOIN", "TYPE"}, ref attach_type);
		Object[] attach_type_all = new Object[0];
		if(join_types != null) join_types.getKeyList(ref attach_type_all);
		if(attach_type_all.Length > 0 && Array.IndexOf(attach_type_all, attach_type) == -1)
			attach_type = attach_type_all[0].ToString();
		Main.cfgSet(new Object[]{"*FRONT*", "JOIN", "TYPE"}, attach_type);
		joinTypeCb.Items.Clear();
		for(var cc = 0; cc < attach_type_all.Length; cc++)
		{
			String tName = "";
			// Only keys whose display name lookup succeeds are added to the combo.
			if(join_types.get(attach_type_all[cc], ref tName))
				joinTypeCb.Items.Add(tName);
		}
		DtaFilePointer.close(ref all);
		m_defaults_is_running = false;
	}
}
}
