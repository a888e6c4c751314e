/*
 * Edits one wall object in a four-tab WinForms dialog with a live preview: its layers under SN,
 * its two BORDER ends, its corner joins and its administration data. Most user events go to one of
 * five action methods together with a key string. Each action opens the wall through editObj
 * "WALL", reads the values its branches share, applies one change and usually ends by calling the
 * matching defaults method, which reads the wall again and sets the controls. While a defaults
 * method writes controls it raises m_defaults_is_running, and every action returns at once while
 * that flag is set, so control changes made during a fill are not written back. The current layer
 * is held in the "*WALL_EDIT*" BT setting, which the layer list, the corner list and the context
 * menu read and write; picks in the drawing are requested by setting m_ret and closing the dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SolriNia.Dialoge 
{
    /// <summary>
    /// Edit dialog for the wall object opened through editObj "WALL". Every handler reopens that
    /// object, reads what it needs, writes its change and closes it again. The dialog keeps no copy
    /// of the wall between events. Cross-event state lives in the configuration under
    /// "*WALL_EDIT*", in keys such as MODE, BT and COUNTRY.
    /// </summary>
    public class WallDlg : SolriNia.Basics.CplForm 
    {
        // Styles
        public const int TXT_NAME = 0x1;
        /// <summary>
        /// Each TXT_ value is a single bit, so the flags combine with | into one integer;
        /// ath_wall_bt_label builds the TXTGEN value of a layer this way. Within this class only
        /// TXT_MAT, TXT_NAME, TXT_LABEL, TXT_UNIT and TXT_EXTENSION are tested or set. Every other
        /// bit of a stored TXTGEN passes through the OR operations unchanged.
        /// </summary>
        public const int TXT_MAT = 0x2;
        public const int TXT_EXTENSION = 0x4;
        public const int TXT_LENGTH = 0x8;
        public const int TXT_THICKNESS = 0x10;
        public const int TXT_ISO = 0x20;
        public const int TXT_EN = 0x40;
        public const int TXT_STANDARD = 0x80;
        public const int TXT_VARIANT = 0x100;
        public const int TXT_UNIT = 0x200;
        public const int TXT_PREFIX = 0x400;
        public const int TXT_SUFFIX = 0x800;
        public const int TXT_SINGLE = 0x1000;
        public const int TXT_ORDER = 0x2000;
        public const int TXT_RADIUS = 0x4000;
        /// <summary>
        /// TXT_LABEL serves as the name flag for SHELL layers and TXT_NAME for every other type;
        /// ath_wall_bt_label picks one of the two as iTest and then applies the same
        /// material-or-name rule to whichever it picked.
        /// </summary>
        public const int TXT_LABEL = 0x8000;
        public const int TXT_BILINGUAL = 0x10000;
        public const int TXT_CPART = 0x20000;

        /// <summary>
        /// The pages are added in the order shell, border, corner, admin, so SelectedIndex 0 to 3
        /// follows that order. TabCtrl_SelectedIndexChanged stores the matching MODE string, and
        /// DlgInit and the favourite restore turn MODE back into a page fill.
        /// </summary>
        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.TabPage tab_shell;
        private System.Windows.Forms.TabPage tab_border;
        private System.Windows.Forms.TabPage tab_corner;
        private System.Windows.Forms.TabPage tab_admin;
        private System.Windows.Forms.GroupBox gb_properties;
        private System.Windows.Forms.GroupBox gb_properties2;
        private System.Windows.Forms.GroupBox gb_shell;
        private System.Windows.Forms.ComboBox cb_source;
        /// <summary>
        /// One row per layer. ath_wall_edit_shell_defaults rebuilds it on every fill and reselects
        /// the row of the current layer, and the shell actions turn the selected row back into a
        /// layer index through the sorted index array. A right click selects the row under the
        /// pointer before contextMenuStrip1 opens.
        /// </summary>
        private System.Windows.Forms.ListBox lb_bt_lst;

        private System.Windows.Forms.RadioButton radio_is_symbol;
        private System.Windows.Forms.RadioButton radio_is_line;
        private System.Windows.Forms.Button btn_edit;
        private SolriNia.Controls.cplTextBox tb_thick;
        private System.Windows.Forms.Label lbl_mat;
        private System.Windows.Forms.Button btn_mat_edit;

        // Testgruppe
        private System.Windows.Forms.GroupBox gb_thick;
        /// <summary>
        /// Bound to SYMBOL IS_THICK, a key of the whole wall and not of one layer, even though the
        /// box sits on the layer tab; only the stored value 1 shows it checked.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_is_thick;
        // Testgruppe - ende

        private System.Windows.Forms.GroupBox gb_left;
        /// <summary>
        /// Each side has four radios, one per join value. border_defaults enables the thickness and
        /// width boxes of a side only while that side is an inner or outer stop, but it shows their
        /// stored values in every case.
        /// </summary>
        private System.Windows.Forms.RadioButton radio_l_ofast;
        private System.Windows.Forms.RadioButton radio_l_ifast;
        private System.Windows.Forms.RadioButton radio_l_close;
        private System.Windows.Forms.RadioButton radio_l_open;
        private System.Windows.Forms.GroupBox gb_right;
        private SolriNia.Controls.cplTextBox tb_r_len;
        private System.Windows.Forms.Label lbl_r_len_txt;
        private SolriNia.Controls.cplTextBox tb_r_thick;
        private System.Windows.Forms.Label lbl_r_thick_txt;
        private System.Windows.Forms.RadioButton radio_r_ofast;
        private System.Windows.Forms.RadioButton radio_r_ifast;
        private System.Windows.Forms.RadioButton radio_r_close;
        private System.Windows.Forms.RadioButton radio_r_open;
        private System.Windows.Forms.Label lbl_l_len_txt;
        private SolriNia.Controls.cplTextBox tb_l_thick;
        private System.Windows.Forms.Label lbl_l_thick_txt;

        /// <summary>
        /// Holds the two corner popups in a top-down flow. athModalPopup2 carries the per-layer
        /// list, radio_shell0 to radio_shell3 and chk_is_turn; athModalPopup1 carries the wall-wide
        /// radio_join_0 to radio_join_2 and chk_is_turn2.
        /// </summary>
        private SolriNia.Controls.CplFlowLayoutForPopup athFlowLayoutForPopup1;
        private SolriNia.Controls.CplModalPopup athModalPopup2;
        private SolriNia.Controls.CplModalPopup athModalPopup1;
        private System.Windows.Forms.ListBox lb_bt_lst2;
        private System.Windows.Forms.CheckBox chk_is_turn;
        private System.Windows.Forms.RadioButton radio_shell3;
        private System.Windows.Forms.RadioButton radio_shell2;
        private System.Windows.Forms.RadioButton radio_shell1;
        private System.Windows.Forms.RadioButton radio_shell0;
        private System.Windows.Forms.CheckBox chk_is_turn2;
        private System.Windows.Forms.RadioButton radio_join_2;
        private System.Windows.Forms.RadioButton radio_join_1;
        private System.Windows.Forms.RadioButton radio_join_0;
        private System.Windows.Forms.GroupBox gb_Eigenschaften2;
        private System.Windows.Forms.TextBox tb_label;
        private System.Windows.Forms.ComboBox cb_country;
        private System.Windows.Forms.Button btn_reset;
        private System.Windows.Forms.Label lbl100;
        private System.Windows.Forms.Button btn_object;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_restore;
        private SolriNia.Controls.cplTextBox tb_l_len;
        private SolriNia.Controls.cplTextBox tb_len;
        private SolriNia.Controls.CplProdSysLabel lbl_prodsys;
        /// <summary>
        /// Shows the wall LABEL resolved through bezGet for the dialog country. When focus leaves,
        /// Validate receives the label string by reference together with that country, and the
        /// resulting string is what gets stored as LABEL.
        /// </summary>
        private SolriNia.Controls.CplLabelTextBox tb_wall_label;
        private SolriNia.Controls.cplTextBox tb_wall_order;
        private System.Windows.Forms.Label lbl_order;
        private SolriNia.Controls.CplLabelEditButton btn_label_edit;
        /// <summary>
        /// Its country code is stored as "*WALL_EDIT*" COUNTRY, the setting that defaults0 seeds
        /// from "_COUNTRY". admin_defaults and the admin actions pass it to bezGet, to Validate and
        /// to the label editor, so it decides which country's label text is shown and edited.
        /// </summary>
        private SolriNia.Controls.CplCountryComboBox cb_wall_country;
        private System.Windows.Forms.Label lbl_Bezeichnung;

        // Fase 06/10/2016
        private SolriNia.Controls.cplTextBox tb_chamfer;
        private System.Windows.Forms.CheckBox chk_is_chamfer;

        /// <summary>
        /// Attached to lb_bt_lst. Its Opening handler recomputes all entry texts, the Hinzu submenu
        /// and every enabled state from the layer count each time it opens, so the designer
        /// settings never decide the final state.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem hinzuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem entfToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem nachObenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nachuntenToolStripMenuItem;
        private System.Windows.Forms.Button btn_len;
        /// <summary>
        /// Preview of the wall. image clears its drawing surface, draws the stored wall and zooms
        /// to fit. The defaults methods disable it while the wall has no layers, and the layer,
        /// border, corner and admin fills then skip the drawing.
        /// </summary>
        private SolriNia.Controls.CplDisplayImage pb_img;
        private System.Windows.Forms.Button btn_thick;
        private System.Windows.Forms.GroupBox gb_construction;
        private System.Windows.Forms.RadioButton radio_poly;
        private System.Windows.Forms.RadioButton radio_nrm;
        /// <summary>
        /// Opens the label generator through ath_wall_edit_action0. defaults0 enables it and
        /// shell_defaults shows it only while the wall has at least one layer.
        /// </summary>
        private SolriNia.Controls.CplTxtgenButton btn_txtgen;
        private System.Windows.Forms.ToolStripMenuItem einfügenUnterZeileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem einfügenAmEndeToolStripMenuItem;
        private SolriNia.Controls.CplNameLabel lbl_name;
        private System.Windows.Forms.GroupBox gb_prop;
        private System.Windows.Forms.Label lbl_folder;
        /// <summary>
        /// Header line built by objLabelHeader from the whole wall data. defaults0 sets it when
        /// there is at least one layer and empties it otherwise; the admin actions for country,
        /// label and article number set it again right after their change.
        /// </summary>
        private SolriNia.Controls.CplScrollLabel obj_label;
        /// <summary>
        /// Favourite store for objects of type WALL. defaults0 enables its save button only when
        /// layers exist, and its restore button is handled by athFavoritCtrl1_RestoreBtn_Click_1.
        /// </summary>
        private SolriNia.Controls.AthFavoritCtrl athFavoritCtrl1;

        /// <summary>
        /// Last film material seen that was not "SPACE". When the source switches back from SPACE
        /// to FOLIE, the layer gets this material back instead of "SPACE".
        /// </summary>
        private string m_fo_mat = "";
        /// <summary>
        /// True only while "add_next" runs its nested "add" and "up" calls. In that state those
        /// calls skip their own refresh, and "up" locates the row by the current layer instead of
        /// the list selection.
        /// </summary>
        private bool m_add_next = false;

        /// <summary>
        /// Created first in InitializeComponent and passed to the ContextMenuStrip constructor,
        /// which registers the menu in this container; Dispose then releases the menu together with
        /// the container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// m_isInitialized is set only after InitializeComponent. Events raised while the designer
        /// builds the controls therefore come before the form counts as ready.
        /// </summary>
        public WallDlg() 
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// Post-construction setup: unit-aware edit formats, captions, help, the last used tab and
        /// the first fill of all controls.
        /// </summary>
        public override void DlgInit() 
        {
            // post init
            // hole INSUNIT
            Cpl_Net.Ename ename = new Cpl_Net.Ename();

            // hole aktuelle Wand!
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            // If no wall is being edited, obj stays the empty pointer made above. The reads below
            // then leave their sentinel values in place.
            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);
            Cpl_Net.lUnit insUnit = Cpl_Net.lUnit.kMM;
            // Int32.MaxValue marks "not read". If INSUNIT is missing, millimetres stay the unit.
            int ii = Int32.MaxValue;
            // The key is an empty element followed by INSUNIT, the same shape this class uses for
            // LABEL and NAME; the integer found is cast straight to the lUnit enumeration.
            obj.lobjGet(new object[]{"", "INSUNIT"}, ref ii);
            if(ii != Int32.MaxValue) insUnit = (Cpl_Net.lUnit)ii;
            // The pointer is closed right after the unit is read. The defaults methods called
            // further down open the wall again on their own, so nothing below depends on it
            // staying open.
            Cpl_Net.DtaFilePointer.close(ref obj);

            // One property set is shared by all length fields, so they all show the same format
            // and precision and convert from the wall's insertion unit. It is reused for the text
            // fields after its type and flag are changed.
            SolriNia.Controls.cplEditProp fProp = new SolriNia.Controls.cplEditProp();
            // The display format comes from getFormat, inherited from the base form and cast to
            // lFormat. ath_wall_bt_label tests the same getFormat result for the value 2 to decide
            // whether list rows show units.
            fProp.format = (Cpl_Net.lFormat)getFormat();
            fProp.flag = 71;
            // Two decimal places apply to every length field set up below, because all seven
            // receive this one property set.
            fProp.prec = 2;
            fProp.type = SolriNia.Controls.cplTextBox.type.kFloat;
            fProp.baseUnits = insUnit;
            // The seven float fields are the wall width, the layer thickness and chamfer, and the
            // thickness and width of each BORDER side; all of them get the float type and the
            // wall's insertion unit from fProp.
            tb_len.setEditFlags(fProp);
            tb_thick.setEditFlags(fProp);
            tb_chamfer.setEditFlags(fProp);
            tb_l_thick.setEditFlags(fProp);
            tb_l_len.setEditFlags(fProp);
            tb_r_thick.setEditFlags(fProp);
            tb_r_len.setEditFlags(fProp);

            // Label and article fields take plain strings. flag 0 drops the numeric input flags
            // set above.
            fProp.type = SolriNia.Controls.cplTextBox.type.kString;
            fProp.flag = 0;
            // Only the label and the article field are switched to plain text; the admin actions
            // write both back as strings when focus leaves them.
            tb_wall_label.setEditFlags(fProp);
            tb_wall_order.setEditFlags(fProp);

            // Dialog titel
            setFormText("ATH_DCL_BGR_296", "Wand-Manager");

            // Directory resource
            // Directory resource freegabe der Texte für entsprechendes Steuerelement
            m_helpTopic = "ath_wall_edit";
            m_bez = "WALL_EDIT";
            // setRscMAP applies every caption through upd before any page is filled.
            // border_defaults later overwrites the gb_left and gb_right captions with Start and
            // End texts in line mode, and that later write is what stays visible.
            setRscMAP();
            setHelpMAP();

            // Tab
            string ss = "";
            // The first opening has no MODE yet, so "SHELL" is stored. ss stays empty in that case
            // and none of the branches below picks a tab.
            if(!Cpl_Net.Main.cfgGet(new object[]{"*WALL_EDIT*", "MODE"}, ref ss))
                Cpl_Net.Main.cfgSet(new object[]{"*WALL_EDIT*", "MODE"}, "SHELL");
            // An unknown MODE string selects no page either. The tab control then keeps its
            // designer index 0, the layer tab, which the shell_defaults call after this chain
            // fills.
            if(ss == "SHELL") {
                this.TabCtrl.SelectedTab = this.tab_shell;
                this.ath_wall_edit_shell_defaults();
            }
            else if(ss == "BORDER") {
                this.TabCtrl.SelectedTab = this.tab_border;
                this.ath_wall_edit_border_defaults();
            }
            else if(ss == "CORNER") {
                this.TabCtrl.SelectedTab = this.tab_corner;
                this.ath_wall_edit_corner_defaults();
            }
            else if(ss == "ADMIN") {
                this.TabCtrl.SelectedTab = this.tab_admin;
                this.ath_wall_edit_admin_defaults();
            }
            // These two always run after the tab-specific fill. The general state (tab enabling,
            // construction switch, length field) and the layer tab are then current whichever tab
            // is shown.
            this.ath_wall_edit_defaults0();
            this.ath_wall_edit_shell_defaults();
        }

        /// <summary>
        /// Maps each control to a message key and a German fallback text, then applies them through
        /// upd. "btn_is_shell", "gb_shell2" and "btn_is_segment" are Tag values of the popup parts,
        /// not control names.
        /// </summary>
        private void setRscMAP() 
        {
            // Each entry pairs a control name with a message key and a German fallback text. The
            // right-side controls and the segment radios reuse the keys of their left-side and
            // per-layer counterparts, so matching controls always show the same caption.
            RSC_MAP.Add(new CtrlResourceItem(this.gb_construction.Name, "ATH_DCL_HLBZ_049", "Konstruktion"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_nrm.Name, "ATH_DCL_HLBZ_050", "Normal"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_poly.Name, "ATH_DCL_HLBZ_082", "Objektwahl"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_len.Name, "ATH_DCL_BGR_290\\ <", "Breite <"));
            // btn_OK, btn_Cancel and btn_Help are inherited from the base form. This class only
            // adds their captions and help texts and, in the designer code, the OK and Cancel
            // click handlers that reset MODE.
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(this.tab_shell.Name, "ATH_WALL_004", "Schichten"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb_properties.Name, "ATH_DCL_BGLA_034", "Erzeugen"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_is_line.Name, "ATH_WALL_007", "Linienzug"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_is_symbol.Name, "ATH_DCL_DRAW_020", "Symbol"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb_shell.Name, "ATH_DCL_BGR_291", "Schicht"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb_properties2.Name, "ATH_DCL_HLBZ_134", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_mat_edit.Name, "ATH_DCL_BGR_295\\...", "Material..."));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_thick.Name, "ATH_DCL_BGR_294\\ <", "Dicke"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb_thick.Name, "ATH_DCL_BGR_279", "Wandstärke"));
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_chamfer.Name, "ATH_WALL_011", "Fase"));
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_thick.Name, "ATH_DCL_BGR_280", "Schließen"));
            RSC_MAP.Add(new CtrlResourceItem(this.tab_border.Name, "ATH_WALL_005", "Anschluss"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb_left.Name, "ATH_DCL_BGR_271", "Links"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_l_open.Name, "ATH_DCL_BGR_272", "Offen"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_l_close.Name, "ATH_DCL_BGR_273", "Geschlossen"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_l_ifast.Name, "ATH_DCL_BGR_274", "Anschlag innen"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_l_ofast.Name, "ATH_DCL_BGR_275", "Anschlag außen"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_l_thick_txt.Name, "ATH_DCL_BGR_276", "Dicke"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_l_len_txt.Name, "ATH_DCL_BGR_277", "Breite"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb_right.Name, "ATH_DCL_BGR_278", "Rechts"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_r_open.Name, "ATH_DCL_BGR_272", "Offen"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_r_close.Name, "ATH_DCL_BGR_273", "Geschlossen"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_r_ifast.Name, "ATH_DCL_BGR_274", "Anschlag innen"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_r_ofast.Name, "ATH_DCL_BGR_275", "Anschlag außen"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_r_thick_txt.Name, "ATH_DCL_BGR_276", "Dicke"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_r_len_txt.Name, "ATH_DCL_BGR_277", "Breite"));
            RSC_MAP.Add(new CtrlResourceItem(this.tab_corner.Name, "ATH_WALL_006", "Eckstoß"));
            RSC_MAP.Add(new CtrlResourceItem("btn_is_shell", "ATH_DCL_BGR_315", "Schicht"));
            RSC_MAP.Add(new CtrlResourceItem("gb_shell2", "ATH_DCL_BGR_315", "Schicht"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_shell0.Name, "ATH_DCL_BGR_282", "Keine Begrenzung"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_shell1.Name, "ATH_DCL_BGR_283", "Durchlaufend"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_shell2.Name, "ATH_DCL_BGR_284", "Stoß"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_shell3.Name, "ATH_DCL_BGR_287", "Gehrung"));
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_turn.Name, "ATH_DCL_BGR_316", "Wechselnd"));
            RSC_MAP.Add(new CtrlResourceItem("btn_is_segment", "ATH_DCL_BGR_317", "Segment"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_join_0.Name, "ATH_DCL_BGR_282", "Keine Begrenzung"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_join_1.Name, "ATH_DCL_BGR_283", "Durchlaufend"));
            RSC_MAP.Add(new CtrlResourceItem(this.radio_join_2.Name, "ATH_DCL_BGR_284", "Stoß"));
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_turn2.Name, "ATH_DCL_BGR_316", "Wechselnd"));
            RSC_MAP.Add(new CtrlResourceItem(this.tab_admin.Name, "ATH_HLBZ_046", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb_prop.Name, "ATH_DCL_ST3D_411", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl100.Name, "ATH_DCL_BGR_002", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_folder.Name, "ATH_DCL_BGR_301", "Ordner"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_Bezeichnung.Name, "ATH_DCL_BGR_007", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_order.Name, "ATH_DCL_BGR_008", "Artikel"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_restore.Name, "ATH_DCL_BGR_003\\...", "Holen"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_save.Name, "ATH_DCL_BGR_004\\...", "Speichern"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_object.Name, "ATH_DCL_BGR_297\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_reset.Name, "ATH_DCL_BGR_299", "Reset"));

            // Must run after all entries are added, because upd applies the map in one pass over
            // the control tree.
            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Help texts for the shared OK, Cancel and Help buttons of the base form.
        /// </summary>
        private void setHelpMAP() 
        {
            // The three help entries cover only the inherited buttons. They go into HLP_MAP as the
            // same item type the caption entries use: control name, message key and German
            // fallback.
            HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Handled by ath_wall_edit_action0 and not by a tab action. Its txtgen branch refreshes
        /// the general controls after a true result from the generator and refills the layer tab
        /// whenever that tab is the one shown.
        /// </summary>
        private void btn_txtgen_Click(object sender, EventArgs e) 
        {
            this.ath_wall_edit_action0("txtgen");
        }

        /// <summary>
        /// Validating fires on every focus change. The Modified check limits the write and the
        /// preview redraw to real edits. The same pattern is used by all numeric fields below.
        /// </summary>
        private void tb_len_Validating(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            if(((SolriNia.Controls.cplTextBox)sender).Modified)
                this.ath_wall_edit_action0("len");
        }

        /// <summary>
        /// The return code tells the caller to let the user pick the width in the drawing. The
        /// dialog closes so the drawing is reachable, and the caller reopens it afterwards.
        /// </summary>
        private void btn_len_Click(object sender, EventArgs e) 
        {
            m_ret = 21;

            this.Close();
        }

        /// <summary>
        /// CheckedChanged fires for both the radio being checked and the one being unchecked, so
        /// this handler and its sibling each run once per switch. Each stores its own CONS value,
        /// so a later call overwrites an earlier one.
        /// </summary>
        private void radio_nrm_CheckedChanged(Object sender, System.EventArgs e) 
        {
            // When defaults0 sets radio_nrm.Checked, this event and the one of radio_poly fire as
            // well. The m_defaults_is_running guard at the top of action0 drops them, so only a
            // switch made by the user writes CONS.
            this.ath_wall_edit_action0("norm");
        }

        private void radio_poly_CheckedChanged(Object sender, System.EventArgs e) 
        {
            this.ath_wall_edit_action0("poly");
        }

        /// <summary>
        /// These radios use Click rather than CheckedChanged, so shell_defaults can set their
        /// Checked state without raising any event; only a user action reaches the shell action.
        /// </summary>
        private void radio_is_line_Click(Object sender, System.EventArgs e) 
        {
            this.ath_wall_edit_shell_action("is_line");
        }

        private void radio_is_symbol_Click(Object sender, System.EventArgs e) 
        {
            this.ath_wall_edit_shell_action("is_symbol");
        }

        /// <summary>
        /// Also raised when shell_defaults clears and refills the list and sets SelectedIndex.
        /// Those calls return early through the guard, so only a user selection stores a new BT.
        /// </summary>
        private void lb_bt_lst_SelectedIndexChanged(Object sender, System.EventArgs e) 
        {
            this.ath_wall_edit_shell_action("bt_lst");
        }

        /// <summary>
        /// The Hinzu entry acts by itself only when it has no submenu. With more than one layer,
        /// contextMenuStrip1_Opening gives it the two insert entries, and a click on Hinzu then
        /// only opens them.
        /// </summary>
        private void hinzuToolStripMenuItem_Click(object sender, EventArgs e) 
        {
            if(this.hinzuToolStripMenuItem.DropDownItems.Count == 0) 
            {
                // Focus moves to the list first so that a pending Validating on a text field
                // commits its value before the layer list changes.
                this.lb_bt_lst.Focus();
                this.ath_wall_edit_shell_action("add");
            }
        }

        private void einfügenUnterZeileToolStripMenuItem_Click(object sender, EventArgs e) 
        {
            // Focus moves to the list first for the same reason as in
            // hinzuToolStripMenuItem_Click. contextMenuStrip1_Opening enables this entry only when
            // the wall has more than one layer.
            this.lb_bt_lst.Focus();
            this.ath_wall_edit_shell_action("add_next");
        }

        private void einfügenAmEndeToolStripMenuItem_Click(object sender, EventArgs e) 
        {
            this.lb_bt_lst.Focus();
            // The designer gives this entry the Insert key as its shortcut. It runs the same add
            // action as a plain Hinzu click with no submenu, so the new layer is appended with the
            // highest index.
            this.ath_wall_edit_shell_action("add");
        }

        private void entfToolStripMenuItem_Click(object sender, EventArgs e) 
        {
            this.lb_bt_lst.Focus();
            // Acts on the layer stored as BT. A selection in either list or a right click on a row
            // sets that value, so it normally names the highlighted row.
            this.ath_wall_edit_shell_action("rem");
        }

        private void nachObenToolStripMenuItem_Click(object sender, EventArgs e) 
        {
            this.lb_bt_lst.Focus();
            // Moves the selected layer one row up; contextMenuStrip1_Opening disables this entry
            // when the first row is selected.
            this.ath_wall_edit_shell_action("up");
        }

        private void nachuntenToolStripMenuItem_Click(object sender, EventArgs e) 
        {
            this.lb_bt_lst.Focus();
            // Moves the selected layer one row down; contextMenuStrip1_Opening disables this entry
            // when the last row is selected, the counterpart of the rule for moving up.
            this.ath_wall_edit_shell_action("down");
        }

        private void cb_scource_SelectedIndexChanged(Object sender, System.EventArgs e) 
        {
            // Also raised when shell_defaults clears the items and sets SelectedIndex. The guard
            // drops those calls, so only a choice made by the user converts the layer to another
            // source.
            this.ath_wall_edit_shell_action("source");
        }

        private void btn_edit_Click(Object sender, System.EventArgs e) 
        {
            // Opens the editor that fits the current layer type: ShellDlg for SHELL layers and the
            // generic object editor for all others. See the edit branch of
            // ath_wall_edit_shell_action.
            this.ath_wall_edit_shell_action("edit");
        }

        private void btn_mat_edit_Click(Object sender, System.EventArgs e) 
        {
            // Opens the material tree for the current layer; a changed choice is stored and the
            // layer data are then rebuilt for the new material.
            this.ath_wall_edit_shell_action("mat_edit");
        }

        /// <summary>
        /// The return code asks the caller to pick the thickness in the drawing. It works like
        /// btn_len_Click.
        /// </summary>
        private void btn_thick_Click(object sender, System.EventArgs e) 
        {
            m_ret = 22;

            this.Close();
        }

        private void tb_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            if(((SolriNia.Controls.cplTextBox)sender).Modified)
                this.ath_wall_edit_shell_action("thick");
        }

        // Fase 06/10/2016
        private void chk_is_chamfer_CheckedChanged(object sender, EventArgs e) 
        {
            // Also fires when shell_defaults sets chk_is_chamfer.Checked for a newly shown layer.
            // The guard drops that call, so IS_CHAMFER changes only when the user clicks the box.
            this.ath_wall_edit_shell_action("is_chamfer");
        }

        // Fase 06/10/2016
        private void tb_chamfer_Validating(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            if(((SolriNia.Controls.cplTextBox)sender).Modified)
                this.ath_wall_edit_shell_action("chamfer");
        }

        // Testgruppe
        private void chk_is_thick_CheckedChanged(object sender, EventArgs e) 
        {
            // Stored and redrawn without a refill. shell_defaults enables this box only when the
            // current layer is a SHELL in the last list row and disables it in every other case.
            this.ath_wall_edit_shell_action("is_thick");
        }

        private void radio_l_open_Click(object sender, System.EventArgs e) 
        {
            // Each radio Click writes one BORDER JOIN value. Open and closed only store the join,
            // while the two stop radios first raise SYMBOL LEN to the room the stops need and show
            // the result in tb_len.
            this.ath_wall_edit_border_action("l_open");
        }

        private void radio_l_close_Click(object sender, System.EventArgs e) 
        {
            this.ath_wall_edit_border_action("l_close");
        }

        private void radio_l_ifast_Click(object sender, System.EventArgs e) 
        {
            this.ath_wall_edit_border_action("l_ifast");
        }

        private void radio_l_ofast_Click(object sender, System.EventArgs e) 
        {
            this.ath_wall_edit_border_action("l_ofast");
        }

        private void tb_l_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            if(((SolriNia.Controls.cplTextBox)sender).Modified)
                this.ath_wall_edit_border_action("l_thick");
        }

        private void tb_l_len_Validating(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            if(((SolriNia.Controls.cplTextBox)sender).Modified)
                this.ath_wall_edit_border_action("l_len");
        }

        private void radio_r_open_Click(object sender, System.EventArgs e) 
        {
            this.ath_wall_edit_border_action("r_open");
        }

        private void radio_r_close_Click(object sender, System.EventArgs e) 
        {
            this.ath_wall_edit_border_action("r_close");
        }

        private void radio_r_ifast_Click(object sender, System.EventArgs e) 
        {
            this.ath_wall_edit_border_action("r_ifast");
        }

        private void radio_r_ofast_Click(object sender, System.EventArgs e) 
        {
            this.ath_wall_edit_border_action("r_ofast");
        }

        private void tb_r_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            if(((SolriNia.Controls.cplTextBox)sender).Modified)
                this.ath_wall_edit_border_action("r_thick");
        }

        private void tb_r_len_Validating(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            if(((SolriNia.Controls.cplTextBox)sender).Modified)
                this.ath_wall_edit_border_action("r_len");
        }

        /// <summary>
        /// Header button of the layer corner popup. A second click on the open popup clears CORNER
        /// MODE again.
        /// </summary>
        private void athModalPopup2_InternalButton_Click(object sender, EventArgs e) 
        {
            this.ath_wall_edit_corner_action("is_shell");
        }

        private void athModalPopup1_InternalButton_Click(object sender, EventArgs e) 
        {
            // The segment header toggles CORNER MODE between SEGM and empty, the same way the
            // layer header toggles SHELL.
            this.ath_wall_edit_corner_action("is_segment");
        }

        private void lb_bt_lst2_SelectedIndexChanged(object sender, EventArgs e) 
        {
            // A row picked here writes BT just like a row in the layer tab list, so both lists and
            // all layer actions share one current layer.
            this.ath_wall_edit_corner_action("bt_lst");
        }

        private void radio_shell0_Click(object sender, EventArgs e) 
        {
            // shell0 to shell3 write 0 to 3 into CORNER JOIN of the current layer. corner_defaults
            // enables them according to that layer's type.
            this.ath_wall_edit_corner_action("shell0");
        }

        private void radio_shell1_Click(object sender, EventArgs e) 
        {
            this.ath_wall_edit_corner_action("shell1");
        }

        private void radio_shell2_Click(object sender, EventArgs e) 
        {
            this.ath_wall_edit_corner_action("shell2");
        }

        private void radio_shell3_Click(object sender, EventArgs e) 
        {
            this.ath_wall_edit_corner_action("shell3");
        }

        private void chk_is_turn_CheckedChanged(object sender, EventArgs e) 
        {
            // CheckedChanged also fires when corner_defaults sets chk_is_turn. The guard drops
            // that call, so only a change made by the user reaches the action.
            this.ath_wall_edit_corner_action("is_turn");
        }

        private void radio_join_0_Click(object sender, EventArgs e) 
        {
            // join_0 to join_2 write CORNER JOIN of the wall itself rather than of one layer;
            // unlike the layer popup, this popup offers no miter value.
            this.ath_wall_edit_corner_action("join_0");
        }

        private void radio_join_1_Click(object sender, EventArgs e) 
        {
            this.ath_wall_edit_corner_action("join_1");
        }

        private void radio_join_2_Click(object sender, EventArgs e) 
        {
            this.ath_wall_edit_corner_action("join_2");
        }

        /// <summary>
        /// Shares the "is_turn" action with chk_is_turn. The action reads CORNER MODE to decide
        /// which checkbox and which key apply.
        /// </summary>
        private void chk_is_turn2_CheckedChanged(object sender, EventArgs e) 
        {
            this.ath_wall_edit_corner_action("is_turn");
        }

        private void btn_restore_Click(object sender, EventArgs e) 
        {
            this.ath_wall_edit_admin_action("restore");
        }

        private void btn_save_Click(object sender, EventArgs e) 
        {
            // Save hands the wall to ObjSave; the controls are refreshed only when it returns
            // true.
            this.ath_wall_edit_admin_action("save");
        }

        private void btn_object_Click(object sender, EventArgs e) 
        {
            this.ath_wall_edit_admin_action("object");
        }

        private void btn_reset_Click(object sender, EventArgs e) 
        {
            this.ath_wall_edit_admin_action("reset");
        }

        private void cb_wall_country_SelectedIndexChanged(object sender, EventArgs e) 
        {
            // Stores the chosen country code and shows the label again in that country. If
            // selectCountry in admin_defaults changes the selection, that event is dropped by the
            // guard.
            this.ath_wall_edit_admin_action("wall_country");
        }

        private void btn_label_edit_Click(object sender, EventArgs e) 
        {
            this.ath_wall_edit_admin_action("label_edit");
        }

        /// <summary>
        /// Label and article are committed on Leave, not Validating. They are written even when the
        /// text is unchanged.
        /// </summary>
        private void tb_wall_label_Leave(object sender, EventArgs e) 
        {
            this.ath_wall_edit_admin_action("wall_label");
        }

        private void tb_order_Leave(object sender, EventArgs e) 
        {
            // Runs on every Leave, like the label field. The action trims white space from both
            // ends, writes the result back into the field and stores it as ORDER.
            this.ath_wall_edit_admin_action("wall_order");
        }

        // Defaults

        public void ath_wall_edit_action0(string key) 
        {
            // The guard comes before the wall is opened, so a dropped call does no work and leaves
            // no pointer to close.
            if(m_defaults_is_running)
                return;

            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

			// hole Indize
			int[] iarr = new int[0];
			object[] objs = new object[0];
			// The layer indices are the keys below "SN". They are sorted ascending so that list
			// row i always matches iarr[i].
			dKey.set("SN");
			// lobjDir lists the keys below SN, one per layer. CopyTo into an int array unboxes
			// each key, so every key must be a boxed Int32; a key of any other type makes the copy
			// throw.
			objs = Cpl_Net.Main.lobjDir(obj, dKey);
			if(objs != null && objs.Length > 0) {
				// aufsteigende Sortierung
				Array.Sort(objs);
				iarr = new int[objs.Length];
				objs.CopyTo(iarr, 0);
			}

            // hole Länge
            dKey.set(new object[]{"SYMBOL", "LEN"});
            // Double.MaxValue and Int32.MaxValue serve as "not present" sentinels throughout this
            // class. A get that finds no key leaves the sentinel in place.
            double dOldLen = double.MaxValue;
            obj.get(dKey, ref dOldLen);

            // The border widths and joins read here feed the minimum-length rule of the len branch
            // below.
            dKey.set(new object[]{"BORDER", "LEFT", "THICK"});
            double dOldTL = double.MaxValue;
            obj.get(dKey, ref dOldTL);

            dKey.set(new object[]{"BORDER", "LEFT", "LEN"});
            double dOldLL = double.MaxValue;
            obj.get(dKey, ref dOldLL);

            dKey.set(new object[]{"BORDER", "RIGHT", "THICK"});
            double dOldTR = double.MaxValue;
            obj.get(dKey, ref dOldTR);

            dKey.set(new object[]{"BORDER", "RIGHT", "LEN"});
            double dOldLR = double.MaxValue;
            obj.get(dKey, ref dOldLR);

            dKey.set(new object[]{"BORDER", "LEFT", "JOIN"});
            int iLJ = Int32.MaxValue;
            obj.get(dKey, ref iLJ);

            dKey.set(new object[]{"BORDER", "RIGHT", "JOIN"});
            int iRJ = Int32.MaxValue;
            obj.get(dKey, ref iRJ);

            if(key == "txtgen") {
                if(Cpl_Net.Main.editObj(ref ename, "WALL")) {
                    // A separate pointer is opened so the label generator dialog edits the wall
                    // directly. The using block closes it before defaults0 reopens the wall.
                    using(Cpl_Net.DtaFilePointer objTxtgen = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename, "")) {
                        // openDlg receives the extra pointer. Only a true result refreshes the
                        // general controls, obj_label among them.
                        if(this.btn_txtgen.openDlg("WALL", objTxtgen))
                            this.ath_wall_edit_defaults0();
                    }
                }
                // The layer tab is refilled whenever it is the page shown, whatever openDlg
                // returned, so its list rows are rebuilt from the wall after the generator closes.
                if(this.TabCtrl.SelectedTab == this.tab_shell)
                    this.ath_wall_edit_shell_defaults();
            }
            else if(key == "len") {
                // Wandlänge
                double dLen = Double.MaxValue;
                tb_len.getVal(ref dLen);
                // begrenze Länge auf minimale Breite der Anschlüsse
                double dMinL = 0.0;
                double dMinR = 0.0;
                // #hz 323
                switch(iLJ) {
                case 2:
                case 3:
                    dMinL = dOldLL;
                    break;
                default:
                    dMinL = 0.0;
                    break;
                }
                switch(iRJ) {
                case 2:
                case 3:
                    dMinR = dOldLR;
                    break;
                default:
                    dMinR = 0.0;
                    break;
                }
                // Example: a left stop of width 30 and a right stop of width 20 give a minimum of
                // 50, so an entry of 40 becomes 50 and an entry of 60 stays 60. With both ends
                // open the minimum is 0 and every non-negative entry is kept.
                dLen = Math.Max(dLen, dMinL + dMinR);
                // The field is written back even when the value was clamped, so the user sees the
                // corrected length.
                tb_len.setVal(dLen);

				// Stored and redrawn only when the length actually changed, so leaving the field
				// without a real change keeps the preview and the object as they are.
				if(dLen != dOldLen) {
					dKey.set(new object[]{"SYMBOL", "LEN"});
					obj.set(dKey, dLen);

					// symbol neu zeichnen
					if(iarr != null && iarr.Length > 0)
						image(obj);
				}
            }
            else if(key == "norm") {
                // "N" and "P" are the only CONS values the defaults method maps to a radio button.
                // It also writes "N" as the default when CONS is empty.
                obj.lobjSet("CONS", "N");
                // defaults0 reads CONS back and sets both radios from it. The norm and poly keys
                // refresh only the general controls, because the construction switch sits on the
                // form itself and not on a tab page.
                this.ath_wall_edit_defaults0();
            }
            else if(key == "poly") {
                obj.lobjSet("CONS", "P");
                this.ath_wall_edit_defaults0();
            }
           
            // Every key ends here with one close of obj. By this point the txtgen branch has
            // already closed its second pointer through the using block.
            Cpl_Net.DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// Refreshes the general state, stores the chosen tab as MODE so the next opening starts
        /// there, and fills only the page now shown.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e) 
        {
            // defaults0 runs before the page fill, so tab enabling, the construction switch and
            // the width field are current before the page's own method reads the wall.
            this.ath_wall_edit_defaults0();
            // m_lastSel records the tab index.
            m_lastSel = this.TabCtrl.SelectedIndex;

            Cpl_Net.DataKey modeKey  = new Cpl_Net.DataKey();
            modeKey.set(new object[]{"*WALL_EDIT*", "MODE"});
            if(this.TabCtrl.SelectedTab == this.tab_shell) {
                // MODE is written as soon as a page is entered. Any way of closing the dialog
                // other than OK or Cancel therefore leaves the next opening on this page.
                Cpl_Net.Main.cfgSet(modeKey, "SHELL");
                this.ath_wall_edit_shell_defaults();
            }
            else if(this.TabCtrl.SelectedTab == this.tab_border) {
                Cpl_Net.Main.cfgSet(modeKey, "BORDER");
                this.ath_wall_edit_border_defaults();
            }
            else if(this.TabCtrl.SelectedTab == this.tab_corner) {
                Cpl_Net.Main.cfgSet(modeKey, "CORNER");
                this.ath_wall_edit_corner_defaults();
            }
            else if(this.TabCtrl.SelectedTab == this.tab_admin) {
                Cpl_Net.Main.cfgSet(modeKey, "ADMIN");
                this.ath_wall_edit_admin_defaults();
            }
        }

        /// <summary>
        /// Fills the controls that do not belong to one tab. m_defaults_is_running is set for the
        /// whole run, so the radio and tab changes made here do not trigger the action handlers.
        /// </summary>
        public void ath_wall_edit_defaults0() 
        {
            m_defaults_is_running = true;

            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

			// hole Indize
			int[] iarr = new int[0];
			object[] objs = new object[0];
			// The keys are used only for their count in this method, so unlike in the action
			// methods they are not sorted.
			dKey.set("SN");
			objs = Cpl_Net.Main.lobjDir(obj, dKey);
			if(objs != null && objs.Length > 0) {
				iarr = new int[objs.Length];
				objs.CopyTo(iarr, 0);
			}

            // The wall country comes from the dialog setting, else from the general "_COUNTRY". It
            // is written back further down, so the dialog setting is always filled after the first
            // run.
            dKey.set(new object[]{"*WALL_EDIT*", "COUNTRY"});
            string cCountry = "";
            Cpl_Net.Main.cfgGet(dKey, ref cCountry);
            if(cCountry.Length == 0)
                Cpl_Net.Main.cfgGet("_COUNTRY", ref cCountry);

            // hole Mode
            dKey.set(new object[]{"*WALL_EDIT*", "MODE"});
            string cMode = "";
            // When MODE is missing it is created as "SHELL", the same default as in DlgInit.
            if(!Cpl_Net.Main.cfgGet(dKey, ref cMode)) {
                cMode = "SHELL";
                Cpl_Net.Main.cfgSet(dKey, cMode);
            }

            // hole Länge
            dKey.set(new object[]{"SYMBOL", "LEN"});
            double dLen = Double.MaxValue;
            obj.get(dKey, ref dLen);

			// hole Symbolmodus
			dKey.set(new object[]{"SYMBOL", "MAKE"});
			int iMake = Int32.MaxValue;
			// MAKE 1 is symbol mode throughout this class. Any other value, a missing key
			// included, counts as line mode here, in shell_defaults and in border_defaults.
			obj.get(dKey, ref iMake);

			// Connections and corners make sense only when layers exist. In symbol mode (MAKE 1)
			// the corner tab is also disabled.
			if(iarr != null && iarr.Length > 0) {
				if(iMake == 1) {
					tab_border.Enabled = true;
					tab_corner.Enabled = false;
				}
				else {
					tab_border.Enabled = true;
					tab_corner.Enabled = true;
				}
			}
			else {
				tab_border.Enabled = false;
				tab_corner.Enabled = false;
			}

            // voreingestellter Wert für Konstruktionsschalter
            bool bCons = false;

            // original vorhanden?
            if(Cpl_Net.Main.cfgGet(new object[]{"*WALL*", "ORIG"}) != null)
                bCons = true;

            // The construction switch is hidden when an original is stored under "*WALL*" ORIG or
            // when the wall is a symbol. Otherwise an empty CONS is first stored as "N", so the
            // radio buttons always show a stored value.
            if(bCons || iMake == 1) {
                this.gb_construction.Visible = false;
                this.radio_nrm.Visible = false;
                this.radio_poly.Visible = false;
            }
            else {
                this.gb_construction.Visible = true;
                this.radio_nrm.Visible = true;
                this.radio_poly.Visible = true;

                string cons = "";
                // CONS is read and written through lobjGet and lobjSet with a single key, the same
                // calls action0 uses, so both address the same value.
                obj.lobjGet("CONS", ref cons);
                if(cons.Length == 0) {
                    cons = "N";
                    obj.lobjSet("CONS", cons);
                }
                if(cons == "N") {
                    this.radio_nrm.Checked = true;
                    this.radio_poly.Checked = false;
                }
                else if(cons == "P") {
                    this.radio_nrm.Checked = false;
                    this.radio_poly.Checked = true;
                }
            }

            dKey.set(new object[]{"*WALL_EDIT*", "COUNTRY"});
            Cpl_Net.Main.cfgSet(dKey, cCountry);

			// Favourite saving, the header label, the preview and the label generator all need at
			// least one layer.
			if(iarr != null && iarr.Length > 0) {
				// Save user cfg
				this.athFavoritCtrl1.SaveBtn.Enabled = true;
				// objLabelHeader receives the whole wall data, taken through obj.get with an empty
				// key.
				this.obj_label.Text = Cpl_Net.Main.objLabelHeader(obj.get(""));

				this.pb_img.Enabled = true;
				this.btn_txtgen.Enabled = true;
			}
			else {
				// Save user cfg
				this.athFavoritCtrl1.SaveBtn.Enabled = false;
				this.obj_label.Text = "";

				this.pb_img.Enabled = false;
				this.btn_txtgen.Enabled = false;
			}
            this.tb_len.setVal(dLen);

            // The width field and its pick button exist only for a symbol with layers, the only
            // case in which SYMBOL LEN drives the drawing.
            if(iMake == 1 && iarr != null && iarr.Length > 0) {
                this.tb_len.Visible = true;
                this.btn_len.Visible = true;
            }
            else {
                this.tb_len.Visible = false;
                this.btn_len.Visible = false;
            }

            // The flag is cleared only after every control write, so all events those writes
            // raised synchronously have already been dropped.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Actions of the layer tab. The key picks the action, and the state read first (sorted
        /// indices, current layer, material, source type, thickness, chamfer) is shared by all
        /// branches.
        /// </summary>
        public void ath_wall_edit_shell_action(string key) 
        {
            if(m_defaults_is_running)
                return;

            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

			// hole Indize
			int[] iarr = new int[0];
			object[] objs = new object[0];
			dKey.set("SN");
			objs = Cpl_Net.Main.lobjDir(obj, dKey);
			if(objs != null && objs.Length > 0) {
				// aufsteigende Sortierung
				Array.Sort(objs);
				iarr = new int[objs.Length];
				objs.CopyTo(iarr, 0);
			}

            // ermittel Bauteil aus Konfiguration
            int bt = 0;
            // bBt records whether a current layer was ever stored. Material, type and chamfer are
            // read from the layer only when it was.
            bool bBt = Cpl_Net.Main.cfgGet(new object[]{"*WALL_EDIT*", "BT"}, ref bt);

            // checke Bauteil
            if(iarr != null && iarr.Length > 0) {
                // When BT names no existing layer, or was never stored so bt is still 0 and 0 is
                // no index, the lowest index is used instead. bBt still reports only whether BT
                // was stored, so a stale BT still leads to the lowest layer being read as current.
                int i = Array.IndexOf(iarr, bt);
                if(i == -1)
                    bt = iarr[0];
            }

            // hole Material
            Cpl_Net.MatMgr mgr = new Cpl_Net.MatMgr();
            string[] mats = new string[0];
            mgr.matDrawAll(ref mats, true);
            // The filter is "SYSTEM" followed by every material that matDrawAll returns. matTxt
            // builds texts keyed by material, and its key list is the set of materials the current
            // layer may show.
            string[] filter = new string[mats.Length + 1];
            if(mats.Length > 0)
                mats.CopyTo(filter, 1);
            filter[0] = "SYSTEM";
            Cpl_Net.DataItem matTxts = mgr.matTxt(filter, "-1");

            string mat = "";
            // MAT, TYPE and CHAMFER are read from the layer only when BT was stored; THICK further
            // down is read for the resolved bt in either case.
            if(bBt) {
                dKey.set(new object[]{"SN", bt, "GEN", "MAT"});
                obj.get(dKey, ref mat);
            }

            object[] keys = new object[0];
            matTxts.getKeyList(ref keys);
            // A material missing from the key list, the empty string included, is replaced by the
            // first key of matTxts.
            if(Array.IndexOf(keys, mat) == -1)
                mat = (string)keys[0];

            // hole Quelle
            Cpl_Net.DataItem sourceTxts = this.ath_wall_sources();
            string type = "";
            if(bBt) {
                dKey.set(new object[]{"SN", bt, "GEN", "TYPE"});
                obj.get(dKey, ref type);
            }
            // A layer without TYPE is treated as WALL in this method, so none of the SHELL, BLECH,
            // DM or FOLIE cases below apply to it. The defaults methods show the same layer as
            // SHELL.
            if(type.Length == 0)
                type = "WALL";

            // hole Dicke
            double thick = Double.MaxValue;
            // Thickness comes from THICK, a SHELL layer. Without it, a BLECH layer takes it from
            // its sheet data through sheetCsD0 and any other layer from D.
            obj.get(new object[]{"SN", bt, "GEN", "THICK"}, ref thick);
            if(thick == Double.MaxValue) {
                if(bBt) {
                    if(type == "BLECH") {
                        Cpl_Net.DataItem sheet = obj.get(new object[]{"SN", bt, "GEN"});
                        Cpl_Net.Main.sheetCsD0(ref thick, sheet);
                    }
                    else
                        obj.get(new object[]{"SN", bt, "GEN", "D"}, ref thick);
                }
            }

            // hole Chamfer
            double dChamfer = Double.MaxValue;
            if(bBt) {
                dKey.set(new object[]{"SN", bt, "GEN", "CHAMFER"});
                obj.get(dKey, ref dChamfer);
            }
            // A missing chamfer counts as 0, so the half-thickness clamp below always compares
            // real numbers.
            if(dChamfer == Double.MaxValue)
                dChamfer = 0.0;

            if(key == "is_line") {
                // MAKE 0 is the line mode and 1 the symbol mode. Both branches refresh defaults0
                // too, because tab enabling and the width field depend on MAKE.
                dKey.set(new object[]{"SYMBOL", "MAKE"});
                if(obj != null)
                    obj.set(dKey, 0);
                this.ath_wall_edit_defaults0();
                this.ath_wall_edit_shell_defaults();
            }
            else if(key == "is_symbol") {
                dKey.set(new object[]{"SYMBOL", "MAKE"});
                obj.set(dKey, 1);
                this.ath_wall_edit_defaults0();
                this.ath_wall_edit_shell_defaults();
            }
            else if(key == "bt_lst") {
                // List rows follow the sorted index order, so row i is layer iarr[i].
                int i = this.lb_bt_lst.SelectedIndex;
                int iNew = Int32.MaxValue;
                iNew = iarr[i];

                dKey.set(new object[]{"*WALL_EDIT*", "BT"});
                if(iNew != Int32.MaxValue)
                    Cpl_Net.Main.cfgSet(dKey, iNew);

                // The refill reselects the row from the new BT and redraws the preview; the
                // SelectedIndexChanged this raises is dropped by the guard.
                this.ath_wall_edit_shell_defaults();
            }
            else if(key == "add_next") {
                // Insert below the selected row. The new layer is appended with the highest index,
                // then moved up once for every row below the selection. Example: 5 rows with row 1
                // selected give l = 3. The copy starts at row 5 and ends at row 2, directly under
                // the original.
                if(bBt) {
                    // k and l are read from the list before the nested calls change the layers.
                    // Each nested up call then finds the new layer through BT, swaps its data with
                    // the next lower index and stores that index as BT, so BT follows the copy one
                    // row up per call.
                    this.m_add_next = true;
                    // hole Index
                    int k = this.lb_bt_lst.SelectedIndex;
                    // hole Anzahl nachfolgender Zeilen
                    int l = iarr.Length - (this.lb_bt_lst.SelectedIndex + 1);
                    // einfügen
                    this.ath_wall_edit_shell_action("add");
                    // sortieren
                    for(int n = 0; n < l; n++)
                        this.ath_wall_edit_shell_action("up");
                    this.m_add_next = false;
                    // kopieren
                    dKey.set("SN");
                    Cpl_Net.DataItem dat = null;
                    if(obj != null)
                        dat = obj.get(dKey);
                    // The indices are renumbered after the moves. The new layer then sits at
                    // position k + 1 of the renumbered keys and becomes the current layer.
                    dat = ath.sn_renumber(dat);
                    obj.set(dKey, dat);
                    objs = new object[0];
                    if(dat != null)
                        dat.getKeyList(ref objs);
                    Int32 iNew = (Int32)objs[k + 1];
                    dKey.set(new object[]{"*WALL_EDIT*", "BT"});
                    Cpl_Net.Main.cfgSet(dKey, iNew);
                    // Both refills run only now, after renumbering and the new BT, because the
                    // nested add and up calls skipped their tab refills while m_add_next was set.
                    this.ath_wall_edit_defaults0();
                    this.ath_wall_edit_shell_defaults();
                }
            }
            else if(key == "add") {
                // With a current layer, the new one is a copy of it under the highest index plus
                // one. Example: indices 1, 2 and 5 give 6.
                if(bBt) {
                    // hole letzten Index und erhöhe
                    int iNew = Int32.MaxValue;
                    // The Int32.MinValue start leaves iNew at its sentinel when no index exists.
                    // The copy is then stored under Int32.MaxValue.
                    int k = Int32.MinValue;
                    foreach(int local in iarr) {
                        if(local > k)
                            k = local;
                    }
                    if(k != Int32.MinValue)
                        iNew = k + 1;

                    // The current layer's whole SN entry, GEN and CORNER alike, is stored again
                    // under the new index, so the new layer starts with the same type, material
                    // and joins.
                    dKey.set(new object[]{"SN", bt});
                    Cpl_Net.DataItem dat0 = null;
                    dat0 = obj.get(dKey);
                    if(dat0 != null) {
                        dKey.set(new object[]{"SN", iNew});
                        obj.set(dKey, dat0);
                    }

                    dKey.set(new object[]{"*WALL_EDIT*", "BT"});
                    Cpl_Net.Main.cfgSet(dKey, iNew);
                    if(!m_add_next)
                        this.ath_wall_edit_shell_defaults();
                }
                else {
                    // hole letzten Index und erhöhe
                    int iNew = Int32.MaxValue;
                    // Without a current layer, numbering starts at 1 (k starts at 0). The new
                    // layer is a fresh shell whose corner radius and angle keys are cleared and
                    // whose corner join is 0.
                    int k = 0;
                    foreach(int local2 in iarr) {
                        if(local2 > k)
                            k = local2;
                    }
                    iNew = k + 1;

                    // hole Schale
                    Cpl_Net.DataItem dat = null;
                    dat = Cpl_Net.Main.shellInit();
                    if(dat == null)
                        dat = new Cpl_Net.DataItem();

                    // hole Ecken
                    dat.set("L_RAD", null);
                    dat.set("L_ANG", null);
                    dat.set("R_RAD", null);
                    dat.set("R_ANG", null);

                    dKey.set(new object[]{"SN", iNew, "GEN"});
                    if(obj != null)
                        obj.set(dKey, dat);

                    dKey.set(new object[]{"SN", iNew, "CORNER", "JOIN"});
                    if(obj != null)
                        obj.set(dKey, 0);

                    dKey.set(new object[]{"*WALL_EDIT*", "BT"});
                    if(iNew != Int32.MaxValue)
                        Cpl_Net.Main.cfgSet(dKey, iNew);
                    if(!m_add_next)
                        this.ath_wall_edit_shell_defaults();
                }

                // defaults0 runs after either kind of add. The first layer is what enables the
                // border and corner tabs, the favourite save button, the preview and the label
                // generator.
                this.ath_wall_edit_defaults0();
            }
            else if(key == "rem") {
                // ermittel Bauteil aus Konfiguration
                int iSave = Int32.MaxValue;

                // hole nachfolgenden eintrag
                int i = Array.IndexOf(iarr, bt) + 1;
                // IndexOf returns -1 for a missing layer, so i is at least 0 here.
                if(i != -1 && iarr.Length - 1 > i)
                    iSave = iarr[i];
                // checke nach Anzahl
                if(iSave == Int32.MaxValue) {
                    // hole vorangehenden eintrag
                    if(Array.IndexOf(iarr, bt) != -1 && iarr.Length > 2) {
                        // With more than two layers, the selection moves to the second to last
                        // when the deleted layer is last, and otherwise to the last. With fewer,
                        // BT is cleared and the next fill falls back to the first layer.
                        if(Array.IndexOf(iarr, bt) == iarr.Length - 1)
                            iSave = iarr[iarr.Length - 2];
                        else
                            iSave = iarr[iarr.Length - 1];
                    }
                }

                // Traced through the selection above: with indices 1 to 4, deleting 2 selects 3,
                // deleting 3 selects 4 through the fallback and deleting 4 selects 3. With only
                // two layers no index qualifies, so BT is cleared.
                dKey.set(new object[]{"SN", bt});
                // Storing null removes the layer key.
                obj.set(dKey, null);
                dKey.set(new object[]{"*WALL_EDIT*", "BT"});
                if(iSave != Int32.MaxValue)
                    Cpl_Net.Main.cfgSet(dKey, iSave);
                else
                    Cpl_Net.Main.cfgSet(dKey, null);
                // defaults0 runs before the tab refill, so deleting the last layer disables the
                // border and corner tabs before the list is emptied.
                this.ath_wall_edit_defaults0();
                this.ath_wall_edit_shell_defaults();
            }
            else if(key == "up") {
                // Moves a layer one row up by swapping the contents of the two SN keys. The keys
                // stay sorted, so only the data moves, and the selection follows to the upper
                // index. Row 0 or no selection leaves iSave at its sentinel.
                int i = this.lb_bt_lst.SelectedIndex;
                if(this.m_add_next)
                    i = Array.IndexOf(iarr, bt);

                int iSave = (i == 0 || i == -1)? Int32.MaxValue : iarr[i - 1];

                // Eintrag[i]
                Cpl_Net.DataItem dat = null;
                dKey.set(new object[]{"SN", iSave});
                // Copies are taken because the first set overwrites the source of the second read.
                if(obj != null && obj.get(dKey) != null)
                    dat = new Cpl_Net.DataItem(obj.get(dKey));
                dKey.set(new object[]{"SN", bt});
                if(obj != null && obj.get(dKey) != null) {
                    // Eintrag[i-1]
                    Cpl_Net.DataItem dat2 = new Cpl_Net.DataItem(obj.get(dKey));
                    dKey.set(new object[]{"SN", iSave});
                    obj.set(dKey, dat2);
                    dKey.set(new object[]{"SN", bt});
                    obj.set(dKey, dat);
                }

                dKey.set(new object[]{"*WALL_EDIT*", "BT"});
                Cpl_Net.Main.cfgSet(dKey, iSave);
                if(!m_add_next)
                    this.ath_wall_edit_shell_defaults();
            }
            else if(key == "down") {
                // The mirror of "up". It swaps with the following index, and the last row or no
                // selection leaves iSave at its sentinel.
                int i = this.lb_bt_lst.SelectedIndex;
                int iSave = (i == -1 || i == iarr.Length - 1) ? Int32.MaxValue : iarr[i + 1];

                // Eintrag[i]
                Cpl_Net.DataItem dat = null;
                dKey.set(new object[]{"SN", iSave});
                if(obj != null && obj.get(dKey) != null)
                    dat = new Cpl_Net.DataItem(obj.get(dKey));
                dKey.set(new object[]{"SN", bt});
                if(obj != null && obj.get(dKey) != null) {
                    // Eintrag[i+1]
                    Cpl_Net.DataItem dat2 = new Cpl_Net.DataItem(obj.get(dKey));
                    dKey.set(new object[]{"SN", iSave});
                    obj.set(dKey, dat2);
                    dKey.set(new object[]{"SN", bt});
                    obj.set(dKey, dat);
                }

                dKey.set(new object[]{"*WALL_EDIT*", "BT"});
                Cpl_Net.Main.cfgSet(dKey, iSave);
                // Unlike up, down always refills the tab. Only up is called from inside add_next,
                // where the refill has to wait.
                this.ath_wall_edit_shell_defaults();
            }
            else if(key == "source") {
                // Combo rows are built in the key order of ath_wall_sources, so row i is key i.
                // This holds only while every label text is non-empty, because empty texts are not
                // inserted.
                int i = this.cb_source.SelectedIndex;
                objs = new object[0];
                sourceTxts.getKeyList(ref objs);
                string src = (string)objs[i];
                Cpl_Net.DataItem dat = null;

                // Legacy
                string type00 = type;
                // A FOLIE layer whose material is SPACE counts as the SPACE source here. Picking
                // SPACE for it is therefore no change, while picking FOLIE for it builds a new
                // film panel.
                if(type == "FOLIE" && mat == "SPACE")
                    type00 = "SPACE";

                // Picking the type the layer already has leaves GEN untouched, so material,
                // thickness and chamfer stay as they are.
                if(type00 == src) {
                    // keine Änderung
                }
                else if(src == "DM") {
                    // A new DM panel. The join is kept if it is 1 to 3 and otherwise set to 1, the
                    // range the corner tab allows for DM.
                    dat = Cpl_Net.Main.panelDmGen(-1.0, "");
                    // CONS is removed from the generated DM data, as it is after a DM edit in the
                    // edit branch.
                    dat.set("CONS", null);
                    dKey.set(new object[]{"SN", bt, "CORNER", "JOIN"});
                    int iJoin = Int32.MaxValue;
                    obj.get(dKey, ref iJoin);
                    switch(iJoin) {
                    case 1:
                    case 2:
                    case 3:
                        // nothing
                        break;
                    default:
                        iJoin = 1;
                        break;
                    }
                    dKey.set(new object[]{"SN", bt, "GEN"});
                    // GEN is replaced as a whole, so material, thickness and every other GEN key
                    // of the old layer are dropped; only the corner join survives, within the
                    // range DM allows.
                    obj.set(dKey, dat);
                    dKey.set(new object[]{"SN", bt, "CORNER", "JOIN"});
                    obj.set(dKey, iJoin);
                    this.ath_wall_edit_shell_defaults();
                }
                else if(src == "SHELL") {
                    // A fresh shell keeps the thickness of the replaced layer.
                    dat = Cpl_Net.Main.shellInit();
                    dat.set("THICK", thick);
                    dKey.set(new object[]{"SN", bt, "GEN"});
                    obj.set(dKey, dat);
                    this.ath_wall_edit_shell_defaults();
                }
                else if(src == "BLECH") {
                    // hzBlInit may rewrite "*HZ_BLECH*", so the setting is saved first and
                    // restored at the end of this branch.
                    Cpl_Net.DataItem blech = Cpl_Net.Main.cfgGet("*HZ_BLECH*");
                    Cpl_Net.Main.hzBlInit();
                    dKey.set(new object[]{"*HZ_BLECH*", "MAT"});
                    mat = "";
                    Cpl_Net.Main.cfgGet(dKey, ref mat);

                    int iUnit = Int32.MaxValue;
                    // The sheet thickness comes from the "*HZ_BLECH*" setting as prepared by
                    // hzBlInit, not from the replaced layer.
                    Cpl_Net.Main.sheetCsD0(ref thick, Cpl_Net.Main.cfgGet("*HZ_BLECH*"));
                    Cpl_Net.lUnit iiUnit = (Cpl_Net.lUnit)(-1);
                    if(Cpl_Net.Main.cfgGet(new object[]{"*HZ_BLECH*", "INSUNIT"}, ref iUnit))
                        iiUnit = (Cpl_Net.lUnit)iUnit;
                    // The sheet thickness is converted from its stored unit to feet in an imperial
                    // drawing, else to millimetres.
                    Cpl_Net.lUnit imp = Cpl_Net.Main.acad_unit_imperial(Cpl_Net.Main.acadUnitGet()) ? Cpl_Net.lUnit.kFT : Cpl_Net.lUnit.kMM;
                    Cpl_Net.Main.acad_unit_cv(ref thick, iiUnit, imp);

                    dat = Cpl_Net.Main.panelBlechGen(mat, thick, "");

                    dKey.set(new object[]{"SN", bt, "CORNER", "JOIN"});
                    int iJoin = Int32.MaxValue;
                    obj.get(dKey, ref iJoin);
                    // Sheet and film layers allow joins 0 to 2. Anything else, such as a miter
                    // from a shell, becomes 0.
                    switch(iJoin) {
                    case 0:
                    case 1:
                    case 2:
                        // nothing
                        break;
                    default:
                        iJoin = 0;
                        break;
                    }

                    dKey.set(new object[]{"SN", bt, "GEN"});
                    obj.set(dKey, dat);
                    dKey.set(new object[]{"SN", bt, "CORNER", "JOIN"});
                    obj.set(dKey, iJoin);
                    this.ath_wall_edit_shell_defaults();

                    Cpl_Net.Main.cfgSet("*HZ_BLECH*", blech);
                }
                else if(src == "FOLIE" || src == "SPACE") {
                    Cpl_Net.Main.hzFoInit();
                    dKey.set(new object[]{"*HZ_FOLIE*", "MAT"});
                    mat = "";
                    Cpl_Net.Main.cfgGet(dKey, ref mat);
                    // A remembered SPACE material would make FOLIE and SPACE identical, so only
                    // other materials are kept.
                    if(mat != "SPACE")
                        m_fo_mat = mat;
                    // SPACE and FOLIE share one generator and differ only in the material: SPACE
                    // gets "SPACE" and FOLIE the remembered film material. If the setting's
                    // material is SPACE and no other was remembered before, m_fo_mat is still
                    // empty and FOLIE gets an empty material.
                    if(src == "SPACE")
                        mat = "SPACE";
                    else
                        mat = m_fo_mat;
                    // thick is reset so that a missing D in the setting leaves the sentinel rather
                    // than the thickness of the replaced layer.
                    thick = Double.MaxValue;
                    dKey.set(new object[]{"*HZ_FOLIE*", "D"});
                    Cpl_Net.Main.cfgGet(new object[]{"*HZ_FOLIE*", "D"}, ref thick);

                    Cpl_Net.lUnit iiUnit = (Cpl_Net.lUnit)(-1);
                    int iUnit = Int32.MaxValue;
                    dKey.set(new object[]{"*HZ_FOLIE*", "INSUNIT"});
                    if(Cpl_Net.Main.cfgGet(new object[]{"*HZ_FOLIE*", "INSUNIT"}, ref iUnit))
                        iiUnit = (Cpl_Net.lUnit)iUnit;
                    Cpl_Net.lUnit imp = Cpl_Net.Main.acadUnitGet();
                    // Unlike the sheet branch, the film thickness converts straight to the drawing
                    // unit.
                    Cpl_Net.Main.acad_unit_cv(ref thick, iiUnit, imp);
                    dat = Cpl_Net.Main.panelFoGen(mat, thick, "");
                    if(dat == null)
                        dat = new Cpl_Net.DataItem();
                    // R is set to 0.0 on the new film panel.
                    dat.set("R", 0.0);
                    dKey.set(new object[]{"SN", bt, "CORNER", "JOIN"});
                    int iJoin = Int32.MaxValue;
                    obj.get(dKey, ref iJoin);
                    switch(iJoin) {
                    case 0:
                    case 1:
                    case 2:
                        // nothing
                        break;
                    default:
                        iJoin = 0;
                        break;
                    }

                    dKey.set(new object[]{"SN", bt, "GEN"});
                    obj.set(dKey, dat);
                    dKey.set(new object[]{"SN", bt, "CORNER", "JOIN"});
                    obj.set(dKey, iJoin);
                    this.ath_wall_edit_shell_defaults();
                }
            }
            else if(key == "edit") {
                Cpl_Net.DataItem sheet = null;
                // A SHELL layer is edited through the SHELL edit object: copied in, edited in
                // ShellDlg and read back. On OK, LEFT and RIGHT are forced to 1 on the result.
                if(type == "SHELL") {
                    Cpl_Net.Ename eShell = new Cpl_Net.Ename();
                    Cpl_Net.DtaFilePointer obj2 = new Cpl_Net.DtaFilePointer();
                    if(Cpl_Net.Main.editObj(ref eShell, "SHELL"))
                        obj2 = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, eShell);

                    dKey.set(new object[]{"SN", bt, "GEN"});
                    Cpl_Net.DataItem shell = null;
                    shell = obj.get(dKey);
                    dKey.set("GEN");
                    if(shell != null && obj2 != null)
                        obj2.set(dKey, shell);

                    Cpl_Net.Main.shellInit();
                    ShellDlg dlg = new ShellDlg();
                    dlg.ShowDialog();
                    // ShellDlg reports through its own m_ret. Any result other than eRet.ok leaves
                    // sheet null, and the layer is then neither stored nor refilled.
                    if(dlg.m_ret == (int)eRet.ok) {
                        dKey.set("GEN");
                        sheet = obj2.get(dKey);
                        if(sheet != null) {
                            sheet.set("LEFT", 1);
                            sheet.set("RIGHT", 1);
                        }
                    }

                    // The second pointer is closed whether or not the dialog was confirmed.
                    Cpl_Net.DtaFilePointer.close(ref obj2);
                }
                else {
                    // Every other type goes to the generic object editor athObjEdit with the
                    // layer's GEN data; a result that is not null replaces GEN.
                    Cpl_Net.DataItem o = null;
                    dKey.set(new object[]{"SN", bt, "GEN"});
                    o = obj.get(dKey);

                    // ohne diese Änderung werden die Formel aus WALL substituiert
                    if(type == "FOLIE") {
                        if(o != null)
                            o.set("SN", 1);
                    }

                    sheet = null;
                    sheet = LanlaVo.LspFcn.athObjEdit(o, 1);
                }

                if(sheet != null) {
                    // DM-Dummy => D, S, E, CONS nachführen
                    if(type == "DM") {
                        double d = Double.MaxValue;
                        // When the edited data have no D, S and E are left as the editor returned
                        // them.
                        if(sheet.get("D", ref d)) {
                            sheet.set("S", d);
                            sheet.set("E", d);
                        }
                        sheet.set("CONS", null);
                    }

                    dKey.set(new object[]{"SN", bt, "GEN"});
                    if(sheet != null)
                        obj.set(dKey, sheet);
                    this.ath_wall_edit_shell_defaults();
                }
            }
            else if(key == "mat_edit") {
                Cpl_Net.DlgEnvMatTree dlg = new Cpl_Net.DlgEnvMatTree();
                string[] filter2 = new string[1];
                // Sheet layers pick from the "EDGE" material group, all others from "SYSTEM".
                if(type == "BLECH")
                    filter2[0] = "EDGE";
                else
                    filter2[0] = "SYSTEM";
                dlg.filter = filter2;
                dlg.bFull = false;
                dlg.bAll = true;
                string help = "";
                // The help file found for "ATH" and the material selection topic are handed to the
                // tree dialog.
                Cpl_Net.Dlg.helpFind("ATH", ref help);
                dlg.helpFile = help;
                dlg.helpTopic = "ath_mat_select";

                // s starts as the current material and is passed to MatTree by reference, which
                // replaces it with the chosen one.
                string s = mat;

                // Only a confirmed and changed choice is written. objGen then rebuilds the layer
                // data for the new material.
                if(Cpl_Net.Dlg.MatTree(dlg, ref s) == 1 && s != mat) {
                    dKey.set(new object[]{"SN", bt, "GEN", "MAT"});
                    if(s != null)
                        obj.set(dKey, s);
                    dKey.set(new object[]{"SN", bt, "GEN"});
                    Cpl_Net.DataItem dat2 = obj.get(dKey);
                    Cpl_Net.Main.objGen(ref dat2, 2);
                    if(dat2 != null)
                        obj.set(dKey, dat2);
                    this.ath_wall_edit_shell_defaults();
                }
            }
            else if(key == "thick") {
                // hole Dicke
                double d = Double.MaxValue;
                bool b = tb_thick.getVal(ref d);

                // nicht größer als halbe Dicke
                if(type == "SHELL") {
                    // Example: a chamfer of 8 with a new thickness of 12 becomes 6, and a chamfer
                    // of 4 stays 4. For SHELL layers the chamfer is written on every thickness
                    // entry, because dChamfer was set to 0 when missing and so never equals the
                    // sentinel.
                    dChamfer = Math.Min(dChamfer, 0.5 * d);
                    dKey.set(new object[]{"SN", bt, "GEN", "CHAMFER"});
                    if(dChamfer != Double.MaxValue)
                        obj.set(dKey, dChamfer);
                }

                // setze Dicke
                if(d != Double.MaxValue)
                    tb_thick.setVal(d);
                // SHELL layers keep their thickness in THICK, all others in D. The value is
                // written only if the field parsed.
                if(d != thick) {
                    if(type == "SHELL")
                        dKey.set(new object[]{"SN", bt, "GEN", "THICK"});
                    else
                        dKey.set(new object[]{"SN", bt, "GEN", "D"});

                    if(b)
                        obj.set(dKey, d);

                    // Legacy für DM
                    if(type == "DM") {
                        // For DM the stored D is mirrored into S and E, the same rule the edit
                        // branch applies, so the three stay equal after a thickness change.
                        dKey.set(new object[]{"SN", bt, "GEN", "D"});
                        double d2 = Double.MaxValue;
                        obj.get(dKey, ref d2);
                        if(d2 != Double.MaxValue) {
                            dKey.set(new object[]{"SN", bt, "GEN", "S"});
                            obj.set(dKey, d2);
                            dKey.set(new object[]{"SN", bt, "GEN", "E"});
                            obj.set(dKey, d2);
                        }
                    }

                    this.ath_wall_edit_shell_defaults();
                }
            }
            // Fase 06/10/2016
            else if(key == "is_chamfer") {
                // IS_CHAMFER is stored as 1 or 0. The refill then either enables and fills
                // tb_chamfer or empties and disables it.
                dKey.set(new object[]{"SN", bt, "GEN", "IS_CHAMFER"});
                if(this.chk_is_chamfer.Checked)
                    obj.set(dKey, 1);
                else
                    obj.set(dKey, 0);

                this.ath_wall_edit_shell_defaults();
            }
            // Fase 06/10/2016
            else if(key == "chamfer") {
                // hole Chamfer
                double d = Double.MaxValue;
                tb_chamfer.getVal(ref d);
                // The chamfer is clamped to half the current thickness. Example: thickness 12 and
                // entry 7 give 6. An unparsed field leaves d at Double.MaxValue, and the clamp
                // then yields half the thickness.
                d = Math.Min(d, 0.5 * thick);

                if(d != Double.MaxValue)
                    tb_chamfer.setVal(d);
                if(d != dChamfer) {
                    dKey.set(new object[]{"SN", bt, "GEN", "CHAMFER"});
                    obj.set(dKey, d);

                    this.ath_wall_edit_shell_defaults();
                }
            }
            // Testgruppe
            else if(key == "is_thick") {
                dKey.set(new object[]{"SYMBOL", "IS_THICK"});
                if(this.chk_is_thick.Checked)
                    obj.set(dKey, 1);
                else
                    obj.set(dKey, 0);

                // symbol neu zeichnen
                if(iarr != null && iarr.Length > 0)
                    image(obj);
            }

            Cpl_Net.DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// Fills the layer tab from the wall. It also enlarges SYMBOL LEN to the minimum set by the
        /// connections and redraws the preview.
        /// </summary>
        public void ath_wall_edit_shell_defaults() 
        {
            m_defaults_is_running = true;

            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

			// hole Indize
			int[] iarr = new int[0];
			object[] objs = new object[0];
			dKey.set("SN");
			objs = Cpl_Net.Main.lobjDir(obj, dKey);
			if(objs != null && objs.Length > 0) {
				// aufsteigende Sortierung
				Array.Sort(objs);
				iarr = new int[objs.Length];
				objs.CopyTo(iarr, 0);
			}

            // ermittel Bauteil aus Konfiguration
            int bt = 0;
            bool bBt = Cpl_Net.Main.cfgGet(new object[]{"*WALL_EDIT*", "BT"}, ref bt);

            // checke Bauteil
            if(iarr != null && iarr.Length > 0) {
                int i = Array.IndexOf(iarr, bt);
                if(i == -1)
                    bt = iarr[0];
                this.pb_img.Enabled = true;
            }
            else
                this.pb_img.Enabled = false;

            // hole Länge
            dKey.set(new object[]{"SYMBOL", "LEN"});
            double dSymbolLen = Double.MaxValue;
            obj.get(dKey, ref dSymbolLen);

            dKey.set(new object[]{"BORDER", "LEFT", "THICK"});
            double dOldTL = Double.MaxValue;
            obj.get(dKey, ref dOldTL);

            dKey.set(new object[]{"BORDER", "LEFT", "LEN"});
            double dOldLL = Double.MaxValue;
            obj.get(dKey, ref dOldLL);

            dKey.set(new object[]{"BORDER", "RIGHT", "THICK"});
            double dOldTR = Double.MaxValue;
            obj.get(dKey, ref dOldTR);

            dKey.set(new object[]{"BORDER", "RIGHT", "LEN"});
            double dOldLR = Double.MaxValue;
            obj.get(dKey, ref dOldLR);

            dKey.set(new object[]{"BORDER", "LEFT", "JOIN"});
            int iLJ = Int32.MaxValue;
            obj.get(dKey, ref iLJ);

            dKey.set(new object[]{"BORDER", "RIGHT", "JOIN"});
            int iRJ = Int32.MaxValue;
            obj.get(dKey, ref iRJ);

            dKey.set(new object[]{"SYMBOL", "MAKE"});
            int iMake = Int32.MaxValue;
            obj.get(dKey, ref iMake);

            dKey.set(new object[]{"SYMBOL", "IS_THICK"});
            int iIsThick = Int32.MaxValue;
            obj.get(dKey, ref iIsThick);

            // hole Material
            Cpl_Net.MatMgr mgr = new Cpl_Net.MatMgr();
            string[] mats = new string[0];
            mgr.matDrawAll(ref mats, true);
            string[] filter = new string[mats.Length + 1];
            if(mats.Length > 0)
                mats.CopyTo(filter, 1);
            filter[0] = "SYSTEM";
            Cpl_Net.DataItem matTxts = mgr.matTxt(filter, "-1");

            string mat = "";
            if(bBt) {
                dKey.set(new object[]{"SN", bt, "GEN", "MAT"});
                obj.get(dKey, ref mat);
            }

            object[] keys = new object[0];
            matTxts.getKeyList(ref keys);
            if(Array.IndexOf(keys, mat) == -1)
                mat = (string)keys[0];

            // hole Quelle
            Cpl_Net.DataItem sourceTxts = this.ath_wall_sources();
            string type = "";
            if(bBt) {
                dKey.set(new object[]{"SN", bt, "GEN", "TYPE"});
                obj.get(dKey, ref type);
            }
            // A layer without TYPE counts as SHELL here.
            if(type.Length == 0)
                type = "SHELL";

            // hole Dicke
            double thick = Double.MaxValue;
            obj.get(new object[]{"SN", bt, "GEN", "THICK"}, ref thick);
            if(thick == Double.MaxValue) {
                if(bBt) {
                    if(type == "BLECH") {
                        Cpl_Net.DataItem sheet = obj.get(new object[]{"SN", bt, "GEN"});
                        Cpl_Net.Main.sheetCsD0(ref thick, sheet);
                    }
                    else
                        obj.get(new object[]{"SN", bt, "GEN", "D"}, ref thick);
                }
            }

            // Symbolmodus
            if(iMake == 1) {
                this.radio_is_symbol.Checked = true;
                this.radio_is_line.Checked = false;
            }
            else {
                this.radio_is_symbol.Checked = false;
                this.radio_is_line.Checked = true;
            }
            this.chk_is_thick.Checked = iIsThick == 1;

            // summiere Dicken
            double dSum = 0.0;
            // The sum starts at 0.0. The minimum length below adds the connection widths for joins
            // 2 and 3 to it.
            int[] ii = new int[0];
            objs = new object[0];
            dKey.set("SN");
            // The keys are read again, unsorted, for the sum, since order does not matter for an
            // addition. Each layer adds its THICK, or its D when THICK is missing.
            objs = Cpl_Net.Main.lobjDir(obj, dKey);
            if(objs != null && objs.Length > 0) {
                ii = new int[objs.Length];
                objs.CopyTo(ii, 0);
            }
            for(int ix = 0; ix < ii.Length; ix++) {
                dKey.set(new object[]{"SN", ii[ix], "GEN", "THICK"});
                double d = Double.MaxValue;
                obj.get(dKey, ref d);
                if(d == Double.MaxValue) {
                    dKey.set(new object[]{"SN", ii[ix], "GEN", "D"});
                    obj.get(dKey, ref d);
                }
                dSum = dSum + d;
            }

            // bestimme Mehrbreite abh. von Links Anschluß
            double dAddL = 0.0;
            // Example: layers of 100 and 50, a left inner stop of width 30 and an open right end
            // give a minimum of 180. A stored SYMBOL LEN of 160 is raised to 180, and one of 200
            // is kept.
            switch(iLJ) {
            case 2:
            case 3:
                dAddL = dOldLL;
                break;
            default:
                dAddL = 0.0;
                break;
            }
            double dAddR = 0.0;
            switch(iRJ) {
            case 2:
            case 3:
                dAddR = dOldLR;
                break;
            default:
                dAddR = 0.0;
                break;
            }

            // modifiziere Wandstärke
            dSymbolLen = Math.Max(dSymbolLen, dSum + dAddL + dAddR);

            // Writing back here means a fill alone can enlarge SYMBOL LEN, for example after a
            // layer was added or made thicker.
            dKey.set(new object[]{"SYMBOL", "LEN"});
            // A missing length stays missing instead of being stored as the sentinel.
            if(dSymbolLen != Double.MaxValue)
                obj.set(dKey, dSymbolLen);

            // lbl_mat shows matBez of the resolved material; further down it is emptied when there
            // is no current layer.
            this.lbl_mat.Text = Cpl_Net.Main.matBez(mat, "-1");

            this.cb_source.Items.Clear();
            objs = new object[0];
            if(sourceTxts != null)
                sourceTxts.getKeyList(ref objs);
            int iType = Int32.MaxValue;
            // The SPACE mapping is applied only for the comparison and undone right after, so type
            // keeps its stored value for the code below.
            for(int i = 0; i < objs.Length; i++) {
                string s = "";
                sourceTxts.get(objs[i], ref s);
                if(s.Length > 0)
                    this.cb_source.Items.Insert(i, s);

                // Legacy
                if(type == "FOLIE" && mat == "SPACE")
                    type = "SPACE";

                // Keys are compared only when they are strings, so a key of another type never
                // selects a row.
                if(objs[i].GetType() == typeof(string))
                    if((string)objs[i] == type)
                        iType = i;

                if(type == "SPACE")
                    type = "FOLIE";
            }
            // If the type matches no source key, nothing is selected in the combo.
            if(iType != Int32.MaxValue)
                this.cb_source.SelectedIndex = iType;

            // When no thickness could be found, setVal is not called and the field keeps its
            // previous text.
            if(thick != Double.MaxValue)
                tb_thick.setVal(thick);
            // Sheet thickness comes from the sheet data, so the field and the pick button are
            // disabled for BLECH.
            this.tb_thick.Enabled = type != "BLECH";

            this.tb_len.setVal(dSymbolLen);

            // % Bauteilliste füllen
            this.lb_bt_lst.Items.Clear();
            // The list is rebuilt on every fill; each row text comes from ath_wall_bt_label for
            // one sorted index.
            for(int i = 0; i < iarr.Length; i++) {
                string s = "";

                // hole Text
                s = this.ath_wall_bt_label(obj, iarr[i]);
                if(s.Length > 0)
                    this.lb_bt_lst.Items.Insert(i, s);
            }

            if(bBt) {
                this.btn_mat_edit.Enabled = true;

                this.tb_thick.Enabled = type != "BLECH";
                this.cb_source.Enabled = true;
                this.btn_edit.Enabled = true;
                this.radio_is_line.Enabled = true;
                this.radio_is_symbol.Enabled = true;

                int i = Int32.MaxValue;
                i = Array.IndexOf(iarr, bt);
                // IndexOf never returns Int32.MaxValue, so this test only guards against an empty
                // list. A -1 result clears the selection.
                if(i != Int32.MaxValue && this.lb_bt_lst.Items.Count > 0)
                    this.lb_bt_lst.SelectedIndex = i;

                // Testgruppe
                if(type == "SHELL" && i == this.lb_bt_lst.Items.Count - 1)
                    this.chk_is_thick.Enabled = true;
                else
                    this.chk_is_thick.Enabled = false;

                // Repeats the width-field rule of defaults0 for the case with a current layer;
                // without one, the else branch below hides both controls.
                if(iMake == 1 && iarr != null && iarr.Length > 0) {
                    this.tb_len.Visible = true;
                    this.btn_len.Visible = true;
                }
                else {
                    this.tb_len.Visible = false;
                    this.btn_len.Visible = false;
                }

                this.btn_thick.Enabled = type != "BLECH";
            }
            else {
                this.tb_len.Visible = false;
                this.btn_len.Visible = false;

                this.btn_mat_edit.Enabled = false;
                this.tb_thick.Enabled = false;
                // Testgruppe
                this.chk_is_thick.Enabled = false;

                this.cb_source.Enabled = false;
                this.btn_edit.Enabled = false;
                this.radio_is_line.Enabled = false;
                this.radio_is_symbol.Enabled = false;
                this.btn_thick.Enabled = false;

                this.lbl_mat.Text = "";
            }

            // Chamfer applies only to SHELL layers. For other types, and when there is no current
            // layer, the box is cleared and disabled and the field emptied.
            if(bBt && type == "SHELL") {
                // Fase 06/10/2016
                dKey.set(new object[]{"SN", bt, "GEN", "IS_CHAMFER"});
                int iChamfer = Int32.MaxValue;
                obj.get(dKey, ref iChamfer);
                dKey.set(new object[]{"SN", bt, "GEN", "CHAMFER"});
                double dChamfer = Double.MaxValue;
                obj.get(dKey, ref dChamfer);

                if(dChamfer == Double.MaxValue)
                    dChamfer = 0.0;
                // The chamfer field is enabled and filled only when IS_CHAMFER is 1. Otherwise it
                // is emptied.
                if(iChamfer == 1) {
                    chk_is_chamfer.Checked = true;
                    chk_is_chamfer.Enabled = true;
                    if(dChamfer != Double.MaxValue)
                        tb_chamfer.setVal(dChamfer);
                    tb_chamfer.Enabled = true;
                }
                else {
                    chk_is_chamfer.Checked = false;
                    chk_is_chamfer.Enabled = true;
                    tb_chamfer.Text = "";
                    tb_chamfer.Enabled = false;
                }
            }
            else {
                // Fase 06/10/2016
                chk_is_chamfer.Checked = false;
                chk_is_chamfer.Enabled = false;
                tb_chamfer.Text = "";
                tb_chamfer.Enabled = false;
            }

            // The label generator button is visible only when layers exist, the same condition
            // under which defaults0 enables it.
            if(iarr != null && iarr.Length > 0)
                btn_txtgen.Visible = true;
            else
                btn_txtgen.Visible = false;

            // zeichne Bildsymbol
            if(iarr != null && iarr.Length > 0)
                image(obj);

            bool bOrig = false;
            if(Cpl_Net.Main.cfgGet(new object[]{"*WALL*", "ORIG"}) != null)
                bOrig = true;
            // With a stored original, switching between line and symbol is blocked. This
            // overrides the enabling done above.
            if(bOrig) {
                this.radio_is_symbol.Enabled = false;
                this.radio_is_line.Enabled = false;
            }
            else {
                this.radio_is_symbol.Enabled = true;
                this.radio_is_line.Enabled = true;
            }

            // OK needs at least one layer.
            this.btn_OK.Enabled = (iarr.Length == 0 ? 0 : 1) != 0;

            Cpl_Net.DtaFilePointer.close(ref obj);

            m_defaults_is_running = false;
        }
        
        /// <summary>
        /// Actions of the connection tab. Joins are stored as 0 open, 1 closed, 2 inner stop and 3
        /// outer stop.
        /// </summary>
        public void ath_wall_edit_border_action(string key) 
        {
            if(m_defaults_is_running)
                return;

            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

			// hole Indize
			int[] iarr = new int[0];
			object[] objs = new object[0];
			dKey.set("SN");
			objs = Cpl_Net.Main.lobjDir(obj, dKey);
			if(objs != null && objs.Length > 0) {
				// aufsteigende Sortierung
				Array.Sort(objs);
				iarr = new int[objs.Length];
				objs.CopyTo(iarr, 0);
			}

            // hole Länge
            dKey.set(new object[]{"SYMBOL", "LEN"});
            double dOldLen = Double.MaxValue;
            obj.get(dKey, ref dOldLen);

            // The stop branches need both joins and both widths: each computes the minimum length
            // with the new join on its own side and the stored join on the other.
            dKey.set(new object[]{"BORDER", "LEFT", "JOIN"});
            int iOldL = Int32.MaxValue;
            obj.get(dKey, ref iOldL);

            dKey.set(new object[]{"BORDER", "LEFT", "THICK"});
            double dOldTL = Double.MaxValue;
            obj.get(dKey, ref dOldTL);

            dKey.set(new object[]{"BORDER", "LEFT", "LEN"});
            double dOldLL = Double.MaxValue;
            obj.get(dKey, ref dOldLL);

            dKey.set(new object[]{"BORDER", "RIGHT", "JOIN"});
            int iOldR = Int32.MaxValue;
            obj.get(dKey, ref iOldR);

            dKey.set(new object[]{"BORDER", "RIGHT", "THICK"});
            double dOldTR = Double.MaxValue;
            obj.get(dKey, ref dOldTR);

            dKey.set(new object[]{"BORDER", "RIGHT", "LEN"});
            double dOldLR = Double.MaxValue;
            obj.get(dKey, ref dOldLR);

            // l_open and l_close need no length check, because open and closed ends reserve no
            // width.
            if(key == "l_open") {
                dKey.set(new object[]{"BORDER", "LEFT", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 0);

                this.ath_wall_edit_border_defaults();
            }
            else if(key == "l_close") {
                dKey.set(new object[]{"BORDER", "LEFT", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 1);

                this.ath_wall_edit_border_defaults();
            }
            else if(key == "l_ifast") {
                // The new join is put into iOldL before the minimum length is computed, so the
                // width of this side already counts. Example: left width 30 and right open make
                // the minimum 30.
                iOldL = 2;

                // setze Wandlänge
                double dLL = dOldLL;
                double dLR = dOldLR;
                double L = 0.0;
                double R = 0.0;
                switch(iOldL) {
                case 2:
                case 3:
                    L = dLL;
                    break;
                default:
                    L = 0.0;
                    break;
                }
                switch(iOldR) {
                case 2:
                case 3:
                    R = dLR;
                    break;
                default:
                    R = 0.0;
                    break;
                }
                dOldLen = Math.Max(dOldLen, L + R);
                // The possibly enlarged length is shown in tb_len and stored along with the join.
                tb_len.setVal(dOldLen);
                dKey.set(new object[]{"SYMBOL", "LEN"});
                obj.set(dKey, dOldLen);

                // setze Anschluß
                dKey.set(new object[]{"BORDER", "LEFT", "JOIN"});
                obj.set(dKey, 2);

                this.ath_wall_edit_border_defaults();
            }
            else if(key == "l_ofast") {
                // Same as l_ifast with the outer stop value 3; the minimum-length rule treats both
                // stops alike.
                iOldL = 3;

                // setze Wandlänge
                double dLL = dOldLL;
                double dLR = dOldLR;
                double L = 0.0;
                double R = 0.0;
                switch(iOldL) {
                case 2:
                case 3:
                    L = dLL;
                    break;
                default:
                    L = 0.0;
                    break;
                }
                switch(iOldR) {
                case 2:
                case 3:
                    R = dLR;
                    break;
                default:
                    R = 0.0;
                    break;
                }
                dOldLen = Math.Max(dOldLen, L + R);
                tb_len.setVal(dOldLen);
                dKey.set(new object[]{"SYMBOL", "LEN"});
                obj.set(dKey, dOldLen);

                // setze Anschluß
                dKey.set(new object[]{"BORDER", "LEFT", "JOIN"});
                obj.set(dKey, 3);

                this.ath_wall_edit_border_defaults();
            }
            else if(key == "l_thick") {
                double d = Double.MaxValue;
                this.tb_l_thick.getVal(ref d);
                // The parsed value is written back to the field so it shows the normalised number.
                this.tb_l_thick.setVal(d);
                // Only a changed value is stored and redrawn. The tab is not refilled, so the
                // other fields keep what they show.
                if(d != dOldTL) {
                    dKey.set(new object[]{"BORDER", "LEFT", "THICK"});
                    obj.set(dKey, d);

					// symbol neu zeichnen
					if(iarr != null && iarr.Length > 0)
						image(obj);
                }
            }
            else if(key == "l_len") {
                double d = Double.MaxValue;
                this.tb_l_len.getVal(ref d);
                this.tb_l_len.setVal(d);
                if(d != dOldLL) {
                    dKey.set(new object[]{"BORDER", "LEFT", "LEN"});
                    if(obj != null)
                        obj.set(dKey, d);

					// symbol neu zeichnen
					if(iarr != null && iarr.Length > 0)
						image(obj);
                }
            }
            else if(key == "r_open") {
                // Unlike the other join branches, this one redraws only the preview and does not
                // refill the tab.
                dKey.set(new object[]{"BORDER", "RIGHT", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 0);

				// symbol neu zeichnen
				if(iarr != null && iarr.Length > 0)
					image(obj);
            }
            else if(key == "r_close") {
                dKey.set(new object[]{"BORDER", "RIGHT", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 1);

                this.ath_wall_edit_border_defaults();
            }
            else if(key == "r_ifast") {
                // Mirror of l_ifast for the right side: iOldR takes the new join, while the left
                // join is used as stored.
                iOldR = 2;

                // setze Wandlänge
                double dLL = dOldLL;
                double dLR = dOldLR;
                double L = 0.0;
                double R = 0.0;
                switch(iOldL) {
                case 2:
                case 3:
                    L = dLL;
                    break;
                default:
                    L = 0.0;
                    break;
                }
                switch(iOldR) {
                case 2:
                case 3:
                    R = dLR;
                    break;
                default:
                    R = 0.0;
                    break;
                }
                dOldLen = Math.Max(dOldLen, L + R);
                tb_len.setVal(dOldLen);
                dKey.set(new object[]{"SYMBOL", "LEN"});
                if(obj != null)
                    obj.set(dKey, dOldLen);

                // setze Anschluß
                dKey.set(new object[]{"BORDER", "RIGHT", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 2);

                this.ath_wall_edit_border_defaults();
            }
            else if(key == "r_ofast") {
                iOldR = 3;

                // setze Wandlänge
                double dLL = dOldLL;
                double dLR = dOldLR;
                double L = 0.0;
                double R = 0.0;
                switch(iOldL) {
                case 2:
                case 3:
                    L = dLL;
                    break;
                default:
                    L = 0.0;
                    break;
                }
                switch(iOldR) {
                case 2:
                case 3:
                    R = dLR;
                    break;
                default:
                    R = 0.0;
                    break;
                }
                dOldLen = Math.Max(dOldLen, L + R);
                tb_len.setVal(dOldLen);
                dKey.set(new object[]{"SYMBOL", "LEN"});
                if(obj != null)
                    obj.set(dKey, dOldLen);

                // setze Anschluß
                dKey.set(new object[]{"BORDER", "RIGHT", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 3);

                this.ath_wall_edit_border_defaults();
            }
            else if(key == "r_thick") {
                double d = Double.MaxValue;
                this.tb_r_thick.getVal(ref d);
                this.tb_r_thick.setVal(d);
                if(d != dOldTR) {
                    dKey.set(new object[]{"BORDER", "RIGHT", "THICK"});
                    if(obj != null)
                        obj.set(dKey, d);

					// symbol neu zeichnen
					if(iarr != null && iarr.Length > 0)
						image(obj);
                }
            }
            else if(key == "r_len") {
                double d = Double.MaxValue;
                this.tb_r_len.getVal(ref d);
                this.tb_r_len.setVal(d);
                if(d != dOldLR) {
                    dKey.set(new object[]{"BORDER", "RIGHT", "LEN"});
                    if(obj != null)
                        obj.set(dKey, d);

					// symbol neu zeichnen
					if(iarr != null && iarr.Length > 0)
						image(obj);
                }
            }
 
            Cpl_Net.DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// Fills the connection tab. It applies the same minimum-length rule as the length action
        /// and stores the result.
        /// </summary>
        public void ath_wall_edit_border_defaults() 
        {
            m_defaults_is_running = true;

            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

			// hole Indize
			int[] iarr = new int[0];
			object[] objs = new object[0];
			dKey.set("SN");
			objs = Cpl_Net.Main.lobjDir(obj, dKey);
			if(objs != null && objs.Length > 0) {
				// aufsteigende Sortierung
				Array.Sort(objs);
				iarr = new int[objs.Length];
				objs.CopyTo(iarr, 0);
			}

            dKey.set(new object[]{"SYMBOL", "MAKE"});
            int iMake = Int32.MaxValue;
            obj.get(dKey, ref iMake);
            // A symbol has left and right sides, a line has a start and an end, so the group
            // captions change with MAKE.
            if(iMake == 1) {
                gb_left.Text = Cpl_Net.Main.getMsg("ATH_DCL_BGR_271", "Links");
                gb_right.Text = Cpl_Net.Main.getMsg("ATH_DCL_BGR_278", "Rechts");
            }
            else {
                gb_left.Text = Cpl_Net.Main.getMsg("ATH_CS_WALL_001", "Start");
                gb_right.Text = Cpl_Net.Main.getMsg("ATH_CS_WALL_002", "Ende");
            }

            // hole Länge
            dKey.set(new object[]{"SYMBOL", "LEN"});
            double dOldLen = Double.MaxValue;
            obj.get(dKey, ref dOldLen);

            dKey.set(new object[]{"BORDER", "LEFT", "JOIN"});
            int iOldL = Int32.MaxValue;
            obj.get(dKey, ref iOldL);

            dKey.set(new object[]{"BORDER", "LEFT", "THICK"});
            double dOldTL = Double.MaxValue;
            obj.get(dKey, ref dOldTL);

            dKey.set(new object[]{"BORDER", "LEFT", "LEN"});
            double dOldLL = Double.MaxValue;
            obj.get(dKey, ref dOldLL);

            dKey.set(new object[]{"BORDER", "RIGHT", "JOIN"});
            int iOldR = Int32.MaxValue;
            obj.get(dKey, ref iOldR);

            dKey.set(new object[]{"BORDER", "RIGHT", "THICK"});
            double dOldTR = Double.MaxValue;
            obj.get(dKey, ref dOldTR);

            dKey.set(new object[]{"BORDER", "RIGHT", "LEN"});
            double dOldLR = Double.MaxValue;
            obj.get(dKey, ref dOldLR);

            // hole Variablen
            double dLL = dOldLL;
            double dLR = dOldLR;

            // bestimme Mehrbreite abh. von Links Anschluß
            double dAddL = 0.0;
            // Example: a left outer stop of width 25, a right inner stop of width 40 and a stored
            // length of 50 give 65, which is written to SYMBOL LEN.
            switch(iOldL) {
            case 2:
            case 3:
                dAddL = dLL;
                break;
            default:
                dAddL = 0.0;
                break;
            }
            double dAddR = 0.0;
            switch(iOldR) {
            case 2:
            case 3:
                dAddR = dLR;
                break;
            default:
                dAddR = 0.0;
                break;
            }

            // modifiziere Wandstärke
            dOldLen = Math.Max(dOldLen, dAddL + dAddR);

            // Stored on every fill, so merely showing this tab can raise SYMBOL LEN.
            dKey.set(new object[]{"SYMBOL", "LEN"});
            obj.set(dKey, dOldLen);

            // Values are shown even in disabled fields, so a side keeps showing its last width and
            // thickness after it is switched to open or closed.
            tb_l_thick.setVal(dOldTL);
            // Thickness and width apply only to stops (2 and 3), so the fields are disabled for
            // open and closed ends.
            if(iOldL == 2 || iOldL == 3)
                tb_l_thick.Enabled = true;
            else
                tb_l_thick.Enabled = false;

            tb_l_len.setVal(dOldLL);
            if(iOldL == 2 || iOldL == 3)
                tb_l_len.Enabled = true;
            else
                tb_l_len.Enabled = false;

            tb_r_thick.setVal(dOldTR);
            if(iOldR == 2 || iOldR == 3)
                tb_r_thick.Enabled = true;
            else
                tb_r_thick.Enabled = false;

            tb_r_len.setVal(dOldLR);
            if(iOldR == 2 || iOldR == 3)
                tb_r_len.Enabled = true;
            else
                tb_r_len.Enabled = false;

			// A join outside 0 to 3 leaves the radio buttons as they are.
			if(iOldL == 0)
				this.radio_l_open.Checked = true;
			else if(iOldL == 1)
				this.radio_l_close.Checked = true;
			else if(iOldL == 2)
				this.radio_l_ifast.Checked = true;
			else if(iOldL == 3)
				this.radio_l_ofast.Checked = true;

			if(iOldR == 0)
				this.radio_r_open.Checked = true;
			else if(iOldR == 1)
				this.radio_r_close.Checked = true;
			else if(iOldR == 2)
				this.radio_r_ifast.Checked = true;
			else if(iOldR == 3)
				this.radio_r_ofast.Checked = true;

            // zeichne Bildsymbol
            if(iarr != null && iarr.Length > 0)
                image(obj);

            Cpl_Net.DtaFilePointer.close(ref obj);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Actions of the corner tab. "shellN" sets the join of the current layer, "join_N" the
        /// wall-wide join. The active popup comes from CORNER MODE.
        /// </summary>
        public void ath_wall_edit_corner_action(string key) 
        {
            if(m_defaults_is_running)
                return;

            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();

            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

			// hole Indize
			int[] iarr = new int[0];
			object[] objs = new object[0];
			dKey.set("SN");
			objs = Cpl_Net.Main.lobjDir(obj, dKey);
			if(objs != null && objs.Length > 0) {
				// aufsteigende Sortierung
				Array.Sort(objs);
				iarr = new int[objs.Length];
				objs.CopyTo(iarr, 0);
			}

            // ermittel Bauteil aus Konfiguration
            int bt = 0;
            bool bBt = Cpl_Net.Main.cfgGet(new object[]{"*WALL_EDIT*", "BT"}, ref bt);

            // checke Bauteil
            if(iarr != null && iarr.Length > 0) {
                int i = Array.IndexOf(iarr, bt);
                if(i == -1)
                    bt = iarr[0];
            }

            dKey.set(new object[]{"", "LABEL"});
            string label = "";
            obj.get(dKey, ref label);

            // hole Material
            Cpl_Net.MatMgr mgr = new Cpl_Net.MatMgr();
            string[] mats = new string[0];
            mgr.matDrawAll(ref mats, true);
            string[] filter = new string[mats.Length + 1];
            if(mats.Length > 0)
                mats.CopyTo(filter, 1);
            filter[0] = "SYSTEM";
            Cpl_Net.DataItem matTxts = mgr.matTxt(filter, "-1");

            string mat = "";
            if(bBt) {
                dKey.set(new object[]{"SN", bt, "GEN", "MAT"});
                obj.get(dKey, ref mat);
            }

            object[] keys = new object[0];
            matTxts.getKeyList(ref keys);
            if(Array.IndexOf(keys, mat) == -1)
                mat = (string)keys[0];

            // hole Quelle
            Cpl_Net.DataItem sourceTxts = this.ath_wall_sources();
            string type = "";
            if(bBt) {
                dKey.set(new object[]{"SN", bt, "GEN", "TYPE"});
                obj.get(dKey, ref type);
            }
            if(type.Length == 0)
                type = "SHELL";

            // hole Dicke
            double thick = Double.MaxValue;
            obj.get(new object[]{"SN", bt, "GEN", "THICK"}, ref thick);
            if(thick == Double.MaxValue) {
                if(bBt) {
                    if(type == "BLECH") {
                        Cpl_Net.DataItem sheet = obj.get(new object[]{"SN", bt, "GEN"});
                        Cpl_Net.Main.sheetCsD0(ref thick, sheet);
                    }
                    else
                        obj.get(new object[]{"SN", bt, "GEN", "D"}, ref thick);
                }
            }

            dKey.set(new object[]{"CORNER", "MODE"});
            string cMode = "";
            obj.get(dKey, ref cMode);

            if(key == "bt_lst") {
                // A row picked in the corner list writes BT for the whole dialog, so the layer tab
                // shows the same layer afterwards.
                int i = this.lb_bt_lst2.SelectedIndex;
                int iNew = Int32.MaxValue;
                iNew = iarr[i];

                dKey.set(new object[]{"*WALL_EDIT*", "BT"});
                Cpl_Net.Main.cfgSet(dKey, iNew);
                this.ath_wall_edit_corner_defaults();
            }
            else if(key == "shell0") {
                dKey.set(new object[]{"SN", bt, "CORNER", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 0);
                this.ath_wall_edit_corner_defaults();
            }
            else if(key == "shell1") {
                dKey.set(new object[]{"SN", bt, "CORNER", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 1);
                this.ath_wall_edit_corner_defaults();
            }
            else if(key == "shell2") {
                dKey.set(new object[]{"SN", bt, "CORNER", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 2);
                this.ath_wall_edit_corner_defaults();
            }
            else if(key == "shell3") {
                dKey.set(new object[]{"SN", bt, "CORNER", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 3);
                this.ath_wall_edit_corner_defaults();
            }
            else if(key == "join_0") {
                dKey.set(new object[]{"CORNER", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 0);
                this.ath_wall_edit_corner_defaults();
            }
            else if(key == "join_1") {
                dKey.set(new object[]{"CORNER", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 1);
                this.ath_wall_edit_corner_defaults();
            }
            else if(key == "join_2") {
                dKey.set(new object[]{"CORNER", "JOIN"});
                if(obj != null)
                    obj.set(dKey, 2);
                this.ath_wall_edit_corner_defaults();
            }
            else if(key == "is_turn") {
                if(cMode == "SHELL") {
                    // Storing null removes the TURN key instead of storing 0, and the fill treats
                    // anything but 1 as unchecked.
                    dKey.set(new object[]{"SN", bt, "CORNER", "TURN"});
                    if(this.chk_is_turn.Checked)
                        obj.set(dKey, 1);
                    else
                        obj.set(dKey, null);
                }
                else {
                    dKey.set(new object[]{"CORNER", "TURN"});
                    if(this.chk_is_turn2.Checked)
                        obj.set(dKey, 1);
                    else
                        obj.set(dKey, null);
                }
                this.ath_wall_edit_corner_defaults();
            }
            else if(key == "is_shell") {
                if(obj != null) {
                    dKey.set(new object[]{"CORNER", "MODE"});
                    // The header acts as a toggle: it opens its own mode, or clears CORNER MODE
                    // when that mode is already open. The two popups exclude each other because
                    // both write the same key.
                    if(cMode != "SHELL")
                        obj.set(dKey, "SHELL");
                    else
                        obj.set(dKey, null);
                }
                this.ath_wall_edit_corner_defaults();
            }
            else if(key == "is_segment") {
                if(obj != null) {
                    dKey.set(new object[]{"CORNER", "MODE"});
                    if(cMode != "SEGM")
                        obj.set(dKey, "SEGM");
                    else
                        obj.set(dKey, null);
                }
                this.ath_wall_edit_corner_defaults();
            }


            Cpl_Net.DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// Fills the corner tab for the mode in CORNER MODE and opens the matching popup. An empty
        /// or unknown mode closes both.
        /// </summary>
        public void ath_wall_edit_corner_defaults() 
        {
            m_defaults_is_running = true;

            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();

            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

			// hole Indize
			int[] iarr = new int[0];
			object[] objs = new object[0];
			dKey.set("SN");
			objs = Cpl_Net.Main.lobjDir(obj, dKey);
			if(objs != null && objs.Length > 0) {
				iarr = new int[objs.Length];
				objs.CopyTo(iarr, 0);
			}

            // ermittel Bauteil aus Konfiguration
            int bt = 0;
            bool bBt = Cpl_Net.Main.cfgGet(new object[]{"*WALL_EDIT*", "BT"}, ref bt);

            // checke Bauteil
            if(iarr != null && iarr.Length > 0) {
                int i = Array.IndexOf(iarr, bt);
                if(i == -1)
                    bt = iarr[0];
            }

            // hole Land
            dKey.set(new object[]{"*WALL_EDIT*", "COUNTRY"});
            string cCountry = "";
            Cpl_Net.Main.cfgGet(dKey, ref cCountry);

            dKey.set(new object[]{"", "NAME"});
            string name = "";
            obj.get(dKey, ref name);
            dKey.set(new object[]{"", "LABEL"});
            String label = "";
            obj.get(dKey, ref label);

            // hole Material
            Cpl_Net.MatMgr mgr = new Cpl_Net.MatMgr();
            string[] mats = new string[0];
            mgr.matDrawAll(ref mats, true);
            string[] filter = new string[mats.Length + 1];
            if(mats.Length > 0)
                mats.CopyTo(filter, 1);
            filter[0] = "SYSTEM";
            Cpl_Net.DataItem matTxts = mgr.matTxt(filter, "-1");

            string mat = "";
            if(bBt) {
                dKey.set(new object[]{bt, "GEN", "MAT"});
                obj.get(dKey, ref mat);
            }

            object[] keys = new object[0];
            matTxts.getKeyList(ref keys);
            if(Array.IndexOf(keys, mat) == -1)
                mat = (string)keys[0];

            // hole Quelle
            Cpl_Net.DataItem sourceTxts = this.ath_wall_sources();
            string type = "";
            if(bBt) {
                dKey.set(new object[]{"SN", bt, "GEN", "TYPE"});
                obj.get(dKey, ref type);
            }
            if(type.Length == 0)
                type = "SHELL";

            dKey.set(new object[]{"CORNER", "MODE"});
            string cMode = "";
            obj.get(dKey, ref cMode);

            // Only one branch fills controls. SHELL fills the layer popup; every other mode, the
            // empty one included, fills the segment popup, which the switch at the end then closes
            // when the mode is empty.
            if(cMode == "SHELL") {
                this.lb_bt_lst2.Items.Clear();
                for(int i = 0; i < iarr.Length; i++) {
                    string s = "";
                    s = this.ath_wall_bt_label(obj, iarr[i]);
                    if(s.Length > 0)
                        this.lb_bt_lst2.Items.Insert(i, s);
                }

                // Without a stored BT the list is filled, but no row, join, radio enabling or
                // checkbox state is set.
                if(bBt) {
                    int i = Int32.MaxValue;
                    i = Array.IndexOf(iarr, bt);
                    if(i != Int32.MaxValue)
                        this.lb_bt_lst2.SelectedIndex = i;
                    dKey.set(new object[]{"SN", bt, "CORNER", "JOIN"});
                    int iJoin = Int32.MaxValue;
                    obj.get(dKey, ref iJoin);
                    // A missing layer join is shown as 0, no limit.
                    if(iJoin == Int32.MaxValue)
                        iJoin = 0;
                    dKey.set(new object[]{"SN", bt, "CORNER", "TURN"});
                    int iTurn = Int32.MaxValue;
                    obj.get(dKey, ref iTurn);

                    // Sheets and films allow no miter (3). DM allows no free end (0). Other layers
                    // allow all four.
                    if(type == "BLECH" || type == "FOLIE") {
                        this.radio_shell0.Enabled = true;
                        this.radio_shell1.Enabled = true;
                        this.radio_shell2.Enabled = true;
                        this.radio_shell3.Enabled = false;
                    }
                    else if(type == "DM") {
                        this.radio_shell1.Enabled = true;
                        this.radio_shell2.Enabled = true;
                        this.radio_shell3.Enabled = true;
                        this.radio_shell0.Enabled = false;
                    }
                    else {
                        this.radio_shell0.Enabled = true;
                        this.radio_shell1.Enabled = true;
                        this.radio_shell2.Enabled = true;
                        this.radio_shell3.Enabled = true;
                    }

                    // Alternating is offered only for joins 1 and 2, so the checkbox is cleared
                    // and disabled for 0 and 3.
                    if(iJoin == 0) {
                        this.radio_shell0.Checked = true;
                        this.chk_is_turn.Checked = false;
                        this.chk_is_turn.Enabled = false;
                    }
                    else if(iJoin == 1) {
                        this.radio_shell1.Checked = true;
                        if(iTurn == 1)
                            this.chk_is_turn.Checked = true;
                        else
                            this.chk_is_turn.Checked = false;
                        this.chk_is_turn.Enabled = true;
                    }
                    else if(iJoin == 2) {
                        this.radio_shell2.Checked = true;
                        if(iTurn == 1)
                            this.chk_is_turn.Checked = true;
                        else
                            this.chk_is_turn.Checked = false;
                        this.chk_is_turn.Enabled = true;
                    }
                    else if(iJoin == 3) {
                        this.radio_shell3.Checked = true;
                        this.chk_is_turn.Checked = false;
                        this.chk_is_turn.Enabled = false;
                    }
                }
            }
            else {
                dKey.set(new object[]{"CORNER", "JOIN"});
                int iJoin = Int32.MaxValue;
                obj.get(dKey, ref iJoin);
                if(iJoin == Int32.MaxValue)
                    iJoin = 0;
                dKey.set(new object[]{"CORNER", "TURN"});
                int iTurn = Int32.MaxValue;
                obj.get(dKey, ref iTurn);

                // A wall join outside 0 to 2 leaves the segment radios and chk_is_turn2 unchanged.
                if(iJoin == 0) {
                    this.radio_join_0.Checked = true;
                    this.chk_is_turn2.Checked = false;
                    this.chk_is_turn2.Enabled = false;
                }
                else if(iJoin == 1) {
                    this.radio_join_1.Checked = true;
                    if(iTurn == 1)
                        this.chk_is_turn2.Checked = true;
                    else
                        this.chk_is_turn2.Checked = false;
                    this.chk_is_turn2.Enabled = true;
                }
                else if(iJoin == 2) {
                    this.radio_join_2.Checked = true;
                    if(iTurn == 1)
                        this.chk_is_turn2.Checked = true;
                    else
                        this.chk_is_turn2.Checked = false;
                    this.chk_is_turn2.Enabled = true;
                }
            }

            // zeichne Bildsymbol
            if(iarr != null && iarr.Length > 0)
                image(obj);

            // The popup switch runs after all controls are filled, so the popup that opens already
            // shows the current values.
            switch(cMode) {
            case "SHELL":
                this.athFlowLayoutForPopup1.UpdateView(athModalPopup2);
                break;
            case "SEGM":
                this.athFlowLayoutForPopup1.UpdateView(athModalPopup1);
                break;
            case "":
            default:
                this.athFlowLayoutForPopup1.CloseAll();
                break;
            }

            Cpl_Net.DtaFilePointer.close(ref obj);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Actions of the administration tab: country, label, article number, save, restore, object
        /// pick and reset.
        /// </summary>
        public void ath_wall_edit_admin_action(string key) 
        {
            if(m_defaults_is_running)
                return;

            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

			// hole Indize
			int[] iarr = new int[0];
			object[] objs = new object[0];
			dKey.set("SN");
			objs = Cpl_Net.Main.lobjDir(obj, dKey);
			if(objs != null && objs.Length > 0) {
				// aufsteigende Sortierung
				Array.Sort(objs);
				iarr = new int[objs.Length];
				objs.CopyTo(iarr, 0);
			}

            // ermittel Bauteil aus Konfiguration
            int bt = 0;
            bool bBt = Cpl_Net.Main.cfgGet(new object[]{"*WALL_EDIT*", "BT"}, ref bt);

            // checke Bauteil
            if(iarr != null && iarr.Length > 0) {
                int i = Array.IndexOf(iarr, bt);
                if(i == -1)
                    bt = iarr[0];
            }

            dKey.set(new object[]{"", "LABEL"});
            string label = "";
            obj.get(dKey, ref label);

            dKey.set(new object[]{"*WALL_EDIT*", "COUNTRY"});
            string country = "";
            Cpl_Net.Main.cfgGet(dKey, ref country);

            if(key == "wall_country") {
                // getCountryCode turns the selected row into the code that is stored as COUNTRY.
                String newCountry = this.cb_wall_country.getCountryCode(this.cb_wall_country.SelectedIndex);
                dKey.set(new object[]{"*WALL_EDIT*", "COUNTRY"});
                Cpl_Net.Main.cfgSet(dKey, newCountry);
                // The label text is shown in the newly chosen country's language.
                this.tb_wall_label.Text = Cpl_Net.Main.bezGet(label, newCountry);
                this.obj_label.Text = Cpl_Net.Main.objLabelHeader(obj.get(""));
                this.ath_wall_edit_admin_defaults();
            }
            else if(key == "label_edit") {
                string newLabel = this.btn_label_edit.Clicked(label, country);
                // An empty result counts as cancelled and leaves LABEL unchanged.
                if(newLabel.Length > 0) {
                    dKey.set(new object[]{"", "LABEL"});
                    obj.set(dKey, newLabel);
                    label = newLabel;
                }

                this.tb_wall_label.Text = Cpl_Net.Main.bezGet(label, country);
                // With at least one layer, defaults0 refreshes obj_label, so the header shows the
                // new label without an extra call.
                this.ath_wall_edit_defaults0();
            }
            else if(key == "wall_label") {
                // Validate updates label by reference from the field text for the dialog country,
                // and that result replaces LABEL.
                this.tb_wall_label.Validate(ref label, country);
                dKey.set(new object[]{"", "LABEL"});
                if(obj != null)
                    obj.set(dKey, label);
                this.obj_label.Text = Cpl_Net.Main.objLabelHeader(obj.get(""));
            }
            else if(key == "wall_order") {
                string order = this.tb_wall_order.Text;
                // An empty char array makes TrimStart and TrimEnd remove white space, so the
                // article number is stored without leading or trailing blanks.
                order = order.TrimStart(new char[0]);
                order = order.TrimEnd(new char[0]);
                this.tb_wall_order.Text = order;
                dKey.set(new object[]{"", "ORDER"});
                if(obj != null)
                    obj.set(dKey, order);
                this.obj_label.Text = Cpl_Net.Main.objLabelHeader(obj.get(""));
            }
            else if(key == "restore") {
                int i = 0;
                i = LanlaVo.LspDlg.ObjRestore("WALL", 1, this.Handle.ToInt32());
                // 1 means a wall was restored. Only then are the controls refreshed.
                if(i == 1) {
                    this.ath_wall_edit_defaults0();
                    this.ath_wall_edit_admin_defaults();
                }
            }
            else if(key == "save") {
                if(LanlaVo.LspDlg.ObjSave("WALL"))
                    this.ath_wall_edit_defaults0();
            }
            else if(key == "object") {
                // The return code asks the caller to pick an object in the drawing, after the
                // dialog has closed.
                m_ret = 103;
                this.Close();
            }
            else if(key == "reset") {
                // The whole object is replaced by a bare one of TYPE "WALL", and wallInit then
                // fills the defaults.
                Cpl_Net.DataItem dat = new Cpl_Net.DataItem();
                dat.set(new object[]{"", "TYPE"}, "WALL");
                if(obj != null)
                    obj.set(null, dat);

                Cpl_Net.Main.wallInit(obj);
                // wallInit may leave the wall without layers. BT is then cleared, so no old index
                // is carried over to the fresh wall.
                dKey.set("SN");
                // hole Bauteil-Index aus Wand
                if(Cpl_Net.Main.lobjDir(obj, dKey) == null || Cpl_Net.Main.lobjDir(obj, dKey).Length == 0)
                    Cpl_Net.Main.cfgSet(new object[]{"*WALL_EDIT*", "BT"}, null);

                this.ath_wall_edit_defaults0();
                this.ath_wall_edit_admin_defaults();
            }

            Cpl_Net.DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// Fills the administration tab: name, production system, article number and label in the
        /// dialog country.
        /// </summary>
        public void ath_wall_edit_admin_defaults() 
        {
            m_defaults_is_running = true;

            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

			// hole Indize
			int[] iarr = new int[0];
			object[] objs = new object[0];
			dKey.set("SN");
			objs = Cpl_Net.Main.lobjDir(obj, dKey);
			if(objs != null && objs.Length > 0) {
				// aufsteigende Sortierung
				Array.Sort(objs);
				iarr = new int[objs.Length];
				objs.CopyTo(iarr, 0);
			}

            dKey.set(new object[]{"*WALL_EDIT*", "COUNTRY"});
            string cCountry = "";
            Cpl_Net.Main.cfgGet(dKey, ref cCountry);

            dKey.set(new object[]{"", "LABEL"});
            String label = "";
            obj.get(dKey, ref label);

            // hole Name
            this.lbl_name.setTxt(obj);
            this.lbl_prodsys.setTxt(obj);

            // Save and OK both need at least one layer.
            this.btn_save.Enabled = (iarr.Length > 0 ? 1 : 0) != 0;

            // Tabulator Artikel
            this.tb_wall_order.Text = Cpl_Net.Main.lobjOrder(obj);

            // The label is shown through bezGet in the dialog country, the same call the country
            // and label actions use.
            this.tb_wall_label.Text = Cpl_Net.Main.bezGet(label, cCountry);
            // selectCountry runs while the running flag is set, so any SelectedIndexChanged it
            // raises is dropped by the guard.
            this.cb_wall_country.selectCountry(cCountry);

            // zeichne Bildsymbol
            if(iarr != null && iarr.Length > 0)
                image(obj);

            this.btn_OK.Enabled = (iarr.Length == 0 ? 0 : 1) != 0;

            Cpl_Net.DtaFilePointer.close(ref obj);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Source choices by key. The key order is the row order of cb_source, and the source
        /// action relies on it.
        /// </summary>
        private Cpl_Net.DataItem ath_wall_sources() 
        {
            Cpl_Net.DataItem txts = new Cpl_Net.DataItem();
            string s = "";
            // SHELL uses a message text, DM, FOLIE and BLECH use their object type labels and
            // SPACE its material name; shell_defaults inserts only the non-empty texts into
            // cb_source.
            s = Cpl_Net.Main.getMsg("ATH_OBJ_085", "Wandschicht");
            txts.set("SHELL", s);
            s = Cpl_Net.Main.objTypeLabel("DM", "-1");
            txts.set("DM", s);
            s = Cpl_Net.Main.objTypeLabel("FOLIE", "-1");
            txts.set("FOLIE", s);
            s = Cpl_Net.Main.objTypeLabel("BLECH", "-1");
            txts.set("BLECH", s);
            s = Cpl_Net.Main.matBez("SPACE");
            txts.set("SPACE", s);

            return txts;
        }

        /// <summary>
        /// Builds the list text for one layer. The TXTGEN flags are adjusted on a copy and not
        /// written back to the wall, as far as this code shows.
        /// </summary>
        private string ath_wall_bt_label(Cpl_Net.DtaFilePointer obj, int bt) 
        {
            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            dKey.set(new object[]{"SN", bt, "GEN"});
            // A layer without GEN yields an empty item, so the row text is built from the flags
            // and the type alone.
            Cpl_Net.DataItem shell = obj.get(dKey);
            if(shell == null)
                shell = new Cpl_Net.DataItem();

            int iProp = Int32.MaxValue;
            shell.get("TXTGEN", ref iProp);

            // TYPE is read through the wall pointer, not from the GEN copy. A missing TYPE is the
            // empty string and selects the non-SHELL rules, TXT_NAME as iTest.
            dKey.set(new object[]{"SN", bt, "GEN", "TYPE"});
            string type = "";
            obj.get(dKey, ref type);

            // Format 2 also shows the unit. The extension flag is always set.
            if(getFormat() == 2)
                iProp = iProp | (TXT_UNIT|TXT_EXTENSION);
            else
                iProp = iProp | TXT_EXTENSION;

            // SHELL layers are named by their LABEL, all others by their name.
            int iTest = (type == "SHELL" ? TXT_LABEL : TXT_NAME);

            // With neither material nor name flag set, or with the material flag set, the material
            // decides. "SYSTEM" shows the name, any other material shows the material. Example:
            // flags 0 with material "S235" give 0x4 | 0x2 = 0x6 in non-2 formats.
            if(((iProp & TXT_MAT) == 0 && (iProp & iTest) == 0) || ((iProp & TXT_MAT) == TXT_MAT)) {
                string mat = "";
                shell.get("MAT", ref mat);
                if(mat == "SYSTEM")
                    iProp |= iTest;
                else
                    iProp |= TXT_MAT;
            }
            else if(((iProp & TXT_MAT) == 0 && (iProp & iTest) == iTest)) {
                iProp |= iTest;
            }

            shell.set("TXTGEN", iProp);

            if(type == "SHELL") {
                dKey.set(new object[]{"TYPE"});
                shell.set(dKey, "SHELL");
                shell.set("TXTGEN", iProp);
                string label = "";
                shell.get("LABEL", ref label);
                // An unnamed SHELL layer gets the generic wall-layer text, so the list row is
                // never empty.
                if(label.Length == 0)
                    label = Cpl_Net.Main.getMsg("ATH_OBJ_086", "Wandschicht");
                shell.set("LABEL", label);
            }
            else if(type == "FOLIE") {
                // FOLIE rows get SN 1 on the copy, the same value the edit branch puts on a film
                // layer before athObjEdit.
                shell.set("SN", 1);
            }

            return LanlaVo.Ath.ObjLabel(shell, "-1");
        }

        #region handler
        /// <summary>
        /// Sets the menu texts and enables entries by layer count: 0 layers allow only adding, 1
        /// also deleting, and more than 1 everything. Moving up or down is blocked at the ends.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
            Cpl_Net.Ename ename = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
            if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

			// hole Indize
			int[] iarr = new int[0];
			object[] objs = new object[0];
			dKey.set("SN");
			objs = Cpl_Net.Main.lobjDir(obj, dKey);
			if(objs != null && objs.Length > 0) {
				iarr = new int[objs.Length];
				objs.CopyTo(iarr, 0);
			}

            // ermittel Bauteil aus Konfiguration
            dKey.set(new object[]{"*WALL_EDIT*", "BT"});
            int bt = Int32.MaxValue;
            Cpl_Net.Main.cfgGet(dKey, ref bt);

            // The wall is closed before any menu change; only the layer count is needed below.
            Cpl_Net.DtaFilePointer.close(ref obj);

            // Kontextmenu Texte
            this.hinzuToolStripMenuItem.Text = Cpl_Net.Main.getMsg("ATH_DCL_BGR_292", "Hinzu");
            this.einfügenUnterZeileToolStripMenuItem.Text = Cpl_Net.Main.getMsg("ATH_WALL_015", "Einfügen unter Zeile");
            this.einfügenAmEndeToolStripMenuItem.Text = Cpl_Net.Main.getMsg("ATH_WALL_016", "Einfügen am Ende");
            this.entfToolStripMenuItem.Text = Cpl_Net.Main.getMsg("ATH_DCL_BGR_293", "Entf");
            this.nachObenToolStripMenuItem.Text = Cpl_Net.Main.getMsg("ATH_DCL_BGR_064", "Nach oben");
            this.nachuntenToolStripMenuItem.Text = Cpl_Net.Main.getMsg("ATH_DCL_BGR_065", "Nach unten");

            // Hinzu untermenu hinzufügen
            if(iarr != null && iarr.Length > 1) {
                // The insert submenu exists only with more than one layer. Otherwise Hinzu has no
                // children and adds directly, see hinzuToolStripMenuItem_Click.
                this.hinzuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{
                    this.einfügenUnterZeileToolStripMenuItem,
                    this.einfügenAmEndeToolStripMenuItem});
            }
            else
                this.hinzuToolStripMenuItem.DropDownItems.Clear();

            if(iarr != null && iarr.Length == 0) {
                this.hinzuToolStripMenuItem.Enabled = true;
                this.einfügenUnterZeileToolStripMenuItem.Enabled = false;
                this.einfügenAmEndeToolStripMenuItem.Enabled = true;
                this.entfToolStripMenuItem.Enabled = false;
                this.nachObenToolStripMenuItem.Enabled = false;
                this.nachuntenToolStripMenuItem.Enabled = false;
            }
            if(iarr != null && iarr.Length == 1) {
                this.hinzuToolStripMenuItem.Enabled = true;
                this.einfügenUnterZeileToolStripMenuItem.Enabled = false;
                this.einfügenAmEndeToolStripMenuItem.Enabled = true;
                this.entfToolStripMenuItem.Enabled = true;
                this.nachObenToolStripMenuItem.Enabled = false;
                this.nachuntenToolStripMenuItem.Enabled = false;
            }
            if(iarr != null && iarr.Length > 1) {
                this.hinzuToolStripMenuItem.Enabled = true;
                this.einfügenUnterZeileToolStripMenuItem.Enabled = true;
                this.einfügenAmEndeToolStripMenuItem.Enabled = true;
                this.entfToolStripMenuItem.Enabled = true;
                // Up and down follow the list selection, which lb_bt_lst_MouseDown sets on a right
                // click over a row. With no selection at all, both stay enabled.
                if(this.lb_bt_lst.SelectedIndex == 0) {
                    this.nachObenToolStripMenuItem.Enabled = false;
                    this.nachuntenToolStripMenuItem.Enabled = true;
                }
                else if(this.lb_bt_lst.SelectedIndex == iarr.Length - 1) {
                    this.nachObenToolStripMenuItem.Enabled = true;
                    this.nachuntenToolStripMenuItem.Enabled = false;
                }
                else {
                    this.nachObenToolStripMenuItem.Enabled = true;
                    this.nachuntenToolStripMenuItem.Enabled = true;
                }
            }
        }

        private void lb_bt_lst_MouseDown(object sender, MouseEventArgs e) 
        {
            // A right click first selects the row under the pointer and makes it the current
            // layer, so the context menu acts on that row.
            if(e.Button == MouseButtons.Right) {
                Cpl_Net.DataKey dKey  = new Cpl_Net.DataKey();
                Cpl_Net.Ename ename = new Cpl_Net.Ename();
                Cpl_Net.DtaFilePointer obj = new Cpl_Net.DtaFilePointer();
                if(Cpl_Net.Main.editObj(ref ename, "WALL"))
                    obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kDataItem, Cpl_Net.DtaFilePointer.kReadWrite, ename);

				// hole Indize
				int[] iarr = new int[0];
				object[] objs = new object[0];
				dKey.set("SN");
				objs = Cpl_Net.Main.lobjDir(obj, dKey);
				if(objs != null && objs.Length > 0) {
					iarr = new int[objs.Length];
					objs.CopyTo(iarr, 0);
				}

                // ermittel Bauteil aus Konfiguration
                dKey.set(new object[]{"*WALL_EDIT*", "BT"});
                int bt = Int32.MaxValue;
                Cpl_Net.Main.cfgGet(dKey, ref bt);

                Point p = new Point(e.X, e.Y);
                int n = this.lb_bt_lst.IndexFromPoint(p);
                // -1 means the click hit no row. The current selection is then kept.
                if(n != -1) {
                    this.lb_bt_lst.SelectedIndex = n;
                    Cpl_Net.Main.cfgSet(new object[]{"*WALL_EDIT*", "BT"}, iarr[n]);
                    // The refill reselects the row and redraws the preview for the layer that is
                    // now current.
                    this.ath_wall_edit_shell_defaults();
                }

                Cpl_Net.DtaFilePointer.close(ref obj);
            }
        }

        /// <summary>
        /// OK and Cancel both reset MODE, so the next opening starts on the layer tab.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e) 
        {
            Cpl_Net.Main.cfgSet(new object[]{"*WALL_EDIT*", "MODE"}, "SHELL");
        }

        private void btn_Cancel_Click(object sender, EventArgs e) 
        {
            Cpl_Net.Main.cfgSet(new object[]{"*WALL_EDIT*", "MODE"}, "SHELL");
        }

        #endregion

        // bildausgabe
        private void image(Cpl_Net.DtaFilePointer obj) 
        {
            // The surface is cleared before drawing so no earlier state remains. zoomExtents then
            // fits the new drawing into the view.
            this.pb_img.gdx().clear();
            // cpl_wall_edit_image draws from the data behind obj, so callers store their change
            // before calling image.
            GdxBasics.cpl_wall_edit_image(this.pb_img.gdx(), obj);
            this.pb_img.zoomExtents();
        }

        /// <summary>
        /// After a favourite is restored, the tab stored in MODE is refilled, then the general
        /// state and the layer tab, as in DlgInit.
        /// </summary>
        private void athFavoritCtrl1_RestoreBtn_Click_1(object sender, EventArgs e) 
        {
            string cMode = "";
            Cpl_Net.Main.cfgGet(new object[]{"*WALL_EDIT*", "MODE"}, ref cMode);
            if(cMode == "SHELL")
                this.ath_wall_edit_shell_defaults();
            else if(cMode == "BORDER")
                this.ath_wall_edit_border_defaults();
            else if(cMode == "CORNER")
                this.ath_wall_edit_corner_defaults();
            else if(cMode == "ADMIN")
                this.ath_wall_edit_admin_defaults();
            this.ath_wall_edit_defaults0();
            this.ath_wall_edit_shell_defaults();
        }

        /// <summary>
        /// Disposes the designer container and its components, such as the context menu, before the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: Required by the Windows Form Designer
        // YOU CAN MODIFY THE CONTENTS OF THIS ROUTINE WITH THE FORM EDITOR
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WallDlg));
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_shell = new System.Windows.Forms.TabPage();
            this.gb_thick = new System.Windows.Forms.GroupBox();
            this.chk_is_thick = new System.Windows.Forms.CheckBox();
            this.gb_properties2 = new System.Windows.Forms.GroupBox();
            this.btn_thick = new System.Windows.Forms.Button();
            this.tb_chamfer = new SolriNia.Controls.cplTextBox();
            this.chk_is_chamfer = new System.Windows.Forms.CheckBox();
            this.tb_thick = new SolriNia.Controls.cplTextBox();
            this.lbl_mat = new System.Windows.Forms.Label();
            this.btn_mat_edit = new System.Windows.Forms.Button();
            this.btn_edit = new System.Windows.Forms.Button();
            this.cb_source = new System.Windows.Forms.ComboBox();
            this.gb_shell = new System.Windows.Forms.GroupBox();
            this.lb_bt_lst = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.hinzuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einfügenUnterZeileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einfügenAmEndeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.entfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.nachObenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nachuntenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gb_properties = new System.Windows.Forms.GroupBox();
            this.btn_len = new System.Windows.Forms.Button();
            this.tb_len = new SolriNia.Controls.cplTextBox();
            this.radio_is_symbol = new System.Windows.Forms.RadioButton();
            this.radio_is_line = new System.Windows.Forms.RadioButton();
            this.tab_border = new System.Windows.Forms.TabPage();
            this.gb_right = new System.Windows.Forms.GroupBox();
            this.tb_r_len = new SolriNia.Controls.cplTextBox();
            this.lbl_r_len_txt = new System.Windows.Forms.Label();
            this.tb_r_thick = new SolriNia.Controls.cplTextBox();
            this.lbl_r_thick_txt = new System.Windows.Forms.Label();
            this.radio_r_ofast = new System.Windows.Forms.RadioButton();
            this.radio_r_ifast = new System.Windows.Forms.RadioButton();
            this.radio_r_close = new System.Windows.Forms.RadioButton();
            this.radio_r_open = new System.Windows.Forms.RadioButton();
            this.gb_left = new System.Windows.Forms.GroupBox();
            this.tb_l_len = new SolriNia.Controls.cplTextBox();
            this.lbl_l_len_txt = new System.Windows.Forms.Label();
            this.tb_l_thick = new SolriNia.Controls.cplTextBox();
            this.lbl_l_thick_txt = new System.Windows.Forms.Label();
            this.radio_l_ofast = new System.Windows.Forms.RadioButton();
            this.radio_l_ifast = new System.Windows.Forms.RadioButton();
            this.radio_l_close = new System.Windows.Forms.RadioButton();
            this.radio_l_open = new System.Windows.Forms.RadioButton();
            this.tab_corner = new System.Windows.Forms.TabPage();
            this.athFlowLayoutForPopup1 = new SolriNia.Controls.CplFlowLayoutForPopup();
            this.athModalPopup2 = new SolriNia.Controls.CplModalPopup();
            this.chk_is_turn = new System.Windows.Forms.CheckBox();
            this.radio_shell3 = new System.Windows.Forms.RadioButton();
            this.radio_shell2 = new System.Windows.Forms.RadioButton();
            this.radio_shell1 = new System.Windows.Forms.RadioButton();
            this.radio_shell0 = new System.Windows.Forms.RadioButton();
            this.lb_bt_lst2 = new System.Windows.Forms.ListBox();
            this.athModalPopup1 = new SolriNia.Controls.CplModalPopup();
            this.chk_is_turn2 = new System.Windows.Forms.CheckBox();
            this.radio_join_2 = new System.Windows.Forms.RadioButton();
            this.radio_join_1 = new System.Windows.Forms.RadioButton();
            this.radio_join_0 = new System.Windows.Forms.RadioButton();
            this.tab_admin = new System.Windows.Forms.TabPage();
            this.gb_prop = new System.Windows.Forms.GroupBox();
            this.lbl_folder = new System.Windows.Forms.Label();
            this.lbl100 = new System.Windows.Forms.Label();
            this.btn_txtgen = new SolriNia.Controls.CplTxtgenButton();
            this.lbl_name = new SolriNia.Controls.CplNameLabel();
            this.lbl_Bezeichnung = new System.Windows.Forms.Label();
            this.cb_wall_country = new SolriNia.Controls.CplCountryComboBox();
            this.lbl_prodsys = new SolriNia.Controls.CplProdSysLabel();
            this.btn_label_edit = new SolriNia.Controls.CplLabelEditButton();
            this.lbl_order = new System.Windows.Forms.Label();
            this.tb_wall_label = new SolriNia.Controls.CplLabelTextBox();
            this.tb_wall_order = new SolriNia.Controls.cplTextBox();
            this.btn_reset = new System.Windows.Forms.Button();
            this.btn_object = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_restore = new System.Windows.Forms.Button();
            this.gb_Eigenschaften2 = new System.Windows.Forms.GroupBox();
            this.tb_label = new System.Windows.Forms.TextBox();
            this.cb_country = new System.Windows.Forms.ComboBox();
            this.pb_img = new SolriNia.Controls.CplDisplayImage();
            this.gb_construction = new System.Windows.Forms.GroupBox();
            this.radio_poly = new System.Windows.Forms.RadioButton();
            this.radio_nrm = new System.Windows.Forms.RadioButton();
            this.obj_label = new SolriNia.Controls.CplScrollLabel();
            this.athFavoritCtrl1 = new SolriNia.Controls.AthFavoritCtrl();
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_shell.SuspendLayout();
            this.gb_thick.SuspendLayout();
            this.gb_properties2.SuspendLayout();
            this.gb_shell.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.gb_properties.SuspendLayout();
            this.tab_border.SuspendLayout();
            this.gb_right.SuspendLayout();
            this.gb_left.SuspendLayout();
            this.tab_corner.SuspendLayout();
            this.athFlowLayoutForPopup1.SuspendLayout();
            this.athModalPopup2.InternalGroupBox.SuspendLayout();
            this.athModalPopup2.SuspendLayout();
            this.athModalPopup1.InternalGroupBox.SuspendLayout();
            this.athModalPopup1.SuspendLayout();
            this.tab_admin.SuspendLayout();
            this.gb_prop.SuspendLayout();
            this.gb_Eigenschaften2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).BeginInit();
            this.gb_construction.SuspendLayout();
            this.athFavoritCtrl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(547, 506);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Tag = "";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Tag = "";
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Help
            // 
            this.btn_Help.Tag = "";
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCtrl.Controls.Add(this.tab_shell);
            this.TabCtrl.Controls.Add(this.tab_border);
            this.TabCtrl.Controls.Add(this.tab_corner);
            this.TabCtrl.Controls.Add(this.tab_admin);
            this.TabCtrl.Location = new System.Drawing.Point(392, 20);
            this.TabCtrl.MinimumSize = new System.Drawing.Size(387, 427);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(387, 427);
            this.TabCtrl.TabIndex = 4;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // tab_shell
            // 
            this.tab_shell.Controls.Add(this.gb_thick);
            this.tab_shell.Controls.Add(this.gb_properties2);
            this.tab_shell.Controls.Add(this.gb_shell);
            this.tab_shell.Controls.Add(this.gb_properties);
            this.tab_shell.Location = new System.Drawing.Point(4, 22);
            this.tab_shell.Name = "tab_shell";
            this.tab_shell.Padding = new System.Windows.Forms.Padding(3);
            this.tab_shell.Size = new System.Drawing.Size(379, 401);
            this.tab_shell.TabIndex = 0;
            this.tab_shell.Tag = "tab_shell";
            this.tab_shell.Text = "Schalen";
            this.tab_shell.UseVisualStyleBackColor = true;
            // 
            // gb_thick
            // 
            this.gb_thick.Controls.Add(this.chk_is_thick);
            this.gb_thick.Location = new System.Drawing.Point(8, 345);
            this.gb_thick.Name = "gb_thick";
            this.gb_thick.Size = new System.Drawing.Size(366, 47);
            this.gb_thick.TabIndex = 3;
            this.gb_thick.TabStop = false;
            this.gb_thick.Tag = "";
            this.gb_thick.Text = "Wandstärke";
            // 
            // chk_is_thick
            // 
            this.chk_is_thick.AutoSize = true;
            this.chk_is_thick.Location = new System.Drawing.Point(13, 19);
            this.chk_is_thick.Name = "chk_is_thick";
            this.chk_is_thick.Size = new System.Drawing.Size(73, 17);
            this.chk_is_thick.TabIndex = 0;
            this.chk_is_thick.Tag = "";
            this.chk_is_thick.Text = "Schließen";
            this.chk_is_thick.UseVisualStyleBackColor = true;
            this.chk_is_thick.CheckedChanged += new System.EventHandler(this.chk_is_thick_CheckedChanged);
            // 
            // gb_properties2
            // 
            this.gb_properties2.Controls.Add(this.btn_thick);
            this.gb_properties2.Controls.Add(this.tb_chamfer);
            this.gb_properties2.Controls.Add(this.chk_is_chamfer);
            this.gb_properties2.Controls.Add(this.tb_thick);
            this.gb_properties2.Controls.Add(this.lbl_mat);
            this.gb_properties2.Controls.Add(this.btn_mat_edit);
            this.gb_properties2.Controls.Add(this.btn_edit);
            this.gb_properties2.Controls.Add(this.cb_source);
            this.gb_properties2.Location = new System.Drawing.Point(7, 203);
            this.gb_properties2.Name = "gb_properties2";
            this.gb_properties2.Size = new System.Drawing.Size(366, 136);
            this.gb_properties2.TabIndex = 2;
            this.gb_properties2.TabStop = false;
            this.gb_properties2.Tag = "";
            this.gb_properties2.Text = "Eigenschaften";
            // 
            // btn_thick
            // 
            this.btn_thick.Location = new System.Drawing.Point(14, 77);
            this.btn_thick.Name = "btn_thick";
            this.btn_thick.Size = new System.Drawing.Size(154, 23);
            this.btn_thick.TabIndex = 4;
            this.btn_thick.Tag = "";
            this.btn_thick.Text = "Dicke <";
            this.btn_thick.UseVisualStyleBackColor = true;
            this.btn_thick.Click += new System.EventHandler(this.btn_thick_Click);
            // 
            // tb_chamfer
            // 
            this.tb_chamfer.Location = new System.Drawing.Point(202, 101);
            this.tb_chamfer.Name = "tb_chamfer";
            this.tb_chamfer.Size = new System.Drawing.Size(86, 20);
            this.tb_chamfer.TabIndex = 7;
            this.tb_chamfer.Validating += new System.ComponentModel.CancelEventHandler(this.tb_chamfer_Validating);
            // 
            // chk_is_chamfer
            // 
            this.chk_is_chamfer.AutoSize = true;
            this.chk_is_chamfer.Location = new System.Drawing.Point(16, 106);
            this.chk_is_chamfer.Name = "chk_is_chamfer";
            this.chk_is_chamfer.Size = new System.Drawing.Size(49, 17);
            this.chk_is_chamfer.TabIndex = 6;
            this.chk_is_chamfer.Tag = "";
            this.chk_is_chamfer.Text = "Fase";
            this.chk_is_chamfer.UseVisualStyleBackColor = true;
            this.chk_is_chamfer.CheckedChanged += new System.EventHandler(this.chk_is_chamfer_CheckedChanged);
            // 
            // tb_thick
            // 
            this.tb_thick.Location = new System.Drawing.Point(202, 76);
            this.tb_thick.Name = "tb_thick";
            this.tb_thick.Size = new System.Drawing.Size(86, 20);
            this.tb_thick.TabIndex = 5;
            this.tb_thick.Validating += new System.ComponentModel.CancelEventHandler(this.tb_thick_Validating);
            // 
            // lbl_mat
            // 
            this.lbl_mat.AutoSize = true;
            this.lbl_mat.Location = new System.Drawing.Point(199, 53);
            this.lbl_mat.Name = "lbl_mat";
            this.lbl_mat.Size = new System.Drawing.Size(51, 13);
            this.lbl_mat.TabIndex = 3;
            this.lbl_mat.Text = "SYSTEM";
            // 
            // btn_mat_edit
            // 
            this.btn_mat_edit.Location = new System.Drawing.Point(13, 48);
            this.btn_mat_edit.Name = "btn_mat_edit";
            this.btn_mat_edit.Size = new System.Drawing.Size(155, 23);
            this.btn_mat_edit.TabIndex = 2;
            this.btn_mat_edit.Tag = "";
            this.btn_mat_edit.Text = "Material...";
            this.btn_mat_edit.UseVisualStyleBackColor = true;
            this.btn_mat_edit.Click += new System.EventHandler(this.btn_mat_edit_Click);
            // 
            // btn_edit
            // 
            this.btn_edit.Location = new System.Drawing.Point(202, 19);
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_edit.TabIndex = 1;
            this.btn_edit.Text = "...";
            this.btn_edit.UseVisualStyleBackColor = true;
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // cb_source
            // 
            this.cb_source.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_source.FormattingEnabled = true;
            this.cb_source.Location = new System.Drawing.Point(13, 19);
            this.cb_source.Name = "cb_source";
            this.cb_source.Size = new System.Drawing.Size(156, 21);
            this.cb_source.TabIndex = 0;
            this.cb_source.SelectedIndexChanged += new System.EventHandler(this.cb_scource_SelectedIndexChanged);
            // 
            // gb_shell
            // 
            this.gb_shell.Controls.Add(this.lb_bt_lst);
            this.gb_shell.Location = new System.Drawing.Point(7, 85);
            this.gb_shell.Name = "gb_shell";
            this.gb_shell.Size = new System.Drawing.Size(366, 112);
            this.gb_shell.TabIndex = 1;
            this.gb_shell.TabStop = false;
            this.gb_shell.Tag = "";
            this.gb_shell.Text = "Schale";
            // 
            // lb_bt_lst
            // 
            this.lb_bt_lst.ContextMenuStrip = this.contextMenuStrip1;
            this.lb_bt_lst.FormattingEnabled = true;
            this.lb_bt_lst.Location = new System.Drawing.Point(13, 17);
            this.lb_bt_lst.Name = "lb_bt_lst";
            this.lb_bt_lst.Size = new System.Drawing.Size(342, 82);
            this.lb_bt_lst.TabIndex = 0;
            this.lb_bt_lst.SelectedIndexChanged += new System.EventHandler(this.lb_bt_lst_SelectedIndexChanged);
            this.lb_bt_lst.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_bt_lst_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hinzuToolStripMenuItem,
            this.entfToolStripMenuItem,
            this.toolStripMenuItem1,
            this.nachObenToolStripMenuItem,
            this.nachuntenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(130, 98);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // hinzuToolStripMenuItem
            // 
            this.hinzuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einfügenUnterZeileToolStripMenuItem,
            this.einfügenAmEndeToolStripMenuItem});
            this.hinzuToolStripMenuItem.Name = "hinzuToolStripMenuItem";
            this.hinzuToolStripMenuItem.ShowShortcutKeys = false;
            this.hinzuToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.hinzuToolStripMenuItem.Text = "Hinzu";
            this.hinzuToolStripMenuItem.Click += new System.EventHandler(this.hinzuToolStripMenuItem_Click);
            // 
            // einfügenUnterZeileToolStripMenuItem
            // 
            this.einfügenUnterZeileToolStripMenuItem.Name = "einfügenUnterZeileToolStripMenuItem";
            this.einfügenUnterZeileToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.einfügenUnterZeileToolStripMenuItem.Text = "Einfügen unter Zeile";
            this.einfügenUnterZeileToolStripMenuItem.Click += new System.EventHandler(this.einfügenUnterZeileToolStripMenuItem_Click);
            // 
            // einfügenAmEndeToolStripMenuItem
            // 
            this.einfügenAmEndeToolStripMenuItem.Name = "einfügenAmEndeToolStripMenuItem";
            this.einfügenAmEndeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.einfügenAmEndeToolStripMenuItem.ShowShortcutKeys = false;
            this.einfügenAmEndeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.einfügenAmEndeToolStripMenuItem.Text = "Einfügen am Ende";
            this.einfügenAmEndeToolStripMenuItem.Click += new System.EventHandler(this.einfügenAmEndeToolStripMenuItem_Click);
            // 
            // entfToolStripMenuItem
            // 
            this.entfToolStripMenuItem.Name = "entfToolStripMenuItem";
            this.entfToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.entfToolStripMenuItem.ShowShortcutKeys = false;
            this.entfToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.entfToolStripMenuItem.Text = "Entf";
            this.entfToolStripMenuItem.Click += new System.EventHandler(this.entfToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(126, 6);
            // 
            // nachObenToolStripMenuItem
            // 
            this.nachObenToolStripMenuItem.Name = "nachObenToolStripMenuItem";
            this.nachObenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.nachObenToolStripMenuItem.ShowShortcutKeys = false;
            this.nachObenToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.nachObenToolStripMenuItem.Text = "Nach oben";
            this.nachObenToolStripMenuItem.Click += new System.EventHandler(this.nachObenToolStripMenuItem_Click);
            // 
            // nachuntenToolStripMenuItem
            // 
            this.nachuntenToolStripMenuItem.Name = "nachuntenToolStripMenuItem";
            this.nachuntenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.nachuntenToolStripMenuItem.ShowShortcutKeys = false;
            this.nachuntenToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.nachuntenToolStripMenuItem.Text = "Nach unten";
            this.nachuntenToolStripMenuItem.Click += new System.EventHandler(this.nachuntenToolStripMenuItem_Click);
            // 
            // gb_properties
            // 
            this.gb_properties.Controls.Add(this.btn_len);
            this.gb_properties.Controls.Add(this.tb_len);
            this.gb_properties.Controls.Add(this.radio_is_symbol);
            this.gb_properties.Controls.Add(this.radio_is_line);
            this.gb_properties.Location = new System.Drawing.Point(6, 6);
            this.gb_properties.Name = "gb_properties";
            this.gb_properties.Size = new System.Drawing.Size(367, 73);
            this.gb_properties.TabIndex = 0;
            this.gb_properties.TabStop = false;
            this.gb_properties.Tag = "";
            this.gb_properties.Text = "Erzeugen";
            // 
            // btn_len
            // 
            this.btn_len.Location = new System.Drawing.Point(182, 42);
            this.btn_len.Name = "btn_len";
            this.btn_len.Size = new System.Drawing.Size(75, 23);
            this.btn_len.TabIndex = 2;
            this.btn_len.Tag = "";
            this.btn_len.Text = "Breite <";
            this.btn_len.UseVisualStyleBackColor = true;
            this.btn_len.Click += new System.EventHandler(this.btn_len_Click);
            // 
            // tb_len
            // 
            this.tb_len.Location = new System.Drawing.Point(263, 44);
            this.tb_len.Name = "tb_len";
            this.tb_len.Size = new System.Drawing.Size(86, 20);
            this.tb_len.TabIndex = 3;
            this.tb_len.Tag = "";
            this.tb_len.Validating += new System.ComponentModel.CancelEventHandler(this.tb_len_Validating);
            // 
            // radio_is_symbol
            // 
            this.radio_is_symbol.AutoSize = true;
            this.radio_is_symbol.Location = new System.Drawing.Point(182, 19);
            this.radio_is_symbol.Name = "radio_is_symbol";
            this.radio_is_symbol.Size = new System.Drawing.Size(59, 17);
            this.radio_is_symbol.TabIndex = 1;
            this.radio_is_symbol.TabStop = true;
            this.radio_is_symbol.Tag = "";
            this.radio_is_symbol.Text = "Symbol";
            this.radio_is_symbol.UseVisualStyleBackColor = true;
            this.radio_is_symbol.Click += new System.EventHandler(this.radio_is_symbol_Click);
            // 
            // radio_is_line
            // 
            this.radio_is_line.AutoSize = true;
            this.radio_is_line.Location = new System.Drawing.Point(29, 19);
            this.radio_is_line.Name = "radio_is_line";
            this.radio_is_line.Size = new System.Drawing.Size(70, 17);
            this.radio_is_line.TabIndex = 0;
            this.radio_is_line.TabStop = true;
            this.radio_is_line.Tag = "";
            this.radio_is_line.Text = "Linienzug";
            this.radio_is_line.UseVisualStyleBackColor = true;
            this.radio_is_line.Click += new System.EventHandler(this.radio_is_line_Click);
            // 
            // tab_border
            // 
            this.tab_border.Controls.Add(this.gb_right);
            this.tab_border.Controls.Add(this.gb_left);
            this.tab_border.Location = new System.Drawing.Point(4, 22);
            this.tab_border.Name = "tab_border";
            this.tab_border.Padding = new System.Windows.Forms.Padding(3);
            this.tab_border.Size = new System.Drawing.Size(379, 401);
            this.tab_border.TabIndex = 1;
            this.tab_border.Tag = "tab_border";
            this.tab_border.Text = "Anschluss";
            this.tab_border.UseVisualStyleBackColor = true;
            // 
            // gb_right
            // 
            this.gb_right.Controls.Add(this.tb_r_len);
            this.gb_right.Controls.Add(this.lbl_r_len_txt);
            this.gb_right.Controls.Add(this.tb_r_thick);
            this.gb_right.Controls.Add(this.lbl_r_thick_txt);
            this.gb_right.Controls.Add(this.radio_r_ofast);
            this.gb_right.Controls.Add(this.radio_r_ifast);
            this.gb_right.Controls.Add(this.radio_r_close);
            this.gb_right.Controls.Add(this.radio_r_open);
            this.gb_right.Location = new System.Drawing.Point(192, 19);
            this.gb_right.Name = "gb_right";
            this.gb_right.Size = new System.Drawing.Size(163, 173);
            this.gb_right.TabIndex = 1;
            this.gb_right.TabStop = false;
            this.gb_right.Tag = "";
            this.gb_right.Text = "Rechts";
            // 
            // tb_r_len
            // 
            this.tb_r_len.Location = new System.Drawing.Point(71, 141);
            this.tb_r_len.Name = "tb_r_len";
            this.tb_r_len.Size = new System.Drawing.Size(86, 20);
            this.tb_r_len.TabIndex = 7;
            this.tb_r_len.Tag = "";
            this.tb_r_len.Validating += new System.ComponentModel.CancelEventHandler(this.tb_r_len_Validating);
            // 
            // lbl_r_len_txt
            // 
            this.lbl_r_len_txt.AutoSize = true;
            this.lbl_r_len_txt.Location = new System.Drawing.Point(6, 144);
            this.lbl_r_len_txt.Name = "lbl_r_len_txt";
            this.lbl_r_len_txt.Size = new System.Drawing.Size(34, 13);
            this.lbl_r_len_txt.TabIndex = 6;
            this.lbl_r_len_txt.Tag = "";
            this.lbl_r_len_txt.Text = "Breite";
            // 
            // tb_r_thick
            // 
            this.tb_r_thick.Location = new System.Drawing.Point(71, 116);
            this.tb_r_thick.Name = "tb_r_thick";
            this.tb_r_thick.Size = new System.Drawing.Size(86, 20);
            this.tb_r_thick.TabIndex = 5;
            this.tb_r_thick.Tag = "";
            this.tb_r_thick.Validating += new System.ComponentModel.CancelEventHandler(this.tb_r_thick_Validating);
            // 
            // lbl_r_thick_txt
            // 
            this.lbl_r_thick_txt.AutoSize = true;
            this.lbl_r_thick_txt.Location = new System.Drawing.Point(6, 119);
            this.lbl_r_thick_txt.Name = "lbl_r_thick_txt";
            this.lbl_r_thick_txt.Size = new System.Drawing.Size(35, 13);
            this.lbl_r_thick_txt.TabIndex = 4;
            this.lbl_r_thick_txt.Tag = "";
            this.lbl_r_thick_txt.Text = "Dicke";
            // 
            // radio_r_ofast
            // 
            this.radio_r_ofast.AutoSize = true;
            this.radio_r_ofast.Location = new System.Drawing.Point(6, 88);
            this.radio_r_ofast.Name = "radio_r_ofast";
            this.radio_r_ofast.Size = new System.Drawing.Size(102, 17);
            this.radio_r_ofast.TabIndex = 3;
            this.radio_r_ofast.TabStop = true;
            this.radio_r_ofast.Tag = "";
            this.radio_r_ofast.Text = "Anschlag außen";
            this.radio_r_ofast.UseVisualStyleBackColor = true;
            this.radio_r_ofast.Click += new System.EventHandler(this.radio_r_ofast_Click);
            // 
            // radio_r_ifast
            // 
            this.radio_r_ifast.AutoSize = true;
            this.radio_r_ifast.Location = new System.Drawing.Point(6, 65);
            this.radio_r_ifast.Name = "radio_r_ifast";
            this.radio_r_ifast.Size = new System.Drawing.Size(98, 17);
            this.radio_r_ifast.TabIndex = 2;
            this.radio_r_ifast.TabStop = true;
            this.radio_r_ifast.Tag = "";
            this.radio_r_ifast.Text = "Anschlag innen";
            this.radio_r_ifast.UseVisualStyleBackColor = true;
            this.radio_r_ifast.Click += new System.EventHandler(this.radio_r_ifast_Click);
            // 
            // radio_r_close
            // 
            this.radio_r_close.AutoSize = true;
            this.radio_r_close.Location = new System.Drawing.Point(6, 42);
            this.radio_r_close.Name = "radio_r_close";
            this.radio_r_close.Size = new System.Drawing.Size(86, 17);
            this.radio_r_close.TabIndex = 1;
            this.radio_r_close.TabStop = true;
            this.radio_r_close.Tag = "";
            this.radio_r_close.Text = "Geschlossen";
            this.radio_r_close.UseVisualStyleBackColor = true;
            this.radio_r_close.Click += new System.EventHandler(this.radio_r_close_Click);
            // 
            // radio_r_open
            // 
            this.radio_r_open.AutoSize = true;
            this.radio_r_open.Location = new System.Drawing.Point(6, 19);
            this.radio_r_open.Name = "radio_r_open";
            this.radio_r_open.Size = new System.Drawing.Size(51, 17);
            this.radio_r_open.TabIndex = 0;
            this.radio_r_open.TabStop = true;
            this.radio_r_open.Tag = "";
            this.radio_r_open.Text = "Offen";
            this.radio_r_open.UseVisualStyleBackColor = true;
            this.radio_r_open.Click += new System.EventHandler(this.radio_r_open_Click);
            // 
            // gb_left
            // 
            this.gb_left.Controls.Add(this.tb_l_len);
            this.gb_left.Controls.Add(this.lbl_l_len_txt);
            this.gb_left.Controls.Add(this.tb_l_thick);
            this.gb_left.Controls.Add(this.lbl_l_thick_txt);
            this.gb_left.Controls.Add(this.radio_l_ofast);
            this.gb_left.Controls.Add(this.radio_l_ifast);
            this.gb_left.Controls.Add(this.radio_l_close);
            this.gb_left.Controls.Add(this.radio_l_open);
            this.gb_left.Location = new System.Drawing.Point(23, 19);
            this.gb_left.Name = "gb_left";
            this.gb_left.Size = new System.Drawing.Size(163, 173);
            this.gb_left.TabIndex = 0;
            this.gb_left.TabStop = false;
            this.gb_left.Tag = "";
            this.gb_left.Text = "Links";
            // 
            // tb_l_len
            // 
            this.tb_l_len.Location = new System.Drawing.Point(71, 141);
            this.tb_l_len.Name = "tb_l_len";
            this.tb_l_len.Size = new System.Drawing.Size(86, 20);
            this.tb_l_len.TabIndex = 7;
            this.tb_l_len.Tag = "";
            this.tb_l_len.Validating += new System.ComponentModel.CancelEventHandler(this.tb_l_len_Validating);
            // 
            // lbl_l_len_txt
            // 
            this.lbl_l_len_txt.AutoSize = true;
            this.lbl_l_len_txt.Location = new System.Drawing.Point(6, 144);
            this.lbl_l_len_txt.Name = "lbl_l_len_txt";
            this.lbl_l_len_txt.Size = new System.Drawing.Size(34, 13);
            this.lbl_l_len_txt.TabIndex = 6;
            this.lbl_l_len_txt.Tag = "";
            this.lbl_l_len_txt.Text = "Breite";
            // 
            // tb_l_thick
            // 
            this.tb_l_thick.Location = new System.Drawing.Point(71, 116);
            this.tb_l_thick.Name = "tb_l_thick";
            this.tb_l_thick.Size = new System.Drawing.Size(86, 20);
            this.tb_l_thick.TabIndex = 5;
            this.tb_l_thick.Tag = "";
            this.tb_l_thick.Validating += new System.ComponentModel.CancelEventHandler(this.tb_l_thick_Validating);
            // 
            // lbl_l_thick_txt
            // 
            this.lbl_l_thick_txt.AutoSize = true;
            this.lbl_l_thick_txt.Location = new System.Drawing.Point(6, 119);
            this.lbl_l_thick_txt.Name = "lbl_l_thick_txt";
            this.lbl_l_thick_txt.Size = new System.Drawing.Size(35, 13);
            this.lbl_l_thick_txt.TabIndex = 4;
            this.lbl_l_thick_txt.Tag = "";
            this.lbl_l_thick_txt.Text = "Dicke";
            // 
            // radio_l_ofast
            // 
            this.radio_l_ofast.AutoSize = true;
            this.radio_l_ofast.Location = new System.Drawing.Point(6, 88);
            this.radio_l_ofast.Name = "radio_l_ofast";
            this.radio_l_ofast.Size = new System.Drawing.Size(102, 17);
            this.radio_l_ofast.TabIndex = 3;
            this.radio_l_ofast.TabStop = true;
            this.radio_l_ofast.Tag = "";
            this.radio_l_ofast.Text = "Anschlag außen";
            this.radio_l_ofast.UseVisualStyleBackColor = true;
            this.radio_l_ofast.Click += new System.EventHandler(this.radio_l_ofast_Click);
            // 
            // radio_l_ifast
            // 
            this.radio_l_ifast.AutoSize = true;
            this.radio_l_ifast.Location = new System.Drawing.Point(6, 65);
            this.radio_l_ifast.Name = "radio_l_ifast";
            this.radio_l_ifast.Size = new System.Drawing.Size(98, 17);
            this.radio_l_ifast.TabIndex = 2;
            this.radio_l_ifast.TabStop = true;
            this.radio_l_ifast.Tag = "";
            this.radio_l_ifast.Text = "Anschlag innen";
            this.radio_l_ifast.UseVisualStyleBackColor = true;
            this.radio_l_ifast.Click += new System.EventHandler(this.radio_l_ifast_Click);
            // 
            // radio_l_close
            // 
            this.radio_l_close.AutoSize = true;
            this.radio_l_close.Location = new System.Drawing.Point(6, 42);
            this.radio_l_close.Name = "radio_l_close";
            this.radio_l_close.Size = new System.Drawing.Size(86, 17);
            this.radio_l_close.TabIndex = 1;
            this.radio_l_close.TabStop = true;
            this.radio_l_close.Tag = "";
            this.radio_l_close.Text = "Geschlossen";
            this.radio_l_close.UseVisualStyleBackColor = true;
            this.radio_l_close.Click += new System.EventHandler(this.radio_l_close_Click);
            // 
            // radio_l_open
            // 
            this.radio_l_open.AutoSize = true;
            this.radio_l_open.Location = new System.Drawing.Point(6, 19);
            this.radio_l_open.Name = "radio_l_open";
            this.radio_l_open.Size = new System.Drawing.Size(51, 17);
            this.radio_l_open.TabIndex = 0;
            this.radio_l_open.TabStop = true;
            this.radio_l_open.Tag = "";
            this.radio_l_open.Text = "Offen";
            this.radio_l_open.UseVisualStyleBackColor = true;
            this.radio_l_open.Click += new System.EventHandler(this.radio_l_open_Click);
            // 
            // tab_corner
            // 
            this.tab_corner.Controls.Add(this.athFlowLayoutForPopup1);
            this.tab_corner.Location = new System.Drawing.Point(4, 22);
            this.tab_corner.Name = "tab_corner";
            this.tab_corner.Padding = new System.Windows.Forms.Padding(3);
            this.tab_corner.Size = new System.Drawing.Size(379, 401);
            this.tab_corner.TabIndex = 2;
            this.tab_corner.Tag = "tab_corner";
            this.tab_corner.Text = "Eckstoß";
            this.tab_corner.UseVisualStyleBackColor = true;
            // 
            // athFlowLayoutForPopup1
            // 
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup2);
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup1);
            this.athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.athFlowLayoutForPopup1.Location = new System.Drawing.Point(6, 6);
            this.athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
            this.athFlowLayoutForPopup1.Size = new System.Drawing.Size(367, 578);
            this.athFlowLayoutForPopup1.TabIndex = 0;
            // 
            // athModalPopup2
            // 
            this.athModalPopup2.AutoSize = true;
            this.athModalPopup2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup2.BackColor = System.Drawing.Color.Transparent;
            // 
            // athModalPopup2.InternalButton
            // 
            this.athModalPopup2.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup2.InternalButton.Image = global::SolriNia.Properties.Resources.pfeil02;
            this.athModalPopup2.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup2.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.athModalPopup2.InternalButton.Name = "InternalButton";
            this.athModalPopup2.InternalButton.Size = new System.Drawing.Size(354, 23);
            this.athModalPopup2.InternalButton.TabIndex = 0;
            this.athModalPopup2.InternalButton.Tag = "btn_is_shell";
            this.athModalPopup2.InternalButton.Text = "Schale";
            this.athModalPopup2.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup2.InternalButton.Click += new System.EventHandler(this.athModalPopup2_InternalButton_Click);
            // 
            // athModalPopup2.InternalGroupBox
            // 
            this.athModalPopup2.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup2.InternalGroupBox.Controls.Add(this.chk_is_turn);
            this.athModalPopup2.InternalGroupBox.Controls.Add(this.radio_shell3);
            this.athModalPopup2.InternalGroupBox.Controls.Add(this.radio_shell2);
            this.athModalPopup2.InternalGroupBox.Controls.Add(this.radio_shell1);
            this.athModalPopup2.InternalGroupBox.Controls.Add(this.radio_shell0);
            this.athModalPopup2.InternalGroupBox.Controls.Add(this.lb_bt_lst2);
            this.athModalPopup2.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup2.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup2.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup2.InternalGroupBox.Size = new System.Drawing.Size(354, 254);
            this.athModalPopup2.InternalGroupBox.TabIndex = 1;
            this.athModalPopup2.InternalGroupBox.TabStop = false;
            this.athModalPopup2.InternalGroupBox.Tag = "gb_shell2";
            this.athModalPopup2.InternalGroupBox.Text = "Schale";
            this.athModalPopup2.InternalGroupBox.Visible = false;
            this.athModalPopup2.Location = new System.Drawing.Point(3, 3);
            this.athModalPopup2.Name = "athModalPopup2";
            this.athModalPopup2.Size = new System.Drawing.Size(361, 283);
            this.athModalPopup2.TabIndex = 1;
            // 
            // chk_is_turn
            // 
            this.chk_is_turn.AutoSize = true;
            this.chk_is_turn.Location = new System.Drawing.Point(13, 224);
            this.chk_is_turn.Name = "chk_is_turn";
            this.chk_is_turn.Size = new System.Drawing.Size(80, 17);
            this.chk_is_turn.TabIndex = 5;
            this.chk_is_turn.Tag = "";
            this.chk_is_turn.Text = "Wechselnd";
            this.chk_is_turn.UseVisualStyleBackColor = true;
            this.chk_is_turn.CheckedChanged += new System.EventHandler(this.chk_is_turn_CheckedChanged);
            // 
            // radio_shell3
            // 
            this.radio_shell3.AutoSize = true;
            this.radio_shell3.Location = new System.Drawing.Point(13, 188);
            this.radio_shell3.Name = "radio_shell3";
            this.radio_shell3.Size = new System.Drawing.Size(66, 17);
            this.radio_shell3.TabIndex = 4;
            this.radio_shell3.TabStop = true;
            this.radio_shell3.Tag = "";
            this.radio_shell3.Text = "Gehrung";
            this.radio_shell3.UseVisualStyleBackColor = true;
            this.radio_shell3.Click += new System.EventHandler(this.radio_shell3_Click);
            // 
            // radio_shell2
            // 
            this.radio_shell2.AutoSize = true;
            this.radio_shell2.Location = new System.Drawing.Point(13, 165);
            this.radio_shell2.Name = "radio_shell2";
            this.radio_shell2.Size = new System.Drawing.Size(47, 17);
            this.radio_shell2.TabIndex = 3;
            this.radio_shell2.TabStop = true;
            this.radio_shell2.Tag = "";
            this.radio_shell2.Text = "Stoß";
            this.radio_shell2.UseVisualStyleBackColor = true;
            this.radio_shell2.Click += new System.EventHandler(this.radio_shell2_Click);
            // 
            // radio_shell1
            // 
            this.radio_shell1.AutoSize = true;
            this.radio_shell1.Location = new System.Drawing.Point(13, 142);
            this.radio_shell1.Name = "radio_shell1";
            this.radio_shell1.Size = new System.Drawing.Size(89, 17);
            this.radio_shell1.TabIndex = 2;
            this.radio_shell1.TabStop = true;
            this.radio_shell1.Tag = "";
            this.radio_shell1.Text = "Durchlaufend";
            this.radio_shell1.UseVisualStyleBackColor = true;
            this.radio_shell1.Click += new System.EventHandler(this.radio_shell1_Click);
            // 
            // radio_shell0
            // 
            this.radio_shell0.AutoSize = true;
            this.radio_shell0.Location = new System.Drawing.Point(13, 119);
            this.radio_shell0.Name = "radio_shell0";
            this.radio_shell0.Size = new System.Drawing.Size(112, 17);
            this.radio_shell0.TabIndex = 1;
            this.radio_shell0.TabStop = true;
            this.radio_shell0.Tag = "";
            this.radio_shell0.Text = "Keine Begrenzung";
            this.radio_shell0.UseVisualStyleBackColor = true;
            this.radio_shell0.Click += new System.EventHandler(this.radio_shell0_Click);
            // 
            // lb_bt_lst2
            // 
            this.lb_bt_lst2.FormattingEnabled = true;
            this.lb_bt_lst2.Location = new System.Drawing.Point(13, 18);
            this.lb_bt_lst2.Name = "lb_bt_lst2";
            this.lb_bt_lst2.Size = new System.Drawing.Size(329, 95);
            this.lb_bt_lst2.TabIndex = 0;
            this.lb_bt_lst2.Tag = "";
            this.lb_bt_lst2.SelectedIndexChanged += new System.EventHandler(this.lb_bt_lst2_SelectedIndexChanged);
            // 
            // athModalPopup1
            // 
            this.athModalPopup1.AutoSize = true;
            this.athModalPopup1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup1.BackColor = System.Drawing.Color.Transparent;
            // 
            // athModalPopup1.InternalButton
            // 
            this.athModalPopup1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup1.InternalButton.Image = global::SolriNia.Properties.Resources.pfeil02;
            this.athModalPopup1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup1.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.athModalPopup1.InternalButton.Name = "InternalButton";
            this.athModalPopup1.InternalButton.Size = new System.Drawing.Size(354, 23);
            this.athModalPopup1.InternalButton.TabIndex = 0;
            this.athModalPopup1.InternalButton.Tag = "btn_is_segment";
            this.athModalPopup1.InternalButton.Text = "Segment";
            this.athModalPopup1.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup1.InternalButton.Click += new System.EventHandler(this.athModalPopup1_InternalButton_Click);
            // 
            // athModalPopup1.InternalGroupBox
            // 
            this.athModalPopup1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.chk_is_turn2);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.radio_join_2);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.radio_join_1);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.radio_join_0);
            this.athModalPopup1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup1.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup1.InternalGroupBox.Size = new System.Drawing.Size(354, 133);
            this.athModalPopup1.InternalGroupBox.TabIndex = 1;
            this.athModalPopup1.InternalGroupBox.TabStop = false;
            this.athModalPopup1.InternalGroupBox.Visible = false;
            this.athModalPopup1.Location = new System.Drawing.Point(3, 292);
            this.athModalPopup1.Name = "athModalPopup1";
            this.athModalPopup1.Size = new System.Drawing.Size(361, 162);
            this.athModalPopup1.TabIndex = 0;
            // 
            // chk_is_turn2
            // 
            this.chk_is_turn2.AutoSize = true;
            this.chk_is_turn2.Location = new System.Drawing.Point(13, 99);
            this.chk_is_turn2.Name = "chk_is_turn2";
            this.chk_is_turn2.Size = new System.Drawing.Size(80, 17);
            this.chk_is_turn2.TabIndex = 3;
            this.chk_is_turn2.Tag = "";
            this.chk_is_turn2.Text = "Wechselnd";
            this.chk_is_turn2.UseVisualStyleBackColor = true;
            this.chk_is_turn2.CheckedChanged += new System.EventHandler(this.chk_is_turn2_CheckedChanged);
            // 
            // radio_join_2
            // 
            this.radio_join_2.AutoSize = true;
            this.radio_join_2.Location = new System.Drawing.Point(13, 63);
            this.radio_join_2.Name = "radio_join_2";
            this.radio_join_2.Size = new System.Drawing.Size(47, 17);
            this.radio_join_2.TabIndex = 2;
            this.radio_join_2.TabStop = true;
            this.radio_join_2.Tag = "";
            this.radio_join_2.Text = "Stoß";
            this.radio_join_2.UseVisualStyleBackColor = true;
            this.radio_join_2.Click += new System.EventHandler(this.radio_join_2_Click);
            // 
            // radio_join_1
            // 
            this.radio_join_1.AutoSize = true;
            this.radio_join_1.Location = new System.Drawing.Point(13, 40);
            this.radio_join_1.Name = "radio_join_1";
            this.radio_join_1.Size = new System.Drawing.Size(89, 17);
            this.radio_join_1.TabIndex = 1;
            this.radio_join_1.TabStop = true;
            this.radio_join_1.Tag = "";
            this.radio_join_1.Text = "Durchlaufend";
            this.radio_join_1.UseVisualStyleBackColor = true;
            this.radio_join_1.Click += new System.EventHandler(this.radio_join_1_Click);
            // 
            // radio_join_0
            // 
            this.radio_join_0.AutoSize = true;
            this.radio_join_0.Location = new System.Drawing.Point(13, 17);
            this.radio_join_0.Name = "radio_join_0";
            this.radio_join_0.Size = new System.Drawing.Size(112, 17);
            this.radio_join_0.TabIndex = 0;
            this.radio_join_0.TabStop = true;
            this.radio_join_0.Tag = "";
            this.radio_join_0.Text = "Keine Begrenzung";
            this.radio_join_0.UseVisualStyleBackColor = true;
            this.radio_join_0.Click += new System.EventHandler(this.radio_join_0_Click);
            // 
            // tab_admin
            // 
            this.tab_admin.Controls.Add(this.gb_prop);
            this.tab_admin.Controls.Add(this.btn_reset);
            this.tab_admin.Controls.Add(this.btn_object);
            this.tab_admin.Controls.Add(this.btn_save);
            this.tab_admin.Controls.Add(this.btn_restore);
            this.tab_admin.Location = new System.Drawing.Point(4, 22);
            this.tab_admin.Name = "tab_admin";
            this.tab_admin.Padding = new System.Windows.Forms.Padding(3);
            this.tab_admin.Size = new System.Drawing.Size(379, 401);
            this.tab_admin.TabIndex = 3;
            this.tab_admin.Tag = "tab_admin";
            this.tab_admin.Text = "Verwaltung";
            this.tab_admin.UseVisualStyleBackColor = true;
            // 
            // gb_prop
            // 
            this.gb_prop.Controls.Add(this.lbl_folder);
            this.gb_prop.Controls.Add(this.lbl100);
            this.gb_prop.Controls.Add(this.btn_txtgen);
            this.gb_prop.Controls.Add(this.lbl_name);
            this.gb_prop.Controls.Add(this.lbl_Bezeichnung);
            this.gb_prop.Controls.Add(this.cb_wall_country);
            this.gb_prop.Controls.Add(this.lbl_prodsys);
            this.gb_prop.Controls.Add(this.btn_label_edit);
            this.gb_prop.Controls.Add(this.lbl_order);
            this.gb_prop.Controls.Add(this.tb_wall_label);
            this.gb_prop.Controls.Add(this.tb_wall_order);
            this.gb_prop.Location = new System.Drawing.Point(15, 14);
            this.gb_prop.Name = "gb_prop";
            this.gb_prop.Size = new System.Drawing.Size(351, 206);
            this.gb_prop.TabIndex = 18;
            this.gb_prop.TabStop = false;
            this.gb_prop.Text = "Eigenschaften";
            // 
            // lbl_folder
            // 
            this.lbl_folder.AutoSize = true;
            this.lbl_folder.Location = new System.Drawing.Point(25, 51);
            this.lbl_folder.Name = "lbl_folder";
            this.lbl_folder.Size = new System.Drawing.Size(39, 13);
            this.lbl_folder.TabIndex = 18;
            this.lbl_folder.Tag = "";
            this.lbl_folder.Text = "Ordner";
            // 
            // lbl100
            // 
            this.lbl100.AutoSize = true;
            this.lbl100.Location = new System.Drawing.Point(24, 23);
            this.lbl100.Name = "lbl100";
            this.lbl100.Size = new System.Drawing.Size(35, 13);
            this.lbl100.TabIndex = 0;
            this.lbl100.Tag = "";
            this.lbl100.Text = "Name";
            // 
            // btn_txtgen
            // 
            this.btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_txtgen.Image = global::SolriNia.Properties.Resources.label_settings;
            this.btn_txtgen.Location = new System.Drawing.Point(305, 159);
            this.btn_txtgen.Margin = new System.Windows.Forms.Padding(1);
            this.btn_txtgen.Name = "btn_txtgen";
            this.btn_txtgen.Size = new System.Drawing.Size(40, 40);
            this.btn_txtgen.TabIndex = 2;
            this.btn_txtgen.Tag = "btn_txtgen";
            this.btn_txtgen.UseVisualStyleBackColor = true;
            this.btn_txtgen.Click += new System.EventHandler(this.btn_txtgen_Click);
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new System.Drawing.Point(133, 23);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(35, 13);
            this.lbl_name.TabIndex = 17;
            this.lbl_name.Tag = "";
            this.lbl_name.Text = "Name";
            // 
            // lbl_Bezeichnung
            // 
            this.lbl_Bezeichnung.AutoSize = true;
            this.lbl_Bezeichnung.Location = new System.Drawing.Point(24, 83);
            this.lbl_Bezeichnung.Name = "lbl_Bezeichnung";
            this.lbl_Bezeichnung.Size = new System.Drawing.Size(69, 13);
            this.lbl_Bezeichnung.TabIndex = 9;
            this.lbl_Bezeichnung.Tag = "";
            this.lbl_Bezeichnung.Text = "Bezeichnung";
            // 
            // cb_wall_country
            // 
            this.cb_wall_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_wall_country.FormattingEnabled = true;
            this.cb_wall_country.Location = new System.Drawing.Point(136, 80);
            this.cb_wall_country.Name = "cb_wall_country";
            this.cb_wall_country.Size = new System.Drawing.Size(167, 21);
            this.cb_wall_country.TabIndex = 10;
            this.cb_wall_country.Tag = "";
            this.cb_wall_country.SelectedIndexChanged += new System.EventHandler(this.cb_wall_country_SelectedIndexChanged);
            // 
            // lbl_prodsys
            // 
            this.lbl_prodsys.AutoSize = true;
            this.lbl_prodsys.Location = new System.Drawing.Point(133, 51);
            this.lbl_prodsys.Name = "lbl_prodsys";
            this.lbl_prodsys.Size = new System.Drawing.Size(43, 13);
            this.lbl_prodsys.TabIndex = 16;
            this.lbl_prodsys.Text = "prodsys";
            // 
            // btn_label_edit
            // 
            this.btn_label_edit.Location = new System.Drawing.Point(309, 80);
            this.btn_label_edit.Name = "btn_label_edit";
            this.btn_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_label_edit.TabIndex = 11;
            this.btn_label_edit.Tag = "";
            this.btn_label_edit.Text = "...";
            this.btn_label_edit.UseVisualStyleBackColor = true;
            this.btn_label_edit.Click += new System.EventHandler(this.btn_label_edit_Click);
            // 
            // lbl_order
            // 
            this.lbl_order.AutoSize = true;
            this.lbl_order.Location = new System.Drawing.Point(25, 138);
            this.lbl_order.Name = "lbl_order";
            this.lbl_order.Size = new System.Drawing.Size(36, 13);
            this.lbl_order.TabIndex = 13;
            this.lbl_order.Tag = "";
            this.lbl_order.Text = "Artikel";
            // 
            // tb_wall_label
            // 
            this.tb_wall_label.Location = new System.Drawing.Point(136, 109);
            this.tb_wall_label.Name = "tb_wall_label";
            this.tb_wall_label.Size = new System.Drawing.Size(209, 20);
            this.tb_wall_label.TabIndex = 12;
            this.tb_wall_label.Leave += new System.EventHandler(this.tb_wall_label_Leave);
            // 
            // tb_wall_order
            // 
            this.tb_wall_order.Location = new System.Drawing.Point(136, 135);
            this.tb_wall_order.Name = "tb_wall_order";
            this.tb_wall_order.Size = new System.Drawing.Size(209, 20);
            this.tb_wall_order.TabIndex = 14;
            this.tb_wall_order.Leave += new System.EventHandler(this.tb_order_Leave);
            // 
            // btn_reset
            // 
            this.btn_reset.Location = new System.Drawing.Point(245, 313);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.Size = new System.Drawing.Size(121, 23);
            this.btn_reset.TabIndex = 8;
            this.btn_reset.Tag = "";
            this.btn_reset.Text = "Reset";
            this.btn_reset.UseVisualStyleBackColor = true;
            this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
            // 
            // btn_object
            // 
            this.btn_object.Location = new System.Drawing.Point(245, 284);
            this.btn_object.Name = "btn_object";
            this.btn_object.Size = new System.Drawing.Size(121, 23);
            this.btn_object.TabIndex = 7;
            this.btn_object.Tag = "";
            this.btn_object.Text = "Objekt";
            this.btn_object.UseVisualStyleBackColor = true;
            this.btn_object.Click += new System.EventHandler(this.btn_object_Click);
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(246, 255);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(121, 23);
            this.btn_save.TabIndex = 3;
            this.btn_save.Tag = "";
            this.btn_save.Text = "Speichern";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_restore
            // 
            this.btn_restore.Location = new System.Drawing.Point(246, 226);
            this.btn_restore.Name = "btn_restore";
            this.btn_restore.Size = new System.Drawing.Size(120, 23);
            this.btn_restore.TabIndex = 2;
            this.btn_restore.Tag = "";
            this.btn_restore.Text = "Holen";
            this.btn_restore.UseVisualStyleBackColor = true;
            this.btn_restore.Click += new System.EventHandler(this.btn_restore_Click);
            // 
            // gb_Eigenschaften2
            // 
            this.gb_Eigenschaften2.Controls.Add(this.tb_label);
            this.gb_Eigenschaften2.Controls.Add(this.cb_country);
            this.gb_Eigenschaften2.Location = new System.Drawing.Point(8, 262);
            this.gb_Eigenschaften2.Name = "gb_Eigenschaften2";
            this.gb_Eigenschaften2.Size = new System.Drawing.Size(322, 160);
            this.gb_Eigenschaften2.TabIndex = 14;
            this.gb_Eigenschaften2.TabStop = false;
            this.gb_Eigenschaften2.Tag = "gb_Eigenschaften2";
            this.gb_Eigenschaften2.Text = "Eigenschaften";
            // 
            // tb_label
            // 
            this.tb_label.Location = new System.Drawing.Point(107, 47);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new System.Drawing.Size(209, 20);
            this.tb_label.TabIndex = 13;
            // 
            // cb_country
            // 
            this.cb_country.FormattingEnabled = true;
            this.cb_country.Location = new System.Drawing.Point(107, 18);
            this.cb_country.Name = "cb_country";
            this.cb_country.Size = new System.Drawing.Size(167, 21);
            this.cb_country.TabIndex = 1;
            // 
            // pb_img
            // 
            this.pb_img.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
            this.pb_img.BackColor = System.Drawing.SystemColors.Control;
            this.pb_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.pb_img.Location = new System.Drawing.Point(12, 40);
            this.pb_img.MinimumSize = new System.Drawing.Size(374, 407);
            this.pb_img.Name = "pb_img";
            this.pb_img.Size = new System.Drawing.Size(374, 407);
            this.pb_img.TabIndex = 55;
            this.pb_img.TabStop = false;
            // 
            // gb_construction
            // 
            this.gb_construction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_construction.Controls.Add(this.radio_poly);
            this.gb_construction.Controls.Add(this.radio_nrm);
            this.gb_construction.Location = new System.Drawing.Point(12, 453);
            this.gb_construction.Name = "gb_construction";
            this.gb_construction.Size = new System.Drawing.Size(765, 49);
            this.gb_construction.TabIndex = 3;
            this.gb_construction.TabStop = false;
            this.gb_construction.Tag = "";
            this.gb_construction.Text = "Konstruktion";
            // 
            // radio_poly
            // 
            this.radio_poly.AutoSize = true;
            this.radio_poly.Location = new System.Drawing.Point(383, 18);
            this.radio_poly.Name = "radio_poly";
            this.radio_poly.Size = new System.Drawing.Size(78, 17);
            this.radio_poly.TabIndex = 1;
            this.radio_poly.TabStop = true;
            this.radio_poly.Text = "Objektwahl";
            this.radio_poly.UseVisualStyleBackColor = true;
            this.radio_poly.CheckedChanged += new System.EventHandler(this.radio_poly_CheckedChanged);
            // 
            // radio_nrm
            // 
            this.radio_nrm.AutoSize = true;
            this.radio_nrm.Location = new System.Drawing.Point(154, 18);
            this.radio_nrm.Name = "radio_nrm";
            this.radio_nrm.Size = new System.Drawing.Size(58, 17);
            this.radio_nrm.TabIndex = 0;
            this.radio_nrm.TabStop = true;
            this.radio_nrm.Text = "Normal";
            this.radio_nrm.UseVisualStyleBackColor = true;
            this.radio_nrm.CheckedChanged += new System.EventHandler(this.radio_nrm_CheckedChanged);
            // 
            // obj_label
            // 
            this.obj_label.BackColor = System.Drawing.SystemColors.Control;
            this.obj_label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.obj_label.Location = new System.Drawing.Point(90, 17);
            this.obj_label.Name = "obj_label";
            this.obj_label.ReadOnly = true;
            this.obj_label.Size = new System.Drawing.Size(296, 13);
            this.obj_label.TabIndex = 57;
            this.obj_label.Text = "obj_label";
            // 
            // athFavoritCtrl1
            // 
            this.athFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athFavoritCtrl1.Location = new System.Drawing.Point(12, 6);
            this.athFavoritCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.athFavoritCtrl1.Name = "athFavoritCtrl1";
            this.athFavoritCtrl1.ObjType = "WALL";
            // 
            // athFavoritCtrl1.RestoreBtn
            // 
            this.athFavoritCtrl1.RestoreBtn.BackgroundImage = global::SolriNia.Properties.Resources.favour_restore;
            this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point(36, 0);
            this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
            this.athFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
            this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.RestoreBtn.Click += new System.EventHandler(this.athFavoritCtrl1_RestoreBtn_Click_1);
            // 
            // athFavoritCtrl1.SaveBtn
            // 
            this.athFavoritCtrl1.SaveBtn.BackgroundImage = global::SolriNia.Properties.Resources.favour_save;
            this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point(0, 0);
            this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
            this.athFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
            this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.Size = new System.Drawing.Size(66, 31);
            this.athFavoritCtrl1.TabIndex = 56;
            // 
            // WallDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 538);
            this.Controls.Add(this.obj_label);
            this.Controls.Add(this.athFavoritCtrl1);
            this.Controls.Add(this.pb_img);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.gb_construction);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 576);
            this.Name = "WallDlg";
            this.Text = "AthWallDlg";
            this.Controls.SetChildIndex(this.gb_construction, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.pb_img, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.athFavoritCtrl1, 0);
            this.Controls.SetChildIndex(this.obj_label, 0);
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.tab_shell.ResumeLayout(false);
            this.gb_thick.ResumeLayout(false);
            this.gb_thick.PerformLayout();
            this.gb_properties2.ResumeLayout(false);
            this.gb_properties2.PerformLayout();
            this.gb_shell.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.gb_properties.ResumeLayout(false);
            this.gb_properties.PerformLayout();
            this.tab_border.ResumeLayout(false);
            this.gb_right.ResumeLayout(false);
            this.gb_right.PerformLayout();
            this.gb_left.ResumeLayout(false);
            this.gb_left.PerformLayout();
            this.tab_corner.ResumeLayout(false);
            this.athFlowLayoutForPopup1.ResumeLayout(false);
            this.athFlowLayoutForPopup1.PerformLayout();
            this.athModalPopup2.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup2.InternalGroupBox.PerformLayout();
            this.athModalPopup2.ResumeLayout(false);
            this.athModalPopup1.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup1.InternalGroupBox.PerformLayout();
            this.athModalPopup1.ResumeLayout(false);
            this.tab_admin.ResumeLayout(false);
            this.gb_prop.ResumeLayout(false);
            this.gb_prop.PerformLayout();
            this.gb_Eigenschaften2.ResumeLayout(false);
            this.gb_Eigenschaften2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).EndInit();
            this.gb_construction.ResumeLayout(false);
            this.gb_construction.PerformLayout();
            this.athFavoritCtrl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
