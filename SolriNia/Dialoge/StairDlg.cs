/*
 * Builds the stair dialog's controls at startup. A release setting from the configuration decides
 * whether five spindle, preset and beam controls are enabled. Every numeric and text box then gets
 * its input type, precision and flag value, and the five list grids get their columns. DlgInit
 * then reads the stored MODE setting, selects the matching tab, and loads a shared default set
 * followed by the defaults for that mode. An unknown mode is written back as COURSE. The drawing
 * preview is zoomed to its extents last, after all defaults routines have run.
 */
namespace SolriNia.Dialoge
{
    using SolriNia.Basics;
    using SolriNia.Controls;
    using Cpl_Net;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Row index state of the dialog. It starts at the first row, 0, and DlgInit does not
        /// change it.
        /// </summary>
        private int m_curRow = 0;
        /// <summary>
        /// A Point is a struct, so without an initializer this starts at (0, 0).
        /// </summary>
        private Point m_clickedPoint;
        private bool rowChanged = false;
        /// <summary>
        /// Scale factor that starts at 1.0. DlgInit passes it by reference to acad_unit_cv, so
        /// after that call it holds whatever the conversion wrote into it, or still 1.0 if nothing
        /// was written.
        /// </summary>
        private double m_scale = 1.0;
        private IContainer components = null;

        public StairDlg()
        {
            this.InitializeComponent();
            // The initialized flag is set only after InitializeComponent has created the controls,
            // so it is still false while that setup code runs.
            this.m_isInitialized = true;
        }

