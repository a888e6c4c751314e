/*
 * Builds the stair's 3D solid model and its 2D images from the stair data. cpl_stair_slx walks the
 * numbered courses under "C", reads placement matrices, outlines and heights from the precomputed
 * geometry item, and extrudes platforms, treads and risers into the shared solid, lifting each
 * later course by the heights of the flights before it. The image methods read ACT, MODE and VIEW
 * from parm and draw either the section geometry ("CS") or a schematic plan ("0") into a Gdx
 * display list. One overload redraws the dialog's image control, and another wraps the list in a
 * GdxInterface only when something was drawn. cpl_stair_top_vll builds that plan as a fixed strip
 * of five steps with strings, girders and rails, using either the stair defaults or a single
 * course's values.
 */
using System;

using SolriNia.Basics;

using Cpl_Net;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Stair dialog
    /// </summary>
    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Build the solid model of the stair from its platforms, steps and risers
        /// </summary>
        /// <param name="slx"> Solid model - input & output
        /// </param>
        /// <param name="obj"> Data file pointer to stair object
        /// </param>
        /// <param name="erg"> Computed stair geometry per course ("C", i, "MTX", "OUTL", "STEP", "PROP")
        /// </param>
        public static void cpl_stair_slx(ref Solid slx, DtaFilePointer obj, DataItem erg)
        {
            // Either input missing leaves slx untouched.
            if (obj == null || null == erg) return;

            // These stair-wide defaults apply to every course: stepThick is the tread thickness,
            // stepInter chooses how risers meet treads, and platformThick is the fallback
            // thickness of the course after a flight.
            double stepThick = 0.0, platformThick = 0.0;
            bool stepInter = false;
            obj.lobjGet(new[] { "DEFAULT", "STEP", "A_THICK" }, ref stepThick);
            obj.lobjGet(new[] { "DEFAULT", "STEP", "S_INTER" }, ref stepInter);
            obj.lobjGet(new[] { "DEFAULT", "PLATFORM", "THICK" }, ref platformThick);

            // Running base height. Only flights add to it (see the end of the loop), so every
            // course is built on top of the flights already processed, in the order the keys come
            // back from dir.
            double zOffset = 0;
            object[] keys = new object[0];
            obj.dir("C", ref keys);

            for (int idx = 0; idx < keys.Length; idx++)
            {
                // Only integer keys under "C" are courses. Any other key is skipped.
                if (keys[idx].GetType() != typeof(int)) continue;
                int index = (int)keys[idx];

                var course = obj.get(new object[] { "C", index });
                if (null == course || !course.isDir()) continue;

                var mtx = new Matrix3d();
                // MTX places the course in space. Every extrusion below is built in local
                // coordinates first and then moved by a copy of this matrix.
                erg.get(new object[] { "C", index, "MTX" }, ref mtx);

                string type = "";
                course.get("TYPE", ref type);
                if (type == "PLATFORM")
                {
                    string cons = "";
                    course.get("CONS", ref cons);
                    var outline = new VertexArray();
                    // A landing takes its outline from the first step's "VL" in the geometry. Any
                    // other platform uses the course outline "OUTL".
                    if (cons == "LANDING")
                        erg.get(new object[] { "C", index, "STEP", 1, "VL" }, ref outline);
                    else
                        erg.get(new object[] { "C", index, "OUTL" }, ref outline);
                    // A platform without an outline adds nothing and does not change zOffset.
                    if (outline.len() == 0) continue;

                    double thick = 0;
                    // Thickness per construction: a landing uses the tread thickness, a "WALL"
                    // platform takes the HEIGHT of the previous course (index - 1), and anything
                    // else uses the course's own THICK.
                    if (cons == "LANDING")
                        thick = stepThick;
                    else if (cons == "WALL")
                        obj.lobjGet(new object[] { "C", index - 1, "HEIGHT" }, ref thick);
                    else
                        obj.lobjGet(new object[] { "C", index, "THICK" }, ref thick);

                    // The copied matrix keeps the rotation and raises the translation by zOffset.
                    // The negative extrusion hangs the slab below the course plane, so its top
                    // face lies on that plane.
                    var trans = new Matrix3d(mtx);
                    trans.setTranslation(mtx.translation().sum(new Vector3d(0.0, 0.0, zOffset)));
                    slx.extrude(new Vertex2Array(outline), -thick);
                    slx.transformBy(trans);
                    slx.solid();
                }
                else if (type == "COURSE" || type == "SPIRAL")
                {
                    double rise = 0.0;
                    // rise is the course's step rise ("PROP", "S"). It sets the riser heights
                    // below.
                    erg.get(new object[] { "C", index, "PROP", "S" }, ref rise);

                    object[] stepKeys = new object[0];
                    var steps = erg.get(new object[] { "C", index, "STEP" });
                    if (steps != null && steps.isDir())
                    {
                        steps.getKeyList(ref stepKeys);
                        // The step keys are sorted so that the last key is the top step, which
                        // gets the extra riser adjustment against the next course.
                        Array.Sort(stepKeys);
                    }

                    string nextCons = "";
                    // nextThick starts at the default platform thickness and is replaced by the
                    // next course's THICK when that exists. nextCons decides whether the
                    // adjustment applies.
                    double nextThick = platformThick, courseHeight = 0;
                    obj.lobjGet(new object[] { "C", index + 1, "CONS" }, ref nextCons);
                    obj.lobjGet(new object[] { "C", index + 1, "THICK" }, ref nextThick);
                    obj.lobjGet(new object[] { "C", index, "HEIGHT" }, ref courseHeight);

                    for (int k = 0; k < stepKeys.Length; k++)
                    {
                        // steps is not null here, because stepKeys is only filled when steps is a
                        // directory.
                        var step = steps.get(stepKeys[k]);
                        if (step == null || !step.isDir()) continue;

                        var stepOutline = new VertexArray();
                        var riser = new VertexArray();
                        double stepHeight = 0;
                        step.get("VL", ref stepOutline);
                        step.get("RISER", ref riser);
                        step.get("HEIGHT", ref stepHeight);

                        // A tread is extruded downward by stepThick from its own HEIGHT plus
                        // zOffset, so its upper face sits at the step level.
                        if (stepOutline.len() > 0)
                        {
                            var stepTrans = new Matrix3d(mtx);
                            stepTrans.setTranslation(mtx.translation().sum(new Vector3d(0.0, 0.0, stepHeight + zOffset)));
                            slx.extrude(new Vertex2Array(stepOutline), -stepThick);
                            slx.transformBy(stepTrans);
                            slx.solid();
                        }

                        if (riser.len() > 0)
                        {
                            // Trace with rise 180, stepThick 40, a tread present, and a top step
                            // followed by a platform of thickness 200. With stepInter false the
                            // height is 180 + 40 - 200 = 20. With stepInter true it is 140 + 40 -
                            // 200 = -20, and that riser is then skipped.
                            double riserHeight = rise - stepThick;
                            if (stepOutline.len() > 0)
                            {
                                if (!stepInter) riserHeight = rise;
                                if (k == stepKeys.Length - 1 && nextCons != "LANDING") riserHeight += stepThick - nextThick;
                            }
                            var riserTrans = new Matrix3d(mtx);
                            // The riser starts at the step level. Without stepInter, and when a
                            // tread exists, it starts stepThick lower, at the tread's underside,
                            // which is why its height is the full rise in that case.
                            riserTrans.setTranslation(mtx.translation().sum(new Vector3d(0.0, 0.0, zOffset + stepHeight - ((!stepInter && stepOutline.len() != 0) ? stepThick : 0.0))));
                            // A riser without a tread is always extruded. A riser paired with a
                            // tread is dropped when the adjustment made its height negative.
                            if (stepOutline.len() == 0 || riserHeight >= 0.0)
                            {
                                slx.extrude(new Vertex2Array(riser), riserHeight);
                                slx.transformBy(riserTrans);
                                slx.solid();
                            }
                        }
                    }
                    // Only flights (COURSE or SPIRAL) raise the base. Platforms are placed at the
                    // current zOffset and add nothing.
                    zOffset += courseHeight;
                }
            }
        }

        /// <summary>
        /// Update image of the stair in the current image control (if any)
        /// </summary>
        /// <param name="obj"> Data file pointer to stair object
        /// </param>
        /// <param name="parm"> Parameters "VIEW" = 2D, "ACT", "MODE"
        /// </param>
        public void cpl_dcl_image_stair_cs(DtaFilePointer obj, DataItem parm)
        {
            // The image control's list is cleared first, so the redraw replaces the old picture
            // instead of adding to it. The zoom afterwards fits the new content.
            img_dp.gdx().clear();
            cpl_dcl_image_stair_cs(img_dp.gdx(), obj, parm);
            img_dp.zoomExtents();
        }

        /// <summary>
        /// Compute image in a Gdx-type display list
        /// </summary>
        /// <param name="gdx"> reference to output Gdx object 
        /// </param>
        /// <param name="obj"> Data file pointer to stair object
        /// </param>
        /// <param name="parm"> Parameters "VIEW" = 2D, "ACT", "MODE"
        /// </param>
        public static void cpl_dcl_image_stair_cs(Gdx gdx, DtaFilePointer obj, DataItem parm)
        {
            // act stays null unless parm names a course. Null means the whole stair.
            int? act = null;
            string mode = "", view = "";
            if (parm != null)
            {
                parm.get("ACT", ref act);
                parm.get("MODE", ref mode);
                parm.get("VIEW", ref view);
            }

            var vertices = new VertexArray();
            var vll = new Vertex2Array();

            // One flag per drawing color. All line sets below reuse these four flags.
            uint flagHl = GdxBasics.flag_make(0, Gdx.color.COLOR_HL);
            uint flagRef = GdxBasics.flag_make(0, Gdx.color.COLOR_REF);
            uint flagAxis = GdxBasics.flag_make(0, Gdx.color.COLOR_AXIS);
            uint flagAux = GdxBasics.flag_make(0, Gdx.color.COLOR_AUX);

            // Only the views "CS" and "0" draw anything. Any other VIEW value leaves gdx as it
            // was.
            if (view == "CS")
            {
                // When the section geometry is null, nothing is drawn.
                var geo = cpl_stair_cs_vll(obj, act);
                if (geo == null) return;

                if (geo.get("STEPS", ref vll))
                    for (int i = 0; i < vll.len(); i++)
                        gdx.imageVl(null, flagAxis, vll.getVertexArray(i));

                // The arrival lines are only shifted when the active course is a platform. The
                // shift is the second point returned by gVllExtmax for the platform lines.
                var arriveOffset = new Vector3d();
                if (geo.get("PLATFORM", ref vll))
                {
                    for (int i = 0; i < vll.len(); i++)
                        gdx.imageVl(null, flagAux, vll.getVertexArray(i));
                    string courseType = "FLIGHT";
                    // notPlatform is true when there is no active course, when its TYPE cannot be
                    // read (courseType then keeps "FLIGHT"), or when the TYPE is anything other
                    // than "PLATFORM".
                    bool notPlatform = act == null || !obj.get(new object[] { "C", act.Value, "TYPE" }, ref courseType) || courseType != "PLATFORM";
                    if (!notPlatform)
                    {
                        var extents = Main.gVllExtmax(vll);
                        if (extents.Count == 2)
                            arriveOffset = new Vector3d(((Point3d)extents[1]).asVector());
                    }
                }

                // Departure and arrival lines appear when a single course is active or when a beam
                // mode is selected.
                if (act != null || mode == "STRING" || mode == "LADDER" || mode == "GIRDER")
                {
                    if (geo.get("DEPART", ref vll))
                        for (int i = 0; i < vll.len(); i++)
                            gdx.imageVl(null, flagAux, vll.getVertexArray(i));
                    if (geo.get("ARRIVE", ref vll))
                    {
                        vll.move(arriveOffset);
                        for (int i = 0; i < vll.len(); i++)
                            gdx.imageVl(null, flagAux, vll.getVertexArray(i));
                    }
                }

                if (mode == "STRING" || mode == "LADDER" || mode == "GIRDER")
                {
                    // The girder mode reads its lines from "BEAM". The string and ladder modes use
                    // their mode name as the key.
                    if (geo.get(mode == "GIRDER" ? "BEAM" : mode, ref vll))
                        for (int i = 0; i < vll.len(); i++)
                            gdx.imageVl(null, flagHl, vll.getVertexArray(i));
                    // Girder "TRAV" entries are drawn as filled regions rather than polylines,
                    // with bit 1 added to the aux flag.
                    if (mode == "GIRDER" && geo.get("TRAV", ref vll))
                        for (int i = 0; i < vll.len(); i++)
                            gdx.imageReg(null, flagAux | 1U, new Vertex2Array(vll.getVertexArray(i)));
                }

                // Rails are drawn only when parm carries a "RAIL" entry and the geometry has rail
                // lines.
                if (parm.get("RAIL") != null && geo.get("RAIL", ref vll))
                    for (int i = 0; i < vll.len(); i++)
                        gdx.imageVl(null, flagRef, vll.getVertexArray(i));
            }
            else if (view == "0")
            {
                // The plan view is built by cpl_stair_top_vll for the active course, or for the
                // stair defaults when act is null or unknown.
                var geo = cpl_stair_top_vll(obj, act);
                if (geo == null) return;

                // dashShort is used for the "STEPS_S" and "BEAM" lines. dashLong is used for the
                // axis lines "BEAM_AX" and "RAIL_AX".
                var dashShort = new double[2];
                dashShort[0] = 10;
                dashShort[1] = -4;
                var dashLong = new double[4];
                dashLong[0] = 11;
                dashLong[1] = -5;
                dashLong[2] = 0;
                dashLong[3] = -5;

                // Treads and strings are drawn with flag 0 and a default Color instead of a color
                // flag.
                var color = new Color();
                if (geo.get("STEPS", ref vll))
                    for (int i = 0; i < vll.len(); i++)
                        gdx.imageVl(null, 0, vll.getVertexArray(i), color);

                if (geo.get("STEPS_U", ref vll))
                    for (int i = 0; i < vll.len(); i++)
                        gdx.imageVl(null, flagAux, vll.getVertexArray(i));

                if (geo.get("STEPS_S", ref vll))
                    for (int i = 0; i < vll.len(); i++)
                        gdx.imageVl(null, flagAxis, vll.getVertexArray(i), null, null, dashShort);

                if (geo.get("STRING", ref vll))
                    for (int i = 0; i < vll.len(); i++)
                        gdx.imageVl(null, 0, vll.getVertexArray(i), color);

                if (geo.get("BEAM_AX", ref vll))
                    for (int i = 0; i < vll.len(); i++)
                        gdx.imageVl(null, flagRef, vll.getVertexArray(i), null, null, dashLong);
                if (geo.get("BEAM", ref vll))
                    for (int i = 0; i < vll.len(); i++)
                        gdx.imageVl(null, flagAxis, vll.getVertexArray(i), null, null, dashShort);

                // Rail axes and rail edges are drawn only when parm carries a "RAIL" entry.
                if (parm.get("RAIL") != null)
                {
                    if (geo.get("RAIL_AX", ref vll))
                        for (int i = 0; i < vll.len(); i++)
                            gdx.imageVl(null, flagHl, vll.getVertexArray(i), null, null, dashLong);
                    if (geo.get("RAIL", ref vll))
                        for (int i = 0; i < vll.len(); i++)
                            gdx.imageVl(null, flagHl, vll.getVertexArray(i));
                }

            }
        }

        /// <summary>
        /// Create a Gdx interface holding the display list of the stair image
        /// </summary>
        /// <param name="obj"> Data file pointer to stair object
        /// </param>
        /// <param name="parm"> Parameters "VIEW" = 2D, "ACT", "MODE"
        /// </param>
        public static GdxInterface cpl_dcl_image_stair_cs_interface(DtaFilePointer obj, DataItem parm)
        {
            // The result is null when nothing was drawn, so callers can tell an empty image from a
            // real one.
            GdxInterface res = null;
            var gdx = new Gdx();
            cpl_dcl_image_stair_cs(gdx, obj, parm);
            if (gdx.lenGet() > 0)
            {
                res = new GdxInterface();
                res.setDisplayList(gdx.getDisplayList());
            }
            return res;
        }

        /// <summary>
        /// Get top view geometry of a specific stair course or all courses as vll
        /// </summary>
        /// <param name="obj"> Data file pointer to stair object
        /// </param>
        /// <param name="c"> Course index or null
        /// </param>
        public static DataItem cpl_stair_top_vll(DtaFilePointer obj, int? c)
        {
            // A null stair gives an empty item, but an unreadable source (see below) gives null.
            // The drawing code only checks for null.
            if (obj == null) return new DataItem();

            double stepDepth = 0, sThick = 0, uDepth = 0;
            var stepDefaults = obj.get(new[] { "DEFAULT", "STEP" });
            if (stepDefaults != null && stepDefaults.isDir())
            {
                stepDefaults.get("A", ref stepDepth);
                stepDefaults.get("S_THICK", ref sThick);
                stepDefaults.get("U", ref uDepth);
            }

            object[] courses = new object[0];
            obj.dir("C", ref courses);
            // An index that is not among the course keys falls back to the whole-stair defaults.
            if (c != null && !CplArray.Contains<object>(courses, c.Value)) c = null;

            // The source is either the "DEFAULT" branch or the single course. Width and beam
            // settings are read from it with paths that differ between the two cases.
            var source = obj.get(c == null ? new object[] { "DEFAULT" } : new object[] { "C", c.Value });
            if (source == null || !source.isDir()) return null;
            double width = 0;
            source.get(c == null ? new[] { "COURSE", "WIDTH" } : new[] { "WIDTH" }, ref width);

            string mount = "";
            source.get(new[] { "BEAM", "MOUNT" }, ref mount);

            string girderType = "";
            double girderWidth = 0, girderLeft = 0, girderRight = 0, girderOff = 0;
            // Girder dimensions are read only for the "GIRDER" mount, so other mounts keep all of
            // them at zero.
            if (mount == "GIRDER")
            {
                source.get(new[] { "BEAM", "GIRDER", "TYPE" }, ref girderType);
                source.get(new[] { "BEAM", "GIRDER", "WIDTH" }, ref girderWidth);
                source.get(new[] { "BEAM", "GIRDER", "LEFT" }, ref girderLeft);
                source.get(new[] { "BEAM", "GIRDER", "RIGHT" }, ref girderRight);
                source.get(new[] { "BEAM", "GIRDER", "OFF" }, ref girderOff);
            }

            double beamWidth = 0, beamDist = 0;
            // Beam width and distance apply only to "STRING" and "LADDER". For other mounts they
            // stay 0, and the tread then spans the full width.
            if (mount == "STRING" || mount == "LADDER")
            {
                source.get(new[] { "BEAM", mount, "WIDTH" }, ref beamWidth);
                source.get(new[] { "BEAM", mount, "DIST" }, ref beamDist);
            }

            // Rail settings always come from the stair defaults, even when a single course is
            // shown.
            double hrdFree = 0, hrdWall = 0, railDiameter = 0;
            string railRel = "", railSide = "";
            var railDefaults = obj.get(new[] { "DEFAULT", "RAIL" });
            if (railDefaults != null && railDefaults.isDir())
            {
                railDefaults.get("HRD_FREE", ref hrdFree);
                railDefaults.get("HRD_WALL", ref hrdWall);
                railDefaults.get("REL", ref railRel);
                railDefaults.get("SIDE", ref railSide);
                railDefaults.get("D", ref railDiameter);
            }

            // rail stanchions

            var railLeft = false;
            var railRight = false;
            if (c != null)
            {
                // A single course without a width of its own takes the stair default, its beam
                // width is overwritten with the stair default if it exists there, and the rails
                // stay off; only the whole-stair view draws both rails.
                if (!source.get(new[] { "WIDTH" }, ref width))
                    obj.lobjGet(new[] { "DEFAULT", "COURSE", "WIDTH" }, ref width);
                // For a string or ladder course, the stair default beam width replaces the
                // course's own beam width when the default exists.
                if (mount == "STRING" || mount == "LADDER")
                    obj.lobjGet(new[] { "DEFAULT", "BEAM", mount, "WIDTH" }, ref beamWidth);
            }
            else
                railLeft = railRight = true;

            var steps = new Vertex2Array();
            var stepsU = new Vertex2Array();
            var stepsS = new Vertex2Array();
            var strings = new Vertex2Array();
            var beamAxes = new Vertex2Array();
            var beams = new Vertex2Array();
            var railAxes = new Vertex2Array();
            var rails = new Vertex2Array();

            // The tread fits between the beam and gap on each side. With width 1000, beamWidth 50
            // and beamDist 10, it is 880 wide and starts at x = 60.
            double stepWidth = width - beamWidth - beamDist - beamWidth - beamDist;
            var stepOutline = Main.gOutline(1, new Vector3d(beamWidth + beamDist, 0), new double[] { stepWidth, stepDepth });
            // The "U" and "S" strips sit directly behind the tread, one after the other. Each is
            // only built when its depth is positive.
            var uOutline = (uDepth > 0) ? Main.gOutline(1, new Vector3d(beamWidth + beamDist, stepDepth), new double[] { stepWidth, uDepth }) : null;
            var sOutline = (sThick > 0) ? Main.gOutline(1, new Vector3d(beamWidth + beamDist, stepDepth + uDepth), new double[] { stepWidth, sThick }) : null;
            // The plan is a schematic of five steps. Each copy is shifted by one step depth along
            // y.
            int stepCount = 5;
            var offset = new Vector3d();
            for (int i = 0; i < stepCount; i++)
            {
                steps.append(new VertexArray(stepOutline).move(offset));
                if (uOutline != null) stepsU.append(new VertexArray(uOutline).move(offset));
                if (sOutline != null) stepsS.append(new VertexArray(sOutline).move(offset));
                offset.y += stepDepth;
            }

            // string 
            double length = stepCount * stepDepth + uDepth + sThick;
            // The inner string lines sit at x = beamWidth and x = width - beamWidth. With the
            // numbers above, those are 50 and 950.
            var line = new Vertex(new Point3d(beamWidth, 0), new Point3d(beamWidth, length));
            var line2 = new Vertex(line).move(new Vector3d(width - 2 * beamWidth, 0));
            strings.append(new VertexArray(line));
            strings.append(new VertexArray(line2));
            // The outer edges at 0 and width are added only for string or ladder mounts with a
            // positive beam width.
            if ((mount == "LADDER" || mount == "STRING") && beamWidth > 0)
            {
                line = new Vertex(Point3d.kOrigin, new Point3d(0, length));
                line2 = new Vertex(line).move(new Vector3d(width, 0));
                strings.append(new VertexArray(line));
                strings.append(new VertexArray(line2));
            }
            else if (mount == "GIRDER")
            {
                // Girder type "M" is one girder on the centre line, moved by OFF. The offsets are
                // cumulative, so +half and then -full width give the two edges on either side of
                // the axis.
                if (girderType == "M")
                {
                    line = new Vertex(new Point3d(0.5 * width + girderOff, 0), new Point3d(0.5 * width + girderOff, length));
                    beamAxes.append(new VertexArray(line));
                    line.offset(0.5 * girderWidth);
                    beams.append(new VertexArray(line));
                    line.offset(-girderWidth);
                    beams.append(new VertexArray(line));
                }
                else if (girderType == "S")
                {
                    // Girder type "S" is two girders, inset by LEFT from the left edge and by
                    // RIGHT from the right edge, each with its axis and two edges.
                    line = new Vertex(new Point3d(0.5 * girderWidth + girderLeft, 0), new Point3d(0.5 * girderWidth + girderLeft, length));
                    beamAxes.append(new VertexArray(line));
                    line.offset(0.5 * girderWidth);
                    beams.append(new VertexArray(line));
                    line.offset(-girderWidth);
                    beams.append(new VertexArray(line));
                    line = new Vertex(new Point3d(width - (0.5 * girderWidth + girderRight), 0), new Point3d(width - (0.5 * girderWidth + girderRight), length));
                    beamAxes.append(new VertexArray(line));
                    line.offset(0.5 * girderWidth);
                    beams.append(new VertexArray(line));
                    line.offset(-girderWidth);
                    beams.append(new VertexArray(line));
                }
            }

            // rail
            double railOff = hrdFree;
            // A wall-side rail uses HRD_WALL alone. Otherwise HRD_FREE is measured from the stair
            // edge for REL "STEP" plus beam and gap, or for "STRING" plus half a beam. Example: 60
            // + 50 + 10 = 120.
            if (railSide == "WALL") railOff = hrdWall;
            else if (railRel == "STEP") railOff += beamWidth + beamDist;
            else if (railRel == "STRING") railOff += 0.5 * beamWidth;

            // Rails are only set for the whole-stair view. A single course shows no rails.
            if (railLeft)
            {
                line = new Vertex(new Point3d(railOff, 0), new Point3d(railOff, length));
                railAxes.append(new VertexArray(line));
                line.offset(0.5 * railDiameter);
                rails.append(new VertexArray(line));
                line.offset(-railDiameter);
                rails.append(new VertexArray(line));
            }
            if (railRight)
            {
                line = new Vertex(new Point3d(width - railOff, 0), new Point3d(width - railOff, length));
                railAxes.append(new VertexArray(line));
                line.offset(0.5 * railDiameter);
                rails.append(new VertexArray(line));
                line.offset(-railDiameter);
                rails.append(new VertexArray(line));
            }

            // All eight keys are always set, even when their arrays are empty, so geo.get succeeds
            // for each key the drawing code reads.
            var res = new DataItem();
            res.set("STEPS", steps);
            res.set("STEPS_U", stepsU);
            res.set("STEPS_S", stepsS);
            res.set("STRING", strings);
            res.set("BEAM_AX", beamAxes);
            res.set("BEAM", beams);
            res.set("RAIL", rails);
            res.set("RAIL_AX", railAxes);
            return res;
        }
    }
}
