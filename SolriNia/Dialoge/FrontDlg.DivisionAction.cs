/*
 * Applies one change from the front dialog's division page, chosen by a key string, to the "FRONT"
 * data file, which is opened read-write at the start and closed at the end. First it reads the
 * current mullion and transom bar counts and the head and sill transom settings, then runs the
 * branch for the key. Count changes rebuild the differ, field, headwall and knewall data and
 * recompute the axes. Head and sill toggles shift one unlocked transom axis; if no axis qualifies,
 * the checkbox is reverted with a warning. Each stored change calls ath_front_main_div_defaults,
 * and the method returns at once while m_defaults_is_running is set, so control events raised
 * during that refresh are ignored.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Cpl_Net;

using SolriNia.Basics;

namespace SolriNia.Dialoge
{
  public partial class FrontDlg : CplForm
  {
    /// <summary>
    /// An unknown key changes nothing; the file is still opened and closed.
    /// </summary>
    private void ath_front_main_div_action(string key)
    { if (m_defaults_is_running) return;

      // Holds the key path of whichever setting the chosen branch reads and writes.
      object[] args;
      Ename fnr = new Ename();
      DtaFilePointer fmr = new DtaFilePointer();

      // The file is opened only when editObj succeeds for "FRONT"; otherwise fmr stays the
      // default-constructed pointer and every later read and write goes to it.
      if (Cpl_Net.Main.editObj(ref fnr, "FRONT"))
        fmr = DtaFilePointer.open(DtaType.kDta, 
          DtaFilePointer.kReadWrite, fnr);

      // loc_int is reset to 0 before each integer read, so a value from the previous read cannot
      // carry over if the next read does not set it.
      int loc_int = 0;
      // local variables
      int transom, mullion;
      int nbr_transom, nbr_mullion;

      // data variables
      string str_head_transom = "", str_sill_transom = "";
      // double.MaxValue marks "no inset stored"; the head_continuous, sill_transom and
      // sill_continuous branches test for it.
      double head_inset = double.MaxValue;
      bool sill_transom = false;
      double sill_inset = double.MaxValue;

      // The stored value counts intermediate bars, while the text boxes show fields, which is one
      // more: two mullions give nbr_mullion = 3.
      fmr.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref loc_int);
      mullion = loc_int;
      nbr_mullion = loc_int + 1;

      loc_int = 0;
      fmr.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref loc_int);
      transom = loc_int;
      nbr_transom = loc_int + 1;

      fmr.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref str_head_transom);

      // "STORE" is the style written when the continuous checkbox is ticked, so this is true for a
      // continuous head bar.
      bool head_transom_storey = (str_head_transom == "STORE");

      fmr.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref head_inset);

      loc_int = 0;
      // The sill transom counts as present only when the read succeeds and the stored value is
      // exactly 1.
      if (fmr.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref loc_int) &&
        loc_int == 1) sill_transom = true;
      fmr.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref str_sill_transom);

      bool sill_transom_storey = (str_sill_transom == "STORE");

      fmr.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref sill_inset);

      if (key == "hor_nbr")
      {
        // Starts at the current field count; if the input is rejected it is reset to that count,
        // so loc_diff becomes 0 and nothing changes.
        int loc_ret = nbr_mullion;

        tb_hor_nbr.getVal(ref loc_ret);
        // The check is done on the bar count, one less than the entered field count.
        if (!cpl_front_chk_input(fmr, new object[] { "MULLION", "INT", "NBR" },
          loc_ret - 1)) tb_hor_nbr.setVal(loc_ret = nbr_mullion);

        // When fields are removed, the smaller bar count is written first so that every transom is
        // tested against the reduced mullion layout.
        if (loc_ret - nbr_mullion < 0) 
        {
          fmr.lobjSet(new object[] { "MULLION", "INT", "NBR" }, loc_ret - 1);

          bool loc_valid = true;
          // Tests each intermediate transom, indices 1 to nbr_transom - 1; the first failure shows
          // the warning and stops the loop.
          for (int loc_i = 1; loc_i < nbr_transom; loc_i++)
            if (!cpl_front_chk_bar_redundant(fmr, "TRANSOM", loc_i, 
              new ArrayList()))
            {
              loc_valid = false;
              System.Windows.Forms.MessageBox.Show(
                Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA",
                System.Windows.Forms.MessageBoxButtons.OK, 
                System.Windows.Forms.MessageBoxIcon.Warning);
              break;
            }
          if (!loc_valid)
            tb_hor_nbr.setVal(loc_ret = nbr_mullion);

          // The original count is written back in every case, so the data still holds it when the
          // helpers below are called with mullion.
          fmr.lobjSet(new object[] { "MULLION", "INT", "NBR" }, nbr_mullion - 1);
        }

        // Going from 3 to 5 fields gives +2, so two axes are added; going from 5 to 3 gives -2, so
        // two are removed.
        int loc_diff = loc_ret - nbr_mullion;

        if (loc_ret != nbr_mullion)
        {
          DataItem loc_new_differ = null;
          // All four helpers build new items from the unchanged file data; nothing is written back
          // until after the recalculation, so none of them sees another's result.
          if (loc_diff < 0) loc_new_differ = cpl_front_axis_rem_differ(fmr, "MULLION",
            mullion, Convert.ToInt32(Math.Abs(loc_diff)));
          else              loc_new_differ = cpl_front_axis_add_differ(fmr, "MULLION",
            mullion, Convert.ToInt32(Math.Abs(loc_diff)));

          DataItem loc_new_field = null;
          DataItem loc_new_headwall = null;
          DataItem loc_new_knewall = null;

          if (loc_diff < 0)
          {
            loc_new_field = cpl_front_axis_rem_field(fmr, "MULLION", 
              mullion, Convert.ToInt32(Math.Abs(loc_diff)));
            loc_new_headwall = cpl_front_axis_rem_headwall(fmr, "MULLION",
              mullion, Convert.ToInt32(Math.Abs(loc_diff)));
            loc_new_knewall = cpl_front_axis_rem_knewall(fmr, "MULLION",
              mullion, Convert.ToInt32(Math.Abs(loc_diff)));
          }
          else
          {
            loc_new_field = cpl_front_axis_add_field(fmr, "MULLION",
              mullion, Convert.ToInt32(Math.Abs(loc_diff)));
            loc_new_headwall = cpl_front_axis_add_headwall(fmr, "MULLION",
              mullion, Convert.ToInt32(Math.Abs(loc_diff)));
            loc_new_knewall = cpl_front_axis_add_knewall(fmr, "MULLION",
              mullion, Convert.ToInt32(Math.Abs(loc_diff)));
          }

          // Recomputes the mullion axes for the new bar count, fields minus one.
          cpl_front_recalc_mullion(fmr, loc_ret - 1);

          DataKey loc_key = new DataKey();
          loc_key.set(new object[] { "MULLION", "DIFFER" });
          fmr.set(loc_key, loc_new_differ);

          fmr.lobjSet(new object[] { "FIELD" }, loc_new_field);
          fmr.lobjSet(new object[] { "HEADWALL" }, loc_new_headwall);
          fmr.lobjSet(new object[] { "KNEWALL" }, loc_new_knewall);      

          // Refreshes the dialog controls from the changed data; m_defaults_is_running makes the
          // events this raises return early.
          ath_front_main_div_defaults();
        }
      }
      else if (key == "ver_nbr") 
      {
        // Same steps as hor_nbr with the axes swapped: a reduced transom count is validated by
        // checking each intermediate mullion.
        int loc_ret = nbr_transom;

        tb_ver_nbr.getVal(ref loc_ret);
        if (!cpl_front_chk_input(fmr, new object[] { "TRANSOM", "INT", "NBR" },
          loc_ret - 1)) tb_ver_nbr.setVal(loc_ret = nbr_transom);

        if (loc_ret - nbr_transom < 0) 
        {
          fmr.lobjSet(new object[] { "TRANSOM", "INT", "NBR" }, loc_ret - 1);

          bool loc_valid = true;
          for (int loc_i = 1; loc_i < nbr_mullion; loc_i++)
            if (!cpl_front_chk_bar_redundant(fmr, "MULLION", loc_i,
              new ArrayList()))
            {
              loc_valid = false;
              System.Windows.Forms.MessageBox.Show(
                Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
              break;
            }
          if (!loc_valid)
            tb_ver_nbr.setVal(loc_ret = nbr_transom);

          fmr.lobjSet(new object[] { "TRANSOM", "INT", "NBR" }, nbr_transom - 1);
        }

        int loc_diff = loc_ret - nbr_transom;

        if (loc_ret != nbr_transom)
        {
          DataItem loc_new_differ = new DataItem();
          if (loc_diff < 0) loc_new_differ = cpl_front_axis_rem_differ(fmr, "TRANSOM",
            transom, Convert.ToInt32(Math.Abs(loc_diff)));
          else              loc_new_differ = cpl_front_axis_add_differ(fmr, "TRANSOM",
            transom, Convert.ToInt32(Math.Abs(loc_diff)));

          DataItem loc_new_field = null;
          DataItem loc_new_headwall = null;
          DataItem loc_new_knewall = null;

          if (loc_diff < 0)
          {
            loc_new_field = cpl_front_axis_rem_field(fmr, "TRANSOM", 
              transom, Convert.ToInt32(Math.Abs(loc_diff)));
            loc_new_headwall = cpl_front_axis_rem_headwall(fmr, "TRANSOM", 
              transom, Convert.ToInt32(Math.Abs(loc_diff)));
            loc_new_knewall = cpl_front_axis_rem_knewall(fmr, "TRANSOM",
              transom, Convert.ToInt32(Math.Abs(loc_diff)));
          }
          else
          {
            loc_new_field = cpl_front_axis_add_field(fmr, "TRANSOM", 
              transom, Convert.ToInt32(Math.Abs(loc_diff)));
            loc_new_headwall = cpl_front_axis_add_headwall(fmr, "TRANSOM", 
              transom, Convert.ToInt32(Math.Abs(loc_diff)));
            loc_new_knewall = cpl_front_axis_add_knewall(fmr, "TRANSOM",
              transom, Convert.ToInt32(Math.Abs(loc_diff)));
          }

          // Recomputes the transom axes for the new bar count before the rebuilt items are stored.
          cpl_front_recalc_transom(fmr, loc_ret - 1);

          fmr.lobjSet(new object[] { "TRANSOM", "DIFFER" }, loc_new_differ);

          fmr.lobjSet(new object[] { "FIELD" }, loc_new_field);
          fmr.lobjSet(new object[] { "HEADWALL" }, loc_new_headwall);
          fmr.lobjSet(new object[] { "KNEWALL" }, loc_new_knewall);

          ath_front_main_div_defaults();
        }
      }
      else if (key == "head_transom")
      {
        args = new object[] { "TRANSOM", "HEAD", "NBR" };

        bool loc_has_differ = false, loc_recalc = false;
        double loc_inner_width = 0.0, loc_outer_width = 0.0;

        // Reads the widths of the two outer mullion axes, 0 and nbr_mullion, before the change,
        // falling back to MULLION OUT WIDTH when no differ entry exists; after the change they are
        // compared with fresh reads.
        if (!fmr.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" },
          ref loc_inner_width)) 
          fmr.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" },
            ref loc_inner_width);

        if (!fmr.lobjGet(new object[] { "MULLION", "DIFFER", nbr_mullion, "WIDTH" },
          ref loc_outer_width))
          fmr.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" },
            ref loc_outer_width);

        // Only enabling runs the full check, which may set loc_has_differ and loc_recalc; when
        // disabling, loc_recalc stays false and the outer widths are not adjusted.
        if (chk_head_transom.Checked && !cpl_front_chk_input(fmr, args, 
          1, ref loc_has_differ, ref loc_recalc)) 
          chk_head_transom.Checked = false;
        else
        {
          bool loc_checked = false;
          // Axes are shifted only when the stored flag can be read and differs from the checkbox.
          if (fmr.lobjGet(args, ref loc_checked) &&
            loc_checked != chk_head_transom.Checked)
          {
            // check if we have to move the specify transoms
            int[] loc_tmp_lock_dist = new int[0];
            int[] loc_tmp_lock_dlo = new int[0];
            // Axes with a distance lock or a DLO lock are skipped; the largest AXIS lock is the
            // lowest index the search may reach.
            fmr.lobjGet(new object[] { "TRANSOM", "LOCK", "DIST" }, ref loc_tmp_lock_dist);
            fmr.lobjGet(new object[] { "TRANSOM", "LOCK", "DLO" }, ref loc_tmp_lock_dlo);
            int loc_axis_right_border = 0;
            int[] loc_tmp_lock_axes = new int[0];
            // Lock axes {4, 1} sort to {1, 4}, giving border 4, so only indices from transom down
            // to 4 are tried.
            if (fmr.lobjGet(new object[] { "TRANSOM", "LOCK", "AXIS" }, 
              ref loc_tmp_lock_axes) && loc_tmp_lock_axes.Length > 0)
            { Array.Sort(loc_tmp_lock_axes); loc_axis_right_border = loc_tmp_lock_axes[loc_tmp_lock_axes.Length-1]; }

            double[] loc_array = new double[0];
            double loc_ray_begin = 0.0, loc_ray_end = 0.0;
            // loc_ray_begin is the lower bound that a shifted axis distance must not fall below.
            cpl_front_get_width(fmr, "TRANSOM", ref loc_array, ref loc_ray_begin, 
              ref loc_ray_end);

            double loc_width = 0.0;
            fmr.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref loc_width);
            // A distance-locked top axis takes half the bar width, and a head bar that is not
            // continuous adds the inset. For example, width 60, locked, inset 10 gives 30 + 10 =
            // 40.
            if (Array.IndexOf(loc_tmp_lock_dist, transom) > -1) loc_width /= 2.0;
            if (!head_transom_storey) loc_width += head_inset;

            bool loc_accept = false;

            DataItem loc_axes = cpl_front_dist_to_mode(fmr, "TRANSOM", "DLO");
            // Searches from the top axis downward. The first unlocked axis whose DLO distance
            // stays at or above ray_begin is moved: down by loc_width when the head transom is
            // added, up when it is removed. Only that one axis is moved.
            for (int loc_i = transom; loc_i >= loc_axis_right_border; loc_i--)
            {
              if (Array.IndexOf(loc_tmp_lock_dlo, loc_i) == -1 && 
                Array.IndexOf(loc_tmp_lock_dist, loc_i) == -1)
              {
                double loc_dist = 0.0;
                loc_axes.get(loc_i, ref loc_dist);

                if (loc_dist + (chk_head_transom.Checked ? -loc_width : loc_width) <
                  loc_ray_begin) continue;

                // If the INT DIST entry for the axis cannot be read, nothing is written, but the
                // toggle is still accepted.
                if (fmr.get(new object[] { "TRANSOM", "INT", "DIST", loc_i }, ref loc_dist))
                { loc_dist += (chk_head_transom.Checked ? -loc_width : loc_width); fmr.set(new object[] { "TRANSOM", "INT", "DIST", loc_i }, loc_dist); }

                loc_accept = true;
                break;
              }
            }

            // Reverts the checkbox and cancels the width recalculation; the reverted state is then
            // stored below, so the flag keeps its previous value.
            if (!loc_accept)
            {
              loc_recalc = false;
              chk_head_transom.Checked = !chk_head_transom.Checked;

              System.Windows.Forms.MessageBox.Show(
                Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            }
          }

          // The flag is stored as 1 or 0 even when the checkbox was reverted.
          if (chk_head_transom.Checked) fmr.lobjSet(args, 1);
          else fmr.lobjSet(args, 0);

          // Any change in an outer mullion width caused by the toggle is passed to
          // cpl_front_axis_width for axis 0 or axis nbr_mullion.
          if (loc_recalc)
          {
            double loc_new_inner_width = 0.0, loc_new_outer_width = 0.0;

            if (!fmr.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" },
              ref loc_new_inner_width))
              fmr.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" },
                ref loc_new_inner_width);
            if (!fmr.lobjGet(new object[] { "MULLION", "DIFFER", nbr_mullion, "WIDTH" },
              ref loc_new_outer_width))
              fmr.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" },
                ref loc_new_outer_width);

            if (loc_inner_width != loc_new_inner_width) 
              cpl_front_axis_width(fmr, "MULLION", 0, loc_inner_width,
                loc_new_inner_width);
            if (loc_outer_width != loc_new_outer_width) 
              cpl_front_axis_width(fmr, "MULLION", nbr_mullion, loc_outer_width,
                loc_new_outer_width);
          }

          ath_front_main_div_defaults();
        }         
      } 
      else if (key == "head_continuous")
      {
        args = new object[] { "TRANSOM", "HEAD", "STYLE" };
        string loc_style = "";
        // Axes are shifted only when a positive inset is stored and the stored style differs from
        // the checkbox; otherwise only the style is written.
        if (head_inset > 0 && head_inset != double.MaxValue && fmr.lobjGet(args, ref loc_style) &&
          (loc_style == "STORE") != chk_head_continuous.Checked)
        {
          // check if we have to move the specify transoms
          int[] loc_tmp_lock_dist = new int[0];
          int[] loc_tmp_lock_dlo = new int[0];
          fmr.lobjGet(new object[] { "TRANSOM", "LOCK", "DIST" }, ref loc_tmp_lock_dist);
          fmr.lobjGet(new object[] { "TRANSOM", "LOCK", "DLO" }, ref loc_tmp_lock_dlo);
          int loc_axis_right_border = 0;

          int[] loc_tmp_lock_axes = new int[0];
          if (fmr.lobjGet(new object[] { "TRANSOM", "LOCK", "AXIS" },
            ref loc_tmp_lock_axes) && loc_tmp_lock_axes.Length > 0)
          { Array.Sort(loc_tmp_lock_axes); loc_axis_right_border = loc_tmp_lock_axes[loc_tmp_lock_axes.Length - 1]; }

          double[] loc_array = new double[0];
          double loc_ray_begin = 0.0, loc_ray_end = 0.0;
          cpl_front_get_width(fmr, "TRANSOM", ref loc_array, ref loc_ray_begin,
            ref loc_ray_end);

          bool loc_accept = false;

          DataItem loc_axes = cpl_front_dist_to_mode(fmr, "TRANSOM", "DLO");
          for (int loc_i = transom; loc_i >= loc_axis_right_border; loc_i--)
          {
            if (Array.IndexOf(loc_tmp_lock_dlo, loc_i) == -1 &&
              Array.IndexOf(loc_tmp_lock_dist, loc_i) == -1)
            {
              double loc_dist = 0.0;
              loc_axes.get(loc_i, ref loc_dist);

              // Here the shift is the inset alone: up when the head becomes continuous, down when
              // it stops being continuous.
              if (loc_dist + (chk_head_continuous.Checked ? head_inset : -head_inset) <
                loc_ray_begin) continue;

              if (fmr.get(new object[] { "TRANSOM", "INT", "DIST", loc_i }, ref loc_dist))
              { loc_dist += (chk_head_continuous.Checked ? head_inset : -head_inset); fmr.set(new object[] { "TRANSOM", "INT", "DIST", loc_i }, loc_dist); }

              loc_accept = true;
              break;
            }
          }

          if (!loc_accept)
          {
            // On failure the checkbox is reverted, and the style written below follows the
            // reverted state.
            chk_head_continuous.Checked = !chk_head_continuous.Checked;

            System.Windows.Forms.MessageBox.Show(
              Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA",
              System.Windows.Forms.MessageBoxButtons.OK,
              System.Windows.Forms.MessageBoxIcon.Warning);
          }
        }
        // "STORE" marks a continuous head bar and "CAN" a non-continuous one; the sill uses the
        // same values.
        if (chk_head_continuous.Checked) fmr.lobjSet(args, "STORE");
        else fmr.lobjSet(args, "CAN");

        ath_front_main_div_defaults();
      }
      else if (key == "head_inset_pick") 
      { m_ret = 110; Close(); }
      else if (key == "head_inset")
      {
        double loc_ret = head_inset;

        tb_head_inset.getVal(ref loc_ret);
        args = new object[] { "TRANSOM", "HEAD", "INSET" };
        if (!cpl_front_chk_input(fmr, args, loc_ret))
          tb_head_inset.setVal(loc_ret = head_inset);

        // Only a value different from the current inset is stored, and only then is the dialog
        // refreshed.
        if (loc_ret != head_inset)
        {
          fmr.lobjSet(args, loc_ret);
          ath_front_main_div_defaults();
        }
      }
      else if (key == "head_mitre_left")
      {
        args = new object[] { "TRANSOM", "HEAD", "MITRE", "LEFT" };
        // Mitre flags are stored as 1 or 0 without any validation or axis change.
        if (chk_head_mitre_left.Checked) fmr.lobjSet(args, 1);
        else fmr.lobjSet(args, 0);

        ath_front_main_div_defaults();
      }
      else if (key == "head_mitre_right")
      { 
        args = new object[] { "TRANSOM", "HEAD", "MITRE", "RIGHT" };
        if (chk_head_mitre_right.Checked) fmr.lobjSet(args, 1);
        else fmr.lobjSet(args, 0);

        ath_front_main_div_defaults();
      }
      else if (key == "sill_transom")
      {
        args = new object[] { "TRANSOM", "SILL", "NBR" };

        if (chk_sill_transom.Checked && !cpl_front_chk_input(
          fmr, args, 1)) chk_sill_transom.Checked = false;
        else
        {
          // Compares with the state read at the start of the method; unlike the head branch, the
          // stored flag is not read again here.
          if (sill_transom != chk_sill_transom.Checked)
          {
            // check if we have to move the specify transoms
            int[] loc_tmp_lock_dist = new int[0];
            int[] loc_tmp_lock_dlo = new int[0];
            fmr.lobjGet(new object[] { "TRANSOM", "LOCK", "DIST" },
              ref loc_tmp_lock_dist);
            fmr.lobjGet(new object[] { "TRANSOM", "LOCK", "DLO" },
              ref loc_tmp_lock_dlo);

            // With no axis locks, axes 0 to transom are all tried. Locks {3, 2} sort to {2, 3}, so
            // the smallest lock, 2, becomes the exclusive bound and only axes 0 and 1 are tried.
            int loc_axis_left_border = transom + 1;


            int[] loc_tmp_lock_axes = new int[0];
            if (fmr.lobjGet(new object[] { "TRANSOM", "LOCK", "AXIS" },
              ref loc_tmp_lock_axes) && loc_tmp_lock_axes.Length > 0)
            { Array.Sort(loc_tmp_lock_axes); loc_axis_left_border = loc_tmp_lock_axes[0]; }

            double[] loc_array = new double[0];
            double loc_ray_begin = 0.0, loc_ray_end = 0.0;
            cpl_front_get_width(fmr, "TRANSOM", ref loc_array, ref loc_ray_begin,
              ref loc_ray_end);

            double loc_width = 0.0;
            fmr.lobjGet(new object[] { "TRANSOM", "SILL", "WIDTH" }, ref loc_width);
            // The sill side tests axis 0 for a distance lock, and the sill inset is added whenever set.
            // This differs from the head, where the inset is added only when the crossbar is not
            // continuous.
            if (Array.IndexOf(loc_tmp_lock_dist, 0) > -1) loc_width /= 2.0;
            if (sill_inset != double.MaxValue) loc_width += sill_inset;

            bool loc_accept = false;

            DataItem loc_axes = cpl_front_dist_to_mode(fmr, "TRANSOM", "DLO");
            // Searches upward from axis 0, mirroring the head branch, which searches downward from
            // the top.
            for (int loc_i = 0; loc_i < loc_axis_left_border; loc_i++)
            {
              if (Array.IndexOf(loc_tmp_lock_dlo, loc_i) == -1 &&
                Array.IndexOf(loc_tmp_lock_dist, loc_i) == -1)
              {
                double loc_dist = 0.0;
                loc_axes.get(loc_i, ref loc_dist);

                if (loc_dist + (chk_sill_transom.Checked ? -loc_width : loc_width) <
                  loc_ray_begin) continue;

                // If the chosen axis is 0, no distance is changed. Otherwise axis i and axis 0
                // move in opposite directions: enabling with width 40 lowers axis i by 40 and
                // raises axis 0 by 40.
                if (loc_i!=0)
                {
                  if (fmr.get(new object[] { "TRANSOM", "INT", "DIST", loc_i }, ref loc_dist))
                  { loc_dist += (chk_sill_transom.Checked ? -loc_width : loc_width); fmr.set(new object[] { "TRANSOM", "INT", "DIST", loc_i }, loc_dist); }
                  fmr.get(new object[] { "TRANSOM", "INT", "DIST", 0 }, ref loc_dist);
                  loc_dist += (chk_sill_transom.Checked ? loc_width : -loc_width); fmr.set(new object[] { "TRANSOM", "INT", "DIST", 0 }, loc_dist);
                }

                loc_accept = true;
                break;
              }
            }
            if (!loc_accept)
            {
              chk_sill_transom.Checked = !chk_sill_transom.Checked;

              System.Windows.Forms.MessageBox.Show(
                Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            }
          }

          // Stored as 1 or 0 even when the checkbox was reverted after a failed search.
          if (chk_sill_transom.Checked) fmr.lobjSet(args, 1);
          else fmr.lobjSet(args, 0);

          ath_front_main_div_defaults();
        }
      }
      else if (key == "sill_continuous")
      {
        // Unlike the head, this toggle never fails; it always moves axis 0 and stores the style.
        args = new object[] { "TRANSOM", "SILL", "STYLE" };

        bool loc_has_to_recalc = false;
        // The receptor sill count is read as a flag; only when it is set can the continuous case
        // consume the sill inset.
        fmr.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" },
          ref loc_has_to_recalc);

        DataItem dataRayZero = new DataItem();
        DataKey loc_key = new DataKey();
        loc_key.set(new object[] { "TRANSOM", "INT", "DIST" });
        // The whole INT DIST ray is edited in memory and written back once at the end; an empty
        // item stands in when it is missing.
        if (fmr != null) dataRayZero = fmr.get(loc_key);
        if (dataRayZero == null) dataRayZero = new DataItem();

        // A missing sill inset counts as zero from here on.
        if (sill_inset == double.MaxValue) sill_inset = 0;
        double dataZero = 0.0;
        dataRayZero.get(0, ref dataZero);
        double loc_width = 0.0;
        fmr.lobjGet(new object[] { "TRANSOM", "SILL", "WIDTH" }, ref loc_width);
        // Only half the sill bar width is used in the shift of axis 0.
        loc_width *= 0.5;

        if (chk_sill_continuous.Checked)
        {
          // With a receptor and a positive inset, the stored inset is cleared and added to the
          // first unlocked axis in 0 to transom.
          if (loc_has_to_recalc && sill_inset > 0)
          {
            fmr.lobjSet(new object[] { "TRANSOM", "SILL", "INSET" }, null);
            // check if we have to move the specify transoms
            int[] loc_tmp_lock_dist = new int[0];
            int[] loc_tmp_lock_dlo = new int[0];
            fmr.lobjGet(new object[] { "TRANSOM", "LOCK", "DIST" }, ref loc_tmp_lock_dist);
            fmr.lobjGet(new object[] { "TRANSOM", "LOCK", "DLO" }, ref loc_tmp_lock_dlo);

            for (int loc_i = 0; loc_i < transom + 1; loc_i++)
              if (Array.IndexOf(loc_tmp_lock_dlo, loc_i) == -1 &&
                Array.IndexOf(loc_tmp_lock_dist, loc_i) == -1)
              {
                double loc_dist = 0.0;
                if (dataRayZero.get(loc_i, ref loc_dist))
                {
                  loc_dist += sill_inset;
                  dataRayZero.set(loc_i, loc_dist);
                }
                break;
              }
          }

          // Axis 0 is read again because the loop above may have just changed it. With axis 0 =
          // 100, inset 10 and half width 20, that axis becomes 110 and then 110 - 30 = 80.
          dataRayZero.get(0, ref dataZero);
          dataZero -= (sill_inset + loc_width);
        }
        else dataZero += (sill_inset + loc_width);

        dataRayZero.set(0, dataZero);
        fmr.set(loc_key, dataRayZero);

        if (chk_sill_continuous.Checked) fmr.lobjSet(args, "STORE");
        else fmr.lobjSet(args, "CAN");

        ath_front_main_div_defaults();
      }
      else if (key == "sill_inset_pick")
      { m_ret = 111; Close(); }
      else if (key == "sill_inset")
      {
        double loc_ret = sill_inset;

        tb_sill_inset.getVal(ref loc_ret);

        args = new object[] { "TRANSOM", "SILL", "INSET" };
        if (!cpl_front_chk_input(fmr, args, loc_ret))
          tb_sill_inset.setVal(loc_ret = sill_inset);

        // As with the head inset, only a changed value is stored and refreshed.
        if (loc_ret != sill_inset)
        {
          fmr.lobjSet(args, loc_ret);
          ath_front_main_div_defaults();
        }

      }
      else if (key == "sill_mitre_left")
      {
        args = new object[] { "TRANSOM", "SILL", "MITRE", "LEFT" };
        if (chk_sill_mitre_left.Checked) fmr.lobjSet(args, 1);
        else fmr.lobjSet(args, 0);

        ath_front_main_div_defaults();
      }
      else if (key == "sill_mitre_right")
      {
        args = new object[] { "TRANSOM", "SILL", "MITRE", "RIGHT" };
        if (chk_sill_mitre_right.Checked) fmr.lobjSet(args, 1);
        else fmr.lobjSet(args, 0);

        ath_front_main_div_defaults();
      }

      // Every branch, including the two that close the dialog, reaches this point, so the file is
      // closed once per call.
      DtaFilePointer.close(ref fmr);
    }
  }
}
