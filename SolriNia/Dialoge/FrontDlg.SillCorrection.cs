/*
 * Lengthens chosen mullions in a front's result data `erg` down to the sill, and builds offset
 * copies of outlines. `cpl_front_mullion_sill_korr` reads sill and field settings from `obj` and
 * picks mullion indices at field edges. It then rewrites each chosen mullion's AXIS, AXIS0 and VLL
 * entries in ascending index order. `apply_offset` works on a copy and leaves both data trees
 * alone.
 */
using SolriNia.Basics;
using SolriNia.Dialoge;
using Cpl_Net;
using System;
using System.Collections;


namespace SolriNia.Dialoge
{
  public partial class FrontDlg: CplForm
  {
    /// <summary>
    /// Continues only when a sill count is set and the sill style is "STORE" or the inset is zero;
    /// otherwise `erg` is left unchanged. `erg` must already hold FRAME/VL and MULLION entries.
    /// </summary>
    public static void cpl_front_mullion_sill_korr(DtaFilePointer obj, ref DataItem erg)
    {
      if (obj == null || erg == null) return;
      #region check sill

      bool b = false;
      double sill_inset = 0;
      string sill_style = "";
      obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref b);
      if (!b) return;

      obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref sill_style);
      // `b` is reused for the style test, so the next return fires only for a non-STORE sill with
      // a nonzero inset.
      b = sill_style == "STORE";
      obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref sill_inset);
      if (!b && sill_inset != 0) return;

      #endregion

      ArrayList vl_c2 = cpl_front_cell_sill_not(obj);
      if (vl_c2.Count == 0) return;

      // `vi_hidx` becomes the largest integer key under MULLION and serves both as the clamp for
      // field ends and as the marker of the last edge.
      int vi_hidx = 0;
      DataKey sKey = new DataKey();
      sKey.set("MULLION");
      DataItem di_mull = erg.get(sKey);
      object[] keys = new object[0];
      if (di_mull != null && di_mull.isDir()) di_mull.getKeyList(ref keys);
      foreach (object key in keys)
        if (key.GetType() == typeof(int) && vi_hidx < (int)key)
          vi_hidx = (int)key;
      // Parallel lists: each chosen index and the IS_EXTEND_FULL flag of the first field that
      // chose it; later fields hitting the same index don't change the flag.
      ArrayList vi_alist = new ArrayList(), ex_alist = new ArrayList();
      sKey.set("FIELD");
      DataItem item = obj.get(sKey);
      keys = new object[0];
      if (item != null && item.isDir()) item.getKeyList(ref keys);
      for (int i = 0; i < keys.Length; i++)
      {
        if (keys[i].GetType() != typeof(int)) continue;
        int vi_key0 = (int)keys[i];
        sKey.set(vi_key0);
        DataItem item2 = item.get(sKey);
        if (item2 == null || !item2.isDir()) continue;
        object[] keys1 = new object[0];
        item2.getKeyList(ref keys1);
        for (int j = 0; j < keys1.Length; j++)
        {
          if (keys1[j].GetType() != typeof(int)) continue;
          int vi_key1 = (int)keys1[j];
          // Only the sub-entry keyed 0 of each field is examined.
          if (vi_key1 != 0) continue;
          sKey.set(vi_key1);
          DataItem item3 = item2.get(sKey);
          if (item3 == null || !item3.isDir()) continue;
          bool vb_is_sill = false;
          item3.get("IS_SILL", ref vb_is_sill);
          if (vb_is_sill) continue;
          int ver = 0, hor = 0;
          item3.get("VER", ref ver);
          item3.get("HOR", ref hor);
          // With mullions 0..3, a field at 2 with HOR 5 ends at min(7, 3) = 3.
          int vi_end_idx = Math.Min(vi_key0 + hor, vi_hidx);
          bool IS_EXTEND = false, IS_EXTEND_FULL = false;
          item3.get("IS_EXTEND", ref IS_EXTEND);
          // IS_EXTEND_FULL stays false unless IS_EXTEND is set, so a mullion is extended only when
          // both flags are set.
          if (IS_EXTEND) item3.get("IS_EXTEND_FULL", ref IS_EXTEND_FULL);

          // The left mullion is taken when the field starts at 0 or the preceding index is in
          // `vl_c2`.
          if ((vi_key0 == 0 || vl_c2.Contains(vi_key0 - 1)) && !vi_alist.Contains(vi_key0))
          {
            vi_alist.Add(vi_key0);
            ex_alist.Add(IS_EXTEND_FULL);
          }
          // The right mullion is taken when the field reaches the last mullion or its end index is
          // in `vl_c2`.
          if ((vi_end_idx == vi_hidx || vl_c2.Contains(vi_end_idx)) && !vi_alist.Contains(vi_end_idx))
          {
            vi_alist.Add(vi_end_idx);
            ex_alist.Add(IS_EXTEND_FULL);
          }
        }
      }

      #region construct altered mullion

      if (vi_alist.Count == 0) return;
      VertexArray vl_fl = new VertexArray();
      erg.get(new object[] { "FRAME", "VL" }, ref vl_fl);
      Vertex fl_vr = vl_fl.getVertex(0);

      double trs_width = 0;
      // The width of the first TRANSOM/DIFFER entry takes precedence over the sill width whenever
      // that entry exists.
      sKey.set(new object[] { "TRANSOM", "DIFFER", 0 });
      if (obj.get(sKey) != null)
        obj.lobjGet(new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" }, ref trs_width);
      else
        obj.lobjGet(new object[] { "TRANSOM", "SILL", "WIDTH" }, ref trs_width);

      ArrayList vi_sorted = new ArrayList(vi_alist);
      vi_sorted.Sort();
      foreach (object o in vi_sorted) // 1.3.2 : sonst falsche Mullions
      {
        int i = (int)o;
        fl_vr = vl_fl.getVertex(0);
        VertexArray vl_AXIS = new VertexArray();
        Vertex vr_AXIS0 = new Vertex();
        Vertex2Array vl_VLL = new Vertex2Array();
        double wt = 0;

        erg.get(new object[] { "MULLION", i, "AXIS" }, ref vl_AXIS);
        erg.get(new object[] { "MULLION", i, "AXIS0" }, ref vr_AXIS0);
        erg.get(new object[] { "MULLION", i, "VLL" }, ref vl_VLL);
        erg.get(new object[] { "MULLION", i, "WIDTH" }, ref wt);
        // Looked up by position in the unsorted `vi_alist`, which stays aligned with `ex_alist`.
        bool IS_EXTEND = (bool)ex_alist[vi_alist.IndexOf(i)];
        if (IS_EXTEND)
        {
          double GAP_SILL = 0;
          obj.lobjGet(new object[] { "GAP", "SILL" }, ref GAP_SILL);
          // fl_vr is a fresh copy of the first frame segment for each mullion, so lowering it to
          // the sill gap affects only this extending mullion.
          fl_vr.p1.y = fl_vr.p2.y = GAP_SILL;
        }

        Point3d pt0 = new Point3d();
        // If `intNear` finds no point, the axis keeps its own start point.
        if (!fl_vr.intNear(vr_AXIS0, vr_AXIS0.p1, ref pt0))
          pt0 = vr_AXIS0.p1;

        Vertex vr_AXIS_0 = vl_AXIS.getVertex(0);
        vr_AXIS_0.setStartPoint(pt0);
        vl_AXIS.setVertexAt(0, vr_AXIS_0);
        vr_AXIS0.setStartPoint(pt0);

        Point3d pt1 = new Point3d(pt0);
        // The added piece rises from `pt0`; width 40 and inset 5 put `pt1` at `pt0.y` + 45, plus
        // the receptor deduction for extending mullions.
        pt1.y += trs_width + sill_inset;
        if (IS_EXTEND)
        {
          bool IS_RECEPTOR = false;
          obj.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref IS_RECEPTOR);
          if (IS_RECEPTOR)
          {
            double rec_deduction = 0;
            obj.lobjGet(new object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ref rec_deduction);
            pt1.y += rec_deduction;
          }
        }

        Vertex vr1 = new Vertex(pt0, pt1);
        VertexArray vl1 = Main.gVlThick(new VertexArray(vr1), wt).getVertexArray(0);

        for (int j = 0; j < vl_VLL.len(); j++)
        {
          VertexArray vl2 = vl_VLL.getVertexArray(j);
          // Each of the mullion's outlines that touches the thickened piece is replaced by the
          // first outline of their union; the others stay as they are.
          if (vl1.intersectWith(vl2, VertexIntFlag.Border).len() > 0)
          {
            VertexArray vl_tmp = new VertexArray();
            Vertex3Array vla_tmp = new Vertex3Array();
            if (Main.gRegionUnion(new Vertex2Array(vl1), new Vertex2Array(vl2), ref vla_tmp))
              vl_tmp = vla_tmp.getVertex2Array(0).getVertexArray(0);
            vl_VLL.setVertexArrayAt(j, vl_tmp);
          }
        }

        erg.set(new object[] { "MULLION", i, "VLL" }, vl_VLL);
        erg.set(new object[] { "MULLION", i, "AXIS" }, vl_AXIS);
        erg.set(new object[] { "MULLION", i, "AXIS0" }, vr_AXIS0);
      }

      #endregion
    }
    /// <summary>
    /// Returns an offset copy of `vl0`, choosing the order of the amounts passed to `offset` from
    /// the vertex count and the `gVxOktant` values of certain vertices. Counts outside 2 to 6, and
    /// five- or six-vertex outlines matching no listed pattern, come back unoffset.
    /// </summary>
    public static VertexArray apply_offset(VertexArray vl0, double bot, double right, double top, double left, double head)
    {
      VertexArray vl_result = new VertexArray(vl0);
      int vi_num = vl_result.len();
      switch (vi_num)
      {
        case 2:
          vl_result.offset(new double[] { bot, head });
          break;
        case 3:
          // `right` goes second when vertex 1 has `gVxOktant` 2; otherwise `left` goes third.
          if (Main.gVxOktant(vl_result.getVertex(1)) == 2)
            vl_result.offset(new double[] { bot, right, head });
          else
            vl_result.offset(new double[] { bot, head, left });
          break;
        case 4:
          // `top` is used third only when vertex 2 has `gVxOktant` 4 and `bulg` zero; otherwise
          // `head` is used.
          if (Main.gVxOktant(vl_result.getVertex(2)) == 4 && vl_result.getVertex(2).bulg == 0)
            vl_result.offset(new double[] { bot, right, top, left });
          else
            vl_result.offset(new double[] { bot, right, head, left });
          break;
        case 5:
          {
            int[] ar = new int[vi_num];
            for (int i = 0; i < vi_num; i++)
              ar[i] = Main.gVxOktant(vl_result.getVertex(i));
            // Needs 0, 2 and 6 at the first, second and last vertices; a middle pair 3,4 puts
            // `head` before `top`, while 4,5 puts `top` before `head`.
            if (ar[0] == 0 && ar[1] == 2 && ar[4] == 6)
            {
              if (ar[2] == 3 && ar[3] == 4)
                vl_result.offset(new double[] { bot, right, head, top, left });
              else if (ar[2] == 4 && ar[3] == 5)
                vl_result.offset(new double[] { bot, right, top, head, left });
            }
            break;
          }
        case 6:
          {
            int[] ar = new int[vi_num];
            for (int i = 0; i < vi_num; i++)
              ar[i] = Main.gVxOktant(vl_result.getVertex(i));
            // Only the exact sequence 0,2,3,4,5,6 is offset, with `head` used for both the third
            // and fifth amounts.
            if (ar[0] == 0 && ar[1] == 2 && ar[2] == 3 && ar[3] == 4 && ar[4] == 5 && ar[5] == 6)
              vl_result.offset(new double[] { bot, right, head, top, head, left });
            break;
          }
      }
      return vl_result;
    }
  }
}
