namespace SolriNia.Dialoge {
	partial class StairDlg {
		private void start_is_a4_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_spiral_action("start_is_a");
		}
		private void end_is_s4_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_spiral_action("end_is_s");
		}
		private void end_is_a4_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_spiral_action("end_is_a");
		}
		private void main_course_segm_mp_InternalButton_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("main_course_segm");
		}
		private void segm_lst_dgv_RowEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
			this.m_curRow = e.RowIndex;
			ath_stair_main_course_action("segm_lst");
		}
		private void segm_lst_dgv_Click(object sender, System.EventArgs e) {
		}
		private void len_btn_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("len_pick");
		}
		private void width_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("width_pick");
		}
		private void len2_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_course_action("len");
		}
		private void width2_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_course_action("width");
		}
		private void len_a_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("len_a");
		}
		private void len_i_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("len_i");
		}
		private void is_hr_left_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_main_course_action("is_hr_left");
		}
		private void is_free_left_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("is_free_left");
		}
		private void is_wall_left_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("is_wall_left");
		}
		private void is_hr_right_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_main_course_action("is_hr_right");
		}
		private void is_free_right_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("is_free_right");
		}
		private void is_wall_right_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("is_wall_right");
		}
		private void main_course_landing_chk_mp_InternalCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			string v_mode = "";
			Cpl_Net.Main.cfgGet(new object[]{"*STAIR*", "COURSE_MODE"}, ref v_mode);
			if (v_mode == "COURSE") ath_stair_main_course_action("is_landing");
			else if (v_mode == "SPINDLE") ath_stair_main_spindle_action("is_landing");
			else if (v_mode == "SPIRAL") ath_stair_main_spiral_action("is_landing");
		}
		private void main_course_landing_chk_mp_InternalButton_Click(object sender, System.EventArgs e) {
			string v_mode = "";
			Cpl_Net.Main.cfgGet(new object[]{"*STAIR*", "COURSE_MODE"}, ref v_mode);
			if (v_mode == "COURSE") ath_stair_main_course_action("main_course_landing");
			else if (v_mode == "SPINDLE") ath_stair_main_spindle_action("main_course_landing");
			else if (v_mode == "SPIRAL") ath_stair_main_spiral_action("main_course_landing");
		}
		private void landing_lst_dgv_RowEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
			this.m_curRow = e.RowIndex;
			ath_stair_main_course_action("landing_lst");
		}
		private void landing_lst_dgv_Click(object sender, System.EventArgs e) {
		}
		private void is_divide_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_main_course_action("is_divide");
		}
		private void depth_inp_btn_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("depth_inp");
		}
		private void depth_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_course_action("depth");
		}
		private void dist_inp_btn_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("dist_inp");
		}
		private void dist_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_course_action("dist");
		}
		private void landing_side_s_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("landing_side_s");
		}
		private void landing_side_m_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("landing_side_m");
		}
		private void landing_side_e_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_course_action("landing_side_e");
		}
		private void landing_lst2_dgv_RowEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
			this.m_curRow = e.RowIndex;
			ath_stair_main_spindle_action("landing_lst");
		}
		private void landing_lst2_dgv_Click(object sender, System.EventArgs e) {
		}
		private void landing_angle_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_spindle_action("landing_angle");
		}
		private void landing_dir_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_spindle_action("landing_dir");
		}
		private void landing_minus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_main_spindle_action("landing-");
		}
		private void landing_plus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_main_spindle_action("landing+");
		}
		private void landing_lst3_dgv_RowEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
			this.m_curRow = e.RowIndex;
			ath_stair_main_spiral_action("landing_lst");
		}
		private void landing_lst3_dgv_Click(object sender, System.EventArgs e) {
		}
		private void landing_angle2_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_spiral_action("landing_angle");
		}
		private void landing_dir2_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_spiral_action("landing_dir");
		}
		private void landing_minus2_btn_Click(object sender, System.EventArgs e) {
			ath_stair_main_spiral_action("landing-");
		}
		private void landing_plus2_btn_Click(object sender, System.EventArgs e) {
			ath_stair_main_spiral_action("landing+");
		}
		private void sym_lin_2_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("sym_lin");
		}
		private void sym_p4_2_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("sym_p4");
		}
		private void sym_p2_2_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("sym_p2");
		}
		private void sym_spindle_2_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("sym_spindle");
		}
		private void sym_spiral_2_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("sym_spiral");
		}
		private void sym_input_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("sym_input");
		}
		private void is_wall2_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("is_wall");
		}
		private void is_platform2_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("is_platform");
		}
		private void is_landing2_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("is_landing");
		}
		private void arr_wall_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("arr_wall");
		}
		private void arr_platform_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("arr_platform");
		}
		private void arr_landing_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("arr_landing");
		}
		private void dir4_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_platform_action("dir");
		}
		private void width4_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_platform_action("width");
		}
		private void depth4_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_platform_action("depth");
		}
		private void thick_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_platform_action("thick");
		}
		private void dx_depart_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_platform_action("dx_depart");
		}
		private void dx_arrive_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_platform_action("dx_arrive");
		}
		private void floor_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_platform_action("floor");
		}
		private void ceil_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_platform_action("ceil");
		}
		private void wall_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_platform_action("wall");
		}
		private void is_stairwell_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("is_stairwell");
		}
		private void is_lin2_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("is_lin");
		}
		private void is_arch2_radio_Click(object sender, System.EventArgs e) {
			ath_stair_main_platform_action("is_arch");
		}
		private void stairwell_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_main_platform_action("stairwell");
		}
		private void radial_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_distort_action("radial");
		}
		private void is_incision_start_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_distort_action("is_incision_start");
		}
		private void incision_start_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_distort_action("incision_start");
		}
		private void idx0_start_nrm_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx0_start_nrm");
		}
		private void idx0_start_plus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx0_start+");
		}
		private void idx0_start_minus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx0_start-");
		}
		private void idx0_end_nrm_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx0_end_nrm");
		}
		private void idx0_end_plus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx0_end+");
		}
		private void idx0_end_minus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx0_end-");
		}
		private void is_2p4_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_distort_action("is_2p4");
		}
		private void idx1_start_nrm_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx1_start_nrm");
		}
		private void idx1_start_plus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx1_start+");
		}
		private void idx1_start_minus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx1_start-");
		}
		private void idx1_end_nrm_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx1_end_nrm");
		}
		private void idx1_end_plus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx1_end+");
		}
		private void idx1_end_minus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("idx1_end-");
		}
		private void is_incision_end_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_distort_action("is_incision_end");
		}
		private void incision_end_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_distort_action("incision_end");
		}
		private void first5_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("first");
		}
		private void prev5_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("prev");
		}
		private void next5_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("next");
		}
		private void last5_btn_Click(object sender, System.EventArgs e) {
			ath_stair_distort_action("last");
		}
		private void is_nbr_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_step_action("is_nbr");
		}
		private void step_nbr_plus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_step_action("step_nbr_plus");
		}
		private void step_nbr_minus_btn_Click(object sender, System.EventArgs e) {
			ath_stair_step_action("step_nbr_minus");
		}
		private void first_btn_Click(object sender, System.EventArgs e) {
			ath_stair_step_action("first");
		}
		private void prev_btn_Click(object sender, System.EventArgs e) {
			ath_stair_step_action("prev");
		}
		private void next_btn_Click(object sender, System.EventArgs e) {
			ath_stair_step_action("next");
		}
		private void last_btn_Click(object sender, System.EventArgs e) {
			ath_stair_step_action("last");
		}
		private void beam_cheek_chk_mp_InternalCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("is_cheek");
		}
		private void beam_cheek_chk_mp_InternalButton_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("beam_cheek");
		}
		private void beam_girder_chk_mp_InternalCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("is_girder");
		}
		private void beam_girder_chk_mp_InternalButton_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("beam_girder");
		}
		private void beam_ladder_chk_mp_InternalCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("is_ladder");
		}
		private void beam_ladder_chk_mp_InternalButton_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("beam_ladder");
		}
		private void first_btn2_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("first");
		}
		private void prev_btn2_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("prev");
		}
		private void next_btn2_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("next");
		}
		private void last_btn2_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("last");
		}
		private void left_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("left");
		}
		private void counter_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("counter");
		}
		private void right_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("right");
		}
		private void c_top_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_beam_action("c_top");
		}
		private void c_bot_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_beam_action("c_bot");
		}
		private void depart_style6_cb_SelectedIndexChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("depart_style");
		}
		private void depart_edit6_btn_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("depart_edit");
		}
		private void arrive_style6_cb_SelectedIndexChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("arrive_style");
		}
		private void arrive_edit6_btn_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("arrive_edit");
		}
		private void b_side_radio_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("b_side");
		}
		private void b_mid_radio_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("b_mid");
		}
		private void b_left_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_beam_action("b_left");
		}
		private void b_right_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_beam_action("b_right");
		}
		private void is_lin3_radio_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("is_lin");
		}
		private void is_trav3_radio_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("is_trav");
		}
		private void is_step3_radio_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("is_step");
		}
		private void b_bot_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_beam_action("b_bot");
		}
		private void depart_style5_cb_SelectedIndexChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("depart_style");
		}
		private void depart_edit5_btn_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("depart_edit");
		}
		private void arrive_style5_cb_SelectedIndexChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("arrive_style");
		}
		private void arrive_edit5_btn_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("arrive_edit");
		}
		private void off_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_beam_action("off");
		}
		private void depart_style4_cb_SelectedIndexChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("depart_style");
		}
		private void depart_edit4_btn_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("depart_edit");
		}
		private void arrive_style4_cb_SelectedIndexChanged(object sender, System.EventArgs e) {
			ath_stair_beam_action("arrive_style");
		}
		private void arrive_edit4_btn_Click(object sender, System.EventArgs e) {
			ath_stair_beam_action("arrive_edit");
		}
		private void output_display_mp_InternalButton_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("output_display");
		}
		private void is_course_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_output_action("is_course");
		}
		private void is_beam_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_output_action("is_beam");
		}
		private void is_rail_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_output_action("is_rail");
		}
		private void output_ground_mp_InternalButton_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("output_ground");
		}
		private void is_course2_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_output_action("is_course");
		}
		private void is_beam2_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_output_action("is_beam");
		}
		private void is_rail2_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_output_action("is_rail");
		}
		private void is_step_label_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_output_action("is_step_label");
		}
		private void ground_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("ground");
		}
		private void output_3d_mp_InternalButton_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("output_3d");
		}
		private void dreiD_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("3d");
		}
		private void output_proj_mp_InternalButton_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("output_proj");
		}
		private void proj_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("proj");
		}
		private void output_stepdia_mp_InternalButton_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("output_stepdia");
		}
		private void first3_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("first");
		}
		private void prev3_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("prev");
		}
		private void next3_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("next");
		}
		private void last3_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("last");
		}
		private void stepdia_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("stepdia");
		}
		private void output_steps_mp_InternalButton_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("output_steps");
		}
		private void is_steps_label_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_output_action("is_steps_label");
		}
		private void is_steps_dim_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_output_action("is_steps_dim");
		}
		private void steps_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("steps");
		}
		private void riser_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("riser");
		}
		private void output_beams_mp_InternalButton_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("output_beams");
		}
		private void is_step_label_chk2_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_output_action("is_step_label");
		}
		private void first4_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("first");
		}
		private void prev4_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("prev");
		}
		private void next4_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("next");
		}
		private void last4_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("last");
		}
		private void beams_btn_Click(object sender, System.EventArgs e) {
			ath_stair_output_action("beams");
		}
		private void restore_btn_Click(object sender, System.EventArgs e) {
			ath_stair_admin_action("restore");
		}
		private void save_btn_Click(object sender, System.EventArgs e) {
			ath_stair_admin_action("save");
		}
		private void object_btn_Click(object sender, System.EventArgs e) {
			ath_stair_admin_action("object");
		}
		private void reset_btn_Click(object sender, System.EventArgs e) {
			ath_stair_admin_action("reset");
		}
		private void stair_country_cb_SelectedIndexChanged(object sender, System.EventArgs e) {
			ath_stair_admin_action("stair_country");
		}
		private void stair_label_edit_btn_Click(object sender, System.EventArgs e) {
			ath_stair_admin_action("stair_label_edit");
		}
		private void stair_label_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_admin_action("stair_label");
		}
		private void stair_order_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((SolriNia.Controls.cplTextBox)sender).Modified) ath_stair_admin_action("stair_order");
		}
	}
}
