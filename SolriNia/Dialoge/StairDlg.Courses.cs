/*
 * Keeps the stair dialog's view and symbol radio buttons in step with the stair configuration, and
 * reads or writes the course tree of a stair data object. In that tree each course number under
 * "C" holds fields such as TYPE, SEGM, BEAM and HEIGHT, and some values are taken from the
 * "DEFAULT" subtree. The view logic reads "*STAIR*" config entries and, in STEP mode, opens the
 * edited stair object to read the active course's TYPE. A course's shape type comes from its
 * segment count together with the common side found by cpl_stair_segment_sides. New courses are
 * numbered one past the highest key, seeded from DEFAULT values, and given a beam side of BOTH,
 * which cpl_stair_string_width matches against whichever side it is asked about.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;
using LanlaVo;

namespace SolriNia.Dialoge
{
    public partial class StairDlg : SolriNia.Basics.CplForm
    {
        // switches the view radio buttons of the stair dialog according to the stair mode
        private void ath_stair_view_image(string mode)
        {
            // The three flags decide which radio groups are enabled: the plan view, the eight
            // compass views and the cross-section view; a mode not listed below leaves all three
            // off.
            bool plan_view = false;
            bool three_view = false;
            bool cs = false;
            if (new string[] { "COURSE", "PLATFORM", "OUTPUT", "ADMIN" }.Contains(mode))
            {
                plan_view = three_view = true;
                cs = false;
            }
            else if ("STEP" == mode)
            {
                // In STEP mode the flags depend on the active course: the stair object is opened
                // only when Main.editObj returns true, the course number comes from the ACT config
                // entry, a PLATFORM course gets plan view only, and every other type gets plan and
                // cross-section.
                Ename name = new Ename();
                DtaFilePointer obj = new DtaFilePointer();
                if (Main.editObj(ref name, "STAIR")) obj = DtaFilePointer.open(DtaType.Main, DtaFilePointer.kReadWrite, name, null);
                int c = 0;
                Main.cfgGet("*STAIR*", "ACT", ref c);
                string t = "";
                obj.lobjGet("C", c, "TYPE", ref t);
                if (t == "PLATFORM")
                {
                    plan_view = true;
                    three_view = cs = false;
                }
                else
                {
                    plan_view = cs = true;
                    three_view = false;
                }
                // The pointer is closed here, before any radio button is touched.
                DtaFilePointer.close(ref obj);
            }
            else if (new string[] { "BEAM", "RAILING" }.Contains(mode))
            {
                plan_view = cs = true;
                three_view = false;
            }
            else if ("PRESET" == mode)
            {
                string mod = "";
                // Preset modes "", DISTORT, SPIRAL and PLATFORM offer only the cross-section view;
                // any other preset mode also offers the plan view.
                Main.cfgGet("*STAIR*", "PRESET_MODE", ref mod);
                if (new string[] { "", "DISTORT", "SPIRAL", "PLATFORM" }.Contains(mod))
                {
                    plan_view = false;
                    cs = true;
                }
                else plan_view = cs = true;
                three_view = false;
            }
            else if ("DISTORT" == mode)
            {
                plan_view = true;
                three_view = cs = false;
            }
            else plan_view = three_view = cs = false;

            view0_radio.Enabled = plan_view;
            view_W_radio.Enabled = three_view;
            view_E_radio.Enabled = three_view;
            view_S_radio.Enabled = three_view;
            view_N_radio.Enabled = three_view;
            view_SW_radio.Enabled = three_view;
            view_SE_radio.Enabled = three_view;
            view_NE_radio.Enabled = three_view;
            view_NW_radio.Enabled = three_view;
            view_CS_radio.Enabled = cs;
            // i indexes v_l at the end and picks the radio button to check; it stays 0, the plan
            // view, unless a branch below changes it.
            int i = 0;
            if (!cs)
            {
                string[] vv_l = new string[] { "0", "W", "E", "S", "N", "SW", "SE", "NE", "NW" };
                string vv = "0";
                // When VIEW cannot be read, the short-circuit leaves i at 0; when it is read but
                // is none of the nine names, IndexOf gives -1; either way the entry is rewritten
                // as "0" and i reset to 0. Example: VIEW "SE" gives i = 6.
                if (!Main.cfgGet("*STAIR*", "VIEW", ref vv) || (i = Array.IndexOf(vv_l, vv)) == -1)
                {
                    Main.cfgSet("*STAIR*", "VIEW", vv_l[i = 0]);
                }
            }
            else
            {
                string vv = "";
                Main.cfgGet("*STAIR*", "CS_VIEW", ref vv);

                // With plan and cross-section both offered, CS_VIEW is kept to "0" or "CS" and i
                // follows it as 0 or 9; with cross-section alone it is forced to "CS" and i is 9.
                if (plan_view && cs)
                {
                    if (vv != "0" && vv != "CS")
                        Main.cfgSet("*STAIR*", "CS_VIEW", "0");
                    if (vv == "0") i = 0;
                    else if (vv == "CS") i = 9;
                }
                else if (cs)
                {
                    if (vv != "CS") Main.cfgSet("*STAIR*", "CS_VIEW", "CS");
                    i = 9;
                }
            }
            string[] v_l = new string[] { "view0_radio", "view_W_radio", "view_E_radio", "view_S_radio", "view_N_radio", "view_SW_radio", "view_SE_radio", "view_NE_radio", "view_NW_radio", "view_CS_radio" };
            // The chosen name is looked up in the form's Controls collection; if it is not found
            // or is not a RadioButton, no button is checked.
            int p = Controls.IndexOfKey(v_l[i]);
            if (-1 != p && Controls[p].GetType().Name == "RadioButton")
            {
                RadioButton rb = Controls[p] as RadioButton;
            
                if (rb != null)
                {
                    rb.Checked = true;
                    // Checking and then unchecking a disabled button leaves no view selected.
                    // Example: in DISTORT mode with VIEW "W", i is 1, view_W_radio is disabled
                    // because three_view is false, and it ends unchecked.
                    if (!rb.Enabled) rb.Checked = false;
                }
            }
        } //ende ath_stair_view_image

        // switching symbol radio buttons for the platform type
        private void ath_stair_platform_type_image(string ctype, string side)
        {
            // sym_l and each image array are matched by position: linear, P4, P2, spindle, spiral.
            RadioButton[] sym_l = new RadioButton[] {sym_lin_2_radio, sym_p4_2_radio, sym_p2_2_radio, sym_spindle_2_radio,
		sym_spiral_2_radio};
            System.Drawing.Image[] symimg_l = new System.Drawing.Image[0];
            // An empty side is handled like "R", so a platform without a side shows the right-hand
            // images.
            if (side == "" || side == "R")
            {
                symimg_l = new System.Drawing.Image[] { SolriNia.Properties.Resources.stair_sym_lin2, SolriNia.Properties.Resources.stair_sym_p4_r2, SolriNia.Properties.Resources.stair_sym_p2_r2, SolriNia.Properties.Resources.stair_sym_spindle_r2, SolriNia.Properties.Resources.stair_sym_spiral_r2 };
            }
            else if (side == "L")
            {
                symimg_l = new System.Drawing.Image[] { SolriNia.Properties.Resources.stair_sym_lin2, SolriNia.Properties.Resources.stair_sym_p4_l2, SolriNia.Properties.Resources.stair_sym_p2_l2, SolriNia.Properties.Resources.stair_sym_spindle_l2, SolriNia.Properties.Resources.stair_sym_spiral_l2 };
            }
            for (int i = 0; i < sym_l.Length; i++) sym_l[i].BackgroundImage = symimg_l[i];
            // INPUT checks sym_input_radio, which is not in sym_l and gets no image here; any
            // other unknown ctype leaves the current checks as they are.
            if (ctype == "LIN") sym_lin_2_radio.Checked = true;
            else if (ctype == "P4") sym_p4_2_radio.Checked = true;
            else if (ctype == "P2") sym_p2_2_radio.Checked = true;
            else if (ctype == "SPINDLE") sym_spindle_2_radio.Checked = true;
            else if (ctype == "SPIRAL") sym_spiral_2_radio.Checked = true;
            else if (ctype == "INPUT") sym_input_radio.Checked = true;
        } //ende ath_stair_platform_type_image

        // switching symbol radio buttons for the course type
        private void ath_stair_course_type_image(string ctype, string side)
        {
            RadioButton[] sym_l = new RadioButton[] { sym_lin_radio, sym_p4_radio, sym_p2_radio, sym_spindle_radio,
		sym_spiral_radio };
            System.Drawing.Image[] symimg_l = new System.Drawing.Image[0];
            // Unlike the platform variant, an empty side does not count as right here.
            if (side == "R")
            {
                symimg_l = new System.Drawing.Image[] { SolriNia.Properties.Resources.stair_sym_lin, SolriNia.Properties.Resources.stair_sym_p4_r, SolriNia.Properties.Resources.stair_sym_p2_r, SolriNia.Properties.Resources.stair_sym_spindle_r, SolriNia.Properties.Resources.stair_sym_spiral_r };
            }
            else if (side == "L")
            {
                symimg_l = new System.Drawing.Image[] { SolriNia.Properties.Resources.stair_sym_lin, SolriNia.Properties.Resources.stair_sym_p4_l, SolriNia.Properties.Resources.stair_sym_p2_l, SolriNia.Properties.Resources.stair_sym_spindle_l, SolriNia.Properties.Resources.stair_sym_spiral_l };
            }
            else
            {
                // Five null images, so for any side other than R or L the loop below clears every
                // background.
                symimg_l = new System.Drawing.Image[5];
            }
            for (int i = 0; i < sym_l.Length; i++) sym_l[i].BackgroundImage = symimg_l[i];
            // An unknown ctype, INPUT included, changes no check here.
            if (ctype == "LIN") sym_lin_radio.Checked = true;
            else if (ctype == "P4") sym_p4_radio.Checked = true;
            else if (ctype == "P2") sym_p2_radio.Checked = true;
            else if (ctype == "SPINDLE") sym_spindle_radio.Checked = true;
            else if (ctype == "SPIRAL") sym_spiral_radio.Checked = true;
        } //ende ath_stair_course_type_image

        // finding out the stair string current width & dist
        // checks the mountings for existance & then returns the string's width
        public static double cpl_stair_string_width(DtaFilePointer obj, int c, string side)
        {
            // Results are -1 when the course has no readable BEAM MOUNT, 0 when the mount is
            // neither STRING nor LADDER or the beam is on the other side, and otherwise the
            // DEFAULT width plus distance of that mount kind.
            if (null == obj) return 0;

            string mount = "";
            bool b = obj.lobjGet("C", c, "BEAM", "MOUNT", ref mount);
            string bside = "";
            obj.lobjGet("C", c, "BEAM", "SIDE", ref bside);
            // A beam on BOTH sides always matches the requested side. Example: BEAM SIDE "BOTH"
            // and side "L" give bside "L", so a STRING mount returns DEFAULT STRING WIDTH + DIST,
            // e.g. 40 + 10 = 50.
            bside = "BOTH" == bside ? side : bside;

            double rslt = -1;
            if (!b)
            {
                rslt = -1;
            }
            else if ("STRING" == mount)
            {
                // An empty side asks for the width whichever side the beam is on.
                if (side.Length == 0)
                {
                    double width = 0;
                    // Width and distance come from the DEFAULT subtree, so all courses with the
                    // same mount kind get the same value.
                    obj.lobjGet("DEFAULT", "BEAM", "STRING", "WIDTH", ref width);
                    double dist = 0;
                    obj.lobjGet("DEFAULT", "BEAM", "STRING", "DIST", ref dist);
                    rslt = width + dist;
                }
                else if (side == bside)
                {
                    double width = 0;
                    obj.lobjGet("DEFAULT", "BEAM", "STRING", "WIDTH", ref width);
                    double dist = 0;
                    obj.lobjGet("DEFAULT", "BEAM", "STRING", "DIST", ref dist);
                    rslt = width + dist;
                }
                else
                {
                    rslt = 0;
                }
            }
            else if ("LADDER" == mount)
            {
                if (side.Length == 0)
                {
                    double width = 0;
                    obj.lobjGet("DEFAULT", "BEAM", "LADDER", "WIDTH", ref width);
                    double dist = 0;
                    obj.lobjGet("DEFAULT", "BEAM", "LADDER", "DIST", ref dist);
                    rslt = width + dist;
                }
                else if (side == bside)
                {
                    double width = 0;
                    obj.lobjGet("DEFAULT", "BEAM", "LADDER", "WIDTH", ref width);
                    double dist = 0;
                    obj.lobjGet("DEFAULT", "BEAM", "LADDER", "DIST", ref dist);
                    rslt = width + dist;
                }
                else
                {
                    rslt = 0;
                }
            }
            else
            {
                rslt = 0;
            }
            return rslt;
        } //ende cpl_stair_string_width

        // 1) reads the course's type
        // 2) returns the course's shape type "LIN","P4","P2",... derived from its segments
        public static string cpl_stair_segment_ctype(DtaFilePointer obj, int c)
        {
            if (null == obj) return "";

            // 1)
            string tp = "";
            obj.lobjGet("C", c, "TYPE", ref tp);

            object[] segml = new object[0];
            if (null != obj)
            {
                obj.dir("C", c, "SEGM", ref segml);
                if (segml.Length > 0) Array.Sort(segml);
            }

            // This is empty when the segments disagree on their side, so three segments with mixed
            // sides are not classed as P2.
            string side_l = cpl_stair_segment_sides(obj, c);

            // 2)
            string rslt = "";
            // Platforms return their stored CTYPE. For a COURSE, segments 0 and 1 give "P4" and
            // three segments all on side "L" give "P2"; no segments, three mixed-side segments, or
            // four or more give "FREE". Other types such as SPIRAL are returned as their type
            // name.
            if (tp == "PLATFORM")
                obj.lobjGet("C", c, "CTYPE", ref rslt);
            else if (tp == "COURSE")
            {
                if (segml.Length == 1) rslt = "LIN";
                else if (segml.Length == 2) rslt = "P4";
                else if (side_l.Length > 0 && segml.Length == 3) rslt = "P2";
                else rslt = "FREE";
            }
            else
                rslt = tp;
            return rslt;
        } //ende cpl_stair_segment_ctype

        // 1) returns the course's side: L or R
        // 2) or check side when there are more than one segment
        public static string cpl_stair_segment_sides(DtaFilePointer obj, int c)
        {
            if (null == obj) return "";

            string tp = "";
            obj.lobjGet("C", c, "TYPE", ref tp);

            // Sorting the course keys puts the lowest and highest course numbers first and last,
            // which the checks below use to spot the first and last course.
            object[] cours_l = new object[0];
            DataItem o = obj.get("C");
            if (null != o) o.getKeyList(ref cours_l);
            Array.Sort(cours_l);

            object[] segml = new object[0];
            if (null != obj)
            {
                obj.dir("C", c, "SEGM", ref segml);
                if (segml.Length > 0) Array.Sort(segml);
            }

            string ss = "";
            if ("PLATFORM" == tp)
                obj.lobjGet("C", c, "SIDE", ref ss);
            else
            {
                // 1)
                double rc_s = 0;
                bool rc_s_b = obj.lobjGet("DEFAULT", "INCISION", "START", ref rc_s);
                double rc_e = 0;
                bool rc_e_b = obj.lobjGet("DEFAULT", "INCISION", "END", ref rc_e);
                // A one-segment course that is the first course while DEFAULT INCISION START
                // exists, or the last course while INCISION END exists, reads segment 0's side
                // directly.
                if (segml != null && segml.Length == 1 && cours_l != null && cours_l.Length > 0 && c == (int)cours_l[0] && rc_s_b)
                    obj.lobjGet("C", c, "SEGM", 0, "SIDE", ref ss);
                else if (segml != null && segml.Length == 1 && cours_l != null && cours_l.Length > 0 && c == (int)cours_l[cours_l.Length - 1] && rc_e_b)
                    obj.lobjGet("C", c, "SEGM", 0, "SIDE", ref ss);

                // 2)
                for (int i = 0; i < segml.Length; i++)
                {
                    // Each segment's side is compared with the first side found, and one differing
                    // value returns "". Example: sides L, L, R give ""; sides L, L give "L". An
                    // empty first side is replaced by the next one, but an empty side after a
                    // filled one counts as a mismatch.
                    string s1 = "";
                    obj.lobjGet("C", c, "SEGM", (int)segml[i], "SIDE", ref s1);
                    if (ss == "") ss = s1;
                    else if (ss != s1) return "";
                }
            }
            return ss;
        } //ende cpl_stair_segment_sides

        // returns the cumulative height values per stair course
        //!this is a non-static method!
        public Cpl_Net.DataItem ath_stair_main_clst_height(DtaFilePointer obj)
        {
            // The total runs across the courses in sorted key order.
            double height_total = 0;
            DataItem d = new DataItem();
            if (null == obj) return d;

            DataItem d1 = obj.get("C");
            if (null != d1)
            {
                object[] k = new object[0];
                d1.getKeyList(ref k);
                Array.Sort(k);
                foreach (object t in k)
                {
                    string type = "";
                    obj.lobjGet("C", t, "TYPE", ref type);
                    // Only COURSE, SPIRAL and SPINDLE courses add height, and a course whose
                    // HEIGHT cannot be read adds nothing.
                    if (type == "COURSE" || type == "SPIRAL" || type == "SPINDLE")
                    {
                        double height = 0;
                        if (obj.lobjGet("C", t, "HEIGHT", ref height)) height_total += height;
                    }
                    // Every course key, platforms included, gets the running total so far.
                    // Example: C1 COURSE 1500, C2 PLATFORM, C3 COURSE 1000 give 1500, 1500, 2500.
                    d.set(t, height_total);
                }
            }
            return d;
        } //ende ath_stair_main_clst_height

        // get the one azim offset value from array of sub segms
        public double cpl_stair_segment_dir(DtaFilePointer obj, int c)
        {
            if (null == obj) return 0;

            // A course with zero or one segment returns 0, and a segment without DIR adds nothing.
            // Example: DIR values of π/2, π/2 and -π/2 on segments 0, 1 and 2 sum to 0.
            double rslt = 0;
            object[] segms = new object[0];
            DataItem d = obj.get("C",c,"SEGM");
            if (null != d) d.getKeyList(ref segms);
            Array.Sort(segms);
            // The keys are sorted and the loop starts at 1, so the DIR of the first segment by key
            // is left out and only the turns of the following segments are summed.
            for (int i = 1; i < segms.Length; i++)
            {
                double i_angle = 0;
                if (obj.lobjGet("C", c, "SEGM", segms[i], "DIR", ref i_angle)) rslt += i_angle;
            }
            return rslt;
        } //ende cpl_stair_segment_dir

        // copies the corrected segment lengths from the error data into the stair object
        public void cpl_stair_course_error_handle(DtaFilePointer obj, DataItem err)
        {
            if (null == obj) return;

            // The error data follows the stair tree's layout, C, then course, SEGM, segment, LEN
            // and a key holding a number; it is walked level by level with c_err reused as the
            // cursor.
            DataItem c_err = null;
            if (null != err) c_err = err.get("C");
            object[] c_num = new object[0];
            if (null != c_err) c_err.getKeyList(ref c_num);
            c_num = CplArray.Remove<object>(c_num, "");
            foreach (object c in c_num)
            {
                object[] seg_num = new object[0];
                c_err = null;
                if (null != err) c_err = err.get("C", c, "SEGM");
                if (null != c_err) c_err.getKeyList(ref seg_num);
                seg_num = CplArray.Remove<object>(seg_num, "");
                foreach (object seg in seg_num)
                {
                    object[] len_num = new object[0];
                    c_err = null;
                    if (null != err) c_err = err.get("C", c, "SEGM", seg, "LEN");
                    if (null != c_err) c_err.getKeyList(ref len_num);
                    len_num = CplArray.Remove<object>(len_num, "");
                    foreach (object uu in len_num)
                    {
                        double d = 0;
                        // Only entries readable as a number are written back, at the same path in
                        // obj; values in the stair object that err does not name stay as they are.
                        if (null != err && err.get("C", c, "SEGM", seg, "LEN", uu, ref d))
                        {
                            obj.lobjSet("C", c, "SEGM", seg, "LEN", uu, d);
                        }
                    }
                }
            }
        } // ende cpl_stair_course_error_handle

        // Add a course
        public int ath_stair_course_course_add(DtaFilePointer obj)
        {
            if (null == obj) return 0;

            int course = 0;
            object[] c_l = new object[0];
            obj.dir("C", ref c_l);
            // The new number is one past the largest course key, or 1 when there are none.
            // Example: keys 1, 3, 2 give 4.
            if (c_l.Length == 0) course = 1;
            else if (c_l.Length == 1) course = (int)c_l[0] + 1;
            else if (c_l.Length > 1)
            {
                // Comparing neighbouring pairs still visits every key, so course holds the maximum
                // before the increment.
                for (int i = 0; i < c_l.Length - 1; i++) course = Math.Max(course, Math.Max((int)c_l[i], (int)c_l[i + 1]));
                course++;
            }
            // course type
            obj.lobjSet("C", course, "TYPE", "COURSE");

            {
                double length = 0;
                if (obj.lobjGet("DEFAULT", "COURSE", "LEN", ref length))
                    obj.lobjSet("C", course, "SEGM", 0, "LEN", "I", length);
            }

            {
                double length = 0;
                if (obj.lobjGet("DEFAULT", "COURSE", "LEN", ref length))
                    obj.lobjSet("C", course, "SEGM", 0, "LEN", "A", length);
            }

            // SIDE 
            obj.lobjSet("C", course, "SEGM", 0, "LEN", "SIDE", "A");
            {
                string side = "";
                // The segment side comes from the spiral defaults, not the course defaults.
                if (obj.lobjGet("DEFAULT", "SPIRAL", "SIDE", ref side))
                    obj.lobjSet("C", course, "SEGM", 0, "SIDE", side);
            }

            {
                double width = 0;
                if (obj.lobjGet("DEFAULT", "COURSE", "WIDTH", ref width))
                    obj.lobjSet("C", course, "SEGM", 0, "WIDTH", width);
            }

            // Segment 0 always starts with a DIR of Math.PI / 2.
            obj.lobjSet("C", course, "SEGM", 0, "DIR", Math.PI / 2);
            // rail points to previous course
            DataItem rail = null;
            // The RAIL item is read from segment 0 of course number course - 2 and stored on the
            // new course's segment 0.
            rail = obj.get("C", course - 2, "SEGM", 0, "RAIL");
            obj.set("C", course, "SEGM", 0, "RAIL", rail);
            // height 
            {
                double height = 0;
                if (obj.lobjGet("DEFAULT", "COURSE", "HEIGHT", ref height))
                    obj.lobjSet("C", course, "HEIGHT", height);
            }
            // spiral:RotaryAngle
            {
                double rot = 0;
                if (obj.lobjGet("DEFAULT", "SPIRAL", "RC", ref rot)) obj.lobjSet("C", course, "RC", rot);
            }
            // Step count
            {
                double s = 0;
                if (obj.lobjGet("DEFAULT", "STEP", "S", ref s)) obj.lobjSet("C", course, "S", s);
            }
            //  C-Type is fixed to part
            obj.lobjSet("C", course, "CTYPE", "LIN");

            double angl = 0;
            if (obj.lobjGet("DEFAULT", "SPIRAL", "ANG", ref angl)) obj.lobjSet("C", course, "ANG", angl);
            // Start and end both begin with STEP "S" and an angle of zero.
            obj.lobjSet("C", course, "START", "STEP", "S");
            obj.lobjSet("C", course, "END", "STEP", "S");
            obj.lobjSet("C", course, "START", "ANGLE", (double)0);
            obj.lobjSet("C", course, "END", "ANGLE", (double)0);

            // BEAM SIDE variable
            DataItem beam=null;
            // The course's BEAM is a DataItem built from DEFAULT BEAM with SIDE set to BOTH.
            beam = new DataItem(obj.get("DEFAULT", "BEAM"));
            beam.set("SIDE","BOTH");
            obj.set("C", course, "BEAM", beam);

            // Returns the new course number; a null obj returns 0 before anything is written.
            return course;
        }

    } // End of Class declaration
} // End of namespace
