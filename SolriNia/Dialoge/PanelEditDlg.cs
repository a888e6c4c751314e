using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;
using Cpl = Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;

////////////////////////////////////////////////////////////////////////////////
namespace SolriNia.Dialoge
{
    public partial class PanelEditDlg : CplForm
    {
        private CplDisplayImage img_dp;

        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.TabPage tab_part;
        private System.Windows.Forms.TabPage tab_extend;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Label r_txt_lbl;
        private System.Windows.Forms.Label w_txt_lbl;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.RadioButton cns_r_radio;
        private System.Windows.Forms.RadioButton cns_v_radio;
        private System.Windows.Forms.RadioButton cns_l_radio;
        private System.Windows.Forms.Button l_get_btn;
        private cplTextBox v_tb;
        private cplTextBox e_tb;
        private cplTextBox l_tb;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.CheckBox expl_chk;
        private System.Windows.Forms.CheckBox mirror_chk;
        private System.Windows.Forms.Button v_get_btn;
        private System.Windows.Forms.Button e_get_btn;
        private System.Windows.Forms.Button cs_prop_btn;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.CheckBox is_dim_chk;
        private System.Windows.Forms.CheckBox is_txt_chk;
        private System.Windows.Forms.Button dim_mode_btn;
        private System.Windows.Forms.Label htxt_lbl;
        private cplTextBox htxt_tb;
        private System.Windows.Forms.Button htxt_reset_btn;
        private System.Windows.Forms.Button cs_ins_btn;
        private AthFavoritCtrl athFavoritCtrl1;
        private CplScrollLabel obj_label;
        private System.Windows.Forms.TabPage tab_admin;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox eval_chk;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbl7;
        private System.Windows.Forms.Label lbl6;
        private System.Windows.Forms.Label lbl5;
        private cplTextBox sw_ang_tb;
        private cplTextBox sw_d_tb;
        private cplTextBox sw_t_tb;
        private System.Windows.Forms.CheckBox is_sandwich_chk;
        private System.Windows.Forms.Label msg_lbl;
        private System.Windows.Forms.PictureBox error_pb;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label gds_lbl;
        private CplDataGridView sn_lst_dgv;
        private System.Windows.Forms.Label gd_lbl;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.Label lbl1;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem sn_add_context_item;
        private ToolStripMenuItem sn_rem_context_item;
        private ToolStripMenuItem edit_context_item;
        private ToolStripMenuItem mat_tree_context_item;
        private CplDataGridView sn_lst2_dgv;
        private GroupBox gb6;
        private CheckBox is_easy_chk;
        private CheckBox easy_side_chk;
        private Button easy_obj_btn;
        private GroupBox gb5;
        private CheckBox is_resin_chk;
        private ComboBox resin_cb;
        private Button resin_edit_btn;
        private GroupBox groupBox4;
        private CheckBox is_seal_chk;
        private ComboBox seal_cb;
        private Button seal_edit_btn;
        private GroupBox groupBox5;
        private Button insulation_btn;
        private CheckBox is_ins_chk;
        private CheckBox is_fill_chk;
        private ComboBox fill_cb;
        private Button fill_edit_btn;
        private GroupBox groupBox6;
        private Label lbl4;
        private CheckBox is_coat_r_chk;
        private ComboBox coat_r_cb;
        private Button coat_r_edit_btn;
        private Label label1;
        private CheckBox is_coat_w_chk;
        private ComboBox coat_w_cb;
        private Button coat_w_edit_btn;
        private GroupBox groupBox7;
        private Label is_chamfer_lbl;
        private Label is_chamfer_lbl2;
        private CheckBox is_chamfer2_chk;
        private CheckBox is_chamfer1_chk;
        private Label is_chamfer_lbl1;
        private cplTextBox chamfer_tb;
        private CheckBox is_edge_chk;
        private cplTextBox edge_ang_tb;
        private ComboBox edge_cb;
        private Button edge_edit_btn;
        private Label label2;
        private Label label3;
        private GroupBox groupBox8;
        private Label folder_lbl;
        private CplNameLabel name_lbl;
        private CplTxtgenButton txtgen_btn;
        private Label bez_lbl;
        private CplProdSysLabel prodsys_lbl;
        private CplCountryComboBox country_cb;
        private Label lbl100;
        private CplLabelEditButton label_edit_btn;
        private CplLabelTextBox label_tb;
        private Label order_lbl;
        private cplTextBox order_tb;
        private Button reset_btn;
        private Button object_btn;
        private Button save_btn;
        private Button restore_btn;
        /// <summary>
        /// Read by DlgInit to choose the help topic and m_bez, so a caller must set it before
        /// DlgInit runs. The grid edit handler does not read this field; it takes its own GLPK flag
        /// from config.
        /// </summary>
        public bool m_is_glpk = false;
        /// <summary>
        /// Row index passed implicitly to part_action and extend_action; -1 until RowEnter,
        /// RowsRemoved or the remove menu item writes it just before forwarding.
        /// </summary>
        private int m_curRow = -1;
        /// <summary>
        /// True only while RowEnter or CellEndEdit is forwarding, and reset to false straight
        /// after, so the action code can tell a row-driven call from any other call.
        /// </summary>
        private bool rowChanged = false;
        private bool m_defaults0_is_running = false;

