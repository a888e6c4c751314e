/*
 * Handles user edits on the axis and settings pages of an elevation element dialog. axis_action
 * works out the current element entry (sub) and the active axis. It writes the edited division
 * ratio, offset, B0 or DLO flag into _fieldData for the active axis, or for its colinear or all
 * axes, then stores AXIS and FIELD back on _elemData and refreshes through axis_defaults.
 * setting_action0 toggles the PR_MODE attribute, and setting_defaults0 maps it to the popup panel
 * that is shown. setting_action changes label and dimension flags in _dimensionData,
 * setting_defaults syncs checkboxes and redraws the preview, and profile_frame_defaults fills the
 * frame profile fields. Each defaults method here sets m_defaults_is_running while it fills
 * controls, and the action methods return early while it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolriNia.Controls;
using Cpl_Net;
using System.Diagnostics.CodeAnalysis; 

using SolriNia.Basics; 
namespace SolriNia.Dialoge
{
    public partial class ElemDlg_Elevation : CplForm
    {

        

            /// <summary>
            /// key names the control that fired. Every case that reaches the common tail ends by
            /// writing AXIS and FIELD back to _elemData and calling axis_defaults.
            /// </summary>
            private void axis_action(string key)
            {
                
        //###########################
        //die Achse ist immer die aktive Achse

        if (m_defaults_is_running)	return;

        int? view = null;
        _elemData.att_get ("VIEW", ref view);	//wichtig
        // STACK is a path into _treeData. With an empty string appended, it is looked up to get
        // sub, the key of this element's entry in _fieldData. With no stack, sub stays empty.
        string[] stack =new string[0] ; _elemData.att_get ("STACK", ref stack);
        string sub = "";
        if (stack != null && stack.Length > 0) _treeData.get (CplArray.Append (stack, ""), ref sub);	
        // OBJ of the entry is used to query the element's stored DIVIDE for the active axis
        // further down.
        string obj=""; _fieldData.get(new object[]{sub,"OBJ"}, ref obj);
        		         
        // Map from tree paths to object names, starting at the root. The "obj" case uses the list
        // box's selected index as a position in its Keys.
        CplMap_Unsorted<string[], string> elem_tree_obj = cpl_elem_tree_obj (_treeData, new string[0], new CplMap_Unsorted<string[], string>());//falls stack==""
        // Axis names under sub/AXIS. The "ax_lst" case indexes this list by list box position, and
        // the "b0" and "all_equal" cases loop over it.
        object[] keys1 = new object[0];_fieldData.getKeyList(ref keys1, new object[]{sub,"AXIS"});//keys1 Achslistbox
        
        string[] keys = new string[keys1.Length];if (keys1.Length > 0) keys1.CopyTo (keys, 0);			//keys					
        
       string act= "";//active selected Achse
        _axisData.get ("ACT", ref act);
    
            // If ACT is not among the axis keys, the first key becomes active. For example, keys
            // {"A1","A2"} with ACT "X" give act "A1". With no keys, act keeps whatever was read.
            if (!CplArray.Contains (keys, act)) //falls keine neue Achse
                if (keys != null && keys.Length > 0)
                    act = keys [0];
            // These defaults stay in effect when act is empty, because the block below is then
            // skipped.
            double length=0d  ;
                double length0=0d ;
                double rel = 0d;
                double offset=0d;
                double angle=0d;
                double? b0=null;
                double? vt=null;
                bool is_div = false;
                bool is_colin = false;
                bool is_all = false;
        //###### jetzt bereite ich alles auf
        int is_div1 = 1;
        DataItem axisData1 = new DataItem();
		if (act.Length > 0) {
			DataItem defaults1 = cpl.dl_vl_base ();
				if (!(defaults1 is DataItem)) defaults1 = new DataItem ();
				defaults1.set ("00", null);

			object[] keys0 = new object[0]; if (defaults1 is DataItem)defaults1.getKeyList (ref keys0);
            // The active axis entry, sub/AXIS/act. An empty DataItem replaces a missing one, so
            // the reads below keep their defaults.
            axisData1 = _fieldData.get(new object[]{sub,"AXIS",act});
            if (!(axisData1 is DataItem)) axisData1 =new DataItem ();
                        
            axisData1.get("ANGLE",ref angle);                   //DoubleDataItem so einfach erhältlich 
            // b0 stays null when the axis has no B0. The "b0" case relies on that.
            axisData1.get("B0", ref b0);                        //manchmal kann ich b0 und VT wie einen nebenher Wert
            axisData1.get ("VT", ref vt);
            object divide = "";if (!axisData1.get ("DIVIDE", ref divide)) {divide = 0d; if (!axisData1.get ("DIVIDE", ref divide)) divide = null;}
            axisData1.get ("OFFSET", ref offset);
                        
            // LEN0, LEN and REL come from _axisData, not from the per-axis entry. The "abs" and
            // "rel" cases compare against them.
            _axisData.get("LEN0",ref length0);
            _axisData.get("LEN",ref length);                    
            _axisData.get("REL",ref rel);
            double elem_divide = 0d; Main.elemGet (new object[]{"ELEVATION", obj, "AXIS", act, "DIVIDE"}, ref elem_divide);
            
            // IS_DIV defaults to 1, so an axis without the key counts as divided.
            axisData1.get ("IS_DIV", ref is_div1);              //idiot proof
            is_div =  !(is_div1 == 0);
            // AXIS_COLIN and AXIS_ALL are on when the attribute is absent and off only when it is
            // stored as 0. The checkbox cases below remove the attribute to turn it on.
            if (!_elemData.att_get ("AXIS_COLIN", ref is_div1)) is_colin=true; else is_colin = !(is_div1 == 0);
            if (!_elemData.att_get ("AXIS_ALL", ref is_div1)) is_all=true; else is_all = !(is_div1 == 0);
        }
                
                
            
           
                int selindx;
                double val=0;
                string s;
                switch (key) {
                case "obj": selindx=lb_obj_tab_axis.SelectedIndex;
                        string[] arg =new string[0] ;arg = elem_tree_obj.Keys[selindx];//nutze ich auch unten
                        // Acts only when the chosen object differs from the current stack. After
                        // the break, the common tail calls axis_defaults once more.
                        if (selindx >=0 && arg.Length >0 && !CplArray.Equals (stack, arg)) {
                                _elemData.att_set ("STACK", arg);
                                axis_defaults0();//immer erst alles aufrufen
                                axis_defaults();
                        }
                        break;
                case "ax_lst":	//nutze ich auch unten
                        s="";selindx=lb_ax_lst.SelectedIndex;
                        // Stores the chosen axis name as ACT. The next run of this method picks it
                        // up as act.
                        keys1 = new object[0];if (keys != null) s = keys [selindx];
                        _axisData.set ("ACT", s);
                        break;
                case "div_mod":
                        DataItem eg0=_elemData.gen_from_cfg ();
                                    //###   bereite alles auf
                            string[] ax_par=cpl_elem_axis_parallel  (eg0,sub, act);//Limiter ist die Achse selbst
                            if (ax_par.Length >0) {
                                _fieldData.set (new object[]{sub,"AXIS",ax_par[0],"DLO"}, null); //
                            }
                              //###        hier ist alles aufbereitet
                        break ;
                        
                case "is_dlo"://besonderer Dialog , lieber nochmal lesen                                           DISPLAY erstmal nur nächster aufruf von DRAW
                        //###   bereite alles auf
                        eg0 = _elemData.gen_from_cfg ();
                        // Sets DLO to 1 on the first parallel axis. It then passes a newly
                        // generated configuration, sub, LEN0, the parallel list and the colinear
                        // flag to elemAxisDloSet.
                        ax_par = cpl_elem_axis_parallel  ( eg0, sub, act );
                        if (ax_par.Length >0) {
                            if (ax_par.Length > 0) _fieldData.set (new object[]{sub, "AXIS", ax_par [0], "DLO"}, 1);//aber 1 oder null!!!
                                Main.elemAxisDloSet (_elemData.gen_from_cfg ()
                                                    , sub
                                                    , length0
                                                    , ax_par
                                                    , is_colin );//bareitet übergebene Achse auf float value ergänzt den DataItem in fieldData
                        }
                        //###    hier ist alles aufbereitet                      
                        break ;
                case "rel":
                    // The text box starts with the current REL. An unchanged value is only shown
                    // again and skips the range test. A changed value is stored as DIVIDE only if
                    // it lies strictly between 0.1 and 0.9. For example, 0.5 is stored, while 0.9
                    // or 0.05 gives the warning.
                    val = rel; tb_rel.getVal( ref val);                    
                    if (val == rel) 
                        {tb_rel.setVal (val);}
                    else if (val != rel && 0.1 <val && val <0.9 )
                            {if (is_colin == true) {
			                    string[] COLIN = new string[0];//
			                    // With colinear linking on, only the axes returned in COLIN get
			                    // the new DIVIDE.
			                    Main.elemAxisColinear (ref COLIN, _elemData.gen_from_cfg (),sub, act);
			                    foreach (string ax in COLIN) _fieldData.set (new object[]{sub,"AXIS",ax,"DIVIDE"}, val);
		                    }
		                    else {_fieldData.set (new object[]{sub,"AXIS",act,"DIVIDE"}, val);
		                        } 
		                    }
		                
		                else if (!(0.1 < val) || !(val < 0.9)) {    //04.03.2016   
		                    // Shows a warning and writes nothing. The fallback text says the value
		                    // is not allowed.
		                    string text = Main.getMsg ("ATH_DRAW_018", "Wert nicht zulässig");
                            DialogResult dr = MessageBox.Show (text, "ATHENA",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
		                }
                    break;
                case "abs":
                    val= length; tb_abs.getVal (ref val);                    
                    // Converts the absolute position to a ratio of LEN0. A negative entry counts
                    // from the other end. For example, with LEN0 = 2000, 600 gives 0.3 and -600
                    // gives -0.3 + 1 = 0.7. With LEN0 = 0 the ratio is infinite or NaN, fails the
                    // range test and shows the warning.
                    rel = val / length0;
                    rel = rel < 0 ? rel + 1 : rel;					//04.04.2016
                    // Uses the same 0.1 to 0.9 bounds and colinear handling as the "rel" case.
                    if (0.1 < rel && rel < 0.9){ if (is_colin == true) {
			                    string[] COLIN = new string[0];//
			                    Main.elemAxisColinear (ref COLIN, _elemData.gen_from_cfg (), sub, act);
			                    foreach (string ax in COLIN) _fieldData.set (new object[]{sub,"AXIS",ax,"DIVIDE"}, rel);
		                    }
		                    else {_fieldData.set (new object[]{sub,"AXIS",act,"DIVIDE"}, rel);}
		                    }
                    else {
                        string text = Main.getMsg ("ATH_DRAW_018", "Wert nicht zulässig");
                        DialogResult dr = MessageBox.Show (text, "ATHENA",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    break;
                case "offset":
			            // Offset has no range check. It is written only when it differs from the
			            // stored value, to the colinear axes or to the active one. AXIS_ALL plays
			            // no part here.
			            val = offset; tb_offset.getVal (ref val); 
			            tb_offset.setVal(val);
			            if (val != offset) {
				            if (is_colin == true) {
					            string[] COLIN = new string[0];//
					            Main.elemAxisColinear (ref COLIN,_elemData.gen_from_cfg (), sub, act);
					            foreach (string ax in COLIN) _fieldData.set (new object[]{sub,"AXIS",ax,"OFFSET"}, val);}
					
				            else {_fieldData.set (new object[]{sub,"AXIS",act,"OFFSET"}, val);} 
			            }
                    break;
                case "b0":
			            // If b0 was null, the lifted comparison val != b0 is true, so any entry
			            // counts as a change.
			            val = 0d; if (b0 != null) val = (double)b0;tb_b0.getVal (ref val); 
			            tb_b0.setVal(val);
			            if (val != b0) {				//der neue Wert muss ungleich dem alten sein
				            // Precedence runs as follows. A non-divided axis updates itself only.
				            // Otherwise AXIS_ALL updates every divided axis, then AXIS_COLIN
				            // updates the colinear ones, else only the active axis. Because both
				            // attributes default to on, AXIS_ALL wins unless it is stored as 0.
				            if (is_div!= true )
						            _fieldData.set (new object[]{sub,"AXIS",act,"B0"}, val);	//gilt für default Achse und dann auch für AXIS_ALL und AXIS_COLIN
				            else if (is_all == true ) {
					            // An axis without IS_DIV counts as divided, because dummy starts
					            // at 1.
					            foreach (string ax in keys) {int dummy = 1;  _fieldData.get (new object[]{sub, "AXIS", ax, "IS_DIV"}, ref dummy);bool is_ok = !(dummy == 0);
						            if (is_ok) _fieldData.set (new object[]{sub,"AXIS",ax,"B0"}, val);}
					            }												
				            else if (is_colin == true) {
					            string[] COLIN = new string[0];//
					            Main.elemAxisColinear (ref COLIN, _elemData.gen_from_cfg (), sub, act);
					            foreach (string ax in COLIN) _fieldData.set (new object[]{sub,"AXIS",ax,"B0"}, val);}
					
				            else {_fieldData.set (new object[]{sub,"AXIS",act,"B0"}, val);} 
			            }
                    break;
                
                
                case "all_equal":
				            if (chk_all_equal.Checked) {
					            // Copies the active axis's B0, which may be null, to every axis,
					            // without the IS_DIV filter used in the "b0" case.
					            foreach (string ax  in keys) _fieldData.set (new object[]{sub,"AXIS",ax,"B0"}, b0);}
				            // Unchecked stores 0. Checked removes the attribute, which axis_action
				            // then reads as on.
				            if (!chk_all_equal.Checked)_elemData.att_set ("AXIS_ALL",0); else _elemData.att_remove ("AXIS_ALL");
			            break;
				
                        
                        
                        
                case "colin_equal":
			        if (chk_colin_equal.Checked) {
				        string[] COLIN = new string[0];
				        // Copies DIVIDE, B0 and OFFSET of the active axis onto each colinear axis.
				        // When act is empty, axisData1 is empty and the copied values are the
				        // defaults.
				        Main.elemAxisColinear (ref COLIN, _elemData.gen_from_cfg (), sub, act);
				        foreach (string ax in COLIN) {
					        object dummy="";if (!axisData1.get ("DIVIDE", ref dummy)) {dummy = 0d; if (!axisData1.get ("DIVIDE", ref dummy)) dummy = null;}
					        _fieldData.set (new object[]{sub,"AXIS",ax,"DIVIDE"},dummy);
					        axisData1.get ("B0", ref b0);
					        _fieldData.set (new object[]{sub,"AXIS",ax,"B0"}, b0);
					        axisData1.get ("OFFSET", ref offset);
					        _fieldData.set (new object[]{sub,"AXIS",ax,"OFFSET"}, offset);}  
			        }
			        // Same storage rule as AXIS_ALL: 0 when unchecked, removed when checked.
			        if (!chk_colin_equal.Checked)_elemData.att_set ("AXIS_COLIN",0); else _elemData.att_remove ("AXIS_COLIN");
			        break;
                }
             
        //+++++++++++++++++++++
        _elemData.att_set ("AXIS",_axisData);
        // Runs for every key, including those that changed nothing, so axis_defaults always
        // rebuilds from the stored state.
        _elemData.att_set ("FIELD",_fieldData);    
        axis_defaults ();
    }
            
            /// <summary>
            /// Each mode button toggles PR_MODE. Pressing the button of the current mode clears it.
            /// setting_defaults0 then shows or closes the matching popup.
            /// </summary>
            private void setting_action0(string key)
            {
                if (m_defaults_is_running)	return;
				
				// mod holds the mode from before this action, so each case compares against the
				// previous state.
				string mod = "";_elemData.att_get ("PR_MODE", ref mod);
                switch(key)
                {
                case "setting_draw":if (mod != "DRAW") _elemData.att_set ("PR_MODE", "DRAW"); else _elemData.att_remove ("PR_MODE");
                                    setting_defaults0();
				                    setting_defaults();
				                    break;
				// The label checkbox stores IS_LABEL as 1 or 0. Turning it on opens LABEL mode.
				// Turning it off clears the mode only if LABEL was the mode.
				case "is_label":if (mp_label.InternalCheckBox.Checked) {
						                        _elemData.att_set ("IS_LABEL", 1);
						                        if (mod != "LABEL") _elemData.att_set ("PR_MODE", "LABEL");}
			                              else {
						                        _elemData.att_set ("IS_LABEL", 0);
						                        if (mod == "LABEL") _elemData.att_remove ("PR_MODE");}
                                        setting_defaults0();
				                        setting_defaults();
				                        break;
				case "setting_label":if (mod != "LABEL") _elemData.att_set ("PR_MODE", "LABEL"); else _elemData.att_remove ("PR_MODE");                    
                                        setting_defaults0();
				                        setting_defaults();
				                        break;
                // Same pattern as "is_label", using IS_DIM and DIM mode.
                case "is_dim":if (mp_dim.InternalCheckBox.Checked) {
						                        _elemData.att_set ("IS_DIM", 1);
						                        if (mod != "DIM") _elemData.att_set ("PR_MODE", "DIM");}
			                              else {
						                        _elemData.att_set ("IS_DIM", 0);
						                        if (mod == "DIM") _elemData.att_remove ("PR_MODE");}
				                        setting_defaults0();
				                        setting_defaults();
				                        break;
                case "setting_dim":if (mod != "DIM") _elemData.att_set ("PR_MODE", "DIM"); else _elemData.att_remove ("PR_MODE");	                        
		                            setting_defaults0();
				                    setting_defaults();
				                    break;
								
                // Opening a profile mode fills its panel through the profile defaults method.
                // Closing it redraws the preview from the current configuration. Unlike the other
                // cases, setting_defaults is not called here.
                case "profile_frame":if (mod != "FRAME") {
		                                    _elemData.att_set ("PR_MODE", "FRAME");
		                                    setting_defaults0();
		                                    profile_frame_defaults();}
	                                    else {
		                                    _elemData.att_remove ("PR_MODE");
		                                    setting_defaults0();
                                            cpl_dcl_image_elem (dp_img, _elemData.gen_from_cfg (), null);
                                    } 
                                    break;
				case "profile_sash":if (mod != "SASH") {
		                                    _elemData.att_set ("PR_MODE", "SASH");
		                                    setting_defaults0();
		                                    profile_sash_defaults();}
	                                    else {
		                                    _elemData.att_remove ("PR_MODE");
		                                    setting_defaults0();
                                            cpl_dcl_image_elem (dp_img, _elemData.gen_from_cfg (), null);
                                    }
                                    break;			
				case "profile_infill":if (mod != "INFILL") {
		                                    _elemData.att_set ("PR_MODE", "INFILL");
		                                    setting_defaults0();
		                                    profile_infill_defaults();
		                            }
	                                    else {
		                                    _elemData.att_remove ("PR_MODE");
		                                    setting_defaults0();
                                            cpl_dcl_image_elem (dp_img, _elemData.gen_from_cfg (), null);
		                            }
		                            break;			
				      
				}
            
			}
    
            private void setting_defaults0()
            {
                // The flag stays set while checkboxes are changed here, so handlers that test it
                // ignore those changes.
                m_defaults_is_running=true;
           
           
			    // IS_LABEL and IS_DIM count as on when absent, because both start at 1.
			    int show_l = 1; _elemData.att_get ("IS_LABEL", ref show_l);  bool is_label = !(show_l == 0);
			    int show_d = 1; _elemData.att_get ("IS_DIM", ref show_d);  bool is_dim  = !(show_d == 0);
				mp_dim.InternalCheckBox.Checked=is_dim;
				mp_label.InternalCheckBox.Checked=is_label;
		
			    string mod1 = ""; _elemData.att_get ("PR_MODE", ref mod1);
		
			    // An empty or unknown PR_MODE reaches the default branch and closes every popup.
			    switch (mod1) {
				        case "DRAW":
                                athFlowLayoutForPopup1.UpdateView(mp_draw);
						        break;
				        case "LABEL":
                                athFlowLayoutForPopup1.UpdateView(mp_label);
						        break;
				        case "DIM":
                                athFlowLayoutForPopup1.UpdateView(mp_dim);
						        break;
		                
		                case "FRAME":
                                athFlowLayoutForPopup1.UpdateView(mp_frame);
						        break;

				        case "SASH":
                                athFlowLayoutForPopup1.UpdateView(mp_sash);
						        break;

				        case "INFILL":
                                athFlowLayoutForPopup1.UpdateView(mp_infill);
						        break;

				        default:	//close all dialogs
                                athFlowLayoutForPopup1.CloseAll();
						        break;
			            }
                m_defaults_is_running=false;

            
            }
    
            private void setting_action(string key)
            {
				if (m_defaults_is_running)	return;				
				
                // elemData1 and sub are prepared before the switch. None of the cases uses them.
                DataItem elemData1 = _elemData.gen_from_cfg ();
                if (!(elemData1 is DataItem)) elemData1 = new DataItem ();
                string sub = ""; 
                switch (key)
                {
					case "is_symbol":
						// SYMBOL is stored as 1 or 0 from the checkbox. The preview is then
						// redrawn.
						_elemData.att_set ("SYMBOL", chk_is_symbol2.Checked ? 1 : 0);
						setting_defaults();
						break;
					case "layer":
						// Redraws only when the layer dialog returns true.
						if (btn_layer.openDlg ("ELEM")) setting_defaults ();
						break;
					case "is_elem":
						if (chk_is_elem.Checked) {
							_dimensionData.set (new object[]{"LABEL", "ELEM", "IS_LABEL"}, 1);
							_elemData.att_set ("DIMENSION", _dimensionData);
						} else {
							_dimensionData.set (new object[]{"LABEL", "ELEM", "IS_LABEL"}, 0);
							_elemData.att_set ("DIMENSION", _dimensionData);
							// After a label type is switched off, the IS_LABEL values of all LABEL
							// entries are summed. Label display and the mode are turned off only
							// at a sum of 0. For example, ELEM 0 and PANEL 1 give 1, so labels
							// stay on.
							int count = 0;
							object[] keys = new object[0]; _dimensionData.getKeyList (ref keys, "LABEL");
							foreach (object key1 in keys) {
								int dummy = 0;_dimensionData.get (new object[]{"LABEL", key1, "IS_LABEL"}, ref dummy);
								count += dummy;
							} 
							if (count == 0) {
								_elemData.att_set ("IS_LABEL", 0);
								_elemData.att_remove ("PR_MODE");
								setting_defaults();
							}
						}
						break;
						
					case "is_panel":
						if (chk_is_panel.Checked) {
							_dimensionData.set (new object[]{"LABEL", "PANEL", "IS_LABEL"}, 1);
							_elemData.att_set ("DIMENSION", _dimensionData);
						} else {
							_dimensionData.set (new object[]{"LABEL", "PANEL", "IS_LABEL"}, 0);
							_elemData.att_set ("DIMENSION", _dimensionData);
							// Same recount as in "is_elem", after the panel label is switched off.
							int count = 0;
							object[] keys = new object[0]; _dimensionData.getKeyList (ref keys, "LABEL");
							foreach (object key1 in keys) {
								int dummy = 0;_dimensionData.get (new object[]{"LABEL", key1, "IS_LABEL"}, ref dummy);
								count += dummy;
							} 
							if (count == 0) {
								_elemData.att_set ("IS_LABEL", 0);
								_elemData.att_remove ("PR_MODE");
								setting_defaults();
							}
						}
						break;
						
					case "txtgen":			
								// The dialog's return value is not used, and nothing is redrawn.
								btn_txtgen.openDlg ("ELEM");
							break;
							
					case "panel_ldr":
							//22.06.2016  hier erfolgt die Bearbeitung des LDR's für das PANEL
                            DataItem di = _dimensionData.get (new object[]{"LABEL", "PANEL", "LDR"});
							DataItem subtypes = Main.ldrSubtypes ();
							string fp = "";
                            subtypes.get(new object[]{"FRONT_PANEL", "SOURCE"}, ref fp);
							Main.cfgSet(fp, di);
							Main.cfgSet(new object[]{"*LDR*", "APPL"}, "ATH");
							Main.cfgSet(new object[]{"*LDR*", "TYPE"}, "FRONT_PANEL");
							Main.cfgSet(new object[]{"*LDR*", "RELEASE"}, new int[]{2, 3});
							bool dummy_bool = false;
							dummy_bool = LanlaVo.LspDlg.Ldr (true, Handle.ToInt32 ());
							// Only when the dialog returns true is the configuration entry at fp
							// copied back into the dimension data, and the preview redrawn.
							if (dummy_bool) {
				                _dimensionData.set (new object[]{"LABEL", "PANEL", "LDR"}, Main.cfgGet (fp));
				                _elemData.att_set ("DIMENSION", _dimensionData);
								setting_defaults();
							}
				break;
						
        			case "dim_outl":
						// The OUTL dimension flag is stored as 1 or 0, and DIMENSION is written
						// back.
						_dimensionData.set (new object[]{"DIM", "OUTL", "IS_DIM"}, chk_dim_outl.Checked ? 1 : 0);
						_elemData.att_set ("DIMENSION", _dimensionData);
						setting_defaults();         
						break;
                    case "dim_outl_a": 
                        // Opens the outline dimension settings dialog with this form's help topic.
                        // Nothing is refreshed afterwards.
                        DlDimsetOutlADlg.cpl_dl_dimset_outl_a (true, "ATH", this.m_helpTopic);
						break;
			            }
            }
    
            private void setting_defaults()
            {
                // Syncs the page for the current PR_MODE, then redraws the preview under the guard
                // flag.
                m_defaults_is_running=true;
                string mod = "";_elemData.att_get ("PR_MODE", ref mod);
                int show_sym = 1;_elemData.att_get ("SYMBOL", ref show_sym);bool is_sym = !(show_sym == 0);
                int show_label = 1;_elemData.att_get ("IS_LABEL", ref show_label);bool is_label = !(show_label == 1);
                int show_dim = 1;_elemData.att_get ("IS_DIM", ref show_dim);bool is_dim = !(show_dim == 1);
                //wegen  ORIG
                int? view = null;_elemData.att_get ("VIEW", ref view);
                Ename orig = new Ename ();
                // With ORIG set, thru follows the type or model test of that reference. Without
                // it, thru follows whether the ELEVATIONTYPE setting equals 1.
                bool orig_exists = _elemData.att_get ("ORIG", ref orig);
                bool thru=false;
                if (!Ename.isNullOrEmpty (orig)) thru = cpl.elevationType (orig) || cpl.elevationModel (orig);//zweite Referenz Model bzw. Elevation Anker
                else {int dummy = 0; Main.cfgGet ("ELEVATIONTYPE", ref dummy);thru=dummy==1;}
                // For example, with thru a stored VIEW of 0 draws as 1 and a VIEW of 1 draws as 0.
                // Without thru, VIEW is used as is.
                int drw = thru ? 1 - (int)view : (int)view;//beim Model wird alles negiert (falsch herum gelesen)

			
                //01.07.2016 
                switch(mod)
                {
				    case "DRAW":						
						chk_is_symbol2.Checked = is_sym;	//sehr einfach
						break;
				    case "LABEL":			//hier die solltyp und panel checkboxen
				        //Hier schon der Beschriftungsdialog mit typ - und panel - Auswahl lesen
				        int show = 0;        
				        // Each checkbox is ticked only when its entry exists and equals 1. A
				        // missing entry or any other value leaves it unticked.
				        bool is_solltyp = _dimensionData.get (new object[]{"LABEL", "ELEM", "IS_LABEL"},ref show) && show==1;
				        int show1 = 0;
				        bool is_panel = _dimensionData.get (new object[]{"LABEL", "PANEL", "IS_LABEL"}, ref show1) && show1==1;
				        DataItem ldr = _dimensionData.get (new object[]{"LABEL", "PANEL", "LDR"});
				        chk_is_elem.Checked = is_solltyp;
				        chk_is_panel.Checked = is_panel;
						break;
				    case "DIM":									 
				        // Same rule for the OUTL dimension flag.
				        int is_ol0 = 0;bool is_ol = _dimensionData.get (new object[]{"DIM", "OUTL", "IS_DIM"}, ref is_ol0) && is_ol0 == 1;
				        chk_dim_outl.Checked = is_ol; 						
						break;
						
	                // Profile modes need nothing here. Their panels are filled by the profile
	                // defaults methods called from setting_action0.
	                case "FRAME":
	                    break;
	                case "SASH":
	                    break;
	                case "INFILL":
	                    break;
		            } 
		        
		
			        //+++++++++++++++++++++
			        _elemData.att_set ("DIMENSION",_dimensionData); 	//ans Ende
			        // VIEW = drw is set only on the generated item passed to the drawing, not on
			        // _elemData.
			        DataItem elemData = _elemData.gen_from_cfg (); 
			        elemData.set ("VIEW", drw);
			        cpl_dcl_image_elem (dp_img, elemData, null);
			
                m_defaults_is_running=false;
            }


    //#######################
    //4fenster letzter Dialog  PROFILE               
	private void profile_frame_defaults()
        {
            // Missing rebate or fixing values leave their fields at 0.
            m_defaults_is_running=true ;
	        double sash=0d,bottom=0d,door=0d,fix=0d,bar=0d;
            _profileData.get(new object[]{"FRAME","REBATE","SASH"}, ref sash);
            _profileData.get(new object[]{"FRAME","REBATE","BOTTOM"}, ref bottom);
            _profileData.get(new object[]{"FRAME","REBATE","DOOR"}, ref door);
            _profileData.get(new object[]{"FRAME","REBATE","FIX"}, ref fix);
            _profileData.get(new object[]{"FRAME","REBATE","BAR"}, ref bar);
	        //10.06.2016     FIXING *1206  der obere, fix have FALSE =0
	        int dummy= 0; 
	        _profileData.get(new object[]{"FRAME","FIXING","IS_FIXING"},ref dummy); bool is_fix = dummy==1;
	        // dummy is not reset between the reads, so a missing SILL_FIXING repeats the IS_FIXING
	        // value.
	        _profileData.get(new object[]{"FRAME","FIXING","SILL_FIXING"},ref dummy); bool is_sill_fix = dummy==1;
	        double thick = 0d, width=0d,vt=0d;
	        _profileData.get(new object[]{"FRAME","FIXING","THICK"}, ref thick);
            _profileData.get(new object[]{"FRAME","FIXING","WIDTH"}, ref width);
            _profileData.get(new object[]{"FRAME","FIXING","VT"}, ref vt);
			//ab hier lesen ich die Optionswerte nur
	        tb_frame_sash.setVal(sash);
	        tb_frame_bottom.setVal(bottom);
	        tb_frame_door.setVal(door);
	        tb_frame_fix.setVal(fix);
	        tb_frame_bar.setVal(bar);
	        //08.06.2016
	        tb_frame_thick.setVal(thick);
	        tb_frame_width.setVal(width);
	        tb_frame_vt.setVal(vt);
	        //
	        if (is_fix) {
		        chk_is_fixing.Checked = true;
		        chk_sill_fixing.Checked = is_sill_fix ? true : false;
		        chk_sill_fixing.Enabled=true; 
		        tb_frame_thick.Enabled = true;
		        tb_frame_width.Enabled = true;
		        tb_frame_vt.Enabled = true;
	        }
	        else {
		        chk_is_fixing.Checked=false;
		        chk_sill_fixing.Checked = false;
		        chk_sill_fixing.Enabled=false; 
		        tb_frame_thick.Enabled = false;
		        tb_frame_width.Enabled = false;
		        tb_frame_vt.Enabled = false;
	        }
	        // FRAME is stored on the element only when _frameData.isDir() holds.
	        if (_frameData.isDir ()) _elemData.att_set ("FRAME",_frameData);//(DataItem)
	        // Clears the preview graphics, draws only the frame profiles, then zooms to fit them.
	        dp_img.gdx().clear();//gdx gleich gdi
	        cpl_gdx_image_elem_profiles (dp_img.gdx(), "FRAME");
	        dp_img.zoomExtents();
            //01.07.2016
            m_defaults_is_running=false;
		}
    
 
    }
}
