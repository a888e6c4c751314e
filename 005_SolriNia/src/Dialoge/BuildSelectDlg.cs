using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class BuildSelectDlg : Basics.CplForm
    {
        public BuildSelectDlg()
        {
            InitializeComponent(); 
            
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_BUILD_032", "Projekte");

            m_helpTopic = "ATH_BUILD_SELECT";
            m_bez = "BUILD_SELECT";

            setRscMAP();
            setHelpMAP();

            // The tree is reloaded before the refresh, so the refresh's call to
            // project_tv.defaults works on the current content.
            project_tv.reload();
            ath_build_select_defaults();
        }

        // ********************************** RSC ********************************************

        void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(add_btn.Name, "ATH_BUILD_002\\...", "Hinzufügen..."));

            RSC_MAP.Add(new CtrlResourceItem(import_btn.Name, "ATH_BUILD_005\\...", "Import..."));

            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            upd("RSC", Controls);
        }

        // ********************************** HELP ********************************************

        void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }



        private void project_tv_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            ath_build_select_action("project");
        }

        private void add_btn_Click(object sender, System.EventArgs e)
        {
            ath_build_select_action("add");
        }

        private void import_btn_Click(object sender, System.EventArgs e)
        {
            ath_build_select_action("import");
        }

        void ath_build_select_action(string key)
        {
            // While the refresh runs, any requested action is a no-op, so a tree event raised
            // during the refresh cannot start a second action and refresh.
            if(m_defaults_is_running) { return; }

            int act = 0;
            Cpl_Net.Main.cfgGet(new object[2] { "*BUILD*", "ACT" }, ref act);

            if (key == "project")
            {
                // The tree handles the selection first; the refresh then re-reads the config keys,
                // so the label and the OK button follow the new state.
                project_tv.action();
                ath_build_select_defaults();
                return;
            }

            if (key == "add")
            {
                // The tree is reloaded and refreshed only when the dialog reports success;
                // otherwise it is left as it was.
                if (BuildObjNewDlg.ath_build_obj_new() == true)
                {
                    project_tv.reload();
                    ath_build_select_defaults();
                }
                return;
            }

            if (key == "import")
            {
                if (BuildAdminDlg.ath_dwg_build_import() == true)
                {
                    project_tv.reload();
                    ath_build_select_defaults();
                }
                return;
            }
        }

        /// <summary>
        /// The m_defaults_is_running flag is set here and cleared at the end of the method;
        /// ath_build_select_action checks it.
        /// </summary>
        void ath_build_select_defaults()
        {
            m_defaults_is_running = true;

            int act = 0;
            Cpl_Net.Main.cfgGet(new object[2] { "*BUILD*", "ACT" }, ref act);
            // ACT equal to 0 means no project is active: OBJ is then written back as null, the
            // label is cleared and OK is disabled.
            bool is_act = (act == 0) ? true : false;

            Cpl_Net.Ename project = new Cpl_Net.Ename();
            // If OBJ is not found, project stays a new Ename and no file is opened.
            bool have_obj = Cpl_Net.Main.cfgGet(new object[2] { "*BUILD*", "OBJ" }, ref project);

            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if (have_obj) obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DBX, Cpl_Net.DtaFilePointer.kReadWrite, project, null);
            if (is_act == true) project = null;
            else
            {
                if (have_obj) { Cpl_Net.DtaFilePointer.close(ref obj); obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DBX, Cpl_Net.DtaFilePointer.kReadWrite, project, null); }
                string type = "";
                obj.lobjGet(new object[2] { "", "TYPE" }, ref type);
            }

            Cpl_Net.Main.cfgSet(new object[2] { "*BUILD*", "ACT" }, act);
            Cpl_Net.Main.cfgSet(new object[2] { "*BUILD*", "OBJ" }, project);

            project_tv.defaults();

            if (is_act == true)
            {
                refs_lbl.Text = "";
                btn_OK.Enabled = false;
            }
            else
            {
                Cpl_Net.Ename[] objs = new Cpl_Net.Ename[0];
                // References are queried only when both e0 and e1 are non-zero; otherwise objs
                // stays empty and the label shows "0 Objekt(e)".
                if (project.e0 != 0 && project.e1 != 0)
                {
                    Cpl_Net.Main.buildObjRefs(project, ref objs);
                }
                Cpl_Net.Ename[] objs_total = new Cpl_Net.Ename[0];
                if (objs.Length > 0)
                {
                    objs_total = Cpl_Net.Main.buildRefsTotal(objs);
                }
                // With 3 direct and 3 total references the label reads "3 Objekt(e)"; with 3
                // direct and 5 total it reads "3 Objekt(e) Total: 5". Empty objs leaves objs_total
                // empty too, so the lengths match.
                if (objs.Length == objs_total.Length)
                {
                    refs_lbl.Text = objs.Length.ToString() + " " + Cpl_Net.Main.getMsg("ATH_BUILD_037", "Objekt(e)");
                }
                else
                {
                    refs_lbl.Text = objs.Length.ToString() + " " + Cpl_Net.Main.getMsg("ATH_BUILD_037", "Objekt(e)");
                    refs_lbl.Text += " " + Cpl_Net.Main.getMsg("ATH_BUILD_038", "Total") + ": " + objs_total.Length.ToString();
                }

                btn_OK.Enabled = true;
            }

            // The file pointer is closed only when OBJ was found, since only then was it opened.
            if (have_obj == true) Cpl_Net.DtaFilePointer.close(ref obj);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// This static filter is handed to the tree on each call to ath_build_select_menu.
        /// </summary>
        public static Cpl_Net.Ename projectFilter = new Cpl_Net.Ename();

        public static Cpl_Net.Ename ath_build_select_menu()
        {
            BuildSelectDlg dlg = new BuildSelectDlg();
            dlg.m_helpTopic = "ath_build";
            dlg.project_tv.projectFilter = projectFilter;
            // m_ret starts at 99, so only a close that sets it to 1 returns a project; any other
            // value returns null.
            dlg.m_ret = 99;
            dlg.ShowDialog();

            Cpl_Net.Ename project = new Cpl_Net.Ename();
            if(dlg.m_ret == 1)
            {
                // A failed lookup of OBJ also returns null, even after the dialog closed with 1.
                if (Cpl_Net.Main.cfgGet(new object[2] { "*BUILD*", "OBJ" }, ref project) == false) project = null;
            }
            else
            {
                project = null;
            }

            return project;
        }
    }
}
