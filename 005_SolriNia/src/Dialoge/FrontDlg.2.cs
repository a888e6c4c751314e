/*
 * Fills the mullion part of the front dialog from the element picked as "FRONT" and from the
 * shared config store. It opens that element's data, reads the equal-spacing flag, the mullion
 * types on offer and the active mullion index, then sets the SSG check boxes, the equal check box,
 * the type combo and the width, depth, gap and stock boxes for the chosen type. The chosen type
 * and active index are written back to config before the distance defaults are refreshed.
 * m_defaults_is_running is raised for the run, and the file pointer is closed before it is
 * lowered.
 */
using System;
using System.Windows.Forms;

using Cpl_Net;
using Cpl_CSharp;
using Cpl_CSharp.Controls;
using LanlaVo;
using SolriNia;
using SolriNia.Controls;
using SolriNia.Dialoge;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg : SolriNia.Basics.CplForm
	{

		private cplTextBox tb_mullion_stock;
		private cplTextBox tb_mullion_gap;
		private cplTextBox tb_mullion_depth;
		private cplTextBox tb_mullion_width;
		private CheckBox chk_mullion_equal;
		private ComboBox cb_mullion_type;
		private CheckBox chk_is_ssg1;
		private CheckBox chk_is_ssg3;

	private void ath_front_mullion_defaults()
	{

		m_defaults_is_running = true;

		Ename elem = new Ename();
		DtaFilePointer fp = new DtaFilePointer();
		if (Cpl_Net.Main.editObj(ref elem, "FRONT")) {
			fp = DtaFilePointer.open(DtaType.cons, DtaFilePointer.kReadWrite, elem, null);
		}

		string glaz_class = "";
		fp.lobjGet("CONS", ref glaz_class);
		bool mullion_is_equal = false;
		int mullion_equal = 0;
		if (fp.lobjGet(new object[] {"MULLION", "EQUAL"}, ref mullion_equal) && mullion_equal == 1) {
			mullion_is_equal = true;
		}

		DataItem global_cons = null;
		global_cons = cpl_front_mullion_types(fp);
		string cfg_mullion_type = "";
		Main.cfgGet(new object[] {"*FRONT*" ,"MULLION", "TYPE"}, ref cfg_mullion_type);
		object[] mullion_type_list = new object[0];
		if (global_cons != null) {
			global_cons.getKeyList(ref mullion_type_list);
		}
		// A configured type that is not among the available keys falls back to the first key, e.g.
		// "X" with keys {"A","B"} becomes "A"; with no keys the configured value is kept.
		if (mullion_type_list.Length > 0 && Array.IndexOf(mullion_type_list, cfg_mullion_type) == -1) {
			cfg_mullion_type = mullion_type_list[0].ToString();
		}

		DataItem cons = new DataItem();
		DataKey key = new DataKey();
		key.set(new object[] {"MULLION", "INT", "DIST"});
		if (fp != null) {
			fp.get(key);
		}
		int[] act = new int[0];
		double[] cfg_act = new double[0];
		// Config stores the active indices as doubles, so each is converted to int; an empty or
		// missing list becomes {0}.
		if (Main.cfgGet(new object[] {"*FRONT*", "MULLION", "ACT"}, ref cfg_act)) {
			for (int i = 0; i < cfg_act.Length; i++)
			{
				act = CplArray.Append<int>(act, Convert.ToInt32(cfg_act[i]));
			}
		}
		if (act.Length == 0) {
			act = new int[] {0};
		}

		string cfg_width_rel = "";
		Main.cfgGet(new object[] {"*FRONT*", "MULLION", "REL"}, ref cfg_width_rel);

		int[] axis_locked = new int[0];
		int[] dist_locked = new int[0];
		int[] dlo_locked = new int[0];
		axis_locked = cpl_front_axis_locked(fp, "MULLION");
		dist_locked = cpl_front_dist_locked(fp, "MULLION");
		dlo_locked = cpl_front_dlo_locked(fp, "MULLION");
		// Any axis, distance or DLO lock disables the width box and, unless spacing is already
		// equal, the equal check box.
		bool tbw_enabled = (axis_locked.Length > 0 || dist_locked.Length > 0 || dlo_locked.Length > 0) ? true : false;

		string glazing_class = "";
		fp.lobjGet(new object[] {"GLAZING", "TYPE"}, ref glazing_class);
		if (glazing_class == "COVER") {
			this.chk_is_ssg1.Enabled = false;
			this.chk_is_ssg1.Checked = false;
			this.chk_is_ssg3.Enabled = false;
			this.chk_is_ssg3.Checked = false;
		}
		else {
			this.chk_is_ssg1.Enabled = true;
			// SSG1 is checked when the chosen type has no SSG entry.
			this.chk_is_ssg1.Checked = fp.get(new DataKey(new object[] {"MULLION", cfg_mullion_type, "SSG"})) == null ? true : false;

			if (act.Length == 0) {
				act = new int[] {0};
			}
			int actual_act = act[0];
			int intr_nbr = 0;
			fp.lobjGet(new object[] {"MULLION", "INT", "NBR"}, ref intr_nbr);
			// The count is raised by one so the last mullion can be matched, e.g. NBR 2 gives 3;
			// active 0 or 3 then reads the OUT entry, active 2 the INT entry.
			intr_nbr = intr_nbr + 1;
	
			bool contains_ssg = false;
			bool mullion_exists = true;

			if (mullion_is_equal == true) {
				mullion_exists = true;
				// A failed lookup, meaning no SSG value is stored, counts as containing SSG.
				if (fp.lobjGet(new object[] {"MULLION", "OUT", "SSG"}, ref mullion_exists) == false) {
					contains_ssg = true;
				}
			}
			else if (actual_act == 0 || actual_act == intr_nbr) {
				mullion_exists = true;
				if (fp.lobjGet(new object[] {"MULLION", "OUT", "SSG"}, ref mullion_exists) == false) {
					contains_ssg = true;
				}
			}
			else {
				mullion_exists = true;
				if (fp.lobjGet(new object[] {"MULLION", "INT", "SSG"}, ref mullion_exists) == false) {
					contains_ssg = true;
				}
			}

			// SSG3 can only be changed when a DIFFER entry exists for the active index, and is
			// checked when that entry has no SSG value.
			if (contains_ssg == true) {
				DataItem x_differ = null;
				key = new DataKey();
				key.set(new object[] {"MULLION", "DIFFER", actual_act});
				if (fp != null) x_differ = fp.get(key);
				if (x_differ != null) {
					this.chk_is_ssg3.Enabled = true;
				}
				else {
					this.chk_is_ssg3.Enabled = false;
				}
				mullion_exists = true;
				this.chk_is_ssg3.Checked = !fp.lobjGet(new object[] {"MULLION", "DIFFER", actual_act, "SSG"}, ref mullion_exists) ? true : false;
			}
			else {
				this.chk_is_ssg3.Enabled = false;
				this.chk_is_ssg3.Checked = false;
			}
		}

		// These writes come before the distance defaults run, so they see the resolved type and
		// index.
		Main.cfgSet(new object[] {"*FRONT*", "MULLION", "TYPE"}, cfg_mullion_type);
		Main.cfgSet(new object[] {"*FRONT*", "MULLION", "ACT"}, act);
		this.chk_mullion_equal.Checked = mullion_is_equal != false ? true : false;
		this.chk_mullion_equal.Enabled = mullion_is_equal != false || tbw_enabled == false ? true : false;
		int mullion_type_index = -1;
		this.cb_mullion_type.Items.Clear();
		mullion_type_list = new object[0];
		if (global_cons != null) {
			global_cons.getKeyList(ref mullion_type_list);
		}
		for (int i = 0; i < mullion_type_list.Length; i++)
		{
			// Only string keys become combo items, each shown by the label stored under it; the
			// selection follows the configured type.
			if (mullion_type_list[i].GetType() == typeof(string)) {
				string mullion_label = "";
				global_cons.get(mullion_type_list[i], ref mullion_label);
				this.cb_mullion_type.Items.Insert(i, mullion_label);
				if (cfg_mullion_type == mullion_type_list[i].ToString()) {
					mullion_type_index = i;
				}
			}
		}
		if (mullion_type_index != -1) {
			this.cb_mullion_type.SelectedIndex = mullion_type_index;
		}

		ath_front_mullion_dist_defaults();

		double mullion_width = 0.0;
		// Each box is only overwritten when a value is stored for the chosen type; otherwise it
		// keeps its current text.
		if (fp.lobjGet(new object[] {"MULLION", cfg_mullion_type, "WIDTH"}, ref mullion_width) == true) {
			this.tb_mullion_width.setVal(mullion_width);
		}
		// Width stays editable only when no lock of any kind exists.
		this.tb_mullion_width.Enabled = tbw_enabled != false ? false : true;
		double mullion_depth = 0.0;
		if (fp.lobjGet(new object[] {"MULLION", cfg_mullion_type, "DEPTH"}, ref mullion_depth) == true) {
			this.tb_mullion_depth.setVal(mullion_depth);
		}
		double mullion_gap = 0.0;
		if (fp.lobjGet(new object[] {"MULLION", cfg_mullion_type, "GAP"}, ref mullion_gap) == true) {
			this.tb_mullion_gap.setVal(mullion_gap);
		}
		double mullion_stock = 0.0;
		if (fp.lobjGet(new object[] {"MULLION", cfg_mullion_type, "STOCK"}, ref mullion_stock) == true) {
			this.tb_mullion_stock.setVal(mullion_stock);
		}

		DtaFilePointer.close(ref fp);
		m_defaults_is_running = false;
	}

	}
}
