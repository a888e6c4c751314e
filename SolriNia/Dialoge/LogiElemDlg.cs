/*
 * Edits one element dialog whose whole state lives in the session configuration item
 * "*LOGI_ELEM*", read and written through Main.cfgGet and Main.cfgSet. Four tabs (properties,
 * settings, panels, admin) each have a defaults method that refills its controls from that item
 * and an action method that applies one change, selected by a string key from the event handlers.
 * While a defaults method runs it sets m_defaults_is_running, so handlers fired by its own
 * programmatic control changes return early instead of writing back. The element itself is the
 * "ORIG" entry and is drawn into dp_img by image_logi. Closing through the LogiKal or object
 * buttons sets m_ret before Close().
 */
using System;
using System.Data;
using System.Windows.Forms;

using Cpl_Net;
using LanlaVo;
using System.Collections.Generic;
using System.Windows.Forms.VisualStyles;
using SolriNia.Controls;
using System.Collections;



namespace SolriNia.Dialoge
{
    public partial class LogiElemDlg : SolriNia.Basics.CplForm
    {
        /// <summary>
        /// Pixel position of the last left click on dp_img; ath_logi_elem_panel_action("img") turns
        /// it into a model point to pick the nearest panel.
        /// </summary>
        private System.Drawing.Point m_clickedPoint = default(System.Drawing.Point);

        /// <summary>
        /// Builds the controls first and raises m_isInitialized only afterwards, then switches the
        /// settings control's do_image on; all data loading is left to DlgInit.
        /// </summary>
        public LogiElemDlg()
        {
            InitializeComponent();
            m_isInitialized = true;

            athLogiElemSettingCtrl1.do_image = true;
        }
        
        
        #region Construction
        /// <summary>
        /// Sets the title, help and name keys, fills the resource and help maps, configures the two
        /// numeric text boxes, and then opens the tab stored under "*LOGI_ELEM*"/"MODE" and runs
        /// that tab's defaults method.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_LOGI_022", "LogiKal-Element");

            m_helpFile = "ATH_LOGI";
            m_helpTopic = "ath_logi_elem_edit";
            m_bez = "LOGI_ELEM_EDIT";

            // The resource and help maps are filled before any defaults method writes values into
            // the controls.
            setRscMAP();
            setHelpMAP();

            #region tb_position
            // tb_position takes the form's number format and millimeters as its base unit; the
            // flag value is passed on to setEditFlags unchanged.
            cplEditProp edit = new cplEditProp();
            edit.format = (lFormat)getFormat();
            edit.baseUnits = Cpl_Net.lUnit.kMillimeter;
            edit.flag = 1;
            tb_position.setEditFlags(edit);
            #endregion
            
            #region tb_nbr
            // The same cplEditProp object is reused, so tb_nbr keeps the format and millimeter
            // base unit set above and only changes type to integer, flag and prec.
            edit.type = cplTextBox.type.kInt;
            edit.flag = 7;
            edit.prec = 11;
            tb_nbr.setEditFlags(edit);
            #endregion