        ////////////////////////////////////////////////////////////////////////////////
        #region constructor
        /// <summary>
        /// Constructor Methode
        /// </summary>
        public PanelEditDlg()
        {
            InitializeComponent();
            // Set only after InitializeComponent has built and wired the controls, so events
            // raised during that build still see the flag as false.
            m_isInitialized = true;
        }
        #endregion
        ////////////////////////////////////////////////////////////////////////////////

        ////////////////////////////////////////////////////////////////////////////////
        #region override-methods
        public override void DlgInit()
        {
            setFormText("ATH_DCL_ST3D_464", "Füllungs-Manager");
            // The same dialog serves two help topics and two m_bez names, chosen only by m_is_glpk
            // at this point; changing m_is_glpk later does not update them.
            m_helpTopic = m_is_glpk ? "ath_glpk" : "ath_panel_edit";
            m_bez = m_is_glpk ? "GLPK" : "PANEL_EDIT";

            // Texts and help entries are registered before the edit flags and defaults are set, so
            // the controls already carry their captions when the defaults code runs.
            setRscMAP();
            setHelpMAP();

            // l_tb
            cplEditProp _prop = new cplEditProp();
            // One cplEditProp object is changed and handed to four boxes. Format, float type and
            // precision 1 stay the same for l_tb, e_tb, v_tb and htxt_tb, and only flag changes
            // between calls. Each setEditFlags call must therefore come before the next flag
            // assignment.
            _prop.format = (lFormat)this.getFormat();
            _prop.type = cplTextBox.type.kFloat;
            _prop.prec = 1;
            _prop.flag = (int)lNumberFlag.LUNITS_F_NEGATIVE |
                         (int)lNumberFlag.LUNITS_F_NOZERO |
                         (int)lNumberFlag.LUNITS_F_ZERO_SUPPRESS;
            l_tb.setEditFlags(_prop);

            // Same as l_tb but without ZERO_SUPPRESS; only negative input and the NOZERO flag
            // apply to e_tb.
            _prop.flag = (int)lNumberFlag.LUNITS_F_NEGATIVE |
                         (int)lNumberFlag.LUNITS_F_NOZERO;
            e_tb.setEditFlags(_prop);

            _prop.flag = 69;
            v_tb.setEditFlags(_prop);

            _prop.flag = (int)lNumberFlag.LUNITS_F_NEGATIVE |
                         (int)lNumberFlag.LUNITS_F_NOZERO |
                         (int)lNumberFlag.LUNITS_F_ZERO_SUPPRESS;
            htxt_tb.setEditFlags(_prop);

            // Grund-PANEL einfach
            Ename _ename = new Ename();
            DtaFilePointer _fp = new DtaFilePointer();
            // If editObj returns false, _fp stays the freshly built pointer, and the INSUNIT
            // lookup below still runs on it. When that lookup returns false, the units come from
            // acadUnitGet instead.
            if (Cpl.Main.editObj(ref _ename, "PANEL"))
            {
                // Opened read-write as an entity; it is held only long enough to read INSUNIT and
                // is closed a few lines below.
                _fp = DtaFilePointer.open(
                    DtaType.kEntity,
                    DtaFilePointer.kReadWrite,
                    _ename,
                    null);
            }

            // sw_t, sw_d, sw_ang
            _prop = new cplEditProp();
            // Created next to the new _prop so that both pick up the same base units; this object
            // is used later for the sn_lst2_dgv columns.
            CplColumnProp _colprop = new CplColumnProp();
            lUnit _bunits = lUnit.kMillimeter;
            // _bunits starts as millimeters. If the entity answers, for example with inches, both
            // _prop and _colprop get inches; otherwise both get the drawing units from
            // acadUnitGet.
            if (_fp.get(new object[] { "", "INSUNIT" }, ref _bunits))
            {
                _prop.baseUnits = _bunits;
                _colprop.baseUnits = _bunits;
            }
            else
            {
                _prop.baseUnits = Cpl.Main.acadUnitGet();
                _colprop.baseUnits = Cpl.Main.acadUnitGet();
            }
            DtaFilePointer.close(ref _fp);

            // The sandwich thickness and depth boxes share one setting: float, precision 2, with
            // negative input, NOZERO and ZERO_SUPPRESS flags.
            _prop.type = cplTextBox.type.kFloat;
            _prop.prec = 2;
            _prop.flag = (int)lNumberFlag.LUNITS_F_NEGATIVE |
                         (int)lNumberFlag.LUNITS_F_NOZERO |
                         (int)lNumberFlag.LUNITS_F_ZERO_SUPPRESS;
            sw_t_tb.setEditFlags(_prop);
            sw_d_tb.setEditFlags(_prop);

            // Only type and flag change here, so sw_ang_tb keeps precision 2 and the entity base
            // units from the steps above.
            _prop.type = cplTextBox.type.kAngle;
            _prop.flag = (int)lAngleFlag.ANGLE_F_DEGREES_MINUTES_SECONDS |
                         (int)lAngleFlag.ANGLE_F_NOZERO;
            sw_ang_tb.setEditFlags(_prop);

            // The current linear units are applied with setFormat after the flags, for the three
            // sandwich boxes at once.
            lFormat _lunits = Cpl.Main.lunits();
            cplTextBox[] _tbs = { sw_t_tb, sw_d_tb, sw_ang_tb };
            foreach (cplTextBox _tb in _tbs) _tb.setFormat(_lunits);

            // edge_ang, chamfer
            _prop.prec = 1;
            // Precision drops back to 1 for the edge angle and the chamfer, while baseUnits still
            // holds the value read from the entity.
            _prop.type = cplTextBox.type.kAngle;
            _prop.flag = (int)lAngleFlag.ANGLE_F_DEGREES_MINUTES |
                         (int)lAngleFlag.ANGLE_F_NOZERO;
            edge_ang_tb.setEditFlags(_prop);

            _prop.type = cplTextBox.type.kFloat;
            _prop.flag = 69;
            chamfer_tb.setEditFlags(_prop);

            // lunits is read again rather than reused, and then applied to the two edge boxes.
            _lunits = Cpl.Main.lunits();
            _tbs = new cplTextBox[] { edge_ang_tb, chamfer_tb };
            foreach (cplTextBox _tb in _tbs) _tb.setFormat(_lunits);

            // label_tb and order_tb get plain string input with no flags; order_tb receives the
            // same object unchanged.
            _prop.type = cplTextBox.type.kString;
            _prop.flag = 0;
            label_tb.setEditFlags(_prop);

            order_tb.setEditFlags(_prop);

            // sn_lst2_dgv
            _colprop.format = Cpl.Main.lunits();
            // _colprop already holds the base units set above; the first column is a centered
            // float with precision 2.
            _colprop.type = CplDataGridView.DataType.kFloat;
            _colprop.prec = 2;
            _colprop.flag = (int)lNumberFlag.LUNITS_F_NEGATIVE | (int)lNumberFlag.LUNITS_F_NOZERO | (int)lNumberFlag.LUNITS_F_ZERO_SUPPRESS;
            _colprop.align = CplColumnProp.ColumnAlign.A_MiddleCenter;

            // The grid is cleared and then given two columns in order: layer first, material
            // second.
            sn_lst2_dgv.Clear();
            sn_lst2_dgv.InsertColumn(Cpl.Main.getMsg("ATH_DCL_ST3D_081", "Schicht"), 70, CplDataGridView.ColumnType.kTextbox, null, _colprop);

            // Flag and type are reset for the material column, while precision and base units
            // carry over from the layer column.
            _colprop.flag = 0;
            _colprop.type = CplDataGridView.DataType.kString;
            _colprop.align = CplColumnProp.ColumnAlign.A_MiddleLeft;
            sn_lst2_dgv.InsertColumn(Cpl.Main.getMsg("ATH_DCL_ST3D_036", "Material"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 50, 120 }, CplDataGridView.ColumnType.kTextbox, null, _colprop);

            // defaults0
            string _defaults_mode = "";
            // The saved mode picks the tab and its defaults. For example, "EXTEND" selects
            // tab_extend and then runs defaults0 and extend_defaults. defaults0 always runs before
            // the tab-specific method. An empty or unknown value falls to the last branch.
            Cpl.Main.cfgGet(new object[] { "*PANEL_EDIT*", "MODE" }, ref _defaults_mode);
            if (_defaults_mode == "PART")
            {
                // Changing SelectedTab raises SelectedIndexChanged when the index actually
                // changes, so tab_change can reach action0 before defaults0 has run.
                TabCtrl.SelectedTab = tab_part;
                defaults0();
                // Only this start-up path passes true; the restore button calls part_defaults
                // without an argument.
                part_defaults(true);
            }
            else if (_defaults_mode == "EXTEND")
            {
                TabCtrl.SelectedTab = tab_extend;
                defaults0();
                extend_defaults();
            }
            else if (_defaults_mode == "ADMIN")
            {
                TabCtrl.SelectedTab = tab_admin;
                defaults0();
                admin_defaults();
            }
            else
            {
                // An unknown mode is written back as PART, so the restore button and the next
                // start both find PART. The tab is not switched here.
                Cpl.Main.cfgSet(new object[] { "*PANEL_EDIT*", "MODE" }, "PART");
                defaults0();
                part_defaults();
            }
        }
        #endregion
        ////////////////////////////////////////////////////////////////////////////////

