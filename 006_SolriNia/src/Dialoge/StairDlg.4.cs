/*
 * Builds the per-step geometry of one stair course whose tread edges are distorted (shifted)
 * toward the inner side line, writing the results into the course result item erg. The main method
 * reads the course type and default settings. It either delegates to the evolute method or cuts
 * the walk line into equal pieces and picks two side points MP1/MP2 for each piece: by
 * perpendicular projection, along incision zones at the start and end, or at fillet arc centres
 * around turns. Each piece goes through cpl_stair_calc_step_data, whose result is stored under
 * STEP. The private incision helper works out how many steps at each end are spread along a side
 * line, and by how much.
 */
using System;
using SolriNia.Basics;
using Cpl_Net;
namespace SolriNia.Dialoge {
	public partial class StairDlg : CplForm
	{
        /// <summary>
        /// Returns false only when obj or erg is null or course c has no directory node. Otherwise
        /// it returns true, whether or not any steps were written. For methods other than EVOLUTE,
        /// it reads LEFT/VL, RIGHT/VL, WALK and INCISION from erg and writes PROP and STEP entries
        /// back into it. Index 0 of STEP is used only for the extra start riser.
        /// </summary>
        public static bool cpl_stair_calc_course_distort(DtaFilePointer obj, ref DataItem erg, int c)
        {

            if (obj == null) return false;
            if (erg == null) return false;

            string ctype = cpl_stair_segment_ctype(obj, c);

            string m = "";
            obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "METHOD" }, ref m);

            // Only the P4 and P2 course types are handed to the evolute method. A LIN course, or
            // any other method name, continues with the distortion code below.
            if (m == "EVOLUTE")
            {
                if (ctype == "P4" || ctype == "P2")
                {
                    return cpl_stair_calc_course_evolute(obj, ref erg, c);
                }
            }

            DataItem cans = obj.get(new object[] { "C", c });
            if (cans == null || !cans.isDir()) return false;

            double h = 0;
            bool is_a_start = false;
            bool is_a_end = false;

            cans.get("HEIGHT", ref h);
            {
                string s_start = "";
                // A start or end counts as an A step only when its STEP value is present and
                // equals "A". These flags decide the first step height, whether STEP 0 is created,
                // and whether the last step gets IS_RISER_END false.
                is_a_start = cans.get(new string[] { "START", "STEP" }, ref s_start) && s_start == "A";
            }
            {
                string s_end = "";
                is_a_end = cans.get(new string[] { "END", "STEP" }, ref s_end) && s_end == "A";
            }

