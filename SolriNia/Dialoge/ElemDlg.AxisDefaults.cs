namespace SolriNia.Dialoge
{
	using System;
	using System.Collections;
	using System.Linq;
	using System.Windows.Forms;
	using Cpl_Net;
	using SolriNia.Basics;

	public partial class ElemDlg : CplForm
	{
		/// <summary>
		/// Fills the axis tab from "*ELEM*": the axes of the field of the current STACK, the chosen
		/// one (AXIS ACT, else the first) with its position (DIVIDE: a share of the field's extent
		/// across the axis, or a point of the field's extents such as CL or TR), its offset, width,
		/// depth and set-back; whether it moves with its colinear axes (AXIS_COLIN) and all axes
		/// take its sizes (AXIS_ALL), both on unless stored as 0. Keeps AXIS ACT, REL, LEN and LEN0
		/// (the field's extent across the axis, from VL0 of ath_elem_axis_defaults0) for the axis
		/// actions and draws the element with the axis and its colinear ones highlighted.
		/// </summary>
		private void ath_elem_axis_defaults()
		{
			m_defaults_is_running = true;
			DataItem elem = Main.cfgGet("*ELEM*") ?? new DataItem();
			string[] stack = new string[0];
			elem.get("STACK", ref stack);
			string field = "";
			if (stack.Length > 0) elem.get(CplArray.InsertAt<object>(CplArray.Append<object>(stack, ""), 0, "TREE"), ref field);
			object[] keys = new object[0];
			elem.get(new object[] { "FIELD", field, "AXIS" })?.getKeyList(ref keys);
			string[] axes = keys.Select(k => k.ToString()).ToArray();
			string act = "";
			elem.get(new object[] { "AXIS", "ACT" }, ref act);
			if (!axes.Contains(act) && axes.Length > 0) act = axes[0];
			Main.cfgSet(new object[] { "*ELEM*", "AXIS", "ACT" }, act);

			DataItem parm = new DataItem();
			parm.set("ACT", stack);
			lb_ax_lst.Items.Clear();
			lb_ax_lst.Items.AddRange(axes);
			foreach (Control c in new Control[] { lb_ax_lst, chk_colin_equal, chk_all_equal, radio_div_mod, radio_is_dlo, tb_rel, tb_abs, tb_offset, tb_b0_2, tb_depth_2, tb_vt_2 })
				c.Enabled = axes.Length > 0;
			if (axes.Length == 0)
			{
				chk_colin_equal.Checked = chk_all_equal.Checked = false;
				tb_rel.Text = tb_abs.Text = tb_offset.Text = tb_b0_2.Text = tb_depth_2.Text = tb_vt_2.Text = "";
			}
			else
			{
				lb_ax_lst.SelectedIndex = Array.IndexOf(axes, act);
				DataItem ax = elem.get(new object[] { "FIELD", field, "AXIS", act }) ?? new DataItem();
				double ang = 0, off = 0;
				double? b0 = null, depth = null, vt = null;
				object div = "";
				ax.get("ANGLE", ref ang);
				ax.get("OFFSET", ref off);
				ax.get("B0", ref b0);
				ax.get("DEPTH", ref depth);
				ax.get("VT", ref vt);
				if (!ax.get("DIVIDE", ref div)) { div = 0.0; if (!ax.get("DIVIDE", ref div)) div = null; }

				VertexArray vl0 = new VertexArray();
				elem.get(new object[] { "AXIS", "VL0" }, ref vl0);
				ArrayList ext = Main.gVlExtmax(vl0);
				double len0 = ext.Count == 2 ? Main.gPDistW((Point3d)ext[0], (Point3d)ext[1], ang + Math.PI / 2) : 0, len = 0, rel = 0;
				object[] points = new object[0];
				(cpl.dl_vl_base() ?? new DataItem()).getKeyList(ref points);
				if (div is string s && s.Length > 0 && ext.Count == 2 && (points.Contains(s) || s == "00"))
				{
					len = Main.gPDistW((Point3d)ext[0], Main.gVlPoint(Main.gVlExtrect(vl0, 0.0), s), ang + Math.PI / 2);
					if (len0 != 0) rel = len / len0;
				}
				else if (div is double d)
				{
					rel = d;
					len = d * len0;
				}
				Main.cfgSet(new object[] { "*ELEM*", "AXIS", "REL" }, rel);
				Main.cfgSet(new object[] { "*ELEM*", "AXIS", "LEN" }, len);
				Main.cfgSet(new object[] { "*ELEM*", "AXIS", "LEN0" }, len0);
				tb_rel.setVal(rel);
				tb_abs.setVal(len);
				tb_offset.setVal(off);
				foreach (var (tb, v) in new[] { (tb_b0_2, b0), (tb_depth_2, depth), (tb_vt_2, vt) })
					if (v.HasValue) tb.setVal(v.Value); else tb.Text = "";

				// equal clear widths (DLO of the first parallel axis) fix the position; CL and CR lie on the field's edge
				string[] parallel = cpl_elem_axis_parallel(elem, field, act);
				int dlo = 0;
				bool isDlo = parallel.Length > 0 && elem.get(new object[] { "FIELD", field, "AXIS", parallel[0], "DLO" }, ref dlo) && dlo == 1;
				radio_is_dlo.Checked = isDlo;
				radio_div_mod.Checked = !isDlo;
				bool edge = div is string e && (e == "CL" || e == "CR");
				radio_div_mod.Enabled = radio_is_dlo.Enabled = !edge;
				tb_rel.Enabled = tb_abs.Enabled = !isDlo && !edge;
				tb_offset.Enabled = !isDlo;

				string[] colin = new string[0];
				Main.elemAxisColinear(ref colin, elem, field, act);
				int flag = 1;
				bool isColin = !(elem.get("AXIS_COLIN", ref flag) && flag == 0);
				chk_colin_equal.Enabled = colin.Length > 1;
				chk_colin_equal.Checked = colin.Length > 1 && isColin;
				flag = 1;
				chk_all_equal.Enabled = axes.Length > 1;
				chk_all_equal.Checked = axes.Length > 1 && !(elem.get("AXIS_ALL", ref flag) && flag == 0);

				int n = 0;
				if (int.TryParse(act, out n)) parm.set("AXIS", n);
				if (isColin) parm.set("AXIS_COLIN", colin);
			}
			lbl_msg.Text = "";
			cpl_dcl_image_elem(Main.cfgGet("*ELEM*"), parm);
			m_defaults_is_running = false;
		}
	}
}
