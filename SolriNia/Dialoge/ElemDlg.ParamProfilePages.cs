/*
 * Loads and edits the element parameter fields and the frame, sash and infill profile settings of
 * ElemDlg. All values live in the shared Main configuration store. Each profile page has a
 * defaults method and an action method. The defaults method reads the stored values into the
 * controls and redraws the preview in displayImage1. The action method takes one control key,
 * writes a changed value back and then calls the matching defaults method. The defaults methods
 * set m_defaults_is_running while they fill controls, and every action method here returns at once
 * while it is set, so action calls made during a refill do nothing. ath_elem_profile_action0 picks
 * the active profile page through PR_MODE, shows its popup and then reloads that page.
 */
namespace SolriNia.Dialoge
{
    using System;
    using System.Windows.Forms;
    using Cpl_Net;
    using SolriNia.Basics;
    using SolriNia.Controls;

    public partial class ElemDlg : CplForm
    {
        /// <summary>
        /// Fills the twelve elevation parameter boxes, their two variation check boxes and the
        /// congenial list from the field selected in the element tree. Keys and TB are parallel
        /// arrays, so a key's index in Keys picks its text box. They must stay the same length and
        /// order.
        /// </summary>
        private void ath_elem_param_defaults()
        {
            string BaseKeyPath = "ELEVATION";
            string[] Keys = { "b0", "b1", "b2", "b3", "b4", "vt", "depth", "fb0", "fb1", "fb2", "fb3", "fb4" };
            cplTextBox[] TB = { tb_b0, tb_b1, tb_b2, tb_b3, tb_b4, tb_vt, tb_depth, tb_fb0, tb_fb1, tb_fb2, tb_fb3, tb_fb4 };

            // Raised for the whole refill so that action methods triggered while controls change
            // return early. It is cleared only at the end, so an exception in between would leave
            // it set.
            m_defaults_is_running = true;

            DataItem cfg = Main.cfgGet("*ELEM*");
            // A missing *ELEM* section is replaced by an empty item, so every later lookup on cfg
            // just finds nothing and keeps its default.
            if (cfg == null) cfg = new DataItem();

            int? view = null;
            cfg.get(new string[] { "VIEW" }, ref view);

            DataKey tree = new DataKey("TREE");
            DataItem tree_item = null;
            if (cfg != null) tree_item = cfg.get(tree);
            if (tree_item == null) tree_item = new DataItem();

            string[] stack = { };
            cfg.get(new string[] { "STACK" }, ref stack);

            string s = "";
            // The current field name is read from the tree at the STACK path with an empty last
            // segment appended. With an empty or missing stack, s stays "" and the lookups below
            // use an empty field name.
            if (stack != null && stack.Length > 0) tree_item.get(CplArray.Append(stack, ""), ref s);

            string obj = "";
            // The field's object name, read under FIELD and s. It keys the *ATH_ELEM* settings and
            // heads the congenial search list below.
            cfg.get(new string[] { "FIELD", s, "OBJ" }, ref obj);

            bool is_compound = false;
            int? val_i = null;
            Main.cfgGet(new string[] { "*ATH_ELEM*", BaseKeyPath, obj, "", "COMPOUND" }, ref val_i);
            if (val_i != null && val_i.Value == 1) is_compound = true;

            DataItem elem_field = cpl_elem_field_data(s);
            // is_b and is_fb come from the field data and decide whether the B1 to B4 and FB1 to
            // FB4 boxes can be edited.
            bool is_b = cpl_elem_fb_equal("B", elem_field);
            bool is_fb = cpl_elem_fb_equal("FB", elem_field);

            string[] congenial = ath_elem_cogenial_lst(obj);

            string[] g_congenial = null;
            Main.cfgGet(new string[] { "*ELEM*", "CONGENIAL" }, ref g_congenial);

            int val_j = 1;
            // Editing is on unless PARM_EDIT is stored for this object as 0. A missing entry makes
            // cfgGet return false, which counts as on.
            bool param_edit = !Main.cfgGet(new string[] { "*ATH_ELEM*", BaseKeyPath, obj, "", "PARM_EDIT" }, ref val_j) || val_j != 0;

            DataItem item = new DataItem();
            // Maps each text box key to the field data name shown in it. With VIEW equal to 1 the
            // mapping is straight, so b2 shows B2.
            if (view != null && view.Value == 1)
            {
                item.set("b0", "B0"); item.set("b1", "B1"); item.set("b2", "B2"); item.set("b3", "B3"); item.set("b4", "B4");
                item.set("fb0", "FB0"); item.set("fb1", "FB1"); item.set("fb2", "FB2"); item.set("fb3", "FB3"); item.set("fb4", "FB4");
                item.set("depth", "DEPTH");
                item.set("vt", "VT");
            }
            else
            {
                // In every other view, including a missing VIEW, the second and fourth entries are
                // swapped. For example, tb_b2 shows B4 and tb_b4 shows B2, and likewise for the FB
                // boxes.
                item.set("b0", "B0"); item.set("b1", "B1"); item.set("b2", "B4"); item.set("b3", "B3"); item.set("b4", "B2");
                item.set("fb0", "FB0"); item.set("fb1", "FB1"); item.set("fb2", "FB4"); item.set("fb3", "FB3"); item.set("fb4", "FB2");
                item.set("depth", "DEPTH");
                item.set("vt", "VT");
            }

            if (param_edit)
            {
                object[] keylist = { };
                // Walks the mapping built above. Each key read back must appear in Keys, because
                // its index selects the text box.
                if (item != null) item.getKeyList(ref keylist);
                foreach (object o in keylist)
                {
                    string key = (string)o;
                    string bstr = "";
                    item.get(key, ref bstr);
                    double bval = 0;
                    // When the field data is missing, or it has no value under that name, the box
                    // shows 0.
                    if (elem_field != null) elem_field.get(bstr, ref bval);
                    int i = CplArray.IndexOf(Keys, key);
                    TB[i].setVal(bval);
                    TB[i].Enabled = true;
                }

                // The variation boxes are checked exactly when the field reports neither B nor FB
                // as uniform.
                chk_b_var.Checked = (is_b) ? false : true;
                chk_fb_var.Checked = (is_fb) ? false : true;
                chk_b_var.Enabled = true;
                chk_fb_var.Enabled = true;
                btn_take.Enabled = true;

                cplTextBox[] B = { tb_b1, tb_b2, tb_b3, tb_b4 };
                // Only the dependent values 1 to 4 follow the variation state. tb_b0 and tb_fb0
                // stay enabled from the loop above.
                foreach (cplTextBox xB in B) xB.Enabled = (is_b) ? false : true;
                cplTextBox[] FB = { tb_fb1, tb_fb2, tb_fb3, tb_fb4 };
                foreach (cplTextBox xFB in FB) xFB.Enabled = (is_fb) ? false : true;

                // A missing CONGENIAL setting is treated as an empty list.
                foreach (string con in g_congenial ?? new string[0])
                {
                    // Each global congenial entry is looked up in the object's own list with obj
                    // inserted at index 0, and the found index selects that row of lb_cogenial.
                    // For example, with congenial {A, B}, the searched list is {obj, A, B}, so a
                    // global entry B selects row 2. Entries not in that list are skipped.
                    if (congenial != null && congenial.Length > 0 &&
                        CplArray.IndexOf(CplArray.InsertAt(congenial, 0, obj), con) != -1)
                    {
                        int index_con = CplArray.IndexOf(CplArray.InsertAt(congenial, 0, obj), con);
                        lb_cogenial.SetSelected(CplArray.IndexOf(CplArray.InsertAt(congenial, 0, obj), con), true);
                    }
                }
                // The list can only be edited when the object has congenial entries of its own.
                lb_cogenial.Enabled = (congenial != null && congenial.Length > 0) ? true : false;
            }
            else
            {
                // Without edit rights every parameter box is blanked and locked, and the check
                // boxes, list and take button are disabled.
                foreach (cplTextBox xTB in TB)
                {
                    xTB.Text = "";
                    xTB.Enabled = false;
                }

                chk_b_var.Checked = false;
                chk_b_var.Enabled = false;

                chk_fb_var.Checked = false;
                chk_fb_var.Enabled = false;

                lb_cogenial.Enabled = false;

                btn_take.Enabled = false;
            }

            lbl_msg.Text = "";

            // The preview of the element is drawn from cfg, with the current tree STACK passed as
            // ACT.
            DataItem base_item = new DataItem();
            base_item.set("ACT", stack);
            this.cpl_dcl_image_elem(cfg, base_item);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles a click on one of the three profile buttons. First it switches PR_MODE, then it
        /// updates the popups, and then it reloads or clears the preview. Keys other than the three
        /// profile keys change nothing in the store and only refresh the views and zoom.
        /// </summary>
        private void ath_elem_profile_action0(string key)
        {
            if (m_defaults_is_running) return;

            string pr_mode = "";
            Main.cfgGet(new string[] { "*ELEM*", "PR_MODE" }, ref pr_mode);

            if (key == "profile_frame")
            {
                // Clicking the mode that is already active stores null, which turns it off. For
                // example, with PR_MODE FRAME, profile_frame clears it, while profile_sash sets it
                // to SASH.
                Main.cfgSet(new string[] { "*ELEM*", "PR_MODE" }, (pr_mode != "FRAME") ? "FRAME" : null);
            }
            else if (key == "profile_sash")
            {
                Main.cfgSet(new string[] { "*ELEM*", "PR_MODE" }, (pr_mode != "SASH") ? "SASH" : null);
            }
            else if (key == "profile_infill")
            {
                Main.cfgSet(new string[] { "*ELEM*", "PR_MODE" }, (pr_mode != "INFILL") ? "INFILL" : null);
            }

            // Runs after the store is updated, so that both refresh calls see the new PR_MODE.
            // ath_elem_profile_defaults0 is what makes the matching popup visible or closes it.
            ath_elem_defaults0();

            ath_elem_profile_defaults0();

            bool not_visible = false;

            // A page is reloaded only if its popup's group box is visible after the refresh. When
            // the click turned the mode off, the box is hidden and the default preview is drawn
            // instead.
            if (key == "profile_frame")
            {
                if (athModalPopup1.InternalGroupBox.Visible) ath_elem_profile_frame_defaults();
                else not_visible = true;
            }
            else if (key == "profile_sash")
            {
                if (athModalPopup2.InternalGroupBox.Visible) ath_elem_profile_sash_defaults();
                else not_visible = true;
            }
            else if (key == "profile_infill")
            {
                if (athModalPopup3.InternalGroupBox.Visible) ath_elem_profile_infill_defaults();
                else not_visible = true;
            }

            if (not_visible)
            {
                displayImage1.gdx().clear();
                // Replaces the preview with the "default" profile image when no profile page is
                // open.
                cpl_gdx_image_elem_profiles(displayImage1.gdx(), "default");
            }

            // Zooming to extents runs in every case, after whichever image was drawn.
            displayImage1.zoomExtents();
        }

        /// <summary>
        /// Opens the popup that matches the stored PR_MODE in athFlowLayoutForPopup1. An empty,
        /// missing or unknown mode closes all popups.
        /// </summary>
        private void ath_elem_profile_defaults0()
        {
            string pr_mode = "";
            Main.cfgGet(new string[] { "*ELEM*", "PR_MODE" }, ref pr_mode);

            switch (pr_mode)
            {
                case "FRAME": athFlowLayoutForPopup1.UpdateView(athModalPopup1); break;
                case "SASH": athFlowLayoutForPopup1.UpdateView(athModalPopup2); break;
                case "INFILL": athFlowLayoutForPopup1.UpdateView(athModalPopup3); break;
                default: athFlowLayoutForPopup1.CloseAll(); break;
            }
        }      

        /// <summary>
        /// Saves one frame profile value after its control changes, with key naming the control.
        /// Check box keys always store and reload. Text box keys store and reload only when the
        /// entered value differs from the stored one.
        /// </summary>
        private void ath_elem_profile_frame_action(string key)
        {
            if (m_defaults_is_running) return;

            // sash:=
            double value_sash = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "SASH" }, ref value_sash);              

