/*
 * Builds and lists the parts of a stair held in a DtaFilePointer tree under keys "C", course
 * number, then "SEGM" or "LANDING", then entry keys. One method appends a platform course after
 * the last course, taking its width, side and kind from that course and its other settings from
 * the "DEFAULT" branch. Two methods compute the next landing entry for spindle and spiral courses,
 * and two more fill the dialog grids from a course's segments or landings. A further method
 * collects style labels from the "*ATH_STAIR_STYLES*" configuration.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Cpl_Net;
using SolriNia;
using SolriNia.Basics;
using SolriNia.Dialoge;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
public partial class StairDlg : CplForm
{
	public int ath_stair_course_platform_add(DtaFilePointer obj)
	{
		if (obj==null) return 0;

		// The new course number is one past the largest existing "C" key, or 1 when there are
		// none; for keys {1,2,4} the pairwise max gives 4, so c becomes 5.
		int c = 0;
		object[]aC = new object[0];
		obj.dir("C",ref aC);
		if (aC.Length==0) c = 1;
		else if (aC.Length==1) c = (int)aC[0]+1;
		else if (aC.Length>1)
		{
			for (int cKey=0; cKey<aC.Length-1; cKey++) c = Math.Max(c,Math.Max((int)aC[cKey],(int)aC[cKey+1]));
			++c;
		}
		// cnext is the largest segment key of the previous course (c-1); it stays null when that
		// course has no segments.
		int? cnext = null;
		object[]aK = new object[0];
		obj.dir(new object[]{"C",c-1,"SEGM"},ref aK);
		if (aK.Length==0) cnext = null;
		else if (aK.Length==1) cnext = (int)aK[0];
		else if (aK.Length>1)
		{
			for (int cKey=0; cKey<aK.Length-1; cKey++) cnext = Math.Max(cnext ?? 0,Math.Max((int)aK[cKey],(int)aK[cKey+1]));
		}

		string mount = cpl_stair_segment_sides(obj,c-1);
		string stairtype = cpl_stair_segment_ctype(obj,c-1);
		double depth = 0.0;
		// Spiral and spindle courses take the width from segment 0; other kinds use the last
		// segment. WIDTH and DEPTH of the platform both get this value.
		if (stairtype=="SPIRAL" || stairtype=="SPINDLE")
		{
			obj.lobjGet(new object[]{"C",c-1,"SEGM",0,"WIDTH"},ref depth);
		}
		else
		{
			obj.lobjGet(new object[]{"C",c-1,"SEGM",cnext,"WIDTH"},ref depth);
		}

		string cons = "";
		obj.lobjGet(new object[]{"DEFAULT","PLATFORM","CONS"},ref cons);

		// Setting the course node to null first comes before every field below is written into it.
		obj.lobjSet(new object[]{"C",c},null);
		obj.lobjSet(new object[]{"C",c,"TYPE"},"PLATFORM");
		obj.lobjSet(new object[]{"C",c,"CTYPE"},stairtype);
		obj.lobjSet(new object[]{"C",c,"WIDTH"},depth);
		obj.lobjSet(new object[]{"C",c,"DEPTH"},depth);
		// The platform direction depends on the previous course kind: "LIN" gets 0, "P2" gets
		// Main.gRad(180.0), and all other kinds get Main.gRad(90.0).
		if (stairtype=="LIN")
		{
			obj.lobjSet(new object[]{"C",c,"DIR"},0.0);
		}
		else if (stairtype=="P4" || stairtype=="SPINDLE" || stairtype=="SPIRAL")
		{
			obj.lobjSet(new object[]{"C",c,"DIR"},Main.gRad(90.0));
		}
		else if (stairtype=="P2")
		{
			obj.lobjSet(new object[]{"C",c,"DIR"},Main.gRad(180.0));
		}
		else
		{
			obj.lobjSet(new object[]{"C",c,"DIR"},Main.gRad(90.0));
		}
		obj.lobjSet(new object[]{"C",c,"SIDE"},mount);
		obj.lobjSet(new object[]{"C",c,"DEPART","DX"},0.0);
		obj.lobjSet(new object[]{"C",c,"DEPART","CONS"},cons);
		obj.lobjSet(new object[]{"C",c,"ARRIVE","DX"},0.0);
		obj.lobjSet(new object[]{"C",c,"ARRIVE","CONS"},cons);
		obj.lobjSet(new object[]{"C",c,"IS_STAIRWELL"},0);

		// Each default is copied only when lobjGet reports it present, so missing defaults leave
		// the field unset rather than zero.
		string [] atexts = {"THICK","FLOOR","CEIL","WALL","STAIRWELL"};
		for (int i=0; i<atexts.Length; i++)
		{
			string itemname = atexts[i];
			double val = 0.0;
			if (obj.lobjGet(new object[]{"DEFAULT","PLATFORM",itemname},ref val))
			{
				obj.lobjSet(new object[]{"C",c,itemname},val);
			}
		}

		string cons2 = "";
		if (obj.lobjGet(new object[]{"DEFAULT","PLATFORM","CONS"},ref cons2))
		{
			obj.lobjSet(new object[]{"C",c,"CONS"},cons2);
		}
		int isarch = 0;
		if (obj.lobjGet(new object[]{"DEFAULT","PLATFORM","IS_ARCH"},ref isarch))
		{
			obj.lobjSet(new object[]{"C",c,"IS_ARCH"},isarch);
		}

		double d = 0.0;
		if(obj.lobjGet(new object[]{"DEFAULT","SPINDLE","STEP"},ref d)) obj.lobjSet(new object[]{"C",c,"SPINDLE","STEP"},d);
		double d2 = 0.0;
		if(obj.lobjGet(new object[]{"DEFAULT","SPINDLE","KERN"},ref d2)) obj.lobjSet(new object[]{"C",c,"SPINDLE","KERN"},d2);

		return c;
	}

	/// <summary>
	/// Returns null when the style configuration has no keys. Otherwise it returns a DataItem,
	/// possibly empty, mapping each style key to its LABEL. A style counts only if it has a
	/// non-empty subtree for this exact mount, lead, side and pcons. An empty or null lead is
	/// looked up as "0".
	/// </summary>
	private DataItem ath_stair_beam_join_styles(string mount, string lead, string side, string pcons)
	{
		lead = lead!=null && lead.Length>0? lead:"0";
		object [] aKeys = new object[0];
		DataItem cData = Main.cfgGet("*ATH_STAIR_STYLES*");
		if (cData!=null) cData.getKeyList(ref aKeys);
		// Sorting makes styles be checked in key order.
		if (aKeys.Length>0) Array.Sort(aKeys);
		DataItem cRs = aKeys.Length>0? new DataItem():null;
		foreach (object cKey in aKeys)
		{
			object [] aSubKeys = new object[0];
			cData = Main.cfgGet(new object[]{"*ATH_STAIR_STYLES*",cKey,mount,lead,side,pcons});
			if (cData!=null) cData.getKeyList(ref aSubKeys);
			if (aSubKeys.Length>0)
			{
				string label = "";
				Main.cfgGet(new object[]{"*ATH_STAIR_STYLES*",cKey,mount,lead,side,pcons,"LABEL"},ref label);
				cRs.set(cKey,label);
			}
		}

		return cRs;
	}

	/// <summary>
	/// Adds one landing entry to course c at the next free position (max key + 1, or 1). The entry
	/// is placed into the course's existing LANDING data when present, else into a new DataItem.
	/// </summary>
	private DataItem cpl_stair_spindle_landing_init(DtaFilePointer obj,int c)
	{
		if (obj==null) return new DataItem();

		DataItem ret = obj.get(new object[]{"C",c,"LANDING"});
		int pos = 0;
		object[] aK = new object[0];
		obj.dir(new object[]{"C",c,"LANDING"},ref aK);
		if (aK.Length==0) pos = 1;
		else if (aK.Length==1) pos = (int)aK[0]+1;
		else if (aK.Length>1)
		{
			for (int cKey=0; cKey<aK.Length-1; cKey++) pos = Math.Max(pos,Math.Max((int)aK[cKey],(int)aK[cKey+1]));
			++pos;
		}

		double angle = 0.0;
		obj.lobjGet(new object[]{"C",c,"ANG"},ref angle);
		double rm = 0.0;
		obj.lobjGet(new object[]{"C",c,"SPINDLE","RADIUS"},ref rm);
		double walkd = 0.0;
		obj.lobjGet(new object[]{"DEFAULT","COURSE","WALK_D"},ref walkd);
		double a = 0.0;
		obj.lobjGet(new object[]{"DEFAULT","STEP","A"},ref a);
		// The walk line here lies walkd inside the spindle radius.
		double r = rm-walkd;
		double a2 = 2.0*a;
		// angle2 is the angle a chord of length 2a cuts on a circle of radius r. For r=5 and a=3,
		// sqrt(25-9)=4 and atan(3/4)≈0.6435, so angle2≈1.287.
		double angle2 = 2.0*Math.Atan(0.5*a2/Math.Sqrt(r*r-0.25*a2*a2));
		// The round trip through gDeg, int and gRad truncates angle2 to a whole number in gDeg's
		// unit.
		angle2 = Main.gRad((int)Main.gDeg(angle2));
		// ANGLE is the offset that centres the landing span (DIR) inside the course angle: half of
		// what remains on each side.
		double dangle2 = 0.5*angle-0.5*angle2;
		if (ret==null) ret = new DataItem();
		ret.set(new object[]{pos,"ANGLE"},dangle2);
		ret.set(new object[]{pos,"DIR"},angle2);

		return ret;
	}

	/// <summary>
	/// Same computation as the spindle version, but the radius comes from "RC" and the walk line
	/// lies walkd outside it.
	/// </summary>
	private DataItem cpl_stair_spiral_landing_init(DtaFilePointer obj,int c)
	{
		if (obj==null) return new DataItem();

		DataItem ret = obj.get(new object[]{"C",c,"LANDING"});
		int pos = 0;
		object[] aK = new object[0];
		obj.dir(new object[]{"C",c,"LANDING"},ref aK);
		if (aK.Length==0) pos = 1;
		else if (aK.Length==1) pos = (int)aK[0]+1;
		else if (aK.Length>1)
		{
			for (int cKey=0; cKey<aK.Length-1; cKey++) pos = Math.Max(pos,Math.Max((int)aK[cKey],(int)aK[cKey+1]));
			++pos;
		}

		double angle = 0.0;
		obj.lobjGet(new object[]{"C",c,"ANG"},ref angle);
		double rm = 0.0;
		obj.lobjGet(new object[]{"C",c,"RC"},ref rm);
		double walkd = 0.0;
		obj.lobjGet(new object[]{"DEFAULT","COURSE","WALK_D"},ref walkd);
		double a = 0.0;
		obj.lobjGet(new object[]{"DEFAULT","STEP","A"},ref a);
		double r = rm+walkd;
		double a2 = 2.0*a;
		double angle2 = 2.0*Math.Atan(0.5*a2/Math.Sqrt(r*r-0.25*a2*a2));
		angle2 = Main.gRad((int)Main.gDeg(angle2));
		double dangle2 = 0.5*angle-0.5*angle2;
		if (ret==null) ret = new DataItem();
		ret.set(new object[]{pos,"ANGLE"},dangle2);
		ret.set(new object[]{pos,"DIR"},angle2);

		return ret;
	}

	/// <summary>
	/// Fills segm_lst_dgv for course c. COURSE types give one row per segment. SPIRAL and SPINDLE
	/// give a single row. Any other type leaves the grid unchanged.
	/// </summary>
	private void ath_stair_segm_txt_lst(DtaFilePointer obj,int c)
	{
		if (obj==null) return;

		object[] aK = new object[0];
		if (obj!=null)
		{
			obj.dir(new object[]{"C",c,"SEGM"},ref aK);
			if (aK.Length>0) Array.Sort(aK);
		}
		string stype = "";
		obj.lobjGet(new object[]{"C",c,"TYPE"},ref stype);
		int lCnt = 1;
		ArrayList rows = new ArrayList();
		if ("COURSE"==stype)
		{
			foreach (object cKey in aK)
			{
				// The first segment in sorted key order shows no side text.
				bool btop = cKey==aK[0];
				double depth = 0.0;
				obj.lobjGet(new object[]{"C",c,"SEGM",cKey,"WIDTH"},ref depth);
				double dir = 0.0;
				obj.lobjGet(new object[]{"C",c,"SEGM",cKey,"DIR"},ref dir);
				string side = "";
				obj.lobjGet(new object[]{"C",c,"SEGM",cKey,"SIDE"},ref side);
				string sLead = "";
				obj.lobjGet(new object[]{"C",c,"SEGM",cKey,"LEN","SIDE"},ref sLead);
				double len = 0.0;
				// The length is read from the LEN branch named by the segment's own lead side.
				obj.lobjGet(new object[]{"C",c,"SEGM",cKey,"LEN",sLead},ref len);
				string sLeadTxt = "I"==sLead? Main.getMsg("ATH_CS_STAIR_050","I"):Main.getMsg("ATH_CS_STAIR_051","A");
				string cSideTxt = "R"==side? Main.getMsg("ATH_CS_STAIR_053","R"):Main.getMsg("ATH_CS_STAIR_052","L");
				object[] line = {lCnt,depth,
					len, sLeadTxt, btop? "":cSideTxt};
				segm_lst_dgv.UpdateLine(lCnt-1, line);
				++lCnt;
			}
			// Rows beyond the current segment count are removed so stale entries from an earlier
			// course do not remain.
			segm_lst_dgv.RemoveLinesFrom(aK.Length);
		} // "COURSE"==stype
		else if ("SPIRAL"==stype)
		{
			double width = 0.0;
			// The spiral row shows the width of the first segment and the course radius RC.
			obj.lobjGet(new object[]{"C",c,"SEGM",aK[0],"WIDTH"},ref width);
			double rm = 0.0;
			obj.lobjGet(new object[]{"C",c,"RC"},ref rm);
			object[] line = {lCnt,width,
				rm,null,null};
			segm_lst_dgv.UpdateLine(lCnt-1, line);
			++lCnt;
			segm_lst_dgv.RemoveLinesFrom(1);
		}
		else if ("SPINDLE"==stype)
		{
			double rmin = 0.0;
			obj.lobjGet(new object[]{"C",c,"SPINDLE","RADIUS"},ref rmin);
			double step = 0.0;
			obj.lobjGet(new object[]{"C",c,"SPINDLE","STEP"},ref step);
			object[] line = {lCnt,rmin,
				step,null,null};
			segm_lst_dgv.UpdateLine(lCnt-1, line);
			++lCnt;
			segm_lst_dgv.RemoveLinesFrom(1);
		}
	}

	/// <summary>
	/// Fills the landing grid that matches the course type. Other types write into a fresh grid
	/// that is not one of the dialog's fields.
	/// </summary>
	private void ath_stair_landing_txt_lst(DtaFilePointer obj,int c)
	{
		if (obj==null) return;

		object[] aK = new object[0];
		if (obj!=null)
		{
			obj.dir(new object[]{"C",c,"LANDING"},ref aK);
			if (aK.Length>0) Array.Sort(aK);
		}
		string stype = "";
		obj.lobjGet(new object[]{"C",c,"TYPE"},ref stype);
		int lCnt = 1;
		CplDataGridView gridview = new CplDataGridView();
		if (stype=="COURSE")    gridview = landing_lst_dgv;
		else if (stype=="SPINDLE")   gridview = landing_lst2_dgv;
		else if (stype=="SPIRAL")  gridview = landing_lst3_dgv;
		if ("COURSE"==stype)
		{
			foreach (object cKey in aK)
			{
				double depth = 0.0;
				obj.lobjGet(new object[]{"C",c,"LANDING",cKey,"DEPTH"},ref depth);
				double wid = 0.0;
				obj.lobjGet(new object[]{"C",c,"LANDING",cKey,"WIDTH"},ref wid);
				string side = "";
				obj.lobjGet(new object[]{"C",c,"LANDING",cKey,"SIDE"},ref side);
				double  height = 0.0;
				obj.lobjGet(new object[]{"C",c,"LANDING",cKey,"HEIGHT"},ref height);
				// Course landings show width, depth and height; spiral and spindle landings below
				// show angle, direction and height.
				object[] line = {lCnt,wid,depth,height};
				gridview.UpdateLine(lCnt-1, line);
				++lCnt;
			}
			gridview.RemoveLinesFrom(aK.Length);
		} // "COURSE"==stype
		else if ("SPIRAL"==stype)
		{
			foreach (object cKey in aK)
			{
				double angl = 0.0;
				obj.lobjGet(new object[]{"C",c,"LANDING",cKey,"ANGLE"},ref angl);
				double dir = 0.0;
				obj.lobjGet(new object[]{"C",c,"LANDING",cKey,"DIR"},ref dir);
				double height = 0.0;
				obj.lobjGet(new object[]{"C",c,"LANDING",cKey,"HEIGHT"},ref height);
				object[] line = {lCnt,angl,dir,height};
				gridview.UpdateLine(lCnt-1, line);
				++lCnt;
			}
			gridview.RemoveLinesFrom(aK.Length);
		}
		else if ("SPINDLE"==stype)
		{
			foreach (object cKey in aK)
			{
				double angl = 0.0;
				obj.lobjGet(new object[]{"C",c,"LANDING",cKey,"ANGLE"},ref angl);
				double dir = 0.0;
				obj.lobjGet(new object[]{"C",c,"LANDING",cKey,"DIR"},ref dir);
				double height = 0.0;
				obj.lobjGet(new object[]{"C",c,"LANDING",cKey,"HEIGHT"},ref height);
				object[] line = {lCnt,angl,dir,height};
				gridview.UpdateLine(lCnt-1, line);
				++lCnt;
			}
			gridview.RemoveLinesFrom(aK.Length);
		}
		// The previous selection m_curRow is restored only when that row still exists; the headers
		// show only when there are landings.
		if (aK.Length>m_curRow) gridview.Rows[m_curRow].Selected = true;
		gridview.ColumnHeadersVisible = aK.Length>0;
	}
}
}
