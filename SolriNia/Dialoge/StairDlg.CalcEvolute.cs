/*
 * Lays out the single steps of stair group c. It reads step limits and flags from the stair object
 * and lets cpl_stair_calc_s1 choose the step count and sizes. It then splits the walk line into NA
 * pieces and finds a matching point on the opposite side line for each division point. For types
 * P4 and P2, a run of those points is turned around the bend, and the chosen index range is
 * written back under C/c/DISTORT. Each neighbouring pair of course and step points then goes to
 * cpl_stair_calc_step_data, and the results are stored in erg under STEP. erg is read for LEFT,
 * RIGHT, WALK0, WALK and INCISION before anything is written, so those entries should already be
 * present.
 */
using System;
using SolriNia.Basics;
using Cpl_Net;

namespace SolriNia.Dialoge
{
  public partial class StairDlg : CplForm
  {
    /// <summary>
    /// Berechnet den Verlauf und die Einschnitte und Distorts.
    /// </summary>
    /// <param name="c"> Nummer der Treppen</param>
    public static bool cpl_stair_calc_course_evolute(DtaFilePointer obj, ref DataItem erg, int c)
    {
      // Without both the stair object and the result item nothing can be computed; the method
      // returns false here and true once the step layout is written.
      if (obj == null || erg == null)
        return false;
      // The 1e-5 default only holds when the configuration has no _RNDL entry. The value serves as
      // a tolerance: a fillet bulge or a coordinate difference below it counts as zero further
      // down.
      double RNDL = 0.00001; // relative Rundungslaenge
      Main.cfgGet("_RNDL", ref RNDL);
      // The segment type picks the branch below. Only "P4" and "P2" fill lsCourse. For any other
      // type lsCourse stays empty, so the final step loop runs zero times and only PROP is added
      // to erg.
      string type = cpl_stair_segment_ctype(obj, c);
      double a_min = 0.0;
      double a_max = 0.0;
      double s_min = 0.0;
      double s_max = 0.0;
      double dist_wendelabsatz = 0.0;
      double U = 0.0;
      string as1 = "";
      string as2 = "";
      bool isAstart = false;
      bool isAend = false;
      bool isSchaetzungIntermediate = false;
      double dS_INTERMEDIATE = 0.0;
      // All of these are stair-wide defaults under DEFAULT. A value the object does not hold stays
      // at 0.0.
      obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);
      obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);
      obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min);
      obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max);
      obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "STAIRWELL" }, ref dist_wendelabsatz);
      obj.lobjGet(new string[] { "DEFAULT", "STEP", "U" }, ref U);
      // The start and end step flags of group c decide the first step's height and the riser flags
      // written to the steps; isAstart1 and isAend1 below read the same flags for the step count.
      isAstart = obj.lobjGet(new object[] { "C", c, "START", "STEP" }, ref as1) && as1 == "A";
      isAend = obj.lobjGet(new object[] { "C", c, "END", "STEP" }, ref as2) && as2 == "A";
      // When S_INTER is set, the S_THICK value is added to U. For example, U = 0.02 and S_THICK =
      // 0.04 give an OFFSET of 0.06; without the flag OFFSET equals U.
      obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref isSchaetzungIntermediate);
      obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_THICK" }, ref dS_INTERMEDIATE);
      double offset = isSchaetzungIntermediate ? U + dS_INTERMEDIATE : U;
      // Group c must exist as a directory in the object; otherwise the method gives up before erg
      // is touched.
      DataItem data = obj.get(new object[] { "C", c });
      if (data == null || !data.isDir()) return false;
      double H = 0;
      double DISTORT = 0;
      bool isAstart1 = false, isAend1 = false;
      data.get("HEIGHT", ref H);
      // A radial distortion stored on the group wins. The stair-wide DEFAULT/DISTORT/RADIAL is
      // only used when the group has none.
      if (!data.get(new string[] { "DISTORT", "RADIAL" }, ref DISTORT)) obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "RADIAL" }, ref DISTORT);
      string START_STEP1 = ""; string END_STEP1 = "";
      isAstart1 = data.get(new string[] { "START", "STEP" }, ref START_STEP1) && START_STEP1 == "A";
      isAend1 = data.get(new string[] { "END", "STEP" }, ref END_STEP1) && END_STEP1 == "A";
      VertexArray VL = new VertexArray(), VR = new VertexArray();
      Vertex Vx_start = new Vertex(), Vx_end = new Vertex(); // Einschnitte Anfang Ende
      // VL and VR are taken from erg's LEFT and RIGHT entries. They keep their empty start value
      // when erg lacks them.
      erg.get(new string[] { "LEFT", "VL" }, ref VL);
      erg.get(new string[] { "RIGHT", "VL" }, ref VR);
      // A null incision vertex means that end has no incision. The branches below test for null to
      // decide whether the incision point or a lotp point anchors the first or last distorted
      // step.
      if (!erg.get(new string[] { "INCISION", "START", "VX" }, ref Vx_start)) Vx_start = null;
      if (!erg.get(new string[] { "INCISION", "END", "VX" }, ref Vx_end)) Vx_end = null;
      VertexArray VA1 = new VertexArray(), vl1 = new VertexArray();
      // WALK0 (VA1) is indexed by vertex 0, 1, 2 and -1 below, so the P2 branch needs at least
      // three vertices in it. vl1 is the first array of WALK and is the line that gets divided.
      erg.get("WALK0", ref VA1);
      {
        Vertex2Array VWalk = new Vertex2Array();
        if (erg.get("WALK", ref VWalk) && VWalk.len() > 0)
          vl1 = VWalk.getVertexArray(0);
      }
      string floorCond = "";
      object[] names = new object[0];
      // The names are sorted before taking the first, so the SIDE of the lowest-sorting segment
      // name decides floorCond. With no segments floorCond stays empty.
      if (obj.dir(new object[] { "C", c, "SEGM" }, ref names) && names.Length > 0)
      {
        Array.Sort(names);
        obj.get(new object[] { "C", c, "SEGM", names[0], "SIDE" }, ref floorCond);
      }
      // With floorCond "R", vl is VL and vl2 is VR. For any other value, including empty, the two
      // swap. vl2 is therefore always the other side, the one the step points are placed on.
      VertexArray vl = new VertexArray((floorCond == "R") ? VL : VR);
      VertexArray vl2 = new VertexArray((floorCond == "R") ? VR : VL);
      // N1 (key NA) is the number of pieces the walk line is split into. A is passed to the
      // incision calculation, and S is the height added per step in the final loop.
      DataItem stairStep = cpl_stair_calc_s1(c, H, vl1, s_max, s_min, a_max, a_min, isAstart1, isAend1);
      int N = 0, N1 = 0;
      double A = 0.0, S = 0.0;
      stairStep.get("N", ref N);
      stairStep.get("A", ref A);
      stairStep.get("NA", ref N1);
      stairStep.get("S", ref S);
      // The full proportion result is kept in erg under PROP, whatever happens later in the
      // method.
      erg.set("PROP", stairStep);
      //
      DataItem save = new DataItem();
      // save is one DataItem reused for every step. The entries set here stay the same for all
      // steps; only PX1, PX2, MP1, MP2 and IS_RISER_END change per step.
      save.set("LEFT", VL);
      save.set("RIGHT", VR);
      save.set("S_THICK", dS_INTERMEDIATE);
      save.set("U", U);
      save.set("OFFSET", offset);
      save.set("IS_A_START", isAstart);
      save.set("IS_A_END", isAend);

      // vlCourse holds N1 pieces of vl1. Index i in lsCourse and lsStep refers to the boundary
      // before piece i, so both maps run from 0 to N1.
      Vertex2Array vlCourse = cpl.g_vl_divide1(vl1, N1); // der Verlauf
      // Einschnitt
      int nStart = 0, nEnde = 0;
      bool cArcSt = false, cArcEn = false;
      double rArcSt = 0.0, rArcEn = 0.0;
      // This call fills nStart and nEnde (how many step points at each end are taken from an arc)
      // together with the side choice and spacing used by the loops after the type branches.
      cpl_stair_calc_course_incision(obj,
        vl1, Vx_start, Vx_end,
        A, ref nStart, ref nEnde,
        ref cArcSt, ref cArcEn,
        ref rArcSt, ref rArcEn);
      //
      CplMap<int, Point3d> lsCourse = new CplMap<int, Point3d>();
      CplMap<int, Point3d> lsStep = new CplMap<int, Point3d>();
      if (type == "P4")
      {
        // P4 has a single distortion group, so the P2-only switches are cleared on the object.
        obj.set(new object[] { "C", c, "DISTORT", "2P4_ENABLE" }, null);
        obj.set(new object[] { "C", c, "DISTORT", "IS_2P4" }, null);
        double dBreite1 = 0.0, dBreite2 = 0.0;
        obj.lobjGet(new object[] { "C", c, "SEGM", 0, "WIDTH" }, ref dBreite1);
        // Segment 0's width is replaced only by a smaller, non-zero width of segment 1. For
        // example, 1.2 and 1.0 give 1.0, while 1.2 and 0.0 keep 1.2. The result sets the
        // 2-times-width search distances below.
        obj.lobjGet(new object[] { "C", c, "SEGM", 1, "WIDTH" }, ref dBreite2);
        if (dBreite1 > dBreite2 && dBreite2 != 0.0)
          dBreite1 = dBreite2;
        // dDeltaR is the distance from the walk line's first point to its lotp point on vl2's
        // first vertex.
        double dDeltaR = VA1.getVertex(0).p1.distanceTo(vl2.getVertex(0).lotp(VA1.getVertex(0).p1));
        VertexArray Filet = Main.gVlFillet(vl2, dist_wendelabsatz);
        // The fillet piece used is index 1 when the fillet has three vertices or its first bulge
        // is below RNDL (a straight lead-in), else index 0. Its centre and mid point give the
        // direction toward the turn.
        Vertex ftmid = Filet.getVertex((Filet.len() == 3 || Math.Abs(Filet.getVertex(0).bulg) < RNDL) ? 1 : 0);
        Point3d ZielStPtC = ftmid.center();
        Point3d ZielStPt = Main.polar(ZielStPtC, Main.angle(ZielStPtC, ftmid.mid()), dist_wendelabsatz + dDeltaR + dDeltaR);
        // The segment from the fillet centre outward, of length dist_wendelabsatz + 2 × dDeltaR,
        // is intersected with the walk line. The first hit, ZielStPt1, marks the piece that
        // becomes the middle step (vlCIdx_deb).
        Point3d ZielStPt1 = vl1.intersectWith(new VertexArray(new Vertex(ZielStPtC, ZielStPt)), VertexIntFlag.SEG_MIT).getPt(0);
        int? vlCIdx_f = null;
        int? vlCIdx_ef = null;
        int? vlCIdx_zst = null;
        int? vlCIdx_nb = null;
        int? vlCIdx_deb = null;
        int iAnfang = 0, iEnde = 0;
        Point3d ziellaufliniePt1 = Main.gVxIntNear(VA1.getVertex(0), vl.getVertex(-1), VA1.getVertex(0).p2);
        // These four points lie 2 × width and dDeltaR + dist_wendelabsatz back from and ahead of
        // the turn, along the walk line's tangents. The pieces containing them become the normal
        // and limit indices of the distortion range.
        Point3d ziellaufliniePt2 = Main.polar(ziellaufliniePt1, VA1.getVertex(0).wTan(VA1.getVertex(0).p2), -2.0 * dBreite1);
        Point3d lauflinieEnde1 = Main.gVxIntNear(VA1.getVertex(-1), vl.getVertex(0), VA1.getVertex(0).p2);
        Point3d lauflinieEnde2 = Main.polar(lauflinieEnde1, VA1.getVertex(-1).wTan(VA1.getVertex(-1).p1), 2.0 * dBreite1);
        Point3d ziellaufliniePt0 = Main.polar(VA1.getVertex(0).p2, VA1.getVertex(0).wTan(VA1.getVertex(0).mid()), -(dDeltaR + dist_wendelabsatz));
        Point3d lauflinieEnde0 = Main.polar(VA1.getVertex(0).p2, VA1.getVertex(-1).wTan(VA1.getVertex(-1).mid()), dDeltaR + dist_wendelabsatz);
        for (int i = 0; i < vlCourse.len(); i++)
        {
          VertexArray a1 = vlCourse.getVertexArray(i);
          // Matches are not stopped at the first hit. If a point lies on two adjacent pieces, for
          // example exactly at their shared end, the later index is kept.
          if (a1.isPoint(ziellaufliniePt2)) vlCIdx_f = i;
          if (a1.isPoint(lauflinieEnde2)) vlCIdx_zst = i;
          if (a1.isPoint(ZielStPt1)) vlCIdx_deb = i;
          if (a1.isPoint(ziellaufliniePt0)) vlCIdx_ef = i;
          if (a1.isPoint(lauflinieEnde0)) vlCIdx_nb = i;
          lsCourse[i] = a1.getVertex(0).p1;
        }
        // The end point of the last piece adds the closing boundary at index vlCourse.len(), which
        // is the boundary after the last step.
        lsCourse[vlCourse.len()] = vlCourse.getVertexArray(-1).getVertex(-1).p2;
        // An incision at an end forces the normal index to that end, so distortion then starts at
        // step 0 or ends at step N1 - 1.
        if (Vx_start != null) vlCIdx_f = 0;
        if (Vx_end != null) vlCIdx_zst = N1 - 1;
        if (!vlCIdx_zst.HasValue) vlCIdx_zst = N1 - 1;
        if (!vlCIdx_f.HasValue) vlCIdx_f = 0;
        // The limit indices fall back to the normal ones. That way a missing point narrows the
        // allowed range instead of leaving it open.
        if (!vlCIdx_ef.HasValue) vlCIdx_ef = vlCIdx_f;
        if (!vlCIdx_nb.HasValue) vlCIdx_nb = vlCIdx_zst;
        // A stored START SET is kept only within 0..vlCIdx_ef. For example, with vlCIdx_ef = 4, a
        // stored 6 is replaced by vlCIdx_f. If vlCIdx_ef stays null, the lifted comparison is
        // false and the stored value is always replaced.
        if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, ref iAnfang))
          iAnfang = vlCIdx_f.Value;
        else if (!((0 <= iAnfang) && (iAnfang <= vlCIdx_ef)))
          iAnfang = vlCIdx_f.Value;
        if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, ref iEnde))
          iEnde = vlCIdx_zst.Value;
        else if (!((vlCIdx_nb <= iEnde) && (iEnde <= N1 - 1)))
          iEnde = vlCIdx_zst.Value;
        // SET, MIN, NRM and MAX are written back so a later call, or the dialog, can offer the
        // user a range. The chosen SET is read again on the next calculation.
        obj.set(new object[] { "C", c, "DISTORT", "RADIAL" }, DISTORT);
        obj.set(new object[] { "C", c, "DISTORT", "IDX", 1 }, null);
        obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, iAnfang);
        obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MAX" }, vlCIdx_ef);
        obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "NRM" }, vlCIdx_f);
        obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MIN" }, 0);
        obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, iEnde);
        obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MIN" }, vlCIdx_nb);
        obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "NRM" }, vlCIdx_zst);
        obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MAX" }, N1);
        // Shifting vl2's first two vertices by DISTORT, with the sign flipped for the other side,
        // and taking their near intersection gives the inner point shared by both boundaries of
        // the middle step.
        Vertex vtex2 = vl2.getVertex(0).offset((floorCond == "R") ? DISTORT : -DISTORT);
        Vertex vtex3 = vl2.getVertex(1).offset((floorCond == "R") ? DISTORT : -DISTORT);
        Point3d nullVi = Main.gVxIntNear(vtex2, vtex3, vtex2.mid());
        // vlCIdx_deb has no fallback. ZielStPt1 must lie on one of the pieces, or .Value throws
        // InvalidOperationException.
        lsStep[vlCIdx_deb.Value] = nullVi;
        lsStep[vlCIdx_deb.Value + 1] = new Point3d(nullVi);
        Point3d pvlCourseA = vlCourse.getVertexArray(iAnfang).getVertex(0).p1;
        // The first distorted boundary runs from its course point to the start incision when
        // distortion begins at step 0 and an incision exists. Otherwise it runs to the lotp point
        // on vl2's first vertex.
        Point3d vvlCourseA = ((Vx_start != null) && (iAnfang == 0)) ? Vx_start.p2 : vl2.getVertex(0).lotp(pvlCourseA);
        Point3d pp2 = vlCourse.getVertexArray(iEnde).getVertex(-1).p2;
        Point3d vp1 = ((Vx_end != null) && (iEnde == N1 - 1)) ? Vx_end.p2 : vl2.getVertex(-1).lotp(pp2);
        Point3d schnittVlcourseA_vl2_2p1p2 = new Point3d();
        // Both outer boundary lines meet in one point. It becomes the step point of both the first
        // (iAnfang) and the last (iEnde + 1) distorted boundary, so the distorted steps fan out
        // from it.
        Main.inters(pvlCourseA, vvlCourseA, pp2, vp1, false, ref schnittVlcourseA_vl2_2p1p2);
        lsStep[iAnfang] = schnittVlcourseA_vl2_2p1p2;
        lsStep[iEnde + 1] = new Point3d(schnittVlcourseA_vl2_2p1p2);
        Point3d vgrenzeVertlc1 = new Point3d();
        Point3d schnittP2P3 = new Point3d();
        // The two middle-step boundary lines cut the start boundary line. The distance and angle
        // between those cut points are then repeated from schnittP2P3 for each boundary from
        // vlCIdx_deb - 1 down to iAnfang + 1, which spaces those step points evenly.
        Main.inters(pvlCourseA, schnittVlcourseA_vl2_2p1p2, lsCourse[vlCIdx_deb.Value + 1], lsStep[vlCIdx_deb.Value + 1], false, ref vgrenzeVertlc1);
        Main.inters(pvlCourseA, schnittVlcourseA_vl2_2p1p2, lsCourse[vlCIdx_deb.Value], lsStep[vlCIdx_deb.Value], false, ref schnittP2P3);
        double hdeinschnittP2 = vgrenzeVertlc1.distanceTo(schnittP2P3);
        Point3d hdnext = new Point3d(schnittP2P3);
        double alpdP2 = Main.angle(vgrenzeVertlc1, schnittP2P3);
        for (int i = vlCIdx_deb.Value - 1; i > iAnfang; i--)
          lsStep[i] = hdnext = Main.polar(hdnext, alpdP2, hdeinschnittP2);
        Point3d vgrenze1 = new Point3d();
        Point3d hEnde = new Point3d();
        // The same spacing is taken on the end boundary line and stepped outward from vlCIdx_deb +
        // 2 up to iEnde.
        Main.inters(pp2, schnittVlcourseA_vl2_2p1p2, lsCourse[vlCIdx_deb.Value], lsStep[vlCIdx_deb.Value], false, ref vgrenze1);
        Main.inters(pp2, schnittVlcourseA_vl2_2p1p2, lsCourse[vlCIdx_deb.Value + 1], lsStep[vlCIdx_deb.Value + 1], false, ref hEnde);
        double hdeincZPt1 = vgrenze1.distanceTo(hEnde);
        Point3d hdeincZNext = new Point3d(hEnde);
        double alpdZPt1 = Main.angle(vgrenze1, hEnde);
        for (int i = vlCIdx_deb.Value + 2; i <= iEnde; i++) lsStep[i] = hdeincZNext = Main.polar(hdeincZNext, alpdZPt1, hdeincZPt1);
        // Boundaries before the distorted run keep the plain lotp point on vl2's first vertex.
        // Boundaries after iEnde + 1 use vl2's last vertex.
        for (int i = 0; i < iAnfang; i++)
        {
          lsStep[i] = vl2.getVertex(0).lotp(lsCourse[i]);
        }
        for (int i = iEnde + 2; i <= N1; i++)
        {
          lsStep[i] = vl2.getVertex(-1).lotp(lsCourse[i]);
        }
      }
      else if (type == "P2")
      {
        double dBreite1 = 0.0, dBreite2 = 0.0;
        obj.lobjGet(new object[] { "C", c, "SEGM", 0, "WIDTH" }, ref dBreite1);
        obj.lobjGet(new object[] { "C", c, "SEGM", 1, "WIDTH" }, ref dBreite2);
        if (dBreite1 > dBreite2 && dBreite2 != 0.0)
          dBreite1 = dBreite2;
        // Segment 2's width can narrow dBreite1 further under the same rule: only a smaller,
        // non-zero value replaces it.
        obj.lobjGet(new object[] { "C", c, "SEGM", 2, "WIDTH" }, ref dBreite2);
        if (dBreite1 > dBreite2 && dBreite2 != 0.0)
          dBreite1 = dBreite2;
        bool is2p4 = false;
        Point3d vtex0_1 = new Point3d();
        Point3d vtex1_1 = new Point3d();
        VA1.getVertex(1).intNear(vl.getVertex(0), VA1.getVertex(1).p1, ref vtex0_1);
        VA1.getVertex(1).intNear(vl.getVertex(2), VA1.getVertex(1).p2, ref vtex1_1);
        // The middle walk piece, measured between its crossings with the side line, must be longer
        // than three times the narrowest width. For example, with width 1.0, a length of 3.5
        // enables the second group and 2.8 does not.
        bool is2p4_ = vtex0_1.distanceTo(vtex1_1) > 3.0 * dBreite1;
        // A stored IS_2P4 choice is only honoured while it is enabled. Otherwise is2p4 stays false
        // and the stored flag is cleared by the next set.
        if (is2p4_) obj.lobjGet(new object[] { "C", c, "DISTORT", "IS_2P4" }, ref is2p4);
        obj.set(new object[] { "C", c, "DISTORT", "2P4_ENABLE" }, is2p4_ ? (object)true : null);
        obj.set(new object[] { "C", c, "DISTORT", "IS_2P4" }, is2p4 ? (object)true : null);
        // The filleted opposite side line is normalised with norm() before its first and last
        // bulges are checked against RNDL.
        VertexArray Filet = Main.gVlFillet(vl2, dist_wendelabsatz).norm();
        if (is2p4)
        {
          // vlCIdx_MK defaults to 0 when the mid point of the middle walk piece lies on no course
          // piece.
          int? vlCIdx_MK = 0;
          Point3d vlmk = VA1.getVertex(1).mid();
          for (int i = 0; i < vlCourse.len(); i++)
          {
            VertexArray a1 = vlCourse.getVertexArray(i);
            if (a1.isPoint(vlmk)) vlCIdx_MK = i;
            lsCourse[i] = a1.getVertex(0).p1;
          }
          lsCourse[vlCourse.len()] = vlCourse.getVertexArray(-1).getVertex(-1).p2;
          int vlCIdx_Anfang = 0, vlCIdx_Ende = 0;
          Point3d Ksp0 = vlCourse.getVertexArray(vlCIdx_MK.Value).getVertex(0).p1;
          Point3d Ksp1 = vlCourse.getVertexArray(vlCIdx_MK.Value).getVertex(-1).p2;
          vlCIdx_Anfang = vlCIdx_Ende = vlCIdx_MK.Value;
          // Both groups share the middle index when that mid point coincides with the piece's
          // start, or when the piece's start and end coincide, each coordinate within RNDL.
          // Otherwise the second group starts one index later at vlCIdx_Ende.
          if (Math.Abs(vlmk.x - Ksp0.x) < RNDL && Math.Abs(vlmk.y - Ksp0.y) < RNDL && Math.Abs(vlmk.z - Ksp0.z) < RNDL)
          {
          }
          else
            if (Math.Abs(Ksp1.x - Ksp0.x) < RNDL && Math.Abs(Ksp1.y - Ksp0.y) < RNDL && Math.Abs(Ksp1.z - Ksp0.z) < RNDL)
          {
          }
          else
          {
            vlCIdx_Ende++;
          }
          // The boundaries at the split keep the lotp point on vl2's middle vertex, so neither
          // group distorts across it.
          lsStep[vlCIdx_Anfang] = vl2.getVertex(1).lotp(lsCourse[vlCIdx_Anfang]);
          lsStep[vlCIdx_Ende] = vl2.getVertex(1).lotp(lsCourse[vlCIdx_Ende]);
          // Anfang
          Point3d vtex0_1_1 = new Point3d();
          Point3d vtex1_1_1 = new Point3d();
          // For each of the two turns, points 2 × width before and after the side-line crossing
          // give the normal indices. The fillet ends give the limit indices, and the fillet centre
          // rays crossing vl1 give the middle step.
          VA1.getVertex(0).intNear(vl.getVertex(1), VA1.getVertex(0).p2, ref vtex0_1_1);
          Point3d vtex2_1 = Main.polar(vtex0_1_1, VA1.getVertex(0).wTan(VA1.getVertex(0).p2), -2.0 * dBreite1);
          VA1.getVertex(1).intNear(vl.getVertex(0), VA1.getVertex(1).p1, ref vtex1_1_1);
          Point3d vtex3_1 = Main.polar(vtex1_1_1, VA1.getVertex(1).wTan(VA1.getVertex(1).p1), 2.0 * dBreite1);

          Point3d p1 = (Math.Abs(Filet.getVertex(0).bulg) < RNDL) ? VA1.getVertex(0).lotp(Filet.getVertex(0).p2) : VA1.getVertex(0).p1;
          Point3d p2 = VA1.getVertex(1).lotp(Filet.getVertex((Math.Abs(Filet.getVertex(0).bulg) < RNDL) ? 1 : 0).p2);
          Point3d p1mid = Filet.getVertex((Math.Abs(Filet.getVertex(0).bulg) < RNDL) ? 1 : 0).center();

          Point3d vtex2_2 = vl1.intersectWith(new VertexArray(new Vertex(p1mid, VA1.getVertex(0).p2)), VertexIntFlag.SEG_MIT).getPt(0);
          VA1.getVertex(1).intNear(vl.getVertex(2), VA1.getVertex(1).p2, ref vtex0_1_1);
          Point3d vtex2_3 = Main.polar(vtex0_1_1, VA1.getVertex(1).wTan(VA1.getVertex(1).p2), -2.0 * dBreite1);
          VA1.getVertex(2).intNear(vl.getVertex(1), VA1.getVertex(2).p1, ref vtex1_1_1);
          Point3d vtex3_3 = Main.polar(vtex1_1_1, VA1.getVertex(2).wTan(VA1.getVertex(1).p1), 2.0 * dBreite1);
          // The second turn picks its fillet piece from the end of the fillet. When the last bulge
          // is below RNDL, the next-to-last piece is used.
          Point3d p3 = VA1.getVertex(1).lotp(Filet.getVertex((Math.Abs(Filet.getVertex(-1).bulg) < RNDL) ? Filet.len() - 2 : -1).p1);
          Point3d p4 = VA1.getVertex(2).lotp((Math.Abs(Filet.getVertex(-1).bulg) < RNDL) ? Filet.getVertex(-1).p1 : Filet.getVertex(-1).p2);
          p1mid = Filet.getVertex((Math.Abs(Filet.getVertex(0).bulg) < RNDL) ? Filet.len() - 2 : -1).center();
          Point3d vtex3_2 = vl1.intersectWith(new VertexArray(new Vertex(p1mid, VA1.getVertex(1).p2)), VertexIntFlag.SEG_MIT).getPt(0);
          int? vlCIdx_f = null;
          int? vlCIdx_ef = null;
          int? vlCIdx_zst = null;
          int? vlCIdx_nb = null;
          int? vlCIdx_deb = null;
          int? vlCIdx_9e = null;
          int? vlCIdx_5e = null;
          int? vlCIdx_6e = null;
          int? vlCIdx_7e = null;
          int? vlCIdx_8e = null;
          // Stufenmitte und Aschluesse
          for (int i = 0; i < vlCourse.len(); i++)
          {
            VertexArray a1 = vlCourse.getVertexArray(i);
            if (a1.isPoint(vtex2_1)) vlCIdx_f = i;
            if (a1.isPoint(vtex2_3)) vlCIdx_5e = i;
            if (a1.isPoint(vtex3_1)) vlCIdx_zst = i;
            if (a1.isPoint(vtex3_3)) vlCIdx_7e = i;
            if (a1.isPoint(p1)) vlCIdx_ef = i;
            if (a1.isPoint(p3)) vlCIdx_6e = i;
            if (a1.isPoint(p2)) vlCIdx_nb = i;
            if (a1.isPoint(p4)) vlCIdx_8e = i;
            if (a1.isPoint(vtex2_2)) vlCIdx_deb = i;
            if (a1.isPoint(vtex3_2)) vlCIdx_9e = i;
          }
          // The first group's start range begins at 0, held in iDav.
          int iDav = 0;
          if (!vlCIdx_f.HasValue) vlCIdx_f = 0;
          // The first group's normal end is capped at vlCIdx_Anfang - 1, so it stays before the
          // split even when its search point lies beyond it.
          if (!vlCIdx_zst.HasValue || vlCIdx_zst.Value > vlCIdx_Anfang - 1) vlCIdx_zst = vlCIdx_Anfang - 1;
          int nLast = N1 - 1;
          // An end incision affects only the second group (vlCIdx_7e), and a start incision only
          // the first.
          if (Vx_start != null) vlCIdx_f = 0;
          if (Vx_end != null) vlCIdx_7e = nLast;
          int vlCIdx_min = 0;
          int vlCIdx_max = 0;
          // The first group's stored SET values are accepted between 0 and vlCIdx_ef for the
          // start, and between vlCIdx_nb and vlCIdx_Anfang for the end. A null limit makes the
          // check fail, and the normal index is used instead.
          if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, ref vlCIdx_min))
            vlCIdx_min = vlCIdx_f.Value;
          else if (!((iDav <= vlCIdx_min) && (vlCIdx_min <= vlCIdx_ef)))
            vlCIdx_min = vlCIdx_f.Value;
          if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, ref vlCIdx_max))
            vlCIdx_max = vlCIdx_zst.Value;
          else if (!((vlCIdx_nb <= vlCIdx_max) && (vlCIdx_max <= vlCIdx_Anfang)))
            vlCIdx_max = vlCIdx_zst.Value;
          // When the second group's found start lies before vlCIdx_Ende, or the point was not found, the
          // second group's normal start becomes the middle index.
          if (!vlCIdx_5e.HasValue || (vlCIdx_5e.Value < vlCIdx_Ende)) vlCIdx_5e = vlCIdx_Ende;
          // If the second group's end point was not found, its normal end becomes the last step.
          if (!vlCIdx_7e.HasValue) vlCIdx_7e = nLast;
          int vlCIdx_f1 = 0;
          int vlCIdx_zst1 = 0;
          // The second group's stored start must lie between vlCIdx_Ende and vlCIdx_6e, and its
          // end between vlCIdx_8e and nLast. Otherwise the normal values are used.
          if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 1, "START", "SET" }, ref vlCIdx_f1))
            vlCIdx_f1 = vlCIdx_5e.Value;
          else if (!((vlCIdx_Ende <= vlCIdx_f1) && (vlCIdx_f1 <= vlCIdx_6e)))
            vlCIdx_f1 = vlCIdx_5e.Value;

          if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 1, "END", "SET" }, ref vlCIdx_zst1))
            vlCIdx_zst1 = vlCIdx_7e.Value;
          else if (!((vlCIdx_8e <= vlCIdx_zst1) && (vlCIdx_zst1 <= nLast)))
            vlCIdx_zst1 = vlCIdx_7e.Value;
          // Unlike the single-group branches, both IDX 0 and IDX 1 are written here, each with
          // SET, MIN, MAX and NRM.
          obj.set(new object[] { "C", c, "DISTORT", "RADIAL" }, DISTORT);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, vlCIdx_min);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MIN" }, iDav);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MAX" }, vlCIdx_ef);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "NRM" }, vlCIdx_f);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, vlCIdx_max);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MIN" }, vlCIdx_nb);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MAX" }, vlCIdx_Anfang);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "NRM" }, vlCIdx_zst);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "START", "SET" }, vlCIdx_f1);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "START", "MIN" }, vlCIdx_Ende);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "START", "MAX" }, vlCIdx_6e);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "START", "NRM" }, vlCIdx_5e);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "END", "SET" }, vlCIdx_zst1);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "END", "MIN" }, vlCIdx_8e);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "END", "MAX" }, nLast);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "END", "NRM" }, vlCIdx_7e);
          Vertex vtex2 = vl2.getVertex(0).offset((floorCond == "R") ? DISTORT : -DISTORT);
          Vertex vtex3 = vl2.getVertex(1).offset((floorCond == "R") ? DISTORT : -DISTORT);
          Point3d vi = Main.gVxIntNear(vtex2, vtex3, vtex2.mid());
          lsStep[vlCIdx_deb.Value] = vi;
          lsStep[vlCIdx_deb.Value + 1] = new Point3d(vi);
          Point3d pvlCourseA = vlCourse.getVertexArray(vlCIdx_min).getVertex(0).p1;
          Point3d vvlCourseA = ((Vx_start != null) && (vlCIdx_min == 0)) ? Vx_start.p2 : vl2.getVertex(0).lotp(pvlCourseA);
          Point3d p2_ = vlCourse.getVertexArray(vlCIdx_max).getVertex(-1).p2;
          // The first group ends at the split, so its end boundary uses vl2's middle vertex and
          // never the end incision.
          Point3d vp1 = vl2.getVertex(1).lotp(p2_);
          Point3d p = new Point3d();
          Main.inters(pvlCourseA, vvlCourseA, p2_, vp1, false, ref p);
          lsStep[vlCIdx_min] = p;
          // As in P4, the start and end boundaries of the first group share the point p, and the
          // steps between them are spaced by repeating the cut-point distance along each boundary
          // line.
          lsStep[vlCIdx_max + 1] = new Point3d(p);
          Point3d h1p2 = new Point3d();
          Point3d h11p2 = new Point3d();
          Main.inters(pvlCourseA, vvlCourseA, lsCourse[vlCIdx_deb.Value + 1], lsStep[vlCIdx_deb.Value + 1], false, ref h1p2);
          Main.inters(pvlCourseA, vvlCourseA, lsCourse[vlCIdx_deb.Value], lsStep[vlCIdx_deb.Value], false, ref h11p2);
          double hdeinschnittP2 = h1p2.distanceTo(h11p2);
          Point3d hdeinschnittP2ne = new Point3d(h11p2);
          double alpdP2 = Main.angle(h1p2, h11p2);
          for (int i = vlCIdx_deb.Value - 1; i > vlCIdx_min; i--)
            lsStep[i] = hdeinschnittP2ne = Main.polar(hdeinschnittP2ne, alpdP2, hdeinschnittP2);
          Point3d hdeincZ1 = new Point3d();
          Point3d deltaZPt2 = new Point3d();
          Main.inters(p2_, vp1, lsCourse[vlCIdx_deb.Value], lsStep[vlCIdx_deb.Value], false, ref hdeincZ1);
          Main.inters(p2_, vp1, lsCourse[vlCIdx_deb.Value + 1], lsStep[vlCIdx_deb.Value + 1], false, ref deltaZPt2);
          double deltaZPt3 = hdeincZ1.distanceTo(deltaZPt2);
          Point3d deltaZPtNext1 = new Point3d(deltaZPt2);
          double alpdZPt1 = Main.angle(hdeincZ1, deltaZPt2);
          for (int i = vlCIdx_deb.Value + 2; i <= vlCIdx_max; i++) lsStep[i] = deltaZPtNext1 = Main.polar(deltaZPtNext1, alpdZPt1, deltaZPt3);
          // Boundaries before the first group keep lotp points on vl2's first vertex, and those
          // from vlCIdx_max + 2 up to the split use its middle vertex.
          for (int i = iDav; i < vlCIdx_min; i++)
          {
            lsStep[i] = vl2.getVertex(0).lotp(lsCourse[i]);
          }
          for (int i = vlCIdx_max + 2; i <= vlCIdx_Anfang; i++) lsStep[i] = vl2.getVertex(1).lotp(lsCourse[i]);
          // The second group repeats the construction with vl2's vertices 1 and 2. Its middle step
          // comes from vlCIdx_9e, which must have been found.
          vtex2 = vl2.getVertex(1).offset((floorCond == "R") ? DISTORT : -DISTORT);
          vtex3 = vl2.getVertex(2).offset((floorCond == "R") ? DISTORT : -DISTORT);
          vi = Main.gVxIntNear(vtex2, vtex3, vtex2.mid());
          lsStep[vlCIdx_9e.Value] = vi;
          lsStep[vlCIdx_9e.Value + 1] = new Point3d(vi);
          Point3d pvlCourseB = vlCourse.getVertexArray(vlCIdx_f1).getVertex(0).p1;
          Point3d vvlCourseB = vl2.getVertex(1).lotp(pvlCourseB);
          Point3d pp2B = vlCourse.getVertexArray(vlCIdx_zst1).getVertex(-1).p2;
          // Only the second group can end at the end incision, and only when its end index is the
          // last step.
          Point3d vp1B = ((Vx_end != null) && (vlCIdx_zst1 == nLast)) ? Vx_end.p2 : vl2.getVertex(2).lotp(pp2B);
          Point3d p_ = new Point3d();
          Main.inters(pvlCourseB, vvlCourseB, pp2B, vp1B, false, ref p_);
          lsStep[vlCIdx_f1] = p_;
          lsStep[vlCIdx_zst1 + 1] = new Point3d(p_);
          Point3d h1p2_ = new Point3d();
          Point3d h11p2_ = new Point3d();
          Main.inters(pvlCourseB, vvlCourseB, lsCourse[vlCIdx_9e.Value + 1], lsStep[vlCIdx_9e.Value + 1], false, ref h1p2_);
          Main.inters(pvlCourseB, vvlCourseB, lsCourse[vlCIdx_9e.Value], lsStep[vlCIdx_9e.Value], false, ref h11p2_);
          double hdeinschnittB = h1p2_.distanceTo(h11p2_);
          Point3d hdeinschnittBne = new Point3d(h11p2_);
          double alpdB = Main.angle(h1p2_, h11p2_);
          for (int i = vlCIdx_9e.Value - 1; i > vlCIdx_f1; i--)
            lsStep[i] = hdeinschnittBne = Main.polar(hdeinschnittBne, alpdB, hdeinschnittB);
          Point3d vgrenzeVlb1 = new Point3d();
          Point3d hZPt2 = new Point3d();
          Main.inters(pp2B, vp1B, lsCourse[vlCIdx_9e.Value], lsStep[vlCIdx_9e.Value], false, ref vgrenzeVlb1);
          Main.inters(pp2B, vp1B, lsCourse[vlCIdx_9e.Value + 1], lsStep[vlCIdx_9e.Value + 1], false, ref hZPt2);
          double deltaZPtB = vgrenzeVlb1.distanceTo(hZPt2);
          Point3d deltaZPtBNext = new Point3d(hZPt2);
          double alpdZPtB = Main.angle(vgrenzeVlb1, hZPt2);
          for (int i = vlCIdx_9e.Value + 2; i <= vlCIdx_zst1; i++) lsStep[i] = deltaZPtBNext = Main.polar(deltaZPtBNext, alpdZPtB, deltaZPtB);
          // The boundaries between the split and the second group's start keep the middle vertex's
          // lotp points, and those after it use vl2's last vertex up to index N1.
          for (int i = vlCIdx_Ende; i < vlCIdx_f1; i++) lsStep[i] = vl2.getVertex(1).lotp(lsCourse[i]);
          for (int i = vlCIdx_zst1 + 2; i <= nLast + 1; i++)
          {
            lsStep[i] = vl2.getVertex(2).lotp(lsCourse[i]);
          }
        }
        else
        {
          // Without a second group, the single distortion range is centred on the middle walk
          // piece of WALK0.
          int? vlCIdx_f = null;
          int? vlCIdx_ef = null;
          int? vlCIdx_zst = null;
          int? vlCIdx_nb = null;
          int? vlCIdx_deb = null;
          int vlCIdx_min = 0;
          int vlCIdx_max = 0;
          Point3d hdist = Main.gVxIntNear(VA1.getVertex(0), vl.getVertex(1), VA1.getVertex(0).p2);
          Point3d hdist2 = Main.polar(hdist, VA1.getVertex(0).wTan(VA1.getVertex(0).p2), -2.0 * dBreite1);
          Point3d htmp0 = Main.gVxIntNear(VA1.getVertex(2), vl.getVertex(1), VA1.getVertex(2).p1);
          Point3d htmp2 = Main.polar(htmp0, VA1.getVertex(2).wTan(VA1.getVertex(2).p1), 2.0 * dBreite1);
          // If the fillet's first bulge is below RNDL, the limit points come from the fillet ends.
          // Otherwise they are the first and last points of WALK0, so the whole walk may be
          // distorted.
          Point3d p1 = (Math.Abs(Filet.getVertex(0).bulg) < RNDL) ? VA1.getVertex(0).lotp(Filet.getVertex(0).p2) : VA1.getVertex(0).p1;
          Point3d p2 = (Math.Abs(Filet.getVertex(0).bulg) < RNDL) ? VA1.getVertex(2).lotp(Filet.getVertex(-1).p1) : VA1.getVertex(-1).p2;
          Point3d p1mid = VA1.getVertex(1).mid();
          for (int i = 0; i < vlCourse.len(); i++)
          {
            VertexArray a1 = vlCourse.getVertexArray(i);
            if (a1.isPoint(hdist2)) vlCIdx_f = i;
            if (a1.isPoint(htmp2)) vlCIdx_zst = i;
            if (a1.isPoint(p1)) vlCIdx_ef = i;
            if (a1.isPoint(p2)) vlCIdx_nb = i;
            if (a1.isPoint(p1mid)) vlCIdx_deb = i;
            lsCourse[i] = a1.getVertex(0).p1;
          }
          lsCourse[vlCourse.len()] = vlCourse.getVertexArray(-1).getVertex(-1).p2;
          if (Vx_start != null) vlCIdx_f = 0;
          if (Vx_end != null) vlCIdx_zst = N1 - 1;
          if (!vlCIdx_f.HasValue) vlCIdx_f = 0;
          if (!vlCIdx_zst.HasValue) vlCIdx_zst = N1 - 1;
          // Same range rule as in P4: a stored START must lie in 0..vlCIdx_ef and a stored END in
          // vlCIdx_nb..N1-1. Otherwise the normal index replaces it.
          if (obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, ref vlCIdx_min))
          {
            if (!((0 <= vlCIdx_min) && (vlCIdx_min <= vlCIdx_ef)))
              vlCIdx_min = vlCIdx_f.Value;
          }
          else vlCIdx_min = vlCIdx_f.Value;
          if (obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, ref vlCIdx_max))
          {
            if (!((vlCIdx_nb <= vlCIdx_max) && (vlCIdx_max <= N1 - 1)))
              vlCIdx_max = vlCIdx_zst.Value;
          }
          else vlCIdx_max = vlCIdx_zst.Value;
          obj.set(new object[] { "C", c, "DISTORT", "RADIAL" }, DISTORT);
          // IDX 1 is cleared because this layout has only one group.
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 1 }, null);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, vlCIdx_min);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MAX" }, vlCIdx_ef);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "NRM" }, vlCIdx_f);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MIN" }, 0);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, vlCIdx_max);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MIN" }, vlCIdx_nb);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "NRM" }, vlCIdx_zst);
          obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MAX" }, N1 - 1);
          // toRadial is the distance from the walk start to the side line. Adding DISTORT to it
          // and measuring from the middle piece's mid point toward vl2's middle vertex gives the
          // middle step's inner point.
          double toRadial = VA1.getVertex(0).p1.distanceTo(vl2.getVertex(0).lotp(VA1.getVertex(0).p1));
          Point3d pcheck = VA1.getVertex(1).mid();
          Point3d lotcheck = vl2.getVertex(1).lotp(pcheck);
          Point3d pchecheNull = Main.polar(pcheck, Main.angle(pcheck, lotcheck), toRadial + DISTORT);
          lsStep[vlCIdx_deb.Value] = pchecheNull;
          lsStep[vlCIdx_deb.Value + 1] = new Point3d(pchecheNull);
          Point3d declld = vlCourse.getVertexArray(vlCIdx_min).getVertex(0).p1;
          Point3d prop = ((Vx_start != null) && (vlCIdx_min == 0)) ? Vx_start.p2 : vl2.getVertex(0).lotp(declld);
          // prop is both an input and the output here. The start boundary is cut with the line
          // through pcheck and lotcheck, and that cut point becomes the first distorted step
          // point. The end boundary repeats this with prop1, so the two boundaries meet that line
          // at separate points.
          Main.inters(pcheck, lotcheck, declld, prop, false, ref prop);
          lsStep[vlCIdx_min] = prop;
          Point3d h2dist0 = new Point3d();
          Point3d hconst = new Point3d();
          Main.inters(declld, prop, lsCourse[vlCIdx_deb.Value + 1], lsStep[vlCIdx_deb.Value + 1], false, ref h2dist0);
          Main.inters(declld, prop, lsCourse[vlCIdx_deb.Value], lsStep[vlCIdx_deb.Value], false, ref hconst);
          double alpd2 = h2dist0.distanceTo(hconst);
          Point3d h2distEQ = new Point3d(hconst);
          double alp = Main.angle(h2dist0, hconst);
          // Step points between the start and the middle are spaced evenly along the start
          // boundary, using the distance between its cuts with the two middle-step lines.
          for (int i = vlCIdx_deb.Value - 1; i > vlCIdx_min; i--) lsStep[i] = h2distEQ = Main.polar(h2distEQ, alp, alpd2);
          Point3d declld1 = vlCourse.getVertexArray(vlCIdx_max).getVertex(-1).p2;
          Point3d prop1 = ((Vx_end != null) && (vlCIdx_max == N1 - 1)) ? Vx_end.p2 : vl2.getVertex(-1).lotp(declld1);
          Main.inters(pcheck, lotcheck, declld1, prop1, false, ref prop1);
          lsStep[vlCIdx_max + 1] = prop1;
          Point3d h2dist01 = new Point3d();
          Point3d hconst1 = new Point3d();
          Main.inters(declld1, prop1, lsCourse[vlCIdx_deb.Value], lsStep[vlCIdx_deb.Value], false, ref h2dist01);
          Main.inters(declld1, prop1, lsCourse[vlCIdx_deb.Value + 1], lsStep[vlCIdx_deb.Value + 1], false, ref hconst1);
          double alpd21 = h2dist01.distanceTo(hconst1);
          Point3d h2distEQ1 = new Point3d(hconst1);
          double alp1 = Main.angle(h2dist01, hconst1);
          for (int i = vlCIdx_deb.Value + 2; i <= vlCIdx_max; i++) lsStep[i] = h2distEQ1 = Main.polar(h2distEQ1, alp1, alpd21);
          // Outside the distorted run, step points fall back to vl2's first or last vertex.
          for (int i = 0; i < vlCIdx_min; i++)
          {
            lsStep[i] = vl2.getVertex(0).lotp(lsCourse[i]);
          }
          for (int i = vlCIdx_max + 2; i <= N1; i++)
          {
            lsStep[i] = vl2.getVertex(-1).lotp(lsCourse[i]);
          }
        }
      }
      // This runs after the type branches so that incision arcs override the first nStart step
      // points. For example, with rArcSt = 0.25, boundaries 0, 1 and 2 sit at 0, 0.25 and 0.5
      // along VL (cArcSt) or VR. When pointAtDist fails, the line's last point is used.
      for (int i = 0; i < nStart; i++)
      {
        Point3d a1 = new Point3d();
        if ((cArcSt ? VL : VR).pointAtDist(ref a1, i * rArcSt))
          lsStep[i] = a1;
        else
          lsStep[i] = (cArcSt ? VL : VR).getVertex(-1).p2;
      }
      // The end works the same way on the reversed line, filling lsStep[N1], lsStep[N1 - 1] and so
      // on. When pointAtDist fails, the line's first point is used.
      for (int i = 0; i < nEnde; i++)
      {
        Point3d a1 = new Point3d();
        if ((cArcEn ? VL : VR).reverse().pointAtDist(ref a1, i * rArcEn))
          lsStep[N1 - i] = a1;
        else
          lsStep[N1 - i] = (cArcEn ? VL : VR).getVertex(0).p1;
      }
      save.set("A", A);
      save.set("IS_RISER_END", true);
      // Heights accumulate by S per step. With S = 0.18 and no A start, steps 1, 2 and 3 get 0.18,
      // 0.36 and 0.54, and step 0 gets 0.0. With an A start, step 1 starts at 0.0.
      double H_INTERMEDIATE = (isAstart) ? 0.0 : S;
      DataItem step_data = null;
      // lsCourse holds N1 + 1 boundaries, so N1 steps are built, each from two consecutive course
      // and step points.
      for (int i = 0; i < lsCourse.Count - 1; i++)
      {
        save.set("PX1", lsCourse[i]);
        save.set("PX2", lsCourse[i + 1]);
        save.set("MP1", lsStep[i]);
        save.set("MP2", lsStep[i + 1]);
        // Once set to false for the last step when the end is A, IS_RISER_END stays false in save.
        if (i == N1 - 1 && isAend)
          save.set("IS_RISER_END", false);
        // Without an A start, a copy of the first step marked IS_RISER_START_ONLY is stored as
        // STEP 0. The copy keeps that flag out of save for the later steps.
        if (i == 0 && !isAstart)
        {
          DataItem saveStart = new DataItem(save);
          saveStart.set("IS_RISER_START_ONLY", true);
          if ((step_data = cpl_stair_calc_step_data(saveStart)) != null)
          {
            erg.set(new object[] { "STEP", 0 }, step_data);
            erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
          }
        }
        // Steps are stored from index 1, because 0 is reserved for the extra riser-only step. A
        // null result leaves that index unset.
        if ((step_data = cpl_stair_calc_step_data(save)) != null)
        {
          erg.set(new object[] { "STEP", i + 1 }, step_data);
          erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, H_INTERMEDIATE);
        }
        // A step counts as distorted when its data holds A1 or, failing that, A2. If the step
        // calculation returned null, step_data is null here and no flag is set.
        double distortAngle = 0.0;
        if (step_data != null &&
            (step_data.get("A1", ref distortAngle) || step_data.get("A2", ref distortAngle)))
        {
          erg.set(new object[] { "STEP", i + 1, "IS_DISTORT" }, true);
        }
        H_INTERMEDIATE = H_INTERMEDIATE + S;
      }
      // true is returned even when the type matched no branch and no steps were written.
      return true;
    }
  }
}