            // bottom:=
            double value_bottom = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BOTTOM" }, ref value_bottom);       

            // door:=
            double value_door = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "DOOR" }, ref value_door);

            // fix:=
            double value_fix = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "FIX" }, ref value_fix);

            // bar:=
            double value_bar = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BAR" }, ref value_bar);

            // is_fixing:=
            int val_i = 1;
            // Missing IS_FIXING and SILL_FIXING count as on. Only a stored 0 turns them off, so
            // unchecking a box stores 0.
            bool value_is_fixing = !Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "IS_FIXING" }, ref val_i) || val_i != 0;

            // is_fixing.sill_fixing:=
            bool value_sill_fixing = !Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "SILL_FIXING" }, ref val_i) || val_i != 0;

            // is_fixing.thick:=
            double value_thick = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "THICK" }, ref value_thick);

            // is_fixing.width:=
            double value_width = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "WIDTH" }, ref value_width);

            // is_fixing.vt:=
            double value_vt = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "VT" }, ref value_vt);

            // The stored value is read again from the store, not from the check box state, so the
            // reload below decides what the controls finally show.
            if (key == "is_fixing")
            {                
                // Checking stores 1 and unchecking stores 0. The reload then sets the box and
                // enables or disables the dependent fixing fields to match.
                Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "IS_FIXING" }, (chk_is_fixing.Checked) ? (object)1 : (object)0);
                ath_elem_profile_frame_defaults();
            }
            else if (key == "sill_fixing")
            {
                Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "SILL_FIXING" }, (chk_sill_fixing.Checked) ? (object)1 : (object)0);
                ath_elem_profile_frame_defaults();
            }
            else if (key == "sash")
            {
                // The entered value starts as the stored one, so it still compares equal if the
                // box yields no value. setVal writes the read value back into the box, which also
                // happens when nothing is saved.
                double val_sash = value_sash;
                tb_frame_sash.getVal(ref val_sash);
                tb_frame_sash.setVal(val_sash);
                // Exact comparison: for example, stored 12 and entered 12 write nothing and skip
                // the redraw, while entered 12.5 stores 12.5 and reloads the page.
                if (val_sash != value_sash)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "SASH" }, val_sash);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "bottom")
            {
                double val_bottom = value_bottom;
                tb_frame_bottom.getVal(ref val_bottom);
                tb_frame_bottom.setVal(val_bottom);
                if (val_bottom != value_bottom)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BOTTOM" }, val_bottom);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "door")
            {
                double val_door = value_door;
                tb_frame_door.getVal(ref val_door);
                tb_frame_door.setVal(val_door);
                if (val_door != value_door)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "DOOR" }, val_door);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "fix")
            {
                double val_fix = value_fix;
                tb_frame_fix.getVal(ref val_fix);
                tb_frame_fix.setVal(val_fix);
                if (val_fix != value_fix)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "FIX" }, val_fix);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "bar")
            {
                double val_bar = value_bar;
                tb_frame_bar.getVal(ref val_bar);
                tb_frame_bar.setVal(val_bar);
                if (val_bar != value_bar)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BAR" }, val_bar);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "thick")
            {
                double val_thick = value_thick;
                tb_frame_thick.getVal(ref val_thick);
                tb_frame_thick.setVal(val_thick);
                if (val_thick != value_thick)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "THICK" }, val_thick);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "width")
            {
                double val_width = value_width;
                tb_frame_width.getVal(ref val_width);
                tb_frame_width.setVal(val_width);
                if (val_width != value_width)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "WIDTH" }, val_width);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "vt")
            {
                double val_vt = value_vt;
                tb_frame_vt.getVal(ref val_vt);
                tb_frame_vt.setVal(val_vt);
                if (val_vt != value_vt)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "VT" }, val_vt);
                    ath_elem_profile_frame_defaults();
                }
            }
        }

        /// <summary>
        /// Loads every frame rebate and fixing value into its control, applies the fixing enable
        /// rules and redraws the FRAME profile image. Values that are not stored appear as 0.
        /// </summary>
        private void ath_elem_profile_frame_defaults()
        {
            m_defaults_is_running = true;

            // sash:=
            double value_sash = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "SASH" }, ref value_sash);

            // bottom:=
            double value_bottom = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BOTTOM" }, ref value_bottom);

            // door:=
            double value_door = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "DOOR" }, ref value_door);

            // fix:=
            double value_fix = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "FIX" }, ref value_fix);

            // bar:=
            double value_bar = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BAR" }, ref value_bar);

            // is_fixing:=
            int val_i = 1;
            // val_i is shared with the SILL_FIXING read below. A missing entry makes cfgGet return
            // false, which counts as on whatever val_i holds, so this reuse does not carry
            // IS_FIXING into SILL_FIXING.
            bool value_is_fixing = !Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "IS_FIXING" }, ref val_i) || val_i != 0;

            // is_fixing.sill_fixing:=
            bool value_sill_fixing = !Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "SILL_FIXING" }, ref val_i) || val_i != 0;

            // is_fixing.thick:=
            double value_thick = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "THICK" }, ref value_thick);

            // is_fixing.width:=
            double value_width = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "WIDTH" }, ref value_width);

            // is_fixing.vt:=
            double value_vt = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "VT" }, ref value_vt);

            // All eight boxes are filled whether or not fixing is on. The fixing values stay
            // visible when their boxes are disabled.
            tb_frame_sash.setVal(value_sash);
            tb_frame_bottom.setVal(value_bottom);
            tb_frame_door.setVal(value_door);
            tb_frame_fix.setVal(value_fix);
            tb_frame_bar.setVal(value_bar);
            tb_frame_thick.setVal(value_thick);
            tb_frame_width.setVal(value_width);
            tb_frame_vt.setVal(value_vt);            
            
            // The sill box and the thickness, width and vt boxes depend on IS_FIXING.
            if (value_is_fixing)
            {
                chk_is_fixing.Checked = true;
                chk_sill_fixing.Checked = (value_sill_fixing) ? true : false;
                chk_sill_fixing.Enabled = true;
                tb_frame_thick.Enabled = true;
                tb_frame_width.Enabled = true;
                tb_frame_vt.Enabled = true;
            }
            else
            {
                chk_is_fixing.Checked = false;
                // The sill box is only shown unchecked here. Because the flag is raised, this is
                // not written back, and the stored SILL_FIXING reappears when fixing is turned on
                // again.
                chk_sill_fixing.Checked = false;
                chk_sill_fixing.Enabled = false;
                tb_frame_thick.Enabled = false;
                tb_frame_width.Enabled = false;
                tb_frame_vt.Enabled = false;
            }

            // The preview is rebuilt from the store. Clearing first stops the new profile from
            // being drawn over the previous image.
            displayImage1.gdx().clear();
            cpl_gdx_image_elem_profiles(displayImage1.gdx(), "FRAME");
            displayImage1.Invalidate();

            m_defaults_is_running = false;
        }


        /// <summary>
        /// Saves one sash rebate value from the text box named by key. The value is stored and the
        /// page reloaded only when it differs from the stored value, as on the frame page. Unknown
        /// keys do nothing.
        /// </summary>
        private void ath_elem_profile_sash_action(string key)
        {
            if (m_defaults_is_running) return;         

            // frame:=
            double value_frame = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FRAME" }, ref value_frame);

            // bottom:=
            double value_bottom = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BOTTOM" }, ref value_bottom);

            // door:=
            double value_door = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "DOOR" }, ref value_door);

            // fix:=
            double value_fix = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FIX" }, ref value_fix);

            // bar:=
            double value_bar = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BAR" }, ref value_bar);
     

            if (key == "frame")
            {
                double val_frame = value_frame;
                tb_sash_frame.getVal(ref val_frame);
                tb_sash_frame.setVal(val_frame);
                if (val_frame != value_frame)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FRAME" }, val_frame);
                    ath_elem_profile_sash_defaults();
                }
            }
            else if (key == "bottom")
            {
                double val_bottom = value_bottom;
                tb_sash_bottom.getVal(ref val_bottom);
                tb_sash_bottom.setVal(val_bottom);
                if (val_bottom != value_bottom)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BOTTOM" }, val_bottom);
                    ath_elem_profile_sash_defaults();
                }
            }
            else if (key == "door")
            {
                double val_door = value_door;
                tb_sash_door.getVal(ref val_door);
                tb_sash_door.setVal(val_door);
                if (val_door != value_door)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "DOOR" }, val_door);
                    ath_elem_profile_sash_defaults();
                }
            }
            else if (key == "fix")
            {
                double val_fix = value_fix;
                tb_sash_fix.getVal(ref val_fix);
                tb_sash_fix.setVal(val_fix);
                if (val_fix != value_fix)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FIX" }, val_fix);
                    ath_elem_profile_sash_defaults();
                }
            }
            else if (key == "bar")
            {
                double val_bar = value_bar;
                tb_sash_bar.getVal(ref val_bar);
                tb_sash_bar.setVal(val_bar);
                if (val_bar != value_bar)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BAR" }, val_bar);
                    ath_elem_profile_sash_defaults();
                }
            }
         }

        /// <summary>
        /// Loads the five sash rebate values into their boxes, with 0 for any missing value, and
        /// redraws the SASH profile image. It has no enable rules.
        /// </summary>
        private void ath_elem_profile_sash_defaults()
        {
            m_defaults_is_running = true;

            // frame:=
            double value_frame = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FRAME" }, ref value_frame);

            // bottom:=
            double value_bottom = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BOTTOM" }, ref value_bottom);

            // door:=
            double value_door = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "DOOR" }, ref value_door);

            // fix:=
            double value_fix = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FIX" }, ref value_fix);

            // bar:=
            double value_bar = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BAR" }, ref value_bar);
     

            tb_sash_frame.setVal(value_frame);
            tb_sash_bottom.setVal(value_bottom);
            tb_sash_door.setVal(value_door);
            tb_sash_fix.setVal(value_fix);
            tb_sash_bar.setVal(value_bar);

            displayImage1.gdx().clear();
            cpl_gdx_image_elem_profiles(displayImage1.gdx(), "SASH");
            displayImage1.Invalidate();

            m_defaults_is_running = false;
        }


        /// <summary>
        /// Saves the infill panel thickness, inset or vt from the text box named by key. It stores
        /// and reloads only when the entered value differs from the stored one.
        /// </summary>
        private void ath_elem_profile_infill_action(string key)
        {
            if (m_defaults_is_running) return;       

            // thick:=
            double value_thick = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "THICK" }, ref value_thick);

            // inset:=
            double value_inset = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "INSET" }, ref value_inset);

            // vt:=
            double value_vt = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, ref value_vt);
     

            if (key == "thick")
            {
                double val_thick = value_thick;
                tb_infill_thick.getVal(ref val_thick);
                tb_infill_thick.setVal(val_thick);
                if (val_thick != value_thick)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "THICK" }, val_thick);
                    ath_elem_profile_infill_defaults();
                }
            }
            else if (key == "inset")
            {
                double val_inset = value_inset;
                tb_infill_inset.getVal(ref val_inset);
                tb_infill_inset.setVal(val_inset);
                if (val_inset != value_inset)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "INSET" }, val_inset);
                    ath_elem_profile_infill_defaults();
                }
            }
            else if (key == "vt")
            {
                double val_vt = value_vt;
                tb_infill_vt.getVal(ref val_vt);
                tb_infill_vt.setVal(val_vt);
                if (val_vt != value_vt)
                {
                    Main.cfgSet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, val_vt);
                    ath_elem_profile_infill_defaults();
                }
            }
        }

        /// <summary>
        /// Loads the three infill panel values into their boxes, with 0 for any missing value, and
        /// redraws the INFILL profile image under the same flag guard as the other pages.
        /// </summary>
        private void ath_elem_profile_infill_defaults()
        {
            m_defaults_is_running = true;

            // thick:=
            double value_thick = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "THICK" }, ref value_thick);

            // inset:=
            double value_inset = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "INSET" }, ref value_inset);

            // vt:=
            double value_vt = 0;
            Main.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, ref value_vt);

            tb_infill_thick.setVal(value_thick);
            tb_infill_inset.setVal(value_inset);
            tb_infill_vt.setVal(value_vt);            

            displayImage1.gdx().clear();
            cpl_gdx_image_elem_profiles(displayImage1.gdx(), "INFILL");
            displayImage1.Invalidate();

            m_defaults_is_running = false;
        }    
    }
}
