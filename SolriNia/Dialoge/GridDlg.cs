/*
 * Sets up a dialog for laying out a grid, with five tab pages for the grid geometry, its output, a
 * list, outlines and administration. The constructor builds the controls first, and DlgInit
 * depends on them. DlgInit then sets the title and help topic and fills the resource and help
 * maps. It also gives each text field its input type, opens the tab named by the stored *GRID*
 * MODE setting together with that tab's defaults, and, when enabled, prepares the preview image.
 * After that, each control event passes only a short string key to one of three action
 * dispatchers.
 */
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
    public partial class GridDlg : CplForm {
        /// <summary>
        /// Preview surface: DlgInit only prepares it when its gdx() length is zero, and disables it
        /// when the PREVIEW setting is 0.
        /// </summary>
        private CplDisplayImage dp_img;
        private GroupBox gb1;
        /// <summary>
        /// These two switches sit in gb1 outside the tab pages; their CheckedChanged handlers send
        /// "is_outl" and "is_list" to ath_grid_action0.
        /// </summary>
        private CheckBox chk_is_outl;
        private CheckBox chk_is_list;
        /// <summary>
        /// Holds tab_main, tab_output, tab_list, tab_outline and tab_admin; DlgInit selects one of
        /// them by the stored MODE value, and a change of page is reported to ath_grid_action0 as
        /// "tab_change".
        /// </summary>
        private TabControl TabCtrl;
        private TabPage tab_main;
        private TabPage tab_output;
        private TabPage tab_list;
        private TabPage tab_outline;
        private TabPage tab_admin;
        private GroupBox gb2;
        private Label lbl_movy;
        private cplTextBox tb_movy;
        private Label lbl_movx;
        private cplTextBox tb_movx;
        private Label lbl_w;
        private cplTextBox tb_w;
        private Label lbl_x;
        private cplTextBox tb_x;
        private Label lbl_offset;
        private Label lbl_dy;
        private Label lbl_dx;
        private Label lbl_y;
        private cplTextBox tb_offset;
        private cplTextBox tb_dy;
        private cplTextBox tb_dx;
        private cplTextBox tb_y;
        private GroupBox gb3;
        private Label lbl_msg1;
        private Label lbl_msg3;
        private Label lbl_msg2;
        private Button btn_mat_tree;
        private GroupBox gb4;
        private GroupBox gb6;
        private GroupBox gb5;
        private CheckBox chk_hatch_c;
        private CheckBox chk_hatch_v;
        private GroupBox gb8;
        private GroupBox gb7;
        private CheckBox chk_orient;
        private CheckBox chk_incr;
        private Label lbl_prefix;
        private cplTextBox tb_prefix;
        private Label lbl_start;
        private cplTextBox tb_start;
        private PictureBox pb_annoscale;
        private Button btn_ldr;
        private Label lbl_layertxt;
        private Label lbl3;
        private Label lbl_heff;
        private Label lbl2;
        private Label lbl_dimstyle;
        private Label lbl1;
        private CplTxtgenButton btn_txtgen;
        private CheckBox chk_is_txt;
        private GroupBox gb9;
        private GroupBox gb10;
        private CheckBox chk_full;
        private GroupBox gb11;
        private CheckBox chk_is_header;
        private CheckBox chk_is_column;
        private GroupBox gb12;
        /// <summary>
        /// The four identifier fields for rectangle, slant, arc and notch all get string input with
        /// prec 5 in DlgInit.
        /// </summary>
        private cplTextBox tb_id_slant;
        private Label lbl_id_slant;
        private cplTextBox tb_id_rect;
        private Label lbl_id_rect;
        private CheckBox chk_is_id;
        private CheckBox chk_is_area;
        private cplTextBox tb_id_notch;
        private Label lbl_id_notch;
        private cplTextBox tb_id_arc;
        private Label lbl_id_arc;
        private CheckBox chk_is_sum;
        private CheckBox chk_is_unit;
        private GroupBox gb13;
        private Button btn_reset;
        private Label lbl_htxt;
        private cplTextBox tb_htxt;
        private GroupBox gb14;
        private GroupBox gb18;
        private CplTxtgenButton btn_outl_txtgen;
        private CheckBox chk_is_txt2;
        private PictureBox pb_annoscale2;
        private Button btn_outl_ldr;
        private Label lbl_layertxt2;
        private Label lbl9;
        private Label lbl_heff2;
        private Label lbl8;
        private Label lbl_dimstyle3;
        private Label lbl7;
        private GroupBox gb17;
        private Button btn_dim_mode;
        private CheckBox chk_is_dim;
        private PictureBox pb_dim_annoscale;
        private Label lbl_dim_layertxt;
        private Label lbl6;
        private Label lbl_dim_heff;
        private Label lbl5;
        private Label lbl_dimstyle2;
        private Label lbl4;
        private GroupBox gb16;
        private RadioButton radio_rect;
        private RadioButton radio_ver;
        private RadioButton radio_hor;
        private RadioButton radio_single;
        private GroupBox gb15;
        private CheckBox chk_full2;
        private CheckBox chk_is_hatch;
        private GroupBox gb19;
        private CplProdSysLabel lbl_prodsys;
        /// <summary>
        /// DlgInit gives tb_label and tb_order string edit rules.
        /// </summary>
        private CplLabelTextBox tb_label;
        private cplTextBox tb_order;
        private Label lbl_order;
        private CplLabelEditButton btn_label_edit;
        private CplCountryComboBox cb_country;
        private Label lbl_label;
        private Button btn_reset2;
        private Label lbl100;
        private Button btn_object;
        private Button btn_save;
        private Button btn_restore;
        private GroupBox gb21;
        private Button btn_grid_del;
        private Button btn_start;
        private Button btn_isle_add;
        private GroupBox gb20;
        private CplLayerButton btn_layer;
        private CplHatchButton btn_hatch;
        private PictureBox pb_color;
        private PictureBox pb_color2;
        private PictureBox pb_dim_color;
        private Label lbl_obj_label;
        private Label lbl_mat;
        private Label lbl_displace;
        private cplTextBox tb_displace;
        private Label lbl_folder;
        private CplNameLabel lbl_name;
        private IContainer components = null;

        public GridDlg() {
            InitializeComponent();
            // m_isInitialized is only set to true once InitializeComponent has returned, so it is
            // not set by this constructor while the designer code is still creating the controls.
            m_isInitialized = true;
        }

        /// <summary>
        /// Runs in a fixed order: title and help topic, resource and help maps, edit rules for each
        /// text field, starting tab and its defaults, and last the preview, which needs the
        /// defaults loaded before it.
        /// </summary>
        public override void DlgInit() {
            // The first argument is the resource key for the caption; the second is the German
            // fallback text, as in every CtrlResourceItem below.
            setFormText("ATH_DCL_DRAW_146", "Rasteraufteilung");
            //--- set class properties
            m_helpTopic = "ath_grid";
            // The same "GRID" string is the object type passed to Main.editObj further down.
            m_bez = "GRID";
            //--- set map lists
            setRscMAP();
            setHelpMAP();
            //--- set edit properties
            cplEditProp prop = new cplEditProp();
            prop.format = (lFormat)getFormat();
            prop.type = cplTextBox.type.kFloat;
            // tb_x and tb_y, and later tb_htxt, use flag 71, while the displacement, spacing,
            // offset and base fields use 65.
            prop.flag = 71;
            prop.prec = 1;
            tb_x.setEditFlags(prop);
            tb_y.setEditFlags(prop);
            prop.flag = 65;
            tb_displace.setEditFlags(prop);
            tb_dx.setEditFlags(prop);
            tb_dy.setEditFlags(prop);
            tb_offset.setEditFlags(prop);
            // tb_w is the only angle-typed field; flag is cleared to 0 for it, but prec is still
            // 1.
            prop.type = cplTextBox.type.kAngle;
            prop.flag = 0;
            tb_w.setEditFlags(prop);
            // type and flag have to be set back to float and 65 here, or tb_movx and tb_movy would
            // be given the angle settings just used for tb_w.
            prop.type = cplTextBox.type.kFloat;
            prop.flag = 65;
            tb_movx.setEditFlags(prop);
            tb_movy.setEditFlags(prop);
            // tb_start is also set up as a string field, because type is still kString when its
            // call runs; the prec = 1 before it does not change the value already in place.
            prop.type = cplTextBox.type.kString;
            prop.flag = 0;
            tb_prefix.setEditFlags(prop);
            prop.prec = 1;
            tb_start.setEditFlags(prop);
            prop.type = cplTextBox.type.kString;
            prop.flag = 0;
            // prec goes up to 5 for the four identifier strings and back to 1 before tb_htxt.
            prop.prec = 5;
            tb_id_rect.setEditFlags(prop);
            tb_id_slant.setEditFlags(prop);
            tb_id_arc.setEditFlags(prop);
            tb_id_notch.setEditFlags(prop);
            prop.type = cplTextBox.type.kFloat;
            prop.flag = 71;
            prop.prec = 1;
            tb_htxt.setEditFlags(prop);

            //--- obj properties
            prop.type = cplTextBox.type.kString;
            prop.flag = 0;
            tb_label.setEditFlags(prop);
            tb_order.setEditFlags(prop);

            // mode starts as an empty string, so if cfgGet leaves it unchanged, none of the named
            // cases match and the else branch runs.
            string mode = "";
            Main.cfgGet(new object[] { "*GRID*", "MODE" }, ref mode);
            // Each known MODE value selects its tab page, then runs ath_grid_defaults0 before that
            // page's own defaults; in every branch, including the fallback, the shared defaults
            // come first.
            if(mode == "MAIN") {
                this.TabCtrl.SelectedTab = this.tab_main;
                ath_grid_defaults0();
                ath_grid_defaults();
            } else if(mode == "OUTPUT") {
                this.TabCtrl.SelectedTab = this.tab_output;
                ath_grid_defaults0();
                ath_grid_output_defaults();
            } else if(mode == "LIST") {
                this.TabCtrl.SelectedTab = this.tab_list;
                ath_grid_defaults0();
                ath_grid_list_parm_defaults();
            } else if(mode == "OUTLINE") {
                this.TabCtrl.SelectedTab = this.tab_outline;
                ath_grid_defaults0();
                ath_grid_outl_parm_defaults();
            } else if(mode == "ADMIN") {
                this.TabCtrl.SelectedTab = this.tab_admin;
                ath_grid_defaults0();
                ath_grid_admin_defaults();
            } else {
                // An unknown or unset MODE is written back as "MAIN" and the main defaults are
                // loaded, but no tab is selected here, so the page shown is whichever one TabCtrl
                // already has.
                Main.cfgSet(new object[] { "*GRID*", "MODE" }, "MAIN");
                ath_grid_defaults0();
                ath_grid_defaults();
            }
            // The object lookup and the preview are only done when dp_img.gdx().lenGet() returns
            // 0.
            if(dp_img.gdx().lenGet() == 0) {
                Ename dcl_obj = new Ename();
                // dcl_obj_rp stays a freshly constructed pointer unless Main.editObj returns true
                // for type "GRID" and fills dcl_obj; in that case it is replaced by a read-write
                // pointer opened on that entity. Either pointer is what reaches cpl_dcl_image_grid
                // and is closed at the end.
                DtaFilePointer dcl_obj_rp = new DtaFilePointer();
                if(Main.editObj(ref dcl_obj, "GRID")) {
                    dcl_obj_rp = DtaFilePointer.open(DtaType.Ename, DtaFilePointer.kReadWrite, dcl_obj, null);
                }
                // preview is nullable so that an absent PREVIEW setting can be told apart from 0:
                // null or any non-zero value, such as 1, enables the image, and only 0 disables it
                // and skips the preview call.
                int? preview = null;
                Main.cfgGet(new object[] { "*GRID*", "PREVIEW" }, ref preview);
                if(preview == null || preview != 0) {
                    dp_img.Enabled = true;
                    // A temporary point pointer is opened, and its "COORD" key is set to 1 before
                    // both pointers are passed to cpl_dcl_image_grid; it is closed straight after
                    // that call, before dcl_obj_rp.
                    DtaFilePointer preview_rp = DtaFilePointer.open(DtaType.Point, DtaFilePointer.kReadWrite);
                    DataKey key = new DataKey();
                    key.set("COORD");
                    preview_rp.set(key, 1);
                    cpl_dcl_image_grid(dcl_obj_rp, preview_rp);
                    DtaFilePointer.close(ref preview_rp);
                } else {
                    dp_img.Enabled = false;
                }
                // Reached on both preview paths, and also when editObj returned false and the
                // pointer was never opened.
                DtaFilePointer.close(ref dcl_obj_rp);
            }
        }

        /// <summary>
        /// Each entry ties a control's Name to a resource key and a German fallback text, grouped
        /// by tab and group box. Several keys are reused: ATH_DCL_DRAW_101 for gb1, gb10 and gb15;
        /// ATH_DCL_DRAW_148 for chk_full and chk_full2; ATH_DCL_DRAW_153 for lbl_id_rect and
        /// radio_rect. The style, text height and layer labels of gb8, gb17 and gb18 share
        /// ATH_DCL_INIT_111, ATH_DIM_256 and ATH_DCL_DRAW_009, so changing one of these texts
        /// changes every control that uses it.
        /// </summary>
        void setRscMAP() {
            //--- standard
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            
            //--- gb1
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_DRAW_101", "Ausgabe"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_list.Name, "ATH_DCL_DRAW_067", "Liste"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_outl.Name, "ATH_DCL_DRAW_144", "Konturen"));

            //--- tab_main
            RSC_MAP.Add(new CtrlResourceItem(tab_main.Name, "ATH_GRID_001", "Raster"));
            //------- gb2
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_BGR_300", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_x.Name, "ATH_DCL_DRAW_126", "Breite"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_y.Name, "ATH_DCL_DRAW_135", "Höhe"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dx.Name, "ATH_GRID_006", "Abstand horizontal"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dy.Name, "ATH_GRID_007", "Abstand vertikal"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_offset.Name, "ATH_DCL_DRAW_138", "Außenabstand"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_w.Name, "ATH_DCL_DRAW_123", "Winkel"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_displace.Name, "ATH_GRID_016", "Versatz"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_movx.Name, "ATH_GRID_008", "Basis X"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_movy.Name, "ATH_GRID_009", "Basis Y"));
            // Some keys carry a suffix after a backslash, such as ".." here or "..." and " <"
            // further down; it is passed on as part of the key string.
            RSC_MAP.Add(new CtrlResourceItem(btn_mat_tree.Name, "ATH_DCL_BGR_014\\..", "Material"));
            //------- gb3
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_DRAW_142", "Eigenschaften"));

            //--- tab_output
            RSC_MAP.Add(new CtrlResourceItem(tab_output.Name, "ATH_GRID_002", "Ausgabe"));
            //------- gb4
            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_DRAW_154", "Ausgabe Raster"));
            //------- gb5
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_DCL_DRAW_139", "Schraffiert"));
            RSC_MAP.Add(new CtrlResourceItem(chk_hatch_v.Name, "ATH_DCL_DRAW_140", "Voll"));
            RSC_MAP.Add(new CtrlResourceItem(chk_hatch_c.Name, "ATH_DCL_DRAW_141", "Geschnitten"));
            //------- gb6
            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_DCL_DRAW_155", "Zusammenfassen"));
            RSC_MAP.Add(new CtrlResourceItem(chk_orient.Name, "ATH_DCL_DRAW_156", "Orientierung berücksichtigen"));
            //------- gb7
            RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_DCL_DRAW_157", "Position"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_prefix.Name, "ATH_DCL_MAT_123", "Präfix"));
            RSC_MAP.Add(new CtrlResourceItem(chk_incr.Name, "ATH_DCL_BGLA_027", "Hochzählen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_start.Name, "ATH_DCL_BGLA_006", "Start"));
            //------- gb8
            RSC_MAP.Add(new CtrlResourceItem(gb8.Name, "ATH_DCL_MAT_114", "Beschriftung"));
            // lbl1 to lbl3 label gb8 on the output tab, lbl4 to lbl6 label gb17 and lbl7 to lbl9
            // label gb18 on the outline tab, with the same three texts in each group.
            RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_DCL_INIT_111", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_DIM_256", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_DCL_DRAW_009", "Layer"));
            RSC_MAP.Add(new CtrlResourceItem(btn_ldr.Name, "ATH_DCL_MAT_015\\...", "Format..."));

            //--- tab_list
            RSC_MAP.Add(new CtrlResourceItem(tab_list.Name, "ATH_GRID_003", "Liste"));
            //------- gb9
            RSC_MAP.Add(new CtrlResourceItem(gb9.Name, "ATH_DCL_DRAW_158", "Ausgabe Liste"));
            //------- gb10
            RSC_MAP.Add(new CtrlResourceItem(gb10.Name, "ATH_DCL_DRAW_101", "Ausgabe"));
            RSC_MAP.Add(new CtrlResourceItem(chk_full.Name, "ATH_DCL_DRAW_148", "Volle Platten einbeziehen"));
            //------- gb11
            RSC_MAP.Add(new CtrlResourceItem(gb11.Name, "ATH_DCL_DRAW_159", "Zeile"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_header.Name, "ATH_DCL_DRAW_160", "Titelzeile"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_column.Name, "ATH_DCL_DRAW_161", "Spaltenüberschrift"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_unit.Name, "ATH_DCL_DRAW_162", "Einheit"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_sum.Name, "ATH_DCL_DRAW_163", "Summe"));
            //------- gb12
            RSC_MAP.Add(new CtrlResourceItem(gb12.Name, "ATH_DCL_DRAW_172", "Spalte"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_area.Name, "ATH_DCL_DRAW_164", "Spalte für Fläche"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_id.Name, "ATH_DCL_DRAW_165", "Spalte für Kennung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_id_rect.Name, "ATH_DCL_DRAW_153", "Rechteck"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_id_slant.Name, "ATH_DCL_DRAW_166", "Schräge"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_id_arc.Name, "ATH_DCL_DRAW_167", "Bogen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_id_notch.Name, "ATH_DCL_DRAW_168", "Klinkung"));
            //------- gb13
            RSC_MAP.Add(new CtrlResourceItem(gb13.Name, "ATH_CS_GRID_001", "Text"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_htxt.Name, "ATH_DCL_BGLA_008", "Texthöhe"));
            RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name, "ATH_DCL_DRAW_055", "Vorgabe"));

            //--- tab_outline
            RSC_MAP.Add(new CtrlResourceItem(tab_outline.Name, "ATH_GRID_004", "Konturen"));
            //------- gb14
            RSC_MAP.Add(new CtrlResourceItem(gb14.Name, "ATH_DCL_DRAW_147", "Ausgabe Konturen"));
            //------- gb15
            RSC_MAP.Add(new CtrlResourceItem(gb15.Name, "ATH_DCL_DRAW_101", "Ausgabe"));
            RSC_MAP.Add(new CtrlResourceItem(chk_full2.Name, "ATH_DCL_DRAW_148", "Volle Platten einbeziehen"));
            //------- gb16
            RSC_MAP.Add(new CtrlResourceItem(gb16.Name, "ATH_DCL_DRAW_149", "Anordnung"));
            RSC_MAP.Add(new CtrlResourceItem(radio_single.Name, "ATH_DCL_DRAW_150", "Einzeln"));
            RSC_MAP.Add(new CtrlResourceItem(radio_hor.Name, "ATH_DCL_DRAW_151", "Horizontal"));
            RSC_MAP.Add(new CtrlResourceItem(radio_ver.Name, "ATH_DCL_DRAW_152", "Vertikal"));
            RSC_MAP.Add(new CtrlResourceItem(radio_rect.Name, "ATH_DCL_DRAW_153", "Rechteck"));
            //------- gb17
            RSC_MAP.Add(new CtrlResourceItem(gb17.Name, "ATH_DCL_BGLA_034", "Erzeugen"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_hatch.Name, "ATH_DCL_DRAW_044", "Schraffur"));
            RSC_MAP.Add(new CtrlResourceItem(btn_dim_mode.Name, "ATH_DCL_DRAW_079\\...", "Bemaßung..."));
            RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_INIT_111", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_DIM_256", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_DCL_DRAW_009", "Layer"));
            //------- gb18
            RSC_MAP.Add(new CtrlResourceItem(gb18.Name, "ATH_DCL_MAT_114", "Beschriftung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_DCL_INIT_111", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem(lbl8.Name, "ATH_DIM_256", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem(lbl9.Name, "ATH_DCL_DRAW_009", "Layer"));
            RSC_MAP.Add(new CtrlResourceItem(btn_outl_ldr.Name, "ATH_DCL_MAT_015\\...", "Format..."));

            //--- tab_admin
            RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "ATH_GRID_005", "Verwaltung"));
            //------- gb19
            RSC_MAP.Add(new CtrlResourceItem(gb19.Name, "ATH_DCL_BGR_073", "Verwaltung"));
            //------- gb20
            RSC_MAP.Add(new CtrlResourceItem(gb20.Name, "ATH_DCL_ST3D_312", "Eigenschaften"));
            // lbl100 is the name caption inside gb20 on the admin tab.
            RSC_MAP.Add(new CtrlResourceItem(lbl100.Name, "ATH_DCL_ST3D_072", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_folder.Name, "ATH_DCL_ST3D_461", "Ordner"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_label.Name, "ATH_DCL_ST3D_288", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_order.Name, "ATH_DCL_ST3D_289", "Artikel"));
            RSC_MAP.Add(new CtrlResourceItem(btn_restore.Name, "ATH_DCL_BGR_003\\...", "Holen"));
            RSC_MAP.Add(new CtrlResourceItem(btn_save.Name, "ATH_DCL_BGR_004\\...", "Speichern"));
            RSC_MAP.Add(new CtrlResourceItem(btn_object.Name, "ATH_DCL_0000_115\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_reset2.Name, "ATH_DCL_ST3D_460", "Reset"));
            //------- gb21
            RSC_MAP.Add(new CtrlResourceItem(gb21.Name, "ATH_GRID_010", "Extras"));
            RSC_MAP.Add(new CtrlResourceItem(btn_start.Name, "ATH_DCL_DRAW_145\\ <", "Startpunkt <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_isle_add.Name, "ATH_GRID_011\\ <", "Kontur hinzufügen <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_grid_del.Name, "ATH_GRID_012", "Raster entfernen"));
            // upd runs once after the last Add, so it gets the complete map along with the form's
            // Controls collection; controls with no entry above, such as chk_is_txt, chk_is_dim or
            // btn_layer, are not in RSC_MAP.
            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Only the OK, Cancel and Help buttons get help entries; unlike setRscMAP, no upd call
        /// follows, and DlgInit calls this right after setRscMAP.
        /// </summary>
        void setHelpMAP() {
            //--- standard
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        #region EVENT HANDLERS
        /// <summary>
        /// Each handler passes on only a string key. ath_grid_action0 takes layer, hatch, the two
        /// gb1 output switches and tab changes; ath_grid_action takes the main-tab geometry fields
        /// and the material button; ath_grid_output_action takes the output-tab hatch, orientation
        /// and prefix controls.
        /// </summary>
        private void btn_layer_Click(object sender, EventArgs e) { ath_grid_action0("layer"); }
        private void btn_hatch_Click(object sender, EventArgs e) { ath_grid_action0("hatch"); }
        private void chk_is_list_CheckedChanged(object sender, EventArgs e) { ath_grid_action0("is_list"); }
        private void chk_is_outl_CheckedChanged(object sender, EventArgs e) { ath_grid_action0("is_outl"); }
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e) { ath_grid_action0("tab_change"); }
        /// <summary>
        /// The Validating handlers ignore e and never set Cancel, so focus can always move on after
        /// the value has been handed to ath_grid_action, whatever that call does with it.
        /// </summary>
        private void tb_x_Validating(object sender, CancelEventArgs e) { ath_grid_action("x"); }
        private void tb_y_Validating(object sender, CancelEventArgs e) { ath_grid_action("y"); }
        private void tb_dx_Validating(object sender, CancelEventArgs e) { ath_grid_action("dx"); }
        private void tb_dy_Validating(object sender, CancelEventArgs e) { ath_grid_action("dy"); }
        private void tb_offset_Validating(object sender, CancelEventArgs e) { ath_grid_action("offset"); }
        private void tb_w_Validating(object sender, CancelEventArgs e) { ath_grid_action("w"); }
        private void tb_displace_Validating(object sender, CancelEventArgs e) { ath_grid_action("displace"); }
        private void tb_movx_Validating(object sender, CancelEventArgs e) { ath_grid_action("movx"); }
        private void tb_movy_Validating(object sender, CancelEventArgs e) { ath_grid_action("movy"); }
        /// <summary>
        /// Unlike its neighbours, the material button is handled on Click, yet it goes to the same
        /// dispatcher as the main-tab fields.
        /// </summary>
        private void btn_mat_tree_Click(object sender, EventArgs e) { ath_grid_action("mat_tree"); }
        private void chk_hatch_v_CheckedChanged(object sender, EventArgs e) { ath_grid_output_action("hatch_v"); }
        private void chk_hatch_c_CheckedChanged(object sender, EventArgs e) { ath_grid_output_action("hatch_c"); }
        private void chk_orient_CheckedChanged(object sender, EventArgs e) { ath_grid_output_action("orient"); }
        /// <summary>
        /// tb_prefix is checked on Validating like the main-tab fields, but its key goes to
        /// ath_grid_output_action instead.
        /// </summary>
        private void tb_prefix_Validating(object sender, CancelEventArgs e) { ath_grid_output_action("prefix"); }
        #endregion
    }
}
