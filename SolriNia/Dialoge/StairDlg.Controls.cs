/*
 * Holds the private control fields of the StairDlg form: its buttons, radio buttons, check boxes,
 * text boxes, labels, picture boxes, tab pages, panels, grids, combo boxes and popups. No field
 * has an initializer, so each one is null until other code of the class assigns it, and that must
 * happen before any code reads a control's members. Because StairDlg is partial, every part of the
 * class shares these fields, and because they are private, only code inside StairDlg can reach
 * them. Short type names such as cplTextBox, CplDataGridView and CplDisplayImage depend on the
 * using directives to resolve.
 */
using System.Windows.Forms;

using SolriNia.Basics;
using SolriNia.Controls;

using System.Xml.Serialization;

namespace SolriNia.Dialoge
{
	public partial class StairDlg : CplForm 
	{
		/// <summary>
		/// These buttons do nothing by themselves. A click reaches code only through a handler
		/// subscribed to the button's Click event, so renaming a field means updating every place
		/// that subscribes to it.
		/// </summary>
		private System.Windows.Forms.Button height_btn;
		private System.Windows.Forms.Button len_btn;
		private System.Windows.Forms.Button width_btn;
		private System.Windows.Forms.Button height2_btn;
		private System.Windows.Forms.Button height3_btn;

		/// <summary>
		/// Nine view radio buttons, with view_CS_radio as a tenth further down. In Windows Forms,
		/// radio buttons with AutoCheck on clear each other only when they share one parent
		/// container, so whether these form a single choice depends on where they are placed, not
		/// on these declarations.
		/// </summary>
		private System.Windows.Forms.RadioButton view_NW_radio;
		private System.Windows.Forms.RadioButton view_NE_radio;
		private System.Windows.Forms.RadioButton view_SE_radio;
		private System.Windows.Forms.RadioButton view_E_radio;
		private System.Windows.Forms.RadioButton view_S_radio;
		private System.Windows.Forms.RadioButton view_N_radio;
		private System.Windows.Forms.RadioButton view_SW_radio;
		private System.Windows.Forms.RadioButton view_W_radio;
		private System.Windows.Forms.RadioButton view0_radio;

		/// <summary>
		/// Each input button is declared next to the text box it accompanies: depth_inp_btn with
		/// depth_tb, and dist_inp_btn with dist_tb. The declarations do not link the two, so any
		/// link exists only in code that reads the box when the button is used.
		/// </summary>
		private System.Windows.Forms.Button depth_inp_btn;
		private SolriNia.Controls.cplTextBox depth_tb;
		private System.Windows.Forms.Button dist_inp_btn;
		private SolriNia.Controls.cplTextBox dist_tb;
		/// <summary>
		/// The minus and plus buttons come in pairs, here and again with the 2 suffix below. Each
		/// pair is two independent controls, and any value the pair steps up or down lives outside
		/// them.
		/// </summary>
		private System.Windows.Forms.Button landing_minus_btn;
		private System.Windows.Forms.Button landing_plus_btn;

		private System.Windows.Forms.Button landing_minus2_btn;
		private System.Windows.Forms.Button landing_plus2_btn;

		/// <summary>
		/// The order of the field declarations has no effect at run time. Tab order follows each
		/// control's TabIndex, and drawing order follows the parent's Controls collection, so
		/// moving this field changes neither.
		/// </summary>
		private System.Windows.Forms.RadioButton view_CS_radio;

		private System.Windows.Forms.Label obj_label_lbl;

