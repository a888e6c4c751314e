/*
 * Fills the grid dialog from the selected grid object and the *GRID* config, and builds a grid and
 * its two leader configs from stored values and drawing defaults. ath_grid_admin_defaults opens
 * the selected grid's data file, puts order, label and country into the controls and, when preview
 * is on, draws the grid through cpl_dcl_image_grid. ath_grid_init fills missing grid parameters
 * with defaults, runs generation and writes the result back under GRID/GEN. It then pushes the
 * leader settings stored in the grid through ath_grid_ldr_init and ath_grid_ldr_outl_init, and
 * copies the normalized config entries back into the grid file. Both leader methods rewrite the
 * config entry named by their source and end with cpl_dim_init_new.
 */
using System;
using Cpl_Net;
using SolriNia.Lib;
using SolriNia.Form;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class GridDlg : CplForm
    {

//
//  config generation
// 

 private void ath_grid_admin_defaults()
{
   // Set for the whole fill and cleared only at the end, so an exception on the way leaves it set.
   m_defaults_is_running=true;

   Ename obj=new Ename();
   DtaFilePointer fp=new DtaFilePointer();
   // When no grid object is selected, fp stays an unopened pointer and the reads below run against
   // it.
   if (Main.editObj(ref obj,"GRID")) fp=DtaFilePointer.open(DtaType.OBJ,DtaFilePointer.kReadWrite,obj,null);

   // open may yield null. Replacing it with an empty pointer keeps the later lobjGet and close
   // calls on an object.
   if (fp==null) fp=new DtaFilePointer();
   DataKey key=new DataKey();
   key.set(new object[] {"GRID","GEN"});
   if (fp!=null) fp.get(key);
   
   string order="";
   // ORDER and LABEL sit under an empty first key. A missing value leaves the empty-string
   // default.
   fp.lobjGet(new object[] {"","ORDER"},ref order);
   string label="";
   fp.lobjGet(new object[] {"","LABEL"},ref label);
   
   string country="";
   Main.cfgGet(new object[] {"*GRID*","COUNTRY"},ref country);
   
   lbl_name.setTxt(fp);
   lbl_prodsys.setTxt(fp);
   tb_order.Text=order;
   // The stored label is passed to Main.bezGet together with the configured country before it is
   // shown.
   tb_label.Text=Main.bezGet(label,country);
   
   // int.MaxValue marks "not found", since no real combo index can reach it.
   int index_country=int.MaxValue;
   int index_default=int.MaxValue;
   DataItem list=Dlg.countrys();
   object[] keyList=null;
   if (list!=null) list.getKeyList(ref keyList);
   cb_country.Items.Clear();
   if (keyList!=null) {for (int a=0;a<keyList.Length;a++)  {
      string name="";
      list.get(keyList[a],ref name);
      // Every key gets an item, so the combo index stays the key index that getCountryCode reads.
      cb_country.Items.Insert(a, name);
      // The configured country wins. Key "49" is only remembered as a fallback, and when neither
      // matches, no index is set after the clear.
      if ((string)keyList[a]==country)  index_country=a;
      if ((string)keyList[a]=="49")  index_default=a;
      }
   }
   if (index_country!=int.MaxValue) cb_country.SelectedIndex=index_country;
   else if (index_default!=int.MaxValue) cb_country.SelectedIndex=index_default;

   Ename orig=null;
   Main.cfgGet(new object[] {"*GRID*","ORIG"},ref orig);
   btn_grid_del.Enabled=(orig!=null);

   int? preview=null;
   Main.cfgGet(new object[] {"*GRID*","PREVIEW"},ref preview);
   // A missing PREVIEW counts as 1, so preview is on unless the config holds 0: null gives 1 and
   // the grid is drawn, while 0 disables the image.
   if ((preview ?? 1) != 0) {
      dp_img.Enabled=true;
      // A PARM file is opened only for the preview, gets COORD set to 1 before drawing, and is
      // closed right after.
      DtaFilePointer fp_parm=DtaFilePointer.open(DtaType.PARM,DtaFilePointer.kReadWrite);
      key=new DataKey();
      key.set("COORD");
      fp_parm.set(key,1);
      cpl_dcl_image_grid(fp,fp_parm);
      DtaFilePointer.close(ref fp_parm);
   } else {
      dp_img.Enabled=false;
   }
   
   DtaFilePointer.close(ref fp);
   
   m_defaults_is_running=false;
}

/// <summary>
/// Recomputes the grid in obj through Main.gridCalc before building the display list, so the
/// picture reflects current values. The old list is cleared first so images do not stack, then the
/// view zooms to fit.
/// </summary>
private void cpl_dcl_image_grid(DtaFilePointer obj,DtaFilePointer parm)
{
   Main.gridCalc(obj);
   
   dp_img.gdx().clear();
   dp_img.gdx().AddDisplayList(Main.gdx_image_grid(obj,parm));
   dp_img.zoomExtents();
}
/// <summary>
/// Overwrites the scale data of the config entry named source with drawing values and returns the
/// updated entry. With ANNOSCALE 1, the reciprocal of cannoscalevalue is merged into LDR_SCALES:
/// for example, 0.02 gives 50, which is added unless a value within 0.0001 is already there, then
/// the list is sorted and stored as SCALES. Otherwise the current dimscale goes to DIMSCALE. Only
/// the branch taken is written, so the other key keeps what the caller left.
/// </summary>
public static DataItem cpl_dim_init_new(string source)
{
   int flgScale=0;
   if (Main.cfgGet(new object[] {source,"ANNOSCALE"},ref flgScale) && flgScale==1) {
      double[] scales=new double[0];
      Main.cfgGet("LDR_SCALES",ref scales);
      double annoScale=1.0/((double)Main.acadGetVar("cannoscalevalue"));
      scales=cpl.lst_cons_uniq(annoScale,scales,0.0001);
      Array.Sort(scales);
      Main.cfgSet(new object[] {source,"SCALES"},scales);
   } else {
      Main.cfgSet(new object[] {source, "DIMSCALE"}, (double)Main.acadGetVar("dimscale"));
   }
   bool actDimstyle=false;
   Main.cfgGet("ACT_DIMSTYLE", ref actDimstyle);
   // With ACT_DIMSTYLE set, the drawing's current dimension style replaces the stored one, but an
   // empty style name is never written.
   if (actDimstyle) {
      string style=(string)Main.acadGetVar("dimstyle");
      if (style.Length>0) 
         Main.cfgSet(new object[] {source,"DIMSTYLE"}, style);
      }

   return Main.cfgGet(source);
}
/// <summary>
/// Normalizes the config entry of the GRID leader source. Each property is read with a default,
/// unknown style names are dropped and wipe and mask values are adjusted for plotting. The entry is
/// then saved and refreshed by cpl_dim_init_new, and the returned item is read back from config, so
/// it includes that refresh.
/// </summary>
public static DataItem ath_grid_ldr_init()
{
   bool flgHide=false;
   Main.cfgGet("LDR_HIDE",ref flgHide);
   
   // retreive source key value
   DataItem sourceKeyItem=Main.ldrSubtypes();
   // Without leader subtypes the source name stays empty, and config is read and written under the
   // empty name.
   if (sourceKeyItem==null) sourceKeyItem=new DataItem();
   string source="";
   sourceKeyItem.get(new object[] {"GRID","SOURCE"},ref source);

   // retrieve source properties (or use prop of PROP_OBJ)
   DataItem srcItem=Main.cfgGet(source);
   // Lookup order is the source's own entry, then the *DIM_GRID* object properties, then a new
   // item.
   if (srcItem==null) srcItem=Main.cfgGet(new object[] {"*ATH_OBJ_PROP*","*DIM_GRID*"});

   // special handling for empty source
   int flgScale=0;
   if (srcItem==null) {
      srcItem=new DataItem();
      // A brand-new entry inherits the global ANNOSCALE flag only when that flag exists.
      if (Main.cfgGet("ANNOSCALE",ref flgScale)) srcItem.set("ANNOSCALE",flgScale);
   }

   // get class CpLdr or DBLdr compatible properties - get default values if undefined
   string style="";
   srcItem.get("DIMSTYLE",ref style);
   // A style not present in the drawing is discarded, and the current dimstyle is used instead.
   if (!Main.acad_dimstyles(false).Contains(style)) style="";
   if (style.Length==0) style=(string) Main.acadGetVar("dimstyle");
   
   int baseline=0;
   srcItem.get("BASELINE",ref baseline);
   int wipeFrame=130;
   srcItem.get("FRAME",ref wipeFrame);
   
   int wipeType=0;
   // The 254 default stays in this local only. The write below keeps SFILLCLR only when the item
   // already holds it, so this default never reaches the config.
   if (!srcItem.get("SFILLCLR",ref wipeType)) wipeType=254;
   int color=256;
   srcItem.get("DIMCLRS",ref color);
   string alignment="CC";
   srcItem.get("ALIGN",ref alignment);
   string[] styleList=Main.acad_styles(false);
   string textStyle="";
   srcItem.get("DIMTXSTY",ref textStyle);
   // The text style and the symbol style are both checked against the same list of text styles.
   if (!styleList.Contains(textStyle)) textStyle="";
   string textSymbol="";
   srcItem.get("DIMTXSYM",ref textSymbol);
   if (!styleList.Contains(textSymbol)) textSymbol="";
   string layer="";
   srcItem.get("LAYER",ref layer);
   
   int wipeMask=1;
   bool flgMask= srcItem.get("DIMTFILL",ref wipeMask);
   // A missing DIMTFILL takes the drawing's dimtfill but at least 1: 0 becomes 1, and 2 stays 2.
   if (!flgMask) {flgMask=true;wipeMask=Math.Max((int)Main.acadGetVar("dimtfill"),1);}
   int wipe=0;
   bool flgWipe=srcItem.get("SFILL",ref wipe);
   double dimscale=1.0;
   if (!srcItem.get("DIMSCALE",ref dimscale)) dimscale=(double) Main.acadGetVar("dimscale");

   // try ensure existence of layer
   if (layer.Length>0) Main.matLayerMake(layer);
   
   // check for plot wipe-mask behaviour
   if (!flgHide) {
         // Unless leaders are hidden, a mask of 1 becomes 0 and a missing or 1 SFILL becomes 0.
         // With LDR_HIDE set the read values stay, so a missing SFILL is written as null.
         if (!flgMask || 1==wipeMask) {flgMask=true; wipeMask=0; }
      }
   if (!flgHide) {
         if (!flgWipe || 1==wipe) {flgWipe=true; wipe=0; }
      }

   // generate grid specific properties and array entries
   srcItem.set("TYPE","LDR");
   srcItem.set("SUBTYPE","GRID");
   // Empty strings are stored as null, so no empty style name or alignment is kept.
   srcItem.set("DIMSTYLE",style.Length>0?style:null);
   srcItem.set("FRAME",wipeFrame);
   srcItem.set("BASELINE",baseline);
   srcItem.set("SFILL",flgWipe?wipe:(object) null);
   if (!srcItem.get("SFILLCLR",ref wipeType)) srcItem.set("SFILLCLR",null);
   else srcItem.set("SFILLCLR",wipeType);
   srcItem.set("DIMCLRS",color);
   srcItem.set("DIMTFILL",flgMask?wipeMask:(object)null);
   srcItem.set("ALIGN",alignment.Length>0?alignment:null);
   srcItem.set("DIMTXSTY",textStyle.Length>0?textStyle:null);
   srcItem.set("DIMTXSYM",textSymbol.Length>0?textSymbol:null);
   
   // save and set
   int flgAnnoscale=0;
   // Scales come from the entry, then from LDR_SCALES, then as a single reciprocal of
   // cannoscalevalue. DIMSCALE is nulled so only one scale mode is stored.
   if (srcItem.get("ANNOSCALE",ref flgAnnoscale) && flgAnnoscale==1) {
      double[] scales=new double[0];
      if (!srcItem.get("SCALES",ref scales) && !Main.cfgGet("LDR_SCALES",ref scales)) 
                                                            scales=new double[] { 1.0/((double)Main.acadGetVar("cannoscalevalue")) };
      srcItem.set("SCALES",scales);
      srcItem.set("DIMSCALE",null);
   } else {
      srcItem.set("SCALES",null);
      srcItem.set("DIMSCALE",dimscale);
   }

   // Saving before cpl_dim_init_new is needed because that call reads ANNOSCALE from this entry
   // and overwrites SCALES or DIMSCALE with drawing values.
   Main.cfgSet(source,srcItem);

   cpl_dim_init_new(source);
   
   return Main.cfgGet(source);
}

/// <summary>
/// Applies the same normalization as ath_grid_ldr_init to the GRID_OUTL leader source, with
/// *DIM_GRID_OUTL* as fallback. It differs for SFILL, where a missing value starts at 1, and for
/// ALIGN, which is stored even when empty.
/// </summary>
public static DataItem ath_grid_ldr_outl_init()
{
   bool flgHide=false;
   Main.cfgGet("LDR_HIDE",ref flgHide);
   
   // retreive source key value
   DataItem sourceKeyItem=Main.ldrSubtypes();
   if (sourceKeyItem==null) sourceKeyItem=new DataItem();
   string source="";
   sourceKeyItem.get(new object[] {"GRID_OUTL","SOURCE"},ref source);

   // retrieve source properties (or use prop of PROP_OBJ)
   DataItem srcItem=Main.cfgGet(source);
   if (srcItem==null) srcItem=Main.cfgGet(new object[] {"*ATH_OBJ_PROP*","*DIM_GRID_OUTL*"});

   // special handling for empty source
   int flgScale=0;
   if (srcItem==null) {
      srcItem=new DataItem();
      if (Main.cfgGet("ANNOSCALE",ref flgScale)) srcItem.set("ANNOSCALE",flgScale);
   }

   // get class CpLdr or DBLdr compatible properties
   string style="";
   srcItem.get("DIMSTYLE",ref style);
   if (!Main.acad_dimstyles(false).Contains(style)) style="";
   if (style.Length==0) style=(string) Main.acadGetVar("dimstyle");
   int baseline=0;
   srcItem.get("BASELINE",ref baseline);
   int wipeFrame=130;
   srcItem.get("FRAME",ref wipeFrame);
   int wipeType=0;
   // wipeType is overwritten by the second SFILLCLR read before it is written, so a stored value
   // passes through unchanged and an absent one stays absent.
   if (srcItem.get("SFILLCLR",ref wipeType)) wipeType=254;
   int color=256;
   srcItem.get("DIMCLRS",ref color);
   int wipeMask=1;
   srcItem.get("DIMTFILL",ref wipeMask);
   string alignment="CC";
   srcItem.get("ALIGN",ref alignment);
   string[] styleList=Main.acad_styles(false);
   string textStyle="";
   srcItem.get("DIMTXSTY",ref textStyle);
   if (!styleList.Contains(textStyle)) textStyle="";
   string textSymbol="";
   srcItem.get("DIMTXSYM",ref textSymbol);
   if (!styleList.Contains(textSymbol)) textSymbol="";
   string layer="";
   srcItem.get("LAYER",ref layer);
   // DIMTFILL is read again to learn whether it exists. A missing value falls back to the
   // drawing's dimtfill, at least 1.
   bool flgMask= srcItem.get("DIMTFILL",ref wipeMask);
   if (!flgMask) {flgMask=true;wipeMask=Math.Max((int)Main.acadGetVar("dimtfill"),1);}
   int wipe=0;
   bool flgWipe=srcItem.get("SFILL",ref wipe);
   // A missing SFILL becomes 1, which the plot check below turns into 0 unless leaders are hidden.
   if (!flgWipe) {flgWipe=true;wipe=1;}
   double dimscale=1.0;
   if (!srcItem.get("DIMSCALE",ref dimscale)) dimscale=(double) Main.acadGetVar("dimscale");

   // try ensure existence of layer
   if (layer.Length>0)Main.matLayerMake(layer);
   
   // check for plot wipe-mask behaviour
   if (!flgHide) {
         // As for the GRID leader, output that is not hidden forces a mask of 1 to 0.
         if (!flgMask || 1==wipeMask) {flgMask=true; wipeMask=0; }
      }
   if (!flgHide) {
         if (!flgWipe || 1==wipe) {flgWipe=true; wipe=0; }
      }

   // generate grid specific properties and array entries
   srcItem.set("TYPE","LDR");
   srcItem.set("SUBTYPE","GRID_OUTL");
   srcItem.set("DIMSTYLE",style.Length==0?null:style);
   srcItem.set("FRAME",wipeFrame);
   srcItem.set("BASELINE",baseline);
   srcItem.set("SFILL",flgWipe?wipe:(object) null);
   if (!srcItem.get("SFILLCLR",ref wipeType)) srcItem.set("SFILLCLR",null);
   else srcItem.set("SFILLCLR",wipeType);
   srcItem.set("DIMCLRS",color);
   srcItem.set("DIMTFILL",flgMask?wipeMask:(object)null);
   srcItem.set("ALIGN",alignment);
   srcItem.set("DIMTXSTY",textStyle.Length==0?null:textStyle);
   srcItem.set("DIMTXSYM",textSymbol.Length==0?null:textSymbol);
   
   // save and set
   int flgAnnoscale=0;
   // Scale mode is resolved as in ath_grid_ldr_init: SCALES or DIMSCALE, never both.
   if (srcItem.get("ANNOSCALE",ref flgAnnoscale) && flgAnnoscale==1) {
      double[] scales=new double[0];
      if (!srcItem.get("SCALES",ref scales) && !Main.cfgGet("LDR_SCALES",ref scales)) 
                                                            scales=new double[] { 1.0/((double)Main.acadGetVar("cannoscalevalue")) };
      srcItem.set("SCALES",scales);
      srcItem.set("DIMSCALE",null);
   } else {
      srcItem.set("SCALES",null);
      srcItem.set("DIMSCALE",dimscale);
   }

   // Saved before cpl_dim_init_new, which reads ANNOSCALE from this entry.
   Main.cfgSet(source,srcItem);
   
   cpl_dim_init_new(source);

   return Main.cfgGet(source);
}
/// <summary>
/// Builds and generates the grid for the selected object, or for an unopened pointer when none is
/// selected, writing defaults for most missing parameters back to the file. Generation runs on the
/// GRID/GEN item overlaid with file values, and the result is stored under GRID/GEN. Leader,
/// position, outline and list settings follow, and the generated item is returned.
/// </summary>
public static DataItem ath_grid_init()
{
   // use selected grid or create dummy
   Ename obj=new Ename();
   DtaFilePointer fp=new DtaFilePointer();
   if (Main.editObj(ref obj,"GRID")) fp=DtaFilePointer.open(DtaType.OBJ,DtaFilePointer.kReadWrite,obj,null);
   
   // check for defined values of grid parameter set
   double x=0;
   // The X and Y defaults come from Main.acad_unit4_scale(500,1,...) and are written only when
   // that call succeeds. Otherwise the key stays absent.
   if (!fp.lobjGet(new object[] {"GRID","X"},ref x) && Main.acad_unit4_scale(500,1,ref x))
      fp.lobjSet(new object[] {"GRID","X"},x);
   double y=0;
   if (!fp.lobjGet(new object[] {"GRID","Y"},ref y) && Main.acad_unit4_scale(500,1,ref y))
      fp.lobjSet(new object[] {"GRID","Y"},y);
   
   double dx=0;
   if (!fp.lobjGet(new object[] {"GRID","DX"},ref dx))   fp.lobjSet(new object[] {"GRID","DX"},0.0);
   double dy=0;
   if (!fp.lobjGet(new object[] {"GRID","DY"},ref dy))   fp.lobjSet(new object[] {"GRID","DY"},0.0);

   double w=0;
   if (!fp.lobjGet(new object[] {"GRID","W"},ref w))   fp.lobjSet(new object[] {"GRID","W"},0.0);
   double offset=0;
   if (!fp.lobjGet(new object[] {"GRID","OFFSET"},ref offset))   fp.lobjSet(new object[] {"GRID","OFFSET"},0.0);
   double movx=0;
   if (!fp.lobjGet(new object[] {"GRID","MOVX"},ref movx))   fp.lobjSet(new object[] {"GRID","MOVX"},0.0);
   double movy=0;
   if (!fp.lobjGet(new object[] {"GRID","MOVY"},ref movy))   fp.lobjSet(new object[] {"GRID","MOVY"},0.0);

   string mat="";
   if (!fp.lobjGet(new object[] {"GRID","MAT"},ref mat))   fp.lobjSet(new object[] {"GRID","MAT"},"SYSTEM");
   
   bool flgIsText=false;
   if (!fp.lobjGet(new object[] {"GRID","IS_TXT"},ref flgIsText)) fp.lobjSet(new object[] {"GRID","IS_TXT"},1);
   
  // generate grid item from grid fp parameter set

   // build item from parameter set which parameters are defined in
   DataItem item=new DataItem();
   DataKey key=new DataKey();
   key.set(new object[] {"GRID","GEN"});
   // GRID/GEN holds the result of the last generation, so a regeneration starts from it. A missing
   // one gives a fresh item.
   if (fp!=null) item=fp.get(key);
   if (item==null) item=new DataItem();
   item.set("TYPE","GRID");

   // set material mask
   if (fp.lobjGet(new object[] {"GRID","MAT"},ref mat)) item.set("MAT",mat);
   
      // overwrite with special parameters
      // order
   string order="";
   // File values override the GEN item only when present; otherwise the item keeps its own ORDER,
   // PROD, SYS and so on.
   if (fp.lobjGet(new object[] {"","ORDER"},ref order)) item.set("ORDER",order);
      // production system
   string prod="";
   if (fp.lobjGet(new object[] {"","PROD"},ref prod)) item.set("PROD",prod);
      // type system
   string type_sys="";
   if (fp.lobjGet(new object[] {"","SYS"},ref type_sys)) item.set("SYS",type_sys);
      // grid placement preposition
   if (fp.lobjGet(new object[] {"GRID","X"},ref x)) item.set("X",x);
   if (fp.lobjGet(new object[] {"GRID","Y"},ref y)) item.set("Y",y);
      // grid label
   string label="";
   if (fp.lobjGet(new object[] {"","LABEL"},ref label)) item.set("LABEL",label);
   string name="";
   if (fp.lobjGet(new object[] {"","NAME"},ref name)) item.set("NAME",name);

      // workflow switches of generation
   int txtGen=64;
   // A TXTGEN already in the item is kept; 64 is set only when it is absent.
   item.get("TXTGEN",ref txtGen);
   item.set("TXTGEN",txtGen);
   
      // process generation command
   Main.objGen(ref item);
   
   // normalize hatch
   int flgHatch=0;
   // After generation, HATCH always exists, set to 0 when objGen left it out.
   if (!item.get("HATCH",ref flgHatch)) item.set("HATCH",0);
   
   // save binary grid data
   fp.lobjSet(new object[] {"GRID","GEN"},item);
   
   // save ldr properties in picked ldr source
   //
   // WARNING: This could be a critical overwrite of the properties of an other source.
   // Best solution:
   // - use CpLdr class
   // - save to autocad app storage
   DataItem ldrs=Main.ldrSubtypes();
   if (ldrs==null) ldrs=new DataItem();
   string ldr_source="";
   // When the grid stores GRID/LDR settings, they replace the config of the GRID leader source
   // before normalization. The normalized entry is then stored back into the grid.
   ldrs.get(new object[] {"GRID","SOURCE"},ref ldr_source);
   ldrs=null;
   key=new DataKey();
   key.set(new object[] {"GRID","LDR"});
   if (fp!=null) ldrs=fp.get(key);
   if (ldrs!=null) Main.cfgSet(ldr_source,ldrs);
   
   ath_grid_ldr_init();
   fp.lobjSet(new object[] {"GRID","LDR"},Main.cfgGet(ldr_source));
   
   // setup position settings and its defaults
   string prefix="";
   // Position defaults are an empty prefix, start "1" as a string, increment 1 and orientation 0.
   if (!fp.lobjGet(new object[] {"POS","PREFIX"},ref prefix))   fp.lobjSet(new object[] {"POS","PREFIX"},"");

   string start="";
   if (!fp.lobjGet(new object[] {"POS","START"},ref start))  fp.lobjSet(new object[] {"POS","START"},"1");

   int incr=1;
   if (!fp.lobjGet(new object[] {"POS","INCR"},ref incr)) fp.lobjSet(new object[] {"POS","INCR"},1);

   int orient=0;
   if (!fp.lobjGet(new object[] {"POS","ORIENT"},ref orient)) fp.lobjSet(new object[] {"POS","ORIENT"},0);

   // set print switches and its defaults
   string ins="";
   if (!fp.lobjGet(new object[] {"OUTL","INS"},ref ins)) fp.lobjSet(new object[] {"OUTL","INS"},"HOR");

   int full=1;
   if (!fp.lobjGet(new object[] {"OUTL","FULL"},ref full)) fp.lobjSet(new object[] {"OUTL","FULL"},1);

   if (!fp.lobjGet(new object[] {"OUTL","IS_TXT"},ref flgIsText)) fp.lobjSet(new object[] {"OUTL","IS_TXT"},1);
   int flgIsDim=1;
   if (!fp.lobjGet(new object[] {"OUTL","IS_DIM"},ref flgIsDim)) fp.lobjSet(new object[] {"OUTL","IS_DIM"},1);

   // OUTL/TXTGEN defaults to 108, independent of the grid's own TXTGEN. TXTLINE defaults to {0,
   // 64}.
   if (!fp.lobjGet(new object[] {"OUTL","TXTGEN"},ref txtGen)) fp.lobjSet(new object[] {"OUTL","TXTGEN"},108);
   int[] txtLine=new int[] { 0, 64 }; 
   if (!fp.lobjGet(new object[] {"OUTL","TXTLINE"},ref txtLine)) fp.lobjSet(new object[] {"OUTL","TXTLINE"},txtLine);
   int[] txtSequ=new int[0];
   // TXTSEQU is copied from the generated item only when the file lacks it and the item has it.
   if (!fp.lobjGet(new object[] {"OUTL","TXTSEQU"},ref txtSequ) && item.get("TXTSEQU",ref txtSequ)) 
                                                            fp.lobjSet(new object[] {"OUTL","TXTSEQU"},txtSequ);

   // process parameters to it layer behaviour
   ldrs=Main.ldrSubtypes();
   if (ldrs==null) ldrs=new DataItem();
   ldr_source="";
   ldrs.get(new object[] {"GRID_OUTL","SOURCE"},ref ldr_source);
   DataItem ldr_outl=null;
   key=new DataKey();
   key.set(new object[] {"OUTL","LDR"});
   if (fp!=null) ldr_outl=fp.get(key);
   object[] props=new object[0];
   if (ldr_outl!=null) ldr_outl.getKeyList(ref props);
   props=props.Remove("");
   // The outline leader config is replaced only when the stored OUTL/LDR has keys besides an empty
   // one. Otherwise the source keeps its current config before normalization.
   if (props.Length>0) {
      DataItem tmp_ldr_properties=null;
      key=new DataKey();
      key.set(new object[] {"OUTL","LDR"});
      if (fp!=null) tmp_ldr_properties=fp.get(key);
      Main.cfgSet(ldr_source,tmp_ldr_properties);
      }
   ath_grid_ldr_outl_init();
   fp.lobjSet(new object[] {"OUTL","LDR"},Main.cfgGet(ldr_source));

   // setup list settings
   if (!fp.lobjGet(new object[] {"LIST","FULL"},ref full)) fp.lobjSet(new object[] {"LIST","FULL"},1);
   
   int tab=2;
   // List defaults are tab 2, an empty rectangle id, and "/", ")" and "<" as the slant, arc and
   // notch ids.
   if (!fp.lobjGet(new object[] {"LIST","TAB"},ref tab)) fp.lobjSet(new object[] {"LIST","TAB"},2);
   string id_rect="";
   if (!fp.lobjGet(new object[] {"LIST","ID_RECT"},ref id_rect)) fp.lobjSet(new object[] {"LIST","ID_RECT"},"");
   string id_slant="/";
   if (!fp.lobjGet(new object[] {"LIST","ID_SLANT"},ref id_slant)) fp.lobjSet(new object[] {"LIST","ID_SLANT"},"/");
   string id_arc=")";
   if (!fp.lobjGet(new object[] {"LIST","ID_ARC"},ref id_arc)) fp.lobjSet(new object[] {"LIST","ID_ARC"},")");
   string id_notch="<";
   if (!fp.lobjGet(new object[] {"LIST","ID_NOTCH"},ref id_notch)) fp.lobjSet(new object[] {"LIST","ID_NOTCH"},"<");

   // save country setting with config when defined
   // else set when has default value
   string country="";
   if (!Main.cfgGet(new object[] {"*GRID*","COUNTRY"},ref country)) {
      string defaultLand="";
      Main.cfgGet("_COUNTRY",ref defaultLand);
      Main.cfgSet(new object[] {"*GRID*","COUNTRY"},defaultLand);
   }
   
   // clean up open files
   DtaFilePointer.close(ref fp);
   
   // return the computed item
   return item;
}

//
//  events
//

 private void btn_OK_Click(object sender, EventArgs e)
 {
    Main.cfgSet(new object[] {"*GRID*", "MODE"}, "MAIN");
 }
 private void btn_Cancel_Click(object sender, EventArgs e)
 {
    Main.cfgSet(new object[] {"*GRID*", "MODE"}, "MAIN");
}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // components is disposed only on an explicit dispose, not from the finalizer path.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
