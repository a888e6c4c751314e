/*
 * Fills the stair dialog's course page from the stair object chosen for editing.
 * ath_stair_main_course_defaults opens the stair data and settles the active course and segment
 * from the "*STAIR*" config, falling back when those keys are missing. It then reads course,
 * landing, segment, step-limit and incision values and gets rise and tread from the computed PROP
 * item or from cpl_stair_calc_s. From these it enables and checks controls by course type, shows a
 * validation message and opens the configured popup panel. It writes the settled ACT and SEGM back
 * to config before calling ath_stair_main_clst_defaults, which opens its own pointer and rebuilds
 * the course list from that config.
 */
#region using...

using System;
using System.Drawing;
using System.Windows.Forms;

using SolriNia.Controls;
using SolriNia.Basics;

using Cpl_Net;

#endregion

namespace SolriNia.Dialoge
{
    public partial class StairDlg : SolriNia.Basics.CplForm
    {
		#region ath_stair_main_course_defaults

		/// <summary>
		/// m_defaults_is_running is set to true for the whole fill and is cleared only at the end,
		/// after the pointer is closed, so it marks control changes made by this code.
		/// </summary>
		private void ath_stair_main_course_defaults()
		{
			m_defaults_is_running = true;

			Ename	stair_ent = new Ename();
			DtaFilePointer	xp = new DtaFilePointer();

			// The pointer is opened read-write only when editObj reports a STAIR object; otherwise
			// the default-constructed pointer stays in use.
			if (Main.editObj(ref stair_ent, "STAIR")) xp = DtaFilePointer.open(DtaType.DIMENSION, DtaFilePointer.kReadWrite, stair_ent, null);

			Object[]	cs = new Object[0];
			// Sorting the course keys makes cs[0] the first course and the last entry the last
			// course; is_first_seg, is_last_seg and the course list selection depend on this
			// order.
			if (xp.dir("C", ref cs)) Array.Sort(cs);

			int			act = 0;
			Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref act);

			// A configured course number missing from the stair falls back to 0; for example,
			// ACT=5 with courses {0,1,2} gives act=0.
			act = (CplArray.Contains(cs, act)) ? act : 0;

			Object[]	segms = new Object[0];
			if (xp != null) 
			{
				xp.dir(new object[] { "C", act, "SEGM" }, ref segms);
				if (segms.Length > 0) Array.Sort(segms);
			}

			int		segm = 0;
			Main.cfgGet(new object[] { "*STAIR*", "SEGM" }, ref segm);

			// A stored segment number not in the course is replaced by the lowest sorted segment
			// key; with no segments the stored value is kept.
			if (!CplArray.Contains(segms, segm) && segms.Length > 0) segm = (int) segms[0];

			// Init
			string	type = "";
			xp.lobjGet(new object[] { "C", act, "TYPE" }, ref type);

			bool		is_last_segm = (segms != null && segms.Length > 0 && segm == (int) segms[0]);
			bool		is_first_seg = (cs != null && cs.Length > 0 && act == (int) cs[0]);
			bool		is_last_seg = (cs != null && cs.Length > 0 && act == (int) cs[cs.Length-1]);

			// m holds computed geometry (end heights, walking line, step proportions), while xp
			// holds the stored input values.
			DataItem	m = cpl_stair_calc(xp);

			// Clst
			string	xmid_course = "";
			Main.cfgGet(new object[] { "*STAIR*", "COURSE_POPUP" }, ref xmid_course);

			double	cheight = 0;
			xp.lobjGet(new object[] { "C", act, "HEIGHT" }, ref cheight);
			double	clen = 0;
			// clen is the computed absolute end height of the course and is shown scaled by
			// m_scale in h_abs_lbl.
			m.get(new object[] { "C", act, "END", "HEIGHT" }, ref clen);
			string	cctype = cpl_stair_segment_ctype(xp, act);
			bool		is_landing = (xp.get(new object[] { "C", act, "LANDING" }) != null);

			// Landing
			double	lenl = 0;
			// Landing values come from landing index 0 only; without a landing, depth and distance
			// stay 0 and the side stays "S".
			if (is_landing) xp.lobjGet(new object[] { "C", act, "LANDING", 0, "DEPTH" }, ref lenl);
			double	lend = 0;
			if (is_landing) xp.lobjGet(new object[] { "C", act, "LANDING", 0, "DIST" }, ref lend);
			string	lsid = "S";
			if (is_landing) xp.lobjGet(new object[] { "C", act, "LANDING", 0, "SIDE" }, ref lsid);

