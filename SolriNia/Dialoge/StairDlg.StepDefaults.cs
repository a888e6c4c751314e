/*
 * Fills the stair dialog's step-property panel for the active step. It opens the stair data of the
 * object being edited and chooses the active step from configuration, falling back to the first
 * sorted step. It then reads the stored step values and the DEFAULT/STEP limits, and takes the
 * computed rise, run, counts and walking line from cpl_stair_calc. Platforms get a blanked,
 * disabled panel; other types get scaled, formatted labels, and a warning icon for each value
 * outside its min/max range. m_defaults_is_running is raised at entry and cleared before
 * returning.
 */
using System;
using System.Windows.Forms;

using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge {
	// dilaog for stair step properties
	public partial class StairDlg : CplForm {

		private void ath_stair_step_defaults(){
			m_defaults_is_running = true;

			Ename edt_ename = new Ename();

			DtaFilePointer dfp=new DtaFilePointer();
			// dfp is only opened read-write when Main.editObj succeeds for a "STAIR" object;
			// otherwise the default-constructed pointer is still queried below.
			if (Main.editObj(ref edt_ename, "STAIR"))
				dfp = DtaFilePointer.open(DtaType.STAIR, DtaFilePointer.kReadWrite,
																		 edt_ename, null);

			DataItem cfg_stair = Main.cfgGet("*STAIR*");

			object[] steps  = new object[0];

			// Step keys under "C" are sorted so steps[0] and the last entry give the first and
			// last step for navigation; if dir fails, steps stays empty.
			if (dfp.dir("C", ref steps))
				Array.Sort(steps);

			int act_step = 0;

			if (cfg_stair != null)
				cfg_stair.get("ACT", ref act_step);
				
			// An ACT value that names no existing step falls back to the lowest step, e.g. steps
			// {0,1,2} and ACT 5 give act_step 0; with no steps the configured value is kept.
			if (steps.Length > 0 && !CplArray.Contains(steps, (object)act_step))
				act_step = (int)steps[0];

			string   typ   = "";
			double   h     = 0.0;
			double   s     = 0.0;
			double   s_min = 0.0;
			double   s_max = 0.0;
			double   a     = 0.0;
			double   a_min = 0.0;
			double   a_max = 0.0;
			double   s_val = 0.0;
			double   s_val_max = 0.0;
			double   s_val_min = 0.0;

			dfp.lobjGet(new object[] { "C", act_step, "TYPE" }, ref typ);
			dfp.lobjGet(new object[] { "C", act_step, "HEIGHT" }, ref h);
			dfp.lobjGet(new object[] { "C", act_step, "S" }, ref s);
			dfp.lobjGet(new object[] { "DEFAULT","STEP", "S_MIN" }, ref s_min);
			dfp.lobjGet(new object[] { "DEFAULT","STEP", "S_MAX" }, ref s_max);
			dfp.lobjGet(new object[] { "DEFAULT","STEP", "A" }, ref a);
			dfp.lobjGet(new object[] { "DEFAULT","STEP", "A_MIN" }, ref a_min);
			dfp.lobjGet(new object[] { "DEFAULT","STEP", "A_MAX" }, ref a_max);
			dfp.lobjGet(new object[] { "DEFAULT","STEP", "VAL" }, ref s_val);
			dfp.lobjGet(new object[] { "DEFAULT","STEP", "VAL_MAX" }, ref s_val_max);
			dfp.lobjGet(new object[] { "DEFAULT","STEP", "VAL_MIN" }, ref s_val_min);

			string cs_view = "CS";
			if (cfg_stair != null)
				cfg_stair.get("CS_VIEW", ref cs_view);

			int step_nbr = 0;
			dfp.lobjGet(new object[] { "C", act_step, "STEP", "NBR" }, ref step_nbr);

			// define pseudo ini-file

			string step_mode = "";
			Main.cfgGet(new object[] { "*STAIR*", "STEP_MODE" }, ref step_mode);

			// Writes cs_view back, so the default "CS" is stored when the configuration has none.
			Main.cfgSet(new object[] { "*STAIR*", "CS_VIEW" }, cs_view);

			// and get the properties
			DataItem dirp = cpl_stair_calc(dfp);

			double walk_dy = 0;
			dirp.get(new object[] { "C", act_step, "PROP", "S" }, ref walk_dy);

			double walk_dx = 0;
			dirp.get(new object[] { "C", act_step, "PROP", "A" }, ref walk_dx);

			int nrs = 0;
			dirp.get(new object[] { "C", act_step, "PROP", "N" }, ref nrs);

			int nra = 0;
			dirp.get(new object[] { "C", act_step, "PROP", "NA" }, ref nra);

			// Math.Atan yields radians; rise 17 and run 29 give about 0.53. A run of 0 makes the
			// ratio infinite and the angle a right angle, or NaN when the rise is also 0.
			double incl = Math.Atan(walk_dy/walk_dx);

			// Twice the rise plus the run, e.g. 2*17+29 = 63, checked against VAL_MIN/VAL_MAX.
			double Sv1 = walk_dy + walk_dy + walk_dx;
			// Run minus rise, e.g. 29-17 = 12, shown beside the fixed 120.0 reference.
			double aux = walk_dx - walk_dy;

			// Run plus rise, e.g. 46, shown beside the fixed 460.0 reference.
			double Sv2 = walk_dx + walk_dy;

			double sum_s = 0.0;

			Vertex2Array spline_array = new Vertex2Array();

			dirp.get(new object[] { "C", act_step, "WALK" }, ref spline_array);

			// Adds bulgLen of every vertex of every polyline in the walking line; an empty array
			// leaves sum_s at 0.
			for(int i=0; i<spline_array.len(); ++i)
				for(int j=0; j<spline_array.getVertexArray(i).len(); ++j)
					sum_s += spline_array.getVertexArray(i).getVertex(j).bulgLen();

			if (typ == "PLATFORM"){
				m_defaults_is_running = false;
				// The flag is dropped only for the ath_stair_action0 call and raised again right
				// after it.
				ath_stair_action0("view0");

				m_defaults_is_running = true;
				gb44.Enabled = false;
				lbl1.Enabled = false;
				y_lbl.Text = len_lbl2.Text =
				lbl13.Text = lbl14.Text = "";
				s_lbl2.Text = s0_lbl.Text = s_min_lbl.Text = s_max_lbl.Text = "";
				a_lbl2.Text = a0_lbl.Text = a_min_lbl2.Text = a_max_lbl.Text = "";
				ns_lbl.Text = na_lbl.Text = "";
				incl_lbl.Text = incl0_lbl.Text = "";
				sm_lbl.Text = sm0_lbl.Text = sm_min_lbl.Text = sm_max_lbl.Text = "";
				bq_lbl.Text = bq0_lbl.Text = "";
				gs_lbl.Text = gs0_lbl.Text = "";
				s_warn_pb.Visible = a_warn_pb.Visible = sm_warn_pb.Visible = false;
				gb45.Enabled = false;
				first_btn.Enabled = prev_btn.Enabled = next_btn.Enabled = last_btn.Enabled = false;
			}else{
				ath_stair_view_image("STEP");
				gb44.Enabled = true;
				s_warn_pb.Visible = a_warn_pb.Visible = sm_warn_pb.Visible = true;
				gb45.Enabled = true;
				first_btn.Enabled = prev_btn.Enabled = next_btn.Enabled = last_btn.Enabled = true;

				// and show them

				string txt = "";
				// Every length is multiplied by m_scale and formatted with one decimal; the counts
				// below use "kInt" with none.
				Methods.LabelFormatVal(ref txt, h * m_scale, "kFloat", 1, getFormat());
				y_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, sum_s * m_scale, "kFloat", 1, getFormat());
				len_lbl2.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, walk_dy * m_scale, "kFloat", 1, getFormat());
				s_lbl2.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, s * m_scale, "kFloat", 1, getFormat());
				s0_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, s_min * m_scale, "kFloat", 1, getFormat());
				s_min_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, s_max * m_scale, "kFloat", 1, getFormat());
				s_max_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, walk_dx * m_scale, "kFloat", 1, getFormat());
				a_lbl2.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, a * m_scale, "kFloat", 1, getFormat());
				a0_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, a_min * m_scale, "kFloat", 1, getFormat());
				a_min_lbl2.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, a_max * m_scale, "kFloat", 1, getFormat());
				a_max_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, nrs, "kInt", 0, getFormat());
				ns_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, nra, "kInt", 0, getFormat());
				na_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, 30.0, "kAngle", 1, getFormat());
				incl0_lbl.Text = txt;

				txt = "";
				// incl is converted by Main.gDeg before formatting, next to the fixed 30.0
				// reference.
				Methods.LabelFormatVal(ref txt, Main.gDeg(incl), "kAngle", 1, getFormat());
				incl_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, s_val * m_scale, "kFloat", 1, getFormat());
				sm0_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, Sv1 * m_scale, "kFloat", 1, getFormat());
				sm_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, s_val_max * m_scale, "kFloat", 1, getFormat());
				sm_max_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, s_val_min * m_scale, "kFloat", 1, getFormat());
				sm_min_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, 120.0 * m_scale, "kFloat", 1, getFormat());
				bq0_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, aux * m_scale, "kFloat", 1, getFormat());
				bq_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, 460.0 * m_scale, "kFloat", 1, getFormat());
				gs0_lbl.Text = txt;

				txt = "";
				Methods.LabelFormatVal(ref txt, Sv2 * m_scale, "kFloat", 1, getFormat());
				gs_lbl.Text = txt;

				// Ranges are inclusive: a_min 26, a_max 32 and walk_dx 29 hide the icon. A NaN
				// value fails both comparisons and shows it.
				a_warn_pb.Visible = !(a_min <= walk_dx && walk_dx <= a_max);
				s_warn_pb.Visible = !(s_min <= walk_dy && walk_dy <= s_max);
				sm_warn_pb.Visible = !(s_val_min <= Sv1 && Sv1 <= s_val_max);

				// A step_nbr of 0 leaves the checkbox unchecked and disabled.
				is_nbr_chk.Checked = (step_nbr == 0 ? false : true);

				is_nbr_chk.Enabled = (step_nbr == 0 ? false : true); 

				// At 5 the plus button is disabled, at 4 it is still enabled; the minus button
				// mirrors this at -5.
				step_nbr_plus_btn.Enabled =  (step_nbr > 4 ? false : true);
				step_nbr_minus_btn.Enabled = (step_nbr < -4 ? false : true);

			}
				
			// Runs for both branches above and sets all four buttons in every case, so it decides
			// their final state. Testing Length <= 1 first keeps the steps[0] accesses below from
			// running on an empty array.
			if (steps.Length <= 1)
				first_btn.Enabled = prev_btn.Enabled = last_btn.Enabled = next_btn.Enabled = false;
			else if (steps.Length > 0 && act_step == (int)steps[0]){
				first_btn.Enabled = prev_btn.Enabled = false;
				next_btn.Enabled = last_btn.Enabled = (steps.Length > 1 ? true : false);
			}else if (steps.Length > 0 && act_step == (int)steps[steps.Length-1]){
				last_btn.Enabled = next_btn.Enabled = false;
				prev_btn.Enabled = first_btn.Enabled = (steps.Length > 1 ? true : false);
			}else
				first_btn.Enabled = prev_btn.Enabled =
				last_btn.Enabled = next_btn.Enabled = true;

			// Any type other than the three listed, including PLATFORM and an empty string, gets
			// the "ATH_STAIR_113" text.
			if (typ == "COURSE")        typ = Main.getMsg("ATH_STAIR_129", "Lauf");
			else if (typ == "SPIRAL")   typ = Main.getMsg("ATH_STAIR_151", "Wendel");
			else if (typ == "SPINDLE")  typ = Main.getMsg("ATH_STAIR_152", "Spindel");
			else                        typ = Main.getMsg("ATH_STAIR_113", "Podest");

			// The caption counts from one, so act_step 0 shows "1".
			label5.Text = (act_step+1).ToString() + " " + typ;

			ath_stair_image();
			// Closed only after ath_stair_image has run; the pointer is passed by ref.
			DtaFilePointer.close(ref dfp);

			m_defaults_is_running = false;
		}


	}
}
