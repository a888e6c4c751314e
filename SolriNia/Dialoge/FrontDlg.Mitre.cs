/*
 * Computes facade geometry and reads facade data from a DtaFilePointer, using key paths such as
 * TRANSOM/HEAD/WIDTH, where a DIFFER entry for a single member overrides its group default. Two
 * functions build the mitre cut line where the head or sill transom meets the left or right outer
 * mullion. The other helpers collect depth and splice values per member group, extend a vertex
 * across a thickened axis, split field numbers into consecutive runs, and find the greatest member
 * depth. All methods are static and hold no state; results come back as return values or through
 * ref parameters.
 */
using System;
using System.Collections;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// CplForm mit individuellen Funktionen für die Bearbeitung einer Fassade
    /// </summary>
    public partial class FrontDlg : SolriNia.Basics.CplForm
    {
        #region FrontFrameSlice
        /// <summary>
        /// Builds the cut line for the corner between the head transom (vl_frame index 2) and the
        /// left (index 3) or right (index 1) mullion. It returns true and sets slice only if the
        /// head exists and is STORE style or has zero inset. imp is set to true when the two
        /// members meet tangentially and a plain cut is used, and to false for an angled mitre.
        /// </summary>
        public static bool cpl_front_head_mitre(DtaFilePointer obj, VertexArray vl_frame, string side, ref bool imp, ref Vertex slice)
        {
            // && binds tighter than ||, so the method leaves on a null obj, on fewer than 4 frame
            // vertices, or on a side other than exactly "LEFT" or "RIGHT".
            if (obj == null || vl_frame.len() < 4 || side != "LEFT" && side != "RIGHT") return false;

            bool bNbr = false;
            string style = "";
            double inset = 0.0;
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref bNbr);
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref style);
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref inset);
            bool is_store = style == "STORE";
            // A head with a nonzero inset and a non-STORE style gets no mitre, and the method
            // falls through to return false.
            if (bNbr && (is_store || inset == 0.0))
            {
                int iNbr = 0;
                obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref iNbr);
                // The sill is transom 0 and the intermediates are 1..NBR, so the head's index is
                // NBR + 1; with 3 intermediate transoms, DIFFER 4 is checked.
                ++iNbr;
                double t1 = 0.0;
                DataKey dk = new DataKey();
                dk.set(new object[] { "TRANSOM", "DIFFER", iNbr });
                // A DIFFER entry for this member supplies its own width; otherwise the group's
                // HEAD width is used.
                if (obj.get(dk) != null)
                {
                    obj.lobjGet(new object[] { "TRANSOM", "DIFFER", iNbr, "WIDTH" }, ref t1);
                }
                else
                {
                    obj.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref t1);
                }

                int iMul = 0;
                obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref iMul);
                ++iMul;
                double t2 = 0.0;
                // The left outer mullion is index 0 and the right one is INT NBR + 1; with 2
                // intermediate mullions, the right one is 3.
                int iM = side == "LEFT" ? 0 : iMul;
                dk.set(new object[] { "MULLION", "DIFFER", iM });
                if (obj.get(dk) != null)
                {
                    obj.lobjGet(new object[] { "MULLION", "DIFFER", iM, "WIDTH" }, ref t2);
                }
                else
                {
                    obj.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref t2);
                }

                Vertex trans = vl_frame.getVertex(2);
                if (side == "LEFT")
                {
                    Vertex mull_l = vl_frame.getVertex(3);
                    // The left corner is taken as the start point of the left mullion vertex.
                    Point3d p_end = new Point3d(mull_l.p1);

                    // If head and mullion are tangent at the corner, no mitre is needed: the slice
                    // is a straight segment t2 long in +x from the corner.
                    if (Main.gVxIsTang(trans, mull_l, p_end))
                    {
                        Point3d ps = new Point3d(p_end);
                        ps.x += t2;
                        imp = true;
                        slice = new Vertex(p_end, ps);
                        return true;
                    }

                    // Offsetting both members by the negative of their widths gives their inner
                    // edges; where these cross, ps, is the inner corner of the joint.
                    Vertex parL1 = new Vertex(trans);
                    parL1.offset(-t1);
                    Vertex parL2 = new Vertex(mull_l);
                    parL2.offset(-t2);
                    Point3dArray parLPf = parL1.intersectWith(parL2);
                    if (parLPf.len() > 0)
                    {
                        Point3d ps = parLPf.getPt(0);
                        // xPar is the midpoint of two points t2 along each member's tangent at the
                        // corner, so the angle from p_end to it gives the bisecting direction of
                        // the mitre.
                        Point3d xPar = Main.gMidp3d(Main.polar(p_end, trans.wTan(p_end), -t2), Main.polar(p_end, mull_l.wTan(p_end), t2));
                        double angle = Main.angle(p_end, xPar);
                        VertexArray rA = new VertexArray();
                        rA.append(trans);
                        rA.append(mull_l);
                        VertexArray lA = new VertexArray();
                        // A line through ps along the bisector, reaching 5*(t1+t2) each way (550
                        // for t1=50, t2=60), is long enough to cross the outer member edges.
                        lA.append(new Vertex(Main.polar(ps, angle, 5 * (t2 + t1)), Main.polar(ps, angle, -5 * (t2 + t1))));
                        Point3dArray ptA = rA.intersectWith(lA);
                        if (ptA.len() > 0)
                        {
                            // The first crossing with head or mullion is the outer mitre point;
                            // the left slice runs from there to the inner corner ps.
                            xPar = ptA.getPt(0);
                            imp = false;
                            slice = new Vertex(xPar, ps);
                            return true;
                        }
                    }
                }
                else if (side == "RIGHT")
                {
                    Vertex mull_r = vl_frame.getVertex(1);
                    // The right corner is the end point of the right mullion vertex, and the
                    // tangent shortcut below steps t2 in -x instead.
                    Point3d p_end = new Point3d(mull_r.p2);

                    if (Main.gVxIsTang(trans, mull_r, p_end))
                    {
                        Point3d ps = new Point3d(p_end);
                        ps.x -= t2;
                        imp = true;
                        slice = new Vertex(ps, p_end);
                        return true;
                    }

                    Vertex parL1 = new Vertex(trans);
                    parL1.offset(-t1);
                    Vertex parL2 = new Vertex(mull_r);
                    parL2.offset(-t2);
                    Point3dArray parLPf = parL1.intersectWith(parL2);
                    if (parLPf.len() > 0)
                    {
                        Point3d ps = parLPf.getPt(0);
                        Point3d xPar = Main.gMidp3d(Main.polar(p_end, trans.wTan(p_end), -t2), Main.polar(p_end, mull_r.wTan(p_end), t2));
                        double angle = Main.angle(p_end, xPar);
                        VertexArray lA = new VertexArray();
                        lA.append(mull_r);
                        lA.append(trans);
                        VertexArray rA = new VertexArray();
                        rA.append(new Vertex(Main.polar(ps, angle, 5 * (t2 + t1)), Main.polar(ps, angle, -5 * (t2 + t1))));
                        Point3dArray ptA = lA.intersectWith(rA);
                        if (ptA.len() > 0)
                        {
                            xPar = ptA.getPt(0);
                            imp = false;
                            // The right slice runs from ps to the outer point, the reverse of the
                            // left side's direction.
                            slice = new Vertex(ps, xPar);
                            return true;
                        }
                    }
                }
            }
            // Reached when the head does not qualify or no intersection is found; slice and imp
            // are then left as passed in.
            return false;
        }
        
        /// <summary>
        /// Sill counterpart of cpl_front_head_mitre: it uses vl_frame index 0, transom DIFFER 0 and
        /// the SILL settings. It has no tangent shortcut and no imp output. It returns true only
        /// when both intersections are found.
        /// </summary>
        public static bool cpl_front_sill_mitre(DtaFilePointer obj, VertexArray vl_frame, string side, ref Vertex slice)
        {
            if (obj == null || vl_frame.len() < 4 || side != "LEFT" && side != "RIGHT") return false;

            bool bNbr = false;
            string style = "";
            double inset = 0.0;
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref bNbr);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref style);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref inset);
            bool is_store = style == "STORE";
            if (bNbr && (is_store || inset == 0.0))
            {
                double t1 = 0.0;
                DataKey dk = new DataKey();
                dk.set(new object[] { "TRANSOM", "DIFFER", 0 });
                if (obj.get(dk) != null)
                {
                    obj.lobjGet(new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" }, ref t1);
                }
                else
                {
                    obj.lobjGet(new object[] { "TRANSOM", "SILL", "WIDTH" }, ref t1);
                }

                int iMul = 0;
                obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref iMul);
                ++iMul;
                double t2 = 0.0;
                int iM = side == "LEFT" ? 0 : iMul;
                dk.set(new object[] { "MULLION", "DIFFER", iM });
                if (obj.get(dk) != null)
                {
                    obj.lobjGet(new object[] { "MULLION", "DIFFER", iM, "WIDTH" }, ref t2);
                }
                else
                {
                    obj.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref t2);
                }

                Vertex sill = vl_frame.getVertex(0);
                if (side == "LEFT")
                {
                    Vertex mull_l = vl_frame.getVertex(3);
                    // At the sill, the left corner is the end point of the left mullion vertex,
                    // the opposite end from the head case.
                    Point3d p_end = new Point3d(mull_l.p2);

                    Vertex parL1 = new Vertex(sill);
                    parL1.offset(-t1);
                    Vertex parL2 = new Vertex(mull_l);
                    parL2.offset(-t2);
                    Point3dArray parLPf = parL1.intersectWith(parL2);
                    if (parLPf.len() > 0)
                    {
                        Point3d ps = parLPf.getPt(0);
                        Point3d xPar = Main.gMidp3d(Main.polar(p_end, sill.wTan(p_end), -t2), Main.polar(p_end, mull_l.wTan(p_end), t2));
                        double angle = Main.angle(p_end, xPar);
                        VertexArray rA = new VertexArray();
                        rA.append(sill);
                        rA.append(mull_l);
                        VertexArray lA = new VertexArray();
                        lA.append(new Vertex(Main.polar(ps, angle, 5 * (t2 + t1)), Main.polar(ps, angle, -5 * (t2 + t1))));
                        Point3dArray ptA = rA.intersectWith(lA);
                        if (ptA.len() > 0)
                        {
                            xPar = ptA.getPt(0);
                            // The left sill slice runs from the inner corner ps to the outer
                            // point, opposite to the left head slice.
                            slice = new Vertex(ps, xPar);
                            return true;
                        }
                    }
                }
                else if (side == "RIGHT")
                {
                    Vertex mull_r = vl_frame.getVertex(1);
                    // The right sill corner is the start point of the right mullion vertex.
                    Point3d p_end = new Point3d(mull_r.p1);

                    Vertex parL1 = new Vertex(sill);
                    parL1.offset(-t1);
                    Vertex parL2 = new Vertex(mull_r);
                    parL2.offset(-t2);
                    Point3dArray parLPf = parL1.intersectWith(parL2);
                    if (parLPf.len() > 0)
                    {
                        Point3d ps = parLPf.getPt(0);
                        // Here the sill tangent is taken with +t2 and the mullion tangent with
                        // -t2, the reverse of the sign pattern at the other three corners.
                        Point3d xPar = Main.gMidp3d(Main.polar(p_end, sill.wTan(p_end), t2), Main.polar(p_end, mull_r.wTan(p_end), -t2));
                        double angle = Main.angle(p_end, xPar);
                        VertexArray lA = new VertexArray();
                        lA.append(mull_r);
                        lA.append(sill);
                        VertexArray rA = new VertexArray();
                        rA.append(new Vertex(Main.polar(ps, angle, 5 * (t2 + t1)), Main.polar(ps, angle, -5 * (t2 + t1))));
                        Point3dArray ptA = lA.intersectWith(rA);
                        if (ptA.len() > 0)
                        {
                            xPar = ptA.getPt(0);
                            slice = new Vertex(xPar, ps);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region DialogHelpFunctions
        /// <summary>
        /// Erzeugt die Key/Value-Paare aus den Splice-Daten einer Fassade
        /// </summary>
        /// <param name="obj">Datenobjekt einer Fassade</param>
        /// <param name="typ">MULLION oder TRANSOM</param>
        /// <returns>DataItem</returns>
        public static DataItem cpl_front_depth_splice(DtaFilePointer obj, string typ)
        {
            // Result layout: per label (INT/OUT for mullions, SILL/HEAD/INT for transoms), a DEPTH
            // array of the distinct depths met and a SPLICE value. An empty item comes back for a
            // null obj or when the AXIS distance data is not a directory.
            DataItem hT = new DataItem();
            if (obj == null) return hT;

            int[] iFld = new int[0];
            int iMax = 0;
            DataItem lT = cpl_front_dist_to_mode(obj, typ, "AXIS");
            if (lT == null || !lT.isDir()) return hT;

            object[] iKey = new object[0];
            lT.getKeyList(ref iKey);
            // Only integer keys count as member indexes; the largest, iMax, is treated as the last
            // outer member.
            foreach (object o in iKey)
            {
                if (o.GetType() == typeof(int))
                {
                    int i = (int)o;
                    iFld = CplArray.Append(iFld, i);
                    if (i > iMax) iMax = i;
                }
            }
            if (typ == "MULLION")
            {
                double int_s = 0.0, out_s = 0.0;
                obj.lobjGet(new object[] { typ, "INT", "SPLICE" }, ref int_s);
                obj.lobjGet(new object[] { typ, "OUT", "SPLICE" }, ref out_s);
                foreach (int i in iFld)
                {
                    // If inner and outer splice are equal, every mullion is grouped under INT.
                    // Otherwise members 0 and iMax go under OUT: for keys 0..3, 0 and 3 are OUT
                    // and 1 and 2 are INT.
                    string lab = int_s == out_s ? "INT" : i == 0 || i == iMax ? "OUT" : "INT";
                    double td = 0.0;
                    DataKey dk = new DataKey();
                    dk.set(new object[] { typ, "DIFFER", i });
                    // The depth comes from the member's DIFFER entry if present; otherwise outer
                    // members use OUT depth and the rest use INT depth.
                    if (obj.get(dk) != null)
                    {
                        obj.lobjGet(new object[] { typ, "DIFFER", i, "DEPTH" }, ref td);
                    }
                    else if (i == 0 || i == iMax)
                    {
                        obj.lobjGet(new object[] { typ, "OUT", "DEPTH" }, ref td);
                    }
                    else
                    {
                        obj.lobjGet(new object[] { typ, "INT", "DEPTH" }, ref td);
                    }
                    double ts = 0.0;
                    obj.lobjGet(new object[] { typ, lab, "SPLICE" }, ref ts);
                    double[] tdl = new double[0];
                    hT.get(new object[] { lab, "DEPTH" }, ref tdl);
                    // Each depth is added once per label, in the order the members are met, so the
                    // arrays hold no duplicates.
                    if (!CplArray.Contains(tdl, td) || tdl.Length == 0)
                    {
                        tdl = CplArray.Append(tdl, td);
                        hT.set(new object[] { lab, "DEPTH" }, tdl);
                    }
                    // SPLICE is rewritten on every pass with the label's group value, so the last
                    // write holds the same value as the first.
                    hT.set(new object[] { lab, "SPLICE" }, ts);
                }
            }
            else if (typ == "TRANSOM")
            {
                foreach (int i in iFld)
                {
                    // Index 0 is checked first, so when iMax is 0 the single transom counts as
                    // SILL, not HEAD.
                    string lab = i == 0 ? "SILL" : i == iMax ? "HEAD" : "INT";
                    double td = 0.0;
                    DataKey dk = new DataKey();
                    dk.set(new object[] { typ, "DIFFER", i });
                    if (obj.get(dk) != null)
                    {
                        obj.lobjGet(new object[] { typ, "DIFFER", i, "DEPTH" }, ref td);
                    }
                    else if (i == 0)
                    {
                        obj.lobjGet(new object[] { typ, "SILL", "DEPTH" }, ref td);
                    }
                    else if (i == iMax)
                    {
                        obj.lobjGet(new object[] { typ, "HEAD", "DEPTH" }, ref td);
                    }
                    else
                    {
                        obj.lobjGet(new object[] { typ, "INT", "DEPTH" }, ref td);
                    }
                    double ts = 0.0;
                    obj.lobjGet(new object[] { typ, lab, "SPLICE" }, ref ts);
                    double[] tdl = new double[0];
                    hT.get(new object[] { lab, "DEPTH" }, ref tdl);
                    if (!CplArray.Contains(tdl, td) || tdl.Length == 0)
                    {
                        tdl = CplArray.Append(tdl, td);
                        hT.set(new object[] { lab, "DEPTH" }, tdl);
                    }
                    hT.set(new object[] { lab, "SPLICE" }, ts);
                }
            }
            return hT;
        }

        /// <summary>
        /// Gibt einen Vertex der verlängerten Pfostenbreite an der Stelle eines Vertex zurück
        /// </summary>
        /// <param name="axis">Axis: Vertex des aktuellen Fassadensegments</param>
        /// <param name="width">Double: verlängerte Breite</param>
        /// <param name="vx">Intersektion Vertex des Pfostens</param>
        /// <returns>Vertex</returns>
        public static Vertex cpl_front_mullion_slice_vx(Vertex axis, double width, Vertex vx)
        {
            // The first vertex array from thickening the axis by width is the outline that the
            // extended member is cut against.
            VertexArray lV = Main.gVlThick(new VertexArray(axis), width).getVertexArray(0);
            Vertex ps = new Vertex(vx);
            if (vx.bulg == 0)
            {
                // A straight vx is stretched 5*width past both ends along its own tangent, so it
                // surely crosses the thickened outline.
                Point3d p = Main.polar(vx.p1, vx.wTan(vx.p1), -5 * width);
                ps.setStartPoint(p);
                p = Main.polar(vx.p2, vx.wTan(vx.p2), 5 * width);
                ps.setEndPoint(p);
            }
            else
            {
                // For an arc, a bulge-1.0 vertex is built between the points r to the right and
                // left of the centre, on the same circle as vx.
                Point3d c = vx.center();
                Point3d pl = new Point3d(c);
                Point3d pr = new Point3d(c);
                double r = vx.radius();
                pl.x += r;
                pr.x -= r;
                ps = new Vertex(pl, pr, 1.0);
            }
            Point3dArray pA = lV.intersectWith(new VertexArray(ps));
            pA.sort();
            // After sorting, the first and last intersections bound the slice; with a single
            // intersection, start and end coincide.
            return new Vertex(pA.getPt(0), pA.getPt(pA.len() > 0 ? pA.len() - 1 : 0));
        }

        /// <summary>
        /// Zerlegt die Feldnummern in Unter-Arrays aufeinanderfolgender Nummern in aufsteigender Reihenfolge
        /// </summary>
        /// <param name="fields">Feldnummern</param>
        /// <param name="locked">Zu entfernende Nummern</param>
        /// <returns>ArrayList</returns>
        public static ArrayList cpl_front_cell_segm(object[] fields, ArrayList locked)
        {
            // A null locked list is treated as empty.
            if (locked == null) locked = new ArrayList();

            // Locked numbers are removed and the rest are sorted; the loop casts each entry to
            // int, so fields must hold ints.
            fields = CplArray.SetNot(fields, locked.ToArray());
            System.Array.Sort(fields);
            ArrayList res = new ArrayList();
            foreach (int i in fields)
            {
                if (res.Count == 0)
                {
                    res.Add(new int[] { i });
                    continue;
                }
                int[] a = (int[])res[res.Count - 1];
                // A number one greater than the current run's last number extends that run. For
                // fields {5,1,2,4,7} with locked {4}, the result is [1,2], [5], [7].
                if (i == a[a.Length - 1] + 1) res[res.Count - 1] = CplArray.Append(a, i);
                else res.Add(new int[] { i });
            }
            return res;
        }

        /// <summary>
        /// Gibt die maximale Tiefe der angelegten Pfosten und Riegel zurück
        /// </summary>
        /// <param name="obj">DtaFilePointer</param>
        /// <returns>Double</returns>
        public static double cpl_front_depth_max(DtaFilePointer obj)
        {
            // Returns 0 for a null obj; with no readable depths, the result also stays 0.
            if (obj == null) return 0;
            double tMax = 0;
            int iMul = 0;
            obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref iMul);
            double tIn = 0.0;
            double tOu = 0.0;
            obj.lobjGet(new object[] { "MULLION", "INT", "DEPTH" }, ref tIn);
            obj.lobjGet(new object[] { "MULLION", "OUT", "DEPTH" }, ref tOu);
            // Mullions run from 0 to iMul+1. A DIFFER depth wins when lobjGet reports success;
            // otherwise the two outer indexes take OUT depth and the others INT depth.
            for (int i = 0; i < iMul + 2; ++i)
            {
                double tD = 0.0;
                if (!obj.lobjGet(new object[] { "MULLION", "DIFFER", i, "DEPTH" }, ref tD))
                {
                    if (i == 0 || i == iMul + 1) tD = tOu;
                    else tD = tIn;
                }
                if (tMax < tD) tMax = tD;
            }
            // iTra starts at the mullion count and is replaced by TRANSOM INT NBR when lobjGet
            // sets it.
            int iTra = iMul;
            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref iTra);
            double toI = 0.0;
            obj.lobjGet(new object[] { "TRANSOM", "INT", "DEPTH" }, ref toI);
            for (int i = 0; i < iTra + 2; ++i)
            {
                double tD = 0.0;
                if (!obj.lobjGet(new object[] { "TRANSOM", "DIFFER", i, "DEPTH" }, ref tD))
                {
                    // Sill and head depths count only when their NBR flag is set; otherwise tD
                    // stays 0 and cannot raise the maximum.
                    if (i == 0)
                    {
                        bool bNbr = false;
                        obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref bNbr);
                        if (bNbr) obj.lobjGet(new object[] { "TRANSOM", "SILL", "DEPTH" }, ref tD);
                    }
                    else if (i == iTra + 1)
                    {
                        bool bNbr = false;
                        obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref bNbr);
                        if (bNbr) obj.lobjGet(new object[] { "TRANSOM", "HEAD", "DEPTH" }, ref tD);
                    }
                    else tD = toI;
                }
                if (tMax < tD) tMax = tD;
            }
            return tMax;
        }
        #endregion
    }
}
