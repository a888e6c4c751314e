/*
 * Fills the step page of the stair dialog with values for the active stair. It opens the STAIR
 * object's data file, picks the active stair from the config, and reads that stair's stored values
 * and the step ranges. It then runs the stair calculation and derives the inclination and step
 * ratios from the result. The labels, warning icons, navigation buttons and type caption are
 * filled from these values. m_defaults_is_running stays true for the whole run and is cleared at
 * the end, after the image refresh and the file close.
 */
using Cpl_Net;
using static Cpl_Net.Main;
using System;
using System.Windows.Forms;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	public partial class StairDlg : CplForm
	{
		// ----------------------------------  Methods  -----------------------------------

		private void ath_stair_step_defaults()
        {
				// Set for the whole run; the platform branch clears it only around the view0
				// action call and then sets it again.
				m_defaults_is_running = true;
				// firstnbr, typestring, slope defaults

				// from file
				Ename stairobj = new Ename();
				// fp1 starts as a fresh pointer and is replaced by an opened one only when editObj
				// yields the STAIR object.
				DtaFilePointer fp1 = new DtaFilePointer();
				if (Main.editObj(ref stairobj, "STAIR"))
					fp1 = DtaFilePointer.open(DtaType.kFile, DtaFilePointer.kReadWrite, stairobj, null);

				// get step and rail cs from config
				DataItem cfg = Main.cfgGet("*STAIR*");
				// retrieve steps
				object[] staircs = new object[] { };
				// Sorting puts the stair keys in ascending order, so staircs[0] is the first stair
				// and the last element is the last one; the navigation buttons below rely on this.
				if (fp1.dir("C", ref staircs)) Array.Sort(staircs);

				// get active step
				int acts = 0;
				cfg?.get("ACT", ref acts);
				// An ACT value that is missing or not among the stairs falls back to the first
				// stair, e.g. stairs {0,1,2} with ACT 5 gives acts 0. With no stairs, the config
				// value stays.
				if (staircs.Length > 0 && !CplArray.Contains(staircs, (object)acts)) {
					acts = (int)(staircs[0]); // first stair
				}

				// get step type from file
				string stairs_type = "";
				// Per-stair values live under "C", acts; the DEFAULT/STEP ranges below are shared
				// by all stairs.
				fp1.lobjGet(new object[] { "C", acts, "TYPE" }, ref stairs_type);
				// get stair height
				double ys = 0;
				fp1.lobjGet(new object[] { "C", acts, "Height" }, ref ys);
				// step rise default
				double s = 0;
				fp1.lobjGet(new object[] { "C", acts, "S" }, ref s);

				// step rise range
				double s_min = 0;
				fp1.lobjGet(new object[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min);
				double s_max = 0;
				fp1.lobjGet(new object[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max);
				double a_def = 0;

				// tread range and defaults
				fp1.lobjGet(new object[] { "DEFAULT", "STEP", "A" }, ref a_def);
				double a_min = 0;
				fp1.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);
				double a_max = 0;
				fp1.lobjGet(new object[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);

				// step measure range and defaults
				double sm_def = 0;
				fp1.lobjGet(new object[] { "DEFAULT", "STEP", "VAL" }, ref sm_def);
				double sm_max = 0;
				fp1.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MAX" }, ref sm_max);
				double sm_min = 0;
				fp1.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MIN" }, ref sm_min);

				// check step coord system
				string cs_view = "CS";
				// cs_view keeps "CS" when the config has no entry, and it is written back below,
				// so the config holds a value afterwards.
				cfg?.get("CS_VIEW", ref cs_view);

				// retrieve firstnbr and steptype of active stair from file			
				int firstnbr = 0;
				fp1.lobjGet(new object[] { "C", acts, "STEP", "NBR" }, ref firstnbr);
				string actsteptype = "";
				Main.cfgGet(new object[] { "*STAIR*", "STEP_MODE" }, ref actsteptype);

				Main.cfgSet(new object[] { "*STAIR*", "CS_VIEW" }, cs_view);
				// calc active stair
				DataItem stair1 = cpl_stair_calc(fp1);

				// get values from stair1
				double ss = 0;
				// These are computed values from cpl_stair_calc, as opposed to the stored default
				// s read from the file.
				stair1.get(new object[] { "C", acts, "PROP", "S" }, ref ss);
				double aa = 0;
				stair1.get(new object[] { "C", acts, "PROP", "A" }, ref aa);
				int ns = 0;
				stair1.get(new object[] { "C", acts, "PROP", "N" }, ref ns);
				int na = 0;
				stair1.get(new object[] { "C", acts, "PROP", "NA" }, ref na);
				// calc standard values
				double incl = Math.Atan(ss / aa);
				double sm = ss + ss + aa;
				double bq = aa - ss;
				double gs = aa + ss;
				// calc len
				double len = 0;
				Vertex2Array stairwlk = new Vertex2Array();
				stair1.get(new object[] { "C", acts, "WALK" }, ref stairwlk);
				// The walk length is the sum of bulgLen over every vertex of every vertex array in
				// WALK.
				for (int i = 0; i < stairwlk.len(); ++i)
					for (int j = 0; j < stairwlk.getVertexArray(i).len(); ++j)
						len += stairwlk.getVertexArray(i).getVertex(j).bulgLen();

				// look for stair_type
				if (stairs_type == "PLATFORM") {
					// view
					m_defaults_is_running = false; ath_stair_action0("view0"); m_defaults_is_running = true;
					// enable and disable entries
					gb44.Enabled = false; // groupbox1 = step

					// ensure empty label before recalc 
					lbl1.Enabled = false;
					// A platform has no steps, so every step value is blanked and the warnings are
					// hidden.
					y_lbl.Text = len_lbl2.Text = lbl13.Text = lbl14.Text = "";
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
				} else {
					// view
					ath_stair_view_image("STEP");
					// enable and disable entries
					gb44.Enabled = true; // groupbox1 = step
					s_warn_pb.Visible = a_warn_pb.Visible = sm_warn_pb.Visible = true;
					gb45.Enabled = true;
					first_btn.Enabled = prev_btn.Enabled = next_btn.Enabled = last_btn.Enabled = true;

					// default data
					string s1 = "";
					// Lengths are multiplied by m_scale and shown with one decimal place; ns and
					// na are shown as integers with none.
					Methods.LabelFormatVal(ref s1, ys * m_scale, "kFloat", 1, getFormat(), true);
					y_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, len * m_scale, "kFloat", 1, getFormat(), true);
					len_lbl2.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, ss * m_scale, "kFloat", 1, getFormat(), true);
					s_lbl2.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, s * m_scale, "kFloat", 1, getFormat(), true);
					s0_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, s_min * m_scale, "kFloat", 1, getFormat(), true);
					s_min_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, s_max * m_scale, "kFloat", 1, getFormat(), true);
					s_max_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, aa * m_scale, "kFloat", 1, getFormat(), true);
					a_lbl2.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, a_def * m_scale, "kFloat", 1, getFormat(), true);
					a0_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, a_min * m_scale, "kFloat", 1, getFormat(), true);
					a_min_lbl2.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, a_max * m_scale, "kFloat", 1, getFormat(), true);
					a_max_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, ns, "kInt", 0, getFormat(), true);
					ns_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, na, "kInt", 0, getFormat(), true);
					na_lbl.Text = s1;
					s1 = "";
					// The reference inclination is a fixed 30, while the computed radians go
					// through gDeg before formatting.
					Methods.LabelFormatVal(ref s1, 30.0, "kAngle", 1, getFormat(), true);
					incl0_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, Main.gDeg(incl), "kAngle", 1, getFormat(), true);
					incl_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, sm_def * m_scale, "kFloat", 1, getFormat(), true);
					sm0_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, sm * m_scale, "kFloat", 1, getFormat(), true);
					sm_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, sm_max * m_scale, "kFloat", 1, getFormat(), true);
					sm_max_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, sm_min * m_scale, "kFloat", 1, getFormat(), true);
					sm_min_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, 120 * m_scale, "kFloat", 1, getFormat(), true);
					bq0_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, bq * m_scale, "kFloat", 1, getFormat(), true);
					bq_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, 460 * m_scale, "kFloat", 1, getFormat(), true);
					gs0_lbl.Text = s1;
					s1 = "";
					Methods.LabelFormatVal(ref s1, gs * m_scale, "kFloat", 1, getFormat(), true);
					gs_lbl.Text = s1;
					// A warning icon shows only when its value lies outside the inclusive range,
					// e.g. aa 280 with range 260..320 keeps it hidden.
					a_warn_pb.Visible = a_min <= aa && aa <= a_max ? false : true;
					s_warn_pb.Visible = s_min <= ss && ss <= s_max ? false : true;
					sm_warn_pb.Visible = sm_min <= sm && sm <= sm_max ? false : true;

					// set nbr chk
					is_nbr_chk.Checked = (firstnbr == 0) ? false : true ;
					is_nbr_chk.Enabled = (firstnbr == 0) ? false : true ;
					step_nbr_plus_btn.Enabled = firstnbr > 4 ? false : true;
					step_nbr_minus_btn.Enabled = firstnbr < -4 ? false : true;
				} // not PLATFORM
				// This block runs after both branches and overrides their button states. With
				// stairs {0,1,2}: acts 0 disables first/prev, acts 2 disables next/last, and acts
				// 1 enables all four.
				if( staircs.Length <= 1 ) {// single stair
					first_btn.Enabled = false;
					prev_btn.Enabled = false;
					last_btn.Enabled = false;
					next_btn.Enabled = false;
				} else if( staircs.Length > 0 && acts == (int)(staircs[0]) ) {// first
					first_btn.Enabled = false;
					prev_btn.Enabled = false;
					next_btn.Enabled = (staircs.Length > 1) ? true : false;
					last_btn.Enabled = (staircs.Length > 1) ? true : false;
				} else if ( staircs.Length > 0 && acts == (int)(staircs[staircs.Length-1]) ) {// last
					last_btn.Enabled = false;
					next_btn.Enabled = false;
					prev_btn.Enabled = (staircs.Length > 1) ? true : false;
					first_btn.Enabled = (staircs.Length > 1) ? true : false;
				} else {// in between
					first_btn.Enabled = true;
					prev_btn.Enabled = true;
					last_btn.Enabled = true;
					next_btn.Enabled = true;
				}
				// Type codes map to localized text with a German fallback; any other code,
				// PLATFORM included, shows the Podest text.
				if ("COURSE" == stairs_type) {
					stairs_type = getMsg("ATH_STAIR_129", "Lauf");
				} else if ("SPIRAL" == stairs_type) {
					stairs_type = getMsg("ATH_STAIR_151", "Wendel");
				} else if ("SPINDLE" == stairs_type) {
					stairs_type = getMsg("ATH_STAIR_152", "Spindel");
				} else {
					stairs_type = getMsg("ATH_STAIR_113", "Podest");
				}
				// The caption shows acts+1, so stair key 0 appears as 1.
				label5.Text = (acts + 1) + " " + stairs_type;
				ath_stair_image();
				DtaFilePointer.close(ref fp1);
				m_defaults_is_running = false;
			}

	}
}