			// Segment
			double		width = 0;
			xp.lobjGet(new object[] { "C", act, "SEGM", segm, "WIDTH" }, ref width);
			double		angle_ = 0;
			xp.lobjGet(new object[] { "C", act, "SEGM", segm, "DIR" }, ref angle_);
			string		ssid = "";
			xp.lobjGet(new object[] { "C", act, "SEGM", segm, "SIDE" }, ref ssid);
			string		lssid = "";
			xp.lobjGet(new object[] { "C", act, "SEGM", segm, "LEN", "SIDE" }, ref lssid);
			double		len = 0;
			// The length is stored under a key named by the segment's LEN SIDE value, so lssid
			// must be read first; it also decides whether len_i_radio or len_a_radio is checked.
			xp.lobjGet(new object[] { "C", act, "SEGM", segm, "LEN", lssid }, ref len);

			// Step defaults
			double	s_c = 0;
			xp.lobjGet(new object[] { "C", act, "S" }, ref s_c);
			double 	s_max = 0;
			xp.lobjGet(new object[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max);
			double	s_min = 0;
			xp.lobjGet(new object[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min);
			double	a_max = 0;
			xp.lobjGet(new object[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);
			double	a_min = 0;
			xp.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);
			double	vswrd = 0;
			// VAL_MAX and VAL_MIN are the upper and lower bounds for the step measure swrd that is
			// checked further down.
			xp.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MAX" }, ref vswrd);
			double	vswru = 0;
			xp.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MIN" }, ref vswru);

			// Walking line length
			Vertex2Array walk 	= new Vertex2Array();
			m.get(new object[] { "C", act, "WALK" }, ref walk);
			double		walk_len = 0;
			// The walking line length is the sum of the bulge lengths of every vertex in every
			// vertex array of WALK.
			for (int i = 0; i < walk.len(); i++)
			{
				for (int j = 0; j < walk.getVertexArray(i).len(); j++) walk_len += walk.getVertexArray(i).getVertex(j).bulgLen();
			}
 
			string	start_step_type = "";
			xp.lobjGet(new object[] { "C", act, "START", "STEP" }, ref start_step_type);
			string	end_step_type = "";
			xp.lobjGet(new object[] { "C", act, "END", "STEP" }, ref end_step_type);

			// Calc s a
			DataItem	calc = m.get(new object[] { "C", act, "PROP" });
			// A computed PROP item is preferred; otherwise rise and tread are computed from course
			// height, walk length and the limits, and the two flags are true when the start or end
			// step type is "A".
			if (calc == null) calc = cpl_stair_calc_s(act, cheight, walk_len, s_max, s_min, a_max, a_min, ("A" == start_step_type), ("A" == end_step_type));

			// Segm dir
			double	dir = cpl_stair_segment_dir(xp, act);

			// Sides
			string	sides = cpl_stair_segment_sides(xp, act);

			// LOD
			string	mount = "";
			xp.lobjGet(new object[] { "C", act, "BEAM", "MOUNT" }, ref mount);
			bool is_string = ("STRING" == mount);

			// Incision
			double	inc_start = 0;
			bool is_inc_start = xp.lobjGet(new object[] { "DEFAULT", "INCISION", "START" }, ref inc_start);
			double	inc_end = 0;
			bool is_inc_end = xp.lobjGet(new object[] { "DEFAULT", "INCISION", "END" }, ref inc_end);

			// The LIN side check boxes can be changed only when a start incision default exists
			// and this is the first course, or an end incision default exists and this is the last
			// course.
			bool is_both = ((is_inc_start && is_first_seg) || (is_inc_end && is_last_seg));

			// Init value
			double 	a = 0;
			calc.get("A", ref a);
			double 	s = 0;
			calc.get("S", ref s);
			// The step measure is twice the rise plus the tread; for example, s=17.5 and a=28 give
			// swrd=63.
			double 	swrd = 2 * s + a;

			double? 	wsl = cpl_stair_string_width(xp, act, "LEFT");
			double? 	wsr = cpl_stair_string_width(xp, act, "RIGHT");
			// The clear step width is the segment width minus any string widths; a missing side
			// counts as 0, so width 1000 with a 50 left string and no right string gives 950.
			double 	slp = width - ((wsl == null) ? 0 : wsl.Value) - ((wsr == null) ? 0 : wsr.Value);

			// The corrected act and segm are stored before ath_stair_main_clst_defaults runs,
			// because that method reads ACT from config to pick its selected row.
			Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act);
			Main.cfgSet(new object[] { "*STAIR*", "SEGM" }, segm);

			ath_stair_main_clst_defaults();

			// Ctype image
			ath_stair_course_type_image(cctype, ssid);

			// For LIN courses the direction is not editable and any sides value other than "R"
			// checks left; the landing depth and distance are editable only when a landing exists,
			// and the middle side never is.
			if ("LIN" == cctype) 
			{
				this.dir_tb.Text = "";
				this.dir_tb.Enabled = false;
				this.right_chk.Checked = ("R" == sides);
				this.left_chk.Checked = ("R" != sides);
				this.right_chk.Enabled = is_both;
				this.left_chk.Enabled = is_both;

				this.main_course_landing_chk_mp.InternalCheckBox.Enabled = true;

				if (is_landing) 
				{
					this.main_course_landing_chk_mp.InternalCheckBox.Checked = true;
					this.depth_tb.setVal(lenl);
					this.depth_inp_btn.Enabled = this.depth_tb.Enabled = true;
					this.dist_tb.setVal(lend);
					this.dist_inp_btn.Enabled = this.dist_tb.Enabled = true;
					this.landing_side_s_radio.Enabled = true;
					this.landing_side_m_radio.Enabled = false;
					this.landing_side_e_radio.Enabled = true;
					this.is_divide_chk.Checked = false;
					this.is_divide_chk.Enabled = false;
				} 
				else 
				{
					this.main_course_landing_chk_mp.InternalCheckBox.Checked = false;
					this.depth_tb.Text = "";
					this.depth_inp_btn.Enabled = this.depth_tb.Enabled = false;
					this.dist_tb.Text = "";
					this.dist_inp_btn.Enabled = this.dist_tb.Enabled = false;
					this.landing_side_s_radio.Enabled = false;
					this.landing_side_e_radio.Enabled = false;
					this.landing_side_m_radio.Enabled = false;
					this.is_divide_chk.Checked = false;
					this.is_divide_chk.Enabled = false;
				}
			}
			else if ("P4" == cctype) 
			{
				// For P4 courses the direction is editable, while the landing depth, distance and
				// divide option stay off; the landing check box's Enabled state is left as it was.
				this.dir_tb.setVal(dir);
				this.dir_tb.Enabled = true;

				if (is_landing) 
				{
					this.main_course_landing_chk_mp.InternalCheckBox.Checked = true;
					this.depth_tb.Text = "";
					this.depth_inp_btn.Enabled = this.depth_tb.Enabled = false;
					this.dist_tb.Text = "";
					this.dist_inp_btn.Enabled = this.dist_tb.Enabled = false;
					this.landing_side_s_radio.Enabled = true;
					this.landing_side_m_radio.Enabled = false;
					this.landing_side_e_radio.Enabled = true;
					this.is_divide_chk.Checked = false;
					this.is_divide_chk.Enabled = false;
				}
				else
				{
					this.main_course_landing_chk_mp.InternalCheckBox.Checked = false;
					this.depth_tb.Text = "";
					this.depth_inp_btn.Enabled = this.depth_tb.Enabled = false;
					this.dist_tb.Text = "";
					this.dist_inp_btn.Enabled = this.dist_tb.Enabled = false;
					this.landing_side_s_radio.Enabled = false;
					this.landing_side_m_radio.Enabled = false;
					this.landing_side_e_radio.Enabled = false;
					this.is_divide_chk.Checked = false;
					this.is_divide_chk.Enabled = false;
				}
			} 
			else if ("P2" == cctype) 
			{
				// For P2 courses a FULL landing unchecks divide and disables all three side
				// radios, and DIV_ENABLE decides whether the divide check box can be changed.
				this.dir_tb.setVal(dir);
				this.dir_tb.Enabled = true;
				this.depth_tb.Text = "";
				this.depth_inp_btn.Enabled = this.depth_tb.Enabled = false;
				this.dist_tb.Text = "";
				this.dist_inp_btn.Enabled = this.dist_tb.Enabled = false;
				this.main_course_landing_chk_mp.InternalCheckBox.Enabled = true;

				if (is_landing) 
				{
					bool	is_full = false;
					xp.lobjGet(new object[] { "C", act, "LANDING", 0, "FULL" }, ref is_full);
					bool	is_divide = false;
					xp.lobjGet(new object[] { "C", act, "LANDING", 0, "DIV_ENABLE" }, ref is_divide);

					this.main_course_landing_chk_mp.InternalCheckBox.Checked = true;
					this.is_divide_chk.Checked = !is_full;
					this.is_divide_chk.Enabled = is_divide;
					this.depth_tb.Text = "";
					this.depth_inp_btn.Enabled = this.depth_tb.Enabled = false;
					this.dist_tb.Text = "";
					this.dist_inp_btn.Enabled = this.dist_tb.Enabled = false;
					this.landing_side_s_radio.Enabled = !is_full;
					this.landing_side_m_radio.Enabled = !is_full;
					this.landing_side_e_radio.Enabled = !is_full;
				}
				else
				{
					this.main_course_landing_chk_mp.InternalCheckBox.Checked = false;
					this.is_divide_chk.Checked = false;
					this.is_divide_chk.Enabled = false;
					this.depth_tb.Text = "";
					this.depth_inp_btn.Enabled = this.depth_tb.Enabled = false;
					this.dist_tb.Text = "";
					this.dist_inp_btn.Enabled = this.dist_tb.Enabled = false;
					this.landing_side_s_radio.Enabled = false;
					this.landing_side_m_radio.Enabled = false;
					this.landing_side_e_radio.Enabled = false;
				}
			}

			// Val
			calc.get("S", ref s);
			calc.get("A", ref a);

			// The checks run in order (rise, then tread, then step measure) with inclusive bounds,
			// and only the first failure is shown; for example, s=20 with S_MAX=19 reports rise
			// even when the tread is also out of range.
			if (!(s_min <= s && s <= s_max)) 
			{
				error_pb.Visible = err_msg_lbl.Visible = true;
				err_msg_lbl.Text = Main.getMsg("ATH_STAIR_125", "Steigung");
			} 
			else if (!(a_min <= a && a <= a_max)) 
			{
				error_pb.Visible = err_msg_lbl.Visible = true;
				err_msg_lbl.Text = Main.getMsg("ATH_STAIR_126", "Auftritt");
			} 
			else if (!(vswru <= swrd && swrd <= vswrd)) 
			{
				error_pb.Visible = err_msg_lbl.Visible = true;
				err_msg_lbl.Text = Main.getMsg("ATH_STAIR_178", "Schrittmass");
			} 
			else 
			{
				error_pb.Visible = false;
				err_msg_lbl.Text = "";
			}

			int		nbr_mod = 0;
			xp.lobjGet(new object[] { "C", act, "STEP", "NBR" }, ref nbr_mod);

			// A nonzero STEP NBR marks an overridden step count and shows the notice.
			if (0 != nbr_mod) 
			{
				stepnbr_mod_pb.Visible = stepnbr_msg_lbl.Visible = true;
				stepnbr_msg_lbl.Text = Main.getMsg("ATH_STAIR_258", "Stufenzahl modifiziert");
			} 
			else 
			{
				stepnbr_mod_pb.Visible = false;
				stepnbr_msg_lbl.Text = "";
			}

			height2_tb.setVal(cheight);
			string	ab_val_lbl_txt = "";
			Methods.LabelFormatVal(ref ab_val_lbl_txt, clen * m_scale, "kFloat", 1, (lFormat) getFormat(), true);
			h_abs_lbl.Text = ab_val_lbl_txt;
			// Only a step type of "S" checks the S radio; any other value, including empty, checks
			// the A radio.
			start_is_s2_radio.Checked = ("S" == start_step_type);
			start_is_a2_radio.Checked = ("S" != start_step_type);
			end_is_s2_radio.Checked = ("S" == end_step_type);
			end_is_a2_radio.Checked = ("S" != end_step_type);

			// Segm
			if ("SEGM" == xmid_course) 
			{
				this.ath_stair_segm_txt_lst(xp, act);
				if (segms.Length > 0 && Array.IndexOf (segms, segm) != -1) 
				{
					int index = -1;
					index = Array.IndexOf(segms, segm);
					if (index != -1) this.segm_lst_dgv.Rows[index].Selected = true;
				}

				this.len2_tb.setVal(len);
				this.len_i_radio.Checked 	= ("I" == lssid);
				this.len_a_radio.Checked 	= ("I" != lssid);

				this.width2_tb.setVal(width);
				string	sp_lbl_txt_ = "";
				Methods.LabelFormatVal(ref sp_lbl_txt_, slp * m_scale, "kFloat", 1, (lFormat) getFormat(), true);
				this.step_width_lbl.Text = sp_lbl_txt_;

				bool	is_segm_railleft_prop_ishr = false;
				xp.lobjGet(new object[] { "C", act, "SEGM", segm, "RAIL", "LEFT", "IS_HR" }, ref is_segm_railleft_prop_ishr);

				this.is_hr_left_chk.Checked = is_segm_railleft_prop_ishr;

				string	is_segm_railleft_prop_type = "";
				xp.lobjGet(new object[] { "C", act, "SEGM", segm, "RAIL", "LEFT", "TYPE" }, ref is_segm_railleft_prop_type);

				// A rail type of "FREE" checks the free radio; any other value, including empty,
				// checks the wall radio.
				this.is_free_left_radio.Checked = ("FREE" == is_segm_railleft_prop_type);
				this.is_wall_left_radio.Checked = ("FREE" != is_segm_railleft_prop_type);

				bool	is_segm_railright_prop_ishr = false;
				xp.lobjGet(new object[] { "C", act, "SEGM", segm, "RAIL", "RIGHT", "IS_HR" }, ref is_segm_railright_prop_ishr);

				this.is_hr_right_chk.Checked = is_segm_railright_prop_ishr;

				string	is_segm_railright_prop_type = "";
				xp.lobjGet(new object[] { "C", act, "SEGM", segm, "RAIL", "RIGHT", "TYPE" }, ref is_segm_railright_prop_type);

				this.is_free_right_radio.Checked = ("FREE" == is_segm_railright_prop_type);
				this.is_wall_right_radio.Checked = ("FREE" != is_segm_railright_prop_type);
			}

			// Land
			this.ath_stair_landing_txt_lst(xp, act);
			// At most one side radio is checked; a value other than S, M or E leaves all three
			// unchecked.
			this.landing_side_s_radio.Checked 	= "S" == lsid;
			this.landing_side_m_radio.Checked 	= "M" == lsid;
			this.landing_side_e_radio.Checked 	= "E" == lsid;

			// Image
			this.cpl_dcl_image_stair(xp, Main.cfgGet("*STAIR*"));

			// COURSE_POPUP picks the panel to show; an empty or unknown value closes all panels.
			switch (xmid_course)
			{
			case "PROP":
				this.cplFlowLayoutForPopup2.UpdateView(this.main_course_prop_mp);
				break;
			case "SEGM":
				this.cplFlowLayoutForPopup2.UpdateView(this.main_course_segm_mp);
				break;
			case "LANDING":
				this.cplFlowLayoutForPopup2.UpdateView(this.main_course_landing_chk_mp);
				break;
			default:
				this.cplFlowLayoutForPopup2.CloseAll();
				break;
			}

			// The pointer is closed before the running flag is cleared.
			DtaFilePointer.close(ref xp);
			m_defaults_is_running = false;
		}

