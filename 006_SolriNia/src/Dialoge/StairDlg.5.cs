/*
 * Computes the step geometry for flight c of a stair object and stores it in erg. It reads step
 * defaults and flight settings from obj, and reads the side polylines, walking line and incision
 * vertices from erg. cpl_stair_calc_s1 gives the step count up_n, and the walking line is divided
 * into up_n pieces whose start points form vp_px. For types "P4" and "P2" it finds pivot indices,
 * clamps the stored DISTORT index settings, writes them back to obj and fills vp_rv with the
 * opposite ends of the risers. Nosing overrides follow, then each consecutive point pair goes to
 * cpl_stair_calc_step_data and the result is stored under STEP.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using CP = SolriNia.Luas.GlobalMethods;
using CplVector = System.Collections.Generic.List<int>;
namespace SolriNia.Dialoge
{
public partial class StairDlg : SolriNia.Basics.CplForm
{
/// <summary>
/// Returns false if obj or erg is null, or if flight c is missing or not a directory; otherwise it
/// returns true. It changes erg ("PROP", "STEP" entries) and obj (C,c,DISTORT keys), so callers
/// must expect obj to change even though only erg is passed by ref.
/// </summary>
public static bool cpl_stair_calc_course_evolute(DtaFilePointer obj,ref DataItem erg,
    int c) {
if (obj == null || erg == null)
    return false;

// Tolerance used for the straight-vertex test (bulge below eps) and the coordinate equality test.
// The config key "_RNDL" overrides the default when present.
double eps=0.00001;
Main.cfgGet("_RNDL",ref eps);

string  ctype=cpl_stair_segment_ctype(obj,c);

double a_min = 0.0f, a_max = 0.0f, s_min = 0.0f, s_max = 0.0f, w_dist = 0.0f, u = 0.0f;
bool a_start=false,  a_end=false;
bool s_inter = false;
double s_thick = 0.0f;

obj.lobjGet(new string[]{"DEFAULT","STEP","A_MIN"},ref a_min);
obj.lobjGet(new string[]{"DEFAULT","STEP","A_MAX"},ref a_max);
obj.lobjGet(new string[]{"DEFAULT","STEP","S_MIN"},ref s_min);
obj.lobjGet(new string[]{"DEFAULT","STEP","S_MAX"},ref s_max);
obj.lobjGet(new string[]{"DEFAULT","DISTORT","STAIRWELL"},ref w_dist);
obj.lobjGet(new string[]{"DEFAULT","STEP","U"},ref u);

string ctype1="";
string ctype2="";
// The start and end types are read from flight c. Each flag is true only when the value exists and
// equals "A".
a_start=obj.lobjGet(new object[]{"C",c,"START","STEP"},ref ctype1) && ctype1=="A";
a_end=obj.lobjGet(new object[]{"C",c,"END","STEP"},ref ctype2) && ctype2=="A";

obj.lobjGet(new string[]{"DEFAULT","STEP","S_INTER"},ref s_inter);
obj.lobjGet(new string[]{"DEFAULT","STEP","S_THICK"},ref s_thick);

// Offset passed to the step calculation. Example: u=0.20, s_thick=0.04 with s_inter true gives
// 0.24; with s_inter false it gives 0.20.
double s=s_inter ? u+s_thick:u;

DataItem ctranz=obj.get(new object[]{"C",c});
// Everything below needs the flight's own directory for HEIGHT, DISTORT and START/END.
if (ctranz == null || !ctranz.isDir()) return false;

double altitude=0f,r_dist=0f;
bool rising=false, falling=false;

ctranz.get("HEIGHT",ref altitude);
// The flight's own radial distortion takes precedence; the default is read only when the flight
// has none.
if (!ctranz.get(new string[]{"DISTORT","RADIAL"}, ref r_dist))
    obj.lobjGet(new string[]{"DEFAULT","DISTORT","RADIAL"}, ref r_dist);

string s1="",s2="";
// These flags go only to cpl_stair_calc_s1; a_start and a_end drive the step loop at the end.
rising=ctranz.get(new string[]{"START","STEP"},ref s1) && s1=="A";
falling=ctranz.get(new string[]{"END","STEP"},ref s2) && s2=="A";

VertexArray vl,vr;
vl=new VertexArray();
vr=new VertexArray();

Vertex vx_eins=new Vertex();
Vertex vx_last=new Vertex();

erg.get(new string[]{"LEFT","VL"},ref vl);
erg.get(new string[]{"RIGHT","VL"},ref vr);
// A missing incision vertex is set to null, and that null is tested later. With null, the first or
// last riser falls back to the perpendicular foot on the alternate side instead of the incision
// point, and the default index stays 0 or up_n-1.
if (!erg.get(new string[]{"INCISION","START","VX"},ref vx_eins))
    vx_eins=null;
if (!erg.get(new string[]{"INCISION","END","VX"},ref vx_last))
    vx_last=null;

VertexArray vs_step, vs_course;
vs_step=new VertexArray();
vs_course=new VertexArray();

erg.get("WALK0",ref vs_step);
Vertex2Array vl_course=new Vertex2Array();

// Only the first array of WALK is used as the walking line; if WALK is absent or empty, vs_course
// stays empty.
if (erg.get("WALK",ref vl_course))
{
    if (vl_course.len()>0)
        vs_course=vl_course.getVertexArray(0);
}

string uses="";
object[] trdirs=new object[]{};
// The side comes from the segment whose key sorts first. Array.Sort on object[] needs the keys to
// be mutually comparable.
if (obj.dir(new object[]{"C",c,"SEGM"},ref trdirs) && trdirs.Length>0) {
    Array.Sort(trdirs);
    obj.get (new object[]{"C",c,"SEGM",trdirs[0],"SIDE"}, ref uses);
}

// With uses=="R", the "use" side is the left list and the alternate side is the right list; any
// other value swaps them. Risers end on vs_alt.
VertexArray vs_uses=new VertexArray(uses=="R"?vl:vr);
VertexArray vs_alt=new VertexArray(uses=="R"?vr:vl);

// The result supplies N, A (d_up), NA (up_n, the number of steps to build) and S (d_s, the
// per-step height increment). It is also stored under PROP.
DataItem cz_cs1=cpl_stair_calc_s1(c,altitude,vs_course,s_max,s_min,a_max,a_min,rising,falling);

int  cn=0,up_n=0;
double d_up=0.0;
double d_s =0f;

cz_cs1.get("N", ref cn);
cz_cs1.get("A",ref d_up);
cz_cs1.get("NA",ref up_n);
cz_cs1.get("S",ref d_s);
erg.set("PROP",cz_cs1);

// Template reused for every step. Only PX1/PX2/MP1/MP2 and a few flags are overwritten inside the
// loop.
DataItem dz_sr=new DataItem();
dz_sr.set("LEFT",vl);
dz_sr.set("RIGHT",vr);
dz_sr.set("S_THICK",s_thick);
dz_sr.set("U",u);
dz_sr.set("OFFSET",s);
dz_sr.set("IS_A_START",a_start);
dz_sr.set("IS_A_END",a_end);

// Splits the walking line into up_n pieces. vp_px gets each piece's start plus the last piece's
// end, so up_n=12 gives keys 0..12 and 12 steps.
Vertex2Array vu=cpl.g_vl_divide1(vs_course,up_n);


int  nosing_up=0; int  nosing_dwn=0;
bool  is_2P4_up=false; bool  is_2P4_dwn=false;
double  x10 = 0;
double  x21 = 0;

// Fills the nosing counts, the side flags and the spacings x10/x21 used by the nosing loops after
// the type branches.
cpl_stair_calc_course_incision (obj, vs_course, vx_eins, vx_last, d_up, ref nosing_up, ref nosing_dwn, ref is_2P4_up, ref is_2P4_dwn, ref x10, ref x21);

CplMap<int,Point3d> vp_px=new CplMap<int,Point3d>();
CplMap<int,Point3d> vp_rv=new CplMap<int,Point3d>();
if (ctype=="P4")
{
    // P4 clears the 2P4 keys that the P2 branch may have written earlier.
    obj.set(new object[]{"C",c,"DISTORT","2P4_ENABLE"},null);
    obj.set(new object[]{"C",c,"DISTORT","IS_2P4"},null);

    double x_side=0.0f;
    double x_side_alt=0.0f;

    obj.lobjGet(new object[]{"C",c,"SEGM",0,"WIDTH"},ref x_side);
    obj.lobjGet(new object[]{"C",c,"SEGM",1,"WIDTH"},ref x_side_alt);

    // x_side is the smaller non-zero width of segments 0 and 1. Example: 1.0 and 0.9 give 0.9; if
    // segment 1 has width 0, x_side stays 1.0.
    if (x_side>x_side_alt && x_side_alt!=0.0f) x_side=x_side_alt;

    // Distance from the first step vertex's start to its perpendicular foot on the first
    // alternate-side vertex.
    double length=vs_step.getVertex(0).p1.distanceTo(vs_alt.getVertex(0).lotp(
                vs_step.getVertex(0).p1));

    VertexArray vlup=Main.gVlFillet(vs_alt,w_dist);

    // Corner vertex of the filleted alternate line. Index 1 is taken when the fillet has three
    // vertices or its first vertex is straight; otherwise index 0 is taken.
    Vertex vx_eck=
               vlup.getVertex(
       (vlup.len()==3 || Math.Abs(vlup.getVertex(0).bulg)<eps) ? 1: 0
       );

    Point3d da_eck=vx_eck.center();

    // The ray runs from the fillet centre through the corner midpoint, made w_dist+2·length long
    // so it reaches the walking line. Its first crossing pt_eck marks the corner riser.
    Point3d k_eck=Main.polar(da_eck, Main.angle(da_eck, vx_eck.mid() ), w_dist+ length+ length);
    Point3d pt_eck =
       vs_course.intersectWith(new VertexArray(new Vertex(da_eck , k_eck)), (VertexIntFlag) FlagBits.Flg0).getPt(0);

    //wir brauchen drei Paare bzw. 4 Treppenstufen, mit den Auf- bzw. Abtritten
    //man beachte dabei die Flurstufenästhetik
    int vx1l=0,vx1r=0;
    int? pvzil=null,pvzir=null,pvzel=null,pvzer=null,pvzeu=null;

    // pt_3 and pt_4 lie 2·x_side back from where the step line meets the use side. pt_5 and pt_58
    // lie length+w_dist from the first step vertex's end. The division containing each point
    // bounds the distortion range.
    Point3d pt_3=Main.polar(Main.gVxIntNear(vs_step.getVertex(0),
           vs_uses.getVertex(-1),vs_step.getVertex(0).p2),
           vs_step.getVertex(0).wTan(vs_step.getVertex(0).p2), -2.0f*x_side);
    Point3d pt_4=Main.polar(Main.gVxIntNear(vs_step.getVertex(-1),
           vs_uses.getVertex(0),vs_step.getVertex(0).p2),
           vs_step.getVertex(-1).wTan(vs_step.getVertex(-1).p1), 2.0f*x_side);

    Point3d pt_5=Main.polar(vs_step.getVertex(0).p2,
           vs_step.getVertex(0).wTan(vs_step.getVertex(0).mid()), -(length+w_dist));
    Point3d pt_58=Main.polar(vs_step.getVertex(0).p2,
           vs_step.getVertex(-1).wTan(vs_step.getVertex(-1).mid()), length+w_dist);

    // When several divisions contain a point, the later index wins. The same pass records each
    // division's start in vp_px.
    for (int idx=0; idx<vu.len(); idx++) {
        VertexArray va=vu.getVertexArray(idx);
        if (va.isPoint(pt_3))
            pvzil=idx;
        if (va.isPoint(pt_4))
            pvzir=idx;
        if (va.isPoint(pt_eck))
            pvzer=idx;
        if (va.isPoint(pt_5))
            pvzel=idx;
        if (va.isPoint(pt_58))
            pvzeu=idx;
        vp_px[idx] = va.getVertex(0).p1;
    }
    vp_px[vu.len()]=vu.getVertexArray(-1).getVertex(-1).p2;

    // An incision forces the range to start at 0 or end at up_n-1. Points that were not found fall
    // back the same way, and the outer limits fall back to these normal indices.
    if (vx_eins!=null)
        pvzil=0;

    if (vx_last!=null)
        pvzir=up_n-1;

    if (pvzir==null)
        pvzir=up_n-1;

    if (pvzil==null)
        pvzil=0;

    if (pvzel==null) pvzel=pvzil;
    if (pvzeu==null) pvzeu=pvzir;

    // A stored START SET is kept only within 0..pvzel; otherwise pvzil is used. Example: pvzil=2
    // and pvzel=4 keep a stored 3 but reset a stored 5 to 2.
    if (!obj.lobjGet(new object[]{"C",c,"DISTORT","IDX",0,"START","SET"},ref vx1l))
        vx1l=(int) pvzil;
    else if (vx1l<0 || pvzel==null || vx1l>pvzel) 
        vx1l=(int) pvzil;

    // A stored END SET is kept only within pvzeu..up_n-1; otherwise pvzir is used.
    if (!obj.lobjGet(new object[]{"C",c,"DISTORT","IDX",0,"END","SET"},ref vx1r))
        vx1r=(int) pvzir;
    else if (pvzeu==null || vx1r<pvzeu || vx1r>up_n-1) 
        vx1r=(int) pvzir;

    // Writes the clamped values back with their MIN/MAX/NRM bounds so later reads see a range
    // consistent with this geometry. IDX 1 is cleared because P4 uses a single range.
    obj.set(new object[]{"C",c,"DISTORT","RADIAL"},r_dist);
    obj.set(new object[]{"C",c,"DISTORT","IDX",1},null);

    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","SET"},vx1l);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","MAX"},pvzel);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","NRM"},pvzil);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","MIN"},0);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","SET"},vx1r);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","MIN"},pvzeu);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","NRM"},pvzir);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","MAX"},up_n);

    /* -- Verschneidung rechts erste Stufe --*/

    Vertex vl_r1=vs_alt.getVertex(0).offset((uses=="R") ? r_dist : -r_dist);
    // Alternate-side vertices 0 and 1 are offset by r_dist, with the sign chosen by side. Their
    // intersection pt_ec1 becomes the shared outer end of risers pvzer and pvzer+1.
    Vertex vl_r2=vs_alt.getVertex(1).offset((uses=="R") ? r_dist : -r_dist);
    Point3d pt_ec1=Main.gVxIntNear(vl_r1,vl_r2,vl_r1.mid());

    vp_rv[pvzer.Value]=pt_ec1;
    vp_rv[pvzer.Value+1]=new Point3d(pt_ec1);

    // The boundary risers run k_a→k_a1 at vx1l and k_e→k_e1 at vx1r+1. Their intersection pt_58b
    // is the common outer point of both boundary risers.
    Point3d k_a=(vu.getVertexArray(vx1l)).getVertex(0).p1;
    Point3d k_a1=(vx_eins!=null && vx1l==0) ? vx_eins.p2 :
                                vs_alt.getVertex(0).lotp(k_a);

    Point3d k_e=(vu.getVertexArray(vx1r)).getVertex(-1).p2;
    Point3d k_e1=(vx_last!=null && vx1r==up_n-1) ? vx_last.p2 :
                                vs_alt.getVertex(-1).lotp(k_e);

    Point3d pt_58b=new Point3d();
    Main.inters(k_a, k_a1, k_e, k_e1, false,
        ref pt_58b);

    vp_rv[vx1l]=pt_58b;
    vp_rv[vx1r+1]=new Point3d(pt_58b);

    /* -- a[vx1l-1] berechnen --*/
    Point3d pt_lote_out=new Point3d();
    Point3d pt_lote_in=new Point3d();

    // Line k_a–pt_58b is crossed with the two corner risers. The spacing xh and angle alpha
    // between those crossings are then repeated outward. Example: pvzer=5 and vx1l=2 fill indices
    // 4 and 3, each a further xh along alpha.
    Main.inters(k_a, pt_58b, vp_px[pvzer.Value+1],
             vp_rv[pvzer.Value+1], false,
        ref pt_lote_in);

    Main.inters(k_a, pt_58b, vp_px[pvzer.Value],
             vp_rv[pvzer.Value], false,
        ref pt_lote_out);

    double xh=pt_lote_in.distanceTo(pt_lote_out);
    Point3d pt_lote_alt=new Point3d(pt_lote_out);
    double alpha=Main.angle(pt_lote_in,pt_lote_out);
    for (int idx=pvzer.Value-1;  idx>vx1l;  idx--)
        vp_rv[idx]=pt_lote_alt=Main.polar(pt_lote_alt,alpha,xh);

    /* -- a[vx1r+2] berechnen --*/

    Point3d pt_rote_in=new Point3d();
    Point3d pt_rote_out=new Point3d();

    // This mirrors the start side: the line k_e–pt_58b gives the spacing that fills indices
    // pvzer+2 up to vx1r.
    Main.inters(k_e, pt_58b, vp_px[pvzer.Value],
             vp_rv[pvzer.Value], false,
        ref pt_rote_in);

    Main.inters(k_e, pt_58b, vp_px[pvzer.Value+1],
             vp_rv[pvzer.Value+1], false,
        ref pt_rote_out);

    double xh1=pt_rote_in.distanceTo(pt_rote_out);
    Point3d pt_rote_alt=new Point3d(pt_rote_out);
    double alpha1=Main.angle(pt_rote_in,pt_rote_out);
    for (int idx=pvzer.Value+2;  idx<=vx1r;  idx++)
        vp_rv[idx]=pt_rote_alt=Main.polar(pt_rote_alt, alpha1, xh1);

    /* -- a[0] berechnen --*/

    for (int idx=0;  idx<vx1l;  idx++) 
        vp_rv[idx]=vs_alt.getVertex(0).lotp(vp_px[idx]);

    // - a[vx1r+1] berechnen --*/

    for (int idx=vx1r+2;  idx<=up_n;  idx++)  
        vp_rv[idx]=vs_alt.getVertex(-1).lotp(vp_px[idx]);
}
else if (ctype=="P2")
{
    // P2 takes the smallest non-zero width of segments 0, 1 and 2.
    double x_side=0.0f;
    double x_side_alt=0.0f;

    obj.lobjGet(new object[]{"C",c,"SEGM",0,"WIDTH"},ref x_side);
    obj.lobjGet(new object[]{"C",c,"SEGM",1,"WIDTH"},ref x_side_alt);

    if (x_side>x_side_alt && x_side_alt!=0.0f) x_side=x_side_alt;
    obj.lobjGet(new object[]{"C",c,"SEGM",2,"WIDTH"},ref x_side_alt);

    if (x_side>x_side_alt && x_side_alt!=0.0f) x_side=x_side_alt;

    bool is_2P4=false;
    Point3d k_apx1lof=new Point3d();
    Point3d k_apx1rof=new Point3d();
    // Where the middle step vertex meets use-side vertices 0 and 2. The 2P4 variant is allowed
    // only when this span exceeds 3·x_side: with x_side=1.0, a span of 3.5 allows it and 3.0 does
    // not. IS_2P4 is read from obj only when it is allowed.
    vs_step.getVertex(1).intNear(vs_uses.getVertex(0),
            vs_step.getVertex(1).p1,ref k_apx1lof);
    vs_step.getVertex(1).intNear(vs_uses.getVertex(2),
            vs_step.getVertex(1).p2,ref k_apx1rof);

    bool distort_2p4=k_apx1lof.distanceTo(k_apx1rof)>3.0f*x_side;
    if (distort_2p4)
        obj.lobjGet(new object[]{"C",c,"DISTORT","IS_2P4"},
                   ref  is_2P4);

    // When the variant is unavailable, null is written instead of false.
    obj.set(new object[]{"C",c,"DISTORT","2P4_ENABLE"},(distort_2p4) ? true:(bool?) null);
    obj.set(new object[]{"C",c,"DISTORT","IS_2P4"},(is_2P4) ? true:(bool?) null);

    //wir brauchen in 3 paaren bzw. 4 Stufen, mit den Auf- bzw. Abtritten
    //man beachte dabei die Flurstufenästhetik

    VertexArray vlup=
          Main.gVlFillet(vs_alt,w_dist).norm();

    // The two-pivot layout: risers turn around two corners, each with its own distortion range
    // (IDX 0 and IDX 1).
    if (is_2P4)
{
    int pvpl=0;
    int pvpr=0;
    int? pvpa=0;

    Point3d da_mid=vs_step.getVertex(1).mid();


    // pvpa is the division containing the middle of step vertex 1 and stays 0 if no division
    // matches.
    for (int idx=0; idx<vu.len(); idx++) {
        VertexArray va=vu.getVertexArray(idx);
        if (va.isPoint(da_mid)) pvpa=idx;
        vp_px[idx]=va.getVertex(0).p1;
    }
    vp_px[vu.len()]=vu.getVertexArray(-1).getVertex(-1).p2;

    Point3d k_a=vu.getVertexArray(pvpa.Value).getVertex(0).p1;
    Point3d k_b=vu.getVertexArray(pvpa.Value).getVertex(-1).p2;

    pvpl=pvpr=pvpa.Value;

    // pvpl becomes pvpa+1 unless da_mid coincides with the division's start or the division has
    // zero length within eps. The feet of pvpr and pvpl on alternate vertex 1 anchor the middle
    // part.
    if (!(Math.Abs(da_mid.x - k_a.x) < eps && Math.Abs(da_mid.y - k_a.y) < eps && Math.Abs (da_mid.z - k_a.z) < eps)
       && !(Math.Abs(k_b.x - k_a.x) < eps && Math.Abs(k_b.y - k_a.y) < eps && Math.Abs(k_b.z - k_a.z) < eps)
       )
       pvpl++;

    vp_rv[pvpr]=vs_alt.getVertex(1).lotp(vp_px[pvpr]);
    vp_rv[pvpl]=vs_alt.getVertex(1).lotp(vp_px[pvpl]);

    /* -- Verschneidung vl_sl auf apx1l  --*/
    Point3d pt10l=new Point3d();
    Point3d pt10r=new Point3d();

    vs_step.getVertex(0).intNear(vs_uses.getVertex(1),
            vs_step.getVertex(0).p2,ref pt10l);

    Point3d pt_eins_2=Main.polar(pt10l,
        vs_step.getVertex(0).wTan(vs_step.getVertex(0).p2), -2.0f*x_side);

    vs_step.getVertex(1).intNear(vs_uses.getVertex(0),
            vs_step.getVertex(1).p1,ref pt10r);

    Point3d pt_eins_3=Main.polar(pt10r,
        vs_step.getVertex(1).wTan(vs_step.getVertex(1).p1), 2.0f*x_side);

    // The bounds ptu0 and pt_eins_7 depend on whether the first filleted vertex is straight. They
    // become pv_eins_u and pv_eins_7, the outer limits of range 0.
    Point3d ptu0=(Math.Abs(vlup.getVertex(0).bulg) < eps) ?
                  vs_step.getVertex(0).lotp(vlup.getVertex(0).p2) :
                  vs_step.getVertex(0).p1;
    Point3d pt_eins_7=vs_step.getVertex(1).lotp((Math.Abs(vlup.getVertex(0).bulg) < eps) ?
                   vlup.getVertex(1).p2 : vlup.getVertex(0).p2);

    Point3d pt_e211=(Math.Abs(vlup.getVertex(0).bulg) < eps) ?
                     vlup.getVertex(1).center() :
                     vlup.getVertex(0).center();

    // pt_s and pt_s2 are where lines from the two fillet centres to the step vertex ends cross the
    // walking line. Their divisions pvzs and pvzs2 are the corner risers.
    Point3d pt_s=vs_course.intersectWith(new VertexArray(
     new Vertex(pt_e211,vs_step.getVertex(0).p2)),
        (VertexIntFlag) FlagBits.Flg0).getPt(0);

    vs_step.getVertex(1).intNear(vs_uses.getVertex(2), vs_step.getVertex(1).p2,ref pt10l);

    Point3d pt_zwei_2=Main.polar(pt10l, vs_step.getVertex(1).wTan(vs_step.getVertex(1).p2),
            -2.0f*x_side);

    vs_step.getVertex(2).intNear(vs_uses.getVertex(1), vs_step.getVertex(2).p1,ref pt10r);

    Point3d pt_zwei_3=Main.polar(pt10r,
          vs_step.getVertex(2).wTan(vs_step.getVertex(1).p1), 2.0f*x_side);

    Point3d pt_u1_7=vs_step.getVertex(1).lotp(vlup.getVertex(
                                                (Math.Abs(vlup.getVertex(-1).bulg) < eps)
                                                 ? vlup.len()-2:-1).p1);

    Point3d pt_u2_7=vs_step.getVertex(2).lotp((Math.Abs(vlup.getVertex(-1).bulg) < eps) ?
                                               vlup.getVertex(-1).p1 : vlup.getVertex(-1).p2);

    pt_e211=vlup.getVertex(
                    (Math.Abs(vlup.getVertex(0).bulg) < eps)
                     ? vlup.len()-2:-1).center();

    Point3d pt_s2=vs_course.intersectWith(new VertexArray(
         new Vertex(pt_e211,vs_step.getVertex(1).p2)),
             (VertexIntFlag) FlagBits.Flg0).getPt(0);
    int? pv_eins_2=null;
    int? pv_eins_3=null;
    int? pv_zwei_2=null;
    int? pv_zwei_3=null;
    int? pv_eins_7=null;
    int? pv_u1_7=null;
    int? pv_eins_u=null;
    int? pv_u2_u=null;
    int? pvzs=null;
    int? pvzs2=null;

    for (int idx=0; idx<vu.len(); idx++) {
        VertexArray va=vu.getVertexArray(idx);
        if (va.isPoint(pt_eins_2))  pv_eins_2=idx;
        if (va.isPoint(pt_zwei_2))  pv_zwei_2=idx;
        if (va.isPoint(pt_eins_3))  pv_eins_3=idx;
        if (va.isPoint(pt_zwei_3))  pv_zwei_3=idx;
        if (va.isPoint(ptu0))  pv_eins_u=idx;
        if (va.isPoint(pt_u1_7))  pv_u1_7=idx;
        if (va.isPoint(pt_eins_7))  pv_eins_7=idx;
        if (va.isPoint(pt_u2_7))  pv_u2_u=idx;
        if (va.isPoint(pt_s))  pvzs=idx;
        if (va.isPoint(pt_s2))  pvzs2=idx;
    }

    // vzeintritt stays 0 and vzaustritt is the last step index.
    int vx0l=0,vx0r=0, vx1l=0,vx1r=0,vzeintritt=0,vzaustritt=0;

    if (pv_eins_2==null)
        pv_eins_2=0;

    // If the range-0 end was not found or lies before the pivot, it defaults to pvpr-1.
    if (pv_eins_3==null || pv_eins_3<pvpr)
        pv_eins_3=pvpr-1;

    vzaustritt=up_n-1;

    if (vx_eins!=null)
        pv_eins_2=0;

    if (vx_last!=null)
        pv_zwei_3=vzaustritt;

    // Range 0 keeps a stored start only within 0..pv_eins_u and a stored end only within
    // pv_eins_7..pvpr; other values reset to the normal index.
    if (!obj.lobjGet(new object[]{"C",c,"DISTORT","IDX",0,"START","SET"},ref vx0l))
        vx0l=(int) pv_eins_2;
    else if (vx0l<vzeintritt || pv_eins_u==null || vx0l>pv_eins_u)
        vx0l=(int) pv_eins_2;

    if (!obj.lobjGet(new object[]{"C",c,"DISTORT","IDX",0,"END","SET"},ref vx0r))
        vx0r=(int) pv_eins_3;
    else if (pv_eins_7==null   || vx0r<pv_eins_7    || vx0r>pvpr)
        vx0r=(int) pv_eins_3;

    if (pv_zwei_2==null || pv_zwei_2<pvpl) pv_zwei_2=pvpl;
    if (pv_zwei_3==null) pv_zwei_3=vzaustritt;

    // Range 1 keeps a stored start only within pvpl..pv_u1_7 and a stored end only within
    // pv_u2_u..vzaustritt.
    if (!obj.lobjGet(new object[]{"C",c,"DISTORT","IDX",1,"START","SET"},ref vx1l))
        vx1l=(int) pv_zwei_2;
    else if (vx1l<pvpl || pv_u1_7==null || vx1l>pv_u1_7)
        vx1l=(int) pv_zwei_2;

    if (!obj.lobjGet(new object[]{"C",c,"DISTORT","IDX",1,"END","SET"},ref vx1r))
        vx1r=(int) pv_zwei_3;
    else if (pv_u2_u==null || vx1r<pv_u2_u || vx1r>vzaustritt)
        vx1r=(int) pv_zwei_3;

    obj.set(new object[]{"C",c,"DISTORT","RADIAL"},r_dist);

    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","SET"},vx0l);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","MIN"},vzeintritt);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","MAX"},pv_eins_u);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","NRM"},pv_eins_2);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","SET"},vx0r);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","MIN"},pv_eins_7);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","MAX"},pvpr);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","NRM"},pv_eins_3);

    obj.set(new object[]{"C",c,"DISTORT","IDX",1,"START","SET"},vx1l);
    obj.set(new object[]{"C",c,"DISTORT","IDX",1,"START","MIN"},pvpl);
    obj.set(new object[]{"C",c,"DISTORT","IDX",1,"START","MAX"},pv_u1_7);
    obj.set(new object[]{"C",c,"DISTORT","IDX",1,"START","NRM"},pv_zwei_2);
    obj.set(new object[]{"C",c,"DISTORT","IDX",1,"END","SET"},vx1r);
    obj.set(new object[]{"C",c,"DISTORT","IDX",1,"END","MIN"},pv_u2_u);
    obj.set(new object[]{"C",c,"DISTORT","IDX",1,"END","MAX"},vzaustritt);
    obj.set(new object[]{"C",c,"DISTORT","IDX",1,"END","NRM"},pv_zwei_3);

    /* -- Verschneidung rechts erste Stufe --*/

    Vertex vs_link_1=vs_alt.getVertex(0).offset((uses=="R") ?
                       r_dist : -r_dist);
    Vertex vs_link_2=vs_alt.getVertex(1).offset((uses=="R") ?
                      r_dist : -r_dist);
    // Offset alternate vertices 0 and 1 meet at pt_ec1, the shared outer end of corner risers pvzs
    // and pvzs+1.
    Point3d pt_ec1=Main.gVxIntNear(vs_link_1,vs_link_2,vs_link_1.mid());

    vp_rv[pvzs.Value]=pt_ec1;
    vp_rv[pvzs.Value+1]=new Point3d(pt_ec1);

    /* -- Verschneidung bei idx==vx0l  --*/

    Point3d pc_a0l=(vu.getVertexArray(vx0l)).getVertex(0).p1;
    Point3d pc_b0l=(vx_eins!=null && vx0l==0) ? vx_eins.p2:
                               vs_alt.getVertex(0).lotp(pc_a0l);
    Point3d pc_a0r=(vu.getVertexArray(vx0r)).getVertex(-1).p2;
    Point3d pc_b0r=vs_alt.getVertex(1).lotp(pc_a0r);
    Point3d pt_e211l=new Point3d();
    Main.inters(pc_a0l, pc_b0l, pc_a0r, pc_b0r, false,
        ref pt_e211l);
    vp_rv[vx0l]=pt_e211l;
    vp_rv[vx0r+1]=new Point3d(pt_e211l);

    /* -- Berechnung bei idx==vx0l  --*/

    Point3d pt_602l=new Point3d();
    Point3d pt_602r=new Point3d();

    // Same fan stepping as in P4: the spacing between the crossings with the corner risers is
    // repeated from pvzs-1 down to vx0l+1, then from pvzs+2 up to vx0r.
    Main.inters(pc_a0l, pc_b0l, vp_px[pvzs.Value+1],
        vp_rv[pvzs.Value+1], false, ref pt_602l);
    Main.inters(pc_a0l, pc_b0l, vp_px[pvzs.Value],
        vp_rv[pvzs.Value], false, ref pt_602r);

    double dx602=pt_602l.distanceTo(pt_602r);
    Point3d pt_alt_602=new Point3d(pt_602r);
    double dalpha=Main.angle(pt_602l,pt_602r);
    for (int idx=pvzs.Value-1; idx>vx0l; idx--)
        vp_rv[idx]=pt_alt_602=Main.polar(pt_alt_602,dalpha,dx602);

    /* -- Berechnung bei idx==vx0l .. vx0r  --*/

    Point3d pt_60r=new Point3d();
    Point3d pt_60r2=new Point3d();

    Main.inters(pc_a0r, pc_b0r, vp_px[pvzs.Value],
        vp_rv[pvzs.Value], false, ref pt_60r);

    Main.inters(pc_a0r, pc_b0r, vp_px[pvzs.Value+1],
        vp_rv[pvzs.Value+1], false, ref pt_60r2);

    double dx60r2=pt_60r.distanceTo(pt_60r2);
    Point3d pt_alt_602r=new Point3d(pt_60r2);
    dalpha=Main.angle(pt_60r,pt_60r2);
    for (int idx=pvzs.Value+2; idx <= vx0r; idx++)
        vp_rv[idx]=pt_alt_602r=Main.polar(pt_alt_602r,dalpha,dx60r2);

    // Outside range 0, risers drop perpendicularly onto alternate vertex 0 before vx0l and onto
    // vertex 1 from vx0r+2 to pvpr.
    for (int idx=vzeintritt; idx<vx0l; idx++)  vp_rv[idx]=vs_alt.getVertex(0).lotp(vp_px[idx]);
    for (int idx=vx0r+2; idx<=pvpr; idx++)  vp_rv[idx]=vs_alt.getVertex(1).lotp(vp_px[idx]);

    /* -- Verschneidung rechts letzte Stufe --*/

    Vertex vs_link_2l=vs_alt.getVertex(1).offset((uses=="R") ?
                   r_dist :-r_dist);
    Vertex vs_link_3l=vs_alt.getVertex(2).offset((uses=="R") ?
                   r_dist :-r_dist);
    // The second corner repeats the range-0 steps using alternate vertices 1 and 2 and pivot
    // pvzs2.
    Point3d pt_u7=Main.gVxIntNear(vs_link_2l,vs_link_3l,vs_link_2l.mid());

    vp_rv[pvzs2.Value]=pt_u7;
    vp_rv[pvzs2.Value+1]=new Point3d(pt_u7);

    /* -- Verschneidung bei idx==vx1l  --*/

    Point3d pv_alt=(vu.getVertexArray(vx1l)).getVertex(0).p1;
    Point3d pv_alt2=vs_alt.getVertex(1).lotp(pv_alt);
    Point3d pv_neu2=(vu.getVertexArray(vx1r)).getVertex(-1).p2;
    Point3d pv_neu=(vx_last!=null && vx1r==vzaustritt) ? vx_last.p2:
                            vs_alt.getVertex(2).lotp(pv_neu2);

    Point3d pt_u2=new Point3d();
    Main.inters(pv_alt, pv_alt2, pv_neu2, pv_neu, false,
        ref pt_u2);

    vp_rv[vx1l]=pt_u2;
    vp_rv[vx1r+1]=new Point3d(pt_u2);

    Point3d pt_60l=new Point3d();
    Point3d pt_60l2=new Point3d();

    Main.inters(pv_alt, pv_alt2, vp_px[pvzs2.Value+1],
        vp_rv[pvzs2.Value+1], false, ref pt_60l);
    Main.inters(pv_alt, pv_alt2, vp_px[pvzs2.Value],
        vp_rv[pvzs2.Value], false, ref pt_60l2);

    double dx60l=pt_60l.distanceTo(pt_60l2);
    Point3d pt_alt60l=new Point3d(pt_60l2);
    dalpha=Main.angle(pt_60l,pt_60l2);
    for (int idx=pvzs2.Value-1; idx>vx1l; idx--)
        vp_rv[idx]=pt_alt60l=Main.polar(pt_alt60l, dalpha, dx60l);

    /* -- Berechnung bei idx==vx1r  --*/

    Point3d pt_610l=new Point3d();
    Point3d pt_610r=new Point3d();

    Main.inters(pv_neu2, pv_neu, vp_px[pvzs2.Value], vp_rv[pvzs2.Value], false,
        ref pt_610l);
    Main.inters(pv_neu2, pv_neu, vp_px[pvzs2.Value+1], vp_rv[pvzs2.Value+1], false, ref pt_610r);

    double dx610=pt_610l.distanceTo(pt_610r);
    Point3d pt_alt610=new Point3d(pt_610r);
    dalpha=Main.angle(pt_610l,pt_610r);
    for (int idx=pvzs2.Value+2; idx<=vx1r; idx++)
        vp_rv[idx]=pt_alt610=Main.polar(pt_alt610, dalpha, dx610);

    // Risers before vx1l use feet on vertex 1; those after vx1r+1, up to up_n, use feet on vertex
    // 2.
    for (int idx=pvpl; idx<vx1l; idx++)
        vp_rv[idx]=vs_alt.getVertex(1).lotp(vp_px[idx]);

    for (int idx=vx1r+2; idx<=vzaustritt+1; idx++)
        vp_rv[idx]=vs_alt.getVertex(2).lotp(vp_px[idx]);
}
else
{
    // This else pairs with if (is_2P4), so it is the single-pivot P2 layout. Any ctype other than
    // P4 or P2 fills nothing here, leaving vp_px empty, so the step loop runs zero times.
    int? pvvl=null;
    int? pvvr=null;
    int? vx_apx1l=null;
    int? vx_apx1r=null;
    int? pvpl=null;

    int vx0l=0;
    int vx0r=0;

    Point3d pt_eins_2=Main.polar(Main.gVxIntNear(vs_step.getVertex(0),
            vs_uses.getVertex(1),vs_step.getVertex(0).p2),
            vs_step.getVertex(0).wTan(vs_step.getVertex(0).p2),-2.0f*x_side);
    Point3d pt_eins_3=Main.polar(Main.gVxIntNear(vs_step.getVertex(2),
            vs_uses.getVertex(1),vs_step.getVertex(2).p1),
            vs_step.getVertex(2).wTan(vs_step.getVertex(2).p1),2.0f*x_side);

    Point3d pt_ept3=(Math.Abs(vlup.getVertex(0).bulg) < eps) ?
               vs_step.getVertex(0).lotp(vlup.getVertex(0).p2) :
               vs_step.getVertex(0).p1;

    Point3d pt_eins_7=(Math.Abs(vlup.getVertex(0).bulg) < eps) ?
              vs_step.getVertex(2).lotp(vlup.getVertex(-1).p1) :
              vs_step.getVertex(-1).p2;

    Point3d pt_urn1=vs_step.getVertex(1).mid();
    for (int idx=0; idx<vu.len(); idx++) {
        VertexArray va=vu.getVertexArray(idx);
        if (va.isPoint(pt_eins_2)) pvvl=idx;
        if (va.isPoint(pt_eins_3)) vx_apx1r=idx;
        if (va.isPoint(pt_ept3)) pvvr=idx;
        if (va.isPoint(pt_eins_7)) vx_apx1l=idx;
        if (va.isPoint(pt_urn1)) pvpl=idx;
        vp_px[idx]=va.getVertex(0).p1;
    }
    vp_px[vu.len()]=vu.getVertexArray(-1).getVertex(-1).p2;

    if (vx_eins!=null)
        pvvl=0;

    if (vx_last!=null)
        vx_apx1r=up_n-1;

    if (pvvl==null)
        pvvl=0;

    if (vx_apx1r==null)
       vx_apx1r=up_n-1;

    if (!obj.lobjGet(new object[]{"C",c,"DISTORT","IDX",0,"START","SET"},ref vx0l))
        vx0l=(int) pvvl;
    else if (vx0l<0 || pvvr==null || vx0l>pvvr)
        vx0l=(int) pvvl;

    if (!obj.lobjGet(new object[]{"C",c,"DISTORT","IDX",0,"END","SET"},ref vx0r))
        vx0r=(int) vx_apx1r;
    else if (vx_apx1l==null || vx0r<vx_apx1l    ||  vx0r>up_n-1)
        vx0r=(int) vx_apx1r;

    obj.set(new object[]{"C",c,"DISTORT","RADIAL"},r_dist);
    obj.set(new object[]{"C",c,"DISTORT","IDX",1},null);

    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","SET"},vx0l);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","MAX"},pvvr);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","NRM"},pvvl);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"START","MIN"},0);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","SET"},vx0r);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","MIN"},vx_apx1l);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","NRM"},vx_apx1r);
    obj.set(new object[]{"C",c,"DISTORT","IDX",0,"END","MAX"},up_n-1);

    // xh is the start distance to the alternate line. The pivot riser's outer point lies xh+r_dist
    // from the middle of step vertex 1, toward its foot on alternate vertex 1, and is shared by
    // pvpl and pvpl+1.
    double xh=vs_step.getVertex(0).p1.distanceTo(
            vs_alt.getVertex(0).lotp(vs_step.getVertex(0).p1));
    Point3d mpa=vs_step.getVertex(1).mid();
    Point3d mpae=vs_alt.getVertex(1).lotp(mpa);

    vp_rv[pvpl.Value]=Main.polar(mpa, Main.angle(mpa,mpae), xh+(r_dist));
    vp_rv[pvpl.Value+1]=new Point3d(vp_rv[pvpl.Value]);

    Point3d k_a=vu.getVertexArray(vx0l).getVertex(0).p1;
    Point3d k_av=(vx_eins!=null && vx0l==0) ? vx_eins.p2 : vs_alt.getVertex(0).lotp(k_a);

    // k_av is overwritten by the crossing of the pivot riser line with the start boundary riser,
    // so the first distorted riser meets the pivot riser.
    Main.inters(mpa, 
        mpae, 
        k_a,
        k_av,
        false,
        ref k_av);

    vp_rv[vx0l]=k_av;

    Point3d pt_lote_out=new Point3d();
    Point3d pt_lote_in=new Point3d();

    Main.inters(k_a, k_av, vp_px[pvpl.Value+1], vp_rv[pvpl.Value+1], false,
        ref pt_lote_in);
    Main.inters(k_a, k_av, vp_px[pvpl.Value], vp_rv[pvpl.Value], false,
        ref pt_lote_out);

    double xh2=pt_lote_in.distanceTo(pt_lote_out);
    Point3d pt_lote_alt=new Point3d(pt_lote_out);
    double alpha=Main.angle(pt_lote_in,pt_lote_out);

    for (int idx=pvpl.Value-1;  idx>vx0l;  idx--)
        vp_rv[idx]=pt_lote_alt=Main.polar(pt_lote_alt,alpha,xh2);

    Point3d k_e=vu.getVertexArray(vx0r).getVertex(-1).p2;
    Point3d k_ev=(vx_last!=null && vx0r==up_n-1) ? vx_last.p2 : vs_alt.getVertex(-1).lotp(k_e);

    // The same applies to the end boundary: k_ev becomes the crossing with the pivot riser line
    // and is stored at vx0r+1.
    Main.inters(mpa, mpae, k_e, k_ev, false,
        ref k_ev);

    vp_rv[vx0r+1]=k_ev;

    Point3d pt_rote_in=new Point3d();
    Point3d pt_rote_out=new Point3d();

    Main.inters(k_e, k_ev, vp_px[pvpl.Value], vp_rv[pvpl.Value], false,
        ref pt_rote_in);
    Main.inters(k_e, k_ev, vp_px[pvpl.Value+1], vp_rv[pvpl.Value+1], false,
        ref pt_rote_out);

    double xh3=pt_rote_in.distanceTo(pt_rote_out);
    Point3d pt_rote_alt=new Point3d(pt_rote_out);
    double alpha1=Main.angle(pt_rote_in,pt_rote_out);

    for (int idx=pvpl.Value+2;  idx<=vx0r;  idx++)
        vp_rv[idx]=pt_rote_alt=Main.polar(pt_rote_alt,alpha1,xh3);

    // Risers outside vx0l..vx0r+1 use perpendicular feet on the first or last alternate-side
    // vertex.
    for (int idx=0; idx<vx0l; idx++)
        vp_rv[idx]=vs_alt.getVertex(0).lotp(vp_px[idx]);
    for (int idx=vx0r+2; idx<=up_n; idx++) 
        vp_rv[idx]=vs_alt.getVertex(-1).lotp(vp_px[idx]);
}
}