        /// <summary>
        /// Reads the configuration, sets up edit boxes and grid columns, and then calls the
        /// ath_stair_..._defaults routines. The order matters in two places: edit flags and grid
        /// columns are set before any defaults routine is called, and zoomExtents comes after all
        /// of them.
        /// </summary>
        public override void DlgInit()
        {
            bool flag = false;
            Cpl_Net.lUnit baseUnits;
            Cpl_Net.lUnit toUnits;
            cplEditProp data;
            object[] vals = new object[2];
            vals[0] = "*STAIR*";
            vals[1] = "RELEASE";
            // Reads the RELEASE entry of the *STAIR* section into flag by reference. Because flag
            // was set to false first, the five controls below end up disabled if the call stores
            // nothing.
            Cpl_Net.Main.cfgGet(vals, ref flag);
            this.sym_spindle_radio.Enabled = flag;
            this.preset_girder_chk_mp.Enabled = flag;
            this.preset_ladder_chk_mp.Enabled = flag;
            this.beam_girder_chk_mp.Enabled = flag;
            this.beam_ladder_chk_mp.Enabled = flag;
            // The title is requested by a message key plus a German text. Every grid header
            // further down uses the same key-and-text pattern through getMsg.
            this.setFormText("ATH_STAIR_132", "ATHENA-Treppe");
            this.m_helpTopic = "ath_stair";
            this.m_bez = "STAIR";
            this.setRscMAP();
            this.setTooltipMAP();
            this.setHelpMAP();
            baseUnits = Cpl_Net.lUnit.kMillimeter;
            toUnits = Cpl_Net.lUnit.kUnknown;
            // Converts from kMillimeter to kUnknown. m_scale goes in as 1.0 and is updated in
            // place through the ref parameter.
            Cpl_Net.Main.acad_unit_cv(ref this.m_scale, baseUnits, toUnits);
            // One cplEditProp instance is reused for every text box below. Any field not
            // reassigned before a call keeps its earlier value, so moving a setEditFlags call to
            // another spot can change the type, precision or flag that box is given. For example,
            // baseUnits and format are set only here and carry through to every later box,
            // including the angle and string ones.
            data = new cplEditProp();
            data.baseUnits = Cpl_Net.lUnit.kMillimeter;
            data.format = (Cpl_Net.lFormat) this.getFormat();
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            // The flag values 0x47, 0x45 and 0x41 alternate through the list below. Each box takes
            // the value set most recently before its call. Here 0x47 applies to the five main
            // dimension boxes, height_tb through wl_r_tb.
            data.flag = 0x47;
            this.height_tb.setEditFlags(data);
            this.len_tb.setEditFlags(data);
            this.width_tb.setEditFlags(data);
            this.wl_d_tb.setEditFlags(data);
            this.wl_r_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x47;
            this.val_tb.setEditFlags(data);
            this.val_min_tb.setEditFlags(data);
            this.val_max_tb.setEditFlags(data);
            this.a_tb.setEditFlags(data);
            this.a_min_step_tb.setEditFlags(data);
            this.a_max_tb.setEditFlags(data);
            this.a_fix_tb.setEditFlags(data);
            // 69 is 0x45 written in decimal, so u_tb gets the same flag value as rc_tb and the f_
            // and p_ boxes. The flag returns to 0x47 right after, for a_thick_tb and the s_ boxes.
            data.flag = 69;
            this.u_tb.setEditFlags(data);
            data.flag = 0x47;
            this.a_thick_tb.setEditFlags(data);
            this.s_tb.setEditFlags(data);
            this.s_min_tb.setEditFlags(data);
            this.s_max_tb.setEditFlags(data);
            this.s_thick_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x47;
            this.stairwell_distort_tb.setEditFlags(data);
            this.a_min_distort_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x45;
            this.rc_tb.setEditFlags(data);
            this.a_min_spiral_tb.setEditFlags(data);
            // Switching to kAngle leaves prec at 1 and the format from the top, so ang_tb differs
            // from the float boxes around it only by its type.
            data.type = cplTextBox.type.kAngle;
            data.flag = 0x47;
            this.ang_tb.setEditFlags(data);
            // The type must be set back to kFloat here. Without this line, stairwell_platform_tb
            // and all the f_ and p_ boxes would inherit kAngle from ang_tb.
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x45;
            this.stairwell_platform_tb.setEditFlags(data);
            this.f_thick_tb.setEditFlags(data);
            this.f_dx_tb.setEditFlags(data);
            this.f_floor_tb.setEditFlags(data);
            this.f_ceil_tb.setEditFlags(data);
            this.f_wall_tb.setEditFlags(data);
            this.p_thick_tb.setEditFlags(data);
            this.p_dx_tb.setEditFlags(data);
            this.p_floor_tb.setEditFlags(data);
            this.p_ceil_tb.setEditFlags(data);
            this.p_wall_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x47;
            this.width_string_tb.setEditFlags(data);
            data.flag = 0x45;
            this.dist_string_tb.setEditFlags(data);
            this.top_string_tb.setEditFlags(data);
            this.bot_string_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x45;
            this.dist_left_tb.setEditFlags(data);
            this.dist_right_tb.setEditFlags(data);
            data.flag = 0x47;
            this.width_girder_tb.setEditFlags(data);
            this.bot_girder_tb.setEditFlags(data);
            this.height_girder_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x47;
            this.width_ladder_tb.setEditFlags(data);
            data.flag = 0x45;
            this.dist_ladder_tb.setEditFlags(data);
            data.flag = 0x47;
            this.height_ladder_tb.setEditFlags(data);
            // 0x41 is used only for off_ladder_tb here, and later for hrd_wall_tb, hrd_free_tb and
            // off_tb.
            data.flag = 0x41;
            this.off_ladder_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x47;
            this.hr_height_tb.setEditFlags(data);
            this.rail_d_tb.setEditFlags(data);
            data.flag = 0x41;
            this.hrd_wall_tb.setEditFlags(data);
            this.hrd_free_tb.setEditFlags(data);
            data.type = cplTextBox.type.kAngle;
            data.prec = 1;
            data.flag = 0x47;
            this.dir_tb.setEditFlags(data);
            // Only the type flips back to kFloat, so height2_tb keeps prec 1 and flag 0x47 from
            // the angle setup just above. The same pattern repeats for dir2_tb and dir3_tb and the
            // float boxes after each.
            data.type = cplTextBox.type.kFloat;
            this.height2_tb.setEditFlags(data);
            data.type = cplTextBox.type.kAngle;
            data.prec = 1;
            data.flag = 0x47;
            this.dir2_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            this.radius_tb.setEditFlags(data);
            this.spd_step_tb.setEditFlags(data);
            this.height3_tb.setEditFlags(data);
            data.type = cplTextBox.type.kAngle;
            data.prec = 1;
            data.flag = 0x47;
            this.dir3_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            this.width3_tb.setEditFlags(data);
            this.rc2_tb.setEditFlags(data);
            this.height4_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x47;
            this.len2_tb.setEditFlags(data);
            this.width2_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x47;
            this.depth_tb.setEditFlags(data);
            this.dist_tb.setEditFlags(data);
            data.type = cplTextBox.type.kAngle;
            data.prec = 1;
            data.flag = 0x47;
            this.landing_angle_tb.setEditFlags(data);
            this.landing_dir_tb.setEditFlags(data);
            data.type = cplTextBox.type.kAngle;
            data.prec = 1;
            data.flag = 0x47;
            this.landing_angle2_tb.setEditFlags(data);
            this.landing_dir2_tb.setEditFlags(data);
            data.type = cplTextBox.type.kAngle;
            data.prec = 1;
            data.flag = 0x47;
            this.dir4_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            this.width4_tb.setEditFlags(data);
            this.depth4_tb.setEditFlags(data);
            // From thick_tb to wall_tb the flag is 0x45 with type kFloat. stairwell_tb alone then
            // returns to 0x47.
            data.flag = 0x45;
            this.thick_tb.setEditFlags(data);
            this.dx_depart_tb.setEditFlags(data);
            this.dx_arrive_tb.setEditFlags(data);
            this.floor_tb.setEditFlags(data);
            this.ceil_tb.setEditFlags(data);
            this.wall_tb.setEditFlags(data);
            data.flag = 0x47;
            this.stairwell_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x47;
            this.radial_tb.setEditFlags(data);
            data.type = cplTextBox.type.kAngle;
            // The two incision boxes become angle boxes but keep prec 1 and flag 0x47 from
            // radial_tb.
            this.incision_start_tb.setEditFlags(data);
            this.incision_end_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x47;
            this.c_top_tb.setEditFlags(data);
            this.c_bot_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x45;
            this.b_left_tb.setEditFlags(data);
            this.b_right_tb.setEditFlags(data);
            data.flag = 0x47;
            this.b_bot_tb.setEditFlags(data);
            data.type = cplTextBox.type.kFloat;
            data.prec = 1;
            data.flag = 0x41;
            this.off_tb.setEditFlags(data);
            // The label and order boxes take free text: kString with flag 0. prec and format are
            // not reset, so they still hold the last values set above.
            data.type = cplTextBox.type.kString;
            data.flag = 0;
            this.stair_label_tb.setEditFlags(data);
            this.stair_order_tb.setEditFlags(data);
            // Each grid is cleared first and then receives its columns one call at a time.
            // c_lst_dgv gets eight: Nr., Typ, Winkel, L/R, Höhendifferenz, Höhe absolut, Antritt
            // and Austritt.
            this.c_lst_dgv.Clear();
            // One CplColumnProp is reused for all five grids, in the same way as data above. Only
            // type and align change between InsertColumn calls, while baseUnits and format stay at
            // millimetres and the getFormat value.
            CplColumnProp property = new CplColumnProp {
                baseUnits = Cpl_Net.lUnit.kMillimeter,
                format = (Cpl_Net.lFormat) this.getFormat(),
                type = CplDataGridView.DataType.kInt,
                align = CplColumnProp.ColumnAlign.A_MiddleLeft
            };
            this.c_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_CS_STAIR_047", "Nr."), 30, CplDataGridView.ColumnType.kTextbox, null, property);
            property.type = CplDataGridView.DataType.kString;
            CplDataGridView local2 = this.c_lst_dgv;
            // Instead of a fixed width, this overload gets an array starting with
            // DataGridViewAutoSizeColumnMode.Fill followed by two numbers. This makes Typ the only
            // fill-mode column in c_lst_dgv.
            object[] parameters = new object[] { DataGridViewAutoSizeColumnMode.Fill, 60, 40 };
            local2.InsertColumn(Cpl_Net.Main.getMsg("ATH_CS_STAIR_030", "Typ"), parameters, CplDataGridView.ColumnType.kTextbox, null, property);
            property.type = CplDataGridView.DataType.kAngle;
            // Alignment follows the data type: angles and numbers are right-aligned, short codes
            // such as L/R, Antritt and Austritt are centred, and the number column is
            // left-aligned.
            property.align = CplColumnProp.ColumnAlign.A_MiddleRight;
            this.c_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_137", "Winkel"), 60, CplDataGridView.ColumnType.kTextbox, null, property);
            property.type = CplDataGridView.DataType.kString;
            property.align = CplColumnProp.ColumnAlign.A_MiddleCenter;
            this.c_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_CS_STAIR_048", "L/R"), 40, CplDataGridView.ColumnType.kTextbox, null, property);
            property.type = CplDataGridView.DataType.kFloat;
            property.align = CplColumnProp.ColumnAlign.A_MiddleRight;
            this.c_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_007", "Höhendifferenz"), 80, CplDataGridView.ColumnType.kTextbox, null, property);
            this.c_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_CS_STAIR_032", "Höhe absolut"), 80, CplDataGridView.ColumnType.kTextbox, null, property);
            property.type = CplDataGridView.DataType.kString;
            property.align = CplColumnProp.ColumnAlign.A_MiddleCenter;
            this.c_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_141", "Antritt"), 60, CplDataGridView.ColumnType.kTextbox, null, property);
            this.c_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_142", "Austritt"), 60, CplDataGridView.ColumnType.kTextbox, null, property);
            // segm_lst_dgv gets a fixed number column and four fill-mode columns: Breite and Länge
            // as floats, then the I/A and L/R text codes.
            this.segm_lst_dgv.Clear();
            property.type = CplDataGridView.DataType.kInt;
            property.align = CplColumnProp.ColumnAlign.A_MiddleLeft;
            this.segm_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_CS_STAIR_047", "Nr."), 30, CplDataGridView.ColumnType.kTextbox, null, property);
            property.type = CplDataGridView.DataType.kFloat;
            property.align = CplColumnProp.ColumnAlign.A_MiddleRight;
            CplDataGridView view2 = this.segm_lst_dgv;
            object[] objArray2 = new object[] { DataGridViewAutoSizeColumnMode.Fill, 100, 60 };
            view2.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_138", "Breite"), objArray2, CplDataGridView.ColumnType.kTextbox, null, property);
            CplDataGridView view3 = this.segm_lst_dgv;
            object[] objArray3 = new object[] { DataGridViewAutoSizeColumnMode.Fill, 100, 60 };
            view3.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_155", "Länge"), objArray3, CplDataGridView.ColumnType.kTextbox, null, property);
            property.type = CplDataGridView.DataType.kString;
            property.align = CplColumnProp.ColumnAlign.A_MiddleCenter;
            CplDataGridView view4 = this.segm_lst_dgv;
            object[] objArray4 = new object[] { DataGridViewAutoSizeColumnMode.Fill, 80, 40 };
            view4.InsertColumn(Cpl_Net.Main.getMsg("ATH_CS_STAIR_049", "I/A"), objArray4, CplDataGridView.ColumnType.kTextbox, null, property);
            CplDataGridView view5 = this.segm_lst_dgv;
            object[] objArray5 = new object[] { DataGridViewAutoSizeColumnMode.Fill, 80, 40 };
            view5.InsertColumn(Cpl_Net.Main.getMsg("ATH_CS_STAIR_048", "L/R"), objArray5, CplDataGridView.ColumnType.kTextbox, null, property);
            // landing_lst_dgv has four fixed-width columns: the number, then Breite, Tiefe and
            // Höhe, all sharing the kFloat, right-aligned settings.
            this.landing_lst_dgv.Clear();
            property.type = CplDataGridView.DataType.kInt;
            property.align = CplColumnProp.ColumnAlign.A_MiddleLeft;
            this.landing_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_CS_STAIR_047", "Nr."), 30, CplDataGridView.ColumnType.kTextbox, null, property);
            property.type = CplDataGridView.DataType.kFloat;
            property.align = CplColumnProp.ColumnAlign.A_MiddleRight;
            this.landing_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_138", "Breite"), 80, CplDataGridView.ColumnType.kTextbox, null, property);
            this.landing_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_159", "Tiefe"), 80, CplDataGridView.ColumnType.kTextbox, null, property);
            this.landing_lst_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_207", "Höhe"), 80, CplDataGridView.ColumnType.kTextbox, null, property);
            // landing_lst2_dgv and landing_lst3_dgv are built in lockstep with identical columns:
            // Nr., then Start bei and Winkel as angles, then Höhe as a float. Keeping each pair of
            // calls together keeps the two layouts the same.
            this.landing_lst2_dgv.Clear();
            this.landing_lst3_dgv.Clear();
            property.type = CplDataGridView.DataType.kInt;
            property.align = CplColumnProp.ColumnAlign.A_MiddleLeft;
            this.landing_lst2_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_CS_STAIR_047", "Nr."), 30, CplDataGridView.ColumnType.kTextbox, null, property);
            this.landing_lst3_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_CS_STAIR_047", "Nr."), 30, CplDataGridView.ColumnType.kTextbox, null, property);
            property.type = CplDataGridView.DataType.kAngle;
            property.align = CplColumnProp.ColumnAlign.A_MiddleRight;
            this.landing_lst2_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_144", "Start bei"), 80, CplDataGridView.ColumnType.kTextbox, null, property);
            this.landing_lst3_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_144", "Start bei"), 80, CplDataGridView.ColumnType.kTextbox, null, property);
            this.landing_lst2_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_137", "Winkel"), 80, CplDataGridView.ColumnType.kTextbox, null, property);
            this.landing_lst3_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_137", "Winkel"), 80, CplDataGridView.ColumnType.kTextbox, null, property);
            property.type = CplDataGridView.DataType.kFloat;
            this.landing_lst2_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_207", "Höhe"), 80, CplDataGridView.ColumnType.kTextbox, null, property);
            this.landing_lst3_dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_STAIR_207", "Höhe"), 80, CplDataGridView.ColumnType.kTextbox, null, property);
            // This second configuration read, MODE in *STAIR*, picks the start tab. The
            // comparisons below use C# string equality, which is exact and case-sensitive.
            string str = "";
            object[] objArray1 = new object[2];
            objArray1[0] = "*STAIR*";
            objArray1[1] = "MODE";
            Cpl_Net.Main.cfgGet(objArray1, ref str);
            // Trace: a MODE of "PRESET" selects preset_tab, then calls ath_stair_defaults0 and
            // ath_stair_preset_defaults in that order. Every recognised branch calls
            // ath_stair_defaults0 before its own defaults routine.
            if (str == "PRESET")
            {
                this.TabCtrl.SelectedTab = this.preset_tab;
                this.ath_stair_defaults0();
                this.ath_stair_preset_defaults();
            }
            else if (str == "COURSE")
            {
                this.TabCtrl.SelectedTab = this.course_tab;
                this.ath_stair_defaults0();
                this.ath_stair_main_defaults0();
            }
            else if (str == "DISTORT")
            {
                this.TabCtrl.SelectedTab = this.distort_tab;
                this.ath_stair_defaults0();
                this.ath_stair_distort_defaults();
            }
            else if (str == "STEP")
            {
                this.TabCtrl.SelectedTab = this.step_tab;
                this.ath_stair_defaults0();
                this.ath_stair_step_defaults();
            }
            else if (str == "BEAM")
            {
                this.TabCtrl.SelectedTab = this.beam_tab;
                this.ath_stair_defaults0();
                this.ath_stair_beam_defaults();
            }
            else if (str == "OUTPUT")
            {
                this.TabCtrl.SelectedTab = this.output_tab;
                this.ath_stair_defaults0();
                this.ath_stair_output_defaults();
            }
            else if (str == "ADMIN")
            {
                this.TabCtrl.SelectedTab = this.admin_tab;
                this.ath_stair_defaults0();
                this.ath_stair_admin_defaults();
            }
            else
            {
                // Any other value, for example "course" in lower case, is overwritten in the
                // configuration with COURSE, and the course defaults are loaded. No tab is
                // selected in this branch, so TabCtrl keeps whatever tab it already shows.
                object[] objArray6 = new object[2];
                objArray6[0] = "*STAIR*";
                objArray6[1] = "MODE";
                Cpl_Net.Main.cfgSet(objArray6, "COURSE");
                this.ath_stair_defaults0();
                this.ath_stair_main_defaults0();
            }
            // Runs after every branch, once the defaults routines have returned.
            this.img_dp.zoomExtents();
        }
    }
}
