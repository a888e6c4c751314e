/*
 * Event handlers in this part of the grid dialog forward each control change to an action method
 * as a short string key, and these methods then read and write the edited grid object and the
 * *GRID* configuration entries. Each action method opens the grid object that cple.editObj
 * returns, branches on its key, writes the changed value, and closes the pointer before it
 * returns. The defaults methods fill the controls from the same data and set m_defaults_is_running
 * while they do so. Action methods return at once while that flag is set, so the events fired by
 * the defaults' own control updates write nothing back. A tab change stores the tab name as the
 * MODE setting, then runs ath_grid_defaults0 and after it the defaults method for that tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using Cpl_Net;

using SolriNia.Basics;

using cple = Cpl_Net.Main;

namespace SolriNia.Dialoge
{
    public partial class GridDlg : CplForm
    {
        #region tb_xxx_Validating

        /// <summary>
        /// The output-tab controls pass one key each to ath_grid_output_action. A text box passes
        /// its key from Validating, so the value goes through when focus leaves the box, not on
        /// every keystroke.
        /// </summary>
        private void tb_start_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        { ath_grid_output_action("start"); }

        private void chk_is_txt_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_output_action("is_txt"); }

        private void btn_txtgen_Click(object sender, System.EventArgs e)
        { ath_grid_output_action("txtgen"); }

        private void btn_ldr_Click(object sender, System.EventArgs e)
        { ath_grid_output_action("ldr"); }

        /// <summary>
        /// The list-tab controls pass their keys to ath_grid_list_parm_action. The key strings are
        /// the contract with that method, so a renamed key has to be renamed there as well.
        /// </summary>
        private void chk_full_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_list_parm_action("full"); }

        private void chk_is_header_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_list_parm_action("is_header"); }

        private void chk_is_column_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_list_parm_action("is_column"); }

        private void chk_is_unit_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_list_parm_action("is_unit"); }

        private void chk_is_sum_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_list_parm_action("is_sum"); }

        private void chk_is_area_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_list_parm_action("is_area"); }

        private void chk_is_id_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_list_parm_action("is_id"); }

        private void tb_id_rect_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        { ath_grid_list_parm_action("id_rect"); }

        private void tb_id_slant_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        { ath_grid_list_parm_action("id_slant"); }

        private void tb_id_arc_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        { ath_grid_list_parm_action("id_arc"); }

        private void tb_id_notch_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        { ath_grid_list_parm_action("id_notch"); }

        private void tb_htxt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        { ath_grid_list_parm_action("htxt"); }

        private void btn_reset_Click(object sender, System.EventArgs e)
        { ath_grid_list_parm_action("reset"); }

        /// <summary>
        /// The outline-tab controls use ath_grid_outl_parm_action. Some keys repeat list-tab keys
        /// ("full", "is_txt"), but they reach a different method, so they do not clash.
        /// </summary>
        private void chk_full2_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_outl_parm_action("full"); }

        private void radio_single_Click(object sender, System.EventArgs e)
        { ath_grid_outl_parm_action("single"); }

        private void radio_hor_Click(object sender, System.EventArgs e)
        { ath_grid_outl_parm_action("hor"); }

        private void radio_ver_Click(object sender, System.EventArgs e)
        { ath_grid_outl_parm_action("ver"); }

        private void radio_rect_Click(object sender, System.EventArgs e)
        { ath_grid_outl_parm_action("rect"); }

        private void chk_is_hatch_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_outl_parm_action("is_hatch"); }

        private void chk_is_dim_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_outl_parm_action("is_dim"); }

        private void btn_dim_mode_Click(object sender, System.EventArgs e)
        { ath_grid_outl_parm_action("dim_mode"); }

        private void chk_is_txt2_CheckedChanged(object sender, System.EventArgs e)
        { ath_grid_outl_parm_action("is_txt"); }

        private void btn_outl_txtgen_Click(object sender, System.EventArgs e)
        { ath_grid_outl_parm_action("outl_txtgen"); }

        private void btn_outl_ldr_Click(object sender, System.EventArgs e)
        { ath_grid_outl_parm_action("outl_ldr"); }

        /// <summary>
        /// The admin-tab controls go to ath_grid_admin_action. Its "reset" key is separate from the
        /// list tab's "reset", since each goes to its own method.
        /// </summary>
        private void btn_restore_Click(object sender, System.EventArgs e)
        { ath_grid_admin_action("restore"); }

        private void btn_save_Click(object sender, System.EventArgs e)
        { ath_grid_admin_action("save"); }

        private void btn_object_Click(object sender, System.EventArgs e)
        { ath_grid_admin_action("object"); }

        private void btn_reset2_Click(object sender, System.EventArgs e)
        { ath_grid_admin_action("reset"); }

        private void cb_country_SelectedIndexChanged(object sender, System.EventArgs e)
        { ath_grid_admin_action("country"); }

        private void btn_label_edit_Click(object sender, System.EventArgs e)
        { ath_grid_admin_action("label_edit"); }

        private void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        { ath_grid_admin_action("label"); }

        private void tb_order_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        { ath_grid_admin_action("order"); }

        private void btn_start_Click(object sender, System.EventArgs e)
        { ath_grid_admin_action("start"); }

        private void btn_isle_add_Click(object sender, System.EventArgs e)
        { ath_grid_admin_action("isle_add"); }

        private void btn_grid_del_Click(object sender, System.EventArgs e)
        { ath_grid_admin_action("grid_del"); }

        #endregion
        #region ath_grid_Action
        /// <summary>
        /// Dialog Text: Action callback for ATH_TK_Grid
        /// </summary>
        /// <param name="key"></param>
        private void ath_grid_action0(string key)
        {
            // A defaults method sets checkboxes and text boxes, which fires events that end up
            // here. Returning while the flag is set stops those events from writing the values
            // straight back.
            if(m_defaults_is_running) { return; }

            Ename objEName = new Ename();
            DtaFilePointer odbcGridObj = new DtaFilePointer();

            // If editObj reports no grid object, odbcGridObj stays the empty pointer created
            // above, and the reads below run against that.
            if(cple.editObj(ref objEName, "GRID"))
            { odbcGridObj = DtaFilePointer.open(DtaType.OdbcObj, DtaFilePointer.kReadWrite, objEName);}

            // The GEN item holds the grid's generated data. It falls back to an empty DataItem, so
            // the HATCH lookup works even when nothing has been generated yet.
            DataKey key_grid = new DataKey();
            key_grid.set(new object[] { "GRID", "GEN" });
            DataItem gen = odbcGridObj.get(key_grid);
            if(gen == null) { gen = new DataItem(); }

            string mode = ""; cple.cfgGet(new object[] { "*GRID*", "MODE" }, ref mode);
            int is_hatch = 0; gen.get("HATCH", ref is_hatch);

            // Only the keys handled below have an effect. Any other key just opens and then closes
            // the grid object.
            if(key == "layer")
            {
                #region layer
                if(cple.editObj(ref objEName, "GRID"))
                {
                    // A second pointer is opened on the GRID/GEN sub-item for the layer dialog.
                    // The using block releases it even when the dialog throws.
                    using (DtaFilePointer odbc_grid_gen = DtaFilePointer.open(DtaType.OdbcObj, DtaFilePointer.kReadWrite, objEName, new object[] { "GRID", "GEN" }))
                    {
                        // The preview is redrawn only when openDlg returns true. A cancelled
                        // dialog leaves the image as it was.
                        if(btn_layer.openDlg("GRID", odbc_grid_gen))
                        {
                            int? preview = null;
                            cple.cfgGet(new object[] { "*GRID*", "PREVIEW" }, ref preview);
                            // With int?, a null PREVIEW makes preview != 0 true. So the preview is
                            // on unless the setting is stored as 0: null or 1 draws the image, and
                            // 0 disables dp_img.
                            if(preview != 0 || preview == null)
                            {
                                dp_img.Enabled = true;
                                // A temporary list with COORD set to 1 serves as the option set
                                // for cpl_dcl_image_grid. It is closed right after drawing.
                                DtaFilePointer list = DtaFilePointer.open(DtaType.List, DtaFilePointer.kReadWrite);
                                key_grid = new DataKey();
                                key_grid.set("COORD");
                                list.set(key_grid, 1);
                                cpl_dcl_image_grid(odbcGridObj, list);
                                DtaFilePointer.close(ref list);
                            }
                            else
                            {
                                dp_img.Enabled = false;
                            }
                        }
                    }

                }
                #endregion
            }
            else if(key == "hatch")
            {
                #region hatch
                if(cple.editObj(ref objEName, "GRID"))
                {
                    // The hatch branch follows the layer branch, but it opens btn_hatch's dialog
                    // on the GRID/GEN sub-item.
                    using (DtaFilePointer odbc_grid_gen = DtaFilePointer.open(DtaType.OdbcObj, DtaFilePointer.kReadWrite, objEName, new object[] { "GRID", "GEN" }))
                    {
                        if(btn_hatch.openDlg("GRID", odbc_grid_gen))
                        {
                            int? preview = null;
                            cple.cfgGet(new object[] { "*GRID*", "PREVIEW" }, ref preview);
                            // The preview rule is the same as for layer: any PREVIEW value other
                            // than 0, null included, redraws the grid image.
                            if(preview != 0 || preview == null)
                            {
                                dp_img.Enabled = true;
                                DtaFilePointer list = DtaFilePointer.open(DtaType.List, DtaFilePointer.kReadWrite);
                                key_grid = new DataKey();
                                key_grid.set("COORD");
                                list.set(key_grid, 1);
                                cpl_dcl_image_grid(odbcGridObj, list);
                                DtaFilePointer.close(ref list);
                            }
                            else
                            {
                                dp_img.Enabled = false;
                            }
                        }
                    }

                }
            #endregion

            #region is_list / is_outl
            }
            else if(key == "is_list")
            {
                // A ticked box stores 1. Unticking stores null, which clears the setting rather
                // than storing 0. ath_grid_defaults0 reads LIST back as an int, so a cleared value
                // shows unticked.
                cple.cfgSet(new object[] { "*GRID*", "LIST" }, chk_is_list.Checked ? (object)1 : null);
            }
            else if(key == "is_outl")
            {
                // The OUTL setting is stored the same way as LIST. ath_grid_defaults0 reads it
                // back as a bool.
                cple.cfgSet(new object[] { "*GRID*", "OUTL" }, chk_is_outl.Checked ? (object)1 : null);
            #endregion
            }
            else if(key == "tab_change")
            {
                #region tab_change
                // MODE is written before any defaults run, so the defaults methods that are called
                // next already see the newly chosen tab.
                if(TabCtrl.SelectedTab == tab_main)
                {
                    cple.cfgSet(new object[] { "*GRID*", "MODE" }, "MAIN");
                    // ath_grid_defaults0 fills the controls shared by every tab (country, list and
                    // outline checkboxes, object label), and the tab-specific defaults method then
                    // fills that tab's controls.
                    ath_grid_defaults0();
                    ath_grid_defaults();
                }
                else if(TabCtrl.SelectedTab == tab_output)
                {
                    cple.cfgSet(new object[] { "*GRID*", "MODE" }, "OUTPUT");
                    ath_grid_defaults0();
                    ath_grid_output_defaults();
                }
                else if(TabCtrl.SelectedTab == tab_list)
                {
                    cple.cfgSet(new object[] { "*GRID*", "MODE" }, "LIST");
                    ath_grid_defaults0();
                    ath_grid_list_parm_defaults();
                }
                else if(TabCtrl.SelectedTab == tab_outline)
                {
                    cple.cfgSet(new object[] { "*GRID*", "MODE" }, "OUTLINE");
                    ath_grid_defaults0();
                    ath_grid_outl_parm_defaults();
                }
                else if(TabCtrl.SelectedTab == tab_admin)
                {
                    cple.cfgSet(new object[] { "*GRID*", "MODE" }, "ADMIN");
                    ath_grid_defaults0();
                    ath_grid_admin_defaults();
                }
            }
            #endregion

            // The grid object pointer is closed on every path, including keys that match no
            // branch.
            DtaFilePointer.close(ref odbcGridObj);
        }
        #endregion
        #region ath_grid_Defaults 0
        /// <summary>
        /// Create dialog defaults for ATH_TK_Grid dialog
        /// <remarks>Part 0</remarks>
        /// </summary>
        private void ath_grid_defaults0() // tab_main
        {
            // The flag is set before any control is touched. Every change made below then fires
            // events that return early instead of writing data.
            m_defaults_is_running = true;

            Ename objEName = new Ename();
            DtaFilePointer odbcGridObj = new DtaFilePointer();

            if(cple.editObj(ref objEName, "GRID"))
            { odbcGridObj = DtaFilePointer.open(DtaType.OdbcObj, DtaFilePointer.kReadWrite, objEName); }

            DataKey key_grid = new DataKey();

            // GEN is read here with an object[] key rather than a DataKey. A missing item again
            // becomes an empty DataItem.
            DataItem gen = odbcGridObj.get(new object[] { "GRID", "GEN" });
            if(gen == null) { gen = new DataItem(); }

            string mode = ""; cple.cfgGet(new object[] { "*GRID*", "MODE" }, ref mode);
            int is_hatch = 0; gen.get("HATCH", ref is_hatch);

            // The country combobox is set from the configured country. The label text elsewhere is
            // looked up for this same country.
            string country = ""; cple.cfgGet(new object[] { "*GRID*", "COUNTRY" }, ref country);
            cb_country.selectCountry(country);

            // Grid verbunden mit Liste?
            Ename ent_orig = null;
            // ORIG names an entity that the grid may be linked to. When that entity carries a LIST
            // item, the grid counts as list-linked regardless of the LIST setting.
            cple.cfgGet(new object[] { "*GRID*", "ORIG" }, ref ent_orig);
            DataItem list = null;
            if(ent_orig != null)
            {
                DtaFilePointer odbcList = new DtaFilePointer();
                // The linked entity is opened only long enough to fetch its LIST item, then closed
                // again.
                odbcList = DtaFilePointer.open(DtaType.OdbcEnt, DtaFilePointer.kReadWrite, ent_orig);
                list = odbcList.get("LIST");
                DtaFilePointer.close(ref odbcList);
            }

            // A linked list forces the checkbox on and locks it, so the user cannot untick a list
            // that exists on the entity.
            if(ent_orig != null && list != null)
            {
                chk_is_list.Checked = true;
                chk_is_list.Enabled = false;
            }
            else
            {
                // Without a linked list the checkbox follows the LIST setting, and only the value
                // 1 ticks it. A missing setting leaves is_list at 0, so the box is unticked and
                // can be changed.
                int is_list = 0;
                cple.cfgGet(new object[] { "*GRID*", "LIST" }, ref is_list);
                chk_is_list.Checked = (is_list == 1);
                chk_is_list.Enabled = true;
            }

            // OUTL is read as a bool, which matches the 1-or-null value that ath_grid_action0
            // stores.
            bool is_outl = false;
            cple.cfgGet(new object[] { "*GRID*", "OUTL" }, ref is_outl);
            chk_is_outl.Checked = is_outl ? true : false;


            //TextObjBez
            lbl_obj_label.Text = cple.objLabelHeader(ath_grid_init());

            // The pointer is closed before the flag is cleared, so no callback runs while the grid
            // object is still open here.
            DtaFilePointer.close(ref odbcGridObj);
            // Clearing the flag lets later user edits reach the action methods again. If an
            // exception is thrown above this line, the flag is not cleared.
            m_defaults_is_running = false;
        }
        #endregion

        #region ath_grid_Action
        /// <summary>
        /// Dialog Text: Action callback for ATH_TK_Grid
        /// <remarks>Part 1</remarks>
        /// </summary>
        /// <param name="key"></param>
        private void ath_grid_action(string key) // tab_main
        {
            // This guard drops the Validating events that ath_grid_defaults fires when it writes
            // values into the text boxes.
            if(m_defaults_is_running) { return; }

            Ename objEName = new Ename();
            DtaFilePointer odbcGridObj = new DtaFilePointer();

            // Every key below reads from and writes to this pointer. Without an edited grid
            // object, the reads and writes go to the empty pointer.
            if(cple.editObj(ref objEName, "GRID"))
            { odbcGridObj = DtaFilePointer.open(DtaType.OdbcObj, DtaFilePointer.kReadWrite, objEName); }

            // MAT is kept so that the mat_tree branch can tell whether the user picked a different
            // material.
            string mat = ""; odbcGridObj.lobjGet(new object[] { "GRID", "MAT" }, ref mat);
            string text_obj_bez = ""; odbcGridObj.lobjGet(new object[] { "", "LABEL" }, ref text_obj_bez);
            DataKey key_grid = new DataKey();
            key_grid.set(new object[] { "GRID", "GEN" });
            DataItem gen = odbcGridObj.get(key_grid);
            if(gen == null) { gen = new DataItem(); }
            int is_hatch = 0; gen.get("HATCH", ref is_hatch);
            string country = ""; cple.cfgGet(new object[] { "*GRID*", "COUNTRY" }, ref country);

            // The numeric branches from x to movy all follow one pattern. Each reads the stored
            // value, takes the text box value, writes the formatted value back to the box, and
            // stores and refreshes only on a real change.
            if(key == "x")
            {
                #region x
                // x2 starts at the stored value, so if getVal leaves it untouched, the comparison
                // below finds no change and nothing is written.
                double x = 0; odbcGridObj.lobjGet(new object[] { "GRID", "X" }, ref x);
                double x2 = x;
                tb_x.getVal(ref x2);
                // Writing x2 back replaces whatever the user typed with the value that is actually
                // in effect.
                tb_x.setVal(x2);
                // The value is stored only when it differs. For example, stored X 2.5 and typed 3
                // stores 3 and refreshes, while typing 2.5 again writes nothing and skips the
                // refresh.
                if(x2 != x)
                {
                    odbcGridObj.lobjSet(new object[] { "GRID", "X" }, x2);

                    // The refresh redraws every main-tab field, the area figures and the preview
                    // from the updated object, since the derived numbers can change.
                    ath_grid_defaults();
                }
                #endregion
            }
            else if(key == "y")
            {
                #region y
                double y = 0; odbcGridObj.lobjGet(new object[] { "GRID", "Y" }, ref y);
                double y2 = y;
                tb_y.getVal(ref y2);
                tb_y.setVal(y2);
                if(y2 != y)
                {
                    odbcGridObj.lobjSet(new object[] { "GRID", "Y" }, y2);

                    ath_grid_defaults();
                }
                #endregion
            }
            else if(key == "dx")
            {
                #region dx
                double dx = 0; odbcGridObj.lobjGet(new object[] { "GRID", "DX" }, ref dx);
                double dx2 = dx;
                tb_dx.getVal(ref dx2);
                tb_dx.setVal(dx2);
                if(dx2 != dx)
                {
                    odbcGridObj.lobjSet(new object[] { "GRID", "DX" }, dx2);

                    ath_grid_defaults();
                }
                #endregion
            }
            else if(key == "dy")
            {
                #region dy
                double dy = 0; odbcGridObj.lobjGet(new object[] { "GRID", "DY" }, ref dy);
                double dy2 = dy;
                tb_dy.getVal(ref dy2);
                tb_dy.setVal(dy2);
                if(dy2 != dy)
                {
                    odbcGridObj.lobjSet(new object[] { "GRID", "DY" }, dy2);

                    ath_grid_defaults();
                }
                #endregion
            }
            else if(key == "offset")
            {
                #region offset
                double offset = 0; odbcGridObj.lobjGet(new object[] { "GRID", "OFFSET" }, ref offset);
                double offset2 = offset;
                tb_offset.getVal(ref offset2);
                tb_offset.setVal(offset2);
                if(offset2 != offset)
                {
                    odbcGridObj.lobjSet(new object[] { "GRID", "OFFSET" }, offset2);

                    ath_grid_defaults();
                }
                #endregion
            }
            else if(key == "w")
            {
                #region w
                double w = 0; odbcGridObj.lobjGet(new object[] { "GRID", "W" }, ref w);
                double w2 = w;
                tb_w.getVal(ref w2);
                tb_w.setVal(w2);
                if(w2 != w)
                {
                    odbcGridObj.lobjSet(new object[] { "GRID", "W" }, w2);

                    ath_grid_defaults();
                }
                #endregion
            }
            else if(key == "displace")
            {
                #region displace
                double displace = 0; odbcGridObj.lobjGet(new object[] { "GRID", "DISPLACE" }, ref displace);
                double displace2 = displace;
                tb_displace.getVal(ref displace2);
                tb_displace.setVal(displace2);
                if(displace2 != displace)
                {
                    odbcGridObj.lobjSet(new object[] { "GRID", "DISPLACE" }, displace2);

                    ath_grid_defaults();
                }
                #endregion
            }
            else if(key == "movx")
            {
                #region movx
                double movx = 0; odbcGridObj.lobjGet(new object[] { "GRID", "MOVX" }, ref movx);
                double movx2 = movx;
                tb_movx.getVal(ref movx2);
                tb_movx.setVal(movx2);
                if(movx2 != movx)
                {
                    odbcGridObj.lobjSet(new object[] { "GRID", "MOVX" }, movx2);

                    ath_grid_defaults();
                }
                #endregion
            }
            else if(key == "movy")
            {
                #region movy
                double movy = 0; odbcGridObj.lobjGet(new object[] { "GRID", "MOVY" }, ref movy);
                double movy2 = movy;
                tb_movy.getVal(ref movy2);
                tb_movy.setVal(movy2);
                if(movy2 != movy)
                {
                    odbcGridObj.lobjSet(new object[] { "GRID", "MOVY" }, movy2);

                    ath_grid_defaults();
                }
                #endregion
            }
            else if(key == "mat_tree")
            {
                #region mat_tree
                // The material tree is set up with filter "SYSTEM", bFull false and bAll true,
                // plus the ATH help file and the ath_mat_select topic.
                DlgEnvMatTree dlg = new DlgEnvMatTree();
                dlg.filter = new string[] { "SYSTEM" };
                dlg.bFull = false;
                dlg.bAll = true;
                string help_file = "";
                Dlg.helpFind("ATH", ref help_file);
                dlg.helpFile = help_file;
                dlg.helpTopic = "ath_mat_select";
                string mat_name = mat;
                // Only a return value of 1 from MatTree is taken as a confirmed choice. Any other
                // result leaves the material unchanged.
                if(Dlg.MatTree(dlg, ref mat_name) == 1)
                {
                    if(mat_name != mat)
                    {
                        // After a new material is stored, GEN is rebuilt from ath_grid_init and
                        // passed to cple.objGen. The result is saved under GRID/GEN, so the
                        // generated data matches the new material.
                        odbcGridObj.lobjSet(new object[] { "GRID", "MAT" }, mat_name);
                        gen = ath_grid_init();
                        cple.objGen(ref gen);

                        key_grid = new DataKey();
                        key_grid.set(new object[] { "GRID", "GEN" });
                        odbcGridObj.set(key_grid, gen);

                        // The refresh runs after GEN is saved, so the area counts and the preview
                        // come from the regenerated data.
                        ath_grid_defaults();
                    }
                }

            #endregion
            }


            // The pointer is closed once, after whichever branch ran.
            DtaFilePointer.close(ref odbcGridObj);
        }
        #endregion
        #region ath_grid_Defaults
        /// <summary>
        /// Create dialog defaults for ATH_TK_Grid dialog
        /// <remarks>Part 1</remarks>
        /// <remarks>tab_main</remarks>
        /// </summary>
        private void ath_grid_defaults()
        {
            // The main tab is filled from the grid object and the configuration, with callbacks
            // suppressed by the flag.
            m_defaults_is_running = true;

            Ename objEName = new Ename();
            DtaFilePointer odbcGridObj = new DtaFilePointer();

            if(cple.editObj(ref objEName, "GRID"))
            { odbcGridObj = DtaFilePointer.open(DtaType.OdbcObj, DtaFilePointer.kReadWrite, objEName); }

            DataKey key_grid = new DataKey();
            key_grid.set(new object[] { "GRID", "GEN" });
            DataItem gen = odbcGridObj.get(key_grid);
            if(gen == null) { gen = new DataItem(); }

            // ORDER and LABEL sit under an empty first key, not under GRID, unlike the geometry
            // values.
            string order = ""; odbcGridObj.lobjGet(new object[] { "", "ORDER" }, ref order);
            string text_obj_bez = ""; odbcGridObj.lobjGet(new object[] { "", "LABEL" }, ref text_obj_bez);
            string country = ""; cple.cfgGet(new object[] { "*GRID*", "COUNTRY" }, ref country);
            string mat = ""; odbcGridObj.lobjGet(new object[] { "GRID", "MAT" }, ref mat);
            int is_hatch = 0; gen.get("HATCH", ref is_hatch);

            // The drawing unit decides whether the areas below are shown in square feet or square
            // metres.
            lUnit acad_unit = lUnit.Millimeter;	// Aktuelle acad Einheit [UnitCode]
            acad_unit = cple.acadUnitGet();
            double movx = 0;
            odbcGridObj.lobjGet(new object[] { "GRID", "MOVX" }, ref movx);
            double movy = 0;
            odbcGridObj.lobjGet(new object[] { "GRID", "MOVY" }, ref movy);
            // MOVX and MOVY are written back exactly as they were read, starting from 0, so the
            // object holds both entries after this refresh.
            odbcGridObj.lobjSet(new object[] { "GRID", "MOVX" }, movx);
            odbcGridObj.lobjSet(new object[] { "GRID", "MOVY" }, movy);


            //Befülle:
            tb_order.Text = order;
            // The label box shows the text that bezGet returns for the stored LABEL and the
            // configured country.
            tb_label.Text = cple.bezGet(text_obj_bez, country);

            double x = 0; odbcGridObj.lobjGet(new object[] { "GRID", "X" }, ref x);
            tb_x.setVal(x);

            double y = 0; odbcGridObj.lobjGet(new object[] { "GRID", "Y" }, ref y);
            tb_y.setVal(y);

            double dx = 0; odbcGridObj.lobjGet(new object[] { "GRID", "DX" }, ref dx);
            tb_dx.setVal(dx);

            double dy = 0; odbcGridObj.lobjGet(new object[] { "GRID", "DY" }, ref dy);
            tb_dy.setVal(dy);

            tb_movx.setVal(movx);
            tb_movy.setVal(movy);

            double w = 0; odbcGridObj.lobjGet(new object[] { "GRID", "W" }, ref w);
            tb_w.setVal(w);

            double displace = 0; odbcGridObj.lobjGet(new object[] { "GRID", "DISPLACE" }, ref displace);
            tb_displace.setVal(displace);

            double offset = 0;
            odbcGridObj.lobjGet(new object[] { "GRID", "OFFSET" }, ref offset);
            tb_offset.setVal(offset);

            // For the material "SYSTEM" the label stays empty. Any other material shows the
            // designation from cple.matBez.
            lbl_mat.Text = (mat == "SYSTEM") ? "" : cple.matBez(mat);


            // gridCalc returns an array. Index 0 is used as the full area and index 1 as the site
            // area, in square drawing units.
            double[] grid_calc = cple.gridCalc(odbcGridObj);

            // For Inch, Foot and Mile the area is shown in square feet, and for any other unit in
            // square metres.
            double area_full = 0;
            if(CplArray.Contains(new lUnit[] { lUnit.Inch, lUnit.Foot, lUnit.Mile }, acad_unit))
            {
                double fact = 1;

                // fact starts at 1 and acad_unit_cv converts it into the target unit. The area is
                // scaled by fact squared because it has two dimensions.
                cple.acad_unit_cv(ref fact, acad_unit, lUnit.Foot);
                if(grid_calc != null && grid_calc.Length > 0)
                { area_full = fact * fact * grid_calc[0]; }
            }
            else
            {
                // For a drawing in millimetres, fact becomes 0.001, so a grid_calc[0] of 2,000,000
                // gives 0.001 × 0.001 × 2,000,000 = 2 m².
                double fact = 1;	// Wird überschrieben mit lib_acad_unit_cv(1., acad_unit, UnitMeter);

                cple.acad_unit_cv(ref fact, acad_unit, lUnit.Meter);
                // If the array is null or empty, area_full stays 0, and the label shows a zero
                // area instead of failing.
                if(grid_calc != null && grid_calc.Length > 0)
                { area_full = fact * fact * grid_calc[0]; }
            }
            // The site area repeats the unit choice and conversion with grid_calc[1]. It stays 0
            // when the array has fewer than two entries.
            double area_site = 0;
            if(CplArray.Contains(new lUnit[] { lUnit.Inch, lUnit.Foot, lUnit.Mile }, acad_unit))
            {
                double fact = 1;

                cple.acad_unit_cv(ref fact, acad_unit, lUnit.Foot);
                if(grid_calc != null && grid_calc.Length > 1)
                { area_site = fact * fact * grid_calc[1]; }
            }
            else
            {
                double fact = 1;	// Wird überschrieben mit lib_acad_unit_cv(1., acad_unit, UnitMeter);

                cple.acad_unit_cv(ref fact, acad_unit, lUnit.Meter);
                if(grid_calc != null && grid_calc.Length > 1)
                { area_site = fact * fact * grid_calc[1]; }
            }

            // The number of full boards is the number of keys in the *GRID_CALC* FULL setting. A
            // missing setting leaves the empty array, so the count is 0.
            DataItem full = cple.cfgGet(new object[] { "*GRID_CALC*", "FULL" });
            object[] full_keys = new object[0];
            if (full != null) { full.getKeyList(ref full_keys); }
            int full_keys_n = full_keys.Length;

            // The cut boards are counted in the same way from the CUT setting.
            DataItem cut = cple.cfgGet(new object[] { "*GRID_CALC*", "CUT" });
            object[] cut_keys = new object[0];
            if (cut != null) { cut.getKeyList(ref cut_keys); }
            int cut_keys_n = cut_keys.Length;

            // getMsg gets a message ID and a fallback text, and the count is put in front of the
            // text that comes back.
            lbl_msg1.Text = full_keys_n.ToString() + " " + cple.getMsg("ATH_DRAW_001", "Platte voll");
            lbl_msg2.Text = cut_keys_n.ToString() + " " + cple.getMsg("ATH_DRAW_002", "Platte(n) geschnitten");

            // msg3 is built as "full / site", each with three decimals and its unit. For example,
            // 12.5 and 10.25 m² become "12.500 m² / 10.250 m²".
            string msg3 = "";
            string msg3_part = "";
            // cplRtoS formats with lFormat.Decimal and precision 3, so a whole number such as 2
            // shows as 2.000.
            cple.cplRtoS(ref msg3_part, area_full, lFormat.Decimal, 3);
            if(CplArray.Contains(new lUnit[] { lUnit.Inch, lUnit.Foot, lUnit.Mile }, acad_unit))
            { msg3 = msg3_part + " ft2"; }
            else
            { msg3 = msg3_part + " " + cple.getMsg("", "m²"); }
            // The separator is appended between the two areas, and msg3_part is reset before it is
            // reused for the site area.
            msg3 += " / ";
            msg3_part = "";
            cple.cplRtoS(ref msg3_part, area_site, lFormat.Decimal, 3);
            if(CplArray.Contains(new lUnit[] { lUnit.Inch, lUnit.Foot, lUnit.Mile }, acad_unit))
            { msg3 += msg3_part + " ft2"; }
            else
            { msg3 += msg3_part + " " + cple.getMsg("", "m²"); }

            lbl_msg3.Text = msg3;

            //SymbolBild
            int? preview = null;
            cple.cfgGet(new object[] { "*GRID*", "PREVIEW" }, ref preview);
            // Here too a null PREVIEW counts as on, and only a stored 0 turns the image off.
            if(preview != 0 || preview == null)
            {
                dp_img.Enabled = true;
                DtaFilePointer list = DtaFilePointer.open(DtaType.List, DtaFilePointer.kReadWrite);
                key_grid = new DataKey();
                key_grid.set("COORD");
                list.set(key_grid, 1);
                // The image is drawn from the current grid object with the COORD option list, so
                // it reflects the values that were just filled in.
                cpl_dcl_image_grid(odbcGridObj, list);
                DtaFilePointer.close(ref list);
            }
            else
            {
                dp_img.Enabled = false;
            }

            //TextObjBez
            lbl_obj_label.Text = cple.objLabelHeader(ath_grid_init());

            // The grid pointer is closed before callbacks are allowed again.
            DtaFilePointer.close(ref odbcGridObj);
            // Clearing the flag ends the suppression that was set at the start. User edits from
            // now on reach ath_grid_action.
            m_defaults_is_running = false;
        }
        #endregion
    }
}
