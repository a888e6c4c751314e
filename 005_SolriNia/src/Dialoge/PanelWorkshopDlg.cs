/*
 * Runs a WinForms settings dialog for panel extraction and keeps every choice in the configuration
 * tree under *PANEL_EXT*, with *BGLA*, *DIM_BGLA*, *LDR* and DIM_MODE used for labeling and
 * dimensioning. Control events pass a short key string to one of four action methods. Each action
 * writes the matching entry and then calls a defaults method, which reads the tree back and
 * repaints the controls. While they repaint, the defaults methods set m_defaults_is_running, so
 * the change events they cause return early. DlgInit must run first: it registers resources, lays
 * out the order lists depending on whether a BUILD entry exists, and does the first repaint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Dialog class whose lasting state lives in the configuration tree; its own field is only the
    /// list selection guard below. There are three collapsible sections, stacked in
    /// athFlowLayoutForPopup1: athModalPopup_Check1 for dimensioning, athModalPopup_Check2 for
    /// labeling and athModalPopup1 for the workshop drawing.
    /// </summary>
    public class PanelWorkshopDlg : CplForm
    {
        /// <summary>
        /// Set by ath_panel_workshop_defaults while it calls SetSelected on the list boxes. This
        /// makes lb_bt_lst_SelectedIndexChanged ignore those programmatic selections, so ACT_ORDER
        /// is not rewritten from a half-restored selection.
        /// </summary>
        private bool m_action_is_running;

        /// <summary>
        /// Only builds the designer controls and marks the form initialised. All setup that depends
        /// on configuration happens later, in DlgInit.
        /// </summary>
        public PanelWorkshopDlg()
        {
            InitializeComponent();
            this.m_isInitialized = true;
        }

        /// <summary>
        /// Sets up the dialog from configuration, and the order of steps matters. Resource and help
        /// maps are filled before the layout switch. ath_panel_workshop_defaults runs before any
        /// section-specific defaults. The closing MODE switch then refreshes only the section that
        /// MODE marks as open. DRAWING and any unknown or empty MODE add nothing here; the drawing
        /// section is filled inside ath_panel_workshop_defaults when its group box is visible.
        /// </summary>
        public override void DlgInit()
        {
            this.setFormText("ATH_DCL_ST3D_218", "Auszug Füllung");

            // Hilfethema

            this.m_helpTopic = "ATH_ST3D_PANEL_EXT";

            // Unique id fuer bar_work
            // wird fuer die lokale ini-Datei benutzt, 
            // also wird nicht geloescht !

            this.m_bez = "PANEL_WORKSHOP";

            // Control-Resourcen aktualisieren

            this.setRscMAP();
            this.setHelpMAP();

            // Filter für Edit-Control "prefix"

            cplEditProp ep_prefix = new cplEditProp();
            // The prefix box accepts a string with no extra flags. On validation it is also
            // cleaned through strName in the drawing action.
            ep_prefix.type = cplTextBox.type.kString;
            ep_prefix.flag = 0;
            this.tb_prefix.setEditFlags(ep_prefix);

            Cpl_Net.Ename build = new Cpl_Net.Ename();
            // The boolean result of the ref overload is used as "a BUILD entry exists". Without it
            // there is nothing to tag or position. The tagging radios and the right-hand list are
            // hidden, and the order list moves up and widens to 392 pixels instead of 239. It also
            // stays disabled until a repaint with BUILD enables it.
            if (!Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "BUILD" }, ref build))
            {
                this.tagging_radio.Visible = position_radio.Visible = false;
                this.lb_bt_lst.Location = new System.Drawing.Point(12, 16);
                this.lb_bt_lst.Size = new System.Drawing.Size(392, 147);
                this.lb_bt_lst.Enabled = false;
                this.lbl_tag_pos.Visible = false;
                this.lb_tag_pos.Visible = false;
                this.error_pb.Visible = false;
                this.lbl_parts.Location = new System.Drawing.Point(11, 183);
                this.lbl_parts.Visible = true;
            }
            else
            {
                // With a BUILD entry, both lists sit side by side at height 134. lb_tag_pos takes
                // its Y from lb_bt_lst, so both start on the same row.
                this.tagging_radio.Visible = position_radio.Visible = true;
                this.lb_bt_lst.Location = new System.Drawing.Point(12, 42);
                this.lb_bt_lst.Size = new System.Drawing.Size(239, 134);
                this.lbl_tag_pos.Visible = true;
                this.lb_tag_pos.Visible = true;
                this.lb_tag_pos.Location = new System.Drawing.Point(lb_tag_pos.Location.X,lb_bt_lst.Location.Y);
                this.lb_tag_pos.Height = 134;
                this.error_pb.Visible = true;
                this.lbl_parts.Location = new System.Drawing.Point(32, 183);
            }

            // First full repaint from configuration. Besides filling the lists, it may write
            // repaired values back, such as TAGGING_MODE, ACT_ORDER, the ACT_<mode> selection and
            // TARGET.
            ath_panel_workshop_defaults();

            // MODE names the section that is open. For LABEL, ath_panel_workshop_label_defaults
            // repaints first with the stored symbol, and ath_panel_workshop_label_defaults0 then
            // re-resolves SYM and merges its GEN parameters. The labeling button handlers call the
            // two in the opposite order.
            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "MODE" }, ref mode);
            switch (mode)
            {
                case "DIM":
                    this.ath_panel_workshop_dim_defaults();
                    break;

                case "LABEL":
                    this.ath_panel_workshop_label_defaults();
                    this.ath_panel_workshop_label_defaults0();
                    break;

                case "DRAWING":
                    break;
            }


        }


        /// <summary>
        /// Registers each control's resource key and German fallback text, then hands the map to
        /// upd along with the form's controls. Entries are keyed by control Name, except the three
        /// popup headers. Those use the Tag values btn_dimension, btn_labeling and btn_drawing,
        /// because every popup's inner button has the same Name, InternalButton, and only the Tag
        /// tells them apart.
        /// </summary>
        private void setRscMAP()
        {
            // BUTTONS

            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name,
                "DLG_001",
                "Ok"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name,
                "DLG_002",
                "Abbrechen"));

            // GROUP BOX

            this.RSC_MAP.Add(new CtrlResourceItem(this.groupBox1.Name,
                "ATH_DCL_ST3D_196",
                "Auswerten"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.tagging_radio.Name,
                "ATH_CS_BAR_187",
                "Kennung"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.position_radio.Name,
                "ATH_CS_BAR_188",
                "Positionen"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name,
                "ATH_DCL_ST3D_219",
                "Ansicht"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_sw.Name,
                "ATH_DCL_ST3D_220",
                "Wetterseite"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_sr.Name,
                "ATH_DCL_ST3D_221",
                "Raumseite"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb2.Name,
                "ATH_DCL_ST3D_200",
                "Erzeugen"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_eval.Name,
                "ATH_DCL_ST3D_344",
                "Schichten einzeln auswerten"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_rot.Name,
                "ATH_CS_ST3D_005",
                "Konturen drehen"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl7.Name,
                "ATH_CS_ST3D_004",
                "Kastenpaneel"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_sheet.Name,
                "ATH_DCL_ST3D_573",
                "Bleche abwickeln"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_sheet_only.Name,
                "ATH_CS_ST3D_001",
                "Nur Kantbleche auswerten"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_outl.Name,
                "ATH_CS_ST3D_002",
                "Fertigmass einfügen"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb5.Name,
                "ATH_BAR_119",
                "Ausgabe"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb6.Name,
                "ATH_BAR_121",
                "Ziel"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_wcs.Name,
                "ATH_BAR_122",
                "WKS"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_ucs.Name,
                "ATH_BAR_123",
                "BKS"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_wblock.Name,
                "ATH_BAR_124",
                "Einzelzeichnungen"));

            this.RSC_MAP.Add(new CtrlResourceItem("btn_dimension",
                "ATH_DCL_ST3D_198",
                "Bemaßung"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl1.Name,
                "ATH_DCL_INIT_111",
                "Bemaßungsstil"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_annoscale.Name,
                "ATH_DCL_DIM_101",
                "Skalierbar"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl2.Name,
                "ATH_DIM_256",
                "Texthöhe eff."));

            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl3.Name,
                "ATH_DCL_ST3D_205",
                "Layer"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb7.Name,
                "ATH_BAR_133",
                "Bemaßen"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_GM.Name,
                "ATH_DCL_BGLA_035",
                "Größtmaß"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_KM.Name,
                "ATH_DCL_BGLA_036",
                "Kettenmaß"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_WI.Name,
                "ATH_DCL_BGLA_037",
                "Winkel"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_RA.Name,
                "ATH_DCL_BGLA_038",
                "Radius"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_BU.Name,
                "ATH_DCL_BGLA_039",
                "Ausbuchtung"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_CP.Name,
                "ATH_DCL_BGLA_040",
                "Zentrumspunkt"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_LE.Name,
                "ATH_DCL_BGLA_041",
                "Kantenlänge"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_RE.Name,
                "ATH_DCL_BGLA_042",
                "Rechteck"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb14.Name,
                "CPL_DCL_078",
                "Optional"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_MO.Name,
                "CPL_DCL_079",
                "Modellbemaßung"));

            this.RSC_MAP.Add(new CtrlResourceItem("btn_labeling",
                "ATH_DCL_ST3D_203",
                "Beschriftung"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb8.Name,
                "ATH_DCL_ST3D_206",
                "Text"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_anr.Name,
                "ATH_DCL_ST3D_532",
                "Auftrag/ Teilauftrag"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_pos.Name,
                "ATH_DCL_ST3D_228",
                "Position"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_name.Name,
                "ATH_CS_ST3D_003",
                "Name"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_order.Name,
                "ATH_DCL_ST3D_033",
                "Artikel"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_label.Name,
                "ATH_DCL_ST3D_235",
                "Bezeichnung"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_ext.Name,
                "ATH_DCL_ST3D_230",
                "Abmaße"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb9.Name,
                "ATH_DCL_BGLA_048",
                "Format"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl4.Name,
                "ATH_DCL_INIT_111",
                "Bemaßungsstil"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_annoscale2.Name,
                "ATH_DCL_DIM_101",
                "Skalierbar"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl5.Name,
                "ATH_DIM_256",
                "Texthöhe eff."));

            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl6.Name,
                "ATH_DCL_ST3D_205",
                "Layer"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_format.Name,
                "ATH_BAR_137\\...",
                "Format ..."));

            this.RSC_MAP.Add(new CtrlResourceItem("btn_drawing",
                "ATH_BAR_120",
                "Werkstattzeichnung"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb10.Name,
                "ATH_BAR_138",
                "Prototyp"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb11.Name,
                "ATH_BAR_139",
                "Layout"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb12.Name,
                "ATH_BAR_140",
                "Maßstab"));

            this.RSC_MAP.Add(new CtrlResourceItem(radio_fit.Name,
                "ATH_BAR_141",
                "Anpassen"));

            this.RSC_MAP.Add(new CtrlResourceItem(radio_fix.Name,
                "ATH_BAR_142",
                "Fest"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_att_attach.Name,
                "ATH_BAR_143\\...",
                "Zuordnung Attribute ..."));

            this.RSC_MAP.Add(new CtrlResourceItem(this.gb13.Name,
                "ATH_BAR_144",
                "Speichern"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_prefix.Name,
                "ATH_BAR_145",
                "Präfix"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_files.Name,
                "ATH_BAR_146\\...",
                "Dateien ..."));

            this.upd("RSC", this.Controls);
        }

        /// <summary>
        /// Help texts for the OK, Cancel and Help buttons. No other control gets an entry from this
        /// map.
        /// </summary>
        private void setHelpMAP()
        {
            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name,
                "ATH_ES_H_0017",
                "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));

            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name,
                "ATH_ES_H_0019",
                "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));

            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name,
                "ATH_ES_H_0020",
                "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));

        }

        #region EVENTS

        // Panel

        private void tagging_radio_Click(object sender, EventArgs e)
        {
            // Every handler in this region only passes a fixed key string; the matching branch in
            // ath_panel_workshop_action, _dim_action, _label_action or _drawing_action does the
            // work. Radio buttons use Click rather than CheckedChanged. Only user clicks therefore
            // reach an action; Checked changes made by the defaults methods do not.
            ath_panel_workshop_action("tagging");
        }

        private void position_radio_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_action("position");
        }

        private void lb_bt_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips selection events that arrive while ath_panel_workshop_defaults re-selects
            // items one by one. Without this check, each SetSelected call would write a partial
            // ACT_ORDER.
            if (!m_action_is_running)
                ath_panel_workshop_action("order_lst");
        }

        private void lb_tag_pos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler has no m_action_is_running check. During a repaint, these events are
            // stopped by the m_defaults_is_running test at the top of ath_panel_workshop_action
            // instead.
            ath_panel_workshop_action("tag_pos_lst");
        }

        // Ansicht

        private void radio_sw_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_action("sw");
        }

        private void radio_sr_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_action("sr");
        }

        // Erzeugen

        private void chk_eval_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_action("eval");
        }

        private void chk_is_rot_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_action("is_rot");
        }

        private void chk_sheet_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_action("sheet");
        }

        private void chk_sheet_only_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_action("sheet_only");
        }

        private void chk_outl_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_action("outl");
        }

        // Ausgabe

        private void radio_wcs_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_action("wcs");
        }

        private void radio_ucs_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_action("ucs");
        }

        private void radio_wblock_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_action("wblock");
        }

        // dimension

        private void athModalPopup_Check1_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The popup's own checkbox turns dimensioning on or off. The header button in the next
            // handler only opens or closes the section.
            ath_panel_workshop_action("is_dim");
        }

        private void athModalPopup_Check1_InternalButton_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_action("dimension");
        }

        /// <summary>
        /// The eight dimension checkboxes and chk_MO write into DIM_MODE, not into *PANEL_EXT*.
        /// </summary>
        private void chk_GM_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_dim_action("GM");
        }

        private void chk_KM_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_dim_action("KM");
        }

        private void chk_WI_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_dim_action("WI");
        }

        private void chk_RA_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_dim_action("RA");
        }

        private void chk_BU_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_dim_action("BU");
        }

        private void chk_CP_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_dim_action("CP");
        }

        private void chk_LE_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_dim_action("LE");
        }

        private void chk_RE_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_dim_action("RE");
        }

        private void chk_MO_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_dim_action("MO");
        }

        // Labeling

        private void athModalPopup_Check2_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_action("is_labeling");
        }

        private void athModalPopup_Check2_InternalButton_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_action("labeling");
        }

        private void chk_is_anr_CheckedChanged(object sender, EventArgs e)
        {
            // Text flags are stored under *BGLA*. Each change can alter which symbols
            // ath_panel_workshop_sym_lst allows.
            ath_panel_workshop_label_action("is_anr");
        }

        private void chk_is_pos_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_label_action("is_pos");
        }

        private void chk_is_name_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_label_action("is_name");
        }

        private void chk_is_order_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_label_action("is_order");
        }

        private void chk_is_label_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_label_action("is_label");
        }

        private void chk_is_ext_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_label_action("is_ext");
        }

        private void cb_sym_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_label_action("sym_lst");
        }

        private void pb_sym_img_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_label_action("sym_img");
        }

        private void btn_format_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_label_action("format");
        }

        // Drawing

        private void athModalPopup1_InternalButton_Click(object sender, EventArgs e)
        {
            // The drawing section has no checkbox; its header button is its only toggle for MODE
            // DRAWING.
            ath_panel_workshop_action("drawing");
        }

        private void cb_dwt_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_drawing_action("dwt");
        }

        private void cb_layout_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_drawing_action("layout");
        }

        private void radio_fit_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_drawing_action("fit");
        }

        private void radio_fix_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_drawing_action("fix");
        }

        private void cb_scales_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_panel_workshop_drawing_action("scales");
        }

        private void tb_page_Validating(object sender, CancelEventArgs e)
        {
            // The Validating handlers never set e.Cancel, so focus always leaves the box. Input
            // that is not accepted is handled inside the drawing action.
            ath_panel_workshop_drawing_action("page");
        }

        private void btn_att_attach_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_drawing_action("att_attach");
        }

        private void btn_path_get_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_drawing_action("path_get");
        }

        private void tb_prefix_Validating(object sender, CancelEventArgs e)
        {
            ath_panel_workshop_drawing_action("prefix");
        }

        private void btn_files_Click(object sender, EventArgs e)
        {
            ath_panel_workshop_drawing_action("files");
        }

        #endregion

        // Panel

        private void ath_panel_workshop_action(string key)
        {
            // Central handler for the order, view, generate, output and section keys. Returning
            // while m_defaults_is_running is set breaks the loop defaults → control change →
            // action → defaults. Every branch returns. Most branches end with
            // ath_panel_workshop_defaults so the controls show what was just stored. An unknown
            // key does nothing.
            if (m_defaults_is_running)
                return;

            // MODE is read once, before any branch changes it. The toggles below therefore compare
            // against the value that was in effect when the event fired.
            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "MODE" }, ref mode);

            // Switching between tagging and position mode only records the choice. The lists,
            // labels and selections are rebuilt from it in ath_panel_workshop_defaults.
            if (key == "tagging")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, "TAGGING");
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "position")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, "POSITION");
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "order_lst")
            {
                // Turns the list box selection into order keys. ath_panel_workshop_defaults fills
                // lb_bt_lst from the key list of the *PANEL_EXT* subtree named by TAGGING_MODE.
                // Reading that same key list here keeps item index i matched to keys[i].
                string tag_pos = "";
                Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, ref tag_pos);

                object[] keys = new object[]{};
                Cpl_Net.DataItem orders = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", tag_pos });
                if (orders != null)
                    orders.getKeyList(ref keys);

                string[] act_key = new string[]{};

                
                // The selected indices are copied into an array first. InsertAt at position 0 then
                // builds act_key in reverse order. For example, selecting items 0 and 2 of keys
                // [A, B, C] gives [C, A].
                int[] indices = new int[lb_bt_lst.SelectedIndices.Count];
                lb_bt_lst.SelectedIndices.CopyTo(indices, 0);
                foreach (int i in indices)
                {
                    act_key = CplArray.InsertAt<string>(act_key, 0, (string)keys[i]);
                }

                // An empty selection stores null instead of an empty array. When ACT_ORDER then
                // reads back empty, the repaint that follows refills it with every key, so the
                // list returns to a full selection.
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "ACT_ORDER" }, (act_key.Length > 0) ? act_key : null);

                // Set here for immediate feedback. ath_panel_workshop_defaults sets the final
                // Enabled state from the repaired ACT_ORDER.
                btn_OK.Enabled = (act_key.Length > 0);
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "tag_pos_lst")
            {
                // The same pattern for the right-hand list. Its items come from
                // ath_panel_ext_positions or ath_panel_ext_tags, the same source the repaint used,
                // so item i matches entry i. The result is stored as ACT_POSITION or ACT_TAGGING,
                // depending on TAGGING_MODE.
                string tag_pos = "";
                Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, ref tag_pos);

                string[] panel_ext_positions = (tag_pos == "POSITION") ? ath_panel_ext_positions() : ath_panel_ext_tags();
                
                string[] act_tag_pos = new string[] { };

                int[] indices = new int[lb_tag_pos.SelectedIndices.Count];
                lb_tag_pos.SelectedIndices.CopyTo(indices, 0);
                foreach (int i in indices)
                {
                    act_tag_pos = CplArray.InsertAt<string>(act_tag_pos, 0, panel_ext_positions[i]);
                }

                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "ACT_" + tag_pos }, (act_tag_pos.Length > 0) ? act_tag_pos : null);
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "sw")
            {
                // VIEW is 1 for the weather side and 0 for the room side. Both radios write this
                // one key, and the repaint sets them as a pair from it.
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "VIEW" }, radio_sw.Checked ? 1 : 0);
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "sr")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "VIEW" }, radio_sr.Checked ? 0 : 1);
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "eval")
            {
                // EVAL, ROT and SHEET_ONLY are removed (null) when unchecked, while SHEET and OUTL
                // store an explicit 0. The readers start from false, so a missing key reads as
                // off.
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "EVAL" }, chk_eval.Checked ? 1 : (int?)null);
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "is_rot")
            {
                // Rotation is only stored. Unlike the neighbouring branches it does not trigger a
                // repaint, because no other control's state is derived from ROT.
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "ROT" }, chk_is_rot.Checked ? 1 : (int?)null);
                return;
            }
            else if (key == "sheet")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "SHEET" }, chk_sheet.Checked ? 1 : 0);
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "sheet_only")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "SHEET_ONLY" }, chk_sheet_only.Checked ? 1 : (int?)null);
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "outl")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "OUTL" }, chk_outl.Checked ? 1 : 0);
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "wcs")
            {
                // TARGET takes WCS, UCS or DRAWING. When choosing which radio to check, the
                // repaint treats any other value like DRAWING.
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "TARGET" }, "WCS");
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "ucs")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "TARGET" }, "UCS");
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "wblock")
            {
                // Choosing single drawings also opens the drawing section by setting MODE, unless
                // it is already open.
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "TARGET" }, "DRAWING");
                if (mode != "DRAWING") Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "DRAWING");
                ath_panel_workshop_defaults();
                return;
            }
            else if (key == "is_dim")
            {
                // The checkbox state drives this branch. Checked sets IS_DIM and opens the
                // section. Unchecked clears IS_DIM, but closes the section only if dimensioning
                // was the open one, so another open section is left alone. Both defaults run
                // because the dimension controls are not covered by the general repaint.
                if (athModalPopup_Check1.InternalCheckBox.Checked)
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DIM", "IS_DIM" }, 1);
                    Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "DIM");
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DIM", "IS_DIM" }, 0);
                    if (mode == "DIM") Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);
                }
                ath_panel_workshop_defaults();
                ath_panel_workshop_dim_defaults();
                return;
            }
            else if (key == "dimension")
            {
                // The header button toggles MODE: DIM becomes null and the section closes; any
                // other value becomes DIM. IS_DIM is not touched, so the section can be open with
                // dimensioning off. The dimension defaults then show empty labels and disabled
                // boxes.
                if (mode != "DIM") Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "DIM");
                else Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);

                ath_panel_workshop_defaults();
                ath_panel_workshop_dim_defaults();
                return;
            }
            else if (key == "is_labeling")
            {
                // Works like dimensioning, plus a fallback. If the current *BGLA* text flags allow
                // no symbol, *BGLA* IS_DIM is forced to 1. On its own, that flag admits the six
                // leader symbols whose USE list contains G.
                if (athModalPopup_Check2.InternalCheckBox.Checked)
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "LABEL", "IS_TXT" }, 1);
                    Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "LABEL");
                    if (ath_panel_workshop_sym_lst_is_empty()) Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_DIM" }, 1);                   
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "LABEL", "IS_TXT" }, 0);                   
                    if (mode == "LABEL") Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);
                }
                // ath_panel_workshop_label_defaults0 re-resolves SYM against the allowed list,
                // which may have changed, before ath_panel_workshop_label_defaults redraws the
                // section.
                ath_panel_workshop_defaults();
                ath_panel_workshop_label_defaults0();
                ath_panel_workshop_label_defaults();
                return;
            }
            else if (key == "labeling")
            {
                if (mode != "LABEL") Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "LABEL");
                else Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);

                ath_panel_workshop_defaults();
                ath_panel_workshop_label_defaults0();
                ath_panel_workshop_label_defaults();
                return;
            }
            else if (key == "drawing")
            {
                // Toggles the drawing section like the other header buttons. The repaint opens it
                // through UpdateView, and if its group box is then visible, fills it through
                // ath_panel_workshop_drawing_defaults.
                if (mode != "DRAWING") Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, "DRAWING");
                else Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);

                ath_panel_workshop_defaults();
                ath_panel_workshop_drawing_defaults();
                return;
            }
        }

        /// <summary>
        /// Reads the *PANEL_EXT* state and pushes it into the controls, repairing stored values on
        /// the way. It repairs a missing TAGGING_MODE, stale ACT_ORDER or ACT_&lt;mode&gt; entries,
        /// a DRAWING target with no templates or no BUILD, and the sheet flags when NBR_SHEET is 0.
        /// It ends by opening the section named by MODE, re-read at that point. Change events
        /// raised meanwhile are muted by m_defaults_is_running.
        /// </summary>
        private void ath_panel_workshop_defaults()
        {
            this.m_defaults_is_running = true;

            // Datenmodell holen
            // wenn kein Datenmodell in der ini-Datei wird ein 
            // leere Liste geliefert. 

            Cpl_Net.DataItem work_form_lst =
                BarWorkshopDlg.ath_bar_work_form_lst("ATH", "ath_work");

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "MODE" }, ref mode);

            string target = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "TARGET" }, ref target);

            bool sheet = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "SHEET" }, ref sheet);

            bool is_sheet_only = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "SHEET_ONLY" }, ref is_sheet_only);

            bool is_outl = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "OUTL" }, ref is_outl);

            bool is_dim = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DIM", "IS_DIM" }, ref is_dim);

            bool is_text = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "LABEL", "IS_TXT" }, ref is_text);

            bool is_eval = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "EVAL" }, ref is_eval);

            bool is_rot = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "ROT" }, ref is_rot);

            int nbr_sheet = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "NBR_SHEET" }, ref nbr_sheet);


            // Panel

            Cpl_Net.Ename build = new Cpl_Net.Ename();
            // build_is_true gates the whole order and position block. Further down it also decides
            // the drawing target and what the parts label shows.
            bool build_is_true = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "BUILD" }, ref build);
            if (build_is_true)
            {
                // A mode counts as available when its subtree exists under *PANEL_EXT*. The two
                // radios are enabled from these flags.
                bool is_tagging = (Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "TAGGING" }) != null);
                bool is_position = (Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "POSITION" }) != null);

                string tag_pos = "";
                // A mode is chosen only when no TAGGING_MODE is stored. TAGGING is preferred over
                // POSITION, and the choice is written back. If neither subtree exists, tag_pos
                // stays empty and both radios end up unchecked.
                if (!Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, ref tag_pos))
                {
                    if (is_tagging)
                    {
                        tag_pos = "TAGGING";
                        Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, "TAGGING");
                    }
                    else if (is_position)
                    {
                        tag_pos = "POSITION";
                        Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "TAGGING_MODE" }, "POSITION");
                    }
                }

                // radio tagging / position

                tagging_radio.Enabled = is_tagging;
                position_radio.Enabled = is_position;
                tagging_radio.Checked = (tag_pos == "TAGGING");
                position_radio.Checked = (tag_pos == "POSITION");

                // labeling

                if (tag_pos == "TAGGING")
                {
                    // chk_is_pos is relabelled to match the mode, so the same *BGLA* IS_POS flag
                    // reads as either tag or position.
                    chk_is_pos.Text = Cpl_Net.Main.getMsg("ATH_C3D_105", "Kennung");
                }
                else
                {
                    chk_is_pos.Text = Cpl_Net.Main.getMsg("ATH_DCL_ST3D_228", "Position");
                }


                // act_key_lst holds the order keys available in the current mode. act_key holds
                // the stored selection.
                object[] act_key_lst = new object[] { };
                Cpl_Net.DataItem act_order = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", tag_pos });
                if (act_order != null)
                    act_order.getKeyList(ref act_key_lst);

                string[] act_key = new string[] { };
                Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "ACT_ORDER" }, ref act_key);

                // cleanup act_key if something went wrong.

                foreach (string key in act_key)
                {
                    // Drops selected keys that no longer exist in the mode's subtree. foreach
                    // keeps walking the array it started with, so reassigning act_key inside the
                    // loop removes entries without skipping any.
                    if (!CplArray.Contains<object>(act_key_lst, key))
                        act_key = CplArray.Remove<string>(act_key, key);
                }

                // if act key array is empty then create an act key array
                // based on the actual act_tag_or_pos array.

                if (act_key.Length == 0)
                {
                    // An empty selection, whether nothing was stored or every key was stale, is
                    // replaced by all available keys. The dialog therefore never shows an empty
                    // selection while keys exist.
                    act_key = new string[act_key_lst.Length];
                    if (act_key_lst.Length > 0) act_key_lst.CopyTo(act_key, 0);
                }

                // Sync

                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "ACT_ORDER" }, act_key);

                // how much panel will be build

                int act_panel_nbr = 0;
                // For each selected key, its list index is collected for re-selection. The number
                // of children under POSITION/<key>/REF is added to the part count, read under
                // POSITION whichever mode is active. For example, two selected keys with 3 and 2
                // REF children give act_panel_nbr 5.
                int[] act_indices = new int[] { };

                foreach (string key in act_key)
                {
                    // After the cleanup, every key in act_key is also in act_key_lst, so IndexOf
                    // always finds a valid index here.
                    act_indices = CplArray.Append<int>(act_indices, Array.IndexOf(act_key_lst, key));

                    // Check panel mit einem Bestellartikelnamen

                    Cpl_Net.DataItem act_order_ref = 
                    Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "POSITION", key, "REF" });

                    if (act_order_ref != null)
                    {
                        object[] act_order_ref_keys = new object[] { };
                        act_order_ref.getKeyList(ref act_order_ref_keys);
                        act_panel_nbr = act_panel_nbr + act_order_ref_keys.Length;
                    }
                }

                // Order Artikellisten

                lb_bt_lst.Items.Clear();
                // Items are added in act_key_lst order as key, tab, LABEL, so item i stands for
                // act_key_lst[i], as the order_lst action expects. LABEL is read from
                // POSITION/<key> in both modes.
                foreach (string act_order_key in act_key_lst)
                {
                    string act_order_label = "";
                    Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "POSITION", act_order_key, "LABEL" }, ref act_order_label);
                    lb_bt_lst.Items.Add(act_order_key + "\t" + act_order_label);
                }

                // Re-selection runs with m_action_is_running set, so each SetSelected call does
                // not feed back into ACT_ORDER. With a selection, the list and OK are enabled, the
                // warning icon is hidden, and lbl_parts shows the REF-based count at the left
                // edge. Without one, the list and OK are disabled and the icon and a no-articles
                // message appear.
                if (act_key.Length > 0)
                {
                    this.lb_bt_lst.SelectedItems.Clear();
                    this.m_action_is_running = true;
                    foreach (int idx in act_indices)
                    {
                        this.lb_bt_lst.SetSelected(idx, true);
                    }
                    this.m_action_is_running = false;

                    lb_bt_lst.Enabled = true;
                    this.btn_OK.Enabled = true;
                    this.error_pb.Visible = false;
                    this.lbl_parts.Visible = true;
                    this.lbl_parts.Location = new System.Drawing.Point(11, 183);
                    lbl_parts.Text = act_panel_nbr.ToString() + " " + Cpl_Net.Main.getMsg("ATH_CS_BAR_171", "Teil(e)");

                }
                else
                {
                    lb_bt_lst.Enabled = false;
                    this.btn_OK.Enabled = false;
                    this.error_pb.Visible = this.lbl_parts.Visible = true;
                    this.lbl_parts.Text = Cpl_Net.Main.getMsg("ATH_BUILD_071", "Keine Artikel");
                }

                // tag pos list

                if (tag_pos == "TAGGING")
                    lbl_tag_pos.Text = Cpl_Net.Main.getMsg("ATH_C3D_105", "Kennung");
                else
                    lbl_tag_pos.Text = Cpl_Net.Main.getMsg("ATH_DCL_ST3D_207", "Position");


                // The right-hand list holds positions or tags collected from the selected orders
                // and is rebuilt on every repaint. The stored ACT_<mode> selection then goes
                // through the same cleanup and fill-with-all rule as ACT_ORDER.
                string[] act_tag_pos_lst = (tag_pos == "POSITION") ? ath_panel_ext_positions() : ath_panel_ext_tags();

                lb_tag_pos.Items.Clear();
                foreach (string act_tag_pos in act_tag_pos_lst)
                {
                    lb_tag_pos.Items.Add(act_tag_pos);
                }


                // "ACT_" plus the mode gives ACT_POSITION or ACT_TAGGING, so each mode keeps its
                // own selection.
                string[] act_tag_pos_key = new string[] { };
                Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "ACT_" + tag_pos }, ref act_tag_pos_key);

                // Cleanup act_tag_pos_key

                foreach (string key in act_tag_pos_key)
                {
                    // Entries that are no longer listed are removed. As with ACT_ORDER, foreach
                    // continues over the array it started with.
                    if (!CplArray.Contains<string>(act_tag_pos_lst, key))
                        act_tag_pos_key = CplArray.Remove<string>(act_tag_pos_key, key);
                }

                // Hard dataeset preset

                if (act_tag_pos_key.Length == 0)
                {
                    // An empty or fully stale selection becomes every listed entry. The result is
                    // written back so that configuration and list agree.
                    act_tag_pos_key = new string[act_tag_pos_lst.Length];
                    if (act_tag_pos_lst.Length > 0) act_tag_pos_lst.CopyTo(act_tag_pos_key, 0);
                }

                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "ACT_" + tag_pos }, act_tag_pos_key);

                int[] act_tag_pos_indices = new int[] { };

                foreach (string acttp in act_tag_pos_key)
                {
                    act_tag_pos_indices = CplArray.Append<int>(act_tag_pos_indices, Array.IndexOf(act_tag_pos_lst, acttp));
                }

                // Items.Clear above removed the old selection, so SetSelected only marks the kept
                // entries. Every index is valid because entries missing from act_tag_pos_lst were
                // filtered out.
                if (act_tag_pos_key.Length > 0)
                {
                    this.m_action_is_running = true;
                    foreach (int idx in act_tag_pos_indices)
                    {
                        this.lb_tag_pos.SetSelected(idx, true);
                    }
                    this.m_action_is_running = false;
                }

                // Stückzahl entsprechend dem gewählten Teilauftrag

                Cpl_Net.Ename build_actual = Cpl_Net.Main.buildObjProject(build);
                // buildObjProject is given the stored BUILD value. If its result is not equal to
                // BUILD, a warning about quantities following the chosen sub-order is shown in the
                // output group. This method only ever makes the warning controls visible.
                if (!build_actual.Equals(build))
                {
                    error_tagging_pb.Visible = error_tagging_lbl.Visible = true;
                    error_tagging_lbl.Text = Cpl_Net.Main.getMsg("", "Stückzahl entsprechend dem gewählten Teilauftrag");
                }
            }

            // Dimension

            athModalPopup_Check1.InternalCheckBox.Checked = is_dim ? true : false;


            // Labeling

            athModalPopup_Check2.InternalCheckBox.Checked = is_text ? true : false;

            // Ansicht

            bool sw = false;
            // VIEW is read as a bool. The two radios are set as exact opposites, so exactly one of
            // them is checked.
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "VIEW" }, ref sw);
            this.radio_sw.Checked = sw;
            this.radio_sr.Checked = !sw;

            // Ausgabe

            if (work_form_lst == null)
            {
                // Without a drawing template list, single drawings cannot be made. A stored
                // DRAWING target falls back to WCS, and the drawing section is collapsed and
                // disabled.
                if (target == "DRAWING")
                {
                    target = "WCS";
                    Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "TARGET" }, "WCS");
                }

                radio_wblock.Enabled = false;
                this.athModalPopup1.Collapse();
                this.athModalPopup1.Enabled = false;
            }
            else
            {
                radio_wblock.Enabled = true;
                this.athModalPopup1.Enabled = true;
            }

            // This runs after the template check, so the final Enabled state of radio_wblock and
            // the drawing header depends on BUILD alone.
            this.radio_wblock.Enabled = 
                this.athModalPopup1.InternalButton.Enabled =
                this.athModalPopup1.InternalGroupBox.Enabled = build_is_true;

            // Without BUILD, a DRAWING target is reset to WCS and MODE is cleared. Clearing MODE
            // also closes whichever section was open.
            if (!build_is_true && target == "DRAWING")
            {
                target = "WCS";
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "TARGET" }, target);
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "MODE" }, null);
            }

            // Any TARGET other than WCS or UCS, including an empty one, checks radio_wblock.
            if (target == "WCS")
            {
                radio_wcs.Checked = true;
                radio_ucs.Checked = false;
                radio_wblock.Checked = false;
            }
            else if (target == "UCS")
            {
                radio_wcs.Checked = false;
                radio_ucs.Checked = true;
                radio_wblock.Checked = false;
            }
            else
            {
                radio_wcs.Checked = false;
                radio_ucs.Checked = false;
                radio_wblock.Checked = true;
            }

            // The EVAL and ROT boxes mirror their keys. Rotation is re-enabled here, and only the
            // sheet-only case below disables it again.
            chk_eval.Checked = is_eval ? true : false;
            chk_is_rot.Checked = is_rot ? true : false;
            chk_is_rot.Enabled = true;

            // With no sheets (NBR_SHEET 0), both sheet flags are forced to 0 before the parts are
            // counted, so the count and the checkboxes agree.
            if (nbr_sheet == 0)
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "SHEET_ONLY" }, 0);
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "SHEET" }, 0);
            }

            // Counts with the flags just repaired. The value is shown only when BUILD is absent.
            int total_parts = ath_panel_workshop_parts();

            // The generate group has four states. No sheets: the sheet options are unchecked and
            // disabled. Sheets only: everything else is locked. Unfolding: sheet-only is offered.
            // Sheets available but not unfolded: only chk_sheet is offered. SHEET_ONLY is tested
            // before SHEET, so it wins when both are set.
            if (nbr_sheet == 0)
            {
                chk_eval.Enabled = true;

                chk_sheet_only.Checked = false;
                chk_sheet_only.Enabled = false;

                chk_sheet.Checked = false;
                chk_sheet.Enabled = false;

                chk_outl.Checked = false;
                chk_outl.Enabled = false;

                radio_sw.Enabled = true;
                radio_sr.Enabled = true;
            }
            else if (is_sheet_only)
            {
                // Sheet-only implies unfolding, so chk_sheet is shown checked but locked.
                // Evaluation, view and rotation are disabled in this state.
                chk_eval.Enabled = false;

                chk_sheet_only.Checked = true;
                chk_sheet_only.Enabled = true;

                chk_sheet.Checked = true;
                chk_sheet.Enabled = false;

                chk_outl.Checked = is_outl ? true : false;
                chk_outl.Enabled = true;

                radio_sw.Enabled = false;
                radio_sr.Enabled = false;
                chk_is_rot.Enabled = false;
            }
            else if (sheet)
            {
                chk_eval.Enabled = true;

                chk_sheet.Checked = true;
                chk_sheet.Enabled = true;

                chk_sheet_only.Checked = false;
                chk_sheet_only.Enabled = true;

                chk_outl.Checked = is_outl ? true : false;
                chk_outl.Enabled = true;

                radio_sw.Enabled = true;
                radio_sr.Enabled = true;
            }
            else
            {
                chk_eval.Enabled = true;

                chk_sheet.Checked = false;
                chk_sheet.Enabled = true;

                chk_sheet_only.Checked = false;
                chk_sheet_only.Enabled = false;

                chk_outl.Checked = false;
                chk_outl.Enabled = false;

                radio_sw.Enabled = true;
                radio_sr.Enabled = true;
            }

            // Without BUILD, the label shows ath_panel_workshop_parts. With BUILD, it keeps the
            // REF-based count set above.
            if (!build_is_true)
            {
                lbl_parts.Text = total_parts.ToString() + " " +
                    Cpl_Net.Main.getMsg("ATH_CS_BAR_171", "Teil(e)");
            }

            // MODE is read again because the target repair above may have cleared it. An empty or
            // unknown value closes all sections.
            mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "MODE" }, ref mode);

            switch (mode)
            {
                case "DIM":
                    athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);
                    break;
                case "LABEL":
                    athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2);
                    break;
                case "DRAWING":
                    athFlowLayoutForPopup1.UpdateView(athModalPopup1);
                    break;
                default:
                    this.athFlowLayoutForPopup1.CloseAll();
                    break;
            }

            // Drawing

            if (BarWorkshopDlg.ath_bar_work_form_lst("ATH", "ath_work") == null)
            {
                this.athModalPopup1.Collapse();
                this.athModalPopup1.Enabled = false;
            }
            else
            {
                // The template list is checked a second time. The drawing defaults are refreshed
                // only while the drawing group box is shown, so a closed section is not filled.
                this.athModalPopup1.Enabled = true;

                if (this.athModalPopup1.InternalGroupBox.Visible)
                    ath_panel_workshop_drawing_defaults();
            }            

            // The guard is cleared last, so none of the control changes above reach the action
            // methods.
            this.m_defaults_is_running = false;
        }


        // Dimensioning

        private void ath_panel_workshop_dim_action(string key)
        {
            // Handles the eight dimension checkboxes and chk_MO by writing DIM_MODE/""/OUTL/<key>
            // as 1, or removing it. The two arrays below must stay in step: dstyle_keys[i] names
            // the entry for check_boxes[i]. The method returns at once during a repaint.
            if (this.m_defaults_is_running) return;

            string[] dstyle_keys = new string[] {
                "GM",
                "KM",
                "WI",
                "RA",
                "BU",
                "CP",
                "LE",
                "RE"};

            System.Windows.Forms.CheckBox[] check_boxes = new System.Windows.Forms.CheckBox[] {
                chk_GM,
                chk_KM,
                chk_WI,
                chk_RA,
                chk_BU,
                chk_CP,
                chk_LE,
                chk_RE};

            if (CplArray.Contains<string>(dstyle_keys, key))
            {
                int idx = Array.IndexOf(dstyle_keys, key);

                Cpl_Net.Main.cfgSet(new object[] { "DIM_MODE", "", "OUTL", key }, 
                    check_boxes[idx].Checked ? 1 : (int?)null);

                // After the write, if the OUTL subtree holds exactly one key and it is one of the
                // eight, that checkbox is disabled so the last active dimension cannot be switched
                // off. With two or more keys, all eight are enabled. Examples: only KM stored
                // disables chk_KM; KM plus MO makes two keys, so all are enabled; only MO gives
                // IndexOf -1, so nothing is disabled.
                Cpl_Net.DataItem dimgrp = Cpl_Net.Main.cfgGet(new object[] { "DIM_MODE", "", "OUTL" });

                object[] dimstyle_keys = new object[] { };
                if (dimgrp != null) dimgrp.getKeyList(ref dimstyle_keys);
                if (dimstyle_keys.Length == 1)
                {
                    idx = Array.IndexOf(dstyle_keys, (string)dimstyle_keys[0]);
                    if (idx != -1)
                        check_boxes[idx].Enabled = false;
                }
                else
                {
                    foreach (CheckBox cb in check_boxes)
                    {
                        cb.Enabled = true;
                    }
                }
            }
            else if (key == "MO")
            {
                // MO is stored the same way but repaints through ath_panel_workshop_dim_defaults,
                // which also recomputes whether chk_MO is enabled.
                Cpl_Net.Main.cfgSet(new object[] { "DIM_MODE", "", "OUTL", "MO" },
                    chk_MO.Checked ? 1 : (int?)null);

                ath_panel_workshop_dim_defaults();
            }
        }

        /// <summary>
        /// Fills the dimension section from the host drawing's variables and the DIM_MODE tree.
        /// With IS_DIM off, every label is blanked and every checkbox is cleared and disabled. With
        /// it on, the labels show style, scale, effective text height and layer colour. The
        /// checkboxes then mirror DIM_MODE, with the last-one lock applied.
        /// </summary>
        private void ath_panel_workshop_dim_defaults()
        {
            this.m_defaults_is_running = true;

            string[] dstyle_keys = new string[] {
                "GM",
                "KM",
                "WI",
                "RA",
                "BU",
                "CP",
                "LE",
                "RE"};

            System.Windows.Forms.CheckBox[] check_boxes = new System.Windows.Forms.CheckBox[] {
                chk_GM,
                chk_KM,
                chk_WI,
                chk_RA,
                chk_BU,
                chk_CP,
                chk_LE,
                chk_RE};

            bool is_anno = false;
            // The casts require dimanno to be returned as a boxed int, and DIMTXT, dimscale and
            // cannoscalevalue as boxed doubles. Any other boxed type throws InvalidCastException.
            if ((int)Cpl_Net.Main.acadGetVar("dimanno") == 1) is_anno = true;

            string dim_style = (string)Cpl_Net.Main.acadGetVar("dimstyle");
            double txt_height = (double)Cpl_Net.Main.acadDimstyleGet(dim_style, "DIMTXT", true);

            string dim_layer = Cpl_Net.Main.dimLayer(false, is_anno);

            bool is_dim = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DIM", "IS_DIM" }, ref is_dim);

            double dim_scale = (double)Cpl_Net.Main.acadGetVar("dimscale");
            // The annotative scale is the reciprocal of cannoscalevalue; for example, 0.02 gives
            // 50. The effective height is the text height times that scale when annotative,
            // otherwise times dimscale. So DIMTXT 2.5 shows 125.0 with scale 50, and 2.5 with
            // dimscale 1.
            double anno_scale = 1.0 / (double)Cpl_Net.Main.acadGetVar("cannoscalevalue");

            double txt_height_eff = is_anno ? txt_height * anno_scale : txt_height * dim_scale;

            if (is_dim)
            {
                lbl_dimstyle.Text = dim_style;
                chk_annoscale.Checked = is_anno ? true : false;
                this.pb_annosymbol.Visible = is_anno;
                lbl_dimscale.Text = is_anno ? anno_scale.ToString("0.0") : dim_scale.ToString("0.0");
                lbl_heff.Text = txt_height_eff.ToString("0.0");

                lbl_layer.Text = dim_layer;
                this.pb_color.Visible = true;
                Cpl_Net.Color dim_color = new Cpl_Net.Color();
                // The layer colour is read into a Cpl_Net.Color and shown as the swatch
                // background.
                Cpl_Net.Main.layerColor(ref dim_color, dim_layer);
                pb_color.BackColor = dim_color.asColor();

                Cpl_Net.DataItem dimgrp = null;
                object[] dimstyle_keys = new object[] { };

                // Es sind 8 Bemasser für das Paneel definiert, davon kann aber 
                // immer nur eine Bemaßung ausgewählt und die restlichen deaktiviert 
                // sein. Man braucht also alle acht Bemaßungsoptionen, da dies 
                // abteilungsabhängig ist, welches Maß nun verwendet wird. 
                // Die andern Maße bleiben jedoch im Paneel bestehen.

                for (int i = 0; i < dstyle_keys.Length; i++)
                {
                    // Each box takes its stored flag and is enabled. The OUTL subtree is re-read
                    // on every pass, so once the loop ends, a single remaining style key leaves
                    // its box disabled.
                    bool flag = false;
                    Cpl_Net.Main.cfgGet(new object[] { "DIM_MODE", "", "OUTL", dstyle_keys[i] }, ref flag);
                    check_boxes[i].Checked = flag;
                    check_boxes[i].Enabled = true;

                    dimgrp = Cpl_Net.Main.cfgGet(new object[] { "DIM_MODE", "", "OUTL" });
                    dimstyle_keys = new object[] { };
                    if (dimgrp != null) dimgrp.getKeyList(ref dimstyle_keys);
                    if (dimstyle_keys.Length == 1)
                    {
                        int idx = Array.IndexOf(dstyle_keys, (string)dimstyle_keys[0]);
                        if (idx != -1)
                        {
                            check_boxes[idx].Enabled = false;
                        }
                    }
                }

                bool fm = false;
                Cpl_Net.Main.cfgGet(new object[] { "DIM_MODE", "", "OUTL", "MO" }, ref fm);
                chk_MO.Checked = fm;

                dimgrp = null;
                // Model dimensioning is offered only when the *CPL_MODEL* entry has at least one
                // key.
                dimgrp = Cpl_Net.Main.cfgGet("*CPL_MODEL*");
                dimstyle_keys = new object[] { };
                if (dimgrp != null) dimgrp.getKeyList(ref dimstyle_keys);
                chk_MO.Enabled = (dimstyle_keys.Length==0) ? false : true;
            }
            else
            {
                lbl_dimstyle.Text = "";
                chk_annoscale.Checked = false;
                lbl_dimscale.Text = "";
                lbl_heff.Text = "";

                lbl_layer.Text = "";
                this.pb_color.Visible = false;

                this.pb_annosymbol.Visible = false;
                for (int i = 0; i < dstyle_keys.Length; i++)
                {
                    check_boxes[i].Checked = false;
                    check_boxes[i].Enabled = false;
                }
                chk_MO.Checked = false;
                chk_MO.Enabled = false;
            }

            this.m_defaults_is_running = false;
        }

        // Labeling

        private void ath_panel_workshop_label_action(string key)
        {
            // Handles the labeling section. Flag keys write 0 or 1 to *BGLA*, apply the IS_DIM
            // fallback when no symbol would be allowed, and repaint. sym_lst and sym_img switch
            // the symbol and copy its GEN values into *DIM_BGLA*. format opens the leader format
            // dialog. The method returns at once during a repaint.
            if (m_defaults_is_running) return;

            // datatype int
            int act_tab = 0;

            Cpl_Net.DataKey act_key = new Cpl_Net.DataKey();

            int dim = 0;
            if (Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_DIM" }, ref dim))
            {
                if (!CplArray.Contains<int>(new int[] { 0, 1 }, dim))
                    dim = 1;
            }

            // The allowed list is built from the flags as they were stored before this event. The
            // flag branches check the new state through ath_panel_workshop_sym_lst_is_empty.
            Cpl_Net.DataItem sym_lst = ath_panel_workshop_sym_lst();

            string sym = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "SYM" }, ref sym);


            if (key == "is_anr")
            {
                if (chk_is_anr.Checked)
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_ANR" }, 1);
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_ANR" }, 0);
                }

                // After IS_ANR changes, a flag set that allows no symbol has IS_DIM forced to 1.
                // For example, if all six flags are now 0, bit_flag is 0. chk_is_ext then shows
                // checked after the repaint.
                if (ath_panel_workshop_sym_lst_is_empty()) Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_DIM" }, 1);
                ath_panel_workshop_label_defaults();
                return;
            }
            else if (key == "is_pos")
            {
                if (chk_is_pos.Checked)
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_POS" }, 1);
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_POS" }, 0);
                }

                if (ath_panel_workshop_sym_lst_is_empty()) Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_DIM" }, 1);
                ath_panel_workshop_label_defaults();
                return;
            }
            else if (key == "is_name")
            {
                if (chk_is_name.Checked)
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_NAME" }, 1);
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_NAME" }, 0);
                }

                if (ath_panel_workshop_sym_lst_is_empty()) Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_DIM" }, 1);
                ath_panel_workshop_label_defaults();
                return;
            }
            else if (key == "is_order")
            {
                if (chk_is_order.Checked)
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_ORDER" }, 1);
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_ORDER" }, 0);
                }

                if (ath_panel_workshop_sym_lst_is_empty()) Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_DIM" }, 1);
                ath_panel_workshop_label_defaults();
                return;
            }
            else if (key == "is_label")
            {
                if (chk_is_label.Checked)
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_LABEL" }, 1);
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_LABEL" }, 0);
                }

                if (ath_panel_workshop_sym_lst_is_empty()) Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_DIM" }, 1);
                ath_panel_workshop_label_defaults();
                return;
            }
            else if (key == "is_ext")
            {
                if (chk_is_ext.Checked)
                {
                    // chk_is_ext writes IS_DIM directly. Unchecking it while it is the only flag
                    // set is undone by the fallback below, so the box comes back checked.
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_DIM" }, 1);                    
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_DIM" }, 0);
                }

                if (ath_panel_workshop_sym_lst_is_empty()) Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_DIM" }, 1);
                ath_panel_workshop_label_defaults();
                return;
            }
            else if (key == "sym_lst")
            {
                // The combo index is mapped through the allowed list's key order, the same order
                // ath_panel_workshop_label_defaults used to fill the box. Choosing the symbol that
                // is already stored does nothing.
                int sym_idx = cb_sym_lst.SelectedIndex;
                object[] keys = new object[] { };
                if (sym_lst != null) sym_lst.getKeyList(ref keys);

                string sym_ = "";
                if (sym_idx != -1) sym_ = (string)keys[sym_idx];

                if (sym_ != sym)
                {
                    // The chosen symbol's GEN entries, such as FRAME and BASELINE, are copied one
                    // by one as ints into *DIM_BGLA*. Entries whose get fails are skipped.
                    act_key = new Cpl_Net.DataKey();
                    act_key.set(new object[] { sym_, "GEN" });
                    Cpl_Net.DataItem sym_parms = sym_lst.get(act_key);

                    keys = new object[] { };
                    if (sym_parms != null) sym_parms.getKeyList(ref keys);
                    for (int i = 0; i < keys.Length; i++)
                    {
                        act_tab = 0;
                        if (sym_parms.get(keys[i], ref act_tab))
                        {
                            Cpl_Net.Main.cfgSet(new object[] { "*DIM_BGLA*", keys[i] }, act_tab);
                        }
                    }

                    // Bit 128 is ORed into FRAME after the copy. A symbol frame of 5 is stored as
                    // 133, and a value that already has the bit stays the same. The label defaults
                    // apply the same OR.
                    int dimst_frame = 0;
                    Cpl_Net.Main.cfgGet(new object[] { "*DIM_BGLA*", "FRAME" }, ref dimst_frame);
                    dimst_frame = 128 | dimst_frame;
                    Cpl_Net.Main.cfgSet(new object[] { "*DIM_BGLA*", "FRAME" }, dimst_frame);

                    act_tab = 0;
                    if (sym_lst != null)
                    {
                        // ROWS is copied only for symbols that define it. The POS_SYM entries have
                        // none, so *LDR* ROWS keeps its earlier value.
                        if (sym_lst.get(new object[] { sym_, "ROWS" }, ref act_tab))
                        {
                            Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "ROWS" }, act_tab);
                        }
                    }

                    Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "SYM" }, sym_);
                    ath_panel_workshop_label_defaults();
                    return;
                }
            }
            else if (key == "sym_img")
            {
                // Opens the symbol picker at the stored symbol's index in the allowed list, or -1
                // if it is not listed. int.MaxValue is treated as cancelled. An index past the end
                // of the list gives an empty key and no change; for example, with six keys a
                // result of 7 fails the check 5 >= 7.
                object[] keys = new object[] { };
                if (sym_lst != null) sym_lst.getKeyList(ref keys);

                int sym_idx = 0;
                sym_idx = Array.IndexOf<object>(keys, sym);

                int dlg_idx = int.MaxValue;
                dlg_idx = BarWorkshopDlg.ath_dim_pos_sld_sel("", "*DIM_BGLA*", 0, "PANEL", sym_idx, this.m_helpTopic);

                bool dlg_flag = (dlg_idx == int.MaxValue) ? false : true;

                string sym_ = "";
                if (keys.Length - 1 >= dlg_idx) sym_ = (string)keys[dlg_idx];

                bool flag = (sym_.Length > 0) ? true : false;

                if (dlg_flag)
                {
                    // This path copies GEN but sets neither the FRAME bit nor ROWS. Both are then
                    // applied by the repaint in ath_panel_workshop_label_defaults.
                    if (flag && sym_ != sym)
                    {
                        act_key = new Cpl_Net.DataKey();
                        act_key.set(new object[] { sym_, "GEN" });
                        Cpl_Net.DataItem sym_parms = sym_lst.get(act_key);

                        keys = new object[] { };
                        if (sym_parms != null) sym_parms.getKeyList(ref keys);
                        for (int i = 0; i < keys.Length; i++)
                        {
                            act_tab = 0;
                            if (sym_parms.get(keys[i], ref act_tab))
                            {
                                Cpl_Net.Main.cfgSet(new object[] { "*DIM_BGLA*", keys[i] }, act_tab);
                            }
                        }

                        Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "SYM" }, sym_);
                        ath_panel_workshop_label_defaults();
                        return;
                    }
                }
            }
            else if (key == "format")
            {
                // The *LDR* and *DIM_BGLA* entries are read before APPL, TYPE and RELEASE are
                // written. When the format dialog returns false, those values are handed back to
                // cfgSet. On a true result, the section is simply repainted.
                object ldr_parm = Cpl_Net.Main.cfgGet("*LDR*");
                object dimstyle_parms = Cpl_Net.Main.cfgGet("*DIM_BGLA*");

                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "APPL" }, "ATH");
                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "TYPE" }, "PANEL");
                int[] scl_parms = new int[] { 3 };

                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, scl_parms);

                bool dlg_rsl = LanlaVo.LspDlg.Ldr(true, this.Handle.ToInt32());
                if (dlg_rsl)
                {
                    ath_panel_workshop_label_defaults();
                    return;
                }
                else
                {
                    Cpl_Net.Main.cfgSet("*LDR*", ldr_parm);
                    Cpl_Net.Main.cfgSet("*DIM_BGLA*", dimstyle_parms);
                }
            }
        }

        /// <summary>
        /// Resolves the labeling symbol and seeds *DIM_BGLA* from it without touching any control.
        /// SYM falls back to the first allowed key when the stored one is not allowed. ROWS and
        /// TYPE PANEL go to *LDR*, and the symbol's GEN item is merged into *DIM_BGLA*. ALIGN is
        /// then set to CC and bit 128 is ORed into FRAME.
        /// </summary>
        private void ath_panel_workshop_label_defaults0()
        {
            this.m_defaults_is_running = true;

            Cpl_Net.DataItem sym_lst = ath_panel_workshop_sym_lst();


            string sym = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "SYM" }, ref sym);

            object[] sym_keys = new object[] { };
            if (sym_lst != null) sym_lst.getKeyList(ref sym_keys);
            // With no allowed symbols, the stored SYM is kept and written back unchanged.
            if (sym_keys.Length > 0 && Array.IndexOf(sym_keys, sym) == -1)
            {
                sym = (string)sym_keys[0];
            }
            Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "SYM" }, sym);

            int act_tab = 0;
            // ath_panel_workshop_sym_lst always returns a newly created DataItem, so sym_lst is
            // used here without a null check.
            if (sym_lst.get(new object[] { sym, "ROWS" }, ref act_tab))
            {
                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "ROWS" }, act_tab);
            }

            // TYPE PANEL is set on every resolve, the same value the format action writes before
            // opening its dialog.
            Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "TYPE" }, "PANEL");

            Cpl_Net.DataKey act_key = new Cpl_Net.DataKey();
            act_key.set(new object[] { sym, "GEN" });

            Cpl_Net.DataItem sym_parms = sym_lst.get(act_key);

            Cpl_Net.DataItem dimstyle_parms = Cpl_Net.Main.cfgGet("*DIM_BGLA*");

            // An existing *DIM_BGLA* entry is merged with the symbol's GEN item. Only when no
            // *DIM_BGLA* exists yet does the GEN item become the whole entry.
            if (dimstyle_parms != null)
            {
                dimstyle_parms.mergeFrom(sym_parms, true);
                Cpl_Net.Main.cfgSet("*DIM_BGLA*", dimstyle_parms);
            }
            else
            {
                Cpl_Net.Main.cfgSet("*DIM_BGLA*", sym_parms);
            }

            // ALIGN is forced after the merge, so no merged value can replace it.
            Cpl_Net.Main.cfgSet(new object[] { "*DIM_BGLA*", "ALIGN" }, "CC");

            int bit_flg = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*DIM_BGLA*", "FRAME" }, ref bit_flg);
            bit_flg = 128 | bit_flg;
            Cpl_Net.Main.cfgSet(new object[] { "*DIM_BGLA*", "FRAME" }, bit_flg);


            this.m_defaults_is_running = false;

        }

        /// <summary>
        /// Repaints the labeling section. It first brings the configuration in line: SYM fallback,
        /// GEN merge, IS_DIM copies, ROWS and the FRAME bit. If IS_TXT is 1, it then fills the
        /// symbol combo, the six flag boxes, the format labels and the preview. Otherwise it clears
        /// and disables them.
        /// </summary>
        private void ath_panel_workshop_label_defaults()
        {
            this.m_defaults_is_running = true;

            ath.dim_pos_layer();


            // act_dim_parms is read before the merge below. ANNOSCALE, DIMSTYLE, DIMSCALE and the
            // effective height therefore come from *DIM_BGLA* as it was on entry.
            Cpl_Net.DataItem act_dim_parms = Cpl_Net.Main.cfgGet("*DIM_BGLA*");
            if (act_dim_parms == null) act_dim_parms = new Cpl_Net.DataItem();

            // datatype bool
            bool is_anno = false;
            act_dim_parms.get("ANNOSCALE", ref is_anno);

            string dim_style = "";
            act_dim_parms.get("DIMSTYLE", ref dim_style);

            // datatype string
            string dim_layer = "";
            Cpl_Net.Main.cfgGet(new object[] { "*DIM_BGLA*", "LAYER" }, ref dim_layer);
            // An empty LAYER falls back to ldrLayer, using the annotative state read above.
            if (dim_layer.Length == 0) dim_layer = Cpl_Net.Main.ldrLayer(false, is_anno);
            

            int is_text = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "LABEL", "IS_TXT" }, ref is_text);


            Cpl_Net.DataItem sym_lst = ath_panel_workshop_sym_lst();

            string sym = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "SYM" }, ref sym);

            object[] sym_keys = new object[] { };
            if (sym_lst != null) sym_lst.getKeyList(ref sym_keys);
            if (sym_keys.Length > 0 && Array.IndexOf(sym_keys, sym ) == -1)
            {
                sym = (string)sym_keys[0];
            }

            double dim_scale = 0;
            // DIMSCALE from *DIM_BGLA* is used when present; the host's dimscale is used only when
            // that entry lacks it. The annotative scale is computed as in the dimension section, 1
            // / cannoscalevalue.
            if (!act_dim_parms.get("DIMSCALE", ref dim_scale))
                dim_scale = (double)Cpl_Net.Main.acadGetVar("dimscale");
            double anno_scale = 1.0 / (double)Cpl_Net.Main.acadGetVar("cannoscalevalue");

            // Labeling Symbol defaults from dim_pos_sld-Dialog

            Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "SYM" }, sym);

            Cpl_Net.DataKey act_key = new Cpl_Net.DataKey();
            act_key.set(new object[] { sym, "GEN" });

            Cpl_Net.DataItem sym_parms = sym_lst.get(act_key);

            Cpl_Net.DataItem dimstyle_parms = Cpl_Net.Main.cfgGet("*DIM_BGLA*");

            if (dimstyle_parms != null)
            {
                dimstyle_parms.mergeFrom(sym_parms, true);
                Cpl_Net.Main.cfgSet("*DIM_BGLA*", dimstyle_parms);
            }
            else
            {
                Cpl_Net.Main.cfgSet("*DIM_BGLA*", sym_parms);
            }

            bool is_dim = false;
            // Only the on case is copied into *DIM_BGLA* here. *LDR* IS_DIM below receives the
            // *BGLA* value in either case, or 0 when it is missing.
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_DIM" }, ref is_dim);
            if (is_dim)
            {
                // Apply is_dim - Parameter
                Cpl_Net.Main.cfgSet(new object[] { "*DIM_BGLA*", "IS_DIM" }, 1);
            }


            int act_tab = 0;
            if (sym_lst != null)
            {
                if (sym_lst.get(new object[] { sym, "ROWS" }, ref act_tab))
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "ROWS" }, act_tab);
                }
            }

            act_tab = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_DIM" }, ref act_tab);
            Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "IS_DIM" }, act_tab);

            // hier ist die besonderheit

            int bit_is_pos = 0;
            // Each of these three is true only when its key exists and holds 0; a missing key
            // counts as false. So with text off, IS_PAN is set to 1 only when IS_POS, IS_PAN and
            // IS_DIM are all explicitly 0. If any of them is missing or non-zero, nothing changes.
            bool is_pos = (Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_POS" }, ref bit_is_pos) && (bit_is_pos==0)) ? true:false;

            int bit_is_pan = 0;
            bool is_pan = (Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_PAN" }, ref bit_is_pan) && (bit_is_pan==0)) ? true:false;

            int bit_is_dim = 0;
            bool is_dim_b = (Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_DIM" }, ref bit_is_dim) && (bit_is_dim==0)) ? true:false;

            if (is_text == 0 && is_pos && is_pan && is_dim_b)
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "IS_PAN" }, 1);
            }


            int bit_flg = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*DIM_BGLA*", "FRAME" }, ref bit_flg);
            bit_flg = 128 | bit_flg;
            Cpl_Net.Main.cfgSet(new object[] { "*DIM_BGLA*", "FRAME" }, bit_flg);

            // The effective text height comes from cpl.ldrTxtHeff, applied to the *DIM_BGLA*
            // values read on entry.
            double txt_height_eff = cpl.ldrTxtHeff(act_dim_parms);

            
            if (is_text == 1)
            {
                cb_sym_lst.Items.Clear();

                sym_keys = new object[] { };
                if (sym_lst != null) sym_lst.getKeyList(ref sym_keys);
                for (int i = 0; i < sym_keys.Length; i++)
				{
                    // Only string keys get a combo entry, inserted at the key's own index so combo
                    // index i matches key i. Every key that ath_panel_workshop_sym_lst produces is
                    // a string.
                    if (sym_keys[i].GetType() == typeof(string))
                    {
                        string sym_lbl = "";
                        sym_lst.get(new object[] { sym_keys[i], "LABEL" }, ref sym_lbl);
                        cb_sym_lst.Items.Insert(i, sym_lbl);
                    }
				}

                sym_keys = new object[] { };
                if (sym_lst != null) sym_lst.getKeyList(ref sym_keys);
                // The stored SYM is selected by its key index. Because the guard is set, this does
                // not run the sym_lst action.
                int sym_idx = Array.IndexOf(sym_keys, sym);
                if (sym_idx != -1) cb_sym_lst.SelectedIndex = sym_idx;

                // The combo is usable only when at least one symbol is allowed.
                cb_sym_lst.Enabled = (cb_sym_lst.Items.Count > 0) ? true : false;

                // Each flag box is checked only for the exact value 1. Missing or other values
                // show as unchecked.
                act_tab = 0;
                Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_ANR" }, ref act_tab);
                chk_is_anr.Checked = (act_tab == 1) ? true : false;

                act_tab = 0;
                Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_POS" }, ref act_tab);
                chk_is_pos.Checked = (act_tab == 1) ? true : false;

                act_tab = 0;
                Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_NAME" }, ref act_tab);
                chk_is_name.Checked = (act_tab == 1) ? true : false;

                act_tab = 0;
                Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_ORDER" }, ref act_tab);
                chk_is_order.Checked = (act_tab == 1) ? true : false;

                act_tab = 0;
                Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_LABEL" }, ref act_tab);
                chk_is_label.Checked = (act_tab == 1) ? true : false;

                act_tab = 0;
                Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_DIM" }, ref act_tab);
                chk_is_ext.Checked = (act_tab == 1) ? true : false;

                lbl_dimstyle2.Text = dim_style;
                this.pb_annosymbol2.Visible = is_anno;
                // The scale label shows the annotative scale when ANNOSCALE is set, otherwise
                // DIMSCALE, both with one decimal.
                lbl_dimscale2.Text = is_anno ? anno_scale.ToString("0.0") : dim_scale.ToString("0.0");
                lbl_heff2.Text = txt_height_eff.ToString("0.0");

                lbl_layer2.Text = dim_layer;
                this.pb_color2.Visible = true;
                Cpl_Net.Color dim_color = new Cpl_Net.Color();
                Cpl_Net.Main.layerColor(ref dim_color, dim_layer);
                pb_color2.BackColor = dim_color.asColor();

                // All labeling inputs, including the preview, are enabled together when text is
                // on.
                System.Windows.Forms.Control[] controls = new System.Windows.Forms.Control[] {
                    cb_sym_lst,
                    pb_sym_img,
                    chk_is_anr,
                    chk_is_pos,
                    chk_is_name,
                    chk_is_order,
                    chk_is_label,
                    chk_is_ext,
                    btn_format
                };

                foreach (System.Windows.Forms.Control cont in controls)
                {
                    cont.Enabled = true;
                }

                this.pb_sym_img.Visible = true;

                Cpl_Net.DataItem dim_parms = Cpl_Net.Main.cfgGet("*DIM_BGLA*");
                Cpl_Net.DataItem ldr_parms = Cpl_Net.Main.cfgGet("*LDR*");

                // The preview is rebuilt from scratch each time. It is cleared, the current
                // *DIM_BGLA* and *LDR* entries are published as *LDR_PARM* GEN and PARM, and then
                // the display list from gdx_image_ldr is added and zoomed to its extents.
                pb_sym_img.gdx().clear();
                Cpl_Net.Main.cfgSet(new object[] { "*LDR_PARM*", "GEN" }, dim_parms);
                Cpl_Net.Main.cfgSet(new object[] { "*LDR_PARM*", "PARM" }, ldr_parms);
                pb_sym_img.gdx().AddDisplayList(Cpl_Net.Main.gdx_image_ldr());
                pb_sym_img.zoomExtents();
            }
            else
            {
                // With text off, the boxes are unchecked while the guard is set, so their
                // CheckedChanged events do not clear the *BGLA* flags. The stored flags are kept
                // and reappear when text is switched on again.
                cb_sym_lst.Items.Clear();
                cb_sym_lst.Enabled = false;
                chk_is_anr.Checked = false;
                chk_is_pos.Checked = false;
                chk_is_name.Checked = false;
                chk_is_order.Checked = false;
                chk_is_label.Checked = false;
                chk_is_ext.Checked = false;

                this.pb_annosymbol2.Visible = false;
                lbl_dimstyle2.Text = "";
                lbl_dimscale2.Text = "";
                lbl_heff2.Text = "";

                lbl_layer2.Text = "";
                this.pb_color2.Visible = false;

                System.Windows.Forms.Control[] controls = new System.Windows.Forms.Control[] {
                    cb_sym_lst,
                    chk_is_anr,
                    chk_is_pos,
                    chk_is_name,
                    chk_is_order,
                    chk_is_label,
                    chk_is_ext,
                    btn_format
                };

                foreach (System.Windows.Forms.Control cont in controls)
                {
                    cont.Enabled = false;
                }
                // The preview is disabled separately because it is not in the list above.
                this.pb_sym_img.Enabled = false;
            }

            this.m_defaults_is_running = false;
        }


        // Drawing

        private void ath_panel_workshop_drawing_action(string key)
        {
            // Handles the drawing section. It first resolves the template key, falling back to the
            // first available one, then the save path and prefix, the template's layouts, the
            // scale table and the scale mode. Then it runs the branch for key inside try. The
            // catch takes exceptions from every branch, but only the prefix branch restores
            // anything there.
            if (m_defaults_is_running) return;

            Cpl_Net.DataItem barform_lst = BarWorkshopDlg.ath_bar_work_form_lst("ATH", "ath_work");
            // A missing template list is replaced by an empty item, so the key lookups below run
            // against an empty list.
            if (barform_lst == null) barform_lst = new Cpl_Net.DataItem();

            string act_barform_key = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DWT" }, ref act_barform_key);

            object[] barform_keys = new object[] { };
            if (barform_lst != null) barform_lst.getKeyList(ref barform_keys);
            if (barform_keys.Length > 0 && Array.IndexOf(barform_keys, act_barform_key) == -1)
                act_barform_key = (string)barform_keys[0];

            string act_barform_path = "";
            barform_lst.get(act_barform_key, ref act_barform_path);


            string act_path = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "PATH" }, ref act_path);

            string act_prefix = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "PREFIX" }, ref act_prefix);

            // cpl.dwg_bkr_layouts supplies the layout names of the resolved template. The stored
            // LAYOUT falls back to the first of them.
            string[] act_lay_lst = cpl.dwg_bkr_layouts(act_barform_key);
            string act_layout = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "LAYOUT" }, ref act_layout);

            if (act_lay_lst.Length > 0 && Array.IndexOf(act_lay_lst, act_layout) == -1)
                act_layout = act_lay_lst[0];

            Cpl_Net.DataItem scale_ttab = Cpl_Net.Main.acad_scales();
            string act_scale = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "CANNOSCALE" }, ref act_scale);

            object[] scale_keys = new object[] { };
            if (scale_ttab != null) scale_ttab.getKeyList(ref scale_keys);

            if (scale_keys.Length > 0 && Array.IndexOf(scale_keys, act_scale) == -1)
                act_scale = (string)scale_keys[0];

            string act_sclmode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "SCALEMODE" }, ref act_sclmode);

            try
            {
                if (key == "dwt")
                {
                    // The combo index is mapped into the template key list. Before a different
                    // template is stored, ath_bar_workshop_att_binds is called with the drawing
                    // MODE and true; then DWT is written and the section is repainted. Selecting
                    // the current template does nothing.
                    int dwt_idx = cb_dwt.SelectedIndex;

                    string dwt = "";
                    barform_keys = new object[] { };
                    if (barform_lst != null) barform_lst.getKeyList(ref barform_keys);
                    if (barform_keys.Length > 0 && dwt_idx != -1)
                        dwt = (string)barform_keys[dwt_idx];

                    if (act_barform_key != dwt)
                    {
                        string mode = "";
                        Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "MODE" }, ref mode);
                        BarWorkshopAttDlg.ath_bar_workshop_att_binds(mode, true);

                        Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DWT" }, dwt);
                        ath_panel_workshop_drawing_defaults();
                        return;
                    }
                }
                else if (key == "layout")
                {
                    // Layout follows the same pattern. ath_panel_workshop_drawing_defaults fills
                    // the combo with the same names, in the same order, as act_lay_lst.
                    int lay_idx = this.cb_layout.SelectedIndex;

                    string layout = "";
                    if (act_lay_lst.Length > 0)
                        layout = (string)act_lay_lst[lay_idx];

                    if (act_layout != layout)
                    {
                        string mode = "";
                        Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "MODE" }, ref mode);
                        BarWorkshopAttDlg.ath_bar_workshop_att_binds(mode, true);

                        Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "LAYOUT" }, layout);
                        ath_panel_workshop_drawing_defaults();
                        return;
                    }

                }
                else if (key == "fit")
                {
                    // FIT and FIX only set SCALEMODE. The repaint enables the scale combo only for
                    // FIX.
                    Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "SCALEMODE" }, "FIT");
                    ath_panel_workshop_drawing_defaults();
                    return;
                }
                else if (key == "fix")
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "SCALEMODE" }, "FIX");
                    ath_panel_workshop_drawing_defaults();
                    return;
                }
                else if (key == "scales")
                {
                    // The scale is stored without a repaint, since the combo already shows the
                    // choice. An index outside the scale keys stores an empty string.
                    scale_keys = new object[] { };
                    if (scale_ttab != null) scale_ttab.getKeyList(ref scale_keys);

                    string cscale = "";
                    int cscale_idx = -1;
                    cscale_idx = this.cb_scales.SelectedIndex;


                    if (cscale_idx != -1 && cscale_idx < scale_keys.Length)
                        cscale = (string)scale_keys[cscale_idx];

                    if (act_scale != cscale)
                    {
                        Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "CANNOSCALE" }, cscale);
                        return;
                    }
                }
                else if (key == "page")
                {
                    // The trimmed text is passed to strIncrement with 0 and stored only when that
                    // returns true. The repaint then writes PAGE back into tb_page, so text that
                    // was not accepted is replaced by the last stored page.
                    string page = this.tb_page.Text.Trim();
                    if (Cpl_Net.Main.strIncrement(ref page, 0))
                        Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "PAGE" }, page);

                    ath_panel_workshop_drawing_defaults();
                    return;
                }
                else if (key == "att_attach")
                {
                    // Opens the attribute assignment dialog for *PANEL_EXT* as a modal dialog. Its
                    // result is not used.
                    BarWorkshopAttDlg dlg = new BarWorkshopAttDlg("*PANEL_EXT*");
                    dlg.ShowDialog();
                    return;
                }
                else if (key == "path_get")
                {
                    // The folder dialog starts at the stored path. A false return or an empty path
                    // leaves PATH unchanged and skips the repaint.
                    if (Cpl_Net.Main.dlFolder(ref act_path,
                        Cpl_Net.Main.getMsg("ATH_BAR_120", "Werkstattzeichnungen")))
                    {
                        if (act_path.Length > 0)
                        {
                            Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "PATH" }, act_path);
                            ath_panel_workshop_drawing_defaults();
                            return;
                        }
                    }
                }
                else if (key == "prefix")
                {
                    // The prefix is cleaned through strName. If the typed text ended with a space,
                    // one space is appended to the cleaned result, and an empty result gets none.
                    // The Substring call only runs when the text is not blank, so it has at least
                    // one character. The cleaned text goes back into the box and into PREFIX,
                    // without a repaint.
                    string delimiter = "";
                    if (tb_prefix.Text.Trim() == "")
                        delimiter = " ";
                    else if (tb_prefix.Text.Substring(tb_prefix.Text.Length - 1, 1) == " ")
                        delimiter = " ";
                    else
                        delimiter = "";

                    string final = tb_prefix.Text;
                    final = Cpl_Net.Main.strName(final);
                    if (final != "") final = final + delimiter;

                    tb_prefix.Text = final;

                    // Aktualisierung
                    Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "PREFIX" }, final);
                    return;
                }
                else if (key == "files")
                {
                    // The files are listed using the path and prefix as stored in configuration,
                    // not the text currently in the box.
                    BarWorkshopDlg.ath_bar_workshop_files(act_path, act_prefix);
                    return;
                }
            }
            catch
            {
                // If anything in the prefix branch throws, the box is reset to the stored PREFIX,
                // so it shows the saved value again.
                if (key == "prefix")
                {
                    // Aktualisierung
                    Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "PREFIX" }, ref act_prefix);
                    this.tb_prefix.Text = act_prefix;
                }
            }
        }

        /// <summary>
        /// Fills the drawing section from *PANEL_EXT*. With a resolved template key, it reads the
        /// template through cpl.dwg_bkr_read and writes DWT, LAYOUT, CANNOSCALE and SCALEMODE back
        /// after the fallbacks. It then fills the template, layout and scale combos. With no
        /// template key at all, the section is collapsed and disabled.
        /// </summary>
        private void ath_panel_workshop_drawing_defaults()
        {
            this.m_defaults_is_running = true;

            // Datenmodell holen
            // wenn kein Datenmodell in der ini-Datei wird ein 
            // leere Liste geliefert. 

            Cpl_Net.DataItem barform_lst = BarWorkshopDlg.ath_bar_work_form_lst("ATH", "ath_work");
            if (barform_lst == null) barform_lst = new Cpl_Net.DataItem();

            // DWT
            string act_barform_key = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DWT" }, ref act_barform_key);

            object[] barform_keys = new object[] { };
            if (barform_lst != null) barform_lst.getKeyList(ref barform_keys);
            if (barform_keys.Length > 0 && Array.IndexOf(barform_keys, act_barform_key) == -1)
                act_barform_key = (string)barform_keys[0];

            string act_barform_path = "";
            barform_lst.get(act_barform_key, ref act_barform_path);

            // Bauteil
            string act_path = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "PATH" }, ref act_path);

            string act_prefix = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "PREFIX" }, ref act_prefix);

            string act_page = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "PAGE" }, ref act_page);
            // tb_page is set before the template check, so it shows the stored page even when no
            // template exists.
            this.tb_page.Text = act_page;

            // finde DWT in systemordner

            if (act_barform_key.Length > 0)
            {
                // The section is enabled whenever a template key resolves, which undoes an earlier
                // disable.
                this.athModalPopup1.Enabled = true;

                cpl.dwg_bkr_read(act_barform_key, act_barform_path);
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DWT" }, act_barform_key);

                barform_keys = new object[] { };
                if (barform_lst != null) barform_lst.getKeyList(ref barform_keys);

                cb_dwt.Items.Clear();
                foreach (string barform in barform_keys)
                {
                    // Bezeichnung
                    string dwt_lbl = barform;
                    // Template names are shortened for display by removing the ath_work prefix in
                    // lower or upper case; for example, ath_work_Standard shows as Standard. The
                    // combo index still follows the template key order.
                    if (barform.ToLower().Contains("ath_work"))
                    {
                        dwt_lbl = dwt_lbl.Replace("ath_work_", "");
                        dwt_lbl = dwt_lbl.Replace("ATH_WORK_", "");
                        dwt_lbl = dwt_lbl.Replace("ath_work", "");
                        dwt_lbl = dwt_lbl.Replace("ATH_WORK", "");
                    }
                    cb_dwt.Items.Add(dwt_lbl);
                }

                // finde Zeichnung im aktuellen Dokument

                string[] layouts = cpl.dwg_bkr_layouts(act_barform_key);

                string act_lay = "";
                Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "LAYOUT" }, ref act_lay);
                // Layout and scale fall back to their first entry when the stored value is not
                // listed. SCALEMODE is written back unchanged, and an empty value is shown as FIT
                // below.
                if (layouts.Length > 0 && Array.IndexOf(layouts, act_lay) == -1)
                    act_lay = layouts[0];

                // Scale Modell holen

                Cpl_Net.DataItem scale_ttab = Cpl_Net.Main.acad_scales();

                string scl_key = "";
                Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "CANNOSCALE" }, ref scl_key);

                barform_keys = new object[] { };
                if (scale_ttab != null) scale_ttab.getKeyList(ref barform_keys);
                // barform_keys is reused here to hold the scale table's keys, not template keys.
                if (barform_keys.Length > 0 && Array.IndexOf(barform_keys, scl_key) == -1)
                    scl_key = (string)barform_keys[0];

                // scalemode

                string scale_mode = "";
                Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "SCALEMODE" }, ref scale_mode);

                // Datenmodell aktualisieren

                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "LAYOUT" }, act_lay);
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "CANNOSCALE" }, scl_key);
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "SCALEMODE" }, scale_mode);

                // Controls aktualisieren

                barform_keys = new object[] { };
                if (barform_lst != null) barform_lst.getKeyList(ref barform_keys);
                // The combos are selected by index while the guard is set, so their
                // SelectedIndexChanged handlers return without writing.
                if (barform_keys.Length > 0 && Array.IndexOf(barform_keys, act_barform_key) != -1)
                    cb_dwt.SelectedIndex = Array.IndexOf(barform_keys, act_barform_key);
                this.lbl_dwt_path.Text = act_barform_path;

                this.lbl_path.Text = act_path;
                this.tb_prefix.Text = act_prefix;

                // Layouts

                this.cb_layout.Items.Clear();

                foreach (string lay in layouts)
                {
                    this.cb_layout.Items.Add(lay);
                }


                if (layouts.Length > 0 && Array.IndexOf(layouts, act_lay) != -1)
                    this.cb_layout.SelectedIndex = Array.IndexOf(layouts, act_lay);

                // datatype: DataItem
                this.cb_scales.Items.Clear();

                barform_keys = new object[] { };
                if (scale_ttab != null) scale_ttab.getKeyList(ref barform_keys);

                foreach (string key in barform_keys)
                {
                    this.cb_scales.Items.Add(key);
                }
                if (scl_key.Length > 0 && barform_keys.Length > 0 &&
                    Array.IndexOf(barform_keys, scl_key) != -1)
                {
                    this.cb_scales.SelectedIndex = Array.IndexOf(barform_keys, scl_key);
                }

                // datatype: string
                if (scale_mode == "FIX")
                {
                    // Only FIX enables the scale list. FIT and any other value disable it.
                    this.radio_fix.Checked = true;
                    this.radio_fit.Checked = false;
                    this.cb_scales.Enabled = true;
                }
                else
                {
                    this.radio_fix.Checked = false;
                    this.radio_fit.Checked = true;
                    this.cb_scales.Enabled = false;
                }

            }
            else
            {
                this.athModalPopup1.Collapse();
                this.athModalPopup1.Enabled = false;
            }

            this.m_defaults_is_running = false;
        }


        // Grundlage

        public static Cpl_Net.DataItem ath_panel_workshop_sym_lst()
        {
            // use is fixed to G, so only symbols whose USE list contains G can pass the filter
            // below.
            string use = "G";

            bool is_anr = false;
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_ANR" }, ref is_anr);

            bool is_pos = false;
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_POS" }, ref is_pos);

            bool is_name = false;
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_NAME" }, ref is_name);

            bool is_order = false;
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_ORDER" }, ref is_order);

            bool is_label = false;
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_LABEL" }, ref is_label);

            bool is_dim = false;
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "IS_DIM" }, ref is_dim);

            // bit_flag packs the six *BGLA* flags with weights ANR 1, POS 2, NAME 4, ORDER 8,
            // LABEL 16 and IS_DIM 32; for example, position plus extent gives 34.
            int bit_flag = (is_anr ? 1 : 0) + (is_pos ? 2 : 0) + (is_name ? 4 : 0) +
                (is_order ? 8 : 0) + (is_label ? 16 : 0) + (is_dim ? 32 : 0);

            int flag_nbr = (is_anr ? 1 : 0) + (is_pos ? 1 : 0) + (is_name ? 1 : 0) +
                (is_order ? 1 : 0) + (is_label ? 1 : 0) + (is_dim ? 1 : 0);


            // anr_pos_name_order_label is true when any of the flags weighted 1, 2, 4 or 8 is set.
            // The multi variant also requires the masked value not to be a single flag, meaning at
            // least two of those four are set. Examples: ANR plus POS gives 3, so both are true;
            // POS alone gives 2, so only the first is true. LABEL (16) takes part in neither.
            bool anr_pos_name_order_label = (bit_flag & 15) != 0;
            bool multi_anr_pos_name_order_label =
                anr_pos_name_order_label &&
                !CplArray.Contains<int>(new int[] { 1, 2, 4, 8 }, bit_flag & 15);

            bool anr_pos_label =
                !CplArray.Contains<int>(new int[] { 1, 2, 4, 8, 16, 32 }, bit_flag);

            bool combi_pair = 2 < flag_nbr;

            // There are 21 one-entry items, one per symbol variant, filled in order; the last
            // entry leaves idx at 20. Plain and leader variants share a key, such as ATH_LDR_1,
            // and differ in USE, LABEL and SLIDE. The G filter therefore keeps exactly one variant
            // of each such pair.
            Cpl_Net.DataItem[] sym_lst = new Cpl_Net.DataItem[21];
            for (int i = 0; i < sym_lst.Length; i++)
            {
                sym_lst[i] = new Cpl_Net.DataItem();
            }

            // Symbols

            int idx = 0;
            // Each entry holds LABEL, SLIDE, CODE, GRP, USE, ROWS (leader forms only) and a GEN
            // subtree. GEN contains FRAME and, for the leader forms, BASELINE. GEN is what gets
            // copied or merged into *DIM_BGLA*.
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "LABEL" }, Cpl_Net.Main.getMsg("BGLA48", "Einzeilig"));
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "SLIDE" }, "ATH_POS(ATH_LDR_1G)");
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "CODE" }, new int[] { 7, 5, 3, 1 });
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "GRP" }, "ATH_LDR");
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "USE" }, new string[] { "G" });
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "ROWS" }, 1);
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "GEN", "BASELINE" }, 0);
            idx++;

            sym_lst[idx].set(new object[] { "ATH_LDR_1", "LABEL" }, Cpl_Net.Main.getMsg("BGLA31", "Fuehrung einzeilig"));
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "SLIDE" }, "ATH_POS(ATH_LDR_1)");
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "CODE" }, new int[] { 7, 5, 3, 1 });
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "GRP" }, "ATH_LDR");
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "USE" }, new string[] { "P" });
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "ROWS" }, 1);
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_1", "GEN", "BASELINE" }, 0);
            idx++;

            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "LABEL" }, Cpl_Net.Main.getMsg("BGLA49", "Einzeilig, unterstrichen"));
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "SLIDE" }, "ATH_POS(ATH_LDR_1GU)");
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "CODE" }, new int[] { 7, 5, 3, 1 });
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "GRP" }, "ATH_LDR_U");
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "USE" }, new string[] { "G" });
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "ROWS" }, 1);
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "GEN", "BASELINE" }, 1);
            idx++;

            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "LABEL" }, Cpl_Net.Main.getMsg("BGLA50", "Fuehrung einzeilig, unterstrichen"));
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "SLIDE" }, "ATH_POS(ATH_LDR_1U)");
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "CODE" }, new int[] { 7, 5, 3, 1 });
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "GRP" }, "ATH_LDR_U");
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "USE" }, new string[] { "P" });
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "ROWS" }, 1);
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_1U", "GEN", "BASELINE" }, 1);
            idx++;

            sym_lst[idx].set(new object[] { "ATH_LDR_2", "LABEL" }, Cpl_Net.Main.getMsg("BGLA51", "Zweizeilig"));
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "SLIDE" }, "ATH_POS(ATH_LDR_2G)");
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "CODE" }, new int[] { 7, 5, 3 });
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "GRP" }, "ATH_LDR");
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "USE" }, new string[] { "G" });
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "ROWS" }, 2);
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "GEN", "BASELINE" }, 0);
            idx++;

            sym_lst[idx].set(new object[] { "ATH_LDR_2", "LABEL" }, Cpl_Net.Main.getMsg("BGLA32", "Fuehrung zweizeilig"));
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "SLIDE" }, "ATH_POS(ATH_LDR_2)");
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "CODE" }, new int[] { 7, 5, 3 });
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "GRP" }, "ATH_LDR");
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "USE" }, new string[] { "P" });
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "ROWS" }, 2);
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_2", "GEN", "BASELINE" }, 0);
            idx++;

            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "LABEL" }, Cpl_Net.Main.getMsg("BGLA52", "Zweizeilig, unterstrichen"));
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "SLIDE" }, "ATH_POS(ATH_LDR_2GU)");
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "CODE" }, new int[] { 7, 5, 3 });
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "GRP" }, "ATH_LDR_U");
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "USE" }, new string[] { "G" });
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "ROWS" }, 2);
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "GEN", "BASELINE" }, 1);
            idx++;

            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "LABEL" }, Cpl_Net.Main.getMsg("BGLA53", "Fuehrung zweizeilig, unterstrichen"));
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "SLIDE" }, "ATH_POS(ATH_LDR_2U)");
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "CODE" }, new int[] { 7, 5, 3 });
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "GRP" }, "ATH_LDR_U");
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "USE" }, new string[] { "P" });
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "ROWS" }, 2);
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_2U", "GEN", "BASELINE" }, 1);
            idx++;

            sym_lst[idx].set(new object[] { "ATH_LDR_3", "LABEL" }, Cpl_Net.Main.getMsg("BGLA54", "Dreizeilig"));
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "SLIDE" }, "ATH_POS(ATH_LDR_3G)");
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "CODE" }, new int[] { 7 });
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "GRP" }, "ATH_LDR");
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "USE" }, new string[] { "G" });
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "ROWS" }, 3);
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "GEN", "BASELINE" }, 0);
            idx++;

            sym_lst[idx].set(new object[] { "ATH_LDR_3", "LABEL" }, Cpl_Net.Main.getMsg("BGLA33", "Fuehrung dreizeilig"));
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "SLIDE" }, "ATH_POS(ATH_LDR_3)");
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "CODE" }, new int[] { 7 });
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "GRP" }, "ATH_LDR");
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "USE" }, new string[] { "P" });
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "ROWS" }, 3);
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_3", "GEN", "BASELINE" }, 0);
            idx++;

            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "LABEL" }, Cpl_Net.Main.getMsg("BGLA55", "Dreizeilig, unterstrichen"));
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "SLIDE" }, "ATH_POS(ATH_LDR_3GU)");
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "CODE" }, new int[] { 7 });
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "GRP" }, "ATH_LDR_U");
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "USE" }, new string[] { "G" });
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "ROWS" }, 3);
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "GEN", "BASELINE" }, 1);
            idx++;

            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "LABEL" }, Cpl_Net.Main.getMsg("BGLA56", "Fuehrung dreizeilig, unterstrichen"));
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "SLIDE" }, "ATH_POS(ATH_LDR_3U)");
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "CODE" }, new int[] { 7 });
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "GRP" }, "ATH_LDR_U");
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "USE" }, new string[] { "P" });
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "ROWS" }, 3);
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "GEN", "FRAME" }, 0);
            sym_lst[idx].set(new object[] { "ATH_LDR_3U", "GEN", "BASELINE" }, 1);
            idx++;

            // The POS_SYM entries have a non-zero FRAME and no ROWS. Their FRAME decides the extra
            // filter below.
            sym_lst[idx].set(new object[] { "POS_SYM_2", "LABEL" }, Cpl_Net.Main.getMsg("BGLA40", "Abgerundet"));
            sym_lst[idx].set(new object[] { "POS_SYM_2", "SLIDE" }, "ATH_POS(POS_SYM_2)");
            sym_lst[idx].set(new object[] { "POS_SYM_2", "CODE" }, new int[] { 3, 1 });
            sym_lst[idx].set(new object[] { "POS_SYM_2", "GRP" }, "POS_SYM_A");
            sym_lst[idx].set(new object[] { "POS_SYM_2", "USE" }, new string[] { "G", "P" });
            sym_lst[idx].set(new object[] { "POS_SYM_2", "GEN", "FRAME" }, 6);
            idx++;

            sym_lst[idx].set(new object[] { "POS_SYM_1", "LABEL" }, Cpl_Net.Main.getMsg("BGLA34", "Abgerundet, geteilt"));
            sym_lst[idx].set(new object[] { "POS_SYM_1", "SLIDE" }, "ATH_POS(POS_SYM_1)");
            sym_lst[idx].set(new object[] { "POS_SYM_1", "CODE" }, new int[] { 3 });
            sym_lst[idx].set(new object[] { "POS_SYM_1", "GRP" }, "POS_SYM_AT");
            sym_lst[idx].set(new object[] { "POS_SYM_1", "USE" }, new string[] { "G", "P" });
            sym_lst[idx].set(new object[] { "POS_SYM_1", "GEN", "FRAME" }, 38);
            idx++;

            sym_lst[idx].set(new object[] { "POS_SYM_4", "LABEL" }, Cpl_Net.Main.getMsg("BGLA35", "Rechteck"));
            sym_lst[idx].set(new object[] { "POS_SYM_4", "SLIDE" }, "ATH_POS(POS_SYM_4)");
            sym_lst[idx].set(new object[] { "POS_SYM_4", "CODE" }, new int[] { 3, 1 });
            sym_lst[idx].set(new object[] { "POS_SYM_4", "GRP" }, "POS_SYM_R");
            sym_lst[idx].set(new object[] { "POS_SYM_4", "USE" }, new string[] { "G", "P" });
            sym_lst[idx].set(new object[] { "POS_SYM_4", "GEN", "FRAME" }, 5);
            idx++;

            sym_lst[idx].set(new object[] { "POS_SYM_3", "LABEL" }, Cpl_Net.Main.getMsg("BGLA36", "Rechteck, vertikal geteilt"));
            sym_lst[idx].set(new object[] { "POS_SYM_3", "SLIDE" }, "ATH_POS(POS_SYM_3)");
            sym_lst[idx].set(new object[] { "POS_SYM_3", "CODE" }, new int[] { 3 });
            sym_lst[idx].set(new object[] { "POS_SYM_3", "GRP" }, "POS_SYM_RV");
            sym_lst[idx].set(new object[] { "POS_SYM_3", "USE" }, new string[] { "G", "P" });
            sym_lst[idx].set(new object[] { "POS_SYM_3", "GEN", "FRAME" }, 37);
            idx++;

            sym_lst[idx].set(new object[] { "POS_SYM_5", "LABEL" }, Cpl_Net.Main.getMsg("BGLA37", "Rechteck, horizontal geteilt"));
            sym_lst[idx].set(new object[] { "POS_SYM_5", "SLIDE" }, "ATH_POS(POS_SYM_5)");
            sym_lst[idx].set(new object[] { "POS_SYM_5", "CODE" }, new int[] { 3 });
            sym_lst[idx].set(new object[] { "POS_SYM_5", "GRP" }, "POS_SYM_RH");
            sym_lst[idx].set(new object[] { "POS_SYM_5", "USE" }, new string[] { "G", "P" });
            sym_lst[idx].set(new object[] { "POS_SYM_5", "GEN", "FRAME" }, 21);
            idx++;

            sym_lst[idx].set(new object[] { "POS_SYM_6", "LABEL" }, Cpl_Net.Main.getMsg("BGLA38", "Kreis"));
            sym_lst[idx].set(new object[] { "POS_SYM_6", "SLIDE" }, "ATH_POS(POS_SYM_6)");
            sym_lst[idx].set(new object[] { "POS_SYM_6", "CODE" }, new int[] { 3, 1 });
            sym_lst[idx].set(new object[] { "POS_SYM_6", "GRP" }, "POS_SYM_K");
            sym_lst[idx].set(new object[] { "POS_SYM_6", "USE" }, new string[] { "G", "P" });
            sym_lst[idx].set(new object[] { "POS_SYM_6", "GEN", "FRAME" }, 2);
            idx++;

            sym_lst[idx].set(new object[] { "POS_SYM_7", "LABEL" }, Cpl_Net.Main.getMsg("BGLA39", "Kreis, geteilt"));
            sym_lst[idx].set(new object[] { "POS_SYM_7", "SLIDE" }, "ATH_POS(POS_SYM_7)");
            sym_lst[idx].set(new object[] { "POS_SYM_7", "CODE" }, new int[] { 3 });
            sym_lst[idx].set(new object[] { "POS_SYM_7", "GRP" }, "POS_SYM_KH");
            sym_lst[idx].set(new object[] { "POS_SYM_7", "USE" }, new string[] { "G", "P" });
            sym_lst[idx].set(new object[] { "POS_SYM_7", "GEN", "FRAME" }, 18);
            idx++;

            sym_lst[idx].set(new object[] { "POS_SYM_8", "LABEL" }, Cpl_Net.Main.getMsg("BGLA57", "Rhombus"));
            sym_lst[idx].set(new object[] { "POS_SYM_8", "SLIDE" }, "ATH_POS(POS_SYM_8)");
            sym_lst[idx].set(new object[] { "POS_SYM_8", "CODE" }, new int[] { 3, 1 });
            sym_lst[idx].set(new object[] { "POS_SYM_8", "GRP" }, "POS_SYM_T");
            sym_lst[idx].set(new object[] { "POS_SYM_8", "USE" }, new string[] { "G", "P" });
            sym_lst[idx].set(new object[] { "POS_SYM_8", "GEN", "FRAME" }, 3);
            idx++;

            sym_lst[idx].set(new object[] { "POS_SYM_9", "LABEL" }, Cpl_Net.Main.getMsg("BGLA58", "Rhombus, geteilt"));
            sym_lst[idx].set(new object[] { "POS_SYM_9", "SLIDE" }, "ATH_POS(POS_SYM_9)");
            sym_lst[idx].set(new object[] { "POS_SYM_9", "CODE" }, new int[] { 3 });
            sym_lst[idx].set(new object[] { "POS_SYM_9", "GRP" }, "POS_SYM_TH");
            sym_lst[idx].set(new object[] { "POS_SYM_9", "USE" }, new string[] { "G", "P" });
            sym_lst[idx].set(new object[] { "POS_SYM_9", "GEN", "FRAME" }, 19);

            // Check

            Cpl_Net.DataItem sym_lst1 = new Cpl_Net.DataItem();
            // Builds the list of symbols allowed for the current text flags. Callers treat an
            // empty result as "no symbols". This method always returns an item, possibly an empty
            // one.
            for (int i = 0; i < sym_lst.Length; i++)
            {
                // Each item has exactly one top-level key, so keys[0] is that symbol's key.
                object[] keys = new object[] { };
                if (sym_lst[i] != null) sym_lst[i].getKeyList(ref keys);

                int num; bool anno;

                num = 0;
                // FRAME is split in two: the bits in mask 48 set anno, and the low four bits (mask
                // 15) give num. Example: POS_SYM_1 has 38, so anno is true and num is 6. POS_SYM_2
                // has 6, so anno is false and num is 6. The leader forms have 0, so num is 0 and
                // they skip the extra check.
                sym_lst[i].get(new object[] { keys[0], "GEN", "FRAME" }, ref num);
                anno = (0 == (num & 48)) ? false : true;
                num = 15 & num;

                int rows = 0;
                sym_lst[i].get(new object[] { keys[0], "ROWS" }, ref rows);

                bool flg = true;

                string[] use_lst = new string[] { };
                sym_lst[i].get(new object[] { keys[0], "USE" }, ref use_lst);

                // A symbol is rejected when no flag is set, when its USE lacks G, or when num is
                // non-zero and either anno is set without two of ANR/POS/NAME/ORDER, or none of
                // those four is set. Examples: ANR alone (1) admits POS_SYM_2 but not POS_SYM_1;
                // ANR plus POS (3) admits both; IS_DIM alone (32) admits only the six G leader
                // forms.
                if (bit_flag == 0)
                    flg = false;
                else if (!CplArray.Contains<string>(use_lst, use))
                    flg = false;
                else if (num != 0) // pos sym
                {
                    if (anno && !multi_anr_pos_name_order_label)
                        flg = false;
                    else if (!anr_pos_name_order_label)
                        flg = false;
                }


                if (flg)
                {
                    // The symbol's subtree is copied into the result under its own key, so callers
                    // look up paths such as SYM/GEN and SYM/ROWS directly. Because use is fixed to
                    // G, no two passing entries share a key.
                    Cpl_Net.DataKey act_key = new Cpl_Net.DataKey();
                    act_key.set(new object[] { keys[0] });
                    Cpl_Net.DataItem act_obj = sym_lst[i].get(act_key);
                    sym_lst1.set(keys[0], act_obj);
                }
            }

            return sym_lst1;
        }

        /// <summary>
        /// True when the allowed symbol list for the current *BGLA* flags has no keys. That happens
        /// exactly when all six flags are off, because any set flag lets the six G leader forms
        /// through.
        /// </summary>
        private static bool ath_panel_workshop_sym_lst_is_empty()
        {
            object[] keys = new object[] { };
            Cpl_Net.DataItem lst = ath_panel_workshop_sym_lst();
            if (lst != null) lst.getKeyList(ref keys);
            return keys.Length == 0;
        }

        /// <summary>
        /// Counts the parts to be produced across all panels under *PANEL_EXT* PANELS, after
        /// dropping an empty-string key. Every remaining key is cast to Cpl_Net.Ename. Example with
        /// panels of EVAL 3/SHEET 1 and EVAL 2/SHEET 0: EVAL on gives 6, only SHEET on gives 3,
        /// neither gives 2, and SHEET_ONLY gives 1.
        /// </summary>
        public static int ath_panel_workshop_parts()
        {
            Cpl_Net.DataItem parts = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "PANELS" });
            // A missing PANELS entry counts as an empty list and gives 0.
            if (parts == null) parts = new Cpl_Net.DataItem();

            bool is_sheet = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "SHEET" }, ref is_sheet);

            bool is_sheet_only = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "SHEET_ONLY" }, ref is_sheet_only);

            bool is_eval = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "EVAL" }, ref is_eval);

            int total_nbr = 0;

            object[] ent_keys = new object[] { };
            if (parts != null) parts.getKeyList(ref ent_keys);
            ent_keys = CplArray.Remove<object>(ent_keys, "");
            foreach (Cpl_Net.Ename ent in ent_keys)
            {
                // SHEET_ONLY is tested first, so it overrides EVAL and SHEET. With EVAL on, the
                // SHEET counts are added whether or not SHEET itself is set.
                if (is_sheet_only)
                {
                    int nbr_sheets = 0;
                    parts.get(new object[] { ent, "SHEET" }, ref nbr_sheets);
                    total_nbr = total_nbr + nbr_sheets;
                }
                else if (!is_eval && !is_sheet)
                {
                    total_nbr++;
                }
                else if (!is_eval)
                {
                    total_nbr++;
                    int nbr_sheets = 0;
                    parts.get(new object[] { ent, "SHEET" }, ref nbr_sheets);
                    total_nbr = total_nbr + nbr_sheets;
                }
                else
                {
                    int evals = 0;
                    parts.get(new object[] { ent, "EVAL" }, ref evals);
                    total_nbr = total_nbr + evals;

                    int nbr_sheets = 0;
                    parts.get(new object[] { ent, "SHEET" }, ref nbr_sheets);
                    total_nbr = total_nbr + nbr_sheets;
                }
            }


            return total_nbr;
        }

        /// <summary>
        /// Collects the CPOS value of every REF child of every order in ACT_ORDER, without
        /// duplicates, and sorts the result. REF child keys are listed with cfgDir and must be
        /// ints; a child without CPOS is skipped. The sorted order is what lb_tag_pos shows and
        /// what the tag_pos_lst action maps indices back through.
        /// </summary>
        private string[] ath_panel_ext_positions()
        {
            object[] act_order_artikel = new object[] { };
            string[] act_key = new string[] { };

            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "ACT_ORDER" }, ref act_key);
            // A missing or empty ACT_ORDER leaves the order array empty, so the result is an empty
            // array.
            if (act_key != null && act_key.Length > 0)
            {
                act_order_artikel = new object[act_key.Length];
                act_key.CopyTo(act_order_artikel, 0);
            }

            string[] panel_ext_positions = new string[] { };

            foreach (string s in act_order_artikel)
            {
                object[] tree_line = new object[] { };
                Cpl_Net.Main.cfgDir(new object[] { "*PANEL_EXT*", "POSITION", s, "REF" }, ref tree_line);

                foreach (int t in tree_line)
                {
                    string panel_ext_position = "";
                    if (Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "POSITION", s, "REF",
                        t, "CPOS" }, ref panel_ext_position))
                    {
                        panel_ext_positions = cpl.lst_cons_uniq(panel_ext_position, panel_ext_positions);
                    }
                }
            }

            Array.Sort(panel_ext_positions);

            return panel_ext_positions;
        }

        /// <summary>
        /// The same for tagging mode. The keys directly under TAGGING/&lt;order&gt; are the tags;
        /// they are merged without duplicates across every order in ACT_ORDER and sorted.
        /// </summary>
        private string[] ath_panel_ext_tags()
        {
            object[] act_order_artikel = new object[] { };
            string[] act_key = new string[] { };

            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "ACT_ORDER" }, ref act_key);
            if (act_key != null && act_key.Length > 0)
            {
                act_order_artikel = new object[act_key.Length];
                act_key.CopyTo(act_order_artikel, 0);
            }

            string[] panel_ext_bild_nr = new string[] { };

            foreach (string s in act_order_artikel)
            {
                object[] tree_line = new object[] { };
                Cpl_Net.Main.cfgDir(new object[] { "*PANEL_EXT*", "TAGGING", s }, ref tree_line);

                foreach (string t in tree_line)
                {
                    panel_ext_bild_nr = cpl.lst_cons_uniq(t, panel_ext_bild_nr);
                }
            }

            Array.Sort(panel_ext_bild_nr);

            return panel_ext_bild_nr;
        }

        /// <summary>
        /// Disposes the designer container, when present, before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelWorkshopDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.radio_sr = new System.Windows.Forms.RadioButton();
            this.radio_sw = new System.Windows.Forms.RadioButton();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.chk_is_rot = new System.Windows.Forms.CheckBox();
            this.lbl7 = new System.Windows.Forms.Label();
            this.chk_outl = new System.Windows.Forms.CheckBox();
            this.chk_sheet_only = new System.Windows.Forms.CheckBox();
            this.chk_sheet = new System.Windows.Forms.CheckBox();
            this.chk_eval = new System.Windows.Forms.CheckBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.error_tagging_pb = new System.Windows.Forms.PictureBox();
            this.error_tagging_lbl = new SolriNia.Controls.CplScrollLabel();
            this.athFlowLayoutForPopup1 = new SolriNia.Controls.CplFlowLayoutForPopup();
            this.athModalPopup_Check1 = new SolriNia.Controls.CplModalPopup_Check();
            this.gb14 = new System.Windows.Forms.GroupBox();
            this.chk_MO = new System.Windows.Forms.CheckBox();
            this.lbl_dimscale = new System.Windows.Forms.Label();
            this.chk_annoscale = new System.Windows.Forms.CheckBox();
            this.pb_annosymbol = new System.Windows.Forms.PictureBox();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.chk_RE = new System.Windows.Forms.CheckBox();
            this.chk_LE = new System.Windows.Forms.CheckBox();
            this.chk_CP = new System.Windows.Forms.CheckBox();
            this.chk_BU = new System.Windows.Forms.CheckBox();
            this.chk_RA = new System.Windows.Forms.CheckBox();
            this.chk_WI = new System.Windows.Forms.CheckBox();
            this.chk_KM = new System.Windows.Forms.CheckBox();
            this.chk_GM = new System.Windows.Forms.CheckBox();
            this.lbl_layer = new System.Windows.Forms.Label();
            this.pb_color = new System.Windows.Forms.PictureBox();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl_heff = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl_dimstyle = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.athModalPopup_Check2 = new SolriNia.Controls.CplModalPopup_Check();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.lbl_dimscale2 = new System.Windows.Forms.Label();
            this.chk_annoscale2 = new System.Windows.Forms.CheckBox();
            this.pb_annosymbol2 = new System.Windows.Forms.PictureBox();
            this.btn_format = new System.Windows.Forms.Button();
            this.lbl_layer2 = new System.Windows.Forms.Label();
            this.pb_color2 = new System.Windows.Forms.PictureBox();
            this.lbl6 = new System.Windows.Forms.Label();
            this.lbl_heff2 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.lbl_dimstyle2 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.pb_sym_img = new SolriNia.Controls.CplDisplayImage();
            this.cb_sym_lst = new System.Windows.Forms.ComboBox();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.chk_is_ext = new System.Windows.Forms.CheckBox();
            this.chk_is_name = new System.Windows.Forms.CheckBox();
            this.chk_is_label = new System.Windows.Forms.CheckBox();
            this.chk_is_order = new System.Windows.Forms.CheckBox();
            this.chk_is_pos = new System.Windows.Forms.CheckBox();
            this.chk_is_anr = new System.Windows.Forms.CheckBox();
            this.athModalPopup1 = new SolriNia.Controls.CplModalPopup();
            this.tb_page = new SolriNia.Controls.cplTextBox();
            this.lbl_page = new System.Windows.Forms.Label();
            this.gb13 = new System.Windows.Forms.GroupBox();
            this.btn_files = new System.Windows.Forms.Button();
            this.tb_prefix = new SolriNia.Controls.cplTextBox();
            this.btn_path_get = new System.Windows.Forms.Button();
            this.lbl_prefix = new System.Windows.Forms.Label();
            this.lbl_path = new SolriNia.Controls.CplScrollLabel();
            this.btn_att_attach = new System.Windows.Forms.Button();
            this.gb12 = new System.Windows.Forms.GroupBox();
            this.cb_scales = new System.Windows.Forms.ComboBox();
            this.radio_fix = new System.Windows.Forms.RadioButton();
            this.radio_fit = new System.Windows.Forms.RadioButton();
            this.gb11 = new System.Windows.Forms.GroupBox();
            this.cb_layout = new System.Windows.Forms.ComboBox();
            this.gb10 = new System.Windows.Forms.GroupBox();
            this.lbl_dwt_path = new SolriNia.Controls.CplScrollLabel();
            this.cb_dwt = new System.Windows.Forms.ComboBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.radio_wblock = new System.Windows.Forms.RadioButton();
            this.radio_ucs = new System.Windows.Forms.RadioButton();
            this.radio_wcs = new System.Windows.Forms.RadioButton();
            this.InternalGroupBox = new System.Windows.Forms.GroupBox();
            this.InternalCheckBox = new System.Windows.Forms.CheckBox();
            this.InternalButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbl_tag_pos = new System.Windows.Forms.Label();
            this.lb_tag_pos = new System.Windows.Forms.ListBox();
            this.tagging_radio = new System.Windows.Forms.RadioButton();
            this.position_radio = new System.Windows.Forms.RadioButton();
            this.error_pb = new System.Windows.Forms.PictureBox();
            this.lb_bt_lst = new System.Windows.Forms.ListBox();
            this.lbl_parts = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_tagging_pb)).BeginInit();
            this.athFlowLayoutForPopup1.SuspendLayout();
            this.athModalPopup_Check1.InternalGroupBox.SuspendLayout();
            this.athModalPopup_Check1.SuspendLayout();
            this.gb14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol)).BeginInit();
            this.gb7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color)).BeginInit();
            this.athModalPopup_Check2.InternalGroupBox.SuspendLayout();
            this.athModalPopup_Check2.SuspendLayout();
            this.gb9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_sym_img)).BeginInit();
            this.gb8.SuspendLayout();
            this.athModalPopup1.InternalGroupBox.SuspendLayout();
            this.athModalPopup1.SuspendLayout();
            this.gb13.SuspendLayout();
            this.gb12.SuspendLayout();
            this.gb11.SuspendLayout();
            this.gb10.SuspendLayout();
            this.gb6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(544, 609);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.radio_sr);
            this.gb1.Controls.Add(this.radio_sw);
            this.gb1.Location = new System.Drawing.Point(12, 222);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(410, 68);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Ansicht";
            // 
            // radio_sr
            // 
            this.radio_sr.AutoSize = true;
            this.radio_sr.Location = new System.Drawing.Point(16, 43);
            this.radio_sr.Name = "radio_sr";
            this.radio_sr.Size = new System.Drawing.Size(75, 17);
            this.radio_sr.TabIndex = 2;
            this.radio_sr.TabStop = true;
            this.radio_sr.Text = "Raumseite";
            this.radio_sr.UseVisualStyleBackColor = true;
            this.radio_sr.Click += new System.EventHandler(this.radio_sr_Click);
            // 
            // radio_sw
            // 
            this.radio_sw.AutoSize = true;
            this.radio_sw.Location = new System.Drawing.Point(16, 20);
            this.radio_sw.Name = "radio_sw";
            this.radio_sw.Size = new System.Drawing.Size(79, 17);
            this.radio_sw.TabIndex = 1;
            this.radio_sw.TabStop = true;
            this.radio_sw.Text = "Wetterseite";
            this.radio_sw.UseVisualStyleBackColor = true;
            this.radio_sw.Click += new System.EventHandler(this.radio_sw_Click);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.chk_is_rot);
            this.gb2.Controls.Add(this.lbl7);
            this.gb2.Controls.Add(this.chk_outl);
            this.gb2.Controls.Add(this.chk_sheet_only);
            this.gb2.Controls.Add(this.chk_sheet);
            this.gb2.Controls.Add(this.chk_eval);
            this.gb2.Location = new System.Drawing.Point(12, 299);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(410, 169);
            this.gb2.TabIndex = 2;
            this.gb2.TabStop = false;
            this.gb2.Text = "Erzeugen";
            // 
            // chk_is_rot
            // 
            this.chk_is_rot.AutoSize = true;
            this.chk_is_rot.Location = new System.Drawing.Point(16, 40);
            this.chk_is_rot.Name = "chk_is_rot";
            this.chk_is_rot.Size = new System.Drawing.Size(105, 17);
            this.chk_is_rot.TabIndex = 5;
            this.chk_is_rot.Text = "Konturen drehen";
            this.chk_is_rot.UseVisualStyleBackColor = true;
            this.chk_is_rot.CheckedChanged += new System.EventHandler(this.chk_is_rot_CheckedChanged);
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(13, 77);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(72, 13);
            this.lbl7.TabIndex = 1;
            this.lbl7.Text = "Kastenpaneel";
            // 
            // chk_outl
            // 
            this.chk_outl.AutoSize = true;
            this.chk_outl.Location = new System.Drawing.Point(16, 143);
            this.chk_outl.Name = "chk_outl";
            this.chk_outl.Size = new System.Drawing.Size(116, 17);
            this.chk_outl.TabIndex = 4;
            this.chk_outl.Text = "Fertigmaß einfügen";
            this.chk_outl.UseVisualStyleBackColor = true;
            this.chk_outl.CheckedChanged += new System.EventHandler(this.chk_outl_CheckedChanged);
            // 
            // chk_sheet_only
            // 
            this.chk_sheet_only.AutoSize = true;
            this.chk_sheet_only.Location = new System.Drawing.Point(16, 120);
            this.chk_sheet_only.Name = "chk_sheet_only";
            this.chk_sheet_only.Size = new System.Drawing.Size(150, 17);
            this.chk_sheet_only.TabIndex = 3;
            this.chk_sheet_only.Text = "nur Kantbleche auswerten";
            this.chk_sheet_only.UseVisualStyleBackColor = true;
            this.chk_sheet_only.CheckedChanged += new System.EventHandler(this.chk_sheet_only_CheckedChanged);
            // 
            // chk_sheet
            // 
            this.chk_sheet.AutoSize = true;
            this.chk_sheet.Location = new System.Drawing.Point(16, 97);
            this.chk_sheet.Name = "chk_sheet";
            this.chk_sheet.Size = new System.Drawing.Size(110, 17);
            this.chk_sheet.TabIndex = 2;
            this.chk_sheet.Text = "Bleche abwickeln";
            this.chk_sheet.UseVisualStyleBackColor = true;
            this.chk_sheet.CheckedChanged += new System.EventHandler(this.chk_sheet_CheckedChanged);
            // 
            // chk_eval
            // 
            this.chk_eval.AutoSize = true;
            this.chk_eval.Location = new System.Drawing.Point(16, 19);
            this.chk_eval.Name = "chk_eval";
            this.chk_eval.Size = new System.Drawing.Size(162, 17);
            this.chk_eval.TabIndex = 0;
            this.chk_eval.Text = "Schichten einzeln auswerten";
            this.chk_eval.UseVisualStyleBackColor = true;
            this.chk_eval.CheckedChanged += new System.EventHandler(this.chk_eval_CheckedChanged);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.error_tagging_pb);
            this.gb5.Controls.Add(this.error_tagging_lbl);
            this.gb5.Controls.Add(this.athFlowLayoutForPopup1);
            this.gb5.Controls.Add(this.gb6);
            this.gb5.Location = new System.Drawing.Point(428, 12);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(346, 585);
            this.gb5.TabIndex = 4;
            this.gb5.TabStop = false;
            this.gb5.Text = "Ausgabe";
            // 
            // error_tagging_pb
            // 
            this.error_tagging_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.error_tagging_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_tagging_pb.Image = global::SolriNia.Properties.Resources.attention;
            this.error_tagging_pb.Location = new System.Drawing.Point(12, 565);
            this.error_tagging_pb.Name = "error_tagging_pb";
            this.error_tagging_pb.Size = new System.Drawing.Size(14, 14);
            this.error_tagging_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_tagging_pb.TabIndex = 48;
            this.error_tagging_pb.TabStop = false;
            this.error_tagging_pb.Visible = false;
            // 
            // error_tagging_lbl
            // 
            this.error_tagging_lbl.BackColor = System.Drawing.SystemColors.Control;
            this.error_tagging_lbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.error_tagging_lbl.Location = new System.Drawing.Point(31, 566);
            this.error_tagging_lbl.Name = "error_tagging_lbl";
            this.error_tagging_lbl.ReadOnly = true;
            this.error_tagging_lbl.Size = new System.Drawing.Size(309, 13);
            this.error_tagging_lbl.TabIndex = 47;
            this.error_tagging_lbl.Text = "error";
            this.error_tagging_lbl.Visible = false;
            // 
            // athFlowLayoutForPopup1
            // 
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check1);
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check2);
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup1);
            this.athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.athFlowLayoutForPopup1.Location = new System.Drawing.Point(9, 76);
            this.athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
            this.athFlowLayoutForPopup1.Size = new System.Drawing.Size(331, 484);
            this.athFlowLayoutForPopup1.TabIndex = 1;
            // 
            // athModalPopup_Check1
            // 
            this.athModalPopup_Check1.AutoSize = true;
            this.athModalPopup_Check1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup_Check1.BackColor = System.Drawing.Color.Transparent;
            // 
            // athModalPopup_Check1.InternalButton
            // 
            this.athModalPopup_Check1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check1.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup_Check1.InternalButton.Image")));
            this.athModalPopup_Check1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup_Check1.InternalButton.Location = new System.Drawing.Point(24, 0);
            this.athModalPopup_Check1.InternalButton.Name = "InternalButton";
            this.athModalPopup_Check1.InternalButton.Size = new System.Drawing.Size(289, 23);
            this.athModalPopup_Check1.InternalButton.TabIndex = 0;
            this.athModalPopup_Check1.InternalButton.Tag = "btn_dimension";
            this.athModalPopup_Check1.InternalButton.Text = "Bemaßung";
            this.athModalPopup_Check1.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup_Check1.InternalButton.Click += new System.EventHandler(this.athModalPopup_Check1_InternalButton_Click);
            // 
            // athModalPopup_Check1.InternalCheckBox
            // 
            this.athModalPopup_Check1.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            this.athModalPopup_Check1.InternalCheckBox.Name = "InternalCheckBox";
            this.athModalPopup_Check1.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            this.athModalPopup_Check1.InternalCheckBox.TabIndex = 2;
            this.athModalPopup_Check1.InternalCheckBox.Tag = "mode2";
            this.athModalPopup_Check1.InternalCheckBox.UseVisualStyleBackColor = true;
            this.athModalPopup_Check1.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup_Check1_InternalCheckBox_CheckedChanged);
            // 
            // athModalPopup_Check1.InternalGroupBox
            // 
            this.athModalPopup_Check1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.gb14);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_dimscale);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.chk_annoscale);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.pb_annosymbol);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.gb7);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_layer);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.pb_color);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl3);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_heff);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl2);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_dimstyle);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl1);
            this.athModalPopup_Check1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup_Check1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup_Check1.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup_Check1.InternalGroupBox.Size = new System.Drawing.Size(310, 350);
            this.athModalPopup_Check1.InternalGroupBox.TabIndex = 1;
            this.athModalPopup_Check1.InternalGroupBox.TabStop = false;
            this.athModalPopup_Check1.InternalGroupBox.Visible = false;
            this.athModalPopup_Check1.Location = new System.Drawing.Point(3, 3);
            this.athModalPopup_Check1.Name = "athModalPopup_Check1";
            this.athModalPopup_Check1.Size = new System.Drawing.Size(317, 379);
            this.athModalPopup_Check1.TabIndex = 0;
            // 
            // gb14
            // 
            this.gb14.Controls.Add(this.chk_MO);
            this.gb14.Location = new System.Drawing.Point(153, 112);
            this.gb14.Name = "gb14";
            this.gb14.Size = new System.Drawing.Size(146, 228);
            this.gb14.TabIndex = 37;
            this.gb14.TabStop = false;
            this.gb14.Text = "Optional";
            // 
            // chk_MO
            // 
            this.chk_MO.AutoSize = true;
            this.chk_MO.Location = new System.Drawing.Point(6, 19);
            this.chk_MO.Name = "chk_MO";
            this.chk_MO.Size = new System.Drawing.Size(107, 17);
            this.chk_MO.TabIndex = 1;
            this.chk_MO.Text = "Modellbemaßung";
            this.chk_MO.UseVisualStyleBackColor = true;
            this.chk_MO.CheckedChanged += new System.EventHandler(this.chk_MO_CheckedChanged);
            // 
            // lbl_dimscale
            // 
            this.lbl_dimscale.AutoSize = true;
            this.lbl_dimscale.Location = new System.Drawing.Point(142, 43);
            this.lbl_dimscale.Name = "lbl_dimscale";
            this.lbl_dimscale.Size = new System.Drawing.Size(22, 13);
            this.lbl_dimscale.TabIndex = 3;
            this.lbl_dimscale.Text = "1.0";
            // 
            // chk_annoscale
            // 
            this.chk_annoscale.AutoSize = true;
            this.chk_annoscale.Enabled = false;
            this.chk_annoscale.Location = new System.Drawing.Point(20, 42);
            this.chk_annoscale.Name = "chk_annoscale";
            this.chk_annoscale.Size = new System.Drawing.Size(73, 17);
            this.chk_annoscale.TabIndex = 2;
            this.chk_annoscale.Text = "Skalierbar";
            this.chk_annoscale.UseVisualStyleBackColor = true;
            // 
            // pb_annosymbol
            // 
            this.pb_annosymbol.BackColor = System.Drawing.Color.Transparent;
            this.pb_annosymbol.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
            this.pb_annosymbol.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_annosymbol.Location = new System.Drawing.Point(119, 42);
            this.pb_annosymbol.Name = "pb_annosymbol";
            this.pb_annosymbol.Size = new System.Drawing.Size(17, 17);
            this.pb_annosymbol.TabIndex = 36;
            this.pb_annosymbol.TabStop = false;
            this.pb_annosymbol.Visible = false;
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.chk_RE);
            this.gb7.Controls.Add(this.chk_LE);
            this.gb7.Controls.Add(this.chk_CP);
            this.gb7.Controls.Add(this.chk_BU);
            this.gb7.Controls.Add(this.chk_RA);
            this.gb7.Controls.Add(this.chk_WI);
            this.gb7.Controls.Add(this.chk_KM);
            this.gb7.Controls.Add(this.chk_GM);
            this.gb7.Location = new System.Drawing.Point(14, 112);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(129, 229);
            this.gb7.TabIndex = 8;
            this.gb7.TabStop = false;
            this.gb7.Text = "Bemaßen";
            // 
            // chk_RE
            // 
            this.chk_RE.AutoSize = true;
            this.chk_RE.Location = new System.Drawing.Point(6, 203);
            this.chk_RE.Name = "chk_RE";
            this.chk_RE.Size = new System.Drawing.Size(73, 17);
            this.chk_RE.TabIndex = 7;
            this.chk_RE.Text = "Rechteck";
            this.chk_RE.UseVisualStyleBackColor = true;
            this.chk_RE.CheckedChanged += new System.EventHandler(this.chk_RE_CheckedChanged);
            // 
            // chk_LE
            // 
            this.chk_LE.AutoSize = true;
            this.chk_LE.Location = new System.Drawing.Point(6, 157);
            this.chk_LE.Name = "chk_LE";
            this.chk_LE.Size = new System.Drawing.Size(86, 17);
            this.chk_LE.TabIndex = 6;
            this.chk_LE.Text = "Kantenlänge";
            this.chk_LE.UseVisualStyleBackColor = true;
            this.chk_LE.CheckedChanged += new System.EventHandler(this.chk_LE_CheckedChanged);
            // 
            // chk_CP
            // 
            this.chk_CP.AutoSize = true;
            this.chk_CP.Location = new System.Drawing.Point(6, 134);
            this.chk_CP.Name = "chk_CP";
            this.chk_CP.Size = new System.Drawing.Size(97, 17);
            this.chk_CP.TabIndex = 5;
            this.chk_CP.Text = "Zentrumspunkt";
            this.chk_CP.UseVisualStyleBackColor = true;
            this.chk_CP.CheckedChanged += new System.EventHandler(this.chk_CP_CheckedChanged);
            // 
            // chk_BU
            // 
            this.chk_BU.AutoSize = true;
            this.chk_BU.Location = new System.Drawing.Point(6, 111);
            this.chk_BU.Name = "chk_BU";
            this.chk_BU.Size = new System.Drawing.Size(89, 17);
            this.chk_BU.TabIndex = 4;
            this.chk_BU.Text = "Ausbuchtung";
            this.chk_BU.UseVisualStyleBackColor = true;
            this.chk_BU.CheckedChanged += new System.EventHandler(this.chk_BU_CheckedChanged);
            // 
            // chk_RA
            // 
            this.chk_RA.AutoSize = true;
            this.chk_RA.Location = new System.Drawing.Point(6, 88);
            this.chk_RA.Name = "chk_RA";
            this.chk_RA.Size = new System.Drawing.Size(59, 17);
            this.chk_RA.TabIndex = 3;
            this.chk_RA.Text = "Radius";
            this.chk_RA.UseVisualStyleBackColor = true;
            this.chk_RA.CheckedChanged += new System.EventHandler(this.chk_RA_CheckedChanged);
            // 
            // chk_WI
            // 
            this.chk_WI.AutoSize = true;
            this.chk_WI.Location = new System.Drawing.Point(6, 65);
            this.chk_WI.Name = "chk_WI";
            this.chk_WI.Size = new System.Drawing.Size(59, 17);
            this.chk_WI.TabIndex = 2;
            this.chk_WI.Text = "Winkel";
            this.chk_WI.UseVisualStyleBackColor = true;
            this.chk_WI.CheckedChanged += new System.EventHandler(this.chk_WI_CheckedChanged);
            // 
            // chk_KM
            // 
            this.chk_KM.AutoSize = true;
            this.chk_KM.Location = new System.Drawing.Point(6, 42);
            this.chk_KM.Name = "chk_KM";
            this.chk_KM.Size = new System.Drawing.Size(77, 17);
            this.chk_KM.TabIndex = 1;
            this.chk_KM.Text = "Kettenmaß";
            this.chk_KM.UseVisualStyleBackColor = true;
            this.chk_KM.CheckedChanged += new System.EventHandler(this.chk_KM_CheckedChanged);
            // 
            // chk_GM
            // 
            this.chk_GM.AutoSize = true;
            this.chk_GM.Location = new System.Drawing.Point(6, 19);
            this.chk_GM.Name = "chk_GM";
            this.chk_GM.Size = new System.Drawing.Size(72, 17);
            this.chk_GM.TabIndex = 0;
            this.chk_GM.Text = "Größtmaß";
            this.chk_GM.UseVisualStyleBackColor = true;
            this.chk_GM.CheckedChanged += new System.EventHandler(this.chk_GM_CheckedChanged);
            // 
            // lbl_layer
            // 
            this.lbl_layer.AutoSize = true;
            this.lbl_layer.Location = new System.Drawing.Point(142, 86);
            this.lbl_layer.Name = "lbl_layer";
            this.lbl_layer.Size = new System.Drawing.Size(27, 13);
            this.lbl_layer.TabIndex = 7;
            this.lbl_layer.Text = "DIM";
            // 
            // pb_color
            // 
            this.pb_color.BackColor = System.Drawing.Color.OrangeRed;
            this.pb_color.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_color.Location = new System.Drawing.Point(119, 86);
            this.pb_color.Name = "pb_color";
            this.pb_color.Size = new System.Drawing.Size(14, 14);
            this.pb_color.TabIndex = 34;
            this.pb_color.TabStop = false;
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(17, 86);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(33, 13);
            this.lbl3.TabIndex = 6;
            this.lbl3.Text = "Layer";
            // 
            // lbl_heff
            // 
            this.lbl_heff.AutoSize = true;
            this.lbl_heff.Location = new System.Drawing.Point(142, 66);
            this.lbl_heff.Name = "lbl_heff";
            this.lbl_heff.Size = new System.Drawing.Size(22, 13);
            this.lbl_heff.TabIndex = 5;
            this.lbl_heff.Text = "3.5";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(17, 66);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(70, 13);
            this.lbl2.TabIndex = 4;
            this.lbl2.Text = "Texthöhe eff.";
            // 
            // lbl_dimstyle
            // 
            this.lbl_dimstyle.AutoSize = true;
            this.lbl_dimstyle.Location = new System.Drawing.Point(142, 22);
            this.lbl_dimstyle.Name = "lbl_dimstyle";
            this.lbl_dimstyle.Size = new System.Drawing.Size(51, 13);
            this.lbl_dimstyle.TabIndex = 1;
            this.lbl_dimstyle.Text = "ATHENA";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(17, 22);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(75, 13);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "Bemaßungsstil";
            // 
            // athModalPopup_Check2
            // 
            this.athModalPopup_Check2.AutoSize = true;
            this.athModalPopup_Check2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup_Check2.BackColor = System.Drawing.Color.Transparent;
            // 
            // athModalPopup_Check2.InternalButton
            // 
            this.athModalPopup_Check2.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check2.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup_Check2.InternalButton.Image")));
            this.athModalPopup_Check2.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup_Check2.InternalButton.Location = new System.Drawing.Point(24, 0);
            this.athModalPopup_Check2.InternalButton.Name = "InternalButton";
            this.athModalPopup_Check2.InternalButton.Size = new System.Drawing.Size(289, 23);
            this.athModalPopup_Check2.InternalButton.TabIndex = 0;
            this.athModalPopup_Check2.InternalButton.Tag = "btn_labeling";
            this.athModalPopup_Check2.InternalButton.Text = "Beschriftung";
            this.athModalPopup_Check2.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup_Check2.InternalButton.Click += new System.EventHandler(this.athModalPopup_Check2_InternalButton_Click);
            // 
            // athModalPopup_Check2.InternalCheckBox
            // 
            this.athModalPopup_Check2.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            this.athModalPopup_Check2.InternalCheckBox.Name = "InternalCheckBox";
            this.athModalPopup_Check2.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            this.athModalPopup_Check2.InternalCheckBox.TabIndex = 2;
            this.athModalPopup_Check2.InternalCheckBox.Tag = "mode2";
            this.athModalPopup_Check2.InternalCheckBox.UseVisualStyleBackColor = true;
            this.athModalPopup_Check2.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup_Check2_InternalCheckBox_CheckedChanged);
            // 
            // athModalPopup_Check2.InternalGroupBox
            // 
            this.athModalPopup_Check2.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.gb9);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.gb8);
            this.athModalPopup_Check2.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup_Check2.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup_Check2.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup_Check2.InternalGroupBox.Size = new System.Drawing.Size(310, 327);
            this.athModalPopup_Check2.InternalGroupBox.TabIndex = 1;
            this.athModalPopup_Check2.InternalGroupBox.TabStop = false;
            this.athModalPopup_Check2.InternalGroupBox.Visible = false;
            this.athModalPopup_Check2.Location = new System.Drawing.Point(326, 3);
            this.athModalPopup_Check2.Name = "athModalPopup_Check2";
            this.athModalPopup_Check2.Size = new System.Drawing.Size(317, 356);
            this.athModalPopup_Check2.TabIndex = 1;
            // 
            // gb9
            // 
            this.gb9.Controls.Add(this.lbl_dimscale2);
            this.gb9.Controls.Add(this.chk_annoscale2);
            this.gb9.Controls.Add(this.pb_annosymbol2);
            this.gb9.Controls.Add(this.btn_format);
            this.gb9.Controls.Add(this.lbl_layer2);
            this.gb9.Controls.Add(this.pb_color2);
            this.gb9.Controls.Add(this.lbl6);
            this.gb9.Controls.Add(this.lbl_heff2);
            this.gb9.Controls.Add(this.lbl5);
            this.gb9.Controls.Add(this.lbl_dimstyle2);
            this.gb9.Controls.Add(this.lbl4);
            this.gb9.Controls.Add(this.pb_sym_img);
            this.gb9.Controls.Add(this.cb_sym_lst);
            this.gb9.Location = new System.Drawing.Point(13, 105);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(285, 212);
            this.gb9.TabIndex = 1;
            this.gb9.TabStop = false;
            this.gb9.Text = "Format";
            // 
            // lbl_dimscale2
            // 
            this.lbl_dimscale2.AutoSize = true;
            this.lbl_dimscale2.Location = new System.Drawing.Point(131, 109);
            this.lbl_dimscale2.Name = "lbl_dimscale2";
            this.lbl_dimscale2.Size = new System.Drawing.Size(22, 13);
            this.lbl_dimscale2.TabIndex = 4;
            this.lbl_dimscale2.Text = "1.0";
            // 
            // chk_annoscale2
            // 
            this.chk_annoscale2.AutoSize = true;
            this.chk_annoscale2.Enabled = false;
            this.chk_annoscale2.Location = new System.Drawing.Point(9, 108);
            this.chk_annoscale2.Name = "chk_annoscale2";
            this.chk_annoscale2.Size = new System.Drawing.Size(73, 17);
            this.chk_annoscale2.TabIndex = 3;
            this.chk_annoscale2.Text = "Skalierbar";
            this.chk_annoscale2.UseVisualStyleBackColor = true;
            // 
            // pb_annosymbol2
            // 
            this.pb_annosymbol2.BackColor = System.Drawing.Color.Transparent;
            this.pb_annosymbol2.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
            this.pb_annosymbol2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_annosymbol2.Location = new System.Drawing.Point(106, 108);
            this.pb_annosymbol2.Name = "pb_annosymbol2";
            this.pb_annosymbol2.Size = new System.Drawing.Size(17, 17);
            this.pb_annosymbol2.TabIndex = 43;
            this.pb_annosymbol2.TabStop = false;
            this.pb_annosymbol2.Visible = false;
            // 
            // btn_format
            // 
            this.btn_format.Location = new System.Drawing.Point(9, 175);
            this.btn_format.Name = "btn_format";
            this.btn_format.Size = new System.Drawing.Size(186, 23);
            this.btn_format.TabIndex = 9;
            this.btn_format.Text = "Format...";
            this.btn_format.UseVisualStyleBackColor = true;
            this.btn_format.Click += new System.EventHandler(this.btn_format_Click);
            // 
            // lbl_layer2
            // 
            this.lbl_layer2.AutoSize = true;
            this.lbl_layer2.Location = new System.Drawing.Point(131, 148);
            this.lbl_layer2.Name = "lbl_layer2";
            this.lbl_layer2.Size = new System.Drawing.Size(27, 13);
            this.lbl_layer2.TabIndex = 8;
            this.lbl_layer2.Text = "DIM";
            // 
            // pb_color2
            // 
            this.pb_color2.BackColor = System.Drawing.Color.OrangeRed;
            this.pb_color2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_color2.Location = new System.Drawing.Point(108, 148);
            this.pb_color2.Name = "pb_color2";
            this.pb_color2.Size = new System.Drawing.Size(14, 14);
            this.pb_color2.TabIndex = 42;
            this.pb_color2.TabStop = false;
            // 
            // lbl6
            // 
            this.lbl6.AutoSize = true;
            this.lbl6.Location = new System.Drawing.Point(6, 148);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(33, 13);
            this.lbl6.TabIndex = 7;
            this.lbl6.Text = "Layer";
            // 
            // lbl_heff2
            // 
            this.lbl_heff2.AutoSize = true;
            this.lbl_heff2.Location = new System.Drawing.Point(131, 129);
            this.lbl_heff2.Name = "lbl_heff2";
            this.lbl_heff2.Size = new System.Drawing.Size(22, 13);
            this.lbl_heff2.TabIndex = 6;
            this.lbl_heff2.Text = "3.5";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(6, 128);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(70, 13);
            this.lbl5.TabIndex = 5;
            this.lbl5.Text = "Texthöhe eff.";
            // 
            // lbl_dimstyle2
            // 
            this.lbl_dimstyle2.AutoSize = true;
            this.lbl_dimstyle2.Location = new System.Drawing.Point(131, 86);
            this.lbl_dimstyle2.Name = "lbl_dimstyle2";
            this.lbl_dimstyle2.Size = new System.Drawing.Size(51, 13);
            this.lbl_dimstyle2.TabIndex = 2;
            this.lbl_dimstyle2.Text = "ATHENA";
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(6, 87);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(75, 13);
            this.lbl4.TabIndex = 1;
            this.lbl4.Text = "Bemaßungsstil";
            // 
            // pb_sym_img
            // 
            this.pb_sym_img.BackColor = System.Drawing.Color.Black;
            this.pb_sym_img.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_sym_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.pb_sym_img.Location = new System.Drawing.Point(201, 16);
            this.pb_sym_img.Name = "pb_sym_img";
            this.pb_sym_img.Size = new System.Drawing.Size(75, 69);
            this.pb_sym_img.TabIndex = 35;
            this.pb_sym_img.TabStop = false;
            this.pb_sym_img.Click += new System.EventHandler(this.pb_sym_img_Click);
            // 
            // cb_sym_lst
            // 
            this.cb_sym_lst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sym_lst.FormattingEnabled = true;
            this.cb_sym_lst.Location = new System.Drawing.Point(5, 43);
            this.cb_sym_lst.Name = "cb_sym_lst";
            this.cb_sym_lst.Size = new System.Drawing.Size(190, 21);
            this.cb_sym_lst.TabIndex = 0;
            this.cb_sym_lst.SelectedIndexChanged += new System.EventHandler(this.cb_sym_lst_SelectedIndexChanged);
            // 
            // gb8
            // 
            this.gb8.Controls.Add(this.chk_is_ext);
            this.gb8.Controls.Add(this.chk_is_name);
            this.gb8.Controls.Add(this.chk_is_label);
            this.gb8.Controls.Add(this.chk_is_order);
            this.gb8.Controls.Add(this.chk_is_pos);
            this.gb8.Controls.Add(this.chk_is_anr);
            this.gb8.Location = new System.Drawing.Point(12, 9);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(286, 90);
            this.gb8.TabIndex = 0;
            this.gb8.TabStop = false;
            this.gb8.Text = "Text";
            // 
            // chk_is_ext
            // 
            this.chk_is_ext.AutoSize = true;
            this.chk_is_ext.Location = new System.Drawing.Point(159, 65);
            this.chk_is_ext.Name = "chk_is_ext";
            this.chk_is_ext.Size = new System.Drawing.Size(65, 17);
            this.chk_is_ext.TabIndex = 5;
            this.chk_is_ext.Text = "Abmaße";
            this.chk_is_ext.UseVisualStyleBackColor = true;
            this.chk_is_ext.CheckedChanged += new System.EventHandler(this.chk_is_ext_CheckedChanged);
            // 
            // chk_is_name
            // 
            this.chk_is_name.AutoSize = true;
            this.chk_is_name.Location = new System.Drawing.Point(6, 65);
            this.chk_is_name.Name = "chk_is_name";
            this.chk_is_name.Size = new System.Drawing.Size(54, 17);
            this.chk_is_name.TabIndex = 2;
            this.chk_is_name.Text = "Name";
            this.chk_is_name.UseVisualStyleBackColor = true;
            this.chk_is_name.CheckedChanged += new System.EventHandler(this.chk_is_name_CheckedChanged);
            // 
            // chk_is_label
            // 
            this.chk_is_label.AutoSize = true;
            this.chk_is_label.Location = new System.Drawing.Point(159, 42);
            this.chk_is_label.Name = "chk_is_label";
            this.chk_is_label.Size = new System.Drawing.Size(88, 17);
            this.chk_is_label.TabIndex = 4;
            this.chk_is_label.Text = "Bezeichnung";
            this.chk_is_label.UseVisualStyleBackColor = true;
            this.chk_is_label.CheckedChanged += new System.EventHandler(this.chk_is_label_CheckedChanged);
            // 
            // chk_is_order
            // 
            this.chk_is_order.AutoSize = true;
            this.chk_is_order.Location = new System.Drawing.Point(159, 19);
            this.chk_is_order.Name = "chk_is_order";
            this.chk_is_order.Size = new System.Drawing.Size(55, 17);
            this.chk_is_order.TabIndex = 3;
            this.chk_is_order.Text = "Artikel";
            this.chk_is_order.UseVisualStyleBackColor = true;
            this.chk_is_order.CheckedChanged += new System.EventHandler(this.chk_is_order_CheckedChanged);
            // 
            // chk_is_pos
            // 
            this.chk_is_pos.AutoSize = true;
            this.chk_is_pos.Location = new System.Drawing.Point(6, 42);
            this.chk_is_pos.Name = "chk_is_pos";
            this.chk_is_pos.Size = new System.Drawing.Size(63, 17);
            this.chk_is_pos.TabIndex = 1;
            this.chk_is_pos.Text = "Position";
            this.chk_is_pos.UseVisualStyleBackColor = true;
            this.chk_is_pos.CheckedChanged += new System.EventHandler(this.chk_is_pos_CheckedChanged);
            // 
            // chk_is_anr
            // 
            this.chk_is_anr.AutoSize = true;
            this.chk_is_anr.Location = new System.Drawing.Point(6, 19);
            this.chk_is_anr.Name = "chk_is_anr";
            this.chk_is_anr.Size = new System.Drawing.Size(118, 17);
            this.chk_is_anr.TabIndex = 0;
            this.chk_is_anr.Text = "Auftrag/ Teilauftrag";
            this.chk_is_anr.UseVisualStyleBackColor = true;
            this.chk_is_anr.CheckedChanged += new System.EventHandler(this.chk_is_anr_CheckedChanged);
            // 
            // athModalPopup1
            // 
            this.athModalPopup1.AutoSize = true;
            this.athModalPopup1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup1.BackColor = System.Drawing.Color.Transparent;
            // 
            // athModalPopup1.InternalButton
            // 
            this.athModalPopup1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup1.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup1.InternalButton.Image")));
            this.athModalPopup1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup1.InternalButton.Location = new System.Drawing.Point(25, 0);
            this.athModalPopup1.InternalButton.Name = "InternalButton";
            this.athModalPopup1.InternalButton.Size = new System.Drawing.Size(288, 23);
            this.athModalPopup1.InternalButton.TabIndex = 0;
            this.athModalPopup1.InternalButton.Tag = "btn_drawing";
            this.athModalPopup1.InternalButton.Text = "Werkstattzeichnung";
            this.athModalPopup1.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup1.InternalButton.Click += new System.EventHandler(this.athModalPopup1_InternalButton_Click);
            // 
            // athModalPopup1.InternalGroupBox
            // 
            this.athModalPopup1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.tb_page);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.lbl_page);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb13);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.btn_att_attach);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb12);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb11);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb10);
            this.athModalPopup1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup1.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup1.InternalGroupBox.Size = new System.Drawing.Size(310, 379);
            this.athModalPopup1.InternalGroupBox.TabIndex = 1;
            this.athModalPopup1.InternalGroupBox.TabStop = false;
            this.athModalPopup1.InternalGroupBox.Visible = false;
            this.athModalPopup1.Location = new System.Drawing.Point(649, 3);
            this.athModalPopup1.Name = "athModalPopup1";
            this.athModalPopup1.Size = new System.Drawing.Size(317, 408);
            this.athModalPopup1.TabIndex = 2;
            // 
            // tb_page
            // 
            this.tb_page.Location = new System.Drawing.Point(145, 232);
            this.tb_page.Name = "tb_page";
            this.tb_page.Size = new System.Drawing.Size(100, 20);
            this.tb_page.TabIndex = 7;
            this.tb_page.Validating += new System.ComponentModel.CancelEventHandler(this.tb_page_Validating);
            // 
            // lbl_page
            // 
            this.lbl_page.AutoSize = true;
            this.lbl_page.Location = new System.Drawing.Point(16, 237);
            this.lbl_page.Name = "lbl_page";
            this.lbl_page.Size = new System.Drawing.Size(56, 13);
            this.lbl_page.TabIndex = 6;
            this.lbl_page.Text = "Seitenzahl";
            // 
            // gb13
            // 
            this.gb13.Controls.Add(this.btn_files);
            this.gb13.Controls.Add(this.tb_prefix);
            this.gb13.Controls.Add(this.btn_path_get);
            this.gb13.Controls.Add(this.lbl_prefix);
            this.gb13.Controls.Add(this.lbl_path);
            this.gb13.Location = new System.Drawing.Point(13, 293);
            this.gb13.Name = "gb13";
            this.gb13.Size = new System.Drawing.Size(283, 74);
            this.gb13.TabIndex = 4;
            this.gb13.TabStop = false;
            this.gb13.Text = "Speichern";
            // 
            // btn_files
            // 
            this.btn_files.Location = new System.Drawing.Point(166, 44);
            this.btn_files.Name = "btn_files";
            this.btn_files.Size = new System.Drawing.Size(105, 23);
            this.btn_files.TabIndex = 4;
            this.btn_files.Text = "Dateien...";
            this.btn_files.UseVisualStyleBackColor = true;
            this.btn_files.Click += new System.EventHandler(this.btn_files_Click);
            // 
            // tb_prefix
            // 
            this.tb_prefix.Location = new System.Drawing.Point(60, 46);
            this.tb_prefix.Name = "tb_prefix";
            this.tb_prefix.Size = new System.Drawing.Size(100, 20);
            this.tb_prefix.TabIndex = 3;
            this.tb_prefix.Validating += new System.ComponentModel.CancelEventHandler(this.tb_prefix_Validating);
            // 
            // btn_path_get
            // 
            this.btn_path_get.Location = new System.Drawing.Point(235, 15);
            this.btn_path_get.Name = "btn_path_get";
            this.btn_path_get.Size = new System.Drawing.Size(36, 23);
            this.btn_path_get.TabIndex = 1;
            this.btn_path_get.Text = "...";
            this.btn_path_get.UseVisualStyleBackColor = true;
            this.btn_path_get.Click += new System.EventHandler(this.btn_path_get_Click);
            // 
            // lbl_prefix
            // 
            this.lbl_prefix.AutoSize = true;
            this.lbl_prefix.Location = new System.Drawing.Point(10, 49);
            this.lbl_prefix.Name = "lbl_prefix";
            this.lbl_prefix.Size = new System.Drawing.Size(33, 13);
            this.lbl_prefix.TabIndex = 2;
            this.lbl_prefix.Text = "Präfix";
            // 
            // lbl_path
            // 
            this.lbl_path.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_path.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbl_path.Location = new System.Drawing.Point(10, 20);
            this.lbl_path.Name = "lbl_path";
            this.lbl_path.ReadOnly = true;
            this.lbl_path.Size = new System.Drawing.Size(219, 13);
            this.lbl_path.TabIndex = 0;
            this.lbl_path.Text = "path";
            // 
            // btn_att_attach
            // 
            this.btn_att_attach.Location = new System.Drawing.Point(13, 258);
            this.btn_att_attach.Name = "btn_att_attach";
            this.btn_att_attach.Size = new System.Drawing.Size(284, 23);
            this.btn_att_attach.TabIndex = 3;
            this.btn_att_attach.Text = "Zuordnung Attribute...";
            this.btn_att_attach.UseVisualStyleBackColor = true;
            this.btn_att_attach.Click += new System.EventHandler(this.btn_att_attach_Click);
            // 
            // gb12
            // 
            this.gb12.Controls.Add(this.cb_scales);
            this.gb12.Controls.Add(this.radio_fix);
            this.gb12.Controls.Add(this.radio_fit);
            this.gb12.Location = new System.Drawing.Point(13, 153);
            this.gb12.Name = "gb12";
            this.gb12.Size = new System.Drawing.Size(284, 73);
            this.gb12.TabIndex = 2;
            this.gb12.TabStop = false;
            this.gb12.Text = "Maßstab";
            // 
            // cb_scales
            // 
            this.cb_scales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_scales.FormattingEnabled = true;
            this.cb_scales.Location = new System.Drawing.Point(132, 26);
            this.cb_scales.Name = "cb_scales";
            this.cb_scales.Size = new System.Drawing.Size(144, 21);
            this.cb_scales.TabIndex = 1;
            this.cb_scales.SelectedIndexChanged += new System.EventHandler(this.cb_scales_SelectedIndexChanged);
            // 
            // radio_fix
            // 
            this.radio_fix.AutoSize = true;
            this.radio_fix.Location = new System.Drawing.Point(6, 45);
            this.radio_fix.Name = "radio_fix";
            this.radio_fix.Size = new System.Drawing.Size(45, 17);
            this.radio_fix.TabIndex = 2;
            this.radio_fix.TabStop = true;
            this.radio_fix.Text = "Fest";
            this.radio_fix.UseVisualStyleBackColor = true;
            this.radio_fix.Click += new System.EventHandler(this.radio_fix_Click);
            // 
            // radio_fit
            // 
            this.radio_fit.AutoSize = true;
            this.radio_fit.Location = new System.Drawing.Point(6, 19);
            this.radio_fit.Name = "radio_fit";
            this.radio_fit.Size = new System.Drawing.Size(72, 17);
            this.radio_fit.TabIndex = 0;
            this.radio_fit.TabStop = true;
            this.radio_fit.Text = "Anpassen";
            this.radio_fit.UseVisualStyleBackColor = true;
            this.radio_fit.Click += new System.EventHandler(this.radio_fit_Click);
            // 
            // gb11
            // 
            this.gb11.Controls.Add(this.cb_layout);
            this.gb11.Location = new System.Drawing.Point(13, 92);
            this.gb11.Name = "gb11";
            this.gb11.Size = new System.Drawing.Size(284, 55);
            this.gb11.TabIndex = 1;
            this.gb11.TabStop = false;
            this.gb11.Text = "Layout";
            // 
            // cb_layout
            // 
            this.cb_layout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_layout.FormattingEnabled = true;
            this.cb_layout.Location = new System.Drawing.Point(9, 20);
            this.cb_layout.Name = "cb_layout";
            this.cb_layout.Size = new System.Drawing.Size(267, 21);
            this.cb_layout.TabIndex = 0;
            this.cb_layout.SelectedIndexChanged += new System.EventHandler(this.cb_layout_SelectedIndexChanged);
            // 
            // gb10
            // 
            this.gb10.Controls.Add(this.lbl_dwt_path);
            this.gb10.Controls.Add(this.cb_dwt);
            this.gb10.Location = new System.Drawing.Point(13, 14);
            this.gb10.Name = "gb10";
            this.gb10.Size = new System.Drawing.Size(284, 72);
            this.gb10.TabIndex = 0;
            this.gb10.TabStop = false;
            this.gb10.Text = "Prototyp";
            // 
            // lbl_dwt_path
            // 
            this.lbl_dwt_path.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_dwt_path.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbl_dwt_path.Location = new System.Drawing.Point(9, 49);
            this.lbl_dwt_path.Name = "lbl_dwt_path";
            this.lbl_dwt_path.ReadOnly = true;
            this.lbl_dwt_path.Size = new System.Drawing.Size(267, 13);
            this.lbl_dwt_path.TabIndex = 1;
            this.lbl_dwt_path.Text = "label14";
            // 
            // cb_dwt
            // 
            this.cb_dwt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dwt.FormattingEnabled = true;
            this.cb_dwt.Location = new System.Drawing.Point(9, 20);
            this.cb_dwt.Name = "cb_dwt";
            this.cb_dwt.Size = new System.Drawing.Size(267, 21);
            this.cb_dwt.TabIndex = 0;
            this.cb_dwt.SelectedIndexChanged += new System.EventHandler(this.cb_dwt_SelectedIndexChanged);
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.radio_wblock);
            this.gb6.Controls.Add(this.radio_ucs);
            this.gb6.Controls.Add(this.radio_wcs);
            this.gb6.Location = new System.Drawing.Point(13, 20);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(316, 48);
            this.gb6.TabIndex = 0;
            this.gb6.TabStop = false;
            this.gb6.Text = "Ziel";
            // 
            // radio_wblock
            // 
            this.radio_wblock.AutoSize = true;
            this.radio_wblock.Location = new System.Drawing.Point(177, 19);
            this.radio_wblock.Name = "radio_wblock";
            this.radio_wblock.Size = new System.Drawing.Size(114, 17);
            this.radio_wblock.TabIndex = 2;
            this.radio_wblock.TabStop = true;
            this.radio_wblock.Text = "Einzelzeichnungen";
            this.radio_wblock.UseVisualStyleBackColor = true;
            this.radio_wblock.Click += new System.EventHandler(this.radio_wblock_Click);
            // 
            // radio_ucs
            // 
            this.radio_ucs.AutoSize = true;
            this.radio_ucs.Location = new System.Drawing.Point(99, 19);
            this.radio_ucs.Name = "radio_ucs";
            this.radio_ucs.Size = new System.Drawing.Size(46, 17);
            this.radio_ucs.TabIndex = 1;
            this.radio_ucs.TabStop = true;
            this.radio_ucs.Text = "BKS";
            this.radio_ucs.UseVisualStyleBackColor = true;
            this.radio_ucs.Click += new System.EventHandler(this.radio_ucs_Click);
            // 
            // radio_wcs
            // 
            this.radio_wcs.AutoSize = true;
            this.radio_wcs.Location = new System.Drawing.Point(15, 19);
            this.radio_wcs.Name = "radio_wcs";
            this.radio_wcs.Size = new System.Drawing.Size(50, 17);
            this.radio_wcs.TabIndex = 0;
            this.radio_wcs.TabStop = true;
            this.radio_wcs.Text = "WKS";
            this.radio_wcs.UseVisualStyleBackColor = true;
            this.radio_wcs.Click += new System.EventHandler(this.radio_wcs_Click);
            // 
            // InternalGroupBox
            // 
            this.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.InternalGroupBox.Name = "InternalGroupBox";
            this.InternalGroupBox.Size = new System.Drawing.Size(310, 192);
            this.InternalGroupBox.TabIndex = 1;
            this.InternalGroupBox.TabStop = false;
            this.InternalGroupBox.Visible = false;
            // 
            // InternalCheckBox
            // 
            this.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            this.InternalCheckBox.Name = "InternalCheckBox";
            this.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            this.InternalCheckBox.TabIndex = 2;
            this.InternalCheckBox.Tag = "mode2";
            this.InternalCheckBox.UseVisualStyleBackColor = true;
            // 
            // InternalButton
            // 
            this.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("InternalButton.Image")));
            this.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.InternalButton.Location = new System.Drawing.Point(24, 0);
            this.InternalButton.Name = "InternalButton";
            this.InternalButton.Size = new System.Drawing.Size(289, 23);
            this.InternalButton.TabIndex = 0;
            this.InternalButton.Tag = "btn_dimension";
            this.InternalButton.Text = "Bemaßung";
            this.InternalButton.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbl_tag_pos);
            this.groupBox1.Controls.Add(this.lb_tag_pos);
            this.groupBox1.Controls.Add(this.tagging_radio);
            this.groupBox1.Controls.Add(this.position_radio);
            this.groupBox1.Controls.Add(this.error_pb);
            this.groupBox1.Controls.Add(this.lb_bt_lst);
            this.groupBox1.Controls.Add(this.lbl_parts);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 204);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Auswerten";
            // 
            // lbl_tag_pos
            // 
            this.lbl_tag_pos.AutoSize = true;
            this.lbl_tag_pos.Location = new System.Drawing.Point(257, 21);
            this.lbl_tag_pos.Name = "lbl_tag_pos";
            this.lbl_tag_pos.Size = new System.Drawing.Size(49, 13);
            this.lbl_tag_pos.TabIndex = 48;
            this.lbl_tag_pos.Text = "Tag/Pos";
            // 
            // lb_tag_pos
            // 
            this.lb_tag_pos.FormattingEnabled = true;
            this.lb_tag_pos.Location = new System.Drawing.Point(260, 42);
            this.lb_tag_pos.Name = "lb_tag_pos";
            this.lb_tag_pos.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_tag_pos.Size = new System.Drawing.Size(139, 134);
            this.lb_tag_pos.TabIndex = 47;
            this.lb_tag_pos.SelectedIndexChanged += new System.EventHandler(this.lb_tag_pos_SelectedIndexChanged);
            // 
            // tagging_radio
            // 
            this.tagging_radio.AutoSize = true;
            this.tagging_radio.Location = new System.Drawing.Point(16, 19);
            this.tagging_radio.Name = "tagging_radio";
            this.tagging_radio.Size = new System.Drawing.Size(64, 17);
            this.tagging_radio.TabIndex = 0;
            this.tagging_radio.Text = "Tagging";
            this.tagging_radio.Click += new System.EventHandler(this.tagging_radio_Click);
            // 
            // position_radio
            // 
            this.position_radio.AutoSize = true;
            this.position_radio.Location = new System.Drawing.Point(138, 19);
            this.position_radio.Name = "position_radio";
            this.position_radio.Size = new System.Drawing.Size(74, 17);
            this.position_radio.TabIndex = 1;
            this.position_radio.Text = "Positionen";
            this.position_radio.Click += new System.EventHandler(this.position_radio_Click);
            // 
            // error_pb
            // 
            this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.error_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_pb.Image = global::SolriNia.Properties.Resources.attention;
            this.error_pb.Location = new System.Drawing.Point(161, 182);
            this.error_pb.Name = "error_pb";
            this.error_pb.Size = new System.Drawing.Size(14, 14);
            this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_pb.TabIndex = 44;
            this.error_pb.TabStop = false;
            // 
            // lb_bt_lst
            // 
            this.lb_bt_lst.FormattingEnabled = true;
            this.lb_bt_lst.Location = new System.Drawing.Point(12, 42);
            this.lb_bt_lst.Name = "lb_bt_lst";
            this.lb_bt_lst.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_bt_lst.Size = new System.Drawing.Size(239, 134);
            this.lb_bt_lst.TabIndex = 1;
            this.lb_bt_lst.SelectedIndexChanged += new System.EventHandler(this.lb_bt_lst_SelectedIndexChanged);
            // 
            // lbl_parts
            // 
            this.lbl_parts.AutoSize = true;
            this.lbl_parts.Location = new System.Drawing.Point(32, 183);
            this.lbl_parts.Name = "lbl_parts";
            this.lbl_parts.Size = new System.Drawing.Size(45, 13);
            this.lbl_parts.TabIndex = 2;
            this.lbl_parts.Text = "1 Teil(e)";
            // 
            // PanelWorkshopDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(781, 641);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(570, 679);
            this.Name = "PanelWorkshopDlg";
            this.Text = "PANEL_WORKSHOP";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.Controls.SetChildIndex(this.gb5, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_tagging_pb)).EndInit();
            this.athFlowLayoutForPopup1.ResumeLayout(false);
            this.athFlowLayoutForPopup1.PerformLayout();
            this.athModalPopup_Check1.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup_Check1.InternalGroupBox.PerformLayout();
            this.athModalPopup_Check1.ResumeLayout(false);
            this.gb14.ResumeLayout(false);
            this.gb14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol)).EndInit();
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color)).EndInit();
            this.athModalPopup_Check2.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup_Check2.ResumeLayout(false);
            this.gb9.ResumeLayout(false);
            this.gb9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_sym_img)).EndInit();
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.athModalPopup1.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup1.InternalGroupBox.PerformLayout();
            this.athModalPopup1.ResumeLayout(false);
            this.gb13.ResumeLayout(false);
            this.gb13.PerformLayout();
            this.gb12.ResumeLayout(false);
            this.gb12.PerformLayout();
            this.gb11.ResumeLayout(false);
            this.gb10.ResumeLayout(false);
            this.gb10.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer container released in Dispose. The controls below are created and laid out in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.CheckBox chk_outl;
        private System.Windows.Forms.CheckBox chk_sheet_only;
        private System.Windows.Forms.CheckBox chk_sheet;
        private System.Windows.Forms.CheckBox chk_eval;
        private System.Windows.Forms.GroupBox gb5;
        /// <summary>
        /// Holds the three collapsible sections. ath_panel_workshop_defaults opens one with
        /// UpdateView, or closes all with CloseAll, according to MODE.
        /// </summary>
        private SolriNia.Controls.CplFlowLayoutForPopup athFlowLayoutForPopup1;
        /// <summary>
        /// Drawing section. Its header button toggles MODE DRAWING, and its group box visibility
        /// decides whether the drawing defaults are refreshed during a repaint.
        /// </summary>
        private SolriNia.Controls.CplModalPopup athModalPopup1;
        /// <summary>
        /// Labeling section. Its checkbox mirrors *PANEL_EXT* LABEL IS_TXT.
        /// </summary>
        private SolriNia.Controls.CplModalPopup_Check athModalPopup_Check2;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.RadioButton radio_wblock;
        private System.Windows.Forms.RadioButton radio_ucs;
        private System.Windows.Forms.RadioButton radio_wcs;
        private System.Windows.Forms.GroupBox gb9;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.CheckBox chk_is_label;
        private System.Windows.Forms.CheckBox chk_is_order;
        private System.Windows.Forms.CheckBox chk_is_pos;
        private System.Windows.Forms.CheckBox chk_is_anr;
        private System.Windows.Forms.Label lbl_layer2;
        private System.Windows.Forms.PictureBox pb_color2;
        private System.Windows.Forms.Label lbl6;
        private System.Windows.Forms.Label lbl_heff2;
        private System.Windows.Forms.Label lbl5;
        private System.Windows.Forms.Label lbl_dimstyle2;
        private System.Windows.Forms.Label lbl4;
        private SolriNia.Controls.CplDisplayImage pb_sym_img;
        private System.Windows.Forms.ComboBox cb_sym_lst;
        private System.Windows.Forms.Button btn_format;
        private System.Windows.Forms.GroupBox gb12;
        private System.Windows.Forms.GroupBox gb11;
        private System.Windows.Forms.ComboBox cb_layout;
        private System.Windows.Forms.GroupBox gb10;
        private SolriNia.Controls.CplScrollLabel lbl_dwt_path;
        private System.Windows.Forms.ComboBox cb_dwt;
        private System.Windows.Forms.Button btn_att_attach;
        private System.Windows.Forms.ComboBox cb_scales;
        private System.Windows.Forms.RadioButton radio_fix;
        private System.Windows.Forms.RadioButton radio_fit;
        private System.Windows.Forms.GroupBox gb13;
        private System.Windows.Forms.Label lbl_prefix;
        private SolriNia.Controls.CplScrollLabel lbl_path;
        /// <summary>
        /// Prefix box, given a string filter in DlgInit and cleaned through strName on validation.
        /// </summary>
        private SolriNia.Controls.cplTextBox tb_prefix;
        private System.Windows.Forms.Button btn_path_get;
        private System.Windows.Forms.Button btn_files;
        /// <summary>
        /// Dimension section. Its checkbox mirrors *PANEL_EXT* DIM IS_DIM.
        /// </summary>
        private SolriNia.Controls.CplModalPopup_Check athModalPopup_Check1;
        private System.Windows.Forms.PictureBox pb_annosymbol;
        private System.Windows.Forms.GroupBox gb7;
        private System.Windows.Forms.CheckBox chk_WI;
        private System.Windows.Forms.CheckBox chk_KM;
        private System.Windows.Forms.CheckBox chk_GM;
        private System.Windows.Forms.Label lbl_layer;
        private System.Windows.Forms.PictureBox pb_color;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.Label lbl_heff;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.Label lbl_dimstyle;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.Button InternalButton;
        private System.Windows.Forms.GroupBox InternalGroupBox;
        private System.Windows.Forms.CheckBox InternalCheckBox;
        private System.Windows.Forms.PictureBox pb_annosymbol2;
        private System.Windows.Forms.RadioButton radio_sr;
        private System.Windows.Forms.RadioButton radio_sw;
        private System.Windows.Forms.Label lbl7;
        private System.Windows.Forms.Label lbl_dimscale;
        private System.Windows.Forms.CheckBox chk_annoscale;
        private System.Windows.Forms.CheckBox chk_RE;
        private System.Windows.Forms.CheckBox chk_LE;
        private System.Windows.Forms.CheckBox chk_CP;
        private System.Windows.Forms.CheckBox chk_BU;
        private System.Windows.Forms.CheckBox chk_RA;
        private System.Windows.Forms.Label lbl_dimscale2;
        private System.Windows.Forms.CheckBox chk_annoscale2;
        private System.Windows.Forms.CheckBox chk_is_ext;
        private System.Windows.Forms.CheckBox chk_is_name;
        private System.Windows.Forms.CheckBox chk_is_rot;
        private System.Windows.Forms.GroupBox gb14;
        private System.Windows.Forms.CheckBox chk_MO;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox error_pb;
        /// <summary>
        /// Multi-select order list. Item i stands for the i-th key of the current mode's subtree.
        /// </summary>
        private System.Windows.Forms.ListBox lb_bt_lst;
        private System.Windows.Forms.Label lbl_parts;
        private System.Windows.Forms.RadioButton tagging_radio;
        private System.Windows.Forms.RadioButton position_radio;
        private System.Windows.Forms.PictureBox error_tagging_pb;
        /// <summary>
        /// Warning text, shown when buildObjProject returns a value not equal to the stored BUILD.
        /// </summary>
        private SolriNia.Controls.CplScrollLabel error_tagging_lbl;
        /// <summary>
        /// Page text. A value is stored only when strIncrement accepts it during validation.
        /// </summary>
        private SolriNia.Controls.cplTextBox tb_page;
        private System.Windows.Forms.Label lbl_page;
        private System.Windows.Forms.Label lbl_tag_pos;
        /// <summary>
        /// Multi-select list of the positions or tags of the selected orders, in sorted order.
        /// </summary>
        private System.Windows.Forms.ListBox lb_tag_pos;
    }
}
