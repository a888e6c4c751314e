using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cpl_Net;

namespace SolriNia.Dialoge
{
    public class BuildSelectDlg : SolriNia.Basics.CplForm
    {
        public BuildSelectDlg()
        {
            InitializeComponent();

            this.m_isInitialized = true;
        }

        public override void DlgInit()
        {
            this.setFormText("ATH_BUILD_032", "Projekte");

            this.m_helpTopic = "ATH_BUILD_SELECT";
            this.m_bez = "BUILD_SELECT";

            this.setRscMAP();
            this.setHelpMAP();

            this.project_tv.reload();
            this.ath_build_select_defaults();
        }

        private void setRscMAP()
        {
            // Each entry pairs a control name with a message key and a German default text.
            this.RSC_MAP.Add(new CtrlResourceItem(this.add_btn.Name, "ATH_BUILD_002\\...", "Hinzufügen..."));
            this.RSC_MAP.Add(new CtrlResourceItem(this.import_btn.Name, "ATH_BUILD_005\\...", "Import..."));

            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            this.upd("RSC", this.Controls);
        }

        private void setHelpMAP()
        {
            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Shared by every instance. Set it before calling ath_build_select_menu, which hands it to
        /// the tree view.
        /// </summary>
        public static Ename projectFilter = new Ename();

        private void project_tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ath_build_select_action("project");
        }

        private void add_btn_Click(object sender, EventArgs e)
        {
            ath_build_select_action("add");
        }

        private void import_btn_Click(object sender, EventArgs e)
        {
            ath_build_select_action("import");
        }

        private void ath_build_select_action(string key)
        {
            // Events raised while ath_build_select_defaults updates the tree are ignored, so a
            // programmatic selection change cannot start a second action inside the refresh.
            if (this.m_defaults_is_running) return;

            int nBUILDACT = 0; Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref nBUILDACT);
            bool isFILE = nBUILDACT == 0; // file-action

            if (key == "project")
            {
                this.project_tv.action(); ath_build_select_defaults();
            }
            else if (key == "add")
            {
                // The tree is reloaded before the defaults step so that it already holds the newly
                // created object.
                if (BuildObjNewDlg.ath_build_obj_new()) { this.project_tv.reload(); ath_build_select_defaults(); }
            }
            else if (key == "import")
            {
                if (BuildAdminDlg.ath_dwg_build_import()) { this.project_tv.reload(); ath_build_select_defaults(); }
            }
        }

        private void ath_build_select_defaults()
        {
            this.m_defaults_is_running = true;

            int nBUILDACT = 0; Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref nBUILDACT);
            bool isFILE = nBUILDACT == 0; // file-action


