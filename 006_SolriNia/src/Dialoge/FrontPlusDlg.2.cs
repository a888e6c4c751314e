/*
 * Fills the join and raster parts of the front dialog from the object being edited as "FRONT" and
 * from the *FRONT* configuration entries, and reacts to raster list actions. joinDefaults opens
 * that object and resolves the join type, container bar, adjoining bar and cut selection, falling
 * back to the first available entry when a stored value is not offered. It writes the resolved
 * values back to the configuration and then loads every join control and the join preview.
 * rasterAction handles the raster keys by reading and writing the ATTACH/RASTER branch of the same
 * object, then calls rasterDefaults to redraw. Both share the m_defaults_is_running flag:
 * joinDefaults sets it while it loads controls, and rasterAction returns at once while it is set.
 */
using SolriNia.Basics;
using SolriNia.Controls;
using LanlaVo;
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
  public partial class FrontPlusDlg : CplForm
  {
    /// <summary>
    /// Rebuilds every join control from stored data. Each stored choice is checked against what the
    /// data offers, in a chain: join type, then the container bars for that type and bar type, then
    /// the adjoining bars under the chosen container, then the cut names under that pair. A change
    /// at one level therefore narrows the lists below it.
    /// </summary>
    private void joinDefaults()
    {
      // set defaults all controls

      this.m_defaults_is_running = true;

      // set join data pointer

      Ename join_parent_ent = new Ename();
      // Stays a new, unopened pointer when Main.editObj reports no FRONT object.
      DtaFilePointer join_parent_fp = new DtaFilePointer();
      if (Main.editObj(ref join_parent_ent, "FRONT"))
      {
        join_parent_fp = DtaFilePointer.open(DtaType.Name, DtaFilePointer.kReadWrite, join_parent_ent);
      }

      // ** get join data **
      // ** join type **

      string join_bar_type = "BAR";  // default bar type

      // join_bar_type starts as "BAR" before the stored bar type is read into it; it becomes the
      // third key of every ATTACH path below.
      Main.cfgGet(new object[] { "*FRONT*", "ATTACH", "BAR_TYPE" }, ref join_bar_type);

      // attachment types 

      DataItem join_types_item = this.joinTypes();

      // get join type

      string join_type = "";
      Main.cfgGet(new object[] { "*FRONT*", "JOIN", "TYPE" }, ref join_type);

      // end type not in list ?

      Object[] join_type_lst = new Object[0];

      if (join_types_item != null)
      {
        join_types_item.getKeyList(ref join_type_lst);
      }

      if (join_type_lst.Length > 0 && Array.IndexOf(join_type_lst, join_type) == -1)
      {
        join_type = join_type_lst[0].ToString();
      }

      // set join TYPE

      string attach_type = "";
      // Maps the join type to its ATTACH branch: "L" to L_JOIN, "I" to I_JOIN, and every other
      // value, including "T" and an empty string, to T_JOIN.
      if ("L" == join_type)
      {
        attach_type = "L_JOIN";
      }
      else if ("I" == join_type)
      {
        attach_type = "I_JOIN";
      }
      else
      {
        attach_type = "T_JOIN";
      }

      // object list of types

      Object[] attach_type_lst = new Object[0];
      if (join_parent_fp != null)
      {
        // Lists the container bar entities stored under ATTACH, the branch and the bar type; they
        // fill contLstCb below in this order.
        join_parent_fp.dir(new Object[] { "ATTACH", attach_type, join_bar_type }, ref attach_type_lst);
      }

      // get a join ename

      Ename join_ent = new Ename();
      Main.cfgGet(new object[] { "*FRONT*", "JOIN", "CONT" }, ref join_ent);
      // Same fallback rule as for the type: a stored container missing from the list is replaced
      // by the first entry, and an empty list keeps the stored value.
      if (!CplArray.Contains(attach_type_lst, join_ent) && attach_type_lst.Length > 0)
      {
        join_ent = (Ename)attach_type_lst[0];
      }

      Object[] attach_join_name_lst = new Object[0];

      if (join_parent_fp != null)
      {
        // Adjoining bars are listed one level deeper, under the chosen container, so they depend
        // on the container just resolved.
        join_parent_fp.dir(new Object[] { "ATTACH", attach_type, join_bar_type, join_ent },
                          ref attach_join_name_lst);
      }

      Ename join_join_ent = new Ename();
      Main.cfgGet(new object[] { "*FRONT*", "JOIN", "ADJ" }, ref join_join_ent);
      if (!CplArray.Contains(attach_join_name_lst, join_join_ent) && attach_join_name_lst.Length > 0)
      {
        join_join_ent = (Ename)attach_join_name_lst[0];
      }

      // get join cont bgr and adj bgr

      Ename cont_bgr_ent = new Ename();
      Ename adj_bgr_ent = new Ename();
      // BGR_CONT and BGR_ADJ are read only when both bars are set; otherwise both stay empty and
      // their check boxes end up unchecked.
      if (join_parent_fp != null && !Ename.isNullOrEmpty(join_ent) && !Ename.isNullOrEmpty(join_join_ent))
      {
        join_parent_fp.get(new Object[] { "ATTACH", attach_type, join_bar_type, 
                              join_ent, join_join_ent, "BGR_CONT" }, ref cont_bgr_ent);
        join_parent_fp.get(new Object[] { "ATTACH", attach_type, join_bar_type, 
                              join_ent, join_join_ent, "BGR_ADJ" }, ref adj_bgr_ent);
      }

      // ** store join key values **

      Main.cfgSet(new object[] { "*FRONT*", "ATTACH", "BAR_TYPE" }, join_bar_type);

      // Writing the resolved values back means the next call reads only values that passed the
      // checks above.
      Main.cfgSet(new object[] { "*FRONT*", "JOIN", "CONT" }, join_ent);
      Main.cfgSet(new object[] { "*FRONT*", "JOIN", "ADJ" }, join_join_ent);

      Main.cfgSet(new object[] { "*FRONT*", "JOIN", "TYPE" }, join_type);

      // set join controls
      // _join_type_cb

      if (join_type.Length > 0)
      {
        // The index is the type's position in the key list of joinTypes(). It selects the right
        // entry only if joinTypeCb lists the types in that same order. An unknown type leaves the
        // selection unchanged.
        int join_type_idx = CplArray.IndexOf(join_type_lst, join_type);

        if (join_type_idx != -1)
        {
          joinTypeCb.SelectedIndex = join_type_idx;
        }
      }

      // _join_bar_type_cb

      Object[] join_bar_type_lst = new Object[0];
      if (barTypes() != null)
      {
        barTypes().getKeyList(ref join_bar_type_lst);
      }

      // Cleared before refilling so that repeated calls do not add the same items again.
      barTypeCb.Items.Clear();

      foreach (Object bar_type_key in join_bar_type_lst)
      {
        String bar_type_item = "";
        // Items are the display values of barTypes(). The selection below uses the position in its
        // key list, which matches the item position when every key yields a value.
        if (barTypes().get(bar_type_key, ref bar_type_item))
        {
          barTypeCb.Items.Add(bar_type_item);
        }
      }

      if (join_bar_type.Length > 0 && CplArray.Contains(join_bar_type_lst, join_bar_type))
      {
        barTypeCb.SelectedIndex = CplArray.IndexOf(join_bar_type_lst, join_bar_type);
      }

      // _join_cont_name_cb

      // list of bar ename

      contLstCb.Items.Clear();

      // Each container bar is opened briefly to read its NAME, which is shown with the label from
      // cpl.lobj_label0 after a tab, and then closed again. Empty entries are skipped.
      foreach (Ename join_ename in attach_type_lst)
      {
        DtaFilePointer join_name_fp = new DtaFilePointer();
        if (!Ename.isNullOrEmpty(join_ename))
        {
          join_name_fp = DtaFilePointer.open(DtaType.Name, DtaFilePointer.kReadWrite, join_ename);
          String join_name = "";
          join_name_fp.lobjGet(new Object[] { "", "NAME" }, ref join_name);
          contLstCb.Items.Add(join_name + " \t" + cpl.lobj_label0(join_name_fp));
          DtaFilePointer.close(ref join_name_fp);
        }
      }

      // select bar ename
      if (!Ename.isNullOrEmpty(join_ent))
      {
        if (attach_type_lst.Length > 0 && CplArray.Contains(attach_type_lst, join_ent))
        {
          contLstCb.SelectedIndex = CplArray.IndexOf(attach_type_lst, join_ent);
        }
        // The list stays enabled whenever a container is set, even if that container is not in the
        // list and nothing gets selected.
        contLstCb.Enabled = true;
      }
      else
      {
        // With no container bar, the list is disabled.
        contLstCb.Enabled = false;
      }

      // _join_adjoin_name_cb

      // list of bar ename

      adjLstCb.Items.Clear();

      // Filled the same way as the container list, but from the adjoining bars under the chosen
      // container.
      foreach (Ename join_ename in attach_join_name_lst)
      {
        DtaFilePointer join_name_fp = new DtaFilePointer();
        if (!Ename.isNullOrEmpty(join_ename))
        {
          join_name_fp = DtaFilePointer.open(DtaType.Name, DtaFilePointer.kReadWrite, join_ename);
          String join_name = "";
          join_name_fp.lobjGet(new Object[] { "", "NAME" }, ref join_name);
          adjLstCb.Items.Add(join_name + " \t" + cpl.lobj_label0(join_name_fp));
          DtaFilePointer.close(ref join_name_fp);
        }
      }

      // select bar ename
      if (!Ename.isNullOrEmpty(join_join_ent))
      {
        if (attach_join_name_lst.Length > 0 && CplArray.Contains(attach_join_name_lst, join_join_ent))
        {
          adjLstCb.SelectedIndex = CplArray.IndexOf(attach_join_name_lst, join_join_ent);
        }
        // Like the container list, this one is explicitly re-enabled when an adjoining bar
        // exists.
        adjLstCb.Enabled = true;
      }
      else
      {
        adjLstCb.Enabled = false;
      }

      // _join_cont_bgr_chk

      if (!Ename.isNullOrEmpty(cont_bgr_ent))
      {
        // The box only reports whether BGR_CONT holds an entity. Both branches leave it disabled,
        // so it cannot be changed here.
        isContBgrChk.Checked = true;
        isContBgrChk.Enabled = false;
      }
      else
      {
        isContBgrChk.Checked = false;
        isContBgrChk.Enabled = false;
      }

      // _join_adj_bgr_chk

      if (!Ename.isNullOrEmpty(adj_bgr_ent))
      {
        // Same display-only rule as above, for BGR_ADJ.
        isAdjBgrChk.Checked = true;
        isAdjBgrChk.Enabled = false;
      }
      else
      {
        isAdjBgrChk.Checked = false;
        isAdjBgrChk.Enabled = false;
      }


      // enable join types

      // _join_join_lst_lb

      Object[] join_name_lst = new Object[0];

      if (join_parent_fp != null)
      {
        // Cut names are the keys under ADJ for the chosen container and adjoining pair. They fill
        // cutLstLb and decide which stored cuts survive.
        join_parent_fp.dir(new Object[] { "ATTACH", attach_type, join_bar_type, 
                              join_ent, join_join_ent, "ADJ" }, ref join_name_lst);
      }

      // get cut lst

      string[] join_cut_lst = new String[0];

      Main.cfgGet(new object[] { "*FRONT*", "JOIN", "CUT" }, ref join_cut_lst);

      // foreach keeps enumerating the array it started with, so replacing join_cut_lst inside the
      // loop does not disturb the iteration. Stored cuts no longer present under ADJ are dropped;
      // for example, stored A, B, C with names A, C leaves A, C.
      foreach (string join_cut in join_cut_lst)
      {
        if (!CplArray.Contains(join_name_lst, join_cut))
        {
          join_cut_lst = CplArray.Remove(join_cut_lst, join_cut);
        }
      }

      // If no stored cut survives, the first cut name becomes the selection, so a non-empty name
      // list always has at least one selected cut.
      if (join_cut_lst.Length == 0 && join_name_lst.Length > 0)
      {
        join_cut_lst = new string[] { (string)join_name_lst[0] };
      }

      // list of cut indexes

      Int32[] join_cut_idx_lst = new Int32[0];
      // Converts the surviving cut names to positions in join_name_lst. cutLstLb is filled in that
      // same order, so these positions select the matching rows.
      foreach (String lst_key in join_cut_lst)
      {
        if (CplArray.IndexOf(join_name_lst, lst_key) != -1)
        {
          join_cut_idx_lst = CplArray.Append(join_cut_idx_lst, CplArray.IndexOf(join_name_lst, lst_key));
        }
      }

      Main.cfgSet(new object[] { "*FRONT*", "JOIN", "CUT" }, join_cut_lst);

      // list box with cut names

      cutLstLb.Items.Clear();

      MatMgr mat_mgr = new MatMgr();

      foreach (String join_name in join_name_lst)
      {
        // Each row is the label that MatMgr.cutLabel makes for the cut name, in the order of
        // join_name_lst.
        String cut_label = mat_mgr.cutLabel(join_name, true, "-1");

        cutLstLb.Items.Add(cut_label);
      }

      // list box with cut selections

      if (join_name_lst.Length > 0)
      {
        foreach (Int32 join_cut_idx in join_cut_idx_lst)
        {
          cutLstLb.SetSelected(join_cut_idx, true);
        }

        cutLstLb.Enabled = true;
      }
      else
      {
        cutLstLb.Enabled = false;
      }

      // ** check if join values for ADJ and CONT are equal

      // num cuts and join settings

      string[] join_cut_keys = new string[0];

      // check num cuts

      Boolean is_adj_join_cut_valid = false;
      // The ADJ side and the CONT side each get three flags: the cut values differ, the other
      // settings differ, or the offsets differ among the selected cuts. They choose the warning
      // shown for each side, whose detail fields show only the first selected cut.
      Boolean is_adj_differs_off = false;
      Boolean is_adj_differs = false;

      Boolean is_cont_join_cut_valid = false;
      Boolean is_cont_differs_off = false;
      Boolean is_cont_differs = false;
      // The first selected cut is the reference that every other selected cut is compared with.
      string adj_join_cut0 = (join_cut_lst.Length > 0) ? join_cut_lst[0] : "";
      double[] adj_join_distl = new Double[0];
      string[] adj_join_cut_checked_lst = new string[0];

      foreach (string join_cut_lbl in join_cut_lst)
      {
        string join_adj_cut = "";

        join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, join_ent, join_join_ent,
                                   "ADJ", join_cut_lbl, "CUT" }, ref join_adj_cut);

        // The CUT value of each selected cut goes into the list built by cpl.lst_cons_uniq. More
        // than one entry after the loop sets is_adj_join_cut_valid.
        adj_join_cut_checked_lst = cpl.lst_cons_uniq(join_adj_cut, adj_join_cut_checked_lst);
        join_cut_keys = adj_join_cut_checked_lst;

        DataItem join_adj_item = join_parent_fp.get(new object[] { "ATTACH", attach_type, join_bar_type, 
                                    join_ent, join_join_ent, "ADJ", join_cut_lbl });

        DataItem join_cut_keys_adj_item = join_parent_fp.get(new object[] { "ATTACH", attach_type, join_bar_type, 
                              join_ent, join_join_ent, "ADJ", adj_join_cut0 });

        // Once any selected cut's ADJ data is not equal to the first cut's data by
        // Main.lstAssocEqual, the flag stays true for the rest of the loop. The first cut is
        // compared with itself.
        is_adj_differs = (!Main.lstAssocEqual(join_adj_item,
                                                      join_cut_keys_adj_item)) ? true : is_adj_differs;

        Object[] join_adj_keys = new Object[0];
        if (join_adj_item != null)
        {
          join_adj_item.getKeyList(ref join_adj_keys);
        }

        if (join_adj_keys.Length > 0)
        {
          Array.Sort(join_adj_keys);
        }

        Object[] join_key_keys = new Object[0];
        if (join_cut_keys_adj_item != null)
        {
          join_cut_keys_adj_item.getKeyList(ref join_key_keys);
        }

        if (join_key_keys.Length > 0)
        {
          Array.Sort(join_key_keys);
        }

        double[] join_adj_off_lst = new Double[0];

        // The OFF values of all selected cuts are gathered into one list for the offset check
        // after the loop.
        join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, 
                                   join_ent, join_join_ent, "ADJ", join_cut_lbl, "OFF" }, ref join_adj_off_lst);

        // add to lst

        adj_join_distl = CplArray.Append(adj_join_distl, join_adj_off_lst);
      }

      if (join_cut_keys.Length > 1)
      {
        is_adj_join_cut_valid = true;
      }

      // The flag is set when CplArray.SetDiff of the gathered offsets against the first offset is
      // not empty. With fewer than two offsets, for example a single value of 5, SetDiff is not
      // called and the flag is false.
      is_adj_differs_off = (adj_join_distl.Length > 1)
                ? CplArray.SetDiff(adj_join_distl, new double[] { adj_join_distl[0] }).Length != 0 : false;

      // cont checks

      join_cut_keys = new string[0];

      // The ADJ results are reset so that the same variables can gather the CONT side.
      adj_join_distl = new Double[0];
      adj_join_cut_checked_lst = new string[0];

      // The CONT side is checked only outside T_JOIN. For T_JOIN the list stays empty and all
      // three CONT flags stay false.
      if ("T_JOIN" != attach_type)
      {
        foreach (string join_cut_lbl in join_cut_lst)
        {
          string join_cont_cut = "";

          join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, 
                                     join_ent, join_join_ent, "CONT", join_cut_lbl, "CUT" }, ref join_cont_cut);

          adj_join_cut_checked_lst = cpl.lst_cons_uniq(join_cont_cut, adj_join_cut_checked_lst);
          join_cut_keys = adj_join_cut_checked_lst;

          DataItem join_cont_item = join_parent_fp.get(new object[] { "ATTACH", attach_type, join_bar_type, 
                                        join_ent, join_join_ent, "CONT", join_cut_lbl });

          DataItem join_key_lst_cont = join_parent_fp.get(new object[] { "ATTACH", attach_type, join_bar_type, 
                                        join_ent, join_join_ent, "CONT", adj_join_cut0 });

          is_cont_differs = (!Main.lstAssocEqual(join_cont_item,
                                                         join_key_lst_cont)) ? true : is_cont_differs;

          double[] join_distl = new Double[0];

          join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, 
                                     join_ent, join_join_ent, "CONT", join_cut_lbl, "OFF" }, ref join_distl);

          adj_join_distl = CplArray.Append(adj_join_distl, join_distl);
        }
      }

      if (join_cut_keys.Length > 1)
      {
        is_cont_join_cut_valid = true;
      }

      is_cont_differs_off = (adj_join_distl.Length > 1)
                ? CplArray.SetDiff(adj_join_distl, new double[] { adj_join_distl[0] }).Length != 0 : false;

      // -- set join parameters --

      // *** FIRST - join but != "" 

      if (join_name_lst.Length > 0 && !Ename.isNullOrEmpty(join_ent) && !Ename.isNullOrEmpty(join_join_ent))
      {
        // save locale "FIRST" type

        string adj_join_cut = (join_cut_lst.Length > 0) ? join_cut_lst[0] : "";
        // Notch choices of the adjoining bar. When any exist, an entry with an empty key and the
        // ATH_C3D_008 text is added. In a SortedList the empty key sorts before any other string,
        // so that entry comes first.
        SortedList<string, string> adj_notchl = cpl.bar_cut_notch(join_join_ent);

        if (adj_notchl.Count > 0)
        {
          adj_notchl.Add("", Main.getMsg("ATH_C3D_008", "Standard"));
        }

        // Same for the container bar. Below, cont_notchl fills the first notch box and adj_notchl
        // fills the second.
        SortedList<string, string> cont_notchl = cpl.bar_cut_notch(join_ent);

        if (cont_notchl.Count > 0)
        {
          cont_notchl.Add("", Main.getMsg("ATH_C3D_008", "Standard"));
        }

        // get adj join attributes

        string adjoin_cut_adj = "";

        // All detail fields show the values of the first selected cut only.
        join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, 
                                   join_ent, join_join_ent, "ADJ", adj_join_cut, "CUT" }, ref adjoin_cut_adj);

        double[] adjoin_off_adj_lst = new Double[0];
        double adjoin_off_adj = 0.0;

        // The offset is the first value of the OFF list and stays 0.0 when lobjGet returns false.
        if (join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, 
                                      join_ent, join_join_ent, "ADJ", adj_join_cut, "OFF" },
                                      ref adjoin_off_adj_lst))
        {
          adjoin_off_adj = adjoin_off_adj_lst[0];
        }

        // is cutline defined ?

        Boolean has_adjoin_cutline = (null != join_parent_fp.get(new object[] { "ATTACH", attach_type, join_bar_type,
                                                 join_ent, join_join_ent, "ADJ", adj_join_cut, "CUTLINE" }));

        // mode cit

        CplMap_Unsorted<string, string> join_mode_cit = cpl.bar_cutline_modes(adjoin_cut_adj, has_adjoin_cutline);

        // join_mode_cit, built above by cpl.bar_cutline_modes from the cut value and from whether
        // a CUTLINE entry exists, maps mode keys to display texts. MODE and NOTCH hold the stored
        // choices.
        string adjoin_mode_adj = "";
        join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, join_ent,
                  join_join_ent, "ADJ", adj_join_cut, "MODE" }, ref adjoin_mode_adj);

        string adjoin_notch_adj = "";
        join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, join_ent,
                  join_join_ent, "ADJ", adj_join_cut, "NOTCH" }, ref adjoin_notch_adj);

        // first button

        joinEditBtn.Enabled = true;

        // dist0_edit depends cut

        if ("N" == adjoin_cut_adj)
        {
          // Cut value "N" leaves no offset to edit, so the field is cleared and disabled.
          dist0Tb.Text = "";
          dist0Tb.Enabled = false;
        }
        else
        {
          dist0Tb.setVal(adjoin_off_adj);
          dist0Tb.Enabled = true;
        }

        // error message

        if (is_adj_join_cut_valid)
        {
          // Only one warning is shown, in this order: differing cut values (ATH_BAR_152), then
          // differing settings (ATH_BAR_153), then differing offsets (ATH_BAR_154).
          sfErrorMsg.Text = Main.getMsg("ATH_BAR_152", "Zuschnitt verschieden");
          sfErrorMsg.Visible = true;
        }
        else if (is_adj_differs)
        {
          sfErrorMsg.Text = Main.getMsg("ATH_BAR_153", "Einstellungen verschieden");
          sfErrorMsg.Visible = true;
        }
        else if (is_adj_differs_off)
        {
          sfErrorMsg.Text = Main.getMsg("ATH_BAR_154", "Abstaende verschieden");
          sfErrorMsg.Visible = true;
        }
        else
        {
          sfErrorMsg.Text = "";
          sfErrorMsg.Visible = false;
        }

        // adjoin_mode_cb

        if (join_mode_cit.Count > 0 && adjoin_mode_adj.Length > 0 &&
                                  CplArray.Contains(join_mode_cit.Keys, adjoin_mode_adj))
        {
          // The mode box is enabled only when modes exist and the stored mode is one of their
          // keys. Items are the map's values, and the selection is the stored key's position among
          // the keys, which are read in the same order.
          mode0Cb.Enabled = true;

          // set items

          mode0Cb.Items.Clear();

          for (int join_idx = 0; join_idx < join_mode_cit.Values.Length; join_idx++)
          {
            mode0Cb.Items.Add(join_mode_cit.Values[join_idx]);
          }

          // set actual

          if (CplArray.Contains(join_mode_cit.Keys, adjoin_mode_adj))
          {
            mode0Cb.SelectedIndex = CplArray.IndexOf(join_mode_cit.Keys, adjoin_mode_adj);
          }
        }
        else
        {
          // Otherwise the box is emptied and disabled, so no mode is shown.
          mode0Cb.Enabled = false;
          mode0Cb.Items.Clear();
        }

        // adjoin notch first

        notch0Cb.Items.Clear();

        // The first notch box is filled from cont_notchl, the notches of the container bar.
        foreach (string join_notch_val in cont_notchl.Values)
        {
          notch0Cb.Items.Add(join_notch_val);
        }

        // Checks run in order: no notches, more than one selected cut, or a cut value other than
        // "S" or "Z" each disable the box. Only the last case selects the stored notch. Keys and
        // Values of a SortedList share their order, so the key position selects the matching item.
        if (cont_notchl.Count == 0)
        {
          notch0Cb.Enabled = false;
        }
        else if (join_cut_lst.Length > 1)
        {
          notch0Cb.Enabled = false;
        }
        else if (adjoin_cut_adj != "S" && adjoin_cut_adj != "Z")
        {
          notch0Cb.Enabled = false;
        }
        else
        {
          notch0Cb.Enabled = true;

          if (cont_notchl.Keys.Contains(adjoin_notch_adj))
          {
            notch0Cb.SelectedIndex = cont_notchl.Keys.IndexOf(adjoin_notch_adj);
          }
        }

        // T SECOND

        wChk.Enabled = false;

        // wChk is disabled on every path and only shows whether a second, CONT-side association is
        // in use: unchecked for "T", checked for every other type, including "I".
        if ("T" == join_type)
        {
          // For "T", every CONT-side field is cleared and disabled.
          wChk.Checked = false;
          dist1Tb.Text = "";
          dist1Tb.Enabled = false;

          // all others are diabled 

          ktErrorMsg.Text = "";
          ktErrorMsg.Visible = false;

          mode1Cb.Items.Clear();
          mode1Cb.Enabled = false;
          notch1Cb.Items.Clear();
          notch1Cb.Enabled = false;

        }
        else // F or L => can have 2 assoziations
        {
          wChk.Checked = true;

          // The CONT side mirrors the ADJ side, reading CUT, OFF, CUTLINE, MODE and NOTCH under
          // CONT for the same first cut.
          string contjoin_cut_cont = "";

          join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, 
                            join_ent, join_join_ent, "CONT", adj_join_cut, "CUT" }, ref contjoin_cut_cont);

          // contjoin_off stays 0.0 when lobjGet returns false.
          double contjoin_off = 0.0;
          adjoin_off_adj_lst = new Double[0];

          if (join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, 
                            join_ent, join_join_ent, "CONT", adj_join_cut, "OFF" }, ref adjoin_off_adj_lst))
          {
            contjoin_off = adjoin_off_adj_lst[0];
          }

          // is cutline defined ?

          bool has_cont_cutline = (null != join_parent_fp.get(new object[] { "ATTACH", attach_type, join_bar_type,
                                                  join_ent, join_join_ent, "CONT", adj_join_cut, "CUTLINE" }));

          // list of modes

          CplMap_Unsorted<string, string> cont_mode_cit = cpl.bar_cutline_modes(contjoin_cut_cont, has_cont_cutline);

          string contjoin_mode_cit = "";

          join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, join_ent,
                join_join_ent, "CONT", adj_join_cut, "MODE" }, ref contjoin_mode_cit);

          string contjoin_notch_cont = "";

          join_parent_fp.lobjGet(new object[] { "ATTACH", attach_type, join_bar_type, join_ent,
                join_join_ent, "CONT", adj_join_cut, "NOTCH" }, ref contjoin_notch_cont);

          // dist1_edit

          if ("N" == contjoin_cut_cont)
          {
            dist1Tb.Text = "";
            dist1Tb.Enabled = false;
          }
          else
          {
            dist1Tb.setVal(contjoin_off);
            dist1Tb.Enabled = true;
          }

          // error message

          if (is_cont_join_cut_valid)
          {
            ktErrorMsg.Text = Main.getMsg("ATH_BAR_152", "Zuschnitt verschieden");
            ktErrorMsg.Visible = true;
          }
          else if (is_cont_differs)
          {
            ktErrorMsg.Text = Main.getMsg("ATH_BAR_153", "Einstellungen verschieden");
            ktErrorMsg.Visible = true;
          }
          else if (is_cont_differs_off)
          {
            ktErrorMsg.Text = Main.getMsg("ATH_BAR_154", "Abstaende verschieden");
            ktErrorMsg.Visible = true;
          }
          else
          {
            ktErrorMsg.Text = "";
            ktErrorMsg.Visible = false;
          }

          // contjoin_mode_cit

          if (cont_mode_cit.Count > 0 && contjoin_mode_cit.Length > 0 && CplArray.Contains(cont_mode_cit.Keys,
                                                                                             contjoin_mode_cit))
          {
            mode1Cb.Enabled = true;

            // set items

            mode1Cb.Items.Clear();

            for (int join_idx = 0; join_idx < cont_mode_cit.Values.Length; join_idx++)
            {
              mode1Cb.Items.Add(cont_mode_cit.Values[join_idx]);
            }

            // set actual

            if (CplArray.Contains(cont_mode_cit.Keys, contjoin_mode_cit))
            {
              mode1Cb.SelectedIndex = CplArray.IndexOf(cont_mode_cit.Keys, contjoin_mode_cit);
            }
          }
          else
          {
            mode1Cb.Enabled = false;
            mode1Cb.Items.Clear();
          }

          // contjoin_notch_cont

          notch1Cb.Items.Clear();

          // The second notch box is filled from adj_notchl, and only when the CONT cut value is
          // "S" or "Z". The enabling checks below follow the same order as for the first box.
          if (contjoin_cut_cont == "S" || contjoin_cut_cont == "Z")
          {
            foreach (string join_notch_val in adj_notchl.Values)
            {
              notch1Cb.Items.Add(join_notch_val);
            }
          }

          notch1Cb.Enabled = false;

          if (adj_notchl.Count == 0)
          {
            notch1Cb.Enabled = false;
          }
          else if (join_cut_lst.Length > 1)
          {
            notch1Cb.Enabled = false;
          }
          else if (contjoin_cut_cont != "S" && contjoin_cut_cont != "Z")
          {
            notch1Cb.Enabled = false;
          }
          else
          {
            notch1Cb.Enabled = true;

            if (adj_notchl.Keys.Contains(contjoin_notch_cont))
            {
              notch1Cb.SelectedIndex = adj_notchl.Keys.IndexOf(contjoin_notch_cont);
            }
          }
        }

        // for all
        // join radio buttons

        RadioButton[] join_radio_lst = { _0Radio, _1Radio, zRadio, sRadio, gRadio, xRadio, s2Radio, g2Radio, nRadio };

        // All radio buttons are unchecked first, so a cut value with no matching button leaves
        // none checked.
        foreach (RadioButton join_radio in join_radio_lst)
        {
          join_radio.Checked = false;
        }

        // Each type pairs a button array with a code array by index, and the button whose code
        // equals the first cut's ADJ value is checked. For example, with type "L" and cut "S" the
        // fourth pair, sRadio, is checked. Buttons outside the type's array are disabled.
        if ("L" == join_type)
        {
          RadioButton[] in_join_radio_lst = { _0Radio, _1Radio, zRadio, sRadio, gRadio, s2Radio, nRadio };

          for (int join_idx = 0; join_idx < in_join_radio_lst.Length; join_idx++)
          {
            string[] join_val_lst = { "0", "1", "Z", "S", "G", "/", "N" };

            in_join_radio_lst[join_idx].Enabled = true;
            in_join_radio_lst[join_idx].Checked = (adjoin_cut_adj == join_val_lst[join_idx]);
          }

          g2Radio.Enabled = false;
          xRadio.Enabled = false;
        }
        else if ("T" == join_type)
        {
          // For "T", the "<" code maps to g2Radio, and gRadio, s2Radio and xRadio are disabled.
          RadioButton[] in_join_radio_lst = { _0Radio, _1Radio, zRadio, sRadio, g2Radio, nRadio };

          for (int join_idx = 0; join_idx < in_join_radio_lst.Length; join_idx++)
          {
            string[] join_val_lst = { "0", "1", "Z", "S", "<", "N" };

            in_join_radio_lst[join_idx].Enabled = true;
            in_join_radio_lst[join_idx].Checked = (adjoin_cut_adj == join_val_lst[join_idx]);
          }

          gRadio.Enabled = false;
          s2Radio.Enabled = false;
          xRadio.Enabled = false;
        }
        else if ("I" == join_type)  // -- middle of T_JOIN
        {
          // For "I", every button is disabled and only shows the stored cut. nRadio appears twice,
          // both times with "N", so its state comes out the same either way. Any other type leaves
          // every button unchecked and its enabled state as it was.
          RadioButton[] in_join_radio_lst = { _0Radio, _1Radio, zRadio, sRadio, gRadio, nRadio, xRadio, s2Radio, g2Radio, nRadio };

          for (int join_idx = 0; join_idx < in_join_radio_lst.Length; join_idx++)
          {
            string[] join_val_lst = { "0", "1", "Z", "S", "G", "N", "X", "/", "<", "N" };

            in_join_radio_lst[join_idx].Enabled = false;
            in_join_radio_lst[join_idx].Checked = (adjoin_cut_adj == join_val_lst[join_idx]);
          }
        }
      }
      else
      {
        // no join => disable all

        joinEditBtn.Enabled = false;
        // Without cut names or without both bars, every join field is cleared and disabled,
        // including the cut list filled above.
        cutLstLb.Items.Clear();
        cutLstLb.Enabled = false;

        sfErrorMsg.Text = "";
        sfErrorMsg.Visible = false;
        dist0Tb.Text = "";
        dist0Tb.Enabled = false;
        mode0Cb.Items.Clear();
        mode0Cb.Enabled = false;
        notch0Cb.Items.Clear();
        notch0Cb.Enabled = false;

        // Here the buttons are only disabled; their Checked state is left as it was.
        RadioButton[] off_radio_lst = { _0Radio, _1Radio, zRadio, sRadio, gRadio, nRadio, xRadio, s2Radio, g2Radio };

        foreach (RadioButton off_radio in off_radio_lst)
        {
          off_radio.Enabled = false;
        }

        wChk.Enabled = false;
        ktErrorMsg.Text = "";
        ktErrorMsg.Visible = false;
        dist1Tb.Text = "";
        dist1Tb.Enabled = false;
        mode1Cb.Items.Clear();
        mode1Cb.Enabled = false;
        notch1Cb.Items.Clear();
        notch1Cb.Enabled = false;
      }

      // join image

      DataItem join_image_item = new DataItem();
      join_image_item.set("MODE", "JOIN");
      // The preview is drawn in JOIN mode from the FRONT pointer while it is still open, so this
      // call has to come before the close.
      imageFrontJoin(imgDp, join_parent_fp, join_image_item);

      DtaFilePointer.close(ref join_parent_fp);

      // The flag is cleared only after all controls and the preview are set.
      this.m_defaults_is_running = false;
    }

    // join defaults

    // ** private **

    private void rasterAction(String key)
    {
      // Handles the raster keys "barLst", "rst", "rem", "edit" and "add"; any other key only opens
      // and closes the FRONT data. It returns at once while joinDefaults is loading controls,
      // because joinDefaults sets m_defaults_is_running.
      if (m_defaults_is_running)
      {
        return;
      }

      // get raster data pointer

      Ename raster_parent_ent = new Ename();
      DtaFilePointer raster_parent_fp = new DtaFilePointer();
      if (Main.editObj(ref raster_parent_ent, "FRONT"))
      {
        raster_parent_fp = DtaFilePointer.open(DtaType.Name, DtaFilePointer.kReadWrite, raster_parent_ent);
      }

      // The whole data of the FRONT object; its ATTACH/BAR entry lists the bars that rasters can
      // belong to.
      DataItem raster_parent_item = raster_parent_fp.get(null);

      // rasters from parent fp

      Ename[] xbar_item_lst = new Ename[0];

      raster_parent_item.get(new Object[] { "ATTACH", "BAR" }, ref xbar_item_lst);

      CplMap<string, Ename> xbar_name_cit = new CplMap<string, Ename>();

      foreach (Ename xbar_item_ent in xbar_item_lst)
      {
        // Maps each bar's label to its entity. Positions in the map's Values are used both for the
        // fallback and for barLstLb's selected index, so the list box rows have to follow that
        // order.
        xbar_name_cit.Add(Main.lobjLabel(xbar_item_ent, "-1"), xbar_item_ent);
      }

      // get raster FRONT data pointer

      Ename raster_front_ent = new Ename();

      Main.cfgGet(new Object[] { "*FRONT*", "RASTER", "BAR" }, ref raster_front_ent);

      // A stored raster bar that is not among the bars is replaced by the first map value, which
      // is also stored.
      if (!CplArray.Contains(xbar_item_lst, raster_front_ent) && xbar_item_lst != null && xbar_item_lst.Length > 0)
      {
        raster_front_ent = (Ename)xbar_name_cit.Values[0];
        Main.cfgSet(new object[] { "*FRONT*", "RASTER", "BAR" }, raster_front_ent);
      }

      // -------- timber raster nested list --------

      Object[] raster_item_lst = new Object[0];

      if (raster_parent_fp != null && !Ename.isNullOrEmpty(raster_front_ent))
      {
        // Raster ids stored under the current bar. "rst" maps rstLb's index into this list, and
        // "add" passes it to rasterID.
        raster_parent_fp.dir(new Object[] { "ATTACH", "RASTER", raster_front_ent }, ref raster_item_lst);
      }

      // get current raster selection

      string raster_timber_rst = "";

      // The currently selected raster id, which is the target of "rem" and "edit".
      Main.cfgGet(new object[] { "*FRONT*", "RASTER", "RST" }, ref raster_timber_rst);

      // ---- key checks ---

      if (key == "barLst")
      {
        // _rasterBar1LB

        Ename raster_ent = new Ename();

        Int32 raster_idx = barLstLb.SelectedIndex;

        // The index is checked against the length of the bar list before it is used on the map's
        // values.
        if (raster_idx != -1 && xbar_item_lst.Length > raster_idx)
        {
          raster_ent = xbar_name_cit.Values[raster_idx];

          Main.cfgSet(new object[] { "*FRONT*", "RASTER", "BAR" }, raster_ent);

          // raster_item_lst is refreshed for the new bar. When dir fails, the stored raster
          // selection is cleared, because it belonged to the previous bar.
          if (!raster_parent_fp.dir(new object[] { "ATTACH", "RASTER", raster_ent },
                                        ref raster_item_lst))
          {
            Main.cfgSet(new object[] { "*FRONT*", "RASTER", "RST" }, null);
          }

          // redraw    

          rasterDefaults();
        }
      }

      if (key == "rst")
      {
        // _rasterRstLB

        string raster_rst_nr = "";

        int raster_rst_idx = rstLb.SelectedIndex;
        // An index of -1, or one past the end of the raster list, leaves the selection and the
        // display unchanged.
        if (raster_rst_idx != -1 && raster_item_lst.Length > raster_rst_idx)
        {
          raster_rst_nr = (string)raster_item_lst[raster_rst_idx];
          Main.cfgSet(new object[] { "*FRONT*", "RASTER", "RST" }, raster_rst_nr);

          // redraw    

          rasterDefaults();
        }
      }
      else if (key == "rem")
      {
        // remove raster

        raster_parent_fp.set(new object[] { "ATTACH", "RASTER", raster_front_ent, raster_timber_rst }, null);

        // redraw    

        rasterDefaults();
      }
      else if (key == "edit")
      {
        // redraw    

        rasterInit();

        // edit raster

        Ename raster_join_ent = new Ename();

        // After rasterInit, the object edited as "RASTER" is opened to carry the raster through
        // the edit dialog.
        DtaFilePointer raster_join_fp = new DtaFilePointer();
        if (Main.editObj(ref raster_join_ent, "RASTER"))
        {
          raster_join_fp = DtaFilePointer.open(DtaType.Name, DtaFilePointer.kReadWrite, raster_join_ent);
        }

        // save dwg data pointer

        DataItem dwg_edit_item = raster_join_fp.get(null);
        // The edit object's own data was saved just before, so it can be put back after either
        // outcome of the dialog. The selected raster's data then replaces it and gets TYPE, the
        // bar and an empty AX.
        DataItem raster_item = raster_parent_fp.get(new object[] { "ATTACH", "RASTER", raster_front_ent, 
                                                   raster_timber_rst});

        raster_join_fp.set(null, raster_item);

        raster_join_fp.set(new object[] { "", "TYPE" }, "RASTER");
        raster_join_fp.set("BAR", raster_front_ent);
        raster_join_fp.set("AX", null);

        // rasterEdit gets this window's handle, and only a true result writes the raster back.
        if (LspDlg.rasterEdit(this.Handle.ToInt64()))
        {
          // BAR, AX and the OBJ entry are removed before the edited data goes back under the same
          // bar and raster id; the edit object's saved data is then restored.
          raster_item = raster_join_fp.get(null);
          raster_item.set("BAR", null);
          raster_item.set("AX", null);
          raster_item.set(new object[] { "", "OBJ" }, null);
          raster_join_fp.set(null, dwg_edit_item);

          raster_parent_fp.set(new object[] { "ATTACH", "RASTER", raster_front_ent, raster_timber_rst }, raster_item);

          // redraw       

          rasterDefaults();
        }
        else
        {
          // On a false result, only the edit object's saved data is restored, and the stored
          // raster stays as it was.
          raster_join_fp.set(null, dwg_edit_item);
        }
        DtaFilePointer.close(ref raster_join_fp);
      }
      else if (key == "add")
      {
        // When the library holds RASTER drawing objects, the user picks one and its data is copied
        // in. Otherwise a new raster is made through the raster edit dialog.
        if (Main.libDwgObjects("RASTER").Count > 0)
        {
          Ename raster_edit_ent = LspDlg.ObjSelect("RASTER", null, this.Handle.ToInt64());

          if (!Ename.isNullOrEmpty(raster_edit_ent))
          {
            DtaFilePointer raster_join_fp = DtaFilePointer.open(DtaType.Name, DtaFilePointer.kReadWrite, raster_edit_ent);

            DataItem raster_join_item = raster_join_fp.get(null);

            string raster_alloc_cit = "";
            raster_join_item.get("ALLOC", ref raster_alloc_cit);

            string raster_timber_nr = "";

            // ALLOC decides the id: "START" gives *BGRS*, "END" gives *BGRE*, and anything else
            // gets an id from rasterID over the existing ids.
            switch (raster_alloc_cit)
            {
              case "START":
                raster_timber_nr = "*BGRS*";
                break;
              case "END":
                raster_timber_nr = "*BGRE*";
                break;
              default:
                raster_timber_nr = rasterID(raster_item_lst);
                break;
            }

            // store parent data

            raster_parent_fp.set(new object[] { "ATTACH", "RASTER", raster_front_ent, 
                                     raster_timber_nr}, raster_join_item);

            // redraw    

            rasterDefaults();

            // This path leaves the stored raster selection unchanged.
            DtaFilePointer.close(ref raster_join_fp);
          }
        }

        else
        {
          // set nv AX and BAR

          rasterEditInit();

          DtaFilePointer raster_join_fp = new DtaFilePointer();
          // raster_parent_ent is reused to receive the RASTER edit object, while raster_parent_fp
          // still points at the FRONT data.
          if (Main.editObj(ref raster_parent_ent, "RASTER"))
          {
            raster_join_fp = DtaFilePointer.open(DtaType.Name, DtaFilePointer.kReadWrite, raster_parent_ent);
          }

          // As in "edit", the edit object gets the bar and an empty AX before the dialog opens.
          raster_join_fp.set("BAR", raster_front_ent);
          raster_join_fp.set("AX", null);

          if (LspDlg.rasterEdit(this.Handle.ToInt64()))
          {
            // On a true result, the same stripping and the same ALLOC id rule apply as above, and
            // the new id also becomes the selected raster.
            DataItem raster_parent_item2 = raster_join_fp.get(null);
            raster_parent_item2.set("BAR", null);
            raster_parent_item2.set("AX", null);
            raster_parent_item2.set(new object[] { "", "OBJ" }, null);

            string raster_alloc_cit2 = "";
            raster_parent_item2.get("ALLOC", ref raster_alloc_cit2);

            string raster_timber_nr2 = "";

            switch (raster_alloc_cit2)
            {
              case "START":
                raster_timber_nr2 = "*BGRS*";
                break;
              case "END":
                raster_timber_nr2 = "*BGRE*";
                break;
              default:
                raster_timber_nr2 = rasterID(raster_item_lst);
                break;
            }

            // store parent data

            if (raster_parent_fp != null)
            {
              raster_parent_fp.set(new object[] { "ATTACH", "RASTER", raster_front_ent, 
                                       raster_timber_nr2}, raster_parent_item2);

              Main.cfgSet(new object[] { "*FRONT*", "RASTER", "RST" }, raster_timber_nr2);
            }

            // redraw    

            rasterDefaults();
          }
          DtaFilePointer.close(ref raster_join_fp);
        }
      }

      // Closes the FRONT pointer opened at the start, whichever key was handled.
      DtaFilePointer.close(ref raster_parent_fp);
    }
  }
}
