/*
 * Lays out the steps of one stair segment with distorted (turned) steps. It reads the defaults and
 * the segment's data, then splits the walk line into the number of parts that cpl_stair_calc_s1
 * reports. For each part it picks two side-line points, MP1 and MP2, and passes them with the
 * walk-line points PX1 and PX2 to cpl_stair_calc_step_data. Each result is stored under STEP in
 * erg. cpl_stair_calc_course_incision runs first and decides how many start and end steps bend
 * toward an incision vertex. The LIN, P4 and P2 branches differ only in how they choose MP1 and
 * MP2.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Dialoge
{

public partial class StairDlg : SolriNia.Basics.CplForm
{	// Treppe
	/// <summary>
	/// Returns false only when obj or erg is null or segment c is not a directory. Every other path
	/// returns true, including a ctype that none of the branches handles, which leaves only PROP in
	/// erg. STEP 0 is an optional riser-only front step, and STEP i+1 belongs to walk-line part i.
	/// </summary>
	public static bool cpl_stair_calc_course_distort(DtaFilePointer obj, ref DataItem erg,
		int c)
	{	// berechnet den Lauf der Stufen ohne Trittstufenbestimmung
		// Eingabedaten sind gemaess :SI_STAIR (fuer eine scode)
		if(obj == null || erg == null) return false;
		string ctype	= cpl_stair_segment_ctype(obj, c);
		string method	= "";
		// EVOLUTE is delegated only for P4 and P2; a LIN segment always runs the code below.
		obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "METHOD" }, ref	method);
		if(method == "EVOLUTE" && (ctype == "P4" || ctype == "P2"))
		return cpl_stair_calc_course_evolute(obj, ref erg, c);
		DataItem cobj	= obj.get(new object[] { "C", c });
		if(cobj == null || !cobj.isDir()) return false;
		double	height	= 0;
		bool a_start	= false;
		bool a_end		= false;
		cobj.get("HEIGHT", ref height);
		string s	= "";
		string e	= "";
		// A step value of "A" sets the flag. An A start makes step 1 start at height 0 and drops
		// STEP 0, and an A end removes the last step's closing riser.
		a_start		= cobj.get(new string[] { "START", "STEP" }, ref	s) && s == "A";
		a_end		= cobj.get(new string[] { "END", "STEP" }, ref	e) && e == "A";
		double a_min	= 0.0;
		double a_max	= 0.0;
		double s_min	= 0.0;
		double s_max	= 0.0;
		double s_radial	= 0.0;
		double s_dist	= 0.0;
		bool s_incl		= false;
		double s_thick	= 0.0;
		obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MIN" }, ref	a_min);
		obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MAX" }, ref	a_max);
		obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MIN" }, ref	s_min);
		obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MAX" }, ref	s_max);
		// A RADIAL value on the segment overrides the default one; it caps the fillet radius of
		// the P4 and P2 landings.
		if(!cobj.get(new string[] { "DISTORT", "RADIAL" }, ref	s_radial))
		obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "RADIAL" }, ref	s_radial);
		obj.lobjGet(new string[] { "DEFAULT", "STEP", "U" }, ref	s_dist);
		obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref	s_incl);
		obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_THICK" }, ref	s_thick);
		double offset	= s_incl ? s_dist + s_thick : s_dist;
		VertexArray va_left		= new VertexArray();
		VertexArray va_right	= new VertexArray();
		VertexArray way			= new VertexArray();
		Vertex vx_incision_start	= new Vertex();
		Vertex vx_incision_end		= new Vertex();
		erg.get(new string[] { "LEFT", "VL" }, ref	va_left);
		erg.get(new string[] { "RIGHT", "VL" }, ref	va_right);
		Vertex2Array v2a_walk = new Vertex2Array();
		// Only the first array of WALK becomes the walk line; if WALK is missing or empty, way
		// stays empty.
		if(erg.get("WALK", ref	v2a_walk) && v2a_walk.len() > 0) way = v2a_walk.getVertexArray(0);
		// A null incision vertex means there is no incision at that end, so its count stays 0.
		if(!erg.get(new string[] { "INCISION", "START", "VX" }, ref	vx_incision_start))
		vx_incision_start	= null;
		if(!erg.get(new string[] { "INCISION", "END", "VX" }, ref	vx_incision_end))
		vx_incision_end		= null;
		// This template is reused for every step. The keys set here stay fixed, while PX1, PX2,
		// MP1, MP2 and IS_RISER_END are rewritten in the loops.
		DataItem seg	= new DataItem();
		seg.set("LEFT", va_left);
		seg.set("RIGHT", va_right);
		seg.set("S_THICK", s_thick);
		seg.set("U", s_dist);
		seg.set("OFFSET", offset);
		seg.set("IS_A_START", a_start);
		seg.set("IS_A_END", a_end);
		// tmp supplies A (the step length, also used for the incisions), NA (the number of
		// walk-line parts) and S (the rise added per step); the whole item is kept as PROP.
		DataItem tmp		= cpl_stair_calc_s1(c, height, way, s_max, s_min, a_max,
			a_min, a_start, a_end);
		int nr	= 0;
		int no	= 0;
		double al	= 0.0;
		double sl	= 0.0;
		tmp.get("N", ref	nr);
		tmp.get("A", ref	al);
		tmp.get("NA", ref	no);
		tmp.get("S", ref	sl);
		erg.set("PROP", tmp);
		seg.set("A", al);
		seg.set("IS_RISER_END", true);
		Vertex2Array parts	= cpl.g_vl_divide1(new VertexArray(way), no);
		int incision_start_n	= 0;
		int incision_end_n		= 0;
		bool incision_start_s	= false;
		bool incision_end_s		= false;
		double incision_start_d	= 0.0;
		double incision_end_d	= 0.0;
		// Without incision vertices the counts stay 0, so the incision branches below are skipped.
		cpl_stair_calc_course_incision(obj, way, vx_incision_start, vx_incision_end,
			al, ref incision_start_n, ref incision_end_n, ref incision_start_s,
			ref incision_end_s, ref incision_start_d, ref incision_end_d);
		// Linierung
		if(ctype == "LIN")
		{	// L A U F
			// Example with sl 180 and no A start: STEP 0 gets 0 and steps 1, 2, 3 get 180, 360,
			// 540; with an A start, step 1 gets 0.
			double h;
			if(a_start)
			h	= 0.0;
			else
			h	= sl;
			DataItem step	= null;
			for(int i = 0; i < parts.len(); i++)
			{	// Auftreffpunkte der Stufenkante(n) fuer die Stufengeometrie
				VertexArray wpart	= parts.getVertexArray(i);
				Point3d p1			= wpart.getVertex(0).p1;
				Point3d p2			= wpart.getVertex(-1).p2;
				seg.set("PX1", p1);
				seg.set("PX2", p2);
				// The default edge points are what lotp gives for p1 and p2 on the first vertex of
				// the left line.
				Point3d mp1			= va_left.getVertex(0).lotp(p1);
				Point3d mp2			= va_left.getVertex(0).lotp(p2);
				// The first incision_start_n steps are placed along the incision side at multiples
				// of incision_start_d, and the side line's last point is used when pointAtDist
				// fails. Example: n 3 and d 116.7 give 0/116.7, 116.7/233.3 and 233.3/default.
				if(i < incision_start_n)
				{	// Einschnitt Anfangsstufe(n)
					if(!(incision_start_s ? va_left : va_right).pointAtDist(ref	mp1,
						i * incision_start_d))
					mp1	= (incision_start_s ? va_left :
						va_right).getVertex(-1).p2;
					// The back point of the last incised start step keeps its lotp default.
					if(i + 1 < incision_start_n)
						if(!(incision_start_s ? va_left :
							va_right).pointAtDist(ref	mp2,
							(i + 1) * incision_start_d))
						mp2	= (incision_start_s ? va_left :
							va_right).getVertex(-1).p2;
				}
				else if(no - 1 - i - 1 < incision_end_n && incision_end_n > 0)
				{
					// Einschnitt Endstufe(n)
					if(no - 1 - i < incision_end_n)
						if(!(incision_end_s ? va_left :
							va_right).reverse().pointAtDist(ref	mp1,
							(no - i) * incision_end_d))
						mp1	= (incision_end_s ? va_left :
							va_right).getVertex(0).p1;
					if(!(incision_end_s ? va_left :
						va_right).reverse().pointAtDist(ref	mp2,
						(no - 1 - i) * incision_end_d))
					mp2	= (incision_end_s ? va_left :
						va_right).getVertex(0).p1;
				}
				seg.set("MP1", mp1);
				seg.set("MP2", mp2);
				// Only the last step of an A end loses its riser; seg is not used afterwards, so
				// the flag needs no reset.
				if(i == no - 1 && a_end)
				seg.set("IS_RISER_END", false);
				// IS_RISER_START_ONLY is set on a copy so that it reaches STEP 0 only, not the
				// template used for later steps.
				if(i == 0 && !a_start)
				{	// bei einer Drehstufe stellt sich die Vorderkante zweiseitig
					// abweichend zur MP1-MP2 dar
					DataItem f_seg	= new DataItem(seg);
					f_seg.set("IS_RISER_START_ONLY", true);
					if((step = cpl_stair_calc_step_data(f_seg)) != null)
					{
						erg.set(new object[] { "STEP", 0 }, step);
						erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
					}
				}
				// When the result is null, STEP i+1 stays unset but h still advances, so later
				// heights keep matching their index.
				if((step = cpl_stair_calc_step_data(seg)) != null)
				{
					erg.set(new object[] { "STEP", i + 1 }, step);
					erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, h);
				}
				h	+= sl;
				double a1	= 0.0;
				if(step != null && (step.get("A1", ref a1) || step.get("A2", ref a1)))
				erg.set(new object[] { "STEP", i + 1, "IS_DISTORT" }, true);
			}
		}
		else if(ctype == "P4")
		{	// L A U F (Podestversatz beim P4-Segment)
			// The SIDE of the lowest sorted SEGM key picks the lines: "R" makes the right line
			// inner_va and the left line tmp_va, and any other value swaps them.
			string side	= "";
			object[] segms	= new object[] { };
			if(obj.dir(new object[] { "C", c, "SEGM" }, ref	segms) && segms.Length > 0)
			{
				Array.Sort<object>(segms);
				obj.get(new object[] { "C", c, "SEGM", segms[0], "SIDE" }, ref	side);
			}
			VertexArray tmp_va	= new
				VertexArray((side == "R" ? va_left : va_right));
			Vertex blv	= null;
			Vertex trv	= null;
			Point3d tr_p	= null;
			VertexArray inner_va	= new
				VertexArray((side == "R" ? va_right : va_left));
			// The fillet radius is s_radial, capped by the bulgLen of inner_va's first two
			// vertices; tr_p is the center of vertex 1 of the filleted line.
			double bulg	= Math.Min(s_radial, Math.Min(inner_va.getVertex(0).bulgLen(),
				inner_va.getVertex(1).bulgLen()));
			VertexArray tmp2	= Main.gVlFillet(inner_va, bulg);
			tr_p	= tmp2.getVertex(1).center();
			// blv runs from the walk line's start to the lotp foot of the fillet's first vertex
			// end, and trv from the lotp foot of the last fillet vertex start to the walk line's
			// end.
			blv		= new Vertex(way.getVertex(0).p1,
				way.getVertex(0).lotp(tmp2.getVertex(0).p2));
			trv		= new Vertex(way.getVertex(-1).lotp(tmp2.getVertex(-1).p1), 
				way.getVertex(-1).p2);
			double h	= a_start ? 0.0 : sl;
			DataItem step	= null;
			for(int i = 0; i < parts.len(); i++)
			{	// Auftreffpunkte der Stufenkante(n) fuer die Stufengeometrie
				// (analog < P4)
				VertexArray wpart	= parts.getVertexArray(i);
				Point3d p1			= wpart.getVertex(0).p1;
				Point3d p2			= wpart.getVertex(-1).p2;
				seg.set("PX1", p1);
				seg.set("PX2", p2);
				Point3d mp1			= tmp_va.getVertex(0).lotp(p1);
				Point3d mp2			= tmp_va.getVertex(0).lotp(p2);
				// Incisions work as in LIN, except that the extra end step takes MP1 from tmp_va's
				// last vertex.
				if(i < incision_start_n)
				{	// Einschnitt Anfangsstufe(n)
					if(!(incision_start_s ? va_left :
						va_right).pointAtDist(ref	mp1, i *
						incision_start_d))
					mp1	= (incision_start_s ? va_left :
						va_right).getVertex(-1).p2;
					if(i + 1 < incision_start_n)
						if(!(incision_start_s ? va_left :
							va_right).pointAtDist(ref	mp2,
							(i + 1) * incision_start_d))
						mp2	= (incision_start_s ? va_left :
							va_right).getVertex(-1).p2;
				}
				else if(no - 1 - i - 1 < incision_end_n && incision_end_n > 0)
				{	// Einschnitt Endstufe(n)
					if(no - 1 - i < incision_end_n)
					{
						if(!(incision_end_s ? va_left :
							va_right).reverse().pointAtDist(ref	mp1,
							(no - i) * incision_end_d))
						mp1	= (incision_end_s ? va_left :
							va_right).getVertex(0).p1;
					}
					else
					mp1	= tmp_va.getVertex(-1).lotp(p1);
					if(!(incision_end_s ? va_left :
						va_right).reverse().pointAtDist(ref	mp2,
						(no - 1 - i) * incision_end_d))
					mp2	= (incision_end_s ? va_left :
						va_right).getVertex(0).p1;
				}
				else
				{	// zweiseitiges Konus-Podest bestimmen
					// Checked in order: a step wholly in blv keeps its defaults, and one wholly in
					// trv uses tmp_va's last vertex. A step starting in blv ends at tr_p, one
					// ending in trv starts at tr_p, and all others fan around tr_p.
					if(blv.isPoint(p1) && blv.isPoint(p2)) { }
					else if(trv.isPoint(p1) && trv.isPoint(p2))
					{
						mp1	= tmp_va.getVertex(-1).lotp(p1);
						mp2	= tmp_va.getVertex(-1).lotp(p2);
					}
					else if(blv.isPoint(p1))
					mp2	= tr_p;
					else if(trv.isPoint(p2))
					{
						mp1	= tr_p;
						mp2	= tmp_va.getVertex(-1).lotp(p2);
					}
					else mp1	= mp2	= tr_p;
				}
				seg.set("MP1", mp1);
				seg.set("MP2", mp2);
				if(i == no - 1 && a_end)
				seg.set("IS_RISER_END", false);
				if(i == 0 && !a_start)
				{	// bei einer Drehstufe stellt sich die Vorderkante zweiseitig
					// abweichend zur MP1-MP2 dar
					DataItem f_seg	= new DataItem(seg);
					f_seg.set("IS_RISER_START_ONLY", true);
					if((step = cpl_stair_calc_step_data(f_seg)) != null)
					{
						erg.set(new object[] { "STEP", 0 }, step);
						erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
					}
				}
				if((step = cpl_stair_calc_step_data(seg)) != null)
				{
					erg.set(new object[] { "STEP", i + 1 }, step);
					erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, h);
				}
				h	+= sl;
				double a1	= 0.0;
				if(step != null && (step.get("A1", ref a1) || step.get("A2", ref a1)))
				erg.set(new object[] { "STEP", i + 1, "IS_DISTORT" }, true);
			}
		}
		else if(ctype == "P2")
		{	// L A U F (Podestwenden beim P2-Segment)
			string side	= "";
			object[] segms	= new object[] { };
			if(obj.dir(new object[] { "C", c, "SEGM" }, ref	segms) && segms.Length > 0)
			{
				Array.Sort<object>(segms);
				obj.get(new object[] { "C", c, "SEGM", segms[0], "SIDE" }, ref	side);
			}
			VertexArray tmp_va	= new
				VertexArray((side == "R" ? va_left : va_right));
			Vertex blv	= null;
			Vertex mlv	= null;
			Vertex trv	= null;
			VertexArray bla	= null;
			VertexArray tra	= null;
			Point3d bl_p	= null;
			Point3d tr_p	= null;
			VertexArray inner_va	= new
				VertexArray((side == "R" ? va_right : va_left));
			double bulg	= s_radial;
			double dist	= s_radial;
			if(cobj.get(new object[] { "SEGM", 0, "LEN", "I" }, ref	dist) &&
				dist < bulg)
			bulg	= dist;
			if(cobj.get(new object[] { "SEGM", 1, "LEN", "I" }, ref	dist) &&
				0.5 * dist < bulg)
			bulg	= 0.5 * dist;	// zweiter Bogen bei jedem B-Segment
			if(cobj.get(new object[] { "SEGM", 2, "LEN", "I" }, ref	dist) &&
				dist < bulg)
			bulg	= dist;
			// The arc centers come from fillet vertices 1 and 3; the straight ends of vertices 0,
			// 2 and the last one give the walk-line spans blv, mlv and trv through lotp.
			VertexArray tmp2	= Main.gVlFillet(inner_va, bulg);
			bl_p	= tmp2.getVertex(1).center();
			tr_p	= tmp2.getVertex(3).center();
			blv		= new Vertex(way.getVertex(0).p1,
				way.getVertex(0).lotp(tmp2.getVertex(0).p2));
			mlv		= new Vertex(way.getVertex(2).lotp(tmp2.getVertex(2).p1),
				way.getVertex(2).lotp(tmp2.getVertex(2).p2));
			trv		= new Vertex(way.getVertex(-1).lotp(tmp2.getVertex(-1).p1), 
				way.getVertex(-1).p2);
			// bla and tra are the walk-line stretches between those spans.
			bla	= Main.gVlCut(way, blv.p2, mlv.p1);
			tra	= Main.gVlCut(way, mlv.p2, trv.p1);
			double h	= a_start ? 0.0 : sl;
			DataItem step	= null;
			for(int i = 0; i < parts.len(); i++)
			{	// Auftreffpunkte der Stufenkante(n) fuer die Stufengeometrie
				// (analog < P4)
				VertexArray wpart	= parts.getVertexArray(i);
				Point3d p1			= wpart.getVertex(0).p1;
				Point3d p2			= wpart.getVertex(-1).p2;
				seg.set("PX1", p1);
				seg.set("PX2", p2);
				Point3d mp1			= tmp_va.getVertex(0).lotp(p1);
				Point3d mp2			= tmp_va.getVertex(0).lotp(p2);
				if(i < incision_start_n)
				{	// Einschnitt Anfangsstufe(n)
					if(!(incision_start_s ? va_left :
						va_right).pointAtDist(ref	mp1, i * incision_start_d))
					mp1	= (incision_start_s ? va_left :
						va_right).getVertex(-1).p2;
					if(i + 1 < incision_start_n)
						if(!(incision_start_s ? va_left :
							va_right).pointAtDist(ref	mp2,
							(i + 1) *
							incision_start_d))
						mp2	= (incision_start_s ? va_left :
							va_right).getVertex(-1).p2;
				}
				else if(no - 1 - i - 1 < incision_end_n && incision_end_n > 0)
				{	// Einschnitt Endstufe(n)
					if(no - 1 - i < incision_end_n)
					{
						if(!(incision_end_s ? va_left :
							va_right).reverse().pointAtDist(ref	mp1,
							(no - i) * incision_end_d))
						mp1	= (incision_end_s ? va_left :
							va_right).getVertex(0).p1;
					}
					else
					mp1	= tmp_va.getVertex(-1).lotp(p1);
					if(!(incision_end_s ? va_left :
						va_right).reverse().pointAtDist(ref	mp2,
						(no - 1 - i) * incision_end_d))
					mp2	= (incision_end_s ? va_left :
						va_right).getVertex(0).p1;
				}
				else
				{	// zweiseitiges Konus-Podest bestimmen
					// The first match wins, so a step starting in blv is caught before the bla
					// tests. Steps in mlv use tmp_va's vertex 1, steps in bla or tra collapse onto
					// bl_p or tr_p, and an unmatched step keeps the defaults from tmp_va's first
					// vertex.
					if(blv.isPoint(p1) && blv.isPoint(p2)) { }
					else if(mlv.isPoint(p1) && mlv.isPoint(p2))
					{
						mp1	= tmp_va.getVertex(1).lotp(p1);
						mp2	= tmp_va.getVertex(1).lotp(p2);
					}
					else if(trv.isPoint(p1) && trv.isPoint(p2))
					{
						mp1	= tmp_va.getVertex(-1).lotp(p1);
						mp2	= tmp_va.getVertex(-1).lotp(p2);
					}
					else if(blv.isPoint(p1)) mp2	= bl_p;
					else if(bla.isPoint(p1) && bla.isPoint(p2)) mp1	= mp2	= bl_p;
					else if(bla.isPoint(p1) && mlv.isPoint(p2))
					{
						mp1	= bl_p;
						mp2	= tmp_va.getVertex(1).lotp(p2);
					}
					else if(mlv.isPoint(p1) && tra.isPoint(p2))
					{
						mp1	= tmp_va.getVertex(1).lotp(p1);
						mp2	= tr_p;
					}
					else if(tra.isPoint(p1) && tra.isPoint(p2)) mp1	= mp2	= tr_p;
					else if(trv.isPoint(p2))
					{
						mp1	= tr_p;
						mp2	= tmp_va.getVertex(-1).lotp(p2);
					}
				}
				seg.set("MP1", mp1);
				seg.set("MP2", mp2);
				if(i == no - 1 && a_end)
				seg.set("IS_RISER_END", false);
				if(i == 0 && !a_start)
				{	// bei einer Drehstufe stellt sich die Vorderkante zweiseitig
					// abweichend zur MP1-MP2 dar
					DataItem f_seg	= new DataItem(seg);
					f_seg.set("IS_RISER_START_ONLY", true);
					if((step = cpl_stair_calc_step_data(f_seg)) != null)
					{
						erg.set(new object[] { "STEP", 0 }, step);
						erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
					}
				}
				if((step = cpl_stair_calc_step_data(seg)) != null)
				{
					erg.set(new object[] { "STEP", i + 1 }, step);
					erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, h);
				}
				h	+= sl;
				double a1	= 0.0;
				if(step != null)
				{
					if(step.get("A1", ref a1) || step.get("A2", ref a1))
					erg.set(new object[] { "STEP", i + 1, "IS_DISTORT" }, true);
				}
			}
		}
		return true;	// Ausstieg -------------------------------------------------
	}
	/// <summary>
	/// For each end with an incision vertex, finds the number of steps n that absorb the incision
	/// depth d, the spacing of their edges on the side line, and the side flag (true selects
	/// va_left in the caller). Each incised step gives up d/n, and n is the smallest count that
	/// keeps this at most a - A_MIN.
	/// </summary>
	private static void cpl_stair_calc_course_incision(DtaFilePointer obj, VertexArray way,
		Vertex vx_incision_start, Vertex vx_incision_end, double a, ref int
		incision_start_n,
		ref int incision_end_n, ref bool incision_start_s, ref bool incision_end_s,
		ref double incision_start_d, ref double incision_end_d)
	{
		if(obj == null) return;
		if(vx_incision_start != null || vx_incision_end != null)
		{
			// This starts at 100.0 unless lobjGet supplies the DISTORT default.
			double a_min	= 100.0;
			obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "A_MIN" }, ref a_min);
			if(vx_incision_start != null)
			{
				// The depth is the y offset from the walk line's start. A negative offset from p2
				// selects the left side, and the depth is then taken from p1.
				double d	= vx_incision_start.p2.y - way.getVertex(0).p1.y;
				incision_start_s	= d < 0;
				if(incision_start_s)
				d	= vx_incision_start.p1.y - way.getVertex(0).p1.y;
				// Example: a 250, A_MIN 100 and d 400 give n = ceil(400 / 150) = 3 and spacing
				// (750 - 400) / 3 = 116.7, so each step is 133.3 shorter at the side.
				incision_start_n	= (int)Math.Ceiling(d / (a - a_min));
				incision_start_d	= (incision_start_n * a - d) / incision_start_n;
			}
			if(vx_incision_end != null)
			{
				// If the lotp foot of p1 does not lie on the walk line's last vertex, the left
				// side is selected and p2 is used; d is its distance from the walk line's end.
				Point3d p	= way.getVertex(-1).lotp(vx_incision_end.p1);
				incision_end_s	= !way.getVertex(-1).isPoint(p);
				if(incision_end_s) p	= way.getVertex(-1).lotp(vx_incision_end.p2);
				double d	= way.getVertex(-1).p2.distanceTo(p);
				incision_end_n	= (int)Math.Ceiling(d / (a - a_min));
				incision_end_d	= (incision_end_n * a - d) / incision_end_n;
			}
		}
	}
}
}