        ////////////////////////////////////////////////////////////////////////////////
        #region private methods
        #region set-methods
        private void setRscMAP()
        {
            // Each entry pairs a control name with a message key and a fallback text; the entries
            // take effect only through the upd call at the end.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            #region Tab Part
            RSC_MAP.Add(new CtrlResourceItem(w_txt_lbl.Name, "ATH_DCL_ST3D_079", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(r_txt_lbl.Name, "ATH_DCL_ST3D_080", "Raum"));

            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_DRAW_077", "Darstellen"));
            RSC_MAP.Add(new CtrlResourceItem(cns_l_radio.Name, "ATH_DCL_DRAW_047", "Links "));
            RSC_MAP.Add(new CtrlResourceItem(cns_v_radio.Name, "ATH_DCL_DRAW_048", "Voll"));
            RSC_MAP.Add(new CtrlResourceItem(cns_r_radio.Name, "ATH_DCL_DRAW_049", "Rechts"));

            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_DRAW_046", "Einfügen"));
            RSC_MAP.Add(new CtrlResourceItem(l_get_btn.Name, "ATH_DCL_DRAW_050", "Länge <"));
            RSC_MAP.Add(new CtrlResourceItem(e_get_btn.Name, "ATH_DCL_DRAW_051", "Einstand <"));
            RSC_MAP.Add(new CtrlResourceItem(v_get_btn.Name, "ATH_DCL_DRAW_052", "Dicke Gummi <"));
            RSC_MAP.Add(new CtrlResourceItem(mirror_chk.Name, "ATH_DCL_DRAW_128", "Spiegeln"));
            RSC_MAP.Add(new CtrlResourceItem(expl_chk.Name, "ATH_DCL_DRAW_129", "Auflösen"));
            RSC_MAP.Add(new CtrlResourceItem(cs_prop_btn.Name, "ATH_DCL_ST3D_422\\...", "Schnitt..."));
            RSC_MAP.Add(new CtrlResourceItem(cs_ins_btn.Name, "ATH_DCL_ST3D_422\\ <", "Schnitt <"));

            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_DRAW_101", "Ausgabe"));
            RSC_MAP.Add(new CtrlResourceItem(is_txt_chk.Name, "ATH_DCL_DRAW_078", "Text einfügen"));
            RSC_MAP.Add(new CtrlResourceItem(is_dim_chk.Name, "ATH_DCL_DRAW_079", "Bemaßung"));
            RSC_MAP.Add(new CtrlResourceItem(htxt_reset_btn.Name, "ATH_DCL_DRAW_055", "Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(htxt_lbl.Name, "ATH_DCL_DRAW_054", "Texthöhe"));
            RSC_MAP.Add(new CtrlResourceItem(dim_mode_btn.Name, "ATH_DCL_DRAW_110\\...", "Einstellungen..."));

            RSC_MAP.Add(new CtrlResourceItem(tab_part.Name, "ATH_DCL_ST3D_078", "Schichten")); ;
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_ST3D_078", "Schichten"));
            RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_DCL_ST3D_100", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_DCL_ST3D_296", "Raum"));
            RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_DCL_ST3D_086", "Gesamtdicke"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_DRAW_085", "Kastenpaneel"));
            RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_DCL_DRAW_087", "Tiefe der Aufnahme"));
            RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_DCL_DRAW_088", "Dicke zusätzlich"));
            RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_DCL_DRAW_089", "Neigung"));

            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_ST3D_328", "Status"));
            RSC_MAP.Add(new CtrlResourceItem(eval_chk.Name, "ATH_DCL_ST3D_331", "Listenauswertung"));
            #endregion Tab Part

