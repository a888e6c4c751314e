/*
 * Lays out a curved stair course around a centre point and stores the result in a DataItem.
 * cpl_stair_calc_spindle reads the course's sweep angle, side, spindle settings and optional
 * landing from obj, and builds concentric arcs for the sides and the walking line. It asks
 * cpl_stair_calc_spindle_prop for the riser and tread count whose step formula lies closest to the
 * default value, then splits the walking line around the landing. For types OV and FIX it also
 * builds a contour and a height for each step. Besides returning properties, it writes the snapped
 * landing angle and the landing height back into obj. cpl_stair_calc_s1 sizes treads along a given
 * path through cpl_stair_calc_s.
 */
using System;  // Math
using System.Collections.Generic;  // List
using System.Drawing;  // SystemIcons
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;

namespace SolriNia.Dialoge
{

    public partial class StairDlg : CplForm
    {

        /// <summary>
        /// The path's geometric length goes to cpl_stair_calc_s as the run, and that result is
        /// returned with A replaced whenever the divided path yields vertices.
        /// </summary>
        public static DataItem cpl_stair_calc_s1(int c, double height, VertexArray way, double s_max, double s_min, double a_max, double a_min, Boolean is_start_a, Boolean is_end_a)
        {
            {
                var a = way.geomLength();
                var b = cpl_stair_calc_s(c, height, a, s_max, s_min, a_max, a_min, is_start_a, is_end_a);
                var n_seg = 0;
                b.get("NA", ref n_seg);
                // Divides the path into NA pieces; if NA is absent, the count passed is 0.
                var vl = cpl.g_vl_divide1(way, n_seg).getVertexArray(0);
                if(vl.len() > 0){
                    // A becomes the straight distance from the start of the first vertex to the
                    // end of the last vertex of the first returned array, a chord rather than a
                    // path length.
                    var new_a = vl.getVertex((0)).p1.distanceTo(vl.getVertex((-1)).p2);
                    b.set("A", new_a);
                }                
                return b;
            }
        }

