using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
	public partial class StairDlg : CplForm
	{
		/// <summary>
		/// Handles every control of the presets page; key names the control. A section button
		/// opens its section (PRESET_MODE) or closes it; a section check box sets the default beam
		/// mount; any other key writes its control's value into the stair's DEFAULT entry of the
		/// open section, as ath_stair_preset_defaults reads it, which then fills the page again.
		/// </summary>
		private void ath_stair_preset_action(string key)
		{
			if (m_defaults_is_running) return;

			Ename ent = new Ename();
			DtaFilePointer ptr = new DtaFilePointer();
			if (Main.editObj(ref ent, "STAIR")) ptr = DtaFilePointer.open(DtaType.ATT, DtaFilePointer.kReadWrite, ent, null);
			string mode = "";
			Main.cfgGet(new object[] { "*STAIR*", "PRESET_MODE" }, ref mode);
			string mount = "";
			ptr.lobjGet(new object[] { "DEFAULT", "BEAM", "MOUNT" }, ref mount);

			// the sections
			if (key.StartsWith("preset_"))
			{
				string sect = key.Substring(7).ToUpper();
				Main.cfgSet(new object[] { "*STAIR*", "PRESET_MODE" }, mode != sect ? sect : null);
			}
			else if (key == "is_string" || key == "is_girder" || key == "is_ladder")
			{
				string m = key.Substring(3).ToUpper();
				CplModalPopup_Check mp = m == "STRING" ? preset_string_chk_mp : m == "GIRDER" ? preset_girder_chk_mp : preset_ladder_chk_mp;
				if (mp.InternalCheckBox.Checked)
				{
					ptr.lobjSet(new object[] { "DEFAULT", "BEAM", "MOUNT" }, m);
					Main.cfgSet(new object[] { "*STAIR*", "PRESET_MODE" }, m);
				}
				else if (mount == m) ptr.lobjSet(new object[] { "DEFAULT", "BEAM", "MOUNT" }, "N");
			}
			else if (mode == "COURSE")
			{
				if (key == "height") presetVal(ptr, height_tb, "COURSE", "HEIGHT");
				else if (key == "len") presetVal(ptr, len_tb, "COURSE", "LEN");
				else if (key == "width") presetVal(ptr, width_tb, "COURSE", "WIDTH");
				else if (key == "wl_d") presetVal(ptr, wl_d_tb, "COURSE", "WALK_D");
				else if (key == "wl_r") presetVal(ptr, wl_r_tb, "COURSE", "WALK_R");
				else if (key == "is_rel_hr") ptr.lobjSet(new object[] { "DEFAULT", "COURSE", "WALK_HR" }, is_rel_hr_chk.Checked);
				else if (key == "is_rel_i" || key == "is_rel_a") ptr.lobjSet(new object[] { "DEFAULT", "COURSE", "WALK_REL" }, key == "is_rel_i" ? "I" : "A");
				else if (key.StartsWith("start_is_") || key.StartsWith("end_is_"))
					ptr.lobjSet(new object[] { "DEFAULT", "STEP", key.StartsWith("start") ? "START" : "END" }, key.EndsWith("_a") ? "A" : "S");
			}
			else if (mode == "STEP")
			{
				string[] keys = { "val", "val_min", "val_max", "s", "s_min", "s_max", "s_thick", "u", "a", "a_min", "a_max", "a_fix", "a_thick" };
				cplTextBox[] tbs = { val_tb, val_min_tb, val_max_tb, s_tb, s_min_tb, s_max_tb, s_thick_tb, u_tb, a_tb, a_min_step_tb, a_max_tb, a_fix_tb, a_thick_tb };
				int i = Array.IndexOf(keys, key);
				if (i >= 0) presetVal(ptr, tbs[i], "STEP", key.ToUpper());
				else if (key == "is_a_fix") ptr.lobjSet(new object[] { "DEFAULT", "STEP", "IS_A_FIX" }, is_a_fix_chk.Checked);
				else if (key == "is_s_inter" || key == "is_s_back") ptr.lobjSet(new object[] { "DEFAULT", "STEP", "S_INTER" }, key == "is_s_inter");
				else if (key == "is_thick")
				{
					// a riser without a thickness of its own takes the tread's
					double a_thick = 0;
					ptr.lobjGet(new object[] { "DEFAULT", "STEP", "A_THICK" }, ref a_thick);
					ptr.lobjSet(new object[] { "DEFAULT", "STEP", "S_THICK" }, is_thick_chk.Checked ? a_thick : 0.0);
				}
			}
			else if (mode == "DISTORT")
			{
				string method = "";
				ptr.lobjGet(new object[] { "DEFAULT", "DISTORT", "METHOD" }, ref method);
				if (key.StartsWith("method_")) ptr.lobjSet(new object[] { "DEFAULT", "DISTORT", "METHOD" }, key.Substring(7).ToUpper());
				// the radial method keeps its radius apart from the stairwell of the others
				else if (key == "stairwell") presetVal(ptr, stairwell_distort_tb, "DISTORT", method == "RADIAL" ? "RADIAL" : "STAIRWELL");
				else if (key == "a_min") presetVal(ptr, a_min_distort_tb, "DISTORT", "A_MIN");
			}
			else if (mode == "SPIRAL")
			{
				if (key == "ang") presetVal(ptr, ang_tb, "SPIRAL", "ANG");
				else if (key == "a_min") presetVal(ptr, a_min_spiral_tb, "SPIRAL", "A_MIN");
				else if (key == "rc") presetVal(ptr, rc_tb, "SPIRAL", "RC");
				else if (key == "left" || key == "right") ptr.lobjSet(new object[] { "DEFAULT", "SPIRAL", "SIDE" }, key == "right" ? "R" : "L");
			}
			else if (mode == "PLATFORM")
			{
				string[] keys = { "f_thick", "f_dx", "f_floor", "f_ceil", "f_wall", "p_thick", "p_dx", "p_floor", "p_ceil", "p_wall" };
				cplTextBox[] tbs = { f_thick_tb, f_dx_tb, f_floor_tb, f_ceil_tb, f_wall_tb, p_thick_tb, p_dx_tb, p_floor_tb, p_ceil_tb, p_wall_tb };
				int i = Array.IndexOf(keys, key);
				if (i >= 0) presetVal(ptr, tbs[i], key[0] == 'f' ? "FLOOR" : "PLATFORM", key.Substring(2).ToUpper());
				else if (key == "stairwell") presetVal(ptr, stairwell_platform_tb, "PLATFORM", "STAIRWELL");
				else if (key == "is_line" || key == "is_arch") ptr.lobjSet(new object[] { "DEFAULT", "PLATFORM", "IS_ARCH" }, key == "is_arch");
				else if (key == "is_floor" || key == "is_platform" || key == "is_stair")
					ptr.lobjSet(new object[] { "DEFAULT", "FLOOR", "CONS" }, key == "is_floor" ? "FLOOR" : key == "is_platform" ? "PLATFORM" : "LANDING");
				else if (key == "is_wall" || key == "is_ceiling" || key == "is_landing")
					ptr.lobjSet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, key == "is_wall" ? "WALL" : key == "is_ceiling" ? "PLATFORM" : "LANDING");
			}
			else if (mode == "STRING" || mode == "GIRDER" || mode == "LADDER")
			{
				bool is_bot = false;
				ptr.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "IS_BOT" }, ref is_bot);
				string type = "";
				ptr.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "TYPE" }, ref type);
				if (mode == "STRING" && key == "width") presetVal(ptr, width_string_tb, "BEAM", "STRING", "WIDTH");
				else if (mode == "STRING" && key == "dist") presetVal(ptr, dist_string_tb, "BEAM", "STRING", "DIST");
				else if (mode == "STRING" && key == "top") presetVal(ptr, top_string_tb, "BEAM", "STRING", "TOP");
				// the lower field holds the lower edge where one is set, the string's height otherwise
				else if (mode == "STRING" && key == "bot") presetVal(ptr, bot_string_tb, "BEAM", "STRING", is_bot ? "BOT" : "HEIGHT");
				else if (mode == "STRING" && key == "is_bot") ptr.lobjSet(new object[] { "DEFAULT", "BEAM", "STRING", "IS_BOT" }, is_bot_chk.Checked);
				else if (mode == "GIRDER" && key == "width") presetVal(ptr, width_girder_tb, "BEAM", "GIRDER", "WIDTH");
				else if (mode == "GIRDER" && key == "height") presetVal(ptr, height_girder_tb, "BEAM", "GIRDER", "HEIGHT");
				else if (mode == "GIRDER" && key == "bot") presetVal(ptr, bot_girder_tb, "BEAM", "GIRDER", "BOT");
				// a girder in the middle is shifted by OFF, girders at both sides keep LEFT and RIGHT
				else if (mode == "GIRDER" && key == "dist_left") presetVal(ptr, dist_left_tb, "BEAM", "GIRDER", type == "S" ? "LEFT" : "OFF");
				else if (mode == "GIRDER" && key == "dist_right") presetVal(ptr, dist_right_tb, "BEAM", "GIRDER", "RIGHT");
				else if (mode == "GIRDER" && (key == "is_side" || key == "is_mid")) ptr.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "TYPE" }, key == "is_side" ? "S" : "M");
				else if (mode == "GIRDER" && (key == "is_lin" || key == "is_step" || key == "is_trav")) ptr.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, key.Substring(3).ToUpper());
				else if (mode == "LADDER" && (key == "width" || key == "dist" || key == "height" || key == "off"))
					presetVal(ptr, key == "width" ? width_ladder_tb : key == "dist" ? dist_ladder_tb : key == "height" ? height_ladder_tb : off_ladder_tb, "BEAM", "LADDER", key.ToUpper());
				else if (key == "depart_style" || key == "arrive_style")
				{
					// the styles offered are those of the mount and lead for what the flight meets at that end
					bool dep = key == "depart_style";
					string lead = "0", cons = "";
					if (mode == "GIRDER") ptr.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, ref lead);
					ptr.lobjGet(new object[] { "DEFAULT", dep ? "FLOOR" : "PLATFORM", "CONS" }, ref cons);
					if (dep && cons == "FLOOR") cons = "WALL";
					DataItem pool = ath_stair_beam_join_styles(mode, lead, dep ? "DEPART" : "ARRIVE", cons);
					ComboBox cb = mode == "STRING" ? (dep ? depart_style_cb : arrive_style_cb) : mode == "GIRDER" ? (dep ? depart_style2_cb : arrive_style2_cb) : (dep ? depart_style3_cb : arrive_style3_cb);
					object[] list = new object[0];
					if (pool != null) pool.getKeyList(ref list);
					list = CplArray.Remove(list, "");
					string old = "";
					ptr.lobjGet(new object[] { "DEFAULT", "BEAM", mode, dep ? "DEPART" : "ARRIVE", "STYLE" }, ref old);
					if (cb.SelectedIndex >= 0 && cb.SelectedIndex < list.Length && (string)list[cb.SelectedIndex] != old)
					{
						ptr.lobjSet(new object[] { "DEFAULT", "BEAM", mode, dep ? "DEPART" : "ARRIVE", "STYLE" }, list[cb.SelectedIndex]);
						ptr.lobjSet(new object[] { "DEFAULT", "BEAM", mode, dep ? "DEPART" : "ARRIVE", "PARM" }, null);
					}
				}
				else if (key == "depart_edit" || key == "arrive_edit")
				{
					string side = key == "depart_edit" ? "DEPART" : "ARRIVE";
					cpl_stair_style_edit_init(ptr, null, side);
					if (StairStyleEditDlg.ath_stair_style_edit() != null && Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }) != null)
						ptr.lobjSet(new object[] { "DEFAULT", "BEAM", mode, side, "PARM" }, Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }));
				}
			}
			else if (mode == "RAIL")
			{
				string[] keys = { "hr_height", "rail_d", "hrd_free", "hrd_wall" };
				cplTextBox[] tbs = { hr_height_tb, rail_d_tb, hrd_free_tb, hrd_wall_tb };
				int i = Array.IndexOf(keys, key);
				if (i >= 0) presetVal(ptr, tbs[i], "RAIL", key == "rail_d" ? "D" : key.ToUpper());
				else if (key.StartsWith("rel_")) ptr.lobjSet(new object[] { "DEFAULT", "RAIL", "REL" }, key.Substring(4).ToUpper());
				else if (key == "<wall" || key == "<free") ptr.lobjSet(new object[] { "DEFAULT", "RAIL", "SIDE" }, key.Substring(1).ToUpper());
			}

			ath_stair_preset_defaults();
			DtaFilePointer.close(ref ptr);
		}

		/// <summary>Writes the value of <paramref name="tb"/> to the stair's DEFAULT entry under <paramref name="path"/> where it changed.</summary>
		private static void presetVal(DtaFilePointer ptr, cplTextBox tb, params object[] path)
		{
			object[] full = CplArray.Append(new object[] { "DEFAULT" }, path);
			double old = 0, val = 0;
			ptr.lobjGet(full, ref old);
			val = old;
			tb.getVal(ref val);
			if (val != old) ptr.lobjSet(full, val);
		}

		/// <summary>
		/// Handles the controls of the distortion page for the flight stored in ACT: the step
		/// buttons, the radius of radial distortion, the incisions at the start and end of the
		/// stair, and the borders of the distorted ranges (SET of DISTORT IDX, moved a step at a
		/// time within MIN and MAX or set back to NRM); then fills the page again.
		/// </summary>
		private void ath_stair_distort_action(string key)
		{
			if (m_defaults_is_running) return;

			Ename ent = new Ename();
			DtaFilePointer ptr = new DtaFilePointer();
			if (Main.editObj(ref ent, "STAIR")) ptr = DtaFilePointer.open(DtaType.kXdata, DtaFilePointer.kReadWrite, ent, null);
			object[] list = new object[0];
			if (ptr.dir("C", ref list)) Array.Sort(list);
			int act = 0;
			Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref act);

			if (key == "first" || key == "last")
			{
				if (list.Length > 0) Main.cfgSet(new object[] { "*STAIR*", "ACT" }, list[key == "first" ? 0 : list.Length - 1]);
			}
			else if (key == "prev" || key == "next") Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act + (key == "next" ? 1 : -1));
			else if (key == "radial")
			{
				double old = 0, val;
				ptr.lobjGet(new object[] { "C", act, "DISTORT", "RADIAL" }, ref old);
				val = old;
				radial_tb.getVal(ref val);
				if (val != old) ptr.lobjSet(new object[] { "C", act, "DISTORT", "RADIAL" }, val);
			}
			else if (key == "is_incision_start" || key == "is_incision_end")
			{
				string end = key == "is_incision_start" ? "START" : "END";
				CheckBox chk = end == "START" ? is_incision_start_chk : is_incision_end_chk;
				ptr.lobjSet(new object[] { "DEFAULT", "INCISION", end }, chk.Checked ? (object)0.0 : null);
			}
			else if (key == "incision_start" || key == "incision_end")
			{
				string end = key == "incision_start" ? "START" : "END";
				double old = 0, val;
				ptr.lobjGet(new object[] { "DEFAULT", "INCISION", end }, ref old);
				val = old;
				(end == "START" ? incision_start_tb : incision_end_tb).getVal(ref val);
				if (val != old) ptr.lobjSet(new object[] { "DEFAULT", "INCISION", end }, val);
			}
			else if (key == "is_2p4") ptr.lobjSet(new object[] { "C", act, "DISTORT", "IS_2P4" }, is_2p4_chk.Checked);
			else if (key.StartsWith("idx"))
			{
				// "idx0_start+": range 0, its start; + widens the range (an earlier start, a later end)
				int idx = key[3] - '0';
				string end = key.Substring(5).StartsWith("start") ? "START" : "END";
				object[] path = { "C", act, "DISTORT", "IDX", idx, end };
				int set = 0, nrm = 0, min = 0, max = 0;
				ptr.lobjGet(CplArray.Append(path, "SET"), ref set);
				ptr.lobjGet(CplArray.Append(path, "NRM"), ref nrm);
				ptr.lobjGet(CplArray.Append(path, "MIN"), ref min);
				ptr.lobjGet(CplArray.Append(path, "MAX"), ref max);
				int step = (end == "START") == key.EndsWith("+") ? -1 : 1;
				int nset = key.EndsWith("_nrm") ? nrm : Math.Max(min, Math.Min(max, set + step));
				if (nset != set) ptr.lobjSet(CplArray.Append(path, "SET"), nset);
			}
			ath_stair_distort_defaults();
			DtaFilePointer.close(ref ptr);
		}

		/// <summary>
		/// Fills the platform panel of the course page from the platform stored in ACT: its type
		/// and side (symbol buttons), what it meets at either end, its measures, the stairwell and
		/// its build-up; fields that the way it meets the building makes meaningless are emptied
		/// and locked, as on the presets page. The list of courses and the preview follow.
		/// </summary>
		private void ath_stair_main_platform_defaults()
		{
			m_defaults_is_running = true;

			Ename hdl = new Ename();
			DtaFilePointer dp = new DtaFilePointer();
			if (Main.editObj(ref hdl, "STAIR")) dp = DtaFilePointer.open(DtaType.kLIST, DtaFilePointer.kReadWrite, hdl, null);
			object[] cs = new object[0];
			if (dp.dir("C", ref cs)) Array.Sort(cs);
			int ci = 0;
			Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref ci);
			ci = CplArray.Contains(cs, ci) ? ci : 0;

			string ctype = "", side = "", cons = "", arr_cons = "";
			dp.lobjGet(new object[] { "C", ci, "CTYPE" }, ref ctype);
			dp.lobjGet(new object[] { "C", ci, "SIDE" }, ref side);
			dp.lobjGet(new object[] { "C", ci, "CONS" }, ref cons);
			if (!dp.lobjGet(new object[] { "C", ci, "ARRIVE", "CONS" }, ref arr_cons)) arr_cons = cons;
			bool is_stairwell = false, is_arch = false;
			dp.lobjGet(new object[] { "C", ci, "IS_STAIRWELL" }, ref is_stairwell);
			dp.lobjGet(new object[] { "C", ci, "IS_ARCH" }, ref is_arch);

			ath_stair_platform_type_image(ctype, side);
			is_wall2_radio.Checked = cons == "WALL";
			is_platform2_radio.Checked = cons == "PLATFORM";
			is_landing2_radio.Checked = cons == "LANDING";
			arr_wall_radio.Checked = arr_cons == "WALL";
			arr_platform_radio.Checked = arr_cons == "PLATFORM";
			arr_landing_radio.Checked = arr_cons == "LANDING";

			// the angle belongs to the turning types only
			platformVal(dp, ci, dir4_tb, ctype != "LIN" && ctype != "", "DIR");
			platformVal(dp, ci, width4_tb, true, "WIDTH");
			platformVal(dp, ci, depth4_tb, true, "DEPTH");
			platformVal(dp, ci, thick_tb, cons == "PLATFORM", "THICK");
			platformVal(dp, ci, dx_depart_tb, cons == "PLATFORM", "DEPART", "DX");
			platformVal(dp, ci, dx_arrive_tb, cons == "PLATFORM", "ARRIVE", "DX");
			platformVal(dp, ci, floor_tb, cons != "LANDING", "FLOOR");
			platformVal(dp, ci, ceil_tb, cons == "PLATFORM", "CEIL");
			platformVal(dp, ci, wall_tb, cons != "LANDING", "WALL");

			is_stairwell_chk.Checked = is_stairwell;
			platformVal(dp, ci, stairwell_tb, is_stairwell, "STAIRWELL");
			is_lin2_radio.Checked = !is_arch;
			is_arch2_radio.Checked = is_arch;
			is_lin2_radio.Enabled = is_arch2_radio.Enabled = is_stairwell;
			stairwell_txt2_lbl.Text = is_arch ? Main.getMsg("ATH_STAIR_231", "Radius") : Main.getMsg("ATH_STAIR_138", "Breite");

			// the stair is laid out anew, as the platform may have changed, before it is listed and drawn
			cpl_stair_calc(dp);
			ath_stair_main_clst_defaults();
			ath_stair_image();
			DtaFilePointer.close(ref dp);

			m_defaults_is_running = false;
		}

		/// <summary>Shows the platform's value under <paramref name="path"/> in <paramref name="tb"/> where <paramref name="on"/>; empties and locks the field otherwise.</summary>
		private static void platformVal(DtaFilePointer dp, int ci, cplTextBox tb, bool on, params object[] path)
		{
			double val = 0;
			dp.lobjGet(CplArray.Append(new object[] { "C", ci }, path), ref val);
			if (on) tb.setVal(val);
			else tb.Text = "";
			tb.Enabled = on;
		}
	}
}
