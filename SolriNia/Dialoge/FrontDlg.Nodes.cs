/*
 * Builds the join nodes used to dimension a FRONT facade object from its data record and the
 * *FRONT_CALC* configuration tree. It intersects the axes of receptors, mullions, sill and head
 * transoms and inner transoms, and writes an L_JOIN, T_JOIN or I_JOIN entry under *FRONT_NODES*
 * through cpl_front_calc_nodes_write. The steps run in a fixed order: receptor corners, then the
 * sill against the mullions, then the head against the mullions, with optional mitres that trim
 * and write back the two outer mullion axes. After that come transoms against mullions, joints
 * inside each mullion axis, and joints inside the merged sill and head axes. Finally the ATTACH
 * entries of the record are rebuilt: the join attachments through cpl_front_calc_nodes_upd_attach,
 * and the bar, panel and element lists from the Enames stored on the record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {

        // Zur zusätzlichen Darstellung einzelner Bemassungen
        // ist es erforderlich die schnittrechnung nach der
        // Festlegung der RECEPTOR-Position ein weiteres Mal
        // durchzuführen.
        // _obj kann sein ein Ename eines FRONT-Objektes auf
        // layer cpl_fr oder ein FileZeiger auf dieses Datum
        // oder null
        /// <summary>
        /// Berechnung der Knoten für die Bemassung zur Fassade
        /// </summary>
        public static void front_calc_nodes(object _obj)
        {
            Ename obj;
            DtaFilePointer fp = null;

            // Dispatch compares the exact runtime type, so a subclass of Ename or DtaFilePointer
            // ends in the final else, like any other type, and the method returns without doing
            // anything. An Ename is opened read/write as FRONT data.
            if (_obj != null && _obj.GetType() == typeof(Ename))
            {
                obj = (Ename)_obj;
                fp = DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kReadWrite, obj);
            }
            else if (_obj != null && _obj.GetType() == typeof(DtaFilePointer))
            {
                // A pointer passed in is used as it is and not reopened, but it still goes through
                // DtaFilePointer.close at the end of this method, so the caller's pointer is
                // closed as well.
                fp = (DtaFilePointer)_obj;
            }
            else if (_obj == null)
            {
                obj = new Ename();
                // With no argument the user picks a FRONT object through Main.editObj; if that
                // returns false the method leaves before anything is opened.
                if (!Main.editObj(ref obj, "FRONT")) return;
                fp = DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kReadWrite, obj);
            }
            else
            {
                return;
            }

            // A null pointer from open ends the run before any configuration or record data is
            // touched.
            if (fp == null) return;

            DataItem item = Main.cfgGet("*FRONT_CALC*");
            // All axis geometry comes from the *FRONT_CALC* configuration directory, so without it
            // there is nothing to intersect. The pointer is closed before returning here; the
            // earlier returns need no close because no pointer was obtained.
            if (item == null || !item.isDir()) { DtaFilePointer.close(ref fp); return; }

            // rndl is the distance tolerance for every Equals and indexOf point comparison below;
            // the literal is only the starting value that cfgGet can overwrite with the configured
            // one.
            double rndl = 1e-05; // hier wird der in der *CFG definierte Rundungsfehler geholt
            Main.cfgGet("_RNDL", ref rndl);

            // maximale Anzahl der Mullions ermitteln
            int MULLION_NBR = 0;
            // MULLION_NBR becomes the index of the last mullion. With INT NBR = 3 it is 4, so keys
            // 0 and 4 are the outer mullions and 1 to 3 the inner ones, as used by the OUT/INT bar
            // choice and by the right mitre below.
            fp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref MULLION_NBR); MULLION_NBR++;
            // Transomanzahl ermitteln
            bool HEAD_TRANSOM_NBR = false, SILL_TRANSOM_NBR = false;
            // The transom NBR entries are read as booleans here; they only gate the closing I_JOIN
            // passes for sill and head near the end.
            fp.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref HEAD_TRANSOM_NBR);
            fp.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref SILL_TRANSOM_NBR);



            // stil der transom head und sill pruefen
            String SILL_TRANSOM_STYLE = "", HEAD_TRANSOM_STYLE = "";
            fp.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref HEAD_TRANSOM_STYLE);
            fp.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref SILL_TRANSOM_STYLE);
            // Only the exact style string STORE selects the merged-axis handling for sill or head.
            // Any other value, including an empty or unset style, takes the per-segment branch.
            bool HEAD_TRANSOM_STORE = HEAD_TRANSOM_STYLE == "STORE";
            bool SILL_TRANSOM_STORE = SILL_TRANSOM_STYLE == "STORE";

            // The node tree is reset before any write, because every node path written below
            // starts with *FRONT_NODES*.
            Main.cfgSet("*FRONT_NODES*", null);     //initialisiert die node knoten key

            Object[] MULLION_KEYS = new object[0];
            Object[] SILL_TRANSOM_KEYS = new object[0];
            Object[] HEAD_TRANSOM_KEYS = new object[0];
            // Key lists of the calculated members. The order of these arrays decides the order in
            // which sill and head segments are appended to the merged axes, and the order in which
            // nodes are written.
            item.getKeyList(ref MULLION_KEYS, "MULLION");
            item.getKeyList(ref SILL_TRANSOM_KEYS, "SILL");
            item.getKeyList(ref HEAD_TRANSOM_KEYS, "HEAD");

            Object[] maintenance_MULLIONs = new Object[0];
            Object[] maintenance_TRANSOMs = new Object[0];
            // DIFFER lists the mullion and transom keys of the record that carry their own bar and
            // glazing. Membership is tested with CplArray.Contains to pick DIFFER paths instead of
            // the shared INT/OUT ones, and the same keys feed the ATTACH bar list at the end.
            fp.dir(new object[] { "MULLION", "DIFFER" }, ref maintenance_MULLIONs);
            fp.dir(new object[] { "TRANSOM", "DIFFER" }, ref maintenance_TRANSOMs);


            // receptor modell
            bool HEAD_EXIST = false, SILL_EXIST = false, LEFT_EXIST = false, RIGHT_EXIST = false;
            // The receptor NBR entries are read as booleans, meaning only whether that side is
            // present in the record.
            fp.lobjGet(new object[] { "RECEPTOR", "HEAD", "NBR" }, ref HEAD_EXIST);
            fp.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref SILL_EXIST);
            fp.lobjGet(new object[] { "RECEPTOR", "LEFT", "NBR" }, ref LEFT_EXIST);
            fp.lobjGet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, ref RIGHT_EXIST);

            VertexArray HEAD_AXIS = new VertexArray();
            VertexArray SILL_AXIS = new VertexArray();
            VertexArray LEFT_AXIS = new VertexArray();
            VertexArray RIGHT_AXIS = new VertexArray();
            // item.get returns whether the AXIS was found. Assigning that back means a receptor
            // flagged in the record but lacking an axis in the configuration counts as absent in
            // all four corner tests.
            if (HEAD_EXIST) HEAD_EXIST = item.get(new object[] { "RECEPTOR", "HEAD", "AXIS" }, ref HEAD_AXIS);
            if (SILL_EXIST) SILL_EXIST = item.get(new object[] { "RECEPTOR", "SILL", "AXIS" }, ref SILL_AXIS);
            if (LEFT_EXIST) LEFT_EXIST = item.get(new object[] { "RECEPTOR", "LEFT", "AXIS" }, ref LEFT_AXIS);
            if (RIGHT_EXIST) RIGHT_EXIST = item.get(new object[] { "RECEPTOR", "RIGHT", "AXIS" }, ref RIGHT_AXIS);

            // hier wird jeder RECEPTOR mit jedem anderen geschnitten.
            // für jeden schnittpunkt wiedr dann zur verbindung ein knoten angelegt
            Point3dArray ptOut = null;
            // Each corner is tried only when both of its sides exist. ptOut is assigned inside the
            // condition, and only the first intersection point is used. All four corners become
            // L_JOIN nodes with the left or right receptor named first.
            if (LEFT_EXIST && HEAD_EXIST && (ptOut = LEFT_AXIS.intersectWith(HEAD_AXIS, VertexIntFlag.BestMatching)).len() > 0)
            {
                Point3d LHpt = ptOut.getPt(0);
                // This overload takes bar and glazing paths for both members; the receptor node
                // names always carry index 0.
                cpl_front_calc_nodes_write(LHpt, new string[] { "*FRONT_NODES*", "L_JOIN", "RECEPTOR LEFT 0", "RECEPTOR HEAD 0" }, "Z",
                  fp, new string[] { "RECEPTOR", "LEFT", "BAR" }, new string[] { "RECEPTOR", "LEFT", "GLAZING" },
                  new string[] { "RECEPTOR", "HEAD", "BAR" }, new string[] { "RECEPTOR", "HEAD", "GLAZING" });
            }
            if (LEFT_EXIST && SILL_EXIST && (ptOut = LEFT_AXIS.intersectWith(SILL_AXIS, VertexIntFlag.BestMatching)).len() > 0)
            {
                Point3d LHpt = ptOut.getPt(0);
                cpl_front_calc_nodes_write(LHpt, new string[] { "*FRONT_NODES*", "L_JOIN", "RECEPTOR LEFT 0", "RECEPTOR SILL 0" }, "Z",
                  fp, new string[] { "RECEPTOR", "LEFT", "BAR" }, new string[] { "RECEPTOR", "LEFT", "GLAZING" },
                  new string[] { "RECEPTOR", "SILL", "BAR" }, new string[] { "RECEPTOR", "SILL", "GLAZING" });
            }
            if (RIGHT_EXIST && HEAD_EXIST && (ptOut = RIGHT_AXIS.intersectWith(HEAD_AXIS, VertexIntFlag.BestMatching)).len() > 0)
            {
                Point3d LHpt = ptOut.getPt(0);
                cpl_front_calc_nodes_write(LHpt, new string[] { "*FRONT_NODES*", "L_JOIN", "RECEPTOR RIGHT 0", "RECEPTOR HEAD 0" }, "Z",
                  fp, new string[] { "RECEPTOR", "RIGHT", "BAR" }, new string[] { "RECEPTOR", "RIGHT", "GLAZING" },
                  new string[] { "RECEPTOR", "HEAD", "BAR" }, new string[] { "RECEPTOR", "HEAD", "GLAZING" });
            }
            if (RIGHT_EXIST && SILL_EXIST && (ptOut = RIGHT_AXIS.intersectWith(SILL_AXIS, VertexIntFlag.BestMatching)).len() > 0)
            {
                Point3d LHpt = ptOut.getPt(0);
                cpl_front_calc_nodes_write(LHpt, new string[] { "*FRONT_NODES*", "L_JOIN", "RECEPTOR RIGHT 0", "RECEPTOR SILL 0" }, "Z",
                  fp, new string[] { "RECEPTOR", "RIGHT", "BAR" }, new string[] { "RECEPTOR", "RIGHT", "GLAZING" },
                  new string[] { "RECEPTOR", "SILL", "BAR" }, new string[] { "RECEPTOR", "SILL", "GLAZING" });
            }



            // hier wird jedes Mullion mit jedem TRANSOM geschnitten.
            // grobberechnung aller innenkanten  // sill
            if (SILL_TRANSOM_STORE)
            {
                // In STORE style all sill segments are appended into one axis, so each mullion is
                // intersected once against the whole sill and every node is named SILL 0,
                // whichever segment the point lies on.
                VertexArray sill_innerAxis = new VertexArray();
                VertexArray sill_tempVa = new VertexArray();
                foreach (Object SILL_TRANSOM_KEY in SILL_TRANSOM_KEYS)
                {
                    int IS_TRANSOM = 1;
                    // IS_TRANSOM defaults to 1, so a segment is skipped only when the entry exists
                    // and holds 0. A missing or empty AXIS is skipped as well, so only real
                    // geometry enters the merged axis.
                    if (item.get(new object[] { "SILL", SILL_TRANSOM_KEY, "IS_TRANSOM" }, ref IS_TRANSOM) && IS_TRANSOM == 0) continue;
                    if (!item.get(new object[] { "SILL", SILL_TRANSOM_KEY, "AXIS" }, ref sill_tempVa)) continue;
                    if (sill_tempVa.len() == 0) continue;
                    // Segments are appended in key order, so the merged axis starts at the first
                    // contributing segment.
                    sill_innerAxis.append(sill_tempVa);
                }

                string SILL_JOIN_NODE = "SILL 0";

                // For each mullion the first intersection with the merged sill is classified into
                // one of three joins; a mullion that misses the sill gets no sill node.
                foreach (Object MULLION_KEY in MULLION_KEYS)
                {
                    VertexArray MULLION_AXIS = new VertexArray();
                    item.get(new object[] { "MULLION", MULLION_KEY, "AXIS" }, ref MULLION_AXIS);
                    Point3dArray intersectionPTsOut = sill_innerAxis.intersectWith(MULLION_AXIS, VertexIntFlag.BestMatching);
                    if (intersectionPTsOut.len() == 0) continue;  // kein schnittpunkt gefunden

                    Point3d pt = intersectionPTsOut.getPt(0);

                    string MULLION_JOIN_NODE = "MULLION " + MULLION_KEY.ToString();
                    // Anhand dieses Ifs wird nur die definitive Schnittart festgestellt
                    bool isP4PointVertexArray = sill_innerAxis.pts(true, .5).indexOf(pt, rndl) != -1;
                    // For an L_JOIN the point must appear, within rndl, in the sill's pts(true,
                    // .5) list and also coincide with the mullion's start point (first vertex p1).
                    // If it is in the list but elsewhere on the mullion, the result is a T_JOIN
                    // with the mullion named first and the flag true. Otherwise the sill is named
                    // first and the flag is false.
                    if (isP4PointVertexArray && pt.Equals(MULLION_AXIS.getVertex(0).p1, rndl))
                        //// Es ist ein rechteck: laengsseits bauen, dabei soll die BAR des Mullion
                        //// fortgesetzt und das sill hingebaut werden
                        cpl_front_calc_nodes_write(pt, new string[] { "*FRONT_NODES*", "L_JOIN", SILL_JOIN_NODE, MULLION_JOIN_NODE }, "G",
                              fp, "SILL", MULLION_KEY, maintenance_MULLIONs, false);
                    else if (isP4PointVertexArray)
                        //// T_stoss: Es ist ein T_stokss das SILL zur definitiven Aussenkante zu machen, dabei Mullion an das
                        //// Sill ankleben
                        cpl_front_calc_nodes_write(pt, new string[] { "*FRONT_NODES*", "T_JOIN", MULLION_JOIN_NODE, SILL_JOIN_NODE }, "Z",
                          fp, "SILL", MULLION_KEY, maintenance_MULLIONs, true);
                    else
                        //// T_Stoss: Es muss zweischalig gebaut werden. Dabei das Sill an das Mullion
                        //// als Aussenkante heranbauen
                        cpl_front_calc_nodes_write(pt, new string[] { "*FRONT_NODES*", "T_JOIN", SILL_JOIN_NODE, MULLION_JOIN_NODE }, "Z",
                          fp, "SILL", MULLION_KEY, maintenance_MULLIONs, false);

                }
            }
            else
                //// Es liegt ein zweischaliger Stulp an oberkante vor. hierbei werden jeweils die einzelnen position
                //// zu jedem TRANSOM analysiert
                foreach (Object SILL_TRANSOM_KEY in SILL_TRANSOM_KEYS)
                {
                    int IS_TRANSOM = 1;
                    if (item.get(new object[] { "SILL", SILL_TRANSOM_KEY, "IS_TRANSOM" }, ref IS_TRANSOM) && IS_TRANSOM == 0) continue;
                    VertexArray SILL_TEMP_AXIS = new VertexArray();
                    item.get(new object[] { "SILL", SILL_TRANSOM_KEY, "AXIS" }, ref SILL_TEMP_AXIS);
                    // Without STORE each sill key is handled on its own, and its nodes carry that
                    // key, e.g. SILL 2.
                    string SILL_JOIN_NODE = "SILL " + SILL_TRANSOM_KEY.ToString();
                    foreach (Object MULLION_KEY in MULLION_KEYS)
                    {
                        VertexArray MULLION_AXIS = new VertexArray();
                        item.get(new object[] { "MULLION", MULLION_KEY, "AXIS" }, ref MULLION_AXIS);
                        // Only two cases exist here. An L_JOIN is written when the point is the
                        // mullion start and lies in the segment's point list; otherwise the result
                        // is a T_JOIN with the mullion first. The sill-first T_JOIN of the STORE
                        // branch is not produced.
                        Point3dArray ptOuts = MULLION_AXIS.intersectWith(SILL_TEMP_AXIS, VertexIntFlag.BestMatching);
                        if (ptOuts.len() == 0) continue;  // kein schnittpunkt gefunden
                        Point3d pt = ptOuts.getPt(0);
                        string MULLION_JOIN_NODE = "MULLION " + MULLION_KEY.ToString();
                        if (pt.Equals(MULLION_AXIS.getVertex(0).p1, rndl) && SILL_TEMP_AXIS.pts(true, .5).indexOf(pt, rndl) != -1)
                            //// Es ist ein rechteck: laengsseits bauen, dabei soll die BAR des Mullion
                            //// fortgesetzt und das sill hingebaut werden
                            cpl_front_calc_nodes_write(pt, new string[] { "*FRONT_NODES*", "L_JOIN", SILL_JOIN_NODE, MULLION_JOIN_NODE }, "G",
                              fp, "SILL", MULLION_KEY, maintenance_MULLIONs, false);
                        else
                            //// T_stoss: Es ist ein T_stokss das SILL zur definitiven Aussenkante zu machen, dabei Mullion an das
                            //// Sill ankleben
                            cpl_front_calc_nodes_write(pt, new string[] { "*FRONT_NODES*", "T_JOIN", MULLION_JOIN_NODE, SILL_JOIN_NODE }, "Z",
                              fp, "SILL", MULLION_KEY, maintenance_MULLIONs, true);

                    }
                }
            // <<< sill

            // grobberechnung aller innenkanten  // head
            if (HEAD_TRANSOM_STORE)
            {
                // The head is merged the same way as the sill. HEAD_TRANSOM_KEY_TMP remembers the
                // last key that contributed, and a mitred axis is stored back under that key.
                VertexArray head_innerAxis = new VertexArray();
                VertexArray head_tempVa = new VertexArray();
                Object HEAD_TRANSOM_KEY_TMP = null;
                foreach (Object HEAD_TRANSOM_KEY in HEAD_TRANSOM_KEYS)
                {
                    int IS_TRANSOM = 1;
                    if (item.get(new object[] { "HEAD", HEAD_TRANSOM_KEY, "IS_TRANSOM" }, ref IS_TRANSOM) && IS_TRANSOM == 0) continue;
                    if (!item.get(new object[] { "HEAD", HEAD_TRANSOM_KEY, "AXIS" }, ref head_tempVa)) continue;
                    if (head_tempVa.len() == 0) continue;
                    head_innerAxis.append(head_tempVa);
                    HEAD_TRANSOM_KEY_TMP = HEAD_TRANSOM_KEY;
                }
                //// Jetzt noch die seitlichen Mitren durchführen
                if (HEAD_TRANSOM_KEY_TMP != null && head_innerAxis.len() > 0)
                {
                    {
                        // Left mitre: the start of the merged head and the end of mullion 0 are
                        // moved to one common point, and both axes are written back into the
                        // configuration item. This happens before the head, transom and
                        // mullion-joint loops, so those loops read the trimmed axes; the sill
                        // loops above ran on the untrimmed ones.
                        bool MITRE_LEFT = false;
                        fp.lobjGet(new object[] { "TRANSOM", "HEAD", "MITRE", "LEFT" }, ref MITRE_LEFT);
                        if (MITRE_LEFT)
                        {
                            VertexArray lMullionVa = new VertexArray();
                            if (item.get(new object[] { "MULLION", 0, "AXIS" }, ref lMullionVa) && lMullionVa.len() > 0)
                            {
                                Point3d pt = new Point3d();
                                // The common point is the first real intersection if there is one.
                                // Otherwise it is the point intNear finds between the first head
                                // segment and the last mullion segment. If that also fails, the
                                // head start itself is used, so the head start stays in place and
                                // only the mullion end moves to it.
                                Point3dArray pts = head_innerAxis.intersectWith(lMullionVa, VertexIntFlag.BestMatching);
                                if (pts.len() > 0) pt = pts.getPt(0);
                                else if (!head_innerAxis.getVertex(0).intNear(lMullionVa.getVertex(-1), head_innerAxis.getVertex(0).p1, ref pt))
                                    pt = new Point3d(head_innerAxis.getVertex(0).p1); // assoziation zu vertex.intNear
                                head_innerAxis.setStartPoint(pt);
                                lMullionVa.setEndPoint(pt);
                                item.set(new object[] { "MULLION", 0, "AXIS" }, lMullionVa);
                                item.set(new object[] { "HEAD", HEAD_TRANSOM_KEY_TMP, "AXIS" }, head_innerAxis);
                            }
                        }
                    }
                    {
                        bool MITRE_LEFT = false;
                        // The right mitre mirrors the left one, on mullion MULLION_NBR (4 when INT
                        // NBR is 3) and the last head segment, and it moves the head end instead
                        // of its start. The flag variable keeps the name MITRE_LEFT but is read
                        // from the RIGHT entry.
                        fp.lobjGet(new object[] { "TRANSOM", "HEAD", "MITRE", "RIGHT" }, ref MITRE_LEFT);
                        if (MITRE_LEFT)
                        {
                            VertexArray lMullionVa = new VertexArray();
                            if (item.get(new object[] { "MULLION", MULLION_NBR, "AXIS" }, ref lMullionVa) && lMullionVa.len() > 0)
                            {
                                Point3d pt = new Point3d();
                                Point3dArray pts = head_innerAxis.intersectWith(lMullionVa, VertexIntFlag.BestMatching);
                                if (pts.len() > 0) pt = pts.getPt(0);
                                else if (!head_innerAxis.getVertex(-1).intNear(lMullionVa.getVertex(-1), head_innerAxis.getVertex(-1).p2, ref pt))
                                    pt = new Point3d(head_innerAxis.getVertex(-1).p2); // assoziation zu vertex.intNear

                                head_innerAxis.setEndPoint(pt);
                                lMullionVa.setEndPoint(pt);
                                item.set(new object[] { "MULLION", MULLION_NBR, "AXIS" }, lMullionVa);
                                item.set(new object[] { "HEAD", HEAD_TRANSOM_KEY_TMP, "AXIS" }, head_innerAxis);
                            }
                        }
                    }
                }

                // As with the sill, all head nodes share the name HEAD 0 because the head has been
                // merged into one axis.
                string HEAD_JOIN_NODE = "HEAD 0";

                foreach (Object MULLION_KEY in MULLION_KEYS)
                {
                    VertexArray MULLION_AXIS = new VertexArray();
                    item.get(new object[] { "MULLION", MULLION_KEY, "AXIS" }, ref MULLION_AXIS);
                    Point3dArray intersectionPTsOut = head_innerAxis.intersectWith(MULLION_AXIS, VertexIntFlag.BestMatching);
                    if (intersectionPTsOut.len() == 0) continue;  // kein schnittpunkt gefunden

                    Point3d pt = intersectionPTsOut.getPt(0);

                    string MULLION_JOIN_NODE = "MULLION " + MULLION_KEY.ToString();
                    // Anhand dieses Ifs wird nur die definitive Schnittart festgestellt
                    bool isP4PointVertexArray = head_innerAxis.pts(false, .5).indexOf(pt, rndl) != -1;
                    // The head cases mirror the sill ones with two differences. The point list is
                    // taken with pts(false, .5), and the L_JOIN test compares against the
                    // mullion's end point (last vertex p2) rather than its start, which is the end
                    // the mitres move onto the head.
                    if (isP4PointVertexArray && pt.Equals(MULLION_AXIS.getVertex(-1).p2, rndl))
                        //// Es ist ein rechteck: laengsseits bauen, dabei soll die BAR des Mullion
                        //// fortgesetzt und das sill hingebaut werden
                        cpl_front_calc_nodes_write(pt, new string[] { "*FRONT_NODES*", "L_JOIN", HEAD_JOIN_NODE, MULLION_JOIN_NODE }, "G",
                              fp, "HEAD", MULLION_KEY, maintenance_MULLIONs, false);
                    else if (isP4PointVertexArray)
                        //// T_stoss: Es ist ein T_stokss das HEAD zur definitiven Aussenkante zu machen, dabei Mullion an das
                        //// HEAD ankleben
                        cpl_front_calc_nodes_write(pt, new string[] { "*FRONT_NODES*", "T_JOIN", MULLION_JOIN_NODE, HEAD_JOIN_NODE }, "Z",
                              fp, "HEAD", MULLION_KEY, maintenance_MULLIONs, true);
                    else
                        //// T_Stoss: Es muss zweischalig gebaut werden. Dabei das HEAD an das Mullion
                        //// als Aussenkante heranbauen
                        cpl_front_calc_nodes_write(pt, new string[] { "*FRONT_NODES*", "T_JOIN", HEAD_JOIN_NODE, MULLION_JOIN_NODE }, "Z",
                              fp, "HEAD", MULLION_KEY, maintenance_MULLIONs, false);

                }
            }
            else
                // Es liegt ein zweischaliger Stulp an Unterkante vor. Hierbei werden jeweils die einzelnen position
                // zu jedem TRANSOM analysiert
                foreach (Object HEAD_TRANSOM_KEY in HEAD_TRANSOM_KEYS)
                {
                    int IS_TRANSOM = 1;
                    if (item.get(new object[] { "HEAD", HEAD_TRANSOM_KEY, "IS_TRANSOM" }, ref IS_TRANSOM) && IS_TRANSOM == 0) continue;
                    VertexArray HEAD_TEMP_AXIS = new VertexArray();
                    item.get(new object[] { "HEAD", HEAD_TRANSOM_KEY, "AXIS" }, ref HEAD_TEMP_AXIS);
                    // Per-key head handling with nodes named HEAD <key>. As with the sill, only an
                    // L_JOIN or a mullion-first T_JOIN is produced, and the L_JOIN test uses the
                    // mullion end point.
                    string HEAD_JOIN_NODE = "HEAD " + HEAD_TRANSOM_KEY.ToString();
                    foreach (Object MULLION_KEY in MULLION_KEYS)
                    {
                        VertexArray MULLION_AXIS = new VertexArray();
                        item.get(new object[] { "MULLION", MULLION_KEY, "AXIS" }, ref MULLION_AXIS);
                        Point3dArray ptOuts = MULLION_AXIS.intersectWith(HEAD_TEMP_AXIS, VertexIntFlag.BestMatching);
                        if (ptOuts.len() == 0) continue;  // kein schnittpunkt gefunden
                        Point3d pt = ptOuts.getPt(0);
                        string MULLION_JOIN_NODE = "MULLION " + MULLION_KEY.ToString();
                        if (pt.Equals(MULLION_AXIS.getVertex(-1).p2, rndl) && HEAD_TEMP_AXIS.pts(true, .5).indexOf(pt, rndl) != -1)
                            //// Es ist ein rechteck: laengsseits bauen, dabei soll die BAR des Mullion
                            //// fortgesetzt und das HEAD hingebaut werden
                            cpl_front_calc_nodes_write(pt, new string[] { "*FRONT_NODES*", "L_JOIN", HEAD_JOIN_NODE, MULLION_JOIN_NODE }, "G",
                              fp, "HEAD", MULLION_KEY, maintenance_MULLIONs, false);
                        else
                            //// T_stoss: Es ist ein T_stokss das HEAD zur definitiven Aussenkante zu machen, dabei Mullion an das
                            //// HEAD ankleben
                            cpl_front_calc_nodes_write(pt, new string[] { "*FRONT_NODES*", "T_JOIN", MULLION_JOIN_NODE, HEAD_JOIN_NODE }, "Z",
                              fp, "HEAD", MULLION_KEY, maintenance_MULLIONs, true);

                    }
                }
            // >>>


            // Vertikale kantenbildung

            // grobberechnung aller innenkanten  // TRANSOM
            // vorher defaultpositionen holen
            Object[] keys1 = new Object[0];
            // The TRANSOM configuration entry is two levels deep. The outer keys are read here and
            // the transom keys under each in the inner loop, so a node name holds both, e.g.
            // TRANSOM 1 0.
            item.getKeyList(ref keys1, "TRANSOM");
            foreach (Object key1 in keys1)
            {
                Object[] TRANSOM_KEYS = new Object[0];
                item.getKeyList(ref TRANSOM_KEYS, new object[] { "TRANSOM", key1 });
                foreach (Object TRANSOM_KEY in TRANSOM_KEYS)
                {
                    int IS_TRANSOM = 1;
                    if (item.get(new object[] { "TRANSOM", key1, TRANSOM_KEY, "IS_TRANSOM" }, ref IS_TRANSOM) && IS_TRANSOM == 0) continue;
                    VertexArray TRANSOM_TEMP_AXIS = new VertexArray();
                    item.get(new object[] { "TRANSOM", key1, TRANSOM_KEY, "AXIS" }, ref TRANSOM_TEMP_AXIS);
                    string TRANSOM_JOIN_NODE = "TRANSOM " + key1.ToString() + " " + TRANSOM_KEY.ToString();
                    foreach (Object MULLION_KEY in MULLION_KEYS)
                    {
                        VertexArray MULLION_AXIS = new VertexArray();
                        item.get(new object[] { "MULLION", MULLION_KEY, "AXIS" }, ref MULLION_AXIS);
                        Point3dArray ptOuts = MULLION_AXIS.intersectWith(TRANSOM_TEMP_AXIS, VertexIntFlag.BestMatching);
                        if (ptOuts.len() == 0) continue;  // kein schnittpunkt gefunden
                        Point3d pt = ptOuts.getPt(0);
                        string MULLION_JOIN_NODE = "MULLION " + MULLION_KEY.ToString();
                        // The member order in the T_JOIN depends on the point list: a point
                        // outside the transom's list names the transom first, and a point inside
                        // it names the mullion first. The path is built before the integer check
                        // below and is used only when that check passes.
                        string[] node_ToInt = TRANSOM_TEMP_AXIS.pts(true, .5).indexOf(pt, rndl) == -1 ?
                          new string[] { "*FRONT_NODES*", "T_JOIN", TRANSOM_JOIN_NODE, MULLION_JOIN_NODE } : // t-stoss vom glas aus gesehen, muss ein t-stoss sein, da es einen mittelpunktversatz gibt
                          new string[] { "*FRONT_NODES*", "T_JOIN", MULLION_JOIN_NODE, TRANSOM_JOIN_NODE };

                        // Only integer keys can index the DIFFER entries and the OUT/INT choice. A
                        // mullion or transom with a non-integer key gets no node here, even though
                        // an intersection was found.
                        if (MULLION_KEY.GetType() != typeof(int) || TRANSOM_KEY.GetType() != typeof(int)) continue;
                        int mull = (int)MULLION_KEY;
                        // Transom keys are offset by one against the DIFFER keys: transom key 0 is
                        // looked up as DIFFER 1, and key 2 as DIFFER 3. Mullion keys are used
                        // unchanged.
                        int trans = (int)TRANSOM_KEY + 1;

                        bool is_differ_flag_mull = CplArray.Contains(maintenance_MULLIONs, MULLION_KEY);
                        bool is_differ_flag_trans = CplArray.Contains(maintenance_TRANSOMs, (object)trans);

                        // A DIFFER mullion uses its own bar and glazing. Otherwise mullions 0 and
                        // MULLION_NBR take OUT and the rest INT; with MULLION_NBR 4, mullion 4 is
                        // OUT and mullion 2 is INT. A transom uses its DIFFER entry or INT, never
                        // OUT.
                        cpl_front_calc_nodes_write(pt, node_ToInt, "Z",
                          fp, is_differ_flag_mull ?
                            new object[] { "MULLION", "DIFFER", mull, "BAR" } : new string[] { "MULLION", (mull == 0 || mull == MULLION_NBR) ? "OUT" : "INT", "BAR" },
                              is_differ_flag_mull ?
                            new object[] { "MULLION", "DIFFER", mull, "GLAZING" } : new string[] { "MULLION", (mull == 0 || mull == MULLION_NBR) ? "OUT" : "INT", "GLAZING" },
                              is_differ_flag_trans ?
                            new object[] { "TRANSOM", "DIFFER", trans, "BAR" } : new string[] { "TRANSOM", "INT", "BAR" },
                              is_differ_flag_trans ?
                            new object[] { "TRANSOM", "DIFFER", trans, "GLAZING" } : new string[] { "TRANSOM", "INT", "GLAZING" }
                            );

                    }
                }
            }
            // >>>

            // Vertikale kantenbildung

            // grobberechnung aller innenkanten  // MULLION
            foreach (Object MULLION_KEY in MULLION_KEYS)
            {
                // Every mullion axis, mitred or not, is walked segment by segment to place an
                // I_JOIN wherever one segment continues into the next.
                VertexArray MULLION_AXIS = new VertexArray();
                item.get(new object[] { "MULLION", MULLION_KEY, "AXIS" }, ref MULLION_AXIS);
                string MULLION_JOIN_NODE = "MULLION " + MULLION_KEY.ToString();
                int i = 0; // counter fuer die nodes
                // dataNr + 1 < len keeps the look-ahead inside the array, so an axis of zero or
                // one segment gives no node.
                for (int dataNr = 0; dataNr + 1 < MULLION_AXIS.len(); dataNr++)
                {
                    Point3d pt = MULLION_AXIS.getVertex(dataNr).p2; // den punkt platzieren, wo der letzte punkt eines liniensegment
                    // A node is placed only where the end of segment dataNr coincides, within
                    // rndl, with the start of segment dataNr + 1. Gaps are skipped without using
                    // up a number.
                    if (!pt.Equals(MULLION_AXIS.getVertex(dataNr + 1).p1, rndl)) continue;
                    bool is_differ_flag = CplArray.Contains(maintenance_MULLIONs, MULLION_KEY);
                    // An inner mullion takes the INT bar and glazing, an outer one the OUT ones.
                    string bar_typ = (MULLION_KEY is int && (int)MULLION_KEY != 0 && (int)MULLION_KEY != MULLION_NBR) ? "INT" : "OUT";
                    // The I_JOIN path is MULLION <key> followed by the running number. Only this
                    // one member's bar and glazing are passed, and the second member's paths are
                    // null.
                    cpl_front_calc_nodes_write(pt, new string[] { "*FRONT_NODES*", "I_JOIN", MULLION_JOIN_NODE, i.ToString() }, "G",
                      fp,
                      is_differ_flag ? new object[] { "MULLION", "DIFFER", MULLION_KEY, "BAR" } : new string[] { "MULLION", bar_typ, "BAR" },
                      is_differ_flag ? new object[] { "MULLION", "DIFFER", MULLION_KEY, "GLAZING" } : new string[] { "MULLION", bar_typ, "GLAZING" }, null, null);
                    // i counts the nodes written, not the segments. With three segments where only
                    // 1 and 2 connect, the single node is named 0 and sits at the end of segment
                    // 1.
                    i++;
                }
                // >>>
            }

            // hier zum schluss die Teilungsstäbe schließen
            if (SILL_TRANSOM_NBR && SILL_TRANSOM_STORE)
            {
                // Sill joints are built only when the sill was merged as STORE and the record's
                // sill NBR flag is set. Each contributing segment's own axis is walked with the
                // same joint test as the mullions, using the TRANSOM SILL bar and glazing.
                int i = 0; // counter fuer die nodes
                foreach (Object SILL_TRANSOM_KEY in SILL_TRANSOM_KEYS)
                {
                    int IS_TRANSOM = 1;
                    if (item.get(new object[] { "SILL", SILL_TRANSOM_KEY, "IS_TRANSOM" }, ref IS_TRANSOM) && IS_TRANSOM == 0) continue;
                    VertexArray SILL_TMP_AXIS = new VertexArray();
                    item.get(new object[] { "SILL", SILL_TRANSOM_KEY, "AXIS" }, ref SILL_TMP_AXIS);
                    // Every sill segment writes under "SILL 0", matching the merged axis, so i
                    // runs on across the segment keys.
                    string SILL_INT_NODE = "SILL 0";
                    for (int dataNr = 0; dataNr + 1 < SILL_TMP_AXIS.len(); dataNr++)
                    {
                        Point3d pt = SILL_TMP_AXIS.getVertex(dataNr).p2; // den punkt platzieren, wo der letzte punkt eines liniensegment
                        if (!pt.Equals(SILL_TMP_AXIS.getVertex(dataNr + 1).p1, rndl)) continue;
                        string NODE_1 = i.ToString();
                        string[] node_ToInt = new string[] { "*FRONT_NODES*", "I_JOIN", SILL_INT_NODE, NODE_1 };
                        cpl_front_calc_nodes_write(pt, node_ToInt, "G",
                          fp, new string[] { "TRANSOM", "SILL", "BAR" }, new string[] { "TRANSOM", "SILL", "GLAZING" }, null, null);
                        i++;
                    }
                }
            }

            // hier zum schluss die Teilungsstäbe schließen
            if (HEAD_TRANSOM_NBR && HEAD_TRANSOM_STORE)
            {
                // Head joints mirror the sill joints with TRANSOM HEAD paths. The loop variable
                // keeps the name SILL_TRANSOM_KEY although it walks the head keys, and i starts
                // again at 0 for each key.
                foreach (Object SILL_TRANSOM_KEY in HEAD_TRANSOM_KEYS)
                {
                    int IS_TRANSOM = 1;
                    if (item.get(new object[] { "HEAD", SILL_TRANSOM_KEY, "IS_TRANSOM" }, ref IS_TRANSOM) && IS_TRANSOM == 0) continue;
                    VertexArray SILL_TMP_AXIS = new VertexArray();
                    item.get(new object[] { "HEAD", SILL_TRANSOM_KEY, "AXIS" }, ref SILL_TMP_AXIS);
                    string SILL_INT_NODE = "HEAD 0";
                    int i = 0; // counter fuer die nodes
                    for (int dataNr = 0; dataNr + 1 < SILL_TMP_AXIS.len(); dataNr++)
                    {
                        Point3d pt = SILL_TMP_AXIS.getVertex(dataNr).p2; // den punkt platzieren, wo der letzte punkt eines liniensegment
                        if (!pt.Equals(SILL_TMP_AXIS.getVertex(dataNr + 1).p1, rndl)) continue;
                        string NODE_1 = i.ToString();
                        string[] node_ToInt = new string[] { "*FRONT_NODES*", "I_JOIN", SILL_INT_NODE, NODE_1 };
                        cpl_front_calc_nodes_write(pt, node_ToInt, "G",
                          fp, new string[] { "TRANSOM", "HEAD", "BAR" }, new string[] { "TRANSOM", "HEAD", "GLAZING" }, null, null);
                        i++;
                    }
                }
            }



            // The TJOIN and IJOIN attachment entries are set to null first.
            // cpl_front_calc_nodes_upd_attach then runs once per join kind, after every node of
            // this run has been written.
            fp.set(new String[] { "ATTACH", "TJOIN" }, null);
            fp.set(new String[] { "ATTACH", "IJOIN" }, null);

            cpl_front_calc_nodes_upd_attach(fp, "T_JOIN");
            cpl_front_calc_nodes_upd_attach(fp, "I_JOIN");
            cpl_front_calc_nodes_upd_attach(fp, "L_JOIN");


            // alle zuruecksetzen

            List<Ename> liste_bar = new List<Ename>();
            // The ATTACH lists are rebuilt from scratch on each run. Bar Enames come from the
            // mullion, transom and receptor entries, panel Enames from field infills, and element
            // Enames from field frames.
            List<Ename> liste_glas = new List<Ename>();
            List<Ename> liste_frame = new List<Ename>();

            // tmp is reused for every lookup; an entry is added only when fp.get succeeds and the
            // list does not already hold it, so each list stays free of duplicates.
            Ename tmp = new Ename();
            foreach (string key in new string[] { "INT", "OUT" })
            {
                foreach (string key3 in new string[] { "BAR", "GLAZING" })
                {
                    if (fp.get(new string[] { "MULLION", key, key3, "OBJ" }, ref tmp) && !liste_bar.Contains(tmp))
                        liste_bar.Add(tmp);
                }
            }
            // DIFFER mullions contribute their own bar and glazing objects in addition to the
            // shared INT and OUT ones.
            foreach (Object key in maintenance_MULLIONs)
            {
                foreach (string key3 in new string[] { "BAR", "GLAZING" })
                {
                    if (fp.get(new object[] { "MULLION", "DIFFER", key, key3, "OBJ" }, ref tmp) && !liste_bar.Contains(tmp))
                        liste_bar.Add(tmp);
                }
            }
            foreach (string key in new string[] { "INT", "OUT" })
            {
                foreach (string key3 in new string[] { "BAR", "GLAZING" })
                {
                    if (fp.get(new string[] { "TRANSOM", key, key3, "OBJ" }, ref tmp) && !liste_bar.Contains(tmp))
                        liste_bar.Add(tmp);
                }
            }
            // DIFFER transoms likewise add their own bar and glazing objects to the bar list.
            foreach (Object key in maintenance_TRANSOMs)
            {
                foreach (string key3 in new string[] { "BAR", "GLAZING" })
                {
                    if (fp.get(new object[] { "TRANSOM", "DIFFER", key, key3, "OBJ" }, ref tmp) && !liste_bar.Contains(tmp))
                        liste_bar.Add(tmp);
                }
            }

            // For receptors only the BAR object is collected, not the glazing.
            foreach (string key in new string[] { "HEAD", "SILL", "LEFT", "RIGHT" })
            {
                if (fp.get(new string[] { "RECEPTOR", key, "BAR", "OBJ" }, ref tmp) && !liste_bar.Contains(tmp))
                    liste_bar.Add(tmp);
            }

            Object[] keys = new Object[0];
            // FIELD is walked two levels deep. Each field position can supply an INFILL object for
            // PANEL and a FRAME name for ELEM.
            fp.dir("FIELD", ref keys);
            foreach (var key1 in keys)
            {
                Object[] keys2 = new Object[0];
                fp.dir(new object[] { "FIELD", key1 }, ref keys2);
                foreach (var key2 in keys2)
                {
                    if (fp.get(new object[] { "FIELD", key1, key2, "INFILL", "OBJ" }, ref tmp) && !liste_glas.Contains(tmp))
                        liste_glas.Add(tmp);
                    if (fp.get(new object[] { "FIELD", key1, key2, "FRAME", "NAME" }, ref tmp) && !liste_frame.Contains(tmp))
                        liste_frame.Add(tmp);
                }
            }


            // The collected lists replace the previous ATTACH BAR, PANEL and ELEM arrays of the
            // record.
            fp.set(new String[] { "ATTACH", "BAR" }, liste_bar.ToArray());
            fp.set(new String[] { "ATTACH", "PANEL" }, liste_glas.ToArray());
            fp.set(new String[] { "ATTACH", "ELEM" }, liste_frame.ToArray());


            // The pointer is closed on every path that gets this far, including one the caller
            // passed in.
            DtaFilePointer.close(ref fp);

        }
    }
}
