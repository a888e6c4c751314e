/*
 * Turns clicks in the panel workshop dialog into settings under the *PANEL_EXT* and DIM_MODE
 * configuration branches. It then redraws the controls from those settings. Each action handler
 * writes one setting through Main.cfgSet, and most branches then call a defaults method that reads
 * the settings back through Main.cfgGet and sets the checked, enabled and visible state of the
 * controls. The defaults methods raise m_defaults_is_running while they run, and both action
 * handlers return at once while it is set, so control changes made during a refresh are not
 * written back as settings. List box selections map to stored keys by index, which works because
 * the refresh fills each list in the same order as the array the handler indexes.
 */
namespace SolriNia.Dialoge {
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using Cpl_Net;
  using SolriNia.Basics;
  using SolriNia.Controls;

  public partial class PanelWorkshopDlg : SolriNia.Basics.CplForm {

      /// <summary>
      /// Dispatches on the action key; every branch ends with return, so at most one runs and an
      /// unknown key changes nothing. MODE is read once up front into type, so the toggle branches
      /// below compare against the value from before this call's own writes.
      /// </summary>
      void ath_panel_workshop_action(string key) {
        // Setting checked states and selections during a refresh can raise the events that call
        // this handler, so the handler does nothing while a refresh is running.
        if(m_defaults_is_running) return;
        string type = "";
        object[] org;
        Cpl_Net.DataItem di;
        string[] bt_lst;
        int[] sel;
        int i;
        string root;
        string[] ext_lst, ext_sel_lst;

        Main.cfgGet(new object[] { "*PANEL_EXT*", "MODE" }, ref type);

        if(key == "tagging") {
          Main.cfgSet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, "TAGGING");
          ath_panel_workshop_defaults0();
          return;
        }
        if(key == "position") {
          Main.cfgSet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, "POSITION");
          ath_panel_workshop_defaults0();
          return;
        }
        // Stores the checked items of the build list as ACT_ORDER. Each selected index is looked
        // up in the key list of the current tagging branch. This is valid because the refresh
        // fills lb_bt_lst from that same key list, in that order.
        if(key == "order_lst") {
          root = "";
          Main.cfgGet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, ref root);
          org = new object[0];
          di = Main.cfgGet(new object[] { "*PANEL_EXT*", root });
          if(di != null) di.getKeyList(ref org);
          bt_lst = new string[0];
          sel = new int[lb_bt_lst.SelectedIndices.Count];
          lb_bt_lst.SelectedIndices.CopyTo(sel, 0);
          foreach(int k in sel) {
            i = k;
            bt_lst = bt_lst.InsertAt(0, (string)org[i]);
          }
          // With no selection, null is stored rather than an empty array, and OK is enabled only
          // when at least one item is picked. On the next refresh an empty ACT_ORDER falls back to
          // selecting every item.
          Main.cfgSet(new object[] { "*PANEL_EXT*", "ACT_ORDER" }, bt_lst.Length == 0 ? null : bt_lst);
          btn_OK.Enabled = bt_lst.Length > 0;
          ath_panel_workshop_defaults0();
          return;
        }
        // Same scheme for the tag or position filter list. The index into lb_tag_pos is resolved
        // against the same list the refresh put into it, chosen by TAGGING_MODE. The result is
        // stored under ACT_ followed by that mode, for example ACT_POSITION.
        if(key == "tag_pos_lst") {
          root = "";
          Main.cfgGet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, ref root);
          ext_lst = (root == "POSITION") ? ath_panel_ext_positions() :
                                              ath_panel_ext_tags();
          ext_sel_lst = new string[0];
          sel = new int[lb_tag_pos.SelectedIndices.Count];
          lb_tag_pos.SelectedIndices.CopyTo(sel, 0);
          foreach (int k in sel) {
            i = k;
            ext_sel_lst = ext_sel_lst.InsertAt(0, ext_lst[i]);
          }
          Main.cfgSet(new object[] { "*PANEL_EXT*", "ACT_" + root },
                            (ext_sel_lst.Length == 0 ? null : ext_sel_lst));
          ath_panel_workshop_defaults0();
          return;
        }
        // Both radio buttons write VIEW with one mapping, 1 when radio_sw is checked and 0 when
        // radio_sr is checked, so either event leaves a matching value.
        if(key == "sw") {
          Main.cfgSet(new object[] { "*PANEL_EXT*", "VIEW" }, (radio_sw.Checked) ? 1 : 0);
          ath_panel_workshop_defaults0();
          return;
        }
        if(key == "sr") {
          Main.cfgSet(new object[] { "*PANEL_EXT*", "VIEW" }, (radio_sr.Checked) ? 0 : 1);
          ath_panel_workshop_defaults0();
          return;
        }
        if(key == "eval") {        
          // EVAL, ROT and SHEET_ONLY store 1 or null, while SHEET and OUTL store 1 or 0.
          Main.cfgSet(new object[] { "*PANEL_EXT*", "EVAL" }, (chk_eval.Checked) ? (object)1 : null);
          ath_panel_workshop_defaults0();
          return;
        }
        // Written without a refresh afterwards; in the refresh ROT only drives the check state of
        // chk_is_rot itself.
        if(key == "is_rot") {
          Main.cfgSet(new object[] { "*PANEL_EXT*", "ROT" }, (chk_is_rot.Checked) ? (object)1 : null);
          return;
        }
        if(key == "sheet") {
          Main.cfgSet(new object[] { "*PANEL_EXT*", "SHEET" }, (chk_sheet.Checked) ? 1 : 0);
          ath_panel_workshop_defaults0();
          return;
        }
        if(key == "sheet_only") {
          Main.cfgSet(new object[] { "*PANEL_EXT*", "SHEET_ONLY" }, (chk_sheet_only.Checked) ? (object)1 : null);
          ath_panel_workshop_defaults0();
          return;
        }
        if(key == "outl") {
          Main.cfgSet(new object[] { "*PANEL_EXT*", "OUTL" }, (chk_outl.Checked) ? 1 : 0);
          ath_panel_workshop_defaults0();
          return;
        }
        if(key == "wcs") {
          Main.cfgSet(new object[] { "*PANEL_EXT*", "TARGET" }, "WCS");
          ath_panel_workshop_defaults0();
          return;          
        }
        if(key == "ucs") {
          Main.cfgSet(new object[] { "*PANEL_EXT*", "TARGET" }, "UCS");
          ath_panel_workshop_defaults0();
          return;          
        }
        // Choosing the block target also sets MODE to DRAWING, so the refresh opens the drawing
        // popup.
        if(key == "wblock") {
          Main.cfgSet(new object[] { "*PANEL_EXT*", "TARGET" }, "DRAWING");
          if(type != "DRAWING") Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "DRAWING");
          ath_panel_workshop_defaults0();
          return;                    
        }
        // Checking the box sets MODE to DIM. Unchecking clears MODE only if it is still DIM, so
        // another active mode such as LABEL is kept.
        if(key == "is_dim") {
          if(athModalPopup_Check1.InternalCheckBox.Checked) {
            Main.cfgSet(new object[] { "*PANEL_EXT*", "DIM", "IS_DIM" }, 1);
            Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "DIM");
          }
          else {
            Main.cfgSet(new object[] { "*PANEL_EXT*", "DIM", "IS_DIM" }, 0);
            if(type == "DIM") Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);
          }
          ath_panel_workshop_defaults0();
          ath_panel_workshop_dim_defaults();
          return;          
        }
        // The section keys toggle MODE: the first click sets it to that section, and a second
        // click on the same section sets it to null, which makes the refresh close all popups.
        if(key == "dimension") {
          if(type != "DIM") Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "DIM");
          else Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);
          ath_panel_workshop_defaults0();
          ath_panel_workshop_dim_defaults();
          return;          
        }
        // Same pattern as is_dim, for labels, followed by both label refresh methods.
        if(key == "is_labeling") {
          if(athModalPopup_Check2.InternalCheckBox.Checked) {
            Main.cfgSet(new object[] { "*PANEL_EXT*", "LABEL", "IS_TXT" }, 1);
            Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "LABEL");
            // When no symbol fits the flags, IS_DIM under *BGLA* is set as well when labeling
            // is switched on.
            if(ath_panel_workshop_sym_lst_is_empty()) Main.cfgSet(new object[] { "*BGLA*", "IS_DIM" }, 1);
          }
          else {
            Main.cfgSet(new object[] { "*PANEL_EXT*", "LABEL", "IS_TXT" }, 0);
            if(type == "LABEL") Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);
          }
          ath_panel_workshop_defaults0();
          ath_panel_workshop_label_defaults0();
          ath_panel_workshop_label_defaults();
          return;          
        }
        if(key == "labeling") {
          if(type != "LABEL") Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "LABEL");
          else Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);
          ath_panel_workshop_defaults0();
          ath_panel_workshop_label_defaults0();
          ath_panel_workshop_label_defaults();
          return;          
        }
        if(key == "drawing") {
          if(type != "DRAWING") Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "DRAWING");
          else Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);
          ath_panel_workshop_defaults0();
          ath_panel_workshop_drawing_defaults();
          return;          
        }
      }

      /// <summary>
      /// Rebuilds every control of the panel from the stored settings and repairs settings that no
      /// longer fit, such as a selection naming items that are gone. All settings are read into
      /// locals first. The tagging, filter and build lists are only filled when a BUILD entry
      /// exists.
      /// </summary>
      void ath_panel_workshop_defaults0() {
        m_defaults_is_running = true;
        // Whether the ath_work form list exists decides if the block target and the drawing popup
        // can be used; it is fetched again near the end.
        DataItem bgla_di = BarWorkshopDlg.ath_bar_work_form_lst("ATH", "ath_work");
        // ===============================================
        string type = ""; Main.cfgGet(new object[] { "*PANEL_EXT*", "MODE" }, ref type);
        string target = ""; Main.cfgGet(new object[] { "*PANEL_EXT*", "TARGET" }, ref target);
        bool sheet = false; Main.cfgGet(new object[] { "*PANEL_EXT*", "SHEET" }, ref sheet);
        bool sheet_only = false; Main.cfgGet(new object[] { "*PANEL_EXT*", "SHEET_ONLY" }, ref sheet_only);
        bool outl = false; Main.cfgGet(new object[] { "*PANEL_EXT*", "OUTL" }, ref outl);
        bool is_dim = false; Main.cfgGet(new object[] { "*PANEL_EXT*", "DIM", "IS_DIM" }, ref is_dim);
        bool is_txt = false; Main.cfgGet(new object[] { "*PANEL_EXT*", "LABEL", "IS_TXT" }, ref is_txt);
        bool eval = false; Main.cfgGet(new object[] { "*PANEL_EXT*", "EVAL" }, ref eval);
        bool is_rot = false; Main.cfgGet(new object[] { "*PANEL_EXT*", "ROT" }, ref is_rot);
        int nbr_sheet = 0; Main.cfgGet(new object[] { "*PANEL_EXT*", "NBR_SHEET" }, ref nbr_sheet);

        // ===============================================
        Ename eroot = new Ename();
        // is_cpl is true when a BUILD entity is stored. Without one, the tagging and build list
        // block below is skipped and the part count comes from ath_panel_workshop_parts.
        bool is_cpl = Main.cfgGet(new object[] { "*PANEL_EXT*", "BUILD" }, ref eroot);
        if(is_cpl) {

          // ===============================================
          bool is_tagging = (Main.cfgGet(new object[] { "*PANEL_EXT*", "TAGGING" }) == null) ? false : true;
          bool is_position = (Main.cfgGet(new object[] { "*PANEL_EXT*", "POSITION" }) == null) ? false : true;

          string tagging = "";
          // With no TAGGING_MODE stored, TAGGING is preferred over POSITION when that branch
          // exists, and the choice is saved. If neither branch exists, tagging stays empty, no
          // radio is checked, and the lookups below use an empty key.
          if( ! Main.cfgGet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, ref tagging)) {
            if(is_tagging) {
              tagging = "TAGGING";
              Main.cfgSet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, "TAGGING");
            }
            else if(is_position) {
              tagging = "POSITION";
              Main.cfgSet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, "POSITION");
            }
          }
          tagging_radio.Enabled = is_tagging;
          position_radio.Enabled = is_position;
          tagging_radio.Checked = (tagging == "TAGGING") ? true : false;
          position_radio.Checked = (tagging == "POSITION") ? true : false;

          if(tagging == "TAGGING") chk_is_pos.Text = Main.getMsg("ATH_C3D_105", "Kennung");
          else chk_is_pos.Text = Main.getMsg("ATH_DCL_ST3D_228", "Position");

          // ===============================================
          object[] org = new object[0];
          DataItem org_di = Main.cfgGet(new object[] { "*PANEL_EXT*", tagging });
          if(org_di != null) org_di.getKeyList(ref org);
          string[] bt_lst = new string[0]; Main.cfgGet(new object[] { "*PANEL_EXT*", "ACT_ORDER" }, ref bt_lst);

          // Drops ACT_ORDER entries that are no longer keys of the branch; an empty result means
          // select all. Example: with keys A, B, C, a stored B, X becomes B, and a stored X alone
          // becomes A, B, C. The repaired list is written back.
          foreach(string item in bt_lst) if( ! org.Contains(item)) bt_lst = bt_lst.Remove(item);
          if(bt_lst.Length == 0) {
            bt_lst = new string[org.Length];
            if(org.Length > 0) org.CopyTo(bt_lst, 0);
          }
          Main.cfgSet(new object[] { "*PANEL_EXT*", "ACT_ORDER" }, bt_lst);

          // sel1 collects the list box index of each active item. joblen adds up the REF entries
          // under POSITION for each active item, whatever the tagging mode, and is shown as the
          // part count.
          int[] sel1 = new int[0]; int joblen = 0;
          foreach(string item in bt_lst) {
            sel1 = sel1.Append(org.IndexOf(item));
            DataItem pos_ref = new DataItem(); pos_ref = Main.cfgGet(new object[] { "*PANEL_EXT*", "POSITION", item, "REF" });
            if(pos_ref != null) {
              object[] key = new object[0]; pos_ref.getKeyList(ref key); joblen += key.Length;
            }
          }
          lb_bt_lst.Items.Clear();
          // Items are added in key order so that a list box index equals an index into org, which
          // the order_lst action depends on. The labels always come from the POSITION branch.
          foreach(string nam in org) {
            string lbl = "";
            Main.cfgGet(new object[] { "*PANEL_EXT*", "POSITION", nam, "LABEL" }, ref lbl);
            lb_bt_lst.Items.Add(nam + "\t" + lbl);
          }
          if(bt_lst.Length > 0) {
            lb_bt_lst.SelectedItems.Clear();
            // m_action_is_running is true only while the stored selection is applied to the list
            // box.
            m_action_is_running = true;
            foreach(int i in sel1) lb_bt_lst.SetSelected(i, true);
            m_action_is_running = false;
            lb_bt_lst.Enabled = true;
            btn_OK.Enabled = true;
            error_pb.Visible = false;
            lbl_parts.Visible = true;
            lbl_parts.Location = new Point(11, 183);
            lbl_parts.Text = joblen.ToString() + " " + Main.getMsg("ATH_CS_BAR_171", "Teil(e)");
          }
          else {
            // Nothing to build: the list and OK are disabled, and the no-articles text is shown
            // with the error icon.
            lb_bt_lst.Enabled = false;
            btn_OK.Enabled = false;
            lbl_parts.Visible = error_pb.Visible = true;
            lbl_parts.Text = Main.getMsg("ATH_BUILD_071", "Keine Artikel");
          }

          // ===============================================
          if(tagging == "TAGGING") lbl_tag_pos.Text = Main.getMsg("ATH_C3D_105", "Kennung");
          else lbl_tag_pos.Text = Main.getMsg("ATH_DCL_ST3D_207", "Position");

          string[] ext_lst = (tagging == "POSITION") ? ath_panel_ext_positions() : ath_panel_ext_tags();
          lb_tag_pos.Items.Clear();
          foreach (string item in ext_lst) lb_tag_pos.Items.Add(item); 
          string[] ext_sel_lst = new string[0];
          Main.cfgGet(new object[] { "*PANEL_EXT*", "ACT_" + tagging }, ref ext_sel_lst);

          // Same repair for the filter list: entries not in the current tag or position list are
          // dropped, an empty result selects all, and the result is stored under ACT_ plus the
          // mode.
          foreach (string item in ext_sel_lst) if( ! ext_lst.Contains(item)) ext_sel_lst = ext_sel_lst.Remove(item);
          if(ext_sel_lst.Length == 0) {
            ext_sel_lst = new string[ext_lst.Length];
            if(ext_lst.Length > 0) ext_lst.CopyTo(ext_sel_lst, 0);
          }
          Main.cfgSet(new object[] { "*PANEL_EXT*", "ACT_" + tagging }, ext_sel_lst);

          int[] sel2 = new int[0];
          foreach(string item in ext_sel_lst) sel2 = sel2.Append(ext_lst.IndexOf(item));
          if(ext_sel_lst.Length > 0) {
            m_action_is_running = true;
            foreach(int i in sel2) lb_tag_pos.SetSelected(i, true);
            m_action_is_running = false;
          }

          // ===============================================
          Ename project = Main.buildObjProject(eroot);
          if( ! project.Equals(eroot)) {
            error_tagging_pb.Visible = error_tagging_lbl.Visible = true;
            error_tagging_lbl.Text = Main.getMsg("", "Stückzahl entsprechend dem gewählten Teilauftrag");
          }
        }

        // ===============================================
        athModalPopup_Check1.InternalCheckBox.Checked = is_dim ? true : false;
        athModalPopup_Check2.InternalCheckBox.Checked = is_txt ? true : false;
        bool is_v = false; Main.cfgGet(new object[] { "*PANEL_EXT*", "VIEW" }, ref is_v);
        radio_sw.Checked = is_v;
        radio_sr.Checked = ! is_v;

        // ===============================================
        if(bgla_di == null) {
          if(target == "DRAWING") {
            target = "WCS"; Main.cfgSet(new object[] { "*PANEL_EXT*", "TARGET" }, "WCS");
          }
          radio_wblock.Enabled = false;
          athModalPopup1.Collapse();
          athModalPopup1.Enabled = false;
        }
        else {
          radio_wblock.Enabled = true; athModalPopup1.Enabled = true;
        }
        // Whatever the branch above set, radio_wblock ends up enabled exactly when a BUILD entry
        // exists. The popup's button and group box follow is_cpl too.
        radio_wblock.Enabled = athModalPopup1.InternalButton.Enabled =
          athModalPopup1.InternalGroupBox.Enabled = is_cpl;

        // Without a BUILD entry, a DRAWING target also falls back to WCS, and MODE is cleared.
        if( ! is_cpl && target == "DRAWING") {
          target = "WCS";
          Main.cfgSet(new object[] { "*PANEL_EXT*", "TARGET" }, target);
          Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);
        }
        // Any TARGET other than WCS or UCS, including an empty one, checks the block radio.
        if(target == "WCS") {
          radio_wcs.Checked = true;
          radio_ucs.Checked = false;
          radio_wblock.Checked = false;
        } else if(target == "UCS") {
          radio_wcs.Checked = false;
          radio_ucs.Checked = true;
          radio_wblock.Checked = false;
        } else {
          radio_wcs.Checked = false;
          radio_ucs.Checked = false;
          radio_wblock.Checked = true;
        }

        // ===============================================
        chk_eval.Checked = eval ? true : false;
        chk_is_rot.Checked = is_rot ? true : false; chk_is_rot.Enabled = true;

        // ===============================================
        if(nbr_sheet == 0) {
          // With no sheets, SHEET and SHEET_ONLY are reset to 0 before ath_panel_workshop_parts is
          // called.
          Main.cfgSet(new object[] { "*PANEL_EXT*", "SHEET_ONLY" }, 0);
          Main.cfgSet(new object[] { "*PANEL_EXT*", "SHEET" }, 0);
        }
        // ===============================================
        int nbr_parts = ath_panel_workshop_parts();

        // ===============================================
        if(nbr_sheet == 0) {
          // The sheet options form a chain checked in this order. No sheets disables every sheet
          // box. SHEET_ONLY forces SHEET on and locks it, and also disables evaluation, the view
          // radios and rotation. SHEET alone enables SHEET_ONLY and outline. Otherwise only SHEET
          // can be turned on. The locals hold values read before the reset above, so the no-sheet
          // case must come first.
          chk_eval.Enabled = true;
          chk_sheet_only.Checked = false; chk_sheet_only.Enabled = false;
          chk_sheet.Checked = false; chk_sheet.Enabled = false;
          chk_outl.Checked = false; chk_outl.Enabled = false;
          radio_sw.Enabled = true;
          radio_sr.Enabled = true;
        }
        else if(sheet_only) {
          chk_eval.Enabled = false;
          chk_sheet_only.Checked = true; chk_sheet_only.Enabled = true;
          chk_sheet.Checked = true; chk_sheet.Enabled = false;
          chk_outl.Checked = outl ? true : false; chk_outl.Enabled = true;
          radio_sw.Enabled = false;
          radio_sr.Enabled = false;
          chk_is_rot.Enabled = false;
        }
        else if(sheet) {
          chk_eval.Enabled = true;
          chk_sheet.Checked = true; chk_sheet.Enabled = true;
          chk_sheet_only.Checked = false; chk_sheet_only.Enabled = true;
          chk_outl.Checked = outl ? true : false; chk_outl.Enabled = true;
          radio_sw.Enabled = true;
          radio_sr.Enabled = true;
        }
        else {
          chk_eval.Enabled = true;
          chk_sheet.Checked = false; chk_sheet.Enabled = true;
          chk_sheet_only.Checked = false; chk_sheet_only.Enabled = false;
          chk_outl.Checked = false; chk_outl.Enabled = false;
          radio_sw.Enabled = true;
          radio_sr.Enabled = true;
        }

        // With a BUILD entry, lbl_parts keeps the text set from the build list; otherwise it shows
        // the counted parts.
        if( ! is_cpl) lbl_parts.Text = nbr_parts.ToString() + " " + Main.getMsg("ATH_CS_BAR_171", "Teil(e)");

        // ===============================================
        type = ""; Main.cfgGet(new object[] { "*PANEL_EXT*", "MODE" }, ref type);
        // MODE is read again because the steps above may have cleared it. It picks which popup the
        // flow layout shows, and any other value, null included, closes them all.
        switch(type) {
          case "DIM":       athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1); break;
          case "LABEL":     athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2); break;
          case "DRAWING":   athFlowLayoutForPopup1.UpdateView(athModalPopup1); break;
          default: athFlowLayoutForPopup1.CloseAll(); break;
        }

        // ===============================================
        if(BarWorkshopDlg.ath_bar_work_form_lst("ATH", "ath_work") == null) {
          // Second check of the ath_work list: when it is present and the drawing group box is
          // visible, the drawing section is refreshed as well.
          athModalPopup1.Collapse();
          athModalPopup1.Enabled = false;
        }
        else {
          athModalPopup1.Enabled = true;
          if(athModalPopup1.InternalGroupBox.Visible) ath_panel_workshop_drawing_defaults();
        }

        // Cleared only at the very end, so the handlers stay inactive for the whole refresh,
        // including the nested drawing refresh.
        m_defaults_is_running = false;
      }
    
      /* === * === */
      void ath_panel_workshop_dim_action(string key) {
        // Same re-entry guard as the panel action handler. lst and chk_lst below are parallel
        // arrays, so the index of a key picks its checkbox.
        if(m_defaults_is_running) return;

        string[] lst = new string[] { "GM", "KM", "WI", "RA", "BU", "CP", "LE", "RE" };
        CheckBox[] chk_lst = new CheckBox[] {
          chk_GM, chk_KM, chk_WI, chk_RA, chk_BU, chk_CP, chk_LE, chk_RE };

        if(lst.Contains(key)) {
          int k = lst.IndexOf(key);      
          // A checked box stores 1, and an unchecked one removes the key. If exactly one key is
          // left under OUTL, its box is disabled so it cannot be unchecked; otherwise all eight
          // are enabled again. MO lives under the same branch, so when MO is the only key, IndexOf
          // returns -1 and no box is disabled.
          Main.cfgSet(new object[] { "DIM_MODE", "", "OUTL", key }, chk_lst[k].Checked ? (object)1 : null);
          DataItem di = Main.cfgGet(new object[] { "DIM_MODE", "", "OUTL" });
          object[] key_lst = new object[0]; if(di != null) di.getKeyList(ref key_lst);
          if(key_lst.Length == 1) {
            k = lst.IndexOf((string)key_lst[0]);
            if(k != -1) chk_lst[k].Enabled = false;
          }
          else {
            foreach(CheckBox chk in chk_lst) chk.Enabled = true;
          }
          return;
        }

        // MO triggers a full dimension refresh, which also decides again whether MO can be
        // enabled.
        if(key == "MO") {
          Main.cfgSet(new object[] { "DIM_MODE", "", "OUTL", "MO" }, chk_MO.Checked ? (object)1 : null);
          ath_panel_workshop_dim_defaults();
          return;          
        }

        return;                    
      }

      /// <summary>
      /// Fills the dimension section from the current dimension style, the drawing variables and
      /// DIM_MODE. When IS_DIM is off, every field is blanked and every box unchecked and disabled.
      /// </summary>
      void ath_panel_workshop_dim_defaults() {
        m_defaults_is_running = true;

        string[] lst = new string[] { "GM", "KM", "WI", "RA", "BU", "CP", "LE", "RE" };
        CheckBox[] chk_lst = new CheckBox[] {
          chk_GM, chk_KM, chk_WI, chk_RA, chk_BU, chk_CP, chk_LE, chk_RE };

        bool is_annoscale = false; if((int)Main.acadGetVar("dimanno") == 1) is_annoscale = true;

        string dimstyle = (string)Main.acadGetVar("dimstyle");

        double dimtxt = (double)Main.acadDimstyleGet(dimstyle, "DIMTXT", true);

        string layer = Main.dimLayer(false, is_annoscale);

        bool is_dim = false; Main.cfgGet(new object[] { "*PANEL_EXT*", "DIM", "IS_DIM" }, ref is_dim);

        double dimscale = (double)Main.acadGetVar("dimscale");

        double prescale = 1 / (double)Main.acadGetVar("cannoscalevalue");

        // Effective text height: for annotative dimensions DIMTXT is divided by the current
        // annotation scale value, otherwise it is multiplied by DIMSCALE. Example: DIMTXT 2.5 with
        // DIMSCALE 10 gives 25.0; annotative with cannoscalevalue 0.02 gives prescale 50 and a
        // height of 125.0.
        double heff = is_annoscale ? dimtxt * prescale : dimtxt * dimscale;

        // ===============================================
        if(is_dim) {
          lbl_dimstyle.Text = dimstyle;
          chk_annoscale.Checked = is_annoscale ? true : false;
          pb_annosymbol.Visible = is_annoscale;
          // The scale label shows prescale for annotative dimensions and DIMSCALE otherwise, both
          // with one decimal.
          lbl_dimscale.Text = is_annoscale ? prescale.ToString("0.0") : dimscale.ToString("0.0");
          lbl_heff.Text = heff.ToString("0.0");
          lbl_layer.Text = layer;

          pb_color.Visible = true;
          Cpl_Net.Color col = new Cpl_Net.Color();
          Main.layerColor(ref col, layer);
          pb_color.BackColor = col.asColor();

          DataItem di = null;
          object[] key_lst = new object[0];
          // Each box mirrors its OUTL key and is enabled. The single-key check runs on every pass,
          // so a box re-enabled later in the loop is disabled again. After the loop, the box of
          // the only remaining key is disabled, matching the action handler.
          for(int k = 0; k < lst.Length; k++) {
            bool iso = false;
            Main.cfgGet(new object[] { "DIM_MODE", "", "OUTL", lst[k] }, ref iso);
            chk_lst[k].Checked = iso;
            chk_lst[k].Enabled = true;

            di = Main.cfgGet(new object[] { "DIM_MODE", "", "OUTL" }); key_lst = new object[0];
            if(di != null) di.getKeyList(ref key_lst);
            if(key_lst.Length == 1) {
              int n = lst.IndexOf((string)key_lst[0]);
              if(n != -1) chk_lst[n].Enabled = false; 
            }
          }

          bool is_mo = false;
          Main.cfgGet(new object[] { "DIM_MODE", "", "OUTL", "MO" }, ref is_mo);
          chk_MO.Checked = is_mo;
          // MO can only be enabled when the *CPL_MODEL* entry has at least one key.
          di = null; di = Main.cfgGet("*CPL_MODEL*");
          key_lst = new object[0]; if(di != null) di.getKeyList(ref key_lst);
          chk_MO.Enabled = (key_lst.Length == 0) ? false : true;

        }
        else {
          lbl_dimstyle.Text = "";
          chk_annoscale.Checked = false;
          lbl_dimscale.Text = "";
          lbl_heff.Text = "";
          lbl_layer.Text = "";
          pb_color.Visible = false;
          pb_annosymbol.Visible = false;
          foreach(CheckBox chk in chk_lst) {
            chk.Checked = false;
            chk.Enabled = false;
          }
          chk_MO.Checked = false;
          chk_MO.Enabled = false;
        }
        m_defaults_is_running = false;
      }
  }
}
