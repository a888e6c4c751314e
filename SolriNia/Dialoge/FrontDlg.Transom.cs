/*
 * Applies one transom edit from the front dialog, chosen by the key string, to the FRONT record,
 * which is opened read/write at the start and closed at the end. Before branching it gathers
 * shared context: the equal flag, the interior transom count, the selected transom type, the
 * active axis index from the configuration, the current distribution mode and that mode's axis
 * keys. The branches write per-type values, per-axis overrides under TRANSOM/DIFFER, per-mode lock
 * lists or configuration entries, and then refresh the controls through ath_front_transom_defaults
 * or ath_front_transom_dist_defaults. Most value edits read the stored value, take the control's
 * value, validate it, restore it on failure and write it only when it changed.
 */
using Cpl_Net;
using SolriNia.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
public partial class FrontDlg: SolriNia.Basics.CplForm {

/// <summary>
/// Runs one transom action named by key; a key that matches no branch only opens and closes the
/// record.
/// </summary>
void ath_front_transom_action(string key){
  // The action is skipped entirely while either defaults flag is set, before any record is opened.
  if(m_defaults_is_running || m_dist_defaults_is_running) return;
  object[] key0;
  Ename obj=new Ename();
  DtaFilePointer fp=new DtaFilePointer();
  // The record is opened only when Main.editObj returns true; otherwise fp stays the new, unopened
  // pointer created above.
  if(Main.editObj(ref obj,"FRONT"))
    fp=DtaFilePointer.open(DtaType.FRONT,DtaFilePointer.kReadWrite,obj);

  string cons="";
  fp.lobjGet("CONS",ref cons);

  int equal=0; bool is_equal=false;
  key0=new object[]{"TRANSOM","EQUAL"};
  // is_equal is true only when EQUAL is stored and is exactly 1; a missing entry counts as not
  // equal.
  if(fp.lobjGet(key0,ref equal) && equal==1) is_equal=true;

  double limit=0; key0=new object[]{"TRANSOM","INT","NBR"}; fp.lobjGet(key0,ref limit);
  // limit is the interior count plus one, e.g. NBR=3 gives 4; with the sill at index 0, this is
  // the head index tested in the is_differ branch.
  limit++;

  DataItem type=null;//aggregated
  // type holds one entry per transom type; its keys drive the loops that apply a value to every
  // type in equal mode.
  type=cpl_front_transom_types(fp);
  key0=new object[]{"*FRONT*","TRANSOM","TYPE"}; string key1="";
  Main.cfgGet(key0,ref key1);
  object[] types=new object[0]; if(type!=null) type.getKeyList(ref types);
  // A configured type that is not among the available keys falls back to the first key from
  // getKeyList, e.g. keys {HEAD, INT, SILL} with "X" configured gives "HEAD"; with no keys the
  // configured value is kept.
  if(types.Length>0 && System.Array.IndexOf(types,key1)==-1) key1=types[0].ToString();

  DataItem dist1=new DataItem(); DataKey key2=new DataKey();
  key2.set(new object[]{"TRANSOM","INT","DIST"});
  if(fp!=null) dist1=fp.get(key2);

  DataItem angle1=new DataItem();
  key2=new DataKey(); key2.set(new object[]{"TRANSOM","INT","ANGLE"});
  if(fp!=null) angle1=fp.get(key2);

  int[] act1=new int[0] {};
  double[] act2=new double[0] {};
  key0=new object[]{"*FRONT*","TRANSOM","ACT"};
  // ACT is stored as doubles and converted to ints; when it is missing or empty, the active list
  // becomes {0}, so act1[0] is always valid below.
  if(Main.cfgGet(key0,ref act2)){
    for(int i=0;i<act2.Length;i++) act1=CplArray.Append(act1,Convert.ToInt32(act2[i]));
    }
  if(act1.Length==0) act1 = new int[]{0};
  // key3 is the first active axis; several branches reassign it from act1[0] before use.
  int key3=act1[0];

  string mode=""; key0=new object[]{"*FRONT*","TRANSOM","MODE"}; Main.cfgGet(key0,ref mode);
  DataItem trans=new DataItem();
  trans=cpl_front_dist_to_mode(fp,"TRANSOM",mode);
  // The mode's keys are sorted and reversed, so trans2 and trans3 hold them in descending order.
  object[] trans2=new object[0]; if(trans!=null){ trans.getKeyList(ref trans2); System.Array.Sort(trans2); trans2=CplArray.Reverse(trans2);}
  int[] trans3=new int[trans2.Length]; if(trans2.Length>0) trans2.CopyTo(trans3,0);

  // Each mode button toggles: pressing it in another mode selects its mode, pressing it again
  // clears MODE to null; both defaults routines then rebuild the dialog.
  if(key=="transom_prop"){
    key0=new object[]{"*FRONT*","TRANSOM","MODE"};
    if(mode!="PROP") Main.cfgSet(key0,"PROP"); else Main.cfgSet(key0,null);
    ath_front_defaults0();
    ath_front_transom_defaults(); }
  else if(key=="transom_type"){
    // The combo index is looked up in the type key list, so the combo box must list the types in
    // getKeyList order.
    int index=cb_transom_type.SelectedIndex;
    trans2=new object[0];
    if(type!=null){ type.getKeyList(ref trans2); }
    string key5=(string)trans2[index];
    // The configuration is written and the dialog refreshed only when a different type was picked.
    if(key5!=key1){
      key0=new object[]{"*FRONT*","TRANSOM","TYPE"};
      Main.cfgSet(key0,key5);
      ath_front_transom_defaults(); }
    }
  else if(key=="transom_equal"){
    key0=new object[]{"TRANSOM","EQUAL"};
    // The checkbox state is stored first and then validated with value 1; if the check fails,
    // EQUAL is reset to 0; request1 records whether mullions must follow.
    fp.lobjSet(key0,chk_transom_equal.Checked ? 1 : 0);
    bool dRequest=false,request1=false;
    if(chk_transom_equal.Checked && !cpl_front_chk_input(fp,key0,1,ref dRequest,ref request1)) fp.lobjSet(key0,0); //Make sure the input is ok.
    ath_front_transom_defaults(); //need to update GUI for request!
    if(chk_transom_equal.Checked){
      // Each value starts at the current type's stored value (double.MaxValue when missing), is
      // replaced by the text box value when getVal supplies one, and is written back into the box.
      double width2=double.MaxValue;
      key0=new object[]{"TRANSOM",key1,"WIDTH"};
      fp.lobjGet(key0,ref width2);
      double width0=width2; tb_transom_width.getVal(ref width0); tb_transom_width.setVal(width0);
      double depth2=double.MaxValue;
      key0=new object[]{"TRANSOM",key1,"DEPTH"};
      fp.lobjGet(key0,ref depth2);
      double depth0=depth2; tb_transom_depth.getVal(ref depth0); tb_transom_depth.setVal(depth0);
      double gap2=double.MaxValue;
      key0=new object[]{"TRANSOM",key1,"GAP"};
      fp.lobjGet(key0,ref gap2);
      double gap0=gap2; tb_transom_gap.getVal(ref gap0); tb_transom_gap.setVal(gap0);
      double stock2=double.MaxValue;
      key0=new object[]{"TRANSOM",key1,"STOCK"};
      fp.lobjGet(key0,ref stock2);
      double stock0=stock2; tb_transom_stock.getVal(ref stock0); tb_transom_stock.setVal(stock0);
      bool is_changed=false;
      trans2=new object[0];
      // Equal mode was just switched on, so every type receives the current type's values; only
      // with no type list is the current type updated alone.
      if(chk_transom_equal.Checked && type!=null){ type.getKeyList(ref trans2); }
      else trans2=new object[]{key1};
      foreach(string t in trans2){
        double t0=0;
        key0=new object[]{"TRANSOM",t,"WIDTH"};
        // A type is updated only when its key already exists and differs; missing keys are never
        // created here.
        if(fp.lobjGet(key0,ref t0) && t0!=width0){ key0=new object[]{"TRANSOM",t,"WIDTH"}; fp.lobjSet(key0,width0); is_changed=true; }
        t0=0;
        key0=new object[]{"TRANSOM",t,"DEPTH"};
        if(fp.lobjGet(key0,ref t0) && t0!=depth0){ key0=new object[]{"TRANSOM",t,"DEPTH"}; fp.lobjSet(key0,depth0); is_changed=true; }
        t0=0;
        key0=new object[]{"TRANSOM",t,"GAP"};
        if(fp.lobjGet(key0,ref t0) && t0!=gap0){ key0=new object[]{"TRANSOM",t,"GAP"}; fp.lobjSet(key0,gap0); is_changed=true; }
        t0=0;
        key0=new object[]{"TRANSOM",t,"STOCK"};
        if(fp.lobjGet(key0,ref t0) && t0!=stock0){ key0=new object[]{"TRANSOM",t,"STOCK"};
        fp.lobjSet(key0,stock0); is_changed=true; }
        key0=new object[]{"TRANSOM",t,"SSG"};
        // SSG counts as on when the key is missing or non-zero; only a stored 0 means off.
        int r2=1; bool r3=!fp.lobjGet(key0,ref r2) || r2!=0;
        if(r3!=chk_is_ssg2.Checked){
          key0=new object[]{"TRANSOM",t,"SSG"};
          // Turning SSG on removes the key (null) rather than storing 1, and turning it off stores
          // 0, e.g. unchecking an unset type writes 0 and rechecking deletes it.
          fp.lobjSet(key0,chk_is_ssg2.Checked ? null : (object)0);
          is_changed=true; }
        }
      if(is_changed){
        // After any change the transoms are recalculated with the stored interior count, and the
        // mullions also when the input check asked for it through request1.
        int nbr=0; key0=new object[]{"TRANSOM","INT","NBR"}; fp.lobjGet(key0,ref nbr);
        cpl_front_recalc_transom(fp,nbr);
        if(request1) cpl_front_recalc_mullion(fp);
        ath_front_transom_defaults();
        }
      }
    }
  else if(key=="transom_width"){
    double width1=double.MaxValue;
    key0=new object[]{"TRANSOM",key1,"WIDTH"};
    fp.lobjGet(key0,ref width1);
    double width0=width1; tb_transom_width.getVal(ref width0);
    bool is_changed=false;
    bool dRequest=false,request1=false;
    // Because of && the input check, and so request1, runs only when the bar check passes; on
    // either failure the stored width is shown again and nothing is written.
    bool ok=(cpl_front_chk_bar(fp,key0,width0) && cpl_front_chk_input(fp,key0,width0,ref dRequest,ref request1));
    if(!ok) width0=width1; //Restore.
    tb_transom_width.setVal(width0);
    if(ok){
      trans2=new object[0];
      // With equal set the width goes to every type; otherwise only to the selected type.
      if(is_equal && type!=null){ type.getKeyList(ref trans2); }
      else trans2=new object[]{key1};
      foreach(string t in trans2){
        double t0=0;
        key0=new object[]{"TRANSOM",t,"WIDTH"};
        if(fp.lobjGet(key0,ref t0) && t0!=width0){ key0=new object[]{"TRANSOM",t,"WIDTH"}; fp.lobjSet(key0,width0); is_changed=true; }
        }
      if(is_changed){
        int nbr=0; key0=new object[]{"TRANSOM","INT","NBR"}; fp.lobjGet(key0,ref nbr);
        cpl_front_recalc_transom(fp,nbr);
        if(request1) cpl_front_recalc_mullion(fp);
        ath_front_transom_defaults();
        }
      }
    }
  else if(key=="transom_depth"){
    double depth1=double.MaxValue;
    key0=new object[]{"TRANSOM",key1,"DEPTH"};
    fp.lobjGet(key0,ref depth1);
    double depth0=depth1; tb_transom_depth.getVal(ref depth0);
    bool is_changed=false;
    // Depth uses the check without mullion requests, and a change only refreshes the dialog
    // without recalculating.
    bool ok=cpl_front_chk_input(fp,key0,depth0);
    if(!ok) depth0=depth1;
    tb_transom_depth.setVal(depth0);
    if(ok){
      trans2=new object[0];
      if(is_equal && type!=null){ type.getKeyList(ref trans2); }
      else trans2=new object[]{key1};
      foreach(string t in trans2){
        double t0=0;
        key0=new object[]{"TRANSOM",t,"DEPTH"};
        if(fp.lobjGet(key0,ref t0) && t0!=depth0){ key0=new object[]{"TRANSOM",t,"DEPTH"}; fp.lobjSet(key0,depth0); is_changed=true; }
        }
      if(is_changed) ath_front_transom_defaults();
      }
    }
  else if(key=="transom_gap"){
    double gap1=double.MaxValue;
    key0=new object[]{"TRANSOM",key1,"GAP"};
    fp.lobjGet(key0,ref gap1);
    double gap0=gap1; tb_transom_gap.getVal(ref gap0);
    bool is_changed=false;
    // Gap takes both the bar and input checks like width, but a change only refreshes the dialog.
    bool ok=(cpl_front_chk_bar(fp,key0,gap0) && cpl_front_chk_input(fp,key0,gap0));
    if(!ok) gap0=gap1;
    tb_transom_gap.setVal(gap0);
    if(ok){
      trans2=new object[0];
      if(is_equal && type!=null){ type.getKeyList(ref trans2); }
      else trans2=new object[]{key1};
      foreach(string t in trans2){
        double t0=0;
        key0=new object[]{"TRANSOM",t,"GAP"};
        if(fp.lobjGet(key0,ref t0) && t0!=gap0){ key0=new object[]{"TRANSOM",t,"GAP"}; fp.lobjSet(key0,gap0); is_changed=true; }
        }
      if(is_changed) ath_front_transom_defaults();
      }
    }
  else if(key=="transom_stock"){
    double stock1=double.MaxValue;
    key0=new object[]{"TRANSOM",key1,"STOCK"};
    fp.lobjGet(key0,ref stock1);
    double stock0=stock1; tb_transom_stock.getVal(ref stock0);
    bool is_changed=false;
    // Stock has no validation; whatever the box yields is written to the selected type or to all
    // types.
    tb_transom_stock.setVal(stock0);
    trans2=new object[0];
    if(is_equal && type!=null){ type.getKeyList(ref trans2); }
    else trans2=new object[]{key1};
    foreach(string t in trans2){
      double t0=0;
      key0=new object[]{"TRANSOM",t,"STOCK"};
      if(fp.lobjGet(key0,ref t0) && t0!=stock0){ key0=new object[]{"TRANSOM",t,"STOCK"}; fp.lobjSet(key0,stock0); is_changed=true; }
      }
    if(is_changed) ath_front_transom_defaults();
    }
  else if(key=="is_ssg"){
    bool is_changed=false;
    trans2=new object[0];
    if(is_equal && type!=null){ type.getKeyList(ref trans2); }
    else trans2=new object[]{key1};
    foreach(string t in trans2){
      // Same SSG rule as above: missing or non-zero is on, checked removes the key, unchecked
      // stores 0.
      int r2=1; bool r3=!fp.lobjGet(new object[]{"TRANSOM",t,"SSG"},ref r2) || r2!=0;
      if(r3!=chk_is_ssg2.Checked){ fp.lobjSet(new object[]{"TRANSOM",t,"SSG"},chk_is_ssg2.Checked ? null : (object)0); is_changed=true; }
      }
    // limit2 is the head index, e.g. NBR=2 gives 3, so axes run from sill 0 through interior 1..2
    // to head 3.
    int limit2=0; fp.lobjGet(new object[]{"TRANSOM","INT","NBR"},ref limit2); limit2++;
    if(is_equal){
      // In equal mode the per-axis SSG overrides of all axes, from 0 to limit2 inclusive, are
      // deleted so the type setting applies everywhere.
      for(int i=0;i<=limit2;i++) fp.lobjSet(new object[]{"TRANSOM","DIFFER",i,"SSG"},null); //Remove all
      }
    else{
      // Otherwise only the overrides of the positions belonging to the selected type are deleted:
      // HEAD is limit2, SILL is 0, and INT is 1 to limit2-1, e.g. 1 and 2 when limit2 is 3.
      if(key1=="HEAD") fp.lobjSet(new object[]{"TRANSOM","DIFFER",limit2,"SSG"},null);
      else if(key1=="SILL") fp.lobjSet(new object[]{"TRANSOM","DIFFER",0,"SSG"},null);
      else if(key1=="INT"){
        for(int i=1;i<limit2;i++) fp.lobjSet(new object[]{"TRANSOM","DIFFER",i,"SSG"},null);
        }
      }//endelse
    if(is_changed) ath_front_transom_defaults();
    }
  else if(key=="transom_axis"){
    key0=new object[]{"*FRONT*","TRANSOM","MODE"};
    if(mode!="AXIS") Main.cfgSet(key0,"AXIS"); else Main.cfgSet(key0,null);
    ath_front_defaults0();
    ath_front_transom_defaults(); }
  else if(key=="axis_rem"){ //Remove AXIS.
    key3=act1[0];
    // The replacement DIFFER, FIELD, HEADWALL and KNEWALL data are computed from the record before
    // cpl_front_axis_rem runs and are stored after it, replacing those keys.
    dist1=cpl_front_axis_rem_differ(fp,"TRANSOM",key3,1);
    type=cpl_front_axis_rem_field(fp,"TRANSOM",key3,1);
    DataItem headwall=cpl_front_axis_rem_headwall(fp,"TRANSOM",key3,1);
    DataItem knewall=cpl_front_axis_rem_knewall(fp,"TRANSOM",key3,1);
    cpl_front_axis_rem(fp,"TRANSOM",key3);
    key2=new DataKey(); key2.set(new object[]{"TRANSOM","DIFFER"}); fp.set(key2,dist1);
    key2=new DataKey(); key2.set(new object[]{"FIELD"}); fp.set(key2,type!=null ? type : null);
    key2=new DataKey(); key2.set(new object[]{"HEADWALL"}); fp.set(key2,headwall!=null ? headwall : null);
    key2=new DataKey(); key2.set(new object[]{"KNEWALL"}); fp.set(key2,knewall!=null ? knewall : null);
    ath_front_transom_dist_defaults();
    }
  else if(key=="is_differ"){
    string pos="INT";
    // Maps the active axis to its type position, e.g. with limit 4: axis 0 is SILL, axis 4 is
    // HEAD, and axes 1 to 3 are INT.
    if(key3==0) pos="SILL"; else if(limit==key3) pos="HEAD";
    if(chk_is_differ2.Checked){
      string[] r3={"WIDTH","DEPTH","GAP","STOCK"};
      // Switching an override on seeds it with the type's current WIDTH, DEPTH, GAP and STOCK;
      // only values that exist are copied.
      foreach(string r4 in r3){ //Copy.
        key0=new object[]{"TRANSOM",pos,r4}; double r5=0;
        if(fp.lobjGet(key0,ref r5)){ key0=new object[]{"TRANSOM","DIFFER",key3,r4}; fp.lobjSet(key0,r5); }
        }
      key0=new object[]{"TRANSOM",pos,"SSG"}; bool ssg=true;
      // SSG is copied as a bool here, unlike the int reads used elsewhere.
      if(fp.lobjGet(key0,ref ssg)){ key0=new object[]{"TRANSOM","DIFFER",key3,"SSG"}; fp.lobjSet(key0,ssg); }
      // The override boxes are enabled and the width box is focused for editing.
      tb_width5.Enabled=true;
      tb_depth5.Enabled=true;
      tb_gap5.Enabled=true;
      tb_stock5.Enabled=true;
      tb_width5.Focus(); }
    else{
      key0=new object[]{"TRANSOM","DIFFER",key3};
      bool dRequest=false,request1=false;
      // The outer mullion widths, at DIFFER 0 and DIFFER NBR+1 with OUT width as the fallback, are
      // captured before the change so they can be compared afterwards.
      int r2=0; fp.lobjGet(new object[]{"MULLION","INT","NBR"},ref r2); int r2b=r2+1; //limit.
      double r3=0,r3b=0; if(!fp.lobjGet(new object[]{"MULLION","DIFFER",0,"WIDTH"},ref r3)) fp.lobjGet(new object[]{"MULLION","OUT","WIDTH"},ref r3);
      if(!fp.lobjGet(new object[]{"MULLION","DIFFER",r2b,"WIDTH"},ref r3b)) fp.lobjGet(new object[]{"MULLION","OUT","WIDTH"},ref r3b);
      // Removing the override is validated with a null value; on failure the override stays and
      // only the dialog is refreshed.
      if(cpl_front_chk_input(fp,key0,null,ref dRequest,ref request1)){
        key0=new object[]{"TRANSOM","DIFFER",key3,"WIDTH"}; double width4=0; fp.lobjGet(key0,ref width4);
        key0=new object[]{"TRANSOM",pos,"WIDTH"}; double width5=0; fp.lobjGet(key0,ref width5);
        // The override width is read before the override is deleted, then the axis is resized from
        // that width back to the type width.
        key0=new object[]{"TRANSOM","DIFFER",key3}; fp.lobjSet(key0,null);
        cpl_front_axis_width(fp,"TRANSOM",key3,width4,width5);
        // When requested, an outer mullion is resized only if its width differs from the one
        // captured before, e.g. left 60 before and 50 after resizes axis 0 from 60 to 50.
        if(request1){ //Resize MULLION.
          double r5=0,r5b=0; if(!fp.lobjGet(new object[]{"MULLION","DIFFER",0,"WIDTH"},ref r5)) fp.lobjGet(new object[]{"MULLION","OUT","WIDTH"},ref r5);
          if(!fp.lobjGet(new object[]{"MULLION","DIFFER",r2b,"WIDTH"},ref r5b)) fp.lobjGet(new object[]{"MULLION","OUT","WIDTH"},ref r5b);
          if(r3!=r5) cpl_front_axis_width(fp,"MULLION",0,r3,r5); //left
          if(r3b!=r5b) cpl_front_axis_width(fp,"MULLION",r2b,r3b,r5b); //right
          }
        }
      } //end else
    ath_front_transom_defaults();
    } //end is_differ.
  else if(key=="width"){
    key0=new object[]{"TRANSOM","DIFFER",key3,"WIDTH"};
    double width1=double.MaxValue;
    fp.lobjGet(key0,ref width1);
    double width0=width1; tb_width5.getVal(ref width0);
    bool dRequest=false,request1=false;
    int r2=0; fp.lobjGet(new object[]{"MULLION","INT","NBR"},ref r2); int r2b=r2+1;
    double r3=0,r3b=0; if(!fp.lobjGet(new object[]{"MULLION","DIFFER",0,"WIDTH"},ref r3)) fp.lobjGet(new object[]{"MULLION","OUT","WIDTH"},ref r3);
    if(!fp.lobjGet(new object[]{"MULLION","DIFFER",r2b,"WIDTH"},ref r3b)) fp.lobjGet(new object[]{"MULLION","OUT","WIDTH"},ref r3b);
    // The three checks short-circuit; if any fails, the stored width is restored in the box and
    // the comparison below finds no change.
    if(!cpl_front_chk_bar(fp,key0,width0) || !cpl_front_chk_width(fp,"TRANSOM",key3,width1,width0) || !cpl_front_chk_input(fp,key0,width0,ref dRequest,ref request1)){ //Restore and GUI.
      width0=width1; tb_width5.setVal(width0); }
    // Writing the override, resizing the axis and resizing the outer mullions happen only for a
    // real change.
    if(width1!=width0){ //Action.
      key0=new object[]{"TRANSOM","DIFFER",key3,"WIDTH"};
      fp.lobjSet(key0,width0);
      cpl_front_axis_width(fp,"TRANSOM",key3,width1,width0);
      if(request1){ //Resize MULLION.
        double r5=0,r5b=0; if(!fp.lobjGet(new object[]{"MULLION","DIFFER",0,"WIDTH"},ref r5)) fp.lobjGet(new object[]{"MULLION","OUT","WIDTH"},ref r5);
        if(!fp.lobjGet(new object[]{"MULLION","DIFFER",r2b,"WIDTH"},ref r5b)) fp.lobjGet(new object[]{"MULLION","OUT","WIDTH"},ref r5b);
        if(r3!=r5) cpl_front_axis_width(fp,"MULLION",0,r3,r5); //left
        if(r3b!=r5b) cpl_front_axis_width(fp,"MULLION",r2b,r3b,r5b); //right
        }
      ath_front_transom_defaults();
      }//end action.
    }//end width.
  else if(key=="depth"){ //current.
    key0=new object[]{"TRANSOM","DIFFER",key3,"DEPTH"};
    double depth1=double.MaxValue;
    fp.lobjGet(key0,ref depth1);
    double depth0=depth1; tb_depth5.getVal(ref depth0);
    // A rejected depth is restored in the box; an accepted change is written to the axis override
    // without recalculating.
    if(!cpl_front_chk_input(fp,key0,depth0)){ depth0=depth1; tb_depth5.setVal(depth0); } //restore
    if(depth1!=depth0){
      key0=new object[]{"TRANSOM","DIFFER",key3,"DEPTH"};
      fp.lobjSet(key0,depth0);
      ath_front_transom_defaults();
      }
    }//end depth.
  else if(key=="gap"){
    key0=new object[]{"TRANSOM","DIFFER",key3,"GAP"}; //Current.
    double gap1=double.MaxValue;
    fp.lobjGet(key0,ref gap1);
    double gap0=gap1; tb_gap5.getVal(ref gap0);
    // Gap takes the bar and input checks like width, but without axis resizing.
    if(!cpl_front_chk_bar(fp,key0,gap0) || !cpl_front_chk_input(fp,key0,gap0)){ gap0=gap1; tb_gap5.setVal(gap0); } //restore
    if(gap1!=gap0){
      key0=new object[]{"TRANSOM","DIFFER",key3,"GAP"};
      fp.lobjSet(key0,gap0);
      ath_front_transom_defaults();
      }
    }//end gap.
  else if(key=="stock"){
    key0=new object[]{"TRANSOM","DIFFER",key3,"STOCK"}; //Current.
    double stock1=double.MaxValue;
    fp.lobjGet(key0,ref stock1);
    double stock0=stock1; tb_stock5.getVal(ref stock0);
    // Stock overrides have no validation and are written whenever they differ.
    if(stock1!=stock0){
      key0=new object[]{"TRANSOM","DIFFER",key3,"STOCK"};
      fp.lobjSet(key0,stock0);
      ath_front_transom_defaults();
      }
    }//endstock
  else if(key=="is_ssg2"){
    key0=new object[]{"TRANSOM","DIFFER",key3,"SSG"};
    // Per-axis SSG follows the same rule as the type SSG: missing or non-zero is on, checked
    // deletes the key, unchecked stores 0.
    int r2=1; bool r3=!fp.lobjGet(key0,ref r2) || r2!=0;
    if(r3!=chk_is_ssg4.Checked){
      key0=new object[]{"TRANSOM","DIFFER",key3,"SSG"};
      fp.lobjSet(key0,chk_is_ssg4.Checked ? null : (object)0);
      ath_front_transom_defaults();
      }
    }//end is_ssg.
  else if(key=="transom_dlo"){
    key0=new object[]{"*FRONT*","TRANSOM","MODE"};
    if(mode!="DLO") Main.cfgSet(key0,"DLO"); else Main.cfgSet(key0,null);
    ath_front_defaults0();
    ath_front_transom_defaults(); }
  else if(key=="transom_dist"){
    key0=new object[]{"*FRONT*","TRANSOM","MODE"};
    if(mode!="DIST") Main.cfgSet(key0,"DIST"); else Main.cfgSet(key0,null);
    ath_front_defaults0();
    ath_front_transom_defaults(); }
  else if(key=="is_lock"){ //request.
    // Each mode keeps its own lock list under TRANSOM/LOCK, and cpl_front_locked_second supplies
    // the locks from the second method, which a double click never changes.
    if(mode=="AXIS"){ //Request.
      int[] is0=new int[0];
      key0=new object[]{"TRANSOM","LOCK","AXIS"};
      fp.lobjGet(key0,ref is0);
      int[] is1=cpl_front_locked_second(fp,"TRANSOM","AXIS"); //previously locked
      bool b_is=false,b_is2=false;
      int[] is2=new int[0];
      if(m_trigger=="CONTEXT_MENU"){
        // From the context menu the active axis is added to or removed from the list according to
        // the menu check, and the list is stored sorted.
        if(context_axis2_is_lock.Checked) is2=CplArray.InsertAt(is0,0,act1[0]); //check
        else is2=CplArray.Remove(is0,act1[0]);
        System.Array.Sort(is2);
        key0=new object[]{"TRANSOM","LOCK","AXIS"};
        fp.lobjSet(key0,is2);
        ath_front_transom_dist_defaults();
        }
      else if(m_trigger=="DBL_CLICK"){
        if(CplArray.SetSect(act1,is0).Length>0) b_is=true;
        if(CplArray.SetSect(act1,is1).Length>0) b_is2=true;
        // A double click on an axis locked by the second method does nothing; on an axis in this
        // list it unlocks it.
        if(!b_is2){
          if(b_is) is2=CplArray.Remove(is0,key3);
          else{
            trans=cpl_front_dist_to_mode(fp,"TRANSOM",mode);
            trans2=new object[0]; if(trans!=null) trans.getKeyList(ref trans2);
            int[] is3=new int[trans2.Length]; if(trans2.Length>0) trans2.CopyTo(is3,0);
            // is4 holds the axes not locked by either method, e.g. keys {0,1,2,3} with is0={1} and
            // is1={} give {0,2,3}.
            int[] is4=CplArray.SetDiff(is3,CplArray.SetUnion(is0,is1));
            bool b_is5=false;
            bool b_less=(is4.Length>1) ? true : false;
            bool b_less2=(is4.Length>0 && System.Array.IndexOf(is4,key3)!=-1) ? true : false;
            bool b_less3=(is0.Length>0 && System.Array.IndexOf(is0,key3)!=-1) ? true : false;
            // Locking requires more than one free axis, so a free axis is never locked when it is
            // the last one, e.g. is4={3} with key3=3 leaves is0 unchanged.
            if(b_less && (b_less2 || b_less3)) b_is5=true;
            is2=b_is5 ? CplArray.InsertAt(is0,0,key3) : is0;
            }
          System.Array.Sort(is2);
          key0=new object[]{"TRANSOM","LOCK","AXIS"};
          fp.lobjSet(key0,is2);
          ath_front_transom_dist_defaults();
          }
        }
      }//end AXIS
    else if(mode=="DIST"){ //Request.
      int[] is0=new int[0];
      key0=new object[]{"TRANSOM","LOCK","DIST"};
      fp.lobjGet(key0,ref is0);
      int[] is1=cpl_front_locked_second(fp,"TRANSOM","DIST"); //previously locked by second method
      bool b_is=false,b_is2=false;
      int[] is2=new int[0];
      if(m_trigger=="CONTEXT_MENU"){
        if(context_dist2_is_lock.Checked) is2=CplArray.InsertAt(is0,0,act1[0]); //check
        else is2=CplArray.Remove(is0,act1[0]);
        System.Array.Sort(is2);
        key0=new object[]{"TRANSOM","LOCK","DIST"};
        fp.lobjSet(key0,is2);
        ath_front_transom_dist_defaults();
        }
      else if(m_trigger=="DBL_CLICK"){
        if(CplArray.SetSect(act1,is0).Length>0) b_is=true;
        if(CplArray.SetSect(act1,is1).Length>0) b_is2=true;
        if(!b_is2){
          if(b_is) is2=CplArray.Remove(is0,key3);
          else{
            trans=cpl_front_dist_to_mode(fp,"TRANSOM",mode);
            trans2=new object[0]; if(trans!=null) trans.getKeyList(ref trans2);
            int[] is3=new int[trans2.Length]; if(trans2.Length>0) trans2.CopyTo(is3,0);
            int[] is4=CplArray.SetDiff(is3,CplArray.SetUnion(is0,is1));
            // DIST mode also requires the axis to lie in one of the free areas, flattened here
            // into one list.
            int[][] is5=cpl_front_axis_free_areas(fp,"TRANSOM",false);
            int[] is6=new int[0]; for(int i=0;i<is5.Length;i++) is6=CplArray.Append(is6,is5[i]);
            bool b_is7=false; if(is6.Length>0 && System.Array.IndexOf(is6,key3)!=-1) b_is7=true;
            bool b_is8=false;
            bool b_less=(is4.Length>1) ? true : false;
            bool b_less2=(is4.Length>0 && System.Array.IndexOf(is4,key3)!=-1) ? true : false;
            bool b_less3=(is0.Length>0 && System.Array.IndexOf(is0,key3)!=-1) ? true : false;
            // Lock only when more than one axis is free, the axis is in a free area, and it is
            // either free or already in the list.
            if(b_less && b_is7!=false && (b_less2 || b_less3)) b_is8=true;
            is2=b_is8 ? CplArray.InsertAt(is0,0,key3) : is0;
            }
          System.Array.Sort(is2);
          key0=new object[]{"TRANSOM","LOCK","DIST"};
          fp.lobjSet(key0,is2);
          ath_front_transom_dist_defaults();
          }
        }
      }//end DIST
    else if(mode=="DLO"){ //Request.
      int[] is0=new int[0];
      key0=new object[]{"TRANSOM","LOCK","DLO"};
      fp.lobjGet(key0,ref is0);
      int[] is1=cpl_front_locked_second(fp,"TRANSOM","DLO"); //previously locked by second method
      bool b_is=false,b_is2=false;
      int[] is2=new int[0];
      if(m_trigger=="CONTEXT_MENU"){
        if(context_dlo2_is_lock.Checked) is2=CplArray.InsertAt(is0,0,act1[0]); //check
        else is2=CplArray.Remove(is0,act1[0]);
        System.Array.Sort(is2);
        key0=new object[]{"TRANSOM","LOCK","DLO"};
        fp.lobjSet(key0,is2);
        ath_front_transom_dist_defaults(); }
      else if(m_trigger=="DBL_CLICK"){
        if(CplArray.SetSect(act1,is0).Length>0) b_is=true;
        if(CplArray.SetSect(act1,is1).Length>0) b_is2=true;
        if(!b_is2){
          if(b_is) is2=CplArray.Remove(is0,key3);
          else{
            trans=cpl_front_dist_to_mode(fp,"TRANSOM",mode);
            trans2=new object[0]; if(trans!=null) trans.getKeyList(ref trans2);
            int[] is3=new int[trans2.Length]; if(trans2.Length>0) trans2.CopyTo(is3,0);
            int[] is4=CplArray.SetDiff(is3,CplArray.SetUnion(is0,is1));
            // DLO uses the same free-area rule as DIST, but with its own lock list and context
            // menu item.
            int[][] is5=cpl_front_axis_free_areas(fp,"TRANSOM",false);
            int[] is6=new int[0]; for(int i=0;i<is5.Length;i++) is6=CplArray.Append(is6,is5[i]);
            bool b_is7=false; if(is6.Length>0 && System.Array.IndexOf(is6,key3)!=-1) b_is7=true;
            bool b_is8=false;
            bool b_less=(is4.Length>1) ? true : false;
            bool b_less2=(is4.Length>0 && System.Array.IndexOf(is4,key3)!=-1) ? true : false;
            bool b_less3=(is0.Length>0 && System.Array.IndexOf(is0,key3)!=-1) ? true : false;
            if(b_less && b_is7!=false && (b_less2 || b_less3)) b_is8=true;
            is2=b_is8 ? CplArray.InsertAt(is0,0,key3) : is0;
            }
          System.Array.Sort(is2);
          key0=new object[]{"TRANSOM","LOCK","DLO"};
          fp.lobjSet(key0,is2);
          ath_front_transom_dist_defaults();
          }
        }//end dbl_click
      } //endDLO
    }//end is_lock.
  else if(key=="dist_lst_dist" || key=="dist_lst_dlo" || key=="dist_lst_axis"){
    // Selecting a row in any distribution list only refreshes the transom controls.
    ath_front_transom_defaults();
    } //end list
  else if(key=="dist_pick_dist" || key=="dist_pick_dlo" || key=="dist_pick_axis"){
    // Picking sets the dialog's return code and closes the dialog; execution continues, so the
    // record is still closed at the end.
    m_ret=306; this.Close();
    } //end pick
  else if(key=="axis_add_dist" || key=="axis_add_dlo"){
    key3=act1[0];
    // Adding runs only when cpl_front_chk_axis accepts the active axis; like removal, the
    // dependent data are computed before the add and stored after it.
    if(cpl_front_chk_axis(fp,"TRANSOM",key3)){
      dist1=cpl_front_axis_add_differ(fp,"TRANSOM",key3,1);
      type=cpl_front_axis_add_field(fp,"TRANSOM",key3,1);
      DataItem headwall=cpl_front_axis_add_headwall(fp,"TRANSOM",key3,1);
      DataItem knewall=cpl_front_axis_add_knewall(fp,"TRANSOM",key3,1);
      cpl_front_axis_add(fp,"TRANSOM",mode,key3);
      key2=new DataKey(); key2.set(new object[]{"TRANSOM","DIFFER"}); fp.set(key2,dist1);
      key2=new DataKey(); key2.set(new object[]{"FIELD"}); fp.set(key2,type!=null ? type : null);
      key2=new DataKey(); key2.set(new object[]{"HEADWALL"}); fp.set(key2,headwall!=null ? headwall : null);
      key2=new DataKey(); key2.set(new object[]{"KNEWALL"}); fp.set(key2,knewall!=null ? knewall : null);
      ath_front_transom_dist_defaults();
      }
    }//end axis_add
  else if(key=="dist_dist" || key=="dist_dlo" || key=="dist_axis"){
    // The grid that raised the edit is chosen by key; the new value is read from its current cell.
    CplDataGridView view=null;
    if(key=="dist_dist") view=dgv_dist_lst_dist2;
    else if(key=="dist_dlo") view=dgv_dist_lst_dlo2;
    else if(key=="dist_axis") view=dgv_dist_lst_axis2;
    key3=act1[0];
    trans=cpl_front_dist_to_mode(fp,"TRANSOM",mode);
    double dist0=double.MaxValue;
    // The old distance comes from the mode's data for the active axis, or stays double.MaxValue
    // when it is missing.
    if(trans!=null) trans.get(key3,ref dist0);
    int row=view.CurrentCellAddress.Y;
    int col=view.CurrentCellAddress.X;
    double dist2=dist0;
    view.getVal(row,col,ref dist2); //overtake new value from GUI table.
    // A rejected distance is written back into the cell, so no change follows.
    if(!cpl_front_chk_dist(fp,"TRANSOM",mode,key3,dist0,dist2)){
      dist2=dist0; view.setVal(row,col,dist2);
      }
    if(dist0!=dist2){
        // In AXIS mode the change may be refused, which shows a warning and leaves the dialog as
        // it is; other modes always apply it and rebuild the transom controls.
        if(mode=="AXIS"){
          if(cpl_front_DistDlo_chg(fp,"TRANSOM",key3,dist0,dist2)) ath_front_transom_dist_defaults();
          else MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Warning);
          }
        else{
          cpl_front_axis_chg(fp,"TRANSOM",mode,key3,dist0,dist2);
          ath_front_transom_defaults();
          }
      }//end equal.
    }//end view
  else if(key=="equal_all_dist" || key=="equal_all_dlo"){
    key3=act1[0];
    // Equalizes the current mode's distances around the active axis, then refreshes the list.
    cpl_front_axis_equal(fp,"TRANSOM",mode,key3);
    ath_front_transom_dist_defaults();
    }//end equal_all
  else if(key=="unlock_all"){
    // Unlocking deletes only the current mode's lock list; with no mode set, nothing happens.
    if(mode=="AXIS"){
      key0=new object[]{"TRANSOM","LOCK","AXIS"};
      fp.lobjSet(key0,null);
      ath_front_transom_dist_defaults(); }
    else if(mode=="DIST"){
      key0=new object[]{"TRANSOM","LOCK","DIST"};
      fp.lobjSet(key0,null);
      ath_front_transom_dist_defaults(); }
    else if(mode=="DLO"){
      key0=new object[]{"TRANSOM","LOCK","DLO"};
      fp.lobjSet(key0,null);
      ath_front_transom_dist_defaults(); }
    }//end unlock
  else if(key=="img"){
    // The click is turned into an image point; AXIS mode finds the transom axis in the record,
    // while DIST and DLO find a row in the FRONT_CALC configuration data.
    Point3d pt=displayImage1.GetPoint(clickedPoint);
    DataItem key4=Main.cfgGet("*FRONT_CALC*");
    if(mode=="AXIS"){
      int[] act=new int[0];
      // A result of -1 means no hit; a hit makes that index the single active entry in ACT.
      if(cpl_front_img_get_axis(fp,"TRANSOM",pt)!=-1 ){
        int[] img0={cpl_front_img_get_axis(fp,"TRANSOM",pt)}; act=img0;
        key0=new object[]{"*FRONT*","TRANSOM","ACT"}; Main.cfgSet(key0,act);
        ath_front_transom_dist_defaults();
        }
      }//end trans.
    else if(mode=="DIST" || mode=="DLO"){ //Frame
      int[] act=new int[0];
      if(cpl_front_img_get_row(key4,pt)!=-1 ){
        int[] img0={cpl_front_img_get_row(key4,pt)}; act=img0;
        key0=new object[]{"*FRONT*","TRANSOM","ACT"}; Main.cfgSet(key0,act);
        ath_front_transom_dist_defaults();
        }
      }//end frame
    displayImage1.Focus(); //to get KeyDown etc events
    }//end img
  // Every action that gets past the early return ends here, closing the record.
  DtaFilePointer.close(ref fp);
  }//end front_action

}//end class
}//end namespace
