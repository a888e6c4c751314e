/*
 * Edits one element's properties in a two-tab dialog. All state lives in the config sections
 * "*LOGI_ELEM*" and "*LOGI_INPUT*". DlgInit sets up texts, help and edit flags, then picks the
 * starting tab from MODE. Every control event passes a string key to ath_logi_elem_input_action.
 * That method re-reads the config, writes back the changed value and, for geometry, depth, segment
 * or project changes, calls ath_logi_elem_input_defaults. The defaults routine derives the offset
 * outline from the contour VL and the per-segment depths DL, stores OUTL and MTX, refreshes every
 * control and redraws the shared preview dp_img, which the settings control also draws into
 * through its events. The depth-pick and prototype actions close the dialog with m_ret 3 or 4.
 */
#region Using Directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cpl_Net;

using SolriNia.Basics;
using SolriNia.Controls;
#endregion

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Form whose controls only mirror config values. Before closing for a follow-up input in the
    /// drawing, it sets m_ret so the caller can tell which input is wanted.
    /// </summary>
    public class LogiElemInputDlg : CplForm
    {
        #region Private Fields
        /// <summary>
        /// Preview shared by both tabs. The main tab draws the contour and outline here, and the
        /// settings control's image events draw into it as well.
        /// </summary>
        private CplDisplayImage dp_img;
        private TabControl TabCtrl;
        private TabPage tab_main;
        private GroupBox gb1;
        private RadioButton radio_view1;
        private RadioButton radio_view0;
        private TabPage tab_setting;
        private CheckBox chk_is_var;
        private Button btn_de_inp;
        private cplTextBox tb_de;
        private GroupBox gb2;
        private RadioButton radio_3D;
        private RadioButton radio_2D;
        private Button btn_prototype;
        private Button btn_prev;
        private Button btn_next;
        /// <summary>
        /// Hosted on tab_setting. Its UpdateImage, UpdateImage2 and ClearImage events are wired in
        /// InitializeComponent to the handlers near the end of this class.
        /// </summary>
        private AthLogiElemSettingCtrl athLogiElemSettingCtrl1;
        private GroupBox gb3;
        private cplTextBox tb_position;
        private Label lbl_position;
        private CplLabelTextBox tb_label;
        private CplLabelEditButton btn_label_edit;
        private CplCountryComboBox cb_country;
        private Label lbl_label;
        private GroupBox gb4;
        /// <summary>
        /// The *_txt labels are captions, set through RSC_MAP. The offer and lot captions are also
        /// reset from getMsg whenever those rows are shown.
        /// </summary>
        private Label lot_txt; 
        private Label offer_txt;
        private Label project_txt;
        private Label personincharge_txt;
        private Button project_edit_btn;

        /// <summary>
        /// Value labels, filled by the defaults routine from the project and build objects. The lot
        /// and offer values are hidden together with their captions.
        /// </summary>
        private Label lot_label_lbl;
        private Label project_label_lbl;
        private Label personincharge_lbl;
        private Label lot_lbl;
        private Label offer_lbl;
        private Label project_lbl;

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Construction, Destruction
        public LogiElemInputDlg()
            : base()
        {
            // Must run first. athLogiElemSettingCtrl1 is only created inside InitializeComponent,
            // so setting do_image before it would hit a null field.
            InitializeComponent();
            m_isInitialized = true;

            // Makes the settings control raise its image events, which are handled below to update
            // the shared preview.
            athLogiElemSettingCtrl1.do_image = true;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Prepares form text, help, resource maps and edit flags, then opens the tab stored in
        /// MODE and fills it with the matching defaults routine. The main tab gets
        /// ath_logi_elem_input_defaults, and the settings tab gets the settings control's own
        /// defaults.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_LOGI_146", "LogiKal-Position");

            m_helpFile = @"ATH_LOGI";
            m_helpTopic = @"ath_logi_elem";

            m_bez = @"LOGI_ELEM";

            // setRscMAP applies its map at its own end with upd, so all resource entries are in
            // place before the controls are relabelled.
            this.setRscMAP();
            this.setHelpMAP();

            // get edit props
            cplEditProp prop = new cplEditProp();
            // The position and the label are plain strings. The same prop object is then
            // reconfigured as a float with one decimal place in millimetres for the depth.
            prop.type = cplTextBox.type.kString;

            // Both string boxes must get their flags before prop is changed below, because the
            // same object is reused for the depth box.
            tb_position.setEditFlags(prop);
            tb_label.setEditFlags(prop);
            
            prop.baseUnits = lUnit.kMillimeter;
            prop.type = cplTextBox.type.kFloat;
            prop.flag = 65;
            prop.prec = 1;
            prop.format = (lFormat) getFormat();
            // tb_de now takes one-decimal millimetre floats. tb_de_Validating reads it back with
            // getVal.
            tb_de.setEditFlags(prop);

            string s = "";
            // MODE chooses the tab that opens. An unknown or missing value is reset to MAIN.
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "MODE" }, ref s);

            // Only the exact strings MAIN and SETTING are recognised. Any other value, including
            // the empty string left when MODE is absent, takes the last branch and is overwritten
            // with MAIN.
            if (s == @"MAIN")
            {
                TabCtrl.SelectedTab = tab_main;
                ath_logi_elem_input_defaults();
            }
            else if (s == @"SETTING")
            {
                TabCtrl.SelectedTab = tab_setting;
                athLogiElemSettingCtrl1.ath_logi_elem_setting_defaults();
            }
            else
            {
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "MAIN");
                ath_logi_elem_input_defaults();
            }
        }

        /// <summary>
        /// Each entry pairs a control name with a resource key and a fallback text. gb4 and
        /// project_edit_btn share the key ATH_LOGI_141; the button's entry adds a "\\..." suffix to
        /// the key and "..." to its fallback text.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(tab_main.Name, "ATH_LOGI_023", "Eigenschaften"));

            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_BGLA_016", "Kontur"));
            RSC_MAP.Add(new CtrlResourceItem(radio_view0.Name, "ATH_MAT009", "Innenansicht")); //Innen
            RSC_MAP.Add(new CtrlResourceItem(radio_view1.Name, "ATH_LOGI_024", "Außenansicht")); //Außen
            RSC_MAP.Add(new CtrlResourceItem(btn_de_inp.Name, "ATH_DCL_ST3D_102\\ <", "Einstand <"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_var.Name, "ATH_DCL_BGLA_018", "Einstand variabel"));

            
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_LOGI_025", "Erzeugen")); //Erzeugen
            RSC_MAP.Add(new CtrlResourceItem(radio_2D.Name, "ATH_DCL_DRAW_002", "Ansicht")); //Ansicht
            RSC_MAP.Add(new CtrlResourceItem(radio_3D.Name, "ATH_DCL_ST3D_176", "Volumenkörper")); //Volumenkörper

            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_LOGI_088", "Position"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_position.Name, "ATH_LOGI_145", "Positionsnummer"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_label.Name, "ATH_LOGI_060", "Bezeichnung"));
            
            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_LOGI_141", "Projekt"));
            RSC_MAP.Add(new CtrlResourceItem(project_txt.Name, "ATH_OBJ_113", "Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(offer_txt.Name, "ATH_LOGI_109", "Angebot"));
            RSC_MAP.Add(new CtrlResourceItem(lot_txt.Name, "ATH_LOGI_110", "Teilauftrag/Los"));
            RSC_MAP.Add(new CtrlResourceItem(personincharge_txt.Name, "ATH_LOGI_144", "Sachbearbeiter"));
            RSC_MAP.Add(new CtrlResourceItem(project_edit_btn.Name, "ATH_LOGI_141\\...", "Projekt..."));
            RSC_MAP.Add(new CtrlResourceItem(btn_prototype.Name, "ATH_LOGI_051\\ <", "Prototyp <")); //Prototypzuordnung

            RSC_MAP.Add(new CtrlResourceItem(tab_setting.Name, "ATH_LOGI_126", "Einstellungen"));


            // Child controls of the settings control are looked up by these prefixed names. They
            // are not fields of this form.
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_gb3", "ATH_LOGI_025", "Erzeugen")); //Erzeugen
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_radio_2D", "ATH_DCL_DRAW_002", "Ansicht")); //Ansicht()
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_radio_3D", "ATH_DCL_ST3D_176", "Volumenkörper")); //Volumenkörper()
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_gb4", "ATH_LOGI_041", "Darstellen")); //Darstellen
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_chk_is_symbol", "ATH_LOGI_026", "Symbol")); //Symbol
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_gb5", "ATH_LOGI_114", "Bemaßung")); //Bemaßung
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_chk_is_dim", "ATH_LOGI_085", "Element")); //Element
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_lbl1", "ATH_LOGI_127", "Bemaßungsstil")); //Bemaßungsstil
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_lbl2", "ATH_LOGI_128", "Texthöhe eff.")); //Texthöhe eff.
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_lbl3", "ATH_LOGI_129", "Layer")); //Layer
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_gb6", "ATH_LOGI_115", "Beschriftung")); //Beschriftung
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_chk_is_elem_label", "ATH_LOGI_085", "Element")); //Element
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_chk_is_panel_label", "ATH_LOGI_116", "Einsätze")); //Einsätze
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_chk_is_bar_label", "ATH_CS_LOGI_001", "Stäbe")); //Stäbe
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_lbl4", "ATH_LOGI_127", "Bemaßungsstil")); // Bemaßungsstil
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_lbl5", "ATH_LOGI_128", "Texthöhe eff.")); // Texthöhe eff.
            RSC_MAP.Add(new CtrlResourceItem(@"AthLogiElemSettingCtrl_lbl6", "ATH_LOGI_129", "Layer")); // Layer

            // upd walks this.Controls with the entries gathered above. The prefixed names only
            // take effect if matching controls are found beneath this form's controls.
            upd(@"RSC", this.Controls);
        }

        /// <summary>
        /// Only the OK, Cancel and Help buttons get help texts. btn_Help is used here but is not
        /// among this form's fields.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        private void btn_prev_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"prev");
        }

        private void btn_next_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"next");
        }

        /// <summary>
        /// Switching tabs rewrites MODE, so the next DlgInit reopens on the tab that was last
        /// shown.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabCtrl.SelectedTab == tab_main)
                ath_logi_elem_input_action0(@"main");
            else if (TabCtrl.SelectedTab == tab_setting)
                ath_logi_elem_input_action0(@"setting");
        }

        /// <summary>
        /// The view and 2D/3D radios react to Click. Setting Checked in code, as the defaults
        /// routine does, does not raise Click, so a refresh does not write these values back.
        /// </summary>
        private void radio_view0_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"view0");
        }

        private void radio_view1_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"view1");
        }

        private void btn_de_inp_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"de_inp");
        }

        /// <summary>
        /// Validating fires on every focus loss. The Modified check skips the action when the text
        /// was not edited.
        /// </summary>
        private void tb_de_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
                ath_logi_elem_input_action(@"de");        
        }

        /// <summary>
        /// CheckedChanged also fires when the defaults routine sets Checked. In that case
        /// ath_logi_elem_input_action returns at once because of m_defaults_is_running.
        /// </summary>
        private void chk_is_var_CheckedChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"is_var");
        }

        private void radio_2D_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"2D");
        }

        private void radio_3D_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"3D");
        }

        private void tb_position_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
                ath_logi_elem_input_action(@"position");        
        }

        /// <summary>
        /// selectCountry in the defaults routine raises this event too. The running-defaults guard
        /// turns that call into a no-op.
        /// </summary>
        private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"country");
        }

        private void btn_label_edit_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"label_edit");
        }

        private void tb_label_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
                ath_logi_elem_input_action(@"label");  
        }

        private void project_edit_btn_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"project_edit");
        }

        private void btn_prototype_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action(@"prototype");
        }

        /// <summary>
        /// Keeps MODE in step with the visible tab and fills that tab. Keys other than main and
        /// setting do nothing.
        /// </summary>
        private void ath_logi_elem_input_action0(string key)
        {
            if (key == @"main")
            {
                Main.cfgSet(new object[] { "*LOGI_ELEM*", @"MODE" }, @"MAIN");
                ath_logi_elem_input_defaults();
            }
            else if (key == @"setting")
            {
                Main.cfgSet(new object[] { "*LOGI_ELEM*", @"MODE" }, @"SETTING");
                athLogiElemSettingCtrl1.ath_logi_elem_setting_defaults();
            }
        }

        /// <summary>
        /// Rebuilds everything from config. It derives the depth list and offset outline, writes
        /// DL, DE, IDX, OUTL and MTX back, then sets every main-tab control and the preview. It
        /// runs from DlgInit, on tab switch, and after actions that change the segment, depth,
        /// variable mode or project.
        /// </summary>
        private void ath_logi_elem_input_defaults()
        {
            // The flag makes ath_logi_elem_input_action return at once. Setting Checked, Text or
            // the country selection below raises control events, and without the flag each of them
            // would write config and reload this method again.
            m_defaults_is_running = true;

            string country = "";
            // A missing element country falls back to the global _COUNTRY. It is written into the
            // element section below, so later reads find it there.
            if (!Main.cfgGet(new object[] { "*LOGI_ELEM*", "COUNTRY" }, ref country))
                Main.cfgGet("_COUNTRY", ref country);
            string label = "";
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "LABEL" }, ref label);

            // A label without a backslash is passed through bezSet with the current country before
            // it is stored and shown. A label that already contains one is kept as it is.
            if (label.Length > 0 && label.IndexOf("\\") == -1)
                Main.bezSet(ref label, label, country);

            double de = 0.0;
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "DE" }, ref de);

            int view = 0;
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "VIEW" }, ref view);

            // DE is read a second time into a value reset to 0.0. The result is the same as the
            // first read, because VIEW is read in between and nothing is written.
            de = 0.0;
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "DE" }, ref de);

            bool is_var = false;
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "IS_VAR" }, ref is_var);
            
            bool solid = false;
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "SOLID" }, ref solid);

            lUnit insunit1 = lUnit.kMillimeter;
            // The drawing's insert unit replaces the millimetre default. mtx then scales from that
            // unit to millimetres before the outline is stored.
            insunit1 = Main.acadUnitGet();

            Matrix3d mtx = cpl_g_mtx_units(insunit1, lUnit.kMillimeter);

            string position = "";
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "POSITION" }, ref position);

            Ename build = new Ename();
                        
            // The return value records whether BUILD was found. build_p is opened, and later
            // closed, only in that case.
            bool isBuildSet = Main.cfgGet(new object[] { "*LOGI_ELEM*", "BUILD" }, ref build);
            DtaFilePointer build_p = new DtaFilePointer();
            
            if (isBuildSet)
                build_p = DtaFilePointer.open(DtaType.kAppObj, DtaFilePointer.kReadWrite, build);

            Ename proj = Main.buildObjProject(build);
            DtaFilePointer proj_p = new DtaFilePointer();

            bool isProjectSet = false;
            
            // A project counts as set only when both handle parts are non-zero. Only then is
            // proj_p opened and, at the end, closed.
            if (proj != null && proj.e0 != 0 && proj.e1 != 0)
            {
                isProjectSet = true;
                proj_p = DtaFilePointer.open(DtaType.kAppObj, DtaFilePointer.kReadWrite, proj);
            }

            // The contour and its per-segment data (DL, IDX) come from the *LOGI_INPUT* section.
            // Element properties come from *LOGI_ELEM*.
            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*LOGI_INPUT*", @"VL" }, ref vl);

            // The label is written back because bezSet above may have changed it.
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "COUNTRY" }, country);
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "LABEL" }, label);

            cb_country.selectCountry(country);

            tb_label.Text = Main.bezGet(label, country);

            // outl stays empty unless the contour has at least two entries. An empty outline
            // selects the branch that disables the depth controls and the preview.
            VertexArray outl = new VertexArray();
            double[] dl = new double[0];
            int index = 0;

            // Only with a usable contour are DL, IDX and the outline derived. Otherwise dl stays
            // empty and index 0, and both are still written back below.
            if (vl != null && vl.len() > 1)
            {
                Main.cfgGet(new object[] { "*LOGI_INPUT*", "DL" }, ref dl);

                // A stored DL is used as it is. Only an empty one is rebuilt from the single depth
                // de.
                if(dl.Length == 0)
                {
                    double[] darr = new double[]{de};
                    
                    // Pads the single depth to one entry per contour segment by repeating the last
                    // value. For example, de 20 with a four-segment contour gives {20, 20, 20,
                    // 20}. outl.offset(dl) below relies on dl having as many entries as vl.
                    for (; darr.Length < vl.len(); darr = CplArray.Append(darr, darr[darr.Length-1]))
                        continue;

                    dl = darr;
                
                }

                index = 0;
                Main.cfgGet(new object[] { "*LOGI_INPUT*", "IDX" }, ref index);
                // A stored index can point past the end when the contour now has fewer segments,
                // so it falls back to 0. That keeps dl[index] below in range.
                index = vl.len() > 0 && index < vl.len() ? index : 0;
                outl = new VertexArray(vl);
                
                // The outline is the contour offset segment by segment by the depths in dl. vl
                // itself stays unchanged, so both can be drawn in the preview.
                outl.offset(dl);

                // The shown depth is the current segment's entry. For example, dl {20, 30, 20, 20}
                // with IDX 1 gives de 30.
                de = dl[index];
            }

            // These writes happen on every refresh, so the action handler always finds DL, DE and
            // IDX in the state derived here.
            Main.cfgSet(new object[] { "*LOGI_INPUT*", "DL" }, dl);
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "DE" }, de);
            Main.cfgSet(new object[] { "*LOGI_INPUT*", "IDX" }, index);
            
            if (outl.len() > 0)
            {
                Point3d p = new Point3d();
                ArrayList tmp;
                // If gVlExtmax returns nothing, p stays at the origin, so the outline is not moved
                // and MTX takes the UCS origin.
                tmp = Main.gVlExtmax(outl);
                
                if (tmp.Count > 0)
                    p = (Point3d) tmp[0];            
            
                VertexArray outl0 = new VertexArray(outl);
                // The outline is moved so that the first point returned by gVlExtmax lies at the
                // origin. That point, taken into UCS coordinates, becomes the origin of the stored
                // MTX, so OUTL and MTX together place the element.
                outl0.move(p.asVector().scale(-1));

                Matrix3d mtx1 = Main.gMtxUcs();
                p.transformBy(mtx1);
                // The UCS axes are kept unchanged. Only the origin is replaced by the transformed
                // point p.
                mtx1.setCoordSystem(p, mtx1.axis(0), mtx1.axis(1), mtx1.axis(2));

                // OUTL is stored scaled to millimetres. Only the preview gets the unscaled outl.
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "OUTL" }, outl0.transformBy(mtx));
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "MTX" }, mtx1);

                // Setting Checked here raises CheckedChanged, which the running-defaults flag
                // turns into a no-op.
                tb_de.setVal(de);
                chk_is_var.Checked = is_var;
                
                // Stepping between segments only makes sense with per-segment depths, so the
                // arrows follow IS_VAR.
                btn_prev.Enabled = is_var;
                btn_next.Enabled = is_var;
            
            }
            else
            {
                // The depth box is emptied rather than set to 0 when there is no outline.
                tb_de.Text = "";
                Control[] ctl = new Control[] { tb_de, chk_is_var, btn_prev, btn_next, btn_de_inp, btn_prototype };
                // Without a contour there is no depth to edit, so the depth, stepping and
                // prototype controls are disabled. The Enabled assignment sits in the loop's
                // increment part.
                for (int i = 0; i < ctl.Length; ctl[i].Enabled = false, i++ )
                    continue;
            }

            // Both radios are cleared first. A VIEW other than 0 or 1 then leaves neither one
            // checked.
            radio_view0.Checked = false;
            radio_view1.Checked = false;
            
            if (view == 0)
                radio_view0.Checked = true;
            else if (view == 1)
                radio_view1.Checked = true;
            
            radio_2D.Checked = false;
            radio_3D.Checked = false;
            
            // Exactly one of the two radios ends up checked. A missing SOLID value reads as false
            // and selects 2D.
            if (solid)
                radio_3D.Checked = true;
            else
                radio_2D.Checked = true;

            string text = "";

            // The project name and label are read through proj_p, which is opened above only when
            // the project handle is set.
            proj_p.lobjGet("NAME", ref text);
            project_lbl.Text = text;

            label = "";
            proj_p.lobjGet("LABEL", ref label);
            project_label_lbl.Text = Main.bezGet(label, @"-1");

            string offer = "";
            proj_p.lobjGet("OFFER", ref offer);

            // The offer row is shown only when the project has an OFFER value. Its caption text is
            // reloaded from getMsg with the same key and fallback that RSC_MAP uses.
            if (offer.Length > 0)
            {
                offer_txt.Visible = true;
                offer_lbl.Visible = true;
                offer_txt.Text = Main.getMsg("ATH_LOGI_109", "Angebot");
                offer_lbl.Text = offer;
            }
            else
            {
                offer_txt.Visible = false;
                offer_lbl.Visible = false;
            }
            
            tb_position.Text = position;

            // If the build object is itself the project, no separate lot exists and the lot rows
            // are hidden.
            if (proj != null && proj.Equals(build))
            {
                lot_txt.Visible = false;
                lot_lbl.Visible = false;
                lot_label_lbl.Visible = false;
            }
            else
            {
                lot_txt.Visible = true;
                lot_lbl.Visible = true;
                lot_label_lbl.Visible = true;

                lot_txt.Text = Main.getMsg("ATH_LOGI_110", "Teilauftrag/Los");

                text = "";
                build_p.lobjGet(@"NAME", ref text);

                lot_lbl.Text = text;

                label = "";
                build_p.lobjGet("LABEL", ref label);
                // The lot label is resolved with bezGet's one-argument form, while the project
                // label above passes "-1" as the second argument.
                lot_label_lbl.Text = Main.bezGet(label);
            }

            string personincharge_value = "";
            // The person in charge is read through buildDataGet on the build handle, not through
            // either open file pointer.
            Main.buildDataGet(build, "PERSONINCHARGE", ref personincharge_value);

            personincharge_lbl.Text = personincharge_value;

            // IDX is passed only in variable mode. Without it, cpl_dcl_image_logi_input uses index
            // -1 and highlights no segment.
            if(outl.len() > 0)
            {
                dp_img.Enabled = true;
                DataItem parm = new DataItem();
                if (is_var)
                    parm.set("IDX", index); 
                cpl_dcl_image_logi_input(vl, outl, parm);
            }
            else
            {
                dp_img.Enabled = false;
            }
            
            // Only pointers opened above are closed. These flags match the conditions used when
            // opening them.
            if (isProjectSet)
                DtaFilePointer.close(ref proj_p); 
            
            if (isBuildSet)
                DtaFilePointer.close(ref build_p); 
            
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles every control action by key. The state is re-read from config each time, so the
        /// config is the single source of truth and the controls only mirror it. Actions that
        /// change geometry call ath_logi_elem_input_defaults to rebuild the view.
        /// </summary>
        private void ath_logi_elem_input_action(string key)
        {
            // A re-entrant call raised by the defaults refresh is ignored.
            if (m_defaults_is_running)
                return;
            
            // Same country fallback as in the defaults routine, so both see the same effective
            // country.
            string country = "";
            if (!Main.cfgGet(new object[] { "*LOGI_ELEM*", "COUNTRY" }, ref country))
                Main.cfgGet("_COUNTRY", ref country);

            string label = "";
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "LABEL" }, ref label);

            double de = 0.0;
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "DE" }, ref de);

            int view = 0;
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "VIEW" }, ref view);

            de = 0.0;
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "DE" }, ref de);

            bool is_var = false;
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "IS_VAR" }, ref is_var);

            VertexArray vl = new VertexArray();
            Main.cfgGet(new object[] { "*LOGI_INPUT*", @"VL" }, ref vl);

            double[] dl = new double[0];
            Main.cfgGet(new object[] { "*LOGI_INPUT*", "DL" }, ref dl);

            int index = 0;
            Main.cfgGet(new object[] { "*LOGI_INPUT*", "IDX" }, ref index);

            Ename build = new Ename();
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "BUILD" }, ref build);

            // Both pointers are opened for every key and closed at the end, even for keys that
            // close the dialog. proj_p keeps pointing to the project found here, even after
            // project_edit reassigns proj.
            DtaFilePointer build_p = DtaFilePointer.open(DtaType.kAppObj, DtaFilePointer.kReadWrite, build);
            Ename proj = Main.buildObjProject(build);
            DtaFilePointer proj_p = DtaFilePointer.open(DtaType.kAppObj, DtaFilePointer.kReadWrite, proj);

            string position = "";
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "POSITION" }, ref position);

            // prev and next only move IDX. The defaults routine then reads the new index and loads
            // that segment's depth into de and tb_de.
            if (key == "prev")
            {
                int i = index - 1;
                // Stepping wraps around at both ends. For example, with 4 segments, prev from 0
                // goes to 3 and next from 3 goes to 0.
                i = i < 0 ? vl.len() - 1 : i;
                Main.cfgSet(new object[] { "*LOGI_INPUT*", "IDX" }, i);
                ath_logi_elem_input_defaults();
            }
            else if (key == "next")
            {
                int i = index + 1;
                i = i >= vl.len() ? 0 : i;
                Main.cfgSet(new object[] { "*LOGI_INPUT*", "IDX" }, i);
                ath_logi_elem_input_defaults();
            }
            else if (key == "view0")
            {
                // Both view keys only store VIEW. They do not refresh the preview or call the
                // defaults routine.
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "VIEW" }, 0);
            }
            else if (key == "view1")
            {
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "VIEW" }, 1);
            }
            else if (key == @"de_inp")
            {
                // The dialog closes with m_ret 3 so the caller can pick a depth in the drawing.
                // The value 4 at prototype works the same way for prototype assignment.
                m_ret = 3;
                this.Close();
            }
            else if (key == "de")
            {
                // d1 starts at the stored depth, so it only differs when getVal supplies a
                // different value.
                double d1 = de;
                tb_de.getVal(ref d1);

                // Only a changed value is written. This keeps a validation without an edit from
                // rebuilding dl.
                if (d1 != de)
                {
                    tb_de.setVal(d1);
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "DE" }, d1);

                    if (is_var)
                    {
                        // Builds a copy of dl with the current entry replaced. For example, dl
                        // {20, 20, 20, 20}, index 2 and d1 35 give {20, 20, 35, 20}. The copy has
                        // as many entries as the stored dl.
                        double[] darr = new double[] { };

                        for (int i = 0; i < dl.Length; i++)
                        {
                            // In variable mode only the current segment's depth is replaced. All
                            // other entries of dl are copied unchanged.
                            if (index == i)
                                darr = CplArray.Append(darr, d1);
                            else
                                darr = CplArray.Append(darr, dl[i]);
                        }

                        dl = new double[darr.Length];
                        dl = darr;
                    }
                    else
                    {
                        // In uniform mode every segment gets the new depth, padded to the contour
                        // length as in the defaults.
                        dl = new double[] { d1 };

                        for (; dl.Length < vl.len(); dl = CplArray.Append(dl, dl[dl.Length - 1]))
                            continue;
                    }
                    
                    Main.cfgSet(new object[] { "*LOGI_INPUT*", "DL" }, dl);

                    ath_logi_elem_input_defaults();
                }
            }
            else if (key == "is_var")
            {
                // Turning variable mode on keeps the existing dl. Both branches then run the
                // defaults routine, which enables or disables the prev and next arrows to match.
                if (chk_is_var.Checked)
                {
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "IS_VAR" }, 1);
                }
                else
                {
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "IS_VAR" }, 0);

                    // Turning variable mode off collapses all segment depths to the current single
                    // depth de.
                    double[] darr = new double[] { de };

                    for (; darr.Length < vl.len(); darr = CplArray.Append(darr, darr[darr.Length - 1]))
                        continue;

                    dl = darr;
                    Main.cfgSet(new object[] { "*LOGI_INPUT*", "DL" }, dl);
                }

                ath_logi_elem_input_defaults();
            }
            else if (key == "2D")
            {
                // Writing null to SOLID is how 2D mode is stored. The defaults read it back as
                // false.
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "SOLID" }, null);
            }
            else if (key == "3D")
            {
                // 3D is stored as 1, which the defaults routine reads as a true SOLID value.
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "SOLID" }, 1);
            }
            else if (key == @"position")
            {
                String name = tb_position.Text;
                name = Main.strName(name);
                // After normalising, increment 0 is applied first. Increment 1 is then applied
                // until the name no longer collides with a position already used in the project.
                // An empty result falls back to the previous position.
                Main.strIncrement(ref name, 0);
                name = name != "" ? name : position;

                // The project's used positions are the names the new position must avoid.
                string[] excl_arr = Main.buildObjPositions(proj);

                while (CplArray.Contains(excl_arr, name))
                    Main.strIncrement(ref name, 1);

                // The text box and the config both receive the final unique name, so the user sees
                // any increment that was applied.
                tb_position.Text = name;

                Main.cfgSet(new object[] { "*LOGI_ELEM*", "POSITION" }, name);
            }
            else if (key == @"project_edit")
            {
                // buildSelectMenu returns the chosen build, or null when nothing is chosen. On
                // null, nothing below is changed.
                Ename myProj = LanlaVo.LspDlg.buildSelectMenu();

                DtaFilePointer myProj_p = new DtaFilePointer();

                if (myProj != null)
                    myProj_p = DtaFilePointer.open(DtaType.kAppObj, DtaFilePointer.kReadWrite, myProj);

                // A different selection is detected by comparing both handle parts with the
                // current BUILD.
                bool isNewProject = myProj != null && build == null;

                bool isChangedProject = !isNewProject && (myProj != null && (myProj.e0 != build.e0 || myProj.e1 != build.e1));

                if (isNewProject || isChangedProject)
                {
                    // BUILD is stored first, so the defaults routine called below reads the new
                    // build and its project for the project rows.
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "BUILD" }, myProj);

                    proj = new Ename();
                    proj = Main.buildObjProject(myProj);
                    string[] excl_arr = Main.buildObjPositions(proj);

                    // When the project changes, the kept position is bumped until it is unique
                    // within the new project.
                    while (CplArray.Contains(excl_arr, position))
                        Main.strIncrement(ref position, 1);

                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "POSITION" }, position);

                    ath_logi_elem_input_defaults();
                }

                // myProj_p is closed only when it was opened, which is when myProj was not null.
                if (myProj != null)
                    DtaFilePointer.close(ref myProj_p); 
            }
            else if (key == @"country")
            {
                // The country code comes from the combo box entry at the selected index.
                country = cb_country.getCountryCode(cb_country.SelectedIndex);
                // Changing the country only changes the language shown. The stored multilingual
                // label stays the same.
                tb_label.Text = Main.bezGet(label, country);
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "COUNTRY" }, country);
            }
            else if (key == @"label_edit")
            {
                // The edit button takes the current multilingual label and country and returns the
                // edited label.
                label = btn_label_edit.Clicked(label, country);
                // An empty result from the edit button leaves the label unchanged.
                if (label.Length > 0)
                {
                    tb_label.Text = Main.bezGet(label, country);
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "LABEL" }, label);
                }
            }
            else if (key == @"label")
            {
                // Validate updates label through ref, using the current country. The result is
                // stored without comparing it to the old value.
                tb_label.Validate(ref label, country);

                Main.cfgSet(new object[] { "*LOGI_ELEM*", "LABEL" }, label);
            }
            else if (key == @"prototype")
            {
                m_ret = 4;
                this.Close();
            }
            
            // Closed for every key, including keys whose branch called the defaults routine, which
            // opens and closes its own pointers.
            DtaFilePointer.close(ref proj_p);
            DtaFilePointer.close(ref build_p);

        }

        /// <summary>
        /// Replaces the preview contents with the display list that gdx_image_logi builds for e and
        /// parm, then fits the view. It is only reached through the settings control's UpdateImage
        /// event.
        /// </summary>
        private void image_logi(Ename e, DataItem parm)
        {
            dp_img.gdx().clear();
            dp_img.gdx().AddDisplayList(Main.gdx_image_logi(e, parm));
            dp_img.zoomExtents();
        }

        private void athLogiElemSettingCtrl1_UpdateImage(object sender, Cpl_Net.Ename e, Cpl_Net.DataItem parm)
        {
            image_logi(e, parm);
        }

        /// <summary>
        /// Redraws the contour and outline with the same routine the main tab uses, taking vl, outl
        /// and parm as given by the settings control.
        /// </summary>
        private void athLogiElemSettingCtrl1_UpdateImage2(object sender, VertexArray vl, VertexArray outl, DataItem parm)
        {
            cpl_dcl_image_logi_input(vl, outl, parm);
        }

        private void athLogiElemSettingCtrl1_ClearImage(object sender, EventArgs e)
        {
            // Only disables the preview. The display list already drawn is not cleared here.
            dp_img.Enabled = false;
        }

        /// <summary>
        /// Builds a uniform scaling matrix from the factor that acad_unit_cv gives for insunit0 to
        /// insunit1. The factor starts at 1.0.
        /// </summary>
        private Matrix3d cpl_g_mtx_units(lUnit insunit0, lUnit insunit1)
        {
            double unitFactor = 1.0;
            Main.acad_unit_cv(ref unitFactor, insunit0, insunit1);
            Matrix3d m = new Matrix3d();
            // The same factor is applied on all three axes, so the matrix scales without
            // distortion.
            m.setToSRM(new Point3d(unitFactor, unitFactor, unitFactor), 0.0);

            return m;
        }

        /// <summary>
        /// Looks up the LOGI_OFFER dictionary entry named by ath_logi_object_libname for offer and
        /// order. Returns false when no such entry exists or when no elevation NAME could be read.
        /// </summary>
        private bool ath_logi_object_pos_exist(string offer, string order, string position)
        {
            bool ret = false;

            string element_key = LogiElemOfferDlg.ath_logi_object_libname(offer, order);

            if (CplArray.Contains(Main.dictDir("LOGI_OFFER"), element_key))
            {
                Ename element_obj = Main.dictObj(new string[] { @"LOGI_OFFER", element_key });
                // The entry is opened read-write even though it is only read here.
                DtaFilePointer element_p = DtaFilePointer.open(DtaType.kAppObj, DtaFilePointer.kReadWrite, element_obj);
                
                DataKey key = new DataKey();
                key.set("ELEVATION");
                
                if (element_p != null)
                {
                    DataItem elevation = element_p.get(key);

                    object[] eleObjs = new object[0];
                    if (elevation != null)
                        elevation.getKeyList(ref eleObjs);
                    // Empty keys are removed before the loop, because each key is cast to int.
                    eleObjs = CplArray.Remove(eleObjs, "");
                    
                    for (int i = 0; i < eleObjs.Length; i++)
                    {
                        String lvalue = "";
                        // Each matching NAME overwrites ret, so the result reflects the last
                        // elevation entry that could be read, not whether any entry matches.
                        if (element_p.lobjGet(new object[] { @"ELEVATION", (int)eleObjs[i], @"NAME" }, ref lvalue))
                            ret = lvalue == position;
                    }
                }
                
                // Closed whenever the dictionary entry existed, whether or not the open returned a
                // pointer.
                DtaFilePointer.close(ref element_p);
            }

            return ret;
        }

        /// <summary>
        /// Redraws the preview from scratch in three passes: contour segments, an optional marker
        /// at the current segment's midpoint, and the offset outline segments, then fits the view.
        /// outl0 is the contour and outl its offset.
        /// </summary>
        private void cpl_dcl_image_logi_input(VertexArray outl0, VertexArray outl, DataItem parm)
        {
            dp_img.gdx().clear();

            // -1 means no highlight. It stays -1 when parm is null or has no IDX.
            int index = -1;
            if (parm != null)
                parm.get("IDX", ref index);

            int c;
            uint clrInd;
            // Each segment is drawn as its own vertex array, so each one can get its own colour.
            for (int k = 0; k < outl0.len(); k++)
            {
                c = index != -1 && k == index ? 1 : 2;
                // The colour number is put into bits 8–11 of the colour index, masked with 0xF00.
                // For example, c=2 gives 0x200. Colour 1 marks the selected segment; otherwise the
                // contour uses 2 and the offset outline uses 3.
                clrInd = (uint)(c << 8 & 0xF00);
                dp_img.gdx().imageVl(null, clrInd, new VertexArray(outl0.getVertex(k)), new Cpl_Net.Color());
            }

            if (index != -1)
            {
                // The current segment is marked at its midpoint.
                Point3d pt0 = new Point3d(outl0.getVertex(index).mid());
                
                // The marker uses colour 1, the same as the highlighted segment, giving 0x100.
                clrInd = 1 << 8 & 0xF00;
                
                double pdsize = 0;
                
                // pdsize is doubled only when the ATH_MENU setting exists. Otherwise 0 is passed.
                if (Main.cfgGet(new object[] { @"ATH_MENU", @"COLOR", @"PDSIZE" }, ref pdsize))
                    pdsize *= 2;

                dp_img.gdx().imagePt(null, clrInd, pt0, new Cpl_Net.Color(), Matrix3d.kIdentity, pdsize, 3);
            }

            // The outline is looped over its own length. Because offsetting is done per segment,
            // the same index highlights the matching offset segment.
            for (int k = 0; k < outl.len(); k++)
            {
                c = index != -1 && k == index ? 1 : 3;
                clrInd = (uint)(c << 8 & 0xF00);
                dp_img.gdx().imageVl(null, clrInd, new VertexArray(outl.getVertex(k)), new Cpl_Net.Color());
            }

            // Fitting the view after all three passes keeps both contour and outline visible.
            dp_img.zoomExtents();
        }
        #endregion
        #region Component Designer generated code
        /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on explicit disposal is the designer container released. The base form's
			// disposal always runs afterwards.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}
		
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogiElemInputDlg));
            this.dp_img = new SolriNia.Controls.CplDisplayImage();
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_main = new System.Windows.Forms.TabPage();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.lot_label_lbl = new System.Windows.Forms.Label();
            this.project_label_lbl = new System.Windows.Forms.Label();
            this.personincharge_lbl = new System.Windows.Forms.Label();
            this.lot_lbl = new System.Windows.Forms.Label();
            this.offer_lbl = new System.Windows.Forms.Label();
            this.project_lbl = new System.Windows.Forms.Label();
            this.project_edit_btn = new System.Windows.Forms.Button();
            this.personincharge_txt = new System.Windows.Forms.Label();
            this.lot_txt = new System.Windows.Forms.Label();
            this.offer_txt = new System.Windows.Forms.Label();
            this.project_txt = new System.Windows.Forms.Label();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.tb_position = new SolriNia.Controls.cplTextBox();
            this.lbl_position = new System.Windows.Forms.Label();
            this.tb_label = new SolriNia.Controls.CplLabelTextBox();
            this.btn_label_edit = new SolriNia.Controls.CplLabelEditButton();
            this.cb_country = new SolriNia.Controls.CplCountryComboBox();
            this.lbl_label = new System.Windows.Forms.Label();
            this.btn_prototype = new System.Windows.Forms.Button();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.radio_3D = new System.Windows.Forms.RadioButton();
            this.radio_2D = new System.Windows.Forms.RadioButton();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.tb_de = new SolriNia.Controls.cplTextBox();
            this.chk_is_var = new System.Windows.Forms.CheckBox();
            this.btn_de_inp = new System.Windows.Forms.Button();
            this.radio_view1 = new System.Windows.Forms.RadioButton();
            this.radio_view0 = new System.Windows.Forms.RadioButton();
            this.tab_setting = new System.Windows.Forms.TabPage();
            this.athLogiElemSettingCtrl1 = new SolriNia.Controls.AthLogiElemSettingCtrl();
            this.btn_prev = new System.Windows.Forms.Button();
            this.btn_next = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).BeginInit();
            this.TabCtrl.SuspendLayout();
            this.tab_main.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb1.SuspendLayout();
            this.tab_setting.SuspendLayout();
            this.SuspendLayout();
            // panel4
            this.panel4.Location = new System.Drawing.Point(588, 513);
            this.panel4.TabIndex = 0;
            // dp_img
            this.dp_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dp_img.BackColor = System.Drawing.SystemColors.Control;
            this.dp_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.dp_img.Location = new System.Drawing.Point(12, 34);
            this.dp_img.MinimumSize = new System.Drawing.Size(385, 472);
            this.dp_img.Name = "dp_img";
            this.dp_img.Size = new System.Drawing.Size(385, 472);
            this.dp_img.TabIndex = 45;
            this.dp_img.TabStop = false;
            // TabCtrl
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCtrl.Controls.Add(this.tab_main);
            this.TabCtrl.Controls.Add(this.tab_setting);
            this.TabCtrl.Location = new System.Drawing.Point(406, 12);
            this.TabCtrl.MinimumSize = new System.Drawing.Size(413, 494);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(413, 494);
            this.TabCtrl.TabIndex = 3;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // tab_main
            this.tab_main.Controls.Add(this.gb4);
            this.tab_main.Controls.Add(this.gb3);
            this.tab_main.Controls.Add(this.btn_prototype);
            this.tab_main.Controls.Add(this.gb2);
            this.tab_main.Controls.Add(this.gb1);
            this.tab_main.Location = new System.Drawing.Point(4, 22);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new System.Windows.Forms.Padding(3);
            this.tab_main.Size = new System.Drawing.Size(405, 468);
            this.tab_main.TabIndex = 0;
            this.tab_main.Text = "Eigenschaften";
            this.tab_main.UseVisualStyleBackColor = true;
            // gb4
            this.gb4.Controls.Add(this.lot_label_lbl);
            this.gb4.Controls.Add(this.project_label_lbl);
            this.gb4.Controls.Add(this.personincharge_lbl);
            this.gb4.Controls.Add(this.lot_lbl);
            this.gb4.Controls.Add(this.offer_lbl);
            this.gb4.Controls.Add(this.project_lbl);
            this.gb4.Controls.Add(this.project_edit_btn);
            this.gb4.Controls.Add(this.personincharge_txt);
            this.gb4.Controls.Add(this.lot_txt);
            this.gb4.Controls.Add(this.offer_txt);
            this.gb4.Controls.Add(this.project_txt);
            this.gb4.Location = new System.Drawing.Point(12, 277);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(387, 156);
            this.gb4.TabIndex = 3;
            this.gb4.TabStop = false;
            this.gb4.Text = "Projekt";
            // lot_label_lbl
            this.lot_label_lbl.AutoSize = true;
            this.lot_label_lbl.Location = new System.Drawing.Point(266, 74);
            this.lot_label_lbl.Name = "lot_label_lbl";
            this.lot_label_lbl.Size = new System.Drawing.Size(46, 13);
            this.lot_label_lbl.TabIndex = 7;
            this.lot_label_lbl.Tag = "";
            this.lot_label_lbl.Text = "lot_label";
            // project_label_lbl
            this.project_label_lbl.AutoSize = true;
            this.project_label_lbl.Location = new System.Drawing.Point(266, 22);
            this.project_label_lbl.Name = "project_label_lbl";
            this.project_label_lbl.Size = new System.Drawing.Size(67, 13);
            this.project_label_lbl.TabIndex = 2;
            this.project_label_lbl.Tag = "";
            this.project_label_lbl.Text = "project_label";
            // personincharge_lbl
            this.personincharge_lbl.AutoSize = true;
            this.personincharge_lbl.Location = new System.Drawing.Point(135, 100);
            this.personincharge_lbl.Name = "personincharge_lbl";
            this.personincharge_lbl.Size = new System.Drawing.Size(80, 13);
            this.personincharge_lbl.TabIndex = 9;
            this.personincharge_lbl.Tag = "";
            this.personincharge_lbl.Text = "personincharge";
            // lot_lbl
            this.lot_lbl.AutoSize = true;
            this.lot_lbl.Location = new System.Drawing.Point(135, 74);
            this.lot_lbl.Name = "lot_lbl";
            this.lot_lbl.Size = new System.Drawing.Size(18, 13);
            this.lot_lbl.TabIndex = 6;
            this.lot_lbl.Tag = "";
            this.lot_lbl.Text = "lot";
            // offer_lbl
            this.offer_lbl.AutoSize = true;
            this.offer_lbl.Location = new System.Drawing.Point(135, 48);
            this.offer_lbl.Name = "offer_lbl";
            this.offer_lbl.Size = new System.Drawing.Size(28, 13);
            this.offer_lbl.TabIndex = 4;
            this.offer_lbl.Tag = "";
            this.offer_lbl.Text = "offer";
            // project_lbl
            this.project_lbl.AutoSize = true;
            this.project_lbl.Location = new System.Drawing.Point(135, 22);
            this.project_lbl.Name = "project_lbl";
            this.project_lbl.Size = new System.Drawing.Size(39, 13);
            this.project_lbl.TabIndex = 1;
            this.project_lbl.Tag = "";
            this.project_lbl.Text = "project";
            // project_edit_btn
            this.project_edit_btn.Location = new System.Drawing.Point(269, 127);
            this.project_edit_btn.Name = "project_edit_btn";
            this.project_edit_btn.Size = new System.Drawing.Size(105, 23);
            this.project_edit_btn.TabIndex = 10;
            this.project_edit_btn.Tag = "";
            this.project_edit_btn.Text = "Projekt ...";
            this.project_edit_btn.UseVisualStyleBackColor = true;
            this.project_edit_btn.Click += new System.EventHandler(this.project_edit_btn_Click);
            // personincharge_txt
            this.personincharge_txt.AutoSize = true;
            this.personincharge_txt.Location = new System.Drawing.Point(10, 100);
            this.personincharge_txt.Name = "personincharge_txt";
            this.personincharge_txt.Size = new System.Drawing.Size(79, 13);
            this.personincharge_txt.TabIndex = 8;
            this.personincharge_txt.Tag = "";
            this.personincharge_txt.Text = "Sachbearbeiter";
            // lot_txt
            this.lot_txt.AutoSize = true;
            this.lot_txt.Location = new System.Drawing.Point(10, 74);
            this.lot_txt.Name = "lot_txt";
            this.lot_txt.Size = new System.Drawing.Size(79, 13);
            this.lot_txt.TabIndex = 5;
            this.lot_txt.Tag = "";
            this.lot_txt.Text = "Teilauftrag/Los";
            // offer_txt
            this.offer_txt.AutoSize = true;
            this.offer_txt.Location = new System.Drawing.Point(10, 48);
            this.offer_txt.Name = "offer_txt";
            this.offer_txt.Size = new System.Drawing.Size(47, 13);
            this.offer_txt.TabIndex = 3;
            this.offer_txt.Tag = "";
            this.offer_txt.Text = "Angebot";
            // project_txt
            this.project_txt.AutoSize = true;
            this.project_txt.Location = new System.Drawing.Point(10, 22);
            this.project_txt.Name = "project_txt";
            this.project_txt.Size = new System.Drawing.Size(41, 13);
            this.project_txt.TabIndex = 0;
            this.project_txt.Tag = "";
            this.project_txt.Text = "Auftrag";
            // gb3
            this.gb3.Controls.Add(this.tb_position);
            this.gb3.Controls.Add(this.lbl_position);
            this.gb3.Controls.Add(this.tb_label);
            this.gb3.Controls.Add(this.btn_label_edit);
            this.gb3.Controls.Add(this.cb_country);
            this.gb3.Controls.Add(this.lbl_label);
            this.gb3.Location = new System.Drawing.Point(12, 166);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(384, 105);
            this.gb3.TabIndex = 2;
            this.gb3.TabStop = false;
            this.gb3.Text = "Position";
            // tb_position
            this.tb_position.Location = new System.Drawing.Point(138, 17);
            this.tb_position.Name = "tb_position";
            this.tb_position.Size = new System.Drawing.Size(184, 20);
            this.tb_position.TabIndex = 1;
            this.tb_position.Validating += new System.ComponentModel.CancelEventHandler(this.tb_position_Validating);
            // lbl_position
            this.lbl_position.AutoSize = true;
            this.lbl_position.Location = new System.Drawing.Point(7, 20);
            this.lbl_position.Name = "lbl_position";
            this.lbl_position.Size = new System.Drawing.Size(86, 13);
            this.lbl_position.TabIndex = 0;
            this.lbl_position.Tag = "";
            this.lbl_position.Text = "Positionsnummer";
            // tb_label
            this.tb_label.Location = new System.Drawing.Point(138, 74);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new System.Drawing.Size(184, 20);
            this.tb_label.TabIndex = 5;
            this.tb_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_label_Validating);
            // btn_label_edit
            this.btn_label_edit.Location = new System.Drawing.Point(342, 43);
            this.btn_label_edit.Name = "btn_label_edit";
            this.btn_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_label_edit.TabIndex = 4;
            this.btn_label_edit.Tag = "";
            this.btn_label_edit.Text = "...";
            this.btn_label_edit.UseVisualStyleBackColor = true;
            this.btn_label_edit.Click += new System.EventHandler(this.btn_label_edit_Click);
            // cb_country
            this.cb_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_country.FormattingEnabled = true;
            this.cb_country.Location = new System.Drawing.Point(138, 44);
            this.cb_country.Name = "cb_country";
            this.cb_country.Size = new System.Drawing.Size(142, 21);
            this.cb_country.TabIndex = 3;
            this.cb_country.Tag = "";
            this.cb_country.SelectedIndexChanged += new System.EventHandler(this.cb_country_SelectedIndexChanged);
            // lbl_label
            this.lbl_label.AutoSize = true;
            this.lbl_label.Location = new System.Drawing.Point(7, 48);
            this.lbl_label.Name = "lbl_label";
            this.lbl_label.Size = new System.Drawing.Size(69, 13);
            this.lbl_label.TabIndex = 2;
            this.lbl_label.Tag = "";
            this.lbl_label.Text = "Bezeichnung";
            // btn_prototype
            this.btn_prototype.Location = new System.Drawing.Point(12, 439);
            this.btn_prototype.Name = "btn_prototype";
            this.btn_prototype.Size = new System.Drawing.Size(387, 23);
            this.btn_prototype.TabIndex = 4;
            this.btn_prototype.Text = "Prototyp <";
            this.btn_prototype.UseVisualStyleBackColor = true;
            this.btn_prototype.Click += new System.EventHandler(this.btn_prototype_Click);
            // gb2
            this.gb2.Controls.Add(this.radio_3D);
            this.gb2.Controls.Add(this.radio_2D);
            this.gb2.Location = new System.Drawing.Point(9, 110);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(387, 50);
            this.gb2.TabIndex = 1;
            this.gb2.TabStop = false;
            this.gb2.Text = "Erzeugen";
            // radio_3D
            this.radio_3D.AutoSize = true;
            this.radio_3D.Location = new System.Drawing.Point(195, 19);
            this.radio_3D.Name = "radio_3D";
            this.radio_3D.Size = new System.Drawing.Size(96, 17);
            this.radio_3D.TabIndex = 1;
            this.radio_3D.TabStop = true;
            this.radio_3D.Text = "Volumenkörper";
            this.radio_3D.UseVisualStyleBackColor = true;
            this.radio_3D.Click += new System.EventHandler(this.radio_3D_Click);
            // radio_2D
            this.radio_2D.AutoSize = true;
            this.radio_2D.Location = new System.Drawing.Point(13, 19);
            this.radio_2D.Name = "radio_2D";
            this.radio_2D.Size = new System.Drawing.Size(60, 17);
            this.radio_2D.TabIndex = 0;
            this.radio_2D.TabStop = true;
            this.radio_2D.Text = "Ansicht";
            this.radio_2D.UseVisualStyleBackColor = true;
            this.radio_2D.Click += new System.EventHandler(this.radio_2D_Click);
            // gb1
            this.gb1.Controls.Add(this.tb_de);
            this.gb1.Controls.Add(this.chk_is_var);
            this.gb1.Controls.Add(this.btn_de_inp);
            this.gb1.Controls.Add(this.radio_view1);
            this.gb1.Controls.Add(this.radio_view0);
            this.gb1.Location = new System.Drawing.Point(9, 6);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(387, 98);
            this.gb1.TabIndex = 0;
            this.gb1.TabStop = false;
            this.gb1.Text = "Kontur";
            // tb_de
            this.tb_de.Location = new System.Drawing.Point(200, 44);
            this.tb_de.Name = "tb_de";
            this.tb_de.Size = new System.Drawing.Size(85, 20);
            this.tb_de.TabIndex = 3;
            this.tb_de.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_de.Validating += new System.ComponentModel.CancelEventHandler(this.tb_de_Validating);
            // chk_is_var
            this.chk_is_var.AutoSize = true;
            this.chk_is_var.Location = new System.Drawing.Point(13, 71);
            this.chk_is_var.Name = "chk_is_var";
            this.chk_is_var.Size = new System.Drawing.Size(107, 17);
            this.chk_is_var.TabIndex = 4;
            this.chk_is_var.Text = "Einstand variabel";
            this.chk_is_var.UseVisualStyleBackColor = true;
            this.chk_is_var.CheckedChanged += new System.EventHandler(this.chk_is_var_CheckedChanged);
            // btn_de_inp
            this.btn_de_inp.Location = new System.Drawing.Point(13, 42);
            this.btn_de_inp.Name = "btn_de_inp";
            this.btn_de_inp.Size = new System.Drawing.Size(105, 23);
            this.btn_de_inp.TabIndex = 2;
            this.btn_de_inp.Text = "Einstand <";
            this.btn_de_inp.UseVisualStyleBackColor = true;
            this.btn_de_inp.Click += new System.EventHandler(this.btn_de_inp_Click);
            // radio_view1
            this.radio_view1.AutoSize = true;
            this.radio_view1.Location = new System.Drawing.Point(195, 19);
            this.radio_view1.Name = "radio_view1";
            this.radio_view1.Size = new System.Drawing.Size(90, 17);
            this.radio_view1.TabIndex = 1;
            this.radio_view1.TabStop = true;
            this.radio_view1.Text = "Außenansicht";
            this.radio_view1.UseVisualStyleBackColor = true;
            this.radio_view1.Click += new System.EventHandler(this.radio_view1_Click);
            // radio_view0
            this.radio_view0.AutoSize = true;
            this.radio_view0.Location = new System.Drawing.Point(13, 19);
            this.radio_view0.Name = "radio_view0";
            this.radio_view0.Size = new System.Drawing.Size(86, 17);
            this.radio_view0.TabIndex = 0;
            this.radio_view0.TabStop = true;
            this.radio_view0.Text = "Innenansicht";
            this.radio_view0.UseVisualStyleBackColor = true;
            this.radio_view0.Click += new System.EventHandler(this.radio_view0_Click);
            // tab_setting
            this.tab_setting.Controls.Add(this.athLogiElemSettingCtrl1);
            this.tab_setting.Location = new System.Drawing.Point(4, 22);
            this.tab_setting.Name = "tab_setting";
            this.tab_setting.Padding = new System.Windows.Forms.Padding(3);
            this.tab_setting.Size = new System.Drawing.Size(405, 468);
            this.tab_setting.TabIndex = 1;
            this.tab_setting.Text = "Einstellungen";
            this.tab_setting.UseVisualStyleBackColor = true;
            // athLogiElemSettingCtrl1
            this.athLogiElemSettingCtrl1.Location = new System.Drawing.Point(5, 3);
            this.athLogiElemSettingCtrl1.Name = "athLogiElemSettingCtrl1";
            this.athLogiElemSettingCtrl1.Size = new System.Drawing.Size(399, 397);
            this.athLogiElemSettingCtrl1.TabIndex = 0;
            this.athLogiElemSettingCtrl1.UpdateImage += this.athLogiElemSettingCtrl1_UpdateImage;
            this.athLogiElemSettingCtrl1.UpdateImage2 += this.athLogiElemSettingCtrl1_UpdateImage2;
            this.athLogiElemSettingCtrl1.ClearImage += this.athLogiElemSettingCtrl1_ClearImage;
            // btn_prev
            this.btn_prev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_prev.Location = new System.Drawing.Point(151, 512);
            this.btn_prev.Name = "btn_prev";
            this.btn_prev.Size = new System.Drawing.Size(40, 23);
            this.btn_prev.TabIndex = 1;
            this.btn_prev.Text = "<-";
            this.btn_prev.UseVisualStyleBackColor = true;
            this.btn_prev.Click += new System.EventHandler(this.btn_prev_Click);
            // btn_next
            this.btn_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_next.Location = new System.Drawing.Point(207, 512);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(40, 23);
            this.btn_next.TabIndex = 2;
            this.btn_next.Text = "->";
            this.btn_next.UseVisualStyleBackColor = true;
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            // LogiElemInputDlg
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(825, 545);
            this.Controls.Add(this.btn_next);
            this.Controls.Add(this.btn_prev);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.dp_img);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(841, 583);
            this.Name = "LogiElemInputDlg";
            this.Text = "LogiKal-Element";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.dp_img, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.btn_prev, 0);
            this.Controls.SetChildIndex(this.btn_next, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).EndInit();
            this.TabCtrl.ResumeLayout(false);
            this.tab_main.ResumeLayout(false);
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.tab_setting.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
