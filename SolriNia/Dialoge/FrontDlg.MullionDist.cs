/*
 * Prepares the mullion distance lists and the background graphic of the front dialog from the
 * opened FRONT data and the "*FRONT*" configuration. The edit mode MODE decides which popup is
 * shown and which lock lists apply. The current entry from ACT is checked against the key list of
 * di_dist, and the entry that survives is written back to ACT. From that entry, the direct and
 * second locks and the free dimension areas, the method fills the three grids, sets read-only
 * cells and context menu states, and in AXIS mode fills the mullion size boxes. It then builds the
 * active axes, the remaining area indices and the lock markers, sets them on the "*FRONT*" item
 * and passes that item with the still-open file to cpl_dcl_image_front1. The file is closed and
 * m_dist_defaults_is_running is cleared only after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Cpl_Net;
using SolriNia.Controls;

namespace SolriNia.Dialoge {
  /// <summary>
  /// Formular zur Gestaltung der 'Ansicht Innen'
  /// </summary>
  public partial class FrontDlg : Basics.CplForm {

    /// <summary>
    /// Standard-Distanzlisten auf das Formular setzen
    /// </summary>
    public void ath_front_mullion_dist_defaults() {
      // Raised for the whole run and reset only on the last line, after the file has been closed.
      this.m_dist_defaults_is_running = true;
      object[] o2;

      // Scratch buffer reused for every list stored as doubles; each read below resets it first so
      // an earlier list never leaks in.
      double[] lst_loc = new double[0];

      DataItem di_dist = new DataItem();

      DataItem mullion_types = null;

      Ename ename = new Cpl_Net.Ename();
      // If editObj returns false, fp stays this unopened pointer, and every later read and the
      // final close go to it.
      DtaFilePointer fp = new DtaFilePointer();

//---------------------------------------Opening the FRONT_Dat
      if (Main.editObj(ref ename, "FRONT"))
        fp = DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kReadWrite, ename);
      
      // Konsole der Ansicht Innen holen
      String cons = "";
      fp.lobjGet("CONS", ref cons);

//---------------------------------------DataItemPointer aus dem FRONT_Dat holen
      

      mullion_types = cpl_front_mullion_types(fp);

      // Prüfung auf Zwangsgleichheit
      bool force_equal = false;
      // Force-equal is set only when the EQUAL entry exists and holds exactly 1; a missing entry
      // leaves flag at 0.
      int flag = 0;
      int i;
      if (fp.lobjGet(new object[] { "MULLION", "EQUAL" }, ref flag) && flag == 1)
        force_equal = true;

      // aktuell verwendeten Pfostentyp holen
      string mullion_type = "";
      // The configured type is kept only if it is one of the keys of mullion_types; otherwise the
      // first key replaces it, e.g. keys {"INT","OUT"} and a configured "X" give "INT". With no
      // keys the configured value stays unchanged.
      Main.cfgGet(new object[] { "*FRONT*", "MULLION", "TYPE" }, ref mullion_type);
      var o1 = new object[0];
      if (mullion_types != null)
        mullion_types.getKeyList(ref o1);
      if (o1.Length > 0 && Array.IndexOf(o1, mullion_type) == -1)
        mullion_type = (o1[0]).ToString();

      // aktuell verwendete Edit-Modus holen
      string mode = "";
      Main.cfgGet(new object[] { "*FRONT*", "MULLION", "MODE" }, ref mode);

      // Any value other than PROP, AXIS, DLO or DIST, including an empty string, closes all
      // popups; later sections branch on the same mode strings.
      switch (mode) {
        case "PROP": athFlowLayoutForPopup4.UpdateView(athModalPopup4);
          break;
        case "AXIS":
          athFlowLayoutForPopup4.UpdateView(athModalPopup5);
          break;
        case "DLO":
          athFlowLayoutForPopup4.UpdateView(athModalPopup7);
          break;
        case "DIST":
          athFlowLayoutForPopup4.UpdateView(athModalPopup8);
          break;
        default: athFlowLayoutForPopup4.CloseAll();
          break;
      }

//---------------------------------------DataItemPointer aus dem DataItemPointer 'MullionTypes' holen
      // den DataItemPointer für die Pfosten ohne vorgesetztem Kompartiment
      // holen
      di_dist = cpl_front_dist_to_mode(fp, "MULLION", mode);

      // den maximalen zulässigen Index holen
      int i_max = int.MaxValue;

      // A single key becomes i_max directly. With several keys, the loop overwrites i_max with the
      // larger key of each adjacent pair, so the last pair decides, e.g. keys {0,1,2,3} end with
      // max(2,3)=3. With no keys i_max stays int.MaxValue.
      o1 = new object[0];
      if (di_dist != null)
        di_dist.getKeyList(ref o1);
      if (o1.Length == 1)
        i_max = (int)o1[0];
      else if (o1.Length > 1)
        for (int i2 = 0; i2 < o1.Length - 1; i2++) {
          if (o1[i2].GetType() == typeof(Int32))
            i_max = Math.Max((int)o1[i2], (int)o1[i2 + 1]);
        }

      // die Anzahl der Mullions in der letzten Bearbeitung holen
      int axis_nbr = 0;
      // The stored NBR is incremented by one; axis_nbr is used only in the DLO marker loop to
      // decide whether axis o+1 takes the OUT width, e.g. NBR 3 gives 4, so o+1 == 4 reads OUT.
      fp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref axis_nbr);
      // ... und auf die Anzahl Achsen normalisieren
      axis_nbr++;

      // den letzten aktuellen Wert holen
      int[] act_mullion = new int[0];
      lst_loc = new double[0];
      // ACT is first read as a double array and converted to ints. If that read fails, it is
      // read as an int array instead; with no entries act_mullion falls back to { 0 }.
      if (Main.cfgGet(new object[] { "*FRONT*", "MULLION", "ACT" }, ref lst_loc)) { // active number was a double befor
        for (i = 0; i < lst_loc.Length; i++)
          act_mullion = CplArray.Append<int>(act_mullion, Convert.ToInt32(lst_loc[i]));
      }
      else { // active number is an integer
        Main.cfgGet(new object[] { "*FRONT*", "MULLION", "ACT" }, ref act_mullion);
      }
      if (act_mullion.Length == 0) // default
        act_mullion = new int[] { 0 };

      // prüfen, ob der letzte aktuelle Wert
      // noch in der DataItemPointer-Liste zulässig ist
      o1 = new object[0];
      if (di_dist != null)
        di_dist.getKeyList(ref o1);
      // Copying object[] into int[] unboxes each key, so every key of di_dist must be a boxed
      // Int32 here and in the later copies.
      int[] axis_lst2 = new int[o1.Length];
      if (o1.Length > 0) {
        o1.CopyTo(axis_lst2, 0);
      }

      // Only the first ACT entry is kept, and only if it is a key of di_dist; otherwise the
      // selection falls back to 0. Example: ACT {5,6} with keys 0..3 becomes {0}, ACT {2,3}
      // becomes {2}.
      if (axis_lst2.Length > 0 && Array.IndexOf(axis_lst2, act_mullion[0]) != -1)
        act_mullion = new int[] { act_mullion[0] };
      else // set default
        act_mullion = new int[] { 0 };
      // This single validated index drives every later lock check, row selection and marker
      // choice. It is written back to ACT before the grids are filled.
      int current_mullion_axis = act_mullion[0];

      // die aktuellen Aktiven wieder im FRONT_Dat sichern
      Main.cfgSet(new object[] { "*FRONT*", "MULLION", "ACT" }, act_mullion);

//---------------------------------------- LOCKED Einträge aus dem FRONT_Dat holen

      int[] mul_lock_ax = new int[0];
      // The lock list used for menus and icons depends on the mode: LOCK AXIS, DLO or DIST. PROP
      // or an empty mode leaves it empty. Values are stored as doubles and converted to ints.
      if (mode == "AXIS") {
        // die Indexe der gesperrten Pfostenachsen holen
        lst_loc = new double[0];
        if (fp.lobjGet(new object[] { "MULLION", "LOCK", "AXIS" }, ref lst_loc)) {
          for (i = 0; i < lst_loc.Length; i++)
            mul_lock_ax = CplArray.Append<int>(mul_lock_ax, Convert.ToInt32(lst_loc[i]));
        }
      }
      else if (mode == "DLO") {
        // die Indexe der gesperrten Pfostenlichten holen
        lst_loc = new double[0];
        if (fp.lobjGet(new object[] { "MULLION", "LOCK", "DLO" }, ref lst_loc)) {
          for (i = 0; i < lst_loc.Length; i++)
            mul_lock_ax = CplArray.Append<int>(mul_lock_ax, Convert.ToInt32(lst_loc[i]));
        }
      }
      else if (mode == "DIST") {
        // die Indexe der gesperrten Pfostenabstände holen
        lst_loc = new double[0];
        if (fp.lobjGet(new object[] { "MULLION", "LOCK", "DIST" }, ref lst_loc)) {
          for (i = 0; i < lst_loc.Length; i++)
            mul_lock_ax = CplArray.Append<int>(mul_lock_ax, Convert.ToInt32(lst_loc[i]));
        }
      }

      // Second locks come from cpl_front_locked_second for the same mode key and stay empty for
      // PROP or no mode.
      int[] mul_second_lock = new int[0];
      if (mode == "AXIS") {
        mul_second_lock = cpl_front_locked_second(fp, "MULLION", "AXIS");
      }
      else if (mode == "DLO") {
        mul_second_lock = cpl_front_locked_second(fp, "MULLION", "DLO");
      }
      else if (mode == "DIST") {
        mul_second_lock = cpl_front_locked_second(fp, "MULLION", "DIST");
      }

      o1 = new object[0];
      if (di_dist != null)
        di_dist.getKeyList(ref o1);
      int[] axis_lst4 = new int[o1.Length];
      if (o1.Length > 0) {
        o1.CopyTo(axis_lst4, 0);
      }

      // Unlocked entries are all keys minus the union of both lock lists, e.g. keys {0,1,2,3},
      // direct {1}, second {3} give {0,2}.
      int[] mul_unlock = CplArray.SetDiff(axis_lst4, CplArray.SetUnion(mul_lock_ax, mul_second_lock));

//---------------------------------------- Nichtmodifizierbarkeit

      int[][] zero_areas = cpl_front_axis_free_areas(fp, "MULLION", false);
      
      // The free area groups are flattened into one index list, which is used only for membership
      // tests.
      int[] mul_without_dims = new int[0];
      i = 0;
      for (; i < zero_areas.Length; i++) {
        mul_without_dims = CplArray.Append<int>(mul_without_dims, zero_areas[i]);
      }

      // In AXIS mode axis locking is always allowed; in the other modes only when the current
      // entry lies in one of the free areas.
      bool is_lock_axis_possible = false;
      if (mode == "AXIS" || (mul_without_dims.Length > 0 && Array.IndexOf(mul_without_dims, current_mullion_axis) != -1))
        is_lock_axis_possible = true;

      // act_mullion holds exactly one entry here, so this is true only when the current entry is
      // directly locked.
      bool is_lock_mode_possible = false;
      if (CplArray.SetSect<int>(act_mullion, mul_lock_ax).Length > 0)
        is_lock_mode_possible = true;

      // True only when the current entry carries a second lock.
      bool is_lock_second_possible = false;
      if (CplArray.SetSect<int>(act_mullion, mul_second_lock).Length > 0)
        is_lock_second_possible = true;

      // Toggling a lock needs at least two unlocked entries and a current entry that is either
      // unlocked or directly locked. Outside AXIS it also needs is_lock_axis_possible. Example:
      // keys {0,1,2}, direct lock {0}, current 0 gives unlocked {1,2} and true. If only {2} were
      // unlocked, the result would be false.
      bool is_lock_unlock_possible = false;
      if (mode == "AXIS") {
        bool has_several_unlocked = (mul_unlock.Length <= 1 ? false : true);
        int act_unlocked_flag;
        if (mul_unlock.Length <= 0 || Array.IndexOf(mul_unlock, current_mullion_axis) == -1)
          act_unlocked_flag = 0;
        else
          act_unlocked_flag = 1;
        bool is_act_unlocked = (act_unlocked_flag == 0 ? false : true);
        int act_locked_flag;
        if (mul_lock_ax.Length <= 0 || Array.IndexOf(mul_lock_ax, current_mullion_axis) == -1)
          act_locked_flag = 0;
        else
          act_locked_flag = 1;
        bool is_act_locked = (act_locked_flag == 0 ? false : true);

        if (has_several_unlocked && (is_act_unlocked || is_act_locked))
          is_lock_unlock_possible = true;
      }
      else {
        bool has_several_unlocked = (mul_unlock.Length <= 1 ? false : true);
        int act_unlocked_flag;
        if (mul_unlock.Length <= 0 || Array.IndexOf(mul_unlock, current_mullion_axis) == -1)
          act_unlocked_flag = 0;
        else
          act_unlocked_flag = 1;
        bool is_act_unlocked = (act_unlocked_flag == 0 ? false : true);
        int act_locked_flag;
        if (mul_lock_ax.Length <= 0 || Array.IndexOf(mul_lock_ax, current_mullion_axis) == -1)
          act_locked_flag = 0;
        else
          act_locked_flag = 1;

        bool is_act_locked = (act_locked_flag == 0 ? false : true);

        if ((has_several_unlocked && is_lock_axis_possible != false) && (is_act_unlocked || is_act_locked))
          is_lock_unlock_possible = true;
      }


//---------------------------------------Entfernen/Einfügen normieren

      DataItem di_axis = null;
      bool can_multi_normed = false;

      // Equalising is considered only in DIST and DLO mode. PREV and NEXT of the current axis are
      // written back only when they are non-empty.
      if (mode == "DIST" || mode == "DLO") {
        di_axis = cpl_front_axis_modifiable(fp, "MULLION", current_mullion_axis);

        int[] prev = new int[0];
        di_axis.get("PREV", ref prev);

        int[] next = new int[0];
        di_axis.get("NEXT", ref next);

        if (prev.Length > 0)
          di_axis.set("PREV", prev);

        if (next.Length > 0)
          di_axis.set("NEXT", next);

        // The two lock lists are concatenated without removing duplicates, which is harmless since
        // only membership is tested.
        int[] mullion_lock = CplArray.Append<int>(mul_lock_ax, mul_second_lock);

        // Equalising is enabled when no lock exists at all or when the current entry is in neither
        // lock list, provided di_axis is set.
        if (mullion_lock.Length > 0 && Array.IndexOf<int>(mullion_lock, current_mullion_axis) == -1 && di_axis != null)
          can_multi_normed = true;
        else if (mullion_lock.Length == 0 && di_axis != null)
          can_multi_normed = true;
      }

//---------------------------------------in das Formular einsetzen

      if (mode == "DIST" || mode == "DLO" || mode == "AXIS") {
        // Only the grid of the active mode gets fresh headers; the texts come from the message
        // table with the given German defaults.
        switch (mode) {
          case "DIST":
            dgv_dist_lst_dist.Columns[0].HeaderText = Main.getMsg("ATH_FRONT_117", "Feld");
            dgv_dist_lst_dist.Columns[1].HeaderText = Main.getMsg("ATH_FRONT_090", "Achsabstand");
            break;
          case "DLO":
            dgv_dist_lst_dlo.Columns[0].HeaderText = Main.getMsg("ATH_FRONT_117", "Feld");
            dgv_dist_lst_dlo.Columns[1].HeaderText = Main.getMsg("ATH_FRONT_091", "Lichte");
            break;
          case "AXIS":
            dgv_dist_lst_axis.Columns[0].HeaderText = Main.getMsg("ATH_FRONT_118", "Pfosten");
            dgv_dist_lst_axis.Columns[1].HeaderText = Main.getMsg("ATH_FRONT_092", "Achsmass");
            break;
        }

        var o4 = new object[0];
        if (di_dist != null)
          di_dist.getKeyList(ref o4);
        // Keys are sorted so rows are filled in ascending order. Each key is used directly as its
        // row index and shown one-based, e.g. key 0 appears as field 1.
        Array.Sort(o4);
        foreach (var o in o4) {
          int i3 = (int)o;           
          double d_loc = 0.0;
          di_dist.get(i3, ref d_loc);
          Image image = null;
          // A direct lock shows the first lock image and takes precedence over the second-lock
          // image; both are passed through ResizeMe with 17.
          if (mul_lock_ax.Length > 0 && Array.IndexOf(mul_lock_ax, i3) != -1) {
            image = SolriNia.Properties.Resources.schloß01;
            image = ResizeMe(image, 17);
          }
          else if (mul_second_lock.Length > 0 && Array.IndexOf(mul_second_lock, i3) != -1) {
            image = SolriNia.Properties.Resources.schloß02;
            image = ResizeMe(image, 17);
          }

          // The distance and clear-opening grids get the same three values. The axis grid gets a
          // fourth value, the is_differ image, when a MULLION DIFFER entry for the key exists in
          // the file.
          o2 = new object[] { (i3 + 1), d_loc, image };         
          dgv_dist_lst_dist.UpdateLine(i3, o2);
          dgv_dist_lst_dlo.UpdateLine(i3, o2);
          DataItem dataItem = null;
          var dkey = new DataKey();
          dkey.set(new object[] { "MULLION", "DIFFER", i3 });
          if (fp != null)
            dataItem = fp.get(dkey);
          if (dataItem != null)
            o2 = new object[] { (i3 + 1), d_loc, image, SolriNia.Properties.Resources.is_differ };
          else
            o2 = new object[] { (i3 + 1), d_loc, image, null };
          dgv_dist_lst_axis.UpdateLine(i3, o2);
        }


        // überflüssige Pfosten in allen 3 Listen entfernen
        dgv_dist_lst_dist.RemoveLinesFrom(o4.Length);
        // Removing rows from o4.Length onward leaves one row per key only when the keys run
        // contiguously from 0, since the keys double as row indices.
        dgv_dist_lst_dlo.RemoveLinesFrom(o4.Length);  
        dgv_dist_lst_axis.RemoveLinesFrom(o4.Length); 

        int ix = act_mullion[0];
        if (o4.Length > 0) {
          if (!m_dist_lst_is_running) {
            // Row ix must exist, which relies on act_mullion[0] being a list key after the check
            // above. An empty list selects no row.
            dgv_dist_lst_dist.CurrentCell = dgv_dist_lst_dist.Rows[ix].Cells[1];
            dgv_dist_lst_dlo.CurrentCell = dgv_dist_lst_dlo.Rows[ix].Cells[1];
            dgv_dist_lst_axis.CurrentCell = dgv_dist_lst_axis.Rows[ix].Cells[1];
          }
          // Rows are selected even while the list handler is running; only the current cell
          // assignment above is skipped then.
          dgv_dist_lst_dist.Rows[ix].Selected = true;
          dgv_dist_lst_dlo.Rows[ix].Selected = true;
          dgv_dist_lst_axis.Rows[ix].Selected = true;
        }
        // Focus goes to the grid of the active mode; the other two grids are still filled and kept
        // in step.
        if (mode == "DIST")
          dgv_dist_lst_dist.Focus();
        else if (mode == "DLO")
          dgv_dist_lst_dlo.Focus();
        else if (mode == "AXIS")
          dgv_dist_lst_axis.Focus();

        bool b2 = true;
        dgv_dist_lst_dist.Enabled = b2;
        dgv_dist_lst_dlo.Enabled = b2;
        dgv_dist_lst_axis.Enabled = b2;

        // Column 1 of a row is editable only when the row is in neither lock list and either the
        // mode is AXIS or the row lies in a free area. Example in DIST mode: a locked row is
        // read-only, and so is an unlocked row outside every free area.
        foreach (var object2 in o4) {
          int i3 = (int)object2;  
    
          bool lock_this_mul = false;
          if (mul_lock_ax.Length > 0 && Array.IndexOf(mul_lock_ax,
                                                      i3) != -1)
            lock_this_mul = true;

          bool second_lock_this_mul = false;
          if (mul_second_lock.Length > 0 && Array.IndexOf(mul_second_lock,
                                                          i3) != -1)
            second_lock_this_mul = true;

          bool without_dims_pos = false;
          if (mode == "AXIS" || (mul_without_dims.Length > 0 && Array.IndexOf(mul_without_dims, i3) != -1)) without_dims_pos = true;

          
          dgv_dist_lst_dist.setReadOnly(i3, 1, !(!lock_this_mul && !second_lock_this_mul) || !without_dims_pos);
          dgv_dist_lst_dlo.setReadOnly(i3, 1, !(!lock_this_mul && !second_lock_this_mul) || !without_dims_pos);
          dgv_dist_lst_axis.setReadOnly(i3, 1, !(!lock_this_mul && !second_lock_this_mul) || !without_dims_pos);
        }

        // Picking a distance is enabled only when the current entry has no lock of either kind and
        // axis locking is possible.
        context_dist_dist_pick.Enabled = (!is_lock_mode_possible && !is_lock_second_possible && is_lock_axis_possible != false ? true : false);
        context_dlo_dist_pick.Enabled = (!is_lock_mode_possible && !is_lock_second_possible && is_lock_axis_possible != false ? true : false);
        context_axis_dist_pick.Enabled = (!is_lock_mode_possible && !is_lock_second_possible && is_lock_axis_possible != false ? true : false);

        // The lock check mark mirrors a direct lock on the current entry. The item stays enabled
        // while the entry is locked, so it can still be unlocked even when a new lock would not be
        // allowed.
        context_axis_is_lock.Checked = (is_lock_mode_possible ? true : false);
        context_dlo_is_lock.Checked = (is_lock_mode_possible ? true : false);
        context_dist_is_lock.Checked = (is_lock_mode_possible ? true : false);

        context_axis_is_lock.Enabled = (!is_lock_unlock_possible && !is_lock_mode_possible ? false : true);
        context_dlo_is_lock.Enabled = (!is_lock_unlock_possible && !is_lock_mode_possible ? false : true);
        context_dist_is_lock.Enabled = (!is_lock_unlock_possible && !is_lock_mode_possible ? false : true);

        // Unlock-all depends only on the direct lock list; second locks do not enable it.
        context_axis_unlock_all.Enabled = ((mul_lock_ax == null) || mul_lock_ax.Length <= 0 ? false : true);
        context_dlo_unlock_all.Enabled = ((mul_lock_ax == null) || mul_lock_ax.Length <= 0 ? false : true);
        context_dist_unlock_all.Enabled = ((mul_lock_ax == null) || mul_lock_ax.Length <= 0 ? false : true);

        context_dist_equal_all.Enabled = (can_multi_normed ? true : false);
        context_dlo_equal_all.Enabled = (can_multi_normed ? true : false);

        // Adding an axis is blocked while the current entry is locked in either list.
        context_dist_axis_add.Enabled = (!is_lock_mode_possible && !is_lock_second_possible ? true : false);
        context_dlo_axis_add.Enabled = (!is_lock_mode_possible && !is_lock_second_possible ? true : false);

        // Removing an axis additionally requires cpl_front_chk_axis_removable to accept the
        // current axis.
        context_axis_axis_rem.Enabled = (!is_lock_mode_possible && !is_lock_second_possible && cpl_front_chk_axis_removable(fp, "MULLION", current_mullion_axis) ? true : false);
      }

      // The first axis and the axis equal to i_max use the OUT sizes, all others INT; e.g. with
      // i_max 3, axes 0 and 3 read OUT and axes 1 and 2 read INT. A DIFFER entry overrides this
      // and makes the boxes editable; otherwise the shared sizes are shown disabled.
      if (mode == "AXIS") {
        DataItem dd = new DataItem();
        DataKey dkey = new DataKey();
        dkey.set(new object[] { "MULLION", "DIFFER", current_mullion_axis });
        if (fp != null)
          dd = fp.get(dkey);
        string type = "INT";
        if (current_mullion_axis == 0) type = "OUT";
        else if (i_max == current_mullion_axis) type = "OUT";
        if (dd != null) {
          chk_is_differ.Checked = true;
          double d_loc = 0.0;
          dd.get("WIDTH", ref d_loc);
          tb_width4.setVal(d_loc);
          // d_loc is reset before each read so a missing key shows 0 instead of the previous
          // value.
          d_loc = 0.0;
          dd.get("DEPTH", ref d_loc);
          tb_depth4.setVal(d_loc);
          d_loc = 0.0;
          dd.get("GAP", ref d_loc);
          tb_gap4.setVal(d_loc);
          d_loc = 0.0;
          dd.get("STOCK", ref d_loc);
          tb_stock4.setVal(d_loc);
          tb_width4.Enabled = true;
          tb_depth4.Enabled = true;
          tb_gap4.Enabled = true;
          tb_stock4.Enabled = true;
        }
        else {
          chk_is_differ.Checked = false;

          double d_loc = 0.0;
          fp.lobjGet(new object[] { "MULLION", type, "WIDTH" }, ref d_loc);
          tb_width4.setVal(d_loc);

          d_loc = 0.0;
          fp.lobjGet(new object[] { "MULLION", type, "DEPTH" }, ref d_loc);
          tb_depth4.setVal(d_loc);

          d_loc = 0.0;
          fp.lobjGet(new object[] { "MULLION", type, "GAP" }, ref d_loc);
          tb_gap4.setVal(d_loc);

          d_loc = 0.0;
          fp.lobjGet(new object[] { "MULLION", type, "STOCK" }, ref d_loc);
          tb_stock4.setVal(d_loc);

          tb_width4.Enabled = false;
          tb_depth4.Enabled = false;
          tb_gap4.Enabled = false;
          tb_stock4.Enabled = false;
        }
      }

//---------------------------------------ACT in Dialog aktualisieren

      int[] act_mul_areas = new int[0];
      // In DIST and DLO mode, the free area group that contains the current entry is copied; if
      // several groups contain it, the last one wins.
      if (mode == "DIST" || mode == "DLO") {
        foreach (var o in zero_areas) {
          if (o.Length > 0 && Array.IndexOf(o, current_mullion_axis) != -1) {
            act_mul_areas = new int[o.Length];
            o.CopyTo(act_mul_areas, 0);
          }
        }
      }

      // The area gets one index past its end. A single index a becomes {a, a+1}. For longer lists,
      // the loop keeps the larger value of the final adjacent pair and appends that plus one, e.g.
      // {1,2,3} becomes {1,2,3,4}.
      int last_mullion_index = Int32.MaxValue;
      if (act_mul_areas.Length == 1)
        act_mul_areas = CplArray.Append<int>(act_mul_areas, act_mul_areas[0] + 1);
      else if (act_mul_areas.Length > 1) {
        for (int i2 = 0; i2 < act_mul_areas.Length - 1; i2++) {
          if (act_mul_areas[i2].GetType() == typeof(Int32))
            last_mullion_index = Math.Max(act_mul_areas[i2], act_mul_areas[i2 + 1]);
        }

        act_mul_areas = CplArray.Append<int>(act_mul_areas, last_mullion_index + 1);
      }

      int[] mullion_axis = new int[0];

      // The active axes depend on the mode. An empty mode gives none. PROP with force-equal gives
      // all keys, PROP with type OUT gives {0, i_max}, and other PROP cases give the keys without
      // i_max and 0. AXIS gives the current entry, and DIST or DLO give the current entry and the
      // next one.
      if (mode.Length == 0) { //('direct edit')
      }
      else if (mode == "PROP") {
        if (force_equal) {
          o1 = new object[0];
          if (di_dist != null) {
            di_dist.getKeyList(ref o1);
            mullion_axis = new int[o1.Length];
            if (o1.Length > 0) {
              o1.CopyTo(mullion_axis, 0);
            }
          }
        }
        else if (mullion_type == "OUT")
          mullion_axis = new int[] { 0, i_max };
        else {
          o1 = new object[0];
          if (di_dist != null)
            di_dist.getKeyList(ref o1);

          // i_max and then 0 are taken out of the key list, e.g. keys {0,1,2,3} with i_max 3 leave
          // {1,2}; if nothing remains, mullion_axis stays empty.
          o1 = CplArray.Remove(o1, i_max);
          object o = 0;
          var o3 = new object[0];
          o3 = CplArray.Remove(o1, o);
          if (o3.Length > 0) {
            mullion_axis = new int[o3.Length];
            o3.CopyTo(mullion_axis, 0);
          }
        }
      }
      else if (mode == "AXIS") {
        // nur die Zulässigen
        if (act_mullion.Length > 0) {
          mullion_axis = new int[act_mullion.Length];
          act_mullion.CopyTo(mullion_axis, 0);
        }
      }
      else {
        mullion_axis = new int[0];
        int[] axis_lst3 = act_mullion;

        foreach (var ai in axis_lst3) {
          // Each entry adds itself and its successor, e.g. current 2 gives {2,3}.
          mullion_axis = CplArray.Append<int>(mullion_axis, new int[] {ai, ai + 1});
        }
      }

      // die aktiven Achsen aus act_mul_areas löschen
      if (act_mul_areas.Length > 0) {
        // Active axes are removed from the area so AREA holds only the other indices, e.g. area
        // {1,2,3,4} and active {2,3} leave {1,4}.
        foreach (var ax in mullion_axis) {
          act_mul_areas = CplArray.Remove<int>(act_mul_areas, ax);
        }
      }


//---------------------------------------Bereich im Grafischen Dialog holen/einsetzen

      Cpl_Net.Point3dArray pt = new Cpl_Net.Point3dArray();

      // All three lock lists are read again regardless of mode, because the markers show every
      // kind of lock at once.
      var mullion_locks = new int[0];
      lst_loc = new double[0];
      if (fp.lobjGet(new object[] { "MULLION", "LOCK", "AXIS" }, ref lst_loc)) {
        for (i = 0; i < lst_loc.Length; i++)
          mullion_locks = CplArray.Append(mullion_locks, Convert.ToInt32(lst_loc[i]));
      }

      var mullion_lock_dlo = new int[0];
      lst_loc = new double[0];
      if (fp.lobjGet(new object[] { "MULLION", "LOCK", "DLO" }, ref lst_loc)) {
        for (i = 0; i < lst_loc.Length; i++)
          mullion_lock_dlo = CplArray.Append(mullion_lock_dlo, Convert.ToInt32(lst_loc[i]));
      }

      var mullion_lock_dist = new int[0];
      lst_loc = new double[0];
      if (fp.lobjGet(new object[] { "MULLION", "LOCK", "DIST" }, ref lst_loc)) {
        for (i = 0; i < lst_loc.Length; i++)
          mullion_lock_dist = CplArray.Append<int>(mullion_lock_dist, Convert.ToInt32(lst_loc[i]));
      }
      var locked_free_area = new Cpl_Net.VertexArray();
      
      double mullion_width = 0.0;
      // The returned size scales every marker offset and tick length below.
      mullion_width = cpl_front_lock_size(fp);

      bool is_lock_possible = false;
      if (mode == ("AXIS") || mode == ("DLO") || mode == ("DIST")) {
        is_lock_possible = true;
      }

      bool is_locks_used = false;
      if (mullion_locks.Length > 0 || mullion_lock_dlo.Length > 0 || mullion_lock_dist.Length > 0) {
        is_locks_used = true;
      }

      // Markers are built only in AXIS, DLO or DIST mode and only when at least one lock of any
      // kind exists. Axis positions come from the AXIS-mode distance item, keyed by axis index.
      if (is_lock_possible && is_locks_used) {
        DataItem di = cpl_front_dist_to_mode(fp, "MULLION", "AXIS");

        double height = 0.0;
        fp.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref height);
        // Axis lock markers sit 0.8 lock sizes above the rough height, e.g. height 2000 and size
        // 50 give 2040.
        double h = height + 0.8 * mullion_width;
        foreach (var o in mullion_locks) {
          double x1 = 0.0;
          di.get(o, ref x1);
          pt.insertAt(0, new Point3d(x1, h, 0.0));
        }

        height = 0.0;
        fp.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref height);
        // Distance and clear-opening markers share this higher row, e.g. 2000 + 2*50 = 2100; h
        // keeps this value for the DLO loop.
        h = height + 2 * mullion_width;
        foreach (var o in mullion_lock_dist) {
          double x0 = 0.0;
          di.get(o, ref x0);
          Point3d p0 = new Point3d(x0, h, 0.0);
          x0 = 0.0;
          di.get(o + 1, ref x0);
          Point3d p1 = new Point3d(x0, h, 0.0);
          // The baseline runs from axis o to axis o+1. At each end a tick is built with Main.polar
          // along the angle Main.gVxWrad gives for that end of the vertex, reaching from +0.5 to
          // -2.5 lock sizes.
          Vertex v1 = new Vertex(p0, p1, 0.0);

          // Zeiger
          Point3d p21 = Main.polar(p0, Main.gVxWrad(v1, p0),
                                   0.5 * mullion_width);
          Point3d p22 = Main.polar(p0, Main.gVxWrad(v1, p0),
                                  -2.5 * mullion_width);
          Point3d p23 = Main.polar(p1, Main.gVxWrad(v1, p1),
                                   0.5 * mullion_width);
          Point3d p24 = Main.polar(p1, Main.gVxWrad(v1, p1),
                                  -2.5 * mullion_width);
          locked_free_area.append(new Vertex(p0, p1));
          locked_free_area.append(new Vertex(p21, p22));
          locked_free_area.append(new Vertex(p23, p24));

          double x2 = 0.0;
          di.get(o, ref x2);
          double x3 = 0.0;
          di.get(o + 1, ref x3);
          // The marker point is the midpoint of the two axis positions, e.g. 0 and 1200 give 600.
          double x = 0.5 * (x2 + x3);
          pt.insertAt(0, new Point3d(x, h, 0.0));
        }

        foreach (var o in mullion_lock_dlo) {
          double x4 = 0.0;
          DataKey dkey = new DataKey();
          dkey.set(new object[] { "MULLION", "DIFFER", o });
          var o3 = Main.lobjDir(fp, dkey);

          // The width at axis o comes from its DIFFER entry when that directory is non-empty;
          // otherwise axis 0 uses the OUT width and any other axis the INT width.
          if (o3 != null && o3.Length > 0)
            fp.lobjGet(new object[] { "MULLION", "DIFFER", o, "WIDTH" }, ref x4);
          else if (o == 0)
            fp.lobjGet(new object[] {"MULLION", "OUT", "WIDTH"}, ref x4);
          else
            fp.lobjGet(new object[] {"MULLION", "INT", "WIDTH"}, ref x4);

          double x5 = 0.0;
          dkey = new DataKey();
          dkey.set(new object[] { "MULLION", "DIFFER", o + 1 });
          o3 = Main.lobjDir(fp, dkey);
          // For the far end, the OUT width applies when o+1 equals axis_nbr, the stored count plus
          // one.
          if (o3 != null && o3.Length > 0)
            fp.lobjGet(new object[] { "MULLION", "DIFFER", o + 1, "WIDTH" }, ref x5);
          else if (o + 1 == axis_nbr)
            fp.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref x5);
          else
            fp.lobjGet(new object[] { "MULLION", "INT", "WIDTH" }, ref x5);

          double x1 = 0.0;
          di.get(o, ref x1);
          Point3d p0 = new Point3d(x1, h, 0.0);
          double x0 = 0.0;
          di.get(o + 1, ref x0);
          Point3d p1 = new Point3d(x0, h, 0.0);

          // Each end is shifted by half of its own mullion width, using Main.polar with the angle
          // from that end toward the other. Its ticks span half a lock size on either side, and
          // the marker point is the midpoint of the shifted ends.
          p0 = Main.polar(p0, Main.angle(p0, p1), 0.5 * x4);
          p1 = Main.polar(p1, Main.angle(p1, p0), 0.5 * x5);
          Vertex v2 = new Vertex(p0, p1, 0.0);

          Point3d p21 = Main.polar(p0, Main.gVxWrad(v2, p0), 0.5 * mullion_width);
          Point3d p22 = Main.polar(p0, Main.gVxWrad(v2, p0), -0.5 * mullion_width);
          Point3d p23 = Main.polar(p1, Main.gVxWrad(v2, p1), 0.5 * mullion_width);
          Point3d p24 = Main.polar(p1, Main.gVxWrad(v2, p1), -0.5 * mullion_width);

          locked_free_area.append(new Vertex(p0, p1));
          locked_free_area.append(new Vertex(p21, p22));
          locked_free_area.append(new Vertex(p23, p24));
          double x = 0.5 * (p0.x + p1.x);
          pt.insertAt(0, new Point3d(x, h, 0.0));
        }
      }

      DataItem di_src = new DataItem();
      // für den grafischen Dialog im Formular zur Anzeige im Hintergrund
      di_src = Main.cfgGet("*FRONT*");

      // Each key is set to null when its list is empty, so no value from an earlier run stays on
      // the item.
      if (mullion_axis.Length > 0)
        di_src.set(new object[] { "MULLION", "ACT" }, mullion_axis);
      else
        di_src.set(new object[] { "MULLION", "ACT" }, null);

      if (act_mul_areas.Length > 0)
        di_src.set(new object[] { "MULLION", "AREA" }, act_mul_areas);
      else
        di_src.set(new object[] { "MULLION", "AREA" }, null);

      if (pt.len() > 0)
        di_src.set(new object[] { "LOCKED", "AXIS" }, pt);
      else
        di_src.set(new object[] { "LOCKED", "AXIS" }, null);

      if (locked_free_area.len() > 0)
        di_src.set(new object[] { "LOCKED", "FIELD" }, locked_free_area);
      else
        di_src.set(new object[] { "LOCKED", "FIELD" }, null);

      // The graphic is built while fp is still open; closing it must stay after this call.
      cpl_dcl_image_front1(fp,di_src);

      // The running flag is cleared only after closing, at the very end of the method.
      DtaFilePointer.close(ref fp);
      this.m_dist_defaults_is_running = false;  
    }
  }
}
