/*
 * Fills the stair dialog's distortion, incision and navigation controls from the edited stair's
 * stored data, and handles step and flight navigation commands. ath_stair_distort_defaults opens
 * the stair data and reads flight types, incision values, radial distortion, index-point ranges
 * and the smallest curve radius. It sets checkbox, text box, button and label states from these
 * values, then closes the data. ath_stair_step_action writes a step count or a new active flight
 * number and refreshes through ath_stair_step_defaults. The shared flag m_defaults_is_running is
 * raised while defaults load, and a step action called during that time returns without writing
 * anything.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class StairDlg : CplForm
    {


        /// <summary>
        /// Reads the active flight (ACT from the *STAIR* config) and the whole flight list, then
        /// sets every control in this part of the dialog; it writes no stair data.
        /// </summary>
        private void ath_stair_distort_defaults()
        {
            // Raised first and lowered only at the very end, so any ath_stair_step_action call
            // made while the controls below are being set does nothing.
            m_defaults_is_running = true;
            Ename ld_stair = new Ename();
            DtaFilePointer l_stair = new DtaFilePointer();
            // If editObj finds no STAIR object, l_stair stays the freshly constructed, unopened
            // pointer, and all reads below go to it.
            if (Main.editObj(ref ld_stair, "STAIR")) l_stair = DtaFilePointer.open(DtaType.kXdata, DtaFilePointer.kReadWrite, ld_stair, null);

            // The computed result is queried further down for the active flight's radius and its
            // per-step radii.
            DataItem l_bbox = cpl_stair_calc(l_stair);

            object[] st_list = new object[0];
            // Sorting makes st_list[0] the lowest flight key and the last entry the highest; if
            // dir fails, st_list stays empty and the type reads below are skipped.
            if (l_stair.dir("C", ref st_list)) Array.Sort(st_list);

            string stype = "";
            // The start type is read from the first flight and the end type from the last flight.
            // They decide whether the incision fields can be used at all.
            if (l_stair != null && st_list.Length > 0) l_stair.lobjGet(new object[] { "C", st_list[0], "TYPE" }, ref stype);
            string etype = "";
            if (l_stair != null && st_list.Length > 0) l_stair.lobjGet(new object[] { "C", st_list[st_list.Length - 1], "TYPE" }, ref etype);
            // Example: flights typed COURSE then PLATFORM make the start incision usable and the
            // end incision unavailable.
            bool is_step_list_mod = stype == "COURSE";
            bool is_t_list_mod = etype == "COURSE";

            double istart = 0;
            // The bool result records whether a value is stored at all, and that decides the
            // checkbox state below, not the value itself.
            bool is_istart = l_stair.lobjGet(new object[] { "DEFAULT", "INCISION", "START" }, ref istart);
            double iend = 0;
            bool is_iend = l_stair.lobjGet(new object[] { "DEFAULT", "INCISION", "END" }, ref iend);

            string mod = "";
            Main.cfgGet(new object[] { "*STAIR*", "COURSE_MODE" }, ref mod);

            // Start incision has three states: first flight not COURSE means both controls are
            // disabled; COURSE with a stored value means checked and editable; COURSE without one
            // means an unchecked but enabled checkbox and an empty, disabled box.
            if (is_step_list_mod)
            {
                if (is_istart)
                {
                    is_incision_start_chk.Checked = true;
                    is_incision_start_chk.Enabled = true;
                    incision_start_tb.setVal(istart);
                    incision_start_tb.Enabled = true;
                }
                else
                {
                    is_incision_start_chk.Checked = false;
                    is_incision_start_chk.Enabled = true;
                    incision_start_tb.Text = "";
                    incision_start_tb.Enabled = false;
                }
            }
            else
            {
                is_incision_start_chk.Checked = false;
                is_incision_start_chk.Enabled = false;
                incision_start_tb.Text = "";
                incision_start_tb.Enabled = false;
            }

            // ## Anschnitt verlassn
            if (is_t_list_mod)
            {
                if (is_iend)
                {
                    is_incision_end_chk.Checked = true;
                    is_incision_end_chk.Enabled = true;
                    incision_end_tb.setVal(iend);
                    incision_end_tb.Enabled = true;
                }
                else
                {
                    is_incision_end_chk.Checked = false;
                    is_incision_end_chk.Enabled = true;
                    incision_end_tb.Text = "";
                    incision_end_tb.Enabled = false;
                }
            }
            else
            {
                is_incision_end_chk.Checked = false;
                is_incision_end_chk.Enabled = false;
                incision_end_tb.Text = "";
                incision_end_tb.Enabled = false;
            }

            double dist_radial = 0;
            int act = 0;
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref act);
            string act_ctype = cpl_stair_segment_ctype(l_stair, act);
            // The active flight's own radial value wins, and only if it has none is the DEFAULT
            // value read.
            if (!l_stair.lobjGet(new object[] { "C", act, "DISTORT", "RADIAL" }, ref dist_radial)) l_stair.lobjGet(new object[] { "DEFAULT", "DISTORT", "RADIAL" }, ref dist_radial);

            // ## Anzahl der Stellpunkte
            int idx0_set = 0;
            // Each of the two index points (IDX 0 and 1) has a START and an END range, each with a
            // current SET, a MIN, a MAX and a normal NRM value; missing entries stay 0.
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "SET" }, ref idx0_set);
            int idx0_min = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "MIN" }, ref idx0_min);
            int idx0_max = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "MAX" }, ref idx0_max);
            int idx0_nrm = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "START", "NRM" }, ref idx0_nrm);
            int idx0s_set = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "SET" }, ref idx0s_set);
            int idx0s_min = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "MIN" }, ref idx0s_min);
            int idx0s_nrm = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "NRM" }, ref idx0s_nrm);
            int idx0s_max = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 0, "END", "MAX" }, ref idx0s_max);
            int idx1_set = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "SET" }, ref idx1_set);
            int idx1_min = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "MIN" }, ref idx1_min);
            int idx1_max = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "MAX" }, ref idx1_max);
            int idx1_nrm = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "START", "NRM" }, ref idx1_nrm);
            int idx1s_set = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "SET" }, ref idx1s_set);
            int idx1s_min = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "MIN" }, ref idx1s_min);
            int idx1s_nrm = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "NRM" }, ref idx1s_nrm);
            int idx1s_max = 0;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IDX", 1, "END", "MAX" }, ref idx1s_max);

            bool is_2p4 = false;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "IS_2P4" }, ref is_2p4);

            bool t_2p4_enable = false;
            l_stair.lobjGet(new object[] { "C", act, "DISTORT", "2P4_ENABLE" }, ref t_2p4_enable);

            // ## Minimale Kurvenradius laden
            double a_min = 0;
            // a_min_distort starts at the flight radius A and is lowered by every A1 or A2 stored
            // for its steps. Example: A 800 with steps A1 650 and A2 700 gives 650.
            l_bbox.get(new object[] { "C", act, "PROP", "A" }, ref a_min);
            var a_min_distort = a_min;

            object[] steps = new object[0];
            DataItem l_bbox_step = l_bbox.get(new object[] { "C", act, "STEP" });
            if (l_bbox_step != null) l_bbox_step.getKeyList(ref steps);
            // Each key from getKeyList is unboxed to int, so a non-int key would throw
            // InvalidCastException.
            foreach (int si in steps)
            {
                double a1 = 0;
                if (l_bbox.get(new object[] { "C", act, "STEP", si, "A1" }, ref a1)) a_min_distort = Math.Min(a_min_distort, a1);
                double a2 = 0;
                if (l_bbox.get(new object[] { "C", act, "STEP", si, "A2" }, ref a2)) a_min_distort = Math.Min(a_min_distort, a2);
            }

            // ## 2+4 Button fallback
            if (t_2p4_enable)
            {
                is_2p4_chk.Enabled = true;
                is_2p4_chk.Checked = is_2p4;
            }
            else
            {
                is_2p4_chk.Enabled = false;
                is_2p4_chk.Checked = false;
            }

            // In PLATFORM course mode the radial distortion cannot be edited and the
            // minimum-radius label is blanked.
            if (mod == "PLATFORM")
            {
                radial_tb.Text = "";
                radial_tb.Enabled = false;
                a_min_distort_lbl2.Text = "";
            }
            else
            {
                radial_tb.setVal(dist_radial);
                radial_tb.Enabled = true;

                // The radius is multiplied by m_scale and formatted with one decimal in the
                // current length units.
                string txt = ""; Methods.LabelFormatVal(ref txt, a_min_distort * m_scale, "kFloat", 1, Main.lunits(), true);
                a_min_distort_lbl2.Text = txt;
            }

            // ## Stellpunkte festlegen
            object[] test_idx = new object[0];
            Button[] btns2;
            Button btn;
            // Whether dir finds entries under IDX 0 decides if that index point exists; if it does
            // not, all six of its buttons are disabled.
            if (l_stair.dir(new object[] { "C", act, "DISTORT", "IDX", 0 }, ref test_idx))
            {
                // Start plus is enabled while SET is above MIN, start minus while SET is below
                // MAX, and normal while SET differs from NRM. End plus uses MAX - 1 as its limit:
                // with MAX 5, a SET of 3 enables it and a SET of 4 does not.
                idx0_start_plus_btn.Enabled = idx0_min < idx0_set;
                idx0_start_minus_btn.Enabled = idx0_set < idx0_max;
                idx0_start_nrm_btn.Enabled = idx0_set != idx0_nrm;
                idx0_end_plus_btn.Enabled = idx0s_set < idx0s_max - 1;
                idx0_end_minus_btn.Enabled = idx0s_min < idx0s_set;
                idx0_end_nrm_btn.Enabled = idx0s_set != idx0s_nrm;
            }
            else
            {
                btns2 = new Button[] { idx0_start_nrm_btn, idx0_start_plus_btn, idx0_start_minus_btn, idx0_end_nrm_btn, idx0_end_plus_btn, idx0_end_minus_btn };
                foreach (var tempLoopVar_btn in btns2)
                {
                    btn = tempLoopVar_btn;
                    btn.Enabled = false;
                }
            }

            // Cleared before the second listing so the IDX 1 check starts from an empty array.
            test_idx = new object[0];
            if (l_stair.dir(new object[] { "C", act, "DISTORT", "IDX", 1 }, ref test_idx))
            {
                idx1_start_plus_btn.Enabled = idx1_min < idx1_set;
                idx1_start_minus_btn.Enabled = idx1_set < idx1_max;
                idx1_start_nrm_btn.Enabled = idx1_set != idx1_nrm;
                idx1_end_plus_btn.Enabled = idx1s_set < idx1s_max - 1;
                idx1_end_minus_btn.Enabled = idx1s_min < idx1s_set;
                idx1_end_nrm_btn.Enabled = idx1s_set != idx1s_nrm;
            }
            else
            {
                btns2 = new Button[] { idx1_start_nrm_btn, idx1_start_plus_btn, idx1_start_minus_btn, idx1_end_nrm_btn, idx1_end_plus_btn, idx1_end_minus_btn };
                foreach (var tempLoopVar_btn in btns2)
                {
                    btn = tempLoopVar_btn;
                    btn.Enabled = false;
                }
            }

            // ## first/prev/etc buttons
            if (st_list.Length <= 1)
            {
                first5_btn.Enabled = false;
                prev5_btn.Enabled = false;
                last5_btn.Enabled = false;
                next5_btn.Enabled = false;
            }
            else if (st_list.Length > 0 && act == (int)st_list[0])
            {
                first5_btn.Enabled = false;
                prev5_btn.Enabled = false;
                next5_btn.Enabled = st_list.Length > 1;
                last5_btn.Enabled = st_list.Length > 1;
            }
            else if (st_list.Length > 0 && act == (int)st_list[st_list.Length - 1])
            {
                last5_btn.Enabled = false;
                next5_btn.Enabled = false;
                prev5_btn.Enabled = st_list.Length > 1;
                first5_btn.Enabled = st_list.Length > 1;
            }
            else
            {
                first5_btn.Enabled = true;
                prev5_btn.Enabled = true;
                last5_btn.Enabled = true;
                next5_btn.Enabled = true;
            }

            // ## acts
            int acb_num = 0;
            // The label shows the 1-based flight number and its type. Example: ACT 2 with TYPE
            // COURSE gives 3 followed by the ATH_STAIR_129 text.
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref acb_num);
            string acb_ctype = ""; l_stair.lobjGet(new object[] { "C", acb_num, "TYPE" }, ref acb_ctype);
            if ("COURSE" == acb_ctype) acb_ctype = Main.getMsg("ATH_STAIR_129", "Lauf");
            else if ("SPIRAL" == acb_ctype) acb_ctype = Main.getMsg("ATH_STAIR_151", "Wendel");
            else if ("SPINDLE" == acb_ctype) acb_ctype = Main.getMsg("ATH_STAIR_152", "Spindel");
            else acb_ctype = Main.getMsg("ATH_STAIR_113", "Podest");
            label4.Text = (acb_num + 1) + " " + acb_ctype;


            // ## Bildchen
            ath_stair_image();

            DtaFilePointer.close(ref l_stair);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Reads the active flight and its step values, then performs the command named by key and
        /// refreshes the step controls through ath_stair_step_defaults.
        /// </summary>
        private void ath_stair_step_action(string key)
        {
            // Skips all work while ath_stair_distort_defaults is filling controls, so programmatic
            // changes write nothing.
            if (m_defaults_is_running) return;

            Ename ld_ctrl = new Ename();
            DtaFilePointer l_ctrl = new DtaFilePointer();
            if (Main.editObj(ref ld_ctrl, "STAIR")) l_ctrl = DtaFilePointer.open(DtaType.kXdata, DtaFilePointer.kReadWrite, ld_ctrl, null);

            var g_cfg = Main.cfgGet("*STAIR*");
            object[] test_list = new object[0];
            // Sorted, so test_list[0] and the last entry are the lowest and highest flight keys.
            if (l_ctrl.dir("C", ref test_list)) Array.Sort(test_list);

            int act = 0;
            if (g_cfg != null) g_cfg.get("ACT", ref act);
            // An ACT that is not a flight key is replaced by the lowest key. Example: keys 0, 1, 2
            // and ACT 3 give act 0.
            if (test_list.Length > 0 && !CplArray.Contains(test_list, act)) act = (int)test_list[0];

            double step_amin = 0;
            l_ctrl.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref step_amin);
            double step_s = 0;
            l_ctrl.lobjGet(new object[] { "C", act, "S" }, ref step_s);
            double step_h = 0;
            l_ctrl.lobjGet(new object[] { "C", act, "Y" }, ref step_h);
            int step_num = 0;
            l_ctrl.lobjGet(new object[] { "C", act, "STEP", "NBR" }, ref step_num);

            string mod = "";
            Main.cfgGet(new object[] { "*STAIR*", "STEP_MODE" }, ref mod);

            // ## kit actions
            if (key == "is_nbr")
            {
                // is_nbr resets the active flight's step count to 0.
                l_ctrl.set(new object[] { "C", act, "STEP", "NBR" }, 0);
                ath_stair_step_defaults();
            }
            else if (key == "step_nbr_plus")
            {
                // Plus and minus write NBR plus or minus 1 without bounds, so minus from 0 stores
                // -1.
                int k = step_num + 1;
                l_ctrl.set(new object[] { "C", act, "STEP", "NBR" }, k);
                ath_stair_step_defaults();
            }
            else if (key == "step_nbr_minus")
            {
                int k = step_num - 1;
                l_ctrl.set(new object[] { "C", act, "STEP", "NBR" }, k);
                ath_stair_step_defaults();
            }
            else if (key == "first")
            {
                // Every navigation key changes ACT in the config and clears COURSE_MODE before
                // refreshing.
                if (test_list != null && test_list.Length > 0) Main.cfgSet(new object[] { "*STAIR*", "ACT" }, test_list[0]);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_step_defaults();
            }
            else if (key == "prev")
            {
                // prev and next store act minus or plus 1 unchecked; a number that is not a flight
                // key falls back to the lowest key the next time this method runs.
                Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act - 1);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_step_defaults();
            }
            else if (key == "next")
            {
                Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act + 1);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_step_defaults();
            }
            else if (key == "last")
            {
                if (test_list != null && test_list.Length > 0) Main.cfgSet(new object[] { "*STAIR*", "ACT" }, test_list[test_list.Length - 1]);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_step_defaults();
            }

            // An unrecognised key opens and closes the data without changing anything.
            DtaFilePointer.close(ref l_ctrl);
        }
    }
}
