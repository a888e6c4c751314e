/*
 * A modal dialog that chooses which outline dimension types are created, with nine check boxes
 * mirrored into a temporary config entry "*DL_DIM_DATA*". The static cpl_dl_dimset_outl_a seeds
 * the stored mode under DIM_MODE/""/OUTL and copies it into the temporary entry. It then shows the
 * dialog, and on OK writes the temporary entry back to DIM_MODE. While the dialog is open,
 * cpl_dl_dimset_outl_defaults loads the box states and each box change writes its token back at
 * once. The flag m_defaults_is_running mutes those writes while the states are being loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Cpl_Net;
using SolriNia.Basics;
// ReSharper disable InconsistentNaming
// ReSharper disable UseObjectOrCollectionInitializer
// ReSharper disable MemberCanBePrivate.Global


namespace SolriNia
{
    namespace Dialoge
    {
        /// <summary>
        /// Dialog for dimension behavior
        /// </summary>
        public class DlDimsetOutlADlg : CplForm
        {
            /// <summary>
            /// Required designer variable.
            /// </summary>
            private IContainer components = null;
            /// <summary>
            /// gb1 holds the eight creation options and gb2 holds only chk_MO, as set up in
            /// InitializeComponent.
            /// </summary>
            private GroupBox gb1;
            private GroupBox gb2;
            private CheckBox chk_RE;
            private CheckBox chk_WI;
            private CheckBox chk_RA;
            private CheckBox chk_BU;
            private CheckBox chk_LE;
            private CheckBox chk_CP;
            private CheckBox chk_KM;
            private CheckBox chk_GM;
            private CheckBox chk_MO;

            /// <summary>
            /// Constructor
            /// </summary>
            public DlDimsetOutlADlg()
            {
                this.InitializeComponent();
                this.m_isInitialized = true;
            }

            /// <summary>
            /// cpl_dl_dimset_outl_defaults runs last, after captions and tooltips are mapped. Its
            /// setting of Checked fires the CheckedChanged handlers, which it mutes itself.
            /// </summary>
            public override void DlgInit()
            {
                this.setFormText("ATH_DCL_BGLA_033", "Bemaßungsoptionen");
                this.m_bez = "DIMSET_OUTL";
                this.setRscMAP();
                this.setHelpMAP();
                this.cpl_dl_dimset_outl_defaults();
            }

            //| setRscMAP setzt 'language sensitive Controls'
            private void setRscMAP()
            {
                // Each item pairs a control name with a resource key and a fallback text.
                // upd("RSC", Controls) is called only after the whole list is built.
                this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_DCL_BGLA_034", "Erzeugen"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.chk_GM.Name, "ATH_DCL_BGLA_035", "Größtmaß"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.chk_KM.Name, "ATH_DCL_BGLA_036", "Kettenmaß"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.chk_WI.Name, "ATH_DCL_BGLA_037", "Winkel"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.chk_RA.Name, "ATH_DCL_BGLA_038", "Radius"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.chk_BU.Name, "ATH_DCL_BGLA_039", "Ausbuchtung"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.chk_CP.Name, "ATH_DCL_BGLA_040", "Zentrumspunkt"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.chk_LE.Name, "ATH_DCL_BGLA_041", "Kantenlänge"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.chk_RE.Name, "ATH_DCL_BGLA_042", "Rechteck"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.gb2.Name, "CPL_DCL_078", "Optional"));
                this.RSC_MAP.Add(new CtrlResourceItem(this.chk_MO.Name, "CPL_DCL_079", "Modellbemaßung"));
                this.upd("RSC", this.Controls);
            }

            //| setHelpMAP setzt 'Tooltips'
            private void setHelpMAP()
            {
                // Only the three buttons get tooltips; the check boxes have none.
                this.HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
                this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
                this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
            }

            /// <summary>
            /// Every handler passes the two-letter token of its own box to
            /// cpl_dl_dimset_outl_action, which finds the box again by that token.
            /// </summary>
            private void chk_GM_CheckedChanged(object sender, EventArgs e)
            {
                this.cpl_dl_dimset_outl_action("GM");
            }

            private void chk_KM_CheckedChanged(object sender, EventArgs e)
            {
                this.cpl_dl_dimset_outl_action("KM");
            }

            private void chk_WI_CheckedChanged(object sender, EventArgs e)
            {
                this.cpl_dl_dimset_outl_action("WI");
            }

            private void chk_RA_CheckedChanged(object sender, EventArgs e)
            {
                this.cpl_dl_dimset_outl_action("RA");
            }

            private void chk_BU_CheckedChanged(object sender, EventArgs e)
            {
                this.cpl_dl_dimset_outl_action("BU");
            }

            private void chk_CP_CheckedChanged(object sender, EventArgs e)
            {
                this.cpl_dl_dimset_outl_action("CP");
            }

            private void chk_LE_CheckedChanged(object sender, EventArgs e)
            {
                this.cpl_dl_dimset_outl_action("LE");
            }

            private void chk_RE_CheckedChanged(object sender, EventArgs e)
            {
                this.cpl_dl_dimset_outl_action("RE");
            }

            private void chk_MO_CheckedChanged(object sender, EventArgs e)
            {
                this.cpl_dl_dimset_outl_action("MO");
            }

            private void cpl_dl_dimset_outl_action(string key)
            {
                // Setting Checked while the defaults load would otherwise write back the very
                // values just read.
                if (this.m_defaults_is_running)
                    return;
                DataItem lib = Cpl_Net.Main.cfgGet("*DL_DIM_DATA*");
                // token and chk are parallel arrays, so index z in one must match index z in the
                // other. The same order is repeated in cpl_dl_dimset_outl_defaults, so a new
                // option must be added at the same position in all four arrays.
                string[] token = { "GM", "KM", "WI", "RA", "BU", "CP", "LE", "RE", "MO" };
                CheckBox[] chk = { this.chk_GM, this.chk_KM, this.chk_WI, this.chk_RA, this.chk_BU, this.chk_CP, this.chk_LE, this.chk_RE, this.chk_MO };
                // A token that is not in the list writes nothing.
                if (CplArray.Contains(token, key))
                {
                    int z = CplArray.IndexOf(token, key);
                    Cpl_Net.Main.cfgSet(new[] { (object)"*DL_DIM_DATA*", (object)key }, chk[z].Checked ? (object)1 : null);
                }
            }

            private void cpl_dl_dimset_outl_defaults()
            {
                this.m_defaults_is_running = true;
                DataItem lib = Cpl_Net.Main.cfgGet("*DL_DIM_DATA*");
                string[] token = { "GM", "KM", "WI", "RA", "BU", "CP", "LE", "RE", "MO" };
                CheckBox[] chk = { this.chk_GM, this.chk_KM, this.chk_WI, this.chk_RA, this.chk_BU, this.chk_CP, this.chk_LE, this.chk_RE, this.chk_MO };
                for (int z = 0; z < token.Length; z++)
                {
                    // If lib is null, z1 stays 0 and the box is unchecked; only the value 1 checks
                    // it.
                    int z1 = 0;
                    if (lib != null)
                        lib.get(token[z], ref z1);
                    chk[z].Checked = z1 == 1;
                }
                // chk_MO is enabled only when *CPL_MODEL* exists and has at least one key; a
                // missing entry leaves mname empty and disables it.
                DataItem lib1 = Cpl_Net.Main.cfgGet("*CPL_MODEL*");
                object[] mname = { };
                if (lib1 != null)
                    lib1.getKeyList(ref mname);
                this.chk_MO.Enabled = mname.Length > 0;
                this.m_defaults_is_running = false;
            }


            /// <summary>
            /// Functionimitation dimset_outl defaults
            /// </summary>
            /// <param name="auto"></param>
            /// <param name="_appl"></param>
            /// <param name="_hlp"></param>
            public static void cpl_dl_dimset_outl_a(bool auto, string _appl, string _hlp)
            {
                // With no OUTL mode stored yet, it is seeded with KM and GM set to 1.
                if (Cpl_Net.Main.cfgGet(new object[] { "DIM_MODE", "", "OUTL" }) == null)
                {
                    Cpl_Net.Main.cfgSet(new object[] { "DIM_MODE", "", "OUTL", "KM" }, 1);
                    Cpl_Net.Main.cfgSet(new object[] { "DIM_MODE", "", "OUTL", "GM" }, 1);
                }

                // rem keeps the stored RE value so that it can be put back after the dialog.
                int rem = 0;
                Cpl_Net.Main.cfgGet(new object[] { "DIM_MODE", "", "OUTL", "RE" }, ref rem);
                // When auto is false, RE is forced to 1 for the dialog and chk_RE is disabled
                // further down, so the user cannot change it.
                if (!auto)
                    Cpl_Net.Main.cfgSet(new object[] { "DIM_MODE", "", "OUTL", "RE" }, (object)1);

                // The dialog works only on this copy; DIM_MODE changes only if the user confirms.
                Cpl_Net.Main.cfgSet("*DL_DIM_DATA*", cpl.dim_mode_get("", new[] { "OUTL" }));
                DlDimsetOutlADlg dlg = new DlDimsetOutlADlg();
                // The help topic depends on the application code; any other code uses _hlp as
                // given.
                if (_appl == "ATH")
                    dlg.m_helpTopic = "ATH_DIMSET_OUTL";
                else if (_appl == "BCA")
                    dlg.m_helpTopic = "BCA_DIMSET_OUTL";
                else
                    dlg.m_helpTopic = _hlp;

                dlg.chk_RE.Enabled = auto;
                DialogResult ret = dlg.ShowDialog();
                // Only OK commits, and it replaces the whole OUTL entry with the edited copy.
                if (ret == DialogResult.OK)
                {
                    DataItem d = Cpl_Net.Main.cfgGet("*DL_DIM_DATA*");
                    Cpl_Net.Main.cfgSet(new object[] { "DIM_MODE", "", "OUTL" }, (object)d);
                }

                // This runs after the commit, so the saved RE value wins over the forced 1.
                // Example: with auto false and RE stored as 0, RE is 1 in the dialog and 0 again
                // afterwards, whether the user pressed OK or Cancel.
                if (!auto)
                    Cpl_Net.Main.cfgSet(new object[] { "DIM_MODE", "", "OUTL", "RE" }, (object)rem);

                // The temporary entry is cleared on every path, so the next call starts from a
                // fresh copy.
                Cpl_Net.Main.cfgSet("*DL_DIM_DATA*", (object)null);
            }

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            /// <param name="disposing"></param>
            protected override void Dispose(bool disposing)
            {
                // Components are released only on an explicit Dispose; the finalizer path leaves
                // managed objects alone.
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
                base.Dispose(disposing);
            }

            #region Erstellen Sie mit dem Windows Form-Designer generierten Code

            /// <summary>
            ///  Required method for Designer support - do not modify
            ///  the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlDimsetOutlADlg));
                this.gb1 = new System.Windows.Forms.GroupBox();
                this.chk_RE = new System.Windows.Forms.CheckBox();
                this.chk_WI = new System.Windows.Forms.CheckBox();
                this.chk_RA = new System.Windows.Forms.CheckBox();
                this.chk_BU = new System.Windows.Forms.CheckBox();
                this.chk_LE = new System.Windows.Forms.CheckBox();
                this.chk_CP = new System.Windows.Forms.CheckBox();
                this.chk_KM = new System.Windows.Forms.CheckBox();
                this.chk_GM = new System.Windows.Forms.CheckBox();
                this.gb2 = new System.Windows.Forms.GroupBox();
                this.chk_MO = new System.Windows.Forms.CheckBox();
                this.panel4.SuspendLayout();
                this.gb1.SuspendLayout();
                this.gb2.SuspendLayout();
                this.SuspendLayout();
                // 
                // panel4
                // 
                this.panel4.Location = new System.Drawing.Point(130, 266);
                this.panel4.TabIndex = 0;
                // 
                // gb1
                // 
                this.gb1.Controls.Add(this.chk_RE);
                this.gb1.Controls.Add(this.chk_WI);
                this.gb1.Controls.Add(this.chk_RA);
                this.gb1.Controls.Add(this.chk_BU);
                this.gb1.Controls.Add(this.chk_LE);
                this.gb1.Controls.Add(this.chk_CP);
                this.gb1.Controls.Add(this.chk_KM);
                this.gb1.Controls.Add(this.chk_GM);
                this.gb1.Location = new System.Drawing.Point(12, 12);
                this.gb1.Name = "gb1";
                this.gb1.Size = new System.Drawing.Size(171, 248);
                this.gb1.TabIndex = 1;
                this.gb1.TabStop = false;
                this.gb1.Text = "Erzeugen";
                // 
                // chk_RE
                // 
                this.chk_RE.AutoSize = true;
                this.chk_RE.Location = new System.Drawing.Point(15, 213);
                this.chk_RE.Name = "chk_RE";
                this.chk_RE.Size = new System.Drawing.Size(73, 17);
                this.chk_RE.TabIndex = 7;
                this.chk_RE.Text = "Rechteck";
                this.chk_RE.UseVisualStyleBackColor = true;
                this.chk_RE.CheckedChanged += new System.EventHandler(this.chk_RE_CheckedChanged);
                // 
                // chk_WI
                // 
                this.chk_WI.AutoSize = true;
                this.chk_WI.Location = new System.Drawing.Point(15, 75);
                this.chk_WI.Name = "chk_WI";
                this.chk_WI.Size = new System.Drawing.Size(59, 17);
                this.chk_WI.TabIndex = 2;
                this.chk_WI.Text = "Winkel";
                this.chk_WI.UseVisualStyleBackColor = true;
                this.chk_WI.CheckedChanged += new System.EventHandler(this.chk_WI_CheckedChanged);
                // 
                // chk_RA
                // 
                this.chk_RA.AutoSize = true;
                this.chk_RA.Location = new System.Drawing.Point(15, 98);
                this.chk_RA.Name = "chk_RA";
                this.chk_RA.Size = new System.Drawing.Size(59, 17);
                this.chk_RA.TabIndex = 3;
                this.chk_RA.Text = "Radius";
                this.chk_RA.UseVisualStyleBackColor = true;
                this.chk_RA.CheckedChanged += new System.EventHandler(this.chk_RA_CheckedChanged);
                // 
                // chk_BU
                // 
                this.chk_BU.AutoSize = true;
                this.chk_BU.Location = new System.Drawing.Point(15, 121);
                this.chk_BU.Name = "chk_BU";
                this.chk_BU.Size = new System.Drawing.Size(89, 17);
                this.chk_BU.TabIndex = 4;
                this.chk_BU.Text = "Ausbuchtung";
                this.chk_BU.UseVisualStyleBackColor = true;
                this.chk_BU.CheckedChanged += new System.EventHandler(this.chk_BU_CheckedChanged);
                // 
                // chk_LE
                // 
                this.chk_LE.AutoSize = true;
                this.chk_LE.Location = new System.Drawing.Point(15, 167);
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
                this.chk_CP.Location = new System.Drawing.Point(15, 144);
                this.chk_CP.Name = "chk_CP";
                this.chk_CP.Size = new System.Drawing.Size(97, 17);
                this.chk_CP.TabIndex = 5;
                this.chk_CP.Text = "Zentrumspunkt";
                this.chk_CP.UseVisualStyleBackColor = true;
                this.chk_CP.CheckedChanged += new System.EventHandler(this.chk_CP_CheckedChanged);
                // 
                // chk_KM
                // 
                this.chk_KM.AutoSize = true;
                this.chk_KM.Location = new System.Drawing.Point(15, 52);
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
                this.chk_GM.Location = new System.Drawing.Point(15, 29);
                this.chk_GM.Name = "chk_GM";
                this.chk_GM.Size = new System.Drawing.Size(72, 17);
                this.chk_GM.TabIndex = 0;
                this.chk_GM.Text = "Größtmaß";
                this.chk_GM.UseVisualStyleBackColor = true;
                this.chk_GM.CheckedChanged += new System.EventHandler(this.chk_GM_CheckedChanged);
                // 
                // gb2
                // 
                this.gb2.Controls.Add(this.chk_MO);
                this.gb2.Location = new System.Drawing.Point(189, 12);
                this.gb2.Name = "gb2";
                this.gb2.Size = new System.Drawing.Size(171, 248);
                this.gb2.TabIndex = 2;
                this.gb2.TabStop = false;
                this.gb2.Text = "Optional";
                // 
                // chk_MO
                // 
                this.chk_MO.AutoSize = true;
                this.chk_MO.Location = new System.Drawing.Point(12, 29);
                this.chk_MO.Name = "chk_MO";
                this.chk_MO.Size = new System.Drawing.Size(107, 17);
                this.chk_MO.TabIndex = 0;
                this.chk_MO.Text = "Modellbemaßung";
                this.chk_MO.UseVisualStyleBackColor = true;
                this.chk_MO.CheckedChanged += new System.EventHandler(this.chk_MO_CheckedChanged);
                // 
                // DlDimsetOutlADlg
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(369, 300);
                this.Controls.Add(this.gb2);
                this.Controls.Add(this.gb1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.MinimumSize = new System.Drawing.Size(385, 336);
                this.Name = "DlDimsetOutlADlg";
                this.Text = "Bemaßungsoptionen";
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
        }
    }
}
