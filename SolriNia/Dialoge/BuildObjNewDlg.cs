/*
 * Lets the user create either a new project or a new lot, depending on whether the "*BUILD*"/"ACT"
 * configuration value is 0. The static ath_build_obj_new clears the "*BUILD*"/"NEW" subtree and
 * then shows the dialog. DlgInit fills that subtree through cysator_build_obj_new_defaults, which
 * also rebuilds every control from it. Each control event passes a key string to
 * cysator_build_obj_new_action, which writes the edited value back into the subtree and, for most
 * keys, runs the defaults pass again. After OK, ath_build_obj_new reads the subtree, calls
 * cpl_build_project_new or cpl_build_lot_new, optionally copies attributes and sub-lots from a
 * chosen source, then advances "ACT" and stores the new record.
 */
using System;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Dialog that creates either a new project or a new lot, depending on "*BUILD*"/"ACT". Every
    /// choice goes straight into the "*BUILD*"/"NEW" configuration subtree. The static
    /// ath_build_obj_new reads that subtree back after OK and creates the records.
    /// </summary>
    public class BuildObjNewDlg : CplForm
    {
        /// <summary>
        /// Set by the caller before ath_build_obj_new. "Renumber" makes the lot path read and
        /// write "*BUILD*"/"RENUMBER"/"BUILD" instead of "*BUILD*"/"OBJ". Being static, the value
        /// stays in place for later calls until someone resets it.
        /// </summary>
        public static String callingDlg = "";

        private System.Windows.Forms.Label name_txt_lbl;
        private System.Windows.Forms.Label offer_txt_lbl;
        private System.Windows.Forms.Label lbl5;
        /// <summary>
        /// Holds the new project or lot name; its Validating handler normalizes the text and writes
        /// it to "*BUILD*"/"NEW"/"NAME".
        /// </summary>
        private SolriNia.Controls.cplTextBox name_tb;
        /// <summary>
        /// Holds the offer text; it is used only in project mode and is disabled in lot mode.
        /// </summary>
        private SolriNia.Controls.cplTextBox offer_tb;
        private System.Windows.Forms.Label lbl7;
        /// <summary>
        /// Requests that the sub-lots of the copy source be copied too; it is enabled only when
        /// copying is on and the source has a "SUB" entry.
        /// </summary>
        private System.Windows.Forms.CheckBox is_lot_chk;
        /// <summary>
        /// Turns copying from a source record on or off, and with it the source combo box and the
        /// lot checkbox.
        /// </summary>
        private System.Windows.Forms.CheckBox is_copy_chk;
        /// <summary>
        /// Lists one entry per copy candidate, in the same order as the "CPY_LST" array in
        /// configuration, so SelectedIndex is used directly as an index into that array.
        /// </summary>
        private System.Windows.Forms.ComboBox name_lst_cb;
        private System.Windows.Forms.GroupBox gb11;
        private System.Windows.Forms.Label lbl13;
        private System.Windows.Forms.Label lbl14;
        private System.Windows.Forms.Label lbl15;
        /// <summary>
        /// The three tag boxes take their texts from the "TAG" values: "BAR", "PANEL" and "ELEM".
        /// </summary>
        private SolriNia.Controls.cplTextBox bar_tb;
        private SolriNia.Controls.cplTextBox panel_tb;
        private SolriNia.Controls.cplTextBox elem_tb;
        private System.ComponentModel.IContainer components = null;

        public BuildObjNewDlg()
        {
            // Controls must exist before the flag below is set and before DlgInit touches them.
            InitializeComponent();
            this.m_isInitialized = true;
        }

        /// <summary>
        ///    Cysator DialogInitialisierung
        /// </summary>
        //----------------------------------------------------
        public override void DlgInit()
        {
            //- translations
            setFormText("CYSATOR_BUILD_002", "Hinzufügen");
            // Help topic for project and lot creation; ath_build_obj_new assigns its own topic on
            // the instance before showing it.
            m_helpTopic = "cysator_build_admin";
            m_bez = "BUILD_OBJ_NEW";
            //--- translate and fill rscMAP
            this.setRscMAP();
            // Registers the tooltip or help texts for the three standard buttons inherited from
            // the base form.
            this.setHelpMAP();
            //- define text field properties
            // ------------------------------------------------------------
            cplEditProp prop = new cplEditProp();
            // The same prop object is passed to all five text boxes; only its flag value changes
            // between the two groups.
            prop.type = cplTextBox.type.kString;
            name_tb.setEditFlags(prop);
            offer_tb.setEditFlags(prop);
            // flag is raised only after name_tb and offer_tb have been configured, so only the
            // three tag boxes are handed flag 1.
            prop.flag = 1;
            bar_tb.setEditFlags(prop);
            panel_tb.setEditFlags(prop);
            elem_tb.setEditFlags(prop);
            //----------------------------------
            this.cysator_build_obj_new_defaults();
        }

        /// <summary>
        /// Pairs each translatable control name with a message key and a German fallback text, then
        /// applies them all in one upd call.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(this.name_txt_lbl.Name, "CYSATOR_BUILD_023", "Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(this.offer_txt_lbl.Name, "CYSATOR_BUILD_009", "Angebot"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl5.Name, "CYSATOR_BUILD_024", "Neu"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl7.Name, "CYSATOR_BUILD_025", "Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(this.is_lot_chk.Name, "CYSATOR_BUILD_026", "Teilaufträge"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb11.Name, "CYSATOR_BUILD_040", "Kennung/Tag"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl13.Name, "CYSATOR_BUILD_043", "Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl14.Name, "CYSATOR_BUILD_044", "Füllungen"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl15.Name, "CYSATOR_BUILD_045", "Einsatzelemente"));
            // btn_OK, btn_Cancel and btn_Help are inherited from CplForm rather than created in
            // InitializeComponent.
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            // Runs after every item has been added so that a single pass translates the whole
            // control tree.
            this.upd("RSC", this.Controls);
        }

        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "CYSATOR_ES_H_0017", "Diese Funtkion beendet das Programm." + " Alle Änderungen werden " + "temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "CYSATOR_ES_H_0019", "Diese Funtkion beendet das Programm." + " Alle Änderungen werden bis " + "zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "CYSATOR_ES_H_0020", "Mit dieser Funktion öffnen sie die" + " themenbezogene Hilfe."));
        }

        /// <summary>
        ///     name_tb has lost focus - act on it
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">CancelEventArgs</param>
        //-----------------------------
        private void name_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The Modified check means that leaving the box without typing does not rewrite
            // configuration or rerun the defaults pass.
            if (((cplTextBox)sender).Modified) this.cysator_build_obj_new_action("name");
        }

        private void offer_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) this.cysator_build_obj_new_action("offer");
        }

        /// <summary>
        /// CheckedChanged also fires when the defaults pass sets Checked in code; the
        /// m_defaults_is_running guard in the action method absorbs those calls.
        /// </summary>
        private void is_copy_chk_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            this.cysator_build_obj_new_action("is_copy");
        }

        private void name_lst_cb_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Fires for programmatic selection changes as well, including those made while the
            // defaults pass refills the list; the guard ignores them.
            this.cysator_build_obj_new_action("name_lst");
        }

        private void is_lot_chk_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            this.cysator_build_obj_new_action("is_lot");
        }

        private void bar_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The tag boxes update only their own configuration value; they do not rerun the
            // defaults pass.
            if (((cplTextBox)sender).Modified) this.cysator_build_obj_new_action("bar");
        }

        private void panel_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) this.cysator_build_obj_new_action("panel");
        }

        private void elem_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) this.cysator_build_obj_new_action("elem");
        }

        /** ---------------------------------------------------------------------
 *  cysator_build_obj_new_action handles changes in dialog
 * to key field
----------------------------------------------------------------------*/
        private void cysator_build_obj_new_action(String key)
        {
            // Without this guard, control updates made inside cysator_build_obj_new_defaults would
            // raise events that call back into this method and into the defaults pass again,
            // recursively.
            if (m_defaults_is_running) return;
            String cmd;
            String s;
            int act;
            bool is_admin;
            Ename top;
            Ename obj = new Ename();
            // get act value
            act = 0;
            // "ACT" equal to 0 selects project mode (is_admin); any other value selects lot mode.
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            is_admin = (0 == act);
            DtaFilePointer p = new DtaFilePointer();
            bool has;
            has = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
            // The object file is opened only in lot mode when "*BUILD*"/"OBJ" is set.
            if (has && !is_admin) p = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, obj, null);
            // cmd keeps the previously stored name, which is restored when the typed name
            // normalizes to an empty string.
            cmd = ""; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "NAME" }, ref cmd);
            Ename[] builds = new Ename[0];
            // builds is the candidate list that the defaults pass stored; its order matches the
            // combo box items.
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "CPY_LST" }, ref builds);
            // The three stored tags act as fallbacks in the same way cmd does for the name.
            String bar = ""; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "TAG", "BAR" }, ref bar);
            String panel = ""; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "TAG", "PANEL" }, ref panel);
            String elem = ""; Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "TAG", "ELEM" }, ref elem);
            if (key == "name")
            {
                //---read control and ckeck 
                s = name_tb.Text;
                // strName normalizes the typed name; an empty result falls back to the stored
                // NAME, so clearing the box brings the old value back.
                s = Cpl_Net.Main.strName(s);
                s = ("" == s) ? cmd : s;
                // Writing the text back shows the user the normalized or restored value.
                name_tb.Text = s;
                //-- write relevant global
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "NAME" }, s);
                //-----------------------------
                this.cysator_build_obj_new_defaults();
            }
            else if (key == "offer")
            {
                //---read control and ckeck 
                s = offer_tb.Text.Trim();
                // Only surrounding whitespace is removed; no empty fallback applies, so an empty
                // offer is stored as an empty string.
                offer_tb.Text = s;
                //-- write releveant global
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "OFFER" }, s);
                //-----------------------------
                this.cysator_build_obj_new_defaults();
            }
            else if (key == "is_copy")
            {
                //-- write releveant global
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "IS_COPY" }, is_copy_chk.Checked ? 1 : (object)null);
                //-----------------------------
                this.cysator_build_obj_new_defaults();
            }
            else if (key == "name_lst")
            {
                // The combo box index maps directly to builds. When idx is at or past the end of
                // builds, an empty Ename is stored as CPY_OBJ instead.
                int idx = name_lst_cb.SelectedIndex;
                top = new Ename();
                // No defaults pass follows this selection, so the lot checkbox state is not
                // re-evaluated for the newly chosen source.
                if ((builds != null) && (builds.Length) > idx) top = builds[idx];
                //-- write releveant global
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "CPY_OBJ" }, top);
            }
            else if (key == "is_lot")
            {
                //-- write releveant global
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "IS_LOT" }, is_lot_chk.Checked ? 1 : (object)null);
                //-----------------------------
                this.cysator_build_obj_new_defaults();
            }
            else if (key == "bar")
            {
                //---read control and ckeck 
                s = bar_tb.Text.Trim();
                // The trimmed text is passed through strIncrement with 0 as its second argument.
                // If the result is empty, the stored BAR tag is used instead.
                Cpl_Net.Main.strIncrement(ref s, 0);
                s = ("" == s) ? bar : s;
                // Writes the possibly adjusted or restored value back so that the box and
                // configuration agree.
                bar_tb.Text = s;
                //-- write releveant global
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "TAG", "BAR" }, s);
            }
            else if (key == "panel")
            {
                //---read control and ckeck
                s = panel_tb.Text.Trim();
                // The same sequence as for BAR: strIncrement, then the empty-text fallback to the
                // stored PANEL tag.
                Cpl_Net.Main.strIncrement(ref s, 0);
                s = ("" == s) ? panel : s;
                panel_tb.Text = s;
                //-- write releveant global
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "TAG", "PANEL" }, s);
            }
            else if (key == "elem")
            {
                //---read control and ckeck 
                s = elem_tb.Text.Trim();
                // The same sequence as for BAR, with the stored ELEM tag as the fallback.
                Cpl_Net.Main.strIncrement(ref s, 0);
                s = ("" == s) ? elem : s;
                elem_tb.Text = s;
                //-- write releveant global
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "TAG", "ELEM" }, s);
            }
            //--- clean up
            if (has) DtaFilePointer.close(ref p);
        }

        /// --------------------------------------------------------------------
        /// <summary>
        /// set defaults for cysator build obj new dlg
        /// </summary>
        //-------------------------------------
        private void cysator_build_obj_new_defaults()
        {
            // Set first so that every control assignment below, which can raise CheckedChanged,
            // SelectedIndexChanged or similar events, is ignored by the action method until the
            // flag is cleared at the end.
            m_defaults_is_running = true;
            int act;
            bool is_admin;
            Ename obj = new Ename();
            bool has;
            DtaFilePointer p = new DtaFilePointer();
            Ename[] builds;
            String name, offer;
            String cmd;
            String tag_bar, tag_panel, tag_elem;
            Ename top;
            String country;
            String[] topIds;
            bool is_copy, is_bld, is_lot;
            bool found;
            String o0;
            String o1;
            int idx;
            String nf;
            String libname;
            // get act value
            act = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            is_admin = (0 == act);
            has = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
            // Same as in the action method: the object file is opened only in lot mode when an OBJ
            // exists.
            if (has && !is_admin) p = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, obj, null);
            builds = null;
            name = offer = "";
            country = "";
            // country selects the language variant when bezGet resolves the LABEL text of each
            // combo box item.
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country);
            top = null;
            tag_bar = tag_panel = tag_elem = "";
            libname = "";
            is_copy = is_bld = is_lot = false;
            if (is_admin)
            {
                //--- get builds
                builds = Cpl_Net.Main.objDictDir("BUILD_PROJECT");
                //--- get top
                top = new Ename();
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "CPY_OBJ" }, ref top);
                // A stored CPY_OBJ is kept only if it is still in the list; otherwise the first
                // project is chosen. For example, with a stored source missing from three listed
                // projects, builds[0] becomes top.
                if ((null != builds) && (builds.Length > 0)) top = (CplArray.Contains(builds, top) ? top : builds[0]);
                //--- get top/name 
                found = true;
                // Name resolution order: the stored NEW/NAME, then the NAME of the first listed
                // project, then "C3D"/"OFFER"/"ORDER".
                if (!Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "NAME" }, ref name))
                {
                    found = false;
                    if (builds.Length > 0)
                    {
                        DtaFilePointer tp1 = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, builds[0], null);
                        found = tp1.lobjGet(new object[] { "", "NAME" }, ref name);
                        DtaFilePointer.close(ref tp1);
                    }
                }
                if (!found)
                {
                    Cpl_Net.Main.cfgGet(new object[] { "C3D", "OFFER", "ORDER" }, ref name);
                }
                //--- get top/offer 
                found = true;
                // The offer is resolved in the same order, ending at "C3D"/"OFFER"/"OFFER".
                if (!Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "OFFER" }, ref offer))
                {
                    found = false;
                    if ((null != builds) && (builds.Length > 0))
                    {
                        DtaFilePointer tp1 = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, builds[0], null);
                        found = tp1.lobjGet(new object[] { "", "OFFER" }, ref offer);
                        DtaFilePointer.close(ref tp1);
                    }
                }
                if (!found)
                {
                    Cpl_Net.Main.cfgGet(new object[] { "C3D", "OFFER", "OFFER" }, ref offer);
                }
                // The library name built from name and offer is checked below; OK is disabled when
                // it already exists.
                libname = BuildAdminDlg.cpl_build_libname(name, offer);
                //--- get is copy
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "IS_COPY" }, ref is_copy);
                //--- get is lot
                if (top.e0 != 0L && top.e1 != 0L)
                {
                    //-- first check if lot has subs
                    DtaFilePointer tp1 = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, top, null);
                    // is_bld is true only when the copy source has a "SUB" entry, meaning it has
                    // lots that could be copied.
                    is_bld = (null != tp1.get("SUB"));
                    DtaFilePointer.close(ref tp1);
                }
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "IS_LOT" }, ref is_lot);
                // A stored IS_LOT survives only if the source actually has sub-lots; otherwise it
                // is forced to false.
                is_lot = (is_bld ? is_lot : false);
                //--- get tags
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "TAG", "BAR" }, ref tag_bar);
                // An empty NEW tag falls back to the global "C3D"/"TAG" default; the PANEL and
                // ELEM tags below follow the same pattern.
                if ("" == tag_bar) Cpl_Net.Main.cfgGet(new object[] { "C3D", "TAG", "BAR" }, ref tag_bar);
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "TAG", "PANEL" }, ref tag_panel);
                if ("" == tag_panel) Cpl_Net.Main.cfgGet(new object[] { "C3D", "TAG", "PANEL" }, ref tag_panel);
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "TAG", "ELEM" }, ref tag_elem);
                if ("" == tag_elem) Cpl_Net.Main.cfgGet(new object[] { "C3D", "TAG", "ELEM" }, ref tag_elem);
                //- transfer to global
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "NAME" }, name);
                // Writes every resolved value back, so that later action calls and
                // ath_build_obj_new see the same defaults the user sees.
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "OFFER" }, offer);
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "CPY_OBJ" }, top);
                // An empty candidate list is stored as null rather than as a zero-length array.
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "CPY_LST" }, (builds.Length > 0 ? builds : null));
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "IS_COPY" }, is_copy);
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "IS_LOT" }, is_lot);
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "TAG", "BAR" }, tag_bar);
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "TAG", "PANEL" }, tag_panel);
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "TAG", "ELEM" }, tag_elem);
            }
            else
            {
                Ename build = new Ename();
                bool has_build = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref build);
                // In lot mode the candidates are the lots of the current "*BUILD*"/"OBJ"; if no
                // OBJ is set, builds stays null.
                if (has_build) builds = BuildAdminDlg.cpl_build_obj_lots(build);
                //--- get top
                top = new Ename();
                bool has_top = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "CPY_OBJ" }, ref top);
                // Falls back to the first lot whenever no CPY_OBJ was stored or the stored one is
                // not among the current lots.
                if (!(has_top && CplArray.Contains(builds, top)) && builds != null && builds.Length > 0) top = builds[0];
                //--- get top name 
                found = true;
                // Name resolution: the stored NEW/NAME, then the NAME of the first lot, then
                // "C3D"/"OFFER"/"LOT".
                if (!Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "NAME" }, ref name))
                {
                    found = false;
                    if (builds != null && builds.Length > 0)
                    {
                        DtaFilePointer tp1 = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, builds[0], null);
                        found = tp1.lobjGet(new object[] { "", "NAME" }, ref name);
                        DtaFilePointer.close(ref tp1);
                    }
                }
                if(!found){
                    Cpl_Net.Main.cfgGet(new object[] { "C3D", "OFFER", "LOT" }, ref name);
                    }
                //--- get is copy
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "IS_COPY" }, ref is_copy);
                //--- get is lot
                if(has_top){
                    //-- first check if lot has subs
                    DtaFilePointer tp1 = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, top, null);
                    // The sub-lot check runs only when a CPY_OBJ had been stored, not when top
                    // came from the fallback to the first lot.
                    is_bld = (null != tp1.get("SUB"));
                    DtaFilePointer.close(ref tp1);
                    }
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "IS_LOT" }, ref is_lot);
                is_lot = (is_bld ? is_lot : false);
                //--- get tags
                Ename project = Cpl_Net.Main.buildObjProject(build);
                DtaFilePointer tp0 = new DtaFilePointer();
                if (null != project && project.e0 != 0L && project.e1 != 0L)
                    tp0 = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, project, null);
                tp0.lobjGet(new object[] { "TAG", "BAR" }, ref tag_bar);
                tp0.lobjGet(new object[] { "TAG", "PANEL" }, ref tag_panel);
                tp0.lobjGet(new object[] { "TAG", "ELEM" }, ref tag_elem);
                // The pointer is closed under the same condition that guarded its opening.
                if (null != project && project.e0 != 0L && project.e1 != 0L) DtaFilePointer.close(ref tp0);
                //- transfer to global
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "NAME" }, name);
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "CPY_OBJ" }, top);
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "CPY_LST" }, (builds));
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "IS_COPY" }, is_copy);
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW", "IS_LOT" }, is_lot);
                }
            // The tag boxes are filled in both modes; in lot mode they are disabled below.
            bar_tb.Text = tag_bar;
            panel_tb.Text = tag_panel;
            elem_tb.Text = tag_elem;
            if (is_admin)
            {
                // Label texts are set per mode on every pass because lot mode replaces them with
                // its own texts.
                name_txt_lbl.Text = Cpl_Net.Main.getMsg("CYSATOR_BUILD_023", "Auftrag");
                offer_txt_lbl.Text = Cpl_Net.Main.getMsg("CYSATOR_BUILD_009", "Angebot");
                name_tb.Text = name;
                offer_tb.Text = offer;
                // Items are rebuilt in builds order so that SelectedIndex matches the array
                // position used by the action method.
                if ((null != builds) && (builds.Length > 0))
                {
                    name_lst_cb.Items.Clear();
                    foreach(Ename b in builds) {
                        DtaFilePointer tp1 = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, b, null);
                        // Item text is NAME, a space, OFFER, a space and a tab, then the
                        // translated LABEL. For example, NAME "A1", OFFER "B7" and label "X" give
                        // "A1 B7 \tX".
                        o0 = ""; tp1.lobjGet("NAME", ref o0);
                        o1 = ""; tp1.lobjGet("OFFER", ref o1);
                        nf = ""; tp1.lobjGet("LABEL", ref nf);
                        nf = Cpl_Net.Main.bezGet(nf, country);
                        cmd = o0 + " " + o1 + " \t" + nf;
                        name_lst_cb.Items.Add(cmd);
                        DtaFilePointer.close(ref tp1);
                    }
                    //- get cur pos
                    idx = CplArray.IndexOf(builds, top);
                    // When top is not in builds (index -1), the selection is left unchanged.
                    if (idx != -1) name_lst_cb.SelectedIndex = idx;
                    // The source list can be used only while copying is enabled.
                    name_lst_cb.Enabled = is_copy;
                    is_copy_chk.Enabled = true; is_copy_chk.Checked = is_copy;
                    // The lot checkbox keeps its value only when the source has sub-lots, and it
                    // can be changed only while copying is on.
                    if (is_bld)
                    {
                        is_lot_chk.Checked = is_lot;
                        is_lot_chk.Enabled = is_copy;
                    }
                    else
                    {
                        is_lot_chk.Checked = false;
                        is_lot_chk.Enabled = false;
                    }
                }
                else
                {
                    // With no candidates, every copy-related control is cleared and disabled.
                    name_lst_cb.Items.Clear();
                    name_lst_cb.Enabled = false;
                    is_copy_chk.Checked = false;
                    is_copy_chk.Enabled = false;
                    is_lot_chk.Checked = false;
                    is_lot_chk.Enabled = false;
                }
                // Prevents creating a project whose library name, built from name and offer, is
                // already in the BUILD_PROJECT dictionary.
                btn_OK.Enabled = !CplArray.Contains(Cpl_Net.Main.dictDir("BUILD_PROJECT"), libname);
            }
            else
            {
                //objs
                name_txt_lbl.Text = Cpl_Net.Main.getMsg("CYSATOR_BUILD_033", "Teilauftrag");
                // Lot mode has no offer, so the label is blanked and the box emptied and disabled.
                offer_txt_lbl.Text = "";
                name_tb.Text = name;
                offer_tb.Text = "";
                offer_tb.Enabled = false;
                // Tags are inherited from the parent project in lot mode, so their boxes are
                // read-only here.
                TextBox[] lbl = { bar_tb, panel_tb, elem_tb };
                foreach (TextBox l in lbl)
                    l.Enabled=false;
                if ((null != builds) && (builds.Length > 0))
                {
                    // The combo box is filled exactly as in project mode, from the lots of the
                    // current object.
                    name_lst_cb.Items.Clear();
                    foreach(Ename b in builds) {
                        DtaFilePointer tp1 = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, b, null);
                        o0 = ""; tp1.lobjGet("NAME", ref o0);
                        o1 = ""; tp1.lobjGet("OFFER", ref o1);
                        nf = ""; tp1.lobjGet("LABEL", ref nf);
                        nf = Cpl_Net.Main.bezGet(nf, country);
                        cmd = o0 + " " + o1 + " \t" + nf;
                        name_lst_cb.Items.Add(cmd);
                        DtaFilePointer.close(ref tp1);
                    }
                    //- get cur pos
                    idx = CplArray.IndexOf(builds, top);
                    if (idx != -1) name_lst_cb.SelectedIndex = idx;
                    name_lst_cb.Enabled = is_copy;
                    is_copy_chk.Enabled = true; is_copy_chk.Checked = is_copy;
                    if (is_bld)
                    {
                        is_lot_chk.Checked = is_lot;
                        is_lot_chk.Enabled = is_copy;
                    }
                    else
                    {
                        is_lot_chk.Checked = false;
                        is_lot_chk.Enabled = false;
                    }
                }
                else
                {
                    name_lst_cb.Items.Clear();
                    name_lst_cb.Enabled = false;
                    is_copy_chk.Checked = false;
                    is_copy_chk.Enabled = false;
                    is_lot_chk.Checked = false;
                    is_lot_chk.Enabled = false;
                }
                //--- check ok button status
                topIds = BuildAdminDlg.cpl_build_project_lot_names(Cpl_Net.Main.buildObjProject(obj), null);
                btn_OK.Enabled = !CplArray.Contains(topIds, name);
            }
            //--- clean up
            if (has) DtaFilePointer.close(ref p);
            // Cleared last so that user edits are handled again once the controls are consistent.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Starts Cysator dialog. Control flow returnes after close.
        /// </summary>
        //-----------------------------------------------------------------------
        public static bool ath_build_obj_new()
        {
            // Everything the dialog collects passes through configuration, so the instance is used
            // only for ShowDialog and its m_ret.
            BuildObjNewDlg dlg = new BuildObjNewDlg();
            dlg.m_helpTopic = "cysator_build";
            // 99 is the starting value; only an m_ret of 1 counts as confirmed, both below and in
            // the return value.
            dlg.m_ret = 99;
            //--- clear global
            Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "NEW" }, null);
            dlg.ShowDialog();
            if (dlg.m_ret == 1)
            {
                //- extract act from global
                int act = 0;
                // ACT is read again here because it decides between project and lot creation, just
                // as it did inside the dialog.
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
                //--- get name 
                String name = "";
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "NAME" }, ref name);
                //--- get offer 
                String offer = "";
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "OFFER" }, ref offer);

                Ename copySource = new Ename();
                // has records whether a copy source was stored; copying also requires IS_COPY.
                bool has = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "CPY_OBJ" }, ref copySource);

                bool isCopy = false;

                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "IS_COPY" }, ref isCopy);

                bool isLotCopy = false;
                Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "IS_LOT" }, ref isLotCopy);
                //--------------------------------------	
                bool is_admin = (0 == act);
                Ename top_lib = null;
                bool top_has = false;
                DtaFilePointer top_p = new DtaFilePointer();
                Ename top = null;
                bool has1 = false;
                DtaFilePointer p_new = new DtaFilePointer();
                bool lot_has = false;
                DtaFilePointer lot_p = new DtaFilePointer();
                Ename lot_lib = null;
                bool lot_lib_has = false;
                DtaFilePointer lot_lib_p = new DtaFilePointer();
                DtaFilePointer p_old;
                if (is_admin)
                {
                    // In project mode a BUILD_PROJECT entry is created from name and offer; a null
                    // or zero Ename result means nothing was created.
                    top_lib = cpl_build_project_new(name, offer);
                    top_has = ((null != top_lib) && top_lib.e0 != 0L && top_lib.e1 != 0L);
                    if (top_has)
                    {
                        top_p = DtaFilePointer.open(DtaType.BUILD_PROJECT, DtaFilePointer.kReadWrite, top_lib);
                        // The whole NEW/TAG subtree, holding BAR, PANEL and ELEM as edited in the
                        // dialog, is stored on the new project as "TAG".
                        DataItem tag = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "NEW", "TAG" });
                        top_p.set("TAG", tag);
                        }
                        }
                else
                {
                    has1 = false;
                    // The parent lot owner comes from "*BUILD*"/"RENUMBER"/"BUILD" when callingDlg
                    // is "Renumber", and from "*BUILD*"/"OBJ" otherwise.
                    if (callingDlg == "Renumber")
                    {
                        has1 = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, ref top);
                    }
                    else
                    {
                        has1 = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref top);
                    }
                    // Creates the lot and registers it in the parent's SUB list.
                    top_lib = cpl_build_lot_new(top, name);
                    top_has = (null != top_lib) && top_lib.e0 != 0L && top_lib.e1 != 0L;
                    if (top_has) top_p = DtaFilePointer.open(DtaType.BUILD_PROJECT, DtaFilePointer.kReadWrite, top_lib);
                    }
                //--- copy attribs
                if (has && isCopy)
                {
                    //- build objs
                    p_old = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, copySource, null);
                    // Copies only the values present in the source, and only when the new record
                    // exists.
                    String[] attribs ={
                        "PERSONINCHARGE",
                        "ARCHITECT",
                        "MANUFACTURER",
                        "PHASE",
                        "BUILD_ID",
                        "LOCATION",
                        "FLOOR"
                    };
                    String value;
                    foreach (String s in attribs)
                    {
                        value = "";
                        if (p_old.lobjGet(s, ref value) && top_has) top_p.lobjSet(s, value);
                    }
                    DtaFilePointer.close(ref p_old);
                    }
                //--- copy lots with their attributes to top_lib
                if (has && isCopy && isLotCopy)
                {
                    // Each sub-lot of the source is recreated under top_lib with the same name.
                    // cpl_build_lot_new appends each new lot to top_lib's SUB list.
                    p_old = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, copySource, null);
                    Ename[] subs = new Ename[0];
                    p_old.get("SUB", ref subs);
                    foreach (Ename sub in subs)
                    {
                        // Pointers from the previous iteration are closed before the variables are
                        // reused; the final pair is closed after the loop.
                        if (lot_has) DtaFilePointer.close(ref lot_p);
                        if (lot_lib_has) DtaFilePointer.close(ref lot_lib_p);
                        // A null or zero sub entry leaves lot_p unopened for this iteration.
                        lot_has = (null != sub) && sub.e0 != 0L && sub.e1 != 0L;
                        if (lot_has) lot_p = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, sub, null);
                        String lot_name = "";
                        lot_p.lobjGet("NAME", ref lot_name);
                        // top_lib is the record just created, so the copied lots hang under the
                        // new project or lot and not under the source.
                        lot_lib = cpl_build_lot_new(top_lib, lot_name);
                        lot_lib_has = (null != lot_lib) && lot_lib.e0 != 0L && lot_lib.e1 != 0L;
                        if (lot_lib_has) lot_lib_p = DtaFilePointer.open(DtaType.BUILD_PROJECT, DtaFilePointer.kReadWrite, lot_lib);
                        if (lot_has && lot_lib_has)
                        {
                            String[] attribs ={
                                "PERSONINCHARGE",
                                "ARCHITECT",
                                "MANUFACTURER",
                                "PHASE",
                                "BUILD_ID",
                                "LOCATION",
                                "FLOOR"
                            };
                            String value;
                            foreach (String s in attribs)
                            {
                                value = "";
                                // Copies the same seven attributes as for the top record, from
                                // each source lot to its new counterpart.
                                if (lot_p.lobjGet(s, ref value)) lot_lib_p.lobjSet(s, value);
                            }
                        }
                        //--- copy creation attribs from top_lib to lot_lib
                        if (top_has && lot_lib_has)
                        {
                            String[] attribs ={
                                "CREATE",
                                "FLOOR"
                            };
                            String value;
                            foreach (String s in attribs)
                            {
                                value = "";
                                // CREATE and FLOOR under the "" key are taken from the new top
                                // record, so each copied lot gets the parent's creation data.
                                if (top_p.lobjGet(new object[] { "", s }, ref value)) lot_lib_p.lobjSet(new object[] { "", s }, value);
                            }
                        }
                    }
                    DtaFilePointer.close(ref p_old);
                }
                //--- update and set return
                Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "ACT" }, act + 1);
                if (callingDlg == "Renumber")
                {
                    // The new record becomes the current RENUMBER/BUILD or OBJ; null is stored
                    // when creation failed.
                    Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, (top_has ? top_lib : null));
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, (top_has ? top_lib : null));
                }
                // Closes all pointers still open, each guarded by the same condition used when
                // opening it.
                if (top_has) DtaFilePointer.close(ref top_p);
                if (has1) DtaFilePointer.close(ref p_new);
                if (lot_has) DtaFilePointer.close(ref lot_p);
                if (lot_lib_has) DtaFilePointer.close(ref lot_lib_p);
            }
            // True only when the user confirmed with OK; cancelling creates nothing and leaves ACT
            // and OBJ unchanged.
            return dlg.m_ret == 1;
        }

        /// <summary>
        /// Creates an empty project 
        /// </summary>
        /// <param name="project">project</param>
        /// <param name="offer">offer</param>
        public static Ename cpl_build_project_new(String project, String offer)
        {
            // The library name derived from project and offer becomes the dictionary key under
            // BUILD_PROJECT.
            String libname = BuildAdminDlg.cpl_build_libname(project, offer);
            Ename top = new Ename();
            bool retStat = true;
            DtaFilePointer tp = new DtaFilePointer();
            // dictXRec fills top with the record for that key, called with a last argument of
            // true; when it fails, null is returned and nothing is written.
            retStat = Cpl_Net.Main.dictXRec(ref top, new String[] { "BUILD_PROJECT", libname }, true);
            if (retStat)
            {
                tp = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, top, null);
                // TYPE "PROJECT" in the "" subtree marks the record as a project rather than a
                // lot.
                tp.set(new object[] { "", "TYPE" }, "PROJECT");
                int txtgen = 0;
                // Text settings come from "*CYSATOR_OBJ_PROP*"/"BUILD" when configured; otherwise
                // the computed defaults for type BUILD are used.
                if (!Cpl_Net.Main.cfgGet(new object[] { "*CYSATOR_OBJ_PROP*", "BUILD", "TXTGEN" }, ref txtgen))
                {
                    DataItem what = new DataItem();
                    what.set("TYPE", "BUILD");
                    txtgen = Cpl_Net.Main.objTxtBit(what, false);
                }
                int[] txtline = new int[0];
                if (!Cpl_Net.Main.cfgGet(new object[] { "*CYSATOR_OBJ_PROP*", "BUILD", "TXTLINE" }, ref txtline))
                    txtline = Cpl_Net.Main.objTxtLine("BUILD");
                int[] txtsequ = new int[0];
                if (!Cpl_Net.Main.cfgGet(new object[] { "*CYSATOR_OBJ_PROP*", "BUILD", "TXTSEQU" }, ref txtsequ))
                    txtsequ = Cpl_Net.Main.objTxtSequ("BUILD");
                // The text settings are collected into one DataItem and later written as the
                // record's OBJ_PROP data.
                DataItem what_old = new DataItem();
                what_old.set("TYPE", "BUILD");
                what_old.set("TXTGEN", txtgen);
                what_old.set("TXTLINE", txtline);
                what_old.set("TXTSEQU", txtsequ);
                // VERS, CREATE and CHANGE live under the "" key; CREATE and CHANGE both receive
                // the same current "cdate" value.
                tp.lobjSet(new object[] { "", "VERS" }, cpl.version());
                tp.lobjSet(new object[] { "", "CREATE" }, (double)Cpl_Net.Main.acadGetVar("cdate"));
                tp.lobjSet(new object[] { "", "CHANGE" }, (double)Cpl_Net.Main.acadGetVar("cdate"));
                tp.lobjSet("NAME", project);
                tp.lobjSet("LABEL", "");
                tp.lobjSet("OFFER", offer);
                // A new project is assigned the login name as PERSONINCHARGE; a new lot gets an
                // empty value instead.
                tp.lobjSet("PERSONINCHARGE", (string)Cpl_Net.Main.acadGetVar("loginname"));
                String cmd = "";
                // Each tag is written only when a global "C3D"/"TAG" default exists; the caller
                // may overwrite "TAG" afterwards.
                if (Cpl_Net.Main.cfgGet(new object[] { "C3D", "TAG", "BAR" }, ref cmd))
                    tp.lobjSet(new object[] { "TAG", "BAR" }, cmd);
                cmd = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "C3D", "TAG", "PANEL" }, ref cmd))
                    tp.lobjSet(new object[] { "TAG", "PANEL" }, cmd);
                cmd = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "C3D", "TAG", "ELEM" }, ref cmd))
                    tp.lobjSet(new object[] { "TAG", "ELEM" }, cmd);

                // Empty placeholders ensure that every attribute and address field exists on the
                // new record.
                String[] names ={
                        "ARCHITECT",
                        "MANUFACTURER",
                        "PHASE",
                        "BUILD_ID",
                        "LOCATION",
                        "FLOOR"
                    };
                foreach (String n in names) {
                    tp.lobjSet(n, "");
                }
                names = new String[]{
                        "TITLE",
                        "NAME1",
                        "NAME2",
                        "STREET",
                        "ZIP",
                        "PLACE",
                        "COUNTRY",
                        "PHONE",
                        "PHONE2",
                        "FAX",
                        "MAIL",
                        "URL"
                    };
                foreach (String n in names) { 
                    tp.lobjSet(new object[] { "ADDRESS", n }, "");
                }
                    
                DtaFilePointer tp1 = new DtaFilePointer();
                // Text settings are stored in a separate OBJ_PROP file keyed by the same Ename.
                tp1 = DtaFilePointer.open(DtaType.OBJ_PROP, DtaFilePointer.kReadWrite, top, null);
                tp1.set(null, what_old);
                DtaFilePointer.close(ref tp1);
                // cpl_build_obj_upd runs only after all fields are set, so it works on the
                // complete record.
                BuildAdminDlg.cpl_build_obj_upd(top);
                DtaFilePointer.close(ref tp);
                return top;
            }
            return null;
        }

        /// <summary>
        /// Creates new build lot
        /// <para>in:   top: parent</para>
        /// <para>in:   lot: name of the lot</para>
        /// </summary>
        public static Ename cpl_build_lot_new(Ename top, String lot)
        {
            Ename id = new Ename();
            bool retStat = true;
            DtaFilePointer tp = new DtaFilePointer();
            // The "*U" key is passed instead of a name; the lot's display name is stored in NAME
            // below.
            retStat = Cpl_Net.Main.dictXRec(ref id, new String[] { "BUILD_LOT", "*U" }, true);
            if (retStat)
            {
                tp = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, id, null);
                tp.set(new object[] { "", "TYPE" }, "LOT");
            }

            // The text settings are resolved the same way as for a project, even when record
            // creation failed.
            int txtgen = 0;
            if (!Cpl_Net.Main.cfgGet(new object[] { "*CYSATOR_OBJ_PROP*", "BUILD", "TXTGEN" }, ref txtgen))
            {
                DataItem what = new DataItem();
                what.set("TYPE", "BUILD");
                txtgen = Cpl_Net.Main.objTxtBit(what, false);
            }
            int[] txtline = new int[0];
            if (!Cpl_Net.Main.cfgGet(new object[] { "*CYSATOR_OBJ_PROP*", "BUILD", "TXTLINE" }, ref txtline))
                txtline = Cpl_Net.Main.objTxtLine("BUILD");
            int[] txtsequ = new int[0];
            if (!Cpl_Net.Main.cfgGet(new object[] { "*CYSATOR_OBJ_PROP*", "BUILD", "TXTSEQU" }, ref txtsequ))
                txtsequ = Cpl_Net.Main.objTxtSequ("BUILD");
            DataItem what_old = new DataItem();
            what_old.set("TYPE", "BUILD");
            what_old.set("TXTGEN", txtgen);
            what_old.set("TXTLINE", txtline);
            what_old.set("TXTSEQU", txtsequ);
            // All writes happen only when dictXRec succeeded; on failure, null is returned.
            if(retStat){
            tp.lobjSet(new object[] { "", "VERS" }, cpl.version());
            tp.lobjSet(new object[] { "", "CREATE" }, (double)Cpl_Net.Main.acadGetVar("cdate"));
            tp.lobjSet(new object[] { "", "CHANGE" }, (double)Cpl_Net.Main.acadGetVar("cdate"));
            tp.lobjSet("NAME", lot);
            tp.lobjSet("LABEL", "");
            // Unlike a project, PERSONINCHARGE starts out empty here.
            String[] names ={
                        "PERSONINCHARGE",
                        "ARCHITECT",
                        "MANUFACTURER",
                        "PHASE",
                        "BUILD_ID",
                        "LOCATION",
                        "FLOOR"
                    };
            foreach (String n in names)
            {
                tp.lobjSet(n, "");
            }
            names = new String[]{
                        "TITLE",
                        "NAME1",
                        "NAME2",
                        "STREET",
                        "ZIP",
                        "PLACE",
                        "COUNTRY",
                        "PHONE",
                        "PHONE2",
                        "FAX",
                        "MAIL",
                        "URL"
                    };
            foreach (String n in names)
            {
                tp.lobjSet(new object[] { "ADDRESS", n }, "");
            }
            DtaFilePointer tp1 = new DtaFilePointer();
            tp1 = DtaFilePointer.open(DtaType.OBJ_PROP, DtaFilePointer.kReadWrite, id, null);
            tp1.set(null, what_old);
            DtaFilePointer.close(ref tp1);
            // The back-reference TOP links the lot to its parent; a null top is stored as is.
            tp.lobjSet("TOP", top);
            // The parent is updated only when top is a non-zero Ename.
            if (null != top && top.e0 != 0L && top.e1 != 0L)
            {
                // update parent
                DtaFilePointer tp2 = DtaFilePointer.open(DtaType.BUILD_OBJ, DtaFilePointer.kReadWrite, top, null);
                var subs = new Ename[0];
                // An existing SUB list is combined with the new id through lst_cons_uniq;
                // otherwise a one-element list is built. For example, a parent without SUB ends
                // with [id].
                if (tp2.get("SUB", ref subs))
                    subs = cpl.lst_cons_uniq(id, subs);
                else
                    subs = CplArray.Append(subs, id);
                tp2.lobjSet("SUB", subs);
                DtaFilePointer.close(ref tp2);
            }
            // Runs after the parent link is in place, so the update sees the finished lot.
            BuildAdminDlg.cpl_build_obj_upd(id);
            DtaFilePointer.close(ref tp);
            }
            // Returns null whenever dictXRec failed, so callers test for null or zero before using
            // the result.
            return retStat ? id : null;
        }

        /// <summary>
        /// Releases the designer's component container, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the controls and wires each text box's Validating event and each
        /// checkbox's and the combo box's change events to the handlers above; panel4 belongs to
        /// the base form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildObjNewDlg));
            this.name_txt_lbl = new System.Windows.Forms.Label();
            this.offer_txt_lbl = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.name_tb = new SolriNia.Controls.cplTextBox();
            this.offer_tb = new SolriNia.Controls.cplTextBox();
            this.lbl7 = new System.Windows.Forms.Label();
            this.is_lot_chk = new System.Windows.Forms.CheckBox();
            this.is_copy_chk = new System.Windows.Forms.CheckBox();
            this.name_lst_cb = new System.Windows.Forms.ComboBox();
            this.gb11 = new System.Windows.Forms.GroupBox();
            this.lbl13 = new System.Windows.Forms.Label();
            this.lbl14 = new System.Windows.Forms.Label();
            this.lbl15 = new System.Windows.Forms.Label();
            this.bar_tb = new SolriNia.Controls.cplTextBox();
            this.panel_tb = new SolriNia.Controls.cplTextBox();
            this.elem_tb = new SolriNia.Controls.cplTextBox();
            this.panel4.SuspendLayout();
            this.gb11.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(191, 206);
            this.panel4.TabIndex = 0;
            // 
            // name_txt_lbl
            // 
            this.name_txt_lbl.AutoSize = true;
            this.name_txt_lbl.Location = new System.Drawing.Point(12, 38);
            this.name_txt_lbl.Name = "name_txt_lbl";
            this.name_txt_lbl.Size = new System.Drawing.Size(41, 13);
            this.name_txt_lbl.TabIndex = 11;
            this.name_txt_lbl.Text = "Auftrag";
            // 
            // offer_txt_lbl
            // 
            this.offer_txt_lbl.AutoSize = true;
            this.offer_txt_lbl.Location = new System.Drawing.Point(12, 65);
            this.offer_txt_lbl.Name = "offer_txt_lbl";
            this.offer_txt_lbl.Size = new System.Drawing.Size(47, 13);
            this.offer_txt_lbl.TabIndex = 12;
            this.offer_txt_lbl.Text = "Angebot";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(87, 9);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(27, 13);
            this.lbl5.TabIndex = 13;
            this.lbl5.Text = "Neu";
            // 
            // name_tb
            // 
            this.name_tb.Location = new System.Drawing.Point(90, 32);
            this.name_tb.Name = "name_tb";
            this.name_tb.Size = new System.Drawing.Size(150, 20);
            this.name_tb.TabIndex = 14;
            this.name_tb.Validating += new System.ComponentModel.CancelEventHandler(this.name_tb_Validating);
            // 
            // offer_tb
            // 
            this.offer_tb.Location = new System.Drawing.Point(90, 58);
            this.offer_tb.Name = "offer_tb";
            this.offer_tb.Size = new System.Drawing.Size(150, 20);
            this.offer_tb.TabIndex = 15;
            this.offer_tb.Validating += new System.ComponentModel.CancelEventHandler(this.offer_tb_Validating);
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(246, 9);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(47, 13);
            this.lbl7.TabIndex = 16;
            this.lbl7.Text = "Vorgabe";
            // 
            // is_lot_chk
            // 
            this.is_lot_chk.AutoSize = true;
            this.is_lot_chk.Location = new System.Drawing.Point(249, 60);
            this.is_lot_chk.Name = "is_lot_chk";
            this.is_lot_chk.Size = new System.Drawing.Size(82, 17);
            this.is_lot_chk.TabIndex = 17;
            this.is_lot_chk.Text = "Teilaufträge";
            this.is_lot_chk.UseVisualStyleBackColor = true;
            this.is_lot_chk.CheckedChanged += new System.EventHandler(this.is_lot_chk_CheckedChanged);
            // 
            // is_copy_chk
            // 
            this.is_copy_chk.AutoSize = true;
            this.is_copy_chk.Location = new System.Drawing.Point(249, 33);
            this.is_copy_chk.Name = "is_copy_chk";
            this.is_copy_chk.Size = new System.Drawing.Size(15, 14);
            this.is_copy_chk.TabIndex = 18;
            this.is_copy_chk.UseVisualStyleBackColor = true;
            this.is_copy_chk.CheckedChanged += new System.EventHandler(this.is_copy_chk_CheckedChanged);
            // 
            // name_lst_cb
            // 
            this.name_lst_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.name_lst_cb.Location = new System.Drawing.Point(270, 30);
            this.name_lst_cb.Name = "name_lst_cb";
            this.name_lst_cb.Size = new System.Drawing.Size(150, 21);
            this.name_lst_cb.TabIndex = 19;
            this.name_lst_cb.SelectedIndexChanged += new System.EventHandler(this.name_lst_cb_SelectedIndexChanged);
            // 
            // gb11
            // 
            this.gb11.Controls.Add(this.lbl13);
            this.gb11.Controls.Add(this.lbl14);
            this.gb11.Controls.Add(this.lbl15);
            this.gb11.Controls.Add(this.bar_tb);
            this.gb11.Controls.Add(this.panel_tb);
            this.gb11.Controls.Add(this.elem_tb);
            this.gb11.Location = new System.Drawing.Point(90, 86);
            this.gb11.Name = "gb11";
            this.gb11.Size = new System.Drawing.Size(330, 112);
            this.gb11.TabIndex = 20;
            this.gb11.TabStop = false;
            this.gb11.Text = "Kennung/Tag";
            // 
            // lbl13
            // 
            this.lbl13.AutoSize = true;
            this.lbl13.Location = new System.Drawing.Point(20, 23);
            this.lbl13.Name = "lbl13";
            this.lbl13.Size = new System.Drawing.Size(35, 13);
            this.lbl13.TabIndex = 0;
            this.lbl13.Text = "Stäbe";
            // 
            // lbl14
            // 
            this.lbl14.AutoSize = true;
            this.lbl14.Location = new System.Drawing.Point(20, 49);
            this.lbl14.Name = "lbl14";
            this.lbl14.Size = new System.Drawing.Size(53, 13);
            this.lbl14.TabIndex = 1;
            this.lbl14.Text = "Füllungen";
            // 
            // lbl15
            // 
            this.lbl15.AutoSize = true;
            this.lbl15.Location = new System.Drawing.Point(20, 75);
            this.lbl15.Name = "lbl15";
            this.lbl15.Size = new System.Drawing.Size(84, 13);
            this.lbl15.TabIndex = 2;
            this.lbl15.Text = "Einsatzelemente";
            // 
            // bar_tb
            // 
            this.bar_tb.Location = new System.Drawing.Point(159, 20);
            this.bar_tb.Name = "bar_tb";
            this.bar_tb.Size = new System.Drawing.Size(150, 20);
            this.bar_tb.TabIndex = 3;
            this.bar_tb.Validating += new System.ComponentModel.CancelEventHandler(this.bar_tb_Validating);
            // 
            // panel_tb
            // 
            this.panel_tb.Location = new System.Drawing.Point(159, 46);
            this.panel_tb.Name = "panel_tb";
            this.panel_tb.Size = new System.Drawing.Size(150, 20);
            this.panel_tb.TabIndex = 4;
            this.panel_tb.Validating += new System.ComponentModel.CancelEventHandler(this.panel_tb_Validating);
            // 
            // elem_tb
            // 
            this.elem_tb.Location = new System.Drawing.Point(159, 72);
            this.elem_tb.Name = "elem_tb";
            this.elem_tb.Size = new System.Drawing.Size(150, 20);
            this.elem_tb.TabIndex = 5;
            this.elem_tb.Validating += new System.ComponentModel.CancelEventHandler(this.elem_tb_Validating);
            // 
            // BuildObjNewDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 238);
            this.Controls.Add(this.name_txt_lbl);
            this.Controls.Add(this.offer_txt_lbl);
            this.Controls.Add(this.lbl5);
            this.Controls.Add(this.name_tb);
            this.Controls.Add(this.offer_tb);
            this.Controls.Add(this.lbl7);
            this.Controls.Add(this.is_lot_chk);
            this.Controls.Add(this.is_copy_chk);
            this.Controls.Add(this.name_lst_cb);
            this.Controls.Add(this.gb11);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CysatorBuildObjNewDlg";
            this.Text = "Hinzufügen";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb11, 0);
            this.Controls.SetChildIndex(this.name_lst_cb, 0);
            this.Controls.SetChildIndex(this.is_copy_chk, 0);
            this.Controls.SetChildIndex(this.is_lot_chk, 0);
            this.Controls.SetChildIndex(this.lbl7, 0);
            this.Controls.SetChildIndex(this.offer_tb, 0);
            this.Controls.SetChildIndex(this.name_tb, 0);
            this.Controls.SetChildIndex(this.lbl5, 0);
            this.Controls.SetChildIndex(this.offer_txt_lbl, 0);
            this.Controls.SetChildIndex(this.name_txt_lbl, 0);
            this.panel4.ResumeLayout(false);
            this.gb11.ResumeLayout(false);
            this.gb11.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
