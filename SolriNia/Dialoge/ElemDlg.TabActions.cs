/*
 * Routes the element dialog's control events to string-keyed action methods, and implements the
 * tab-switch, layer, tab-enabling and main-tab actions. Events from each tab go to their own
 * dispatcher (param, profile, axis, admin), which receives a short key naming the control. All
 * actions work on the "*ELEM*" config item through Main.cfgGet/cfgSet, and they change it before
 * calling the matching *_defaults method to refill the controls. m_defaults_is_running is set
 * while ath_elem_defaults0 runs, and the action methods shown here return at once while it is
 * true, so filling controls does not start actions again.
 */
using System;
using System.Windows.Forms;

using Cpl_Net; using LanlaVo;
using SolriNia.Basics; using SolriNia.Controls; using SolriNia.Dialoge;
using cplctr=SolriNia.Controls;
namespace SolriNia.Dialoge
	{
	public partial class ElemDlg : CplForm
		{
		   /// <summary>
		   /// Forwards only when the text box reports Modified, so leaving a field without editing
		   /// it does not run the action.
		   /// </summary>
		   private void tb_b1_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_param_action("b1"); }
		   private void tb_b2_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_param_action("b2"); }
		   private void tb_b3_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_param_action("b3"); }
		   private void tb_b4_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_param_action("b4"); }
		   private void tb_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_param_action("vt"); }
		   private void tb_fb0_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_param_action("fb0"); }
		   private void chk_fb_var_CheckedChanged(object sender, EventArgs e) { ath_elem_param_action("fb_var"); }
		   private void tb_fb1_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_param_action("fb1"); }
		   private void tb_fb2_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_param_action("fb2"); }
		   private void tb_fb3_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_param_action("fb3"); }
		   private void tb_fb4_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_param_action("fb4"); }
		   /// <summary>
		   /// The m_action_is_running check stops a selection change made while an action runs from
		   /// starting another "cogenial" action inside it.
		   /// </summary>
		   private void lb_cogenial_SelectedIndexChanged(object sender, EventArgs e) { if(!m_action_is_running) ath_elem_param_action("cogenial"); }
		   private void btn_take_Click(object sender, EventArgs e) { ath_elem_param_action("take"); }

		   /// <summary>
		   /// The popup's internal button opens a profile section through ath_elem_profile_action0,
		   /// with a key naming the section (frame, sash or infill).
		   /// </summary>
		   private void athModalPopup1_InternalButton_Click(object sender, EventArgs e) { ath_elem_profile_action0("profile_frame"); }
		   /// <summary>
		   /// Unlike the parameter boxes, the frame, sash and infill profile boxes forward on every
		   /// Validating without checking Modified.
		   /// </summary>
		   private void tb_frame_sash_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_frame_action("sash"); }
		   private void tb_frame_bottom_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_frame_action("bottom"); }
		   private void tb_frame_door_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_frame_action("door"); }
		   private void tb_frame_fix_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_frame_action("fix"); }
		   private void tb_frame_bar_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_frame_action("bar"); }
		   private void chk_is_fixing_CheckedChanged(object sender, EventArgs e) { ath_elem_profile_frame_action("is_fixing"); }
		   private void chk_sill_fixing_CheckedChanged(object sender, EventArgs e) { ath_elem_profile_frame_action("sill_fixing"); }
		   private void tb_frame_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_frame_action("thick"); }
		   private void tb_frame_width_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_frame_action("width"); }
		   private void tb_frame_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_frame_action("vt"); }
		   private void athModalPopup2_InternalButton_Click(object sender, EventArgs e) { ath_elem_profile_action0("profile_sash"); }
		   private void tb_sash_frame_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_sash_action("frame"); }
		   private void tb_sash_bottom_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_sash_action("bottom"); }
		   private void tb_sash_door_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_sash_action("door"); }
		   private void tb_sash_fix_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_sash_action("fix"); }
		   private void tb_sash_bar_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_sash_action("bar"); }
		   private void athModalPopup3_InternalButton_Click(object sender, EventArgs e) { ath_elem_profile_action0("profile_infill"); }
		   private void tb_infill_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_infill_action("thick"); }
		   private void tb_infill_inset_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_infill_action("inset"); }
		   private void tb_infill_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_profile_infill_action("vt"); }

		   /// <summary>
		   /// Axis tab controls. The "_2" boxes further down send the same b0, depth and vt keys
		   /// that the axis dispatcher expects.
		   /// </summary>
		   private void lb_ax_lst_SelectedIndexChanged(object sender, EventArgs e) { ath_elem_axis_action("ax_lst"); }
		   private void chk_colin_equal_CheckedChanged(object sender, EventArgs e) { ath_elem_axis_action("colin_equal"); }
		   private void radio_div_mod_Click(object sender, EventArgs e) { ath_elem_axis_action("div_mod"); }
		   private void radio_is_dlo_Click(object sender, EventArgs e) { ath_elem_axis_action("is_dlo"); }
		   private void tb_rel_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_axis_action("rel"); }
		   private void tb_abs_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_axis_action("abs"); }
		   private void tb_offset_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_axis_action("offset"); }
		   private void chk_all_equal_CheckedChanged(object sender, EventArgs e) { ath_elem_axis_action("all_equal"); }
		   private void tb_b0_2_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_axis_action("b0"); }
		   private void tb_depth_2_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_axis_action("depth"); }
		   private void tb_vt_2_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_axis_action("vt"); }

		   /// <summary>
		   /// Admin tab controls. The order box forwards on every Validating, while the label box
		   /// forwards only when modified.
		   /// </summary>
		   private void btn_restore_Click(object sender, EventArgs e) { ath_elem_admin_action("restore"); }
		   private void btn_save_Click(object sender, EventArgs e) { ath_elem_admin_action("save"); }
		   private void btn_object_Click(object sender, EventArgs e) { ath_elem_admin_action("object"); }
		   private void btn_preset_Click(object sender, EventArgs e) { ath_elem_admin_action("preset"); }
		   private void btn_preset_rem_Click(object sender, EventArgs e) { ath_elem_admin_action("preset_rem"); }
		   private void btn_reset_Click(object sender, EventArgs e) { ath_elem_admin_action("reset"); }
		   private void cb_country_SelectedIndexChanged(object sender, EventArgs e) { ath_elem_admin_action("country"); }
		   private void btn_label_edit_Click(object sender, EventArgs e) { ath_elem_admin_action("label_edit"); }
		   private void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if(((cplTextBox)sender).Modified) ath_elem_admin_action("label"); }
		   private void tb_order_Validating(object sender, System.ComponentModel.CancelEventArgs e) { ath_elem_admin_action("order"); }
		   private void txtgen_btn_Click(object sender, EventArgs e) { ath_elem_admin_action("txtgen"); }

		   /// <summary>
		   /// Handles actions that are not tied to one tab: "tab_change" records the new tab in
		   /// MODE and refreshes it, and "layer" opens the layer dialog and then refreshes whatever
		   /// MODE was stored.
		   /// </summary>
		   void ath_elem_action0(string key)
			{
			// Ignored while ath_elem_defaults0 is filling controls.
			if(m_defaults_is_running) return;
			DataItem curr_cfg = Main.cfgGet("*ELEM*");
			// An empty DataItem stands in for a missing config, so the gets below leave their
			// defaults in place (mode "", stack empty).
			if(curr_cfg==null) curr_cfg = new DataItem();
			// MODE is read before any tab_change write, so the layer branch uses the mode stored
			// when the call began.
			string mode = ""; curr_cfg.get("MODE",ref mode);
			if(key=="tab_change")
				{
				// Each tab branch writes MODE first and calls ath_elem_defaults0 before its own
				// defaults, so tab enable states are already current when the tab fills.
				if(TabCtrl.SelectedTab==tab_main) { Main.cfgSet(new object[] {"*ELEM*","MODE"},"MAIN"); ath_elem_defaults0(); ath_elem_main_defaults(); }
				else if(TabCtrl.SelectedTab==tab_axis) { Main.cfgSet(new object[] {"*ELEM*","MODE"},"AXIS"); ath_elem_defaults0(); ath_elem_axis_defaults0(); ath_elem_axis_defaults(); }
				else if(TabCtrl.SelectedTab==tab_profile) 
					{ Main.cfgSet(new object[] {"*ELEM*","MODE"},"PROFILE"); ath_elem_defaults0(); ath_elem_profile_defaults0();
					// The profile tab also fills one sub-section chosen by PR_MODE. Any other
					// value, including "", fills only the shared profile defaults.
					string pr_mode = ""; Main.cfgGet(new object[] {"*ELEM*","PR_MODE"},ref pr_mode);
					if(pr_mode=="FRAME") ath_elem_profile_frame_defaults();
					else if(pr_mode=="SASH") ath_elem_profile_sash_defaults();
					else if(pr_mode=="INFILL") ath_elem_profile_infill_defaults();
					}
				else if(TabCtrl.SelectedTab==tab_param) { Main.cfgSet(new object[] {"*ELEM*","MODE"},"PARAM"); ath_elem_defaults0(); ath_elem_param_defaults0(); ath_elem_param_defaults(); }
				else if(TabCtrl.SelectedTab==tab_admin) { Main.cfgSet(new object[] {"*ELEM*","MODE"},"ADMIN"); ath_elem_defaults0(); ath_elem_admin_defaults(); }
				// Fits the preview to the drawing after any tab switch.
				displayImage1.zoomExtents();
				}
			else if(key=="layer")
				{
				// The config is opened read-write for the layer dialog, and the using block
				// disposes the pointer once the dialog and the refresh finish.
				using(DtaFilePointer fp = DtaFilePointer.open(DtaType.kConfig,DtaFilePointer.kReadWrite,"*ELEM*"))
					{
					// Refreshes only when openDlg returns true.
					if(btn_layer.openDlg("ELEM",fp))
						{
						if(mode=="MAIN") ath_elem_main_defaults();
						else if(mode=="ADMIN") ath_elem_admin_defaults();
						else if(mode=="PARAM") ath_elem_param_defaults();
						else if(mode=="AXIS") ath_elem_axis_defaults();
						else if(mode=="")
							{
							// With no mode stored, the image is redrawn directly, using the same
							// stack-to-field lookup as ath_elem_defaults0.
							string[] stack = new string[0]; curr_cfg.get("STACK",ref stack);
							DataKey tree_key = new DataKey(); tree_key.set("TREE");
							DataItem tree_cfg = null; if(curr_cfg!=null) tree_cfg=curr_cfg.get(tree_key);
							CplMap_Unsorted<string[],string> tf_map = cpl_elem_tree_obj(tree_cfg,new string[0],new CplMap_Unsorted<string[],string>());
							string sel_field = ""; int sf_ind = tf_map.IndexOfKey(stack); if(sf_ind!=-1) sel_field = tf_map.Values[sf_ind];
							// When MARK is set, ACT carries the stack so the image marks it. In
							// both branches FIELD is added only when the stack maps to no field.
							int? mark = null; Main.cfgGet(new object[] {"*ELEM*","MARK"},ref mark);
							if(mark.HasValue) { DataItem data=new DataItem(); data.set("ACT",stack);
								if(sel_field=="") data.set("FIELD",stack);
								cpl_dcl_image_elem(Main.cfgGet("*ELEM*"),data); }
							else { DataItem data=new DataItem();
								if(sel_field=="") data.set("FIELD",stack);
								cpl_dcl_image_elem(Main.cfgGet("*ELEM*"),data); }
							}
						}
					}
				}
			}

		   /// <summary>
		   /// Enables the parameter and axis tabs for the currently selected field, using the
		   /// *ATH_ELEM* catalogue entry under "ELEVATION" and the field's object name.
		   /// </summary>
		   void ath_elem_defaults0()
			{
			// Set before any control is touched, so actions raised while refilling are skipped. It
			// is cleared at the end.
			m_defaults_is_running = true;
			string key_orig = "ELEVATION";
			DataItem curr_cfg = Main.cfgGet("*ELEM*");
			if(curr_cfg==null) curr_cfg = new DataItem();
			DataKey tree_key = new DataKey(); tree_key.set("TREE");
			DataItem tree_cfg = null; if(curr_cfg!=null) tree_cfg=curr_cfg.get(tree_key);
			string[] stack = new string[0]; curr_cfg.get("STACK",ref stack);
			// tf_map pairs tree paths with field names. sel_field stays "" when the current stack
			// is not a key in it.
			CplMap_Unsorted<string[],string> tf_map = cpl_elem_tree_obj(tree_cfg,new string[0],new CplMap_Unsorted<string[],string>());
			string sel_field = ""; int sf_ind = tf_map.IndexOfKey(stack); if(sf_ind!=-1) sel_field = tf_map.Values[sf_ind];
			// objects is the field's OBJ entry, or "" when no field is selected.
			string objects = "";
			if(sel_field=="") objects = "";
			else curr_cfg.get(new object[] {"FIELD",sel_field,"OBJ"},ref objects);
			// The axis list comes from the catalogue first. Only when that has no keys does the
			// field's own AXIS entry in "*ELEM*" apply.
			DataItem axis_cfg = Main.cfgGet(new object[] {"*ATH_ELEM*",key_orig,objects,"AXIS"});
			object[] axis_keys = new object[0]; if(axis_cfg!=null) axis_cfg.getKeyList(ref axis_keys);
			if(axis_keys.Length==0)
				{
				axis_cfg = Main.cfgGet(new object[] {"*ELEM*","FIELD",sel_field,"AXIS"});
				axis_keys = new object[0]; if(axis_cfg!=null) axis_cfg.getKeyList(ref axis_keys);
				}
			int parm_edit = 1;
			// Editable when PARM_EDIT is absent (cfgGet returns false) or non-zero. For example, a
			// stored 0 gives false, which disables the parameter tab.
			bool is_editable = !Main.cfgGet(new object[] {"*ATH_ELEM*",key_orig,objects,"","PARM_EDIT"},ref parm_edit) || parm_edit!=0;
			tab_param.Enabled = is_editable && sel_field!="";
			// The axis tab is enabled only when at least one axis key was found.
			tab_axis.Enabled = axis_keys!=null && axis_keys.Length>0;
			m_defaults_is_running = false;
			}

		   /// <summary>
		   /// Carries out main-tab actions named by key. It first rebuilds the same view of the
		   /// config that the main defaults show (flags, lists, stack, view, selected field, choice
		   /// list), so combo indices map back to the same entries.
		   /// </summary>
		   void ath_elem_main_action(string key)
			{
			if(m_defaults_is_running) return;
			string key_orig = "ELEVATION";
			DataItem curr_cfg = Main.cfgGet("*ELEM*");
			if(curr_cfg==null) curr_cfg = new DataItem();  
			int? in_int = null, test;
			bool is_frame = false;
			// Each flag is true only when its stored value is exactly 1.
			if(curr_cfg.get("IS_FRAME", ref in_int)) { test = in_int; if(test==1) is_frame = true;} 
			bool is_field = false;
			if(curr_cfg.get("IS_FIELD", ref in_int)) { test = in_int; if(test==1) is_field = true;}
			bool is_symbol = false;
			if(curr_cfg.get("IS_SYMBOL", ref in_int)) { test = in_int; if(test==1) is_symbol = true;}
			// FRM_LST holds frame object names and FLD_LST field object names. One of them becomes
			// the choice list behind cb_field.
			string[] frm_lst = new string[0]; curr_cfg.get("FRM_LST",ref frm_lst); 
			string[] fld_lst = new string[0]; curr_cfg.get("FLD_LST",ref fld_lst);
			DataKey tree_key = new DataKey(); tree_key.set("TREE");	 
			DataItem tree_cfg = null; if(curr_cfg!=null) tree_cfg=curr_cfg.get(tree_key);  
			string[] stack = new string[0]; curr_cfg.get("STACK",ref stack);
			int? view = null; curr_cfg.get("VIEW",ref view);
			CplMap_Unsorted<string[],string> tf_map = cpl_elem_tree_obj(tree_cfg,new string[0],new CplMap_Unsorted<string[],string>());
			string sel_field = ""; int sf_ind = tf_map.IndexOfKey(stack); if(sf_ind!=-1) sel_field = tf_map.Values[sf_ind];
			string objects = "";
			// With no field selected, a blank entry is put first, so combo index 0 means "none".
			if(sel_field.Length==0) { objects = ""; fld_lst = CplArray.InsertAt(fld_lst,0,""); }
			else if(sel_field==cpl.lst_key(stack,"\\")) 
				{ curr_cfg.get(new object[] {"FIELD",sel_field,"OBJ"},ref objects);
				string objType=""; 
				Main.cfgGet(new object[] {"*ATH_ELEM*", key_orig, objects, "", "TYPE"},ref objType);
				fld_lst = (objType=="FRAME")?frm_lst:fld_lst; 
				if(objType!="FRAME") fld_lst = CplArray.InsertAt(fld_lst,0,"");
				if(CplArray.IndexOf(fld_lst,objects)==-1) fld_lst = new string[] {objects}; 
				}
			else { curr_cfg.get(new object[] {"FIELD",sel_field,"OBJ"},ref objects);
				string objType="";
				Main.cfgGet(new object[] {"*ATH_ELEM*", key_orig, objects, "", "TYPE"}, ref objType);
				fld_lst = (objType=="FRAME")?frm_lst:fld_lst;
				if(CplArray.IndexOf(fld_lst,objects)==-1) fld_lst = new string[] {objects}; 
				if(stack.Length>1 && fld_lst.Length>1) fld_lst = CplArray.InsertAt(fld_lst,0,""); 
				}
			// Variants available for the current object. The "variant" branch indexes into their
			// keys.
			DataItem variant_cfgs = cpl_elem_variants(objects);
			// Weather and room set VIEW to 0 and 1, then reset the tree from the root for that
			// view.
			if(key=="weather") { Main.cfgSet(new object[] {"*ELEM*","VIEW"},0); cpl_elem_tree_set(new string[0],0); ath_elem_main_defaults();}
				else if(key=="room") { Main.cfgSet(new object[] {"*ELEM*","VIEW"},1); cpl_elem_tree_set(new string[0],1); ath_elem_main_defaults(); }
				else if(key=="obj") { 
									  // List positions match tf_map key order, so the selected
									  // row's path is the key at the same index.
									  int? index=null; index = lb_obj.SelectedIndex;
									  string[] lb_val = new string[0];
									  lb_val = tf_map.Keys[index.Value];
									  // The stack changes only to a non-empty path that differs
									  // from the current one.
									  if(index.HasValue && lb_val.Length>0 && !CplArray.Equals(stack,lb_val))
										{ Main.cfgSet(new object[] {"*ELEM*","STACK"},lb_val); ath_elem_main_defaults(); }
									  }
					else if(key=="mark")
										{
										// Checking stores MARK=1 and redraws with ACT. Unchecking
										// clears MARK and redraws without it.
										if(chk_mark.Checked) {Main.cfgSet(new object[] {"*ELEM*","MARK"},1); DataItem data=new DataItem(); data.set("ACT",stack);
										if(sel_field=="") data.set("FIELD",stack);
										cpl_dcl_image_elem(Main.cfgGet("*ELEM*"),data);}
										else {Main.cfgSet(new object[] {"*ELEM*","MARK"},null);DataItem data = new DataItem();
											if(sel_field=="") data.set("FIELD",stack);
											cpl_dcl_image_elem(Main.cfgGet("*ELEM*"),data);}
										}
					else if(key=="is_frame") 
										{
										// A checked box passes null, an unchecked box passes 0.
										int? val = null; if(!chk_is_frame.Checked) val = 0;
										cpl_elem_field_set(stack,new string[] {"IS_FRAME"}, val);
										ath_elem_main_defaults();
										}
					else if(key=="is_symbol") 
										{
										int? val = null; if(!chk_is_symbol.Checked) val = 0;
										cpl_elem_field_set(stack, new string[] { "IS_SYMBOL" }, val);
										ath_elem_main_defaults();
										}
					else if(key=="field") 
										{ int? idx = null; idx = cb_field.SelectedIndex;
										// Maps the combo index into the same fld_lst built above.
										// A blank at index 0 gives field "".
										string field = ""; if(idx.HasValue && fld_lst!=null && fld_lst.Length>idx.Value) field = fld_lst[idx.Value];
										// Nothing changes if the choice equals the current object
										// or the selected field name.
										if(field==objects) return;
										if(sel_field==field) return;
										// Re-initializes the field at the stack with the chosen
										// object and no variant or suffix.
										cpl_elem_init_field(stack,field,"",""); 
										ath_elem_main_defaults();
										}
					else if(key=="variant") 
										{ int? idx = null; idx = cb_variant.SelectedIndex;
										// The "" key is dropped, so combo index 0 is the first
										// named variant.
										object[] varKeys = new object[0];
										if(variant_cfgs!=null) variant_cfgs.getKeyList(ref varKeys);
										varKeys = CplArray.Remove(varKeys,"");
										string variant = ""; if(idx.HasValue && varKeys.Length>idx.Value) variant=(string)varKeys[idx.Value];
										string cur_vari=""; Main.cfgGet(new object[] {"*ELEM*","FIELD",sel_field,"VARIANT"},ref cur_vari);
										// A field at the stack path is simply re-initialized. A
										// view-suffixed field, such as stack {"A","B"} in view 1
										// giving "A\B1", also re-initializes its associated
										// fields.
										if(variant!=cur_vari) {if(sel_field==cpl.lst_key(stack,"\\")) { cpl_elem_init_field(stack,objects,variant,""); ath_elem_main_defaults();}
																  else if(sel_field==cpl.lst_key(stack,"\\")+view.ToString()) 
																		  {
																		  string[] assoc_field = cpl_elem_field_view_assoc(stack,sel_field);
																		  // An associated name ends in a one-character view
																		  // suffix. For example, "A\C0" gives the path
																		  // {"A","C"} and the suffix "0".
																		  foreach(string af in assoc_field) {string af_1 = af.Substring(0,af.Length-1);
																									   string[] af_1_lst = af_1.Split("\\".ToCharArray());
																									   string var_suf = af.Substring(af.Length-1);
																									   cpl_elem_init_field(af_1_lst,objects,variant,var_suf);}
																		  cpl_elem_init_field(stack,objects,variant,view.ToString());
																		  if(view!=null) cpl_elem_tree_set(new string[0],view.Value);
																		  ath_elem_main_defaults();
																		  }
																  }
									   }
					else if(key=="fld_g") {foreach(string g in new string[]{"CUT","TL","TR","BL","BR"})cpl_elem_field_set(stack,new string[] {"CUT",g} ,"G"); ath_elem_main_defaults();}
					else if(key=="fld_h") {foreach(string h in new string[]{"CUT","TL","TR","BL","BR"})cpl_elem_field_set(stack,new string[] {"CUT",h} ,"H"); ath_elem_main_defaults();}
					else if(key=="fld_v") {foreach(string v in new string[]{"CUT","TL","TR","BL","BR"})cpl_elem_field_set(stack,new string[] {"CUT",v} ,"V"); ath_elem_main_defaults();}
					else if(key=="fld_var") {return;}
					else if(key=="fld_cut") 
											{
											// PARM is set to FIELD before ElemCutDlg opens.
											Main.cfgSet(new object[] {"*ELEM*","PARM"},"FIELD");
											ElemCutDlg tmp = new ElemCutDlg(); tmp.ShowDialog();
											// m_ret 1 keeps the dialog's edits. Otherwise the
											// "*ELEM*" item read at the start of this method is
											// written back.
											if(tmp.m_ret==1) {
																DataItem stack_field_data = cpl_elem_field_data(sel_field);
																DataKey cut_key = new DataKey(); cut_key.set("CUT");
																if(stack_field_data!=null) { DataItem cut_cfg=stack_field_data.get(cut_key);
																// Clears the combined CUT entry. If
																// cpl_elem_cut_equal reports the corner cuts equal,
																// the TL value is stored as the common CUT.
																if(cut_cfg!=null) { cut_cfg.set("CUT",null); 
																					if(cpl_elem_cut_equal(cut_cfg)) {	double tl_value = 0.0; 
																														if(stack_field_data.get(new object[] {"CUT","TL"},ref tl_value)) cpl_elem_field_set(stack,new string[] {"CUT","CUT"},tl_value);
																													}
																				  }
																		 }
																ath_elem_main_defaults();
															}
															else Main.cfgSet("*ELEM*",curr_cfg);
											}		
						else if(key=="img") 
										{
										// Converts the clicked screen point into a 3D point in the
										// preview.
										Point3d pt_3d = displayImage1.GetPoint(m_clickedPoint);
										string[] ret = new string[0];
										Vertex3ArrayEx verTmp = new Vertex3ArrayEx(); 
										// Hit-tests at the current stack first, then at its parent
										// when nothing is found and the stack is deeper than one
										// level.
										if(Main.elemCalcGet(ref verTmp)) ret = cpl_elem_img_get_field(verTmp,pt_3d,stack); 
										if(ret.Length==0) {if(stack!=null && stack.Length>1) if(Main.elemCalcGet(ref verTmp)) ret = cpl_elem_img_get_field(verTmp,pt_3d,CplArray.RemoveAt(stack,stack.Length-1));}
										// Trims the hit path until tf_map knows it. For example,
										// {"A","B","C"} becomes {"A","B"} if only that path is a
										// key. The result is stored as the stack, even if it is
										// empty.
										if(ret.Length>0) {int ind = tf_map.IndexOfKey(ret); while(ind==-1 && ret.Length>0) {ret = CplArray.RemoveAt(ret,ret.Length-1); ind = tf_map.IndexOfKey(ret);}
															Main.cfgSet(new object[] {"*ELEM*","STACK"},ret); ath_elem_main_defaults();}
										}
			}
		}
	}
