/*
 * Computes the complete front-view geometry of one framed elevation from the parameter tree in obj
 * and collects every result in a new data tree, dnot, which the last line publishes under the
 * *FRONT_CALC* config key. It first reads counts, member widths, gaps, insets and receptor
 * settings, and from them builds the rough, gap-reduced and extended outlines. It then computes
 * the vertical members, the horizontal members per bay, the head and the sill, in that order,
 * because each later step reads the vertical member axes and widths that the mullion step stored
 * in dnot. The field and union helpers run next, then the four edge receptor profiles are cut
 * against the excluded cells. Optional section, SSG and panel-tagging passes finish.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

//=================================================================

namespace SolriNia.Dialoge {
public partial class FrontDlg : CplForm {

//=================================================================

static public void cpl_front_calc (DtaFilePointer obj) {
    // A null parameter tree produces no result at all: nothing is written to dnot and the config
    // entry is left as it was.
    if (obj==null) return;
    DataItem    dnot = new DataItem();      // Hauptknoten
    // Reusable key object, used only near the end to copy the DEPTH and OVER entries of each
    // receptor from obj to dnot under the same key.
    DataKey     key  = new DataKey();

    // nm counts the interior vertical members. Index 0 and index nmp (nm + 1) are the left and
    // right outer members, so the loops below go up to nmp.
    int         nm = 0;             // Anzahl Stege
    // nt counts the interior horizontal members. In the DIFFER lists, index 0 is the sill, 1..nt
    // are the interior members and ntp (nt + 1) is the head.
    int         nt = 0;             // Anzahl Riegel
    int         ntp;
    int         nmp;

    // bh and bt say whether a head or a sill member exists. bf and bs are set only when that
    // member also has the style STORE, which selects a continuous single-piece member further down
    // instead of one piece per bay.
    bool        bh,bf;
    bool        bt,bs;

    double      headBarDist, sillBarDist;

    double      headWidth,
                sillWidth;

    double      rough_height,
                rough_width;

    // Receptor flags and values per edge, with the suffix letter h/s/l/r standing for head, sill,
    // left and right. The ...t values hold the WIDTH entry and the ...d values the DEDUCTION
    // entry. Both stay zero when the receptor flag is off.
    bool        rh, rs, rl, rr;
    double      rht,rst,rlt,rrt;
    double      rhd,rsd,rld,rrd;

    Vertex      head_iend, head_oend,
                sill_iend, sill_oend;

    // Splice positions: splicex holds heights of horizontal splices, splicey x positions along the
    // head, and splicez x positions along the sill. Each starts empty so the later loops simply
    // run zero times.
    double[]    splicex, splicey, splicez;

    //------------------------------------------------------------------
    obj.lobjGet(new object[] {"MULLION","INT","NBR"},ref nm);
    // Both counts stay zero if their entries are missing, which gives a single bay with no
    // interior horizontal members.
    obj.lobjGet(new object[] {"TRANSOM","INT","NBR"},ref nt);

    // Example: nt = 2 gives ntp = 3, so the head width is looked up under TRANSOM DIFFER 3, and nm
    // = 1 gives nmp = 2 for the right outer member.
    ntp = nt + 1;
    nmp = nm + 1;


    //---------------------------------------------------------------------
    headBarDist = 0;
    sillBarDist = 0;

    bh = false; bf = false;
    // The head NBR entry is read as a boolean flag and not as a count.
    obj.lobjGet(new object[] {"TRANSOM","HEAD","NBR"}, ref bh);
    if (bh) {
        string hs = "";
        obj.lobjGet(new object[] {"TRANSOM","HEAD","STYLE"}, ref hs);
        bf = hs=="STORE";

        // The head inset is read only for a non-store head. Every later use of headBarDist is also
        // guarded by !bf, so for a store head it stays 0.
        if (bf == false)
            obj.lobjGet(new object[] {"TRANSOM","HEAD","INSET"}, ref headBarDist);
    }

    bt = false;bs= false;
    obj.lobjGet(new object[] {"TRANSOM","SILL","NBR"}, ref bt);
    if (bt) {
        string ss = "";
        obj.lobjGet(new object[] {"TRANSOM","SILL","STYLE"}, ref ss);
        bs = ss=="STORE";

        // Unlike the head, the sill inset is read for both sill styles. It feeds sillBarDist,
        // which is added to the offsets only for a store sill and shifts the mitre outline in
        // every case.
        obj.lobjGet(new object[] {"TRANSOM","SILL","INSET"}, ref sillBarDist);
    }


    //------------------------------------------------------------------
    headWidth = 0.0;   sillWidth = 0.0;

    // A per-member DIFFER entry overrides the generic head width. The presence test uses obj.get
    // on the directory key, and only then is WIDTH read below it.
    if (obj.get(new DataKey(new object[] {"TRANSOM","DIFFER",ntp}))!=null)
        obj.lobjGet(new object[] {"TRANSOM","DIFFER",ntp,"WIDTH"},ref headWidth);
    else
        obj.lobjGet(new object[] {"TRANSOM","HEAD","WIDTH"},ref headWidth);

    // Same override rule for the sill, which is always DIFFER index 0.
    if (obj.get(new DataKey(new object[] {"TRANSOM","DIFFER",0}))!=null)
        obj.lobjGet(new object[] {"TRANSOM","DIFFER",0,"WIDTH"},ref sillWidth);
    else
        obj.lobjGet(new object[] {"TRANSOM","SILL","WIDTH"},ref sillWidth);




    //------------------------------------------------------------------
    double  m_width = 0;
    double  ml_width = 0;
    double  mr_width = 0;

    // Generic outer member width. The left (DIFFER 0) and right (DIFFER nmp) members fall back to
    // it when they have no override of their own.
    obj.lobjGet(new object[] {"MULLION","OUT","WIDTH"},ref m_width);

    if (obj.get(new DataKey(new object[] {"MULLION","DIFFER",0}))!=null)
        obj.lobjGet(new object[] {"MULLION","DIFFER",0,"WIDTH"},ref ml_width);
    else
        ml_width = m_width;

    if (obj.get(new DataKey(new object[] {"MULLION","DIFFER",nmp}))!=null)
        obj.lobjGet(new object[] {"MULLION","DIFFER",nmp,"WIDTH"},ref mr_width);
    else
        mr_width = m_width;



    //-----------------------------------------------------------------
    double  headGap,
            sillGap,
            leftGap,
            rightGap;

    headGap = 0.0;sillGap = 0.0;leftGap = 0.0;rightGap = 0.0;

    // Gaps between the rough opening and the frame, one per edge. All four default to 0 when
    // missing.
    obj.lobjGet(new object[] {"GAP","HEAD"},ref headGap);
    obj.lobjGet(new object[] {"GAP","SILL"},ref sillGap);
    obj.lobjGet(new object[] {"GAP","LEFT"},ref leftGap);
    obj.lobjGet(new object[] {"GAP","RIGHT"},ref rightGap);



    //-----------------------------------------------------------------
    // Rohbau-Abmessungen
    rough_height = 0;rough_width = 0;
    // Rough opening size. The splice lines and the receptor cut boxes span from 0 up to these
    // values.
    obj.lobjGet(new object[] {"ROUGH","HEIGHT"},ref rough_height);obj.lobjGet(new object[] {"ROUGH","WIDTH"},ref rough_width);



    //-----------------------------------------------------------------
    // Nebenprofile
    rh=false;rs=false;rl=false;rr=false;                       // Flags

    rht=0.0;rst=0.0;rlt=0.0;rrt=0.0;
    rhd=0.0;rsd=0.0;rld=0.0;rrd=0.0;


    // Each receptor flag gates whether that edge's DEDUCTION and WIDTH are read. A disabled edge
    // keeps 0 for both, so the offsets below leave that edge alone.
    obj.lobjGet(new object[] {"RECEPTOR","HEAD","NBR"},ref rh);
    obj.lobjGet(new object[] {"RECEPTOR","SILL","NBR"},ref rs);
    obj.lobjGet(new object[] {"RECEPTOR","LEFT","NBR"},ref rl);
    obj.lobjGet(new object[] {"RECEPTOR","RIGHT","NBR"},ref rr);

    if (rh) {
        obj.lobjGet(new object[] {"RECEPTOR","HEAD","DEDUCTION"},ref rhd);
        obj.lobjGet(new object[] {"RECEPTOR","HEAD","WIDTH"},ref rht);
    }
    if (rs) {
        obj.lobjGet(new object[] {"RECEPTOR","SILL","DEDUCTION"},ref rsd);
        obj.lobjGet(new object[] {"RECEPTOR","SILL","WIDTH"},ref rst);
    }
    if (rl) {
        obj.lobjGet(new object[] {"RECEPTOR","LEFT","DEDUCTION"},ref rld);
        obj.lobjGet(new object[] {"RECEPTOR","LEFT","WIDTH"},ref rlt);
    }
    if (rr) {
        obj.lobjGet(new object[] {"RECEPTOR","RIGHT","DEDUCTION"},ref rrd);
        obj.lobjGet(new object[] {"RECEPTOR","RIGHT","WIDTH"},ref rrt);
    }


    //--------------------------------------------------------------
    VertexArray rgnOutline = cpl_front_calc_outl(obj,false);
    // The unreduced rough outline is stored as ROUGH VL before any gap is applied.
    dnot.set(new object[] {"ROUGH","VL"},rgnOutline);


    //--------------------------------------------------------------
    rgnOutline = new VertexArray(rgnOutline);
    // The four offset values are given in the order sill, right, head, left, which matches how
    // edges 0..3 are used later as vSill, vRight, vHead and vLeft. Negative values apply each gap
    // to its edge. rgnOutline is reassigned here, so every later use of it, including the receptor
    // edges, sees the gap-reduced outline.
    rgnOutline.offset(new double[] {-sillGap,-rightGap,-headGap,-leftGap});

    VertexArray rgnOutline_Extended = new VertexArray(rgnOutline);
    // Receptor deductions are applied on top of the gaps, again in sill, right, head, left order.
    // The result, stored as FRAME VL, is the reference outline for mitres, member clipping and the
    // hidden/visible split.
    rgnOutline_Extended.offset(new double[] {-rsd,-rrd,-rhd,-rld});

    dnot.set(new object[] {"FRAME","VL"},rgnOutline_Extended);


    //---------------------------------------------------------------
    bool headMitreLeft = false, headCutLeft = false;
    obj.lobjGet(new object[] {"TRANSOM","HEAD","MITRE","LEFT"},ref headMitreLeft);
    head_iend = null;
    // The helper can report a cut through headCutLeft and return an end line in head_iend. That
    // line is kept only if the cut flag came back true or the MITRE LEFT flag is set; otherwise
    // the head's left end falls back to the mullion edge.
    cpl_front_head_mitre(obj,rgnOutline_Extended,"LEFT",ref headCutLeft,ref head_iend);
    if (!headCutLeft && !headMitreLeft) head_iend = null;

    //---------------------------------------------------------------
    bool headMitreRight = false, headCutRight = false;
    obj.lobjGet(new object[] {"TRANSOM","HEAD","MITRE","RIGHT"},ref headMitreRight);
    head_oend = null;
    // Right end of the head, with the same keep-or-drop rule as the left end.
    cpl_front_head_mitre(obj,rgnOutline_Extended,"RIGHT",ref headCutRight,ref head_oend);
    if (!headCutRight && !headMitreRight) head_oend = null;

    //--------------------------------------------------------------
    bool sillMitreLeft = false, sillMitreRight = false;
    obj.lobjGet(new object[] {"TRANSOM","SILL","MITRE","LEFT"},ref sillMitreLeft);
    obj.lobjGet(new object[] {"TRANSOM","SILL","MITRE","RIGHT"},ref sillMitreRight);

    sill_iend = null;
    sill_oend = null;

    // The sill mitre lines are computed on the extended outline with its sill edge moved by
    // sillBarDist. Unlike the head, each end is computed only when its mitre flag is set, so
    // sill_iend and sill_oend otherwise stay null.
    VertexArray pst_s= new VertexArray(rgnOutline_Extended);
    pst_s.offset(new double[] {-sillBarDist,0,0,0});
    if (sillMitreLeft)
        cpl_front_sill_mitre(obj,pst_s,"LEFT",ref sill_iend);
    if (sillMitreRight)
        cpl_front_sill_mitre(obj,pst_s,"RIGHT",ref sill_oend);

    //--------------------------------------------------------------
    VertexArray re_out= new VertexArray(rgnOutline_Extended);
    // re_out moves the sill edge by half the sill width plus the inset, only for a store sill, and
    // the head edge by half the head width, only for a store head. For a store sill, edge 0 of
    // re_out is then the sill axis. Example: sillWidth 60 and sillBarDist 10 give an offset of
    // -40.
    re_out.offset(new double[] {
        bt && bs ? - 0.5 * sillWidth - sillBarDist : 0 ,0,
        bh && bf ? - 0.5 * headWidth :0 ,0});

    VertexArray transom_out= new VertexArray(re_out);

    // The closed copy is what each mullion axis is intersected with, so the mullion ends come out
    // at the sill and head axes when those are store members, and at the frame edges otherwise.
    transom_out.close(true);


    //--------------------------------------------------------------
    // splicex, splicey, splicez


    splicex = new double[0];  splicey = new double[0]; splicez = new double[0];

    // lobjGet returns whether the entry was found. Zero positions are removed, then the rest is
    // sorted ascending so the splits run in order along each member.
    if (obj.lobjGet(new object[] {"ROUGH","SPLICE","HOR"},ref splicex) && splicex.Length > 0) {
        splicex = CplArray.Remove(splicex,0.0);
        Array.Sort(splicex);
    }

    // Head splice positions are read only for a store head (bf), and sill splice positions only
    // for a store sill (bs). In every other case the arrays stay empty.
    if ( bf && obj.lobjGet(new object[] {"ROUGH","SPLICE","HEAD"},ref splicey) && splicey.Length > 0) {
        splicey = CplArray.Remove(splicey,0.0);
        Array.Sort(splicey);
    }

    if ( bs && obj.lobjGet(new object[] {"ROUGH","SPLICE","SILL"},ref splicez) && splicez.Length > 0) {
        splicez = CplArray.Remove(splicez,0.0);
        Array.Sort(splicez);
    }

    for (int i=0;i<splicex.Length;i++) {
        double sy = splicex[i];
        // Each horizontal splice is stored as its height and as a full-width line from x = 0 to
        // rough_width at that height. The same splicex array is also passed to every mullion
        // calculation.
        Vertex vx = new Vertex(new Point3d(0.0,sy),new Point3d(rough_width,sy));
        dnot.set(new object[] {"ROUGH","SPLICE","HOR",i,"HEIGHT"},sy);
        dnot.set(new object[] {"ROUGH","SPLICE","HOR",i,"VX"},vx);
    }



    //------------------------------------------------------------------------
    double sillAxisOff = bt ? 0.5*sillWidth : 0.0;
    // sillAxisOff is the distance from the extended outline's sill edge to the sill axis, and
    // sillFullOff is the distance to its inner face. The inset is added only for a store sill.
    // Example: bt, bs, sillWidth 60 and sillBarDist 10 give 40 and 70.
    if (bs) sillAxisOff += sillBarDist;
    // Head equivalents: the inset counts only for a non-store head. Example: headWidth 50, not
    // store, headBarDist 10 gives headAxisOff = 25 + 10 = 35 and headFullOff = 60.
    double headAxisOff = bh ? 0.5*headWidth + (bf ? 0.0 : headBarDist) : 0.0;
    double sillFullOff = bt ? sillWidth : 0.0;
    if (bs) sillFullOff += sillBarDist;
    double headFullOff = bh ? headWidth + (bf ? 0.0 : headBarDist) : 0.0;

    // maxY is read from the extents of re_out. It sets the top of every mullion axis and, added to
    // originY, the head origin.
    double maxY = Cpl_Net.Main.gVlExtmaxY(re_out);
    // The first mullion axis lies half the left member width inside the left gap and deduction.
    // Example: leftGap 10, rld 5, ml_width 50 give originX = 40.
    double originX = leftGap + rld + 0.5*ml_width;
    // originY is raised to the sill axis only for a store sill. With any other sill it sits on the
    // extended outline's sill edge, and the sill branch below moves its own axis up from this
    // point.
    double originY = sillGap + rsd + (bt && bs ? 0.5*sillWidth + sillBarDist : 0.0);
    Point3d sillOrigin = new Point3d(originX,originY);
    Point3d headOrigin = new Point3d(originX,originY + maxY);

    //------------------------------------------------------------------------
    // Pfosten
    ArrayList sillNot = cpl_front_cell_sill_not(obj);
    // posX accumulates the spacings: member 0 sits at originX, and member i adds MULLION INT DIST
    // i-1. Example: originX 40 with spacings 1000 and 1200 puts the members at 40, 1040 and 2240.
    double posX = originX;
    for (int i=0;i<=nmp;i++) {
        double dist = 0.0;
        if (i!=0)
            obj.lobjGet(new object[] {"MULLION","INT","DIST",i-1},ref dist);
        posX += dist;
        Vertex axis = new Vertex(new Point3d(posX,0.0),new Point3d(posX,originY + maxY));
        // The vertical axis line runs from y = 0 to originY + maxY and is cut with the closed
        // transom_out outline to find where the member meets the sill and head axes or edges.
        Point3dArray pts = transom_out.intersectWith(new VertexArray(axis),VertexIntFlag.Segment);
        // Written out, toFrame is true when member 0 borders excluded cell 0, when the last member
        // borders excluded cell i-1, or when both cells next to an interior member are excluded.
        // In those cases the axis is also taken down to the frame's sill edge instead of stopping
        // at the sill.
        bool toFrame = !((i!=0 || !sillNot.Contains(0))
                      && (i!=nmp || !sillNot.Contains(i-1))
                      && (!sillNot.Contains(i) || !sillNot.Contains(i-1)));
        if (toFrame) {
            Point3d pt = new Point3d();
            // If the axis does not meet the extended outline's sill edge near its lower end, that
            // lower end itself is appended instead.
            if (!axis.intNear(rgnOutline_Extended.getVertex(0),axis.p1,ref pt)) pt = axis.p1;
            pts.append(pt);
        }
        // Points are sorted with the angle argument 0.5π, matching the vertical axis, so the first
        // and last points are used as the ends of the member extent passed on.
        pts.sort(0.5*Math.PI);
        Vertex ext = new Vertex(pts.getPt(0),pts.getPt(pts.len()-1));
        // This is the only call before the transom loop that receives dnot. The MULLION j AXIS0
        // and WIDTH entries read by the transom, head and sill loops therefore come from here, so
        // this loop must stay first.
        cpl_front_calc_mullion(obj,ref dnot,i,axis,new VertexArray(ext),splicex,head_iend,head_oend,sill_iend,sill_oend);
    }


    //-----------------------------------------------------------------------
    VertexArray inl_center= new VertexArray(rgnOutline_Extended);
    // inl_center is the extended outline reduced to the axis lines of the sill, head and outer
    // members. Transom axes are trimmed against it, which keeps them between those axes.
    inl_center.offset(new double[] {-sillAxisOff,-0.5*mr_width,-headAxisOff,-0.5*ml_width});

    VertexArray inl_outl= new VertexArray(rgnOutline_Extended);
    // inl_outl is reduced to the inner faces of those members. Each transom's band is clipped to
    // it, so no piece reaches into the surrounding members.
    inl_outl.offset(new double[] {-sillFullOff,-mr_width,-headFullOff,-ml_width});

    //---------------------------------------------------------
    // Riegel
    double posY = originY;
    // These scalars are shared by the transom, head and sill sections. Each section resets or
    // reloads them before use, because stale values from the previous section would otherwise be
    // stored.
    double width_t, depth_t, gap, glass, splice;
    for (int i=0;i<nt;i++) {
        double dist = 0.0;
        // A per-index spacing overrides DIST0. Example: only DIST0 = 1000 with nt = 2 places the
        // two transoms at originY + 1000 and originY + 2000, because posY accumulates.
        if (!obj.lobjGet(new object[] {"TRANSOM","INT","DIST",i},ref dist))
            obj.lobjGet(new object[] {"TRANSOM","INT","DIST0"},ref dist);

        posY += dist;

        Point3d origin = new Point3d(originX,posY);
        splice = 0.0; width_t = 0.0; depth_t = 0.0; gap = 0.0;

        // The INT SPLICE value widens the gap at both ends of every bay piece. It is read once and
        // applies to all interior members, including those with DIFFER overrides.
        obj.lobjGet(new object[] {"TRANSOM","INT","SPLICE"},ref splice);

        // DIFFER i+1 overrides width, depth and gap for the i-th interior member, because DIFFER
        // index 0 is used for the sill.
        if (obj.get(new DataKey(new object[] {"TRANSOM","DIFFER",i+1}))!=null) {
            obj.lobjGet(new object[] {"TRANSOM","DIFFER",i+1,"WIDTH"},ref width_t);
            obj.lobjGet(new object[] {"TRANSOM","DIFFER",i+1,"DEPTH"},ref depth_t);
            obj.lobjGet(new object[] {"TRANSOM","DIFFER",i+1,"GAP"},ref gap);
        } else {
            obj.lobjGet(new object[] {"TRANSOM","INT","WIDTH"},ref width_t);
            obj.lobjGet(new object[] {"TRANSOM","INT","DEPTH"},ref depth_t);
            obj.lobjGet(new object[] {"TRANSOM","INT","GAP"},ref gap);
        }

        // Glass value is the member width less a gap on both sides. Example: width 60 and gap 5
        // give 50.
        glass = width_t - 2*gap;

        // One piece per bay: bay j lies between mullions j and j+1, so j runs to nm inclusive,
        // which gives nm + 1 pieces per row.
        for (int j=0;j<=nm;j++) {
            double dm = 0.0;
            Vertex axisL = new Vertex();
            dnot.get(new object[] {"MULLION",j,"AXIS0"},ref axisL);
            dnot.get(new object[] {"MULLION",j,"WIDTH"},ref dm);
            // Each end edge is the mullion axis moved by half its width plus the splice, toward
            // the bay. Example: dm 50 and splice 2 place edgeL 27 to the right of the axis, and
            // edgeR 27 to the left of the next axis.
            Vertex edgeL = new Vertex(axisL).offset(splice + 0.5 * dm);
            Vertex axisR = new Vertex();
            dnot.get(new object[] {"MULLION",j+1,"AXIS0"},ref axisR);
            dnot.get(new object[] {"MULLION",j+1,"WIDTH"},ref dm);
            Vertex edgeR = new Vertex(axisR).offset(-(splice + 0.5 * dm));

            Point3d ptL = new Point3d();
            Point3d ptR = new Point3d();
            // The horizontal line through origin is intersected with each mullion axis to give
            // AXIS0, the untrimmed axis between the two member axes.
            Cpl_Net.Main.inters(origin,origin.move(new Vector3d(1.0,0.0)),axisL.p1,axisL.p2,false,ref ptL);
            Cpl_Net.Main.inters(origin,origin.move(new Vector3d(1.0,0.0)),axisR.p1,axisR.p2,false,ref ptR);
            Vertex axis0 = new Vertex(ptL,ptR);
            Vertex axis = new Vertex(axis0);
            int? error = null;

            // Trimming rules against inl_center: two hits replace both ends; with one hit, the end
            // that lies outside is moved to the hit. A hit with both ends outside sets error 1,
            // and no hit leaves the axis as it is.
            Point3dArray pts = inl_center.intersectWith(new VertexArray(axis),VertexIntFlag.Segment);
            if (pts.len() > 0) {
                pts.sort(0.0);
                if (pts.len() == 2)
                    axis = new Vertex(pts.getPt(0),pts.getPt(1));
                else if (Cpl_Net.Main.gVlPtInside(inl_center,axis.p2,false))
                    axis.setStartPoint(pts.getPt(0));
                else if (Cpl_Net.Main.gVlPtInside(inl_center,axis.p1,false))
                    axis.setEndPoint(pts.getPt(0));
                else if (!Cpl_Net.Main.gVlPtInside(inl_center,axis.p1) && !Cpl_Net.Main.gVlPtInside(inl_center,axis.p2))
                    error = 1;
            }

            VertexArray region = new VertexArray();
            if (!error.HasValue) {
                Vertex upper = new Vertex(axis);
                Vertex lower = new Vertex(axis);
                // The upper and lower lines are the axis moved by ±half the member width. Their
                // crossings with edgeL and edgeR give up to four corners of the piece.
                upper.offset(0.5*width_t);
                lower.offset(-0.5*width_t);
                Point3dArray corners = new Point3dArray();
                Point3d lowL = null;
                Point3d lowR = null;
                Point3d upR = null;
                Point3d upL = null;
                if (Cpl_Net.Main.inters(lower.p1,lower.p2,edgeL.p1,edgeL.p2,false,ref lowL) && lowL!=null) corners.append(lowL);
                if (Cpl_Net.Main.inters(upper.p1,upper.p2,edgeL.p1,edgeL.p2,false,ref upL) && upL!=null) corners.append(upL);
                if (Cpl_Net.Main.inters(upper.p1,upper.p2,edgeR.p1,edgeR.p2,false,ref upR) && upR!=null) corners.append(upR);
                if (Cpl_Net.Main.inters(lower.p1,lower.p2,edgeR.p1,edgeR.p2,false,ref lowR) && lowR!=null) corners.append(lowR);
                if (corners.len() > 0) {
                    // The corners form a closed outline that is then intersected with inl_outl. If
                    // that intersection fails or is empty, the region is emptied, so AXIS and VLL
                    // are not written for this piece.
                    region.fromPoints(corners,true);
                    Vertex3Array sect = new Vertex3Array();
                    if (Cpl_Net.Main.gRegionSect(new Vertex2Array(inl_outl),new Vertex2Array(region),ref sect) && sect.len() > 0)
                        region = sect.getVertex2Array(0).getVertexArray(0);
                    else
                        region.setLogicalLength(0);
                }
            }

            if (region.len() > 0)
                dnot.set(new object[] {"TRANSOM",j,i,"AXIS"},new VertexArray(axis));
            // AXIS0, width, depth and glass are written for every piece, even one with an error or
            // an empty region. Consumers need to test for AXIS or VLL.
            dnot.set(new object[] {"TRANSOM",j,i,"AXIS0"},axis0);
            if (region.len() > 0)
                dnot.set(new object[] {"TRANSOM",j,i,"VLL"},new Vertex2Array(region));
            dnot.set(new object[] {"TRANSOM",j,i,"WIDTH"},width_t);
            dnot.set(new object[] {"TRANSOM",j,i,"DEPTH"},depth_t);
            dnot.set(new object[] {"TRANSOM",j,i,"GLASS"},glass);
            // The ERROR entry exists only when the trimming found the axis crossing the outline
            // with both ends outside.
            if (error.HasValue)
                dnot.set(new object[] {"TRANSOM",j,i,"ERROR"},error.Value);
            // Bar and glazing items are copied from the generic INT entries for every piece.
            // DIFFER overrides change only width, depth and gap.
            dnot.set(new object[] {"TRANSOM",j,i,"BAR","OBJ"},obj.get(new DataKey(new object[] {"TRANSOM","INT","BAR","OBJ"})));
            dnot.set(new object[] {"TRANSOM",j,i,"BAR","PARM"},obj.get(new DataKey(new object[] {"TRANSOM","INT","BAR","PARM"})));
            dnot.set(new object[] {"TRANSOM",j,i,"GLAZING","OBJ"},obj.get(new DataKey(new object[] {"TRANSOM","INT","GLAZING","OBJ"})));
            dnot.set(new object[] {"TRANSOM",j,i,"GLAZING","PARM"},obj.get(new DataKey(new object[] {"TRANSOM","INT","GLAZING","PARM"})));
        }
    }


    //-----------------------------------------------------------------------
    // Kopf
    VertexArray rgnHead = new VertexArray(rgnOutline_Extended);
    // The head clipping outline: for a store head, only the sill entry is set, to the larger outer
    // width, and the sides are kept. Otherwise the sides move in by half the outer widths. The
    // head moves by headAxisOff whenever a head exists.
    rgnHead.offset(new double[] {
        bf ? Math.Max(mr_width,ml_width) : 0.0,
        bf ? 0.0 : -0.5*mr_width,
        bh ? -headAxisOff : 0.0,
        bf ? 0.0 : -0.5*ml_width});
    // headLine is the head edge (index 2) of that outline, reversed. Every head axis in all three
    // head branches is cut from it.
    Vertex headLine = rgnHead.getVertex(2).revert();
    Point3dArray spliceHits = new Point3dArray();
    for (int i=0;i<splicey.Length;i++) {
        double sx = splicey[i];
        // Each head splice position becomes a vertical line over the full rough height, and only
        // one that crosses headLine is kept. Its hit point is gathered for splitting the head
        // axes.
        Vertex vx = new Vertex(new Point3d(sx,0.0),new Point3d(sx,rough_height));
        Point3dArray hits = headLine.intersectWith(vx,VertexIntFlag.Segment);
        if (hits.len() > 0) {
            Point3d pt = hits.getPt(0);
            spliceHits.append(pt);
            // The stored splice line runs three head widths below and above the hit, 6 × headWidth
            // in total (300 for a head width of 50). It is cut against glass regions in the
            // per-bay branch.
            vx = new Vertex(pt.move(new Vector3d(0.0,-3.0*headWidth)),pt.move(new Vector3d(0.0,3.0*headWidth)));
            dnot.set(new object[] {"ROUGH","SPLICE","HEAD",i,"VX"},vx);
            dnot.set(new object[] {"ROUGH","SPLICE","HEAD",i,"X"},sx);
        }
    }

    // Reset so that with no head every stored HEAD value is 0, and so no sill or transom values
    // carry over.
    width_t = 0.0; gap = 0.0; depth_t = 0.0; glass = 0.0; splice = 0.0;
    if (bh) {
        width_t = headWidth;
        // Gap and depth follow the same DIFFER ntp override as the head width read earlier.
        if (obj.get(new DataKey(new object[] {"TRANSOM","DIFFER",ntp}))!=null) {
            obj.lobjGet(new object[] {"TRANSOM","DIFFER",ntp,"GAP"},ref gap);
            obj.lobjGet(new object[] {"TRANSOM","DIFFER",ntp,"DEPTH"},ref depth_t);
        } else {
            obj.lobjGet(new object[] {"TRANSOM","HEAD","GAP"},ref gap);
            obj.lobjGet(new object[] {"TRANSOM","HEAD","DEPTH"},ref depth_t);
        }
        glass = width_t - 2*gap;
        // The head splice shortens the per-bay pieces only for a non-store head. The single store
        // head keeps 0.
        if (!bf)
            obj.lobjGet(new object[] {"TRANSOM","HEAD","SPLICE"},ref splice);
    }

    if (bh && bf) {
        // Store head: one continuous member, indexed 0. Its axis is trimmed to the extended
        // outline only when exactly two crossings exist, then split at every splice hit.
        Vertex axis = new Vertex(headLine);
        VertexArray axisSplit = new VertexArray(axis);
        Point3dArray pts = rgnOutline_Extended.intersectWith(new VertexArray(axis),VertexIntFlag.Segment);
        if (pts.len() == 2) {
            pts.sort(0.0);
            axis.setStartPoint(pts.getPt(0));
            axis.setEndPoint(pts.getPt(1));
            axisSplit = new VertexArray(axis);
        }
        if (spliceHits.len() > 0) axisSplit = Cpl_Net.Main.gVlSplit(axisSplit,spliceHits);
        ArrayList ext = Cpl_Net.Main.gVlExtmax(axisSplit);
        // AXIS0 is a horizontal line at ext[1].y, running from ext[0].x to ext[1].x, built from
        // the two points returned by gVlExtmax for the split axis.
        Vertex axis0 = new Vertex(new Point3d(((Point3d)ext[0]).x,((Point3d)ext[1]).y),new Point3d(((Point3d)ext[1]).x,((Point3d)ext[1]).y));
        // The helper gets the end lines from the head mitre step and the extended outline. The
        // AXIS entry is set right after this call, with the split axis.
        cpl_front_calc_transom(obj,ref dnot,"HEAD",0,axisSplit,width_t,head_iend,head_oend,rgnOutline_Extended);
        dnot.set(new object[] {"HEAD",0,"AXIS"},axisSplit);
        dnot.set(new object[] {"HEAD",0,"AXIS0"},axis0);
        dnot.set(new object[] {"HEAD",0,"WIDTH"},width_t);
        dnot.set(new object[] {"HEAD",0,"GLASS"},glass);
        dnot.set(new object[] {"HEAD",0,"DEPTH"},depth_t);
        dnot.set(new object[] {"HEAD",0,"BAR","OBJ"},obj.get(new DataKey(new object[] {"TRANSOM","HEAD","BAR","OBJ"})));
        dnot.set(new object[] {"HEAD",0,"BAR","PARM"},obj.get(new DataKey(new object[] {"TRANSOM","HEAD","BAR","PARM"})));
        dnot.set(new object[] {"HEAD",0,"GLAZING","OBJ"},obj.get(new DataKey(new object[] {"TRANSOM","HEAD","GLAZING","OBJ"})));
        dnot.set(new object[] {"HEAD",0,"GLAZING","PARM"},obj.get(new DataKey(new object[] {"TRANSOM","HEAD","GLAZING","PARM"})));
    } else if (bh) {
        double inset = 0.0;
        obj.lobjGet(new object[] {"TRANSOM","HEAD","INSET"},ref inset);
        Point3d headPos = new Point3d(headOrigin);
        // Non-store head: the reference height sits below headOrigin by the inset plus half the
        // head width. Only the AXIS0 of each bay piece is measured along it.
        headPos.y -= inset + 0.5*headWidth;
        for (int j=0;j<nmp;j++) {
            double dm = 0.0;
            Vertex axisL = new Vertex();
            dnot.get(new object[] {"MULLION",j,"AXIS0"},ref axisL);
            dnot.get(new object[] {"MULLION",j,"WIDTH"},ref dm);
            Vertex edgeL = new Vertex(axisL).offset(splice + 0.5 * dm);
            Vertex axisR = new Vertex();
            dnot.get(new object[] {"MULLION",j+1,"AXIS0"},ref axisR);
            dnot.get(new object[] {"MULLION",j+1,"WIDTH"},ref dm);
            Vertex edgeR = new Vertex(axisR).offset(-(splice + 0.5 * dm));

            Point3d ptL = new Point3d();
            Point3d ptR = new Point3d();
            Cpl_Net.Main.inters(headPos,headPos.move(new Vector3d(1.0,0.0)),axisL.p1,axisL.p2,false,ref ptL);
            Cpl_Net.Main.inters(headPos,headPos.move(new Vector3d(1.0,0.0)),axisR.p1,axisR.p2,false,ref ptR);
            Vertex axis0 = new Vertex(ptL,ptR);

            // The actual bay axis is headLine cut between its crossings with the two mullion axes.
            // A missing crossing falls back to a headLine endpoint.
            Point3dArray hits = headLine.intersectWith(axisL,VertexIntFlag.Segment);
            if (hits.len() > 0) ptL = hits.getPt(0); else ptL = new Point3d(headLine.p1);
            hits = headLine.intersectWith(axisR,VertexIntFlag.Segment);
            if (hits.len() > 0) ptR = hits.getPt(0); else ptR = new Point3d(headLine.p1);
            Vertex axis = Cpl_Net.Main.gVlCut(new VertexArray(headLine),ptL,ptR).getVertex(0);

            Vertex upper = new Vertex(axis);
            Vertex lower = new Vertex(axis);
            upper.offset(0.5*width_t);
            lower.offset(-0.5*width_t);
            // At the outer bays the head mitre end lines, where present, replace the mullion edges
            // as the piece ends.
            if (j==0 && head_iend!=null) edgeL = new Vertex(head_iend);
            if (j==nm && head_oend!=null) edgeR = new Vertex(head_oend);

            Point3d lowL = new Point3d();
            Point3d lowR = new Point3d();
            Point3d upR = new Point3d();
            Point3d upL = new Point3d();
            // When an intNear lookup finds no crossing near the given point, the corner falls back
            // to the lower line's matching end.
            if (!edgeL.intNear(lower,lower.p1,ref lowL)) lowL = lower.p1;
            if (!edgeR.intNear(lower,lower.p2,ref lowR)) lowR = lower.p2;
            if (!edgeR.intNear(upper,upper.p2,ref upR)) upR = lower.p2;
            if (!edgeL.intNear(upper,upper.p1,ref upL)) upL = lower.p1;

            Vertex side1 = new Vertex(upper);
            Vertex side2 = new Vertex(edgeR);
            Vertex side3 = new Vertex(lower);
            Vertex side4 = new Vertex(edgeL);
            // Setting the endpoints and reversing sides 3 and 4 gives the loop lowL → lowR → upR →
            // upL → lowL. Its orientation is then set before clipping to the extended outline.
            side1.setStartPoint(lowL).setEndPoint(lowR);
            side2.setStartPoint(lowR).setEndPoint(upR);
            side3.setStartPoint(upL).setEndPoint(upR);
            side3.revert();
            side4.setStartPoint(lowL).setEndPoint(upL);
            side4.revert();
            VertexArray region = new VertexArray(side1);
            region.append(side2);
            region.append(side3);
            region.append(side4);
            Cpl_Net.Main.gVlOrientSet(ref region);
            Vertex3Array sect = new Vertex3Array();
            // If the intersection fails or is empty, the unclipped quadrilateral is kept, unlike
            // the transom pieces, which are emptied.
            if (Cpl_Net.Main.gRegionSect(new Vertex2Array(rgnOutline_Extended),new Vertex2Array(region),ref sect) && sect.len() > 0)
                region = sect.getVertex2Array(0).getVertexArray(0);

            VertexArray axisSplit = new VertexArray(axis);
            Vertex2Array glassRegions = new Vertex2Array(region);
            if (spliceHits.len() > 0) axisSplit = Cpl_Net.Main.gVlSplit(axisSplit,spliceHits);

            // Only the splice lines stored above, one per splice that actually met headLine, are
            // used to cut this bay's glass region.
            DataItem spliceDir = dnot.get(new DataKey(new object[] {"ROUGH","SPLICE","HEAD"}));
            object[] spliceKeys = new object[0];
            if (spliceDir!=null && spliceDir.isDir()) spliceDir.getKeyList(ref spliceKeys);
            for (int k=0;k<spliceKeys.Length;k++) {
                Vertex spliceVx = new Vertex();
                if (!dnot.get(new object[] {"ROUGH","SPLICE","HEAD",spliceKeys[k],"VX"},ref spliceVx)) continue;
                Point3dArray cut = axis.intersectWith(spliceVx,VertexIntFlag.Segment);
                // A splice is used only if it crosses this bay's axis exactly once, so a piece
                // gets only the splices that fall inside its span.
                if (cut.len() != 1) continue;
                // wTan gives the axis direction at the crossing, and the splice line is turned by
                // it about that point. For a horizontal axis the value is zero and the line stays
                // as it was.
                double tan = axis.wTan(cut.getPt(0));
                spliceVx.rotate(tan,cut.getPt(0));
                for (int l=0;l<glassRegions.len();l++) {
                    if (glassRegions.getVertexArray(l).intersectWith(new VertexArray(spliceVx),VertexIntFlag.Segment).len() > 0) {
                        Vertex2Array piece = new Vertex2Array(glassRegions.getVertexArray(l));
                        // The first piece that the line crosses is replaced by its slice on one
                        // side, and the slice on the other side is inserted right after it. Only
                        // that one piece is cut per splice, because of the break.
                        glassRegions.setVertexArrayAt(l,Cpl_Net.Main.gRegionSlice(piece,spliceVx.reverse()).getVertexArray(0));
                        glassRegions.insertAt(l+1,Cpl_Net.Main.gRegionSlice(piece,spliceVx).getVertexArray(0));
                        break;
                    }
                }
            }

            dnot.set(new object[] {"HEAD",j,"AXIS"},axisSplit);
            dnot.set(new object[] {"HEAD",j,"AXIS0"},axis0);
            dnot.set(new object[] {"HEAD",j,"VLL"},glassRegions);
            dnot.set(new object[] {"HEAD",j,"WIDTH"},width_t);
            dnot.set(new object[] {"HEAD",j,"DEPTH"},depth_t);
            dnot.set(new object[] {"HEAD",j,"GLASS"},glass);
            dnot.set(new object[] {"HEAD",j,"BAR","OBJ"},obj.get(new DataKey(new object[] {"TRANSOM","HEAD","BAR","OBJ"})));
            dnot.set(new object[] {"HEAD",j,"BAR","PARM"},obj.get(new DataKey(new object[] {"TRANSOM","HEAD","BAR","PARM"})));
            dnot.set(new object[] {"HEAD",j,"GLAZING","OBJ"},obj.get(new DataKey(new object[] {"TRANSOM","HEAD","GLAZING","OBJ"})));
            dnot.set(new object[] {"HEAD",j,"GLAZING","PARM"},obj.get(new DataKey(new object[] {"TRANSOM","HEAD","GLAZING","PARM"})));
        }
    } else {
        // No head: only AXIS and AXIS0 are stored per bay, and width, depth and glass are all 0
        // from the reset above.
        for (int j=0;j<nmp;j++) {
            Vertex axisL = new Vertex();
            dnot.get(new object[] {"MULLION",j,"AXIS0"},ref axisL);
            Vertex axisR = new Vertex();
            dnot.get(new object[] {"MULLION",j+1,"AXIS0"},ref axisR);

            Point3d ptL = new Point3d();
            Point3d ptR = new Point3d();
            Cpl_Net.Main.inters(headOrigin,headOrigin.move(new Vector3d(1.0,0.0)),axisL.p1,axisL.p2,false,ref ptL);
            Cpl_Net.Main.inters(headOrigin,headOrigin.move(new Vector3d(1.0,0.0)),axisR.p1,axisR.p2,false,ref ptR);
            Vertex axis0 = new Vertex(ptL,ptR);

            Point3dArray hits = headLine.intersectWith(axisL,VertexIntFlag.Segment);
            if (hits.len() > 0) ptL = hits.getPt(0); else ptL = headLine.p1;
            hits = headLine.intersectWith(axisR,VertexIntFlag.Segment);
            // Here a missing right crossing falls back to headLine.p2, so the cut runs to the far
            // end of the line.
            if (hits.len() > 0) ptR = hits.getPt(0); else ptR = headLine.p2;
            Vertex axis = Cpl_Net.Main.gVlCut(new VertexArray(headLine),ptL,ptR).getVertex(0);

            dnot.set(new object[] {"HEAD",j,"AXIS"},new VertexArray(axis));
            dnot.set(new object[] {"HEAD",j,"AXIS0"},axis0);
            dnot.set(new object[] {"HEAD",j,"WIDTH"},width_t);
            dnot.set(new object[] {"HEAD",j,"DEPTH"},depth_t);
            dnot.set(new object[] {"HEAD",j,"GLASS"},glass);
        }
    }


    //-----------------------------------------------------------------------
    // Fuss
    Vertex sillLine = new Vertex(re_out.getVertex(0));
    // The sill uses the same splice method as the head. sillLine is edge 0 of re_out, which for a
    // store sill is the sill axis.
    spliceHits = new Point3dArray();
    for (int i=0;i<splicez.Length;i++) {
        double sx = splicez[i];
        Vertex vx = new Vertex(new Point3d(sx,0.0),new Point3d(sx,rough_height));
        Point3dArray hits = sillLine.intersectWith(vx,VertexIntFlag.Segment);
        if (hits.len() > 0) {
            Point3d pt = hits.getPt(0);
            spliceHits.append(pt);
            // Sill splice lines also extend three member widths each way, and they are stored
            // under ROUGH SPLICE SILL.
            vx = new Vertex(pt.move(new Vector3d(0.0,-3.0*sillWidth)),pt.move(new Vector3d(0.0,3.0*sillWidth)));
            dnot.set(new object[] {"ROUGH","SPLICE","SILL",i,"VX"},vx);
            dnot.set(new object[] {"ROUGH","SPLICE","SILL",i,"X"},sx);
        }
    }

    width_t = 0.0; gap = 0.0; depth_t = 0.0; glass = 0.0; splice = 0.0;
    if (bt) {
        width_t = sillWidth;
        // The sill override is DIFFER 0, matching the sill width read earlier.
        if (obj.get(new DataKey(new object[] {"TRANSOM","DIFFER",0}))!=null) {
            obj.lobjGet(new object[] {"TRANSOM","DIFFER",0,"GAP"},ref gap);
            obj.lobjGet(new object[] {"TRANSOM","DIFFER",0,"DEPTH"},ref depth_t);
        } else {
            obj.lobjGet(new object[] {"TRANSOM","SILL","GAP"},ref gap);
            obj.lobjGet(new object[] {"TRANSOM","SILL","DEPTH"},ref depth_t);
        }
        glass = width_t - 2*gap;
        if (!bs)
            obj.lobjGet(new object[] {"TRANSOM","SILL","SPLICE"},ref splice);
    }

    // Store sill: one member along sillLine, split at the splice hits. Unlike the store head, its
    // axis is not trimmed to the outline, and its AXIS0 is the unsplit line.
    if (bt && bs) {
        VertexArray axisSplit = new VertexArray(sillLine);
        if (spliceHits.len() > 0) axisSplit = Cpl_Net.Main.gVlSplit(axisSplit,spliceHits);
        dnot.set(new object[] {"SILL",0,"AXIS"},axisSplit);
        dnot.set(new object[] {"SILL",0,"AXIS0"},sillLine);
        // No outline is passed for the sill, while the head call gets the extended outline.
        cpl_front_calc_transom(obj,ref dnot,"SILL",0,axisSplit,width_t,sill_iend,sill_oend,null);
        dnot.set(new object[] {"SILL",0,"WIDTH"},width_t);
        dnot.set(new object[] {"SILL",0,"GLASS"},glass);
        dnot.set(new object[] {"SILL",0,"DEPTH"},depth_t);
        dnot.set(new object[] {"SILL",0,"BAR","OBJ"},obj.get(new DataKey(new object[] {"TRANSOM","SILL","BAR","OBJ"})));
        dnot.set(new object[] {"SILL",0,"BAR","PARM"},obj.get(new DataKey(new object[] {"TRANSOM","SILL","BAR","PARM"})));
        dnot.set(new object[] {"SILL",0,"GLAZING","OBJ"},obj.get(new DataKey(new object[] {"TRANSOM","SILL","GLAZING","OBJ"})));
        dnot.set(new object[] {"SILL",0,"GLAZING","PARM"},obj.get(new DataKey(new object[] {"TRANSOM","SILL","GLAZING","PARM"})));
    } else if (bt) {
        Point3d sillPos = new Point3d(sillOrigin);
        // The non-store sill axis lies above sillOrigin by the inset plus half the sill width.
        // Example: sillOrigin.y 15, inset 10, width 60 give 55.
        sillPos.y += sillBarDist + 0.5*sillWidth;
        for (int j=0;j<nmp;j++) {
            double dm = 0.0;
            Vertex axisL = new Vertex();
            dnot.get(new object[] {"MULLION",j,"AXIS0"},ref axisL);
            dnot.get(new object[] {"MULLION",j,"WIDTH"},ref dm);
            Vertex edgeL = new Vertex(axisL).offset(splice + 0.5 * dm);
            Vertex axisR = new Vertex();
            dnot.get(new object[] {"MULLION",j+1,"AXIS0"},ref axisR);
            dnot.get(new object[] {"MULLION",j+1,"WIDTH"},ref dm);
            Vertex edgeR = new Vertex(axisR).offset(-(splice + 0.5 * dm));

            Point3d ptL = new Point3d();
            Point3d ptR = new Point3d();
            Cpl_Net.Main.inters(sillPos,sillPos.move(new Vector3d(1.0,0.0)),axisL.p1,axisL.p2,false,ref ptL);
            Cpl_Net.Main.inters(sillPos,sillPos.move(new Vector3d(1.0,0.0)),axisR.p1,axisR.p2,false,ref ptR);
            Vertex axis = new Vertex(ptL,ptR);

            Vertex upper = new Vertex(axis);
            Vertex lower = new Vertex(axis);
            upper.offset(0.5*width_t);
            lower.offset(-0.5*width_t);
            if (j==0 && sill_iend!=null) edgeL = new Vertex(sill_iend);
            if (j==nm && sill_oend!=null) edgeR = new Vertex(sill_oend);

            Point3d lowL = new Point3d();
            Point3d lowR = new Point3d();
            Point3d upR = new Point3d();
            Point3d upL = new Point3d();
            // All four corners are appended without checking the intersection results, so a failed
            // crossing keeps its point as newly constructed.
            Cpl_Net.Main.inters(lower.p1,lower.p2,edgeL.p1,edgeL.p2,false,ref lowL);
            Cpl_Net.Main.inters(lower.p1,lower.p2,edgeR.p1,edgeR.p2,false,ref lowR);
            Cpl_Net.Main.inters(upper.p1,upper.p2,edgeR.p1,edgeR.p2,false,ref upR);
            Cpl_Net.Main.inters(upper.p1,upper.p2,edgeL.p1,edgeL.p2,false,ref upL);
            Point3dArray corners = new Point3dArray();
            corners.append(lowL);
            corners.append(lowR);
            corners.append(upR);
            corners.append(upL);
            VertexArray region = new VertexArray();
            region.fromPoints(corners,true);
            Cpl_Net.Main.gVlOrientSet(ref region);
            Vertex3Array sect = new Vertex3Array();
            if (Cpl_Net.Main.gRegionSect(new Vertex2Array(rgnOutline_Extended),new Vertex2Array(region),ref sect) && sect.len() > 0)
                region = sect.getVertex2Array(0).getVertexArray(0);

            VertexArray axisSplit = new VertexArray(axis);
            Vertex2Array glassRegions = new Vertex2Array(region);
            if (spliceHits.len() > 0) axisSplit = Cpl_Net.Main.gVlSplit(axisSplit,spliceHits);

            DataItem spliceDir = dnot.get(new DataKey(new object[] {"ROUGH","SPLICE","SILL"}));
            object[] spliceKeys = new object[0];
            if (spliceDir!=null && spliceDir.isDir()) spliceDir.getKeyList(ref spliceKeys);
            for (int k=0;k<spliceKeys.Length;k++) {
                Vertex spliceVx = new Vertex();
                if (!dnot.get(new object[] {"ROUGH","SPLICE","SILL",spliceKeys[k],"VX"},ref spliceVx)) continue;
                for (int l=0;l<glassRegions.len();l++) {
                    Point3d extLow = new Point3d();
                    Point3d extHigh = new Point3d();
                    glassRegions.getVertexArray(l).extents(ref extLow,ref extHigh);
                    // Unlike the head, a sill splice cuts the first glass piece whose x extents
                    // strictly contain the splice line's x. No turn toward the axis is done.
                    if (extLow.x < spliceVx.p1.x && spliceVx.p1.x < extHigh.x) {
                        Vertex2Array piece = new Vertex2Array(glassRegions.getVertexArray(l));
                        glassRegions.setVertexArrayAt(l,Cpl_Net.Main.gRegionSlice(piece,spliceVx.reverse()).getVertexArray(0));
                        glassRegions.insertAt(l+1,Cpl_Net.Main.gRegionSlice(piece,spliceVx).getVertexArray(0));
                        break;
                    }
                }
            }

            dnot.set(new object[] {"SILL",j,"AXIS"},axisSplit);
            // For the sill, AXIS0 is the same line as the unsplit axis, because no separate
            // reference line is built.
            dnot.set(new object[] {"SILL",j,"AXIS0"},axis);
            dnot.set(new object[] {"SILL",j,"VLL"},glassRegions);
            dnot.set(new object[] {"SILL",j,"WIDTH"},width_t);
            dnot.set(new object[] {"SILL",j,"GLASS"},glass);
            dnot.set(new object[] {"SILL",j,"DEPTH"},depth_t);
            dnot.set(new object[] {"SILL",j,"BAR","OBJ"},obj.get(new DataKey(new object[] {"TRANSOM","SILL","BAR","OBJ"})));
            dnot.set(new object[] {"SILL",j,"BAR","PARM"},obj.get(new DataKey(new object[] {"TRANSOM","SILL","BAR","PARM"})));
            dnot.set(new object[] {"SILL",j,"GLAZING","OBJ"},obj.get(new DataKey(new object[] {"TRANSOM","SILL","GLAZING","OBJ"})));
            dnot.set(new object[] {"SILL",j,"GLAZING","PARM"},obj.get(new DataKey(new object[] {"TRANSOM","SILL","GLAZING","PARM"})));
        }
    } else {
        // No sill: each bay gets only its axis between the mullion axes at sillOrigin height, with
        // zero width, glass and depth.
        for (int j=0;j<nmp;j++) {
            Vertex axisL = new Vertex();
            dnot.get(new object[] {"MULLION",j,"AXIS0"},ref axisL);
            Vertex axisR = new Vertex();
            dnot.get(new object[] {"MULLION",j+1,"AXIS0"},ref axisR);

            Point3d ptL = new Point3d();
            Point3d ptR = new Point3d();
            Cpl_Net.Main.inters(sillOrigin,sillOrigin.move(new Vector3d(1.0,0.0)),axisL.p1,axisL.p2,false,ref ptL);
            Cpl_Net.Main.inters(sillOrigin,sillOrigin.move(new Vector3d(1.0,0.0)),axisR.p1,axisR.p2,false,ref ptR);
            Vertex axis0 = new Vertex(ptL,ptR);

            dnot.set(new object[] {"SILL",j,"AXIS"},new VertexArray(axis0));
            dnot.set(new object[] {"SILL",j,"AXIS0"},axis0);
            dnot.set(new object[] {"SILL",j,"WIDTH"},width_t);
            dnot.set(new object[] {"SILL",j,"GLASS"},glass);
            dnot.set(new object[] {"SILL",j,"DEPTH"},depth_t);
        }
    }

    // These run only after all vertical and horizontal members are in dnot. The receptor code
    // below reads FIELD col row DLO and rewrites MULLION AXIS and VLL entries, so both calls must
    // stay before it.
    cpl_front_calc_field(obj,ref dnot);
    cpl_front_calc_union(obj,ref dnot);


    //-----------------------------------------------------------------------
    // Nebenprofile
    Vertex vSill  = rgnOutline.getVertex(0);
    // The receptor edges come from the gap-reduced outline, not the extended one. Each is stored
    // as VX whether or not its receptor is enabled.
    Vertex vRight = rgnOutline.getVertex(1);
    Vertex vHead  = rgnOutline.getVertex(2);
    Vertex vLeft  = rgnOutline.getVertex(3);
    dnot.set(new object[] {"RECEPTOR","SILL","VX"},vSill);
    dnot.set(new object[] {"RECEPTOR","RIGHT","VX"},vRight);
    dnot.set(new object[] {"RECEPTOR","HEAD","VX"},vHead);
    dnot.set(new object[] {"RECEPTOR","LEFT","VX"},vLeft);

    if (rh) {
        // Head receptor: recAxis is the head edge, and recInner is that edge moved by the receptor
        // width. recInner is trimmed where it meets the right and left edges, which become its
        // start and end.
        Vertex recAxis = new Vertex(vHead);
        Vertex recInner = new Vertex(recAxis);
        recInner.offset(-rht);
        Point3d ptStart = new Point3d();
        Point3d ptEnd = new Point3d();
        if (!recInner.intNear(vRight,recInner.p1,ref ptStart)) ptStart = new Point3d(recInner.p1);
        if (!recInner.intNear(vLeft,recInner.p2,ref ptEnd)) ptEnd = new Point3d(recInner.p2);
        recInner.setStartPoint(ptStart);
        recInner.setEndPoint(ptEnd);
        VertexArray region = new VertexArray();
        // The region begins as an open chain: start point up to the edge, along the edge, and back
        // down to the end point. The inner line closes it later.
        region.append(new Vertex(ptStart,recAxis.p1));
        region.append(recAxis);
        region.append(new Vertex(recAxis.p2,ptEnd));
        // With a right deduction, the inner line is cut where it meets the right edge moved by
        // rrd. The piece between the start and that cut is prepended in reverse, so the outline
        // steps around the deduction corner.
        if (rrd > 0) {
            Vertex cutLine = new Vertex(vRight);
            cutLine.offset(-rrd);
            Point3d ptCut = new Point3d();
            if (!recInner.intNear(cutLine,ptStart,ref ptCut)) ptCut = new Point3d(ptStart);
            Vertex piece = Cpl_Net.Main.gVlCut(new VertexArray(recInner),ptStart,ptCut).getVertex(0);
            piece.revert();
            recInner.setStartPoint(ptCut);
            region.insertAt(0,piece);
        }
        // The left deduction is handled the same way at the other end, and the piece is appended
        // after the chain.
        if (rld > 0) {
            Vertex cutLine = new Vertex(vLeft);
            cutLine.offset(-rld);
            Point3d ptCut = new Point3d();
            if (!recInner.intNear(cutLine,ptEnd,ref ptCut)) ptCut = new Point3d(ptEnd);
            Vertex piece = Cpl_Net.Main.gVlCut(new VertexArray(recInner),ptCut,ptEnd).getVertex(0);
            piece.revert();
            recInner.setEndPoint(ptCut);
            region.append(piece);
        }
        // When the receptor is no wider than its deduction, the region is closed with the reversed
        // inner line and recInner is cleared. Example: width 20 and deduction 25 give a closed
        // region with no hidden inner line.
        if (rht <= rhd) {
            region.append(recInner.reverse());
            region.norm();
            recInner = null;
        }
        // AXIS0 is the sill edge moved up by the rough height less both gaps.
        Vertex axis0 = new Vertex(vSill).offset(-(rough_height - headGap - sillGap));
        Vertex2Array glassRegions = new Vertex2Array(region);
        Vertex2Array hidden = new Vertex2Array(new VertexArray(recInner));
        VertexArray recAxes = new VertexArray(recAxis);
        ArrayList headNot = cpl_front_cell_head_not(obj);
        // headNot holds excluded cell indices and headNotPlus holds [column,row] pairs. Either one
        // switches to the cut-out path below.
        int[][] headNotPlus = cpl_front_cell_head_not_plus(obj,dnot);
        if (headNot.Count > 0 || headNotPlus.Length > 0) {
            // The open chain is closed with the inner line here, so that region differences work
            // on a closed area, and the hidden list starts empty.
            VertexArray closed = new VertexArray(region);
            if (recInner != null) closed.append(recInner.reverse());
            glassRegions = new Vertex2Array(closed);
            hidden = new Vertex2Array();
            foreach (int cell in headNot) {
                int[] pos = cpl_front_cell_base(obj,"HEADWALL",cell,nt);
                if (pos!=null && pos.Length == 2) {
                    int ver = 1;
                    obj.lobjGet(new object[] {"HEADWALL",pos[0],0,"VER"},ref ver);
                    // For a cell found as a headwall, the row becomes nt - VER + 1, and is never
                    // negative. Example: nt 3 and VER 2 give row 2. Cells that are not headwalls
                    // use their field position. Each position is added only once.
                    pos[1] = Math.Max(nt-ver+1,0);
                } else
                    pos = cpl_front_cell_base(obj,"FIELD",cell,nt);
                if (pos.Length == 2 && !CplArray.Contains(headNotPlus,pos))
                    headNotPlus = CplArray.Append(headNotPlus,pos);
            }

            ArrayList cells = new ArrayList(headNot);
            ArrayList cellsOpen = new ArrayList();

            // Open mullions: the outer left member (0) opens when cell 0 is excluded and has a
            // field base. The right outer member (nmp) opens when the last cell nm does.
            if (cells.Contains(0) && cpl_front_cell_base(obj,"FIELD",0,nt).Length == 2)
                cellsOpen.Add(0);

            if (cells.Contains(nm) && cpl_front_cell_base(obj,"FIELD",nm,nt).Length == 2)
                cellsOpen.Add(nmp);

            // For consecutive excluded cells, the mullion between cells[i-1] and cells[i] has
            // index cells[i]. It opens only if cells[i] starts its own field, so a field spanning
            // both cells keeps the mullion closed.
            for (int i = 1; i < cells.Count; i++) {
                if ((int)cells[i-1]+1 != (int)cells[i])
                    continue;
                int[] pos = cpl_front_cell_base(obj,"FIELD",(int)cells[i],nt);
                if (pos.Length != 2) {
                    pos = cpl_front_cell_base(obj,"HEADWALL",(int)cells[i],nt);
                    // A headwall at cells[i] whose left neighbour has no field base skips that
                    // mullion.
                    if (pos.Length == 2 && cpl_front_cell_base(obj,"FIELD",(int)cells[i-1],nt).Length != 2)
                        continue;
                }
                if (pos.Length != 2) continue;
                if (pos[0] != (int)cells[i]) continue;
                cellsOpen.Add(cells[i]);
            }

            if (cellsOpen.Count > 0) {
                Vertex headEdge = rgnOutline.getVertex(2);
                foreach (int cell in cellsOpen) {
                    VertexArray maxis = new VertexArray();
                    Point3d pt = new Point3d();
                    if (dnot.get(new object[] {"MULLION",cell,"AXIS"},ref maxis) && maxis.len() > 0) {
                        Vertex last = maxis.getVertex(maxis.len() - 1);
                        // The last axis segment of an open mullion is extended to the head edge of
                        // the gap-reduced outline. A mullion whose last segment does not meet it
                        // keeps its VLL unchanged too, because of the continue.
                        if (!headEdge.intNear(last,last.p1,ref pt)) continue;
                        last.setEndPoint(pt);
                        maxis.setVertexAt(maxis.len() - 1,last);
                        dnot.set(new object[] {"MULLION",cell,"AXIS"},maxis);
                    }
                    Vertex2Array mvll = new Vertex2Array();
                    if (dnot.get(new object[] {"MULLION",cell,"VLL"},ref mvll) && mvll.len() > 0) {
                        VertexArray lastRgn = mvll.getVertexArray(mvll.len() - 1);
                        Point3d extLow = new Point3d();
                        Point3d extHigh = new Point3d();
                        lastRgn.extents(ref extLow,ref extHigh);
                        // The top glass region of that mullion is replaced by a box that starts at
                        // its lower-left extent, keeps its width and reaches up to rough_height,
                        // clipped to the gap-reduced outline.
                        lastRgn = Cpl_Net.Main.gOutline(1,extLow.asVector(),new double[] {extHigh.x - extLow.x,rough_height - extLow.y});
                        Vertex3Array sect = new Vertex3Array();
                        if (Cpl_Net.Main.gRegionSect(new Vertex2Array(rgnOutline),new Vertex2Array(lastRgn),ref sect))
                            mvll.setVertexArrayAt(mvll.len() - 1,sect.getVertex2Array(0).getVertexArray(0));
                        dnot.set(new object[] {"MULLION",cell,"VLL"},mvll);
                    }
                }
            }

            for (int n = 0; n < headNotPlus.Length; n++) {
                int col = headNotPlus[n][0];
                int row = headNotPlus[n][1];
                VertexArray dlo = new VertexArray();
                // Pairs without a stored field DLO are skipped. The span comes from the field's
                // HOR/VER, or from headwall column's entries when the field has none.
                if (!(dnot.get(new object[] {"FIELD",col,row,"DLO"},ref dlo) && dlo.len() > 0)) continue;
                int hor = 1;
                int ver = 1;
                if (!obj.lobjGet(new object[] {"FIELD",col,row,"HOR"},ref hor))
                    obj.lobjGet(new object[] {"HEADWALL",col,0,"HOR"},ref hor);
                if (!obj.lobjGet(new object[] {"FIELD",col,row,"VER"},ref ver))
                    obj.lobjGet(new object[] {"HEADWALL",col,0,"VER"},ref ver);
                int colEnd = col + hor - 1;
                int rowEnd = row + ver - 1;
                double offLeft = 0;
                double offRight = 0;
                // Only the first column deducts the left outer member width, plus the left
                // deduction if that receptor exists.
                if (col == 0)
                    dnot.get(new object[] {"MULLION",0,"WIDTH"},ref offLeft);
                if (col == 0 && rl)
                    offLeft += rld;
                // The right side deducts a member width when the field reaches the last column or
                // its right neighbour is also excluded. The index is capped at nm + 1, the right
                // outer member.
                if (colEnd >= nm || headNot.Contains(colEnd+1) || CplArray.Contains(headNotPlus,new int[] {colEnd+1,row}))
                    dnot.get(new object[] {"MULLION",Math.Min(colEnd+1,nm+1),"WIDTH"},ref offRight);
                if (colEnd >= nm && rr)
                    offRight += rrd;
                // Arguments after dlo: 0 for the sill entry, offRight, then rhd only when the
                // field reaches the top row (rowEnd ≥ nt), then offLeft, then rhd again.
                dlo = apply_offset(dlo,0.0,offRight,rowEnd >= nt ? rhd : 0.0,offLeft,rhd);

                Vertex2Array rest = new Vertex2Array();
                for (int l = 0; l < glassRegions.len(); l++) {
                    VertexArray rgn = glassRegions.getVertexArray(l);
                    Vertex3Array diff = new Vertex3Array();
                    // The field area is subtracted from every receptor region. When the difference
                    // call returns false, the region is kept whole.
                    if (Cpl_Net.Main.gRegionDiff(new Vertex2Array(rgn),new Vertex2Array(dlo),ref diff)) {
                        for (int m = 0; m < diff.len(); m++)
                            rest.append(diff.getVertex2Array(m).getVertexArray(0));
                    } else
                        rest.append(rgn);
                }
                glassRegions = new Vertex2Array(rest);

                // The receptor axis segments are broken at their crossings with the field outline.
                // Only the first segment that either lies wholly inside the field or needs
                // changing is handled per field, and then the loop stops.
                Point3dArray hits = recAxes.intersectWith(dlo,VertexIntFlag.Segment);
                for (int l = 0; l < recAxes.len(); l++) {
                    Vertex2Array parts;
                    if (hits.len() > 0)
                        parts = Cpl_Net.Main.gVlBreak(new VertexArray(recAxes.getVertex(l)),hits);
                    else
                        parts = new Vertex2Array(new VertexArray(recAxes.getVertex(l)));
                    // A single unbroken segment whose midpoint lies inside the field is dropped
                    // entirely.
                    if (parts.len() == 1 && Cpl_Net.Main.gVlPtInside(dlo,parts.getVertexArray(0).getVertex(0).mid())) {
                        recAxes.remove(l);
                        break;
                    }
                    // Otherwise the segment is replaced by its parts that lie outside the field,
                    // inserted at the same place. This also runs when it is the only segment, even
                    // if it is unbroken.
                    if (parts.len() > 1 || recAxes.len() == 1) {
                        recAxes.remove(l);
                        for (int m = 0; m < parts.len(); m++)
                            if (!Cpl_Net.Main.gVlPtInside(dlo,parts.getVertexArray(m).getVertex(0).mid()))
                                recAxes.insertAt(l++,parts.getVertexArray(m).getVertex(0));
                        break;
                    }
                }
            }

            Vertex2Array visible = new Vertex2Array();
            for (int l = 0; l < glassRegions.len(); l++) {
                Vertex2Array vis = new Vertex2Array();
                Vertex2Array hid = new Vertex2Array();
                // Each remaining region is split into the part outside the extended outline and
                // the part covered by it. A region is kept only when the split succeeds, and the
                // covered parts are added to HIDDEN.
                if (Cpl_Net.Main.gVlHide(glassRegions.getVertexArray(l),new Vertex2Array(rgnOutline_Extended),ref vis,ref hid)) {
                    visible.append(vis);
                    hidden.append(hid);
                }
            }
            glassRegions = new Vertex2Array(visible);
        }

        dnot.set(new object[] {"RECEPTOR","HEAD","AXIS0"},axis0);
        dnot.set(new object[] {"RECEPTOR","HEAD","AXIS"},recAxes);
        dnot.set(new object[] {"RECEPTOR","HEAD","VLL"},glassRegions);
        dnot.set(new object[] {"RECEPTOR","HEAD","HIDDEN"},hidden);
        dnot.set(new object[] {"RECEPTOR","HEAD","WIDTH"},rht);
        dnot.set(new object[] {"RECEPTOR","HEAD","DEDUCTION"},rhd);
        // DEPTH and OVER are copied as they are from obj, so they are null in dnot when obj lacks
        // them.
        key.set(new object[] {"RECEPTOR","HEAD","DEPTH"});
        dnot.set(key,obj.get(key));
        key.set(new object[] {"RECEPTOR","HEAD","OVER"});
        dnot.set(key,obj.get(key));
    }

    if (rs) {
        // Sill receptor: same method as the head, but along the sill edge, with the left deduction
        // at the start and the right deduction at the end.
        Vertex recAxis = new Vertex(vSill);
        Vertex recInner = new Vertex(recAxis);
        recInner.offset(-rst);
        Point3d ptStart = new Point3d();
        Point3d ptEnd = new Point3d();
        if (!recInner.intNear(vLeft,recInner.p1,ref ptStart)) ptStart = new Point3d(recInner.p1);
        if (!recInner.intNear(vRight,recInner.p2,ref ptEnd)) ptEnd = new Point3d(recInner.p2);
        recInner.setStartPoint(ptStart);
        recInner.setEndPoint(ptEnd);
        VertexArray region = new VertexArray();
        region.append(new Vertex(ptStart,recAxis.p1));
        region.append(recAxis);
        region.append(new Vertex(recAxis.p2,ptEnd));
        if (rld > 0) {
            Vertex cutLine = new Vertex(vLeft);
            cutLine.offset(-rld);
            Point3d ptCut = new Point3d();
            if (!recInner.intNear(cutLine,ptStart,ref ptCut)) ptCut = new Point3d(ptStart);
            Vertex piece = Cpl_Net.Main.gVlCut(new VertexArray(recInner),ptStart,ptCut).getVertex(0);
            piece.revert();
            recInner.setStartPoint(ptCut);
            region.insertAt(0,piece);
        }
        if (rrd > 0) {
            Vertex cutLine = new Vertex(vRight);
            cutLine.offset(-rrd);
            Point3d ptCut = new Point3d();
            if (!recInner.intNear(cutLine,ptEnd,ref ptCut)) ptCut = new Point3d(ptEnd);
            Vertex piece = Cpl_Net.Main.gVlCut(new VertexArray(recInner),ptCut,ptEnd).getVertex(0);
            piece.revert();
            recInner.setEndPoint(ptCut);
            region.append(piece);
        }
        if (rst <= rsd) {
            region.append(recInner.reverse());
            region.norm();
            recInner = null;
        }
        Vertex2Array glassRegions = new Vertex2Array(region);
        Vertex2Array hidden = new Vertex2Array(new VertexArray(recInner));
        VertexArray recAxes = new VertexArray(recAxis);
        // Excluded sill cells drive the cut-outs here. There is no [column,row] list as for the
        // head.
        ArrayList cells = cpl_front_cell_sill_not(obj);
        if (cells.Count > 0) {
            ArrayList cellsOpen = new ArrayList();
            // Open mullions use the same rules as for the head, with KNEWALL in place of HEADWALL
            // and row 0.
            if (cells.Contains(0) && cpl_front_cell_base(obj,"FIELD",0,0).Length == 2)
                cellsOpen.Add(0);
            if (cells.Contains(nm) && cpl_front_cell_base(obj,"FIELD",nm,0).Length == 2)
                cellsOpen.Add(nmp);

            for (int i = 1; i < cells.Count; i++) {
                if ((int)cells[i-1]+1 != (int)cells[i])
                    continue;
                int[] pos = cpl_front_cell_base(obj,"FIELD",(int)cells[i],0);
                if (pos.Length != 2) {
                    pos = cpl_front_cell_base(obj,"KNEWALL",(int)cells[i],0);
                    if (pos.Length == 2 && cpl_front_cell_base(obj,"FIELD",(int)cells[i-1],0).Length != 2)
                        continue;
                }
                if (pos.Length != 2) continue;
                if (pos[0] != (int)cells[i]) continue;
                cellsOpen.Add(cells[i]);
            }

            if (cellsOpen.Count > 0) {
                Vertex sillEdge = rgnOutline_Extended.getVertex(0);
                // The sill edge is forced horizontal at y = sillGap, and the opened mullions are
                // extended down to it.
                sillEdge.p1.y = sillEdge.p2.y = sillGap;
                foreach (int cell in cellsOpen) {
                    VertexArray maxis = new VertexArray();
                    Point3d pt = new Point3d();
                    if (dnot.get(new object[] {"MULLION",cell,"AXIS"},ref maxis) && maxis.len() > 0) {
                        Vertex first = maxis.getVertex(0);
                        if (!sillEdge.intNear(first,first.p1,ref pt)) continue;
                        // The first axis segment of an open mullion now starts on the sill edge.
                        // If no crossing is found, the mullion is skipped, and pt is left at its
                        // default.
                        first.setStartPoint(pt);
                        maxis.setVertexAt(0,first);
                        dnot.set(new object[] {"MULLION",cell,"AXIS"},maxis);
                    }
                    Vertex2Array mvll = new Vertex2Array();
                    if (dnot.get(new object[] {"MULLION",cell,"VLL"},ref mvll) && mvll.len() > 0) {
                        double mw = 0.0;
                        // The mullion width is chosen as follows: left outer, right outer,
                        // per-member DIFFER override, then the generic INT width.
                        if (cell == 0)
                            mw = ml_width;
                        else if (cell == nmp)
                            mw = mr_width;
                        else if (obj.get(new DataKey(new object[] {"MULLION","DIFFER",cell}))!=null)
                            obj.lobjGet(new object[] {"MULLION","DIFFER",cell,"WIDTH"},ref mw);
                        else
                            obj.lobjGet(new object[] {"MULLION","INT","WIDTH"},ref mw);
                        Point3d top = new Point3d(pt);
                        top.y += rsd;
                        // A foot strip from the new start point up by the sill deduction, with the
                        // mullion's width, is merged into each VLL region that it crosses. This
                        // closes the gap left where the receptor was removed.
                        VertexArray foot = Cpl_Net.Main.gVlThick(new VertexArray(new Vertex(pt,top)),mw).getVertexArray(0);
                        for (int l = 0; l < mvll.len(); l++) {
                            VertexArray rgn = mvll.getVertexArray(l);
                            if (foot.intersectWith(rgn,VertexIntFlag.Segment).len() > 0) {
                                Vertex3Array union = new Vertex3Array();
                                if (Cpl_Net.Main.gRegionUnion(new Vertex2Array(foot),new Vertex2Array(rgn),ref union))
                                    mvll.setVertexArrayAt(l,union.getVertex2Array(0).getVertexArray(0));
                            }
                        }
                        dnot.set(new object[] {"MULLION",cell,"VLL"},mvll);
                    }
                }
            }

            // This runs even when no mullion was opened: the receptor region is closed and the
            // excluded cells are cut out of it.
            VertexArray closed = new VertexArray(region);
            if (recInner != null) closed.append(recInner.reverse());
            glassRegions = new Vertex2Array(closed);
            hidden = new Vertex2Array();
            for (int i = 0; i < cells.Count; i++) {
                int colStart = (int)cells[i];
                int colEnd = colStart + 1;
                // Runs of consecutive cells are merged into one cut, and the merged entries are
                // removed from cells. Example: [1,2,3,5] gives cuts from column 1 to 4 and from
                // column 5 to 6.
                while (cells.Count > i+1 && (int)cells[i+1] == colEnd) {
                    colEnd++;
                    cells.RemoveAt(i+1);
                }
                // The run end is capped at nmp, the right outer member.
                if (colEnd > nmp) colEnd = nmp;
                bool extend = false;
                bool extendFull = false;
                obj.lobjGet(new object[] {"FIELD",colStart,0,"IS_EXTEND"},ref extend);
                if (extend)
                    obj.lobjGet(new object[] {"FIELD",colStart,0,"IS_EXTEND_FULL"},ref extendFull);
                double xl = 0.0;
                double xr = rough_width;
                if (colStart > 0) {
                    Vertex maxis0 = new Vertex();
                    double mw = 0.0;
                    dnot.get(new object[] {"MULLION",colStart,"AXIS0"},ref maxis0);
                    dnot.get(new object[] {"MULLION",colStart,"WIDTH"},ref mw);
                    // The cut edges lie on the inner faces of the bounding mullions. With
                    // IS_EXTEND_FULL they move to the outer faces, so the cut also removes the
                    // receptor under those mullions. An edge at the frame side stays at 0 or
                    // rough_width.
                    xl = maxis0.p1.x + (extendFull ? -0.5*mw : 0.5*mw);
                }
                if (colEnd < nmp) {
                    Vertex maxis0 = new Vertex();
                    double mw = 0.0;
                    dnot.get(new object[] {"MULLION",colEnd,"AXIS0"},ref maxis0);
                    dnot.get(new object[] {"MULLION",colEnd,"WIDTH"},ref mw);
                    xr = maxis0.p1.x + (extendFull ? 0.5*mw : -0.5*mw);
                }
                VertexArray cutRgn = new VertexArray();
                Point3dArray corners = new Point3dArray();
                corners.append(new Point3d(xl,0.0));
                corners.append(new Point3d(xr,0.0));
                corners.append(new Point3d(xr,rough_height));
                corners.append(new Point3d(xl,rough_height));
                // Each cut is a rectangle over the full rough height between xl and xr.
                cutRgn.fromPoints(corners,true);

                Vertex2Array rest = new Vertex2Array();
                for (int l = 0; l < glassRegions.len(); l++) {
                    VertexArray rgn = glassRegions.getVertexArray(l);
                    Vertex3Array diff = new Vertex3Array();
                    if (Cpl_Net.Main.gRegionDiff(new Vertex2Array(rgn),new Vertex2Array(cutRgn),ref diff)) {
                        for (int m = 0; m < diff.len(); m++)
                            rest.append(diff.getVertex2Array(m).getVertexArray(0));
                    } else
                        rest.append(rgn);
                }
                glassRegions = new Vertex2Array(rest);

                // Axis breaking and dropping follow the same rules as in the head cut-outs, with
                // the rectangle in place of the field outline.
                Point3dArray hits = recAxes.intersectWith(cutRgn,VertexIntFlag.Segment);
                for (int l = 0; l < recAxes.len(); l++) {
                    Vertex2Array parts;
                    if (hits.len() > 0)
                        parts = Cpl_Net.Main.gVlBreak(new VertexArray(recAxes.getVertex(l)),hits);
                    else
                        parts = new Vertex2Array(new VertexArray(recAxes.getVertex(l)));
                    if (parts.len() == 1 && Cpl_Net.Main.gVlPtInside(cutRgn,parts.getVertexArray(0).getVertex(0).mid())) {
                        recAxes.remove(l);
                        break;
                    }
                    if (parts.len() > 1 || recAxes.len() == 1) {
                        recAxes.remove(l);
                        for (int m = 0; m < parts.len(); m++)
                            if (!Cpl_Net.Main.gVlPtInside(cutRgn,parts.getVertexArray(m).getVertex(0).mid()))
                                recAxes.insertAt(l++,parts.getVertexArray(m).getVertex(0));
                        break;
                    }
                }
            }

            Vertex2Array visible = new Vertex2Array();
            for (int l = 0; l < glassRegions.len(); l++) {
                Vertex2Array vis = new Vertex2Array();
                Vertex2Array hid = new Vertex2Array();
                if (Cpl_Net.Main.gVlHide(glassRegions.getVertexArray(l),new Vertex2Array(rgnOutline_Extended),ref vis,ref hid)) {
                    visible.append(vis);
                    hidden.append(hid);
                }
            }
            glassRegions = new Vertex2Array(visible);
        }

        dnot.set(new object[] {"RECEPTOR","SILL","AXIS0"},recAxis);
        dnot.set(new object[] {"RECEPTOR","SILL","AXIS"},recAxes);
        dnot.set(new object[] {"RECEPTOR","SILL","VLL"},glassRegions);
        dnot.set(new object[] {"RECEPTOR","SILL","HIDDEN"},hidden);
        dnot.set(new object[] {"RECEPTOR","SILL","WIDTH"},rst);
        dnot.set(new object[] {"RECEPTOR","SILL","DEDUCTION"},rsd);
        key.set(new object[] {"RECEPTOR","SILL","DEPTH"});
        dnot.set(key,obj.get(key));
        key.set(new object[] {"RECEPTOR","SILL","OVER"});
        dnot.set(key,obj.get(key));
    }

    if (rl) {
        // Left receptor: recLine is the left edge trimmed to the head edge at p1 and the sill edge
        // at p2, so p1 is the head end and p2 is the sill end.
        Vertex recAxis = new Vertex(vLeft);
        Vertex adjHead = new Vertex(vHead);
        Vertex adjSill = new Vertex(vSill);
        Point3d ptStart = new Point3d();
        Point3d ptEnd = new Point3d();
        if (!recAxis.intNear(adjHead,recAxis.p1,ref ptStart)) ptStart = new Point3d(recAxis.p1);
        if (!recAxis.intNear(adjSill,recAxis.p2,ref ptEnd)) ptEnd = new Point3d(recAxis.p2);
        Vertex recLine = new Vertex(recAxis);
        recLine.setStartPoint(ptStart);
        recLine.setEndPoint(ptEnd);
        Vertex recInner = new Vertex(recAxis);
        recInner.offset(-rlt);
        // If the left edge meets the head tangentially at p1, or there is no crossing, the inner
        // line keeps its own untrimmed start.
        if (Cpl_Net.Main.gVxIsTang(recAxis,adjHead,recAxis.p1) || !recInner.intNear(adjHead,recInner.p1,ref ptStart)) ptStart = new Point3d(recInner.p1);
        if (!recInner.intNear(adjSill,recInner.p2,ref ptEnd)) ptEnd = new Point3d(recInner.p2);
        recInner.setStartPoint(ptStart);
        recInner.setEndPoint(ptEnd);

        double? limTop = null;
        double? limBottom = null;
        int ver = 1;
        // A headwall in column 0 limits the head end. row = ntp - VER - 1. Example: nt 3 gives ntp
        // 4, and VER 2 gives row 1, so the limit is the upper face of transom row 1 in bay 0. A
        // negative row uses the sill top, or 0 with no sill.
        if (obj.lobjGet(new object[] {"HEADWALL",0,0,"VER"},ref ver)) {
            int row = ntp - ver - 1;
            if (row < 0) {
                if (!bt)
                    limTop = 0.0;
                else {
                    Vertex vx = new Vertex();
                    if (dnot.get(new object[] {"SILL",0,"AXIS0"},ref vx))
                        limTop = vx.p1.y + 0.5*sillWidth;
                }
            } else {
                Vertex vx = new Vertex();
                double w = 0.0;
                if (dnot.get(new object[] {"TRANSOM",0,row,"AXIS0"},ref vx)) {
                    dnot.get(new object[] {"TRANSOM",0,row,"WIDTH"},ref w);
                    limTop = vx.p1.y + 0.5*w;
                }
            }
        }
        // A kneewall in column 0 limits the sill end at the lower face of transom row VER - 1.
        // When VER reaches past the last interior row, the limit is the head underside, or
        // rough_height with no head.
        if (obj.lobjGet(new object[] {"KNEWALL",0,0,"VER"},ref ver)) {
            int row = ver - 1;
            if (row >= nt) {
                if (!bh)
                    limBottom = rough_height;
                else {
                    Vertex vx = new Vertex();
                    if (dnot.get(new object[] {"HEAD",0,"AXIS0"},ref vx))
                        limBottom = vx.p1.y - 0.5*headWidth;
                }
            } else {
                Vertex vx = new Vertex();
                double w = 0.0;
                if (dnot.get(new object[] {"TRANSOM",0,row,"AXIS0"},ref vx)) {
                    dnot.get(new object[] {"TRANSOM",0,row,"WIDTH"},ref w);
                    limBottom = vx.p1.y - 0.5*w;
                }
            }
        }
        if (limTop.HasValue) {
            // The head end can only move down to the limit, and the sill end can only move up to
            // it.
            recInner.p1.y = Math.Min(limTop.Value,recInner.p1.y);
            recLine.p1.y = Math.Min(limTop.Value,recLine.p1.y);
        }
        if (limBottom.HasValue) {
            recInner.p2.y = Math.Max(limBottom.Value,recInner.p2.y);
            recLine.p2.y = Math.Max(limBottom.Value,recLine.p2.y);
        }

        VertexArray region = new VertexArray();
        region.append(new Vertex(recInner.p1,recLine.p1));
        region.append(recLine);
        region.append(new Vertex(recLine.p2,recInner.p2));
        if (rlt <= rld) {
            region.append(recInner.reverse());
            region.norm();
            recInner = null;
        }
        dnot.set(new object[] {"RECEPTOR","LEFT","AXIS0"},recAxis);
        // Axis, region and hidden line are stored only while the line still runs with the head end
        // above the sill end. A receptor collapsed by the limits keeps only its AXIS0 and its
        // values.
        if (recInner == null ? recLine.p2.y < recLine.p1.y : recInner.p2.y < recInner.p1.y) {
            dnot.set(new object[] {"RECEPTOR","LEFT","AXIS"},new VertexArray(recLine));
            dnot.set(new object[] {"RECEPTOR","LEFT","VLL"},new Vertex2Array(region));
            dnot.set(new object[] {"RECEPTOR","LEFT","HIDDEN"},new Vertex2Array(new VertexArray(recInner)));
        }
        dnot.set(new object[] {"RECEPTOR","LEFT","WIDTH"},rlt);
        dnot.set(new object[] {"RECEPTOR","LEFT","DEDUCTION"},rld);
        key.set(new object[] {"RECEPTOR","LEFT","DEPTH"});
        dnot.set(key,obj.get(key));
        key.set(new object[] {"RECEPTOR","LEFT","OVER"});
        dnot.set(key,obj.get(key));
    }

    if (rr) {
        // Right receptor: p1 is trimmed against the sill and p2 against the head, which is the
        // opposite of the left receptor.
        Vertex recAxis = new Vertex(vRight);
        Vertex adjSill = new Vertex(vSill);
        Vertex adjHead = new Vertex(vHead);
        Point3d ptStart = new Point3d();
        Point3d ptEnd = new Point3d();
        if (!recAxis.intNear(adjSill,recAxis.p1,ref ptStart)) ptStart = new Point3d(recAxis.p1);
        if (!recAxis.intNear(adjHead,recAxis.p2,ref ptEnd)) ptEnd = new Point3d(recAxis.p2);
        Vertex recLine = new Vertex(recAxis);
        recLine.setStartPoint(ptStart);
        recLine.setEndPoint(ptEnd);
        Vertex recInner = new Vertex(recAxis);
        recInner.offset(-rrt);
        if (!recInner.intNear(adjSill,recInner.p1,ref ptStart)) ptStart = new Point3d(recInner.p1);
        if (Cpl_Net.Main.gVxIsTang(recAxis,adjHead,recAxis.p2) || !recInner.intNear(adjHead,recInner.p2,ref ptEnd)) ptEnd = new Point3d(recInner.p2);
        recInner.setStartPoint(ptStart);
        recInner.setEndPoint(ptEnd);

        int? headCol = null;
        int? kneeCol = null;
        // The headwall and kneewall for the right edge are found by scanning the wall lists for
        // the first one whose LEFT + HOR exceeds nm, that is, one that reaches the last bay.
        // Example: nm 2, LEFT 1, HOR 2 gives 3, which matches.
        DataItem headWalls = cpl_front_field_lst(obj,"HEADWALL");
        if (headWalls != null && headWalls.isDir()) {
            object[] keys = new object[0];
            headWalls.getKeyList(ref keys);
            for (int n = 0; n < keys.Length; n++) {
                key.set(keys[n]);
                DataItem wall = headWalls.get(key);
                if (wall != null && wall.isDir()) {
                    int hor = 0;
                    int left = 0;
                    wall.get("HOR",ref hor);
                    wall.get("LEFT",ref left);
                    if (left + hor > nm) {
                        headCol = left;
                        break;
                    }
                }
            }
        }
        DataItem kneeWalls = cpl_front_field_lst(obj,"KNEWALL");
        if (kneeWalls != null && kneeWalls.isDir()) {
            object[] keys = new object[0];
            kneeWalls.getKeyList(ref keys);
            for (int n = 0; n < keys.Length; n++) {
                key.set(keys[n]);
                DataItem wall = kneeWalls.get(key);
                if (wall != null && wall.isDir()) {
                    int hor = 0;
                    int left = 0;
                    wall.get("HOR",ref hor);
                    wall.get("LEFT",ref left);
                    if (left + hor > nm) {
                        kneeCol = left;
                        break;
                    }
                }
            }
        }

        double? limTop = null;
        double? limBottom = null;
        int ver = 1;
        if (headCol.HasValue && obj.lobjGet(new object[] {"HEADWALL",headCol.Value,0,"VER"},ref ver)) {
            int row = ntp - ver - 1;
            if (row < 0) {
                if (!bt)
                    limTop = 0.0;
                else {
                    Vertex vx = new Vertex();
                    if (dnot.get(new object[] {"SILL",0,"AXIS0"},ref vx))
                        limTop = vx.p1.y + 0.5*sillWidth;
                }
            } else {
                Vertex vx = new Vertex();
                double w = 0.0;
                if (dnot.get(new object[] {"TRANSOM",0,row,"AXIS0"},ref vx)) {
                    dnot.get(new object[] {"TRANSOM",0,row,"WIDTH"},ref w);
                    limTop = vx.p1.y + 0.5*w;
                }
            }
        }
        if (kneeCol.HasValue && obj.lobjGet(new object[] {"KNEWALL",kneeCol.Value,0,"VER"},ref ver)) {
            int row = ver - 1;
            if (row >= nt) {
                if (!bh)
                    limBottom = rough_height;
                else {
                    Vertex vx = new Vertex();
                    if (dnot.get(new object[] {"HEAD",0,"AXIS0"},ref vx))
                        limBottom = vx.p1.y - 0.5*headWidth;
                }
            } else {
                Vertex vx = new Vertex();
                double w = 0.0;
                if (dnot.get(new object[] {"TRANSOM",0,row,"AXIS0"},ref vx)) {
                    dnot.get(new object[] {"TRANSOM",0,row,"WIDTH"},ref w);
                    limBottom = vx.p1.y - 0.5*w;
                }
            }
        }
        if (limTop.HasValue) {
            // The limits apply as on the left, but with the ends swapped: the headwall limit
            // lowers p2 and the kneewall limit raises p1.
            recInner.p2.y = Math.Min(limTop.Value,recInner.p2.y);
            recLine.p2.y = Math.Min(limTop.Value,recLine.p2.y);
        }
        if (limBottom.HasValue) {
            recInner.p1.y = Math.Max(limBottom.Value,recInner.p1.y);
            recLine.p1.y = Math.Max(limBottom.Value,recLine.p1.y);
        }

        VertexArray region = new VertexArray();
        region.append(new Vertex(recInner.p1,recLine.p1));
        region.append(recLine);
        region.append(new Vertex(recLine.p2,recInner.p2));
        if (rrt <= rrd) {
            region.append(recInner.reverse());
            region.norm();
            recInner = null;
        }
        dnot.set(new object[] {"RECEPTOR","RIGHT","AXIS0"},recAxis);
        // Right-side validity test: the sill end p1 must stay below the head end p2.
        if (recInner == null ? recLine.p1.y < recLine.p2.y : recInner.p1.y < recInner.p2.y) {
            dnot.set(new object[] {"RECEPTOR","RIGHT","AXIS"},new VertexArray(recLine));
            dnot.set(new object[] {"RECEPTOR","RIGHT","VLL"},new Vertex2Array(region));
            dnot.set(new object[] {"RECEPTOR","RIGHT","HIDDEN"},new Vertex2Array(new VertexArray(recInner)));
        }
        dnot.set(new object[] {"RECEPTOR","RIGHT","WIDTH"},rrt);
        dnot.set(new object[] {"RECEPTOR","RIGHT","DEDUCTION"},rrd);
        key.set(new object[] {"RECEPTOR","RIGHT","DEPTH"});
        dnot.set(key,obj.get(key));
        key.set(new object[] {"RECEPTOR","RIGHT","OVER"});
        dnot.set(key,obj.get(key));
    }


    //-----------------------------------------------------------------------
    bool drawHor = false;
    bool drawVert = false;
    // The optional passes run only after dnot is complete, so they can read every member and
    // receptor entry.
    obj.lobjGet(new object[] {"SETTING","DRAW","SECT_HOR"},ref drawHor);
    obj.lobjGet(new object[] {"SETTING","DRAW","SECT_VERT"},ref drawVert);
    if (drawHor) cpl_front_calc_sect_hor(obj,ref dnot);
    if (drawVert) cpl_front_calc_sect_vert(obj,ref dnot);

    string glazingType = "";
    obj.lobjGet(new object[] {"GLAZING","TYPE"},ref glazingType);
    // The SSG pass runs only for that exact glazing type string.
    if (glazingType == "SSG") cpl_front_calc_ssg(obj,ref dnot);

    string panelTag = "";
    // Panel tagging runs whenever the tag entry exists, whatever its value.
    if (obj.lobjGet(new object[] {"SETTING","LDR","PANEL","TAG"},ref panelTag))
        cpl_front_panel_tagging(obj,ref dnot);

    // The finished tree is published only at the end, so an early return on null obj leaves any
    // earlier result in place.
    Cpl_Net.Main.cfgSet("*FRONT_CALC*",dnot);
}

}

}
