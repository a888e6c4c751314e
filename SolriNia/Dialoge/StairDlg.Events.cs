/*
 * Event handlers for the stair dialog turn each user action into a short keyword string and pass
 * it to a dispatcher method. The dispatchers are chosen by dialog area: general view and tab
 * actions, preset panels, the main course list, the course, spindle and spiral sections, and image
 * clicks in admin or output mode. Text boxes report only on Validating and only when their
 * Modified flag is set, so leaving an unchanged field triggers nothing. Several controls on
 * different panels send the same keyword, so the keyword alone does not tell a dispatcher which
 * control fired. Configuration values read through Main.cfgGet decide which dispatcher handles
 * image clicks and the course property button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Dialoge {
    using Basics;
    using Controls;
    using Cpl_Net;

    public partial class StairDlg : CplForm {

        /// <summary>
        /// Fills TT_MAP with one entry per control: the control's Name, a resource key and a German
        /// fallback text. It then applies the map to the form's controls.
        /// </summary>
        private void setTooltipMAP() {
            TT_MAP.Add(new CtrlResourceItem(view0_radio.Name, "ATH_MFC_VIEW_001", "2D Draufsicht"));
            TT_MAP.Add(new CtrlResourceItem(view_W_radio.Name, "ATH_MFC_VIEW_003", "2D Seitenansicht von links"));
            TT_MAP.Add(new CtrlResourceItem(view_E_radio.Name, "ATH_MFC_VIEW_004", "2D Seitenansicht von rechts"));
            TT_MAP.Add(new CtrlResourceItem(view_S_radio.Name, "ATH_MFC_VIEW_005", "2D Vorderansicht"));
            TT_MAP.Add(new CtrlResourceItem(view_N_radio.Name, "ATH_MFC_VIEW_006", "2D Rückansicht"));
            TT_MAP.Add(new CtrlResourceItem(view_SW_radio.Name, "ATH_CS_STAIR_008", "ISO-Ansicht SW"));
            TT_MAP.Add(new CtrlResourceItem(view_SE_radio.Name, "ATH_CS_STAIR_009", "ISO-Ansicht SO"));
            TT_MAP.Add(new CtrlResourceItem(view_NE_radio.Name, "ATH_CS_STAIR_010", "ISO-Ansicht NO"));
            TT_MAP.Add(new CtrlResourceItem(view_NW_radio.Name, "ATH_CS_STAIR_011", "ISO-Ansicht NW"));
            TT_MAP.Add(new CtrlResourceItem(view_CS_radio.Name, "ATH_CS_STAIR_012", "Schnitt"));

            // Symbol radios of the first group, each with its own resource key from 040 to 044.
            TT_MAP.Add(new CtrlResourceItem(sym_lin_radio.Name, "ATH_CS_STAIR_040", "gerade"));
            TT_MAP.Add(new CtrlResourceItem(sym_p4_radio.Name, "ATH_CS_STAIR_041", "1/4 gewendelt"));
            TT_MAP.Add(new CtrlResourceItem(sym_p2_radio.Name, "ATH_CS_STAIR_042", "1/2 gewendelt"));
            TT_MAP.Add(new CtrlResourceItem(sym_spindle_radio.Name, "ATH_CS_STAIR_043", "Spindel"));
            TT_MAP.Add(new CtrlResourceItem(sym_spiral_radio.Name, "ATH_CS_STAIR_044", "Spiral"));
            // The second symbol group reuses exactly the keys and fallbacks of the first group, so
            // matching radios in both groups show the same tooltip text.
            TT_MAP.Add(new CtrlResourceItem(sym_lin_2_radio.Name, "ATH_CS_STAIR_040", "gerade"));
            TT_MAP.Add(new CtrlResourceItem(sym_p4_2_radio.Name, "ATH_CS_STAIR_041", "1/4 gewendelt"));
            TT_MAP.Add(new CtrlResourceItem(sym_p2_2_radio.Name, "ATH_CS_STAIR_042", "1/2 gewendelt"));
            TT_MAP.Add(new CtrlResourceItem(sym_spindle_2_radio.Name, "ATH_CS_STAIR_043", "Spindel"));
            TT_MAP.Add(new CtrlResourceItem(sym_spiral_2_radio.Name, "ATH_CS_STAIR_044", "Spiral"));
            // The input radio has a key of its own and no counterpart in the first group.
            TT_MAP.Add(new CtrlResourceItem(sym_input_radio.Name, "ATH_CS_STAIR_055", "Eingabe"));

            // This runs after every entry has been added, so the update sees the complete map.
            // Entries added to TT_MAP after this call are not covered by this pass.
            upd("TT", this.Controls);
        }

        /// <summary>
        /// Fills HLP_MAP with the same name, key and fallback scheme as the tooltip map, but only
        /// for the OK, Cancel and Help buttons. This method only adds entries; it makes no upd call
        /// of its own.
        /// </summary>
        private void setHelpMAP() {
            // OK and Cancel differ in their help text: OK keeps changes temporarily in the
            // drawing, while Cancel discards them back to the last save.
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Runs before the grid's context menu is shown. It highlights the grid row the menu will
        /// act on and sets the two menu labels.
        /// </summary>
        private void contextMenu_Opening(object sender, CancelEventArgs e) {
            // CurrentRow is null when the grid has no current cell, for example when it is empty.
            // The -1 sentinel then skips the selection step below.
            int rowIndex = c_lst_dgv.CurrentRow != null ? c_lst_dgv.CurrentRow.Index : -1;
            if (rowIndex != -1) {
                // Selecting the current row makes the row that add or remove will refer to
                // visible. With rowIndex 3, Rows[3] becomes selected. Other rows are not
                // deselected here.
                c_lst_dgv.Rows[rowIndex].Selected = true;
            }
            // The labels are fetched on every opening rather than once, with "Hinzu" and "Entf" as
            // fallbacks when Main.getMsg supplies no message.
            add_context_item.Text = Main.getMsg("ATH_STAIR_134", "Hinzu");
            rem_context_item.Text = Main.getMsg("ATH_STAIR_135", "Entf");
        }
        //*************************************************************************Views
        private void view0_radio_Click(object sender, EventArgs e) {
            // Each view handler passes its radio's name without the "_radio" suffix. For example,
            // view_SW_radio sends "view_SW", and view0_radio sends "view0".
            ath_stair_action0("view0");
        }
        private void view_W_radio_Click(object sender, EventArgs e) {
            ath_stair_action0("view_W");
        }
        private void view_E_radio_Click(object sender, EventArgs e) {
            ath_stair_action0("view_E");
        }
        private void view_S_radio_Click(object sender, EventArgs e) {
            ath_stair_action0("view_S");
        }
        private void view_N_radio_Click(object sender, EventArgs e) {
            ath_stair_action0("view_N");
        }
        private void view_SW_radio_Click(object sender, EventArgs e) {
            ath_stair_action0("view_SW");
        }
        private void view_SE_radio_Click(object sender, EventArgs e) {
            ath_stair_action0("view_SE");
        }
        private void view_NE_radio_Click(object sender, EventArgs e) {
            ath_stair_action0("view_NE");
        }
        private void view_NW_radio_Click(object sender, EventArgs e) {
            ath_stair_action0("view_NW");
        }
        private void view_CS_radio_Click(object sender, EventArgs e) {
            // The section view uses the same general dispatcher as the plan, side and iso views.
            ath_stair_action0("view_CS");
        }
        //*************************************************************************tab
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e) {
            // A tab switch goes through the same general dispatcher as the view radios, as the
            // single keyword "tab_change" that does not carry the new index.
            ath_stair_action0("tab_change");
        }
        //*************************************************************************Preset - course
        private void preset_course_mp_InternalButton_Click(object sender, EventArgs e) {
            // Each preset panel has a main button that sends "preset_" plus the panel name. Here
            // that is "preset_course"; the step, distort, spiral, platform, string, girder, ladder
            // and rail panels follow the same pattern below.
            ath_stair_preset_action("preset_course");
        }
        private void is_rel_hr_chk_CheckedChanged(object sender, EventArgs e) {
            // This fires on every change of the check state, both checking and unchecking, and
            // sends the same keyword in both cases.
            ath_stair_preset_action("is_rel_hr");
        }
        private void is_rel_a_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_rel_a");
        }
        private void is_rel_i_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_rel_i");
        }
        private void wl_d_tb_Validating(object sender, CancelEventArgs e) {
            // Validating fires whenever focus leaves the box, so the Modified guard keeps
            // unchanged fields from triggering a recalculation. The explicit cast throws
            // InvalidCastException if the handler is ever attached to a control that is not a
            // cplTextBox.
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("wl_d");
            }
        }
        private void wl_r_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("wl_r");
            }
        }
        private void start_is_a_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("start_is_a");
        }
        private void start_is_s_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("start_is_s");
        }
        /// <summary>
        /// "width" is also sent by the string, girder and ladder width boxes, so it is not unique
        /// to the course panel.
        /// </summary>
        private void width_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("width");
            }
        }
        private void len_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("len");
            }
        }
        /// <summary>
        /// "height" is also sent by the girder and ladder height boxes.
        /// </summary>
        private void height_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("height");
            }
        }
        private void end_is_a_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("end_is_a");
        }
        private void end_is_s_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("end_is_s");
        }
        //*************************************************************************Preset - step
        private void preset_step_mp_InternalButton_Click(object sender, EventArgs e) {
            ath_stair_preset_action("preset_step");
        }
        private void is_s_inter_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_s_inter");
        }
        private void is_s_back_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_s_back");
        }
        /// <summary>
        /// Step thickness as text; the is_thick check box below sends its own keyword independently
        /// of this field.
        /// </summary>
        private void s_thick_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("s_thick");
            }
        }
        private void is_thick_chk_CheckedChanged(object sender, EventArgs e) {
            ath_stair_preset_action("is_thick");
        }
        private void s_max_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("s_max");
            }
        }
        private void s_min_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("s_min");
            }
        }
        private void s_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("s");
            }
        }
        private void a_thick_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("a_thick");
            }
        }
        private void u_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("u");
            }
        }
        private void a_fix_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("a_fix");
            }
        }
        /// <summary>
        /// Checking or unchecking the fixed flag sends "is_a_fix"; the fixed value itself arrives
        /// separately through "a_fix" from the text box above.
        /// </summary>
        private void is_a_fix_chk_CheckedChanged(object sender, EventArgs e) {
            ath_stair_preset_action("is_a_fix");
        }
        private void a_max_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("a_max");
            }
        }
        /// <summary>
        /// This step-panel box sends "a_min", the same keyword as the distort and spiral minimum
        /// boxes further down.
        /// </summary>
        private void a_min_step_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("a_min");
            }
        }
        private void a_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("a");
            }
        }
        private void val_max_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("val_max");
            }
        }
        private void val_min_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("val_min");
            }
        }
        /// <summary>
        /// val_max, val_min and val form a max/min/value triple like s_max/s_min/s and
        /// a_max/a_min/a above, each field reporting under its own keyword.
        /// </summary>
        private void val_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("val");
            }
        }
        //*************************************************************************Preset - distort
        private void preset_distort_mp_InternalButton_Click(object sender, EventArgs e) {
            ath_stair_preset_action("preset_distort");
        }
        /// <summary>
        /// The six method radios each send "method_" plus their method name, so the dispatcher
        /// receives exactly one keyword per selection.
        /// </summary>
        private void method_radial_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("method_radial");
        }
        private void method_evolute_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("method_evolute");
        }
        private void method_arc_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("method_arc");
        }
        private void method_angle_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("method_angle");
        }
        private void method_trapez_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("method_trapez");
        }
        private void method_batch_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("method_batch");
        }
        /// <summary>
        /// Shares "a_min" with the step and spiral panels.
        /// </summary>
        private void a_min_distort_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("a_min");
            }
        }
        /// <summary>
        /// "stairwell" is also sent by the platform panel's stairwell box.
        /// </summary>
        private void stairwell_distort_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("stairwell");
            }
        }
        //*************************************************************************Preset - spiral
        private void preset_spiral_mp_InternalButton_Click(object sender, EventArgs e) {
            ath_stair_preset_action("preset_spiral");
        }
        private void ang_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("ang");
            }
        }
        /// <summary>
        /// Third sender of "a_min", after the step and distort panels.
        /// </summary>
        private void a_min_spiral_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("a_min");
            }
        }
        private void rc_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("rc");
            }
        }
        /// <summary>
        /// The left and right radios send only the side chosen, as "left" or "right".
        /// </summary>
        private void left_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("left");
        }
        private void right_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("right");
        }
        //*************************************************************************Preset - platform
        private void preset_platform_mp_InternalButton_Click(object sender, EventArgs e) {
            ath_stair_preset_action("preset_platform");
        }
        private void is_line_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_line");
        }
        private void is_arch_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_arch");
        }
        /// <summary>
        /// Shares "stairwell" with the distort panel.
        /// </summary>
        private void stairwell_platform_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("stairwell");
            }
        }
        //*************************************************************************Preset - landing
        private void is_floor_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_floor");
        }
        private void is_platform_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_platform");
        }
        private void is_stair_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_stair");
        }
        /// <summary>
        /// The f_ fields here and the p_ fields below form two parallel sets of thickness, dx,
        /// floor, ceiling and wall values, each with its own keyword prefix.
        /// </summary>
        private void f_thick_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("f_thick");
            }
        }
        private void f_dx_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("f_dx");
            }
        }
        private void f_floor_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("f_floor");
            }
        }
        private void f_ceil_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("f_ceil");
            }
        }
        private void f_wall_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("f_wall");
            }
        }
        /// <summary>
        /// The wall, ceiling and landing radios sit between the two field sets and send plain "is_"
        /// keywords without a prefix.
        /// </summary>
        private void is_wall_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_wall");
        }
        private void is_ceiling_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_ceiling");
        }
        private void is_landing_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_landing");
        }
        private void p_thick_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("p_thick");
            }
        }
        private void p_dx_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("p_dx");
            }
        }
        private void p_floor_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("p_floor");
            }
        }
        private void p_ceil_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("p_ceil");
            }
        }
        private void p_wall_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("p_wall");
            }
        }
        //*************************************************************************Preset - string
        private void preset_string_chk_mp_InternalCheckBox_CheckedChanged(object sender, EventArgs e) {
            // The string panel header holds both a check box and a button. The box sends
            // "is_string" on every check change, while the button sends "preset_string". The
            // girder and ladder headers repeat this pair.
            ath_stair_preset_action("is_string");
        }
        private void preset_string_chk_mp_InternalButton_Click(object sender, EventArgs e) {
            ath_stair_preset_action("preset_string");
        }
        /// <summary>
        /// "is_bot" is a separate keyword from "bot", which the bottom value boxes send.
        /// </summary>
        private void is_bot_chk_CheckedChanged(object sender, EventArgs e) {
            ath_stair_preset_action("is_bot");
        }
        /// <summary>
        /// Shares "width" with the course, girder and ladder panels.
        /// </summary>
        private void width_string_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("width");
            }
        }
        /// <summary>
        /// "dist" is also sent by the ladder distance box.
        /// </summary>
        private void dist_string_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("dist");
            }
        }
        private void top_string_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("top");
            }
        }
        /// <summary>
        /// "bot" is also sent by the girder bottom box.
        /// </summary>
        private void bot_string_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("bot");
            }
        }
        /// <summary>
        /// The style combo boxes and edit buttons on the string, girder and ladder panels send
        /// identical keywords. For example, depart_style_cb, depart_style2_cb and depart_style3_cb
        /// all send "depart_style".
        /// </summary>
        private void depart_style_cb_SelectedIndexChanged(object sender, EventArgs e) {
            ath_stair_preset_action("depart_style");
        }
        /// <summary>
        /// This button sends "depart_edit" with no style value attached; the selection reaches the
        /// dispatcher only through its own state.
        /// </summary>
        private void depart_edit_btn_Click(object sender, EventArgs e) {
            ath_stair_preset_action("depart_edit");
        }
        private void arrive_style_cb_SelectedIndexChanged(object sender, EventArgs e) {
            ath_stair_preset_action("arrive_style");
        }
        private void arrive_edit_btn_Click(object sender, EventArgs e) {
            ath_stair_preset_action("arrive_edit");
        }
        //*************************************************************************Preset - girder
        private void preset_girder_chk_mp_InternalCheckBox_CheckedChanged(object sender, EventArgs e) {
            // Girder header check box, sending "is_girder" on every check change in either
            // direction.
            ath_stair_preset_action("is_girder");
        }
        private void preset_girder_chk_mp_InternalButton_Click(object sender, EventArgs e) {
            ath_stair_preset_action("preset_girder");
        }
        /// <summary>
        /// Left and right distances use distinct keywords, dist_left and dist_right, unlike the
        /// shared "dist" of the string and ladder panels.
        /// </summary>
        private void dist_left_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("dist_left");
            }
        }
        private void is_mid_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_mid");
        }
        private void is_side_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_side");
        }
        private void dist_right_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("dist_right");
            }
        }
        /// <summary>
        /// Shares "bot" with the string panel's bottom box.
        /// </summary>
        private void bot_girder_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("bot");
            }
        }
        /// <summary>
        /// The trav, lin and step radios send their own "is_" keywords, separate from the mid/side
        /// pair above.
        /// </summary>
        private void is_trav_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_trav");
        }
        private void is_lin_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_lin");
        }
        private void is_step_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("is_step");
        }
        /// <summary>
        /// Girder height and width reuse the "height" and "width" keywords of the course panel.
        /// </summary>
        private void height_girder_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("height");
            }
        }
        private void width_girder_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("width");
            }
        }
        /// <summary>
        /// Second copy of the style controls, sending the same keywords as the string panel's.
        /// </summary>
        private void depart_style2_cb_SelectedIndexChanged(object sender, EventArgs e) {
            ath_stair_preset_action("depart_style");
        }
        private void depart_edit2_btn_Click(object sender, EventArgs e) {
            ath_stair_preset_action("depart_edit");
        }
        private void arrive_style2_cb_SelectedIndexChanged(object sender, EventArgs e) {
            ath_stair_preset_action("arrive_style");
        }
        private void arrive_edit2_btn_Click(object sender, EventArgs e) {
            ath_stair_preset_action("arrive_edit");
        }
        //*************************************************************************Preset - ladder
        private void preset_ladder_chk_mp_InternalCheckBox_CheckedChanged(object sender, EventArgs e) {
            // Ladder header check box, sending "is_ladder".
            ath_stair_preset_action("is_ladder");
        }
        private void preset_ladder_chk_mp_InternalButton_Click(object sender, EventArgs e) {
            ath_stair_preset_action("preset_ladder");
        }
        /// <summary>
        /// Every ladder field reuses a keyword already used elsewhere ("height", "dist", "width")
        /// except "off".
        /// </summary>
        private void height_ladder_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("height");
            }
        }
        private void dist_ladder_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("dist");
            }
        }
        private void width_ladder_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("width");
            }
        }
        private void off_ladder_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("off");
            }
        }
        /// <summary>
        /// Third copy of the depart and arrive style controls, again with identical keywords.
        /// </summary>
        private void depart_style3_cb_SelectedIndexChanged(object sender, EventArgs e) {
            ath_stair_preset_action("depart_style");
        }
        private void depart_edit3_btn_Click(object sender, EventArgs e) {
            ath_stair_preset_action("depart_edit");
        }
        private void arrive_style3_cb_SelectedIndexChanged(object sender, EventArgs e) {
            ath_stair_preset_action("arrive_style");
        }
        private void arrive_edit3_btn_Click(object sender, EventArgs e) {
            ath_stair_preset_action("arrive_edit");
        }
        //*************************************************************************Preset - rail
        private void preset_rail_mp_InternalButton_Click(object sender, EventArgs e) {
            ath_stair_preset_action("preset_rail");
        }
        /// <summary>
        /// Rail fields are named by their own prefixes (hr_, rail_, hrd_), so none of their
        /// keywords collide with other panels.
        /// </summary>
        private void hr_height_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("hr_height");
            }
        }
        private void rail_d_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("rail_d");
            }
        }
        private void hrd_wall_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("hrd_wall");
            }
        }
        /// <summary>
        /// The step, string and stair radios choose what the rail is measured relative to, sent as
        /// "rel_" plus the choice.
        /// </summary>
        private void rel_step_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("rel_step");
        }
        private void rel_string_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("rel_string");
        }
        private void rel_stair_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("rel_stair");
        }
        private void hrd_free_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_preset_action("hrd_free");
            }
        }
        private void wall_radio_Click(object sender, EventArgs e) {
            // These two keywords begin with '<', unlike every other keyword in this file, so a
            // dispatcher must compare them including that character.
            ath_stair_preset_action("<wall");
        }
        private void free_radio_Click(object sender, EventArgs e) {
            ath_stair_preset_action("<free");
        }
        //*************************************************************************Admin
        private void img_dp_MouseDown(object sender, MouseEventArgs e) {
            // Only the left button is handled; right and middle clicks do nothing.
            if (e.Button == MouseButtons.Left) {   // Left click
                // The click is stored before dispatch so the admin or output action can read where
                // the image was clicked. MouseEventArgs gives coordinates relative to img_dp, not
                // to the form or screen.
                m_clickedPoint = new Point(e.X, e.Y);

                String mode = "";
                // The mode is read on every click, so a mode change in configuration takes effect
                // on the next click without reopening the dialog.
                Main.cfgGet(new object[] { "*STAIR*", "MODE" }, ref mode);

                // With any mode other than ADMIN or OUTPUT no action runs, though m_clickedPoint
                // has already been overwritten.
                if (mode == "ADMIN") {
                    ath_stair_admin_action("img");
                } else if (mode == "OUTPUT") {
                    ath_stair_output_action("img");
                }
            }
        }
        //*************************************************************************Main
        private void c_lst_dgv_RowEnter(object sender, DataGridViewCellEventArgs e) {
            // rowChanged is true only while the dispatcher runs, which lets it tell a row entry
            // apart from other "c_lst" handling. m_curRow keeps the entered index afterwards. For
            // example, entering row 2 leaves m_curRow at 2 and rowChanged at false.
            rowChanged = true;
            m_curRow = e.RowIndex;
            ath_stair_main_action0("c_lst");
            rowChanged = false;
        }
        private void c_lst_dgv_Click(object sender, EventArgs e) {
            // A plain click on the grid resets main defaults instead of dispatching a keyword. It
            // can run alongside RowEnter when the click also changes the row.
            ath_stair_main_defaults0();
        }
        private void add_context_item_Click(object sender, EventArgs e) {
            // Add and remove come from the context menu, whose row was selected in
            // contextMenu_Opening just before.
            ath_stair_main_action0("add");
        }
        private void rem_context_item_Click(object sender, EventArgs e) {
            ath_stair_main_action0("rem");
        }
        /// <summary>
        /// These five radios form the first symbol group. Each sends its name without "_radio" to
        /// the main dispatcher, for example "sym_spindle".
        /// </summary>
        private void sym_lin_radio_Click(object sender, EventArgs e) {
            ath_stair_main_action0("sym_lin");
        }
        private void sym_p4_radio_Click(object sender, EventArgs e) {
            ath_stair_main_action0("sym_p4");
        }
        private void sym_p2_radio_Click(object sender, EventArgs e) {
            ath_stair_main_action0("sym_p2");
        }
        private void sym_spindle_radio_Click(object sender, EventArgs e) {
            ath_stair_main_action0("sym_spindle");
        }
        private void sym_spiral_radio_Click(object sender, EventArgs e) {
            ath_stair_main_action0("sym_spiral");
        }
        private void main_course_prop_mp_InternalButton_Click(object sender, EventArgs e) {
            // COURSE_MODE picks one of three dispatchers for the same "main_course_prop" keyword.
            // Any other configured value leaves the button without effect.
            String mode = "";
            Main.cfgGet(new object[] { "*STAIR*", "COURSE_MODE" }, ref mode);
            if (mode == "COURSE") {
                ath_stair_main_course_action("main_course_prop");
            } else if (mode == "SPINDLE") {
                ath_stair_main_spindle_action("main_course_prop");
            } else if (mode == "SPIRAL") {
                ath_stair_main_spiral_action("main_course_prop");
            }

        }
        private void dir_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                // "dir" also comes from dir2_tb and dir3_tb, but those go to the spindle and
                // spiral dispatchers, so the dispatcher called is what tells them apart.
                ath_stair_main_course_action("dir");
            }
        }
        private void height_btn_Click(object sender, EventArgs e) {
            // height2_btn and height3_btn, in the spindle and spiral sections, also send
            // "height_pick" to this course dispatcher.
            ath_stair_main_course_action("height_pick");
        }
        /// <summary>
        /// This handler takes EventArgs rather than CancelEventArgs. Delegate parameter
        /// contravariance still lets it be attached to Validating, but it cannot cancel validation.
        /// </summary>
        private void height2_tb_Validating(object sender, EventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_main_course_action("height");
            }
        }
        /// <summary>
        /// The start and end radios of the course section send the same keywords as the course
        /// preset panel, but to the course dispatcher instead of the preset one.
        /// </summary>
        private void start_is_s2_radio_Click(object sender, EventArgs e) {
            ath_stair_main_course_action("start_is_s");
        }
        private void start_is_a2_radio_Click(object sender, EventArgs e) {
            ath_stair_main_course_action("start_is_a");
        }
        private void end_is_s2_radio_Click(object sender, EventArgs e) {
            ath_stair_main_course_action("end_is_s");
        }
        private void end_is_a2_radio_Click(object sender, EventArgs e) {
            ath_stair_main_course_action("end_is_a");
        }
        private void dir2_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                // Spindle section: direction, radius, step count and height all go to the spindle
                // dispatcher.
                ath_stair_main_spindle_action("dir");
            }
        }
        private void radius_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_main_spindle_action("radius");
            }
        }
        private void spd_step_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_main_spindle_action("spd_step");
            }
        }
        private void height2_btn_Click(object sender, EventArgs e) {
            // Although it sits in the spindle section, this button uses the course dispatcher,
            // like height_btn.
            ath_stair_main_course_action("height_pick");
        }
        private void height3_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                // The spindle height box reports to the spindle dispatcher, while its pick button
                // above reports to the course dispatcher.
                ath_stair_main_spindle_action("height");
            }
        }
        /// <summary>
        /// The fix and over radios send "is_fix" and "is_over" to the spindle dispatcher.
        /// </summary>
        private void is_fix_radio_Click(object sender, EventArgs e) {
            ath_stair_main_spindle_action("is_fix");
        }
        private void is_over_radio_Click(object sender, EventArgs e) {
            ath_stair_main_spindle_action("is_over");
        }
        /// <summary>
        /// The third set of start and end radios repeats the course section's keywords for the
        /// spindle dispatcher.
        /// </summary>
        private void start_is_s3_radio_Click(object sender, EventArgs e) {
            ath_stair_main_spindle_action("start_is_s");
        }
        private void start_is_a3_radio_Click(object sender, EventArgs e) {
            ath_stair_main_spindle_action("start_is_a");
        }
        private void end_is_s3_radio_Click(object sender, EventArgs e) {
            ath_stair_main_spindle_action("end_is_s");
        }
        private void end_is_a3_radio_Click(object sender, EventArgs e) {
            ath_stair_main_spindle_action("end_is_a");
        }
        private void dir3_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                // Spiral section: direction, width, rc and height go to the spiral dispatcher.
                ath_stair_main_spiral_action("dir");
            }
        }
        private void width3_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_main_spiral_action("width");
            }
        }
        private void rc2_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_main_spiral_action("rc");
            }
        }
        private void height3_btn_Click(object sender, EventArgs e) {
            // The spiral section's pick button also reaches the course dispatcher with
            // "height_pick".
            ath_stair_main_course_action("height_pick");
        }
        private void height4_tb_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_stair_main_spiral_action("height");
            }
        }
        private void start_is_s4_radio_Click(object sender, EventArgs e) {
            // Spiral start radio, sending "start_is_s" to the spiral dispatcher.
            ath_stair_main_spiral_action("start_is_s");
        }
    }
}
