/*
 * Loads one stair course from the edited "STAIR" object into the dialog's spiral-course controls,
 * and applies platform edits back to that course. Both methods follow the same steps. They open
 * the object's data list read-write and take the active course from the "*STAIR*"/"ACT" config,
 * using 0 if that number is not among the "C" keys. They read under the "C", ci path and close the
 * pointer at the end. The spiral method reads stored and calculated values, fills the controls and
 * writes the checked course number back to config. The platform method dispatches on a key, writes
 * the change and mostly refreshes through ath_stair_main_platform_defaults, returning early while
 * m_defaults_is_running is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class StairDlg : CplForm
    {
        /// <summary>The half turn, as the angle ranges of the platform types name it.</summary>
        private const double c_M_PI = Math.PI;

        /// <summary>
        /// Reads the active course and its calculated data, derives the walk length and step
        /// proportion, then fills labels, text boxes, radio buttons, landing controls, preview
        /// image and popup page from them.
        /// </summary>
        private void ath_stair_main_spiral_defaults()
        {
            // The flag makes ath_stair_main_platform_action return at once, so control values set
            // below are not taken as user edits.
            m_defaults_is_running = true;

            Ename hdl = new Ename();
            DtaFilePointer dp = new DtaFilePointer();
            // The pointer is opened only when Main.editObj returns true; otherwise the
            // default-constructed pointer is used as it is.
            if (Main.editObj(ref hdl, "STAIR")) { dp = DtaFilePointer.open(DtaType.kLIST, DtaFilePointer.kReadWrite, hdl, null); }

            // stairs are indexed from 1
            object[] stair_cs = new object[] { };
            // The course keys are sorted before the configured active course is checked against
            // them.
            if (dp.dir("C", ref stair_cs)) Array.Sort(stair_cs);

            int ci = 0; Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref ci);
            // A configured course that is not among the keys falls back to 0, e.g. ACT 3 with keys
            // {1, 2} gives ci = 0.
            ci = CplArray.Contains(stair_cs, ci) ? ci : 0;

            // stairs segmentations are indexed from 0!
            object[] s_cs = new object[] { };
            // Segment keys are listed and sorted, but the segment reads below all use segment 0
            // through s_ci.
            if (dp != null) { dp.dir(new object[] { "C", ci, "SEGM" }, ref s_cs); if (s_cs.Length > 0) Array.Sort(s_cs); }

            int s_ci = 0;

            // The calculated data supplies the end height, walk polylines and step proportion,
            // which are not read from dp directly.
            DataItem dat = cpl_stair_calc(dp);

            double height = 0.0;
            dp.lobjGet(new object[] { "C", ci, "HEIGHT" }, ref height);

            double height_e = 0.0;
            dat.get(new object[] { "C", ci, "END", "HEIGHT" }, ref height_e);

            double width = 0.0;
            dp.lobjGet(new object[] { "C", ci, "SEGM", s_ci, "WIDTH" }, ref width);

            double dir = 0.0;
            dp.lobjGet(new object[] { "C", ci, "ANG" }, ref dir);

            double rc = 0.0;
            dp.lobjGet(new object[] { "C", ci, "RC" }, ref rc);

            // spiral stair only
            String side = "";
            dp.lobjGet(new object[] { "C", ci, "SEGM", s_ci, "SIDE" }, ref side);

            // sesen only
            String mount = "";
            dp.lobjGet(new object[] { "C", ci, "BEAM", "MOUNT" }, ref mount);
            bool is_mounted = "STRING" == mount;

            // spiral stairs
            String s_step = "", e_step = "";
            dp.lobjGet(new object[] { "C", ci, "START", "STEP" }, ref s_step);
            dp.lobjGet(new object[] { "C", ci, "END", "STEP" }, ref e_step);

            // walk length
            Vertex2Array vs = new Vertex2Array();
            // WALK holds one vertex array per walk polyline, and each is summed below.
            dat.get(new object[] { "C", ci, "WALK" }, ref vs);

            double walk = 0.0;
            // Walk length is the sum of bulgLen over every vertex of every array, e.g. two arrays
            // whose vertices give 1.2 and 0.8 sum to 2.0.
            for (int i = 0; i < vs.len(); ++i)
                for (int j = 0; j < vs.getVertexArray(i).len(); ++j)
                    walk += vs.getVertexArray(i).getVertex(j).bulgLen();


            // read defaults
            double s_max = 0.0, s_min = 0.0;
            // Step limits come from the list's DEFAULT/STEP entries and feed cpl_stair_calc_s when
            // no stored proportion exists.
            dp.lobjGet(new object[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max);
            dp.lobjGet(new object[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min);

            // read defaults
            double a_max = 0.0, a_min = 0.0;
            dp.lobjGet(new object[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);
            dp.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);

            // read defaults
            double val_max = 0.0, val_min = 0.0;
            dp.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MAX" }, ref val_max);
            dp.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MIN" }, ref val_min);

            DataItem prop = null; prop = dat.get(new object[] { "C", ci, "PROP" });
            // When the calculated data has no PROP entry, the proportion is computed from height,
            // walk length and the step limits. The two flags tell whether the start and end step
            // are "A".
            if (prop == null) prop = cpl_stair_calc_s(ci, height, walk, s_max, s_min, a_max, a_min, ("A" == s_step), ("A" == e_step));

            double a = 0.0; prop.get("A", ref a);
            double s = 0.0; prop.get("S", ref s);
            // w adds two S values to one A value, e.g. s = 0.18 and a = 0.26 give w = 0.62.
            double w = 2.0 * s + a;

            // landings
            object[] l_cs = new object[] { };
            if (dp != null) dp.dir(new object[] { "C", ci, "LANDING" }, ref l_cs);
            // Empty keys are removed so a blank entry does not count as a landing.
            l_cs = CplArray.Remove(l_cs, "");

            bool main_course_has_a_landing = 0 < l_cs.Length;

            // The first remaining landing key is taken as an int; with no landing, landing 0 is
            // read below.
            int l_ci = main_course_has_a_landing ? (int)l_cs[0] : 0;

            double angle = 0;
            dp.lobjGet(new object[] { "C", ci, "LANDING", l_ci, "ANGLE" }, ref angle);

            double dir_l = 0; dp.lobjGet(new object[] { "C", ci, "LANDING", l_ci, "DIR" }, ref dir_l);

            // The checked course number is written back so the config matches the course being
            // shown.
            Main.cfgSet(new object[] { "*STAIR*", "ACT" }, ci);

            // display values
            ath_stair_main_clst_defaults();

            // The course image is chosen for the spiral type and the side of segment 0.
            ath_stair_course_type_image("SPIRAL", side);

            height4_tb.setVal(height);

            String height_txt = "";
            // The end height from the calculated data is scaled by m_scale and formatted with the
            // dialog's current format.
            Methods.LabelFormatVal(ref height_txt, height_e * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
            h_abs3_lbl.Text = height_txt;

            dir3_tb.setVal(dir);
            width3_tb.setVal(width);
            rc2_tb.setVal(rc);

            // Each pair of radios is set oppositely: "S" checks the S radio, and any other value,
            // including "A" or empty, checks the A radio.
            start_is_s4_radio.Checked = ("S" == s_step ? 1 == 1 : 1 == 0);
            start_is_a4_radio.Checked = !("S" == s_step ? 1 == 1 : 1 == 0);
            end_is_s4_radio.Checked = ("S" == e_step ? 1 == 1 : 1 == 0);
            end_is_a4_radio.Checked = !("S" == e_step ? 1 == 1 : 1 == 0);

            ath_stair_segm_txt_lst(dp, ci);
            ath_stair_landing_txt_lst(dp, ci);

            // With a landing, its angle and direction fields and the plus/minus buttons are filled
            // and enabled. The label shows the course height, not the end height.
            if (main_course_has_a_landing)
            {
                main_course_landing_chk_mp.InternalCheckBox.Checked = true;
                landing_angle2_tb.setVal(angle);
                landing_angle2_tb.Enabled = true;
                landing_dir2_tb.setVal(dir_l);
                landing_dir2_tb.Enabled = true;
                landing_plus2_btn.Enabled = true;
                landing_minus2_btn.Enabled = true;

                height_txt = "";
                Methods.LabelFormatVal(ref height_txt, height * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                height5_lbl.Text = height_txt;
            }
            else
            {
                // Without a landing, the fields are cleared and disabled so no stale landing
                // values remain.
                main_course_landing_chk_mp.InternalCheckBox.Checked = false;
                landing_angle2_tb.Text = ""; landing_angle2_tb.Enabled = false;
                landing_dir2_tb.Text = ""; landing_dir2_tb.Enabled = false;
                landing_plus2_btn.Enabled = false; landing_minus2_btn.Enabled = false;

                height5_lbl.Text = "";
            }

            error_pb.Visible = false;
            err_msg_lbl.Text = "";

            // The preview image is drawn from the open list together with the whole "*STAIR*"
            // config entry.
            cpl_dcl_image_stair(dp, Main.cfgGet("*STAIR*"));

            String popup_page = "";
            Main.cfgGet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, ref popup_page);

            // The popup page open last time is reopened from config; an empty or unknown value
            // closes all popups.
            switch (popup_page)
            {
                case "PROP":
                    cplFlowLayoutForPopup2.UpdateView(main_course_prop_mp);
                    break;
                case "LANDING":
                    cplFlowLayoutForPopup2.UpdateView(main_course_landing_chk_mp);
                    break;
                default:
                    cplFlowLayoutForPopup2.CloseAll();
                    break;
            }

            // The pointer is closed before the flag is cleared.
            DtaFilePointer.close(ref dp);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles a control event named by key. It rereads the active course, writes the change
        /// under the course path, and for most keys refreshes the controls through
        /// ath_stair_main_platform_defaults.
        /// </summary>
        private void ath_stair_main_platform_action(string key)
        {
            // Events raised while the spiral controls are being filled are ignored.
            if (m_defaults_is_running) return;

            Ename hdl = new Ename();
            DtaFilePointer dp = new DtaFilePointer();
            if (Main.editObj(ref hdl, "STAIR")) { dp = DtaFilePointer.open(DtaType.kLIST, DtaFilePointer.kReadWrite, hdl, null); }

            // stairs are indexed from 1
            object[] stair_cs = new object[] { };
            if (dp.dir("C", ref stair_cs)) Array.Sort(stair_cs);

            int ci = 0; Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref ci);
            ci = CplArray.Contains(stair_cs, ci) ? ci : 0;

            String ctype = "";
            dp.lobjGet(new object[] { "C", ci, "TYPE" }, ref ctype);

            String course_ctype = "";
            dp.lobjGet(new object[] { "C", ci, "CTYPE" }, ref course_ctype);

            double thick = 0.0;
            dp.lobjGet(new object[] { "C", ci, "THICK" }, ref thick);

            double dir = 0.0;
            // dir_exists records whether DIR is stored at all, so a type switch can tell a missing
            // angle from a stored 0.
            bool dir_exists = dp.lobjGet(new object[] { "C", ci, "DIR" }, ref dir);

            String side = "";
            dp.lobjGet(new object[] { "C", ci, "SIDE" }, ref side);

            double stairwell = 0.0;
            dp.lobjGet(new object[] { "C", ci, "STAIRWELL" }, ref stairwell);

            double width = 0.0;
            dp.lobjGet(new object[] { "C", ci, "WIDTH" }, ref width);

            double depth = 0.0;
            dp.lobjGet(new object[] { "C", ci, "DEPTH" }, ref depth);

            double floor = 0.0;
            dp.lobjGet(new object[] { "C", ci, "FLOOR" }, ref floor);

            double ceil = 0.0;
            dp.lobjGet(new object[] { "C", ci, "CEIL" }, ref ceil);

            double wall = 0.0;
            dp.lobjGet(new object[] { "C", ci, "WALL" }, ref wall);

            double dx_depart = 0.0;
            dp.lobjGet(new object[] { "C", ci, "DEPART", "DX" }, ref dx_depart);

            double dx_arrive = 0.0;
            dp.lobjGet(new object[] { "C", ci, "ARRIVE", "DX" }, ref dx_arrive);


            // action
            if (key == "sym_lin") { if ("LIN" != course_ctype) { dp.lobjSet(new object[] { "C", ci, "CTYPE" }, "LIN"); dp.lobjSet(new object[] { "C", ci, "DIR" }, 0.0); dp.lobjSet(new object[] { "C", ci, "SIDE" }, null); ath_stair_main_platform_defaults(); } }

            else if (key == "sym_p4")
            {
                // Choosing the current type again mirrors the side: "R" becomes "L", and any other
                // value, including empty, becomes "R".
                if ("P4" == course_ctype)
                {
                    dp.lobjSet(new object[] { "C", ci, "SIDE" }, (("R" == side) ? "L" : "R"));
                }
                else
                {
                    // Switching to P4 sets side "R" only when none is stored, so an existing side
                    // is kept.
                    if (side == "") dp.lobjSet(new object[] { "C", ci, "SIDE" }, "R");

                    // A missing angle becomes a quarter turn.
                    dir = dir_exists ? dir : 0.5*c_M_PI;
                    // P4 keeps an angle in (0, quarter turn], otherwise a quarter turn, e.g. a
                    // stored 2.0 becomes about 1.5708.
                    double dir_new = (dir > 0.0 && dir <= 0.5*c_M_PI) ? dir : 0.5*c_M_PI;

                    dp.lobjSet(new object[] { "C", ci, "CTYPE" }, "P4"); dp.lobjSet(new object[] { "C", ci, "DIR" }, dir_new);
                }

                ath_stair_main_platform_defaults();
            }
            else if (key == "sym_p2")
            {
                if ("P2" == course_ctype)
                {
                    // Mirroring P2 also moves a single beam to the opposite side: side "R" gets
                    // beam "LEFT", side "L" gets "RIGHT". A "BOTH" beam is left as it is.
                    string mside = ("R" == side) ? "L" : "R";

                    dp.lobjSet(new object[] { "C", ci, "SIDE" }, mside);

                    string beam_side = "";
                    dp.lobjGet(new object[] { "C", ci, "BEAM", "SIDE" }, ref beam_side);

                    if ("R" == mside && "BOTH" != beam_side)
                        dp.lobjSet(new object[] { "C", ci, "BEAM", "SIDE" }, "LEFT");

                    if ("L" == mside && "BOTH" != beam_side)
                        dp.lobjSet(new object[] { "C", ci, "BEAM", "SIDE" }, "RIGHT");
                }
                else
                {
                    if (side == "") dp.lobjSet(new object[] { "C", ci, "SIDE" }, "R");

                    // For P2 a missing angle becomes a half turn, and any angle outside (quarter
                    // turn, half turn] is replaced by a half turn, matching the P2 range checked
                    // under the dir key.
                    dir = dir_exists ? dir : c_M_PI;
                    double dir_new = (dir > 0.5*c_M_PI && dir <= c_M_PI) ? dir : c_M_PI;

                    // The type is set to P2 together with the checked angle, so both change in one
                    // action.
                    dp.lobjSet(new object[] { "C", ci, "CTYPE" }, "P2"); dp.lobjSet(new object[] { "C", ci, "DIR" }, dir_new);
                }

                ath_stair_main_platform_defaults();
            }

            else if (key == "sym_spindle")
            {
                if ("SPINDLE" == course_ctype)
                {
                    dp.lobjSet(new object[] { "C", ci, "SIDE" }, (("R" == side) ? "L" : "R"));
                }
                else
                {
                    if (side == "") dp.lobjSet(new object[] { "C", ci, "SIDE" }, "R");

                    // SPINDLE keeps an angle in (0, half turn], otherwise a quarter turn, e.g. 4.0
                    // becomes about 1.5708.
                    dir = dir_exists ? dir : 0.5*c_M_PI;
                    double dir_new = (dir > 0.0 && dir <= c_M_PI) ? dir : 0.5*c_M_PI;

                    dp.lobjSet(new object[] { "C", ci, "DIR" }, dir_new); dp.lobjSet(new object[] { "C", ci, "CTYPE" }, "SPINDLE");
                }

                ath_stair_main_platform_defaults();
            }

            else if (key == "sym_spiral")
            {
                if ("SPIRAL" == course_ctype)
                {
                    dp.lobjSet(new object[] { "C", ci, "SIDE" }, (("R" == side) ? "L" : "R"));
                }
                else
                {
                    if (side == "") dp.lobjSet(new object[] { "C", ci, "SIDE" }, "R");

                    // SPIRAL uses the same range and fallback as SPINDLE.
                    dir = dir_exists ? dir : 0.5*c_M_PI;
                    double dir_new = (dir > 0.0 && dir <= c_M_PI) ? dir : 0.5*c_M_PI;

                    dp.lobjSet(new object[] { "C", ci, "DIR" }, dir_new); dp.lobjSet(new object[] { "C", ci, "CTYPE" }, "SPIRAL");
                }

                ath_stair_main_platform_defaults();
            }

            else if (key == "sym_input") { m_ret = 16; Close(); }

            else if (key == "is_wall")
            {
                // Wall construction is set on the course and on its depart and arrive ends
                // together.
                dp.lobjSet(new object[] { "C", ci, "CONS" }, "WALL");
                dp.lobjSet(new object[] { "C", ci, "DEPART", "CONS" }, "WALL");
                dp.lobjSet(new object[] { "C", ci, "ARRIVE", "CONS" }, "WALL");

                ath_stair_main_platform_defaults();
            }

            else if (key == "is_platform")
            {
                // Platform construction is applied to the course and both ends in the same way.
                dp.lobjSet(new object[] { "C", ci, "CONS" }, "PLATFORM");
                dp.lobjSet(new object[] { "C", ci, "DEPART", "CONS" }, "PLATFORM");
                dp.lobjSet(new object[] { "C", ci, "ARRIVE", "CONS" }, "PLATFORM");

                ath_stair_main_platform_defaults();
            }

            else if (key == "is_landing")
            {
                // Landing construction is applied to all three, then the preceding course is
                // updated as well.
                dp.lobjSet(new object[] { "C", ci, "CONS" }, "LANDING");
                dp.lobjSet(new object[] { "C", ci, "DEPART", "CONS" }, "LANDING");
                dp.lobjSet(new object[] { "C", ci, "ARRIVE", "CONS" }, "LANDING");

                // needed for platform arrange style to "update/rebuild" correctly
                ath_stair_course_update(dp, ci - 1);

                ath_stair_main_platform_defaults();
            }

            else if (key == "arr_wall") { dp.lobjSet(new object[] { "C", ci, "ARRIVE", "CONS" }, "WALL"); ath_stair_main_platform_defaults(); }
            else if (key == "arr_platform") { dp.lobjSet(new object[] { "C", ci, "ARRIVE", "CONS" }, "PLATFORM"); ath_stair_main_platform_defaults(); }
            else if (key == "arr_landing") { }

            else if (key == "dir")
            {
                // nval starts at the stored angle, so the change test below fails unless the text
                // box gives a different value.
                double nval = dir;

                dir4_tb.getVal(ref nval);

                // Accepted ranges by type are P2 (quarter, half turn], P4 up to a quarter turn,
                // and SPIRAL or SPINDLE below three quarter turns. Any other type, LIN included,
                // always gets the warning and keeps the stored angle. For example, 1.0 for P2 is
                // rejected.
                if ("P2" == course_ctype && nval > 0.5*c_M_PI && nval <= c_M_PI){ }
                else if ("P4" == course_ctype && nval <= 0.5*c_M_PI) { }
                else if ("SPIRAL" == course_ctype && nval < 1.5*c_M_PI) { }
                else if ("SPINDLE" == course_ctype && nval < 1.5*c_M_PI) { }
                else { MessageBox.Show(Main.getMsg("ATH_STAIR_259", "Winkel unzulaessig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning); nval = dir; }

                // The text box is rewritten with the accepted or restored value, so a rejected
                // entry does not stay visible.
                dir4_tb.setVal(nval);

                // The angle is written and the controls refreshed only when the value changed.
                if (nval != dir) { dp.lobjSet(new object[] { "C", ci, "DIR" }, nval); ath_stair_main_platform_defaults(); }
            }
            else if (key == "width")
            {
                double nval = width;

                width4_tb.getVal(ref nval);

                width4_tb.setVal(nval);

                // Width, like angle, is written and refreshed only on a change.
                if (nval != width) { dp.lobjSet(new object[] { "C", ci, "WIDTH" }, nval); ath_stair_main_platform_defaults(); }
            }
            else if (key == "depth")
            {
                double nval = depth;

                depth4_tb.getVal(ref nval);

                // Depth is raised to at least the width, e.g. width 1.0 and entered depth 0.8
                // store 1.0.
                nval = (nval < width) ? width : nval;

                depth4_tb.setVal(nval);

                if (nval != depth) { dp.lobjSet(new object[] { "C", ci, "DEPTH" }, nval); ath_stair_main_platform_defaults(); }
            }
            else if (key == "thick")
            {
                double nval = thick;

                thick_tb.getVal(ref nval);

                thick_tb.setVal(nval);

                // Thickness is written and refreshed even when unchanged.
                dp.lobjSet(new object[] { "C", ci, "THICK" }, nval); ath_stair_main_platform_defaults();
            }
            else if (key == "dx_depart")
            {
                double nval = dx_depart;

                dx_depart_tb.getVal(ref nval);

                dx_depart_tb.setVal(nval);

                // The depart offset is stored on the course's DEPART entry, with no range check.
                dp.lobjSet(new object[] { "C", ci, "DEPART", "DX" }, nval);

                ath_stair_main_platform_defaults();
            }
            else if (key == "dx_arrive")
            {
                double nval = dx_arrive;

                dx_arrive_tb.getVal(ref nval);

                dx_arrive_tb.setVal(nval);

                // The arrive offset is stored the same way on ARRIVE.
                dp.lobjSet(new object[] { "C", ci, "ARRIVE", "DX" }, nval);

                ath_stair_main_platform_defaults();
            }
            else if (key == "floor")
            {
                double nval = floor;

                floor_tb.getVal(ref nval);

                floor_tb.setVal(nval);

                // Floor, ceiling and wall values follow the same pattern: read, echoed back and
                // written without comparison.
                dp.lobjSet(new object[] { "C", ci, "FLOOR" }, nval);

                ath_stair_main_platform_defaults();
            }
            else if (key == "ceil")
            {
                double nval = ceil;

                ceil_tb.getVal(ref nval);

                ceil_tb.setVal(nval);

                dp.lobjSet(new object[] { "C", ci, "CEIL" }, nval);

                ath_stair_main_platform_defaults();
            }
            else if (key == "wall")
            {
                double nval = wall;

                wall_tb.getVal(ref nval);

                wall_tb.setVal(nval);

                dp.lobjSet(new object[] { "C", ci, "WALL" }, nval);

                ath_stair_main_platform_defaults();
            }

            else if (key == "is_stairwell") { dp.lobjSet(new object[] { "C", ci, "IS_STAIRWELL" }, is_stairwell_chk.Checked ? 1 : 0); ath_stair_main_platform_defaults(); }

            else if (key == "is_lin") { dp.lobjSet(new object[] { "C", ci, "IS_ARCH" }, null); ath_stair_main_platform_defaults(); }
            else if (key == "is_arch") { dp.lobjSet(new object[] { "C", ci, "IS_ARCH" }, 1); ath_stair_main_platform_defaults(); }

            else if (key == "stairwell")
            {
                double nval = stairwell;

                stairwell_tb.getVal(ref nval);

                stairwell_tb.setVal(nval);

                // The stairwell value is written only when it differs from the stored one.
                if (nval != stairwell) { dp.lobjSet(new object[] { "C", ci, "STAIRWELL" }, nval); ath_stair_main_platform_defaults(); }
            }

            // Every key reaches this close, including "sym_input", which has already closed the
            // form.
            DtaFilePointer.close(ref dp);
        }
    }
}
