using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
  // Stair edit dialog box
  public partial class StairDlg : CplForm
  {
    #region MP_ACTIONS

    // The beam defaults have been changed either through the keyboard - CPL object changed action,
    // or for command line input for example.
    private void ath_stair_beam_action(string key)
    {
      // While m_defaults_is_running is set, the handler returns before opening the stair data, so
      // control changes made during that phase never write back into the stair.
      if (m_defaults_is_running)
        return ;
      
      // edit/open stair object
      Ename room_obj = new Ename () ;
      DtaFilePointer ptr = new DtaFilePointer () ;
      // ptr is opened read/write only when editObj finds a STAIR object. Otherwise the freshly
      // constructed pointer is used as it is for every read and write below.
      if (Main.editObj(ref room_obj, "STAIR"))
        ptr = DtaFilePointer.open (DtaType.PERM_LOCAL_SHARED, DtaFilePointer.kReadWrite, room_obj, null) ;
      // get the mode
      DataItem this_mode = Main.cfgGet ("*STAIR*") ;
      // cur_mode is read once, before the key is handled. Mode switches made further down
      // (BEAM_MODE set or cleared) do not reach the mode blocks in this same call. Those blocks
      // still act on the mode from before the key, and the new mode shows only after the refresh
      // at the end.
      string cur_mode = "" ; // can be STRING | GIRDER | LADDER | or ""
      Main.cfgGet(new object[] { "*STAIR*", "BEAM_MODE" }, ref cur_mode) ;
      // get the current active storey
      int act = 0 ;
      if (this_mode != null)
        this_mode.get("ACT", ref act) ;
      // get the sorted list of existing storeys
      object[] act_list = new object[0] ;
      // The storey keys are sorted so that "first" and "last" pick the lowest and highest existing
      // storey. When the directory read fails, act_list stays empty and those keys only clear
      // COURSE_MODE.
      if (ptr.dir("C", ref act_list))
        Array.Sort(act_list) ;
      // get the kind of the current storey (N|STRING|GIRDER|LADDER)
      string has_beam = "N" ;
      // "N" means no beam is mounted. This value is later used as a path element for the
      // DEPART/ARRIVE style lookups, so those reads follow the mounted kind, not cur_mode.
      ptr.lobjGet ( new object[] {"C", act, "BEAM", "MOUNT"}, ref has_beam) ;
      // get the default beam type of girdes
      string girder_type = "" ;
      // These defaults are read from the DEFAULT branch, not from storey act. The girder type is
      // then overridden by the TYPE set per storey by b_side/b_mid, when one is stored.
      ptr.lobjGet ( new object[] { "DEFAULT", "BEAM", "GIRDER", "TYPE" }, ref girder_type) ;
      ptr.lobjGet ( new object[] { "C", act, "BEAM", "GIRDER", "TYPE" }, ref girder_type) ;
      string girder_lead = "" ;
      ptr.lobjGet ( new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, ref girder_lead) ;
      // get the default girder widths
      double def_girder_w = 0 ;
      ptr.lobjGet ( new object[] { "DEFAULT", "BEAM", "GIRDER", "WIDTH" }, ref def_girder_w) ;
      double def_girder_h = 0 ;
      ptr.lobjGet ( new object[] { "DEFAULT", "BEAM", "GIRDER", "HEIGHT" }, ref def_girder_h) ;
      // get the current girder widths
      double left_w = 0 ;
      ptr.lobjGet ( new object[] { "C", act, "BEAM", "GIRDER", "LEFT" }, ref left_w) ;
      double right_w = 0 ;
      ptr.lobjGet ( new object[] { "C", act, "BEAM", "GIRDER", "RIGHT" }, ref right_w) ;
      // get the current girder height
      double bot = 0 ;
      ptr.lobjGet ( new object[] { "C", act, "BEAM", "GIRDER", "BOT" }, ref bot) ;
      // get the current beam distance (for BEAM_TYPE_GIRDER_INSIDE)
      double off = 0 ;
      ptr.lobjGet ( new object[] { "C", act, "BEAM", "GIRDER", "OFF" }, ref off) ;

      // 
      // React on any key action, specific for string beams
      // 
      if (key == "is_cheek")
      {
        if (this.beam_cheek_chk_mp.InternalCheckBox.Checked)
        {
          // Mounting a string beam always resets SIDE to BOTH, whatever side was chosen before.
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "MOUNT" }, "STRING") ;
          // there are cheek beams on both sides
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "SIDE" }, "BOTH") ;
          // BEAM_MODE is only written when it differs, so an unchanged mode causes no config
          // write.
          if (cur_mode != "STRING")
            Main.cfgSet ( new object[] { "*STAIR*", "BEAM_MODE" }, "STRING") ;
        }
        else
        {
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "MOUNT" }, "N") ;
          // Unchecking clears BEAM_MODE only when it shows this beam kind, so another kind's mode
          // stays active.
          if (cur_mode == "STRING")
            Main.cfgSet ( new object[] { "*STAIR*", "BEAM_MODE" }, null) ;
        }
      }
      else if (key == "beam_cheek")
      {
        // The mode buttons act as toggles: pressing the button of the active mode clears
        // BEAM_MODE, any other mode switches to STRING.
        Main.cfgSet ( new object[] { "*STAIR*", "BEAM_MODE" }, ((cur_mode != "STRING") ? "STRING" : null)) ;
      }
      else if (key == "is_girder")
      {
        if (this.beam_girder_chk_mp.InternalCheckBox.Checked)
        {
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "MOUNT" }, "GIRDER") ;
          if (cur_mode != "GIRDER")
            Main.cfgSet ( new object[] { "*STAIR*", "BEAM_MODE" }, "GIRDER") ;
        }
        else
        {
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "MOUNT" }, "N") ;
          if (cur_mode == "GIRDER")
            Main.cfgSet ( new object[] { "*STAIR*", "BEAM_MODE" }, null) ;
        }
      }
      else if (key == "beam_girder")
      {
        Main.cfgSet ( new object[] { "*STAIR*", "BEAM_MODE" }, ((cur_mode != "GIRDER") ? "GIRDER" : null)) ;
      }
      else if (key == "is_ladder")
      {
        if (this.beam_ladder_chk_mp.InternalCheckBox.Checked)
        {
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "MOUNT" }, "LADDER") ;
          if (cur_mode != "LADDER")
            Main.cfgSet ( new object[] { "*STAIR*", "BEAM_MODE" }, "LADDER") ;
        }
        else
        {
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "MOUNT" }, "N") ;
          if (cur_mode == "LADDER")
            Main.cfgSet ( new object[] { "*STAIR*", "BEAM_MODE" }, null) ;
        }
      }
      else if (key == "beam_ladder")
      {
        Main.cfgSet ( new object[] { "*STAIR*", "BEAM_MODE" }, ((cur_mode != "LADDER") ? "LADDER" : null)) ;
      }
      
      //
      // React on any key action, global storey operations
      // 
      else if (key == "first")
      {
        if (act_list != null && act_list.Length > 0)
          Main.cfgSet ( new object[] { "*STAIR*", "ACT" }, act_list[0]) ;
        // Every storey move also clears COURSE_MODE.
        Main.cfgSet ( new object[] { "*STAIR*", "COURSE_MODE" }, null) ;
      }
      else if (key == "last")
      {
        if (act_list != null && act_list.Length > 0)
          Main.cfgSet ( new object[] { "*STAIR*", "ACT" }, act_list[act_list.Length - 1]) ;
        Main.cfgSet ( new object[] { "*STAIR*", "COURSE_MODE" }, null) ;
      }
      else if (key == "next")
      {
        // next/prev step the storey number by one without consulting act_list.
        Main.cfgSet ( new object[] { "*STAIR*", "ACT" }, act + 1) ;
        Main.cfgSet ( new object[] { "*STAIR*", "COURSE_MODE" }, null) ;
      }
      else if (key == "prev")
      {
        Main.cfgSet ( new object[] { "*STAIR*", "ACT" }, act - 1) ;
        Main.cfgSet ( new object[] { "*STAIR*", "COURSE_MODE" }, null) ;
      }

      // 
      // Display all fields corresponding to the mode of mounted beams, i.e. STRING|GIRDER|LADDER
      // 
      if ("STRING" == cur_mode)
      {
        // get the important data
        string w = "0" ;  // string beams have no width
        // we need the constructive feature of the next lower storey
        object[] down = new object[0] ;
        // An empty result for act-1 means there is no lower storey, so the FLOOR default
        // construction is used instead.
        if (ptr != null)
          ptr.dir ( new object[] { "C", act-1}, ref down) ;
        string down_cons = "" ;
        if (down.Length > 0)
          ptr.lobjGet ( new object[] { "C", act-1, "CONS"}, ref down_cons) ;
        else
          ptr.lobjGet ( new object[] {"DEFAULT", "FLOOR", "CONS"}, ref down_cons) ;
        // In string mode a FLOOR construction below is looked up as WALL when building the
        // departure join styles.
        down_cons = ("FLOOR" == down_cons) ? "WALL" : down_cons ;
        DataItem depart_list = ath_stair_beam_join_styles(has_beam, w, "DEPART", down_cons) ;
        // the default string beam style at the level of departure
        string depart_style = "" ;
        ptr.lobjGet ( new object[] {"C", act, "BEAM", has_beam, "DEPART", "STYLE"}, ref depart_style) ;
        // we need the constructive feature of the next higher storey
        object[] up = new object[0] ;
        if (ptr != null)
          ptr.dir ( new object[] { "C", act+1}, ref up) ;
        string up_cons = "" ;
        // An empty result for act+1 means there is no higher storey, so the PLATFORM default
        // construction is used.
        if (up.Length > 0)
          ptr.lobjGet ( new object[] { "C", act+1, "CONS"}, ref up_cons) ;
        else
          ptr.lobjGet ( new object[] {"DEFAULT", "PLATFORM", "CONS"}, ref up_cons) ;
        // the default string beam style at the level of arrival
        DataItem arrive_list = ath_stair_beam_join_styles(has_beam, w, "ARRIVE", up_cons) ;
        string arrive_style = "" ;
        ptr.lobjGet ( new object[] {"C", act, "BEAM", has_beam, "ARRIVE", "STYLE"}, ref arrive_style) ;
        // the default string width
        double beam_w = 0 ;
        ptr.lobjGet ( new object[] {"DEFAULT", "BEAM", "STRING", "WIDTH"}, ref beam_w) ;
        // the current string height
        double bottom = 0 ;  // top aligned (arrive level)
        ptr.lobjGet ( new object[] {"C", act, "BEAM", "STRING", "BOT"}, ref bottom) ;
        double top = 0 ;     // bot aligned (depart level)
        ptr.lobjGet ( new object[] {"C", act, "BEAM", "STRING", "TOP"}, ref top) ;
        // cheek beam side
        string is_left = "" ;  // either BOTH | LEFT | RIGHT
        ptr.lobjGet ( new object[] {"C", act, "BEAM", "SIDE"}, ref is_left) ;

        // 
        // account for new beam parameters
        // 
        if (key == "left")
        {
          if (this.left_chk.Checked)
          {
            // If both sides are selected, then keep BOTH
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "SIDE" }, (("RIGHT" == is_left) ? "BOTH" : "LEFT")) ;
          }
          else
          {
            // This will switch off the whole beam
            if ("BOTH" == is_left)
            {
              // Unchecking one side of BOTH leaves only the other side mounted.
              ptr.lobjSet ( new object[] {"C", act, "BEAM", "SIDE"}, "RIGHT") ;
            }
            else
            {
              // Unchecking the only remaining side removes SIDE and unmounts the beam (MOUNT "N"),
              // which switches the whole beam off.
              ptr.lobjSet ( new object[] {"C", act, "BEAM", "SIDE"}, null) ;
              ptr.lobjSet ( new object[] { "C", act, "BEAM", "MOUNT" }, "N") ;
            }
          }
        }
        else if (key == "counter")
        {
          // COUNTER is stored as 0 when the box is unchecked and removed when it is checked, so a
          // missing entry stands for the checked state.
          ptr.lobjSet ( new object[] {"C", act, "BEAM", "COUNTER"}, !this.counter_chk.Checked ? (object)0 : null) ;
        }
        else if (key == "right")
        {
          if (this.right_chk.Checked)
          {
            // If both sides are selected, then keep BOTH
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "SIDE" }, (("LEFT" == is_left) ? "BOTH" : "RIGHT")) ;
          }
          else
          {
            // This will switch off the whole beam
            if ("BOTH" == is_left)
            {
              ptr.lobjSet ( new object[] {"C", act, "BEAM", "SIDE"}, "LEFT") ;
            }
            else
            {
              ptr.lobjSet ( new object[] {"C", act, "BEAM", "SIDE"}, null) ;
              ptr.lobjSet ( new object[] { "C", act, "BEAM", "MOUNT" }, "N") ;
            }
          }
        }
        else if (key == "c_top")
        {
          // nr starts at the stored value, is read from the box and written back to it. The data
          // is only written when the number actually changed.
          double nr = top ;
          this.c_top_tb.getVal(ref nr) ;
          this.c_top_tb.setVal(nr) ;
          if (nr != top)
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "STRING", "TOP" }, nr) ;
        }
        else if (key == "c_bot")
        {
          double nr = bottom ;
          this.c_bot_tb.getVal(ref nr) ;
          this.c_bot_tb.setVal(nr) ;
          if (nr != bottom)
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "STRING", "BOT" }, nr) ;
        }
        else if (key == "depart_style")
        {
          // The combo index is matched against the join-style keys with empty keys removed, so the
          // combo entries must be in the same order. When the list is shorter than k, style falls
          // back to "".
          int k = this.depart_style6_cb.SelectedIndex ;
          object[] list = new object[0] ;
          if (depart_list != null)
            depart_list.getKeyList (ref list) ;
          list = CplArray.Remove(list, "") ;
          string style = "" ;
          if (list != null && list.Length > k)
            style = (string)list[k] ;
          if (style != depart_style)
          {
            // A new style drops the old PARM, so parameters edited for the previous style are not
            // carried over to the new one.
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "STRING", "DEPART", "STYLE" }, style) ;
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "STRING", "DEPART", "PARM" }, null) ;
          }
        }
        else if (key == "depart_edit")
        {
          // bring up the stair style edit menu and wait for the result
          cpl_stair_style_edit_init ( ptr, act, "DEPART") ;
          // The style editor runs modally. PARM is stored only when it returns non-null and its
          // config holds a PARM value, so cancelling keeps the stored parameters.
          if (StairStyleEditDlg.ath_stair_style_edit() != null)
          {
            if (((object)Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) != null)
              ptr.lobjSet ( new object[] { "C", act, "BEAM", "STRING", "DEPART", "PARM" }, 
                Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) ;
          }
        }
        else if (key == "arrive_style")
        {
          int k = this.arrive_style6_cb.SelectedIndex ;
          object[] list = new object[0] ;
          if (arrive_list != null)
            arrive_list.getKeyList (ref list) ;
          list = CplArray.Remove(list, "") ;
          string style = "" ;
          if (list != null && list.Length > k)
            style = (string)list[k] ;
          if (style != arrive_style)
          {
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "STRING", "ARRIVE", "STYLE" }, style) ;
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "STRING", "ARRIVE", "PARM" }, null) ;
          }
        }
        else if (key == "arrive_edit")
        {
          // bring up the stair style edit menu and wait for the result
          cpl_stair_style_edit_init ( ptr, act, "ARRIVE") ;
          if (StairStyleEditDlg.ath_stair_style_edit() != null)
          {
            if (((object)Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) != null)
              ptr.lobjSet ( new object[] { "C", act, "BEAM", "STRING", "ARRIVE", "PARM" }, 
                Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) ;
          }
        }
      }
      // 
      //  Girder mode 
      // 
      else if ("GIRDER" == cur_mode)
      {
        // get the important data
        string w = "0" ;  // string beams have no width
        // we need the constructive feature of the next lower storey
        object[] down = new object[0] ;
        if (ptr != null)
          ptr.dir ( new object[] { "C", act-1}, ref down) ;
        string down_cons = "" ;
        if (down.Length > 0)
          ptr.lobjGet ( new object[] { "C", act-1, "CONS"}, ref down_cons) ;
        else
          ptr.lobjGet ( new object[] {"DEFAULT", "FLOOR", "CONS"}, ref down_cons) ;
        DataItem depart_list = ath_stair_beam_join_styles(has_beam, w, "DEPART", down_cons) ;
        // the default string beam style at the level of departure
        string depart_style = "" ;
        ptr.lobjGet ( new object[] {"C", act, "BEAM", has_beam, "DEPART", "STYLE"}, ref depart_style) ;
        // we need the constructive feature of the next higher storey
        object[] up = new object[0] ;
        if (ptr != null)
          ptr.dir ( new object[] { "C", act+1}, ref up) ;
        string up_cons = "" ;
        if (up.Length > 0)
          ptr.lobjGet ( new object[] { "C", act+1, "CONS"}, ref up_cons) ;
        else
          ptr.lobjGet ( new object[] {"DEFAULT", "PLATFORM", "CONS"}, ref up_cons) ;
        // the default string beam style at the level of arrival
        DataItem arrive_list = ath_stair_beam_join_styles(has_beam, w, "ARRIVE", up_cons) ;
        string arrive_style = "" ;
        ptr.lobjGet ( new object[] {"C", act, "BEAM", has_beam, "ARRIVE", "STYLE"}, ref arrive_style) ;

        // b_side and b_mid set TYPE for the current storey only.
        if (key == "b_side")
        {
          // set both girders to type S
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "TYPE" }, "S") ;
        }
        else if (key == "b_mid")
        {
          // set both girders to type M
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "TYPE" }, "M") ;
        }
        else if (key == "b_left" && "M" == girder_type)
        {
          // check whether it is possible to set the offset of the middle beam
          double nr = off ;
          this.b_left_tb.getVal(ref nr) ;
          this.b_left_tb.setVal(nr) ;
          if (nr != off)
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "OFF" }, nr) ;
        }
        else if (key == "b_left")
        {
          // check whether it is possible to set the left girder width
          double nr = left_w ;
          this.b_left_tb.getVal(ref nr) ;
          this.b_left_tb.setVal(nr) ;
          if (nr != left_w)
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "LEFT" }, nr) ;
        }
        else if (key == "b_right")
        {
          // check whether it is possible to set the right girder width
          double nr = right_w ;
          this.b_right_tb.getVal(ref nr) ;
          this.b_right_tb.setVal(nr) ;
          if (nr != right_w)
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "RIGHT" }, nr) ;
        }
        else if (key == "is_lin")
        {
          // LEAD takes exactly one of LIN, TRAV or STEP, one per radio key.
          string nr = "LIN" ;
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "LEAD" }, nr) ;
        }
        else if (key == "is_trav")
        {
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "LEAD" }, "TRAV") ;
        }
        else if (key == "is_step")
        {
          ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "LEAD" }, "STEP") ;
        }
        else if (key == "b_bot")
        {
          // Same read, echo back and write-if-changed pattern as the other number boxes.
          double nr = bot ;
          this.b_bot_tb.getVal(ref nr) ;
          this.b_bot_tb.setVal(nr) ;
          if (nr != bot)
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "BOT" }, nr) ;
        }
        else if (key == "depart_style")
        {
          // The girder page uses combo 5 and the ladder page combo 4, while the string page uses
          // combo 6; each key reads only the combo of its mode.
          int k = this.depart_style5_cb.SelectedIndex ;
          object[] list = new object[0] ;
          if (depart_list != null)
            depart_list.getKeyList (ref list) ;
          list = CplArray.Remove(list, "") ;
          string style = "" ;
          if (list != null && list.Length > k)
            style = (string)list[k] ;
          if (style != depart_style)
          {
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "DEPART", "STYLE" }, style) ;
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "DEPART", "PARM" }, null) ;
          }
        }
        else if (key == "depart_edit")
        {
          // bring up the stair style edit menu and wait for the result
          cpl_stair_style_edit_init ( ptr, act, "DEPART") ;
          if (StairStyleEditDlg.ath_stair_style_edit() != null)
          {
            if (((object)Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) != null)
              ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "DEPART", "PARM" }, 
                Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) ;
          }
        }
        else if (key == "arrive_style")
        {
          int k = this.arrive_style5_cb.SelectedIndex ;
          object[] list = new object[0] ;
          if (arrive_list != null)
            arrive_list.getKeyList (ref list) ;
          list = CplArray.Remove(list, "") ;
          string style = "" ;
          if (list != null && list.Length > k)
            style = (string)list[k] ;
          if (style != arrive_style)
          {
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "ARRIVE", "STYLE" }, style) ;
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "ARRIVE", "PARM" }, null) ;
          }
        }
        else if (key == "arrive_edit")
        {
          // bring up the stair style edit menu and wait for the result
          cpl_stair_style_edit_init ( ptr, act, "ARRIVE") ;
          if (StairStyleEditDlg.ath_stair_style_edit() != null)
          {
            if (((object)Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) != null)
              ptr.lobjSet ( new object[] { "C", act, "BEAM", "GIRDER", "ARRIVE", "PARM" }, 
                Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) ;
          }
        }
      }
      // 
      //  Ladder mode 
      // 
      else if ("LADDER" == cur_mode)
      {
        // get the important data
        string w = "0" ;  // string beams have no width
        // ladders have a width
        double beam_w = 0 ;
        // beam_w and def_off are read from the defaults but only cur_off takes part in the "off"
        // key.
        ptr.lobjGet ( new object[] { "DEFAULT", "BEAM", "LADDER", "WIDTH"}, ref beam_w) ;
        double def_off = 0 ;
        ptr.lobjGet ( new object[] { "DEFAULT", "BEAM", "LADDER", "HEIGHT"}, ref def_off) ;
        double cur_off = 0 ;
        ptr.lobjGet ( new object[] { "C", act, "BEAM", "LADDER", "OFF"}, ref cur_off) ;
        // we need the constructive feature of the next lower storey
        object[] down = new object[0] ;
        if (ptr != null)
          ptr.dir ( new object[] { "C", act-1}, ref down) ;
        string down_cons = "" ;
        if (down.Length > 0)
          ptr.lobjGet ( new object[] { "C", act-1, "CONS"}, ref down_cons) ;
        else
          ptr.lobjGet ( new object[] {"DEFAULT", "FLOOR", "CONS"}, ref down_cons) ;
        DataItem depart_list = ath_stair_beam_join_styles(has_beam, w, "DEPART", down_cons) ;
        // the default ladder style at the level of departure
        string depart_style = "" ;
        ptr.lobjGet ( new object[] {"C", act, "BEAM", has_beam, "DEPART", "STYLE"}, ref depart_style) ;
        // we need the constructive feature of the next higher storey
        object[] up = new object[0] ;
        if (ptr != null)
          ptr.dir ( new object[] { "C", act+1}, ref up) ;
        string up_cons = "" ;
        if (up.Length > 0)
          ptr.lobjGet ( new object[] { "C", act+1, "CONS"}, ref up_cons) ;
        else
          ptr.lobjGet ( new object[] {"DEFAULT", "PLATFORM", "CONS"}, ref up_cons) ;
        // the default ladder style at the level of arrival
        DataItem arrive_list = ath_stair_beam_join_styles(has_beam, w, "ARRIVE", up_cons) ;
        string arrive_style = "" ;
        ptr.lobjGet ( new object[] {"C", act, "BEAM", has_beam, "ARRIVE", "STYLE"}, ref arrive_style) ;

        // OFF is per storey and only written when the entered number differs from the stored one.
        if (key == "off")
        {
          // set beam distance
          double nr = cur_off ;
          this.off_tb.getVal(ref nr) ;
          this.off_tb.setVal(nr) ;
          if (nr != cur_off)
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "LADDER", "OFF" }, nr) ;
        }
        else if (key == "depart_style")
        {
          int k = this.depart_style4_cb.SelectedIndex ;
          object[] list = new object[0] ;
          if (depart_list != null)
            depart_list.getKeyList (ref list) ;
          list = CplArray.Remove(list, "") ;
          string style = "" ;
          if (list != null && list.Length > k)
            style = (string)list[k] ;
          if (style != depart_style)
          {
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "LADDER", "DEPART", "STYLE" }, style) ;
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "LADDER", "DEPART", "PARM" }, null) ;
          }
        }
        else if (key == "depart_edit")
        {
          // bring up the stair style edit menu and wait for the result
          cpl_stair_style_edit_init ( ptr, act, "DEPART") ;
          if (StairStyleEditDlg.ath_stair_style_edit() != null)
          {
            if (((object)Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) != null)
              ptr.lobjSet ( new object[] { "C", act, "BEAM", "LADDER", "DEPART", "PARM" }, 
                Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) ;
          }
        }
        else if (key == "arrive_style")
        {
          int k = this.arrive_style4_cb.SelectedIndex ;
          object[] list = new object[0] ;
          if (arrive_list != null)
            arrive_list.getKeyList (ref list) ;
          list = CplArray.Remove(list, "") ;
          string style = "" ;
          if (list != null && list.Length > k)
            style = (string)list[k] ;
          if (style != arrive_style)
          {
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "LADDER", "ARRIVE", "STYLE" }, style) ;
            ptr.lobjSet ( new object[] { "C", act, "BEAM", "LADDER", "ARRIVE", "PARM" }, null) ;
          }
        }
        else if (key == "arrive_edit")
        {
          // bring up the stair style edit menu and wait for the result
          cpl_stair_style_edit_init ( ptr, act, "ARRIVE") ;
          if (StairStyleEditDlg.ath_stair_style_edit() != null)
          {
            if (((object)Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) != null)
              ptr.lobjSet ( new object[] { "C", act, "BEAM", "LADDER", "ARRIVE", "PARM" }, 
                Main.cfgGet ( new object[] { "*STAIR_STYLE_EDIT*", "PARM" })) ;
          }
        }
      }
      // The course update runs with ptr still open, then the defaults refresh the dialog. The
      // pointer is closed last, after both have used it.
      ath_stair_course_update (ptr, act) ;
      ath_stair_beam_defaults () ;
      DtaFilePointer.close (ref ptr) ;
    }
    #endregion
  }
}
