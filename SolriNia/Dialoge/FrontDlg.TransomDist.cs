/*
 * Refreshes the transom distance page of the front dialog from the edited FRONT object and the
 * "*FRONT*" config. It reads the distances for the configured mode and splits the transoms into
 * free, locked and second-locked sets around one active index. It then fills the three distance
 * grids and their context menus, and in AXIS mode the four size boxes. Last, it writes the preview
 * marks into the config item, redraws the preview and closes the object;
 * m_dist_defaults_is_running stays true until then.
 */
using System;
using System.Drawing;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg
	{
		/// <summary>
		/// Fills the transom page's distance lists, the counterpart of
		/// ath_front_mullion_dist_defaults: the section of the edit mode (*FRONT* TRANSOM MODE)
		/// opens, the lists show the transoms top first (row 0 the highest), locked entries with a
		/// lock and read-only, the menus offer what the active transom allows, and the preview marks
		/// the active transoms and the locks.
		/// </summary>
		public void ath_front_transom_dist_defaults()
		{
			m_dist_defaults_is_running = true;
			Ename ename = new Ename();
			DtaFilePointer fp = new DtaFilePointer();
			// fp is opened read-write only when a FRONT object is being edited; otherwise it stays
			// a new, unopened pointer.
			if (Main.editObj(ref ename, "FRONT")) fp = DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kReadWrite, ename);

			string mode = "";
			Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "MODE" }, ref mode);
			// An empty or unknown mode closes every popup section, and the later blocks that test
			// for a mode are skipped.
			switch (mode)
			{
				case "PROP": athFlowLayoutForPopup5.UpdateView(athModalPopup9); break;
				case "AXIS": athFlowLayoutForPopup5.UpdateView(athModalPopup12); break;
				case "DLO": athFlowLayoutForPopup5.UpdateView(athModalPopup11); break;
				case "DIST": athFlowLayoutForPopup5.UpdateView(athModalPopup10); break;
				default: athFlowLayoutForPopup5.CloseAll(); break;
			}
			DataItem di_dist = cpl_front_dist_to_mode(fp, "TRANSOM", mode);
			object[] o1 = new object[0];
			di_dist.getKeyList(ref o1);
			// Ascending order makes the last key the highest transom.
			Array.Sort(o1);
			int[] keys = Array.ConvertAll(o1, Convert.ToInt32);
			// last ends as the intermediate count plus one, so index 0 is the sill and index last
			// is the head; NBR 2 gives last 3.
			int i_max = keys.Length > 0 ? keys[keys.Length - 1] : 0, last = 0;
			fp.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref last);
			last++;

			double[] d_act = new double[0];
			int act = 0;
			if (Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, ref d_act) && d_act.Length > 0) act = Convert.ToInt32(d_act[0]);
			// An active index that is not among the keys falls back to 0, and the corrected value
			// is written back.
			if (Array.IndexOf(keys, act) == -1) act = 0;
			Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, new[] { act });

			double[] lst = new double[0];
			int[] lock_mode = fp.lobjGet(new object[] { "TRANSOM", "LOCK", mode }, ref lst) && mode != "" ? Array.ConvertAll(lst, Convert.ToInt32) : new int[0];
			int[] lock_second = mode == "AXIS" || mode == "DLO" || mode == "DIST" ? cpl_front_locked_second(fp, "TRANSOM", mode) : new int[0];
			// For example, keys {0,1,2,3}, lock_mode {1} and lock_second {2} leave unlocked {0,3}.
			int[] unlocked = CplArray.SetDiff(keys, CplArray.SetUnion(lock_mode, lock_second));
			int[][] free_areas = cpl_front_axis_free_areas(fp, "TRANSOM", false);
			int[] free = new int[0];
			foreach (int[] a in free_areas) free = CplArray.Append(free, a);
			// In AXIS mode any transom may be locked or picked; in the other modes only members of
			// a free area may.
			bool lock_axis_possible = mode == "AXIS" || Array.IndexOf(free, act) != -1;
			bool act_locked = Array.IndexOf(lock_mode, act) != -1, act_second = Array.IndexOf(lock_second, act) != -1;
			// The active entry can be toggled only while more than one entry is unlocked and the
			// active one is unlocked or locked in this mode.
			bool lock_unlock_possible = unlocked.Length > 1 && (mode == "AXIS" || lock_axis_possible) && (Array.IndexOf(unlocked, act) != -1 || act_locked);
			bool can_multi_normed = false;
			if (mode == "DIST" || mode == "DLO")
				can_multi_normed = cpl_front_axis_modifiable(fp, "TRANSOM", act) != null && !act_locked && !act_second;

			if (mode == "DIST" || mode == "DLO" || mode == "AXIS")
			{
				int n = keys.Length;
				for (int row = 0; row < n; row++)
				{
					// Rows run top first, so with n = 4 row 0 shows keys[3]; the first column
					// shows k + 1.
					int k = keys[n - 1 - row];
					double d = 0;
					di_dist.get(k, ref d);
					Image image = Array.IndexOf(lock_mode, k) != -1 ? ResizeMe(Properties.Resources.schloß01, 17)
						: Array.IndexOf(lock_second, k) != -1 ? ResizeMe(Properties.Resources.schloß02, 17) : null;
					object[] line = { k + 1, d, image };
					dgv_dist_lst_dist2.UpdateLine(row, line);
					dgv_dist_lst_dlo2.UpdateLine(row, line);
					dgv_dist_lst_axis2.UpdateLine(row, new object[] { k + 1, d, image, fp.get(new object[] { "TRANSOM", "DIFFER", k }) != null ? Properties.Resources.is_differ : null });
					// A distance cell is read-only when either lock holds it, or outside AXIS mode
					// when it lies in no free area.
					bool ro = Array.IndexOf(lock_mode, k) != -1 || Array.IndexOf(lock_second, k) != -1 || !(mode == "AXIS" || Array.IndexOf(free, k) != -1);
					dgv_dist_lst_dist2.setReadOnly(row, 1, ro);
					dgv_dist_lst_dlo2.setReadOnly(row, 1, ro);
					dgv_dist_lst_axis2.setReadOnly(row, 1, ro);
				}
				// This drops rows left over from a longer earlier list.
				dgv_dist_lst_dist2.RemoveLinesFrom(n);
				dgv_dist_lst_dlo2.RemoveLinesFrom(n);
				dgv_dist_lst_axis2.RemoveLinesFrom(n);
				if (n > 0)
				{
					// The same reversal maps the active key to its row; with n = 4 and act at
					// index 1 this is row 2.
					int ix = n - 1 - Array.IndexOf(keys, act);
					foreach (var g in new[] { dgv_dist_lst_dist2, dgv_dist_lst_dlo2, dgv_dist_lst_axis2 })
					{
						// The current cell moves only while m_dist_lst_is_running is false, but
						// the row is selected either way.
						if (!m_dist_lst_is_running) g.CurrentCell = g.Rows[ix].Cells[1];
						g.Rows[ix].Selected = true;
					}
				}
				(mode == "DIST" ? dgv_dist_lst_dist2 : mode == "DLO" ? dgv_dist_lst_dlo2 : dgv_dist_lst_axis2).Focus();

				context_dist2_dist_pick.Enabled = context_dlo2_dist_pick.Enabled = context_axis2_dist_pick.Enabled = !act_locked && !act_second && lock_axis_possible;
				context_axis2_is_lock.Checked = context_dlo2_is_lock.Checked = context_dist2_is_lock.Checked = act_locked;
				// The lock item stays enabled for a locked active entry, so it can still be
				// unlocked.
				context_axis2_is_lock.Enabled = context_dlo2_is_lock.Enabled = context_dist2_is_lock.Enabled = lock_unlock_possible || act_locked;
				context_axis2_unlock_all.Enabled = context_dlo2_unlock_all.Enabled = context_dist2_unlock_all.Enabled = lock_mode.Length > 0;
				context_dist2_equal_all.Enabled = context_dlo2_equal_all.Enabled = can_multi_normed;
				context_dist2_axis_add.Enabled = context_dlo2_axis_add.Enabled = !act_locked && !act_second;
				context_axis2_axis_rem.Enabled = !act_locked && !act_second && cpl_front_chk_axis_removable(fp, "TRANSOM", act);
			}

			if (mode == "AXIS")
			{
				DataItem dd = fp.get(new object[] { "TRANSOM", "DIFFER", act });
				string type = act == 0 ? "SILL" : act == last ? "HEAD" : "INT";
				chk_is_differ2.Checked = dd != null;
				var boxes = new[] { tb_width5, tb_depth5, tb_gap5, tb_stock5 };
				string[] names = { "WIDTH", "DEPTH", "GAP", "STOCK" };
				for (int i = 0; i < 4; i++)
				{
					double d = 0;
					// With a DIFFER entry its values are shown and editable; otherwise the type
					// defaults are shown disabled.
					if (dd != null) dd.get(names[i], ref d); else fp.lobjGet(new object[] { "TRANSOM", type, names[i] }, ref d);
					boxes[i].setVal(d);
					boxes[i].Enabled = dd != null;
				}
			}

			// The transoms marked in the preview: by type (PROP), the active one (AXIS) or the two
			// around the active field; the other transoms of its free area are marked as the area.
			int[] axis = new int[0], area = new int[0];
			// In DIST or DLO mode, the area is the free area holding act plus the index above it;
			// {2,3} becomes {2,3,4}, and act and act + 1 are removed below.
			foreach (int[] a in free_areas) if ((mode == "DIST" || mode == "DLO") && Array.IndexOf(a, act) != -1) area = CplArray.Append(a, a[a.Length - 1] + 1);
			if (mode == "PROP")
			{
				string t = "";
				Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref t);
				for (int k = 0; k <= last; k++)
					if (t == "INT" ? k > 0 && k < last : t == "HEAD" ? k == last : k == 0) axis = CplArray.Append(axis, k);
			}
			else if (mode == "AXIS") axis = new[] { act };
			else if (mode != "") axis = new[] { act, act + 1 };
			foreach (int a in axis) area = CplArray.Remove(area, a);

			Point3dArray pt = new Point3dArray();
			if (mode != "" && mode != "PROP")
			{
				DataItem di = cpl_front_dist_to_mode(fp, "TRANSOM", "AXIS");
				// Lock markers sit at x = -2w; outside AXIS mode they move to the middle of field
				// k, so axes at 0 and 1000 give 500.
				double w = cpl_front_lock_size(fp), x = -2 * w;
				foreach (int k in lock_mode)
				{
					double y0 = 0, y1 = 0;
					di.get(k, ref y0);
					if (mode != "AXIS" && di.get(k + 1, ref y1)) y0 = 0.5 * (y0 + y1);
					pt.append(new Point3d(x, y0));
				}
			}
			DataItem di_src = Main.cfgGet("*FRONT*");
			// A null value clears the entry, so empty sets leave no stale marks in the preview.
			di_src.set(new object[] { "TRANSOM", "ACT" }, axis.Length > 0 ? axis : null);
			di_src.set(new object[] { "TRANSOM", "AREA" }, area.Length > 0 ? area : null);
			di_src.set(new object[] { "LOCKED", "AXIS" }, pt.len() > 0 ? pt : null);
			di_src.set(new object[] { "LOCKED", "FIELD" }, null);
			cpl_dcl_image_front1(fp, di_src);

			// The object is closed before the running flag is cleared.
			DtaFilePointer.close(ref fp);
			m_dist_defaults_is_running = false;
		}
	}
}
