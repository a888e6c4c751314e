/*
 * Computes the plan geometry of stair run c, walking its segments in sorted key order from bottom
 * to top. Each segment's outline is built from the inner edge points (lp1, lp2) and the points
 * inset by the string widths (p1, p2); the end points of one segment become the start points of
 * the next. The lengths found for each segment are written back into obj under C/c/SEGM. If a
 * segment length does not fit, the method stops and returns an ERROR item that carries a suggested
 * length. Otherwise it derives and fillets the walk line, adds string and railing data, and may
 * pass the result on to landing or distortion processing.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
  public partial class StairDlg : CplForm
  {
    #region Stair_calc_course
    /// <summary>
    /// Geometrische Berechnung der Laufgeometrie
    /// von der ersten bis zur letzten Laufsegment
    /// Die berechnungen erfolgen von unten nach oben
    /// </summary>
    public static DataItem cpl_stair_calc_course(DtaFilePointer obj, int c)
    {
      // Returns null when run c is missing or is not a directory item.
      DataItem item = obj.get(new object[] { "C", c });

      if (item == null || !item.isDir()) return null;

      // The tolerance is used for the heading comparisons below and as the smallest suggested
      // extra length; the config value _RNDA, if present, replaces the default.
      double tol = 1e-06;
      Main.cfgGet("_RNDA", ref tol);

      bool exist_first = false;
      bool exist_scnd = false;

      object[] elements = new object[0];
      // After sorting, exist_first is true only when c is the lowest run key and exist_scnd only
      // when it is the highest. A non-int extreme key leaves the flag false. This limits start and
      // end incisions to the bottom and top runs.
      if (obj.dir("C", ref elements) && elements.Length > 0)
      {
        Array.Sort<object>(elements);
        exist_first = (elements[0].GetType() == typeof(int)) && ((int)elements[0] == c);
        exist_scnd = (elements[elements.Length - 1].GetType() == typeof(int)) && ((int)elements[elements.Length - 1] == c);
      }

      object[] segments = new object[0];
      DataItem segm_item = item.get("SEGM");
      if (segm_item != null && segm_item.isDir())
      {
        // The segment keys are sorted so the loop builds the run from bottom to top. Without a
        // SEGM directory the list stays empty and the loop does nothing.
        segm_item.getKeyList(ref segments);
        Array.Sort<object>(segments);
      }

      // dx1 and dx2 are the insets of the left and right strings; p1 and p2 lie these distances
      // inside the inner edges.
      double dx1 = cpl_stair_string_width(obj, c, "LEFT");
      double dx2 = cpl_stair_string_width(obj, c, "RIGHT");


      double walk_l1 = 0;
      // The beam width is only read when a string width is set and the mount type is LADDER or
      // STRING; walk_l1 is later the offset for the VL_STRING lines.
      if (dx1 != 0 || dx2 != 0)
      {
        string mount_typ = "";
        item.get(new string[] { "BEAM", "MOUNT" }, ref mount_typ);

        if (mount_typ == "LADDER" || mount_typ == "STRING")
        {
          obj.lobjGet(new object[] { "DEFAULT", "BEAM", mount_typ, "WIDTH" }, ref walk_l1);
        }
      }

      // The first segment runs along +y, and its width is laid off at angle 0 along +x. Example:
      // width 1.0, dx1 = dx2 = 0.05 gives lp1 (0,0), lp2 (1,0), p1 (0.05,0), p2 (0.95,0).
      double dir = Math.PI / 2;
      double width = 0.0;
      if (segm_item != null)
        segm_item.get(new object[] { segments[0], "WIDTH" }, ref width);

      Point3d lp1 = new Point3d();
      Point3d lp2 = Main.polar(lp1, dir - Math.PI / 2, width);

      Point3d p1 = new Point3d(lp1);
      Point3d p2 = new Point3d(lp2);

      p1.x += dx1;
      p2.x -= dx2;

      double c_lan_width = 0;
      // This is the minimum edge length that interior segments must reach, checked against l2n in
      // the loop.
      obj.lobjGet(new string[] { "DEFAULT", "PLATFORM", "STAIRWELL" }, ref c_lan_width);
      double? start_incision = null;
      double? end_incision = null;
      obj.lobjGet(new string[] { "DEFAULT", "INCISION", "START" }, ref start_incision);
      obj.lobjGet(new string[] { "DEFAULT", "INCISION", "END" }, ref end_incision);

      double? start_offset = null;
      double? end_offset = null;

      // End offset = cot(angle) times the clear width. Example: angle pi/4, width 1.0, dx1+dx2 =
      // 0.1 gives 0.9. A zero sine leaves the offset null. On a run that is not the top one,
      // end_incision is cleared, so the end cut falls back to pi/2.
      if (end_incision.HasValue)
      {
        if (exist_scnd)
        {
          double c_l = 0;
          if (segm_item != null)
            segm_item.get(new object[] { segments[segments.Length - 1], "WIDTH" }, ref c_l);
          c_l -= (dx1 + dx2);
          if (Math.Sin(end_incision.Value) != 0)
            end_offset = Math.Cos(end_incision.Value) / Math.Sin(end_incision.Value) * c_l;
        }
        else end_incision = null;
      }
      // The start offset is computed like the end offset, but only for the bottom run.
      if (start_incision.HasValue)
      {
        if (exist_first)
        {
          double c_l = 0;
          if (segm_item != null)
            segm_item.get(new object[] { segments[0], "WIDTH" }, ref c_l);
          c_l -= (dx1 + dx2);
          if (Math.Sin(start_incision.Value) != 0)
          {
            start_offset = Math.Cos(start_incision.Value) / Math.Sin(start_incision.Value) * c_l;
            string turn_sides = "";
            if (segm_item != null)
              segm_item.get(new object[] { segments[0], "SIDE" }, ref turn_sides);
            // For a turning first segment, the right start points move along the walk direction by
            // the offset, forward for R and backward otherwise. lp2 is rebuilt by adding dx2 in x,
            // which matches the starting heading of pi/2.
            if (turn_sides == "R" || turn_sides == "L")
            {
              p2 = Main.polar(p2, dir, turn_sides == "R" ? start_offset.Value : -start_offset.Value);
              lp2 = new Point3d(p2);
              lp2.x += dx2;
            }
          }
        }
        else start_incision = null;
      }

      DataItem ret_val = new DataItem();
      // Once set, ret_err ends the loop and becomes the return value in place of ret_val.
      DataItem ret_err = null;

      /*
       * Liste der zwiichengespeicherten Walklines für jedes
       * Laufsegment (auf der Grundlage der Innenkanten kitr)
       * und die zugehörigen Geländerlinien
       * Zusammenfassung außerhalb der Schleife über den Vector
       */
      VertexArray vl = new VertexArray();
      // vl/vr collect the left and right edges of the string-inset outlines, and vl_kitr/vr_kitr
      // those of the inner-edge outlines. Both are ordered from bottom to top.
      VertexArray vr = new VertexArray();
      VertexArray vl_kitr = new VertexArray();
      VertexArray vr_kitr = new VertexArray();

      for (int k = 0; k < segments.Length; k++)
      {
        if (ret_err != null) break; // Ende der Schleife bei Fehler

        DataItem segm_outl = new DataItem();
        /*
         * Segmentelement zum Abfragen der verschiedenen Daten
         */
        DataItem segm = segm_item.get(segments[k]);
        // A skipped segment leaves dir and all edge points unchanged, so the next segment
        // continues from the same edge and no SEGM entry is stored for this one.
        if (segm == null || !segm.isDir()) continue;
        double l1 = 0;
        double l2 = 0;
        string l_sides = "";
        string r_sides = "";
        segm.get("WIDTH", ref l1);
        width = l1 - (dx1) - (dx2);

        // l_sides ("A" or "I") names the edge whose length l2 is given. r_sides is the turn side
        // (R/L) that decides which edge is inner.
        segm.get(new string[] { "LEN", "SIDE" }, ref l_sides);
        segm.get(new string[] { "LEN", l_sides }, ref l2);
        segm.get("SIDE", ref r_sides);
        bool first_segm = (k == 0);
        bool last_segm = (k == segments.Length - 1);

        // Only interior segments are checked against the stairwell width.
        bool normal_space = (!first_segm && !last_segm);

        /*
         * Ggf. ist die Folge-Segmentnummer nicht ein numerischer Index i
         * beliebiges zusätzliches Objekt (Bogen(?)) zwischenschalten oder
         * direkt gegen das folge Laufsegment rechnen
         */
        int? next_idx = null;
        // The turning branch is used only when the following key is an int. A single segment, or
        // one followed by a non-int key, falls through to the straight final branch.
        if (!last_segm && segments[k + 1].GetType() == typeof(int))
          next_idx = (int)segments[k + 1];

        /*
         * Last Edge und New point
         */
        if (next_idx != null)
        {
          DataItem next = segm_item.get(next_idx);

          // Here too a missing next segment skips storing this segment's result.
          if (next == null || !next.isDir()) continue;

          /*
           * next Segment
           */
          string next_side = "";
          double next_dir = 0;
          double next_width = 0;

          next.get("SIDE", ref next_side);
          next.get("DIR", ref next_dir);
          next.get("WIDTH", ref next_width);

          // New heading: turn clockwise by DIR for R, counterclockwise otherwise. Example: dir
          // pi/2, DIR pi/2, R gives 0.
          double next_gang = Main.gAng(next_side == "R" ? dir - next_dir : dir + next_dir);

          Point3d lp10 = new Point3d();
          Point3d lp20 = new Point3d();
          Vertex vx_edge0 = null;

          // swap picks the edge laid off directly with l2. The other edge ends where it meets the
          // next segment's far edge, found at next_width from the measured end. The first segment,
          // or one turning the same way as the next, inverts the choice.
          bool swap = (l_sides == "I" && next_side == "R") || (l_sides != "I" && next_side != "R");
          if (first_segm || r_sides == next_side) swap = !swap;

          if (swap)
          {
            // The left edge is measured, and the right end lp20 is the intersection of the right
            // edge line with the next segment's outer boundary.
            lp10 = Main.polar(lp1, dir, l2);
            Point3d ip10 = Main.polar(lp10, next_gang - Math.PI / 2, next_width);
            Main.inters(lp2, Main.polar(lp2, dir, 1), ip10, Main.polar(ip10, next_gang, 1), false, ref lp20);
            vx_edge0 = new Vertex(lp2, lp20);
          }
          else
          {
            lp20 = Main.polar(lp2, dir, l2);
            Point3d ip10 = Main.polar(lp20, next_gang + Math.PI / 2, next_width);
            Main.inters(lp1, Main.polar(lp1, dir, 1), ip10, Main.polar(ip10, next_gang, 1), false, ref lp10);
            vx_edge0 = new Vertex(lp1, lp10);
          }

          // l2n is the length of the computed edge. It is checked next and stored as the length of
          // the other side.
          double l2n = vx_edge0.bulgLen();

          if (l_sides == "A" && next_side == "R")
          {
            /*
             * Die Folge_Kante ist gerade
             */
            if (first_segm || r_sides == "R")
            {
              // At the first or last segment, a zero-length edge is allowed and marked NO_EDGE on
              // that side.
              if ((first_segm || last_segm) && l2n == 0)
              {
                segm_outl.set(new string[] { "RIGHT", "NO_EDGE" }, 1);
              }
              else if (Math.Abs(Main.gAng(vx_edge0.wTan(lp2)) - dir) > tol)
              {
                double len = 0;
                len = l2n + (normal_space ? c_lan_width : 0);
                if (len < tol) len = tol;
                ret_err = new DataItem();
                ret_err.set(new object[] { "ERROR", "C", c, "SEGM", segments[k], "LEN", l_sides }, l2 + len);
              }
              else if (normal_space && l2n < c_lan_width)
              {
                double len = c_lan_width - l2n;
                if (Math.Abs(len) < tol) len = tol;
                ret_err = new DataItem();
                ret_err.set(new object[] { "ERROR", "C", c, "SEGM", segments[k], "LEN", l_sides }, l2 + len);
              }
            }
            else
            {
              if (l2n == 0)
              {
                segm_outl.set(new string[] { "LEFT", "NO_EDGE" }, 1);
              }
              else if (Math.Abs(Main.gAng(vx_edge0.wTan(lp1)) - dir) > tol)
              {
                ret_err = new DataItem();
                ret_err.set(new object[] { "ERROR", "C", c, "SEGM", segments[k], "LEN", l_sides }, l2 + l2n);
              }
              else if (normal_space && l2n < c_lan_width)
              {
                double len = c_lan_width - l2n;
                if (Math.Abs(len) < tol) len = tol;
                ret_err = new DataItem();
                ret_err.set(new object[] { "ERROR", "C", c, "SEGM", segments[k], "LEN", l_sides }, l2 + len);
              }
            }
          }
          else if (l_sides == "I" && next_side == "R")
          {
            /*
             * Die Folge_Kante ist gekrümmt
             */
            if (r_sides != "R")
            {
              // A curved following edge with a non-R turn only shows a warning; no outline or
              // error results from it.
              MessageBox.Show("Stair_calc_course", "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
          else if (l_sides == "A" && next_side == "L")
          {
            if (first_segm || r_sides == "L")
            {
              if (l2n == 0)
              {
                segm_outl.set(new string[] { "LEFT", "NO_EDGE" }, 1);
              }
              else if (Math.Abs(Main.gAng(vx_edge0.wTan(lp1)) - dir) > tol)
              {
                ret_err = new DataItem();
                ret_err.set(new object[] { "ERROR", "C", c, "SEGM", segments[k], "LEN", l_sides }, l2 + l2n);
              }
              else if (normal_space && l2n < c_lan_width)
              {
                double len = c_lan_width - l2n;
                if (len < tol) len = tol;
                ret_err = new DataItem();
                ret_err.set(new object[] { "ERROR", "C", c, "SEGM", segments[k], "LEN", l_sides }, l2 + len);
              }
            }
            else
            {
              if (l2n == 0)
              {
                segm_outl.set(new string[] { "RIGHT", "NO_EDGE" }, 1);
              }
              else if (Math.Abs(Main.gAng(vx_edge0.wTan(lp2)) - dir) > tol)
              {
                ret_err = new DataItem();
                ret_err.set(new object[] { "ERROR", "C", c, "SEGM", segments[k], "LEN", l_sides }, l2 + l2n);
              }
              else if (normal_space && l2n < c_lan_width)
              {
                double len = c_lan_width - l2n;
                if (len < tol) len = tol;
                ret_err = new DataItem();
                ret_err.set(new object[] { "ERROR", "C", c, "SEGM", segments[k], "LEN", l_sides }, l2 + len);
              }
            }
          }
          /*
           * Wenn kein Fehler aufgetreten ist
           * außeren Begrenzungskante des Laufsegments bestimmen
           */
          if (ret_err != null) continue;
          {
            Point3d lp11 = new Point3d();
            Point3d lp21 = new Point3d();
            // lp11 is the left string corner. It is the intersection of the left inner edge moved
            // inward by dx1 on the current heading and on the next heading. lp21 below does the
            // same on the right with dx2.
            Point3d i1 = Main.polar(lp10, dir + Math.PI / 2, -dx1);
            Point3d i2 = Main.polar(lp10, next_gang + Math.PI / 2, -dx1);
            Main.inters(i1, Main.polar(i1, dir, 1), i2, Main.polar(i2, next_gang, 1), false, ref lp11);

            i1 = Main.polar(lp20, dir + Math.PI / 2, +dx2);
            i2 = Main.polar(lp20, next_gang + Math.PI / 2, +dx2);
            Main.inters(i1, Main.polar(i1, dir, 1), i2, Main.polar(i2, next_gang, 1), false, ref lp21);

            // Closed outline p1→p2→lp21→lp11→p1. Vertex 1 is the right edge, and vertex 3 reversed
            // is the left edge running upward.
            VertexArray segm_walk = new VertexArray(new Vertex(p1, p2));
            segm_walk.append(lp21);
            segm_walk.append(lp11);
            segm_walk.append(p1);

            segm_outl.set(new string[] { "LOCAL", "OUTL" }, segm_walk.norm());
            segm_outl.set(new string[] { "LEN", "SIDE" }, l_sides);
            segm_outl.set(new string[] { "LEN", l_sides }, l2);
            segm_outl.set(new string[] { "LEN", l_sides == "A" ? "I" : "A" }, l2n);

            vl.append(segm_walk.getVertex(3).revert());
            vr.append(segm_walk.getVertex(1));
            /*
             * Für den nächsten Schleifendurchlauf vorbereiten
             */
            p1 = new Point3d(lp11);
            p2 = new Point3d(lp21);

            DtaFilePointer my_C = obj;
            // Both the given and the computed edge lengths are written into the run data under the
            // two side keys.
            my_C.set(new object[] { "C", c, "SEGM", segments[k], "LEN", l_sides }, l2);
            my_C.set(new object[] { "C", c, "SEGM", segments[k], "LEN", l_sides == "A" ? "I" : "A" }, l2n);

            VertexArray segm_outl_0 = new VertexArray(new Vertex(lp1, lp2));
            segm_outl_0.append(lp20);
            segm_outl_0.append(lp10);
            segm_outl_0.append(lp1);
            segm_outl.set(new string[] { "LOCAL", "OUTL0" }, segm_outl_0.norm());

            vl_kitr.append(segm_outl_0.getVertex(3).revert());
            vr_kitr.append(segm_outl_0.getVertex(1));
            /*
             * Für den nächsten Schleifendurchlauf vorbereiten
             */
            lp1 = new Point3d(lp10);
            lp2 = new Point3d(lp20);

            // The next segment is laid out along the new heading.
            dir = next_gang;

          }
        }
        else if (last_segm && !first_segm)
          /*
           * Endsegment ist am unteren Expansionspunkt gebunden
           */
        {
          /*
           * Last Edge und New point
           */
          Point3d lp10 = new Point3d();
          Point3d lp20 = new Point3d();
          Point3d ip1 = new Point3d();
          Point3d ip2 = new Point3d();
          Vertex vx_edge0 = null;
          double l2n = 0;

          if (l_sides == "A")
          {
            if (r_sides == "R")
            {
              lp10 = Main.polar(lp1, dir, l2);
              ip1 = Main.polar(lp10, dir - Math.PI / 2, dx1);
              // End cut on the top segment: a line at end_incision, or at pi/2 when unset, through
              // the left string end, intersected with the right string line. The inner end lp20
              // then lies dx2 outside it.
              Main.inters(ip1, Main.polar(ip1, dir + (end_incision.HasValue ? end_incision.Value : Math.PI / 2), 1), p2, Main.polar(p2, dir, 1), false, ref ip2);
              lp20 = Main.polar(ip2, dir - Math.PI / 2, dx2);
              vx_edge0 = new Vertex(lp2, lp20);

              l2n = vx_edge0.bulgLen();
              if (l2n == 0)
              {
                segm_outl.set(new string[] { "RIGHT", "NO_EDGE" }, 1);
              }
              else if (Math.Abs(Main.gAng(vx_edge0.wTan(lp2)) - dir) > tol)
              {
                ret_err = new DataItem();
                ret_err.set(new object[] { "ERROR", "C", c, "SEGM", segments[k], "LEN", l_sides }, l2 + l2n);
              }
            }
            else
            {
              lp20 = Main.polar(lp2, dir, l2);
              ip2 = Main.polar(lp20, dir + Math.PI / 2, dx2);
              // Mirror of the case above for a left turn: the right edge is measured and the left
              // end is found by the cut at -end_incision.
              Main.inters(ip2, Main.polar(ip2, dir - (end_incision.HasValue ? end_incision.Value : Math.PI / 2), 1), p1, Main.polar(p1, dir, 1), false, ref ip1);
              lp10 = Main.polar(ip1, dir + Math.PI / 2, dx1);
              vx_edge0 = new Vertex(lp1, lp10);

              l2n = vx_edge0.bulgLen();
              if (l2n == 0)
              {
                segm_outl.set(new string[] { "LEFT", "NO_EDGE" }, 1);
              }
              else if (Math.Abs(Main.gAng(vx_edge0.wTan(lp1)) - dir) > tol)
              {
                ret_err = new DataItem();
                ret_err.set(new object[] { "ERROR", "C", c, "SEGM", segments[k], "LEN", l_sides }, l2 + l2n);
              }
            }
          }
          else if (l_sides == "I")
          {
            if (r_sides == "R")
            {
              lp20 = Main.polar(lp2, dir, l2);
              // For the inner-side length, the other inner edge is cut by the end line through the
              // measured end point.
              Main.inters(lp20, Main.polar(lp20, dir + (end_incision.HasValue ? end_incision.Value : Math.PI / 2), 1), lp1, Main.polar(lp1, dir, 1), false, ref lp10);
              vx_edge0 = new Vertex(lp1, lp10);

              l2n = vx_edge0.bulgLen();
            }
            else
            {
              lp10 = Main.polar(lp1, dir, l2);
              Main.inters(lp10, Main.polar(lp10, dir - (end_incision.HasValue ? end_incision.Value : Math.PI / 2), 1), lp2, Main.polar(lp2, dir, 1), false, ref lp20);
              vx_edge0 = new Vertex(lp2, lp20);

              l2n = vx_edge0.bulgLen();
            }
          }

          // A wrong-direction edge ends the loop here, before the outline is stored.
          if (ret_err != null) continue;

          if (l_sides == "I")
          {
            /*
             * letzter Punkt wurde ja noch nicht bestimmt
             */
            Main.inters(p1, Main.polar(p1, dir, 1), lp10, Main.polar(lp10, dir + Math.PI / 2, 1), false, ref ip1);
            Main.inters(p2, Main.polar(p2, dir, 1), lp20, Main.polar(lp20, dir + Math.PI / 2, 1), false, ref ip2);

          }

          VertexArray segm_walk = new VertexArray(new Vertex(p1, p2));
          segm_walk.append(ip2);
          segm_walk.append(ip1);
          segm_walk.append(p1);

          segm_outl.set(new string[] { "LOCAL", "OUTL" }, segm_walk.norm());
          segm_outl.set(new string[] { "LEN", "SIDE" }, l_sides);
          segm_outl.set(new string[] { "LEN", l_sides }, l2);
          segm_outl.set(new string[] { "LEN", l_sides == "A" ? "I" : "A" }, l2n);

          vl.append(segm_walk.getVertex(3).revert());
          vr.append(segm_walk.getVertex(1));

          /*
           * Für den nächsten Schleifendurchlauf vorbereiten
           */
          p1 = new Point3d(ip1);
          p2 = new Point3d(ip2);

          DtaFilePointer my_C = obj;
          my_C.set(new object[] { "C", c, "SEGM", segments[k], "LEN", l_sides }, l2);
          my_C.set(new object[] { "C", c, "SEGM", segments[k], "LEN", l_sides == "A" ? "I" : "A" }, l2n);

          VertexArray segm_outl_0 = new VertexArray(new Vertex(lp1, lp2));
          segm_outl_0.append(lp20);
          segm_outl_0.append(lp10);
          segm_outl_0.append(lp1);
          segm_outl.set(new string[] { "LOCAL", "OUTL0" }, segm_outl_0.norm());

          vl_kitr.append(segm_outl_0.getVertex(3).revert());
          vr_kitr.append(segm_outl_0.getVertex(1));
          /*
           * Für den nächsten Schleifendurchlauf vorbereiten
           */
          lp1 = new Point3d(lp10);
          lp2 = new Point3d(lp20);
        }
        else
        {
          /*
           * Ggf. versatz eines der beiden Verläufe
           */
          double shift = 0;
          if (end_offset != null) shift += end_offset.Value;
          if (start_offset != null) shift += start_offset.Value;
          if (l_sides == "A") shift = -shift;
          bool swap = (l_sides == "I" && r_sides == "R") || (l_sides != "I" && r_sides != "R");
          Point3d lp10 = Main.polar(lp1, dir, l2 + (swap ? shift : 0));
          Point3d lp20 = Main.polar(lp2, dir, l2 + (swap ? 0 : shift));

          Vertex vx1 = new Vertex(lp1, lp10);
          Vertex vx2 = new Vertex(lp2, lp20);
          double l2n1 = (r_sides == "R") ? vx2.bulgLen() : vx1.bulgLen();
          double l2n1n = (r_sides == "R") ? vx1.bulgLen() : vx2.bulgLen();
          Point3d ip1 = new Point3d();
          Point3d ip2 = new Point3d();

          // The string lines are extended from p1 and p2 to the tilted end line lp10–lp20.
          Main.inters(p1, Main.polar(p1, dir, 1), lp10, lp20, false, ref ip1);
          Main.inters(p2, Main.polar(p2, dir, 1), lp10, lp20, false, ref ip2);

          VertexArray segm_walk = new VertexArray(new Vertex(p1, p2));
          segm_walk.append(ip2);
          segm_walk.append(ip1);
          segm_walk.append(p1);

          segm_outl.set(new string[] { "LOCAL", "OUTL" }, segm_walk.norm());
          segm_outl.set(new string[] { "LEN", "SIDE" }, l_sides);

          vl.append(segm_walk.getVertex(3).revert());
          vr.append(segm_walk.getVertex(1));

          DtaFilePointer my_C = obj;
          my_C.set(new object[] { "C", c, "SEGM", segments[k], "LEN", "I" }, l2n1);
          my_C.set(new object[] { "C", c, "SEGM", segments[k], "LEN", "A" }, l2n1n);

          VertexArray segm_outl_0 = new VertexArray(new Vertex(lp1, lp2));
          segm_outl_0.append(lp20);
          segm_outl_0.append(lp10);
          segm_outl_0.append(lp1);
          segm_outl.set(new string[] { "LOCAL", "OUTL0" }, segm_outl_0.norm());

          vl_kitr.append(segm_outl_0.getVertex(3).revert());
          vr_kitr.append(segm_outl_0.getVertex(1));
          /*
           * Für den nächsten Schleifendurchlauf vorbereiten
           */
          lp1 = new Point3d(lp10);
          lp2 = new Point3d(lp20);
        }
        // Each segment that reached the end of its branch stores its outlines and lengths under
        // SEGM/key.
        ret_val.set(new object[] { "SEGM", segments[k] }, segm_outl);
      }
      if (ret_err != null) return ret_err;
      // vx_edge1 joins the bottom starts of the left and right string lines, and vx_edge2 joins
      // their top ends from right to left; index -1 is the last vertex.
      Vertex vx_edge1 = new Vertex(vl.getVertex(0).p1, vr.getVertex(0).p1);
      Vertex vx_edge2 = new Vertex(vr.getVertex(-1).p2, vl.getVertex(-1).p2);

      /*
       * Breite des Korridors in dem die Strasse laufen soll
       */
      double path_width = 0;
      // This corridor width is the fillet radius passed to gVlFillet for the walk line.
      obj.lobjGet(new string[] { "DEFAULT", "COURSE", "WALK_R" }, ref path_width);

      /*
       * Die Walklinie wird auf allen Laufsegmenten die reine Krümmung
       * und nicht die komposition der linken oder rechten Seite sind
       * vom äußeren abgeholt
       */
      string side = "";
      // An off-centre walk line is used only for non-landing runs whose segment type is not LIN;
      // otherwise the side stays empty.
      if (obj.get(new object[] { "C", c, "LANDING" }) == null && cpl_stair_segment_ctype(obj, c) != "LIN")
        side = cpl_stair_segment_sides(obj, c);

      VertexArray my_course = null;
      if (side == "R" || side == "L")
        my_course = cpl_stair_calc_course_walkline(obj, c, (side == "R" ? "RIGHT" : "LEFT"), vl_kitr, vr_kitr);
      else
        my_course = cpl_stair_calc_course_walkline(obj, c, "", vl_kitr, vr_kitr);

      Point3d ip01 = new Point3d();
      Point3d ip02 = new Point3d();
      // The first and last walk line vertices are extended or trimmed to the bottom and top edges.
      Main.inters(vx_edge1.p1, vx_edge1.p2, my_course.getVertex(0).p1, my_course.getVertex(0).p2, false, ref ip01);
      Main.inters(vx_edge2.p1, vx_edge2.p2, my_course.getVertex(-1).p1, my_course.getVertex(-1).p2, false, ref ip02);

      my_course.setStartPoint(ip01);
      my_course.setEndPoint(ip02);

      // WALK holds the filleted walk line and WALK0 the unfilleted one.
      VertexArray course = Main.gVlFillet(my_course, path_width);

      ret_val.set(new string[] { "LEFT", "VL" }, vl);
      ret_val.set(new string[] { "RIGHT", "VL" }, vr);

      ret_val.set(new string[] { "LEFT", "VL0" }, vl_kitr);
      ret_val.set(new string[] { "RIGHT", "VL0" }, vr_kitr);

      ret_val.set("WALK", new Vertex2Array(course));
      ret_val.set("WALK0", my_course);

      // Incision edges are only stored when the incision survived the bottom/top run checks.
      if (start_incision.HasValue)
        ret_val.set(new string[] { "INCISION", "START", "VX" }, vx_edge1);
      if (end_incision.HasValue)
        ret_val.set(new string[] { "INCISION", "END", "VX" }, vx_edge2);

      // Separate string lines are produced only when a string width is set and differs from
      // walk_l1. The left line is offset by +walk_l1 and the right by -walk_l1 from the inner
      // edges.
      if (dx1 != 0 && dx1 != walk_l1)
      {
        VertexArray ll_string = new VertexArray(vl_kitr);
        ll_string.offset(walk_l1);
        ret_val.set(new string[] { "LEFT", "VL_STRING" }, ll_string);
      }
      if (dx2 != 0 && dx2 != walk_l1)
      {
        VertexArray rl_string = new VertexArray(vr_kitr);
        rl_string.offset(-walk_l1);
        ret_val.set(new string[] { "RIGHT", "VL_STRING" }, rl_string);
      }

      // The railing lines are derived from the inner-edge lines, not the string-inset ones.
      ret_val.set("RAILING", cpl_stair_calc_course_handrail(obj, c, vl_kitr, vr_kitr));

      Point3d ll1 = new Point3d();
      Point3d ll2 = new Point3d();
      Point3d rl1 = new Point3d();
      Point3d rl2 = new Point3d();
      // The y extents of the left and right inner edges decide whether the run folds back over
      // itself.
      vl_kitr.extents(ref ll1, ref ll2);
      vr_kitr.extents(ref rl1, ref rl2);

      // Example: left edge y 0..3 and right edge y 3.2..5 do not overlap, since 3 <= 3.2, so the
      // result is returned as is.
      if (ll2.y <= rl1.y || rl2.y <= ll1.y)
      {
        /*
         * Die rechte Laufkante schneiden die Innen- oder Außenkante
         * des linken Laufs nicht aus, daher muss kein Podestlauf
         * und keine distortion durchgeführt werden
         */
        return ret_val;
      }
      else
      {
        // Overlapping runs are post-processed in place through ret_val: as a landing when a
        // LANDING entry exists, otherwise by distortion.
        if (obj.get(new object[] { "C", c, "LANDING" }) != null)
          cpl_stair_calc_course_landing(obj, ref ret_val, c);
        else
          cpl_stair_calc_course_distort(obj, ref ret_val, c);
      }
      return ret_val;
    }
    #endregion
  }
}
