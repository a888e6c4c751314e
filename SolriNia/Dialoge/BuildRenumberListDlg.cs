using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cpl_Net;

namespace SolriNia.Dialoge
{
    public class BuildRenumberListDlg : SolriNia.Basics.CplForm
    {
        public BuildRenumberListDlg()
        {
            InitializeComponent();

            // Set only after InitializeComponent, so the flag is true once every control exists.
            this.m_isInitialized = true;
        }

        /// <summary>
        /// Initialisation order: the resource and help maps are filled before the defaults run, so
        /// the defaults work on already localized controls.
        /// </summary>
        public override void DlgInit()
        {
            // Each resource call pairs a resource key with German fallback text; the same pattern
            // is used in both maps below.
            this.setFormText("ATH_C3D_093", "Übersicht");

            this.m_helpTopic = "ATH_ST3D_RENUMBER";
            // Set before the maps are filled, as part of the init order described above.
            this.m_bez = "BUILD_RENUMBER_LIST";

            this.setRscMAP();
            this.setHelpMAP();

            this.ath_build_renumber_list_defaults();
        }

        private void setRscMAP()
        {
            this.RSC_MAP.Add(new CtrlResourceItem(this.project_txt.Name, "ATH_BUILD_023", "Auftrag"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.offer_txt.Name, "ATH_BUILD_009", "Angebot"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lot_txt.Name, "ATH_BUILD_033", "Teilauftrag"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.item_lbl.Name, "ATH_BUILD_034", "Positionen"));

            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_BUILD_035", "Übernehmen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // Map entries are keyed by control Name, so renaming a control in the designer code
            // must be mirrored in this map.
            this.upd("RSC", this.Controls);
        }

        private void setHelpMAP()
        {
            // These entries are only added to HLP_MAP; unlike setRscMAP, no upd call follows here.
            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        private void lb_items_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_build_renumber_list_action("items");
        }

        /// <summary>
        /// Writes the list box selection to RENUMBER/ITEM. Skipped while the defaults run, because
        /// filling the list and setting SelectedIndex fire SelectedIndexChanged.
        /// </summary>
        private void ath_build_renumber_list_action(string key)
        {
            if (this.m_defaults_is_running) return;

            // If the ACT key is absent, nBUILDACT keeps its initial 0, and the call is treated as
            // a file action.
            int nBUILDACT = 0; Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref nBUILDACT);
            bool isFILE = nBUILDACT == 0; // file-action

            Ename BUILD = new Ename();
            DtaFilePointer dtaBUILD = new DtaFilePointer();

            // RENUMBER/BUILD takes precedence; the general OBJ entry is the fallback when it is
            // not set.
            bool buildIS = Main.cfgGet(new object[]{"*BUILD*", "RENUMBER", "BUILD"} , ref BUILD);
            if (!buildIS) { buildIS = Main.cfgGet(new object[]{"*BUILD*", "OBJ"} , ref BUILD); }

            // The xData pointer on the build object is opened only outside a file action.
            if (buildIS && !isFILE) dtaBUILD = DtaFilePointer.open(DtaType.xData, DtaFilePointer.kReadWrite, BUILD, null);

            // The project is derived even when neither key was found, in which case BUILD is still
            // a new Ename.
            Ename project = Main.buildObjProject(BUILD);

            string[] posTOTAL = new string[] { };
            // Rebuilt on every call so that the index is mapped against the same order the
            // defaults used to fill the list.
            if (project != null) posTOTAL = Main.buildObjPositions(project);

