/*
 * Builds a vertical section beside the front's elevation from results already in erg, writing
 * everything under SECT_VERT. The projection line is taken from the rough opening outline and
 * pushed right past the dimension chains. Wall reveals are drawn as rectangles, one for each depth
 * and each split segment of the wall height. Each transom, the sill and head members, and the head
 * and sill receptors are drawn as rectangles projected onto that line. calc_sect_vert_transom
 * draws a single member, and its HEAD and SILL results must exist before the receptor step, which
 * subtracts them from overlapping receptors.
 */
using System;
using Cpl_Net;
using SolriNia.Basics;


namespace SolriNia.Dialoge
{
 //------------------------------------------------------------------------------
 public partial class FrontDlg : CplForm
 {
  //--- public methods -------------------------------------------------------
  public static void cpl_front_calc_sect_vert(DtaFilePointer obj, ref DataItem erg)
  {
   // Fenster Gesamtbogen
   // Ermittlung Format Vertexfolgen für Profilquerschnitte

   // Eingabe:
   // obj - Datensatz Fensterbau
   // erg - Ergebnisse Aufbau der Fenster und Profilquerschnitte
   
   // Ausgabe:
   // erg - Ergebnisse Aufbau der Fenster und Profilquerschnitte erweitert

   if(obj == null || erg == null) return;


   VertexArray outl=new VertexArray();
   erg.get(new object[]{"ROUGH","VL"},ref outl);
   // Vertex 1 of the rough outline is the line that every section point is projected onto; vertex
   // 3 is the base of the section axis.
   Vertex vx_project=outl.getVertex(1);
   Vertex vx_axis=outl.getVertex(3);
   
   int jmax=0;
   DataItem erg_devide=cpl_front_dim_sort(obj);
   if(erg_devide!=null && erg_devide.isDir())
   {
    DataItem erg_right=erg_devide.get("RIGHT");
    if(erg_right!=null && erg_right.isDir())
    {
     object[] aKeys={};
     erg_right.getKeyList(ref aKeys);
     // jmax counts the RIGHT dimension chains returned by cpl_front_dim_sort, so the section is
     // placed beyond all of them.
     jmax=aKeys.Length;
    }
   }

   double dim_dist=FrontDimControlDlg.cpl_front_dim_dist(obj);
   double firstfac=1;
   obj.lobjGet(new object[]{"SETTING","DIM","FIRSTFAC","RIGHT"}, ref firstfac);
   double unit_cv=1;
   Main.acad_unit_cv(ref unit_cv, Main.acad_insunit(), lUnit.CM);
   double depth_max=cpl_front_depth_max(obj);
   // The shift is one dimension spacing per chain plus firstfac, scaled by unit_cv, plus the
   // greatest depth. For example, unit_cv 10, spacing 1, firstfac 1, two chains and depth 150 give
   // 10*1*3+150=180.
   double dist=unit_cv*dim_dist*(firstfac+jmax) + depth_max;
   
   vx_project.move(new Vector3d(dist,0));
   
   double dx_axis=0;
   VertexArray outl_axis=new VertexArray();
   // The axis moves by a third of the x of the first vertex of MULLION 1 AXIS, and does not move
   // when that entry is missing.
   if(erg.get(new object[]{"MULLION",1,"AXIS"},ref outl_axis))
   {
    dx_axis=outl_axis.getVertex(0).p1.x;
    if(dx_axis!=0) dx_axis/=3;
   }
   vx_axis.move(new Vector3d(dx_axis,0));
   erg.set(new object[]{"SECT_VERT","AXIS"},vx_axis);//ausgeben
   erg.set(new object[]{"SECT_VERT","PROJECT"},vx_project);//ausgeben
   
   bool zargen=false;
   bool pfosten=false;
   bool store=false;
   obj.lobjGet(new object[]{"TRANSOM","HEAD","NBR"},ref zargen);
   obj.lobjGet(new object[]{"TRANSOM","SILL","NBR"},ref pfosten);
   if(zargen)
   {
    string termtype="";
    obj.lobjGet(new object[]{"TRANSOM","HEAD","STYLE"},ref termtype);
    store=(termtype=="STORE");
   }
   if(pfosten)
   {
    string termtype="";
    obj.lobjGet(new object[]{"TRANSOM","SILL","STYLE"},ref termtype);
   }

   // Wandungshöhe hoch
   
   int jdiffer_max=0;
   // jdiffer_max is the largest integer mullion key in erg. It is used as the TRANSOM DIFFER index
   // whose width overrides the head width.
   DataKey dkey=new DataKey();
   dkey.set(new object[]{"MULLION"});
   DataItem erg_mullion=erg.get(dkey);
   object[] aMKeys={};
   if(erg_mullion!=null && erg_mullion.isDir())
   {
    erg_mullion.getKeyList(ref aMKeys);
   }
   foreach(object key in aMKeys)
   {
    if(key.GetType()==typeof(int) && jdiffer_max<((int)key)) jdiffer_max=(int)key;
   }
      
   double rough_height=0;
   double gap_sill=0;
   double gap_head=0;
   bool head_nbr=false;
   bool sill_nbr=false;
   double deduct_head=0;
   double deduct_sill=0;
   obj.lobjGet(new object[]{"ROUGH","HEIGHT"},ref rough_height);
   obj.lobjGet(new object[]{"GAP","HEAD"},ref gap_head);
   obj.lobjGet(new object[]{"GAP","SILL"},ref gap_sill);
   obj.lobjGet(new object[]{"RECEPTOR","HEAD","NBR"},ref head_nbr);
   if(head_nbr) obj.lobjGet(new object[]{"RECEPTOR","HEAD","DEDUCTION"},ref deduct_head);
   obj.lobjGet(new object[]{"RECEPTOR","SILL","NBR"},ref sill_nbr);
   if(sill_nbr) obj.lobjGet(new object[]{"RECEPTOR","SILL","DEDUCTION"},ref deduct_sill);

   double width_head2=0;
   double width_sill2=0;
   dkey.set(new object[]{"TRANSOM","DIFFER",0});
   if(obj.get(dkey)!=null) obj.lobjGet(new object[]{"TRANSOM","DIFFER",0,"WIDTH"},ref width_sill2);
   else obj.lobjGet(new object[]{"TRANSOM","SILL","WIDTH"},ref width_sill2);
   dkey.set(new object[]{"TRANSOM","DIFFER",jdiffer_max});
   if(obj.get(dkey)!=null) obj.lobjGet(new object[]{"TRANSOM","DIFFER",jdiffer_max,"WIDTH"},ref width_head2);
   else obj.lobjGet(new object[]{"TRANSOM","HEAD","WIDTH"},ref width_head2);

   // The wall runs from the sill gap plus the sill receptor deduction up to the rough height less
   // the head gap and head receptor deduction. A STORE head also subtracts its width:
   // 2500-10-30-60 gives ymax 2400.
   double ymin=gap_sill+deduct_sill;
   double ymax=rough_height-gap_head-deduct_head;
   if(zargen&store) ymax-=width_head2;
   
   // The wall starts as one vertical segment at x=0 and is split at each ROUGH SPLICE HOR height.
   VertexArray wand=new VertexArray(new Vertex(new Point3d(0,ymin),new Point3d(0,ymax)));
   double[] aRsplice_hor={};
   obj.lobjGet(new object[]{"ROUGH","SPLICE","HOR"},ref aRsplice_hor);
   if(aRsplice_hor.Length>0)
   {
    Point3dArray pl_split=new Point3dArray();
    foreach(double splice_i in aRsplice_hor) pl_split.append(new Point3d(0,splice_i));
    wand=Main.gVlSplit(wand,pl_split);
   }

   // Wandungshöhe quer

   DataItem erg_splice=cpl_front_depth_splice(obj,"MULLION");
   int jm=0;
   object[] aCKeys={};
   if(erg_splice!=null && erg_splice.isDir())
   {
    erg_splice.getKeyList(ref aCKeys);
   }
   foreach(string key in aCKeys)
   {
    double splice_i=0;
    double[] aRdepth={};
    erg_splice.get(new object[]{key,"SPLICE"},ref splice_i);
    erg_splice.get(new object[]{key,"DEPTH"},ref aRdepth);
    // For every depth of every splice key, each wall segment gets a rectangle of that depth
    // reaching left of the projection line. With several segments, end segments lose half the
    // splice width and inner ones the full width. Every segment after the first starts half a
    // splice higher, so 1000-long segments with splice 20 give lengths 990, 980, 990.
    for(int j=0;j<aRdepth.Length;j++)
    {
     Vertex2Array wand2=new Vertex2Array();
     for(int i=0;i<wand.len();i++)
     {
      Vertex vl=wand.getVertex(i);
      double length=vl.bulgLen();
      if(wand.len()!=1)
      {
       if(i==0 || i==wand.len()-1) length-=0.5*(double)(splice_i);
       else length-=(double)(splice_i);
      }
      VertexArray field1=Main.gOutline(1,new Vector3d(-aRdepth[j],0),new double[2]{aRdepth[j],length});
      Point3d pt=new Point3d(vl.p1);
      if(wand.len()!=1 && i!=0) pt.y+=0.5*(double)(splice_i);
      pt=vx_project.lotp(pt);
      field1.move(pt.asVector());
      wand2.append(field1);
     }
     // jm counts across all keys and depths, so the SECT_VERT MULLION indices are consecutive from
     // 0.
     if(wand2.len()>0) erg.set(new object[]{"SECT_VERT","MULLION",jm++,"VLL"},wand2);
    }
   }

   // Vertices Sprossen
   
   dkey.set(new object[]{"TRANSOM",0});
   DataItem erg_transom=erg.get(dkey);
   object[] aJKeys={};
   if(erg_transom!=null && erg_transom.isDir())
   {
    erg_transom.getKeyList(ref aJKeys);
   }
   for(int j=0;j<aJKeys.Length;j++)
   {
    dkey.set(aJKeys[j]);
    DataItem erg_transom_j=erg_transom.get(dkey);
    if(erg_transom_j!=null && erg_transom_j.isDir()) calc_sect_vert_transom(ref erg,vx_project,erg_transom_j,"TRANSOM",(int)(aJKeys[j]));
   }

   // Vertices unterste Sprosse

   if(pfosten)
   {
    dkey.set(new object[]{"SILL",0});
    DataItem erg_sill=erg.get(dkey);
    if(erg_sill!=null && erg_sill.isDir()) calc_sect_vert_transom(ref erg,vx_project,erg_sill,"SILL",0);
   }
  
   // Vertices oberste Sprosse

   if(zargen)
   {
    dkey.set(new object[]{"HEAD",0});
    DataItem erg_head=erg.get(dkey);
    if(erg_head!=null && erg_head.isDir()) calc_sect_vert_transom(ref erg,vx_project,erg_head,"HEAD",0);
   }
   
   // Blendrahmenquerschnitt
   
   foreach(string type in new string[2]{"HEAD","SILL"})
   {
    dkey.set(new object[]{"RECEPTOR",type});
    DataItem erg_field=erg.get(dkey);
    if(erg_field!=null && erg_field.isDir())
    {
     Vertex orig=new Vertex();
     if(erg_field.get("AXIS0",ref orig))
     {
      double rec_width=0;
      double rec_depth=0;
      double over=0;
      VertexArray pl=new VertexArray();
      erg_field.get("WIDTH",ref rec_width);
      erg_field.get("DEPTH",ref rec_depth);
      erg_field.get("OVER",ref over);
      erg.get(new object[]{"SECT_VERT",type,0,"VL"},ref pl);
      // The receptor is a depth-by-width rectangle, rotated by pi for the head and mirrored for
      // the sill. It is placed at the projected axis start and shifted right by OVER, and so is
      // its axis.
      VertexArray field1=Main.gOutline(1,new Vector3d(),new double[2]{rec_depth,rec_width});
      if(type=="HEAD") field1.rotate(Math.PI);
      else field1.mirror(Math.PI/2);
      Point3d pt=vx_project.lotp(orig.p1);
      field1.move(pt.asVector());
      field1.move(new Vector3d(over,0));
      Vertex vx_axis2=new Vertex(pt,pt.move(new Vector3d(-rec_depth,0)));
      vx_axis2.move(new Vector3d(over,0));
      // Where the receptor crosses the member section, that section is subtracted from it, and the
      // first loop of the first result region is kept.
      if(pl.len()>0 && field1.intersectWith(pl,VertexIntFlag.AtEndsForbidden).len()>0)
      {
       Vertex3Array rx=new Vertex3Array();
       if(Main.gRegionDiff(new Vertex2Array(field1),new Vertex2Array(pl),ref rx)) field1=rx.getVertex2Array(0).getVertexArray(0);
      }
      erg.set(new object[]{"SECT_VERT","RECEPTOR",type,"VL"},field1);//ausgeben
      erg.set(new object[]{"SECT_VERT","RECEPTOR",type,"AXIS"},vx_axis2);//ausgeben
     }
    }
   }
   return;
  }

