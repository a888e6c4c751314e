/*
 * Handles the receptor settings of the front dialog: which of the four sides (head, sill, left,
 * right) carry a receptor, and the width, deduction, depth and overhang of the receptor type being
 * edited. The action method gets a control key, opens the edited FRONT data, reads the selected
 * receptor type from the config key "*FRONT*"/"RECEPTOR" and the stored values, then validates and
 * writes the change for that key. Nearly every branch ends by calling the defaults method, which
 * reads the same data again and fills the grid, text boxes, caption and image. The flag
 * m_defaults_is_running is set while the controls are being filled, so control events raised by
 * that filling are ignored. The fields m_curRow and m_chkState and the row-change flag carry grid
 * state between the event handlers and these methods.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;
using gbl = Cpl_Net.Main;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    // ------------------------------------------------------------
    /// <summary>
    /// Class ath_front_main_receptor
    /// </summary>
    public partial class FrontDlg : CplForm
	{
        /// <summary>
        /// Dispatches on key: is_head, is_sill, is_left and is_right switch a side's receptor on or
        /// off; types selects the current receptor row; main_equal copies the current type's values
        /// to all types; width, deduction, depth and over validate and store one edited value. Any
        /// other key only reads the data and closes the pointer.
        /// </summary>
        void ath_front_main_receptor_action(
            string key
        )
        {
			// Defaults fills the controls while this flag is set, and their change events land
			// here; returning stops those displayed values from being validated and written back.
			if (m_defaults_is_running) return;
			/* LOCALS            ------------------------------------------ */
            Ename e_front = new Ename();
            // The pointer is opened read/write only when editObj finds a FRONT object; otherwise
            // the default-constructed instance serves all later reads and writes.
            DtaFilePointer df_front = new DtaFilePointer();

			if (gbl.editObj(ref e_front, "FRONT"))
				df_front = DtaFilePointer.open(DtaType.kFront, DtaFilePointer.kReadWrite, e_front);

			DataItem di_types = new DataItem();
			// Keys of this item are receptor type keys with display names as values; their order
			// is also the grid row order, so m_curRow indexes into the key list.
			di_types = cpl_front_receptor_types();

			/* CONTROLS          ----------------------------------------- */

			object[] obj_key = new object[0];

			string str_curr = "";
			// A missing config entry falls back to the first type key, and to "" when the type
			// list is empty.
			if (!gbl.cfgGet(new object[] { "*FRONT*", "RECEPTOR" }, ref str_curr))
			{
				if (di_types != null) di_types.getKeyList(ref obj_key);
				if (obj_key.Length > 0) str_curr = (string)obj_key[0];
			}

			// Reused for all four NBR reads; a side counts as present only when the read succeeds
			// and gives exactly 1.
			int int_lobj = 0;
			
			// head
			bool chk_head = false;
			if (df_front.lobjGet(new object[] { "RECEPTOR", "HEAD", "NBR" }, ref int_lobj))
				if (int_lobj == 1) chk_head = true;
			// sill
			bool chk_sill = false;
			if (df_front.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref int_lobj))
				if (int_lobj == 1) chk_sill = true;
			// left
			bool chk_left = false;
			if (df_front.lobjGet(new object[] { "RECEPTOR", "LEFT", "NBR" }, ref int_lobj))
				if (int_lobj == 1) chk_left = true;
			// right
			bool chk_right = false;	
			if (df_front.lobjGet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, ref int_lobj))
				if (int_lobj == 1) chk_right = true;

			// MaxValue stays in place when the stored value is missing, so a newly entered value
			// always differs from it in the change checks below.
			double dbl_width = double.MaxValue;
			df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "WIDTH" }, ref dbl_width);
			double dbl_deduction = double.MaxValue;
			df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "DEDUCTION" }, ref dbl_deduction);
			double dbl_depth = double.MaxValue;
			df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "DEPTH" }, ref dbl_depth);
			double dbl_over = double.MaxValue;
			df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "OVER" }, ref dbl_over);
			
			/* PROG              ----------------------------------------- */
            if (key == "is_head")
			{
				// This block shows the head case; the sill, left and right blocks follow the same
				// order: store the clicked type as the current one, act only if the checkbox state
				// differs from the stored NBR flag, validate, apply, write NBR, then refresh.
				int_lobj = m_curRow;

				obj_key = new object[0];
				di_types.getKeyList(ref obj_key);
				string str_type = (string)obj_key[m_curRow];
				// str_curr still holds the type read before this cfgSet, so the map below is keyed
				// by that earlier type.
				gbl.cfgSet(new object[] { "*FRONT*", "RECEPTOR" }, str_type);
				if (chk_head != m_chkState)
				{
					CplMap<string, double> map_types = new CplMap<string, double>();
					// The deduction applies when the side is switched on and 0.0 when it is
					// switched off.
					map_types[str_curr] = m_chkState ? dbl_deduction : 0.0;

					VertexArray va_outl = cpl_front_calc_outl(df_front, false);
					// A tangent corner links two sides: vertices 2 to 3 are tested for the left
					// corner and vertices 1 to 2 for the right corner. An empty outline makes both
					// flags false.
					bool chk_left_1 = va_outl.len() > 0 ? gbl.gVxIsTang(va_outl.getVertex(2), va_outl.getVertex(3), va_outl.getVertex(2).p2) : false;
					bool chk_right_1 = va_outl.len() > 0 ? gbl.gVxIsTang(va_outl.getVertex(1), va_outl.getVertex(2), va_outl.getVertex(1).p2) : false;
					
					if (chk_left_1 != false) 
						map_types["LEFT"] = map_types[str_curr];

					if (chk_right_1 != false) 
						map_types["RIGHT"] = map_types[str_curr];

					// The call with true gates the change, so nothing is written if it returns
					// false. After cpl_front_chk_input accepts the new NBR value, the map is
					// adjusted and applied with false, whose result is ignored, and only then is
					// NBR stored.
					if (cpl_front_chk_receptor(df_front, map_types, true))
					{
						object[] lobj_obj = new object[] { "RECEPTOR", "HEAD", "NBR" };
						if (cpl_front_chk_input(df_front, lobj_obj, m_chkState ? 1 : 0))
						{
							// Example with deduction 5: switching on turns LEFT from 5 into 10,
							// and switching off turns it from 0.0 into -5.
							if (chk_left_1 != false) 
								map_types["LEFT"] += m_chkState ? dbl_deduction : -dbl_deduction;
							
							if (chk_right_1 != false) 
								map_types["RIGHT"] += m_chkState ? dbl_deduction : -dbl_deduction;

							cpl_front_chk_receptor(df_front, map_types, false);
														
							df_front.lobjSet(lobj_obj, (m_chkState ? 1 : 0));
						}
					}

					// Runs whenever the state differed, even when a check rejected it, so the grid
					// goes back to the stored NBR values.
					ath_front_main_receptor_defaults();
				}
            }
			else if (key == "is_sill")
			{
				int_lobj = m_curRow;

				obj_key = new object[0];
				di_types.getKeyList(ref obj_key);
				string str_type = (string)obj_key[m_curRow];
				gbl.cfgSet(new object[] { "*FRONT*", "RECEPTOR" }, str_type);
				if (chk_sill != m_chkState)
				{
					CplMap<string, double> map_types = new CplMap<string, double>();
					map_types[str_curr] = m_chkState ? dbl_deduction : 0.0;

					if (cpl_front_chk_receptor(df_front, map_types, true))
					{
						object[] lobj_obj = new object[] { "RECEPTOR", "SILL", "NBR" };
						if (cpl_front_chk_input(df_front, lobj_obj, m_chkState ? 1 : 0))
						{
							cpl_front_chk_receptor(df_front, map_types, false);

							df_front.lobjSet(lobj_obj, (m_chkState ? 1 : 0));

							// After the sill receptor is changed, a transom sill whose style is
							// "STORE" has its INSET value cleared by writing null.
							string str_store = "";
							df_front.lobjGet(new object[3] { "TRANSOM", "SILL", "STYLE" }, ref str_store);
							if ((str_store == "STORE" ? true : false) != false)
							{
								df_front.lobjSet(new object[3] { "TRANSOM", "SILL", "INSET" }, null);
							}
						}
					}

					ath_front_main_receptor_defaults();
				}
			}
			else if (key == "is_left")
			{
				int_lobj = m_curRow;

				obj_key = new object[0];
				di_types.getKeyList(ref obj_key);
				string str_type = (string)obj_key[m_curRow];
				gbl.cfgSet(new object[] { "*FRONT*", "RECEPTOR" }, str_type);
				if (chk_left != m_chkState)
				{
					CplMap<string, double> map_types = new CplMap<string, double>();
					map_types[str_curr] = m_chkState ? dbl_deduction : 0.0;

					VertexArray va_outl = cpl_front_calc_outl(df_front, false);
					// Same corner tests as in the head case; here a tangent left corner brings in
					// HEAD, and RIGHT only when the right corner is also tangent.
					bool chk_left_1 = va_outl.len() > 0 ? gbl.gVxIsTang(va_outl.getVertex(2), va_outl.getVertex(3), va_outl.getVertex(2).p2) : false;
					bool chk_right_1 = va_outl.len() > 0 ? gbl.gVxIsTang(va_outl.getVertex(1), va_outl.getVertex(2), va_outl.getVertex(1).p2) : false;

					if (chk_left_1 != false)
					{
						map_types["HEAD"] = map_types[str_curr];
						if (chk_right_1 != false) 
							map_types["RIGHT"] = map_types[str_curr];
					}

					if (cpl_front_chk_receptor(df_front, map_types, true))
					{
						object[] lobj_obj = new object[] { "RECEPTOR", "LEFT", "NBR" };
						if (cpl_front_chk_input(df_front, lobj_obj, m_chkState ? 1 : 0))
						{
							if (chk_left_1 != false) 
							{
								map_types["HEAD"] += m_chkState ? dbl_deduction : -dbl_deduction;
								if (chk_right_1 != false) 
									map_types["RIGHT"] += m_chkState ? dbl_deduction : -dbl_deduction;
							}

							cpl_front_chk_receptor(df_front, map_types, false);

							df_front.lobjSet(lobj_obj, (m_chkState ? 1 : 0));
						}
					}

					ath_front_main_receptor_defaults();
				}
			}
			else if (key == "is_right")
			{
				int_lobj = m_curRow;

				obj_key = new object[0];
				di_types.getKeyList(ref obj_key);
				string str_type = (string)obj_key[m_curRow];
				gbl.cfgSet(new object[] { "*FRONT*", "RECEPTOR" }, str_type);
				if (chk_right != m_chkState)
				{
					CplMap<string, double> map_types = new CplMap<string, double>();
					map_types[str_curr] = m_chkState ? dbl_deduction : 0.0;

					VertexArray va_outl = cpl_front_calc_outl(df_front, false);
					bool chk_left_1 = va_outl.len() > 0 ? gbl.gVxIsTang(va_outl.getVertex(2), va_outl.getVertex(3), va_outl.getVertex(2).p2) : false;
					bool chk_right_1 = va_outl.len() > 0 ? gbl.gVxIsTang(va_outl.getVertex(1), va_outl.getVertex(2), va_outl.getVertex(1).p2) : false;

					// Mirrors the left case: a tangent right corner brings in HEAD, and LEFT only
					// when the left corner is also tangent.
					if (chk_right_1 != false)
					{
						map_types["HEAD"] = map_types[str_curr];
						if (chk_left_1 != false) 
							map_types["LEFT"] = map_types[str_curr];
					}

					if (cpl_front_chk_receptor(df_front, map_types, true))
					{
						object[] lobj_obj = new object[] { "RECEPTOR", "RIGHT", "NBR" };
						if (cpl_front_chk_input(df_front, lobj_obj, m_chkState ? 1 : 0))
						{
							if (chk_right_1 != false) 
							{
								map_types["HEAD"] += m_chkState ? dbl_deduction : -dbl_deduction;
								if (chk_left_1 != false) 
									map_types["LEFT"] += m_chkState ? dbl_deduction : -dbl_deduction;
							}

							cpl_front_chk_receptor(df_front, map_types, false);

							df_front.lobjSet(lobj_obj, (m_chkState ? 1 : 0));
						}
					}

					ath_front_main_receptor_defaults();
				}
			}
            else if (key == "types")
            {
				/* SYSTEM            ------------------------------------- */
				string str_key = "";
				// -1 selects the first key; the row is used only when the key list has more
				// entries than its value, otherwise "" is stored as the current receptor.
				int int_row = -1;
				
				int_row = m_curRow;
				obj_key = new object[0];
				di_types.getKeyList(ref obj_key);
				if (obj_key.Length > int_row) 
					str_key = (int_row != -1 ? (string)obj_key[int_row] : (string)obj_key[0]);

				gbl.cfgSet(new object[] { "*FRONT*", "RECEPTOR" }, str_key);

				ath_front_main_receptor_defaults();
            }
			else if (key == "main_equal")
			{
				// The flag is stored before the checks and is reset to 0 below if either check
				// fails.
				df_front.lobjSet(new object[] { "RECEPTOR", "EQUAL" }, chk_main_equal.Checked ? 1 : 0);
				
				if (chk_main_equal.Checked)
				{
					// Holds the current deduction for each present side except the current type,
					// since these are the sides that take over the main values.
					CplMap<string, double> map_types = new CplMap<string, double>();
					// all values excepd main value
					if (chk_head) 
						map_types["HEAD"] = dbl_deduction;
					if (chk_sill) 
						map_types["SILL"] = dbl_deduction;
					if (chk_left) 
						map_types["LEFT"] = dbl_deduction;
					if (chk_right) 
						map_types["RIGHT"] = dbl_deduction;
					map_types.Remove(str_curr);

					if (!cpl_front_chk_receptor(df_front, map_types, true)
						|| !cpl_front_chk_input(df_front, new object[2] { "RECEPTOR", "EQUAL" }, 1))
					{
						 chk_main_equal.Checked = false;
						df_front.lobjSet(new object[] { "RECEPTOR", "EQUAL" }, 0);
					}

					if (chk_main_equal.Checked)
					{
						// Reached only after both checks passed; this applies the map that was
						// validated above.
						cpl_front_chk_receptor(df_front, map_types, false);

						// read main 
						double dbl_width_1 = double.MaxValue;
						df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "WIDTH" }, ref dbl_width_1);
                        double dbl_val_width = dbl_width_1;
                        // Each value starts as the stored value of the current type, is replaced
                        // by the text box content through getVal, and is written back to its box.
                        tb_width.getVal(ref dbl_val_width); 
						tb_width.setVal(dbl_val_width);

						double dbl_deduction_1 = double.MaxValue;
						df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "DEDUCTION" }, ref dbl_deduction_1);
						double dbl_val_deduction = dbl_deduction_1;
                        tb_deduction.getVal(ref dbl_val_deduction);
						tb_deduction.setVal(dbl_val_deduction);

						double dbl_depth_1 = double.MaxValue;
						df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "DEPTH" }, ref dbl_depth_1);
						double dbl_val_depth = dbl_depth_1;
                        tb_depth.getVal(ref dbl_val_depth);
						tb_depth.setVal(dbl_val_depth);

						double dbl_over_1 = double.MaxValue;
						df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "OVER" }, ref dbl_over_1);
						double dbl_val_over = dbl_over_1;
                        tb_over.getVal(ref dbl_val_over);
						tb_over.setVal(dbl_val_over);

						// set all equal to main

						obj_key = new object[0];
						// This branch runs only while the box is checked, so the whole key list is
						// used whenever the types item exists.
						if (chk_main_equal.Checked && di_types != null) di_types.getKeyList(ref obj_key);
						else obj_key = new object[1] { str_curr };

						// A value is overwritten only where the type already has one and it
						// differs; types without a stored value are skipped, not created.
						foreach (string str_loop in obj_key)
						{
							double dbl_loop_1 = 0.0;
							if (df_front.lobjGet(new object[] { "RECEPTOR", str_loop, "WIDTH" }, ref dbl_loop_1) &&
								(dbl_loop_1 != dbl_val_width))
								df_front.lobjSet(new object[] { "RECEPTOR", str_loop, "WIDTH" }, dbl_val_width);
							dbl_loop_1 = 0.0;
							if (df_front.lobjGet(new object[] { "RECEPTOR", str_loop, "DEDUCTION" }, ref dbl_loop_1) &&
								(dbl_loop_1 != dbl_val_deduction))
								df_front.lobjSet(new object[] { "RECEPTOR", str_loop, "DEDUCTION" }, dbl_val_deduction);
							dbl_loop_1 = 0.0;
							if (df_front.lobjGet(new object[] { "RECEPTOR", str_loop, "DEPTH" }, ref dbl_loop_1) &&
								(dbl_loop_1 != dbl_val_depth))
								df_front.lobjSet(new object[] { "RECEPTOR", str_loop, "DEPTH" }, dbl_val_depth);
							dbl_loop_1 = 0.0;
							if (df_front.lobjGet(new object[] { "RECEPTOR", str_loop, "OVER" }, ref dbl_loop_1) &&
								(dbl_loop_1 != dbl_val_over))
								df_front.lobjSet(new object[] { "RECEPTOR", str_loop, "OVER" }, dbl_val_over);
						}
					}
				}

				ath_front_main_receptor_defaults();
			}
			else if (key == "width")
			{
				// The entered width goes back to the stored one if the four-value check or the
				// input check rejects it, and the box always shows the accepted value.
				double dbl_width_1 = dbl_width;
				tb_width.getVal(ref dbl_width_1);

				// check receptors
				if (!cpl_front_chk_rec(dbl_width_1, dbl_deduction, dbl_depth, dbl_over) ||
					!cpl_front_chk_input(df_front, new object[3] { "RECEPTOR", str_curr, "WIDTH" }, dbl_width_1)) dbl_width_1 = dbl_width;
				tb_width.setVal(dbl_width_1);

				// equal
				if (dbl_width_1 != dbl_width)
				{
					obj_key = new object[0];
					if (chk_main_equal.Checked && di_types != null) di_types.getKeyList(ref obj_key);
					else obj_key = new object[1] { str_curr };

					foreach (string str_loop in obj_key)
					{
						df_front.lobjSet(new object[] { "RECEPTOR", str_loop, "WIDTH" }, dbl_width_1);
					}

					ath_front_main_receptor_defaults();
				}

			}
			else if (key == "deduction")
			{
				double dbl_deduction_1 = dbl_deduction;
				tb_deduction.getVal(ref dbl_deduction_1);

				// calculate
				VertexArray va_outl = cpl_front_calc_outl(df_front, false);
				// Tangent corners decide which neighbouring sides share the new deduction in the
				// branches below.
				bool chk_left_1 = va_outl.len() > 0 ? gbl.gVxIsTang(va_outl.getVertex(2), va_outl.getVertex(3), va_outl.getVertex(2).p2) : false;
				bool chk_right_1 = va_outl.len() > 0 ? gbl.gVxIsTang(va_outl.getVertex(1), va_outl.getVertex(2), va_outl.getVertex(1).p2) : false;

				CplMap<string, double> map_types = new CplMap<string, double>();

				if (!cpl_front_chk_rec(dbl_width, dbl_deduction_1, dbl_depth, dbl_over))
                    dbl_deduction_1 = dbl_deduction;
				else  // set all equal to main
				{
					if (chk_main_equal.Checked)
					{
						// With equal on, all four sides take the new value before absent sides are
						// removed below.
						map_types["HEAD"] = map_types["SILL"] = map_types["LEFT"] = map_types["RIGHT"] = dbl_deduction_1;
					}
					else
					{
						// Both corners tangent and the current type is not SILL: head and both
						// side receptors take the new value together.
						if (chk_left_1 && chk_right_1 != false && str_curr != "SILL")
						{
							map_types["HEAD"] = map_types["LEFT"] = map_types["RIGHT"] = dbl_deduction_1;
						}
						else if (chk_left_1 && (str_curr == "HEAD"|| str_curr == "LEFT")) 
						{
							map_types["HEAD"] = map_types["LEFT"] = dbl_deduction_1;
						}
						else if (chk_right_1 && (str_curr == "HEAD"|| str_curr == "RIGHT")) 
						{
							map_types["HEAD"] = map_types["RIGHT"] = dbl_deduction_1;
						}
						else map_types[str_curr] = dbl_deduction_1;
					}

					// Drops entries for sides with no receptor, so only present receptors are
					// checked and applied.
					if (!chk_head) map_types.Remove("HEAD");
					if (!chk_sill) map_types.Remove("SILL");
					if (!chk_left) map_types.Remove("LEFT");
					if (!chk_right) map_types.Remove("RIGHT");

					if (!cpl_front_chk_receptor(df_front, map_types, true)) 
						dbl_deduction_1 = dbl_deduction;
					else 
					{
						// check dbl_deduction
						object[] lobj_obj = new object[] { "RECEPTOR", str_curr, "DEDUCTION" };

                        bool chk_lwp = false;
						bool chk_rwp = false;
						// The extra ref flags filled by this overload are not read afterwards;
						// only its result decides whether the value is reverted.
						if (!cpl_front_chk_input(df_front, lobj_obj, dbl_deduction_1, ref chk_lwp, ref chk_rwp)) 
							dbl_deduction_1 = dbl_deduction;
					}
				}
				// The box shows the accepted deduction, or the old one after any rejection.
				tb_deduction.setVal(dbl_deduction_1);
				
				// equal
				if (dbl_deduction_1 != dbl_deduction)
				{
					// Adds the change, signed by m_chkState from the last checkbox event, to the
					// linked sides other than the current one. Example: old 5, new 8 and
					// m_chkState true gives +3, so a linked entry already set to 8 becomes 11.
					if (str_curr != "SILL" && !chk_main_equal.Checked)
					{
						if (chk_left_1 && chk_right_1 != false && chk_left != false)
						{
							if (str_curr != "LEFT") 
								map_types["LEFT"] += m_chkState ? dbl_deduction_1 - dbl_deduction : -(dbl_deduction_1 - dbl_deduction);
							if (str_curr != "HEAD") 
								map_types["HEAD"] += m_chkState ? dbl_deduction_1 - dbl_deduction : -(dbl_deduction_1 - dbl_deduction);
							if (str_curr != "RIGHT") 
								map_types["RIGHT"] += m_chkState ? dbl_deduction_1 - dbl_deduction : -(dbl_deduction_1 - dbl_deduction);
						}
						else
						{
							if (chk_left_1 && chk_left != false && str_curr != "RIGHT")
							{
								// A current LEFT pushes the change to HEAD; a current HEAD pushes
								// it to LEFT.
								map_types[(str_curr == "LEFT" ? "HEAD" : "LEFT")] += (m_chkState ? dbl_deduction_1 - dbl_deduction : -(dbl_deduction_1 - dbl_deduction));
							}
							else if (chk_right_1 && chk_right != false && str_curr != "LEFT")
							{
								map_types[(str_curr == "RIGHT" ? "HEAD" : "RIGHT")] += (m_chkState ? dbl_deduction_1 - dbl_deduction : -(dbl_deduction_1 - dbl_deduction));
							}
						}
					}
					// Applied only when the deduction changed; the stored DEDUCTION is then
					// written for the current type, or for all types when equal is checked.
					cpl_front_chk_receptor(df_front, map_types, false);

					obj_key = new object[0];
					if (chk_main_equal.Checked && di_types != null) di_types.getKeyList(ref obj_key);
					else obj_key = new object[1] { str_curr };

					foreach (string str_loop in obj_key)
					{
						df_front.lobjSet(new object[] { "RECEPTOR", str_loop, "DEDUCTION" }, dbl_deduction_1);
					}

					ath_front_main_receptor_defaults();
				}
			}
			else if (key == "depth")
			{
				// Same validate, revert, display and store pattern as width, for the depth value.
				double dbl_depth_1 = dbl_depth;
				tb_depth.getVal(ref dbl_depth_1);

				// check depth
				if (!cpl_front_chk_rec(dbl_width, dbl_deduction, dbl_depth_1, dbl_over) || 
					!cpl_front_chk_input(df_front, new object[3] { "RECEPTOR", str_curr, "DEPTH" }, dbl_depth_1)) dbl_depth_1 = dbl_depth;
				tb_depth.setVal(dbl_depth_1);

				// equal
				if (dbl_depth_1 != dbl_depth)
				{
					obj_key = new object[0];
					if (chk_main_equal.Checked && di_types != null) di_types.getKeyList(ref obj_key);
					else obj_key = new object[1] { str_curr };

					foreach (string str_loop in obj_key)
					{
						df_front.lobjSet(new object[] { "RECEPTOR", str_loop, "DEPTH" }, dbl_depth_1);
					}

					ath_front_main_receptor_defaults();
				}
			}
			else if (key == "over")
			{
				// Same pattern again for the overhang value.
				double dbl_over_1 = dbl_over;
				tb_over.getVal(ref dbl_over_1);

				// check over
				if (!cpl_front_chk_rec(dbl_width, dbl_deduction, dbl_depth, dbl_over_1) ||
					!cpl_front_chk_input(df_front, new object[3] { "RECEPTOR", str_curr, "OVER" }, dbl_over_1)) dbl_over_1 = dbl_over;

				tb_over.setVal(dbl_over_1);

				// equal
				if (dbl_over_1 != dbl_over)
				{
					obj_key = new object[0];
					if (chk_main_equal.Checked && di_types != null) di_types.getKeyList(ref obj_key);
					else obj_key = new object[1] { str_curr };

					foreach (string str_loop in obj_key)
					{
						df_front.lobjSet(new object[] { "RECEPTOR", str_loop, "OVER" }, dbl_over_1);
					}

					ath_front_main_receptor_defaults();
				}
			}

 			// The only early return comes before the pointer is opened, so every path that opens
 			// it reaches this close.
 			DtaFilePointer.close(ref df_front);
		}

        /// <summary>
        /// Rebuilds the receptor controls from stored data and never writes to the front data. It
        /// also writes the current type back to the config, so later calls find a stored value
        /// instead of the first-key fallback.
        /// </summary>
        void ath_front_main_receptor_defaults()
        {
			// Set first so that control events raised while filling return at once from the action
			// handler.
			m_defaults_is_running = true;

			Ename e_front = new Ename();
			DtaFilePointer df_front = new DtaFilePointer();

			if (gbl.editObj(ref e_front, "FRONT")) 
				df_front = DtaFilePointer.open(DtaType.kFront, DtaFilePointer.kReadWrite, e_front);

			DataItem di_types = cpl_front_receptor_types();

			// An empty item keeps the get and getKeyList calls below working when no type list
			// exists.
			if (di_types == null) di_types = new DataItem();

			object[] obj_key = new object[0];

			string str_curr = "";
			if (!gbl.cfgGet(new object[] { "*FRONT*", "RECEPTOR" }, ref str_curr))
			{
				if (di_types != null) di_types.getKeyList(ref obj_key);
				if (obj_key.Length > 0) str_curr = (string)obj_key[0];
			}

			int int_lobj = 0;
			
			// head
			bool chk_head = false;
			if (df_front.lobjGet(new object[] { "RECEPTOR", "HEAD", "NBR" }, ref int_lobj))
				if (int_lobj == 1) chk_head = true;
			// sill
			bool chk_sill = false;
			if (df_front.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref int_lobj))
				if (int_lobj == 1) chk_sill = true;
			// left
			bool chk_left = false;
			if (df_front.lobjGet(new object[] { "RECEPTOR", "LEFT", "NBR" }, ref int_lobj))
				if (int_lobj == 1) chk_left = true;
			// right
			bool chk_right = false;	
			if (df_front.lobjGet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, ref int_lobj))
				if (int_lobj == 1) chk_right = true;

			bool chk_any_rec = false;
			if (chk_head || chk_sill || chk_left || chk_right) chk_any_rec = true;

			// Unlike the action handler, missing values default to 0.0 here, so the text boxes
			// show 0 for them.
			double dbl_width = 0.0;
			df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "WIDTH" }, ref dbl_width);
			double dbl_deduction = 0.0;
			df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "DEDUCTION" }, ref dbl_deduction);
			double dbl_depth = 0.0;
			df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "DEPTH" }, ref dbl_depth);
			double dbl_over = 0.0;
			df_front.lobjGet(new object[] { "RECEPTOR", str_curr, "OVER" }, ref dbl_over);

			gbl.cfgSet(new object[] { "*FRONT*", "RECEPTOR" }, str_curr);
			
			bool chk_equal = false;
			df_front.lobjGet(new object[2] {"RECEPTOR", "EQUAL" }, ref chk_equal);
			// Without equal, the group caption names the current receptor type; with equal, the
			// values apply to all types and the plain caption is used.
			if (!chk_equal) {
				string str_value = "";
				if (str_curr == "HEAD") di_types.get("HEAD", ref str_value);
				else if (str_curr == "SILL") di_types.get("SILL", ref str_value);
				else if (str_curr == "LEFT") di_types.get("LEFT", ref str_value);
				else if (str_curr == "RIGHT") di_types.get("RIGHT", ref str_value);

				gb_prop2.Text = gbl.getMsg("ATH_FRONT_178", "Eigenschaten") + " " + str_value;
			}
			else gb_prop2.Text = gbl.getMsg("ATH_FRONT_178", "Eigenschaten");

            // fill checkbox
            int row_idx = -1;
			obj_key = new object[0];
			di_types.getKeyList(ref obj_key);
			// Rows 0 to 3 get the head, sill, left and right checkbox states by position, not by
			// key. Keys that are not strings are skipped, and indexes from 4 on only affect which
			// row is selected.
			for (int idx = 0; idx < obj_key.Length; idx++)
			{
				if (obj_key[idx].GetType() == typeof(string))
				{
					string str_value = "";
					di_types.get(obj_key[idx], ref str_value);
					if (idx == 0)
						dgv_types.UpdateLine(idx, new object[2] { str_value, chk_head });
					else if (idx == 1)
						dgv_types.UpdateLine(idx, new object[2] { str_value, chk_sill });
					else if (idx == 2)
						dgv_types.UpdateLine(idx, new object[2] { str_value, chk_left });
					else if (idx == 3)
						dgv_types.UpdateLine(idx, new object[2] { str_value, chk_right });
					// Records the row of the current receptor so it can be selected after filling.
					if (str_curr == obj_key[idx].ToString()) row_idx = idx;
				}
			}
			// When rowChanged is set, the current cell is left where it is and only the row
			// selection is updated.
			if (!rowChanged && row_idx != -1) dgv_types.CurrentCell = dgv_types.Rows[row_idx].Cells[1];
			if (row_idx != -1) dgv_types.Rows[row_idx].Selected = true;
			dgv_types.Focus();
			// value
			athModalPopup_Check8.InternalCheckBox.Checked = chk_any_rec ? true : false;

			tb_width.setVal(dbl_width);
			tb_deduction.setVal(dbl_deduction);
			tb_depth.setVal(dbl_depth);
			tb_over.setVal(dbl_over);

			// Redraws the preview from the front data and the "*FRONT*" config section.
			cpl_dcl_image_front1(df_front, gbl.cfgGet("*FRONT*"));

			DtaFilePointer.close(ref df_front);
			// Cleared last, after every control has been filled, so that control events from then
			// on are handled again.
			m_defaults_is_running = false;
       }
    }
}