            if (key == "items")
            {
                int selI = this.items_lb.SelectedIndex;
                // SelectedIndex lines up with posTOTAL because the list holds one entry per
                // posTOTAL element, in the same order. No selection (-1) stores null.
                Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "ITEM" }, selI != -1 ? posTOTAL[selI] : null);
            }

            if (buildIS) DtaFilePointer.close(ref dtaBUILD);
        }

        /// <summary>
        /// Fills the labels and the position list and picks the start selection. The
        /// m_defaults_is_running flag keeps the event handler from writing while the list is being
        /// changed.
        /// </summary>
        private void ath_build_renumber_list_defaults()
        {
            // The flag must be set before any control changes, since the handler checks it first.
            this.m_defaults_is_running = true;

            int nBUILDACT = 0; Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref nBUILDACT);
            bool isFILE = nBUILDACT == 0; // file-action

            Ename BUILD = new Ename();
            DtaFilePointer dtaBUILD = new DtaFilePointer();

            bool buildIS = Main.cfgGet(new object[]{"*BUILD*", "RENUMBER", "BUILD"} , ref BUILD);
            // Same lookup order as in the action handler: RENUMBER/BUILD, then OBJ.
            if (!buildIS) { buildIS = Main.cfgGet(new object[]{"*BUILD*", "OBJ"}, ref BUILD); }

            if (buildIS && !isFILE) dtaBUILD = DtaFilePointer.open(DtaType.xData, DtaFilePointer.kReadWrite, BUILD, null);

            Ename project = Main.buildObjProject(BUILD);
            // The ?? fallback gives an empty pointer in place of null, so the lobjGet calls below
            // have an object to call on.
            DtaFilePointer dtaProject = DtaFilePointer.open(DtaType.xData, DtaFilePointer.kReadWrite, project, null) ?? new DtaFilePointer();

            Ename lot = new Ename();

            // Only when buildFrontType is false is the lot read. Otherwise lot stays a new Ename.
            if (Main.buildFrontType(BUILD)) { }
            else lot = Main.buildObjLot(BUILD);

            DtaFilePointer dtaLot = DtaFilePointer.open(DtaType.xData, DtaFilePointer.kReadWrite, lot, null) ?? new DtaFilePointer();

            string[] posTOTAL = new string[] { };
            if (project != null) posTOTAL = Main.buildObjPositions(project);

            // posBUILD serves only to choose the marker in front of each list entry.
            string[] posBUILD = Main.buildObjPositions(BUILD);

            // default's

            string selected_pos = "";
            // If ITEM is not set, selected_pos stays "" and is then replaced by the first
            // position.
            Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "ITEM" }, ref selected_pos);

            // A stored position that is no longer in the order is replaced by the first position.
            // With no positions it stays unchanged.
            if (Array.IndexOf(posTOTAL, selected_pos) == -1 && posTOTAL.Length > 0) selected_pos = posTOTAL[0];

            // Written back before the list is filled, because the handler is blocked during
            // defaults and would not store the corrected value.
            Main.cfgSet(new object[]{"*BUILD*", "RENUMBER", "ITEM"}, selected_pos);

            string sv = "";

            // sv is reused later for the lot name.
            dtaProject.lobjGet("NAME", ref sv);
            this.project_lbl.Text = sv;

            string offer = "";
            dtaProject.lobjGet("OFFER", ref offer);
            this.offer_lbl.Text = offer;

            // The same handle for lot and project means there is no separate sub-order, so the lot
            // caption and value are cleared.
            if (project != null && project.e0 == lot.e0 && project.e1 == lot.e1)
            {
                this.lot_txt.Text = "";
                this.lot_lbl.Text = "";
            }
            else
            {
                if (dtaLot.lobjGet("NAME", ref sv)) this.lot_lbl.Text = sv;
            }

            this.items_lb.Items.Clear();

            foreach (string p in posTOTAL)
            {
                // Positions that the build object also has get a blank prefix, the others "*". The
                // tab separates the marker from the name, e.g. "*\tP12".
                this.items_lb.Items.Add(Array.IndexOf(posBUILD, p) != -1 ? " " + "\t" + p : "*" + "\t" + p);
            }

            // When posTOTAL is non-empty, the replacement above puts selected_pos in it, so idx is
            // found.
            if (posTOTAL.Length > 0)
            {
                int idx = Array.IndexOf(posTOTAL, selected_pos);
                if(idx != -1) this.items_lb.SelectedIndex = idx;
            }
            else
            {
                // An order without positions leaves nothing to pick, so the list and the confirm
                // button are disabled.
                this.items_lb.Enabled = false;
                this.btn_OK.Enabled = false;
            }

            // The pointers are closed before the flag is cleared.
            if (buildIS) DtaFilePointer.close(ref dtaBUILD);

            DtaFilePointer.close(ref dtaLot);
            DtaFilePointer.close(ref dtaProject);

            // Cleared last, so from here on user clicks reach the action handler.
            this.m_defaults_is_running = false;
        }

        /// <summary>
        /// Copies RENUMBER/POSITION into ITEM as the start selection, shows the dialog modally and,
        /// only on m_ret == 1, writes ITEM back to POSITION. Cancel leaves POSITION unchanged.
        /// m_ret starts at 99 so that closing without confirming counts as false.
        /// </summary>
        public static bool ath_build_renumber_list()
        {
            string selected_pos = "";
            // Without a stored POSITION, ITEM keeps its earlier value, which the defaults then
            // check against the current position list.
            if (Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, ref selected_pos))
            {
                Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "ITEM" }, selected_pos);
            }

            var dlg = new BuildRenumberListDlg();
            dlg.m_ret = 99;
            // ShowDialog blocks until the form closes; m_ret is read only after that.
            dlg.ShowDialog();

            if (dlg.m_ret == 1)
            {
                string item = "";
                // ITEM holds the last selection written by the action handler or by the defaults.
                if (Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "ITEM" }, ref item))
                {
                    Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, item);
                }
            }

            return dlg.m_ret == 1;
        }

        protected override void Dispose(bool disposing)
        {
            // components is null unless set elsewhere; the check keeps Dispose from dereferencing
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// panel4 and the three buttons are only positioned and labelled here; they are not created
        /// in this method.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildRenumberListDlg));
            this.project_txt = new System.Windows.Forms.Label();
            this.offer_txt = new System.Windows.Forms.Label();
            this.item_lbl = new System.Windows.Forms.Label();
            this.items_lb = new System.Windows.Forms.ListBox();
            this.project_lbl = new System.Windows.Forms.Label();
            this.offer_lbl = new System.Windows.Forms.Label();
            this.lot_lbl = new System.Windows.Forms.Label();
            this.lot_txt = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(50, 341);
            this.panel4.Size = new System.Drawing.Size(254, 24);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Size = new System.Drawing.Size(99, 23);
            this.btn_OK.Text = "Übernehmen";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(102, 1);
            // 
            // btn_Help
            // 
            this.btn_Help.Location = new System.Drawing.Point(179, 1);
            // 
            // project_txt
            // 
            this.project_txt.AutoSize = true;
            this.project_txt.Location = new System.Drawing.Point(12, 9);
            this.project_txt.Name = "project_txt";
            this.project_txt.Size = new System.Drawing.Size(41, 13);
            this.project_txt.TabIndex = 1;
            this.project_txt.Text = "Auftrag";
            // 
            // offer_txt
            // 
            this.offer_txt.AutoSize = true;
            this.offer_txt.Location = new System.Drawing.Point(12, 32);
            this.offer_txt.Name = "offer_txt";
            this.offer_txt.Size = new System.Drawing.Size(47, 13);
            this.offer_txt.TabIndex = 2;
            this.offer_txt.Text = "Angebot";
            // 
            // item_lbl
            // 
            this.item_lbl.AutoSize = true;
            this.item_lbl.Location = new System.Drawing.Point(12, 85);
            this.item_lbl.Name = "item_lbl";
            this.item_lbl.Size = new System.Drawing.Size(56, 13);
            this.item_lbl.TabIndex = 3;
            this.item_lbl.Text = "Positionen";
            // 
            // items_lb
            // 
            this.items_lb.FormattingEnabled = true;
            this.items_lb.Location = new System.Drawing.Point(50, 113);
            this.items_lb.Name = "items_lb";
            this.items_lb.Size = new System.Drawing.Size(254, 225);
            this.items_lb.TabIndex = 4;
            this.items_lb.SelectedIndexChanged += new System.EventHandler(this.lb_items_SelectedIndexChanged);
            // 
            // project_lbl
            // 
            this.project_lbl.AutoSize = true;
            this.project_lbl.Location = new System.Drawing.Point(109, 9);
            this.project_lbl.Name = "project_lbl";
            this.project_lbl.Size = new System.Drawing.Size(39, 13);
            this.project_lbl.TabIndex = 5;
            this.project_lbl.Text = "project";
            // 
            // offer_lbl
            // 
            this.offer_lbl.AutoSize = true;
            this.offer_lbl.Location = new System.Drawing.Point(109, 32);
            this.offer_lbl.Name = "offer_lbl";
            this.offer_lbl.Size = new System.Drawing.Size(28, 13);
            this.offer_lbl.TabIndex = 6;
            this.offer_lbl.Text = "offer";
            // 
            // lot_lbl
            // 
            this.lot_lbl.AutoSize = true;
            this.lot_lbl.Location = new System.Drawing.Point(109, 55);
            this.lot_lbl.Name = "lot_lbl";
            this.lot_lbl.Size = new System.Drawing.Size(18, 13);
            this.lot_lbl.TabIndex = 8;
            this.lot_lbl.Text = "lot";
            // 
            // lot_txt
            // 
            this.lot_txt.AutoSize = true;
            this.lot_txt.Location = new System.Drawing.Point(11, 55);
            this.lot_txt.Name = "lot_txt";
            this.lot_txt.Size = new System.Drawing.Size(57, 13);
            this.lot_txt.TabIndex = 7;
            this.lot_txt.Text = "Teilauftrag";
            // 
            // BuildRenumberListDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 372);
            this.Controls.Add(this.lot_lbl);
            this.Controls.Add(this.lot_txt);
            this.Controls.Add(this.offer_lbl);
            this.Controls.Add(this.project_lbl);
            this.Controls.Add(this.items_lb);
            this.Controls.Add(this.item_lbl);
            this.Controls.Add(this.offer_txt);
            this.Controls.Add(this.project_txt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuildRenumberListDlg";
            this.Text = "Übersicht";
            this.Controls.SetChildIndex(this.project_txt, 0);
            this.Controls.SetChildIndex(this.offer_txt, 0);
            this.Controls.SetChildIndex(this.item_lbl, 0);
            this.Controls.SetChildIndex(this.items_lb, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.project_lbl, 0);
            this.Controls.SetChildIndex(this.offer_lbl, 0);
            this.Controls.SetChildIndex(this.lot_txt, 0);
            this.Controls.SetChildIndex(this.lot_lbl, 0);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// The _txt labels and item_lbl are captions localized through RSC_MAP; project_lbl,
        /// offer_lbl and lot_lbl receive data values in the defaults.
        /// </summary>
        private System.Windows.Forms.Label project_txt;
        private System.Windows.Forms.Label offer_txt;
        private System.Windows.Forms.Label item_lbl;
        /// <summary>
        /// Entries are in the same order as posTOTAL, so SelectedIndex indexes posTOTAL directly.
        /// </summary>
        private System.Windows.Forms.ListBox items_lb;
        private System.Windows.Forms.Label project_lbl;
        private System.Windows.Forms.Label offer_lbl;
        private System.Windows.Forms.Label lot_lbl;
        private System.Windows.Forms.Label lot_txt;
        private System.ComponentModel.IContainer components = null;
    }
}
