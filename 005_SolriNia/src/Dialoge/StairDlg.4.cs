/*
 * Turns step, platform and beam parameters into geometry in three ways. It builds a solid piece by
 * piece from per-course results. It draws line sets for the "CS" or "0" view into a Gdx. It builds
 * a set of named line arrays from default or per-course values. Parameters are read from a
 * DtaFilePointer under paths such as "DEFAULT"/"STEP" and "C"/course number, and computed outlines
 * and matrices come from a second DataItem keyed the same way under "C". The drawing routine gets
 * its line sets from cpl_stair_cs_vll or cpl_stair_top_vll, and two wrappers send its output
 * either to the dialog's image control or to a GdxInterface display list.
 */
namespace SolriNia.Dialoge
{
    using SolriNia;
    using SolriNia.Basics;
    using SolriNia.Controls;
    using Cpl_Net;
    using System;
    using System.Collections;
    using System.Windows.Forms;

    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Display control whose Gdx the instance overload of cpl_dcl_image_stair_cs clears,
        /// redraws and zooms to extents.
        /// </summary>
        private CplDisplayImage img_dp;

        /// <summary>
        /// Passes a null matrix, so the vertex array is used as given.
        /// </summary>
        public static Matrix3d cpl_stair_arrow_mtx(VertexArray way) => 
            cpl_stair_arrow_mtx(way, null);

        /// <summary>
        /// Builds a coordinate frame at the end of the path: the origin is an end point of the path
        /// and one axis follows the path's tangent there. When mtx is given, transformBy is called
        /// on way itself before anything is read, so the frame is built in mtx's space and the
        /// caller's array is the one transformed.
        /// </summary>
        public static Matrix3d cpl_stair_arrow_mtx(VertexArray way, Matrix3d mtx)
        {
            if (mtx != null)
            {
                way.transformBy(mtx);
            }
            // The origin is the p2 point of the vertex fetched with index -1, and the tangent
            // value is taken from that same vertex at that point.
            Point3d origin = new Point3d(way.getVertex(-1).p2);
            double num = way.getVertex(-1).wTan(origin);
            Vector3d zaxis = Main.polar(num, 1.0).normalize();
            // World Z is a fixed axis of the frame; the third vector is the normalized multiply of
            // the tangent direction with world Z.
            Vector3d xaxis = new Vector3d(Vector3d.kZAxis);
            Vector3d yaxis = zaxis.multiply(xaxis).normalize();
            Matrix3d mtx2 = new Matrix3d();
            // The vectors are passed in the order yaxis, zaxis, xaxis. Despite the local names,
            // the tangent direction therefore fills the second axis slot and world Z the third.
            mtx2.setCoordSystem(origin, yaxis, zaxis, xaxis);
            return mtx2;
        }

