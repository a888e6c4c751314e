/*
 * Computes a count from the *PANEL_EXT* configuration and collects the position and tag names of
 * the actors listed in ACT_ORDER, each returned as a sorted array. The count reads the PANELS
 * entries and the SHEET, SHEET_ONLY and EVAL flags. The position and tag lookups walk the
 * ACT_ORDER list in the same way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge {
  /// <summary>
  /// Dieses Tool dient dem Entwurf von Blech Tafeln auf welche Blechteile gelegt werden
  /// </summary>
  public partial class PanelWorkshopDlg : CplForm {

    /// <summary>
    /// Counting per PANELS entry: with SHEET_ONLY only its SHEET value counts. With neither EVAL
    /// nor SHEET it counts 1. With SHEET but not EVAL it counts 1 plus SHEET. With EVAL it counts
    /// EVAL plus SHEET. Example: two entries with SHEET 2 and 3, SHEET on and EVAL off, give
    /// (1+2)+(1+3)=7.
    /// </summary>
    public static int ath_panel_workshop_parts() {

      var c = Main.cfgGet("*PANEL_EXT*", "PANELS");
      if (c == null) c = new DataItem();

      var c1 = new Boolean();
      Main.cfgGet("*PANEL_EXT*", "SHEET", ref c1);

      var c2 = new Boolean();
      Main.cfgGet("*PANEL_EXT*", "SHEET_ONLY", ref c2);

      var c3 = new Boolean();
      Main.cfgGet("*PANEL_EXT*", "EVAL", ref c3);

      var c4 = 0;
      var lst = new object[0];

      if (c != null) c.getKeyList(ref lst);

      // Empty keys are dropped before the loop casts every remaining key to Ename.
      lst = CplArray.Remove(lst, "");

      foreach (Ename n in lst) {

        if (c2) {
          // we have only one sheet for all parts of one component
          var t1 = 0;
          c.get(n, "SHEET", ref t1);
          c4 += t1;
          continue;
        }

        if (!c3 && !c1) {
          c4++; continue;
        }

        if (!c3) {
          c4++;
          var t1 = 0;
          c.get(n, "SHEET", ref t1);
          c4 += t1;
          continue;
        }

        var t2 = 0;
        c.get(n, "EVAL", ref t2);
        c4 += t2;
        var t3 = 0;
        c.get(n, "SHEET", ref t3);
        c4 += t3;

      }

      return c4;
    }

    /// <summary>
    /// ermittle alle actorde positions
    /// </summary>
    string[] ath_panel_ext_positions() {

      object[] l = new object[0];

      string[] s2 = new string[0];

      Main.cfgGet("*PANEL_EXT*", "ACT_ORDER", ref s2);
      // ACT_ORDER is copied into an object array for the loop; if it is missing or empty, no
      // actors are visited and the result is empty.
      if (s2 != null && s2.Length > 0) {
        l = new object[s2.Length];
        s2.CopyTo(l, 0);
      }

      var li2 = new string[0];

      foreach (string act in l) {

        var l4 = new object[0];

        Main.cfgDir("*PANEL_EXT*", "POSITION", act, "REF", ref l4);

        foreach (int pk in l4) {

          var cpos = "";

          // References without a readable CPOS are skipped.
          if (!Main.cfgGet("*PANEL_EXT*", "POSITION", act, "REF", pk, "CPOS", ref cpos)) continue;

          li2 = cpl.lst_cons_uniq(cpos, li2);
        }

      }

      // Sorting with the default string comparer gives callers a fixed order regardless of
      // configuration order.
      Array.Sort(li2);

      return li2;

    }

    /// <summary>
    /// ermittle alle actorde tags
    /// </summary>
    string[] ath_panel_ext_tags() {

      object[] l = new object[0];

      string[] s2 = new string[0];

      Main.cfgGet("*PANEL_EXT*", "ACT_ORDER", ref s2);
      if (s2 != null && s2.Length > 0) {
        l = new object[s2.Length];
        s2.CopyTo(l, 0);
      }

      var li2 = new string[0];

      foreach (string act in l) {

        var l4 = new object[0];

        // The tags of an actor are the entry names under its TAGGING directory.
        Main.cfgDir("*PANEL_EXT*", "TAGGING", act, ref l4);

        foreach (string to in l4) {

          li2 = cpl.lst_cons_uniq(to, li2);
        }

      }

      Array.Sort(li2);

      return li2;

    }


    protected override void Dispose(bool disposing) {
      // Child components are released only on an explicit Dispose, not when called from a
      // finalizer.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