            double a_min = 0;
            double a_max = 0;
            double s_min = 0;
            double s_max = 0;
            double radial = 0;
            double u = 0;
            bool s_inter = false;
            double s_thick = 0;

            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max);

            // A course-level DISTORT/RADIAL value wins over the default. The default is read only
            // when the course has none.
            if (!cans.get(new string[] { "DISTORT", "RADIAL" }, ref radial))
            {
                obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "RADIAL" }, ref radial);
            }

            obj.lobjGet(new string[] { "DEFAULT", "STEP", "U" }, ref u);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref s_inter);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_THICK" }, ref s_thick);

            // With S_INTER set, the offset also includes the thickness. For example, u = 30 and
            // s_thick = 40 give 70; without S_INTER it is 30.
            double offset = s_inter ? u + s_thick : u;

            VertexArray vl_left = new VertexArray(), vl_right = new VertexArray(), vl_way = new VertexArray();
            Vertex vx_incision_start = new Vertex(), vx_incision_end = new Vertex();

            erg.get(new string[] { "LEFT", "VL" }, ref vl_left);
            erg.get(new string[] { "RIGHT", "VL" }, ref vl_right);

            {
                Vertex2Array list = new Vertex2Array();
                // Only the first vertex array of WALK is used as the walk line. If WALK is missing
                // or empty, vl_way stays an empty array.
                if (erg.get("WALK", ref list) && list.len() > 0)
                {
                    vl_way = list.getVertexArray(0);
                }
            }

            // A null incision vertex later tells cpl_stair_calc_course_incision to leave that
            // end's counts at 0.
            if (!erg.get(new string[] { "INCISION", "START", "VX" }, ref vx_incision_start)) vx_incision_start = null;
            if (!erg.get(new string[] { "INCISION", "END", "VX" }, ref vx_incision_end)) vx_incision_end = null;

            // im_step_data is one shared template. Later code overwrites PX1, PX2, MP1, MP2 and
            // IS_RISER_END on it for each piece before every cpl_stair_calc_step_data call, so any
            // key set on it carries over to later pieces.
            DataItem im_step_data = new DataItem(), prop = null;

            im_step_data.set("LEFT", vl_left);
            im_step_data.set("RIGHT", vl_right);
            im_step_data.set("S_THICK", s_thick);
            im_step_data.set("U", u);
            im_step_data.set("OFFSET", offset);
            im_step_data.set("IS_A_START", is_a_start);
            im_step_data.set("IS_A_END", is_a_end);

            // cpl_stair_calc_s1 derives the step figures from the course height and walk line. The
            // code below uses A as the step depth on the walk line, NA as the number of pieces,
            // and S as the height added per step. N is read but not used here.
            prop = cpl_stair_calc_s1(c, h, vl_way, s_max, s_min, a_max, a_min, is_a_start, is_a_end);

            int n = 0;
            int na = 0;
            double a = 0, s = 0;

            prop.get("N", ref n);
            prop.get("A", ref a);
            prop.get("NA", ref na);
            prop.get("S", ref s);

            erg.set("PROP", prop);

            im_step_data.set("A", a);

            im_step_data.set("IS_RISER_END", true);

            // The walk line is split into na pieces. Each piece's first point and last point
            // become PX1 and PX2 of one step.
            Vertex2Array vl_cut_array = cpl.g_vl_divide1(new VertexArray(vl_way), na);

            int ia1 = 0, ia2 = 0;
            bool b_is_left = false, b_is_right = false;
            double ia_dist_left = 0, ia_dist_right = 0;

            // ia1 and ia2 receive the number of pieces at the start and end that are placed along
            // a side line, and ia_dist_left and ia_dist_right receive the side-line spacing for
            // those pieces. The two flags pick which side line each end uses. Everything stays 0
            // or false when there is no incision vertex.
            cpl_stair_calc_course_incision(obj, vl_way, vx_incision_start, vx_incision_end, a, ref ia1, ref ia2, ref b_is_left, ref b_is_right, ref ia_dist_left, ref ia_dist_right);

            if (ctype == "LIN")
            {
                // Heights rise by s per step. With s = 180 and no A start, STEP 1 gets 180 and
                // STEP 2 gets 360, while STEP 0 gets 0. With an A start, STEP 1 gets 0 and STEP 2
                // gets 180.
                double h1 = is_a_start ? 0 : s;
                Cpl_Net.DataItem erg_step_data = null;
                for (int i = 0; i < vl_cut_array.len(); i++)
                {
                    VertexArray vl_cut = vl_cut_array.getVertexArray(i);
                    // By default both side points are perpendicular feet on the first segment of
                    // the left line, so straight courses keep treads square to that line.
                    Point3d pl_start = vl_cut.getVertex(0).p1, pl_start_m = vl_left.getVertex(0).lotp(pl_start);
                    Point3d pl_end = vl_cut.getVertex(-1).p2, pl_end_m = vl_left.getVertex(0).lotp(pl_end);

                    im_step_data.set("PX1", pl_start);
                    im_step_data.set("PX2", pl_end);

                    // Start zone example: with ia1 = 3 and spacing d, piece 0 runs from 0 to d
                    // along the side line, and piece 1 runs from d to 2d. Piece 2 moves only its
                    // start, to 2d, and keeps its projected end. If pointAtDist fails, the side
                    // line's end point is used instead.
                    if (i < ia1)
                    {
                        if (!(b_is_left ? vl_left : vl_right).pointAtDist(ref pl_start_m, ia_dist_left * i)) pl_start_m = (b_is_left ? vl_left : vl_right).getVertex(-1).p2;
                        if (i + 1 < ia1) if (!(b_is_left ? vl_left : vl_right).pointAtDist(ref pl_end_m, ia_dist_left * (i + 1))) pl_end_m = (b_is_left ? vl_left : vl_right).getVertex(-1).p2;
                    }
                    else if ((na - 1) - (i + 1) < ia2 && ia2 > 0)
                    {
                        // End zone, counted back from the end of the reversed side line. With na =
                        // 10 and ia2 = 3, pieces 6 to 9 qualify. Piece 6 moves only its end, to
                        // 3d. Piece 7 runs from 3d to 2d, and piece 9 runs from d to 0. If the
                        // lookup fails, the other end of the side line is used.
                        if ((na - 1) - i < ia2) if (!(b_is_right ? vl_left : vl_right).reverse().pointAtDist(ref pl_start_m, ia_dist_right * (na - i))) pl_start_m = (b_is_right ? vl_left : vl_right).getVertex(0).p1;
                        if (!(b_is_right ? vl_left : vl_right).reverse().pointAtDist(ref pl_end_m, ia_dist_right * ((na - 1) - i))) pl_end_m = (b_is_right ? vl_left : vl_right).getVertex(0).p1;
                    }

                    im_step_data.set("MP1", pl_start_m);
                    im_step_data.set("MP2", pl_end_m);
                    // Only the last piece of a course that ends in an A step is built without the
                    // end riser.
                    if (i == (na - 1) && is_a_end)
                    {
                        im_step_data.set("IS_RISER_END", false);
                    }
                    if (i == 0 && !is_a_start)
                    {
                        // The extra start riser is built from a copy so that IS_RISER_START_ONLY
                        // never reaches the shared template or the regular steps. It is stored as
                        // STEP 0 at height 0.
                        DataItem im_step_data_2 = new DataItem(im_step_data); im_step_data_2.set("IS_RISER_START_ONLY", true);
                        DataItem import = cpl_stair_calc_step_data(im_step_data_2);
                        if (import != null)
                        {
                            erg.set(new object[] { "STEP", 0 }, import);
                            erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                        }
                    }

                    {
                        // Each regular piece is stored at STEP i + 1. When
                        // cpl_stair_calc_step_data returns null, nothing is stored for that piece
                        // and no IS_DISTORT check is made.
                        DataItem import = cpl_stair_calc_step_data(im_step_data);
                        if (import != null)
                        {
                            erg.set(new object[] { "STEP", i + 1 }, import);
                            erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, h1);
                        }
                        erg_step_data = import;
                    }
                    h1 += s;

                    double t = 0.0;
                    // A step is marked distorted when its computed data holds an A1 or an A2
                    // value.
                    if (erg_step_data != null && (erg_step_data.get("A1", ref t) || erg_step_data.get("A2", ref t)))
                    {
                        erg.set(new object[] { "STEP", i + 1, "IS_DISTORT" }, true);
                    }
                }
            }
            else if (ctype == "P4")
            {
                string side = "";

                object[] n_array = new object[0];
                // The side is taken from the segment whose key sorts first under the course's
                // SEGM. If there are no segments, side stays empty and is treated like a side
                // other than "R".
                if (obj.dir(new object[] { "C", c, "SEGM" }, ref n_array) && n_array.Length > 0)
                {
                    System.Array.Sort(n_array);
                    obj.get(new object[] { "C", c, "SEGM", n_array[0], "SIDE" }, ref side);
                }

                // For side "R", vl_turn is the left line and the right line is filleted as the
                // riser line; otherwise the roles swap.
                VertexArray vl_turn = new VertexArray(side == "R" ? vl_left : vl_right);

                Vertex vx_turn_in = null;
                Vertex vx_turn_out = null;

                Point3d p_turn_in_m = null;

                VertexArray vl_riser = new VertexArray(side == "R" ? vl_right : vl_left);

                // The fillet radius may not exceed the bulge length of either of the first two
                // riser vertices. For example, radial 600 with bulge lengths 450 and 900 gives r =
                // 450.
                double r = Math.Min(radial, Math.Min(vl_riser.getVertex(0).bulgLen(), vl_riser.getVertex(1).bulgLen()));

                VertexArray vl_fillet = Main.gVlFillet(vl_riser, r);

                // Vertex 1 of the filleted riser line is the arc. Its centre is the single side
                // point for steps inside the turn.
                p_turn_in_m = vl_fillet.getVertex(1).center();

                // The walk line is split at the fillet's tangent points, projected onto it.
                // vx_turn_in runs from the walk start to the point where the arc begins, and
                // vx_turn_out runs from the point where the arc ends to the walk end. The part in
                // between counts as the turn.
                vx_turn_in = new Vertex(vl_way.getVertex(0).p1, vl_way.getVertex(0).lotp(vl_fillet.getVertex(0).p2));
                vx_turn_out = new Vertex(vl_way.getVertex(-1).lotp(vl_fillet.getVertex(-1).p1), vl_way.getVertex(-1).p2);

                double h1 = is_a_start ? 0 : s;
                Cpl_Net.DataItem erg_step_data = null;
                for (int i = 0; i < vl_cut_array.len(); i++)
                {
                    VertexArray vl_cut = vl_cut_array.getVertexArray(i);
                    Point3d pl_start = vl_cut.getVertex(0).p1, pl_start_m = vl_turn.getVertex(0).lotp(pl_start);
                    Point3d pl_end = vl_cut.getVertex(-1).p2, pl_end_m = vl_turn.getVertex(0).lotp(pl_end);

                    im_step_data.set("PX1", pl_start);
                    im_step_data.set("PX2", pl_end);

                    if (i < ia1)
                    {
                        if (!(b_is_left ? vl_left : vl_right).pointAtDist(ref pl_start_m, ia_dist_left * i)) pl_start_m = (b_is_left ? vl_left : vl_right).getVertex(-1).p2;
                        if (i + 1 < ia1) if (!(b_is_left ? vl_left : vl_right).pointAtDist(ref pl_end_m, ia_dist_left * (i + 1))) pl_end_m = (b_is_left ? vl_left : vl_right).getVertex(-1).p2;
                    }
                    else if ((na - 1) - (i + 1) < ia2 && ia2 > 0)
                    {
                        if ((na - 1) - i < ia2)
                        {
                            if (!(b_is_right ? vl_left : vl_right).reverse().pointAtDist(ref pl_start_m, ia_dist_right * (na - i))) pl_start_m = (b_is_right ? vl_left : vl_right).getVertex(0).p1;
                        }
                        else pl_start_m = vl_turn.getVertex(-1).lotp(pl_start);
                        if (!(b_is_right ? vl_left : vl_right).reverse().pointAtDist(ref pl_end_m, ia_dist_right * ((na - 1) - i))) pl_end_m = (b_is_right ? vl_left : vl_right).getVertex(0).p1;
                    }
                    else if (!vx_turn_in.isPoint(pl_start) || !vx_turn_in.isPoint(pl_end))
                    {
                        // Pieces lying wholly in vx_turn_in keep the default projection onto the
                        // first vl_turn segment. Pieces lying wholly in vx_turn_out are projected
                        // onto its last segment.
                        if (vx_turn_out.isPoint(pl_start) && vx_turn_out.isPoint(pl_end))
                        {
                            pl_start_m = vl_turn.getVertex(-1).lotp(pl_start);
                            pl_end_m = vl_turn.getVertex(-1).lotp(pl_end);
                        }
                        else if (vx_turn_in.isPoint(pl_start))
                        {
                            // A piece that leaves the straight start part keeps its projected
                            // start, but its end point is pulled to the arc centre.
                            pl_end_m = p_turn_in_m;
                        }
                        else if (vx_turn_out.isPoint(pl_end))
                        {
                            // A piece entering the straight end part starts at the arc centre and
                            // ends projected onto the last vl_turn segment.
                            pl_start_m = p_turn_in_m;
                            pl_end_m = vl_turn.getVertex(-1).lotp(pl_end);
                        }
                        else
                        {
                            // A piece lying wholly inside the turn has both side points on the arc
                            // centre, so its side edge shrinks to a single point.
                            pl_start_m = pl_end_m = p_turn_in_m;
                        }
                    }

                    im_step_data.set("MP1", pl_start_m);
                    im_step_data.set("MP2", pl_end_m);
                    if (i == (na - 1) && is_a_end)
                    {
                        im_step_data.set("IS_RISER_END", false);
                    }
                    if (i == 0 && !is_a_start)
                    {
                        DataItem im_step_data_2 = new DataItem(im_step_data); im_step_data_2.set("IS_RISER_START_ONLY", true);
                        DataItem import = cpl_stair_calc_step_data(im_step_data_2);
                        if (import != null)
                        {
                            erg.set(new object[] { "STEP", 0 }, import);
                            erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                        }
                    }

                    {
                        DataItem import = cpl_stair_calc_step_data(im_step_data);
                        if (import != null)
                        {
                            erg.set(new object[] { "STEP", i + 1 }, import);
                            erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, h1);
                        }
                        erg_step_data = import;
                    }
                    h1 += s;

                    double t = 0.0;
                    if (erg_step_data != null)
                        if (erg_step_data.get("A1", ref t) || erg_step_data.get("A2", ref t))
                        {
                            erg.set(new object[] { "STEP", i + 1, "IS_DISTORT" }, true);
                        }
                }
            }
            else if (ctype == "P2")
            {
                string side = "";
               
                object[] n_array = new object[0];
                if (obj.dir(new object[] { "C", c, "SEGM" }, ref n_array) && n_array.Length > 0)
                {
                    Array.Sort(n_array);
                    obj.get(new object[] { "C", c, "SEGM", n_array[0], "SIDE" }, ref side);
                }
                VertexArray vl_turn = new VertexArray(side == "R" ? vl_left : vl_right);

                Vertex vx_turn_in = null, vx_inter = null, vx_turn_out = null;
                VertexArray vl_inter_in = null, vl_inter_out = null;
                Point3d p_turn_in_m = null, p_turn_out_m = null;

                VertexArray vl_riser = new VertexArray(side == "R" ? vl_right : vl_left);

                double r = radial, r1 = r;
                if (cans.get(new object[] { "SEGM", 0, "LEN", "I" }, ref r1) && r1 < r) r = r1;
                // The middle segment's length is halved because both fillets take from it. For
                // example, radial 500 with lengths 800, 600 and 400 gives r = 300.
                if (cans.get(new object[] { "SEGM", 1, "LEN", "I" }, ref r1) && 0.5 * r1 < r) r = 0.5 * r1;
                if (cans.get(new object[] { "SEGM", 2, "LEN", "I" }, ref r1) && r1 < r) r = r1;

                VertexArray vl_fillet = Main.gVlFillet(vl_riser, r);

                p_turn_in_m = vl_fillet.getVertex(1).center();
                // Fillet vertices 1 and 3 are the two arcs, so the course has two pivot centres,
                // one for each turn.
                p_turn_out_m = vl_fillet.getVertex(3).center();

                vx_turn_in = new Vertex(vl_way.getVertex(0).p1, vl_way.getVertex(0).lotp(vl_fillet.getVertex(0).p2));
                // vx_inter is the straight middle run of the fillet, projected onto walk vertex 2.
                // The walk line is therefore expected to have at least three vertices.
                vx_inter = new Vertex(vl_way.getVertex(2).lotp(vl_fillet.getVertex(2).p1), vl_way.getVertex(2).lotp(vl_fillet.getVertex(2).p2));
                vx_turn_out = new Vertex(vl_way.getVertex(-1).lotp(vl_fillet.getVertex(-1).p1), vl_way.getVertex(-1).p2);

                // vl_inter_in and vl_inter_out are the walk parts inside the first and the second
                // turn.
                vl_inter_in = Main.gVlCut(vl_way, vx_turn_in.p2, vx_inter.p1);
                vl_inter_out = Main.gVlCut(vl_way, vx_inter.p2, vx_turn_out.p1);

                double h1 = is_a_start ? 0 : s;
                Cpl_Net.DataItem erg_step_data = null;
                for (int i = 0; i < vl_cut_array.len(); i++)
                {
                    VertexArray vl_cut = vl_cut_array.getVertexArray(i);
                    Point3d pl_start = vl_cut.getVertex(0).p1, pl_start_m = vl_turn.getVertex(0).lotp(pl_start);
                    Point3d pl_end = vl_cut.getVertex(-1).p2, pl_end_m = vl_turn.getVertex(0).lotp(pl_end);

                    im_step_data.set("PX1", pl_start);
                    im_step_data.set("PX2", pl_end);

                    if (i < ia1)
                    {
                        if (!(b_is_left ? vl_left : vl_right).pointAtDist(ref pl_start_m, ia_dist_left * i)) pl_start_m = (b_is_left ? vl_left : vl_right).getVertex(-1).p2;
                        if (i + 1 < ia1) if (!(b_is_left ? vl_left : vl_right).pointAtDist(ref pl_end_m, ia_dist_left * (i + 1))) pl_end_m = (b_is_left ? vl_left : vl_right).getVertex(-1).p2;
                    }
                    else if ((na - 1) - (i + 1) < ia2 && ia2 > 0)
                    {
                        if ((na - 1) - i < ia2)
                        {
                            if (!(b_is_right ? vl_left : vl_right).reverse().pointAtDist(ref pl_start_m, ia_dist_right * (na - i))) pl_start_m = (b_is_right ? vl_left : vl_right).getVertex(0).p1;
                        }
                        else pl_start_m = vl_turn.getVertex(-1).lotp(pl_start);
                        if (!(b_is_right ? vl_left : vl_right).reverse().pointAtDist(ref pl_end_m, ia_dist_right * ((na - 1) - i))) pl_end_m = (b_is_right ? vl_left : vl_right).getVertex(0).p1;
                    }
                    else if (!vx_turn_in.isPoint(pl_start) || !vx_turn_in.isPoint(pl_end))
                    {
                        // Pieces are tested in a fixed order: wholly in the middle run, then
                        // wholly in the last run, then leaving the first run. If no branch
                        // matches, the piece keeps the default projection onto the first vl_turn
                        // segment.
                        if (vx_inter.isPoint(pl_start) && vx_inter.isPoint(pl_end))
                        {
                            pl_start_m = vl_turn.getVertex(1).lotp(pl_start);
                            pl_end_m = vl_turn.getVertex(1).lotp(pl_end);
                        }
                        else if (vx_turn_out.isPoint(pl_start) && vx_turn_out.isPoint(pl_end))
                        {
                            pl_start_m = vl_turn.getVertex(-1).lotp(pl_start);
                            pl_end_m = vl_turn.getVertex(-1).lotp(pl_end);
                        }
                        else if (vx_turn_in.isPoint(pl_start))
                        {
                            pl_end_m = p_turn_in_m;
                        }
                        else if (vl_inter_in.isPoint(pl_start) && vl_inter_in.isPoint(pl_end))
                        {
                            // A piece wholly inside the first turn has both side points on the
                            // first arc centre.
                            pl_start_m = pl_end_m = p_turn_in_m;
                        }
                        else if (vl_inter_in.isPoint(pl_start) && vx_inter.isPoint(pl_end))
                        {
                            pl_start_m = p_turn_in_m;
                            // A piece leaving the first turn into the middle run starts at the
                            // first centre and ends projected onto vl_turn segment 1.
                            pl_end_m = vl_turn.getVertex(1).lotp(pl_end);
                        }
                        else if (vx_inter.isPoint(pl_start) && vl_inter_out.isPoint(pl_end))
                        {
                            pl_start_m = vl_turn.getVertex(1).lotp(pl_start);
                            // A piece leaving the middle run into the second turn starts projected
                            // onto segment 1 and ends at the second centre.
                            pl_end_m = p_turn_out_m;
                        }
                        else if (vl_inter_out.isPoint(pl_start) && vl_inter_out.isPoint(pl_end))
                        {
                            // A piece wholly inside the second turn has both side points on the
                            // second arc centre.
                            pl_start_m = pl_end_m = p_turn_out_m;
                        }
                        else if (vx_turn_out.isPoint(pl_end))
                        {
                            pl_start_m = p_turn_out_m;
                            // A piece entering the last straight run starts at the second centre
                            // and ends projected onto the last vl_turn segment.
                            pl_end_m = vl_turn.getVertex(-1).lotp(pl_end);
                        }
                    }

                    im_step_data.set("MP1", pl_start_m);
                    im_step_data.set("MP2", pl_end_m);
                    // Step storing, heights and the IS_DISTORT marking match the other two course
                    // types.
                    if (i == (na - 1) && is_a_end)
                    {
                        im_step_data.set("IS_RISER_END", false);
                    }
                    if (i == 0 && !is_a_start)
                    {
                        DataItem im_step_data_2 = new DataItem(im_step_data); im_step_data_2.set("IS_RISER_START_ONLY", true);
                        DataItem import = cpl_stair_calc_step_data(im_step_data_2);
                        if (import != null)
                        {
                            erg.set(new object[] { "STEP", 0 }, import);
                            erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                        }
                    }

                    {
                        DataItem import = cpl_stair_calc_step_data(im_step_data);
                        if (import != null)
                        {
                            erg.set(new object[] { "STEP", i + 1 }, import);
                            erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, h1);
                        }
                        erg_step_data = import;
                    }
                    h1 += s;

                    double t = 0.0;
                    if (erg_step_data != null)
                        if (erg_step_data.get("A1", ref t) || erg_step_data.get("A2", ref t))
                        {
                            erg.set(new object[] { "STEP", i + 1, "IS_DISTORT" }, true);
                        }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes results only through its ref arguments, and only for the ends that have an
        /// incision vertex. Otherwise the caller's zero values stay as they are. The count n comes
        /// from Ceiling(dist / (a - a_min)), so dist / n never exceeds a - a_min. The spacing d = a
        /// - dist / n therefore never drops below a_min.
        /// </summary>
        private static void cpl_stair_calc_course_incision(DtaFilePointer obj, VertexArray way, Vertex vx_incision_start, Vertex vx_incision_end, double a, ref int incision_start_n, ref int incision_end_n, ref bool incision_start_s, ref bool incision_end_s, ref double incision_start_d, ref double incision_end_d)
        {
            if (obj == null)
                return;

            if (vx_incision_start != null || vx_incision_end != null)
            {
                // The minimum side-line spacing defaults to 100.0 when DEFAULT/DISTORT/A_MIN is
                // not set.
                double a_min = 100.0;

                obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "A_MIN" }, ref a_min);

                if (vx_incision_start != null)
                {
                    double dist = vx_incision_start.p2.y - way.getVertex(0).p1.y;
                    // The start gap is measured in y from the walk start. A negative gap sets the
                    // side flag and is measured again from the incision's p1 instead of its p2.
                    if ((incision_start_s = dist < 0)) dist = vx_incision_start.p1.y - way.getVertex(0).p1.y;

                    // Example: a = 280, a_min = 100 and dist = 500 give n = Ceiling(2.78) = 3 and
                    // d = (840 − 500) / 3 ≈ 113.3, which is at least a_min.
                    incision_start_n = (int)Math.Ceiling(dist / (a - a_min));
                    incision_start_d = ((incision_start_n) * a - dist) / incision_start_n;
                }

                if (vx_incision_end != null)
                {
                    Point3d pl_end_in_way = way.getVertex(-1).lotp(vx_incision_end.p1);
                    // The incision's p1 is projected onto the last walk segment. If the foot falls
                    // off that segment, the side flag is set and p2 is used instead.
                    if (incision_end_s = !way.getVertex(-1).isPoint(pl_end_in_way)) pl_end_in_way = way.getVertex(-1).lotp(vx_incision_end.p2);

                    // The end gap is the straight distance from the walk end to that foot. It is
                    // split with the same formula as the start.
                    double dist = way.getVertex(-1).p2.distanceTo(pl_end_in_way);

                    incision_end_n = (int)Math.Ceiling(dist / (a - a_min));
                    incision_end_d = ((incision_end_n) * a - dist) / incision_end_n;
                }
            }
        }
	}
}
