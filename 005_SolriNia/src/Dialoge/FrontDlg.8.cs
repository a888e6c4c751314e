/*
 * Computes the outline regions of transoms and mullions from their axes, the frame outline and
 * settings read from obj, and writes them into the result tree erg. cpl_front_calc_transom and
 * cpl_front_calc_mullion thicken axis pieces by a width, cut them at splice joints and optional
 * slice lines, and clip them to the frame. cpl_front_calc_transom_union merges a run of
 * neighbouring transom cells into the left one, using cpl_front_calc_transom_pl to sort contour
 * points to either side of an axis. cpl_front_mullion_head_korr reads the MULLION entries stored
 * by cpl_front_calc_mullion, so it only has an effect after those have been written.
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
/// Sorts every point of pl into pl_head or pl_sill, depending on which side of the first axis
/// vertex it lies, and appends to both lists without clearing them, so repeated calls accumulate
/// points. Returns false without touching the lists when the axis is empty or either output list is
/// null.
/// </summary>
public static bool cpl_front_calc_transom_pl(Point3dArray pl, VertexArray axis, ref Point3dArray pl_head, ref Point3dArray  pl_sill) {

    if (axis.len() == 0 || pl_head == null || pl_sill == null) {
        return false;
    }
    Vertex a = axis.getVertex(0);
    Point3d p = new Point3d();
    double rd = 0.0;
    Matrix3d m = new Matrix3d();

    for (int i = 0; i < pl.len(); i++) {
        Point3d pt = pl.getPt(i);
        // Builds a transform at p from rd with unit scale and inverts it, so the copy of pt is
        // expressed relative to that local frame before its y is tested.
        p = a.lotp(pt);
        rd = a.wTan(p);
        m.setToSRM(new Point3d(1, 1, 1), rd, p.asVector());
        m.invert();
        // A point with local y exactly 0 counts as head, so points on the axis line go to pl_head.
        if (0.0 <= new Point3d(pt).transformBy(m).y) {
		    pl_head.append(pt);
	    } else {
    		pl_sill.append(pt);
        }
    }
    return true;
}

/// <summary>
/// Builds one region per axis vertex by thickening it to width, trims it at the outer slices or at
/// splice joints, clips it to vl_frame when given, and stores the non-empty regions under typ, j,
/// "VLL". The axis itself may be shortened to the slice lines and is then stored as well.
/// </summary>
public static void cpl_front_calc_transom(DtaFilePointer obj, ref DataItem erg, string typ, int j, VertexArray vl_ax, double width, Vertex slice_left, Vertex slice_right, VertexArray vl_frame) {
    if (obj == null || erg == null || vl_ax == null || vl_ax.len() == 0) {
        return;
    }
    double splice = 0.0;
    // SPLICE stays 0 when the key is absent, which switches off all joint cuts below.
    obj.lobjGet(new object[] { "TRANSOM", typ, "SPLICE" }, ref splice);

    Vertex2Array vll = new Vertex2Array();
    for (int o = 0; o < vl_ax.len(); o++) {
        Vertex v = vl_ax.getVertex(o);
        // For HEAD the outer ends are pushed well past the frame, so the later slice and frame
        // clip decide the real length.
        if (typ == "HEAD") {
            if (o == 0) {
                Point3d p = null;
                // A straight end moves 5*width along the tangent; with width 50 that is 250 units
                // outward.
                if (v.bulg == 0.0) {
                    p = Main.polar(v.p1, v.wTan(v.p1), -5*width);
                } else {
                    p = v.center();
                    p.x -= v.radius();
                }
                v.setStartPoint(p);
            }
            if (o == vl_ax.len()-1) {
                Point3d p = null;
                if (v.bulg == 0.0) {
                    p = Main.polar(v.p2, v.wTan(v.p2), 5*width);
                } else {
                    p = v.center();
                    p.x += v.radius();
                }
                v.setEndPoint(p);
            }
        }
        // Main.gVlThick turns the single vertex into a closed outline; only its first VertexArray
        // is used.
        VertexArray tmp = Main.gVlThick(new VertexArray(v), width).getVertexArray(0);
        if (o == 0) {
            // The slice copy is lengthened by width at its start so it reaches across the whole
            // thickened outline before it cuts.
            if (slice_left != null) {
                Vertex slice = new Vertex(slice_left);
                slice.p1 = Main.polar(slice_left.p1, slice_left.wTan(slice_left.p1), -width);
                tmp = Main.gRegionSlice(new Vertex2Array(tmp), slice.reverse()).getVertexArray(0);

                // Achsanfang ggf. korrigieren
                Point3dArray pl = v.intersectWith(slice, VertexIntFlag.INSIDE);
                // The axis start is moved only when exactly one intersection exists; zero or
                // several hits leave it unchanged.
                if (pl.len() == 1) {
                    vl_ax.setStartPoint(pl.getPt(0));
                }

            }
        } else if (splice != 0.0) {
            Point3d pm = new Point3d(v.p1);
            // The cutting line runs across the piece, width to either side of the joint point, and
            // is then offset by half SPLICE, so both pieces at one joint use half of the value.
            Vertex slice = new Vertex(Main.polar(pm, Main.gVxWrad(v, pm), -width), Main.polar(pm, Main.gVxWrad(v, pm), width));
            slice.offset(0.5 * splice);
            tmp = Main.gRegionSlice(new Vertex2Array(tmp), slice).getVertexArray(0);
        }
        if (o == vl_ax.len()-1) {
            if (slice_right != null) {
                Vertex slice = new Vertex(slice_right);
                slice.p2 = Main.polar(slice_right.p2, slice_right.wTan(slice_right.p2), width);
                tmp = Main.gRegionSlice(new Vertex2Array(tmp), slice.reverse()).getVertexArray(0);

                // Achsende ggf. korrigieren
                Point3dArray  pl = v.intersectWith(slice, VertexIntFlag.INSIDE);
                if (pl.len() == 1) {
                    vl_ax.setEndPoint(pl.getPt(0));
                }
            }
        } else if (splice != 0.0) {
            // Same cut as at the start, but with the two end points swapped, so the line runs the
            // other way for the end of the piece.
            Point3d pm = new Point3d(v.p2);
            Vertex slice = new Vertex(Main.polar(pm, Main.gVxWrad(v, pm), width), Main.polar(pm, Main.gVxWrad(v, pm), -width));
            slice.offset(0.5 * splice);
            tmp = Main.gRegionSlice(new Vertex2Array(tmp), slice).getVertexArray(0);
        }
        // The clipped region replaces tmp only when the intersection succeeds and returns
        // something; otherwise the unclipped outline is kept.
        if (vl_frame != null) {
            Vertex3Array vl3_sect = new Vertex3Array();
            if (Main.gRegionSect(new Vertex2Array(vl_frame), new Vertex2Array(tmp), ref vl3_sect) && vl3_sect.len() > 0) {
                tmp = vl3_sect.getVertex2Array(0).getVertexArray(0);
            }
        }
        if (tmp.len() > 0) {
            vll.append(tmp);
        }
    }

    // AXIS is written only when a slice may have changed vl_ax; without slices the axis already
    // stored elsewhere is left alone.
    erg.set(new object[] { typ, j, "VLL" }, vll);
    if (slice_left != null || slice_right != null) {
        erg.set(new object[] { typ, j, "AXIS" }, vl_ax);
    }
}

/// <summary>
/// Builds the regions of mullion j. It reads width, gap, depth and splice from either the
/// per-mullion DIFFER entry or the shared OUT/INT settings, breaks axis0 at the splice heights,
/// thickens, clips and slices each piece, and stores axis, regions and bar/glazing settings under
/// MULLION, j.
/// </summary>
public static void cpl_front_calc_mullion(DtaFilePointer obj, ref DataItem erg, int j, Vertex axis0, VertexArray vl_ax, double[] splice_lst, Vertex head_slice_left, Vertex head_slice_right, Vertex sill_slice_left, Vertex sill_slice_right) {
    if (obj == null || erg == null) {
        return;
    }
    VertexArray vl_fr = new VertexArray();
    erg.get(new object[] { "FRAME", "VL" }, ref vl_fr);

    int hor = 0;
    int vert = 0;
    obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref hor);
    obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref vert);
    // Counts of intermediate transoms and mullions become the index of the last field line: INT
    // NBR 3 gives vert 4, so mullions 0 and 4 are outer.
    hor++;
    vert++;

    DataKey key_out = new DataKey();
    key_out.set(new object[] { "MULLION", "DIFFER", j });
    bool differ_out = obj.get(key_out) != null;
    // With vert 4, j 0 and 4 read OUT settings and j 1 to 3 read INT settings.
    string s_in_out = (j == 0 || j == vert) ? "OUT" : "INT";

    double width = 0;
    double splice = 0.0;
    double gap = 0.0;
    double glass = 0;
    double depth = 0;

    obj.lobjGet((differ_out ? new object[] { "MULLION", "DIFFER", j, "WIDTH" } : new object[] { "MULLION", s_in_out, "WIDTH" }), ref width);
    // SPLICE is always taken from the OUT/INT settings, even when DIFFER overrides width, gap and
    // depth.
    obj.lobjGet(new object[] { "MULLION", s_in_out, "SPLICE" }, ref splice);
    obj.lobjGet((differ_out ? new object[] { "MULLION", "DIFFER", j, "GAP" } : new object[] { "MULLION", s_in_out, "GAP" }), ref gap);

    // Width 60 and gap 5 give a glass value of 50.
    glass = width - (2*gap);

    obj.lobjGet((differ_out ? new object[] { "MULLION", "DIFFER", j, "DEPTH" } : new object[] { "MULLION", s_in_out, "DEPTH" }), ref depth);

    // Sill not Cell-Liste holen
    ArrayList sill_not_lst = cpl_front_cell_sill_not(obj);

    // gibt es einen Heavy-Head bzw. Sill, dann an der Stelle abschlagen
    bool flag_head = false;
    bool flag_sill = false;
    bool flag_head_store = false;
    bool flag_sill_store = false;
    double tw_head = 0.0;
    double tw_sill = 0.0;
    double ti = 0.0;
    // NBR is read into a bool; its value switches head and sill handling on or off.
    obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref flag_head);
    obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref flag_sill);
    if (flag_head) {
        string st = "";
        obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref st);
        flag_head_store = st == "STORE";

        key_out.set(new object[] { "TRANSOM", "DIFFER", hor });
        // The head transom width comes from the DIFFER entry at index hor, the sill width from the
        // one at index 0, matching the two ends of the transom numbering.
        obj.lobjGet(obj.get(key_out) != null ? new object[] { "TRANSOM", "DIFFER", hor, "WIDTH" } : new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref tw_head);
    }
    if (flag_sill) {
        string st = "";
        obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref st);
        flag_sill_store = st == "STORE";

        key_out.set(new object[] { "TRANSOM", "DIFFER", 0 });
        obj.lobjGet(obj.get(key_out) != null ? new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" } : new object[] { "TRANSOM", "SILL", "WIDTH" }, ref tw_sill);
        obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref ti);
    }

    // Spleiselinien
    Point3dArray splice_lst_out = new Point3dArray();
    // A splice height is kept only when the point at axis0's start x and that height lies on
    // vl_ax.
    foreach (double yi in splice_lst) {
        Point3d p = new Point3d(axis0.p1.x, yi);
        if (vl_ax.isPoint(p)) {
            splice_lst_out.append(p);
        }
    }

    // Achse0 auf den Spleiseln brechen
    VertexArray axis1 = new VertexArray(axis0);
    Vertex2Array axis1_vl = new Vertex2Array(axis1);
    // Without kept splice points, axis1_vl holds the whole axis as a single piece.
    if (splice_lst_out.len() > 0) {
        axis1_vl = Main.gVlBreak(axis1, splice_lst_out);
        vl_ax = Main.gVlSplit(vl_ax, splice_lst_out);
    }

    // Schnitt Pfosten
    Vertex slice_head = null;
    // Outer mullions take the slice given for their side; every other mullion gets a cut at the
    // head only for STORE style, at the frame vertex at index 2 offset by the head transom width.
    if (j == 0 && head_slice_left != null) {
        slice_head = head_slice_left;
    } else if (j == vert && head_slice_right != null) {
        slice_head = head_slice_right;
    } else if (flag_head && flag_head_store) {
        slice_head = cpl_front_mullion_slice_vx(axis0, width, vl_fr.getVertex(2).offset(-tw_head));
    }
    Vertex slice_sill = null;
    // The sill cut follows the first matching branch, so an outer slice always wins over the
    // sill_not_lst checks.
    if (j == 0 && sill_slice_left != null) {
        slice_sill = sill_slice_left;
    } else if (j == 0 && sill_not_lst.Contains(0)) {
    } else if (j == vert && sill_slice_right != null) {
        slice_sill = sill_slice_right;
    } else if (j == vert && sill_not_lst.Contains(j - 1)) {
    } else if (sill_not_lst.Contains(j) && sill_not_lst.Contains(j - 1)) {
    } else if (flag_sill && flag_sill_store) {
        // The STORE sill cut uses the frame vertex at index 0, offset by sill width plus inset,
        // and is reversed.
        slice_sill = cpl_front_mullion_slice_vx(axis0, width, vl_fr.getVertex(0).offset(-tw_sill-ti)).reverse();
    }

    Vertex2Array vll = new Vertex2Array();
    for (int i = 0; i < axis1_vl.len(); i++) {
        VertexArray tmp = axis1_vl.getVertexArray(i);
        // Only the top piece of an outer mullion whose side has a slice is raised.
        if (flag_head && flag_head_store && i == axis1_vl.len()-1 && (j == 0 && head_slice_left != null || j == vert && head_slice_right != null)) {
            double rough = 0.0;
            if (obj.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref rough) && rough > 0.0) {
                Vertex v = tmp.getVertex(tmp.len()-1);
                v.p2.y = rough;
                tmp.setVertexAt(tmp.len()-1,v);
            }
        }
        // With splice 10 and straight pieces, each start after a break moves 5 forward and each
        // end before a break moves 5 back, so neighbouring pieces leave a 10 unit gap.
        if (splice != 0.0) {
            // Anfangs- und Endpunkt Spleiseln
            if (i != 0) {
                Vertex v = tmp.getVertex(0);
                v.setStartPoint(Main.polar(v.p1, v.wTan(v.p1), 0.5 * splice));
                tmp.setVertexAt(0,v);
            }
            if (i != axis1_vl.len()-1) {
                Vertex v = tmp.getVertex(tmp.len()-1);
                v.setEndPoint(Main.polar(v.p2, tmp.getVertex(0).wTan(v.p2), -0.5 * splice));
                tmp.setVertexAt(tmp.len()-1,v);
            }
        }

        VertexArray tmp0 = Main.gVlThick(tmp, width).getVertexArray(0);

        Vertex3Array vl3_tmp1 = new Vertex3Array();
        // The frame clip result is used whenever gRegionSect reports success.
        if (Main.gRegionSect(new Vertex2Array(vl_fr), new Vertex2Array(tmp0), ref vl3_tmp1)) {
            tmp0 = vl3_tmp1.getVertex2Array(0).getVertexArray(0);
        }
        // The head cut is applied only if the outline actually crosses the slice line; the sill
        // cut is applied whenever a sill slice exists.
        if (slice_head != null && tmp0.intersectWith(new VertexArray(slice_head), VertexIntFlag.INSIDE).len() > 0) {
            tmp0 = Main.gRegionSlice(new Vertex2Array(tmp0), slice_head).getVertexArray(0);
        }
        if (slice_sill != null) {
            tmp0 = Main.gRegionSlice(new Vertex2Array(tmp0), slice_sill).getVertexArray(0);
        }
        vll.append(new Vertex2Array(tmp0));
    }


    // Achse verlängern/kürzen auf HeadSlc, SillSlc
    if (j == 0) {
        if (head_slice_left != null) {
            Point3dArray pl_tmp = vl_ax.getVertex(vl_ax.len()-1).intersectWith(head_slice_left, VertexIntFlag.INSIDE);
            if (pl_tmp.len() == 1) {
                vl_ax.setEndPoint(pl_tmp.getPt(0));
            }
        }
        if (sill_slice_left != null) {
            Point3dArray pl_tmp = vl_ax.getVertex(0).intersectWith(sill_slice_left, VertexIntFlag.INSIDE);
            if (pl_tmp.len() == 1) {
                vl_ax.setStartPoint(pl_tmp.getPt(0));
            }
        }
    } else if (j == vert) {
        if (head_slice_right != null) {
            Point3dArray pl_tmp = vl_ax.getVertex(vl_ax.len()-1).intersectWith(head_slice_right, VertexIntFlag.INSIDE);
            if (pl_tmp.len() == 1) {
                vl_ax.setEndPoint(pl_tmp.getPt(0));
            }
        }
        if (sill_slice_right != null) {
            Point3dArray pl_tmp = vl_ax.getVertex(0).intersectWith(sill_slice_right, VertexIntFlag.INSIDE);
            if (pl_tmp.len() == 1) {
                vl_ax.setStartPoint(pl_tmp.getPt(0));
            }
        }
    }

    // The AXIS and VLL entries are read back later by cpl_front_mullion_head_korr.
    erg.set(new object[] { "MULLION", j, "AXIS" }, vl_ax);
    erg.set(new object[] { "MULLION", j, "AXIS0" }, axis0);
    erg.set(new object[] { "MULLION", j, "VLL" }, vll);
    erg.set(new object[] { "MULLION", j, "WIDTH" }, width);
    erg.set(new object[] { "MULLION", j, "DEPTH" }, depth);
    erg.set(new object[] { "MULLION", j, "SPLICE" }, splice_lst_out);
    erg.set(new object[] { "MULLION", j, "GLASS" }, glass);

    // Bar and glazing entries are copied as returned by obj.get, including null when they are not
    // set.
    key_out.set(new object[] { "MULLION", s_in_out, "BAR", "OBJ" });
    erg.set(new object[] { "MULLION", j, "BAR", "OBJ" }, obj.get(key_out));

    key_out.set(new object[] { "MULLION", s_in_out, "BAR", "PARM" });
    erg.set(new object[] { "MULLION", j, "BAR", "PARM" }, obj.get(key_out));

    key_out.set(new object[] { "MULLION", s_in_out, "GLAZING", "OBJ" });
    erg.set(new object[] { "MULLION", j, "GLAZING", "OBJ" }, obj.get(key_out));

    key_out.set(new object[] { "MULLION", s_in_out, "GLAZING", "PARM" });
    erg.set(new object[] { "MULLION", j, "GLAZING", "PARM" }, obj.get(key_out));
}

/// <summary>
/// Merges hor neighbouring cells starting at index left into one region. Cells left+1 to left+hor-1
/// lose their VLL and AXIS entries, and the base cell receives a new four-point outline and an axis
/// reaching to the last merged cell's end.
/// </summary>
public static void cpl_front_calc_transom_union(ref DataItem erg, string typ, int i, int left, int hor) {
    if (erg == null) {
        return;
    }
    // HEAD and SILL cells are keyed by typ and column; other transoms by TRANSOM, column and row
    // i.
    object[] lst = (typ == "SILL" || typ == "HEAD")
    ? new object[] { typ, left }
    : new object[] { "TRANSOM", left, i };

    VertexArray axis0 = new VertexArray();
    VertexArray vl0 = new VertexArray();
    Vertex2Array vll = new Vertex2Array();

    // When the left cell has no axis, the nearest cell further left that has one becomes the base,
    // and its key replaces lst.
    if (!erg.get(CplArray.Append(lst, (object)"AXIS"), ref axis0)) {
        bool flag = false;
        // tmp is a copy of lst, so lst changes only when a cell with an axis is found.
        for (int l=left-1; l>=0; l--) {
            object[] tmp = (object[])lst.Clone();
            tmp[1] = l;
            if (erg.get(CplArray.Append(tmp, (object)"AXIS"), ref axis0)) {
                flag = true;
                lst = tmp;
                break;
            }
        }
        if (!flag) {
            axis0 = null;
        }
    }
    // vl0 stays empty when the base has no regions, so it adds no contour points later.
    if (erg.get(CplArray.Append(lst, (object)"VLL"), ref vll) && vll.len() > 0) {
        vl0 = vll.getVertexArray(0);
    }

    // Verbindungspunkte   
    Point3dArray pl_top = new Point3dArray();
    Point3dArray pl_bot = new Point3dArray();

    // Achse und VL auf Basis der Felder aufbauen, anschließend die Punkte sortieren
    for (int n=1; n<hor; n++) {
        object[] LstF = (typ == "SILL" || typ == "HEAD")
        ? new object[] { typ, left + n }
        : new object[] { "TRANSOM",left + n, i };

        VertexArray axis1 = new VertexArray();
        VertexArray vl1 = new VertexArray();
        Vertex2Array vll_tmp = new Vertex2Array();

        if (erg.get(CplArray.Append(LstF, (object)"AXIS"), ref axis1)) {
            // If no base axis was found, the first merged cell's axis becomes the base, while the
            // result is still written under the original key.
            if (axis0 == null) {
                axis0 = new VertexArray(axis1);
            }
            if (erg.get(CplArray.Append(LstF, (object)"VLL"), ref vll_tmp) && vll_tmp.len() > 0) {
                vl1 = vll_tmp.getVertexArray(0);
            }
            // The base axis is stretched so its last vertex ends where the merged cell's axis
            // ends.
            if (axis0 != null) {
                Vertex v = axis0.getVertex(axis0.len()-1);
                v.setEndPoint(axis1.getVertex(axis1.len()-1).p2);
                axis0.setVertexAt(axis0.len()-1,v);
            }
            Point3dArray pl = vl1.pts();
            // Points of each merged cell are sorted by that cell's own axis and added to the
            // shared top and bottom lists.
            cpl_front_calc_transom_pl(pl,axis1,ref pl_top,ref pl_bot);
            erg.set(CplArray.Append(LstF, (object)"VLL"), (object)null);
            erg.set(CplArray.Append(LstF, (object)"AXIS"), (object)null);
        }
    }

    // Nothing is written when no axis was found among the base or merged cells.
    if (axis0 != null) {
        Point3dArray pl = vl0.pts();
        cpl_front_calc_transom_pl(pl,axis0,ref pl_top,ref pl_bot);

        // Konturpunkte sortieren
        Vertex vxi = axis0.getVertex(0);
        // Sorting along the first base axis vertex puts the two outer points of each side at index
        // 0 and at the last index.
        pl_top = Main.gPlSortVx(pl_top, vxi);
        pl_bot = Main.gPlSortVx(pl_bot, vxi);

        // Brüstung ggf. konvex -> dann Wert negativ
        double bg_top = 0.0;
        double bg_bot = 0.0;
        // Only an axis with bulge above 0.001 in magnitude gets arcs; a straight axis leaves both
        // bulges 0 and the outline straight.
        if (Math.Abs(vxi.bulg) > 0.001) {
            Point3d pm = vxi.center();
            bg_top = Main.gArcmpBulg(pm, pl_top.getPt(pl_top.len()-1), pl_top.getPt(0));
            bg_bot = Main.gArcmpBulg(pm, pl_bot.getPt(pl_bot.len() - 1), pl_bot.getPt(0));
        }

        // Abschluss-Polygon aus den Konturpunkten bilden
        vl0 = new VertexArray();
        vl0.append(new Vertex(pl_top.getPt(0), pl_bot.getPt(0)));
        vl0.append(pl_bot.getPt(pl_bot.len()-1), -bg_bot);
        vl0.append(pl_top.getPt(pl_top.len()-1));
        vl0.append(pl_top.getPt(0), bg_top);

        erg.set(CplArray.Append(lst, (object)"VLL"), new Vertex2Array(vl0));
        erg.set(CplArray.Append(lst, (object)"AXIS"), axis0);
    }

}

/// <summary>
/// Extends the head end of mullions that border head_not cells. Each such mullion's axis is moved
/// to the frame vertex at index 2, and a strip of the mullion's width is joined onto those of its
/// regions it overlaps.
/// </summary>
public static void cpl_front_mullion_head_korr(DtaFilePointer obj, ref DataItem erg) {
    if (obj == null || erg == null) {
        return;
    }

    bool flag = false;
    obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref flag);
    if (!flag) {
        return;
    }

    // nur wenn Nut vorhanden ist !
    bool flag_str = false;
    double d_head = 0.0;
    string st = "";
    obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref st);
    flag_str = st == "STORE";
    obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref d_head);

    // Continues for STORE style, or when the head inset is 0.
    if (!flag_str && d_head != 0.0) {
        return;
    }

    // Lifts
    ArrayList head_not_lst = cpl_front_cell_head_not(obj);
    if (head_not_lst.Count == 0) {
        return;
    }

    // o_lft holds the intermediate transom count and is compared with cell row ranges below.
    int o_lft = 0;
    obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref o_lft);
    int o_rgt = 0;

    DataKey key = new DataKey();
    key.set("MULLION");
    DataItem ti = erg.get(key);
    object[] tl = new object[] { };
    if (ti != null && ti.isDir()) {
        ti.getKeyList(ref tl);
    }
    // o_rgt becomes the largest integer key under erg's MULLION entry, or 0 when there is none.
    foreach (object o in tl) {
        if (o.GetType() == typeof(int) && o_rgt < (int)o) {
            o_rgt = (int)o;
        }
    }

    ArrayList lo_i_lst = new ArrayList();
    key.set("FIELD");
    DataItem VF0 = obj.get(key);
    object[] L_VF1 = new object[] { };
    if (VF0 != null && VF0.isDir()) {
        VF0.getKeyList(ref L_VF1);
    }
    // FIELD is walked as column, then row, then cell; keys that are not int are skipped at both
    // levels.
    for (int x=0; x<L_VF1.Length; x++) {
        if (L_VF1[x].GetType() != typeof(int)) {
            continue;
        }
        int o0 = (int)L_VF1[x];
        key.set(o0);
        DataItem VF1 = VF0.get(key);
        if (VF1 != null && VF1.isDir()) {
            object[] L_VF2 = new object[] { };
            VF1.getKeyList(ref L_VF2);
            for (int y=0; y<L_VF2.Length; y++) {
                if (L_VF2[y].GetType() != typeof(int)) {
                    continue;
                }
                int z = (int)L_VF2[y];
                key.set(z);
                DataItem VF2 = VF1.get(key);
                if (VF2 != null && VF2.isDir()) {
                    bool is_head = false;
                    VF2.get("IS_HEAD", ref is_head);
                    if (is_head) {
                        continue;
                    }
                    int ver = 0;
                    VF2.get("VER", ref ver);
                    // max1 is the last row the cell covers: row 1 with VER 2 gives 2, so with
                    // o_lft 2 the cell is kept, while VER 1 gives 1 and the cell is skipped.
                    int max1 = z + ver - 1;
                    if (o_lft > max1) {
                        continue;
                    }
                    int hor = 0;
                    VF2.get("HOR", ref hor);
                    // The cell's right mullion index is capped at o_rgt, so a cell extending past
                    // the last stored mullion maps to it.
                    int min2 = Math.Min(o0 + hor, o_rgt);

                    // Mittelpfosten ist angrenzend an Lifte
                    if (o0 == 0 || head_not_lst.Contains(o0 - 1)) {
                        Main.appendUniq(ref lo_i_lst, o0);
                    }
                    // The right mullion is collected when it is the last mullion or the cell to
                    // its right is in head_not_lst.
                    if ((min2 == o_rgt) || head_not_lst.Contains(min2)) {
                        Main.appendUniq(ref lo_i_lst, min2);
                    }
                }
            }
        }
    }
    if (lo_i_lst.Count == 0) {
        return;
    }

    VertexArray vl_fr = new VertexArray();
    erg.get(new object[] { "FRAME", "VL" }, ref vl_fr);
    Vertex slice1 = vl_fr.getVertex(2);
    double tw = 0.0;
    // Index o_lft+1 is the head transom's DIFFER index, the same as hor in cpl_front_calc_mullion.
    key.set(new object[] { "TRANSOM", "DIFFER", o_lft + 1 });
    if (obj.get(key) != null) {
        obj.lobjGet(new object[] { "TRANSOM", "DIFFER", o_lft + 1, "WIDTH" }, ref tw);
    } else {
        obj.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref tw);
    }
    lo_i_lst.Sort();

    foreach (int i in lo_i_lst) {
        VertexArray vl_ax = new VertexArray();
        Vertex axis0 = new Vertex();
        Vertex2Array vll = new Vertex2Array();
        double bd = 0.0;
        erg.get(new object[] { "MULLION", i, "AXIS" }, ref vl_ax);
        erg.get(new object[] { "MULLION", i, "AXIS0" }, ref axis0);
        erg.get(new object[] { "MULLION", i, "VLL" }, ref vll);
        erg.get(new object[] { "MULLION", i, "WIDTH" }, ref bd);

        Point3d p01 = new Point3d();
        // When the frame head vertex and axis0 have no intersection near axis0's end, that end
        // point is used unchanged.
        if (!slice1.intNear(axis0, axis0.p2, ref p01)) {
            p01 = axis0.p2;
        }
        Vertex v1 = vl_ax.getVertex(vl_ax.len()-1);
        v1.setEndPoint(p01);
        vl_ax.setVertexAt(vl_ax.len()-1,v1);
        axis0.setEndPoint(p01);

        // The extension runs from midway along the top axis segment up to half the head transom
        // width above the new end point, and is later clipped to the frame.
        Point3d p51 = p01.move(new Vector3d(0,0.5*(v1.p1.y+p01.y)-p01.y));
        Point3d p52 = p01.move(new Vector3d(0,0.5*tw));
        Vertex vxi = new Vertex(p51,p52);
        // Worked example: segment start y 2000, new end y 3000 and tw 80 give a strip from y 2500
        // to 3040 before clipping.
        VertexArray vl_tmp1 = Main.gVlThick(new VertexArray(vxi),bd).getVertexArray(0);
        Vertex3Array vl3_tmp1 = new Vertex3Array();
        if (Main.gRegionSect(new Vertex2Array(vl_fr), new Vertex2Array(vl_tmp1),ref vl3_tmp1)) {
            vl_tmp1 = vl3_tmp1.getVertex2Array(0).getVertexArray(0);
        }
        // Each region that the strip overlaps is replaced by its union with the strip, or by an
        // empty outline if the union fails; regions it does not touch stay as they are.
        for (int j=0; j<vll.len(); j++)  {
            VertexArray vl_tmp2 = vll.getVertexArray(j);
            if (vl_tmp1.intersectWith(vl_tmp2, VertexIntFlag.INSIDE).len() > 0) {
                VertexArray vl_tmp3 = new VertexArray();
                if (Main.gRegionUnion(new Vertex2Array(vl_tmp1), new Vertex2Array(vl_tmp2), ref vl3_tmp1)) {
                    vl_tmp3 = vl3_tmp1.getVertex2Array(0).getVertexArray(0);
                }
                vll.setVertexArrayAt(j,vl_tmp3);
            }
        }
        // Writing AXIS and AXIS0 back keeps the stored axis consistent with the extended regions.
        erg.set(new object[] { "MULLION", i, "VLL" }, vll);
        erg.set(new object[] { "MULLION", i, "AXIS" }, vl_ax);
        erg.set(new object[] { "MULLION", i, "AXIS0" }, axis0);
    }
}
	
}
}
