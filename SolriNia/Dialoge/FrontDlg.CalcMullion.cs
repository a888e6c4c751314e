/*
 * Builds the bar geometry of a front frame from settings in obj and writes it into erg.
 * cpl_front_calc_mullion handles one vertical bar j: it cuts the bar axis at splice heights, turns
 * each piece into a strip of bar width and clips it to the FRAME VL outline. It then trims the
 * strip by head and sill cut lines and stores axis, outlines and settings under MULLION j.
 * cpl_front_calc_transom_union joins hor neighbouring transom, head or sill entries into one,
 * keeping the leftmost entry that has an axis and clearing the rest. cpl_front_mullion_head_korr
 * reads the MULLION entries written by cpl_front_calc_mullion, so it must run after all bars are
 * computed; it stretches chosen bars up to the head line.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// Bar index j runs from 0 to the bar count, where 0 and the last index are the OUT bars
        /// and the rest are INT bars. erg must already hold FRAME VL, whose vertex 0 is used as the
        /// sill edge and vertex 2 as the head edge. The left and right cut lines only act when j is
        /// the matching outer bar. vl_ax is the axis stored as AXIS; it may be split and shortened
        /// here.
        /// </summary>
        public static void cpl_front_calc_mullion(DtaFilePointer obj, ref DataItem erg, int j, Vertex axis0,
            VertexArray vl_ax, double[] splice_lst, Vertex head_slice_left, Vertex head_slice_right, Vertex sill_slice_left, Vertex sill_slice_right)
        {

            // With no settings or no result record there is nothing to read or write, so the
            // method returns without storing a bar.
            if (obj == null || erg == null) return;

            VertexArray vl = new VertexArray();
            DataItem rec = erg;

            rec.get(new object[] { "FRAME", "VL" }, ref vl);

            int anz_trfeld = 0, anz_mafeld = 0;
            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref anz_trfeld);
            obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref anz_mafeld);
            // After the increment, anz_mafeld is the index of the right outer bar and anz_trfeld
            // the index of the head transom. For example, a stored MULLION INT NBR of 2 gives bars
            // 0..3, with 0 and 3 being OUT.
            anz_trfeld++;
            anz_mafeld++;

            DataKey key = new DataKey();

            key.set(new object[] { "MULLION", "DIFFER", j });
            // A MULLION DIFFER j entry switches width, gap and depth to per-bar values. The splice
            // length always comes from the OUT or INT settings.
            bool differ = (obj.get(key) != null);

            string bar_typ = (j == 0 || j == anz_mafeld) ? "OUT" : "INT";

            double mullion_width = 0, mullion_splice = 0, mullion_gap = 0, mullion_glas = 0, mullion_depth = 0;

            obj.lobjGet(differ ? new object[] { "MULLION", "DIFFER", j, "WIDTH" } : new object[] { "MULLION", bar_typ, "WIDTH" }, ref mullion_width);
            obj.lobjGet(new object[] { "MULLION", bar_typ, "SPLICE" }, ref mullion_splice);
            obj.lobjGet(differ ? new object[] { "MULLION", "DIFFER", j, "GAP" } : new object[] { "MULLION", bar_typ, "GAP" }, ref mullion_gap);

            // The glass width is the bar width minus a gap on each side, for example 60 - 2 * 5 =
            // 50.
            mullion_glas = mullion_width - 2.0 * mullion_gap;

            obj.lobjGet(differ ? new object[] { "MULLION", "DIFFER", j, "DEPTH" } : new object[] { "MULLION", bar_typ, "DEPTH" }, ref mullion_depth);

            ArrayList cellSillNot = cpl_front_cell_sill_not(obj);

            bool sill = false, head = false, head_store = false, sill_store = false;
            double head_inst_w = 0, sill_inst_w = 0, sill_inset = 0;

            // The NBR keys are read as flags here. Only a STORE style lets head or sill build
            // their own cut lines below.
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref head);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref sill);

            if (head)
            {
                string head_stile = "";
                obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref head_stile);

                head_store = head_stile == "STORE";

                // The head uses the top transom index anz_trfeld and the sill uses index 0 when
                // looking for per-transom DIFFER widths.
                key.set(new object[] { "TRANSOM", "DIFFER", anz_trfeld });
                obj.lobjGet(obj.get(key) == null ? new object[] { "TRANSOM", "HEAD", "WIDTH" } : new object[] { "TRANSOM", "DIFFER", anz_trfeld, "WIDTH" },
                     ref head_inst_w);
            }

            if (sill)
            {
                string sill_stile = "";
                obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref sill_stile);

                sill_store = sill_stile == "STORE";

                key.set(new object[] { "TRANSOM", "DIFFER", 0 });
                obj.lobjGet(obj.get(key) == null ? new object[] { "TRANSOM", "SILL", "WIDTH" } : new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" },
                     ref sill_inst_w);
                obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref sill_inset);
            }


            // Each splice height becomes a point at the axis start x. It is kept only if vl_ax
            // accepts it as lying on the axis. For example, heights 1000 and 5000 on an axis
            // 0..3000 would keep only 1000.
            Point3dArray pt_tm = new Point3dArray();
            foreach (double sp in splice_lst)
            {
                Point3d pt = new Point3d(axis0.p1.x, sp);
                if (vl_ax.isPoint(pt)) pt_tm.append(pt);
            }

            VertexArray axis = new VertexArray(axis0);
            Vertex2Array axis_tm = new Vertex2Array(axis);

            // Without kept splice points, axis_tm holds the whole axis as a single part, and vl_ax
            // stays in one piece.
            if (pt_tm.len() > 0)
            {
                axis_tm = Main.gVlBreak(axis, pt_tm);
                vl_ax = Main.gVlSplit(vl_ax, pt_tm);
            }

            // Given outer cut lines win for bar 0 and the last bar. Otherwise a STORE head builds
            // a cut line from the head edge offset by -head_inst_w; in any other case there is no
            // head cut.
            Vertex head_slice = ((j == 0) && (!object.ReferenceEquals(head_slice_left, null))) ? head_slice_left : ((j == anz_mafeld) && (!object.ReferenceEquals(head_slice_right, null))) ? head_slice_right :
                (head && head_store) ? cpl_front_mullion_slice_vx(axis0, mullion_width, vl.getVertex(2).offset(-head_inst_w)) : (Vertex)null;

            // Checked in order: a given left line for bar 0; no cut for bar 0 if cell 0 is listed;
            // a given right line for the last bar; no cut for the last bar if cell j-1 is listed.
            // There is also no cut when both neighbouring cells j-1 and j are listed. Otherwise a
            // STORE sill gives a reversed line offset by -(sill_inst_w + sill_inset). Example:
            // with cells {1,2} listed, bar 2 gets no sill cut.
            Vertex sill_slice = ((j == 0) && (!object.ReferenceEquals(sill_slice_left, null))) ? sill_slice_left :
                ((j == 0) && (cellSillNot.Contains(0))) ? null : ((j == anz_mafeld) && (!object.ReferenceEquals(sill_slice_right, null))) ? sill_slice_right :
                ((j == anz_mafeld) && cellSillNot.Contains(j - 1)) ? null :
                (cellSillNot.Contains(j) && cellSillNot.Contains(j - 1)) ? null :
                (sill && sill_store) ? cpl_front_mullion_slice_vx(axis0, mullion_width, vl.getVertex(0).offset(-sill_inst_w - sill_inset)).reverse() : null;

            Vertex2Array slices = new Vertex2Array();

            // Each axis part yields exactly one outline in slices, so slices keeps the same order
            // as the parts from bottom to top.
            for (int i = 0; i < axis_tm.len(); i++)
            {
                VertexArray axis_part = axis_tm.getVertexArray(i);

                // With a STORE head and a given outer cut line, the top part of the outer bar on
                // that side is raised to the rough opening height, so the later head slice can trim
                // it. This happens only when that height is positive.
                if (head && head_store && i == axis_tm.len() - 1 && ((j == 0 && head_slice_left != null) || (j == anz_mafeld && head_slice_right != null)))
                {
                    double height = 0;

                    if (obj.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref height) && height > 0.0)
                    {
                        Vertex vx_end = axis_part.getVertex(axis_part.len() - 1);

                        vx_end.p2.y = height;

                        axis_part.setVertexAt(axis_part.len() - 1, vx_end);
                    }
                }

                // Inner part ends are pulled back by half the splice each, so two neighbouring
                // parts leave a full splice gap. Example: a splice of 10 at y = 1000 on a vertical
                // axis ends the lower part at 995 and starts the upper part at 1005.
                if (mullion_splice != 0)
                {
                    if (i != 0)
                    {
                        Vertex vx_start = axis_part.getVertex(0);
                        vx_start.setStartPoint(Main.polar(vx_start.p1, vx_start.wTan(vx_start.p1), 0.5 * mullion_splice));
                        axis_part.setVertexAt(0, vx_start);
                    }
                    if (i != axis_tm.len() - 1)
                    {
                        Vertex vx_end = axis_part.getVertex(axis_part.len() - 1);
                        vx_end.setEndPoint(Main.polar(vx_end.p2, axis_part.getVertex(0).wTan(vx_end.p2), -0.5 * mullion_splice));
                        axis_part.setVertexAt(axis_part.len() - 1, vx_end);
                    }
                }

                // The axis part is thickened to a strip of bar width, and the first resulting
                // outline is taken.
                VertexArray glas_rec = Main.gVlThick(axis_part, mullion_width).getVertexArray(0);

                Vertex3Array glas_areas = new Vertex3Array();

                // If the intersection with the frame outline fails, the unclipped strip is kept.
                if (Main.gRegionSect(new Vertex2Array(vl), new Vertex2Array(glas_rec), ref glas_areas))
                    glas_rec = glas_areas.getVertex2Array(0).getVertexArray(0);

                // The head cut is applied only to strips that actually cross it, while the sill
                // cut is applied to every part whenever a sill line exists.
                if (head_slice != null && glas_rec.intersectWith(new VertexArray(head_slice), VertexIntFlag.VERTEX_INT_INTER).len() > 0)
                    glas_rec = Main.gRegionSlice(new Vertex2Array(glas_rec), head_slice).getVertexArray(0);
                if (sill_slice != null)
                    glas_rec = Main.gRegionSlice(new Vertex2Array(glas_rec), sill_slice).getVertexArray(0);


                slices.append(new Vertex2Array(glas_rec));
            }


            // For outer bars, the stored axis ends are moved onto the given cut lines. This
            // happens only when the end segment meets the line exactly once; otherwise the end is
            // left as it is.
            if (j == 0)
            {
                if (!object.ReferenceEquals(head_slice_left, null))
                {
                    Point3dArray ptx = vl_ax.getVertex(vl_ax.len() - 1).intersectWith(head_slice_left, VertexIntFlag.VERTEX_INT_INTER);

                    if (ptx.len() == 1) vl_ax.setEndPoint(ptx.getPt(0));
                }

                if (!object.ReferenceEquals(sill_slice_left, null))
                {
                    Point3dArray ptx = vl_ax.getVertex(0).intersectWith(sill_slice_left, VertexIntFlag.VERTEX_INT_INTER);

                    if (ptx.len() == 1) vl_ax.setStartPoint(ptx.getPt(0));
                }
            }
            else if (j == anz_mafeld)
            {
                if (!object.ReferenceEquals(head_slice_right, null))
                {
                    Point3dArray ptx = vl_ax.getVertex(vl_ax.len() - 1).intersectWith(head_slice_right, VertexIntFlag.VERTEX_INT_INTER);

                    if (ptx.len() == 1) vl_ax.setEndPoint(ptx.getPt(0));
                }

                if (!object.ReferenceEquals(sill_slice_right, null))
                {
                    Point3dArray ptx = vl_ax.getVertex(0).intersectWith(sill_slice_right, VertexIntFlag.VERTEX_INT_INTER);

                    if (ptx.len() == 1) vl_ax.setStartPoint(ptx.getPt(0));
                }
            }


            // SPLICE stores the splice points that were kept, not the input heights. VLL holds one
            // outline per axis part.
            erg.set(new object[] { "MULLION", j, "AXIS" }, vl_ax);
            erg.set(new object[] { "MULLION", j, "AXIS0" }, axis0);
            erg.set(new object[] { "MULLION", j, "VLL" }, slices);
            erg.set(new object[] { "MULLION", j, "WIDTH" }, mullion_width);
            erg.set(new object[] { "MULLION", j, "DEPTH" }, mullion_depth);
            erg.set(new object[] { "MULLION", j, "SPLICE" }, pt_tm);
            erg.set(new object[] { "MULLION", j, "GLASS" }, mullion_glas);

            // The bar and glazing objects are taken from the OUT or INT settings, as the width.
            key.set(new object[] { "MULLION", bar_typ, "BAR", "OBJ" });
            erg.set(new object[] { "MULLION", j, "BAR", "OBJ" }, obj.get(key));

            key.set(new object[] { "MULLION", bar_typ, "BAR", "PARM" });
            erg.set(new object[] { "MULLION", j, "BAR", "PARM" }, obj.get(key));

            key.set(new object[] { "MULLION", bar_typ, "GLAZING", "OBJ" });
            erg.set(new object[] { "MULLION", j, "GLAZING", "OBJ" }, obj.get(key));

            key.set(new object[] { "MULLION", bar_typ, "GLAZING", "PARM" });
            erg.set(new object[] { "MULLION", j, "GLAZING", "PARM" }, obj.get(key));

        }

        /// <summary>
        /// Merges entries left+1 .. left+hor-1 into one entry. HEAD and SILL use the key {typ,
        /// index}, and any other typ uses {"TRANSOM", index, i}. Merged entries have their VLL and
        /// AXIS set to null.
        /// </summary>
        public static void cpl_front_calc_transom_union(ref DataItem erg, string typ, int i, int left, int hor)
        {

            if (erg == null) return;

            object[] key = (typ == "SILL" || typ == "HEAD") ? new object[2] { typ, left } : new object[3] { "TRANSOM", left, i };

            VertexArray axis = new VertexArray();
            VertexArray glas_rec = new VertexArray();
            Vertex2Array glas_rec_tm = new Vertex2Array();

            // If the left field has no axis, the search moves leftwards for the nearest field that
            // has one. key[1] is left pointing at that field, so the result is stored there; where
            // none has one, it points at left again.
            if (!erg.get(CplArray.Append(key, "AXIS"), ref axis))
            {
                bool ok = false;

                for (int i2 = left - 1; i2 >= 0; i2--)
                {
                    key[1] = i2;

                    if (erg.get(CplArray.Append(key, "AXIS"), ref axis))
                    {
                        ok = true;
                        break;
                    }
                }
                if (!ok) { axis = null; key[1] = left; }
            }

            // The base outline is the first outline of VLL when one exists; otherwise it stays
            // empty and adds no points.
            if (erg.get(CplArray.Append(key, "VLL"), ref glas_rec_tm) && glas_rec_tm.len() > 0) glas_rec = glas_rec_tm.getVertexArray(0);


            Point3dArray xl = new Point3dArray(), xr = new Point3dArray();

            // Entries without an AXIS are skipped. If no base axis was found, the first merged
            // entry's axis is copied and becomes the base.
            for (int j = 1; j < hor; j++)
            {
                object[] key_tm = (typ == "SILL" || typ == "HEAD") ? new object[2] { typ, left + j } : new object[3] { "TRANSOM", left + j, i };

                VertexArray axis_tm = new VertexArray();
                VertexArray glas_rec_tm2 = new VertexArray();
                Vertex2Array glas_rec_tm2_tm = new Vertex2Array();

                if (erg.get(CplArray.Append(key_tm, "AXIS"), ref axis_tm))
                {
                    if (object.ReferenceEquals(axis, null)) axis = new VertexArray(axis_tm);
                }
                else
                {
                    continue;
                }

                if (erg.get(CplArray.Append(key_tm, "VLL"), ref glas_rec_tm2_tm) && glas_rec_tm2_tm.len() > 0) glas_rec_tm2 = glas_rec_tm2_tm.getVertexArray(0);

                if (!object.ReferenceEquals(axis, null))
                {
                    // The base axis end is moved to each merged axis end in turn, so after the
                    // loop it ends where the rightmost merged entry ends.
                    Vertex vx_end = axis.getVertex(axis.len() - 1);
                    vx_end.setEndPoint(axis_tm.getVertex(axis_tm.len() - 1).p2);
                    axis.setVertexAt(axis.len() - 1, vx_end);
                }


                // The points of each merged outline are gathered into xl and xr together with its
                // axis through cpl_front_calc_transom_pl.
                Point3dArray pts = glas_rec_tm2.pts();

                cpl_front_calc_transom_pl(pts, axis_tm, ref xl, ref xr);

                // Clearing the merged entries leaves only the base entry describing the joined
                // transom.
                erg.set(CplArray.Append(key_tm, "VLL"), null);
                erg.set(CplArray.Append(key_tm, "AXIS"), null);

            }

            // If no axis exists in the whole run, nothing is written back and the merged entries
            // stay cleared.
            if (!object.ReferenceEquals(axis, null))
            {
                Point3dArray pts = glas_rec.pts();

                cpl_front_calc_transom_pl(pts, axis, ref xl, ref xr);

                Vertex start = axis.getVertex(0);

                // Both point lists are ordered with gPlSortVx against the first axis vertex. Their
                // first and last points then serve as the corners of the new outline.
                xl = Main.gPlSortVx(xl, start);
                xr = Main.gPlSortVx(xr, start);

                double bulgl = 0, bulgr = 0;

                // A bulge above 0.001 marks an arc axis. Both edge bulges are then computed around
                // the same centre; a straight axis keeps both at 0.
                if (Math.Abs(start.bulg) > 0.001)
                {
                    Point3d center = start.center();

                    bulgl = Main.gArcmpBulg(center, xl.getPt(xl.len() - 1), xl.getPt(0));
                    bulgr = Main.gArcmpBulg(center, xr.getPt(xr.len() - 1), xr.getPt(0));
                }

                // The new outline runs xl first, xr first, xr last, xl last and back, with the arc
                // bulges on the two long edges.
                glas_rec = new VertexArray();

                glas_rec.append(new Vertex(xl.getPt(0), xr.getPt(0)));

                glas_rec.append(xr.getPt(xr.len() - 1), -bulgr);
                glas_rec.append(xl.getPt(xl.len() - 1));
                glas_rec.append(xl.getPt(0), bulgl);

                // The result goes to key, which may point at a field left of left when that one
                // held the axis.
                erg.set(CplArray.Append(key, "VLL"), new Vertex2Array(glas_rec));
                erg.set(CplArray.Append(key, "AXIS"), axis);
            }
        }

        /// <summary>
        /// Runs only with a head that is STORE style or has zero inset, and only when some cells
        /// are listed by cpl_front_cell_head_not. For chosen bars it extends the axis to the head
        /// line and unions an upward strip into the matching outlines.
        /// </summary>
        public static void cpl_front_mullion_head_korr(DtaFilePointer obj, ref DataItem erg)
        {

            if (obj == null || erg == null) return;

            bool head = false;

            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref head);

            if (!head) return;

            bool head_store = false;
            double head_inset = 0.0;
            string head_stile = "";

            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref head_stile);

            head_store = head_stile == "STORE";

            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref head_inset);

            if (!head_store && head_inset != 0.0) return;

            ArrayList head_not = cpl_front_cell_head_not(obj);

            if (head_not.Count == 0) return;

            int anz_trfeld = 0;

            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref anz_trfeld);

            int mafeld_anz = 0;
            DataKey key = new DataKey();

            key.set("MULLION");

            DataItem pat = erg.get(key);

            object[] mafeld_lst = new object[0];

            // mafeld_anz becomes the highest integer bar index stored under MULLION in erg, which
            // is the right outer bar.
            if (pat != null && pat.isDir()) pat.getKeyList(ref mafeld_lst);

            foreach (object ob in mafeld_lst)
                if (ob.GetType() == typeof(int) && mafeld_anz < (int)ob) mafeld_anz = (int)ob;

            ArrayList slices = new ArrayList();

            key.set("FIELD");

            pat = obj.get(key);

            object[] pat_arr = new object[0];

            if (pat != null && pat.isDir()) pat.getKeyList(ref pat_arr);

            // FIELD is keyed by bar index j and then by row index l. Entries that are not
            // integer-keyed directories are skipped, as are entries marked IS_HEAD.
            for (int i = 0; i < pat_arr.Length; i++)
            {
                if (!(pat_arr[i].GetType() == typeof(int))) continue;

                int j = (int)pat_arr[i];

                key.set(j);
                DataItem pat2 = pat.get(key);

                if (pat2 == null || !pat2.isDir()) continue;

                object[] pat2_arr = new object[0];

                pat2.getKeyList(ref pat2_arr);

                for (int k = 0; k < pat2_arr.Length; k++)
                {
                    if (!(pat2_arr[k].GetType() == typeof(int))) continue;

                    int l = (int)pat2_arr[k];

                    key.set(l);
                    DataItem pat3 = pat2.get(key);

                    if (pat3 == null || !pat3.isDir()) continue;

                    bool is_head = false;

                    pat3.get("IS_HEAD", ref is_head);

                    if (is_head) continue;

                    int hor = 0, ver = 0;

                    pat3.get("VER", ref ver);

                    // Only fields reaching the top row are used. Example: with anz_trfeld 2, l = 1
                    // and ver = 2 gives 2 and is kept, while l = 0 and ver = 2 gives 1 and is
                    // skipped.
                    int upper_nbr = l + ver - 1;

                    if (anz_trfeld > upper_nbr) continue;

                    pat3.get("HOR", ref hor);

                    // A field spans bars j to j+hor, capped at the last bar. As the index tests
                    // treat it, bar n sits between cells n-1 and n. An edge bar is chosen when it
                    // is an outer bar or its outer cell is listed. appendUniq keeps each bar index
                    // once.
                    int lower = j, upper = Math.Min(j + hor, mafeld_anz);

                    if (lower == 0 || head_not.Contains(lower - 1)) Main.appendUniq(ref slices, lower);
                    if (upper == mafeld_anz || head_not.Contains(upper)) Main.appendUniq(ref slices, upper);

                }
            }

            if (slices.Count == 0) return;

            VertexArray vl_ho = new VertexArray();

            erg.get(new object[] { "FRAME", "VL" }, ref vl_ho);

            // Vertex 2 of the frame outline is the head line, matching the head edge used in
            // cpl_front_calc_mullion.
            Vertex head_slice = vl_ho.getVertex(2);
            double gl_width = 0;

            // Index anz_trfeld + 1 is the same head index that cpl_front_calc_mullion uses after
            // its increment.
            key.set(new object[] { "TRANSOM", "DIFFER", anz_trfeld + 1 });

            if (obj.get(key) != null)
            {
                obj.lobjGet(new object[] { "TRANSOM", "DIFFER", anz_trfeld + 1, "WIDTH" },
                                                 ref gl_width);
            }
            else
            {
                obj.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref gl_width);
            }

            // Bars are processed in ascending index order.
            slices.Sort();

            foreach (object ob in slices)
            {
                int i = (int)ob;

                VertexArray axis = new VertexArray();
                Vertex axis0 = new Vertex();
                Vertex2Array glas_rec_ar = new Vertex2Array();
                double mullion_width = 0;

                erg.get(new object[] { "MULLION", i, "AXIS" }, ref axis);
                erg.get(new object[] { "MULLION", i, "AXIS0" }, ref axis0);
                erg.get(new object[] { "MULLION", i, "VLL" }, ref glas_rec_ar);
                erg.get(new object[] { "MULLION", i, "WIDTH" }, ref mullion_width);

                Point3d pm = new Point3d();

                // pm is the point that head_slice.intNear finds on axis0 near its end. If that
                // fails, the old end axis0.p2 is kept, so the axis is left unchanged.
                if (!head_slice.intNear(axis0, axis0.p2, ref pm)) pm = axis0.p2;

                Vertex vx_end = axis.getVertex(axis.len() - 1);

                vx_end.setEndPoint(pm);

                axis.setVertexAt(axis.len() - 1, vx_end);

                axis0.setEndPoint(pm);

                // The strip runs from midway along the top axis segment to half the head width
                // above the meeting point, and is clipped to the frame outline.
                Point3d run = pm.move(new Vector3d(0, 0.5 * (vx_end.p1.y + pm.y) - pm.y));
                Point3d away = pm.move(new Vector3d(0, 0.5 * gl_width));
                // Example: a last segment starting at y = 1000 with pm.y = 3000 and a head width
                // of 80 gives a strip axis from y = 2000 to y = 3040.
                Vertex ax0 = new Vertex(run, away);

                // The strip has the bar width and is clipped to the frame outline; if clipping
                // fails, the unclipped strip is used.
                VertexArray glas_rec = Main.gVlThick(new VertexArray(ax0), mullion_width).getVertexArray(0);

                Vertex3Array glas_areas = new Vertex3Array();

                if (Main.gRegionSect(new Vertex2Array(vl_ho), new Vertex2Array(glas_rec), ref glas_areas))
                    glas_rec = glas_areas.getVertex2Array(0).getVertexArray(0);

                // Each stored outline that the strip crosses is replaced by the union of both. If
                // the union fails, it becomes an empty outline. Outlines not crossed stay as they
                // were.
                for (int j = 0; j < glas_rec_ar.len(); j++)
                {
                    VertexArray glas_tm = glas_rec_ar.getVertexArray(j);

                    if (glas_rec.intersectWith(glas_tm, VertexIntFlag.VERTEX_INT_INTER).len() > 0)
                    {
                        VertexArray aus = new VertexArray();

                        if (Main.gRegionUnion(new Vertex2Array(glas_rec), new Vertex2Array(glas_tm), ref glas_areas))
                            aus = glas_areas.getVertex2Array(0).getVertexArray(0);

                        glas_rec_ar.setVertexArrayAt(j, aus);
                    }
                }

                // The changed outlines and both stretched axes overwrite the entries written by
                // cpl_front_calc_mullion.
                erg.set(new object[] { "MULLION", i, "VLL" }, glas_rec_ar);
                erg.set(new object[] { "MULLION", i, "AXIS" }, axis);
                erg.set(new object[] { "MULLION", i, "AXIS0" }, axis0);
            }
        }


    }
}
