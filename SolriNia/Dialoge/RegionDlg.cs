/*
 * Edits a material contour (REGION) whose settings all live in the AttributeMgr _regionData;
 * handlers write attributes there and then rebuild the controls from it. defaults0 refreshes the
 * shared parts (view buttons, display options, messages, preview image) and is followed by
 * propDefaults, advDefaults or adminDefaults according to the MODE attribute, which
 * TabCtrl_SelectedIndexChanged keeps in step with the selected tab. The refresh methods set
 * m_defaults_is_running while they assign control values, and most handlers return at once while
 * it is set, so those assignments do not write back. REG holds one entry per contour key with MOV,
 * SCAL, ROT and GEN values, and BT names the selected key. Several buttons end the dialog by
 * setting m_ret and calling Close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class RegionDlg : CplForm
    {
        /// <summary>
        /// DlgInit fills this from VIEW, replacing any value outside the seven known view codes
        /// with 0. defaults0 compares the current VIEW against it, but only when an ORIG object
        /// exists.
        /// </summary>
        int _origView;  // reject the ORIG if view differs !

        #region initialize

        /// <summary>
        /// Only builds the designer controls and marks the form initialized; everything that
        /// depends on _regionData is done in DlgInit.
        /// </summary>
        public RegionDlg()
        {
            InitializeComponent();

            m_isInitialized = true;
        }
        #endregion

        #region virtual method implementations: DlgInit
        /// <summary>
        /// Sets the caption, help topic and resource maps, then configures the numeric boxes. It
        /// validates VIEW, marks the original view's button when an ORIG object exists, and finally
        /// opens the tab stored in MODE and runs that tab's refresh.
        /// </summary>
        public override void DlgInit()
        {
            // FORM-DATA
            setFormText("ATH_HLBZ_061", "Materialkontur");
            m_helpTopic = "ath_region";
            m_bez = "REGION";
            // FORM-OBJECTS
            setRscMAP();
            setTooltipMAP();
            setHelpMAP();

            // EDITABLES
            cplEditProp prop = new cplEditProp();
            // dxTb and dyTb get float editing with two decimals. The same prop object is then
            // switched to angle type for rotTb. advDefaults later gives dyTb a type again,
            // depending on polar mode.
            prop.format = (lFormat)getFormat();
            prop.type = cplTextBox.type.kFloat;
            prop.prec = 2;
            prop.flag = 65;
            dxTb.setEditFlags(prop);
            dyTb.setEditFlags(prop);
            prop.type = cplTextBox.type.kAngle;
            prop.flag = 1;
            prop.prec = 2;
            rotTb.setEditFlags(prop);

            // PICKDATA - ATT/VAL
            _regionData.att_get("VIEW", ref _origView);
            // The only view codes the dialog has buttons for. Any other stored value is replaced
            // by the first entry, so VIEW 5 becomes 0 and is written back.
            int[] all_has = { 0, 1, 2, 3, 32, 33, 34 };

            if (Array.IndexOf(all_has, _origView) == -1)
            {
                _origView = all_has[0];
                _regionData.att_set("VIEW", _origView);
            }

            Ename _orig = new Ename();
            _regionData.att_get("ORIG", ref _orig);
            // An ORIG reference marks an existing object; this decides both the button marking
            // below and, in defaults0, whether OK and the insert buttons depend on the view.
            Boolean existing = !Ename.isNullOrEmpty(_orig);

            if (existing)
            {
                // Only the button of the ORIG's own view gets the alternate image, so the user can
                // see which view the object was created in.
                if (_origView == 1) view1Btn.Image = SolriNia.Properties.Resources.top_g_2d;
                else if (_origView == 33) view33Btn.Image = SolriNia.Properties.Resources.bottom_g_2d;
                else if (_origView == 0) view0Btn.Image = SolriNia.Properties.Resources.left_g_2d;
                else if (_origView == 32) view32Btn.Image = SolriNia.Properties.Resources.right_g_2d;
                else if (_origView == 2) view2Btn.Image = SolriNia.Properties.Resources.front_g_2d;
                else if (_origView == 34) view34Btn.Image = SolriNia.Properties.Resources.back_g_2d;
                else if (_origView == 3) view3Btn.Image = SolriNia.Properties.Resources.iso_sw_g_3d;
            }


            string _mode = "";
            _regionData.att_get("MODE", ref _mode);

            // An empty MODE is treated like PROP. Each branch selects the tab first, then runs
            // defaults0 for the shared controls and the tab's own refresh after it.
            if (_mode == "PROP" || _mode == "")
            {
                TabCtrl.SelectedTab = propTab;
                defaults0();
                propDefaults();
            }
            else if (_mode == "ADV")
            {
                TabCtrl.SelectedTab = advTab;
                defaults0();
                advDefaults();
            }
            else if (_mode == "ADMIN")
            {
                TabCtrl.SelectedTab = adminTab;
                defaults0();
                adminDefaults();
            }
        }

        /// <summary>
        /// Each entry pairs a control name with a message key and a fallback text. upd("RSC",
        /// Controls) then applies the whole list to the form's controls, so an entry added after
        /// that call is not applied.
        /// </summary>
        private void setRscMAP()
        {

            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_HLBZ_122", "Darstellung"));
            RSC_MAP.Add(new CtrlResourceItem(cenChk.Name, "ATH_DCL_HLBZ_065", "Mittelachsen"));
            RSC_MAP.Add(new CtrlResourceItem(hidChk.Name, "ATH_DCL_0000_026", "Verdeckte Linien"));
            RSC_MAP.Add(new CtrlResourceItem(auxChk.Name, "ATH_MAT_090", "Lichtkanten"));
            RSC_MAP.Add(new CtrlResourceItem(kRadio.Name, "ATH_DCL_HLBZ_042", "Kontur"));
            RSC_MAP.Add(new CtrlResourceItem(fRadio.Name, "ATH_DCL_HLBZ_063", "Gefüllt"));
            RSC_MAP.Add(new CtrlResourceItem(sRadio.Name, "ATH_DCL_HLBZ_220", "Schraffiert"));
            RSC_MAP.Add(new CtrlResourceItem(objInsBtn.Name, "ATH_HLBZ_022\\ >", "Objekt >"));
            RSC_MAP.Add(new CtrlResourceItem(newBtn.Name, "ATH_CS_REGION_001", "Neu"));
           

            // btn_OK and btn_Cancel are not declared in the designer part; they come from the base
            // form and are localized here like the other controls.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(propTab.Name, "ATH_DCL_HLBZ_134", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(bezLbl.Name, "ATH_DCL_BLCH_110", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(matEditBtn.Name, "ATH_DCL_HLBZ_002\\...", "Material ..."));
            RSC_MAP.Add(new CtrlResourceItem(orderEditBtn.Name, "ATH_DCL_BLCH_088\\...", "Artikel ..."));
            RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_OBJ_154", "Breite"));
            RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_OBJ_155", "Höhe"));
            RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_DCL_DAEM_025", "Fläche"));
            RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_OBJ_156", "Umfang"));

            RSC_MAP.Add(new CtrlResourceItem(advTab.Name, "ATH_DCL_HLBZ_222", "Erweitert"));
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_BLCH_114", "Konturen"));
            RSC_MAP.Add(new CtrlResourceItem(groupBox1.Name, "ATH_DCL_ST3D_407", "Position"));
            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_ST3D_048", "Verschiebung"));
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_DCL_ST3D_051", "Drehung"));
            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_DCL_ST3D_052", "Spiegelung")); RSC_MAP.Add(new CtrlResourceItem(mirxChk.Name, "ATH_DCL_ST3D_049", "X"));
            RSC_MAP.Add(new CtrlResourceItem(miryChk.Name, "ATH_DCL_ST3D_050", "Y"));

            RSC_MAP.Add(new CtrlResourceItem(adminTab.Name, "ATH_DCL_BGR_073", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_PIPE_012", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(nLbl.Name, "ATH_DCL_BLCH_158", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(fLbl.Name, "ATH_PIPE_013", "Ordner"));
            RSC_MAP.Add(new CtrlResourceItem(lLbl.Name, "ATH_DCL_BGR_007", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(oLbl.Name, "ATH_DCL_BGR_008", "Artikel"));
            RSC_MAP.Add(new CtrlResourceItem(restoreBtn.Name, "ATH_DCL_BGR_003", "Holen"));
            RSC_MAP.Add(new CtrlResourceItem(saveBtn.Name, "ATH_DCL_BGR_004", "Speichern"));
            RSC_MAP.Add(new CtrlResourceItem(objectBtn.Name, "ATH_PIPE_010\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(presetBtn.Name, "ATH_PIPE_011", "Als Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(presetRemBtn.Name, "ATH_PIPE_307", "Vorgabe entfernen"));
            RSC_MAP.Add(new CtrlResourceItem(resetBtn.Name, "ATH_DCL_BLCH_156", "Reset"));

            upd("RSC", Controls);
        }

        /// <summary>
        /// The tooltips tie the view codes to their buttons: 1 top, 33 bottom, 0 left, 32 right, 2
        /// front, 34 back, 3 solid. The same codes appear in VIEW throughout the dialog.
        /// </summary>
        private void setTooltipMAP()
        {
            TT_MAP.Add(new CtrlResourceItem(view1Btn.Name, "ATH_MFC_VIEW_001", "2D Draufsicht"));
            TT_MAP.Add(new CtrlResourceItem(view33Btn.Name, "ATH_MFC_VIEW_002", "2D Untersicht"));
            TT_MAP.Add(new CtrlResourceItem(view0Btn.Name, "ATH_MFC_VIEW_003", "2D Seitenansicht von links"));
            TT_MAP.Add(new CtrlResourceItem(view32Btn.Name, "ATH_MFC_VIEW_004", "2D Seitenansicht von rechts"));
            TT_MAP.Add(new CtrlResourceItem(view2Btn.Name, "ATH_MFC_VIEW_005", "2D Vorderansicht"));
            TT_MAP.Add(new CtrlResourceItem(view34Btn.Name, "ATH_MFC_VIEW_006", "2D Rückansicht"));
            TT_MAP.Add(new CtrlResourceItem(view3Btn.Name, "ATH_MFC_VIEW_007", "3D Volumenkörper"));
            upd("TT", Controls);
        }

        /// <summary>
        /// Help texts for the three base-form buttons, keyed by control name like the other maps.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));

        }
        #endregion


        #region dialog events- & defaults methods

        #region general

        #region contextMenuStrip1.Opening
        /// <summary>
        /// Sets the menu texts each time the menu opens, so they follow the current message set
        /// without being part of RSC_MAP.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            addContextMenu.Text = Main.getMsg("ATH_DCL_ST3D_082", "Hinzu");
            remContextMenu.Text = Main.getMsg("ATH_DCL_0000_044", "Entf");
        }
        #endregion


        #region viewBtn.Click
        /// <summary>
        /// Stores view code 1 and redraws. advDefaults also runs when the advanced tab is active,
        /// because it enables the position controls only for view 0 and must see the new view.
        /// </summary>
        private void view1Btn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _regionData.att_set("VIEW", 1);

            defaults0();
            string _mode = "";
            _regionData.att_get("MODE", ref _mode);

            if (_mode == "ADV")
                advDefaults();
        }

        /// <summary>
        /// Same as view1Btn_Click with view code 33.
        /// </summary>
        private void view33Btn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _regionData.att_set("VIEW", 33);

            defaults0();
            string _mode = "";
            _regionData.att_get("MODE", ref _mode);

            if (_mode == "ADV")
                advDefaults();
        }

        /// <summary>
        /// Same as view1Btn_Click with view code 0, the only view in which advDefaults enables the
        /// position controls.
        /// </summary>
        private void view0Btn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _regionData.att_set("VIEW", 0);

            defaults0();
            string _mode = "";
            _regionData.att_get("MODE", ref _mode);

            if (_mode == "ADV")
                advDefaults();
        }

        /// <summary>
        /// Same as view1Btn_Click with view code 32.
        /// </summary>
        private void view32Btn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _regionData.att_set("VIEW", 32);

            defaults0();
            string _mode = "";
            _regionData.att_get("MODE", ref _mode);

            if (_mode == "ADV")
                advDefaults();
        }

        /// <summary>
        /// Same as view1Btn_Click with view code 2.
        /// </summary>
        private void view2Btn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _regionData.att_set("VIEW", 2);

            defaults0();
            string _mode = "";
            _regionData.att_get("MODE", ref _mode);

            if (_mode == "ADV")
                advDefaults();
        }

        /// <summary>
        /// Same as view1Btn_Click with view code 34.
        /// </summary>
        private void view34Btn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _regionData.att_set("VIEW", 34);

            defaults0();
            string _mode = "";
            _regionData.att_get("MODE", ref _mode);

            if (_mode == "ADV")
                advDefaults();
        }

        /// <summary>
        /// Same as view1Btn_Click with view code 3.
        /// </summary>
        private void view3Btn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _regionData.att_set("VIEW", 3);

            defaults0();
            string _mode = "";
            _regionData.att_get("MODE", ref _mode);

            if (_mode == "ADV")
                advDefaults();
        }
        #endregion

        #region layerBtn.Click
        /// <summary>
        /// openDlg edits the layer settings for REGION. The shared controls are redrawn only when
        /// it reports a change.
        /// </summary>
        private void layerBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // LAYER
            if (layerBtn.openDlg("REGION"))
                defaults0();
        }
        #endregion

        #region hatchBtn.Click
        /// <summary>
        /// Same pattern for the hatch settings: redraw only when openDlg returns true.
        /// </summary>
        private void hatchBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // HATCH
            if (hatchBtn.openDlg("REGION"))
                defaults0();
        }
        #endregion

        #region txtgenBtn.Click
        /// <summary>
        /// Same pattern for the label settings.
        /// </summary>
        private void txtgenBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // LABEL
            if (txtgenBtn.openDlg("REGION"))
                defaults0();
        }
        #endregion

        #region cenChk.CheckedChanged
        /// <summary>
        /// Bit 0x1 of AXIS drives cenChk directly; checked means set.
        /// </summary>
        private void cenChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            int axis = 0;
            _regionData.att_get("AXIS", ref axis);
            // Flips bit 0x1. For example, AXIS 5 (bits 0x1 and 0x4 set) becomes 4, and AXIS 4
            // becomes 5. The subtraction is safe only because the bit was just tested as set.
            int val = ((0x1 & axis) == 0x1 ? axis - 1 : (0x1 | axis));
            _regionData.att_set("AXIS", val);

            defaults0();
        }
        #endregion

        #region hidChk.CheckedChanged
        /// <summary>
        /// Bit 0x4 is inverted: defaults0 shows hidChk as checked when the bit is clear.
        /// </summary>
        private void hidChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            int axis = 0;
            _regionData.att_get("AXIS", ref axis);
            // Flips bit 0x4. For example, AXIS 1 becomes 5, which unchecks hidChk on the next
            // refresh, and AXIS 5 becomes 1, which checks it.
            int val = ((0x4 & axis) == 0x0 ? (0x4 | axis) : axis - 0x4);
            _regionData.att_set("AXIS", val);

            defaults0();
        }
        #endregion

        #region auxChk.CheckedChanged
        /// <summary>
        /// Bit 0x10 is inverted like 0x4: auxChk is checked when the bit is clear.
        /// </summary>
        private void auxChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            int axis = 0;
            _regionData.att_get("AXIS", ref axis);
            // Flips bit 0x10. For example, AXIS 0 becomes 16, which shows auxChk unchecked.
            int val = ((0x10 & axis) == 0x0 ? (0x10 | axis) : axis - 0x10);
            _regionData.att_set("AXIS", val);

            defaults0();
        }
        #endregion

        #region kRadio.CheckedChanged
        /// <summary>
        /// DRAW holds one letter: K for kRadio, F for fRadio and S for sRadio. defaults0 re-checks
        /// the radios from it under the guard, so a user click ends with exactly the matching radio
        /// set.
        /// </summary>
        private void kRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _regionData.att_set("DRAW", "K");
            defaults0();
        }

        private void fRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _regionData.att_set("DRAW", "F");
            defaults0();
        }

        private void sRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _regionData.att_set("DRAW", "S");
            defaults0();
        }
        #endregion

        #region TabCtrl.SelectedIndexChanged
        /// <summary>
        /// Not guarded by m_defaults_is_running. Every tab switch stores the new MODE and runs
        /// defaults0 plus the tab's refresh, which is how MODE stays in step with the visible tab.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabCtrl.SelectedTab == propTab)
            {
                _regionData.att_set("MODE", "PROP");
                defaults0();
                propDefaults();
            }
            else if (TabCtrl.SelectedTab == advTab)
            {
                _regionData.att_set("MODE", "ADV");
                defaults0();
                advDefaults();
            }
            else if (TabCtrl.SelectedTab == adminTab)
            {
                _regionData.att_set("MODE", "ADMIN");
                defaults0();
                adminDefaults();
            }
        }
        #endregion

        #region objInsBtn.Click
        /// <summary>
        /// Ends the dialog with m_ret 4. Like the other Close paths, it leaves the result in m_ret
        /// for the code that showed the dialog.
        /// </summary>
        private void objInsBtn_Click(object sender, EventArgs e)
        {
            // check if already running
            if (m_defaults_is_running)
                return;

            m_ret = 4;
            Close();
        }

        #endregion

        #region newBtn.Click
        /// <summary>
        /// Ends the dialog with m_ret 2, the same code detailsBtn uses when no contour is selected.
        /// </summary>
        private void newBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            m_ret = 2;
            Close();
        }
        #endregion
        #region defaults0()

        /// <summary>
        /// Rebuilds the controls shared by all tabs from _regionData and redraws the preview. Each
        /// tab's refresh is called after it, never instead of it. It also writes a normalized VIEW
        /// back.
        /// </summary>
        private void defaults0()
        {
            // Set first so that CheckedChanged handlers fired by the assignments below return
            // without writing back.
            m_defaults_is_running = true;


            string _mode = "";
            _regionData.att_get("MODE", ref _mode);

            int _view = -1;
            _regionData.att_get("VIEW", ref _view);

            // An unknown or missing VIEW (the -1 default) becomes 0 and is stored, so the button
            // lookup further down always finds an index.
            if (!(new int[] { 0, 32, 1, 33, 2, 34, 3 }).Contains(_view))
                _view = 0;

            _regionData.att_set("VIEW", _view);


            string _title = "";
            // Replaces the caption set in DlgInit with the REGION type title.
            Main.atetypes().get("REGION", ref _title);
            Text = _title;


            // Contour keys are sorted with AlphanumericComparer, and BT picks the selected one. If
            // BT is missing or not among the keys, the first sorted key is used. With no keys at
            // all, selKey keeps whatever BT held.
            DataItem reg = _regionData.att_get("REG");
            object[] holeKeys = { };
            if (reg != null && reg.getKeyList(ref holeKeys))
                Array.Sort(holeKeys, new AlphanumericComparer());
            string selKey = "";
            _regionData.att_get("BT", ref selKey);
            if (!holeKeys.Contains(selKey) && holeKeys.Length > 0)
                selKey = (string)holeKeys[0];

            // The header text is built only when contours exist; the tab refreshes later replace
            // it with a version that includes X and Y.
            if (holeKeys.Length > 0)
                obj_label.Text = Main.objLabelHeader(_regionData.gen_from_cfg(false));
            else
                obj_label.Text = "";

            int[] viewData = { 0, 32, 1, 33, 2, 34, 3 };
            RadioButton[] viewBtns = { view0Btn, view32Btn, view1Btn, view33Btn, view2Btn, view34Btn, view3Btn };
            // Safe to index because _view was normalized to one of these seven codes above.
            int viewIdx = CplArray.IndexOf(viewData, _view);
            viewBtns[viewIdx].Checked = true;

            #region defaults for the active project
            Ename orig = new Ename();
            _regionData.att_get("ORIG", ref orig);

            // DRAW
            string _draw = "";
            _regionData.att_get("DRAW", ref _draw);
            // At most one radio ends up checked. An empty or unknown DRAW leaves all three
            // unchecked.
            kRadio.Checked = _draw == "K";
            fRadio.Checked = _draw == "F";
            sRadio.Checked = _draw == "S";

            // AXIS
            int _axis = 0;
            _regionData.att_get("AXIS", ref _axis);
            // Checked means bit 0x1 is set for cenChk, but bits 0x4 and 0x10 clear for hidChk and
            // auxChk, matching the toggles in their handlers.
            cenChk.Checked = 1 == (0x1 & _axis);
            hidChk.Checked = 0 == (0x4 & _axis);
            auxChk.Checked = 0 == (0x10 & _axis);

            // Only the presence of SHEAR is used; any value triggers the sheared warning below.
            DataItem _shear = _regionData.att_get("SHEAR");    // is sheared ???

            // check for valid regions !
            Vertex2Array va = new Vertex2Array();
            if (reg != null)
                va = Main.regionVll(reg);

            Vertex2Array va_valid = new Vertex2Array();
            if (va != null)
            {
                // va is passed by ref, so the counts compared afterwards are whatever the
                // preparation left in va. When gVllRegions returns anything, its first entry
                // replaces va_valid.
                va_valid = Main.gVllRegionsPrepare(ref va);
                Vertex3Array va3 = Main.gVllRegions(ref va_valid);

                if (va3.len() > 0)
                    va_valid = va3.getVertex2Array(0);
            }

            // The region counts as usable only if every contour key produced a loop that survived
            // preparation. For example, with three keys and three loops kept this is true; if one
            // loop is dropped, 2 ≠ 3 gives false and "Keine Region" is shown.
            bool have_params = (va_valid.len() > 0) && ((va.len() == va_valid.len()) && (va.len() == holeKeys.Length));

            // PROJEKTION

            Ename[] eProject = { };
            DtaFilePointer file = new DtaFilePointer();

            // Projections are read from the ORIG object's properties file. The file is closed
            // again even when opening returned null.
            if (!Ename.isNullOrEmpty(orig))
            {
                file = DtaFilePointer.open(DtaType.kCol3dProperties, DtaFilePointer.kReadWrite, orig, null);
                if (file != null)
                    file.get("PROJECT", ref eProject);

                DtaFilePointer.close(ref file);
            }


            // ERROR MSG
            if (selKey.Length == 0)
            {
                // Messages are checked in priority order: no contour, then unusable region, then
                // sheared, then projections. Only the first two block saving. Whatever this chain
                // sets on btn_OK is overwritten by the view check below.
                athFavoritCtrl1.SaveBtn.Enabled = false;
                errorMsg1.Visible = true;
                errorMsg1.Text = Main.getMsg("ATH_OBJ_149", "Keine Konturen");
                gb2.Enabled = gb1.Enabled = false;
                btn_OK.Enabled = false;
            }
            else if ((selKey.Length > 0) && !have_params)
            {
                athFavoritCtrl1.SaveBtn.Enabled = false;
                errorMsg1.Visible = true;
                errorMsg1.Text = Main.getMsg("ATH_OBJ_148", "Keine Region");
                btn_OK.Enabled = false;
            }
            else if (_shear != null)
            {
                // A sheared object is a warning only: saving stays allowed and the groups keep
                // their enabled state.
                athFavoritCtrl1.SaveBtn.Enabled = true;
                errorMsg1.Visible = true;
                errorMsg1.Text = Main.getMsg("ATH_OBJ_131", "Objekt ist geschert");
            }
            else if (eProject != null && eProject.Length > 0)
            {
                athFavoritCtrl1.SaveBtn.Enabled = true;
                errorMsg1.Visible = true;
                // Shows the count before the text, for example "2 Projektionen" for two projection
                // references.
                errorMsg1.Text = eProject.Length.ToString() + " " + Main.getMsg("ATH_OBJ_102", "Projektionen");
            }
            else
            {
                athFavoritCtrl1.SaveBtn.Enabled = true;
                errorMsg1.Visible = false;
                errorMsg1.Text = "";
                gb2.Enabled = gb1.Enabled = true;
                btn_OK.Enabled = true;
            }

            // Without an ORIG object any view is accepted.
            bool view_ok = true;

            if (!Ename.isNullOrEmpty(orig))
            {
                // there are projections
                if (eProject.Length > 0)
                    view_ok = _origView == _view;
                else
                {
                    // exactly one view !
                    if ((_origView == 3 && _view != 3) || (_origView != 3 && _view == 3))
                        view_ok = false;
                    else
                    {
                        // Without projections, the two side views (0, 32) are interchangeable, as
                        // are top, bottom, front and back (1, 33, 2, 34), while 3 matches only
                        // itself. For example, ORIG view 32 accepts 0 but not 2. With projections,
                        // only the exact ORIG view passes.
                        if (_origView == 0 || _origView == 32)
                        {
                            // one item left view excepted
                            if ((_view != 0) && (_view != 32))
                                view_ok = false;
                        }
                        else if (_origView == 1 || _origView == 33 || _origView == 2 || _origView == 34)
                        {
                            // one item top excepted
                            if ((_view != 1) && (_view != 33) && (_view != 2) && (_view != 34))
                                view_ok = false;
                        }
                    }
                }
            }

            // This is the last assignment to btn_OK in defaults0, so the view check decides its
            // state here. advDefaults and adminDefaults set it again afterwards.
            if (view_ok)
            {
                btn_OK.Enabled = true;
                infoTxtView.Visible = false;
            }
            else
            {
                btn_OK.Enabled = false;
                infoTxtView.Visible = true;
                infoTxtView.Text = Main.getMsg("ATH_MFC_OBJ_005", "nicht einfügbare Ansicht");
            }

            // VIEW
            if (_view == 0)
                        view0Btn.Checked = true;
            else if (_view == 1)
                view1Btn.Checked = true;
            else if (_view == 2)
                view2Btn.Checked = true;
            else if (_view == 3)
                view3Btn.Checked = true;
            else if (_view == 32)
                view32Btn.Checked = true;
            else if (_view == 33)
                view33Btn.Checked = true;
            else if (_view == 34)
                view34Btn.Checked = true;

            // BTNS NEW/EDIT - INSERT
            if (!Ename.isNullOrEmpty(orig))
            {
                // An existing object cannot be inserted again or replaced by a new one. Otherwise
                // inserting needs a selected contour key, while Neu stays available.
                objInsBtn.Enabled = false;
                newBtn.Enabled = false;
            }
            else if (selKey.Length > 0 && (new int[] { 0, 32, 1, 33, 2, 34, 3 }).Contains(_view))
            {
                objInsBtn.Enabled = true;
                newBtn.Enabled = true;
            }
            else
            {
                objInsBtn.Enabled = false;
                newBtn.Enabled = true;
            }

            // IMAGE
            if (selKey.Length > 0)
            {
                // The preview object is generated from the full configuration. COORD 1 and the
                // current view are passed as parameters.
                DataItem ptr = new DataItem();

                ptr.set("COORD", 1);        // WCS
                ptr.set("VIEW", _view);     // view
                // The selected key is passed to the preview only on the advanced tab, where
                // contours are edited one at a time.
                if ("ADV" == _mode)
                    ptr.set("ACT", selKey);

                imgDp.Visible = true;
                view1Btn.Enabled = view33Btn.Enabled = view0Btn.Enabled = view32Btn.Enabled = view2Btn.Enabled = view34Btn.Enabled = view3Btn.Enabled = true;
                image(_regionData.gen_from_cfg(true), ptr);
            }
            else
            {
                // Without a contour there is nothing to preview, so the view buttons are disabled
                // along with the image.
                imgDp.Visible = false;
                view1Btn.Enabled = view33Btn.Enabled = view0Btn.Enabled = view32Btn.Enabled = view2Btn.Enabled = view34Btn.Enabled = view3Btn.Enabled = false;
            }



            #endregion

            m_defaults_is_running = false;
        }
        /// <summary>
        /// Replaces the display content with a single display list built from obj and parm, then
        /// zooms to fit it. Earlier drawings are cleared first, so repeated refreshes do not stack.
        /// </summary>
        private void image(DataItem obj, DataItem parm)
        {
            imgDp.gdx().clear();
            GdxInterface dl = Main.gdx_image_obj(obj, parm);
            imgDp.gdx().AddDisplayList(dl);
            imgDp.zoomExtents();
        }
        #endregion 
        #endregion

        #region Tab1
        /// <summary>
        /// The label text is reloaded only when the chosen country differs from the stored one, so
        /// the user's unsaved edit is kept when the same country is reselected.
        /// </summary>
        private void countryCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string _co = "";
            _regionData.att_get("COUNTRY", ref _co);
            string _bez = "";
            _regionData.att_get("LABEL", ref _bez);

            string country = countryCb.getCountryCode(countryCb.SelectedIndex);
            if (country != _co)
                labelTb.Text = Main.bezGet(_bez, country);

            _regionData.att_set("COUNTRY", country);
        }

        /// <summary>
        /// Not guarded by m_defaults_is_running. An empty result from Clicked means nothing
        /// changed; otherwise the new label is stored and shown in the current country.
        /// </summary>
        private void labelEditBtn_Click(object sender, EventArgs e)
        {
            string _co = "";
            _regionData.att_get("COUNTRY", ref _co);
            string _bez = "";
            _regionData.att_get("LABEL", ref _bez);

            string result = labelEditBtn.Clicked(_bez, _co);
            if (result.Length > 0)
            {
                _regionData.att_set("LABEL", result);
                labelTb.Text = Main.bezGet(result, _co);
            }
        }

        /// <summary>
        /// Validate merges the typed text into the stored LABEL for the current country, and the
        /// result replaces LABEL.
        /// </summary>
        private void labelTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string _keystr = "";
            _regionData.att_get("LABEL", ref _keystr);
            string _co = "";
            _regionData.att_get("COUNTRY", ref _co);

            labelTb.Validate(ref _keystr, _co);
            _regionData.att_set("LABEL", _keystr);
        }

        /// <summary>
        /// Opens the material tree limited to the SYSTEM filter. Changing the material also updates
        /// IS_LAY and IS_HATCH, then reinitializes _regionData and refreshes the properties tab.
        /// </summary>
        private void matEditBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            int _islay = 0;
            _regionData.att_get("IS_LAY", ref _islay);
            int _ishatch = 0;
            _regionData.att_get("IS_HATCH", ref _ishatch);


            DlgEnvMatTree tree = new DlgEnvMatTree();
            tree.filter = new string[] { "SYSTEM" };
            tree.bFull = false;
            tree.bAll = true;
            string help = "";
            Dlg.helpFind("ATH", ref help);
            tree.helpFile = help;
            tree.helpTopic = "ath_mat_select";


            string _mat = "";
            _regionData.att_get("MAT", ref _mat);
            string it = _mat;
            if (Dlg.MatTree(tree, ref it) == 1)
            {
                if (it != _mat)
                {
                    _regionData.att_set("MAT", it);
                    // The value 2 is kept as is. Otherwise SYSTEM yields 0 and any other material
                    // yields 1. For example, IS_LAY 0 with a newly picked material M1 becomes 1.
                    if (_islay == 2)
                    {
                        // fixed
                    }
                    else if (it == "SYSTEM")
                        _islay = 0;
                    else
                        _islay = 1;


                    if (_ishatch == 2)
                    {
                        // fixed
                    }
                    else if (it == "SYSTEM")
                        _ishatch = 0;
                    else
                        _ishatch = 1;


                    _regionData.att_set("IS_LAY", _islay);
                    _regionData.att_set("IS_HATCH", _ishatch);
                    // init runs after the new attributes are stored and before the refresh, so the
                    // rebuilt controls reflect the new material.
                    _regionData.init();
                    defaults0();
                    propDefaults();
                }
            }
        }

        /// <summary>
        /// Opens the article dialog for the object generated from the configuration and stores the
        /// chosen order in ORDER.
        /// </summary>
        private void orderEditBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DataItem obj = _regionData.gen_from_cfg(true);

            string _order = "";
            _regionData.att_get("ORDER", ref _order);

            // The current ORDER is passed on as the starting value only when the object's class
            // key is REGION.
            string objClass = Main.objKey(obj, 4);
            if ("REGION" == objClass)
                LanlaVo.Ath.objOrderSet(objClass, _order);

            if (LanlaVo.MfcDlg.Article(obj) == 1)
            {
                string sel = "";
                LanlaVo.Ath.objOrderGet(objClass, ref sel);
                // An empty selection stores null instead of an empty string. Both order labels, on
                // the properties and the admin tab, are updated at once.
                _regionData.att_set("ORDER", sel.Length > 0 ? sel : null);
                orderLbl.Text = order2Lbl.Text = sel;

                defaults0();
            }
        }

        #region Tab1.propDefaults()
        /// <summary>
        /// Fills the properties tab: measured width, height, area and perimeter, country, label,
        /// article and material. It then writes the whole configuration back to the object being
        /// edited, if there is one.
        /// </summary>
        private void propDefaults()
        {

            m_defaults_is_running = true;


            // Millimetre is the default when INSUNIT is missing. All the conversions below start
            // from this unit.
            lUnit _iu = lUnit.kMillimeter;
            _regionData.att_get("INSUNIT", ref _iu);


            DataItem reg = _regionData.att_get("REG");
            object[] holeKeys = { };
            if (reg != null && reg.getKeyList(ref holeKeys))
                Array.Sort(holeKeys, new AlphanumericComparer());
            string selKey = "";
            _regionData.att_get("BT", ref selKey);
            if (!holeKeys.Contains(selKey) && holeKeys.Length > 0)
                selKey = (string)holeKeys[0];

            string _order = "";
            _regionData.att_get("ORDER", ref _order);

            string _mat = "";
            _regionData.att_get("MAT", ref _mat);

            // check for valid regions !
            Vertex2Array va = new Vertex2Array();
            if (reg != null)
                va = Main.regionVll(reg);

            Vertex2Array va_valid = new Vertex2Array();
            if (va != null)
            {
                va_valid = Main.gVllRegionsPrepare(ref va);
                Vertex3Array va3 = Main.gVllRegions(ref va_valid);

                if (va3.len() > 0)
                    va_valid = va3.getVertex2Array(0);
            }
            // Same validity test as in defaults0. When it fails, every measured value stays 0 and
            // the unit labels are cleared.
            bool have_params = (va_valid.len() > 0) && ((va.len() == va_valid.len()) && (va.len() == holeKeys.Length));

            // X/Y
            double _x, _y, _area, _len;
            _x = _y = _area = _len = 0;

            if (have_params)
            {
                DataItem gp;
                double _scale;
                Vector3Array vip3;

                // AREA
                gp = Main.gRegStatik(va_valid);
                gp.get("A", ref _area);
                _scale = 1.0;
                Main.acad_unit_cv(ref _scale, _iu, lUnit.kCentimeter);
                _area *= _scale * _scale;

                // X/Y
                VertexArray vl = new VertexArray();
                // Width and height come from the extents of all loops joined into one vertex list,
                // converted to millimetres.
                for (int i = 0; i < va_valid.len(); i++)
                    vl = vl.append(va_valid.getVertexArray(i));

                _scale = 1.0;
                Main.acad_unit_cv(ref _scale, _iu, lUnit.kMillimeter);
                _x = Main.gVlExtmaxX(vl) * _scale;
                _y = Main.gVlExtmaxY(vl) * _scale;

                // LEN

                _scale = 1.0;
                Main.acad_unit_cv(ref _scale, _iu, lUnit.kCentimeter);
                // The perimeter uses only loop 0 of the validated regions, converted to
                // centimetres. For example, a 400-unit loop with scale 0.1 shows as 40.
                _len = va_valid.getVertexArray(0).geomLength() * _scale;
            }


            // X and Y are stored so that the object label headers built later in this and the
            // other refreshes include the measured size.
            _regionData.att_set("X", _x);
            _regionData.att_set("Y", _y);

            string _co = "";
            // A missing COUNTRY falls back to the _COUNTRY configuration value and is stored, so
            // later handlers find it.
            if (!_regionData.att_get("COUNTRY", ref _co))
                Main.cfgGet("_COUNTRY", ref _co);

            _regionData.att_set("COUNTRY", _co);
            countryCb.selectCountry(_co);

            DataItem ptr = _regionData.gen_from_cfg(false);

            string _keystr = "";
            ptr.get("LABEL", ref _keystr);
            labelTb.Text = Main.bezGet(_keystr, _co);

            ptr.get("ORDER", ref _order);
            orderLbl.Text = _order;

            MatMgr matMgr = new MatMgr();

            // matLabel is asked for the material's display text with "-1" as its second argument.
            _keystr = matMgr.matLabel(_mat, "-1");
            matLbl.Text = _keystr;



            string _str = "";
            // Area and perimeter are shown with two decimals, width and height with one.
            Methods.LabelFormatVal(ref _str, _area, "kFloat", 2, (lFormat)getFormat(), true);
            areaLbl.Text = _str;

            _str = "";
            Methods.LabelFormatVal(ref _str, _x, "kFloat", 1, (lFormat)getFormat(), true);
            xLbl.Text = _str;

            _str = "";
            Methods.LabelFormatVal(ref _str, _y, "kFloat", 1, (lFormat)getFormat(), true);
            yLbl.Text = _str;

            _str = "";
            Methods.LabelFormatVal(ref _str, _len, "kFloat", 2, (lFormat)getFormat(), true);
            uLbl.Text = _str;

            // props-labels for x/y/ulen
            if (have_params)
            {
                // Unit captions appear only beside real values; cm2Lbl sits on the area row and
                // cm1Lbl on the perimeter row.
                mm1Lbl.Text = Main.acad_unit_sh(lUnit.kMillimeter);
                mm2Lbl.Text = Main.acad_unit_sh(lUnit.kMillimeter);
                cm1Lbl.Text = Main.acad_unit_sh(lUnit.kCentimeter);
                cm2Lbl.Text = Main.getMsg("ATH_DCL_STIK_085", "cm2");
            }
            else
            {
                mm1Lbl.Text = "";
                mm2Lbl.Text = "";
                cm1Lbl.Text = "";
                cm2Lbl.Text = "";
            }


            // The configuration is regenerated so that the header includes the X and Y just
            // stored.
            ptr = _regionData.gen_from_cfg(false);

            if (_regionData.att_get("X", ref _x))
                ptr.set("X", _x);
            if (_regionData.att_get("Y", ref _y))
                ptr.set("Y", _y);

            obj_label.Text = have_params ? Main.objLabelHeader(ptr) : "";

            // apply
            Ename ee = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            // Only when editObj yields a REGION object is the full configuration written into that
            // object's properties file; otherwise the refresh changes nothing outside the dialog.
            if (Main.editObj(ref ee, "REGION"))
            {
                fp = DtaFilePointer.open(DtaType.kCol3dProperties, DtaFilePointer.kReadWrite, ee, null);
                _regionData.gen_to_obj(_regionData.gen_from_cfg(true), fp);
                DtaFilePointer.close(ref fp);
            }

            m_defaults_is_running = false;
        }
        #endregion 
        #endregion

        #region Tab2
        #region btLstLb.SelectedIndexChanged
        /// <summary>
        /// Reacts only when the list selection names a different key than BT. The new key's GEN
        /// TYPE becomes SOURCE (DWG if absent) and BT is updated before both refreshes run.
        /// </summary>
        private void btLstLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;


            string _co = "";
            _regionData.att_get("COUNTRY", ref _co);

            DataItem reg = _regionData.att_get("REG");
            object[] holeKeys = { };
            if (reg != null && reg.getKeyList(ref holeKeys))
                Array.Sort(holeKeys, new AlphanumericComparer());
            string oldkey = "";
            _regionData.att_get("BT", ref oldkey);
            if (!holeKeys.Contains(oldkey) && holeKeys.Length > 0)
                oldkey = (string)holeKeys[0];






            DataItem srcTable = athHoleSource();
            string oldsubkey = "";
            if (!(_regionData.att_get("SOURCE", ref oldsubkey)))
            {
                object[] srcKeys = { };
                if (srcTable.getKeyList(ref srcKeys))
                    oldsubkey = (string)srcKeys[0];
            }



            int _view = -1;
            _regionData.att_get("VIEW", ref _view);

            Vertex2Array va = new Vertex2Array();
            if (reg != null)
                va = Main.regionVll(reg);

            Vertex2Array va_valid = new Vertex2Array();
            if (va != null)
            {
                va_valid = Main.gVllRegionsPrepare(ref va);
                Vertex3Array va3 = Main.gVllRegions(ref va_valid);

                if (va3.len() > 0)
                    va_valid = va3.getVertex2Array(0);
            }

            bool have_params = (va_valid.len() > 0) && ((va.len() == va_valid.len()) && (va.len() == holeKeys.Length));




            // pos
            Point3d _pos = Point3d.kOrigin;
            if (oldkey.Length > 0)
                reg.get(new object[] { oldkey, "MOV" }, ref _pos);
            // scal
            Vector3d _scal = new Vector3d(1, 1, 1);
            if (oldkey.Length > 0)
                reg.get(new object[] { oldkey, "SCAL" }, ref _scal);
            // rot
            double _rot = 0;
            if (oldkey.Length > 0)
                reg.get(new object[] { oldkey, "ROT" }, ref _rot);


            bool polar = false;
            Main.cfgGet(new object[] { "ATH_MENU", "POLAR" }, ref polar);

            // List items are inserted in sorted key order by advDefaults, so the list index maps
            // directly into the sorted holeKeys.
            int _bt_idx = btLstLb.SelectedIndex;
            string key = "";

            if (holeKeys.Length > 0)
                key = (string)holeKeys[_bt_idx];

            if (key != oldkey)
            {
                oldsubkey = "DWG";
                reg.get(new object[] { key, "GEN", "TYPE" }, ref oldsubkey);

                _regionData.att_set("SOURCE", oldsubkey);
                _regionData.att_set("BT", key.Length > 0 ? key : null);

                defaults0();
                advDefaults();
            }
        }
        #endregion

        #region addContextMenu.Click
        /// <summary>
        /// Adds a contour entry under a key one above the highest existing key, or "1" when REG is
        /// empty or absent, selects it and refreshes.
        /// </summary>
        private void addContextMenu_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;


            string newBt = "1";
            DataItem reg = _regionData.att_get("REG");
            if (reg == null)
                reg = new DataItem();

            object[] holeKeys = new object[0];
            if (reg.getKeyList(ref holeKeys))
            {
                if (holeKeys.Length > 0)
                {
                    Array.Sort(holeKeys, new AlphanumericComparer());
                    // Takes the last key after sorting and adds one. For example, keys 1, 2, 5
                    // give 6, so gaps left by removed contours are not reused.
                    newBt = (Convert.ToInt32(holeKeys[holeKeys.Length - 1]) + 1).ToString();
                }
            }


            // Defaults are written only where the key has no value yet: MOV at the origin, SCAL
            // (1,1,1) and ROT 0.
            Point3d _movVal = Point3d.kOrigin;
            if (!reg.get(new object[] { newBt, "MOV" }, ref _movVal))
                reg.set(new object[] { newBt, "MOV" }, _movVal);

            Vector3d _scalVal = new Vector3d(1, 1, 1);
            if (!reg.get(new object[] { newBt, "SCAL" }, ref _scalVal))
                reg.set(new object[] { newBt, "SCAL" }, _scalVal);

            double _rotVal = 0;
            if (!reg.get(new object[] { newBt, "ROT" }, ref _rotVal))
                reg.set(new object[] { newBt, "ROT" }, _rotVal);

            // REG is stored back after the change, as in every handler that edits it here.
            _regionData.att_set("REG", reg);
            _regionData.att_set("BT", newBt.Length > 0 ? newBt : null);
            defaults0();
            advDefaults();
        }
        #endregion

        #region remContextMenu.Click
        /// <summary>
        /// Removes the selected contour and selects a neighbour: the next key if there is one,
        /// otherwise the previous one, or none when it was the only key.
        /// </summary>
        private void remContextMenu_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;


            DataItem reg = _regionData.att_get("REG");
            object[] holeKeys = { };
            if (reg != null)
                reg.getKeyList(ref holeKeys);
            string oldkey = "";
            _regionData.att_get("BT", ref oldkey);

            // remove active item with content

            string newBt = "";
            // The keys are used here in getKeyList order without sorting. For example, with keys
            // 1, 2, 3, removing 2 selects 3 and removing 3 selects 2. If BT is not among the keys,
            // newBt stays empty.
            if (holeKeys.Contains(oldkey))
            {
                int index = CplArray.IndexOf(holeKeys, oldkey);
                if (holeKeys.Length == 1)
                    newBt = "";
                else if (index != holeKeys.Length - 1)
                    newBt = (string)holeKeys[index + 1];
                else
                    newBt = (string)holeKeys[index - 1];
            }

            // preset
            string src = "DWG";

            // The neighbour's GEN TYPE becomes the new SOURCE, DWG when it has none. With no
            // neighbour, SOURCE keeps its old value.
            if (newBt.Length > 0)
                reg.get(new object[] { newBt, "GEN", "TYPE" }, ref src);

            // Setting the selected key to null clears that entry together with everything stored
            // under it.
            reg.set(oldkey, null);
            _regionData.att_set("REG", reg);

            if (newBt.Length > 0)
                _regionData.att_set("SOURCE", src);

            _regionData.att_set("BT", newBt.Length > 0 ? newBt : null);
            defaults0();
            advDefaults();
        }
        #endregion

        #region sourceCb.SelectedIndexChanged
        /// <summary>
        /// Changing the source type of the selected contour opens the matching generator dialog, or
        /// ends this dialog for DWG.
        /// </summary>
        private void sourceCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DataItem reg = _regionData.att_get("REG");

            string _src = "";
            _regionData.att_get("SOURCE", ref _src);

            string key = "";
            _regionData.att_get("BT", ref key);


            int srcIdx = sourceCb.SelectedIndex;
            DataItem srcTable = athHoleSource();

            object[] srcKeys = { };
            srcTable.getKeyList(ref srcKeys);
            // The combo index is mapped back through the key list of athHoleSource. This depends
            // on getKeyList giving the keys in the order addDataItemValues used to fill the combo.
            string selSrc = (string)srcKeys[srcIdx];

            if (selSrc != _src)
            {
                // SOURCE is stored before any dialog opens, so it keeps the new type even when
                // that dialog is cancelled.
                _regionData.att_set("SOURCE", selSrc);

                // OutlineInit prepares the outline settings first. When the outline dialog returns
                // 1, the result is read from the *OUTL* configuration, reduced, and stored as the
                // contour's GEN.
                if ("OUTLINE" == selSrc)
                {
                    DataItem outl_ptr = new DataItem();
                    Main.OutlineInit(ref outl_ptr);
                    DlgEnv dlg = new DlgEnv();
                    if (Dlg.dlOutline(dlg) == 1)
                    {
                        outl_ptr = Main.cfgGet("*OUTL*");
                        Main.objGenReduce(ref outl_ptr);

                        reg.set(new object[] { key, "GEN" }, outl_ptr);
                        _regionData.att_set("REG", reg);
                        defaults0();
                        advDefaults();
                    }
                }
                else if ("DRILL" == selSrc)
                {
                    // The drill settings in *HZ_DRILL* are initialized and forced to view 1 before
                    // the dialog opens. The generated drill also gets VIEW 1 before it is stored
                    // as GEN.
                    Main.drillInit();

                    Main.cfgSet(new object[] { "*HZ_DRILL*", "VIEW" }, 1);
                    DrillDlg dlg = new DrillDlg();
                    dlg.ShowDialog(this);

                    if (dlg.m_ret == (int)eRet.ok)
                    {
                        DataItem _drill = Main.drillGen(Main.cfgGet("*HZ_DRILL*"));
                        _drill.set("VIEW", 1);
                        reg.set(new object[] { key, "GEN" }, _drill);
                        _regionData.att_set("REG", reg);
                        defaults0();
                        advDefaults();
                    }
                }
                else
                {
                    // Any other source, such as DWG, ends the dialog with m_ret 5.
                    m_ret = 5;
                    Close();
                }
            }
        }

        /// <summary>
        /// Re-edits the selected contour with the generator matching SOURCE. When there is no
        /// generator, it ends the dialog with m_ret 5 if a key is selected, or 2 if none is.
        /// </summary>
        private void detailsBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;


            DataItem reg = _regionData.att_get("REG");
            string _src = "";
            _regionData.att_get("SOURCE", ref _src);
            string key = "";
            _regionData.att_get("BT", ref key);

            if ("OUTLINE" == _src)
            {
                // The stored GEN is merged into the *OUTL* configuration before the dialog opens,
                // so the dialog starts from this contour's values instead of the last-used ones.
                DataItem outl = reg.get(new object[] { key, "GEN" });
                DataItem ref_outl = Main.cfgGet("*OUTL*");
                if (ref_outl != null)
                    ref_outl.mergeFrom(outl, true);
                Main.cfgSet("*OUTL*", ref_outl);

                DlgEnv dc = new DlgEnv();
                if (Dlg.dlOutline(dc) == 1)
                {
                    outl = Main.cfgGet("*OUTL*");
                    int _range = -1;
                    Main.cfgGet(new object[] { "*OUTL*", "RANGE"}, ref _range);
                    Main.objGenReduce(ref outl);
                    reg.set(new object[] { key, "GEN" }, outl);
                    _regionData.att_set("REG", reg);

                    defaults0();
                    advDefaults();
                }
            }
            else if ("DRILL" == _src)
            {
                Main.drillInit();

                // The stored drill passes through drillGen and is placed in *HZ_DRILL* so DrillDlg
                // opens with it. An accepted result is stored back with VIEW 1.
                DataItem drill = reg.get(new object[] { key, "GEN" });
                drill = Main.drillGen(drill);
                Main.cfgSet("*HZ_DRILL*", drill);

                Main.cfgSet(new object[] { "*HZ_DRILL*", "VIEW" }, 1);

                Main.drillInit();
                DrillDlg dlg = new DrillDlg();
                dlg.ShowDialog(this);

                if (dlg.m_ret == (int)eRet.ok)
                {
                    drill = Main.drillGen(Main.cfgGet("*HZ_DRILL*"));
                    drill.set("VIEW", 1);
                    reg.set(new object[] { key, "GEN" }, drill);
                    _regionData.att_set("REG", reg);
                    defaults0();
                    advDefaults();
                }

            }
            else if (key.Length > 0)
            {
                m_ret = 5;
                Close();
            }
            else
            {
                m_ret = 2;
                Close();
            }
        }
        #endregion

        #region xyRadio.CheckedChanged
        /// <summary>
        /// The polar choice is a global menu setting, not a region attribute. Null turns it off and
        /// 1 turns it on, and advDefaults reads it back as a bool.
        /// </summary>
        private void xyRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            Main.cfgSet(new object[] { "ATH_MENU", "POLAR" }, null);
            advDefaults();
        }

        private void polarRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            Main.cfgSet(new object[] { "ATH_MENU", "POLAR" }, 1);
            advDefaults();
        }

        /// <summary>
        /// dxTb holds X in XY mode and the distance from the origin in polar mode. Only that one
        /// component of MOV changes.
        /// </summary>
        private void dxTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DataItem reg = _regionData.att_get("REG");
            string key = "";
            _regionData.att_get("BT", ref key);

            bool polar = false;
            Main.cfgGet(new object[] { "ATH_MENU", "POLAR" }, ref polar);
            Point3d _trans = Point3d.kOrigin;
            if (key.Length > 0)
                reg.get(new object[] { key, "MOV" }, ref _trans);

            if (polar)
            {
                // Polar mode keeps the current angle and replaces the distance. For example, MOV
                // (3,4,0) shows distance 5, and typing 10 passes Main.angle's result and 10 to
                // Main.polar.
                double _dist = Point3d.kOrigin.distanceTo(_trans);
                double _ang = Main.angle(Point3d.kOrigin, _trans);
                double _val = _dist;
                dxTb.getVal(ref _val);
                _trans = Main.polar(Point3d.kOrigin, _ang, _val);
            }
            else
            {
                // XY mode replaces x only. For example, MOV (3,4,0) with 7 typed becomes (7,4,0).
                double _val = _trans.x;
                dxTb.getVal(ref _val);
                _trans = new Point3d(_val, _trans.y, _trans.z);
            }

            // The new offset is stored under the selected key, and both refreshes redraw the
            // preview and the fields.
            reg.set(new object[] { key, "MOV" }, _trans);
            _regionData.att_set("REG", reg);
            defaults0();
            advDefaults();
        }

        /// <summary>
        /// dyTb holds Y in XY mode and the angle in polar mode. Polar mode keeps the distance and
        /// replaces the angle.
        /// </summary>
        private void dyTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DataItem reg = _regionData.att_get("REG");
            string key = "";
            _regionData.att_get("BT", ref key);

            bool polar = false;
            Main.cfgGet(new object[] { "ATH_MENU", "POLAR" }, ref polar);
            Point3d _trans = Point3d.kOrigin;
            if (key.Length > 0)
                reg.get(new object[] { key, "MOV" }, ref _trans);

            if (polar)
            {
                double _dist = Point3d.kOrigin.distanceTo(_trans);
                double _ang = Main.angle(Point3d.kOrigin, _trans);
                double _val = _ang;
                dyTb.getVal(ref _val);
                _trans = Main.polar(Point3d.kOrigin, _val, _dist);
            }
            else
            {
                double _val = _trans.y;
                dyTb.getVal(ref _val);
                _trans = new Point3d(_trans.x, _val, _trans.z);
            }

            reg.set(new object[] { key, "MOV" }, _trans);
            _regionData.att_set("REG", reg);
            defaults0();
            advDefaults();
        }

        /// <summary>
        /// The current rotation is passed to getVal first and the result is stored back under the
        /// selected key.
        /// </summary>
        private void rotTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DataItem reg = _regionData.att_get("REG");
            string key = "";
            _regionData.att_get("BT", ref key);

            double _rot = 0;
            if (key.Length > 0)
                reg.get(new object[] { key, "ROT" }, ref _rot);
            rotTb.getVal(ref _rot);
            reg.set(new object[] { key, "ROT" }, _rot);
            _regionData.att_set("REG", reg);
            defaults0();
            advDefaults();
        }

        /// <summary>
        /// Mirroring is stored as the sign of the scale: the X component becomes -1 when checked
        /// and 1 otherwise, and the other components are kept. For example, (1,-1,1) with the box
        /// checked becomes (-1,-1,1).
        /// </summary>
        private void mirxChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DataItem reg = _regionData.att_get("REG");
            string key = "";
            _regionData.att_get("BT", ref key);
            Vector3d _scalVal = new Vector3d(1, 1, 1);
            if (key.Length > 0)
                reg.get(new object[] { key, "SCAL" }, ref _scalVal);

            double _val = mirxChk.Checked ? -1.0 : 1;
            _scalVal = new Vector3d(_val, _scalVal.y, _scalVal.z);
            reg.set(new object[] { key, "SCAL" }, _scalVal);
            _regionData.att_set("REG", reg);
            defaults0();
            advDefaults();
        }

        /// <summary>
        /// Same as mirxChk_CheckedChanged for the Y component of SCAL.
        /// </summary>
        private void miryChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DataItem reg = _regionData.att_get("REG");
            string key = "";
            _regionData.att_get("BT", ref key);
            Vector3d _scalVal = new Vector3d(1, 1, 1);
            if (key.Length > 0)
                reg.get(new object[] { key, "SCAL" }, ref _scalVal);

            double _val = miryChk.Checked ? -1.0 : 1;
            _scalVal = new Vector3d(_scalVal.x, _val, _scalVal.z);
            reg.set(new object[] { key, "SCAL" }, _scalVal);
            _regionData.att_set("REG", reg);
            defaults0();
            advDefaults();
        }
        #endregion
        #region Tab2.advDefaults()

        /// <summary>
        /// Fills the advanced tab: the source combo, the contour list, offset, rotation and
        /// mirroring of the selected contour. It writes SOURCE, BT, X and Y back and saves the
        /// configuration to the object being edited.
        /// </summary>
        private void advDefaults()
        {
            m_defaults_is_running = true;


            lUnit _iu = lUnit.kMillimeter;
            _regionData.att_get("INSUNIT", ref _iu);

            string _co = "";
            _regionData.att_get("COUNTRY", ref _co);


            DataItem reg = _regionData.att_get("REG");
            object[] holeKeys = { };
            if (reg != null && reg.getKeyList(ref holeKeys))
                Array.Sort(holeKeys, new AlphanumericComparer());
            string selKey = "";
            _regionData.att_get("BT", ref selKey);
            if (!holeKeys.Contains(selKey) && holeKeys.Length > 0)
                selKey = (string)holeKeys[0];




            // When SOURCE is missing, the first key of the source table is used and written back
            // below.
            DataItem srcTable = athHoleSource();
            string _src = "";
            if (!(_regionData.att_get("SOURCE", ref _src)))
            {
                object[] srcKeys = { };
                if (srcTable.getKeyList(ref srcKeys))
                    _src = (string)srcKeys[0];
            }



            int _view = -1;
            _regionData.att_get("VIEW", ref _view);

            Vertex2Array va = new Vertex2Array();
            if (reg != null)
                va = Main.regionVll(reg);

            Vertex2Array va_valid = new Vertex2Array();
            if (va != null)
            {
                va_valid = Main.gVllRegionsPrepare(ref va);
                Vertex3Array va3 = Main.gVllRegions(ref va_valid);

                if (va3.len() > 0)
                    va_valid = va3.getVertex2Array(0);
            }

            bool have_params = (va_valid.len() > 0) && ((va.len() == va_valid.len()) && (va.len() == holeKeys.Length));



            // X/Y
            double _x, _y;
            _x = _y = 0;

            if (have_params)
            {
                double _scale;

                // X/Y
                VertexArray vl = new VertexArray();
                for (int i = 0; i < va_valid.len(); i++)
                    vl = vl.append(va_valid.getVertexArray(i));

                _scale = 1.0;
                Main.acad_unit_cv(ref _scale, _iu, lUnit.kMillimeter);
                _x = Main.gVlExtmaxX(vl) * _scale;
                _y = Main.gVlExtmaxY(vl) * _scale;
            }


            // POS
            Point3d _pos = Point3d.kOrigin;
            if (selKey.Length > 0)
                reg.get(new object[] { selKey, "MOV" }, ref _pos);
            // SCALE
            Vector3d _scal = new Vector3d(1, 1, 1);
            if (selKey.Length > 0)
                reg.get(new object[] { selKey, "SCAL" }, ref _scal);
            // ROT
            double _rot = 0;
            if (selKey.Length > 0)
                reg.get(new object[] { selKey, "ROT" }, ref _rot);

            bool polar = false;
            Main.cfgGet(new object[] { "ATH_MENU", "POLAR" }, ref polar);


            // SOURCE and BT are written back normalized, so a stale BT is replaced by the first
            // sorted key.
            _regionData.att_set("SOURCE", _src);
            _regionData.att_set("BT", selKey);

            _regionData.att_set("X", _x);
            _regionData.att_set("Y", _y);







            // The combo is refilled from the same table that sourceCb_SelectedIndexChanged uses to
            // map its index back to a key.
            sourceCb.addDataItemValues(srcTable);
            sourceCb.selectDataItemKey(_src, srcTable);

            btLstLb.Items.Clear();

            // One list row per sorted key, labelled from that contour's GEN by HoleDlg.outlLabel.
            // Row order therefore matches holeKeys.
            for (int i = 0; i < holeKeys.Length; i++)
            {
                DataItem gen = (DataItem)reg.get(new object[] { holeKeys[i], "GEN" });
                string _txt = HoleDlg.outlLabel(gen);
                btLstLb.Insert(i, _txt, true);
            }

            // The source and position controls are editable only in view 0. For example, view 1
            // greys them out.
            Control[] ctrls = { sourceCb, detailsBtn, xyRadio, polarRadio, dxTb, dyTb, rotTb, mirxChk, miryChk };

            for (int i = 0; i < ctrls.Length; i++)
            {
                Control ctrl = ctrls[i];
                ctrl.Enabled = _view == 0;
            }



            // This runs after the view gating, so detailsBtn ends enabled whenever contours exist,
            // even outside view 0.
            if (holeKeys.Length > 0)
            {
                if (holeKeys.Contains(selKey))
                    btLstLb.SelectedIndex = CplArray.IndexOf(holeKeys, selKey);

                remContextMenu.Enabled = true;
                detailsBtn.Enabled = true;
                groupBox1.Enabled = true;
            }
            else
            {
                remContextMenu.Enabled = false;
                sourceCb.Enabled = false;
                detailsBtn.Enabled = false;
                groupBox1.Enabled = false;
            }

            // The label header includes X and Y. It is built before _x and _y are reused for the
            // position below.
            DataItem ptr = _regionData.gen_from_cfg(false);

            if (_regionData.att_get("X", ref _x))
                ptr.set("X", _x);
            if (_regionData.att_get("Y", ref _y))
                ptr.set("Y", _y);

            obj_label.Text = have_params ? Main.objLabelHeader(ptr) : "";
            // ERROR MSG
            if (selKey.Length == 0)
            {
                errorMsg2.Visible = true;
                errorMsg2.Text = Main.getMsg("", "Keine Konturen");
                btn_OK.Enabled = false;
                athFavoritCtrl1.SaveBtn.Enabled = false;
            }
            else if ((selKey.Length > 0) && !have_params)
            {
                errorMsg2.Visible = true;
                errorMsg2.Text = Main.getMsg("ATH_OBJ_148", "Keine Region");
                btn_OK.Enabled = false;
                athFavoritCtrl1.SaveBtn.Enabled = false;
            }
            else
            {
                errorMsg2.Visible = false;
                errorMsg2.Text = "";
                btn_OK.Enabled = true;
                athFavoritCtrl1.SaveBtn.Enabled = true;
            }

            // The two field captions switch between X/Y and the distance and angle markers to
            // match what dxTb and dyTb hold.
            tDxLbl.Text = polar ? "--" : "X";
            tDyLbl.Text = polar ? "<" : "Y";

            // get units
            lUnit this_iu = Main.acad_insunit();

            double _lval, _ang;
            _lval = _ang = 0;

            // Distance and angle of the selected contour's offset from the origin, used in polar
            // mode.
            if (_pos != null)
            {
                _lval = Point3d.kOrigin.distanceTo(_pos);
                _ang = Main.angle(Point3d.kOrigin, _pos);
            }

            // EDIT-PROPS
            cplEditProp prop = new cplEditProp();
            prop.format = (lFormat)getFormat();
            prop.baseUnits = lUnit.kMillimeter;
            prop.prec = 1;
            prop.flag = 65;

            // In polar mode, dyTb is set to angle type before its value is assigned, so the value
            // is shown in that format.
            if (polar)
            {
                polarRadio.Checked = true;
                xyRadio.Checked = false;

                Main.acad_unit_cv(ref _lval, this_iu);
                dxTb.setVal(_lval);
                prop.type = cplTextBox.type.kAngle;
                dyTb.setEditFlags(prop);
                Main.acad_unit_cv(ref _ang, this_iu);
                dyTb.setVal(_ang);
            }
            else
            {
                // Both radios sit in gb4, so checking xyRadio clears polarRadio; XY mode ends with
                // only xyRadio checked.
                polarRadio.Checked = true;
                xyRadio.Checked = true;

                // _x and _y are reused for the offset components; the extents were already stored
                // and put into the label above.
                _x = _pos.x;
                Main.acad_unit_cv(ref _x, this_iu);
                dxTb.setVal(_x);
                prop.type = cplTextBox.type.kFloat;
                dyTb.setEditFlags(prop);
                _y = _pos.y;
                Main.acad_unit_cv(ref _y, this_iu);
                dyTb.setVal(_y);
            }

            rotTb.setVal(_rot);

            // Mirroring is shown from the sign of the scale, the reverse of the mirror handlers.
            mirxChk.Checked = _scal.x < 0;
            miryChk.Checked = _scal.y < 0;

            // apply

            Ename ee = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            // Same write-back as in propDefaults: only when editObj yields a REGION object.
            if (Main.editObj(ref ee, "REGION"))
            {
                fp = DtaFilePointer.open(DtaType.kCol3dProperties, DtaFilePointer.kReadWrite, ee, null);
                _regionData.gen_to_obj(_regionData.gen_from_cfg(true), fp);
                DtaFilePointer.close(ref fp);
            }


            m_defaults_is_running = false;
        }
        #endregion 
        #endregion

        #region Tab3
        /// <summary>
        /// ObjRestore returning 1 means a stored object was loaded: its properties are read into
        /// _regionData, which is then reinitialized and refreshed. A return of 2 reinitializes and
        /// ends the dialog with m_ret 3.
        /// </summary>
        private void restoreBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            int ret = 0;
            ret = LanlaVo.LspDlg.ObjRestore("REGION", 1, this.Handle.ToInt32());
            if (ret == 1)
            {
                Ename ee = new Ename();
                DtaFilePointer fp = new DtaFilePointer();
                if (Main.editObj(ref ee, "REGION"))
                {
                    fp = DtaFilePointer.open(DtaType.kCol3dProperties, DtaFilePointer.kReadWrite, ee, null);
                    _regionData.gen_from_obj(fp);
                    DtaFilePointer.close(ref fp);
                }
                _regionData.init();

                defaults0();
                adminDefaults();
            }
            else if (ret == 2)
            {
                _regionData.init();
                m_ret = 3;
                Close();
            }
        }

        /// <summary>
        /// The current configuration is first written into the edited object, so ObjSave sees the
        /// dialog's current state. The admin tab is refreshed only when saving succeeds.
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            Ename ee = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            if (Main.editObj(ref ee, "REGION"))
            {
                fp = DtaFilePointer.open(DtaType.kCol3dProperties, DtaFilePointer.kReadWrite, ee, null);
                _regionData.gen_to_obj(_regionData.gen_from_cfg(true), fp);
                DtaFilePointer.close(ref fp);
            }

            if (LanlaVo.LspDlg.ObjSave("REGION"))
                adminDefaults();
        }

        /// <summary>
        /// Ends the dialog with m_ret 3, the same code the restore path uses.
        /// </summary>
        private void objectBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            m_ret = 3;
            Close();
        }

        /// <summary>
        /// INSUNIT is removed from the copy before saving, so the preset does not carry the drawing
        /// unit.
        /// </summary>
        private void presetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DataItem ptr = _regionData.gen_from_cfg(false);
            ptr.set("INSUNIT", null);
            LanlaVo.Ath.ObjPresetSave("REGION", ptr);
            adminDefaults();
        }

        /// <summary>
        /// The message is shown only when ObjPresetRem returns 1. The tab is refreshed in every
        /// case so that presetRemBtn reflects whether presets remain.
        /// </summary>
        private void presetRemBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            if (LanlaVo.Ath.ObjPresetRem("REGION") == 1)
            {
                string msg;
                msg = Main.getMsg("ATH_HLBZ_061", "Materialkontur");
                msg += "\n" + Main.getMsg("ATH_ELEM_049", "Voreinstellungen entfernt");
                MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            adminDefaults();
        }

        /// <summary>
        /// Resets the attributes, then refreshes the shared controls and the admin tab.
        /// </summary>
        private void resetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _regionData.att_reset();
            defaults0();
            adminDefaults();
        }

        #region Tab3.adminDefaults
        /// <summary>
        /// Fills the admin tab: label, article, name and folder of the edited object, and the
        /// enabled state of save, remove-preset and OK.
        /// </summary>
        private void adminDefaults()
        {
            m_defaults_is_running = true;


            DataItem reg = _regionData.att_get("REG");
            object[] holeKeys = { };
            if (reg != null && reg.getKeyList(ref holeKeys))
                Array.Sort(holeKeys, new AlphanumericComparer());
            string selKey = "";
            _regionData.att_get("BT", ref selKey);
            if (!holeKeys.Contains(selKey) && holeKeys.Length > 0)
                selKey = (string)holeKeys[0];


            // check for valid regions !
            Vertex2Array va = new Vertex2Array();
            if (reg != null)
                va = Main.regionVll(reg);

            Vertex2Array va_valid = new Vertex2Array();
            if (va != null)
            {
                va_valid = Main.gVllRegionsPrepare(ref va);
                Vertex3Array va3 = Main.gVllRegions(ref va_valid);

                if (va3.len() > 0)
                    va_valid = va3.getVertex2Array(0);
            }

            bool have_params = (va_valid.len() > 0) && ((va.len() == va_valid.len()) && (va.len() == holeKeys.Length));


            Ename orig = new Ename();
            _regionData.att_get("ORIG", ref orig);

            Ename prj = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            // fp is opened only when editObj yields a REGION object. The name and folder labels
            // read from it, and it is closed at the end of the method.
            if (Main.editObj(ref prj, "REGION"))
                fp = DtaFilePointer.open(DtaType.kCol3dProperties, DtaFilePointer.kReadWrite, prj, null);

            Ename base_obj = new Ename();
            DtaFilePointer fp_obj = new DtaFilePointer();
            // fp_obj is opened for the base object referenced under OBJ and closed again before
            // the method ends.
            if (fp.get(new object[] { "", "OBJ" }, ref base_obj))
                fp_obj = DtaFilePointer.open(DtaType.kCol3dProperties, DtaFilePointer.kReadWrite, base_obj, null);










            DataItem ptr = _regionData.gen_from_cfg(false);

            // label 
            string _keystr = "";
            ptr.get("LABEL", ref _keystr);
            // The label is shown with "-1" passed as the country, not COUNTRY.
            labelLbl.Text = Main.bezGet(_keystr, "-1");
            // order - Advanced-Dlg
            string _order = "";
            ptr.get("ORDER", ref _order);
            order2Lbl.Text = _order;


            nameLbl.setTxt(fp);
            folderLbl.setTxt(fp);

            DtaFilePointer.close(ref fp_obj);




            ptr = _regionData.gen_from_cfg(false);

            double _x = 0;
            if (_regionData.att_get("X", ref _x))
                ptr.set("X", _x);
            double _y = 0;
            if (_regionData.att_get("Y", ref _y))
                ptr.set("Y", _y);

            obj_label.Text = have_params ? Main.objLabelHeader(ptr) : "";
            // Saving and OK both require a usable region, the same have_params test as on the
            // other tabs.
            saveBtn.Enabled = have_params;

            object[] configObjs = { };
            // Remove-preset is enabled only when the configuration lists at least one REGION
            // preset.
            Main.cfgDir(new object[] { "*ATH_OBJ_PROP*", "*REGION*" }, ref configObjs);
            presetRemBtn.Enabled = configObjs.Length > 0;
            btn_OK.Enabled = have_params;

            // fp is closed last, after the labels no longer need it.
            DtaFilePointer.close(ref fp);
            m_defaults_is_running = false;
        }
        #endregion
        #region Tab3.athHoleSource()
        /// <summary>
        /// Maps the three source keys to display texts. When SOURCE is missing, the first key
        /// returned by getKeyList is the default, and the combo is filled from this table.
        /// </summary>
        private DataItem athHoleSource()
        {
            DataItem ptr = new DataItem();
            ptr.set("OUTLINE", Main.getMsg("ATH_MAT018", "Kontur"));
            ptr.set("DRILL", Main.getMsg("ATH_MAT023", "Bohrung"));
            ptr.set("DWG", Main.getMsg("ATH_SHEET_075", "Eingabe"));

            return ptr;
        }
        #endregion 
        #endregion

        /// <summary>
        /// Not guarded by m_defaults_is_running. It reruns the refresh for the tab stored in MODE,
        /// treating an empty MODE like PROP, as DlgInit does.
        /// </summary>
        private void athFavoritCtrl1_RestoreBtn_Click_2(object sender, EventArgs e)
        {
            string _mode = "";
            _regionData.att_get("MODE", ref _mode);

            if (_mode == "PROP" || _mode == "")
            {
                defaults0();
                propDefaults();
            }
            else if (_mode == "ADV")
            {
                defaults0();
                advDefaults();
            }
            else if (_mode == "ADMIN")
            {
                defaults0();
                adminDefaults();
            }
        }
        #endregion
    }
}