		/// <summary>
		/// A TabPage appears only after it is added to TabCtrl.TabPages. The order of the tabs
		/// follows that collection, not the order of the seven page fields below.
		/// </summary>
		private System.Windows.Forms.TabControl TabCtrl;
		private System.Windows.Forms.TabPage preset_tab;
		private System.Windows.Forms.TabPage course_tab;
		private System.Windows.Forms.TabPage distort_tab;
		private System.Windows.Forms.TabPage step_tab;
		private System.Windows.Forms.TabPage beam_tab;
		private System.Windows.Forms.TabPage admin_tab;
		private System.Windows.Forms.TabPage output_tab;
		/// <summary>
		/// Four instances of the same flow layout type, told apart only by their numeric suffix.
		/// Their parent containers, not these names, decide where each one appears.
		/// </summary>
		private SolriNia.Controls.CplFlowLayoutForPopup cplFlowLayoutForPopup1;
		private SolriNia.Controls.CplFlowLayoutForPopup cplFlowLayoutForPopup2;
		private SolriNia.Controls.CplFlowLayoutForPopup cplFlowLayoutForPopup3;
		private SolriNia.Controls.CplFlowLayoutForPopup cplFlowLayoutForPopup4;
		/// <summary>
		/// The preset popups use two types, CplModalPopup and CplModalPopup_Check. Changing a field
		/// from one type to the other changes which members every part of the class can call on it.
		/// </summary>
		private SolriNia.Controls.CplModalPopup preset_course_mp;
		/// <summary>
		/// The group boxes are numbered rather than named, and the numbering is not flat: gb10_1
		/// and gb10_2 sit between gb10 and gb11. Only a box's children show what it holds.
		/// </summary>
		private System.Windows.Forms.GroupBox gb1;
		/// <summary>
		/// The start pair and the end pair offer the same two options. They act as two separate
		/// choices only if each pair has its own parent container, because radio buttons under one
		/// parent clear each other.
		/// </summary>
		private System.Windows.Forms.RadioButton end_is_s_radio;
		private System.Windows.Forms.RadioButton end_is_a_radio;
		private System.Windows.Forms.Label height_lbl;
		private SolriNia.Controls.cplTextBox height_tb;
		private System.Windows.Forms.Label len_lbl;
		private SolriNia.Controls.cplTextBox len_tb;
		private System.Windows.Forms.Label width_lbl;
		private SolriNia.Controls.cplTextBox width_tb;
		private System.Windows.Forms.Label start_lbl;
		private System.Windows.Forms.RadioButton start_is_s_radio;
		private System.Windows.Forms.RadioButton start_is_a_radio;
		private System.Windows.Forms.Label end_lbl;
		private System.Windows.Forms.GroupBox gb2;
		private System.Windows.Forms.Label r_lbl;
		private SolriNia.Controls.cplTextBox wl_r_tb;
		private System.Windows.Forms.Label d_lbl;
		private SolriNia.Controls.cplTextBox wl_d_tb;
		/// <summary>
		/// A CheckBox toggles on its own and is never cleared by sibling radio buttons, so
		/// is_rel_hr_chk keeps its state whichever of the two is_rel radio buttons is checked.
		/// </summary>
		private System.Windows.Forms.RadioButton is_rel_i_radio;
		private System.Windows.Forms.RadioButton is_rel_a_radio;
		private System.Windows.Forms.CheckBox is_rel_hr_chk;
		private SolriNia.Controls.CplModalPopup preset_step_mp;
		private System.Windows.Forms.GroupBox gb3;
		private System.Windows.Forms.Label v_lbl;
		private System.Windows.Forms.Label min_lbl;
		private System.Windows.Forms.Label max_lbl;
		private System.Windows.Forms.Label val_lbl;
		/// <summary>
		/// Value, minimum and maximum sit in three separate controls. Any ordering between them,
		/// such as minimum not above value, holds only where code reads all three and compares
		/// them.
		/// </summary>
		private SolriNia.Controls.cplTextBox val_tb;
		private SolriNia.Controls.cplTextBox val_min_tb;
		private SolriNia.Controls.cplTextBox val_max_tb;
		private System.Windows.Forms.GroupBox gb4;
		private System.Windows.Forms.Label a_lbl;
		private SolriNia.Controls.cplTextBox a_tb;
		private SolriNia.Controls.cplTextBox a_min_step_tb;
		private SolriNia.Controls.cplTextBox a_max_tb;
		/// <summary>
		/// A check box followed by a related text box, a pattern repeated by is_thick_chk with
		/// s_thick_tb and by the incision check boxes. The declarations do not tie the text box's
		/// Enabled state to the check box.
		/// </summary>
		private System.Windows.Forms.CheckBox is_a_fix_chk;
		private SolriNia.Controls.cplTextBox a_fix_tb;
		private System.Windows.Forms.Label u_lbl;
		private SolriNia.Controls.cplTextBox u_tb;
		private System.Windows.Forms.Label a_thick_lbl;
		private SolriNia.Controls.cplTextBox a_thick_tb;
		private System.Windows.Forms.GroupBox gb5;
		private System.Windows.Forms.Label s_lbl;
		private SolriNia.Controls.cplTextBox s_tb;
		private SolriNia.Controls.cplTextBox s_min_tb;
		private SolriNia.Controls.cplTextBox s_max_tb;
		private System.Windows.Forms.CheckBox is_thick_chk;
		private SolriNia.Controls.cplTextBox s_thick_tb;
		/// <summary>
		/// Two options for s. If they share a parent, checking one through the user interface
		/// clears the other, but setting Checked from code on both can leave the pair in whatever
		/// state the last assignment made.
		/// </summary>
		private System.Windows.Forms.RadioButton is_s_back_radio;
		private System.Windows.Forms.RadioButton is_s_inter_radio;
		private SolriNia.Controls.CplModalPopup preset_distort_mp;
		private System.Windows.Forms.GroupBox gb6;
		private System.Windows.Forms.Label radius_txt_lbl;
		private SolriNia.Controls.cplTextBox stairwell_distort_tb;
		private System.Windows.Forms.Label a_min_distort_lbl;
		private SolriNia.Controls.cplTextBox a_min_distort_tb;
		private System.Windows.Forms.GroupBox gb7;
		/// <summary>
		/// Six method options. A radio group in Windows Forms can start with none checked, so code
		/// reading these must handle the case where every one of them is false.
		/// </summary>
		private System.Windows.Forms.RadioButton method_radial_radio;
		private System.Windows.Forms.RadioButton method_batch_radio;
		private System.Windows.Forms.RadioButton method_trapez_radio;
		private System.Windows.Forms.RadioButton method_angle_radio;
		private System.Windows.Forms.RadioButton method_arc_radio;
		private System.Windows.Forms.RadioButton method_evolute_radio;
		private SolriNia.Controls.CplModalPopup preset_spiral_mp;
		private System.Windows.Forms.GroupBox gb8;
		/// <summary>
		/// The left and right options are a separate pair from the is_hr_left_chk and
		/// is_hr_right_chk check boxes further down. Their states are not synchronized by the
		/// declarations.
		/// </summary>
		private System.Windows.Forms.RadioButton right_radio;
		private System.Windows.Forms.RadioButton left_radio;
		private System.Windows.Forms.Label rc_lbl;
		private SolriNia.Controls.cplTextBox rc_tb;
		private System.Windows.Forms.Label a_min_spiral_lbl;
		private SolriNia.Controls.cplTextBox a_min_spiral_tb;
		private System.Windows.Forms.Label ang_lbl;
		private SolriNia.Controls.cplTextBox ang_tb;
		private System.Windows.Forms.Label direction_lbl;
		private SolriNia.Controls.CplModalPopup preset_platform_mp;
		/// <summary>
		/// The _Check popup type is used for the string, girder and ladder presets, and again for
		/// the beam and landing popups below.
		/// </summary>
		private SolriNia.Controls.CplModalPopup_Check preset_string_chk_mp;
		private System.Windows.Forms.GroupBox gb12;
		private System.Windows.Forms.Label width_string_lbl;
		private SolriNia.Controls.cplTextBox width_string_tb;
		private System.Windows.Forms.Label dist_string_lbl;
		private SolriNia.Controls.cplTextBox dist_string_tb;
		private System.Windows.Forms.Label top_string_lbl;
		private SolriNia.Controls.cplTextBox top_string_tb;
		private SolriNia.Controls.cplTextBox bot_string_tb;
		private SolriNia.Controls.CplModalPopup_Check preset_girder_chk_mp;
		private System.Windows.Forms.GroupBox gb13;
		private System.Windows.Forms.Label height_girder_lbl;
		private SolriNia.Controls.cplTextBox height_girder_tb;
		/// <summary>
		/// The same three option names reappear as is_step3_radio, is_lin3_radio and
		/// is_trav3_radio. The two sets are distinct controls, so checking one set leaves the other
		/// unchanged unless code copies the state across.
		/// </summary>
		private System.Windows.Forms.RadioButton is_step_radio;
		private System.Windows.Forms.RadioButton is_lin_radio;
		private System.Windows.Forms.RadioButton is_trav_radio;
		private System.Windows.Forms.Label bot_girder_lbl;
		private SolriNia.Controls.cplTextBox bot_girder_tb;
		private System.Windows.Forms.Label dist_right_txt_lbl;
		private SolriNia.Controls.cplTextBox dist_right_tb;
		/// <summary>
		/// is_side_radio and is_mid_radio are mirrored later by b_side_radio and b_mid_radio. Each
		/// pair keeps its own Checked state.
		/// </summary>
		private System.Windows.Forms.RadioButton is_side_radio;
		private System.Windows.Forms.RadioButton is_mid_radio;
		private System.Windows.Forms.Label dist_left_txt_lbl;
		private SolriNia.Controls.cplTextBox dist_left_tb;
		private System.Windows.Forms.Label width_girder_lbl;
		private SolriNia.Controls.cplTextBox width_girder_tb;
		private SolriNia.Controls.CplModalPopup_Check preset_ladder_chk_mp;
		private System.Windows.Forms.GroupBox gb14;
		private System.Windows.Forms.Label off_ladder_lbl;
		private SolriNia.Controls.cplTextBox off_ladder_tb;
		private System.Windows.Forms.Label width_ladder_lbl;
		private SolriNia.Controls.cplTextBox width_ladder_tb;
		private System.Windows.Forms.Label dist_ladder_lbl;
		private SolriNia.Controls.cplTextBox dist_ladder_tb;
		private System.Windows.Forms.Label height_ladder_lbl;
		private SolriNia.Controls.cplTextBox height_ladder_tb;
		private SolriNia.Controls.CplModalPopup preset_rail_mp;
		private System.Windows.Forms.GroupBox gb15;
		private System.Windows.Forms.Label rail_d_lbl;
		private SolriNia.Controls.cplTextBox rail_d_tb;
		/// <summary>
		/// Three rel options: string, stair and step. If they share a parent container, at most one
		/// can be checked.
		/// </summary>
		private System.Windows.Forms.RadioButton rel_string_radio;
		private System.Windows.Forms.RadioButton rel_stair_radio;
		private System.Windows.Forms.RadioButton rel_step_radio;
		private System.Windows.Forms.Label hr_height_lbl;
		private SolriNia.Controls.cplTextBox hr_height_tb;
		private System.Windows.Forms.GroupBox gb16;
		private System.Windows.Forms.GroupBox gb17;
		private System.Windows.Forms.Label rel_lbl;
		/// <summary>
		/// Each text box here is declared next to the radio button it goes with: hrd_free_tb with
		/// free_radio, and hrd_wall_tb with wall_radio. The declarations do not enable one control
		/// from the other.
		/// </summary>
		private SolriNia.Controls.cplTextBox hrd_free_tb;
		private System.Windows.Forms.Label hrd_free_lbl;
		private System.Windows.Forms.RadioButton free_radio;
		private SolriNia.Controls.cplTextBox hrd_wall_tb;
		private System.Windows.Forms.Label hrd_wall_lbl;
		private System.Windows.Forms.RadioButton wall_radio;
		private System.Windows.Forms.GroupBox gb41;
		private System.Windows.Forms.CheckBox is_incision_end_chk;
		private SolriNia.Controls.cplTextBox incision_end_tb;
		private System.Windows.Forms.GroupBox gb43;
		/// <summary>
		/// For the two indices, idx0 and idx1, both start and end get a minus, a plus and an nrm
		/// button, making twelve buttons in all. The idx1 set is declared before the idx0 set.
		/// </summary>
		private System.Windows.Forms.Button idx1_end_minus_btn;
		private System.Windows.Forms.Button idx1_end_plus_btn;
		private System.Windows.Forms.Label lbl_end2;
		private System.Windows.Forms.Button idx1_end_nrm_btn;
		private System.Windows.Forms.Button idx1_start_minus_btn;
		private System.Windows.Forms.Button idx1_start_plus_btn;
		private System.Windows.Forms.Label lbl_start2;
		private System.Windows.Forms.Button idx1_start_nrm_btn;
		/// <summary>
		/// A single independent check box. Its Checked state is read separately from any of the
		/// radio groups around it.
		/// </summary>
		private System.Windows.Forms.CheckBox is_2p4_chk;
		private System.Windows.Forms.GroupBox gb42;
		private System.Windows.Forms.Button idx0_end_minus_btn;
		private System.Windows.Forms.Button idx0_end_plus_btn;
		private System.Windows.Forms.Label lbl_end;
		private System.Windows.Forms.Button idx0_end_nrm_btn;
		private System.Windows.Forms.Button idx0_start_minus_btn;
		private System.Windows.Forms.Button idx0_start_plus_btn;
		private System.Windows.Forms.Label lbl_start;
		private System.Windows.Forms.Button idx0_start_nrm_btn;
		private System.Windows.Forms.CheckBox is_incision_start_chk;
		private SolriNia.Controls.cplTextBox incision_start_tb;
		private System.Windows.Forms.GroupBox gb40;
		private System.Windows.Forms.Label a_min_distort_lbl2;
		private System.Windows.Forms.Label a_min_lbl;
		private System.Windows.Forms.Label radial_lbl;
		/// <summary>
		/// radial_tb is the only text box among these labels. The a_min labels next to it only
		/// display text and cannot be edited by the user.
		/// </summary>
		private SolriNia.Controls.cplTextBox radial_tb;
		private System.Windows.Forms.GroupBox gb44;
		/// <summary>
		/// Labels cannot take keyboard focus or typed input, so any value shown in these numbered
		/// and quantity labels must be written by code through the label's Text property.
		/// </summary>
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.Label incl_lbl;
		private System.Windows.Forms.Label lbl7;
		private System.Windows.Forms.Label gs_lbl;
		private System.Windows.Forms.Label bq_lbl;
		private System.Windows.Forms.Label lbl12;
		private System.Windows.Forms.Label lbl9;
		private System.Windows.Forms.Label sm_lbl;
		private System.Windows.Forms.Label lbl8;
		private System.Windows.Forms.Label na_lbl;
		private System.Windows.Forms.Label lbl6;
		private System.Windows.Forms.Label ns_lbl;
		private System.Windows.Forms.Label a_lbl2;
		private System.Windows.Forms.Label lbl5;
		private System.Windows.Forms.Label lbl4;
		private System.Windows.Forms.Label s_lbl2;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label len_lbl2;
		private System.Windows.Forms.Label y_lbl;
		private System.Windows.Forms.Label incl0_lbl;
		private System.Windows.Forms.Label gs0_lbl;
		private System.Windows.Forms.Label bq0_lbl;
		private System.Windows.Forms.Label sm0_lbl;
		private System.Windows.Forms.Label a0_lbl;
		private System.Windows.Forms.Label s0_lbl;
		/// <summary>
		/// Six warning picture boxes: gs, bq, sm, in, a and s. A PictureBox shows nothing until its
		/// Image is set, and its Visible property decides whether it takes up space on screen at
		/// all.
		/// </summary>
		private System.Windows.Forms.PictureBox gs_warn_pb;
		private System.Windows.Forms.PictureBox bq_warn_pb;
		private System.Windows.Forms.PictureBox sm_warn_pb;
		private System.Windows.Forms.PictureBox in_warn_pb;
		private System.Windows.Forms.PictureBox a_warn_pb;
		private System.Windows.Forms.PictureBox s_warn_pb;
		/// <summary>
		/// The min and max labels cover only sm, a and s, so only those three quantities have
		/// bounds shown next to them.
		/// </summary>
		private System.Windows.Forms.Label sm_max_lbl;
		private System.Windows.Forms.Label a_max_lbl;
		private System.Windows.Forms.Label s_max_lbl;
		private System.Windows.Forms.Label lbl14;
		private System.Windows.Forms.Label sm_min_lbl;
		private System.Windows.Forms.Label a_min_lbl2;
		private System.Windows.Forms.Label s_min_lbl;
		private System.Windows.Forms.Label lbl13;
		private System.Windows.Forms.GroupBox gb45;
		/// <summary>
		/// is_nbr_chk is independent of the plus and minus step number buttons declared after it.
		/// Disabling one does not disable the others.
		/// </summary>
		private System.Windows.Forms.CheckBox is_nbr_chk;
		private System.Windows.Forms.Button step_nbr_plus_btn;
		private System.Windows.Forms.Button step_nbr_minus_btn;
		private System.Windows.Forms.GroupBox gb_prop;
		private System.Windows.Forms.Label label_lbl;
		private SolriNia.Controls.CplProdSysLabel prodsys_lbl;
		/// <summary>
		/// The namespace of this unqualified type is not written here, so it is found through the
		/// using directives.
		/// </summary>
		private CplCountryComboBox stair_country_cb;
		/// <summary>
		/// The label edit button and the label text box are separate controls of different types.
		/// </summary>
		private SolriNia.Controls.CplLabelEditButton stair_label_edit_btn;
		private SolriNia.Controls.CplLabelTextBox stair_label_tb;
		private System.Windows.Forms.Label order_lbl;
		private SolriNia.Controls.cplTextBox stair_order_tb;
		/// <summary>
		/// Reset, object, save and restore are four separate buttons, each acting only through its
		/// own Click handler.
		/// </summary>
		private System.Windows.Forms.Button reset_btn;
		private System.Windows.Forms.Label lbl100;
		private System.Windows.Forms.Button object_btn;
		private System.Windows.Forms.Button save_btn;
		private System.Windows.Forms.Button restore_btn;
		/// <summary>
		/// Three beam popups of the _Check type, kept apart from the preset popups of the same type
		/// above.
		/// </summary>
		private SolriNia.Controls.CplModalPopup_Check beam_cheek_chk_mp;
		private SolriNia.Controls.CplModalPopup_Check beam_girder_chk_mp;
		private SolriNia.Controls.CplModalPopup_Check beam_ladder_chk_mp;
		/// <summary>
		/// Sets of first, prev, next and last buttons occur five times, with no suffix and with the
		/// suffixes 2, 3, 4 and 5. Each set is four separate controls, so enabling or disabling
		/// them at the ends of a list has to be done for each set.
		/// </summary>
		private System.Windows.Forms.Button first_btn2;
		private System.Windows.Forms.Button prev_btn2;
		private System.Windows.Forms.Button next_btn2;
		private System.Windows.Forms.Button last_btn2;
		private System.Windows.Forms.Button first_btn;
		private System.Windows.Forms.Button prev_btn;
		private System.Windows.Forms.Button next_btn;
		private System.Windows.Forms.Button last_btn;
		/// <summary>
		/// Seven output popups, matching in name the ground, 3d, proj, stepdia, steps and beams
		/// buttons below, plus display.
		/// </summary>
		private SolriNia.Controls.CplModalPopup output_display_mp;
		private SolriNia.Controls.CplModalPopup output_ground_mp;
		private SolriNia.Controls.CplModalPopup output_3d_mp;
		private SolriNia.Controls.CplModalPopup output_proj_mp;
		private SolriNia.Controls.CplModalPopup output_stepdia_mp;
		private SolriNia.Controls.CplModalPopup output_steps_mp;
		private SolriNia.Controls.CplModalPopup output_beams_mp;
		/// <summary>
		/// is_course_chk, is_beam_chk and is_rail_chk have twins with the 2 suffix. Twin check
		/// boxes do not share their Checked state.
		/// </summary>
		private System.Windows.Forms.CheckBox is_course_chk;
		private System.Windows.Forms.CheckBox is_beam_chk;
		private System.Windows.Forms.CheckBox is_rail_chk;
		private System.Windows.Forms.GroupBox gb55;
		private System.Windows.Forms.GroupBox gb56;
		private System.Windows.Forms.CheckBox is_course2_chk;
		private System.Windows.Forms.CheckBox is_beam2_chk;
		private System.Windows.Forms.CheckBox is_rail2_chk;
		private System.Windows.Forms.GroupBox gb57;
		private System.Windows.Forms.CheckBox is_step_label_chk;
		/// <summary>
		/// dreiD_btn keeps its name as it stands. Its pairing with output_3d_mp holds only through
		/// code, not through these fields.
		/// </summary>
		private System.Windows.Forms.Button ground_btn;
		private System.Windows.Forms.Button dreiD_btn;
		private System.Windows.Forms.Button proj_btn;
		private System.Windows.Forms.Button steps_btn;
		private System.Windows.Forms.Button stepdia_btn;
		private System.Windows.Forms.Button first3_btn;
		private System.Windows.Forms.Button prev3_btn;
		private System.Windows.Forms.Button next3_btn;
		private System.Windows.Forms.Button last3_btn;
		private System.Windows.Forms.Button riser_btn;
		private System.Windows.Forms.Button beams_btn;
		private System.Windows.Forms.Button first4_btn;
		private System.Windows.Forms.Button prev4_btn;
		private System.Windows.Forms.Button next4_btn;
		private System.Windows.Forms.Button last4_btn;
		private CplDisplayImage img_dp;
		private System.Windows.Forms.GroupBox gb9;
		/// <summary>
		/// is_line_radio and is_arch_radio have counterparts, is_lin2_radio and is_arch2_radio,
		/// which use different spellings. Searching for one spelling will not find the other.
		/// </summary>
		private System.Windows.Forms.RadioButton is_line_radio;
		private System.Windows.Forms.RadioButton is_arch_radio;
		private System.Windows.Forms.Label stairwell_txt_lbl;
		private SolriNia.Controls.cplTextBox stairwell_platform_tb;
		private System.Windows.Forms.GroupBox gb10;
		/// <summary>
		/// Three options that sit beside the gb10_1 and gb10_2 group boxes. Which box's settings
		/// apply depends on code reading these radio buttons.
		/// </summary>
		private System.Windows.Forms.RadioButton is_floor_radio;
		private System.Windows.Forms.RadioButton is_platform_radio;
		private System.Windows.Forms.RadioButton is_stair_radio;
		private System.Windows.Forms.GroupBox gb10_1;
		private System.Windows.Forms.Label f_thick_lbl;
		private System.Windows.Forms.Label f_dx_lbl;
		private SolriNia.Controls.cplTextBox f_thick_tb;
		private SolriNia.Controls.cplTextBox f_dx_tb;
		private System.Windows.Forms.GroupBox gb10_2;
		private System.Windows.Forms.Label f_wall_lbl;
		private SolriNia.Controls.cplTextBox f_wall_tb;
		private System.Windows.Forms.Label f_floor_lbl;
		private System.Windows.Forms.Label f_ceil_lbl;
		private SolriNia.Controls.cplTextBox f_floor_tb;
		private SolriNia.Controls.cplTextBox f_ceil_tb;
		private System.Windows.Forms.GroupBox gb11;
		private System.Windows.Forms.GroupBox gb11_2;
		private System.Windows.Forms.Label p_wall_lbl;
		private SolriNia.Controls.cplTextBox p_wall_tb;
		private System.Windows.Forms.Label p_floor_lbl;
		private System.Windows.Forms.Label p_ceil_lbl;
		private SolriNia.Controls.cplTextBox p_floor_tb;
		private SolriNia.Controls.cplTextBox p_ceil_tb;
		/// <summary>
		/// The wall, ceiling and landing options are separate from is_wall2_radio,
		/// is_landing2_radio and is_platform2_radio further down.
		/// </summary>
		private System.Windows.Forms.RadioButton is_wall_radio;
		private System.Windows.Forms.RadioButton is_ceiling_radio;
		private System.Windows.Forms.RadioButton is_landing_radio;
		private System.Windows.Forms.GroupBox gb11_1;
		private System.Windows.Forms.Label p_thick_lbl;
		private System.Windows.Forms.Label p_dx_lbl;
		private SolriNia.Controls.cplTextBox p_thick_tb;
		private SolriNia.Controls.cplTextBox p_dx_tb;
		private System.Windows.Forms.GroupBox gb12_1;
		private System.Windows.Forms.Label depart_lbl;
		/// <summary>
		/// Each depart or arrive ComboBox has an edit button beside it, making twelve combo boxes
		/// across the suffixes none and 2 to 6. A ComboBox with nothing selected reports
		/// SelectedIndex -1 and SelectedItem null, so readers must handle that case.
		/// </summary>
		private System.Windows.Forms.ComboBox depart_style_cb;
		private System.Windows.Forms.Button depart_edit_btn;
		private System.Windows.Forms.GroupBox gb12_2;
		private System.Windows.Forms.Label arrive_lbl;
		private System.Windows.Forms.ComboBox arrive_style_cb;
		private System.Windows.Forms.Button arrive_edit_btn;
		/// <summary>
		/// is_bot_chk is a lone check box between the combo box groups and toggles independently of
		/// them.
		/// </summary>
		private System.Windows.Forms.CheckBox is_bot_chk;
		private System.Windows.Forms.GroupBox gb13_2;
		private System.Windows.Forms.Label arrive_lbl2;
		private System.Windows.Forms.ComboBox arrive_style2_cb;
		private System.Windows.Forms.Button arrive_edit2_btn;
		private System.Windows.Forms.GroupBox gb13_1;
		private System.Windows.Forms.Label depart_lbl2;
		private System.Windows.Forms.ComboBox depart_style2_cb;
		private System.Windows.Forms.Button depart_edit2_btn;
		private System.Windows.Forms.GroupBox gb14_2;
		private System.Windows.Forms.Label arrive_lbl3;
		private System.Windows.Forms.ComboBox arrive_style3_cb;
		private System.Windows.Forms.Button arrive_edit3_btn;
		private System.Windows.Forms.GroupBox gb14_1;
		private System.Windows.Forms.Label depart_lbl3;
		private System.Windows.Forms.ComboBox depart_style3_cb;
		private System.Windows.Forms.Button depart_edit3_btn;
		private SolriNia.Controls.CplModalPopup main_course_prop_mp;
		private SolriNia.Controls.CplModalPopup main_course_segm_mp;
		private System.Windows.Forms.GroupBox gb18;
		private System.Windows.Forms.GroupBox gb19;
		private SolriNia.Controls.CplModalPopup_Check main_course_landing_chk_mp;
		/// <summary>
		/// c_lst_dgv is the only grid declared with its full type name. The four later grids use
		/// the short name CplDataGridView, which must resolve to the same type.
		/// </summary>
		private SolriNia.Controls.CplDataGridView c_lst_dgv;
		/// <summary>
		/// Five sym options here. The second set, with the _2 suffix, adds sym_input_radio, so the
		/// two sets do not offer the same choices.
		/// </summary>
		private System.Windows.Forms.RadioButton sym_spiral_radio;
		private System.Windows.Forms.RadioButton sym_spindle_radio;
		private System.Windows.Forms.RadioButton sym_p2_radio;
		private System.Windows.Forms.RadioButton sym_p4_radio;
		private System.Windows.Forms.RadioButton sym_lin_radio;
		/// <summary>
		/// The error label and the error picture box are separate controls, so showing or hiding an
		/// error means setting both of them.
		/// </summary>
		private System.Windows.Forms.Label err_msg_lbl;
		private System.Windows.Forms.PictureBox error_pb;
		private System.Windows.Forms.GroupBox gb21;
		private System.Windows.Forms.GroupBox gb22;
		/// <summary>
		/// For each side, a check box sits beside a free and wall radio pair. The left and right
		/// groups mirror each other but share no state.
		/// </summary>
		private System.Windows.Forms.CheckBox is_hr_left_chk;
		private System.Windows.Forms.RadioButton is_free_left_radio;
		private System.Windows.Forms.RadioButton is_wall_left_radio;
		private System.Windows.Forms.GroupBox gb23;
		private System.Windows.Forms.CheckBox is_hr_right_chk;
		private System.Windows.Forms.RadioButton is_free_right_radio;
		private System.Windows.Forms.RadioButton is_wall_right_radio;
		/// <summary>
		/// Unlike the fully qualified fields above, this name resolves only through the using
		/// directives. It must name the same type as SolriNia.Controls.cplTextBox. If another
		/// imported namespace declared a cplTextBox, this line would stop compiling with an
		/// ambiguity error, while the fully qualified declarations would still compile.
		/// </summary>
		private cplTextBox len2_tb;
		/// <summary>
		/// Like len2_tb, this field uses the short type name and so depends on the same using
		/// resolution.
		/// </summary>
		private cplTextBox width2_tb;
		/// <summary>
		/// Two len options, a and i. Their meaning is set only by the code that reads them.
		/// </summary>
		private System.Windows.Forms.RadioButton len_a_radio;
		private System.Windows.Forms.RadioButton len_i_radio;
		private System.Windows.Forms.Label step2_lbl;
		private System.Windows.Forms.Label step_width_lbl;
		/// <summary>
		/// A Panel only groups its children. Setting a panel's Visible to false hides every child
		/// control with it, so the landing, prop and platform panels can each be shown or hidden as
		/// a whole.
		/// </summary>
		private System.Windows.Forms.Panel main_spindle_landing_panel;
		private System.Windows.Forms.Panel main_course_landing_panel;
		/// <summary>
		/// is_divide_chk is independent of the landing side radio buttons that follow it.
		/// </summary>
		private System.Windows.Forms.CheckBox is_divide_chk;
		private System.Windows.Forms.Label landing_lbl;
		/// <summary>
		/// Three landing side options with the suffixes s, m and e.
		/// </summary>
		private System.Windows.Forms.RadioButton landing_side_s_radio;
		private System.Windows.Forms.RadioButton landing_side_m_radio;
		private System.Windows.Forms.RadioButton landing_side_e_radio;
		private System.Windows.Forms.Label landing_angle_lbl;
		/// <summary>
		/// The angle and dir text boxes appear twice, with and without the 2 suffix. Each instance
		/// holds its own input.
		/// </summary>
		private cplTextBox landing_angle_tb;
		private cplTextBox landing_dir_tb;
		private System.Windows.Forms.Label height4_lbl;
		private System.Windows.Forms.Label landing_dir_lbl;
		private System.Windows.Forms.Panel main_spiral_landing_panel;
		private System.Windows.Forms.Label landing_dir2_lbl;
		private System.Windows.Forms.Label landing_angle2_lbl;
		private cplTextBox landing_angle2_tb;
		private cplTextBox landing_dir2_tb;
		private System.Windows.Forms.Label height5_lbl;
		private System.Windows.Forms.Panel main_platform_panel;
		private System.Windows.Forms.GroupBox gb20;
		/// <summary>
		/// sym_input_radio is the option the first sym set has no counterpart for.
		/// </summary>
		private System.Windows.Forms.RadioButton sym_input_radio;
		private System.Windows.Forms.RadioButton sym_spiral_2_radio;
		private System.Windows.Forms.RadioButton sym_spindle_2_radio;
		private System.Windows.Forms.RadioButton sym_p2_2_radio;
		private System.Windows.Forms.RadioButton sym_p4_2_radio;
		private System.Windows.Forms.RadioButton sym_lin_2_radio;
		private System.Windows.Forms.RadioButton is_landing2_radio;
		private System.Windows.Forms.RadioButton is_platform2_radio;
		private System.Windows.Forms.RadioButton is_wall2_radio;
		private System.Windows.Forms.GroupBox gb24;
		private System.Windows.Forms.GroupBox gb28;
		/// <summary>
		/// Three text boxes carry stairwell in their names: stairwell_tb, stairwell_distort_tb and
		/// stairwell_platform_tb. Only stairwell_tb sits next to is_stairwell_chk.
		/// </summary>
		private System.Windows.Forms.CheckBox is_stairwell_chk;
		private System.Windows.Forms.Label stairwell_txt2_lbl;
		private SolriNia.Controls.cplTextBox stairwell_tb;
		private System.Windows.Forms.RadioButton is_lin2_radio;
		private System.Windows.Forms.RadioButton is_arch2_radio;
		private System.Windows.Forms.Label dir4_lbl;
		private System.Windows.Forms.Label width4_lbl;
		private System.Windows.Forms.Label depth4_lbl;
		/// <summary>
		/// dir4, width4 and depth4 share the 4 suffix with start4_lbl and end4_lbl. The suffix
		/// groups fields by name only.
		/// </summary>
		private SolriNia.Controls.cplTextBox dir4_tb;
		private SolriNia.Controls.cplTextBox width4_tb;
		private SolriNia.Controls.cplTextBox depth4_tb;
		private System.Windows.Forms.GroupBox gb26;
		private System.Windows.Forms.Label thick_lbl;
		private System.Windows.Forms.Label dx_depart_lbl;
		private System.Windows.Forms.Label dx_arrive_lbl;
		/// <summary>
		/// thick, dx_depart and dx_arrive have counterparts with the f_ and p_ prefixes above. Each
		/// is a separate control.
		/// </summary>
		private SolriNia.Controls.cplTextBox thick_tb;
		private SolriNia.Controls.cplTextBox dx_depart_tb;
		private SolriNia.Controls.cplTextBox dx_arrive_tb;
		private System.Windows.Forms.GroupBox gb27;
		private System.Windows.Forms.Label floor_lbl;
		private System.Windows.Forms.Label ceil_lbl;
		private System.Windows.Forms.Label wall_lbl;
		/// <summary>
		/// floor, ceil and wall follow the same split as the f_ and p_ fields above, which are
		/// separate controls with separate values.
		/// </summary>
		private SolriNia.Controls.cplTextBox floor_tb;
		private SolriNia.Controls.cplTextBox ceil_tb;
		private SolriNia.Controls.cplTextBox wall_tb;
		private System.Windows.Forms.GroupBox gb52;
		/// <summary>
		/// label1 and lbl20 are generic label names. Only the text assigned to them shows what they
		/// display.
		/// </summary>
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lbl20;
		private System.Windows.Forms.Label off_lbl;
		private System.Windows.Forms.Label l_width_lbl;
		private System.Windows.Forms.Label l_height_lbl;
		/// <summary>
		/// off_tb is the only text box in this run of fields. l_width_lbl and l_height_lbl are
		/// labels and cannot take input.
		/// </summary>
		private SolriNia.Controls.cplTextBox off_tb;
		private System.Windows.Forms.GroupBox gb54;
		private System.Windows.Forms.Label arrive4_lbl;
		private System.Windows.Forms.ComboBox arrive_style4_cb;
		private System.Windows.Forms.Button arrive_edit4_btn;
		private System.Windows.Forms.GroupBox gb53;
		private System.Windows.Forms.Label depart4_lbl;
		private System.Windows.Forms.ComboBox depart_style4_cb;
		private System.Windows.Forms.Button depart_edit4_btn;
		private System.Windows.Forms.GroupBox gb49;
		/// <summary>
		/// b_side_radio and b_mid_radio repeat the is_side and is_mid choice for a second place in
		/// the dialog.
		/// </summary>
		private System.Windows.Forms.RadioButton b_side_radio;
		private System.Windows.Forms.RadioButton b_mid_radio;
		private System.Windows.Forms.Label dist_left_txt_lbl2;
		private System.Windows.Forms.Label dist_right_txt_lbl2;
		private System.Windows.Forms.Label lbl17;
		private SolriNia.Controls.cplTextBox b_left_tb;
		private SolriNia.Controls.cplTextBox b_right_tb;
		private System.Windows.Forms.Label b_width_lbl;
		private System.Windows.Forms.RadioButton is_lin3_radio;
		private System.Windows.Forms.RadioButton is_trav3_radio;
		private System.Windows.Forms.RadioButton is_step3_radio;
		private System.Windows.Forms.Label b_bot_lbl;
		private System.Windows.Forms.Label lbl18;
		private SolriNia.Controls.cplTextBox b_bot_tb;
		private System.Windows.Forms.Label b_height_lbl;
		private System.Windows.Forms.GroupBox gb51;
		private System.Windows.Forms.Label arrive5_lbl;
		private System.Windows.Forms.ComboBox arrive_style5_cb;
		private System.Windows.Forms.Button arrive_edit5_btn;
		private System.Windows.Forms.GroupBox gb50;
		private System.Windows.Forms.Label depart5_lbl;
		private System.Windows.Forms.ComboBox depart_style5_cb;
		private System.Windows.Forms.Button depart_edit5_btn;
		private System.Windows.Forms.GroupBox gb46;
		/// <summary>
		/// left_chk, counter_chk and right_chk are check boxes, not radio buttons, so any
		/// combination, including all three or none, can be checked at once.
		/// </summary>
		private System.Windows.Forms.CheckBox left_chk;
		private System.Windows.Forms.CheckBox counter_chk;
		private System.Windows.Forms.CheckBox right_chk;
		private System.Windows.Forms.Label lbl15;
		private System.Windows.Forms.Label lbl16;
		private System.Windows.Forms.Label c_top_lbl;
		private System.Windows.Forms.Label bot_txt_lbl;
		private System.Windows.Forms.Label c_width_lbl;
		private System.Windows.Forms.Label c_dist_lbl;
		private SolriNia.Controls.cplTextBox c_top_tb;
		private SolriNia.Controls.cplTextBox c_bot_tb;
		private System.Windows.Forms.GroupBox gb48;
		private System.Windows.Forms.Label arrive6_lbl;
		private System.Windows.Forms.ComboBox arrive_style6_cb;
		private System.Windows.Forms.Button arrive_edit6_btn;
		private System.Windows.Forms.GroupBox gb47;
		private System.Windows.Forms.Label depart6_lbl;
		private System.Windows.Forms.ComboBox depart_style6_cb;
		private System.Windows.Forms.Button depart_edit6_btn;
		/// <summary>
		/// A FlowLayoutPanel places its children in the order of its Controls collection, so
		/// reordering that collection moves the controls on screen.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		/// <summary>
		/// This prop panel and the spindle and course prop panels below each hold their own dir and
		/// height text boxes.
		/// </summary>
		private System.Windows.Forms.Panel main_spiral_prop_panel;
		private System.Windows.Forms.Label dir3_lbl;
		private System.Windows.Forms.Label width3_lbl;
		private System.Windows.Forms.Label rc2_lbl;
		private cplTextBox dir3_tb;
		private cplTextBox width3_tb;
		private cplTextBox rc2_tb;
		/// <summary>
		/// height4_tb sits with the spiral prop fields, while height4_lbl was declared earlier with
		/// the landing fields. Declaration position says nothing about which parent a control has.
		/// </summary>
		private cplTextBox height4_tb;
		private System.Windows.Forms.Label abs3_lbl;
		private System.Windows.Forms.Label h_abs3_lbl;
		private System.Windows.Forms.Label start4_lbl;
		private System.Windows.Forms.Label end4_lbl;
		private System.Windows.Forms.RadioButton start_is_s4_radio;
		private System.Windows.Forms.RadioButton start_is_a4_radio;
		private System.Windows.Forms.RadioButton end_is_s4_radio;
		private System.Windows.Forms.RadioButton end_is_a4_radio;
		private System.Windows.Forms.Panel main_spindle_prop_panel;
		private System.Windows.Forms.Label dir2_lbl;
		private System.Windows.Forms.Label radius_lbl;
		private System.Windows.Forms.Label spd_step_lbl;
		private cplTextBox dir2_tb;
		private cplTextBox radius_tb;
		private cplTextBox spd_step_tb;
		private cplTextBox height3_tb;
		private System.Windows.Forms.Label abs2_lbl;
		private System.Windows.Forms.Label h_abs2_lbl;
		private System.Windows.Forms.Label step_lbl;
		/// <summary>
		/// Two step options, fix and over.
		/// </summary>
		private System.Windows.Forms.RadioButton is_fix_radio;
		private System.Windows.Forms.RadioButton is_over_radio;
		private System.Windows.Forms.Label start3_lbl;
		private System.Windows.Forms.Label end3_lbl;
		private System.Windows.Forms.RadioButton start_is_s3_radio;
		private System.Windows.Forms.RadioButton start_is_a3_radio;
		private System.Windows.Forms.RadioButton end_is_s3_radio;
		private System.Windows.Forms.RadioButton end_is_a3_radio;
		private System.Windows.Forms.Panel main_course_prop_panel;
		private System.Windows.Forms.Label dir_lbl;
		private cplTextBox dir_tb;
		private cplTextBox height2_tb;
		private System.Windows.Forms.Label abs_lbl;
		private System.Windows.Forms.Label h_abs_lbl;
		private System.Windows.Forms.Label start2_lbl;
		private System.Windows.Forms.Label end2_lbl;
		/// <summary>
		/// start_is and end_is pairs exist four times, with the suffixes none, 2, 3 and 4. Each of
		/// the eight pairs keeps its own state.
		/// </summary>
		private System.Windows.Forms.RadioButton start_is_s2_radio;
		private System.Windows.Forms.RadioButton start_is_a2_radio;
		private System.Windows.Forms.RadioButton end_is_s2_radio;
		private System.Windows.Forms.RadioButton end_is_a2_radio;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		/// <summary>
		/// A ContextMenuStrip appears only when it is assigned to a control's ContextMenuStrip
		/// property or shown explicitly, and the add and rem items appear in it only after being
		/// added to its Items collection.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem add_context_item;
		private System.Windows.Forms.ToolStripMenuItem rem_context_item;
		/// <summary>
		/// The panels are numbered, and the number does not say what each one holds. Only its
		/// children show that.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel5;
		/// <summary>
		/// The step number message label and the picture box beside it are separate controls, so
		/// each must be updated on its own.
		/// </summary>
		private System.Windows.Forms.Label stepnbr_msg_lbl;
		private System.Windows.Forms.PictureBox stepnbr_mod_pb;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel8;
		/// <summary>
		/// Four grids declared with the short type name. landing_lst_dgv, landing_lst2_dgv and
		/// landing_lst3_dgv are distinct grids, each with its own rows.
		/// </summary>
		private CplDataGridView segm_lst_dgv;
		private CplDataGridView landing_lst_dgv;
		private CplDataGridView landing_lst2_dgv;
		private CplDataGridView landing_lst3_dgv;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel10;
		/// <summary>
		/// The arr options for wall, landing and platform are a further set, separate from the
		/// is_wall2, is_landing2 and is_platform2 radio buttons.
		/// </summary>
		private System.Windows.Forms.RadioButton arr_wall_radio;
		private System.Windows.Forms.RadioButton arr_landing_radio;
		private System.Windows.Forms.RadioButton arr_platform_radio;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.Panel panel14;
		private System.Windows.Forms.Panel panel17;
		private System.Windows.Forms.Panel panel16;
		/// <summary>
		/// The fifth navigation set, which uses the 5_btn suffix instead of the _btn2 pattern.
		/// </summary>
		private System.Windows.Forms.Button first5_btn;
		private System.Windows.Forms.Button prev5_btn;
		private System.Windows.Forms.Button next5_btn;
		private System.Windows.Forms.Button last5_btn;
		private System.Windows.Forms.Panel panel18;
		private System.Windows.Forms.Label l_dist_lbl;
		private System.Windows.Forms.Label lbl19_1;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// is_steps_dim_chk, is_steps_label_chk, is_step_label_chk and is_step_label_chk2 differ
		/// only by small spelling changes but are four independent check boxes.
		/// </summary>
		private System.Windows.Forms.CheckBox is_steps_dim_chk;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox is_steps_label_chk;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panel19;
		private System.Windows.Forms.GroupBox gb58;
		private System.Windows.Forms.CheckBox is_step_label_chk2;
		/// <summary>
		/// folder_lbl is a plain Label, while name_lbl uses the CplNameLabel type, so the members
		/// available on the two differ.
		/// </summary>
		private System.Windows.Forms.Label folder_lbl;
		private SolriNia.Controls.CplNameLabel name_lbl;
    }
}
