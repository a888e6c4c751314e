/*
 * Event handlers of the grid dialog pass a string key to a per-tab action method, and the key
 * alone tells that method which control fired. ath_grid_action0 (shared controls, tab switching)
 * and ath_grid_action (main tab values, material) each open the GRID object chosen by Main.editObj
 * as a DXF data file, act on the key and close it. ath_grid_defaults0 and ath_grid_defaults copy
 * stored values and configuration into the controls. While they run, m_defaults_is_running is
 * true, so change events raised by filling the controls return early from both action methods
 * instead of writing the values back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;
namespace SolriNia.Dialoge {
   public partial class GridDlg : SolriNia.Basics.CplForm {
 /// <summary>
 /// The handlers up to btn_ldr_Click send output-tab keys to ath_grid_output_action.
 /// </summary>
 void chk_incr_CheckedChanged(object sender, EventArgs e) {
   ath_grid_output_action("incr"); 
  }


 /// <summary>
 /// Validating handlers here never set e.Cancel, so focus always leaves the box whatever the
 /// dispatcher does with the value.
 /// </summary>
 void tb_start_Validating(object sender, CancelEventArgs e) {
   ath_grid_output_action("start"); 
  }


 void chk_is_txt_CheckedChanged(object sender, EventArgs e) {
   ath_grid_output_action("is_txt"); 
  }


 void btn_txtgen_Click(object sender, EventArgs e) {
   ath_grid_output_action("txtgen"); 
  }


 void btn_ldr_Click(object sender, EventArgs e) {
   ath_grid_output_action("ldr"); 
  }


 /// <summary>
 /// The handlers from here to btn_reset_Click send list-tab keys to ath_grid_list_parm_action.
 /// </summary>
 void chk_full_CheckedChanged(object sender, EventArgs e) {
   ath_grid_list_parm_action("full"); 
  }


 void chk_is_header_CheckedChanged(object sender, EventArgs e) {
   ath_grid_list_parm_action("is_header"); 
  }


 void chk_is_column_CheckedChanged(object sender, EventArgs e) {
   ath_grid_list_parm_action("is_column"); 
  }


 void chk_is_unit_CheckedChanged(object sender, EventArgs e) {
   ath_grid_list_parm_action("is_unit"); 
  }


 void chk_is_sum_CheckedChanged(object sender, EventArgs e) {
   ath_grid_list_parm_action("is_sum"); 
  }


 void chk_is_area_CheckedChanged(object sender, EventArgs e) {
   ath_grid_list_parm_action("is_area"); 
  }


 void chk_is_id_CheckedChanged(object sender, EventArgs e) {
   ath_grid_list_parm_action("is_id"); 
  }


 void tb_id_rect_Validating(object sender, CancelEventArgs e) {
   ath_grid_list_parm_action("id_rect"); 
  }


 void tb_id_slant_Validating(object sender, CancelEventArgs e) {
   ath_grid_list_parm_action("id_slant"); 
  }


 void tb_id_arc_Validating(object sender, CancelEventArgs e) {
   ath_grid_list_parm_action("id_arc"); 
  }


 void tb_id_notch_Validating(object sender, CancelEventArgs e) {
   ath_grid_list_parm_action("id_notch"); 
  }


 void tb_htxt_Validating(object sender, CancelEventArgs e) {
   ath_grid_list_parm_action("htxt"); 
  }


 /// <summary>
 /// "reset" goes to the list dispatcher here; btn_reset2_Click sends the same string to the admin
 /// dispatcher, so keys are unique only within one dispatcher.
 /// </summary>
 void btn_reset_Click(object sender, EventArgs e) {
   ath_grid_list_parm_action("reset"); 
  }


 /// <summary>
 /// chk_full2 sends "full", the same key chk_full sends, but to the outline dispatcher.
 /// </summary>
 void chk_full2_CheckedChanged(object sender, EventArgs e) {
   ath_grid_outl_parm_action("full"); 
  }


 /// <summary>
 /// Radio buttons use Click rather than CheckedChanged, so the action also runs when the user
 /// clicks the button that is already selected.
 /// </summary>
 void radio_single_Click(object sender, EventArgs e) {
   ath_grid_outl_parm_action("single"); 
  }


 void radio_hor_Click(object sender, EventArgs e) {
   ath_grid_outl_parm_action("hor"); 
  }


 void radio_ver_Click(object sender, EventArgs e) {
   ath_grid_outl_parm_action("ver"); 
  }


 void radio_rect_Click(object sender, EventArgs e) {
   ath_grid_outl_parm_action("rect"); 
  }


 void chk_is_hatch_CheckedChanged(object sender, EventArgs e) {
   ath_grid_outl_parm_action("is_hatch"); 
  }


 void chk_is_dim_CheckedChanged(object sender, EventArgs e) {
   ath_grid_outl_parm_action("is_dim"); 
  }


 void btn_dim_mode_Click(object sender, EventArgs e) {
   ath_grid_outl_parm_action("dim_mode"); 
  }


 /// <summary>
 /// chk_is_txt2 reuses the output tab's "is_txt" key, but for the outline dispatcher.
 /// </summary>
 void chk_is_txt2_CheckedChanged(object sender, EventArgs e) {
   ath_grid_outl_parm_action("is_txt"); 
  }


 void btn_outl_txtgen_Click(object sender, EventArgs e) {
   ath_grid_outl_parm_action("outl_txtgen"); 
  }


 void btn_outl_ldr_Click(object sender, EventArgs e) {
   ath_grid_outl_parm_action("outl_ldr"); 
  }


 /// <summary>
 /// The handlers from here to the end of the list send admin-tab keys to ath_grid_admin_action.
 /// </summary>
 void btn_restore_Click(object sender, EventArgs e) {
   ath_grid_admin_action("restore"); 
  }


 void btn_save_Click(object sender, EventArgs e) {
   ath_grid_admin_action("save"); 
  }


 void btn_object_Click(object sender, EventArgs e) {
   ath_grid_admin_action("object"); 
  }


 void btn_reset2_Click(object sender, EventArgs e) {
   ath_grid_admin_action("reset"); 
  }


 void cb_country_SelectedIndexChanged(object sender, EventArgs e) {
   ath_grid_admin_action("country"); 
  }


 void btn_label_edit_Click(object sender, EventArgs e) {
   ath_grid_admin_action("label_edit"); 
  }


 void tb_label_Validating(object sender, CancelEventArgs e) {
   ath_grid_admin_action("label"); 
  }


 void tb_order_Validating(object sender, CancelEventArgs e) {
   ath_grid_admin_action("order"); 
  }


 void btn_start_Click(object sender, EventArgs e) {
   ath_grid_admin_action("start"); 
  }


 void btn_isle_add_Click(object sender, EventArgs e) {
   ath_grid_admin_action("isle_add"); 
  }


 void btn_grid_del_Click(object sender, EventArgs e) {
   ath_grid_admin_action("grid_del"); 
  }


 /// <summary>
 /// Handles the layer and hatch dialogs, the list and outline switches, and tab changes. It returns
 /// at once while a defaults method is filling the controls.
 /// </summary>
 void ath_grid_action0(string key) {
  if(m_defaults_is_running)
    return;
  // grid is opened only when Main.editObj returns true and fills grid_e with the GRID object.
  Ename grid_e = new Ename();
  DtaFilePointer grid = new DtaFilePointer();
  if(Main.editObj(ref grid_e,"GRID"))
    grid = DtaFilePointer.open(DtaType.DXF,DtaFilePointer.kReadWrite,grid_e);
  DataKey key2 = new DataKey();
  key2.set(new object[]{"GRID","GEN"});
  DataItem k = grid.get(key2);
  if(k==null)k=new DataItem();
  string mode="";
  Main.cfgGet(new object[]{"*GRID*","MODE"},ref mode);
  int hatch=0;
  k.get("HATCH",ref hatch);
  if(key=="layer") {
      if(Main.editObj(ref grid_e,"GRID")) {
        // A second pointer, limited to the GRID/GEN section, is handed to the layer dialog. The
        // using block disposes it, and the preview is redrawn only when openDlg returns true.
        using(DtaFilePointer p = DtaFilePointer.open(DtaType.DXF,DtaFilePointer.kReadWrite,grid_e,new object[]{"GRID","GEN"})) {
          if(btn_layer.openDlg("GRID",p)) {
            int? preview=null;
            // A missing PREVIEW setting leaves preview null, which counts as on. Only a stored 0
            // disables the image.
            Main.cfgGet(new object[]{"*GRID*","PREVIEW"},ref preview);
            if(preview==null||preview!=0) {
              dp_img.Enabled=true;
              // The temporary GRAPH data file gets COORD = 1 before cpl_dcl_image_grid draws into
              // it from grid, and it is closed right after.
              DtaFilePointer gImg = DtaFilePointer.open(DtaType.GRAPH,DtaFilePointer.kReadWrite);
              key2 = new DataKey();
              key2.set("COORD");
              gImg.set(key2,1);
              cpl_dcl_image_grid(grid,gImg);
              DtaFilePointer.close(ref gImg);
            } else {
              dp_img.Enabled=false;
            }
          }
        }
      }
    } else if(key=="hatch") {
      // Same steps as the layer branch, but through the hatch dialog button.
      if(Main.editObj(ref grid_e,"GRID")) {
        using(DtaFilePointer p = DtaFilePointer.open(DtaType.DXF,DtaFilePointer.kReadWrite,grid_e,new object[]{"GRID","GEN"})) {
          if(btn_hatch.openDlg("GRID",p)) {
            int? preview=null;
            Main.cfgGet(new object[]{"*GRID*","PREVIEW"},ref preview);
            if(preview==null||preview!=0) {
              dp_img.Enabled=true;
              DtaFilePointer gImg = DtaFilePointer.open(DtaType.GRAPH,DtaFilePointer.kReadWrite);
              key2 = new DataKey();
              key2.set("COORD");
              gImg.set(key2,1);
              cpl_dcl_image_grid(grid,gImg);
              DtaFilePointer.close(ref gImg);
            } else {
              dp_img.Enabled=false;
            }
          }
        }
      }
    } else if(key=="is_list") {
      // An unchecked box stores null, not 0. ath_grid_defaults0 starts its read from 0/false, so
      // an absent value shows as unchecked.
      Main.cfgSet(new object[]{"*GRID*","LIST"},chk_is_list.Checked ? (object)1 : null);
    } else if(key=="is_outl") {
      Main.cfgSet(new object[]{"*GRID*","OUTL"},chk_is_outl.Checked ? (object)1 : null);
    } else if(key=="tab_change") {
      // For each tab the mode is stored first, then ath_grid_defaults0 refreshes the shared
      // controls, then the tab's own defaults method fills that page.
      if( TabCtrl.SelectedTab==tab_main) {
        Main.cfgSet(new object[]{"*GRID*","MODE"},"MAIN");
        ath_grid_defaults0();
        ath_grid_defaults();
      } else if(TabCtrl.SelectedTab==tab_output) {
        Main.cfgSet(new object[]{"*GRID*","MODE"},"OUTPUT");
        ath_grid_defaults0();
        ath_grid_output_defaults();
      } else if(TabCtrl.SelectedTab==tab_list) {
        Main.cfgSet(new object[]{"*GRID*","MODE"},"LIST");
        ath_grid_defaults0();
        ath_grid_list_parm_defaults();
      } else if(TabCtrl.SelectedTab==tab_outline) {
        Main.cfgSet(new object[]{"*GRID*","MODE"},"OUTLINE");
        ath_grid_defaults0();
        ath_grid_outl_parm_defaults();
      } else if(TabCtrl.SelectedTab==tab_admin) {
        Main.cfgSet(new object[]{"*GRID*","MODE"},"ADMIN");
        ath_grid_defaults0();
        ath_grid_admin_defaults();
      }
    }
  // grid is closed on every path, including keys that match no branch.
  DtaFilePointer.close(ref grid);
 }


 /// <summary>
 /// Fills the controls shared by all tabs: country combo, list and outline switches, and object
 /// label header. The flag it sets makes the action methods ignore events raised while it fills
 /// them.
 /// </summary>
 void ath_grid_defaults0() {
  m_defaults_is_running=true;
  Ename grid_e = new Ename();
  DtaFilePointer grid = new DtaFilePointer();
  if(Main.editObj(ref grid_e,"GRID"))
    grid = DtaFilePointer.open(DtaType.DXF,DtaFilePointer.kReadWrite,grid_e);
  DataKey key = new DataKey();
  DataItem k = grid.get(new object[]{"GRID","GEN"});
  if(k==null)k=new DataItem();
  string mode="";
  Main.cfgGet(new object[]{"*GRID*","MODE"},ref mode);
  int hatch=0;
  k.get("HATCH",ref hatch);
  string def_val0="";
  Main.cfgGet(new object[]{"*GRID*","COUNTRY"},ref def_val0);
  cb_country.selectCountry(def_val0);
  Ename orig =null;
  // ORIG holds an entity name. When that object opens as a boundary generator, its LIST item is
  // read and then the file is closed again.
  Main.cfgGet(new object[]{"*GRID*","ORIG"},ref orig);
  DataItem b_g = null;
  if(orig!=null) {
    DtaFilePointer orig_orig = new DtaFilePointer();
    orig_orig = DtaFilePointer.open(DtaType.BNDRY_GENERATOR,DtaFilePointer.kReadWrite,orig);
    b_g= orig_orig.get("LIST");
    DtaFilePointer.close(ref orig_orig);
  }
  // If ORIG is set and has a LIST item, the list box is forced on and locked. Otherwise it follows
  // the LIST setting and stays editable.
  if((orig!=null)&&(b_g!=null)) {
    chk_is_list.Checked=true;
    chk_is_list.Enabled=false;
  } else {
    int def_val=0;
    Main.cfgGet(new object[]{"*GRID*","LIST"},ref def_val);
    // Only a stored 1 counts as checked, so a stored 2 shows the box unchecked.
    chk_is_list.Checked=(def_val==1)? true : false;
    chk_is_list.Enabled=true;
  }
  bool def_val2=false;
  Main.cfgGet(new object[]{"*GRID*","OUTL"},ref def_val2);
  chk_is_outl.Checked=(def_val2)? true : false;
  // The header text is built from the item that ath_grid_init returns.
  lbl_obj_label.Text=Main.objLabelHeader((ath_grid_init()));
  DtaFilePointer.close(ref grid);
  m_defaults_is_running=false;
 }


 /// <summary>
 /// Handles main-tab edits of the numeric grid values and the material choice.
 /// </summary>
 void ath_grid_action(string key) {
  if(m_defaults_is_running)
    return;
  Ename grid_e = new Ename();
  DtaFilePointer grid = new DtaFilePointer();
  if(Main.editObj(ref grid_e,"GRID"))
    grid = DtaFilePointer.open(DtaType.DXF,DtaFilePointer.kReadWrite,grid_e);
  string o_label="";
  // o_label is the current material; the tree dialog's result is compared with it to detect a
  // change.
  grid.lobjGet(new object[]{"GRID","MAT"},ref o_label);
  string o_label2="";
  grid.lobjGet(new object[]{"","LABEL"},ref o_label2);
  DataKey key2 = new DataKey();
  key2.set(new object[]{"GRID","GEN"});
  DataItem k = grid.get(key2);
  if(k==null)k=new DataItem();
  int hatch=0;
  k.get("HATCH",ref hatch);
  string def_val0="";
  Main.cfgGet(new object[]{"*GRID*","COUNTRY"},ref def_val0);
  // Each numeric key follows the same pattern. The local value starts as the stored one, the text
  // box may overwrite it, setVal writes it back to the box, and only a real change is stored and
  // followed by a refresh. For example, with stored X 2.5, typing 2.5 writes nothing, and typing 3
  // stores 3 and reruns ath_grid_defaults.
  if(key=="x") {
      double def_valX=0;
      grid.lobjGet(new object[]{"GRID","X"},ref def_valX);
      double valX=def_valX;
      tb_x.getVal(ref valX);
      tb_x.setVal(valX);
      if(valX!=def_valX) {
        grid.lobjSet(new object[]{"GRID","X"},valX);
        // ath_grid_defaults opens its own pointer to the object while this one is still open.
        ath_grid_defaults();
      }
    } else if(key=="y") {
      double def_valY=0;
      grid.lobjGet(new object[]{"GRID","Y"},ref def_valY);
      double valY=def_valY;
      tb_y.getVal(ref valY);
      tb_y.setVal(valY);
      if(valY!=def_valY) {
        grid.lobjSet(new object[]{"GRID","Y"},valY);
        ath_grid_defaults();
      }
    } else if(key=="dx") {
      double def_valDx=0;
      grid.lobjGet(new object[]{"GRID","DX"},ref def_valDx);
      double valDx=def_valDx;
      tb_dx.getVal(ref valDx);
      tb_dx.setVal(valDx);
      if(valDx!=def_valDx) {
        grid.lobjSet(new object[]{"GRID","DX"},valDx);
        ath_grid_defaults();
      }
    } else if(key=="dy") {
      double def_valDy=0;
      grid.lobjGet(new object[]{"GRID","DY"},ref def_valDy);
      double valDy=def_valDy;
      tb_dy.getVal(ref valDy);
      tb_dy.setVal(valDy);
      if(valDy!=def_valDy) {
        grid.lobjSet(new object[]{"GRID","DY"},valDy);
        ath_grid_defaults();
      }
    } else if(key=="offset") {
      double def_offset=0;
      grid.lobjGet(new object[]{"GRID","OFFSET"},ref def_offset);
      double offset=def_offset;
      tb_offset.getVal(ref offset);
      tb_offset.setVal(offset);
      if(offset!=def_offset) {
        grid.lobjSet(new object[]{"GRID","OFFSET"},offset);
        ath_grid_defaults();
      }
    } else if(key=="w") {
      double def_w=0;
      grid.lobjGet(new object[]{"GRID","W"},ref def_w);
      double w=def_w;
      tb_w.getVal(ref w);
      tb_w.setVal(w);
      if(w!=def_w) {
        grid.lobjSet(new object[]{"GRID","W"},w);
        ath_grid_defaults();
      }
    } else if(key=="displace") {
      double def_displace=0;
      grid.lobjGet(new object[]{"GRID","DISPLACE"},ref def_displace);
      double displace=def_displace;
      tb_displace.getVal(ref displace);
      tb_displace.setVal(displace);
      if(displace!=def_displace) {
        grid.lobjSet(new object[]{"GRID","DISPLACE"},displace);
        ath_grid_defaults();
      }
    } else if(key=="movx") {
      double def_movx=0;
      grid.lobjGet(new object[]{"GRID","MOVX"},ref def_movx);
      double movx=def_movx;
      tb_movx.getVal(ref movx);
      tb_movx.setVal(movx);
      if(movx!=def_movx) {
        grid.lobjSet(new object[]{"GRID","MOVX"},movx);
        ath_grid_defaults();
      }
    } else if(key=="movy") {
      double def_movy=0;
      grid.lobjGet(new object[]{"GRID","MOVY"},ref def_movy);
      double movy=def_movy;
      tb_movy.getVal(ref movy);
      tb_movy.setVal(movy);
      if(movy!=def_movy) {
        grid.lobjSet(new object[]{"GRID","MOVY"},movy);
        ath_grid_defaults();
      }
    } else if(key=="mat_tree") {
      DlgEnvMatTree d = new DlgEnvMatTree();
      d.filter=new string[]{"SYSTEM"};
      d.bFull=false;
      d.bAll=true;
      string helpFile=""; Dlg.helpFind("ATH",ref helpFile);
      d.helpFile=helpFile;
      d.helpTopic="ath_mat_select";
      string m = o_label;
      // The material is taken only when MatTree returns 1 and the choice differs from o_label.
      if(Dlg.MatTree(d,ref m)==1&& m!=o_label) {
        grid.lobjSet(new object[]{"GRID","MAT"},m);
        // After MAT changes, the GEN item is rebuilt from ath_grid_init, passed through
        // Main.objGen with mode 2, and stored under GRID/GEN before the page refreshes.
        DataItem new_line=ath_grid_init();
        Main.objGen(ref new_line,2);
        key2=new DataKey();
        key2.set(new object[]{"GRID","GEN"});
        grid.set(key2,new_line);
        ath_grid_defaults();
      }
    }
  // Closed on every path, whether or not a value changed.
  DtaFilePointer.close(ref grid);
 }


 /// <summary>
 /// Fills the main tab: order, label, coordinates, spacing, moves, material, plate counts, areas
 /// and preview image.
 /// </summary>
 void ath_grid_defaults() {
  m_defaults_is_running=true;
  Ename grid_e = new Ename();
  DtaFilePointer grid = new DtaFilePointer();
  if(Main.editObj(ref grid_e,"GRID"))
    grid = DtaFilePointer.open(DtaType.DXF,DtaFilePointer.kReadWrite,grid_e);
  DataKey key = new DataKey();
  key.set(new object[]{"GRID","GEN"});
  DataItem k = grid.get(key);
  if(k==null)k=new DataItem();
  string order="";
  grid.lobjGet(new object[]{"","ORDER"},ref order);
  string label="";
  grid.lobjGet(new object[]{"","LABEL"},ref label);
  string country="";
  Main.cfgGet(new object[]{"*GRID*","COUNTRY"},ref country);
  string mat="";
  grid.lobjGet(new object[]{"GRID","MAT"},ref mat);
  int hatch=0;
  k.get("HATCH",ref hatch);
  lUnit unit=(lUnit)4;
  // The cast value is only a placeholder; the current drawing unit from Main.acadUnitGet replaces
  // it.
  unit=Main.acadUnitGet();
  double movx=0;
  grid.lobjGet(new object[]{"GRID","MOVX"},ref movx);
  double movy=0;
  grid.lobjGet(new object[]{"GRID","MOVY"},ref movy);
  // Both move values are written back with exactly what was just read.
  grid.lobjSet(new object[]{"GRID","MOVX"},movx);
  grid.lobjSet(new object[]{"GRID","MOVY"},movy);
  tb_order.Text=order;
  // The label is shown through Main.bezGet with the configured country, not as stored.
  tb_label.Text=Main.bezGet(label,country);
  double x=0;
  grid.lobjGet(new object[]{"GRID","X"},ref x);
  tb_x.setVal(x);
  double y=0;
  grid.lobjGet(new object[]{"GRID","Y"},ref y);
  tb_y.setVal(y);
  double dx=0;
  grid.lobjGet(new object[]{"GRID","DX"},ref dx);
  tb_dx.setVal(dx);
  double dy=0;
  grid.lobjGet(new object[]{"GRID","DY"},ref dy);
  tb_dy.setVal(dy);
  tb_movx.setVal(movx);
  tb_movy.setVal(movy);
  double w=0;
  grid.lobjGet(new object[]{"GRID","W"},ref w);
  tb_w.setVal(w);
  double displace=0;
  grid.lobjGet(new object[]{"GRID","DISPLACE"},ref displace);
  tb_displace.setVal(displace);
  double offset=0;
  grid.lobjGet(new object[]{"GRID","OFFSET"},ref offset);
  tb_offset.setVal(offset);
  // The SYSTEM material shows an empty label; any other material shows its text from Main.matBez.
  lbl_mat.Text=(mat=="SYSTEM")? "" : Main.matBez(mat);
  // Main.gridCalc returns the areas. vals[0] and vals[1] are used only when present, otherwise the
  // area stays 0.
  double[] vals = Main.gridCalc(grid);
  double area_ft=0;
  double factor=0;
  // Units 1 to 3 are converted toward unit 2 and shown as ft2; all other units go toward unit 6
  // and show as m². The length factor is squared because the value is an area: factor 0.5 and
  // vals[0] 100 give 25.
  if(CplArray.Contains<Cpl_Net.lUnit>(new Cpl_Net.lUnit[]{(Cpl_Net.lUnit)(1),(Cpl_Net.lUnit)(2),(Cpl_Net.lUnit)(3)},unit)) {
    factor=1;
    Main.acad_unit_cv(ref factor,unit,(Cpl_Net.lUnit)(2));
    if(vals!=null&&vals.Length>0)
      area_ft=factor*factor*vals[0];
  } else {
    factor=1;
    Main.acad_unit_cv(ref factor,unit,(Cpl_Net.lUnit)(6));
    if(vals!=null&&vals.Length>0)
      area_ft=factor*factor*vals[0];
  }
  // The second area uses the same unit rule, with vals[1].
  double area2_ft=0;
  if(CplArray.Contains<Cpl_Net.lUnit>(new Cpl_Net.lUnit[]{(Cpl_Net.lUnit)(1),(Cpl_Net.lUnit)(2),(Cpl_Net.lUnit)(3)},unit)) {
    factor=1;
    Main.acad_unit_cv(ref factor,unit,(Cpl_Net.lUnit)(2));
    if(vals!=null&&vals.Length>1)
      area2_ft=factor*factor*vals[1];
  } else {
    factor=1;
    Main.acad_unit_cv(ref factor,unit,(Cpl_Net.lUnit)(6));
    if(vals!=null&&vals.Length>1)
      area2_ft=factor*factor*vals[1];
  }
  // Plate counts are the number of keys in the FULL and CUT lists of the GRID_CALC configuration.
  // A missing list counts as 0.
  DataItem list1= Main.cfgGet(new object[]{"*GRID_CALC*","FULL"});
  object[] list2 = new object[0];
  if(list1!=null)
    list1.getKeyList(ref list2);
  int cnt_full = list2.Length;
  object[] list4 = new object[0];
  list1=Main.cfgGet(new object[]{"*GRID_CALC*","CUT"});
  if(list1!=null)
    list1.getKeyList(ref list4);
  int cnt_cut = list4.Length;
  // Main.getMsg is passed a message id and a German fallback text.
  lbl_msg1.Text=cnt_full.ToString()+" "+Main.getMsg("ATH_DRAW_001","Platte voll");
  lbl_msg2.Text=cnt_cut.ToString()+" "+Main.getMsg("ATH_DRAW_002","Platte(n) geschnitten");
  string lbl_msg1_txt_0="";
  string lbl_msg1_txt="";
  // Both areas are formatted by Main.cplRtoS and joined as "A unit / B unit" in lbl_msg3.
  Main.cplRtoS(ref lbl_msg1_txt,area_ft,(lFormat)(2),3);
  if(CplArray.Contains<Cpl_Net.lUnit>(new Cpl_Net.lUnit[]{(Cpl_Net.lUnit)(1),(Cpl_Net.lUnit)(2),(Cpl_Net.lUnit)(3)},unit))
    lbl_msg1_txt_0=lbl_msg1_txt+" ft2";
  else
    lbl_msg1_txt_0=lbl_msg1_txt+" "+Main.getMsg("","m²");
  lbl_msg1_txt_0+=" / ";
  string lbl_msg1_txt2="";
  Main.cplRtoS(ref lbl_msg1_txt2,area2_ft,(lFormat)(2),3);
  if(CplArray.Contains<Cpl_Net.lUnit>(new Cpl_Net.lUnit[]{(Cpl_Net.lUnit)(1),(Cpl_Net.lUnit)(2),(Cpl_Net.lUnit)(3)},unit))
    lbl_msg1_txt_0=lbl_msg1_txt_0+lbl_msg1_txt2+" ft2";
  else
    lbl_msg1_txt_0=lbl_msg1_txt_0+lbl_msg1_txt2+" "+Main.getMsg("","m²");
  lbl_msg3.Text=lbl_msg1_txt_0;
  int? preview =null;
  Main.cfgGet(new object[]{"*GRID*","PREVIEW"},ref preview);
  // Same preview rule as in ath_grid_action0: a missing setting draws, only 0 disables the image.
  if(preview==null||preview!=0) {
    dp_img.Enabled=true;
    DtaFilePointer gImg =DtaFilePointer.open(DtaType.GRAPH,DtaFilePointer.kReadWrite);
    key = new DataKey();
    key.set("COORD");
    gImg.set(key,1);
    cpl_dcl_image_grid(grid,gImg);
    DtaFilePointer.close(ref gImg);
  } else {
    dp_img.Enabled=false;
  }
  // The flag is cleared only after the preview is drawn and grid is closed.
  DtaFilePointer.close(ref grid);
  m_defaults_is_running=false;
 }
    }
}