  //--- private methods ------------------------------------------------------
  private static void calc_sect_vert_transom(ref DataItem erg, Vertex vx_project, DataItem erg_t_i, string type, int nr)
  {
   if(erg_t_i == null || erg == null) return;

   // Vertices Sprosse_i
   Vertex vx_t_i=new Vertex();
   double w_t_i=0;
   double d_t_i=0;
   erg_t_i.get("AXIS0", ref vx_t_i);
   erg_t_i.get("WIDTH", ref w_t_i);
   erg_t_i.get("DEPTH", ref d_t_i);
   // The rectangle spans d_t_i to the left of the projection line and w_t_i centred on the
   // member's axis height. Its axis runs from the projected point d_t_i to the left.
   VertexArray sect_t_i=Main.gOutline(1,new Vector3d(-d_t_i,-0.5*w_t_i),new double[2]{d_t_i,w_t_i});
   Point3d pt=vx_project.lotp(vx_t_i.p1);
   sect_t_i.move(pt.asVector());
   Vertex vx_a_t_i=new Vertex(pt,pt.move(new Vector3d(-d_t_i,0)));
   erg.set(new object[]{"SECT_VERT",type,nr,"VL"},sect_t_i);//ausgeben
   erg.set(new object[]{"SECT_VERT",type,nr,"AXIS"},vx_a_t_i);//ausgeben
  }
 }
}
