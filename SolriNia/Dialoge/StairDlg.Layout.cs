/*
 * Builds the stair dialog's whole interface at run time. InitializeComponent creates one control
 * for each control-typed field by reflection and keys it by field name in m_ctrls, then attaches
 * each event to a method named after the control and that event. It then parses LAYOUT into
 * m_layout and places every tab page through Arrange. Arrange recurses from a tab page down
 * through its containers: ordinary containers get rows, flow layouts get a single column, and
 * popups get their inner group box, with each container's height coming back from its children.
 * Both dictionaries must be filled before Arrange runs, and every name in LAYOUT must match a
 * field, or the dictionary lookup throws. The preview, its view buttons and the form size are set
 * last with fixed coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
	public partial class StairDlg
	{
		/// <summary>
		/// Where the controls sit: "container = child child | child …" lists a container's children
		/// in rows ("|" starts a new row, a row also wraps where it is full); "name:w" or "name:wxh"
		/// sizes a child, "_:w" leaves a gap, "=name" lays a child over the one before (of such
		/// panels one is shown at a time). A popup's children sit in its section; the children of a
		/// flow layout follow each other downwards.
		/// </summary>
		static readonly string[] LAYOUT = {
			"preset_tab = cplFlowLayoutForPopup1",
			"cplFlowLayoutForPopup1 = preset_course_mp preset_step_mp preset_distort_mp preset_spiral_mp preset_platform_mp preset_string_chk_mp preset_girder_chk_mp preset_ladder_chk_mp preset_rail_mp",
			"preset_course_mp = gb1 gb2",
			"gb1 = height_lbl height_tb | len_lbl len_tb | width_lbl width_tb | start_lbl panel1:200 | end_lbl panel2:200",
			"panel1 = start_is_s_radio:95 start_is_a_radio:95",
			"panel2 = end_is_s_radio:95 end_is_a_radio:95",
			"gb2 = d_lbl wl_d_tb | r_lbl wl_r_tb | is_rel_i_radio is_rel_a_radio | is_rel_hr_chk:200",
			"preset_step_mp = gb3 gb4 gb5",
			"gb3 = _:80 v_lbl:70 min_lbl:70 max_lbl:70 | val_lbl:80 val_tb val_min_tb val_max_tb",
			"gb4 = a_lbl:80 a_tb a_min_step_tb a_max_tb | is_a_fix_chk:110 a_fix_tb | u_lbl:80 u_tb | a_thick_lbl:80 a_thick_tb",
			"gb5 = s_lbl:80 s_tb s_min_tb s_max_tb | is_thick_chk:80 s_thick_tb | is_s_back_radio:140 is_s_inter_radio:140",
			"preset_distort_mp = gb6 gb7",
			"gb6 = radius_txt_lbl stairwell_distort_tb | a_min_distort_lbl a_min_distort_tb",
			"gb7 = method_radial_radio:150 method_evolute_radio:150 | method_arc_radio:150 method_angle_radio:150 | method_trapez_radio:150 method_batch_radio:150",
			"preset_spiral_mp = gb8",
			"gb8 = direction_lbl right_radio:80 left_radio:80 | rc_lbl rc_tb | a_min_spiral_lbl a_min_spiral_tb | ang_lbl ang_tb",
			"preset_platform_mp = gb9 gb10 gb11",
			"gb9 = is_line_radio is_arch_radio | stairwell_txt_lbl stairwell_platform_tb",
			"gb10 = is_floor_radio:95 is_platform_radio:100 is_stair_radio:100 | gb10_1 | gb10_2",
			"gb10_1 = f_thick_lbl f_thick_tb | f_dx_lbl f_dx_tb",
			"gb10_2 = f_floor_lbl f_floor_tb | f_ceil_lbl f_ceil_tb | f_wall_lbl f_wall_tb",
			"gb11 = is_wall_radio:95 is_ceiling_radio:100 is_landing_radio:100 | gb11_1 | gb11_2",
			"gb11_1 = p_thick_lbl p_thick_tb | p_dx_lbl p_dx_tb",
			"gb11_2 = p_floor_lbl p_floor_tb | p_ceil_lbl p_ceil_tb | p_wall_lbl p_wall_tb",
			"preset_string_chk_mp = gb12 gb12_1 gb12_2",
			"gb12 = width_string_lbl width_string_tb | dist_string_lbl dist_string_tb | top_string_lbl top_string_tb | is_bot_chk:100 bot_string_tb",
			"gb12_1 = depart_lbl:40 depart_style_cb depart_edit_btn",
			"gb12_2 = arrive_lbl:40 arrive_style_cb arrive_edit_btn",
			"preset_girder_chk_mp = gb13 gb13_1 gb13_2",
			"gb13 = width_girder_lbl width_girder_tb | panel3 | dist_left_txt_lbl dist_left_tb | dist_right_txt_lbl dist_right_tb | panel5 | bot_girder_lbl bot_girder_tb | height_girder_lbl height_girder_tb",
			"panel3 = is_side_radio is_mid_radio",
			"panel5 = is_lin_radio:95 is_trav_radio:95 is_step_radio:95",
			"gb13_1 = depart_lbl2:40 depart_style2_cb depart_edit2_btn",
			"gb13_2 = arrive_lbl2:40 arrive_style2_cb arrive_edit2_btn",
			"preset_ladder_chk_mp = gb14 gb14_1 gb14_2",
			"gb14 = width_ladder_lbl width_ladder_tb | dist_ladder_lbl dist_ladder_tb | height_ladder_lbl height_ladder_tb | off_ladder_lbl off_ladder_tb",
			"gb14_1 = depart_lbl3:40 depart_style3_cb depart_edit3_btn",
			"gb14_2 = arrive_lbl3:40 arrive_style3_cb arrive_edit3_btn",
			"preset_rail_mp = gb15 gb16 gb17",
			"gb15 = hr_height_lbl hr_height_tb | rail_d_lbl rail_d_tb | rel_lbl | rel_string_radio:95 rel_stair_radio:95 rel_step_radio:95",
			"gb16 = wall_radio hrd_wall_lbl:60 hrd_wall_tb",
			"gb17 = free_radio hrd_free_lbl:60 hrd_free_tb",

			"course_tab = cplFlowLayoutForPopup2",
			"cplFlowLayoutForPopup2 = gb18 gb19 main_course_prop_mp main_course_segm_mp main_course_landing_chk_mp main_platform_panel",
			"gb18 = c_lst_dgv:0x110 | error_pb err_msg_lbl:280",
			"gb19 = sym_lin_radio:44x44 sym_p4_radio:44x44 sym_p2_radio:44x44 sym_spindle_radio:44x44 sym_spiral_radio:44x44",
			"main_course_prop_mp = main_course_prop_panel =main_spindle_prop_panel =main_spiral_prop_panel",
			"main_course_prop_panel = dir_lbl dir_tb | height_btn:100 height2_tb abs_lbl:50 h_abs_lbl:70 | start2_lbl panel6:200 | end2_lbl panel7:200 | stepnbr_mod_pb stepnbr_msg_lbl:250",
			"panel6 = start_is_s2_radio:95 start_is_a2_radio:95",
			"panel7 = end_is_s2_radio:95 end_is_a2_radio:95",
			"main_spindle_prop_panel = dir2_lbl dir2_tb | radius_lbl radius_tb | spd_step_lbl spd_step_tb | height2_btn:100 height3_tb abs2_lbl:50 h_abs2_lbl:70 | step_lbl panel8:200 | start3_lbl panel9:200 | end3_lbl panel10:200",
			"panel8 = is_fix_radio:95 is_over_radio:95",
			"panel9 = start_is_s3_radio:95 start_is_a3_radio:95",
			"panel10 = end_is_s3_radio:95 end_is_a3_radio:95",
			"main_spiral_prop_panel = dir3_lbl dir3_tb | width3_lbl width3_tb | rc2_lbl rc2_tb | height3_btn:100 height4_tb abs3_lbl:50 h_abs3_lbl:70 | start4_lbl panel11:200 | end4_lbl panel12:200",
			"panel11 = start_is_s4_radio:95 start_is_a4_radio:95",
			"panel12 = end_is_s4_radio:95 end_is_a4_radio:95",
			"main_course_segm_mp = segm_lst_dgv:0x90 | len_btn:100 len2_tb panel13:160 | width_btn:100 width2_tb | step2_lbl:60 step_width_lbl:150 | gb21",
			"panel13 = len_a_radio:75 len_i_radio:75",
			"gb21 = gb22:145 gb23:145",
			"gb22 = is_hr_left_chk:120 | is_free_left_radio:120 | is_wall_left_radio:120",
			"gb23 = is_hr_right_chk:120 | is_free_right_radio:120 | is_wall_right_radio:120",
			"main_course_landing_chk_mp = main_course_landing_panel =main_spindle_landing_panel =main_spiral_landing_panel",
			"main_course_landing_panel = landing_lst_dgv:0x70 | depth_inp_btn:100 depth_tb | dist_inp_btn:100 dist_tb | landing_lbl:55 panel14:240 | is_divide_chk:150",
			"panel14 = landing_side_s_radio:75 landing_side_m_radio:75 landing_side_e_radio:75",
			"main_spindle_landing_panel = landing_lst2_dgv:0x70 | landing_angle_lbl landing_angle_tb | landing_dir_lbl landing_dir_tb | height4_lbl:150 landing_minus_btn landing_plus_btn",
			"main_spiral_landing_panel = landing_lst3_dgv:0x70 | landing_angle2_lbl landing_angle2_tb | landing_dir2_lbl landing_dir2_tb | height5_lbl:150 landing_minus2_btn landing_plus2_btn",
			"main_platform_panel = gb20 | gb24 | gb28 | gb26 | gb27",
			"gb20 = sym_lin_2_radio:44x44 sym_p4_2_radio:44x44 sym_p2_2_radio:44x44 sym_spindle_2_radio:44x44 sym_spiral_2_radio:44x44 sym_input_radio:44x44 | label2:65 panel15:240 | label3:65 panel16:240",
			"panel15 = is_wall2_radio:75 is_platform2_radio:75 is_landing2_radio:75",
			"panel16 = arr_wall_radio:75 arr_platform_radio:75 arr_landing_radio:75",
			"gb24 = dir4_lbl dir4_tb | width4_lbl width4_tb | depth4_lbl depth4_tb",
			"gb28 = is_stairwell_chk:20 stairwell_txt2_lbl:80 stairwell_tb | is_lin2_radio is_arch2_radio",
			"gb26 = thick_lbl thick_tb | dx_depart_lbl dx_depart_tb | dx_arrive_lbl dx_arrive_tb",
			"gb27 = floor_lbl floor_tb | ceil_lbl ceil_tb | wall_lbl wall_tb",

			"distort_tab = gb40 gb41 gb42 is_2p4_chk:200 gb43 first5_btn prev5_btn label4:150 next5_btn last5_btn",
			"gb40 = radial_lbl radial_tb | a_min_lbl a_min_distort_lbl2:70",
			"gb41 = is_incision_start_chk:100 incision_start_tb | is_incision_end_chk:100 incision_end_tb",
			"gb42 = lbl_start:50 idx0_start_minus_btn idx0_start_nrm_btn idx0_start_plus_btn | lbl_end:50 idx0_end_minus_btn idx0_end_nrm_btn idx0_end_plus_btn",
			"gb43 = lbl_start2:50 idx1_start_minus_btn idx1_start_nrm_btn idx1_start_plus_btn | lbl_end2:50 idx1_end_minus_btn idx1_end_nrm_btn idx1_end_plus_btn",

			"step_tab = gb44 gb45 first_btn prev_btn label5:150 next_btn last_btn",
			"gb44 = _:90 lbl13:55 _:50 lbl14:100 | lbl1:90 _:55 y_lbl:50 | lbl2:90 _:55 len_lbl2:50 | lbl3:90 s0_lbl:55 s_lbl2:50 s_min_lbl:50 s_max_lbl:50 s_warn_pb"
				+ " | lbl4:90 a0_lbl:55 a_lbl2:50 a_min_lbl2:50 a_max_lbl:50 a_warn_pb | lbl5:90 _:55 ns_lbl:50 | lbl6:90 _:55 na_lbl:50 | lbl7:90 incl0_lbl:55 incl_lbl:50 _:104 in_warn_pb"
				+ " | lbl8:90 sm0_lbl:55 sm_lbl:50 sm_min_lbl:50 sm_max_lbl:50 sm_warn_pb | lbl9:90 bq0_lbl:55 bq_lbl:50 _:104 bq_warn_pb | lbl12:90 gs0_lbl:55 gs_lbl:50 _:104 gs_warn_pb",
			"gb45 = is_nbr_chk:150 step_nbr_minus_btn step_nbr_plus_btn",

			"beam_tab = cplFlowLayoutForPopup3",
			"cplFlowLayoutForPopup3 = panel18 beam_cheek_chk_mp beam_girder_chk_mp beam_ladder_chk_mp",
			"panel18 = first_btn2 prev_btn2 label6:150 next_btn2 last_btn2",
			"beam_cheek_chk_mp = gb46 gb47 gb48",
			"gb46 = left_chk:70 counter_chk:100 right_chk:70 | lbl15 c_width_lbl:60 | lbl16 c_dist_lbl:60 | c_top_lbl c_top_tb | bot_txt_lbl c_bot_tb",
			"gb47 = depart6_lbl:40 depart_style6_cb depart_edit6_btn",
			"gb48 = arrive6_lbl:40 arrive_style6_cb arrive_edit6_btn",
			"beam_girder_chk_mp = gb49 gb50 gb51",
			"gb49 = lbl17 b_width_lbl:60 | panel17 | dist_left_txt_lbl2 b_left_tb | dist_right_txt_lbl2 b_right_tb | panel19 | b_bot_lbl b_bot_tb | lbl18 b_height_lbl:60",
			"panel17 = b_side_radio b_mid_radio",
			"panel19 = is_lin3_radio:95 is_trav3_radio:95 is_step3_radio:95",
			"gb50 = depart5_lbl:40 depart_style5_cb depart_edit5_btn",
			"gb51 = arrive5_lbl:40 arrive_style5_cb arrive_edit5_btn",
			"beam_ladder_chk_mp = gb52 gb53 gb54",
			"gb52 = label1 l_width_lbl:60 | lbl19_1 l_dist_lbl:60 | lbl20 l_height_lbl:60 | off_lbl off_tb",
			"gb53 = depart4_lbl:40 depart_style4_cb depart_edit4_btn",
			"gb54 = arrive4_lbl:40 arrive_style4_cb arrive_edit4_btn",

			"output_tab = cplFlowLayoutForPopup4",
			"cplFlowLayoutForPopup4 = output_display_mp output_ground_mp output_3d_mp output_proj_mp output_stepdia_mp output_steps_mp output_beams_mp",
			"output_display_mp = gb55",
			"gb55 = is_course_chk is_beam_chk | is_rail_chk",
			"output_ground_mp = gb56 gb57 ground_btn:120",
			"gb56 = is_course2_chk is_beam2_chk | is_rail2_chk",
			"gb57 = is_step_label_chk",
			"output_3d_mp = dreiD_btn:120",
			"output_proj_mp = proj_btn:120",
			"output_stepdia_mp = first3_btn prev3_btn label7:150 next3_btn last3_btn | stepdia_btn:120",
			"output_steps_mp = groupBox1 groupBox2 steps_btn:120 riser_btn:120",
			"groupBox1 = is_steps_label_chk",
			"groupBox2 = is_steps_dim_chk",
			"output_beams_mp = first4_btn prev4_btn label8:150 next4_btn last4_btn | gb58 beams_btn:120",
			"gb58 = is_step_label_chk2",

			"admin_tab = gb_prop restore_btn:75 save_btn:75 object_btn:75 reset_btn:75",
			"gb_prop = lbl100:80 name_lbl:220x23 | folder_lbl:80 | label_lbl:80 stair_label_tb:170 stair_label_edit_btn | order_lbl:80 stair_order_tb:170 | prodsys_lbl:300x23 | stair_country_cb:150",
		};

		/// <summary>
		/// Control by field name, filled once in InitializeComponent; Arrange resolves every LAYOUT
		/// token through it, so a token with no matching control field throws KeyNotFoundException.
		/// </summary>
		Dictionary<string, Control> m_ctrls;
		/// <summary>
		/// Container name to its tokens, split on spaces with "|" kept as a token. A second LAYOUT
		/// line for the same container replaces the first, and a line without " = " makes the
		/// Substring call throw.
		/// </summary>
		Dictionary<string, string[]> m_layout;

		/// <summary>
		/// Makes every control of the dialog (each field of a control type, named as its field),
		/// hooks it to its handlers by the designer's names (name_Event, name_InternalButton_Click,
		/// name_InternalCheckBox_CheckedChanged; a button's handler may leave out "_btn"), places
		/// the controls as LAYOUT says, and sets the tabs beside the preview with its view buttons.
		/// </summary>
		private void InitializeComponent()
		{
			const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			this.components = new System.ComponentModel.Container();
			m_ctrls = new Dictionary<string, Control>();
			foreach (FieldInfo f in typeof(StairDlg).GetFields(F))
				if (typeof(Control).IsAssignableFrom(f.FieldType))
				{
					Control c = (Control)Activator.CreateInstance(f.FieldType);
					c.Name = f.Name;
					f.SetValue(this, c);
					m_ctrls[f.Name] = c;
				}
			this.add_context_item = new ToolStripMenuItem { Name = "add_context_item" };
			this.rem_context_item = new ToolStripMenuItem { Name = "rem_context_item" };
			this.contextMenu.Items.AddRange(new ToolStripItem[] { this.add_context_item, this.rem_context_item });
			this.c_lst_dgv.ContextMenuStrip = this.contextMenu;
			this.SuspendLayout();

			var handlers = new Dictionary<string, MethodInfo>();
			foreach (MethodInfo m in typeof(StairDlg).GetMethods(F)) handlers[m.Name] = m;
			var sources = new List<KeyValuePair<string, object>> {
				new KeyValuePair<string, object>("add_context_item", add_context_item),
				new KeyValuePair<string, object>("rem_context_item", rem_context_item) };
			foreach (Control c in m_ctrls.Values)
			{
				sources.Add(new KeyValuePair<string, object>(c.Name, c));
				if (c is CplModalPopup p) sources.Add(new KeyValuePair<string, object>(c.Name + "_InternalButton", p.InternalButton));
				if (c is CplModalPopup_Check pc) sources.Add(new KeyValuePair<string, object>(c.Name + "_InternalCheckBox", pc.InternalCheckBox));
				if (c is RadioButton || c is CheckBox) ((ButtonBase)c).TextAlign = ContentAlignment.MiddleLeft;
				if (c is Label l) l.TextAlign = ContentAlignment.MiddleLeft;
				if (c is Button b && b.Text == "") b.Text = ButtonText(c.Name);
				if (c is DataGridView g)
				{
					g.AllowUserToAddRows = g.AllowUserToDeleteRows = g.RowHeadersVisible = g.MultiSelect = false;
					g.ReadOnly = true;
					g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				}
			}
			foreach (var s in sources)
				foreach (EventInfo e in s.Value.GetType().GetEvents())
				{
					MethodInfo m;
					if (!handlers.TryGetValue(s.Key + "_" + e.Name, out m) && !(s.Key.EndsWith("_btn") && handlers.TryGetValue(s.Key.Substring(0, s.Key.Length - 4) + "_" + e.Name, out m)))
						continue;
					Delegate d = Delegate.CreateDelegate(e.EventHandlerType, this, m, false);
					if (d != null) e.AddEventHandler(s.Value, d);
				}

			m_layout = new Dictionary<string, string[]>();
			foreach (string line in LAYOUT)
			{
				int i = line.IndexOf(" = ");
				m_layout[line.Substring(0, i)] = line.Substring(i + 3).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			}
			foreach (string r in new[] { "sym_lin", "sym_p4", "sym_p2", "sym_spindle", "sym_spiral", "sym_lin_2", "sym_p4_2", "sym_p2_2", "sym_spindle_2", "sym_spiral_2", "sym_input" })
			{
				RadioButton rb = (RadioButton)m_ctrls[r + "_radio"];
				rb.Appearance = Appearance.Button;
				rb.BackgroundImageLayout = ImageLayout.Center;
			}
			this.sym_input_radio.Text = "...";

			this.TabCtrl.Location = new Point(6, 6);
			this.TabCtrl.Size = new Size(480, 540);
			this.TabCtrl.TabPages.AddRange(new TabPage[] { preset_tab, course_tab, distort_tab, step_tab, beam_tab, output_tab, admin_tab });
			foreach (TabPage page in TabCtrl.TabPages)
			{
				page.Size = new Size(472, 514);
				Arrange(page.Name, page, page.Width - 12);
			}
			this.obj_label_lbl.SetBounds(494, 8, 330, 18);
			this.img_dp.SetBounds(494, 28, 330, 330);
			this.img_dp.BorderStyle = BorderStyle.FixedSingle;
			string[] views = { "NW", "N", "NE", "W", "0", "E", "SW", "S", "SE" };
			for (int i = 0; i < views.Length; i++)
			{
				Control v = m_ctrls[views[i] == "0" ? "view0_radio" : "view_" + views[i] + "_radio"];
				v.Text = views[i];
				v.SetBounds(494 + i % 3 * 48, 366 + i / 3 * 24, 46, 22);
				((RadioButton)v).Appearance = Appearance.Button;
			}
			this.view_CS_radio.Text = "CS";
			this.view_CS_radio.SetBounds(648, 390, 46, 22);
			this.view_CS_radio.Appearance = Appearance.Button;
			this.panel4.Location = new Point(594, 522);
			this.Controls.AddRange(new Control[] { TabCtrl, obj_label_lbl, img_dp, view_NW_radio, view_N_radio, view_NE_radio, view_W_radio, view0_radio, view_E_radio, view_SW_radio, view_S_radio, view_SE_radio, view_CS_radio });
			this.ClientSize = new Size(834, 552);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.Name = "StairDlg";
			this.ResumeLayout(false);
		}

		/// <summary>The caption of a button that none of the maps names: arrows for the step buttons, +/- and so on.</summary>
		static string ButtonText(string name)
		{
			// Fragments are tried in this order and the first one the name contains wins, e.g.
			// "idx0_start_minus_btn" gets "-", "first_btn2" gets "|<" and "stair_label_edit_btn"
			// gets "...".
			foreach (var t in new[] { "first:|<", "prev:<", "next:>", "last:>|", "plus:+", "minus:-", "nrm:0", "edit:..." })
				if (name.Contains(t.Substring(0, t.IndexOf(':')))) return t.Substring(t.IndexOf(':') + 1);
			// With no fragment in the name, the caption stays empty; this is only reached for
			// buttons whose Text was still empty.
			return "";
		}

		/// <summary>
		/// Places the children LAYOUT gives <paramref name="name"/> into <paramref name="host"/>,
		/// <paramref name="width"/> wide, row by row (a flow layout takes them one below the other),
		/// and returns the height they take.
		/// </summary>
		int Arrange(string name, Control host, int width)
		{
			// The same name serves both as the key into m_layout and as the control being filled,
			// which is how the recursion walks from a tab page down to its leaves.
			string[] items;
			// Leaves and containers without a LAYOUT line add nothing, so a container then ends up
			// with only its padding as height.
			if (!m_layout.TryGetValue(name, out items)) return 0;
			// A popup lays out its children inside InternalGroupBox and reports 0; the flow branch
			// does not set a popup's height and leaves it to AutoSize.
			if (host is CplModalPopup popup)
			{
				popup.AutoSize = true;
				// The check variant's button is 21 narrower than the section; e.g. inside a flow
				// laid out 440 wide, the button is 419 and the group box 440.
				int bw = popup is CplModalPopup_Check ? width - 21 : width;
				popup.InternalButton.Width = bw;
				popup.InternalGroupBox.Width = width;
				// Children are placed 12 narrower than the box, and 6 is added below their last
				// row.
				popup.InternalGroupBox.Height = Arrange(name, popup.InternalGroupBox, width - 12) + 6;
				// The 0 is never used as a height for popups inside flows, since the flow branch
				// skips them.
				return 0;
			}
			// A FlowLayoutPanel is itself a Panel, so its parent's row pass first gives it the
			// full width and then calls in here.
			if (host is FlowLayoutPanel flow)
			{
				// Dock Fill, not the returned 0, decides the flow's size, so it covers its tab
				// page whatever SetBounds gave it.
				flow.Dock = DockStyle.Fill;
				flow.FlowDirection = FlowDirection.TopDown;
				// No wrapping keeps the children in one column, one under another, in LAYOUT
				// order.
				flow.WrapContents = false;
				foreach (string it in items)
				{
					// Any ":w" on a flow child is dropped; every child is 20 narrower than the
					// flow, e.g. 460 becomes 440.
					Control c = m_ctrls[it.Split(':')[0]];
					c.Width = width - 20;
					int h = Arrange(c.Name, c, c.Width);
					// Non-popup children such as gb18 or main_platform_panel take the height of
					// their rows plus 6.
					if (!(c is CplModalPopup)) c.Height = h + 6;
					flow.Controls.Add(c);
				}
				return 0;
			}
			// Rows start 6 from the left; a group box starts at 18 to clear its caption, other
			// hosts at 4.
			int x0 = 6, x = x0, y = host is GroupBox ? 18 : 4, rowH = 0;
			Control last = null;
			foreach (string it in items)
			{
				// "|" begins a row 3 below the tallest control of the row before.
				if (it == "|") { x = x0; y += rowH + 3; rowH = 0; continue; }
				// The "=" overlay marker is stripped before parsing "name", "name:w" or
				// "name:wxh".
				string[] p = it.TrimStart('=').Split(':');
				string[] wh = p.Length > 1 ? p[1].Split('x') : new string[0];
				// A width of 0 or none falls back to the type default, so "c_lst_dgv:0x110" is
				// full width and 110 high.
				int w = wh.Length > 0 && wh[0] != "0" ? int.Parse(wh[0]) : 0;
				// A gap token only advances x, e.g. "_:80" by 84, and places no control.
				if (p[0] == "_") { x += w + 4; continue; }
				Control c = m_ctrls[p[0]];
				// Defaults: containers and grids fill the row, a TextBox is 70, a PictureBox 16, a
				// Button 30, a ComboBox 150, and anything else 100.
				if (w == 0) w = c is GroupBox || c is Panel || c is DataGridView ? width : c is TextBox ? 70 : c is Button || c is PictureBox ? (c is PictureBox ? 16 : 30) : c is ComboBox ? 150 : 100;
				// Heights: an explicit "xh" wins, otherwise 23 for buttons, 16 for pictures and 21
				// for the rest.
				int h = wh.Length > 1 ? int.Parse(wh[1]) : c is Button ? 23 : c is PictureBox ? 16 : 21;
				if (c is GroupBox || c is Panel)
				{
					c.Width = w;
					// A container is laid out at its own width first, so its height is known
					// before it is placed. Group boxes add 6 and panels add 2 below their content.
					h = Arrange(c.Name, c, w) + (c is GroupBox ? 6 : 2);
				}
				// An overlay takes the previous control's top-left and does not advance x, so e.g.
				// main_spindle_prop_panel sits exactly on main_course_prop_panel.
				if (it.StartsWith("=") && last != null) c.SetBounds(last.Left, last.Top, w, h);
				else
				{
					// Wraps only when the row already holds something. At width 428, a 70-wide
					// field at x=400 would end at 470, past 434, and moves down; a single control
					// wider than the row is still placed.
					if (x > x0 && x + w > width + x0) { x = x0; y += rowH + 3; rowH = 0; }
					c.SetBounds(x, y, w, h);
					// Controls in a row are spaced 4 apart.
					x += w + 4;
				}
				// Measured from the row's top, so a taller overlay raises the row height too.
				rowH = Math.Max(rowH, c.Bottom - y);
				host.Controls.Add(c);
				last = c;
			}
			// The bottom of the last row, relative to the host; callers add their own padding.
			return y + rowH;
		}
	}
}
