/*
 * Turns clicks, check changes, list selections and text-box validation in the elevation element
 * dialog into string keys, and hands each key to one of several action dispatchers: action0,
 * main_action, param_action, axis_action, setting_action, setting_action0, profile_frame_action,
 * profile_sash_action, profile_infill_action and admin_action. All of them share state through the
 * _elemData attributes (MODE, STACK, VIEW, ORIG and others) and through _fieldData. The
 * m_defaults_is_running flag stops actions from running while defaults0 rewrites controls, so its
 * own control changes do not loop back in. action0 handles tab switches, image clicks and the
 * room/weather view switch, defaults0 sets the view radios and which tabs are enabled, and
 * main_action carries out the Main tab commands.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Resources;

using Cpl_Net;

using SolriNia.Basics;


namespace SolriNia.Dialoge
{
    public partial class ElemDlg_Elevation : CplForm
    {


        // Events
        // ---------------------------------------------
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A tab switch goes through action0, which writes the new MODE and then refreshes the
            // defaults of the tab that is now selected.
            action0("tab_change");

        }


        // Main
        private void lb_obj_tab_elem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // main_action("obj") uses the list box's SelectedIndex as an index into the key order
            // of tree_obj, so the list must be filled in that same order.
            main_action("obj");

        }
        private void chk_mark_CheckedChanged(object sender, EventArgs e)
        {
            main_action("mark");

        }
        private void chk_is_frame_CheckedChanged(object sender, EventArgs e)
        {
            // Both IS_FRAME and IS_SYMBOL are written per field through ath_elem_field_set on the
            // current STACK, not as dialog-wide attributes.
            main_action("is_frame");

        }
        private void chk_is_symbol_CheckedChanged(object sender, EventArgs e)
        {
            main_action("is_symbol");

        }

        private void cb_field_SelectedIndexChanged(object sender, EventArgs e)
        {
            // main_action maps the combo index onto a field list that it rebuilds on every call,
            // and that list may start with an empty entry. The combo must be filled in that same
            // shape.
            main_action("field");

        }
        private void cb_variant_SelectedIndexChanged(object sender, EventArgs e)
        {
            main_action("variant");

        }
        private void radio_fld_g_Click(object sender, EventArgs e)
        {
            // The G, H and V radios each write one letter into all five CUT positions of the
            // current field.
            main_action("fld_g");

        }
        private void radio_fld_h_Click(object sender, EventArgs e)
        {
            main_action("fld_h");

        }
        private void radio_fld_v_Click(object sender, EventArgs e)
        {
            main_action("fld_v");

        }
        private void radio_fld_var_Click(object sender, EventArgs e)
        {
            // main_action returns at once for "fld_var", so this radio has no effect there.
            main_action("fld_var");

        }
        private void btn_fld_cut_Click(object sender, EventArgs e)
        {
            // Opens ElemCutDlg. If that dialog is not confirmed, the element data is put back from
            // a saved snapshot.
            main_action("fld_cut");

        }


        // Param
        private void lb_obj_tab_param_SelectedIndexChanged(object sender, EventArgs e)
        {
            param_action("obj");

        }

        /// <summary>
        /// None of the Validating handlers set e.Cancel, so focus always leaves the box. They only
        /// use the event to apply the typed value.
        /// </summary>
        private void tb_depth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            param_action("depth");

        }
        private void tb_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            param_action("vt");

        }
        private void radio_0_Click(object sender, EventArgs e)
        {
            // Radios 0 to 7 all share param_action and differ only in the digit key they pass.
            param_action("0");

        }
        private void radio_1_Click(object sender, EventArgs e)
        {
            param_action("1");

        }
        private void radio_2_Click(object sender, EventArgs e)
        {
            param_action("2");

        }
        private void radio_3_Click(object sender, EventArgs e)
        {
            param_action("3");

        }
        private void radio_4_Click(object sender, EventArgs e)
        {
            param_action("4");

        }
        private void radio_5_Click(object sender, EventArgs e)
        {
            param_action("5");

        }
        private void radio_6_Click(object sender, EventArgs e)
        {
            param_action("6");

        }
        private void radio_7_Click(object sender, EventArgs e)
        {
            param_action("7");

        }

        private void tb_width_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            param_action("width");

        }
        private void btn_width_equal_Click(object sender, EventArgs e)
        {
            // The "_equal" buttons send their own keys ("width_equal", "over_equal"), apart from
            // the keys their text boxes send on validation.
            param_action("width_equal");

        }
        private void tb_over_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            param_action("over");

        }
        private void btn_over_equal_Click(object sender, EventArgs e)
        {
            param_action("over_equal");

        }
        private void lb_cogenial_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only this handler checks m_action_is_running itself. While that flag is set,
            // selection changes in this list do not trigger the "congenial" action again.
            if (m_action_is_running) return;

            param_action("congenial");

        }

        private void btn_take_Click(object sender, EventArgs e)
        {
            // The "take" key goes to param_action just like the value edits on this tab.
            param_action("take");

        }


        // Axis
        private void lb_obj_tab_axis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Axis tab controls all go to axis_action. Image clicks in AXIS mode go through
            // action0 instead, which stores the hit axis index as ACT.
            axis_action("obj");

        }
        private void lb_ax_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            axis_action("ax_lst");

        }
        private void chk_colin_equal_CheckedChanged(object sender, EventArgs e)
        {
            axis_action("colin_equal");

        }

        private void radio_div_mod_Click(object sender, EventArgs e)
        {
            axis_action("div_mod");

        }
        private void radio_is_dlo_Click(object sender, EventArgs e)
        {
            axis_action("is_dlo");

        }
        private void tb_rel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            axis_action("rel");

        }
        private void tb_abs_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            axis_action("abs");

        }
        private void tb_offset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            axis_action("offset");

        }
        private void tb_b0_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            axis_action("b0");

        }
        private void tb_depth_2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // tb_depth_2 and tb_vt_2 send the same "depth" and "vt" keys as the Param tab boxes,
            // but to axis_action.
            axis_action("depth");

        }
        private void tb_vt_2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            axis_action("vt");

        }

        private void chk_all_equal_CheckedChanged(object sender, EventArgs e)
        {
            axis_action("all_equal");

        }


        // Setting
        private void mp_draw_InternalButton_Click(object sender, EventArgs e)
        {
            // The internal button and check box events of the mp_ controls go to setting_action0.
            // The plain Setting tab controls go to setting_action.
            setting_action0("setting_draw");

        }
        private void chk_is_symbol2_CheckedChanged(object sender, EventArgs e)
        {
            setting_action("is_symbol");

        }
        private void btn_layer_Click(object sender, EventArgs e)
        {
            setting_action("layer");

        }

        private void mp_label_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The label and dimension check boxes use setting_action0 keys ("is_label", "is_dim"),
            // while chk_dim_outl uses setting_action.
            setting_action0("is_label");

        }
        private void mp_label_InternalButton_Click(object sender, EventArgs e)
        {
            setting_action0("setting_label");

        }

        private void chk_is_elem_CheckedChanged(object sender, EventArgs e)
        {
            setting_action("is_elem");

        }

        private void chk_is_panel_CheckedChanged(object sender, EventArgs e)
        {
            setting_action("is_panel");

        }
        private void btn_txtgen_Click(object sender, EventArgs e)
        {
            setting_action("txtgen");

        }
        private void btn_panel_ldr_Click(object sender, EventArgs e)
        {
            setting_action("panel_ldr");

        }

        private void mp_dim_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setting_action0("is_dim");

        }
        private void mp_dim_InternalButton_Click(object sender, EventArgs e)
        {
            setting_action0("setting_dim");

        }
        private void chk_dim_outl_CheckedChanged(object sender, EventArgs e)
        {
            setting_action("dim_outl");

        }
        private void btn_dim_outl_a_Click(object sender, EventArgs e)
        {
            setting_action("dim_outl_a");

        }


        private void mp_frame_InternalButton_Click(object sender, EventArgs e)
        {
            // The frame, sash and infill panel buttons send profile keys to setting_action0. The
            // text boxes inside each panel send their own keys to profile_frame_action,
            // profile_sash_action or profile_infill_action.
            setting_action0("profile_frame");

        }
        private void tb_frame_sash_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("sash");

        }
        private void tb_frame_bottom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("bottom");

        }
        private void tb_frame_door_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("door");

        }
        private void tb_frame_fix_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("fix");

        }
        private void tb_frame_bar_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("bar");

        }

        private void chk_is_fixing_CheckedChanged(object sender, EventArgs e)
        {
            // The fixing check boxes go to profile_frame_action alongside the frame dimension
            // boxes.
            profile_frame_action("is_fixing");

        }
        private void chk_sill_fixing_CheckedChanged(object sender, EventArgs e)
        {
            profile_frame_action("sill_fixing");

        }
        private void tb_frame_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("thick");

        }
        private void tb_frame_width_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("width");

        }
        private void tb_frame_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("vt");

        }


        private void mp_sash_InternalButton_Click(object sender, EventArgs e)
        {
            setting_action0("profile_sash");

        }
        private void tb_sash_frame_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The sash boxes send "frame", "bottom", "door", "fix" and "bar". Apart from "frame",
            // these keys match the frame keys but go to a different dispatcher.
            profile_sash_action("frame");

        }
        private void tb_sash_bottom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_sash_action("bottom");

        }
        private void tb_sash_door_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_sash_action("door");

        }
        private void tb_sash_fix_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_sash_action("fix");

        }
        private void tb_sash_bar_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_sash_action("bar");

        }


        private void mp_infill_InternalButton_Click(object sender, EventArgs e)
        {
            setting_action0("profile_infill");

        }
        private void tb_infill_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // "thick" and "vt" are also frame keys. The dispatcher, not the key, decides which
            // profile they apply to.
            profile_infill_action("thick");

        }
        private void tb_infill_inset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_infill_action("inset");

        }
        private void tb_infill_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_infill_action("vt");

        }


        // Admin
        private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Admin controls send every key, including "save", "restore" and "reset", to
            // admin_action.
            admin_action("country");

        }
        private void btn_label_edit_Click(object sender, EventArgs e)
        {
            admin_action("label_edit");

        } 
        private void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            admin_action("label");

        }
        private void tb_order_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            admin_action("order");

        }
        private void btn_restore_Click(object sender, EventArgs e)
        {
            admin_action("restore");

        }
        private void btn_save_Click(object sender, EventArgs e)
        {
            admin_action("save");

        }
        private void btn_object_Click(object sender, EventArgs e)
        {
            admin_action("object");

        }
        private void btn_preset_Click(object sender, EventArgs e)
        {
            admin_action("preset");

        }
        private void btn_preset_rem_Click(object sender, EventArgs e)
        {
            admin_action("preset_rem");

        }
        private void btn_reset_Click(object sender, EventArgs e)
        {
            admin_action("reset");

        }


        // Actions
        // ---------------------------------------------
        private void action0(String key)
        {
            // Returns while defaults0 is running, so control changes made during a refresh do not
            // start another action.
            if (m_defaults_is_running) return;

            String mode = "";
            _elemData.att_get("MODE", ref mode);

            // action0 builds its tree from the "*ELEM*" config entry's TREE item, while defaults0
            // and main_action use _treeData. With no config entry, an empty DataItem is used in
            // its place.
            DataItem val = Main.cfgGet("*ELEM*");
            if (val == null) val = new DataItem();

            DataItem treeData = null;
            if (val != null) treeData = val.get("TREE");

            String[] stack = new String[0];
            _elemData.att_get("STACK", ref stack);

            // tree_obj maps each element path, held as a string array, to a string value, starting
            // from the empty path with an empty map.
            CplMap_Unsorted<String[], String> tree_obj = cpl_elem_tree_obj(treeData, new String[0],
                new CplMap_Unsorted<String[], String>());

            Point3d ip;

            if (key == "elem+")
            {
                // m_ret 2 tells the caller that elements should be added, and the dialog closes
                // right away.
                m_ret = 2; // add elements
                Close();
            }
            else if (key == "img")
            {
                if (mode == "MAIN")
                {
                    // In MAIN mode the clicked point is hit-tested against the computed element
                    // geometry to find the field path under it.
                    ip = dp_img.GetPoint(m_clickedPoint);
                    String[] element = new String[0];

                    Vertex3ArrayEx vArr = new Vertex3ArrayEx();
                    if (Main.elemCalcGet(ref vArr)) element = ElemDlg.cpl_elem_img_get_field(vArr, ip, stack);

                    if (element.Length == 0)
                    {
                        // If nothing is found at the current depth and the stack has more than one
                        // entry, the hit test is repeated with the parent path, which is the stack
                        // without its last segment.
                        if (stack != null && stack.Length > 1)
                        {
                            if (Main.elemCalcGet(ref vArr)) 
                                element = ElemDlg.cpl_elem_img_get_field(vArr, ip, CplArray.RemoveAt<String>(stack, stack.Length - 1));
                        }
                    }

                    if (element.Length > 0)
                    {
                        // Trims trailing segments until the path is a key of tree_obj. For
                        // example, a hit {A,B,C} with only {A,B} in the tree becomes STACK {A,B}.
                        Int32 i = tree_obj.IndexOfKey(element);
                        while (i == -1)
                        {
                            element = CplArray.RemoveAt<String>(element, element.Length - 1);
                            i = tree_obj.IndexOfKey(element);
                        }


                        _elemData.att_set("STACK", element);

                        // The new STACK must be stored before main_defaults so that the refresh
                        // shows the clicked field.
                        main_defaults();
                    }

                }
                else if (mode == "AXIS")
                {
                    ip = dp_img.GetPoint(m_clickedPoint);
                    Int32 iAct = -1;

                    Vertex3ArrayEx vArr = new Vertex3ArrayEx();
                    if (Main.elemCalcGet(ref vArr))
                    {
                        // In AXIS mode the hit test uses the key cpl.lst_key(stack, "\\") and
                        // gives -1 when no axis is hit, in which case nothing changes.
                        iAct = ElemDlg.cpl_elem_img_get_axis(vArr, ip, cpl.lst_key(stack, "\\"));

                        if (iAct != -1)
                        {
                            _axisData.set("ACT", iAct.ToString());
                            // _axisData is written back whole as the AXIS attribute after ACT is
                            // changed, so axis_defaults reads the new index.
                            _elemData.att_set("AXIS", _axisData);

                            axis_defaults();
                        }
                    }

                }
                
            }
            else if (key == "tab_change")
            {
                // defaults0 runs first so that the view radios and the enabled state of the Param
                // and Axis tabs match the current STACK before the tab-specific refresh.
                defaults0();

                if (TabCtrl.SelectedTab == tab_main)
                {
                    // MODE is the value that action0 later reads to route image clicks and the
                    // room/weather switch to the right defaults method.
                    _elemData.att_set("MODE", "MAIN");

                    setFormText("CYSATOR_CS_ELEM_034", "Element");
                    main_defaults();
                }
                else if (TabCtrl.SelectedTab == tab_param)
                {
                    _elemData.att_set("MODE", "PARAM");

                    // The Param and Axis branches call their defaults0 variant before their
                    // defaults and do not reset the form text.
                    param_defaults0();
                    param_defaults();
                }
                else if (TabCtrl.SelectedTab == tab_axis)
                {
                    _elemData.att_set("MODE", "AXIS");

                    axis_defaults0();
                    axis_defaults();
                }
                else if (TabCtrl.SelectedTab == tab_setting)
                {
                    _elemData.att_set("MODE", "SETTING");

                    setFormText("CYSATOR_CS_ELEM_034", "Element");

                    setting_defaults0();
                    setting_defaults();
                    
                    String PrMode = "";
                    // PR_MODE chooses which profile panel is refreshed: FRAME, SASH or INFILL. Any
                    // other value refreshes no panel.
                    _elemData.att_get("PR_MODE", ref PrMode);

                    if (PrMode == "FRAME")
                        profile_frame_defaults();
                    else if (PrMode == "SASH")
                        profile_sash_defaults();
                    else if (PrMode == "INFILL")
                        profile_infill_defaults();
                }
                else if (TabCtrl.SelectedTab == tab_admin)
                {
                    _elemData.att_set("MODE", "ADMIN");

                    setFormText("CYSATOR_CS_ELEM_034", "Element");

                    admin_defaults();
                }


                // Zooms the image to its extents after the tab's defaults have redrawn it.
                dp_img.zoomExtents();

            }
            else if (key == "weather")
            {
                // Weather sets VIEW to 1 and room sets it to 0. Only MAIN, PARAM, AXIS and ADMIN
                // are refreshed, so in SETTING mode only the attribute changes.
                _elemData.att_set("VIEW", 1);

                if (mode == "MAIN")
                    main_defaults();
                else if (mode == "PARAM")
                    param_defaults();
                else if (mode == "AXIS")
                    axis_defaults();
                else if (mode == "ADMIN")
                    admin_defaults();

            }
            else if (key == "room")
            {
                _elemData.att_set("VIEW", 0);

                if (mode == "MAIN")
                    main_defaults();
                else if (mode == "PARAM")
                    param_defaults();
                else if (mode == "AXIS")
                    axis_defaults();
                else if (mode == "ADMIN")
                    admin_defaults();
            }

        }
        private void defaults0()
        {
            // Set for the whole method so that the control assignments below do not fire actions.
            // It is cleared on the last line.
            m_defaults_is_running = true;

            // elevation
            const String elevation = "ELEVATION";

            int? view;
            view = null;
            // VIEW stays null when the attribute is missing, and then both the room and weather
            // radios end up unchecked.
            _elemData.att_get("VIEW", ref view);

            String mode = "";
            _elemData.att_get("MODE", ref mode);

            String[] stack = new String[0];
            _elemData.att_get("STACK", ref stack);

            CplMap_Unsorted<String[], String> tree_obj = cpl_elem_tree_obj(_treeData, new String[0],
                new CplMap_Unsorted<String[], String>());

            String act = "";
            Int32 iLst = tree_obj.IndexOfKey(stack);
            // act stays empty when the current STACK is not a key of the tree.
            if (iLst != -1) act = tree_obj.Values[iLst];


            Ename orig = new Ename();
            // bOrig is true when an ORIG attribute is present. In that case the room/weather
            // choice is locked below.
            Boolean bOrig = _elemData.att_get("ORIG", ref orig);

            radio_room.Checked = (view == 0);
            radio_weather.Checked = (view == 1);

            btn_elem_plus.Enabled = false;

            // Lock ROOM/WEATHER
            radio_weather.Enabled = radio_room.Enabled = !bOrig;


            // Object
            String obj;
            obj = "";

            // The object name comes from the field entry of act, or is empty when no field is
            // active.
            if (act == "")
                obj = "";
            else
                _fieldData.get(new Object[] { act, "OBJ" }, ref obj);
            // Axis
            object[] axis = Main.elemDir(new String[] { elevation, obj, "AXIS" });

            // When the element definition lists no axes for obj, the AXIS key list of the active
            // field is used instead.
            if (axis == null || axis.Length == 0)
            {
                axis = new Object[0];
                _fieldData.getKeyList(ref axis, new Object[] { act, "AXIS" });
            }


            // ---------------------------------------
            Int32 iBlk = 1;
            // iBlk defaults to 1, so the Param tab stays enabled unless PARM_EDIT is set to 0 or
            // no field is active.
            Main.elemGet(new Object[] { elevation, obj, "", "PARM_EDIT" }, ref iBlk);
            bool bPrm = (iBlk != 0);


            // Ctrl
            tab_param.Enabled = (bPrm) && (act != "") ? true : false;
            // The Axis tab is enabled only when at least one axis was found by either lookup.
            tab_axis.Enabled = ((axis != null) && (axis.Length > 0)) ? true : false;

            TabCtrl.Refresh();

            m_defaults_is_running = false;
        }

        private void main_action(String key)
        {
            if (m_defaults_is_running) return;

            const String elevation = "ELEVATION";

            Int32 iFrame = 0;
            _elemData.att_get("IS_FRAME", ref iFrame);
            // bFrame, bField and bSymbol are read from IS_FRAME, IS_FIELD and IS_SYMBOL, where 1
            // means set.
            bool bFrame = (iFrame == 1);

            Int32 iField = 0;
            _elemData.att_get("IS_FIELD", ref iField);
            bool bField = (iField == 1);

            Int32 iSymbol = 0;
            _elemData.att_get("IS_SYMBOL", ref iSymbol);
            bool bSymbol = (iSymbol == 1);

            String[] frm = new String[0];
            // FRM_LST and FLD_LST are the candidate lists from which the cb_field entries are
            // chosen below.
            _elemData.att_get("FRM_LST", ref frm);

            String[] fld = new String[0];
            _elemData.att_get("FLD_LST", ref fld);

            String[] stack = new String[0];
            _elemData.att_get("STACK", ref stack);

            int? view;
            view = null;
            _elemData.att_get("VIEW", ref view);

            CplMap_Unsorted<String[], String> tree_obj = cpl_elem_tree_obj(_treeData, new String[0],
                new CplMap_Unsorted<String[], String>());


            String act = "";
            Int32 iLst = tree_obj.IndexOfKey(stack);
            if (iLst != -1) act = tree_obj.Values[iLst];


            // ---------------------------------------
            Ename orig = new Ename();
            Boolean bOrig = _elemData.att_get("ORIG", ref orig);
            bool bEditorig = false;
            // With an ORIG entity, editing the original follows its elevation type or model.
            // Without one, it follows the ELEVATIONTYPE config value, where 1 means on.
            if (!Ename.isNullOrEmpty(orig)) bEditorig = cpl.elevationType(orig) || cpl.elevationModel(orig);
            else
            {
                Int32 evt = 0;
                Main.cfgGet("ELEVATIONTYPE", ref evt);
                bEditorig = evt == 1 ? true : false;
            }


            String obj = "";

            // ---------------------------------------
            if (act.Length == 0)
            {
                obj = "";
                fld = CplArray.InsertAt<String>(fld, 0, "");
            }
            else if (act == cpl.lst_key(stack, "\\"))
            {
                _fieldData.get(new Object[] { act, "OBJ" }, ref obj);

                String vType = "";
                Main.elemGet(new Object[] { elevation, obj, "", "TYPE" }, ref vType);

                fld = (vType == "FRAME") ? frm : fld;

                if (vType != "FRAME") fld = CplArray.InsertAt<String>(fld, 0, "");
                if (CplArray.IndexOf<String>(fld, obj) == -1) fld = new String[] { obj };
            }
            else
            {
                _fieldData.get(new Object[] { act, "OBJ" }, ref obj);

                String vType = "";
                Main.elemGet(new Object[] { elevation, obj, "", "TYPE" }, ref vType);

                // Otherwise the same list is chosen without the empty entry, except that one is
                // added when the stack is deeper than one level and more than one choice is left.
                fld = (vType == "FRAME") ? frm : fld;
                if (CplArray.IndexOf<String>(fld, obj) == -1) fld = new String[] { obj };

                if (stack.Length > 1 && fld.Length > 1) fld = CplArray.InsertAt<String>(fld, 0, "");
            }


            // ---------------------------------------
            DataItem dVar = cpl_elem_variants(obj);

            // Event Control -------------------------
            if (key == "obj")
            {
                int? iStack = null;
                iStack = lb_obj_tab_elem.SelectedIndex;


                String[] sStack = new String[0];
                // The selected index picks a key from tree_obj in key order. STACK changes only
                // when that key is non-empty and differs from the current stack.
                sStack = tree_obj.Keys[iStack.Value];
                if ((iStack.HasValue) && (sStack.Length > 0) && (!CplArray.Equals<String>(stack, sStack)))
                {
                    _elemData.att_set("STACK", sStack);

                    // defaults0 runs before main_defaults because tab enabling depends on the new
                    // stack.
                    this.defaults0();
                    this.main_defaults();
                }

            }
            else if (key == "mark")
            {
                // MARK exists only while checked, since unchecking removes the attribute instead
                // of writing 0.
                if (chk_mark.Checked == true) _elemData.att_set("MARK", 1);
                else _elemData.att_remove("MARK");

                this.main_defaults();
            }
            else if (key == "is_frame")
            {
                int? v = null;
                // Unchecked writes 0, and checked passes null instead of 1.
                if (chk_is_frame.Checked == false) v = 0;

                ath_elem_field_set(stack, new String[] { "IS_FRAME" }, v);

                this.main_defaults();
            }
            else if (key == "is_symbol")
            {
                ath_elem_field_set(stack, new String[] { "IS_SYMBOL" }, (chk_is_symbol.Checked == false) ? 0 : (object)null);

                this.main_defaults();
            }
            else if (key == "field")
            {
                int? iField2 = null;
                iField2 = (int?)cb_field.SelectedIndex;

                String sField = "";
                // The chosen name is looked up in the same list main_action just built, so the
                // combo index lines up with fld.
                if ((iField2.HasValue) && (fld != null) && (fld.Length > iField2.Value)) sField = fld[iField2.Value];


                // Choosing the current object, or a name equal to act, changes nothing.
                if (sField == obj) { }
                else if (act == sField) { }
                else
                {
                    // When editing the original, VIEW is flipped to 1 - view during
                    // cpl_elem_init_field and then set back. For example, view 0 is 1 during the
                    // init and 0 afterwards.
                    if (bEditorig) _elemData.att_set("VIEW", 1- view.Value);

                    cpl_elem_init_field(stack, sField);

                    _elemData.att_set("VIEW", view.Value);

                    this.defaults0();
                    this.main_defaults();
                }

            }
            else if (key == "variant")
            {
                int? iVariant = null;
                iVariant = (int?)cb_variant.SelectedIndex;

                Object[] vArr = new Object[0];
                if (dVar != null) dVar.getKeyList(ref vArr);
                // Empty variant keys are removed, so combo index i is the i-th non-empty key of
                // dVar.
                vArr = CplArray.Remove<Object>(vArr, "");

                String sVariant = "";
                if ((iVariant != null) && (vArr.Length > iVariant.Value)) sVariant = (String)vArr[iVariant.Value];


                // iView keeps the original view, and view itself is flipped when editing the
                // original. VIEW is set back to iView at the end whichever branch runs.
                int? iView = view;
                if (bEditorig)  view = 1 - view.Value;

                _elemData.att_set("VIEW", view.Value);


                String vVar = "";
                _fieldData.get(new Object[] { act, "VARIANT" }, ref vVar);

                // .........
                if (sVariant == vVar) { }
                else if (act == cpl.lst_key(stack, "\\"))
                {
                    cpl_elem_init_field(stack, obj, sVariant);

                    _elemData.att_set("VIEW", iView.Value);

                    this.defaults0();
                    this.main_defaults();
                }
                else if (act == cpl.lst_key(stack, "\\") + view.ToString())
                {

                    String[] Assocs = cpl_elem_dlg_field_view_assoc(stack, act);

                    for (Int32 iAssoc = 0; iAssoc < Assocs.Length; iAssoc++)
                    {
                        String sAssoc = Assocs[iAssoc];
                        // Each associated entry ends in a single view character. For "A\B1" the
                        // path is {A,B} and the view is "1".
                        String sElev = sAssoc.Substring(0, sAssoc.Length - 1);
                        String[] asElev = sElev.Split("\\".ToCharArray());
                        String sView = sAssoc.Substring(sAssoc.Length - 1);

                        cpl_elem_init_field(asElev, obj, sVariant, sView);
                    }

                    // The associated fields are set first and the current stack last, and the tree
                    // is then updated with the view.
                    cpl_elem_init_field(stack, obj, sVariant, view.ToString());

                    if (view.HasValue) cpl_elem_tree_set(new String[] { }, view.Value);

                    _elemData.att_set("VIEW", iView.Value);

                    this.defaults0();
                    this.main_defaults();
                }

                _elemData.att_set("VIEW", iView.Value);
            }
            else if (key == "fld_g")
            {
                // The five CUT positions, CUT, TL, TR, BL and BR, get the same letter. The other
                // two branches repeat this with H and V.
                String[] asPos = { "CUT", "TL", "TR", "BL", "BR" };
                foreach (String sPos in asPos)
                    ath_elem_field_set(stack, new String[] { "CUT", sPos }, "G");

                this.main_defaults();
            }
            else if (key == "fld_h")
            {
                String[] asPos = { "CUT", "TL", "TR", "BL", "BR" };
                foreach (String sPos in asPos)
                    ath_elem_field_set(stack, new String[] { "CUT", sPos }, "H");

                this.main_defaults();
            }
            else if (key == "fld_v")
            {
                String[] asPos = { "CUT", "TL", "TR", "BL", "BR" };
                foreach (String sPos in asPos)
                    ath_elem_field_set(stack, new String[] { "CUT", sPos }, "V");

                this.main_defaults();
            }

            else if (key == "fld_var")
            {
                // Leaves without a refresh, so this radio does nothing.
                return;
            }
            else if (key == "fld_cut")
            {
                // Saves a snapshot of the element data taken from config before PARM is set to
                // FIELD and the cut dialog opens.
                DataItem save = _elemData.gen_from_cfg(true);

                _elemData.att_set("PARM", "FIELD");

                ElemCutDlg dlg = new ElemCutDlg();
                dlg.ShowDialog();

                // Only m_ret 1 keeps the dialog's changes. Any other result writes the snapshot
                // back to config.
                if (dlg.m_ret == 1)
                {
                    DataItem data = ath_elem_field_data(act);
                    if (data != null)
                    {
                        DataItem cut = data.get("CUT");
                        if (cut != null)
                        {
                            // The combined CUT entry is cleared before the check. When
                            // ath_elem_cut_equal returns true, the TL value is stored back as the
                            // common CUT value.
                            cut.set("CUT", null);

                            if (ath_elem_cut_equal(cut))
                            {
                                double dCut = 0;
                                if (data.get(new Object[] { "CUT", "TL" }, ref dCut)) ath_elem_field_set(stack, new String[] { "CUT", "CUT" }, dCut);
                            }

                        }
                    }
                                      

                    this.main_defaults();
                }
                else
                {
                    _elemData.gen_to_cfg(save, true);
                }

            }

        }
    }
}
