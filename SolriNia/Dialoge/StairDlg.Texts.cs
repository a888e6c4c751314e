/*
 * Builds the caption table for the stair dialog. Each entry is a CtrlResourceItem made from a
 * control name, a resource key string and a German default text, and is appended to RSC_MAP in the
 * same order as the tabs: the dialog buttons first, then the preset, course, distortion, step,
 * beam, output and administration tabs. Most control names come from designer fields through their
 * Name property. Panel header entries instead use literal dotted strings ending in
 * ".InternalButton". The upd call with the tag "RSC" and the form's Controls is the last step,
 * after the whole table is filled.
 */
using System.Windows.Forms;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	#region dialog

	public partial class StairDlg : CplForm
	{
		/// <summary>
		/// Fills RSC_MAP with one CtrlResourceItem per caption and then calls upd. It reads the
		/// Name of many designer fields, so every one of them must already be created when this
		/// method runs. If a field is null, its Add line throws NullReferenceException, and every
		/// later entry and the upd call are skipped. Nothing here clears RSC_MAP first, so a second
		/// call appends the whole set again after the first one.
		/// </summary>
		private void setRscMAP()
		{
			// Every entry passes its arguments in the same order: control name, resource key, then
			// default text. The two dialog-wide buttons use DLG_ keys, while the stair controls
			// below use keys from the ATH_STAIR_ and ATH_CS_STAIR_ families.
			this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

			// Each tab page gets its own entry before the entries for the controls it holds. The
			// preset_tab entry opens the block that the preset_course region folds.
			this.RSC_MAP.Add(new CtrlResourceItem(this.preset_tab.Name, "ATH_STAIR_128", "Vorgaben"));

		#region preset_course
			// A literal name such as "preset_course_mp.InternalButton" is not bound to any field.
			// Renaming that control in the designer leaves this string unchanged, so the entry
			// silently stops matching. The this.x.Name form used elsewhere is compiled against the
			// field, so a rename either follows through a refactoring or fails to build.
			this.RSC_MAP.Add(new CtrlResourceItem("preset_course_mp.InternalButton", "ATH_STAIR_111", "Treppenlauf"));

			// The preset tab's group boxes gb1 to gb17 come in ascending order. Each is followed
			// directly by the labels, radio buttons and check boxes placed in it.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_STAIR_169", "Grunddaten"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.height_lbl.Name, "ATH_STAIR_007", "Höhendifferenz"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.len_lbl.Name, "ATH_STAIR_170", "Treppenlänge"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.width_lbl.Name, "ATH_STAIR_171", "Treppenbreite"));
			// Keys are not unique per control. ATH_STAIR_125 and ATH_STAIR_126 appear here for the
			// start radio pair and again two lines below for the end pair. They return for the
			// numbered copies on the course tab, each time with the same default text.
			this.RSC_MAP.Add(new CtrlResourceItem(this.start_lbl.Name, "ATH_STAIR_141", "Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.start_is_s_radio.Name, "ATH_STAIR_125", "Steigung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.start_is_a_radio.Name, "ATH_STAIR_126", "Auftritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end_lbl.Name, "ATH_STAIR_142", "Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end_is_s_radio.Name, "ATH_STAIR_125", "Steigung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end_is_a_radio.Name, "ATH_STAIR_126", "Auftritt"));

			// The gb2 key ATH_STAIR_112 is used again on the output tab for is_course_chk and
			// is_course2_chk. One key can therefore serve a group box and a check box alike.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb2.Name, "ATH_STAIR_112", "Lauflinie"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.d_lbl.Name, "ATH_STAIR_172", "Abstand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_rel_i_radio.Name, "ATH_STAIR_157", "Innen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_rel_a_radio.Name, "ATH_STAIR_156", "Außen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.r_lbl.Name, "ATH_STAIR_231", "Radius"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_rel_hr_chk.Name, "ATH_STAIR_173", "Handlauf einbeziehen"));

			// ATH_STAIR_107 backs this header, step_lbl, step_tab and the output_steps header. A
			// key is chosen by the text it carries, not by the kind of control.
			this.RSC_MAP.Add(new CtrlResourceItem("preset_step_mp.InternalButton", "ATH_STAIR_107", "Stufen"));

			// gb3 lists a label for each of the four values of its group. min_lbl and max_lbl get
			// their own keys, ATH_STAIR_176 and ATH_STAIR_177.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb3.Name, "ATH_STAIR_174", "Steigungsverhältnis"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.v_lbl.Name, "ATH_STAIR_175", "Vorgabe"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.min_lbl.Name, "ATH_STAIR_176", "Minimum"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.max_lbl.Name, "ATH_STAIR_177", "Maximum"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.val_lbl.Name, "ATH_STAIR_178", "Schrittmaß"));

			// gb4 and gb5 mix labels, check boxes and radio buttons in one run of entries. Every
			// control type goes through the same Name-based constructor, so nothing here depends
			// on the control's type.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb4.Name, "ATH_STAIR_179", "Trittstufe"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.a_lbl.Name, "ATH_STAIR_126", "Auftritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_a_fix_chk.Name, "ATH_STAIR_180", "Stufenbreite fix"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.u_lbl.Name, "ATH_STAIR_181", "Untertritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.a_thick_lbl.Name, "ATH_STAIR_167", "Dicke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb5.Name, "ATH_STAIR_117", "Setzstufe"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.s_lbl.Name, "ATH_STAIR_125", "Steigung"));
			// is_thick_chk shares ATH_STAIR_167 with a_thick_lbl and later thickness labels. The
			// same key is reused whenever the caption text is the same.
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_thick_chk.Name, "ATH_STAIR_167", "Dicke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_s_back_radio.Name, "ATH_STAIR_182", "Gegengesetzt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_s_inter_radio.Name, "ATH_STAIR_183", "Zwischengesetzt"));

			// ATH_STAIR_130 appears on this header, on gb6 right below it, and later on
			// distort_tab.
			this.RSC_MAP.Add(new CtrlResourceItem("preset_distort_mp.InternalButton", "ATH_STAIR_130", "Verziehung"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb6.Name, "ATH_STAIR_130", "Verziehung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.radius_txt_lbl.Name, "ATH_STAIR_231", "Radius"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.a_min_distort_lbl.Name, "ATH_STAIR_198", "Auftritt min."));
			// gb7 holds six method radio buttons. Their keys run without a gap from ATH_STAIR_225
			// to ATH_STAIR_230, in the same order as the entries.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb7.Name, "ATH_STAIR_224", "Methode"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.method_radial_radio.Name, "ATH_STAIR_225", "Radial"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.method_evolute_radio.Name, "ATH_STAIR_226", "Fluchtlinienmethode"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.method_arc_radio.Name, "ATH_STAIR_227", "Kreisbogenmethode"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.method_angle_radio.Name, "ATH_STAIR_228", "Winkelmethode"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.method_trapez_radio.Name, "ATH_STAIR_229", "Trapezmethode"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.method_batch_radio.Name, "ATH_STAIR_230", "Rechenmethode"));

			// The spiral header and gb8 come next. The direction pair uses ATH_STAIR_154 and
			// ATH_STAIR_153, the same keys as the right/left group boxes and check boxes on the
			// course and beam tabs.
			this.RSC_MAP.Add(new CtrlResourceItem("preset_spiral_mp.InternalButton", "ATH_STAIR_194", "Gewendelt"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb8.Name, "ATH_STAIR_151", "Wendel"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.direction_lbl.Name, "ATH_STAIR_195", "Richtung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.right_radio.Name, "ATH_STAIR_154", "Rechts"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.left_radio.Name, "ATH_STAIR_153", "Links"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.rc_lbl.Name, "ATH_STAIR_196", "Innenradius"));
			// a_min_spiral_lbl, a_min_distort_lbl above and a_min_lbl on the distortion tab all
			// carry ATH_STAIR_198.
			this.RSC_MAP.Add(new CtrlResourceItem(this.a_min_spiral_lbl.Name, "ATH_STAIR_198", "Auftritt min."));
			this.RSC_MAP.Add(new CtrlResourceItem(this.ang_lbl.Name, "ATH_STAIR_199", "Winkel Wendeltreppe"));

			// The platform header covers gb9, gb10 and gb11. gb9 holds two shape radio buttons and
			// a width label keyed ATH_STAIR_138.
			this.RSC_MAP.Add(new CtrlResourceItem("preset_platform_mp.InternalButton", "ATH_STAIR_113", "Podest"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb9.Name, "ATH_STAIR_116", "Treppenauge"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_line_radio.Name, "ATH_STAIR_150", "Gerade"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_arch_radio.Name, "ATH_STAIR_200", "Gekrümmt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.stairwell_txt_lbl.Name, "ATH_STAIR_138", "Breite"));

			// gb10 for the start side and gb11 for the end side are built alike. Each has three
			// radio buttons, a sub-group keyed ATH_CS_STAIR_002 with thickness and Einstand
			// labels, and a sub-group keyed ATH_CS_STAIR_003 with floor, ceiling and wall labels.
			// Labels are prefixed f_ in the first group and p_ in the second.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb10.Name, "ATH_STAIR_141", "Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_floor_radio.Name, "ATH_STAIR_201", "Fussboden"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_platform_radio.Name, "ATH_STAIR_202", "Geschossdecke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_stair_radio.Name, "ATH_STAIR_143", "Zwischenpodest"));
			// Sub-group boxes carry an underscore suffix on the parent's name (gb10_1, gb10_2).
			// Their keys come from the ATH_CS_STAIR_ family rather than ATH_STAIR_.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb10_1.Name, "ATH_CS_STAIR_002", "Gesamt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.f_thick_lbl.Name, "ATH_STAIR_167", "Dicke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.f_dx_lbl.Name, "ATH_STAIR_203", "Einstand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb10_2.Name, "ATH_CS_STAIR_003", "Aufbau"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.f_floor_lbl.Name, "ATH_STAIR_201", "Fussboden"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.f_ceil_lbl.Name, "ATH_CS_STAIR_004", "Decke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.f_wall_lbl.Name, "ATH_STAIR_251", "Wand"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb11.Name, "ATH_STAIR_142", "Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_wall_radio.Name, "ATH_STAIR_204", "Geschosswand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_ceiling_radio.Name, "ATH_STAIR_202", "Geschossdecke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_landing_radio.Name, "ATH_STAIR_143", "Zwischenpodest"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb11_1.Name, "ATH_CS_STAIR_002", "Gesamt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.p_thick_lbl.Name, "ATH_STAIR_167", "Dicke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.p_dx_lbl.Name, "ATH_STAIR_203", "Einstand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb11_2.Name, "ATH_CS_STAIR_003", "Aufbau"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.p_floor_lbl.Name, "ATH_STAIR_201", "Fussboden"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.p_ceil_lbl.Name, "ATH_CS_STAIR_004", "Decke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.p_wall_lbl.Name, "ATH_STAIR_251", "Wand"));

			// The string header and gb12 share ATH_STAIR_122, and beam_cheek_chk_mp on the beam
			// tab reuses it. Top and bottom use ATH_STAIR_213 and ATH_STAIR_212, with the bottom
			// one on a check box here but on labels elsewhere.
			this.RSC_MAP.Add(new CtrlResourceItem("preset_string_chk_mp.InternalButton", "ATH_STAIR_122", "Wange"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb12.Name, "ATH_STAIR_122", "Wange"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.width_string_lbl.Name, "ATH_STAIR_138", "Breite"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dist_string_lbl.Name, "ATH_STAIR_172", "Abstand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.top_string_lbl.Name, "ATH_STAIR_213", "Oberer Besteck"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_bot_chk.Name, "ATH_STAIR_212", "Unterer Besteck"));

			// Connection groups repeat one pattern six times in this method. A group keyed
			// ATH_STAIR_218 or ATH_STAIR_219 is followed by one style label keyed
			// ATH_CS_STAIR_001. The pairs are gb12_1/gb12_2, gb13_1/gb13_2 and gb14_1/gb14_2 here,
			// and gb47/gb48, gb50/gb51 and gb53/gb54 on the beam tab.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb12_1.Name, "ATH_STAIR_218", "Anschluss Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.depart_lbl.Name, "ATH_CS_STAIR_001", "Stil"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb12_2.Name, "ATH_STAIR_219", "Anschluss Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.arrive_lbl.Name, "ATH_CS_STAIR_001", "Stil"));

			// The girder header and gb13 share ATH_STAIR_205. The side/middle radio buttons
			// (ATH_STAIR_214, ATH_STAIR_215) and the three layout radio buttons (ATH_STAIR_237 to
			// ATH_STAIR_239) repeat later under gb49 with names b_side_radio, b_mid_radio and the
			// is_*3_radio set.
			this.RSC_MAP.Add(new CtrlResourceItem("preset_girder_chk_mp.InternalButton", "ATH_STAIR_205", "Holm/ Unterzug"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb13.Name, "ATH_STAIR_205", "Holm/ Unterzug"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_side_radio.Name, "ATH_STAIR_214", "Beidseitig"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_mid_radio.Name, "ATH_STAIR_215", "Mittig"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dist_left_txt_lbl.Name, "ATH_STAIR_216", "Abstand links"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dist_right_txt_lbl.Name, "ATH_STAIR_217", "Abstand rechts"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.width_girder_lbl.Name, "ATH_STAIR_138", "Breite"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_lin_radio.Name, "ATH_STAIR_237", "Kompakt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_trav_radio.Name, "ATH_STAIR_238", "Traversen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_step_radio.Name, "ATH_STAIR_239", "Stufenweise"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.bot_girder_lbl.Name, "ATH_STAIR_212", "Unterer Besteck"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.height_girder_lbl.Name, "ATH_STAIR_167", "Dicke"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb13_1.Name, "ATH_STAIR_218", "Anschluss Antritt"));
			// The style labels are numbered by their position in the file: depart_lbl, depart_lbl2
			// and depart_lbl3 on the preset tab, then depart6_lbl, depart5_lbl and depart4_lbl on
			// the beam tab. Arrival labels follow the same pattern.
			this.RSC_MAP.Add(new CtrlResourceItem(this.depart_lbl2.Name, "ATH_CS_STAIR_001", "Stil"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb13_2.Name, "ATH_STAIR_219", "Anschluss Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.arrive_lbl2.Name, "ATH_CS_STAIR_001", "Stil"));

			// The ladder header and gb14 share ATH_STAIR_206. The four dimension labels reuse the
			// width, distance and thickness keys plus ATH_STAIR_240 for the offset, and the same
			// set appears again under gb52.
			this.RSC_MAP.Add(new CtrlResourceItem("preset_ladder_chk_mp.InternalButton", "ATH_STAIR_206", "Leiterholm"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb14.Name, "ATH_STAIR_206", "Leiterholm"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.width_ladder_lbl.Name, "ATH_STAIR_138", "Breite"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dist_ladder_lbl.Name, "ATH_STAIR_172", "Abstand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.height_ladder_lbl.Name, "ATH_STAIR_167", "Dicke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.off_ladder_lbl.Name, "ATH_STAIR_240", "Verschiebung"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb14_1.Name, "ATH_STAIR_218", "Anschluss Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.depart_lbl3.Name, "ATH_CS_STAIR_001", "Stil"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb14_2.Name, "ATH_STAIR_219", "Anschluss Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.arrive_lbl3.Name, "ATH_CS_STAIR_001", "Stil"));

			// The handrail section spans gb15 to gb17. gb17 ends with a relation label and three
			// radio buttons whose keys mix families: ATH_CS_STAIR_005, ATH_STAIR_114 and
			// ATH_CS_STAIR_006.
			this.RSC_MAP.Add(new CtrlResourceItem("preset_rail_mp.InternalButton", "ATH_STAIR_121", "Handlauf"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb15.Name, "ATH_STAIR_121", "Handlauf"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.hr_height_lbl.Name, "ATH_STAIR_207", "Höhe"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.rail_d_lbl.Name, "ATH_STAIR_208", "Durchmesser"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb16.Name, "ATH_STAIR_242", "Wand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.hrd_wall_lbl.Name, "ATH_STAIR_172", "Abstand"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb17.Name, "ATH_STAIR_241", "Frei"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.hrd_free_lbl.Name, "ATH_STAIR_172", "Abstand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.rel_lbl.Name, "ATH_STAIR_161", "Bezug"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.rel_stair_radio.Name, "ATH_CS_STAIR_005", "Treppe"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.rel_step_radio.Name, "ATH_STAIR_114", "Stufe"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.rel_string_radio.Name, "ATH_CS_STAIR_006", "Wangenmitte"));
		#endregion

			// The course_tab entry sits outside the course region, while its controls sit inside
			// it. Region directives only fold code in the editor; they change neither the order
			// nor the content of RSC_MAP.
			this.RSC_MAP.Add(new CtrlResourceItem(this.course_tab.Name, "ATH_STAIR_129", "Lauf"));

		#region course
			// gb18 and gb19 open the course tab. gb19 shares ATH_STAIR_129 with course_tab itself.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb18.Name, "ATH_STAIR_133", "Läufe"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb19.Name, "ATH_STAIR_129", "Lauf"));

			this.RSC_MAP.Add(new CtrlResourceItem("main_course_prop_mp.InternalButton", "ATH_STAIR_136", "Eigenschaften"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.dir_lbl.Name, "ATH_STAIR_137", "Winkel"));
			// Button keys carry an extra suffix, here a backslash, a space and "<", and the
			// default text ends in the same " <". The key string for height_btn is therefore not
			// equal to the plain ATH_STAIR_007 used by height_lbl on the preset tab.
			this.RSC_MAP.Add(new CtrlResourceItem(this.height_btn.Name, "ATH_STAIR_007\\ <", "Höhendifferenz <"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.abs_lbl.Name, "ATH_STAIR_140", "absolut"));

			// The start/end radio set from the preset tab returns in numbered copies, with
			// suffixes 2, 3 and 4 on the control names. Every copy keeps the keys ATH_STAIR_141,
			// ATH_STAIR_142, ATH_STAIR_125 and ATH_STAIR_126.
			this.RSC_MAP.Add(new CtrlResourceItem(this.start2_lbl.Name, "ATH_STAIR_141", "Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end2_lbl.Name, "ATH_STAIR_142", "Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.start_is_s2_radio.Name, "ATH_STAIR_125", "Steigung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.start_is_a2_radio.Name, "ATH_STAIR_126", "Auftritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end_is_s2_radio.Name, "ATH_STAIR_125", "Steigung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end_is_a2_radio.Name, "ATH_STAIR_126", "Auftritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dir2_lbl.Name, "ATH_STAIR_137", "Winkel"));

			// The radius, step and mounting captions belong between the second and third start/end
			// sets. ATH_STAIR_148 and ATH_STAIR_149 are used only by is_fix_radio and
			// is_over_radio.
			this.RSC_MAP.Add(new CtrlResourceItem(this.radius_lbl.Name, "ATH_STAIR_146", "Aussenradius"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.spd_step_lbl.Name, "ATH_STAIR_147", "Spindelradius"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.height2_btn.Name, "ATH_STAIR_007\\ <", "Höhendifferenz <"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.abs2_lbl.Name, "ATH_STAIR_140", "absolut"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.step_lbl.Name, "ATH_STAIR_107", "Stufen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_fix_radio.Name, "ATH_STAIR_148", "Eingespannt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_over_radio.Name, "ATH_STAIR_149", "Kragarm"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.start3_lbl.Name, "ATH_STAIR_141", "Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end3_lbl.Name, "ATH_STAIR_142", "Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.start_is_s3_radio.Name, "ATH_STAIR_125", "Steigung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.start_is_a3_radio.Name, "ATH_STAIR_126", "Auftritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end_is_s3_radio.Name, "ATH_STAIR_125", "Steigung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end_is_a3_radio.Name, "ATH_STAIR_126", "Auftritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dir3_lbl.Name, "ATH_STAIR_137", "Winkel"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.width3_lbl.Name, "ATH_STAIR_138", "Breite"));
			// rc2_lbl uses ATH_STAIR_139, while rc_lbl on the preset tab uses ATH_STAIR_196 with
			// the same default text. The two labels are bound to different keys.
			this.RSC_MAP.Add(new CtrlResourceItem(this.rc2_lbl.Name, "ATH_STAIR_139", "Innenradius"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.height3_btn.Name, "ATH_STAIR_007\\ <", "Höhendifferenz <"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.abs3_lbl.Name, "ATH_STAIR_140", "absolut"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.start4_lbl.Name, "ATH_STAIR_141", "Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end4_lbl.Name, "ATH_STAIR_142", "Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.start_is_s4_radio.Name, "ATH_STAIR_125", "Steigung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.start_is_a4_radio.Name, "ATH_STAIR_126", "Auftritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end_is_s4_radio.Name, "ATH_STAIR_125", "Steigung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.end_is_a4_radio.Name, "ATH_STAIR_126", "Auftritt"));
			// The segments header is followed by two suffixed buttons, len_btn and width_btn, and
			// by an outer/inner radio pair that reuses ATH_STAIR_156 and ATH_STAIR_157 from gb2.
			this.RSC_MAP.Add(new CtrlResourceItem("main_course_segm_mp.InternalButton", "ATH_STAIR_145", "Abschnitte"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.len_btn.Name, "ATH_STAIR_155\\ <", "Länge <"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.width_btn.Name, "ATH_STAIR_138\\ <", "Breite <"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.len_a_radio.Name, "ATH_STAIR_156", "Aussen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.len_i_radio.Name, "ATH_STAIR_157", "Innen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.step2_lbl.Name, "ATH_STAIR_114", "Stufe"));
			// gb21 is followed by gb22 and gb23. These list the same three controls, a handrail
			// check box and a free/wall radio pair, for the left and the right side under
			// ATH_STAIR_153 and ATH_STAIR_154.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb21.Name, "ATH_STAIR_121", "Handlauf"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb22.Name, "ATH_STAIR_153", "Links"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_hr_left_chk.Name, "ATH_STAIR_121", "Handlauf"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_free_left_radio.Name, "ATH_STAIR_241", "Frei"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_wall_left_radio.Name, "ATH_STAIR_251", "Wand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb23.Name, "ATH_STAIR_154", "Rechts"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_hr_right_chk.Name, "ATH_STAIR_121", "Handlauf"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_free_right_radio.Name, "ATH_STAIR_241", "Frei"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_wall_right_radio.Name, "ATH_STAIR_251", "Wand"));

			// The landing header shares ATH_STAIR_143 with the landing radio buttons on the preset
			// and course tabs. depth_inp_btn and dist_inp_btn use the "\ <" suffix like the other
			// input buttons.
			this.RSC_MAP.Add(new CtrlResourceItem("main_course_landing_chk_mp.InternalButton", "ATH_STAIR_143", "Zwischenpodest"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.is_divide_chk.Name, "ATH_STAIR_158", "Dreiläufig"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.depth_inp_btn.Name, "ATH_STAIR_159\\ <", "Tiefe <"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dist_inp_btn.Name, "ATH_STAIR_160\\ <", "Abstand <"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.landing_lbl.Name, "ATH_STAIR_161", "Bezug"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.landing_side_s_radio.Name, "ATH_STAIR_162", "Start"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.landing_side_m_radio.Name, "ATH_STAIR_215", "Mittig"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.landing_side_e_radio.Name, "ATH_STAIR_163", "Ende"));
			// The start-at and angle label pair appears twice, once unsuffixed and once with
			// suffix 2, using ATH_STAIR_144 and ATH_STAIR_137 each time.
			this.RSC_MAP.Add(new CtrlResourceItem(this.landing_angle_lbl.Name, "ATH_STAIR_144", "Start bei"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.landing_dir_lbl.Name, "ATH_STAIR_137", "Winkel"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.landing_angle2_lbl.Name, "ATH_STAIR_144", "Start bei"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.landing_dir2_lbl.Name, "ATH_STAIR_137", "Winkel"));
			// gb20 uses the designer's default names label2 and label3 for its start and end
			// captions. Each is followed by three radio buttons; the wall option uses
			// ATH_STAIR_232 here instead of the ATH_STAIR_204 used in gb11.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb20.Name, "ATH_STAIR_164", "Art"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.label2.Name, "ATH_STAIR_141", "Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_wall2_radio.Name, "ATH_STAIR_232", "Baukörper"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_platform2_radio.Name, "ATH_STAIR_202", "Geschossdecke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_landing2_radio.Name, "ATH_STAIR_143", "Zwischenpodest"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.label3.Name, "ATH_STAIR_142", "Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.arr_wall_radio.Name, "ATH_STAIR_232", "Baukörper"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.arr_platform_radio.Name, "ATH_STAIR_202", "Geschossdecke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.arr_landing_radio.Name, "ATH_STAIR_143", "Zwischenpodest"));
			// gb24 holds angle, width and depth labels. depth4_lbl uses the plain ATH_STAIR_159
			// key, while depth_inp_btn above carries the suffixed form.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb24.Name, "ATH_STAIR_166", "Abmaße"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dir4_lbl.Name, "ATH_STAIR_137", "Winkel"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.width4_lbl.Name, "ATH_STAIR_138", "Breite"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.depth4_lbl.Name, "ATH_STAIR_159", "Tiefe"));
			// gb26 and gb27 repeat the keys of the gb10_1 and gb10_2 sub-groups. The exception is
			// dx_arrive_lbl, which has its own key ATH_CS_STAIR_007.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb26.Name, "ATH_CS_STAIR_002", "Gesamt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.thick_lbl.Name, "ATH_STAIR_167", "Dicke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dx_depart_lbl.Name, "ATH_STAIR_203", "Einstand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dx_arrive_lbl.Name, "ATH_CS_STAIR_007", "Einstand Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb27.Name, "ATH_CS_STAIR_003", "Aufbau"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.floor_lbl.Name, "ATH_STAIR_201", "Fussboden"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.ceil_lbl.Name, "ATH_CS_STAIR_004", "Decke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.wall_lbl.Name, "ATH_STAIR_251", "Wand"));

			// gb28 shares ATH_STAIR_116 with gb9 and reuses gb9's two shape keys for is_lin2_radio
			// and is_arch2_radio.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb28.Name, "ATH_STAIR_116", "Treppenauge"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.stairwell_txt_lbl.Name, "ATH_STAIR_231", "Radius"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_lin2_radio.Name, "ATH_STAIR_150", "Gerade"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_arch2_radio.Name, "ATH_STAIR_200", "Gekrümmt"));

			// distort_tab and the step and beam tabs after it still fall inside the course region.
			// That only matters for editor folding.
			this.RSC_MAP.Add(new CtrlResourceItem(this.distort_tab.Name, "ATH_STAIR_130", "Verziehung"));

			// gb40 to gb43 cover the distortion settings. The two range groups gb42 and gb43 each
			// list a start and an end label keyed ATH_STAIR_162 and ATH_STAIR_163. is_2p4_chk
			// between them uses ATH_STAIR_247.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb40.Name, "ATH_STAIR_243", "Spickelstufe verziehen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.radial_lbl.Name, "ATH_STAIR_244", "mit Radius"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.a_min_lbl.Name, "ATH_STAIR_198", "Auftritt min."));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb41.Name, "ATH_STAIR_245", "Stufen einbeziehen"));
			// The two step-inclusion check boxes reuse the start and end caption keys
			// ATH_STAIR_141 and ATH_STAIR_142 rather than keys of their own.
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_incision_start_chk.Name, "ATH_STAIR_141", "Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb42.Name, "ATH_STAIR_246", "1. Bereich"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_start.Name, "ATH_STAIR_162", "Start"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_end.Name, "ATH_STAIR_163", "Ende"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_2p4_chk.Name, "ATH_STAIR_247", "Bereiche trennen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb43.Name, "ATH_STAIR_248", "2. Bereich"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_start2.Name, "ATH_STAIR_162", "Start"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_end2.Name, "ATH_STAIR_163", "Ende"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_incision_end_chk.Name, "ATH_STAIR_142", "Austritt"));
			// step_tab's gb44 lists numbered labels lbl1 onward. Here the numbers only follow the
			// field names, and the keys they carry are not in sequence.
			this.RSC_MAP.Add(new CtrlResourceItem(this.step_tab.Name, "ATH_STAIR_107", "Stufen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb44.Name, "ATH_STAIR_136", "Eigenschaften"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl1.Name, "ATH_STAIR_007", "Höhendifferenz"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl2.Name, "ATH_STAIR_008", "Lauflänge"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl3.Name, "ATH_STAIR_125", "Steigung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl4.Name, "ATH_STAIR_126", "Auftritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl5.Name, "ATH_STAIR_210", "Steigungen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl6.Name, "ATH_STAIR_211", "Auftritte"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl7.Name, "ATH_STAIR_013", "Neigung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl8.Name, "ATH_STAIR_178", "Schrittmaß"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl9.Name, "ATH_STAIR_014", "Bequemlichkeit"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl12.Name, "ATH_STAIR_015", "Gehsicherheit"));
			// gb45 closes the step tab with two labels that reuse ATH_STAIR_175 and ATH_STAIR_209.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb45.Name, "ATH_STAIR_233", "Stufenzahl"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl13.Name, "ATH_STAIR_175", "Vorgabe"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl14.Name, "ATH_STAIR_209", "Bereich"));

			// beam_tab and the output check box is_beam_chk share ATH_STAIR_124.
			this.RSC_MAP.Add(new CtrlResourceItem(this.beam_tab.Name, "ATH_STAIR_124", "Wange/ Holm"));

			this.RSC_MAP.Add(new CtrlResourceItem("beam_cheek_chk_mp.InternalButton", "ATH_STAIR_122", "Wange"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb46.Name, "ATH_STAIR_166", "Abmaße"));
			// The three side check boxes use lower-case default texts. left_chk and right_chk
			// reuse ATH_STAIR_153 and ATH_STAIR_154, and counter_chk has ATH_STAIR_249.
			this.RSC_MAP.Add(new CtrlResourceItem(this.left_chk.Name, "ATH_STAIR_153", "links"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.counter_chk.Name, "ATH_STAIR_249", "Gegenseite"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.right_chk.Name, "ATH_STAIR_154", "rechts"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl15.Name, "ATH_STAIR_138", "Breite"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl16.Name, "ATH_STAIR_172", "Abstand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.c_top_lbl.Name, "ATH_STAIR_213", "Oberer Besteck"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.bot_txt_lbl.Name, "ATH_STAIR_212", "Unterer Besteck"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb47.Name, "ATH_STAIR_218", "Anschluss Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.depart6_lbl.Name, "ATH_CS_STAIR_001", "Stil"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb48.Name, "ATH_STAIR_219", "Anschluss Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.arrive6_lbl.Name, "ATH_CS_STAIR_001", "Stil"));

			// The girder section on the beam tab follows the preset tab's gb13 layout: gb49 for
			// the dimensions, then gb50 and gb51 for the connections.
			this.RSC_MAP.Add(new CtrlResourceItem("beam_girder_chk_mp.InternalButton", "ATH_STAIR_205", "Holm/ Unterzug"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb49.Name, "ATH_STAIR_166", "Abmaße"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.b_side_radio.Name, "ATH_STAIR_214", "beidseitig"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.b_mid_radio.Name, "ATH_STAIR_215", "mittig"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dist_left_txt_lbl2.Name, "ATH_STAIR_216", "Abstand links"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dist_right_txt_lbl2.Name, "ATH_STAIR_217", "Abstand rechts"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl17.Name, "ATH_STAIR_138", "Breite"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_lin3_radio.Name, "ATH_STAIR_237", "Kompakt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_trav3_radio.Name, "ATH_STAIR_238", "Traversen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_step3_radio.Name, "ATH_STAIR_239", "Stufenweise"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.b_bot_lbl.Name, "ATH_STAIR_212", "Unterer Besteck"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl18.Name, "ATH_STAIR_167", "Dicke"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb50.Name, "ATH_STAIR_218", "Anschluss Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.depart5_lbl.Name, "ATH_CS_STAIR_001", "Stil"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb51.Name, "ATH_STAIR_219", "Anschluss Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.arrive5_lbl.Name, "ATH_CS_STAIR_001", "Stil"));

			// The ladder section on the beam tab mirrors the preset tab's gb14 block, with gb52
			// for the dimensions and gb53/gb54 for the connections.
			this.RSC_MAP.Add(new CtrlResourceItem("beam_ladder_chk_mp.InternalButton", "ATH_STAIR_206", "Leiterholm"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb52.Name, "ATH_STAIR_166", "Abmaße"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.label1.Name, "ATH_STAIR_138", "Breite"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl19_1.Name, "ATH_STAIR_172", "Abstand"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl20.Name, "ATH_STAIR_167", "Dicke"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.off_lbl.Name, "ATH_STAIR_240", "Verschiebung"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb53.Name, "ATH_STAIR_218", "Anschluss Antritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.depart4_lbl.Name, "ATH_CS_STAIR_001", "Stil"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb54.Name, "ATH_STAIR_219", "Anschluss Austritt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.arrive4_lbl.Name, "ATH_CS_STAIR_001", "Stil"));
		#endregion

			// output_tab opens the region named dim. Every panel header on this tab uses a literal
			// ".InternalButton" name, like the preset tab headers.
			this.RSC_MAP.Add(new CtrlResourceItem(this.output_tab.Name, "ATH_STAIR_102", "Ausgabe"));

		#region dim
			this.RSC_MAP.Add(new CtrlResourceItem("output_display_mp.InternalButton", "ATH_STAIR_103", "Anzeige"));

			// gb55 and gb56 list three display check boxes each. The beam check box differs:
			// ATH_STAIR_124 in gb55 and ATH_STAIR_123 in gb56.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb55.Name, "ATH_STAIR_101", "Grundriss"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_course_chk.Name, "ATH_STAIR_112", "Lauflinie"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_beam_chk.Name, "ATH_STAIR_124", "Wange/ Holm"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_rail_chk.Name, "ATH_STAIR_121", "Handlauf"));

			this.RSC_MAP.Add(new CtrlResourceItem("output_ground_mp.InternalButton", "ATH_STAIR_101", "Grundriss"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb56.Name, "ATH_STAIR_256", "Darstellen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_course2_chk.Name, "ATH_STAIR_112", "Lauflinie"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_beam2_chk.Name, "ATH_STAIR_123", "Holm"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_rail2_chk.Name, "ATH_STAIR_121", "Handlauf"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb57.Name, "ATH_STAIR_257", "Beschriftung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_step_label_chk.Name, "ATH_STAIR_255", "Stufen"));
			// Output buttons carry a backslash, a space and ">" on both the key and the default
			// text. This differs from the "<" suffix used by the input buttons on the course and
			// administration tabs.
			this.RSC_MAP.Add(new CtrlResourceItem(this.ground_btn.Name, "ATH_STAIR_101\\ >", "Grundriss >"));

			// The 3D, projection and step diagram headers are each followed only by their button.
			// Each button's key repeats its header's key plus the ">" suffix.
			this.RSC_MAP.Add(new CtrlResourceItem("output_3d_mp.InternalButton", "ATH_STAIR_104", "3D-Modell"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.dreiD_btn.Name, "ATH_STAIR_104\\ >", "3D-Modell >"));

			this.RSC_MAP.Add(new CtrlResourceItem("output_proj_mp.InternalButton", "ATH_STAIR_105", "Projektion"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.proj_btn.Name, "ATH_STAIR_105\\ >", "Projektion >"));

			this.RSC_MAP.Add(new CtrlResourceItem("output_stepdia_mp.InternalButton", "ATH_STAIR_106", "Stufendiagramm"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.stepdia_btn.Name, "ATH_STAIR_106\\ >", "Stufendiagramm >"));

			this.RSC_MAP.Add(new CtrlResourceItem("output_steps_mp.InternalButton", "ATH_STAIR_107", "Stufen"));

			// groupBox1 and groupBox2 keep the designer's default names. Their check boxes share
			// ATH_STAIR_255 even though the groups use different keys.
			this.RSC_MAP.Add(new CtrlResourceItem(this.groupBox1.Name, "ATH_STAIR_257", "Beschriftung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_steps_label_chk.Name, "ATH_STAIR_255", "Stufen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.groupBox2.Name, "ATH_CS_STAIR_054", "Bemaßung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_steps_dim_chk.Name, "ATH_STAIR_255", "Stufen"));
			// steps_btn and riser_btn have no matching header entry. Their keys ATH_STAIR_253 and
			// ATH_STAIR_254 appear only here.
			this.RSC_MAP.Add(new CtrlResourceItem(this.steps_btn.Name, "ATH_STAIR_253\\ >", "Trittstufen >"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.riser_btn.Name, "ATH_STAIR_254\\ >", "Setzstufen >"));

			// The beams header and beams_btn share ATH_STAIR_108, while is_step_label_chk2 in gb58
			// reuses ATH_STAIR_255.
			this.RSC_MAP.Add(new CtrlResourceItem("output_beams_mp.InternalButton", "ATH_STAIR_108", "Wange/ Holm"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb58.Name, "ATH_STAIR_257", "Beschriftung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.is_step_label_chk2.Name, "ATH_STAIR_255", "Stufen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.beams_btn.Name, "ATH_STAIR_108\\ >", "Wange/Holm >"));
		#endregion

			// admin_tab opens the administration region, the last group of entries before upd.
			this.RSC_MAP.Add(new CtrlResourceItem(this.admin_tab.Name, "ATH_STAIR_131", "Verwaltung"));

		#region administration
			// gb_prop holds four captions. lbl100 is keyed ATH_STAIR_184, and the three other
			// labels use ATH_STAIR_193 down to ATH_STAIR_191.
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb_prop.Name, "ATH_STAIR_136", "Eigenschaften"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl100.Name, "ATH_STAIR_184", "Name"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.folder_lbl.Name, "ATH_STAIR_193", "Ordner"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.label_lbl.Name, "ATH_STAIR_192", "Bezeichnung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.order_lbl.Name, "ATH_STAIR_191", "Artikel"));

			// Of the four administration buttons, only object_btn carries a suffix in its key and
			// default text; restore, save and reset use plain keys.
			this.RSC_MAP.Add(new CtrlResourceItem(this.restore_btn.Name, "ATH_STAIR_185", "Holen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.save_btn.Name, "ATH_STAIR_186", "Speichern"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.object_btn.Name, "ATH_STAIR_187\\ <", "Objekt <"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.reset_btn.Name, "ATH_STAIR_190", "Reset"));
		#endregion

			// upd comes after every Add, so any use it makes of RSC_MAP sees all the entries
			// above. In Windows Forms, this.Controls holds only the form's direct children.
			// Controls inside tab pages or group boxes sit in their containers' own Controls
			// collections.
			this.upd("RSC", this.Controls);
		}
	}

	#endregion
}
