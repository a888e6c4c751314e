/*
 * Builds the outline regions of transom and mullion profiles from their axis vertices and stores
 * them in the erg DataItem, reading sizes and styles from obj through lobjGet.
 * cpl_front_calc_transom and cpl_front_calc_mullion each handle one profile j. Each writes its
 * regions under "VLL" and its possibly trimmed axis under "AXIS"; mullions also get width, depth,
 * glass, splice points and bar and glazing objects. cpl_front_calc_transom_union then reads those
 * transom entries, folds the entries of neighbouring columns into one base entry and clears the
 * others. cpl_front_mullion_head_korr reads the stored MULLION entries and FRAME VL and rewrites
 * the head end of selected mullions, so it must run after the mullions are calculated.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using Cpl_Collections;
using System.Collections;

namespace SolriNia.Dialoge
{
    //##################################################################################################
    // Spezifische CplForm - FrontDlg
    //##################################################################################################
    public partial class FrontDlg : SolriNia.Basics.CplForm
    {
        #region Erstellung der Profile
        /// <summary>
        /// Each axis vertex is thickened on its own to width, trimmed and appended as one region,
        /// so VLL holds at most one region per axis vertex, and a region that trimming leaves empty
        /// is dropped. For HEAD the outer ends are first stretched, so the slice_left and
        /// slice_right cuts and the frame intersection define the real ends. Nothing is written
        /// when obj, erg or vl_ax is null or vl_ax is empty.
        /// </summary>
        public static void cpl_front_calc_transom(DtaFilePointer obj, ref DataItem erg, String typ, int j, VertexArray vl_ax, Double width, Vertex slice_left, Vertex slice_right, VertexArray vl_frame)
        {
            int i;
            // A splice of 0 turns off both internal splice cuts below. The first segment's start
            // and the last segment's end never get a splice cut; only slices or the frame trim
            // them.
            Double splice = 0;
            Vertex2Array VLL = new Vertex2Array();

            if (obj == null || erg == null || vl_ax == null || vl_ax.len() == 0)
                return;

            obj.lobjGet(new object[] { "TRANSOM", typ, "SPLICE" }, ref splice);  // Zäpfelung

            for (i = 0; i < vl_ax.len(); i++)
            {
                Vertex vx_ax = vl_ax.getVertex(i);

                //-----------------------------------------------------
                // Sonderbehandlung HEAD ergänzt Polygon an den Enden
                //-----------------------------------------------------
                if (typ == "HEAD")
                {
                    // A straight first segment gets its start moved against its tangent by 5 *
                    // width (400 for width 80). An arced one gets its start set to the arc centre
                    // shifted left in x by the radius.
                    if (i == 0)
                    {
                        if (vx_ax.bulg == 0)
                        {
                            Point3d p = Main.polar(vx_ax.p1, vx_ax.wTan(vx_ax.p1), -5 * width);
                            vx_ax.setStartPoint(p);
                        }
                        else
                        {
                            Point3d mid = vx_ax.center();
                            Double r = vx_ax.radius();
                            mid.x -= r;
                            vx_ax.setStartPoint(mid);
                        }
                    }

                    // Mirror of the start case: a straight end is moved forward by 5 * width along
                    // the tangent, and an arced end is set to the centre plus the radius in x.
                    if (i == vl_ax.len() - 1)
                    {
                        if (vx_ax.bulg == 0)
                        {
                            Point3d p = Main.polar(vx_ax.p2, vx_ax.wTan(vx_ax.p2), 5 * width);
                            vx_ax.setEndPoint(p);
                        }
                        else
                        {
                            Point3d mid = vx_ax.center();
                            Double r = vx_ax.radius();
                            mid.x += r;
                            vx_ax.setEndPoint(mid);
                        }
                    }
                }

                // Only the first contour returned by gVlThick is kept as this segment's region.
                VertexArray vl = Main.gVlThick(new VertexArray(vx_ax), width).getVertexArray(0);

                if (i == 0)
                {
                    // First slice
                    if (slice_left != null)
                    {
                        // The slice vertex is a copy of slice_left with its start moved back by
                        // width along its own tangent, so it reaches past the region edge. It is
                        // reversed before slicing, and that orientation decides which side is
                        // kept.
                        Vertex vxl = new Vertex(slice_left);
                        vxl.p1 = Main.polar(slice_left.p1, slice_left.wTan(slice_left.p1), -width);
                        vl = Main.gRegionSlice(new Vertex2Array(vl), vxl.reverse()).getVertexArray(0);
                        // When the extended axis segment meets the cut line in exactly one point,
                        // the stored axis start is moved there. Zero hits or two hits, which are
                        // possible with arcs, leave the axis unchanged.
                        Point3dArray pt = vx_ax.intersectWith(vxl, VertexIntFlag.EXT);
                        if (pt.len() == 1)
                        {
                            vl_ax.setStartPoint(pt.getPt(0));
                        }
                    }
                }
                else
                {
                    // Internal splice
                    if (splice != 0)
                    {
                        // The cut line is built across the segment at p1, running from -width to
                        // +width along the direction gVxWrad gives there. It is then offset by
                        // half the splice before slicing, e.g. by 5 for a splice of 10.
                        Point3d mid = new Point3d(vx_ax.p1);
                        Vertex vxl = new Vertex(Main.polar(mid, Main.gVxWrad(vx_ax, mid), -width), Main.polar(mid, Main.gVxWrad(vx_ax, mid), width));
                        vxl.offset(0.5 * splice);
                        vl = Main.gRegionSlice(new Vertex2Array(vl), vxl).getVertexArray(0);
                    }
                }

                if (i == vl_ax.len() - 1)
                {
                    // Last slice
                    if (slice_right != null)
                    {
                        // Same as the left slice, except that slice_right's end is pushed forward
                        // by width and the stored axis end follows the single intersection.
                        Vertex vxl = new Vertex(slice_right);
                        vxl.p2 = Main.polar(slice_right.p2, slice_right.wTan(slice_right.p2), width);
                        vl = Main.gRegionSlice(new Vertex2Array(vl), vxl.reverse()).getVertexArray(0);
                        Point3dArray pt = vx_ax.intersectWith(vxl, VertexIntFlag.EXT);
                        if (pt.len() == 1)
                        {
                            vl_ax.setEndPoint(pt.getPt(0));
                        }
                    }
                }
                else
                {
                    // Internal splice
                    if (splice != 0)
                    {
                        // The cut at p2 lists its endpoints in the reverse order of the p1 cut.
                        // The half-splice offset and the slice both depend on that order, so here
                        // they act at the other end of the region.
                        Point3d mid = new Point3d(vx_ax.p2);
                        Vertex vxl = new Vertex(Main.polar(mid, Main.gVxWrad(vx_ax, mid), width), Main.polar(mid, Main.gVxWrad(vx_ax, mid), -width));
                        vxl.offset(0.5 * splice);
                        vl = Main.gRegionSlice(new Vertex2Array(vl), vxl).getVertexArray(0);
                    }
                }

                // Cut the profile to outside contour of the frame
                if (vl_frame != null)
                {
                    Vertex3Array regs = new Vertex3Array();
                    // The intersection is used only when gRegionSect succeeds and returns at least
                    // one region; otherwise the untrimmed region stays.
                    if (Main.gRegionSect(new Vertex2Array(vl_frame), new Vertex2Array(vl), ref regs) && regs.len() > 0)
                    {
                        vl = regs.getVertex2Array(0).getVertexArray(0);
                    }
                }

                if (vl.len() > 0)
                {
                    VLL.append(vl);
                }
            }

            // AXIS is stored only when a slice was given, since only then can the axis have been
            // moved. cpl_front_calc_transom_union merges only columns that have an AXIS entry.
            erg.set(new object[] { typ, j, "VLL" }, VLL);
            if (slice_left != null || slice_right != null)
            {
                erg.set(new object[] { typ, j, "AXIS" }, vl_ax);
            }
        }

        /// <summary>
        /// Builds the regions of mullion j from axis0, optionally broken at manual splice points.
        /// It trims them against the frame and against a head slice and a sill slice chosen by
        /// position and style, then adjusts vl_ax and stores everything under {"MULLION", j, ...}.
        /// splice_lst and axis0 are dereferenced without a null check, so callers must pass them.
        /// </summary>
        public static void cpl_front_calc_mullion(DtaFilePointer obj, ref DataItem erg, int j, Vertex axis0, VertexArray vl_ax, Double[] splice_lst, Vertex head_slice_left, Vertex head_slice_right, Vertex sill_slice_left, Vertex sill_slice_right)
        {
            VertexArray vl_frame = new VertexArray();
            int nbr_horTransom = 0, nbr_verMullion = 0;
            string MullionIntOut;
            Double width = 0, splice = 0, gap = 0, glass = 0, depth = 0;
            Boolean b_diff;
            ArrayList not_transoms;
            Boolean sect_head = false, sect_sill = false;
            Boolean store_head = false, store_sill = false;
            Point3dArray region_splice;
            Double width_head = 0, width_sill = 0, inset_sill = 0;

            if (obj == null || erg == null)
            {
                return;
            }

            // FRAME VL must already be in erg. Its vertex 2 feeds the head slice, its vertex 0
            // feeds the sill slice, and the whole contour clips each region.
            erg.get(new object[] { "FRAME", "VL" }, ref vl_frame);

            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref nbr_horTransom);
            obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref nbr_verMullion);
            nbr_horTransom++;
            // After the increments the counts address the outer positions. With 2 internal
            // mullions stored, nbr_verMullion becomes 3, so mullions 0 and 3 are OUT and mullions
            // 1 and 2 are INT. Likewise TRANSOM DIFFER nbr_horTransom is the entry looked up for
            // the head.
            nbr_verMullion++;    // Attention !!

            DataKey key = new DataKey();

            key.set(new object[] { "MULLION", "DIFFER", j });
            // A MULLION DIFFER j entry switches width, gap and depth to per-mullion values. Splice
            // and the bar and glazing objects still come from the OUT or INT settings.
            b_diff = (obj.get(key) != null);
            MullionIntOut = (j == 0 || j == nbr_verMullion ? "OUT" : "INT"); // Attention !!

            obj.lobjGet(b_diff ? new object[] { "MULLION", "DIFFER", j, "WIDTH" } : new object[] { "MULLION", MullionIntOut, "WIDTH" }, ref width);
            obj.lobjGet(new object[] { "MULLION", MullionIntOut, "SPLICE" }, ref splice);
            obj.lobjGet(b_diff ? new object[] { "MULLION", "DIFFER", j, "GAP" } : new object[] { "MULLION", MullionIntOut, "GAP" }, ref gap);
            // Glass is what remains of the width after a gap on each side, e.g. width 80 and gap 5
            // give 70.
            glass = width - 2 * gap;

            obj.lobjGet(b_diff ? new object[] { "MULLION", "DIFFER", j, "DEPTH" } : new object[] { "MULLION", MullionIntOut, "DEPTH" }, ref depth);

            // not_transoms holds indexes that are tested below against j and j - 1 to decide
            // whether a sill slice is made.
            not_transoms = cpl_front_cell_sill_not(obj);

            //-------------------------------------------------------------
            // Zu Gestaltende Schwelle        --> wird eingelassen
            // Zu Gestaltender Mittelpfosten  --> durchgängig, Querholz sitzt auf
            //-------------------------------------------------------------

            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref sect_head);
            // The NBR values are read as booleans, so sect_head and sect_sill only tell whether a
            // head or a sill exists. A STORE style lets internal mullions get a slice at that
            // side. A TRANSOM DIFFER entry overrides that side's width: index nbr_horTransom for
            // the head and index 0 for the sill.
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref sect_sill);
            if (sect_head)
            {
                String store = "";
                obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref store);
                store_head = (store == "STORE");
                key.set(new object[] { "TRANSOM", "DIFFER", nbr_horTransom });
                obj.lobjGet(obj.get(key) != null ? new object[] { "TRANSOM", "DIFFER", nbr_horTransom, "WIDTH" } : new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref width_head);
            }
            if (sect_sill)
            {
                String store = "";
                obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref store);
                store_sill = (store == "STORE");
                key.set(new object[] { "TRANSOM", "DIFFER", 0 });
                obj.lobjGet(obj.get(key) != null ? new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" } : new object[] { "TRANSOM", "SILL", "WIDTH" }, ref width_sill);
                // The sill inset is added to the sill width when placing the sill slice, e.g.
                // width 60 and inset 10 offset frame vertex 0 by -70.
                obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref inset_sill);
            }

            //-------------------------------------
            // Manueller Zäpfelungspunkt
            //-------------------------------------
            region_splice = new Point3dArray();
            // Each manual splice height d becomes a point at axis0's start x and height d. Points
            // that do not lie on vl_ax are dropped.
            foreach (Double d in splice_lst)
            {
                Point3d mid_splice = new Point3d(axis0.p1.x, d);
                if (vl_ax.isPoint(mid_splice))
                {
                    region_splice.append(mid_splice);
                }
            }

            // cut in case of manually polysplice point
            VertexArray vl_ax05 = new VertexArray(axis0);
            Vertex2Array regions_ax = new Vertex2Array(vl_ax05);
            // Without splice points the single region is axis0 alone. With them, axis0 is broken
            // into several regions and vl_ax is split at the same points, so VLL gets one region
            // per piece.
            if (region_splice.len() > 0)
            {
                regions_ax = Main.gVlBreak(vl_ax05, region_splice);
                vl_ax = Main.gVlSplit(vl_ax, region_splice);
            }

            // Welche Schlitzungen sind zu erkennen
            Vertex vx_head_sector =
                (j == 0 && (head_slice_left != null) ?      // outside, external head_slice_left
                    head_slice_left :
                (j == nbr_verMullion && (head_slice_right != null) ? // outside, external head_slice_right
                    head_slice_right :
                (sect_head && store_head) ? // internal, internal stored head
                    cpl_front_mullion_slice_vx(axis0, width, vl_frame.getVertex(2).offset(-width_head))
                    : null));

            // Both slices take the first case that matches, in order. Head: the external left
            // slice for mullion 0, then the external right slice for the last mullion, then, for a
            // stored head, a slice from frame vertex 2 offset by -width_head; otherwise none.
            // Sill: the external slices win for the outer mullions. Next there is no slice when
            // not_transoms holds 0 for the first mullion, j - 1 for the last, or both j and j - 1
            // for an inner one. Last comes a reversed slice from frame vertex 0 offset by
            // -(width_sill + inset_sill) for a stored sill.
            Vertex vx_sill_sector =
                ((j == 0 && (sill_slice_left != null)) ?    // outside, external sill_slice_left
                    sill_slice_left :
                 ((j == 0 && not_transoms.Contains(0)) ?    // outside, without any transoms available
                    null :
                ((j == nbr_verMullion && (sill_slice_right != null)) ? // outside, external sill_slice_right
                    sill_slice_right :
                ((j == nbr_verMullion) && not_transoms.Contains(j - 1) ? // outside, without any transom near
                    null :
                (not_transoms.Contains(j) && not_transoms.Contains(j - 1)) ? // internal, without any transom near
                    null :
                ((sect_sill && store_sill) ? // internal, internal stored sill
                    cpl_front_mullion_slice_vx(axis0, width, vl_frame.getVertex(0).offset(-width_sill - inset_sill)).reverse()
                    : null)))));

            // Erstellung des Profils
            Vertex2Array VLL = new Vertex2Array();
            // Each region is first extended or shortened, then thickened to width, clipped by the
            // frame and the chosen slices, and appended to VLL.
            for (int i = 0; i < regions_ax.len(); i++)
            {
                VertexArray region_ax = regions_ax.getVertexArray(i);
                VertexArray vl;
                Vertex3Array regs;

                // Sonderbehandlung für Außenwöhlbung
                if ((sect_head && store_head) && i == regions_ax.len() - 1 && ((j == 0 && (head_slice_left != null)) || (j == nbr_verMullion && (head_slice_right != null))))
                {
                    // Enden vorgezogen oberhalb des Arbeitspolygones
                    Double height = 0;
                    // This applies only to the last region of an outer mullion that has an
                    // external head slice and a stored head. When ROUGH HEIGHT is above 0, the end
                    // y of the last axis vertex is raised to that height, so the region reaches up
                    // before the head slice cuts it.
                    if (obj.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref height) && height > 0)
                    {
                        Vertex last = region_ax.getVertex(region_ax.len() - 1);
                        last.p2.y = height;
                        region_ax.setVertexAt(region_ax.len() - 1, last);
                    }
                }

                // Zäpfelung
                if (splice != 0)
                {
                    // Start um die Hälfte verkürzen
                    if (i != 0)
                    {
                        // Every region but the first has its start moved 0.5 * splice along its
                        // start tangent, and every region but the last has its end moved -0.5 *
                        // splice. Two neighbours are therefore each shortened by half a splice at
                        // their shared point, e.g. by 5 each for a splice of 10.
                        Vertex start = region_ax.getVertex(0);
                        start.setStartPoint(Main.polar(start.p1, start.wTan(start.p1), 0.5 * splice));
                        region_ax.setVertexAt(0, start);
                    }
                    // Oben um die Hälfte verkürzen
                    if (i != regions_ax.len() - 1)
                    {
                        // The end shift takes its direction from the region's first vertex
                        // evaluated at end.p2, not from the last vertex itself.
                        Vertex end = region_ax.getVertex(region_ax.len() - 1);
                        end.setEndPoint(Main.polar(end.p2, region_ax.getVertex(0).wTan(end.p2), -0.5 * splice));
                        region_ax.setVertexAt(region_ax.len() - 1, end);
                    }
                }

                // Thickening comes after the end adjustments, so the splice gaps and the raised
                // head end become part of the region.
                vl = Main.gVlThick(region_ax, width).getVertexArray(0);

                // Schnitt mit dem Außenkontur des Rahmens
                regs = new Vertex3Array();
                // When gRegionSect reports success, its first region replaces vl.
                if (Main.gRegionSect(new Vertex2Array(vl_frame), new Vertex2Array(vl), ref regs))
                {
                    vl = regs.getVertex2Array(0).getVertexArray(0);
                }

                // Schnitt mit Starkz
                if (vx_head_sector != null && vl.intersectWith(new VertexArray(vx_head_sector), VertexIntFlag.EXT).len() > 0)
                {
                    // This is reached only when the region meets the extended head slice vertex,
                    // so regions away from the head keep their shape.
                    vl = Main.gRegionSlice(new Vertex2Array(vl), vx_head_sector).getVertexArray(0);
                }

                // Schnitt mit Schwellstock
                if (vx_sill_sector != null)
                {
                    // Unlike the head slice, the sill slice is applied to each region without an
                    // intersection test.
                    vl = Main.gRegionSlice(new Vertex2Array(vl), vx_sill_sector).getVertexArray(0);
                }

                VLL.append(new Vertex2Array(vl));
            }

            // Anpassungen am Axiset auf Basis der vll

            if (j == 0)
            {
                // Äußerer Mittelpfosten
                if (head_slice_left != null)
                {
                    // The axis end moves to the single intersection of its last vertex with the
                    // external head slice. Its start moves to the single intersection of its first
                    // vertex with the sill slice. With no hit or several hits, the axis keeps that
                    // end.
                    Point3dArray pts = vl_ax.getVertex(vl_ax.len() - 1).intersectWith(head_slice_left, VertexIntFlag.EXT);
                    if (pts.len() == 1) vl_ax.setEndPoint(pts.getPt(0));
                }
                if (sill_slice_left != null)
                {
                    Point3dArray pts = vl_ax.getVertex(0).intersectWith(sill_slice_left, VertexIntFlag.EXT);
                    if (pts.len() == 1) vl_ax.setStartPoint(pts.getPt(0));
                }
            }
            else if (j == nbr_verMullion)
            {
                // Äußerer Mittelpfosten
                if (head_slice_right != null)
                {
                    // Same as for mullion 0, using the right-hand external slices.
                    Point3dArray pts = vl_ax.getVertex(vl_ax.len() - 1).intersectWith(head_slice_right, VertexIntFlag.EXT);
                    if (pts.len() == 1) vl_ax.setEndPoint(pts.getPt(0));
                }
                if (sill_slice_right != null)
                {
                    Point3dArray pts = vl_ax.getVertex(0).intersectWith(sill_slice_right, VertexIntFlag.EXT);
                    if (pts.len() == 1) vl_ax.setStartPoint(pts.getPt(0));
                }
            }

            //-----------------------------
            // Erstellung des Profils
            //-----------------------------
            erg.set(new object[] { "MULLION", j, "AXIS" }, vl_ax);
            // AXIS0 keeps the unbroken axis the regions were built from;
            // cpl_front_mullion_head_korr later reads it together with AXIS, VLL and WIDTH.
            erg.set(new object[] { "MULLION", j, "AXIS0" }, axis0);
            erg.set(new object[] { "MULLION", j, "VLL" }, VLL);
            erg.set(new object[] { "MULLION", j, "WIDTH" }, width);
            erg.set(new object[] { "MULLION", j, "DEPTH" }, depth);
            // SPLICE stores only the manual splice points that lay on vl_ax.
            erg.set(new object[] { "MULLION", j, "SPLICE" }, region_splice);
            erg.set(new object[] { "MULLION", j, "GLASS" }, glass);

            // The bar and glazing objects come from the OUT or INT settings, as the width.
            key.set(new object[] { "MULLION", MullionIntOut, "BAR", "OBJ" });
            erg.set(new object[] { "MULLION", j, "BAR", "OBJ" }, obj.get(key));

            key.set(new object[] { "MULLION", MullionIntOut, "BAR", "PARM" });
            erg.set(new object[] { "MULLION", j, "BAR", "PARM" }, obj.get(key));

            key.set(new object[] { "MULLION", MullionIntOut, "GLAZING", "OBJ" });
            erg.set(new object[] { "MULLION", j, "GLAZING", "OBJ" }, obj.get(key));

            key.set(new object[] { "MULLION", MullionIntOut, "GLAZING", "PARM" });
            erg.set(new object[] { "MULLION", j, "GLAZING", "PARM" }, obj.get(key));
        }
        #endregion

        #region Aktualisierung wegen union_left/union_right
        //---------------------------------------------
        // Calc seperate axis per 
        // transom profile - a kind of union
        // typ : SILL, HEAD, TRANSOM
        // i : transom nbr
        // left : Nbr of first windows the profile lays into
        // hor : Number of windows the profile is included in, Anzahl der cell_horizontal
        //---------------------------------------------
        public static void cpl_front_calc_transom_union(ref DataItem erg, String typ, int i, int left, int hor)
        {
            if (erg == null)
                return;

            // The key prefix is {typ, left} for SILL and HEAD and {"TRANSOM", left, i} otherwise.
            // In both forms index 1 is the column, which the code below rewrites to reach
            // neighbouring entries.
            object[] key = typ == "SILL" || typ == "HEAD" ? new object[] { typ, left } : new object[] { "TRANSOM", left, i };
            VertexArray vlbase = new VertexArray();
            VertexArray ATlst = new VertexArray();
            Vertex2Array regs = new Vertex2Array();
            Point3dArray pl_o = new Point3dArray();
            Point3dArray pl_u = new Point3dArray();

            // weiteren Beginn für ein Erweiterungsmodell finden
            if (!erg.get(key.Concat(new object[] { "AXIS" }).ToArray(), ref vlbase))
            {
                // If column left has no AXIS, the nearest column to its left that has one becomes
                // the base, and its key is used from here on. If none is found, vlbase stays null
                // and the first merged column supplies the axis.
                bool exhibit_axis = false;
                for (int j = left - 1; j >= 0; j--)
                {
                    object[] key1 = (object[])key.Clone();
                    key1[1] = j;

                    if (erg.get(key1.Concat(new object[] { "AXIS" }).ToArray(), ref vlbase))
                    {
                        exhibit_axis = true;
                        key = key1;
                        break;
                    }
                }
                if (!exhibit_axis)
                {
                    // no slices - no real TRANSOM
                    vlbase = null;
                }
            }

            // The base column's first VLL region is kept, and its points join the collected ones
            // once the other columns are merged.
            if (erg.get(key.Concat(new object[] { "VLL" }).ToArray(), ref regs) && (regs.len() > 0))
            {
                ATlst = regs.getVertexArray(0);
            }

            pl_o = new Point3dArray();
            pl_u = new Point3dArray();
            // Columns left + 1 through left + hor - 1 are merged, e.g. left 2 and hor 3 merge
            // columns 3 and 4 into the base entry. Columns without an AXIS entry are skipped, and
            // the offsets count from left even when a base further left was found.
            for (int j = 1; j < hor; j++)
            {
                object[] key1 = (object[])key.Clone();
                key1[1] = left + j;

                VertexArray vl = new VertexArray();
                VertexArray vll = new VertexArray();
                if (erg.get(key1.Concat(new object[] { "AXIS" }).ToArray(), ref vl))
                {
                    // abgleichen
                    if (vlbase == null)
                        vlbase = new VertexArray(vl);

                    if (erg.get(key1.Concat(new object[] { "VLL" }).ToArray(), ref regs) && (regs.len() > 0))
                    {
                        vll = regs.getVertexArray(0);
                    }
                    if (vlbase != null)
                    {
                        // The base axis is stretched so its last vertex ends where this column's
                        // axis ends. After the loop it therefore runs to the last merged column.
                        Vertex axislast = vlbase.getVertex(vlbase.len() - 1);
                        axislast.setEndPoint(vl.getVertex(vl.len() - 1).p2);
                        vlbase.setVertexAt(vlbase.len() - 1, axislast);
                    }

                    // pl_o pl_u abgleichen
                    cpl_front_calc_transom_pl(vll.pts(), vl, ref pl_o, ref pl_u);

                    // The merged column's entries are cleared, so only the base entry carries the
                    // joined profile.
                    erg.set(key1.Concat(new object[] { "VLL" }).ToArray(), null);
                    erg.set(key1.Concat(new object[] { "AXIS" }).ToArray(), null);
                }
            }

            if (vlbase != null)
            {
                // cpl_front_calc_transom_pl adds the base region's points to pl_o and pl_u as it
                // did for each merged column. Both lists are then sorted along the first axis
                // vertex.
                cpl_front_calc_transom_pl(ATlst.pts(), vlbase, ref pl_o, ref pl_u);

                Vertex axis0 = vlbase.getVertex(0);
                pl_o = Main.gPlSortVx(pl_o, axis0);
                pl_u = Main.gPlSortVx(pl_u, axis0);

                Double bulg_o = 0, bulg_u = 0;
                // Bulges are computed only when the first axis vertex is arced by more than 0.001;
                // otherwise both stay 0.
                if (System.Math.Abs(axis0.bulg) > 0.001)
                {
                    // sonderbehandlung for arced transoms only
                    Point3d mid = axis0.center();
                    bulg_o = Main.gArcmpBulg(mid, pl_o.getPt(pl_o.len() - 1), pl_o.getPt(0));
                    bulg_u = Main.gArcmpBulg(mid, pl_u.getPt(pl_u.len() - 1), pl_u.getPt(0));
                }

                // The merged outline has four vertices. It runs from the first upper point to the
                // first lower point, to the last lower point with bulge -bulg_u, to the last upper
                // point, and back to the first upper point with bulg_o.
                ATlst = new VertexArray();
                ATlst.append(new Vertex(pl_o.getPt(0), pl_u.getPt(0)));
                ATlst.append(pl_u.getPt(pl_u.len() - 1), -bulg_u);
                ATlst.append(pl_o.getPt(pl_o.len() - 1));
                ATlst.append(pl_o.getPt(0), bulg_o);

                // These replace VLL and AXIS of the base key, which may belong to a column left of
                // left.
                erg.set(key.Concat(new object[] { "VLL" }).ToArray(), new Vertex2Array(ATlst));
                erg.set(key.Concat(new object[] { "AXIS" }).ToArray(), vlbase);
            }
        }
        #endregion

        #region Aktualisierung Schnitt Sprossen
        /// <summary>
        /// Reshapes the head end of mullions picked from cells that reach the top transom row. Each
        /// picked mullion's axis is cut where it meets frame vertex 2, and a short added region is
        /// joined to its VLL. This needs FRAME VL and the MULLION entries written by
        /// cpl_front_calc_mullion.
        /// </summary>
        public static void cpl_front_mullion_head_korr(DtaFilePointer obj, ref DataItem erg)
        {
            if (obj == null || erg == null)
            {
                return;
            }

            bool exist_trans_head = false;
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref exist_trans_head);
            if (!exist_trans_head)
            {
                // No HEAD
                return;
            }

            bool store_head = false;
            Double inset_head = 0;

            String s = "";
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref s);
            store_head = (s == "STORE");
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref inset_head);

            // The method continues only for a stored head, or for a non-stored head with inset 0.
            if (!store_head && inset_head != 0)
            {
                // HEAD normal, no TRANSOM
                return;
            }

            // HEAD is internal with no TRANSOM
            ArrayList not_transoms = cpl_front_cell_head_not(obj);
            if (not_transoms.Count == 0)
            {
                return;
            }

            // Unlike in cpl_front_calc_mullion, this count is not incremented, so the topmost
            // transom is addressed as nbr_horTransom + 1 below.
            int nbr_horTransom = 0;     // Number of internal Transoms
            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref nbr_horTransom);

            // Gesamtzahl der MULLION
            int nbr_verMullion = 0;     // Number of mullions
            DataKey key = new DataKey();

            // MULLION
            key.set("MULLION");
            DataItem mullion = erg.get(key);
            object[] ind = new object[0];
            // The last mullion index is the largest int key under erg MULLION, not a count from
            // obj; non-int keys are ignored.
            if (mullion != null && mullion.isDir())
            {
                mullion.getKeyList(ref ind);
            }
            foreach (object knr in ind)
            {
                if (knr.GetType() == typeof(int)
                    && nbr_verMullion < (int)knr)
                {
                    nbr_verMullion = (int)knr;
                }
            }

            ArrayList stock_mul = new ArrayList();

            // FIELDS
            key.set("FIELD");
            DataItem field = obj.get(key);
            Object[] cell = new object[0];
            if (field != null && field.isDir())
            {
                field.getKeyList(ref cell);
            }
            // Cells are walked as FIELD[i1][i2] from obj. Only int keys count, and cells with
            // IS_HEAD set are skipped.
            foreach (object o1 in cell)
            {
                if (o1.GetType() != typeof(int))
                {
                    continue;
                }

                int i1 = (int)o1;
                key.set(i1);

                DataItem cell1 = field.get(key);
                if (cell1 != null && cell1.isDir())
                {
                    object[] r = new object[0];
                    cell1.getKeyList(ref r);
                    foreach (object o2 in r)
                    {
                        if (o2.GetType() != typeof(int))
                        {
                            continue;
                        }

                        int i2 = (int)o2;
                        key.set(i2);

                        DataItem cell2 = cell1.get(key);
                        if (cell2 != null && cell2.isDir())
                        {
                            bool exist_head = false;
                            cell2.get("IS_HEAD", ref exist_head);
                            if (!exist_head)
                            {
                                //-------------------------------------------------
                                // All Profiles within the cell
                                //-------------------------------------------------
                                int ver = 0, hor = 0;
                                cell2.get("VER", ref ver);
                                cell2.get("HOR", ref hor);

                                // A cell qualifies when i2 + ver - 1 reaches nbr_horTransom, e.g.
                                // i2 3 and ver 2 give 4. Its bounds are i1 and min(i1 + hor, last
                                // mullion), e.g. i1 1 and hor 2 give 3. The left bound is kept if
                                // it is 0 or i1 - 1 is in not_transoms; the right bound is kept if
                                // it is the last mullion or is itself in not_transoms. appendUniq
                                // keeps each index once.
                                int bis_hor = i2 + ver - 1;    // bis zur letzten Spalte
                                if (nbr_horTransom <= bis_hor)
                                {
                                    int bis_ver = System.Math.Min(i1 + hor, nbr_verMullion);
                                    if (i1 == 0 || not_transoms.Contains(i1 - 1))
                                    {
                                        // Es gibt links Felder ohne transsom im Zeilenraster
                                        Main.appendUniq(ref stock_mul, i1);
                                    }
                                    if (bis_ver == nbr_verMullion || not_transoms.Contains(bis_ver))
                                    {
                                        // Es gibt rechts Felder ohne transsom im Zeilenraster
                                        Main.appendUniq(ref stock_mul, bis_ver);
                                    }

                                    // --> HEAD_STORE, es gibt nicht durchgängige Pfosten der Reihe
                                    // Schnitt der Pfosten auf ein nach oben passendes Symbol bringen
                                }
                            }
                        }
                    }
                }
            }

            if (stock_mul.Count == 0)
            {
                return;
            }

            VertexArray VL = new VertexArray();
            erg.get(new object[] { "FRAME", "VL" }, ref VL);
            // The mullion axes are cut against frame vertex 2.
            Vertex vx_head_sector = VL.getVertex(2);

            Double inset_head_transom = 0;
            // The width comes from TRANSOM DIFFER nbr_horTransom + 1 when that entry exists, else
            // from the HEAD width. Half of it sets how far the added region reaches above the cut
            // point.
            key.set(new object[] { "TRANSOM", "DIFFER", nbr_horTransom + 1 });    // der oberste
            if (obj.get(key) != null)
            {
                obj.lobjGet(new object[] { "TRANSOM", "DIFFER", nbr_horTransom + 1, "WIDTH" }, ref inset_head_transom);
            }
            else
            {
                obj.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref inset_head_transom);
            }

            // Mullions are processed in index order, and each one read back from erg needs AXIS,
            // AXIS0, VLL and WIDTH stored.
            stock_mul.Sort();
            foreach (int i in stock_mul)
            {
                VertexArray axis = new VertexArray();   // Mittelachsen des Profiles
                Vertex axis0 = new Vertex(); // Original MA , Verschnittende um die Sasche
                erg.get(new object[] { "MULLION", i, "AXIS" }, ref axis);
                erg.get(new object[] { "MULLION", i, "AXIS0" }, ref axis0);

                Vertex2Array vll = new Vertex2Array();  // Regionen 
                erg.get(new object[] { "MULLION", i, "VLL" }, ref vll);

                Double width = 0;
                erg.get(new object[] { "MULLION", i, "WIDTH" }, ref width);

                // Endpunkt neu
                // start - Wird der Endpunkt verschoben ?
                Point3d vx_intMulHor = new Point3d();
                // intNear looks for where frame vertex 2 meets axis0 near axis0.p2. Without a
                // result the original end is kept and the axis is not shortened.
                if (!vx_head_sector.intNear(axis0, axis0.p2, ref vx_intMulHor))
                {
                    vx_intMulHor = axis0.p2;
                }

                //---------------------------------------------------------------
                // Reduzierung des Mullion auf den Rahmen gesehen aufgrund
                // des HEADER, des Schnitts zwischen HEAD und HEADSTORE
                //---------------------------------------------------------------
                // StockProfil im Hauptregion
                Vertex vx_endStock = axis.getVertex(axis.len() - 1);
                // After this step both the last axis vertex and axis0 end at that point.
                vx_endStock.setEndPoint(vx_intMulHor);
                axis.setVertexAt(axis.len() - 1, vx_endStock);

                // Axisenende am Kreuzpunkt Frame / Mullion setzen
                axis0.setEndPoint(vx_intMulHor);

                //----------------------------------------------------
                // Neues Profil an diesem Punkt und der Entfernung
                // zum Frame - bzw im InnerHaus zur Fügung
                //----------------------------------------------------
                // weg vom Rahmen um inset_head - und noch weiter 1 - unten begrenzt
                Point3d pt_d = vx_intMulHor.move(new Vector3d(0, 0.5 * (vx_endStock.p1.y + vx_intMulHor.y) - vx_intMulHor.y));
                // pt_d keeps the cut point's x and takes the y halfway between the last axis
                // vertex's start and the cut point, e.g. 1000 and 2000 give 1500. pt_oh lies 0.5 *
                // inset_head_transom above the cut point, e.g. 30 for 60. The segment between them
                // is thickened to the mullion width and clipped to the frame.
                Point3d pt_oh = vx_intMulHor.move(new Vector3d(0, 0.5 * inset_head_transom));

                VertexArray vl = Main.gVlThick(
                    new VertexArray(new Vertex(pt_d, pt_oh)), width)
                        .getVertexArray(0);

                // gekappt am Frame
                Vertex3Array regs = new Vertex3Array();
                if (Main.gRegionSect(new Vertex2Array(VL), new Vertex2Array(vl), ref regs))
                {
                    vl = regs.getVertex2Array(0).getVertexArray(0);
                }

                //-----------------------------------------------
                // neue Vereinigung der getrennten Mullion /vll
                //-----------------------------------------------
                // Union (per Aktuallisierung), Innenverlegte Union Rechteck
                for (int j = 0; j < vll.len(); j++)
                {
                    // Each stored region that meets the added region is replaced by the first
                    // region of their union. Regions it does not touch stay as they were.
                    VertexArray vll1 = vll.getVertexArray(j);
                    if (vl.intersectWith(vll1, VertexIntFlag.EXT).len() > 0)
                    {
                        // New Union with new Region
                        VertexArray vl_union = new VertexArray();
                        if (Main.gRegionUnion(new Vertex2Array(vl), new Vertex2Array(vll1), ref regs))
                        {
                            vl_union = regs.getVertex2Array(0).getVertexArray(0);
                        }
                        vll.setVertexArrayAt(j, vl_union);
                    }
                }

                // Mullion - Speichern
                erg.set(new object[] { "MULLION", i, "VLL" }, vll);
                // The updated VLL, the shortened AXIS and AXIS0 overwrite the entries written by
                // cpl_front_calc_mullion.
                erg.set(new object[] { "MULLION", i, "AXIS" }, axis);
                erg.set(new object[] { "MULLION", i, "AXIS0" }, axis0);
            }
        }
        #endregion
    }
}