        public static DataItem cpl_stair_calc_spindle(DtaFilePointer obj, int c)
        {
            {
                var ew = obj;
                // The method returns null whenever required data is missing: obj, course c as a
                // directory, the SPINDLE directory, or a nonzero NA from the tread calculation.
                if(obj == null){
                    return null;
                }
                var o_c = ew.get(new object[]{"C", c});
                if(o_c == null || !o_c.isDir())
                {
                    return null;
                }
                var ang = 0.0;
                var spindle_side = "";
                // ANG is the course's total sweep in radians, since it is combined with Math.PI
                // below.
                o_c.get("ANG", ref ang);
                o_c.get(new object[]{"SEGM", 0, "SIDE"}, ref spindle_side);
                // Параметры лестницы
                var spindle_type = "";
                var spindle_s0 = 0.0;
                double spindle_u = 0;
                var spindle_r = 0.0;
                var o_spindle = o_c.get("SPINDLE");
                if(o_spindle == null || !o_spindle.isDir())
                {
                    return null;
                }
                // STEP is the tread radius nearest the centre, and RADIUS is the radius of the arc
                // the walking line is derived from; U is clamped further down.
                o_spindle.get("TYPE", ref spindle_type);
                o_spindle.get("STEP", ref spindle_s0);
                o_spindle.get("U", ref spindle_u);
                o_spindle.get("RADIUS", ref spindle_r);
                // Определение смещения для площадки
                var landing_off = 0.0;
                // WALK_D is the walking-line offset from the RADIUS arc; its sign flips with the
                // side below, because the arcs of the two sides run in opposite directions.
                ew.lobjGet(new[]{"DEFAULT", "COURSE", "WALK_D"}, ref landing_off);
                // Координаты середины верхней ступени
                int? landing_n = null;;
                double landing_a = 0;
                double landing_off_a = 0;
                object[] v_landing_n = new object[0];
                ;
                // Only the first key under LANDING is used, and only if it is an Int32; the
                // landing also needs both ANGLE (its start) and DIR (its angular width), otherwise
                // the course is treated as having none.
                if(ew.dir(new object[]{"C", c, "LANDING"}, ref v_landing_n)
                    && v_landing_n.Length > 0
                    && v_landing_n[0].GetType() == typeof(Int32))
                {
                    landing_n = (int)v_landing_n[0];                    
                    if(!o_c.get(new object[]{"LANDING", landing_n, "ANGLE"}, ref landing_a)
                        || !o_c.get(new object[]{"LANDING", landing_n, "DIR"}, ref landing_off_a))
                    {
                        landing_n = null;
                    }                    
                }
                // Переменные для геометрии
                var props = new DataItem();
                // is_left is true when SIDE is "R". The left branch centres the arcs at x = bias +
                // RADIUS and sweeps from π down to π − ANG with negative bulges; the right branch
                // centres them at the origin and sweeps from 0 up to ANG with positive bulges.
                var is_left = spindle_side == "R";
                var vl_left = new VertexArray();
                var vl_right = new VertexArray();
                VertexArray vl_outer_left = null;
                VertexArray vl_outer_right = null;
                var o_origin = new Point3d();
                if(is_left)
                {
                    // LEFT
                    var bias_x = cpl_stair_string_width(obj, c, "LEFT");
                    var o0 = new Point3d();
                    var o1 = new Point3d(bias_x, 0);
                    var o2 = new Point3d(bias_x + spindle_r - spindle_s0, 0);
                    o_origin = new Point3d(bias_x + spindle_r, 0);
                    // Each arc is two vertices of half the sweep, hence 0.5 * ang. Example: bias
                    // 50, RADIUS 1000, STEP 200 put the centre at x 1050, and the outer, walking
                    // and inner arcs start at x 0, 50 and 850.
                    var bulg = Main.gAngBulg(0.5 * ang);
                    var p0_outer = Main.polar(o_origin, Math.PI - 0.5 * ang, spindle_r + bias_x);
                    var p1_outer = Main.polar(o_origin, Math.PI - ang, spindle_r + bias_x);
                    vl_outer_left = new VertexArray(new Vertex(o0, p0_outer, -bulg));
                    vl_outer_left.append(p1_outer, -bulg);
                    var p0_inner = Main.polar(o_origin, Math.PI - 0.5 * ang, spindle_s0);
                    var p1_inner = Main.polar(o_origin, Math.PI - ang, spindle_s0);
                    vl_left.append(new Vertex(o2, p0_inner, -bulg));
                    vl_left.append(p1_inner, -bulg);
                    // RIGHT
                    var p0_x1 = Main.polar(o_origin, Math.PI - 0.5 * ang, spindle_r);
                    var p1_x1 = Main.polar(o_origin, Math.PI - ang, spindle_r);
                    vl_right.append(new Vertex(o1, p0_x1, -bulg));
                    vl_right.append(p1_x1, -bulg);
                }
                else
                {
                    // RIGHT
                    var bias_x = cpl_stair_string_width(obj, c, "RIGHT");
                    var o1 = new Point3d(spindle_s0, 0);
                    var o2 = new Point3d(spindle_r, 0);
                    var o0 = new Point3d(spindle_r + bias_x, 0);
                    var bulg = Main.gAngBulg(0.5 * ang);
                    var p0_outer = Main.polar(o_origin, 0.5 * ang, spindle_r + bias_x);
                    var p1_outer = Main.polar(o_origin, ang, spindle_r + bias_x);
                    vl_outer_right = new VertexArray(new Vertex(o0, p0_outer, bulg));
                    vl_outer_right.append(p1_outer, bulg);
                    var p0_inner = Main.polar(o_origin, 0.5 * ang, spindle_s0);
                    var p1_inner = Main.polar(o_origin, ang, spindle_s0);
                    vl_right.append(new Vertex(o1, p0_inner, bulg));
                    vl_right.append(p1_inner, bulg);
                    var p0_x1 = Main.polar(o_origin, 0.5 * ang, spindle_r);
                    var p1_x1 = Main.polar(o_origin, ang, spindle_r);
                    vl_left.append(new Vertex(o2, p0_x1, bulg));
                    vl_left.append(p1_x1, bulg);
                }
                var vl_outline = Main.gOutline(22, o_origin.asVector(), new double[]{-spindle_s0});
                // The stair contour is closed: a line from the start of vl_right to the start of
                // vl_left, then vl_left, a line to the end of vl_right, and vl_right reversed.
                var vl_stair_outline = new VertexArray(new Vertex(vl_right.getVertex((0)).p1, vl_left.getVertex((0)).p1));
                vl_stair_outline.append(vl_left);
                vl_stair_outline.append(vl_right.getVertex((-1)).p2);
                vl_stair_outline.append(vl_right.reverse());
                // Both branches copy the RADIUS arc here, so way_r is that radius shifted by
                // WALK_D.
                var vl_way = new VertexArray(is_left ? vl_right : vl_left);
                vl_way.offset(is_left ? landing_off : (-landing_off));
                var way_r = vl_way.getVertex((0)).p1.distanceTo(o_origin);
                // Расчет числа ступеней
                var o_stair_calc = cpl_stair_calc_spindle_prop(obj, c, ang - ((landing_n.HasValue) ? landing_off_a : 0), way_r, ((landing_n.HasValue) ? 1 : 0));
                if(o_stair_calc == null || !o_stair_calc.isDir())
                {
                    return null;
                }
                var n_seg = 0;
                if(!o_stair_calc.get("NA", ref n_seg) || n_seg == 0)
                {
                    return null;
                }
                // Разбиение
                VertexArray vl_landing = null;
                VertexArray vl_way1 = null;
                VertexArray vl_way2 = null;
                // Without a landing, polar_n stays n_seg and the whole walking line is divided
                // into n_seg treads.
                var polar_n = n_seg;
                if(landing_n.HasValue)
                {
                    var landing_step = 0.0;
                    // A missing or zero ANG falls back to 1 radian, keeping the division below
                    // defined.
                    if(!o_stair_calc.get("ANG", ref landing_step) || landing_step == 0)
                    {
                        landing_step = 1;
                    }
                    // This snaps the landing start down to whole treads, e.g. ANGLE 0.5 with tread
                    // angle 0.2 gives polar_n 2 and landing_delta_a 0.4.
                    polar_n = (int)(landing_a / landing_step);
                    var landing_delta_a = polar_n * landing_step;
                    // Rays from the centre at the snapped start and at start + DIR, mirrored to π
                    // − angle on the left side, cut the walking line; the first intersection of
                    // each ray is used.
                    var v1 = new Vertex(o_origin, Main.polar(o_origin, is_left ? (Math.PI - landing_delta_a) : landing_delta_a, way_r));
                    var v2 = new Vertex(o_origin, Main.polar(o_origin, is_left ? (Math.PI - (landing_delta_a + landing_off_a)) : (landing_delta_a + landing_off_a), way_r));
                    var vl_point1 = vl_way.intersectWith(new VertexArray(v1), VertexIntFlag.in1).getPt((0));
                    var vl_point2 = vl_way.intersectWith(new VertexArray(v2), VertexIntFlag.in1).getPt((0));                    
                    vl_landing = Main.gVlCut(vl_way, vl_point1, vl_point2);
                    vl_way1 = Main.gVlCut(vl_way, vl_way.getVertex((0)).p1, vl_point1);
                    vl_way2 = Main.gVlCut(vl_way, vl_point2, vl_way.getVertex((-1)).p2);
                    // Storing the snapped angle means a later call reads an ANGLE that already
                    // lies on a tread boundary.
                    obj.set(new object[]{"C", c, "LANDING", landing_n, "ANGLE"}, landing_delta_a);
                }                
                else
                {
                    vl_way1 = new VertexArray(vl_way);
                }
                // The side chosen by is_left gets the RADIUS arc as VL and the outer arc as VL0;
                // the other side gets vl_outline for both.
                props.set(new[]{"LEFT", "VL"}, is_left ? vl_right : vl_outline);
                props.set(new[]{"RIGHT", "VL"}, is_left ? vl_outline : vl_left);
                props.set(new[]{"LEFT", "VL0"}, is_left ? vl_outer_left : vl_outline);
                props.set(new[]{"RIGHT", "VL0"}, is_left ? vl_outline : vl_outer_right);
                props.set("WALK", new Vertex2Array(vl_way));
                props.set("PROP", o_stair_calc);
                props.set(new object[]{"SEGM", 0, "LOCAL", "OUTL"}, vl_stair_outline);
                // Only types OV and FIX get per-step contours; any other type returns just the
                // shared geometry and PROP.
                if(spindle_type == "OV" || spindle_type == "FIX")
                {
                    var s_height = 0.0;
                    o_stair_calc.get("S", ref s_height);
                    // ff starts one riser below zero, so the first step gets height 0; with START
                    // STEP "S" it starts at 0. With S 180 the heights are 0, 180, 360… or 180,
                    // 360, 540….
                    var ff = -s_height;
                    // Если обе ступени захватили примыкание к прямой лестнице, то не сдвигаем нижнюю границу и оставляем простенок под 1-й накл. ступенью
                    var o_start = "";
                    if(o_c.get(new[]{"START", "STEP"}, ref o_start) && o_start == "S")
                        ff = 0.0;
                    // FIX sets U to twice STEP, and OV caps U there, so half of U never exceeds
                    // STEP.
                    if(spindle_type == "FIX")
                        spindle_u = 2 * spindle_s0;
                    else
                        spindle_u = Math.Min(spindle_u, 2 * spindle_s0);
                    var ov_segs = new Vertex2Array();
                    // Segments are listed in walking order: polar_n treads, the landing as one
                    // step, then the rest, so the STEP indices below follow that order.
                    ov_segs.append(cpl.g_vl_divide_arc(vl_way1, polar_n));
                    if(vl_landing != null)
                    {
                        ov_segs.append(vl_landing);
                    }
                    if(vl_way2 != null)
                    {
                        // The second flight gets the treads remaining after those placed before
                        // the landing and the landing itself, which n_seg already counts.
                        ov_segs.append(cpl.g_vl_divide_arc(vl_way2, n_seg - polar_n - 1));
                    }
                    for(var i1 = 0; i1 < ov_segs.len(); i1++)
                    {
                        // The end angles of each normalised segment around the centre give the
                        // four corners p1..p4 between radii STEP and RADIUS; which radius p1 lies
                        // on depends on the side.
                        var l_vl = ov_segs.getVertexArray(i1).norm();
                        var v_bulg = Math.Abs(l_vl.getVertex((0)).bulg);
                        var a1 = Main.angle(o_origin, l_vl.getVertex((0)).p1);
                        var a2 = Main.angle(o_origin, l_vl.getVertex((-1)).p2);
                        // Поворачиваем вектор на alpha1 против часовой стрелки и записываем закругление и коорд. контр. точки
                        var p1 = Main.polar(o_origin, a1, is_left ? spindle_r : spindle_s0);
                        var p4 = Main.polar(o_origin, a1, is_left ? spindle_s0 : spindle_r);
                        var p3 = Main.polar(o_origin, a2, is_left ? spindle_s0 : spindle_r);
                        var p2 = Main.polar(o_origin, a2, is_left ? spindle_r : spindle_s0);
                        // The arcs through p4→p3 and p2→p1 run in opposite directions, so together
                        // with the two radial edges they chain into one loop.
                        var vxR1 = new Vertex(p4, p3, is_left ? (-v_bulg) : v_bulg);
                        var vx1 = new Vertex(p2, p1, is_left ? v_bulg : (-v_bulg));
                        // Both radial edges are shifted by half of U, and every edge is trimmed at
                        // the intersection nearest its original corner, giving the step contour
                        // VL: cent1, vx1, cent2, vxR1.
                        var cent1 = new Vertex(p1, p4).offset(0.5 * spindle_u);
                        var cent2 = new Vertex(p3, p2).offset(0.5 * spindle_u);
                        var p4i1 = Main.gVxIntNear(cent1, vx1, p1);
                        var p4i2 = Main.gVxIntNear(cent1, vxR1, p4);
                        var p3i1 = Main.gVxIntNear(cent2, vxR1, p3);
                        var p3i2 = Main.gVxIntNear(cent2, vx1, p2);
                        cent1.setStartPoint(p4i1).setEndPoint(p4i2);
                        cent2.setStartPoint(p3i1).setEndPoint(p3i2);
                        vxR1.setStartPoint(p4i2).setEndPoint(p3i1);
                        vx1.setStartPoint(p3i2).setEndPoint(p4i1);
                        var ov_infill_segs = new VertexArray(cent1);
                        ov_infill_segs.append(vx1);
                        ov_infill_segs.append(cent2);
                        ov_infill_segs.append(vxR1);
                        // cent shifts the a2 edge the opposite way by half of U, so cent and cent2
                        // bound a strip of width U about that edge. INVIS is the strip, and VIS is
                        // the rest of the step, closed by the straight segment vis_paz.
                        var cent = new Vertex(p3, p2).offset(-0.5 * spindle_u);
                        var p3ic = Main.gVxIntNear(cent, vxR1, p3);
                        var p2ic = Main.gVxIntNear(cent, vx1, p2);
                        var free_vxR1 = new Vertex(vxR1).setStartPoint(p3ic);
                        var free_vx1 = new Vertex(vx1).setEndPoint(p2ic);
                        var ov_infill_segs_free = new VertexArray(free_vx1);
                        ov_infill_segs_free.append(cent2);
                        ov_infill_segs_free.append(free_vxR1);
                        var vis_paz = new Vertex(p3ic, p2ic);
                        var vis_vxR1 = new Vertex(vxR1).setEndPoint(p3ic);
                        var vis_vx1 = new Vertex(vx1).setStartPoint(p2ic);
                        var vis = new VertexArray(cent1);
                        vis.append(vis_vxR1);
                        vis.append(vis_paz);
                        vis.append(vis_vx1);
                        // Each step rises one riser S over the one before, so the landing's height
                        // depends on its position in the list.
                        ff += s_height;
                        props.set(new object[]{"STEP", i1, "VL"}, ov_infill_segs);
                        props.set(new object[]{"STEP", i1, "VIS"}, vis);
                        props.set(new object[]{"STEP", i1, "INVIS"}, ov_infill_segs_free);
                        props.set(new object[]{"STEP", i1, "HEIGHT"}, ff);
                        // The landing is recognised by its start point exactly matching
                        // vl_landing's; its height goes on the step and back onto the course's
                        // LANDING entry.
                        if(vl_landing != null && l_vl.getVertex((0)).p1.Equals(vl_landing.getVertex((0)).p1))
                        {
                            obj.set(new object[]{"C", c, "LANDING", landing_n, "HEIGHT"}, ff);
                            props.set(new object[]{"STEP", i1, "IS_LANDING"}, true);
                        }
                    }
                }
                return props;
            }
        }

