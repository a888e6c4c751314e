/*
 * Lays out the steps and landings of flight c from the side lines, walk line and optional incision
 * vertices already stored in erg. It reads defaults and the flight's own settings from obj, then
 * builds one shared dStepValues item that is rewritten for every step before each call to
 * cpl_stair_calc_step_data. The segment type picks one of three layouts. P2 has a full landing or
 * two landings over three walk pieces, P4 has two runs cut from the first and last side-line
 * edges, and LIN has one walk line split by a landing of DEPTH placed after DIST. Each layout
 * writes STEP entries with consecutive indices and HEIGHT values, replaces WALK and PROP in erg,
 * and writes landing sizes and heights back under obj's C/c/LANDING.
 */
using System;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge {
    public partial class StairDlg: CplForm {
        /// <summary>
        /// Returns false when obj or erg is null, when flight c is not a directory, or when
        /// cpl_stair_calc_s or a count gives zero. By then obj and erg may already hold partial
        /// writes. erg is both input (LEFT, RIGHT, WALK, INCISION) and output (STEP, WALK, PROP).
        /// </summary>
        public static bool cpl_stair_calc_course_landing(DtaFilePointer obj, ref DataItem erg, int c) {
            if (obj == null || erg == null)
                return false;
            // cType selects the layout branch below. For any value other than P2, P4 or LIN
            // nothing is written and the method still returns true.
            string cType = cpl_stair_segment_ctype(obj, c);
            double dDefAMin = 0.0;
            double dDefAMax = 0.0;
            double dDefSMin = 0.0;
            double dDefSMax = 0.0;
            double dDefU = 0.0;
            bool bDefAStart = false;
            bool bDefAEnd = false;
            bool bDefSInter = false;
            double dDefSThick = 0.0;
            double dDefAThick = 0.0;
            // These DEFAULT STEP limits are handed unchanged to every cpl_stair_calc_s call in all
            // three branches.
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MIN" }, ref dDefAMin);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MAX" }, ref dDefAMax);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MIN" }, ref dDefSMin);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MAX" }, ref dDefSMax);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "U" }, ref dDefU);
            string sDefAStart = "";
            string sDefAEnd = "";
            // The start and end "A" flags for the step values come from flight c, as do bCrsAStart
            // and bCrsAEnd further down for the riser count. They decide the first riser, the
            // start height and the last riser.
            bDefAStart = obj.lobjGet(new object[] { "C", c, "START", "STEP" }, ref sDefAStart) && sDefAStart == "A";
            bDefAEnd = obj.lobjGet(new object[] { "C", c, "END", "STEP" }, ref sDefAEnd) && sDefAEnd == "A";
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref bDefSInter);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_THICK" }, ref dDefSThick);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_THICK" }, ref dDefAThick);
            // OFFSET passed to every step is U alone or U plus S_THICK when S_INTER is set. For
            // example, U 4 and S_THICK 5 give 9 with S_INTER and 4 without.
            double dTotalOffset = bDefSInter ? (dDefU + dDefSThick) : dDefU;
            DataItem GObjCrs = obj.get(new object[] { "C", c });
            // Flight c must exist as a directory, because HEIGHT, the step flags and the LANDING
            // and SEGM settings are all read from it.
            if (GObjCrs == null || !GObjCrs.isDir())
                return false;
            double dHeight = 0;
            bool bCrsAStart = false;
            bool bCrsAEnd = false;
            GObjCrs.get("HEIGHT", ref dHeight);
            string sCrsAStart = "";
            string sCrsAEnd = "";
            // Only this Crs pair reaches cpl_stair_calc_s and the height divisor dLen of P4 and
            // LIN. The Def pair only sets the first height and the last step's IS_RISER_END.
            bCrsAStart = GObjCrs.get(new string[] { "START", "STEP" }, ref sCrsAStart) && sCrsAStart == "A";
            bCrsAEnd = GObjCrs.get(new string[] { "END", "STEP" }, ref sCrsAEnd) && sCrsAEnd == "A";
            VertexArray vlLeft = new VertexArray();
            VertexArray vlRight = new VertexArray();
            VertexArray vlWalk = new VertexArray();
            Vertex vxIncStart = new Vertex();
            Vertex vxIncEnd = new Vertex();
            erg.get(new string[] { "LEFT", "VL" }, ref vlLeft);
            erg.get(new string[] { "RIGHT", "VL" }, ref vlRight);
            Vertex2Array v2WalkL = new Vertex2Array();
            // Only the first vertex array of WALK is used. Each branch then indexes its vertices
            // directly.
            if (erg.get("WALK", ref v2WalkL) && v2WalkL.len() > 0)
                vlWalk = v2WalkL.getVertexArray(0);
            // A missing incision is turned into null, so the first or last step falls back to a
            // point taken from the side line with lotp.
            if (!erg.get(new string[] { "INCISION", "START", "VX" }, ref vxIncStart))
                vxIncStart = null;
            if (!erg.get(new string[] { "INCISION", "END", "VX" }, ref vxIncEnd))
                vxIncEnd = null;
            // dStepValues is one template reused for every cpl_stair_calc_step_data call. The
            // entries set here stay fixed, while A, PX1, PX2, MP1, MP2 and IS_RISER_END are
            // overwritten step by step, so each call sees whatever the previous step left unless a
            // key is set again.
            DataItem dStepValues = new DataItem();
            dStepValues.set("LEFT", vlLeft);
            dStepValues.set("RIGHT", vlRight);
            dStepValues.set("S_THICK", dDefSThick);
            dStepValues.set("U", dDefU);
            dStepValues.set("OFFSET", dTotalOffset);
            dStepValues.set("IS_A_START", bDefAStart);
            dStepValues.set("IS_A_END", bDefAEnd);
            // The P2 branch cuts the walk line into three pieces. With LANDING 0 FULL it makes two
            // runs around one landing; otherwise it makes three runs separated by two landings.
            if (cType == "P2") {
                bool bLandingFull = false;
                String sLandingSide = "S";
                String sSSide = "";
                GObjCrs.get(new object[] { "LANDING", 0, "FULL" }, ref bLandingFull);
                GObjCrs.get(new object[] { "LANDING", 0, "SIDE" }, ref sLandingSide);
                GObjCrs.get(new object[] { "SEGM", 0, "SIDE" }, ref sSSide);
                Vertex vxDiv1 = null;
                Vertex vxDiv2 = null;
                Vertex vxDiv3 = null;
                double dLen1 = 0.0;
                double dLen2 = 0.0;
                double dLen3 = 0.0;
                // ptA and ptB lie on the side line named by SEGM 0 SIDE ("R" picks the right line,
                // anything else the left). The walk's vertices 0, 2 and 4 are cut at them with
                // lotp, giving the pieces vxDiv1 (walk start to ptD), vxDiv2 (ptE to ptF) and
                // vxDiv3 (ptG to walk end ptH).
                Point3d ptA = (sSSide == "R" ? vlRight : vlLeft).getVertex(0).p2;
                Point3d ptB = (sSSide == "R" ? vlRight : vlLeft).getVertex(-1).p1;
                Point3d ptC = vlWalk.getVertex(0).p1;
                Point3d ptD = vlWalk.getVertex(0).lotp(ptA);
                Point3d ptE = vlWalk.getVertex(2).lotp(ptA);
                Point3d ptF = vlWalk.getVertex(2).lotp(ptB);
                Point3d ptG = vlWalk.getVertex(4).lotp(ptB);
                Point3d ptH = vlWalk.getVertex(-1).p2;
                vxDiv1 = new Vertex(ptC, ptD);
                vxDiv2 = new Vertex(ptE, ptF);
                vxDiv3 = new Vertex(ptG, ptH);
                dLen1 = vxDiv1.bulgLen();
                dLen2 = vxDiv2.bulgLen();
                dLen3 = vxDiv3.bulgLen();
                double dDefA = 0.0;
                obj.lobjGet(new string[] { "DEFAULT", "STEP", "A" }, ref dDefA);
                // DIV_ENABLE holds when the middle piece is longer than three times DEFAULT STEP
                // A. For example, with A 28 the threshold is 84, so a middle piece of 90 gives
                // true and 80 gives false. The value is written before any later return false.
                obj.set(new object[] { "C", c, "LANDING", 0, "DIV_ENABLE" }, dLen2 > 3.0 * dDefA);
                if (bLandingFull) {
                    // A full landing uses only LANDING 0, so any second landing entry from an
                    // earlier non-full layout is cleared.
                    obj.set(new object[] { "C", c, "LANDING", 1 }, null);
                    Vertex vxDiv1_ = null;
                    Vertex vxDiv2_ = null;
                    int len1 = 0;
                    int len2 = 0;
                    double dOpt1 = 0.0;
                    // The whole middle piece counts as a single dDefA in the run length. For
                    // example, dLen1 100, dLen3 80 and dDefA 28 pass 208.
                    DataItem dAOpt1 = cpl_stair_calc_s(c, dHeight, dLen1 + dDefA + dLen3, dDefSMax, dDefSMin, dDefAMax, dDefAMin, bCrsAStart, bCrsAEnd);
                    double dS3 = 0.0;
                    dAOpt1.get("A", ref dOpt1);
                    dAOpt1.get("NA", ref dS3);
                    double dOff1 = dLen1;
                    double dOff3 = dLen3;
                    if (dOpt1 == 0.0) return false;
                    // The loop repeats while NA exceeds the whole dOpt1 pieces in the first and
                    // third pieces plus 2. For example, dLen1 100, dLen3 80 and dOpt1 26 give 3 +
                    // 3 + 2 = 8, so an NA of 9 shrinks both offsets and recalculates. The bound
                    // keeps dLen1 and dLen3 but uses each new dOpt1.
                    while (dS3 > 2 + (int)(dLen1 / dOpt1) + (int)(dLen3 / dOpt1)) {
                        // Each pass shortens both outer offsets by 1% of dDefA, or of the current
                        // dOpt1 when dDefA is not positive. The zero check after the call guards
                        // the divisions in the loop condition.
                        dOff1 = dOff1 - (dDefA > 0.0 ? dDefA : dOpt1) * 0.01;
                        dOff3 = dOff3 - (dDefA > 0.0 ? dDefA : dOpt1) * 0.01;
                        dAOpt1 = cpl_stair_calc_s(c, dHeight, dOff1 + dDefA + dOff3, dDefSMax, dDefSMin, dDefAMax, dDefAMin, bCrsAStart, bCrsAEnd);
                        dAOpt1.get("A", ref dOpt1);
                        dAOpt1.get("NA", ref dS3);
                        if (dOpt1 == 0.0) return false;
                    }
                    double dOpt3 = 0.0;
                    // dOpt3 (the S result) is the height added per step and per landing in this
                    // branch.
                    dAOpt1.get("S", ref dOpt3);
                    if (dOpt1 == 0.0) return false;
                    // The first run is snapped down to whole dOpt1 pieces. For example, 100 with
                    // dOpt1 26 gives len1 3 and dLen1 78, and ptD is rebuilt from ptC along
                    // vxDiv1's mid tangent at that length.
                    len1 = (int)(dLen1 / dOpt1);
                    dLen1 = len1 * dOpt1;
                    ptD = Main.polar(ptC, vxDiv1.wTan(vxDiv1.mid()), dLen1);
                    vxDiv1_ = new Vertex(vxDiv1.p1, ptD);
                    // Here len2 counts pieces of the third walk piece, because a full landing has
                    // only two runs. vxDiv2_ is anchored at the walk end ptH and reaches back
                    // dLen3 along vxDiv3's tangent.
                    len2 = (int)(dLen3 / dOpt1);
                    dLen3 = len2 * dOpt1;
                    ptG = Main.polar(ptH, vxDiv3.wTan(vxDiv3.mid()), -dLen3);
                    vxDiv2_ = new Vertex(ptG, ptH);
                    // The whole cpl_stair_calc_s result becomes PROP, and WALK is replaced by the
                    // two snapped runs, dropping the middle piece.
                    erg.set("PROP", dAOpt1);
                    Vertex2Array v2WalkL_ = new Vertex2Array(new VertexArray(vxDiv1_));
                    v2WalkL_.append(new VertexArray(vxDiv2_));
                    erg.set("WALK", v2WalkL_);
                    dStepValues.set("A", dOpt1);
                    dStepValues.set("IS_RISER_END", true);
                    // Heights start at dOpt3 unless bDefAStart, then rise by dOpt3 per step. For
                    // example, S 17.5 and len1 3 put steps 1 to 3 at 17.5, 35 and 52.5, the
                    // landing at 70 and the next run's first step at 87.5.
                    double dZ = bDefAStart ? 0.0 : dOpt3;
                    DataItem DStepData = null;
                    Vertex2Array v2L1 = cpl.g_vl_divide1(new VertexArray(vxDiv1_), len1);
                    int Count1 = 0;
                    for (; Count1 < v2L1.len(); Count1++) {
                        VertexArray a_vl = v2L1.getVertexArray(Count1);
                        ptA = a_vl.getVertex(0).p1;
                        ptB = a_vl.getVertex(-1).p2;
                        dStepValues.set("PX1", ptA);
                        dStepValues.set("PX2", ptB);
                        // The outer points MP1 and MP2 are taken from the side line opposite to
                        // sSSide. The very first step uses the incision start when one exists.
                        Point3d ptA_ = Count1 == 0 && vxIncStart != null ? vxIncStart.p1 : (sSSide == "R" ? vlLeft : vlRight).getVertex(0).lotp(ptA);
                        Point3d ptB_ = (sSSide == "R" ? vlLeft : vlRight).getVertex(0).lotp(ptB);
                        dStepValues.set("MP1", ptA_);
                        dStepValues.set("MP2", ptB_);
                        // When bDefAStart is off, an extra STEP 0 at height 0 is built with
                        // IS_RISER_START_ONLY. The flag is set on a separate DataItem made from
                        // dStepValues, not on dStepValues itself, so later steps do not carry it.
                        if (Count1 == 0 && !bDefAStart) {
                            DataItem dStepData = new DataItem(dStepValues);
                            dStepData.set("IS_RISER_START_ONLY", true);
                            if ((DStepData = cpl_stair_calc_step_data(dStepData)) != null) {
                                erg.set(new object[] { "STEP", 0 }, DStepData);
                                erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                            }
                        }
                        if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                            // Run steps start at index 1 because index 0 is kept for the
                            // start-only entry.
                            erg.set(new object[] { "STEP", Count1 + 1 }, DStepData);
                            erg.set(new object[] { "STEP", Count1 + 1, "HEIGHT" }, dZ);
                        }
                        dZ += dOpt3;
                    }
                    // The landing spans the gap between the end of the first run and the start of
                    // the second, with MP1 and MP2 on the opposite side line's first and last
                    // vertices.
                    ptA = vxDiv1_.p2;
                    ptB = vxDiv2_.p1;
                    dStepValues.set("PX1", ptA);
                    dStepValues.set("PX2", ptB);
                    Point3d ptA__ = (sSSide == "R" ? vlLeft : vlRight).getVertex(0).lotp(ptA);
                    Point3d ptB__ = (sSSide == "R" ? vlLeft : vlRight).getVertex(-1).lotp(ptB);
                    dStepValues.set("MP1", ptA__);
                    dStepValues.set("MP2", ptB__);
                    if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                        // The landing index follows the run as v2L1.len() + 1, while the next run
                        // uses len1. Both agree when g_vl_divide1 returns len1 pieces.
                        erg.set(new object[] { "STEP", v2L1.len() + 1 }, DStepData);
                        erg.set(new object[] { "STEP", v2L1.len() + 1, "HEIGHT" }, dZ);
                        erg.set(new object[] { "STEP", v2L1.len() + 1, "IS_LANDING" }, true);
                    }
                    VertexArray vlVis = new VertexArray();
                    // Because DStepData is reassigned inside each if, vlVis comes only from the
                    // landing's own result. It stays empty when that result is null.
                    if (DStepData != null)
                        DStepData.get("VIS", ref vlVis);
                    // The landing height is dZ after the first run, and its depth and width are
                    // the Y and X extents of the landing outline.
                    obj.set(new object[] { "C", c, "LANDING", 0, "HEIGHT" }, dZ);
                    obj.set(new object[] { "C", c, "LANDING", 0, "DEPTH" }, Main.gVlExtmaxY(vlVis));
                    obj.set(new object[] { "C", c, "LANDING", 0, "WIDTH" }, Main.gVlExtmaxX(vlVis));
                    obj.set(new object[] { "C", c, "LANDING", 0, "SIDE" }, sLandingSide);
                    // The landing takes one height increment, just like a step.
                    dZ += dOpt3;
                    Vertex2Array v2L2 = cpl.g_vl_divide1(new VertexArray(vxDiv2_), len2);
                    Count1 = 0;
                    for (; Count1 < v2L2.len(); Count1++) {
                        VertexArray a_vl = v2L2.getVertexArray(Count1);
                        ptA = a_vl.getVertex(0).p1;
                        ptB = a_vl.getVertex(-1).p2;
                        dStepValues.set("PX1", ptA);
                        dStepValues.set("PX2", ptB);
                        Point3d ptA_ = (sSSide == "R" ? vlLeft : vlRight).getVertex(-1).lotp(ptA);
                        Point3d ptB_ = Count1 == v2L2.len() - 1 && vxIncEnd != null ? vxIncEnd.p1 : (sSSide == "R" ? vlLeft : vlRight).getVertex(-1).lotp(ptB);
                        dStepValues.set("MP1", ptA_);
                        dStepValues.set("MP2", ptB_);
                        // For the last step IS_RISER_END turns false when bDefAEnd is set. Since
                        // no step follows, the changed template affects nothing else in this call.
                        if (Count1 == v2L2.len() - 1 && bDefAEnd)
                            dStepValues.set("IS_RISER_END", false);
                        if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                            // Second-run indices continue after the landing: with len1 3 they are
                            // 5, 6 and so on.
                            erg.set(new object[] { "STEP", len1 + Count1 + 2 }, DStepData);
                            erg.set(new object[] { "STEP", len1 + Count1 + 2, "HEIGHT" }, dZ);
                        }
                        dZ += dOpt3;
                    }
                } else {
                    // The non-full P2 layout has three runs and two landings, and all three walk
                    // pieces are kept.
                    Vertex vxDiv1_ = null;
                    Vertex vxDiv2_ = null;
                    Vertex vxDiv3_ = null;
                    int len1 = 0;
                    int len2 = 0;
                    int len3 = 0;
                    double dOpt1 = 0.0;
                    // Each of the two landings counts as one dDefA in the run length.
                    DataItem dAOpt1 = cpl_stair_calc_s(c, dHeight, dLen1 + dDefA + dLen2 + dDefA + dLen3, dDefSMax, dDefSMin, dDefAMax, dDefAMin, bCrsAStart, bCrsAEnd);
                    double dS3 = 0.0;
                    dAOpt1.get("A", ref dOpt1);
                    dAOpt1.get("NA", ref dS3);
                    double dOff1 = dLen1;
                    double dOff2 = dLen2;
                    double dOff3 = dLen3;
                    if (dOpt1 == 0.0) return false;
                    // This is the same fit test as the full case with the middle piece added. All
                    // three offsets shrink by 1% of dDefA per pass, with no dOpt1 fallback.
                    while (dS3 > 2 + (int)(dLen1 / dOpt1) + (int)(dLen2 / dOpt1) + (int)(dLen3 / dOpt1)) {
                        dOff1 = dOff1 - dDefA * 0.01;
                        dOff2 = dOff2 - dDefA * 0.01;
                        dOff3 = dOff3 - dDefA * 0.01;
                        dAOpt1 = cpl_stair_calc_s(c, dHeight, dOff1 + dDefA + dOff2 + dDefA + dOff3, dDefSMax, dDefSMin, dDefAMax, dDefAMin, bCrsAStart, bCrsAEnd);
                        dAOpt1.get("A", ref dOpt1);
                        dAOpt1.get("NA", ref dS3);
                        if (dOpt1 == 0.0) return false;
                    }
                    double dOpt3 = 0.0;
                    dAOpt1.get("S", ref dOpt3);
                    if (dOpt1 == 0.0) return false;
                    len1 = (int)(dLen1 / dOpt1);
                    dLen1 = len1 * dOpt1;
                    ptD = Main.polar(ptC, vxDiv1.wTan(vxDiv1.mid()), dLen1);
                    vxDiv1_ = new Vertex(vxDiv1.p1, ptD);
                    len2 = (int)(dLen2 / dOpt1);
                    dLen2 = len2 * dOpt1;
                    ptE = null;
                    ptF = null;
                    // The snapped middle run is placed on vxDiv2 by LANDING 0 SIDE. For example,
                    // with vxDiv2 90 long and dLen2 78, "S" starts it at p1, "E" ends it at p2,
                    // and "M" centres it 39 either side of the midpoint. Only these three values
                    // place it.
                    if (sLandingSide == "S") {
                        ptE = vxDiv2.p1;
                        ptF = Main.polar(ptE, vxDiv2.wTan(vxDiv2.mid()), dLen2);
                    } else if (sLandingSide == "E") {
                        ptF = vxDiv2.p2;
                        ptE = Main.polar(ptF, vxDiv2.wTan(vxDiv2.mid()), -dLen2);
                    } else if (sLandingSide == "M") {
                        ptE = Main.polar(vxDiv2.mid(), vxDiv2.wTan(vxDiv2.mid()), -0.5 * dLen2);
                        ptF = Main.polar(vxDiv2.mid(), vxDiv2.wTan(vxDiv2.mid()), 0.5 * dLen2);
                    }
                    vxDiv2_ = new Vertex(ptE, ptF);
                    // The third run is anchored at the walk end ptH and extended back len3 whole
                    // dOpt1 pieces.
                    len3 = (int)(dLen3 / dOpt1);
                    dLen3 = len3 * dOpt1;
                    ptG = Main.polar(ptH, vxDiv3.wTan(vxDiv3.mid()), -dLen3);
                    vxDiv3_ = new Vertex(ptG, ptH);
                    erg.set("PROP", dAOpt1);
                    Vertex2Array v2WalkL_ = new Vertex2Array(new VertexArray(vxDiv1_));
                    v2WalkL_.append(new VertexArray(vxDiv2_));
                    v2WalkL_.append(new VertexArray(vxDiv3_));
                    erg.set("WALK", v2WalkL_);
                    dStepValues.set("A", dOpt1);
                    dStepValues.set("IS_RISER_END", true);
                    double dZ = bDefAStart ? 0.0 : dOpt3;
                    DataItem DStepData = null;
                    Vertex2Array v2L1 = cpl.g_vl_divide1(new VertexArray(vxDiv1_), len1);
                    int Count1 = 0;
                    for (; Count1 < v2L1.len(); Count1++) {
                        VertexArray a_vl = v2L1.getVertexArray(Count1);
                        ptA = a_vl.getVertex(0).p1;
                        ptB = a_vl.getVertex(-1).p2;
                        dStepValues.set("PX1", ptA);
                        dStepValues.set("PX2", ptB);
                        // The first run is handled as in the full case: MP points come from the
                        // opposite side line's vertex 0, and the incision start is used for the
                        // first step.
                        Point3d ptA_ = Count1 == 0 && vxIncStart != null ? vxIncStart.p1 : (sSSide == "R" ? vlLeft : vlRight).getVertex(0).lotp(ptA);
                        Point3d ptB_ = (sSSide == "R" ? vlLeft : vlRight).getVertex(0).lotp(ptB);
                        dStepValues.set("MP1", ptA_);
                        dStepValues.set("MP2", ptB_);
                        if (Count1 == 0 && !bDefAStart) {
                            DataItem dStepData = new DataItem(dStepValues);
                            dStepData.set("IS_RISER_START_ONLY", true);
                            if ((DStepData = cpl_stair_calc_step_data(dStepData)) != null) {
                                erg.set(new object[] { "STEP", 0 }, DStepData);
                                erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                            }
                        }
                        if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                            erg.set(new object[] { "STEP", Count1 + 1 }, DStepData);
                            erg.set(new object[] { "STEP", Count1 + 1, "HEIGHT" }, dZ);
                        }
                        dZ += dOpt3;
                    }
                    ptA = vxDiv1_.p2;
                    ptB = vxDiv2_.p1;
                    dStepValues.set("PX1", ptA);
                    dStepValues.set("PX2", ptB);
                    Point3d ptA__ = (sSSide == "R" ? vlLeft : vlRight).getVertex(0).lotp(ptA);
                    // This landing ends on the opposite side line's vertex 1, the edge along which
                    // the middle run's MP points are taken.
                    Point3d ptB__ = (sSSide == "R" ? vlLeft : vlRight).getVertex(1).lotp(ptB);
                    dStepValues.set("MP1", ptA__);
                    dStepValues.set("MP2", ptB__);
                    if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                        erg.set(new object[] { "STEP", v2L1.len() + 1 }, DStepData);
                        erg.set(new object[] { "STEP", v2L1.len() + 1, "HEIGHT" }, dZ);
                        erg.set(new object[] { "STEP", v2L1.len() + 1, "IS_LANDING" }, true);
                    }
                    VertexArray vlVis = new VertexArray();
                    if (DStepData != null)
                        DStepData.get("VIS", ref vlVis);
                    // LANDING 0 height and size are written as in the full case.
                    obj.set(new object[] { "C", c, "LANDING", 0, "HEIGHT" }, dZ);
                    obj.set(new object[] { "C", c, "LANDING", 0, "DEPTH" }, Main.gVlExtmaxY(vlVis));
                    obj.set(new object[] { "C", c, "LANDING", 0, "WIDTH" }, Main.gVlExtmaxX(vlVis));
                    obj.set(new object[] { "C", c, "LANDING", 0, "SIDE" }, sLandingSide);
                    dZ += dOpt3;
                    Vertex2Array v2L2 = cpl.g_vl_divide1(new VertexArray(vxDiv2_), len2);
                    Count1 = 0;
                    for (; Count1 < v2L2.len(); Count1++) {
                        VertexArray a_vl = v2L2.getVertexArray(Count1);
                        ptA = a_vl.getVertex(0).p1;
                        ptB = a_vl.getVertex(-1).p2;
                        dStepValues.set("PX1", ptA);
                        dStepValues.set("PX2", ptB);
                        // Middle-run steps take their outer points from the opposite side line's
                        // vertex 1.
                        Point3d ptA_ = (sSSide == "R" ? vlLeft : vlRight).getVertex(1).lotp(ptA);
                        Point3d ptB_ = (sSSide == "R" ? vlLeft : vlRight).getVertex(1).lotp(ptB);
                        dStepValues.set("MP1", ptA_);
                        dStepValues.set("MP2", ptB_);
                        if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                            // Indices continue after the first landing. For example, len1 3, len2
                            // 2 and len3 4 give steps 1–3, landing 4, steps 5–6, landing 7 and
                            // steps 8–11.
                            erg.set(new object[] { "STEP", len1 + Count1 + 2 }, DStepData);
                            erg.set(new object[] { "STEP", len1 + Count1 + 2, "HEIGHT" }, dZ);
                        }
                        dZ += dOpt3;
                    }
                    // The second landing spans from the middle run's end to the third run's start,
                    // between the opposite side line's vertex 1 and its vertex getVertex(-1).
                    ptA = vxDiv2_.p2;
                    ptB = vxDiv3_.p1;
                    dStepValues.set("PX1", ptA);
                    dStepValues.set("PX2", ptB);
                    ptA__ = (sSSide == "R" ? vlLeft : vlRight).getVertex(1).lotp(ptA);
                    Point3d ptB___ = (sSSide == "R" ? vlLeft : vlRight).getVertex(-1).lotp(ptB);
                    dStepValues.set("MP1", ptA__);
                    dStepValues.set("MP2", ptB___);
                    if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                        erg.set(new object[] { "STEP", len1 + v2L2.len() + 2 }, DStepData);
                        erg.set(new object[] { "STEP", len1 + v2L2.len() + 2, "HEIGHT" }, dZ);
                        erg.set(new object[] { "STEP", len1 + v2L2.len() + 2, "IS_LANDING" }, true);
                    }
                    VertexArray vlVis_ = new VertexArray();
                    if (DStepData != null)
                        DStepData.get("VIS", ref vlVis_);
                    obj.set(new object[] { "C", c, "LANDING", 1, "HEIGHT" }, dZ);
                    // LANDING 1 is measured against the middle run's tangent, with the X extent
                    // stored as DEPTH and the Y extent as WIDTH. This is the reverse of LANDING 0.
                    obj.set(new object[] { "C", c, "LANDING", 1, "DEPTH" }, Main.gVlExtmaxX(vlVis_, vxDiv2_.wTan(vxDiv2_.mid())));
                    obj.set(new object[] { "C", c, "LANDING", 1, "WIDTH" }, Main.gVlExtmaxY(vlVis_, vxDiv2_.wTan(vxDiv2_.mid())));
                    obj.set(new object[] { "C", c, "LANDING", 1, "SIDE" }, sLandingSide);
                    dZ += dOpt3;
                    Vertex2Array v2L3 = cpl.g_vl_divide1(new VertexArray(vxDiv3_), len3);
                    Count1 = 0;
                    for (; Count1 < v2L3.len(); Count1++) {
                        VertexArray a_vl = v2L3.getVertexArray(Count1);
                        ptA = a_vl.getVertex(0).p1;
                        ptB = a_vl.getVertex(-1).p2;
                        dStepValues.set("PX1", ptA);
                        dStepValues.set("PX2", ptB);
                        Point3d ptA_ = (sSSide == "R" ? vlLeft : vlRight).getVertex(-1).lotp(ptA);
                        // The last step of the third run ends at the incision end when one exists,
                        // and loses IS_RISER_END under bDefAEnd.
                        Point3d ptB_ = Count1 == v2L3.len() - 1 && vxIncEnd != null ? vxIncEnd.p1 : (sSSide == "R" ? vlLeft : vlRight).getVertex(-1).lotp(ptB);
                        dStepValues.set("MP1", ptA_);
                        dStepValues.set("MP2", ptB_);
                        if (Count1 == v2L3.len() - 1 && bDefAEnd)
                            dStepValues.set("IS_RISER_END", false);
                        if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                            // Third-run indices add one more place for the second landing, giving
                            // len1 + len2 + Count1 + 3.
                            erg.set(new object[] { "STEP", len1 + len2 + Count1 + 3 }, DStepData);
                            erg.set(new object[] { "STEP", len1 + len2 + Count1 + 3, "HEIGHT" }, dZ);
                        }
                        dZ += dOpt3;
                    }
                }
            } else if (cType == "P4") {
                // The P4 branch takes its run lengths from the first and last edges of the side
                // lines. It divides the landing-side run exactly and fits the other run into whole
                // pieces of that size.
                int iDiv = 0;
                string sSSide = "";
                string sLandingSide = "";
                GObjCrs.get(new object[] { "SEGM", 0, "SIDE" }, ref sSSide);
                GObjCrs.get(new object[] { "LANDING", iDiv, "SIDE" }, ref sLandingSide);
                Vertex vxDiv1 = null;
                Vertex vxDiv2 = null;
                Point3d ptA = null;
                Point3d ptB = null;
                int len1 = 0;
                int len2 = 0;
                double dZ = 0.0;
                double dOpt3 = 0.0;
                // Each run uses the shorter of the left and right edges, rounded with g_rndl.
                double dLen1 = cpl.g_rndl(Math.Min(vlLeft.getVertex(0).bulgLen(), vlRight.getVertex(0).bulgLen()));
                double dLen2 = cpl.g_rndl(Math.Min(vlLeft.getVertex(-1).bulgLen(), vlRight.getVertex(-1).bulgLen()));
                // N from this call is read but later replaced by len1 + len2 + 1, and only A is
                // used to size the pieces.
                DataItem dAOpt = cpl_stair_calc_s(c, dHeight, dLen1 + dLen2, dDefSMax, dDefSMin, dDefAMax, dDefAMin, bCrsAStart, bCrsAEnd);
                int iOptN = 0;
                double dOpt = 0.0;
                double dOptS = 0.0;
                dAOpt.get("N", ref iOptN);
                dAOpt.get("A", ref dOpt);
                dAOpt.get("S", ref dOptS);
                // With LANDING 0 SIDE "E" the landing side is the last edge; any other value uses
                // the first edge.
                double dLenLandingSide = sLandingSide == "E" ? dLen2 : dLen1;
                double dLenLandingRest = sLandingSide == "E" ? dLen1 : dLen2;
                double dDivLenLandingRest = 0.0;
                if (dOpt == 0.0) return false;
                len2 = (int)(dLenLandingSide / dOpt);
                if (len2 == 0) return false;
                double dDivLenLanding = dLenLandingSide / len2;
                // If the landing side splits into pieces exactly dOpt long, dOpt3 is dOpt and the
                // other run keeps its length. Otherwise the landing side is split evenly, with one
                // extra piece for "E". For example, side 90 with A 26 under "E" gives len2 4 and
                // dOpt3 22.5, so a rest of 100 gives len1 4 and dDivLenLandingRest 90.
                if (dDivLenLanding == dOpt) {
                    dOpt3 = dOpt;
                    len1 = (int)(dLenLandingRest / dOpt3);
                    dDivLenLandingRest = dLenLandingRest;
                } else {
                    if (sLandingSide == "E")
                        len2 = len2 + 1;
                    dOpt3 = dLenLandingSide / len2;
                    len1 = (int)(dLenLandingRest / dOpt3);
                    dDivLenLandingRest = len1 * dOpt3;
                }
                // After the swap under "S", len1 counts the first run and len2 the last. For
                // example, dLen1 100, dLen2 90 and A 26 give dOpt3 33.33, len1 3 and len2 2, with
                // the rest snapped to 66.67.
                if (sLandingSide == "S") {
                    int help = len1;
                    len1 = len2;
                    len2 = help;
                }
                // The step count includes the landing, and the height divisor adds one and drops
                // one for each Crs flag. For example, len1 3 and len2 2 give iOptN 6, and height
                // 210 with no flags gives dLen 7 and a 30.
                iOptN = len1 + len2 + 1;
                int dLen = iOptN + 1 - (bCrsAStart ? 1 : 0) - (bCrsAEnd ? 1 : 0);
                if (dLen == 0) return false;
                double a = dHeight / dLen;
                vxDiv1 = vlWalk.getVertex(0);
                // The first walk vertex is cut to the full dLen1 under "S" or to the snapped rest
                // otherwise. The last vertex is shortened from its end the same way, so the gap
                // between them becomes the landing.
                Point3d ptE = Main.polar(vxDiv1.p1, vxDiv1.wTan(vxDiv1.mid()), sLandingSide == "S" ? dLen1 : dDivLenLandingRest);
                vxDiv1.setEndPoint(ptE);
                vxDiv2 = vlWalk.getVertex(-1);
                Point3d ptF = Main.polar(vxDiv2.p2, vxDiv2.wTan(vxDiv2.mid()), sLandingSide == "S" ? -dDivLenLandingRest : -dLen2);
                vxDiv2.setStartPoint(ptF);
                // PROP is written key by key from the recomputed counts and sizes, not taken from
                // the cpl_stair_calc_s result.
                erg.set(new string[] { "PROP", "N" }, dLen);
                erg.set(new string[] { "PROP", "A" }, dOpt3);
                erg.set(new string[] { "PROP", "S" }, a);
                erg.set(new string[] { "PROP", "NA" }, iOptN);
                Vertex2Array v2XVL = new Vertex2Array(new VertexArray(vxDiv1));
                v2XVL.append(new VertexArray(vxDiv2));
                erg.set("WALK", v2XVL);
                dStepValues.set("A", dOpt3);
                dStepValues.set("IS_RISER_END", true);
                // Heights rise by a, the evenly divided height, not by the S result.
                dZ = bDefAStart ? 0.0 : a;
                DataItem DStepData = null;
                Vertex2Array v2L1 = cpl.g_vl_divide1(new VertexArray(vxDiv1), len1);
                int Count1 = 0;
                for (; Count1 < v2L1.len(); Count1++) {
                    VertexArray a_vl = v2L1.getVertexArray(Count1);
                    ptA = a_vl.getVertex(0).p1;
                    ptB = a_vl.getVertex(-1).p2;
                    dStepValues.set("PX1", ptA);
                    dStepValues.set("PX2", ptB);
                    // In this branch the outer points always come from the left line.
                    Point3d ptA_ = vlLeft.getVertex(0).lotp(ptA);
                    Point3d ptB_ = vlLeft.getVertex(0).lotp(ptB);
                    if (Count1 == 0 && vxIncStart != null) {
                        // With an incision, the first step's MP1 is recomputed with lotp from
                        // vxIncStart.p1 on a vertex built from ptB_ to ptA_, instead of taken from
                        // the incision directly.
                        ptA_ = new Cpl_Net.Vertex(ptB_, ptA_).lotp(vxIncStart.p1);
                    }
                    dStepValues.set("MP1", ptA_);
                    dStepValues.set("MP2", ptB_);
                    if (Count1 == 0 && !bDefAStart) {
                        DataItem dStepData = new DataItem(dStepValues);
                        dStepData.set("IS_RISER_START_ONLY", true);
                        if ((DStepData = cpl_stair_calc_step_data(dStepData)) != null) {
                            erg.set(new object[] { "STEP", 0 }, DStepData);
                            erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                        }
                    }
                    if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                        erg.set(new object[] { "STEP", Count1 + 1 }, DStepData);
                        erg.set(new object[] { "STEP", Count1 + 1, "HEIGHT" }, dZ);
                    }
                    dZ += a;
                }
                Vertex vxDivL = null;
                Vertex vxDivR = null;
                // The landing corners are taken with lotp on the first and last edges of both side
                // lines, at the first run's end and the second run's start. MP1 and MP2 end up on
                // the left line.
                Point3d ptLA = vlRight.getVertex(0).lotp(vxDiv1.p2);
                Point3d ptLB = vlLeft.getVertex(0).lotp(vxDiv1.p2);
                Point3d ptRA = vlRight.getVertex(-1).lotp(vxDiv2.p1);
                Point3d ptRB = vlLeft.getVertex(-1).lotp(vxDiv2.p1);
                vxDivL = new Vertex(ptLB, ptLA);
                vxDivR = new Vertex(ptRA, ptRB);
                ptE = vxDiv1.p2;
                ptF = vxDiv2.p1;
                dStepValues.set("PX1", ptE);
                dStepValues.set("PX2", ptF);
                // A is set to the landing's own span for this step and is stored on the STEP too.
                // It is reset to dOpt3 afterwards so the second run does not inherit it.
                dStepValues.set("A", ptE.distanceTo(ptF));
                dStepValues.set("MP1", vxDivL.p1);
                dStepValues.set("MP2", vxDivR.p2);
                if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                    erg.set(new object[] { "STEP", v2L1.len() + 1 }, DStepData);
                    erg.set(new object[] { "STEP", v2L1.len() + 1, "HEIGHT" }, dZ);
                    erg.set(new object[] { "STEP", v2L1.len() + 1, "A" }, ptE.distanceTo(ptF));
                    erg.set(new object[] { "STEP", v2L1.len() + 1, "IS_LANDING" }, true);
                }
                VertexArray vlVis = new VertexArray();
                if (DStepData != null)
                    DStepData.get("VIS", ref vlVis);
                // P4 writes the landing's height, depth and width but not its SIDE.
                obj.set(new object[] { "C", c, "LANDING", 0, "HEIGHT" }, dZ);
                obj.set(new object[] { "C", c, "LANDING", 0, "DEPTH" }, Main.gVlExtmaxY(vlVis));
                obj.set(new object[] { "C", c, "LANDING", 0, "WIDTH" }, Main.gVlExtmaxX(vlVis));
                dZ += a;
                dStepValues.set("A", dOpt3);
                Vertex2Array v2L2 = cpl.g_vl_divide1(new VertexArray(vxDiv2), len2);
                Count1 = 0;
                for (; Count1 < v2L2.len(); Count1++) {
                    VertexArray a_vl = v2L2.getVertexArray(Count1);
                    ptA = a_vl.getVertex(0).p1;
                    ptB = a_vl.getVertex(-1).p2;
                    dStepValues.set("PX1", ptA);
                    dStepValues.set("PX2", ptB);
                    Point3d ptA_ = vlLeft.getVertex(-1).lotp(ptA);
                    Point3d ptB_ = null;
                    // With an incision, the last step's MP2 comes from Main.gVxIntNear on the left
                    // line's last edge and the incision, using vxIncEnd.p2.
                    if (Count1 == v2L2.len() - 1 && vxIncEnd != null)
                        ptB_ = Main.gVxIntNear(vlLeft.getVertex(-1), vxIncEnd, vxIncEnd.p2);
                    else
                        ptB_ = vlLeft.getVertex(-1).lotp(ptB);
                    dStepValues.set("MP1", ptA_);
                    dStepValues.set("MP2", ptB_);
                    if (Count1 == v2L2.len() - 1 && bDefAEnd)
                        dStepValues.set("IS_RISER_END", false);
                    if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                        // Second-run indices continue after the landing at len1 + Count1 + 2.
                        erg.set(new object[] { "STEP", len1 + Count1 + 2 }, DStepData);
                        erg.set(new object[] { "STEP", len1 + Count1 + 2, "HEIGHT" }, dZ);
                    }
                    dZ += a;
                }
            } else if (cType == "LIN") {
                // The LIN branch splits one walk line into a first run, a landing of DEPTH and a
                // second run whose length is DIST rounded up to whole pieces.
                int iDiv = 0;
                string sSSide = "";
                double dDepth = 0.0;
                double dDist = 0.0;
                GObjCrs.get(new object[] { "LANDING", iDiv, "SIDE" }, ref sSSide);
                GObjCrs.get(new object[] { "LANDING", iDiv, "DEPTH" }, ref dDepth);
                GObjCrs.get(new object[] { "LANDING", iDiv, "DIST" }, ref dDist);
                double dArc = vlLeft.geomLength();
                Vertex vxDiv1 = null;
                Vertex vxDiv2 = null;
                int len1 = 0;
                int len2 = 0;
                double dZ = 0.0;
                double dOpt3 = 0.0;
                // Only the left line's length minus the landing depth is counted as run length.
                DataItem dAOpt = cpl_stair_calc_s(c, dHeight, dArc - dDepth, dDefSMax, dDefSMin, dDefAMax, dDefAMin, bCrsAStart, bCrsAEnd);
                double dOpt = 0.0;
                dAOpt.get("A", ref dOpt);
                if (dOpt == 0.0) return false;
                // DIST is rounded up to whole dOpt pieces unless it divides exactly. For example,
                // 100 with A 26 gives len2 4 and dDist 104, which is later written back to LANDING
                // DIST.
                len2 = (int)(dDist / dOpt);
                if (len2 == 0) return false;
                double dDivLenLanding = dDist / len2;
                if (!(dDivLenLanding == dOpt))
                    dDist = (len2 = len2 + 1) * dOpt;
                double dLen2 = dDist;
                // The first run takes what remains. For example, dArc 400, dDepth 100 and dDist
                // 104 leave dLen1 196, whose count is rounded with g_rndl instead of truncated.
                double dLen1 = dArc - dDepth - dLen2;
                len1 = (int)cpl.g_rndl(dLen1 / dOpt);
                int iOptN = len1 + len2;
                // Under LANDING SIDE "S" the rounded DIST part becomes the first run and the
                // remainder the second, with the counts swapped to match.
                if (sSSide == "S") {
                    double help = dLen1;
                    dLen1 = dLen2;
                    dLen2 = help;
                    int i_help = len1;
                    len1 = len2;
                    len2 = i_help;
                }
                // Both runs plus the landing and the top are counted, less one for each Crs flag.
                // a is the height per step.
                int dLen = len1 + len2 + 2 - (bCrsAStart ? 1 : 0) - (bCrsAEnd ? 1 : 0);
                if (dLen == 0) return false;
                double a = dHeight / dLen;
                // Both runs lie along the walk's first vertex tangent from its start. The landing
                // gap of dDepth lies between ptB and ptH, and the second run ends at the walk's
                // end point.
                Point3d ptA = vlWalk.getVertex(0).p1;
                Point3d ptB = Main.polar(ptA, vlWalk.getVertex(0).wTan(ptA), dLen1);
                Point3d ptH = Main.polar(ptA, vlWalk.getVertex(0).wTan(ptA), dLen1 + dDepth);
                Point3d ptG = vlWalk.getVertex(-1).p2;
                vxDiv1 = new Vertex(ptA, ptB);
                vxDiv2 = new Vertex(ptH, ptG);
                erg.set(new string[] { "PROP", "S" }, a);
                erg.set(new string[] { "PROP", "A" }, dOpt3 = dOpt);
                erg.set(new string[] { "PROP", "N" }, dLen);
                Vertex2Array v2XVL = new Vertex2Array(new VertexArray(vxDiv1));
                v2XVL.append(new VertexArray(vxDiv2));
                erg.set("WALK", v2XVL);
                dStepValues.set("A", dOpt);
                dStepValues.set("IS_RISER_END", true);
                // Heights start at a unless bDefAStart, and the landing and each later step add
                // another a.
                dZ = bDefAStart ? 0.0 : a;
                DataItem DStepData = null;
                Vertex2Array v2L1 = cpl.g_vl_divide1(new VertexArray(vxDiv1), len1);
                int Count1 = 0;
                for (; Count1 < v2L1.len(); Count1++) {
                    VertexArray a_vl = v2L1.getVertexArray(Count1);
                    ptA = a_vl.getVertex(0).p1;
                    ptB = a_vl.getVertex(-1).p2;
                    dStepValues.set("PX1", ptA);
                    dStepValues.set("PX2", ptB);
                    Point3d ptA_ = null;
                    Point3d ptB_ = vlLeft.getVertex(0).lotp(ptB);
                    // Only the first step's start point is replaced by the incision start. All
                    // other outer points come from the left line's first vertex.
                    if (Count1 == 0)
                        ptA_ = vxIncStart != null ? vxIncStart.p1 : vlLeft.getVertex(0).lotp(ptA);
                    else
                        ptA_ = vlLeft.getVertex(0).lotp(ptA);
                    dStepValues.set("MP1", ptA_);
                    dStepValues.set("MP2", ptB_);
                    if (Count1 == 0 && !bDefAStart) {
                        DataItem dStepData = new DataItem(dStepValues);
                        dStepData.set("IS_RISER_START_ONLY", true);
                        if ((DStepData = cpl_stair_calc_step_data(dStepData)) != null) {
                            erg.set(new object[] { "STEP", 0 }, DStepData);
                            erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                        }
                    }
                    if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                        erg.set(new object[] { "STEP", Count1 + 1 }, DStepData);
                        erg.set(new object[] { "STEP", Count1 + 1, "HEIGHT" }, dZ);
                    }
                    dZ += a;
                }
                Vertex vxDivL = null;
                Vertex vxDivR = null;
                // The landing corners are taken on both side lines at the run ends. MP1 and MP2
                // use the left-line corners ptLA and ptLB.
                Point3d ptLA = vlLeft.getVertex(0).lotp(vxDiv1.p2);
                Point3d ptRA = vlRight.getVertex(0).lotp(vxDiv1.p2);
                Point3d ptRB = vlRight.getVertex(0).lotp(vxDiv2.p1);
                Point3d ptLB = vlLeft.getVertex(0).lotp(vxDiv2.p1);
                vxDivL = new Vertex(ptLA, ptRA);
                vxDivR = new Vertex(ptRB, ptLB);
                ptA = vxDiv1.p2;
                ptB = vxDiv2.p1;
                dStepValues.set("PX1", ptA);
                dStepValues.set("PX2", ptB);
                // The landing step's A is the real gap between the runs. It is restored to dOpt
                // before the second run.
                dStepValues.set("A", ptA.distanceTo(ptB));
                dStepValues.set("MP1", vxDivL.p1);
                dStepValues.set("MP2", vxDivR.p2);
                if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                    erg.set(new object[] { "STEP", v2L1.len() + 1 }, DStepData);
                    erg.set(new object[] { "STEP", v2L1.len() + 1, "HEIGHT" }, dZ);
                    erg.set(new object[] { "STEP", v2L1.len() + 1, "A" }, ptA.distanceTo(ptB));
                    erg.set(new object[] { "STEP", v2L1.len() + 1, "IS_LANDING" }, true);
                }
                VertexArray vlVis = new VertexArray();
                if (DStepData != null)
                    DStepData.get("VIS", ref vlVis);
                // The rounded-up DIST is written back so the stored landing position matches the
                // whole-piece run. The depth stays as given.
                obj.set(new object[] { "C", c, "LANDING", iDiv, "DIST" }, dDist);
                obj.set(new object[] { "C", c, "LANDING", iDiv, "WIDTH" }, Main.gVlExtmaxX(vlVis));
                obj.set(new object[] { "C", c, "LANDING", iDiv, "HEIGHT" }, dZ);
                dZ += a;
                dStepValues.set("A", dOpt);
                Vertex2Array v2L2 = cpl.g_vl_divide1(new VertexArray(vxDiv2), len2);
                Count1 = 0;
                for (; Count1 < v2L2.len(); Count1++) {
                    VertexArray a_vl = v2L2.getVertexArray(Count1);
                    ptA = a_vl.getVertex(0).p1;
                    ptB = a_vl.getVertex(-1).p2;
                    dStepValues.set("PX1", ptA);
                    dStepValues.set("PX2", ptB);
                    Point3d ptA_ = vlLeft.getVertex(-1).lotp(ptA);
                    Point3d ptB_ = null;
                    // The last step ends at the incision end's p2 when present, and loses
                    // IS_RISER_END under bDefAEnd.
                    if (Count1 == v2L2.len() - 1)
                        ptB_ = vxIncEnd != null ? vxIncEnd.p2 : vlLeft.getVertex(-1).lotp(ptB);
                    else
                        ptB_ = vlLeft.getVertex(-1).lotp(ptB);
                    dStepValues.set("MP1", ptA_);
                    dStepValues.set("MP2", ptB_);
                    if (Count1 == v2L2.len() - 1 && bDefAEnd)
                        dStepValues.set("IS_RISER_END", false);
                    if ((DStepData = cpl_stair_calc_step_data(dStepValues)) != null) {
                        erg.set(new object[] { "STEP", len1 + Count1 + 2 }, DStepData);
                        erg.set(new object[] { "STEP", len1 + Count1 + 2, "HEIGHT" }, dZ);
                    }
                    dZ += a;
                }
            }
            // Reaching here means success for P2, P4 and LIN, and also for any other cType, which
            // writes nothing.
            return true;
        }
    }
}