            #region Tab
            string setting_mode = "";
            // An empty or missing MODE leaves setting_mode as "" and lands in the final else
            // branch.
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "MODE" }, ref setting_mode);

            // Each known mode selects its tab and runs only that tab's defaults; the settings
            // tab's defaults live in the settings control itself.
            if (setting_mode == "MAIN")
            {
                TabCtrl.SelectedTab = tab_main;
                ath_logi_elem_defaults();
            }
            else if (setting_mode == "SETTING")
            {
                TabCtrl.SelectedTab = tab_setting;
                athLogiElemSettingCtrl1.ath_logi_elem_setting_defaults();
            }
            else if (setting_mode == "PANEL")
            {
                TabCtrl.SelectedTab = tab_panel;
                ath_logi_elem_panel_defaults();
            }
            else if (setting_mode == "ADMIN")
            {
                TabCtrl.SelectedTab = tab_admin;
                ath_logi_elem_admin_defaults();
            }
            else
            {
                // Any other MODE value is replaced by "MAIN" so the next call finds a known mode;
                // the tab selection is left at the designer's index 0, which is tab_main.
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "MAIN");
                ath_logi_elem_defaults();
            }
            #endregion
        }

        /// <summary>
        /// Each CtrlResourceItem pairs a control name with a resource id and a German fallback
        /// text; ids ending in a suffix such as "\\..." are passed through as written.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            #region tab_main
            RSC_MAP.Add(new CtrlResourceItem(tab_main.Name, "ATH_LOGI_023", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_LOGI_023", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem(lbl8.Name, "ATH_LOGI_088", "Position"));
            RSC_MAP.Add(new CtrlResourceItem(lbl9.Name, "ATH_LOGI_057", "Anzahl"));
            RSC_MAP.Add(new CtrlResourceItem(tag_txt.Name, "ATH_FRONT_CS_020", "Kennung/Tag"));
            RSC_MAP.Add(new CtrlResourceItem(lbl10.Name, "ATH_LOGI_089", "Serie"));
            RSC_MAP.Add(new CtrlResourceItem(lbl11.Name, "ATH_LOGI_090", "Abmaße"));
            RSC_MAP.Add(new CtrlResourceItem(lbl12.Name, "ATH_LOGI_060", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_LOGI_141", "Projekt"));
            RSC_MAP.Add(new CtrlResourceItem(project_txt.Name, "ATH_OBJ_113", "Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(offer_txt.Name, "ATH_LOGI_109", "Angebot"));
            RSC_MAP.Add(new CtrlResourceItem(lot_txt.Name, "ATH_LOGI_110", "Teilauftrag/Los"));
            RSC_MAP.Add(new CtrlResourceItem(personincharge_txt.Name, "ATH_LOGI_144", "Sachbearbeiter"));
            RSC_MAP.Add(new CtrlResourceItem(order_edit_btn.Name, "ATH_LOGI_141\\...", "Projekt..."));
            RSC_MAP.Add(new CtrlResourceItem(btn_logikal.Name, "ATH_LOGI_027\\...", "LogiKal..."));
            #endregion

            #region tab_setting
            RSC_MAP.Add(new CtrlResourceItem(tab_setting.Name, "ATH_LOGI_126", "Einstellungen"));
            // Child controls of the settings control are addressed by names with the
            // "AthLogiElemSettingCtrl_" prefix, not through field references, because they are not
            // fields of this form.
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb3", "ATH_LOGI_025", "Erzeugen"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_radio_2D", "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_radio_3D", "ATH_DCL_ST3D_176", "Volumenkörper"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb4", "ATH_LOGI_041", "Darstellen"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_symbol", "ATH_LOGI_026", "Symbol"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb5", "ATH_LOGI_114", "Bemaßung"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_dim", "ATH_LOGI_085", "Element"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl1", "ATH_LOGI_127", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl2", "ATH_LOGI_128", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl3", "ATH_LOGI_129", "Layer"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb6", "ATH_LOGI_115", "Beschriftung"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_elem_label", "ATH_LOGI_085", "Element"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_panel_label", "ATH_LOGI_116", "Einsätze"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_bar_label", "ATH_CS_LOGI_001", "Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl4", "ATH_LOGI_127", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl5", "ATH_LOGI_128", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl6", "ATH_LOGI_129", "Layer"));
            #endregion

            #region tab_panel
            RSC_MAP.Add(new CtrlResourceItem(tab_panel.Name, "ATH_LOGI_038", "Füllungen"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_attach.Name, "ATH_LOGI_039", "ATHENA- Füllung"));
            #endregion

            #region tab_admin
            RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "ATH_LOGI_037", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(btn_object.Name, "ATH_LOGI_113\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_preset.Name, "ATH_LOGI_040", "Als Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(btn_preset_rem.Name, "ATH_LOGI_112", "Vorgabe entfernen"));
            #endregion

            // Called once after every entry above is added, handing the finished map to upd
            // together with the form's control tree.
            upd("RSC", Controls);
        }

        /// <summary>
        /// Only the OK, Cancel and Help buttons get help texts here.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        #endregion


        #region EventHandling
        /// <summary>
        /// Each tab change is forwarded to ath_logi_elem_action0, which stores the new MODE, so
        /// DlgInit reopens the dialog on the last used tab.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabCtrl.SelectedTab == tab_main) ath_logi_elem_action0("main");
            else if (TabCtrl.SelectedTab == tab_setting) ath_logi_elem_action0("setting");
            else if (TabCtrl.SelectedTab == tab_panel) ath_logi_elem_action0("panel");
            else if (TabCtrl.SelectedTab == tab_admin) ath_logi_elem_action0("admin");
        }
        /// <summary>
        /// Only a left click is recorded, and only in PANEL mode does it trigger panel selection;
        /// other tabs ignore clicks on the image.
        /// </summary>
        private void dp_img_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_clickedPoint = new System.Drawing.Point(e.X, e.Y);

                string setting_mode = "";
                Main.cfgGet(new object[] { "*LOGI_ELEM*", "MODE" }, ref setting_mode);
                // MODE is read fresh from the configuration instead of checking
                // TabCtrl.SelectedTab, so the stored mode decides.
                if (setting_mode == "PANEL") ath_logi_elem_panel_action("img");
            }
        }

        #region MainSetting
        /// <summary>
        /// The Modified check skips validation when focus merely passes through an unchanged box.
        /// </summary>
        private void tb_position_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_logi_elem_action("position");
        }

        private void tb_nbr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_logi_elem_action("nbr");
        }

        /// <summary>
        /// This also fires when ath_logi_elem_defaults calls cb_country.selectCountry; the
        /// m_defaults_is_running check at the top of ath_logi_elem_action discards those calls.
        /// </summary>
        private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_action("country");
        }

        private void btn_label_edit_Click(object sender, EventArgs e)
        {
            ath_logi_elem_action("label_edit");
        }

        private void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_logi_elem_action("label");
        }

        private void order_edit_btn_Click(object sender, EventArgs e)
        {
            ath_logi_elem_action("order_edit");
        }

        private void btn_logikal_Click(object sender, EventArgs e)
        {
            ath_logi_elem_action("logikal");
        }
        #endregion

        #region Panels
        /// <summary>
        /// Fires when ath_logi_elem_panel_defaults sets SelectedIndex; the guard in
        /// ath_logi_elem_panel_action ignores that case.
        /// </summary>
        private void lb_panel_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_panel_action("panel_lst");
        }
        
        /// <summary>
        /// ath_logi_elem_panel_defaults sets Checked from the drawing data, and the resulting event
        /// is dropped by the defaults guard, so only user clicks attach or detach a panel.
        /// </summary>
        private void chk_is_attach_CheckedChanged(object sender, EventArgs e)
        {
            ath_logi_elem_panel_action("is_attach");
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            ath_logi_elem_panel_action("edit");
        }
        #endregion

        #region Admin
        private void btn_object_Click(object sender, EventArgs e)
        {
            ath_logi_elem_admin_action("object");
        }

        private void btn_preset_Click(object sender, EventArgs e)
        {
            ath_logi_elem_admin_action("preset");
        }

        private void btn_preset_rem_Click(object sender, EventArgs e)
        {
            ath_logi_elem_admin_action("preset_rem");
        }
        #endregion
        #endregion


        #region Methods


        /// <summary>
        /// Switches the persisted mode and reloads the chosen tab; unlike the other action methods
        /// it does not check m_defaults_is_running.
        /// </summary>
        private void ath_logi_elem_action0(string key)
        {
            DataItem data = Main.cfgGet("*LOGI_ELEM*");
            if (data == null) data = new DataItem();

            string setting_mode = "";
            data.get("MODE", ref setting_mode);
            
            // logi orig
            Ename orig = new Ename();
            bool is_orig = data.get("ORIG", ref orig);


            // key is one of the four literals sent by TabCtrl_SelectedIndexChanged; any other
            // value changes nothing.
            if (key == "main")
            {
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "MAIN");
                ath_logi_elem_defaults();
            }
            else if (key == "setting")
            {
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "SETTING");
                athLogiElemSettingCtrl1.ath_logi_elem_setting_defaults();
            }
            else if (key == "panel")
            {
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "PANEL");
                ath_logi_elem_panel_defaults();
            }
            else if (key == "admin")
            {
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "ADMIN");
                ath_logi_elem_admin_defaults();
            }
        }

        //-----------------------------------------------------------------------------
        private void ath_logi_elem_action(string key)
        {
            #region actions
            //defaults running?
            if (m_defaults_is_running) return;

            // get cfg dataitem for logi
            DataItem configLogi = Main.cfgGet("*LOGI_ELEM*");
            // A missing configuration is replaced by an empty item so the reads below keep their
            // initial values, for example nbr stays 1 and label stays "".
            if (configLogi == null) configLogi = new DataItem();

            // get label
            string label = "";
            configLogi.get("LABEL", ref label);

            // get active country
            string country = "";
            configLogi.get("COUNTRY", ref country);

            // get nbr
            int nbr = 1;
            // The stored count before this edit; the "nbr" branch compares against it to decide
            // whether a full refresh is needed.
            configLogi.get("NBR", ref nbr);

            // get cpart
            string cpart = "";
            configLogi.get("CPART", ref cpart);

            // get orig build
            Ename build = new Ename();
            bool is_build = configLogi.get("BUILD", ref build);
            // Build, project and lot pointers are opened for every key, whether or not the branch
            // uses them, and all three are closed at the end of the method.
            DtaFilePointer fp_build = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, build);

            // build to project
            Ename project = Cpl_Net.Main.buildObjProject(build);
            DtaFilePointer fp_project = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, project);

            // build to lot
            Ename lot = Cpl_Net.Main.buildObjLot(build);
            DtaFilePointer fp_lot = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, lot);


            // get cpos
            string cpos = "";
            // The current position name, used as the fallback when the typed position is empty and
            // as the base for making a unique name in "order_edit".
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "CPOS" }, ref cpos);

            Ename panel_act = new Ename();
            bool is_panel_act = false;
            // The element's "ORIG" entry is the object whose position is edited and that is
            // attached to a build in "order_edit".
            if (Main.cfgGet(new object[] { "*LOGI_ELEM*", "ORIG" }, ref panel_act)) is_panel_act = true;

            DtaFilePointer dp_obj = new DtaFilePointer();
            if (is_panel_act) dp_obj = DtaFilePointer.open(DtaType.lO, DtaFilePointer.kReadWrite, panel_act);
            #endregion


            #region position
            // Renames the element's position so it differs from every other elevation name stored
            // on the element object, then writes the new name to the configuration, to the
            // element's MTX data and to its own elevation.
            if (key == "position")
            {
                #region position evaluation

                // build fp
                DtaFilePointer fp_build0 = DtaFilePointer.open(DtaType.kObject, DtaFilePointer.kReadWrite, panel_act);
                // -1 means no elevation of the object lists panel_act under "INSERT"; in that case
                // no elevation is renamed and none is excluded from the clash check.
                int build_elevation = -1;
                DataItem dblot = null;
                DataKey dbkey = new DataKey();
                dbkey.set("ELEVATION");
                if (fp_build0 != null) dblot = fp_build0.get(dbkey);
                Object[] elevations = new Object[0];
                if (dblot != null) dblot.getKeyList(ref elevations);
                // The empty key is removed before the loop because each remaining key is cast to
                // int.
                elevations = elevations.Remove("");
                // Searches every elevation's "INSERT" list for the element; if several contain it,
                // the last one in key order wins.
                for (int i = 0; i < elevations.Length; ++i)
                {
                    Ename[] edat = new Ename[0];
                    if (fp_build0.get(new object[]{ "ELEVATION", (int)elevations[i], "INSERT" }, ref edat))
                    {
                        if (edat.Contains(panel_act))
                            build_elevation = (int)elevations[i];
                    }
                }

                // Maps each elevation number to its stored NAME; the element's own elevation is
                // removed so its current name does not count as taken.
                CplMap_Unsorted<int, string> obj_positions = ath_logi_object_positions(fp_build0);
                if (build_elevation != -1)
                    obj_positions.Remove(build_elevation);

                // build new name
                string name = tb_position.Text.Trim();
                // The typed text is normalised with step 0 first; if nothing is left, the current
                // cpos is reused as the starting name.
                Main.strIncrement(ref name, 0);
                name = name.Length == 0 ? cpos : name;
                while (obj_positions.Values.Contains(name)) Main.strIncrement(ref name, 1);


                // set name
                if (cpos == name)
                {
                    // An unchanged result only rewrites the box, so trimmed or reformatted input
                    // is shown as the stored value and nothing is saved.
                    tb_position.Text = cpos;
                }
                else
                {
                    // A changed name goes to three places: the text box, the configuration "CPOS",
                    // and "CPOS" in the element's MTX data.
                    tb_position.Text = name;

                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "CPOS" }, name);

                    DtaFilePointer fp = DtaFilePointer.open(DtaType.MTX, DtaFilePointer.kReadWrite, panel_act);
                    fp.set("CPOS", name);
                    DtaFilePointer.close(ref fp);


                    // The elevation's own NAME is updated only when the element was found in an
                    // elevation above.
                    if (build_elevation != -1)
                    {
                        // build fp
                        fp_build0.lobjSet(new object[] { "ELEVATION", build_elevation, "NAME" }, name);
                    }
                }


                #endregion
            }

            #region nbr
            else if (key == "nbr")
            {
                // getVal starts from the stored count, and setVal writes the parsed value back so
                // the box shows the normalised number.
                int nbr_val = nbr;
                tb_nbr.getVal(ref nbr_val);
                tb_nbr.setVal(nbr_val);
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "NBR" }, nbr_val);
                // A changed count reruns the main defaults so the stock message, whose total
                // includes this element's count, is rebuilt.
                if (nbr_val != nbr) ath_logi_elem_defaults();
            }
            #endregion

            #region country
            else if (key == "country")
            {
                // Only a real change of country is stored; the label key stays the same and its
                // text is fetched for the new country.
                string country_code = cb_country.getCountryCode(cb_country.SelectedIndex);
                if (country_code != country)
                {
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "COUNTRY" }, country_code);
                    tb_label.Text = Cpl_Net.Main.bezGet(label, country_code);
                }
            }
            #endregion

            #region label edit
            else if (key == "label_edit")
            {
                // The edit button returns the edited label key, and an empty result leaves the
                // label and the box untouched.
                string label0 = btn_label_edit.Clicked(label, country);
                if (label0.Length > 0)
                {
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "LABEL" }, label0);
                    tb_label.Text = Main.bezGet(label0, country);
                }
            }
            #endregion

            #region label
            else if (key == "label")
            {
                // Validate updates label from the typed text for the active country before it is
                // stored.
                tb_label.Validate(ref label, country);
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "LABEL" }, label);
            }
            #endregion

            #region order edit
            else if (key == "order_edit")
            {
                // Lets the user pick a build; a null result leaves both is_null and is_reset
                // false, so nothing changes.
                Ename build0 = LanlaVo.LspDlg.buildSelectMenu();
                DtaFilePointer fp_lot0 = new DtaFilePointer();
                if (build0 != null) fp_lot0 = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, build0);

                // is_null covers a pick while the element has no lot yet; is_reset covers a pick
                // whose e0/e1 pair differs from the current lot, so picking the current lot again
                // does nothing.
                bool is_null = (build0 != null && lot == null);
                bool is_reset = !is_null && (build0 != null && (build0.e0 != lot.e0 || build0.e1 != lot.e1));



                // Any reassignment ends by writing the whole configLogi back and rerunning the
                // main defaults.
                if (is_null || is_reset)
                {
                    string mode0 = "";
                    // The build's TYPE decides between moving the build object itself to the new
                    // lot ("EQUAL") and attaching the element to the picked build.
                    fp_build.lobjGet(new object[] { "", "TYPE" }, ref mode0);
                    if ("EQUAL" == mode0)
                    {
                        //move from build to lot
                        Ename build_lot = new Ename();
                        // The build's own "BUILD" entry names the parent it is currently listed
                        // under.
                        fp_build.get("BUILD", ref build_lot);

                        Ename[] build_lot_lst = new Ename[0];
                        DtaFilePointer fp_build1 = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, build_lot);
                        fp_build1.get("EL", ref build_lot_lst);
                        // Removes this build from its current parent's element list "EL" and
                        // writes the shortened list back.
                        build_lot_lst = build_lot_lst.Remove(build);
                        fp_build1.lobjSet("EL", build_lot_lst);



                        build_lot_lst = new Ename[0];
                        fp_lot0.get("EL", ref build_lot_lst);
                        // The build is inserted at the front of the picked build's "EL" list.
                        build_lot_lst = build_lot_lst.InsertAt(0, build);
                        fp_lot0.lobjSet("EL", build_lot_lst);

                        // The build's parent pointer is switched to the picked build, so both
                        // sides of the link match.
                        fp_build.lobjSet("BUILD", build0);

                        Ename project_act = Main.buildObjProject(build0);
                        DtaFilePointer fp_project_act = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, project_act);

                        // positionsmap ermitteln
                        string[] obj_positions = new string[0];
                        // Positions already used in the target project are collected, and cpos is
                        // incremented by one step until it no longer clashes.
                        if (project_act != null) obj_positions = Main.buildObjPositions(project_act);
                        while (obj_positions.Contains(cpos)) Main.strIncrement(ref cpos, 1);

                        // positionsname
                        string name_proj = "";
                        // The project's NAME is stored under "NAME" here, whereas the non-EQUAL
                        // branch stores it under "CCOM".
                        if (fp_project_act.lobjGet("NAME", ref name_proj)) configLogi.set("NAME", name_proj);

                        // positionsbezeichnung
                        string offer_proj = "";
                        if (fp_project_act.lobjGet("OFFER", ref offer_proj)) configLogi.set("COFFER", offer_proj);

                        // cpart
                        if (project_act.e0 == build0.e0 && project_act.e1 == build0.e1) configLogi.set("CPART", "");
                        else
                        {
                            // Reached when the picked build is not itself the project, that is,
                            // when it is a lot; CPART then takes the lot's NAME, or keeps its old
                            // value if the lot has none.
                            string name_part = "";
                            if (fp_lot0.lobjGet("NAME", ref name_part)) configLogi.set("CPART", name_part);
                        }

                        // In the EQUAL case BUILD keeps pointing at the element's own build, which
                        // now sits under the new lot.
                        configLogi.set("BUILD", build);
                        configLogi.set("CPOS", cpos);

                        DtaFilePointer.close(ref fp_project_act);
                    }
                    else
                    {
                        // Attaches the element directly to the picked build instead of moving a
                        // build object.
                        Ename project_act = Main.buildObjProject(build0);
                        DtaFilePointer fp_project_act = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, project_act);

                        // positionsname
                        string name_proj = "";
                        // Same project name as in the EQUAL branch, stored under "CCOM".
                        if (fp_project_act.lobjGet("NAME", ref name_proj)) configLogi.set("CCOM", name_proj);

                        // positionsbezeichnung
                        string offer_proj = "";
                        if (fp_project_act.lobjGet("OFFER", ref offer_proj)) configLogi.set("COFFER", offer_proj);

                        // cpart
                        if (project_act.e0 == build0.e0 && project_act.e1 == build0.e1) configLogi.set("CPART", "");
                        else
                        {
                            string name_part = "";
                            if (fp_lot0.lobjGet("NAME", ref name_part)) configLogi.set("CPART", name_part);
                        }

                        // BUILD now points at the picked build, and buildObjAttach below links the
                        // element to it under the made-unique cpos.
                        configLogi.set("BUILD", build0);

                        // positionsmap ermitteln
                        string[] obj_positions = new string[0];
                        if (project_act != null) obj_positions = Main.buildObjPositions(project_act);
                        while (obj_positions.Contains(cpos)) Main.strIncrement(ref cpos, 1);
                        configLogi.set("CPOS", cpos);

                        // Links the element to the picked build using the unique position computed
                        // just above.
                        Main.buildObjAttach(panel_act, build0, cpos);

                        DtaFilePointer.close(ref fp_project_act);
                    }

                    // The whole item is written back, so keys set only on configLogi in this
                    // branch take effect, and the defaults then show the new project, lot and
                    // position.
                    Main.cfgSet("*LOGI_ELEM*", configLogi);
                    ath_logi_elem_defaults();
                }
            }
            #endregion

            #region logikal edit
            else if (key == "logikal")
            {
                // Execution continues after Close(), so the pointers opened at the top are still
                // closed below.
                m_ret = 4;      // logi export
                Close();
            }
            #endregion


            #endregion


            # region closing streams
            // Closes the pointers opened at the start of the method in every branch; dp_obj is
            // only closed when it was opened.
            DtaFilePointer.close(ref fp_project);
            DtaFilePointer.close(ref fp_lot);
            DtaFilePointer.close(ref fp_build);
            if (is_panel_act) DtaFilePointer.close(ref dp_obj);
            #endregion
        }

        //-----------------------------------------------------------------------------
        private void ath_logi_elem_defaults()
        {
            //defaults runnning
            m_defaults_is_running = true;

            // Reloads the properties tab from "*LOGI_ELEM*", normalises COUNTRY, LABEL, X, Y and
            // NBR back into it, and draws the element; the running flag keeps control events from
            // looping back into ath_logi_elem_action.
            Object[] elevations = new object[0];

            // get cfg dataitem for logi
            DataItem configLogi = Main.cfgGet("*LOGI_ELEM*");
            if (configLogi == null) configLogi = new DataItem();


            // view
            int iview = 0;
            configLogi.get("VIEW", ref iview);

            // 3d view
            bool is3droot = false;
            configLogi.get("SOLID", ref is3droot);

            // tiefe
            double depth = 0.0;
            configLogi.get("DE", ref depth);

            //is variant
            bool is_variant = false;
            configLogi.get("IS_VAR", ref is_variant);

            // logi orig
            Ename orig = new Ename();
            // is_orig decides both whether the LogiKal button is enabled and whether dp_img gets
            // an image.
            bool is_orig = configLogi.get("ORIG", ref orig);

            // outline
            VertexArray outla = new VertexArray();
            configLogi.get("OUTL", ref outla);

            double d2mm = 1.0;
            lUnit baseUnit = Main.acadUnitGet();
            // d2mm starts at 1.0 and receives the factor that acad_unit_cv derives between
            // millimeters and the drawing's base unit; both outline extents are multiplied by it.
            Main.acad_unit_cv(ref d2mm, lUnit.kMillimeter, baseUnit);


            // width an height
            double vl_dx = Main.gVlExtmaxX(outla);
            // The maximum X and Y of the outline are used as width and height, which assumes the
            // outline starts at the origin.
            vl_dx *= d2mm;

            double vl_dy = Main.gVlExtmaxY(outla);
            vl_dy *= d2mm;


            // logi position
            string cpos = "";
            configLogi.get("CPOS", ref cpos);

            // typ und serie
            string prod = "";
            configLogi.get("PROD", ref prod);

            string sys = "";
            configLogi.get("SYS", ref sys);

            // country
            string country = "";
            configLogi.get("COUNTRY", ref country);
            // With no element country, the global "_COUNTRY" setting is used, and the result is
            // stored back below.
            if (country.Length == 0) Main.cfgGet("_COUNTRY", ref country);

            // label
            string label = "";
            configLogi.get("LABEL", ref label);

            // geom
            int geom0 = cpl.g_vl_geom(outla);


            // get orig build
            Ename build = new Ename();
            bool is_build = configLogi.get("BUILD", ref build);
            DtaFilePointer fp_build = new DtaFilePointer();
            // fp_build is opened only when BUILD exists; otherwise the default pointer from new
            // DtaFilePointer() is used further on.
            if (is_build) fp_build = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, build);

            // build to project
            Ename project = Main.buildObjProject(build);
            DtaFilePointer fp_project_act = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, project);

            // build to lot
            Ename lot = Main.buildObjLot(build);
            DtaFilePointer fp_lot = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, lot);

            string tag = "";
            // The tag string is read from the element's "TAG" entries in key-list order.
            DtaFilePointer fp_logi = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, orig);
            elevations = new object[0];
            if (fp_logi != null)
            {
                if(fp_logi.get("TAG") != null) fp_logi.get("TAG").getKeyList(ref elevations);
            }

            foreach (object it0 in elevations)
            {
                string tag0 = "";
                // Each tag is followed by a space, so tags "A" and "B" give "A B "; the trailing
                // space stays in the lookup key and in the message.
                if (fp_logi.get(new object[] { "TAG", (int)it0 }, ref tag0)) tag += tag0 + " ";
            }


            // anzahl ermittteln
            int nbr = 1;
            // The count defaults to 1 and is written back, so an element without NBR ends up
            // storing 1.
            configLogi.get("NBR", ref nbr);

            // in stock gefunden
            int stock_idx = -1;

            #region nbr in stock ermittlen
            Ename[] instock_lst0 = new Ename[0];
            object[] query0 = new object[]
                {
                    "*BUILD_MAP*",
                    project,
                    "TAG",
                    "ELEM",
                    tag
                };

            // Looks up every element registered in this project under the same tag.
            Main.cfgGet(query0, ref instock_lst0);
            // One entry or none means the tag is unique, and the warning icon and text are hidden.
            if (instock_lst0.Length > 1)
            {
                int instock_nbr = nbr;
                // The element itself is removed and every other element's NBR is added to its own
                // count; for example, own count 2 and others with 1 and 3 give a total of 6 from 2
                // other objects.
                instock_lst0 = instock_lst0.Remove(orig);
                for (int i = 0; i < instock_lst0.Length; ++i)
                {
                    DtaFilePointer fp_logi0 = DtaFilePointer.open(DtaType.MTX, DtaFilePointer.kReadWrite, instock_lst0[i]);
                    object nbr0 = 1;
                    fp_logi0.get("NBR", ref nbr0);
                    DtaFilePointer.close(ref fp_logi0);
                    instock_nbr += (int)nbr0;
                }
                pb_error.Visible = lbl_msg.Visible = true;
                // With the example above and tag "T1 ", the text reads "T1 : 2 Objekte - Anzahl
                // gesamt:6" when the fallback texts apply.
                lbl_msg.Text = tag + ": " + instock_lst0.Length.ToString() + " " + Main.getMsg("ATH_LOGI_156", "Objekte") + " - " + Main.getMsg("ATH_LOGI_157", "Anzahl gesamt") + ":" + instock_nbr.ToString();
            }
            else pb_error.Visible = lbl_msg.Visible = false;
            #endregion


            // msg
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "COUNTRY" }, country);
            // X and Y are stored after conversion by d2mm, matching the dimensions shown in
            // lbl_dim.
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "LABEL" }, label);
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "X" }, vl_dx);
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "Y" }, vl_dy);
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "NBR" }, nbr);
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "IDX" }, (stock_idx != -1 ? (object)stock_idx : null));


            // gen dialog stuff
            cb_country.selectCountry(country);

            // The label key is resolved to text for the country just selected in cb_country.
            tb_label.Text = Main.bezGet(label, country);

            // The solid flag wins over VIEW; otherwise VIEW 0 shows the inner view and any other
            // value the outer view.
            if (is3droot) lbl_view.Text = Main.getMsg("ATH_DCL_ST3D_176", "Volumenkoerper");
            else if (iview == 0) lbl_view.Text = Main.getMsg("ATH_MAT009", "Innenansicht");
            else lbl_view.Text = Main.getMsg("ATH_LOGI_024", "Aussenansicht");

            tb_position.Text = cpos;
            // Trim removes the separating space when product or system is empty.
            lbl_serie.Text = (prod + " " + sys).Trim();

            string dx = "";
            Methods.LabelFormatVal(ref dx, vl_dx, "kFloat", 1, (lFormat)getFormat());

            string dy = "";
            Methods.LabelFormatVal(ref dy, vl_dy, "kFloat", 1, (lFormat)getFormat());

            // Non-zero geometry from cpl.g_vl_geom wraps the size in parentheses: with dx "1200"
            // and dy "800" the label is "1200 x 800" for 0 and "(1200 x 800)" otherwise.
            string dd = (geom0 == 0 ? "" : "(") + dx + " x " + dy;
            dd += geom0 == 0 ? "" : ")";
            lbl_dim.Text = dd;


            // The LogiKal button, which closes the dialog for export, is only enabled when an
            // element origin exists.
            if (is_orig)
            {
                btn_logikal.Enabled = true;
            }
            else
            {
                btn_logikal.Enabled = false;
            }


            // offer label
            string offer_proj = "";
            fp_project_act.lobjGet("OFFER", ref offer_proj);

            // personincharge label
            string personincharge = "";
            // The person in charge is read from the lot, not from the project.
            Main.buildDataGet(lot, "PERSONINCHARGE", ref personincharge);
            personincharge_lbl.Text = personincharge;

            // project label
            string name_proj = "";
            fp_project_act.lobjGet("NAME", ref name_proj);
            project_lbl.Text = name_proj;

            label = "";
            fp_project_act.lobjGet("LABEL", ref label);
            // "-1" is passed to bezGet as the language argument for the project label, while the
            // lot label below uses the one-argument overload.
            project_label_lbl.Text = Main.bezGet(label, "-1");

            // lot label
            if (project != null && project.Equals(build))
            {
                // When the build is the project itself there is no separate lot, so all three lot
                // labels are hidden.
                lot_txt.Visible = false;
                lot_lbl.Visible = false;
                lot_label_lbl.Visible = false;
            }
            else
            {
                lot_txt.Visible = true;
                lot_lbl.Visible = true;
                lot_label_lbl.Visible = true;

                lot_txt.Text = Main.getMsg("ATH_LOGI_110", "Teilauftrag/Los");

                name_proj = "";
                fp_build.lobjGet("NAME", ref name_proj);
                lot_lbl.Text = name_proj;

                label = "";
                fp_build.lobjGet("LABEL", ref label);
                // Lot name and label are read from the element's own build, which in this branch
                // is the lot.
                lot_label_lbl.Text = Main.bezGet(label);
            }

            // offer label
            if (offer_proj.Length > 0)
            {
                // The offer row is shown only when the project has a non-empty OFFER; otherwise
                // both labels are hidden and cleared.
                offer_txt.Visible = true;
                offer_lbl.Visible = true;

                offer_txt.Text = Main.getMsg("ATH_LOGI_109", "Angebot");
                offer_lbl.Text = offer_proj;
            }
            else
            {
                offer_txt.Visible = false;
                offer_lbl.Visible = false;
                offer_txt.Text = "";
                offer_lbl.Text = "";
            }

            // personincharge label
            if (personincharge != "")
            {
                // An empty person in charge blanks both the caption and the value instead of
                // hiding them.
                personincharge_txt.Text = Main.getMsg("ATH_LOGI_144", "Sachbearbeiter");
                personincharge_lbl.Text = personincharge;
            }
            else
            {
                personincharge_txt.Text = "";
                personincharge_lbl.Text = "";
            }

            // tag label
            tag_lbl.Text = tag;


            // Set last among the control updates so tb_nbr shows the value just written to the
            // configuration.
            tb_nbr.setVal(nbr);


            // gen 3d-image ------------------------------------
            if (is_orig)
            {
                // The renderer receives an item built from the configuration with "MTX" set to
                // null.
                DataItem data = new DataItem(configLogi);
                data.set("MTX", null);
                image_logi(orig, data);
            }
            else
            {
                dp_img.Enabled = false;
            }


            // closing streams
            DtaFilePointer.close(ref fp_build);
            // All three pointers are closed before the flag is cleared, so handlers fired by the
            // updates above have already been ignored.
            DtaFilePointer.close(ref fp_project_act);
            DtaFilePointer.close(ref fp_lot);


            //defaults stopped
            m_defaults_is_running = false;
        }


        //-----------------------------------------------------------------------------
        private void ath_logi_elem_panel_action(string key)
        {
            #region actions
            //defaults running?
            if (m_defaults_is_running) return;

            // get cfg dataitem for logi
            DataItem data = Main.cfgGet("*LOGI_ELEM*");
            // Applies one panel-tab action to the current panel: resolves the list of panels, the
            // active panel and its assigned panel object in the same way as
            // ath_logi_elem_panel_defaults, then runs the branch for key.
            if (data == null) data = new DataItem();

            // get original logi
            Ename logi = new Ename();
            bool is_logi = data.get("ORIG", ref logi);

            // get panel list (ordered by panel nbr)
            Ename[] panel_lst = LanlaVo.LspFcn.LogiElemPanelLst(logi);

            // The active panel is the "ACT_PANEL" entry stored by the panel defaults or by a
            // previous selection.
            bool is_panel_act = false;
            Ename panel_act = new Ename();
            if (data.get("ACT_PANEL", ref panel_act)) is_panel_act = true;

            // A stored panel that is no longer in the element's list is replaced by the first
            // panel, so the list box and the stored selection stay aligned.
            if (!panel_lst.Contains(panel_act) && panel_lst != null && panel_lst.Length > 0)
            {
                panel_act = new Ename();
                panel_act = panel_lst[0];
            }
            bool is_attach_panel = false;
            bool is_obj = false;
            string tag = "";
            Ename obj = new Ename();
            if (is_panel_act)
            {
                DtaFilePointer fp_panel_act = new DtaFilePointer();
                fp_panel_act = DtaFilePointer.open(DtaType.MTX, DtaFilePointer.kReadWrite, panel_act);
                // NAME read as a string marks a panel assigned by dictionary tag; NAME read as an
                // object handle marks a panel assigned by object, and each read sets its own flag.
                if (fp_panel_act.lobjGet("NAME", ref tag)) is_attach_panel = true;
                if (fp_panel_act.get("NAME", ref obj)) is_obj = true;
                DtaFilePointer.close(ref fp_panel_act);
            }


            Ename panel = new Ename();
            // An object handle takes precedence; a tag is used only when it exists in the
            // "ATH_PANEL" dictionary, otherwise panel stays empty.
            if (is_obj) panel = obj;
            else
            {
                if (is_attach_panel && Main.dictDir("ATH_PANEL").Contains(tag))
                    panel = Main.dictObj(new string[] { "ATH_PANEL", tag });
            }
            #endregion

            #region key
            if (key == "img")
            {
                #region" img
                // Converts the stored click pixel into a model point and picks the panel whose
                // centroid is nearest to it.
                Point3d px = dp_img.GetPoint(m_clickedPoint);
                Ename panel_near = ath_logi_elem_panel_search(panel_lst, px);

                // Only a different panel is stored and redrawn, so clicking the active panel again
                // does nothing.
                if (!panel_act.Equals(panel_near))
                {
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "ACT_PANEL" }, panel_near);
                    ath_logi_elem_panel_defaults();
                }
                #endregion
            }
            #region" list
            else if (key == "panel_lst")
            {
                // The list box items are built in the same order as panel_lst, so the selected
                // index addresses the same panel.
                int idx = lb_panel_lst.SelectedIndex;
                Ename panel_near = panel_lst[idx];

                if (!panel_act.Equals(panel_near))
                {
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "ACT_PANEL" }, panel_near);
                    ath_logi_elem_panel_defaults();
                }
            }
            #endregion
            else if (key == "is_attach")
            {
                // Unchecking detaches the panel: the assignment keys are removed from the MTX data
                // and the text saved in OLD_TXT is restored.
                if (!chk_is_attach.Checked)
                {
                    DtaFilePointer fp_panel_act = DtaFilePointer.open(DtaType.lO, DtaFilePointer.kReadWrite, panel_act);
                    DtaFilePointer fp_obj_act = DtaFilePointer.open(DtaType.MTX, DtaFilePointer.kReadWrite, panel_act);

                    foreach (string key0 in new string[] { "NAME", "ORDER", "PROD", "SYS", "LABEL" })
                    {
                        // Setting each key to null clears NAME, ORDER, PROD, SYS and LABEL from
                        // the panel's MTX data.
                        fp_obj_act.set(key0, null);
                    }

                    #region sync
                    Main.objUpd(panel_act);

                    string[] txt0 = new string[0];
                    // TXT is restored only when an OLD_TXT copy exists.
                    if (fp_panel_act.lobjGet("OLD_TXT", ref txt0)) fp_panel_act.set("TXT", txt0);
                    #endregion

                    DtaFilePointer.close(ref fp_panel_act);
                    DtaFilePointer.close(ref fp_obj_act);
                }
                else
                {
                    #region select
                    Ename panel_sel = new Ename();
                    // Checking opens a panel picker with no preselection; cancelling leaves the
                    // data unchanged, and the defaults call below resets the checkbox.
                    panel_sel = LanlaVo.LspDlg.ObjSelect("PANEL", null, Handle.ToInt32());
                    #endregion

                    if (panel_sel != null)
                    {
                        DtaFilePointer fp_panel_act = DtaFilePointer.open(DtaType.lO, DtaFilePointer.kReadWrite, panel_act);
                        DtaFilePointer fp_obj_act = DtaFilePointer.open(DtaType.MTX, DtaFilePointer.kReadWrite, panel_act);


                        #region copy
                        string[] txt_old = new string[0];
                        string[] txt_act = new string[0];
                        DataItem panel_gen = new DataItem();
                        // The original TXT is saved to OLD_TXT only the first time, so later
                        // reassignments keep the text from before any panel was attached.
                        if (!fp_panel_act.lobjGet("OLD_TXT", ref txt_old))
                        {
                            if (fp_panel_act.lobjGet("TXT", ref txt_act))
                                fp_panel_act.set("OLD_TXT", txt_act);
                        }
                        double panel_ox = 0;
                        // The panel's VT value is kept and passed into the new panel data so
                        // reassigning does not reset it.
                        fp_obj_act.lobjGet("VT", ref panel_ox);
                        fp_obj_act.set("NAME", panel_sel);
                        panel_gen = Main.panelGen(panel_sel);
                        panel_gen.set("NAME", panel_sel);
                        panel_gen.set("INSUNIT", (int)lUnit.kMillimeter);
                        panel_gen.set("VT", panel_ox);

                        txt_act = new string[0];
                        Main.objTxtGen(ref txt_act, panel_gen);
                        // The generated panel data is written into the MTX data with key null, and
                        // the text generated from it replaces TXT.
                        fp_obj_act.set(null, panel_gen);
                        fp_panel_act.set("TXT", txt_act);
                        #endregion

                        #region sync
                        // objUpd runs after the data and the text are written.
                        Main.objUpd(panel_act);
                        #endregion

                        DtaFilePointer.close(ref fp_panel_act);
                        DtaFilePointer.close(ref fp_obj_act);
                    }
                }
                // Refreshing rereads the stored state, so the checkbox shows what was actually
                // saved, including after a cancelled pick.
                ath_logi_elem_panel_defaults();
            }
            else if (key == "edit")
            {
                #region select
                Ename panel_sel = new Ename();
                // Unlike attaching, editing preselects the current panel in the picker; the copy
                // steps that follow match the attach branch.
                panel_sel = LanlaVo.LspDlg.ObjSelect("PANEL", panel, Handle.ToInt32());
                #endregion

                if (panel_sel != null)
                {
                    DtaFilePointer fp_panel_act = DtaFilePointer.open(DtaType.lO, DtaFilePointer.kReadWrite, panel_act);
                    DtaFilePointer fp_obj_act = DtaFilePointer.open(DtaType.MTX, DtaFilePointer.kReadWrite, panel_act);


                    #region copy
                    string[] txt_old = new string[0];
                    string[] txt_act = new string[0];
                    DataItem panel_gen = new DataItem();
                    if (!fp_panel_act.lobjGet("OLD_TXT", ref txt_old))
                    {
                        if (fp_panel_act.lobjGet("TXT", ref txt_act))
                            fp_panel_act.set("OLD_TXT", txt_act);
                    }
                    double panel_ox = 0;
                    fp_obj_act.lobjGet("VT", ref panel_ox);
                    fp_obj_act.set("NAME", panel_sel);
                    panel_gen = Main.panelGen(panel_sel);
                    panel_gen.set("NAME", panel_sel);
                    panel_gen.set("INSUNIT", (int)lUnit.kMillimeter);
                    panel_gen.set("VT", panel_ox);

                    txt_act = new string[0];
                    Main.objTxtGen(ref txt_act, panel_gen);
                    fp_obj_act.set(null, panel_gen);
                    fp_panel_act.set("TXT", txt_act);
                    #endregion

                    #region sync
                    Main.objUpd(panel_act);
                    #endregion

                    DtaFilePointer.close(ref fp_panel_act);
                    DtaFilePointer.close(ref fp_obj_act);
                }
                // Refreshes the list, checkbox, panel image and element image after the edit or a
                // cancelled pick.
                ath_logi_elem_panel_defaults();
            }
            #endregion
        }

        //-----------------------------------------------------------------------------
        private void ath_logi_elem_panel_defaults()
        {
            //defaults runnning
            m_defaults_is_running = true;
            #region get data and panels

            // get cfg dataitem for logi
            DataItem data = Main.cfgGet("*LOGI_ELEM*");
            // Rebuilds the panel tab from "*LOGI_ELEM*": resolves the active panel, stores it
            // back, fills the list, and draws the panel and the element images.
            if (data == null) data = new DataItem();

            // logi orig
            Ename logi = new Ename();
            bool is_logi = data.get("ORIG", ref logi);


            // get panel list (ordered by panel nbr)
            Ename[] panel_lst = LanlaVo.LspFcn.LogiElemPanelLst(logi);

            bool is_panel_act = false;
            Ename panel_act = new Ename();
            if (data.get("ACT_PANEL", ref panel_act)) is_panel_act = true;

            if (!panel_lst.Contains(panel_act) && panel_lst != null && panel_lst.Length > 0)
            {
                panel_act = new Ename();
                panel_act = panel_lst[0];
                // Unlike the action method, the fallback to the first panel counts as an active
                // panel here, so the list and the checkbox become enabled.
                is_panel_act = true;
            }
            bool is_attach_panel = false;
            bool is_obj = false;
            string tag = "";
            Ename obj = new Ename();
            if (is_panel_act)
            {
                DtaFilePointer fp_panel_act = DtaFilePointer.open(DtaType.MTX, DtaFilePointer.kReadWrite, panel_act);
                if (fp_panel_act.lobjGet("NAME", ref tag)) is_attach_panel = true;
                if (fp_panel_act.get("NAME", ref obj)) is_obj = true;
                DtaFilePointer.close(ref fp_panel_act);
            }
            Ename panel = new Ename();
            if (is_obj) panel = obj;
            else
            {
                if (is_attach_panel && Main.dictDir("ATH_PANEL").Contains(tag))
                    panel = Main.dictObj(new string[] { "ATH_PANEL", tag });
            }


            #region update data
            // The resolved panel is written back so later actions and the next refresh start from
            // it.
            data.set("ACT_PANEL", panel_act);
            Main.cfgSet(new object[] { "*LOGI_ELEM*", "ACT_PANEL" }, panel_act);
            #endregion
            #endregion



            #region gen panel list
            // One list entry is added per panel, in panel_lst order, which
            // ath_logi_elem_panel_action relies on for index lookups.
            lb_panel_lst.Items.Clear();
            int idx = -1;
            if (panel_lst != null && panel_lst.Length > 0)
            {
                for (int i = 0; i < panel_lst.Length; ++i)
                {
                    DtaFilePointer fp_panel_act = new DtaFilePointer();
                    fp_panel_act = DtaFilePointer.open(DtaType.lO, DtaFilePointer.kReadWrite, panel_lst[i]);
                    string[] txt = new string[0];
                    fp_panel_act.get("TXT", ref txt);
                    DtaFilePointer.close(ref fp_panel_act);

                    // A panel with no text is shown as "*"; otherwise its text lines are
                    // normalised and joined with spaces.
                    txt = (txt.Length > 0 ? Main.ldrTxtNrm(txt) : new string[] { "*" });
                    string item = cpl.lst_key(txt, " ");
                    lb_panel_lst.Items.Add(item);

                    // Remembers the row of the active panel so it can be selected after the loop.
                    if (panel_act.Equals(panel_lst[i])) idx = i;
                }
            }
            if (is_panel_act)
            {
                lb_panel_lst.Enabled = true;
                // Setting SelectedIndex fires lb_panel_lst_SelectedIndexChanged, which the running
                // flag ignores.
                if (idx != -1 && (idx < panel_lst.Length)) lb_panel_lst.SelectedIndex = idx;
            }
            else
            {
                lb_panel_lst.Enabled = false;
            }
            // Gives the list box the focus.
            lb_panel_lst.Select();
            #endregion

            #region sync with drawing
            // The checkbox shows whether the panel has any assignment, by tag or by object, and is
            // enabled only when there is an active panel.
            chk_is_attach.Checked = (is_attach_panel || is_obj ? true : false);
            chk_is_attach.Enabled = (is_panel_act ? true : false);
            #endregion

            #region gen panel image
            // The panel preview and the edit button appear only for assigned panels.
            if (is_attach_panel || is_obj)
            {
                dp_panel_img.Visible = true;
                DtaFilePointer fp_obj = new DtaFilePointer();
                fp_obj = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, panel);

                dp_panel_img.gdx().clear();
                dp_panel_img.gdx().AddDisplayList(
                    Main.gdx_image_panel(fp_obj, null));
                DtaFilePointer.close(ref fp_obj);

                dp_panel_img.zoomExtents();
                btn_edit.Enabled = true;
            }
            else
            {
                dp_panel_img.Visible = false;
                btn_edit.Enabled = false;
            }
            #endregion


            #region gen 3d-image
            if (is_logi)
            {
                // The element image is redrawn on every panel refresh from the config item with
                // "MTX" set to null.
                DataItem dataCopy = new DataItem(data);
                dataCopy.set("MTX", null);
                image_logi(logi, dataCopy);
            }
            else
            {
                dp_img.Enabled = false;
            }
            #endregion


            //defaults stopped
            m_defaults_is_running = false;
        }


        //-----------------------------------------------------------------------------
        private void ath_logi_elem_admin_action(string key)
        {
            #region actions
            // skip if in defaults mode
            if (m_defaults_is_running) return;

            // get data
            DataItem data = Main.cfgGet(new object[] { "*LOGI_ELEM*" });
            #endregion


            #region key
            // Ends the dialog with m_ret 2; the other buttons keep it open and refresh the admin
            // tab.
            if (key == "object")
            {
                #region object
                m_ret = 2;
                Close();
                #endregion
            }
            else if (key == "preset")
            {
                #region preset
                // Saves the current configuration as the element preset, then refreshes so the
                // remove button becomes enabled.
                ath_logi_elem_preset(data);
                ath_logi_elem_admin_defaults();
                #endregion
            }
            else if (key == "preset_rem")
            {
                #region preset_rem
                ath_logi_elem_preset_rem();
                ath_logi_elem_admin_defaults();
                #endregion
            }
            #endregion
        }
        //-----------------------------------------------------------------------------
        private void ath_logi_elem_admin_defaults()
        {
            //defaults runnning
            m_defaults_is_running = true;

            // get data
            DataItem data = Main.cfgGet("*LOGI_ELEM*");
            // Draws the element and enables "Vorgabe entfernen" only when a session preset exists.
            if (data == null) data = new DataItem();


            // logi orig
            Ename logi = new Ename();
            bool is_logi = data.get("ORIG", ref logi);


            #region gen image
            if (is_logi)
            {
                DataItem dataCopy = new DataItem(data);
                dataCopy.set("MTX", null);
                image_logi(logi, dataCopy);
            }
            else
            {
                dp_img.Enabled = false;
            }
            #endregion



            #region btn_preset_rem
            // get preset
            DataItem data0 = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*LOGI_ELEM*" });

            Object[] keys = new object[0];
            if (data0 != null) data0.getKeyList(ref keys);
            // Any key stored under "*ATH_OBJ_PROP*"/"*LOGI_ELEM*" counts as a preset.
            btn_preset_rem.Enabled = (keys.Length > 0 ? true : false);
            #endregion


            //defaults stopped
            m_defaults_is_running = false;
        }


        // 3d-image
        private void image_logi(Cpl_Net.Ename e, Cpl_Net.DataItem parm)
        {
            // Clears the old display list before adding the new one, then zooms to fit; it also
            // re-enables dp_img after a ClearImage.
            dp_img.gdx().clear();
            dp_img.Enabled = true;
            dp_img.gdx().AddDisplayList(Main.gdx_image_logi(e, parm));
            dp_img.zoomExtents();
        }


        /// <summary>
        /// Lets the settings control redraw the shared element image with its own parameters.
        /// </summary>
        private void athLogiElemSettingCtrl1_UpdateImage(object sender, Ename e, DataItem parm)
        {
            image_logi(e, parm);
        }

        /// <summary>
        /// Disables the image rather than clearing its display list.
        /// </summary>
        private void athLogiElemSettingCtrl1_ClearImage(object sender, EventArgs e)
        {
            dp_img.Enabled = false;
        }

        private Ename ath_logi_elem_panel_search(Ename[] panel_lst, Point3d px)
        {
            // Computes one centre per panel, finds the centre nearest to px, and maps it back to
            // its panel.
            System.Collections.ArrayList map = new System.Collections.ArrayList();
            foreach (Ename it in panel_lst)
            {
                Point3d center = new Point3d();
                VertexArray outline = Main.gEVl(it);
                // A panel without an outline, or whose statics fail, keeps the default Point3d as
                // its centre and still takes part in the search.
                if (outline.len() > 0)
                {
                    // The outline is turned into points with the 0.01 argument before its statics
                    // are computed; the centre comes from stx.ps.
                    Point3dArray pl = outline.pts(true, 0.01);
                    Statics stx = new Statics();
                    if (Main.gPlStatics(pl, ref stx)) center = new Point3d(stx.ps);
                }
                map.Add(new object[] { it, center});
            }
            
            Point3dArray panel_centers = new Point3dArray();
            for (int i = 0; i < map.Count; ++i) panel_centers.append((Point3d)((object[])map[i])[1]);
            // gNearP1 returns one of the collected centres, which is matched back to its panel by
            // equality below.
            Point3d near = Main.gNearP1(px, panel_centers);

            Ename res = null;
            for (int i = 0; i < map.Count; ++i)
            {
                // If several panels share the nearest centre, the last one in the list wins; with
                // no match the result stays null.
                if (near.Equals((Point3d)((object[])map[i])[1]))
                {
                    res = new Ename();
                    res = (Ename)((object[])map[i])[0];
                }
            }
            return res;
        }
        //-----------------------------------------------------------------------------
        private int ath_logi_elem_preset(DataItem gen)
        {
            #region actions
            // Without configuration data nothing is saved and 0 is returned.
            if (gen == null) return 0;

            string ath = "ATH";
            string key = "*LOGI_ELEM*";
            DataItem data = new DataItem();
            data.set("TYPE", "ELEM");
            // The group name for element type "ELEM" heads the confirmation message.
            string group_bez = Main.objGrpBez(data, "-1");

            // get pathatname
            string pathatname = "";

            // try override/product directory
            Main.cpl_file_find("ath_obj_prop.dex", ref pathatname);

            // use fallback ath data from registry
            if (pathatname.Length == 0) pathatname = Main.regRead(ath, "DataLocal") + "ath_obj_prop.dex";

            // read file in gen
            DataItem gen0 = new DataItem();
            // The preset file is looked up first through cpl_file_find, then in the "DataLocal"
            // registry folder; it is only read when a path was found.
            if (pathatname.Length > 0) gen0 = Main.d_bread(null, pathatname);
            #endregion


            #region preset /remove list
            // The session preset is cleared first, so keys missing from gen do not survive from an
            // older preset.
            Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key }, null);
            
            // transfer string keys to session
            foreach (string key0 in new string[] { "TYPE", "PART_FRAME", "PART_SASH", "PART_SYMBOL" })
            {
                string info0 = "";
                // Only keys that exist in gen are copied; the string keys here, the integer keys
                // and DE below follow the same rule.
                if (gen.get(key0, ref info0)) Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, key0 }, info0);
            }

            // transfer int keys to session
            foreach (string key0 in new string[] { "VIEW", "TXTGEN", "IS_LAY", "SYMBOL", "IS_VAR" })
            {
                int info0 = 0;
                if (gen.get(key0, ref info0)) Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, key0 }, info0);
            }

            // transfer dimension double keys to session
            double info1 = 0;
            if (gen.get("DE", ref info1)) Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, "DE" }, info1);
            #endregion


            #region transfer Lstksammlung to gen
            double[] info2 = new double[0];
            if (gen.get("TXTSEQU", ref info2)) Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, "TXTSEQU" }, info2);

            double[] info3 = new double[0];
            if (gen.get("TXTLINE", ref info3)) Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, "TXTLINE" }, info3);

            DataItem data0 = null;
            data0 = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", key });
            // The session preset just built is read back and stored in the file data under
            // "*LOGI_ELEM*".
            if (gen0 != null) gen0.set(key, data0);
            #endregion

            #region transfer gen to product data
            // The whole file item is written back, including the other presets read from it.
            Main.d_bwrite(null, pathatname, gen0);
            #endregion


            #region return
            string msg = group_bez + "\n";
            msg += Main.getMsg("ATH_LOGI_036", "Einstellungen gespeichert");
            // The message box is informational; its result is not used.
            DialogResult dialogResult = MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);


            // The return value comes from the form's own DialogResult, not from the message box.
            return this.DialogResult == DialogResult.OK ? 1 : 0;
            #endregion
        }

        //-----------------------------------------------------------------------------
        private int ath_logi_elem_preset_rem()
        {
            #region actions
            // Finds and reads the same preset file as ath_logi_elem_preset, then removes the
            // element entry from the session and from the file.
            string ath = "ATH";
            string key = "*LOGI_ELEM*";
            DataItem data = new DataItem();
            data.set("TYPE", "ELEM");
            string group_bez = Main.objGrpBez(data, "-1");

            // get pathatname
            string pathatname = "";

            // try override/product directory
            Main.cpl_file_find("ath_obj_prop.dex", ref pathatname);
            // use fallback ath data from registry
            if (pathatname.Length == 0) pathatname = Main.regRead(ath, "DataLocal") + "ath_obj_prop.dex";

            // read file in gen
            DataItem gen = new DataItem();
            if (pathatname.Length > 0) gen = Main.d_bread(null, pathatname);
            #endregion


            #region remove session
            Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key }, null);
            // Setting the key to null removes only the "*LOGI_ELEM*" entry; the other presets in
            // the file are written back unchanged.
            if (gen != null) gen.set(key, null);
            #endregion

            #region transfer gen to product data
            // Writes to the path found above, which is the registry fallback when the file search
            // finds nothing.
            Main.d_bwrite(null, pathatname, gen);
            #endregion


            #region return
            string msg = group_bez + "\n";
            msg += Main.getMsg("ATH_LOGI_111", "Vorgaben entfernt");
            DialogResult dialogResult = MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);


            return this.DialogResult == DialogResult.OK ? 1 : 0;
            #endregion
        }


        /// <summary>
        /// Builds a map from elevation number to position name for the given object; the "position"
        /// action uses it to keep element positions unique.
        /// </summary>
        public static CplMap_Unsorted<int, String> ath_logi_object_positions(DtaFilePointer fp_obj)
        {
            #region build positions
            CplMap_Unsorted<int, String> map = new CplMap_Unsorted<int, String>();

            // build fp
            DataItem datObj = null;
            DataKey datKeyObj = new DataKey();
            datKeyObj.set("ELEVATION");
            if (fp_obj != null) datObj = fp_obj.get(datKeyObj);
            Object[] nKeyObj = new Object[0];
            if (datObj != null) datObj.getKeyList(ref nKeyObj);
            nKeyObj = nKeyObj.Remove("");
            for (int i = 0; i < nKeyObj.Length; ++i)
            {
                string pos = "";
                // Elevations without a NAME are left out, so they never block a name; keys are
                // cast to int after the empty key is removed.
                if (fp_obj.lobjGet(new Object[] { "ELEVATION", (int)nKeyObj[i], "NAME" }, ref pos))
                    map.Add((int)nKeyObj[i], pos);
            }

            return map;
            #endregion
        }
        #endregion
    }
}
