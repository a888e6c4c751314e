/*
 * Builds the plan geometry of one curved stair flight c: it reads the flight's sweep, inner radius
 * and the width and hand of its lowest segment from obj. Around a centre on the x axis it lays out
 * concentric arcs for the outer edges and for the lines inset by the stringer widths, and offsets
 * a walking line from the stringer on the stair's hand. Step count, step angle and rise come from
 * cpl_stair_calc_spindle_prop. The walking line is cut at an optional landing and divided into one
 * piece per tread; for each piece, radial lines through its ends are clipped against the stringer
 * lines to give tread, overlap, riser and stringer outlines under STEP,i of a new DataItem. The
 * snapped landing angle and height are also written back into obj, so the call changes the flight
 * data as well as returning a result.
 */
using System;
using System.Windows.Forms;

using Cpl_Net;

using SolriNia.Basics;

namespace SolriNia.Dialoge {
  public partial class StairDlg : CplForm {
    /// <summary>
    /// Returns null when obj is null, the flight is missing or not a directory, SEGM has no keys,
    /// or the step data is missing or has no NA count; otherwise returns a new DataItem with PROP,
    /// STEP, LEFT/RIGHT, OUTL, SEGM and WALK entries.
    /// </summary>
    public static DataItem cpl_stair_calc_spiral(DtaFilePointer obj,int c) {
      // Quarter and half turn in radians (π/2 and π).
      const double ANG90  = 1.5707963267948966;
      const double ANG180 = 3.141592653589793;
      if( obj == null ) return null;
      DataItem ci = obj.get(new object[]{"C",c});
      if( ci==null || !ci.isDir() ) return null;
      // ANG is the total sweep of the flight and RC the radius of the inner arc; both stay 0 when
      // absent.
      double ang = 0, rc4 = 0;
      ci.get("ANG", ref ang);
      ci.get("RC",  ref rc4);
      bool cb_s_intr = false;
      double      slen = 0;
      double      thic = 0;
      obj.lobjGet(new string[]{"DEFAULT","STEP","U"     }, ref slen);
      obj.lobjGet(new string[]{"DEFAULT","STEP","S_THICK"}, ref thic);
      obj.lobjGet(new string[]{"DEFAULT","STEP","S_INTER"}, ref cb_s_intr);
      // With interlocking treads (S_INTER) the contour reaches the overlap U plus the riser
      // thickness; otherwise just U. Example: U=30 and S_THICK=20 give 50, or 30 without S_INTER.
      double thic_f = cb_s_intr? slen + thic : slen;
      bool st_set_s = false, en_set_s = false;
      string _tmp_s = "";
      // The START and END step flags are read from flight c; "A" means the first or last tread is
      // taken over by the adjoining part.
      st_set_s = obj.lobjGet(new object[]{"C",c,"START","STEP"}, ref _tmp_s) && _tmp_s=="A";
      en_set_s = obj.lobjGet(new object[]{"C",c,"END","STEP"},   ref _tmp_s) && _tmp_s=="A";
      double wid = 0;
      string _par_s = "";
      object[] keys = new object[0]; 
      DataItem item_segm = ci.get("SEGM");
      if( item_segm==null || !item_segm.isDir() ) return null;
      if( !item_segm.getKeyList(ref keys) || keys.Length == 0 ) return null;
      // Sorting makes keys[0] the lowest segment key, whose WIDTH and SIDE then apply to the whole
      // flight.
      Array.Sort(keys);
      item_segm.get(new object[]{keys[0],"WIDTH"}, ref wid);
      item_segm.get(new object[]{keys[0],"SIDE"},  ref _par_s);
      double left = cpl_stair_string_width(obj,c,"LEFT");
      double rigt = cpl_stair_string_width(obj,c,"RIGHT");
      // angle_vx-ANG90 is 0, so pt_vx lies wid along the x axis from the origin; the flight's
      // start edge runs from pt_cen to pt_vx.
      double angle_vx = ANG90;
      Point3d pt_cen = new Point3d();
      Point3d pt_vx = Main.polar(pt_cen,angle_vx-ANG90,wid);
      // Start points of the stringer lines: the left one is inset by the left width from the
      // origin, the right one by the right width from pt_vx.
      Point3d pt_vxl_str = new Point3d(left, 0);
      Point3d pt_vxr_str = new Point3d(pt_vx);
      pt_vxr_str.x -= rigt;
      // Only the first entry under C,c,LANDING is used, and only if its key is an int; a landing
      // that lacks either ANGLE or DIR on the flight is dropped.
      int? landing = null;
      double landing_angle = 0,landing_dir   = 0;
      object[] item_landings = new object[0];
      if( obj.dir(new object[]{"C",c,"LANDING"}, ref item_landings) && 
                  item_landings.Length > 0 && item_landings[0].GetType()==typeof(int) ) {
        landing = (int)item_landings[0];
        if( !ci.get(new object[]{"LANDING",landing,"ANGLE"}, ref landing_angle) ||
            !ci.get(new object[]{"LANDING",landing,"DIR"},   ref landing_dir) )
          landing = null;
      }
      // vl_lp/vl_rp are the outer flight edges and vl_l/vl_r the lines inset by the stringer
      // widths; each arc is built as two halves of ang/2, both carrying the bulge of a half sweep.
      VertexArray vl_l   = new VertexArray();
      VertexArray vl_r   = new VertexArray();
      VertexArray vl_lp  = null;
      VertexArray vl_rp  = null;
      Point3d     arc_ln = new Point3d();
      bool        right_stair = (_par_s == "R");
      // Right-hand flight: the centre lies rc4 beyond pt_vx and the arcs sweep clockwise from
      // angle π down to π-ang, hence the negated bulge; vl_rp is the inner edge at radius rc4 and
      // vl_lp the outer at rc4+wid.
      if(right_stair) {
        arc_ln = new Point3d(pt_vx); 
        arc_ln.x  += rc4;
        double bulg     = -Main.gAngBulg(0.5*ang);
        Point3d ptk = Main.polar(arc_ln,ANG180-0.5*ang,rc4);
        Point3d ptn = Main.polar(arc_ln,ANG180-ang   ,rc4);
        vl_rp  = new VertexArray(new Vertex(pt_vx,ptk,bulg));
        vl_rp.append(ptn,bulg);
        Point3d pt_k = Main.polar(arc_ln,ANG180-0.5*ang,rc4+wid);
        Point3d pt_n = Main.polar(arc_ln,ANG180-ang   ,rc4+wid);
        vl_lp  = new VertexArray(new Vertex(pt_cen,pt_k,bulg));
        vl_lp.append(pt_n,bulg);
        Point3d ptk1 = Main.polar(arc_ln,ANG180-0.5*ang,rc4+rigt);
        Point3d ptn1 = Main.polar(arc_ln,ANG180-ang   ,rc4+rigt);
        // vl_l runs at radius rc4+rigt and vl_r at rc4+wid-left, which are the distances of
        // pt_vxr_str and pt_vxl_str from the centre.
        vl_l.append(new Vertex(pt_vxr_str,ptk1,bulg));
        vl_l.append(ptn1,bulg);
        Point3d ptk2 = Main.polar(arc_ln,ANG180-0.5*ang,rc4+wid-left);
        Point3d ptn2 = Main.polar(arc_ln,ANG180-ang,   rc4+wid-left);
        vl_r.append(new Vertex(pt_vxl_str,ptk2,bulg));
        vl_r.append(ptn2,bulg);
      } else {
        // Left-hand flight: the centre lies rc4 left of the origin and the arcs sweep
        // counter-clockwise from 0 to ang, so vl_lp becomes the inner edge, vl_r runs at rc4+left
        // and vl_l at rc4+wid-rigt.
        arc_ln.x -= rc4;
        double bulg     = Main.gAngBulg(0.5*ang);
        Point3d ptk = Main.polar(arc_ln,0.5*ang,rc4);
        Point3d ptn = Main.polar(arc_ln,ang,    rc4);
        vl_lp  = new VertexArray(new Vertex(pt_cen,ptk,bulg));
        vl_lp.append(ptn,bulg);
        Point3d pt_k = Main.polar(arc_ln,0.5*ang,rc4+wid);
        Point3d pt_n = Main.polar(arc_ln,ang,    rc4+wid);
        vl_rp  = new VertexArray(new Vertex(pt_vx,pt_k,bulg));
        vl_rp.append(pt_n,bulg);
        Point3d ptk1 = Main.polar(arc_ln,0.5*ang,rc4+left);
        Point3d ptn1 = Main.polar(arc_ln,ang,rc4+left);
        vl_r.append(new Vertex(pt_vxl_str,ptk1,bulg));
        vl_r.append(ptn1,bulg);
        Point3d ptk2 = Main.polar(arc_ln,0.5*ang,rc4+wid-rigt);
        Point3d ptn2 = Main.polar(arc_ln,ang,   rc4+wid-rigt);
        vl_l.append(new Vertex(pt_vxr_str,ptk2,bulg));
        vl_l.append(ptn2,bulg);
      }
      // Closed outlines: start edge, one side, across the end, then the other side reversed back
      // to the start; outl_l spans the full width and outl_r only the area between the stringer
      // lines.
      VertexArray outl_l   = new VertexArray(new Vertex(vl_lp.getVertex(0).p1, vl_rp.getVertex(0).p1));
      outl_l.append(vl_rp);
      outl_l.append(vl_lp.getVertex(-1).p2);
      outl_l.append(vl_lp.reverse());
      VertexArray outl_r   = new VertexArray(new Vertex(vl_r.getVertex(0).p1, vl_l.getVertex(0).p1));
      outl_r.append(vl_l);
      outl_r.append(vl_r.getVertex(-1).p2);
      outl_r.append(vl_r.reverse());
      double p_rail_len = 0, p_walk = 0;
      obj.lobjGet(new string[]{"DEFAULT","RAIL","HRD_FREE"},ref p_rail_len);
      obj.lobjGet(new string[]{"DEFAULT","COURSE","WALK_D"},ref p_walk);
      // The walking line is offset from the stringer line on the stair's hand by rail clearance
      // plus walking distance, with the sign chosen per hand.
      VertexArray vl_walk  = new VertexArray(right_stair? vl_l : vl_r).offset(right_stair? -(p_rail_len+p_walk) : (p_rail_len+p_walk));
      // The radius uses the width of the stringer that the walking line follows for each hand.
      double rc        = rc4 + p_rail_len + p_walk + (right_stair? rigt : left);
      // вычисление размеров ступени
      DataItem stp_data    = cpl_stair_calc_spindle_prop(obj, c, ang-(landing.HasValue? landing_dir : 0), rc,landing.HasValue? 1 : 0);
      if( stp_data == null || !stp_data.isDir() ) return null;
      int stp_n      = 0;
      // NA is the number of pieces, the landing included; a missing or zero count aborts.
      if( !stp_data.get("NA",ref stp_n) || stp_n == 0 ) return null;
      VertexArray vl_st1 = null, vl_pl1 = null;
      VertexArray vl_st0 = null;
      int nstp_n   = stp_n;
      //* если есть промежуточная площадка то изменяем среднюю линию проступей
      if( landing.HasValue ) {
        double stp_ang = 0;
        // A missing or zero step angle falls back to 1, so the division below is never by zero.
        if( !stp_data.get("ANG", ref stp_ang) || stp_ang == 0 ) stp_ang = 1;
        // The landing start is snapped down to a whole number of steps. Example: ANGLE 0.5 and
        // step angle 0.2 give nstp_n 2 and angle_kmn 0.4.
        nstp_n = (int)(landing_angle/stp_ang);
        double angle_kmn = nstp_n * stp_ang;
        // Rays from the centre at the landing's start and end angles, mirrored about π for a right
        // flight, are intersected with the walking line to find where the landing begins and ends
        // on it.
        Vertex v_pl = new Vertex(arc_ln,Main.polar(arc_ln,right_stair? ANG180-angle_kmn : (angle_kmn),rc));
        Vertex v_pl1 = new Vertex(arc_ln,Main.polar(arc_ln,right_stair? ANG180-(angle_kmn+landing_dir) : (angle_kmn+landing_dir),rc));
        Point3d pt_kmn = vl_walk.intersectWith(new VertexArray(v_pl), VertexIntFlag.IS_VX1).getPt(0);
        Point3d pt_kmn1 = vl_walk.intersectWith(new VertexArray(v_pl1),VertexIntFlag.IS_VX1).getPt(0);
        // The walking line is split into the part before the landing, the landing itself and the
        // part after it.
        vl_pl1 = Main.gVlCut(vl_walk, pt_kmn, pt_kmn1);
        vl_st1 = Main.gVlCut(vl_walk,vl_walk.getVertex(0).p1, pt_kmn);
        vl_st0 = Main.gVlCut(vl_walk, pt_kmn1, vl_walk.getVertex(-1).p2);
        // The snapped angle replaces the landing angle stored in obj.
        obj.set(new object[]{"C",c,"LANDING",landing,"ANGLE"}, angle_kmn);
      } else vl_st1 = new VertexArray(vl_walk);
      // вычисление полилинии точсек
      DataItem data = new DataItem();
      double h_step = 0;
      stp_data.get("S",ref h_step);
      data.set("PROP",stp_data);
      // When the start tread is taken over ("A"), the first piece sits at height 0; otherwise it
      // sits one rise up.
      double hgt       = st_set_s? 0: h_step;
      Vertex2Array vl_div = new Vertex2Array();
      // Order matters: treads before the landing, then the landing as one piece, then the
      // remaining stp_n-nstp_n-1 treads (stp_n counts the landing), so the step index i follows
      // the climb.
      vl_div.append(cpl.g_vl_divide_arc(vl_st1, nstp_n));
      if( vl_pl1 != null)   vl_div.append(vl_pl1);
      if( vl_st0 != null) vl_div.append(cpl.g_vl_divide_arc(vl_st0, stp_n -nstp_n -1));
      for(int i = 1; i<=vl_div.len(); i++) {
        VertexArray vlc = vl_div.getVertexArray(i-1).norm();
        // angb/ange point from each piece end toward the centre; stepping -wid along them and
        // running to the centre gives a radial line long enough to cross both stringer lines.
        double angb = Main.angle(vlc.getVertex(0).p1, arc_ln);
        double ange = Main.angle(vlc.getVertex(-1).p2,  arc_ln);
        Vertex v_kmn1 = new Vertex(Main.polar(vlc.getVertex(0).p1, angb, -wid), arc_ln);
        Vertex v_lef = new Vertex(Main.polar(vlc.getVertex(-1).p2, ange, -wid),  arc_ln);
        // pt_0n/pt_0k are the tread's front corners on vl_r/vl_l, and pt_1k/pt_1n its rear
        // corners.
        Point3d pt_0n  = vl_r.intersectWith(new VertexArray(v_kmn1), VertexIntFlag.IS_VX1).getPt(0);
        Point3d pt_0k  = vl_l.intersectWith(new VertexArray(v_kmn1),   VertexIntFlag.IS_VX1).getPt(0);
        Point3d pt_1k  = vl_l.intersectWith(new VertexArray(v_lef), VertexIntFlag.IS_VX1).getPt(0);
        Point3d pt_1n  = vl_r.intersectWith(new VertexArray(v_lef),  VertexIntFlag.IS_VX1).getPt(0);
        v_kmn1 = new Vertex(pt_0n,pt_0k);
        v_lef  = new Vertex(pt_1k,pt_1n);
        // The stringer pieces between the corners, joined by the two radial edges, form the
        // visible tread; the copies below are defaults that the overlap blocks may replace.
        VertexArray vl_str_lgt = Main.gVlCut(vl_l, pt_0k, pt_1k);
        VertexArray vl_str_r = Main.gVlCut(vl_r, pt_0n,pt_1n);
        VertexArray vl_step_lgt = new VertexArray(vl_str_lgt);
        VertexArray vl_step_r = new VertexArray(vl_str_r);
        VertexArray vl_step_lgt1 = new VertexArray(vl_str_lgt);
        VertexArray vl_step_r1 = new VertexArray(vl_str_r);
        VertexArray vl_vis = new VertexArray(new Vertex(pt_0n, pt_0k));
        vl_vis.append(vl_str_lgt);
        vl_vis.append(pt_1n);
        vl_vis.append(vl_str_r.reverse());
        VertexArray vl_invis = null;
        VertexArray vl_cont_str = null;
        VertexArray riser = null;
        // With a nonzero overlap U, the rear edge is moved by slen to build the hidden outline;
        // for the last piece this is skipped when the end tread is taken over.
        if( slen != 0 ) {
          if( i != vl_div.len() || !en_set_s) {
            Vertex v_n            = new Vertex(v_lef).offset(slen);
            Point3d pt_n_lgt  = new Point3d();
            Point3d pt_n_lef  = new Point3d();
            Vertex vr               =  new Vertex();
            // The moved edge is intersected with the stringer segment found at each rear corner;
            // if that point lies on an outer edge line the cut follows that edge, otherwise the
            // stringer line is extended to reach it.
            if( Main.gVxSearch(vl_l, pt_1k, ref vr) ) v_n.intNear(vr,pt_1k,ref pt_n_lgt);
            if( Main.gVxSearch(vl_r, pt_1n, ref vr) ) v_n.intNear(vr,pt_1n,ref pt_n_lef);
            vl_step_lgt = Main.gVlCut(vl_rp.isPoint(pt_n_lgt)? vl_rp : 
                                new VertexArray(vl_l).setEndPoint(pt_n_lgt), pt_0k, pt_n_lgt);
            vl_step_r   = Main.gVlCut(vl_lp.isPoint(pt_n_lef)? 
                                vl_lp : new VertexArray(vl_r).setEndPoint(pt_n_lef), 
                                pt_0n, pt_n_lef);
            vl_invis  = new VertexArray(v_kmn1);
            vl_invis.append(vl_step_lgt);
            vl_invis.append(pt_n_lef);
            vl_invis.append(vl_step_r.reverse());
          }
        }
        // thic_f differs from slen only with interlocking treads and a nonzero thickness; then VL
        // reaches thic_f and overwrites vl_step_lgt/vl_step_r, else VL copies INVIS or, lacking
        // it, VIS.
        if( slen != thic_f && (i != vl_div.len() || !en_set_s) ) {
          Vertex v_n    = new Vertex(v_lef).offset(thic_f);
          Point3d pt_n_lgt  = new Point3d();
          Point3d pt_n_lef  = new Point3d();    
          Vertex v_knt  = new Vertex();
          if( Main.gVxSearch(vl_l, pt_1k, ref v_knt) ) v_n.intNear(v_knt,pt_1k,ref pt_n_lgt);
          if( Main.gVxSearch(vl_r, pt_1n, ref v_knt) )  v_n.intNear(v_knt,pt_1n,ref pt_n_lef);
          vl_step_lgt = Main.gVlCut(vl_rp.isPoint(pt_n_lgt)? vl_rp : new VertexArray(vl_l).setEndPoint(pt_n_lgt),  pt_0k, pt_n_lgt);
          vl_step_r   = Main.gVlCut(vl_lp.isPoint(pt_n_lef)?  vl_lp : new VertexArray(vl_r).setEndPoint(pt_n_lef), pt_0n, pt_n_lef);
          vl_cont_str = new VertexArray(v_kmn1);
          vl_cont_str.append(vl_step_lgt);
          vl_cont_str.append(pt_n_lef);
          vl_cont_str.append(vl_step_r.reverse());
        } else vl_cont_str = new VertexArray((vl_invis!= null)? vl_invis : vl_vis);
        // For the first piece, unless the start tread is taken over, a riser band between the
        // front edge offset by -slen and by -(slen+thic) is stored as step 0 at height 0.
        if( i == 1 && !st_set_s && thic != 0 ) {
          Vertex v_n                 = new Vertex(v_kmn1).offset(-slen);
          Point3d pt_n_r  = new Point3d();
          Point3d pt_n_lgt         = new Point3d();
          Vertex v_knt               = new Vertex();
          if( Main.gVxSearch(vl_r, pt_0n,ref v_knt) ) v_n.intNear(v_knt,pt_0n,ref pt_n_r);  
          if( Main.gVxSearch(vl_l, pt_0k,ref v_knt) ) v_n.intNear(v_knt,pt_0k,ref pt_n_lgt);
          Vertex v_1n = new Vertex(v_kmn1).offset(-(slen+thic));
          Point3d pt_1n_lgt = new Point3d();
          Point3d pt_1n_r  = new Point3d();
          if( Main.gVxSearch(vl_l, pt_0k, ref v_knt) ) v_1n.intNear(v_knt,pt_0k,ref pt_1n_lgt);
          if( Main.gVxSearch(vl_r, pt_0n,ref v_knt) ) v_1n.intNear(v_knt,pt_0n,ref pt_1n_r);
          VertexArray vl_0_str1 = Main.gVlCut(vl_rp.isPoint(pt_1n_lgt)? vl_rp : new VertexArray(vl_l).setEndPoint(pt_1n_lgt),pt_n_lgt, pt_1n_lgt);
          VertexArray vl_0_l1 = Main.gVlCut(vl_lp.isPoint(pt_1n_r)?  vl_lp : new VertexArray(vl_r).setEndPoint(pt_1n_r),
                                    pt_n_r, pt_1n_r);
          riser = new VertexArray(new Vertex(pt_n_r, pt_n_lgt));
          riser.append(vl_0_str1);
          riser.append(pt_1n_r );
          riser.append(vl_0_l1.reverse());
          data.set(new object[]{"STEP",0,"RISER"}, riser);
          data.set(new object[]{"STEP",0,"HEIGHT"},0.0);
        }
        // Each tread's riser is the band between the rear edge offset by slen and by slen+thic;
        // none is built for a taken-over last tread.
        if( thic != 0 && (i != vl_div.len() || !en_set_s) ) {
          Vertex v_n      =  new Vertex(v_lef).offset(slen);
          Point3d pt_n_lgt       = new Point3d();
          Point3d pt_n_r       = new Point3d();
          Vertex v_knt     = new Vertex();
          if( Main.gVxSearch(vl_r, pt_1n,ref v_knt) ) v_n.intNear(v_knt,pt_1n,ref pt_n_r);
          if( Main.gVxSearch(vl_l,pt_1k,ref v_knt) ) v_n.intNear(v_knt,pt_1k,ref pt_n_lgt);
          Vertex v_n1        = new Vertex(v_lef).offset(slen+thic);
          Point3d pt_n1_lgt  = new Point3d();
          Point3d pt_n1_r    = new Point3d();
          if( Main.gVxSearch(vl_l, pt_1k, ref v_knt) ) v_n1.intNear(v_knt,pt_1k,ref pt_n1_lgt);
          if( Main.gVxSearch(vl_r, pt_1n,ref v_knt) ) v_n1.intNear(v_knt,pt_1n,ref pt_n1_r);
          VertexArray vl_str_lgt1 = Main.gVlCut(vl_rp.isPoint(pt_n1_lgt)? vl_rp : new VertexArray(vl_l).setEndPoint(pt_n1_lgt),
                                      pt_n_lgt, pt_n1_lgt);
          VertexArray vl_r1     = Main.gVlCut(vl_lp.isPoint(pt_n1_r)? vl_lp : new VertexArray(vl_r).setEndPoint(pt_n1_r),
                                    pt_n_r, pt_n1_r);
          riser = new VertexArray(new Vertex(pt_n_r, pt_n_lgt));
          riser.append(vl_str_lgt1);
          riser.append(pt_n1_r);
          riser.append(vl_r1.reverse());
        } else riser = null;
        // Bottom stringer lines run between both edges offset by slen+thic; if any of the four
        // intersections is null the top pieces are kept, and where a point is off the stringer
        // line a straight chord is used instead.
        if( slen != 0 || thic != 0 ) {
          Vertex v_str_lgtn  = new Vertex(v_kmn1).offset(-(slen+thic));
          Vertex v_str_rn = new Vertex(v_lef).offset(slen+thic);
          Point3d pt_str_r1     = cpl.g_vx_int_vl_near(v_str_lgtn,vl_r,pt_0n);
          Point3d pt_str_lgt1 = cpl.g_vx_int_vl_near(v_str_lgtn,vl_l,pt_0k);
          Point3d pt_1n_lgt   = cpl.g_vx_int_vl_near(v_str_rn,vl_l,pt_1k);  
          Point3d pt_1n_r     = cpl.g_vx_int_vl_near(v_str_rn,vl_r,pt_1n);
          if( pt_str_lgt1 != null && pt_str_r1 != null && pt_1n_r != null && pt_1n_lgt != null ) {
            vl_step_lgt1 = vl_l.isPoint(pt_str_lgt1) && vl_l.isPoint(pt_1n_lgt)? 
                  Main.gVlCut(vl_l, pt_str_lgt1, pt_1n_lgt)  : new VertexArray(new Vertex(pt_str_lgt1, pt_1n_lgt));
            vl_step_r1 = vl_r.isPoint(pt_str_r1) && vl_r.isPoint(pt_1n_r)?
                Main.gVlCut(vl_r, pt_str_r1, pt_1n_r): new VertexArray(new Vertex(pt_str_r1, pt_1n_r));
          }
        }
        // Outlines are normalized before storing. A1 and A2 are straight distances between the
        // front and rear corners on vl_l and vl_r, not arc lengths.
        data.set(new object[]{"STEP",i,"VIS"}, vl_vis.norm());
        if( vl_invis != null) data.set(new object[]{"STEP",i,"INVIS"}, vl_invis.norm());
        if( vl_cont_str != null) data.set(new object[]{"STEP",i,"VL"},  vl_cont_str.norm());
        if( riser != null) data.set(new object[]{"STEP",i,"RISER"}, riser.norm());
        data.set(new object[]{"STEP",i,"A1"}, pt_0k.distanceTo(pt_1k));
        data.set(new object[]{"STEP",i,"A2"}, pt_0n.distanceTo(pt_1n));
        data.set(new object[]{"STEP",i,"HEIGHT"}, hgt);
        // The RIGHT keys hold the vl_l side and the LEFT keys the vl_r side, matching LEFT/RIGHT
        // VL further down.
        data.set(new object[]{"STEP",i,"STRING","TOP","RIGHT"}, vl_str_lgt.norm());
        data.set(new object[]{"STEP",i,"STRING","TOP","LEFT"}, vl_str_r.norm());
        data.set(new object[]{"STEP",i,"STRING","BOT","RIGHT"}, vl_step_lgt1.norm());
        data.set(new object[]{"STEP",i,"STRING","BOT","LEFT"}, vl_step_r1.norm());
        data.set(new object[]{"STEP",i,"STRING","STEP","RIGHT"},    vl_step_lgt.norm());
        data.set(new object[]{"STEP",i,"STRING","STEP","LEFT"},   vl_step_r.norm());
        // The piece whose start point equals the landing cut's start is the landing; its height is
        // written back to obj and the step is flagged.
        if( vl_pl1 != null && vlc.getVertex(0).p1.Equals(vl_pl1.getVertex(0).p1) ) {
          obj.set(new object[]{"C",c,"LANDING",landing,"HEIGHT"}, hgt);
          data.set(new object[]{"STEP",i,"IS_LANDING"},true);
        }
        // Each piece, the landing included, rises by one step height.
        hgt += h_step;
      }
      // ang_right holds the default beam width for a LADDER or STRING mount and stays 0 for any
      // other mount.
      double ang_right = 0;
      if( (left != 0) || (rigt != 0) ) {
        string mount = "";  
        ci.get(new string[]{"BEAM","MOUNT"},ref mount);
        if( mount == "LADDER" || mount == "STRING") 
            obj.lobjGet(new object[]{"DEFAULT","BEAM",mount,"WIDTH"},ref ang_right);
      }
      // When a stringer's width differs from that beam width, the outer edge offset by the beam
      // width is stored as VL_STRING, with the offset sign chosen per side.
      if( left != 0 && left != ang_right) {
          VertexArray tmpl = new VertexArray(vl_lp);
          tmpl.offset(ang_right);
          data.set(new string[]{"LEFT","VL_STRING"},tmpl);
        }
      if( rigt != 0 && rigt != ang_right) { 
        VertexArray tmpr = new VertexArray(vl_rp);
          tmpr.offset(-ang_right);
          data.set(new string[]{"RIGHT","VL_STRING"},tmpr);
      }
      data.set(new string[]{"LEFT","VL"}, vl_r);
      data.set(new string[]{"RIGHT","VL"},  vl_l);
      data.set(new string[]{"LEFT","VL0"},  vl_lp);
      data.set(new string[]{"RIGHT","VL0"},   vl_rp);
      // The area between the stringer lines serves as the flight outline and is stored again,
      // normalized, under SEGM,0.
      data.set("OUTL", outl_r);
      data.set(new object[]{"SEGM",0,"LOCAL","OUTL"}, outl_r.norm());
      // The whole walking line, landing included, is stored wrapped in a Vertex2Array.
      data.set("WALK", new Vertex2Array(vl_walk));
      return data;
    }
  }
}
