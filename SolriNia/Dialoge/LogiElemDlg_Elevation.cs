/*
 * Edits one element, whose data sits in the "*LOGI_ELEM*" configuration item and in the
 * _logiElemData attribute store, through a dialog with four tabs beside a preview image. DlgInit
 * reads MODE to choose the starting tab and fill it. Each later tab change writes MODE back and
 * calls that tab's defaults method. Control events pass a string key to one of three action
 * dispatchers, which change attributes, drawing data or configuration and then call a defaults
 * method to refill the controls. Each defaults method sets m_defaults_is_running while it fills
 * controls, so the events this raises are dropped by the dispatchers. Closing from an action sets
 * m_ret to 4 or 2 before Close.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;
using LanlaVo;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Bezugspunktdialog
    /// </summary>
    public partial class LogiElemDlg_Elevation : CplForm
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public LogiElemDlg_Elevation()
        {
            InitializeComponent();

            // The initialized flag is set only once InitializeComponent has created every control.
            m_isInitialized = true;
            athLogiElemSettingCtrl1.do_image = true;
        }
        
        /// <summary>
        /// Last left-click position in dp_img, in control pixels. dp_img_MouseDown stores it, and
        /// the "img" branch of ath_logi_elem_panel_action turns it into a drawing point.
        /// </summary>
        private System.Drawing.Point m_clickedPoint = new System.Drawing.Point();
        /// <summary>
        /// Attribute store for the edited element. The code reads and writes MODE, ORIG, CPOS,
        /// VIEW, OUTL, PROD, SYS, COUNTRY, LABEL, NBR and ACT_PANEL through it.
        /// </summary>
        public AttributeMgr _logiElemData = new AttributeMgr("LOGI_ELEM");
        public AttributeMgr _logiInputData = new AttributeMgr("LOGI_INPUT");
        
        /// <summary>
        /// The DlgInit function.
        /// </summary>
        public override void DlgInit()
        {
            // The resource key comes first and the text after it is the fallback title.
            setFormText("ATH_LOGI_022", "LogiKal-Element");

            m_helpFile = "ATH_LOGI";
            m_helpTopic = "ath_logi_elem_edit";
            m_bez = "LOGI_ELEM_EDIT";

            // setRscMAP fills RSC_MAP and applies the texts to the controls at once, so the labels
            // are localised before any defaults method writes values.
            this.setRscMAP();
            this.setHelpMAP();

            // One property object is reused. It is set to string for the tag and position boxes,
            // then switched to integer with flag 71 for the count box.
            cplEditProp prop = new cplEditProp();

            prop.type = cplTextBox.type.kString;
            this.tb_tag.setEditFlags(prop);
            this.tb_position.setEditFlags(prop);

            prop.type = cplTextBox.type.kInt;
            prop.flag = 71;
            this.tb_nbr.setEditFlags(prop);

            // MODE starts as an empty string. If the store has no MODE, or an unknown one, the
            // final else branch is taken.
            string mode = "";
            _logiElemData.att_get("MODE", ref mode);

            // Each known mode selects its tab and fills only that tab, so the dialog reopens on
            // the tab that was last used.
            if ("MAIN" == mode)
            {
                TabCtrl.SelectedTab = this.tab_main;
                this.ath_logi_elem_defaults();
            }
            else if ("SETTING" == mode)
            {
                TabCtrl.SelectedTab = this.tab_setting;
                this.athLogiElemSettingCtrl1.defaults();
            }
            else if ("PANEL" == mode)
            {
                TabCtrl.SelectedTab = this.tab_panel;
                this.ath_logi_elem_panel_defaults();
            }
            else if ("ADMIN" == mode)
            {
                TabCtrl.SelectedTab = this.tab_admin;
                this.ath_logi_elem_admin_defaults();
            }
            else
            {
                // With no usable mode, MAIN is written back so later reads agree. The designer
                // already leaves tab_main selected at index 0.
                _logiElemData.att_set("MODE", "MAIN");
                this.ath_logi_elem_defaults();
            }
        }

        /// <summary>
        /// The setRscMAP.
        /// </summary>
        private void setRscMAP()
        {
            // Each entry links a control Name to a resource key and a fallback text. upd at the
            // end applies all entries to this.Controls.
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(this.tab_main.Name, "ATH_LOGI_023", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_LOGI_023", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl7.Name, "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem(this.project_txt.Name, "ATH_BUILD_023", "Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(this.lot_txt.Name, "ATH_LOGI_110", "Teilauftrag/Los"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_order_edit.Name, "ATH_LOGI_141\\...", "Projekt..."));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_tag.Name, "ATH_FRONT_CS_020", "Kennung/Tag"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_position.Name, "ATH_LOGI_088", "Position"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_nbr.Name, "ATH_LOGI_057", "Anzahl"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl10.Name, "ATH_LOGI_089", "Serie"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl11.Name, "ATH_LOGI_090", "Abmaße"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl12.Name, "ATH_LOGI_060", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_logikal.Name, "ATH_LOGI_027\\...", "LogiKal..."));

            RSC_MAP.Add(new CtrlResourceItem(this.tab_setting.Name, "ATH_LOGI_126", "Einstellungen"));

            RSC_MAP.Add(new CtrlResourceItem(this.tab_panel.Name, "ATH_LOGI_038", "Füllungen"));
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_attach.Name, "ATH_LOGI_039", "ATHENA- Füllung"));

            RSC_MAP.Add(new CtrlResourceItem(this.tab_admin.Name, "ATH_LOGI_037", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_object.Name, "ATH_LOGI_113\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_preset.Name, "ATH_LOGI_040", "Als Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_preset_rem.Name, "ATH_LOGI_112", "Vorgabe entfernen"));

            upd("RSC", this.Controls);
        }

        /// <summary>
        /// The setHelpMAP.
        /// </summary>
        private void setHelpMAP()
        {
            // Only the OK, Cancel and Help buttons get help texts.
            HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// The TabCtrl selected item changed event handler.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the selected tab page to the lowercase key that ath_logi_elem_action0 expects.
            // Any other page is ignored.
            if (this.TabCtrl.SelectedTab == this.tab_main)
                this.ath_logi_elem_action0("main");
            else if (this.TabCtrl.SelectedTab == this.tab_setting)
                this.ath_logi_elem_action0("setting");
            else if (this.TabCtrl.SelectedTab == this.tab_panel)
                this.ath_logi_elem_action0("panel");
            else if (this.TabCtrl.SelectedTab == this.tab_admin)
                this.ath_logi_elem_action0("admin");
        }

        /// <summary>
        /// The dp_img MouseDown event handler.
        /// </summary>
        private void dp_img_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button counts. The point is stored before the mode check, so
            // m_clickedPoint always holds the latest left click.
            if (e.Button == MouseButtons.Left)
            {
                m_clickedPoint = new Point(e.X, e.Y);

                string mode = "";

                // MODE is read here from the "*LOGI_ELEM*" configuration item through a key path,
                // not from _logiElemData.
                Main.cfgGet(new object[] { "*LOGI_ELEM*", 
                                           "MODE" }, 
                                           ref mode);

                // A click on the image selects a panel only while the panel tab is active. In any
                // other mode the click only records the point.
                if ("PANEL" == mode)
                    this.ath_logi_elem_panel_action("img");
            }
        }

        /// <summary>
        /// The tb_position Validating event handler.
        /// </summary>
        private void tb_position_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Modified is true only if the user changed the text, so moving the focus through the
            // box without editing it does not reprocess the position.
            if (((cplTextBox)sender).Modified)
                this.ath_logi_elem_action("position");
        }

        /// <summary>
        /// The tb_nbr Validating event handler.
        /// </summary>
        private void tb_nbr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
                this.ath_logi_elem_action("nbr");
        }

        /// <summary>
        /// The cb_country SelectedIndexChanged event handler.
        /// </summary>
        private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No Modified check here. When the defaults method calls selectCountry, this event
            // fires too, and ath_logi_elem_action drops it through the m_defaults_is_running
            // guard.
            this.ath_logi_elem_action("country");
        }

        /// <summary>
        /// The btn_label_edit Click event handler.
        /// </summary>
        private void btn_label_edit_Click(object sender, EventArgs e)
        {
            this.ath_logi_elem_action("label_edit");
        }

        /// <summary>
        /// The tb_label Validating event handler.
        /// </summary>
        private void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs the label branch only after a real edit. That branch reads the box back through
            // Validate.
            if (((cplTextBox)sender).Modified)
                this.ath_logi_elem_action("label");
        }

        /// <summary>
        /// The order_edit_btn Click event handler.
        /// </summary>
        private void order_edit_btn_Click(object sender, EventArgs e)
        {
            this.ath_logi_elem_action("order_edit");
        }

        /// <summary>
        /// The btn_logikal Click event handler.
        /// </summary>
        private void btn_logikal_Click(object sender, EventArgs e)
        {
            this.ath_logi_elem_action("logikal");
        }

        /// <summary>
        /// The lb_panel_lst SelectedIndexChanged event handler.
        /// </summary>
        private void lb_panel_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the new list index to the panel dispatcher. That dispatcher indexes panel_lst
            // with it, which relies on the list being filled in panel_lst order.
            this.ath_logi_elem_panel_action("panel_lst");
        }

        /// <summary>
        /// The chk_is_attach CheckedChanged event handler.
        /// </summary>
        private void chk_is_attach_CheckedChanged(object sender, EventArgs e)
        {
            this.ath_logi_elem_panel_action("is_attach");
        }

        /// <summary>
        /// The btn_edit Click event handler.
        /// </summary>
        private void btn_edit_Click(object sender, EventArgs e)
        {
            this.ath_logi_elem_panel_action("edit");
        }

        /// <summary>
        /// The btn_object Click event handler.
        /// </summary>
        private void btn_object_Click(object sender, EventArgs e)
        {
            this.ath_logi_elem_admin_action("object");
        }

        /// <summary>
        /// The btn_preset Click event handler.
        /// </summary>
        private void btn_preset_Click(object sender, EventArgs e)
        {
            this.ath_logi_elem_admin_action("preset");
        }

        /// <summary>
        /// The btn_preset_rem Click event handler.
        /// </summary>
        private void btn_preset_rem_Click(object sender, EventArgs e)
        {
            this.ath_logi_elem_admin_action("preset_rem");
        }

        #region ATH-Methods

        /// <summary>
        /// TabCtrl Action
        /// </summary>
        private void ath_logi_elem_action0(string key)
        {
            string mode = "";
            this._logiElemData.att_get("MODE", ref mode);

            // Writes MODE in the uppercase form that DlgInit compares against, so the next DlgInit
            // opens on this tab. Then it fills the newly shown tab.
            if ("main" == key)
            {
                this._logiElemData.att_set("MODE", "MAIN");
                this.ath_logi_elem_defaults();
            }
            else if ("setting" == key)
            {
                this._logiElemData.att_set("MODE", "SETTING");
                this.athLogiElemSettingCtrl1.defaults();
            }
            else if ("panel" == key)
            {
                this._logiElemData.att_set("MODE", "PANEL");
                this.ath_logi_elem_panel_defaults();
            }
            else if ("admin" == key)
            {
                this._logiElemData.att_set("MODE", "ADMIN");
                this.ath_logi_elem_admin_defaults();
            }
        }

        /// <summary>
        /// Main Action
        /// </summary>
        private void ath_logi_elem_action(string key)
        {
            // Returns at once while a defaults method is filling controls. Without this, each
            // programmatic change of a box, combo or list would start another action and another
            // refill.
            if (this.m_defaults_is_running)
                return;

            // If the configuration item is missing, an empty DataItem is used, so the following
            // gets keep their start values ("" and 1).
            DataItem elem = Main.cfgGet("*LOGI_ELEM*");

            if (elem == null)
                elem = new DataItem();

            // Label, country and count are the values stored in the configuration item. They are
            // compared with the control values to see whether anything changed.
            string label = "";
            elem.get("LABEL", ref label);

            string country = "";
            elem.get("COUNTRY", ref country);

            int nbr = 1;
            elem.get("NBR", ref nbr);

            Ename build = new Ename();
            elem.get("BUILD", ref build);

            // Opens the element's build, the project above it and its lot. All three are closed at
            // the end of the method whichever key ran.
            DtaFilePointer fp_elem = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, build, null);

            Ename obj_project = Main.buildObjProject(build);
            DtaFilePointer fp_project = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, obj_project, null);

            Ename obj_lot = Main.buildObjLot(build);
            DtaFilePointer fp_lot = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, obj_lot, null);

            string position = "";
            // The current position comes from the attribute store, not from the text box. The
            // position and order branches use it as their starting value.
            this._logiElemData.att_get("CPOS", ref position);

            Ename attach = new Ename();
            // ORIG is the drawing object for the element. It is opened as an insert only when
            // present, and the final close is guarded by the same flag.
            bool haveAttach = this._logiElemData.att_get("ORIG", ref attach);

            DtaFilePointer fp_panel = new DtaFilePointer();
            if (haveAttach) fp_panel = DtaFilePointer.open(DtaType.kInsert, DtaFilePointer.kReadWrite, attach, null);

            if ("country" == key)
            {
                // Converts the selected combo index into a country code. Nothing changes when the
                // code equals the stored one.
                string _country = this.cb_country.getCountryCode(this.cb_country.SelectedIndex);

                if (_country != country)
                {
                    this._logiElemData.att_set("COUNTRY", _country);
                    // The label itself stays the same. Only its displayed text is resolved again
                    // for the new country.
                    this.tb_label.Text = Main.bezGet(label, _country);
                }
            }
            else if ("label_edit" == key)
            {
                // The edit button returns the chosen label, or an empty string. An empty result
                // leaves both the stored label and the box unchanged.
                string _label = this.btn_label_edit.Clicked(label, country);

                if (_label.Length > 0)
                {
                    this._logiElemData.att_set("LABEL", _label);
                    this.tb_label.Text = Main.bezGet(_label, country);
                }
            }
            else if ("label" == key)
            {
                // Validate rewrites label from the box content for this country. The result is
                // stored even when it equals the old value.
                this.tb_label.Validate(ref label, country);
                this._logiElemData.att_set("LABEL", label);
            }
            else if ("order_edit" == key)
            {
                // A null result from the build menu makes both flags below false, so nothing
                // moves.
                Ename new_build = LspDlg.buildSelectMenu();

                DtaFilePointer fp_new_build = new DtaFilePointer();
                if (new_build != null) fp_new_build = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, new_build, null);

                // toVariant is true when a build was chosen and the current build has no lot.
                // toOtherLot is true when there is a lot and the chosen build differs from it in
                // e0 or e1. Choosing the current lot again gives false for both, and no change is
                // made.
                bool toVariant = (new_build != null && obj_lot == null);
                bool toOtherLot = (!toVariant && new_build != null && (new_build.e0 != obj_lot.e0 || new_build.e1 != obj_lot.e1));

                if (toVariant || toOtherLot)
                {
                    string type = "";
                    // The element TYPE decides how it moves. "EQUAL" moves the entry between the
                    // builds' EL lists, and any other type is re-attached with
                    // Main.buildObjAttach.
                    fp_elem.lobjGet(new object[] { "", "TYPE" }, ref type);

                    if ("EQUAL" == type)
                    {
                        Ename old_build = new Ename();
                        // Reads the old build from the opened build entity. It removes build from
                        // that build's EL list and puts build at the front of the new build's EL
                        // list.
                        fp_elem.get("BUILD", ref old_build);
                        Ename[] old_elem_lst = new Ename[0];
                        DtaFilePointer fp_old_build = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, old_build, null);
                        fp_old_build.get("EL", ref old_elem_lst);
                        old_elem_lst = CplArray.Remove(old_elem_lst, build);
                        fp_old_build.lobjSet("EL", old_elem_lst);
                        Ename[] new_elem_lst = new Ename[0];
                        fp_new_build.get("EL", ref new_elem_lst);
                        new_elem_lst = CplArray.InsertAt(new_elem_lst, 0, build);
                        fp_new_build.lobjSet("EL", new_elem_lst);

                        // Points the build entity at the new build. The configuration item is
                        // updated below and stored in one step after both branches.
                        fp_elem.lobjSet("BUILD", new_build);

                        Ename new_obj_project = Main.buildObjProject(new_build);
                        DtaFilePointer fp_new_proj = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, new_obj_project, null);
                        string[] positions = new string[0];
                        // Collects the positions already used in the new project. A project that
                        // cannot be resolved gives an empty list, and the loop below then keeps
                        // position as it is.
                        if (new_obj_project != null) positions = Main.buildObjPositions(new_obj_project);
                        while (CplArray.Contains(positions, position)) Main.strIncrement(ref position, 1);

                        string name = "";
                        // In this branch the project NAME is stored under NAME. The other branch
                        // stores it under CCOM. COFFER is set from OFFER in both.
                        if (fp_new_proj.lobjGet("NAME", ref name)) elem.set("NAME", name);

                        string offer = "";
                        if (fp_new_proj.lobjGet("OFFER", ref offer)) elem.set("COFFER", offer);

                        // When the new build is the project itself (same e0 and e1), there is no
                        // part, so CPART is emptied. Otherwise CPART takes the build's NAME.
                        if (new_obj_project.e0 == new_build.e0 && new_obj_project.e1 == new_build.e1)
                            elem.set("CPART", "");
                        else
                        {
                            string part = "";
                            if (fp_new_build.lobjGet("NAME", ref part)) elem.set("CPART", part);
                        }

                        // This branch writes the unchanged build value back into the item,
                        // together with the position that has been made unique.
                        elem.set("BUILD", build);
                        elem.set("CPOS", position);

                        // Closes the project opened in this branch. The outer project and lot
                        // pointers are closed at the end of the method.
                        DtaFilePointer.close(ref fp_new_proj);
                    }
                    else
                    {
                        // Unlike the EQUAL branch, the item gets the new build as BUILD, and the
                        // project NAME goes to CCOM.
                        Ename new_obj_project = Main.buildObjProject(new_build);
                        DtaFilePointer fp_new_proj = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, new_obj_project, null);

                        string name = "";
                        if (fp_new_proj.lobjGet("NAME", ref name)) elem.set("CCOM", name);

                        string offer = "";
                        if (fp_new_proj.lobjGet("OFFER", ref offer)) elem.set("COFFER", offer);

                        if (new_obj_project.e0 == new_build.e0 && new_obj_project.e1 == new_build.e1)
                            elem.set("CPART", "");
                        else
                        {
                            string part = "";
                            if (fp_new_build.lobjGet("NAME", ref part)) elem.set("CPART", part);
                        }

                        elem.set("BUILD", new_build);

                        // The position is made unique within the new project. The element's object
                        // is then attached to the new build under that position.
                        string[] positions = new string[0];
                        if (new_obj_project != null) positions = Main.buildObjPositions(new_obj_project);
                        while (CplArray.Contains(positions, position)) Main.strIncrement(ref position, 1);

                        elem.set("CPOS", position);
                        Main.buildObjAttach(attach, new_build, position);

                        DtaFilePointer.close(ref fp_new_proj);
                    }
                    // Stores the changed item back in the configuration, then refills the main tab
                    // so the project, lot and position labels show the move.
                    Main.cfgSet("*LOGI_ELEM*", elem);
                    this.ath_logi_elem_defaults();
                }
            }
            else if ("nbr" == key)
            {
                // _nbr starts at the stored count, so an empty or unreadable box keeps the old
                // value. setVal writes the value back so the box shows what was accepted.
                int _nbr = nbr;
                this.tb_nbr.getVal(ref _nbr);
                this.tb_nbr.setVal(_nbr);

                // Only a real change is stored and refreshes the tab. Refreshing also updates the
                // duplicate-tag total shown in lbl_msg.
                if (_nbr != nbr)
                {
                    this._logiElemData.att_set("NBR", _nbr);
                    this.ath_logi_elem_defaults();
                }
            }
            else if ("position" == key)
            {
                // test uniqness

                DtaFilePointer fp_attach = DtaFilePointer.open(DtaType.kObject, DtaFilePointer.kReadWrite, attach, null);

                // Only entries whose INSERT list contains the edited attachment count as this
                // element's own entry; its key is kept so its own name is not treated as a
                // clash.
                object[] id_lst = new object[0];
                // Lists the ids of the ELEVATION entries on the object. The loop keeps the id of
                // the entry whose INSERT list holds attach. If several hold it, the last one found
                // wins. -1 means none.
                fp_attach.dir("ELEVATION", ref id_lst);
                int own = -1;

                for (int i = 0; i < id_lst.Length; i++)
                {
                    Ename[] _attach_lst = new Ename[0];

                    if (fp_attach.get(new object[] { "ELEVATION", (int)id_lst[i], "INSERT" }, ref _attach_lst))
                    {
                        if (CplArray.Contains(_attach_lst, attach))
                            own = (int)id_lst[i];
                    }
                }

                // Maps each ELEVATION id to its NAME. The element's own entry is removed, so
                // keeping the current name is not treated as a clash.
                CplMap_Unsorted<int,string> positions = ath_logi_object_positions(fp_attach);
                if (own != -1) positions.Remove(own);

                // The trimmed input goes through strIncrement with a step of 0. If it is then
                // empty, the stored position is used.
                string _position = this.tb_position.Text.Trim();
                Main.strIncrement(ref _position, 0);
                _position = _position.Length == 0 ? position : _position;

                // Steps the candidate with strIncrement until no other entry uses it. So a typed
                // name that is already taken ends up as the next free one.
                string[] values = positions.Values;
                while (CplArray.Contains(values, _position)) Main.strIncrement(ref _position, 1);

                // If the result equals the stored position, only the box text is restored, and no
                // data is written.
                if (position == _position)
                    this.tb_position.Text = position;
                else
                {
                    // A new position is written to the box, the attribute store, the object's CPOS
                    // drawing property and, if found, the NAME of the element's own ELEVATION
                    // entry.
                    this.tb_position.Text = _position;
                    this._logiElemData.att_set("CPOS", _position);

                    DtaFilePointer fp_panel2 = DtaFilePointer.open(DtaType.kDwgProperty, DtaFilePointer.kReadWrite, attach, null);
                    fp_panel2.set("CPOS", _position);
                    DtaFilePointer.close(ref fp_panel2);

                    if (own != -1)
                        fp_attach.lobjSet(new object[] { "ELEVATION", own, "NAME" }, _position);
                }
            }
            else if ("logikal" == key)
            {
                // Ends the dialog with return code 4. The admin "object" action ends it with 2.
                this.m_ret = 4;
                Close();
            }
            
            // Runs after every key, including "logikal" after Close. Each pointer opened at the
            // top is released once.
            DtaFilePointer.close(ref fp_project);
            DtaFilePointer.close(ref fp_lot);
            DtaFilePointer.close(ref fp_elem);
            if(haveAttach) DtaFilePointer.close(ref fp_panel);
        }

        /// <summary>
        /// The element defaults
        /// </summary>
        private void ath_logi_elem_defaults()
        {
            // While this flag is set, the action methods ignore the events raised by filling the
            // controls. It is cleared at the very end.
            this.m_defaults_is_running = true;

            Object[] lobjDefaults = new object[0];

            DataItem elem = Main.cfgGet("*LOGI_ELEM*");
            if (elem == null) elem = new DataItem();

            int view = 0;
            // VIEW 0 shows the inner-view text. Any other value shows the outer view. The value 0
            // is kept if the attribute is missing.
            this._logiElemData.att_get("VIEW", ref view);

            Ename orig = new Ename();
            bool haveOrig = this._logiElemData.att_get("ORIG", ref orig);
            bool isLogi = cpl.elevationType(orig) || cpl.elevationModel(orig);

            VertexArray outl = new VertexArray();
            this._logiElemData.att_get("OUTL", ref outl);

            // fact starts at 1.0 and is converted from inch to the drawing unit, giving the factor
            // applied to the outline extents. With a factor of 25.4, a maximum X of 40 becomes a
            // width of 1016.
            double fact = 1.0;
            lUnit unitDwg = Main.acadUnitGet();
            Main.acad_unit_cv(ref fact, lUnit.INCH, unitDwg);

            double dx = Main.gVlExtmaxX(outl);
            dx = dx * fact;
            double dy = Main.gVlExtmaxY(outl);
            dy *= fact;

            string position = "";
            this._logiElemData.att_get("CPOS", ref position);

            string series = "";
            this._logiElemData.att_get("PROD", ref series);

            string system = "";
            this._logiElemData.att_get("SYS", ref system);

            string country = "";
            // The country comes from the element. If it has none, the global "_COUNTRY" setting is
            // used.
            if (!this._logiElemData.att_get("COUNTRY", ref country)) Main.cfgGet("_COUNTRY", ref country);

            string label = "";
            this._logiElemData.att_get("LABEL", ref label);

            // A non-zero geometry result puts the size in brackets further down. For example, 1200
            // by 2400 shows as "1200 x 2400" for 0 and "(1200 x 2400)" otherwise.
            int is_var = cpl.g_vl_geom(outl);

            Ename build = new Ename();

            // The build pointer is opened only when BUILD exists. The project and lot pointers are
            // opened from the build value either way.
            bool haveBuild = elem.get("BUILD", ref build);

            DtaFilePointer fp_elem = new DtaFilePointer();

            if (haveBuild) fp_elem = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, build, null);

            Ename obj_project = Main.buildObjProject(build);
            DtaFilePointer fp_project = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, obj_project, null);

            Ename obj_lot = Main.buildObjLot(build);
            DtaFilePointer fp_lot = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, obj_lot, null);

            string tag = "";
            // The tag is read from the object at path TAG, 1. If that fails, the TAG of the
            // configuration item is used.
            DtaFilePointer fp_orig = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, orig, null);
            if (fp_orig != null) if (!fp_orig.get(new object[] { "TAG", 1 }, ref tag)) elem.get("TAG", ref tag);

            int nbrVal = 1;
            elem.get("NBR", ref nbrVal);

            isLogi = cpl.elevationType(orig) || cpl.elevationModel(orig);

            // Writes the resolved country and label back, so the store holds the country even when
            // it came from the global setting.
            this._logiElemData.att_set("COUNTRY", country);
            this._logiElemData.att_set("LABEL", label);

            Ename[] elem_lst = new Ename[0];
            // Lists the elements in the project's build map that share this tag. More than one
            // entry means the tag is used more than once, and a warning with the total count is
            // shown.
            Main.cfgGet(new object[] { "*BUILD_MAP*", obj_project, "TAG", "ELEM", tag }, ref elem_lst);

            if (1 < elem_lst.Length)
            {
                // The total starts with this element's count and adds the NBR of every other
                // entry. With three entries of counts 2 (this one), 1 and 4, nbrSum is 7, and the
                // message shows the tag, 3 objects and 7.
                int nbrSum = nbrVal;

                for (int i = 0; i < CplArray.Remove(elem_lst, orig).Length; i++)
                {
                    DtaFilePointer fp_single = DtaFilePointer.open(DtaType.kDwgProperty, DtaFilePointer.kReadWrite, CplArray.Remove(elem_lst, orig)[i], null);
                    object nbr = 1;
                    fp_single.get("NBR", ref nbr);
                    DtaFilePointer.close(ref fp_single);

                    nbrSum += (int)nbr;
                }
                this.pb_error.Visible = this.lbl_msg.Visible = true;

                string msg = tag + ": ";
                msg += elem_lst.Length + " ";
                msg += Main.getMsg("ATH_LOGI_156", "Objekte") + " - ";
                msg += Main.getMsg("ATH_LOGI_157", "Anzahl gesamt") + ":" + nbrSum;

                this.lbl_msg.Text = msg;
            }
            else
                this.pb_error.Visible = this.lbl_msg.Visible = false;

            // There are three cases: elevation type, elevation model, or plain element. Only a
            // plain element can edit position, count and project. The tag box is disabled in every
            // case.
            if (cpl.elevationType(orig))
            {
                string subtype = "";
                DtaFilePointer fp_elevation = DtaFilePointer.open(DtaType.kDwgProperty, DtaFilePointer.kReadWrite, orig, null);
                fp_elevation.get("SUBTYPE", ref subtype);
                DtaFilePointer.close(ref fp_elevation);

                // For an elevation that is not a DRAW subtype, the count appears in the label and
                // nbrVal is reset to 1. With NBR 5 the label reads "5" plus the total text, and
                // the box and stored NBR become 1.
                if ("DRAW" == subtype)
                {
                    lbl_nbr_txt.Text = Main.getMsg("ATH_BIM_018", "gesamt");
                    this.lbl_subtype.Text = Main.getMsg("ATH_BIM_002", "Ferigungszeichnung");
                }
                else
                {
                    lbl_nbr_txt.Text = nbrVal + " " + Main.getMsg("ATH_BIM_018", "gesamt");
                    nbrVal = 1;
                    this.lbl_subtype.Text = Main.getMsg("ATH_BIM_003", "CAD-Position");
                }

                this.tb_tag.Enabled = this.tb_position.Enabled = this.tb_nbr.Enabled = this.btn_order_edit.Enabled = false;
            }
            else if (cpl.elevationModel(orig))
            {
                this.lbl_subtype.Text = Main.getMsg("ATH_CS_LOGI_006", "Elevation");
                lbl_nbr_txt.Text = Main.getMsg("ATH_BIM_018", "gesamt");
                
                this.tb_tag.Enabled = this.tb_position.Enabled = this.tb_nbr.Enabled = this.btn_order_edit.Enabled = false;
            }
            else
            {
                lbl_nbr_txt.Text = "";
                this.tb_tag.Enabled = false;
                this.tb_position.Enabled = this.tb_nbr.Enabled = this.btn_order_edit.Enabled = true;
                this.lbl_subtype.Text = "";
            }

            // Stores the count that was shown, which may be the reset value 1.
            this._logiElemData.att_set("NBR", nbrVal);

            // Selecting the country raises the combo's change event. The guard in
            // ath_logi_elem_action drops it.
            cb_country.selectCountry(country);

            this.tb_label.Text = Main.bezGet(label, country);

            if (view == 0) this.lbl_view.Text = Main.getMsg("ATH_MAT009", "Innenansicht");
            else this.lbl_view.Text = Main.getMsg("ATH_LOGI_024", "Aussenansicht");

            this.tb_position.Text = position;
            this.lbl_serie.Text = (series + " " + system).Trim();

            string txtDx = "";
            // Width and height are formatted with the dialog's current number format before they
            // are joined with " x ".
            Methods.LabelFormatVal(ref txtDx, dx, "kFloat", 1, (lFormat)this.getFormat(), false);

            string txtDy = "";
            Methods.LabelFormatVal(ref txtDy, dy, "kFloat", 1, (lFormat)this.getFormat(), false);

            string txt_dim = is_var == 0 ? "" : "(";
            txt_dim += txtDx + " x " + txtDy;
            txt_dim += is_var == 0 ? "" : ")";

            this.lbl_dim.Text = txt_dim;

            // The button that closes with code 4 is enabled only when the element has an ORIG
            // object.
            if (haveOrig)
            {
                this.btn_logikal.Enabled = true;
            }
            else
            {
                this.btn_logikal.Enabled = false;
            }

            string offer = "";
            fp_project.lobjGet("OFFER", ref offer);

            string part = "";
            elem.get("CPART", ref part);

            string name = "";
            fp_project.lobjGet("NAME", ref name);
            this.project_lbl.Text = name;

            label = "";
            fp_project.lobjGet("LABEL", ref label);
            // The project label is resolved with the country argument "-1", not with the element's
            // country.
            this.project_label_lbl.Text = Main.bezGet(label, "-1");

            // When the build is not the project itself, the lot rows show the lot's label and the
            // build's NAME. Otherwise a stored CPART fills them, and with no part the three lot
            // labels are hidden.
            if (obj_project != null && build != null && !obj_project.Equals(build))
            {
                this.lot_txt.Text = Main.getMsg("ATH_LOGI_110", "Teilauftrag/Los");
                label = "";
                fp_lot.lobjGet("LABEL", ref label);
                this.lot_label_lbl.Text = Main.bezGet(label);
                name = "";
                fp_elem.lobjGet("NAME", ref name);
                this.lot_lbl.Text = name;
            }
            else
                if (part.Length > 0)
                {
                    this.lot_lbl.Text = part;
                    this.lot_txt.Text = Main.getMsg("ATH_LOGI_110", "Teilauftrag/Los");
                    label = "";
                    fp_lot.lobjGet("LABEL", ref label);
                    this.lot_label_lbl.Text = Main.bezGet(label);
                }
                else
                {
                    this.lot_txt.Visible = false;
                    this.lot_lbl.Visible = false;
                    this.lot_label_lbl.Visible = false;
                }

            this.tb_tag.Text = tag;
            this.tb_nbr.setVal(nbrVal);

            if (haveOrig)
            {
                // The preview gets a copy of the configuration item with MTX cleared, so the item
                // itself is not changed by that setting.
                DataItem conf = new DataItem(elem);
                conf.set("MTX", null);
                this.image_logi(orig, conf);
            }
            else
            {
                this.dp_img.Enabled = false;
            }

            // Closes the three pointers opened above before the guard flag is cleared.
            DtaFilePointer.close(ref fp_elem);
            DtaFilePointer.close(ref fp_lot);
            DtaFilePointer.close(ref fp_project);

            this.m_defaults_is_running = false;
        }

        /// <summary>
        /// The panel Action
        /// </summary>
        private void ath_logi_elem_panel_action(string key)
        {
            // Same guard as the main dispatcher. Filling the list, checkbox or image in
            // ath_logi_elem_panel_defaults would otherwise start this method again.
            if (this.m_defaults_is_running)
                return;

            DataItem elem = Main.cfgGet("*LOGI_ELEM*");

            if (elem == null)
                elem = new DataItem();

            Ename orig = new Ename();
            this._logiElemData.att_get("ORIG", ref orig);

            // The panels of the element's object, in the order the list box shows them.
            Ename[] panel_lst = LanlaVo.LspFcn.LogiElemPanelLst(orig);

            bool haveAct_panel = false;
            Ename act_panel = new Ename();
            if (elem.get("ACT_PANEL", ref act_panel)) haveAct_panel = true;

            // An active panel that is no longer in the list is replaced by the first panel. If the
            // list is empty, the stored value is kept.
            if (!CplArray.Contains(panel_lst, act_panel))
                if (panel_lst != null && 0 < panel_lst.Length)
                {
                    act_panel = new Ename();
                    act_panel = panel_lst[0];
                }

            bool haveName = false;
            bool haveAttach = false;
            string nameVal = "";
            Ename attach = new Ename();

            if (haveAct_panel)
            {
                DtaFilePointer fp_panel = new DtaFilePointer();
                fp_panel = DtaFilePointer.open(DtaType.kDwgProperty, DtaFilePointer.kReadWrite, act_panel, null);
                // NAME is read in two forms. As a string it names a panel in the ATH_PANEL
                // dictionary. As an object reference it is a panel object linked to this panel.
                if (fp_panel.lobjGet("NAME", ref nameVal)) haveName = true;
                if (fp_panel.get("NAME", ref attach)) haveAttach = true;
                DtaFilePointer.close(ref fp_panel);
            }

            // A linked object takes precedence. Otherwise a name found in the ATH_PANEL dictionary
            // gives the dictionary object. If neither applies, panel stays an empty Ename.
            Ename panel = new Ename();
            if (haveAttach)
                panel = attach;

            else if (haveName && CplArray.Contains(Main.dictDir("ATH_PANEL"), nameVal))
            {
                panel = Main.dictObj(new string[] { "ATH_PANEL", nameVal });
            }

            if ("img" == key)
            {
                // The start value -1 skips the mirroring when VIEW is missing.
                int view = -1;
                this._logiElemData.att_get("VIEW", ref view);

                // For VIEW 0 the click's X is mirrored across the image width before conversion.
                // In a 385-pixel-wide control, a click at X 100 becomes X 285.
                if (view == 0)
                {
                    int w = this.dp_img.Size.Width;
                    this.m_clickedPoint = new Point(w - this.m_clickedPoint.X, this.m_clickedPoint.Y);
                }

                // Converts the pixel point to a drawing point and picks the panel whose centroid
                // is nearest to it.
                Point3d pp = this.dp_img.GetPoint(this.m_clickedPoint);

                Ename inSelected = this.ath_logi_elem_panel_search(panel_lst, pp);

                // Only a different panel is stored and refilled. Clicking the active panel again
                // does nothing.
                if (!act_panel.Equals(inSelected))
                {
                    this._logiElemData.att_set("ACT_PANEL", inSelected);
                    this.ath_logi_elem_panel_defaults();
                }
            }
            else if ("panel_lst" == key)
            {
                // The list index maps straight into panel_lst, because
                // ath_logi_elem_panel_defaults adds the entries in that order.
                int idx = this.lb_panel_lst.SelectedIndex;
                Ename inSelected = panel_lst[idx];

                if (!act_panel.Equals(inSelected))
                {
                    this._logiElemData.att_set("ACT_PANEL", inSelected);
                    this.ath_logi_elem_panel_defaults();
                }
            }
            else if ("is_attach" == key)
            {
                // Unchecking removes the link. It unreferences any linked object, clears the NAME,
                // ORDER, PROD, SYS and LABEL properties, updates the object, and restores the text
                // saved in OLD_TXT.
                if (!this.chk_is_attach.Checked)
                {
                    DtaFilePointer fp_panel = DtaFilePointer.open(DtaType.kInsert, DtaFilePointer.kReadWrite, act_panel, null);
                    DtaFilePointer fp_panel_prop = DtaFilePointer.open(DtaType.kDwgProperty, DtaFilePointer.kReadWrite, act_panel, null);

                    if (haveAttach) Main.lobjMapUnref(act_panel, attach);

                    string[] keys = { "NAME", "ORDER", "PROD", "SYS", "LABEL" };
                    foreach (string key2 in keys)
                        fp_panel_prop.set(key2, null);

                    Main.objUpd(act_panel);

                    string[] old_txt = new string[0];
                    if (fp_panel.lobjGet("OLD_TXT", ref old_txt)) fp_panel.set("TXT", old_txt);
                    DtaFilePointer.close(ref fp_panel);
                    DtaFilePointer.close(ref fp_panel_prop);
                }
                else
                {
                    attach = new Ename();
                    // The user picks a PANEL object, with this window's handle as the owner. A
                    // null result leaves the panel unchanged.
                    attach = LspDlg.ObjSelect("PANEL", null, this.Handle.ToInt32());

                    if (attach != null)
                    {
                        DtaFilePointer fp_panel = DtaFilePointer.open(DtaType.kInsert, DtaFilePointer.kReadWrite, act_panel, null);
                        DtaFilePointer fp_panel_prop = DtaFilePointer.open(DtaType.kDwgProperty, DtaFilePointer.kReadWrite, act_panel, null);
                        string[] old_txt = new string[0];
                        string[] txt_p = new string[0];
                        DataItem data_attach = new DataItem();

                        // The original text is saved to OLD_TXT only if nothing is saved there
                        // yet, so repeated attaching keeps the first text for restoring.
                        if (!fp_panel.lobjGet("OLD_TXT", ref old_txt))
                        {
                            if (fp_panel.lobjGet("TXT", ref txt_p))
                                fp_panel.set("OLD_TXT", txt_p);
                        }

                        // VT is read before the properties are replaced and is passed into the
                        // generated data, so the value survives regeneration.
                        double vt = 0.0;
                        fp_panel_prop.lobjGet("VT", ref vt);

                        Main.lobjMapRef(act_panel, attach);
                        fp_panel_prop.set("NAME", attach);

                        // Builds the panel data from the chosen object in inch units. Text lines
                        // are generated from it, then the data replaces the properties and the
                        // lines replace TXT.
                        DataItem panel_dx = Main.panelGen(attach);
                        panel_dx.set("NAME", attach);
                        panel_dx.set("INSUNIT", (int)lUnit.INCH);
                        panel_dx.set("VT", vt);
                        txt_p = new string[0];
                        Main.objTxtGen(ref txt_p, panel_dx);
                        fp_panel_prop.set(null, panel_dx);
                        fp_panel.set("TXT", txt_p);

                        Main.objUpd(act_panel);

                        DtaFilePointer.close(ref fp_panel);
                        DtaFilePointer.close(ref fp_panel_prop);
                    }
                }
                // Refills after both branches, including a cancelled selection, so the checkbox
                // always matches the stored link again.
                this.ath_logi_elem_panel_defaults();
            }
            else if ("edit" == key)
            {
                // The current panel is passed in as the preselection for the chooser.
                Ename selected = new Ename();
                selected = LspDlg.ObjSelect("PANEL", panel, this.Handle.ToInt32());

                if (selected != null)
                {
                    DtaFilePointer fp_panel = DtaFilePointer.open(DtaType.kInsert, DtaFilePointer.kReadWrite, act_panel, null);
                    DtaFilePointer fp_panel_prop = DtaFilePointer.open(DtaType.kDwgProperty, DtaFilePointer.kReadWrite, act_panel, null);
                    string[] old_txt = new string[0];
                    string[] txt_p = new string[0];
                    DataItem data_attach = new DataItem();

                    // store panel origin
                    if (!fp_panel.lobjGet("OLD_TXT", ref old_txt))
                    {
                        if (fp_panel.lobjGet("TXT", ref txt_p))
                            fp_panel.set("OLD_TXT", txt_p);
                    }

                    // unlink insertselection
                    if (haveAttach) Main.lobjMapUnref(act_panel, attach);

                    // The old link is removed before the new object is referenced, so the panel
                    // never refers to two objects at once.
                    Main.lobjMapRef(act_panel, selected);

                    double vt= 0.0;
                    fp_panel_prop.lobjGet("VT", ref vt);

                    fp_panel_prop.set("NAME", selected);

                    // Regenerates the panel data and text from the new object in the same way as
                    // the attach branch, keeping VT.
                    DataItem panel_dx = Main.panelGen(selected);
                    panel_dx.set("INSUNIT", (int)lUnit.INCH);
                    panel_dx.set("VT", vt);
                    txt_p = new string[0];
                    Main.objTxtGen(ref txt_p, panel_dx);
                    fp_panel_prop.set(null, panel_dx);
                    fp_panel.set("TXT", txt_p);

                    Main.objUpd(act_panel);

                    DtaFilePointer.close(ref fp_panel);
                    DtaFilePointer.close(ref fp_panel_prop);
                }
                this.ath_logi_elem_panel_defaults();
            }
        }

        /// <summary>
        /// The panel defaults
        /// </summary>
        private void ath_logi_elem_panel_defaults()
        {
            // Set before any control is changed, because setting SelectedIndex and Checked below
            // raises events that must not reach the panel dispatcher.
            this.m_defaults_is_running = true;

            DataItem elem = Main.cfgGet("*LOGI_ELEM*");
            if (elem == null) elem = new DataItem();

            Ename orig = new Ename();
            bool haveOrig = this._logiElemData.att_get("ORIG", ref orig);

            Ename[] panel_lst = LanlaVo.LspFcn.LogiElemPanelLst(orig);

            bool haveAct_panel = false;
            Ename act_panel = new Ename();
            if (elem.get("ACT_PANEL", ref act_panel)) haveAct_panel = true;

            // Here the fallback to the first panel also counts as having an active panel, so the
            // list and checkbox become enabled.
            if (!CplArray.Contains(panel_lst, act_panel))
                if (panel_lst != null && 0 < panel_lst.Length)
                {
                    act_panel = new Ename();
                    act_panel = panel_lst[0];

                    haveAct_panel = true;
                }

            bool haveName = false;
            bool haveAttach = false;
            string nameVal = "";
            Ename attach = new Ename();

            if (haveAct_panel)
            {
                DtaFilePointer fp_panel = DtaFilePointer.open(DtaType.kDwgProperty, DtaFilePointer.kReadWrite, act_panel, null);
                if (fp_panel.lobjGet("NAME", ref nameVal)) haveName = true;
                if (fp_panel.get("NAME", ref attach)) haveAttach = true;
                DtaFilePointer.close(ref fp_panel);
            }

            Ename panel = new Ename();
            if (haveAttach)
                panel = attach;

            else if (haveName && CplArray.Contains(Main.dictDir("ATH_PANEL"), nameVal))
            {
                panel = Main.dictObj(new string[] { "ATH_PANEL", nameVal });
            }

            // Writes the active panel into the local item and the store. The preview parameters
            // copied from elem further down therefore carry ACT_PANEL.
            elem.set("ACT_PANEL", act_panel);
            this._logiElemData.att_set("ACT_PANEL", act_panel);

            // Rebuilds the list in panel_lst order. A panel without text shows "*", and other text
            // is normalised and joined with spaces.
            this.lb_panel_lst.Items.Clear();

            int idx = -1;

            if (panel_lst != null && 0 < panel_lst.Length)
            {
                for (int i = 0; i < panel_lst.Length; i++)
                {
                    DtaFilePointer fp_panel = new DtaFilePointer();

                    fp_panel = DtaFilePointer.open(DtaType.kInsert, DtaFilePointer.kReadWrite, panel_lst[i], null);

                    string[] txt = new string[0];
                    fp_panel.get("TXT", ref txt);

                    DtaFilePointer.close(ref fp_panel);

                    txt = txt.Length <= 0 ? new string[] { "*" } : Main.ldrTxtNrm(txt);

                    string key = cpl.lst_key(txt, " ");

                    this.lb_panel_lst.Items.Add(key);

                    // Records the row of the active panel, so it can be selected once the list is
                    // complete.
                    if (act_panel.Equals(panel_lst[i])) idx = i;
                }
            }
            if (haveAct_panel)
            {
                this.lb_panel_lst.Enabled = true;
                // The index is set only when it was found and is in range. If no row matches,
                // nothing is selected.
                if (idx != -1 && idx < panel_lst.Length) this.lb_panel_lst.SelectedIndex = idx;
            }
            else
            {
                this.lb_panel_lst.Enabled = false;
            }
            this.lb_panel_lst.Select();

            // Checked means the active panel carries a name or a linked object. The box can be
            // changed only when there is an active panel.
            this.chk_is_attach.Checked = (haveName || haveAttach) ? true : false;
            this.chk_is_attach.Enabled = haveAct_panel ? true : false;

            // A name or a link gives a preview of the resolved panel and enables the edit button.
            // Otherwise the preview is hidden and editing is disabled.
            if (haveName || haveAttach)
            {
                this.dp_panel_img.Visible = true;
                DtaFilePointer fp_panel = new DtaFilePointer();
                fp_panel = DtaFilePointer.open(DtaType.kEntity, DtaFilePointer.kReadWrite, panel, null);
                this.dp_panel_img.gdx().clear();
                this.dp_panel_img.gdx().AddDisplayList(Main.gdx_image_panel(fp_panel, null));
                DtaFilePointer.close(ref fp_panel);

                this.dp_panel_img.zoomExtents();
                this.btn_edit.Enabled = true;
            }
            else
            {
                this.dp_panel_img.Visible = false;
                this.btn_edit.Enabled = false;
            }

            // The element preview is redrawn so it can reflect the active panel.
            if (haveOrig)
            {
                DataItem conf = new DataItem(elem);
                conf.set("MTX", null);
                this.image_logi(orig, conf);
            }
            else
            {
                this.dp_img.Enabled = false;
            }

            this.m_defaults_is_running = false;
        }

        /// <summary>
        /// The admin Action
        /// </summary>
        private void ath_logi_elem_admin_action(string key)
        {
            if (this.m_defaults_is_running)
                return;

            // The item can be null here. ath_logi_elem_preset then returns 0 without writing.
            DataItem elem = Main.cfgGet(new object[] { "*LOGI_ELEM*" });

            if ("object" == key)
            {
                // Ends the dialog with return code 2.
                this.m_ret = 2;
                Close();
            }
            else if ("preset" == key)
            {
                // After saving or removing the preset, the tab is refilled so the remove button
                // follows the new state.
                this.ath_logi_elem_preset(elem);
                this.ath_logi_elem_admin_defaults();
            }
            else if ("preset_rem" == key)
            {
                this.ath_logi_elem_preset_rem();
                this.ath_logi_elem_admin_defaults();
            }
        }

        /// <summary>
        /// The cfg dialog defaults
        /// </summary>
        private void ath_logi_elem_admin_defaults()
        {
            this.m_defaults_is_running = true;

            DataItem elem = Main.cfgGet("*LOGI_ELEM*");
            if (elem == null) elem = new DataItem();

            Ename orig = new Ename();
            bool haveOrig = this._logiElemData.att_get("ORIG", ref orig);

            if (haveOrig)
            {
                DataItem conf = new DataItem(elem);
                conf.set("MTX", null);
                this.image_logi(orig, conf);
            }
            else
            {
                this.dp_img.Enabled = false;
            }

            // The remove button is enabled only when a preset for this element type exists and
            // holds at least one key.
            DataItem data = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*LOGI_ELEM*" });

            object[] keys = new object[0];
            if (data != null) data.getKeyList(ref keys);
            this.btn_preset_rem.Enabled = keys.Length > 0 ? true : false;

            this.m_defaults_is_running = false;
        }

        /// <summary>
        /// The image_logi method.
        /// </summary>
        /// <param name="e">ename</param>
        /// <param name="parm">parm</param>
        private void image_logi(Ename e, DataItem parm)
        {
            // The previous display list is cleared first, so the preview shows only the new
            // element. The view then zooms to fit.
            this.dp_img.gdx().clear();
            this.dp_img.Enabled = true;
            this.dp_img.gdx().AddDisplayList(Main.gdx_image_logi(e, parm));
            this.dp_img.zoomExtents();
        }

        /// <summary>
        /// The athLogiElemSettingCtrl1_UpdateImage eventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// <param name="parm">parm</param>
        private void athLogiElemSettingCtrl1_UpdateImage(object sender, Ename e, DataItem parm)
        {
            this.image_logi(e, parm);
        }

        /// <summary>
        /// The athLogiElemSettingCtrl1_ClearImage eventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void athLogiElemSettingCtrl1_ClearImage(object sender, EventArgs e)
        {
            this.dp_img.Enabled = false;
        }

        /// <summary>
        /// The method uses the coordinates of the clicked point in the image
        /// window to find the corresponding panel in the panellist.
        /// </summary>
        /// <param name="panel_lst">the panel list</param>
        /// <param name="px">the clicked point</param>
        /// <returns>the selected panel</returns>
        private Ename ath_logi_elem_panel_search(Ename[] panel_lst, Point3d px)
        {
            // Pairs each panel with the centroid of its outline. Points are taken with a tolerance
            // of 0.01. A panel without geometry, or whose statics fail, keeps a default Point3d.
            System.Collections.ArrayList vlList = new System.Collections.ArrayList();

            foreach (Ename panel in panel_lst)
            {
                Point3d ps = new Point3d();

                VertexArray geom_el = Main.gEVl(panel, false);
                if (0 < geom_el.len())
                {
                    Point3dArray p3dArr = geom_el.pts(true, 0.01);

                    Statics statics = new Statics();
                    if (Main.gPlStatics(p3dArr, ref statics))
                        ps = new Point3d(statics.ps);

                }
                vlList.Add(new object[] { panel, ps });
            }

            Point3dArray tmp = new Point3dArray();
            for (int i = 0; i < vlList.Count; i++)
                tmp.append((Point3d)((object[])vlList[i])[1]);

            // Gets the centroid nearest to the clicked point. With centroids (100,200) and
            // (500,200), a click at (450,180) picks the second.
            Point3d nearp1 = Main.gNearP1(px, tmp);

            Ename inSelected = null;

            // Finds the panel that owns that centroid. If two panels share it, the last one wins.
            // If none matches, null is returned.
            for (int i = 0; i < vlList.Count; i++)
            {
                if (nearp1.Equals((Point3d)((object[])vlList[i])[1]))
                {
                    inSelected = new Ename();
                    inSelected = (Ename)((object[])vlList[i])[0];
                }
            }

            return inSelected;
        }

        /// <summary>
        /// The ath_logi_elem_preset method.
        /// </summary>
        /// <param name="gen">selected elem_gen</param>
        /// <returns>the internal dialog code</returns>
        private int ath_logi_elem_preset(DataItem gen)
        {
            // With no element data there is nothing to save, and 0 is returned.
            if (gen == null)
                return 0;

            string appName_1 = "ATH";

            string cfg_key = "*LOGI_ELEM*";

            DataItem data_src = new DataItem();
            data_src.set("TYPE", "ELEM");
            // Builds the display name of the element type, which opens the confirmation message.
            string objName = Main.objGrpBez(data_src, "-1");

            string cfg_file = "";
            // Uses the properties file where it is found. Otherwise the path is the DataLocal
            // folder read from the registry plus the file name.
            Main.cpl_file_find("ath_obj_prop.dex", ref cfg_file);

            if (cfg_file.Length == 0)
                cfg_file = Main.regRead(appName_1, "DataLocal") + "ath_obj_prop.dex";

            DataItem data_target = new DataItem();
            if (cfg_file.Length > 0)
                data_target = Main.d_bread(null, cfg_file);

            // Clears the old preset first, so keys missing from the element do not survive from an
            // earlier save.
            Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", cfg_key }, null);

            // Copies only the listed keys that the element has, each with its own type: strings,
            // integers, DE as a double, and TXTSEQU and TXTLINE as double arrays.
            string[] keys = { "TYPE", "PART_FRAME", "PART_SASH", "PART_SYMBOL" };
            foreach (string key in keys)
            {
                string val = "";
                if (gen.get(key, ref val))
                    Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", cfg_key, key }, val);
            }

            keys = new string[] { "VIEW",
                                  "TXTGEN",
                                  "IS_LAY",
                                  "SYMBOL",
                                  "IS_VAR" };
            foreach (string key in keys)
            {
                int val = 0;
                if (gen.get(key, ref val))
                    Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", cfg_key, key }, val);
            }

            double de = 0.0;
            if (gen.get("DE", ref de))
                Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", cfg_key, "DE" }, de);

            double[] txt_val = new double[0];
            if (gen.get("TXTSEQU", ref txt_val))
                Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", cfg_key, "TXTSEQU" }, txt_val);

            txt_val = new double[0];
            if (gen.get("TXTLINE", ref txt_val))
                Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", cfg_key, "TXTLINE" }, txt_val);

            DataItem preset = null;
            // Reads back the whole preset and stores it under the element key in the file data,
            // which is then written out.
            preset = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", cfg_key });

            if (data_target != null)
                data_target.set(cfg_key, preset);

            Main.d_bwrite(null, cfg_file, data_target);

            string msg = objName + "\n";
            msg += Main.getMsg("ATH_LOGI_036", "Einstellungen gespeichert");

            DialogResult result = MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK,
                                                       MessageBoxIcon.Exclamation);

            // The message has only an OK button, so 1 is returned whenever OK closes it.
            return (result == DialogResult.OK ? 1 : 0);
        }

        /// <summary>
        /// The ath_logi_elem_preset_rem method.
        /// </summary>
        /// <returns>the internal dialog code</returns>
        private int ath_logi_elem_preset_rem()
        {
            string appName_1 = "ATH";

            string cfg_key = "*LOGI_ELEM*";

            DataItem data_src = new DataItem();
            data_src.set("TYPE", "ELEM");
            // The same type name and file lookup as for saving, so removal affects the file that
            // saving writes.
            string objName = Main.objGrpBez(data_src, "-1");

            string cfg_file = "";
            Main.cpl_file_find("ath_obj_prop.dex", ref cfg_file);

            if (cfg_file.Length == 0)
                cfg_file = Main.regRead(appName_1, "DataLocal") + "ath_obj_prop.dex";

            DataItem data_target = new DataItem();
            if (cfg_file.Length > 0)
                data_target = Main.d_bread(null, cfg_file);

            // The preset is cleared in the configuration and in the data read from the file,
            // which is then written back.
            Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", cfg_key }, null);
            if (data_target != null) data_target.set(cfg_key, null);

            // Writes the file data back, now without the element key.
            Main.d_bwrite(null, cfg_file, data_target);

            string msg = objName + "\n";
            msg += Main.getMsg("ATH_LOGI_111", "Vorgaben entfernt");

            DialogResult result = MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK,
                                                       MessageBoxIcon.Exclamation);

            return (result == DialogResult.OK ? 1 : 0);
        }

        /// <summary>
        /// The useful function returns a lisp style positionlist.
        /// </summary>
        /// <param name="fp_obj">the file pointer</param>
        public static CplMap_Unsorted<int,string> ath_logi_object_positions(DtaFilePointer fp_obj)
        {
            // Maps each ELEVATION id to its NAME. A null pointer or missing data gives an empty
            // map.
            CplMap_Unsorted<int,string> new_positions = new CplMap_Unsorted<int,string>();
            DataItem data_move = null;

            DataKey key = new DataKey();
            key.set("ELEVATION");

            if(fp_obj != null) data_move = fp_obj.get(key);
            object[] keys = new object[0];
            if (data_move != null) data_move.getKeyList(ref keys);
            // The empty key is dropped, and each remaining key is cast to an int id.
            keys = CplArray.Remove(keys, "");

            for (int i = 0; i < keys.Length; i++)
            {
                string val = "";
                // Only entries with a NAME are added. The position check removes the element's own
                // id from this map before testing for clashes.
                if (fp_obj.lobjGet(new object[] { "ELEVATION",
                                                 (int)keys[i], 
                                                 "NAME" },
                                                 ref val))
                    new_positions.Add((int)keys[i], val);
            }
            return new_positions;
        }

        #endregion
    }
}