		#endregion

		#region ath_stair_main_clst_defaults

		/// <summary>
		/// Rebuilds c_lst_dgv with one row per sorted course key, updating rows in place and
		/// removing surplus rows, and selects the row of the configured ACT; it opens and closes
		/// its own pointer.
		/// </summary>
		private void ath_stair_main_clst_defaults() 
		{
			Ename	stair_ent = new Ename();
			DtaFilePointer	xp = new DtaFilePointer();

			if (Main.editObj(ref stair_ent, "STAIR")) xp = DtaFilePointer.open(DtaType.DIMENSION, DtaFilePointer.kReadWrite, stair_ent, null);

			Object[]	cs = new Object[0];
			if (xp.dir("C", ref cs)) Array.Sort(cs);

			int act = 0;
			Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref act);

			// Per-course heights are computed once and looked up by course key inside the loop.
			DataItem	height = ath_stair_main_clst_height(xp);

			// The same fallback applies here: an ACT value not among the courses becomes 0.
			act = (CplArray.Contains(cs, act)) ? act : 0;

			for (int i = 0; i < cs.Length; i++) 
			{
				string	type = "";
				xp.lobjGet(new object[] { "C", cs[i], "TYPE" }, ref type);
				string	xp_ctype = "";
				xp.lobjGet(new object[] { "C", cs[i], "CTYPE" }, ref xp_ctype);

				// The number shown is the 1-based position in sorted order, not the course key;
				// keys {0,2,5} display as 1, 2, 3.
				int 	val_idx = i + 1;

				string	itembez = "";
				// Any type other than COURSE, SPIRAL or SPINDLE is labelled with the ATH_STAIR_113
				// message.
				if ("COURSE" == type) 
				{
					itembez = Main.getMsg("ATH_STAIR_129", "Lauf");
				} 
				else if ("SPIRAL" == type) 
				{
					itembez = Main.getMsg("ATH_STAIR_151", "Wendel");
				} 
				else if ("SPINDLE" == type) 
				{
					itembez = Main.getMsg("ATH_STAIR_152", "Spindel");
				} 
				else 
				{
					itembez = Main.getMsg("ATH_STAIR_113", "Podest");
				}

				// Angle
				double	angle_ = 0.0;
				// Courses get a computed direction, spirals and spindles use ANG, and other rows
				// read DIR, from the INPUT sub-item when CTYPE is "INPUT".
				if ("COURSE" == type) angle_ = cpl_stair_segment_dir(xp, (int) cs[i]);
				else if ("SPIRAL" == type || "SPINDLE" == type) xp.lobjGet(new object[] { "C", cs[i], "ANG" }, ref angle_);
				else {
					if ("INPUT" == xp_ctype) xp.lobjGet(new object[] { "C", cs[i], "INPUT", "DIR" }, ref angle_);
					else xp.lobjGet(new object[] { "C", cs[i], "DIR" }, ref angle_);
				}

				// Sides
				string	sides = "";
				if ("COURSE" == type) sides = cpl_stair_segment_sides(xp, (int) cs[i]);
				else if ("SPIRAL" == type || "SPINDLE" == type) xp.lobjGet(new object[] { "C", cs[i], "SEGM", 0, "SIDE" }, ref sides);
				else {
					if ("INPUT" == xp_ctype) xp.lobjGet(new object[] { "C", cs[i], "INPUT", "SIDE" }, ref sides);
					else xp.lobjGet(new object[] { "C", cs[i], "SIDE" }, ref sides);
				}

				double	cheight = 0.0;
				// PLATFORM rows keep a stored height of 0.
				if (type != "PLATFORM") xp.lobjGet(new object[] { "C", cs[i], "HEIGHT" }, ref cheight);
				double? 	cheight_val = null;
				height.get(cs[i], ref cheight_val);
				bool is_last = (i+1 == cs.Length);
				// The computed height is shown only for PLATFORM rows and for the last row; other
				// rows get null.
				double? 	showcheight = (type == "PLATFORM" || is_last) ? cheight_val : null;

				string	start_step_type = "";
				if (type == "COURSE" || type == "SPIRAL" || type == "SPINDLE") 
				{
					// The start and end step types are read from the row's own flight.
					xp.lobjGet(new object[] { "C", cs[i], "START", "STEP" }, ref start_step_type);
					// The stored step type code is passed through Main.getMsg to get its display
					// text.
					start_step_type = Main.getMsg("", start_step_type);
				}

				string	end_step_type = "";
				if (type == "COURSE" || type == "SPIRAL" || type == "SPINDLE") 
				{
					xp.lobjGet(new object[] { "C", cs[i], "END", "STEP" }, ref end_step_type);
					end_step_type = Main.getMsg("", end_step_type);
				}

				// The values in this order make up one grid row.
				object[]	prm = {val_idx, itembez, angle_, sides, cheight, showcheight, start_step_type, end_step_type};
				this.c_lst_dgv.UpdateLine(i, prm);
			}

			// Rows from cs.Length onward are removed so that a deleted course leaves no stale row;
			// after the selection step, the remove item is enabled only when courses exist and the
			// active course is not the first sorted one.
			this.c_lst_dgv.RemoveLinesFrom(cs.Length);

			// Selection
			if (cs.Length > 0 && Array.IndexOf (cs, act) != -1) 
			{
				int index = -1;
				index = Array.IndexOf(cs, act);
				// The selection is moved only when rowChanged is false, so an existing row change
				// is left as it is.
				if (index != -1 && !rowChanged) 
				{
					this.c_lst_dgv.CurrentCell = this.c_lst_dgv.Rows[index].Cells[0];
					this.c_lst_dgv.Rows[index].Selected = true;
				}
			}

			// Action
			this.rem_context_item.Enabled = cs.Length > 0 && !(act == (int) cs[0]);

			// The pointer opened at the start of this method is closed after all reads.
			DtaFilePointer.close(ref xp);
		}

		#endregion
    }
}
