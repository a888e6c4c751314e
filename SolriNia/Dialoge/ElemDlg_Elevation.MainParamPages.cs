/*
 * Fills the elevation dialog's main page from the element's stored attributes, and turns
 * parameter-page control changes back into attribute updates. main_defaults resolves the selected
 * tree node (STACK) to a field key and field record, then loads the object list, field and variant
 * combos, cut radios, axis tab and preview image from them. param_defaults0 rebuilds the form
 * title and the congenial list and trims the stored CONGENIAL list. param_action dispatches on a
 * key string, writes into _fieldData or _frameData, stores those back into _elemData and reruns
 * the defaults methods. Both defaults methods keep m_defaults_is_running true while they run, and
 * param_action returns at once while it is set, so filling controls does not write values back.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Fassaden-Profil Parameter
    /// </summary>
    public partial class ElemDlg_Elevation : CplForm
    {
        //--------------------------------------------------------
        //---------------------------------------------------------------
        /// <summary>
        /// Vernagele alle defaults
        /// </summary>
        private void main_defaults()
        {
            // Set for the whole fill, so control events raised by the assignments below are
            // ignored by param_action instead of writing back into the element data.
            m_defaults_is_running = true;
            //--------------------------------------------------------
            cpl_elem_dlg_field_purge();
            //--------------------------------------------------------
            string ent_type = ("ELEVATION");

            // There are two candidate lists for the field combo: FRM_LST is used when the selected
            // object's TYPE is FRAME, and FLD_LST otherwise.
            string[] frm_all = new string[0];
            _elemData.att_get("FRM_LST", ref frm_all);
            string[] fld_all = new string[0];
            _elemData.att_get("FLD_LST", ref fld_all);

            string part_frame = "";
            _elemData.att_get("PART_FRAME", ref part_frame);

            string part_sash = "";
            _elemData.att_get("PART_SASH", ref part_sash);

            string part_symbol = "";
            _elemData.att_get("PART_SYMBOL", ref part_symbol);

            int? view = null;
            _elemData.att_get("VIEW", ref view);

            // STACK is the path of the current tree node and the lookup key into the tree map
            // built next.
            string[] stack = new string[0];
            _elemData.att_get("STACK", ref stack);

            // tm_obj maps each tree path to its field key. e_key stays empty when the current
            // stack is not in the map, and that empty key selects the "not assigned" case below.
            CplMap_Unsorted<string[], string> tm_obj = cpl_elem_tree_obj(_treeData, new string[0], new CplMap_Unsorted<string[], string>());
            string e_key = "";
            int idx = tm_obj.IndexOfKey(stack);
            if (idx != -1) e_key = tm_obj.Values[idx];

            // A missing field record is replaced by an empty DataItem, so f_data is not null from
            // here on and the later null checks on it always pass.
            DataItem f_data = ath_elem_field_data(e_key);
            if (f_data == null) f_data = new DataItem();
            //-----------------------------------------------------
            Ename e_orig = new Ename();
            // With an ORIG entity, isElevation comes from that entity's type or model. Without
            // one, it comes from config: ELEVATIONTYPE 1 means elevation, and any other value, or
            // the default 0, does not.
            bool isOrig = _elemData.att_get("ORIG", ref e_orig);
            bool isElevation = false;
            if (!Ename.isNullOrEmpty(e_orig)) isElevation =cpl.elevationType(e_orig) || cpl.elevationModel(e_orig);
                else {
                    int et = (int)0;
                    Main.cfgGet("ELEVATIONTYPE" , ref et);
                    isElevation = (et == 1);}
            //-----------------------------------------------------

            int vt = view.Value;
            //------------------------------------------------------
            DataItem e_data = new DataItem();
            string f_cut = "";
            string e_name = "";
            //------------------------------------------------------
            if (e_key.Length == 0)
            {
                // With no field key, "" is put at the front so the combo can show the "not
                // assigned" entry and select it (IndexOf of "" is 0).
                e_name = "";
                fld_all = CplArray.InsertAt(fld_all, 0, "");
            }
            else if (e_key == cpl.lst_key(stack, "\\"))
            {
                // Key built from the whole stack: for a FRAME object the frame list is used
                // without an empty entry, and other types get "" in front. If the object's name is
                // missing from the chosen list, the list shrinks to just that name, and the combo
                // is then disabled because it has one entry.
                _fieldData.get(e_key, "OBJ", ref e_name);
                e_data = Main.elemGet(ent_type, e_name, "");
                //-----------------------------------
                string atyp = "";
                if (e_data != null) e_data.get("TYPE", ref atyp);
                fld_all = (atyp == "FRAME") ? frm_all : fld_all;
                if (atyp != "FRAME")
                    fld_all = CplArray.InsertAt(fld_all, 0, "");
                if (CplArray.IndexOf(fld_all, e_name) == -1)
                    fld_all = new string[] { e_name };
                //-----------------------------------
                if (f_data != null)
                    f_data.get("CUT", "CUT", ref f_cut);
            }
            else
            {
                // For any other key, "" is added only when the stack is deeper than one level and
                // the list still offers more than one choice. A one-entry list therefore stays at
                // one entry and keeps the combo disabled.
                _fieldData.get(e_key, "OBJ", ref e_name);
                e_data = Main.elemGet(ent_type, e_name, "");
                //-----------------------------------
                string atyp = "";
                // As in the branch above, e_data is checked for null here.
                if (e_data != null) e_data.get("TYPE", ref atyp);
                fld_all = (atyp == "FRAME") ? frm_all : fld_all;
                if (CplArray.IndexOf(fld_all, e_name) == -1) fld_all = new string[] { e_name };
                //-----------------------------------
                if (stack.Length > 1 && fld_all.Length > 1) fld_all = CplArray.InsertAt(fld_all, 0, "");
                //-----------------------------------
                if (f_data != null)
                    f_data.get("CUT","CUT", ref f_cut);
            }
            //-------------------------------------------------------
            object[] d_axis = Main.elemDir(new string[] { ent_type, e_name, "AXIS" });
            // Axis names come from the element definition first. When it has none, the keys under
            // AXIS in this field's own data are used, and an empty result disables tab_axis.
            if (d_axis == null || d_axis.Length ==0)
            { 
                d_axis = new object[0];
                _fieldData.getKeyList(ref d_axis, e_key, "AXIS");
            }
            //-------------------------------------------------------
            int compound = (int)1;
            // PARM_EDIT starts at 1, so only an explicit 0 turns parameter editing off.
            Main.elemGet(ent_type, e_name, "", "PARM_EDIT", ref compound);
            bool allow_param_edit = (compound != 0);
            //-------------------------------------------------------
            bool isFrame = false;
            bool isSymbol = false;
            bool isSymbolVariant = false;
            string elmSymbol = "";
            if (f_data != null)
            {
                // IS_FRAME starts at 1, but a frame is never reported when parameter editing is
                // off.
                compound = (int)1;
                f_data.get("IS_FRAME", ref compound);
                isFrame = (compound != 0);
                isFrame = (!allow_param_edit) ? false : isFrame;
                //------------------------------------------------
                elmSymbol = "";
                // Any SYMBOL value other than "NIL" counts as a symbol, including the empty string
                // the variable starts with.
                f_data.get("SYMBOL",ref elmSymbol);
                if (elmSymbol != "NIL") isSymbol = true;
                //-------------------------------------------------
                compound = (int)1;
                // IS_SYMBOL starts at 1 and only counts when a symbol exists. The result becomes
                // the checked state of chk_is_symbol.
                f_data.get("IS_SYMBOL", ref compound);
                isSymbolVariant = (compound != 0);
                isSymbolVariant = (!isSymbol) ? false : isSymbolVariant;
            }
            //-------------------------------------------------------
            lb_obj_tab_elem.Items.Clear();
            // The list text is built over the same tm_obj map, so item i stands for
            // tm_obj.Keys[i]. The selection below relies on that match.
            string[] obj = cpl_elem_tree_txt(_elemData.gen_from_cfg(true),tm_obj);
            foreach (string o in obj) lb_obj_tab_elem.Items.Add(o);
            //-----------------------------------------------------------
            int? idx_Obj = null;
            idx_Obj = CplArray.IndexOf(tm_obj.Keys, stack);
            if (lb_obj_tab_elem.Items.Count > 0 && idx_Obj != null && idx_Obj != -1)
                if (idx_Obj <= lb_obj_tab_elem.Items.Count)
                    lb_obj_tab_elem.SelectedIndex = idx_Obj.Value;
            //-------------------------------------------------------
            cb_field.Items.Clear();
            // Combo entries follow the order of fld_all, so a combo index equals an index into
            // fld_all. "" shows the not-assigned message, and other keys show their LABEL passed
            // through getMsg with the label as both key and fallback.
            foreach (var key in fld_all)
            {
                string lbl = "";
                if (key == "") lbl = Main.getMsg("CYSATOR_DRAW_014", "nicht zugeordnet");
                else
                {
                    e_data =
                        Main.elemGet(ent_type, key, "");
                    if (e_data != null) e_data.get("LABEL", ref lbl);
                }
                cb_field.Items.Add(Main.getMsg(lbl, lbl));
            }
            int? idx_fld = null;
            idx_fld = CplArray.IndexOf(fld_all, e_name);
            if (cb_field.Items.Count > 0 && idx_fld != null && idx_fld != -1)
                if (idx_fld <= cb_field.Items.Count)
                    cb_field.SelectedIndex = idx_fld.Value;
            //----------------------------------------------------------
            DataItem var_list = cpl_elem_variants(e_name);
            string variant = "";
            if (f_data != null) f_data.get("VARIANT",ref variant);
            object[] var_keys = new object[0];
            if (var_list != null) var_list.getKeyList(ref var_keys);
            var_keys = CplArray.Remove(var_keys, "");
            if (CplArray.IndexOf(var_keys, variant) == -1 && var_keys.Length > 0) variant = ((string)var_keys[0]);
            else if (CplArray.IndexOf(var_keys, variant) == -1 && var_keys.Length == 0) variant = "";
            //---------------------------------------------------------
            cb_variant.Items.Clear();
            // Labels are looked up in var_list by the same keys, so a combo index equals an index
            // into var_keys.
            foreach (string var_key in var_keys)
            {
                string lbl = "";
                var_list.get(var_key,"LABEL", ref lbl);
                cb_variant.Items.Add(Main.getMsg(lbl, lbl));
            }
            // An empty variant disables the combo and leaves its selection unset.
            if (variant.Length > 0)
            {
                cb_variant.Enabled = true;
                int? idx_var = null;
                idx_var = CplArray.IndexOf(var_keys, variant);
                if (cb_variant.Items.Count > 0 && idx_var != null && idx_var != -1)
                    if (idx_var <= cb_variant.Items.Count)
                        cb_variant.SelectedIndex = idx_var.Value;
            }
            else
            {
                cb_variant.Enabled = false;
            }
            //--------------------------------------------------------
            chk_is_frame.Checked = isFrame;
            // The frame checkbox, the parameter tab, the three cut radios and the cut button are
            // all editable only when parameter editing is allowed and a field is assigned.
            chk_is_frame.Enabled = ((allow_param_edit && (e_key != "")));
            //-------------------------------------------
            chk_is_symbol.Checked = isSymbolVariant;
            chk_is_symbol.Enabled = (isSymbol);
            //--------------------------------------------------------
            if (allow_param_edit && e_key != "")
            {
                tab_param.Enabled = true;
                Control[] ctrl = new Control[] { radio_fld_g, radio_fld_v, radio_fld_h, btn_fld_cut };
                foreach (Control c in ctrl) c.Enabled = true;
            }
            else
            {
                tab_param.Enabled = false;
                Control[] ctrl = new Control[] { radio_fld_g, radio_fld_v, radio_fld_h, btn_fld_cut };
                foreach (Control c in ctrl) c.Enabled = false;
            }
            //---------------------------------------------------------
            cb_field.Enabled = ((fld_all.Length > 1));
            // radio_fld_var is never enabled here. It is only checked, to show that the field's
            // cuts differ.
            radio_fld_var.Enabled = false;
            DataItem f_cut_data = null;
            if (f_data != null)  f_cut_data = (f_data.get("CUT") as DataItem);
            //---------------------------------------------------------
            if (e_key != "")
            {
                // When ath_elem_cut_equal returns false for the CUT data, only the var radio is
                // checked. Otherwise the stored CUT value G, H or V picks its radio, and any other
                // value leaves the radios as they were.
                if (!ath_elem_cut_equal(f_cut_data))
                {
                    radio_fld_g.Checked = false;
                    radio_fld_h.Checked = false;
                    radio_fld_v.Checked = false;
                    radio_fld_var.Checked = true;
                }
                else if (f_cut == "G")
                {
                    radio_fld_g.Checked = true;
                    radio_fld_h.Checked = false;
                    radio_fld_v.Checked = false;
                    radio_fld_var.Checked = false;
                }
                else if (f_cut == "H")
                {
                    radio_fld_g.Checked = false;
                    radio_fld_h.Checked = true;
                    radio_fld_v.Checked = false;
                    radio_fld_var.Checked = false;
                }
                else if (f_cut == "V")
                {
                    radio_fld_g.Checked = false;
                    radio_fld_h.Checked = false;
                    radio_fld_v.Checked = true;
                    radio_fld_var.Checked = false;
                }
            }
            //---------------------------------------------------------
            tab_axis.Enabled = (d_axis.Length > 0);
            TabCtrl.Refresh();
            //---------------------------------------------------------
            int? mrk = null;
            // A MARK attribute checks chk_mark and marks the stack as active.
            _elemData.att_get("MARK",ref mrk);
            DataItem d_mark = new DataItem();
            if (mrk != null)
            {
                chk_mark.Checked = true;
                d_mark.set("ACT",stack);
                if (e_key == "") d_mark.set("FIELD",stack);
            }
            else chk_mark.Checked = false;
            // With no field key, FIELD is set to the stack whether or not MARK exists.
            if (e_key == "") d_mark.set("FIELD", stack);
            // The preview gets a freshly generated attribute set with IS_ELEV added, together with
            // the marking data.
            DataItem atts_data = _elemData.gen_from_cfg(true);
            atts_data.set("IS_ELEV", isElevation);
            cpl_dcl_image_elem(dp_img, atts_data, d_mark);
            //----------------------------------------------------------
            DataItem calc_data = Main.cfgGet("*ELEM_CALC*");
            // An ERROR of FRAME or FIELD in the *ELEM_CALC* config shows the matching
            // corrected-width message, and any other value clears the label.
            string calc_error = "";
            calc_data.get("ERROR", ref calc_error);
            if (calc_error == "FRAME") lbl_msg.Text = Main.getMsg("CYSATOR_DRAW_015", "Profilbreite Rahmen korrigiert");
            else if (calc_error == "FIELD") lbl_msg.Text = Main.getMsg("CYSATOR_DRAW_016", "Profilbreite Flügel korrigiert");
            else lbl_msg.Text = "";

            //-------------------------------------------------------
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Rebuilds the title and congenial list for the current stack, and rewrites the stored
        /// CONGENIAL list so it holds only keys still congenial to the element.
        /// </summary>
        private void param_defaults0()
        { // Parameter Werte ohne Nebenwirkungen
            m_defaults_is_running = true;
            //-------------------------------------------------------
            string ent_type = ("ELEVATION");

            int? view = null;
            _elemData.att_get("VIEW", ref view);

            string[] stack = new string[0];
            _elemData.att_get("STACK", ref stack);

            string ent_obj = "";
            // The tree entry is read at the stack path extended by an empty element. With an empty
            // stack, ent_obj stays "".
            if (stack != null && stack.Length > 0) _treeData.get(CplArray.Append(stack, ""), ref ent_obj);
            //-------------------------------------------------------
            string e_name = "";
            _fieldData.get(ent_obj, "OBJ", ref e_name);

            string[] cogen = cpl_elem_cogenial(e_name);

            string dlg_title = "";
            Main.elemGet(ent_type, e_name, "", "LABEL", ref dlg_title);

            // tm_cogen starts with the element itself, and each stored key still in cogen is
            // inserted at the front. Example: stored {"A", "B"} with cogen {"A", "B", "C"} gives
            // {"B", "A", e_name}. Stored keys no longer in cogen are dropped.
            string[] tm_cogen = new string[] { e_name };
            string[] cfg_cogen = new string[0];
            _elemData.att_get("CONGENIAL", ref cfg_cogen);
            foreach (string key in cfg_cogen)
            {
                if (CplArray.Contains(cogen, key))
                    tm_cogen = CplArray.InsertAt(tm_cogen, 0, key);
            }
            //------------------------------
            _elemData.att_set("CONGENIAL", tm_cogen);
            //--------------------------------------------------------
            string title = Main.getMsg("CYSATOR_DCL_DRAW_022", "Parameter") + " " + Main.getMsg(dlg_title, dlg_title);
            setFormText("", title);
            //------------------------------------------------------
            lb_cogenial.Items.Clear();
            // List index 0 is the element itself, followed by cogen in order. The congenial branch
            // of param_action indexes the same sequence.
            foreach (string key in CplArray.InsertAt(cogen, 0, e_name))
            {
                dlg_title = "";
                Main.elemGet(ent_type, key, "","LABEL", ref dlg_title);
                lb_cogenial.Items.Add(Main.getMsg(dlg_title, dlg_title));
            }
            //-------------------------------------------------------
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles a change from a parameter-page control, identified by key. Most branches update
        /// _fieldData or _frameData, store it into _elemData and call param_defaults again.
        /// </summary>
        private void param_action(string key)
        {
            if (m_defaults_is_running) return;
            //-------------------------------------------------------
            string ent_type = ("ELEVATION");
            DataItem atts_data = _elemData.gen_from_cfg(true);
            if (atts_data==null) atts_data = new DataItem();

            int? view = null;
            _elemData.att_get("VIEW", ref view);

            string[] stack = new string[0];
            _elemData.att_get("STACK", ref stack);

            string ent_obj = "";
            if (stack!=null && stack.Length > 0) _treeData.get(CplArray.Append(stack, ""), ref ent_obj);
            //-------------------------------------------------------
            string e_name = "";
            _fieldData.get(ent_obj, "OBJ", ref e_name);

            string[] cogen = cpl_elem_cogenial(e_name);

            bool isCompound = false;
            int? compound = null;
            Main.elemGet(ent_type, e_name, "", "COMPOUND", ref compound);
            isCompound = (compound == 1);

            string okt_act = "";
            _frameData.get(ent_obj,"ACT_OKTANT",ref okt_act);
            string okt_frm = "";

            // The stored oktant is used as is in view 0. In any other view, including a missing
            // VIEW (null == 0 is false), it is mirrored 1↔7, 2↔6 and 3↔5, while 0, 4 and other
            // values stay unchanged. Example: okt_act "2" in view 1 gives okt_frm "6", so width
            // and over are read from FRAME/6.
            if (view == 0) okt_frm = okt_act;
            else if ("1" == okt_act) okt_frm = "7";
            else if ("2" == okt_act) okt_frm = "6";
            else if ("3" == okt_act) okt_frm = "5";
            else if ("5" == okt_act) okt_frm = "3";
            else if ("6" == okt_act) okt_frm = "2";
            else if ("7" == okt_act) okt_frm = "1";
            else okt_frm = okt_act;

            double width_frm = 0;
            _fieldData.get(ent_obj,"FRAME", okt_frm,"WIDTH", ref width_frm);
            double over_frm = 0;
            _fieldData.get(ent_obj, "FRAME", okt_frm, "OVER", ref over_frm);
            DataItem atts = ath_elem_field_data(ent_obj);
            bool rb_fld_B = ath_elem_fb_equal("B", atts);
            bool rb_fld_FB = ath_elem_fb_equal("FB", atts);

            // Built the same way as in main_defaults, so the param list's selected index maps to
            // tm_obj.Keys.
            CplMap_Unsorted<string[], string> tm_obj = cpl_elem_tree_obj(_treeData,new string[0],new CplMap_Unsorted<string[], string>());

            if (key == "obj")
            {
                int? idx_obj = null;
                idx_obj = lb_obj_tab_param.SelectedIndex;
                string[] s_obj = new string[0];
                s_obj = tm_obj.Keys[idx_obj.Value];

                // Only a different, non-empty path changes STACK. param_defaults0 runs first so
                // the title and congenial list already match the new node.
                if (idx_obj != null && s_obj.Length > 0 && !CplArray.Equals(stack, s_obj))
                {
                    _elemData.att_set("STACK", s_obj);
                    param_defaults0();
                    param_defaults();
                }
            }
            //--------------------------------------------------------
            else if (CplArray.Contains(new string[] { "0", "1", "2", "3", "4", "5", "6", "7" }, key))
            {
                // The clicked oktant is stored unmirrored. The mirrored value is derived again on
                // the next call.
                _frameData.set(ent_obj, "ACT_OKTANT", key);
                _elemData.att_set("FRAME", _frameData);
                param_defaults();
            }
            //---------------------------------------------------------
            else if (key == "width")
            {
                double w = width_frm;
                tb_width.getVal(ref w);
                string f_width = "";
                // Even oktants 0, 2, 4 and 6 map to B1 to B4, and all others map to B0. The
                // field-level key is overwritten only when _fieldData.get finds it. Example:
                // okt_frm "4" and width 35 set FRAME/4/WIDTH to 35, and set B3 to 35 if B3 is
                // present.
                if (okt_frm == "0") f_width = "B1";
                else if (okt_frm == "2") f_width = "B2";
                else if (okt_frm == "4") f_width = "B3";
                else if (okt_frm == "6") f_width = "B4";
                else f_width = "B0";
                _fieldData.set(ent_obj, "FRAME", okt_frm, "WIDTH", w);
                double fx = 0;
                if (_fieldData.get(ent_obj, f_width, ref fx)) _fieldData.set(ent_obj, f_width, w);
                _elemData.att_set("FIELD", _fieldData);
                param_defaults();
            }
            //---------------------------------------------------------
            else if (key == "over")
            {
                double o = over_frm;
                tb_over.getVal(ref o);
                string f_over = "";
                // Same oktant mapping as for width, using the FB keys for the overlap.
                if (okt_frm == "0") f_over = "FB1";
                else if (okt_frm == "2") f_over = "FB2";
                else if (okt_frm == "4") f_over = "FB3";
                else if (okt_frm == "6") f_over = "FB4";
                else f_over = "FB0";
                _fieldData.set(ent_obj, "FRAME", okt_frm, "OVER", o);
                double fx = 0;
                if (_fieldData.get(ent_obj, f_over, ref fx)) _fieldData.set(ent_obj, f_over, o);
                _elemData.att_set("FIELD", _fieldData);
                param_defaults();
            }
            //---------------------------------------------------------
            else if (key == "width_equal")
            {
                // Copies the current oktant's width to every oktant under FRAME. When B0 exists,
                // B0 to B4 are all set to that width, even those not present before.
                object[] okt_keys = new object[0];
                _fieldData.getKeyList(ref okt_keys, ent_obj, "FRAME");
                foreach (var okt in okt_keys) _fieldData.set(ent_obj, "FRAME", okt, "WIDTH", width_frm);
                double w0 = 0;
                if (_fieldData.get(ent_obj, "B0", ref w0))
                {
                    string[] f_keys = new string[] { "B0", "B1", "B2", "B3", "B4" };
                    foreach (var k in f_keys) _fieldData.set(ent_obj, k, width_frm);
                }
                _elemData.att_set("FIELD", _fieldData);
                param_defaults();
            }
            //---------------------------------------------------------
            else if (key == "over_equal")
            {
                // Same as width_equal, for OVER and the FB0 to FB4 keys.
                object[] okt_keys = new object[0];
                _fieldData.getKeyList(ref okt_keys, ent_obj, "FRAME");
                foreach (var okt in okt_keys) _fieldData.set(ent_obj, "FRAME", okt, "OVER", over_frm);
                double o0 = 0;
                if (_fieldData.get(ent_obj, "FB0", ref o0))
                {
                    string[] f_keys = new string[] { "FB0", "FB1", "FB2", "FB3", "FB4" };
                    foreach (var k in f_keys) _fieldData.set(ent_obj, k, over_frm);
                }
                _elemData.att_set("FIELD", _fieldData);
                param_defaults();
            }
            //---------------------------------------------------------
            else if (key == "depth")
            {
                // The box value is written back after reading. ath_elem_field_set always stores it
                // at the stack path, but param_defaults reruns only when the value changed.
                double depth0 = 0;
                atts.get("DEPTH", ref depth0);
                double depth = depth0;
                tb_depth.getVal(ref depth);
                tb_depth.setVal(depth);
                ath_elem_field_set(stack, new string[] { "DEPTH" }, depth);
                if (depth != depth0) param_defaults();
            }
            //---------------------------------------------------------
            else if (key == "vt")
            {
                // Same handling as depth, for the VT value.
                double vt0 = 0;
                atts.get("VT", ref vt0);
                double vt_cm = vt0;
                tb_vt.getVal(ref vt_cm);
                tb_vt.setVal(vt_cm);
                ath_elem_field_set(stack, new string[] { "VT" }, vt_cm);
                if (vt_cm != vt0) param_defaults();
            }
            //---------------------------------------------------------
            else if (key == "congenial")
            {
                // Index 0, the element itself, always ends up selected and is prepended when it
                // was deselected. The selection is cleared and reapplied while m_action_is_running
                // is true.
                string[] tm_cogen = null;
                int[] sel_obj = new int[lb_cogenial.SelectedIndices.Count];
                lb_cogenial.SelectedIndices.CopyTo(sel_obj,0);
                if (!CplArray.Contains(sel_obj,(int)0)) sel_obj = CplArray.InsertAt(sel_obj,0,0);
                lb_cogenial.SelectedItems.Clear();
                m_action_is_running = true;
                foreach (int i in sel_obj)  lb_cogenial.SetSelected(i,true);
                var sel_items = lb_cogenial.SelectedIndices;
                m_action_is_running = false;
                // Each selected index picks from e_name followed by cogen, the same order the list
                // was filled in. Each pick goes to the front, so the stored order is the reverse
                // of the selection. Example: cogen {"A", "B"} and selection {0, 2} give {"B",
                // e_name}.
                foreach (int i in sel_obj) tm_cogen = CplArray.InsertAt(tm_cogen, 0, CplArray.InsertAt(cogen, 0, e_name)[i]);
                _elemData.att_set("CONGENIAL", tm_cogen);
            }
            //---------------------------------------------------------
            else if (key == "take")
            {
                // Applying the congenial selection is left to cpl_elem_dlg_param_congenial_set.
                // This branch does not update _fieldData, _frameData or the stored attributes
                // itself.
                cpl_elem_dlg_param_congenial_set();
            }
        }
    }
}
