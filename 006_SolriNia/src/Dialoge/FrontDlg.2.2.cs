/*
 * Derives the glazing fields of a front from member results already stored in erg, and sorts
 * points to either side of an axis. cpl_front_calc_field reads the mullion, transom, sill, head
 * and frame entries. It forms one cell for each bay between neighbouring mullions j and j+1 and
 * for each transom level i, then clips the cell to the frame's visible area. For each cell it
 * writes, under FIELD j i, the clipped outline, a panel and a glass outline inset by member sizes,
 * the uncut cell, a dimension point and the names of the four bounding members. Missing erg
 * entries are read as empty vertices and zero widths. cpl_front_calc_transom_pl sorts points by
 * which side of the first axis vertex they lie on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cpl_Net;
using SolriNia.Basics;


namespace SolriNia.Dialoge
{
 //------------------------------------------------------------------------------
 public partial class FrontDlg : CplForm
 {
  //------------------------------------------------------------------------------
  public static void cpl_front_calc_field(DtaFilePointer obj, ref DataItem erg)
  {
   // Fenster Gesamtbogen
   // Ermittlung Felder aus Sprossen

   // Eingabe:
   // obj - Datensatz Fensterbau
   // erg - Ergebnisse Aufbau der Fenster

   // Ausgabe:
   // erg - Ergebnisse Aufbau der Fenster erweitert
   
   if(obj == null || erg == null) return;
   
   // Anzahl der Pfosten
   
   int jmax=0;
   // jmax becomes the largest integer key under MULLION, i.e. the last mullion. Non-integer keys
   // are ignored, and an absent or non-directory entry leaves jmax at 0.
   DataKey dk=new DataKey();
   dk.set("MULLION");
   DataItem erg_mullion=erg.get(dk);
   object[] aMKeys={};
   if(erg_mullion!=null && erg_mullion.isDir())
   {
    erg_mullion.getKeyList(ref aMKeys);
   }
   foreach(object key in aMKeys)
   {
    if(key.GetType()==typeof(int) && jmax<((int)key)) jmax=(int)key;
   }
   int transom_E=0;
   // transom_E is the index of the topmost field in every bay. It is appended to each bay's
   // transom keys, so the field under the head is built even when a bay has no transoms.
   obj.lobjGet(new object[]{"TRANSOM","INT","NBR"},ref transom_E);
   
   // Anschlag oben/unten Zarge/Pfosten/Sprosse

   bool zargen=false;
   bool pfosten=false;
   bool store_oben=false;
   bool store_unten=false;
   double inset_oben=0;
   double inset_unten=0;
   // The NBR values are read as flags for whether a head or sill member exists. With the STORE
   // style no inset is read, so the member's half width is its whole deduction.
   obj.lobjGet(new object[]{"TRANSOM","HEAD","NBR"},ref zargen);
   obj.lobjGet(new object[]{"TRANSOM","SILL","NBR"},ref pfosten);
   if(zargen)
   {
    string termtype="";
    obj.lobjGet(new object[]{"TRANSOM","HEAD","STYLE"},ref termtype);
    store_oben=(termtype=="STORE");
    if(!store_oben) obj.lobjGet(new object[]{"TRANSOM","HEAD","INSET"},ref inset_oben);
   }
   if(pfosten)
   {
    string termtype="";
    obj.lobjGet(new object[]{"TRANSOM","SILL","STYLE"},ref termtype);
    store_unten=(termtype=="STORE");
    if(!store_unten) obj.lobjGet(new object[]{"TRANSOM","SILL","INSET"},ref inset_unten);
   }

   // Untere Sprosse
   // Anfang Mittelachse

   Vertex orig_0=new Vertex();
   Vertex orig_m=new Vertex();
   erg.get(new object[]{"SILL",0,"AXIS0"}, ref orig_0);
   erg.get(new object[]{"HEAD",0,"AXIS0"}, ref orig_m);
   
   // Deduction oben 

   double width_0=0;
   double width_m=0;
   double deduction=0;

   if(zargen)
   {
    erg.get(new object[]{"HEAD",0,"WIDTH"},ref width_m);
    double gap_m=0;
    // The head gap comes from a TRANSOM DIFFER entry at transom_E+1 if one exists, otherwise from
    // the general head gap. deduction is half the head width less that gap: width 80 and gap 5
    // give 35. It also serves arc edges below.
    dk.set(new object[]{"TRANSOM","DIFFER",transom_E+1});
    if(obj.get(dk)!=null) obj.lobjGet(new object[]{"TRANSOM","DIFFER",transom_E+1,"GAP"},ref gap_m);
    else obj.lobjGet(new object[]{"TRANSOM","HEAD","GAP"},ref gap_m);
    deduction=0.5*(double)(width_m)-gap_m;
   }

   if(pfosten)
   {
    erg.get(new object[]{"SILL",0,"WIDTH"},ref width_0);
   }

   // Outline Fensterrahmen (äußere Verglasungsebene)
   
   VertexArray visible_area=new VertexArray();
   VertexArray pl_outline=new VertexArray();
   if(erg.get(new object[]{"FRAME","VL"},ref pl_outline))
   {
    double width0=0;
    double widthm=0;
    erg.get(new object[]{"MULLION",0,"WIDTH"},ref width0);
    erg.get(new object[]{"MULLION",jmax,"WIDTH"},ref widthm);
    double deduct0=0.5*width0;
    double deductm=0.5*widthm;
    // Head and sill deductions are half the member width, plus the inset unless the style is
    // STORE, and 0 when the member is absent. The four negated values pair in turn with the
    // outline edges: sill, last mullion, head, first mullion.
    double deduct_oben=(zargen && store_oben)?(0.5*width_m):(zargen?(0.5*width_m)+inset_oben:0);
    double deduct_unten=(pfosten && store_unten)?(0.5*width_0):(pfosten?(0.5*width_0)+inset_unten:0);
    visible_area=new VertexArray(pl_outline);
    visible_area.offset(new double[4]{-deduct_unten,-deductm,-deduct_oben,-deduct0});
   }

   // Sprossenfelder, Verglasungsfelder und Paneelfelder (auch für konstruktive Ansichten oder zur Verschnittoptimierung)
   // E ist Sprossenhöhenzähler - beinhaltet auch toplight ... auch mit Sprossen 0 erforderlich
   
   aMKeys=CplArray.Remove(aMKeys, jmax);
   foreach(object key_j in aMKeys)
   {
    if(key_j.GetType()!=typeof(int)) continue;
    int j=(int)(key_j);

    Vertex orig_1=new Vertex();
    Vertex orig_2=new Vertex();
    double width_1=0;
    double width_2=0;

    erg.get(new object[]{"MULLION",j,"AXIS0"}, ref orig_1);
    erg.get(new object[]{"MULLION",j+1,"AXIS0"}, ref orig_2);
    erg.get(new object[]{"MULLION",j,"WIDTH"}, ref width_1);
    erg.get(new object[]{"MULLION",j+1,"WIDTH"}, ref width_2);
    double gap_m=0;
    double gap_m1=0;
    dk.set(new object[]{"MULLION","DIFFER",j});
    // Each side's gap comes from a MULLION DIFFER entry for that mullion if present. Otherwise it
    // is OUT for the first and last mullion and INT for inner ones. The deduction is half the
    // width less the gap: 60 and 4 give 26.
    if(obj.get(dk)!=null) obj.lobjGet(new object[]{"MULLION","DIFFER",j,"GAP"},ref gap_m);
    else obj.lobjGet(new object[]{"MULLION",j==0?"OUT":"INT","GAP"},ref gap_m);
    dk.set(new object[]{"MULLION","DIFFER",j+1});
    if(obj.get(dk)!=null) obj.lobjGet(new object[]{"MULLION","DIFFER",j+1,"GAP"},ref gap_m1);
    else obj.lobjGet(new object[]{"MULLION",j+1==jmax?"OUT":"INT","GAP"},ref gap_m1);
    double deduct_1=0.5*width_1-gap_m;
    double deduct_2=0.5*width_2-gap_m1;
    
    string o_m_1="MULLION "+((int)(j)).ToString();
    string o_m_2="MULLION "+((int)(j+1)).ToString();
    dk.set(new object[]{"TRANSOM",j});
    DataItem erg_transom_j=erg.get(dk);

    object[] aIKeys={};
    if(erg_transom_j!=null && erg_transom_j.isDir())
    {
     erg_transom_j.getKeyList(ref aIKeys);
    }

    aIKeys=CplArray.Append(aIKeys,transom_E);
    foreach(object key_i in aIKeys)
    {
     if(key_i.GetType()!=typeof(int)) continue;

     int i=(int)key_i;
     double deduct_i=0;
     double deduct_i1=0;

     dk.set(new object[]{"TRANSOM","DIFFER",i});
     // Gaps below and above level i follow the same pattern with TRANSOM DIFFER i and i+1. They
     // fall back to SILL at i=0, HEAD at i=transom_E, and INT otherwise.
     if(obj.get(dk)!=null) obj.lobjGet(new object[]{"TRANSOM","DIFFER",i,"GAP"},ref deduct_i);
     else obj.lobjGet(new object[]{"TRANSOM",i==0?"SILL":"INT","GAP"},ref deduct_i);
     dk.set(new object[]{"TRANSOM","DIFFER",i+1});
     if(obj.get(dk)!=null) obj.lobjGet(new object[]{"TRANSOM","DIFFER",i+1,"GAP"},ref deduct_i1);
     else obj.lobjGet(new object[]{"TRANSOM",i==transom_E?"HEAD":"INT","GAP"},ref deduct_i1);
     
     // Orig_x ist Mittelachse Ursprung Spross
     
     Vertex orig_x=new Vertex();
     double width_x=0;
     double deduction_x=0;// x immer für T-Werte
     string o_t_x=""; 
     // At level 0 the bottom boundary is the sill axis, whose deduction stays 0 without a sill. At
     // other levels it is transom i-1 of this bay. The sill limit name uses index 0 for a STORE
     // sill and the bay index otherwise.
     if(i==0)
     {
      orig_x=new Vertex(orig_0);
      if(pfosten)
      {
       width_x=width_0;
       deduction_x=0.5*width_x-deduct_i;
      }
      o_t_x=(store_unten)?"SILL 0":"SILL "+((int)(j)).ToString();
     }
     else
     {
      erg.get(new object[]{"TRANSOM",j,i-1,"AXIS0"}, ref orig_x);
      erg.get(new object[]{"TRANSOM",j,i-1,"WIDTH"}, ref width_x);
      deduction_x=0.5*width_x-deduct_i;
      o_t_x="TRANSOM "+((int)(j)).ToString()+" "+((int)(i-1)).ToString();
     }

     // Orig_x1 ist Mittelachse Ursprung Spross_+1
     
     Vertex orig_x1=new Vertex();
     double width_x1=0;
     double deduction_x1=0;// x1 immer für T-Werte
     string o_t_x1=""; 
     // At the top level the top boundary is the head axis, reusing the head deduction computed
     // above; at other levels it is transom i of this bay.
     if(i==transom_E)
     {
      orig_x1=new Vertex(orig_m);
      if(zargen)
      {
       width_x1=width_m;
       deduction_x1=deduction;
      }
      o_t_x1=(store_oben)?"HEAD 0":"HEAD "+((int)(j)).ToString();
     }
     else
     {
      erg.get(new object[]{"TRANSOM",j,i,"AXIS0"}, ref orig_x1);
      erg.get(new object[]{"TRANSOM",j,i,"WIDTH"}, ref width_x1);
      deduction_x1=0.5*width_x1-deduct_i1;
      o_t_x1="TRANSOM "+((int)(j)).ToString()+" "+((int)(i)).ToString();
     }

     // Polygon xy_1-4 der Symmetrielinien
     
     Point3d xy1=new Point3d();
     Point3d xy2=new Point3d();
     Point3d xy3=new Point3d();
     Point3d xy4=new Point3d();
     // The corners are where the bottom axis meets mullion j and then j+1, and where the top axis
     // meets j+1 and then j; these four form a closed outline. cutout keeps this unclipped cell.
     Main.inters(orig_x.p1,orig_x.p2,orig_1.p1,orig_1.p2,false,ref xy1);
     Main.inters(orig_x.p1,orig_x.p2,orig_2.p1,orig_2.p2,false,ref xy2);
     Main.inters(orig_x1.p1,orig_x1.p2,orig_2.p1,orig_2.p2,false,ref xy3);
     Main.inters(orig_x1.p1,orig_x1.p2,orig_1.p1,orig_1.p2,false,ref xy4);
     VertexArray outline=new VertexArray();
     Point3dArray xynew=new Point3dArray();
     xynew.append(xy1);
     xynew.append(xy2);
     xynew.append(xy3);
     xynew.append(xy4);
     outline.fromPoints(xynew,true);
     VertexArray cutout=new VertexArray(outline);

     // mindestens 2 Sprossenfelder + oberstes mit Abdichtung C-Profil
     
     if(i==transom_E && visible_area.getVertex(2).bulg>0) outline.offset(new double[4]{0,0,1,0});// einseitig die Dichtung weniger

     // Felder mit Rahmen überlagern
     
     Vertex3Array oi1=new Vertex3Array();
     // The cell is intersected with the visible area, and only the first loop of the first
     // resulting region is kept.
     Main.gRegionSect(new Vertex2Array(visible_area),new Vertex2Array(outline),ref oi1);
     outline=oi1.getVertex2Array(0).getVertexArray(0);// Sprossenverglasung

     // Orientierung(Ausrichtung nach oben und nach rechts

     if(outline.len()>0) Main.gVlOrientSet(ref outline);

     // Paneel 2.986
     
     VertexArray panel=new VertexArray();

     if(outline.len()>0)
     {
      // Each edge gets its own inset according to the octant of its direction. Octant 0 takes the
      // bottom boundary's deduction, 2 mullion j+1's, 4 the top boundary's, and 6 mullion j's.
      // Arcs (bulge magnitude over 0.001) and any other octant use the head deduction.
      double[] aRdeduction=new double[outline.len()];
      for(int k=0;k<outline.len();k++)
      {
       Vertex vl=outline.getVertex(k);
       double diff=0;
       if(Math.Abs(vl.bulg)>0.001)// Bogenstück
       {
        diff=deduction;
       }
       else
       {
        int oktant=Main.gVxOktant(vl);
        diff=(oktant==6)?deduct_1:(oktant==4)?deduction_x1:(oktant==2)?deduct_2:(oktant==0)?deduction_x:deduction;
       }
       aRdeduction[k]=(-1)*(double)(diff);
      }
      panel=new VertexArray(outline);
      panel.offset(aRdeduction);
     }
     
     // vl auf Orientierung achten
     
     if(panel.len()>1) Main.gVlOrientSet(ref panel);
      
     // Mittelpunkt Bemaßung für Paneelfelder
     
     Point3d pt_field=new Point3d();
     
     // The panel's dimension point is the ps value that gPlStatics returns for the panel points.
     // It stays at the origin if that call fails.
     if(panel.len()>0)
     {
      Statics statics=new Statics();
      if(Main.gPlStatics(panel.pts(true,0.01),ref statics)) pt_field=new Point3d(statics.ps);
     }

     // Without a panel the outline is cleared, so the cell gets no VL, CELL or DLO entry, but VL0
     // is still written.
     if(panel.len()==0)outline=new VertexArray();
     
     // neue Verglasung 2.986
     
     VertexArray gls_szenie=new VertexArray();
     
     if(outline.len()>0)
     {
      // The glass outline uses the same octant mapping, but insets each edge by half the member
      // width with no gap, and arcs by half the head width.
      double[] aRdeduction_gls=new double[outline.len()];
      for(int k=0;k<outline.len();k++)
      {
       Vertex vl=outline.getVertex(k);
       double diff=0;
       if(Math.Abs(vl.bulg)>0.001)// Bogenstück
       {
        diff=width_m;
       }
       else
       {
        int oktant=Main.gVxOktant(vl);
        diff=(oktant==6)?width_1:(oktant==4)?width_x1:(oktant==2)?width_2:(oktant==0)?width_x:width_m;
       }
       diff*=0.5;
       aRdeduction_gls[k]=(-1)*(double)(diff);
      }
      gls_szenie=new VertexArray(outline);
      gls_szenie.offset(aRdeduction_gls);
     }
     
     // Felder eintragen

     if(outline.len()>0)
     {
      erg.set(new object[]{"FIELD",j,i,"VL"},outline);// Sprosse
     }
     if(gls_szenie.len()>0)
     {
      erg.set(new object[]{"FIELD",j,i,"DLO"},gls_szenie);// neue Sprosse
     }
     if(outline.len()>0)
     {
      erg.set(new object[]{"FIELD",j,i,"CELL"},outline);// altes Sprossenfeld
     }
     erg.set(new object[]{"FIELD",j,i,"VL0"},cutout);// Glasausschnitt
     if(panel.len()>0)
     {
      erg.set(new object[]{"FIELD",j,i,"PANEL"},panel);// Paneel
      erg.set(new object[]{"FIELD",j,i,"PX"},pt_field);// Ursprung Bemassung Paneel
     }

     // Limits eintragen

     erg.set(new object[]{"FIELD",j,i,"LIM","TOP"},o_t_x1);// Limitierung oben
     erg.set(new object[]{"FIELD",j,i,"LIM","BOT"},o_t_x);// Limitierung unten
     erg.set(new object[]{"FIELD",j,i,"LIM","LEFT"},o_m_1);// Limitierung links
     erg.set(new object[]{"FIELD",j,i,"LIM","RIGHT"},o_m_2);// Limitierung rechts
    }
   }
  }

  //------------------------------------------------------------------------------
  public static bool cpl_front_calc_transom_pl(Point3dArray pl, VertexArray axis, ref Point3dArray pl_head, ref Point3dArray pl_sill)
  {
   // Eingabe:
   // pl - Polylinie

   // Ausgabe:
   // pl_s... geteilte Polylinie
   
   // Rückgabe:
   // true/false

   if(axis.len()==0 || pl_head==null || pl_sill==null) return false;
   // Only the first axis vertex is used. Each point is dropped to its foot point on that line. A
   // transform is built from unit scale, the wTan value at the foot point and a move to the foot
   // point, and its inverse maps the point into that local frame. A y value of 0 or more sends the
   // point to pl_head; a negative y sends it to pl_sill.
   Vertex v_axis=axis.getVertex(0);
   Point3d pt=new Point3d();
   double len=0;
   Matrix3d mat=new Matrix3d();
   for(int i=0;i<pl.len();i++)
   {
    Point3d p0=pl.getPt(i);
    pt=v_axis.lotp(p0);
    len=v_axis.wTan(pt);
    mat.setToSRM(new Point3d(1,1,1),len,pt.asVector());
    mat.invert();
    if(0.0<=(new Point3d(p0)).transformBy(mat).y) pl_head.append(p0);
    else pl_sill.append(p0);
   }

   // Points are appended to whatever the output arrays already hold. false is returned only for an
   // empty axis or null outputs.
   return true;
  }
  //------------------------------------------------------------------------------
 }
}
