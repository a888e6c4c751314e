/*
 * Fills the stair dialog's preset controls from the default values stored in a stair document, for
 * one feature section at a time. The section is picked by the configured PRESET_MODE string, and
 * the document's DEFAULT/BEAM/MOUNT value decides which of the string, girder and ladder
 * checkboxes is ticked and whether their sections are editable. Each branch first reads its values
 * by path from the document pointer, then writes them into text boxes, radio buttons and combo
 * boxes, enabling or blanking dependent fields. For the string and girder sections, a stored join
 * style that the style pool does not offer is replaced by the first pool key and written back to
 * the document. After any branch, the sketch is refreshed, the popup layout shows the panel for
 * the chosen mode, and the document pointer is closed.
 */
#region Using directives

using System;
using System.Windows.Forms;

using Cpl_Net;
using LanlaVo;
using SolriNia.Basics;

#endregion

namespace SolriNia.Dialoge
{
    public partial class StairDlg : CplForm
    {
        //=======================================================================
        //
        //   preset_defaults
        //
        //=======================================================================
        private void ath_stair_preset_defaults()
        {
            // The flag is raised before any control is touched and cleared only as the last step,
            // so it covers every programmatic change of Checked, Text and Enabled made below.
            this.m_defaults_is_running = true;

            // patt is filled by editObj, passed by ref. It names the object that is opened when
            // editing.
            Ename patt = new Ename();
            // The pointer starts default-constructed and is replaced only when editObj reports a
            // STAIR object to edit. Every lobjGet below runs on whichever pointer results.
            DtaFilePointer ptth = new DtaFilePointer();

            // Doc, falls bearbeitet werden soll
            if (Cpl_Net.Main.editObj(ref patt, "STAIR"))
                ptth = DtaFilePointer.open(DtaType.ATT, DtaFilePointer.kReadWrite, patt, null);

            // Preset-Modus aus Konfig entnehmen
            DataItem dat = Cpl_Net.Main.cfgGet("*STAIR*");
            int preset = 0;
            if (dat != null) dat.get("ACT", ref preset);

            // FRs
            object[] presets = new object[] {};
            if (ptth.dir("P", ref presets))
                Array.Sort(presets);
            if (presets.Length > 0 && !CplArray.Contains(presets, preset))
                preset = (int)presets[presets.Length - 1];

            //-----------------------------------------------------------------------
            // Vorgabe Tragwerkmodus lesen
            string frg_modus = "";
            // frg_modus is read for every mode, not only the beam modes. It drives the three
            // checkboxes just below and, in the STRING, GIRDER and LADDER branches, whether that
            // section's inputs are enabled.
            ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "MOUNT" }, ref frg_modus);

