/*
 * Computes stair step layouts for the stair dialog in two independent static methods. The first
 * picks a step count for a flight from its height and length within given riser and tread limits,
 * applying a per-flight correction stored on the edited stair object. The second takes one step's
 * description (left and right string polylines, two edge points with direction points, tread
 * length and riser settings) and builds closed outlines for the tread, the riser and the inner
 * string pieces. Neither method keeps state between calls; both return a new DataItem holding
 * their results.
 */
using System;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Returns N (step count), S (riser height), A (tread length) and NA (number of treads,
        /// which is N-1 plus one for each of is_start_a and is_end_a). Example: height 2800, s_max
        /// 190, s_min 170, a_max 300, a_min 260, len 4200, no flags gives the count range 15..16;
        /// 16 steps give treads of 280, matching the 280 target, so N=16, S=175, A=280, NA=15.
        /// </summary>
        public static DataItem cpl_stair_calc_s(
            int c,
            double height,
            double len,
            double s_max,
            double s_min,
            double a_max,
            double a_min,
            bool is_start_a,
            bool is_end_a)
        {
            Ename stair = new Ename();
            // Correction to the computed step count for flight c; it stays 0 when no stair object
            // is edited or the entry is absent.
            int calc = 0;

            if (Main.editObj(ref stair, "STAIR"))
            {
                DtaFilePointer fp = DtaFilePointer.open(DtaType.TAG_DTA_BOOL, DtaFilePointer.kReadWrite, stair);
                if (fp != null)
                {
                    fp.lobjGet(new object[] { "C", c, "STEP", "NBR" }, ref calc);
                    DtaFilePointer.close(ref fp);
                }
            }

            // A zero limit would divide by zero below, so it is replaced by 1.
            if (s_max == 0) s_max = 1;
            if (s_min == 0) s_min = 1;

            // The integer casts truncate, so the tallest riser allows one step more than the
            // rounded-down quotient, and the lowest riser bounds the count from above.
            int n_loc = (int)(height / s_max) + 1;
            int n_glo = (int)(height / s_min);
            // Swapping keeps n_loc the lower bound even when the limits are passed in reverse or
            // the range is empty.
            if (n_glo < n_loc)
            {
                int t = n_glo;
                n_glo = n_loc;
                n_loc = t;
            }

            int n;
            if (n_glo == n_loc)
            {
                n = n_loc;
            }
            else
            {
                double a_sol = (a_max + a_min) / 2.0;
                double a_rel = 0;
                int n_rel = 0;

                // Every count in the range is tried and the one whose tread length lies nearest
                // the middle of a_min..a_max wins; strict less-than keeps the smaller count on
                // ties.
                for (int i = n_loc; i <= n_glo; i++)
                {
                    // Skips a count whose tread count is zero, which would divide len by zero.
                    if (i - 1 + (is_start_a ? 1 : 0) + (is_end_a ? 1 : 0) == 0) continue;
                    double a = len / (i - 1 + (is_start_a ? 1 : 0) + (is_end_a ? 1 : 0));
                    double delta = Math.Abs(a_sol - a);
                    if (i == n_loc || delta < a_rel)
                    {
                        a_rel = delta;
                        n_rel = i;
                    }
                }
                n = n_rel;
            }

            // The stored correction is applied after the search, so it can push the count outside
            // the s_min..s_max range.
            if (calc != 0) n += calc;

            // Guards the riser division below against a zero count, which a negative correction
            // can produce.
            if (n == 0) n = 1;

            double s = height / n;

            // Same tread count formula as in the search; forced to 1 so len can be divided.
            int cnt = n - 1 + (is_start_a ? 1 : 0) + (is_end_a ? 1 : 0);
            if (cnt == 0) cnt = 1;

            double a_real = len / cnt;

            DataItem calculated = new DataItem();
            calculated.set("N", n);
            calculated.set("S", s);
            calculated.set("A", a_real);
            calculated.set("NA", cnt);

            return calculated;
        }

        /// <summary>
        /// Returns null when step_data is missing, is not a directory, lacks A, or when any edge or
        /// offset line misses a string. Otherwise VIS is the tread outline between the two edges,
        /// INVIS and VL are the tread cut back at the riser end by u and by offset, RISER is the
        /// riser block of thickness S_THICK, and STRING entries give the string pieces per side. A1
        /// and A2 carry the actual right and left tread lengths when they differ from A. With
        /// IS_RISER_START_ONLY set, only RISER can be returned.
        /// </summary>
        public static DataItem cpl_stair_calc_step_data(DataItem step_data)
        {
            // Tolerance for comparing points and lengths, overridable by the _RNDL setting.
            double rndl = 1e-05;
            Main.cfgGet("_RNDL", ref rndl);
            if (step_data == null || !step_data.isDir()) return null;

            VertexArray vl_right = new VertexArray();
            VertexArray vl_left = new VertexArray();
            Point3d p1 = new Point3d();
            Point3d p2 = new Point3d();
            Point3d mql1 = new Point3d();
            Point3d mql2 = new Point3d();

            double u = 0;
            double a = 0, offset = 0, s_thick = 0;
            bool is_riser_end = false, risen_start_only = false;

            step_data.get("RIGHT", ref vl_right);
            step_data.get("LEFT", ref vl_left);
            step_data.get("PX1", ref p1);
            step_data.get("PX2", ref p2);
            step_data.get("MP1", ref mql1);
            step_data.get("MP2", ref mql2);
            step_data.get("U", ref u);
            if (!step_data.get("A", ref a)) return null;
            step_data.get("OFFSET", ref offset);
            step_data.get("S_THICK", ref s_thick);
            step_data.get("IS_RISER_END", ref is_riser_end);
            step_data.get("IS_RISER_START_ONLY", ref risen_start_only);

            Point3d p_left1;
            Point3d p_right1;
            Point3d p_left2;
            Point3d p_right2;

            Vertex vx_l1, vx_l2;

            // Edge lines are drawn this long in both directions from their point so they are sure
            // to reach both strings.
            double size = Math.Max(vl_left.geomLength(), vl_right.geomLength());

            {
                // The front edge runs through PX1 in the direction of MP1; of all its crossings
                // with a string, the one nearest PX1 is used.
                double angl = Main.angle(p1, mql1);
                vx_l1 = new Vertex(Main.polar(p1, angl, size), Main.polar(p1, angl, -size));
                Point3dArray v = vl_left.intersectWith(new VertexArray(vx_l1), VertexIntFlag.kExtendThis);
                if (v.len() == 0) return null;
                p_left1 = Main.gNearP1(p1, v);
                v = vl_right.intersectWith(new VertexArray(vx_l1), VertexIntFlag.kExtendThis);
                if (v.len() == 0) return null;
                p_right1 = Main.gNearP1(p1, v);
                double angl2 = Main.angle(p2, mql2);
                vx_l2 = new Vertex(Main.polar(p2, angl2, size), Main.polar(p2, angl2, -size));
                v = vl_left.intersectWith(new VertexArray(vx_l2), VertexIntFlag.kExtendThis);
                if (v.len() == 0) return null;
                p_left2 = Main.gNearP1(p2, v);
                v = vl_right.intersectWith(new VertexArray(vx_l2), VertexIntFlag.kExtendThis);
                if (v.len() == 0) return null;
                p_right2 = Main.gNearP1(p2, v);
            }

            // vx1 runs left to right and vx2 right to left, so chaining vx1, the right piece, vx2
            // and the reversed left piece walks once around the tread.
            Vertex vx1 = new Vertex(p_left1, p_right1);
            Vertex vx2 = new Vertex(p_right2, p_left2);

            VertexArray vx_pieces_right_init = new VertexArray();
            VertexArray vx_pieces_left_init = new VertexArray();

            // When both edge points on a side coincide within rndl, the cut is skipped and that
            // side stays an empty array.
            if (Math.Abs(p_right1.x - p_right2.x) > rndl ||
                Math.Abs(p_right1.y - p_right2.y) > rndl ||
                Math.Abs(p_right1.z - p_right2.z) > rndl)
                vx_pieces_right_init = Main.gVlCut(vl_right, p_right1, p_right2);

            if (Math.Abs(p_left1.x - p_left2.x) > rndl ||
                Math.Abs(p_left1.y - p_left2.y) > rndl ||
                Math.Abs(p_left1.z - p_left2.z) > rndl)
                vx_pieces_left_init = Main.gVlCut(vl_left, p_left1, p_left2);

            VertexArray vx_vis = new VertexArray(vx1);
            vx_vis.append(vx_pieces_right_init);
            vx_vis.append(vx2);
            vx_vis.append(vx_pieces_left_init.reverse());

            VertexArray vx_riser = null;
            VertexArray vx_invis = null;
            VertexArray vx_vl = null;
            VertexArray vx_inner_top_left = null;
            VertexArray vx_inner_top_right = null;
            VertexArray vx_inner_bot_left = null;
            VertexArray vx_inner_bot_right = null;
            VertexArray vx_step_left = null;
            VertexArray vx_step_right = null;

            // For a riser only at the start, the riser block lies before the front edge, at
            // distance u and u+s_thick from it.
            if (risen_start_only)
            {
                if (s_thick != 0)
                {
                    vx_l1 = new Vertex(vx1).offset(-u);
                    vx_l2 = new Vertex(vx_l1).offset(-s_thick);
                    Vertex vx_tmp = new Vertex();
                    // Each offset line is intersected with the string segment found at the
                    // original edge point, not with the whole string, and the nearest point to
                    // that edge point is kept.
                    Main.gVxSearch(vl_left, p_left1, ref vx_tmp);
                    Point3d pl1 = Main.gVxIntNear(vx_l1, vx_tmp, p_left1);

                    Main.gVxSearch(vl_right, p_right1, ref vx_tmp);
                    Point3d pr1 = Main.gVxIntNear(vx_l1, vx_tmp, p_right1);

                    Main.gVxSearch(vl_right, p_right1, ref vx_tmp);
                    Point3d pr2 = Main.gVxIntNear(vx_l2, vx_tmp, p_right1);

                    Main.gVxSearch(vl_left, p_left1, ref vx_tmp);
                    Point3d pl2 = Main.gVxIntNear(vx_l2, vx_tmp, p_left1);

                    vx_l1 = new Vertex(pl1, pr1);
                    vx_l2 = new Vertex(pr2, pl2);

                    VertexArray vxr = Main.gVlCut(vl_right, pr1, pr2);
                    VertexArray vxl = Main.gVlCut(vl_left, pl1, pl2);

                    // Chains front line, right piece, back line and reversed left piece into a
                    // closed riser outline.
                    vx_riser = new VertexArray(vx_l1);
                    vx_riser.append(vxr);
                    vx_riser.append(vx_l2);
                    vx_riser.append(vxl.revert());
                }
            }
            else
            {
                // Copies of the uncut tread strings serve as top strings and as fallbacks for the
                // step and bottom strings.
                vx_inner_top_left = new VertexArray(vx_pieces_left_init);
                vx_inner_top_right = new VertexArray(vx_pieces_right_init);
                // Pulls the back edge in by u so the tread stops short of the end riser; the
                // result goes to INVIS and to the step strings.
                if (is_riser_end && u != 0)
                {
                    vx_l2 = new Vertex(vx2).offset(u);
                    Point3d pr2 = cpl.g_vx_int_vl_near(vx_l2, vl_right, p_right2);
                    Point3d pl2 = cpl.g_vx_int_vl_near(vx_l2, vl_left, p_left2);
                    if (pr2 == null || pl2 == null) return null;
                    vx_l2 = new Vertex(pr2, pl2);
                    vx_pieces_right_init = Main.gVlCut(vl_right, p_right1, pr2);
                    // If the new end point lies past the end of the string, the cut would not
                    // reach it, so a copy with its last point moved onto pr2 is cut instead.
                    if (!vx_pieces_right_init.isPoint(pr2))
                    {
                        VertexArray tmp = new VertexArray(vl_right);
                        tmp.setEndPoint(pr2);
                        vx_pieces_right_init = Main.gVlCut(tmp, p_right1, pr2);
                    }

                    vx_pieces_left_init = Main.gVlCut(vl_left, p_left1, pl2);
                    if (!vx_pieces_left_init.isPoint(pl2))
                    {
                        VertexArray tmp = new VertexArray(vl_left);
                        tmp.setEndPoint(pl2);
                        vx_pieces_left_init = Main.gVlCut(tmp, p_left1, pl2);
                    }

                    vx_invis = new VertexArray(vx1);
                    vx_invis.append(vx_pieces_right_init);
                    vx_invis.append(vx_l2);
                    vx_invis.append(vx_pieces_left_init.reverse());

                    vx_step_right = new VertexArray(vx_pieces_right_init);
                    vx_step_left = new VertexArray(vx_pieces_left_init);
                }

                // Same cut at distance offset for VL; when offset equals u, or there is no end
                // riser, VL reuses INVIS or falls back to VIS.
                if (is_riser_end && u != offset)
                {
                    vx_l2 = new Vertex(vx2).offset(offset);
                    Point3d pr2 = cpl.g_vx_int_vl_near(vx_l2, vl_right, p_right2);
                    Point3d pl2 = cpl.g_vx_int_vl_near(vx_l2, vl_left, p_left2);
                    if (pr2 == null || pl2 == null) return null;
                    vx_l2 = new Vertex(pr2, pl2);
                    if (vl_right.isPoint(pr2)) vx_pieces_right_init = Main.gVlCut(vl_right, p_right1, pr2);
                    else
                    {
                        // Vertices after the one containing p_right2 are dropped before the end
                        // point is moved, so the extension continues from the tread's own edge.
                        VertexArray tmp = new VertexArray(vl_right);
                        while (tmp.len() > 0 && !tmp.getVertex(tmp.len() - 1).isPoint(p_right2)) tmp.remove(tmp.len() - 1);
                        tmp.setEndPoint(pr2);
                        vx_pieces_right_init = Main.gVlCut(tmp, p_right1, pr2);
                    }

                    if (vl_left.isPoint(pl2)) vx_pieces_left_init = Main.gVlCut(vl_left, p_left1, pl2);
                    else
                    {
                        VertexArray tmp = new VertexArray(vl_left);
                        while (tmp.len() > 0 && !tmp.getVertex(tmp.len() - 1).isPoint(p_left2)) tmp.remove(tmp.len() - 1);
                        tmp.setEndPoint(pl2);
                        vx_pieces_left_init = Main.gVlCut(tmp, p_left1, pl2);
                    }

                    vx_vl = new VertexArray(vx1);
                    vx_vl.append(vx_pieces_right_init);
                    vx_vl.append(vx_l2);
                    vx_vl.append(vx_pieces_left_init.reverse());

                    vx_step_right = new VertexArray(vx_pieces_right_init);
                    vx_step_left = new VertexArray(vx_pieces_left_init);
                }
                else
                {
                    vx_vl = vx_invis != null ? vx_invis : vx_vis;
                }

                // The end riser block spans from u to u+s_thick past the back edge; a side whose
                // points are not both on the string is closed with a straight segment instead.
                if (is_riser_end && s_thick != 0)
                {
                    vx_l1 = new Vertex(vx2).offset(u);
                    vx_l2 = new Vertex(vx_l1).offset(s_thick);
                    Point3d pl1 = cpl.g_vx_int_vl_near(vx_l1, vl_left, p_left2);
                    Point3d pr1 = cpl.g_vx_int_vl_near(vx_l1, vl_right, p_right2);
                    Point3d pr2 = cpl.g_vx_int_vl_near(vx_l2, vl_right, p_right2);
                    Point3d pl2 = cpl.g_vx_int_vl_near(vx_l2, vl_left, p_left2);
                    if (pl1 == null || pr1 == null || pr2 == null || pl2 == null) return null;
                    vx_l1 = new Vertex(pl1, pr1);
                    vx_l2 = new Vertex(pr2, pl2);
                    if (vl_right.isPoint(pr1) && vl_right.isPoint(pr2))
                        vx_pieces_right_init = Main.gVlCut(vl_right, pr1, pr2);
                    else
                        vx_pieces_right_init = new VertexArray(new Vertex(pr1, pr2));
                    if (vl_left.isPoint(pl1) && vl_left.isPoint(pl2))
                        vx_pieces_left_init = Main.gVlCut(vl_left, pl1, pl2);
                    else
                        vx_pieces_left_init = new VertexArray(new Vertex(pl1, pl2));

                    vx_riser = new VertexArray(vx_l1);
                    vx_riser.append(vx_pieces_right_init);
                    vx_riser.append(vx_l2);
                    vx_riser.append(vx_pieces_left_init.revert());
                }

                // The bottom strings reach past both edges by u+s_thick, so the string under the
                // tread also covers the risers.
                if (u != 0 || s_thick != 0)
                {
                    vx_l1 = new Vertex(vx1).offset(-(u + s_thick));
                    vx_l2 = new Vertex(vx2).offset(u + s_thick);
                    Point3d pl1 = cpl.g_vx_int_vl_near(vx_l1, vl_left, p_left1);
                    Point3d pr1 = cpl.g_vx_int_vl_near(vx_l1, vl_right, p_right1);
                    Point3d pr2 = cpl.g_vx_int_vl_near(vx_l2, vl_right, p_right2);
                    Point3d pl2 = cpl.g_vx_int_vl_near(vx_l2, vl_left, p_left2);
                    if (pl1 == null || pr1 == null || pr2 == null || pl2 == null) return null;
                    // pr1 off the string means the string must be lengthened at its start: leading
                    // vertices before the one containing p_right1 are removed, the cut starts at
                    // that vertex's start when p_right1 is its end, and the start is then moved to
                    // pr1.
                    if (!vl_right.isPoint(pr1))
                    {
                        VertexArray tmp = new VertexArray(vl_right);
                        while (tmp.len() > 0 && !tmp.getVertex(0).isPoint(p_right1)) tmp.remove(0);
                        vx_inner_bot_right = Main.gVlCut(tmp, tmp.getVertex(0).p2.Equals(p_right1) ? tmp.getVertex(0).p1 : p_right1, pr2);
                        vx_inner_bot_right.setStartPoint(pr1);
                    }
                    else if (!vl_right.isPoint(pr2))
                    {
                        vx_inner_bot_right = Main.gVlCut(vl_right, pr1, p_right2);
                        vx_inner_bot_right.setEndPoint(pr2);
                    }
                    else
                        vx_inner_bot_right = Main.gVlCut(vl_right, pr1, pr2);

                    if (!vl_left.isPoint(pl1))
                    {
                        VertexArray tmp = new VertexArray(vl_left);
                        while (tmp.len() > 0 && !tmp.getVertex(0).isPoint(p_left1)) tmp.remove(0);
                        vx_inner_bot_left = Main.gVlCut(tmp, tmp.getVertex(0).p2.Equals(p_left1) ? tmp.getVertex(0).p1 : p_left1, pl2);
                        vx_inner_bot_left.setStartPoint(pl1);
                    }
                    else if (!vl_left.isPoint(pl2))
                    {
                        vx_inner_bot_left = Main.gVlCut(vl_left, pl1, p_left2);
                        vx_inner_bot_left.setEndPoint(pl2);
                    }
                    else
                        vx_inner_bot_left = Main.gVlCut(vl_left, pl1, pl2);
                }
            }

            // Outlines are passed through norm() before being stored.
            DataItem result = new DataItem();
            if (!risen_start_only)
            {
                result.set("VIS", vx_vis.norm());
                if (vx_invis != null)
                    result.set("INVIS", vx_invis.norm());
                result.set("VL", vx_vl.norm());
            }

            if (vx_riser != null) result.set("RISER", vx_riser.norm());

            if (!risen_start_only)
            {
                result.set(new string[] { "STRING", "TOP", "LEFT" }, vx_inner_top_left.norm());
                result.set(new string[] { "STRING", "TOP", "RIGHT" }, vx_inner_top_right.norm());
                // Missing bottom or step strings fall back to the top strings, which are stored as
                // they are.
                result.set(new string[] { "STRING", "BOT", "LEFT" }, vx_inner_bot_left != null ? vx_inner_bot_left.norm() : vx_inner_top_left);
                result.set(new string[] { "STRING", "BOT", "RIGHT" }, vx_inner_bot_right != null ? vx_inner_bot_right.norm() : vx_inner_top_right);
                result.set(new string[] { "STRING", "STEP", "LEFT" }, vx_step_left != null ? vx_step_left.norm() : vx_inner_top_left);
                result.set(new string[] { "STRING", "STEP", "RIGHT" }, vx_step_right != null ? vx_step_right.norm() : vx_inner_top_right);

                // A1 and A2 are straight distances between the edge points on each string, set
                // only when they differ from A by more than rndl.
                if (Math.Abs(a - p_right1.distanceTo(p_right2)) > rndl)
                    result.set("A1", p_right1.distanceTo(p_right2));
                if (Math.Abs(a - p_left1.distanceTo(p_left2)) > rndl)
                    result.set("A2", p_left1.distanceTo(p_left2));
            }

            return result;
        }
    }
}
