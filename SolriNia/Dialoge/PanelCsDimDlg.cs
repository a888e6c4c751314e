/*
 * Shows a settings dialog whose six check boxes, in a horizontal and a vertical group, each switch
 * one sub-key of the PANEL_CS_DIM configuration item on or off. DlgInit registers resource and
 * help texts and then loads the boxes from the configuration. Every later click goes through
 * ath_panel_cs_dim_action, which writes 1 for checked and null for unchecked. The
 * m_defaults_is_running flag stops writes while the boxes are being loaded, because setting
 * Checked raises the same CheckedChanged handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public class PanelCsDimDlg : CplForm
    {
        #region properties ( to use in defaults and rsc-functions )

        private CheckBox len_chk;
        private CheckBox step_chk;
        private CheckBox asw_chk;
        private CheckBox sn_chk;
        private CheckBox gd_chk;
        private CheckBox hsw_chk;
        private System.ComponentModel.IContainer components = null;
        private GroupBox gb1;
        private GroupBox gb2;

        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public PanelCsDimDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }
        /// <summary>
        /// Initialisierungsroutine
        /// </summary>
        public override void DlgInit()
        {
            // The form title is set from resource key ATH_PANEL_022, with the German caption given
            // as the fallback text.
            setFormText("ATH_PANEL_022", "Bemaßungseinstellungen");
            m_helpTopic = "ath_panel_cs_dim";
            m_bez = "PANEL_CS_DIM";                     // DataItem.Name in CFG (hardcode wegen Report)

            // Texts are registered first, then the check boxes are loaded, so the loading happens
            // after the controls already carry their captions.
            setRscMAP();
            setHelpMAP();
            ath_panel_cs_dim_defaults();
        }
        private void setRscMAP()
        {
            // Each entry pairs a control's Name with a resource key and a fallback caption. These
            // are then passed to upd together with the form's Controls.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // Project

            RSC_MAP.Add(new CtrlResourceItem(this.gb1            .Name, "ATH_PANEL_023", "Horizontal"));
            RSC_MAP.Add(new CtrlResourceItem(this.step_chk       .Name, "ATH_PANEL_025", "Überstand"));
            RSC_MAP.Add(new CtrlResourceItem(this.asw_chk        .Name, "ATH_PANEL_026", "Aufnahme Kastenpaneel"));
            RSC_MAP.Add(new CtrlResourceItem(this.len_chk        .Name, "ATH_PANEL_024", "Länge"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb2            .Name, "ATH_CS_PANEL_001", "Vertikal"));
            RSC_MAP.Add(new CtrlResourceItem(this.gd_chk         .Name, "ATH_PANEL_028", "Einspannung"));
            RSC_MAP.Add(new CtrlResourceItem(this.hsw_chk        .Name, "ATH_PANEL_029", "Höhe Kastenpaneel"));
            RSC_MAP.Add(new CtrlResourceItem(this.sn_chk         .Name, "ATH_PANEL_027", "Schichten"));

            upd("RSC", Controls);
        }
        private void setHelpMAP()
        {
            // Only the three buttons get help entries; the check boxes have none.
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));

        }

        #region action 


        /// <summary>
        /// Each of the six handlers passes a short key that selects which configuration sub-key
        /// ath_panel_cs_dim_action writes.
        /// </summary>
        private void len_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("len");
        }
        private void step_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("step");
        }
        private void asw_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("asw");
        }
        private void sn_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("sn");
        }
        private void gd_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("gd");
        }
        private void hsw_chk_CheckedChanged(object sender, EventArgs e)
        {
            ath_panel_cs_dim_action("hsw");
        }
        /// <summary>
        /// Writes one check box state into PANEL_CS_DIM. An unknown key matches no case and writes
        /// nothing, but still goes through the check below.
        /// </summary>
        private void ath_panel_cs_dim_action(string key)
        {
            // The loading routine sets Checked, which fires this handler; without this guard every
            // load would write every value straight back.
            if (m_defaults_is_running) return;

            // The whole item is read before the write so it can be restored if it vanishes
            // afterwards.
            DataItem di = Cpl_Net.Main.cfgGet("PANEL_CS_DIM");  // hardcode wegen Report

            switch (key)
            {
                case "len":
                    // The (object) cast gives the conditional the type object, so a checked box
                    // stores the integer 1 and an unchecked box stores null.
                    Cpl_Net.Main.cfgSet(new object[] { "PANEL_CS_DIM", "LEN" }, len_chk.Checked ? (object)1 : null);
                    break;
                case "step":
                    Cpl_Net.Main.cfgSet(new object[] { "PANEL_CS_DIM", "STEP" }, step_chk.Checked ? (object)1 : null);
                    break;
                case "asw":
                    Cpl_Net.Main.cfgSet(new object[] { "PANEL_CS_DIM", "ASW" }, asw_chk.Checked ? (object)1 : null);
                    break;
                case "sn":
                    Cpl_Net.Main.cfgSet(new object[] { "PANEL_CS_DIM", "SN" }, sn_chk.Checked ? (object)1 : null);
                    break;
                case "gd":
                    Cpl_Net.Main.cfgSet(new object[] { "PANEL_CS_DIM", "GD" }, gd_chk.Checked ? (object)1 : null);
                    break;
                case "hsw":
                    Cpl_Net.Main.cfgSet(new object[] { "PANEL_CS_DIM", "HSW" }, hsw_chk.Checked ? (object)1 : null);
                    break;
            }
            // If the item is no longer found after the write, the copy taken earlier is stored
            // again. The boxes are then reloaded from it, so they match the restored values rather
            // than the click.
            if (Cpl_Net.Main.cfgGet("PANEL_CS_DIM") == null)                     // hardcode wegen Report
            {
                Cpl_Net.Main.cfgSet("PANEL_CS_DIM", di);
                ath_panel_cs_dim_defaults();
            }
        }
        /// <summary>
        /// Any non-null sub-key value counts as checked, not only 1. A key that was never set reads
        /// as null and leaves its box unchecked.
        /// </summary>
        private void ath_panel_cs_dim_defaults()
        {
            // The flag stays set across all six assignments. Clearing it at the end means an
            // exception here would leave writes blocked.
            m_defaults_is_running = true;

            len_chk.Checked              = (null != Cpl_Net.Main.cfgGet(new object[] { "PANEL_CS_DIM", "LEN" }));
            asw_chk.Checked              = (null != Cpl_Net.Main.cfgGet(new object[] { "PANEL_CS_DIM", "ASW" }));
            step_chk.Checked             = (null != Cpl_Net.Main.cfgGet(new object[] { "PANEL_CS_DIM", "STEP" }));
            sn_chk.Checked               = (null != Cpl_Net.Main.cfgGet(new object[] { "PANEL_CS_DIM", "SN" }));
            gd_chk.Checked               = (null != Cpl_Net.Main.cfgGet(new object[] { "PANEL_CS_DIM", "GD" }));
            hsw_chk.Checked              = (null != Cpl_Net.Main.cfgGet(new object[] { "PANEL_CS_DIM", "HSW" }));

            m_defaults_is_running = false;
        }
        #endregion

        #region von Win generiert
        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call (disposing is
            // true) and only if it was created.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelCsDimDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.len_chk = new System.Windows.Forms.CheckBox();
            this.asw_chk = new System.Windows.Forms.CheckBox();
            this.step_chk = new System.Windows.Forms.CheckBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.sn_chk = new System.Windows.Forms.CheckBox();
            this.hsw_chk = new System.Windows.Forms.CheckBox();
            this.gd_chk = new System.Windows.Forms.CheckBox();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(12, 232);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.len_chk);
            this.gb1.Controls.Add(this.asw_chk);
            this.gb1.Controls.Add(this.step_chk);
            this.gb1.Location = new System.Drawing.Point(12, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(229, 104);
            this.gb1.TabIndex = 0;
            this.gb1.TabStop = false;
            this.gb1.Text = "Horizontal";
            // 
            // len_chk
            // 
            this.len_chk.AutoSize = true;
            this.len_chk.Location = new System.Drawing.Point(17, 28);
            this.len_chk.Name = "len_chk";
            this.len_chk.Size = new System.Drawing.Size(56, 17);
            this.len_chk.TabIndex = 0;
            this.len_chk.Text = "Länge";
            this.len_chk.UseVisualStyleBackColor = true;
            this.len_chk.CheckedChanged += new System.EventHandler(this.len_chk_CheckedChanged);
            // 
            // asw_chk
            // 
            this.asw_chk.AutoSize = true;
            this.asw_chk.Location = new System.Drawing.Point(17, 74);
            this.asw_chk.Name = "asw_chk";
            this.asw_chk.Size = new System.Drawing.Size(142, 17);
            this.asw_chk.TabIndex = 2;
            this.asw_chk.Text = "Aufnahme Kastenpaneel";
            this.asw_chk.UseVisualStyleBackColor = true;
            this.asw_chk.CheckedChanged += new System.EventHandler(this.asw_chk_CheckedChanged);
            // 
            // step_chk
            // 
            this.step_chk.AutoSize = true;
            this.step_chk.Location = new System.Drawing.Point(17, 51);
            this.step_chk.Name = "step_chk";
            this.step_chk.Size = new System.Drawing.Size(75, 17);
            this.step_chk.TabIndex = 1;
            this.step_chk.Text = "Überstand";
            this.step_chk.UseVisualStyleBackColor = true;
            this.step_chk.CheckedChanged += new System.EventHandler(this.step_chk_CheckedChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.sn_chk);
            this.gb2.Controls.Add(this.hsw_chk);
            this.gb2.Controls.Add(this.gd_chk);
            this.gb2.Location = new System.Drawing.Point(12, 122);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(229, 104);
            this.gb2.TabIndex = 1;
            this.gb2.TabStop = false;
            this.gb2.Text = "Vertikal";
            // 
            // sn_chk
            // 
            this.sn_chk.AutoSize = true;
            this.sn_chk.Location = new System.Drawing.Point(17, 28);
            this.sn_chk.Name = "sn_chk";
            this.sn_chk.Size = new System.Drawing.Size(74, 17);
            this.sn_chk.TabIndex = 0;
            this.sn_chk.Text = "Schichten";
            this.sn_chk.UseVisualStyleBackColor = true;
            this.sn_chk.CheckedChanged += new System.EventHandler(this.sn_chk_CheckedChanged);
            // 
            // hsw_chk
            // 
            this.hsw_chk.AutoSize = true;
            this.hsw_chk.Location = new System.Drawing.Point(17, 74);
            this.hsw_chk.Name = "hsw_chk";
            this.hsw_chk.Size = new System.Drawing.Size(120, 17);
            this.hsw_chk.TabIndex = 2;
            this.hsw_chk.Text = "Höhe Kastenpaneel";
            this.hsw_chk.UseVisualStyleBackColor = true;
            this.hsw_chk.CheckedChanged += new System.EventHandler(this.hsw_chk_CheckedChanged);
            // 
            // gd_chk
            // 
            this.gd_chk.AutoSize = true;
            this.gd_chk.Location = new System.Drawing.Point(17, 51);
            this.gd_chk.Name = "gd_chk";
            this.gd_chk.Size = new System.Drawing.Size(88, 17);
            this.gd_chk.TabIndex = 1;
            this.gd_chk.Text = "Einspannung";
            this.gd_chk.UseVisualStyleBackColor = true;
            this.gd_chk.CheckedChanged += new System.EventHandler(this.gd_chk_CheckedChanged);
            // 
            // PanelCsDimDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(248, 262);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(264, 300);
            this.MinimumSize = new System.Drawing.Size(264, 300);
            this.Name = "PanelCsDimDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Bemaßungseinstellungen";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

    }
}
