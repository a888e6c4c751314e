/*
 * Computes the geometry of a spiral (spindle) stair flight stored in a DtaFilePointer under "C"
 * and the flight number c. cpl_stair_calc_s1 turns a walking-line polyline into a tread count and
 * tread length through cpl_stair_calc_s. cpl_stair_calc_spindle reads the flight and spindle
 * settings and builds concentric arcs around a centre. It offsets one of them into the walking
 * line and asks cpl_stair_calc_spindle_prop for the best riser count and angle per tread. It can
 * split out a landing, and for spindle types "OV" and "FIX" it builds outlines and heights for
 * every tread. Results go into a new DataItem, while a landing's ANGLE and HEIGHT are also written
 * back into obj.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;

using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class StairDlg: CplForm
    {
        //===== Resultierende Lauflinien vl (ohne Abzug des geschwungenen Treppenauges!)
        public static DataItem cpl_stair_calc_s1(int           c,
                                                 double       height,
                                                 VertexArray        way,
                                                 double        s_max,
                                                 double        s_min,
                                                 double        a_max,
                                                 double        a_min,
                                                 bool    is_start_a,
                                                 bool      is_end_a)
        {
        // Only the total length goes to cpl_stair_calc_s; the polyline itself is used again only
        // once the tread count is known.
        double     l0 = way.geomLength();                                  // Ganze Lauflänge L0
                                                                           // Aufruf Subroutine
        double     s = 0.0;
        DataItem info = cpl_stair_calc_s (c, height, l0, s_max, s_min, a_max, a_min, is_start_a, is_end_a);

        int segs = 0;
        // If "NA" is absent, segs stays 0 and that is the count the path is divided by.
        info.get("NA", ref segs);                               // Anzahl der Stufen
        // Only the first vertex array returned by the division is used.
        VertexArray wm = cpl.g_vl_divide1(way, segs).getVertexArray(0);
        // With an empty array, "A" keeps the value set by cpl_stair_calc_s; otherwise it is
        // replaced by the straight distance from the start of the first vertex to the end of the
        // last one (index -1).
        if(wm.len() > 0) {
          Point3d  p1 = wm.getVertex(0) .p1;
          Point3d  p2 = wm.getVertex(-1).p2;
                   s =  p1.distanceTo(p2);                         // tatsaechliches Auftreteisatz
          info.set("A", s);
          }

        return info;
        }
      //===========================
      //### c_stair_c_spindel
      //===========================
      public static DataItem cpl_stair_calc_spindle (DtaFilePointer obj, int c)
        {
        // Any missing input (no obj, no flight directory, no "SPINDLE" directory, no usable riser
        // count) makes the method return null rather than a partial result.
        if ( obj == null )
          return null;
                                                // Prüfung der Argumente
        DataItem c_obj = obj.get(new object[] {"C", c});
        if(null == c_obj || !c_obj.isDir())
          return null;

        double   ang = 0;
        string   dir = "";
        c_obj.get("ANG", ref ang);
        // dir comes from the first segment's "SIDE"; only "R" selects the left-hand branch below,
        // and any other value, including an empty one, takes the right-hand branch.
        c_obj.get(new object[] {"SEGM", 0, "SIDE"}, ref dir);

        string   spin_type = "";
        double   step = 0;
        double   r = 0;
        DataItem spin_obj = c_obj.get("SPINDLE");
        if(null == spin_obj || !spin_obj.isDir())
          return null;

        double   wh_s = 0, w_s_min = 0;
        spin_obj.get("TYPE", ref spin_type);
        // "STEP" becomes wh_s and "RADIUS" r, the two radii of the arcs built below; "U" becomes
        // step, the width by which tread edges are offset.
        spin_obj.get("STEP", ref wh_s);
        spin_obj.get("U", ref step);
        spin_obj.get("RADIUS", ref r);

        object[] inf;
        obj.lobjGet(new string[] {"DEFAULT", "COURSE", "WALK_D"}, ref w_s_min);

        int?     landing = null;
        double   l_ang = 0, l_dir = 0;

        inf = new object [0];
        // A landing is taken only when the first entry under the flight's "LANDING" is an int and
        // both its ANGLE and DIR can be read; otherwise landing stays null and l_ang and l_dir
        // remain 0.
        if(obj.dir(new object[] {"C", c, "LANDING"}, ref inf) 
           && inf.Length > 0
           && inf[0].GetType() == typeof(int)
           && c_obj.get(new object[] {"LANDING", (int)inf[0], "ANGLE"}, ref l_ang)
           && c_obj.get(new object[] {"LANDING", (int)inf[0], "DIR"}, ref l_dir))
          {
          landing = (int)inf[0];
          }

                                                // Spindelbereich
        DataItem r_info = new DataItem();
        bool     is_left_wh   = dir == "R";

                                                // Berechnung der geschwungenen Lauflinie
        VertexArray vl_start = new VertexArray();
        VertexArray vl_end   = new VertexArray();

        VertexArray vl_start0 = null;
        VertexArray vl_end0 = null;
        Point3d  center = new Point3d();

        // Both branches build arcs of radii wh_s, r and r + d_wang, each made of two arcs of half
        // the angle ang. On the left the centre is at x = d_wang + r and the arcs run from angle π
        // down towards π − ang with negative bulge. On the right the centre is the origin and they
        // run from 0 up to ang with positive bulge. Each start point lies on its own circle at the
        // start angle, e.g. pf at x 0 is r + d_wang from the centre.
        if(is_left_wh)
          {                                     // Spindel nach links
          double d_wang = cpl_stair_string_width(obj, c, "LEFT");
          Point3d pf  = new Point3d ();
          Point3d pwf = new Point3d (d_wang, 0);
          Point3d pwa = new Point3d (d_wang + r - wh_s, 0);
                  center = new Point3d (d_wang + r, 0);
          double  bulg   = Main.gAngBulg (0.5 * ang);
                                                // Außenlinie Wangenabschluss
          Point3d    pv20 = Main.polar (center, +Math.PI - 0.5 * ang, +r + d_wang);
          Point3d    pv21 = Main.polar (center, +Math.PI -       ang, +r + d_wang);
          vl_start0 = new VertexArray (new Vertex (pf, pv20, -bulg));
          vl_start0.append (pv21, -bulg);

          Point3d    pv00 = Main.polar (center, +Math.PI - 0.5 * ang, wh_s);
          Point3d    pv01 = Main.polar (center, +Math.PI -       ang, wh_s);
          vl_start.append (new Vertex (pwa, pv00, -bulg));
          vl_start.append (pv01, -bulg);

          Point3d    pv10 = Main.polar (center, +Math.PI - 0.5 * ang, r);
          Point3d    pv11 = Main.polar (center, +Math.PI -       ang, r);
          vl_end.append (new Vertex (pwf, pv10, -bulg));
          vl_end.append (pv11, -bulg);
          }
        else {                                  // Spindel nach rechts
          double d_wang = cpl_stair_string_width(obj, c, "RIGHT");

          Point3d   pwf = new Point3d (wh_s, 0);
          Point3d   pwa = new Point3d (r, 0);
          Point3d   pf  = new Point3d (r + d_wang, 0);
          double    bulg = Main.gAngBulg (0.5 * ang);
                                                // Außenlinie Wangenabschluss
          Point3d   pv10 = Main.polar (center, 0.5 * ang, r + d_wang);
          Point3d   pv11 = Main.polar (center, ang, r + d_wang);
                    vl_end0 = new VertexArray (new Vertex (pf, pv10, +bulg));
                    vl_end0.append (pv11, +bulg);

          Point3d   pv00 = Main.polar (center, 0.5 * ang, wh_s);
          Point3d   pv01 = Main.polar (center, ang, wh_s);
                    vl_end.append (new Vertex (pwf, pv00, +bulg));
                    vl_end.append (pv01, +bulg);

          Point3d   pv20 = Main.polar (center, 0.5 * ang, r);
          Point3d   pv21 = Main.polar (center, ang, r);
                    vl_start.append (new Vertex (pwa, pv20, +bulg));
                    vl_start.append (pv21, +bulg);
          }
                                                // Aussenlinie des Treppenauges
        VertexArray vl_center = Main.gOutline(22, center.asVector(), new double[]{-wh_s});
                                                // Außenlinie Wangenzug
        VertexArray vl_all    = new VertexArray(new Vertex(vl_end.getVertex(0).p1, vl_start.getVertex(0).p1));
        vl_all.append(vl_start);
        vl_all.append(vl_end.getVertex(-1).p2);
        vl_all.append(vl_end.reverse());
                                                // Lauflinie
        VertexArray vl_walk0 = new VertexArray (is_left_wh ? vl_end : vl_start);
        vl_walk0.offset       (is_left_wh ? w_s_min : -w_s_min);
        double d_walk0 = vl_walk0.getVertex(0).p1.distanceTo(center);
                                                // Berechnung Stufennumerierung
        DataItem spin_prop = cpl_stair_calc_spindle_prop(obj, c, ang - (landing.HasValue?l_dir:0), d_walk0, landing.HasValue ? 1 : 0);

        if(null == spin_prop || !spin_prop.isDir())
          return null;

        int n = 0;
        // A count of 0 also covers an empty prop result, which occurs when no riser count fits
        // between the minimum and maximum riser heights.
        if(!spin_prop.get("NA", ref n) || n == 0)
          return null;
                                                // Ergebnisobjekt
        VertexArray vl_walk1 = null, vl_walk2 = null, vl_walk3 = null;
        int         walk_n = n;                 // Stufenzahl im Walkbereich
        if(landing.HasValue)
          {                                     // Lauflinien mit Podest
          double d_ang_st = 0;
          // A missing or zero "ANG" falls back to 1.0 so the division below cannot divide by zero.
          if(!spin_prop.get("ANG", ref d_ang_st) || d_ang_st == 0.0)
            d_ang_st = 1.0;

          // walk_n is the number of whole treads that fit into the landing's ANGLE, truncated:
          // with l_ang = 1.0 and d_ang_st = 0.3 it is 3, and the landing starts at d_angle = 0.9.
          // That snapped angle is written back as the landing's ANGLE.
          walk_n = (int)(l_ang / d_ang_st);      // Stufen im Walkbereich
          double d_ang_st_w = walk_n * d_ang_st;
          double d_angle = walk_n * d_ang_st;
          // Radial lines from the centre at the landing start and at start plus DIR (mirrored
          // around π on the left, like the arcs) are intersected with the walking line taken as
          // infinite. The first hit of each splits vl_walk0 into vl_walk2 before the landing,
          // vl_walk1 for the landing and vl_walk3 after it.
          Vertex vpl0 = new Vertex (center, Main.polar (center,
                                                        is_left_wh ? +Math.PI - d_angle : d_angle,
                                                        d_walk0));
          Vertex vpl1 = new Vertex (center, Main.polar (center,
                                                        is_left_wh ? +Math.PI - (d_angle + l_dir)
                                                                   : d_angle + l_dir,
                                                        d_walk0));
          Point3d ppl0 = vl_walk0.intersectWith(new VertexArray(vpl0), VertexIntFlag.VERTEX_INT_INFINITE).getPt(0);
          Point3d ppl1 = vl_walk0.intersectWith(new VertexArray(vpl1), VertexIntFlag.VERTEX_INT_INFINITE).getPt(0);
          vl_walk1 = Main.gVlCut (vl_walk0, ppl0, ppl1);

          vl_walk2 = Main.gVlCut (vl_walk0, vl_walk0.getVertex(0) .p1, ppl0);
          vl_walk3 = Main.gVlCut (vl_walk0, ppl1, vl_walk0.getVertex(-1) .p2);

          obj.set(new object[] {"C", c, "LANDING", (int)inf[0], "ANGLE"}, d_ang_st_w);
          }
        else {
                                                // Lauflinie normal
          vl_walk2 = new VertexArray (vl_walk0);
          }

        // On the side holding the r and r + d_wang arcs, "VL" and "VL0" receive those arcs, and on
        // the other side both get the eye outline. "WALK" holds the unsplit walking line.
        r_info.set(new string[] {"LEFT", "VL"}, is_left_wh  ? vl_end : vl_center);
        r_info.set(new string[] {"RIGHT", "VL"}, is_left_wh  ? vl_center : vl_start);
        r_info.set(new string[] {"LEFT", "VL0"}, is_left_wh  ? vl_start0 : vl_center);
        r_info.set(new string[] {"RIGHT", "VL0"}, is_left_wh  ? vl_center : vl_end0);
        r_info.set("WALK", new Vertex2Array (vl_walk0));
        r_info.set("PROP", spin_prop);
        r_info.set(new object[] {"SEGM", 0, "LOCAL", "OUTL"}, vl_all);

        // Spindelstufen berechnen
        if(spin_type == "OV" || spin_type == "FIX")
          {
          double      h_stg = 0;
          spin_prop.get("S", ref h_stg);

          // Starting at −h_stg gives the first tread a height of 0 after the increment in the
          // loop. With START "S" it starts at 0, so every tread sits one riser higher.
          double w_h_stg = -h_stg;

          string      sw = "";
          if(c_obj.get("START", ref sw) && sw == "S")
                w_h_stg = 0;

          // "FIX" uses 2 · wh_s as step; other types use "U" but cap it at 2 · wh_s.
          if ( spin_type == "FIX" )
                step = 2.0 * wh_s;
          else  step = Math.Min(step, 2.0 * wh_s);
                                                // Stufen berechnen
          Vertex2Array vl_walk = new Vertex2Array();

          // The walking line before the landing is split into walk_n arcs. The landing is kept as
          // one piece, and the part after it gets the remaining n - walk_n - 1 treads, as n
          // already counts the landing.
          vl_walk.append(cpl.g_vl_divide_arc(vl_walk2, walk_n));
          if(vl_walk1 != null)
            vl_walk.append (vl_walk1);
          if(vl_walk3 != null)
            vl_walk.append (cpl.g_vl_divide_arc(vl_walk3, n - walk_n - 1));

          for (int n_w = 0; n_w < vl_walk.len(); n_w++)
            {
            // Each piece of walking line yields one tread: the angles of its end points around the
            // centre fix two radial edges. The absolute bulge of its first vertex is reused for
            // the arcs at radii r and wh_s, as all of them sweep the same angle. On the left v1
            // lies on wh_s and v2 on r; on the right they swap.
            VertexArray vl_w = vl_walk.getVertexArray(n_w).norm();

            double d_bulg = Math.Abs (vl_w.getVertex(0) .bulg);
            double d_ang1  = Main.angle (center, vl_w.getVertex(0) .p1);
            double d_ang2  = Main.angle (center, vl_w.getVertex(-1) .p2);

            Point3d p1 = Main.polar (center, d_ang1, is_left_wh ? r : wh_s);
            Point3d p2 = Main.polar (center, d_ang1, is_left_wh ? wh_s : r);
            Point3d p3 = Main.polar (center, d_ang2, is_left_wh ? wh_s : r);
            Point3d p4 = Main.polar (center, d_ang2, is_left_wh ? r : wh_s);

            Vertex v1 = new Vertex(p2, p3, is_left_wh ? -d_bulg : d_bulg);
            Vertex v2 = new Vertex(p4, p1, is_left_wh ? d_bulg : -d_bulg);

            // Both radial edges are shifted by half of step, and each corner is the intersection
            // of a shifted edge with an arc nearest the original point, so edges and arcs are
            // trimmed to those corners.
            Vertex v3 = new Vertex (p1, p2).offset (0.5 * step);
            Vertex v4 = new Vertex (p3, p4).offset (0.5 * step);

                                                // Stufenecken
            Point3d p12 = Main.gVxIntNear(v3, v2, p1);
            Point3d p23 = Main.gVxIntNear(v3, v1, p2);
            Point3d p34 = Main.gVxIntNear(v4, v1, p3);
            Point3d p41 = Main.gVxIntNear(v4, v2, p4);
            v3.setStartPoint(p12).setEndPoint(p23);
            v4.setStartPoint(p34).setEndPoint(p41);
            v1.setStartPoint(p23).setEndPoint(p34);
            v2.setStartPoint(p41).setEndPoint(p12);

            VertexArray vl = new VertexArray(v3);
            vl.append(v2);
            vl.append(v4);
            vl.append(v1);
                                                // Stufe sichtbar
            Vertex vkh = new Vertex(p3, p4).offset(-0.5*step);     // Kante hinten

            Point3d p23n = Main.gVxIntNear (vkh, v1, p3);
            Point3d p41n = Main.gVxIntNear (vkh, v2, p4);

            Vertex  v1n = new Vertex(v1).setStartPoint(p23n);
            VertexArray vli = new VertexArray(new Vertex(v2).setEndPoint(p41n));
            vli.append(v4);
            vli.append(v1n);
                                                // Kante hinten zufügen
            Vertex  vkt = new Vertex (p23n, p41n);
            Vertex  v1t = new Vertex(v1).setEndPoint(p23n);
            Vertex  v2t = new Vertex(v2).setStartPoint(p41n);

            VertexArray vlt = new VertexArray(v3);
            vlt.append(v1t);
            vlt.append(vkt);
            vlt.append(v2t);

            w_h_stg += h_stg;

            r_info.set(new object[] {"STEP", n_w, "VL"}, vl);
            r_info.set(new object[] {"STEP", n_w, "VIS"}, vlt);
            r_info.set(new object[] {"STEP", n_w, "INVIS"}, vli);
            r_info.set(new object[] {"STEP", n_w, "HEIGHT"}, w_h_stg);

            // The landing's tread is found by exact equality of its first point with the start of
            // vl_walk1; its accumulated height is written to the landing in obj and the tread is
            // flagged in r_info.
            if (vl_walk1 != null && vl_w.getVertex(0) .p1.Equals(vl_walk1.getVertex(0) .p1))
              {
              obj.set(new object[] {"C", c, "LANDING", (int)inf[0], "HEIGHT"}, w_h_stg);
              r_info.set(new object[] {"STEP", n_w, "IS_LANDING"}, true);
              }
            }
          }

      return r_info;
      }
      //#===========================
      //### c_stair_c_spindel.prop
      //#===========================
    public static DataItem cpl_stair_calc_spindle_prop (DtaFilePointer obj, int c, double ang, double w_r, int landings)
        {
        // Returns null without a usable flight directory; the caller treats that as failure.
        if ( obj == null ) return null;
                                                // Prüfung der Argumente
        DataItem   c_obj;

        c_obj = obj.get(new object[] {"C", c});
        if(null == c_obj || !c_obj.isDir ())
          return null;

        double h_ges = 0;
        bool   start_a = false, end_a = false;

        c_obj.get("HEIGHT", ref h_ges);

        string sa = "";
        // START or END steps of type "A" each add one tread below; sa is reused, but a failed END
        // read short-circuits, so the START value is not counted twice.
        start_a = c_obj.get(new string[] {"START", "STEP"}, ref sa) && sa == "A";
        end_a   = c_obj.get(new string[] {"END", "STEP"}, ref sa) && sa == "A";

        double h_st_min = 0, h_st_max = 0, val_w = 0;

        obj.lobjGet(new string[] {"DEFAULT", "STEP", "S_MIN"}, ref h_st_min);
        obj.lobjGet(new string[] {"DEFAULT", "STEP", "S_MAX"}, ref h_st_max);
        obj.lobjGet(new string[] {"DEFAULT", "STEP", "VAL"}, ref val_w);

        // Zero defaults fall back to 1.0 so the riser-count bounds below never divide by zero.
        if(h_st_max == 0)
          h_st_max = 1.0;
        if(h_st_min == 0)
          h_st_min = 1.0;
        // Riser counts run from the smallest that keeps each riser below S_MAX to the largest that
        // keeps it at or above S_MIN. With HEIGHT 2.8, S_MAX 0.19 and S_MIN 0.17 that is 14.7 → 15
        // up to 16.47 → 16. If n_min exceeds n_max the loop is skipped and an empty DataItem is
        // returned.
        int n_min = (int)(h_ges / h_st_max) + 1;
        int n_max = (int)(h_ges / h_st_min);

        DataItem  ent = new DataItem();
        double    val_differenz = 0;

        for (int n = n_min; n <= n_max; n++)          // Alle Schleiflinienzahlen, die Auftritt zwischen h_max und h_min ergeben
          {
          // Treads are one fewer than risers. A start or end step of type "A" adds one tread each.
          // A landing is one of them, so the angle, which leaves the landings out, is divided
          // among the others. Example: n = 16 with both ends "A" gives n_u = 17.
          int n_u = n - 1 + (start_a ? 1 : 0) + (end_a ? 1 : 0);            // Anzahl der Winkelstufen
          // A tread count of no more than the landings is divided as one so the angle is never
          // divided by zero.
          double ang_st = ang / (n_u<=landings?1:n_u-landings);
          double w_st     = Main.gSecLen (w_r, ang_st);     // Winkelstufenbreite
          // For n = 15 in the example above, h_st = 2.8 / 15 ≈ 0.187; the tread width comes from
          // Main.gSecLen at the walking radius w_r.
          double h_st     = h_ges / n;                       // Stufenhöhe
          double val_n    = 2 * h_st + w_st;                 // Obere Vergleichslänge optimiert: 2*h_st
          double val_diff = Math.Abs (val_w - val_n);        // Differenz

          // The first count always fills the entry; later ones replace it only when strictly
          // closer to VAL, so ties keep the smaller count, and val_differenz is updated in the
          // same call that stores "VDIFF".
          if(n == n_min || val_diff < val_differenz)
            {                                   // Neue Stufenzahl besser
            ent.set("A", w_st);
            ent.set("S", h_st);
            ent.set("N", n);
            ent.set("NA", n_u);
            ent.set("ANG", ang_st);
            ent.set("VAL", val_n);
            ent.set("VDIFF", val_differenz = val_diff);
                                                 // Beste Liste merken
            }
          }

        return ent;
        }
      //===========================
      //### Ende c_stair_calc_fkt
      //===========================
    }
  //*****************************
  //##### ENDE MODUL Stair #####
  //*****************************
}