        /// <summary>
        /// For each integer course key in obj, this reads the matching matrix and outlines from erg
        /// and extrudes them into slx, then transforms slx by the course matrix raised by a running
        /// height and calls solid(). Nothing happens when obj or erg is null.
        /// </summary>
        public static void cpl_stair_slx(ref Solid slx, DtaFilePointer obj, DataItem erg)
        {
            if ((obj != null) && (erg != null))
            {
                // num is DEFAULT/STEP/A_THICK, the depth of every step profile and of LANDING
                // platforms. flag is S_INTER, which changes riser height and placement. num2 is
                // the default platform THICK, used only as the starting value for the next
                // course's THICK.
                double num = 0.0;
                double num2 = 0.0;
                bool flag = false;
                obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_THICK" }, ref num);
                obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref flag);
                obj.lobjGet(new string[] { "DEFAULT", "PLATFORM", "THICK" }, ref num2);
                // Running Z offset. It grows by a COURSE or SPIRAL entry's HEIGHT after that entry
                // is built. PLATFORM entries are raised by the sum so far but do not add to it.
                // Keys are walked in the order dir returns them, and that order fixes each entry's
                // height.
                double z = 0.0;
                object[] objArray = new object[0];
                obj.dir("C", ref objArray);
                for (int i = 0; i < objArray.Length; i++)
                {
                    // Only int keys count as courses; any other key under "C" is skipped.
                    if (objArray[i].GetType() == typeof(int))
                    {
                        int currentCourse = (int) objArray[i];
                        DataItem other = obj.get(new object[] { "C", currentCourse });
                        if ((other != null) && other.isDir())
                        {
                            Matrix3d num6 = new Matrix3d();
                            // The course matrix from the results places every profile of this
                            // course.
                            erg.get(new object[] { "C", currentCourse, "MTX" }, ref num6);
                            string type = "";
                            other.get("TYPE", ref type);
                            if (type == "PLATFORM")
                            {
                                string cons = "";
                                other.get("CONS", ref cons);
                                VertexArray array = new VertexArray();
                                // A LANDING platform takes its outline from the VL of step 1 in
                                // the results; any other platform uses the course's OUTL.
                                if (cons == "LANDING")
                                {
                                    erg.get(new object[] { "C", currentCourse, "STEP", 1, "VL" }, ref array);
                                }
                                else
                                {
                                    erg.get(new object[] { "C", currentCourse, "OUTL" }, ref array);
                                }
                                // An empty outline skips the platform entirely.
                                if (array.len() != 0)
                                {
                                    double num7 = 0.0;
                                    // Depth rule: LANDING uses A_THICK, WALL uses the HEIGHT of
                                    // the previous course (currentCourse - 1), and any other CONS
                                    // value uses this course's own THICK.
                                    if (cons == "LANDING")
                                    {
                                        num7 = num;
                                    }
                                    else if (cons == "WALL")
                                    {
                                        obj.lobjGet(new object[] { "C", currentCourse - 1, "HEIGHT" }, ref num7);
                                    }
                                    else
                                    {
                                        obj.lobjGet(new object[] { "C", currentCourse, "THICK" }, ref num7);
                                    }
                                    Matrix3d mtx3 = new Matrix3d(num6);
                                    // Only the translation changes: the course matrix's
                                    // translation plus z along Z.
                                    mtx3.setTranslation(num6.translation().sum(new Vector3d(0.0, 0.0, z)));
                                    slx.extrude(new Vertex2Array(array), -num7);
                                    slx.transformBy(mtx3);
                                    slx.solid();
                                }
                            }
                            else if ((type == "COURSE") || (type == "SPIRAL"))
                            {
                                // num3 is the result value PROP/S of this course, the base riser
                                // extrusion length.
                                double num3 = 0.0;
                                erg.get(new object[] { "C", currentCourse, "PROP", "S" }, ref num3);
                                object[] vals = new object[0];
                                // The step keys are sorted ascending, so the last index is the
                                // highest key. Without a STEP directory vals stays empty, and the
                                // loop below never touches item2, which may then be null.
                                DataItem item2 = erg.get(new object[] { "C", currentCourse, "STEP" });
                                if ((item2 != null) && item2.isDir())
                                {
                                    item2.getKeyList(ref vals);
                                    Array.Sort(vals);
                                }
                                string str2 = "";
                                // num4 starts at the default platform thickness; the lookup of the
                                // next course's THICK may replace it. str2 is the next course's
                                // CONS, used to tell whether a LANDING follows.
                                double num4 = num2;
                                double num5 = 0.0;
                                obj.lobjGet(new object[] { "C", currentCourse + 1, "CONS" }, ref str2);
                                obj.lobjGet(new object[] { "C", currentCourse + 1, "THICK" }, ref num4);
                                obj.lobjGet(new object[] { "C", currentCourse, "HEIGHT" }, ref num5);
                                for (int j = 0; j < vals.Length; j++)
                                {
                                    // Steps that are not directories are skipped.
                                    DataItem item3 = item2.get(vals[j]);
                                    if ((item3 != null) && item3.isDir())
                                    {
                                        VertexArray array2 = new VertexArray();
                                        VertexArray array3 = new VertexArray();
                                        double num8 = 0.0;
                                        item3.get("VL", ref array2);
                                        item3.get("RISER", ref array3);
                                        item3.get("HEIGHT", ref num8);
                                        if (array2.len() > 0)
                                        {
                                            Matrix3d mtx4 = new Matrix3d(num6);
                                            // The step profile VL sits at z plus the step's HEIGHT
                                            // and is extruded by -A_THICK.
                                            mtx4.setTranslation(num6.translation().sum(new Vector3d(0.0, 0.0, num8 + z)));
                                            slx.extrude(new Vertex2Array(array2), -num);
                                            slx.transformBy(mtx4);
                                            slx.solid();
                                        }
                                        if (array3.len() > 0)
                                        {
                                            // Riser length rule. It is S - A_THICK, or the full S
                                            // when a step profile exists and S_INTER is off. On
                                            // the last step, when the next CONS is not LANDING, it
                                            // is adjusted by A_THICK minus the next thickness.
                                            // Example with S=180, A_THICK=40 and next thickness
                                            // 200 on the last step: S_INTER off gives 180 + 40 -
                                            // 200 = 20, and S_INTER on gives 140 - 160 = -20.
                                            double num9 = num3 - num;
                                            if (array2.len() > 0)
                                            {
                                                if (!flag)
                                                {
                                                    num9 = num3;
                                                }
                                                if ((j == (vals.Length - 1)) && (str2 != "LANDING"))
                                                {
                                                    num9 += num - num4;
                                                }
                                            }
                                            Matrix3d mtx5 = new Matrix3d(num6);
                                            // The riser starts at z plus step HEIGHT, lowered by
                                            // A_THICK only when S_INTER is off and a step profile
                                            // exists, so it then begins at the underside of that
                                            // profile.
                                            mtx5.setTranslation(num6.translation().sum(new Vector3d(0.0, 0.0, (z + num8) - ((flag || (array2.len() == 0)) ? 0.0 : num))));
                                            // A negative riser length is skipped when a step
                                            // profile exists; without a profile the riser is
                                            // extruded whatever its sign, as in the -20 case
                                            // above.
                                            if ((array2.len() == 0) || (num9 >= 0.0))
                                            {
                                                slx.extrude(new Vertex2Array(array3), num9);
                                                slx.transformBy(mtx5);
                                                slx.solid();
                                            }
                                        }
                                    }
                                }
                                // Advances the running height only after every step of this course
                                // has been placed with the old z.
                                z += num5;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the control's Gdx before drawing, so each call replaces the picture, then zooms
        /// to the new extents.
        /// </summary>
        public void cpl_dcl_image_stair_cs(DtaFilePointer obj, DataItem parm)
        {
            this.img_dp.gdx().clear();
            cpl_dcl_image_stair_cs(this.img_dp.gdx(), obj, parm);
            this.img_dp.zoomExtents();
        }

        /// <summary>
        /// Reads ACT (course number), MODE and VIEW from parm; with a null parm all three keep
        /// their empty defaults. VIEW "CS" draws from cpl_stair_cs_vll, VIEW "0" draws from
        /// cpl_stair_top_vll, and any other value draws nothing.
        /// </summary>
        public static void cpl_dcl_image_stair_cs(Gdx gdx, DtaFilePointer obj, DataItem parm)
        {
            int? n = null;
            string str = "";
            string str2 = "";
            if (parm != null)
            {
                parm.get("ACT", ref n);
                parm.get("MODE", ref str);
                parm.get("VIEW", ref str2);
            }
            Vertex2Array array2 = new Vertex2Array();
            // Four colour flags built with GdxBasics.flag_make; each named line set below is drawn
            // with one of them.
            uint flag = GdxBasics.flag_make(0, Gdx.color.COLOR_HL);
            uint num2 = GdxBasics.flag_make(0, Gdx.color.COLOR_REF);
            uint num3 = GdxBasics.flag_make(0, Gdx.color.COLOR_AXIS);
            uint num4 = GdxBasics.flag_make(0, Gdx.color.COLOR_AUX);
            if (str2 == "CS")
            {
                int num7;
                // No line data means nothing is drawn.
                DataItem item = cpl_stair_cs_vll(obj, n);
                if (item == null)
                {
                    return;
                }
                if (item.get("STEPS", ref array2))
                {
                    for (num7 = 0; num7 < array2.len(); num7++)
                    {
                        gdx.imageVl(null, num3, array2.getVertexArray(num7));
                    }
                }
                // Shift for the ARRIVE lines; it stays zero unless the active course is a
                // platform.
                Vector3d zero = new Vector3d();
                if (item.get("PLATFORM", ref array2))
                {
                    for (num7 = 0; num7 < array2.len(); num7++)
                    {
                        gdx.imageVl(null, num4, array2.getVertexArray(num7));
                    }
                    // The default "FLIGHT" means a failed TYPE lookup is treated as not a
                    // platform.
                    string str3 = "FLIGHT";
                    if (n.HasValue && (obj.get(new object[] { "C", n.Value, "TYPE" }, ref str3) && (str3 == "PLATFORM")))
                    {
                        // When Main.gVllExtmax returns exactly two entries, the second point
                        // becomes the shift applied to ARRIVE.
                        ArrayList list = Main.gVllExtmax(array2);
                        if (list.Count == 2)
                        {
                            zero = new Vector3d(((Point3d) list[1]).asVector());
                        }
                    }
                }
                // DEPART and ARRIVE lines are drawn when a course is active or MODE is STRING,
                // LADDER or GIRDER.
                if (n.HasValue || (((str == "STRING") || (str == "LADDER")) || (str == "GIRDER")))
                {
                    if (item.get("DEPART", ref array2))
                    {
                        for (num7 = 0; num7 < array2.len(); num7++)
                        {
                            gdx.imageVl(null, num4, array2.getVertexArray(num7));
                        }
                    }
                    if (item.get("ARRIVE", ref array2))
                    {
                        array2.move(zero);
                        for (num7 = 0; num7 < array2.len(); num7++)
                        {
                            gdx.imageVl(null, num4, array2.getVertexArray(num7));
                        }
                    }
                }
                if (((str == "STRING") || (str == "LADDER")) || (str == "GIRDER"))
                {
                    // GIRDER reads its lines from "BEAM"; STRING and LADDER read from the key
                    // named like the mode.
                    if (item.get((str == "GIRDER") ? "BEAM" : str, ref array2))
                    {
                        for (num7 = 0; num7 < array2.len(); num7++)
                        {
                            gdx.imageVl(null, flag, array2.getVertexArray(num7));
                        }
                    }
                    if ((str == "GIRDER") && item.get("TRAV", ref array2))
                    {
                        for (num7 = 0; num7 < array2.len(); num7++)
                        {
                            // TRAV entries are drawn as regions with bit 1 added to the aux flag.
                            gdx.imageReg(null, num4 | 1u, new Vertex2Array(array2.getVertexArray(num7)));
                        }
                    }
                }
                // Rail lines are drawn only when parm has a RAIL entry.
                if ((parm.get("RAIL") != null) && item.get("RAIL", ref array2))
                {
                    for (num7 = 0; num7 < array2.len(); num7++)
                    {
                        gdx.imageVl(null, num2, array2.getVertexArray(num7));
                    }
                    return;
                }
            }
            else if (str2 == "0")
            {
                int num8;
                DataItem item2 = cpl_stair_top_vll(obj, n);
                if (item2 == null)
                {
                    return;
                }
                // Two pattern arrays passed as the last imageVl argument for the STEPS_S, BEAM,
                // BEAM_AX and RAIL_AX sets.
                double[] output = new double[] { 10.0, -4.0 };
                double[] dashes = new double[] { 11.0, -5.0, 0.0, -5.0 };
                Color color = new Color();
                if (item2.get("STEPS", ref array2))
                {
                    for (num8 = 0; num8 < array2.len(); num8++)
                    {
                        // STEPS and STRING use flag 0 with a default Color, unlike the other sets,
                        // which use colour flags.
                        gdx.imageVl(null, 0, array2.getVertexArray(num8), color);
                    }
                }
                if (item2.get("STEPS_U", ref array2))
                {
                    for (num8 = 0; num8 < array2.len(); num8++)
                    {
                        gdx.imageVl(null, num4, array2.getVertexArray(num8));
                    }
                }
                if (item2.get("STEPS_S", ref array2))
                {
                    for (num8 = 0; num8 < array2.len(); num8++)
                    {
                        gdx.imageVl(null, num3, array2.getVertexArray(num8), null, null, output);
                    }
                }
                if (item2.get("STRING", ref array2))
                {
                    for (num8 = 0; num8 < array2.len(); num8++)
                    {
                        gdx.imageVl(null, 0, array2.getVertexArray(num8), color);
                    }
                }
                if (item2.get("BEAM_AX", ref array2))
                {
                    for (num8 = 0; num8 < array2.len(); num8++)
                    {
                        gdx.imageVl(null, num2, array2.getVertexArray(num8), null, null, dashes);
                    }
                }
                if (item2.get("BEAM", ref array2))
                {
                    for (num8 = 0; num8 < array2.len(); num8++)
                    {
                        gdx.imageVl(null, num3, array2.getVertexArray(num8), null, null, output);
                    }
                }
                // RAIL_AX uses the second pattern array and RAIL is drawn without one, both with
                // the highlight flag.
                if (parm.get("RAIL") != null)
                {
                    if (item2.get("RAIL_AX", ref array2))
                    {
                        for (num8 = 0; num8 < array2.len(); num8++)
                        {
                            gdx.imageVl(null, flag, array2.getVertexArray(num8), null, null, dashes);
                        }
                    }
                    if (item2.get("RAIL", ref array2))
                    {
                        for (num8 = 0; num8 < array2.len(); num8++)
                        {
                            gdx.imageVl(null, flag, array2.getVertexArray(num8));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws into a fresh Gdx and wraps its display list; returns null when nothing was drawn.
        /// </summary>
        public static GdxInterface cpl_dcl_image_stair_cs_interface(DtaFilePointer obj, DataItem parm)
        {
            GdxInterface @interface = null;
            Gdx gdx = new Gdx();
            cpl_dcl_image_stair_cs(gdx, obj, parm);
            if (gdx.lenGet() > 0)
            {
                @interface = new GdxInterface();
                @interface.setDisplayList(gdx.getDisplayList());
            }
            return @interface;
        }

        /// <summary>
        /// Builds the line sets for the "0" view: five step outlines side by side, optional extra
        /// outlines above them, beam lines, girder lines and rail lines, all in a local frame where
        /// x runs across the width and y along the steps. With no valid course c the DEFAULT values
        /// are used.
        /// </summary>
        public static DataItem cpl_stair_top_vll(DtaFilePointer obj, int? c)
        {
            // A null obj yields an empty DataItem rather than null, so a caller's null check still
            // passes.
            if (obj == null)
            {
                return new DataItem();
            }
            double num = 0.0;
            double num2 = 0.0;
            double num3 = 0.0;
            DataItem item = obj.get(new string[] { "DEFAULT", "STEP" });
            if ((item != null) && item.isDir())
            {
                // num is the pitch of each step outline, num2 and num3 are the heights of the
                // optional outlines, and each is read only when DEFAULT/STEP is a directory.
                item.get("A", ref num);
                item.get("S_THICK", ref num2);
                item.get("U", ref num3);
            }
            object[] vals = new object[0];
            obj.dir("C", ref vals);
            // A course number not among the keys under "C" falls back to the DEFAULT entry.
            if (c.HasValue && !CplArray.Contains<object>(vals, c))
            {
                c = null;
            }
            DataItem item2 = obj.get(c.HasValue ? new object[] { "C", c } : new object[] { "DEFAULT" });
            if ((item2 == null) || !item2.isDir())
            {
                return null;
            }
            double num4 = 0.0;
            // A course stores its width directly; DEFAULT stores it under COURSE/WIDTH.
            item2.get(c.HasValue ? new string[] { "WIDTH" } : new string[] { "COURSE", "WIDTH" }, ref num4);
            string str = "";
            item2.get(new string[] { "BEAM", "MOUNT" }, ref str);
            string str2 = "";
            double num5 = 0.0;
            double num6 = 0.0;
            double num7 = 0.0;
            double num8 = 0.0;
            // Girder values are read only when BEAM/MOUNT is GIRDER; otherwise they stay 0.
            if (str == "GIRDER")
            {
                item2.get(new string[] { "BEAM", "GIRDER", "TYPE" }, ref str2);
                item2.get(new string[] { "BEAM", "GIRDER", "WIDTH" }, ref num5);
                item2.get(new string[] { "BEAM", "GIRDER", "LEFT" }, ref num6);
                item2.get(new string[] { "BEAM", "GIRDER", "RIGHT" }, ref num7);
                item2.get(new string[] { "BEAM", "GIRDER", "OFF" }, ref num8);
            }
            double num9 = 0.0;
            double num10 = 0.0;
            if ((str == "STRING") || (str == "LADDER"))
            {
                item2.get(new string[] { "BEAM", str, "WIDTH" }, ref num9);
                item2.get(new string[] { "BEAM", str, "DIST" }, ref num10);
            }
            double num11 = 0.0;
            double num12 = 0.0;
            double num13 = 0.0;
            string str3 = "";
            string str4 = "";
            // Rail values always come from DEFAULT/RAIL, even when a course is selected.
            DataItem item3 = obj.get(new string[] { "DEFAULT", "RAIL" });
            if ((item3 != null) && item3.isDir())
            {
                item3.get("HRD_FREE", ref num11);
                item3.get("HRD_WALL", ref num12);
                item3.get("REL", ref str3);
                item3.get("SIDE", ref str4);
                item3.get("D", ref num13);
            }
            bool flag = false;
            bool flag2 = false;
            // With a course selected, the width falls back to DEFAULT/COURSE/WIDTH when the course
            // has none. Both rail flags stay false, so the rail arrays stay empty and only the
            // DEFAULT entry gets rails.
            if (c.HasValue)
            {
                if (!item2.get(new string[] { "WIDTH" }, ref num4))
                {
                    obj.lobjGet(new string[] { "DEFAULT", "COURSE", "WIDTH" }, ref num4);
                }
                if ((str == "STRING") || (str == "LADDER"))
                {
                    obj.lobjGet(new string[] { "DEFAULT", "BEAM", str, "WIDTH" }, ref num9);
                }
            }
            else
            {
                flag = flag2 = true;
            }
            Vertex2Array array = new Vertex2Array();
            Vertex2Array array2 = new Vertex2Array();
            Vertex2Array array3 = new Vertex2Array();
            Vertex2Array array4 = new Vertex2Array();
            Vertex2Array array5 = new Vertex2Array();
            Vertex2Array array6 = new Vertex2Array();
            Vertex2Array array7 = new Vertex2Array();
            Vertex2Array array8 = new Vertex2Array();
            // Inner width between the beams: width minus twice (beam width + distance). Example:
            // width 1000, beam 50, distance 20 gives 860, with outlines starting at x = 70.
            double num14 = (((num4 - num9) - num10) - num9) - num10;
            VertexArray array9 = Main.gOutline(1, new Vector3d(num9 + num10, 0.0), new double[] { num14, num });
            // The extra outlines are built only for positive heights; the first sits directly
            // above the base outline and the second above that.
            VertexArray array10 = (num3 > 0.0) ? Main.gOutline(1, new Vector3d(num9 + num10, num), new double[] { num14, num3 }) : null;
            VertexArray array11 = (num2 > 0.0) ? Main.gOutline(1, new Vector3d(num9 + num10, num + num3), new double[] { num14, num2 }) : null;
            // Five copies are placed, each shifted by num along y.
            int num15 = 5;
            Vector3d offset = new Vector3d();
            for (int i = 0; i < num15; i++)
            {
                array.append(new VertexArray(array9).move(offset));
                if (array10 != null)
                {
                    array2.append(new VertexArray(array10).move(offset));
                }
                if (array11 != null)
                {
                    array3.append(new VertexArray(array11).move(offset));
                }
                offset.y += num;
            }
            // Total length of the lines along the steps. Example: num 250, num3 30, num2 40 give
            // 5*250 + 30 + 40 = 1320.
            double num17 = (num15 * num) + num3 + num2;
            // Inner STRING lines at x = beam width and x = width - beam width, e.g. 50 and 950 for
            // the values above.
            Vertex vertex = new Vertex(new Point3d(num9, 0.0), new Point3d(num9, num17));
            Vertex vertex2 = new Vertex(vertex).move(new Vector3d(num4 - (2.0 * num9), 0.0));
            array4.append(new VertexArray(vertex));
            array4.append(new VertexArray(vertex2));
            // STRING or LADDER with a positive width adds outer lines at x = 0 and x = width.
            if (((str == "LADDER") || (str == "STRING")) && (num9 > 0.0))
            {
                vertex = new Vertex(Point3d.kOrigin, new Point3d(0.0, num17));
                vertex2 = new Vertex(vertex).move(new Vector3d(num4, 0.0));
                array4.append(new VertexArray(vertex));
                array4.append(new VertexArray(vertex2));
            }
            else if (str == "GIRDER")
            {
                // Type M has one girder axis at half the width plus OFF; the offsets +0.5*num5 and
                // then -num5 are applied in turn to the same vertex, and each result is added to
                // the BEAM lines.
                if (str2 == "M")
                {
                    vertex = new Vertex(new Point3d((0.5 * num4) + num8, 0.0), new Point3d((0.5 * num4) + num8, num17));
                    array5.append(new VertexArray(vertex));
                    vertex.offset(0.5 * num5);
                    array6.append(new VertexArray(vertex));
                    vertex.offset(-num5);
                    array6.append(new VertexArray(vertex));
                }
                else if (str2 == "S")
                {
                    // Type S has two girder axes, each half a girder width in from its edge plus
                    // LEFT or RIGHT. Example: width 1000, girder 80, LEFT and RIGHT 30 give axes
                    // at 70 and 930.
                    vertex = new Vertex(new Point3d((0.5 * num5) + num6, 0.0), new Point3d((0.5 * num5) + num6, num17));
                    array5.append(new VertexArray(vertex));
                    vertex.offset(0.5 * num5);
                    array6.append(new VertexArray(vertex));
                    vertex.offset(-num5);
                    array6.append(new VertexArray(vertex));
                    vertex = new Vertex(new Point3d(num4 - ((0.5 * num5) + num7), 0.0), new Point3d(num4 - ((0.5 * num5) + num7), num17));
                    array5.append(new VertexArray(vertex));
                    vertex.offset(0.5 * num5);
                    array6.append(new VertexArray(vertex));
                    vertex.offset(-num5);
                    array6.append(new VertexArray(vertex));
                }
            }
            // Rail offset from each edge. SIDE WALL uses HRD_WALL and ignores REL. Otherwise
            // HRD_FREE is used, increased by beam width plus distance for REL STEP or by half the
            // beam width for REL STRING. Example: 40 + 50 + 20 = 110, so the two rails lie at 110
            // and 890.
            double o = num11;
            if (str4 == "WALL")
            {
                o = num12;
            }
            else if (str3 == "STEP")
            {
                o += num9 + num10;
            }
            else if (str3 == "STRING")
            {
                o += 0.5 * num9;
            }
            if (flag)
            {
                vertex = new Vertex(new Point3d(o, 0.0), new Point3d(o, num17));
                array7.append(new VertexArray(vertex));
                // The rail edge lines use offsets of +0.5*D and then -D, applied in turn to the
                // axis vertex.
                vertex.offset(0.5 * num13);
                array8.append(new VertexArray(vertex));
                vertex.offset(-num13);
                array8.append(new VertexArray(vertex));
            }
            if (flag2)
            {
                vertex = new Vertex(new Point3d(num4 - o, 0.0), new Point3d(num4 - o, num17));
                array7.append(new VertexArray(vertex));
                vertex.offset(0.5 * num13);
                array8.append(new VertexArray(vertex));
                vertex.offset(-num13);
                array8.append(new VertexArray(vertex));
            }
            // The axes go under RAIL_AX and the offset edge lines under RAIL; all eight keys are
            // always set, possibly with empty arrays.
            DataItem item4 = new DataItem();
            item4.set("STEPS", array);
            item4.set("STEPS_U", array2);
            item4.set("STEPS_S", array3);
            item4.set("STRING", array4);
            item4.set("BEAM_AX", array5);
            item4.set("BEAM", array6);
            item4.set("RAIL", array8);
            item4.set("RAIL_AX", array7);
            return item4;
        }
    }
}
