/*
 * Computes mullion and transom grid geometry and writes it into the DataItem tree erg under keyed
 * paths. cpl_front_calc_field reads axes and widths that erg must already hold under MULLION,
 * TRANSOM, HEAD, SILL and FRAME. It also reads gap, inset and style settings from obj. From these
 * it derives, for every column and row, a field outline, an inner panel with its centroid, a
 * half-width offset outline and the names of the four bounding members. cpl_front_calc_transom
 * turns a member's axis segments into banded outlines, trimmed at slices, splice joints and the
 * frame. calc_sect_vert_transom places a rectangular section on a projection vertex, and
 * cpl_front_calc_transom_pl sorts points to either side of an axis.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// Builds a depth-by-width rectangle for one transom and stores it, with a short axis,
        /// under SECT_VERT/type/nr. erg_t_i must hold the transom's AXIS0, WIDTH and DEPTH. Nothing
        /// is written when either DataItem is null.
        /// </summary>
        static void calc_sect_vert_transom(ref DataItem erg, Vertex vx_project, DataItem erg_t_i, String type, int nr)
        {
            if (erg_t_i == null || erg == null) return;
            Vertex ax = new Vertex();
            double w = 0.0, d = 0.0;

            erg_t_i.get("AXIS0", ref ax);
            erg_t_i.get("WIDTH", ref w);
            erg_t_i.get("DEPTH", ref d);

            // The rectangle starts at (-d, -w/2) and has extents d by w. For example, d=80 and
            // w=50 span x from -80 to 0 and y from -25 to 25, so the section lies behind the
            // origin and is centred on it across the width.
            VertexArray vl = Cpl_Net.Main.gOutline(1, new Vector3d(-d, -0.5 * w), new double[2] { d, w });
            // The placement point is what vx_project.lotp returns for the transom axis start
            // point. Both the outline and the axis are anchored there.
            Point3d pt = vx_project.lotp(ax.p1);

            vl.move(pt.asVector());
            // The axis runs from the placement point a distance d in the negative x direction,
            // matching the rectangle's depth.
            Vertex axis = new Vertex(pt, pt.move(new Vector3d(-d, 0.0)));

            erg.set(new object[] { "SECT_VERT", type, nr, "VL" }, vl);
            erg.set(new object[] { "SECT_VERT", type, nr, "AXIS" }, axis);
        }

        /// <summary>
        /// Needs the mullion, transom, head and sill data already stored in erg. Only MULLION keys
        /// that are ints count as mullion indices. Fields lie between mullion i and i+1 and between
        /// consecutive transom rows. Row 0 is bounded by the sill and row j by the head.
        /// </summary>
        public static new void cpl_front_calc_field(DtaFilePointer obj, ref DataItem erg)
        {
            if (obj == null || erg == null) return;

            int x;

            // Number mullions
            x = 0;

            DataKey b = new DataKey();
            b.set("MULLION"); 
            DataItem t = erg.get(b);

            object[] mk = new object[0];
            if (t != null && t.isDir()) t.getKeyList(ref mk);
            foreach(var e in mk)
                if (e.GetType() == typeof(int) && x < (int) e) x = (int) e;

            int j = 0;
            bool isHead, isSill, hInset, sInset;
            double hw = 0.0, sw = 0.0;
            string s;

            // j is the intermediate transom count, and it is used as the index of the top row,
            // whose upper bound is the head.
            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref j);

            isHead = false;
            isSill = false;
            hInset = false;
            sInset = false;

            hw = 0.0; sw = 0.0;

            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref isHead);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref isSill);
            // A STORE style marks the head as inset and skips reading an inset distance. Otherwise
            // hw is read and pushes the frame outline further in below. The sill line does the
            // same with sw.
            if (isHead) { s = ""; obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref s); if ((hInset = s == "STORE") == false) obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref hw); }
            if (isSill) { s = ""; obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref s); if ((sInset = s == "STORE") == false) obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref sw); }
 
            Vertex head = new Vertex(), sill = new Vertex();
            erg.get(new object[] { "SILL", 0, "AXIS0" }, ref sill);
            erg.get(new object[] { "HEAD", 0, "AXIS0" }, ref head);

            double hwd = 0.0, swd = 0.0, hox = 0.0;
            if (isHead)
            {
                erg.get(new object[] { "HEAD", 0, "WIDTH" }, ref hwd);

                double gap = 0.0;
                b.set(new object[] { "TRANSOM", "DIFFER", j + 1 });
                // A DIFFER entry for transom j+1 overrides the common head gap. hox is half the
                // head width minus that gap, e.g. width 60 and gap 5 give 25.
                if (obj.get(b) != null) obj.lobjGet(new object[] { "TRANSOM", "DIFFER", j + 1, "GAP" }, ref gap);
                else obj.lobjGet(new object[] { "TRANSOM", "HEAD", "GAP" }, ref gap);
                hox = 0.5 * hwd - gap;
            }
            if (isSill) erg.get(new object[] { "SILL", 0, "WIDTH" }, ref swd);

            VertexArray vl = new VertexArray(), frame = new VertexArray(); ;

            // Shrinks the frame outline edge by edge, using the order sill, last mullion, head,
            // first mullion. For a non-inset head of width 60 with inset 10, the head edge moves
            // by 0.5*60+10=40. An inset head moves by only 30. Without FRAME/VL, vl stays empty.
            if (erg.get(new object[] { "FRAME", "VL" }, ref frame))
            {
                double owFr = 0.0, unwFr = 0.0;
                erg.get(new object[] { "MULLION", 0, "WIDTH" }, ref owFr);
                erg.get(new object[] { "MULLION", x, "WIDTH" }, ref unwFr);

                double owx = 0.5 * owFr, ownx = 0.5 * unwFr;
                double owox = isHead && hInset ? 0.5 * hwd : isHead ? 0.5 * hwd + hw : 0.0;
                double owux = isSill && sInset ? 0.5 * swd : isSill ? 0.5 * swd + sw : 0.0;

                vl = new VertexArray(frame);
                vl.offset(new double[] { -owux, -ownx, -owox, -owx });
            }

            // Dropping the last mullion makes each remaining index the left side of one column, so
            // i+1 is always its right mullion.
            mk = CplArray.Remove(mk, (object)x);

            foreach(var e1 in mk)
            {
                if (e1.GetType() != typeof(int)) continue;
                int i = (int)e1;

                Vertex al = new Vertex(), ar = new Vertex();
                double owIn = 0, unwIn = 0, owiNx = 0, ownNx = 0;

                erg.get(new object[] { "MULLION", i, "AXIS0" }, ref al);
                erg.get(new object[] { "MULLION", i + 1, "AXIS0" }, ref ar);
                erg.get(new object[] { "MULLION", i, "WIDTH" }, ref owIn);
                erg.get(new object[] { "MULLION", i + 1, "WIDTH" }, ref unwIn);

                double gapol = 0.0, gapor = 0.0;

                // The gap of each side mullion comes from its DIFFER entry if present. Otherwise
                // it is the OUT gap for the outermost mullions (i==0 or i+1==x) and the INT gap
                // for inner ones.
                b.set(new object[] { "MULLION", "DIFFER", i }); if (obj.get(b) != null) obj.lobjGet(new object[] { "MULLION", "DIFFER", i, "GAP" }, ref gapol);
                else obj.lobjGet(new object[] { "MULLION", i == 0 ? "OUT" : "INT", "GAP" }, ref gapol);

                b.set(new object[] { "MULLION", "DIFFER", i + 1 }); if (obj.get(b) != null) obj.lobjGet(new object[] { "MULLION", "DIFFER", i + 1, "GAP" }, ref gapor);
                else obj.lobjGet(new object[] { "MULLION", i + 1 == x ? "OUT" : "INT", "GAP" }, ref gapor);

                // Half the mullion width less its gap. Width 50 with gap 5 gives 20, used later as
                // that side's panel offset.
                owiNx = 0.5 * owIn - gapol;
                ownNx = 0.5 * unwIn - gapor;

                // Record which member bounds each side of the field; stored under LIM at the end
                // of the row loop.
                String limL = "MULLION " + i.ToString(), limR = "MULLION " + (i + 1).ToString();

                b.set(new object[] { "TRANSOM", i });
                DataItem t1 = erg.get(b);
                object[] ank = new object[0];
                if (t1 != null && t1.isDir()) t1.getKeyList(ref ank);
                // Existing transom keys of column i give rows 0 to j-1. Appending j adds the top
                // row that reaches the head.
                ank = CplArray.Append(ank, (object)j);

                foreach (var e2 in ank)
                {
                    if (e2.GetType() != typeof(int)) continue;
                    int top = (int)e2;

                    double gunIn = 0.0, gobIn = 0.0;

                    // Gaps below and above the row follow the same DIFFER-first rule. The bottom
                    // row falls back to the SILL gap, the top row to the HEAD gap, and all others
                    // to the INT gap.
                    b.set(new object[] { "TRANSOM", "DIFFER", top });
                    if (obj.get(b) != null) obj.lobjGet(new object[] { "TRANSOM", "DIFFER", top, "GAP" }, ref gunIn);
                    else obj.lobjGet(new object[] { "TRANSOM", top == 0 ? "SILL" : "INT", "GAP" }, ref gunIn);

                    b.set(new object[] { "TRANSOM", "DIFFER", top + 1 });
                    if (obj.get(b) != null) obj.lobjGet(new object[] { "TRANSOM", "DIFFER", top + 1, "GAP" }, ref gobIn);
                    else obj.lobjGet(new object[] { "TRANSOM", top == j ? "HEAD" : "INT", "GAP" }, ref gobIn);

                    Vertex un = new Vertex();
                    double hun = 0.0, unx = 0.0;
                    String limU = "";

                    // The bottom bound is the sill axis for row 0, otherwise the transom below, at
                    // index top-1. Without a sill, hun and unx stay 0 for row 0. An inset sill is
                    // named SILL 0 for every column.
                    if (top == 0)
                    { 
                        un = new Vertex(sill); 

                        if (isSill) { hun = swd; unx = 0.5 * hun - gunIn; } 
 
                        limU = sInset ? "SILL 0" : "SILL " + i.ToString();
                    }
                    else
                    {
                        erg.get(new object[] { "TRANSOM", i, top - 1, "AXIS0" }, ref un);
                        erg.get(new object[] { "TRANSOM", i, top - 1, "WIDTH" }, ref hun);
                        unx = 0.5 * hun - gunIn;

                        limU = "TRANSOM " + i.ToString() + " " + (top - 1).ToString();
                    }

                    Vertex ob = new Vertex();
                    double hob = 0.0, obx = 0.0;
                    String limO = "";

                    // The top bound is the head axis for row j, otherwise transom top. The head's
                    // obx reuses hox, so gobIn does not affect the top row.
                    if (top == j)
                    {
                        ob = new Vertex(head); 

                        if (isHead) { hob = hwd; obx = hox; } 

                        limO = hInset ? "HEAD 0" : "HEAD " + i.ToString();
                    }
                    else
                    {
                        erg.get(new object[] { "TRANSOM", i, top, "AXIS0" }, ref ob);
                        erg.get(new object[] { "TRANSOM", i, top, "WIDTH" }, ref hob);
                        obx = 0.5 * hob - gobIn;

                        limO = "TRANSOM " + i.ToString() + " " + top.ToString();
                    }

                    Point3d ulx = new Point3d();
                    Point3d urx = new Point3d();
                    Point3d olx = new Point3d();
                    Point3d orx = new Point3d();

                    // Intersects the bottom and top axes with the left and right mullion axes. The
                    // corners come out as bottom-left, bottom-right, top-right and top-left, and
                    // form a closed quadrilateral.
                    Cpl_Net.Main.inters(un.p1, un.p2, al.p1, al.p2, false, ref ulx);
                    Cpl_Net.Main.inters(un.p1, un.p2, ar.p1, ar.p2, false, ref urx);
                    Cpl_Net.Main.inters(ob.p1, ob.p2, ar.p1, ar.p2, false, ref orx);
                    Cpl_Net.Main.inters(ob.p1, ob.p2, al.p1, al.p2, false, ref olx);

                    VertexArray frei = new VertexArray();
                    Point3dArray pa = new Point3dArray(); 

                    pa.append(ulx);
                    pa.append(urx);
                    pa.append(orx);
                    pa.append(olx);

                    frei.fromPoints(pa, true);

                    // The unclipped quadrilateral is kept as VL0 before any clipping or edge
                    // shift.
                    VertexArray axis = new VertexArray(frei);

                    // When the frame outline's third edge (the head side) has a positive bulge,
                    // the top row's quadrilateral top edge is offset by 1 before clipping.
                    if (top == j && vl.getVertex(2).bulg > 0.0) frei.offset(new double[] { 0, 0, 1, 0 });

                    Vertex3Array plf = new Vertex3Array();

                    // Clips the field to the shrunk frame outline and keeps only the first contour
                    // of the first resulting region.
                    Cpl_Net.Main.gRegionSect(new Vertex2Array(vl), new Vertex2Array(frei), ref plf);
                    frei = plf.getVertex2Array(0).getVertexArray(0);

                    if (frei.len() > 0) Cpl_Net.Main.gVlOrientSet(ref frei);

                    VertexArray reiFr = new VertexArray();

                    if (frei.len() > 0)
                    {
                        double[] off = new double[frei.len()];

                        // Each edge gets its own offset. Arcs take hox. Octant 0 takes the lower
                        // member's unx, 2 the right mullion's ownNx, 4 the upper member's obx and
                        // 6 the left mullion's owiNx. Any other octant falls back to hox. The
                        // offsets are negated, e.g. unx=20 gives -20.
                        for (int p = 0; p < frei.len(); p++)
                        {
                            Vertex vx = frei.getVertex(p);
                            double w = 0.0;

                            if (Math.Abs(vx.bulg) > 0.001) w = hox;
                            else switch (Cpl_Net.Main.gVxOktant(vx))
                                {
                                    case 0: w = unx; break;
                                    case 2: w = ownNx; break;
                                    case 4: w = obx; break;
                                    case 6: w = owiNx; break;
                                    default: w = hox; break;
                                }
                            off[p] = -w;
                        }
                        reiFr = new VertexArray(frei);
                        reiFr.offset(off);
                    }
                    if (reiFr.len() > 1) Cpl_Net.Main.gVlOrientSet(ref reiFr);
                    
                    Statics stat;
                    Point3d centr = new Point3d();

                    if (reiFr.len() > 0)
                    {
                        stat = new Statics();
                        // The panel is turned into points with tolerance 0.01 for its centroid. If
                        // gPlStatics fails, centr stays at the default point.
                        Point3dArray ppa = reiFr.pts(true, 0.01);
                        if (Cpl_Net.Main.gPlStatics(ppa, ref stat)) centr = new Point3d(stat.ps);
                    }
                    // An empty panel also empties frei, so VL, DLO and CELL are not stored for
                    // that field.
                    if (reiFr.len() == 0) frei = new VertexArray();

                    VertexArray dlo = new VertexArray();

                    // Same edge mapping, but with half the full member widths and no gaps. Arcs
                    // and other octants use half the head width, e.g. a 50-wide transom gives an
                    // offset of -25.
                    if (frei.len() > 0)
                    {
                        double[] off = new double[frei.len()];

                        for (int p = 0; p < frei.len(); p++)
                        {

                            Vertex vx = frei.getVertex(p);
                            double w = 0.0;

                            if (Math.Abs(vx.bulg) > 0.001) w = hwd;
                            else switch (Cpl_Net.Main.gVxOktant(vx))
                                {
                                    case 0: w = hun; break;
                                    case 2: w = unwIn; break;
                                    case 4: w = hob; break;
                                    case 6: w = owIn; break;
                                    default: w = hwd; break;
                                }
                            w *= 0.5;
                            off[p] = -w;
                        }
                        dlo = new VertexArray(frei);
                        dlo.offset(off);
                    }

                    // VL and CELL receive the same clipped outline.
                    if (frei.len() > 0) erg.set(new object[] { "FIELD", i, top, "VL" }, frei);
                    if (dlo.len() > 0) erg.set(new object[] { "FIELD", i, top, "DLO" }, dlo);
                    if (frei.len() > 0) erg.set(new object[] { "FIELD", i, top, "CELL" }, frei);

                    // VL0 and the four LIM names are written for every field, even when the
                    // clipped outline came out empty.
                    erg.set(new object[] { "FIELD", i, top, "VL0" }, axis);

                    if (reiFr.len() > 0)
                    {
                        erg.set(new object[] { "FIELD", i, top, "PANEL" }, reiFr);
                        erg.set(new object[] { "FIELD", i, top, "PX" }, centr);
                    }

                    erg.set(new object[] { "FIELD", i, top, "LIM", "TOP" }, limO);
                    erg.set(new object[] { "FIELD", i, top, "LIM", "BOT" }, limU);
                    erg.set(new object[] { "FIELD", i, top, "LIM", "LEFT" }, limL);
                    erg.set(new object[] { "FIELD", i, top, "LIM", "RIGHT" }, limR);
                }
            }
        }
        /// <summary>
        /// Puts each point of pl into pl_head or pl_sill, depending on its side of the first axis
        /// vertex. It returns false without sorting if the axis is empty or an output array is
        /// null.
        /// </summary>
        public static new bool cpl_front_calc_transom_pl(Point3dArray pl, VertexArray axis, ref Point3dArray pl_head, ref Point3dArray pl_sill)
        {
            if (axis.len() == 0 || pl_head == null || pl_sill == null) return false;

            Vertex vx = axis.getVertex(0);
            Point3d lot = new Point3d();
            double w = 0.0;

            Matrix3d u2ra = new Matrix3d();

            for (int i = 0; i < pl.len(); i++)
            {
                Point3d p = pl.getPt(i);
                lot = vx.lotp(p);
                w = vx.wTan(lot);
                // Builds a unit-scale transform rotated by the tangent angle at the foot point and
                // moved to it, then inverts it. This gives each point in a frame where the axis
                // direction is x.
                u2ra.setToSRM(new Point3d(1.0, 1.0, 1.0), w, lot.asVector());
                u2ra.invert();
                // A local y of 0 or more goes to the head list, so points exactly on the axis
                // count as head.
                if (new Point3d(p).transformBy(u2ra).y >= 0.0) pl_head.append(p); else pl_sill.append(p);
            }
            return true;

        }
        /// <summary>
        /// Builds one banded outline of the given width per axis segment and stores the list under
        /// typ/j/VLL. Nothing happens when obj, erg or the axis is null or the axis is empty.
        /// </summary>
        public static new void cpl_front_calc_transom(DtaFilePointer obj, ref DataItem erg, string typ, int j, 
            VertexArray vl_ax, double width, Vertex slice_left, Vertex slice_right, VertexArray vl_frame)
        {
            if (obj == null || erg == null || vl_ax == null || (int) vl_ax.len() == 0) return;

            double splice = 0.0;
            obj.lobjGet(new object[] { "TRANSOM", typ, "SPLICE" }, ref splice);

            Vertex2Array plwPfo = new Vertex2Array();

            for (int i = 0; i < vl_ax.len(); i++)
            {
                Vertex vx = vl_ax.getVertex(i);
                // For HEAD, the outer ends are lengthened before banding. A straight first or last
                // segment moves 5*width along its tangent. An arc end moves to the centre's x
                // minus or plus the radius.
                if (typ == "HEAD")
                {
                    if (i == 0)
                    {
                        Point3d p = null;
                        if (vx.bulg == 0.0)
                            p = Cpl_Net.Main.polar(vx.p1, vx.wTan(vx.p1), -5.0 * width);
                        else
                        {
                            p = vx.center();
                            double rad = vx.radius();
                            p.x -= rad;
                        }
                        vx.setStartPoint(p);
                    }

                    if (i == vl_ax.len() - 1)
                    {
                        Point3d p = null;
                        if (vx.bulg == 0.0)
                            p = Cpl_Net.Main.polar(vx.p2, vx.wTan(vx.p2), 5.0 * width);
                        else
                        {
                            p = vx.center();
                            double rad = vx.radius();
                            p.x += rad;
                        }
                        vx.setEndPoint(p);
                    }
                }

                // Thickens the single segment into a closed band of the given width and keeps its
                // first contour.
                VertexArray vla = Cpl_Net.Main.gVlThick(new VertexArray(vx), width).getVertexArray(0);

                if (i == 0)
                {
                    // The left slice line is lengthened backwards by width and reversed before
                    // cutting the band. If the segment meets the original slice exactly once, that
                    // point becomes the axis start.
                    if (slice_left != null)
                    {
                        Vertex vxsi = new Vertex(slice_left);
                        vxsi.p1 = Cpl_Net.Main.polar(slice_left.p1, slice_left.wTan(slice_left.p1), -width);
                        vla = Cpl_Net.Main.gRegionSlice(new Vertex2Array(vla), vxsi.reverse()).getVertexArray(0);

                        Point3dArray pl = vx.intersectWith(vxsi, VertexIntFlag.OnBothOperands);
                        if (pl.len() == 1) vl_ax.setStartPoint(pl.getPt(0));
                    }
                }
                else if (splice != 0.0)
                {
                    // Without a left slice, each inner joint is cut by a line of length 2*width
                    // across the segment at p1, shifted by half the splice. The same cut at the
                    // neighbour's p2 gives each joint one half-splice cut from each side, e.g.
                    // splice 6 gives two cuts of 3.
                    Point3d p = new Point3d(vx.p1);

                    Vertex sp = new Vertex(
                        Cpl_Net.Main.polar(p, Cpl_Net.Main.gVxWrad(vx, p), -width),
                        Cpl_Net.Main.polar(p, Cpl_Net.Main.gVxWrad(vx, p), width));

                    sp.offset(0.5 * splice);

                    vla = Cpl_Net.Main.gRegionSlice(new Vertex2Array(vla), sp).getVertexArray(0);
                }

 

                // The right end mirrors the left: the slice is lengthened past p2, and a single
                // intersection moves the axis end point.
                if (i == vl_ax.len() - 1)
                {
                    if (slice_right != null)
                    {
                        Vertex vxsi = new Vertex(slice_right);
                        vxsi.p2 = Cpl_Net.Main.polar(slice_right.p2, slice_right.wTan(slice_right.p2), width);
                        vla = Cpl_Net.Main.gRegionSlice(new Vertex2Array(vla), vxsi.reverse()).getVertexArray(0);

                        Point3dArray pl = vx.intersectWith(vxsi, VertexIntFlag.OnBothOperands);
                        if (pl.len() == 1) vl_ax.setEndPoint(pl.getPt(0));
                    }
                }
                else if (splice != 0.0)
                {
                    Point3d p = new Point3d(vx.p2);

                    Vertex sp = new Vertex(
                        Cpl_Net.Main.polar(p, Cpl_Net.Main.gVxWrad(vx, p), width),
                        Cpl_Net.Main.polar(p, Cpl_Net.Main.gVxWrad(vx, p), -width));

                    sp.offset(0.5 * splice);

                    vla = Cpl_Net.Main.gRegionSlice(new Vertex2Array(vla), sp).getVertexArray(0);
                }
 
                // When a frame is given, the band is replaced by its intersection with the frame
                // only if that succeeds and yields a region. Otherwise the uncut band is kept.
                if (vl_frame != null)
                {
                    Vertex3Array plwStio = new Vertex3Array();
                    if (Cpl_Net.Main.gRegionSect(new Vertex2Array(vl_frame), new Vertex2Array(vla), ref plwStio)
                        && plwStio.len() > 0) vla = plwStio.getVertex2Array(0).getVertexArray(0);
                }

                // Empty results are skipped, so VLL may hold fewer outlines than the axis has
                // segments.
                if (vla.len() > 0) plwPfo.append(vla);
            }

            erg.set(new object[] { typ, j, "VLL" }, plwPfo);

            // The axis is written back only when a slice could have moved its start or end point.
            if (slice_left != null || slice_right != null)
                erg.set(new object[] { typ, j, "AXIS" }, vl_ax);

        }
    }
}
