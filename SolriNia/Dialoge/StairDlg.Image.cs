/*
 * Draws the stair being edited as 2D vector graphics in a Gdx display list. Any VIEW other than
 * "0" draws a projected solid; "0" draws a plan from per-course geometry stored in the
 * "*STAIR_CALC*" config. ath_stair_image reads MODE from the "*STAIR*" config, opens the edited
 * stair object, resolves the active course key and passes a parameter node to cpl_dcl_image_stair,
 * cpl_dcl_image_stair_cs or cpl_dcl_image_stair_step. The instance wrappers clear the dialog's
 * img_dp canvas, draw and zoom to extents, while the *_interface variants draw into a fresh Gdx
 * and wrap the result in a GdxInterface. ath_stair_course_update copies one course's beam settings
 * to the courses chained to it through landings.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Cpl_Net;
using DtaFP=Cpl_Net.DtaFilePointer;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge {
    /// Summary description for StairDlg.
    public partial class StairDlg : CplForm
	{
        /// <summary>
        /// Copies the beam settings listed in abeam from course c onto neighbouring entries,
        /// walking outward two keys at a time while the next entry's connection is "LANDING".
        /// Example: c=5 with C4's ARRIVE CONS equal to "LANDING" copies into C4 and C3, then tests
        /// C2 and C1; the forward walk does the same for C6 and C7 through DEPART CONS. Each walk
        /// stops at the first missing entry, at an unreadable CONS, or at any other connection
        /// value.
        /// </summary>
        private void ath_stair_course_update(DtaFP obj, int c) {
            // c names no entry where a landing is the stair's first one: there is no flight to spread.
            if (obj == null || obj.get(new object[]{ "C", c }) == null)
                return;

            // Only these sub-paths under BEAM are copied; other keys under a target's BEAM are
            // left as they are.
            ArrayList abeam = new ArrayList();
            abeam.Add(new object[]{ "MOUNT" });
            abeam.Add(new object[]{ "SIDE" });
            abeam.Add(new object[]{ "STRING", "WIDTH" });
            abeam.Add(new object[]{ "STRING", "DIST" });
            abeam.Add(new object[]{ "STRING", "HEIGHT" });
            abeam.Add(new object[]{ "STRING", "IS_BOT" });

            // t is the course the last pair was copied from or into, so t-1 is the next landing
            // candidate and t-2 the entry beyond it.
            int t = c;
            string carr = "";

            while ((obj.get(new object[]{ "C", t-1 }) != null) &&
                   obj.lobjGet(new object[]{ "C", t-1, "ARRIVE", "CONS" }, ref carr) &&
                   (carr == "LANDING")) {
                // An entry without a BEAM node is first given the DEFAULT BEAM value, so the
                // per-path sets below find a BEAM node.
                if (obj.get(new object[]{ "C", t-1, "BEAM" }) == null)
                    obj.set(new object[]{ "C", t-1, "BEAM" }, obj.get(new object[]{ "DEFAULT", "BEAM" }));
                // t-2 may be absent when the landing is the first entry; then only the landing
                // receives the values.
                bool has_t2 = obj.get(new object[]{ "C", t-2 }) != null;
                if (has_t2 && (obj.get(new object[]{ "C", t-2, "BEAM" }) == null))
                    obj.set(new object[]{ "C", t-2, "BEAM" }, obj.get(new object[]{ "DEFAULT", "BEAM" }));
                foreach (object[] ar in abeam) {
                    // Values are always read from course c, not from the pair copied before, so
                    // every entry in the chain ends up matching c.
                    DataItem val = obj.get(CplArray.Append( new object[]{ "C", c, "BEAM" }, ar ));

                    obj.set(CplArray.Append( new object[]{ "C", t-1, "BEAM" }, ar ), val );
                    if (has_t2)
                        obj.set(CplArray.Append( new object[]{ "C", t-2, "BEAM" }, ar ), val );
                }
                // Stepping by two skips the flight just written and tests the entry before it as
                // the next landing.
                t -= 2;
            }

            // Resets t to c so the forward walk starts from the edited course itself.
            t = c;

            while ((obj.get(new object[]{ "C", t+1 }) != null) &&
                   obj.lobjGet(new object[]{ "C", t+1, "DEPART", "CONS" }, ref carr) &&
                   (carr == "LANDING")) {
                if (obj.get(new object[]{ "C", t+1, "BEAM" }) == null)
                    obj.set(new object[]{ "C", t+1, "BEAM" }, obj.get(new object[]{ "DEFAULT", "BEAM" }));
                if ((obj.get(new object[]{ "C", t+2 }) != null) && (obj.get(new object[]{ "C", t+2, "BEAM" }) == null))
                    obj.set(new object[]{ "C", t+2, "BEAM" }, obj.get(new object[]{ "DEFAULT", "BEAM" }));
                foreach (object[] ar in abeam) {
                    DataItem val = obj.get(CplArray.Append( new object[]{ "C", c, "BEAM" }, ar ));

                    obj.set(CplArray.Append( new object[]{ "C", t+1, "BEAM" }, ar ), val );
                    if (obj.get(new object[]{ "C", t+2 }) != null)
                        obj.set(CplArray.Append( new object[]{ "C", t+2, "BEAM" }, ar ), val );
                }
                t += 2;
            }
        }

		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal; the base class is disposed in
			// every case.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Chooses what to draw from MODE in the "*STAIR*" config. It returns without drawing when
        /// that config is not a directory, has no MODE, no stair is being edited, or the stair
        /// object cannot be opened. A MODE not handled below draws nothing.
        /// </summary>
        public static void ath_stair_image(Gdx gdx) {
            DataItem cfg;
            string mode = "";
            Ename stair = new Ename();
            DtaFP obj;

            // GETTING STAIR CONFIG ////////////////

            cfg = Main.cfgGet("*STAIR*");

            if ((cfg == null) || !cfg.isDir())
                return;

            if (!cfg.get("MODE", ref mode))
                return;

            // GETTING MAIN OBJECT ////////////////

            if (!Main.editObj( ref stair, "STAIR"))
                return;

            if ((obj = DtaFP.open( DtaType.DOUBLE, DtaFP.kRead, stair )) == null)
                return;

            int?   act;
            object[] carr;

            // COURSE and PLATFORM draw the plan with the whole config as parameters, so its VIEW
            // and MODE and the ACT written just below reach cpl_dcl_image_stair directly.
            if ((mode == "COURSE") || (mode == "PLATFORM")) {
                // ACTIVE C OBJ ///////////////////

                act = null;
                carr = new object[0];
                // Active course: the configured ACT is kept if it names an existing C key;
                // otherwise the smallest key after sorting is used. For example, keys {3,1,2} with
                // ACT 7 give 1. With no C entries the condition is skipped and act stays null.
                obj.dir("C", ref carr);

                if ((carr.Length > 0) && (!cfg.get("ACT", ref act) || !CplArray.Contains( carr, (object)act ))) {
                    Array.Sort( carr );
                    act = (int)carr[0];
                }
                // Stores the resolved key in the config node, which is also the parameter node
                // passed on, so the drawing highlights the same course.
                cfg.set("ACT", act);

                // PRODUCTION /////////////////////
                cpl_dcl_image_stair(gdx, obj, cfg);
            } else if (mode == "PRESET") {
                // POPUP MODE /////////////////////
                string amode = "";
                string obj_m  = "";
                string cs_view = "CS";
                cfg.get("PRESET_MODE", ref amode);
                // The mount type comes from the stair defaults, not from any course.
                obj.get(new string[]{ "DEFAULT", "BEAM", "MOUNT" }, ref obj_m);
                cfg.get("CS_VIEW", ref cs_view);

                DataItem pep_parm = new DataItem();
                // A PRESET_MODE outside these six, including an empty or missing one, overrides
                // the stored settings with mount "N" in CS view.
                if ((amode != "COURSE") &&
                    (amode != "STEP") &&
                    (amode != "STRING") &&
                    (amode != "GIRDER") &&
                    (amode != "LADDER") &&
                    (amode != "RAIL")) {
                    obj_m   = "N";
                    cs_view = "CS";
                }

                pep_parm.set("MODE", obj_m);
                pep_parm.set("VIEW", cs_view);
                // RAIL is set only for the RAIL preset.
                if (amode == "RAIL") pep_parm.set("RAIL", 1);
                cpl_dcl_image_stair_cs(gdx, obj, pep_parm);
            } else if ((mode == "BEAM") || (mode == "RAILING")) {
                // ACTIVE C OBJ ///////////////////

                act = null;
                carr = new object[0];
                obj.dir("C", ref carr);

                // This is the same active-course choice, but ACT goes into pep_parm and is not
                // written back to cfg.
                if ((carr.Length > 0) && (!cfg.get("ACT", ref act) || !CplArray.Contains( carr, (object)act ))) {
                    Array.Sort( carr );
                    act = (int)carr[0];
                }

                // IMAGE MODE /////////////////////
                string m = "";
                string cs_view = "CS";
                object[] mount_path;
                // BEAM reads the mount of the active course; RAILING uses the default mount.
                if (mode == "BEAM")
                    mount_path = new object[]{ "C", act, "BEAM", "MOUNT" };
                else
                    mount_path = new object[]{ "DEFAULT", "BEAM", "MOUNT" };
                obj.get(mount_path, ref m);
                cfg.get("CS_VIEW", ref cs_view);

                DataItem pep_parm = new DataItem();
                // With CS_VIEW "0" the plan needs the mode name (BEAM or RAILING) to choose its
                // highlighting. In a section view, MODE carries the mount type and RAIL=1 is added
                // instead.
                pep_parm.set("MODE", (cs_view=="0")?mode:m);
                pep_parm.set("VIEW", cs_view);
                pep_parm.set("ACT", act);
                if (cs_view == "0")
                    cpl_dcl_image_stair(gdx, obj, pep_parm);
                else {
                    pep_parm.set("RAIL", 1);
                    cpl_dcl_image_stair_cs(gdx, obj, pep_parm);
                }
            } else if ((mode == "DISTORT") || (mode == "STEP")) {
                // IMAGE MODE /////////////////////
                string cs_view = "CS";
                cfg.get("CS_VIEW", ref cs_view);

                DataItem pep_parm = new DataItem();
                // Only STEP in CS view uses the step drawing with an active course. DISTORT, or
                // STEP with any other view, takes the plan branch.
                if (mode == "STEP" && cs_view == "CS") {
                    act = null;
                    carr = new object[0];
                    obj.dir("C", ref carr);

                    if ((carr.Length > 0) && (!cfg.get("ACT", ref act) || !CplArray.Contains( carr, (object)act ))) {
                        Array.Sort( carr );
                        act = (int)carr[0];
                    }

                    pep_parm.set("ACT", act);
                    cpl_dcl_image_stair_step(gdx, obj, pep_parm);
                } else {
                    // Writes VIEW "0" into the config node itself, so the value remains after this
                    // call.
                    cfg.set("VIEW", "0");
                    cpl_dcl_image_stair(gdx, obj, cfg);
                }
            } else if (mode == "OUTPUT") {
                // ACTIVE C OBJ ///////////////////

                act = null;
                carr = new object[0];
                obj.dir("C", ref carr);

                // This is the same resolution as for COURSE, written back so cfg carries ACT into
                // the drawing.
                if ((carr.Length > 0) && (!cfg.get("ACT", ref act) || !CplArray.Contains( carr, (object)act ))) {
                    Array.Sort( carr );
                    act = (int)carr[0];
                }
                cfg.set("ACT", act);

                // PRODUCTION /////////////////////
                cpl_dcl_image_stair(gdx, obj, cfg);
            } else if (mode == "ADMIN") {
                // ADMIN MODE /////////////////////
                string amode = "0";
                // ADMIN always uses course-mode highlighting; VIEW defaults to "0", the plan, when
                // the config has none.
                cfg.get("VIEW", ref amode);

                DataItem pep_parm = new DataItem();
                pep_parm.set("MODE", "COURSE");
                pep_parm.set("VIEW", amode);
                cpl_dcl_image_stair(gdx, obj, pep_parm);
            }
        }

        /// <summary>
        /// Clears the canvas first so the new drawing does not overlay the previous one, then fits
        /// the view to it.
        /// </summary>
        public void ath_stair_image() {
            img_dp.gdx().clear();
            ath_stair_image(img_dp.gdx());
            img_dp.zoomExtents();
        }

        /// <summary>
        /// Returns null when nothing was drawn, including every early return in ath_stair_image.
        /// </summary>
        public static GdxInterface ath_stair_image_interface() {
            GdxInterface intf = null;
            Gdx gdx = new Gdx();

            ath_stair_image(gdx);
            if (gdx.lenGet() > 0) {
                intf = new GdxInterface();
                intf.setDisplayList(gdx.getDisplayList());
            }

            return intf;
        }

        public void cpl_dcl_image_stair( DtaFP obj, DataItem parm ) {
            img_dp.gdx().clear();
            cpl_dcl_image_stair( img_dp.gdx(), obj, parm );
            img_dp.zoomExtents();
        }

        /// <summary>
        /// Returns without drawing when any argument is null or parm is not a directory. VIEW "0"
        /// draws the plan from "*STAIR_CALC*"; any other value, including an empty or missing one,
        /// takes the projected-solid branch.
        /// </summary>
        public static void cpl_dcl_image_stair(Gdx gdx, DtaFP obj, DataItem parm) {
            if (gdx == null || obj == null || parm == null || !parm.isDir())
                return;

            string view = "";
            parm.get("VIEW", ref view);

            DataItem calcCfg = Main.cfgGet("*STAIR_CALC*");

            if (view != "0") {
                // CS VIEW ///////////////////////
                Vertex2ArrayEx slxArr = new Vertex2ArrayEx();
                Solid          slx    = new Solid();
                // The solid is built from the stair object and the calc config; calcCfg is not
                // read again in this branch.
                cpl_stair_slx(ref slx, obj, calcCfg);
                calcCfg = null;

                Matrix3d csvMtx = GdxBasics.cpl_g_mtx_view_dir(view);
                csvMtx.invert();

                Vertex2ArrayEx cutArr = new Vertex2ArrayEx();

                // Nothing is drawn if projection fails; only the projected outlines in slxArr are
                // drawn, not cutArr.
                if (!slx.project(csvMtx, false, ref slxArr, ref cutArr))
                    return;

                uint flag = GdxBasics.flag_make(0, Gdx.color.COLOR_AXIS);
                for (int i=0; i < slxArr.len(); i++)
                    gdx.imageVl(null, flag, slxArr.getVertexArrayEx(i).getVl());

                return;
            }

            // FEATURE VIEW /////////////////////

            if (calcCfg == null)
                return;

            int? act = null;
            int? segm = null;
            parm.get("ACT", ref act);
            parm.get("SEGM", ref segm);

            string mode = "";
            string course_mode = "";
            string output_mode = "";
            string course_popup = "";
            parm.get("MODE", ref mode);
            parm.get("COURSE_MODE", ref course_mode);
            parm.get("OUTPUT_MODE", ref output_mode);
            parm.get("COURSE_POPUP", ref course_popup);

            int    iout = 1;

            // Each layer is shown unless OUTPUT DISPLAY stores 0 for it, and a missing value shows
            // it. iout is shared, but a failed read short-circuits to true, so each test depends
            // only on its own read.
            bool showCourse = !obj.lobjGet(new string[]{"OUTPUT", "DISPLAY", "COURSE"}, ref iout) || (iout != 0);
            bool showBeam   = !obj.lobjGet(new string[]{"OUTPUT", "DISPLAY", "BEAM"},   ref iout) || (iout != 0);
            bool showRail   = !obj.lobjGet(new string[]{"OUTPUT", "DISPLAY", "RAIL"},   ref iout) || (iout != 0);

            VertexArray  course = null, course_point = null;
            // The arrow and point shapes are built once, sized from the default step value A, and
            // reused for every course.
            if (showCourse) {
                course       = cpl_stair_course_arrow(obj);
                course_point = cpl_stair_course_point(obj);
            }

            VertexArray    la  = new VertexArray();
            Vertex2Array   la2 = new Vertex2Array();

            // flags
            uint info_flg  = GdxBasics.flag_make(0, Gdx.color.COLOR_HL);
            uint axis_flg  = GdxBasics.flag_make(0, Gdx.color.COLOR_AXIS);
            uint base_flg  = GdxBasics.flag_make(0, Gdx.color.COLOR_BASE);
            uint aux_flg   = GdxBasics.flag_make(0, Gdx.color.COLOR_AUX);

            object[] carr = new object[0];

            // Iterates over the stair object's course keys and looks each up under the calc
            // config's C node. A course without a calculated directory is skipped and draws
            // nothing.
            obj.dir("C", ref carr);
            for (int i=0; i < carr.Length; i++) {
                var cobj = calcCfg.get(new object[]{ "C", carr[i] });
                if ((cobj == null) || !cobj.isDir())
                    continue;

                // TRANS MTX /////////////////
                Matrix3d mtx = new Matrix3d();
                // Every shape of this course is transformed by mtx before drawing; a missing MTX
                // leaves mtx as constructed.
                cobj.get("MTX", ref mtx);

                // MASTER FEATURE ////////////
                if (cobj.get("OUTL", ref la)) gdx.imageVl(null, axis_flg, la.transformBy(mtx));
                if (cobj.get(new string[]{ "LEFT",  "VL0" }, ref la)) gdx.imageVl(null, axis_flg, la.transformBy(mtx));
                if (cobj.get(new string[]{ "RIGHT", "VL0" }, ref la)) gdx.imageVl(null, axis_flg, la.transformBy(mtx));

                if (showBeam) {
                    if (cobj.get(new string[]{ "LEFT",  "VL_STRING" }, ref la)) gdx.imageVl(null, axis_flg, la.transformBy(mtx));
                    if (cobj.get(new string[]{ "RIGHT", "VL_STRING" }, ref la)) gdx.imageVl(null, axis_flg, la.transformBy(mtx));
                }

                // STEPS /////////////////////
                object[] carr2 = new object[0];
                // carr2 stays empty when there is no STEP directory, so neither this loop nor the
                // DISTORT loop below reads the null cobj2.
                DataItem cobj2 = cobj.get("STEP");
                if ((cobj2 != null) && cobj2.isDir())
                    cobj2.getKeyList(ref carr2);

                for (int j=0; j < carr2.Length; j++) {
                    var cobj3 = cobj2.get(carr2[j]);
                    if ((cobj3 == null) || !cobj3.isDir())
                        continue;

                    if (cobj3.get("INVIS", ref la)) gdx.imageVl(null, aux_flg,  la.transformBy(mtx));
                    if (cobj3.get("VL",    ref la)) gdx.imageVl(null, aux_flg,  la.transformBy(mtx));
                    if (cobj3.get("RISER", ref la)) gdx.imageVl(null, base_flg, la.transformBy(mtx));
                    if (cobj3.get("VIS",   ref la)) gdx.imageVl(null, axis_flg, la.transformBy(mtx));
                }

                // COURSE SYMBOLS ////////////
                if (showCourse) {
                    // Each WALK path is drawn with an arrow at its end, aligned to its final
                    // tangent, and a point symbol at its first vertex. Without WALK, only the
                    // point symbol is placed at END POINT.
                    if (cobj.get("WALK", ref la2)) {
                        for (int j=0; j < la2.len(); j++) {
                            var la_c = la2.getVertexArray(j).transformBy(mtx);
                            gdx.imageVl(null, info_flg, la_c);

                            Matrix3d amtx = cpl_stair_arrow_mtx(la_c);
                            gdx.imageReg(null, info_flg | 1, new Vertex2Array(course).transformBy(amtx));

                            amtx = new Matrix3d();
                            cobj.get(new string[]{ "END", "MTX" }, ref amtx);
                            // END MTX supplies the orientation, and its translation is replaced by
                            // the path start. la_c is already transformed, whereas END POINT below
                            // is transformed by mtx explicitly.
                            amtx.setTranslation( la_c.getVertex(0).p1.asVector() );
                            gdx.imageReg(null, info_flg | 1, new Vertex2Array(course_point).transformBy(amtx));
                        }
                    } else {
                        Point3d end_wp = new Point3d();
                        if (cobj.get(new string[]{ "END", "POINT" }, ref end_wp)) {
                            Matrix3d amtx = new Matrix3d();
                            cobj.get(new string[]{ "END", "MTX" }, ref amtx);
                            amtx.setTranslation( end_wp.transformBy(mtx).asVector() );
                            gdx.imageReg(null, info_flg | 1, new Vertex2Array(course_point).transformBy(amtx));
                        }
                    }
                }

                // ACT FEATURE ///////////////
                if (act.HasValue && carr[i].GetType() == typeof(int) && (int)carr[i] == act.Value) {
                    if (mode == "COURSE") {
                        // The SEGM-popup case is tested before the general COURSE case. For
                        // COURSE_MODE PLATFORM the master outline is highlighted; for COURSE with
                        // SEGM given and popup "SEGM", one segment; for COURSE, SPIRAL or SPINDLE,
                        // every segment. Any other course mode highlights nothing.
                        if (course_mode == "PLATFORM") {
                            if (cobj.get("OUTL", ref la)) gdx.imageVl(null, info_flg, la.transformBy(mtx));
                        } else if (course_mode == "COURSE" && segm.HasValue && course_popup == "SEGM") {
                            if (cobj.get(new object[]{ "SEGM", segm.Value, "LOCAL", "OUTL" }, ref la)) gdx.imageVl(null, info_flg, la.transformBy(mtx));
                        } else if (course_mode == "COURSE" || course_mode == "SPIRAL" || course_mode == "SPINDLE") {
                            var segptr = cobj.get("SEGM");
                            if ((segptr != null) && segptr.isDir()) {
                                object[] keys = new object[0];
                                segptr.getKeyList(ref keys);
                                foreach (object k in keys) {
                                    if (segptr.get(new object[]{ k, "LOCAL", "OUTL" }, ref la)) gdx.imageVl(null, info_flg, la.transformBy(mtx));
                                }
                            }
                        }
                    } else if ((mode == "STEP") || (mode == "DISTORT") || (mode == "OUTPUT" && (output_mode == "STEPDIA" || output_mode == "BEAMS"))) {
                        // SEGM VISIBLE ////////////////
                        var segptr = cobj.get("SEGM");
                        if ((segptr != null) && segptr.isDir()) {
                            object[] keys = new object[0];
                            segptr.getKeyList(ref keys);
                            foreach (object k in keys) {
                                if (segptr.get(new object[]{ k, "LOCAL", "OUTL" }, ref la)) gdx.imageVl(null, info_flg, la.transformBy(mtx));
                            }
                        }

                        // MASTER OUTLINE ///////////
                        if (cobj.get("OUTL", ref la)) gdx.imageVl(null, info_flg, la.transformBy(mtx));

                        // DISTORT STEP OUTLINES ///////////
                        if (mode == "DISTORT") {
                            // Steps whose IS_DISTORT is true are filled as regions; steps with the
                            // flag missing or false are skipped.
                            bool is_distort = false;

                            for (int l=0; l < carr2.Length; l++) {
                                if ((!cobj2.get(new object[]{ carr2[l], "IS_DISTORT" }, ref is_distort)) || !is_distort)
                                    continue;

                                if (cobj2.get(new object[]{ carr2[l], "VL" }, ref la)) gdx.imageReg(null, aux_flg | 1, new Vertex2Array(la.transformBy(mtx)));
                            }
                        }
                    } else if (mode == "BEAM" || mode == "RAILING") {
                        string obj_type = "";
                        // The type is read from the stair object, not the calc config. PLATFORM
                        // highlights the master outline; any other or missing type highlights the
                        // segment outlines.
                        if (obj.lobjGet(new object[]{ "C", carr[i], "TYPE" }, ref obj_type) && (obj_type == "PLATFORM")) {
                            if (cobj.get("OUTL", ref la)) gdx.imageVl(null, info_flg, la.transformBy(mtx));
                        } else {
                            var segptr = cobj.get("SEGM");
                            if ((segptr != null) && segptr.isDir()) {
                                object[] keys = new object[0];
                                segptr.getKeyList(ref keys);
                                foreach (object k in keys) {
                                    if (segptr.get(new object[]{ k, "LOCAL", "OUTL" }, ref la)) gdx.imageVl(null, info_flg, la.transformBy(mtx));
                                }
                            }
                        }
                    }
                }

                // RAILING ///////////////////
                if (showRail && (cobj.get("RAILING") != null)) {
                    // Only the axis polylines pass hl_size to imageVl; the VLL lines below do not.
                    double[] hl_size = new double[]{ 10.0, -4.0 };
                    foreach (string s in new string[]{ "LEFT", "RIGHT" }) {
                        // axis
                        if (cobj.get(new string[]{ "RAILING", s, "AXIS" }, ref la2)) {
                            // la2 is reused from the WALK read; each successful get refills it
                            // before it is transformed and drawn.
                            la2.transformBy(mtx);
                            for (int k=0; k < la2.len(); k++)
                                gdx.imageVl(null, info_flg, la2.getVertexArray(k), null, null, hl_size);
                        }

                        // lines
                        if (cobj.get(new string[]{ "RAILING", s, "VLL" }, ref la2)) {
                            la2.transformBy(mtx);
                            for (int k=0; k < la2.len(); k++)
                                gdx.imageVl(null, aux_flg, la2.getVertexArray(k));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws with the given object and parameters into a fresh Gdx; returns null when nothing
        /// was drawn.
        /// </summary>
        public static GdxInterface cpl_dcl_image_stair_interface( DtaFP obj, DataItem parm ) {
            GdxInterface intf = null;
            Gdx gdx           = new Gdx();

            cpl_dcl_image_stair( gdx, obj, parm );

            if (gdx.lenGet() > 0) {
                intf = new GdxInterface();
                intf.setDisplayList(gdx.getDisplayList());
            }
            return intf;
        }

        /// <summary>
        /// Builds an arrowhead triangle with its tip at the origin and its base below it, so the
        /// tip points along local +Y. Example: A=200 gives (0,0), (-100,-50), (100,-50), back to
        /// (0,0). A missing A stays 0 and collapses the shape to a point. Returns null for a null
        /// object.
        /// </summary>
        public static VertexArray cpl_stair_course_arrow( DtaFP obj ) {
            if (obj == null)
                return null;

            double A = 0.0;
            obj.lobjGet(new string[]{"DEFAULT","STEP","A"}, ref A);

            // The first Vertex spans the origin to the left corner; the appends add the right
            // corner and close the shape at the tip.
            VertexArray vl = new VertexArray( new Vertex(Point3d.kOrigin, new Point3d(-0.25 * 2.0 * A, -0.125 * 2.0 * A)) );
            vl.append(new Point3d( 0.25 * 2.0 * A, -0.125 * 2.0 * A));
            vl.append(Point3d.kOrigin);
            return vl;
        }

        /// <summary>
        /// The point symbol's radius is 0.15 of the default step value A; for example, A=200 gives
        /// r=30, which is passed negated to Main.gOutline together with 22.
        /// </summary>
        public static VertexArray cpl_stair_course_point( DtaFP obj ) {
            if (obj == null)
                return null;

            double A = 0.0;
            obj.lobjGet(new string[]{"DEFAULT","STEP","A"}, ref A);

            double r = 0.15 * A;
            return Main.gOutline( 22, new double[]{-r} );
        }

        /// <summary>
        /// Convenience overload that leaves way as given.
        /// </summary>
        public static Matrix3d cpl_stair_arrow_mtx( VertexArray way ) {
            return cpl_stair_arrow_mtx( way, null );
        }

        /// <summary>
        /// Builds a frame at the end of way. Its origin is p2 of getVertex(-1) and its y-axis is
        /// the unit direction at the angle wTan returns there. Its z-axis is world Z, and its
        /// x-axis comes from o and z. The arrow's local +Y therefore maps onto the travel
        /// direction, and its tip lands on p. When mtx is given, way.transformBy(mtx) is called
        /// first.
        /// </summary>
        public static Matrix3d cpl_stair_arrow_mtx( VertexArray way, Matrix3d mtx ) {
            if (mtx != null) way.transformBy(mtx);
            Point3d    p = new Point3d(way.getVertex(-1).p2);
            double     a = way.getVertex(-1).wTan(p);
            Vector3d   o = Main.polar(a, 1.0).normalize();
            Vector3d   z = new Vector3d(Vector3d.kZAxis);
            Vector3d   x = o.multiply(z).normalize();
            Matrix3d   m = new Matrix3d();
            m.setCoordSystem(p, x, o, z);
            return m;
        }
	}
}
