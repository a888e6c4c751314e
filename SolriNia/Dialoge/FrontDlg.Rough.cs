/*
 * Handles the rough-opening part of the front dialog, working on the elevation opened through
 * Main.editObj for "FRONT". ath_front_main_defaults0 builds the build caption from the CFG item
 * and sets the gap, splice and receptor check popups from the elevation, then opens the popup
 * named by MAIN_MODE. ath_front_main_rough_defaults reads the ROUGH values and sets the rough text
 * boxes, check boxes and buttons, then redraws the image. ath_front_main_rough_action handles one
 * control key: it validates input, writes ROUGH values, recalculates mullions and transoms, then
 * reruns the defaults. m_defaults_is_running is raised while either defaults method runs, and the
 * action method returns at once while it is raised; each method opens and closes its own file
 * pointer.
 */
#pragma warning disable 108
using System;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;
//
// Fenestration
//
namespace SolriNia.Dialoge {
  public partial class FrontDlg : CplForm {
    /// <summary>
    /// Raises m_defaults_is_running and lowers it again only at the end. When the action method
    /// calls this and then ath_front_main_rough_defaults, the flag drops here briefly and is raised
    /// again by the second call.
    /// </summary>
    private void ath_front_main_defaults0 () {
      //
      // defaults for elevation
      //
      m_defaults_is_running = true ;
      Ename    ent = new Ename () ;
      DtaFilePointer  ofp = new DtaFilePointer () ;
      bool  cfg_gs ;
      DataItem  cfg_dit ;
      Int32  nbr ;
      String cpos, ccom, cpart, cofferings ;
      bool  has_cpos ;
      // The CFG file is opened only when this lookup succeeds. The caption is cleared first, so a
      // failed lookup leaves it empty and hides panel1.
      cfg_gs = Main.cfgGet (new Object [] {"*FRONT*", "BUILD"}, ref ent) ;
      build_txt.Text = "" ;
      if ( cfg_gs ) {
        ofp = DtaFilePointer.open (DtaType.CFG, DtaFilePointer.kReadWrite, ent, null) ;
        cfg_dit = ofp.get (null) ;
        // When objBuildGen fails, the caption stays empty, but the file pointer is still closed
        // below.
        if (Main.objBuildGen (ref cfg_dit)) {
          nbr = 0 ;
          // A found number becomes a prefix with a trailing space, for example NBR 3 gives "3 "; a
          // missing number gives "".
          string ss_nbr = cfg_dit.get ("NBR", ref nbr) ? nbr.ToString () + " " : "" ;
          cpos = "" ;
          // has_cpos is true when CPOS was found. The caption is written only when
          // CPOS exists, whatever the other fields hold.
          has_cpos = cfg_dit.get ("CPOS", ref cpos) ;
          cpos = has_cpos ? cpos + " " : "" ;
          ccom = "" ;
          ccom = cfg_dit.get ("CCOM", ref ccom) ? ccom + " " : "" ;
          cofferings = "" ;
          cofferings = cfg_dit.get ("COFFER", ref cofferings) ? cofferings + " " : "" ;
          cpart = "" ;
          cpart = cfg_dit.get ("CPART", ref cpart) ? cpart + " " : "" ;
          // Each found field carries its own trailing space. Example: NBR 2, CPOS "A", CCOM "B",
          // no COFFER or CPART gives "2 x A B ".
          if (has_cpos) build_txt.Text = ss_nbr + "x " + cpos + ccom + cofferings + cpart ;
        }
        DtaFilePointer.close (ref ofp) ;
      }
      // The panel is shown only when the caption holds more than whitespace.
      panel1.Visible = build_txt.Text.Trim ().Length > 0 ;
      Ename    elev_ent = new Ename () ;
      DtaFilePointer  elev_ofp = new DtaFilePointer () ;
      // When editObj fails, elev_ofp stays the default-constructed pointer, and the reads below
      // still go through it.
      if (Main.editObj (ref elev_ent, "FRONT"))
        elev_ofp = DtaFilePointer.open (DtaType.ELEV, DtaFilePointer.kReadWrite, elev_ent, null) ;

// -----------------------------------------------------
// calculate gap
// -----------------------------------------------------
      double  gap_top = 0 ;
      double  gap_bot = 0 ;
      double  gap_left = 0 ;
      double  gap_right = 0 ;
      elev_ofp.lobjGet (new Object [] {"GAP", "HEAD"}, ref gap_top) ;
      elev_ofp.lobjGet (new Object [] {"GAP", "SILL"}, ref gap_bot) ;
      elev_ofp.lobjGet (new Object [] {"GAP", "LEFT"}, ref gap_left) ;
      elev_ofp.lobjGet (new Object [] {"GAP", "RIGHT"}, ref gap_right) ;
      bool local_gs_gap = false ;
      // Any non-zero gap on any side turns the gap flag on. For example, head 0 and sill 5 give
      // true.
      if (gap_top != 0.0 || gap_bot != 0.0 || gap_left != 0.0 || gap_right != 0.0)
        local_gs_gap = true ;

// -----------------------------------------------------
// calculate rough
// -----------------------------------------------------
      DataKey  splice_key = new DataKey () ;
      splice_key.set (new Object [] {"ROUGH", "SPLICE"}) ;
      Object []  splice_dir = Main.lobjDir (elev_ofp, splice_key) ;
      // Splice counts as present only when the ROUGH/SPLICE directory listing is non-null and has
      // at least one entry.
      bool    b_is_splice = splice_dir != null && splice_dir.Length > 0 ;

// transoms axis are the only restricting factors
      int []    transom_axis = new int [0] ;
      transom_axis = cpl_front_axis_locked (elev_ofp, "TRANSOM") ;
      int []    transom_dist = new int [0] ;
      transom_dist = cpl_front_dist_locked (elev_ofp, "TRANSOM") ;
      int []    transom_dlo = new int [0] ;
      transom_dlo = cpl_front_dlo_locked (elev_ofp, "TRANSOM") ;
      // Transoms count as locked when any of the axis, distance or DLO lock lists is non-empty.
      // The mullion lock below follows the same rule.
      bool    b_transom_locked = transom_axis.Length > 0 || transom_dist.Length > 0 || transom_dlo.Length > 0 ;

// mullions axis are the only restricting factors
      int []    mullion_axis = new int [0] ;
      mullion_axis = cpl_front_axis_locked (elev_ofp, "MULLION") ;
      int []    mullion_dist = new int [0] ;
      mullion_dist = cpl_front_dist_locked (elev_ofp, "MULLION") ;
      int []    mullion_dlo = new int [0] ;
      mullion_dlo = cpl_front_dlo_locked (elev_ofp, "MULLION") ;
      bool    b_mullion_locked = mullion_axis.Length > 0 || mullion_dist.Length > 0 || mullion_dlo.Length > 0 ;

// -----------------------------------------------------
// calculate receptors
// -----------------------------------------------------
      Int32  head_rec_nbr = 0 ;
      elev_ofp.lobjGet (new Object [] {"RECEPTOR", "HEAD", "NBR"}, ref head_rec_nbr) ;
      Int32  sill_rec_nbr = 0 ;
      elev_ofp.lobjGet (new Object [] {"RECEPTOR", "SILL", "NBR"}, ref sill_rec_nbr) ;
      Int32  left_rec_nbr = 0 ;
      elev_ofp.lobjGet (new Object [] {"RECEPTOR", "LEFT", "NBR"}, ref left_rec_nbr) ;
      Int32  right_rec_nbr = 0 ;
      elev_ofp.lobjGet (new Object [] {"RECEPTOR", "RIGHT", "NBR"}, ref right_rec_nbr) ;
      bool local_gs_rec = false ;
      // Receptors count as on when the four counts add up to more than zero. For example, head 1
      // with the others 0 gives true.
      if (0 < head_rec_nbr + sill_rec_nbr + left_rec_nbr + right_rec_nbr)
        local_gs_rec = true ;

// -----------------------------------------------------
// gui
// -----------------------------------------------------
      athModalPopup_Check1.InternalCheckBox.Checked = local_gs_gap ;
      // The gap check box keeps its checked state but can't be changed while any transom or
      // mullion lock exists.
      if (b_transom_locked || b_mullion_locked)
        athModalPopup_Check1.InternalCheckBox.Enabled = false ;
      else athModalPopup_Check1.InternalCheckBox.Enabled = true ;

      athModalPopup_Check2.InternalCheckBox.Checked = b_is_splice ;
      athModalPopup_Check8.InternalCheckBox.Checked = local_gs_rec ;
      string  local_gs_mode = "" ;
      // If MAIN_MODE isn't found, local_gs_mode stays empty and falls to the default branch. That
      // branch also catches any unknown mode and closes every popup.
      Main.cfgGet (new Object [] {"*FRONT*", "MAIN_MODE"}, ref local_gs_mode) ;
      switch (local_gs_mode) {
        case "ROUGH":
          athFlowLayoutForPopup1.UpdateView (athModalPopup2) ;
          break ;
        case "DIV":
          athFlowLayoutForPopup1.UpdateView (athModalPopup1) ;
          break ;
        case "GAP":
          athFlowLayoutForPopup1.UpdateView (athModalPopup_Check1) ;
          break ;
        case "RECEPTOR":
          athFlowLayoutForPopup1.UpdateView (athModalPopup_Check8) ;
          break ;
        case "SPLICE":
          athFlowLayoutForPopup1.UpdateView (athModalPopup_Check2) ;
          break ;
        default:
          athFlowLayoutForPopup1.CloseAll () ;
          break ;
      }
      // The elevation is closed before the flag drops, so no action runs against a half-finished
      // refresh.
      DtaFilePointer.close (ref elev_ofp) ;
      m_defaults_is_running = false ;
    }
    /// <summary>
    /// Ignores every key while a defaults method is running. Otherwise it rereads the ROUGH values,
    /// dispatches on the key and closes the elevation at the end, whichever branch ran.
    /// </summary>
    private void ath_front_main_rough_action (String key) {
      if (m_defaults_is_running) return ;
      Ename    elev_ent = new Ename () ;
      DtaFilePointer  elev_ofp = new DtaFilePointer () ;
      if (Main.editObj (ref elev_ent, "FRONT"))
        elev_ofp = DtaFilePointer.open (DtaType.ELEV, DtaFilePointer.kReadWrite, elev_ent, null) ;

// -----------------------------------------------------
// calculations and steup
// -----------------------------------------------------
      double  gs_rough_hgt = double.MaxValue ;
      // Unlike LEFT and RIGHT, a missing HEIGHT or WIDTH gets no fallback value here.
      elev_ofp.lobjGet (new Object [] {"ROUGH", "HEIGHT"}, ref gs_rough_hgt) ;
      double  gs_rough_wth = double.MaxValue ;
      elev_ofp.lobjGet (new Object [] {"ROUGH", "WIDTH"}, ref gs_rough_wth) ;
      double  gs_rough_left = double.MaxValue ;
      // A missing LEFT is taken as the full height. A LEFT above the height is cut down to it, so
      // height 2000 and LEFT 2500 give 2000. RIGHT below follows the same rule.
      if (!elev_ofp.lobjGet (new Object [] {"ROUGH", "LEFT"}, ref gs_rough_left)) gs_rough_left = gs_rough_hgt ;
      if (gs_rough_left <= gs_rough_hgt) {
      }
      else gs_rough_left = gs_rough_hgt ;
      double  gs_rough_rght = double.MaxValue ;
      if (!elev_ofp.lobjGet (new Object [] {"ROUGH", "RIGHT"}, ref gs_rough_rght)) gs_rough_rght = gs_rough_hgt ;
      if (gs_rough_rght <= gs_rough_hgt) {
      }
      else gs_rough_rght = gs_rough_hgt ;
      double  gs_arch_hgt = double.MaxValue ;
      // The double.MaxValue start value is compared at the "rough_arch" branch to tell whether a
      // stored ARCH is used.
      elev_ofp.lobjGet (new Object [] {"ROUGH", "ARCH"}, ref gs_arch_hgt) ;

      bool    b_is_ortho = false ;
      int    gs_ortho_flag = 0 ;
      // Ortho holds only when ORTHO is read and equals 1; any other stored value leaves it false.
      if (elev_ofp.lobjGet (new Object [] {"ROUGH", "ORTHO"}, ref gs_ortho_flag) && gs_ortho_flag == 1)
        b_is_ortho = true ;
      bool    gs_is_arch = false ;
      bool    gs_is_left = false ;
      bool    gs_is_right = false ;
      // One-sided shape: a side counts as full when it equals the height and the other side
      // doesn't. For example, height 2000, left 2000 and right 1500 give gs_is_left and gs_is_arch
      // true.
      if (gs_rough_left == gs_rough_hgt && gs_rough_rght != gs_rough_hgt)
        gs_is_left = true ;
      if (gs_rough_rght == gs_rough_hgt && gs_rough_left != gs_rough_hgt)
        gs_is_right = true ;
      if (gs_is_left || gs_is_right)
        gs_is_arch = true ;
      bool    gs_is_flat = false ;
      // Here flat means only equal sides, such as 1800 and 1800. A one-sided arch is not flat in
      // this method, unlike in ath_front_main_rough_defaults.
      if (gs_rough_rght == gs_rough_left)
        gs_is_flat = true ;

// -----------------------------------------------------
// only important controls
// -----------------------------------------------------
      if (key == "width_pick") {
        m_ret = 101 ;
        Close () ;
      }
      else if (key == "rough_width") {
        double  local_gs_wth = gs_rough_wth ;
        // The text box value is read over the stored width, which serves as its starting value.
        tb_rough_width.getVal (ref local_gs_wth) ;
        Object []    netrough_width = new Object [] {"ROUGH", "WIDTH"} ;
        bool    ck_transom = false ;
        bool    ck_mullion = false ;
        // When cpl_front_chk_input rejects the new width, the stored width is put back. It also
        // reports through ck_transom and ck_mullion which member groups must be recalculated.
        if (!cpl_front_chk_input (elev_ofp, netrough_width, (Object) local_gs_wth, ref ck_transom, ref ck_mullion))
          local_gs_wth = gs_rough_wth ;
        // The box is rewritten in every case, so it shows the accepted value or the restored one.
        tb_rough_width.setVal (local_gs_wth) ;
        // Data changes only when the accepted width differs. Mullions are then always recalculated
        // with their current internal count, and transoms only when flagged.
        if (local_gs_wth != gs_rough_wth) {
          elev_ofp.lobjSet (netrough_width, local_gs_wth) ;
          int    cur_mullion_nbr = 0 ;
          elev_ofp.lobjGet (new Object [] {"MULLION", "INT", "NBR"}, ref cur_mullion_nbr) ;
          cpl_front_recalc_mullion (elev_ofp, cur_mullion_nbr) ;
          if (ck_transom)
            cpl_front_recalc_transom (elev_ofp) ;
          ath_front_main_rough_defaults () ;
          displayImage1.zoomExtents () ;
        }
      }
      else if (key == "heigth_pick") {
        m_ret = 102 ;
        Close () ;
      }
      else if (key == "rough_height") {
        double  local_gs_hgt = gs_rough_hgt ;
        tb_rough_height.getVal (ref local_gs_hgt) ;
        Object []    netrough_height = new Object [] {"ROUGH", "HEIGHT"} ;
        bool    local_ck_transom = false ;
        bool    local_ck_mullion = false ;
        if (!cpl_front_chk_input (elev_ofp, netrough_height, (Object) local_gs_hgt, ref local_ck_transom, ref local_ck_mullion))
          local_gs_hgt = gs_rough_hgt ;
        tb_rough_height.setVal (local_gs_hgt) ;
        // Height mirrors width: transoms are always recalculated with their current internal
        // count, and mullions only when flagged.
        if (local_gs_hgt != gs_rough_hgt) {
          elev_ofp.lobjSet (netrough_height, local_gs_hgt) ;
          int    cur_transom_nbr = 0 ;
          elev_ofp.lobjGet (new Object [] {"TRANSOM", "INT", "NBR"}, ref cur_transom_nbr) ;
          cpl_front_recalc_transom (elev_ofp, cur_transom_nbr) ;
          if (local_ck_mullion)
            cpl_front_recalc_mullion (elev_ofp) ;
          ath_front_main_rough_defaults () ;
          displayImage1.zoomExtents () ;
        }
      }
      else if (key == "is_left") {
        // Ticking only prefills the left box with the full height and enables it; nothing is
        // written until a "rough_left" key arrives. Unticking sets LEFT to null and refreshes both
        // defaults.
        if (chk_is_left.Checked) {
          tb_rough_left.setVal (gs_rough_hgt) ;
          tb_rough_left.Enabled = true ;
          btn_left_pick.Enabled = true ;
          tb_rough_left.Focus () ;
        }
        else {
          Object []    netrough_left = new Object [] {"ROUGH", "LEFT"} ;
          elev_ofp.lobjSet (netrough_left, null) ;
          ath_front_main_defaults0 () ;
          ath_front_main_rough_defaults () ;
        }
      }
      else if (key == "left_pick") {
        m_ret = 107 ;
        Close () ;
      }
      else if (key == "rough_left") {
        double  local_gs_left = gs_rough_left ;
        tb_rough_left.getVal (ref local_gs_left) ;
        // A typed value above the height is cut to the height; for example, height 2000 and input
        // 2300 give 2000. A left equal to the height then shows as unticked after the refresh.
        if (local_gs_left > gs_rough_hgt) local_gs_left = gs_rough_hgt ;
        Object []    netrough_left = new Object [] {"ROUGH", "LEFT"} ;
        bool    local_ck_transom = false ;
        bool    local_ck_mullion = false ;
        if (!cpl_front_chk_input (elev_ofp, netrough_left, (Object) local_gs_left, ref local_ck_transom, ref local_ck_mullion))
          local_gs_left = gs_rough_left ;
        tb_rough_left.setVal (local_gs_left) ;
        // Compared with the clamped stored left, so retyping the same value writes nothing.
        if (local_gs_left != gs_rough_left) {
          elev_ofp.lobjSet (netrough_left, local_gs_left) ;
          if (local_ck_transom)
            cpl_front_recalc_transom (elev_ofp) ;
          if (local_ck_mullion)
            cpl_front_recalc_mullion (elev_ofp) ;
          // Both defaults rerun, so the gap, splice and receptor popups and the rough controls all
          // reflect the new shape.
          ath_front_main_defaults0 () ;
          ath_front_main_rough_defaults () ;
        }
      }
      else if (key == "is_right") {
        // Right side, same flow as the left side above.
        if (chk_is_right.Checked) {
          tb_rough_right.setVal (gs_rough_hgt) ;
          tb_rough_right.Enabled = true ;
          btn_right_pick.Enabled = true ;
          tb_rough_right.Focus () ;
        }
        else {
          Object []    netrough_right = new Object [] {"ROUGH", "RIGHT"} ;
          elev_ofp.lobjSet (netrough_right, null) ;
          ath_front_main_defaults0 () ;
          ath_front_main_rough_defaults () ;
        }
      }
      else if (key == "right_pick") {
        m_ret = 108 ;
        Close () ;
      }
      else if (key == "rough_right") {
        double  local_gs_rght = gs_rough_rght ;
        tb_rough_right.getVal (ref local_gs_rght) ;
        if (local_gs_rght > gs_rough_hgt) local_gs_rght = gs_rough_hgt ;
        Object []    netrough_right = new Object [] {"ROUGH", "RIGHT"} ;
        bool    local_ck_transom = false ;
        bool    local_ck_mullion = false ;
        if (!cpl_front_chk_input (elev_ofp, netrough_right, (Object) local_gs_rght, ref local_ck_transom, ref local_ck_mullion))
          local_gs_rght = gs_rough_rght ;
        tb_rough_right.setVal (local_gs_rght) ;
        if (local_gs_rght != gs_rough_rght) {
          elev_ofp.lobjSet (netrough_right, local_gs_rght) ;
          if (local_ck_transom)
            cpl_front_recalc_transom (elev_ofp) ;
          if (local_ck_mullion)
            cpl_front_recalc_mullion (elev_ofp) ;
          ath_front_main_defaults0 () ;
          ath_front_main_rough_defaults () ;
        }
      }
      else if (key == "is_ortho") {
        // Ticking validates ORTHO = 1 first; a rejection only unticks the box and writes nothing.
        // On acceptance ORTHO is set to 1 and ARCH to null. Unticking sets both to null without
        // any validation or recalculation.
        if (chk_is_ortho.Checked) {
          Object []    netrough_ortho = new Object [] {"ROUGH", "ORTHO"} ;
          bool    local_ck_transom = false ;
          bool    local_ck_mullion = false ;
          if (!cpl_front_chk_input (elev_ofp, netrough_ortho , (Object) 1, ref local_ck_transom, ref local_ck_mullion))
            chk_is_ortho.Checked = false ;
          else {
            elev_ofp.lobjSet (netrough_ortho, (Object) 1) ;
            netrough_ortho = new Object [] {"ROUGH", "ARCH"} ;
            elev_ofp.lobjSet (netrough_ortho, null) ;
            if (local_ck_transom)
              cpl_front_recalc_transom (elev_ofp) ;
            if (local_ck_mullion)
              cpl_front_recalc_mullion (elev_ofp) ;
            ath_front_main_defaults0 () ;
            ath_front_main_rough_defaults () ;
          }
        }
        else {
          Object []    netrough_ortho = new Object [] {"ROUGH", "ORTHO"} ;
          elev_ofp.lobjSet (netrough_ortho, null) ;
          netrough_ortho = new Object [] {"ROUGH", "ARCH"} ;
          elev_ofp.lobjSet (netrough_ortho, null) ;
          ath_front_main_defaults0 () ;
          ath_front_main_rough_defaults () ;
        }
      }
      else if (key == "is_arch") {
        // Ticking only fills and enables the arch box; nothing is written. Ortho and one-sided
        // arches get the value from cpl_front_calc_arch, and equal sides get 0. In any other shape
        // nothing happens.
        if (chk_is_arch.Checked) {
          if (b_is_ortho) {
            double    local_gs_arch = cpl_front_calc_arch (elev_ofp, true) ;
            tb_rough_arch.setVal (local_gs_arch) ;
            tb_rough_arch.Enabled = true ;
            tb_rough_arch.Focus () ;
            // Marks the box as modified after setVal.
            tb_rough_arch.Modified = true ;
            btn_arch_pick.Enabled = true ;
          }
          else if (gs_is_arch) {
            double    local_gs_arch = cpl_front_calc_arch (elev_ofp, true) ;
            tb_rough_arch.setVal (local_gs_arch) ;
            tb_rough_arch.Enabled = true ;
            tb_rough_arch.Focus () ;
            tb_rough_arch.Modified = true ;
            btn_arch_pick.Enabled = true ;
          }
          else if (gs_is_flat) {
            tb_rough_arch.setVal (0) ;
            tb_rough_arch.Enabled = true ;
            tb_rough_arch.Focus () ;
            tb_rough_arch.Modified = true ;
            btn_arch_pick.Enabled = true ;
          }
        }
        else {
          // Unticking a one-sided arch sets ARCH to null and validates ORTHO = 1 only to get the
          // recalculation flags; its result is not checked. ORTHO = 1 is then written whatever the
          // check returned.
          if (gs_is_arch) {
            Object []    netrough_arch = new Object [] {"ROUGH", "ARCH"} ;
            elev_ofp.lobjSet (netrough_arch, null) ;
            netrough_arch = new Object [] {"ROUGH", "ORTHO"} ;
            bool    local_ck_transom = false ;
            bool    local_ck_mullion = false ;
            cpl_front_chk_input (elev_ofp, netrough_arch, (Object) 1, ref local_ck_transom, ref local_ck_mullion) ;
            if (local_ck_mullion)
              cpl_front_recalc_mullion (elev_ofp) ;
            if (local_ck_transom)
              cpl_front_recalc_transom (elev_ofp) ;
            elev_ofp.lobjSet (netrough_arch, (Object) 1) ;
            ath_front_main_defaults0 () ;
            ath_front_main_rough_defaults () ;
          }
          else if (gs_is_flat) {
            // For equal sides, unticking sets ORTHO, ARCH, LEFT and RIGHT to null, which gives
            // both sides the full height again on the next read.
            Object []    netrough_ortho = new Object [] {"ROUGH", "ORTHO"} ;
            elev_ofp.lobjSet (netrough_ortho, null) ;
            Object []    netrough_arch = new Object [] {"ROUGH", "ARCH"} ;
            elev_ofp.lobjSet (netrough_arch, null) ;
            netrough_arch = new Object [] {"ROUGH", "LEFT"} ;
            elev_ofp.lobjSet (netrough_arch, null) ;
            netrough_arch = new Object [] {"ROUGH", "RIGHT"} ;
            elev_ofp.lobjSet (netrough_arch, null) ;
            ath_front_main_defaults0 () ;
            ath_front_main_rough_defaults () ;
          }
          else {
          }
        }
      }
      else if (key == "arch_pick") {
        m_ret = 109 ;
        Close () ;
      }
      else if (key == "rough_arch") {
        // The starting arch comes from the stored ARCH if it was read; otherwise from
        // cpl_front_calc_arch for a one-sided arch; otherwise from height minus left. For example,
        // height 2000 and left 1600 give 400.
        if  (gs_arch_hgt != double.MaxValue) {
        }
        else if (gs_is_arch) gs_arch_hgt = cpl_front_calc_arch (elev_ofp, true) ;
        else gs_arch_hgt = gs_rough_hgt - gs_rough_left ;
        // The upper limit is the calculated arch for a one-sided arch, or, for equal sides, the
        // smaller of half the width and the height: width 1200 and height 2000 give 600. In any
        // other shape the limit stays 0, so every input is cut to 0.
        double  gs_arch_max = 0.0 ;
        if (gs_is_arch) gs_arch_max = cpl_front_calc_arch (elev_ofp, true) ;
        else if (gs_is_flat) gs_arch_max = System.Math.Min (0.5 * gs_rough_wth, gs_rough_hgt) ;
        double  local_gs_arch = gs_arch_hgt ;
        tb_rough_arch.getVal (ref local_gs_arch) ;
        if (local_gs_arch > gs_arch_max)
          local_gs_arch = gs_arch_max ;
        tb_rough_arch.setVal (local_gs_arch) ;
        // Copy of the whole ROUGH item taken before any write. It is put back through set when
        // cpl_front_chk_input rejects the value, which undoes ARCH, LEFT and RIGHT together.
        DataItem  local_dita = elev_ofp.get (new DataKey ("ROUGH")) ;
        if (gs_is_arch) {
          double  gs_tst_hgt = double.MaxValue ;
          Object []    netrough_arch = new Object [] {"ROUGH", "ARCH"} ;
          elev_ofp.lobjGet (netrough_arch, ref gs_tst_hgt) ;
          // ARCH is written only when it differs from the stored value. ORTHO is then set to null
          // before validation.
          if (local_gs_arch == gs_tst_hgt) {
          }
          else elev_ofp.lobjSet (netrough_arch, local_gs_arch) ;
          netrough_arch = new Object [] {"ROUGH", "ORTHO"} ;
          elev_ofp.lobjSet (netrough_arch, null) ;
          netrough_arch = new Object [] {"ROUGH", "ARCH"} ;
          bool    local_ck_transom = false ;
          bool    local_ck_mullion = false ;
          if (!cpl_front_chk_input (elev_ofp, netrough_arch, (Object) local_gs_arch, ref local_ck_transom, ref local_ck_mullion))
            elev_ofp.set (new DataKey ("ROUGH"), local_dita) ;
          else {
            if (local_ck_mullion)
              cpl_front_recalc_mullion (elev_ofp) ;
            if (local_ck_transom)
              cpl_front_recalc_transom (elev_ofp) ;
          }
          ath_front_main_defaults0 () ;
          ath_front_main_rough_defaults () ;
        }
        else if (gs_is_flat) {
          // For equal sides, an arch equal to height minus left means nothing changed. Otherwise
          // both sides are set to height minus arch: height 2000 and arch 300 give 1700 each,
          // while arch 0 sets both to null.
          if (local_gs_arch == gs_rough_hgt - gs_rough_left) {
          }
          else {
            Object []    netrough_left = new Object [] {"ROUGH", "LEFT"} ;
            elev_ofp.lobjSet (netrough_left, (local_gs_arch != 0.0 ? (Object) (gs_rough_hgt - local_gs_arch) : null)) ;
            Object []    netrough_right = new Object [] {"ROUGH", "RIGHT"} ;
            elev_ofp.lobjSet (netrough_right, (local_gs_arch != 0.0 ? (Object) (gs_rough_hgt - local_gs_arch) : null)) ;
            Object []    netrough_arch = new Object [] {"ROUGH", "ARCH"} ;
            bool    local_ck_transom = false ;
            bool    local_ck_mullion = false ;
            // The check runs after the side values are already written. A rejection restores the
            // ROUGH copy taken above.
            if (!cpl_front_chk_input (elev_ofp, netrough_arch, (Object) local_gs_arch, ref local_ck_transom, ref local_ck_mullion))
              elev_ofp.set (new DataKey ("ROUGH"), local_dita) ;
            else {
              if (local_ck_mullion)
                cpl_front_recalc_mullion (elev_ofp) ;
              if (local_ck_transom)
                cpl_front_recalc_transom (elev_ofp) ;
            }
            ath_front_main_defaults0 () ;
            ath_front_main_rough_defaults () ;
          }
        }
      }
      DtaFilePointer.close (ref elev_ofp) ;
    }
    /// <summary>
    /// Reads the same ROUGH values as the action method and pushes them into the rough controls. It
    /// raises m_defaults_is_running for its duration so that action calls made meanwhile are
    /// ignored.
    /// </summary>
    private void ath_front_main_rough_defaults () {
      //
      // defaults for ROUGH
      //
      m_defaults_is_running = true ;
      Ename    elev_ent = new Ename () ;
      DtaFilePointer  elev_ofp = new DtaFilePointer () ;
      if (Main.editObj (ref elev_ent, "FRONT"))
        elev_ofp = DtaFilePointer.open (DtaType.ELEV, DtaFilePointer.kReadWrite, elev_ent, null) ;

// -----------------------------------------------------
// calculations
// -----------------------------------------------------
      double  gs_hgt = double.MaxValue ;
      elev_ofp.lobjGet (new Object [] {"ROUGH", "HEIGHT"}, ref gs_hgt) ;
      double  gs_wth = double.MaxValue ;
      elev_ofp.lobjGet (new Object [] {"ROUGH", "WIDTH"}, ref gs_wth) ;
      double  gs_left = double.MaxValue ;
      if (!elev_ofp.lobjGet (new Object [] {"ROUGH", "LEFT"}, ref gs_left)) gs_left = gs_hgt ;
      // Same fallback and clamping as in the action method: a missing side equals the height, and
      // a larger one is cut to it.
      if (gs_left > gs_hgt) gs_left = gs_hgt ;
      double  gs_rght = double.MaxValue ;
      if (!elev_ofp.lobjGet (new Object [] {"ROUGH", "RIGHT"}, ref gs_rght)) gs_rght = gs_hgt ;
      if (gs_rght > gs_hgt) gs_rght = gs_hgt ;
      bool    gs_is_ortho = false ;
      int    netrough_ortho = 0 ;
      if (elev_ofp.lobjGet (new Object [] {"ROUGH", "ORTHO"}, ref netrough_ortho) && netrough_ortho == 1)
        gs_is_ortho = true ;
      double    gs_arch_hgt = double.MaxValue ;
      Object []    netrough_arch = new Object [] {"ROUGH", "ARCH"} ;
      elev_ofp.lobjGet (netrough_arch, ref gs_arch_hgt) ;

      bool    gs_is_arch = false ;
      bool    gs_is_left = false ;
      bool    gs_is_right = false ;
      if (gs_left == gs_hgt && gs_rght != gs_hgt)
        gs_is_left = true ;
      if (gs_rght == gs_hgt && gs_left != gs_hgt)
        gs_is_right = true ;
      if (gs_is_left || gs_is_right)
        gs_is_arch = true ;

      bool    gs_is_flat = false ;
      // Here flat also holds for a one-sided arch, so both equal sides and one-sided arches reach
      // the arch controls below.
      if (gs_left == gs_rght || gs_is_arch)
        gs_is_flat = true ;
      int []    transom_axis = new int [0] ;
      transom_axis = cpl_front_axis_locked (elev_ofp, "TRANSOM") ;
      int []    transom_dist = new int [0] ;
      transom_dist = cpl_front_dist_locked (elev_ofp, "TRANSOM") ;
      int []    transom_dlo = new int [0] ;
      transom_dlo = cpl_front_dlo_locked (elev_ofp, "TRANSOM") ;
      bool    b_transom_locked = transom_axis.Length > 0 || transom_dist.Length > 0 || transom_dlo.Length > 0 ;

      int []    mullion_axis = new int [0] ;
      mullion_axis = cpl_front_axis_locked (elev_ofp, "MULLION") ;
      int []    mullion_dist = new int [0] ;
      mullion_dist = cpl_front_dist_locked (elev_ofp, "MULLION") ;
      int []    mullion_dlo = new int [0] ;
      mullion_dlo = cpl_front_dlo_locked (elev_ofp, "MULLION") ;
      bool    b_mullion_locked = mullion_axis.Length > 0 || mullion_dist.Length > 0 || mullion_dlo.Length > 0 ;
      tb_rough_width.setVal (gs_wth) ;
      // A mullion lock disables the width box and its pick button and shows pb3; a transom lock
      // does the same for the height with pb4.
      tb_rough_width.Enabled = b_mullion_locked ? false : true ;
      btn_width_pick.Enabled = tb_rough_width.Enabled ;
      pb3.Visible = b_mullion_locked ;
      tb_rough_height.setVal (gs_hgt) ;
      tb_rough_height.Enabled = b_transom_locked ? false : true ;
      btn_height_pick.Enabled = tb_rough_height.Enabled ;
      pb4.Visible = b_transom_locked ;
      // The left side shows as unticked and empty when it equals the height, which includes a
      // missing LEFT. Any lower value shows ticked and editable. The right side follows the same
      // rule.
      if (gs_left == gs_hgt) {
        chk_is_left.Checked = false ;
        tb_rough_left.Text = "" ;
        tb_rough_left.Enabled = false ;
        btn_left_pick.Enabled = false ;
      }
      else {
        chk_is_left.Checked = true ;
        tb_rough_left.setVal (gs_left) ;
        tb_rough_left.Enabled = true ;
        btn_left_pick.Enabled = true ;
      }
      if (gs_rght == gs_hgt) {
        chk_is_right.Checked = false ;
        tb_rough_right.Text = "" ;
        tb_rough_right.Enabled = false ;
        btn_right_pick.Enabled = false ;
      }
      else {
        chk_is_right.Checked = true ;
        tb_rough_right.setVal (gs_rght) ;
        tb_rough_right.Enabled = true ;
        btn_right_pick.Enabled = true ;
      }
      // The ortho check box can be changed only for a one-sided arch; in every other shape it is
      // cleared and disabled.
      if (gs_is_arch) {
        chk_is_ortho.Checked = gs_is_ortho ;
        chk_is_ortho.Enabled = true ;
      }
      else {
        chk_is_ortho.Checked = false ;
        chk_is_ortho.Enabled = false ;
      }
      if (gs_is_flat) {
        // Equal sides derive the arch as height minus side: 2000 and 1700 give 300, and
        // full-height sides give 0. Otherwise a stored ARCH is kept, an ortho one-sided arch is
        // calculated, and anything else gives 0.
        if (gs_left == gs_rght) gs_arch_hgt = gs_hgt - gs_left ;
        else if (gs_arch_hgt != double.MaxValue) {
        }
        else if (gs_is_arch && gs_is_ortho) gs_arch_hgt = cpl_front_calc_arch (elev_ofp, true) ;
        else gs_arch_hgt = 0 ;
        // Three outcomes: a zero arch leaves the box unticked and empty; an ortho arch shows its
        // value unticked and read-only; any other arch is ticked and editable.
        if (gs_arch_hgt == 0.0) {
          chk_is_arch.Checked = false ;
          chk_is_arch.Enabled = true ;
          tb_rough_arch.Text = "" ;
          tb_rough_arch.Enabled = false ;
          btn_arch_pick.Enabled = false ;
        }
        else if (gs_is_ortho) {
          chk_is_arch.Checked = false ;
          chk_is_arch.Enabled = true ;
          tb_rough_arch.setVal (gs_arch_hgt) ;
          tb_rough_arch.Enabled = false ;
          btn_arch_pick.Enabled = false ;
        }
        else {
          chk_is_arch.Checked = true ;
          chk_is_arch.Enabled = true ;
          tb_rough_arch.setVal (gs_arch_hgt) ;
          tb_rough_arch.Enabled = true ;
          btn_arch_pick.Enabled = true ;
        }
      }
      else {
        // Reached when both sides are below the height but differ, such as height 2000 with sides
        // 1800 and 1700. The arch controls are then cleared and disabled.
        chk_is_arch.Checked = false ;
        chk_is_arch.Enabled = false ;
        tb_rough_arch.Text = "" ;
        tb_rough_arch.Enabled = false ;
        btn_arch_pick.Enabled = false ;
      }
      // The image is redrawn from the elevation and the FRONT config before the pointer closes, so
      // it shows the values just loaded.
      cpl_dcl_image_front1 (elev_ofp, Main.cfgGet ("*FRONT*")) ;
      DtaFilePointer.close (ref elev_ofp) ;
      m_defaults_is_running = false ;
    }
  }
}
