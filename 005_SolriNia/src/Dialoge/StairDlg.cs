/*
 * Sets up the stair dialog when it opens. After the base form is built, DlgInit reads a release
 * switch and the last mode from the "*STAIR*" configuration section. It then gives the dialog's
 * numeric, angle and text boxes their input rules, lays out the columns of five grids, and loads
 * defaults for the tab that matches the stored mode. One bravatecEditProp and one
 * BravatecColumnProp are reused and changed step by step, so each setEditFlags or InsertColumn
 * call gets whatever settings were last assigned before it. Every mode path runs
 * ath_stair_defaults0 first and a mode-specific defaults method second, then the preview zooms to
 * its extents.
 */
using Bravatec_Net;
using SolriNia.Basics;
using SolriNia.Helper;
using SolriNia.Controls;
using System.Windows.Forms;
using System.Drawing;

namespace SolriNia.Dialoge
{
    public partial class StairDlg : BravatecForm
    {
        Point m_clickedPoint = new Point();
        /// <summary>
        /// Starts at 1.0 and is handed by reference to Main.acad_unit_cv with METER and ACAD_UNIT
        /// in DlgInit, so afterwards it holds what that call makes of a single unit.
        /// </summary>
        double m_scale = 1.0;

        public StairDlg() : base()
        {
            // The designer controls must exist before the flag is raised, so m_isInitialized is
            // set only after InitializeComponent has returned.
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            // Starts as false, so unless Main.cfgGet writes a value, the spindle option and the
            // four girder and ladder checkboxes on the preset and beam pages stay disabled.
            bool release = false;
            Main.cfgGet("*STAIR*", "RELEASE", ref release);
            sym_spindle_radio.Enabled = release;
            preset_girder_chk_mp.Enabled = release;
            preset_ladder_chk_mp.Enabled = release;
            beam_girder_chk_mp.Enabled = release;
            beam_ladder_chk_mp.Enabled = release;

            // Like the Main.getMsg calls below, this pairs a message key with a default German
            // caption.
            setFormText("ATH_STAIR_132", "ATHENA-Treppe");

            m_helpTopic = "ath_stair";

            // The designation is assigned before setRscMAP, setTooltipMAP and setHelpMAP run, so
            // it is already in place for all three.
            m_bez = "STAIR";
            setRscMAP();
            setTooltipMAP();
            setHelpMAP();

            Main.acad_unit_cv(ref m_scale, lUnit.METER, lUnit.ACAD_UNIT);

            // This single property object serves every text box below; later groups overwrite only
            // the fields they set, and the rest carry over from the group before.
            bravatecEditProp prop = new bravatecEditProp();
            prop.baseUnits = lUnit.METER;
            prop.format = (lFormat)getFormat();
            prop.type = bravatecTextBox.type.kFloat;
            prop.prec = 1;
            // A leading zero has no octal meaning in C#, so 071 is the decimal value seventy-one,
            // 065 is sixty-five and 000 is zero.
            prop.flag = 071;

            // These five boxes get float input in meters with one decimal, displayed in the format
            // returned by getFormat.
            height_tb.setEditFlags(prop);
            len_tb.setEditFlags(prop);
            width_tb.setEditFlags(prop);
            wl_d_tb.setEditFlags(prop);
            wl_r_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kFloat;
            prop.prec = 1;
            prop.flag = 071;
            val_tb.setEditFlags(prop);
            val_min_tb.setEditFlags(prop);
            val_max_tb.setEditFlags(prop);
            a_tb.setEditFlags(prop);
            a_min_step_tb.setEditFlags(prop);
            a_max_tb.setEditFlags(prop);
            a_fix_tb.setEditFlags(prop);
            // u_tb is the one box in this group that gets flag 69; the next line restores 071 for
            // the thickness and s_ boxes after it.
            prop.flag = 69;
            u_tb.setEditFlags(prop);
            prop.flag = 071;
            a_thick_tb.setEditFlags(prop);
            s_tb.setEditFlags(prop);
            s_min_tb.setEditFlags(prop);
            s_max_tb.setEditFlags(prop);
            s_thick_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kFloat;
            prop.prec = 1;
            prop.flag = 071;
            stairwell_distort_tb.setEditFlags(prop);
            a_min_distort_tb.setEditFlags(prop);

            // The type, precision and flag are restated at the head of each group, so a group does
            // not depend on what the previous group left in prop.
            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 69;
            rc_tb.setEditFlags(prop);
            a_min_spiral_tb.setEditFlags(prop);

            // Only type and flag are set here, so the angle box keeps precision 1 from the group
            // above.
            prop.type = bravatecTextBox.type.kAngle; prop.flag = 071;
            ang_tb.setEditFlags(prop);

            // Platform, f_ and p_ boxes all share flag 69; the first and second sets of six boxes
            // are configured identically.
            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 69;
            stairwell_platform_tb.setEditFlags(prop);
            f_thick_tb.setEditFlags(prop);
            f_dx_tb.setEditFlags(prop);
            f_floor_tb.setEditFlags(prop);
            f_ceil_tb.setEditFlags(prop);
            f_wall_tb.setEditFlags(prop);
            p_thick_tb.setEditFlags(prop);
            p_dx_tb.setEditFlags(prop);
            p_floor_tb.setEditFlags(prop);
            p_ceil_tb.setEditFlags(prop);
            p_wall_tb.setEditFlags(prop);

            // Within a group, the flag switches between 071 and 69 (or 65) per box, while type and
            // precision stay the same.
            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 071;
            width_string_tb.setEditFlags(prop);
            prop.flag = 69;
            dist_string_tb.setEditFlags(prop);
            top_string_tb.setEditFlags(prop);
            bot_string_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 69;
            dist_left_tb.setEditFlags(prop);
            dist_right_tb.setEditFlags(prop);
            prop.flag = 071;
            width_girder_tb.setEditFlags(prop);
            bot_girder_tb.setEditFlags(prop);
            height_girder_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 071;
            width_ladder_tb.setEditFlags(prop);
            prop.flag = 69;
            dist_ladder_tb.setEditFlags(prop);
            prop.flag = 071;
            height_ladder_tb.setEditFlags(prop);
            // off_ladder_tb alone in the ladder group gets 065, which is decimal 65.
            prop.flag = 065;
            off_ladder_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 071;
            hr_height_tb.setEditFlags(prop);
            rail_d_tb.setEditFlags(prop);
            prop.flag = 065;
            hrd_wall_tb.setEditFlags(prop);
            hrd_free_tb.setEditFlags(prop);

            // The direction box is an angle, but the height box after it switches back to float
            // while keeping precision 1 and flag 071.
            prop.type = bravatecTextBox.type.kAngle; prop.prec = 1; prop.flag = 071;
            dir_tb.setEditFlags(prop);
            prop.type = bravatecTextBox.type.kFloat;
            height2_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kAngle; prop.prec = 1; prop.flag = 071;
            dir2_tb.setEditFlags(prop);
            prop.type = bravatecTextBox.type.kFloat;
            radius_tb.setEditFlags(prop);
            spd_step_tb.setEditFlags(prop);
            height3_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kAngle; prop.prec = 1; prop.flag = 071;
            dir3_tb.setEditFlags(prop);
            prop.type = bravatecTextBox.type.kFloat;
            width3_tb.setEditFlags(prop);
            rc2_tb.setEditFlags(prop);
            height4_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 071;
            len2_tb.setEditFlags(prop);
            width2_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 071;
            depth_tb.setEditFlags(prop);
            dist_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kAngle; prop.prec = 1; prop.flag = 071;
            landing_angle_tb.setEditFlags(prop);
            landing_dir_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kAngle; prop.prec = 1; prop.flag = 071;
            landing_angle2_tb.setEditFlags(prop);
            landing_dir2_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kAngle; prop.prec = 1; prop.flag = 071;
            dir4_tb.setEditFlags(prop);
            prop.type = bravatecTextBox.type.kFloat;
            width4_tb.setEditFlags(prop);
            depth4_tb.setEditFlags(prop);
            // From thick_tb through wall_tb the flag is 69; stairwell_tb returns to 071 below.
            prop.flag = 69;
            thick_tb.setEditFlags(prop);
            dx_depart_tb.setEditFlags(prop);
            dx_arrive_tb.setEditFlags(prop);
            floor_tb.setEditFlags(prop);
            ceil_tb.setEditFlags(prop);
            wall_tb.setEditFlags(prop);
            prop.flag = 071;
            stairwell_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 071;
            radial_tb.setEditFlags(prop);

            // The incision boxes switch to angle input but keep precision 1 and flag 071 from the
            // radial group.
            prop.type = bravatecTextBox.type.kAngle;
            incision_start_tb.setEditFlags(prop);
            incision_end_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 071;
            c_top_tb.setEditFlags(prop);
            c_bot_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 69;
            b_left_tb.setEditFlags(prop);
            b_right_tb.setEditFlags(prop);
            prop.flag = 071;
            b_bot_tb.setEditFlags(prop);

            prop.type = bravatecTextBox.type.kFloat; prop.prec = 1; prop.flag = 065;
            off_tb.setEditFlags(prop);

            // Text boxes become string input with flag zero; precision is not reset and stays at 1
            // from the previous group.
            prop.type = bravatecTextBox.type.kString; prop.flag = 000;
            stair_label_tb.setEditFlags(prop);
            stair_order_tb.setEditFlags(prop);

            #region Landungen
            // The grid is cleared before any columns are added, and columns then appear left to
            // right in the order of the InsertColumn calls.
            c_lst_dgv.Clear();

            // Like prop, col1 is reused for every grid; alignment and type only change where they
            // are assigned, so consecutive columns without assignments inherit both.
            BravatecColumnProp col1 = new BravatecColumnProp();
            col1.baseUnits = lUnit.METER;
            col1.format = (lFormat)getFormat();

            col1.type = BravatecDataGridView.DataType.kInt;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleLeft;
            c_lst_dgv.InsertColumn(Main.getMsg("ATH_CS_STAIR_047", "Nr."), 30,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            col1.type = BravatecDataGridView.DataType.kString;
            // The type column takes an object array starting with
            // DataGridViewAutoSizeColumnMode.Fill instead of a plain width, so it fills the
            // remaining space.
            c_lst_dgv.InsertColumn(Main.getMsg("ATH_CS_STAIR_030", "Typ"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 60, 40 },
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            col1.type = BravatecDataGridView.DataType.kAngle;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleRight;
            c_lst_dgv.InsertColumn(Main.getMsg("ATH_STAIR_137", "Winkel"), 60,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            col1.type = BravatecDataGridView.DataType.kString;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleCenter;
            c_lst_dgv.InsertColumn(Main.getMsg("ATH_CS_STAIR_048", "L/R"), 40,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            col1.type = BravatecDataGridView.DataType.kFloat;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleRight;
            c_lst_dgv.InsertColumn(Main.getMsg("ATH_STAIR_007", "Höhendifferenz"), 80,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            // Absolute height reuses the float type and right alignment set for the height
            // difference column.
            c_lst_dgv.InsertColumn(Main.getMsg("ATH_CS_STAIR_032", "Höhe absolut"), 80,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            col1.type = BravatecDataGridView.DataType.kString;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleCenter;
            c_lst_dgv.InsertColumn(Main.getMsg("ATH_STAIR_141", "Antritt"), 60,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            // The exit column inherits string type and centered alignment from the entry column.
            c_lst_dgv.InsertColumn(Main.getMsg("ATH_STAIR_142", "Austritt"), 60,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            // The segment grid gets five columns: number, width, length, I/A and L/R, all but the
            // number column using Fill sizing.
            segm_lst_dgv.Clear();


            col1.type = BravatecDataGridView.DataType.kInt;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleLeft;
            segm_lst_dgv.InsertColumn(Main.getMsg("ATH_CS_STAIR_047", "Nr."), 30,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            col1.type = BravatecDataGridView.DataType.kFloat;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleRight;
            segm_lst_dgv.InsertColumn(Main.getMsg("ATH_STAIR_138", "Breite"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 100, 60 },
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            segm_lst_dgv.InsertColumn(Main.getMsg("ATH_STAIR_155", "Länge"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 100, 60 },
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            col1.type = BravatecDataGridView.DataType.kString;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleCenter;
            segm_lst_dgv.InsertColumn(Main.getMsg("ATH_CS_STAIR_049", "I/A"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 80, 40 },
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            // Type and alignment are restated here although they already match the I/A column.
            col1.type = BravatecDataGridView.DataType.kString;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleCenter;
            segm_lst_dgv.InsertColumn(Main.getMsg("ATH_CS_STAIR_048", "L/R"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 80, 40 },
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            // The landing grid holds number, width, depth and height; the last three share float
            // type and right alignment.
            landing_lst_dgv.Clear();

            col1.type = BravatecDataGridView.DataType.kInt;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleLeft;
            landing_lst_dgv.InsertColumn(Main.getMsg("ATH_CS_STAIR_047", "Nr."), 30,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);


            col1.type = BravatecDataGridView.DataType.kFloat;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleRight;
            landing_lst_dgv.InsertColumn(Main.getMsg("ATH_STAIR_138", "Breite"), 80,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            landing_lst_dgv.InsertColumn(Main.getMsg("ATH_STAIR_159", "Tiefe"), 80,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            landing_lst_dgv.InsertColumn(Main.getMsg("ATH_STAIR_207", "Höhe"), 80,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);


            // The second and third landing grids are built side by side with identical calls, so
            // their columns match one for one: number, start angle, angle and height.
            landing_lst2_dgv.Clear();
            landing_lst3_dgv.Clear();

            col1.type = BravatecDataGridView.DataType.kInt;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleLeft;
            landing_lst2_dgv.InsertColumn(Main.getMsg("ATH_CS_STAIR_047", "Nr."), 30,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            landing_lst3_dgv.InsertColumn(Main.getMsg("ATH_CS_STAIR_047", "Nr."), 30,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);


            // Both start and angle columns use angle type with right alignment; only the height
            // column switches to float below.
            col1.type = BravatecDataGridView.DataType.kAngle;
            col1.align = BravatecColumnProp.ColumnAlign.A_MiddleRight;
            landing_lst2_dgv.InsertColumn(Main.getMsg("ATH_STAIR_144", "Start bei"), 80,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            landing_lst3_dgv.InsertColumn(Main.getMsg("ATH_STAIR_144", "Start bei"), 80,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);


            landing_lst2_dgv.InsertColumn(Main.getMsg("ATH_STAIR_137", "Winkel"), 80,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            landing_lst3_dgv.InsertColumn(Main.getMsg("ATH_STAIR_137", "Winkel"), 80,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);


            col1.type = BravatecDataGridView.DataType.kFloat;
            landing_lst2_dgv.InsertColumn(Main.getMsg("ATH_STAIR_207", "Höhe"), 80,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);

            landing_lst3_dgv.InsertColumn(Main.getMsg("ATH_STAIR_207", "Höhe"), 80,
                BravatecDataGridView.ColumnType.kTextbox, null, col1);
            #endregion

            #region Mode
            // Starts empty, so a mode that is not written to the configuration falls through to
            // the final else branch.
            string mode = "";
            Main.cfgGet("*STAIR*", "MODE", ref mode);
            // Seven modes are recognized; each selects its tab, then runs the shared defaults
            // before the mode-specific ones, and that order is kept in every branch.
            if (mode == "PRESET")
            {
                TabCtrl.SelectedTab = preset_tab;
                ath_stair_defaults0();
                ath_stair_preset_defaults();
            }
            else if (mode == "COURSE")
            {
                TabCtrl.SelectedTab = course_tab;
                ath_stair_defaults0();
                ath_stair_main_defaults0();
            }
            else if (mode == "DISTORT")
            {
                TabCtrl.SelectedTab = distort_tab;
                ath_stair_defaults0();
                ath_stair_distort_defaults();
            }
            else if (mode == "STEP")
            {
                TabCtrl.SelectedTab = step_tab;
                ath_stair_defaults0();
                ath_stair_step_defaults();
            }
            else if (mode == "BEAM")
            {
                TabCtrl.SelectedTab = beam_tab;
                ath_stair_defaults0();
                ath_stair_beam_defaults();
            }
            else if (mode == "OUTPUT")
            {
                TabCtrl.SelectedTab = output_tab;
                ath_stair_defaults0();
                ath_stair_output_defaults();
            }
            else if (mode == "ADMIN")
            {
                TabCtrl.SelectedTab = admin_tab;
                ath_stair_defaults0();
                ath_stair_admin_defaults();
            }
            else
            {
                // For an empty or unknown mode, "COURSE" is written back to the configuration and
                // the course defaults are loaded, while TabCtrl.SelectedTab is not set in this
                // branch.
                Main.cfgSet("*STAIR*", "MODE", "COURSE");
                ath_stair_defaults0();
                ath_stair_main_defaults0();
            }
            #endregion


            // Runs after every mode branch, so the preview is fitted only once the defaults for
            // the chosen mode have been loaded.
            img_dp.zoomExtents();
        }
    }
}
