/*
 * Computes the plan geometry of one curved (spiral) flight c and returns it as a new DataItem. It
 * reads the flight's angle ANG and radius RC, the first segment's width and side, the stringer
 * widths and the step defaults. From these it builds concentric arcs for the inner and outer
 * edges, a walk line and an optional landing arc. cpl_stair_calc_spindle_prop then gives the step
 * count, and the walk line is split into that many pieces. Each piece becomes a tread, riser and
 * stringer strips, stored under STEP i. The landing's snapped angle and its height are written
 * back into obj.
 */
using System;

using Cpl_Net;
using static Cpl_Net.Main;

namespace SolriNia.Dialoge
{
    public partial class StairDlg : Basics.CplForm
    {
         //--------------------------------------------------------------------
        public static DataItem cpl_stair_calc_spiral(DtaFilePointer obj, int c)
        {
            if (obj == null)
                return null;

            DtaFilePointer fi = obj;

            // The flight is addressed as C/c in the file data; a missing or non-directory entry
            // ends the calculation with null.
            var ci = fi.get(new object[] { "C", c });
            if (ci == null || !ci.isDir())
                return null;

            double ang = 0, rc = 0;
            // ang and rc stay 0 when the keys are absent, and every arc below is then degenerate.
            ci.get("ANG", ref ang);
            ci.get("RC", ref rc);

            // options
            bool     s_inter = false;

            double   v_step = 0, s_step = 0;
            fi.lobjGet(new[] { "DEFAULT", "STEP", "U" }, ref v_step);
            fi.lobjGet(new[] { "DEFAULT", "STEP", "S_THICK" }, ref s_step);
            fi.lobjGet(new[] { "DEFAULT", "STEP", "S_INTER" }, ref s_inter);

            // Step pitch along the walk; for example v_step 30 and s_step 20 give 50 when S_INTER
            // is set, otherwise 30.
            double   walk_r = s_inter ? v_step + s_step : v_step;

            bool     reduce_first_step = false;
            bool     reduce_last_step = false;
            string   reduce_mode = "";
            // reduce_mode is reused for the end test; a stale "A" cannot leak because each test
            // also needs its own lobjGet to succeed.
            if (fi.lobjGet(new object[] { "C", c, "START", "STEP" }, ref reduce_mode) && reduce_mode == "A") reduce_first_step = true;
            if (fi.lobjGet(new object[] { "C", c, "END", "STEP" }, ref reduce_mode) && reduce_mode == "A") reduce_last_step = true;

            // calc data
            double beam_w_stroke = 0;
            string string_mount = "";
            var segm_dir = ci.get("SEGM");
            object[] segm_keys = new object[0];
            if (segm_dir != null && segm_dir.isDir())
            {
                if (segm_dir.getKeyList(ref segm_keys) == false || segm_keys.Length == 0)
                    return null;
                // Sorting makes the lowest segment key the one whose WIDTH and SIDE drive the
                // flight.
                Array.Sort(segm_keys);
            }
            else
                return null;
            // The guard above returns early when segm_dir is not a directory or when the key list
            // is empty or cannot be read.
            segm_dir.get(new object[] { segm_keys[0], "WIDTH" }, ref beam_w_stroke);
            // SIDE "R" puts the arc centre to the right of the flight; any other value, empty
            // included, takes the left branch below.
            segm_dir.get(new object[] { segm_keys[0], "SIDE" }, ref string_mount);

            double beam_w_left = cpl_stair_string_width(obj, c, "LEFT");
            double beam_w_right = cpl_stair_string_width(obj, c, "RIGHT");
            
            double   rot = Math.PI / 2;
            var      ptc = new Point3d();
            // pts lies beam_w_stroke from the origin in direction rot - PI/2 = 0, so the start
            // edge of the flight runs from (0,0) to (beam_w_stroke,0).
            var      pts = polar(ptc, rot - Math.PI / 2, beam_w_stroke);
            // ptl1 and ptr1 pull the start edge in by the left and right stringer widths, so
            // outl_left and outl_right are the inner faces of the stringers.
            var      ptl1 = new Point3d(beam_w_left, 0.0);
            var      ptr1 = new Point3d(pts);
            ptr1.x -= beam_w_right;

            // platform (arc) (platforma) data
            int? plat_i = default;
            double plat_alpha = 0, plat_angle = 0;
            object[] o = new object[0];
            // Only the first key under LANDING is used, and only when it is an int; otherwise the
            // flight has no landing.
            if (fi.dir(new object[] { "C", c, "LANDING" }, ref o) && o.Length > 0 && o[0].GetType() == typeof(int))
            {
                plat_i = (int)o[0];
                // A landing without both ANGLE and DIR is dropped, so plat_alpha and plat_angle
                // are trusted only when plat_i is set.
                if (!(ci.get(new object[] { "LANDING", plat_i, "ANGLE" }, ref plat_alpha)
                      && ci.get(new object[] { "LANDING", plat_i, "DIR" }, ref plat_angle)))
                    plat_i = null;
            }

            var outl_left =  new VertexArray();
            var outl_right = new VertexArray();
            VertexArray vl0_left = null;
            VertexArray vl0_right = null;

            var       ptcr = new Point3d();
            bool      beam_is_right = string_mount == "R";
            // Both branches build each edge as two arc pieces of ang/2 through a midpoint; the
            // right branch mirrors the polar angles as PI - a and negates the bulge.
            if (beam_is_right)
            {
                ptcr = new Point3d(pts);
                // Centre ptcr sits rc to the right of pts, so vl0_right (radius rc) is the inner
                // edge and vl0_left (rc + beam_w_stroke) the outer.
                ptcr.x += rc;

                var bl = -gAngBulg(0.5 * ang);
                var p1 = polar(ptcr, Math.PI - 0.5*ang, rc);
                var p2 = polar(ptcr, Math.PI - 1.0*ang, rc);
                vl0_right = new VertexArray(new Vertex(pts, p1, bl));
                vl0_right.append(p2, bl);

                var p3 = polar(ptcr, Math.PI - 0.5*ang, rc + beam_w_stroke);
                var p4 = polar(ptcr, Math.PI - 1.0*ang, rc + beam_w_stroke);
                vl0_left = new VertexArray(new Vertex(ptc, p3, bl));
                vl0_left.append(p4, bl);

                var p5 = polar(ptcr, Math.PI - 0.5*ang, rc + beam_w_right);
                var p6 = polar(ptcr, Math.PI - 1.0*ang, rc + beam_w_right);
                outl_right.append(new Vertex(ptr1, p5, bl));
                outl_right.append(p6, bl);

                // On the right branch the left stringer is the outer one, so its inner face sits
                // at rc + beam_w_stroke - beam_w_left from ptcr.
                var p7 = polar(ptcr, Math.PI - 0.5*ang, rc + beam_w_stroke - beam_w_left);
                var p8 = polar(ptcr, Math.PI - 1.0*ang, rc + beam_w_stroke - beam_w_left);
                outl_left.append(new Vertex(ptl1, p7, bl));
                outl_left.append(p8, bl);
            }
            else
            {
                // Centre ptcr sits rc to the left of the origin, so vl0_left is the inner edge at
                // radius rc.
                ptcr.x -= rc;

                var bl = gAngBulg(0.5 * ang);
                var p7 = polar(ptcr, 0.5*ang, rc);
                var p8 = polar(ptcr, 1.0*ang, rc);
                vl0_left = new VertexArray(new Vertex(ptc, p7, bl));
                vl0_left.append(p8, bl);

                var p1 = polar(ptcr, 0.5*ang, rc + beam_w_stroke);
                var p2 = polar(ptcr, 1.0*ang, rc + beam_w_stroke);
                vl0_right = new VertexArray(new Vertex(pts, p1, bl));
                vl0_right.append(p2, bl);

                var p3 = polar(ptcr, 0.5*ang, rc + beam_w_left);
                var p4 = polar(ptcr, 1.0*ang, rc + beam_w_left);
                outl_left.append(new Vertex(ptl1, p3, bl));
                outl_left.append(p4, bl);

                // Mirror of the right branch: here the right stringer is outer and its inner face
                // is at rc + beam_w_stroke - beam_w_right.
                var p5 = polar(ptcr, 0.5*ang, rc + beam_w_stroke - beam_w_right);
                var p6 = polar(ptcr, 1.0*ang, rc + beam_w_stroke - beam_w_right);
                outl_right.append(new Vertex(ptr1, p5, bl));
                outl_right.append(p6, bl);
            }

            // walk
            var walkk = new VertexArray(new Vertex(vl0_left.getVertex(0).p1, vl0_right.getVertex(0).p1)); // musi byt stejny start i konec !
            walkk.append(vl0_right);
            walkk.append(vl0_left.getVertex(-1).p2);
            walkk.append(vl0_left.reverse());

            // Closed plan outline: start edge, along the right face, across the end, back along
            // the reversed left face.
            var outline = new VertexArray(new Vertex(outl_left.getVertex(0).p1, outl_right.getVertex(0).p1));
            outline.append(outl_right);
            outline.append(outl_left.getVertex(-1).p2);
            outline.append(outl_left.reverse());

            double hrd_free = 0;
            double walk_d = 0;
            fi.lobjGet(new[] { "DEFAULT", "RAIL", "HRD_FREE" }, ref hrd_free);
            fi.lobjGet(new[] { "DEFAULT", "COURSE", "WALK_D" }, ref walk_d);
            // The walk line is the mounted side's stringer face moved inward by rail clearance
            // plus walking distance; the sign flips because the faces run in mirrored directions.
            var walk = new VertexArray(beam_is_right ? outl_right : outl_left).offset(beam_is_right ? -hrd_free - walk_d : hrd_free + walk_d);

            // The spindle radius measured from ptcr adds the rail clearance, the walking distance
            // and the width of the stringer on the mounted side to rc.
            double ptcofs = rc + hrd_free + walk_d + (beam_is_right ? beam_w_right : beam_w_left);
            // With a landing, its arc angle is taken off the flight angle and the last argument is
            // 1, e.g. ang 3.0 with plat_angle 0.6 passes 2.4; the radius is ptcofs, e.g. 500 + 50
            // + 300 + 40 = 890.
            var prop_o = cpl_stair_calc_spindle_prop(obj, c, ang - (plat_i == null ? 0 : plat_angle), ptcofs, plat_i == null ? 0 : 1);
            if (prop_o == null || prop_o.isDir() == false)
                return null;

            int n = 0;
            // NA is the step count; zero or missing ends with null.
            if (prop_o.get("NA", ref n) == false || n == 0)
                return null;

            VertexArray l_plat = null;
            VertexArray r_plat = null;
            VertexArray m_plat = null;
            // Without a landing svo stays n, so all n pieces come from the whole walk line.
            int svo = n;

            if (plat_i != null)
            {
                double p_ang = 0;
                if (prop_o.get("ANG", ref p_ang) == false || p_ang == 0.0)
                    p_ang = 1.0;

                // The landing start is snapped down to whole steps: plat_alpha 1.0 with p_ang 0.3
                // gives svo 3 and popang 0.9.
                svo = (int)(plat_alpha / p_ang);
                var popang = svo * p_ang;
                
                var par1 = new Vertex(ptcr, polar(ptcr, beam_is_right ? (Math.PI - popang) : (popang), ptcofs));
                var par2 = new Vertex(ptcr, polar(ptcr, beam_is_right ? (Math.PI - (popang + plat_angle)) : (popang + plat_angle), ptcofs));

                // Radial lines from ptcr at the landing's start and end angles are crossed with
                // the walk line; the first hit of each marks the landing ends.
                var poin1 = walk.intersectWith(new VertexArray(par1), VertexIntFlag.OnPolygon).getPt(0);
                var poin2 = walk.intersectWith(new VertexArray(par2), VertexIntFlag.OnPolygon).getPt(0);

                // The walk line splits into r_plat before the landing, l_plat for the landing and
                // m_plat after it.
                l_plat = gVlCut(walk, poin1, poin2);
                r_plat = gVlCut(walk, walk.getVertex(0).p1, poin1);
                m_plat = gVlCut(walk, poin2, walk.getVertex(-1).p2);

                // The snapped angle replaces the stored landing angle, so reading ANGLE back gives
                // popang, not plat_alpha.
                obj.set(new object[] { "C", c, "LANDING", plat_i, "ANGLE" }, popang);
            }
            else
                r_plat = new VertexArray(walk);

            var prop = new DataItem();
            double stepHei = 0;
            prop_o.get("S", ref stepHei);
            prop.set("PROP", prop_o);

            // With the first step reduced the first tread sits at height 0, otherwise at stepHei;
            // e.g. stepHei 180 gives 180, 360, … or 0, 180, ….
            double s_h = reduce_first_step ? 0.0 : stepHei;
            Vertex2Array cut_arr = new Vertex2Array();
            // Steps before the landing get svo pieces, the landing arc stays one piece and the
            // rest get n - svo - 1 pieces, as n already counts the landing, so the total stays n.
            cut_arr.append(cpl.g_vl_divide_arc(r_plat, svo));
            if (l_plat != null) cut_arr.append(l_plat);
            if (m_plat != null) cut_arr.append(cpl.g_vl_divide_arc(m_plat, n - svo - 1));
            // STEP keys start at 1 because STEP 0 is kept for the extra riser of the first step.
            for (int i = 1; i <= cut_arr.len(); i++)
            {
                var v = cut_arr.getVertexArray(i - 1).norm();

                var ang1  = angle(v.getVertex(0).p1,  ptcr);
                var ang2 = angle(v.getVertex(-1).p2, ptcr);

                // Each end of the piece gets a radial line through ptcr, started beam_w_stroke
                // back from the walk point so that it crosses both stringer faces.
                var par1 = new Vertex(polar(v.getVertex(0).p1,  ang1, -beam_w_stroke), ptcr);
                var par2 = new Vertex(polar(v.getVertex(-1).p2, ang2, -beam_w_stroke), ptcr);

                // poin1/poin4 lie on the left face and poin2/poin3 on the right face, at the front
                // and back of the tread.
                var poin1 = outl_left.intersectWith(new VertexArray(par1), VertexIntFlag.OnPolygon).getPt(0);
                var poin2 = outl_right.intersectWith(new VertexArray(par1), VertexIntFlag.OnPolygon).getPt(0);
                var poin3 = outl_right.intersectWith(new VertexArray(par2), VertexIntFlag.OnPolygon).getPt(0);
                var poin4 = outl_left.intersectWith(new VertexArray(par2), VertexIntFlag.OnPolygon).getPt(0);

                var parl = new Vertex(poin1, poin2);
                var parr = new Vertex(poin3, poin4);

                // polyl is taken from the right face and polyr from the left face; the STRING/TOP
                // RIGHT and LEFT entries follow this pairing.
                VertexArray polyl = gVlCut(outl_right, poin2, poin3);
                VertexArray polyr = gVlCut(outl_left,  poin1, poin4);
                VertexArray outl = new VertexArray(polyl);
                VertexArray outr = new VertexArray(polyr);
                var parel = new VertexArray(polyl);
                var parer = new VertexArray(polyr);
                // walk0 is the closed visible tread: front edge, right face, back corner, reversed
                // left face.
                var  walk0 = new VertexArray(new Vertex(poin1, poin2));

                walk0.append(polyl);
                walk0.append(poin4);
                walk0.append(polyr.reverse());

                VertexArray w0 = null;
                VertexArray w1 = null;
                VertexArray riser = null;
                // w0 extends the tread past its back edge by v_step; it is skipped for a reduced
                // last step and when v_step is 0.
                if (v_step != 0 && !(i == cut_arr.len() && reduce_last_step))
                {
                    var parm = new Vertex(parr).offset(v_step);
                    var poinl1 = new Point3d();
                    var poinl2 = new Point3d();
                    var ddd3 = new Vertex();
                    // The back edge moved by v_step is met with the face segment found at poin3
                    // (and at poin4) to get the extended back corners.
                    if (gVxSearch(outl_right, poin3, ref ddd3))
                        parm.intNear(ddd3, poin3, ref poinl1);
                    if (gVxSearch(outl_left, poin4, ref ddd3))
                        parm.intNear(ddd3, poin4, ref poinl2);
                    // When the corner lies on vl0_right that edge is cut directly; otherwise a
                    // copy of the face with its end moved to the corner is used, so the cut
                    // reaches past the face's end.
                    parel = gVlCut(vl0_right.isPoint(poinl1) ? vl0_right : new VertexArray(outl_right).setEndPoint(poinl1), poin2, poinl1);
                    parer = gVlCut(vl0_left.isPoint(poinl2)  ? vl0_left  : new VertexArray(outl_left).setEndPoint(poinl2), poin1, poinl2);
                    w0 = new VertexArray(parl);
                    w0.append(parel);
                    w0.append(poinl2);
                    w0.append(parer.reverse());
                }
                // w1 repeats the w0 construction with walk_r; when walk_r equals v_step it is a
                // copy of w0, or of walk0 when w0 was not built.
                if (v_step != walk_r && !(i == cut_arr.len() && reduce_last_step))
                {
                    var parm = new Vertex(parr).offset(walk_r);
                    var poinl1 = new Point3d();
                    var poinl2 = new Point3d();
                    var ddd3 = new Vertex();
                    if (gVxSearch(outl_right, poin3, ref ddd3))
                        parm.intNear(ddd3, poin3, ref poinl1);
                    if (gVxSearch(outl_left, poin4, ref ddd3))
                        parm.intNear(ddd3, poin4, ref poinl2);
                    parel = gVlCut(vl0_right.isPoint(poinl1) ? vl0_right : new VertexArray(outl_right).setEndPoint(poinl1), poin2, poinl1);
                    parer = gVlCut(vl0_left.isPoint(poinl2)  ? vl0_left  : new VertexArray(outl_left).setEndPoint(poinl2), poin1, poinl2);
                    w1 = new VertexArray(parl);
                    w1.append(parel);
                    w1.append(poinl2);
                    w1.append(parer.reverse());
                }
                else
                {
                    w1 = new VertexArray(w0 ?? walk0);
                }
                // Only the first tread, when not reduced and with a riser thickness, gets an extra
                // riser in front of it, stored as STEP 0 at height 0.
                if (i == 1 && reduce_first_step == false && s_step != 0)
                {
                    // This riser is the strip between the front edge moved back by v_step and by
                    // v_step + s_step.
                    var para = new Vertex(parl).offset(-v_step);
                    var poin3a = new Point3d();
                    var poin4a = new Point3d();
                    var ddd4 = new Vertex();
                    if (gVxSearch(outl_left,  poin1, ref ddd4)) para.intNear(ddd4, poin1, ref poin3a);
                    if (gVxSearch(outl_right, poin2, ref ddd4)) para.intNear(ddd4, poin2, ref poin4a);

                    var parm4 = new Vertex(parl).offset(-(v_step + s_step));
                    var poinr3 = new Point3d();
                    var poinr4 = new Point3d();
                    if (gVxSearch(outl_right, poin2, ref ddd4)) parm4.intNear(ddd4, poin2, ref poinr3);
                    if (gVxSearch(outl_left,  poin1, ref ddd4)) parm4.intNear(ddd4, poin1, ref poinr4);
                    var  temp_parl = gVlCut(vl0_right.isPoint(poinr3) ? vl0_right : new VertexArray(outl_right).setEndPoint(poinr3), poin4a, poinr3);
                    var  temp_parr = gVlCut(vl0_left.isPoint(poinr4)  ? vl0_left  : new VertexArray(outl_left).setEndPoint(poinr4), poin3a, poinr4);
                    var  inner_riser = new VertexArray(new Vertex(poin3a, poin4a));
                    inner_riser.append(temp_parl);
                    inner_riser.append(poinr4);
                    inner_riser.append(temp_parr.reverse());
                    prop.set(new object[] { "STEP", 0, "RISER" }, inner_riser);
                    prop.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                }
                // The riser is the strip behind the back edge between offsets v_step and v_step +
                // s_step, and is left out for a reduced last step.
                if (s_step != 0 && !(i == cut_arr.len() && reduce_last_step))
                {
                    var parm = new Vertex(parr).offset(v_step);
                    var poinl1 = new Point3d();
                    var poinl2 = new Point3d();
                    var ddd5 = new Vertex();
                    if (gVxSearch(outl_left, poin4, ref ddd5)) parm.intNear(ddd5, poin4, ref poinl1);
                    if (gVxSearch(outl_right, poin3, ref ddd5)) parm.intNear(ddd5, poin3, ref poinl2);
                    parm = new Vertex(parr).offset(v_step + s_step);
                    var poinr1 = new Point3d();
                    var poinr2 = new Point3d();
                    if (gVxSearch(outl_right, poin3, ref ddd5)) parm.intNear(ddd5, poin3, ref poinr1);
                    if (gVxSearch(outl_left, poin4, ref ddd5)) parm.intNear(ddd5, poin4, ref poinr2);
                    var riser_r = gVlCut(vl0_right.isPoint(poinr1) ? vl0_right : new VertexArray(outl_right).setEndPoint(poinr1), poinl2, poinr1);
                    var riser_l = gVlCut(vl0_left.isPoint(poinr2)  ? vl0_left  : new VertexArray(outl_left).setEndPoint(poinr2), poinl1, poinr2);
                    riser = new VertexArray(new Vertex(poinl1, poinl2));
                    riser.append(riser_r);
                    riser.append(poinr2);
                    riser.append(riser_l.reverse());
                }
                else
                {
                    riser = default;
                }
                // The bottom stringer strips reach v_step + s_step beyond both tread edges; if any
                // of the four intersections is missing they stay as the tread's own face pieces.
                if (v_step != 0 || s_step != 0)
                {
                    var parc1 = new Vertex(parl).offset(-(v_step + s_step));
                    var parc2 = new Vertex(parr).offset(v_step + s_step);

                    var poinai = cpl.g_vx_int_vl_near(parc1, outl_left, poin1);
                    var poinbi = cpl.g_vx_int_vl_near(parc1, outl_right, poin2);
                    var poinci = cpl.g_vx_int_vl_near(parc2, outl_right, poin3);
                    var poindi = cpl.g_vx_int_vl_near(parc2, outl_left, poin4);

                    if (poinai != null && poinbi != null && poinci != null && poindi != null)
                    {
                        // Each strip follows the face when both ends lie on it, otherwise it
                        // becomes a straight chord between the two points.
                        outl = (outl_right.isPoint(poinbi) && outl_right.isPoint(poinci)) ? gVlCut(outl_right, poinbi, poinci) : new VertexArray(new Vertex(poinbi, poinci));
                        outr = (outl_left.isPoint(poinai) && outl_left.isPoint(poindi)) ? gVlCut(outl_left, poinai, poindi) : new VertexArray(new Vertex(poinai, poindi));
                    }
                }

                prop.set(new object[] { "STEP", i, "VIS" }, walk0.norm());
                if (w0 != null) prop.set(new object[] { "STEP", i, "INVIS" }, w0.norm());
                if (w1 != null) prop.set(new object[] { "STEP", i, "VL" }, w1.norm());
                if (riser != null) prop.set(new object[] { "STEP", i, "RISER" }, riser.norm());
                // A1 and A2 are the straight front-to-back distances along the right and left
                // faces.
                prop.set(new object[] { "STEP", i, "A1" }, poin2.distanceTo(poin3));
                prop.set(new object[] { "STEP", i, "A2" }, poin1.distanceTo(poin4));
                prop.set(new object[] { "STEP", i, "HEIGHT" }, s_h);
                prop.set(new object[] { "STEP", i, "STRING", "TOP", "RIGHT" }, polyl.norm());
                prop.set(new object[] { "STEP", i, "STRING", "TOP", "LEFT" }, polyr.norm());
                prop.set(new object[] { "STEP", i, "STRING", "BOT", "RIGHT" }, outl.norm());
                prop.set(new object[] { "STEP", i, "STRING", "BOT", "LEFT" }, outr.norm());
                prop.set(new object[] { "STEP", i, "STRING", "STEP", "RIGHT" }, parel.norm());
                prop.set(new object[] { "STEP", i, "STRING", "STEP", "LEFT" }, parer.norm());

                // The landing piece is found by its start point matching l_plat's; its height is
                // written back under the landing in obj.
                if (l_plat != null && v.getVertex(0).p1.Equals(l_plat.getVertex(0).p1))
                {
                    obj.set(new object[] { "C", c, "LANDING", plat_i, "HEIGHT" }, s_h); // res
                    prop.set(new object[] { "STEP", i, "IS_LANDING" }, true);
                }

                // Every piece, the landing included, raises the next tread by one step height.
                s_h += stepHei;
            }

            var string_width = 0.0;
            // string_width stays 0 unless a stringer exists and BEAM/MOUNT is LADDER or STRING.
            if (beam_w_left != 0 || beam_w_right != 0)
            {
                string  string_type = "";
                ci.get(new[] { "BEAM", "MOUNT" }, ref string_type);
                if (string_type == "LADDER" || string_type == "STRING" )
                    obj.lobjGet(new object[] { "DEFAULT", "BEAM", string_type, "WIDTH" }, ref string_width);
                
            }
            // An extra stringer line offset from the edge arc is stored only when this side's
            // width is set and differs from the default width.
            if (beam_w_left != 0 && beam_w_left != string_width)
            {
                var vl_string_left = new VertexArray(vl0_left);
                vl_string_left.offset(string_width);
                prop.set(new[] { "LEFT", "VL_STRING" }, vl_string_left);
            }
            if (beam_w_right != 0 && beam_w_right != string_width)
            {
                var vl_string_right = new VertexArray(vl0_right);
                vl_string_right.offset(-string_width);
                prop.set(new[] { "RIGHT", "VL_STRING" }, vl_string_right);
            }
            prop.set(new[] { "LEFT", "VL" }, outl_left);
            prop.set(new[] { "RIGHT", "VL" }, outl_right);

            prop.set(new[] { "LEFT", "VL0" }, vl0_left);
            prop.set(new[] { "RIGHT", "VL0" }, vl0_right);

            // OUTL keeps the outline as built, while SEGM/0/LOCAL/OUTL holds its norm() form.
            prop.set("OUTL", outline);
            prop.set(new object[] { "SEGM", 0, "LOCAL", "OUTL" }, outline.norm());
            // WALK holds the whole walk line before any landing split.
            prop.set("WALK", new Vertex2Array(walk));

            return prop;
        }

    }
}
