using System;
using System.Windows.Forms;

using Cpl_Net;
using LanlaVo;

using SolriNia;
using SolriNia.Basics;
using SolriNia.Controls;
using SolriNia.Dialoge;

namespace SolriNia.Dialoge
{
  /// <summary>
  /// Summary description for StairDlg.
  /// </summary>
  public partial class StairDlg : CplForm
  {
    /// <summary>
    /// Handles a dialog action by key. The view keys store a view code in the *STAIR* config and
    /// then redraw with ath_stair_view_image followed by ath_stair_image. "tab_change" stores MODE
    /// for the selected tab, then runs the shared defaults and that tab's own defaults.
    /// </summary>
    void ath_stair_action0(string key)
    {
      // ath_stair_defaults0 sets this flag while it loads values into the controls, so events
      // raised during that loading return here without writing config or redrawing.
      if(m_defaults_is_running)
        return;

      // mode is the MODE stored before this call, so on "tab_change" it still holds the previous
      // tab's mode; only the view branches use it.
      String mode = "";
      Main.cfgGet(new object[] { "*STAIR*", "MODE" }, ref mode);
      String preset_mode = "";
      Main.cfgGet(new object[] { "*STAIR*", "PRESET_MODE" }, ref preset_mode);
      String course_mode = "";
      Main.cfgGet(new object[] { "*STAIR*", "COURSE_MODE" }, ref course_mode);
      String beam_mode = "";
      Main.cfgGet(new object[] { "*STAIR*", "BEAM_MODE" }, ref beam_mode);
      String output_mode = "";
      Main.cfgGet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ref output_mode);

