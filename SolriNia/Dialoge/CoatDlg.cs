/*
 * A dialog for editing the coating settings kept under the "*COAT*" configuration key, with a
 * preview image and a main tab and an admin tab. Every control event goes through a small handler
 * that passes a string key to ath_coat_action. That method reads the current "*COAT*" values,
 * writes the one setting the key names, and usually calls ath_coat_defaults. ath_coat_defaults
 * reads the configuration back into every control, sets which controls are enabled, redraws the
 * preview and expands the popup named by MODE1. It raises m_defaults_is_running while it runs, so
 * the control changes it makes cannot re-enter ath_coat_action. The static ath_coat_init rebuilds
 * a missing or partial "*COAT*" item from presets and built-in defaults.
 */
#region

using System;
using System.Windows.Forms;
using SolriNia;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;
using LanlaVo;

#endregion

namespace SolriNia.Dialoge
{
    public partial class CoatDlg : CplForm
    {
        /// <summary>
        /// Holds the main and admin pages; TabCtrl_SelectedIndexChanged stores the selected page in
        /// the MODE setting.
        /// </summary>
        private TabControl TabCtrl;
        private TabPage tab_main;
        /// <summary>
        /// Top-down flow layout holding gb1 and both collapsible popups; ath_coat_defaults calls
        /// UpdateView or CloseAll on it to choose which popup is open.
        /// </summary>
        private CplFlowLayoutForPopup athFlowLayoutForPopup1;
        /// <summary>
        /// Text popup: its check box mirrors IS_TXT and its header button toggles MODE1 between
        /// "TXT" and null.
        /// </summary>
        private CplModalPopup_Check athModalPopup_Check1;
        /// <summary>
        /// Line popup: its check box mirrors IS_COAT and its header button toggles MODE1 between
        /// "LINE" and null.
        /// </summary>
        private CplModalPopup_Check athModalPopup_Check2;
        private TabPage tab_admin;
        /// <summary>
        /// Preview surface, cleared and redrawn by cpl_dcl_image_coat.
        /// </summary>
        private CplDisplayImage dp_img;
        private GroupBox gb1;
        /// <summary>
        /// Shows TOT formatted with one decimal; lbl_len does the same for LEN.
        /// </summary>
        private Label lbl_tot;
        private Label lbl_len;
        private Label lbl2;
        private Label lbl1;
        private CplCountryComboBox cb_country;
        private Label lbl3;
        /// <summary>
        /// Shows the effective text height HTXT with one decimal.
        /// </summary>
        private Label lbl_htxt;
        /// <summary>
        /// Edits the text scale as a factor of DIMTXT, not as an absolute height.
        /// </summary>
        private cplTextBox tb_scale;
        private CheckBox chk_is_scale;
        private GroupBox gb2;
        private CplLabelEditButton btn_label_edit;
        private GroupBox gb4;
        private CplLabelTextBox tb_tot_label;
        private Label lbl6;
        private CheckBox chk_is_tot;
        private Button btn_tot_label_edit;
        private GroupBox gb3;
        private CplLabelTextBox tb_len_label;
        private Label lbl5;
        private Button btn_len_label_edit;
        private CplLabelTextBox tb_label;
        private Label lbl4;
        private CheckBox chk_is_label;
        private Label lbl7;
        /// <summary>
        /// Edits the OFF value, which cpl_dcl_image_coat uses to offset the VLW outline.
        /// </summary>
        private cplTextBox tb_off;
        private Button btn_preset_rem;
        private Button btn_reset;
        private Button btn_preset;
        private CplLayerButton btn_layer;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Sets the inherited m_isInitialized flag only after InitializeComponent has built every
        /// control.
        /// </summary>
        public CoatDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        // von CplForm abgeleitet 
        public override void DlgInit()
        {
            // The resource key is looked up and the second argument is its fallback title.
            setFormText("ATH_COAT_001", "Beschichtungsumfang");

            m_helpTopic = "ath_coat";
            m_bez = "COAT"; 
 
            // Both maps are filled before the configuration is read; setRscMAP ends by applying
            // its texts to the controls.
            setRscMAP();
            setHelpMAP();
            // One edit-property object serves both numeric boxes. Format, type and precision carry
            // over from the first setEditFlags call, and only flag is changed before the second.
            cplEditProp prop = new cplEditProp();

            prop.format = (lFormat)getFormat();

            prop.type = cplTextBox.type.kFloat;
            prop.flag = 71;

            prop.prec = 1;

            // tb_scale and tb_off both show one decimal because prec is 1 for each.
            tb_scale.setEditFlags(prop);

            prop.flag = 69;

            prop.prec = 1;

            tb_off.setEditFlags(prop);

            // initial tabcontrol

            string mode = "";
            // Restores the last page. With "MAIN", MODE1 picks the popup to expand: "TXT" for
            // text, "LINE" for line, and any other value expands neither. "ADMIN" selects the
            // admin page. Any other MODE, including an empty one, is replaced with "MAIN" and the
            // page set in the designer stays selected.
            Main.cfgGet(new object[] { "*COAT*", "MODE" }, ref mode);
            if (mode == "MAIN") {
                TabCtrl.SelectedTab = tab_main;
                // aufrollen
                string mode1 = "";
                Main.cfgGet(new object[] { "*COAT*", "MODE1" }, ref mode1);
                if (mode1 == "TXT") {
                    athModalPopup_Check1.Expand();
                }
                else if (mode1 == "LINE") {
                    athModalPopup_Check2.Expand();
                }
            }
            else if (mode == "ADMIN") {
                TabCtrl.SelectedTab = tab_admin;
            }
            else {
                Main.cfgSet(new object[] { "*COAT*", "MODE" }, "MAIN");
            }

            // initial image display

            ath_coat_defaults();

            // Runs after ath_coat_defaults has drawn the preview, so the view is fitted to the
            // outlines just drawn.
            dp_img.zoomExtents();
        }

