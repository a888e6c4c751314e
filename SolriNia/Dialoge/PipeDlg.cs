/*
 * Implements a Windows Forms dialog for editing pipe settings. The user picks a pipe group and
 * size from a catalog tree, and a preview image shows the result. All state lives in one attribute
 * set. Most handlers write one attribute and then call defaults0, which refreshes the shared draw,
 * axis and button controls, and then detailsDefaults or adminDefaults, which rebuild the active
 * page from that set. Each refresh raises m_defaults_is_running while it sets controls in code,
 * and every handler returns early while it is raised. detailsDefaults also normalises the stored
 * values against the catalog's released sizes and length keys and writes them back. The admin page
 * saves, restores, presets and resets the settings through LanlaVo and Cpl_Net calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using LanlaVo;
using Cpl_Net;
using NetBase;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Settings dialog for one pipe type. Every setting lives in the "PIPE" attribute set in
    /// _pipeData, and each handler writes one attribute and then rebuilds the controls from that
    /// set.
    /// </summary>
    public class PipeDlg : CplForm
    {
        /// <summary>
        /// Preview area. image clears its drawing and zooms to extents whenever a refresh or the
        /// layer or hatch handler redraws it.
        /// </summary>
        private CplDisplayImage imgDp;
        /// <summary>
        /// Mirrors AXIS as 1 or 0. defaults0 sets it from the stored value, and its handler writes
        /// it back.
        /// </summary>
        private CheckBox axisChk;
        /// <summary>
        /// The buttons for views 32, 2, 34, 3 and 0 have no event handlers wired here, and
        /// defaults0 keeps them disabled. Only view1Btn and view33Btn write VIEW.
        /// </summary>
        private RadioButton view32Btn;
        private RadioButton view2Btn;
        private RadioButton view34Btn;
        private RadioButton view3Btn;
        private RadioButton view33Btn;
        private RadioButton view0Btn;
        /// <summary>
        /// Top view button. It is wired to Click and writes VIEW 1.
        /// </summary>
        private RadioButton view1Btn;
        private TabPage detailsTab;
        /// <summary>
        /// Size list of the selected leaf group. Its rows follow objLst order, so SelectedIndex is
        /// also an index into that array.
        /// </summary>
        private ListBox objLb;
        /// <summary>
        /// Catalog tree of pipe groups. Its selected path is stored as STACK, and only a selected
        /// leaf node enables the pipe actions.
        /// </summary>
        private CFGTreeControl grpTv;
        private TabPage adminTab;
        private Button presetRemBtn;
        private Button resetBtn;
        private GroupBox gb2;
        private Label fLbl;
        /// <summary>
        /// Filled by adminDefaults from the linked object through setTxt, and blanked when the
        /// component has no linked object.
        /// </summary>
        private CplNameLabel nameLbl;
        private Label order2Lbl;
        private Label labelLbl;
    	private CplProdSysLabel folderLbl;
        private Label oLbl;
        private Label lLbl;
        private Label nLbl;
        private Button presetBtn;
        private Button objectBtn;
        private Button saveBtn;
        private Button restoreBtn;
        /// <summary>
        /// Switching pages records MODE and runs the refresh for the page that is now shown.
        /// </summary>
        private TabControl TabCtrl;
        /// <summary>
        /// Mirrors FROMLEN. Checking it stores 1, and unchecking it removes the attribute.
        /// </summary>
        private CheckBox loptChk;
        private Label lenLbl;
        private Label wUnitLbl;
        private Button orderDefBtn;
        private Label orderLbl;
        private Label weightLbl;
        private Label matLbl;
        private Label grpRemLbl;
        private Label wLabelLbl;
        private Label mLbl;
        /// <summary>
        /// Shows the LEN values of the size's length entries. Its indices line up with the key list
        /// read from LL, which holds the LID values.
        /// </summary>
        private ComboBox lenCb;
        private CplHatchButton hatchBtn;
        private CplTxtgenButton txtgenBtn;
        private CplLayerButton layerBtn;
        private GroupBox gb1;
        private RadioButton hatchedRadio;
        private RadioButton sectRadio;
        private RadioButton hideRadio;
        /// <summary>
        /// Header line built by objLabelHeader from a fresh GEN of the current attributes. On
        /// either page it is blanked while no leaf group is selected.
        /// </summary>
        private CplScrollLabel obj_label;
        /// <summary>
        /// Favorites control for PIPE. Its save button follows the leaf selection, and its restore
        /// button triggers a refresh chosen by MODE.
        /// </summary>
        private AthFavoritCtrl athFavoritCtrl1;
        /// <summary>
        /// Single source of truth for the dialog state. MODE, VIEW, DRAW, STACK, DN, LID, AXIS,
        /// FROMLEN, ORDER, LEN, MAT and INSUNIT are read from and written back to this set.
        /// </summary>
        private AttributeMgr _pipeData = new AttributeMgr("PIPE");
        /// <summary>
        /// Designer component container. Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Only builds the controls. The values in _pipeData appear in them once DlgInit has run
        /// its refreshes.
        /// </summary>
        public PipeDlg()
        {
            InitializeComponent();
            // Set only after InitializeComponent, so the base form treats the controls as ready
            // only once they all exist.
            m_isInitialized = true;
        }
		
        /// <summary>
        /// Call order matters. The resource maps must be filled before the first refresh, and the
        /// tree must exist before defaults0 and detailsDefaults call setTreeNode on it.
        /// </summary>
        public override void DlgInit()
        {
            // Takes the caption from a resource key with a German fallback, then sets the help
            // topic and m_bez to PIPE, the same type name the other PIPE calls use.
            setFormText("ATH_DCL_HLBZ_203", "Rohrleitung");
            m_helpTopic = "ath_pipe";
            m_bez = "PIPE";

            // setRscMAP and setTooltipMAP add their entries and then apply them with upd.
            // setHelpMAP only adds its entries.
            setRscMAP();
            setTooltipMAP();
            setHelpMAP();

            // Fills the catalog tree from the pipe configuration branch. The stored STACK path is
            // selected against this tree later.
            grpTv.createTree(null, new string[] {"*ATH_PIPE*"});

            // defaults0 sets the shared controls first; detailsDefaults then fills the details
            // page, which is selected at start.
            defaults0();
            detailsDefaults();
        }

        /// <summary>
        /// Pairs each control name with a resource key and a German fallback text. The upd call
        /// with "RSC" at the end applies the whole map to the form's controls.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(axisChk.Name, "ATH_DCL_HLBZ_232", "Achsen"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_HLBZ_122", "Darstellung"));
            RSC_MAP.Add(new CtrlResourceItem(hideRadio.Name, "ATH_DCL_HLBZ_218", "Verdeckt"));
            RSC_MAP.Add(new CtrlResourceItem(sectRadio.Name, "ATH_DCL_HLBZ_229", "Schnitt"));
            RSC_MAP.Add(new CtrlResourceItem(hatchedRadio.Name, "ATH_DCL_HLBZ_220", "Schraffiert"));
            
            // btn_OK and btn_Cancel are not declared in this class, so they come from the CplForm
            // base, as do btn_Help and panel4.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            
            RSC_MAP.Add(new CtrlResourceItem(detailsTab.Name, "ATH_DCL_HLBZ_134", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(wLabelLbl.Name, "ATH_PIPE_007", "Gewicht"));
            RSC_MAP.Add(new CtrlResourceItem(wUnitLbl.Name, "ATH_PIPE_008", "kg/Stck"));
            RSC_MAP.Add(new CtrlResourceItem(orderDefBtn.Name, "ATH_DCL_HLBZ_212", "Artikel..."));
            RSC_MAP.Add(new CtrlResourceItem(lenLbl.Name, "ATH_DCL_HLBZ_211", "Länge"));
            RSC_MAP.Add(new CtrlResourceItem(loptChk.Name, "ATH_PIPE_009", "Von Länge"));

            RSC_MAP.Add(new CtrlResourceItem(adminTab.Name, "ATH_DCL_BGR_073", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_PIPE_012", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(nLbl.Name, "ATH_DCL_BLCH_158", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(fLbl.Name, "ATH_PIPE_013", "Ordner"));
            RSC_MAP.Add(new CtrlResourceItem(lLbl.Name, "ATH_DCL_BGR_007", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(oLbl.Name, "ATH_DCL_BGR_008", "Artikel"));
            RSC_MAP.Add(new CtrlResourceItem(restoreBtn.Name, "ATH_DCL_BGR_003", "Holen"));
            RSC_MAP.Add(new CtrlResourceItem(saveBtn.Name, "ATH_DCL_BGR_004", "Speichern"));
            // The key string differs from the designer text, so the caption comes from the
            // resource key when it resolves.
            RSC_MAP.Add(new CtrlResourceItem(objectBtn.Name, "ATH_PIPE_010\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(presetBtn.Name, "ATH_PIPE_011", "Als Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(presetRemBtn.Name, "ATH_PIPE_307", "Vorgabe entfernen"));
            RSC_MAP.Add(new CtrlResourceItem(resetBtn.Name, "ATH_DCL_BLCH_156", "Reset"));
            
            upd("RSC", Controls);
        }

        /// <summary>
        /// Tooltips are defined only for the seven view buttons, each paired with a resource key
        /// and a German fallback description.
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
        /// Help texts for the three base-form buttons. Unlike the other two maps, this one is not
        /// followed by an upd call.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017",
                                             "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019",
                                             "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020",
                                             "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        
        /// <summary>
        /// Because it is wired to Click, this runs on every click, even when top view is already
        /// checked, and then runs both refreshes.
        /// </summary>
        private void view1Btn_Click(object sender, EventArgs e)
        {
            // Every handler returns early while a refresh is running. The refresh sets Checked,
            // SelectedIndex and tree selection in code, which raises these same events, and
            // without the guard they would write partial state back into _pipeData.
            if (m_defaults_is_running) return;

            // defaults0 maps VIEW 1 to 0 only in a local variable and never writes it back.
            // detailsDefaults keeps 1 and stores it.
            _pipeData.att_set("VIEW", 1);
            defaults0();
            detailsDefaults();
        }

        /// <summary>
        /// Wired to CheckedChanged, not Click, so it also runs when the button becomes checked by
        /// other means; the guard above filters out the refresh-driven cases.
        /// </summary>
        private void view33Btn_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // 33 is outside defaults0's short list, but detailsDefaults accepts it and writes it
            // back unchanged.
            _pipeData.att_set("VIEW", 33);
            defaults0();
            detailsDefaults();
        }

        private void axisChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // The stored AXIS value is overwritten right away. Only the checkbox state, 1 or 0, is
            // stored.
            int cc = 1;
            _pipeData.att_get("AXIS", ref cc);
            cc = ((axisChk.Checked) ? 1 : 0);
            _pipeData.att_set("AXIS", cc);

            // Only defaults0 runs here, because axis display does not change the details page.
            defaults0();
        }

        /// <summary>
        /// Builds the preview parameters the same way as the end of detailsDefaults: one item
        /// holding GEN under index "1" and one holding VIEW.
        /// </summary>
        private void layerBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            if (layerBtn.openDlg("PIPE"))
            {
                // After the layer dialog accepts, the preview is rebuilt from the current settings
                // with the stored VIEW. The VIEW falls back to 1 when GEN holds none.
                DataItem gen = _pipeData.gen_from_cfg(false);
                int cc = 1;
                gen.get((object) "VIEW", ref cc);
                DataItem pathObj = new DataItem();
                pathObj.set((object) new object[] {"1", "GEN"}, (object) _pipeData.gen_from_cfg(false));
                DataItem parm = new DataItem();
                parm.set((object) "VIEW", (object) cc);
                image(pathObj, parm);
            }
        }

        /// <summary>
        /// Same flow as layerBtn_Click, driven by the hatch settings dialog. The preview is redrawn
        /// only when openDlg returns true.
        /// </summary>
        private void hatchBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            if (hatchBtn.openDlg("PIPE"))
            {
                DataItem gen = _pipeData.gen_from_cfg(false);
                int cc = 1;
                gen.get((object) "VIEW", ref cc);
                DataItem pathObj = new DataItem();
                pathObj.set((object) new object[] {"1", "GEN"}, (object) _pipeData.gen_from_cfg(false));
                DataItem parm = new DataItem();
                parm.set((object) "VIEW", (object) cc);
                image(pathObj, parm);
            }
        }

        /// <summary>
        /// Opens the txtgenBtn dialog for PIPE. Its result is ignored, and no refresh or redraw
        /// follows.
        /// </summary>
        private void txtgenBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            txtgenBtn.openDlg("PIPE");
        }

        private void hideRadio_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // DRAW codes are V (hidden), K (section) and H (hatched). Every refresh maps an
            // unknown code to K.
            _pipeData.att_set("DRAW", "V");
            // Only detailsDefaults runs. The clicked radio already shows the new state, so
            // defaults0 is not needed to check it.
            detailsDefaults();
        }

        private void sectRadio_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            _pipeData.att_set("DRAW", "K");
            detailsDefaults();
        }

        private void hatchedRadio_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // The three radio handlers differ only in the DRAW code they store.
            _pipeData.att_set("DRAW", "H");
            detailsDefaults();
        }

        /// <summary>
        /// Both branches run defaults0 first, so the shared controls are current before the page
        /// refresh sets its own enabled states on top.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            if (TabCtrl.SelectedTab == detailsTab)
            {
                // MODE records the active page. The favorites restore handler uses it to decide
                // which page to rebuild.
                _pipeData.att_set("MODE", "DETAILS");
                defaults0();
                detailsDefaults();
            }
            else if (TabCtrl.SelectedTab == adminTab)
            {
                _pipeData.att_set("MODE", "ADMIN");
                defaults0();
                adminDefaults();
            }
        }

        /////////////////////////////////////  Main Dialog Actions
        ////////////////////////////////////////////////////

        private void defaults0()
        {
            // Raises the guard for the whole refresh; it is cleared again at the end.
            m_defaults_is_running = true;
            string mode = "";
            _pipeData.att_get("MODE", ref mode);
            Ename objkey = new Ename();
            DtaFilePointer obj = new DtaFilePointer();
            // The edited component is opened only when editObj supplies a key. Otherwise obj keeps
            // the empty pointer it was created with, and that pointer is passed to close.
            if (Cpl_Net.Main.editObj(ref objkey, "PIPE"))
                obj = DtaFilePointer.open(DtaType.COMPONENT, DtaFilePointer.kReadWrite,
                                          (object) objkey, (object) null);

            // -1 is the default when VIEW is unset, and the check below turns it into 0.
            int v = -1;
            _pipeData.att_get("VIEW", ref v);
            int[] views = new int[] {0, 1, 2};
            // This method accepts only views 0, 1 and 2 and falls back to 0. detailsDefaults uses
            // a wider set with a fallback of 1.
            if (!CplArray.Contains(views, v)) v = 0;

            // An unset or unknown DRAW becomes K, the same fallback detailsDefaults uses. This
            // method does not write it back, so only the radios reflect it.
            string r = "";
            _pipeData.att_get("DRAW", ref r);
            string[] allowed = new string[] {"V", "K", "H"};
            if (!CplArray.Contains(allowed, r)) r = "K";

            // Default catalog path when STACK is unset. att_get overwrites it when a value is
            // stored.
            string[] path = new string[] {"POLO"};
            _pipeData.att_get("STACK", ref path);
            // setTreeNode selects the stored path, so the leaf test below checks the stored STACK
            // rather than the node last clicked. The raised guard stops AfterSelect from writing
            // it back.
            grpTv.setTreeNode(path);
            bool selected = false;
            // Only a leaf node of the tree, one with no children, counts as a selectable pipe
            // group. Branch nodes leave all dependent actions disabled.
            if (grpTv.SelectedNode != null)
                selected = (grpTv.SelectedNode.FirstNode == null);
            // AXIS defaults to 1, so the axis box starts checked when nothing is stored.
            int a = 1;
            _pipeData.att_get("AXIS", ref a);

            obj_label.Text = Cpl_Net.Main.objLabelHeader(_pipeData.gen_from_cfg(false));
            hideRadio.Checked = ("V".Equals(r));
            sectRadio.Checked = ("K".Equals(r));
            hatchedRadio.Checked = ("H".Equals(r));
            axisChk.Checked = (a == 1);

            // These view buttons are always disabled. Only top and bottom view are enabled, and
            // that happens in detailsDefaults and adminDefaults.
            view0Btn.Enabled = view32Btn.Enabled = view2Btn.Enabled = view34Btn.Enabled = view3Btn.Enabled = false;
            // These three buttons and the favorites save button follow the leaf test.
            // detailsDefaults sets them again for its own page when it runs afterwards.
            layerBtn.Enabled = hatchBtn.Enabled = txtgenBtn.Enabled = selected;
            athFavoritCtrl1.SaveBtn.Enabled = selected;

            DtaFilePointer.close(ref obj);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Clears the preview drawing and zooms the display to its extents.
        /// </summary>
        private void image(DataItem obj, DataItem parm)
        {
            imgDp.gdx().clear();
            imgDp.zoomExtents();
        }

        private void grpTv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_defaults_is_running) return;
            // Stores the full tree path of the new selection as STACK before the details page is
            // rebuilt from it.
            string[] path = grpTv.getPath(grpTv.SelectedNode);
            // STACK is written before detailsDefaults runs. That refresh reads it back and
            // reselects the node with the guard raised, so this handler does not run again.
            _pipeData.att_set("STACK", path);

            string sizeUnit = "";
            _pipeData.att_get("DN", ref sizeUnit);
            dnSearch(path, sizeUnit);
            // A DN from the previous group that the new group lacks is replaced by detailsDefaults
            // with the new group's first released size.
            detailsDefaults();
        }

        /// <summary>
        /// Article returns 1 when the user confirms. The number is then read back from the object
        /// keyed by objKey(gen, 4).
        /// </summary>
        private void orderDefBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            DataItem gen = _pipeData.gen_from_cfg(false);
            if (LanlaVo.MfcDlg.Article(gen) == 1)
            {
                string order = "";
                LanlaVo.Ath.objOrderGet(Cpl_Net.Main.objKey(gen, 4), ref order);

                // An empty article number is stored as null, so the attribute is cleared rather
                // than set to an empty string.
                _pipeData.att_set("ORDER", (order.Length > 0) ? order : null);
                // Only the header is refreshed here. orderLbl keeps its old text until the next
                // detailsDefaults run.
                obj_label.Text = Cpl_Net.Main.objLabelHeader(_pipeData.gen_from_cfg(false));
            }
        }

        /// <summary>
        /// Reselects the stored STACK in the tree and repeats the leaf test. A list click while a
        /// branch node is stored writes nothing.
        /// </summary>
        private void objLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            string[] path = new string[] {"POLO"};
            _pipeData.att_get("STACK", ref path);
            grpTv.setTreeNode(path);
            bool selected = false;
            if (grpTv.SelectedNode != null) selected = (grpTv.SelectedNode.FirstNode == null);
            if (selected)
            {
                string dn = "";
                // objLst recomputes the released sizes. It yields the same order detailsDefaults
                // used to fill the list, which keeps the index mapping valid.
                string[] objs = objLst(path);
                // With no list selection the first size is used. An index past the end of the size
                // list gives an empty DN.
                int i1 = objLb.SelectedIndex;
                if (i1 == -1) i1 = 0;
                // Example: objs {"A","B"} with index 1 stores "B". An empty objs leaves dn as ""
                // and stores that.
                if (objs.Length > 0)
                {
                    if (objs.Length <= i1)
                        dn = "";
                    else
                        dn = objs[i1];
                }
                // DN holds the catalog entry name taken from objLst, not the displayed "DN ..."
                // text, so it can be matched against objLst again.
                _pipeData.att_set("DN", dn);
                // The rebuild sets objLb.SelectedIndex again under the guard, so this handler does
                // not recurse.
                detailsDefaults();
            }
        }

        /// <summary>
        /// Maps the chosen combo row back to a length key and stores that key as LID.
        /// </summary>
        private void lenCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // Unlike the refreshes, STACK defaults to an empty path here instead of {"POLO"}.
            string[] path = new string[0];
            _pipeData.att_get("STACK", ref path);
            string dn = "";
            _pipeData.att_get("DN", ref dn);
            // The entry path is STACK, then DN, then a trailing empty element, the same form
            // detailsDefaults uses for a size entry.
            DataItem po = Cpl_Net.Main.pipeGet(NetBase.CFG.PathAsStrArr(new object[] {path, dn, ""}));
            // When po or its LL entry is null, arry and lid both stay empty, so lenSelect equals
            // lid and nothing is written.
            DataItem ll = (po != null) ? po.get((object) "LL") : null;
            object[] arry = new object[0];
            string lid = "";
            if (ll != null)
            {
                ll.getKeyList(ref arry);
                _pipeData.att_get("LID", ref lid);
                // An unknown or missing LID falls back to the first length key.
                if (!CplArray.Contains(arry, (object) lid))
                    lid = (string) arry[0];
            }
            string lenSelect = "";
            // Example: keys {"L1","L2"} with row 1 selected give "L2". If the stored LID is "L1",
            // LID becomes "L2" and the page is rebuilt.
            if (arry.Length > 0)
            {
                // lenCb items are added in key order, so SelectedIndex maps directly back to a key
                // in arry.
                if (arry.Length <= lenCb.SelectedIndex)
                    lenSelect = "";
                else
                    lenSelect = (string) arry[lenCb.SelectedIndex];
            }

            // LID is written and the page rebuilt only on a real change. The rebuild sets
            // SelectedIndex again, and this check avoids a second refresh.
            if (lenSelect != lid)
            {
                _pipeData.att_set("LID", lenSelect);
                detailsDefaults();
            }
        }

        /// <summary>
        /// Removing FROMLEN leaves it unset, which detailsDefaults reads as 0. No refresh follows,
        /// because nothing else on the page depends on it.
        /// </summary>
        private void loptChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            if (loptChk.Checked)
                _pipeData.att_set("FROMLEN", 1);
            else
                _pipeData.att_remove("FROMLEN");
        }

        /// <summary>
        /// Rebuilds the details page from _pipeData. It normalises each attribute, writes the
        /// normalised values back, and then fills the controls.
        /// </summary>
        private void detailsDefaults()
        {
            // Raised for the whole rebuild. Setting the tree selection, list and combo indices and
            // checkboxes below raises their handlers, which then return at once.
            m_defaults_is_running = true;

            // STACK falls back to {"POLO"} when unset, as in the other refreshes.
            string[] path = new string[] {"POLO"};
            double len = 0;
            string[] objkeys = new string[0];
            _pipeData.att_get("STACK", ref path);
            grpTv.setTreeNode(path);
            bool selected = false;
            if (grpTv.SelectedNode != null)
                selected = (grpTv.SelectedNode.FirstNode == null);

            // objs holds the released sizes of the stored path. It is computed even for a branch
            // node but only used when a leaf is selected.
            string[] objs = objLst(path);
            string str3 = "";
            _pipeData.att_get("DN", ref str3);
            if (selected)
            {
                // A stored DN that is not in the released size list of the current group is
                // replaced by the first size. This happens only for a leaf group.
                if (!CplArray.Contains(objs, str3))
                {
                    if (objs.Length > 0)
                        str3 = objs[0];
                }
            }

            int v = -1;
            _pipeData.att_get("VIEW", ref v);
            // Valid views are 0, 32, 1, 33, 2, 34 and 3. Any other value becomes 1.
            if (!CplArray.Contains(new int[] {0, 32, 1, 33, 2, 34, 3}, v))
                v = 1;

            // Catalog entry for the chosen size, at path + DN. For example, STACK {"POLO"} with DN
            // "X" gives the entry under POLO/X.
            DataItem po = Cpl_Net.Main.pipeGet(NetBase.CFG.PathAsStrArr(new object[] {path, str3, ""}));
            // ll2 starts as an empty item, so a missing size gives an empty key list. When po
            // exists, its LL entry replaces ll2 and may be null, hence the check below.
            DataItem ll2 = new DataItem();
            if (po != null)
                ll2 = po.get((object) "LL");
            object[] arry = new object[0];
            string lid = "";
            if (ll2 != null)
            {
                ll2.getKeyList(ref arry);
                _pipeData.att_get("LID", ref lid);
                // LID falls back to the first available length. LEN stays 0 when the size has no
                // length list or no LID.
                if (arry.Length > 0 && !CplArray.Contains(arry, (object) lid))
                    lid = (string) arry[0];
                // Example: keys {"L1","L2"} with stored LID "L9" select "L1", and LEN is then read
                // from L1's LEN entry.
                if (lid.Length > 0)
                {
                    if (ll2 != null)
                        ll2.get((object) new object[] {lid, "LEN"}, ref len);
                }
            }

            // Same DRAW fallback as defaults0, but here the result is written back further down.
            string dr = "";
            _pipeData.att_get("DRAW", ref dr);
            string[] allowed = new string[] {"V", "K", "H"};
            if (!CplArray.Contains(allowed, dr))
                dr = "K";

            string skey = "";
            // The remark comes from the size entry and falls back to the group entry when the size
            // has none.
            if (po != null && !po.get((object) "REM", ref skey))
            {
                DataItem grpPo = Cpl_Net.Main.pipeGet(NetBase.CFG.PathAsStrArr(new object[] {path, ""}));
                if (grpPo != null)
                    grpPo.get((object) "REM", ref skey);
            }
            // INSIDE keys are read only for a leaf group. They are used below to look up the
            // cladding material.
            if (selected)
            {
                if (po != null)
                    po.get((object) "INSIDE", ref objkeys);
            }

            // MAT is looked up for the group path, not for the size entry, and its value is read
            // with a null key into mat.
            DataItem mat_att = Cpl_Net.Main.pipePropSearch(path, "MAT");
            string mat = "";
            if (mat_att != null)
                mat_att.get((object) null, ref mat);

            string matClad = "";
            if (objkeys.Length > 0)
            {
                // The cladding material is looked up through the INSIDE keys of the size. It stays
                // empty when there are none.
                mat_att = Cpl_Net.Main.pipePropSearch(objkeys, "MAT");
                if (mat_att != null) mat_att.get((object) null, ref matClad);
            }
            mat_att = Cpl_Net.Main.pipePropSearch(path, "INSUNIT");

            int iu = 0;
            // Insulation unit used when the group defines no INSUNIT.
            lUnit lunit = (lUnit) 4;
            if (mat_att != null)
            {
                mat_att.get((object) null, ref iu);
                lunit = (lUnit) iu;
            }

            bool hasW2 = false;
            double weight2 = 0;
            if (selected)
            {
                // With a length chosen, the weight comes from that length entry; otherwise it
                // comes from the size entry. hasW2 stays false when neither defines one, and the
                // weight labels are then blanked.
                if (po != null)
                    if (lid.Length > 0)
                    {
                        // The weight path is LL, then LID, then WEIGHT inside the size entry, the
                        // same length entry LEN was read from.
                        hasW2 = po.get((object) new object[] {"LL", lid, "WEIGHT"}, ref weight2);
                    }
                    else
                    {
                        hasW2 = po.get((object) "WEIGHT", ref weight2);
                    }
            }

            // Only FROMLEN 1 checks the box. An unset FROMLEN or any other value reads as
            // unchecked.
            int fl = 0;
            _pipeData.att_get("FROMLEN", ref fl);
            bool fromLen2 = (fl == 1);
            // Materials are created in the drawing before display. Empty names and "SYSTEM" are
            // skipped.
            if (mat.Length > 0 && mat != "SYSTEM")
                Cpl_Net.Main.matCreate(mat, true, false);
            if (matClad.Length > 0 && matClad != "SYSTEM")
                Cpl_Net.Main.matCreate(matClad, true, false);

            // The normalised values are written back before gen_from_cfg, so the object key and
            // label below reflect them.
            _pipeData.att_set("LID", lid);
            _pipeData.att_set("VIEW", v);
            _pipeData.att_set("DRAW", dr);
            _pipeData.att_set("LEN", len);
            _pipeData.att_set("MAT", mat);
            _pipeData.att_set("INSUNIT", lunit);
            // Writing STACK back means an unset STACK is stored as {"POLO"} after the first
            // rebuild.
            _pipeData.att_set("STACK", path);

            // gen reflects the values just written, but not ORDER and DN, which are set further
            // down.
            DataItem gen = _pipeData.gen_from_cfg(false);
            // The catalog article number comes from the chosen length entry when a LID exists, and
            // otherwise from the size entry.
            string o1 = "";
            if (lid.Length > 0)
                ll2.get((object) new object[] {lid, "ORDER"}, ref o1);
            else
            {
                if (po != null)
                    po.get((object) "ORDER", ref o1);
            }
            string o2 = "";
            // An article number already stored on the object wins. The catalog number o1 is used
            // only when objOrderGet finds none.
            if (!LanlaVo.Ath.objOrderGet(Cpl_Net.Main.objKey(gen, 4), ref o2))
                o2 = o1;
            // ORDER is overwritten on every rebuild, so a value stored by orderDefBtn lasts only
            // while objOrderGet returns it.
            _pipeData.att_set("ORDER", o2);

            // The header uses gen, which was built before ORDER was updated above.
            obj_label.Text = (selected) ? Cpl_Net.Main.objLabelHeader(gen) : "";
            if (selected && mat.Length > 0)
            {
                MatMgr ms = new MatMgr();
                string mat_eng = ms.matLabel(mat);
                // "SYSTEM" shows as blank. Example: mat "S" and matClad "SYSTEM" give the label "S
                // " (a space, then nothing).
                string label = ("SYSTEM" == mat) ? "" : mat_eng;
                label += " ";
                if (matClad.Length > 0)
                {
                    string mat_clad_eng = ms.matLabel(matClad);
                    label += ("SYSTEM" == matClad) ? "" : mat_clad_eng;
                }
                mLbl.Visible = (true);
                mLbl.Text = Cpl_Net.Main.getMsg("ATH_PIPE_002", "Material");
                matLbl.Text = (label);
            }
            else
            {
                mLbl.Visible = (false);
                matLbl.Text = ("");
            }

            // DN is written only when non-empty, so a group without released sizes does not erase
            // a stored DN.
            if (str3.Length > 0)
                _pipeData.att_set("DN", str3);

            // The list is cleared and refilled on every rebuild. A branch node leaves it empty.
            objLb.Items.Clear();
            if (selected)
            {
                // List rows are filled in objs order, so a list index equals an index into objLst.
                // Each row is "DN " + DN + DN1; for example, DN "50" and DN1 "" give "DN 50".
                foreach (string str in objs)
                {
                    // Each size entry is fetched again by name to read the DN and DN1 values for
                    // its row text.
                    DataItem pObj = Cpl_Net.Main.pipeGet(NetBase.CFG.PathAsStrArr(new object[] {path, str, ""}));
                    string dn = "";
                    pObj.get((object) "DN", ref dn);
                    string dn1 = "";
                    pObj.get((object) "DN1", ref dn1);
                    objLb.Items.Add("DN " + dn + dn1);
                }
                // After the fallback above, str3 is in objs whenever objs is not empty, so a row
                // is selected in that case.
                if (str3.Length > 0)
                    if (CplArray.Contains(objs, str3))
                        objLb.SelectedIndex = CplArray.IndexOf(objs, str3);
            }

            // The remark key is passed to getMsg with itself as the fallback, so a key with no
            // resource text appears as its raw key.
            grpRemLbl.Text = (skey.Length > 0) ? (Cpl_Net.Main.getMsg(skey, skey)) : ("");

            lenCb.Items.Clear();
            // lenCb shows length values but is indexed like arry, which holds the LID keys.
            foreach (object obj in arry)
            {
                double llen = 0;
                // Each row shows the LEN of one key. ll2 is non-null here because arry is filled
                // only from ll2.
                ll2.get((object) new object[] {obj, "LEN"}, ref llen);
                lenCb.Items.Add(llen);
            }
            if (arry.Length > 0)
            {
                lenCb.Enabled = true;
                // Setting SelectedIndex raises lenCb_SelectedIndexChanged, which the raised guard
                // ignores.
                if (arry.Length > 0 && CplArray.Contains(arry, (object) lid))
                    lenCb.SelectedIndex = CplArray.IndexOf(arry, (object) lid);
                loptChk.Enabled = true;
                // The "from length" option is kept only while lengths exist. Without lengths it is
                // disabled and unchecked.
                loptChk.Checked = (fromLen2);
            }
            else
            {
                lenCb.Enabled = false;
                loptChk.Enabled = false;
                loptChk.Checked = false;
            }
            // Without a weight, the three weight labels are blanked rather than hidden. wLabelLbl
            // gets its text back from resources when a weight appears.
            if (hasW2)
            {
                wLabelLbl.Text = Cpl_Net.Main.getMsg("ATH_PIPE_007", "Gewicht");
                weightLbl.Text = weight2.ToString();
                wUnitLbl.Text = Cpl_Net.Main.getMsg("ATH_PIPE_008", "kg/Stk.");
            }
            else
            {
                wLabelLbl.Text = "";
                weightLbl.Text = "";
                wUnitLbl.Text = "";
            }

            orderLbl.Text = o2;

            // OK and the per-object setting buttons need a leaf group.
            foreach (Control control in new Control[] {layerBtn, hatchBtn, txtgenBtn, orderDefBtn, btn_OK})
                control.Enabled = selected;

            // Only the top and bottom view buttons and the draw radios depend on the leaf test
            // here. The other view buttons stay as defaults0 left them.
            if (selected)
            {
                foreach (Control control in new Control[] {view1Btn, view33Btn, hideRadio, sectRadio, hatchedRadio})
                    control.Enabled = true;

                athFavoritCtrl1.SaveBtn.Enabled = true;
                imgDp.Enabled = true;
                // Preview data: GEN under index "1" and the normalised VIEW v.
                DataItem pathObj = new DataItem();
                pathObj.set((object) new object[] {"1", "GEN"}, (object) _pipeData.gen_from_cfg(false));
                DataItem parm = new DataItem();
                parm.set((object) "VIEW", (object) v);
                image(pathObj, parm);
            }
            else
            {
                imgDp.Enabled = true;

                foreach (Control control in new Control[] {view1Btn, view33Btn, hideRadio, sectRadio, hatchedRadio})
                    control.Enabled = false;

                athFavoritCtrl1.SaveBtn.Enabled = true;
                imgDp.Enabled = false;
            }

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Only a return of 1 from ObjRestore leads to a refresh. Any other result leaves the
        /// dialog unchanged.
        /// </summary>
        private void restoreBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            int stat = 0;
            // Handle is the form's window handle, passed to ObjRestore as an int.
            stat = LanlaVo.LspDlg.ObjRestore("PIPE", 1, Handle.ToInt32());

            if (stat == 1)
            {
                string[] path = new string[0];
                _pipeData.att_get("STACK", ref path);
                // Selects the parent of the restored path, its last element removed, before the
                // refresh re-selects STACK.
                grpTv.setTreeNode(CplArray.RemoveAt(path, path.Length - 1));
                // defaults0 then selects the full STACK again, and adminDefaults rebuilds the
                // admin page whatever MODE holds.
                defaults0();
                adminDefaults();
            }
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            DataItem d = _pipeData.gen_from_cfg(false);
            // INSUNIT is dropped and VIEW is forced to 1 in the saved data. These values are not
            // part of the stored object.
            d.set((object) "INSUNIT", (object) null);
            d.set((object) "VIEW", (object) 1);

            // Without an edited component, nothing is written to a component and only the save
            // dialog runs.
            Ename objkey = new Ename();
            DtaFilePointer obj = new DtaFilePointer();

            if (Cpl_Net.Main.editObj(ref objkey, "PIPE"))
            {
                obj = DtaFilePointer.open(DtaType.COMPONENT, DtaFilePointer.kReadWrite, (object) objkey,
                                          (object) null);
                // The settings are written to the edited component under index 0, GEN, before the
                // save dialog runs.
                obj.set((object) new object[] {0, "GEN"}, (object) d);
            }

            // The header is refreshed only when ObjSave reports success.
            if (LanlaVo.LspDlg.ObjSave("PIPE"))
                obj_label.Text = Cpl_Net.Main.objLabelHeader(_pipeData.gen_from_cfg(false));
        }

        private void objectBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // Return code 4 tells the caller to close the dialog and let the user pick an object.
            m_ret = 4;
            Close();
        }

        private void presetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            DataItem d = _pipeData.gen_from_cfg(false);
            // Presets also store no insulation unit.
            d.set((object) "INSUNIT", (object) null);
            LanlaVo.Ath.ObjPresetSave("PIPE", d);

            // adminDefaults rebuilds the page, so presetRemBtn reflects whether presets are now
            // stored for PIPE.
            adminDefaults();
        }

        private void presetRemBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            // The notice appears only when removal returns 1. The admin page is rebuilt in every
            // case, so the remove button reflects whether presets remain.
            if (LanlaVo.Ath.ObjPresetRem("PIPE") == 1)
            {
                // The notice joins the dialog title and a removal message, both from resources
                // with German fallbacks, on two lines.
                string msg = Cpl_Net.Main.getMsg("ATH_DCL_HLBZ_203", "Rohrleitung");
                msg += "\n" + Cpl_Net.Main.getMsg("ATH_ELEM_049", "Voreinstellungen entfernt");
                MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            adminDefaults();
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // When editObj finds an edited component, it is opened for writing and receives the
            // blanked fields below.
            Ename objkey = new Ename();
            DtaFilePointer obj = new DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref objkey, "PIPE"))
                obj = DtaFilePointer.open(DtaType.COMPONENT, DtaFilePointer.kReadWrite,
                                          (object) objkey, (object) null);

            // Clears the stored tree state and all attributes. MODE is then set again so that this
            // page stays the active one.
            Cpl_Net.Main.cfgSet((object) "*PIPE*_TREE", (object) null);
            // att_reset clears every attribute, so the refreshes below use their defaults: STACK
            // {"POLO"}, DRAW K, AXIS 1 and view 0.
            _pipeData.att_reset();
            _pipeData.att_set("MODE", "ADMIN");

            // Blanks name, label and article on the edited component and detaches its linked
            // object, product and system.
            obj.set((object) new object[] {"", "NAME"},
                    (object) "");
            obj.set((object) new object[] {"", "LABEL"},
                    (object) "");
            obj.set((object) new object[] {"", "ORDER"},
                    (object) "");
            obj.set((object) new object[] {"", "OBJ"},
                    (object) null);
            obj.set((object) new object[] {"", "PROD"},
                    (object) null);
            obj.set((object) new object[] {"", "SYS"},
                    (object) null);

            defaults0();
            adminDefaults();
            // Closed only after the refreshes. Each refresh opens its own pointer.
            DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// Rebuilds the admin page: the linked object's name and folder, the label and article from
        /// GEN, the button states and the preview.
        /// </summary>
        private void adminDefaults()
        {
            // Raised for the whole rebuild, because setTreeNode below would otherwise trigger
            // grpTv_AfterSelect and write STACK.
            m_defaults_is_running = true;
            Ename pipeobjkey = new Ename();
            DtaFilePointer obj = new DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref pipeobjkey, "PIPE"))
                obj = DtaFilePointer.open(DtaType.COMPONENT, DtaFilePointer.kReadWrite,
                                          (object) pipeobjkey, (object) null);


            string[] path = new string[] {"POLO"};
            _pipeData.att_get("STACK", ref path);
            grpTv.setTreeNode(path);
            bool selected = false;
            if (grpTv.SelectedNode != null)
                selected = (grpTv.SelectedNode.FirstNode == null);

            Ename objobjkey = new Ename();
            // The name and folder labels come from the linked object when the component has one;
            // otherwise they are blanked.
            bool ok = obj.get((object) new object[] {"", "OBJ"}, ref objobjkey);
            DtaFilePointer obj2 = new DtaFilePointer();
            if (ok)
                obj2 = DtaFilePointer.open(DtaType.COMPONENT, DtaFilePointer.kReadWrite,
                                           (object) objobjkey, (object) null);

            // The admin page uses defaults0's short view list, so a stored VIEW of 1 or 33 is
            // previewed as view 0 here, while detailsDefaults keeps it.
            int v = -1;
            _pipeData.att_get("VIEW", ref v);
            int[] views = new int[] {0, 1, 2};
            if (!CplArray.Contains(views, v)) v = 0;

            if (ok)
            {
                nameLbl.setTxt(obj2);
                folderLbl.setTxt(obj2);
            }
            else
            {
                nameLbl.Text = "";
                folderLbl.Text = "";
            }

            if (selected)
            {
                DataItem gen = _pipeData.gen_from_cfg(false);
                // The label is built by objLabel with "-1". ORDER is read from GEN as stored,
                // without the catalog lookup detailsDefaults performs.
                string label = Cpl_Net.Main.objLabel(gen, "-1");
                string order = "";
                gen.get((object) "ORDER", ref order);

                labelLbl.Text = label;
                order2Lbl.Text = order;
                obj_label.Text = selected ? Cpl_Net.Main.objLabelHeader(gen) : "";

                btn_OK.Enabled = true;
                saveBtn.Enabled = true;
                presetBtn.Enabled = true;
            }
            else
            {
                labelLbl.Text = "";
                order2Lbl.Text = "";
                obj_label.Text = "";

                btn_OK.Enabled = false;
                saveBtn.Enabled = false;
                presetBtn.Enabled = false;
            }

            // Presets for PIPE are kept in the configuration under *ATH_OBJ_PROP* and *PIPE*. Any
            // key found there counts as an existing preset.
            DataItem ed = Cpl_Net.Main.cfgGet((object) new object[] {"*ATH_OBJ_PROP*", "*PIPE*"});
            object[] arry = new object[0];
            if (ed != null)
                ed.getKeyList(ref arry);
            // "Remove preset" is enabled only when presets for PIPE exist in the configuration.
            presetRemBtn.Enabled = (arry.Length > 0);

            if (selected)
            {
                foreach (Control control in new Control[] {view1Btn, view33Btn, hideRadio, sectRadio, hatchedRadio})
                    control.Enabled = true;

                imgDp.Enabled = true;
                DataItem obj3 = new DataItem();
                obj3.set((object) new object[] {"1", "GEN"}, (object) _pipeData.gen_from_cfg(false));
                DataItem parm = new DataItem();
                parm.set((object) "VIEW", (object) v);
                image(obj3, parm);
            }
            else
            {
                foreach (Control control in new Control[] {view1Btn, view33Btn, hideRadio, sectRadio, hatchedRadio})
                    control.Enabled = false;

                imgDp.Enabled = false;
            }


            DtaFilePointer.close(ref obj);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Returns the entry names under path whose TYPE is "OBJECT" and that pipeReleased accepts,
        /// in catalog order. It returns an empty array when the directory is null or empty.
        /// </summary>
        private string[] objLst(string[] path)
        {
            string[] retList = new string[0];
            object[] objs = Cpl_Net.Main.pipeDir(path);
            if (objs != null)
            {
                if (objs.Length > 0)
                {
                    foreach (object obj in objs)
                    {
                        // TYPE is read from the entry at path, name and a trailing empty element,
                        // while release is checked with path and name.
                        DataItem gen = Cpl_Net.Main.pipeGet(NetBase.CFG.PathAsStrArr(new object[] {path, obj, ""}));
                        string stype = "";
                        if (gen != null)
                            gen.get((object) "TYPE", ref stype);
                        bool released = pipeReleased(NetBase.CFG.PathAsStrArr(new object[] {path, obj}));
                        // Example: entries A (TYPE OBJECT, released) and B (any other TYPE) give
                        // {"A"}.
                        if (stype == "OBJECT" && released)
                            retList = CplArray.Append(retList, (string) obj);
                    }
                }
            }
            return retList;
        }

        private bool pipeReleased(string[] path)
        {
            // An entry counts as released when dXlogand of "F" and its RELEASE value returns an
            // empty string.
            string stkdonly = "F";
            string stkrel = "";
            // A missing entry leaves RELEASE empty, and that empty value is still passed to
            // dXlogand.
            DataItem po = Cpl_Net.Main.pipeGet(NetBase.CFG.PathAsStrArr(new object[] {path, ""}));
            if (po != null)
                po.get((object) "RELEASE", ref stkrel);
            string result = Cpl_Net.Main.dXlogand(stkdonly, stkrel);

            return (result == "");
        }

        private string[] dnSearch(string[] path, string dn)
        {
            string[] matches = new string[0];
            if (dn.Length > 0)
            {
                object[] objs = Cpl_Net.Main.pipeDir(path);
                if (objs != null)
                {
                    foreach (object obj in objs)
                    {
                        string dn3 = "";
                        DataItem pobj = Cpl_Net.Main.pipeGet(NetBase.CFG.PathAsStrArr(new object[] {path, obj, ""}));
                        if (pobj != null && pobj.get((object) "DN", ref dn3) && dn == dn3)
                            matches = CplArray.Append(matches, (string) obj);
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// A MODE other than DETAILS or ADMIN, including an unset one, runs only defaults0.
        /// </summary>
        private void athFavoritCtrl1_RestoreBtn_Click_1(object sender, EventArgs e)
        {
            // MODE is read before defaults0 runs, so the page that was active picks the second
            // refresh.
            string mode = "";
            _pipeData.att_get("MODE", ref mode);
            defaults0();
            if (mode=="DETAILS")
                detailsDefaults();
            else if(mode=="ADMIN")
                adminDefaults();
        }


        /// <summary>
        /// Releases the designer container, when one exists, before the base form disposes itself.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (PipeDlg));
            this.imgDp = new CplDisplayImage();
            this.axisChk = new CheckBox();
            this.view32Btn = new RadioButton();
            this.view2Btn = new RadioButton();
            this.view34Btn = new RadioButton();
            this.view3Btn = new RadioButton();
            this.view33Btn = new RadioButton();
            this.view0Btn = new RadioButton();
            this.view1Btn = new RadioButton();
            this.detailsTab = new TabPage();
            this.lenCb = new ComboBox();
            this.loptChk = new CheckBox();
            this.lenLbl = new Label();
            this.wUnitLbl = new Label();
            this.orderDefBtn = new Button();
            this.orderLbl = new Label();
            this.weightLbl = new Label();
            this.matLbl = new Label();
            this.grpRemLbl = new Label();
            this.wLabelLbl = new Label();
            this.mLbl = new Label();
            this.objLb = new ListBox();
            this.grpTv = new CFGTreeControl();
            this.adminTab = new TabPage();
            this.presetRemBtn = new Button();
            this.resetBtn = new Button();
            this.gb2 = new GroupBox();
            this.fLbl = new Label();
            this.nameLbl = new CplNameLabel();
            this.order2Lbl = new Label();
            this.labelLbl = new Label();
            this.folderLbl = new CplProdSysLabel();
            this.oLbl = new Label();
            this.lLbl = new Label();
            this.nLbl = new Label();
            this.presetBtn = new Button();
            this.objectBtn = new Button();
            this.saveBtn = new Button();
            this.restoreBtn = new Button();
            this.TabCtrl = new TabControl();
            this.hatchBtn = new CplHatchButton();
            this.txtgenBtn = new CplTxtgenButton();
            this.layerBtn = new CplLayerButton();
            this.gb1 = new GroupBox();
            this.hatchedRadio = new RadioButton();
            this.sectRadio = new RadioButton();
            this.hideRadio = new RadioButton();
            this.obj_label = new CplScrollLabel();
            this.athFavoritCtrl1 = new AthFavoritCtrl();
            this.panel4.SuspendLayout();
            ((ISupportInitialize) (this.imgDp)).BeginInit();
            this.detailsTab.SuspendLayout();
            this.adminTab.SuspendLayout();
            this.gb2.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.gb1.SuspendLayout();
            this.athFavoritCtrl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new Point(569, 494);
            this.panel4.TabIndex = 0;
            // 
            // imgDp
            // 
            this.imgDp.Anchor = AnchorStyles.None;
            this.imgDp.BackColor = SystemColors.Control;
            this.imgDp.Cursor = Cursors.Default;
            this.imgDp.Location = new Point(56, 40);
            this.imgDp.MinimumSize = new Size(388, 298);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new Size(388, 298);
            this.imgDp.TabIndex = 1;
            this.imgDp.TabStop = false;
            // 
            // axisChk
            // 
            this.axisChk.AutoSize = true;
            this.axisChk.Location = new Point(24, 28);
            this.axisChk.Name = "axisChk";
            this.axisChk.Size = new Size(62, 17);
            this.axisChk.TabIndex = 0;
            this.axisChk.Text = "Achsen";
            this.axisChk.UseVisualStyleBackColor = true;
            this.axisChk.CheckedChanged += new EventHandler(this.axisChk_CheckedChanged);
            // 
            // view32Btn
            // 
            this.view32Btn.Appearance = Appearance.Button;
            this.view32Btn.BackgroundImage = global::SolriNia.Properties.Resources.right_b_2d;
            this.view32Btn.BackgroundImageLayout = ImageLayout.Center;
            this.view32Btn.Location = new Point(10, 165);
            this.view32Btn.Margin = new Padding(1);
            this.view32Btn.Name = "view32Btn";
            this.view32Btn.Size = new Size(40, 40);
            this.view32Btn.TabIndex = 6;
            this.view32Btn.UseVisualStyleBackColor = true;
            // 
            // view2Btn
            // 
            this.view2Btn.Appearance = Appearance.Button;
            this.view2Btn.BackgroundImage = global::SolriNia.Properties.Resources.front_b_2d;
            this.view2Btn.BackgroundImageLayout = ImageLayout.Center;
            this.view2Btn.Location = new Point(10, 210);
            this.view2Btn.Margin = new Padding(1);
            this.view2Btn.Name = "view2Btn";
            this.view2Btn.Size = new Size(40, 40);
            this.view2Btn.TabIndex = 7;
            this.view2Btn.UseVisualStyleBackColor = true;
            // 
            // view34Btn
            // 
            this.view34Btn.Appearance = Appearance.Button;
            this.view34Btn.BackgroundImage = global::SolriNia.Properties.Resources.back_b_2d;
            this.view34Btn.BackgroundImageLayout = ImageLayout.Center;
            this.view34Btn.Location = new Point(10, 253);
            this.view34Btn.Margin = new Padding(1);
            this.view34Btn.Name = "view34Btn";
            this.view34Btn.Size = new Size(40, 40);
            this.view34Btn.TabIndex = 8;
            this.view34Btn.UseVisualStyleBackColor = true;
            // 
            // view3Btn
            // 
            this.view3Btn.Appearance = Appearance.Button;
            this.view3Btn.BackgroundImage = global::SolriNia.Properties.Resources.iso_sw_b_3d;
            this.view3Btn.BackgroundImageLayout = ImageLayout.Center;
            this.view3Btn.Location = new Point(10, 295);
            this.view3Btn.Margin = new Padding(1);
            this.view3Btn.Name = "view3Btn";
            this.view3Btn.Size = new Size(40, 40);
            this.view3Btn.TabIndex = 9;
            this.view3Btn.UseVisualStyleBackColor = true;
            // 
            // view33Btn
            // 
            this.view33Btn.Appearance = Appearance.Button;
            this.view33Btn.BackgroundImage = global::SolriNia.Properties.Resources.bottom_b_2d;
            this.view33Btn.BackgroundImageLayout = ImageLayout.Center;
            this.view33Btn.Location = new Point(10, 82);
            this.view33Btn.Margin = new Padding(1);
            this.view33Btn.Name = "view33Btn";
            this.view33Btn.Size = new Size(40, 40);
            this.view33Btn.TabIndex = 4;
            this.view33Btn.UseVisualStyleBackColor = true;
            this.view33Btn.CheckedChanged += new EventHandler(this.view33Btn_CheckedChanged);
            // 
            // view0Btn
            // 
            this.view0Btn.Appearance = Appearance.Button;
            this.view0Btn.BackgroundImage = global::SolriNia.Properties.Resources.left_b_2d;
            this.view0Btn.BackgroundImageLayout = ImageLayout.Center;
            this.view0Btn.Location = new Point(10, 124);
            this.view0Btn.Margin = new Padding(1);
            this.view0Btn.Name = "view0Btn";
            this.view0Btn.Size = new Size(40, 40);
            this.view0Btn.TabIndex = 5;
            this.view0Btn.UseVisualStyleBackColor = true;
            // 
            // view1Btn
            // 
            this.view1Btn.Appearance = Appearance.Button;
            this.view1Btn.BackgroundImage = global::SolriNia.Properties.Resources.top_b_2d;
            this.view1Btn.BackgroundImageLayout = ImageLayout.Center;
            this.view1Btn.Location = new Point(10, 40);
            this.view1Btn.Margin = new Padding(1);
            this.view1Btn.Name = "view1Btn";
            this.view1Btn.Size = new Size(40, 40);
            this.view1Btn.TabIndex = 3;
            this.view1Btn.UseVisualStyleBackColor = true;
            this.view1Btn.Click += new EventHandler(this.view1Btn_Click);
            // 
            // detailsTab
            // 
            this.detailsTab.Controls.Add(this.lenCb);
            this.detailsTab.Controls.Add(this.loptChk);
            this.detailsTab.Controls.Add(this.lenLbl);
            this.detailsTab.Controls.Add(this.wUnitLbl);
            this.detailsTab.Controls.Add(this.orderDefBtn);
            this.detailsTab.Controls.Add(this.orderLbl);
            this.detailsTab.Controls.Add(this.weightLbl);
            this.detailsTab.Controls.Add(this.matLbl);
            this.detailsTab.Controls.Add(this.grpRemLbl);
            this.detailsTab.Controls.Add(this.wLabelLbl);
            this.detailsTab.Controls.Add(this.mLbl);
            this.detailsTab.Controls.Add(this.objLb);
            this.detailsTab.Controls.Add(this.grpTv);
            this.detailsTab.Location = new Point(4, 22);
            this.detailsTab.Name = "detailsTab";
            this.detailsTab.Padding = new Padding(3);
            this.detailsTab.Size = new Size(344, 446);
            this.detailsTab.TabIndex = 3;
            this.detailsTab.Text = "Eigenschaften";
            this.detailsTab.UseVisualStyleBackColor = true;
            // 
            // lenCb
            // 
            this.lenCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lenCb.FormattingEnabled = true;
            this.lenCb.Location = new Point(266, 314);
            this.lenCb.Name = "lenCb";
            this.lenCb.Size = new Size(70, 21);
            this.lenCb.TabIndex = 16;
            this.lenCb.SelectedIndexChanged += new EventHandler(this.lenCb_SelectedIndexChanged);
            // 
            // loptChk
            // 
            this.loptChk.AutoSize = true;
            this.loptChk.Location = new Point(214, 402);
            this.loptChk.Name = "loptChk";
            this.loptChk.Size = new Size(78, 17);
            this.loptChk.TabIndex = 15;
            this.loptChk.Text = "Von Länge";
            this.loptChk.UseVisualStyleBackColor = true;
            this.loptChk.CheckedChanged += new EventHandler(this.loptChk_CheckedChanged);
            //  
            // lenLbl
            // 
            this.lenLbl.AutoSize = true;
            this.lenLbl.Location = new Point(211, 317);
            this.lenLbl.Name = "lenLbl";
            this.lenLbl.Size = new Size(37, 13);
            this.lenLbl.TabIndex = 14;
            this.lenLbl.Text = "Länge";
            // 
            // wUnitLbl
            // 
            this.wUnitLbl.AutoSize = true;
            this.wUnitLbl.Location = new Point(128, 343);
            this.wUnitLbl.Name = "wUnitLbl";
            this.wUnitLbl.Size = new Size(46, 13);
            this.wUnitLbl.TabIndex = 13;
            this.wUnitLbl.Text = "kg/Stck";
            // 
            // orderDefBtn
            // 
            this.orderDefBtn.Location = new Point(6, 397);
            this.orderDefBtn.Name = "orderDefBtn";
            this.orderDefBtn.Size = new Size(105, 23);
            this.orderDefBtn.TabIndex = 12;
            this.orderDefBtn.Text = "Artikel";
            this.orderDefBtn.UseVisualStyleBackColor = true;
            this.orderDefBtn.Click += new EventHandler(this.orderDefBtn_Click);
            // 
            // orderLbl
            // 
            this.orderLbl.AutoSize = true;
            this.orderLbl.Location = new Point(128, 402);
            this.orderLbl.Name = "orderLbl";
            this.orderLbl.Size = new Size(31, 13);
            this.orderLbl.TabIndex = 11;
            this.orderLbl.Text = "order";
            // 
            // weightLbl
            // 
            this.weightLbl.AutoSize = true;
            this.weightLbl.Location = new Point(83, 343);
            this.weightLbl.Name = "weightLbl";
            this.weightLbl.Size = new Size(28, 13);
            this.weightLbl.TabIndex = 10;
            this.weightLbl.Text = "XXX";
            // 
            // matLbl
            // 
            this.matLbl.AutoSize = true;
            this.matLbl.Location = new Point(83, 317);
            this.matLbl.Name = "matLbl";
            this.matLbl.Size = new Size(24, 13);
            this.matLbl.TabIndex = 9;
            this.matLbl.Text = "mat";
            // 
            // grpRemLbl
            // 
            this.grpRemLbl.AutoSize = true;
            this.grpRemLbl.Location = new Point(15, 370);
            this.grpRemLbl.Name = "grpRemLbl";
            this.grpRemLbl.Size = new Size(28, 13);
            this.grpRemLbl.TabIndex = 8;
            this.grpRemLbl.Text = "XXX";
            // 
            // wLabelLbl
            // 
            this.wLabelLbl.AutoSize = true;
            this.wLabelLbl.Location = new Point(15, 343);
            this.wLabelLbl.Name = "wLabelLbl";
            this.wLabelLbl.Size = new Size(46, 13);
            this.wLabelLbl.TabIndex = 7;
            this.wLabelLbl.Text = "Gewicht";
            // 
            // mLbl
            // 
            this.mLbl.AutoSize = true;
            this.mLbl.Location = new Point(15, 317);
            this.mLbl.Name = "mLbl";
            this.mLbl.Size = new Size(44, 13);
            this.mLbl.TabIndex = 6;
            this.mLbl.Text = "Material";
            // 
            // objLb
            // 
            this.objLb.FormattingEnabled = true;
            this.objLb.Location = new Point(214, 6);
            this.objLb.Name = "objLb";
            this.objLb.Size = new Size(122, 290);
            this.objLb.TabIndex = 1;
            this.objLb.SelectedIndexChanged += new EventHandler(this.objLb_SelectedIndexChanged);
            // 
            // grpTv
            // 
            this.grpTv.HideSelection = false;
            this.grpTv.Location = new Point(6, 6);
            this.grpTv.Name = "grpTv";
            this.grpTv.Size = new Size(201, 290);
            this.grpTv.TabIndex = 0;
            this.grpTv.AfterSelect += new TreeViewEventHandler(this.grpTv_AfterSelect);
            // 
            // adminTab
            // 
            this.adminTab.Controls.Add(this.presetRemBtn);
            this.adminTab.Controls.Add(this.resetBtn);
            this.adminTab.Controls.Add(this.gb2);
            this.adminTab.Controls.Add(this.presetBtn);
            this.adminTab.Controls.Add(this.objectBtn);
            this.adminTab.Controls.Add(this.saveBtn);
            this.adminTab.Controls.Add(this.restoreBtn);
            this.adminTab.Location = new Point(4, 22);
            this.adminTab.Name = "adminTab";
            this.adminTab.Padding = new Padding(3);
            this.adminTab.Size = new Size(344, 446);
            this.adminTab.TabIndex = 2;
            this.adminTab.Text = "Verwaltung";
            this.adminTab.UseVisualStyleBackColor = true;
            // 
            // presetRemBtn
            // 
            this.presetRemBtn.Location = new Point(214, 338);
            this.presetRemBtn.Name = "presetRemBtn";
            this.presetRemBtn.Size = new Size(120, 23);
            this.presetRemBtn.TabIndex = 9;
            this.presetRemBtn.Text = "Vorgabe entfernen";
            this.presetRemBtn.UseVisualStyleBackColor = true;
            this.presetRemBtn.Click += new EventHandler(this.presetRemBtn_Click);
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new Point(214, 367);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new Size(120, 23);
            this.resetBtn.TabIndex = 10;
            this.resetBtn.Text = "Reset";
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new EventHandler(this.resetBtn_Click);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.fLbl);
            this.gb2.Controls.Add(this.nameLbl);
            this.gb2.Controls.Add(this.order2Lbl);
            this.gb2.Controls.Add(this.labelLbl);
            this.gb2.Controls.Add(this.folderLbl);
            this.gb2.Controls.Add(this.oLbl);
            this.gb2.Controls.Add(this.lLbl);
            this.gb2.Controls.Add(this.nLbl);
            this.gb2.Location = new Point(12, 9);
            this.gb2.Name = "gb2";
            this.gb2.Size = new Size(322, 155);
            this.gb2.TabIndex = 11;
            this.gb2.TabStop = false;
            this.gb2.Text = "Eigenschaften";
            // 
            // fLbl
            // 
            this.fLbl.AutoSize = true;
            this.fLbl.Location = new Point(19, 59);
            this.fLbl.Name = "fLbl";
            this.fLbl.Size = new Size(39, 13);
            this.fLbl.TabIndex = 7;
            this.fLbl.Text = "Ordner";
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new Point(128, 33);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new Size(35, 13);
            this.nameLbl.TabIndex = 6;
            this.nameLbl.Text = "Name";
            // 
            // order2Lbl
            // 
            this.order2Lbl.AutoSize = true;
            this.order2Lbl.Location = new Point(128, 118);
            this.order2Lbl.Name = "order2Lbl";
            this.order2Lbl.Size = new Size(31, 13);
            this.order2Lbl.TabIndex = 3;
            this.order2Lbl.Text = "order";
            // 
            // labelLbl
            // 
            this.labelLbl.AutoSize = true;
            this.labelLbl.Location = new Point(128, 92);
            this.labelLbl.Name = "labelLbl";
            this.labelLbl.Size = new Size(69, 13);
            this.labelLbl.TabIndex = 1;
            this.labelLbl.Text = "Bezeichnung";
            // 
            // folderLbl
            // 
            this.folderLbl.AutoSize = true;
            this.folderLbl.Location = new Point(128, 59);
            this.folderLbl.Name = "folderLbl";
            this.folderLbl.Size = new Size(43, 13);
            this.folderLbl.TabIndex = 5;
            this.folderLbl.Text = "prodsys";
            // 
            // oLbl
            // 
            this.oLbl.AutoSize = true;
            this.oLbl.Location = new Point(19, 118);
            this.oLbl.Name = "oLbl";
            this.oLbl.Size = new Size(36, 13);
            this.oLbl.TabIndex = 2;
            this.oLbl.Text = "Artikel";
            // 
            // lLbl
            // 
            this.lLbl.AutoSize = true;
            this.lLbl.Location = new Point(19, 92);
            this.lLbl.Name = "lLbl";
            this.lLbl.Size = new Size(69, 13);
            this.lLbl.TabIndex = 0;
            this.lLbl.Text = "Bezeichnung";
            // 
            // nLbl
            // 
            this.nLbl.AutoSize = true;
            this.nLbl.Location = new Point(19, 33);
            this.nLbl.Name = "nLbl";
            this.nLbl.Size = new Size(35, 13);
            this.nLbl.TabIndex = 0;
            this.nLbl.Text = "Name";
            // 
            // presetBtn
            // 
            this.presetBtn.Location = new Point(214, 309);
            this.presetBtn.Name = "presetBtn";
            this.presetBtn.Size = new Size(120, 23);
            this.presetBtn.TabIndex = 8;
            this.presetBtn.Text = "Als Vorgabe";
            this.presetBtn.UseVisualStyleBackColor = true;
            this.presetBtn.Click += new EventHandler(this.presetBtn_Click);
            // 
            // objectBtn
            // 
            this.objectBtn.Location = new Point(214, 280);
            this.objectBtn.Name = "objectBtn";
            this.objectBtn.Size = new Size(120, 23);
            this.objectBtn.TabIndex = 7;
            this.objectBtn.Text = "Objekt <";
            this.objectBtn.UseVisualStyleBackColor = true;
            this.objectBtn.Click += new EventHandler(this.objectBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new Point(214, 251);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new Size(120, 23);
            this.saveBtn.TabIndex = 3;
            this.saveBtn.Text = "Speichern...";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new EventHandler(this.saveBtn_Click);
            // 
            // restoreBtn
            // 
            this.restoreBtn.Location = new Point(214, 222);
            this.restoreBtn.Name = "restoreBtn";
            this.restoreBtn.Size = new Size(120, 23);
            this.restoreBtn.TabIndex = 2;
            this.restoreBtn.Text = "Holen...";
            this.restoreBtn.UseVisualStyleBackColor = true;
            this.restoreBtn.Click += new EventHandler(this.restoreBtn_Click);
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = AnchorStyles.None;
            this.TabCtrl.Controls.Add(this.detailsTab);
            this.TabCtrl.Controls.Add(this.adminTab);
            this.TabCtrl.Location = new Point(450, 17);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new Size(352, 472);
            this.TabCtrl.TabIndex = 11;
            this.TabCtrl.SelectedIndexChanged += new EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // hatchBtn
            // 
            this.hatchBtn.BackgroundImageLayout = ImageLayout.Zoom;
            this.hatchBtn.Image = SolriNia.Properties.Resources.hatch_settings;
            this.hatchBtn.Location = new Point(375, 57);
            this.hatchBtn.Margin = new Padding(1);
            this.hatchBtn.Name = "hatchBtn";
            this.hatchBtn.Size = new Size(40, 40);
            this.hatchBtn.TabIndex = 26;
            this.hatchBtn.UseVisualStyleBackColor = true;
            this.hatchBtn.Click += new EventHandler(this.hatchBtn_Click);
            // 
            // txtgenBtn
            // 
            this.txtgenBtn.BackgroundImageLayout = ImageLayout.Zoom;
            this.txtgenBtn.Image = SolriNia.Properties.Resources.label_settings;
            this.txtgenBtn.Location = new Point(375, 99);
            this.txtgenBtn.Margin = new Padding(1);
            this.txtgenBtn.Name = "txtgenBtn";
            this.txtgenBtn.Size = new Size(40, 40);
            this.txtgenBtn.TabIndex = 27;
            this.txtgenBtn.UseVisualStyleBackColor = true;
            this.txtgenBtn.Click += new EventHandler(this.txtgenBtn_Click);
            // 
            // layerBtn
            // 
            this.layerBtn.BackgroundImageLayout = ImageLayout.Zoom;
            this.layerBtn.Image = SolriNia.Properties.Resources.layer_settings;
            this.layerBtn.Location = new Point(375, 15);
            this.layerBtn.Margin = new Padding(1);
            this.layerBtn.Name = "layerBtn";
            this.layerBtn.Size = new Size(40, 40);
            this.layerBtn.TabIndex = 25;
            this.layerBtn.UseVisualStyleBackColor = true;
            this.layerBtn.Click += new EventHandler(this.layerBtn_Click);
            // 
            // gb1
            // 
            this.gb1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gb1.Controls.Add(this.axisChk);
            this.gb1.Controls.Add(this.hatchedRadio);
            this.gb1.Controls.Add(this.hatchBtn);
            this.gb1.Controls.Add(this.sectRadio);
            this.gb1.Controls.Add(this.txtgenBtn);
            this.gb1.Controls.Add(this.hideRadio);
            this.gb1.Controls.Add(this.layerBtn);
            this.gb1.Location = new Point(12, 341);
            this.gb1.Name = "gb1";
            this.gb1.Size = new Size(432, 148);
            this.gb1.TabIndex = 10;
            this.gb1.TabStop = false;
            this.gb1.Text = "Darstellung";
            // 
            // hatchedRadio
            // 
            this.hatchedRadio.AutoSize = true;
            this.hatchedRadio.Location = new Point(164, 74);
            this.hatchedRadio.Name = "hatchedRadio";
            this.hatchedRadio.Size = new Size(73, 17);
            this.hatchedRadio.TabIndex = 2;
            this.hatchedRadio.TabStop = true;
            this.hatchedRadio.Text = "Schraffiert";
            this.hatchedRadio.UseVisualStyleBackColor = true;
            this.hatchedRadio.Click += new EventHandler(this.hatchedRadio_Click);
            // 
            // sectRadio
            // 
            this.sectRadio.AutoSize = true;
            this.sectRadio.Location = new Point(164, 51);
            this.sectRadio.Name = "sectRadio";
            this.sectRadio.Size = new Size(58, 17);
            this.sectRadio.TabIndex = 1;
            this.sectRadio.TabStop = true;
            this.sectRadio.Text = "Schnitt";
            this.sectRadio.UseVisualStyleBackColor = true;
            this.sectRadio.Click += new EventHandler(this.sectRadio_Click);
            // 
            // hideRadio
            // 
            this.hideRadio.AutoSize = true;
            this.hideRadio.Location = new Point(164, 28);
            this.hideRadio.Name = "hideRadio";
            this.hideRadio.Size = new Size(68, 17);
            this.hideRadio.TabIndex = 0;
            this.hideRadio.TabStop = true;
            this.hideRadio.Text = "Verdeckt";
            this.hideRadio.UseVisualStyleBackColor = true;
            this.hideRadio.Click += new EventHandler(this.hideRadio_Click);
            // 
            // obj_label
            // 
            this.obj_label.BackColor = SystemColors.Control;
            this.obj_label.BorderStyle = BorderStyle.None;
            this.obj_label.Location = new Point(134, 17);
            this.obj_label.Name = "obj_label";
            this.obj_label.ReadOnly = true;
            this.obj_label.Size = new Size(310, 13);
            this.obj_label.TabIndex = 43;
            this.obj_label.Text = "obj_label";
            // 
            // athFavoritCtrl1
            // 
            this.athFavoritCtrl1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.athFavoritCtrl1.Location = new Point(56, 6);
            this.athFavoritCtrl1.Margin = new Padding(0);
            this.athFavoritCtrl1.Name = "athFavoritCtrl1";
            this.athFavoritCtrl1.ObjType = "PIPE";
            this.athFavoritCtrl1.RestoreBtn.BackgroundImage = global::SolriNia.Properties.Resources.favour_restore;
            this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = ImageLayout.Center;
            this.athFavoritCtrl1.RestoreBtn.Location = new Point(36, 0);
            this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
            this.athFavoritCtrl1.RestoreBtn.Size = new Size(30, 30);
            this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
            this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.RestoreBtn.Click += new EventHandler(this.athFavoritCtrl1_RestoreBtn_Click_1);
            this.athFavoritCtrl1.SaveBtn.BackgroundImage = global::SolriNia.Properties.Resources.favour_save;
            this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = ImageLayout.Center;
            this.athFavoritCtrl1.SaveBtn.Location = new Point(0, 0);
            this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
            this.athFavoritCtrl1.SaveBtn.Size = new Size(30, 30);
            this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
            this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.Size = new Size(66, 31);
            this.athFavoritCtrl1.TabIndex = 42;
            // 
            // PipeDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(806, 526);
            this.Controls.Add(this.obj_label);
            this.Controls.Add(this.athFavoritCtrl1);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.imgDp);
            this.Controls.Add(this.view32Btn);
            this.Controls.Add(this.view2Btn);
            this.Controls.Add(this.view34Btn);
            this.Controls.Add(this.view3Btn);
            this.Controls.Add(this.view33Btn);
            this.Controls.Add(this.view0Btn);
            this.Controls.Add(this.view1Btn);
            this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(822, 564);
            this.Name = "PipeDlg";
            this.Text = "Rohrleitung";
            this.Controls.SetChildIndex(this.view1Btn, 0);
            this.Controls.SetChildIndex(this.view0Btn, 0);
            this.Controls.SetChildIndex(this.view33Btn, 0);
            this.Controls.SetChildIndex(this.view3Btn, 0);
            this.Controls.SetChildIndex(this.view34Btn, 0);
            this.Controls.SetChildIndex(this.view2Btn, 0);
            this.Controls.SetChildIndex(this.view32Btn, 0);
            this.Controls.SetChildIndex(this.imgDp, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.athFavoritCtrl1, 0);
            this.Controls.SetChildIndex(this.obj_label, 0);
            this.panel4.ResumeLayout(false);
            ((ISupportInitialize) (this.imgDp)).EndInit();
            this.detailsTab.ResumeLayout(false);
            this.detailsTab.PerformLayout();
            this.adminTab.ResumeLayout(false);
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.TabCtrl.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.athFavoritCtrl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
