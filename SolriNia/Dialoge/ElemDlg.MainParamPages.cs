/*
 * Fills and reacts to the elevation element dialog's main page and parameter page, all driven by
 * the "*ELEM*" configuration item. ath_elem_main_defaults turns the stored STACK path into a field
 * number through the element tree. It then sets the lists, combos, radio buttons and enable
 * states, shows the elemCalc result message and redraws the preview. ath_elem_param_defaults0
 * fills the cogenial list box and rewrites the stored CONGENIAL selection. ath_elem_param_action
 * writes edited widths back through cpl_elem_field_set and handles cogenial selection and "take".
 * While m_defaults_is_running is set by either defaults method, ath_elem_param_action returns at
 * once, so filling controls never writes values back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;

using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
	//---=== TEIL 3 : ELEVATION MAIN ===---
	public partial class ElemDlg : CplForm
	{
		//========== ath_elem_main_defaults ==========
		private void ath_elem_main_defaults()
		{
			// Set for the whole fill and cleared at the very end, so any ath_elem_param_action
			// call triggered by the control changes below is ignored.
			m_defaults_is_running = true;
			object[] tmp;
			DataKey val = new DataKey();

			cpl_elem_field_purge();

			string lng = "ELEVATION";

			DataItem dta = Main.cfgGet("*ELEM*");
			// A missing configuration falls back to an empty item, so every later get leaves its
			// local default in place.
			if (dta == null) dta = new DataItem();
			string[] frm_lst = new string[0];
			dta.get("FRM_LST", ref frm_lst);
			string[] fld_lst = new string[0];
			dta.get("FLD_LST", ref fld_lst);
			string prt_frame = "";
			dta.get("PART_FRAME", ref prt_frame);
			string prt_sash = "";
			dta.get("PART_SASH", ref prt_sash);
			string prt_symbol = "";
			dta.get("PART_SYMBOL", ref prt_symbol);
			int? view = null;
			dta.get("VIEW", ref view);

			val = new DataKey();
			val.set("TREE");
			DataItem tree = null;
			if (dta != null) tree = dta.get(val);

			string[] stack = new string[0];
			dta.get("STACK", ref stack);
			// mapTreeObj pairs tree paths with field numbers; if STACK is not among its keys,
			// number stays "" and the element counts as unassigned.
			CplMap_Unsorted<string[], string> mapTreeObj = cpl_elem_tree_obj(tree, new string[0], new CplMap_Unsorted<string[], string>());
			string number = "";
			int index = mapTreeObj.IndexOfKey(stack);
			if (index != -1)
			{
				number = mapTreeObj.Values[index];
			}
			DataItem data0 = cpl_elem_field_data(number);
			string cut_mode = "";
			string obj = "";
			// Three cases pick the field choices. With no number, a leading "" entry stands for
			// "not assigned". When number equals cpl.lst_key(stack, "\\"), FRAME types list
			// frm_lst, others get a leading blank. Otherwise the blank is added only for stacks
			// deeper than one level with more than one choice. In both numbered cases, an obj
			// missing from the list shrinks it to just obj.
			if (number.Length == 0)
			{
				obj = "";
				fld_lst = CplArray.InsertAt<string>(fld_lst, 0, "");
			}
			else if (number == cpl.lst_key(stack, "\\"))
			{
				dta.get(new object[] { "FIELD", number, "OBJ" }, ref obj);
				string type = "";
				Main.cfgGet(new object[] { "*ATH_ELEM*", lng, obj, "", "TYPE" }, ref type);
				fld_lst = (type == "FRAME") ? frm_lst : fld_lst;
				if (type != "FRAME") fld_lst = CplArray.InsertAt<string>(fld_lst, 0, "");
				if (CplArray.IndexOf<string>(fld_lst, obj) == -1) fld_lst = new string[] { obj };
				if (data0 != null) data0.get(new object[] { "CUT", "CUT" }, ref cut_mode);
			}
			else
			{
				dta.get(new object[] { "FIELD", number, "OBJ" }, ref obj);

				string type = "";
				Main.cfgGet(new object[] { "*ATH_ELEM*", lng, obj, "", "TYPE" }, ref type);
				fld_lst = (type == "FRAME") ? frm_lst : fld_lst;

				if (CplArray.IndexOf<string>(fld_lst, obj) == -1) fld_lst = new string[] { obj };
				// Example: stack {"1","2"}, fld_lst {"A","B"}, obj "A", type not FRAME gives {"",
				// "A", "B"}; with stack {"1"} it stays {"A", "B"}.
				if (stack.Length > 1 && fld_lst.Length > 1) fld_lst = CplArray.InsertAt<string>(fld_lst, 0, "");
				if (data0 != null) data0.get(new object[] { "CUT", "CUT" }, ref cut_mode);
			}

			DataItem axis_lst = null;
			axis_lst = Main.cfgGet(new object[] { "*ATH_ELEM*", lng, obj, "AXIS" });
			object[] axis_keys = new object[0];
			if (axis_lst != null) axis_lst.getKeyList(ref axis_keys);

			// Axis keys come from the object type's AXIS entry first; only when that yields none
			// is the field's own AXIS under "*ELEM*" used. tab_axis is enabled only if either gave
			// keys.
			if (axis_keys.Length == 0)
			{
				axis_lst = null;
				axis_lst = Main.cfgGet(new object[] { "*ELEM*", "FIELD", number, "AXIS" });
				axis_keys = new object[0];
				if (axis_lst != null) axis_lst.getKeyList(ref axis_keys);
			}

			int param_edit = 1;
			// Only an explicit PARM_EDIT of 0 forbids editing; a missing entry or any other value
			// allows it.
			bool allow_param_edit = !Main.cfgGet(new object[] { "*ATH_ELEM*", lng, obj, "", "PARM_EDIT" }, ref param_edit) || param_edit != 0 ? true : false;

			bool is_frame = false;
			bool has_symbol = false;
			bool is_symbol = false;
			string symbol = "";
			if (data0 != null)
			{
				int tmpInt = 1;
				// Same rule for IS_FRAME and IS_SYMBOL: missing or non-zero means true. is_frame
				// is then forced false without edit rights, is_symbol without a symbol other than
				// "NIL".
				is_frame = !data0.get("IS_FRAME", ref tmpInt) || tmpInt != 0 ? true : false;
				is_frame = !allow_param_edit ? false : is_frame;
				if (data0.get("SYMBOL", ref symbol) && symbol != "NIL") has_symbol = true;
				tmpInt = 1;
				is_symbol = !data0.get("IS_SYMBOL", ref tmpInt) || tmpInt != 0 ? true : false;
				is_symbol = !has_symbol ? false : is_symbol;
			}

			lb_obj.Items.Clear();
			string[] tree_txt = cpl_elem_tree_txt(dta, mapTreeObj);
			foreach (string x in tree_txt)
			{
				lb_obj.Items.Add(x);
			}


			int? stack_index = CplArray.IndexOf<string>(mapTreeObj.Keys, stack);
			// The selected row is the stack's position among mapTreeObj keys.
			if (lb_obj.Items.Count > 0 && stack_index != null && stack_index != -1 && stack_index <= lb_obj.Items.Count) lb_obj.SelectedIndex = (int)stack_index;

			cb_field.Items.Clear();
			foreach (string x in fld_lst)
			{
				string label = "";
				// The blank entry gets message ATH_DRAW_014; other entries show their configured
				// LABEL, translated by getMsg with the label itself as fallback.
				if (x == "") label = Main.getMsg("ATH_DRAW_014", "nicht zugeordnet");
				else Main.cfgGet(new object[] { "*ATH_ELEM*", lng, x, "", "LABEL" }, ref label);
				cb_field.Items.Add(Main.getMsg(label, label));
			}
			int? fld_index = CplArray.IndexOf<string>(fld_lst, obj);
			if (cb_field.Items.Count > 0 && fld_index != null && fld_index != -1 && fld_index <= cb_field.Items.Count) cb_field.SelectedIndex = (int)fld_index;

			// Only VIEW 0 selects the weather side; any other value or a missing VIEW selects the
			// room side.
			if (dta.get("VIEW", ref view) && view == 0)
			{
				radio_weather.Checked = true;
				radio_room.Checked = false;
			}
			else
			{
				radio_weather.Checked = false;
				radio_room.Checked = true;
			}

			DataItem variants = cpl_elem_variants(obj);
			string variant = "";
			if (data0 != null) data0.get("VARIANT", ref variant);
			tmp = new object[0];
			if (variants != null) variants.getKeyList(ref tmp);
			tmp = CplArray.Remove<object>(tmp, "");
			// The stored variant is kept only if it is one of the non-empty variant keys;
			// otherwise the first key is used, or "" when there are none, which disables
			// cb_variant.
			if (CplArray.IndexOf<object>(tmp, variant) == -1 && tmp.Length > 0) variant = (string)tmp[0];
			else if (CplArray.IndexOf<object>(tmp, variant) == -1 && tmp.Length == 0) variant = "";

			cb_variant.Items.Clear();
			foreach (object x in tmp)
			{
				string label = "";
				variants.get(new object[] { (string)x, "LABEL" }, ref label);
				cb_variant.Items.Add(Main.getMsg(label, label));
			}

			if (variant.Length > 0)
			{
				cb_variant.Enabled = true;
				int? variant_index = CplArray.IndexOf<object>(tmp, variant);
				if (cb_variant.Items.Count > 0 && variant_index != null && variant_index != -1 && variant_index <= cb_variant.Items.Count) cb_variant.SelectedIndex = (int)variant_index;
			}
			else
			{
				cb_variant.Enabled = false;
			}

			chk_is_frame.Checked = is_frame;
			chk_is_frame.Enabled = allow_param_edit && number != "" ? true : false;
			chk_is_symbol.Checked = is_symbol;
			chk_is_symbol.Enabled = has_symbol;

			// The parameter tab and the cut controls need both edit rights and an assigned field
			// number.
			if (allow_param_edit && number != "")
			{
				tab_param.Enabled = true;
				Control[] c_lst = new Control[] { radio_fld_g, radio_fld_v, radio_fld_h, btn_fld_cut };
				foreach (Control ctrl in c_lst)
				{
					ctrl.Enabled = true;
				}
			}
			else
			{
				tab_param.Enabled = false;
				Control[] c_lst = new Control[] { radio_fld_g, radio_fld_v, radio_fld_h, btn_fld_cut };
				foreach (Control ctrl in c_lst)
				{
					ctrl.Enabled = false;
				}
			}


			// The field combo is only usable when there is more than one choice.
			cb_field.Enabled = fld_lst.Length > 1 ? true : false;
			radio_fld_var.Enabled = false;



			axis_lst = null;
			val = new DataKey();
			val.set("CUT");
			if (data0 != null) axis_lst = data0.get(val);
			// Without a number the cut radios are left as they are. Unequal cuts select the
			// "variable" radio, else cut_mode G, H or V selects its radio. Any other cut_mode also
			// leaves them unchanged.
			if (number == "")
			{
				//nothing to do
			}
			else if (!cpl_elem_cut_equal(axis_lst))
			{
				radio_fld_g.Checked = false;
				radio_fld_h.Checked = false;
				radio_fld_v.Checked = false;
				radio_fld_var.Checked = true;
			}
			else if (cut_mode == "G")
			{
				radio_fld_g.Checked = true;
				radio_fld_h.Checked = false;
				radio_fld_v.Checked = false;
				radio_fld_var.Checked = false;
			}
			else if (cut_mode == "H")
			{
				radio_fld_g.Checked = false;
				radio_fld_h.Checked = true;
				radio_fld_v.Checked = false;
				radio_fld_var.Checked = false;
			}
			else if (cut_mode == "V")
			{
				radio_fld_g.Checked = false;
				radio_fld_h.Checked = false;
				radio_fld_v.Checked = true;
				radio_fld_var.Checked = false;
			}


			DataItem res = new DataItem();
			Vertex3ArrayEx axis = new Vertex3ArrayEx();

			// elemCalc recomputes the whole element; an ERROR of "FRAME" or "FIELD" reports a
			// corrected profile width, any other value clears the message. symbol is reused only
			// as a string holder here.
			Main.elemCalc(dta, ref res, ref axis);
			symbol = "";
			res.get("ERROR", ref symbol);


			if (symbol == "FRAME")
			{
				lbl_msg.Text = Main.getMsg("ATH_DRAW_015", "Profilbreite Rahmen korrigiert");
			}
			else if (symbol == "FIELD")
			{
				lbl_msg.Text = Main.getMsg("ATH_DRAW_016", "Profilbreite Fl\u00fcgel korrigiert");
			}
			else
			{
				lbl_msg.Text = "";
			}

			tab_axis.Enabled = axis_keys.Length > 0 ? true : false;

			int? marked_elem = null;
			Main.cfgGet(new object[] { "*ELEM*", "MARK" }, ref marked_elem);
			// A MARK entry checks chk_mark and marks the stack as active in the preview; in both
			// branches an unassigned stack is also passed as FIELD.
			if (marked_elem != null)
			{
				chk_mark.Checked = true;
				DataItem activ = new DataItem();
				activ.set("ACT", stack);
				if (number == "") activ.set("FIELD", stack);
				cpl_dcl_image_elem(Main.cfgGet("*ELEM*"), activ);
			}
			else
			{
				chk_mark.Checked = false;
				DataItem activ = new DataItem();
				if (number == "") activ.set("FIELD", stack);
				cpl_dcl_image_elem(Main.cfgGet("*ELEM*"), activ);
			}

			m_defaults_is_running = false;
		}

		//========== ath_elem_param_defaults0 ==========
		private void ath_elem_param_defaults0()
		{
			m_defaults_is_running = true;

			string lng = "ELEVATION";
			DataItem dta = Main.cfgGet("*ELEM*");
			if (dta == null) dta = new DataItem();

			int? view = null;
			dta.get("VIEW", ref view);
			DataKey val = new DataKey();
			val.set("TREE");
			DataItem tree = null;
			if (dta != null) tree = dta.get(val);
			if (tree == null) tree = new DataItem();
			string[] stack = new string[0];
			dta.get("STACK", ref stack);
			string number = "";
			// The number is the tree value at the stack path with "" appended; an empty or missing
			// stack leaves it "".
			if (stack != null && stack.Length > 0) tree.get(CplArray.Append<string>(stack, ""), ref number);

			string obj = "";
			dta.get(new object[] { "FIELD", number, "OBJ" }, ref obj);
			string[] cogenial_lst = ath_elem_cogenial_lst(obj);

			string label = "";
			Main.cfgGet(new object[] { "*ATH_ELEM*", lng, obj, "", "LABEL" }, ref label);

			// The new list starts as {obj} and each stored tag still in cogenial_lst is inserted
			// at the front, so stale tags drop out and order reverses: stored {"X","Y"} gives
			// {"X",obj}, then {"Y","X",obj}.
			string[] new_cogenial_lst = new string[] { obj };

			string[] cogenial = new string[0];
			Main.cfgGet(new object[] { "*ELEM*", "CONGENIAL" }, ref cogenial);

			foreach (string tag in cogenial)
			{
				if (CplArray.Contains<string>(cogenial_lst, tag)) new_cogenial_lst = CplArray.InsertAt<string>(new_cogenial_lst, 0, tag);
			}
			Main.cfgSet(new object[] { "*ELEM*", "CONGENIAL" }, new_cogenial_lst);

			// The window title becomes the translated "Parameter" followed by the element's label.
			string text = Main.getMsg("ATH_DCL_DRAW_022", "Parameter") + " " + Main.getMsg(label, label);

			setFormText("", text);

			lb_cogenial.Items.Clear();
			// Row 0 is obj and row i is cogenial_lst[i-1]; the "cogenial" action below maps
			// selected rows back through this same order.
			string[] lst = CplArray.InsertAt<string>(cogenial_lst, 0, obj);


			foreach (string tag in lst)
			{
				label = "";
				Main.cfgGet(new object[] { "*ATH_ELEM*", lng, tag, "", "LABEL" }, ref label);
				lb_cogenial.Items.Add(Main.getMsg(label, label));
			}

			m_defaults_is_running = false;
		}

		//========== ath_elem_param_action ==========
		private void ath_elem_param_action(string key)
		{
			// Ignores calls made while a defaults method is filling controls.
			if (m_defaults_is_running) return;

			// keys and tb_lst are parallel: the position of a key picks its text box.
			string[] keys = new string[] { "b0", "b1", "b2", "b3", "b4", "vt", "depth", "fb0", "fb1", "fb2", "fb3", "fb4" };
			cplTextBox[] tb_lst = new cplTextBox[] { tb_b0, tb_b1, tb_b2, tb_b3, tb_b4, tb_vt, tb_depth, tb_fb0, tb_fb1, tb_fb2, tb_fb3, tb_fb4 };


			string lng = "ELEVATION";

			DataItem dta = Main.cfgGet("*ELEM*");
			if (dta == null) dta = new DataItem();

			int? view = null;
			dta.get("VIEW", ref view);
			DataKey val = new DataKey();
			val.set("TREE");
			DataItem tree = null;
			if (dta != null) tree = dta.get(val);
			if (tree == null) tree = new DataItem();
			string[] stack = new string[0];

			dta.get("STACK", ref stack);

			string number = "";
			if (stack != null && stack.Length > 0) tree.get(CplArray.Append<string>(stack, ""), ref number);

			string obj = "";
			dta.get(new object[] { "FIELD", number, "OBJ" }, ref obj);
			string[] cogenial_lst = ath_elem_cogenial_lst(obj);
			bool compound = false;
			int? comp = null;
			Main.cfgGet(new object[] { "*ATH_ELEM*", lng, obj, "", "COMPOUND" }, ref comp);
			compound = comp == 1 ? true : false;
			DataItem data0 = cpl_elem_field_data(number);
			bool tmp_is_b = cpl_elem_fb_equal("B", data0);
			bool tmp_is_fb = cpl_elem_fb_equal("FB", data0);
			DataItem key_tags = new DataItem();
			// key_tags turns text box keys into field tags. VIEW 1 maps them directly, any other
			// view swaps the 2 and 4 tags for both B and FB.
			if (view == 1)
			{
				key_tags.set("b0", "B0");
				key_tags.set("b1", "B1");
				key_tags.set("b2", "B2");
				key_tags.set("b3", "B3");
				key_tags.set("b4", "B4");
				key_tags.set("depth", "DEPTH");
				key_tags.set("vt", "VT");
				key_tags.set("fb0", "FB0");
				key_tags.set("fb1", "FB1");
				key_tags.set("fb2", "FB2");
				key_tags.set("fb3", "FB3");
				key_tags.set("fb4", "FB4");
			}
			else
			{
				key_tags.set("b0", "B0");
				key_tags.set("b1", "B1");
				key_tags.set("b2", "B4");
				key_tags.set("b3", "B3");
				key_tags.set("b4", "B2");
				key_tags.set("depth", "DEPTH");
				key_tags.set("vt", "VT");
				key_tags.set("fb0", "FB0");
				key_tags.set("fb1", "FB1");
				key_tags.set("fb2", "FB4");
				key_tags.set("fb3", "FB3");
				key_tags.set("fb4", "FB2");
			}

			// B0 starts from the stored value, takes the text box value and is written back to the
			// box and the field. If it changed and all B values were equal before, B1 to B4
			// follow. Example: all 60, entry 70 makes all 70; if they differed, only B0 becomes
			// 70. Either change refreshes the page.
			if (key == "b0")
			{
				double old_b0 = 0.0;
				data0.get("B0", ref old_b0);

				double val2 = old_b0;
				tb_b0.getVal(ref val2);
				tb_b0.setVal(val2);

				cpl_elem_field_set(stack, new string[] { "B0" }, val2);

				if (old_b0 != val2 && tmp_is_b)
				{
					string[] keys2 = new string[] { "B1", "B2", "B3", "B4" };
					foreach (string tag in keys2)
					{
						cpl_elem_field_set(stack, new string[] { tag }, val2);
					}
					ath_elem_param_defaults();
				}
				else if (old_b0 != val2)
				{
					ath_elem_param_defaults();
				}
				return;
			}

			// Checking b_var only enables the B1 to B4 boxes; unchecking overwrites B1 to B4 with
			// the stored B0 and refreshes.
			if (key == "b_var")
			{
				if (chk_b_var.Checked)
				{
					Control[] ctrl_lst = new Control[] { tb_b1, tb_b2, tb_b3, tb_b4 };
					foreach (Control ctrl in ctrl_lst)
					{
						ctrl.Enabled = true;
					}
				}
				else
				{
					double val2 = 0.0;
					data0.get("B0", ref val2);
					string[] keys2 = new string[] { "B1", "B2", "B3", "B4" };
					foreach (string tag in keys2)
					{
						cpl_elem_field_set(stack, new string[] { tag }, val2);
					}
					ath_elem_param_defaults();
				}
				return;
			}

			// FB0 follows the same rule as B0, using the FB values and tmp_is_fb.
			if (key == "fb0")
			{
				double old_val = 0.0;
				data0.get("FB0", ref old_val);

				double val2 = old_val;
				tb_fb0.getVal(ref val2);
				tb_fb0.setVal(val2);

				cpl_elem_field_set(stack, new string[] { "FB0" }, val2);

				if (old_val != val2 && tmp_is_fb)
				{
					string[] keys2 = new string[] { "FB1", "FB2", "FB3", "FB4" };
					foreach (string tag in keys2)
					{
						cpl_elem_field_set(stack, new string[] { tag }, val2);
					}
					ath_elem_param_defaults();
				}
				else if (old_val != val2)
				{
					ath_elem_param_defaults();
				}
				return;
			}

			// Reached for the remaining width keys, since b0 and fb0 returned above; the field tag
			// comes from key_tags, so the view swap applies, and only a changed value refreshes.
			if (CplArray.Contains<string>(keys, key))
			{
				string tag = "";
				key_tags.get(key, ref tag);
				double old_val = 0.0;
				data0.get(tag, ref old_val);
				double val2 = old_val;
				int index_key = CplArray.IndexOf<string>(keys, key);
				tb_lst[index_key].getVal(ref val2);
				tb_lst[index_key].setVal(val2);
				cpl_elem_field_set(stack, new string[] { tag }, val2);
				if (val2 != old_val) ath_elem_param_defaults();
				return;
			}



			// fb_var mirrors b_var for the FB1 to FB4 boxes.
			if (key == "fb_var")
			{
				if (chk_fb_var.Checked)
				{
					Control[] ctrl_lst = new Control[] { tb_fb1, tb_fb2, tb_fb3, tb_fb4 };
					foreach (Control ctrl in ctrl_lst)
					{
						ctrl.Enabled = true;
					}
				}
				else
				{
					double val2 = 0.0;
					data0.get("FB0", ref val2);
					string[] keys2 = new string[] { "FB1", "FB2", "FB3", "FB4" };
					foreach (string tag in keys2)
					{
						cpl_elem_field_set(stack, new string[] { tag }, val2);
					}
					ath_elem_param_defaults();
				}
				return;
			}

			if (key == "cogenial")
			{
				string[] cogenial = null;
				int[] syms = new int[lb_cogenial.SelectedIndices.Count];
				lb_cogenial.SelectedIndices.CopyTo(syms, 0);
				// Row 0, the element itself, is always forced into the selection and reselected
				// while m_action_is_running is set.
				if (!CplArray.Contains<int>(syms, 0)) syms = CplArray.InsertAt<int>(syms, 0, 0);
				lb_cogenial.SelectedItems.Clear();


				m_action_is_running = true;
				foreach (int index in syms)
				{
					lb_cogenial.SetSelected(index, true);
				}
				System.Windows.Forms.ListBox.SelectedIndexCollection idx_lst = lb_cogenial.SelectedIndices;
				m_action_is_running = false;


				// Each selected row is mapped through {obj} plus cogenial_lst and inserted at the
				// front, so order reverses: rows {0,2} of {obj,"A","B"} store {"B",obj}.
				foreach (int sym in syms)
				{
					int sym_num = sym;
					string num = CplArray.InsertAt<string>(cogenial_lst, 0, obj)[sym_num];
					cogenial = CplArray.InsertAt<string>(cogenial, 0, num);
				}
				Main.cfgSet(new object[] { "*ELEM*", "CONGENIAL" }, cogenial);
			}
			else if (key == "take")
			{
				// Applies the congenial selection, then redraws the preview with the current stack
				// active.
				ath_elem_param_congenial();
				DataItem activ = new DataItem();
				activ.set("ACT", stack);
				cpl_dcl_image_elem(Main.cfgGet("*ELEM*"), activ);
			}
		}
	}
}
