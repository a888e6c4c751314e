/*
 * Lets the user edit the mullion and transom settings of a FRONT object, one type at a time,
 * choosing a bar and a glazing object for each type. The action methods open the edited object and
 * the configured BUILD object as data files and resolve the current type from the "*FRONT*"
 * config. They then write the chosen object and its parameters under a type-specific path and call
 * the matching Defaults method to redraw the controls. mullionDefaults rebuilds the type list,
 * labels, checkboxes and preview from the stored data. While it runs, m_defaults_is_running is
 * true, so control events fired by that refresh return at once instead of re-entering the action
 * methods.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class FrontPlusDlg : SolriNia.Basics.CplForm
    {
     /// <summary>
     /// Handles one mullion tab event, chosen by key: a type change, switching bar or glazing on or
     /// off, or picking a different bar or glazing object. Every branch that changes stored data
     /// ends by calling mullionDefaults, so the tab always shows what was written.
     /// </summary>
     private void mullionAction(string key)
     {
      // mullionDefaults sets checkboxes and the list selection, which raise these events;
      // returning here keeps the refresh from writing data or opening a second refresh.
      if(m_defaults_is_running) return;
      Ename build = new Ename();
      DtaFilePointer build_dp = new DtaFilePointer();
      // build_dp is opened read-write only when Main.editObj yields a FRONT object; otherwise the
      // default-constructed pointer stays in place.
      if(Main.editObj(ref build, "FRONT"))
       build_dp = DtaFilePointer.open(DtaType.kDta,DtaFilePointer.kReadWrite,build, null);
      Ename defaults = new Ename();
      Main.cfgGet(new object[]{"*FRONT*", "BUILD"}, ref defaults);
      DtaFilePointer defaults_dp = new DtaFilePointer();
      // The defaults pointer is opened only when the config names a non-empty BUILD object, and it
      // is used only by buildRenumberPrefix before being closed at the end.
      if(!Ename.isNullOrEmpty(defaults))
       defaults_dp = DtaFilePointer.open(DtaType.kDta,DtaFilePointer.kReadWrite,defaults, null);
      buildRenumberPrefix(defaults_dp);
      // types maps each type key to its display label; when it is null, both key lists below stay
      // empty and the stored type is used as is.
      DataItem types = mullionTypes(build_dp);
      bool isDefined = false;
      object type = "";
      // The first lookup starts from an empty string. If it fails, the lookup is retried with type
      // preset to integer 0, and isDefined takes that retry's result; a successful first lookup
      // leaves isDefined false.
      if(!Main.cfgGet(new object[]{"*FRONT*", "MULLION", "TYPE"}, ref type))
       {
       type = 0;
       isDefined = Main.cfgGet(new object[]{"*FRONT*", "MULLION", "TYPE"}, ref type);
       }
      object[] type_ii = new object[0];
      if(types != null) types.getKeyList(ref type_ii);
      // Array.IndexOf compares with Equals, so a boxed int matches an equal stored key. If the
      // stored type is not among the keys, the first key is used, e.g. keys {"INT", 2} give type
      // "INT" with isDefined false, while keys {2, "INT"} give 2 with isDefined true.
      if(type_ii.Length > 0 && Array.IndexOf(type_ii,type) == -1)
       {
       type = type_ii[0];
       isDefined = type is int;
       }
      Ename bar = new Ename();
      Ename bar_barGlazing = new Ename();
      DataItem barParm = new DataItem();
      DataItem barParm_barGlazing = new DataItem();
      // isDefined selects the data path: with it, entries live under "MULLION","DIFFER",type;
      // without it, under "MULLION",type. Every read and write below follows the same choice so
      // both address one entry.
      if(isDefined)
       {
       // The current bar and glazing objects are read so the selection dialogs can open on them.
       build_dp.get(new object[]{"MULLION", "DIFFER", type, "BAR", "OBJ"}, ref bar);
       build_dp.get(new object[]{"MULLION", "DIFFER", type, "BAR", "PARM"});
       build_dp.get(new object[]{"MULLION", "DIFFER", type, "GLAZING", "OBJ"}, ref bar_barGlazing);
       build_dp.get(new object[]{"MULLION", "DIFFER", type, "GLAZING", "PARM"});
       }
      else
       {
       build_dp.get(new object[]{"MULLION", type, "BAR", "OBJ"}, ref bar);
       build_dp.get(new object[]{"MULLION", type, "BAR", "PARM"});
       build_dp.get(new object[]{"MULLION", type, "GLAZING", "OBJ"}, ref bar_barGlazing);
       build_dp.get(new object[]{"MULLION", type, "GLAZING", "PARM"});
       }
      if(key == "mullionType")
       {
       // mullionDefaults adds list items in the order of types' key list, so the selected index
       // maps straight back to a key in that same list.
       int index = mullionTypeLb.SelectedIndex;
       object[] types_1 = new object[0];
       if(types != null) types.getKeyList(ref types_1);
       object typeNew = types_1[index];
       if(typeNew != type)
        {
        // The new type is stored in the config and the tab redrawn; the next action resolves its
        // type from this value.
        Main.cfgSet(new object[]{"*FRONT*", "MULLION", "TYPE"}, typeNew);
        mullionDefaults();
        }
       }
      else if(key == "isBar")
       {
       DataItem new_barParm = null;
       // Ticking the box asks for a bar, opening on the current one or, when there is none, on the
       // last bar picked anywhere.
       if(isBarMullionTabChk.Checked)
        {
        if(Ename.isNullOrEmpty(bar)) Main.cfgGet(new object[]{"*FRONT*", "LAST_OBJ", "BAR"}, ref bar);
        Ename bar_tmp = new Ename();
        bar_tmp = LspDlg.ObjSelect("BAR", bar, this.Handle.ToInt64());
        // An empty result from ObjSelect means nothing was picked, so nothing is stored; the
        // mullionDefaults call below then unticks the box again, because it sets the box from the
        // stored OBJ.
        if(!Ename.isNullOrEmpty(bar_tmp))
         {
         new_barParm = ath.barParmGet(bar_tmp);
         // The pick is remembered as the last bar so the next empty type can start from it.
         Main.cfgSet(new object[]{"*FRONT*", "LAST_OBJ", "BAR"}, bar_tmp);
         if(isDefined)
          {
          build_dp.lobjSet(new object[]{"MULLION", "DIFFER", type, "BAR", "OBJ"}, (object)bar_tmp);
          build_dp.lobjSet(new object[]{"MULLION", "DIFFER", type, "BAR", "PARM"}, (object)new_barParm);
          }
         else
          {
          build_dp.lobjSet(new object[]{"MULLION", type, "BAR", "OBJ"}, (object)bar_tmp);
          build_dp.lobjSet(new object[]{"MULLION", type, "BAR", "PARM"}, (object)new_barParm);
          }
         }
        }
       else
        {
        // Unticking clears both OBJ and PARM so the type no longer counts as having a bar.
        if(isDefined)
         {
         build_dp.lobjSet(new object[]{"MULLION", "DIFFER", type, "BAR", "OBJ"}, null);
         build_dp.lobjSet(new object[]{"MULLION", "DIFFER", type, "BAR", "PARM"}, null);
         }
        else
         {
         build_dp.lobjSet(new object[]{"MULLION", type, "BAR", "OBJ"}, null);
         build_dp.lobjSet(new object[]{"MULLION", type, "BAR", "PARM"}, null);
         }
        }
       mullionDefaults();
       }
      else if(key == "barEdit")
       {
       // Replaces the bar of a type without touching LAST_OBJ; nothing is written or redrawn
       // unless an object is picked.
       DataItem new_barParm = null;
       Ename new_bar = new Ename();
       new_bar = LspDlg.ObjSelect("BAR", bar, this.Handle.ToInt64());
       if(!Ename.isNullOrEmpty(new_bar))
        {
        new_barParm = ath.barParmGet(new_bar);
        if(isDefined)
         {
         build_dp.lobjSet(new object[]{"MULLION", "DIFFER", type, "BAR", "OBJ"}, (object)new_bar);
         build_dp.lobjSet(new object[]{"MULLION", "DIFFER", type, "BAR", "PARM"}, (object)new_barParm);
         }
        else
         {
         build_dp.lobjSet(new object[]{"MULLION", type, "BAR", "OBJ"}, (object)new_bar);
         build_dp.lobjSet(new object[]{"MULLION", type, "BAR", "PARM"}, (object)new_barParm);
         }
        mullionDefaults();
        }
       }
      else if(key == "isGlazing")
       {
       DataItem new_barParm = null;
       if(isGlazingMullionTabChk.Checked)
        {
        // Same flow as the bar branch, but the fallback and the remembered pick use the "GLAZING"
        // LAST_OBJ key, while the dialog still selects from the "BAR" category.
        if(Ename.isNullOrEmpty(bar_barGlazing)) Main.cfgGet(new object[]{"*FRONT*", "LAST_OBJ", "GLAZING"}, ref bar_barGlazing);
        Ename bar_barGlazing_tmp = new Ename();
        bar_barGlazing_tmp = LspDlg.ObjSelect("BAR", bar_barGlazing, this.Handle.ToInt64());
        if(!Ename.isNullOrEmpty(bar_barGlazing_tmp))
         {
         new_barParm = ath.barParmGet(bar_barGlazing_tmp);
         Main.cfgSet(new object[]{"*FRONT*", "LAST_OBJ", "GLAZING"}, bar_barGlazing_tmp);
         if(isDefined)
          {
          build_dp.lobjSet(new object[]{"MULLION", "DIFFER", type, "GLAZING", "OBJ"}, (object)bar_barGlazing_tmp);
          build_dp.lobjSet(new object[]{"MULLION", "DIFFER", type, "GLAZING", "PARM"}, (object)new_barParm);
          }
         else
          {
          build_dp.lobjSet(new object[]{"MULLION", type, "GLAZING", "OBJ"}, (object)bar_barGlazing_tmp);
          build_dp.lobjSet(new object[]{"MULLION", type, "GLAZING", "PARM"}, (object)new_barParm);
          }
         }
        }
       else
        {
        if(isDefined)
         {
         build_dp.lobjSet(new object[]{"MULLION", "DIFFER",type, "GLAZING", "OBJ"}, null);
         build_dp.lobjSet(new object[]{"MULLION", "DIFFER",type, "GLAZING", "PARM"}, null);
         }
        else
         {
         build_dp.lobjSet(new object[]{"MULLION", type, "GLAZING", "OBJ"}, null);
         build_dp.lobjSet(new object[]{"MULLION", type, "GLAZING", "PARM"}, null);
         }
        }
       mullionDefaults();
       }
      else if(key == "glazingEdit")
       {
       DataItem new_barParm = null;
       Ename new_bar_barGlazing = new Ename();
       // Replaces the glazing object, again without updating LAST_OBJ.
       new_bar_barGlazing = LspDlg.ObjSelect("BAR", bar_barGlazing, this.Handle.ToInt64());
       if(!Ename.isNullOrEmpty(new_bar_barGlazing))
        {
        new_barParm = ath.barParmGet(new_bar_barGlazing);
        if(isDefined)
         {
         build_dp.lobjSet(new object[]{"MULLION", "DIFFER", type, "GLAZING", "OBJ"}, (object)new_bar_barGlazing);
         build_dp.lobjSet(new object[]{"MULLION", "DIFFER", type, "GLAZING", "PARM"}, (object)new_barParm);
         }
        else
         {
         build_dp.lobjSet(new object[]{"MULLION", type, "GLAZING", "OBJ"}, (object)new_bar_barGlazing);
         build_dp.lobjSet(new object[]{"MULLION", type, "GLAZING", "PARM"}, (object)new_barParm);
         }
        mullionDefaults();
        }
       }
      // Both pointers are closed on every path, including keys that match no branch.
      DtaFilePointer.close(ref defaults_dp);
      DtaFilePointer.close(ref build_dp);
     }
     /// <summary>
     /// Rebuilds the whole mullion tab from stored data: the type list, the current type's bar and
     /// glazing state, the width and depth labels and the preview images. It resolves the type
     /// exactly as mullionAction does and writes the result back to the config.
     /// </summary>
     private void mullionDefaults()
     {
      #region open dp
      m_defaults_is_running = true;        // Handle events don't fire while function is running
      Ename build = new Ename();
      // This method opens its own pointers and does not reuse any from the caller.
      DtaFilePointer build_dp = new DtaFilePointer();
      if(Main.editObj(ref build, "FRONT"))
       build_dp = DtaFilePointer.open(DtaType.kDta,DtaFilePointer.kReadWrite,build, null);
      Ename defaults = new Ename();
      Main.cfgGet(new object[]{"*FRONT*", "BUILD"}, ref defaults);
      DtaFilePointer defaults_dp = new DtaFilePointer();
      if(!Ename.isNullOrEmpty(defaults))
       defaults_dp = DtaFilePointer.open(DtaType.kDta,DtaFilePointer.kReadWrite,defaults, null);
      #endregion
      #region prepare
      bool isEqual = false;
      build_dp.lobjGet(new object[]{"MULLION", "EQUAL"}, ref isEqual);
      DataItem types = mullionTypes(build_dp);
      bool isDefined = false;
      object type = "";
      // This must stay identical to the resolution in mullionAction, or the action and the display
      // would address different entries.
      if(!Main.cfgGet(new object[]{"*FRONT*", "MULLION", "TYPE"}, ref type))
       {
       type = 0;
       isDefined = Main.cfgGet(new object[]{"*FRONT*", "MULLION", "TYPE"}, ref type);
       }
      object[] type_ii = new object[0];
      if(types != null) types.getKeyList(ref type_ii);
      if(type_ii.Length > 0 && Array.IndexOf(type_ii,type) == -1)
       {
       type = type_ii[0];
       isDefined = type is int;
       }
      // Writing the resolved type back means a stale or missing config value is replaced by a
      // valid key, such as the first key.
      Main.cfgSet(new object[]{"*FRONT*", "MULLION", "TYPE"}, type);
      #endregion
      #region mullionType listbox
      // The list is rebuilt in key order, which mullionAction relies on when it maps SelectedIndex
      // back to a key.
      mullionTypeLb.Items.Clear();
      object[] types_2 = new object[0];
      if(types != null) types.getKeyList(ref types_2);
      foreach(object type_i in types_2)
       {
       string typeLabel = "";
       types.get(type_i, ref typeLabel);
       bool bar_IsUsed = false;
       Ename bar_i = new Ename();
       // Here the path is chosen per key by its runtime type: Int32 keys are read under "DIFFER",
       // and any other key directly under "MULLION".
       if(type_i.GetType() == typeof(Int32))
        bar_IsUsed = build_dp.get(new object[]{"MULLION", "DIFFER", type_i, "BAR", "OBJ"}, ref bar_i);
       else
        bar_IsUsed = build_dp.get(new object[]{"MULLION", type_i, "BAR", "OBJ"}, ref bar_i);
       bool barGlazing_IsUsed = false;
       Ename barGlazing = new Ename();
       if(type_i.GetType() == typeof(Int32))
        barGlazing_IsUsed = build_dp.get(new object[]{"MULLION", "DIFFER", type_i, "GLAZING", "OBJ"}, ref barGlazing);
       else
        barGlazing_IsUsed = build_dp.get(new object[]{"MULLION", type_i, "GLAZING", "OBJ"}, ref barGlazing);
       // Two marker columns show whether a bar and a glazing object are set, e.g. a type with only
       // a bar becomes "* \t" followed by its label.
       typeLabel = (bar_IsUsed? "*" : " ") + (barGlazing_IsUsed? "*" : " ") + "\t" + typeLabel;
       mullionTypeLb.Items.Add(typeLabel);
       }
      // The selection is set only for a non-empty type that is in the list; this assignment raises
      // a selection event, which the running flag suppresses.
      if(type.ToString().Length > 0 && CplArray.Contains(types_2, type))
       mullionTypeLb.SelectedIndex = CplArray.IndexOf(types_2, type);
      #endregion
      #region prepare and Display parm
      Ename bar = new Ename();
      Ename bar_barGlazing = new Ename();
      DataItem barParm = new DataItem();
      DataItem barParm_barGlazing = new DataItem();
      double width = 0.0;
      double depth = 0.0;
      // Same path choice as mullionAction; width and depth are read only for the labels and stay
      // 0.0 when absent.
      if(isDefined)
       {
       build_dp.get(new object[]{"MULLION", "DIFFER", type, "BAR", "OBJ"}, ref bar);
       barParm = build_dp.get(new object[]{"MULLION", "DIFFER", type, "BAR", "PARM"});
       build_dp.lobjGet(new object[]{"MULLION", "DIFFER", type, "WIDTH"}, ref width);
       build_dp.lobjGet(new object[]{"MULLION", "DIFFER", type, "DEPTH"}, ref depth);
       build_dp.get(new object[]{"MULLION", "DIFFER", type, "GLAZING", "OBJ"}, ref bar_barGlazing);
       barParm_barGlazing = build_dp.get(new object[]{"MULLION", "DIFFER", type, "GLAZING", "PARM"});
       }
      else
       {
       build_dp.get(new object[]{"MULLION", type, "BAR", "OBJ"}, ref bar);
       barParm = build_dp.get(new object[]{"MULLION", type, "BAR", "PARM"});
       build_dp.lobjGet(new object[]{"MULLION", type, "WIDTH"}, ref width);
       build_dp.lobjGet(new object[]{"MULLION", type, "DEPTH"}, ref depth);
       build_dp.get(new object[]{"MULLION", type, "GLAZING", "OBJ"}, ref bar_barGlazing);
       barParm_barGlazing = build_dp.get(new object[]{"MULLION", type, "GLAZING", "PARM"});
       }
      // unit
      string unit = "";
      // LabelFormatVal writes the formatted value into unit, which is reset before the second call
      // so depth does not append to the width text.
      Methods.LabelFormatVal(ref unit,    width,     "kFloat", 1, (lFormat)getFormat(), false); widthMullionTabLbl.Text = unit;
      unit = "";
      Methods.LabelFormatVal(ref unit,    depth,     "kFloat", 1, (lFormat)getFormat(), false); depthMullionTabLbl.Text = unit;
      // command output
      if(!Ename.isNullOrEmpty(bar) || !Ename.isNullOrEmpty(bar_barGlazing))
       {
       // When at least one object is set, each checkbox and label follows its own object, and the
       // preview is drawn with both objects and their parameters.
       if(!Ename.isNullOrEmpty(bar))
        {
        isBarMullionTabChk.Checked = true;
        barLabelMullionTabLbl.Text = Main.lobjLabel(bar, "-1");
        }
       else
        {
        isBarMullionTabChk.Checked = false;
        barLabelMullionTabLbl.Text = "";
        }
       if(!Ename.isNullOrEmpty(bar_barGlazing))
        {
        isGlazingMullionTabChk.Checked = true;
        glazingLabelMullionTabLbl.Text = Main.lobjLabel(bar_barGlazing, "-1");
        }
       else
        {
        isGlazingMullionTabChk.Checked = false;
        glazingLabelMullionTabLbl.Text = "";
        }
       barImgMullionTabDp.Visible = true;
       imageBarFront(barImgMullionTabDp, bar, barParm, bar_barGlazing, barParm_barGlazing);
       }
      else
       {
       // With neither object set, both checkboxes are cleared and the preview is hidden rather
       // than drawn empty.
       isBarMullionTabChk.Checked = false;
       barLabelMullionTabLbl.Text = "";
       isGlazingMullionTabChk.Checked = false;
       glazingLabelMullionTabLbl.Text = "";
       barImgMullionTabDp.Visible = false;
       }
      #endregion
      #region relation (act, type, mode) for image
      int[] arr = new int[0];
      int nbr = 0;
      // nbr is the stored count from "MULLION","INT","NBR"; max is one past it.
      build_dp.lobjGet(new object[]{"MULLION", "INT", "NBR"}, ref nbr);
      int max = nbr+1;
      // A type resolved as defined is an int, so it is cast straight into the single active entry.
      if(isDefined) arr = new int[]{(int)type};
      else if("INT" == type as string)
       {
       // For the "INT" group, the active entries are 1 to nbr minus those that have their own
       // "DIFFER" entry, e.g. nbr 3 with "DIFFER" holding 2 gives {1, 3}.
       for(int i=0; i<nbr; ++i)
        {
        object[] differ = new object[0];
        if(build_dp != null) build_dp.dir(new object[]{"MULLION", "DIFFER"}, ref differ);
        if(!CplArray.Contains(differ, i+1)) arr = CplArray.Append(arr, i+1);
        }
       }
      else
       {
       // Any other group covers the two outer positions 0 and nbr+1, again skipping those listed
       // under "DIFFER", e.g. nbr 3 with nothing listed gives {0, 4}.
       foreach(int i in new object[]{0, max})
        {
        object[] differ = new object[0];
        if(build_dp != null) build_dp.dir(new object[]{"MULLION", "DIFFER"}, ref differ);
        if(!CplArray.Contains(differ, i)) arr = CplArray.Append(arr, i);
        }
       }
      // rel tells imageFront which mullion entries to mark: mode "MULLION", entries arr, typed
      // "INT", related by "AXIS".
      DataItem rel = new DataItem();
      rel.set("MODE", "MULLION");
      rel.set(new object[]{"MULLION", "REL"}, "AXIS");
      rel.set(new object[]{"MULLION", "ACT"}, arr);
      rel.set(new object[]{"MULLION", "TYPE"}, "INT");
      rel.set(new object[]{"MULLION", "MODE"}, "AXIS");
      imageFront(build_dp, rel);
      #endregion
      // The flag is cleared last, after all control updates, so their events stay suppressed for
      // the whole refresh.
      DtaFilePointer.close(ref defaults_dp);
      DtaFilePointer.close(ref build_dp);
      m_defaults_is_running = false;       // Handle events don't fire while function is running
     }
     /// <summary>
     /// Transom counterpart of mullionAction: same type resolution, path choice and key branches,
     /// using "TRANSOM" paths, the transom controls and transomDefaults for the redraw.
     /// </summary>
     private void transomAction(string key)
     {
      // Suppresses events raised while transomDefaults updates the controls.
      if(m_defaults_is_running) return;
      Ename build = new Ename();
      DtaFilePointer build_dp = new DtaFilePointer();
      if(Main.editObj(ref build, "FRONT"))
       build_dp = DtaFilePointer.open(DtaType.kDta,DtaFilePointer.kReadWrite,build, null);
      Ename defaults = new Ename();
      Main.cfgGet(new object[]{"*FRONT*", "BUILD"}, ref defaults);
      DtaFilePointer defaults_dp = new DtaFilePointer();
      if(!Ename.isNullOrEmpty(defaults))
       defaults_dp = DtaFilePointer.open(DtaType.kDta,DtaFilePointer.kReadWrite,defaults, null);
      buildRenumberPrefix(defaults_dp);
      DataItem types = transomTypes(build_dp);
      bool isDefined = false;
      object type = "";
      // Resolves the transom type from "*FRONT*","TRANSOM","TYPE" with the same retry and
      // first-key fallback as for mullions.
      if(!Main.cfgGet(new object[]{"*FRONT*", "TRANSOM", "TYPE"}, ref type))
       {
       type = 0;
       isDefined = Main.cfgGet(new object[]{"*FRONT*", "TRANSOM", "TYPE"}, ref type);
       }
      object[] type_ii = new object[0];
      if(types != null) types.getKeyList(ref type_ii);
      if(type_ii.Length > 0 && Array.IndexOf(type_ii,type) == -1)
       {
       type = type_ii[0];
       isDefined = type is int;
       }
      Ename bar = new Ename();
      Ename bar_barGlazing = new Ename();
      DataItem barParm = new DataItem();
      DataItem barParm_barGlazing = new DataItem();
      // Integer types are read under "TRANSOM","DIFFER",type and others under "TRANSOM",type,
      // matching the writes below.
      if(isDefined)
       {
       build_dp.get(new object[]{"TRANSOM", "DIFFER", type, "BAR", "OBJ"}, ref bar);
       build_dp.get(new object[]{"TRANSOM", "DIFFER", type, "BAR", "PARM"});
       build_dp.get(new object[]{"TRANSOM", "DIFFER", type, "GLAZING", "OBJ"}, ref bar_barGlazing);
       build_dp.get(new object[]{"TRANSOM", "DIFFER", type, "GLAZING", "PARM"});
       }
      else
       {
       build_dp.get(new object[]{"TRANSOM", type, "BAR", "OBJ"}, ref bar);
       build_dp.get(new object[]{"TRANSOM", type, "BAR", "PARM"});
       build_dp.get(new object[]{"TRANSOM", type, "GLAZING", "OBJ"}, ref bar_barGlazing);
       build_dp.get(new object[]{"TRANSOM", type, "GLAZING", "PARM"});
       }
      if(key == "transomType")
       {
       // The index maps to a key in the same order as the transom list items.
       int index = transomTypeLb.SelectedIndex;
       object[] types_2 = new object[0];
       if(types != null) types.getKeyList(ref types_2);
       object typeNew = types_2[index];
       if(typeNew != type)
        {
        Main.cfgSet(new object[]{"*FRONT*", "TRANSOM", "TYPE"}, typeNew);
        transomDefaults();
        }
       }
      else if(key == "isBar")
       {
       DataItem new_barParm = null;
       // An empty pick stores nothing, and transomDefaults then unticks the box; a pick becomes
       // the shared last bar, also used by the mullion tab.
       if(isBarTransomTabChk.Checked)
        {
        if(Ename.isNullOrEmpty(bar)) Main.cfgGet(new object[]{"*FRONT*", "LAST_OBJ", "BAR"}, ref bar);
        Ename bar_tmp = new Ename();
        bar_tmp = LspDlg.ObjSelect("BAR", bar, this.Handle.ToInt64());
        if(!Ename.isNullOrEmpty(bar_tmp))
         {
         new_barParm = ath.barParmGet(bar_tmp);
         Main.cfgSet(new object[]{"*FRONT*", "LAST_OBJ", "BAR"}, bar_tmp);
         if(isDefined)
          {
          build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "BAR", "OBJ"}, (object)bar_tmp);
          build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "BAR", "PARM"}, (object)new_barParm);
          }
         else
          {
          build_dp.lobjSet(new object[]{"TRANSOM", type, "BAR", "OBJ"}, (object)bar_tmp);
          build_dp.lobjSet(new object[]{"TRANSOM", type, "BAR", "PARM"}, (object)new_barParm);
          }
         }
        }
       else
        {
        // Unticking clears OBJ and PARM for the current transom type.
        if(isDefined)
         {
         build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "BAR", "OBJ"}, null);
         build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "BAR", "PARM"}, null);
         }
        else
         {
         build_dp.lobjSet(new object[]{"TRANSOM", type, "BAR", "OBJ"}, null);
         build_dp.lobjSet(new object[]{"TRANSOM", type, "BAR", "PARM"}, null);
         }
        }
       transomDefaults();
       }
      else if(key == "barEdit")
       {
       // Replaces the transom bar without updating LAST_OBJ; nothing changes unless an object is
       // picked.
       DataItem new_barParm = null;
       Ename new_bar = new Ename();
       new_bar = LspDlg.ObjSelect("BAR", bar, this.Handle.ToInt64());
       if(!Ename.isNullOrEmpty(new_bar))
        {
        new_barParm = ath.barParmGet(new_bar);
        if(isDefined)
         {
         build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "BAR", "OBJ"}, (object)new_bar);
         build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "BAR", "PARM"}, (object)new_barParm);
         }
        else
         {
         build_dp.lobjSet(new object[]{"TRANSOM", type, "BAR", "OBJ"}, (object)new_bar);
         build_dp.lobjSet(new object[]{"TRANSOM", type, "BAR", "PARM"}, (object)new_barParm);
         }
        transomDefaults();
        }
       }
      else if(key == "isGlazing")
       {
       DataItem new_barParm = null;
       // Glazing works like the bar branch, with the shared "GLAZING" LAST_OBJ entry as fallback
       // and record.
       if(isGlazingTransomTabChk.Checked)
        {
        if(Ename.isNullOrEmpty(bar_barGlazing)) Main.cfgGet(new object[]{"*FRONT*", "LAST_OBJ", "GLAZING"}, ref bar_barGlazing);
        Ename bar_barGlazing_tmp = new Ename();
        bar_barGlazing_tmp = LspDlg.ObjSelect("BAR", bar_barGlazing, this.Handle.ToInt64());
        if(!Ename.isNullOrEmpty(bar_barGlazing_tmp))
         {
         new_barParm = ath.barParmGet(bar_barGlazing_tmp);
         Main.cfgSet(new object[]{"*FRONT*", "LAST_OBJ", "GLAZING"}, bar_barGlazing_tmp);
         if(isDefined)
          {
          build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "GLAZING", "OBJ"}, (object)bar_barGlazing_tmp);
          build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "GLAZING", "PARM"}, (object)new_barParm);
          }
         else
          {
          build_dp.lobjSet(new object[]{"TRANSOM", type, "GLAZING", "OBJ"}, (object)bar_barGlazing_tmp);
          build_dp.lobjSet(new object[]{"TRANSOM", type, "GLAZING", "PARM"}, (object)new_barParm);
          }
         }
        }
       else
        {
        // Unticking clears the glazing OBJ and PARM for the current transom type.
        if(isDefined)
         {
         build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "GLAZING", "OBJ"}, null);
         build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "GLAZING", "PARM"}, null);
         }
        else
         {
         build_dp.lobjSet(new object[]{"TRANSOM", type, "GLAZING", "OBJ"}, null);
         build_dp.lobjSet(new object[]{"TRANSOM", type, "GLAZING", "PARM"}, null);
         }
        }
       transomDefaults();
       }
      else if(key == "glazingEdit")
       {
       // Replaces the transom glazing object and redraws only when one is picked.
       DataItem new_barParm = null;
       Ename new_bar_barGlazing = new Ename();
       new_bar_barGlazing = LspDlg.ObjSelect("BAR", bar_barGlazing, this.Handle.ToInt64());
       if(!Ename.isNullOrEmpty(new_bar_barGlazing))
        {
        new_barParm = ath.barParmGet(new_bar_barGlazing);
        if(isDefined)
         {
         build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "GLAZING", "OBJ"}, (object)new_bar_barGlazing);
         build_dp.lobjSet(new object[]{"TRANSOM", "DIFFER", type, "GLAZING", "PARM"}, (object)new_barParm);
         }
        else
         {
         build_dp.lobjSet(new object[]{"TRANSOM", type, "GLAZING", "OBJ"}, (object)new_bar_barGlazing);
         build_dp.lobjSet(new object[]{"TRANSOM", type, "GLAZING", "PARM"}, (object)new_barParm);
         }
        transomDefaults();
        }
       }
      // Both pointers are closed before returning, whichever key was handled.
      DtaFilePointer.close(ref defaults_dp);
      DtaFilePointer.close(ref build_dp);
     }
    }
}
