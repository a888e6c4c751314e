/*
 * Builds a sample layout of profile cross-sections for one window and one door elevation, and
 * returns it as a DataItem keyed by a running index with OBJ and MTX entries plus MODE or PARM
 * where set. Panel thickness, inset and offset come from Main.cfgGet. Frame, sash and bar sizes
 * per type come from cpl_elem_profile_data. The loop runs for the window first and then for the
 * door, calling cpl_elem_cs_bar_data once per profile with an attribute map and placing each
 * result with a Matrix3d. Infill panel entries store the object built by cpl_elem_cs_panel_data
 * and carry their length in PARM.
 */
using System;
using System.Windows.Forms;

using SolriNia.Basics;
using Cpl_Net;

namespace SolriNia.Dialoge {
  public partial class ElemDlg_Elevation: CplForm {
    // elevation and door elevation
    public static DataItem cpl_elem_profiles_calc() {
      // Each pass of the loop adds 15 entries, so the window fills indices 0 to 14 and the door
      // fills 15 to 29.
      DataItem res = new DataItem();

      // If this is null or not a directory, every frame and sash size below stays null. Positions
      // then use 0 in its place, while the attribute maps receive the null itself.
      DataItem root = cpl_elem_profile_data();

      // The three values start at 0 before the lookup. THICK feeds the panel cross-section, INSET
      // pulls each panel end inward, and VT shifts panels along the first axis.
      double proThick = 0; Main.cfgGet(new string[5] { "*ELEM*","PROFILE","INFILL","PANEL","THICK" },ref proThick);
      double proInset = 0; Main.cfgGet(new string[5] { "*ELEM*","PROFILE","INFILL","PANEL","INSET" },ref proInset);
      double proVt = 0; Main.cfgGet(new string[5] { "*ELEM*","PROFILE","INFILL","PANEL","VT" },ref proVt);

      // Built once and stored under every panel entry of both passes; only the matrix and PARM
      // differ between those entries.
      DataItem csPanelObj = cpl_elem_cs_panel_data(proThick);

      // CNS stays V, while L is rewritten before each panel entry is stored.
      DataItem parm = new DataItem();
      parm.set("CNS","V");

      // Nominal height of the element; the frame bar at 0.6 of it and the sash bar at 0.3 of it
      // are derived from this value.
      double proLng = 1000;
      int idx = 0;

      // Every profile uses this same rotation; only the point and the offset passed to setToSRM
      // change.
      double angle = Math.PI*1.5;

      // Pieces marked OKTANT 4 are placed with pBot and pieces marked OKTANT 0 with pTop; the two
      // points differ only in the sign of the first component.
      Point3d pBot = new Point3d(1,1,1);
      Point3d pTop = new Point3d(-1,1,1);

      Matrix3d m3d = new Matrix3d();

      bool[] dorw = { false,true };
      foreach(bool door in dorw) {
        // The door is shifted by half the height along the first axis, so with proLng 1000 the
        // door set starts at 500 while the window starts at 0.
        Vector3d vecInit = new Vector3d(door ? 0.5*proLng : 0,0);

        double? fra_b0 = null, fra_b1 = null, fra_d = null, fra_bar_b0 = null, fra_bar_d = null;
        double? sas_b0 = null, sas_b1 = null, sas_d = null, sas_fb0 = null, sas_fb1 = null;
        double? sas_vt = null, sas_bar_b0 = null, sas_bar_d = null;
        if(root!=null && root.isDir()) {
          // Both branches are read with the same keys, so window and door differ only in the
          // values stored under DOOR or WINDOW.
          DataItem obj = root.get(door ? "DOOR" : "WINDOW");
          if(obj!=null && obj.isDir()) {
            obj.get(new string[2] { "FRAME","B0" },ref fra_b0);                 obj.get(new string[2] { "FRAME","B1" },ref fra_b1);
            obj.get(new string[2] { "FRAME","DEPTH" },ref fra_d);               obj.get(new string[3] { "FRAME","BAR","B0" },ref fra_bar_b0);
            obj.get(new string[3] { "FRAME","BAR","DEPTH" },ref fra_bar_d);

            obj.get(new string[2] { "SASH","B0" },ref sas_b0);                  obj.get(new string[2] { "SASH","B1" },ref sas_b1);
            obj.get(new string[2] { "SASH","DEPTH" },ref sas_d);                obj.get(new string[2] { "SASH","FB0" },ref sas_fb0);
            obj.get(new string[2] { "SASH","FB1" },ref sas_fb1);                obj.get(new string[2] { "SASH","VT" },ref sas_vt);
            obj.get(new string[3] { "SASH","BAR","B0" },ref sas_bar_b0);        obj.get(new string[3] { "SASH","BAR","DEPTH" },ref sas_bar_d);
          }
        }

        // Top frame piece at the origin of the pass; its NB2 neighbour is the sash, and OVER and
        // VT0 carry the sash overlap and offset.
        DataItem attrmap = new DataItem();
          attrmap.set("PTYPE","FRAME");
          attrmap.set("DOOR",door);
          attrmap.set("OKTANT",0);
          attrmap.set("WIDTH",fra_b1);
          attrmap.set("DEPTH",fra_d);
          attrmap.set(new Object[2] { "NB2","TYPE" },"SASH");
          attrmap.set(new Object[2] { "NB2","DOOR" },door);
          attrmap.set("OVER",sas_fb1);
          attrmap.set("VT0",sas_vt);
        DataItem csObj = cpl_elem_cs_bar_data(attrmap);

        m3d.setToSRM(pTop,angle,vecInit);
        res.set(new Object[2] { idx,"OBJ" },csObj);
        res.set(new Object[2] { idx,"MTX" },m3d);
        res.set(new Object[2] { idx,"MODE" },"FRAME");
        idx++;
        // <-- Outsill
          attrmap = new DataItem();
            // Bottom frame piece placed at proLng; its neighbour is a fixed field, so overlap and
            // offset are given as zero.
            attrmap.set("PTYPE","FRAME");
            attrmap.set("DOOR",door);
            attrmap.set("OKTANT",4);
            attrmap.set("WIDTH",fra_b0);
            attrmap.set("DEPTH",fra_d);
            attrmap.set(new Object[2] { "NB2","TYPE" },"FIX");
            attrmap.set(new Object[2] { "NB2","DOOR" },0);
            attrmap.set("OVER",0.0);
            attrmap.set("VT0",0.0);
          csObj = cpl_elem_cs_bar_data(attrmap);

          m3d.setToSRM(pBot,angle,vecInit.sum(new Vector3d(0,proLng)));
          res.set(new Object[2] { idx,"OBJ" },csObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          res.set(new Object[2] { idx,"MODE" },"FRAME");
          idx++;
        // -->
        // <-- Gaskets
          attrmap = new DataItem();
            // Lies one frame width fra_b0 above the outsill, e.g. proLng 1000 and fra_b0 80 give
            // 920.
            attrmap.set("PTYPE","GASKET");
            attrmap.set("MAIN","FRAME");
            attrmap.set("BAS_TYPE","BAR");
            attrmap.set("DOOR",door);
            attrmap.set("OKTANT",4);
            attrmap.set("WIDTH",fra_b0);
            attrmap.set("DEPTH",fra_d);
            attrmap.set("VT0",0.0);
          csObj = cpl_elem_cs_bar_data(attrmap);

          m3d.setToSRM(pBot,angle,vecInit.sum(new Vector3d(0,proLng-(fra_b0==null ? 0 : (double)fra_b0))));
          res.set(new Object[2] { idx,"OBJ" },csObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          idx++;
        // -->
        // <-- Bar
          attrmap = new DataItem();
            // Frame bar at 0.6 of the height, between the sash (NB2) on the origin side and the
            // fixed field (NB1) toward the outsill.
            attrmap.set("PTYPE","BAR");
            attrmap.set("MAIN","FRAME");
            attrmap.set("DOOR",door);
            attrmap.set("OKTANT",0);
            attrmap.set("WIDTH",fra_bar_b0);
            attrmap.set("DEPTH",fra_bar_d);
            attrmap.set(new Object[2] { "NB2","TYPE" },"SASH");
            attrmap.set(new Object[2] { "NB2","DOOR" },door);
            attrmap.set(new Object[2] { "NB2","VT" },sas_vt);
            attrmap.set(new Object[2] { "NB1","TYPE" },"FIX");
            attrmap.set(new Object[2] { "NB1","DOOR" },door);
            attrmap.set(new Object[2] { "NB1","VT" },0.0);
          csObj = cpl_elem_cs_bar_data(attrmap);

          m3d.setToSRM(pTop,angle,vecInit.sum(new Vector3d(0,0.6*proLng)));
          res.set(new Object[2] { idx,"OBJ" },csObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          res.set(new Object[2] { idx,"MODE" },"FRAME");
          idx++;
        // -->
        // <-- Gasket Bar
          attrmap = new DataItem();
            // Offset from the bar axis by half the bar width toward the outsill, e.g. 600 + 30 =
            // 630 for fra_bar_b0 60.
            attrmap.set("PTYPE","GASKET");
            attrmap.set("MAIN","FRAME");
            attrmap.set("BAS_TYPE","AXIS");
            attrmap.set("DOOR",door);
            attrmap.set("OKTANT",0);
            attrmap.set("WIDTH",fra_bar_b0);
            attrmap.set("DEPTH",fra_bar_d);
            attrmap.set("VT",0.0);
          csObj = cpl_elem_cs_bar_data(attrmap);

          m3d.setToSRM(pTop,angle,vecInit.sum(new Vector3d(0,0.6*proLng+0.5*(fra_bar_b0==null ? 0 : (double)fra_bar_b0))));
          res.set(new Object[2] { idx,"OBJ" },csObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          idx++;
        // -->
        // <-- Gasket panel
          Point3d vecGasket0 = new Point3d(-proVt,proLng-((fra_b0==null ? 0 : (double)fra_b0)-proInset)).move(vecInit);
          Point3d vecGasket1 = new Point3d(-proVt,0.6*proLng+(0.5*(fra_bar_b0==null ? 0 : (double)fra_bar_b0)-proInset)).move(vecInit);
          parm.set("L",vecGasket0.distanceTo(vecGasket1));

          // The panel's local first axis points along negative Y from vecGasket0, which in that
          // example runs from 930 down to 620.
          m3d.setCoordSystem(vecGasket0,new Vector3d(Vector3d.kYAxis).scale(-1),Vector3d.kXAxis,Vector3d.kZAxis);
          res.set(new Object[2] { idx,"OBJ" },csPanelObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          res.set(new Object[2] { idx,"PARM" },parm);
          idx++;
        // -->
        // <-- Sash
          attrmap = new DataItem();
            // Upper sash piece, moved by -sas_vt across and down to fra_b1 minus the overlap
            // sas_fb1; with fra_b1 70 and sas_fb1 20 it starts at 50. DEPTH0 passes the depth of
            // the frame it meets.
            attrmap.set("PTYPE","SASH");
            attrmap.set("DOOR",door);
            attrmap.set("OKTANT",0);
            attrmap.set("WIDTH",sas_b1);
            attrmap.set("DEPTH",sas_d);
            attrmap.set("OVER",sas_fb1);
            attrmap.set("VT",sas_vt);
            attrmap.set("VT0",sas_vt);
            attrmap.set("DEPTH0",fra_d);
          csObj = cpl_elem_cs_bar_data(attrmap);

          m3d.setToSRM(pTop,angle,vecInit.sum(new Vector3d(sas_vt==null ? 0 : -(double)sas_vt,(fra_b1==null ? 0 : (double)fra_b1)-(sas_fb1==null ? 0 : (double)sas_fb1))));
          res.set(new Object[2] { idx,"OBJ" },csObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          res.set(new Object[2] { idx,"MODE" },"SASH");
          idx++;
          attrmap = new DataItem();
            // Lower sash piece resting on the frame bar: 600 minus (half bar width 30 minus
            // overlap sas_fb0 20) gives 590. DEPTH0 here is the bar depth rather than the frame
            // depth.
            attrmap.set("PTYPE","SASH");
            attrmap.set("DOOR",door);
            attrmap.set("OKTANT",4);
            attrmap.set("WIDTH",sas_b0);
            attrmap.set("DEPTH",sas_d);
            attrmap.set("OVER",sas_fb0);
            attrmap.set("VT",sas_vt);
            attrmap.set("VT0",sas_vt);
            attrmap.set("DEPTH0",fra_bar_d);
          csObj = cpl_elem_cs_bar_data(attrmap);

          m3d.setToSRM(pBot,angle,vecInit.sum(new Vector3d(sas_vt==null ? 0 : -(double)sas_vt,0.6*proLng-(0.5*(fra_bar_b0==null ? 0 : (double)fra_bar_b0)-(sas_fb0==null ? 0 : (double)sas_fb0)))));
          res.set(new Object[2] { idx,"OBJ" },csObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          res.set(new Object[2] { idx,"MODE" },"SASH");
          idx++;
        // -->
        // <-- Bar
          attrmap = new DataItem();
            // Sash bar at 0.3 of the height; unlike the frame bar it gets no neighbour entries.
            attrmap.set("PTYPE","BAR");
            attrmap.set("MAIN","SASH");
            attrmap.set("DOOR",door);
            attrmap.set("OKTANT",0);
            attrmap.set("WIDTH",sas_bar_b0);
            attrmap.set("DEPTH",sas_bar_d);
          csObj = cpl_elem_cs_bar_data(attrmap);

          m3d.setToSRM(pTop,angle,vecInit.sum(new Vector3d(sas_vt==null ? 0 : -(double)sas_vt,0.3*proLng)));
          res.set(new Object[2] { idx,"OBJ" },csObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          res.set(new Object[2] { idx,"MODE" },"SASH");
          idx++;
        // <-- Gasket
          attrmap = new DataItem();
            // One sash width inside the upper sash: with fra_b1 70, sas_b1 75 and sas_fb1 20 it
            // lies at 70 + 55 = 125.
            attrmap.set("PTYPE","GASKET");
            attrmap.set("MAIN","SASH");
            attrmap.set("BAS_TYPE","BAR");
            attrmap.set("DOOR",door);
            attrmap.set("OKTANT",0);
            attrmap.set("WIDTH",sas_b1);
            attrmap.set("DEPTH",sas_d);
            attrmap.set("VT0",0.0);
          csObj = cpl_elem_cs_bar_data(attrmap);

          m3d.setToSRM(pTop,angle,vecInit.sum(new Vector3d(
            sas_vt==null ? 0 : -(double)sas_vt,
            (fra_b1==null ? 0 : (double)fra_b1)+((sas_b1==null ? 0 : (double)sas_b1)-(sas_fb1==null ? 0 : (double)sas_fb1)))));
          res.set(new Object[2] { idx,"OBJ" },csObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          idx++;

          attrmap = new DataItem();
            attrmap.set("PTYPE","GASKET");
            attrmap.set("MAIN","SASH");
            attrmap.set("BAS_TYPE","BAR");
            attrmap.set("DOOR",door);
            attrmap.set("OKTANT",4);
            attrmap.set("WIDTH",sas_b0);
            attrmap.set("DEPTH",sas_d);
            attrmap.set("VT0",0.0);
          csObj = cpl_elem_cs_bar_data(attrmap);

          // This gasket is one sash width sas_b0 inside the lower sash piece.
          m3d.setToSRM(pBot,angle,vecInit.sum(new Vector3d(
            sas_vt==null ? 0 : -(double)sas_vt,
            0.6*proLng-0.5*(fra_bar_b0==null ? 0 : (double)fra_bar_b0)-((sas_b0==null ? 0 : (double)sas_b0)-(sas_fb0==null ? 0 : (double)sas_fb0)))));
          res.set(new Object[2] { idx,"OBJ" },csObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          idx++;

          attrmap = new DataItem();
            // The two AXIS gaskets flank the sash bar by half its width: this OKTANT 4 one at
            // 0.3*proLng minus half, the next OKTANT 0 one at plus half, e.g. 270 and 330 for a
            // width of 60.
            attrmap.set("PTYPE","GASKET");
            attrmap.set("MAIN","SASH");
            attrmap.set("BAS_TYPE","AXIS");
            attrmap.set("DOOR",door);
            attrmap.set("OKTANT",4);
            attrmap.set("WIDTH",sas_bar_b0);
            attrmap.set("DEPTH",sas_bar_d);
            attrmap.set("VT0",0.0);
          csObj = cpl_elem_cs_bar_data(attrmap);

          m3d.setToSRM(pBot,angle,vecInit.sum(new Vector3d(
            sas_vt==null ? 0 : -(double)sas_vt,
            0.3*proLng-0.5*(sas_bar_b0==null ? 0 : (double)sas_bar_b0))));
          res.set(new Object[2] { idx,"OBJ" },csObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          idx++;

          attrmap = new DataItem();
            attrmap.set("PTYPE","GASKET");
            attrmap.set("MAIN","SASH");
            attrmap.set("BAS_TYPE","AXIS");
            attrmap.set("DOOR",door);
            attrmap.set("OKTANT",0);
            attrmap.set("WIDTH",sas_bar_b0);
            attrmap.set("DEPTH",sas_bar_d);
            attrmap.set("VT0",0.0);
          csObj = cpl_elem_cs_bar_data(attrmap);

          m3d.setToSRM(pTop,angle,vecInit.sum(new Vector3d(
            sas_vt==null ? 0 : -(double)sas_vt,
            0.3*proLng+0.5*(sas_bar_b0==null ? 0 : (double)sas_bar_b0))));
          res.set(new Object[2] { idx,"OBJ" },csObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          idx++;

          // Upper sash panel from the sash bar edge to the inner edge of the upper sash, both less
          // proInset. With sas_bar_b0 60, fra_b1 70, sas_fb1 20, sas_b1 75 and proInset 10 the
          // ends are 280 and 115, so L is 165. Both points share x = -(sas_vt + proVt).
          vecGasket0 = new Point3d(-((sas_vt==null ? 0 : (double)sas_vt)+proVt),0.3*proLng-(0.5*(sas_bar_b0==null ? 0 : (double)sas_bar_b0)-proInset)).move(vecInit);
          vecGasket1 = new Point3d(-((sas_vt==null ? 0 : (double)sas_vt)+proVt),(fra_b1==null ? 0 : (double)fra_b1)-(sas_fb1==null ? 0 : (double)sas_fb1)+(sas_b1==null ? 0 : (double)sas_b1)-proInset).move(vecInit);
          parm.set("L",vecGasket0.distanceTo(vecGasket1));

          m3d.setCoordSystem(vecGasket0,new Vector3d(Vector3d.kYAxis).scale(-1),Vector3d.kXAxis,Vector3d.kZAxis);
          res.set(new Object[2] { idx,"OBJ" },csPanelObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          res.set(new Object[2] { idx,"PARM" },parm);
          idx++;

          // Lower sash panel from the inner edge of the lower sash to the sash bar. With
          // fra_bar_b0 60, sas_fb0 20, sas_b0 75, sas_bar_b0 60 and proInset 10 the ends are 600 -
          // 10 - 65 = 525 and 300 + 20 = 320, so L is 205.
          vecGasket0 = new Point3d(-((sas_vt==null ? 0 : (double)sas_vt)+proVt),0.6*proLng-(0.5*(fra_bar_b0==null ? 0 : (double)fra_bar_b0)-(sas_fb0==null ? 0 : (double)sas_fb0))-((sas_b0==null ? 0 : (double)sas_b0)-proInset)).move(vecInit);
          vecGasket1 = new Point3d(-((sas_vt==null ? 0 : (double)sas_vt)+proVt),0.3*proLng+(0.5*(sas_bar_b0==null ? 0 : (double)sas_bar_b0)-proInset)).move(vecInit);
          parm.set("L",vecGasket0.distanceTo(vecGasket1));

          m3d.setCoordSystem(vecGasket0,new Vector3d(Vector3d.kYAxis).scale(-1),Vector3d.kXAxis,Vector3d.kZAxis);
          res.set(new Object[2] { idx,"OBJ" },csPanelObj);
          res.set(new Object[2] { idx,"MTX" },m3d);
          res.set(new Object[2] { idx,"PARM" },parm);
          idx++;
        // -->
      }

      // Missing sizes do not stop the build, because every nullable is read as 0 before it enters
      // any position arithmetic.
      return res;
    }
  }
}
