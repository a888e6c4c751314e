/*
 * Runs a dialog that renames a build object: a top object of type PROJECT gets a new name and
 * offer, any other object only a new name. The static ath_build_obj_rename_menu clears the
 * "*BUILD*"/"RENAME" config branch, shows the dialog and, when m_ret is 1, reads NAME, OFFER,
 * IS_TOP, LIBNAME and OBJ back from that branch to write the object. Inside the dialog, DlgInit
 * and each modified text box call ath_build_obj_rename_defaults, which fills the fields, stores
 * the values under RENAME and enables OK only while the resulting name is not already taken. The
 * config branch is the only state passed from the dialog to the menu method.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public class BuildObjRenameDlg : CplForm
    {
        /// <summary>
        /// m_isInitialized is set only after InitializeComponent has created all controls.
        /// </summary>
        public BuildObjRenameDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }
        /******************************************
        * INITIALIZE FUNCTIONS
        ******************************************/
        public override void DlgInit()
        {
            setFormText("ATH_BUILD_004", "Umbenennen");
            m_helpTopic = "ath_build_admin";
            m_bez = "BUILD_OBJ_RENAME";
            //
            setRscMAP();
            setHelpMAP();
            // Runs after setRscMAP, so for a non-top object the label texts written in the
            // defaults routine come last.
            ath_build_obj_rename_defaults();
        }
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_BUILD_024", "Neu"));   // set text of label to text of resource-def-file

            RSC_MAP.Add(new CtrlResourceItem(name_txt_lbl.Name, "ATH_BUILD_023", "Auftrag"));   // set text of label to text of resource-def-file
            RSC_MAP.Add(new CtrlResourceItem(offer_txt_lbl.Name, "ATH_BUILD_009", "Angebot"));   // set text of label to text of resource-def-file

            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));                    // set text of OK-Button "Ok"
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));         // set text of Cancel-Button "Abbrechen"

            upd("RSC", Controls);
        }
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        private void name_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only runs when Modified is set, so leaving the box without editing changes nothing.
            if (((cplTextBox)sender).Modified) ath_build_obj_rename_action("name");
        }

        private void offer_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_build_obj_rename_action("offer");
        }

        /******************************************
        * INTERNAL FUNCTIONS
        ******************************************/
        void ath_build_obj_rename_action(String key)
        {
            // While the defaults routine runs, it writes the text boxes itself, and this guard
            // keeps those writes from starting a second rename action.
            if (m_defaults_is_running) return;

            // The stored name is the fallback when the edited name becomes empty; the stored offer
            // is read but not used below.
            String name = "";
            Main.cfgGet(new Object[] { "*BUILD*", "RENAME", "NAME" }, ref name);

            String offer = "";
            Main.cfgGet(new Object[] { "*BUILD*", "RENAME", "OFFER" }, ref offer);

            if (key == "name")
            {
                String val = name_tb.Text;
                val = Main.strName(val);
                // If Main.strName turns the entry into an empty string, the previous stored name
                // is written back into the box and the config.
                val = ("" == val) ? name : val;
                name_tb.Text = val;
                Main.cfgSet(new Object[] { "*BUILD*", "RENAME", "NAME" }, val);

                // Re-running the defaults rechecks whether the new name is free and updates the OK
                // button.
                ath_build_obj_rename_defaults();
            }
            else if (key == "offer")
            {
                // The offer is only trimmed, so an empty offer is accepted here.
                String val = offer_tb.Text.Trim();
                offer_tb.Text = val;
                Main.cfgSet(new Object[] { "*BUILD*", "RENAME", "OFFER" }, val);

                ath_build_obj_rename_defaults();
            }
        }

        void ath_build_obj_rename_defaults()
        {
            m_defaults_is_running = true;

            Int32 act = 0;
            // An ACT value of 0 means a new object, whose file is not opened.
            Main.cfgGet(new Object[] { "*BUILD*", "ACT" }, ref act);
            Boolean is_new = 0 == act;

            // get top obj 
            // - imported from treeview selection, available only if dialog is entered
            // - if add: the obj is added obj
            Ename tobj = new Ename();
            DtaFilePointer tobj_fp = new DtaFilePointer();
            Boolean get_ret = Main.cfgGet(new Object[] { "*BUILD*", "OBJ" }, ref tobj);
            // When the object is new or OBJ is missing, tobj_fp stays the unopened pointer. The
            // type read below then cannot be PROJECT, so the non-top branch is used.
            if (get_ret && !is_new) tobj_fp = DtaFilePointer.open(DtaType.PTR, DtaFilePointer.kReadWrite, tobj, null);

            // get top type
            String tobj_type = "";
            tobj_fp.lobjGet(new Object[] { "", "TYPE" }, ref tobj_type);
            Boolean tobj_is_top = "PROJECT" == tobj_type;

            // get project
            Ename project = Main.buildObjProject(tobj);
            DtaFilePointer project_fp = new DtaFilePointer();
            if (null != project) project_fp = DtaFilePointer.open(DtaType.PTR, DtaFilePointer.kReadWrite, project, null);

            // get defaults
            String defName = "";
            String defOffer = "";
            // Config values win over the object's own NAME and OFFER. The menu clears RENAME
            // before showing the dialog, so the first run reads from the object and later runs
            // keep the user's edits.
            if (!Main.cfgGet(new Object[] { "*BUILD*", "RENAME", "NAME" }, ref defName)) tobj_fp.lobjGet("NAME", ref defName);
            if (!Main.cfgGet(new Object[] { "*BUILD*", "RENAME", "OFFER" }, ref defOffer)) tobj_fp.lobjGet("OFFER", ref defOffer);

            // get libname
            String defLib = "";
            // A library name exists only for a top object; for others defLib stays empty.
            if (tobj_is_top) defLib = BuildAdminDlg.cpl_build_libname(defName, defOffer);
            
            // set vars
            Main.cfgSet(new Object[] { "*BUILD*", "RENAME", "NAME" }, ((defName.Length > 0) ? defName : null));
            Main.cfgSet(new Object[] { "*BUILD*", "RENAME", "OFFER" }, ((defOffer.Length > 0) ? defOffer : null));
            Main.cfgSet(new Object[] { "*BUILD*", "RENAME", "OBJ" }, get_ret ? tobj : null);
            Main.cfgSet(new Object[] { "*BUILD*", "RENAME", "IS_TOP" }, tobj_is_top);

            String defLibname = "";
            // LIBNAME is written only if it is still missing, so it keeps the library name from
            // the first run, built from the unedited name and offer. The menu uses it as the old
            // entry for dictRename.
            if (!Main.cfgGet(new Object[] { "*BUILD*", "RENAME", "LIBNAME" }, ref defLibname)) Main.cfgSet(new Object[] { "*BUILD*", "RENAME", "LIBNAME" }, (defLib.Length > 0) ? defLib : null);

            // set dlg
            if (tobj_is_top)
            {
                name_txt_lbl.Text = Main.getMsg("ATH_BUILD_023", "Auftrag");
                offer_txt_lbl.Text = Main.getMsg("ATH_BUILD_009", "Angebot");
                name_tb.Text = defName;
                offer_tb.Text = defOffer;
                // OK is disabled while the library name built from the current name and offer is
                // already listed under BUILD_PROJECT.
                btn_OK.Enabled = !CplArray.Contains(Main.dictDir("BUILD_PROJECT"), defLib);
            }
            else
            {
                name_txt_lbl.Text = Main.getMsg("ATH_BUILD_033", "Teilauftrag");
                offer_txt_lbl.Text = "";
                name_tb.Text = defName;
                offer_tb.Text = "";
                // Only a top object has an offer, so the box is cleared and locked for lots.
                offer_tb.Enabled = false;
                String[] rLots = new String[] { };
                // With no project the lot list stays empty, so any name enables OK.
                if (null != project) rLots = BuildAdminDlg.cpl_build_project_lot_names(project, null);
                // A lot name must not match an existing lot name of the same project.
                btn_OK.Enabled = !CplArray.Contains(rLots, defName);
            }

            // close files
            if (get_ret) DtaFilePointer.close(ref tobj_fp);
            if (null != project)  DtaFilePointer.close(ref project_fp);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Returns true only when the dialog leaves m_ret at 1; it starts at 99 so that closing the
        /// dialog by other means applies nothing.
        /// </summary>
        public static Boolean ath_build_obj_rename_menu()
        {
            BuildObjRenameDlg dlg = new BuildObjRenameDlg();
            dlg.m_helpTopic = "ath_build";
            dlg.m_ret = 99;

            // Clearing RENAME makes the first defaults run read the values from the object rather
            // than from an earlier rename.
            Main.cfgSet(new Object[] { "*BUILD*", "RENAME" }, null);

            dlg.ShowDialog();

            if (dlg.m_ret == 1)
            {
                // get lib name
                String lib = "";
                Main.cfgGet(new Object[] { "*BUILD*", "RENAME", "LIBNAME" }, ref lib);

                // get top obj 
                // - imported from treeview selection, available because dialog is entered
                Ename tobj = new Ename();
                // OBJ under RENAME was stored by the defaults routine, or set to null when no
                // object was found.
                Boolean get_ret = Main.cfgGet(new Object[] { "*BUILD*", "RENAME", "OBJ" }, ref tobj);
                DtaFilePointer tobj_fp = new DtaFilePointer();
                if (get_ret) tobj_fp = DtaFilePointer.open(DtaType.PTR, DtaFilePointer.kReadWrite, tobj, null);

                String name = "";
                Main.cfgGet(new Object[] { "*BUILD*", "RENAME", "NAME" }, ref name);
                String offer = "";
                Main.cfgGet(new Object[] { "*BUILD*", "RENAME", "OFFER" }, ref offer);
                Boolean isTop = false;
                Main.cfgGet(new Object[] { "*BUILD*", "RENAME", "IS_TOP" }, ref isTop);

                if (isTop)
                {
                    // re libname
                    String new_lib = BuildAdminDlg.cpl_build_libname(name, offer);

                    // save obj
                    tobj_fp.lobjSet("NAME", name);
                    // The new name and offer are written to the object before the dictionary entry
                    // is renamed.
                    tobj_fp.lobjSet("OFFER", offer);

                    // time          
                    BuildAdminDlg.ath_build_main_time_set(tobj, null, null);

                    // re dict
                    Ename dict = Main.dictObj(new String[] { "BUILD_PROJECT" });
                    // The old key is the LIBNAME kept from the first defaults run, and the new key
                    // is built from the final name and offer.
                    Main.dictRename(dict, lib, new_lib);
                }
                else
                {
                    // save obj
                    tobj_fp.lobjSet("NAME", name);

                    // time
                    BuildAdminDlg.ath_build_main_time_set(tobj, null, null);
                }

                // close files
                if (get_ret) DtaFilePointer.close(ref tobj_fp);
            }

            // The result matches the branch above, so true means the object has been written.
            return dlg.m_ret == 1;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, then lets
            // the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildObjRenameDlg));
            this.name_txt_lbl = new System.Windows.Forms.Label();
            this.offer_txt_lbl = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.name_tb = new SolriNia.Controls.cplTextBox();
            this.offer_tb = new SolriNia.Controls.cplTextBox();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(28, 100);
            this.panel4.TabIndex = 0;
            // 
            // name_txt_lbl
            // 
            this.name_txt_lbl.AutoSize = true;
            this.name_txt_lbl.Location = new System.Drawing.Point(15, 35);
            this.name_txt_lbl.Name = "name_txt_lbl";
            this.name_txt_lbl.Size = new System.Drawing.Size(41, 13);
            this.name_txt_lbl.TabIndex = 7;
            this.name_txt_lbl.Text = "Auftrag";
            // 
            // offer_txt_lbl
            // 
            this.offer_txt_lbl.AutoSize = true;
            this.offer_txt_lbl.Location = new System.Drawing.Point(15, 61);
            this.offer_txt_lbl.Name = "offer_txt_lbl";
            this.offer_txt_lbl.Size = new System.Drawing.Size(47, 13);
            this.offer_txt_lbl.TabIndex = 8;
            this.offer_txt_lbl.Text = "Angebot";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(105, 9);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(27, 13);
            this.lbl5.TabIndex = 9;
            this.lbl5.Text = "Neu";
            // 
            // name_tb
            // 
            this.name_tb.Location = new System.Drawing.Point(108, 32);
            this.name_tb.Name = "name_tb";
            this.name_tb.Size = new System.Drawing.Size(150, 20);
            this.name_tb.TabIndex = 10;
            this.name_tb.Validating += new System.ComponentModel.CancelEventHandler(this.name_tb_Validating);
            // 
            // offer_tb
            // 
            this.offer_tb.Location = new System.Drawing.Point(108, 58);
            this.offer_tb.Name = "offer_tb";
            this.offer_tb.Size = new System.Drawing.Size(150, 20);
            this.offer_tb.TabIndex = 11;
            this.offer_tb.Validating += new System.ComponentModel.CancelEventHandler(this.offer_tb_Validating);
            // 
            // AthBuildObjRenameDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 136);
            this.Controls.Add(this.name_txt_lbl);
            this.Controls.Add(this.offer_txt_lbl);
            this.Controls.Add(this.lbl5);
            this.Controls.Add(this.name_tb);
            this.Controls.Add(this.offer_tb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AthBuildObjRenameDlg";
            this.Text = "Umbenennen";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.offer_tb, 0);
            this.Controls.SetChildIndex(this.name_tb, 0);
            this.Controls.SetChildIndex(this.lbl5, 0);
            this.Controls.SetChildIndex(this.offer_txt_lbl, 0);
            this.Controls.SetChildIndex(this.name_txt_lbl, 0);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label name_txt_lbl;
        private System.Windows.Forms.Label offer_txt_lbl;
        private System.Windows.Forms.Label lbl5;
        private SolriNia.Controls.cplTextBox name_tb;
        private SolriNia.Controls.cplTextBox offer_tb;

        /// <summary>
        /// Stays null unless the designer adds components; Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
