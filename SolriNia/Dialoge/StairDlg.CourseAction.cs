/*
 * Handles one event key from the stair dialog's course page. It opens the stair object being
 * edited and picks the active stair and segment from config, falling back when the stored ones no
 * longer exist. It then reads the current values from the stair data and dispatches on the key.
 * Depending on the key it writes the change into the stair data, toggles which popup section is
 * shown, or sets a return code and closes the dialog. After direction, length and width edits it
 * reruns the course calculation until no error remains, then calls ath_stair_main_course_defaults
 * to refill the controls.
 */
using System;
using Cpl_Net;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    #region Class StairDlg

    public partial class StairDlg : SolriNia.Basics.CplForm
    {
        private void ath_stair_main_course_action(string key)
        {
            Ename curobj;
            DtaFilePointer stair_file;
            object[] stairs;
            int curstair;
            object[] segms;
            int curseg;
            string ctype;
            double height;
            double width;
            double len;
            string side;
            string side_txt;
            double cplen;
            double cpdir;
            string popup_action;
            double val;
            int j;
            DataItem dict;
            DataItem dd;
            object a;
            double default_step;
            double step;
            double dist;
            double depth;

            // Returns while the defaults routine is running, so that events raised while it
            // refills the controls are not handled as user edits.
            if (m_defaults_is_running)
            {
                return;
            }

            curobj = new Ename();
            stair_file = new DtaFilePointer();

            // The stair data is opened read-write only when editObj reports a STAIR object;
            // otherwise stair_file stays the freshly constructed pointer.
            if (Main.editObj(ref curobj, "STAIR"))
            {
                stair_file = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, curobj);
            }

            stairs = new object[0];

            // Keys under "C" are the stairs in the object; sorting gives a stable order.
            if (stair_file.dir("C", ref stairs))
            {
                Array.Sort(stairs);
            }

            curstair = 0;
            // The remembered stair index is kept only if it still exists, else 0 is used; e.g. a
            // stored 3 with stairs {0, 1} becomes 0.
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref curstair);
            curstair = CplArray.Contains<object>(stairs, curstair) ? curstair : 0;
            segms = new object[0];

            if (stair_file != null)
            {
                // Segment keys of the active stair, sorted so that segms[0] is the lowest and list
                // rows map to a fixed order.
                stair_file.dir(new object[] { "C", curstair, "SEGM" }, ref segms);

                if (segms.Length > 0)
                {
                    Array.Sort(segms);
                }
            }

            curseg = 0;
            Main.cfgGet(new object[] { "*STAIR*", "SEGM" }, ref curseg);

            // A stored segment that is missing falls back to the first sorted segment. When the
            // stair has no segments, the stored value is kept.
            if (!CplArray.Contains<object>(segms, curseg) && segms.Length > 0)
            {
                curseg = (int)segms[0];
            }

            ctype = "";
            stair_file.lobjGet(new object[] { "C", curstair, "TYPE" }, ref ctype);
            height = 0;
            stair_file.lobjGet(new object[] { "C", curstair, "HEIGHT" }, ref height);
            width = 0;
            stair_file.lobjGet(new object[] { "C", curstair, "SEGM", curseg, "WIDTH" }, ref width);
            len = 0;
            stair_file.lobjGet(new object[] { "C", curstair, "SEGM", curseg, "DIR" }, ref len);
            side = "";
            stair_file.lobjGet(new object[] { "C", curstair, "SEGM", curseg, "SIDE" }, ref side);
            side_txt = "";
            // side_txt holds which side the segment length is measured on ("A" or "I", as set by
            // len_a/len_i). It is then used as the key for the length itself, e.g. "A" reads
            // C/curstair/SEGM/curseg/LEN/A.
            stair_file.lobjGet(new object[] { "C", curstair, "SEGM", curseg, "LEN", "SIDE" }, ref side_txt);
            cplen = 0;
            stair_file.lobjGet(new object[] { "C", curstair, "SEGM", curseg, "LEN", side_txt }, ref cplen);
            // Direction and course type come from helpers; the helper's ctype replaces the value
            // read directly above.
            cpdir = cpl_stair_segment_dir(stair_file, curstair);
            ctype = cpl_stair_segment_ctype(stair_file, curstair);
            popup_action = "";
            Main.cfgGet(new object[] { "*STAIR*", "COURSE_POPUP" }, ref popup_action);

            if (key == "main_course_prop")
            {
                // Toggles the property section: if it is already open the popup key is cleared to
                // null, otherwise it is set to PROP. The SEGM and LANDING keys below toggle the
                // same way.
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, ( "PROP" != popup_action ? "PROP" : null ));
                ath_stair_main_course_defaults();
            }
            else if (key == "dir")
            {
                val = cpdir;

                // The control supplies the new value, with the current direction as fallback, and
                // the accepted value is written back to it.
                dir_tb.getVal(ref val);
                dir_tb.setVal(val);

                if (val != cpdir)
                {
                    // For P4 courses a direction above π/2 is rejected and the old one restored;
                    // every segment then gets the full angle.
                    if ("P4" == ctype)
                    {
                        if (val > Math.PI / 2)
                        {
                            val = cpdir;
                            dir_tb.setVal(val);
                        }

                        foreach (int k in segms)
                            stair_file.lobjSet(new object[] { "C", curstair, "SEGM", k, "DIR" }, 1.0 * val);
                    }
                    else if ("P2" == ctype)
                    {
                        // For P2 courses the direction must lie in (π/2, π]; each segment gets
                        // half, e.g. π gives π/2 per segment.
                        if ((val <= Math.PI / 2) || (val > Math.PI))
                        {
                            val = cpdir;
                            dir_tb.setVal(val);
                        }

                        foreach (int k in segms)
                            stair_file.lobjSet(new object[] { "C", curstair, "SEGM", k, "DIR" }, 0.5 * val);
                    }

                    j = 0;
                    dict = null;
                    dd = null;

                    // Recalculates the course and, while the result carries an ERROR entry, lets
                    // the error handler adjust the data and tries again. Because of
                    // short-circuiting, j only counts rounds with an error, so the handler runs at
                    // most 100 times.
                    while (((dict = cpl_stair_calc_course(stair_file, curstair)) != null) && ((dd = dict.get("ERROR")) != null) && j++ < 100)
                    {
                        cpl_stair_course_error_handle(stair_file, dd);
                    }

                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "height_pick")
            {
                // Sets m_ret to 10 and closes the dialog. The codes 10 to 14 in this method tell
                // apart the different pick and input exits.
                m_ret = 10;
                this.Close();
            }
            else if (key == "height")
            {
                val = height;

                height2_tb.getVal(ref val);
                height2_tb.setVal(val);

                // An entry of -1 is ignored, as is an unchanged height. The height path refreshes
                // without running the course calculation loop.
                if ((-1 != val) && (val != height))
                {
                    stair_file.lobjSet(new object[] { "C", curstair, "HEIGHT" }, val);

                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "start_is_s")
            {
                // The start and end branches write only a one-letter step marker and refresh.
                stair_file.lobjSet(new object[] { "C", curstair, "START", "STEP" }, "S");

                ath_stair_main_course_defaults();
            }
            else if (key == "start_is_a")
            {
                stair_file.lobjSet(new object[] { "C", curstair, "START", "STEP" }, "A");

                ath_stair_main_course_defaults();
            }
            else if (key == "end_is_s")
            {
                stair_file.lobjSet(new object[] { "C", curstair, "END", "STEP" }, "S");

                ath_stair_main_course_defaults();
            }
            else if (key == "end_is_a")
            {
                stair_file.lobjSet(new object[] { "C", curstair, "END", "STEP" }, "A");

                ath_stair_main_course_defaults();
            }
            else if (key == "main_course_segm")
            {
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, ( "SEGM" != popup_action ? "SEGM" : null ));
                ath_stair_main_course_defaults();
            }
            else if (key == "segm_lst")
            {
                a = null;
                // The selected list row is used only if it indexes an existing segment; otherwise
                // a stays null and nothing changes.
                if (segms.Length > 0 && m_curRow >= 0 && m_curRow < segms.Length)
                {
                    a = segms[m_curRow];
                }

                if (a != null && (int)a != curseg)
                {
                    // The new segment is stored in config, where the next call picks it up as
                    // curseg.
                    Main.cfgSet(new object[] { "*STAIR*", "SEGM" }, a);
                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "len_pick")
            {
                m_ret = 11;
                this.Close();
            }
            else if (key == "len")
            {
                val = cplen;

                len2_tb.getVal(ref val);

                if (val != cplen)
                {
                    // The length is stored under the current measuring side, so the same entry
                    // edits the "A" or the "I" length.
                    stair_file.lobjSet(new object[] { "C", curstair, "SEGM", curseg, "LEN", side_txt }, val);

                    j = 0;
                    dict = null;
                    dd = null;

                    while (((dict = cpl_stair_calc_course(stair_file, curstair)) != null) && ((dd = dict.get("ERROR")) != null) && j++ < 100)
                    {
                        cpl_stair_course_error_handle(stair_file, dd);
                    }

                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "width_pick")
            {
                m_ret = 12;
                this.Close();
            }
            else if (key == "width")
            {
                val = width;

                width2_tb.getVal(ref val);
                width2_tb.setVal(val);

                if (val != width)
                {
                    stair_file.lobjSet(new object[] { "C", curstair, "SEGM", curseg, "WIDTH" }, val);

                    j = 0;
                    dict = null;
                    dd = null;

                    while (((dict = cpl_stair_calc_course(stair_file, curstair)) != null) && ((dd = dict.get("ERROR")) != null) && j++ < 100)
                    {
                        cpl_stair_course_error_handle(stair_file, dd);
                    }

                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "len_a")
            {
                // Switching the measuring side changes which stored length the len field shows
                // after the refresh.
                stair_file.lobjSet(new object[] { "C", curstair, "SEGM", curseg, "LEN", "SIDE" }, "A");

                ath_stair_main_course_defaults();
            }
            else if (key == "len_i")
            {
                stair_file.lobjSet(new object[] { "C", curstair, "SEGM", curseg, "LEN", "SIDE" }, "I");

                ath_stair_main_course_defaults();
            }
            else if (key == "is_hr_left")
            {
                // The handrail checkbox is stored as 1 or 0 on the left rail of the current
                // segment; the right rail below uses the same scheme.
                stair_file.lobjSet(new object[] { "C", curstair, "SEGM", curseg, "RAIL", "LEFT", "IS_HR" }, (is_hr_left_chk.Checked ? 1 : 0));

                ath_stair_main_course_defaults();
            }
            else if (key == "is_free_left")
            {
                // The rail type strings FREE and WALL replace each other under the same key.
                stair_file.lobjSet(new object[] { "C", curstair, "SEGM", curseg, "RAIL", "LEFT", "TYPE" }, "FREE");

                ath_stair_main_course_defaults();
            }
            else if (key == "is_wall_left")
            {
                stair_file.lobjSet(new object[] { "C", curstair, "SEGM", curseg, "RAIL", "LEFT", "TYPE" }, "WALL");

                ath_stair_main_course_defaults();
            }
            else if (key == "is_hr_right")
            {
                stair_file.lobjSet(new object[] { "C", curstair, "SEGM", curseg, "RAIL", "RIGHT", "IS_HR" }, (is_hr_right_chk.Checked ? 1 : 0));

                ath_stair_main_course_defaults();
            }
            else if (key == "is_free_right")
            {
                stair_file.lobjSet(new object[] { "C", curstair, "SEGM", curseg, "RAIL", "RIGHT", "TYPE" }, "FREE");

                ath_stair_main_course_defaults();
            }
            else if (key == "is_wall_right")
            {
                stair_file.lobjSet(new object[] { "C", curstair, "SEGM", curseg, "RAIL", "RIGHT", "TYPE" }, "WALL");

                ath_stair_main_course_defaults();
            }
            else if (key == "main_course_landing")
            {
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, ( "LANDING" != popup_action ? "LANDING" : null));
                ath_stair_main_course_defaults();
            }
            else if (key == "is_landing")
            {
                // Unchecking removes the whole landing entry by writing null. The landing popup is
                // also closed if it was the open one.
                if (main_course_landing_chk_mp.InternalCheckBox.Checked == false)
                {
                    stair_file.lobjSet(new object[] { "C", curstair, "LANDING" }, null);

                    if ("LANDING" == popup_action)
                    {
                        Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, null);
                    }

                    ath_stair_main_course_defaults();
                }
                else if ("P4" == ctype)
                {
                    // For P4 a landing is added with side "S"; for P2 it is full width with side
                    // "M". Each branch then opens the landing popup.
                    stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "SIDE" }, "S");

                    if ("LANDING" != popup_action)
                    {
                        Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, "LANDING");
                    }

                    ath_stair_main_course_defaults();
                }
                else if ("P2" == ctype)
                {
                    stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "FULL" }, 1);
                    stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "SIDE" }, "M");

                    if ("LANDING" != popup_action)
                    {
                        Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, "LANDING");
                    }

                    ath_stair_main_course_defaults();
                }
                else if ("LIN" == ctype)
                {
                    // For LIN courses the landing is centred on segment 0's "A" length, and its
                    // depth is three default steps. For example, a length of 3000 and a default
                    // step of 250 give a depth of 750 and dist = 1500 − 375 = 1125, so the landing
                    // spans 1125 to 1875.
                    stair_file.lobjGet(new object[] { "C", curstair, "SEGM", 0, "LEN", "A" }, ref cplen);

                    default_step = 0;
                    step = 0;

                    stair_file.lobjGet(new object[] { "DEFAULT", "STEP", "A" }, ref default_step);

                    step = 3 * default_step;

                    dist = 0.5 * cplen - 0.5 * step;

                    stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "SIDE" }, "S");
                    stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "DEPTH" }, step);
                    stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "DIST" }, dist);

                    if ("LANDING" != popup_action)
                    {
                        Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, "LANDING");
                    }

                    ath_stair_main_course_defaults();
                }
            }
            else if ("landing_lst" == key)
            {
                // Selecting in the landing list changes no data and only refreshes the controls.
                ath_stair_main_course_defaults();
            }
            else if ("is_divide" == key)
            {
                // The checkbox is inverted into FULL: a divided landing is stored as 0, an
                // undivided one as 1.
                stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "FULL" }, ( is_divide_chk.Checked ? 0 : 1 ));

                ath_stair_main_course_defaults();
            }
            else if ("depth_inp" == key)
            {
                m_ret = 13;
                this.Close();
            }
            else if ("depth" == key)
            {
                depth = 0;
                // Landing depth and distance are read from landing 0 so the control has the stored
                // value as fallback; they are written back only when the entry differs.
                stair_file.lobjGet(new object[] { "C", curstair, "LANDING", 0, "DEPTH" }, ref depth);

                val = depth;
                depth_tb.getVal(ref val);

                if (val != depth)
                {
                    stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "DEPTH" }, val);
                    ath_stair_main_course_defaults();
                }
            }
            else if ("dist_inp" == key)
            {
                m_ret = 14;
                this.Close();
            }
            else if ("dist" == key)
            {
                dist = 0;
                stair_file.lobjGet(new object[] { "C", curstair, "LANDING", 0, "DIST" }, ref dist);

                val = dist;
                dist_tb.getVal(ref val);

                if (val != dist)
                {
                    stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "DIST" }, val);
                    ath_stair_main_course_defaults();
                }
            }
            else if ("landing_side_s" == key)
            {
                // The three landing side keys write S, M or E into landing 0 and refresh.
                stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "SIDE" }, "S");
                ath_stair_main_course_defaults();
            }
            else if ("landing_side_m" == key)
            {
                stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "SIDE" }, "M");
                ath_stair_main_course_defaults();
            }
            else if ("landing_side_e" == key)
            {
                stair_file.lobjSet(new object[] { "C", curstair, "LANDING", 0, "SIDE" }, "E");
                ath_stair_main_course_defaults();
            }

            // The stair data is closed on every path that got past the initial guard, including
            // the branches that close the dialog.
            DtaFilePointer.close(ref stair_file);
        }
    }

    #endregion // Class StairDlg
}
