 /*
  * Connects the front dialog's controls to a few dispatcher methods. Each handler passes a fixed
  * string key to ath_front_transom_action, ath_front_field_action, ath_front_setting_action0, one
  * of the calc, draw, dim and ldr setting actions, or ath_front_admin_action, so what a control
  * does depends on the key it sends. TabCtrl_SelectedIndexChanged writes the chosen tab into the
  * "*FRONT*" MODE config value, refreshes the header and that tab's defaults, and reopens the
  * popup stored as the tab's sub-mode. ath_front_main_action0 toggles MAIN_MODE and resets values
  * in the object's record. While ath_front_defaults0 runs, m_defaults_is_running makes
  * ath_front_main_action0 return without acting.
  */
 using System;
 using System.ComponentModel;
 using System.Windows.Forms;
 using Cpl_Net;
 using SolriNia.Basics;
 
 namespace SolriNia.Dialoge
 {
   public partial class FrontDlg : CplForm
   {
     /// <summary>
     /// Stores the entered row as the active transom under "*FRONT*" TRANSOM ACT, then runs the
     /// "dist_lst_dist" transom action. While m_dist_defaults_is_running is set, it returns before
     /// writing config or running the action.
     /// </summary>
     void dgv_dist_lst_dist2_RowEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
     {
       if (m_dist_defaults_is_running)
         return;
       // The grid index is reversed before it is stored, so the bottom grid row is stored as 0.
       // For example, with RowCount 5, entering row 0 stores 4 and entering row 4 stores 0. The
       // sender is cast to CplDataGridView, so this handler only works on that control type.
       int index = ((SolriNia.Controls.CplDataGridView)sender).RowCount - 1 - e.RowIndex;
       Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, new int[] { index });
 
       // m_dist_lst_is_running is true only for the length of the transom action. Code reached
       // from that action can therefore see that the call came from a row change in the list. The
       // flag is cleared once the action returns.
       m_dist_lst_is_running = true;
       ath_front_transom_action("dist_lst_dist");
       m_dist_lst_is_running = false;
     }
 
     /// <summary>
     /// Runs after any cell edit in the grid, whatever its column, and leaves the grid's values for
     /// the "dist_dist" transom action to read.
     /// </summary>
     void dgv_dist_lst_dist2_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
     {
       ath_front_transom_action("dist_dist");
     }
 
     /// <summary>
     /// Uses the grid's current cell rather than the event's column. Only a double click whose
     /// current column index is 2 runs the lock action; other columns do nothing.
     /// </summary>
     void dgv_dist_lst_dist2_CellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
     {
       int c = dgv_dist_lst_dist2.CurrentCellAddress.X;
       if (c == 2)
       {
         // m_trigger is set before the shared "is_lock" action runs, so that action carries the
         // source of the request. The double click sets it to "DBL_CLICK" and the context menu
         // item sets it to "CONTEXT_MENU".
         m_trigger = "DBL_CLICK";
         ath_front_transom_action("is_lock");
       }
     }
 
     void context_dist2_is_lock_Click(object sender, System.EventArgs e)
     {
       m_trigger = "CONTEXT_MENU";
       ath_front_transom_action("is_lock");
     }
 
     /// <summary>
     /// The four context-menu items below each map straight to one transom action key, with no
     /// state set beforehand.
     /// </summary>
     void context_dist2_dist_pick_Click(object sender, System.EventArgs e)
     {
       ath_front_transom_action("dist_pick_dist");
     }
 
     void context_dist2_axis_add_Click(object sender, System.EventArgs e)
     {
       ath_front_transom_action("axis_add_dist");
     }
 
     void context_dist2_equal_all_Click(object sender, System.EventArgs e)
     {
       ath_front_transom_action("equal_all_dist");
     }
 
     void context_dist2_unlock_all_Click(object sender, System.EventArgs e)
     {
       ath_front_transom_action("unlock_all");
     }
 
     /// <summary>
     /// The popup's button sends "field_mode", while its check box sends "is_field". The same
     /// pairing holds for the Check7 popup (knewall) and the Check6 popup (headwall).
     /// </summary>
     void athModalPopup_Check5_InternalButton_Click(object sender, System.EventArgs e)
     {
       ath_front_field_action("field_mode");
     }
 
     void athModalPopup_Check5_InternalCheckBox_Clicked(object sender, System.EventArgs e)
     {
       ath_front_field_action("is_field");
     }
 
     /// <summary>
     /// Validating is raised every time focus leaves the box, even when nothing was typed. The
     /// Modified check runs the action only after an edit. e.Cancel is never set, so focus always
     /// moves on.
     /// </summary>
     void tb_hor_field_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_field_action("hor_field");
     }
 
     void tb_ver_field_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_field_action("ver_field");
     }
 
     /// <summary>
     /// Every check-box change, whether made by the user or by code, runs the matching field
     /// action. No guard flag is checked in this file.
     /// </summary>
     void chk_is_head_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_field_action("is_head");
     }
 
     void chk_is_sill_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_field_action("is_sill");
     }
 
     void chk_is_extend_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_field_action("is_extend");
     }
 
     void chk_is_extend_full_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_field_action("is_extend_full");
     }
 
     void chk_is_transom_cont_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_field_action("is_transom_cont");
     }
 
     void chk_is_infill_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_field_action("is_infill");
     }
 
     /// <summary>
     /// "infill_txt" is sent both when the list selection changes and when the box is validated. A
     /// typed value that matches no list entry still reaches the action, and a single change can
     /// run the action twice.
     /// </summary>
     void cb_infill_txt_SelectedIndexChanged(object sender, System.EventArgs e)
     {
       ath_front_field_action("infill_txt");
     }
 
     void cb_infill_txt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       ath_front_field_action("infill_txt");
     }
 
     /// <summary>
     /// Return is marked handled and turned into a Tab keystroke. Focus then moves to the next
     /// control, which raises Validating and so runs the "infill_txt" action.
     /// </summary>
     void cb_infill_txt_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
     {
       if (e.KeyCode == Keys.Return)
       {
         e.Handled = true;
         SendKeys.Send("\t");
       }
     }
 
     void chk_is_frame_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_field_action("is_frame");
     }
 
     void btn_frame_edit_Click(object sender, System.EventArgs e)
     {
       ath_front_field_action("frame_edit");
     }
 
     void btn_multiple_Click(object sender, System.EventArgs e)
     {
       ath_front_field_action("multiple");
     }
 
     /// <summary>
     /// Sends "rem". The knewall and headwall remove buttons send the same key, so the field action
     /// cannot tell the three buttons apart by key alone.
     /// </summary>
     void btn_rem_field_Click(object sender, System.EventArgs e)
     {
       ath_front_field_action("rem");
     }
 
     void btn_rem_group_Click(object sender, System.EventArgs e)
     {
       ath_front_field_action("rem_group");
     }
 
     void athModalPopup_Check7_InternalButton_Click(object sender, System.EventArgs e)
     {
       ath_front_field_action("knewall_mode");
     }
 
     void athModalPopup_Check7_InternalCheckBox_Clicked(object sender, System.EventArgs e)
     {
       ath_front_field_action("is_knewall");
     }
 
     void tb_hor_knewall_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_field_action("hor_knewall");
     }
 
     void tb_ver_knewall_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_field_action("ver_knewall");
     }
 
     void btn_rem_knewall_Click(object sender, System.EventArgs e)
     {
       ath_front_field_action("rem");
     }
 
     void athModalPopup_Check6_InternalButton_Click(object sender, System.EventArgs e)
     {
       ath_front_field_action("headwall_mode");
     }
 
     void athModalPopup_Check6_InternalCheckBox_Clicked(object sender, System.EventArgs e)
     {
       ath_front_field_action("is_headwall");
     }
 
     void tb_hor_headwall_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_field_action("hor_headwall");
     }
 
     void tb_ver_headwall_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_field_action("ver_headwall");
     }
 
     void btn_rem_headwall_Click(object sender, System.EventArgs e)
     {
       ath_front_field_action("rem");
     }
 
     /// <summary>
     /// The dx box sends the key "clamp", not a key named after the control.
     /// </summary>
     void tb_dx_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_setting_action0("clamp");
     }
 
     void tb_cover_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_setting_action0("cover");
     }
 
     /// <summary>
     /// The check boxes and popup buttons below go through ath_front_setting_action0. Each popup
     /// button sends its section name: "calc", "draw", "dim" or "ldr".
     /// </summary>
     void chk_is_ssglazing_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_action0("is_ssglazing");
     }
 
     void athModalPopup6_InternalButton_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_action0("calc");
     }
 
     void athModalPopup3_InternalButton_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_action0("draw");
     }
 
     void athModalPopup_Check4_InternalButton_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_action0("dim");
     }
 
     void athModalPopup_Check3_InternalButton_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_action0("ldr");
     }
 
     /// <summary>
     /// These radio buttons use Click instead of CheckedChanged. A Click is raised for a user click
     /// but not when code sets Checked, so only the clicked button sends a key.
     /// </summary>
     void radio_is_mullion_dlo_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_calc_action("is_mullion_dlo");
     }
 
     void radio_is_mullion_dist_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_calc_action("is_mullion_dist");
     }
 
     void radio_is_transom_dlo_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_calc_action("is_transom_dlo");
     }
 
     void radio_is_transom_dist_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_calc_action("is_transom_dist");
     }
 
     void chk_is_axis_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_draw_action("is_axis");
     }
 
     void chk_is_profil_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_draw_action("is_profil");
     }
 
     void chk_is_field_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_draw_action("is_field");
     }
 
     void chk_is_symbol_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_draw_action("is_symbol");
     }
 
     void chk_is_rough_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_draw_action("is_rough");
     }
 
     void chk_is_profil_hide_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_draw_action("is_profil_hide");
     }
 
     void btn_layer_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_draw_action("layer");
     }
 
     /// <summary>
     /// Sends "transom_type" each time the selected index changes. This includes changes made by
     /// code while the control is being filled.
     /// </summary>
     void gb_transom_type2_SelectedIndexChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_draw_action("transom_type");
     }
 
     void chk_transom_equal2_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_draw_action("transom_equal");
     }
 
     void tb_transom_splice2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_setting_draw_action("transom_splice");
     }
 
     void cb_mullion_type2_SelectedIndexChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_draw_action("mullion_type");
     }
 
     void chk_mullion_equal2_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_draw_action("mullion_equal");
     }
 
     void tb_mullion_splice2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_setting_draw_action("mullion_splice");
     }
 
     /// <summary>
     /// The Check4 popup's check box sends "is_dim" to ath_front_setting_action0, not to the dim
     /// action. Check3 below sends "is_ldr" the same way.
     /// </summary>
     void athModalPopup_Check4_InternalCheckBox_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_action0("is_dim");
     }
 
     /// <summary>
     /// Each dimension kind has a check box, a style check box, a style list and a suffix box. They
     /// send "dim_", "is_style_", "style_" and "suff_" keys with the same suffix.
     /// </summary>
     void chk_dim_axis_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("dim_axis");
     }
 
     void chk_is_style_axis_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("is_style_axis");
     }
 
     void cb_style_axis_SelectedIndexChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("style_axis");
     }
 
     void chk_dim_width_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("dim_width");
     }
 
     void chk_is_style_width_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("is_style_width");
     }
 
     void cb_style_width_SelectedIndexChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("style_width");
     }
 
     void chk_dim_dlo_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("dim_dlo");
     }
 
     void chk_is_style_dlo_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("is_style_dlo");
     }
 
     void cb_style_dlo_SelectedIndexChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("style_dlo");
     }
 
     /// <summary>
     /// Suffix boxes forward only after an edit, following the same Modified rule as the other text
     /// boxes.
     /// </summary>
     void tb_suff_axis_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_setting_dim_action("suff_axis");
     }
 
     void tb_suff_width_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_setting_dim_action("suff_width");
     }
 
     void tb_suff_dlo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_setting_dim_action("suff_dlo");
     }
 
     void chk_dim_ro_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("dim_ro");
     }
 
     void chk_is_style_ro_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("is_style_ro");
     }
 
     void cb_style_ro_SelectedIndexChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("style_ro");
     }
 
     void tb_suff_ro_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_setting_dim_action("suff_ro");
     }
 
     void chk_dim_frame_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("dim_frame");
     }
 
     void chk_is_style_frame_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("is_style_frame");
     }
 
     void cb_style_frame_SelectedIndexChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("style_frame");
     }
 
     void tb_suff_frame_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_setting_dim_action("suff_frame");
     }
 
     void chk_dim_axro_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("dim_axro");
     }
 
     void chk_is_style_axro_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("is_style_axro");
     }
 
     void cb_style_axro_SelectedIndexChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("style_axro");
     }
 
     void tb_suff_axro_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_setting_dim_action("suff_axro");
     }
 
     /// <summary>
     /// Sends "dim_prop" to the dim setting action.
     /// </summary>
     void btn_dim_prop_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_dim_action("dim_prop");
     }
 
     void athModalPopup_Check3_InternalCheckBox_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_action0("is_ldr");
     }
 
     /// <summary>
     /// The leader settings use the same patterns: Validating with a Modified check for text, Click
     /// for radio buttons and CheckedChanged for check boxes.
     /// </summary>
     void tb_tag_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_setting_ldr_action("tag");
     }
 
     void radio_infill_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_ldr_action("infill");
     }
 
     void radio_elev_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_ldr_action("elev");
     }
 
     void chk_ldr_panel_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_ldr_action("ldr_panel");
     }
 
     void chk_ldr_splice_CheckedChanged(object sender, System.EventArgs e)
     {
       ath_front_setting_ldr_action("ldr_splice");
     }
 
     void btn_ldr_panel_edit_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_ldr_action("ldr_panel_edit");
     }
 
     void btn_ldr_splice_edit_Click(object sender, System.EventArgs e)
     {
       ath_front_setting_ldr_action("ldr_splice_edit");
     }
 
     /// <summary>
     /// Admin buttons and boxes send their keys to ath_front_admin_action. The label and order
     /// boxes forward only when Modified is set.
     /// </summary>
     void btn_restore_Click(object sender, System.EventArgs e)
     {
       ath_front_admin_action("restore");
     }
 
     void btn_save_Click(object sender, System.EventArgs e)
     {
       ath_front_admin_action("save");
     }
 
     void btn_object_Click(object sender, System.EventArgs e)
     {
       ath_front_admin_action("object");
     }
 
     void btn_preset_Click(object sender, System.EventArgs e)
     {
       ath_front_admin_action("preset");
     }
 
     void btn_preset_rem_Click(object sender, System.EventArgs e)
     {
       ath_front_admin_action("preset_rem");
     }
 
     void btn_reset_Click(object sender, System.EventArgs e)
     {
       ath_front_admin_action("reset");
     }
 
     void cb_country_SelectedIndexChanged(object sender, System.EventArgs e)
     {
       ath_front_admin_action("country");
     }
 
     void btn_label_edit_Click(object sender, System.EventArgs e)
     {
       ath_front_admin_action("label_edit");
     }
 
     void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_admin_action("label");
     }
 
     void tb_order_Validating(object sender, System.ComponentModel.CancelEventArgs e)
     {
       if(((SolriNia.Controls.cplTextBox)sender).Modified)
         ath_front_admin_action("order");
     }
 
     void txtgen_btn_Click(object sender, System.EventArgs e)
     {
       ath_front_admin_action("txtgen");
     }
 
     /// <summary>
     /// Opens the "FRONT" object's record for read and write only when Main.editObj finds the
     /// object. Otherwise the freshly built pointer is used and then closed at the end. MAIN_MODE
     /// is read before MODE is overwritten, because the main branch uses it to reopen the saved
     /// sub-mode.
     /// </summary>
     void TabCtrl_SelectedIndexChanged(object sender, System.EventArgs e)
     {
       Ename enObj = new Ename();
       DtaFilePointer fpObj = new DtaFilePointer();
       if(Main.editObj(ref enObj, "FRONT"))
         fpObj = DtaFilePointer.open(DtaType.XRECORD, DtaFilePointer.kReadWrite, enObj);
 
       string mode = "";
       Main.cfgGet(new object[] { "*FRONT*", "MAIN_MODE" }, ref mode);
       string tabMode = "";
       Main.cfgGet(new object[] { "*FRONT*", "MODE" }, ref tabMode);
 
       // Saves the new tab index in m_lastSel before any branch runs.
       m_lastSel = TabCtrl.SelectedIndex;
 
       // Each branch writes the tab's name as MODE, refreshes the header through
       // ath_front_defaults0, fills the tab's controls and ends with zoomExtents on the image.
       if(TabCtrl.SelectedTab == tab_main)
       {
         Main.cfgSet(new object[] { "*FRONT*", "MODE" }, "MAIN");
 
         ath_front_defaults0();
         ath_front_main_defaults0();
         // An empty MAIN_MODE means no popup is open, so the record is drawn into the image
         // instead. For example, a stored "DIV" loads the div defaults and expands athModalPopup1.
         // A value not listed here does neither, and only the zoom follows.
         if(mode == "")
           cpl_dcl_image_front1(fpObj, Main.cfgGet("*FRONT*"));
         else if(mode == "ROUGH")
         {
           ath_front_main_rough_defaults();
           athModalPopup2.Expand();
         }
         else if(mode == "DIV")
         {
           ath_front_main_div_defaults();
           athModalPopup1.Expand();
         }
         else if(mode == "GAP")
         {
           ath_front_main_gap_defaults();
           athModalPopup_Check1.Expand();
         }
         else if(mode == "RECEPTOR")
         {
           ath_front_main_receptor_defaults();
           athModalPopup_Check8.Expand();
         }
         else if(mode == "SPLICE")
         {
           ath_front_main_splice_defaults();
           athModalPopup_Check2.Expand();
         }
         displayImage1.zoomExtents();
       }
       else if(TabCtrl.SelectedTab == tab_mullion)
       {
         Main.cfgSet(new object[] { "*FRONT*", "MODE" }, "MULLION");
 
         ath_front_defaults0();
         ath_front_mullion_defaults();
         displayImage1.zoomExtents();
       }
       else if(TabCtrl.SelectedTab == tab_transom)
       {
         Main.cfgSet(new object[] { "*FRONT*", "MODE" }, "TRANSOM");
 
         ath_front_defaults0();
         ath_front_transom_defaults();
         displayImage1.zoomExtents();
       }
       else if(TabCtrl.SelectedTab == tab_field)
       {
         // The field tab reads its sub-mode from FIELD_CLASS. An empty value draws the image,
         // while "FIELD", "KNEWALL" or "HEADWALL" expands the matching popup.
         Main.cfgSet(new object[] { "*FRONT*", "MODE" }, "FIELD");
 
         ath_front_defaults0();
         ath_front_field_defaults();
         string mode2 = "";
         Main.cfgGet(new object[] { "*FRONT*", "FIELD_CLASS" }, ref mode2);
         if(mode2 == "")
           cpl_dcl_image_front1(fpObj, Main.cfgGet("*FRONT*"));
         else if(mode2 == "FIELD")
         {
           ath_front_field_defaults();
           athModalPopup_Check5.Expand();
         }
         else if(mode2 == "KNEWALL")
         {
           ath_front_field_defaults();
           athModalPopup_Check7.Expand();
         }
         else if(mode2 == "HEADWALL")
         {
           ath_front_field_defaults();
           athModalPopup_Check6.Expand();
         }
         displayImage1.zoomExtents();
       }
       else if(TabCtrl.SelectedTab == tab_setting)
       {
         // The setting tab reads SETTING_MODE. An empty value draws the image, and "CALC", "DRAW",
         // "DIM" or "LDR" loads that section's defaults and expands its popup.
         Main.cfgSet(new object[] { "*FRONT*", "MODE" }, "SETTING");
 
         ath_front_defaults0();
         ath_front_setting_defaults0();
         string mode2 = "";
         Main.cfgGet(new object[] { "*FRONT*", "SETTING_MODE" }, ref mode2);
         if(mode2 == "")
           cpl_dcl_image_front1(fpObj, Main.cfgGet("*FRONT*"));
         else if(mode2 == "CALC")
         {
           ath_front_setting_calc_defaults();
           athModalPopup6.Expand();
         }
         else if(mode2 == "DRAW")
         {
           ath_front_setting_draw_defaults();
           athModalPopup3.Expand();
         }
         else if(mode2 == "DIM")
         {
           ath_front_setting_dim_defaults();
           athModalPopup_Check4.Expand();
         }
         else if(mode2 == "LDR")
         {
           ath_front_setting_ldr_defaults();
           athModalPopup_Check3.Expand();
         }
         displayImage1.zoomExtents();
       }
       else if(TabCtrl.SelectedTab == tab_admin)
       {
         Main.cfgSet(new object[] { "*FRONT*", "MODE" }, "ADMIN");
 
         ath_front_defaults0();
         ath_front_admin_defaults();
         displayImage1.zoomExtents();
       }
 
       // The pointer is closed on every path, whichever tab was selected and whether or not it was
       // opened.
       DtaFilePointer.close(ref fpObj);
     }
 
     /// <summary>
     /// Shows the object's label header in lbl_obj_label. m_defaults_is_running is true for the
     /// length of the update, so ath_front_main_action0 ignores any call made in that time.
     /// </summary>
     void ath_front_defaults0()
     {
       m_defaults_is_running = true;
 
       Ename enObj = new Ename();
       DtaFilePointer fpObj = new DtaFilePointer();
       if(Main.editObj(ref enObj, "FRONT"))
         fpObj = DtaFilePointer.open(DtaType.XRECORD, DtaFilePointer.kReadWrite, enObj);
 
       // Builds the header from whatever fpObj.get("") returns. When no object was found, that is
       // the result from the unopened pointer.
       lbl_obj_label.Text = Main.objLabelHeader(fpObj.get(""));
 
       DtaFilePointer.close(ref fpObj);
 
       m_defaults_is_running = false;
     }
 
     /// <summary>
     /// Handles main-tab keys. A section key toggles MAIN_MODE: for example, "gap" while MAIN_MODE
     /// is "GAP" stores null, and "gap" in any other mode stores "GAP". The header, main defaults
     /// and section defaults are then reloaded. The "is_" keys change values in the record as well.
     /// Calls made while defaults are loading return at once.
     /// </summary>
     void ath_front_main_action0(string key)
     {
       if(m_defaults_is_running)
         return;
 
       Ename enObj = new Ename();
       DtaFilePointer fpObj = new DtaFilePointer();
       if(Main.editObj(ref enObj, "FRONT"))
         fpObj = DtaFilePointer.open(DtaType.XRECORD, DtaFilePointer.kReadWrite, enObj);
 
       // Reads the mode once, at entry. The branches below compare against this value, not against
       // anything they have just written.
       string mode = "";
       Main.cfgGet(new object[] { "*FRONT*", "MAIN_MODE" }, ref mode);
 
       if(key == "rough")
       {
         if(mode != "ROUGH")
           Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, "ROUGH");
         else
           Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, null);
 
         ath_front_defaults0();
         ath_front_main_defaults0();
         ath_front_main_rough_defaults();
       }
       else if(key == "div")
       {
         if(mode != "DIV")
           Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, "DIV");
         else
           Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, null);
 
         ath_front_defaults0();
         ath_front_main_defaults0();
         ath_front_main_div_defaults();
       }
       else if(key == "gap")
       {
         if(mode != "GAP")
           Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, "GAP");
         else
           Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, null);
 
         ath_front_defaults0();
         ath_front_main_defaults0();
         ath_front_main_gap_defaults();
       }
       else if(key == "is_gap")
       {
         // When the box is checked and the mode is not GAP, the gap popup becomes the active mode.
         // When it is checked while MAIN_MODE is already GAP, the box is cleared again instead.
         if(athModalPopup_Check1.InternalCheckBox.Checked)
         {
           if(mode != "GAP")
             Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, "GAP");
           else
           {
             athModalPopup_Check1.InternalCheckBox.Checked = false;
           }
         }
         else
         {
           // Clearing the box sets all four gap sides to 0.0 and EQUAL to 1. It leaves GAP mode
           // only if that mode was active, then recalculates the front from the changed record.
           fpObj.lobjSet(new object[] { "GAP", "HEAD" }, 0.0);
           fpObj.lobjSet(new object[] { "GAP", "SILL" }, 0.0);
           fpObj.lobjSet(new object[] { "GAP", "LEFT" }, 0.0);
           fpObj.lobjSet(new object[] { "GAP", "RIGHT" }, 0.0);
           fpObj.lobjSet(new object[] { "GAP", "EQUAL" }, 1);
 
           if (mode == "GAP")
             Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, null);
 
           cpl_front_recalc(fpObj);
         }
         ath_front_defaults0();
         ath_front_main_defaults0();
         ath_front_main_gap_defaults();
       }
       else if(key == "receptor")
       {
         if(mode != "RECEPTOR")
           Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, "RECEPTOR");
         else
           Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, null);
 
         ath_front_defaults0();
         ath_front_main_defaults0();
         ath_front_main_receptor_defaults();
       }
       else if(key == "is_receptor")
       {
         // Reads each side's receptor NBR value as a bool. The receptor counts as present when any
         // one of the four sides is set.
         bool isHead = false;
         bool isSill = false;
         bool isLeft = false;
         bool isRight = false;
         fpObj.lobjGet(new string[] { "RECEPTOR", "HEAD", "NBR" }, ref isHead);
         fpObj.lobjGet(new string[] { "RECEPTOR", "SILL", "NBR" }, ref isSill);
         fpObj.lobjGet(new string[] { "RECEPTOR", "LEFT", "NBR" }, ref isLeft);
         fpObj.lobjGet(new string[] { "RECEPTOR", "RIGHT", "NBR" }, ref isRight);
 
         bool isReceptor = isHead || isSill || isLeft || isRight;
         // Acts only when the box disagrees with the stored state, so a check change that already
         // matches the record changes nothing. The defaults reload below also runs only inside
         // this branch, unlike the other keys.
         if(isReceptor != athModalPopup_Check8.InternalCheckBox.Checked)
         {
           if(athModalPopup_Check8.InternalCheckBox.Checked)
           {
             if(mode != "RECEPTOR")
               Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, "RECEPTOR");
             else
             {
               athModalPopup_Check8.InternalCheckBox.Checked = false;
             }
           }
           else
           {
             // On removal, all four extension values are set to 0.0 and passed to
             // cpl_front_chk_receptor with false. Only after that call are the four NBR values
             // reset to 0.
             CplMap<string, double> extsMap = new CplMap<string, double>();
             extsMap["HEAD"] = extsMap["SILL"] = extsMap["LEFT"] = extsMap["RIGHT"] = 0.0;
             cpl_front_chk_receptor(fpObj, extsMap, false);
 
             fpObj.lobjSet(new object[] { "RECEPTOR", "HEAD", "NBR" }, 0);
             fpObj.lobjSet(new object[] { "RECEPTOR", "SILL", "NBR" }, 0);
             fpObj.lobjSet(new object[] { "RECEPTOR", "LEFT", "NBR" }, 0);
             fpObj.lobjSet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, 0);
 
             if(mode == "RECEPTOR")
               Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, null);
           }
           ath_front_defaults0();
           ath_front_main_defaults0();
           ath_front_main_receptor_defaults();
         }
       }
       else if(key == "splice")
       {
         if(mode != "SPLICE")
           Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, "SPLICE");
         else
           Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, null);
 
         ath_front_defaults0();
         ath_front_main_defaults0();
         ath_front_main_splice_defaults();
       }
       else if(key == "is_splice")
       {
         // Mirrors "is_gap": checking opens SPLICE mode, or clears the box again if SPLICE is
         // already the mode.
         if(athModalPopup_Check2.InternalCheckBox.Checked)
         {
           if(mode != "SPLICE")
             Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, "SPLICE");
           else
             athModalPopup_Check2.InternalCheckBox.Checked = false;
         }
         else
         {
           // Unchecking clears the HOR, HEAD and SILL splice values both in "*FRONT*" config and
           // under ROUGH SPLICE in the record. No recalculation is called, unlike the gap removal.
           Main.cfgSet(new object[] { "*FRONT*", "SPLICE", "HOR" }, null);
           Main.cfgSet(new object[] { "*FRONT*", "SPLICE", "HEAD" }, null);
           Main.cfgSet(new object[] { "*FRONT*", "SPLICE", "SILL" }, null);
 
           fpObj.lobjSet(new object[] { "ROUGH", "SPLICE", "HOR" }, null);
           fpObj.lobjSet(new object[] { "ROUGH", "SPLICE", "HEAD" }, null);
           fpObj.lobjSet(new object[] { "ROUGH", "SPLICE", "SILL" }, null);
 
           if(mode == "SPLICE")
             Main.cfgSet(new object[] { "*FRONT*", "MAIN_MODE" }, null);
         }
         ath_front_defaults0();
         ath_front_main_defaults0();
         ath_front_main_splice_defaults();
       }
 
       // The pointer opened at entry is closed after every key, including keys that match no
       // branch.
       DtaFilePointer.close(ref fpObj);
     }
   }
 }
