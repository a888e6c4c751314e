/*
 * Builds the profile cross-section of one bar for the elevation dialog from a DataItem of part
 * parameters and configuration values. cpl_elem_cs_bar_data starts from a width-by-depth
 * rectangle. Depending on the part type and its neighbours, it then subtracts rebate rectangles
 * through regl_diff or adds a fixing profile through regl_fixing. Each helper replaces the region
 * only when its geometry call succeeds and works on the region's first contour only. The outline
 * and the region are packed into a new BAR element DataItem.
 */
using System.Windows.Forms;

using Cpl_Net;

namespace SolriNia.Dialoge
{
public partial class ElemDlg_Elevation : SolriNia.Basics.CplForm
{
/*INFO***************************************************
static DataItem ElemDlg_Elevation.cpl_elem_cs_bar_data(data)
Params:
  data: informationen to calculated the bar, type DataItem
Return: the new bar, type DataItem
**END**************************************************/
public static DataItem cpl_elem_cs_bar_data(DataItem data)
{
// A missing item, or one that is not a directory, yields null, so callers must handle a null
// element.
if((null == data) || (!data.isDir()))
	return(null);
double wd = 0.0;
double dt = 0.0;
data.get("WIDTH",ref wd);
data.get("DEPTH",ref dt);
string ptype = "";
data.get("PTYPE",ref ptype);
int oktant = 0;
data.get("OKTANT",ref oktant);
// OVER and VT0 stay null when absent, and the sash and frame overlap cuts are skipped unless they
// are present.
double? over = null;
double? vt0 = null;
data.get("OVER",ref over);
data.get("VT0",ref vt0);
double p = 0.0;
// p is the configured panel offset; many cuts are dt-p high, so DEPTH 70 with p 10 gives a 60-high
// rebate rising from y=-dt.
Main.cfgGet("*ELEM*","PROFILE","INFILL","PANEL","VT",ref p);
bool is_fixing = false;
Main.cfgGet("*ELEM*","PROFILE","FRAME","FIXING","IS_FIXING",ref is_fixing);
// In octant 0 the sill setting replaces the fixing setting, so a sill gets a fixing only when both
// flags are set.
if((0 == oktant) && (true == is_fixing))
	{
	bool sill_fixing = false;
	Main.cfgGet("*ELEM*","PROFILE","FRAME","FIXING","SILL_FIXING",ref
	sill_fixing);
	is_fixing = sill_fixing;
	}
int idx2 = 1;
// FRAME and SASH rectangles span x from 0 to wd; other types are centred on x=0; all run from
// y=-dt to 0.
Vector3d p0 = new Vector3d(((("FRAME" == ptype) || ("SASH" == ptype)) ? 0.0 :
-0.5*wd),-dt);
double[] size = {wd,dt};
VertexArray outline = Main.gOutline(idx2,p0,size);
Vertex3Array regl = new Vertex3Array(new Vertex2Array(outline));
double rebate = 0.0;
// A gasket replaces the rectangle instead of cutting it. The new outline lies left of x=0, is
// rebate wide and dt-p-panel high, and is what VLC later stores.
if("GASKET" == ptype)
	{
	double panel = 0.0;
	Main.cfgGet("*ELEM*","PROFILE","INFILL","PANEL","THICK",ref panel);
	string main = "";
	string bas_type = "";
	data.get("MAIN",ref main);
	data.get("BAS_TYPE",ref bas_type);
	// A BAR base uses the FIX rebate and any other base uses the BAR rebate, read from the FRAME
	// or SASH profile.
	Main.cfgGet("*ELEM*","PROFILE",("FRAME" == main ? "FRAME" :
	"SASH"),"REBATE",("BAR" == bas_type ? "FIX" : "BAR"),ref rebate);
	int idx = 1;
	p0 = new Vector3d(-rebate,-dt);
	size[0] = rebate;
	size[1] = dt-p-panel;
	outline = Main.gOutline(idx,p0,size);
	regl = new Vertex3Array(new Vertex2Array(outline));
	}
else if("SASH" == ptype)
	{
	// The fixed rebate is cut from the right edge first; rebate is then reloaded by octant and
	// door state for the left-side cuts.
	Main.cfgGet("*ELEM*","PROFILE","SASH","REBATE","FIX",ref rebate);
	p0 = new Vector3d(wd-rebate,-dt);
	size[0] = rebate;
	size[1] = dt-p;
	regl_diff(ref regl,p0,size,false);
	double? dt0 = null;
	data.get("DEPTH0",ref dt0);
	bool door = false;
	data.get("DOOR",ref door);
	Main.cfgGet("*ELEM*","PROFILE","SASH","REBATE",(0 == oktant) ? (door ?
	"DOOR" : "BOTTOM") : "FRAME",ref rebate);
	if((vt0 != null) && (dt0 != null) && (over != null) && (over > 0.0))
		{
		if(vt0 < 0.0)
			{
			// Negative vt0, e.g. dt0 60 and vt0 -5, gives limit 55 and a cut from y=-60 to y=-5.
			double limit = (double)dt0+(double)vt0;
			p0 = new Vector3d(0.0,(double)vt0-limit);
			size[0] = rebate;
			size[1] = limit;
			regl_diff(ref regl,p0,size,false);
			}
		else
			{
			// Non-negative vt0, e.g. dt0 60 and vt0 5, gives limit 55 and a cut from y=-55 to 0.
			double limit = (double)dt0-(double)vt0;
			p0 = new Vector3d(0.0,-limit);
			size[0] = rebate;
			size[1] = limit;
			regl_diff(ref regl,p0,size,false);
			// Only when vt0 is exactly 0 is an extra OVER-wide notch, p high, taken off at the
			// top.
			if((vt0 == 0.0) && (p > 0.0))
				{
				p0 = new Vector3d(0.0,-p);
				size[0] = (double)over;
				size[1] = p;
				regl_diff(ref regl,p0,size,false);
				}
			}
		}
	}
else if("FRAME" == ptype)
	{
	string nb2 = "";
	string ptype2 = "";
	DataItem item = null;
	// NB2 is either a field name string or a nested item. If it is neither, item stays null and
	// the part has no neighbour type.
	if(false == data.get("NB2",ref nb2))
		item = data.get("NB2");
	// A field name takes precedence over a nested item, and in that case the neighbour type comes
	// from configuration.
	if(nb2.Length > 0)
		Main.cfgGet("*ELEM*","FIELD",nb2,"TYPE",ref ptype2);
	else if(item != null)
		item.get("TYPE",ref ptype2);
	if(("SASH" == ptype2) && (over != null) && (vt0 != null))
		{
		bool is_door = false;
		// item cannot be null here: with nb2 empty, ptype2 can only be SASH if it was read from
		// item.
		if(nb2.Length > 0)
			Main.cfgGet("*ELEM*","FIELD",nb2,"DOOR",ref is_door);
		else
			item.get("DOOR",ref is_door);
		bool door = false;
		if(is_door)
			data.get("DOOR",ref door);
		Main.cfgGet("*ELEM*","PROFILE","FRAME","REBATE",(0 == oktant) ?
		(door ? "DOOR" : "BOTTOM") : "SASH",ref rebate);
		// These cuts pass chk_fl true, so a zero-height rectangle, as with vt0 equal to -dt, is
		// skipped rather than subtracted.
		if(vt0 < 0.0)
			{
			double limit = dt+(double)vt0;
			p0 = new Vector3d(wd-rebate,-limit);
			size[0] = rebate;
			size[1] = limit;
			regl_diff(ref regl,p0,size,true);
			}
		else
			{
			// vt0 of 0 is replaced by p, so dt 70 and p 10 give a cut 60 high.
			double limit = dt-((0.0 == vt0) ? p : (double)vt0);
			p0 = new Vector3d(wd-rebate,-dt);
			size[0] = rebate;
			size[1] = limit;
			regl_diff(ref regl,p0,size,true);
			}
		if(is_fixing && (false == door))
			regl_fixing(ref regl);
		}
	else if("FIX" == ptype2)
		{
		Main.cfgGet("*ELEM*","PROFILE","FRAME","REBATE","FIX",ref rebate);
		p0 = new Vector3d(wd-rebate,-dt);
		size[0] = rebate;
		size[1] = dt-p;
		regl_diff(ref regl,p0,size,false);
		if(is_fixing)
			regl_fixing(ref regl);
		}
	}
else if("BAR" == ptype)
	{
	int div = 1;
	// A missing IS_DIV counts as a division; a stored value counts only when it is non-zero.
	bool is_div = !data.get("IS_DIV",ref div) || (0 != div);
	string main = "";
	if(is_div && data.get("MAIN",ref main))
		{
		if("FRAME" == main)
			{
			string nb1_type = "";
			if(data.get("NB1","TYPE",ref nb1_type))
				{
				if("FIX" == nb1_type)
					{
					Main.cfgGet("*ELEM*","PROFILE","FRAME","REBATE","BAR",ref
					rebate);
					// NB1 cuts end at the right edge x=wd/2, and NB2 cuts start at the left edge
					// x=-wd/2.
					p0 = new Vector3d(0.5*wd-rebate,-dt);
					size[0] = rebate;
					size[1] = dt-p;
					regl_diff(ref regl,p0,size,false);
					}
				else if("SASH" == nb1_type)
					{
					Main.cfgGet("*ELEM*","PROFILE","FRAME","REBATE",(0 == oktant) ?
					"BOTTOM" : "SASH",ref rebate);
					double vt = 0.0;
					data.get("NB1","VT",ref vt);
					if(vt < 0.0)
						{
						double limit = dt+vt;
						p0 = new Vector3d(0.5*wd-rebate,-limit);
						size[0] = rebate;
						size[1] = limit;
						regl_diff(ref regl,p0,size,false);
						}
					else
						{
						double limit = dt-vt;
						p0 = new Vector3d(0.5*wd-rebate,-dt);
						size[0] = rebate;
						size[1] = limit;
						regl_diff(ref regl,p0,size,false);
						}
					}
				}
			string nb2_type = "";
			if(data.get("NB2","TYPE",ref nb2_type))
				{
				if("FIX" == nb2_type)
					{
					Main.cfgGet("*ELEM*","PROFILE","FRAME","REBATE","BAR",ref
					rebate);
					p0 = new Vector3d(-0.5*wd,-dt);
					size[0] = rebate;
					size[1] = dt-p;
					regl_diff(ref regl,p0,size,false);
					}
				else if("SASH" == nb2_type)
					{
					Main.cfgGet("*ELEM*","PROFILE","FRAME","REBATE","SASH",ref
					rebate);
					double vt = 0.0;
					data.get("NB2","VT",ref vt);
					if(vt < 0.0)
						{
						double limit = dt+vt;
						p0 = new Vector3d(-0.5*wd,-limit);
						size[0] = rebate;
						size[1] = limit;
						regl_diff(ref regl,p0,size,false);
						}
					else
						{
						// Unlike the NB1 branch, a VT of 0 here is replaced by p.
						double limit = dt-((0.0 == vt) ? p : vt);
						p0 = new Vector3d(-0.5*wd,-dt);
						size[0] = rebate;
						size[1] = limit;
						regl_diff(ref regl,p0,size,false);
						}
					}
				}
			}
		else if(("SASH" == main) || ("FIX" == main))
			{
			Main.cfgGet("*ELEM*","PROFILE",("SASH" == main) ? "SASH" :
			"FRAME","REBATE","BAR",ref rebate);
			// Shrinks the rebate so that the two cuts leave material between them: wd 20 with
			// rebate 12 gives 9.5, leaving a web from x=-0.5 to 0.5.
			if(wd <= 2.0*rebate)
				rebate = 0.5*(wd-1.0);
			p0 = new Vector3d(0.5*wd-rebate,-dt);
			size[0] = rebate;
			size[1] = dt-p;
			regl_diff(ref regl,p0,size,false);
			p0 = new Vector3d(-0.5*wd,-dt);
			size[0] = rebate;
			size[1] = dt-p;
			regl_diff(ref regl,p0,size,false);
			}
		}
	}
// The element keeps the uncut outline in VLC, the cut region in REGL and its first contour in VL,
// with a neutral scale, move, rotation and matrix.
DataItem elem = new DataItem();
elem.set("","TYPE","BAR");
elem.set("","NAME","");
elem.set("","ORDER","");
elem.set("","LABEL",ptype);
elem.set("","INSUNIT",4);
DataItem bound = new DataItem();
bound.set("TYPE","BAR");
bound.set("MAT","AL");
Main.objGen(ref bound);
elem.set("BT","1","GEN",bound);
elem.set("BT","1","CUT","BASIC");
elem.set("BT","1","MAT","AL");
elem.set("BT","1","VLC",new Vertex2Array(outline));
elem.set("BT","1","REGL",regl);
elem.set("BT","1","VL",regl.getVertex2Array(0));
elem.set("BT","1","ORDER","");
elem.set("BT","1","LABEL","");
elem.set("BT","1","SCAL",new Vector3d(1.0,1.0,1.0));
elem.set("BT","1","MOV",Point3d.kOrigin);
elem.set("BT","1","ROT",0.0);
elem.set("BT","1","MTX",Matrix3d.kIdentity);
return(elem);
}

//INFO***************************************************************
// regl_diff (Elevation -> elemDlg)
// berechnet die Kontur der Profilansicht
// Param.: in/out: regl : die bisherige Kontur, Zeiger auf Cpl_Net.Vertex3Array
//		   in: p0: WKS-Koordinate der unteren linken Ecke des Aufmaß, Typ Cpl_Net.Vector3d
//		   in: size: die Breite und Höhe der Aufmaß, Zeiger auf double[]
//		   in: chk_fl : falls 'true', wird die Fläche der neuen Kontur überprüft, und falls die Fläche <= 0 ist
//						wird die Funktion returnen, Typ bool
//**END************************************************************
private static void regl_diff(ref Vertex3Array regl, Vector3d p0, double[]
size, bool chk_fl)
{
VertexArray v_add = Main.gOutline(1,p0,size);
double fl = 0.0;
if((true == chk_fl) && (0 < v_add.len()))
	{
	Statics stat = new Statics();
	Point3dArray pts = v_add.pts(true,0.01);
	// If the outline is empty or the statics call fails, fl stays 0 and a checked call returns
	// without cutting.
	if(Main.gPlStatics(pts,ref stat))
		fl = stat.fl;
	}
if((true == chk_fl) && (0.0 >= fl))
	return;
Vertex3Array temp = new Vertex3Array();
// When the difference fails, the previous region is kept.
if(Main.gRegionDiff(regl.getVertex2Array(0),new Vertex2Array(v_add),ref temp))
	regl = temp;
}

//INFO***************************************************************
// void regl_fixing (& Elevation -> elemDlg)
// erweitert die Kontur in der Profilansicht mit dem unteren Anhang-Profil
// Param.: in/out: regl : die bisherige Kontur, Zeiger auf Cpl_Net.Vertex3Array
//**END************************************************************
private static void regl_fixing(ref Vertex3Array regl)
{
double thick = 0.0;
double width = 0.0;
double vt = 0.0;
Main.cfgGet("*ELEM*","PROFILE","FRAME","FIXING","THICK",ref thick);
Main.cfgGet("*ELEM*","PROFILE","FRAME","FIXING","WIDTH",ref width);
Main.cfgGet("*ELEM*","PROFILE","FRAME","FIXING","VT",ref vt);
// The fixing rectangle is width wide and thick high, with its top edge at y=-vt and its right edge
// at x=0.
VertexArray fixing = Main.gOutline(1,new Vector3d(-width,-thick-vt),new
double[]{width,thick});
Vertex3Array temp = new Vertex3Array();
if(Main.gRegionUnion(regl.getVertex2Array(0),new Vertex2Array(fixing),ref
temp))
	regl = temp;
}
	//on_end regl_fixing

protected override void Dispose(bool disposing)
{
// Releases the designer components only on explicit disposal, then hands over to the base form.
if(disposing && (this.components != null))
	this.components.Dispose();
base.Dispose(disposing);
}
}

}
