/*
 * Builds default profile dimensions for windows and doors, plus a default panel record, and
 * returns each as a DataItem tree. cpl_elem_profile_data runs the same steps once for "WINDOW" and
 * once for "DOOR": frame widths and depth, mullion bar size, then sash measurements and sash bar
 * size. Each value is read first from the *ELEM* configuration; where that has nothing, it comes
 * from the *ATH_ELEM* ELEVATION defaults passed through cpl_elem_init_value. Results are stored
 * under paths such as WINDOW/FRAME/B0 or DOOR/SASH/BAR/DEPTH. cpl_elem_cs_panel_data is
 * independent and builds a one-layer panel of the given thickness, choosing GLASS or AL depending
 * on whether a GLASS material entry exists.
 */
using System.Windows.Forms;

using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
  public partial class ElemDlg: CplForm
  {
    #region 3D-Elementesammlung

    //-------------------------------------------------------------------------------
    // Bemaßungen WINDOW und DOOR
    //-------------------------------------------------------------------------------
    public static DataItem cpl_elem_profile_data()
    {
      // Both passes of the loop write into this item, but each pass uses its own top-level key, so
      // the DOOR pass does not overwrite WINDOW values.
      DataItem di = new DataItem();   //neuen Datensatz mit C#-Datensammlungsklasse anlegen
      string dist;
      double b0, b1, depth;
      string perspektive_wf;
      double? baufbreit0, baufbreit1;
      double? ss, st, bs0, bs1, sash_depth, baufstockh0;
      bool ist_tuer;
      DataItem field_axes, un;
      object[] kl;
      object key;
      int ist_div;
      bool ok;
      double frfl_b0, frfl_depth;
      object un_key;
      string str;

      //-----------------------------------------------------------------------------
      // 3D Standard-Rahmendicke (Grundbemaßung)
      //-----------------------------------------------------------------------------
      foreach(string WD in new string []{"WINDOW", "DOOR"})
      {
        // Reset on every pass so a value found for WINDOW never carries into DOOR; FRAME1 serves
        // windows and FRAME2 serves doors.
        b0 = b1 = depth = 0;
        perspektive_wf = WD == "WINDOW" ? "FRAME1" : "FRAME2";
        // The *ELEM* FIELD0 value wins, and the ELEVATION default is read only when it is missing.
        // The fallback goes through cpl_elem_init_value even if that second lookup also fails, in
        // which case 0 is passed in.
        if (!Main.cfgGet(new string[]{"*ELEM*", "FIELD0", perspektive_wf, "B0"}, ref b0))
        {
          Main.cfgGet(new string[]{"*ATH_ELEM*", "ELEVATION", perspektive_wf, "FIELD", "0", "B0"}, ref b0);
          b0 = cpl_elem_init_value(b0);
        }
        if (!Main.cfgGet(new string[]{"*ELEM*", "FIELD0", perspektive_wf, "B1"}, ref b1))
        {
          Main.cfgGet(new string[]{"*ATH_ELEM*", "ELEVATION", perspektive_wf, "FIELD", "0", "B1"}, ref b1);
          b1 = cpl_elem_init_value(b1);
        }
        if (!Main.cfgGet(new string[]{"*ELEM*", "FIELD0", perspektive_wf, "DEPTH"}, ref depth))
        {
          Main.cfgGet(new string[]{"*ATH_ELEM*", "ELEVATION", perspektive_wf, "FIELD", "0", "DEPTH"}, ref depth);
          depth = cpl_elem_init_value(depth);
        }
        di[new string[]{WD, "FRAME", "B0"}] = b0;
        di[new string[]{WD, "FRAME", "B1"}] = b1;
        di[new string[]{WD, "FRAME", "DEPTH"}] = depth;

        //---------------------------------------------------------------------------
        // 3D Standard-Pfostenmaß
        //---------------------------------------------------------------------------
        baufbreit0 = baufbreit1 = null;
        // Defaults to true, so when field 0 has no DOOR entry its axes are not scanned and the bar
        // size comes from the FRAME1 variant default below.
        ist_tuer = true;
        Main.cfgGet(new string[]{"*ELEM*", "FIELD", "0", "DOOR"}, ref ist_tuer);
        if (!ist_tuer)
        {
          kl = new object[0];
          if ((field_axes = Main.cfgGet(new string[]{"*ELEM*", "FIELD", "0", "AXIS"})) != null && field_axes.isDir() &&
             field_axes.getKeyList(ref kl) && kl.Length > 0)
          {
            foreach(object axis_key in kl)
            {
              key = axis_key;
              ist_div = 1;
              // An axis counts unless it explicitly carries IS_DIV = 0, because a missing IS_DIV
              // keeps the preset 1. For three axes with IS_DIV 1, 0 and none, the first and third
              // qualify.
              ok = !field_axes.get(new object[]{key, "IS_DIV"}, ref ist_div) || ist_div != 0;
              if (ok)
              {
                frfl_b0 = 0;
                frfl_depth = 0;
                field_axes.get(new object[]{key, "B0"}, ref frfl_b0);
                field_axes.get(new object[]{key, "DEPTH"}, ref frfl_depth);
                // Both width and depth must be nonzero. Among qualifying axes, the last one in
                // key-list order wins, since each match overwrites the one before.
                if (frfl_b0 != 0 && frfl_depth != 0)
                {
                  baufbreit0 = frfl_b0;
                  baufbreit1 = frfl_depth;
                }
              }
            }
          }
        }
        // The FRAME1 VARIANT 1 axis default is used for WINDOW and DOOR alike. Unlike the frame
        // lookup, each value is converted only when it is found; otherwise it stays null and null
        // is stored.
        if(!baufbreit0.HasValue)
        {
          if (Main.cfgGet(new string[]{"*ATH_ELEM*", "ELEVATION", "FRAME1", "VARIANT",
            "1", "AXIS", "1", "B0"}, ref baufbreit0))
            baufbreit0 = cpl_elem_init_value (baufbreit0.Value);
          if (Main.cfgGet(new string[]{"*ATH_ELEM*", "ELEVATION", "FRAME1", "VARIANT",
            "1", "AXIS", "1", "DEPTH"}, ref baufbreit1))
            baufbreit1 = cpl_elem_init_value (baufbreit1.Value);
        }
        di[new string[]{WD, "FRAME", "BAR", "B0"}] = baufbreit0;
        di[new string[]{WD, "FRAME", "BAR", "DEPTH"}] = baufbreit1;

        //---------------------------------------------------------------------------
        // SASHE
        //---------------------------------------------------------------------------
        un_key = null;
        kl = new object[0];
        if((un = Main.cfgGet (new string[]{"*ELEM*", "FIELD"})) != null && un.isDir() &&
            un.getKeyList(ref kl) && kl.Length > 0)
        {
          foreach(object field_key
            in kl)
          {
            key = field_key;
            dist = "";
            // Only fields whose TYPE is SASH are considered, and a field without a DOOR flag
            // counts as a window sash. The last matching field is kept: with fields 1 and 2 both
            // window sashes, WINDOW uses field 2.
            if(un.get(new object[]{key, "TYPE"}, ref dist) && dist == "SASH")
            {
              ist_tuer = false;
              un.get(new object[]{key, "DOOR"}, ref ist_tuer);
              if(WD == "WINDOW" && !ist_tuer || WD == "DOOR" && ist_tuer)
                un_key = key;
            }
          }
        }
        ss = st = bs0 = bs1 = sash_depth = baufstockh0 = null;
        // Cleared here so the frame bar values found above cannot leak into the sash bar entries.
        baufbreit0 = baufbreit1 = null;
        if(un_key != null)
        {
          if(un != null && un.isDir())
          {
            // Entries missing from the chosen field leave their value null; they are not filled
            // from the ELEVATION defaults.
            un.get(new object[]{un_key, "B0"}, ref ss);
            un.get(new object[]{un_key, "B1"}, ref st);
            un.get(new object[]{un_key, "FB0"}, ref bs0);
            un.get(new object[]{un_key, "FB1"}, ref bs1);
            un.get(new object[]{un_key, "DEPTH"}, ref sash_depth);
            un.get(new object[]{un_key, "VT"}, ref baufstockh0);
          }
          kl = new object[0];
          if((field_axes = Main.cfgGet (new object[]{"*ELEM*", "FIELD", un_key, "AXIS"})) != null && field_axes.isDir() &&
              field_axes.getKeyList(ref kl) && kl.Length > 0)
          {
            foreach(object axis_key
              in kl)
            {
              key = axis_key;
              ist_div = 1;
              ok = !field_axes.get(new object[]{key, "IS_DIV"}, ref ist_div) || ist_div != 0;
              if(ok)
              {
                frfl_b0 = 0;
                frfl_depth = 0;
                field_axes.get(new object[]{key, "B0"}, ref frfl_b0);
                field_axes.get(new object[]{key, "DEPTH"}, ref frfl_depth);
                // Unlike the frame bar search, only a nonzero width is required here, so a
                // qualifying axis may set the bar depth to 0.
                if(frfl_b0 != 0)
                {
                  baufbreit0 = frfl_b0;
                  baufbreit1 = frfl_depth;
                }
              }
            }
          }
        }
        else
        {
          // Standardwerte, nur wenn kein passendes SASH-Feld in der *ELEM* Tabelle vorhanden ist
          str = WD == "WINDOW" ? "DFL" : "DFL-TA";
          // Windows read the DFL elevation and doors read DFL-TA; each value stays null if its key
          // is absent, and is converted only when found.
          if (Main.cfgGet (new string[]{"*ATH_ELEM*", "ELEVATION", str, "FIELD", "0", "B0"}, ref ss))
            ss = cpl_elem_init_value (ss.Value);
          if (Main.cfgGet (new string[]{"*ATH_ELEM*", "ELEVATION", str, "FIELD", "0", "B1"}, ref st))
            st = cpl_elem_init_value (st.Value);
          if (Main.cfgGet (new string[]{"*ATH_ELEM*", "ELEVATION", str, "FIELD", "0", "FB0"}, ref bs0))
            bs0 = cpl_elem_init_value (bs0.Value);
          if (Main.cfgGet (new string[]{"*ATH_ELEM*", "ELEVATION", str, "FIELD", "0", "FB1"}, ref bs1))
            bs1 = cpl_elem_init_value (bs1.Value);
          if (Main.cfgGet (new string[]{"*ATH_ELEM*", "ELEVATION", str, "FIELD", "0", "DEPTH"}, ref sash_depth))
            sash_depth = cpl_elem_init_value (sash_depth.Value);
          if (Main.cfgGet (new string[]{"*ATH_ELEM*", "ELEVATION", str, "FIELD", "0", "VT"}, ref baufstockh0))
            baufstockh0 = cpl_elem_init_value (baufstockh0.Value);
        }
        // Reached when no sash field matched or its axes gave no nonzero width; the DFL VARIANT 5
        // default then applies to doors as well as windows.
        if(!baufbreit0.HasValue)
        {
          if(Main.cfgGet(new string[]{"*ATH_ELEM*", "ELEVATION", "DFL", "VARIANT",
            "5", "AXIS", "1", "B0"}, ref baufbreit0))
            baufbreit0 = cpl_elem_init_value(baufbreit0.Value);
          if(Main.cfgGet(new string[]{"*ATH_ELEM*", "ELEVATION", "DFL", "VARIANT",
            "5", "AXIS", "1", "DEPTH"}, ref baufbreit1))
            baufbreit1 = cpl_elem_init_value(baufbreit1.Value);
        }
        di[new string[]{WD, "SASH", "B0"}]= ss;
        di[new string[]{WD, "SASH", "B1"}]= st;
        di[new string[]{WD, "SASH", "FB0"}]= bs0;
        di[new string[]{WD, "SASH", "FB1"}]= bs1;
        di[new string[]{WD, "SASH", "DEPTH"}]= sash_depth;
        di[new string[]{WD, "SASH", "VT"}]= baufstockh0;

        // Sprosse lt Standard ::
        di[new string[]{WD, "SASH", "BAR", "B0"}]= baufbreit0;
        di[new string[]{WD, "SASH", "BAR", "DEPTH"}]= baufbreit1;
      }
      // The returned tree holds the top-level keys WINDOW and DOOR, each with a FRAME and a SASH
      // subtree.
      return di;
    }

    //-------------------------------------------------------------------------------
    //  Paneel-Stärke
    //-------------------------------------------------------------------------------
    public static DataItem cpl_elem_cs_panel_data(double thick)
    {
      // Header fields are stored under the empty-string key, and the single layer is stored under
      // SN/0.
      DataItem di = new DataItem();
      DataItem glass_mat;
      bool ist_glas;
      string mat_gl;
      DataItem panel_gen;

      di[new object[]{"", "TYPE"}] = "PANEL";
      di[new object[]{"", "NAME"}] = "";
      di[new object[]{"", "ORDER"}] = "";
      di[new object[]{"", "LABEL"}] = "";
      di[new object[]{"", "INSUNIT"}] = 4;
      glass_mat = Main.cfgGet(new object[]{"*CPL_MAT*", "MAT", "GLASS"});
      // GLASS is chosen only when *CPL_MAT* MAT GLASS exists as a directory; otherwise the layer
      // uses material AL and is built by panelBlechGen instead of panelFoGen.
      ist_glas = glass_mat != null && glass_mat.isDir();
      mat_gl = ist_glas ? "GLASS" : "AL";
      di["D"] = thick;
      // The same thickness is passed to the generator and also stored at D and at SN/0/D, so all
      // three values agree.
      panel_gen = ist_glas ? Main.panelFoGen(mat_gl, thick, "") : Main.panelBlechGen(mat_gl, thick, "");
      // VERS is copied into the header only when the generator returned a directory. Otherwise the
      // header gets no VERS, and GEN below still receives whatever was returned, possibly null.
      if(panel_gen != null && panel_gen.isDir())
      {
        panel_gen["INSUNIT"] = 4;
        di[new object[]{"", "VERS"}] = panel_gen["VERS"];
      }
      di[new object[]{"SN", 0, "D"}] = thick;
      di[new object[]{"SN", 0, "MAT"}] = mat_gl;
      di[new object[]{"SN", 0, "GEN"}] = panel_gen;
      return di;
    }

    #endregion
  }
}
