/*
 * Declares every control and a few state fields of a tabbed Windows Forms dialog built on CplForm,
 * plus its constructor. Most fields come in named sets: six tab pages, a text box with a pick
 * button for each rough and gap measure, matching dimension checkboxes, suffix boxes and style
 * combos, and grid lists each paired by name with a context menu. The constructor builds the
 * controls through InitializeComponent and only then sets m_isInitialized. The state fields start
 * from fixed defaults.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cpl_Net;

using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge {
    public partial class FrontDlg : CplForm {

        #region members

        /// <summary>
        /// Six TabPage fields follow: main, mullion, transom, field, setting and admin.
        /// </summary>
        private TabControl TabCtrl;
        private TabPage tab_main;
        private TabPage tab_mullion;
        private TabPage tab_transom;
        private TabPage tab_field;
        private TabPage tab_setting;
        private TabPage tab_admin;
        private CheckBox chk_is_splice;
        private Button btn_splice;
        private Button btn_reset;
        private GroupBox gb_prop;
        private CplLabelTextBox tb_label;
        private cplTextBox tb_order;
        private Label lbl_order;
        private CplLabelEditButton btn_label_edit;
        private CplCountryComboBox cb_country;
        private Label lbl_label;
        private Button btn_preset;
        private Label lbl100;
        private Button btn_object;
        private Button btn_save;
        private Button btn_restore;
        private CplProdSysLabel lbl_prodsys;
        /// <summary>
        /// There are twelve CplModalPopup fields numbered 1 to 12, eight CplModalPopup_Check fields
        /// numbered 1 to 8 and five CplFlowLayoutForPopup fields numbered 1 to 5. They are declared
        /// out of numeric order, so a suffix says nothing about where the control sits in this
        /// list; find them by full name.
        /// </summary>
        private CplModalPopup athModalPopup1;
        private CplModalPopup athModalPopup2;
        private Label lbl_hor_nbr;
        private GroupBox gb_head;
        private Label lbl_head_mitre;
        private CheckBox chk_head_mitre_right;
        private CheckBox chk_head_mitre_left;
        private CheckBox chk_head_continuous;
        private CheckBox chk_head_transom;
        private cplTextBox tb_ver_nbr;
        private Label lbl_ver_nbr;
        private cplTextBox tb_hor_nbr;
        private CheckBox chk_is_arch;
        private CheckBox chk_is_ortho;
        /// <summary>
        /// Each rough measure (arch, right, left, height, width) has a cplTextBox and its own pick
        /// Button. The gap measures further down follow the same pattern, using btn_right_pick2 and
        /// btn_left_pick2 so their names do not clash with the rough buttons.
        /// </summary>
        private cplTextBox tb_rough_arch;
        private Button btn_arch_pick;
        private CheckBox chk_is_right;
        private CheckBox chk_is_left;
        private cplTextBox tb_rough_right;
        private Button btn_right_pick;
        private cplTextBox tb_rough_left;
        private Button btn_left_pick;
        private cplTextBox tb_rough_height;
        private Button btn_height_pick;
        private cplTextBox tb_rough_width;
        private Button btn_width_pick;
        private CplFlowLayoutForPopup athFlowLayoutForPopup1;
        private CplModalPopup_Check athModalPopup_Check1;
        private CheckBox chk_gap_equal;
        private cplTextBox tb_gap_right;
        private Button btn_right_pick2;
        private cplTextBox tb_gap_left;
        private Button btn_left_pick2;
        private cplTextBox tb_gap_sill;
        private Button btn_sill_pick;
        private cplTextBox tb_gap_head;
        private Button btn_head_pick;
        private CplModalPopup_Check athModalPopup_Check8;
        private GroupBox gb_prop2;
        private Label lbl_over;
        private Label lbl_depth3;
        private Label lbl_deduction;
        private Label lbl_width3;
        private cplTextBox tb_over;
        private cplTextBox tb_depth;
        private cplTextBox tb_deduction;
        private cplTextBox tb_width;
        private CplModalPopup_Check athModalPopup_Check2;
        private CplFlowLayoutForPopup athFlowLayoutForPopup2;
        private CplModalPopup athModalPopup3;
        private CplModalPopup_Check athModalPopup_Check4;
        private CplModalPopup_Check athModalPopup_Check3;
        private Label lbl_suff;
        /// <summary>
        /// There are six dimension checkboxes: axro, frame, ro, dlo, width and axis. Only axro,
        /// frame, ro and dlo get suffix boxes here. tb_suff_width and tb_suff_axis are declared
        /// much further down, so check both places when adding or renaming a dimension kind.
        /// </summary>
        private CheckBox chk_dim_axro;
        private CheckBox chk_dim_frame;
        private CheckBox chk_dim_ro;
        private CheckBox chk_dim_dlo;
        private CheckBox chk_dim_width;
        private CheckBox chk_dim_axis;
        private cplTextBox tb_suff_axro;
        private cplTextBox tb_suff_frame;
        private cplTextBox tb_suff_ro;
        private cplTextBox tb_suff_dlo;
        /// <summary>
        /// btn_ldr_splice_edit is a plain Button, while its counterpart btn_ldr_panel_edit near the
        /// end of the list is a CplTxtgenButton. The two leader edit buttons are therefore not
        /// interchangeable in code that relies on the control type.
        /// </summary>
        private Button btn_ldr_splice_edit;
        private CheckBox chk_ldr_splice;
        private CheckBox chk_ldr_panel;
        private CplModalPopup_Check athModalPopup_Check6;
        private CplFlowLayoutForPopup athFlowLayoutForPopup3;
        private CplModalPopup_Check athModalPopup_Check5;
        /// <summary>
        /// The field, headwall and knewall sections each have a message label, a PictureBox, a
        /// remove Button and horizontal/vertical text boxes. Their axis labels are suffixed
        /// differently (lbl_hor/lbl_ver, then 2, then 3) while their text boxes carry the section
        /// name.
        /// </summary>
        private Label lbl_field_msg_field;
        private PictureBox pb_field;
        private Label lbl_transom;
        private CheckBox chk_is_transom_cont;
        private Button btn_rem_field;
        private Label lbl_head;
        private Label lbl_sill;
        private CheckBox chk_is_sill;
        private CheckBox chk_is_head;
        private Label lbl_hor;
        private GroupBox gb_frame;
        private Button btn_frame_edit;
        private CheckBox chk_is_frame;
        private cplTextBox tb_ver_field;
        private Label lbl_ver;
        private cplTextBox tb_hor_field;
        private Label lbl_field_msg_headwall;
        private PictureBox pb_headwall;
        private Button btn_rem_headwall;
        private Label lbl_hor2;
        private cplTextBox tb_ver_headwall;
        private Label lbl_ver2;
        private cplTextBox tb_hor_headwall;
        private GroupBox gb_div;
        private cplTextBox tb_head_inset;
        private Button btn_head_inset_pick;
        private GroupBox gb_sill;
        private cplTextBox tb_sill_inset;
        private Button btn_sill_inset_pick;
        private Label lbl_sill_mitre;
        private CheckBox chk_sill_mitre_right;
        private CheckBox chk_sill_mitre_left;
        private CheckBox chk_sill_continuous;
        private CheckBox chk_sill_transom;
        private GroupBox gb_splice_splice;
        private CplModalPopup athModalPopup6;
        private GroupBox gb_transom4;
        /// <summary>
        /// If these two radio buttons share a container, WinForms lets only one of them be checked
        /// at a time. The same holds for the mullion pair below.
        /// </summary>
        private RadioButton radio_is_transom_dist;
        private RadioButton radio_is_transom_dlo;
        private GroupBox gb_mullion3;
        private RadioButton radio_is_mullion_dist;
        private RadioButton radio_is_mullion_dlo;
        private GroupBox gb_draw;
        private CplLayerButton btn_layer;
        private CheckBox chk_is_rough;
        private CheckBox chk_is_field;
        private CheckBox chk_is_profil;
        private CheckBox chk_is_axis;
        private GroupBox gb_mullion4;
        private cplTextBox tb_mullion_splice2;
        private Label lbl_mullion2;
        private CheckBox chk_mullion_equal2;
        private ComboBox cb_mullion_type2;
        private GroupBox gb_transom5;
        private cplTextBox tb_transom_splice2;
        private Label lbl_transom2;
        private CheckBox chk_transom_equal2;
        private ComboBox cb_transom_type2;
        private CplModalPopup_Check athModalPopup_Check7;
        private Label lbl_field_msg_knewall;
        private PictureBox pb_knewall;
        private Button btn_rem_knewall;
        private Label lbl_hor3;
        private cplTextBox tb_ver_knewall;
        private Label lbl_ver3;
        private cplTextBox tb_hor_knewall;
        private Label lbl_obj_label;
        private GroupBox gb_splice_sill;
        /// <summary>
        /// Splice, sill and head each have one CplDataGridView list, and there is one
        /// ContextMenuStrip per list with a single remove item (context_splice_rem,
        /// context_head_rem, context_sill_rem).
        /// </summary>
        private CplDataGridView dgv_sill_lst;
        private GroupBox gb_splice_head;
        private CplDataGridView dgv_head_lst;
        private CplFlowLayoutForPopup athFlowLayoutForPopup4;
        private CplModalPopup athModalPopup4;
        private GroupBox gb_mullion2;
        private Label lbl_stock;
        private Label lbl_gap;
        private Label lbl_depth;
        private Label lbl_width;
        /// <summary>
        /// The label and text box suffixes do not match the group names. gb_mullion2 uses
        /// unsuffixed lbl_stock/lbl_gap/lbl_depth/lbl_width, the transom group uses suffix 2, gb1
        /// uses 4 and gb2 uses 5.
        /// </summary>
        private cplTextBox tb_mullion_stock;
        private cplTextBox tb_mullion_gap;
        private cplTextBox tb_mullion_depth;
        private cplTextBox tb_mullion_width;
        private GroupBox gb_mullion;
        private CheckBox chk_mullion_equal;
        private ComboBox cb_mullion_type;
        private CplModalPopup athModalPopup8;
        private CplModalPopup athModalPopup7;
        private CplModalPopup athModalPopup5;
        /// <summary>
        /// The distance grids come in axis, dlo and dist variants, each with a second set suffixed
        /// 2. Every variant has a ContextMenuStrip named to match it.
        /// </summary>
        private CplDataGridView dgv_splice_lst;
        private CplDataGridView dgv_dist_lst_axis;
        private ContextMenuStrip context_axis;
        private ToolStripMenuItem context_axis_is_lock;
        private ToolStripMenuItem context_axis_dist_pick;
        private ToolStripMenuItem context_axis_axis_rem;
        private ToolStripMenuItem context_axis_unlock_all;
        private ContextMenuStrip context_dlo;
        private ToolStripMenuItem context_dlo_dist_pick;
        private ToolStripMenuItem context_dlo_axis_add;
        private ToolStripMenuItem context_dlo_equal_all;
        private ContextMenuStrip context_dist;
        private ToolStripMenuItem context_dist_dist_pick;
        private ToolStripMenuItem context_dist_axis_add;
        private ToolStripMenuItem context_dist_equal_all;
        private CplDataGridView dgv_dist_lst_dlo;
        private CplDataGridView dgv_dist_lst_dist;
        private ContextMenuStrip context_splice;
        private ToolStripMenuItem context_splice_rem;
        private ContextMenuStrip context_head;
        private ToolStripMenuItem context_head_rem;
        private ContextMenuStrip context_sill;
        private ToolStripMenuItem context_sill_rem;
        private CplDisplayImage displayImage1;
        private CplFlowLayoutForPopup athFlowLayoutForPopup5;
        private CplModalPopup athModalPopup9;
        private GroupBox gb_transom2;
        private Label lbl_stock2;
        private Label lbl_gap2;
        private Label lbl_depth2;
        private Label lbl_width2;
        private cplTextBox tb_transom_stock;
        private cplTextBox tb_transom_gap;
        private cplTextBox tb_transom_depth;
        private cplTextBox tb_transom_width;
        private GroupBox gb_transom;
        private CheckBox chk_transom_equal;
        private ComboBox cb_transom_type;
        private CplModalPopup athModalPopup10;
        private CplDataGridView dgv_dist_lst_dist2;
        private CplModalPopup athModalPopup11;
        private CplDataGridView dgv_dist_lst_dlo2;
        private CplModalPopup athModalPopup12;
        private CplDataGridView dgv_dist_lst_axis2;
        private ContextMenuStrip context_dist2;
        private ToolStripMenuItem context_dist2_dist_pick;
        private ToolStripMenuItem context_dist2_axis_add;
        private ToolStripMenuItem context_dist2_equal_all;
        private ContextMenuStrip context_dlo2;
        private ToolStripMenuItem context_dlo2_dist_pick;
        private ToolStripMenuItem context_dlo2_axis_add;
        private ToolStripMenuItem context_dlo2_equal_all;
        private ContextMenuStrip context_axis2;
        private ToolStripMenuItem context_axis2_is_lock;
        private ToolStripMenuItem context_axis2_dist_pick;
        private ToolStripMenuItem context_axis2_axis_rem;
        private ToolStripMenuItem context_axis2_unlock_all;
        /// <summary>
        /// The lock and unlock-all items for the dlo and dist menus, and for their 2 variants, are
        /// declared apart from the other items of those menus. Declaration order here does not set
        /// menu order; a ToolStrip shows items in the order of its Items collection.
        /// </summary>
        private ToolStripMenuItem context_dlo_is_lock;
        private ToolStripMenuItem context_dlo_unlock_all;
        private ToolStripMenuItem context_dist_is_lock;
        private ToolStripMenuItem context_dist_unlock_all;
        private ToolStripMenuItem context_dlo2_is_lock;
        private ToolStripMenuItem context_dlo2_unlock_all;
        private ToolStripMenuItem context_dist2_is_lock;
        private ToolStripMenuItem context_dist2_unlock_all;
        private GroupBox gb1;
        private CheckBox chk_is_differ;
        private Label lbl_stock4;
        private Label lbl_gap4;
        private Label lbl_depth4;
        private Label lbl_width4;
        private cplTextBox tb_stock4;
        private cplTextBox tb_gap4;
        private cplTextBox tb_depth4;
        private cplTextBox tb_width4;
        private GroupBox gb2;
        private CheckBox chk_is_differ2;
        private Label lbl_stock5;
        private Label lbl_gap5;
        private Label lbl_depth5;
        private Label lbl_width5;
        private cplTextBox tb_stock5;
        private cplTextBox tb_gap5;
        private cplTextBox tb_depth5;
        private cplTextBox tb_width5;
        private Label lbl_frame_label;
        private Label lbl_error;
        private CheckBox chk_main_equal;
        /// <summary>
        /// Six PictureBox fields pb1 to pb6 are declared in swapped pairs (2,1 then 4,3 then 6,5).
        /// Index them by name, not by position.
        /// </summary>
        private PictureBox pb2;
        private PictureBox pb1;
        private PictureBox pb4;
        private PictureBox pb3;
        private PictureBox pb6;
        private PictureBox pb5;
        private CheckBox chk_is_ssglazing;
        private CheckBox chk_is_profil_hide;
        /// <summary>
        /// Four numbered ssg checkboxes sit next to the single chk_is_ssglazing box.
        /// </summary>
        private CheckBox chk_is_ssg1;
        private CheckBox chk_is_ssg2;
        private CheckBox chk_is_ssg3;
        private CheckBox chk_is_ssg4;
        private GroupBox gb_infill;
        private CheckBox chk_is_infill;
        private Button btn_multiple;
        private Button btn_rem_group;
        private GroupBox gb_ssg;
        private Label lbl_cover;
        private cplTextBox tb_cover;
        private Label lbl_dx;
        private cplTextBox tb_dx;
        private CheckBox chk_is_symbol;
        private Label lbl_mullion;
        private CheckBox chk_is_extend;
        /// <summary>
        /// Each of the six dimension kinds also has a style ComboBox with a matching enabling
        /// checkbox (chk_is_style_*). This mirrors the chk_dim_* and tb_suff_* sets above.
        /// </summary>
        private ComboBox cb_style_axro;
        private ComboBox cb_style_frame;
        private CheckBox chk_is_style_axro;
        private CheckBox chk_is_style_frame;
        private ComboBox cb_style_ro;
        private ComboBox cb_style_dlo;
        private CheckBox chk_is_style_ro;
        private CheckBox chk_is_style_dlo;
        private ComboBox cb_style_width;
        private ComboBox cb_style_axis;
        private CheckBox chk_is_style_width;
        private CheckBox chk_is_style_axis;
        private Label lbl_style;
        private PictureBox pb_annosymbol;
        private Label lbl_heff;
        private Label lbl_dimtxt;
        private Label lbl_tag;
        private cplTextBox tb_tag;
        private ComboBox cb_infill_txt;
        private CplDataGridView dgv_types;
        private Button btn_preset_rem;
        private cplTextBox tb_suff_width;
        private cplTextBox tb_suff_axis;
        private Button btn_dim_prop;
        private PictureBox pb_splice;
        private Label lbl_splice_heff;
        private GroupBox gb_range;
        private RadioButton radio_elev;
        private RadioButton radio_infill;
        private CheckBox chk_is_extend_full;
        /// <summary>
        /// Both running flags start false. The explicit initializers give the same value a bool
        /// field gets by default, so removing them would not change the starting state.
        /// </summary>
        private bool m_dist_defaults_is_running = false;
        private bool m_dist_lst_is_running = false;
        /// <summary>
        /// Starts at -1, which is below any data row index (those begin at 0). A comparison against
        /// a real row therefore cannot match until a row is stored.
        /// </summary>
        private int m_curRow = -1;
        private bool m_chkState = false;
        /// <summary>
        /// Starts false, like m_chkState above it.
        /// </summary>
        private bool rowChanged = false;
        /// <summary>
        /// new Point() is (0,0), the same as Point.Empty and the default of a Point field, so the
        /// initializer does not change the starting coordinates.
        /// </summary>
        private Point clickedPoint = new Point();
        /// <summary>
        /// Starts as an empty string rather than null, so string members can be called on it before
        /// the first assignment without a null check.
        /// </summary>
        private string m_trigger = "";
        private CplTxtgenButton txtgen_btn;
        private Label lbl_infill_label;
        private CplDisplayImage dp_infill_img;
        /// <summary>
        /// Starts null. Code that reads it before it is assigned must handle the null case.
        /// </summary>
        private DataItem m_infill_gen = null;
        private Panel panel1;
        private Label build_txt;
        private Label lbl_folder;
        private CplNameLabel lbl_name;
        private Button frontPlusBtn;
        private CplTxtgenButton btn_ldr_panel_edit;
        /// <summary>
        /// The IContainer conventionally used by the Windows Forms designer to hold components
        /// disposed with the form. It starts null.
        /// </summary>
        private IContainer components = null;

        #endregion

        /// <summary>
        /// Runs the two steps in a fixed order: control creation first, then the initialized flag.
        /// </summary>
        public FrontDlg() {
            // Must run before anything touches the control fields declared above, since they are
            // all null until it assigns them.
            this.InitializeComponent();
            // Set only after InitializeComponent returns, so m_isInitialized is still false while
            // the controls are being created. If InitializeComponent throws, the flag is never
            // set.
            m_isInitialized = true;
        }
    }
}
