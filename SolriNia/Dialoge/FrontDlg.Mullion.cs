/*
 * Carries out the mullion page's actions on the FRONT record being edited, picked by the string
 * key the page's controls pass in. Each call opens the record read-write and reads the shared
 * settings: the configured mullion type, the active bars (ACT) and the list mode, all from the
 * *FRONT* configuration. It then runs the one branch for the key and closes the record at the end.
 * Type-wide values go to MULLION <type> <value> and, with EQUAL set, to every type. Per-bar values
 * go to MULLION DIFFER <index>. Edits are first tried with the cpl_front_chk_* checks and the
 * cpl_front_chk_input calls, and are undone in the text box when refused. The page is then
 * refilled by ath_front_mullion_defaults or ath_front_mullion_dist_defaults.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
public partial class FrontDlg
{
  /// <summary>
  /// The mullion page's actions, named by key, on the FRONT record being edited: the counterpart
  /// of ath_front_transom_action for the vertical bars (their types INT and OUT, the lists in
  /// field order, the outer transoms SILL and HEAD resized where a change asks for it).
  /// </summary>
  void ath_front_mullion_action(string key){
    // Returns before anything is opened while either defaults flag is set, so control changes made
    // during those runs cause no edits.
    if(m_defaults_is_running || m_dist_defaults_is_running) return;
    object[] key0;
    Ename obj=new Ename();
    DtaFilePointer fp=new DtaFilePointer();
    if(Main.editObj(ref obj,"FRONT"))
      fp=DtaFilePointer.open(DtaType.FRONT,DtaFilePointer.kReadWrite,obj);

    string cons="";
    fp.lobjGet("CONS",ref cons);

    int equal=0; bool is_equal=false;
    key0=new object[]{"MULLION","EQUAL"};
    // EQUAL counts only when it is stored as exactly 1; with it, type-wide edits below go to every
    // mullion type instead of only the configured one.
    if(fp.lobjGet(key0,ref equal) && equal==1) is_equal=true;

    double limit=0; key0=new object[]{"MULLION","INT","NBR"}; fp.lobjGet(key0,ref limit);
    // limit is NBR + 1, the index of the outer mullion at the far end; with NBR 3, inner bars are
    // 1 to 3 and the outer ones are 0 and 4.
    limit++;

    DataItem type=null;
    type=cpl_front_mullion_types(fp);
    key0=new object[]{"*FRONT*","MULLION","TYPE"}; string key1="";
    Main.cfgGet(key0,ref key1);
    object[] types=new object[0]; if(type!=null) type.getKeyList(ref types);
    // A configured type that is not among the front's type keys falls back to the first key, so
    // the type edits below always address an existing type when any exists.
    if(types.Length>0 && System.Array.IndexOf(types,key1)==-1) key1=types[0].ToString();

    DataItem dist1=new DataItem(); DataKey key2=new DataKey();
    key2.set(new object[]{"MULLION","INT","DIST"});
    if(fp!=null) dist1=fp.get(key2);

    DataItem angle1=new DataItem();
    key2=new DataKey(); key2.set(new object[]{"MULLION","INT","ANGLE"});
    if(fp!=null) angle1=fp.get(key2);

    int[] act1=new int[0] {};
    double[] act2=new double[0] {};
    key0=new object[]{"*FRONT*","MULLION","ACT"};
    // ACT is kept in the configuration as doubles and is turned into ints here; with none stored,
    // bar 0 is taken as active, and key3 is the first active bar.
    if(Main.cfgGet(key0,ref act2)){
      for(int i=0;i<act2.Length;i++) act1=CplArray.Append(act1,Convert.ToInt32(act2[i]));
      }
    if(act1.Length==0) act1 = new int[]{0};
    int key3=act1[0];

    string mode=""; key0=new object[]{"*FRONT*","MULLION","MODE"}; Main.cfgGet(key0,ref mode);
    DataItem mull=new DataItem();
    // mull holds the front's mullion measures expressed in the configured list mode; the lock and
    // img branches read its keys as the bar or field indices.
    mull=cpl_front_dist_to_mode(fp,"MULLION",mode);
    object[] mull2=new object[0];

    if(key=="mullion_prop"){
      key0=new object[]{"*FRONT*","MULLION","MODE"};
      // Choosing the mode that is already set clears the setting, so the button toggles; both
      // refresh routines then rebuild the page for the new mode.
      if(mode!="PROP") Main.cfgSet(key0,"PROP"); else Main.cfgSet(key0,null);
      ath_front_defaults0();
      ath_front_mullion_defaults(); }
    else if(key=="mullion_type"){
      int index=cb_mullion_type.SelectedIndex;
      mull2=new object[0];
      if(type!=null){ type.getKeyList(ref mull2); }
      // The combo's selected index picks the key at the same position of the type list; only a
      // real change is stored as the configured type and refills the page.
      string key5=(string)mull2[index];
      if(key5!=key1){
        key0=new object[]{"*FRONT*","MULLION","TYPE"};
        Main.cfgSet(key0,key5);
        ath_front_mullion_defaults(); }
      }
    else if(key=="mullion_equal"){
      key0=new object[]{"MULLION","EQUAL"};
      fp.lobjSet(key0,chk_mullion_equal.Checked ? 1 : 0);
      bool dRequest=false,request1=false;
      // EQUAL is written first and then checked with the value 1; when cpl_front_chk_input refuses
      // it, it is set back to 0, and dRequest tells whether the transoms must follow.
      if(chk_mullion_equal.Checked && !cpl_front_chk_input(fp,key0,1,ref dRequest,ref request1)) fp.lobjSet(key0,0);
      ath_front_mullion_defaults();
      if(chk_mullion_equal.Checked){
        double width2=double.MaxValue;
        key0=new object[]{"MULLION",key1,"WIDTH"};
        fp.lobjGet(key0,ref width2);
        // Each of the four values starts from the configured type's stored value (double.MaxValue
        // where none is stored), takes what its text box holds and is shown again, giving the
        // values every type is made equal to.
        double width0=width2; tb_mullion_width.getVal(ref width0); tb_mullion_width.setVal(width0);
        double depth2=double.MaxValue;
        key0=new object[]{"MULLION",key1,"DEPTH"};
        fp.lobjGet(key0,ref depth2);
        double depth0=depth2; tb_mullion_depth.getVal(ref depth0); tb_mullion_depth.setVal(depth0);
        double gap2=double.MaxValue;
        key0=new object[]{"MULLION",key1,"GAP"};
        fp.lobjGet(key0,ref gap2);
        double gap0=gap2; tb_mullion_gap.getVal(ref gap0); tb_mullion_gap.setVal(gap0);
        double stock2=double.MaxValue;
        key0=new object[]{"MULLION",key1,"STOCK"};
        fp.lobjGet(key0,ref stock2);
        double stock0=stock2; tb_mullion_stock.getVal(ref stock0); tb_mullion_stock.setVal(stock0);
        bool is_changed=false;
        mull2=new object[0];
        if(chk_mullion_equal.Checked && type!=null){ type.getKeyList(ref mull2); }
        else mull2=new object[]{key1};
        foreach(string t in mull2){
          double t0=0;
          key0=new object[]{"MULLION",t,"WIDTH"};
          if(fp.lobjGet(key0,ref t0) && t0!=width0){ key0=new object[]{"MULLION",t,"WIDTH"}; fp.lobjSet(key0,width0); is_changed=true; }
          t0=0;
          key0=new object[]{"MULLION",t,"DEPTH"};
          if(fp.lobjGet(key0,ref t0) && t0!=depth0){ key0=new object[]{"MULLION",t,"DEPTH"}; fp.lobjSet(key0,depth0); is_changed=true; }
          t0=0;
          key0=new object[]{"MULLION",t,"GAP"};
          if(fp.lobjGet(key0,ref t0) && t0!=gap0){ key0=new object[]{"MULLION",t,"GAP"}; fp.lobjSet(key0,gap0); is_changed=true; }
          t0=0;
          key0=new object[]{"MULLION",t,"STOCK"};
          if(fp.lobjGet(key0,ref t0) && t0!=stock0){ key0=new object[]{"MULLION",t,"STOCK"};
          fp.lobjSet(key0,stock0); is_changed=true; }
          key0=new object[]{"MULLION",t,"SSG"};
          // SSG counts as on where the key is missing or non-zero; being on is stored by removing
          // the key (null) and being off by 0.
          int r2=1; bool r3=!fp.lobjGet(key0,ref r2) || r2!=0;
          if(r3!=chk_is_ssg1.Checked){
            key0=new object[]{"MULLION",t,"SSG"};
            fp.lobjSet(key0,chk_is_ssg1.Checked ? null : (object)0);
            is_changed=true; }
          }
        // Bars are placed anew only when some type actually changed; transoms are recalculated
        // only when cpl_front_chk_input asked for it through dRequest.
        if(is_changed){
          int nbr=0; key0=new object[]{"MULLION","INT","NBR"}; fp.lobjGet(key0,ref nbr);
          cpl_front_recalc_mullion(fp,nbr);
          if(dRequest) cpl_front_recalc_transom(fp);
          ath_front_mullion_defaults();
          }
        }
      }
    else if(key=="mullion_width"){
      double width1=double.MaxValue;
      key0=new object[]{"MULLION",key1,"WIDTH"};
      fp.lobjGet(key0,ref width1);
      double width0=width1; tb_mullion_width.getVal(ref width0);
      bool is_changed=false;
      bool dRequest=false,request1=false;
      // A width must pass both the bar check, which places the bars anew on a copy and needs every
      // opening wider than 0, and the input check; a width of 0 is refused by the first, and on
      // refusal the stored width is put back in the box.
      bool ok=(cpl_front_chk_bar(fp,key0,width0) && cpl_front_chk_input(fp,key0,width0,ref dRequest,ref request1));
      if(!ok) width0=width1;
      tb_mullion_width.setVal(width0);
      if(ok){
        mull2=new object[0];
        // With EQUAL, every type that has a WIDTH takes the new value; otherwise only the
        // configured type does.
        if(is_equal && type!=null){ type.getKeyList(ref mull2); }
        else mull2=new object[]{key1};
        foreach(string t in mull2){
          double t0=0;
          key0=new object[]{"MULLION",t,"WIDTH"};
          if(fp.lobjGet(key0,ref t0) && t0!=width0){ key0=new object[]{"MULLION",t,"WIDTH"}; fp.lobjSet(key0,width0); is_changed=true; }
          }
        if(is_changed){
          int nbr=0; key0=new object[]{"MULLION","INT","NBR"}; fp.lobjGet(key0,ref nbr);
          cpl_front_recalc_mullion(fp,nbr);
          if(dRequest) cpl_front_recalc_transom(fp);
          ath_front_mullion_defaults();
          }
        }
      }
    else if(key=="mullion_depth"){
      double depth1=double.MaxValue;
      key0=new object[]{"MULLION",key1,"DEPTH"};
      fp.lobjGet(key0,ref depth1);
      double depth0=depth1; tb_mullion_depth.getVal(ref depth0);
      bool is_changed=false;
      // Depth goes through the input check only, and no bars are placed anew after it; the page is
      // refilled only where some type changed.
      bool ok=cpl_front_chk_input(fp,key0,depth0);
      if(!ok) depth0=depth1;
      tb_mullion_depth.setVal(depth0);
      if(ok){
        mull2=new object[0];
        if(is_equal && type!=null){ type.getKeyList(ref mull2); }
        else mull2=new object[]{key1};
        foreach(string t in mull2){
          double t0=0;
          key0=new object[]{"MULLION",t,"DEPTH"};
          if(fp.lobjGet(key0,ref t0) && t0!=depth0){ key0=new object[]{"MULLION",t,"DEPTH"}; fp.lobjSet(key0,depth0); is_changed=true; }
          }
        if(is_changed) ath_front_mullion_defaults();
        }
      }
    else if(key=="mullion_gap"){
      double gap1=double.MaxValue;
      key0=new object[]{"MULLION",key1,"GAP"};
      fp.lobjGet(key0,ref gap1);
      double gap0=gap1; tb_mullion_gap.getVal(ref gap0);
      bool is_changed=false;
      // The bar check accepts a gap of 0 but not a negative one, unlike the width, which must be
      // greater than 0.
      bool ok=(cpl_front_chk_bar(fp,key0,gap0) && cpl_front_chk_input(fp,key0,gap0));
      if(!ok) gap0=gap1;
      tb_mullion_gap.setVal(gap0);
      if(ok){
        mull2=new object[0];
        if(is_equal && type!=null){ type.getKeyList(ref mull2); }
        else mull2=new object[]{key1};
        foreach(string t in mull2){
          double t0=0;
          key0=new object[]{"MULLION",t,"GAP"};
          if(fp.lobjGet(key0,ref t0) && t0!=gap0){ key0=new object[]{"MULLION",t,"GAP"}; fp.lobjSet(key0,gap0); is_changed=true; }
          }
        if(is_changed) ath_front_mullion_defaults();
        }
      }
    else if(key=="mullion_stock"){
      double stock1=double.MaxValue;
      key0=new object[]{"MULLION",key1,"STOCK"};
      fp.lobjGet(key0,ref stock1);
      double stock0=stock1; tb_mullion_stock.getVal(ref stock0);
      bool is_changed=false;
      // Stock is taken from the box without any check and written to each type whose stored stock
      // differs.
      tb_mullion_stock.setVal(stock0);
      mull2=new object[0];
      if(is_equal && type!=null){ type.getKeyList(ref mull2); }
      else mull2=new object[]{key1};
      foreach(string t in mull2){
        double t0=0;
        key0=new object[]{"MULLION",t,"STOCK"};
        if(fp.lobjGet(key0,ref t0) && t0!=stock0){ key0=new object[]{"MULLION",t,"STOCK"}; fp.lobjSet(key0,stock0); is_changed=true; }
        }
      if(is_changed) ath_front_mullion_defaults();
      }
    else if(key=="is_ssg"){
      bool is_changed=false;
      mull2=new object[0];
      if(is_equal && type!=null){ type.getKeyList(ref mull2); }
      else mull2=new object[]{key1};
      foreach(string t in mull2){
        int r2=1; bool r3=!fp.lobjGet(new object[]{"MULLION",t,"SSG"},ref r2) || r2!=0;
        if(r3!=chk_is_ssg1.Checked){ fp.lobjSet(new object[]{"MULLION",t,"SSG"},chk_is_ssg1.Checked ? null : (object)0); is_changed=true; }
        }
      // limit2 is NBR + 1; with NBR 2 it is 3, so OUT clears the per-bar SSG of bars 0 and 3, INT
      // clears bars 1 and 2, and EQUAL clears bars 0 to 3.
      int limit2=0; fp.lobjGet(new object[]{"MULLION","INT","NBR"},ref limit2); limit2++;
      if(is_equal){
        for(int i=0;i<=limit2;i++) fp.lobjSet(new object[]{"MULLION","DIFFER",i,"SSG"},null);
        }
      else{
        if(key1=="OUT"){ fp.lobjSet(new object[]{"MULLION","DIFFER",limit2,"SSG"},null); fp.lobjSet(new object[]{"MULLION","DIFFER",0,"SSG"},null); }
        else if(key1=="INT"){
          for(int i=1;i<limit2;i++) fp.lobjSet(new object[]{"MULLION","DIFFER",i,"SSG"},null);
          }
        }
      if(is_changed) ath_front_mullion_defaults();
      }
    else if(key=="mullion_axis"){
      key0=new object[]{"*FRONT*","MULLION","MODE"};
      if(mode!="AXIS") Main.cfgSet(key0,"AXIS"); else Main.cfgSet(key0,null);
      ath_front_defaults0();
      ath_front_mullion_defaults(); }
    else if(key=="axis_rem"){
      // The DIFFER, FIELD, HEADWALL and KNEWALL groups for the removed bar are computed from the
      // record before cpl_front_axis_rem runs; they are then written over those groups afterwards.
      key3=act1[0];
      dist1=cpl_front_axis_rem_differ(fp,"MULLION",key3,1);
      type=cpl_front_axis_rem_field(fp,"MULLION",key3,1);
      DataItem headwall=cpl_front_axis_rem_headwall(fp,"MULLION",key3,1);
      DataItem knewall=cpl_front_axis_rem_knewall(fp,"MULLION",key3,1);
      cpl_front_axis_rem(fp,"MULLION",key3);
      key2=new DataKey(); key2.set(new object[]{"MULLION","DIFFER"}); fp.set(key2,dist1);
      key2=new DataKey(); key2.set(new object[]{"FIELD"}); fp.set(key2,type!=null ? type : null);
      key2=new DataKey(); key2.set(new object[]{"HEADWALL"}); fp.set(key2,headwall!=null ? headwall : null);
      key2=new DataKey(); key2.set(new object[]{"KNEWALL"}); fp.set(key2,knewall!=null ? knewall : null);
      ath_front_mullion_dist_defaults();
      }
    else if(key=="is_differ"){
      string pos="INT";
      // Bars 0 and limit are the outer mullions and take the OUT type's values; all others take
      // INT's.
      if(key3==0 || limit==key3) pos="OUT";
      if(chk_is_differ.Checked){
        string[] r3={"WIDTH","DEPTH","GAP","STOCK"};
        foreach(string r4 in r3){
          key0=new object[]{"MULLION",pos,r4}; double r5=0;
          // Turning a bar into a differing one seeds its DIFFER entry with the type's WIDTH,
          // DEPTH, GAP, STOCK and SSG, so it starts out looking the same, and unlocks the four
          // boxes for editing.
          if(fp.lobjGet(key0,ref r5)){ key0=new object[]{"MULLION","DIFFER",key3,r4}; fp.lobjSet(key0,r5); }
          }
        key0=new object[]{"MULLION",pos,"SSG"}; bool ssg=true;
        if(fp.lobjGet(key0,ref ssg)){ key0=new object[]{"MULLION","DIFFER",key3,"SSG"}; fp.lobjSet(key0,ssg); }
        tb_width4.Enabled=true;
        tb_depth4.Enabled=true;
        tb_gap4.Enabled=true;
        tb_stock4.Enabled=true;
        tb_width4.Focus(); }
      else{
        key0=new object[]{"MULLION","DIFFER",key3};
        bool dRequest=false,request1=false;
        // r3 and r3b are the widths of the sill transom (index 0) and the head transom (index NBR
        // + 1), each taken from DIFFER or else from the SILL or HEAD type; they are kept to see
        // whether the input check changed them.
        int r2=0; fp.lobjGet(new object[]{"TRANSOM","INT","NBR"},ref r2); int r2b=r2+1;
        double r3=0,r3b=0; if(!fp.lobjGet(new object[]{"TRANSOM","DIFFER",0,"WIDTH"},ref r3)) fp.lobjGet(new object[]{"TRANSOM","SILL","WIDTH"},ref r3);
        if(!fp.lobjGet(new object[]{"TRANSOM","DIFFER",r2b,"WIDTH"},ref r3b)) fp.lobjGet(new object[]{"TRANSOM","HEAD","WIDTH"},ref r3b);
        // Removing the DIFFER entry is checked by passing null as the new value; when refused, the
        // bar keeps its own values and the page is only refilled.
        if(cpl_front_chk_input(fp,key0,null,ref dRequest,ref request1)){
          key0=new object[]{"MULLION","DIFFER",key3,"WIDTH"}; double width4=0; fp.lobjGet(key0,ref width4);
          key0=new object[]{"MULLION",pos,"WIDTH"}; double width5=0; fp.lobjGet(key0,ref width5);
          key0=new object[]{"MULLION","DIFFER",key3}; fp.lobjSet(key0,null);
          // After the entry is removed, the bar's axis spacing is adjusted from its differing
          // width to the type's width, so the neighbouring openings keep their place.
          cpl_front_axis_width(fp,"MULLION",key3,width4,width5);
          if(dRequest){
            double r5=0,r5b=0; if(!fp.lobjGet(new object[]{"TRANSOM","DIFFER",0,"WIDTH"},ref r5)) fp.lobjGet(new object[]{"TRANSOM","SILL","WIDTH"},ref r5);
            if(!fp.lobjGet(new object[]{"TRANSOM","DIFFER",r2b,"WIDTH"},ref r5b)) fp.lobjGet(new object[]{"TRANSOM","HEAD","WIDTH"},ref r5b);
            // Where dRequest was set, each outer transom whose width changed through the check
            // gets its axis spacing adjusted from the old width to the new.
            if(r3!=r5) cpl_front_axis_width(fp,"TRANSOM",0,r3,r5);
            if(r3b!=r5b) cpl_front_axis_width(fp,"TRANSOM",r2b,r3b,r5b);
            }
          }
        }
      ath_front_mullion_defaults();
      }
    else if(key=="width"){
      key0=new object[]{"MULLION","DIFFER",key3,"WIDTH"};
      double width1=double.MaxValue;
      fp.lobjGet(key0,ref width1);
      double width0=width1; tb_width4.getVal(ref width0);
      bool dRequest=false,request1=false;
      int r2=0; fp.lobjGet(new object[]{"TRANSOM","INT","NBR"},ref r2); int r2b=r2+1;
      double r3=0,r3b=0; if(!fp.lobjGet(new object[]{"TRANSOM","DIFFER",0,"WIDTH"},ref r3)) fp.lobjGet(new object[]{"TRANSOM","SILL","WIDTH"},ref r3);
      if(!fp.lobjGet(new object[]{"TRANSOM","DIFFER",r2b,"WIDTH"},ref r3b)) fp.lobjGet(new object[]{"TRANSOM","HEAD","WIDTH"},ref r3b);
      // A per-bar width must pass the bar check, the check that the openings on both sides stay
      // open, and the input check; any refusal puts the old width back in the box, so nothing
      // below changes.
      if(!cpl_front_chk_bar(fp,key0,width0) || !cpl_front_chk_width(fp,"MULLION",key3,width1,width0) || !cpl_front_chk_input(fp,key0,width0,ref dRequest,ref request1)){
        width0=width1; tb_width4.setVal(width0); }
      // The stored width is written before cpl_front_axis_width shifts the spacing from width1 to
      // width0; the outer transoms then follow as in the is_differ branch.
      if(width1!=width0){
        key0=new object[]{"MULLION","DIFFER",key3,"WIDTH"};
        fp.lobjSet(key0,width0);
        cpl_front_axis_width(fp,"MULLION",key3,width1,width0);
        if(dRequest){
          double r5=0,r5b=0; if(!fp.lobjGet(new object[]{"TRANSOM","DIFFER",0,"WIDTH"},ref r5)) fp.lobjGet(new object[]{"TRANSOM","SILL","WIDTH"},ref r5);
          if(!fp.lobjGet(new object[]{"TRANSOM","DIFFER",r2b,"WIDTH"},ref r5b)) fp.lobjGet(new object[]{"TRANSOM","HEAD","WIDTH"},ref r5b);
          if(r3!=r5) cpl_front_axis_width(fp,"TRANSOM",0,r3,r5);
          if(r3b!=r5b) cpl_front_axis_width(fp,"TRANSOM",r2b,r3b,r5b);
          }
        ath_front_mullion_defaults();
        }
      }
    else if(key=="depth"){
      key0=new object[]{"MULLION","DIFFER",key3,"DEPTH"};
      double depth1=double.MaxValue;
      fp.lobjGet(key0,ref depth1);
      double depth0=depth1; tb_depth4.getVal(ref depth0);
      // A refused depth is put back in the box, which leaves depth1 equal to depth0, so nothing is
      // written.
      if(!cpl_front_chk_input(fp,key0,depth0)){ depth0=depth1; tb_depth4.setVal(depth0); }
      if(depth1!=depth0){
        key0=new object[]{"MULLION","DIFFER",key3,"DEPTH"};
        fp.lobjSet(key0,depth0);
        ath_front_mullion_defaults();
        }
      }
    else if(key=="gap"){
      key0=new object[]{"MULLION","DIFFER",key3,"GAP"};
      double gap1=double.MaxValue;
      fp.lobjGet(key0,ref gap1);
      double gap0=gap1; tb_gap4.getVal(ref gap0);
      // The same bar check as for the type-wide gap applies to a single bar: 0 passes, a negative
      // gap is refused.
      if(!cpl_front_chk_bar(fp,key0,gap0) || !cpl_front_chk_input(fp,key0,gap0)){ gap0=gap1; tb_gap4.setVal(gap0); }
      if(gap1!=gap0){
        key0=new object[]{"MULLION","DIFFER",key3,"GAP"};
        fp.lobjSet(key0,gap0);
        ath_front_mullion_defaults();
        }
      }
    else if(key=="stock"){
      key0=new object[]{"MULLION","DIFFER",key3,"STOCK"};
      double stock1=double.MaxValue;
      fp.lobjGet(key0,ref stock1);
      double stock0=stock1; tb_stock4.getVal(ref stock0);
      // Per-bar stock has no check; any changed value is written.
      if(stock1!=stock0){
        key0=new object[]{"MULLION","DIFFER",key3,"STOCK"};
        fp.lobjSet(key0,stock0);
        ath_front_mullion_defaults();
        }
      }
    else if(key=="is_ssg2"){
      key0=new object[]{"MULLION","DIFFER",key3,"SSG"};
      // Same SSG rule as for the types, on the active bar's DIFFER entry only.
      int r2=1; bool r3=!fp.lobjGet(key0,ref r2) || r2!=0;
      if(r3!=chk_is_ssg3.Checked){
        key0=new object[]{"MULLION","DIFFER",key3,"SSG"};
        fp.lobjSet(key0,chk_is_ssg3.Checked ? null : (object)0);
        ath_front_mullion_defaults();
        }
      }
    else if(key=="mullion_dlo"){
      key0=new object[]{"*FRONT*","MULLION","MODE"};
      if(mode!="DLO") Main.cfgSet(key0,"DLO"); else Main.cfgSet(key0,null);
      ath_front_defaults0();
      ath_front_mullion_defaults(); }
    else if(key=="mullion_dist"){
      key0=new object[]{"*FRONT*","MULLION","MODE"};
      if(mode!="DIST") Main.cfgSet(key0,"DIST"); else Main.cfgSet(key0,null);
      ath_front_defaults0();
      ath_front_mullion_defaults(); }
    else if(key=="is_lock"){
      // Each list mode keeps its own lock list (MULLION LOCK AXIS, DIST or DLO); the three
      // branches differ only in that key and in the free-area test that DIST and DLO add.
      if(mode=="AXIS"){
        int[] is0=new int[0];
        key0=new object[]{"MULLION","LOCK","AXIS"};
        fp.lobjGet(key0,ref is0);
        int[] is1=cpl_front_locked_second(fp,"MULLION","AXIS");
        bool b_is=false,b_is2=false;
        int[] is2=new int[0];
        // From the context menu the first active bar is added to or removed from the lock list as
        // the menu item's check says, and the list is stored sorted.
        if(m_trigger=="CONTEXT_MENU"){
          if(context_axis_is_lock.Checked) is2=CplArray.InsertAt(is0,0,act1[0]);
          else is2=CplArray.Remove(is0,act1[0]);
          System.Array.Sort(is2);
          key0=new object[]{"MULLION","LOCK","AXIS"};
          fp.lobjSet(key0,is2);
          ath_front_mullion_dist_defaults();
          }
        else if(m_trigger=="DBL_CLICK"){
          if(CplArray.SetSect(act1,is0).Length>0) b_is=true;
          if(CplArray.SetSect(act1,is1).Length>0) b_is2=true;
          // A bar in the second locked list from cpl_front_locked_second is left as it is; a
          // double click on a locked bar unlocks it.
          if(!b_is2){
            if(b_is) is2=CplArray.Remove(is0,key3);
            else{
              mull=cpl_front_dist_to_mode(fp,"MULLION",mode);
              mull2=new object[0]; if(mull!=null) mull.getKeyList(ref mull2);
              int[] is3=new int[mull2.Length]; if(mull2.Length>0) mull2.CopyTo(is3,0);
              int[] is4=CplArray.SetDiff(is3,CplArray.SetUnion(is0,is1));
              bool b_is5=false;
              // A bar is locked only when more than one entry is free, so one stays free; keys
              // {1,2,3} with {1} locked leave {2,3} free, and a click on 2 gives {1,2}, while with
              // {1,2} locked only 3 is free and nothing is added.
              bool b_less=(is4.Length>1) ? true : false;
              bool b_less2=(is4.Length>0 && System.Array.IndexOf(is4,key3)!=-1) ? true : false;
              bool b_less3=(is0.Length>0 && System.Array.IndexOf(is0,key3)!=-1) ? true : false;
              if(b_less && (b_less2 || b_less3)) b_is5=true;
              is2=b_is5 ? CplArray.InsertAt(is0,0,key3) : is0;
              }
            System.Array.Sort(is2);
            key0=new object[]{"MULLION","LOCK","AXIS"};
            fp.lobjSet(key0,is2);
            ath_front_mullion_dist_defaults();
            }
          }
        }
      else if(mode=="DIST"){
        int[] is0=new int[0];
        key0=new object[]{"MULLION","LOCK","DIST"};
        fp.lobjGet(key0,ref is0);
        int[] is1=cpl_front_locked_second(fp,"MULLION","DIST");
        bool b_is=false,b_is2=false;
        int[] is2=new int[0];
        if(m_trigger=="CONTEXT_MENU"){
          if(context_dist_is_lock.Checked) is2=CplArray.InsertAt(is0,0,act1[0]);
          else is2=CplArray.Remove(is0,act1[0]);
          System.Array.Sort(is2);
          key0=new object[]{"MULLION","LOCK","DIST"};
          fp.lobjSet(key0,is2);
          ath_front_mullion_dist_defaults();
          }
        else if(m_trigger=="DBL_CLICK"){
          if(CplArray.SetSect(act1,is0).Length>0) b_is=true;
          if(CplArray.SetSect(act1,is1).Length>0) b_is2=true;
          if(!b_is2){
            if(b_is) is2=CplArray.Remove(is0,key3);
            else{
              mull=cpl_front_dist_to_mode(fp,"MULLION",mode);
              mull2=new object[0]; if(mull!=null) mull.getKeyList(ref mull2);
              int[] is3=new int[mull2.Length]; if(mull2.Length>0) mull2.CopyTo(is3,0);
              int[] is4=CplArray.SetDiff(is3,CplArray.SetUnion(is0,is1));
              // In DIST mode the bar must also lie in one of the free areas that
              // cpl_front_axis_free_areas returns, all of them merged into one list, before it may
              // be locked.
              int[][] is5=cpl_front_axis_free_areas(fp,"MULLION",false);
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
            key0=new object[]{"MULLION","LOCK","DIST"};
            fp.lobjSet(key0,is2);
            ath_front_mullion_dist_defaults();
            }
          }
        }
      else if(mode=="DLO"){
        int[] is0=new int[0];
        key0=new object[]{"MULLION","LOCK","DLO"};
        fp.lobjGet(key0,ref is0);
        int[] is1=cpl_front_locked_second(fp,"MULLION","DLO");
        bool b_is=false,b_is2=false;
        int[] is2=new int[0];
        if(m_trigger=="CONTEXT_MENU"){
          if(context_dlo_is_lock.Checked) is2=CplArray.InsertAt(is0,0,act1[0]);
          else is2=CplArray.Remove(is0,act1[0]);
          System.Array.Sort(is2);
          key0=new object[]{"MULLION","LOCK","DLO"};
          fp.lobjSet(key0,is2);
          ath_front_mullion_dist_defaults(); }
        else if(m_trigger=="DBL_CLICK"){
          if(CplArray.SetSect(act1,is0).Length>0) b_is=true;
          if(CplArray.SetSect(act1,is1).Length>0) b_is2=true;
          if(!b_is2){
            if(b_is) is2=CplArray.Remove(is0,key3);
            else{
              mull=cpl_front_dist_to_mode(fp,"MULLION",mode);
              mull2=new object[0]; if(mull!=null) mull.getKeyList(ref mull2);
              int[] is3=new int[mull2.Length]; if(mull2.Length>0) mull2.CopyTo(is3,0);
              int[] is4=CplArray.SetDiff(is3,CplArray.SetUnion(is0,is1));
              // DLO uses the same rule as DIST, on the DLO lock list.
              int[][] is5=cpl_front_axis_free_areas(fp,"MULLION",false);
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
            key0=new object[]{"MULLION","LOCK","DLO"};
            fp.lobjSet(key0,is2);
            ath_front_mullion_dist_defaults();
            }
          }
        }
      }
    else if(key=="dist_lst_dist" || key=="dist_lst_dlo" || key=="dist_lst_axis"){
      // Selecting in a list only refills the page from the active bar set elsewhere.
      ath_front_mullion_defaults();
      }
    else if(key=="dist_pick_dist" || key=="dist_pick_dlo" || key=="dist_pick_axis"){
      // A pick request ends the dialog with m_ret 306; control still falls through to close the
      // record below.
      m_ret=306; this.Close();
      }
    else if(key=="axis_add_dist" || key=="axis_add_dlo"){
      key3=act1[0];
      // A bar is added only where the active field's clear opening is wider than an INT mullion;
      // the groups are computed before cpl_front_axis_add and written after it, as in axis_rem.
      if(cpl_front_chk_axis(fp,"MULLION",key3)){
        dist1=cpl_front_axis_add_differ(fp,"MULLION",key3,1);
        type=cpl_front_axis_add_field(fp,"MULLION",key3,1);
        DataItem headwall=cpl_front_axis_add_headwall(fp,"MULLION",key3,1);
        DataItem knewall=cpl_front_axis_add_knewall(fp,"MULLION",key3,1);
        cpl_front_axis_add(fp,"MULLION",mode,key3);
        key2=new DataKey(); key2.set(new object[]{"MULLION","DIFFER"}); fp.set(key2,dist1);
        key2=new DataKey(); key2.set(new object[]{"FIELD"}); fp.set(key2,type!=null ? type : null);
        key2=new DataKey(); key2.set(new object[]{"HEADWALL"}); fp.set(key2,headwall!=null ? headwall : null);
        key2=new DataKey(); key2.set(new object[]{"KNEWALL"}); fp.set(key2,knewall!=null ? knewall : null);
        ath_front_mullion_dist_defaults();
        }
      }
    else if(key=="dist_dist" || key=="dist_dlo" || key=="dist_axis"){
      // Each key maps to its own grid; the edited cell is read from the grid's current cell, while
      // the field it applies to is the first active bar.
      CplDataGridView view=null;
      if(key=="dist_dist") view=dgv_dist_lst_dist;
      else if(key=="dist_dlo") view=dgv_dist_lst_dlo;
      else if(key=="dist_axis") view=dgv_dist_lst_axis;
      key3=act1[0];
      mull=cpl_front_dist_to_mode(fp,"MULLION",mode);
      double dist0=double.MaxValue;
      if(mull!=null) mull.get(key3,ref dist0);
      int row=view.CurrentCellAddress.Y;
      int col=view.CurrentCellAddress.X;
      double dist2=dist0;
      view.getVal(row,col,ref dist2);
      // cpl_front_chk_dist tries the change on a copy; when refused, the cell shows the stored
      // value again, so the test below finds no change.
      if(!cpl_front_chk_dist(fp,"MULLION",mode,key3,dist0,dist2)){
        dist2=dist0; view.setVal(row,col,dist2);
        }
      if(dist0!=dist2){
          if(mode=="AXIS"){
            // In AXIS mode the change is applied again through cpl_front_DistDlo_chg; should it
            // refuse, a warning is shown and the page is not refilled.
            if(cpl_front_DistDlo_chg(fp,"MULLION",key3,dist0,dist2)) ath_front_mullion_dist_defaults();
            else MessageBox.Show(Main.getMsg("ATH_FRONT_CS_005","Unzulässig"),"ATHENA",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
          else{
            // In the other modes cpl_front_axis_chg moves the axes for the new measure.
            cpl_front_axis_chg(fp,"MULLION",mode,key3,dist0,dist2);
            ath_front_mullion_defaults();
            }
        }
      }
    else if(key=="equal_all_dist" || key=="equal_all_dlo"){
      key3=act1[0];
      // Makes the measures equal from the active bar in the current mode and refills the list
      // page.
      cpl_front_axis_equal(fp,"MULLION",mode,key3);
      ath_front_mullion_dist_defaults();
      }
    else if(key=="unlock_all"){
      // Clears the lock list of the current mode only; in PROP mode nothing happens.
      if(mode=="AXIS"){
        key0=new object[]{"MULLION","LOCK","AXIS"};
        fp.lobjSet(key0,null);
        ath_front_mullion_dist_defaults(); }
      else if(mode=="DIST"){
        key0=new object[]{"MULLION","LOCK","DIST"};
        fp.lobjSet(key0,null);
        ath_front_mullion_dist_defaults(); }
      else if(mode=="DLO"){
        key0=new object[]{"MULLION","LOCK","DLO"};
        fp.lobjSet(key0,null);
        ath_front_mullion_dist_defaults(); }
      }
    else if(key=="img"){
      // The click point is turned into drawing coordinates; AXIS mode hits an axis in the record,
      // while DIST and DLO hit a column in the *FRONT_CALC* data. A result of -1 means nothing was
      // hit and leaves ACT as it is.
      Point3d pt=displayImage1.GetPoint(clickedPoint);
      DataItem key4=Main.cfgGet("*FRONT_CALC*");
      if(mode=="AXIS"){
        int[] act=new int[0];
        if(cpl_front_img_get_axis(fp,"MULLION",pt)!=-1 ){
          int[] img0={cpl_front_img_get_axis(fp,"MULLION",pt)}; act=img0;
          key0=new object[]{"*FRONT*","MULLION","ACT"}; Main.cfgSet(key0,act);
          ath_front_mullion_dist_defaults();
          }
        }
      else if(mode=="DIST" || mode=="DLO"){
        int[] act=new int[0];
        if(cpl_front_img_get_column(key4,pt)!=-1 ){
          int[] img0={cpl_front_img_get_column(key4,pt)}; act=img0;
          key0=new object[]{"*FRONT*","MULLION","ACT"}; Main.cfgSet(key0,act);
          ath_front_mullion_dist_defaults();
          }
        }
      // Focus goes back to the preview whether or not anything was hit.
      displayImage1.Focus();
      }
    // Every branch ends here, so the record is closed once per call; the early return above
    // happens before it is opened.
    DtaFilePointer.close(ref fp);
    }
}
}
