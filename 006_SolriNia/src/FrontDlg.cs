/*
 * Computes profile geometry for a facade of vertical mullions, horizontal transoms and side
 * receptors. It reads configuration values from a DtaFilePointer and geometry already stored in a
 * DataItem. cpl_front_calc_sect_hor is the main path: it places a projection line below the
 * drawing and lays mullion and receptor outlines on it. It then gets the distinct transom depths
 * and splices from cpl_front_depth_splice and passes each to calc_sect_hor_other or
 * calc_sect_hor_cont, which all write into the SECT_HOR branch of the same DataItem.
 * cpl_front_depth_max supplies part of the offset, and the other static helpers compute a sill
 * mitre, a clipped slice vertex and runs of consecutive cell numbers.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Cpl_Net;
using SolriNia;
using SolriNia.Basics;

namespace SolriNia
{
    namespace Dialoge
    {
        public partial class FrontDlg : CplForm
        {
            //******************************************************************************
            //  Abschrägung unterer Riegel-Pfosten im Profil links/rechts berechnen.
            //******************************************************************************
            public static bool cpl_front_sill_mitre(DtaFilePointer obj, VertexArray vl_frame, string side, ref Vertex slice)
            {
                // The result stays false, and slice is left untouched, unless both intersections
                // below succeed.
                bool erg = false;
                // Preconditions are a data object, a frame of at least four edges, and side
                // spelled exactly LEFT or RIGHT. Anything else returns false at once.
                if (obj == null || vl_frame.len() < 4 || (side != "LEFT" && side != "RIGHT"))
                {
                    return erg;
                }
                // Konstruktionstyp ********************************************************
                bool for_sill = false;
                string style = "";
                double inset = 0;
                obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref for_sill);
                obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref style);
                obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref inset);
                bool storeno = style == "STORE";
                // A mitre is computed only when the sill flag is set and the sill either has STORE
                // style or zero inset. Otherwise the method falls through and returns false.
                if (for_sill == true && (storeno == true || inset == 0))
                {
                    double lower_width = 0;
                    DataKey lower_key = new DataKey();
                    // This is an override by index: when an entry TRANSOM DIFFER[0] exists, its
                    // WIDTH is used instead of the general sill width.
                    lower_key.set(new object[] { "TRANSOM", "DIFFER", 0 });
                    if (obj.get(lower_key) != null)  // Wert fuer 'TRANSOM-DIFFER[0].WIDTH'?
                    {
                        obj.lobjGet(new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" }, ref lower_width);
                    }
                    else
                    {
                        obj.lobjGet(new object[] { "TRANSOM", "SILL", "WIDTH" }, ref lower_width);
                    }
                    // The outer mullions sit at index 0 and at INT NBR + 1. For example, with 3
                    // internal mullions the right outer one is index 4.
                    int nbr = 0;
                    obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref nbr);
                    nbr++;
                    double left_width = 0;
                    int j = side == "LEFT" ? 0 : nbr; // INDEX
                    // The DIFFER override works as for the sill: an entry for the outer mullion
                    // replaces MULLION OUT WIDTH. Despite its name, left_width holds the right
                    // outer width when side is RIGHT.
                    lower_key.set(new object[] { "MULLION", "DIFFER", j });
                    if (obj.get(lower_key) != null)  // Wert fuer 'MULLION-DIFFER[j].WIDTH'?
                    {
                        obj.lobjGet(new object[] { "MULLION", "DIFFER", j, "WIDTH" }, ref left_width);
                    }
                    else
                    {
                        obj.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref left_width);
                    }
                    // Edge 0 of the frame is used on both sides; it is paired with edge 3 for LEFT
                    // and with edge 1 for RIGHT.
                    Vertex svx0 = vl_frame.getVertex(0);
                    if (side == "LEFT")
                    {
                        Vertex svx = vl_frame.getVertex(3);
                        Point3d svx_endp = new Point3d(svx.p2);
                        // Both edges are copied and offset by their negative profile widths. The
                        // intersection of the two offset copies, oendp, becomes one end of the
                        // slice.
                        Vertex ovx0 = new Vertex(svx0);
                        ovx0.offset(-lower_width);
                        Vertex ovx = new Vertex(svx);
                        ovx.offset(-left_width);
                        Point3dArray pa = ovx0.intersectWith(ovx, VertexIntFlag.DEFAULT);
                        // If the offset edges do not intersect, no slice is produced and the
                        // method returns false.
                        if (pa.len() > 0)
                        {
                            Point3d oendp = pa.getPt(0);
                            // Both points are stepped from the corner by the same distance
                            // left_width along the two edge tangents. The angle bang from the
                            // corner to their midpoint therefore bisects the two step directions.
                            Point3d bendp = Main.gMidp3d(Main.polar(svx_endp, svx0.wTan(svx_endp), -left_width), Main.polar(svx_endp, svx.wTan(svx_endp), left_width));
                            double bang = Main.angle(svx_endp, bendp);
                            VertexArray svx_list = new VertexArray();
                            svx_list.append(svx0);
                            svx_list.append(svx);
                            VertexArray bvx_list = new VertexArray();
                            // This builds a line through oendp along bang that reaches 5 times the
                            // summed widths each way, e.g. 5 × (60 + 50) = 550 units on either
                            // side. Its first intersection with the two frame edges replaces bendp
                            // as the other end of the slice.
                            bvx_list.append(new Vertex(Main.polar(oendp, bang, 5.0 * (left_width + lower_width)), Main.polar(oendp, bang, -5.0 * (left_width + lower_width))));
                            Point3dArray pa2 = svx_list.intersectWith(bvx_list, VertexIntFlag.DEFAULT);
                            if (pa2.len() > 0)
                            {
                                bendp = pa2.getPt(0);
                                // For LEFT the slice runs from the offset corner to the frame
                                // edge; the RIGHT branch stores the reverse order.
                                slice = new Vertex(oendp, bendp);
                                erg = true;
                            }
                        }
                    }
                    else if (side == "RIGHT")
                    {
                        // RIGHT repeats the LEFT steps with the start point of edge 1 as corner
                        // and flipped tangent step signs. The edge order in svx_list is also
                        // reversed.
                        Vertex svx = vl_frame.getVertex(1);
                        Point3d svx_strp = new Point3d(svx.p1);
                        Vertex ovx0 = new Vertex(svx0);
                        ovx0.offset(-lower_width);
                        Vertex ovx = new Vertex(svx);
                        ovx.offset(-left_width);
                        Point3dArray pa1 = ovx0.intersectWith(ovx, VertexIntFlag.DEFAULT);
                        if (pa1.len() > 0)
                        {
                            Point3d oendp = pa1.getPt(0);
                            Point3d bendp = Main.gMidp3d(Main.polar(svx_strp, svx0.wTan(svx_strp), left_width), Main.polar(svx_strp, svx.wTan(svx_strp), -left_width));
                            double bang = Main.angle(svx_strp, bendp);
                            VertexArray svx_list = new VertexArray();
                            svx_list.append(svx);
                            svx_list.append(svx0);
                            VertexArray bvx_list = new VertexArray();
                            bvx_list.append(new Vertex(Main.polar(oendp, bang, 5.0 * (left_width + lower_width)), Main.polar(oendp, bang, -5.0 * (left_width + lower_width))));
                            Point3dArray pa2 = svx_list.intersectWith(bvx_list, VertexIntFlag.DEFAULT);
                            if (pa2.len() > 0)
                            {
                                bendp = pa2.getPt(0);
                                slice = new Vertex(bendp, oendp);
                                erg = true;
                            }
                        }
                    }

                }

                return erg;
            }

            //******************************************************************************
            //  Tiefenabschnitte für MULLION oder TRANSOM mit Stossteilung.
            //******************************************************************************
            public static DataItem cpl_front_depth_splice(DtaFilePointer obj, string typ)
            {
                // The result maps a group name (INT/OUT for mullions, SILL/HEAD/INT for transoms)
                // to DEPTH, an array of the distinct depths found in that group, and to SPLICE. An
                // empty item is returned when obj is null or no AXIS directory is found.
                DataItem dip = new DataItem();
                if (obj == null)
                {
                    return dip;
                }
                int[] dim = new int[] { }; // ARRAY int
                int since = 0;
                // Werte der Profile suchen.
                DataItem dip2 = cpl_front_dist_to_mode(obj, typ, "AXIS");
                if (dip2 == null || !dip2.isDir())
                {
                    return dip;
                }
                object[] key_liste = new object[] { }; // ARRAY
                dip2.getKeyList(ref key_liste);
                foreach (object okey in key_liste) // INDEX
                {
                    if (okey.GetType() == typeof(int))
                    {
                        int key = (int)okey;
                        dim = CplArray.Append(dim, key);
                        // since ends as the highest index, which is treated as the last outer
                        // profile; for example, keys 0, 1, 2, 3 give since = 3.
                        if (key > since)
                        {
                            since = key;
                        }
                    }
                }
                if (typ == "MULLION")
                {
                    double w_int, w_out;
                    w_int = w_out = 0;
                    obj.lobjGet(new object[] { "MULLION", "INT", "SPLICE" }, ref w_int);
                    obj.lobjGet(new object[] { "MULLION", "OUT", "SPLICE" }, ref w_out);
                    foreach (int idx in dim)
                    {
                        // If inner and outer splices are equal, all mullions are grouped under
                        // INT; otherwise the first and last index (0 and since) go to OUT.
                        // Example: splices 10 and 12 with keys 0..3 put 0 and 3 in OUT and 1 and 2
                        // in INT.
                        string sid = (w_int == w_out) ? "INT" : ((idx == 0 || idx == since) ? "OUT" : "INT");
                        double list_depth = 0;
                        DataKey list_key = new DataKey();
                        list_key.set(new object[] { "MULLION", "DIFFER", idx });
                        // A DIFFER entry for the index overrides the depth. Otherwise outer
                        // indices use OUT DEPTH and inner ones INT DEPTH, independently of the
                        // group chosen in sid.
                        if (obj.get(list_key) != null)
                        {
                            obj.lobjGet(new object[] { "MULLION", "DIFFER", idx, "DEPTH" }, ref list_depth);
                        }
                        else if (idx == 0 || idx == since)
                        {
                            obj.lobjGet(new object[] { "MULLION", "OUT", "DEPTH" }, ref list_depth);
                        }
                        else
                        {
                            obj.lobjGet(new object[] { "MULLION", "INT", "DEPTH" }, ref list_depth);
                        }
                        double list_splice = 0;
                        obj.lobjGet(new object[] { "MULLION", sid, "SPLICE" }, ref list_splice);
                        double[] flip = new double[] { }; // ARRAY
                        dip.get(new object[] { sid, "DEPTH" }, ref flip);
                        // Each depth is added only once per group, so DEPTH lists the distinct
                        // depths in the order they are first found. SPLICE is rewritten on every
                        // pass with the group's configured value.
                        if (CplArray.Contains(flip, list_depth) == false || flip.Length == 0)
                        {
                            flip = CplArray.Append(flip, list_depth);
                            dip.set(new object[] { sid, "DEPTH" }, flip);
                        }
                        dip.set(new object[] { sid, "SPLICE" }, list_splice);
                    }
                }
                else if (typ == "TRANSOM")
                {
                    foreach (int idx in dim)
                    {
                        // Index 0 is tested first, so with a single key 0 that profile becomes
                        // SILL and no HEAD group is made. Otherwise the highest index is HEAD.
                        string sid = (idx == 0) ? "SILL" : ((idx == since) ? "HEAD" : "INT");
                        double list_depth = 0;
                        DataKey list_key = new DataKey();
                        list_key.set(new object[] { "TRANSOM", "DIFFER", idx });
                        // The override order matches the mullions: a DIFFER entry wins, then the
                        // SILL, HEAD or INT depth is used.
                        if (obj.get(list_key) != null)
                        {
                            obj.lobjGet(new object[] { "TRANSOM", "DIFFER", idx, "DEPTH" }, ref list_depth);
                        }
                        else if (idx == 0)
                        {
                            obj.lobjGet(new object[] { "TRANSOM", "SILL", "DEPTH" }, ref list_depth);
                        }
                        else if (idx == since)
                        {
                            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "DEPTH" }, ref list_depth);
                        }
                        else
                        {
                            obj.lobjGet(new object[] { "TRANSOM", "INT", "DEPTH" }, ref list_depth);
                        }
                        double list_splice = 0;
                        obj.lobjGet(new object[] { "TRANSOM", sid, "SPLICE" }, ref list_splice);
                        double[] flip = new double[] { }; // ARRAY
                        dip.get(new object[] { sid, "DEPTH" }, ref flip);
                        if (CplArray.Contains(flip, list_depth) == false || flip.Length == 0)
                        {
                            flip = CplArray.Append(flip, list_depth);
                            dip.set(new object[] { sid, "DEPTH" }, flip);
                        }
                        dip.set(new object[] { sid, "SPLICE" }, list_splice);
                    }
                }
                return dip;
            }

            //******************************************************************************
            //  Überlappung Stoss horizontale Querschnitte in Pfostenrichtung.
            //******************************************************************************
            public static Vertex cpl_front_mullion_slice_vx(Vertex axis, double width, Vertex vx)
            {
                // The axis is thickened by width into an outline; only the first loop of that
                // outline is used for clipping.
                VertexArray vl_qs_mu = Main.gVlThick(new VertexArray(axis), width).getVertexArray(0);
                Vertex ovx = new Vertex(vx);
                // A straight vx is extended by 5 × width beyond both ends along its tangent, e.g.
                // 250 units for width 50. Its intersection with the outline is then not limited by
                // the original end points.
                if (vx.bulg == 0)
                {
                    Point3d pt1 = Main.polar(vx.p1, vx.wTan(vx.p1), -5.0 * width);
                    ovx.setStartPoint(pt1);
                    Point3d pt2 = Main.polar(vx.p2, vx.wTan(vx.p2), 5.0 * width);
                    ovx.setEndPoint(pt2);
                }
                else
                {
                    // For an arc, a replacement vertex with bulge 1 is built from center.x + r to
                    // center.x − r at the height of the center. It does not use the arc's own end
                    // points.
                    Point3d cp = vx.center();
                    Point3d sp = new Point3d(cp);
                    Point3d ep = new Point3d(cp);
                    double r = vx.radius();
                    sp.x += r;
                    ep.x -= r;
                    ovx = new Vertex(sp, ep, 1);
                }
                // After sorting, the returned vertex runs from the first to the last intersection
                // point.
                Point3dArray pa = vl_qs_mu.intersectWith(new VertexArray(ovx), VertexIntFlag.DEFAULT);
                pa.sort(0.0);
                return new Vertex(pa.getPt(0), pa.getPt(pa.len() > 0 ? pa.len() - 1 : 0)); // Vertex
            }

            //*******************************************************************************
            //  Field values array with cell numbers into list of continuos segments.
            //*******************************************************************************
            public static ArrayList cpl_front_cell_segm(object[] fields, ArrayList locked) // Array list of field segments
            {
                // A null locked list is treated as empty.
                if (locked == null)
                {
                    locked = new ArrayList();
                }
                // Locked cells are removed before sorting; the loop then unboxes each remaining
                // element as int.
                fields = CplArray.SetNot(fields, locked.ToArray());
                Array.Sort(fields);
                ArrayList erg = new ArrayList();
                // Builds runs of consecutive numbers. For example, fields 5, 1, 2, 4, 7 with 4
                // locked become sorted 1, 2, 5, 7 and give [1,2], [5], [7]. A value equal to the
                // previous one does not extend a run and starts a new one.
                foreach (int field in fields)
                {
                    if (erg.Count == 0)
                    {
                        erg.Add(new int[] { field });
                    }
                    else
                    {
                        // Array mit letzter Zahl = vorgänger und field
                        int[] chk = (int[])erg[erg.Count - 1];
                        if (field == chk[chk.Length - 1] + 1)
                        {
                            erg[erg.Count - 1] = CplArray.Append(chk, field);
                        }
                        else
                        {
                            erg.Add(new int[] { field });
                        }
                    }
                }
                return erg;
            }

            //***************************************************************************
            //  Max. Profiltiefe ermitteln.
            //***************************************************************************
            public static double cpl_front_depth_max(DtaFilePointer obj)
            {
                // Returns the largest profile depth among all mullions and transoms. The result is
                // 0 for a null object, or when no positive depth is found.
                if (obj == null)
                {
                    return 0;
                }
                double erg = 0;
                // MULLIONS *****************************************************************
                int mul_nbr = 0;
                obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mul_nbr);
                double mul_int = 0.0, mul_out = 0.0;
                obj.lobjGet(new object[] { "MULLION", "INT", "DEPTH" }, ref mul_int);
                obj.lobjGet(new object[] { "MULLION", "OUT", "DEPTH" }, ref mul_out);
                // Covers mul_nbr internal mullions plus two outer ones, at indices 0..mul_nbr+1.
                // Example: 2 internal mullions, INT DEPTH 50, OUT DEPTH 60 and no DIFFER give
                // depths 60, 50, 50, 60, so the maximum is 60.
                for (int i = 0; i < mul_nbr + 2; i++)
                {
                    double ftmp = 0.0;
                    // A DIFFER depth for the index wins. Only when it is missing does the index
                    // fall back to OUT depth (outer ends) or INT depth.
                    if (obj.lobjGet(new object[] { "MULLION", "DIFFER", i, "DEPTH" }, ref ftmp) == false)
                    {
                        if (i == 0 || i == mul_nbr + 1)
                        {
                            ftmp = mul_out;
                        }
                        else
                        {
                            ftmp = mul_int;
                        }
                    }
                    if (erg < ftmp)
                    {
                        erg = ftmp;
                    }
                }
                // TRANSOMS *****************************************************************
                int tra_nbr = mul_nbr;
                double tra_int = 0.0;
                // tra_nbr is preset to the mullion count before this read.
                obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref tra_nbr);
                obj.lobjGet(new object[] { "TRANSOM", "INT", "DEPTH" }, ref tra_int);
                // Index 0 is the sill and tra_nbr + 1 the head. Each of them reads its depth only
                // when its NBR flag is set; indices in between use INT DEPTH unless they have a
                // DIFFER entry.
                for (int i = 0; i < tra_nbr + 2; i++)
                {
                    double ftmp = 0.0;
                    if (obj.lobjGet(new object[] { "TRANSOM", "DIFFER", i, "DEPTH" }, ref ftmp) == false)
                    {
                        if (i == 0)
                        {
                            bool sill_is_set = false;
                            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref sill_is_set);
                            if (sill_is_set == true)
                            {
                                obj.lobjGet(new object[] { "TRANSOM", "SILL", "DEPTH" }, ref ftmp);
                            }
                        }
                        else if (i == tra_nbr + 1)
                        {
                            bool head_is_set = false;
                            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref head_is_set);
                            if (head_is_set == true)
                            {
                                obj.lobjGet(new object[] { "TRANSOM", "HEAD", "DEPTH" }, ref ftmp);
                            }
                        }
                        else
                        {
                            ftmp = tra_int;
                        }
                    }
                    if (erg < ftmp)
                    {
                        erg = ftmp;
                    }
                }
                return erg;
            }

            //******************************************************************************
            //  Alle Querschnitte im Schnitt horizontal berechnen.
            //******************************************************************************
            public static void cpl_front_calc_sect_hor(DtaFilePointer obj, ref DataItem erg)
            {
                // Writes the horizontal section into erg under SECT_HOR. erg must already hold
                // ROUGH VL and the MULLION, RECEPTOR and TRANSOM entries read below.
                if (obj == null || erg == null)
                {
                    return; // Status "NUllPointer"
                }
                // Erst einmal die Koordinaten bestimmen ************************************
                VertexArray axis = new VertexArray();
                erg.get(new object[] { "ROUGH", "VL" }, ref axis);
                // The first vertex of the rough outline becomes the reference axis; vx_project
                // starts as a copy of it and is moved down.
                Vertex vx_axis = axis.getVertex(0);
                Vertex vx_project = new Vertex(vx_axis);

                // Anzahl untere Bemasung
                int nbr_dims_bot = 0;
                DataItem all_dims = FrontDlg.cpl_front_dim_sort(obj);
                if (all_dims != null && all_dims.isDir())
                {
                    DataItem bot_dims = all_dims.get("BOT");
                    if (bot_dims != null && bot_dims.isDir())
                    {
                        object[] key_liste1 = new object[] { };
                        bot_dims.getKeyList(ref key_liste1);
                        // The number of bottom dimension lines widens the gap below the drawing.
                        nbr_dims_bot = key_liste1.Length;
                    }
                }
                // Höhe am unteren Rand in der Zeichnung
                double dim_top_dist = FrontDimControlDlg.cpl_front_dim_dist(obj);
                // Skalierungsfaktor
                double dim_top_scale = 1;
                obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC", "BOT" }, ref dim_top_scale);
                // ggf. das nativ Format m/mm beachten
                double acad_unit_fact = 1.0;
                Main.acad_unit_cv(ref acad_unit_fact, Main.acad_insunit(), lUnit.MM);
                // Tiefe des gesamten Querschnitts??
                double depth_max = FrontDlg.cpl_front_depth_max(obj);
                // The projection line is offset below the axis by unit factor × dimension distance
                // × (FIRSTFAC + bottom dimension count) + max depth. Example: unit factor 1,
                // distance 10, FIRSTFAC 1, two bottom dimensions and depth 60 give 10 × 3 + 60 =
                // 90.
                double add_length = acad_unit_fact * dim_top_dist * (dim_top_scale + nbr_dims_bot) + depth_max;
                vx_project.move(new Vector3d(0, -add_length));

                // Ein paar Abstände braucht man zum richtigen Verschieben der Profile *****
                // Die Höhe am unteren Rand von:
                // obj Transom links1[0][0]
                double transom_lo_dist = 0;
                VertexArray tmp_vx = new VertexArray();
                // The axis shift is the y of the start of TRANSOM[0][0] AXIS, or TRANSOM INT DIST0
                // when that is absent. It is scaled by 0.66 and applied upward, so a y of 300
                // moves the axis up by 198.
                if (erg.get(new object[] { "TRANSOM", 0, 0, "AXIS" }, ref tmp_vx) == true)
                {
                    transom_lo_dist = tmp_vx.getVertex(0).p1.y;
                }
                else
                {
                    obj.lobjGet(new object[] { "TRANSOM", "INT", "DIST0" }, ref transom_lo_dist);
                }
                transom_lo_dist *= 0.66;
                vx_axis.move(new Vector3d(0, transom_lo_dist));
                // These two stored vertices are the reference lines for all section outlines
                // written below.
                erg.set(new object[] { "SECT_HOR", "AXIS" }, vx_axis);
                erg.set(new object[] { "SECT_HOR", "PROJECT" }, vx_project);
                // Profile in Pfostenrichtung beginnt unten *********************************
                // obj Querschnitt Pfosten
                int last_mul_nbr = 0;
                DataKey mul_key = new DataKey();
                mul_key.set("MULLION");
                DataItem mul_list = erg.get(mul_key);
                object[] mul_klist = new object[] { }; // ARRAY
                if (mul_list != null && mul_list.isDir())
                {
                    mul_list.getKeyList(ref mul_klist);
                }
                // Every mullion key is cast to int. The highest one is kept in last_mul_nbr for
                // the right receptor, so this loop must run before the receptor loop.
                for (int i = 0; i < mul_klist.Length; i++)
                {
                    mul_key.set(mul_klist[i]);
                    DataItem act_mul = mul_list.get(mul_key);
                    if (act_mul != null && act_mul.isDir())
                    {
                        int mul_nbr = (int)mul_klist[i];
                        if (mul_nbr > last_mul_nbr)
                        {
                            last_mul_nbr = mul_nbr;
                        }
                        Vertex vx = new Vertex();
                        double mul_width = 0;
                        double mul_depth = 0;
                        act_mul.get("AXIS0", ref vx);
                        act_mul.get("WIDTH", ref mul_width);
                        act_mul.get("DEPTH", ref mul_depth);
                        // The outline of width × depth is shifted left by half the width, which
                        // centers it on the placement point. That point is what lotp returns for
                        // the axis start on vx_project, and the stored AXIS runs from it upward by
                        // the depth.
                        VertexArray bottomless = Main.gOutline(1, new Vector3d(-0.5 * mul_width, 0), new double[] { mul_width, mul_depth });
                        Point3d spt = vx_project.lotp(vx.p1);
                        bottomless.move(spt.asVector());
                        Vertex new_axis = new Vertex(spt, spt.move(new Vector3d(0, mul_depth)));
                        erg.set(new object[] { "SECT_HOR", "MULLION", mul_nbr, "VL" }, bottomless);
                        erg.set(new object[] { "SECT_HOR", "MULLION", mul_nbr, "AXIS" }, new_axis);
                    }
                }
                // Beide Seiten der Blendrahmen *********************************************
                foreach (string side in new string[] { "LEFT", "RIGHT" })
                {
                    mul_key.set(new object[] { "RECEPTOR", side });
                    DataItem rec_list = erg.get(mul_key);
                    if (rec_list != null && rec_list.isDir())
                    {
                        Vertex vx = new Vertex();
                        if (rec_list.get("AXIS0", ref vx) == true)
                        {
                            double rec_width = 0;
                            double rec_depth = 0;
                            double rec_over = 0;
                            VertexArray mul_vx = new VertexArray();
                            rec_list.get("WIDTH", ref rec_width);
                            rec_list.get("DEPTH", ref rec_depth);
                            rec_list.get("OVER", ref rec_over);
                            // The left receptor is checked against mullion 0 and the right one
                            // against the highest mullion. mul_vx stays empty if that outline was
                            // not stored.
                            erg.get(new object[] { "SECT_HOR", "MULLION", (side == "LEFT") ? 0 : last_mul_nbr, "VL" }, ref mul_vx);
                            VertexArray new_vx = Main.gOutline(1, new Vector3d(), new double[] { rec_width, rec_depth });
                            // The right receptor outline is mirrored with angle 0.5π before
                            // placement, so it is the counterpart of the left one.
                            if (side != "LEFT")
                            {
                                new_vx.mirror(0.5 * Math.PI);
                            }
                            Point3d spt = vx_project.lotp(vx.p1);
                            new_vx.move(spt.asVector());
                            // Both the outline and the axis are lowered by the receptor's OVER
                            // value.
                            new_vx.move(new Vector3d(0, -rec_over));
                            Vertex new_axis = new Vertex(spt, spt.move(new Vector3d(0, rec_depth)));
                            new_axis.move(new Vector3d(0, -rec_over));
                            // If the receptor outline crosses its mullion outline, the mullion
                            // area is subtracted from it. The first loop of the first resulting
                            // region then replaces the outline; if the difference fails, the
                            // original outline is kept.
                            if (mul_vx.len() > 0 && new_vx.intersectWith(mul_vx, VertexIntFlag.DEFAULT).len() > 0)
                            {
                                // Eckverbindung Pfostenlinks
                                Vertex3Array new_reg = new Vertex3Array();
                                if (Main.gRegionDiff(new Vertex2Array(new_vx), new Vertex2Array(mul_vx), ref new_reg) == true)
                                {
                                    new_vx = new_reg.getVertex2Array(0).getVertexArray(0);
                                }
                            }
                            erg.set(new object[] { "SECT_HOR", "RECEPTOR", side, "VL" }, new_vx);
                            erg.set(new object[] { "SECT_HOR", "RECEPTOR", side, "AXIS" }, new_axis);
                        }
                    }
                }
                // Querschnitte der Querriegel korrekt herstellen ***************************
                DataItem dcp = cpl_front_depth_splice(obj, "TRANSOM"); // Werte der Profile holen.
                // dcp groups the transom depths into INT, SILL and HEAD; nothing is drawn for
                // transoms when it is not a directory.
                if (dcp != null && dcp.isDir())
                {
                    // head and twilight are the HEAD and SILL presence flags; sheared and sunless
                    // mark a STORE style on each of them.
                    bool head = false, twilight = false, sheared = false, sunless = false;
                    obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref head);
                    obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref twilight);
                    if (head == true)
                    {
                        string hstyle = "";
                        obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref hstyle);
                        sheared = (hstyle == "STORE");
                    }
                    if (twilight == true)
                    {
                        string tstyle = "";
                        obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref tstyle);
                        sunless = (tstyle == "STORE");
                    }
                    // internal transom *********************************************************
                    double tra_int_splice = 0;
                    double tra_twilight_splice = 0;
                    double[] tra_int_depth = new double[] { };
                    double[] tra_twilight_depth = new double[] { };
                    dcp.get(new object[] { "INT", "DEPTH" }, ref tra_int_depth);
                    dcp.get(new object[] { "INT", "SPLICE" }, ref tra_int_splice);
                    // Runs one pass per distinct internal depth; calc_sect_hor_other skips rails
                    // whose own depth differs from the pass.
                    foreach (double ds in tra_int_depth) // INDEX
                    {
                        calc_sect_hor_other(ref erg, vx_project, "TRANSOM", ds, tra_int_splice);
                    }
                    // Sill *********************************************************************
                    if (twilight == true)
                    {
                        dcp.get(new object[] { "SILL", "DEPTH" }, ref tra_twilight_depth);
                        dcp.get(new object[] { "SILL", "SPLICE" }, ref tra_twilight_splice);
                        // A STORE sill is drawn in full length with calc_sect_hor_cont. Otherwise
                        // calc_sect_hor_other runs only when the sill's depth is not among the
                        // internal depths or its splice differs. Only the first collected sill
                        // depth is used.
                        if (sunless == true)
                        {
                            calc_sect_hor_cont(ref erg, vx_project, "SILL", tra_twilight_depth[0], tra_twilight_splice);
                        }
                        else
                        {
                            if (CplArray.Contains(tra_int_depth, tra_twilight_depth[0]) == false || tra_twilight_splice != tra_int_splice)
                            {
                                calc_sect_hor_other(ref erg, vx_project, "SILL", tra_twilight_depth[0], tra_twilight_splice);
                            }
                        }
                    }
                    // Head *********************************************************************
                    if (head == true)
                    {
                        // The head follows the same rules as the sill and reuses the same two
                        // variables.
                        dcp.get(new object[] { "HEAD", "DEPTH" }, ref tra_twilight_depth);
                        dcp.get(new object[] { "HEAD", "SPLICE" }, ref tra_twilight_splice);
                        if (sheared == true)
                        {
                            calc_sect_hor_cont(ref erg, vx_project, "HEAD", tra_twilight_depth[0], tra_twilight_splice);
                        }
                        else
                        {
                            if (CplArray.Contains(tra_int_depth, tra_twilight_depth[0]) == false || tra_twilight_splice != tra_int_splice)
                            {
                                calc_sect_hor_other(ref erg, vx_project, "HEAD", tra_twilight_depth[0], tra_twilight_splice);
                            }
                        }
                    }
                }
            }

            //******************************************************************************
            //  Querschnitte verziehen an TRANSOM, deren Querschnitte in voller
            //  Länge gebildet werden.
            //******************************************************************************
            private static void calc_sect_hor_cont(ref DataItem erg, Vertex vx_project, string type, double depth, double splice)
            {
                // Writes one outline per axis segment of each erg[type] entry, shortened at the
                // splice joints.
                if (erg == null)
                {
                    return;
                }
                DataKey key = new DataKey();
                key.set(type);
                DataItem list = erg.get(key);
                object[] key_list = new object[] { }; // ARRAY
                if (list != null && list.isDir())
                {
                    list.getKeyList(ref key_list);
                }
                for (int i = 0; i < key_list.Length; i++)
                {
                    key.set(key_list[i]);
                    DataItem act = list.get(key);
                    if (act != null && act.isDir())
                    {
                        int nbr = (int)key_list[i];
                        VertexArray axis = new VertexArray();
                        act.get("AXIS", ref axis);
                        for (int j = 0; j < axis.len(); j++)
                        {
                            Vertex vx = axis.getVertex(j);
                            // HEAD segments take their length from gVlExtmaxX of the segment;
                            // other types use bulgLen.
                            double lx = (type == "HEAD") ? Main.gVlExtmaxX(new VertexArray(vx)) : vx.bulgLen();
                            // With several segments, end segments lose half a splice and inner
                            // ones a full splice, and every segment after the first starts half a
                            // splice later. Example: three segments of 1000 with splice 10 give
                            // lengths 995, 990, 995 and start shifts 0, 5, 5. A single segment
                            // keeps its full length.
                            if (axis.len() != 1)
                            {
                                if (j == 0 || j == axis.len() - 1)
                                {
                                    lx -= 0.5 * splice;
                                }
                                else
                                {
                                    lx -= splice;
                                }
                            }
                            VertexArray bottomless = Main.gOutline(1, new Vector3d(), new double[] { lx, depth });
                            Point3d spt = vx_project.lotp(vx.p1);
                            if (axis.len() != 1 && j != 0)
                            {
                                spt.x += 0.5 * splice;
                            }
                            bottomless.move(spt.asVector());
                            // Outlines are keyed by segment index j, not by the entry number nbr.
                            erg.set(new object[] { "SECT_HOR", type, j, "VL" }, bottomless);
                        }
                    }
                }
            }

            //******************************************************************************
            //  Querschnitte verziehen an TRANSOM, deren äußere Kanten parallel zum Rand
            //  sind.
            //******************************************************************************
            private static void calc_sect_hor_other(ref DataItem erg, Vertex vx_project, string type, double depth, double splice)
            {
                // Writes one outline per entry of erg[type], fitted between the two mullions
                // beside it and shortened by the splice at both ends.
                if (erg == null)
                {
                    return;
                }
                DataKey key = new DataKey();
                key.set(type);
                DataItem list = erg.get(key);
                object[] key_list = new object[] { };
                if (list != null && list.isDir())
                {
                    list.getKeyList(ref key_list);
                }
                for (int i = 0; i < key_list.Length; i++)
                {
                    key.set(key_list[i]);
                    DataItem act = list.get(key);
                    if (act != null && act.isDir())
                    {
                        int nbr = (int)key_list[i];
                        Vertex vx = new Vertex();
                        VertexArray axis = new VertexArray();
                        // TRANSOM entries read AXIS0 of their first sub-entry; SILL and HEAD read
                        // the first vertex of AXIS. If neither is found, vx stays a default
                        // Vertex.
                        if (type == "TRANSOM")
                        {
                            erg.get(new object[] { type, nbr, 0, "AXIS0" }, ref vx);
                        }
                        else if (erg.get(new object[] { type, nbr, "AXIS" }, ref axis) == true)
                        {
                            vx = axis.getVertex(0);
                        }
                        // A rail of another depth is drawn in the pass of its own depth.
                        double own = depth;
                        if (type == "TRANSOM" && erg.get(new object[] { type, nbr, 0, "DEPTH" }, ref own) && own != depth)
                        {
                            continue;
                        }
                        double mul_width, mul_width1;
                        mul_width = mul_width1 = 0;
                        // Entry nbr lies between mullion nbr and mullion nbr + 1, and half of each
                        // width is removed. A missing width counts as 0.
                        erg.get(new object[] { "MULLION", nbr, "WIDTH" }, ref mul_width);
                        erg.get(new object[] { "MULLION", nbr + 1, "WIDTH" }, ref mul_width1);
                        mul_width *= 0.5;
                        mul_width1 *= 0.5;
                        // Example: length 1000, mullion widths 50 and 60 and splice 5 give lx =
                        // 1000 − 25 − 30 − 10 = 935, and the start moves right by 25 + 5 = 30.
                        double lx = vx.bulgLen() - mul_width - mul_width1 - 2.0 * splice;
                        VertexArray bottomless = Main.gOutline(1, new Vector3d(), new double[] { lx, depth });
                        Point3d spt = vx_project.lotp(vx.p1);
                        spt.x += mul_width + splice;
                        bottomless.move(spt.asVector());
                        // Outlines are stored under the loop position i, not the key nbr, so keys
                        // 1 and 2 go to indices 0 and 1.
                        erg.set(new object[] { "SECT_HOR", type, i, "VL" }, bottomless);
                    }
                }
            }
        }
    }
}