            #region Tab Extend
            RSC_MAP.Add(new CtrlResourceItem(tab_extend.Name, "ATH_DCL_ST3D_413", "Erweitert"));
            RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_DCL_ST3D_100", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_DCL_ST3D_296", "Raum"));

            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_DRAW_058", "Kantenbearbeitung"));
            RSC_MAP.Add(new CtrlResourceItem(is_chamfer_lbl.Name, "ATH_DCL_DRAW_059", "Fase"));
            RSC_MAP.Add(new CtrlResourceItem(is_chamfer_lbl1.Name, "ATH_DCL_ST3D_100", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(is_chamfer_lbl2.Name, "ATH_DCL_ST3D_296", "Raum"));

            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_DRAW_060", "Beschichtung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_DCL_DRAW_061", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_DRAW_062", "Raum"));

            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_DRAW_063", "Füllung"));
            RSC_MAP.Add(new CtrlResourceItem(insulation_btn.Name, "ATH_DCL_DRAW_064", "Dämmung..."));

            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_DRAW_065", "Randverbund"));
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_DCL_DRAW_066", "Verbundschicht"));
            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_BAR_059", "Kantung"));
            RSC_MAP.Add(new CtrlResourceItem(easy_side_chk.Name, "ATH_BAR_060", "Aufsichtsseite"));
            #endregion Tab Extend

            #region Tab Admin
            RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "ATH_DCL_ST3D_337", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_ST3D_312", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(lbl100.Name, "ATH_DCL_ST3D_072", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(folder_lbl.Name, "ATH_DCL_ST3D_461", "Ordner"));
            RSC_MAP.Add(new CtrlResourceItem(bez_lbl.Name, "ATH_DCL_ST3D_288", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(order_lbl.Name, "ATH_DCL_ST3D_289", "Artikel"));
            RSC_MAP.Add(new CtrlResourceItem(restore_btn.Name, "ATH_DCL_BGR_003\\...", "Holen..."));
            RSC_MAP.Add(new CtrlResourceItem(save_btn.Name, "ATH_DCL_BGR_004\\...", "Speichern..."));
            RSC_MAP.Add(new CtrlResourceItem(object_btn.Name, "ATH_DCL_ST3D_006", "Objekt"));
            RSC_MAP.Add(new CtrlResourceItem(reset_btn.Name, "ATH_DCL_ST3D_460", "Reset"));
            #endregion Tab Admin            

            // Applied once to the whole control collection after all entries are in place; a
            // control added to RSC_MAP after this call gets no text from it.
            upd("RSC", this.Controls);
        }

        private void setHelpMAP()
        {
            // Only the OK, Cancel and Help buttons get help entries.
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        #endregion        
        #region event-methods
        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu is cancelled while a cell is being edited, so it does not open over an
            // active editor. The steps below still run in that case.
            if (sn_lst_dgv.CurrentCell != null && sn_lst_dgv.CurrentCell.IsInEditMode)
                e.Cancel = true;

            int _cur_row = -1;
            // When the grid has rows, the current row is also selected, so the row the menu items
            // act on is highlighted.
            if (sn_lst_dgv.RowCount > 0) _cur_row = sn_lst_dgv.CurrentRow.Index;
            if (_cur_row != -1) sn_lst_dgv.Rows[_cur_row].Selected = true;

            // Item texts are read from the message table each time the menu opens, with fallbacks.
            // The edit and material items get "..." added.
            sn_add_context_item.Text = Cpl.Main.getMsg("ATH_DCL_ST3D_082", "Hinzu");
            sn_rem_context_item.Text = Cpl.Main.getMsg("ATH_DCL_ST3D_336", "Entf");
            edit_context_item.Text = Cpl.Main.getMsg("ATH_DCL_ST3D_312", "Eigenschaften") + "...";
            mat_tree_context_item.Text = Cpl.Main.getMsg("ATH_DCL_ST3D_036", "Material") + "...";
        }

        private void athFavoritCtrl1_RestoreBtn_Click(object sender, EventArgs e)
        {
            // Same mode dispatch as DlgInit, but it does not select a tab, does not write the mode
            // back, and calls part_defaults without true. defaults0 still runs first.
            defaults0();
            string _defaults_mode = "";
            Cpl.Main.cfgGet(new object[] { "*PANEL_EDIT*", "MODE" }, ref _defaults_mode);
            if (_defaults_mode == "PART")
            {
                part_defaults();
            }
            else if (_defaults_mode == "EXTEND")
            {
                extend_defaults();
            }
            else if (_defaults_mode == "ADMIN")
            {
                admin_defaults();
            }
            else
            {
                part_defaults();
            }
        }

        #region Tab Part
        private void cns_l_radio_Click(object sender, EventArgs e)
        {
            // These handle Click, not CheckedChanged, so setting the radio buttons from code does
            // not reach action0.
            action0("cns_l");
        }

        private void cns_v_radio_Click(object sender, EventArgs e)
        {
            action0("cns_v");
        }

        private void cns_r_radio_Click(object sender, EventArgs e)
        {
            action0("cns_r");
        }

        private void l_get_btn_Click(object sender, EventArgs e)
        {
            action0("l_get");
        }

         private void e_get_btn_Click(object sender, EventArgs e)
        {
            action0("e_get");
        }

        private void v_get_btn_Click(object sender, EventArgs e)
        {
            action0("v_get");
        }

        /// <summary>
        /// Forwards only when the text was changed, so tabbing through an unchanged box triggers
        /// nothing; validation is never cancelled here.
        /// </summary>
        private void l_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                action0("l");
            }
        }

        private void e_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                action0("e");
            }
        }

        private void v_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                action0("v");
            }
        }

        private void mirror_chk_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when code sets the box, so defaults that change this
            // checkbox also reach action0.
            action0("mirror");
        }

        private void expl_chk_CheckedChanged(object sender, EventArgs e)
        {
            action0("expl");
        }

        private void cs_prop_btn_Click(object sender, EventArgs e)
        {
            action0("cs_prop");
        }

        private void cs_ins_btn_Click(object sender, EventArgs e)
        {
            action0("cs_ins");
        }

        private void is_txt_chk_CheckedChanged(object sender, EventArgs e)
        {
            action0("is_txt");
        }

        private void htxt_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                action0("htxt");
            }
        }

        private void htxt_reset_btn_Click(object sender, EventArgs e)
        {
            action0("htxt_reset");
        }

        private void is_dim_chk_CheckedChanged(object sender, EventArgs e)
        {
            action0("is_dim");
        }

        private void dim_mode_btn_Click(object sender, EventArgs e)
        {
            action0("dim_mode");
        }

        private void TabCtrl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Fires on user tab switches and also when DlgInit moves SelectedTab to a different
            // tab.
            action0("tab_change");
        }

        #region Tab Part Context Menu

        // hinzufügen -- kontext menu
        private void sn_add_context_item_Click(object sender, EventArgs e)
        {
            // Context menu items go to part_action rather than action0.
            part_action("sn_add");
        }

        // entfernen -- kontext menu
        private void sn_rem_context_item_Click(object sender, EventArgs e)
        {
            // The row of the current cell is stored before forwarding, so part_action knows which
            // layer to remove.
            m_curRow = sn_lst_dgv.CurrentCell.RowIndex;
            part_action("sn_rem");
        }

        private void sn_lst_dgv_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // e.RowIndex is the first removed row. This fires for any removal from the grid, by
            // the user or by code, and then takes the same path as the menu item.
            m_curRow = e.RowIndex;
            part_action("sn_rem");
        }

        // eigenschaften -- kontext menu
        private void edit_context_item_Click(object sender, EventArgs e)
        {
            part_action("edit");
        }

        // material auswahl -- kontext menu
        private void mat_tree_context_item_Click(object sender, EventArgs e)
        {
            part_action("mat_tree");
        }
        #endregion

        #region Tab Part Sandwich
        private void sn_lst_dgv_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // m_curRow is set before the call, and rowChanged is true only for its duration.
            m_curRow = e.RowIndex;
            rowChanged = true;
            part_action("sn_lst"); //row wurde gewechselt
            rowChanged = false;
        }

        private void sn_lst_dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            rowChanged = true;
            // The GLPK flag starts false and comes from config. A stored entity under key E forces
            // it true, whatever IS_GLPK says.
            bool _is_glpk = false;
            Cpl.Main.cfgGet(new Object[] { "*PANEL_EDIT*", "IS_GLPK" }, ref _is_glpk);

            Cpl_Net.Ename _ent = new Ename();
            if (Cpl.Main.cfgGet(new Object[] { "*PANEL_EDIT*", "E" } , ref _ent))
            {
                _is_glpk = true;
            }

            string _cns = "";
            Cpl.Main.cfgGet(new Object[] { "*PANEL_EDIT*", "PARM", "CNS" }, ref _cns);
            // The column comes from CurrentCellAddress, not from e.ColumnIndex.
            int _cur_cell_col = sn_lst_dgv.CurrentCellAddress.X;
            // Column 0 always forwards "d", whatever the mode. The branches below map column 1 and
            // column 2.
            if (_cur_cell_col == 0) part_action("d");
            // Example: GLPK with CNS "V" sends column 1 as "dx" and column 2 as "dxe". With "L",
            // column 1 gives "dx"; with "R", column 1 gives "dxe". Without GLPK, or with any other
            // CNS value, column 1 gives "dx".
            if (_is_glpk && _cns == "V")
            {
                if (_cur_cell_col == 1)
                {
                    part_action("dx");
                }
                else if (_cur_cell_col == 2)
                {
                    part_action("dxe");
                }
            }
            else if (_is_glpk && _cns == "L")
            {
                if (_cur_cell_col == 1) part_action("dx");
            }
            else if(_is_glpk && _cns == "R")
            {
                if (_cur_cell_col == 1) part_action("dxe");
            }
            else
            {
                if (_cur_cell_col == 1) part_action("dx");
            }
            rowChanged = false;
        }

        private void sn_lst_dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a double click in the last column opens the material tree, so adding a column
            // moves which one triggers it.
            if (sn_lst_dgv.CurrentCellAddress.X == sn_lst_dgv.Columns.Count - 1) part_action("mat_tree");
        }
        #endregion Tab Part Sandwich

        #region Tab Part sandwich glass
        private void is_sandwich_chk_CheckedChanged(object sender, EventArgs e)
        {
            // Forwards each change of the sandwich checkbox, including changes made by code.
            part_action("is_sandwich");
        }

        private void sw_t_tb_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                part_action("sw_t");
            }
        }

        private void sw_d_tb_Validating(object sender, CancelEventArgs e)
        {
            if(((cplTextBox)sender).Modified)
            {
                part_action("sw_d");
            }
        }

        private void eval_chk_CheckedChanged(object sender, EventArgs e)
        {
            part_action("eval");
        }

        private void sw_ang_Validating(object sender, CancelEventArgs e)
        {
            // Unlike the other Validating handlers here, this one forwards on every validation,
            // whether or not the text changed.
            part_action("sw_ang");
        }
        #endregion Tab Part sandwich glass
        #endregion Tab Part
        #region Tab Extend
        private void sn_lst2_dgv_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Same pattern as the layer grid: rowChanged is true and m_curRow set while
            // extend_action handles the row change.
            rowChanged = true;
            m_curRow = e.RowIndex;
            extend_action("sn_lst"); //row wurde gewechselt
            rowChanged = false;
        }

        private void is_edge_chk_CheckedChanged(object sender, EventArgs e)
        {
            // The edge checkbox and the edge combo box each forward their own tag to
            // extend_action.
            extend_action("is_edge");
        }

        private void edge_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            extend_action("edge");
        }
        #endregion Tab Extend
        #endregion event-methods
        #endregion private methods
    }
}
