/*
 * Refreshes the beam part of the stair dialog from the stored data of the stair being edited, for
 * the segment whose index the configuration's "*STAIR*" entry holds under "ACT". It reads that
 * segment's type and beam mount, and lets a landing platform inherit the previous segment's mount
 * and string positions. It then ticks the matching mount checkbox and fills only the panel of the
 * beam mode that the configuration names (string, girder or ladder), followed by the depart and
 * arrive join style lists, the segment navigation buttons and the header label. Inherited values,
 * a forced beam side and corrected join styles are written back into the segment data, and CS_VIEW
 * is written back into the configuration. Afterwards it recalculates the stair, redraws its image,
 * opens the popup panel of the mode and closes the data pointer.
 */
using System;
using System.Windows.Forms;

using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class StairDlg : CplForm
    {
        //=================================================
        // Methode : ath_stair_beam_defaults
        // Zweck :  Es werden alle aktuellen Parameter- Voreinstellungen geholt.
        //=================================================
        private void ath_stair_beam_defaults()
        {
            // The flag stays raised for the whole refresh and is cleared only as the last step,
            // after the data pointer has been closed.
            m_defaults_is_running = true;


            // If editObj finds no stair, dir_FP stays a default pointer that was never opened, and
            // every later read goes through it unchanged.
            Ename stair_ent = new Ename();
            DtaFilePointer dir_FP = new DtaFilePointer();
            if (Main.editObj(ref stair_ent, "STAIR"))
                dir_FP = DtaFilePointer.open(DtaType.kStairSeg, DtaFilePointer.kReadWrite, stair_ent, null);

            DataItem cfg_obj = Main.cfgGet("*STAIR*");

            // The sorted segment indices drive the navigation buttons: their first and last
            // entries are compared with act_lvl further down.
            object[] lst_lvl = new object[0];
            if (dir_FP.dir("C", ref lst_lvl))
                Array.Sort(lst_lvl);

            int act_lvl = 0;
            // With no "*STAIR*" configuration entry, or no "ACT" in it, the active segment is
            // index 0.
            if (null != cfg_obj) cfg_obj.get("ACT", ref act_lvl);

            string segment_typ = "COURSE";
            dir_FP.lobjGet(new object[] { "C", act_lvl, "TYPE" }, ref segment_typ);

            string c_mount_typ = "N";
            dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "MOUNT" }, ref c_mount_typ);

            string config_str = "CS";
            if (null != cfg_obj) cfg_obj.get("CS_VIEW", ref config_str);

            string stair_beam_mod = "";
            Main.cfgGet(new object[] { "*STAIR*", "BEAM_MODE" }, ref stair_beam_mod);

            bool is_enabled = true;

            // A platform only keeps beam settings when it is a landing. Any other platform
            // construction gets the mount checkboxes disabled and is treated as having no mount.
            if ("PLATFORM" == segment_typ) {
                string constr_typ = "";
                dir_FP.lobjGet(new object[] { "C", act_lvl, "CONS" }, ref constr_typ);

                if (constr_typ == "LANDING")
                {
                    string prev_mount_typ = "";
                    // A landing takes over the previous segment's mount wherever that segment
                    // stores one, and the copy is written into the landing's own data.
                    if (dir_FP.lobjGet(new object[] { "C", act_lvl - 1, "BEAM", "MOUNT" }, ref prev_mount_typ))
                        dir_FP.lobjSet(new object[] { "C", act_lvl, "BEAM", "MOUNT" }, prev_mount_typ);

                    // Re-read after the copy so that c_mount_typ holds the inherited mount, not
                    // the value read before the landing check.
                    dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "MOUNT" }, ref c_mount_typ);

                    if ("STRING" == c_mount_typ)
                    {
                        // Each string position (TOP, BOT) is copied from the previous segment only
                        // when the landing has none of its own, so positions the landing already
                        // stores are never overwritten.
                        foreach (string string_pos in new string[] { "TOP", "BOT" })
                        {
                            double pos_val = 0.0;
                            if (!dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "STRING", string_pos }, ref pos_val))
                                if (dir_FP.lobjGet(new object[] { "C", act_lvl - 1, "BEAM", "STRING", string_pos }, ref pos_val))
                                    dir_FP.lobjSet(new object[] { "C", act_lvl, "BEAM", "STRING", string_pos }, pos_val);
                        }
                    }
                }
                else
                {
                    is_enabled = false;
                    c_mount_typ = "N";
                }
            }

            // At most one mount checkbox ends up checked. A STRING mount maps to the cheek
            // checkbox, and "N" or any unknown mount clears all three.
            if ("GIRDER" == c_mount_typ)
            {
                beam_girder_chk_mp.InternalCheckBox.Checked = true;
                beam_cheek_chk_mp.InternalCheckBox.Checked = false;
                beam_ladder_chk_mp.InternalCheckBox.Checked = false;
            }
            else if ("STRING" == c_mount_typ)
            {
                beam_girder_chk_mp.InternalCheckBox.Checked = false;
                beam_cheek_chk_mp.InternalCheckBox.Checked = true;
                beam_ladder_chk_mp.InternalCheckBox.Checked = false;
            }
            else if ("LADDER" == c_mount_typ)
            {
                beam_girder_chk_mp.InternalCheckBox.Checked = false;
                beam_cheek_chk_mp.InternalCheckBox.Checked = false;
                beam_ladder_chk_mp.InternalCheckBox.Checked = true;
            }
            else
            {
                beam_girder_chk_mp.InternalCheckBox.Checked = false;
                beam_cheek_chk_mp.InternalCheckBox.Checked = false;
                beam_ladder_chk_mp.InternalCheckBox.Checked = false;
            }

            beam_girder_chk_mp.InternalCheckBox.Enabled = is_enabled;
            beam_cheek_chk_mp.InternalCheckBox.Enabled = is_enabled;
            beam_ladder_chk_mp.InternalCheckBox.Enabled = is_enabled;

            // CS_VIEW is written back as read, so a missing entry is stored with its default "CS".
            Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "CS_VIEW" }, config_str);
            // BEAM_MODE from the configuration picks which single panel is filled. The panels of
            // the other two modes are left as they were.
            if ("STRING" == stair_beam_mod)
            {

                double cs_7_width = 0.0;
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "WIDTH" }, ref cs_7_width);

                double cs_7_dist = 0.0;
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "DIST" }, ref cs_7_dist);

                bool cs_7_off_mod = false;
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "IS_BOT" }, ref cs_7_off_mod);

                double cs_7_height = 0.0;
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "HEIGHT" }, ref cs_7_height);

                double c_bot = 0.0;
                dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "STRING", "BOT" }, ref c_bot);

                double c_top = 0.0;
                dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "STRING", "TOP" }, ref c_top);

                string c_side = "";
                dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "SIDE" }, ref c_side);

                counter_chk.Enabled = true;
                right_chk.Enabled = true;
                left_chk.Enabled = true;
                c_top_tb.Enabled = true;
                c_bot_tb.Enabled = true;

                // On a landing platform with a string mount, the side checkboxes are not taken
                // from the stored side but follow the neighbouring segments.
                if (("STRING" == c_mount_typ) && ("PLATFORM" == segment_typ))
                {
                    c_bot_tb.Enabled = true;
                    c_top_tb.Enabled = true;

                    string platf_seg_style = cpl_stair_segment_ctype(dir_FP, act_lvl);

                    // Each width comes from a neighbour: "left" names the previous segment
                    // (act_lvl - 1) and "right" the next one (act_lvl + 1). The suffix-free
                    // variables hold RIGHT widths and the "2" variables hold LEFT widths.
                    double left_cs7_width = cpl_stair_string_width(dir_FP, act_lvl - 1, "RIGHT");
                    double right_cs7_width = cpl_stair_string_width(dir_FP, act_lvl + 1, "RIGHT");
                    double left_cs7_width2 = cpl_stair_string_width(dir_FP, act_lvl - 1, "LEFT");
                    double right_cs7_width2 = cpl_stair_string_width(dir_FP, act_lvl + 1, "LEFT");

                    // The left checkbox is on when either neighbour has a nonzero LEFT string
                    // width, and the right one likewise for RIGHT. Example: previous RIGHT width
                    // 40 and next RIGHT width 0 make c_is_right_cs7 true.
                    bool c_is_left_cs7 = (0.0 != left_cs7_width2) || (0.0 != right_cs7_width2);
                    bool c_is_right_cs7 = (0.0 != left_cs7_width) || (0.0 != right_cs7_width);

                    int counter = 1;
                    // bt is true when no COUNTER is stored or when it is nonzero. Only a stored 0
                    // turns it off: a missing value gives true, a stored 2 gives true, a stored 0
                    // gives false.
                    bool bt = !dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "COUNTER" }, ref counter) || counter != 0;

                    string c_connection = "";
                    dir_FP.lobjGet(new object[] { "C", act_lvl, "SIDE" }, ref c_connection);

                    // For a "P2" platform the beam side is forced away from the connection side: a
                    // connection on "R" makes the side LEFT unless it already is LEFT or BOTH, and
                    // "L" does the mirror image.
                    if ("P2" == platf_seg_style) {
                        if ("R" == c_connection) {
                            string result = "";
                            dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "SIDE" }, ref result);
                            if (result != "LEFT" && result != "BOTH")
                                dir_FP.lobjSet(new object[] { "C", act_lvl, "BEAM", "SIDE" }, "LEFT");

                            // result holds the side as it was before any forcing, so after a
                            // forced LEFT the right checkbox is off. It stays on only if the side
                            // was already BOTH and the next segment has a nonzero RIGHT width.
                            c_is_right_cs7 = (0.0 != right_cs7_width) && (result == "BOTH");
                        }
                        else if ("L" == c_connection) {
                            string result = "";
                            dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "SIDE" }, ref result);
                            if (result != "RIGHT" && result != "BOTH")
                                dir_FP.lobjSet(new object[] { "C", act_lvl, "BEAM", "SIDE" }, "RIGHT");

                            c_is_left_cs7 = (0.0 != left_cs7_width2) && (result == "BOTH");
                        }
                    }

                    // The counter checkbox is usable, and may show bt, only for "P2" platforms.
                    // For every other style it is cleared and disabled.
                    counter_chk.Enabled = "P2" == platf_seg_style;

                    counter_chk.Checked = !("P2" == platf_seg_style) ? false : bt;

                    left_chk.Checked = c_is_left_cs7;
                    // On platforms the side checkboxes only display the derived state and cannot
                    // be edited.
                    left_chk.Enabled = false;
                    right_chk.Checked = c_is_right_cs7;
                    right_chk.Enabled = false;

                    string buf = "";
                    // Stored lengths are multiplied by m_scale before formatting, and the same
                    // applies to every width, distance and height label below.
                    Methods.LabelFormatVal(ref buf, cs_7_width * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                    c_width_lbl.Text = buf;

                    buf = "";
                    Methods.LabelFormatVal(ref buf, cs_7_dist * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                    c_dist_lbl.Text = buf;

                    c_bot_tb.setVal(c_bot);
                    c_top_tb.setVal(c_top);
                }
                else if ("STRING" == c_mount_typ)
                {
                    right_chk.Enabled = true;
                    left_chk.Enabled = true;

                    // The stored side maps onto the two checkboxes: BOTH ticks both, RIGHT or LEFT
                    // ticks one, and an empty or unknown side ticks neither.
                    if ("BOTH" == c_side) {
                        left_chk.Checked = true;
                        right_chk.Checked = true;
                    }
                    else if ("RIGHT" == c_side) {
                        left_chk.Checked = false;
                        right_chk.Checked = true;
                    }
                    else if ("LEFT" == c_side) {
                        left_chk.Checked = true;
                        right_chk.Checked = false;
                    }
                    else {
                        left_chk.Checked = false;
                        right_chk.Checked = false;
                    }

                    c_top_tb.Enabled = true;
                    c_bot_tb.Enabled = true;

                    string buf = "";
                    Methods.LabelFormatVal(ref buf, cs_7_width * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                    c_width_lbl.Text = buf;

                    buf = "";
                    Methods.LabelFormatVal(ref buf, cs_7_dist * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                    c_dist_lbl.Text = buf;

                    c_top_tb.setVal(c_top);
                    // When the default IS_BOT is set, the bottom box shows the segment's own BOT
                    // value, is editable and is labelled as the lower value. Otherwise it shows
                    // the default string height read-only, under the height label.
                    c_bot_tb.setVal(cs_7_off_mod ? c_bot : cs_7_height);
                    bot_txt_lbl.Text = cs_7_off_mod ? Cpl_Net.Main.getMsg("ATH_STAIR_212", "Unterer Besteck") : Cpl_Net.Main.getMsg("ATH_STAIR_207", "Höhe");
                    c_bot_tb.Enabled = cs_7_off_mod;

                    counter_chk.Checked = false;
                    counter_chk.Enabled = false;
                }
                else
                {
                    // With no string mount, every string field is emptied and every string control
                    // is disabled.
                    c_top_tb.Text = "";
                    c_bot_tb.Text = "";
                    c_dist_lbl.Text = "";
                    c_width_lbl.Text = "";

                    counter_chk.Checked = false;
                    right_chk.Checked = false;
                    left_chk.Checked = false;

                    counter_chk.Enabled = false;
                    right_chk.Enabled = false;
                    left_chk.Enabled = false;
                    c_top_tb.Enabled = false;
                    c_bot_tb.Enabled = false;
                }
            }
            else if ("GIRDER" == stair_beam_mod)
            {

                double cs_5_width = 0.0;
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "WIDTH" }, ref cs_5_width);

                double cs_5_height = 0.0;
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "HEIGHT" }, ref cs_5_height);

                string cs_5_lead = "";
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, ref cs_5_lead);


                string cs_5_type = "";
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "TYPE" }, ref cs_5_type);
                // The segment's own girder type is read after the default, so a value stored on
                // the segment takes precedence over the default type.
                dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "GIRDER", "TYPE" }, ref cs_5_type);


                double c_dist1 = 0.0;
                dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "GIRDER", "LEFT" }, ref c_dist1);

                double c_dist2 = 0.0;
                dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "GIRDER", "RIGHT" }, ref c_dist2);

                double c_dist3 = 0.0;
                dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "GIRDER", "OFF" }, ref c_dist3);

                double c_dist4 = 0.0;
                dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "GIRDER", "BOT" }, ref c_dist4);

                // The girder type and lead radios only display the stored choices here; they are
                // always disabled.
                Control[] girder_ctrls = { b_side_radio, b_mid_radio, is_step3_radio, is_lin3_radio, is_trav3_radio };
                foreach (Control gerst in girder_ctrls)
                    gerst.Enabled = false;

                string buf = "";
                Methods.LabelFormatVal(ref buf, cs_5_width * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                b_width_lbl.Text = buf;

                // Type "S" (side) uses both distance boxes, LEFT and RIGHT. Any other type shows
                // the OFF shift in the left box and empties and disables the right one.
                if ("S" == cs_5_type)
                {
                    b_side_radio.Checked = true;

                    b_left_tb.setVal(c_dist1);
                    b_right_tb.setVal(c_dist2);

                    dist_left_txt_lbl2.Text = Cpl_Net.Main.getMsg("ATH_STAIR_216", "Abstand links");
                    dist_right_txt_lbl2.Text = Cpl_Net.Main.getMsg("ATH_STAIR_217", "Abstand links");
                    b_left_tb.Enabled = true;
                    b_right_tb.Enabled = true;
                }
                else
                {
                    b_mid_radio.Checked = true;

                    b_left_tb.setVal(c_dist3);

                    dist_left_txt_lbl2.Text = Cpl_Net.Main.getMsg("ATH_STAIR_240", "Verschiebung");
                    dist_right_txt_lbl2.Text = "";

                    b_right_tb.Text = "";
                    b_left_tb.Enabled = true;
                    b_right_tb.Enabled = false;
                }

                // Lead STEP shows the default height as a label and has no bottom value. LIN and
                // any other lead make the BOT value editable, and only the fallback case also
                // keeps the height label enabled.
                if ("STEP" == cs_5_lead)
                {
                    is_step3_radio.Checked = true;

                    b_bot_tb.Text = "";

                    buf = "";
                    Methods.LabelFormatVal(ref buf, cs_5_height * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                    b_height_lbl.Text = buf;

                    b_bot_tb.Enabled = false;
                    b_height_lbl.Enabled = true;
                }
                else if ("LIN" == cs_5_lead)
                {
                    is_lin3_radio.Checked = true;

                    b_height_lbl.Text = "";

                    b_bot_tb.setVal(c_dist4);
                    b_bot_tb.Enabled = true;
                    b_height_lbl.Enabled = false;
                }
                else
                {
                    is_trav3_radio.Checked = true;

                    b_height_lbl.Text = "";

                    b_bot_tb.setVal(c_dist4);

                    b_bot_tb.Enabled = true;
                    b_height_lbl.Enabled = true;
                }

                // This runs after the values above have been set. A platform, or a mount other
                // than GIRDER, empties and disables the girder fields again.
                if (("PLATFORM" == segment_typ) || ("GIRDER" != c_mount_typ))
                {
                    b_right_tb.Enabled = false;
                    b_left_tb.Enabled = false;
                    b_bot_tb.Enabled = false;

                    b_width_lbl.Text = "";
                    b_right_tb.Text = "";
                    b_left_tb.Text = "";
                    b_bot_tb.Text = "";
                }
            }
            else if ("LADDER" == stair_beam_mod)
            {

                double cs_4_width = 0.0;
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "WIDTH" }, ref cs_4_width);

                double cs_4_dist = 0.0;
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "DIST" }, ref cs_4_dist);

                double cs_4_height = 0.0;
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "HEIGHT" }, ref cs_4_height);

                double c_offset = 0;
                dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", "LADDER", "OFF" }, ref c_offset);

                string buf = "";
                Methods.LabelFormatVal(ref buf, cs_4_width * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                l_width_lbl.Text = buf;

                buf = "";
                Methods.LabelFormatVal(ref buf, cs_4_dist * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                l_dist_lbl.Text = buf;

                buf = "";
                Methods.LabelFormatVal(ref buf, cs_4_height * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                l_height_lbl.Text = buf;

                off_tb.setVal(c_offset);

                l_width_lbl.Enabled = true;
                l_height_lbl.Enabled = true;
                off_tb.Enabled = true;

                // As with the girder panel, a platform or a mount other than LADDER empties the
                // ladder values and disables the offset box.
                if (("PLATFORM" == segment_typ) || ("LADDER" != c_mount_typ))
                {
                    off_tb.Text = "";
                    l_height_lbl.Text = "";
                    l_dist_lbl.Text = "";
                    l_width_lbl.Text = "";

                    off_tb.Enabled = false;
                }
            }
            
            // Each of the four variables starts as a new control that belongs to no form. When the
            // beam mode is none of the three, the later Enabled and SelectedIndex assignments
            // therefore have something to act on without a null check.
            ComboBox depart_cb_1 = new ComboBox();
			if ("STRING" == stair_beam_mod)
				depart_cb_1 = depart_style6_cb;
			else if ("GIRDER" == stair_beam_mod)
				depart_cb_1 = depart_style5_cb;
			else if ("LADDER" == stair_beam_mod)
				depart_cb_1 = depart_style4_cb;

            Button depart_btn_1 = new Button();
			if ("STRING" == stair_beam_mod)
				depart_btn_1 = depart_edit6_btn;
			else if ("GIRDER" == stair_beam_mod)
				depart_btn_1 = depart_edit5_btn;
			else if ("LADDER" == stair_beam_mod)
				depart_btn_1 = depart_edit4_btn;
			
			ComboBox arrive_cb_1 = new ComboBox();
			if ("STRING" == stair_beam_mod)
				arrive_cb_1 = arrive_style6_cb;
			else if ("GIRDER" == stair_beam_mod)
				arrive_cb_1 = arrive_style5_cb;
			else if ("LADDER" == stair_beam_mod)
				arrive_cb_1 = arrive_style4_cb;
            
			Button arrive_btn_1 = new Button();
			if ("STRING" == stair_beam_mod)
				arrive_btn_1 = arrive_edit6_btn;
			else if ("GIRDER" == stair_beam_mod)
				arrive_btn_1 = arrive_edit5_btn;
			else if ("LADDER" == stair_beam_mod)
				arrive_btn_1 = arrive_edit4_btn;

            // Join styles are offered only for a non-platform segment whose own mount equals the
            // configured beam mode.
            bool is_string_used = ("PLATFORM" != segment_typ) && ("STRING" == stair_beam_mod) && ("STRING" == c_mount_typ);
            bool is_girder_used = ("PLATFORM" != segment_typ) && ("GIRDER" == stair_beam_mod) && ("GIRDER" == c_mount_typ);
            bool is_ladder_used = ("PLATFORM" != segment_typ) && ("LADDER" == stair_beam_mod) && ("LADDER" == c_mount_typ);

            if (is_string_used || is_girder_used || is_ladder_used)
            {
                depart_cb_1.Enabled = true;
                depart_btn_1.Enabled = true;
                arrive_cb_1.Enabled = true;
                arrive_btn_1.Enabled = true;

                // The lead of the default beam of this mode keys the style lookup, with "0" as the
                // fallback when none is stored.
                string lead = "0";
                dir_FP.lobjGet(new object[] { "DEFAULT", "BEAM", stair_beam_mod, "LEAD" }, ref lead);

                // The previous segment counts as present only when listing act_lvl - 1 yields
                // entries. For the first segment the index is -1, and the default floor
                // construction is used instead.
                object[] prev_lvl = {};
			    if (dir_FP != null) {
				    dir_FP.dir(new object[] { "C", act_lvl - 1 }, ref prev_lvl);
                }
                string prev_style = "";
				if (prev_lvl.Length > 0)
				    dir_FP.lobjGet(new object[] { "C", act_lvl - 1, "CONS" }, ref prev_style);
			    else
				    dir_FP.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref prev_style);

			    // A FLOOR construction is looked up as WALL when the depart styles are chosen.
			    prev_style = prev_style == "FLOOR" ? "WALL" : prev_style;
			    DataItem depart_item = ath_stair_beam_join_styles(stair_beam_mod, lead, "DEPART", prev_style);

			    string depart_style = "";
				dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", stair_beam_mod, "DEPART", "STYLE" }, ref depart_style);
			
                object[] next_lvl = {};
			    if (dir_FP != null){
				    dir_FP.dir(new object[] { "C", act_lvl + 1 }, ref next_lvl);
                }
			    
                // With no next segment, the arrive side uses the default platform construction.
                string next_style = "";
				if (next_lvl.Length > 0)
				    dir_FP.lobjGet(new object[] { "C", act_lvl + 1, "CONS" }, ref next_style);
			    else
				    dir_FP.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref next_style);
			
			    DataItem arrive_item = ath_stair_beam_join_styles(stair_beam_mod, lead, "ARRIVE", next_style);

			    string arrive_style = "";
				dir_FP.lobjGet(new object[] { "C", act_lvl, "BEAM", stair_beam_mod, "ARRIVE", "STYLE" }, ref arrive_style);
			
			    object[] depart_check = {};
			    if (depart_item != null) depart_item.getKeyList(ref depart_check);
                // A stored style that is not among the offered keys is replaced by the first key
                // and written back. Example: keys {"A","B"} with stored "C" become "A". If no keys
                // are offered, the stored style is kept.
                if ((depart_check != null) && (depart_check.Length > 0) && ! CplArray.Contains(depart_check, depart_style))
                {
                    depart_check = new object[0];
                    if (depart_item != null) depart_item.getKeyList(ref depart_check);
                    if (depart_check.Length > 0) depart_style = (string)depart_check[0];
                    dir_FP.lobjSet(new object[] { "C", act_lvl, "BEAM", stair_beam_mod, "DEPART", "STYLE" }, depart_style);
                }
			    object[] arrive_check = {};
			    if (arrive_item != null) arrive_item.getKeyList(ref arrive_check);
                if ((arrive_check != null) && (arrive_check.Length > 0) && ! CplArray.Contains(arrive_check, arrive_style))
                {
                    arrive_check = new object[0];
                    if (arrive_item != null) arrive_item.getKeyList(ref arrive_check);
                    if (arrive_check.Length > 0) arrive_style = (string)arrive_check[0];
                    dir_FP.lobjSet(new object[] { "C", act_lvl, "BEAM", stair_beam_mod, "ARRIVE", "STYLE" }, arrive_style);
                }
			    int depart_idx = - 1;
				depart_cb_1.Items.Clear();
			    object[] depart_keys = {};
			    if (depart_item != null) depart_item.getKeyList(ref depart_keys);
			    if (depart_keys != null){
				    for (int itm2 = 0; itm2 < depart_keys.Length; itm2++){
					    // Only string keys become list entries, appended in key order; the
					    // selection is the list position of the stored style.
					    if (depart_keys[itm2].GetType() == typeof(string)){
						    string buf = "";
						    depart_item.get(depart_keys[itm2], ref buf);
						    int pos = depart_cb_1.Items.Add(buf);
						    if (depart_style == depart_keys[itm2].ToString())
						    {
							    depart_idx = pos;
                            }
                        }
                    }
                }
			    if (depart_idx != - 1) depart_cb_1.SelectedIndex = depart_idx;
			
                // Filled the same way as the depart list: string keys only, in key order, with the
                // entry of the stored style selected.
                int arrive_idx = - 1;
			    arrive_cb_1.Items.Clear();
				object[] arrive_keys = {};
			    if (arrive_item != null) arrive_item.getKeyList(ref arrive_keys);
			    if (arrive_keys != null){
				    for (int itm3 = 0; itm3 < arrive_keys.Length; itm3++){
					    if (arrive_keys[itm3].GetType() == typeof(string)){
						    string buf = "";
						    arrive_item.get(arrive_keys[itm3], ref buf);
						    int pos = arrive_cb_1.Items.Add(buf);
						    if (arrive_style == arrive_keys[itm3].ToString())
						    {
							    arrive_idx = pos;
                            }
                        }
                    }
                }
			    if (arrive_idx != - 1) arrive_cb_1.SelectedIndex = arrive_idx;
            }
			else
			{
				// With no usable join, both style lists lose their selection and both lists and
				// both edit buttons are disabled.
				depart_cb_1.SelectedIndex = arrive_cb_1.SelectedIndex = -1;
				depart_cb_1.Enabled = arrive_cb_1.Enabled = false;
				depart_btn_1.Enabled = arrive_btn_1.Enabled = false;
            }

			// With zero or one segment all four navigation buttons are off. On the first index
			// first/prev are off, and on the last index next/last are off. Example: indices
			// {0,1,2} with act_lvl 2 disables next and last.
			if (lst_lvl.Length <= 1){
				first_btn2.Enabled = false;
				prev_btn2.Enabled = false;
				last_btn2.Enabled = false;
				next_btn2.Enabled = false;
            }
			else if (lst_lvl.Length > 0 && act_lvl == (int)lst_lvl[0]){
				first_btn2.Enabled = false;
				prev_btn2.Enabled = false;
				next_btn2.Enabled = lst_lvl.Length > 1;
				last_btn2.Enabled = lst_lvl.Length > 1;
            }
			else if (lst_lvl.Length > 0 && act_lvl == (int)lst_lvl[lst_lvl.Length - 1]){
				last_btn2.Enabled = false;
				next_btn2.Enabled = false;
				prev_btn2.Enabled = lst_lvl.Length > 1;
				first_btn2.Enabled = lst_lvl.Length > 1;
            }
			else{
				first_btn2.Enabled = true;
				prev_btn2.Enabled = true;
				last_btn2.Enabled = true;
				next_btn2.Enabled = true;
            }

			// PLATFORM, and any other type not listed, takes the platform message.
			if ("COURSE" == segment_typ)
				segment_typ = Cpl_Net.Main.getMsg("ATH_STAIR_129", "Lauf");
			else if ("SPIRAL" == segment_typ)
				segment_typ = Cpl_Net.Main.getMsg("ATH_STAIR_151", "Wendel");
			else if ("SPINDLE" == segment_typ)
				segment_typ = Cpl_Net.Main.getMsg("ATH_STAIR_152", "Spindel");
			else
				segment_typ = Cpl_Net.Main.getMsg("ATH_STAIR_113", "Podest");
			// The header numbers segments from 1, so act_lvl 0 shows as "1" followed by the
			// translated type.
			label6.Text = Convert.ToString(act_lvl + 1) + " " + segment_typ;

			// Recalculation and redrawing run only after the data writes above, so both see the
			// inherited and corrected values.
			cpl_stair_calc(dir_FP);

            this.ath_stair_image();
			// The popup opens on the checkbox panel of the configured mode. An empty or unknown
			// mode closes every popup.
			switch (stair_beam_mod){
				case "STRING":
					cplFlowLayoutForPopup3.UpdateView(beam_cheek_chk_mp);
					break;
				case "GIRDER":
					cplFlowLayoutForPopup3.UpdateView(beam_girder_chk_mp);
					break;
				case "LADDER":
					cplFlowLayoutForPopup3.UpdateView(beam_ladder_chk_mp);
					break;
				default:
					cplFlowLayoutForPopup3.CloseAll();
					break;
			}

            // The pointer opened at the start is closed here, after the last read and write.
            DtaFilePointer.close(ref dir_FP);
            m_defaults_is_running = false;
        }
    }
}