            Ename BUILD = new Ename();
            bool buildIS = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref BUILD);

            var dtaBUILD = new DtaFilePointer();

            string str = "";

            // ACT 0 means file mode: no build object is kept, OBJ is stored as null and OK stays
            // disabled, so the dialog cannot return a build.
            if (isFILE)
            {
                str = "";
                BUILD = null;
            }
            else
            {
                // The data pointer is opened only when OBJ was found, and it is closed at the end
                // under the same buildIS condition.
                if (buildIS) dtaBUILD = DtaFilePointer.open(DtaType.xData, DtaFilePointer.kReadWrite, BUILD, null);
                string type = ""; dtaBUILD.lobjGet(new object[] { "", "TYPE" }, ref type);
                bool isPROJECT = buildIS && "PROJECT" == type;
            }

            Main.cfgSet(new object[] { "*BUILD*", "ACT" }, nBUILDACT);
            // In file mode this clears any previously chosen build in the configuration.
            Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, BUILD);
            this.project_tv.defaults();

            // defaults BUILD refs

            if (isFILE)
            {
                this.refs_lbl.Text = "";
                this.btn_OK.Enabled = false;
            }
            else
            {
                // References are fetched only when both e0 and e1 are nonzero. Otherwise the count
                // stays 0, the total step is skipped and the label starts with 0.
                var refereces = new Ename[] { };  if (BUILD.e0 != 0 && BUILD.e1 != 0) Main.buildObjRefs(BUILD, ref refereces);
                var refTOTAL = new Ename[] { }; if (refereces.Length > 0) refTOTAL = Main.buildRefsTotal(refereces);

                // Example with the default texts: 3 direct references and a total of 5 give "3
                // Objekt(e) Total: 5", while 3 and 3 give only "3 Objekt(e)".
                if (refereces.Length == refTOTAL.Length)
                {
                    this.refs_lbl.Text = refereces.Length.ToString() + " " + Main.getMsg("ATH_BUILD_037" , "Objekt(e)");
                }
                else
                {
                    this.refs_lbl.Text = refereces.Length.ToString() + " " + Main.getMsg("ATH_BUILD_037" , "Objekt(e)");
                    this.refs_lbl.Text += " " + Main.getMsg("ATH_BUILD_038", "Total") + ": " + refTOTAL.Length;
                }

                this.btn_OK.Enabled = true;
            }

            if (buildIS) DtaFilePointer.close(ref dtaBUILD);

            this.m_defaults_is_running = false;
        }


        public static Ename ath_build_select_menu()
        {
            var dlg = new BuildSelectDlg();

            dlg.m_helpTopic = "ath_build";
            dlg.project_tv.projectFilter = BuildSelectDlg.projectFilter;

            // Only a result of 1 counts as OK. The preset 99 makes every other way of closing the
            // dialog return null.
            dlg.m_ret = 99;
            dlg.ShowDialog();

            var ret = new Ename();

            if (dlg.m_ret == 1)   // 1=ok
            {
                // The chosen build is read back from the configuration, not from the tree, and a
                // failed lookup also yields null.
                if (!Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref ret)) ret = null;
            }
            else ret = null;

            return ret;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// panel4, btn_OK and btn_Help are not declared here; only their layout is set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildSelectDlg));
            this.refs_lbl = new System.Windows.Forms.Label();
            this.add_btn = new System.Windows.Forms.Button();
            this.import_btn = new System.Windows.Forms.Button();
            this.project_tv = new SolriNia.Controls.CplBuildTreeView();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(42, 365);
            this.panel4.Size = new System.Drawing.Size(231, 24);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(0, 1);
            this.btn_OK.Text = "OK";
            // 
            // btn_Help
            // 
            this.btn_Help.TabIndex = 1;
            // 
            // refs_lbl
            // 
            this.refs_lbl.AutoSize = true;
            this.refs_lbl.Location = new System.Drawing.Point(12, 314);
            this.refs_lbl.Name = "refs_lbl";
            this.refs_lbl.Size = new System.Drawing.Size(28, 13);
            this.refs_lbl.TabIndex = 2;
            this.refs_lbl.Text = "XXX";
            // 
            // add_btn
            // 
            this.add_btn.Location = new System.Drawing.Point(33, 336);
            this.add_btn.Name = "add_btn";
            this.add_btn.Size = new System.Drawing.Size(120, 23);
            this.add_btn.TabIndex = 7;
            this.add_btn.Text = "Hinzufügen...";
            this.add_btn.Click += new System.EventHandler(this.add_btn_Click);
            // 
            // import_btn
            // 
            this.import_btn.Location = new System.Drawing.Point(159, 336);
            this.import_btn.Name = "import_btn";
            this.import_btn.Size = new System.Drawing.Size(120, 23);
            this.import_btn.TabIndex = 10;
            this.import_btn.Text = "Import..";
            this.import_btn.Click += new System.EventHandler(this.import_btn_Click);
            // 
            // project_tv
            // 
            this.project_tv.HideSelection = false;
            this.project_tv.Location = new System.Drawing.Point(10, 12);
            this.project_tv.Name = "project_tv";
            this.project_tv.Size = new System.Drawing.Size(287, 290);
            this.project_tv.TabIndex = 1;
            this.project_tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.project_tv_AfterSelect);
            // 
            // BuildSelectDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 398);
            this.Controls.Add(this.project_tv);
            this.Controls.Add(this.refs_lbl);
            this.Controls.Add(this.add_btn);
            this.Controls.Add(this.import_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AthBuildSelectDlg";
            this.Text = "Projekte";
            this.Controls.SetChildIndex(this.import_btn, 0);
            this.Controls.SetChildIndex(this.add_btn, 0);
            this.Controls.SetChildIndex(this.refs_lbl, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.project_tv, 0);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label refs_lbl;
        private System.Windows.Forms.Button add_btn;
        private System.Windows.Forms.Button import_btn;
        private SolriNia.Controls.CplBuildTreeView project_tv;
        private System.ComponentModel.IContainer components = null;
    }
}
