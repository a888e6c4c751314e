/*
 * Shows a dialog in which the user picks any mix of four outline categories, stored together as
 * one bitmask in the configuration entry "*OUTL*"/"CODE". The constructor builds the controls,
 * DlgInit sets the title, help topic and resource texts and then loads the stored mask into the
 * list box. Confirming with OK turns the selected rows back into bits and writes the mask. List
 * row n stands for bit 1 << n in both directions, so both mappings must change together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using SolriNia.Basics;

using Cpl_Net;

namespace SolriNia.Dialoge {

    public class OutlineCode : CplForm {

        ListBox lb_code;
        private IContainer components = null;


        /// <summary>
        /// InitializeComponent must run first, because lb_code only exists after it and DlgInit
        /// fills that list.
        /// </summary>
        public OutlineCode () {
            InitializeComponent();
            m_isInitialized = true;
        }


        /// <summary>
        /// Initialisierungsroutine des Dialogs.
        /// </summary>
        public override void DlgInit () {
            setFormText("CPL_OUTL_0100", "Filter Konturen");
            m_helpTopic = "ath_outline";
            m_bez = "OUTLINE_CODE";
            setRscMAP();
            setHelpMAP();
            outline_code_defaults();
        }
        /// <summary>
        /// Resourcen eintragen.
        /// </summary>
        private void setRscMAP () {
            RSC_MAP.Add(new CtrlResourceItem (btn_OK.Name, "CPL_OUTL_0002", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem (btn_Cancel.Name, "CPL_OUTL_0001", "Abbrechen"));

            // Runs after both RSC_MAP entries are added, so the buttons' captions are updated
            // together.
            upd("RSC", Controls);
        }
        /// <summary>
        /// Hilfemeldungen eintragen.
        /// </summary>
        private void setHelpMAP () {
            HLP_MAP.Add(new CtrlResourceItem (btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem (btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem (btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        /// <summary>
        /// Anzeigen und vorbelegen der Maske.
        /// </summary>
        private void outline_code_defaults () {
            // The flag stays true only while the list is being filled and preselected, and is
            // reset at the end of this method.
            m_defaults_is_running = true;

            // The list is cleared before the four rows are added, so calling this again does not
            // add them twice. Their order fixes which bit each row stands for.
            lb_code.Items.Clear();
            lb_code.Items.Add(Main.getMsg("CPL_OUTL_0101", "Grundformen"));
            lb_code.Items.Add(Main.getMsg("CPL_OUTL_0102", "Formen erweitert"));
            lb_code.Items.Add(Main.getMsg("CPL_OUTL_0103", "Sonderformen"));
            lb_code.Items.Add(Main.getMsg("CPL_OUTL_0104", "Bearbeitungen"));

            // 15 sets all four bits (1|2|4|8). It is kept, selecting every row, unless cfgGet
            // overwrites it through the ref parameter.
            int code = 15;
            Main.cfgGet(new object[] { "*OUTL*", "CODE" }, ref code);
            // Old selections are cleared so only the rows whose bits are set end up selected. For
            // example, a stored 10 (8|2) selects rows 1 and 3.
            lb_code.SelectedItems.Clear();
            if ((code & 1) == 1)
                lb_code.SetSelected(0, true);
            if ((code & 2) == 2)
                lb_code.SetSelected(1, true);
            if ((code & 4) == 4)
                lb_code.SetSelected(2, true);
            if ((code & 8) == 8)
                lb_code.SetSelected(3, true);

            lb_code.Focus();

            m_defaults_is_running = false;
        }

        private void btn_OK_Click_1 (object sender, EventArgs e) {
            int code = 0;
            // With no row selected, nothing is written and the stored mask keeps its earlier
            // value. An empty selection is never saved as 0.
            if (lb_code.SelectedIndices.Count > 0) {
                int[] ia = new int [lb_code.SelectedIndices.Count];
                // The selected indices are copied into an array so each of the four rows can be
                // checked with Array.Exists.
                lb_code.SelectedIndices.CopyTo(ia, 0);
                // Each found row index adds its bit. For example, rows 0 and 2 give 1|4 = 5.
                if (Array.Exists<int> (ia, delegate(int ivor) { return ivor == 0; }))
                    code |= 1;
                if (Array.Exists<int> (ia, delegate(int ivor) { return ivor == 1; }))
                    code |= 2;
                if (Array.Exists<int> (ia, delegate(int ivor) { return ivor == 2; }))
                    code |= 4;
                if (Array.Exists<int> (ia, delegate(int ivor) { return ivor == 3; }))
                    code |= 8;
                Main.cfgSet(new object[] { "*OUTL*", "CODE" }, code);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing) {
            // The components container is only disposed on an explicit Dispose call and not during
            // finalization. The base form then releases its own resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Von Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent () {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlineCode));
            this.lb_code = new System.Windows.Forms.ListBox();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(15, 152);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click_1);
            // 
            // lb_code
            // 
            this.lb_code.FormattingEnabled = true;
            this.lb_code.Location = new System.Drawing.Point(14, 15);
            this.lb_code.Name = "lb_code";
            // MultiExtended lets the user select several rows with Shift and Ctrl. This is what
            // allows the mask to hold more than one bit.
            this.lb_code.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_code.Size = new System.Drawing.Size(229, 121);
            this.lb_code.TabIndex = 1;
            // 
            // AthOutlineCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(258, 189);
            this.Controls.Add(this.lb_code);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(264, 215);
            this.Name = "AthOutlineCode";
            this.Text = "Filter Konturen";
            // Each SetChildIndex(…, 0) moves a control to the front of the z-order, so panel4,
            // handled last, ends up in front of lb_code.
            this.Controls.SetChildIndex(this.lb_code, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion
    }
}
