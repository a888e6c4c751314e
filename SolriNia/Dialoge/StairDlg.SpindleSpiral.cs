/*
 * Handles edits from the spindle and spiral stair course controls of the stair dialog and
 * refreshes those controls from the stored stair data. Each action method opens the edited STAIR
 * object read-write and picks the active course. It reads that course's current values, writes the
 * value that belongs to the pressed key under "C",act,… and then calls the matching defaults
 * method to repaint. The spindle defaults method sets m_defaults_is_running while it pushes values
 * into controls, so control events fired by that repaint return at once from either action method.
 * Which popup section is open is kept in the "*STAIR*" config under SPINDLE_POPUP or SPIRAL_POPUP.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using SolriNia;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public partial class StairDlg : SolriNia.Basics.CplForm
	{
		//+++++++++++++++++++++++++++++++++++++++++++++++
		private void ath_stair_main_spindle_action(string key)
		{
			// Control changes made by the defaults method arrive here as events; returning early
			// stops them from being written back or starting a second repaint.
			if (m_defaults_is_running) return;
			Ename id = new Ename();
			DtaFilePointer fp = new DtaFilePointer();
			// If no STAIR object is being edited, fp stays a fresh unopened pointer and the reads
			// below leave their defaults in place.
			if (Main.editObj(ref id, "STAIR"))
				fp = DtaFilePointer.open(DtaType.Map, DtaFilePointer.kReadWrite, id);
			object[] segms = new object[]{};
			if (fp.dir("C",ref segms))
				Array.Sort(segms);
			int act = 0;
			// The stored active course index is used only if it is one of the course keys under
			// "C"; otherwise course 0 is used. For example, keys {0,1} with ACT 3 give act 0.
			Main.cfgGet(new object[]{ "*STAIR*","ACT" }, ref act);
			act = (CplArray.Contains(segms, act)) ? act : 0;
			double height = 0.0;
			fp.lobjGet(new object[]{"C",act,"HEIGHT"},ref height);
			double dir =0.0;
			fp.lobjGet(new object[]{"C",act,"ANG"},ref dir);
			string stair_type = "";
			fp.lobjGet(new object[]{"C",act,"SEGM",0,"SIDE"},ref stair_type);
			double spindle_radius =0.0;
			fp.lobjGet(new object[]{"C",act,"SPINDLE","RADIUS"},ref spindle_radius);
			double spindle_step =0.0;
			fp.lobjGet(new object[]{"C",act,"SPINDLE","STEP"},ref spindle_step);

			DataItem calc = cpl_stair_calc(fp);
			DataItem course_prop = calc.get(new object[]{"C",act,"PROP"});

			object[] landing_keys = new object[]{};
			if (fp!=null)
				fp.dir(new object[]{"C",act,"LANDING"},ref landing_keys);
			// Empty keys are dropped before the first landing key is taken, which is cast to int;
			// with no landing keys, 0 is used.
			landing_keys = CplArray.Remove(landing_keys, "");
			int landing_key = (landing_keys.Length>0)? (int)landing_keys[0] : 0;
			// landing_dir holds the stored ANGLE value and landing_angle holds the stored DIR
			// value; the handlers below compare each against the matching field.
			double landing_dir = 0.0;
			fp.lobjGet(new object[]{"C",act,"LANDING",landing_key,"ANGLE"},ref landing_dir);
			double landing_angle = 0.0;
			fp.lobjGet(new object[]{"C",act,"LANDING",landing_key,"DIR"},ref landing_angle);
			
			string active_spiral_section_popup = "";
			Main.cfgGet(new object[]{ "*STAIR*","SPINDLE_POPUP"}, ref active_spiral_section_popup);
			
			// Pressing a section button opens that section, or closes it by storing null if it was
			// already the open one; the repaint then shows or closes the popup.
			if (key=="main_course_prop")
			{
				Main.cfgSet(new object[]{ "*STAIR*","SPINDLE_POPUP"}, (active_spiral_section_popup!="PROP") ? "PROP" : null);
				ath_stair_main_spindle_defaults();
			}
			else if (key=="dir")
			{
				// odir starts at the stored angle, so only a value that differs after reading the
				// box is written and triggers a repaint.
				double odir = dir;
				dir2_tb.getVal(ref odir);
				// The angle is capped at 2π but has no lower bound, e.g. an entry of 7.0 becomes
				// 6.2832 and is echoed back into the box.
				odir = Math.Min(odir,Math.PI*2.0);
				dir2_tb.setVal(odir);
				if (odir!=dir)
				{
					fp.lobjSet(new object[]{"C",act,"ANG"},odir);
					ath_stair_main_spindle_defaults();
				}
			}
			else if (key=="radius")
			{
				double odxf = spindle_radius;
				radius_tb.getVal(ref odxf);
				// Writing the read value back puts the box into the control's own display form
				// even when nothing changed.
				radius_tb.setVal(odxf);
				if (odxf!=spindle_radius)
				{
					fp.lobjSet(new object[]{"C",act,"SPINDLE","RADIUS"},odxf);
					ath_stair_main_spindle_defaults();
				}

			}
			else if (key=="spd_step")
			{
				double ostep = spindle_step;
				spd_step_tb.getVal(ref ostep);
				spd_step_tb.setVal(ostep);
				if (ostep!=spindle_step)
				{
					fp.lobjSet(new object[]{"C",act,"SPINDLE","STEP"},ostep);
					ath_stair_main_spindle_defaults();
				}
			}
			else if (key=="height_pick")
			{
				// The dialog closes with m_ret 10, the same code the spiral handler sets for its
				// height pick.
				m_ret = 10;
				Close();
			}
			else if(key=="height")
			{
				double odz = height;
				height3_tb.getVal(ref odz);
				height3_tb.setVal(odz);

				if (odz!=height)
				{
					fp.lobjSet(new object[]{"C",act,"HEIGHT"},odz);
					ath_stair_main_spindle_defaults();
				}
			}
			else if(key=="is_fix")
			{
				// The spindle type is stored as "FIX" or "OV"; the repaint checks the radio
				// buttons from exactly these strings.
				fp.lobjSet(new object[]{"C",act,"SPINDLE","TYPE"},"FIX");
				ath_stair_main_spindle_defaults();
			}
			else if(key=="is_over")
			{
				fp.lobjSet(new object[]{"C",act,"SPINDLE","TYPE"},"OV");
				ath_stair_main_spindle_defaults();

			}
			else if(key=="start_is_s")
			{
				// Start and end step modes are stored as "S" or "A"; on repaint only "A" checks
				// the A radio, and any other value checks the S radio.
				fp.lobjSet(new object[]{"C",act,"START","STEP"},"S");
				ath_stair_main_spindle_defaults();
			}
			else if(key=="start_is_a")
			{
				fp.lobjSet(new object[]{"C",act,"START","STEP"},"A");
				ath_stair_main_spindle_defaults();
			}
			else if(key=="end_is_s")
			{
				fp.lobjSet(new object[]{"C",act,"END","STEP"},"S");
				ath_stair_main_spindle_defaults();
			}
			else if(key=="end_is_a")
			{
				fp.lobjSet(new object[]{"C",act,"END","STEP"},"A");
				ath_stair_main_spindle_defaults();
			}
			else if (key=="main_course_landing")
			{
				Main.cfgSet(new object[]{ "*STAIR*","SPINDLE_POPUP"}, (active_spiral_section_popup!="LANDING") ? "LANDING" : null);
				ath_stair_main_spindle_defaults();
			}
			else if(key=="is_landing")
			{
				// Checking the box builds landing data for the course and opens the landing popup.
				// If the builder returns null, nothing is stored and the box is reset by the
				// repaint. Unchecking removes the landing and closes the popup only if it was the
				// one open.
				if (main_course_landing_chk_mp.InternalCheckBox.Checked)
				{
					DataItem di = cpl_stair_spindle_landing_init(fp,act);
					if (di!=null)
					{
						fp.lobjSet(new object[]{"C",act,"LANDING"},di);
						if (active_spiral_section_popup!="LANDING")
						{
							Main.cfgSet(new object[]{ "*STAIR*","SPINDLE_POPUP"}, "LANDING");
						}
					}
				}
				else
				{
						fp.lobjSet(new object[]{"C",act,"LANDING"},null);
						if (active_spiral_section_popup=="LANDING")
						{
							Main.cfgSet(new object[]{ "*STAIR*","SPINDLE_POPUP"}, null);
						}
				}
				ath_stair_main_spindle_defaults();
			}
			else if (key=="landing_lst")
			{
			}	
			else if (key=="landing_angle")
			{
				double od = landing_dir;
				landing_angle_tb.getVal(ref od);
				landing_angle_tb.setVal(od);

				if (od!=landing_dir)
				{
					fp.lobjSet(new object[]{"C",act,"LANDING",landing_key,"ANGLE"},od);
					ath_stair_main_spindle_defaults();
				}
			}
			else if (key=="landing_dir")
			{
				double od = landing_angle;
				landing_dir_tb.getVal(ref od);
				landing_dir_tb.setVal(od);

				if (od!=landing_angle)
				{
					fp.lobjSet(new object[]{"C",act,"LANDING",landing_key,"DIR"},od);
					ath_stair_main_spindle_defaults();
				}
			}
			else if (key=="landing-")
			{
				// The step angle is taken from a fresh calculation, so it reflects values written
				// earlier in this same handler chain.
				DataItem calc2 = cpl_stair_calc(fp);
				double step = 0.0;
				calc2.get(new object[]{"C",act,"PROP","ANG"},ref step);

				// Moves the landing back by one step angle, e.g. 1.0 with step 0.2 gives 0.8.
				double new_angle = landing_dir - 1.0 * step;
				fp.lobjSet(new object[]{"C",act,"LANDING",landing_key,"ANGLE"},new_angle);
				ath_stair_main_spindle_defaults();
			}
			else if (key=="landing+")
			{
				DataItem calc2 = cpl_stair_calc(fp);
				double step = 0.0;
				calc2.get(new object[]{"C",act,"PROP","ANG"},ref step);

				// Moves the landing forward by 1.1 step angles, e.g. 1.0 with step 0.2 gives 1.22.
				double new_angle = landing_dir+ 1.1 * step;
				fp.lobjSet(new object[]{"C",act,"LANDING",landing_key,"ANGLE"},new_angle);
				ath_stair_main_spindle_defaults();
			}

			// Every path, including unknown keys and the empty landing_lst branch, reaches this
			// close.
			DtaFilePointer.close(ref fp);
		}

		//+++++++++++++++++++++++++++++++++++++++++++++++
		private void ath_stair_main_spindle_defaults()
		{
			// Set before any control is touched, so setVal and Checked changes below are ignored
			// by the action handlers; it is cleared only at the very end.
			m_defaults_is_running = true;
			Ename id = new Ename();
			DtaFilePointer fp = new DtaFilePointer();
			if(Main.editObj(ref id, "STAIR"))
				fp = DtaFilePointer.open(DtaType.Map, DtaFilePointer.kReadWrite, id);
			object[] segms = new object[]{};
			if(fp.dir("C", ref segms))
				Array.Sort(segms);
			int act = 0;
			Main.cfgGet(new object[]{ "*STAIR*","ACT"}, ref act);
			act = (CplArray.Contains(segms, act)) ? act : 0;
			double height = 0.0;
			fp.lobjGet(new object[]{"C",act,"HEIGHT"},ref height);
			double dir = 0.0;
			fp.lobjGet(new object[]{"C",act,"ANG"},ref dir);
			string stair_type = "";
			fp.lobjGet(new object[]{"C",act,"SEGM",0,"SIDE"},ref stair_type);
			double spindle_radius = 0.0;
			fp.lobjGet(new object[]{"C",act,"SPINDLE","RADIUS"},ref spindle_radius);
			double spindle_step =0.0;
			fp.lobjGet(new object[]{"C",act,"SPINDLE","STEP"},ref spindle_step);
			string is_over = "";
			// is_over receives the spindle TYPE string ("FIX" or "OV"); any other value leaves
			// both type radios unchecked.
			fp.lobjGet(new object[]{"C",act,"SPINDLE","TYPE"},ref is_over);
			
			DataItem calc = cpl_stair_calc(fp);
			DataItem course_prop = calc.get(new object[]{"C",act,"PROP"});

			object[] landing_keys = new object[]{};
			if (fp!=null)
				fp.dir(new object[]{"C",act,"LANDING"},ref landing_keys);
			landing_keys = CplArray.Remove(landing_keys, "");
			// A course counts as having a landing when at least one non-empty key exists under
			// LANDING.
			bool is_landing = (landing_keys.Length>0);
			int landing_key = (is_landing)? (int)landing_keys[0] : 0;
			double landing_dir = 0.0;
			fp.lobjGet(new object[]{"C",act,"LANDING",landing_key,"ANGLE"},ref landing_dir);
			double landing_angle = 0.0;
			fp.lobjGet(new object[]{"C",act,"LANDING",landing_key,"DIR"},ref landing_angle);

			// Writing act back stores the fallback to course 0, so later handlers agree on the
			// same course.
			Main.cfgSet(new object[]{ "*STAIR*","ACT"}, act);

			string active_spiral_section_popup = "";
			Main.cfgGet(new object[]{ "*STAIR*","SPINDLE_POPUP"}, ref active_spiral_section_popup);
			
			ath_stair_main_clst_defaults();

			ath_stair_course_type_image("SPINDLE", stair_type);

			dir2_tb.setVal(dir);
			height3_tb.setVal(height);
			radius_tb.setVal(spindle_radius);
			spd_step_tb.setVal(spindle_step);

			string step;
			step = "";
			fp.lobjGet(new object[]{"C",act,"START","STEP"},ref step);
			// Each pair is set together so that exactly one radio is checked, with S as the
			// default when the value is empty or unknown.
			start_is_a3_radio.Checked = ("A" == step) ? true : false;
			start_is_s3_radio.Checked = ("A" == step) ? false : true;

			step = "";
			fp.lobjGet(new object[]{"C",act,"END","STEP"},ref step);
			end_is_a3_radio.Checked = ("A" == step) ? true : false;
			end_is_s3_radio.Checked = ("A" == step) ? false : true;

			is_over_radio.Checked = ("OV" == is_over) ? true : false;
			is_fix_radio.Checked = ("FIX" == is_over) ? true : false;

			// With a landing, the landing boxes and plus/minus buttons are enabled and filled, and
			// height4_lbl shows the course height times m_scale in the dialog's number format.
			// Without one, they are emptied and disabled.
			if (is_landing)
			{
				main_course_landing_chk_mp.InternalCheckBox.Checked = true;
				landing_angle_tb.setVal(landing_dir); landing_angle_tb.Enabled = true;
				landing_dir_tb.setVal(landing_angle); landing_dir_tb.Enabled = true;
				landing_plus_btn.Enabled = landing_minus_btn.Enabled = true;
				string sh = "";
				Methods.LabelFormatVal(ref sh, height*m_scale, "kFloat", 1, (lFormat)getFormat(), true);
				height4_lbl.Text = sh;
			}
			else
			{
				main_course_landing_chk_mp.InternalCheckBox.Checked = false;
				landing_angle_tb.Text = "";
				landing_angle_tb.Enabled = false;
				landing_dir_tb.Text = "";
				landing_dir_tb.Enabled = false;
				landing_plus_btn.Enabled = landing_minus_btn.Enabled = false;
				height4_lbl.Text = "";
			}


			// The segment and landing text lists and the stair image are rebuilt from the same
			// open pointer before it is closed.
			ath_stair_segm_txt_lst(fp, act);
			ath_stair_landing_txt_lst(fp, act);

			error_pb.Visible = false;
			err_msg_lbl.Text = "";
			cpl_dcl_image_stair(fp, Main.cfgGet("*STAIR*"));
			// Only the popup named in config is shown; null or any other value closes all of them.
			switch (active_spiral_section_popup)
			{
				case "PROP":
					cplFlowLayoutForPopup2.UpdateView(main_course_prop_mp);
					break;
				case "LANDING":
					cplFlowLayoutForPopup2.UpdateView(main_course_landing_chk_mp);
					break;
				default:
					cplFlowLayoutForPopup2.CloseAll();
					break;
			}
			DtaFilePointer.close(ref fp);
			m_defaults_is_running = false;
		}

		//+++++++++++++++++++++++++++++++++++++++++++++++
		private void ath_stair_main_spiral_action(string key)
		{
			// Mirrors the spindle handler for spiral courses but writes through the spiral
			// controls and the SPIRAL_POPUP config key, and repaints through the spiral defaults
			// method.
			if (m_defaults_is_running) return;
			Ename id = new Ename();
			DtaFilePointer fp = new DtaFilePointer();
			if(Main.editObj(ref id, "STAIR"))
				fp = DtaFilePointer.open(DtaType.Map, DtaFilePointer.kReadWrite, id);
			object[] segms = new object[]{};
			if(fp.dir("C", ref segms))
				Array.Sort(segms);
			int act = 0;
			Main.cfgGet(new object[]{ "*STAIR*","ACT"}, ref act);
			act = (CplArray.Contains(segms, act)) ? act : 0;
			object[] segm_keys = new object[]{};
			if(fp!= null)
				fp.dir(new object[]{"C",act,"SEGM"},ref segm_keys);
			if (segm_keys.Length>0)
				Array.Sort(segm_keys);
			// segm_key stays 0, so width reads and writes always use segment 0 of the active
			// course.
			int segm_key = 0;
			// The calculation result is read from the "*STAIR_CALC*" config here rather than
			// recomputed; only the landing step buttons below recompute it.
			DataItem calc = Main.cfgGet("*STAIR_CALC*");
			double height=0.0;
			fp.lobjGet(new object[]{"C",act,"HEIGHT"},ref height);
			double final_height=0.0;
			calc.get(new object[]{"C",act,"END","HEIGHT"},ref final_height);
			double w=0.0;
			fp.lobjGet(new object[]{"C",act,"SEGM",segm_key,"WIDTH"},ref w);
			double dir=0.0;
			fp.lobjGet(new object[]{"C",act,"ANG"},ref dir);
			double dx = 0.0;
			// RC is a single value on the course and is edited through rc2_tb.
			fp.lobjGet(new object[]{"C",act,"RC"},ref dx);
			object[] landing_keys = new object[]{};
			if (fp!=null)
				fp.dir(new object[]{"C",act,"LANDING"},ref landing_keys);
			landing_keys = CplArray.Remove(landing_keys, "");
			int landing_key = (landing_keys.Length>0)? (int)landing_keys[0] : 0;
			double landing_dir = 0.0;
			fp.lobjGet(new object[]{"C",act,"LANDING",landing_key,"ANGLE"},ref landing_dir);
			double landing_angle = 0.0;
			fp.lobjGet(new object[]{"C",act,"LANDING",landing_key,"DIR"},ref landing_angle);
			
			string active_spiral_section_popup = "";
			Main.cfgGet(new object[]{ "*STAIR*","SPIRAL_POPUP"}, ref active_spiral_section_popup);
			
			if (key=="main_course_prop")
			{
				Main.cfgSet(new object[]{ "*STAIR*","SPIRAL_POPUP"}, (active_spiral_section_popup!="PROP") ? "PROP" : null);
				ath_stair_main_spiral_defaults();
			}
			else if (key=="dir")
			{
				double odir = dir;
				dir3_tb.getVal(ref odir);
				// The same 2π cap as the spindle handler applies to the spiral course angle.
				odir = Math.Min(odir,Math.PI*2.0);
				dir3_tb.setVal(odir);
				if (odir!=dir)
				{
					fp.lobjSet(new object[]{"C",act,"ANG"},odir);
					ath_stair_main_spiral_defaults();
				}
			}
			else if (key=="width")
			{
				double odxf = w;
				width3_tb.getVal(ref odxf);
				width3_tb.setVal(odxf);
				if (odxf!=w)
				{
					// Only segment 0's WIDTH is written, even when the course has more segment
					// keys.
					fp.lobjSet(new object[]{"C",act,"SEGM",segm_key,"WIDTH"},odxf);
					ath_stair_main_spiral_defaults();
				}

			}
			else if (key=="rc")
			{
				double odxr = dx;
				rc2_tb.getVal(ref odxr);
				rc2_tb.setVal(odxr);
				if (odxr!=dx)
				{
					fp.lobjSet(new object[]{"C",act,"RC"},odxr);
					ath_stair_main_spiral_defaults();
				}
			}
			else if (key=="height_pick")
			{
				m_ret = 10;
				Close();
			}
			else if(key=="height")
			{
				double odz = height;
				height4_tb.getVal(ref odz);
				height4_tb.setVal(odz);

				if (odz!=height)
				{
					fp.lobjSet(new object[]{"C",act,"HEIGHT"},odz);
					ath_stair_main_spiral_defaults();
				}
			}
			else if(key=="start_is_s")
			{
				fp.lobjSet(new object[]{"C",act,"START","STEP"},"S");
				ath_stair_main_spiral_defaults();
			}
			else if(key=="start_is_a")
			{
				fp.lobjSet(new object[]{"C",act,"START","STEP"},"A");
				ath_stair_main_spiral_defaults();
			}
			else if(key=="end_is_s")
			{
				fp.lobjSet(new object[]{"C",act,"END","STEP"},"S");
				ath_stair_main_spiral_defaults();
			}
			else if(key=="end_is_a")
			{
				fp.lobjSet(new object[]{"C",act,"END","STEP"},"A");
				ath_stair_main_spiral_defaults();
			}
			else if (key=="main_course_landing")
			{
				Main.cfgSet(new object[]{ "*STAIR*","SPIRAL_POPUP"}, (active_spiral_section_popup!="LANDING") ? "LANDING" : null);
				ath_stair_main_spiral_defaults();
			}
			else if(key=="is_landing")
			{
				if (main_course_landing_chk_mp.InternalCheckBox.Checked)
				{
					// The landing is built by the spiral-specific initializer; a null result
					// leaves the course without a landing.
					DataItem di = cpl_stair_spiral_landing_init(fp,act);
					if (di!=null)
					{
						fp.lobjSet(new object[]{"C",act,"LANDING"},di);
						if (active_spiral_section_popup!="LANDING")
						{
							Main.cfgSet(new object[]{ "*STAIR*","SPIRAL_POPUP"}, "LANDING");
						}
					}
				}
				else
				{
						fp.lobjSet(new object[]{"C",act,"LANDING"},null);
						if (active_spiral_section_popup=="LANDING")
						{
							Main.cfgSet(new object[]{ "*STAIR*","SPIRAL_POPUP"}, null);
						}
				}
				ath_stair_main_spiral_defaults();
			}
			else if (key=="landing_lst")
			{
			}	
			else if (key=="landing_angle")
			{
				double od = landing_dir;
				landing_angle2_tb.getVal(ref od);
				landing_angle2_tb.setVal(od);

				if (od!=landing_dir)
				{
					fp.lobjSet(new object[]{"C",act,"LANDING",landing_key,"ANGLE"},od);
					ath_stair_main_spiral_defaults();
				}
			}
			else if (key=="landing_dir")
			{
				double od = landing_angle;
				landing_dir2_tb.getVal(ref od);
				landing_dir2_tb.setVal(od);

				if (od!=landing_angle)
				{
					fp.lobjSet(new object[]{"C",act,"LANDING",landing_key,"DIR"},od);
					ath_stair_main_spiral_defaults();
				}
			}
			else if (key=="landing-")
			{
				DataItem calc2 = cpl_stair_calc(fp);
				double step = 0.0;
				calc2.get(new object[]{"C",act,"PROP","ANG"},ref step);

				// The step angle comes from a fresh calculation of the open stair, e.g. a stored
				// angle of 2.0 with step 0.5 becomes 1.5.
				double new_angle = landing_dir - 1.0 * step;
				fp.lobjSet(new object[]{"C",act,"LANDING",landing_key,"ANGLE"},new_angle);
				ath_stair_main_spiral_defaults();
			}
			else if (key=="landing+")
			{
				DataItem calc2 = cpl_stair_calc(fp);
				double step = 0.0;
				calc2.get(new object[]{"C",act,"PROP","ANG"},ref step);

				// The forward move uses 1.1 steps, e.g. 2.0 with step 0.5 becomes 2.55.
				double new_angle = landing_dir+ 1.1 * step;
				fp.lobjSet(new object[]{"C",act,"LANDING",landing_key,"ANGLE"},new_angle);
				ath_stair_main_spiral_defaults();
			}

			// The pointer is closed after any repaint has run, and on keys that change nothing.
			DtaFilePointer.close(ref fp);
		}
	}
}