        /// <summary>
        /// Each entry pairs a control with a resource key and fallback text. The popup parts are
        /// matched by their Tag strings ("btn_txt", "gb_txt", "btn_line", "gb_create"), because
        /// both popups name their inner button "InternalButton" and their inner group box
        /// "InternalGroupBox".
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(tab_main.Name, "ATH_CS_COAT_001", "Beschichtung"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_COAT_002", "Abwicklung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_COAT_003", "Abwicklung selektiert"));
            RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_COAT_004", "Abwicklung umlaufend"));

            RSC_MAP.Add(new CtrlResourceItem("btn_txt", "ATH_COAT_013", "Beschichtungslinie"));

            RSC_MAP.Add(new CtrlResourceItem("gb_txt", "ATH_COAT_005", "Text"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_scale.Name, "ATH_COAT_006", "Skalierung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_COAT_007", "Texthöhe eff."));

            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_COAT_008", "Titelzeile"));
            RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_COAT_005", "Text"));

            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_COAT_003", "Abwicklung selektiert"));
            RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_COAT_009", "Bezeichnung"));

            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_COAT_004", "Abwicklung umlaufend"));
            RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_COAT_009", "Bezeichnung"));

            RSC_MAP.Add(new CtrlResourceItem("btn_line", "ATH_COAT_014", "Beschichtungslinie"));

            RSC_MAP.Add(new CtrlResourceItem("gb_create",  "ATH_COAT_010", "Erzeugen" ));
            RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_COAT_011", "Abstand"));

            RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "ATH_DCL_BGR_073", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(btn_preset.Name, "ATH_COAT_023", "Als Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(btn_preset_rem.Name, "ATH_CS_COAT_002", "Vorgabe entfernen"));
            RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name, "ATH_COAT_018", "Reset"));

            // Applies the collected texts to the form's control tree.
            upd("RSC", Controls);
        }
        /// <summary>
        /// Adds help texts keyed by control name for the inherited OK, Cancel and Help buttons
        /// only.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", 
                "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", 
                "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020",
                "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        #region ATH_COAT_ACTION