            //-----------------------------------------------------------------------
            // Steuerung Treppenmerkmale lesen
            string attr_mode = "";
            // attr_mode selects the single section filled below and the popup shown at the end. A
            // value matching none of the branches fills nothing, and it reaches the default case
            // of the closing switch.
            Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "PRESET_MODE" }, ref attr_mode);

            //-----------------------------------------------------------------------
            // Vorgabe Tragwerkmodus anzeigen
            if (frg_modus == "STRING")
            {
                // Exactly one of the three beam checkboxes ends up ticked for STRING, GIRDER or
                // LADDER. Any other stored value, including an empty one, clears all three.
                preset_string_chk_mp.InternalCheckBox.Checked = true;
                preset_girder_chk_mp.InternalCheckBox.Checked = false;
                preset_ladder_chk_mp.InternalCheckBox.Checked = false;
            }
            else if (frg_modus == "GIRDER")
            {
                preset_string_chk_mp.InternalCheckBox.Checked = false;
                preset_girder_chk_mp.InternalCheckBox.Checked = true;
                preset_ladder_chk_mp.InternalCheckBox.Checked = false;
            }
            else if (frg_modus == "LADDER")
            {
                preset_string_chk_mp.InternalCheckBox.Checked = false;
                preset_girder_chk_mp.InternalCheckBox.Checked = false;
                preset_ladder_chk_mp.InternalCheckBox.Checked = true;
            }
            else // MOUNT
            {
                preset_string_chk_mp.InternalCheckBox.Checked = false;
                preset_girder_chk_mp.InternalCheckBox.Checked = false;
                preset_ladder_chk_mp.InternalCheckBox.Checked = false;
            }

            //=======================================================================
            //                            COURSE-Modus ?
            if (attr_mode == "COURSE")
            {
                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                double height = 0;
                // Each lobjGet takes its variable by ref, so the initialised value (0, "" or
                // false) stays in place whenever nothing is written into it. The same holds for
                // every read in the branches below.
                ptth.lobjGet(new object[] { "DEFAULT", "COURSE", "HEIGHT" }, ref height);

                double len = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "COURSE", "LEN" }, ref len);

                double width = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "COURSE", "WIDTH" }, ref width);

                double wd = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "COURSE", "WALK_D" }, ref wd);

                double wr = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "COURSE", "WALK_R" }, ref wr);

                // liegt die Durchgang für die Steigzone relativ in der str oder im step?
                string wrel = "";
                // wrel is compared only with "I" and "A" further down. Any other value leaves both
                // relation radios unchecked.
                ptth.lobjGet(new object[] { "DEFAULT", "COURSE", "WALK_REL" }, ref wrel);
                // hrd in die Höhe rein rechnen (Wert ist für rel=STEP falsch)

                bool wrhr = false;
                ptth.lobjGet(new object[] { "DEFAULT", "COURSE", "WALK_HR" }, ref wrhr);

                // START and END are read from the STEP subtree, even though this is the COURSE
                // branch. Their values set the start and end radios here.
                string start = "";
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "START" }, ref start);
                string end = "";
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "END" }, ref end);

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                height_tb.setVal(height);
                len_tb.setVal(len);
                width_tb.setVal(width);

                // Each radio's Checked gets the result of an exact string comparison. For start
                // "A", the A radio is true and the S radio is false; for an empty or unknown
                // start, both are false. The same applies to end.
                start_is_a_radio.Checked = "A" == start ? true : false;
                start_is_s_radio.Checked = "S" == start ? true : false;
                end_is_a_radio.Checked = "A" == end ? true : false;
                end_is_s_radio.Checked = "S" == end ? true : false;

                // The walk distances go straight into their text boxes without checks on range or
                // sign.
                wl_d_tb.setVal(wd);
                wl_r_tb.setVal(wr);
                // The boolean read from WALK_HR maps directly onto the checkbox. It is false when
                // nothing was written into wrhr.
                is_rel_hr_chk.Checked = wrhr ? true : false;
                // These two radios are set independently. A stored "I" checks only the first, a
                // stored "A" only the second, and anything else unchecks both.
                is_rel_i_radio.Checked = "I" == wrel ? true : false;
                is_rel_a_radio.Checked = "A" == wrel ? true : false;
            }
            //=======================================================================
            //                            STEP-Modus ?
            else if (attr_mode == "STEP")
            {
                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                double v = 0;
                // The STEP branch reads fifteen values in one block before touching any control,
                // so the control updates below work only on these locals.
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "VAL" }, ref v);
                double v_min = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MIN" }, ref v_min);
                double v_max = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MAX" }, ref v_max);
                double s = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "S" }, ref s);
                double s_min = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min);
                double s_max = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max);
                double hs = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "S_THICK" }, ref hs);
                double u = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "U" }, ref u);
                double a = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "A" }, ref a);
                double a_min = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);
                double a_max = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);
                double a_f = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "A_FIX" }, ref a_f);
                double ha = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "A_THICK" }, ref ha);
                bool af = false;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "IS_A_FIX" }, ref af);
                bool si = false;
                ptth.lobjGet(new object[] { "DEFAULT", "STEP", "S_INTER" }, ref si);

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                val_tb.setVal(v);
                val_min_tb.setVal(v_min);
                val_max_tb.setVal(v_max);
                // The A value with its minimum, maximum and thickness, and the S value with its
                // minimum and maximum, go into their boxes whatever the fix and thickness flags
                // say. Only the fix, U and S thickness boxes depend on flags.
                a_tb.setVal(a);
                a_min_step_tb.setVal(a_min);
                a_max_tb.setVal(a_max);
                a_thick_tb.setVal(ha);
                s_tb.setVal(s);
                s_min_tb.setVal(s_min);
                s_max_tb.setVal(s_max);

                s_tb.setVal(s);
                // With IS_A_FIX set, the fix box is filled and enabled. Whether U is editable then
                // depends on S_INTER. Without the fix, the fix box is blanked and disabled, and U
                // is always shown and enabled.
                if (af)
                {
                    is_a_fix_chk.Checked = true;
                    a_fix_tb.setVal(a_f);
                    a_fix_tb.Enabled = true;

                    // Case table: fixed and not S_INTER gives an empty, disabled U box; fixed and
                    // S_INTER gives U shown and enabled; not fixed gives U shown and enabled
                    // regardless of S_INTER.
                    if (!si)
                    {
                        // Setting Text to "" rather than calling setVal keeps the box visibly
                        // empty instead of showing a zero.
                        u_tb.Text = "";
                        u_tb.Enabled = false;
                    }
                    else
                    {
                        u_tb.setVal(u);
                        u_tb.Enabled = true;
                    }
                }
                else
                {
                    // The not-fixed case clears the fix box text as well as unticking the
                    // checkbox, so no earlier fix value remains visible.
                    is_a_fix_chk.Checked = false;
                    a_fix_tb.Text = "";
                    a_fix_tb.Enabled = false;
                    u_tb.setVal(u);
                    u_tb.Enabled = true;
                }

                //-----------------------------------------------------------------------
                if (hs == 0)
                {
                    // Without a thickness, both S placement radios are disabled but their Checked
                    // state is left as it was.
                    is_thick_chk.Checked = false;
                    s_thick_tb.Text = "";
                    s_thick_tb.Enabled = false;
                    is_s_inter_radio.Enabled = false;
                    is_s_back_radio.Enabled = false;
                }
                else
                {
                    // With a thickness, the placement radios are enabled and set as a pair from
                    // S_INTER: true checks the inter radio, false checks the back radio, so
                    // exactly one is checked.
                    is_thick_chk.Checked = true;
                    s_thick_tb.setVal(hs);
                    s_thick_tb.Enabled = true;
                    is_s_inter_radio.Enabled = true;
                    is_s_back_radio.Enabled = true;
                    is_s_inter_radio.Checked = si ? true : false;
                    is_s_back_radio.Checked = si ? false : true;
                }
            }
            //=======================================================================
            //                            DISTORT-Modus ?
            else if (attr_mode == "DISTORT")
            {
                // Four of the six method radios are disabled before the stored method is applied.
                // The radial and evolute radios are not touched here.
                Control[] ctrls = new Control[] {
					method_arc_radio, method_angle_radio,
					method_trapez_radio, method_batch_radio
				  };
                // A stored method of ARC, ANGLE, TRAPEZ or BATCH still checks its radio below,
                // even though that radio stays disabled.
                foreach (Control ctrl in ctrls) ctrl.Enabled = false;

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                string method = "";
                // METHOD chooses which of the stairwell and radial values goes into the shared
                // radius box and whether A_MIN is editable.
                ptth.lobjGet(new object[] { "DEFAULT", "DISTORT", "METHOD" }, ref method);
                double stairwell = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "DISTORT", "STAIRWELL" }, ref stairwell);
                double a_min = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "DISTORT", "A_MIN" }, ref a_min);
                double radial = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "DISTORT", "RADIAL" }, ref radial);

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                if (method == "RADIAL")
                {
                    method_radial_radio.Checked = true;
                    // The same label switches its text between the radius caption and the
                    // stairwell-radius caption, because one text box carries either value.
                    radius_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_STAIR_231", "Radius");
                    stairwell_distort_tb.setVal(radial);
                    // For RADIAL the A_MIN box is emptied and disabled, so the a_min value read
                    // above is not shown.
                    a_min_distort_tb.Text = "";
                    a_min_distort_tb.Enabled = false;
                }
                else if (method == "EVOLUTE")
                {
                    method_evolute_radio.Checked = true;
                    radius_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_STAIR_223", "Radius Treppenauge");
                    stairwell_distort_tb.setVal(stairwell);
                    a_min_distort_tb.setVal(a_min);
                    a_min_distort_tb.Enabled = true;
                }
                else if (method == "ARC")
                {
                    method_arc_radio.Checked = true;
                    radius_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_STAIR_223", "Radius Treppenauge");
                    stairwell_distort_tb.setVal(stairwell);
                    a_min_distort_tb.setVal(a_min);
                    a_min_distort_tb.Enabled = true;
                }
                else if (method == "ANGLE")
                {
                    method_angle_radio.Checked = true;
                    radius_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_STAIR_223", "Radius Treppenauge");
                    stairwell_distort_tb.setVal(stairwell);
                    a_min_distort_tb.setVal(a_min);
                    a_min_distort_tb.Enabled = true;
                }
                else if (method == "TRAPEZ")
                {
                    method_trapez_radio.Checked = true;
                    radius_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_STAIR_223", "Radius Treppenauge");
                    stairwell_distort_tb.setVal(stairwell);
                    a_min_distort_tb.setVal(a_min);
                    a_min_distort_tb.Enabled = true;
                }
                else if (method == "BATCH")
                {
                    method_batch_radio.Checked = true;
                    radius_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_STAIR_223", "Radius Treppenauge");
                    stairwell_distort_tb.setVal(stairwell);
                    a_min_distort_tb.setVal(a_min);
                    a_min_distort_tb.Enabled = true;
                }
            }
            //=======================================================================
            //                            SPIRAL-Modus ?
            else if (attr_mode == "SPIRAL")
            {
                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                double a_min = 0;
                // The spiral branch reads five values; rc, a_min and ang are shown in text boxes,
                // and SIDE sets the direction radios.
                ptth.lobjGet(new object[] { "DEFAULT", "SPIRAL", "A_MIN" }, ref a_min);
                double ang = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "SPIRAL", "ANG" }, ref ang);
                string side = "";
                ptth.lobjGet(new object[] { "DEFAULT", "SPIRAL", "SIDE" }, ref side);
                double rc = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "SPIRAL", "RC" }, ref rc);
                double rcl = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "SPIRAL", "RCL" }, ref rcl);

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                rc_tb.setVal(rc);
                a_min_spiral_tb.setVal(a_min);
                ang_tb.setVal(ang);

                // The two direction radios are set as a complement: "R" checks right, and every
                // other value, including an empty one, checks left.
                right_radio.Checked = "R" == side ? true : false;
                left_radio.Checked = "R" == side ? false : true;
            }
            //=======================================================================
            //                            PLATFORM-Modus ?
            else if (attr_mode == "PLATFORM")
            {
                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                double stairwell = 0;
                // STAIRWELL feeds one text box whose label depends on IS_ARCH: a radius caption
                // when arched, a width caption otherwise.
                ptth.lobjGet(new object[] { "DEFAULT", "PLATFORM", "STAIRWELL" }, ref stairwell);
                bool is_arch = false;
                ptth.lobjGet(new object[] { "DEFAULT", "PLATFORM", "IS_ARCH" }, ref is_arch);

                // The PLATFORM and FLOOR subtrees are read with the same six keys (THICK, DX,
                // CONS, FLOOR, CEIL, WALL). They fill the p_ and f_ control groups respectively.
                double p_thick = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "PLATFORM", "THICK" }, ref p_thick);
                double p_dx = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "PLATFORM", "DX" }, ref p_dx);
                string p_cons = "";
                ptth.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref p_cons);

                double p_floor = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "PLATFORM", "FLOOR" }, ref p_floor);
                double p_ceil = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CEIL" }, ref p_ceil);
                double p_wall = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "PLATFORM", "WALL" }, ref p_wall);

                double f_thick = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "FLOOR", "THICK" }, ref f_thick);
                double f_dx = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "FLOOR", "DX" }, ref f_dx);
                string f_cons = "";
                ptth.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref f_cons);

                double f_floor = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "FLOOR", "FLOOR" }, ref f_floor);
                double f_ceil = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "FLOOR", "CEIL" }, ref f_ceil);
                double f_wall = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "FLOOR", "WALL" }, ref f_wall);


                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                if (is_arch)
                {
                    // Exactly one of the arch and line radios is checked, chosen only by the
                    // boolean.
                    is_arch_radio.Checked = true;
                    stairwell_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_STAIR_231", "Radius");
                }
                else
                {
                    is_line_radio.Checked = true;
                    stairwell_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_STAIR_138", "Breite");
                }
                // The stairwell value is shown in both cases. Only the label changes.
                stairwell_platform_tb.setVal(stairwell);

                // This pre-selection checks the ceiling radio for "PLATFORM" and the landing radio
                // for every other value. It is the only radio change when CONS is none of WALL,
                // PLATFORM or LANDING, and in that case the p_ text boxes keep their earlier
                // state.
                if ("PLATFORM" == p_cons) is_ceiling_radio.Checked = true;
                else is_landing_radio.Checked = true;

                // Per-construction table: WALL enables floor and wall and blanks thickness, dx and
                // ceiling; PLATFORM enables all five; LANDING blanks and disables all five.
                if (p_cons == "WALL")
                {
                    // For WALL, the landing radio checked just above is replaced by the wall
                    // radio.
                    is_wall_radio.Checked = true;
                    p_thick_tb.Text = "";
                    p_thick_tb.Enabled = false;
                    p_dx_tb.Text = "";
                    p_dx_tb.Enabled = false;
                    p_floor_tb.setVal(p_floor);
                    p_floor_tb.Enabled = true;
                    p_wall_tb.setVal(p_wall);
                    p_wall_tb.Enabled = true;
                    p_ceil_tb.Text = "";
                    p_ceil_tb.Enabled = false;
                }
                else if (p_cons == "PLATFORM")
                {
                    // For PLATFORM, every p_ box is filled from the values read above and enabled.
                    is_ceiling_radio.Checked = true;
                    p_thick_tb.setVal(p_thick);
                    p_thick_tb.Enabled = true;
                    p_dx_tb.setVal(p_dx);
                    p_dx_tb.Enabled = true;
                    p_floor_tb.setVal(p_floor);
                    p_floor_tb.Enabled = true;
                    p_wall_tb.setVal(p_wall);
                    p_wall_tb.Enabled = true;
                    p_ceil_tb.setVal(p_ceil);
                    p_ceil_tb.Enabled = true;
                }
                else if (p_cons == "LANDING")
                {
                    // For LANDING, every p_ box is emptied with Text = "" and disabled, so stale
                    // numbers from an earlier fill do not remain.
                    is_landing_radio.Checked = true;
                    p_thick_tb.Text = "";
                    p_thick_tb.Enabled = false;
                    p_dx_tb.Text = "";
                    p_dx_tb.Enabled = false;
                    p_floor_tb.Text = "";
                    p_floor_tb.Enabled = false;
                    p_wall_tb.Text = "";
                    p_wall_tb.Enabled = false;
                    p_ceil_tb.Text = "";
                    p_ceil_tb.Enabled = false;
                }

                // The floor group follows the same scheme with PLATFORM (all five enabled), FLOOR
                // (only the floor box) and LANDING (none). Any other FLOOR/CONS value leaves the
                // floor radios and boxes untouched.
                if (f_cons == "PLATFORM")
                {
                    is_platform_radio.Checked = true;
                    f_thick_tb.setVal(f_thick);
                    f_thick_tb.Enabled = true;
                    f_dx_tb.setVal(f_dx);
                    f_dx_tb.Enabled = true;
                    f_floor_tb.setVal(f_floor);
                    f_floor_tb.Enabled = true;
                    f_wall_tb.setVal(f_wall);
                    f_wall_tb.Enabled = true;
                    f_ceil_tb.setVal(f_ceil);
                    f_ceil_tb.Enabled = true;
                }
                else if (f_cons == "FLOOR")
                {
                    is_floor_radio.Checked = true;
                    f_thick_tb.Text = "";
                    f_thick_tb.Enabled = false;
                    f_dx_tb.Text = "";
                    f_dx_tb.Enabled = false;
                    f_floor_tb.setVal(f_floor);
                    f_floor_tb.Enabled = true;
                    f_wall_tb.Text = "";
                    f_wall_tb.Enabled = false;
                    f_ceil_tb.Text = "";
                    f_ceil_tb.Enabled = false;
                }
                else if (f_cons == "LANDING")
                {
                    // A stored FLOOR/CONS of "LANDING" is shown by checking the stair radio.
                    is_stair_radio.Checked = true;
                    f_thick_tb.Text = "";
                    f_thick_tb.Enabled = false;
                    f_dx_tb.Text = "";
                    f_dx_tb.Enabled = false;
                    f_floor_tb.Text = "";
                    f_floor_tb.Enabled = false;
                    f_wall_tb.Text = "";
                    f_wall_tb.Enabled = false;
                    f_ceil_tb.Text = "";
                    f_ceil_tb.Enabled = false;
                }
            }
            //=======================================================================
            //                            STRING
            else if (attr_mode == "STRING")
            {
                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                string lead = "0"; // SuitType::# !!!
                // In this branch lead stays at the fixed "0" and is not read from the document. It
                // is only passed on to the style lookup below.
                double width = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "WIDTH" }, ref width);
                double dist = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "DIST" }, ref dist);
                double top = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "TOP" }, ref top);
                double bot = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "BOT" }, ref bot);
                double height = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "HEIGHT" }, ref height);
                bool is_bot = false;
                // IS_BOT decides whether the shared bottom box shows BOT or HEIGHT further down.
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "IS_BOT" }, ref is_bot);

                //-----------------------------------------------------------------------
                string cons_f_w = "";
                // The floor construction selects the departure style pool. Example: a stored
                // "FLOOR" becomes "WALL" before the lookup, while "PLATFORM" or "LANDING" pass
                // through unchanged.
                ptth.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref cons_f_w);
                cons_f_w = "FLOOR" == cons_f_w ? "WALL" : cons_f_w;
                string depart_name_val = "";
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "DEPART", "STYLE" }, ref depart_name_val);
                // The departure pool is built from the beam kind, lead, end and construction. It
                // may be null, and every use below checks for that first.
                DataItem depart_pool = ath_stair_beam_join_styles("STRING", lead, "DEPART", cons_f_w);

                string cons_p = "";
                // The arrival pool uses the platform construction as stored, without the
                // FLOOR-to-WALL mapping applied on the departure side.
                ptth.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref cons_p);
                string arrive_name_val = "";
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "ARRIVE", "STYLE" }, ref arrive_name_val);
                DataItem arrive_pool = ath_stair_beam_join_styles("STRING", lead, "ARRIVE", cons_p);

                // wenn im der Setup komisch initialisiert ist => setup
                object[] keys = new object[] { };
                // keys is reset before each lookup, so a null pool leaves an empty key list and
                // skips the repair step.
                if (depart_pool != null)
                    depart_pool.getKeyList(ref keys);
                // Repair step: when the pool offers keys but none equals the stored style name,
                // the first key becomes the style. It is written back to the document, and the
                // matching PARM entry is cleared with null. An empty pool or a matching name
                // changes nothing.
                if (keys != null && keys.Length > 0 && !CplArray.Contains(keys, depart_name_val))
                {
                    depart_name_val = (string)keys[0];
                    // Writing the style back makes the document agree with the combo box selection
                    // made below. Example: stored "X" and pool keys {"A","B"} give "A" in the
                    // document and the selection of A's entry.
                    ptth.lobjSet(new object[] { "DEFAULT", "BEAM", "STRING", "DEPART", "STYLE" }, depart_name_val);
                    // PARM is cleared together with STYLE, so parameters saved for the old style
                    // are not kept for the replacement.
                    ptth.lobjSet(new object[] { "DEFAULT", "BEAM", "STRING", "DEPART", "PARM" }, null);
                }

                // wenn im der Setup komisch initialisiert ist => setup
                keys = new object[] { };
                // The arrival repair runs the same way, on its own key list and its own STYLE/PARM
                // paths.
                if (arrive_pool != null)
                    arrive_pool.getKeyList(ref keys);
                if (keys != null && keys.Length > 0 && !CplArray.Contains(keys, arrive_name_val))
                {
                    arrive_name_val = (string)keys[0];
                    ptth.lobjSet(new object[] { "DEFAULT", "BEAM", "STRING", "ARRIVE", "STYLE" }, arrive_name_val);
                    ptth.lobjSet(new object[] { "DEFAULT", "BEAM", "STRING", "ARRIVE", "PARM" }, null);
                }

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                width_string_tb.setVal(width);
                // Width, distance and top go into their boxes whatever the beam mode is. Enabling
                // depends on frg_modus at the end of this branch.
                dist_string_tb.setVal(dist);
                top_string_tb.setVal(top);

                //-----------------------------------------------------------------------
                if (is_bot)
                {
                    // With IS_BOT set, the shared box shows BOT and the checkbox caption reads as
                    // the bottom-edge text.
                    is_bot_chk.Checked = true;
                    bot_string_tb.setVal(bot);
                    is_bot_chk.Text = Cpl_Net.Main.getMsg("ATH_STAIR_212", "Unterer Besteck");
                }
                else
                {
                    // Without IS_BOT, the same box shows HEIGHT instead, and the checkbox caption
                    // changes to the height text. The two values never appear at the same time.
                    is_bot_chk.Checked = false;

                    bot_string_tb.setVal(height);
                    is_bot_chk.Text = Cpl_Net.Main.getMsg("ATH_STAIR_207", "Höhe");
                }

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                int jidx = -1;
                // The list is cleared first, so a repeated fill does not append duplicates.
                depart_style_cb.Items.Clear();
                // The key list is fetched again here because the variable was overwritten by the
                // arrival repair step.
                keys = new object[] { };
                if (depart_pool != null)
                    depart_pool.getKeyList(ref keys);
                // Items are appended in key order and non-string keys are skipped. The selection
                // index is the list position of the item whose key matches the stored name.
                for (int j = 0; j < keys.Length; j++)
                {
                    if (keys[j].GetType() == typeof(string))
                    {
                        string nm = "";
                        // get is only reached when the pool returned keys, so depart_pool is not
                        // null here. The display text comes from the pool entry, while matching
                        // against the stored name uses the key.
                        depart_pool.get(keys[j], ref nm);
                        int pos = depart_style_cb.Items.Add(nm);
                        if (depart_name_val == keys[j].ToString()) jidx = pos;
                    }
                }
                // A selection is made only when a key matched. Otherwise the combo box has items
                // but no selected entry.
                if (!(jidx == -1))
                    depart_style_cb.SelectedIndex = jidx;

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                int kidx = -1;
                // Same fill as for departure, for the arrival combo box. Example: keys {"K1", 7,
                // "K2"} with a stored name "K2" add two entries at positions 0 and 1, so kidx
                // becomes 1.
                arrive_style_cb.Items.Clear();
                keys = new object[] { };
                if (arrive_pool != null)
                    arrive_pool.getKeyList(ref keys);
                for (int k = 0; k < keys.Length; k++)
                {
                    if (keys[k].GetType() == typeof(string))
                    {
                        string nm = "";
                        arrive_pool.get(keys[k], ref nm);
                        int pos = arrive_style_cb.Items.Add(nm);
                        if (arrive_name_val == keys[k].ToString()) kidx = pos;
                    }
                }
                if (!(kidx == -1))
                    arrive_style_cb.SelectedIndex = kidx;

                // Inputs of the STRING section are editable only when the document's mount mode is
                // also STRING. In every other case, all nine controls are disabled while still
                // showing the values filled above.
                if ("STRING" == frg_modus)
                {
                    Control[] ctrls = new Control[] {
						width_string_tb, dist_string_tb, top_string_tb, is_bot_chk,
						bot_string_tb, depart_style_cb, depart_edit_btn,
						arrive_style_cb, arrive_edit_btn
					  };
                    // Enabling here includes bot_string_tb. That box has no enable step of its own
                    // in this branch.
                    foreach (Control ctrl in ctrls) ctrl.Enabled = true;
                }
                else
                {
                    Control[] ctrls = new Control[] {
						width_string_tb, dist_string_tb, top_string_tb, is_bot_chk,
						bot_string_tb, depart_style_cb, depart_edit_btn,
						arrive_style_cb, arrive_edit_btn
					  };
                    foreach (Control ctrl in ctrls) ctrl.Enabled = false;
                }
            }
            //=======================================================================
            //                            GIRDER
            else if (attr_mode == "GIRDER")
            {
                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                string girder_type = "";
                // TYPE chooses between side mounting ("S") and every other value, which is treated
                // as mid mounting.
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "TYPE" }, ref girder_type);
                string lead = "";
                // Unlike STRING and LADDER, the girder reads lead from the document. The same
                // value picks the style pools below and the LIN/STEP/other radios.
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, ref lead);
                double width = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "WIDTH" }, ref width);
                double height = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "HEIGHT" }, ref height);
                double bot = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "BOT" }, ref bot);
                double dist_left = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEFT" }, ref dist_left);
                double dist_right = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "RIGHT" }, ref dist_right);
                double dist_off = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "OFF" }, ref dist_off);

                //-----------------------------------------------------------------------
                string cons_f_w = "";
                // As in the STRING branch, a stored "FLOOR" is mapped to "WALL" for the departure
                // pool only.
                ptth.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref cons_f_w);
                cons_f_w = "FLOOR" == cons_f_w ? "WALL" : cons_f_w;
                string depart_name_val = "";
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "DEPART", "STYLE" }, ref depart_name_val);
                DataItem depart_pool = ath_stair_beam_join_styles("GIRDER", lead, "DEPART", cons_f_w);

                string cons_p = "";
                ptth.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref cons_p);
                string arrive_name_val = "";
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "ARRIVE", "STYLE" }, ref arrive_name_val);
                DataItem arrive_pool = ath_stair_beam_join_styles("GIRDER", lead, "ARRIVE", cons_p);

                // wenn im der Setup komisch initialisiert ist => setup
                object[] keys = new object[] { };
                if (depart_pool != null)
                    depart_pool.getKeyList(ref keys);
                // Same repair as in the STRING branch, on the GIRDER paths: an unknown stored
                // style is replaced by the first pool key, and its PARM is cleared.
                if (keys != null && keys.Length > 0 && !CplArray.Contains(keys, depart_name_val))
                {
                    depart_name_val = (string)keys[0];
                    ptth.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "DEPART", "STYLE" }, depart_name_val);
                    ptth.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "DEPART", "PARM" }, null);
                }

                // wenn im der Setup komisch initialisiert ist => setup
                keys = new object[] { };
                if (arrive_pool != null)
                    arrive_pool.getKeyList(ref keys);
                if (keys != null && keys.Length > 0 && !CplArray.Contains(keys, arrive_name_val))
                {
                    arrive_name_val = (string)keys[0];
                    ptth.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "ARRIVE", "STYLE" }, arrive_name_val);
                    ptth.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "ARRIVE", "PARM" }, null);
                }

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                width_girder_tb.setVal(width);
                // With side mounting, the two boxes show left and right distances with their own
                // captions. Otherwise the left box shows the offset OFF under an offset caption,
                // and the right box and its caption are emptied and disabled.
                if ("S" == girder_type)
                {
                    is_side_radio.Checked = true;
                    dist_left_tb.setVal(dist_left);
                    dist_right_tb.setVal(dist_right);
                    dist_left_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_STAIR_216", "Abstand links");
                    dist_right_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_STAIR_217", "Abstand rechts");
                    dist_left_tb.Enabled = true;
                    dist_right_tb.Enabled = true;
                }
                else
                {
                    is_mid_radio.Checked = true;
                    // In mid mode the left box is reused for dist_off, so dist_left is read above
                    // but not shown in this case.
                    dist_left_tb.setVal(dist_off);
                    dist_right_tb.Text = "";
                    dist_left_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_STAIR_240", "Verschiebung");
                    dist_right_txt_lbl.Text = "";
                    dist_left_tb.Enabled = true;
                    dist_right_tb.Enabled = false;
                }

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                if ("LIN" == lead)
                {
                    is_lin_radio.Checked = true;
                    bot_girder_tb.setVal(bot);

                    // The box that does not apply is emptied and disabled, so only one of bottom
                    // and height is ever editable.
                    height_girder_tb.Text = "";
                    bot_girder_tb.Enabled = true;
                    height_girder_tb.Enabled = false;
                }
                else if ("STEP" == lead)
                {
                    is_step_radio.Checked = true;
                    height_girder_tb.setVal(height);

                    bot_girder_tb.Text = "";
                    bot_girder_tb.Enabled = false;
                    height_girder_tb.Enabled = true;
                }
                else
                {
                    is_trav_radio.Checked = true;
                    bot_girder_tb.setVal(bot);

                    height_girder_tb.Text = "";
                    bot_girder_tb.Enabled = true;
                    height_girder_tb.Enabled = false;
                }

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                int jidx = -1;
                // The girder section has its own combo boxes (suffix 2), filled by the same
                // key-order scheme as the string section, with non-string keys skipped.
                depart_style2_cb.Items.Clear();
                keys = new object[] { };
                if (depart_pool != null)
                    depart_pool.getKeyList(ref keys);
                for (int j = 0; j < keys.Length; j++)
                {
                    if (keys[j].GetType() == typeof(string))
                    {
                        string nm = "";
                        depart_pool.get(keys[j], ref nm);
                        int pos = depart_style2_cb.Items.Add(nm);
                        if (depart_name_val == keys[j].ToString()) jidx = pos;
                    }
                }
                // With no matching key, the list stays unselected. After the repair step above,
                // that happens only for an empty pool.
                if (!(jidx == -1)) depart_style2_cb.SelectedIndex = jidx;

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                int kidx = -1;
                arrive_style2_cb.Items.Clear();
                keys = new object[] { };
                if (arrive_pool != null)
                    arrive_pool.getKeyList(ref keys);
                for (int k = 0; k < keys.Length; k++)
                {
                    if (keys[k].GetType() == typeof(string))
                    {
                        string nm = "";
                        arrive_pool.get(keys[k], ref nm);
                        int pos = arrive_style2_cb.Items.Add(nm);
                        if (arrive_name_val == keys[k].ToString())
                            kidx = pos;
                    }
                }
                if (!(kidx == -1))
                    arrive_style2_cb.SelectedIndex = kidx;

                // The enable list differs from the disable list. dist_right_tb, bot_girder_tb and
                // height_girder_tb are not in it, so their Enabled state from the type and lead
                // branches above stays in place.
                if ("GIRDER" == frg_modus)
                {
                    Control[] ctrls = new Control[] {
						width_girder_tb, is_side_radio, is_mid_radio,
						dist_left_tb, is_lin_radio, is_step_radio, is_trav_radio,
						depart_style2_cb, depart_edit2_btn,
						arrive_style2_cb, arrive_edit2_btn
					  };
                    foreach (Control ctrl in ctrls) ctrl.Enabled = true;
                }
                else
                {
                    // When the mount mode is not GIRDER, all fourteen controls are disabled,
                    // including the three that were selectively enabled above.
                    Control[] ctrls = new Control[] {
						width_girder_tb, is_side_radio, is_mid_radio,
						dist_left_tb, dist_right_tb, is_lin_radio,
						is_step_radio, is_trav_radio, bot_girder_tb,
						height_girder_tb,
						depart_style2_cb, depart_edit2_btn,
						arrive_style2_cb, arrive_edit2_btn
					  };
                    foreach (Control ctrl in ctrls) ctrl.Enabled = false;
                }
            }
            //=======================================================================
            //                            LADDER
            else if (attr_mode == "LADDER")
            {
                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                string lead = "0"; // SuitType::# !!!
                // lead is fixed to "0" here as in the STRING branch and is used only for the style
                // pool lookups.
                double width = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "WIDTH" }, ref width);
                double dist = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "DIST" }, ref dist);
                double height = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "HEIGHT" }, ref height);
                double dist_off = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "OFF" }, ref dist_off);

                //-----------------------------------------------------------------------
                string cons_f_w = "";
                ptth.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref cons_f_w);
                // The FLOOR-to-WALL mapping is applied here too, and only on the departure side.
                cons_f_w = cons_f_w == "FLOOR" ? "WALL" : cons_f_w;
                string depart_name_val = "";
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "DEPART", "STYLE" }, ref depart_name_val);
                DataItem depart_pool = ath_stair_beam_join_styles("LADDER", lead, "DEPART", cons_f_w);

                string cons_p = "";
                ptth.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref cons_p);
                string arrive_name_val = "";
                ptth.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "ARRIVE", "STYLE" }, ref arrive_name_val);
                // This branch has no repair step. A stored style that is not in the pool is not
                // written back, and the combo box simply stays unselected.
                DataItem arrive_pool = ath_stair_beam_join_styles("LADDER", lead, "ARRIVE", cons_p);

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                width_ladder_tb.setVal(width);
                // Width, distance, height and offset are shown without any conditional blanking.
                dist_ladder_tb.setVal(dist);
                height_ladder_tb.setVal(height);
                off_ladder_tb.setVal(dist_off);

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                object[] keys = new object[] { };
                int jidx = -1;
                // Third set of combo boxes, filled by the same key-order scheme: string keys only,
                // display text from the pool, and the selection index taken from the list
                // position.
                depart_style3_cb.Items.Clear();
                keys = new object[] { };
                if (depart_pool != null)
                    depart_pool.getKeyList(ref keys);
                for (int j = 0; j < keys.Length; j++)
                {
                    if (keys[j].GetType() == typeof(string))
                    {
                        string nm = "";
                        depart_pool.get(keys[j], ref nm);
                        int pos = depart_style3_cb.Items.Add(nm);
                        if (depart_name_val == keys[j].ToString()) jidx = pos;
                    }
                }
                // Selection happens only when the stored name matched one of the string keys.
                if (!(jidx == -1))
                    depart_style3_cb.SelectedIndex = jidx;

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                int kidx = -1;
                // The arrival list follows the same pattern with its own index kidx.
                arrive_style3_cb.Items.Clear();
                keys = new object[] { };
                if (arrive_pool != null)
                    arrive_pool.getKeyList(ref keys);
                for (int k = 0; k < keys.Length; k++)
                {
                    if (keys[k].GetType() == typeof(string))
                    {
                        string nm = "";
                        arrive_pool.get(keys[k], ref nm);
                        int pos = arrive_style3_cb.Items.Add(nm);
                        if (arrive_name_val == keys[k].ToString()) kidx = pos;
                    }
                }
                if (!(kidx == -1))
                    arrive_style3_cb.SelectedIndex = kidx;

                // Same rule as for the other beam kinds: the ladder inputs are editable only when
                // the document's mount mode is LADDER, and otherwise all eight are disabled.
                if ("LADDER" == frg_modus)
                {
                    Control[] ctrls = new Control[] {
						width_ladder_tb, dist_ladder_tb, height_ladder_tb, off_ladder_tb,
						depart_style3_cb, depart_edit3_btn,
						arrive_style3_cb, arrive_edit3_btn
					  };
                    foreach (Control ctrl in ctrls) ctrl.Enabled = true;
                }
                else
                {
                    Control[] ctrls = new Control[] {
						width_ladder_tb, dist_ladder_tb, height_ladder_tb, off_ladder_tb,
						depart_style3_cb, depart_edit3_btn,
						arrive_style3_cb, arrive_edit3_btn
					  };
                    foreach (Control ctrl in ctrls) ctrl.Enabled = false;
                }
            }
            //=======================================================================
            //                            RAIL
            else if (attr_mode == "RAIL")
            {
                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                double hr_height = 0;
                // The rail branch reads four numbers and two strings. It does not look at the
                // mount mode.
                ptth.lobjGet(new object[] { "DEFAULT", "RAIL", "HR_HEIGHT" }, ref hr_height);
                double d = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "RAIL", "D" }, ref d);
                double hrd_free = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "RAIL", "HRD_FREE" }, ref hrd_free);
                double hrd_wall = 0;
                ptth.lobjGet(new object[] { "DEFAULT", "RAIL", "HRD_WALL" }, ref hrd_wall);

                string rel = "";
                ptth.lobjGet(new object[] { "DEFAULT", "RAIL", "REL" }, ref rel);
                string side = "";
                ptth.lobjGet(new object[] { "DEFAULT", "RAIL", "SIDE" }, ref side);

                //-----------------------------------------------------------------------
                // Werte für pop mode steuerung
                hr_height_tb.setVal(hr_height);
                // The four numbers go straight into their boxes, with no enabling or blanking
                // depending on side or relation.
                rail_d_tb.setVal(d);
                hrd_free_tb.setVal(hrd_free);
                hrd_wall_tb.setVal(hrd_wall);

                // The side radios are set as independent comparisons, so a SIDE other than "WALL"
                // or "FREE" leaves both unchecked.
                wall_radio.Checked = "WALL" == side;
                free_radio.Checked = "FREE" == side;

                // REL "STAIR" and "STEP" each check their own radio. Every other value, including
                // an empty one, checks the string radio.
                if ("STAIR" == rel)
                {
                    rel_stair_radio.Checked = true;
                }
                else if ("STEP" == rel)
                {
                    rel_step_radio.Checked = true;
                }
                else //STRING
                {
                    rel_string_radio.Checked = true;
                }
            }

            //-----------------------------------------------------------------------
            // Skizze ermitteln und für implizite Update in Liste merken
            this.ath_stair_image();

            //-----------------------------------------------------------------------
            // Popup auskippen, wenn Merkmale auch im Skizzen erscheinen
            switch (attr_mode)
            {
                // Each known mode opens its own panel in the popup layout. This happens after the
                // sketch call above, once all values are in place.
                case "COURSE":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_course_mp);
                    break;

                case "STEP":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_step_mp);
                    break;

                case "DISTORT":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_distort_mp);
                    break;

                case "SPIRAL":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_spiral_mp);
                    break;

                case "PLATFORM":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_platform_mp);
                    break;

                case "STRING":
                    // The beam modes open the panel of the corresponding checkbox control ticked
                    // earlier from frg_modus.
                    cplFlowLayoutForPopup1.UpdateView(this.preset_string_chk_mp);
                    break;

                case "GIRDER":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_girder_chk_mp);
                    break;

                case "LADDER":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_ladder_chk_mp);
                    break;

                case "RAIL":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_rail_mp);
                    break;

                default:
                    // An empty or unrecognised PRESET_MODE closes all popups instead of opening
                    // one. That matches the case where no section above was filled.
                    cplFlowLayoutForPopup1.CloseAll();
                    break;
            }

            //-----------------------------------------------------------------------

            DtaFilePointer.close(ref ptth);

            // This is the final statement, reached after the pointer has been closed, so the flag
            // spans the whole fill including the sketch and popup updates.
            this.m_defaults_is_running = false;
        }
    }
}