        /// <summary>
        /// Each riser count from n_max to n_min is tried, and the one whose 2 × riser + tread
        /// length lies closest to DEFAULT STEP VAL is kept.
        /// </summary>
        public static DataItem cpl_stair_calc_spindle_prop(DtaFilePointer obj, int c, double ang, double w_r, int landings)
        {
            {
                if(obj == null){
                    return null;
                }
                var o_c = obj.get(new object[]{"C", c});
                if(o_c == null || !o_c.isDir())
                {
                    return null;
                }
                var height = 0.0;
                var a1_s = false;
                var ae_s = false;
                // Расчёт компоновки параметров
                o_c.get("HEIGHT", ref height);
                var s_s = "";
                // Each start or end step marked "A" adds one tread to the count below; s_s is
                // reused for the END read.
                a1_s = o_c.get(new[]{"START", "STEP"}, ref s_s) && s_s == "A";
                ae_s = o_c.get(new[]{"END", "STEP"}, ref s_s) && s_s == "A";
                var s_step = 0.0;
                var s_step_max = 0.0;
                var val = 0.0;
                obj.lobjGet(new[]{"DEFAULT", "STEP", "S_MIN"}, ref s_step);
                obj.lobjGet(new[]{"DEFAULT", "STEP", "S_MAX"}, ref s_step_max);
                obj.lobjGet(new[]{"DEFAULT", "STEP", "VAL"}, ref val);
                // A zero limit becomes 1 so the divisions below are defined.
                if(s_step_max == 0)
                {
                    s_step_max = 1;
                }
                if(s_step == 0)
                {
                    s_step = 1;
                }
                // Example: height 3000, S_MAX 200, S_MIN 150 give n_max 16 and n_min 20. If n_max
                // exceeds n_min the loop never runs and the result stays empty, so the caller
                // finds no NA.
                var n_max = (int)(height / s_step_max) + 1;
                var n_min = (int)(height / s_step);
                var result = new DataItem();
                var diff = 0.0;
                for(var i1 = n_max; i1 <= n_min; i1++)
                {
                    // Treads on the walking line are one fewer than risers, plus one for each
                    // start or end step marked "A". A landing is one of them, so the angle, which
                    // leaves the landings out, is divided among the others.
                    var i_n = (i1 - 1) + ((a1_s) ? 1 : 0) + ((ae_s) ? 1 : 0);
                    var a_pos = ang / ((i_n <= landings) ? 1 : i_n - landings);
                    // At i1 16 with no "A" steps, i_n is 15, s_h is 187.5, and s_val is 375 plus
                    // the tread length gSecLen gives for the walking radius and a_pos.
                    var a_len = Main.gSecLen(w_r, a_pos);
                    var s_h = height / i1;
                    var s_val = 2 * s_h + a_len;
                    // Контроль отличия длины заложения от требуемого
                    var cd = Math.Abs(val - s_val);
                    // The first count always seeds the result; a later count replaces it only when
                    // strictly closer, so ties keep the smaller count.
                    if(i1 == n_max || cd < diff)
                    {
                        result.set("A", a_len);
                        result.set("S", s_h);
                        result.set("N", i1);
                        result.set("NA", i_n);
                        result.set("ANG", a_pos);
                        result.set("VAL", s_val);
                        result.set("VDIFF", diff = cd);
                    }
                }
                return result;
            }
        }
    }

}
