/*
 * Builds and draws 2D step geometry for a stair dialog. cpl_stair_calc_steps lays tread outline
 * rectangles along a flight, plus riser rectangles when S_THICK is non-zero, by moving a cursor
 * one going A across and one rise s up per step, and returns the point where the flight ends.
 * cpl_stair_style_edit_init gathers style, mount, flight and neighbouring landing data for one
 * side of a flight, or for the defaults, into the in-memory store *STAIR_STYLE_EDIT*. For the
 * preview, the instance cpl_dcl_image_stair_step calls the static overload, which reads ACT from
 * parm, builds three step polylines from *STAIR_CALC* with cpl_stair_calc_step_vll and draws them;
 * the interface variant draws into a temporary Gdx and wraps its display list.
 */
using System;
using System.Windows.Forms;

using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class StairDlg : CplForm
    {

        /// <summary>
        /// Appends one gOutline rectangle per tread and per riser to steps, each given by its
        /// lower-left corner, a width and a height. nr is the number of loop steps; is_a_start and
        /// is_a_end add an extra tread before and after them.
        /// </summary>
        public static Point3d cpl_stair_calc_steps(ref Vertex2Array steps, DataItem data, string f_cons, double p_thick, string p_cons, double s,
                                               bool is_a_start, bool is_a_end, int nr, bool remove_first, bool remove_last)
        {
            // With no data nothing is appended and a default-constructed point is returned.
            if (data == null)
                return new Point3d();

            double a = 0.0, a_thick = 0.0, a_fix = 0.0, u = 0.0, s_thick = 0.0;
            bool s_inter = false, is_a_fix = false;
            data.get("A", ref a); data.get("A_THICK", ref a_thick); data.get("A_FIX", ref a_fix); data.get("U", ref u); data.get("S_THICK", ref s_thick);
            data.get("S_INTER", ref s_inter); data.get("IS_A_FIX", ref is_a_fix);

            Point3d pt = new Point3d();
            int i = 0;
            Vector3d sub;
            // The start tread sits at y = -a_thick so that its top is at y 0. The cursor still
            // advances by a when remove_first suppresses the drawing, and i becomes 1, so the n ==
            // 0 tests below can only match when there is no start tread.
            if (is_a_start)
            {
                sub = new Vector3d(0.0, -a_thick);
                if (!remove_first)
                  steps.append(Main.gOutline(1, sub, is_a_fix ? a_fix : (a + u + (s_inter ? s_thick : 0.0)), a_thick));
                pt.x += a;
                i++;
            }

            double y2;
            for (int n = i; n < (i + nr) ; n++)
            {
                if (s_thick != 0.0)
                {
                    // The riser is offset by u, or, for fixed-width treads with risers below them,
                    // by the part of a_fix that exceeds a.
                    double x1 = (is_a_fix && !s_inter) ? (a_fix - a) : u;
                    if (s_inter)
                    {
                        Point3d pt1 = pt.move(new Vector3d(x1, 0.0));
                        // Risers set between treads fill only the gap below the next tread: height
                        // s - a_thick.
                        steps.append(Main.gOutline(1, pt1.asVector(), s_thick, s - a_thick));
                    }
                    else
                    {
                        // The very first riser rises from y 0 to the underside of the first tread
                        // unless it starts on a LANDING. In every other case it starts a_thick
                        // lower and runs the full rise s.
                        y2 = ((n == 0 && f_cons != "LANDING") ? (s - a_thick) : s);
                        Point3d pt1 = pt.move(new Vector3d(x1, ((n == 0 && f_cons != "LANDING") || (n == i && remove_first)) ? 0.0 : -a_thick));
                        // With remove_first the first riser is shortened by a_thick.
                        steps.append(Main.gOutline(1, pt1.asVector(), s_thick, ((n == i && remove_first) ? (y2 - a_thick) : (y2))));
                    }
                }
                Point3d pt2 = pt.move(new Vector3d(0.0, s - a_thick));
                // The last tread drops its s_thick extension when remove_last is set.
                steps.append(Main.gOutline(1, pt2.asVector(), is_a_fix ? a_fix : (a + u + ((s_inter && !(n == (i + nr) - 1 && remove_last)) ? s_thick : 0.0)), a_thick));
                // Worked example: a=250, s=180, a_thick=40, nr=2, no start tread. The treads have
                // their corners at (0,140) and (250,320), and the cursor ends at (500,360).
                pt = pt.move(new Vector3d(a, s));
            }

            // This is the closing riser after the last step, omitted when remove_last is set.
            if (s_thick != 0.0 && !remove_last)
            {
                double x1 = (is_a_fix && !s_inter) ? (a_fix - a) : u;
                if (s_inter)
                {
                    // Under a PLATFORM the gap shrinks by p_thick instead of a_thick. A negative
                    // height, such as p_thick greater than s, draws no riser.
                    y2 = (is_a_end ? (s - a_thick) : (s - ((p_cons == "PLATFORM") ? p_thick : a_thick)));
                    if (y2 >= 0)
                    {
                        Point3d pt1 = pt.move(new Vector3d(x1, 0.0));
                        steps.append(Main.gOutline(1, pt1.asVector(), s_thick, y2));
                    }
                }
                else
                {
                    // Unless the flight ends in a tread or a LANDING, the riser runs a_thick
                    // further, less p_thick under a PLATFORM.
                    y2 = ((is_a_end || p_cons == "LANDING") ? (s) : (s + a_thick - ((p_cons == "PLATFORM") ? p_thick : 0.0)));
                    Point3d pt1 = pt.move(new Vector3d(x1, -a_thick));
                    steps.append(Main.gOutline(1, pt1.asVector(), s_thick, y2));
                }
            }

            // The end point lies one rise above the cursor. In the example above it is (500,540),
            // moved right by a or a_fix when an end tread is added.
            Point3d pt_end = pt.move(new Vector3d(0.0, s));
            if (is_a_end)
            {
                Point3d pt2 = pt.move(new Vector3d(0.0, s - a_thick));
                steps.append(Main.gOutline(1, pt2.asVector(), is_a_fix ? a_fix : a, a_thick));

                pt_end.x += is_a_fix ? a_fix : a;
            }

            return pt_end;
        }


        /// <summary>
        /// When c is null the DEFAULT entries are used instead of flight c. side "DEPART" selects
        /// the START step and the FLOOR or previous flight; any other value selects END and the
        /// PLATFORM or next flight.
        /// </summary>
        public static void cpl_stair_style_edit_init(DtaFilePointer obj, int? c, string side)
        {
            if (obj == null)
                return;

            string style = "", mount = "", lead = "0";
            DataItem parm = null, flight = null, landing = null;

            // The beam settings come from flight c, or from DEFAULT when c is null. STYLE, LEAD
            // and PARM are read only when a MOUNT is present, under MOUNT/side or MOUNT.
            DataItem erg = obj.get(c == null ? new object[] { "DEFAULT", "BEAM" } : (object[])new object[] { "C", c, "BEAM" });
            if (erg != null)
                if (erg.get("MOUNT", ref mount))
                {
                    erg.get(new string[] { mount, side, "STYLE" }, ref style);
                    erg.get(new string[] { mount, "LEAD" }, ref lead);
                    parm = erg.get(new string[] { mount, side, "PARM" });
                }

            if(c != null)
                flight = obj.get(new object[] { "C", (int)c });
            // A missing or non-directory flight entry is replaced by an empty DataItem, so the set
            // calls below always have a target.
            if (flight == null || !flight.isDir())
                flight = new DataItem();
            if (c == null)
                flight.set("BEAM", obj.get(new string[] { "DEFAULT", "BEAM" }));
            flight.set("PROP", obj.get(new string[] { "DEFAULT", "STEP" }));

            string key = (side == "DEPART") ? "START" : "END";
            flight.set("STEP", obj.get((c == null) ? (object[])new object[] { "DEFAULT", "STEP", key } : new object[] { "C", c, key, "STEP" } ));
            double s = 0.0, a = 0.0;
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S" }, ref s);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A" }, ref a);

            // The pitch angle in radians. With s=180 and a=270 it is atan(0.667) ≈ 0.588. A zero
            // going is replaced by 1 to avoid division by zero.
            double ang = Math.Atan(s / ((a == 0.0) ? 1.0 : a));
            flight.set("ANG", ang);

            object[] parm_key = { "DEFAULT", ((side == "DEPART") ? "FLOOR" : "PLATFORM"),  };
            if (c != null)
            {
                // The neighbouring flight is c-1 when departing and c+1 otherwise. If it is
                // absent, the default FLOOR or PLATFORM entry with the default beam is used.
                int nr = (int)c + ((side == "DEPART") ? -1 : 1);
                if (obj.get(new object[] { "C", nr }) != null)
                    landing = obj.get(new object[] { "C", nr });
                else
                {
                    landing = obj.get(parm_key);
                    if (landing == null || !landing.isDir())
                        landing = new DataItem();
                    landing.set("BEAM", obj.get(new string[] { "DEFAULT", "BEAM" }));
                }
            }
            else
                landing = obj.get(parm_key);
            // The collected values are written to the named in-memory store and the handle is
            // closed. If the store cannot be opened, nothing is stored.
            DtaFilePointer obj_off = DtaFilePointer.open(DtaType.INMEMORY, DtaFilePointer.kReadWrite, "*STAIR_STYLE_EDIT*");
            if (obj_off != null)
            {
                obj_off.set("STYLE", style); obj_off.set("MOUNT", mount); obj_off.set("LEAD", lead);
                obj_off.set("SIDE", side); obj_off.set("FLIGHT", flight); obj_off.set("LANDING", landing); 
                obj_off.set("PARM", parm); obj_off.set("C", c);
                DtaFilePointer.close(ref obj_off);
            }
        }


        /// <summary>
        /// Redraws the dialog preview from scratch and zooms to fit the new drawing.
        /// </summary>
        public void cpl_dcl_image_stair_step(DtaFilePointer obj, DataItem parm)
        {
            img_dp.gdx().clear();
            SolriNia.Dialoge.StairDlg.cpl_dcl_image_stair_step(img_dp.gdx(), obj, parm);
            img_dp.zoomExtents();
        }


        /// <summary>
        /// Draws nothing unless parm is a directory that holds ACT, the flight index into the
        /// *STAIR_CALC* data.
        /// </summary>
        public static void cpl_dcl_image_stair_step(Gdx gdx, DtaFilePointer obj, DataItem parm)
        {
            int act = 0;
            if (parm == null || !parm.isDir() || !parm.get("ACT", ref act))
                return;
            DataItem erg = Main.cfgGet("*STAIR_CALC*");
            Vertex2Array points = cpl_stair_calc_step_vll(erg, act);

            if( points == null ) 
                return;

            uint flags_1 = GdxBasics.flag_make(0, Gdx.color.COLOR_HL);
            uint flags_2 = GdxBasics.flag_make(0, Gdx.color.COLOR_AXIS);

            // The main step line is drawn in the highlight colour, and the A1 and A2 lines in the
            // axis colour.
            gdx.imageVl(null, flags_1, points.getVertexArray(0));
            gdx.imageVl(null, flags_2, points.getVertexArray(1));
            gdx.imageVl(null, flags_2, points.getVertexArray(2));
        }


        /// <summary>
        /// Returns null when drawing produced no display-list entries.
        /// </summary>
        public static GdxInterface cpl_dcl_image_stair_step_interface(DtaFilePointer obj, DataItem parm)
        {
            GdxInterface gdxDi = null;
            Gdx tmpGdx = new Gdx();
            cpl_dcl_image_stair_step(tmpGdx, obj, parm);

            if (tmpGdx.lenGet() > 0)
            {
                gdxDi = new GdxInterface();
                gdxDi.setDisplayList(tmpGdx.getDisplayList());
            }

            return gdxDi;
        }


        /// <summary>
        /// Returns three polylines that start at the origin: one using each step's A, and two using
        /// A1 and A2. Each of A1 and A2 falls back to the step's A and then to the flight's PROP A.
        /// </summary>
        public static Vertex2Array cpl_stair_calc_step_vll(DataItem erg, int c)
        {
            DataItem flightStep = erg.get(new object[] { "C", c });
            if (flightStep == null || !flightStep.isDir())
                return null;

            bool trapezoid_start = false;
            bool trapezoid_end = false;
            Ename flight = new Ename();
            // Start and end trapezoid mode is read from the STAIR entity being edited, where a
            // START or END STEP value of "A" enables it.
            if (Main.editObj(ref flight, "STAIR"))
            {
                DtaFilePointer obj = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, flight);
                string sStart = "", sEnd = "";
                trapezoid_start = (obj.get(new object[] { "C", c, "START", "STEP" }, ref sStart) && sStart == "A");
                trapezoid_end = (obj.get(new object[] { "C", c, "END", "STEP" }, ref sEnd) && sEnd == "A");
                DtaFilePointer.close(ref obj);
            }

            double s = 0.0, a = 0.0;
            flightStep.get(new string[] { "PROP", "S" }, ref s);
            flightStep.get(new string[] { "PROP", "A" }, ref a);

            Point3dArray pa = new Point3dArray();
            Point3dArray pa_a = new Point3dArray();
            Point3dArray pa_e = new Point3dArray();
            pa.append(Point3d.kOrigin);
            pa_a.append(Point3d.kOrigin);
            pa_e.append(Point3d.kOrigin);

            object[] keys = new object[0];
            DataItem y = flightStep.get("STEP");
            if (y != null && y.isDir())
                y.getKeyList(ref keys);

            // Steps are processed in sorted key order. A leading integer key 0 is skipped.
            Array.Sort(keys);
            Point3d pt = null;
            for (int i = 0; i < keys.Length; i++)
            {
                if(i == 0 && keys[i].GetType() == typeof(int) && (int)keys[i] == 0)
                    continue;

                DataItem x = y.get(keys[i]);
                if (x == null || !x.isDir())
                    continue;

                double? x1 = null, x2 = null, x3 = null;
                x.get("A", ref x1); x.get("A1", ref x2); x.get("A2", ref x3);

                // A trapezoid start adds only a horizontal run for the first processed key,
                // without a rise.
                if (i == 0 && trapezoid_start)
                {
                    pt = pa.getPt(-1); pt.x += (x1 == null ? a : (double)x1); pa.append(pt);
                    pt = pa_a.getPt(-1); pt.x += (x2 == null ? ((x1 == null) ? a : (double)x1) : (double)x2); pa_a.append(pt);
                    pt = pa_e.getPt(-1); pt.x += (x3 == null ? ((x1 == null) ? a : (double)x1) : (double)x3); pa_e.append(pt);
                }
                else
                {
                    // Each other step adds a rise s and then its run. For example, s=180 and a=250
                    // give (0,0), (0,180), (250,180).
                    pt = pa.getPt(-1); pt.y += s; pa.append(pt);
                    pt.x += (x1 == null ? a : (double)x1); pa.append(pt);

                    pt = pa_a.getPt(-1); pt.y += s; pa_a.append(pt);
                    pt.x += (x2 == null ? ((x1 == null) ? a : (double)x1) : (double)x2); pa_a.append(pt);

                    pt = pa_e.getPt(-1); pt.y += s; pa_e.append(pt);
                    pt.x += (x3 == null ? ((x1 == null) ? a : (double)x1) : (double)x3); pa_e.append(pt);
                }

            }

            // Without a trapezoid end, each line finishes with one more rise.
            if (!trapezoid_end)
            {
                pt = pa.getPt(-1); pt.y += s; pa.append(pt);
                pt = pa_a.getPt(-1); pt.y += s; pa_a.append(pt);
                pt = pa_e.getPt(-1); pt.y += s; pa_e.append(pt);
            }

            Vertex2Array point_vll = new Vertex2Array();
            VertexArray point_vl = new VertexArray();
            point_vl.fromPoints(pa); point_vll.append(point_vl);
            point_vl.fromPoints(pa_a); point_vll.append(point_vl);
            point_vl.fromPoints(pa_e); point_vll.append(point_vl);

            return point_vll;
        }


    }
}