        /// <summary>
        /// Records the chosen page in MODE so DlgInit can reopen it, then refits the preview.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabCtrl.SelectedTab == tab_main) {
                ath_coat_action("main");
            }
            else if (TabCtrl.SelectedTab == tab_admin) {
                ath_coat_action("admin");
            }

            dp_img.zoomExtents();
        }

        /// <summary>
        /// Checking or unchecking the text popup turns IS_TXT on or off and may change MODE1.
        /// </summary>
        private void athModalPopup_Check1_InternalCheckBox_CheckedChanged(
                object sender,
                EventArgs e) {
            ath_coat_action("is_txt");
        }
        /// <summary>
        /// The header button only opens or closes the text popup; it does not change IS_TXT.
        /// </summary>
        private void athModalPopup_Check1_InternalButton_Click(
                object sender,
                EventArgs e) {
            ath_coat_action("txt");
        }
        private void cb_country_SelectedIndexChanged(object sender,EventArgs e)
        {
            ath_coat_action("country");
        }
        private void chk_is_scale_CheckedChanged(object sender, EventArgs e)
        {
            ath_coat_action("is_scale");
        }
        /// <summary>
        /// Acts only when the box was edited, so tabbing through an unchanged box writes nothing.
        /// The label boxes below use the same check.
        /// </summary>
        private void tb_scale_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if( ((cplTextBox) sender).Modified) {
                ath_coat_action("scale");
            }
        }
        private void chk_is_label_CheckedChanged(object sender, EventArgs e)
        {
            ath_coat_action("is_label");
        }
        private void btn_label_edit_Click(object sender, EventArgs e)
        {
            ath_coat_action("label_edit");
        }
        private void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if( ((cplTextBox) sender).Modified) {
                ath_coat_action("label");
            }
        }
        private void btn_len_label_edit_Click(object sender, EventArgs e)
        {
            ath_coat_action("len_label_edit");
        }
        private void tb_len_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if( ((cplTextBox) sender).Modified) {
                ath_coat_action("len_label");
            }
        }
        private void chk_is_tot_CheckedChanged(object sender, EventArgs e)
        {
            ath_coat_action("is_tot");
        }
        private void btn_tot_label_edit_Click(object sender, EventArgs e)
        {
            ath_coat_action("tot_label_edit");
        }
        private void tb_tot_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                ath_coat_action("tot_label");
            }
        }
        private void athModalPopup_Check2_InternalCheckBox_CheckedChanged(
                object sender,
                EventArgs e) {
            ath_coat_action("is_coat");
        }
        private void athModalPopup_Check2_InternalButton_Click(
                object sender,
                EventArgs e) {
            ath_coat_action("line");
        }
        /// <summary>
        /// Unlike the other boxes this has no Modified check; the "off" branch compares the parsed
        /// value with the stored one instead.
        /// </summary>
        private void tb_off_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_coat_action("off");
        }
        private void btn_layer_Click(object sender, EventArgs e)
        {
            ath_coat_action("layer");
        }
        private void btn_preset_Click(object sender, EventArgs e)
        {
            ath_coat_action("preset");
        }
        private void btn_preset_rem_Click(object sender,EventArgs e)
        {
            ath_coat_action("preset_rem");
        }
        private void btn_reset_Click(object sender, EventArgs e)
        {
            ath_coat_action("reset");
        }

        /// <summary>
        /// Central dispatcher for all control events. Each call first reads the whole current
        /// "*COAT*" state into locals, then runs the branch matching key. A key that matches no
        /// branch only does those reads. Keys missing from the configuration leave the locals at
        /// their initial "" or 0.
        /// </summary>
        private void ath_coat_action(string key)
        {
            // Set by ath_coat_defaults while it assigns Checked, Text and SelectedIndex; without
            // this return those assignments would fire handlers that write back half-loaded
            // values.
            if (m_defaults_is_running) return;

            string country = "";           
            Main.cfgGet(new object[] { "*COAT*", "COUNTRY" }, ref country);

            double len = 0.0;
            Main.cfgGet(new object[] { "*COAT*", "LEN" }, ref len);

            double tot = 0.0;
            Main.cfgGet(new object[] { "*COAT*", "TOT" }, ref tot);

            double htxt = 0.0;
            Main.cfgGet(new object[] { "*COAT*", "HTXT" }, ref htxt);

            int int_is_txt = 0;
            bool is_txt = false;
            // Flags are stored as integers; only the value 1 counts as true, and a missing key or
            // any other number counts as false.
            if (Main.cfgGet(new object[] { "*COAT*", "IS_TXT" }, ref int_is_txt) &&
                int_is_txt == 1) {
                is_txt = true;
            }

            string len_label = "";
            Main.cfgGet(new object[] { "*COAT*", "LEN_LABEL" }, ref len_label);

            int int_is_tot = 0;
            bool is_tot = false;
            if( Main.cfgGet(new object[] { "*COAT*", "IS_TOT" }, ref int_is_tot) &&
                int_is_tot == 1) {
                is_tot = true;
            }

            string tot_label = "";
            Main.cfgGet(new object[] { "*COAT*", "TOT_LABEL" }, ref tot_label);

            int int_is_coat = 0;
            bool is_coat = false;
            if( Main.cfgGet(new object[] { "*COAT*", "IS_COAT" }, ref int_is_coat) && 
                int_is_coat == 1) {
                is_coat = true;
            }
            double off = 0;
            Main.cfgGet(new object[] { "*COAT*", "OFF" },ref off);

            string part_con = "";
            Main.cfgGet(new object[] { "*COAT*", "PART_CON" },ref part_con);
            Color color = new Color();
            Main.layerColor(ref color,part_con);

            string[] controls = Main.matLayerAll();

            string mode = "";
            // MODE1 names the open popup ("TXT", "LINE" or unset) and is read here for the toggle
            // branches.
            Main.cfgGet(new object[] { "*COAT*", "MODE" }, ref mode);
            string mode1 = "";
            Main.cfgGet(new object[] { "*COAT*", "MODE1" }, ref mode1);
            string label = "";
            Main.cfgGet(new object[] { "*COAT*", "LABEL" }, ref label);

            // Entered when the main page is selected; only MODE changes and nothing is redrawn.
            if (key == "main") {
                Main.cfgSet(new object[] { "*COAT*", "MODE" }, "MAIN");
            }
            #region mode1

            else if (key == "is_txt") {
                // Stores the check box as 1 or 0. Checking makes the text popup the open one.
                // Unchecking clears MODE1 only if the text popup was the open one, so an open line
                // popup stays open.
                Main.cfgSet(new object[] { "*COAT*", "IS_TXT" }, athModalPopup_Check1.InternalCheckBox.Checked ? 1 : 0);
                if( athModalPopup_Check1.InternalCheckBox.Checked &&
                    "TXT" != mode1) {
                    Main.cfgSet(
                        new object[] { "*COAT*", "MODE1" }, "TXT");

                }
                else if( ! athModalPopup_Check1.InternalCheckBox.Checked &&
                    "TXT" == mode1) {
                    Main.cfgSet(new object[] { "*COAT*", "MODE1" }, null);
                }
                ath_coat_defaults();
            }
            else if (key == "txt") {
                // Toggle: with MODE1 "LINE" or unset, the click stores "TXT"; with "TXT" it stores
                // null, and ath_coat_defaults then closes all popups.
                Main.cfgSet(
                    new object[] { "*COAT*", "MODE1" },
                    ("TXT" != mode1) ? "TXT" : null);
                ath_coat_defaults();
            }
            else if (key == "country") {
                // Turns the selected list index into a country code. Only a real change is stored,
                // and then the three label boxes are refilled by looking up the stored label
                // values for the new country.
                string country1 = cb_country.getCountryCode(cb_country.SelectedIndex);

                if (country1 != country) {
                    Main.cfgSet(new object[] { "*COAT*", "COUNTRY" },country1);

                    tb_len_label.Text = Main.bezGet(len_label,country1);
                    tb_tot_label.Text = Main.bezGet(tot_label,country1);
                    tb_label.Text = Main.bezGet(label,country1);
                }
            }
            else if (key == "is_scale") {
                // Checking only enables and focuses tb_scale; the new height is stored later, when
                // the box validates as "scale". Unchecking resets HTXT to Main.dim_htxt() at once
                // and redraws.
                if (chk_is_scale.Checked) {
                    tb_scale.Enabled = true;
                    tb_scale.Focus();
                }
                else {
                    Main.cfgSet(new object[] { "*COAT*", "HTXT" }, Main.dim_htxt());

                    ath_coat_defaults();
                }
            }
            else if (key == "scale") {
                double scale = htxt / (double)Main.acadGetVar("dimtxt");
                tb_scale.getVal(ref scale);
                // The inverse of the scale shown in ath_coat_defaults: the entered factor times
                // DIMTXT is stored as the effective height. A factor of 1.4 with DIMTXT 2.5 stores
                // 3.5. If the box cannot be read, the current scale is passed to getVal as its
                // fallback.
                Main.cfgSet(
                    new object[] { "*COAT*", "HTXT" },
                    scale * (double)Main.acadGetVar("dimtxt"));
                // Redrawing refreshes lbl_htxt and writes the scale back into tb_scale in its
                // formatted form.
                ath_coat_defaults();
            }
            
            else if( key=="is_label") {
                // Stores the title-line flag as 1 or 0; the redraw then enables or disables
                // tb_label and btn_label_edit.
                Main.cfgSet(new object[] { "*COAT*", "IS_LABEL" }, chk_is_label.Checked ? 1 : 0);
                ath_coat_defaults();
            }
            else if (key == "label_edit") {

                // Opens the label editor with the stored label and current country. An empty
                // result is treated as no choice and changes nothing; otherwise the value is
                // stored and its translation shown.
                string new_label = btn_label_edit.Clicked(label, country);
                if (new_label.Length > 0) {
                    Main.cfgSet(new object[] { "*COAT*", "LABEL" }, new_label);

                    tb_label.Text = Main.bezGet(new_label,country);
                }
            }
            else if (key == "label") {
                // Validate turns the typed text back into a stored label value through the ref
                // argument, and that value is written without a further check, since the handler
                // already required Modified.
                tb_label.Validate(ref label, country);

                Main.cfgSet(new object[] { "*COAT*", "LABEL" }, label);
            }
            else if (key == "len_label_edit") {

                // Same editor flow as "label_edit", here applied to LEN_LABEL and tb_len_label
                // through the call on btn_label_edit.
                string new_label = btn_label_edit.Clicked(len_label, country);
                if (new_label.Length > 0) {
                    Main.cfgSet(new object[] { "*COAT*", "LEN_LABEL" }, new_label);

                    tb_len_label.Text = Main.bezGet(new_label,country);
                }
            }
            else if (key == "len_label") {
                // Same validate-and-store flow as "label", for LEN_LABEL.
                tb_len_label.Validate(ref len_label, country);

                Main.cfgSet(new object[] { "*COAT*", "LEN_LABEL" }, len_label);
            }
            else if (key == "is_tot") {
                // Stores the perimeter flag; the redraw enables or disables tb_tot_label and
                // btn_tot_label_edit to match.
                Main.cfgSet(new object[] { "*COAT*", "IS_TOT" }, chk_is_tot.Checked ? 1 : 0);
                ath_coat_defaults();
            }
            else if (key == "tot_label_edit") {

                // Same editor flow as "label_edit", for TOT_LABEL and tb_tot_label.
                string new_label = btn_label_edit.Clicked(tot_label, country);
                if (new_label.Length > 0) {
                    Main.cfgSet(new object[] { "*COAT*", "TOT_LABEL" }, new_label);

                    tb_tot_label.Text = Main.bezGet(new_label,country);
                }
            }
            else if (key == "tot_label") {
                // Same validate-and-store flow as "label", for TOT_LABEL.
                tb_tot_label.Validate(ref tot_label, country);

                Main.cfgSet(new object[] { "*COAT*", "TOT_LABEL" }, tot_label);
            }
                #endregion
            #region mode2
            else if (key == "is_coat") {
                // Mirrors "is_txt" for the line popup. Checking sets MODE1 to "LINE", and
                // unchecking clears it only when the line popup was the open one.
                Main.cfgSet(new object[] { "*COAT*", "IS_COAT" }, athModalPopup_Check2.InternalCheckBox.Checked ? 1 : 0);
                if( athModalPopup_Check2.InternalCheckBox.Checked &&
                    "LINE" != mode1) {
                    Main.cfgSet(
                        new object[] { "*COAT*", "MODE1" }, "LINE");
                }
                else if( ! athModalPopup_Check2.InternalCheckBox.Checked &&
                    "LINE" == mode1) {
                    Main.cfgSet(
                        new object[] { "*COAT*", "MODE1" }, null);
                }
                ath_coat_defaults();
            }
            else if (key == "line") {
                // Toggle like "txt": MODE1 becomes "LINE" unless it already was, in which case it
                // is cleared.
                Main.cfgSet(
                    new object[] { "*COAT*", "MODE1" },
                    ("LINE" != mode1) ? "LINE" : null);
                ath_coat_defaults();
            }
            else if (key == "off") {
                // offset starts at the stored value, which is what remains if getVal does not
                // replace it. setVal writes the result back so the box shows the formatted number.
                // With 0.2 stored, typing 0.5 stores 0.5 and redraws, while typing 0.2 writes
                // nothing.
                double offset = off;
                tb_off.getVal(ref offset);
                tb_off.setVal(offset);
                if (offset != off) {
                    Main.cfgSet(new object[] { "*COAT*", "OFF" },offset);
                    ath_coat_defaults();
                }
                
            }

            else if (key == "layer") {
                // Opens the "*COAT*" record read-write in the CPL store for the duration of the
                // layer dialog; the using block disposes it afterwards. The preview is redrawn
                // only when openDlg returns true.
                using (DtaFilePointer fp = DtaFilePointer.open(
                    DtaType.CPL,
                    DtaFilePointer.kReadWrite,
                    "*COAT*")) {
                    if (btn_layer.openDlg("COAT", fp)) {
                        ath_coat_defaults();
                    }
                }
            }
            #endregion
            #region mode3

            else if (key == "admin") {
                // Entered when the admin page is selected; stores MODE only.
                Main.cfgSet(new object[] { "*COAT*", "MODE" }, "ADMIN");
            }
            #endregion
            #region mode4
            else if (key == "preset") {
                // LEN, TOT, MODE, MODE1, VL and VLW are cleared on the fetched item before it is
                // saved as the COAT preset, so the preset keeps only the settings. The redraw then
                // re-checks whether btn_preset_rem should be enabled.
                DataItem def = Main.cfgGet("*COAT*");
                def.set("LEN", null);
                def.set("TOT", null);

                def.set("MODE", null);
                def.set("MODE1", null);

                def.set("VL", null);
                def.set("VLW",null);

                Ath.ObjPresetSave("COAT", def);
                ath_coat_defaults();
            }
            else if (key == "preset_rem") {

                // A result of 1 is taken as a removed preset and reported with the object type
                // label; any other result shows nothing. The redraw re-evaluates btn_preset_rem
                // either way.
                int rc = Ath.ObjPresetRem("COAT");
                if (rc == 1) {
                    string msg = Main.objTypeLabel("COAT");
                    msg += "\n" + Main.getMsg("ATH_COAT_021","Vorgabe entfernt");

                    MessageBox.Show(msg, "ATHENA",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                ath_coat_defaults();
            }
            else if (key == "reset") {
                // save
                DataItem actual = Main.cfgGet("*COAT*");
                // A missing "*COAT*" item becomes an empty one, so the restore steps below find
                // nothing and skip their writes.
                if (actual == null) {
                    actual = new DataItem();
                }
                //clear
                Main.cfgSet("*COAT*", null);
                // init
                ath_coat_init();

                // After ath_coat_init has rebuilt the settings, LEN, TOT, MODE, VL and VLW are
                // written back from the saved item. Measured values, outlines and the current page
                // survive a reset, while MODE1 and every setting fall back to preset or default
                // values.
                double d = 0.0;
                if (actual.get("LEN", ref d)) {
                    Main.cfgSet(new object[] { "*COAT*", "LEN" }, d);
                }
                double t = 0.0;
                if (actual.get("TOT", ref t)) {
                    Main.cfgSet(new object[] { "*COAT*", "TOT" }, t);
                }

                string s = "";
                if (actual.get("MODE", ref s)) {
                    Main.cfgSet(new object[] { "*COAT*", "MODE" }, s);
                }

                VertexArray vla = new VertexArray();
                if (actual.get("VL", ref vla)) {
                    Main.cfgSet(new object[] { "*COAT*", "VL" }, vla);
                }
                VertexArray vlw = new VertexArray();
                if (actual.get("VLW",ref vlw)) {
                    Main.cfgSet(new object[] { "*COAT*", "VLW" },vlw);
                }

                // Redraw so every control shows the rebuilt values.
                ath_coat_defaults();
            }
            #endregion
        }

        /// <summary>
        /// Reads the whole "*COAT*" item back into the controls, their enabled states, the preview
        /// and the open popup. It is the step most actions end with, so the screen follows the
        /// stored configuration and not the reverse.
        /// </summary>
        private void ath_coat_defaults()
        {

            m_defaults_is_running = true;

            string country = "";
            Main.cfgGet(new object[] { "*COAT*", "COUNTRY" }, ref country);

            double len = 0.0;
            Main.cfgGet(new object[] { "*COAT*", "LEN" }, ref len);

            double tot = 0.0;
            Main.cfgGet(new object[] { "*COAT*", "TOT" }, ref tot);

            #region txt defaults
            double htxt = 0.0;
            Main.cfgGet(new object[] { "*COAT*", "HTXT" }, ref htxt);

            // The scale shown is HTXT divided by DIMTXT; HTXT 3.5 with DIMTXT 2.5 shows 1.4.
            double scale = htxt / (double)Main.acadGetVar("DIMTXT");

            int int_is_txt = 0;
            bool is_txt = false;
            if (Main.cfgGet(new object[] { "*COAT*", "IS_TXT" }, ref int_is_txt) &&
                int_is_txt == 1) {
                is_txt = true;
            }

            string len_label = "";
            Main.cfgGet(new object[] { "*COAT*", "LEN_LABEL" }, ref len_label);

            int int_is_tot = 0;
            bool is_tot = false;
            if (Main.cfgGet(new object[] { "*COAT*", "IS_TOT" }, ref int_is_tot) &&
                int_is_tot == 1) {
                is_tot = true;
            }

            string tot_label = "";
            Main.cfgGet(new object[] { "*COAT*", "TOT_LABEL" }, ref tot_label);
            #endregion
            #region coat defaults
            int int_is_coat = 0;
            bool is_coat = false;
            if (Main.cfgGet(new object[] { "*COAT*", "IS_COAT" }, ref int_is_coat) &&
                int_is_coat == 1) {
                is_coat = true;
            }

            double off = 0;
            Main.cfgGet(new object[] { "*COAT*", "OFF" }, ref off);

            string cpl_part_con = "";
            Main.cfgGet(new object[] { "*COAT*", "PART_CON" }, ref cpl_part_con);

            bool is_part_con = false;
            string part_con = "";
            // True only when the SYSTEM PART_HID layer lookup succeeds and that layer differs from
            // PART_CON.
            if (Main.matLayer("SYSTEM", "PART_HID",ref part_con) &&
                cpl_part_con != part_con) {
                is_part_con = true;
            }
            #endregion
            // label
            int int_is_label = 0;
            bool is_label = false;
            if (Main.cfgGet(
                new object[] { "*COAT*", "IS_LABEL" },
                ref int_is_label) &&
                int_is_label == 1) {
                is_label = true;
            }
            string label = "";
            Main.cfgGet(new object[] { "*COAT*", "LABEL" }, ref label);

            string mode1 = "";
            Main.cfgGet(new object[] { "*COAT*", "MODE" }, ref mode1);

            // Creates the PART_CON layer before its colour is read; an empty name is skipped.
            if (cpl_part_con.Length > 0)
                Main.matLayerMake(cpl_part_con);

            Color color = new Color();
            Main.layerColor(ref color, cpl_part_con);

            string[] controls = Main.matLayerAll();

            cb_country.selectCountry(country);

            string area = "";
            // LEN is formatted with one decimal in the dialog's format; TOT and HTXT below go
            // through the same call.
            Methods.LabelFormatVal(ref area, len,
                                      "kFloat",
                                      1,
                                      (lFormat)getFormat(),
                                      true);
            lbl_len.Text = area;

            string perimeter = "";
            Methods.LabelFormatVal(ref perimeter, tot,
                                      "kFloat",
                                      1,
                                      (lFormat)getFormat(),
                                      true);
            lbl_tot.Text = perimeter;

            string d = "";
            Methods.LabelFormatVal(ref d, htxt,
                                      "kFloat",
                                      1,
                                      (lFormat)getFormat(),
                                      true);
            lbl_htxt.Text = d;

            tb_scale.setVal(scale);

            tb_len_label.Text = Main.bezGet(len_label, country);

            tb_tot_label.Text = Main.bezGet(tot_label, country);
            // Setting Checked here fires the check box handler, which returns at once because
            // m_defaults_is_running is set.
            chk_is_tot.Checked = is_tot ? true : false;

            tb_label.Text = Main.bezGet(label, country);
            chk_is_label.Checked = is_label ? true : false;

            tb_off.setVal(off);

            // With text on, the text controls are enabled. tb_len_label is enabled without a
            // condition, while the title and perimeter boxes follow IS_LABEL and IS_TOT.
            if (is_txt) {
                athModalPopup_Check1.InternalCheckBox.Checked = true;

                cb_country.Enabled = true;
                chk_is_scale.Enabled = true;

                chk_is_label.Enabled = true;
                chk_is_tot.Enabled = true;

                // The scale box is left unchecked and disabled only when the computed scale
                // exactly equals the dimscale drawing variable; any other value counts as a custom
                // scale.
                if (scale == (double)Main.acadGetVar("dimscale")) {
                    chk_is_scale.Checked = false;
                    tb_scale.Enabled = false;
                }
                else {
                    chk_is_scale.Checked = true;
                    tb_scale.Enabled = true;
                }

                tb_len_label.Enabled = true;
                btn_len_label_edit.Enabled = true;

                chk_is_tot.Enabled = true;

                if (is_label) {
                    tb_label.Enabled = true;
                    btn_label_edit.Enabled = true;
                }
                else {
                    tb_label.Enabled = false;
                    btn_label_edit.Enabled = false;
                }

                if (is_tot) {
                    tb_tot_label.Enabled = true;
                    btn_tot_label_edit.Enabled = true;
                }
                else {
                    tb_tot_label.Enabled = false;
                    btn_tot_label_edit.Enabled = false;
                }
                
            }
            else {
                // With text off, every control of the text popup is disabled whatever its own flag
                // says.
                athModalPopup_Check1.InternalCheckBox.Checked = false;

                cb_country.Enabled = false;
                chk_is_scale.Enabled = false;
                tb_scale.Enabled = false;

                tb_len_label.Enabled = false;
                btn_len_label_edit.Enabled = false;

                chk_is_label.Enabled = false;
                tb_label.Enabled = false;
                btn_label_edit.Enabled = false;

                chk_is_tot.Enabled = false;
                tb_tot_label.Enabled = false;
                btn_tot_label_edit.Enabled = false;
            }
 
            // The offset box and layer button are usable only while IS_COAT is 1.
            if (is_coat) {
                athModalPopup_Check2.InternalCheckBox.Checked = true;

                tb_off.Enabled = true;
                btn_layer.Enabled = true;
            }
            else {
                athModalPopup_Check2.InternalCheckBox.Checked = false;

                tb_off.Enabled = false;
                btn_layer.Enabled = false;
            }
 
            // Enabled only when a COAT preset item with at least one key exists; a missing item
            // leaves keys empty and the button disabled.
            DataItem obj = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*COAT*" });
            object[] keys = {};
            if (obj != null) obj.getKeyList(ref keys);
            btn_preset_rem.Enabled = keys.Length > 0 ? true : false;

            // The preview is drawn from the current "*COAT*" item.
            cpl_dcl_image_coat(Main.cfgGet("*COAT*"), null);

            string mode = "";
            // MODE1 decides the open popup: "TXT" opens the text one, "LINE" the line one, and
            // anything else, including unset, closes both. This runs after the check boxes are
            // set, so the popups show what the toggle branches stored.
            Main.cfgGet(new object[] { "*COAT*", "MODE1" }, ref mode);
            switch(mode) {
                case "TXT": athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);
                    break;
                case "LINE": athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2);
                    break;
                default: athFlowLayoutForPopup1.CloseAll();
                    break;
            }

            // Re-enables event handling only after every control has been assigned.
            m_defaults_is_running = false;
        }
        #endregion
        /// <summary>
        /// Storing "MAIN" makes the next DlgInit open the main page and re-expand the popup named
        /// by MODE1.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // exit
            Main.cfgSet(new object[] { "*COAT*", "MODE" }, "MAIN");
        }

        /// <summary>
        /// The empty MODE sends the next DlgInit into its fallback branch, which stores "MAIN" and
        /// expands no popup.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Main.cfgSet(new object[] { "*COAT*", "MODE" }, "");
        }

        /// <summary>
        /// Draws VL in a first pass, then VLW shifted by OFF in the PART_CON layer colour. A null
        /// item returns before the image is cleared, so the old drawing stays.
        /// </summary>
        private void cpl_dcl_image_coat(DataItem obj, DataItem parm)
        {
            if (obj == null)
                return;

            dp_img.gdx().clear();

            VertexArray vl = new VertexArray();
            obj.get("VL", ref vl);

            VertexArray vlw = new VertexArray();
            obj.get("VLW", ref vlw);

            double offset = 0.0;
            obj.get("OFF", ref offset);

            // Grows the offset array to one entry per VLW vertex by repeating the last value:
            // offset 0.2 with four vertices gives {0.2, 0.2, 0.2, 0.2}.
            double[] off = { offset };
            while (off.Length < vlw.len()) {
                off = CplArray.Append<double>(off, off[off.Length - 1]);
            }

            VertexArray vlw2 = new VertexArray();
            // With an empty VLW nothing is shifted and vlw2 stays an empty array.
            if (vlw.len() > 0) {
                vlw2 = new VertexArray(vlw);
                vlw2.offset(off);
            }

            string part_con = "";
            obj.get("PART_CON", ref part_con);
            Color color = new Color();
            Main.layerColor(ref color, part_con);

            // The background takes the layer colour of PART_CON, the same colour used for the
            // shifted outline.
            dp_img.BackColor = color.asColor();

            uint flag = 1280;

            // VL is drawn with flag 1280 and a default colour, and the shifted outline with flag 0
            // and the layer colour.
            dp_img.gdx().imageVl(null, flag, vl, new Color());
            dp_img.gdx().imageVl(null, 0, vlw2, color);

            // Requests a repaint so the new geometry appears.
            dp_img.Invalidate();
        }

        /// <summary>
        /// Ensures "*COAT*" holds a full set of settings and returns it. A COAT system layer entry
        /// with no keys is copied from EDGE_COAT. Defaults are then computed, an empty item is
        /// filled from the presets, and each still-missing key is written on its own. Existing
        /// values, including flags set to 0, are left as they are.
        /// </summary>
        public static DataItem ath_coat_init()
        {
            // prepare layer sys

            DataItem coat = Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "COAT" });
            object[] keys = {};
            if( coat != null) coat.getKeyList(ref keys);

            if (keys.Length == 0) {
                DataItem old = Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "EDGE_COAT" });
                Main.cfgSet(new object[] { "*CPL_LAYER*", "SYSTEM", "COAT" },old);           
            }

            string laycoat = "";
            Main.matLayer("SYSTEM","COAT",ref laycoat);
            lUnit unit = lUnit.kAUTO;
            unit = Main.acadUnitGet();
            double off = 0.2;
            // The 0.2 default offset is converted by acad_unit_cv according to the current drawing
            // unit.
            Main.acad_unit_cv(ref off, (lUnit)lUnitType.kDISTANCE, unit);
            double scale = Main.dim_htxt();


            // Default label values looked up through bezGet; they are used only when the matching
            // key is missing below.
            string bez_len = Main.bezGet("Ea/V","49");
            string bez_tot = Main.bezGet("Ea", "49");
            string bez_label = Main.bezGet("Eloxal", "49");

            // if cfg empty
            coat = null;
            coat = Main.cfgGet("*COAT*");
            keys = new object[0];
            if (coat != null) coat.getKeyList(ref keys);
            // An empty "*COAT*" is first filled from the "*COAT*" preset entry; if that leaves it
            // empty, the "COAT" entry is tried next.
            if (keys.Length == 0) {
                DataItem res = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*COAT*" });
                Main.cfgSet("*COAT*", res);
            }

            coat = null;
            coat = Main.cfgGet("*COAT*");
            keys = new object[0];
            if( coat != null) coat.getKeyList(ref keys);
            if (keys.Length == 0) {
                DataItem res = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "COAT" });
                Main.cfgSet("*COAT*", res);
            }

            double f = 0.0;
            // From here each key is written only when cfgGet cannot read it. IS_COAT, IS_TXT,
            // IS_TOT and IS_LABEL default to 1, so a fresh configuration starts with every part
            // enabled.
            if ( ! Main.cfgGet(new object[] { "*COAT*", "OFF" },ref f)) {
                Main.cfgSet(new object[] { "*COAT*", "OFF" }, off);
            }

            double g = 0.0;
            if (!Main.cfgGet(new object[] { "*COAT*", "HTXT" }, ref g)) {
                Main.cfgSet(new object[] { "*COAT*", "HTXT" }, scale);
            }

            int a = 1;
            if (!Main.cfgGet(new object[] { "*COAT*", "IS_COAT" }, ref a)) {
                Main.cfgSet(new object[] { "*COAT*", "IS_COAT" }, 1);
            }

            int b = 1;
            if ( !Main.cfgGet(new object[] { "*COAT*", "IS_TXT" },ref b)) {
              Main.cfgSet(new object[] { "*COAT*", "IS_TXT" }, 1);
            }

            int c = 1;
            if (!Main.cfgGet(new object[] { "*COAT*", "IS_TOT" },ref c)) {
                Main.cfgSet(new object[] { "*COAT*", "IS_TOT" }, 1);
            }

            string d = "";
            if (!Main.cfgGet(new object[] { "*COAT*", "PART_CON" },ref d)) {
                Main.cfgSet(new object[] { "*COAT*", "PART_CON" }, laycoat);
            }

            string e = "";
            if (!Main.cfgGet(new object[] { "*COAT*", "LEN_LABEL" },ref e)) {
                Main.cfgSet(new object[] { "*COAT*", "LEN_LABEL" }, bez_len);
            }

            string h = "";
            if (!Main.cfgGet(new object[] { "*COAT*", "TOT_LABEL" },ref h)) {
                Main.cfgSet(new object[] { "*COAT*", "TOT_LABEL" }, bez_tot);
            }

            string i = "";
            if ( !Main.cfgGet(new object[] { "*COAT*", "COUNTRY" },ref i)) {
                string country = "";
                // COUNTRY defaults to the "_COUNTRY1" setting; if that is missing as well, an
                // empty string is stored.
                Main.cfgGet("_COUNTRY1",ref country);
                Main.cfgSet(new object[] { "*COAT*", "COUNTRY" }, country);
            }

            string j = "";
            if (!Main.cfgGet(new object[] { "*COAT*", "LABEL" },ref j)) {
                Main.cfgSet(new object[] { "*COAT*", "LABEL" }, bez_label);
            }

            int k = 1;
            if( !Main.cfgGet(new object[] { "*COAT*", "IS_LABEL" },ref k)) {
                Main.cfgSet(new object[] { "*COAT*", "IS_LABEL" }, 1);
            }

            //---- laymode rücksetzen

            string cpl_part_con = "";
            Main.cfgGet(new object[] { "*COAT*", "PART_CON" }, ref cpl_part_con);
            int cpl_is_lay = 0;
            // A missing IS_LAY becomes 0 when PART_CON equals the system COAT layer and 2
            // otherwise. The value is then written back either way.
            if (! Main.cfgGet(new object[] { "*COAT*", "IS_LAY" },ref cpl_is_lay)) {
                cpl_is_lay = (cpl_part_con == laycoat) ? 0 : 2;
            }

            Main.cfgSet(new object[] { "*COAT*", "IS_LAY" }, cpl_is_lay);

            // Marks the item with its object type, set on every call.
            Main.cfgSet(new object[] { "*COAT*", "TYPE" }, "COAT");

            // Fetches the item again, so the caller gets every value written above.
            return Main.cfgGet("*COAT*");
        }
    }
}
