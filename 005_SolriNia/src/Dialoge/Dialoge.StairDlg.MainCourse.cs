/*
 * Handles edits and refreshes for the spindle and spiral course panels of the stair dialog. Each
 * action method opens the STAIR object being edited for read-write and resolves the active course
 * index from config "*STAIR*"/"ACT". It then reads the course's current values, writes the change
 * selected by the key and calls the matching defaults method, which opens its own pointer and
 * fills every control from the stored data. The action's own pointer is closed only after that
 * refresh returns. The shared flag m_defaults_is_running is true while a defaults method fills
 * controls, and both action methods return at once while it is set. Which popup panel is open is
 * kept in config, under SPINDLE_POPUP for the spindle panel and SPIRAL_POPUP for the spiral panel.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
    public partial class StairDlg
    {
        /// <summary>
        /// <para>ath_stair_main_spindle_action \private</para>
        /// </summary>
        private void ath_stair_main_spindle_action(string key)
        {
            // The defaults methods set this flag while they write to controls, so any call that
            // arrives during a refresh returns without reading or writing stair data.
            if (m_defaults_is_running)
                return;

            Ename e = new Ename();
            DtaFilePointer m = new DtaFilePointer();

            // The pointer is opened read-write only when the editor reports a STAIR object being
            // edited; otherwise m stays the freshly constructed DtaFilePointer.
            if (Main.editObj(ref e, "STAIR"))
                m = DtaFilePointer.open(DtaType.STAIR, DtaFilePointer.kReadWrite, e);

            object[] keys = new object[] { };

            // Collects the course keys stored under "C"; they are sorted only when dir reports
            // success.
            if (m.dir("C", ref keys))
                Array.Sort(keys);

            int ln = 0;
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref ln);
            // The active course from config is kept only if it names an existing course; otherwise
            // course 0 is used. Example: ACT = 3 with keys {0, 1} gives ln = 0.
            ln = CplArray.Contains(keys, ln) ? ln : 0;

            double height = 0;
            m.lobjGet(new object[] { "C", ln, "HEIGHT" }, ref height);

            double dir = 0;
            m.lobjGet(new object[] { "C", ln, "ANG" }, ref dir);

            string segm_txt = "";
            m.lobjGet(new object[] { "C", ln, "SEGM", 0, "SIDE" }, ref segm_txt);

            double radius = 0;
            m.lobjGet(new object[] { "C", ln, "SPINDLE", "RADIUS" }, ref radius);

            double spd_step = 0;
            m.lobjGet(new object[] { "C", ln, "SPINDLE", "STEP" }, ref spd_step);

            DataItem data = cpl_stair_calc(m);
            DataItem prop = data.get(new object[] { "C", ln, "PROP" });

            object[] keys1 = new object[] { };

            if (m != null)
                m.dir(new object[] { "C", ln, "LANDING" }, ref keys1);

            // Empty keys are dropped so that a LANDING node holding only empty entries counts as
            // having no landing.
            keys1 = CplArray.Remove(keys1, "");

            bool is_landing = keys1.Length > 0;
            // The first remaining landing key picks the landing that the angle and direction
            // fields edit; with no landing, idx is 0. Example: keys1 = {"2", "5"} gives idx = 2.
            int idx = is_landing ? Convert.ToInt32((keys1[0])) : 0;

            double landing_angle = 0;
            m.lobjGet(new object[] { "C", ln, "LANDING", idx, "ANGLE" }, ref landing_angle);
            double landing_dir = 0;
            m.lobjGet(new object[] { "C", ln, "LANDING", idx, "DIR" }, ref landing_dir);

            // popup tb variable
            string popup = "";
            // The popup value is read before the key is handled, so the toggles below compare
            // against the state from before this event.
            Main.cfgGet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, ref popup);

            if (key == "main_course_prop")
            {
                // Toggle: writing null when PROP is already open closes it, otherwise PROP becomes
                // the open popup; the refresh below applies the choice through its switch.
                Main.cfgSet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, popup == "PROP" ? null : "PROP");

                ath_stair_main_spindle_defaults();
            }
            else if (key == "dir")
            {
                // val starts as the stored angle and is then replaced by the textbox value. It is
                // capped at 2π (about 6.283), so an entry of 7.0 is stored and redisplayed as
                // 6.283.
                double val = dir;
                dir2_tb.getVal(ref val);
                val = Math.Min(val, 2 * Math.PI);
                dir2_tb.setVal(val);

                // Exact double comparison: the data is written and the panel refreshed only when
                // the value really changed; an unchanged entry only redisplays the textbox.
                if (val != dir)
                {
                    m.lobjSet(new object[] { "C", ln, "ANG" }, val);

                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "radius")
            {
                double val = radius;
                radius_tb.getVal(ref val);
                // The value is written back to the textbox so the field shows it in the textbox's
                // own formatting before the comparison.
                radius_tb.setVal(val);

                if (val != radius)
                {
                    m.lobjSet(new object[] { "C", ln, "SPINDLE", "RADIUS" }, val);

                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "spd_step")
            {
                double val = spd_step;
                spd_step_tb.getVal(ref val);
                spd_step_tb.setVal(val);

                if (val != spd_step)
                {
                    m.lobjSet(new object[] { "C", ln, "SPINDLE", "STEP" }, val);

                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "height_pick")
            {
                // Sets the dialog result to a point pick and closes the form; execution continues
                // after Close, so the pointer is still closed at the end of this method.
                this.m_ret = (int)ret_vals.PICK_POINT;

                Close();
            }
            else if (key == "height")
            {
                double val = height;
                height3_tb.getVal(ref val);
                height3_tb.setVal(val);

                if (val != height)
                {
                    m.lobjSet(new object[] { "C", ln, "HEIGHT" }, val);

                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "is_fix")
            {
                // Spindle type codes: "FIX" here and "OV" below; the defaults method checks the
                // matching radio button from this value.
                m.lobjSet(new object[] { "C", ln, "SPINDLE", "TYPE" }, "FIX");

                ath_stair_main_spindle_defaults();
            }
            else if (key == "is_over")
            {
                m.lobjSet(new object[] { "C", ln, "SPINDLE", "TYPE" }, "OV");

                ath_stair_main_spindle_defaults();
            }
            else if (key == "start_is_s")
            {
                // Start and end step types are stored as "S" or "A"; in the spindle refresh any
                // value other than "A", including an empty one, shows as S.
                m.lobjSet(new object[] { "C", ln, "START", "STEP" }, "S");

                ath_stair_main_spindle_defaults();
            }
            else if (key == "start_is_a")
            {
                m.lobjSet(new object[] { "C", ln, "START", "STEP" }, "A");

                ath_stair_main_spindle_defaults();
            }
            else if (key == "end_is_s")
            {
                m.lobjSet(new object[] { "C", ln, "END", "STEP" }, "S");

                ath_stair_main_spindle_defaults();
            }
            else if (key == "end_is_a")
            {
                m.lobjSet(new object[] { "C", ln, "END", "STEP" }, "A");

                ath_stair_main_spindle_defaults();
            }
            ////// ------     landing     ------ //////
            else if (key == "main_course_landing")
            {
                Main.cfgSet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, popup == "LANDING" ? null : "LANDING");

                ath_stair_main_spindle_defaults();
            }
            else if (key == "is_landing")
            {
                // The checkbox already holds its new state here. When checked, the landing built
                // by cpl_stair_spindle_landing_init replaces the whole LANDING node and the
                // landing popup is opened; if the init returns null, nothing is written and the
                // popup is unchanged.
                if (main_course_landing_chk_mp.InternalCheckBox.Checked == true)
                {
                    DataItem landing = null;

                    landing = cpl_stair_spindle_landing_init(m, ln);
                    if (landing != null)
                    {
                        m.lobjSet(new object[] { "C", ln, "LANDING" }, landing);
                        if (popup != "LANDING")
                            Main.cfgSet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, "LANDING");
                    }
                }
                else
                {
                    // Unchecking removes the LANDING node by writing null, and closes the landing
                    // popup only if it was the one open.
                    m.lobjSet(new object[] { "C", ln, "LANDING" }, null);
                    if (popup == "LANDING")
                        Main.cfgSet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, null);
                }


                ath_stair_main_spindle_defaults();
            }
            else if (key == "landing_lst")
            {
            }
            else if (key == "landing_angle")
            {
                double val = landing_angle;
                landing_angle_tb.getVal(ref val);
                landing_angle_tb.setVal(val);

                if (val != landing_angle)
                {
                    // Writes to the landing chosen by idx, the first landing key found above.
                    m.lobjSet(new object[] { "C", ln, "LANDING", idx, "ANGLE" }, val);

                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "landing_dir")
            {
                double val = landing_dir;
                landing_dir_tb.getVal(ref val);
                landing_dir_tb.setVal(val);

                if (val != landing_dir)
                {
                    m.lobjSet(new object[] { "C", ln, "LANDING", idx, "DIR" }, val);

                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "landing-")
            {
                // Recomputes the stair so that PROP ANG matches the current data before stepping
                // the landing angle.
                data = cpl_stair_calc(m);

                double prop_ang = 0;
                data.get(new object[] { "C", ln, "PROP", "ANG" }, ref prop_ang);

                // Steps back by one proportional angle. Example: landing_angle 1.0 and prop_ang
                // 0.2 give 0.8.
                double val = landing_angle - 1 * prop_ang;

                m.lobjSet(new object[] { "C", ln, "LANDING", idx, "ANGLE" }, val);

                ath_stair_main_spindle_defaults();
            }
            else if (key == "landing+")
            {
                data = cpl_stair_calc(m);

                double prop_ang = 0;
                data.get(new object[] { "C", ln, "PROP", "ANG" }, ref prop_ang);

                // The forward step uses 1.1 times the proportional angle. Example: landing_angle
                // 1.0 and prop_ang 0.2 give 1.22.
                double val = landing_angle + 1.1 * prop_ang;

                m.lobjSet(new object[] { "C", ln, "LANDING", idx, "ANGLE" }, val);

                ath_stair_main_spindle_defaults();
            }

            // Reached on every key path, including keys that match no branch, so the pointer
            // opened above is released once the optional refresh has finished.
            DtaFilePointer.close(ref m);
        }

        /// <summary>
        /// <para>ath_stair_main_spindle_defaults \private</para>
        /// </summary>
        private void ath_stair_main_spindle_defaults()
        {
            // Set before any control is written and cleared only at the very end, so every control
            // change made during the refresh meets the guard in the action methods.
            m_defaults_is_running = true;

            Ename e = new Ename();
            DtaFilePointer m = new DtaFilePointer();

            if (Main.editObj(ref e, "STAIR"))
                m = DtaFilePointer.open(DtaType.STAIR, DtaFilePointer.kReadWrite, e);

            object[] keys = new object[] { };

            if (m.dir("C", ref keys))
                Array.Sort(keys);

            int ln = 0;
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref ln);
            ln = CplArray.Contains(keys, ln) ? ln : 0;

            double height = 0;
            m.lobjGet(new object[] { "C", ln, "HEIGHT" }, ref height);

            double dir = 0;
            m.lobjGet(new object[] { "C", ln, "ANG" }, ref dir);

            string segm_txt = "";
            m.lobjGet(new object[] { "C", ln, "SEGM", 0, "SIDE" }, ref segm_txt);

            double radius = 0;
            m.lobjGet(new object[] { "C", ln, "SPINDLE", "RADIUS" }, ref radius);

            double spd_step = 0;
            m.lobjGet(new object[] { "C", ln, "SPINDLE", "STEP" }, ref spd_step);

            string spindle_type = "";
            m.lobjGet(new object[] { "C", ln, "SPINDLE", "TYPE" }, ref spindle_type);

            DataItem data = cpl_stair_calc(m);
            DataItem prop = data.get(new object[] { "C", ln, "PROP" });

            object[] keys1 = new object[] { };

            if (m != null)
                m.dir(new object[] { "C", ln, "LANDING" }, ref keys1);

            keys1 = CplArray.Remove(keys1, "");

            bool is_landing = keys1.Length > 0;
            int idx = is_landing ? Convert.ToInt32((keys1[0])) : 0;

            double landing_angle = 0;
            m.lobjGet(new object[] { "C", ln, "LANDING", idx, "ANGLE" }, ref landing_angle);
            double landing_dir = 0;
            m.lobjGet(new object[] { "C", ln, "LANDING", idx, "DIR" }, ref landing_dir);

            // Writes the resolved course index back, so an ACT that named a missing course is
            // stored as 0 from now on.
            Main.cfgSet(new object[] { "*STAIR*", "ACT" }, ln);

            // popup tb variable
            string popup = "";
            Main.cfgGet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, ref popup);

            ath_stair_main_clst_defaults();
            // The course-type image is chosen from the side of segment 0 of the active course.
            ath_stair_course_type_image("SPINDLE", segm_txt);

            dir2_tb.setVal(dir);
            height3_tb.setVal(height);
            radius_tb.setVal(radius);
            spd_step_tb.setVal(spd_step);

            string step = "";
            m.lobjGet(new object[] { "C", ln, "START", "STEP" }, ref step);
            // A is checked only when the stored value is exactly "A"; any other value, empty
            // included, checks S, so exactly one radio is set.
            start_is_a3_radio.Checked = "A" == step;
            start_is_s3_radio.Checked = "A" != step;

            step = "";
            m.lobjGet(new object[] { "C", ln, "END", "STEP" }, ref step);
            end_is_a3_radio.Checked = "A" == step;
            end_is_s3_radio.Checked = "A" != step;

            // If the stored type is neither "OV" nor "FIX", both radio buttons end up unchecked.
            is_over_radio.Checked = "OV" == spindle_type;
            is_fix_radio.Checked = "FIX" == spindle_type;

            string val;
            // fill fields
            if (is_landing)
            {
                // Setting the checkbox here runs while the refresh flag is set.
                main_course_landing_chk_mp.InternalCheckBox.Checked = true;

                landing_angle_tb.setVal(landing_angle);
                landing_angle_tb.Enabled = true;
                landing_dir_tb.setVal(landing_dir);
                landing_dir_tb.Enabled = true;
                landing_plus_btn.Enabled = true;
                landing_minus_btn.Enabled = true;

                val = "";
                // The landing height label shows the course height multiplied by m_scale,
                // formatted with the dialog's current format.
                Methods.LabelFormatVal(ref val, height * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                height4_lbl.Text = val;
            }
            else
            {
                main_course_landing_chk_mp.InternalCheckBox.Checked = false;

                // Without a landing, the fields are cleared and disabled together with the step
                // buttons so no values from another course stay visible.
                landing_angle_tb.Text = "";
                landing_angle_tb.Enabled = false;
                landing_dir_tb.Text = "";
                landing_dir_tb.Enabled = false;
                landing_plus_btn.Enabled = false;
                landing_minus_btn.Enabled = false;

                height4_lbl.Text = "";
            }

            // Lists are rebuilt for the active course after the single fields are set.
            ath_stair_segm_txt_lst(m, ln);
            ath_stair_landing_txt_lst(m, ln);

            // Each refresh clears the error indicator and message.
            error_pb.Visible = false;
            err_msg_lbl.Text = "";

            // Redraws the preview from the stair data and the whole "*STAIR*" config.
            cpl_dcl_image_stair(m, Main.cfgGet("*STAIR*"));

            // The stored popup value picks which panel the flow layout shows; null or any unknown
            // value closes all popups.
            switch (popup)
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

            // The pointer is closed before the flag is cleared, so action handlers accept input
            // again only after the refresh is fully done.
            DtaFilePointer.close(ref m);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// <para>ath_stair_main_spiral_action \private</para>
        /// </summary>
        private void ath_stair_main_spiral_action(string key)
        {
            // Same guard as the spindle action: calls made while a refresh is filling controls are
            // ignored.
            if (m_defaults_is_running)
                return;

            Ename e = new Ename();
            DtaFilePointer m = new DtaFilePointer();

            if (Main.editObj(ref e, "STAIR"))
                m = DtaFilePointer.open(DtaType.STAIR, DtaFilePointer.kReadWrite, e);

            object[] keys = new object[] { };

            if (m.dir("C", ref keys))
                Array.Sort(keys);

            int ln = 0;
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref ln);
            ln = CplArray.Contains(keys, ln) ? ln : 0;

            // Segment indices are collected and sorted, but width edits always use segment 0
            // through idx2.
            object[] idxs = new object[] { };
            // get idxs
            if (m != null)
            {
                m.dir(new object[] { "C", ln, "SEGM" }, ref idxs);
                if (idxs.Length > 0)
                    Array.Sort(idxs);
            }

            int idx2 = 0;

            // get height
            DataItem calc = Main.cfgGet("*STAIR_CALC*");

            double height = 0;
            m.lobjGet(new object[] { "C", ln, "HEIGHT" }, ref height);

            double height_abs = 0;
            calc.get(new object[] { "C", ln, "END", "HEIGHT" }, ref height_abs);

            double width = 0;
            m.lobjGet(new object[] { "C", ln, "SEGM", idx2, "WIDTH" }, ref width);

            // get dir
            double dir = 0;
            m.lobjGet(new object[] { "C", ln, "ANG" }, ref dir);

            // get Rc
            double rc = 0;
            m.lobjGet(new object[] { "C", ln, "RC" }, ref rc);

            // check landing
            object[] keys1 = new object[] { };

            if (m != null)
                m.dir(new object[] { "C", ln, "LANDING" }, ref keys1);

            keys1 = CplArray.Remove(keys1, "");

            bool is_landing = keys1.Length > 0;
            int idx = is_landing ? Convert.ToInt32((keys1[0])) : 0;

            double landing_angle = 0;
            m.lobjGet(new object[] { "C", ln, "LANDING", idx, "ANGLE" }, ref landing_angle);
            double landing_dir = 0;
            m.lobjGet(new object[] { "C", ln, "LANDING", idx, "DIR" }, ref landing_dir);

            // popup tb variable
            string popup = "";
            // The spiral panel keeps its own popup key, so its open popup is independent of the
            // spindle panel's.
            Main.cfgGet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, ref popup);

            if (key == "main_course_prop")
            {
                Main.cfgSet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, popup == "PROP" ? null : "PROP");

                ath_stair_main_spiral_defaults();
            }
            else if (key == "dir")
            {
                double val = dir;
                dir3_tb.getVal(ref val);
                // Same cap as the spindle direction: values above 2π are stored as 2π.
                val = Math.Min(val, 2 * Math.PI);
                dir3_tb.setVal(val);

                if (val != dir)
                {
                    m.lobjSet(new object[] { "C", ln, "ANG" }, val);

                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "width")
            {
                double val = width;
                width3_tb.getVal(ref val);
                width3_tb.setVal(val);

                if (val != width)
                {
                    // Width is stored on segment 0 of the active course.
                    m.lobjSet(new object[] { "C", ln, "SEGM", idx2, "WIDTH" }, val);

                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "rc")
            {
                double val = rc;
                rc2_tb.getVal(ref val);
                rc2_tb.setVal(val);

                if (val != rc)
                {
                    // The RC value is written straight to the course node and then redisplayed by
                    // the refresh.
                    m.lobjSet(new object[] { "C", ln, "RC" }, val);

                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "height_pick")
            {
                // Requests a point pick as the dialog result; the pointer is still closed below
                // because execution continues after Close.
                this.m_ret = (int)ret_vals.PICK_POINT;
                Close();
            }
            else if (key == "height")
            {
                double val = height;
                height4_tb.getVal(ref val);
                height4_tb.setVal(val);

                if (val != height)
                {
                    m.lobjSet(new object[] { "C", ln, "HEIGHT" }, val);

                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "start_is_s")
            {
                // Stores "S" or "A"; the spiral refresh checks S only for an exact "S", so an
                // empty value shows as A.
                m.lobjSet(new object[] { "C", ln, "START", "STEP" }, "S");

                ath_stair_main_spiral_defaults();
            }
            else if (key == "start_is_a")
            {
                m.lobjSet(new object[] { "C", ln, "START", "STEP" }, "A");

                ath_stair_main_spiral_defaults();
            }
            else if (key == "end_is_s")
            {
                m.lobjSet(new object[] { "C", ln, "END", "STEP" }, "S");

                ath_stair_main_spiral_defaults();
            }
            else if (key == "end_is_a")
            {
                m.lobjSet(new object[] { "C", ln, "END", "STEP" }, "A");

                ath_stair_main_spiral_defaults();
            }
            ////// ------     landing     ------ //////
            else if (key == "main_course_landing")
            {
                Main.cfgSet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, popup == "LANDING" ? null : "LANDING");

                ath_stair_main_spiral_defaults();
            }
            else if (key == "is_landing")
            {
                // Same flow as the spindle landing toggle, but the landing is built by
                // cpl_stair_spiral_landing_init and the SPIRAL_POPUP key is updated.
                if (main_course_landing_chk_mp.InternalCheckBox.Checked == true)
                {
                    DataItem landing = null;

                    landing = cpl_stair_spiral_landing_init(m, ln);
                    if (landing != null)
                    {
                        m.lobjSet(new object[] { "C", ln, "LANDING" }, landing);
                        if (popup != "LANDING")
                            Main.cfgSet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, "LANDING");
                    }
                }
                else
                {
                    m.lobjSet(new object[] { "C", ln, "LANDING" }, null);
                    if (popup == "LANDING")
                        Main.cfgSet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, null);
                }

                ath_stair_main_spiral_defaults();
            }
            else if (key == "landing_lst")
            {
                // done by landing_txt_lst after click
            }
            else if (key == "landing_angle")
            {
                double val = landing_angle;
                landing_angle2_tb.getVal(ref val);
                landing_angle2_tb.setVal(val);

                if (val != landing_angle)
                {
                    m.lobjSet(new object[] { "C", ln, "LANDING", idx, "ANGLE" }, val);

                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "landing_dir")
            {
                double val = landing_dir;
                landing_dir2_tb.getVal(ref val);
                landing_dir2_tb.setVal(val);

                if (val != landing_dir)
                {
                    m.lobjSet(new object[] { "C", ln, "LANDING", idx, "DIR" }, val);

                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "landing-")
            {
                // Recomputes so that PROP ANG reflects the current data; the backward step
                // subtracts one proportional angle, for example 1.0 − 0.2 = 0.8.
                calc = cpl_stair_calc(m);
                double prop_ang = 0;
                calc.get(new object[] { "C", ln, "PROP", "ANG" }, ref prop_ang);

                double val = landing_angle - 1 * prop_ang;
                m.lobjSet(new object[] { "C", ln, "LANDING", idx, "ANGLE" }, val);

                ath_stair_main_spiral_defaults();

            }
            else if (key == "landing+")
            {
                calc = cpl_stair_calc(m);
                double prop_ang = 0;
                calc.get(new object[] { "C", ln, "PROP", "ANG" }, ref prop_ang);

                // The forward step adds 1.1 proportional angles, for example 1.0 + 1.1 × 0.2 =
                // 1.22.
                double val = landing_angle + 1.1 * prop_ang;

                m.lobjSet(new object[] { "C", ln, "LANDING", idx, "ANGLE" }, val);

                ath_stair_main_spiral_defaults();
            }

            // Closed on every path, after any refresh triggered above has opened and closed its
            // own pointer.
            DtaFilePointer.close(ref m);
        }

        /// <summary>
        /// <para>ath_stair_main_spiral_defaults \private</para>
        /// </summary>
        private void ath_stair_main_spiral_defaults()
        {
            // Marks the refresh as running, so calls into the spiral action made while controls
            // are being filled return without effect.
            m_defaults_is_running = true;

            Ename e = new Ename();
            DtaFilePointer m = new DtaFilePointer();

            if (Main.editObj(ref e, "STAIR"))
                m = DtaFilePointer.open(DtaType.STAIR, DtaFilePointer.kReadWrite, e);

            object[] keys = new object[] { };

            if (m.dir("C", ref keys))
                Array.Sort(keys);

            int ln = 0;
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref ln);
            ln = CplArray.Contains(keys, ln) ? ln : 0;

            object[] idxs = new object[] { };
            // get idxs
            if (m != null)
            {
                m.dir(new object[] { "C", ln, "SEGM" }, ref idxs);
                if (idxs.Length > 0)
                    Array.Sort(idxs);
            }

            int idx2 = 0;

            // get height
            DataItem data = cpl_stair_calc(m);

            double height = 0;
            m.lobjGet(new object[] { "C", ln, "HEIGHT" }, ref height);

            double height_abs = 0;
            data.get(new object[] { "C", ln, "END", "HEIGHT" }, ref height_abs);

            double width = 0;
            // Width, side and related values are read from segment 0, matching the segment the
            // width field edits.
            m.lobjGet(new object[] { "C", ln, "SEGM", idx2, "WIDTH" }, ref width);

            // get dir
            double dir = 0;
            m.lobjGet(new object[] { "C", ln, "ANG" }, ref dir);

            // get Rc
            double rc = 0;
            m.lobjGet(new object[] { "C", ln, "RC" }, ref rc);

            // get side
            string side = "";
            m.lobjGet(new object[] { "C", ln, "SEGM", idx2, "SIDE" }, ref side);

            // get mount
            string mount = "";
            m.lobjGet(new object[] { "C", ln, "BEAM", "MOUNT" }, ref mount);
            bool ath_spiral_is_string = "STRING" == mount;

            // get steps
            string step_start = "";
            m.lobjGet(new object[] { "C", ln, "START", "STEP" }, ref step_start);

            string step_end = "";
            m.lobjGet(new object[] { "C", ln, "END", "STEP" }, ref step_end);

            // get walking line length
            Vertex2Array walk = new Vertex2Array();
            // The walking line length is the sum of bulgLen over every vertex of every vertex
            // array in WALK. Example: arrays with lengths {1.2, 0.8} and {2.0} give 4.0.
            data.get(new object[] { "C", ln, "WALK" }, ref walk);

            double walk_length = 0;
            for (int i = 0; i < walk.len(); ++i)
            {
                for (int j = 0; j < walk.getVertexArray(i).len(); ++j)
                {
                    walk_length += walk.getVertexArray(i).getVertex(j).bulgLen();
                }
            }

            // Step limits come from the object's DEFAULT STEP node; they are used only when the
            // calculation has no PROP for this course.
            double sstep_max = 0;
            m.lobjGet(new object[] { "DEFAULT", "STEP", "S_MAX" }, ref sstep_max);
            double sstep_min = 0;
            m.lobjGet(new object[] { "DEFAULT", "STEP", "S_MIN" }, ref sstep_min);
            double astep_max = 0;
            m.lobjGet(new object[] { "DEFAULT", "STEP", "A_MAX" }, ref astep_max);
            double astep_min = 0;
            m.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref astep_min);
            double step_val_max = 0;
            m.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MAX" }, ref step_val_max);
            double step_val_min = 0;
            m.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MIN" }, ref step_val_min);

            DataItem prop = null;
            prop = data.get(new object[] { "C", ln, "PROP" });
            // If the calculation holds no PROP for this course, proportions are computed from
            // height, walking length, the step limits and whether the start and end step types are
            // "A".
            if (prop == null)
            {
                prop = cpl_stair_calc_s(ln, height, walk_length,
                    sstep_max, sstep_min, astep_max, astep_min,
                    "A" == step_start, "A" == step_end);
            }

            // Reads the values under "A" and "S" from the proportion data.
            double arise = 0;
            prop.get("A", ref arise);
            double step = 0;
            prop.get("S", ref step);

            object[] keys1 = new object[] { };

            if (m != null)
                m.dir(new object[] { "C", ln, "LANDING" }, ref keys1);

            keys1 = CplArray.Remove(keys1, "");

            bool is_landing = keys1.Length > 0;
            int idx = is_landing ? Convert.ToInt32((keys1[0])) : 0;

            double landing_angle = 0;
            m.lobjGet(new object[] { "C", ln, "LANDING", idx, "ANGLE" }, ref landing_angle);
            double landing_dir = 0;
            m.lobjGet(new object[] { "C", ln, "LANDING", idx, "DIR" }, ref landing_dir);

            // Persists the resolved course index, as in the spindle refresh.
            Main.cfgSet(new object[] { "*STAIR*", "ACT" }, ln);

            ath_stair_main_clst_defaults();
            ath_stair_course_type_image("SPIRAL", side);

            height4_tb.setVal(height);
            string val = "";
            Methods.LabelFormatVal(ref val, height_abs * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
            h_abs3_lbl.Text = val;
            dir3_tb.setVal(dir);
            width3_tb.setVal(width);
            rc2_tb.setVal(rc);

            // Unlike the spindle panel, S is checked only for an exact "S", and any other or empty
            // value checks A.
            start_is_s4_radio.Checked = "S" == step_start;
            start_is_a4_radio.Checked = "S" != step_start;

            end_is_s4_radio.Checked = "S" == step_end;
            end_is_a4_radio.Checked = "S" != step_end;

            ath_stair_segm_txt_lst(m, ln);
            ath_stair_landing_txt_lst(m, ln);

            // Landing fields are enabled and filled only when a landing key exists; otherwise they
            // are cleared and disabled below.
            if (is_landing)
            {
                main_course_landing_chk_mp.InternalCheckBox.Checked = true;

                landing_angle2_tb.setVal(landing_angle);
                landing_angle2_tb.Enabled = true;
                landing_dir2_tb.setVal(landing_dir);
                landing_dir2_tb.Enabled = true;
                landing_plus2_btn.Enabled = true;
                landing_minus2_btn.Enabled = true;

                val = "";
                // The spiral landing label shows the course height multiplied by m_scale in the
                // current format.
                Methods.LabelFormatVal(ref val, height * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                height5_lbl.Text = val;
            }
            else
            {
                main_course_landing_chk_mp.InternalCheckBox.Checked = false;

                landing_angle2_tb.Text = "";
                landing_angle2_tb.Enabled = false;
                landing_dir2_tb.Text = "";
                landing_dir2_tb.Enabled = false;
                landing_plus2_btn.Enabled = false;
                landing_minus2_btn.Enabled = false;

                height5_lbl.Text = "";
            }

            // Each refresh clears the error indicator and message.
            error_pb.Visible = false;
            err_msg_lbl.Text = "";

            // Redraws the preview from the stair data and the whole "*STAIR*" config.
            cpl_dcl_image_stair(m, Main.cfgGet("*STAIR*"));

            string popup = "";
            // The popup state is read after the controls are filled; null or an unknown value
            // closes every popup.
            Main.cfgGet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, ref popup);
            switch (popup)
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

            // The pointer is closed before the flag is cleared, so the spiral action handles input
            // again only after the refresh is complete.
            DtaFilePointer.close(ref m);

            m_defaults_is_running = false;
        }
    }
}
