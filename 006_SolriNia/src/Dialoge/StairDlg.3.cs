/*
 * Lays out one stair course c that contains landings. It reads step limits and flags from the
 * DtaFilePointer, takes the left, right and walk lines already held in erg, and picks one of three
 * layouts by the segment type "P2", "P4" or "LIN". Each layout splits the walk line into flights
 * around one or two landings, calls cpl_stair_calc_s to get a tread depth A and a rise S, then
 * walks the flights in order. On each step it feeds one shared globalStepProps item to
 * cpl_stair_calc_step_data and stores the result as an erg STEP entry with a rising HEIGHT.
 * Landing heights and sizes are written back to obj under C/c/LANDING, and erg's WALK and PROP
 * entries are rewritten from the split.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using Ath;
using LanlaVo;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// step run calculating...
    /// </summary>
    public partial class StairDlg : SolriNia.Basics.CplForm
    {


        /// <summary>
        /// TEMPORARY CALC COURSE (P2,P4,LIN)!
        /// USES [DtaFilePointer/WALK](2Arr), [DtaFilePointer/DIRSTEP], [DataItem/PROP]
        /// </summary>
        public static bool
        cpl_stair_calc_course_landing(DtaFilePointer obj,
                                      ref DataItem erg,
                                      int c)
        {
            // Null input returns false. The method also returns false when the course entry is
            // missing, when a computed tread depth is zero, or when a flight holds no whole tread.
            // In those later cases some entries of erg or obj may already have been set, for
            // example DIV_ENABLE in the P2 branch.
            if (obj == null || erg == null) return false;

            // ...course properties
            string ctype = cpl_stair_segment_ctype(obj, c);

            // ...constructional values
            double a_min = 0;
            double a_max = 0;
            double s_min = 0;
            double s_max = 0;
            double u = 0;

            // These DEFAULT/STEP limits go unchanged into every cpl_stair_calc_s call below. The A
            // values bound the tread measured along the walk, since flights are cut into len/A
            // pieces. The S values bound the rise, since heights grow by S per step.
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max);
            // U reaches the step calculation twice: directly as "U", and inside OFFSET.
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "U" }, ref u);

            // ...IS A_START
            bool is_a_start = false;
            bool is_a_end = false;
            string pstr_startstep = "";
            string pstr_endstep = "";

            // These flags read course c. They drive the first riser-only step, the starting height
            // and the last IS_RISER_END, while the _c flags read later from course c feed the rise
            // and count calculation.
            is_a_start = (obj.lobjGet((object)new object[] { "C", (object)c, "START", "STEP" }, ref pstr_startstep) && pstr_startstep == "A");
            // A course end counts as "A" only when END/STEP holds exactly "A". If the lookup
            // fails, the flag is false.
            is_a_end = (obj.lobjGet((object)new object[] { "C", (object)c, "END", "STEP" }, ref pstr_endstep) && pstr_endstep == "A");

            // ...CONST
            bool is_s_inter = false;
            double s_thick = 0;
            double a_thick = 0;
            double offset = 0;

            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref is_s_inter);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_THICK" }, ref s_thick);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_THICK" }, ref a_thick);

            // With S_INTER set, the offset adds the step thickness, e.g. U 0.03 and S_THICK 0.04
            // give 0.07. Otherwise the offset is U alone.
            offset = is_s_inter ? u + s_thick : u;

            // ...current course
            DataItem co = obj.get((object)new object[] { "C", (object)c });
            // The course must be a directory entry. Its HEIGHT is the full rise that the per-step
            // rise divides.
            if (co == null || !co.isDir())
                return false;

            double height = 0;
            bool is_a_start_c = false;
            bool is_a_end_c = false;
            string pstr_startstep_c = "";
            string pstr_endstep_c = "";

            co.get((object)"HEIGHT", ref height);
            // These course-level flags go to every cpl_stair_calc_s call. In the P4 and LIN
            // branches, each true flag also removes one riser from the divisor of the height.
            is_a_start_c = (co.get((object)new string[] { "START", "STEP" }, ref pstr_startstep_c) && pstr_startstep_c == "A");
            is_a_end_c = (co.get((object)new string[] { "END", "STEP" }, ref pstr_endstep_c) && pstr_endstep_c == "A");

            // ...INTERMEDIATE DATA ARRAYS
            VertexArray left = new VertexArray();
            VertexArray right = new VertexArray();
            VertexArray walk = new VertexArray();

            Vertex inci_start = new Vertex();
            Vertex inci_end = new Vertex();


            // ...DATA
            erg.get((object)new string[] { "LEFT", "VL" }, ref left);
            erg.get((object)new string[] { "RIGHT", "VL" }, ref right);

            Vertex2Array walk2 = new Vertex2Array();
            // Only the first vertex array of WALK is used. If WALK is missing or empty, walk stays
            // a new, empty VertexArray and the getVertex calls below run on it.
            if (erg.get((object)"WALK", ref walk2) && walk2.len() > 0)
                walk = walk2.getVertexArray(0);

            // A missing incision becomes null, so the first or last step falls back to the side
            // line's lotp point instead of the incision point.
            if (!erg.get((object)new string[] { "INCISION", "START", "VX" }, ref inci_start))
                inci_start = null;
            if (!erg.get((object)new string[] { "INCISION", "END", "VX" }, ref inci_end))
                inci_end = null;		

            // ...global step data for function use:
            //			(POINTS ON LEFT/RIGHT OUTSIDE SIDE OF NOSES)
            DataItem globalStepProps = new DataItem();
            globalStepProps.set((object)"LEFT", (object)left);
            globalStepProps.set((object)"RIGHT", (object)right);
            globalStepProps.set((object)"S_THICK", (object)s_thick);
            globalStepProps.set((object)"U", (object)u);
            globalStepProps.set((object)"OFFSET", (object)offset);
            globalStepProps.set((object)"IS_A_START", (object)is_a_start);
            globalStepProps.set((object)"IS_A_END", (object)is_a_end);

            // ...P2 adind	- 3/4 LANDING
            // ...In case of (startStep as 'Anfangspodest', endStep as 'Endpodest'):
            //			GENERATE TWO MORE LANDING
            if (ctype == "P2")
            {
                bool landing_full = false;
                string landing_side = "S";

                string segm_side = "";

                // Only index 0 of LANDING and SEGM is read. landing_side starts as "S" before its
                // lookup.
                co.get((object)new object[] { "LANDING", (object)0, "FULL" },      ref landing_full);
                co.get((object)new object[] { "LANDING", (object)0, "SIDE" },      ref landing_side);
                co.get((object)new object[] { "SEGM",    (object)0, "SIDE" },      ref segm_side);
                
                // ...DIVIDE WALK VERTEX

                Vertex walk_0 = null;
                Vertex walk_1 = null;
                Vertex walk_2 = null;
                double len_walk_0 = 0;
                double len_walk_1 = 0;
                double len_walk_2 = 0;

                // segm_side "R" takes the rim points from right; any other value takes them from
                // left. landing_rim_pt is the end of the rim's vertex 0, and opp_landing_rim_pt is
                // the start of its vertex at index -1.
                Point3d landing_rim_pt = (segm_side == "R" ? right : left).getVertex(0).p2;
                Point3d opp_landing_rim_pt = (segm_side == "R" ? right : left).getVertex(-1).p1;
                Point3d walk_0_pt = walk.getVertex(0).p1;
                // walk_0 runs from the walk start to the lotp point of landing_rim_pt on vertex 0.
                // walk_1 spans vertex 2 between the lotp points of both rim points. walk_2 runs
                // from vertex 4 to the walk end. The walk therefore needs vertices at indexes 0, 2
                // and 4.
                Point3d walk_1_pt = walk.getVertex(0).lotp(landing_rim_pt);
                Point3d walk_2_pt = walk.getVertex(2).lotp(landing_rim_pt);
                Point3d walk_3_pt = walk.getVertex(2).lotp(opp_landing_rim_pt);
                Point3d walk_4_pt = walk.getVertex(4).lotp(opp_landing_rim_pt);
                Point3d walk_5_pt = walk.getVertex(-1).p2;                

                walk_0 = new Vertex(walk_0_pt, walk_1_pt);
                walk_1 = new Vertex(walk_2_pt, walk_3_pt);
                walk_2 = new Vertex(walk_4_pt, walk_5_pt);

                // These bulgLen lengths are the flight lengths before they are trimmed to whole
                // treads.
                len_walk_0 = walk_0.bulgLen();
                len_walk_1 = walk_1.bulgLen();
                len_walk_2 = walk_2.bulgLen();

                // DIV CHECK
                double a = 0;
                // a is the default tread. It counts as each landing's share of the total length,
                // and 1% of it is the shrink step in the loops below.
                obj.lobjGet((object)new object[] { "DEFAULT", "STEP", "A" }, ref a);

                // DIV_ENABLE is true when the middle part is longer than three default treads: a =
                // 0.28 and len_walk_1 = 1.0 give 1.0 > 0.84, so true. It is stored before the
                // landing_full test, so both paths keep it.
                obj.set((object)new object[]{"C",(object)c,"LANDING",(object)0,"DIV_ENABLE"},
                                (object)(len_walk_1 > 3*a));

                // With LANDING 0 FULL, the middle part becomes one landing between two flights,
                // and any LANDING 1 entry is cleared to null.
                if (landing_full)
                {
                    obj.set((object)new object[]{"C",(object)c,"LANDING",(object)1},(object)null);

                    // ...VERTEX DIVISON TO CALC S, REMOVE LANDING ARC
                    Vertex walk_d1 = null;		// ...landing divided
                    Vertex walk_d2 = null;

                    int cnt_d1 = 0;
                    int cnt_d2 = 0;

                    double a_calc = 0;


                    // The length passed on is first flight + one default tread for the landing +
                    // last flight. The landing thus counts as a single tread in the A/S solution.
                    DataItem calc_s = cpl_stair_calc_s(c,height,
                                                              len_walk_0 + a + len_walk_2,
                                                              s_max,s_min,a_max,a_min,
                                                              is_a_start_c,
                                                              is_a_end_c);
                    double n_a_calc = 0;

                    // ...FIND A
                    calc_s.get((object)"A",ref a_calc);
                    calc_s.get((object)"NA",ref n_a_calc);

                    double len_walk_0_0 = len_walk_0;
                    double len_walk_2_0 = len_walk_2;

                    if (a_calc == 0)
                        return false;

                    // Each pass shrinks both working lengths by 1% of a and recomputes. The loop
                    // ends once NA is no larger than 2 plus the whole treads the untrimmed flights
                    // hold at the new a_calc. Example: len_walk_0 = 2.0, len_walk_2 = 1.5 and
                    // a_calc = 0.27 give 7 + 5 + 2 = 14, so NA = 15 runs another pass.
                    while (n_a_calc > 2 + (int) ((double)len_walk_0/a_calc) 
                                        + (int) ((double)len_walk_2/a_calc))
                    {
                        len_walk_0_0 -= a*0.01;
                        len_walk_2_0 -= a*0.01;

                        calc_s = cpl_stair_calc_s(c,height,
                                                          len_walk_0_0 + a + len_walk_2_0,
                                                          s_max,s_min,a_max,a_min,
                                                          is_a_start_c,
                                                          is_a_end_c);

                        calc_s.get((object)"A",ref a_calc);
                        calc_s.get((object)"NA",ref n_a_calc);

                        if (a_calc == 0)
                            return false;
                    }

                    double s_calc_dep = 0;

                    // S is the rise per step from the last calc_s result. It is added to the
                    // running height after every step and landing.
                    calc_s.get((object)"S",ref s_calc_dep);

                    if (a_calc == 0)
                        return false;

                    // The first flight is trimmed to whole treads: len_walk_0 = 2.0 and a_calc =
                    // 0.27 give cnt_d1 = 7 and a length of 1.89. walk_d1 keeps walk_0.p1 and ends
                    // 1.89 along the tangent at walk_0's middle.
                    cnt_d1 = (int)(len_walk_0/a_calc);
                    len_walk_0 = (double)cnt_d1 * a_calc;

                    Point3d walk0_d1 = Main.polar(walk_0.p1,walk_0.wTan(walk_0.mid()),len_walk_0);

                    walk_d1 = new Vertex(walk_0.p1,walk0_d1);

                    // The last flight is trimmed from its other end: walk_d2 keeps walk_2.p2 and
                    // starts len_walk_2 back along the tangent. The trimmed-off rest of both
                    // flights therefore lies next to the landing.
                    cnt_d2 = (int)(len_walk_2/a_calc);
                    len_walk_2 = (double)cnt_d2 * a_calc;

                    walk_d2 = new Vertex(Main.polar(walk_2.p2, walk_2.wTan(walk_2.mid()),-len_walk_2), walk_2.p2);

                    // ...set
                    erg.set((object)"PROP",(object)calc_s);

                    Vertex2Array arr_div = new Vertex2Array(new VertexArray(walk_d1));

                    arr_div.append(new VertexArray(walk_d2));
                    erg.set((object)"WALK",(object)arr_div);
                    globalStepProps.set((object)"A",(object)a_calc);
                    
                    // IS_RISER_END stays true for every step until the last step of the last
                    // flight, where an end "A" switches it off.
                    globalStepProps.set((object)"IS_RISER_END",(object)true);
                    

                    // radius holds the height of the next step. It starts at 0 when the course
                    // starts with "A"; otherwise it starts at one rise, because the riser-only
                    // STEP 0 at height 0 comes first.
                    double radius = (is_a_start) ? 0 : s_calc_dep;
                    DataItem step = null;

                    // g_vl_divide1 splits the trimmed flight using cnt_d1. Each piece's end points
                    // become PX1/PX2, and their lotp points on the side opposite segm_side become
                    // MP1/MP2.
                    Vertex2Array divWalk = cpl.g_vl_divide1(new VertexArray(walk_d1),cnt_d1);

                    for (int j = 0; j < divWalk.len();j++)
                    {
                        VertexArray vx = divWalk.getVertexArray(j);
                        Point3d vx_pt_1 = vx.getVertex(0).p1;
                        Point3d vx_pt_2 = vx.getVertex(-1).p2;

                        globalStepProps.set((object)"PX1",(object)vx_pt_1);
                        globalStepProps.set((object)"PX2",(object)vx_pt_2);

                        // The first step uses the incision start point as its near side point when
                        // there is one.
                        Point3d vx_pt_m1 = (j == 0 && inci_start != null) ? inci_start.p1 
                                           : ((segm_side == "R" ? left : right).getVertex(0).lotp(vx_pt_1));

                        Point3d vx_pt_m2 = (segm_side=="R" ? left : right).getVertex(0).lotp(vx_pt_2);

                        globalStepProps.set((object)"MP1",(object)vx_pt_m1);
                        globalStepProps.set((object)"MP2",(object)vx_pt_m2);

                        // ...CHECK IF FIRST STEP IS 'RISER ONLY' -> GENERATE EMPY STEP INFRONT
                        if (j == 0 && !is_a_start)
                        {
                            DataItem propsd = new DataItem(globalStepProps);
                            propsd.set((object)"IS_RISER_START_ONLY",(object)true);

                            // ...FALSE -> NO NEW AXIS IN GRAPHICS FILE (preload)
                            if ((step = cpl_stair_calc_step_data(propsd)) != null)
                            {
                                erg.set((object)new object[]{"STEP",(object)0},step);
                                erg.set((object)new object[]{"STEP",(object)0,"HEIGHT"},(object)(double)0);
                            }
                        }

                        // First-flight steps go to STEP j+1 at the current height. If
                        // cpl_stair_calc_step_data returns null, nothing is stored, but the height
                        // below still rises.
                        if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                        {
                            erg.set((object)new object[]{"STEP",(object)(j+1)},step);
                            erg.set((object)new object[]{"STEP",(object)(j+1),"HEIGHT"},(object)radius);
                        }

                        radius += s_calc_dep;
                    }

                    // set landing data

                    Point3d pt1 = walk_d1.p2;
                    Point3d pt2 = walk_d2.p1;

                    globalStepProps.set((object)"PX1",(object)pt1);
                    globalStepProps.set((object)"PX2",(object)pt2);

                    Point3d vx_pt_m1l = (segm_side == "R" ? left : right).getVertex(0).lotp(pt1);
                    Point3d vx_pt_m2l = (segm_side == "R" ? left : right).getVertex(-1).lotp(pt2);

                    globalStepProps.set((object)"MP1",(object)vx_pt_m1l);
                    globalStepProps.set((object)"MP2",(object)vx_pt_m2l);

                    if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                    {
                        // The landing follows the first flight at index divWalk.len()+1 and is
                        // marked IS_LANDING.
                        erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1)},step);
                        erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1),"HEIGHT"},(object)radius);
                        erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1),"IS_LANDING"},(object)true);
                    }

                    // ...DATA LANDING
                    VertexArray visr = new VertexArray();

                    // The landing's VIS gives its extents. If the step call returned null, visr
                    // stays empty.
                    if (step != null)
                        step.get((object)"VIS",ref visr);
                    
                    // ...GLOBAL
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)0,"HEIGHT"},
                                     (object)radius);
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)0,"DEPTH"},
                                     (object)Main.gVlExtmaxY(visr));
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)0,"WIDTH"},
                                     (object)Main.gVlExtmaxX(visr));
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)0,"SIDE"},
                                     (object)landing_side);

                    // The first step after the landing is one rise above it.
                    radius += s_calc_dep;

                    // Last-flight steps are numbered from cnt_d1+2, directly after the landing
                    // when the first division gave cnt_d1 pieces.
                    divWalk = cpl.g_vl_divide1(new VertexArray(walk_d2),cnt_d2);

                    for (int j = 0; j < divWalk.len();j++)
                    {
                        VertexArray vx = divWalk.getVertexArray(j);
                        Point3d vx_pt_1 = vx.getVertex(0).p1;
                        Point3d vx_pt_2 = vx.getVertex(-1).p2;

                        globalStepProps.set((object)"PX1",(object)vx_pt_1);
                        globalStepProps.set((object)"PX2",(object)vx_pt_2);

                        Point3d vx_pt_m1 = (segm_side == "R" ? left : right).getVertex(-1).lotp(vx_pt_1);
                        // The last step uses the incision end point as its far side point when
                        // there is one.
                        Point3d vx_pt_m2 = (j == divWalk.len() - 1 && inci_end != null) ? inci_end.p1 
                                           : ((segm_side == "R" ? left : right).getVertex(-1).lotp(vx_pt_2));

                        globalStepProps.set((object)"MP1",(object)vx_pt_m1);
                        globalStepProps.set((object)"MP2",(object)vx_pt_m2);

                        if (j == divWalk.len()-1 && is_a_end)
                        {
                            // With an end "A", the last step gets IS_RISER_END false. The flag
                            // stays false in globalStepProps from then on.
                            globalStepProps.set((object)"IS_RISER_END",(object)false);
                        }

                        if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                        {
                            erg.set((object)new object[]{"STEP",(object)(cnt_d1+j+2)},step);
                            erg.set((object)new object[]{"STEP",(object)(cnt_d1+j+2),"HEIGHT"},(object)radius);
                        }

                        radius += s_calc_dep;
                    }   
                }
                else
                {
                    // ...VERTEX DIVISON TO CALC S, REMOVE LANDING ARC
                    Vertex walk_d1 = null;		// ...landing divided
                    Vertex walk_d2 = null;
                    Vertex walk_d3 = null;
                    
                    int cnt_d1 = 0;
                    int cnt_d2 = 0;
                    int cnt_d3 = 0;

                    double a_calc = 0;

                    // Each of the two landings counts as one default tread in the total:
                    // len_walk_0 + a + len_walk_1 + a + len_walk_2.
                    DataItem calc_s = cpl_stair_calc_s(c, height,
                                                               len_walk_0 + a + len_walk_1 + a + len_walk_2,
                                                               s_max, s_min, a_max, a_min, 
                                                               is_a_start_c,
                                                               is_a_end_c);
                    double n_a_calc = 0;


                    // ...FIND A
                    calc_s.get((object)"A",ref a_calc);
                    calc_s.get((object)"NA",ref n_a_calc);

                    double len_walk_0_0 = len_walk_0;
                    double len_walk_1_0 = len_walk_1;
                    double len_walk_2_0 = len_walk_2;

                    if (a_calc == 0)
                        return false;

                    // Same shrink loop as the FULL case, with the middle flight's whole treads
                    // added to the limit.
                    while (n_a_calc > 2 + (int) ((double)len_walk_0/a_calc) 
                                        + (int) ((double)len_walk_1/a_calc)
                                        + (int) ((double)len_walk_2/a_calc))
                    {
                        len_walk_0_0 -= a*0.01;
                        len_walk_1_0 -= a*0.01;
                        len_walk_2_0 -= a*0.01;

                        calc_s = cpl_stair_calc_s(c,height,
                                                          len_walk_0_0 + a + len_walk_1_0 + a + len_walk_2_0,
                                                          s_max,s_min,a_max,a_min,
                                                          is_a_start_c,
                                                          is_a_end_c);

                        calc_s.get((object)"A",ref a_calc);
                        calc_s.get((object)"NA",ref n_a_calc);

                        if (a_calc == 0)
                            return false;
                    }

                    double s_calc_dep = 0;

                    calc_s.get((object)"S",ref s_calc_dep);

                    if (a_calc == 0)
                        return false;

                    cnt_d1 = (int)(len_walk_0/a_calc);
                    len_walk_0 = (double)cnt_d1 * a_calc;

                    // ...remove arc
                    Point3d start_pt_d1 = Main.polar(walk_0.p1,walk_0.wTan(walk_0.mid()), len_walk_0);
                    walk_d1 = new Vertex(walk_0.p1,start_pt_d1);

                    // The middle flight is trimmed to cnt_d2 treads and placed by landing_side:
                    // "S" keeps its start, "E" keeps its end and "M" centres it. Example:
                    // len_walk_1 = 1.0 and a_calc = 0.27 give 3 treads over 0.81, so "M" leaves
                    // 0.095 at each end. For any other value both points stay null.
                    cnt_d2 = (int)(len_walk_1/a_calc);
                    len_walk_1 = (double)cnt_d2 * a_calc;

                    Point3d start_pt_d2 = null;
                    Point3d end_pt_d2 = null;

                    if (landing_side == "S")
                    {
                        start_pt_d2 = walk_1.p1;
                        end_pt_d2 = Main.polar(start_pt_d2,walk_1.wTan(walk_1.mid()),len_walk_1);
                    }
                    else if (landing_side == "E")
                    {
                        end_pt_d2 = walk_1.p2;
                        start_pt_d2 = Main.polar(end_pt_d2,walk_1.wTan(walk_1.mid()),-len_walk_1);
                    }
                    else if (landing_side == "M")
                    {
                        start_pt_d2 = Main.polar(walk_1.mid(),walk_1.wTan(walk_1.mid()),-0.5*len_walk_1);
                        end_pt_d2 = Main.polar(walk_1.mid(),walk_1.wTan(walk_1.mid()),0.5*len_walk_1);
                    }

                    walk_d2 = new Vertex(start_pt_d2,end_pt_d2);

                    cnt_d3 = (int)(len_walk_2/a_calc);
                    len_walk_2 = (double)cnt_d3 * a_calc;

                    // The last flight keeps walk_2.p2 and is trimmed at its start, as in the FULL
                    // case.
                    walk_d3 = new Vertex(Main.polar(walk_2.p2, walk_2.wTan(walk_2.mid()),-len_walk_2), walk_2.p2);

                    // ...set
                    erg.set((object)"PROP",(object)calc_s);

                    Vertex2Array arr_div = new Vertex2Array(new VertexArray(walk_d1));
                    
                    arr_div.append(new VertexArray(walk_d2));
                    arr_div.append(new VertexArray(walk_d3));
                    erg.set((object)"WALK",(object)arr_div);
                    globalStepProps.set((object)"A",(object)a_calc);
                    globalStepProps.set((object)"IS_RISER_END",(object)true);

                    double radius = (is_a_start) ? 0 : s_calc_dep;
                    DataItem step = null;

                    // First-flight steps use the same side, numbering and riser-only logic as in
                    // the FULL case.
                    Vertex2Array divWalk = cpl.g_vl_divide1(new VertexArray(walk_d1),cnt_d1);

                    for (int j = 0; j < divWalk.len();j++)
                    {
                        VertexArray vx = divWalk.getVertexArray(j);
                        Point3d vx_pt_1 = vx.getVertex(0).p1;
                        Point3d vx_pt_2 = vx.getVertex(-1).p2;

                        globalStepProps.set((object)"PX1",(object)vx_pt_1);
                        globalStepProps.set((object)"PX2",(object)vx_pt_2);

                        Point3d vx_pt_m1 = (j == 0 && inci_start != null) ? inci_start.p1 
                                           : ((segm_side == "R" ? left : right).getVertex(0).lotp(vx_pt_1));

                        Point3d vx_pt_m2 = (segm_side == "R" ? left : right).getVertex(0).lotp(vx_pt_2);

                        globalStepProps.set((object)"MP1",(object)vx_pt_m1);
                        globalStepProps.set((object)"MP2",(object)vx_pt_m2);

                        // ...CHECK IF FIRST STEP IS 'RISER ONLY' -> GENERATE EMPY STEP INFRONT
                        if (j == 0 && !is_a_start)
                        {
                            DataItem propsd = new DataItem(globalStepProps);
                            propsd.set((object)"IS_RISER_START_ONLY",(object)true);

                            // ...FALSE -> NO NEW AXIS IN GRAPHICS FILE (preload)
                            if ((step = cpl_stair_calc_step_data(propsd)) != null)
                            {
                                erg.set((object)new object[]{"STEP",(object)0},step);
                                erg.set((object)new object[]{"STEP",(object)0,"HEIGHT"},(object)(double)0);
                            }
                        }

                        if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                        {
                            erg.set((object)new object[]{"STEP",(object)(j+1)},step);
                            erg.set((object)new object[]{"STEP",(object)(j+1),"HEIGHT"},(object)radius);
                        }

                        radius += s_calc_dep;
                    }

                    // set landing data

                    Point3d pt1 = walk_d1.p2;
                    // The first landing runs from the end of the first flight to the start of the
                    // middle flight. Its far side point lies on the side's vertex 1, next to the
                    // middle flight.
                    Point3d pt2 = walk_d2.p1;

                    globalStepProps.set((object)"PX1",(object)pt1);
                    globalStepProps.set((object)"PX2",(object)pt2);

                    Point3d vx_pt_m1l = (segm_side == "R" ? left : right).getVertex(0).lotp(pt1);
                    Point3d vx_pt_m2l = (segm_side == "R" ? left : right).getVertex(1).lotp(pt2);

                    globalStepProps.set((object)"MP1",(object)vx_pt_m1l);
                    globalStepProps.set((object)"MP2",(object)vx_pt_m2l);

                    if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                    {
                        // The first landing sits at index divWalk.len()+1, directly after the
                        // first flight.
                        erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1)},step);
                        erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1),"HEIGHT"},(object)radius);
                        erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1),"IS_LANDING"},(object)true);
                    }

                    // ...DATA LANDING
                    VertexArray visr = new VertexArray();

                    if (step != null)
                        step.get((object)"VIS",ref visr);
                    
                    // ...GLOBAL
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)0,"HEIGHT"},
                                     (object)radius);
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)0,"DEPTH"},
                                     (object)Main.gVlExtmaxY(visr));
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)0,"WIDTH"},
                                     (object)Main.gVlExtmaxX(visr));
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)0,"SIDE"},
                                     (object)landing_side);
                                     
                    radius += s_calc_dep;

                    // Middle-flight steps are numbered from cnt_d1+2, and their side points come
                    // from vertex 1 of the opposite side.
                    divWalk = cpl.g_vl_divide1(new VertexArray(walk_d2),cnt_d2); 

                    for (int j = 0; j < divWalk.len();j++)
                    {
                        VertexArray vx = divWalk.getVertexArray(j);
                        Point3d vx_pt_1 = vx.getVertex(0).p1;
                        Point3d vx_pt_2 = vx.getVertex(-1).p2;

                        globalStepProps.set((object)"PX1",(object)vx_pt_1);
                        globalStepProps.set((object)"PX2",(object)vx_pt_2);

                        Point3d vx_pt_m1 = (segm_side == "R" ? left : right).getVertex(1).lotp(vx_pt_1);
                        Point3d vx_pt_m2 = (segm_side == "R" ? left : right).getVertex(1).lotp(vx_pt_2);

                        globalStepProps.set((object)"MP1",(object)vx_pt_m1);
                        globalStepProps.set((object)"MP2",(object)vx_pt_m2);

                        if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                        {
                            erg.set((object)new object[]{"STEP",(object)(cnt_d1+j+2)},step);
                            erg.set((object)new object[]{"STEP",(object)(cnt_d1+j+2),"HEIGHT"},(object)radius);
                        }

                        radius += s_calc_dep;
                    }

                    // set landing data

                    Point3d pt3 = walk_d2.p2;
                    Point3d pt4 = walk_d3.p1;

                    globalStepProps.set((object)"PX1",(object)pt3);
                    globalStepProps.set((object)"PX2",(object)pt4);

                    Point3d vx_pt_m1ll = (segm_side == "R" ? left : right).getVertex(1).lotp(pt3);
                    Point3d vx_pt_m2ll = (segm_side == "R" ? left : right).getVertex(-1).lotp(pt4);

                    globalStepProps.set((object)"MP1",(object)vx_pt_m1ll);
                    globalStepProps.set((object)"MP2",(object)vx_pt_m2ll);

                    if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                    {
                        // Here divWalk is the middle flight, so this index follows its last step.
                        erg.set((object)new object[]{"STEP",(object)(cnt_d1+divWalk.len()+2)},step);
                        erg.set((object)new object[]{"STEP",(object)(cnt_d1+divWalk.len()+2),"HEIGHT"},(object)radius);
                        erg.set((object)new object[]{"STEP",(object)(cnt_d1+divWalk.len()+2),"IS_LANDING"},(object)true);
                    }

                    // ...DATA LANDING
                    visr = new VertexArray();

                    if (step != null)
                        step.get((object)"VIS",ref visr);
                    
                    // ...GLOBAL
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)1,"HEIGHT"},
                                     (object)radius);
                    // Unlike LANDING 0, LANDING 1 measures DEPTH with gVlExtmaxX and WIDTH with
                    // gVlExtmaxY, both against the middle flight's tangent.
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)1,"DEPTH"},
                                     (object)Main.gVlExtmaxX(visr,walk_d2.wTan(walk_d2.mid())));
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)1,"WIDTH"},
                                     (object)Main.gVlExtmaxY(visr,walk_d2.wTan(walk_d2.mid())));
                    obj.set((object)new object[]{"C", (object)c,"LANDING",(object)1,"SIDE"},
                                     (object)landing_side);

                    radius += s_calc_dep;


                    // Last-flight numbering starts at cnt_d1+cnt_d2+3, after two flights and two
                    // landings.
                    divWalk = cpl.g_vl_divide1(new VertexArray(walk_d3),cnt_d3);

                    for (int j = 0; j < divWalk.len();j++)
                    {
                        VertexArray vx = divWalk.getVertexArray(j);
                        Point3d vx_pt_1 = vx.getVertex(0).p1;
                        Point3d vx_pt_2 = vx.getVertex(-1).p2;

                        globalStepProps.set((object)"PX1",(object)vx_pt_1);
                        globalStepProps.set((object)"PX2",(object)vx_pt_2);

                        Point3d vx_pt_m1 = (segm_side == "R" ? left : right).getVertex(-1).lotp(vx_pt_1);
                        Point3d vx_pt_m2 = (j == divWalk.len() - 1 && inci_end != null) ? inci_end.p1 
                                           : ((segm_side == "R" ? left : right).getVertex(-1).lotp(vx_pt_2));

                        globalStepProps.set((object)"MP1",(object)vx_pt_m1);
                        globalStepProps.set((object)"MP2",(object)vx_pt_m2);

                        if (j == divWalk.len()-1 && is_a_end)
                        {
                            // The end "A" case switches off the last riser here too.
                            globalStepProps.set((object)"IS_RISER_END",(object)false);
                        }

                        if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                        {
                            erg.set((object)new object[]{"STEP",(object)(cnt_d1+cnt_d2+j+3)},step);
                            erg.set((object)new object[]{"STEP",(object)(cnt_d1+cnt_d2+j+3),"HEIGHT"},(object)radius);
                        }

                        radius += s_calc_dep;
                    }   
                }
  
            }
            else if( ctype == "P4")
            {
                // ...GET COUNTMIN
                // ...FINAL STEP EDIT...
                int app_count = 0;
                // "P4" has two flights on the first and last side segments with one landing
                // between them. Only index 0 of SEGM and LANDING is read.
                string segm_side = "";
                string landing_side = "";

                co.get((object)new object[] { "SEGM", (object)app_count, "SIDE" }, ref segm_side);
                co.get((object)new object[] { "LANDING", (object)app_count, "SIDE" }, ref landing_side);

                Vertex walk_0 = null;
                Vertex walk_1 = null;

                // ...a) left + right -> cnt = equal

                int count_0 = 0;
                int count_1 = 0;

                // Each flight length is the g_rndl of the shorter of the left and right segments.
                // The landing is not part of the total passed to cpl_stair_calc_s.
                double len_left_0 = cpl.g_rndl(System.Math.Min(left.getVertex(0).bulgLen(),right.getVertex(0).bulgLen()));
                double len_left_1 = cpl.g_rndl(System.Math.Min(left.getVertex(-1).bulgLen(),right.getVertex(-1).bulgLen()) );

                DataItem calc_s = cpl_stair_calc_s(c, height, len_left_0 + len_left_1, s_max, s_min, a_max, a_min, 
                                                              is_a_start_c,
                                                              is_a_end_c);

                int count = 0;
                double a = 0;
                double s = 0;

                // N, A and S from calc_s are starting values. The count and s are recomputed below
                // from the side lengths.
                calc_s.get((object)"N",ref count);
                calc_s.get((object)"A",ref a);
                calc_s.get((object)"S",ref s);

                // ...DIV VERTEX1
                double len_0 = (landing_side == "E" ? len_left_1 : len_left_0);
                double len_1 = (landing_side == "E" ? len_left_0 : len_left_1);

                double len_1_div = 0;

                if (a == 0)
                    return false;

                // count_1 is the number of whole treads in len_0. Zero treads would divide by zero
                // below, so it returns false.
                count_1 = (int) (len_0 / a);

                if (count_1 == 0)
                    return false;

                // If a does not divide len_0 evenly, a becomes len_0/count_1 (with one more tread
                // for "E"), and len_1 is cut to whole treads at that a. Example: len_0 = 1.5 and a
                // = 0.28 give count_1 = 5 and a = 0.3; len_1 = 1.2 then gives count_0 = 4 and
                // len_1_div = 1.2. With "E": count_1 = 6 and a = 0.25.
                if (len_0 / count_1 != a)
                {
                    if (landing_side == "E")
                        count_1++;
                    a = len_0 / (double) count_1;

                    count_0 = (int) (len_1 / a);

                    len_1_div = (double) count_0 * a;
                }
                else
                {
                    count_0 = (int) (len_1 / a);

                    len_1_div = len_1;
                }

                // For "S", the counts swap so that count_0 is the count found for the first
                // segment. For "E", len_0 was already the last segment, so no swap is needed.
                if (landing_side == "S")
                {
                    int countT = count_0;
                    count_0 = count_1;
                    count_1 = countT;
                }

                // count is the treads of both flights plus the landing, and cnt adds one riser
                // less one for each "A" flag. Example: 4 and 5 treads with no flags give count 10
                // and cnt 11, so a height of 2.75 gives s = 0.25.
                count = count_0 + count_1 + 1;

                int cnt = count + 1 - (is_a_start_c ? 1 : 0) - (is_a_end_c ? 1 : 0);

                if (cnt == 0)
                    return false;

                s = height / (double)(cnt);

                // walk_0 is walk vertex 0 with its end set len_left_0 along its tangent for "S",
                // or len_1_div otherwise. walk_1 is the vertex at index -1 with its start set back
                // from its end by len_1_div for "S", or len_left_1 otherwise.
                walk_0 = walk.getVertex(0);
                Point3d walk0p2 = Main.polar(walk_0.p1, walk_0.wTan(walk_0.mid()),landing_side == "S" ? len_left_0 : len_1_div);
                walk_0.setEndPoint(walk0p2);

                walk_1 = walk.getVertex(-1);
                Point3d some3 = Main.polar(walk_1.p2, walk_1.wTan(walk_1.mid()), landing_side == "S" ? -1 * len_1_div : -1 * len_left_1);
                walk_1.setStartPoint(some3);

                // ...set
                erg.set((object)new string[] { "PROP", "N"}, (object)cnt);
                erg.set((object)new string[] { "PROP", "A"}, (object)a);
                erg.set((object)new string[] { "PROP", "S"}, (object)s);
                erg.set((object)new string[] { "PROP", "NA"}, (object)count);

                Vertex2Array arr_div = new Vertex2Array(new VertexArray(walk_0));

                arr_div.append(new VertexArray(walk_1));
                erg.set((object)"WALK",(object)arr_div);
                
                globalStepProps.set((object)"A",(object)a);
                globalStepProps.set((object)"IS_RISER_END",(object)true);

                double radius = (is_a_start) ? 0 : s;
                DataItem step = null;

                // First-flight steps run with count_0 pieces and start at the same height rule as
                // P2.
                Vertex2Array divWalk = cpl.g_vl_divide1(new VertexArray(walk_0),count_0);

                for (int j = 0; j < divWalk.len();j++)
                {
                    VertexArray vx = divWalk.getVertexArray(j);
                    Point3d vx_pt_1 = vx.getVertex(0).p1;
                    Point3d vx_pt_2 = vx.getVertex(-1).p2;

                    globalStepProps.set((object)"PX1",(object)vx_pt_1);
                    globalStepProps.set((object)"PX2",(object)vx_pt_2);

                    // CORRECT : if STEP END INTERSECTED BY SIDE - of the same LANDING (use 'SIDE')

                    Point3d vx_pt_m1 = left.getVertex(0).lotp(vx_pt_1);
                    Point3d vx_pt_m2 = left.getVertex(0).lotp(vx_pt_2);

                    if (j == 0 && inci_start != null)
                    {
                        vx_pt_m1 = (new Vertex(vx_pt_m2,vx_pt_m1)).lotp(inci_start.p1);
                    }

                    globalStepProps.set((object)"MP1",(object)vx_pt_m1);
                    globalStepProps.set((object)"MP2",(object)vx_pt_m2);

                    // Same riser-only STEP 0 at height 0 as in the P2 branch.
                    if (j == 0 && !is_a_start)
                    {
                        DataItem propsd = new DataItem(globalStepProps);
                        propsd.set((object)"IS_RISER_START_ONLY",(object)true);
    
                        if ((step = cpl_stair_calc_step_data(propsd)) != null)
                        {
                            erg.set((object)new object[]{"STEP",(object)0},step);
                            erg.set((object)new object[]{"STEP",(object)0,"HEIGHT"},(object)(double)0);
                        }
                    }

                    if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                    {
                        erg.set((object)new object[]{"STEP",(object)(j+1)},step);
                        erg.set((object)new object[]{"STEP",(object)(j+1),"HEIGHT"},(object)radius);
                    }

                    radius += s;
                }

                Vertex l1 = null;

                // The landing's MP1 is left vertex 0's point at the first flight's end. Its MP2
                // (r2.p2) is left vertex -1's point at the last flight's start.
                Point3d pt_l1 = left.getVertex(0).lotp(walk_0.p2);
                Point3d pt_r1 = right.getVertex(0).lotp(walk_0.p2);

                Point3d pt_l2 = right.getVertex(-1).lotp(walk_1.p1);
                Point3d pt_r2 = left.getVertex(-1).lotp(walk_1.p1);

                l1 = new Vertex(pt_l1, pt_r1);
                Vertex r2 = new Vertex(pt_l2,pt_r2);

                Vertex l2 = l1;
                Vertex r21 = r2;

                Point3d pt13 = walk_0.p2;
                Point3d pt23 = walk_1.p1;

                globalStepProps.set((object)"PX1",(object)pt13);
                globalStepProps.set((object)"PX2",(object)pt23);

                // A is replaced by the straight distance between the flights, so the landing step
                // gets its own depth. That depth is also stored as the step's A.
                double wert = pt13.distanceTo(pt23);
                globalStepProps.set((object)"A",(object)wert);
                globalStepProps.set((object)"MP1",(object)l2.p1);
                globalStepProps.set((object)"MP2",(object)r21.p2);

                if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                {
                    erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1)},step);
                    erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1),"HEIGHT"},(object)radius);
                    erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1),"A"},(object)wert);
                    erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1),"IS_LANDING"},(object)true);
                }

                // ...DATA LANDING

                VertexArray vis = new VertexArray();

                if (step != null)
                    step.get((object)"VIS",ref vis);

                // LANDING 0 gets height and extents; no SIDE is written in this branch.
                obj.set((object)new object[]{"C", (object)c,"LANDING",(object)0,"HEIGHT"},
                                 (object)radius);
                obj.set((object)new object[]{"C", (object)c,"LANDING",(object)0,"DEPTH"},
                                 (object)Main.gVlExtmaxY(vis));
                obj.set((object)new object[]{"C", (object)c,"LANDING",(object)0,"WIDTH"},
                                 (object)Main.gVlExtmaxX(vis));
                radius += s;
                // A goes back to the flight tread, because the landing overwrote it.
                globalStepProps.set((object)"A",(object)a);

                divWalk = cpl.g_vl_divide1(new VertexArray(walk_1),count_1);

                for (int j = 0; j < divWalk.len();j++)
                {
                    VertexArray vx = divWalk.getVertexArray(j);
                    Point3d vx_pt_1 = vx.getVertex(0).p1;
                    Point3d vx_pt_2 = vx.getVertex(-1).p2;

                    globalStepProps.set((object)"PX1",(object)vx_pt_1);
                    globalStepProps.set((object)"PX2",(object)vx_pt_2);

                    // Second-flight side points come from left vertex -1. The last step with an
                    // incision takes gVxIntNear's point for left vertex -1 and the incision,
                    // chosen near the incision's p2.
                    Point3d vx_pt_m1 = left.getVertex(-1).lotp(vx_pt_1);
                    Point3d vx_pt_m2;
                    if (j == divWalk.len()-1 && inci_end != null)
                    {
                        vx_pt_m2 = Main.gVxIntNear(left.getVertex(-1), inci_end, inci_end.p2);
                    }
                    else
                    {
                        vx_pt_m2 = left.getVertex(-1).lotp(vx_pt_2);
                    }

                    globalStepProps.set((object)"MP1",(object)vx_pt_m1);
                    globalStepProps.set((object)"MP2",(object)vx_pt_m2);

                    if (j == divWalk.len()-1 && is_a_end)
                    {
                        globalStepProps.set((object)"IS_RISER_END",(object)false);
                    }

                    if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                    {
                        // Numbering from count_0+2 follows the landing at count_0+1 when the first
                        // division gave count_0 pieces.
                        erg.set((object)new object[]{"STEP",(object)(count_0+j+2)},step);
                        erg.set((object)new object[]{"STEP",(object)(count_0+j+2),"HEIGHT"},(object)radius);
                    }

                    radius += s;
                }
            }
            else if( ctype == "LIN")
            {
                // "LIN" is a single course with one landing of LANDING DEPTH, placed LANDING DIST
                // along the walk. The course length comes from left.geomLength().
                int app_count = 0;

                string landing_side = "";
                double landing_depth = 0;
                double landing_dist = 0;

                co.get((object)new object[] { "LANDING", (object)app_count, "SIDE" }, ref landing_side);
                co.get((object)new object[] { "LANDING", (object)app_count, "DEPTH" }, ref landing_depth);
                co.get((object)new object[] { "LANDING", (object)app_count, "DIST" }, ref landing_dist);

                double course_walk_len = left.geomLength();
                Vertex walk_left = null;
                Vertex walk_right = null;

                int count_0 = 0;
                int count_1 = 0;

                double s_0 = 0;
                double a = 0;

                // The landing depth is taken off the length passed to cpl_stair_calc_s.
                DataItem calc_s = cpl_stair_calc_s(c, height,
                                                           course_walk_len - landing_depth,
                                                           s_max, s_min, a_max, a_min, 
                                                           is_a_start_c,
                                                           is_a_end_c);

                double a_calc = 0;
                calc_s.get((object)"A",ref a_calc);

                if (a_calc == 0)
                    return false;

                // count_1 is the number of whole treads in landing_dist. None gives false.
                count_1 = (int) (landing_dist/a_calc);
                

                if (count_1 == 0)
                    return false;

                // An uneven distance is rounded up to whole treads: landing_dist = 1.0 with a_calc
                // = 0.27 gives 3, then count_1 = 4 and landing_dist = 1.08. This rounded value is
                // stored as DIST below.
                if (landing_dist/count_1 != a_calc)
                {
                    landing_dist = (count_1 = count_1+1) * a_calc;
                }

                double dist_left = landing_dist;
                // dist_right is what remains after the landing depth and the distance. count_0
                // comes from g_rndl of dist_right/a_calc, not from a plain cast.
                double dist_right = course_walk_len - landing_depth - dist_left;

                count_0 = (int) cpl.g_rndl(dist_right/a_calc);

                // Without "S", the first flight is the remainder and the landing lies landing_dist
                // before the walk end. With "S", lengths and counts swap, so landing_dist is
                // measured from the walk start.
                if (landing_side == "S")
                {
                    double temp = dist_right;
                    dist_right = dist_left;
                    dist_left = temp;

                    int tempI = count_0;
                    count_0 = count_1;
                    count_1 = tempI;
                }

                
                // ...SOLVE FOR N by S
                int cnt = count_0 + count_1 + 2 - (is_a_start_c ? 1 : 0) - (is_a_end_c ? 1 : 0);

                if (cnt == 0)
                    return false;

                s_0 = height/cnt;
                
                // Both cut points are taken along the tangent of walk vertex 0 at the walk start.
                // walk_right ends at the walk end.
                Point3d l_pt_0 = walk.getVertex(0).p1;
                Point3d l_pt_1 = Main.polar(l_pt_0,walk.getVertex(0).wTan(l_pt_0),dist_right);
                Point3d l_pt_2 = Main.polar(l_pt_0,walk.getVertex(0).wTan(l_pt_0),dist_right+landing_depth);
                Point3d l_pt_3 = walk.getVertex(-1).p2;

                walk_left = new Vertex(l_pt_0,l_pt_1);
                walk_right = new Vertex(l_pt_2,l_pt_3);

                // PROP gets S, A and N; unlike P4, no NA is written.
                erg.set((object)new string[] { "PROP", "S"}, (object)s_0);
                erg.set((object)new string[] { "PROP", "A"}, (object)(a = a_calc));
                erg.set((object)new string[] { "PROP", "N"}, (object)cnt);

                Vertex2Array arr_div = new Vertex2Array(new VertexArray(walk_left));

                arr_div.append(new VertexArray(walk_right));
                erg.set((object)"WALK",(object)arr_div);
                globalStepProps.set((object)"A",(object)a);
                globalStepProps.set((object)"IS_RISER_END",(object)true);

                double radius = (is_a_start) ? 0 : s_0;
                DataItem step = null;

                Vertex2Array divWalk = cpl.g_vl_divide1(new VertexArray(walk_left),count_0);

                for (int j = 0; j < divWalk.len();j++)
                {
                    VertexArray vx = divWalk.getVertexArray(j);
                    Point3d vx_pt_1 = vx.getVertex(0).p1;
                    Point3d vx_pt_2 = vx.getVertex(-1).p2;

                    globalStepProps.set((object)"PX1",(object)vx_pt_1);
                    globalStepProps.set((object)"PX2",(object)vx_pt_2);

                    // First-flight side points come from left vertex 0. The first step uses the
                    // incision start's p1 when there is one.
                    Point3d vx_pt_m1 = null;
                    Point3d vx_pt_m2 = left.getVertex(0).lotp(vx_pt_2);

                    if (j == 0)
                    {
                        vx_pt_m1 = inci_start != null ? inci_start.p1 : (left.getVertex(0).lotp(vx_pt_1)) ;
                    }
                    else
                    {
                        vx_pt_m1 = left.getVertex(0).lotp(vx_pt_1);
                    }

                    globalStepProps.set((object)"MP1",(object)vx_pt_m1);
                    globalStepProps.set((object)"MP2",(object)vx_pt_m2);

                    if (j == 0 && !is_a_start)
                    {
                        DataItem propsd = new DataItem(globalStepProps);
                        propsd.set((object)"IS_RISER_START_ONLY",(object)true);

                        if ((step = cpl_stair_calc_step_data(propsd)) != null)
                        {
                            erg.set((object)new object[]{"STEP",(object)0},step);
                            erg.set((object)new object[]{"STEP",(object)0,"HEIGHT"},(object)(double)0);
                        }
                    }

                    if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                    {
                        erg.set((object)new object[]{"STEP",(object)(j+1)},step);
                        erg.set((object)new object[]{"STEP",(object)(j+1),"HEIGHT"},(object)radius);
                    }

                    // Every first-flight step raises the height by s_0, stored or not.
                    radius += s_0;
                }

                Vertex l1 = null;
                Vertex r1 = null;

                // Both landing side points lie on left vertex 0: MP1 at walk_left's end and MP2
                // (r21.p2) at walk_right's start.
                Point3d pt_l1 = left.getVertex(0).lotp(walk_left.p2);
                Point3d pt_r1 = right.getVertex(0).lotp(walk_left.p2);

                Point3d pt_l2 = right.getVertex(0).lotp(walk_right.p1);
                Point3d pt_r2 = left.getVertex(0).lotp(walk_right.p1);

                l1 = new Vertex(pt_l1,pt_r1);
                r1 = new Vertex(pt_l2,pt_r2);

                Vertex l2 = l1;
                Vertex r21 = r1;

                Point3d pt13 = walk_left.p2;
                Point3d pt23 = walk_right.p1;

                globalStepProps.set((object)"PX1",(object)pt13);
                globalStepProps.set((object)"PX2",(object)pt23);

                // As in P4, A holds the straight gap between flights for the landing step only and
                // is restored after it.
                double wert = pt13.distanceTo(pt23);

                globalStepProps.set((object)"A",(object)wert);
                globalStepProps.set((object)"MP1",(object)l2.p1);
                globalStepProps.set((object)"MP2",(object)r21.p2);

                if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                {
                    erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1)},step);
                    erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1),"HEIGHT"},(object)radius);
                    erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1),"A"},(object)wert);
                    erg.set((object)new object[]{"STEP",(object)(divWalk.len()+1),"IS_LANDING"},(object)true);
                }

                VertexArray vis = new VertexArray();

                if (step != null)
                    step.get((object)"VIS",ref vis);

                // DIST receives the rounded distance, along with WIDTH and HEIGHT. DEPTH is not
                // written.
                obj.set((object)new object[]{"C", (object)c,"LANDING",(object)app_count,"DIST"},
                                 (object)landing_dist);
                obj.set((object)new object[]{"C", (object)c,"LANDING",(object)app_count,"WIDTH"},
                                 (object)Main.gVlExtmaxX(vis));
                obj.set((object)new object[]{"C", (object)c,"LANDING",(object)app_count,"HEIGHT"},
                                 (object)radius);
                radius += s_0;
                globalStepProps.set((object)"A",(object)a);

                divWalk = cpl.g_vl_divide1(new VertexArray(walk_right),count_1);
                
                for (int j = 0; j < divWalk.len();j++)
                {
                    VertexArray vx = divWalk.getVertexArray(j);
                    Point3d vx_pt_1 = vx.getVertex(0).p1;
                    Point3d vx_pt_2 = vx.getVertex(-1).p2;

                    globalStepProps.set((object)"PX1",(object)vx_pt_1);
                    globalStepProps.set((object)"PX2",(object)vx_pt_2);

                    // Second-flight side points come from left vertex -1. Unlike P2, the last step
                    // uses the incision end's p2.
                    Point3d vx_pt_m1 = left.getVertex(-1).lotp(vx_pt_1);
                    Point3d vx_pt_m2 = null;
                    if (j == divWalk.len()-1)
                    {
                        vx_pt_m2 = inci_end != null ? inci_end.p2 : (left.getVertex(-1).lotp(vx_pt_2));
                    }
                    else
                    {
                        vx_pt_m2 = left.getVertex(-1).lotp(vx_pt_2);
                    }

                    globalStepProps.set((object)"MP1",(object)vx_pt_m1);
                    globalStepProps.set((object)"MP2",(object)vx_pt_m2);

                    if (j == divWalk.len()-1 && is_a_end)
                    {
                        globalStepProps.set((object)"IS_RISER_END",(object)false);
                    }

                    if ((step = cpl_stair_calc_step_data(globalStepProps)) != null)
                    {
                        // Numbering from count_0+2 follows the landing at divWalk.len()+1.
                        erg.set((object)new object[]{"STEP",(object)(count_0+j+2)},step);
                        erg.set((object)new object[]{"STEP",(object)(count_0+j+2),"HEIGHT"},(object)radius);
                    }

                    radius += s_0;
                }
            }

            // Any other ctype also reaches this line and returns true without writing STEP, WALK
            // or PROP entries.
            return true;
        }
    }
}
