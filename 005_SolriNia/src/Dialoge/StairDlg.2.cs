/*
 * Fills the stair dialog from the stair object that Main.editObj selects, which is opened through
 * DtaFilePointer. ath_stair_main_course_defaults reads the active class ("C") and segment, step
 * limits, landing data and rail settings, then sets the controls, error labels and popup panel for
 * the course type. Partway through, it writes the corrected ACT and SEGM back to the "*STAIR*"
 * config and calls ath_stair_main_clst_defaults. That method reopens the file, reads the same ACT
 * value and rebuilds the class list grid with one row per class. Both methods close their file
 * pointer before returning.
 */
using Cpl_Net;
using Cpl_CSharp;
using System;
using System.Windows.Forms;
using Cpl_CNetBase;
using SolriNia;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Klasse StairDlg.
    /// </summary>
    public partial class StairDlg: CplForm
    {
        /// <summary>
        /// Funktion ath_stair_main_course_defaults.
        /// </summary>
        private void ath_stair_main_course_defaults()
        {
            // Stays true while the controls are being filled and is only reset at the end of this
            // method.
            m_defaults_is_running = true;

            DtaFilePointer stair = new DtaFilePointer();
            Ename stair_ename = new Ename();
            object[] class_act = new object[0];
            int stair_act = 0;
            object[] course_list = new object[0];
            int stair_course_segm = 0;
            bool defaults_stair_course_first;
            bool defaults_stair_course_last;
            DataItem defaults_stair_course_calc;
            string CoursePopup = "";
            double stair_course_height;
            double stair_course_height_end;
            string stair_course_ctype;
            bool stair_course_has_landing;
            double stair_course_landing_depth = 0.00;
            double stair_course_landing_dist = 0.00;
            string stair_course_landing_side = "S";
            double stair_course_segm_width = 0.00;
            string stair_course_segm_side = "";
            string stair_course_segm_len_side = "";
            double stair_course_segm_len = 0.00;
            double stair_course_s_min;
            double stair_course_s_max;
            double stair_course_a_min;
            double stair_course_a_max;
            double stair_course_val_min;
            double stair_course_val_max;
            Vertex2Array course_width_curv;
            double course_width_len;
            int curv_c;
            int curv_s;
            string stair_course_start_step;
            string stair_course_end_step;
            DataItem course_prop;
            double stair_course_dir;
            string stair_course_sides;
            double main_course_incision_start;
            bool main_course_incision_start_active;
            double main_course_incision_end;
            bool main_course_incision_end_active;
            bool main_course_incision_start_end;
            double segm_width_incision;
            double step_a;
            double step_s;
            double step_l;
            double? string_right_width;
            double? string_left_width;

            string class_name;
            class_name = "STAIR";

            defaults_stair_course_first = false;
            defaults_stair_course_last = false;
            
            // The file is opened only when Main.editObj returns true; otherwise stair stays the
            // default-constructed pointer created above.
            if (Main.editObj(ref stair_ename, class_name))
                stair = DtaFilePointer.open(DtaType.ATH_FILE_DRS, DtaFilePointer.kReadWrite, stair_ename);

            // Sorting puts the class ids in ascending order, so the first and last entries below
            // are the lowest and highest ids, and a grid row index matches a sorted position.
            if (stair.dir("C", ref class_act))
                Array.Sort(class_act);

            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref stair_act);
            // A configured ACT that is not among the class ids is replaced by 0. For example, ids
            // {0, 1, 2} with a stored ACT of 5 gives stair_act = 0.
            stair_act = CplArray.Contains(class_act, stair_act) == true ? stair_act : (int)0;

            if (stair != null)
            {
                // Segment ids of the active class are read into course_list and sorted, so
                // course_list[0] is the lowest segment id.
                stair.dir(new object[] { "C", stair_act, "SEGM" }, ref course_list);
                if (course_list.Length > 0)
                    Array.Sort(course_list);
            }

            Main.cfgGet(new object[] { "*STAIR*", "SEGM" }, ref stair_course_segm);
            // The stored SEGM is kept if it is in course_list or if the list is empty; otherwise
            // the lowest segment id is used. For example, segments {3, 4} with a stored 7 gives 3.
            stair_course_segm = CplArray.Contains(course_list, stair_course_segm) == false && course_list.Length > 0 ? (int)course_list[0] : stair_course_segm;

            // Both flags are false when there are no classes; stair_act must equal the lowest or
            // highest sorted id to count as first or last.
            defaults_stair_course_first = (class_act != null && class_act.Length > 0 && (stair_act == (int)class_act[0]));
            defaults_stair_course_last = (class_act != null && class_act.Length > 0 && (stair_act == (int)class_act[class_act.Length - 1]));
            // The calculated data item from cpl_stair_calc supplies END/HEIGHT, WALK and PROP for
            // the active class below.
            defaults_stair_course_calc = cpl_stair_calc(stair);

            // CoursePopup decides whether the segment fields are filled and which popup panel is
            // shown at the end.
            Main.cfgGet(new object[] { "*STAIR*", "COURSE_POPUP" }, ref CoursePopup);

            stair_course_height = 0.00;
            // Every lobjGet below first gets its target reset to a default, so a missing entry
            // leaves that default in place.
            stair.lobjGet(new object[] { "C", stair_act, "HEIGHT" }, ref stair_course_height);

            stair_course_height_end = 0.00;
            defaults_stair_course_calc.get(new object[] { "C", stair_act, "END", "HEIGHT" }, ref stair_course_height_end);

            stair_course_ctype = cpl_stair_segment_ctype(stair, stair_act);

            // A landing exists when the LANDING entry of the active class is not null; only then
            // are depth, distance and side read from landing index 0.
            stair_course_has_landing = stair.get(new object[] { "C", stair_act, "LANDING" }) != null;

            stair_course_landing_depth = 0.00;
            if (stair_course_has_landing == true)
                stair.lobjGet(new object[] { "C", stair_act, "LANDING", 0, "DEPTH" }, ref stair_course_landing_depth);

            stair_course_landing_dist = 0.00;
            if (stair_course_has_landing == true)
                stair.lobjGet(new object[] { "C", stair_act, "LANDING", 0, "DIST" }, ref stair_course_landing_dist);

            // The side defaults to "S" without a landing, so the S radio ends up checked further
            // down.
            stair_course_landing_side = "S";
            if (stair_course_has_landing == true)
                stair.lobjGet(new object[] { "C", stair_act, "LANDING", 0, "SIDE" }, ref stair_course_landing_side);

            stair_course_segm_width = 0.00;
            stair.lobjGet(new object[] { "C", stair_act, "SEGM", stair_course_segm, "WIDTH" }, ref stair_course_segm_width);

            stair_course_segm_side = "";
            stair.lobjGet(new object[] { "C", stair_act, "SEGM", stair_course_segm, "SIDE" }, ref stair_course_segm_side);

            stair_course_segm_len_side = "";
            // The LEN/SIDE value is itself used as the key on the next line, so the length is read
            // from LEN/<side> (for example LEN/I or LEN/A).
            stair.lobjGet(new object[] { "C", stair_act, "SEGM", stair_course_segm, "LEN", "SIDE" }, ref stair_course_segm_len_side);

            stair_course_segm_len = 0.00;
            stair.lobjGet(new object[] { "C", stair_act, "SEGM", stair_course_segm, "LEN", stair_course_segm_len_side }, ref stair_course_segm_len);

            // The six DEFAULT/STEP limits bound the rise (S), tread (A) and the combined value
            // step_l in the range check further down.
            stair_course_s_max = 0.00;
            stair.lobjGet(new object[] { "DEFAULT", "STEP", "S_MAX" }, ref stair_course_s_max);

            stair_course_s_min = 0.00;
            stair.lobjGet(new object[] { "DEFAULT", "STEP", "S_MIN" }, ref stair_course_s_min);

            stair_course_a_max = 0.00;
            stair.lobjGet(new object[] { "DEFAULT", "STEP", "A_MAX" }, ref stair_course_a_max);

            stair_course_a_min = 0.00;
            stair.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref stair_course_a_min);

            stair_course_val_max = 0.00;
            stair.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MAX" }, ref stair_course_val_max);

            stair_course_val_min = 0.00;
            stair.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MIN" }, ref stair_course_val_min);

            // The walk line is an array of vertex arrays; the loop sums bulgLen of every vertex in
            // every sub-array into one total length. An empty WALK gives 0.
            course_width_curv = new Vertex2Array();
            defaults_stair_course_calc.get(new object[] { "C", stair_act, "WALK" }, ref course_width_curv);
            course_width_len = 0.00;
            for (curv_c = 0; curv_c < course_width_curv.len(); curv_c++)
            {
                for (curv_s = 0; curv_s < course_width_curv.getVertexArray(curv_c).len(); curv_s++)
                {
                    course_width_len += course_width_curv.getVertexArray(curv_c).getVertex(curv_s).bulgLen();
                }
            }

            stair_course_start_step = "";
            stair.lobjGet(new object[] { "C", stair_act, "START", "STEP" }, ref stair_course_start_step);

            stair_course_end_step = "";
            stair.lobjGet(new object[] { "C", stair_act, "END", "STEP" }, ref stair_course_end_step);

            // When the calculated data has no PROP for this class, cpl_stair_calc_s builds one
            // from the height, walk length and limits. The two flags are true only when the start
            // or end step string is exactly "A".
            course_prop = defaults_stair_course_calc.get(new object[] { "C", stair_act, "PROP" });
            if (course_prop == null)
                course_prop = cpl_stair_calc_s(stair_act, stair_course_height, course_width_len, stair_course_s_max, stair_course_s_min, stair_course_a_max, stair_course_a_min, "A" == stair_course_start_step, "A" == stair_course_end_step);

            stair_course_dir = cpl_stair_segment_dir(stair, stair_act);
            stair_course_sides = cpl_stair_segment_sides(stair, stair_act);

            string_right_width = cpl_stair_string_width(stair, stair_act, "RIGHT");
            string_left_width = cpl_stair_string_width(stair, stair_act, "LEFT");
            // A null string width counts as 0. For example, a segment width of 100 with a right
            // width of 5 and no left width gives 95.
            segm_width_incision = stair_course_segm_width - (string_right_width.HasValue ? string_right_width.Value : 0)
                                                          - (string_left_width.HasValue ? string_left_width.Value : 0);

            main_course_incision_start = 0.00;
            // The bool result of lobjGet is stored as the active flag of each default incision,
            // next to the value it reads.
            main_course_incision_start_active = stair.lobjGet(new object[] { "DEFAULT", "INCISION", "START" }, ref main_course_incision_start);

            main_course_incision_end = 0.00;
            main_course_incision_end_active = stair.lobjGet(new object[] { "DEFAULT", "INCISION", "END" }, ref main_course_incision_end);

            // True when a start incision is active and this is the first class, or an end incision
            // is active and this is the last class. It gates the side checkboxes of a LIN course.
            main_course_incision_start_end = (main_course_incision_start_active == true && defaults_stair_course_first == true) ||
                                             (main_course_incision_end_active == true && defaults_stair_course_last == true);

            step_a = 0.00;
            course_prop.get("A", ref step_a);
            step_s = 0.00;
            course_prop.get("S", ref step_s);

            // Combined step value from rise and tread. For example, S = 17 and A = 29 give 2 * 17
            // + 29 = 63.
            step_l = 2 * step_s + step_a;

            // The corrected ACT and SEGM are written back first, because
            // ath_stair_main_clst_defaults reads ACT from the config again on its own.
            Main.cfgSet(new object[] { "*STAIR*", "ACT" }, stair_act);
            Main.cfgSet(new object[] { "*STAIR*", "SEGM" }, stair_course_segm);
            ath_stair_main_clst_defaults();


            // Only the course types LIN, P4 and P2 are handled below; for any other ctype the
            // direction, landing and divide controls keep whatever state they already had.
            ath_stair_course_type_image(stair_course_ctype, stair_course_segm_side);

            // A LIN course has no direction value. A side string of exactly "R" checks right; any
            // other value, including empty, checks left.
            if ("LIN" == stair_course_ctype)
            {
                dir_tb.Text = "";
                dir_tb.Enabled = false;

                right_chk.Checked = stair_course_sides == "R" ? true : false;
                left_chk.Checked = stair_course_sides == "R" ? false : true;
                right_chk.Enabled = main_course_incision_start_end;
                left_chk.Enabled = main_course_incision_start_end;

                // With a landing, depth and distance become editable and only the start and end
                // side radios are enabled, the middle one is not. Dividing is always off for LIN.
                main_course_landing_chk_mp.InternalCheckBox.Enabled = true;
                if (stair_course_has_landing == true)
                {
                    main_course_landing_chk_mp.InternalCheckBox.Checked = true;
                    depth_tb.setVal(stair_course_landing_depth);
                    depth_tb.Enabled = depth_inp_btn.Enabled = true;
                    dist_tb.setVal(stair_course_landing_dist);
                    dist_tb.Enabled = dist_inp_btn.Enabled = true;
                    landing_side_s_radio.Enabled = true;
                    landing_side_m_radio.Enabled = false;
                    landing_side_e_radio.Enabled = true;
                    is_divide_chk.Checked = false;
                    is_divide_chk.Enabled = false;
                }
                else
                {
                    main_course_landing_chk_mp.InternalCheckBox.Checked = false;
                    depth_tb.Text = "";
                    depth_tb.Enabled = depth_inp_btn.Enabled = false;
                    dist_tb.Text = "";
                    dist_tb.Enabled = dist_inp_btn.Enabled = false;
                    landing_side_s_radio.Enabled = false;
                    landing_side_e_radio.Enabled = false;
                    landing_side_m_radio.Enabled = false;
                    is_divide_chk.Checked = false;
                    is_divide_chk.Enabled = false;
                }
            }

            else if ("P4" == stair_course_ctype)
            {
                // P4 shows an editable direction, and its landing depth and distance stay cleared
                // and disabled. This branch does not change whether the landing checkbox is
                // enabled.
                dir_tb.setVal(stair_course_dir);
                dir_tb.Enabled = true;

                if (stair_course_has_landing == true)
                {
                    main_course_landing_chk_mp.InternalCheckBox.Checked = true;
                    depth_tb.Text = "";
                    depth_tb.Enabled = depth_inp_btn.Enabled = false;
                    dist_tb.Text = "";
                    dist_tb.Enabled = dist_inp_btn.Enabled = false;
                    landing_side_s_radio.Enabled = true;
                    landing_side_m_radio.Enabled = false;
                    landing_side_e_radio.Enabled = true;
                    is_divide_chk.Checked = false;
                    is_divide_chk.Enabled = false;
                }
                else
                {
                    main_course_landing_chk_mp.InternalCheckBox.Checked = false;
                    depth_tb.Text = "";
                    depth_tb.Enabled = depth_inp_btn.Enabled = false;
                    dist_tb.Text = "";
                    dist_tb.Enabled = dist_inp_btn.Enabled = false;
                    landing_side_s_radio.Enabled = false;
                    landing_side_m_radio.Enabled = false;
                    landing_side_e_radio.Enabled = false;
                    is_divide_chk.Checked = false;
                    is_divide_chk.Enabled = false;
                }
            }

            else if ("P2" == stair_course_ctype)
            {
                // P2 clears and disables depth and distance in every case and always enables the
                // landing checkbox.
                dir_tb.setVal(stair_course_dir);
                dir_tb.Enabled = true;
                depth_tb.Text = "";
                depth_tb.Enabled = depth_inp_btn.Enabled = false;
                dist_tb.Text = "";
                dist_tb.Enabled = dist_inp_btn.Enabled = false;
                main_course_landing_chk_mp.InternalCheckBox.Enabled = true;
                if (stair_course_has_landing == true)
                {
                    bool landing_full = false;
                    // FULL and DIV_ENABLE come from landing index 0. A landing that is not full is
                    // shown as divided and enables all three side radios; DIV_ENABLE alone sets
                    // whether the divide checkbox is enabled.
                    stair.lobjGet(new object[] { "C", stair_act, "LANDING", 0, "FULL" }, ref landing_full);
                    bool div_enable = false;
                    stair.lobjGet(new object[] { "C", stair_act, "LANDING", 0, "DIV_ENABLE" }, ref div_enable);

                    main_course_landing_chk_mp.InternalCheckBox.Checked = true;
                    is_divide_chk.Checked = landing_full == false ? true : false;
                    is_divide_chk.Enabled = div_enable;
                    depth_tb.Text = "";
                    depth_tb.Enabled = depth_inp_btn.Enabled = false;
                    dist_tb.Text = "";
                    dist_tb.Enabled = dist_inp_btn.Enabled = false;
                    landing_side_s_radio.Enabled = landing_full == false ? true : false;
                    landing_side_m_radio.Enabled = landing_full == false ? true : false;
                    landing_side_e_radio.Enabled = landing_full == false ? true : false;
                }
                else
                {
                    main_course_landing_chk_mp.InternalCheckBox.Checked = false;
                    is_divide_chk.Checked = false;
                    is_divide_chk.Enabled = false;
                    depth_tb.Text = "";
                    depth_tb.Enabled = depth_inp_btn.Enabled = false;
                    dist_tb.Text = "";
                    dist_tb.Enabled = dist_inp_btn.Enabled = false;
                    landing_side_s_radio.Enabled = false;
                    landing_side_m_radio.Enabled = false;
                    landing_side_e_radio.Enabled = false;
                }
            }            

            // S and A are read again from course_prop for the range check; step_l still holds the
            // value computed above.
            course_prop.get("S", ref step_s);
            course_prop.get("A", ref step_a);
            // All three values must lie inside their inclusive DEFAULT/STEP ranges to hide the
            // error icon and text.
            if (stair_course_s_min <= step_s && step_s <= stair_course_s_max &&
                stair_course_a_min <= step_a && step_a <= stair_course_a_max &&
                stair_course_val_min <= step_l && step_l <= stair_course_val_max)
            {
                error_pb.Visible = err_msg_lbl.Visible = false;
                err_msg_lbl.Text = "";
            }

            else
            {
                error_pb.Visible = err_msg_lbl.Visible = true;

                // Only the first failing value is reported, in this order: rise (ATH_STAIR_125),
                // then tread (ATH_STAIR_126), else the combined value (ATH_STAIR_178). For
                // example, S and A in range with step_l = 70 above VAL_MAX shows ATH_STAIR_178.
                if (stair_course_s_min <= step_s && step_s <= stair_course_s_max)
                {
                    if (stair_course_a_min <= step_a && step_a <= stair_course_a_max)
                        err_msg_lbl.Text = Main.getMsg("ATH_STAIR_178", "Schrittmass");
                    else
                        err_msg_lbl.Text = Main.getMsg("ATH_STAIR_126", "Auftritt");
                }
                else
                    err_msg_lbl.Text = Main.getMsg("ATH_STAIR_125", "Steigung");
            }

            int stepnbr;

            stepnbr = 0;
            // A nonzero STEP/NBR on the active class shows the step-count-modified indicator; 0 or
            // a missing entry hides it.
            stair.lobjGet(new object[] { "C", stair_act, "STEP", "NBR" }, ref stepnbr);
            if (stepnbr != 0)
            {
                stepnbr_mod_pb.Visible = stepnbr_msg_lbl.Visible = true;
                stepnbr_msg_lbl.Text = Main.getMsg("ATH_STAIR_258", "Stufenzahl modifiziert");
            }
            else
            {
                stepnbr_mod_pb.Visible = false;
                stepnbr_msg_lbl.Text = "";
            }

            height2_tb.setVal(stair_course_height);
            string str = "";
            // The calculated end height is multiplied by m_scale before being formatted into the
            // label; the input field above gets the raw height.
            Methods.LabelFormatVal(ref str, stair_course_height_end * m_scale, "kFloat", 1, getFormat(), true);
            h_abs_lbl.Text = str;

            // Only an exact "S" selects the S radio. Any other value, including an empty or
            // missing entry, selects the A radio, so exactly one of each pair is checked.
            start_is_s2_radio.Checked = "S" == stair_course_start_step ? true : false;
            start_is_a2_radio.Checked = "S" == stair_course_start_step ? false : true;

            end_is_s2_radio.Checked = "S" == stair_course_end_step ? true : false;
            end_is_a2_radio.Checked = "S" == stair_course_end_step ? false : true;


            // The segment list, length, width and rail fields are filled only when the segment
            // popup is the one configured.
            if (CoursePopup == "SEGM")
            {
                ath_stair_segm_txt_lst(stair, stair_act);
                // IndexOf on the sorted object array finds the boxed segment id by value, so the
                // selected grid row is the segment's position in course_list.
                if (course_list.Length > 0 && Array.IndexOf(course_list, stair_course_segm) != -1)
                {
                    int ind = -1;
                    ind = Array.IndexOf(course_list, stair_course_segm);
                    if (ind != -1)
                        segm_lst_dgv.Rows[ind].Selected = true;
                }
                len2_tb.setVal(stair_course_segm_len);
                // Only an exact "I" selects len_i_radio; every other side string selects
                // len_a_radio.
                len_i_radio.Checked = "I" == stair_course_segm_len_side ? true : false;
                len_a_radio.Checked = "I" == stair_course_segm_len_side ? false : true;

                width2_tb.setVal(stair_course_segm_width);
                str = "";
                // The label shows the width left after subtracting the string widths, scaled by
                // m_scale.
                Methods.LabelFormatVal(ref str, segm_width_incision * m_scale, "kFloat", 1, getFormat(), true);
                step_width_lbl.Text = str;

                bool is_hr;
                string mode;

                is_hr = false;
                // Each rail is read from the selected segment. IS_HR defaults to false, and any
                // TYPE other than "FREE", including empty, selects the wall radio.
                stair.lobjGet(new object[] { "C", stair_act, "SEGM", stair_course_segm, "RAIL", "LEFT", "IS_HR" }, ref is_hr);
                is_hr_left_chk.Checked = is_hr;

                mode = "";
                stair.lobjGet(new object[] { "C", stair_act, "SEGM", stair_course_segm, "RAIL", "LEFT", "TYPE" }, ref mode);
                is_free_left_radio.Checked = "FREE" == mode ? true : false;
                is_wall_left_radio.Checked = "FREE" == mode ? false : true;

                is_hr = false;
                stair.lobjGet(new object[] { "C", stair_act, "SEGM", stair_course_segm, "RAIL", "RIGHT", "IS_HR" }, ref is_hr);
                is_hr_right_chk.Checked = is_hr;

                mode = "";
                stair.lobjGet(new object[] { "C", stair_act, "SEGM", stair_course_segm, "RAIL", "RIGHT", "TYPE" }, ref mode);
                is_free_right_radio.Checked = "FREE" == mode ? true : false;
                is_wall_right_radio.Checked = "FREE" == mode ? false : true;

            }

            ath_stair_landing_txt_lst(stair, stair_act);

            // Each side radio is checked only when the stored side matches its letter exactly, so
            // none is checked for a value other than S, M or E.
            landing_side_s_radio.Checked = "S" == stair_course_landing_side;
            landing_side_m_radio.Checked = "M" == stair_course_landing_side;
            landing_side_e_radio.Checked = "E" == stair_course_landing_side;

            cpl_dcl_image_stair(stair, Main.cfgGet("*STAIR*"));

            // PROP, SEGM and LANDING each open their own panel; any other value, including an
            // empty one, closes all popup panels.
            switch (CoursePopup)
            {
                case "PROP":
                    {
                        cplFlowLayoutForPopup2.UpdateView(main_course_prop_mp);
                        break;
                    }
                case "SEGM":
                    {
                        cplFlowLayoutForPopup2.UpdateView(main_course_segm_mp);
                        break;
                    }
                case "LANDING":
                    {
                        cplFlowLayoutForPopup2.UpdateView(main_course_landing_chk_mp);
                        break;
                    }
                default:
                    {
                        cplFlowLayoutForPopup2.CloseAll();
                        break;
                    }
            }

            DtaFilePointer.close(ref stair);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Funktion ath_stair_main_clst_defaults.
        /// </summary>
        private void ath_stair_main_clst_defaults()
        {
            // Opens the same stair object again by the same Main.editObj check, independently of
            // the pointer held by the caller.
            DtaFilePointer stair = new DtaFilePointer();
            Ename stair_ename = new Ename();
            string class_name = "STAIR";

            if (Main.editObj(ref stair_ename, class_name))
                stair = DtaFilePointer.open(DtaType.ATH_FILE_DRS, DtaFilePointer.kReadWrite, stair_ename);

            object[] class_act = new object[0];
            if (stair.dir("C", ref class_act))
                Array.Sort(class_act);

            // stair_act verdrehen falls noetig ...
            int stair_act = 0;
            // Uses the same fallback to 0 for an unknown ACT, so the row selected here matches the
            // class used by the caller once ACT has been written back.
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref stair_act);
            stair_act = CplArray.Contains(class_act, stair_act) == true ? stair_act : (int)0;

            // Heights per class id from ath_stair_main_clst_height, used for the second height
            // column.
            DataItem class_height = ath_stair_main_clst_height(stair);

            // One grid row per sorted class id; the row index c is also the position in class_act,
            // and the displayed number is c + 1.
            for (int c = 0; c < class_act.Length; c++)
            {
                string type = "";
                stair.lobjGet(new object[] { "C", class_act[c], "TYPE" }, ref type);

                string ctype = "";
                stair.lobjGet(new object[] { "C", class_act[c], "CTYPE" }, ref ctype);

                int set_nbr = c + 1;

                // type anzeigen
                string set_type = "";
                // COURSE rows get a course label plus a direction suffix, with a two-part suffix
                // only for P2 while P4 and all other ctypes get the same single one. SPIRAL and
                // SPINDLE have their own labels, and every other type falls back to the
                // ATH_STAIR_113 text.
                if (type == "COURSE")
                {
                    set_type = Main.getMsg("ATH_STAIR_129", "Lauf");
                    if(ctype == "P2")
                        set_type += " " + Main.getMsg("ATH_STAIR_127", "gerade") +
                                      "/" + Main.getMsg("ATH_STAIR_128", "gewundelt");
                    else if (ctype == "P4")
                        set_type += " " + Main.getMsg("ATH_STAIR_127", "gerade");
                    else
                        set_type += " " + Main.getMsg("ATH_STAIR_127", "gerade");
                }
                else if(type == "SPIRAL")
                    set_type = Main.getMsg("ATH_STAIR_151", "Wendel");
                else if(type == "SPINDLE")
                    set_type = Main.getMsg("ATH_STAIR_152", "Spindel");
                else
                    set_type = Main.getMsg("ATH_STAIR_113", "Podest");

                // The direction comes from cpl_stair_segment_dir for COURSE, from ANG for SPIRAL
                // and SPINDLE, from INPUT/DIR for an INPUT ctype, and otherwise from DIR directly
                // on the class.
                double set_dir = 0.00;
                if (type == "COURSE")
                    set_dir = cpl_stair_segment_dir(stair, (int)class_act[c]);
                else if(type == "SPIRAL" || type == "SPINDLE")
                    stair.lobjGet(new object[] { "C", class_act[c], "ANG" }, ref set_dir);
                else if("INPUT" == ctype)
                    stair.lobjGet(new object[] { "C", class_act[c], "INPUT", "DIR" }, ref set_dir);
                else
                    stair.lobjGet(new object[] { "C", class_act[c], "DIR" }, ref set_dir);

                // The sides follow the same split as the direction, with SPIRAL and SPINDLE
                // reading the SIDE of segment 0.
                string set_sides = "";
                if (type == "COURSE")
                    set_sides = cpl_stair_segment_sides(stair, (int)class_act[c]);
                else if(type == "SPIRAL" || type == "SPINDLE")
                    stair.lobjGet(new object[] { "C", class_act[c], "SEGM", 0, "SIDE" }, ref set_sides);
                else if("INPUT" == ctype)
                    stair.lobjGet(new object[] { "C", class_act[c], "INPUT", "SIDE" }, ref set_sides);
                else
                    stair.lobjGet(new object[] { "C", class_act[c], "SIDE" }, ref set_sides);

                // hoehe anzeigen
                double set_height = 0.00;
                // PLATFORM rows keep a height of 0 because HEIGHT is not read for them.
                if(type != "PLATFORM")
                    stair.lobjGet(new object[] { "C", class_act[c], "HEIGHT" }, ref set_height);

                double? set_height2;
                set_height2 = null;

                // The second height stays null when class_height has no entry for this id.
                class_height.get(class_act[c], ref set_height2);

                bool last;
                last = (c + 1 == class_act.Length);
                // The second height is kept only for PLATFORM rows and the last row; every other
                // row shows null there.
                if (type != "PLATFORM" && last == false)
                    set_height2 = null;

                // start step anzeigen

                string set_start_step = "";
                // Start and end steps are read only for COURSE, SPIRAL and SPINDLE, and are passed
                // to Main.getMsg with an empty key and the stored value as its second argument.
                // Other types show an empty string.
                if (type == "COURSE" || type == "SPIRAL" || type == "SPINDLE")
                {
                    stair.lobjGet(new object[] { "C", class_act[c], "START", "STEP" }, ref set_start_step);
                    set_start_step = Main.getMsg("", set_start_step);
                }

                // end step anzeigen

                string set_end_step = "";
                if (type == "COURSE" || type == "SPIRAL" || type == "SPINDLE")
                {
                    stair.lobjGet(new object[] { "C", class_act[c], "END", "STEP" }, ref set_end_step);
                    set_end_step = Main.getMsg("", set_end_step);
                }

                // The order of the values must match the grid's column order: number, type,
                // direction, sides, height, second height, start step, end step.
                object[] set_vals = new object[] { set_nbr, set_type, set_dir, set_sides, set_height, set_height2, set_start_step, set_end_step };

                // Existing rows are overwritten in place, and RemoveLinesFrom then drops any rows
                // past the current class count left over from an earlier, longer list.
                c_lst_dgv.UpdateLine(c, set_vals);
            }
            c_lst_dgv.RemoveLinesFrom(class_act.Length);

            // The active row is made current and selected only when rowChanged is false and
            // stair_act is among the class ids.
            if (class_act.Length > 0 && Array.IndexOf(class_act, stair_act) != -1 && rowChanged == false)
            {
                int ind = -1;
                ind = Array.IndexOf(class_act, stair_act);
                if (ind != -1)
                {
                    c_lst_dgv.CurrentCell = c_lst_dgv.Rows[ind].Cells[0];
                    c_lst_dgv.Rows[ind].Selected = true;
                }
            }


            // The remove entry is enabled only when at least one class exists and the active class
            // is not the lowest sorted id. For example, ids {0, 1} with ACT 1 enable it and ACT 0
            // disables it.
            rem_context_item.Enabled = class_act.Length > 0 && stair_act != (int)class_act[0] ? true : false;

            // Closes the pointer opened at the start of this method; the caller closes its own
            // pointer separately.
            DtaFilePointer.close(ref stair);
        }
    }
}