{for (int id=0; id<nosing_up; id++) {
    Point3d pt=new Point3d();
    if ((is_2P4_up ? vl:vr).pointAtDist(ref pt,id*x10)) {
        vp_rv[id]=pt;
    } else {
        vp_rv[id]=(is_2P4_up ? vl:vr).getVertex(-1).p2;
    }
}}

{for (int id=0; id<nosing_dwn; id++) {
    Point3d pt=new Point3d();
    if ((is_2P4_dwn ? vl:vr).reverse().pointAtDist(ref pt,id*x21)) {
        vp_rv[up_n-id]=pt;
    } else {
        vp_rv[up_n-id]=(is_2P4_dwn ? vl:vr).getVertex(0).p1;
    }
}}

dz_sr.set("A",d_up);
dz_sr.set("IS_RISER_END",true);

// Heights start at 0 when a_start is set, otherwise at d_s, and grow by d_s per step. Example:
// d_s=0.18 without a_start gives STEP 1 at 0.18 and STEP 2 at 0.36.
double zd_out = (a_start) ? 0.0f:d_s;

DataItem dz_sr1=null;

// One iteration per division. Riser id runs vp_px[id]→vp_rv[id] and riser id+1 closes the step.
for (int id=0; id<vp_px.Count-1; id++) {
    dz_sr.set("PX1",vp_px[id]);
    dz_sr.set("PX2",vp_px[id+1]);
    dz_sr.set("MP1",vp_rv[id]);
    dz_sr.set("MP2",vp_rv[id+1]);

    // When a_end is set, the last step is built without its end riser.
    if (id == up_n-1 & a_end)
        dz_sr.set("IS_RISER_END",false);

    // Without a_start, an extra riser-only step 0 is built from a copy of the template, so the
    // template's flags stay unchanged, and it gets height 0.
    if (id==0 && !a_start)
    {
        DataItem dz_cp0=new DataItem(dz_sr);
        dz_cp0.set("IS_RISER_START_ONLY",true);
        if ((dz_sr1=cpl_stair_calc_step_data(dz_cp0))!=null)
        {
            erg.set(new object[]{"STEP",0},dz_sr1);
            erg.set(new object[]{"STEP",0,"HEIGHT"},0.0);
        }
    }

    if ((dz_sr1=cpl_stair_calc_step_data(dz_sr))!=null)
    {
        erg.set(new object[]{"STEP",id+1},dz_sr1);
        erg.set(new object[]{"STEP",id+1,"HEIGHT"},zd_out);
    }

    double a1=0f;

    // A step is marked distorted when its computed data has either A1 or A2.
    if (dz_sr1!=null && (dz_sr1.get("A1",ref a1) || dz_sr1.get("A2",ref a1)))
    {
        erg.set(new object[]{"STEP",id+1,"IS_DISTORT"},true);
    }

    zd_out+=d_s;
}
return true;
}
}
}
