using System;
using System.Collections;
using System.Collections.Generic;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	/// <summary>
	/// The checks of the front's input that the dialog's actions call, and the preview drawing. An
	/// entry is tried on a copy of the front's data; it is valid when every clear opening (DLO) of
	/// the mullions and transoms stays wider than 0.
	/// </summary>
	public partial class FrontDlg
	{
		/// <summary>Draws the front with the parameters <paramref name="parm"/> (active members, locks) into the dialog's preview.</summary>
		void cpl_dcl_image_front1(DtaFilePointer obj, DataItem parm)
		{
			Gdx gdx = displayImage1.gdx();
			gdx.clear();
			cpl_dcl_image_front(gdx, obj, parm, m_infill_gen);
			displayImage1.Invalidate();
		}

		/// <summary>A writable copy of the front's data.</summary>
		static DtaFilePointer cpl_front_copy(DtaFilePointer obj) { return DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kReadWrite, obj.get((object)null) ?? new DataItem()); }

		/// <summary>True where every clear opening of the mullions and transoms is wider than 0.</summary>
		static bool cpl_front_dlo_ok(DtaFilePointer obj)
		{
			foreach (string typ in new[] { "MULLION", "TRANSOM" })
			{
				DataItem dlo = cpl_front_dist_to_mode(obj, typ, "DLO");
				object[] keys = new object[0];
				dlo.getKeyList(ref keys);
				foreach (object k in keys) { double d = 0; if (dlo.get(k, ref d) && d <= 0) return false; }
			}
			return true;
		}

		/// <summary>A bar's WIDTH (greater than 0) or GAP (not negative) of <paramref name="val"/> at <paramref name="key"/>: valid where the openings keep their width once the bars are placed anew.</summary>
		public static bool cpl_front_chk_bar(DtaFilePointer obj, object[] key, double val)
		{
			if (obj == null || val < 0 || val == 0 && key[key.Length - 1].ToString() == "WIDTH") return false;
			DtaFilePointer tmp = cpl_front_copy(obj);
			tmp.lobjSet(key, val);
			if (key[0].ToString() == "MULLION") cpl_front_recalc_mullion(tmp); else cpl_front_recalc_transom(tmp);
			return cpl_front_dlo_ok(tmp);
		}

		/// <summary>Bar <paramref name="act"/> of <paramref name="typ"/> taking the width <paramref name="_new"/> for <paramref name="old"/>: valid where the openings on both sides keep their width.</summary>
		public static bool cpl_front_chk_width(DtaFilePointer obj, string typ, int act, double old, double _new)
		{
			if (obj == null || _new <= 0) return false;
			DtaFilePointer tmp = cpl_front_copy(obj);
			cpl_front_axis_width(tmp, typ, act, old, _new);
			tmp.lobjSet(new object[] { typ, "DIFFER", act, "WIDTH" }, _new);
			return cpl_front_dlo_ok(tmp);
		}

		/// <summary>Field <paramref name="act"/> taking the measure <paramref name="val"/> (in the list's mode) for <paramref name="old"/>: valid where the other openings keep their width.</summary>
		public static bool cpl_front_chk_dist(DtaFilePointer obj, string typ, string mode, int act, double old, double val)
		{
			if (obj == null || val <= 0) return false;
			if (old == val) return true;
			DtaFilePointer tmp = cpl_front_copy(obj);
			if (mode == "AXIS") { if (!cpl_front_DistDlo_chg(tmp, typ, act, old, val)) return false; }
			else cpl_front_axis_chg(tmp, typ, mode, act, old, val);
			return cpl_front_dlo_ok(tmp);
		}

		/// <summary>A bar of <paramref name="typ"/> added in field <paramref name="act"/>: possible where the field's opening is wider than the bar.</summary>
		public static bool cpl_front_chk_axis(DtaFilePointer obj, string typ, int act)
		{
			if (obj == null) return false;
			double dlo = 0, width = 0;
			obj.lobjGet(new object[] { typ, "INT", "WIDTH" }, ref width);
			return cpl_front_dist_to_mode(obj, typ, "DLO").get(act, ref dlo) && dlo > width;
		}

		/// <summary>Mullions or transoms of equal types (<paramref name="key"/> MULLION or TRANSOM, EQUAL): valid where the bars fit.</summary>
		public static bool cpl_front_chk_bar_sub(DtaFilePointer obj, object[] key)
		{
			if (obj == null) return false;
			DtaFilePointer tmp = cpl_front_copy(obj);
			cpl_front_recalc_mullion(tmp);
			cpl_front_recalc_transom(tmp);
			return cpl_front_dlo_ok(tmp);
		}

		/// <summary>
		/// On an arched front whose arch runs on tangentially into a side, that side's gap and
		/// receptor deduction follow the head's: an entry of the GAP or RECEPTOR … DEDUCTION of the
		/// head or such a side is copied to the others. The groups changed are saved first into
		/// <paramref name="gap_del"/> and <paramref name="rec_del"/>, and the bars are then to be
		/// recalculated.
		/// </summary>
		public static bool cpl_front_chk_tangent(DtaFilePointer obj, object[] key, object val, VertexArray outl, ref DataItem gap_del, ref DataItem rec_del,
			ref DataItem tran_del, ref DataItem mull_del, ref bool needs_recalc_tran, ref bool needs_recalc_mull)
		{
			if (obj == null || outl == null || outl.len() != 4 || val == null) return true;
			var sides = new List<string> { "HEAD" };
			if (Main.gVxIsTang(outl.getVertex(2), outl.getVertex(3), outl.getVertex(2).p2)) sides.Add("LEFT");
			if (Main.gVxIsTang(outl.getVertex(1), outl.getVertex(2), outl.getVertex(1).p2)) sides.Add("RIGHT");
			string grp = key[0].ToString(), side = key.Length > 1 ? key[1].ToString() : "";
			if (sides.Count == 1 || !sides.Contains(side)) return true;
			object[] path;
			if (grp == "GAP" && key.Length == 2) path = new object[] { "GAP", null };
			else if (grp == "RECEPTOR" && key.Length == 3 && key[2].ToString() == "DEDUCTION") path = new object[] { "RECEPTOR", null, "DEDUCTION" };
			else return true;
			foreach (string s in sides)
			{
				if (s == side) continue;
				path[1] = s;
				double old = double.NaN;
				obj.lobjGet(path, ref old);
				if (old == Convert.ToDouble(val)) continue;
				if (grp == "GAP" && gap_del == null) gap_del = obj.get(new DataKey("GAP"));
				if (grp == "RECEPTOR" && rec_del == null) rec_del = obj.get(new DataKey("RECEPTOR"));
				obj.lobjSet(path, val);
				needs_recalc_tran = needs_recalc_mull = true;
			}
			return true;
		}

		/// <summary>A receptor's values: none negative, its deduction not wider than itself.</summary>
		public static bool cpl_front_chk_rec(double width, double deduction, double depth, double over)
		{
			return width >= 0 && deduction >= 0 && depth >= 0 && over >= 0 && deduction <= width;
		}

		/// <summary>
		/// The receptor deductions of the sides in <paramref name="deductions"/>: with
		/// <paramref name="check"/> only tried on a copy (true where the front's members still fit),
		/// else written.
		/// </summary>
		public static bool cpl_front_chk_receptor(DtaFilePointer obj, CplMap<string, double> deductions, bool check)
		{
			if (obj == null) return false;
			DtaFilePointer tmp = check ? cpl_front_copy(obj) : obj;
			foreach (string side in deductions.Keys) tmp.lobjSet(new object[] { "RECEPTOR", side, "DEDUCTION" }, deductions[side]);
			return !check || cpl_front_chk_input_sub(tmp, new object[] { "RECEPTOR" }, cpl_front_calc_outl(tmp, false));
		}

		/// <summary>
		/// Bar <paramref name="idx"/> of <paramref name="typ"/> (a MULLION or TRANSOM) with the
		/// fields as they are, those in <paramref name="skip"/> (cells {left, sill}) left out: true
		/// where it still bounds a cell, false where fields run across it over its whole length.
		/// </summary>
		public static bool cpl_front_chk_bar_redundant(DtaFilePointer obj, string typ, int idx, ArrayList skip)
		{
			if (obj == null) return false;
			Dictionary<long, int> own = cpl_front_cell_fields(obj, null, 0, 0, null, skip);
			return !cpl_front_bar_covered(obj, own, typ, idx);
		}

		/// <summary>
		/// The field of <paramref name="_class"/> at <paramref name="left"/>, <paramref name="sill"/>
		/// moved to <paramref name="left_new"/>, <paramref name="sill_new"/> or given
		/// <paramref name="hor"/> × <paramref name="ver"/> cells (null: as it is): true where every
		/// inner mullion and transom still bounds a cell.
		/// </summary>
		public static bool cpl_front_chk_bar_redundant(DtaFilePointer obj, string _class, int left, int sill, int? left_new, int? sill_new, int? hor, int? ver)
		{
			if (obj == null) return false;
			int h = 1, v = 1;
			obj.lobjGet(new object[] { _class, left, sill, "HOR" }, ref h);
			obj.lobjGet(new object[] { _class, left, sill, "VER" }, ref v);
			int[][] cells = cpl_front_cell_own(obj, _class, left_new ?? left, sill_new ?? sill, hor ?? h, ver ?? v);
			Dictionary<long, int> own = cpl_front_cell_fields(obj, _class, left, sill, cells, null);
			int nm = 0, nt = 0;
			obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref nm);
			obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref nt);
			for (int i = 1; i <= nm; i++) if (cpl_front_bar_covered(obj, own, "MULLION", i)) return false;
			for (int i = 1; i <= nt; i++) if (cpl_front_bar_covered(obj, own, "TRANSOM", i)) return false;
			return true;
		}

		/// <summary>The field (a number of its own) that owns each cell (key column × 65536 + row), the field <paramref name="_class"/> at <paramref name="left"/>, <paramref name="sill"/> taking <paramref name="cells"/> instead of its own.</summary>
		static Dictionary<long, int> cpl_front_cell_fields(DtaFilePointer obj, string _class, int left, int sill, int[][] cells, ArrayList skip)
		{
			var own = new Dictionary<long, int>();
			int id = 0;
			foreach (string cls in new[] { "FIELD", "KNEWALL", "HEADWALL" })
			{
				DataItem lst = obj.get(cls);
				object[] ls = new object[0];
				if (lst != null) lst.getKeyList(ref ls);
				foreach (object l in ls)
				{
					object[] ss = new object[0];
					lst.get(l).getKeyList(ref ss);
					foreach (object s in ss)
					{
						int li = Convert.ToInt32(l), si = Convert.ToInt32(s), h = 0, v = 0;
						if (cls == "FIELD" && skip != null && Array.Exists(skip.ToArray(), c => c is int[] a && a[0] == li && a[1] == si)) continue;
						lst.get(new object[] { l, s, "HOR" }, ref h);
						lst.get(new object[] { l, s, "VER" }, ref v);
						int[][] mine = cls == _class && li == left && si == sill ? cells : cpl_front_cell_own(obj, cls, li, si, h, v);
						id++;
						foreach (int[] c in mine ?? new int[0][]) own[(long)c[0] * 65536 + c[1]] = id;
					}
				}
			}
			return own;
		}

		/// <summary>True where the cells on both sides of bar <paramref name="idx"/> belong to one field over the bar's whole length.</summary>
		static bool cpl_front_bar_covered(DtaFilePointer obj, Dictionary<long, int> own, string typ, int idx)
		{
			int n = 0;
			obj.lobjGet(new object[] { typ == "MULLION" ? "TRANSOM" : "MULLION", "INT", "NBR" }, ref n);
			for (int k = 0; k <= n; k++)
			{
				long a = typ == "MULLION" ? (long)(idx - 1) * 65536 + k : (long)k * 65536 + idx - 1;
				long b = typ == "MULLION" ? (long)idx * 65536 + k : (long)k * 65536 + idx;
				if (!own.TryGetValue(a, out int fa) || !own.TryGetValue(b, out int fb) || fa != fb) return false;
			}
			return true;
		}
	}
}
