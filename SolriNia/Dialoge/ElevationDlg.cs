/*
 * A WinForms dialog, built on CplForm, for elevation objects, spread over four tabs: main,
 * project, positioning and evaluation. DlgInit sets up the text boxes and builds the
 * ElevationTreeView on the main tab. It then reopens the tab stored under the config key
 * "*ELEVATION*"/"MODE". tabControl1_SelectedIndexChanged writes that key back, so the next opening
 * shows the same tab. Each tab switch runs defaults0 and then the tab's own defaults method. The
 * flag m_defaults_is_running makes the event handlers return early while defaults0 is refreshing
 * controls. The convert and object buttons close the dialog after putting a code in m_ret.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cpl_Net;
using SolriNia.Dialoge;
using SolriNia.Controls;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class ElevationDlg : SolriNia.Basics.CplForm
    {

        /// <summary>
        /// Preview display. DlgInit and every tab switch end by calling zoomExtents on it.
        /// </summary>
        private SolriNia.Controls.CplDisplayImage imgDp;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage mainTab;
        private System.Windows.Forms.TabPage projectTab;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.RadioButton drawRadio;
        private System.Windows.Forms.RadioButton bimRadio;
        private System.Windows.Forms.Label drawObjectsLbl;
        private System.Windows.Forms.Label bimObjectsLbl;
        private System.Windows.Forms.Button nbrBtn;
        private System.Windows.Forms.RadioButton view0Radio;
        private System.Windows.Forms.RadioButton view1Radio;
        private System.Windows.Forms.Button purgeBtn;
        private System.Windows.Forms.Button editBtn;
        private System.Windows.Forms.Button objectBtn;
        private System.Windows.Forms.TabPage positioningTab;
        private System.Windows.Forms.TabPage evaluationTab;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Label labelLbl;
        private System.Windows.Forms.ListBox bindsLb;
        private System.Windows.Forms.Label lbl4;
        private System.Windows.Forms.Label totalLbl;
        private System.Windows.Forms.Button addBtn;
        private System.Windows.Forms.Button remBtn2;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.Label lbl9;
        private System.Windows.Forms.Label lbl10;
        private System.Windows.Forms.Label lbl11;
        private System.Windows.Forms.Label projectNameLbl;
        private System.Windows.Forms.Label offerLbl;
        private System.Windows.Forms.Label lotNameLbl;
        private System.Windows.Forms.Label projectLabelLbl;
        private System.Windows.Forms.Label lotLabelLbl;
        private System.Windows.Forms.Label lbl19;
        private System.Windows.Forms.Label lbl20;
        /// <summary>
        /// Position and count boxes on the project tab. DlgInit gives positionTb string editing and
        /// nbrTb integer editing.
        /// </summary>
        private SolriNia.Controls.cplTextBox positionTb;
        private SolriNia.Controls.cplTextBox nbrTb;
        private System.Windows.Forms.Label lbl23;
        private System.Windows.Forms.ComboBox bimPosCb;
        private System.Windows.Forms.Label bimNbrLbl;
        private System.Windows.Forms.Label LabelLbl2;
        private System.Windows.Forms.GroupBox gbMullion;
        /// <summary>
        /// Prefix boxes on the positioning tab. updateLayout shows or hides them, with their
        /// labels, depending on the subtype of the active element.
        /// </summary>
        private SolriNia.Controls.cplTextBox mullionBarPrefixTb;
        private System.Windows.Forms.Label lbl3;
        private SolriNia.Controls.cplTextBox mullionGlazingPrefixTb;
        private System.Windows.Forms.Label lbl5;
        private System.Windows.Forms.GroupBox gbTransom;
        private SolriNia.Controls.cplTextBox transomBarPrefixTb;
        private System.Windows.Forms.Label lbl8;
        private SolriNia.Controls.cplTextBox transomGlazingPrefixTb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbReceptor;
        private SolriNia.Controls.cplTextBox receptorPrefixTb;
        private System.Windows.Forms.Label lbl13;
        private System.Windows.Forms.GroupBox gbPanel;
        private SolriNia.Controls.cplTextBox panelPrefixTb;
        private System.Windows.Forms.Label label3;
        private SolriNia.Controls.cplTextBox framePrefixTb;
        private System.Windows.Forms.Label lbl18;
        private System.Windows.Forms.GroupBox gbBar;
        private SolriNia.Controls.cplTextBox barPrefixTb;
        private System.Windows.Forms.Label label5;
        private SolriNia.Controls.cplTextBox glazingPrefixTb;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button convertBtn;
        private System.Windows.Forms.Button mInsertBtn;
        private SolriNia.Controls.CplErrorMsg errorMsg;
        private FlowLayoutPanel flowLayoutPanel1;

        private SolriNia.Controls.CplFlowLayoutForPopup cplFlowLayoutForPopup1;
        private SolriNia.Controls.CplModalPopup cplModalPopup1;
        private System.Windows.Forms.Label labelLbl1;
        private System.Windows.Forms.Label barsLbl1;
        private System.Windows.Forms.Label tagsLbl1;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.Button barOutputBtn;
        /// <summary>
        /// Attached to lstTv in DlgInit. contextMenuStrip1_Opening sets the labels of its five
        /// items and whether they are enabled.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem remMnu;
        private ToolStripMenuItem copyMnu;
        private ToolStripMenuItem moveMnu;
        private ToolStripMenuItem editMnu;
        private ToolStripMenuItem tagMnu;
        private SolriNia.Controls.CplModalPopup cplModalPopup2;
        private SolriNia.Controls.CplModalPopup cplModalPopup3;
        private System.Windows.Forms.Label labelLbl4;
        private System.Windows.Forms.Label tagsLbl4;
        private System.Windows.Forms.GroupBox gb16;
        private System.Windows.Forms.RadioButton taggingRadio;
        private System.Windows.Forms.RadioButton positionRadio;
        private System.Windows.Forms.RadioButton tagPositionRadio;
        private System.Windows.Forms.Button elevListBtn;
        private System.Windows.Forms.Label labelLbl3;
        private System.Windows.Forms.Label infillsLbl3;
        private System.Windows.Forms.Label tagsLbl3;
        private System.Windows.Forms.GroupBox gb10;
        private System.Windows.Forms.GroupBox gb11;
        private System.Windows.Forms.RadioButton view0Radio2;
        private System.Windows.Forms.RadioButton view1Radio2;
        private System.Windows.Forms.GroupBox gb14;
        private System.Windows.Forms.RadioButton singleRadio;
        private System.Windows.Forms.RadioButton horRadio;
        private System.Windows.Forms.RadioButton verRadio;
        private System.Windows.Forms.Button panelOutputBtn;
        private System.Windows.Forms.GroupBox gb12;
        private System.Windows.Forms.CheckBox isDimChk;
        private System.Windows.Forms.Button dimEditBtn;
        private System.Windows.Forms.GroupBox gb15;
        private System.Windows.Forms.Button panelListBtn;
        private System.Windows.Forms.GroupBox gb13;
        private System.Windows.Forms.CheckBox isLabelChk;
        private System.Windows.Forms.GroupBox gb9;
        private System.Windows.Forms.Button barListBtn;
        private SolriNia.Controls.CplErrorMsg cplErrorMsg1;
        /// <summary>
        /// Replaced in DlgInit with a tree built in code. That tree is added to mainTab, and
        /// updateLayout reads element names from its _treeMap.
        /// </summary>
        private SolriNia.Controls.ElevationTreeView lstTv;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button applyBtn;
        private System.Windows.Forms.Button resetBtn;
        /// <summary>
        /// Stays null unless components are added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// m_isInitialized is set only after InitializeComponent has created every control.
        /// </summary>
        public ElevationDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// Runs in a fixed order. First the title, help topic and resource map are set. Then the
        /// edit flags and formats of the text boxes, then the tree view. Last, the stored tab is
        /// restored and its defaults are run.
        /// </summary>
        override public void DlgInit()
        {

            // The first argument is a resource key. The German text is the fallback used when no
            // translation exists.
            setFormText("ATH_CS_BIM_007", "Einsatzelement");
            m_helpTopic = "ath_elevation";
            m_bez = "ELEVATION";

            setRscMAP();

            // A single cplEditProp instance serves every box below. Its type is switched before
            // each group.
            SolriNia.Controls.cplEditProp prop = new SolriNia.Controls.cplEditProp();
            prop.type = SolriNia.Controls.cplTextBox.type.kString;
            positionTb.setEditFlags(prop);
            prop.type = SolriNia.Controls.cplTextBox.type.kInt;
            // flag is never reset after this line. The string prefix boxes further down therefore
            // receive a prop whose flag is still 71.
            prop.flag = 71;
            nbrTb.setEditFlags(prop);
            // One format from the form is applied to every text box set up in this method.
            Cpl_Net.lFormat f = (Cpl_Net.lFormat)getFormat();
            foreach (SolriNia.Controls.cplTextBox tb in new SolriNia.Controls.cplTextBox[] { positionTb, nbrTb })
                tb.setFormat(f);

            //-----Load Front
            prop.type = SolriNia.Controls.cplTextBox.type.kString;
            // Positioning prefixes for front elements: mullion, transom, receptor, panel and
            // frame.
            mullionBarPrefixTb.setEditFlags(prop);
            mullionGlazingPrefixTb.setEditFlags(prop);
            transomBarPrefixTb.setEditFlags(prop);
            transomGlazingPrefixTb.setEditFlags(prop);
            receptorPrefixTb.setEditFlags(prop);
            panelPrefixTb.setEditFlags(prop);
            framePrefixTb.setEditFlags(prop);
            foreach (SolriNia.Controls.cplTextBox tb in new SolriNia.Controls.cplTextBox[] { mullionBarPrefixTb, mullionGlazingPrefixTb,
        transomBarPrefixTb, transomGlazingPrefixTb, receptorPrefixTb, panelPrefixTb, framePrefixTb })
                tb.setFormat(f);

            //-----Load Elem
            prop.type = SolriNia.Controls.cplTextBox.type.kString;
            // Prefixes used for the ELEM and LOGI_ELEM subtypes. panelPrefixTb is shared with the
            // front group, so it gets the same string flags and format again.
            barPrefixTb.setEditFlags(prop);
            glazingPrefixTb.setEditFlags(prop);
            panelPrefixTb.setEditFlags(prop);
            foreach (SolriNia.Controls.cplTextBox tb in new SolriNia.Controls.cplTextBox[] { barPrefixTb,
        glazingPrefixTb, panelPrefixTb })
                tb.setFormat(f);

            //-----Load LogiElem
            prop.type = SolriNia.Controls.cplTextBox.type.kString;
            panelPrefixTb.setEditFlags(prop);
            foreach (SolriNia.Controls.cplTextBox tb in new SolriNia.Controls.cplTextBox[] { panelPrefixTb })
                tb.setFormat(f);

            // Size and position are fixed in pixels inside mainTab. The tree is placed on the tab
            // page directly, not through the designer.
            lstTv = new ElevationTreeView();
            lstTv.Location = new System.Drawing.Point(14, 15);
            lstTv.Name = "treeView1";
            lstTv.Size = new System.Drawing.Size(372, 167);
            lstTv.TabIndex = 16;
            // A node selection runs lstTv.action and then refreshes the main tab.
            lstTv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.lstTv_AfterSelect);

            // The tree shares contextMenuStrip1, whose items depend on the TYPE of the current
            // "OBJ" object.
            lstTv.ContextMenuStrip = contextMenuStrip1;

            mainTab.Controls.Add(lstTv);
            
            // The tree is filled first, so that chkCurrentItem and ExpandAll act on nodes that
            // already exist.
            lstTv.createTree();
            lstTv.chkCurrentItem();
            lstTv.ExpandAll();

            // bez starts empty, and an empty value is treated like "MAIN". With no stored mode,
            // the main tab therefore opens.
            string bez = "";
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "MODE" }, ref bez);
            // defaults0 and mainDefaults run for every stored mode. The other tabs then add their
            // own defaults on top. An unknown mode selects no tab.
            defaults0();
            mainDefaults();
            if (bez == "MAIN" || bez == "")
                tabControl1.SelectedTab = mainTab;
            else if (bez == "PROJECT")
            {
                tabControl1.SelectedTab = projectTab;
                projectDefaults();
            }
            else if (bez == "POSITIONING")
            {
                tabControl1.SelectedTab = positioningTab;
                positioningDefaults();
            }
            else if (bez == "EVALUATION")
            {
                tabControl1.SelectedTab = evaluationTab;
                evaluationDefaults();
            }
        
            // Fits the preview to the content after the tab-specific defaults have run.
            imgDp.zoomExtents();
        }

        /// <summary>
        /// Picks the active element from the tree by the index stored under "*ELEVATION*"/"ACT",
        /// then reads its SUBTYPE. On the positioning tab only, it shows the prefix groups that fit
        /// that subtype.
        /// </summary>
        private void updateLayout()
        {
            int act = 0;
            Cpl_Net.Ename[] allElEnames;
            Cpl_Net.Ename e;
            Cpl_Net.DtaFilePointer lDbObj;
            string obj_subtype;

            // act stays 0 if no value is stored, so the first element of the tree map is used.
            Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);
            // Copies the names in the enumeration order of _treeMap.Values, and act indexes into
            // that order.
            allElEnames = new Cpl_Net.Ename[lstTv._treeMap.Values.Count];
            lstTv._treeMap.Values.CopyTo(allElEnames, 0);
            e = new Cpl_Net.Ename();

            if (allElEnames != null)
            {
                // An index past the end leaves e as an empty Ename. With three elements and act =
                // 3, for example, no object is opened.
                if (allElEnames.Length > act)
                    e = allElEnames[act];
            }

            lDbObj = new Cpl_Net.DtaFilePointer();
            // The data object is opened only for a non-empty name. Otherwise lDbObj stays the
            // default pointer created just above.
            if (!Cpl_Net.Ename.isNullOrEmpty(e))
                lDbObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDCD, Cpl_Net.DtaFilePointer.kReadWrite, e);

            // Preset to LOGI_ELEM, so that subtype's layout is the default.
            obj_subtype = "LOGI_ELEM";
            lDbObj.get(new object[] { "", "SUBTYPE" }, ref obj_subtype);
            // Closed before the layout changes, whether or not open succeeded.
            Cpl_Net.DtaFilePointer.close(ref lDbObj);

            // tabControl1_SelectedIndexChanged calls this after positioningTab is already
            // selected, so the check holds on that path. On any other tab, nothing changes.
            if (this.tabControl1.SelectedTab == this.positioningTab)
            {
                // FRONT shows the mullion, transom and receptor groups, plus the panel group with
                // both panel and frame prefixes. The bar group is hidden.
                if (obj_subtype == "FRONT")
                {
                    this.gbMullion.Visible = true;
                    this.gbTransom.Visible = true;
                    this.gbReceptor.Visible = true;
                    this.gbBar.Visible = false;
                    this.barPrefixTb.Visible = this.label5.Visible = false;
                    this.glazingPrefixTb.Visible = this.label7.Visible = false;
                    gbPanel.Visible = true;
                    panelPrefixTb.Visible = label3.Visible = true;
                    framePrefixTb.Visible = lbl18.Visible = true;
                    // Relabels with the same resource keys that setRscMAP registers for label3 and
                    // lbl18.
                    label3.Text = Cpl_Net.Main.getMsg("ATH_FRONT_309", "Prefix Füllung");
                    lbl18.Text = Cpl_Net.Main.getMsg("ATH_FRONT_310", "Prefix Einsatzelement");
                }
                else if (obj_subtype == "ELEM")
                {
                    this.gbMullion.Visible = false;
                    this.gbTransom.Visible = false;
                    this.gbReceptor.Visible = false;
                    this.gbBar.Visible = true;
                    this.barPrefixTb.Visible = this.label5.Visible = true;
                    this.glazingPrefixTb.Visible = this.label7.Visible = true;
                    gbPanel.Visible = true;
                    panelPrefixTb.Visible = label3.Visible = true;
                    framePrefixTb.Visible = lbl18.Visible = false;
                    lbl18.Visible = false;
                }
                else if (obj_subtype == "LOGI_ELEM")
                {
                    this.gbMullion.Visible = false;
                    this.gbTransom.Visible = false;
                    this.gbReceptor.Visible = false;
                    this.gbBar.Visible = true;
                    this.barPrefixTb.Visible = this.label5.Visible = true;
                    this.glazingPrefixTb.Visible = this.label7.Visible = false;
                    gbPanel.Visible = true;
                    panelPrefixTb.Visible = label3.Visible = true;
                    framePrefixTb.Visible = lbl18.Visible = false;
                    lbl18.Visible = false;
                }
            }
        }

        /// <summary>
        /// Maps each control name to a resource key and fallback text, then applies the whole list
        /// at once through upd.
        /// </summary>
        private void setRscMAP()
        {
            // The text after the backslash in the key matches the suffix of the fallback text,
            // here " <".
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.convertBtn.Name, "ATH_CS_BIM_001\\ <", "Umwandeln <"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.objectBtn.Name, "ATH_BIM_017\\ <", "Objekt <"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.btn_Cancel.Name, "ATH_CS_BIM_002", "Schliessen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.mainTab.Name, "ATH_BIM_030", "Objekte"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.purgeBtn.Name, "ATH_BIM_007", "Bereinigen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.editBtn.Name, "ATH_BIM_011\\...", "Bearbeiten ..."));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb5.Name, "ATH_BIM_013", "Einfügen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.drawRadio.Name, "ATH_BIM_002", "Fertigungszeichnung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.bimRadio.Name, "ATH_BIM_003", "CAD-Position"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.view0Radio.Name, "ATH_BIM_014", "Innenansicht"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.view1Radio.Name, "ATH_BIM_015", "Aussenansicht"));
            // The OK button uses the same key and text as the gb5 group, "Einfügen".
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.btn_OK.Name, "ATH_BIM_013", "Einfügen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.mInsertBtn.Name, "ATH_BIM_016\\...", "Mehrfach..."));
            // Projekt

            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.projectTab.Name, "ATH_BIM_031", "Projekt"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb1.Name, "ATH_BUILD_049", "Zuordnung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl4.Name, "ATH_BUILD_038", "Gesamt:"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.addBtn.Name, "ATH_STAIR_134", "Hinzu"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.remBtn2.Name, "ATH_STAIR_135", "Entf"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb6.Name, "ATH_DCL_ST3D_564", "Zuordnung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl9.Name, "ATH_BUILD_023", "Auftrag"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl10.Name, "ATH_BUILD_009", "Angebot"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl11.Name, "ATH_BUILD_033", "Teilauftrag"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl19.Name, "ATH_BUILD_050", "Position"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl20.Name, "ATH_BUILD_051", "Stückzahl"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl23.Name, "ATH_BIM_039", "CAD-Positionen"));

            // Positionierung

            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.positioningTab.Name, "ATH_BIM_032", "Einstellungen"));
            // Headings and prefix labels for the positioning tab. The labels share keys
            // ATH_FRONT_307 and ATH_FRONT_308 across the mullion, transom, receptor and bar
            // groups.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.groupBox1.Name, "ATH_FRONT_306", "Positionierung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gbMullion.Name, "ATH_FRONT_002", "Pfosten"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl3.Name, "ATH_FRONT_307", "Prefix Stabbaugruppe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl5.Name, "ATH_FRONT_308", "Prefix Verglasung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gbTransom.Name, "ATH_FRONT_003", "Riegel"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl8.Name, "ATH_FRONT_307", "Prefix Stabbaugruppe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.label2.Name, "ATH_FRONT_308", "Prefix Verglasung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gbReceptor.Name, "ATH_FRONT_177", "Wandanschlussprofil"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl13.Name, "ATH_FRONT_307", "Prefix Stabbaugruppe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gbPanel.Name, "ATH_FRONT_044", "Füllung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.label3.Name, "ATH_FRONT_309", "Prefix Füllung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.lbl18.Name, "ATH_FRONT_310", "Prefix Einsatzelement"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gbBar.Name, "ATH_BIM_036", "Stäbe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.label5.Name, "ATH_FRONT_307", "Prefix Stabbaugruppe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.label7.Name, "ATH_FRONT_308", "Prefix Verglasung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.applyBtn.Name, "ATH_BIM_043", "Anwenden"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.resetBtn.Name, "ATH_BIM_044", "Reset"));

            // Auswertung

            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.evaluationTab.Name, "ATH_BIM_033", "Auswertung"));

            // These three entries use literal control names instead of a field's Name property.
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("barBtn", "ATH_BIM_036", "Stäbe"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb8.Name, "ATH_BIM_027", "Auszug"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.barOutputBtn.Name, "ATH_BIM_027\\...", "Auszug..."));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb9.Name, "ATH_BIM_034", "Liste"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.barListBtn.Name, "ATH_BIM_034\\...", "Liste..."));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("panelBtn", "ATH_BIM_005", "Füllungen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb10.Name, "ATH_BIM_027", "Auszug"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb11.Name, "ATH_BIM_022", "Ansicht"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.view0Radio2.Name, "ATH_BIM_021", "Raumseite"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.view1Radio2.Name, "ATH_BIM_020", "Wetterseite"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb12.Name, "ATH_BIM_024", "Bemaßung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb13.Name, "ATH_BIM_025", "Beschriftung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb14.Name, "ATH_BIM_026", "Anordnung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.singleRadio.Name, "ATH_LOGI_123", "Einzeln"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.horRadio.Name, "ATH_LOGI_124", "Horizontal"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.verRadio.Name, "ATH_LOGI_125", "Vertikal"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.panelOutputBtn.Name, "ATH_BIM_027\\...", "Auszug..."));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb15.Name, "ATH_BIM_034", "Liste"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.panelListBtn.Name, "ATH_BIM_034\\...", "Liste..."));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem("elevationBtn", "ATH_BIM_042", "Elevations"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.gb16.Name, "ATH_BIM_034", "Liste"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.taggingRadio.Name, "ATH_BUILD_057", "Kennung"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.positionRadio.Name, "ATH_LOGI_118", "Positionen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.tagPositionRadio.Name, "ATH_BUILD_076", "Kennung/Positionen"));
            RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(this.elevListBtn.Name, "ATH_BIM_034\\ >", "Liste >"));

            // remenber to update any strings attached to controls...
            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Runs each time the tree's menu opens. It refreshes the item labels and enables editing
        /// only when the current object is an elevation.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            remMnu.Text = Cpl_Net.Main.getMsg("ATH_BIM_008", "Entfernen");
            copyMnu.Text = Cpl_Net.Main.getMsg("ATH_BIM_009", "Kopieren");
            moveMnu.Text = Cpl_Net.Main.getMsg("ATH_BIM_010", "Schieben");
            editMnu.Text = Cpl_Net.Main.getMsg("ATH_BIM_011", "Bearbeiten") + " ...";
            tagMnu.Text = Cpl_Net.Main.getMsg("ATH_BIM_012", "Kennung") + " ...";

            Cpl_Net.Ename obj;
            bool b;
            Cpl_Net.DtaFilePointer objDp;
            string type;

            obj = new Cpl_Net.Ename();
            // The current object is read from "*ELEVATION*"/"OBJ". The pointer is opened only if
            // cfgGet reports success.
            b = Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref obj);
            objDp = new Cpl_Net.DtaFilePointer();
            if (b) objDp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDCD, Cpl_Net.DtaFilePointer.kReadWrite, obj);

            // type starts empty. Unless the TYPE read returns "ELEVATION", all five items stay
            // disabled.
            type = "";
            objDp.get(new object[] { "", "TYPE" }, ref type);

            // All five items share one condition, so they are always enabled or disabled together.
            // The menu itself still opens, because e.Cancel is never set.
            remMnu.Enabled = editMnu.Enabled = copyMnu.Enabled = moveMnu.Enabled = tagMnu.Enabled = (type == "ELEVATION");
            // The pointer is closed on both paths, opened or default.
            Cpl_Net.DtaFilePointer.close(ref objDp);

        }

        /// <summary>
        /// Stores the new tab as MODE, using the same strings that DlgInit reads back. It then runs
        /// defaults0 and that tab's defaults.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Returns while defaults0 is refreshing, so tab changes made during that refresh do
            // not start a second one.
            if (m_defaults_is_running) return;
            if (this.tabControl1.SelectedTab == this.mainTab)
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "MAIN");
                defaults0();
                mainDefaults();
            }
            else if (this.tabControl1.SelectedTab == this.projectTab)
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "PROJECT");
                defaults0();
                projectDefaults();
            }
            else if (this.tabControl1.SelectedTab == this.positioningTab)
            {
                // Runs before positioningDefaults, so the prefix groups are shown or hidden before
                // their values are loaded.
                updateLayout();
                Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "POSITIONING");
                defaults0();
                positioningDefaults();
            }
            else if (this.tabControl1.SelectedTab == this.evaluationTab)
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "MODE" }, "EVALUATION");
                defaults0();
                evaluationDefaults();
            }
            // Runs after every tab change, whichever tab was selected.
            imgDp.zoomExtents();
        }

        /// <summary>
        /// m_ret is set before Close, so the value is in place when the form closes. The value 2
        /// tells this button apart from objectBtn's 11.
        /// </summary>
        private void convertBtn_Click(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            m_ret = 2;
            Close();
        }

        private void objectBtn_Click(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            m_ret = 11;
            Close();
        }

        /// <summary>
        /// Refreshes the two buttons that depend on the drawing. The guard flag is set for the
        /// whole update.
        /// </summary>
        private void defaults0()
        {
            m_defaults_is_running = true;
            Cpl_Net.Ename[] allElements = new Cpl_Net.Ename[0];
            // Collects logical elements, front elements and elements into one array. Only the
            // total count matters below.
            allElements = CplArray.Append(allElements, Cpl_Net.Main.LogiElemAll());
            allElements = CplArray.Append(allElements, Cpl_Net.Main.buildFrontAll());
            allElements = CplArray.Append(allElements, Cpl_Net.Main.elemAll());
            // Convert is enabled when at least one element of any of the three kinds exists. For
            // example, zero logical elements, one front element and zero elements gives a length
            // of 1, so convert is enabled.
            convertBtn.Enabled = (allElements.Length > 0);
            // Needs more than one entry in the "CPL_BIM" dictionary. A single entry leaves
            // objectBtn disabled.
            objectBtn.Enabled = (Cpl_Net.Main.objDictDir("CPL_BIM").Length > 1);
            // Cleared here, so the tab-specific defaults that callers run next are not blocked by
            // this flag.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Ignores selections made while defaults0 runs. Otherwise it lets the tree act on the
        /// selected node and then refreshes the main tab.
        /// </summary>
        private void lstTv_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (m_defaults_is_running) return;
            lstTv.action();
            mainDefaults();
        }
    }
}
