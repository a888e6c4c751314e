/*
 * Builds default profile dimensions for the elevation dialog and a one-layer panel item for a
 * given thickness. cpl_elem_profile_data reads frame, bar and sash sizes from the current element
 * settings under *ELEM*. Where those are missing it falls back to *ATH_ELEM* ELEVATION defaults,
 * passes them through cpl_elem_init_value, and stores everything in one DataItem under WINDOW and
 * DOOR. cpl_elem_cs_panel_data builds a PANEL item whose SN 0 layer is glass or AL, depending on
 * whether a GLASS material directory exists.
 */
using System.Windows.Forms;
using Cpl_Net;
using static Cpl_Net.Main;
namespace SolriNia {
namespace Dialoge {
public partial class ElemDlg_Elevation : Basics.CplForm {
	/// <summary>
	/// Runs twice, once for WINDOW (FRAME1) and once for DOOR (FRAME2), and fills the FRAME,
	/// FRAME/BAR and SASH subtrees under that table name; nullable values found in neither source
	/// are stored as null.
	/// </summary>
	public static DataItem cpl_elem_profile_data()
	{
		DataItem edit_d = new DataItem();

		foreach(string elem_table in new string[] {"WINDOW","DOOR"}) {
			double B0 = 0;
			double B1 = 0;
			double DEPTH = 0;
			string FRAME = elem_table=="WINDOW"?"FRAME1":"FRAME2";
			// When the element has no value, the ELEVATION default is read instead;
			// cpl_elem_init_value is applied even if that read fails, in which case it receives 0.
			if(!cfgGet(new string[]{"*ELEM*","FIELD0",FRAME,"B0"},ref B0)) {
				cfgGet(new string[]{"*ATH_ELEM*","ELEVATION",FRAME,"FIELD","0","B0"},ref B0);
				B0=cpl_elem_init_value(B0);
			}
			if(!cfgGet(new string[]{"*ELEM*","FIELD0",FRAME,"B1"},ref B1)) {
				cfgGet(new string[]{"*ATH_ELEM*","ELEVATION",FRAME,"FIELD","0","B1"},ref B1);
				B1=cpl_elem_init_value(B1);
			}
			if(!cfgGet(new string[]{"*ELEM*","FIELD0",FRAME,"DEPTH"},ref DEPTH)) {
				cfgGet(new string[]{"*ATH_ELEM*","ELEVATION",FRAME,"FIELD","0","DEPTH"},ref DEPTH);
				DEPTH=cpl_elem_init_value(DEPTH);
			}
			edit_d.set(new string[]{elem_table,"FRAME","B0"},B0);
			edit_d.set(new string[]{elem_table,"FRAME","B1"},B1);
			edit_d.set(new string[]{elem_table,"FRAME","DEPTH"},DEPTH);
	
			// Kar
			double? BAR_B0=null,BAR_DEPTH=null; 
			// Starts as true, so the element's axis scan below runs only when the read yields
			// false.
			bool is_door=true;
			cfgGet(new string[]{"*ELEM*","FIELD","0","DOOR"},ref is_door);
			if(!is_door)
			{
				DataItem itd=cfgGet(new string[]{"*ELEM*","FIELD","0","AXIS"});
				object[] obj_li={};
				if(itd!=null && itd.isDir() && itd.getKeyList(ref obj_li) && obj_li.Length>0) {
					foreach(var obj in obj_li)
					{
						int ax_divs=1;
						// Axes whose IS_DIV reads as 0 are skipped; when IS_DIV is absent the
						// value stays 1 and the axis is used.
						if(itd.get(new object[]{obj,"IS_DIV"},ref ax_divs) && ax_divs==0) continue;
						double tax_B0=0,tax_DEPTH=0;
						itd.get(new object[]{obj,"B0"},ref tax_B0);
						itd.get(new object[]{obj,"DEPTH"},ref tax_DEPTH);
			
						// Only axes with both B0 and DEPTH nonzero qualify, and the last one in
						// key order wins.
						if(tax_B0!=0 && tax_DEPTH!=0) {
							BAR_B0=tax_B0;
							BAR_DEPTH=tax_DEPTH;
						}
					}
				}
			}
			// This fallback always reads FRAME1 variant 1 axis 1, for DOOR as well as WINDOW.
			if(BAR_B0==null) {
				if(cfgGet(new string[]{"*ATH_ELEM*","ELEVATION","FRAME1","VARIANT","1","AXIS","1","B0"},ref BAR_B0))
					BAR_B0=cpl_elem_init_value(BAR_B0.Value);
				if(cfgGet(new string[]{"*ATH_ELEM*","ELEVATION","FRAME1","VARIANT","1","AXIS","1","DEPTH"},ref BAR_DEPTH))
					BAR_DEPTH=cpl_elem_init_value(BAR_DEPTH.Value);
			}
	
			edit_d.set(new string[]{elem_table,"FRAME","BAR","B0"},BAR_B0);
			edit_d.set(new string[]{elem_table,"FRAME","BAR","DEPTH"},BAR_DEPTH);
	
			// Ramme
			object SASH=null;
			DataItem field_itd=cfgGet(new string[]{"*ELEM*","FIELD"});
			object[] field_li={};
			if(field_itd!=null && field_itd.isDir() && field_itd.getKeyList(ref field_li) && field_li.Length>0) {
				foreach(var obj in field_li) {
					string tty="";
					if(field_itd.get(new object[]{obj,"TYPE"},ref tty) && tty=="SASH") {
						bool tis_door=false;
						field_itd.get(new object[]{obj,"DOOR"},ref tis_door);
						// WINDOW takes sash fields whose DOOR is false or absent, DOOR takes those
						// with DOOR true; if several match, the last in key order is used.
						if(elem_table=="WINDOW" && !tis_door || elem_table=="DOOR" && tis_door)
							SASH=obj;
					}
				}
			}
	
			double? tB0=null,tB1=null,tFB0=null,tFB1=null,tDEPTH=null,tVT=null;
			// Cleared so the sash bar does not carry over the frame bar values set above.
			BAR_B0=null;
			BAR_DEPTH=null;
			if(SASH!=null)
			{
				if(field_itd!=null && field_itd.isDir()) {
					// Values from the element's sash field are stored as read, without
					// cpl_elem_init_value, unlike the defaults branch.
					field_itd.get(new object[]{SASH,"B0"},ref tB0);
					field_itd.get(new object[]{SASH,"B1"},ref tB1);
					field_itd.get(new object[]{SASH,"FB0"},ref tFB0);
					field_itd.get(new object[]{SASH,"FB1"},ref tFB1);
					field_itd.get(new object[]{SASH,"DEPTH"},ref tDEPTH);
					field_itd.get(new object[]{SASH,"VT"},ref tVT);
				}
				DataItem sash_axes=cfgGet(new object[]{"*ELEM*","FIELD",SASH,"AXIS"});
				object[] obj_li={};
				if(sash_axes!=null && sash_axes.isDir() && sash_axes.getKeyList(ref obj_li) && obj_li.Length>0) {
					foreach(var obj in obj_li) {
						int ax_divs=1;
						if(sash_axes.get(new object[]{obj,"IS_DIV"},ref ax_divs) && ax_divs==0) continue;
						double tax_B0=0,tax_DEPTH=0;
						sash_axes.get(new object[]{obj,"B0"},ref tax_B0);
						sash_axes.get(new object[]{obj,"DEPTH"},ref tax_DEPTH);
			
						// Here only B0 must be nonzero, so a DEPTH of 0 is accepted.
						if(tax_B0!=0) {
							BAR_B0=tax_B0;
							BAR_DEPTH=tax_DEPTH;
						}
					}
				}
			}
			else {
				// Defaults come from DFL for WINDOW and DFL-TA for DOOR, and each value is
				// converted only when its read succeeds.
				string dfl_table=elem_table=="WINDOW"?"DFL":"DFL-TA";
				if(cfgGet(new string[]{"*ATH_ELEM*","ELEVATION",dfl_table,"FIELD","0","B0"},ref tB0)) tB0=cpl_elem_init_value(tB0.Value);
				if(cfgGet(new string[]{"*ATH_ELEM*","ELEVATION",dfl_table,"FIELD","0","B1"},ref tB1)) tB1=cpl_elem_init_value(tB1.Value);
				if(cfgGet(new string[]{"*ATH_ELEM*","ELEVATION",dfl_table,"FIELD","0","FB0"},ref tFB0)) tFB0=cpl_elem_init_value(tFB0.Value);
				if(cfgGet(new string[]{"*ATH_ELEM*","ELEVATION",dfl_table,"FIELD","0","FB1"},ref tFB1)) tFB1=cpl_elem_init_value(tFB1.Value);
				if(cfgGet(new string[]{"*ATH_ELEM*","ELEVATION",dfl_table,"FIELD","0","DEPTH"},ref tDEPTH)) tDEPTH=cpl_elem_init_value(tDEPTH.Value);
				if(cfgGet(new string[]{"*ATH_ELEM*","ELEVATION",dfl_table,"FIELD","0","VT"},ref tVT)) tVT=cpl_elem_init_value(tVT.Value);
			}
			// Also taken when a sash exists but none of its axes had a nonzero B0; this fallback
			// always uses DFL variant 5 axis 1.
			if(BAR_B0==null) {
				if(cfgGet(new string[]{"*ATH_ELEM*","ELEVATION","DFL","VARIANT","5","AXIS","1","B0"},ref BAR_B0))
					BAR_B0=cpl_elem_init_value(BAR_B0.Value);
				if(cfgGet(new string[]{"*ATH_ELEM*","ELEVATION","DFL","VARIANT","5","AXIS","1","DEPTH"},ref BAR_DEPTH))
					BAR_DEPTH=cpl_elem_init_value(BAR_DEPTH.Value);
			}
	
			edit_d.set(new string[]{elem_table,"SASH","B0"},tB0);
			edit_d.set(new string[]{elem_table,"SASH","B1"},tB1);
			edit_d.set(new string[]{elem_table,"SASH","FB0"},tFB0);
			edit_d.set(new string[]{elem_table,"SASH","FB1"},tFB1);
			edit_d.set(new string[]{elem_table,"SASH","DEPTH"},tDEPTH);
			edit_d.set(new string[]{elem_table,"SASH","VT"},tVT);
			edit_d.set(new string[]{elem_table,"SASH","BAR","B0"},BAR_B0);
			edit_d.set(new string[]{elem_table,"SASH","BAR","DEPTH"},BAR_DEPTH);
		}
		return edit_d;
	}
	#region CS
	/// <summary>
	/// Returns a PANEL item with thickness thick stored both at the top level and on layer SN 0,
	/// together with that layer's material and generator data.
	/// </summary>
	public static DataItem cpl_elem_cs_panel_data(double thick)
	{
		DataItem p_edit_d=new DataItem();
		// Panel metadata lives under the empty-string key, with INSUNIT fixed to 4.
		p_edit_d.set(new object[]{"","TYPE"},"PANEL");
		p_edit_d.set(new object[]{"","NAME"},"");
		p_edit_d.set(new object[]{"","ORDER"},"");
		p_edit_d.set(new object[]{"","LABEL"},"");
		p_edit_d.set(new object[]{"","INSUNIT"},4);
	
		DataItem tit=cfgGet(new object[]{"*CPL_MAT*","MAT","GLASS"});
		// If the config has a GLASS material directory, the panel uses the glass generator;
		// otherwise it uses the AL sheet generator.
		bool glass=tit!=null && tit.isDir();
		string tmat=glass?"GLASS":"AL";
		p_edit_d.set("D",thick);
		DataItem gen=glass?panelFoGen(tmat,thick,""):panelBlechGen(tmat,thick,"");
		
		// VERS is copied only when the generator returned a directory, but gen is stored on the
		// layer regardless.
		if(gen!=null && gen.isDir())
		{
			gen.set("INSUNIT",4);
			p_edit_d.set(new object[]{"","VERS"},gen.get("VERS"));
		}
		p_edit_d.set(new object[]{"SN",0,"D"},thick);
		p_edit_d.set(new object[]{"SN",0,"MAT"},tmat);
		p_edit_d.set(new object[]{"SN",0,"GEN"},gen);
		return p_edit_d;
	}
	#endregion
}
}
}
