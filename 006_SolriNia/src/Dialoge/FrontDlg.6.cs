/*
 * Computes which parts of each window-front member's outline stay visible and which are hidden,
 * and assigns numbered tags to the infill panels of a front. The first method reads per-member
 * flags from the object, then handles each flagged member in turn: mullions, the sill, internal
 * transoms and the head. For each, it builds a rectangular frame around the member's line lists,
 * merges that frame with the panel outlines of the neighbouring cells, and splits the lines
 * against the merged region into VIS and HID lists in `erg`. The second method groups congruent
 * panel outlines per infill name into a temporary stack, numbers those groups by area, and writes
 * the results back under TAGGING. Both methods use nested `DataItem` directories addressed by key
 * paths; they do nothing when either argument is null.
 */
using System;
using System.Collections;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg : CplForm
	{

	    /// <summary>
	    /// Fills MULLION/SILL/TRANSOM/HEAD "VIS" and "HID" line lists in `erg` from their "VLL"
	    /// lists and the "FIELD i j PANEL" outlines already in `erg`, so panels must be computed
	    /// before this runs.
	    /// </summary>
	    public static void cpl_front_calc_ssg(DtaFilePointer obj, 
	                                          ref DataItem erg)
	    { 
	        if (obj == null || erg == null) return;

	        int nmullion = 0, ntransom = 0;
	        // Both counts become "internal members + 1", which is the number of columns or rows;
	        // for example, 2 internal mullions give nmullion = 3, so there are columns 0 to 2.
	        obj.lobjGet(new object[] {"MULLION", "INT", "NBR"}, ref nmullion);
	        nmullion++;
	        obj.lobjGet(new object[] {"TRANSOM", "INT", "NBR"},
	                         ref ntransom);
	        ntransom++;

	        // These flags say whether the front has a transom head or sill at all; they stay false
	        // when the value is not present.
	        bool trhead = false, trsill = false;
	        obj.lobjGet(new object[] {"TRANSOM", "HEAD", "NBR"},
	                         ref trhead);
	        obj.lobjGet(new object[] {"TRANSOM", "SILL", "NBR"},
	                         ref trsill);

	        // Index 0 and index n are the outer members: the left and right mullions, or the sill
	        // (0) and head (ntransom) for transoms; 1 to n-1 are the internal ones.
	        bool[]mullion_ssg = new bool[nmullion+1];
	        bool[]transom_ssg = new bool[ntransom+1];

	        bool s;
	        int ssg_ok = 1;

	        // A flag defaults to true when the read fails, because of the short-circuit; `ssg_ok`
	        // is reused across reads, but its stale value is only tested after a successful read.
	        s =  !obj.lobjGet(new object[] {"MULLION", "OUT", "SSG"},
	                         ref ssg_ok) || ssg_ok != 0;
	        mullion_ssg[0] = mullion_ssg[nmullion] = s;

	        s =  !obj.lobjGet(new object[] {"MULLION", "INT", "SSG"},
	                         ref ssg_ok) || ssg_ok != 0;
	        for (int i = 1; i < nmullion; i++) 
		        mullion_ssg[i] = s;

	        // The per-member DIFFER value can only switch off a member that is already flagged; it
	        // never switches an unflagged one on.
	        for (int i = 0; i <= nmullion; i++) {
		        if (mullion_ssg[i])
			        mullion_ssg[i] =  !obj.lobjGet(new object[] {"MULLION", "DIFFER", i, "SSG"},
					                        ref ssg_ok) || ssg_ok != 0;
	        }

	        transom_ssg[ntransom] = !obj.lobjGet(new object[] {"TRANSOM", "HEAD", "SSG"},
						        ref ssg_ok) || ssg_ok != 0;
	        transom_ssg[0] = !obj.lobjGet(new object[] {"TRANSOM", "SILL", "SSG"},
					        ref ssg_ok) || ssg_ok != 0;

	        s =  !obj.lobjGet(new object[] {"TRANSOM", "INT", "SSG"},
					        ref ssg_ok) || ssg_ok != 0;
	        for (int i = 1; i < ntransom; i++) 
		        transom_ssg[i] = s;

	        for (int i = 0; i <= ntransom; i++) {
		        if (transom_ssg[i]) 
			        transom_ssg[i] =  !obj.lobjGet(new object[] {"TRANSOM", "DIFFER", i, "SSG"}, 
					                        ref ssg_ok) || ssg_ok != 0;
	        }

	        // `gsspans` holds the panel outlines of the column or row collected last; each pass
	        // copies it to `work` before refilling it, so a member sees the cells on both sides.
	        Vertex3Array gsspans = new Vertex3Array();
        
	        for (int i = 0; i <= nmullion; i++) {
		        // A pass also runs when only the next mullion is flagged, because column i's
		        // panels must be collected to serve as `work` for mullion i+1.
		        if (!(mullion_ssg[i] || (i != nmullion && mullion_ssg[i+1])))
			        continue;
		        Vertex3Array work = new Vertex3Array (gsspans);
		        gsspans.setLogicalLength(0);

		        // i == nmullion is the right outer mullion, which has no column to its right.
		        if (i<nmullion) {
			        for (int j = 0; j < ntransom; j++) {
				        VertexArray fvl = new VertexArray();
				        // A cell with no panel of its own takes the panel of the base cell
				        // reported by `cpl_front_cell_base`, when that returns an index pair.
				        if (!erg.get(new object[] {"FIELD", i, j, "PANEL"}, ref fvl)) {
					        int[]basen = cpl_front_cell_base(obj, "FIELD", i, j);
					        if (basen.Length == 2) {
						        erg.get(new object[] {"FIELD", basen[0], basen[1], "PANEL"}, ref fvl);
					        }
				        }
				        if (fvl.len() > 0) {
					        gsspans.append(new Vertex2Array(fvl));
				        }
			        }
		        }

		        if (mullion_ssg[i]) {
			        Vertex2Array vls = new Vertex2Array();
			        if (erg.get(new object[] {"MULLION", i, "VLL"}, ref vls) && vls.len () != 0) {
				        // The two extent corners are widened to four rectangle points; for corners
				        // (0,0) and (50,2000) the list becomes (0,0),(50,0),(50,2000),(0,2000).
				        ArrayList extmax = Main.gVllExtmax (vls);
				        Point3dArray ext = new Point3dArray();
				        if (ext.fromArrayList(extmax) && ext.len() == 2) {
					        ext.insertAt(1, new Point3d(((Point3d)extmax[1]).x, ((Point3d)extmax[0]).y));
					        ext.append(new Point3d(((Point3d)extmax[0]).x, ((Point3d)extmax[1]).y));
					        VertexArray pl = new VertexArray();
					        pl.fromPoints(ext, true);
					        // The rectangle is offset by 10 and by 5, and both loops are combined
					        // into a two-loop region `pl2`.
					        VertexArray gspg = new VertexArray(pl);
					        gspg.offset(+10, true);
					        pl.offset(+5, true);
					        Vertex2Array pl2 = new Vertex2Array(gspg); 
					        pl2.append(pl);
	
					        Vertex3Array unionen = new Vertex3Array();
					        // Each successful union replaces `pl2` with only the first resulting
					        // region; a failed union leaves `pl2` unchanged.
					        for (int j = 0; j < work.len(); j++)
						        if (Main.gRegionUnion (pl2, work.getVertex2Array(j), ref unionen))
							        pl2 = unionen.getVertex2Array(0);
					
					        for (int j = 0; j < gsspans.len(); j++)
						        if (Main.gRegionUnion (pl2, gsspans.getVertex2Array(j), ref unionen))
							        pl2 = unionen.getVertex2Array(0);
					
					        VertexArray gspvis = new VertexArray();
					        VertexArray gsphid = new VertexArray();
					        // Each line list is split against the merged region, and the visible
					        // and hidden pieces of all lists are flattened into one list each for
					        // this mullion.
					        for (int j = 0; j < vls.len(); j++) {
						        Vertex2Array vis = new Vertex2Array();
						        Vertex2Array hid = new Vertex2Array();
						        if (Main.gVlHide (vls.getVertexArray(j), pl2, ref vis, ref hid)) {
							        for (int k = 0; k < vis.len(); k++)
								        gspvis.append(vis.getVertexArray(k));
							        for (int k = 0; k < hid.len(); k++)
								        gsphid.append(hid.getVertexArray(k));
						        }
					        }
					        erg.set(new object[] {"MULLION", i, "VIS"}, gspvis);
					        erg.set(new object[] {"MULLION", i, "HID"}, gsphid);
				        }
			        }
		        }
	        }
	        // `gsspans` is refilled with the bottom row (row 0), which the sill merges with and
	        // the first transom pass takes as `work`.
	        gsspans.setLogicalLength(0);
	        // The bottom row is only needed when the sill or the lowest internal transom (flag 1)
	        // is flagged.
	        if (transom_ssg[0] || transom_ssg[1]) {
		        for (int i = 0; i < nmullion; i++) {
			        VertexArray fvl = new VertexArray();
			        if (!erg.get(new object[] {"FIELD", i, 0, "PANEL"}, ref fvl)) {
				        int[]basen = cpl_front_cell_base(obj, "FIELD", i, 0);
				        if (basen.Length == 2) {
					        erg.get(new object[] {"FIELD", basen[0], basen[1], "PANEL"}, ref fvl);
				        }
			        }
			        if (fvl.len() > 0) {
				        gsspans.append(new Vertex2Array(fvl));
			        }
		        }
	        }
	        // Like the mullion and transom blocks, the sill is only handled when two corners came
	        // back.
	        if (trsill && transom_ssg[0]) {
		        // The sill line lists of all columns are gathered into one list, so that a single
		        // rectangle spans the whole sill.
		        Vertex2Array vll = new Vertex2Array();
		        for (int i = 0; i < nmullion; i++) {
			        Vertex2Array fvl = new Vertex2Array();
			        if (erg.get(new object[] {"SILL", i, "VLL"}, ref fvl)
			            && fvl.len() > 0)
				        vll.append(fvl);
		        }
		        ArrayList extmax = Main.gVllExtmax (vll);
		        Point3dArray ext = new Point3dArray();
		        if (ext.fromArrayList (extmax) && ext.len() == 2) {
		        ext.insertAt (1, new Point3d(((Point3d)extmax[1]).x, ((Point3d)extmax[0]).y));
		        ext.append (new Point3d(((Point3d)extmax[0]).x, ((Point3d)extmax[1]).y));
		        VertexArray pl = new VertexArray();
		        pl.fromPoints (ext, true);
		        VertexArray gspg = new VertexArray(pl);
		        gspg.offset (+10, true);
		        pl.offset (+5, true);
		        Vertex2Array pl2 = new Vertex2Array (gspg);
		        pl2.append (pl);
        
		        Vertex3Array unionen = new Vertex3Array();
		        // The sill merges only with the bottom-row panels.
		        for (int j = 0; j < gsspans.len(); j++)
			        if (Main.gRegionUnion (pl2, gsspans.getVertex2Array(j), ref unionen))
				        pl2 = unionen.getVertex2Array(0);
		        // Every column's sill lines are split against the same merged region.
		        for (int i = 0; i < nmullion; i++) {
			        Vertex2Array vls = new Vertex2Array(); 
			        if (!erg.get(new object[] {"SILL", i, "VLL"}, ref vls) || vls.len () == 0)
				        continue;
			        VertexArray vis = new VertexArray();
			        VertexArray hid = new VertexArray();
			        for (int j = 0; j < vls.len(); j++) {
				        Vertex2Array vi = new Vertex2Array();
				        Vertex2Array hi = new Vertex2Array();
				        if (!Main.gVlHide (vls.getVertexArray(j), pl2, ref vi, ref hi))
					        continue;
				        for (int k = 0; k < vi.len(); k++) 
					        vis.append(vi.getVertexArray(k));
				        for (int k = 0; k < hi.len(); k++)
					        hid.append(hi.getVertexArray(k));
			        }
			        erg.set(new object[] {"SILL", i, "VIS"}, vis);
			        erg.set(new object[] {"SILL", i, "HID"}, hid);
		        }
		        }
	        }

	        // Transom i lies between rows i and i+1, and its flag is index i+1. On the last pass,
	        // i+2 equals ntransom (the head flag), so a flagged head makes this loop collect the
	        // top row for the head block below.
	        for (int i = 0; i < ntransom-1; i++) {
		        if (!(transom_ssg[i+1] || transom_ssg[i+1+1]))
			        continue;
		        // `work` keeps the row below this transom before `gsspans` is refilled with the
		        // row above it.
		        Vertex3Array work = new Vertex3Array(gsspans);
		        gsspans.setLogicalLength(0);
		        for (int j = 0; j < nmullion; j++) {
			        VertexArray fvl = new VertexArray();
			        if (!erg.get(new object[] {"FIELD", j, i+1, "PANEL"}, ref fvl)) {
				        int[]basen = cpl_front_cell_base(obj, "FIELD", j, i+1);
				        if (basen.Length == 2) {
					        erg.get(new object[] {"FIELD", basen[0], basen[1], "PANEL"}, ref fvl);
				        }
			        }
			        if (fvl.len() > 0) {
				        gsspans.append(new Vertex2Array(fvl));
			        }
		        }
		
		        if (transom_ssg[i+1]) {
			        Vertex2Array vll = new Vertex2Array();
			        for (int j = 0; j < nmullion; j++) {
				        Vertex2Array fvl = new Vertex2Array();
				        // Transom line lists are keyed by column j and transom i; their pieces are
				        // joined so that one rectangle spans the whole transom.
				        if (erg.get(new object[] {"TRANSOM", j, i, "VLL"}, ref fvl)
					        && fvl.len() > 0)
					        vll.append(fvl);
			        }
			        ArrayList extmax = Main.gVllExtmax (vll);
			        Point3dArray ext = new Point3dArray();
			        // If no two corners are found, this transom is skipped; the rows already
			        // collected stay in `gsspans` for the next pass.
			        if (!ext.fromArrayList (extmax) || ext.len() != 2)
				        continue;
			
			        ext.insertAt (1, new Point3d(((Point3d)extmax[1]).x, ((Point3d)extmax[0]).y));
			        ext.append (new Point3d(((Point3d)extmax[0]).x, ((Point3d)extmax[1]).y));
			        VertexArray pl = new VertexArray();
			        pl.fromPoints (ext, true);
			        VertexArray gspg = new VertexArray(pl);
			        gspg.offset (+10, true);
			        pl.offset (+5, true);
			        Vertex2Array pl2 = new Vertex2Array(gspg);
			        pl2.append (pl);
			
			        Vertex3Array unionen = new Vertex3Array();
			        for (int j = 0; j < work.len(); j++)
				        if (Main.gRegionUnion (pl2, work.getVertex2Array(j), ref unionen))
					        pl2 = unionen.getVertex2Array(0);
			        // The frame is merged with the panels of the rows below and above the transom.
			        for (int j = 0; j < gsspans.len(); j++)
				        if (Main.gRegionUnion (pl2, gsspans.getVertex2Array(j), ref unionen))
					        pl2 = unionen.getVertex2Array(0);
			
			        for (int j = 0; j < nmullion; j++) {
				        Vertex2Array vls = new Vertex2Array();
				        if (!erg.get(new object[] {"TRANSOM", j, i, "VLL"}, ref vls) || vls.len () == 0)
					        continue;
				        VertexArray pgvis = new VertexArray();
				        VertexArray pghid = new VertexArray();
				
				        for (int k = 0; k < vls.len(); k++) {
					        Vertex2Array pollvis = new Vertex2Array();
					        Vertex2Array pollhid = new Vertex2Array();
					        if (!Main.gVlHide (vls.getVertexArray(k),pl2, ref pollvis, ref pollhid))
						        continue;
					        for (int l = 0; l < pollvis.len(); l++) 
						        pgvis.append(pollvis.getVertexArray(l));
					        for (int l = 0; l < pollhid.len(); l++)
						        pghid.append(pollhid.getVertexArray(l));
				        }
				        // VIS/HID are written per column segment of the transom, under the same
				        // keys as its VLL.
				        erg.set(new object[] {"TRANSOM", j, i, "VIS"}, pgvis);
				        erg.set(new object[] {"TRANSOM", j, i, "HID"}, pghid);
			        }
		        }
	        }

	        if (trhead && transom_ssg[ntransom]) {
		        // Panels of the cells that `cpl_front_cell_touches_head` returns are appended to
		        // whatever row `gsspans` still holds; each entry is a column/row index pair.
		        int[][]touches_handle = cpl_front_cell_touches_head(obj, erg);
		        for (int i = 0; i < touches_handle.Length; i++) {
			        VertexArray fvl = new VertexArray();
			        erg.get(new object[] {"FIELD", touches_handle[i][0], touches_handle[i][1], "PANEL"}, ref fvl);
			        if (fvl.len() > 0) 
				        gsspans.append(new Vertex2Array(fvl));
		        }
		        Vertex2Array vll = new Vertex2Array();
		        for (int i = 0; i < nmullion; i++) {
			        Vertex2Array fvl = new Vertex2Array();
			        if (erg.get(new object[] {"HEAD", i, "VLL"}, ref fvl) && fvl.len() > 0)
				        vll.append (fvl);
		        }
		        ArrayList extmax = Main.gVllExtmax (vll);
		        Point3dArray ext = new Point3dArray();
		        // Returning here only skips the head, because the head block is the last step.
		        if (!ext.fromArrayList(extmax) || ext.len() != 2) return;
		        ext.insertAt (1, new Point3d(((Point3d)extmax[1]).x, ((Point3d)extmax[0]).y));
		        ext.append (new Point3d(((Point3d)extmax[0]).x, ((Point3d)extmax[1]).y));
		        VertexArray pl = new VertexArray();
		        pl.fromPoints (ext, true);
		        VertexArray gspg = new VertexArray (pl);
		        gspg.offset (+10, true);
		        pl.offset (+5, true);
		        Vertex2Array pl2 = new Vertex2Array (gspg);
		        pl2.append (pl);
		
		        Vertex3Array unionen = new Vertex3Array();
		        for (int j = 0; j < gsspans.len(); j++)
			        if (Main.gRegionUnion (pl2, gsspans.getVertex2Array(j), ref unionen))
				        pl2 = unionen.getVertex2Array(0);
		
		        // Each column's head lines are split against the single merged head region.
		        for (int i = 0; i < nmullion; i++) {
			        Vertex2Array vls = new Vertex2Array();
			        if (!erg.get(new object[] {"HEAD", i, "VLL"}, ref vls) || vls.len () == 0)
				        continue;
			        VertexArray vis = new VertexArray();
			        VertexArray hid = new VertexArray();
			
			        for (int j = 0; j < vls.len(); j++) {
				        Vertex2Array visvl = new Vertex2Array(); 
				        Vertex2Array hidvl = new Vertex2Array();
				        if (!Main.gVlHide (vls.getVertexArray(j),pl2, ref visvl, ref hidvl))
					        continue;
				        for (int k = 0; k < visvl.len(); k++) 
					        vis.append(visvl.getVertexArray(k));
				        for (int k = 0; k < hidvl.len(); k++)
					        hid.append(hidvl.getVertexArray(k));
			        }
			        erg.set(new object[] {"HEAD", i, "VIS"}, vis);
			        erg.set(new object[] {"HEAD", i, "HID"}, hid);
		        }
	        }
	    }
	


	    /// <summary>
	    /// Assigns a tag to every field cell that has a named infill and a panel outline. It writes
	    /// TAGGING/FIELD/name/"FIELD i j"/TAG and one TAGGING/PANEL/name/tag entry for each
	    /// distinct outline shape.
	    /// </summary>
	    public static void cpl_front_panel_tagging(DtaFilePointer obj, 
	                                               ref DataItem erg)
	    {
	        if (obj == null || erg == null) return;

	        // Temporary stack: infill name → shape index → VL, A, U, NBR, FORM, optional PANEL,
	        // and later TAG.
	        DataItem tsubstack = new DataItem();

	        DataItem fields = obj.get("FIELD");
	        object[] tfields = new object[0];
	        if (fields != null && fields.isDir()) fields.getKeyList(ref tfields);
	        for (int tt = 0; tt < tfields.Length; tt++) {
			        // Only integer keys are cell indexes; other keys under FIELD are ignored.
			        if (tfields[tt].GetType() != typeof(int)) continue;
			        int i = (int)tfields[tt];
			        DataItem field = fields.get(i);
			        if (field == null || !field.isDir())  continue;
			        object[] tfield = new object[0];
			        field.getKeyList(ref tfield);
			        for (int tt1 = 0; tt1 < tfield.Length; tt1++) {
					        if (tfield[tt1].GetType() != typeof(int)) continue;
					        int j = (int)tfield[tt1];
					        DataItem infill = field.get(j);
					    if (infill == null || !infill.isDir()) continue;

			        	    string name = "";
				            VertexArray vl = new VertexArray();
				            // Cells without an infill name or a panel outline get no tag.
				            if (!obj.get(new object[] {"FIELD", i, j, "INFILL", "NAME"}, ref name) 
						            || name.Length <= 0
				                    || !erg.get(new object[] {"FIELD", i, j, "PANEL"}, ref vl) 
						            || vl.len() <= 0)
						            continue; // do not tag!
				            Point3d min = new Point3d();
				            Point3d max = new Point3d();
				            // Moving the outline so that its extent minimum sits at the origin
				            // lets identical shapes at different positions compare equal in
				            // `gVlEqual`.
				            if (vl.extents (ref min, ref max))
					            vl.move ((min.asVector()).scale (-1));
				            Ename pe = new Ename();
				            obj.get(new object[] {"FIELD", i, j, "INFILL", "OBJ"}, ref pe);
				            int? itag = null;
				            object[] keys = new object[0];
				            if (tsubstack.get(name) != null && tsubstack.get(name).isDir()) tsubstack.get(name).getKeyList(ref keys);
				            // The first stored shape of the same name whose outline is equal
				            // supplies the index.
				            for (int k = 0; k < keys.Length; k++) {
					            if (keys[k].GetType() != typeof(int)) continue;
					            VertexArray vlref = new VertexArray();
					            if (!tsubstack.get(new object[] {name, keys[k], "VL"}, ref vlref) 
							            || vlref.len() <= 0 
							            || !Main.gVlEqual (vl, vlref))
						            continue;
					            itag = (int)keys[k];
					            break;
				            }
				            // A new shape gets the highest integer key + 1; keys 0, 1 and 3 give
				            // 4, and an empty name directory gives 0.
				            if (!itag.HasValue) {
					            itag = -1;
					            for (int k = 0; k < keys.Length; k++) {
						            if (keys[k].GetType() != typeof(int)) continue;
						            int t = (int)keys[k];
						            if (t <= itag) continue;
						            itag = (int)keys[k];
					            }
					            itag = (int?)(itag + 1);

					            // FORM is "(" for a bulged outline, "/" for a slanted one, and
					            // empty otherwise; bulge is tested first.
					            string form = (cpl.g_vl_bulgp(vl) ? "(" : cpl.g_vl_slantp(vl) ? "/" : "");
					            double? acttpsubareasub = null;
					            if (vl.len() > 0) {
						            Statics fstat = new Statics();
						            // The area stays null when the statics cannot be computed from
						            // the points sampled at 0.01.
						            if (Main.gPlStatics(vl.pts(true, 0.01), ref fstat))
							            acttpsubareasub = fstat.fl;
					            }

					            tsubstack.set(new object[] {name, itag.Value, "VL"}, vl);
					            tsubstack.set(new object[] {name, itag.Value, "A"}, acttpsubareasub);
					            tsubstack.set(new object[] {name, itag.Value, "U"}, vl.geomLength());
					            tsubstack.set(new object[] {name, itag.Value, "NBR"}, 0);
					            tsubstack.set(new object[] {name, itag.Value, "FORM"}, form);

					            if (!Ename.isNullOrEmpty(pe))
						            tsubstack.set(new object[] {name, itag.Value, "PANEL"}, pe);

				            }

				            {
					            // NBR counts how many cells use this shape; new shapes start at 0,
					            // so their first cell makes it 1.
					            int un = 0;
					            tsubstack.get(new object[] {name, itag.Value, "NBR"}, ref un);
					            tsubstack.set(new object[] {name, itag.Value, "NBR"}, un + 1);
				            }

				            // The cell key is text, for example "FIELD 2 0"; IDX is a temporary
				            // index that is replaced by TAG below.
				            string d = "FIELD " + i + " " + j;
				            erg.set(new object[] {"TAGGING", "FIELD", name, d, "IDX"}, itag);
		    }
		}

		// When no cell was tagged, nothing under TAGGING is written.
		if (erg.get (new object[] {"TAGGING", "FIELD"}) == null) return;

		string range = "";
		obj.lobjGet(new object[] {"SETTING", "LDR", "PANEL", "RANGE"}, ref range);

		object[] tkeystackat1 = new object[0];
		tsubstack.getKeyList(ref tkeystackat1);
		Array.Sort (tkeystackat1);
		// Tag numbers start at 1 and keep counting across infill names, unless the RANGE setting
		// is "INFILL".
		int i_fps = 1;
		for (int tt = 0; tt < tkeystackat1.Length; tt++) {
			CplMap<double, System.Collections.Generic.List<object>> lst = new CplMap<double, System.Collections.Generic.List<object>>();
			object[]tkeystack2 = new object[0];
			tsubstack.get(tkeystackat1[tt]).getKeyList(ref tkeystack2);
			for (int tt1 = 0; tt1 < tkeystack2.Length; tt1++) {
				double area = 0.0;
				// A shape without a readable area is grouped under 0.0.
				tsubstack.get(new object[] {tkeystackat1[tt], tkeystack2[tt1], "A"}, ref area);
				if (!lst.ContainsKey(area))
					lst.Add(area, new System.Collections.Generic.List<object>());

                lst[area].Add(tkeystack2[tt1]);
			}

			i_fps = (range == "INFILL") ? 1: i_fps;
			// Area groups are walked from the last map entry to the first. If the keys are kept in
			// ascending order, shapes 0, 1 and 2 with areas 2, 5 and 2 get tags 1 for shape 1,
			// then 2 and 3 for shapes 0 and 2.
			for (int i = 0; i < lst.Count; i++) {
				for (int j = 0; j < lst.Values[lst.Count - 1 - i].Count; j++)
					tsubstack.set(new object[] {tkeystackat1[tt], lst.Values[lst.Count - 1 - i][j], "TAG"}, i_fps++);
			}
		}

		object[] tkeystack3 = new object[0];
		erg.get (new object[] {"TAGGING", "FIELD"}).getKeyList(ref tkeystack3);
		// Each field entry's temporary IDX is looked up in the stack to get its TAG.
		for (int tt = 0; tt < tkeystack3.Length; tt++) {
			object[]tkeystack4 = new object[0];
			erg.get(new object[] {"TAGGING", "FIELD", tkeystack3[tt]}).getKeyList(ref tkeystack4);
			for (int tt1 = 0; tt1 < tkeystack4.Length; tt1++) {
				int ifin = 0;
				erg.get(new object[] {"TAGGING", "FIELD", tkeystack3[tt], tkeystack4[tt1], "IDX"}, ref ifin);
				int tag = 0;
				tsubstack.get(new object[] {tkeystack3[tt], ifin, "TAG"}, ref tag);
				erg.set(new object[] {"TAGGING", "FIELD", tkeystack3[tt], tkeystack4[tt1], "TAG"}, tag);
				// Setting IDX to null removes the temporary index from the result.
				erg.set(new object[] {"TAGGING", "FIELD", tkeystack3[tt], tkeystack4[tt1], "IDX"}, null);
			}
		}

		object[] tkeystack5 = new object[0];
		tsubstack.getKeyList(ref tkeystack5);
		for (int i = 0; i < tkeystack5.Length; i++) {
			object[]tkeystack6 = new object[0];
			tsubstack.get(tkeystack5[i]).getKeyList(ref tkeystack6);
			// Shape data is copied into TAGGING/PANEL under the tag number instead of the internal
			// index.
			for (int j = 0; j < tkeystack6.Length; j++) {
				int tag = 0;
				tsubstack.get(new object[] {tkeystack5[i], tkeystack6[j], "TAG"}, ref tag);
				string[]keys = {"NBR", "FORM", "A", "U", "VL", "PANEL"};
				for (int jj = 0; jj < keys.Length; jj++)
					erg.set(new object[] {"TAGGING", "PANEL", tkeystack5[i], tag, keys[jj]}, tsubstack.get(new object[] {tkeystack5[i], tkeystack6[j], keys[jj]}));
			}
		}

		object[] tkeystack7 = new object[0];
		erg.get (new object[] {"TAGGING", "PANEL"}).getKeyList(ref tkeystack7);
		for (int i = 0; i < tkeystack7.Length; i++) {
			// Each name's panel directory is replaced by its sorted form.
			erg.set (new object[] {"TAGGING", "PANEL", tkeystack7[i]}, erg.get (new object[] {"TAGGING", "PANEL", tkeystack7[i]}).sort ());
		}
    }

	}
}