      // "DEFAULT"...
      if(key == "view0")
      {
        // COURSE, PLATFORM, OUTPUT and ADMIN share the VIEW setting, while every other mode
        // (PRESET, DISTORT, STEP, BEAM) uses CS_VIEW. ath_stair_defaults0 applies the same split,
        // so "view0" resets only the setting the current mode reads.
        if(mode == "COURSE" || mode == "PLATFORM" || mode == "OUTPUT" || mode == "ADMIN")
        {
          Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, "0");
        }
        else
        {
          Main.cfgSet(new object[] { "*STAIR*", "CS_VIEW" }, "0");
        }
        ath_stair_view_image(mode);
        ath_stair_image();
      }
      // "WEST"...
      else if(key == "view_W")
      {
        // The compass keys write VIEW in any mode and view_CS writes CS_VIEW. In a CS_VIEW mode
        // such as STEP, a compass key therefore changes a value that ath_stair_defaults0 does not
        // read for that mode.
        Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, "W");
        ath_stair_view_image(mode);
        ath_stair_image();
      }
      else if(key == "view_E")
      {
        Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, "E");
        ath_stair_view_image(mode);
        ath_stair_image();
      }
      else if(key == "view_S")
      {
        Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, "S");
        ath_stair_view_image(mode);
        ath_stair_image();
      }
      else if(key == "view_N")
      {
        Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, "N");
        ath_stair_view_image(mode);
        ath_stair_image();
      }
      else if(key == "view_SW")
      {
        Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, "SW");
        ath_stair_view_image(mode);
        ath_stair_image();
      }
      else if(key == "view_SE")
      {
        Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, "SE");
        ath_stair_view_image(mode);
        ath_stair_image();
      }
      else if(key == "view_NE")
      {
        Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, "NE");
        ath_stair_view_image(mode);
        ath_stair_image();
      }
      else if(key == "view_NW")
      {
        Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, "NW");
        ath_stair_view_image(mode);
        ath_stair_image();
      }
      else if(key == "view_CS")
      {
        Main.cfgSet(new object[] { "*STAIR*", "CS_VIEW" }, "CS");
        ath_stair_view_image(mode);
        ath_stair_image();
      }
      else if(key == "tab_change")
      {
        // MODE is written before ath_stair_defaults0 runs because that method reads MODE to choose
        // between VIEW and CS_VIEW. The shared defaults then run before the tab-specific ones.
        if(TabCtrl.SelectedTab == preset_tab)
        {
          Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "PRESET");
          ath_stair_defaults0();
          ath_stair_preset_defaults();
        }
        else if(TabCtrl.SelectedTab == course_tab)
        {
          Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "COURSE");
          ath_stair_defaults0();
          ath_stair_main_defaults0();
        }
        else if(TabCtrl.SelectedTab == distort_tab)
        {
          Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "DISTORT");
          ath_stair_defaults0();
          ath_stair_distort_defaults();
        }
        else if(TabCtrl.SelectedTab == step_tab)
        {
          Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "STEP");
          ath_stair_defaults0();
          ath_stair_step_defaults();
        }
        else if(TabCtrl.SelectedTab == beam_tab)
        {
          Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "BEAM");
          ath_stair_defaults0();
          ath_stair_beam_defaults();
        }
        else if(TabCtrl.SelectedTab == admin_tab)
        {
          Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "ADMIN");
          ath_stair_defaults0();
          ath_stair_admin_defaults();
        }
        else if(TabCtrl.SelectedTab == output_tab)
        {
          Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "OUTPUT");
          //---
          Ename stair_ent = new Ename();
          // If editObj returns false, stair_fil stays a default-constructed pointer, and it is
          // still passed to cpl_stair_calc and close.
          DtaFilePointer stair_fil = new DtaFilePointer();
          // select entity...
          if(Main.editObj(ref stair_ent, "STAIR"))
            stair_fil = DtaFilePointer.open(DtaType.DW_STAR, DtaFilePointer.kReadWrite, stair_ent, null);
          // The output tab runs the calculation on the edited stair's data before its defaults are
          // loaded into the controls.
          cpl_stair_calc(stair_fil);
          DtaFilePointer.close(ref stair_fil);
          //---
          ath_stair_defaults0();
          ath_stair_output_defaults();
        }
      }
      
      // This line runs for every key that passes the guard, including keys that match no branch.
      img_dp.zoomExtents();
    }

    void ath_stair_defaults0()
    {
      // This flag makes ath_stair_action0 ignore control events until the reset at the end of this
      // method.
      m_defaults_is_running = true;
      // actual entity...
      Ename stair_ent = new Ename();
      DtaFilePointer stair_fil = new DtaFilePointer();
      if(Main.editObj(ref stair_ent, "STAIR"))
        stair_fil = DtaFilePointer.open(DtaType.DW_STAR, DtaFilePointer.kReadWrite, stair_ent, null);

      String mode = "";
      Main.cfgGet(new object[] { "*STAIR*", "MODE" }, ref mode);
      //------------------------------------------------------------------------
      // view...
      String view = "";
      bool view_is_set = false;
      if(mode == "COURSE" || mode == "PLATFORM" || mode == "OUTPUT" || mode == "ADMIN")
      {
        // cfgGet's return value shows whether the setting exists; when it is false, the fallback
        // below applies.
        view_is_set = Main.cfgGet(new object[] { "*STAIR*", "VIEW" }, ref view);
      }
      else
      {
        view_is_set = Main.cfgGet(new object[] { "*STAIR*", "CS_VIEW" }, ref view);
      }

      if(!view_is_set)
      {
        // With no stored value, the VIEW group falls back to "0" and the CS_VIEW group falls back
        // to "CS".
        view = (mode == "COURSE" || mode == "PLATFORM" || mode == "OUTPUT" || mode == "ADMIN") ? "0" : "CS";
      }

      // act...
      object[] obj_c = new object[] { };
      stair_fil.dir("C", ref obj_c);
      // The starting value comes from the first entry of the file's "C" directory and must be a
      // boxed int. With no entries it is 0.
      int client = (obj_c.Length > 0) ? (int)obj_c[0] : 0;
      // cfgGet may replace the value with the stored ACT setting. The result is then written back,
      // so ACT always holds a value after this method runs.
      Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref client);
      Main.cfgSet(new object[] { "*STAIR*", "ACT" }, client);

      ath_stair_view_image(mode);
      
      // object label...
      obj_label_lbl.Text = Main.lobjLabel(stair_ent, "-1");
      
      // The file is closed only after the directory read and the label lookup are done with the
      // entity.
      DtaFilePointer.close(ref stair_fil);
      
      m_defaults_is_running = false;
    }
  }
}
