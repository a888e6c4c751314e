/*
 * Runs a dialog for one extrusion: a stored region is raised to a height with a taper angle, shown
 * in a preview and summed into base area, volume and surface values. The state lives in the
 * configuration under "*EXTR*" (MODE, VDIR, COUNTRY and the DATA directory) and in the object that
 * editObj returns. Control events go through string-keyed dispatchers: one for the view and tool
 * buttons, one for the main tab and one for the admin tab. Handlers store their changes and then
 * reload the visible tab from storage. Every reload sets m_defaults_is_running, so events raised
 * while controls are filled do nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;


namespace SolriNia.Dialoge
{
    /// <summary>
    /// RSC_MAP, TT_MAP, HLP_MAP, btn_OK, btn_Cancel, btn_Help, m_defaults_is_running, m_ret,
    /// m_isInitialized and panel4 are used here without being declared in this class, so they come
    /// from the CplForm base.
    /// </summary>
    public class ExtrDlg : CplForm
    {
        ///=================================================================
        #region Variablen

        private TabControl TabCtrl;
        /// <summary>
        /// Page index 0 of TabCtrl; ath_extr_action0 maps index 0 to MODE "MAIN" and any other
        /// index to "ADMIN".
        /// </summary>
        private TabPage tab_main;
        /// <summary>
        /// Holds the read-only name, folder, label and order display and the restore, save and
        /// object buttons.
        /// </summary>
        private TabPage tab_admin;
        /// <summary>
        /// The nine view radio buttons are direct children of the form, not of a group box, so they
        /// form one exclusive group, and ath_extr_defaults0 can find them by name through
        /// this.Controls.
        /// </summary>
        private RadioButton btn_E;
        private RadioButton btn_S;
        private RadioButton btn_N;
        private RadioButton btn_SW;
        private RadioButton btn_W;
        private RadioButton btn_0;
        /// <summary>
        /// The hatch, text-generator and layer buttons each open their own settings dialog on the
        /// DATA directory through ath_extr_action0.
        /// </summary>
        private SolriNia.Controls.CplHatchButton btn_hatch;
        private SolriNia.Controls.CplTxtgenButton btn_txtgen;
        private SolriNia.Controls.CplLayerButton btn_layer;

        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RadioButton btn_NW;
        private RadioButton btn_NE;
        private RadioButton btn_SE;
        /// <summary>
        /// Preview surface; cpl_dcl_image_extr clears and redraws its gdx buffer, and the
        /// dispatchers call zoomExtents after view or tab changes.
        /// </summary>
        private Controls.CplDisplayImage displayImage1;
        private GroupBox gb_prop;
        private Label lbl_mat;
        private Button btn_mat_select;
        /// <summary>
        /// Label entry; its Validating handler only acts when the box reports Modified, and the
        /// label action passes the stored label through this box's Validate together with the
        /// country.
        /// </summary>
        private Controls.CplLabelTextBox tb_label;
        private Controls.cplTextBox tb_order;
        private Label lbl_order;
        private Button btn_label_edit;
        /// <summary>
        /// Country choice; its code is stored under "*EXTR*"/"COUNTRY" and decides which text
        /// bezGet takes from a stored label.
        /// </summary>
        private SolriNia.Controls.CplCountryComboBox cb_country;
        private Label lbl_label;
        private GroupBox gb_geo;
        private Label lbl_taper;
        private Controls.cplTextBox tb_taper;
        private Label lbl_height;
        private Controls.cplTextBox tb_height;
        /// <summary>
        /// Placed beside lbl3 in the geometry box and filled with the surface value by
        /// ath_extr_main_defaults.
        /// </summary>
        private Label lbl_area;
        /// <summary>
        /// Placed beside lbl2 and filled with the volume value, or "-" when there is no base area.
        /// </summary>
        private Label lbl_volume;
        /// <summary>
        /// Placed beside lbl1 and filled with the base area, or "-" when the region is empty or the
        /// area lookup fails.
        /// </summary>
        private Label lbl_region;
        private Label lbl3;
        private Label lbl2;
        private Label lbl1;
        private Label lbl100;
        /// <summary>
        /// Closes the dialog with m_ret set to 2 through ath_extr_admin_action.
        /// </summary>
        private Button btn_object;
        private Button btn_save;
        private Button btn_restore;
        private GroupBox gb_prop2;
        private Label lbl_order2;
        private Label lbl_label2;
        private Label lbl5;
        private Label lbl4;
        /// <summary>
        /// Filled from the edited object by its own setTxt when the admin tab loads.
        /// </summary>
        private Controls.CplProdSysLabel lbl_prodsys;
        private Controls.CplNameLabel lbl_name;
        private Label lbl_folder;

        #endregion
        #region Initialisierungen
        ///=================================================================
        public ExtrDlg() { InitializeComponent(); this.m_isInitialized = true; }
        /// <summary>
        /// Prepares the open dialog: title, help topic and tag, the three resource maps, number
        /// formats for height and taper, the view button stored in VDIR, and the start tab taken
        /// from MODE. It ends by fitting the preview to its drawing.
        /// </summary>
        public override void DlgInit()
        {
            // The first argument is a resource key and the second the fallback title; the same
            // key-plus-fallback pairing is used by every map entry below.
            this.setFormText("ATH_EXTR_007", "ATHENA Extrusion");
            this.m_helpTopic = "ath_extr";
            this.m_bez       = "EXTR";

            // The maps are filled before any defaults run, so the labels already carry their
            // resource texts when values are loaded.
            this.setRscMAP();
            this.setTooltipMAP();
            this.setHelpMAP();

            // One edit-property object serves both boxes: fields set for the height box stay set
            // when it is changed and passed for the taper box.
            cplEditProp prop  = new cplEditProp();

            prop.type = cplTextBox.type.kFloat;
            // The flag value is passed through unchanged to setEditFlags; prec 2 asks for two
            // decimals.
            prop.flag = 67; prop.prec = 2;
            prop.baseUnits = Cpl_Net.lUnit.LUNIT_CENTIMETER;
            this.tb_height.setEditFlags(prop);

            // Only type and flag change here, so prec 2 and the centimetre base unit set above are
            // still in prop for the taper box.
            prop.type = cplTextBox.type.kAngle;
            prop.flag = 1;
            this.tb_taper.setEditFlags(prop);

            // Defaults
            ///-------------------------------------------------------------
            string mode = "";
            // mode stays empty if no MODE value is stored, which the next line treats like any
            // other unknown value.
            dynamic[] args = { "*EXTR*", "MODE" }; Cpl_Net.Main.cfgGet(args, ref mode);
            // Any missing or unknown MODE is replaced by "MAIN" and written back, so later reads
            // in the dispatchers always find either "MAIN" or "ADMIN".
            if (mode != "MAIN" && mode != "ADMIN") { mode = "MAIN"; dynamic[] _args = { "*EXTR*", "MODE" }; Cpl_Net.Main.cfgSet(_args, mode); }

            // Checks the stored view button before the tab is loaded; its CheckedChanged event is
            // ignored because ath_extr_defaults0 holds m_defaults_is_running for the whole step.
            this.ath_extr_defaults0();
            // Selects the page that matches the stored mode and loads only that page's values; the
            // other page is filled when the user switches tabs.
            if (mode == "MAIN") { TabCtrl.SelectedTab = tab_main; ath_extr_main_defaults(); }
            else if (mode == "ADMIN") { TabCtrl.SelectedTab = tab_admin; ath_extr_admin_defaults(); }

            // Fits the view to whatever the defaults just drew into the preview.
            displayImage1.zoomExtents();
        }
        /// <summary>
        /// Registers resource key and fallback text for each control by its Name, then applies them
        /// all in one upd call; a control missing from the list keeps its designer text.
        /// </summary>
        private void setRscMAP()
        {
            // OK - Cancel
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "OK"));
            // Entries are keyed by control Name, so renaming a control in the designer silently
            // drops its translation.
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // tab_main
            RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_main.Name, "ATH_DCL_0000_024", "Eigenschaften"));

            // Main tab: property group, label, order and material button, then the geometry group
            // with height, taper and the three result captions.
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb_prop.Name, "ATH_EXTR_008", "Eigenschaften"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_label.Name, "ATH_DCL_DRAW_074", "Bezeichnung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_order.Name, "ATH_DCL_0000_110", "Artikel"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_mat_select.Name, "ATH_CS_EXTR_001\\...", "Material"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb_geo.Name, "ATH_CS_EXTR_002", "Geometrie"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_height.Name, "ATH_EXTR_009", "Höhe"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_taper.Name, "ATH_EXTR_010", "Verjüngungswinkel"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl1.Name, "ATH_EXTR_011", "Grundfläche"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl2.Name, "ATH_EXTR_012", "Volumen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl3.Name, "ATH_EXTR_013", "Oberfläche"));


            // Admin tab entries; lbl4 and lbl5 reuse the same keys as lbl_label and lbl_order, so
            // both tabs show the same captions.
            RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_admin.Name, "ATH_NORM_131", "Verwaltung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb_prop2.Name, "ATH_DCL_HLBZ_036", "Eigenschaften"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl100.Name, "ATH_DCL_BLCH_158", "Name"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_folder.Name, "ATH_DCL_0000_111", "Ordner"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl4.Name, "ATH_DCL_DRAW_074", "Bezeichnung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl5.Name, "ATH_DCL_0000_110", "Artikel"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_restore.Name, "ATH_DCL_BGR_003\\...", "Holen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_save.Name, "ATH_DCL_BGR_004\\...", "Speichern"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_object.Name, "ATH_DCL_ST3D_075", "Objekt <"));

            // Applies the collected texts to this.Controls; the "RSC" tag tells upd which map to
            // read.
            this.upd("RSC", this.Controls);
        }
        /// <summary>
        /// Tooltips for the nine view buttons, keyed by control Name in the same way as RSC_MAP and
        /// applied through upd with the "TT" tag.
        /// </summary>
        private void setTooltipMAP()
        {
            TT_MAP.Add(new CplForm.CtrlResourceItem(btn_0.Name, "ATH_ES_H_0002", "Ansicht von oben"));
            TT_MAP.Add(new CplForm.CtrlResourceItem(btn_W.Name, "ATH_ES_H_0003", "Ansicht von links"));
            TT_MAP.Add(new CplForm.CtrlResourceItem(btn_E.Name, "ATH_ES_H_0004", "Ansicht von rechts"));
            TT_MAP.Add(new CplForm.CtrlResourceItem(btn_S.Name, "ATH_ES_H_0005", "Ansicht von vorne"));
            TT_MAP.Add(new CplForm.CtrlResourceItem(btn_N.Name, "ATH_ES_H_0006", "Ansicht von hinten"));
            TT_MAP.Add(new CplForm.CtrlResourceItem(btn_SW.Name, "ATH_ES_H_0007", "ISO-Ansicht SW"));
            TT_MAP.Add(new CplForm.CtrlResourceItem(btn_SE.Name, "ATH_ES_H_0008", "ISO-Ansicht SO"));
            TT_MAP.Add(new CplForm.CtrlResourceItem(btn_NE.Name, "ATH_ES_H_0009", "ISO-Ansicht NO"));
            TT_MAP.Add(new CplForm.CtrlResourceItem(btn_NW.Name, "ATH_ES_H_0010", "ISO-Ansicht NW"));
            // Applies TT_MAP to the form's controls after all nine entries are present.
            this.upd("TT", this.Controls);
        }
        /// <summary>
        /// Context help texts for the OK, Cancel and Help buttons, keyed by control Name.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name,     "ATH_ES_H_0017", "Diese Funktion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funktion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_Help.Name,   "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        #endregion
        #region Formular Ereignisse
        /// ==============================================================
        private void btn_0_CheckedChanged(object sender, EventArgs e) { if (((RadioButton)sender).Checked) ath_extr_action0("0"); }
        /// <summary>
        /// A RadioButton raises CheckedChanged both when it is cleared and when it is set, so each
        /// view handler tests Checked; otherwise switching views would run the action twice, once
        /// with the old key.
        /// </summary>
        private void btn_N_CheckedChanged(object sender, EventArgs e) { if (((RadioButton)sender).Checked) ath_extr_action0("N"); }
        private void btn_S_CheckedChanged(object sender, EventArgs e) { if (((RadioButton)sender).Checked) ath_extr_action0("S"); }
        private void btn_E_CheckedChanged(object sender, EventArgs e) { if (((RadioButton)sender).Checked) ath_extr_action0("E"); }
        private void btn_W_CheckedChanged(object sender, EventArgs e) { if (((RadioButton)sender).Checked) ath_extr_action0("W"); }
        private void btn_SW_CheckedChanged(object sender, EventArgs e) { if (((RadioButton)sender).Checked) ath_extr_action0("SW"); }
        private void btn_SE_CheckedChanged(object sender, EventArgs e) { if (((RadioButton)sender).Checked) ath_extr_action0("SE"); }
        private void btn_NE_CheckedChanged(object sender, EventArgs e) { if (((RadioButton)sender).Checked) ath_extr_action0("NE"); }
        private void btn_NW_CheckedChanged(object sender, EventArgs e) { if (((RadioButton)sender).Checked) ath_extr_action0("NW"); }
        ///--------------------------------------------------------------
        private void btn_layer_Click(object sender, EventArgs e)   { this.ath_extr_action0("layerbutton"); }
        /// <summary>
        /// The hatch, label and layer buttons pass fixed keys that ath_extr_action0 matches
        /// exactly; changing a string here means changing the matching branch there.
        /// </summary>
        private void btn_hatch_Click(object sender, EventArgs e)   { this.ath_extr_action0("hatchbutton"); }
        private void btn_txtgen_Click(object sender, EventArgs e)  { this.ath_extr_action0("labelbutton"); }
        /// <summary>
        /// Raised whenever the page changes, including a change made in code, and handled by the
        /// tab_change branch of ath_extr_action0.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) { this.ath_extr_action0("tab_change"); }
        //--------------------------------------------------------------
        private void cb_country_SelectedIndexChanged(object sender, EventArgs e) { this.ath_extr_main_action("country"); }
        /// <summary>
        /// The main-tab controls feed ath_extr_main_action; the text boxes act on Validating only
        /// when Modified is set, so leaving an untouched box does not rewrite the object.
        /// </summary>
        private void btn_label_edit_Click(object sender, EventArgs e) { this.ath_extr_main_action("label_edit"); }
        /// <summary>
        /// Validating fires when focus leaves the box; the Modified check skips boxes whose text
        /// the user has not changed.
        /// </summary>
        private void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if (((cplTextBox)sender).Modified) this.ath_extr_main_action("label"); }
        private void tb_order_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if (((cplTextBox)sender).Modified) this.ath_extr_main_action("order"); }
        private void btn_mat_select_Click(object sender, EventArgs e) { this.ath_extr_main_action("mat_select"); }
        private void tb_height_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if (((cplTextBox)sender).Modified) this.ath_extr_main_action("height"); }
        private void tb_taper_Validating(object sender, System.ComponentModel.CancelEventArgs e) { if (((cplTextBox)sender).Modified) this.ath_extr_main_action("taper"); }
        //--------------------------------------------------------------
        ///--------------------------------------------------------------
        private void btn_restore_Click(object sender, EventArgs e) { this.ath_extr_admin_action("restore"); }
        /// <summary>
        /// The admin buttons feed ath_extr_admin_action with the keys "restore", "save" and
        /// "object".
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e) { this.ath_extr_admin_action("save"); }
        private void btn_object_Click(object sender, EventArgs e) { this.ath_extr_admin_action("object"); }
        #endregion
        ///=================================================================
        #region Action & Defaults
        private void ath_extr_action0(
	        string key                   
	    )
	    {
		    // Handles tab switches, the nine view keys and the three tool buttons. Each branch
		    // either stores a configuration value or opens a settings dialog on DATA, then reloads
		    // the page named by MODE so the preview and fields match the stored state. An unknown
		    // key falls through every branch and does nothing.
		    dynamic[] args;
		    
		    // Ignores events raised while a defaults routine fills the controls, for example the
		    // CheckedChanged raised by ath_extr_defaults0.
		    if (m_defaults_is_running == true) return;

            // The new mode is written first, so the defaults routine and any later dispatch read
            // the page the user just opened.
            if (key == "tab_change")
            {
                // Index 0 is tab_main; any other index, which here can only be tab_admin, gives
                // "ADMIN".
                string mode = (TabCtrl.SelectedIndex == 0) ? "MAIN" : "ADMIN";
                args = new dynamic[] { "*EXTR*", "MODE" }; Cpl_Net.Main.cfgSet(args, mode);

                if (mode == "MAIN") ath_extr_main_defaults();
                else if (mode == "ADMIN") ath_extr_admin_defaults();

                displayImage1.zoomExtents();
            }
            else if (key == "0" || key == "N" || key == "S" || key == "E" || key == "W" || key == "NW" || key == "NE" || key == "SW" || key == "SE")
            {
                // Reads the current mode so the redraw below reloads the page that is actually
                // shown.
                string mode=""; args = new dynamic[]{"*EXTR*", "MODE"}; Cpl_Net.Main.cfgGet (args, ref mode);

                // VDIR keeps the key as given, for example "SW"; ath_extr_defaults0 later rebuilds
                // the button name "btn_SW" from it, and cpl_dcl_image_extr turns it into a view
                // matrix.
                args = new dynamic[] {"*EXTR*", "VDIR"}; Cpl_Net.Main.cfgSet (args, key);

                // Reloading the page redraws the preview through cpl_dcl_image_extr, which reads
                // the new VDIR from the "*EXTR*" directory.
                if (mode == "MAIN") ath_extr_main_defaults();
                else if (mode == "ADMIN") ath_extr_admin_defaults();

                // Refits the preview because a new view direction changes the extent of the
                // projected drawing.
                displayImage1.zoomExtents();
            }
            else if (key == "layerbutton")
            {
				// The layer, hatch and label branches open the "*EXTR*"/"DATA" directory for
				// reading and writing, so the settings dialog can change DATA directly.
				Cpl_Net.DtaType dk = Cpl_Net.DtaType.kData;
				int             ak = Cpl_Net.DtaFilePointer.kReadWrite;
				args = new dynamic []{"*EXTR*", "DATA"};
				// The using block disposes the pointer when the dialog returns, whether or not it
				// changed anything.
				using (Cpl_Net.DtaFilePointer pp = Cpl_Net.DtaFilePointer.open (dk, ak, args))
				{
					// Layerdialog OpenDlg
					btn_layer.openDlg ("EXTR", pp);
                    // The page is reloaded while the data pointer is still open, so the preview is
                    // redrawn with the layer settings just chosen.
                    string mode=""; args = new dynamic[]{"*EXTR*", "MODE"}; Cpl_Net.Main.cfgGet (args, ref mode);
                    if (mode == "MAIN") ath_extr_main_defaults();
                    else if (mode == "ADMIN") ath_extr_admin_defaults();
				}
            }
            else if (key == "hatchbutton")
            {
                // Same pattern as the layer branch: open DATA read-write, run the hatch dialog,
                // reload the current page.
                Cpl_Net.DtaType dk = Cpl_Net.DtaType.kData;
                int             ak = Cpl_Net.DtaFilePointer.kReadWrite;
                args = new dynamic[]{"*EXTR*", "DATA"};
                using (Cpl_Net.DtaFilePointer pp = Cpl_Net.DtaFilePointer.open (dk, ak, args))
				{
					// Hatchdialog OpenDlg
					btn_hatch.openDlg ("EXTR", pp);
                    // Redraws the current page after the hatch dialog, still inside the using
                    // block.
                    string mode=""; args = new dynamic[]{"*EXTR*", "MODE"}; Cpl_Net.Main.cfgGet (args, ref mode);
                    if (mode == "MAIN") ath_extr_main_defaults();
                    else if (mode == "ADMIN") ath_extr_admin_defaults();
				}
            }
            else if (key == "labelbutton")
            {
                // Opens DATA read-write for the text-generator dialog.
                Cpl_Net.DtaType dk = Cpl_Net.DtaType.kData;
                int             ak = Cpl_Net.DtaFilePointer.kReadWrite;
                args = new dynamic[]{"*EXTR*", "DATA"};
                // Unlike the layer and hatch branches, this one does not reload a page afterwards,
                // so the preview stays as it was.
                using (Cpl_Net.DtaFilePointer pp = Cpl_Net.DtaFilePointer.open (dk, ak, args))
				{
					// Labeldialog OpenDlg
					btn_txtgen.openDlg ("EXTR", pp);
				}
            }
        }
	    /// <summary>
	    /// Restores the view button from the stored VDIR key under the m_defaults_is_running guard,
	    /// so setting Checked does not store VDIR again or redraw.
	    /// </summary>
	    private void ath_extr_defaults0()
	    {
	        // Must be set before Checked changes, because that raises CheckedChanged and
	        // ath_extr_action0 returns early only while this flag is true.
	        m_defaults_is_running = true;


            string ctrlKey = "";
            // ctrlKey stays empty when no VDIR is stored.
            dynamic[] args = {"*EXTR*", "VDIR"}; Cpl_Net.Main.cfgGet (args, ref ctrlKey);
		    // IndexOfKey searches only the form's direct children by Name; with VDIR "NE" it looks
		    // up "btn_NE", and with no stored key it looks up "btn_", finds nothing and returns
		    // -1.
		    int ii = Controls.IndexOfKey ("btn_" + ctrlKey);
		    // The type check keeps a non-radio control whose name happens to match from being
		    // cast; the as cast is then certain to succeed.
		    if (ii != -1 && Controls[ii].GetType().Name == "RadioButton")
			    (Controls[ii] as RadioButton).Checked = true;


            // Cleared at the end so later user clicks reach the dispatchers again.
            m_defaults_is_running=false;
	    }
        /// <summary>
        /// Applies one main-tab edit to storage, then syncs and reloads. A key computed from DATA
        /// before and after the edit decides whether objGenObjPropSync runs, and restart decides
        /// whether ath_extr_main_defaults refreshes the fields. Label and order go to both the
        /// edited object and "*EXTR*"/"DATA"; height and taper go only to DATA; country goes to
        /// "*EXTR*"/"COUNTRY".
        /// </summary>
        private void ath_extr_main_action (
            string action
	    )
        {
            // Skips edits raised while ath_extr_main_defaults itself writes into the boxes and the
            // country list.
            if (m_defaults_is_running == true) return;

            dynamic[] args;


            ///-----------------------------------
            // KEY
            string oKey1 = Cpl_Net.Main.objKey(Cpl_Net.Main.cfgGet(new dynamic[] { "*EXTR*", "DATA" }), 3);


            // Set by each branch that may have changed something; when it stays false, the fields
            // are not reloaded.
            bool restart = false;
            // Height is written only when the box value differs from the stored one, or when
            // nothing is stored yet.
            if (action == "height")
            {
                // Both start at zero; if the stored read fails, val1 keeps 0.0 and the failed read
                // alone forces the write.
                double val0 = 0.0, val1 = 0.0;
                tb_height.getVal(ref val0);
                args = new dynamic[] { "*EXTR*", "DATA", "HEIGHT" };
                // Exact double comparison: entering the same number again, for example 50 over a
                // stored 50, skips the write and the reload.
                if (Cpl_Net.Main.cfgGet(args, ref val1) == false || val1 != val0)
                {
                    // Stored as the value the box returns; the box format was set in DlgInit with
                    // two decimals and centimetre base units.
                    Cpl_Net.Main.cfgSet(args, val0);
                    restart = true;
                }
            }
            else if (action == "taper")
            {
                // The taper arrives in radians, because the box was set to the angle type and is
                // compared below with multiples of Math.PI.
                double val0 = 0.0, val1 = 0.0;
                tb_taper.getVal(ref val0);
                args = new dynamic[] { "*EXTR*", "DATA", "TAPER" };
                // Same change test as height: write only when the value is new or not stored yet.
                if (Cpl_Net.Main.cfgGet(args, ref val1) == false || val1 != val0)
                {
                    // Limits the taper to the open interval between -90° and 90°. For example, 1.6
                    // rad is at least π/2 (about 1.5708), so the message shows and nothing is
                    // stored. An out-of-range value is never written, which keeps DATA within the
                    // range cpl_extr_solid accepts.
                    if (val0 >= Math.PI / 2.0)
                        MessageBox.Show(Cpl_Net.Main.getMsg("ATH_CS_EXTR_003","Wert muss kleiner sein als") + " 90°.",
                                        Cpl_Net.Main.getMsg("CPL001", "Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else if (val0 <= -Math.PI / 2.0)
                        MessageBox.Show(Cpl_Net.Main.getMsg("ATH_CS_EXTR_004","Wert muss größer sein als")+" -90°.",
                                        Cpl_Net.Main.getMsg("CPL001", "Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else Cpl_Net.Main.cfgSet(args, val0);

                    // Set even after a rejected value, so the reload puts the stored taper back
                    // into the box in place of the rejected entry.
                    restart = true;
                }
            }
            else if (action == "order")
            {
                // _order is the trimmed entry; order receives the value stored on the object.
                string _order = tb_order.Text, order = "";

                // Trimming means "  A1 " is stored as "A1".
                _order = _order.Trim();


                Cpl_Net.Ename ee = new Cpl_Net.Ename();
                // Works only when there is an object to edit; otherwise the text is neither stored
                // on the object nor in DATA, and the reload below puts the previous value back.
                if (Cpl_Net.Main.editObj(ref ee, "EXTR") == true)
                {
                    // Opens the edited object for reading and writing; a null pointer skips the
                    // update.
                    Cpl_Net.DtaFilePointer pp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kObject, Cpl_Net.DtaFilePointer.kReadWrite, ee, null);
                    if (pp != null)
                    {
                        args = new dynamic[] { "", "ORDER" };
                        // Writes when the stored value is missing or differs, or when trimming
                        // removed characters. For example, the box holds "  A1 " and the stored
                        // order is "A1": lengths 5 and 2 differ, so "A1" is written and the reload
                        // shows the trimmed text.
                        if (pp.lobjGet(args, ref order) == false || order != _order || tb_order.Text.Length != _order.Length)
                        {
                            // The order goes to the object first and then to
                            // "*EXTR*"/"DATA"/"ORDER", so both places hold the same value.
                            pp.lobjSet (args, _order);
                            args = new dynamic[] { "*EXTR*", "DATA", "ORDER" }; Cpl_Net.Main.cfgSet(args, _order);
                        }
                        // Closes the pointer by reference after the update.
                        Cpl_Net.DtaFilePointer.close (ref pp);
                    }
                }
                // Always reloads, so the order box shows the value that is now stored.
                restart = true;
            }
            else if (action == "country")
            {
                // Translates the selected list index into the combo box's country code before
                // storing it.
                string country = cb_country.getCountryCode (cb_country.SelectedIndex);
                // Stored only under the dialog's own "COUNTRY" entry; the global "_COUNTRY" value
                // is left alone.
                args = new dynamic[] { "*EXTR*", "COUNTRY" }; Cpl_Net.Main.cfgSet(args, country);
                restart = true;
            }
            else if (action == "label")
            {
                // Runs when the label box is left with changes; like the order branch it needs an
                // edited object and an open pointer.
                Cpl_Net.Ename ee = new Cpl_Net.Ename();
                if (Cpl_Net.Main.editObj(ref ee, "EXTR") == true)
                {
                    Cpl_Net.DtaFilePointer pp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kObject, Cpl_Net.DtaFilePointer.kReadWrite, ee, null);
                    if (pp != null)
                    {
                        string _label = "";
                        // The label already on the object is the starting value; tb_label.Validate
                        // below updates it in place.
                        args = new dynamic[] { "", "LABEL" }; pp.lobjGet(args, ref _label);

                        string country = "";
                        args = new dynamic[] { "*EXTR*", "COUNTRY" };
                        // Falls back to the global "_COUNTRY" when the dialog has no country of
                        // its own, without storing that fallback here.
                        if (Cpl_Net.Main.cfgGet(args, ref country) == false) Cpl_Net.Main.cfgGet("_COUNTRY", ref country);

                        // CplLabelTextBox.Validate updates _label for this country; the result is
                        // what gets stored, not the raw box text.
                        tb_label.Validate(ref _label, country);
                        args = new dynamic[] { "", "LABEL" }; pp.lobjSet (args, _label);

                        // The same label also goes to DATA, so the pre and post keys computed from
                        // DATA can see the change.
                        args = new dynamic[] { "*EXTR*", "DATA", "LABEL" }; Cpl_Net.Main.cfgSet (args, _label);

                        Cpl_Net.DtaFilePointer.close(ref pp);
                    }
                }
                restart = true;
            }
            else if (action == "label_edit")
            {
                // Opens a label editor on the object's current label; the result is stored only
                // when the editor returns OK.
                Cpl_Net.Ename ee = new Cpl_Net.Ename();
                if (Cpl_Net.Main.editObj(ref ee, "EXTR") == true)
                {
                    Cpl_Net.DtaFilePointer pp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kObject, Cpl_Net.DtaFilePointer.kReadWrite, ee, null);
                    if (pp != null)
                    {
                        string _label = "", label = "";
                        // _label is the current value passed to the editor; label receives the
                        // edited result.
                        args = new dynamic[] {"", "LABEL" }; pp.lobjGet (args, ref _label);

                        string country = ""; args = new dynamic[] {"*EXTR*", "COUNTRY"};
                        if (Cpl_Net.Main.cfgGet (args, ref country) == false) Cpl_Net.Main.cfgGet ("_COUNTRY", ref country);

                        Cpl_Net.DlgEnv env = new Cpl_Net.DlgEnv();
                        // Any return other than kOk, such as a cancel, leaves the object and DATA
                        // unchanged.
                        if (Cpl_Net.Dlg.LabelEdit(env, ref label, 0, _label, country) == Cpl_Net.Dlg.RetVal.kOk)
                        {
                            // Writes the edited label to the object and then mirrors it into
                            // "*EXTR*"/"DATA"/"LABEL".
                            pp.lobjSet (new dynamic[] {"", "LABEL" }, label);
                            args = new dynamic[] { "*EXTR*", "DATA", "LABEL" }; Cpl_Net.Main.cfgSet (args, label);
                        }
                        Cpl_Net.DtaFilePointer.close(ref pp);
                    }
                }
                restart = true;
            }

            else if (action == "mat_select")
            {
                // "SYSTEM" is kept when no material is stored; ath_extr_main_defaults shows an
                // empty material label for it.
                string mat = "SYSTEM"; args = new dynamic[]{"*EXTR*", "DATA", "MAT"}; Cpl_Net.Main.cfgGet (args, ref mat);

                // The tree dialog is set up with a "SYSTEM" filter, the full flag off, the all
                // flag on, and help file and topic from the found help path.
                Cpl_Net.DlgEnvMatTree env       = new Cpl_Net.DlgEnvMatTree();
                env.filter  = new string[] {"SYSTEM"};
                env.bFull   = false;
                env.bAll    = true;
                string help = ""; Cpl_Net.Dlg.helpFind ("ATH", ref help);
                env.helpFile  = help;
                env.helpTopic = "ATH_MAT_SELECT";

                // Working copy, so the chosen material can be compared with the stored one.
                string mat1 = mat;
                // The material is stored only when the dialog returns OK and the choice differs;
                // picking the same material does nothing.
                if (Cpl_Net.Dlg.MatTree (env, ref mat1) == (int)Cpl_Net.Dlg.RetVal.kOk && mat1 != mat)
                {
                    Cpl_Net.Main.cfgSet (args, mat1);

                    // After the material changes, DATA is read again and passed to objGen, which
                    // may rebuild it in place.
                    args=new dynamic[]{"*EXTR*", "DATA"}; Cpl_Net.DataItem objData = Cpl_Net.Main.cfgGet (args);
                    // The rebuilt DATA replaces the stored one only when objGen succeeds and
                    // returns a non-null item; otherwise the material change stays but DATA is not
                    // rebuilt.
                    if (Cpl_Net.Main.objGen (ref objData) && objData != null) { args = new dynamic[]{"*EXTR*", "DATA"}; Cpl_Net.Main.cfgSet (args, objData); }
                    restart = true;
                }
            }

            ///-----------------------------------
            // KEY
            string oKey2 = Cpl_Net.Main.objKey(Cpl_Net.Main.cfgGet(new dynamic[] { "*EXTR*", "DATA" }), 3);
            // Syncs object properties only when both keys are non-empty and differ, that is, when
            // the action changed what objKey derives from DATA; an edit that leaves that key
            // alone, such as a country change, skips the sync.
            if (oKey1 != null && oKey2 != null && oKey1.Length > 0 && oKey2.Length > 0) { if (oKey1.Equals(oKey2) == false) Cpl_Net.Methods.objGenObjPropSync("EXTR"); }
            // Reloads the main page only when a branch set restart; the sync above has already run
            // by then.
            if (restart) ath_extr_main_defaults();
        }
        /// <summary>
        /// Fills the main tab from storage: country, label and order from the edited object,
        /// material, height and taper, the three computed values, and finally the preview. It also
        /// writes back defaults that are missing, namely COUNTRY from the global setting and MAT as
        /// "SYSTEM".
        /// </summary>
        private void ath_extr_main_defaults ()
        {
            // Held for the whole fill, because setting Text, setVal and the country selection can
            // raise events routed to ath_extr_main_action.
            m_defaults_is_running = true;
            string country = "";
            // The same args array is used for both the read and the possible write of the dialog's
            // country below.
            dynamic[] args = { "*EXTR*", "COUNTRY" };

            ///-----------------------------------
            // COUNTRY
            if (Cpl_Net.Main.cfgGet (args, ref country) == false)
            {
                // Falls back to the global "_COUNTRY" when the dialog has none, and stores the
                // fallback so later reads find it directly.
                if (Cpl_Net.Main.cfgGet ("_COUNTRY", ref country) == true)
                {
                    // Only reached when the global value exists; if both reads fail, nothing is
                    // stored and country stays empty.
                    Cpl_Net.Main.cfgSet(args, country);
                }
            }
            // Selects the list entry for this code; any SelectedIndexChanged raised here is
            // ignored by the guard.
            cb_country.selectCountry(country);


            ///-----------------------------------
            // LABEL
            string label = "", order = "";
            // Label and order come from the edited object, opened read-only; without an object
            // both stay empty.
            Cpl_Net.Ename ee = new Cpl_Net.Ename();
            if (Cpl_Net.Main.editObj (ref ee, "EXTR") == true)
            {
                // Read access suffices here; the write paths in ath_extr_main_action open the same
                // object with kReadWrite.
                Cpl_Net.DtaFilePointer pp = Cpl_Net.DtaFilePointer.open (Cpl_Net.DtaType.kObject, Cpl_Net.DtaFilePointer.kRead, ee, null);
                if (pp != null)
                {
                    pp.lobjGet (new dynamic[] { "", "LABEL" }, ref label);
                    pp.lobjGet (new dynamic[] { ""      , "ORDER" }, ref order);

                    Cpl_Net.DtaFilePointer.close (ref pp);
                }
            }
            // bezGet picks the text of the stored label for the current country, so changing the
            // country changes what this box shows.
            tb_label.Text = Cpl_Net.Main.bezGet(label, country);
            tb_order.Text = order;


            ///-----------------------------------
            // MATERIAL
            string mat    = "SYSTEM";
            // A missing material is stored as "SYSTEM" so DATA always has a MAT entry after the
            // first load.
            args = new dynamic[]{"*EXTR*", "DATA", "MAT"}; if (Cpl_Net.Main.cfgGet (args, ref mat) == false) { args=new dynamic[]{"*EXTR*", "DATA", "MAT"}; Cpl_Net.Main.cfgSet (args, mat); }
            // "SYSTEM" shows an empty label; any other key is looked up through matBez.
            lbl_mat.Text =                         (mat == "SYSTEM")    ? "" : Cpl_Net.Main.matBez (mat);


            ///-----------------------------------
            // grModParamEx
            double height = 0.0, taper  = 0.0;
            // A missing height or taper leaves 0.0 in the box.
            args = new dynamic[]{"*EXTR*", "DATA", "HEIGHT"}; Cpl_Net.Main.cfgGet (args, ref height);
            args = new dynamic[]{"*EXTR*", "DATA", "TAPER"}; Cpl_Net.Main.cfgGet (args, ref taper);

            // Writing the boxes here does not count as a user edit, because the guard blocks their
            // handlers during the fill.
            tb_height.setVal (height);
            tb_taper.setVal  (taper);


            // The region is a list of vertex loops read from DATA; when it is empty, area, volume
            // and surface stay null and show "-".
            Cpl_Net.Vertex2Array vlRegion = new Cpl_Net.Vertex2Array();
            Cpl_Net.Main.cfgGet(new dynamic[] { "*EXTR*", "DATA", "REGION" }, ref vlRegion);


            // Nullable values keep "not computed" apart from a real 0.00 result.
            double? area = null, volume = null, surface = null;
            // All three values are computed only for a non-empty region.
            if (vlRegion.len() > 0)
            {
                // gRegStatik returns a directory of region values; only its "A" entry is used
                // here.
                Cpl_Net.DataItem dataReg = Cpl_Net.Main.gRegStatik (vlRegion);
                if (dataReg != null && dataReg.isDir())
                {
                    // Without an "A" entry, area and volume stay null while surface is still
                    // computed from the loop lengths.
                    if (dataReg.get ("A", ref area))
                    {
                        // The raw area is scaled by 0.01 for display.
                        area   = area * 0.01;
                        // Volume is 0.1 times the scaled area times the absolute height; with a
                        // raw A of 10000 and height 50, the area is 100 and the volume is
                        // 0.1·100·50 = 500.
                        volume = 0.1 * area;
                        // The absolute value makes a negative height give the same positive
                        // volume.
                        volume = volume * Math.Abs (height);
                    }
                }


                // Surface starts at 0.0 so a region with loops but no vertices shows 0.00 and not
                // "-".
                surface = 0.0;
                // Adds bulgLen over every vertex of every loop, giving the total perimeter
                // including any arc segments.
                for (int i = 0; i < vlRegion.len(); ++i)
                    for (int j = 0; j < vlRegion.getVertexArray(i).len(); ++j)
                        surface = surface + vlRegion.getVertexArray(i).getVertex(j).bulgLen();


                // Side area is the perimeter times |height| scaled by 0.01: a perimeter of 400
                // with height 50 gives 400·0.5 = 200.
                surface = surface * (Math.Abs (height) * 0.01);
                // Top and bottom are added only when the base area is known: 200 + 2·100 = 400 in
                // the example.
                if (area != null) surface = surface + (2.0 * (area ?? 0.0));
            }

            // Two-decimal formatting; lbl_region gets the base area, lbl_volume the volume and
            // lbl_area the surface.
            lbl_region.Text = (area    == null) ? "-" : ((double)area).ToString   ("0.00");
            lbl_volume.Text = (volume  == null) ? "-" : ((double)volume).ToString ("0.00");
            lbl_area.Text   = (surface == null) ? "-" : ((double)surface).ToString("0.00");


            ///-----------------------------------
            // DATA DIR Ansicht - Sichten
            Cpl_Net.DataItem data = Cpl_Net.Main.cfgGet (new dynamic []{"*EXTR*", "DATA"});
            // Draws the preview from DATA, passing the whole "*EXTR*" directory so the drawing can
            // read VDIR and VIS.
            cpl_dcl_image_extr (data, Cpl_Net.Main.cfgGet ("*EXTR*"));

            // Cleared last so the fills above could not trigger any action.
            m_defaults_is_running=false;
        }
        /// <summary>
        /// Handles the admin buttons: restore and save call LanlaVo.LspDlg and reload the admin
        /// page when it reports success; "object" closes the dialog with return code 2.
        /// </summary>
        private void ath_extr_admin_action(
            string action
        )
        {
            // Ignores clicks raised while the admin page is being filled.
            if (m_defaults_is_running) return;
                
		    // Restore gets the window handle as an Int32, which ToInt32 converts from the form's
		    // Handle.
		    if (action == "restore")
            {
                int ret = 0;
                ret = LanlaVo.LspDlg.ObjRestore ("EXTR", 1, this.Handle.ToInt32 ());
                // The page is reloaded only when the restore reports RET_OK, so a cancelled
                // restore leaves the fields as they were.
                if (ret      == LanlaVo.Lsp.RET_OK) this.ath_extr_admin_defaults();
            }
            if (action == "save")
            {
                // Reloads after a successful save so the name and folder labels show the saved
                // state.
                if (LanlaVo.LspDlg.ObjSave ("EXTR") == true) ath_extr_admin_defaults();
            }
            else if (action == "object")
            {
                // Sets the result code before Close so whatever opened the dialog can read 2 after
                // it closes.
                this.m_ret = 2;
                this.Close ();
            }
        }
        /// <summary>
        /// Fills the admin page. It first draws the preview, then writes the current DATA into the
        /// edited object's "GEN" entry with an identity "GEN"/"MTX" matrix, then reads name,
        /// product system, order and label back from the object. The write runs on every call,
        /// including each view change while the admin tab is open.
        /// </summary>
        private void ath_extr_admin_defaults()
        {
            // Held so the setTxt calls and label updates below cannot start an admin action.
            m_defaults_is_running=true;


            // DATA
            Cpl_Net.DataItem data = Cpl_Net.Main.cfgGet(new dynamic[] { "*EXTR*", "DATA" });
            // The preview is drawn before the object is touched, so it shows DATA even when there
            // is no edited object.
            this.cpl_dcl_image_extr(data, Cpl_Net.Main.cfgGet("*EXTR*"));


            // GEN
            Cpl_Net.Ename ee = new Cpl_Net.Ename();
            // Without an edited object, the "GEN" write and the property read below are both
            // skipped.
            if (Cpl_Net.Main.editObj(ref ee, "EXTR") == true)
            {
                Cpl_Net.DtaFilePointer pp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kObject, Cpl_Net.DtaFilePointer.kReadWrite, ee, null);
			    if (pp != null)
			    {
				    // Copies the whole DATA directory into the object's "GEN" entry, followed by
				    // an identity placement matrix.
				    pp.lobjSet ("GEN", data);
				    // The identity matrix sets the GEN placement to the untransformed origin on
				    // every load.
				    pp.lobjSet (new dynamic[]{"GEN", "MTX"}, Cpl_Net.Matrix3d.kIdentity);
                    Cpl_Net.DtaFilePointer.close (ref pp);
			    }
            }


            // EIGENSCHAFTEN
            string order = "", label = "";
            // editObj is asked again and refills ee before the object is reopened read-only for
            // display.
            if (Cpl_Net.Main.editObj(ref ee, "EXTR") == true)
            {
                // Read-only here, since this second pass only displays values.
                Cpl_Net.DtaFilePointer pp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kObject, Cpl_Net.DtaFilePointer.kRead, ee, null);
			    if (pp != null)
			    {
				    pp.lobjGet (new dynamic[]{"", "ORDER"}, ref order);
				    pp.lobjGet (new dynamic[]{"", "LABEL"}, ref label);

                    // Both custom labels fill themselves from the open pointer, so they must run
                    // before close.
                    lbl_name.setTxt(pp);
                    lbl_prodsys.setTxt(pp);

                    Cpl_Net.DtaFilePointer.close (ref pp);
			    }
            }
            // The order is shown as stored, with no country-specific selection.
            lbl_order2.Text = order;

			string country = ""; 
			dynamic[] args = {"*EXTR*", "COUNTRY"};
			// Same fallback as on the main page: a missing dialog country is taken from "_COUNTRY"
			// and stored.
			if (Cpl_Net.Main.cfgGet (args, ref country) == false)
				if (Cpl_Net.Main.cfgGet ("_COUNTRY", ref country) == true)
					Cpl_Net.Main.cfgSet (args, country);

            // The label text is chosen for the current country through bezGet, as on the main
            // page.
            lbl_label2.Text = Cpl_Net.Main.bezGet(label, country);


            m_defaults_is_running = false;
        }
		/// <summary>
		/// Redraws the preview buffer: clears the gdx, draws DATA with the parameters and
		/// invalidates the control so it repaints. A null data returns before the clear, so the old
		/// picture stays.
		/// </summary>
		private void cpl_dcl_image_extr (
			Cpl_Net.DataItem data,
			Cpl_Net.DataItem parm
		)
		{
			// Leaves the existing drawing untouched when there is no DATA.
			if (data == null) return;
           
            // Clearing first keeps lines from earlier views from piling up in the buffer.
            displayImage1.gdx().clear();
            this.cpl_dcl_image_extr (displayImage1.gdx(), data, parm);
            // Invalidate schedules the repaint that shows the new buffer content.
            displayImage1.Invalidate();
		}
        /// <summary>
        /// Draws DATA into gdx in four steps: an origin point, then the region loops if VIS asks
        /// for them, then the extruded solid, projected into visible and hidden edges, drawn with
        /// colours and line types taken from layers. Returns false when DATA is not a directory,
        /// when no solid can be built, or when the projection fails; anything drawn before such a
        /// failure stays in the buffer.
        /// </summary>
        private bool cpl_dcl_image_extr (
			Gdx gdx,
			Cpl_Net.DataItem data,
			Cpl_Net.DataItem parm
		)
        {
			// DATA must be a directory for the get calls below.
			if (data == null || data.isDir() == false) return false;

            //--------------------------------------------------------------------------------
            // Ursprungspunkt
            int[] dim     = null;
            // flag is passed to the imagePt call and the region and hidden-edge drawing; the
            // visible edges pass 0, and the hidden branch without a layer colour changes flag
            // before drawing.
            uint flag     = 256;
            // The origin point is drawn first, so it shows even when the solid later fails.
            gdx.imagePt (dim, flag, Cpl_Net.Point3d.kOrigin, new Cpl_Net.Color());


            //--------------------------------------------------------------------------------
            // grMatViewDir
            string vdir = "0";
            // vdir stays "0" when there are no parameters or no VDIR entry, which is the key of
            // btn_0.
            if (parm != null && parm.isDir()) parm.get ("VDIR", ref vdir);

            // Builds the view matrix for this direction key; the inverse is what the projections
            // below use.
            Cpl_Net.Matrix3d mtxView = GdxBasics.cpl_g_mtx_view_dir (vdir);
            // Inverted in place, so mtxView now maps the other way from the one GdxBasics
            // returned.
            mtxView.invert ();
            
            
            //--------------------------------------------------------------------------------
            // PARM -------
            int vis = 3; if (parm != null && parm.isDir()) parm.get ("VIS", ref vis);
            // VIS is a bit set, 3 when absent: bit 1 draws visible edges, bit 2 hidden edges, bit
            // 4 the region. With VIS 5, for example, the visible edges and the region are drawn
            // but not the hidden edges.
            bool isObj      = ((vis & 1) > 0);
            bool isObjHid   = ((vis & 2) > 0);
            bool isRegion   = ((vis & 4) > 0);


            //--------------------------------------------------------------------------------
            // REGION
            if (isRegion == true)
            {
                // A missing REGION entry leaves an empty array, so the loop draws nothing.
                Cpl_Net.Vertex2Array region = new Cpl_Net.Vertex2Array();
                data.get ("REGION", ref region);
                // Each loop is projected with the view matrix along its third axis, with 0.1
                // passed as the last argument, and drawn with flag and a new Color.
                for (int i = 0; i < region.len(); ++ i) gdx.imageVl (dim, flag, Cpl_Net.Main.gVlProjeMtx1 (region.getVertexArray(i), mtxView, mtxView.axis (2), 0.1), new Cpl_Net.Color());
            }


            //--------------------------------------------------------------------------------
            // grModParamObj
            Cpl_Net.Solid slx = new Cpl_Net.Solid();
            // The drawing stops here when the region, height or taper rules out an extrusion; the
            // origin and region drawn above stay.
            if (this.cpl_extr_solid (ref slx, data) == false) return false;

            
            //--------------------------------------------------------------------------------
            // PART
            slx.solid();

            Cpl_Net.Vertex2ArrayEx vlPart = new Cpl_Net.Vertex2ArrayEx(), vlPartHid = new Cpl_Net.Vertex2ArrayEx();
            // Projection splits the solid into visible edges (vlPart) and hidden edges
            // (vlPartHid); a failed projection returns false with nothing of the solid drawn.
            if (slx.project(mtxView, true, ref vlPart, ref vlPartHid) == false) return false;


            // Visible edges take their layer from "PART_SOLID", or from PROP entry 8 when that is
            // missing, and keep "0" when both are missing.
            if (isObj == true)
            {
                string layer = "0";
                Cpl_Net.Color
                    color = new Cpl_Net.Color ();
		        // This fallback only runs when the "PART_SOLID" read fails.
		        if (data.get ("PART_SOLID", ref layer) == false) data.get(new dynamic[]{"PROP", 8}, ref layer);
                int colorIndex = 0;
                // A PROP 62 index of 256, or no index at all, takes the colour of the layer; any
                // other index is used directly as the colour index.
                if (data.get(new dynamic[] { "PROP", 62 }, ref colorIndex) == true) 
			            { if (colorIndex == 256) Cpl_Net.Main.layerColor (ref color, layer); else color.setColorIndex (colorIndex); }
			            else Cpl_Net.Main.layerColor (ref color, layer);

                // lineType stays null, meaning no pattern is passed, when the layer has no
                // properties.
                double[] lineType = null;
                Cpl_Net.LayerProp lp = new Cpl_Net.LayerProp();
                // The line-type pattern is looked up by the layer's line-type name only when the
                // layer properties were found.
                if (Cpl_Net.Main.layerPropGet (layer, ref lp)) Cpl_Net.Main.lineTypeGet (lp.lineType (), ref lineType);

                // Visible edges are drawn with flag 0, not the flag used for the origin and
                // region.
                for (int i = 0; i < vlPart.len(); ++ i) gdx.imageVl (dim, 0, vlPart.getVertexArrayEx(i).getVl(), color, null, lineType);
            }


            if (isObjHid == true)
            {
                string layer = "0";
                Cpl_Net.Color color = null;
                // Hidden edges get a layer colour only when "PART_HID" names a non-empty layer;
                // otherwise color stays null and the other branch below draws them.
                if (data.get ("PART_HID", ref layer) == true && layer.Length > 0) { color = new Cpl_Net.Color(); Cpl_Net.Main.layerColor (ref color, layer); }

                double[] lineType = null;
                Cpl_Net.LayerProp lp = new Cpl_Net.LayerProp();
                if (Cpl_Net.Main.layerPropGet (layer, ref lp)) Cpl_Net.Main.lineTypeGet (lp.lineType (), ref lineType);

                // With a layer colour, hidden edges are drawn like visible ones with flag 0.
                if (color != null) { for (int i = 0; i < vlPartHid.len(); ++i) gdx.imageVl (dim, 0, vlPartHid.getVertexArrayEx(i).getVl(), color, null, lineType); }
                else               { flag = 1280; for (int i = 0; i < vlPartHid.len(); ++ i) gdx.imageVl (dim, flag, vlPartHid.getVertexArrayEx(i).getVl(), color, null, lineType); }
            }
            
            // Reached only after the solid was built and projected, whatever the VIS bits chose to
            // draw.
            return true;
        }
        /// <summary>
        /// Builds the solid from DATA's REGION, HEIGHT and TAPER and returns what extrude reports,
        /// or false when the inputs rule it out.
        /// </summary>
        private bool cpl_extr_solid(
            ref Cpl_Net.Solid slx,
            Cpl_Net.DataItem data
        )
        {
            // A null DATA or one that is not a directory gives false without touching slx.
            if (data == null || data.isDir() == false) return false;

            Cpl_Net.Vertex2Array region      = new Cpl_Net.Vertex2Array();
            double               height      = 0.0, taper       = 0.0;

            // Missing entries leave an empty region and zero height and taper.
            data.get("REGION", ref region);
            data.get("HEIGHT", ref height);
            data.get("TAPER", ref taper);


            bool ret = false;
            // Needs a non-empty region, a non-zero height and a taper strictly between -π/2 and
            // π/2; a taper of exactly π/2 or a height of 0 gives false without calling extrude. A
            // negative height is passed on as is.
            if (region.len() > 0 && height != 0.0 && -Math.PI / 2.0 < taper && taper < Math.PI / 2.0) ret = slx.extrude(region, height, taper);

            // False both when the inputs were rejected and when extrude itself failed; the caller
            // does not tell them apart.
            return ret;
        }
		#endregion		
        #region DIALOG Ereignisse

        //--------------------------------------------------------------------------------

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Resets MODE to "MAIN", so the next DlgInit opens the main tab even if the dialog was
            // closed on the admin tab.
            dynamic[] args = { "*EXTR*", "MODE" }; Cpl_Net.Main.cfgSet(args, "MAIN");
        }

        /// <summary>
        /// Cancel also resets MODE, so the start tab does not depend on how the dialog was closed.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            dynamic[] args = { "*EXTR*", "MODE" }; Cpl_Net.Main.cfgSet(args, "MAIN");
        }

        //--------------------------------------------------------------------------------

        #endregion
        #region Vom Windows Form-Designer generierter Code

        /// ==============================================================
        protected override void Dispose (bool disposing)
        {
            // Releases the designer components, if any, before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose (disposing);
        }
        /// <summary>
        /// Designer layout: creates every control, suspends layout while sizes, texts and events
        /// are set, fixes the z-order, and resumes layout at the end. The captions set here are
        /// replaced by setRscMAP, and the "a", "b" and "c" texts are replaced when the main page
        /// loads.
        /// </summary>
        private void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtrDlg));
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_main = new System.Windows.Forms.TabPage();
            this.gb_geo = new System.Windows.Forms.GroupBox();
            this.lbl_area = new System.Windows.Forms.Label();
            this.lbl_volume = new System.Windows.Forms.Label();
            this.lbl_region = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.lbl_taper = new System.Windows.Forms.Label();
            this.tb_taper = new SolriNia.Controls.cplTextBox();
            this.lbl_height = new System.Windows.Forms.Label();
            this.tb_height = new SolriNia.Controls.cplTextBox();
            this.gb_prop = new System.Windows.Forms.GroupBox();
            this.lbl_mat = new System.Windows.Forms.Label();
            this.btn_mat_select = new System.Windows.Forms.Button();
            this.tb_label = new SolriNia.Controls.CplLabelTextBox();
            this.tb_order = new SolriNia.Controls.cplTextBox();
            this.lbl_order = new System.Windows.Forms.Label();
            this.btn_label_edit = new System.Windows.Forms.Button();
            this.cb_country = new SolriNia.Controls.CplCountryComboBox();
            this.lbl_label = new System.Windows.Forms.Label();
            this.tab_admin = new System.Windows.Forms.TabPage();
            this.gb_prop2 = new System.Windows.Forms.GroupBox();
            this.lbl_name = new SolriNia.Controls.CplNameLabel();
            this.lbl_folder = new System.Windows.Forms.Label();
            this.lbl_order2 = new System.Windows.Forms.Label();
            this.lbl_label2 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lbl100 = new System.Windows.Forms.Label();
            this.lbl_prodsys = new SolriNia.Controls.CplProdSysLabel();
            this.btn_object = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_restore = new System.Windows.Forms.Button();
            this.btn_E = new System.Windows.Forms.RadioButton();
            this.btn_S = new System.Windows.Forms.RadioButton();
            this.btn_N = new System.Windows.Forms.RadioButton();
            this.btn_SW = new System.Windows.Forms.RadioButton();
            this.btn_W = new System.Windows.Forms.RadioButton();
            this.btn_0 = new System.Windows.Forms.RadioButton();
            this.btn_hatch = new SolriNia.Controls.CplHatchButton();
            this.btn_txtgen = new SolriNia.Controls.CplTxtgenButton();
            this.btn_layer = new SolriNia.Controls.CplLayerButton();
            this.btn_NW = new System.Windows.Forms.RadioButton();
            this.btn_NE = new System.Windows.Forms.RadioButton();
            this.btn_SE = new System.Windows.Forms.RadioButton();
            this.displayImage1 = new SolriNia.Controls.CplDisplayImage();
            // panel4 is used here without being created in this method; it is adjusted, ordered
            // and resumed like the other containers.
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_main.SuspendLayout();
            this.gb_geo.SuspendLayout();
            this.gb_prop.SuspendLayout();
            this.tab_admin.SuspendLayout();
            this.gb_prop2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).BeginInit();
            // Layout is suspended for the form and each container until all child properties are
            // set, then resumed in the block at the end.
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(655, 534);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // Page order fixes the indexes: tab_main is 0 and tab_admin is 1, which is what the
            // tab_change branch relies on.
            this.TabCtrl.Controls.Add(this.tab_main);
            this.TabCtrl.Controls.Add(this.tab_admin);
            this.TabCtrl.Location = new System.Drawing.Point(519, 8);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(366, 518);
            this.TabCtrl.TabIndex = 1;
            // Wires the tab change to the dispatcher; this event also fires when SelectedIndex is
            // set in code.
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tab_main
            // 
            this.tab_main.Controls.Add(this.gb_geo);
            this.tab_main.Controls.Add(this.gb_prop);
            this.tab_main.Location = new System.Drawing.Point(4, 22);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new System.Windows.Forms.Padding(3);
            this.tab_main.Size = new System.Drawing.Size(358, 492);
            this.tab_main.TabIndex = 0;
            this.tab_main.Text = "Eigenschaften";
            this.tab_main.UseVisualStyleBackColor = true;
            // 
            // gb_geo
            // 
            this.gb_geo.Controls.Add(this.lbl_area);
            this.gb_geo.Controls.Add(this.lbl_volume);
            this.gb_geo.Controls.Add(this.lbl_region);
            this.gb_geo.Controls.Add(this.lbl3);
            this.gb_geo.Controls.Add(this.lbl2);
            this.gb_geo.Controls.Add(this.lbl1);
            this.gb_geo.Controls.Add(this.lbl_taper);
            this.gb_geo.Controls.Add(this.tb_taper);
            this.gb_geo.Controls.Add(this.lbl_height);
            this.gb_geo.Controls.Add(this.tb_height);
            this.gb_geo.Location = new System.Drawing.Point(17, 170);
            this.gb_geo.Name = "gb_geo";
            this.gb_geo.Size = new System.Drawing.Size(322, 153);
            this.gb_geo.TabIndex = 1;
            this.gb_geo.TabStop = false;
            this.gb_geo.Text = "Geometrie";
            // 
            // lbl_area
            // 
            this.lbl_area.Location = new System.Drawing.Point(127, 124);
            this.lbl_area.Name = "lbl_area";
            this.lbl_area.Size = new System.Drawing.Size(81, 13);
            this.lbl_area.TabIndex = 9;
            // Tag is set to a string resource on most captions and buttons; the text itself comes
            // from the resource maps.
            this.lbl_area.Tag = global::SolriNia.Properties.Resources.String1;
            // Placeholder, overwritten with the surface value or "-" on each main-page load.
            this.lbl_area.Text = "c";
            this.lbl_area.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_volume
            // 
            this.lbl_volume.Location = new System.Drawing.Point(127, 98);
            this.lbl_volume.Name = "lbl_volume";
            this.lbl_volume.Size = new System.Drawing.Size(81, 13);
            this.lbl_volume.TabIndex = 7;
            this.lbl_volume.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_volume.Text = "b";
            this.lbl_volume.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_region
            // 
            this.lbl_region.Location = new System.Drawing.Point(127, 72);
            this.lbl_region.Name = "lbl_region";
            this.lbl_region.Size = new System.Drawing.Size(81, 13);
            this.lbl_region.TabIndex = 5;
            this.lbl_region.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_region.Text = "a";
            this.lbl_region.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(13, 124);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(59, 13);
            this.lbl3.TabIndex = 8;
            this.lbl3.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl3.Text = "Oberfläche";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(13, 98);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(48, 13);
            this.lbl2.TabIndex = 6;
            this.lbl2.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl2.Text = "Volumen";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(13, 72);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(65, 13);
            this.lbl1.TabIndex = 4;
            this.lbl1.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl1.Text = "Grundfläche";
            // 
            // lbl_taper
            // 
            this.lbl_taper.AutoSize = true;
            this.lbl_taper.Location = new System.Drawing.Point(13, 47);
            this.lbl_taper.Name = "lbl_taper";
            this.lbl_taper.Size = new System.Drawing.Size(96, 13);
            this.lbl_taper.TabIndex = 2;
            this.lbl_taper.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_taper.Text = "Verjüngungswinkel";
            // 
            // tb_taper
            // 
            this.tb_taper.Location = new System.Drawing.Point(127, 44);
            this.tb_taper.Name = "tb_taper";
            this.tb_taper.Size = new System.Drawing.Size(81, 20);
            this.tb_taper.TabIndex = 3;
            this.tb_taper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_taper.Validating += new System.ComponentModel.CancelEventHandler(this.tb_taper_Validating);
            // 
            // lbl_height
            // 
            this.lbl_height.AutoSize = true;
            this.lbl_height.Location = new System.Drawing.Point(13, 21);
            this.lbl_height.Name = "lbl_height";
            this.lbl_height.Size = new System.Drawing.Size(33, 13);
            this.lbl_height.TabIndex = 0;
            this.lbl_height.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_height.Text = "Höhe";
            // 
            // tb_height
            // 
            this.tb_height.Location = new System.Drawing.Point(127, 19);
            this.tb_height.Name = "tb_height";
            this.tb_height.Size = new System.Drawing.Size(81, 20);
            this.tb_height.TabIndex = 1;
            this.tb_height.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_height.Validating += new System.ComponentModel.CancelEventHandler(this.tb_height_Validating);
            // 
            // gb_prop
            // 
            this.gb_prop.Controls.Add(this.lbl_mat);
            this.gb_prop.Controls.Add(this.btn_mat_select);
            this.gb_prop.Controls.Add(this.tb_label);
            this.gb_prop.Controls.Add(this.tb_order);
            this.gb_prop.Controls.Add(this.lbl_order);
            this.gb_prop.Controls.Add(this.btn_label_edit);
            this.gb_prop.Controls.Add(this.cb_country);
            this.gb_prop.Controls.Add(this.lbl_label);
            this.gb_prop.Location = new System.Drawing.Point(17, 15);
            this.gb_prop.Name = "gb_prop";
            this.gb_prop.Size = new System.Drawing.Size(322, 149);
            this.gb_prop.TabIndex = 0;
            this.gb_prop.TabStop = false;
            this.gb_prop.Tag = global::SolriNia.Properties.Resources.String1;
            this.gb_prop.Text = "Eigenschaften";
            // 
            // lbl_mat
            // 
            this.lbl_mat.AutoSize = true;
            this.lbl_mat.Location = new System.Drawing.Point(122, 119);
            this.lbl_mat.Name = "lbl_mat";
            this.lbl_mat.Size = new System.Drawing.Size(24, 13);
            this.lbl_mat.TabIndex = 7;
            this.lbl_mat.Text = "mat";
            // 
            // btn_mat_select
            // 
            this.btn_mat_select.Location = new System.Drawing.Point(12, 114);
            this.btn_mat_select.Name = "btn_mat_select";
            this.btn_mat_select.Size = new System.Drawing.Size(100, 23);
            this.btn_mat_select.TabIndex = 6;
            this.btn_mat_select.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_mat_select.Text = "Material...";
            this.btn_mat_select.UseVisualStyleBackColor = true;
            this.btn_mat_select.Click += new System.EventHandler(this.btn_mat_select_Click);
            // 
            // tb_label
            // 
            this.tb_label.Location = new System.Drawing.Point(98, 52);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new System.Drawing.Size(214, 20);
            this.tb_label.TabIndex = 3;
            this.tb_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_label_Validating);
            // 
            // tb_order
            // 
            this.tb_order.Location = new System.Drawing.Point(98, 78);
            this.tb_order.Name = "tb_order";
            this.tb_order.Size = new System.Drawing.Size(214, 20);
            this.tb_order.TabIndex = 5;
            this.tb_order.Validating += new System.ComponentModel.CancelEventHandler(this.tb_order_Validating);
            // 
            // lbl_order
            // 
            this.lbl_order.AutoSize = true;
            this.lbl_order.Location = new System.Drawing.Point(13, 81);
            this.lbl_order.Name = "lbl_order";
            this.lbl_order.Size = new System.Drawing.Size(36, 13);
            this.lbl_order.TabIndex = 4;
            this.lbl_order.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_order.Text = "Artikel";
            // 
            // btn_label_edit
            // 
            this.btn_label_edit.Location = new System.Drawing.Point(276, 21);
            this.btn_label_edit.Name = "btn_label_edit";
            this.btn_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_label_edit.TabIndex = 2;
            this.btn_label_edit.Text = "...";
            this.btn_label_edit.UseVisualStyleBackColor = true;
            this.btn_label_edit.Click += new System.EventHandler(this.btn_label_edit_Click);
            // 
            // cb_country
            // 
            this.cb_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_country.FormattingEnabled = true;
            this.cb_country.Location = new System.Drawing.Point(98, 23);
            this.cb_country.Name = "cb_country";
            this.cb_country.Size = new System.Drawing.Size(172, 21);
            this.cb_country.TabIndex = 1;
            this.cb_country.SelectedIndexChanged += new System.EventHandler(this.cb_country_SelectedIndexChanged);
            // 
            // lbl_label
            // 
            this.lbl_label.AutoSize = true;
            this.lbl_label.Location = new System.Drawing.Point(13, 26);
            this.lbl_label.Name = "lbl_label";
            this.lbl_label.Size = new System.Drawing.Size(69, 13);
            this.lbl_label.TabIndex = 0;
            this.lbl_label.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_label.Text = "Bezeichnung";
            // 
            // tab_admin
            // 
            this.tab_admin.Controls.Add(this.gb_prop2);
            this.tab_admin.Controls.Add(this.btn_object);
            this.tab_admin.Controls.Add(this.btn_save);
            this.tab_admin.Controls.Add(this.btn_restore);
            this.tab_admin.Location = new System.Drawing.Point(4, 22);
            this.tab_admin.Name = "tab_admin";
            this.tab_admin.Padding = new System.Windows.Forms.Padding(3);
            this.tab_admin.Size = new System.Drawing.Size(358, 492);
            this.tab_admin.TabIndex = 1;
            this.tab_admin.Text = "Verwaltung";
            this.tab_admin.UseVisualStyleBackColor = true;
            // 
            // gb_prop2
            // 
            this.gb_prop2.Controls.Add(this.lbl_name);
            this.gb_prop2.Controls.Add(this.lbl_folder);
            this.gb_prop2.Controls.Add(this.lbl_order2);
            this.gb_prop2.Controls.Add(this.lbl_label2);
            this.gb_prop2.Controls.Add(this.lbl5);
            this.gb_prop2.Controls.Add(this.lbl4);
            this.gb_prop2.Controls.Add(this.lbl100);
            this.gb_prop2.Controls.Add(this.lbl_prodsys);
            this.gb_prop2.Location = new System.Drawing.Point(14, 14);
            this.gb_prop2.Name = "gb_prop2";
            this.gb_prop2.Size = new System.Drawing.Size(326, 139);
            this.gb_prop2.TabIndex = 8;
            this.gb_prop2.TabStop = false;
            this.gb_prop2.Tag = global::SolriNia.Properties.Resources.String1;
            this.gb_prop2.Text = "Eigenschaften";
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new System.Drawing.Point(125, 32);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(43, 13);
            this.lbl_name.TabIndex = 7;
            this.lbl_name.Text = "prodsys";
            // 
            // lbl_folder
            // 
            this.lbl_folder.AutoSize = true;
            this.lbl_folder.Location = new System.Drawing.Point(12, 58);
            this.lbl_folder.Name = "lbl_folder";
            this.lbl_folder.Size = new System.Drawing.Size(39, 13);
            this.lbl_folder.TabIndex = 6;
            this.lbl_folder.Text = "Ordner";
            // 
            // lbl_order2
            // 
            this.lbl_order2.AutoSize = true;
            this.lbl_order2.Location = new System.Drawing.Point(125, 112);
            this.lbl_order2.Name = "lbl_order2";
            this.lbl_order2.Size = new System.Drawing.Size(13, 13);
            this.lbl_order2.TabIndex = 3;
            this.lbl_order2.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_order2.Text = "b";
            // 
            // lbl_label2
            // 
            this.lbl_label2.AutoSize = true;
            this.lbl_label2.Location = new System.Drawing.Point(125, 86);
            this.lbl_label2.Name = "lbl_label2";
            this.lbl_label2.Size = new System.Drawing.Size(13, 13);
            this.lbl_label2.TabIndex = 1;
            this.lbl_label2.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl_label2.Text = "a";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(12, 112);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(36, 13);
            this.lbl5.TabIndex = 2;
            this.lbl5.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl5.Text = "Artikel";
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(12, 86);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(69, 13);
            this.lbl4.TabIndex = 0;
            this.lbl4.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl4.Text = "Bezeichnung";
            // 
            // lbl100
            // 
            this.lbl100.AutoSize = true;
            this.lbl100.Location = new System.Drawing.Point(12, 32);
            this.lbl100.Name = "lbl100";
            this.lbl100.Size = new System.Drawing.Size(35, 13);
            this.lbl100.TabIndex = 0;
            this.lbl100.Tag = global::SolriNia.Properties.Resources.String1;
            this.lbl100.Text = "Name";
            // 
            // lbl_prodsys
            // 
            this.lbl_prodsys.AutoSize = true;
            this.lbl_prodsys.Location = new System.Drawing.Point(125, 58);
            this.lbl_prodsys.Name = "lbl_prodsys";
            this.lbl_prodsys.Size = new System.Drawing.Size(43, 13);
            this.lbl_prodsys.TabIndex = 5;
            this.lbl_prodsys.Text = "prodsys";
            // 
            // btn_object
            // 
            this.btn_object.Location = new System.Drawing.Point(235, 307);
            this.btn_object.Name = "btn_object";
            this.btn_object.Size = new System.Drawing.Size(105, 23);
            this.btn_object.TabIndex = 7;
            this.btn_object.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_object.Text = "Objekt";
            this.btn_object.UseVisualStyleBackColor = true;
            this.btn_object.Click += new System.EventHandler(this.btn_object_Click);
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(235, 278);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(105, 23);
            this.btn_save.TabIndex = 3;
            this.btn_save.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_save.Text = "Speichern";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_restore
            // 
            this.btn_restore.Location = new System.Drawing.Point(235, 249);
            this.btn_restore.Name = "btn_restore";
            this.btn_restore.Size = new System.Drawing.Size(105, 23);
            this.btn_restore.TabIndex = 2;
            this.btn_restore.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_restore.Text = "Holen";
            this.btn_restore.UseVisualStyleBackColor = true;
            this.btn_restore.Click += new System.EventHandler(this.btn_restore_Click);
            // 
            // btn_E
            // 
            this.btn_E.Appearance = System.Windows.Forms.Appearance.Button;
            // Each view button shows an image instead of text and, with Appearance.Button, looks
            // like a push button while still acting as a radio button.
            this.btn_E.BackgroundImage = global::SolriNia.Properties.Resources.right_b_2d;
            this.btn_E.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_E.Location = new System.Drawing.Point(10, 94);
            this.btn_E.Margin = new System.Windows.Forms.Padding(1);
            this.btn_E.Name = "btn_E";
            this.btn_E.Size = new System.Drawing.Size(40, 40);
            this.btn_E.TabIndex = 4;
            this.btn_E.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_E.UseVisualStyleBackColor = true;
            this.btn_E.CheckedChanged += new System.EventHandler(this.btn_E_CheckedChanged);
            // 
            // btn_S
            // 
            this.btn_S.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_S.BackgroundImage = global::SolriNia.Properties.Resources.front_b_2d;
            this.btn_S.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_S.Location = new System.Drawing.Point(10, 136);
            this.btn_S.Margin = new System.Windows.Forms.Padding(1);
            this.btn_S.Name = "btn_S";
            this.btn_S.Size = new System.Drawing.Size(40, 40);
            this.btn_S.TabIndex = 5;
            this.btn_S.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_S.UseVisualStyleBackColor = true;
            this.btn_S.CheckedChanged += new System.EventHandler(this.btn_S_CheckedChanged);
            // 
            // btn_N
            // 
            this.btn_N.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_N.BackgroundImage = global::SolriNia.Properties.Resources.back_b_2d;
            this.btn_N.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_N.Location = new System.Drawing.Point(10, 178);
            this.btn_N.Margin = new System.Windows.Forms.Padding(1);
            this.btn_N.Name = "btn_N";
            this.btn_N.Size = new System.Drawing.Size(40, 40);
            this.btn_N.TabIndex = 6;
            this.btn_N.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_N.UseVisualStyleBackColor = true;
            this.btn_N.CheckedChanged += new System.EventHandler(this.btn_N_CheckedChanged);
            // 
            // btn_SW
            // 
            this.btn_SW.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_SW.BackgroundImage = global::SolriNia.Properties.Resources.iso_sw_b_3d;
            this.btn_SW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_SW.Location = new System.Drawing.Point(10, 220);
            this.btn_SW.Margin = new System.Windows.Forms.Padding(1);
            this.btn_SW.Name = "btn_SW";
            this.btn_SW.Size = new System.Drawing.Size(40, 40);
            this.btn_SW.TabIndex = 7;
            this.btn_SW.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_SW.UseVisualStyleBackColor = true;
            this.btn_SW.CheckedChanged += new System.EventHandler(this.btn_SW_CheckedChanged);
            // 
            // btn_W
            // 
            this.btn_W.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_W.BackgroundImage = global::SolriNia.Properties.Resources.left_b_2d;
            this.btn_W.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_W.Location = new System.Drawing.Point(10, 52);
            this.btn_W.Margin = new System.Windows.Forms.Padding(1);
            this.btn_W.Name = "btn_W";
            this.btn_W.Size = new System.Drawing.Size(40, 40);
            this.btn_W.TabIndex = 3;
            this.btn_W.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_W.UseVisualStyleBackColor = true;
            this.btn_W.CheckedChanged += new System.EventHandler(this.btn_W_CheckedChanged);
            // 
            // btn_0
            // 
            this.btn_0.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_0.BackgroundImage = global::SolriNia.Properties.Resources.top_b_2d;
            this.btn_0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_0.Location = new System.Drawing.Point(10, 10);
            this.btn_0.Margin = new System.Windows.Forms.Padding(1);
            this.btn_0.Name = "btn_0";
            this.btn_0.Size = new System.Drawing.Size(40, 40);
            this.btn_0.TabIndex = 2;
            this.btn_0.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_0.UseVisualStyleBackColor = true;
            this.btn_0.CheckedChanged += new System.EventHandler(this.btn_0_CheckedChanged);
            // 
            // btn_hatch
            // 
            this.btn_hatch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_hatch.Image = global::SolriNia.Properties.Resources.hatch_settings;
            this.btn_hatch.Location = new System.Drawing.Point(10, 444);
            this.btn_hatch.Margin = new System.Windows.Forms.Padding(1);
            this.btn_hatch.Name = "btn_hatch";
            this.btn_hatch.Size = new System.Drawing.Size(40, 40);
            this.btn_hatch.TabIndex = 12;
            this.btn_hatch.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_hatch.UseVisualStyleBackColor = true;
            this.btn_hatch.Click += new System.EventHandler(this.btn_hatch_Click);
            // 
            // btn_txtgen
            // 
            this.btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_txtgen.Image = global::SolriNia.Properties.Resources.label_settings;
            this.btn_txtgen.Location = new System.Drawing.Point(10, 486);
            this.btn_txtgen.Margin = new System.Windows.Forms.Padding(1);
            this.btn_txtgen.Name = "btn_txtgen";
            this.btn_txtgen.Size = new System.Drawing.Size(40, 40);
            this.btn_txtgen.TabIndex = 13;
            this.btn_txtgen.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_txtgen.UseVisualStyleBackColor = true;
            this.btn_txtgen.Click += new System.EventHandler(this.btn_txtgen_Click);
            // 
            // btn_layer
            // 
            this.btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_layer.Image = global::SolriNia.Properties.Resources.layer_settings;
            this.btn_layer.Location = new System.Drawing.Point(10, 402);
            this.btn_layer.Margin = new System.Windows.Forms.Padding(1);
            this.btn_layer.Name = "btn_layer";
            this.btn_layer.Size = new System.Drawing.Size(40, 40);
            this.btn_layer.TabIndex = 11;
            this.btn_layer.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_layer.UseVisualStyleBackColor = true;
            this.btn_layer.Click += new System.EventHandler(this.btn_layer_Click);
            // 
            // btn_NW
            // 
            this.btn_NW.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_NW.BackgroundImage = global::SolriNia.Properties.Resources.iso_nw_b_3d;
            this.btn_NW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_NW.Location = new System.Drawing.Point(10, 346);
            this.btn_NW.Margin = new System.Windows.Forms.Padding(1);
            this.btn_NW.Name = "btn_NW";
            this.btn_NW.Size = new System.Drawing.Size(40, 40);
            this.btn_NW.TabIndex = 10;
            this.btn_NW.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_NW.UseVisualStyleBackColor = true;
            this.btn_NW.CheckedChanged += new System.EventHandler(this.btn_NW_CheckedChanged);
            // 
            // btn_NE
            // 
            this.btn_NE.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_NE.BackgroundImage = global::SolriNia.Properties.Resources.iso_ne_b_3d;
            this.btn_NE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_NE.Location = new System.Drawing.Point(10, 304);
            this.btn_NE.Margin = new System.Windows.Forms.Padding(1);
            this.btn_NE.Name = "btn_NE";
            this.btn_NE.Size = new System.Drawing.Size(40, 40);
            this.btn_NE.TabIndex = 9;
            this.btn_NE.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_NE.UseVisualStyleBackColor = true;
            this.btn_NE.CheckedChanged += new System.EventHandler(this.btn_NE_CheckedChanged);
            // 
            // btn_SE
            // 
            this.btn_SE.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_SE.BackgroundImage = global::SolriNia.Properties.Resources.iso_es_b_3d;
            this.btn_SE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_SE.Location = new System.Drawing.Point(10, 262);
            this.btn_SE.Margin = new System.Windows.Forms.Padding(1);
            this.btn_SE.Name = "btn_SE";
            this.btn_SE.Size = new System.Drawing.Size(40, 40);
            this.btn_SE.TabIndex = 8;
            this.btn_SE.Tag = global::SolriNia.Properties.Resources.String1;
            this.btn_SE.UseVisualStyleBackColor = true;
            this.btn_SE.CheckedChanged += new System.EventHandler(this.btn_SE_CheckedChanged);
            // 
            // displayImage1
            // 
            this.displayImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.displayImage1.BackColor = System.Drawing.SystemColors.Control;
            this.displayImage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.displayImage1.Location = new System.Drawing.Point(54, 12);
            this.displayImage1.Name = "displayImage1";
            this.displayImage1.Size = new System.Drawing.Size(459, 514);
            this.displayImage1.TabIndex = 27;
            this.displayImage1.TabStop = false;
            // 
            // ExtrDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 566);
            // Every view button, the three tool buttons, the tab control and the preview are added
            // straight to the form, which is what lets IndexOfKey in ath_extr_defaults0 find the
            // view buttons by name.
            this.Controls.Add(this.displayImage1);
            this.Controls.Add(this.btn_SE);
            this.Controls.Add(this.btn_NE);
            this.Controls.Add(this.btn_NW);
            this.Controls.Add(this.btn_hatch);
            this.Controls.Add(this.btn_txtgen);
            this.Controls.Add(this.btn_layer);
            this.Controls.Add(this.btn_SW);
            this.Controls.Add(this.btn_E);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.btn_S);
            this.Controls.Add(this.btn_N);
            this.Controls.Add(this.btn_W);
            this.Controls.Add(this.btn_0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(892, 566);
            this.Name = "AthExtrDlg";
            this.Text = "ATHENA Extrusion";
            // Each SetChildIndex call moves its control to index 0, the front, so the last call
            // wins: panel4 ends up frontmost and displayImage1 directly behind it.
            this.Controls.SetChildIndex (this.btn_0, 0);
            this.Controls.SetChildIndex (this.btn_W, 0);
            this.Controls.SetChildIndex (this.btn_N, 0);
            this.Controls.SetChildIndex (this.btn_S, 0);
            this.Controls.SetChildIndex (this.TabCtrl, 0);
            this.Controls.SetChildIndex (this.btn_E, 0);
            this.Controls.SetChildIndex (this.btn_SW, 0);
            this.Controls.SetChildIndex (this.btn_layer, 0);
            this.Controls.SetChildIndex (this.btn_txtgen, 0);
            this.Controls.SetChildIndex (this.btn_hatch, 0);
            this.Controls.SetChildIndex (this.btn_NW, 0);
            this.Controls.SetChildIndex (this.btn_NE, 0);
            this.Controls.SetChildIndex (this.btn_SE, 0);
            this.Controls.SetChildIndex (this.displayImage1, 0);
            // panel4 is moved to the front last, so nothing added to the form covers it.
            this.Controls.SetChildIndex (this.panel4, 0);
            // Each container resumes without forcing layout; the group boxes with auto-size labels
            // then lay out once through PerformLayout.
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.tab_main.ResumeLayout(false);
            this.gb_geo.ResumeLayout(false);
            this.gb_geo.PerformLayout();
            this.gb_prop.ResumeLayout(false);
            this.gb_prop.PerformLayout();
            this.tab_admin.ResumeLayout(false);
            this.gb_prop2.ResumeLayout(false);
            this.gb_prop2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

	}
}
