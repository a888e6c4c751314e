/*
 * Edits the dimension settings of the current drawing through CplMain variable calls, on two tabs:
 * text height (DIMTXT with DIMSCALE or the annotation scale) and primary units (DIMDEC, DIMRND,
 * DIMDSEP, DIMZIN, DIMLFAC, DIMADEC, DIMAZIN). The control handlers pass a fixed key string to
 * action_text or action_unit. Those methods read the current variables, write the one that changed
 * straight to the drawing, and for several keys rebuild the tab through the matching defaults
 * method. While a defaults method fills controls it holds m_defaults_is_running, and both action
 * methods return at once while it is set. The active tab and the two ignore options are kept in
 * the "*QUICKSET*" configuration branch.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;
using CplMain = Cpl_Net.Main;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Members that are used here but not declared, such as RSC_MAP, m_ret, m_helpTopic and
    /// m_defaults_is_running, come from the CplForm base chain.
    /// </summary>
    public class DimQuicksetDlg : CplForm
    {
        public DimQuicksetDlg() : base()
        {
            InitializeComponent();
            // The flag is set only after InitializeComponent has run, so it is true only once
            // every control field exists.
            m_isInitialized = true;
        }

        /// <summary>
        /// Sets the caption, the help topic and the resource map first, then the numeric input
        /// formats, and finally loads the text tab from the drawing.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_DIM_437", "Schnelleinstellung");
            m_helpTopic = "ATH_DIM_QUICKSET";
            m_bez = "DIM_QUICKSET";
            setRscMAP();

            cplEditProp ep1 = new cplEditProp();
            ep1.type = cplTextBox.type.kFloat;
            // The meaning of the flag values is defined by cplTextBox. The same property object is
            // reused for later fields after its values are changed.
            ep1.flag = 7;
            // Scale and effective height both accept up to four decimals with the same flag value.
            ep1.prec = 4;
            ep1.format = (lFormat)getFormat();
            tb_scale.setEditFlags(ep1);
            tb_heff.setEditFlags(ep1);

            // The height list box takes its own property type, so it cannot share ep1, and it
            // shows two decimals.
            AthListboxProp lbp1 = new AthListboxProp();
            lbp1.type = CplListbox.type.kFloat;
            lbp1.prec = 2;
            lbp1.format = (lFormat)getFormat();
            lb_height.setEditFlags(lbp1);

            // The rounding field gets a different flag value and three decimals. getFormat is read
            // again each time before it is cast to lFormat.
            ep1.flag = 5;
            ep1.prec = 3;
            ep1.format = (lFormat)getFormat();
            tb_dimrnd.setEditFlags(ep1);
            // The flag goes back to 7 for the linear scale factor, which uses one decimal.
            ep1.flag = 7;
            ep1.prec = 1;
            ep1.format = (lFormat)getFormat();
            tb_dimlfac.setEditFlags(ep1);

            // The tab in use is stored in the configuration, and the dialog always starts on the
            // text tab.
            CplMain.cfgSet(new object[] { "*QUICKSET*", "MODE" }, "TEXT");
            // The tab control already starts at index 0, so selecting tab_text here may not raise
            // SelectedIndexChanged. The defaults are therefore called directly.
            TabCtrl.SelectedTab = tab_text;
            action_text_defaults();
        }

        #region ::dialog internal methods::
        /// <summary>
        /// Each entry pairs a control name with a resource key and a German fallback text. Several
        /// keys are used twice, such as ATH_DIM_264 for both precision labels. The finished map
        /// goes to upd together with the form's control collection.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_accept.Name, "ATH_DCL_INIT_115", "Schließen"));
            RSC_MAP.Add(new CtrlResourceItem(tab_text.Name, "ATH_DCL_DIM_051", "Texthöhe"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimstyle.Name, "ATH_DIM_259", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimanno.Name, "ATH_CS_DIM_001", "skalierbar"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_scales.Name, "ATH_DIM_440", "Maßstab"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimtxt.Name, "ATH_DIM_256", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem(gb_use1.Name, "ATH_DIM_267", "Anwenden"));
            RSC_MAP.Add(new CtrlResourceItem(chk_ign_style1.Name, "ATH_DIM_444", "Ignoriere Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem(chk_ign_scale1.Name, "ATH_DIM_445", "Ignoriere Skallierbarkeit"));
            RSC_MAP.Add(new CtrlResourceItem(btn_object1.Name, "ATH_DIM_285\\ <", "Object"));
            RSC_MAP.Add(new CtrlResourceItem(tab_unit.Name, "ATH_DIM_407", "Primäreinheit"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimstyle2.Name, "ATH_DIM_438", "Lineare Bemaßungen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_unit_label.Name, "ATH_CS_DIM_002", "Millimeter"));            
            RSC_MAP.Add(new CtrlResourceItem(lbl_dimdec.Name, "ATH_DIM_264", "Genauigkeit"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dimrnd.Name, "ATH_DIM_409", "Rundung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dimdsep.Name, "ATH_DIM_410", "Dezimaltrennzeichen"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimzin.Name, "ATH_DIM_412", "Null unterdrücken"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimzin_4.Name, "ATH_DIM_413", "Vorkomma"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimzin_8.Name, "ATH_DIM_414", "Nachkomma"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimzin_3.Name, "ATH_DIM_415", "0 Fuß"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimzin_2.Name, "ATH_DIM_416", "0 Zoll"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimlfac.Name, "ATH_DIM_411", "Bemaßungsskalierung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dimlfac.Name, "ATH_DIM_262", "Skalierungsfaktor"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimadec.Name, "ATH_DIM_439", "Winkelbemaßungen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dimadec.Name, "ATH_DIM_264", "Genauigkeit"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimazin.Name, "ATH_DIM_412", "Null unterdrücken"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimazin_1.Name, "ATH_DIM_413", "Vorkomma"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimazin_2.Name, "ATH_DIM_414", "Nachkomma"));
            RSC_MAP.Add(new CtrlResourceItem(gb_use2.Name, "ATH_DIM_267", "Anwenden"));
            RSC_MAP.Add(new CtrlResourceItem(chk_ign_style2.Name, "ATH_DIM_444", "Ignoriere Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem(chk_ign_scale2.Name, "ATH_DIM_445", "Ignoriere Skallierbarkeit"));
            RSC_MAP.Add(new CtrlResourceItem(btn_object2.Name, "ATH_DIM_285\\ <", "Object"));
            // upd runs after every entry has been added, so it sees the complete map.
            upd("RSC", Controls);
        }
        #endregion

        #region ::control events::
        /// <summary>
        /// btn_accept is also the form's CancelButton, so pressing Escape runs this handler as well
        /// and gives the same return value.
        /// </summary>
        private void btn_accept_Click(object sender, EventArgs e)
        {
            // A return value of 1 means the dialog was closed normally, and 4 means it hands over
            // to pick an object.
            m_ret = 1;
            // Every setting has already been written to the drawing when it changed, so closing
            // has nothing left to apply.
            Close();
        }

        //text_action
        private void chk_dimanno_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox only starts the switch. action_text reads the box state and changes the
            // style.
            action_text("dimanno");
        }

        private void cb_scales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This event also fires when action_text_defaults clears or reselects the combo box.
            // The guard in action_text ignores those calls.
            action_text("scales");
        }

        private void btn_scale_edit_Click(object sender, EventArgs e)
        {
            // This handler opens the scale list editor without changing any drawing variable.
            action_text("scale_edit");
        }

        private void tb_scale_Validating(object sender, CancelEventArgs e)
        {
            // Only an edited field is applied, so moving focus through the box without typing
            // writes nothing to the drawing.
            if (((cplTextBox)sender).Modified)
                action_text("scale");
        }

        private void lb_height_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking an entry sets the factor that produces that height. It does not change
            // DIMTXT.
            action_text("height");
        }

        private void tb_heff_Validating(object sender, CancelEventArgs e)
        {
            // Same Modified check as the scale field, so validation without an edit leaves the
            // height untouched.
            if (((cplTextBox)sender).Modified)
                action_text("heff");
        }

        private void chk_ign_style1_CheckedChanged(object sender, EventArgs e)
        {
            // The text tab and the unit tab write the same configuration entry for this option.
            action_text("ign_style");
        }

        private void chk_ign_scale1_CheckedChanged(object sender, EventArgs e)
        {
            // Shares the "IGNORE"/"SCALE" entry with chk_ign_scale2.
            action_text("ign_scale");
        }

        private void btn_object1_Click(object sender, EventArgs e)
        {
            // Leads to the close path with return value 4.
            action_text("object");
        }

        //unit_action
        private void cb_dimdec_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The unit-tab handlers mirror the text-tab ones. Each one forwards a key to
            // action_unit.
            action_unit("dimdec");
        }

        private void tb_dimrnd_Validating(object sender, CancelEventArgs e)
        {
            // Guarded by Modified for the same reason as the text-tab fields.
            if (((cplTextBox)sender).Modified)
                action_unit("dimrnd");
        }

        private void cb_dimdsep_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is turned back into a separator key inside action_unit.
            action_unit("dimdsep");
        }

        private void chk_dimzin_4_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the four zero boxes has its own key, because the leading and trailing boxes
            // toggle bits while the feet and inch boxes use tables.
            action_unit("dimzin_4");
        }

        private void chk_dimzin_8_CheckedChanged(object sender, EventArgs e)
        {
            action_unit("dimzin_8");
        }

        private void chk_dimzin_3_CheckedChanged(object sender, EventArgs e)
        {
            // Feet box. It is enabled only for feet and inch units.
            action_unit("dimzin_3");
        }

        private void chk_dimzin_2_CheckedChanged(object sender, EventArgs e)
        {
            // Inch box. It is enabled only for feet and inch units.
            action_unit("dimzin_2");
        }

        private void tb_dimlfac_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
                action_unit("dimlfac");
        }

        private void cb_dimadec_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Angle precision works like linear precision: the index is the value.
            action_unit("dimadec");
        }

        private void chk_dimazin_1_CheckedChanged(object sender, EventArgs e)
        {
            // The angle zero boxes toggle single bits of DIMAZIN.
            action_unit("dimazin_1");
        }

        private void chk_dimazin_2_CheckedChanged(object sender, EventArgs e)
        {
            action_unit("dimazin_2");
        }

        private void chk_ign_style2_CheckedChanged(object sender, EventArgs e)
        {
            // Same entry as chk_ign_style1. Whichever tab is shown loads the stored state.
            action_unit("ign_style");
        }

        private void chk_ign_scale2_CheckedChanged(object sender, EventArgs e)
        {
            action_unit("ign_scale");
        }

        private void btn_object2_Click(object sender, EventArgs e)
        {
            // Same close path as the object button on the text tab.
            action_unit("object");
        }

        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            string s1 = "";
            // The stored mode is read here but only overwritten afterwards.
            CplMain.cfgGet(new object[] { "*QUICKSET*", "MODE" }, ref s1);
            // Each branch records the new mode and rebuilds only the tab that is now visible, so
            // it shows the drawing's values at the moment it was chosen.
            if (TabCtrl.SelectedTab == tab_text)
            {
                CplMain.cfgSet(new object[] { "*QUICKSET*", "MODE" }, "TEXT");
                action_text_defaults();
            }
            else if (TabCtrl.SelectedTab == tab_unit)
            {
                CplMain.cfgSet(new object[] { "*QUICKSET*", "MODE" }, "UNIT");
                action_unit_defaults();
            }
        }
        #endregion

        #region ::methods::
        /// <summary>
        /// Applies one text tab change. The key picks the branch. Before that, the current state is
        /// gathered: the annotative flag, DIMTXT, the factor, the derived effective height, the
        /// height list shown in lb_height, and the stored scale list with its "HLP" text for the
        /// editor.
        /// </summary>
        private void action_text(string key)
        {
            #region ::declaration::
            // The defaults methods set controls, and that raises the same change events that lead
            // here. Without this guard every refresh would write the values straight back and call
            // the defaults again.
            if (m_defaults_is_running)
                return;
            lUnit unit = lUnit.FEET_INCH;
            unit = CplMain.acadUnitGet();
            bool ba = false;
            // DIMANNO is read as an int, and only the value 1 counts as annotative.
            if ((int)CplMain.acadGetVar("dimanno") == 1)
                ba = true;
            // DIMTXT is the base text height. Every effective height here is DIMTXT times the
            // factor.
            double dh = (double)CplMain.acadGetVar("dimtxt");
            // With annotative dimensions the factor comes from the annotation scale and is
            // inverted. For example, a CANNOSCALEVALUE of 0.01 gives 100. Otherwise DIMSCALE is
            // used as it stands.
            double ds = ba ? 1 / (double)CplMain.acadGetVar("cannoscalevalue") : (double)CplMain.acadGetVar("dimscale");
            // This is the effective text height shown to the user. For example, DIMTXT 3.5 with a
            // factor of 100 gives 350.
            double di = dh * ds;
            // This rebuilds the same list that action_text_defaults loaded into lb_height, so a
            // list box index also indexes dar1.
            double[] dar1 = action_text_heff_lst(di);
            double[] dar2 = new double[] { };
            // The stored scale list starts empty and is handed to the scale list editor unchanged.
            CplMain.cfgGet(new object[] { "*QUICKSET*", "SCALES" }, ref dar2);
            string s1 = "";
            CplMain.cfgGet(new object[] { "*QUICKSET*", "HLP" }, ref s1);
            #endregion

            if (key == "dimanno")
            {
                // The style name from DIMSTYLE is resolved to its table object before the
                // annotative state is set. The refresh then switches the tab between named scales
                // and a free factor.
                CplMain.dimAnnotativeSet(CplMain.tblObjName("DIMSTYLE", (string)CplMain.acadGetVar("dimstyle")), chk_dimanno.Checked);
                action_text_defaults();
            }
            else if (key == "scales")
            {
                // The scale table pairs each scale name with its value. action_text_defaults
                // filled cb_scales from its keys.
                DataItem dl = cpl.acad_scales1();
                int i1 = cb_scales.SelectedIndex;
                object[] oa = new object[] { };
                if (dl != null)
                    dl.getKeyList(ref oa);
                // The combo box was filled from this same key list, so the selected index maps to
                // the same scale name. An index of -1 (nothing selected) would not.
                string s2 = (string)oa[i1];
                if (ba)
                {
                    // An annotative style takes the scale by name. The stored scale list is then
                    // replaced by one entry, the inverse of the new scale value. For example, a
                    // value of 0.02 stores { 50 }.
                    CplMain.acadSetVar("cannoscale", s2);
                    CplMain.cfgSet(new object[] { "*QUICKSET*", "SCALES" }, new double[] { 1 / (double)CplMain.acadGetVar("cannoscalevalue") });
                    action_text_defaults();
                }
                else
                {
                    double d1 = 0;
                    // If the table is missing or the name has no value, DIMSCALE stays as it is
                    // and the tab is not refreshed.
                    if (dl != null && dl.get(s2, ref d1))
                    {
                        // The scale table holds the value of a scale, and DIMSCALE is its inverse.
                        // A value of 0.02 gives 50.
                        double d2 = 1 / d1;
                        CplMain.dDimscale(d2);
                        action_text_defaults();
                    }
                }
            }
            else if (key == "scale_edit")
            {
                // Asking for the "E" config entry only chooses the mode passed to the scale list
                // dialog: 1 when the entry is missing, 2 when it exists.
                double[] da = null;
                int i = CplMain.cfgGet(new object[] { "*QUICKSET*", "E" }) == null ? 1 : 2;
                // The editor gets the current list, the mode and the "HLP" text, and returns the
                // new list.
                da = LdrScalesDlg.menu(dar2, i, s1);
                // A null or empty result leaves the stored scale list as it was, so cancelling the
                // scale list dialog loses nothing.
                if (da != null && da.Length > 0)
                    CplMain.cfgSet(new object[] { "*QUICKSET*", "SCALES" }, da);
            }
            else if (key == "scale")
            {
                // If the text cannot be read as a number, the current factor stays in d1, and the
                // value written back does not change.
                double d1 = ds;
                tb_scale.getVal(ref d1);
                // The typed factor goes to CplMain.dDimscale, the same call the non-annotative
                // scale choice uses.
                CplMain.dDimscale(d1);
                action_text_defaults();
            }
            else if (key == "height")
            {
                // Clearing lb_height in action_text_defaults resets its selection, but that
                // happens while the guard is set, so such a change never reaches this branch.
                int i1 = lb_height.SelectedIndex;
                double d1 = Convert.ToDouble(dar1[i1]);
                // The chosen effective height is turned back into a factor by dividing by DIMTXT.
                // For example, 175 / 3.5 = 50. When DIMTXT is zero this division gives infinity.
                double d2 = d1 / dh;
                if (ba)
                {
                    // An annotative style can only take a named scale, so the nearest match to the
                    // factor is looked up, not a free value.
                    CplMain.acadSetVar("cannoscale", cpl.acad_scale_search(d2));
                    // After the nearest named scale is set, the refresh shows the height that
                    // scale really gives, which may differ from the one picked.
                    action_text_defaults();
                }
                else
                {
                    CplMain.dDimscale(d2);
                    action_text_defaults();
                }
            }
            else if (key == "heff")
            {
                // This falls back to the current effective height, just as the scale field does.
                double d1 = di;
                tb_heff.getVal(ref d1);
                // A typed height of 350 with DIMTXT 3.5 gives a factor of 100.
                double d2 = d1 / dh;
                // As with the list, an annotative style snaps to the nearest named scale and a
                // non-annotative one takes the exact factor.
                if (ba)
                {
                    CplMain.acadSetVar("cannoscale", cpl.acad_scale_search(d2));
                    action_text_defaults();
                }
                else
                {
                    CplMain.dDimscale(d2);
                    action_text_defaults();
                }
            }
            else if (key == "ign_style")
                CplMain.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "STYLE" }, chk_ign_style1.Checked ? 1 : (int?)null);
            else if (key == "ign_scale")
                CplMain.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "SCALE" }, chk_ign_scale1.Checked ? 1 : (int?)null);
            else if (key == "object")
            {
                // Settings written before this point remain in the drawing when the dialog closes
                // for object selection.
                m_ret = 4;
                Close();
            }
        }

        /// <summary>
        /// Refreshes the text height tab from the current drawing variables. Every change on that
        /// tab ends here, so the controls always show what the drawing holds.
        /// </summary>
        private void action_text_defaults()
        {
            // Setting the flag first stops every control assignment below from feeding back into
            // action_text. It is cleared only at the very end of the method.
            m_defaults_is_running = true;
            #region ::declaration::
            lUnit unit = lUnit.FEET_INCH;
            unit = CplMain.acadUnitGet();
            bool ba = false;
            if ((int)CplMain.acadGetVar("dimanno") == 1)
                ba = true;
            double dh = (double)CplMain.acadGetVar("dimtxt");
            double ds = ba ? 1 / (double)CplMain.acadGetVar("cannoscalevalue") : (double)CplMain.acadGetVar("dimscale");
            // The values are computed the same way as in action_text, so both methods agree on the
            // effective height and the list of heights.
            double di = dh * ds;
            double[] dar1 = action_text_heff_lst(di);
            DataItem dl = cpl.acad_scales1();
            #endregion

            pb_annosymbol.Visible = ba ? true : false;
            // Setting Checked raises CheckedChanged only when the state really changes, and the
            // guard ignores that call.
            chk_dimanno.Checked = ba ? true : false;
            // The label shows the raw DIMSTYLE name. The style itself is changed elsewhere.
            lbl_dimstyle.Text = (string)CplMain.acadGetVar("dimstyle");
            if (ba)
            {
                #region ::cb_scales::
                object[] oa = new object[] { };
                if (dl != null)
                    dl.getKeyList(ref oa);
                int i3 = -1;
                // The combo box selection follows the drawing's current annotation scale, matched
                // by name.
                string s3 = (string)CplMain.acadGetVar("cannoscale");
                // Clearing the items also resets the selection to -1 before the list is refilled.
                cb_scales.Items.Clear();
                for (int i = 0; i < oa.Length; i++)
                {
                    // Only string keys become items. Items are inserted at index i, so this loop
                    // assumes every key is a string. Otherwise the indexes would drift apart from
                    // the key list.
                    if (oa[i].GetType() == typeof(string))
                    {
                        cb_scales.Items.Insert(i, oa[i]);
                        // When a name appears twice, the first match wins.
                        if (s3 == oa[i].ToString() && i3 == -1)
                            i3 = i;
                    }
                }
                // If the current annotation scale is not in the list, the index stays -1, which
                // clears the selection.
                cb_scales.SelectedIndex = i3;
                #endregion
                #region ::tb_scale::
                // Format 2 writes the text with up to four decimals directly, and the other
                // formats go through the control's own formatting.
                if (getFormat() == 2)
                    tb_scale.Text = string.Format("{0:0.####}", ds);
                else
                    tb_scale.setVal(ds);
                // In annotative mode the factor follows from the named scale, so the field only
                // shows it.
                tb_scale.Enabled = false;
                #endregion
            }
            else
            {
                double d1 = 0;
                // _RNDL is the tolerance used when comparing scale values, so a DIMSCALE that is
                // off by a small rounding error still matches a list entry.
                CplMain.cfgGet("_RNDL", ref d1);
                // da1 collects only the values that the table actually returns, in key order.
                double[] da1 = new double[] { };
                object[] oa = new object[] { };
                if (dl != null)
                    dl.getKeyList(ref oa);
                for (int i = 0; i < oa.Length; i++)
                {
                    double d2 = 0;
                    if (dl.get(oa[i], ref d2))
                        da1 = CplArray.Append(da1, d2);
                }
                // The inverse of DIMSCALE is compared with the scale values. For example, a
                // DIMSCALE of 50 looks for 0.02.
                double? d3 = CplArray.IsMember(da1, 1 / ds, d1);
                // The scale table and its key list are fetched again before the combo box is
                // filled.
                dl = cpl.acad_scales1();
                oa = new object[] { };
                if (dl != null)
                    dl.getKeyList(ref oa);
                int i4 = -1;
                cb_scales.Items.Clear();
                for (int i = 0; i < oa.Length; i++)
                {
                    if (oa[i].GetType() == typeof(string))
                    {
                        cb_scales.Items.Insert(i, (string)oa[i]);
                        // This compares against da1[i], which lines up with the keys only when
                        // every key in the list had a value.
                        if (d3 != null && d3.Value == da1[i] && i4 == -1)
                            i4 = i;
                    }
                }
                // If no scale matches, the selection stays at the -1 that Items.Clear left behind,
                // so the box shows no scale.
                if (d3 != null)
                    cb_scales.SelectedIndex = i4;
                #region ::tb_scale::
                if (getFormat() == 2)
                    tb_scale.Text = string.Format("{0:0.####}", ds);
                else
                    tb_scale.setVal(ds);
                // Without annotation the factor is free, and a typed value writes DIMSCALE
                // directly.
                tb_scale.Enabled = true;
                #endregion
            }
            #region ::tb_heff::
            if (getFormat() == 2)
                tb_heff.Text = string.Format("{0:0.####}", di);
            else
                tb_heff.setVal(di);
            // In annotative mode the height comes only from the scale, so the free input field is
            // locked.
            tb_heff.Enabled = ba ? false : true;
            #endregion
            #region ::lb_height::
            // The list is rebuilt on every refresh, because the heights depend on DIMTXT, the
            // factor and the mode.
            lb_height.Items.Clear();
            for (int i = 0; i < dar1.Length; i++)
                lb_height.Insert(i, dar1[i], false);
            // The height list always holds di, because action_text_heff_lst inserts it in
            // non-annotative mode. In annotative mode it is only selected if some scale gives
            // exactly that height.
            if (CplArray.Contains(dar1, di))
            {
                // The Items.Count check keeps the index inside the list that was just filled.
                int i5 = CplArray.IndexOf(dar1, di);
                if (i5 != -1 && lb_height.Items.Count > i5)
                    lb_height.SelectedIndex = i5;
            }
            #endregion
            #region ::labels::
            string s2 = "";
            // DIMTXT is formatted with two decimals in the dialog's current format for the label.
            Methods.LabelFormatVal(ref s2, dh, "kFloat", 2, (lFormat)getFormat(), false);
            lbl_dimtxt.Text = "DIMTXT = " + s2;
            // The second label names the variable that drives the factor: the scale name when
            // annotative, otherwise the DIMSCALE number.
            if (ba)
                lbl_dimscale.Text = "CANNOSCALE = " + (string)CplMain.acadGetVar("cannoscale");
            else
            {
                s2 = "";
                Methods.LabelFormatVal(ref s2, ds, "kFloat", 2, (lFormat)getFormat(), false);
                lbl_dimscale.Text = "DIMSCALE = " + s2;
            }
            #endregion
            #region ::chk's::
            int i1 = 0;
            int i2 = 0;
            // A stored 1 checks a box. Any other value, including the 0 each variable starts with,
            // leaves it unchecked.
            CplMain.cfgGet(new object[] { "*QUICKSET*", "IGNORE", "STYLE" }, ref i1);
            chk_ign_style1.Checked = i1 == 1 ? true : false;
            CplMain.cfgGet(new object[] { "*QUICKSET*", "IGNORE", "SCALE" }, ref i2);
            chk_ign_scale1.Checked = i2 == 1 ? true : false;
            #endregion
            // Editing the scale list only makes sense for annotative scales.
            btn_scale_edit.Enabled = ba ? true : false;
            // From here on, control changes count as user input again.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Writes one unit setting to the drawing. Only dimrnd and dimlfac refresh the tab
        /// afterwards, because their values are read back after parsing.
        /// </summary>
        private void action_unit(string key)
        {
            #region :: declaration ::
            // Same guard as in action_text, because action_unit_defaults sets the same flag.
            if (m_defaults_is_running)
                return;
            lUnit unit = lUnit.FEET_INCH;
            unit = CplMain.acadUnitGet();
            // Every unit variable is read before the branch. Only DIMRND, DIMZIN, DIMAZIN and
            // DIMLFAC are used again, as fallback values or as bit bases.
            int i1 = (int)CplMain.acadGetVar("dimdec");
            double d1 = (double)CplMain.acadGetVar("dimrnd");
            string s1 = (string)CplMain.acadGetVar("dimdsep");
            int i2 = (int)CplMain.acadGetVar("dimzin");
            int i3 = (int)CplMain.acadGetVar("dimadec");
            int i4 = (int)CplMain.acadGetVar("dimazin");
            double scale = (double)CplMain.acadGetVar("dimlfac");
            int i5 = 0;
            #endregion

            if (key == "dimdec")
            {
                // DIMDEC is written as the selected index, the same mapping that
                // action_unit_defaults uses to select it.
                i5 = cb_dimdec.SelectedIndex;
                CplMain.acadSetVar("dimdec", i5);
            }
            else if (key == "dimrnd")
            {
                double d = d1;
                tb_dimrnd.getVal(ref d);
                // Writing the parsed value back shows the normalized number in the field.
                tb_dimrnd.setVal(d);
                // The value written is the parsed one, or the current DIMRND when parsing fails.
                CplMain.acadSetVar("dimrnd", d);
                // The refresh reformats the rounding field according to the dialog format.
                action_unit_defaults();
            }
            else if (key == "dimdsep")
            {
                int i = cb_dimdsep.SelectedIndex;
                // The separator table is fetched again so that the key at index i matches the list
                // the box was filled from.
                DataItem dl = cpl.dim_dsep_lst();
                object[] oa = new object[] { };
                if (dl != null)
                    dl.getKeyList(ref oa);
                // This follows the same index mapping as the scale combo box: item index equals
                // key index, which holds while every key has a value.
                string sa = (string)oa[i];
                // The key, not the text shown, becomes DIMDSEP.
                CplMain.acadSetVar("dimdsep", sa);
            }
            else if (key == "dimzin_4")
            {
                // Checking sets bit 4 with OR, and unchecking subtracts 4 only if the bit is set.
                // For example, DIMZIN 12 unchecked gives 8, and DIMZIN 8 checked gives 12.
                i5 = 0;
                if (chk_dimzin_4.Checked)
                    i5 = 4 | i2;
                else
                    i5 = 4 == (4 & i2) ? i2 - 4 : i2;
                // The zero boxes do not refresh the tab, because the checkbox already shows the
                // new state.
                CplMain.acadSetVar("dimzin", i5);
            }
            else if (key == "dimzin_8")
            {
                // Bit 8 works the same way. For example, DIMZIN 12 unchecked gives 4.
                i5 = 0;
                if (chk_dimzin_8.Checked)
                    i5 = 8 | i2;
                else
                    i5 = 8 == (8 & i2) ? i2 - 8 : i2;
                CplMain.acadSetVar("dimzin", i5);
            }
            else if (key == "dimzin_3")
            {
                i5 = 0;
                if (chk_dimzin_3.Checked)
                {
                    // Feet and inch suppression use the values 0 to 3, not single bits, so each
                    // combination is mapped through a table. Values above 3 leave i5 at 0.
                    if (i2 == 0)
                        i5 = 0;
                    else if (i2 == 1)
                        i5 = 3;
                    else if (i2 == 2)
                        i5 = 0;
                    else if (i2 == 3)
                        i5 = 3;
                }
                else
                {
                    // Unchecking the feet box maps 0 and 2 to 2, and 1 and 3 to 1. For example,
                    // with both boxes shown checked (DIMZIN 0), unchecking feet writes 2, which
                    // action_unit_defaults shows as inch only.
                    if (i2 == 0)
                        i5 = 2;
                    else if (i2 == 1)
                        i5 = 1;
                    else if (i2 == 2)
                        i5 = 2;
                    else if (i2 == 3)
                        i5 = 1;
                }
                // The table result replaces DIMZIN as a whole, so other bits in the old value are
                // not kept.
                CplMain.acadSetVar("dimzin", i5);
            }
            else if (key == "dimzin_2")
            {
                i5 = 0;
                if (chk_dimzin_2.Checked)
                {
                    // This is the same kind of table for the inch box. Values outside 0 to 3 write
                    // 0.
                    if (i2 == 0)
                        i5 = 0;
                    else if (i2 == 1)
                        i5 = 2;
                    else if (i2 == 2)
                        i5 = 2;
                    else if (i2 == 3)
                        i5 = 0;
                }
                else
                {
                    // Unchecking the inch box maps 0 and 3 to 3, and 1 and 2 to 1. For example,
                    // DIMZIN 0 becomes 3, which the refresh shows as feet only.
                    if (i2 == 0)
                        i5 = 3;
                    else if (i2 == 1)
                        i5 = 1;
                    else if (i2 == 2)
                        i5 = 1;
                    else if (i2 == 3)
                        i5 = 3;
                }
                CplMain.acadSetVar("dimzin", i5);
            }
            else if (key == "dimlfac")
            {
                // The current DIMLFAC is the fallback when the text cannot be parsed.
                double d = scale;
                tb_dimlfac.getVal(ref d);
                tb_dimlfac.setVal(d);
                CplMain.acadSetVar("dimlfac", d);
                action_unit_defaults();
            }
            else if (key == "dimadec")
            {
                // DIMADEC is the selected index of the angle precision list.
                i5 = cb_dimadec.SelectedIndex;
                CplMain.acadSetVar("dimadec", i5);
            }
            else if (key == "dimazin_1")
            {
                // Bit 1 of DIMAZIN is set or cleared as with DIMZIN. For example, DIMAZIN 3
                // unchecked gives 2.
                i5 = 0;
                if (chk_dimazin_1.Checked)
                    i5 = 1 | i4;
                else
                    i5 = 1 == (1 & i4) ? i4 - 1 : i4;
                CplMain.acadSetVar("dimazin", i5);
            }
            else if (key == "dimazin_2")
            {
                // Bit 2 works the same way. For example, DIMAZIN 1 checked gives 3.
                i5 = 0;
                if (chk_dimazin_2.Checked)
                    i5 = 2 | i4;
                else
                    i5 = 2 == (2 & i4) ? i4 - 2 : i4;
                CplMain.acadSetVar("dimazin", i5);
            }
            else if (key == "ign_style")
                CplMain.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "STYLE" }, chk_ign_style2.Checked ? 1 : (int?)null);
            else if (key == "ign_scale")
                CplMain.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "SCALE" }, chk_ign_scale2.Checked ? 1 : (int?)null);
            else if (key == "object")
            {
                // Same close path as on the text tab.
                m_ret = 4;
                Close();
            }
        }

        /// <summary>
        /// Refreshes the primary unit tab. Feet and inch units (ba) enable only the feet and inch
        /// boxes. Every other unit enables the leading and trailing zero boxes and the separator.
        /// </summary>
        private void action_unit_defaults()
        {
            // The flag keeps every Checked, SelectedIndex and text change below away from
            // action_unit until it is cleared at the end.
            m_defaults_is_running = true;
            #region :: declaration ::
            lUnit unit = lUnit.FEET_INCH;
            unit = CplMain.acadUnitGet();
            // Here ba means a feet and inch unit. In the text methods the same name means
            // annotative.
            bool ba = unit == lUnit.FEET_INCH;
            int i1 = (int)CplMain.acadGetVar("dimdec");
            double d1 = (double)CplMain.acadGetVar("dimrnd");
            string s1 = (string)CplMain.acadGetVar("dimdsep");
            int i2 = (int)CplMain.acadGetVar("dimzin");
            int i3 = (int)CplMain.acadGetVar("dimadec");
            int i4 = (int)CplMain.acadGetVar("dimazin");
            string sa1 = "";
            // acadUnits is indexed by the unit's value.
            int i = (int)unit;
            // The unit label stays empty when the unit value is -1.
            if (i != -1)
                sa1 = CplMain.acadUnits()[i];
            #endregion
            #region :: lbl_unit_lavel ::
            lbl_unit_label.Text = sa1;
            #endregion
            #region :: cb_dimdec ::
            cb_dimdec.Items.Clear();
            // The precision list depends on whether the unit is feet and inch.
            string[] sa = cpl.dim_dec_lst(ba);
            DataItem dl = null;
            // The loop reuses i, so the unit index is no longer held in it after this point.
            for (i = 0; i < sa.Length; i++)
                cb_dimdec.Items.Insert(i, sa[i]);
            // The selected index is the DIMDEC value itself, so the list must hold at least DIMDEC
            // + 1 entries.
            cb_dimdec.SelectedIndex = i1;
            #endregion
            #region :: tb_dimrnd ::
            // Format 2 writes the text directly with up to four decimals, as on the text tab.
            if (getFormat() == 2)
                tb_dimrnd.Text = string.Format("{0:0.####}", d1);
            else
                tb_dimrnd.setVal(d1);
            #endregion
            #region :: cb_dimdsep ::
            if (ba)
            {
                // Feet and inch units get no decimal separator choice and no leading or trailing
                // zero boxes.
                cb_dimdsep.Items.Clear();
                cb_dimdsep.Enabled = false;
                chk_dimzin_4.Checked = false;
                chk_dimzin_4.Enabled = false;
                chk_dimzin_8.Checked = false;
                chk_dimzin_8.Enabled = false;
                chk_dimzin_2.Enabled = true;
                chk_dimzin_3.Enabled = true;
                // DIMZIN 0 checks both boxes, 2 checks inch only, 3 checks feet only, and any
                // other value clears both. This matches the tables in action_unit.
                if (i2 == 0)
                {
                    chk_dimzin_3.Checked = true;
                    chk_dimzin_2.Checked = true;
                }
                else if (i2 == 2)
                {
                    chk_dimzin_3.Checked = false;
                    chk_dimzin_2.Checked = true;
                }
                else if (i2 == 3)
                {
                    chk_dimzin_3.Checked = true;
                    chk_dimzin_2.Checked = false;
                }
                else
                {
                    chk_dimzin_3.Checked = false;
                    chk_dimzin_2.Checked = false;
                }
            }
            else
            {
                // i is reused as the index of the matching separator, and -1 means none found.
                i = -1;
                cb_dimdsep.Items.Clear();
                dl = cpl.dim_dsep_lst();
                object[] oa = new object[] { };
                if (dl != null)
                    dl.getKeyList(ref oa);
                for (int r = 0; r < oa.Length; r++)
                {
                    string s3 = "";
                    // Only keys with a display string become items, inserted at the key's index,
                    // and the item shows that string.
                    if (dl.get(oa[r], ref s3))
                    {
                        cb_dimdsep.Items.Insert(r, s3);
                        // The current DIMDSEP is compared with the key, not with the text shown.
                        if (s1 == oa[r].ToString() && i == -1)
                            i = r;
                    }
                }

                // When DIMDSEP matches no key, the box keeps the empty selection left by
                // Items.Clear.
                if (i != -1)
                    cb_dimdsep.SelectedIndex = i;
                cb_dimdsep.Enabled = true;
                chk_dimzin_2.Checked = false;
                chk_dimzin_2.Enabled = false;
                chk_dimzin_3.Checked = false;
                chk_dimzin_3.Enabled = false;
                // Outside feet and inch units only bits 4 and 8 of DIMZIN are shown.
                chk_dimzin_4.Checked = 4 == (4 & i2) ? true : false;
                chk_dimzin_4.Enabled = true;
                chk_dimzin_8.Checked = 8 == (8 & i2) ? true : false;
                chk_dimzin_8.Enabled = true;
            }
            #endregion
            #region :: tb_dimlfac ::
            // DIMLFAC is read fresh here and set without the format-2 branch the other fields use.
            tb_dimlfac.setVal((double)CplMain.acadGetVar("dimlfac"));
            #endregion
            #region :: cb_dimadec ::
            cb_dimadec.Items.Clear();
            sa = new string[] { };
            sa = cpl.dim_dec_lst(false);
            for (i = 0; i < sa.Length; i++)
                cb_dimadec.Items.Insert(i, sa[i]);
            // The angle precision list is always built in non-decimal mode, and DIMADEC is used as
            // the index.
            cb_dimadec.SelectedIndex = i3;
            #endregion
            #region :: chk_dimazin ::
            // Bits 1 and 2 of DIMAZIN map to the two angle zero boxes.
            chk_dimazin_1.Checked = 1 == (1 & i4) ? true : false;
            chk_dimazin_2.Checked = 2 == (2 & i4) ? true : false;
            #endregion
            #region ::chk's::
            int i5 = 0;
            int i6 = 0;
            // Same configuration entries as the text tab, so both tabs show the same ignore state.
            CplMain.cfgGet(new object[] { "*QUICKSET*", "IGNORE", "STYLE" }, ref i5);
            chk_ign_style2.Checked = i5 == 1 ? true : false;
            CplMain.cfgGet(new object[] { "*QUICKSET*", "IGNORE", "SCALE" }, ref i6);
            chk_ign_scale2.Checked = i6 == 1 ? true : false;
            #endregion
            // The guard is released only after every unit control has been set.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Builds the height choices. In annotative mode it gives one height for each named scale,
        /// as DIMTXT / value. Otherwise it gives fixed multiples of DIMTXT, plus the current
        /// height, sorted ascending.
        /// </summary>
        private double[] action_text_heff_lst(double heff)
        {
            // DIMTXT and DIMANNO are read again here. The argument is used only as the current
            // height to insert.
            double dh = (double)CplMain.acadGetVar("dimtxt");
            bool ba = false;
            if ((int)CplMain.acadGetVar("dimanno") == 1)
                ba = true;
            lUnit unit = lUnit.FEET_INCH;
            unit = CplMain.acadUnitGet();
            double[] dar = new double[] { };
            if (ba)
            {
                // Each scale gives the height DIMTXT / value. For example, 3.5 / 0.02 = 175. This
                // list is neither sorted nor extended by the current height, so it follows the key
                // order.
                DataItem dl = cpl.acad_scales1();
                object[] oa = new object[] { };
                if (dl != null)
                    dl.getKeyList(ref oa);
                for (int i = 0; i < oa.Length; i++)
                {
                    double d = 0;
                    if (dl.get(oa[i], ref d))
                        dar = CplArray.Append(dar, 1 / d * dh);
                }
            }
            else
            {
                // The feet and inch branch builds a longer series with more steps than the other
                // units.
                if (unit == lUnit.FEET_INCH)
                {
                    // For DIMTXT 2.5 the series starts 2.5, 3, 5, 7, 10, 12.5, 15.
                    dar = CplArray.Append(dar, 1 * dh);
                    // Some multiples are cut to whole numbers. For example, DIMTXT 2.5 gives
                    // (int)3.75 = 3.
                    dar = CplArray.Append(dar, (double)(int)(1.5 * dh));
                    dar = CplArray.Append(dar, 2 * dh);
                    dar = CplArray.Append(dar, (double)(int)(3 * dh));
                    dar = CplArray.Append(dar, 4 * dh);
                    dar = CplArray.Append(dar, 5 * dh);
                    // For DIMTXT 3.5 some steps use fixed round values instead of multiples, such
                    // as 20 in place of 21.
                    if (dh == 3.5)
                        dar = CplArray.Append(dar, 20.0);
                    else
                        dar = CplArray.Append(dar, (double)(int)(6 * dh));
                    dar = CplArray.Append(dar, 8 * dh);
                    dar = CplArray.Append(dar, 10 * dh);
                    if (dh == 3.5)
                        dar = CplArray.Append(dar, 50.0);
                    else
                        dar = CplArray.Append(dar, (double)(int)(16 * dh));
                    dar = CplArray.Append(dar, 20 * dh);
                    if (dh == 3.5)
                        dar = CplArray.Append(dar, 100.0);
                    else
                        dar = CplArray.Append(dar, 30 * dh);
                    dar = CplArray.Append(dar, 40 * dh);
                    dar = CplArray.Append(dar, 50 * dh);
                    if (dh == 3.5)
                        dar = CplArray.Append(dar, 250.0);
                    else
                        dar = CplArray.Append(dar, (double)(int)(75 * dh));
                    dar = CplArray.Append(dar, 100 * dh);
                    if (dh == 3.5)
                        dar = CplArray.Append(dar, 500.0);
                    else
                        dar = CplArray.Append(dar, (double)(int)(150 * dh));
                    // For DIMTXT 3.5 this gives 700, which ends the series.
                    dar = CplArray.Append(dar, 200 * dh);
                    // The current height is added so that it can always be selected, and the list
                    // is then sorted.
                    if (!CplArray.Contains(dar, heff))
                        dar = CplArray.InsertAt(dar, 0, heff);
                    // Sorting runs after the insert at position 0, so the current height ends up
                    // in its proper place.
                    Array.Sort(dar);
                }
                else
                {
                    // Other units use eleven fixed multiples. For DIMTXT 2.5 these are 2.5, 5, 10,
                    // 12.5, 20, 25, 50, 100, 125, 250, 500.
                    dar = CplArray.Append(dar, 1 * dh);
                    dar = CplArray.Append(dar, 2 * dh);
                    dar = CplArray.Append(dar, 4 * dh);
                    dar = CplArray.Append(dar, 5 * dh);
                    dar = CplArray.Append(dar, 8 * dh);
                    dar = CplArray.Append(dar, 10 * dh);
                    dar = CplArray.Append(dar, 20 * dh);
                    dar = CplArray.Append(dar, 40 * dh);
                    dar = CplArray.Append(dar, 50 * dh);
                    dar = CplArray.Append(dar, 100 * dh);
                    dar = CplArray.Append(dar, 200 * dh);
                    if (!CplArray.Contains(dar, heff))
                        dar = CplArray.InsertAt(dar, 0, heff);
                    // For example, a current height of 37.5 is not among the multiples, so it is
                    // added and sorted in between 25 and 50.
                    Array.Sort(dar);
                }
            }
            // The order returned is the order lb_height shows, and action_text indexes into it.
            return dar;
        }
        #endregion

        #region ::Windows Code::

        /// <summary> 
        /// Benötigte Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is released here. The base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DimQuicksetDlg));
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_text = new System.Windows.Forms.TabPage();
            this.btn_object1 = new System.Windows.Forms.Button();
            this.gb_use1 = new System.Windows.Forms.GroupBox();
            this.chk_ign_scale1 = new System.Windows.Forms.CheckBox();
            this.chk_ign_style1 = new System.Windows.Forms.CheckBox();
            this.gb_dimtxt = new System.Windows.Forms.GroupBox();
            this.tb_heff = new SolriNia.Controls.cplTextBox();
            this.lb_height = new SolriNia.Controls.CplListbox();
            this.lbl_dimscale = new System.Windows.Forms.Label();
            this.lbl_dimtxt = new System.Windows.Forms.Label();
            this.gb_dimstyle = new System.Windows.Forms.GroupBox();
            this.btn_scale_edit = new System.Windows.Forms.Button();
            this.tb_scale = new SolriNia.Controls.cplTextBox();
            this.cb_scales = new System.Windows.Forms.ComboBox();
            this.lbl_scales = new System.Windows.Forms.Label();
            this.chk_dimanno = new System.Windows.Forms.CheckBox();
            this.pb_annosymbol = new System.Windows.Forms.PictureBox();
            this.lbl_dimstyle = new System.Windows.Forms.Label();
            this.tab_unit = new System.Windows.Forms.TabPage();
            this.btn_object2 = new System.Windows.Forms.Button();
            this.gb_use2 = new System.Windows.Forms.GroupBox();
            this.chk_ign_scale2 = new System.Windows.Forms.CheckBox();
            this.chk_ign_style2 = new System.Windows.Forms.CheckBox();
            this.gb_dimadec = new System.Windows.Forms.GroupBox();
            this.cb_dimadec = new System.Windows.Forms.ComboBox();
            this.lbl_dimadec = new System.Windows.Forms.Label();
            this.gb_dimazin = new System.Windows.Forms.GroupBox();
            this.chk_dimazin_2 = new System.Windows.Forms.CheckBox();
            this.chk_dimazin_1 = new System.Windows.Forms.CheckBox();
            this.gb_dimstyle2 = new System.Windows.Forms.GroupBox();
            this.cb_dimdec = new System.Windows.Forms.ComboBox();
            this.lbl_dimdsep = new System.Windows.Forms.Label();
            this.lbl_dimrnd = new System.Windows.Forms.Label();
            this.lbl_dimdec = new System.Windows.Forms.Label();
            this.gb_dimlfac = new System.Windows.Forms.GroupBox();
            this.lbl_dimlfac = new System.Windows.Forms.Label();
            this.tb_dimlfac = new SolriNia.Controls.cplTextBox();
            this.tb_dimrnd = new SolriNia.Controls.cplTextBox();
            this.gb_dimzin = new System.Windows.Forms.GroupBox();
            this.chk_dimzin_2 = new System.Windows.Forms.CheckBox();
            this.chk_dimzin_3 = new System.Windows.Forms.CheckBox();
            this.chk_dimzin_8 = new System.Windows.Forms.CheckBox();
            this.chk_dimzin_4 = new System.Windows.Forms.CheckBox();
            this.cb_dimdsep = new System.Windows.Forms.ComboBox();
            this.lbl_unit_label = new System.Windows.Forms.Label();
            this.btn_accept = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_text.SuspendLayout();
            this.gb_use1.SuspendLayout();
            this.gb_dimtxt.SuspendLayout();
            this.gb_dimstyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol)).BeginInit();
            this.tab_unit.SuspendLayout();
            this.gb_use2.SuspendLayout();
            this.gb_dimadec.SuspendLayout();
            this.gb_dimazin.SuspendLayout();
            this.gb_dimstyle2.SuspendLayout();
            this.gb_dimlfac.SuspendLayout();
            this.gb_dimzin.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btn_accept);
            this.panel4.Location = new System.Drawing.Point(89, 576);
            this.panel4.Controls.SetChildIndex(this.btn_Cancel, 0);
            this.panel4.Controls.SetChildIndex(this.btn_accept, 0);
            this.panel4.Controls.SetChildIndex(this.btn_Help, 0);
            this.panel4.Controls.SetChildIndex(this.btn_OK, 0);
            this.panel4.TabIndex = 0;
            this.btn_OK.Visible = false;
            this.btn_Cancel.Visible = false;
            // 
            // TabCtrl
            // 
            this.TabCtrl.Controls.Add(this.tab_text);
            this.TabCtrl.Controls.Add(this.tab_unit);
            this.TabCtrl.Location = new System.Drawing.Point(12, 12);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(308, 558);
            this.TabCtrl.TabIndex = 1;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // tab_text
            // 
            this.tab_text.Controls.Add(this.btn_object1);
            this.tab_text.Controls.Add(this.gb_use1);
            this.tab_text.Controls.Add(this.gb_dimtxt);
            this.tab_text.Controls.Add(this.gb_dimstyle);
            this.tab_text.Location = new System.Drawing.Point(4, 22);
            this.tab_text.Name = "tab_text";
            this.tab_text.Padding = new System.Windows.Forms.Padding(3);
            this.tab_text.Size = new System.Drawing.Size(300, 532);
            this.tab_text.TabIndex = 0;
            this.tab_text.Text = "Texthöhe";
            this.tab_text.UseVisualStyleBackColor = true;
            // 
            // btn_object1
            // 
            this.btn_object1.Location = new System.Drawing.Point(173, 503);
            this.btn_object1.Name = "btn_object1";
            this.btn_object1.Size = new System.Drawing.Size(120, 23);
            this.btn_object1.TabIndex = 8;
            this.btn_object1.Text = "Object <";
            this.btn_object1.UseVisualStyleBackColor = true;
            this.btn_object1.Click += new System.EventHandler(this.btn_object1_Click);
            // 
            // gb_use1
            // 
            this.gb_use1.Controls.Add(this.chk_ign_scale1);
            this.gb_use1.Controls.Add(this.chk_ign_style1);
            this.gb_use1.Location = new System.Drawing.Point(6, 427);
            this.gb_use1.Name = "gb_use1";
            this.gb_use1.Size = new System.Drawing.Size(287, 70);
            this.gb_use1.TabIndex = 7;
            this.gb_use1.TabStop = false;
            this.gb_use1.Text = "Anwenden";
            // 
            // chk_ign_scale1
            // 
            this.chk_ign_scale1.AutoSize = true;
            this.chk_ign_scale1.Location = new System.Drawing.Point(20, 42);
            this.chk_ign_scale1.Name = "chk_ign_scale1";
            this.chk_ign_scale1.Size = new System.Drawing.Size(134, 17);
            this.chk_ign_scale1.TabIndex = 1;
            this.chk_ign_scale1.Text = "Ignoriere Skalierbarkeit";
            this.chk_ign_scale1.UseVisualStyleBackColor = true;
            this.chk_ign_scale1.CheckedChanged += new System.EventHandler(this.chk_ign_scale1_CheckedChanged);
            // 
            // chk_ign_style1
            // 
            this.chk_ign_style1.AutoSize = true;
            this.chk_ign_style1.Location = new System.Drawing.Point(20, 19);
            this.chk_ign_style1.Name = "chk_ign_style1";
            this.chk_ign_style1.Size = new System.Drawing.Size(138, 17);
            this.chk_ign_style1.TabIndex = 0;
            this.chk_ign_style1.Text = "Ignoriere Bemaßungsstil";
            this.chk_ign_style1.UseVisualStyleBackColor = true;
            this.chk_ign_style1.CheckedChanged += new System.EventHandler(this.chk_ign_style1_CheckedChanged);
            // 
            // gb_dimtxt
            // 
            this.gb_dimtxt.Controls.Add(this.tb_heff);
            this.gb_dimtxt.Controls.Add(this.lb_height);
            this.gb_dimtxt.Controls.Add(this.lbl_dimscale);
            this.gb_dimtxt.Controls.Add(this.lbl_dimtxt);
            this.gb_dimtxt.Location = new System.Drawing.Point(6, 88);
            this.gb_dimtxt.Name = "gb_dimtxt";
            this.gb_dimtxt.Size = new System.Drawing.Size(287, 333);
            this.gb_dimtxt.TabIndex = 1;
            this.gb_dimtxt.TabStop = false;
            this.gb_dimtxt.Text = "Texthöhe eff.";
            // 
            // tb_heff
            // 
            this.tb_heff.Location = new System.Drawing.Point(141, 304);
            this.tb_heff.Name = "tb_heff";
            this.tb_heff.Size = new System.Drawing.Size(81, 20);
            this.tb_heff.TabIndex = 3;
            this.tb_heff.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_heff.Validating += new System.ComponentModel.CancelEventHandler(this.tb_heff_Validating);
            // 
            // lb_height
            // 
            this.lb_height.FormattingEnabled = true;
            this.lb_height.Location = new System.Drawing.Point(141, 19);
            this.lb_height.Name = "lb_height";
            this.lb_height.Size = new System.Drawing.Size(81, 277);
            this.lb_height.TabIndex = 2;
            this.lb_height.SelectedIndexChanged += new System.EventHandler(this.lb_height_SelectedIndexChanged);
            // 
            // lbl_dimscale
            // 
            this.lbl_dimscale.AutoSize = true;
            this.lbl_dimscale.Location = new System.Drawing.Point(16, 163);
            this.lbl_dimscale.Name = "lbl_dimscale";
            this.lbl_dimscale.Size = new System.Drawing.Size(61, 13);
            this.lbl_dimscale.TabIndex = 1;
            this.lbl_dimscale.Text = "DIMSCALE";
            // 
            // lbl_dimtxt
            // 
            this.lbl_dimtxt.AutoSize = true;
            this.lbl_dimtxt.Location = new System.Drawing.Point(16, 139);
            this.lbl_dimtxt.Name = "lbl_dimtxt";
            this.lbl_dimtxt.Size = new System.Drawing.Size(48, 13);
            this.lbl_dimtxt.TabIndex = 0;
            this.lbl_dimtxt.Text = "DIMTXT";
            // 
            // gb_dimstyle
            // 
            this.gb_dimstyle.Controls.Add(this.btn_scale_edit);
            this.gb_dimstyle.Controls.Add(this.tb_scale);
            this.gb_dimstyle.Controls.Add(this.cb_scales);
            this.gb_dimstyle.Controls.Add(this.lbl_scales);
            this.gb_dimstyle.Controls.Add(this.chk_dimanno);
            this.gb_dimstyle.Controls.Add(this.pb_annosymbol);
            this.gb_dimstyle.Controls.Add(this.lbl_dimstyle);
            this.gb_dimstyle.Location = new System.Drawing.Point(6, 6);
            this.gb_dimstyle.Name = "gb_dimstyle";
            this.gb_dimstyle.Size = new System.Drawing.Size(287, 76);
            this.gb_dimstyle.TabIndex = 0;
            this.gb_dimstyle.TabStop = false;
            this.gb_dimstyle.Text = "Bemaßungsstil";
            // 
            // btn_scale_edit
            // 
            this.btn_scale_edit.Location = new System.Drawing.Point(154, 41);
            this.btn_scale_edit.Name = "btn_scale_edit";
            this.btn_scale_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_scale_edit.TabIndex = 40;
            this.btn_scale_edit.Text = "...";
            this.btn_scale_edit.UseVisualStyleBackColor = true;
            this.btn_scale_edit.Click += new System.EventHandler(this.btn_scale_edit_Click);
            // 
            // tb_scale
            // 
            this.tb_scale.Location = new System.Drawing.Point(196, 43);
            this.tb_scale.Name = "tb_scale";
            this.tb_scale.Size = new System.Drawing.Size(81, 20);
            this.tb_scale.TabIndex = 4;
            this.tb_scale.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_scale.Validating += new System.ComponentModel.CancelEventHandler(this.tb_scale_Validating);
            // 
            // cb_scales
            // 
            this.cb_scales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_scales.FormattingEnabled = true;
            this.cb_scales.Location = new System.Drawing.Point(60, 42);
            this.cb_scales.Name = "cb_scales";
            this.cb_scales.Size = new System.Drawing.Size(88, 21);
            this.cb_scales.TabIndex = 3;
            this.cb_scales.SelectedIndexChanged += new System.EventHandler(this.cb_scales_SelectedIndexChanged);
            // 
            // lbl_scales
            // 
            this.lbl_scales.AutoSize = true;
            this.lbl_scales.Location = new System.Drawing.Point(6, 46);
            this.lbl_scales.Name = "lbl_scales";
            this.lbl_scales.Size = new System.Drawing.Size(48, 13);
            this.lbl_scales.TabIndex = 2;
            this.lbl_scales.Text = "Maßstab";
            // 
            // chk_dimanno
            // 
            this.chk_dimanno.AutoSize = true;
            this.chk_dimanno.Location = new System.Drawing.Point(6, 19);
            this.chk_dimanno.Name = "chk_dimanno";
            this.chk_dimanno.Size = new System.Drawing.Size(71, 17);
            this.chk_dimanno.TabIndex = 0;
            this.chk_dimanno.Text = "skalierbar";
            this.chk_dimanno.UseVisualStyleBackColor = true;
            this.chk_dimanno.CheckedChanged += new System.EventHandler(this.chk_dimanno_CheckedChanged);
            // 
            // pb_annosymbol
            // 
            this.pb_annosymbol.BackColor = System.Drawing.Color.Transparent;
            this.pb_annosymbol.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
            this.pb_annosymbol.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_annosymbol.Location = new System.Drawing.Point(96, 19);
            this.pb_annosymbol.Name = "pb_annosymbol";
            this.pb_annosymbol.Size = new System.Drawing.Size(17, 17);
            this.pb_annosymbol.TabIndex = 39;
            this.pb_annosymbol.TabStop = false;
            this.pb_annosymbol.Visible = false;
            // 
            // lbl_dimstyle
            // 
            this.lbl_dimstyle.AutoSize = true;
            this.lbl_dimstyle.Location = new System.Drawing.Point(119, 21);
            this.lbl_dimstyle.Name = "lbl_dimstyle";
            this.lbl_dimstyle.Size = new System.Drawing.Size(51, 13);
            this.lbl_dimstyle.TabIndex = 1;
            this.lbl_dimstyle.Text = "ATHENA";
            // 
            // tab_unit
            // 
            this.tab_unit.Controls.Add(this.btn_object2);
            this.tab_unit.Controls.Add(this.gb_use2);
            this.tab_unit.Controls.Add(this.gb_dimadec);
            this.tab_unit.Controls.Add(this.gb_dimstyle2);
            this.tab_unit.Location = new System.Drawing.Point(4, 22);
            this.tab_unit.Name = "tab_unit";
            this.tab_unit.Padding = new System.Windows.Forms.Padding(3);
            this.tab_unit.Size = new System.Drawing.Size(300, 532);
            this.tab_unit.TabIndex = 1;
            this.tab_unit.Text = "Primäreinheit";
            this.tab_unit.UseVisualStyleBackColor = true;
            // 
            // btn_object2
            // 
            this.btn_object2.Location = new System.Drawing.Point(174, 501);
            this.btn_object2.Name = "btn_object2";
            this.btn_object2.Size = new System.Drawing.Size(120, 23);
            this.btn_object2.TabIndex = 6;
            this.btn_object2.Text = "Object <";
            this.btn_object2.UseVisualStyleBackColor = true;
            this.btn_object2.Click += new System.EventHandler(this.btn_object2_Click);
            // 
            // gb_use2
            // 
            this.gb_use2.Controls.Add(this.chk_ign_scale2);
            this.gb_use2.Controls.Add(this.chk_ign_style2);
            this.gb_use2.Location = new System.Drawing.Point(7, 425);
            this.gb_use2.Name = "gb_use2";
            this.gb_use2.Size = new System.Drawing.Size(287, 70);
            this.gb_use2.TabIndex = 3;
            this.gb_use2.TabStop = false;
            this.gb_use2.Text = "Anwenden";
            // 
            // chk_ign_scale2
            // 
            this.chk_ign_scale2.AutoSize = true;
            this.chk_ign_scale2.Location = new System.Drawing.Point(20, 42);
            this.chk_ign_scale2.Name = "chk_ign_scale2";
            this.chk_ign_scale2.Size = new System.Drawing.Size(134, 17);
            this.chk_ign_scale2.TabIndex = 1;
            this.chk_ign_scale2.Text = "Ignoriere Skalierbarkeit";
            this.chk_ign_scale2.UseVisualStyleBackColor = true;
            this.chk_ign_scale2.CheckedChanged += new System.EventHandler(this.chk_ign_scale2_CheckedChanged);
            // 
            // chk_ign_style2
            // 
            this.chk_ign_style2.AutoSize = true;
            this.chk_ign_style2.Location = new System.Drawing.Point(20, 19);
            this.chk_ign_style2.Name = "chk_ign_style2";
            this.chk_ign_style2.Size = new System.Drawing.Size(138, 17);
            this.chk_ign_style2.TabIndex = 0;
            this.chk_ign_style2.Text = "Ignoriere Bemaßungsstil";
            this.chk_ign_style2.UseVisualStyleBackColor = true;
            this.chk_ign_style2.CheckedChanged += new System.EventHandler(this.chk_ign_style2_CheckedChanged);
            // 
            // gb_dimadec
            // 
            this.gb_dimadec.Controls.Add(this.cb_dimadec);
            this.gb_dimadec.Controls.Add(this.lbl_dimadec);
            this.gb_dimadec.Controls.Add(this.gb_dimazin);
            this.gb_dimadec.Location = new System.Drawing.Point(6, 285);
            this.gb_dimadec.Name = "gb_dimadec";
            this.gb_dimadec.Size = new System.Drawing.Size(287, 134);
            this.gb_dimadec.TabIndex = 1;
            this.gb_dimadec.TabStop = false;
            this.gb_dimadec.Text = "Winkelbemaßungen";
            // 
            // cb_dimadec
            // 
            this.cb_dimadec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dimadec.FormattingEnabled = true;
            this.cb_dimadec.Location = new System.Drawing.Point(144, 21);
            this.cb_dimadec.Name = "cb_dimadec";
            this.cb_dimadec.Size = new System.Drawing.Size(127, 21);
            this.cb_dimadec.TabIndex = 1;
            this.cb_dimadec.SelectedIndexChanged += new System.EventHandler(this.cb_dimadec_SelectedIndexChanged);
            // 
            // lbl_dimadec
            // 
            this.lbl_dimadec.AutoSize = true;
            this.lbl_dimadec.Location = new System.Drawing.Point(17, 25);
            this.lbl_dimadec.Name = "lbl_dimadec";
            this.lbl_dimadec.Size = new System.Drawing.Size(64, 13);
            this.lbl_dimadec.TabIndex = 0;
            this.lbl_dimadec.Text = "Genauigkeit";
            // 
            // gb_dimazin
            // 
            this.gb_dimazin.Controls.Add(this.chk_dimazin_2);
            this.gb_dimazin.Controls.Add(this.chk_dimazin_1);
            this.gb_dimazin.Location = new System.Drawing.Point(10, 52);
            this.gb_dimazin.Name = "gb_dimazin";
            this.gb_dimazin.Size = new System.Drawing.Size(269, 70);
            this.gb_dimazin.TabIndex = 2;
            this.gb_dimazin.TabStop = false;
            this.gb_dimazin.Text = "Null unterdrücken";
            // 
            // chk_dimazin_2
            // 
            this.chk_dimazin_2.AutoSize = true;
            this.chk_dimazin_2.Location = new System.Drawing.Point(20, 42);
            this.chk_dimazin_2.Name = "chk_dimazin_2";
            this.chk_dimazin_2.Size = new System.Drawing.Size(86, 17);
            this.chk_dimazin_2.TabIndex = 1;
            this.chk_dimazin_2.Text = "Nachkomma";
            this.chk_dimazin_2.UseVisualStyleBackColor = true;
            this.chk_dimazin_2.CheckedChanged += new System.EventHandler(this.chk_dimazin_2_CheckedChanged);
            // 
            // chk_dimazin_1
            // 
            this.chk_dimazin_1.AutoSize = true;
            this.chk_dimazin_1.Location = new System.Drawing.Point(20, 19);
            this.chk_dimazin_1.Name = "chk_dimazin_1";
            this.chk_dimazin_1.Size = new System.Drawing.Size(76, 17);
            this.chk_dimazin_1.TabIndex = 0;
            this.chk_dimazin_1.Text = "Vorkomma";
            this.chk_dimazin_1.UseVisualStyleBackColor = true;
            this.chk_dimazin_1.CheckedChanged += new System.EventHandler(this.chk_dimazin_1_CheckedChanged);
            // 
            // gb_dimstyle2
            // 
            this.gb_dimstyle2.Controls.Add(this.cb_dimdec);
            this.gb_dimstyle2.Controls.Add(this.lbl_dimdsep);
            this.gb_dimstyle2.Controls.Add(this.lbl_dimrnd);
            this.gb_dimstyle2.Controls.Add(this.lbl_dimdec);
            this.gb_dimstyle2.Controls.Add(this.gb_dimlfac);
            this.gb_dimstyle2.Controls.Add(this.tb_dimrnd);
            this.gb_dimstyle2.Controls.Add(this.gb_dimzin);
            this.gb_dimstyle2.Controls.Add(this.cb_dimdsep);
            this.gb_dimstyle2.Controls.Add(this.lbl_unit_label);
            this.gb_dimstyle2.Location = new System.Drawing.Point(7, 6);
            this.gb_dimstyle2.Name = "gb_dimstyle2";
            this.gb_dimstyle2.Size = new System.Drawing.Size(287, 273);
            this.gb_dimstyle2.TabIndex = 0;
            this.gb_dimstyle2.TabStop = false;
            this.gb_dimstyle2.Text = "Lineare Bemaßungen";
            // 
            // cb_dimdec
            // 
            this.cb_dimdec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dimdec.FormattingEnabled = true;
            this.cb_dimdec.Location = new System.Drawing.Point(144, 46);
            this.cb_dimdec.Name = "cb_dimdec";
            this.cb_dimdec.Size = new System.Drawing.Size(127, 21);
            this.cb_dimdec.TabIndex = 2;
            this.cb_dimdec.SelectedIndexChanged += new System.EventHandler(this.cb_dimdec_SelectedIndexChanged);
            // 
            // lbl_dimdsep
            // 
            this.lbl_dimdsep.AutoSize = true;
            this.lbl_dimdsep.Location = new System.Drawing.Point(17, 102);
            this.lbl_dimdsep.Name = "lbl_dimdsep";
            this.lbl_dimdsep.Size = new System.Drawing.Size(105, 13);
            this.lbl_dimdsep.TabIndex = 5;
            this.lbl_dimdsep.Text = "Dezimaltrennzeichen";
            // 
            // lbl_dimrnd
            // 
            this.lbl_dimrnd.AutoSize = true;
            this.lbl_dimrnd.Location = new System.Drawing.Point(17, 76);
            this.lbl_dimrnd.Name = "lbl_dimrnd";
            this.lbl_dimrnd.Size = new System.Drawing.Size(51, 13);
            this.lbl_dimrnd.TabIndex = 3;
            this.lbl_dimrnd.Text = "Rundung";
            // 
            // lbl_dimdec
            // 
            this.lbl_dimdec.AutoSize = true;
            this.lbl_dimdec.Location = new System.Drawing.Point(17, 49);
            this.lbl_dimdec.Name = "lbl_dimdec";
            this.lbl_dimdec.Size = new System.Drawing.Size(64, 13);
            this.lbl_dimdec.TabIndex = 1;
            this.lbl_dimdec.Text = "Genauigkeit";
            // 
            // gb_dimlfac
            // 
            this.gb_dimlfac.Controls.Add(this.lbl_dimlfac);
            this.gb_dimlfac.Controls.Add(this.tb_dimlfac);
            this.gb_dimlfac.Location = new System.Drawing.Point(10, 204);
            this.gb_dimlfac.Name = "gb_dimlfac";
            this.gb_dimlfac.Size = new System.Drawing.Size(269, 59);
            this.gb_dimlfac.TabIndex = 8;
            this.gb_dimlfac.TabStop = false;
            this.gb_dimlfac.Text = "Bemaßungsskalierung";
            // 
            // lbl_dimlfac
            // 
            this.lbl_dimlfac.AutoSize = true;
            this.lbl_dimlfac.Location = new System.Drawing.Point(17, 25);
            this.lbl_dimlfac.Name = "lbl_dimlfac";
            this.lbl_dimlfac.Size = new System.Drawing.Size(89, 13);
            this.lbl_dimlfac.TabIndex = 0;
            this.lbl_dimlfac.Text = "Skalierungsfaktor";
            // 
            // tb_dimlfac
            // 
            this.tb_dimlfac.Location = new System.Drawing.Point(134, 22);
            this.tb_dimlfac.Name = "tb_dimlfac";
            this.tb_dimlfac.Size = new System.Drawing.Size(127, 20);
            this.tb_dimlfac.TabIndex = 1;
            this.tb_dimlfac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_dimlfac.Validating += new System.ComponentModel.CancelEventHandler(this.tb_dimlfac_Validating);
            // 
            // tb_dimrnd
            // 
            this.tb_dimrnd.Location = new System.Drawing.Point(144, 73);
            this.tb_dimrnd.Name = "tb_dimrnd";
            this.tb_dimrnd.Size = new System.Drawing.Size(127, 20);
            this.tb_dimrnd.TabIndex = 4;
            this.tb_dimrnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_dimrnd.Validating += new System.ComponentModel.CancelEventHandler(this.tb_dimrnd_Validating);
            // 
            // gb_dimzin
            // 
            this.gb_dimzin.Controls.Add(this.chk_dimzin_2);
            this.gb_dimzin.Controls.Add(this.chk_dimzin_3);
            this.gb_dimzin.Controls.Add(this.chk_dimzin_8);
            this.gb_dimzin.Controls.Add(this.chk_dimzin_4);
            this.gb_dimzin.Location = new System.Drawing.Point(10, 128);
            this.gb_dimzin.Name = "gb_dimzin";
            this.gb_dimzin.Size = new System.Drawing.Size(269, 70);
            this.gb_dimzin.TabIndex = 7;
            this.gb_dimzin.TabStop = false;
            this.gb_dimzin.Text = "Null unterdrücken";
            // 
            // chk_dimzin_2
            // 
            this.chk_dimzin_2.AutoSize = true;
            this.chk_dimzin_2.Location = new System.Drawing.Point(144, 42);
            this.chk_dimzin_2.Name = "chk_dimzin_2";
            this.chk_dimzin_2.Size = new System.Drawing.Size(52, 17);
            this.chk_dimzin_2.TabIndex = 3;
            this.chk_dimzin_2.Text = "0 Zoll";
            this.chk_dimzin_2.UseVisualStyleBackColor = true;
            this.chk_dimzin_2.CheckedChanged += new System.EventHandler(this.chk_dimzin_2_CheckedChanged);
            // 
            // chk_dimzin_3
            // 
            this.chk_dimzin_3.AutoSize = true;
            this.chk_dimzin_3.Location = new System.Drawing.Point(144, 19);
            this.chk_dimzin_3.Name = "chk_dimzin_3";
            this.chk_dimzin_3.Size = new System.Drawing.Size(53, 17);
            this.chk_dimzin_3.TabIndex = 1;
            this.chk_dimzin_3.Text = "0 Fuß";
            this.chk_dimzin_3.UseVisualStyleBackColor = true;
            this.chk_dimzin_3.CheckedChanged += new System.EventHandler(this.chk_dimzin_3_CheckedChanged);
            // 
            // chk_dimzin_8
            // 
            this.chk_dimzin_8.AutoSize = true;
            this.chk_dimzin_8.Location = new System.Drawing.Point(20, 42);
            this.chk_dimzin_8.Name = "chk_dimzin_8";
            this.chk_dimzin_8.Size = new System.Drawing.Size(86, 17);
            this.chk_dimzin_8.TabIndex = 2;
            this.chk_dimzin_8.Text = "Nachkomma";
            this.chk_dimzin_8.UseVisualStyleBackColor = true;
            this.chk_dimzin_8.CheckedChanged += new System.EventHandler(this.chk_dimzin_8_CheckedChanged);
            // 
            // chk_dimzin_4
            // 
            this.chk_dimzin_4.AutoSize = true;
            this.chk_dimzin_4.Location = new System.Drawing.Point(20, 19);
            this.chk_dimzin_4.Name = "chk_dimzin_4";
            this.chk_dimzin_4.Size = new System.Drawing.Size(76, 17);
            this.chk_dimzin_4.TabIndex = 0;
            this.chk_dimzin_4.Text = "Vorkomma";
            this.chk_dimzin_4.UseVisualStyleBackColor = true;
            this.chk_dimzin_4.CheckedChanged += new System.EventHandler(this.chk_dimzin_4_CheckedChanged);
            // 
            // cb_dimdsep
            // 
            this.cb_dimdsep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dimdsep.FormattingEnabled = true;
            this.cb_dimdsep.Location = new System.Drawing.Point(144, 99);
            this.cb_dimdsep.Name = "cb_dimdsep";
            this.cb_dimdsep.Size = new System.Drawing.Size(127, 21);
            this.cb_dimdsep.TabIndex = 6;
            this.cb_dimdsep.SelectedIndexChanged += new System.EventHandler(this.cb_dimdsep_SelectedIndexChanged);
            // 
            // lbl_unit_label
            // 
            this.lbl_unit_label.AutoSize = true;
            this.lbl_unit_label.Location = new System.Drawing.Point(17, 26);
            this.lbl_unit_label.Name = "lbl_unit_label";
            this.lbl_unit_label.Size = new System.Drawing.Size(50, 13);
            this.lbl_unit_label.TabIndex = 0;
            this.lbl_unit_label.Text = "Millimeter";
            // 
            // btn_accept
            // 
            this.btn_accept.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_accept.Location = new System.Drawing.Point(78, 1);
            this.btn_accept.Name = "btn_accept";
            this.btn_accept.Size = new System.Drawing.Size(75, 23);
            this.btn_accept.TabIndex = 1;
            this.btn_accept.Text = "Schließen";
            this.btn_accept.UseVisualStyleBackColor = true;
            this.btn_accept.Click += new System.EventHandler(this.btn_accept_Click);
            // 
            // AthDimQuicksetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_accept;
            this.ClientSize = new System.Drawing.Size(326, 608);
            this.Controls.Add(this.TabCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(332, 634);
            this.Name = "AthDimQuicksetDlg";
            this.Text = "Schnelleinstellung";
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.tab_text.ResumeLayout(false);
            this.gb_use1.ResumeLayout(false);
            this.gb_use1.PerformLayout();
            this.gb_dimtxt.ResumeLayout(false);
            this.gb_dimtxt.PerformLayout();
            this.gb_dimstyle.ResumeLayout(false);
            this.gb_dimstyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol)).EndInit();
            this.tab_unit.ResumeLayout(false);
            this.gb_use2.ResumeLayout(false);
            this.gb_use2.PerformLayout();
            this.gb_dimadec.ResumeLayout(false);
            this.gb_dimadec.PerformLayout();
            this.gb_dimazin.ResumeLayout(false);
            this.gb_dimazin.PerformLayout();
            this.gb_dimstyle2.ResumeLayout(false);
            this.gb_dimstyle2.PerformLayout();
            this.gb_dimlfac.ResumeLayout(false);
            this.gb_dimlfac.PerformLayout();
            this.gb_dimzin.ResumeLayout(false);
            this.gb_dimzin.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region ::dialog controls::
        /// <summary>
        /// The tab that is shown decides which defaults method runs and which mode is stored.
        /// </summary>
        private TabControl TabCtrl;
        /// <summary>
        /// Acts as the form's CancelButton, so Escape triggers its click.
        /// </summary>
        private Button btn_accept;
        private TabPage tab_text;
        private PictureBox pb_annosymbol;
        private Label lbl_dimstyle;
        private GroupBox gb_dimstyle;
        private Label lbl_scales;
        private CheckBox chk_dimanno;
        /// <summary>
        /// Enabled only for non-annotative styles, and it shows the factor in both modes.
        /// </summary>
        private cplTextBox tb_scale;
        /// <summary>
        /// Its items line up index for index with the scale table keys, and action_text relies on
        /// that.
        /// </summary>
        private ComboBox cb_scales;
        private GroupBox gb_dimtxt;
        /// <summary>
        /// Locked while the style is annotative.
        /// </summary>
        private cplTextBox tb_heff;
        /// <summary>
        /// Its items come in the same order as the array from action_text_heff_lst.
        /// </summary>
        private CplListbox lb_height;
        private Label lbl_dimscale;
        private Label lbl_dimtxt;
        private TabPage tab_unit;
        private GroupBox gb_dimazin;
        /// <summary>
        /// Checked state mirrors bit 2 of DIMAZIN.
        /// </summary>
        private CheckBox chk_dimazin_2;
        private CheckBox chk_dimazin_1;
        private GroupBox gb_dimadec;
        /// <summary>
        /// Its item index equals DIMADEC.
        /// </summary>
        private ComboBox cb_dimadec;
        private Label lbl_dimadec;
        private GroupBox gb_dimlfac;
        private Label lbl_dimlfac;
        private cplTextBox tb_dimlfac;
        private GroupBox gb_dimzin;
        /// <summary>
        /// Inch box, driven by the DIMZIN table for feet and inch units.
        /// </summary>
        private CheckBox chk_dimzin_2;
        /// <summary>
        /// Feet box, driven by the same table as the inch box.
        /// </summary>
        private CheckBox chk_dimzin_3;
        /// <summary>
        /// Checked state mirrors bit 8 of DIMZIN.
        /// </summary>
        private CheckBox chk_dimzin_8;
        /// <summary>
        /// Checked state mirrors bit 4 of DIMZIN.
        /// </summary>
        private CheckBox chk_dimzin_4;
        private GroupBox gb_dimstyle2;
        /// <summary>
        /// Its item index equals DIMDEC.
        /// </summary>
        private ComboBox cb_dimdec;
        private Label lbl_dimdsep;
        private Label lbl_dimrnd;
        private Label lbl_dimdec;
        private cplTextBox tb_dimrnd;
        /// <summary>
        /// It shows the separator texts, while DIMDSEP holds the matching key.
        /// </summary>
        private ComboBox cb_dimdsep;
        private Label lbl_unit_label;
        private GroupBox gb_use2;
        private CheckBox chk_ign_scale2;
        private CheckBox chk_ign_style2;
        private Button btn_object2;
        private Button btn_object1;
        private GroupBox gb_use1;
        private CheckBox chk_ign_scale1;
        private CheckBox chk_ign_style1;
        /// <summary>
        /// Enabled only while the style is annotative.
        /// </summary>
        private Button btn_scale_edit;
        #endregion

        #endregion

    }
}
