/*
 * Edits one HOLE object: placed contours under "BT", each with generator data in GEN, a placement
 * of MOV, SCAL and ROT, and a matrix MTX derived from them, plus root settings such as DRAW, LABEL
 * and ORDER. The _editObjData pointer holds the object. The "*HOLE*" config branch holds the open
 * tab, the current contour key, the source kind, the per-source caches and the country. DlgInit
 * binds the pointer, init normalises object and config, and then defaults0 plus holeDefaults or
 * adminDefaults fill the controls under the m_defaults_is_running guard. Handlers write their
 * change, rebuild MTX where needed and refresh; some set m_ret and close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using SolriNia.Controls;


namespace SolriNia.Dialoge
{
    /// <summary>
    /// Two tabs edit one object: holeTab covers the BT contours and their placement, and adminTab
    /// covers LABEL, ORDER and storage. The preview, the display style group and the two insert
    /// buttons sit on the form itself, outside the tabs, so they serve both tabs.
    /// </summary>
    public class HoleDlg : SolriNia.Basics.CplForm
    {
        #region Auto Genearted
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage holeTab;
        /// <summary>
        /// Filled from sourceLst by holeDefaults. The handlers read its selected index as a
        /// position in that list's key order: DWG, DRILL, OUTLINE.
        /// </summary>
        private SolriNia.Controls.CplComboBox sourceCb;
        private System.Windows.Forms.TabPage adminTab;
        private SolriNia.Controls.CplDisplayImage imgDp;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.RadioButton polarRadio;
        private System.Windows.Forms.RadioButton rectRadio;
        private System.Windows.Forms.Button detailBtn;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.Label lbl5;
        private SolriNia.Controls.CplNameLabel nameLbl;
        private System.Windows.Forms.Label lbl6;
        private SolriNia.Controls.CplProdSysLabel folderLbl;
        private SolriNia.Controls.CplCountryComboBox countryCb;
        private System.Windows.Forms.Label lbl4;
        private SolriNia.Controls.CplLabelEditButton labelEditBtn;
        private SolriNia.Controls.CplLabelTextBox labelTb;
        private System.Windows.Forms.Label lbl7;
        private SolriNia.Controls.cplTextBox orderTb;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.Button objectBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.Button restoreBtn;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.GroupBox gb5;
        /// <summary>
        /// Holds one line per BT contour, with the text built by outlLabel. Handlers map the
        /// selected index back to a key through the BT keys sorted with AlphanumericComparer.
        /// </summary>
        private System.Windows.Forms.ListBox holeLstLb;
        /// <summary>
        /// These three radios stand for the DRAW values S, F and K. defaults0 checks the one that
        /// matches the stored value, and their handlers write it back.
        /// </summary>
        private System.Windows.Forms.RadioButton sRadio;
        private System.Windows.Forms.RadioButton fRadio;
        private System.Windows.Forms.RadioButton kRadio;
        private System.Windows.Forms.Button blkInsBtn;
        private System.Windows.Forms.Button outlInsBtn;
        /// <summary>
        /// Shown with the no-contours text whenever the BT list is empty, by holeDefaults and
        /// adminDefaults alike.
        /// </summary>
        private SolriNia.Controls.CplErrorMsg errMsg;
        /// <summary>
        /// These three boxes edit the current contour's placement. What movxTb and movyTb hold
        /// depends on the POLAR flag; see origDefaults.
        /// </summary>
        private SolriNia.Controls.cplTextBox rotTb;
        private SolriNia.Controls.cplTextBox movyTb;
        private SolriNia.Controls.cplTextBox movxTb;
        private System.Windows.Forms.Label tyLbl;
        private System.Windows.Forms.Label txLbl;
        /// <summary>
        /// Mirror boxes: checked means a negative scale on that axis of the current contour.
        /// </summary>
        private System.Windows.Forms.CheckBox miryChk;
        private System.Windows.Forms.CheckBox mirxChk;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addContextMenu;
        private System.Windows.Forms.ToolStripMenuItem remContextMenu;
        private System.Windows.Forms.ToolStripMenuItem objectsContextMenu;
        /// <summary>
        /// Shows objLabelHeader for the root copy without bookkeeping keys. holeDefaults and
        /// adminDefaults both refresh it.
        /// </summary>
        private SolriNia.Controls.CplScrollLabel objLabelLbl;

        /// <summary>
        /// Its RestoreBtn reapplies the defaults for the stored MODE. Its SaveBtn is enabled only
        /// while at least one contour exists.
        /// </summary>
        private SolriNia.Controls.AthFavoritCtrl athFavoritCtrl1;


        /// <summary>
        /// The edited object. It starts as an unbound pointer and is replaced in DlgInit when
        /// editObj returns an entity. The handlers read and write the object through this pointer.
        /// </summary>
        Cpl_Net.DtaFilePointer _editObjData = new Cpl_Net.DtaFilePointer();
        private SolriNia.Controls.CplHatchButton hatchBtn;
        private SolriNia.Controls.CplTxtgenButton txtgenBtn;
        private SolriNia.Controls.CplLayerButton layerBtn;
        /// <summary>
        /// Container for components; contextMenuStrip1 is created in it and is disposed through it
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
        /// <summary>
        /// InitializeComponent creates the controls first, and m_isInitialized is set only after
        /// they exist.
        /// </summary>
        public HoleDlg()
            : base()
        {
            InitializeComponent();

            #region Auto Generated
            m_isInitialized = true;
            #endregion
        }
        /// <summary>
        /// The data pointer is closed in the finalizer, so it stays open until the form is
        /// collected.
        /// </summary>
        ~HoleDlg() {
            Cpl_Net.DtaFilePointer.close(ref _editObjData);
        }
        /// <summary>
        /// The order matters. The maps are registered first, then the pointer is bound, then init
        /// normalises object and config. Only after that are the edit flags and tab defaults
        /// applied, because defaults0 and the tab methods read what init stored.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_DCL_BLCH_101", "Bearbeitungs-Manager");
            m_helpTopic = "ath_hole";

            #region Auto Generated
            m_bez = "HOLE";
            setRscMAP();

            setTooltipMAP();
            setHelpMAP();

            Cpl_Net.Ename edoEname = new Cpl_Net.Ename();
            // Only when editObj supplies an entity is the pointer bound to it. Otherwise the empty
            // pointer from the field is used.
            if (Cpl_Net.Main.editObj(ref edoEname, "HOLE")) _editObjData = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDtaEname, Cpl_Net.DtaFilePointer.kReadWrite, edoEname, null);

            init();

            // One property set serves all three boxes: float with precision 1 for the two position
            // boxes. Then only the type is switched to angle for rotTb, so rotTb keeps the same
            // format, precision and flags. origDefaults later builds the same flags again for
            // movyTb whenever the mode is shown.
            cplEditProp prop = new cplEditProp();
            prop.format = (Cpl_Net.lFormat)getFormat();
            prop.type = cplTextBox.type.kFloat;
            prop.prec = 1;
            prop.flag = 1 + 64;
            movxTb.setEditFlags(prop);
            movyTb.setEditFlags(prop);
            prop.type = cplTextBox.type.kAngle;
            rotTb.setEditFlags(prop);


            // A missing or empty MODE opens the contour tab. Any value other than HOLE or ADMIN
            // leaves the tab and fields untouched.
            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);
            // holeTab is already index 0, so selecting it raises no change event and the defaults
            // are called here directly. Each branch runs defaults0 first because it sets the
            // controls that both tabs share.
            if (mode == "HOLE" || mode == "") {
                tabControl1.SelectedTab = holeTab;
                defaults0();
                holeDefaults();
            } else if (mode == "ADMIN") {
                tabControl1.SelectedTab = adminTab;
                defaults0();
                adminDefaults();
            }

            #endregion
        }
        #region Auto Generated

        /// <summary>
        /// Each entry pairs a control name with a resource key and a fallback text. upd then
        /// applies the whole map to the control tree, so it has to come after the last Add.
        /// </summary>
        void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(this.blkInsBtn.Name, "ATH_DCL_BLCH_099\\ >", "Objekt >"));
            RSC_MAP.Add(new CtrlResourceItem(this.outlInsBtn.Name, "ATH_DCL_BLCH_100\\ >", "Konturen >"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_CS_HOLE_001", "Darstellung"));
            RSC_MAP.Add(new CtrlResourceItem(kRadio.Name, "ATH_CS_HOLE_002", "Kontur"));
            RSC_MAP.Add(new CtrlResourceItem(fRadio.Name, "ATH_CS_HOLE_003", "Gefüllt"));
            RSC_MAP.Add(new CtrlResourceItem(sRadio.Name, "ATH_CS_HOLE_004", "Schraffiert"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(holeTab.Name, "ATH_DCL_BLCH_091", "Konturen"));
            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_BLCH_095", "Verschiebung"));
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_DCL_BLCH_096", "Drehung"));
            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_DCL_BLCH_097", "Spiegelung"));
            RSC_MAP.Add(new CtrlResourceItem(adminTab.Name, "ATH_DCL_BLCH_080", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(gb8.Name, "ATH_DCL_BLCH_002", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_BLCH_081", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_DCL_BLCH_089", "Ordner"));
            RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_DCL_BLCH_087", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_DCL_BLCH_088", "Artikel"));
            RSC_MAP.Add(new CtrlResourceItem(restoreBtn.Name, "ATH_DCL_BLCH_082", "Holen ..."));
            RSC_MAP.Add(new CtrlResourceItem(saveBtn.Name, "ATH_DCL_BLCH_083", "Speichern..."));
            RSC_MAP.Add(new CtrlResourceItem(objectBtn.Name, "ATH_DCL_BLCH_130\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(resetBtn.Name, "ATH_DCL_BLCH_086", "Reset"));

            upd("RSC", Controls);
        }
        /// <summary>
        /// Same scheme for the tooltips of the three settings buttons, applied by upd with "TT".
        /// </summary>
        private void setTooltipMAP() {
            TT_MAP.Add(new CtrlResourceItem(layerBtn.Name, "ATH_MFC_MAT_009", "Layer"));
            TT_MAP.Add(new CtrlResourceItem(hatchBtn.Name, "ATH_MFC_MAT_010", "Schraffur"));
            TT_MAP.Add(new CtrlResourceItem(txtgenBtn.Name, "ATH_MFC_MAT_011", "Beschriftung"));
            upd("TT", Controls);
        }
        /// <summary>
        /// Help texts for the OK, Cancel and Help buttons, keyed by control name like the other
        /// maps.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        #endregion
        /// <summary>
        /// Menu items are not in the Controls collection that upd is given, so their texts are
        /// fetched each time the menu opens.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            addContextMenu.Text = Cpl_Net.Main.getMsg("ATH_DCL_ST3D_082", "Hinzu");
            remContextMenu.Text = Cpl_Net.Main.getMsg("ATH_DCL_0000_044", "Entf");
            objectsContextMenu.Text = Cpl_Net.Main.getMsg("ATH_BAR_056", "Objekte") + " <";
        }

        private void athFavoritCtrl1_RestoreBtn_Click(object sender, EventArgs e) {
            // Restore reapplies the defaults for the stored mode only. An empty MODE refreshes
            // only the shared part.
            if (m_defaults_is_running) return;
            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);
            defaults0();
            if (mode == "HOLE") holeDefaults();
            else if (mode == "ADMIN") adminDefaults();
        }

        /// <summary>
        /// Writes DRAW at the object root and redraws the preview with the stored MODE. fRadio and
        /// sRadio differ only in the letter, and all three do nothing while the controls are being
        /// filled.
        /// </summary>
        private void kRadio_CheckedChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            _editObjData.set(new object[] { "", "DRAW" }, "K");
            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);
            updateImage(mode);
        }
        private void fRadio_CheckedChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            _editObjData.set(new object[] { "", "DRAW" }, "F");
            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);
            updateImage(mode);
        }
        private void sRadio_CheckedChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            _editObjData.set(new object[] { "", "DRAW" }, "S");
            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);
            updateImage(mode);
        }

        /// <summary>
        /// Edits go through a copy without the bookkeeping keys. On confirm the whole root is
        /// replaced by the dialog result.
        /// </summary>
        private void layerBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            Cpl_Net.DataItem data = genFromObj(_editObjData);

            if (layerBtn.openDlg("HOLE", ref data)) {
                _editObjData.set("", data);
                string mode = "";
                Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);
                updateImage(mode);
            }
        }

        /// <summary>
        /// Same flow as layerBtn_Click, with the hatch settings dialog: a copy without bookkeeping
        /// keys goes in, and a confirmed result replaces the root and redraws the preview.
        /// </summary>
        private void hatchBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            Cpl_Net.DataItem data = genFromObj(_editObjData);

            if (hatchBtn.openDlg("HOLE", ref data)) {
                _editObjData.set("", data);
                string mode = "";
                Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref mode);
                updateImage(mode);
            }
        }

        /// <summary>
        /// Unlike the layer and hatch buttons, this passes the full root to the dialog, bookkeeping
        /// keys included. A confirmed result replaces the root as it comes back.
        /// </summary>
        private void txtgenBtn_Click_1(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            Cpl_Net.DataItem data = _editObjData.get("");

            // Label settings may change the list texts, so the whole tab is refreshed, not just
            // the preview.
            if (txtgenBtn.openDlg("HOLE", ref data)) {
                _editObjData.set("", data);
                holeDefaults();
            }
        }

        /// <summary>
        /// The return code tells the caller which follow-up step to run after the dialog closes.
        /// </summary>
        private void blkInsBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            // Codes handed to the caller: 10 and 11 from the insert buttons, 4 from the objects
            // menu, 3 from objectBtn, and 2 from the source handlers.
            m_ret = 10;
            Close();
        }
        private void outlInsBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            m_ret = 11;
            Close();
        }
        /// <summary>
        /// The chosen tab is stored as MODE, so the next open starts on the same tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            if (tabControl1.SelectedTab == holeTab) {
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "MODE" }, "HOLE");
                defaults0();
                holeDefaults();
            } else if (tabControl1.SelectedTab == adminTab) {
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "MODE" }, "ADMIN");
                defaults0();
                adminDefaults();
            }
        }

        /// <summary>
        /// Shared setup for both tabs. It works out whether every contour is a drill; if so, the
        /// style controls are disabled. It also allows the insert buttons only in a top-level
        /// dialog that is not editing a copy and that has at least one contour.
        /// </summary>
        void defaults0()
        {
            // The guard flag stops the CheckedChanged handlers from writing DRAW back while the
            // radios are set from stored data.
            m_defaults_is_running = true;
            
            Cpl_Net.DataItem source = sourceLst();

            // When MODE cannot be read, HOLE is stored, so the preview refresh and the favourites
            // restore find a mode afterwards.
            string loption = "";
            if (!Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "MODE" }, ref loption)) {
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "MODE" }, "HOLE");
                loption = "HOLE";
            }

            // Dialoge betreffend Objektkontur
            object[] kKeyLst = new object[0];
            _editObjData.dir("BT", ref kKeyLst);
            // For example, GEN TYPEs DRILL and DRILL leave bgBot true and the style controls off,
            // while DRILL plus OUTLINE turns it false.
            bool bgBot = true;
            foreach (object key in kKeyLst) {
                string oType = "";
                _editObjData.get(new object[] { "BT", key, "GEN", "TYPE" }, ref oType);
                // A single non-drill entry is enough to turn the style controls on. With no
                // entries at all, bgBot stays true.
                if (oType == "" || oType != "DRILL")
                    bgBot = false;
            }
            // The preview is enabled only when at least one contour exists. holeDefaults and
            // adminDefaults set it again by the same rule.
            imgDp.Enabled = (kKeyLst.Length > 0);

            Cpl_Net.Ename edo3Ename = new Cpl_Net.Ename();
            bool isObjCopy = Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "ORIG" }, ref edo3Ename);
            
            // An ORIG config entry marks a copy being edited. In that case, as in a sub-dialog,
            // the insert buttons stay off.
            if (isSubDlg() || isObjCopy || kKeyLst.Length == 0)
                blkInsBtn.Enabled = outlInsBtn.Enabled = false;
            else
                blkInsBtn.Enabled = outlInsBtn.Enabled = true;
            

            // konturanzeigen
            string edoDraw = "K";
            // DRAW holds "K", "F" or "S". If the key is missing, "K" is kept and the outline radio
            // is checked.
            _editObjData.get(new object[] { "", "DRAW" }, ref edoDraw);
            kRadio.Checked = (edoDraw == "K");
            fRadio.Checked = (edoDraw == "F");
            sRadio.Checked = (edoDraw == "S");

            // txtgenBtn is enabled here by the same rule. holeDefaults leaves it out of its own
            // list, so the state set here stands.
            Control[] LstCtrl = new Control[] { kRadio, fRadio, sRadio, layerBtn, hatchBtn, txtgenBtn };
            foreach (Control Ctrl in LstCtrl)
                Ctrl.Enabled = !bgBot;

            m_defaults_is_running = false;
        }

        /// <summary>
        /// In HOLE mode the current BT key is passed to the preview as ACT, together with COORD. In
        /// other modes an empty pointer is passed.
        /// </summary>
        private void updateImage(string mode)
        {
            string btKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref btKey);

            // edo3 starts unbound; only HOLE mode opens a temporary drawing pointer carrying ACT
            // and COORD. Either way it is closed once the display list has been built.
            Cpl_Net.DtaFilePointer edo3 = new Cpl_Net.DtaFilePointer();
            // The old display list is cleared so the view shows only the current object.
            imgDp.gdx().clear();
            if (mode == "HOLE")
            {
                edo3 = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDtaGrxDwg, Cpl_Net.DtaFilePointer.kReadWrite);
                edo3.set("ACT", btKey);
                edo3.set("COORD", 1);
            }
            // gdx_image_hole builds the list from the edited object and the extra pointer, and
            // zoomExtents then fits the view to the result.
            imgDp.gdx().AddDisplayList(Cpl_Net.Main.gdx_image_hole(_editObjData, edo3));
            Cpl_Net.DtaFilePointer.close(ref edo3);
            imgDp.zoomExtents();


        }

        /// <summary>
        /// Copies the clicked entry's placement and generator data into the "*HOLE*" config, then
        /// makes it the current BT key. The list box order is the alphanumeric key order.
        /// </summary>
        private void holeLstLb_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            object[] kKeyLst = new object[0];
            if (_editObjData != null) {
                _editObjData.dir("BT", ref kKeyLst);
                Array.Sort(kKeyLst, new AlphanumericComparer());
            }

            string btKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref btKey);

            Cpl_Net.DataItem source = sourceLst();

            string sourceKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "SOURCE" }, ref sourceKey);

            // With keys 1, 2 and 10, the third line maps to key 10, because the sort places 10
            // after 2.
            string idx = "";
            // A selected index outside the key list leaves idx empty. The lookups below then fail
            // and keep their defaults.
            if (kKeyLst.Length > 0
                && kKeyLst.Length > holeLstLb.SelectedIndex)
                idx = (string)kKeyLst[holeLstLb.SelectedIndex];

            // When the entry has no GEN TYPE, the source is DWG, a drawn vertex list. This
            // replaces the SOURCE value read just before.
            if (!_editObjData.get(new object[] { "BT", idx, "GEN", "TYPE" }, ref sourceKey))
                sourceKey = "DWG";

            Cpl_Net.Point3d mov = Cpl_Net.Point3d.kOrigin;
            // Each value goes to the config only when it is present, so a missing value leaves the
            // previous config value in place.
            if (_editObjData.get(new object[] { "BT", idx, "MOV" }, ref mov))
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "MOV" }, mov);

            Cpl_Net.Vector3d scal = new Cpl_Net.Vector3d(1, 1, 1);
            if (_editObjData.get(new object[] { "BT", idx, "SCAL" }, ref scal))
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "SCAL" }, scal);

            double rot = 0;
            if (_editObjData.get(new object[] { "BT", idx, "ROT" }, ref rot))
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "ROT" }, rot);


            Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "SOURCE" }, sourceKey);
            // Drawn contours are stored as a vertex list. The other sources are stored as
            // generator data, so each needs its own typed get and set.
            if (sourceKey == "DWG") {
                Cpl_Net.Vertex2Array outl = new Cpl_Net.Vertex2Array();
                _editObjData.get(new object[] { "BT", idx, "GEN" }, ref outl);
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", sourceKey }, outl);
            } else {
                Cpl_Net.DataItem gen = _editObjData.get(new object[] { "BT", idx, "GEN" });
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", sourceKey }, gen);
            }

            // BT is stored last. holeDefaults then selects the matching list line, and the guard
            // flag keeps that selection from re-entering this handler.
            Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "BT" }, idx);
            holeDefaults();
        }


        /// <summary>
        /// Adds a contour and makes it current. It is either a copy of the current contour or, when
        /// none is selected, a fresh entry built from the cached source data.
        /// </summary>
        private void addContextMenu_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;

            object[] kKeyLst = new object[0];
            if (_editObjData != null) {
                _editObjData.dir("BT", ref kKeyLst);
                // An empty key would sort first and would break the integer conversion below, so
                // it is dropped before the highest key is taken.
                if (CplArray.Contains(kKeyLst, ""))
                    kKeyLst = CplArray.Remove(kKeyLst, "");
                Array.Sort(kKeyLst, new AlphanumericComparer());
            }

            string btKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref btKey);

            string sourceKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "SOURCE" }, ref sourceKey);

            string newKey = "1";
            if (kKeyLst.Length > 0) {
                Array.Sort(kKeyLst, new AlphanumericComparer());
                // A new key is one more than the highest existing key. This relies on every "BT"
                // key being an integer string, which btRenumber keeps true. With keys 1, 2 and 5
                // the new key is "6".
                newKey = (Convert.ToInt32(kKeyLst[kKeyLst.Length - 1]) + 1).ToString();
            }

            // If a contour is selected, the new entry is a copy of it. Otherwise the new entry is
            // built from the cached source data in the "*HOLE*" config, with an identity
            // placement: origin, scale 1,1,1 and rotation 0.
            if (btKey.Length > 0) {
                // The whole entry is copied, GEN and placement included, so the new contour starts
                // at the same place as the current one.
                _editObjData.set(new object[] { "BT", newKey }, _editObjData.get(new object[] { "BT", btKey }));
            } else {
                _editObjData.set(new object[] { "BT", newKey, "MOV" }, Cpl_Net.Point3d.kOrigin);
                _editObjData.set(new object[] { "BT", newKey, "SCAL" }, new Cpl_Net.Vector3d(1, 1, 1));
                _editObjData.set(new object[] { "BT", newKey, "ROT" }, 0d);
                if (sourceKey == "DWG") {
                    Cpl_Net.Vertex2Array outl = new Cpl_Net.Vertex2Array();
                    Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", sourceKey }, ref outl);
                    _editObjData.set(new object[] { "BT", newKey, "GEN" }, outl);
                } else {
                    Cpl_Net.DataItem gen = Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", sourceKey });
                    _editObjData.set(new object[] { "BT", newKey, "GEN" }, gen);
                }
            }

            // MTX is derived from MOV, SCAL and ROT. It has to be recomputed whenever any of them
            // changes, or the drawn contour will not match the values shown in the dialog.
            Cpl_Net.Matrix3d mtx;
            mtx = Cpl_Net.Main.gMtxLocal(_editObjData.get(new object[] { "BT", newKey }));
            _editObjData.set(new object[] { "BT", newKey, "MTX" }, mtx);

            // defaults0 runs before holeDefaults so the insert buttons and style controls take the
            // new entry into account. After adding to an empty list, for example, the insert
            // buttons become available unless this is a sub-dialog or a copy.
            Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "BT" }, newKey);
            defaults0();
            holeDefaults();
        }
        /// <summary>
        /// Removes the current contour, chooses the follow-up selection and renumbers the remaining
        /// keys.
        /// </summary>
        private void remContextMenu_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            object[] kKeyLst = new object[0];
            if (_editObjData != null) {
                _editObjData.dir("BT", ref kKeyLst);
                Array.Sort(kKeyLst, new AlphanumericComparer());
            }
            string btKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref btKey);
            string btKeyDest = "";
            // The entry after the removed one becomes the new selection. If the last entry was
            // removed, the new last entry is selected instead. If nothing is left, the selection
            // is cleared.
            if (CplArray.Contains(kKeyLst, btKey)) {
                // The position is taken in the sorted list, so the follow-up is the next line in
                // the list box.
                int btIdx = CplArray.IndexOf(kKeyLst, btKey);
                if (btIdx < kKeyLst.Length - 1)
                    btKeyDest = (string)kKeyLst[btIdx + 1];
                kKeyLst = CplArray.RemoveAt(kKeyLst, btIdx);
            }
            // Example: keys 1, 2 and 3 with 3 selected. Index 2 is the last one, so no next key is
            // taken. After removal the list is 1, 2, and the new last key, 2, is chosen;
            // renumbering leaves it as 2.
            if (btKeyDest.Length == 0 && kKeyLst.Length > 0)
                btKeyDest = (string)kKeyLst[kKeyLst.Length - 1];

            string edoType = "DWG";
            if (btKeyDest.Length > 0)
                _editObjData.get(new object[] { "BT", btKeyDest, "GEN", "TYPE" }, ref edoType);

            // Setting a key to null removes that contour. This happens only after the follow-up
            // key has been worked out from the list as it was before the removal.
            _editObjData.set(new object[] { "BT", btKey }, null);
            int btIndex = -1;

            if (btKeyDest.Length > 0)
            {
                btIndex = CplArray.IndexOf(kKeyLst, btKeyDest);
                // btRenumber runs only when something remains. Renumbering can change the
                // follow-up key's name, and holeDefaults falls back to the first key if the stored
                // key no longer exists.
                btRenumber(_editObjData);
            }


            // btIndex stays -1 only when nothing is left, and BT is then set to null.
            Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "BT" }, (btIndex != -1 ? btKeyDest : null));
            defaults0();
            holeDefaults();
        }

        /// <summary>
        /// Hands code 4 back to the caller.
        /// </summary>
        private void objectsContextMenu_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            m_ret = 4;
            Close();
        }

        /// <summary>
        /// Switching to OUTLINE or DRILL opens the generator editor. On success it writes the
        /// result into the current entry, which is "1" if none is selected. On cancel the combo box
        /// goes back to the previous source. Other sources close the dialog with code 2.
        /// </summary>
        private void sourceCb_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            Cpl_Net.DataItem source = sourceLst();

            string sourceKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "SOURCE" }, ref sourceKey);
            string btKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref btKey);
            btKey = btKey.Length == 0 ? "1" : btKey;

            object[] keyLst = new object[0];
            source.getKeyList(ref keyLst);

            string selSource = "";
            // The index is read against the same sourceLst order that holeDefaults put into the
            // combo box. An index at or past the end leaves selSource empty, and that takes the
            // closing branch.
            if (keyLst.Length > 0 && keyLst.Length > sourceCb.SelectedIndex)
                selSource = (string)keyLst[sourceCb.SelectedIndex];

            // Picking the source that is already active does nothing. This also catches the event
            // raised when selectDataItemKey puts the old choice back after a cancelled edit.
            if (selSource != sourceKey) {
                // In a sub-dialog, choosing DWG only redraws and does not close the dialog.
                if (isSubDlg() && selSource == "DWG") {
                    holeDefaults();
                } else if (selSource == "OUTLINE") {
                    Cpl_Net.DataItem data = Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "OUTLINE" });
                    // athObjEdit opens the generator editor on the cached data, and a null result
                    // is handled as a cancel.
                    Cpl_Net.DataItem datat = LanlaVo.LspFcn.athObjEdit(data, 1);
                    if (datat != null) {
                        // Only the reduced copy goes to the cache, while the current entry gets
                        // the full result. For OUTLINE both are the same object.
                        Cpl_Net.Main.objGenReduce(ref datat);

                        Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "OUTLINE" }, datat);
                        _editObjData.set(new object[] { "BT", btKey, "GEN" }, datat);
                        // defaults0 runs because the new GEN TYPE can change whether all contours
                        // are drills, which switches the style controls.
                        defaults0();
                        holeDefaults();
                    } else
                        sourceCb.selectDataItemKey(sourceKey, source);
                } else if (selSource == "DRILL") {
                    Cpl_Net.DataItem data = Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "DRILL" });
                    Cpl_Net.DataItem datat = LanlaVo.LspFcn.athObjEdit(data, 1);
                    if (datat != null) {
                        // The full drill data, with VIEW set, goes into the entry. A reduced copy
                        // is cached so the next edit starts from it.
                        datat.set("VIEW", 1);
                        data = new Cpl_Net.DataItem(datat);
                        Cpl_Net.Main.objGenReduce(ref data);
                        Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "DRILL" }, data);
                        _editObjData.set(new object[] { "BT", btKey, "GEN" }, datat);
                        defaults0();
                        holeDefaults();
                    } else
                        sourceCb.selectDataItemKey(sourceKey, source);
                } else {
                    // The remaining cases close with code 2: DWG outside a sub-dialog, or an empty
                    // key.
                    m_ret = 2;
                    Close();
                }
            }
        }
        /// <summary>
        /// Opens the editor for the current source without changing it. DWG, or any other key,
        /// closes the dialog with code 2.
        /// </summary>
        private void detailBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            Cpl_Net.DataItem source = sourceLst();

            string sourceKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "SOURCE" }, ref sourceKey);
            string btKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref btKey);

            // Unlike sourceCb_SelectedIndexChanged, BT is used as stored, without the "1"
            // fallback, and defaults0 is not called, since the source kind stays the same.
            if ("OUTLINE" == sourceKey) {
                Cpl_Net.DataItem data = Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "OUTLINE" });
                Cpl_Net.DataItem datat = LanlaVo.LspFcn.athObjEdit(data, 1);
                if (datat != null) {
                    Cpl_Net.Main.objGenReduce(ref datat);

                    Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "OUTLINE" }, datat);
                    _editObjData.set(new object[] { "BT", btKey, "GEN" }, datat);
                    holeDefaults();
                }
            } else if ("DRILL" == sourceKey) {
                Cpl_Net.DataItem data = Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "DRILL" });
                Cpl_Net.DataItem datat = LanlaVo.LspFcn.athObjEdit(data, 1);
                if (datat != null) {
                    datat.set("VIEW", 1);
                    data = new Cpl_Net.DataItem(datat);
                    Cpl_Net.Main.objGenReduce(ref data);
                    Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "DRILL" }, data);
                    _editObjData.set(new object[] { "BT", btKey, "GEN" }, datat);
                    holeDefaults();
                }
            } else {
                m_ret = 2;
                Close();
            }
        }

        /// <summary>
        /// Both position modes keep MOV in x/y. Only the global ATH_MENU POLAR flag and the text
        /// boxes change, and the flag is shared with other dialogs.
        /// </summary>
        private void rectRadio_CheckedChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            // Without a stored BT key, the origin is passed to origDefaults.
            Cpl_Net.Point3d orig = Cpl_Net.Point3d.kOrigin;
            string key = "";
            if (Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref key))
                _editObjData.get(new object[] { "BT", key, "MOV" }, ref orig);

            // Setting POLAR to null removes it, and readers that start isPolar at false then see
            // rectangular mode.
            Cpl_Net.Main.cfgSet(new object[] { "ATH_MENU", "POLAR" }, null);

            // The stored MOV is passed in, so switching only changes how the same point is shown.
            // (3,4) appears as 3 and 4 here, and in polar mode as distance 5 with the angle of
            // (3,4).
            origDefaults(orig, false, Cpl_Net.lUnit.kUnitless);
        }
        private void polarRadio_CheckedChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            Cpl_Net.Point3d orig = Cpl_Net.Point3d.kOrigin;
            string key = "";
            if (Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref key))
                _editObjData.get(new object[] { "BT", key, "MOV" }, ref orig);

            Cpl_Net.Main.cfgSet(new object[] { "ATH_MENU", "POLAR" }, 1);

            origDefaults(orig, true, Cpl_Net.lUnit.kUnitless);
        }
        /// <summary>
        /// In polar mode this box holds the distance: the angle is kept and the point is rebuilt.
        /// For example, (3,4) with the distance set to 10 becomes (6,8).
        /// </summary>
        private void movxTb_Validating(object sender, CancelEventArgs e) {
            if (m_defaults_is_running) return;
            bool isPolar = false;
            Cpl_Net.Main.cfgGet(new object[] { "ATH_MENU", "POLAR" }, ref isPolar);
            Cpl_Net.Point3d orig = Cpl_Net.Point3d.kOrigin;
            string key = "";
            if (Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref key))
                _editObjData.get(new object[] { "BT", key, "MOV" }, ref orig);


            double dist = 0;
            // The old value is the fallback if getVal cannot read the box.
            if (isPolar) {
                double olddist = Cpl_Net.Point3d.kOrigin.distanceTo(orig);
                dist = olddist;
                movxTb.getVal(ref dist);
                double angle = Cpl_Net.Main.angle(Cpl_Net.Point3d.kOrigin, orig);
                orig = Cpl_Net.Main.polar(Cpl_Net.Point3d.kOrigin, angle, dist);
            } else {
                dist = orig.x;
                movxTb.getVal(ref dist);
                orig.x = dist;
            }
            _editObjData.set(new object[] { "BT", key, "MOV" }, orig);

            // MTX is rebuilt from the whole entry, so the preview drawn by holeDefaults uses the
            // new MOV.
            Cpl_Net.Matrix3d mtx;
            mtx = Cpl_Net.Main.gMtxLocal(_editObjData.get(new object[] { "BT", key }));
            _editObjData.set(new object[] { "BT", key, "MTX" }, mtx);
            // holeDefaults rereads the entry, so the boxes then show the value as stored. After a
            // polar edit, for example, the rebuilt x and y appear again as distance and angle.
            holeDefaults();
        }
        private void movyTb_Validating(object sender, CancelEventArgs e) {
            if (m_defaults_is_running) return;
            bool isPolar = false;
            Cpl_Net.Main.cfgGet(new object[] { "ATH_MENU", "POLAR" }, ref isPolar);
            Cpl_Net.Point3d orig = Cpl_Net.Point3d.kOrigin;
            string key = "";
            if (Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref key))
                _editObjData.get(new object[] { "BT", key, "MOV" }, ref orig);


            double dist = 0;
            // In polar mode this box holds the angle and the distance is kept. For example, (10,0)
            // with the angle set to 90 degrees becomes (0,10).
            if (isPolar) {
                double angle = Cpl_Net.Main.angle(Cpl_Net.Point3d.kOrigin, orig);
                dist = angle;
                movyTb.getVal(ref dist);
                double odist = Cpl_Net.Point3d.kOrigin.distanceTo(orig);
                orig = Cpl_Net.Main.polar(Cpl_Net.Point3d.kOrigin, dist, odist);
            } else {
                dist = orig.y;
                movyTb.getVal(ref dist);
                orig.y = dist;
            }
            _editObjData.set(new object[] { "BT", key, "MOV" }, orig);

            Cpl_Net.Matrix3d mtx;
            mtx = Cpl_Net.Main.gMtxLocal(_editObjData.get(new object[] { "BT", key }));
            _editObjData.set(new object[] { "BT", key, "MTX" }, mtx);
            holeDefaults();
        }
        /// <summary>
        /// The rotation is written to the current key. If no key is stored, the key is an empty
        /// string.
        /// </summary>
        private void rotTb_Validating(object sender, CancelEventArgs e) {
            if (m_defaults_is_running) return;
            string key = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref key);
            double rot = 0;
            // If getVal cannot read the box, rot keeps its starting value, so the rotation written
            // is 0.
            rotTb.getVal(ref rot);
            _editObjData.set(new object[] { "BT", key, "ROT" }, rot);
            Cpl_Net.Matrix3d mtx;
            mtx = Cpl_Net.Main.gMtxLocal(_editObjData.get(new object[] { "BT", key }));
            _editObjData.set(new object[] { "BT", key, "MTX" }, mtx);

            holeDefaults();
        }

        private void mirxChk_CheckedChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            object[] kKeyLst = new object[0];
            if (_editObjData != null) {
                _editObjData.dir("BT", ref kKeyLst);
                Array.Sort(kKeyLst, new AlphanumericComparer());
            }
            Cpl_Net.Vector3d scal = new Cpl_Net.Vector3d(1, 1, 1);
            string key = "";
            if (Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref key))
                _editObjData.get(new object[] { "BT", key, "SCAL" }, ref scal);
            // A mirror is a negative scale on that axis. The magnitude is not kept; checking sets
            // -1 and unchecking sets 1.
            scal.x = (mirxChk.Checked ? -1 : 1);
            _editObjData.set(new object[] { "BT", key, "SCAL" }, scal);
            Cpl_Net.Matrix3d mtx;
            mtx = Cpl_Net.Main.gMtxLocal(_editObjData.get(new object[] { "BT", key }));
            _editObjData.set(new object[] { "BT", key, "MTX" }, mtx);
            holeDefaults();
        }
        /// <summary>
        /// Same as mirxChk_CheckedChanged for the Y component. A scale of (1,1) becomes (1,-1) when
        /// checked, and mtxDefaults then shows the box checked because y is negative.
        /// </summary>
        private void miryChk_CheckedChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            Cpl_Net.Vector3d scal = new Cpl_Net.Vector3d(1, 1, 1);
            string key = "";
            if (Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref key))
                _editObjData.get(new object[] { "BT", key, "SCAL" }, ref scal);
            scal.y = (miryChk.Checked ? -1 : 1);
            _editObjData.set(new object[] { "BT", key, "SCAL" }, scal);
            Cpl_Net.Matrix3d mtx;
            mtx = Cpl_Net.Main.gMtxLocal(_editObjData.get(new object[] { "BT", key }));
            _editObjData.set(new object[] { "BT", key, "MTX" }, mtx);
            holeDefaults();
        }

        /// <summary>
        /// Refreshes the contour tab from the edited object. If the stored BT key no longer exists
        /// it falls back to the first key. It then stores SOURCE and BT back and refills the list,
        /// preview and placement fields.
        /// </summary>
        void holeDefaults() {
            m_defaults_is_running = true;
            
            object[] kKeyLst = new object[0];
            if (_editObjData != null) {
                _editObjData.dir("BT", ref kKeyLst);
                Array.Sort(kKeyLst, new AlphanumericComparer());
            }

            string btKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref btKey);
            if (!(CplArray.Contains(kKeyLst, btKey))
                && kKeyLst.Length > 0) btKey = (string)kKeyLst[0];


            Cpl_Net.DataItem source = sourceLst();
            // The guard flag is set, so refilling and reselecting the combo box does not run
            // sourceCb_SelectedIndexChanged.
            sourceCb.addDataItemValues(source);

            string sourceKey = "";
            // The source is the entry's GEN TYPE. An entry without a type counts as DWG. With no
            // entries at all, the first source key is used.
            if (btKey.Length > 0 && _editObjData.get(new object[] { "BT", btKey, "GEN", "TYPE" }, ref sourceKey))
                _editObjData.get(new object[] { "BT", btKey, "GEN", "TYPE" }, ref sourceKey);
            else if (btKey.Length > 0)
                sourceKey = "DWG";
            else {
                object[] keyLst = new object[0];
                source.getKeyList(ref keyLst);
                if (keyLst.Length > 0)
                    sourceKey = (string)keyLst[0];
            }
            // SOURCE and BT are written back so later handlers read the corrected key, for example
            // the first sorted key when the stored one was removed.
            Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "SOURCE" }, sourceKey);
            Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "BT" }, btKey);
            sourceCb.selectDataItemKey(sourceKey, source);



            // A drawn contour cannot be edited in detail from a sub-dialog.
            detailBtn.Enabled = (isSubDlg() && sourceKey == "DWG" ? false : true);


            // Liste und Kontur
            bool onlydrill = true;
            // The list is rebuilt on every refresh, in sorted key order.
            holeLstLb.Items.Clear();
            foreach (string idx in kKeyLst)
            {
                // Entries whose label comes out empty are not added. List positions then no longer
                // line up with the sorted keys.
                string outlLbl = outlLabel(_editObjData.get(new object[] { "BT", idx, "GEN" }));
                if (outlLbl.Length > 0)
                    holeLstLb.Items.Add(outlLbl);

                string oType = "";
                _editObjData.get(new object[] { "BT", idx, "GEN", "TYPE" }, ref oType);
                if (oType == "" || oType != "DRILL")
                    onlydrill = false;
            }
            objLabelLbl.Text = Cpl_Net.Main.objLabelHeader(genFromObj(_editObjData));
            if (kKeyLst.Length > 0)
            {
                // The selection is set by position in the sorted key list.
                if (CplArray.Contains(kKeyLst, btKey))
                    holeLstLb.SelectedIndex = CplArray.IndexOf(kKeyLst, btKey);
                remContextMenu.Enabled = true;
            }
            else
                remContextMenu.Enabled = false;

            // Same no-contours block as in adminDefaults: the preview and the favourites save
            // button are turned off, and the error text is shown.
            if (kKeyLst.Length == 0) {
                imgDp.Enabled = false;
                errMsg.Visible = true;
                errMsg.Text = Cpl_Net.Main.getMsg("ATH_OBJ_149", "Keine Konturen");
                athFavoritCtrl1.SaveBtn.Enabled = false;
            } else {
                imgDp.Enabled = true;
                updateImage("HOLE");
                errMsg.Visible = false;
                athFavoritCtrl1.SaveBtn.Enabled = true;
            }


            // Elemente setzen
            Control[] LstCtrl = new Control[] { kRadio, fRadio, sRadio, layerBtn, hatchBtn };
            foreach (Control Ctrl in LstCtrl)
                Ctrl.Enabled = !onlydrill;

            // Abmessung
            mtxDefaults();
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Shows the current entry's placement. Without a stored BT key the identity placement is
        /// shown. The controls are disabled when there is no key.
        /// </summary>
        void mtxDefaults() {
            m_defaults_is_running = true;

            object[] kKeyLst = new object[0];
            if (_editObjData != null) {
                _editObjData.dir("BT", ref kKeyLst);
                Array.Sort(kKeyLst, new AlphanumericComparer());
            }

            string btKey = "";
            // btKeyExist is true only when BT could be read from config. A stored key that is no
            // longer valid is replaced by the first key before the reads below.
            bool btKeyExist = Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref btKey);
            if (!(CplArray.Contains(kKeyLst, btKey))
                && kKeyLst.Length > 0) btKey = (string)kKeyLst[0];

            // Verschiebung
            Cpl_Net.Point3d orig = Cpl_Net.Point3d.kOrigin;
            Cpl_Net.Vector3d scal = new Cpl_Net.Vector3d(1, 1, 1);
            double rot = 0;
            if (btKeyExist) {
                _editObjData.get(new object[] { "BT", btKey, "MOV" }, ref orig);
                _editObjData.get(new object[] { "BT", btKey, "SCAL" }, ref scal);
                _editObjData.get(new object[] { "BT", btKey, "ROT" }, ref rot);
            }

            bool isPolar = false;
            Cpl_Net.Main.cfgGet(new object[] { "ATH_MENU", "POLAR" }, ref isPolar);
            // origDefaults fills the two position boxes and checks the radio for the current POLAR
            // flag.
            origDefaults(orig, isPolar, Cpl_Net.lUnit.kUnitless);





            // rotieren
            rotTb.setVal(rot);


            // spiegeln
            mirxChk.Checked = (scal.x < 0);
            miryChk.Checked = (scal.y < 0);


            Control[] LstCtrl = new Control[] {
                rectRadio, polarRadio, movxTb, movyTb, txLbl, tyLbl,
                rotTb, mirxChk, miryChk};
            // With no contour, the placement controls listed here are disabled.
            foreach (Control Ctrl in LstCtrl)
                Ctrl.Enabled = (btKey.Length > 0);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Fills the position boxes as X/Y or as distance/angle, converted by the drawing unit.
        /// kUnitless means the current drawing unit is used. Checking a radio here does not write
        /// back, because the guard flag is set.
        /// </summary>
        void origDefaults(Cpl_Net.Point3d orig, bool isPolar, Cpl_Net.lUnit defunit) {
            m_defaults_is_running = true;

            txLbl.Text = (isPolar ? "--" : "X");
            tyLbl.Text = (isPolar ? "<" : "Y");

            defunit = (defunit == Cpl_Net.lUnit.kUnitless ? Cpl_Net.Main.acadUnitGet() : defunit);
            double dist = 0, angle = 0;
            if ((object)orig != null) {
                // Distance and angle are computed for both modes but shown only in polar mode; for
                // (3,4) the distance is 5.
                dist = Cpl_Net.Point3d.kOrigin.distanceTo(orig);
                angle = Cpl_Net.Main.angle(Cpl_Net.Point3d.kOrigin, orig);
            }

            cplEditProp prop = new cplEditProp();
            prop.format = (Cpl_Net.lFormat)getFormat();
            prop.prec = 1;
            prop.flag = 1 + 64;
            if (isPolar) {
                polarRadio.Checked = true;
                // Each value shown goes through acad_unit_cv with the chosen unit. MOV itself is
                // not changed here.
                Cpl_Net.Main.acad_unit_cv(ref dist, defunit);
                movxTb.setVal(dist);
                // The second box switches between angle and length input, so its edit flags are
                // reset on every mode change.
                prop.type = cplTextBox.type.kAngle;
                movyTb.setEditFlags(prop);
                Cpl_Net.Main.acad_unit_cv(ref angle, defunit);
                movyTb.setVal(angle);

            } else {
                rectRadio.Checked = true;
                double valX = orig.x;
                Cpl_Net.Main.acad_unit_cv(ref valX, defunit);
                movxTb.setVal(valX);
                prop.type = cplTextBox.type.kFloat;
                movyTb.setEditFlags(prop);
                double valY = orig.y;
                Cpl_Net.Main.acad_unit_cv(ref valY, defunit);
                movyTb.setVal(valY);
            }
            m_defaults_is_running = false;
        }
        /// <summary>
        /// Only the displayed label changes with the country. The stored multi-language LABEL is
        /// left as it is.
        /// </summary>
        private void countryCb_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            string oldCountry = "-1";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "COUNTRY" }, ref oldCountry);

            string oldBez = "";
            _editObjData.get(new object[] { "", "LABEL" }, ref oldBez);

            oldCountry = countryCb.getCountryCode(countryCb.SelectedIndex);
            // bezGet picks the text for the newly chosen country out of the stored LABEL.
            labelTb.Text = Cpl_Net.Main.bezGet(oldBez, oldCountry);

            // Stored so the label edit and validation handlers work with the same country.
            Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "COUNTRY" }, oldCountry);

            // adminDefaults reads COUNTRY back and reselects it, and the guard flag keeps that
            // from re-entering this handler.
            adminDefaults();
        }
        private void labelEditBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            string oldCountry = "-1";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "COUNTRY" }, ref oldCountry);

            string oldBez = "";
            _editObjData.get(new object[] { "", "LABEL" }, ref oldBez);

            // An empty result means the edit dialog was cancelled, and nothing is stored.
            string newBez = labelEditBtn.Clicked(oldBez, oldCountry);
            if (newBez.Length > 0) {
                labelTb.Text = Cpl_Net.Main.bezGet(newBez, oldCountry);

                _editObjData.set(new object[] { "", "LABEL" }, newBez);

                adminDefaults();
            }
        }

        private void labelTb_Validating(object sender, CancelEventArgs e) {
            if (m_defaults_is_running) return;
            string oldCountry = "-1";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "COUNTRY" }, ref oldCountry);
            string oldBez = "";
            _editObjData.get(new object[] { "", "LABEL" }, ref oldBez);

            // The textbox merges its text into the multi-language label for the current country
            // only.
            labelTb.Validate(ref oldBez, oldCountry);

            // Written back on each validation, whether or not the text changed; adminDefaults then
            // shows the merged value.
            _editObjData.set(new object[] { "", "LABEL" }, oldBez);

            adminDefaults();
        }
        private void orderTb_Validating(object sender, CancelEventArgs e) {
            if (m_defaults_is_running) return;
            // The article number is stored trimmed, and the box shows the trimmed value.
            orderTb.Text = orderTb.Text.Trim();
            _editObjData.set(new object[] { "", "ORDER" }, orderTb.Text);
            adminDefaults();
        }
        private void restoreBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            int ret = 0;
            // 1 means an object was fetched. Only then is the data normalised again.
            ret = LanlaVo.LspDlg.ObjRestore("HOLE", 1, Handle.ToInt32());
            //  bei 1 wurde Ojekt geholt
            if (ret == LanlaVo.Lsp.RET_OK)
            {
                // init runs before adminDefaults, so the BT selection and the required root keys
                // are in place.
                init();
                adminDefaults();
            }
        }

        /// <summary>
        /// The admin tab is refreshed only when ObjSave reports success.
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            if (LanlaVo.LspDlg.ObjSave("HOLE")) adminDefaults();
        }


        private void objectBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            // Hands code 3 to the caller. adminDefaults disables this button in a sub-dialog.
            m_ret = 3;
            Close();
        }

        /// <summary>
        /// Replaces the whole object with an empty HOLE type. init then refills the defaults and
        /// the caches are reused.
        /// </summary>
        private void resetBtn_Click(object sender, EventArgs e) {
            if (m_defaults_is_running) return;
            Cpl_Net.DataItem gen = new Cpl_Net.DataItem();
            gen.set(new object[] { "", "TYPE" }, "HOLE");
            _editObjData.set(null, gen);
            init();
            // defaults0 runs after init and sees the empty BT list. bgBot stays true, the style
            // controls and insert buttons are disabled, and adminDefaults shows the no-contours
            // message.
            defaults0();
            adminDefaults();
        }
        /// <summary>
        /// Refreshes the admin tab. The country comes from "*HOLE*", or else from the global
        /// "_COUNTRY", and is stored back. Name and folder are shown only when an object reference
        /// exists.
        /// </summary>
        void adminDefaults() {
            m_defaults_is_running = true;
            string oldCountry = "-1";
            if (!Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "COUNTRY" }, ref oldCountry))
                Cpl_Net.Main.cfgGet("_COUNTRY", ref oldCountry);
            countryCb.selectCountry(oldCountry);

            object[] kKeyLst = new object[0];
            if (_editObjData != null) {
                _editObjData.dir("BT", ref kKeyLst);
                Array.Sort(kKeyLst, new AlphanumericComparer());
            }

            string btKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref btKey);
            if (!(CplArray.Contains(kKeyLst, btKey))
                && kKeyLst.Length > 0) btKey = (string)kKeyLst[0];

            Cpl_Net.Ename obj = new Cpl_Net.Ename();
            _editObjData.get(new object[] { "", "OBJ" }, ref obj);
            Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "COUNTRY" }, oldCountry);
            objectBtn.Enabled = !isSubDlg();

            countryCb.selectCountry(oldCountry);

            // Name, Ordner, Bezeichnung, Artikel
            string oldBez = "";
            _editObjData.get(new object[] { "", "LABEL" }, ref oldBez);
            labelTb.Text = Cpl_Net.Main.bezGet(oldBez, oldCountry);
            objLabelLbl.Text = Cpl_Net.Main.objLabelHeader(genFromObj(_editObjData));

            string oldOrder = "";
            _editObjData.get(new object[] { "", "ORDER" }, ref oldOrder);
            orderTb.Text = oldOrder;

            if (!Cpl_Net.Ename.isNullOrEmpty(obj))
            {
                nameLbl.setTxt(_editObjData);
                folderLbl.setTxt(_editObjData);
            }
            else
            {
                nameLbl.Text = "";
                folderLbl.Text = "";
            }

            if (kKeyLst.Length == 0)
            {
                imgDp.Enabled = false;
                errMsg.Visible = true;
                errMsg.Text = Cpl_Net.Main.getMsg("ATH_OBJ_149", "Keine Konturen");
                athFavoritCtrl1.SaveBtn.Enabled = false;
            }
            else
            {
                imgDp.Enabled = true;
                updateImage("ADMIN");
                errMsg.Visible = false;
                athFavoritCtrl1.SaveBtn.Enabled = true;
            }
            // Saving is only offered with at least one contour.
            saveBtn.Enabled = (kKeyLst.Length > 0);
            m_defaults_is_running = false;
        }


        /// <summary>
        /// Lists the source keys DWG, DRILL and OUTLINE in a fixed order. sourceCb indexes are
        /// mapped back to keys by this order, so it must not change independently of the combo box
        /// contents.
        /// </summary>
        static Cpl_Net.DataItem sourceLst() {
            Cpl_Net.DataItem ret = new Cpl_Net.DataItem();
            ret.set("DWG", Cpl_Net.Main.getMsg("ATH_SHEET_075", "Eingabe"));
            ret.set("DRILL", Cpl_Net.Main.getMsg("ATH_MAT023", "Bohrung"));
            ret.set("OUTLINE", Cpl_Net.Main.getMsg("ATH_MAT018", "Kontur"));
            return ret;
        }
        /// <summary>
        /// Returns a copy of the root data without the bookkeeping keys CHANGE, CREATE, OBJ and
        /// NAME. Layer and hatch dialogs and the label header see only the object's geometry and
        /// style.
        /// </summary>
        Cpl_Net.DataItem genFromObj(Cpl_Net.DtaFilePointer editObj)
        {
            Cpl_Net.DataItem ret = editObj.get("");
            string[] keys = new string[] { "CHANGE", "CREATE", "OBJ", "NAME" };
            foreach (string key in keys)
                ret.set(key, null);
            return ret;
        }
        /// <summary>
        /// Normalises the edited object and the "*HOLE*" config before the first display. It picks
        /// a valid BT key, caches that contour's generator data under its source key, fills in any
        /// missing required keys and style defaults, and seeds the OUTLINE, DRILL and DWG caches
        /// once per session when they are missing. It returns the cleaned root data.
        /// </summary>
        Cpl_Net.DataItem init()
        {
            object[] kKeyLst = new object[0];
            _editObjData.dir("BT", ref kKeyLst);
            if (kKeyLst.Length > 0)
              Array.Sort(kKeyLst, new AlphanumericComparer());

            string btKey = "";
            Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "BT" }, ref btKey);
            if (!(CplArray.Contains(kKeyLst, btKey))
                && kKeyLst.Length > 0) btKey = (string)kKeyLst[0];
            // BT is written even when empty, so with no contours it becomes an empty string and
            // the contour branch below is skipped.
            Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "BT" }, btKey);

            string sourceKey = "";
            if (btKey.Length > 0)
            {
                // Entries without a GEN TYPE are taken as drawn contours ("DWG"), which hold a
                // bare vertex list instead of generator data.
                sourceKey = "DWG";
                _editObjData.get(new object[] { "BT", btKey, "GEN", "TYPE" }, ref sourceKey);
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "SOURCE" }, sourceKey);

                // Konturen einlesen
                if (sourceKey == "DWG")
                {
                    Cpl_Net.Vertex2Array btOutlVtx = new Cpl_Net.Vertex2Array();
                    _editObjData.get(new object[] { "BT", btKey, "GEN" }, ref btOutlVtx);
                    // Drawn contours need the typed Vertex2Array get, and generated ones the
                    // DataItem get. holeLstLb_SelectedIndexChanged and addContextMenu_Click split
                    // the same way.
                    Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", sourceKey }, btOutlVtx);
                }
                else
                {
                    Cpl_Net.DataItem btOutlDta = _editObjData.get(new object[] { "BT", btKey, "GEN" });
                    Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", sourceKey }, btOutlDta);
                }
            }




            // When a contour exists, SOURCE was just written above. So the first key, DWG, applies
            // only when there are no contours and no SOURCE from an earlier run.
            Cpl_Net.DataItem source = sourceLst();
            object[] keyLst = new object[0];
            source.getKeyList(ref keyLst);






            // An existing SOURCE setting wins. The first key of sourceLst (DWG) is used only when
            // none is stored.
            sourceKey = "";
            if (!Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "SOURCE" }, ref sourceKey)
                && keyLst.Length > 0)
                sourceKey = (string)keyLst[0];

            Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "SOURCE" }, sourceKey);
            // TYPE is forced to HOLE at the root for any object that passes through here.
            _editObjData.set(new object[] { "", "TYPE" }, "HOLE");


            // NAME, LABEL and ORDER are always set, at least to an empty string. The admin tab
            // reads them without checking.
            string[] mustKeys = new string[] { "NAME", "LABEL", "ORDER" };
            foreach (string mK in mustKeys)
            {
                if (_editObjData.get(new object[] { "", mK }) == null)
                    _editObjData.set(new object[] { "", mK }, "");
            }

            // kMilimeter is only the starting value of the out parameter. When INSUNIT is missing,
            // the drawing's current unit is written instead.
            Cpl_Net.lUnit insunit = Cpl_Net.lUnit.kMilimeter;
            // INSUNIT is written only when missing, so a restored object keeps the unit it was
            // made in.
            if (!_editObjData.get(new object[] { "", "INSUNIT" }, ref insunit))
                _editObjData.set(new object[] { "", "INSUNIT" }, Cpl_Net.Main.acadUnitGet());
            
            Cpl_Net.DataItem objdta = _editObjData.get("");
            // The defaults below are set on this root copy after objGen has run on it with 0, and
            // are written back in one call at the end.
            Cpl_Net.Main.objGen(ref objdta, 0);

            int txtgen = 0;
            if (!objdta.get("TXTGEN", ref txtgen))
            {
                txtgen = Cpl_Net.Main.objTxtBit(objdta);
                objdta.set("TXTGEN", txtgen);
            }
            int islay = 0;
            // IS_LAY defaults to the number 0, while PART_CON and PART_FILL default to the string
            // "0".
            if (!objdta.get("IS_LAY", ref islay))
                objdta.set("IS_LAY", 0);

            string partcon = "";
            if (!objdta.get("PART_CON", ref partcon))
                objdta.set("PART_CON", "0");
            string partfill = "";
            if (!objdta.get("PART_FILL", ref partfill))
                objdta.set("PART_FILL", "0");

            string hpname = "";
            // The three hatch values come from the system hatch layer settings, and only when
            // HPNAME is missing. Each is set only if its config value exists; in that case HPANG
            // and HPSCALE are set even if already present.
            if (!objdta.get("HPNAME", ref hpname)) {
                string layHpname = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH", 2 }, ref layHpname))
                    objdta.set("HPNAME", layHpname);
                double layHpang = 0;
                if (Cpl_Net.Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH", 50 }, ref layHpang))
                    objdta.set("HPANG", layHpang);
                double layHpscale = 0;
                if (Cpl_Net.Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "*HATCH", 40 }, ref layHpscale))
                    objdta.set("HPSCALE", layHpscale);
            }



            string draw = "";
            if (!objdta.get("DRAW", ref draw))
                objdta.set("DRAW", "K");
            _editObjData.set("", objdta);




            Cpl_Net.DataItem menuKonturen;
            Cpl_Net.Vertex2Array outl;

            // Each source cache is built only when it is missing, so edits made earlier in the
            // session are kept.
            if (Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "OUTLINE" }) == null)
            {
                // dlOutlInit runs with RANGE set to 2. The "*OUTL*" branch read afterwards,
                // reduced by objGenReduce, becomes the OUTLINE cache.
                Cpl_Net.Main.cfgSet(new object[] { "*OUTL*", "RANGE" }, 2);
                Cpl_Net.Main.dlOutlInit();
                menuKonturen = Cpl_Net.Main.cfgGet("*OUTL*");
                Cpl_Net.Main.objGenReduce(ref menuKonturen);
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "OUTLINE" }, menuKonturen);
            }

            if (Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "DRILL" }) == null)
            {
                Cpl_Net.Main.drillInit();
                // VIEW is set before drillGen runs, so the cached drill is generated with that
                // flag. The same flag is set again after each later drill edit.
                Cpl_Net.Main.cfgSet(new object[] { "*HZ_DRILL*", "VIEW" }, 1);
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "DRILL" },
                    Cpl_Net.Main.drillGen(Cpl_Net.Main.cfgGet("*HZ_DRILL*")));
            }

            if (Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "DWG" }) == null)
            {
                // The DWG cache is a vertex list. "*OUTL*" is loaded into a temporary drawing
                // pointer, its outline is read with gOutlAvll, and the result is converted with
                // gVllExToVll.
                Cpl_Net.Main.dlOutlInit();
                Cpl_Net.DtaFilePointer edo3 = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDtaGrxDwg, Cpl_Net.DtaFilePointer.kReadWrite);
                edo3.set(null, Cpl_Net.Main.cfgGet("*OUTL*"));
                Cpl_Net.Vertex2ArrayEx vllx = Cpl_Net.Main.gOutlAvll(edo3);
                outl = new Cpl_Net.Vertex2Array();
                Cpl_Net.Main.gVllExToVll(ref outl, ref vllx);
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "DWG" }, outl);
            }


            string countryKey = "-1";
            // The country defaults to the global "_COUNTRY" setting and is then stored under
            // "*HOLE*", so later handlers find it there.
            if (!Cpl_Net.Main.cfgGet(new object[] { "*HOLE*", "COUNTRY" }, ref countryKey))
            {
                Cpl_Net.Main.cfgGet("_COUNTRY", ref countryKey);
                Cpl_Net.Main.cfgSet(new object[] { "*HOLE*", "COUNTRY" }, countryKey);
            }
            return genFromObj(_editObjData);
        }
        /// <summary>
        /// Rebuilds the "BT" list under consecutive keys "1", "2", "3" and so on, in alphanumeric
        /// order, so the keys match list-box positions again after a removal. For example, keys 1,
        /// 3, 4 become 1, 2, 3, in the same order. The whole "BT" branch is replaced in one set
        /// call.
        /// </summary>
        void btRenumber(Cpl_Net.DtaFilePointer editObj)
        {
            Cpl_Net.DataItem gen = editObj.get("BT");
            object[] keyLst = new object[0];
            gen.getKeyList(ref keyLst);

            // Alphanumeric sorting keeps "10" after "9". Plain string order would put "10" between
            // "1" and "2" and shift every later contour.
            if (keyLst.Length > 0)
                Array.Sort(keyLst, new AlphanumericComparer());
            int key = 1;
            Cpl_Net.DataItem newGen = new Cpl_Net.DataItem();
            foreach (string idx in keyLst)
            {
                string nkey = key.ToString();
                // Each entry moves whole, with GEN, placement and MTX; only its key changes.
                newGen.set(nkey, gen.get(idx));
                key++;
            }
            editObj.set("BT", newGen);
        }

        /// <summary>
        /// Builds the list-box text for one contour. Generated contours (those with a TYPE) use the
        /// first line of the label generator. Drawn vertex lists are shown as "Kontur &lt;max X&gt;
        /// x &lt;max Y&gt;", rounded to the drawing unit.
        /// </summary>
        public static string outlLabel(Cpl_Net.DataItem gen)
        {
            // dimzin is changed only while the text is formatted. It is put back before returning,
            // so the drawing keeps its own setting.
            int odimzin = (int)Cpl_Net.Main.acadGetVar("dimzin");
            // The drawing unit read here picks both the dimzin value and the unit used to round
            // vertex extents.
            Cpl_Net.lUnit oinsunit = Cpl_Net.Main.acadUnitGet();
            Cpl_Net.Main.acadSetVar("dimzin", (oinsunit == Cpl_Net.lUnit.kInch ? 3 : 8));
            string lineType = "";
            string ret = "";
            if (gen != null && gen.get("TYPE", ref lineType))
            {
                int txtgen = Cpl_Net.Main.objTxtBit(gen, false);
                // Bit 4096 is added on top of the object's own text bits for this label only. The
                // object is not stored back here.
                txtgen |= 4096;
                gen.set("TXTGEN", txtgen);
                string countryKey = "-1";
                Cpl_Net.Main.cfgGet("_COUNTRY", ref countryKey);
                string[] txtLines = new string[0];
                // If objTxtGen fails, txtLines stays empty and the label is an empty string, which
                // holeDefaults leaves out of the list.
                if (Cpl_Net.Main.objTxtGen(ref txtLines, gen, Cpl_Net.lFormat.kLblLdr, false, countryKey))
                    txtLines = Cpl_Net.Main.ldrTxtNrm(txtLines);
                if (txtLines.Length > 0)
                    ret = txtLines[0];
            }
            else
            {
                // vertex auslesen
                double mxx = 0, mxy = 0;
                Cpl_Net.Vertex2Array vll = new Cpl_Net.Vertex2Array();
                Cpl_Net.VertexArray vllx = new Cpl_Net.VertexArray();
                if (gen != null)
                {
                    gen.get(null, ref vll);
                    // The sub-lists are appended into one flat array, so the extents cover all of
                    // them together.
                    for (int kk = 0; kk < vll.len(); kk++)
                        vllx.append(vll.getVertexArray(kk));
                }
                mxx = Cpl_Net.Main.gVlExtmaxX(vllx);
                // Both extents are rounded with gRndUnit in the drawing unit before LabelFormatVal
                // formats them with precision 1.
                mxx = Cpl_Net.Main.gRndUnit(mxx, 1, oinsunit);
                mxy = Cpl_Net.Main.gVlExtmaxY(vllx);
                mxy = Cpl_Net.Main.gRndUnit(mxy, 1, oinsunit);
                string x1 = "";
                Cpl_Net.Methods.LabelFormatVal(ref x1, mxx, "kFloat", 1, Cpl_Net.Main.lunits(), false);

                string y1 = "";
                Cpl_Net.Methods.LabelFormatVal(ref y1, mxy, "kFloat", 1, Cpl_Net.Main.lunits(), false);
                ret = Cpl_Net.Main.getMsg("ATH_MAT018", "Kontur") + " " + x1 + " x " + y1;
            }
            Cpl_Net.Main.acadSetVar("dimzin", odimzin);
            return ret;
        }

        /// <summary>
        /// Bereinigte Ressourcen verwenden, Um Managed- und Nativeressourcen zu bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen bereinigt werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Only what was created in the container, here contextMenuStrip1, is disposed at this
            // point; base.Dispose handles the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HoleDlg));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.holeTab = new System.Windows.Forms.TabPage();
            this.errMsg = new SolriNia.Controls.CplErrorMsg();
            this.detailBtn = new System.Windows.Forms.Button();
            this.holeLstLb = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.remContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.objectsContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceCb = new SolriNia.Controls.CplComboBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.miryChk = new System.Windows.Forms.CheckBox();
            this.mirxChk = new System.Windows.Forms.CheckBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.rotTb = new SolriNia.Controls.cplTextBox();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.movyTb = new SolriNia.Controls.cplTextBox();
            this.movxTb = new SolriNia.Controls.cplTextBox();
            this.tyLbl = new System.Windows.Forms.Label();
            this.txLbl = new System.Windows.Forms.Label();
            this.polarRadio = new System.Windows.Forms.RadioButton();
            this.rectRadio = new System.Windows.Forms.RadioButton();
            this.adminTab = new System.Windows.Forms.TabPage();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.lbl5 = new System.Windows.Forms.Label();
            this.nameLbl = new SolriNia.Controls.CplNameLabel();
            this.lbl6 = new System.Windows.Forms.Label();
            this.folderLbl = new SolriNia.Controls.CplProdSysLabel();
            this.countryCb = new SolriNia.Controls.CplCountryComboBox();
            this.lbl4 = new System.Windows.Forms.Label();
            this.labelEditBtn = new SolriNia.Controls.CplLabelEditButton();
            this.labelTb = new SolriNia.Controls.CplLabelTextBox();
            this.lbl7 = new System.Windows.Forms.Label();
            this.orderTb = new SolriNia.Controls.cplTextBox();
            this.resetBtn = new System.Windows.Forms.Button();
            this.objectBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.restoreBtn = new System.Windows.Forms.Button();
            this.imgDp = new SolriNia.Controls.CplDisplayImage();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.hatchBtn = new SolriNia.Controls.CplHatchButton();
            this.txtgenBtn = new SolriNia.Controls.CplTxtgenButton();
            this.layerBtn = new SolriNia.Controls.CplLayerButton();
            this.sRadio = new System.Windows.Forms.RadioButton();
            this.fRadio = new System.Windows.Forms.RadioButton();
            this.kRadio = new System.Windows.Forms.RadioButton();
            this.blkInsBtn = new System.Windows.Forms.Button();
            this.outlInsBtn = new System.Windows.Forms.Button();
            this.objLabelLbl = new SolriNia.Controls.CplScrollLabel();
            this.athFavoritCtrl1 = new SolriNia.Controls.AthFavoritCtrl();
            this.panel4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.holeTab.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.gb6.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb4.SuspendLayout();
            this.adminTab.SuspendLayout();
            this.gb8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            this.gb1.SuspendLayout();
            this.athFavoritCtrl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(486, 494);
            this.panel4.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.holeTab);
            this.tabControl1.Controls.Add(this.adminTab);
            this.tabControl1.Location = new System.Drawing.Point(354, 9);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(363, 479);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // holeTab
            // 
            this.holeTab.Controls.Add(this.errMsg);
            this.holeTab.Controls.Add(this.detailBtn);
            this.holeTab.Controls.Add(this.holeLstLb);
            this.holeTab.Controls.Add(this.sourceCb);
            this.holeTab.Controls.Add(this.gb6);
            this.holeTab.Controls.Add(this.gb5);
            this.holeTab.Controls.Add(this.gb4);
            this.holeTab.Location = new System.Drawing.Point(4, 22);
            this.holeTab.Name = "holeTab";
            this.holeTab.Padding = new System.Windows.Forms.Padding(3);
            this.holeTab.Size = new System.Drawing.Size(355, 453);
            this.holeTab.TabIndex = 0;
            this.holeTab.Text = "Konturen";
            this.holeTab.UseVisualStyleBackColor = true;
            // 
            // errMsg
            // 
            this.errMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.errMsg.Location = new System.Drawing.Point(9, 201);
            this.errMsg.Name = "errMsg";
            this.errMsg.Size = new System.Drawing.Size(316, 26);
            this.errMsg.TabIndex = 3;
            // 
            // detailBtn
            // 
            this.detailBtn.Location = new System.Drawing.Point(240, 172);
            this.detailBtn.Name = "detailBtn";
            this.detailBtn.Size = new System.Drawing.Size(36, 23);
            this.detailBtn.TabIndex = 2;
            this.detailBtn.Text = "...";
            this.detailBtn.UseVisualStyleBackColor = true;
            this.detailBtn.Click += new System.EventHandler(this.detailBtn_Click);
            // 
            // holeLstLb
            // 
            this.holeLstLb.ContextMenuStrip = this.contextMenuStrip1;
            this.holeLstLb.FormattingEnabled = true;
            this.holeLstLb.Location = new System.Drawing.Point(9, 6);
            this.holeLstLb.Name = "holeLstLb";
            this.holeLstLb.Size = new System.Drawing.Size(339, 160);
            this.holeLstLb.TabIndex = 0;
            this.holeLstLb.SelectedIndexChanged += new System.EventHandler(this.holeLstLb_SelectedIndexChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addContextMenu,
            this.remContextMenu,
            this.objectsContextMenu});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(127, 70);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // addContextMenu
            // 
            this.addContextMenu.Name = "addContextMenu";
            this.addContextMenu.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.addContextMenu.ShowShortcutKeys = false;
            this.addContextMenu.Size = new System.Drawing.Size(126, 22);
            this.addContextMenu.Text = "Hinzu";
            this.addContextMenu.Click += new System.EventHandler(this.addContextMenu_Click);
            // 
            // remContextMenu
            // 
            this.remContextMenu.Name = "remContextMenu";
            this.remContextMenu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.remContextMenu.ShowShortcutKeys = false;
            this.remContextMenu.Size = new System.Drawing.Size(126, 22);
            this.remContextMenu.Text = "Entf";
            this.remContextMenu.Click += new System.EventHandler(this.remContextMenu_Click);
            // 
            // objectsContextMenu
            // 
            this.objectsContextMenu.Name = "objectsContextMenu";
            this.objectsContextMenu.Size = new System.Drawing.Size(126, 22);
            this.objectsContextMenu.Text = "Objekte <";
            this.objectsContextMenu.Click += new System.EventHandler(this.objectsContextMenu_Click);
            // 
            // sourceCb
            // 
            this.sourceCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceCb.FormattingEnabled = true;
            this.sourceCb.Items.AddRange(new object[] {
            "Normteil",
            "Halbzeug",
            "Materialkontur"});
            this.sourceCb.Location = new System.Drawing.Point(9, 174);
            this.sourceCb.Name = "sourceCb";
            this.sourceCb.Size = new System.Drawing.Size(225, 21);
            this.sourceCb.TabIndex = 1;
            this.sourceCb.SelectedIndexChanged += new System.EventHandler(this.sourceCb_SelectedIndexChanged);
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.miryChk);
            this.gb6.Controls.Add(this.mirxChk);
            this.gb6.Location = new System.Drawing.Point(267, 233);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(81, 72);
            this.gb6.TabIndex = 6;
            this.gb6.TabStop = false;
            this.gb6.Text = "Spiegelung";
            // 
            // miryChk
            // 
            this.miryChk.AutoSize = true;
            this.miryChk.Location = new System.Drawing.Point(10, 42);
            this.miryChk.Name = "miryChk";
            this.miryChk.Size = new System.Drawing.Size(33, 17);
            this.miryChk.TabIndex = 1;
            this.miryChk.Text = "Y";
            this.miryChk.UseVisualStyleBackColor = true;
            this.miryChk.CheckedChanged += new System.EventHandler(this.miryChk_CheckedChanged);
            // 
            // mirxChk
            // 
            this.mirxChk.AutoSize = true;
            this.mirxChk.Location = new System.Drawing.Point(10, 19);
            this.mirxChk.Name = "mirxChk";
            this.mirxChk.Size = new System.Drawing.Size(33, 17);
            this.mirxChk.TabIndex = 0;
            this.mirxChk.Text = "X";
            this.mirxChk.UseVisualStyleBackColor = true;
            this.mirxChk.CheckedChanged += new System.EventHandler(this.mirxChk_CheckedChanged);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.rotTb);
            this.gb5.Location = new System.Drawing.Point(173, 233);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(88, 72);
            this.gb5.TabIndex = 5;
            this.gb5.TabStop = false;
            this.gb5.Text = "Drehung";
            // 
            // rotTb
            // 
            this.rotTb.Location = new System.Drawing.Point(10, 19);
            this.rotTb.Name = "rotTb";
            this.rotTb.Size = new System.Drawing.Size(70, 20);
            this.rotTb.TabIndex = 0;
            this.rotTb.Validating += new System.ComponentModel.CancelEventHandler(this.rotTb_Validating);
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.movyTb);
            this.gb4.Controls.Add(this.movxTb);
            this.gb4.Controls.Add(this.tyLbl);
            this.gb4.Controls.Add(this.txLbl);
            this.gb4.Controls.Add(this.polarRadio);
            this.gb4.Controls.Add(this.rectRadio);
            this.gb4.Location = new System.Drawing.Point(9, 233);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(158, 72);
            this.gb4.TabIndex = 4;
            this.gb4.TabStop = false;
            this.gb4.Text = "Verschiebung";
            // 
            // movyTb
            // 
            this.movyTb.Location = new System.Drawing.Point(81, 44);
            this.movyTb.Name = "movyTb";
            this.movyTb.Size = new System.Drawing.Size(70, 20);
            this.movyTb.TabIndex = 5;
            this.movyTb.Validating += new System.ComponentModel.CancelEventHandler(this.movyTb_Validating);
            // 
            // movxTb
            // 
            this.movxTb.Location = new System.Drawing.Point(81, 18);
            this.movxTb.Name = "movxTb";
            this.movxTb.Size = new System.Drawing.Size(70, 20);
            this.movxTb.TabIndex = 2;
            this.movxTb.Validating += new System.ComponentModel.CancelEventHandler(this.movxTb_Validating);
            // 
            // tyLbl
            // 
            this.tyLbl.AutoSize = true;
            this.tyLbl.Location = new System.Drawing.Point(58, 49);
            this.tyLbl.Name = "tyLbl";
            this.tyLbl.Size = new System.Drawing.Size(13, 13);
            this.tyLbl.TabIndex = 4;
            this.tyLbl.Text = "<";
            // 
            // txLbl
            // 
            this.txLbl.AutoSize = true;
            this.txLbl.Location = new System.Drawing.Point(58, 21);
            this.txLbl.Name = "txLbl";
            this.txLbl.Size = new System.Drawing.Size(13, 13);
            this.txLbl.TabIndex = 1;
            this.txLbl.Text = "--";
            // 
            // polarRadio
            // 
            this.polarRadio.AutoSize = true;
            this.polarRadio.Location = new System.Drawing.Point(17, 45);
            this.polarRadio.Name = "polarRadio";
            this.polarRadio.Size = new System.Drawing.Size(34, 17);
            this.polarRadio.TabIndex = 3;
            this.polarRadio.Text = "->";
            this.polarRadio.UseVisualStyleBackColor = true;
            this.polarRadio.CheckedChanged += new System.EventHandler(this.polarRadio_CheckedChanged);
            // 
            // rectRadio
            // 
            this.rectRadio.AutoSize = true;
            this.rectRadio.Location = new System.Drawing.Point(17, 19);
            this.rectRadio.Name = "rectRadio";
            this.rectRadio.Size = new System.Drawing.Size(39, 17);
            this.rectRadio.TabIndex = 0;
            this.rectRadio.TabStop = true;
            this.rectRadio.Text = "XY";
            this.rectRadio.UseVisualStyleBackColor = true;
            this.rectRadio.CheckedChanged += new System.EventHandler(this.rectRadio_CheckedChanged);
            // 
            // adminTab
            // 
            this.adminTab.Controls.Add(this.gb8);
            this.adminTab.Controls.Add(this.resetBtn);
            this.adminTab.Controls.Add(this.objectBtn);
            this.adminTab.Controls.Add(this.saveBtn);
            this.adminTab.Controls.Add(this.restoreBtn);
            this.adminTab.Location = new System.Drawing.Point(4, 22);
            this.adminTab.Name = "adminTab";
            this.adminTab.Padding = new System.Windows.Forms.Padding(3);
            this.adminTab.Size = new System.Drawing.Size(355, 453);
            this.adminTab.TabIndex = 1;
            this.adminTab.Text = "Verwaltung";
            this.adminTab.UseVisualStyleBackColor = true;
            // 
            // gb8
            // 
            this.gb8.Controls.Add(this.lbl5);
            this.gb8.Controls.Add(this.nameLbl);
            this.gb8.Controls.Add(this.lbl6);
            this.gb8.Controls.Add(this.folderLbl);
            this.gb8.Controls.Add(this.countryCb);
            this.gb8.Controls.Add(this.lbl4);
            this.gb8.Controls.Add(this.labelEditBtn);
            this.gb8.Controls.Add(this.labelTb);
            this.gb8.Controls.Add(this.lbl7);
            this.gb8.Controls.Add(this.orderTb);
            this.gb8.Location = new System.Drawing.Point(7, 6);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(353, 156);
            this.gb8.TabIndex = 0;
            this.gb8.TabStop = false;
            this.gb8.Text = "Eigenschaften";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(14, 46);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(39, 13);
            this.lbl5.TabIndex = 2;
            this.lbl5.Text = "Ordner";
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(110, 23);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(35, 13);
            this.nameLbl.TabIndex = 1;
            this.nameLbl.Tag = "";
            this.nameLbl.Text = "Name";
            // 
            // lbl6
            // 
            this.lbl6.AutoSize = true;
            this.lbl6.Location = new System.Drawing.Point(14, 72);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(69, 13);
            this.lbl6.TabIndex = 4;
            this.lbl6.Tag = "";
            this.lbl6.Text = "Bezeichnung";
            // 
            // folderLbl
            // 
            this.folderLbl.AutoSize = true;
            this.folderLbl.Location = new System.Drawing.Point(110, 46);
            this.folderLbl.Name = "folderLbl";
            this.folderLbl.Size = new System.Drawing.Size(43, 13);
            this.folderLbl.TabIndex = 3;
            this.folderLbl.Text = "prodsys";
            // 
            // countryCb
            // 
            this.countryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryCb.FormattingEnabled = true;
            this.countryCb.Location = new System.Drawing.Point(113, 70);
            this.countryCb.Name = "countryCb";
            this.countryCb.Size = new System.Drawing.Size(183, 21);
            this.countryCb.TabIndex = 5;
            this.countryCb.Tag = "";
            this.countryCb.SelectedIndexChanged += new System.EventHandler(this.countryCb_SelectedIndexChanged);
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(14, 23);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(35, 13);
            this.lbl4.TabIndex = 0;
            this.lbl4.Tag = "";
            this.lbl4.Text = "Name";
            // 
            // labelEditBtn
            // 
            this.labelEditBtn.Location = new System.Drawing.Point(302, 70);
            this.labelEditBtn.Name = "labelEditBtn";
            this.labelEditBtn.Size = new System.Drawing.Size(36, 23);
            this.labelEditBtn.TabIndex = 6;
            this.labelEditBtn.Tag = "";
            this.labelEditBtn.Text = "...";
            this.labelEditBtn.UseVisualStyleBackColor = true;
            this.labelEditBtn.Click += new System.EventHandler(this.labelEditBtn_Click);
            // 
            // labelTb
            // 
            this.labelTb.Location = new System.Drawing.Point(113, 99);
            this.labelTb.Name = "labelTb";
            this.labelTb.Size = new System.Drawing.Size(225, 20);
            this.labelTb.TabIndex = 7;
            this.labelTb.Validating += new System.ComponentModel.CancelEventHandler(this.labelTb_Validating);
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(14, 128);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(36, 13);
            this.lbl7.TabIndex = 4;
            this.lbl7.Tag = "";
            this.lbl7.Text = "Artikel";
            // 
            // orderTb
            // 
            this.orderTb.Location = new System.Drawing.Point(113, 125);
            this.orderTb.Name = "orderTb";
            this.orderTb.Size = new System.Drawing.Size(225, 20);
            this.orderTb.TabIndex = 8;
            this.orderTb.Validating += new System.ComponentModel.CancelEventHandler(this.orderTb_Validating);
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new System.Drawing.Point(224, 333);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(121, 23);
            this.resetBtn.TabIndex = 6;
            this.resetBtn.Tag = "";
            this.resetBtn.Text = "Reset";
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // objectBtn
            // 
            this.objectBtn.Location = new System.Drawing.Point(224, 304);
            this.objectBtn.Name = "objectBtn";
            this.objectBtn.Size = new System.Drawing.Size(121, 23);
            this.objectBtn.TabIndex = 3;
            this.objectBtn.Tag = "";
            this.objectBtn.Text = "Objekt";
            this.objectBtn.UseVisualStyleBackColor = true;
            this.objectBtn.Click += new System.EventHandler(this.objectBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(225, 275);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(121, 23);
            this.saveBtn.TabIndex = 2;
            this.saveBtn.Tag = "";
            this.saveBtn.Text = "Speichern";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // restoreBtn
            // 
            this.restoreBtn.Location = new System.Drawing.Point(225, 246);
            this.restoreBtn.Name = "restoreBtn";
            this.restoreBtn.Size = new System.Drawing.Size(120, 23);
            this.restoreBtn.TabIndex = 1;
            this.restoreBtn.Tag = "";
            this.restoreBtn.Text = "Holen";
            this.restoreBtn.UseVisualStyleBackColor = true;
            this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
            // 
            // imgDp
            // 
            this.imgDp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imgDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDp.Location = new System.Drawing.Point(12, 37);
            this.imgDp.MinimumSize = new System.Drawing.Size(336, 301);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new System.Drawing.Size(336, 301);
            this.imgDp.TabIndex = 40;
            this.imgDp.TabStop = false;
            // 
            // gb1
            // 
            this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gb1.Controls.Add(this.hatchBtn);
            this.gb1.Controls.Add(this.txtgenBtn);
            this.gb1.Controls.Add(this.layerBtn);
            this.gb1.Controls.Add(this.sRadio);
            this.gb1.Controls.Add(this.fRadio);
            this.gb1.Controls.Add(this.kRadio);
            this.gb1.Location = new System.Drawing.Point(8, 342);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(336, 142);
            this.gb1.TabIndex = 0;
            this.gb1.TabStop = false;
            this.gb1.Text = "Darstellung";
            // 
            // hatchBtn
            // 
            this.hatchBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.hatchBtn.Image = global::SolriNia.Properties.Resources.hatch_settings;
            this.hatchBtn.Location = new System.Drawing.Point(285, 53);
            this.hatchBtn.Margin = new System.Windows.Forms.Padding(1);
            this.hatchBtn.Name = "hatchBtn";
            this.hatchBtn.Size = new System.Drawing.Size(40, 40);
            this.hatchBtn.TabIndex = 4;
            this.hatchBtn.UseVisualStyleBackColor = true;
            this.hatchBtn.Click += new System.EventHandler(this.hatchBtn_Click);
            // 
            // txtgenBtn
            // 
            this.txtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.txtgenBtn.Image = global::SolriNia.Properties.Resources.label_settings;
            this.txtgenBtn.Location = new System.Drawing.Point(285, 95);
            this.txtgenBtn.Margin = new System.Windows.Forms.Padding(1);
            this.txtgenBtn.Name = "txtgenBtn";
            this.txtgenBtn.Size = new System.Drawing.Size(40, 40);
            this.txtgenBtn.TabIndex = 5;
            this.txtgenBtn.UseVisualStyleBackColor = true;
            this.txtgenBtn.Click += new System.EventHandler(this.txtgenBtn_Click_1);
            // 
            // layerBtn
            // 
            this.layerBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.layerBtn.Image = global::SolriNia.Properties.Resources.layer_settings;
            this.layerBtn.Location = new System.Drawing.Point(285, 11);
            this.layerBtn.Margin = new System.Windows.Forms.Padding(1);
            this.layerBtn.Name = "layerBtn";
            this.layerBtn.Size = new System.Drawing.Size(40, 40);
            this.layerBtn.TabIndex = 3;
            this.layerBtn.UseVisualStyleBackColor = true;
            this.layerBtn.Click += new System.EventHandler(this.layerBtn_Click);
            // 
            // sRadio
            // 
            this.sRadio.AutoSize = true;
            this.sRadio.Location = new System.Drawing.Point(24, 81);
            this.sRadio.Name = "sRadio";
            this.sRadio.Size = new System.Drawing.Size(73, 17);
            this.sRadio.TabIndex = 2;
            this.sRadio.TabStop = true;
            this.sRadio.Text = "Schraffiert";
            this.sRadio.UseVisualStyleBackColor = true;
            this.sRadio.CheckedChanged += new System.EventHandler(this.sRadio_CheckedChanged);
            // 
            // fRadio
            // 
            this.fRadio.AutoSize = true;
            this.fRadio.Location = new System.Drawing.Point(24, 58);
            this.fRadio.Name = "fRadio";
            this.fRadio.Size = new System.Drawing.Size(55, 17);
            this.fRadio.TabIndex = 1;
            this.fRadio.TabStop = true;
            this.fRadio.Text = "Gefüllt";
            this.fRadio.UseVisualStyleBackColor = true;
            this.fRadio.CheckedChanged += new System.EventHandler(this.fRadio_CheckedChanged);
            // 
            // kRadio
            // 
            this.kRadio.AutoSize = true;
            this.kRadio.Location = new System.Drawing.Point(24, 35);
            this.kRadio.Name = "kRadio";
            this.kRadio.Size = new System.Drawing.Size(56, 17);
            this.kRadio.TabIndex = 0;
            this.kRadio.TabStop = true;
            this.kRadio.Text = "Kontur";
            this.kRadio.UseVisualStyleBackColor = true;
            this.kRadio.CheckedChanged += new System.EventHandler(this.kRadio_CheckedChanged);
            // 
            // blkInsBtn
            // 
            this.blkInsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.blkInsBtn.Location = new System.Drawing.Point(12, 491);
            this.blkInsBtn.Name = "blkInsBtn";
            this.blkInsBtn.Size = new System.Drawing.Size(100, 23);
            this.blkInsBtn.TabIndex = 1;
            this.blkInsBtn.Tag = "";
            this.blkInsBtn.Text = "Objekt >";
            this.blkInsBtn.UseVisualStyleBackColor = true;
            this.blkInsBtn.Click += new System.EventHandler(this.blkInsBtn_Click);
            // 
            // outlInsBtn
            // 
            this.outlInsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.outlInsBtn.Location = new System.Drawing.Point(118, 491);
            this.outlInsBtn.Name = "outlInsBtn";
            this.outlInsBtn.Size = new System.Drawing.Size(100, 23);
            this.outlInsBtn.TabIndex = 2;
            this.outlInsBtn.Tag = "";
            this.outlInsBtn.Text = "Konturen >";
            this.outlInsBtn.UseVisualStyleBackColor = true;
            this.outlInsBtn.Click += new System.EventHandler(this.outlInsBtn_Click);
            // 
            // objLabelLbl
            // 
            this.objLabelLbl.BackColor = System.Drawing.SystemColors.Control;
            this.objLabelLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.objLabelLbl.Location = new System.Drawing.Point(90, 13);
            this.objLabelLbl.Name = "objLabelLbl";
            this.objLabelLbl.ReadOnly = true;
            this.objLabelLbl.Size = new System.Drawing.Size(258, 13);
            this.objLabelLbl.TabIndex = 3;
            this.objLabelLbl.Text = "objLabelLbl";
            // 
            // athFavoritCtrl1
            // 
            this.athFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athFavoritCtrl1.Location = new System.Drawing.Point(12, 2);
            this.athFavoritCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.athFavoritCtrl1.Name = "athFavoritCtrl1";
            this.athFavoritCtrl1.ObjType = "HOLE";
            this.athFavoritCtrl1.RestoreBtn.BackgroundImage = global::SolriNia.Properties.Resources.favour_restore;
            this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point(36, 0);
            this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
            this.athFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
            this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.RestoreBtn.Click += new System.EventHandler(this.athFavoritCtrl1_RestoreBtn_Click);
            this.athFavoritCtrl1.SaveBtn.BackgroundImage = global::SolriNia.Properties.Resources.favour_save;
            this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point(0, 0);
            this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
            this.athFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
            this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.Size = new System.Drawing.Size(66, 31);
            this.athFavoritCtrl1.TabIndex = 2;
            // 
            // HoleDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 526);
            this.Controls.Add(this.objLabelLbl);
            this.Controls.Add(this.athFavoritCtrl1);
            this.Controls.Add(this.outlInsBtn);
            this.Controls.Add(this.blkInsBtn);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.imgDp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(739, 564);
            this.Name = "HoleDlg";
            this.Text = "Bearbeitungs-Manager";
            this.Controls.SetChildIndex(this.imgDp, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.blkInsBtn, 0);
            this.Controls.SetChildIndex(this.outlInsBtn, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.athFavoritCtrl1, 0);
            this.Controls.SetChildIndex(this.objLabelLbl, 0);
            this.panel4.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.holeTab.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.adminTab.ResumeLayout(false);
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.athFavoritCtrl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
