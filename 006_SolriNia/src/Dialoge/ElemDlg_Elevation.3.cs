/*
 * Builds and draws demonstration profile cross-sections for the elevation dialog, and filters or
 * adjusts element vertex and field data. cpl_elem_profiles_calc lays out frame, sash, bar, gasket
 * and infill-panel pieces for a window and a door in one keyed DataItem.
 * cpl_gdx_image_elem_profiles consumes that DataItem and hands each bar or panel to the matching
 * Main renderer. The two filter methods scan a three-level vertex array for "AXIS\" or "SYMBOL\"
 * tagged entries, and image_elem_vl picks colour and flags for a single vertex list before drawing
 * it.
 */
using System;
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;

namespace SolriNia.Dialoge {
public partial class ElemDlg_Elevation : CplForm {
/// <summary>
/// Negates every top-level "VT" value and every "VT" under each key's "AXIS" subtree, editing the
/// given DataItem in place and returning that same instance; keys with no VT are left untouched.
/// </summary>
private static DataItem cpl_elem_field_inverse(DataItem fields) {
	var ka=new object[0];
	fields.getKeyList(ref ka);
	foreach (string kk in ka) {
		var v=0.0;
		if (fields.get(new object[]{kk,"VT"},ref v)) fields.set(new object[]{kk,"VT"},-v);
		var axes=fields.get(new object[]{kk,"AXIS"});
		var ka2=new object[0];
		// Keys without an AXIS child leave ka2 empty, so the inner loop simply does not run.
		if (((object)(axes))!=((object)null)) axes.getKeyList(ref ka2);
		foreach (string kk2 in ka2) {
			v=0.0;
			if (fields.get(new object[]{kk,"AXIS",kk2,"VT"},ref v)) fields.set(new object[]{kk,"AXIS",kk2,"VT"},-v);
		}
	}
	return fields;
}
/// <summary>
/// Draws one vertex list. Keys listed in the first check are never drawn here, and the colour mode,
/// flag bits and colour all depend on key, axis and the selection keys skey0/field0.
/// </summary>
private static void image_elem_vl(Gdx gdx,string skey0,string field0,int? axis,Gdx.color cmode0,Matrix3d mtx0,Color clr_std,Color clr_frame,Color clr_sash,VertexArray vl,string key,string skey) {
	if (CplArray.Contains<string>(new string[]{"AXIS","ACHSE","FRM_EXT","FLD_EXT","ERROR","SYMBOL"},key)) return;
	// FIELD is always yellow and any axis is magenta; otherwise the list turns inverse only when
	// skey0 is non-empty and equals skey, else it keeps cmode0.
	var cmode=key=="FIELD"?Gdx.color.kYELLOW:axis==null?(skey0.Length>0&&skey0==skey?Gdx.color.kINVERSE:cmode0):Gdx.color.kMAGENTA;
	var fm=GdxBasics.flag_make(0,cmode);
	// && binds tighter than ||, so bit 4 is set for a FIELD whose skey differs from field0, or for
	// an axis list whose skey differs from skey0.
	if (key=="FIELD"&&field0!=skey||axis!=null&&skey0!=skey) Main.setBits(ref fm,4);
	var mode=key=="FRAME"?clr_frame:(key=="SASH"?clr_sash:clr_std);
	gdx.imageVl(null,fm,vl,mode,mtx0);
}
/// <summary>
/// Collects vertex lists tagged "AXIS\&lt;name&gt;" into a DataItem keyed by the pair (name, data
/// flag).
/// </summary>
public static DataItem cpl_elem_axis_filter(Vertex3ArrayEx vlla2) {
	var di=new DataItem();
	for (var i=0;i<vlla2.len();i++) {
		var vl2=vlla2.getVertex2ArrayEx(i);
		for (var j=0;j<vl2.len();j++) {
			var vl=vl2.getVertexArrayEx(j);
			var str=vl.getStr();
			if (!str.StartsWith("AXIS\\")) continue;
			var flag=vl.getData();
			var vl0=vl.getVl();
			var str0=str.Substring(5);
			// Substring(5) strips the five-character "AXIS\" prefix, so "AXIS\A1" with flag 2 is
			// stored under key ("A1", 2).
			var key=new DataKey(new object[]{str0,flag});
			var c=di.get(key);
			// The first list seen for a (name, flag) pair wins; later duplicates are skipped.
			if (((object)(c))!=((object)null)) continue;
			di.set(key,vl0);
		}
	}
	return di;
}
/// <summary>
/// Groups non-empty vertex lists tagged "SYMBOL\&lt;name&gt;" by name.
/// </summary>
public static DataItem cpl_elem_symbol_filter(Vertex3ArrayEx vlla2,DataItem gen) {
	var di=new DataItem();
	cpl_elem_tree_obj(gen.get(new DataKey("TREE")),new string[0],new CplMap_Unsorted<string[],string>());
	for (var i=0;i<vlla2.len();i++) {
		var vl2=vlla2.getVertex2ArrayEx(i);
		for (var j=0;j<vl2.len();j++) {
			var vl=vl2.getVertexArrayEx(j);
			var str=vl.getStr();
			if (!str.StartsWith("SYMBOL\\")) continue;
			var vl0=vl.getVl();
			if (vl0.len()==0) continue;
			// Seven characters is the length of "SYMBOL\".
			var str0=str.Substring(7);
			str0.Split("\\".ToCharArray());
			var vl0a=new Vertex2Array();
			// Each name accumulates a Vertex2Array: an existing entry is read, extended and
			// written back, so repeated names append rather than replace.
			di.get(str0,ref vl0a);
			vl0a.append(vl0);
			di.set(str0,vl0a);
		}
	}
	return di;
}
/// <summary>
/// Renders the layout from cpl_elem_profiles_calc. mode selects which pieces get CMODE=1: bars
/// whose stored MODE equals it, or every panel when it is "INFILL".
/// </summary>
public static void cpl_gdx_image_elem_profiles(Gdx gdx,string mode) {
	var di=cpl_elem_profiles_calc();
	var ka8=new object[0];
	// A null or non-directory result leaves ka8 empty, so nothing is drawn.
	if (((object)(di)!=((object)null))&&di.isDir()) di.getKeyList(ref ka8);
	foreach (var kk8 in ka8) {
		var ghead=di.get(new object[]{kk8,"OBJ"});
		if (((object)(ghead)==((object)null))||!ghead.isDir()) continue;
		var str="";
		// The piece type is read from TYPE under the empty-string child of OBJ; entries whose type
		// is neither BAR nor PANEL are skipped but their pointers are still closed.
		ghead.get(new string[]{"","TYPE"},ref str);
		var parm=di.get(new object[]{kk8,"PARM"});
		// Entries without a usable PARM get a fresh DataItem, so the stored MTX can still be
		// passed to the renderer inside the parameters.
		if (((object)(parm)==((object)null))||!parm.isDir()) parm=new DataItem();
		var mtx=new Matrix3d();
		if (di.get(new object[]{kk8,"MTX"},ref mtx)) parm.set("MTX",mtx);
		var ip0=DtaFilePointer.open(DtaType.Dir,DtaFilePointer.kReadWrite);
		ip0.set(null,ghead);
		var ip1=DtaFilePointer.open(DtaType.Dir,DtaFilePointer.kReadWrite);
		ip1.set(null,parm);
		if (str=="BAR") {
			var str2="";
			// Entries without MODE leave str2 empty, so they match only when mode is also empty.
			di.get(new object[]{kk8,"MODE"},ref str2);
			if (mode==str2) {
				ip1.set(new DataKey("CMODE"),1);
			}
			gdx.AddDisplayList(Main.gdx_image_bar(ip0,ip1));
		} else if (str=="PANEL") {
			if (mode=="INFILL") {
				ip1.set(new DataKey("CMODE"),1);
			}
			gdx.AddDisplayList(Main.gdx_image_panel(ip0,ip1));
		}
		// Both pointers are closed on every iteration, whether or not anything was drawn.
		DtaFilePointer.close(ref ip0);
		DtaFilePointer.close(ref ip1);
	}
}
/// <summary>
/// Returns a DataItem of numbered entries, each with OBJ (profile data), MTX (placement) and,
/// depending on the piece, MODE ("FRAME"/"SASH") or PARM (panel length). ki keeps counting across
/// both passes, so the window fills keys 0 to 14 and the door keys 15 to 29.
/// </summary>
public static DataItem cpl_elem_profiles_calc() {
	var cc=new DataItem();
	var di=cpl_elem_profile_data();
	var thick=0.0;
	var inset=0.0;
	var vt=0.0;
	// Infill panel settings come from configuration; any value not found stays 0.
	Main.cfgGet(new string[]{"*ELEM*","PROFILE","INFILL","PANEL","THICK"},ref thick);
	Main.cfgGet(new string[]{"*ELEM*","PROFILE","INFILL","PANEL","INSET"},ref inset);
	Main.cfgGet(new string[]{"*ELEM*","PROFILE","INFILL","PANEL","VT"},ref vt);
	// A single panel profile, built from the configured thickness, is reused for all six panel
	// entries.
	var panel_all=cpl_elem_cs_panel_data(thick);
	var parm1=new DataItem();
	parm1.set("CNS","V");
	// h0 is the nominal height of the sample; bars sit at fixed fractions 0.3 and 0.6 of it.
	var h0=1000.0;
	var ki=0;
	var rotx=Math.PI*1.5;
	var orig0=new Point3d(+1,+1,+1);
	var orig2=new Point3d(-1,+1,+1);
	var mtx=new Matrix3d();
	foreach (var door in new bool[]{false,true}) {
		// The door copy is shifted by 0.5*h0 = 500 along x so it sits beside the window.
		var orig3=new Vector3d((door?0.5:0.0)*h0,0);
		var width=((double?)null);
		var width0=((double?)null);
		var depth=((double?)null);
		var w2=((double?)null);
		var d2=((double?)null);
		var swidth=((double?)null);
		var swidth0=((double?)null);
		var sdepth=((double?)null);
		var over_s=((double?)null);
		var over=((double?)null);
		var w0=((double?)null);
		var sw2=((double?)null);
		var sd2=((double?)null);
		var ghead0=((DataItem)null);
		// Dimensions are read from the DOOR or WINDOW subtree; when it is missing, all stay null,
		// are stored as null in the piece descriptions and count as 0 in the placement arithmetic.
		if (((object)(di)!=((object)null))&&di.isDir()&&((object)((ghead0=di.get(door?"DOOR":"WINDOW")))!=((object)null))&&ghead0.isDir()) {
			ghead0.get(new string[]{"FRAME","B0"},ref width);
			ghead0.get(new string[]{"FRAME","B1"},ref width0);
			ghead0.get(new string[]{"FRAME","DEPTH"},ref depth);
			ghead0.get(new string[]{"FRAME","BAR","B0"},ref w2);
			ghead0.get(new string[]{"FRAME","BAR","DEPTH"},ref d2);
			ghead0.get(new string[]{"SASH","B0"},ref swidth);
			ghead0.get(new string[]{"SASH","B1"},ref swidth0);
			ghead0.get(new string[]{"SASH","DEPTH"},ref sdepth);
			ghead0.get(new string[]{"SASH","FB0"},ref over_s);
			ghead0.get(new string[]{"SASH","FB1"},ref over);
			ghead0.get(new string[]{"SASH","VT"},ref w0);
			ghead0.get(new string[]{"SASH","BAR","B0"},ref sw2);
			ghead0.get(new string[]{"SASH","BAR","DEPTH"},ref sd2);
		}
		var ghead1=new DataItem();
		ghead1.set("PTYPE","FRAME");
		ghead1.set("DOOR",door);
		ghead1.set("OKTANT",0);
		ghead1.set("WIDTH",width0);
		ghead1.set("DEPTH",depth);
		ghead1.set(new string[]{"NB2","TYPE"},"SASH");
		ghead1.set(new string[]{"NB2","DOOR"},door);
		ghead1.set("OVER",over);
		ghead1.set("VT0",w0);
		var ip0=cpl_elem_cs_bar_data(ghead1);
		// Pieces alternate between orig2 and orig0 as the first setToSRM argument; the two differ
		// only in the sign of x.
		mtx.setToSRM(orig2,rotx,orig3);
		cc.set(new object[]{ki,"OBJ"},ip0);
		cc.set(new object[]{ki,"MTX"},mtx);
		cc.set(new object[]{ki,"MODE"},"FRAME");
		ki++;
		var ghead2=new DataItem();
		ghead2.set("PTYPE","FRAME");
		ghead2.set("DOOR",door);
		ghead2.set("OKTANT",4);
		ghead2.set("WIDTH",width);
		ghead2.set("DEPTH",depth);
		ghead2.set(new string[]{"NB2","TYPE"},"FIX");
		ghead2.set(new string[]{"NB2","DOOR"},0);
		ghead2.set("OVER",0.0);
		ghead2.set("VT0",0.0);
		var ip1=cpl_elem_cs_bar_data(ghead2);
		mtx.setToSRM(orig0,rotx,orig3.sum(new Vector3d(0,h0)));
		cc.set(new object[]{ki,"OBJ"},ip1);
		cc.set(new object[]{ki,"MTX"},mtx);
		cc.set(new object[]{ki,"MODE"},"FRAME");
		ki++;
		var ghead3=new DataItem();
		ghead3.set("PTYPE","GASKET");
		ghead3.set("MAIN","FRAME");
		ghead3.set("BAS_TYPE","BAR");
		ghead3.set("DOOR",door);
		ghead3.set("OKTANT",4);
		ghead3.set("WIDTH",width);
		ghead3.set("DEPTH",depth);
		ghead3.set("VT0",0.0);
		var ip2=cpl_elem_cs_bar_data(ghead3);
		// The frame gasket sits one frame width below the lower frame at h0, e.g. width 80 gives y
		// = 920 before the door offset.
		mtx.setToSRM(orig0,rotx,orig3.sum(new Vector3d(0,h0-(width==null?0:(double)width))));
		cc.set(new object[]{ki,"OBJ"},ip2);
		cc.set(new object[]{ki,"MTX"},mtx);
		ki++;
		var ghead4=new DataItem();
		ghead4.set("PTYPE","BAR");
		ghead4.set("MAIN","FRAME");
		ghead4.set("DOOR",door);
		ghead4.set("OKTANT",0);
		ghead4.set("WIDTH",w2);
		ghead4.set("DEPTH",d2);
		ghead4.set(new string[]{"NB2","TYPE"},"SASH");
		ghead4.set(new string[]{"NB2","DOOR"},door);
		ghead4.set(new string[]{"NB2","VT"},w0);
		ghead4.set(new string[]{"NB1","TYPE"},"FIX");
		ghead4.set(new string[]{"NB1","DOOR"},door);
		ghead4.set(new string[]{"NB1","VT"},0.0);
		var ip3=cpl_elem_cs_bar_data(ghead4);
		mtx.setToSRM(orig2,rotx,orig3.sum(new Vector3d(0,h0*0.6)));
		cc.set(new object[]{ki,"OBJ"},ip3);
		cc.set(new object[]{ki,"MTX"},mtx);
		cc.set(new object[]{ki,"MODE"},"FRAME");
		ki++;
		var ghead5=new DataItem();
		ghead5.set("PTYPE","GASKET");
		ghead5.set("MAIN","FRAME");
		ghead5.set("BAS_TYPE","AXIS");
		ghead5.set("DOOR",door);
		ghead5.set("OKTANT",0);
		ghead5.set("WIDTH",w2);
		ghead5.set("DEPTH",d2);
		ghead5.set("VT",0.0);
		var ip4=cpl_elem_cs_bar_data(ghead5);
		mtx.setToSRM(orig2,rotx,orig3.sum(new Vector3d(0,h0*0.6+0.5*(w2==null?0:(double)w2))));
		cc.set(new object[]{ki,"OBJ"},ip4);
		cc.set(new object[]{ki,"MTX"},mtx);
		ki++;
		// The first panel spans from the lower frame inner edge to the frame bar, with inset
		// subtracted at both ends: width 80, inset 10 and w2 60 give y = 930 and 620, so L = 310.
		var orig4=new Point3d(-vt,h0-((width==null?0:(double)width)-inset)).move(orig3);
		var orig5=new Point3d(-vt,h0*0.6+(0.5*(w2==null?0:(double)w2)-inset)).move(orig3);
		parm1.set("L",orig4.distanceTo(orig5));
		// -Y is passed as the panel's first axis, so each panel runs downward from its upper point
		// by the stored length L.
		mtx.setCoordSystem(orig4,new Vector3d(Vector3d.kYAxis).scale(-1),Vector3d.kXAxis,Vector3d.kZAxis);
		cc.set(new object[]{ki,"OBJ"},panel_all);
		cc.set(new object[]{ki,"MTX"},mtx);
		cc.set(new object[]{ki,"PARM"},parm1);
		ki++;
		var ghead6=new DataItem();
		ghead6.set("PTYPE","SASH");
		ghead6.set("DOOR",door);
		ghead6.set("OKTANT",0);
		ghead6.set("WIDTH",swidth0);
		ghead6.set("DEPTH",sdepth);
		ghead6.set("OVER",over);
		ghead6.set("VT",w0);
		ghead6.set("VT0",w0);
		ghead6.set("DEPTH0",depth);
		var ip5=cpl_elem_cs_bar_data(ghead6);
		// Sash pieces are shifted by -w0 in x; the upper sash sits at width0 - over, e.g. 70 - 8 =
		// 62.
		mtx.setToSRM(orig2,rotx,orig3.sum(new Vector3d(-((w0!=null)?(double)w0:0),(width0!=null?(double)width0:0)-((over!=null)?(double)over:0))));
		cc.set(new object[]{ki,"OBJ"},ip5);
		cc.set(new object[]{ki,"MTX"},mtx);
		cc.set(new object[]{ki,"MODE"},"SASH");
		ki++;
		var ghead7=new DataItem();
		ghead7.set("PTYPE","SASH");
		ghead7.set("DOOR",door);
		ghead7.set("OKTANT",4);
		ghead7.set("WIDTH",swidth);
		ghead7.set("DEPTH",sdepth);
		ghead7.set("OVER",over_s);
		ghead7.set("VT",w0);
		ghead7.set("VT0",w0);
		ghead7.set("DEPTH0",d2);
		var ip6=cpl_elem_cs_bar_data(ghead7);
		mtx.setToSRM(orig0,rotx,orig3.sum(new Vector3d(-((w0!=null)?(double)w0:0),h0*0.6-(0.5*(w2!=null?(double)w2:0)-((over_s!=null)?(double)over_s:0)))));
		cc.set(new object[]{ki,"OBJ"},ip6);
		cc.set(new object[]{ki,"MTX"},mtx);
		cc.set(new object[]{ki,"MODE"},"SASH");
		ki++;
		var ghead8=new DataItem();
		ghead8.set("PTYPE","BAR");
		ghead8.set("MAIN","SASH");
		ghead8.set("DOOR",door);
		ghead8.set("OKTANT",0);
		ghead8.set("WIDTH",sw2);
		ghead8.set("DEPTH",sd2);
		var ip7=cpl_elem_cs_bar_data(ghead8);
		mtx.setToSRM(orig2,rotx,orig3.sum(new Vector3d(-((w0!=null)?(double)w0:0),h0*0.3)));
		cc.set(new object[]{ki,"OBJ"},ip7);
		cc.set(new object[]{ki,"MTX"},mtx);
		cc.set(new object[]{ki,"MODE"},"SASH");
		ki++;
		var ghead9=new DataItem();
		ghead9.set("PTYPE","GASKET");
		ghead9.set("MAIN","SASH");
		ghead9.set("BAS_TYPE","BAR");
		ghead9.set("DOOR",door);
		ghead9.set("OKTANT",0);
		ghead9.set("WIDTH",swidth0);
		ghead9.set("DEPTH",sdepth);
		ghead9.set("VT0",0.0);
		var ip8=cpl_elem_cs_bar_data(ghead9);
		// The upper sash gasket follows the sash: width0 - over + swidth0, e.g. 62 + 65 = 127 with
		// swidth0 = 65.
		mtx.setToSRM(orig2,rotx,orig3.sum(new Vector3d(-((w0!=null)?(double)w0:0),(width0!=null?(double)width0:0)+(((swidth0!=null)?(double)swidth0:0)-((over!=null)?(double)over:0)))));
		cc.set(new object[]{ki,"OBJ"},ip8);
		cc.set(new object[]{ki,"MTX"},mtx);
		ki++;
		var ghead10=new DataItem();
		ghead10.set("PTYPE","GASKET");
		ghead10.set("MAIN","SASH");
		ghead10.set("BAS_TYPE","BAR");
		ghead10.set("DOOR",door);
		ghead10.set("OKTANT",4);
		ghead10.set("WIDTH",swidth);
		ghead10.set("DEPTH",sdepth);
		ghead10.set("VT0",0.0);
		var ip9=cpl_elem_cs_bar_data(ghead10);
		mtx.setToSRM(orig0,rotx,orig3.sum(new Vector3d(-((w0!=null)?(double)w0:0),h0*0.6-0.5*(w2!=null?(double)w2:0)-(((swidth!=null)?(double)swidth:0)-((over_s!=null)?(double)over_s:0)))));
		cc.set(new object[]{ki,"OBJ"},ip9);
		cc.set(new object[]{ki,"MTX"},mtx);
		ki++;
		var ghead11=new DataItem();
		ghead11.set("PTYPE","GASKET");
		ghead11.set("MAIN","SASH");
		ghead11.set("BAS_TYPE","AXIS");
		ghead11.set("DOOR",door);
		ghead11.set("OKTANT",4);
		ghead11.set("WIDTH",sw2);
		ghead11.set("DEPTH",sd2);
		ghead11.set("VT0",0.0);
		var ip10=cpl_elem_cs_bar_data(ghead11);
		mtx.setToSRM(orig0,rotx,orig3.sum(new Vector3d(-((w0!=null)?(double)w0:0),h0*0.3-0.5*(sw2!=null?(double)sw2:0))));
		cc.set(new object[]{ki,"OBJ"},ip10);
		cc.set(new object[]{ki,"MTX"},mtx);
		ki++;
		var ghead12=new DataItem();
		ghead12.set("PTYPE","GASKET");
		ghead12.set("MAIN","SASH");
		ghead12.set("BAS_TYPE","AXIS");
		ghead12.set("DOOR",door);
		ghead12.set("OKTANT",0);
		ghead12.set("WIDTH",sw2);
		ghead12.set("DEPTH",sd2);
		ghead12.set("VT0",0.0);
		var ip11=cpl_elem_cs_bar_data(ghead12);
		mtx.setToSRM(orig2,rotx,orig3.sum(new Vector3d(-((w0!=null)?(double)w0:0),h0*0.3+0.5*(sw2!=null?(double)sw2:0))));
		cc.set(new object[]{ki,"OBJ"},ip11);
		cc.set(new object[]{ki,"MTX"},mtx);
		ki++;
		// The second panel fills the sash between the upper sash profile and the sash bar at
		// 0.3*h0, inset at both ends.
		var orig6=new Point3d(-(vt+((w0!=null)?(double)w0:0)),h0*0.3-(0.5*(sw2!=null?(double)sw2:0)-inset)).move(orig3);
		var orig7=new Point3d(-(vt+((w0!=null)?(double)w0:0)),(width0!=null?(double)width0:0)-((over!=null)?(double)over:0)+((swidth0!=null)?(double)swidth0:0)-inset).move(orig3);
		parm1.set("L",orig6.distanceTo(orig7));
		mtx.setCoordSystem(orig6,new Vector3d(Vector3d.kYAxis).scale(-1),Vector3d.kXAxis,Vector3d.kZAxis);
		cc.set(new object[]{ki,"OBJ"},panel_all);
		cc.set(new object[]{ki,"MTX"},mtx);
		cc.set(new object[]{ki,"PARM"},parm1);
		ki++;
		// The third panel fills the sash between the sash bar and the lower sash profile, which
		// sits below the frame bar by half of w2 less over_s.
		var orig8=new Point3d(-(vt+((w0!=null)?(double)w0:0)),h0*0.6-(0.5*(w2!=null?(double)w2:0)-((over_s!=null)?(double)over_s:0))-(((swidth!=null)?(double)swidth:0)-inset)).move(orig3);
		var orig9=new Point3d(-(vt+((w0!=null)?(double)w0:0)),h0*0.3+(0.5*(sw2!=null?(double)sw2:0)-inset)).move(orig3);
		parm1.set("L",orig8.distanceTo(orig9));
		mtx.setCoordSystem(orig8,new Vector3d(Vector3d.kYAxis).scale(-1),Vector3d.kXAxis,Vector3d.kZAxis);
		cc.set(new object[]{ki,"OBJ"},panel_all);
		cc.set(new object[]{ki,"MTX"},mtx);
		cc.set(new object[]{ki,"PARM"},parm1);
		ki++;
	}
	// Each entry's MTX and PARM are written from the mtx and parm1 instances that the loop keeps
	// reusing.
	return cc;
}
}
}
