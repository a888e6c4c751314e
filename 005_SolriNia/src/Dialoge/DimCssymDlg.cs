/*
 * Builds the stored parameter set for a cross-section symbol and draws a preview of its frame
 * shape. dimCssymInit looks for a parameter item under several config keys and fills each missing
 * value from defaults, layer lookups or drawing variables. It writes the resolved values back and
 * stores the item under "*CSSYM*", so the next call finds it first. ldrFrameImage reads FRAME,
 * BASELINE and CMODE from such an item, builds outline vertex lists for the frame code, draws them
 * into the image and zooms to fit. The item passed between them is the only link; neither method
 * touches a field.
 */
using System;
using System.Linq;

using Cpl_Net;

using SolriNia.Basics;
using SolriNia.Controls;


using DataItem         = Cpl_Net.DataItem;
using Main             = Cpl_Net.Main;
using Point3d          = Cpl_Net.Point3d;
using Vertex           = Cpl_Net.Vertex;
using VertexArray      = Cpl_Net.VertexArray;
using Vertex2Array     = Cpl_Net.Vertex2Array;
using Color            = Cpl_Net.Color;


namespace SolriNia.Dialoge
{
	public partial class DimCssymDlg :  CplForm
	{

		#region DIMCSSYM

		/// <summary>
		/// Returns the same item it stores. An item is found under "*CSSYM*" first, then the
		/// {"*ATH_OBJ_PROP*","*CSSYM*"} path, then {"*ATH_OBJ_PROP*","CSSYM"}. When none exists, a
		/// new item is started, carrying ANNOSCALE from config if that key is set.
		/// </summary>
		private DataItem dimCssymInit ()
		{
			// is_acad comes from LDR_HIDE and decides, near the end, whether fill flags of 1 are
			// turned off.
			bool is_acad = false;
			Main.cfgGet("LDR_HIDE", ref is_acad);

			DataItem parm = Main.cfgGet("*CSSYM*");
			if (parm == null) {
				parm = Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", "*CSSYM*"});
			}
			if (parm == null) {
				parm = Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", "CSSYM"});
			}

			// init defaults
			int annoscale = 0;

			if (parm == null) {
				parm = new DataItem();
				if (Main.cfgGet("ANNOSCALE", ref annoscale))
					parm.set("ANNOSCALE", annoscale);
			}

			// The initial values serve as defaults for keys the item does not supply; frame 8 is
			// the shape drawn by the final frame branch of ldrFrameImage.
			int   frame =  8;       parm.get("FRAME",  ref frame);
			string start = "A";     parm.get("START",  ref start);
			int   incr  =  1;       parm.get("INCR",   ref incr);
			string txt  = "";       parm.get("TXT",    ref txt);
			int   draw  =  3;       parm.get("DRAW",   ref draw);

			string[] dimstyles = Main.acad_dimstyles(false);
			string dimstyle = ""; parm.get("DIMSTYLE", ref dimstyle);
			// A stored style name is kept only if the drawing still has that dimension style;
			// otherwise the current "dimstyle" variable is used.
			if (! dimstyles.Contains(dimstyle)) {
				dimstyle = (string) Main.acadGetVar("dimstyle");
			}

			double dimscale = 0.0;
			// Without a stored DIMSCALE, the value is taken from the chosen dimension style, so
			// the style choice above must come first.
			if (! parm.get("DIMSCALE", ref dimscale)) {
				dimscale = (double) Main.acadDimstyleGet(dimstyle, "DIMSCALE", true);
			}

			//> Layer als Default ermitteln
			string part_con = ""; 
			// Each layer name missing from the item is looked up under SYSTEM; the same pattern
			// follows for the symbol and target layers.
			if (! parm.get("PART_CON", ref part_con)) {
				Main.matLayer("SYSTEM", "CSSYM_CON",     ref part_con);
			}
			string part_sym = ""; 
			if (! parm.get("PART_SYM", ref part_sym)) {
				Main.matLayer("SYSTEM", "CSSYM_SYM",     ref part_sym);
			}
			string part_target = ""; 
			if (! parm.get("PART_TARGET", ref part_target)) {
				Main.matLayer("SYSTEM", "CSSYM_TARGET",  ref part_target);
			}

			// When IS_LAY is missing it is derived: 0 if both the con and sym layers equal their
			// SYSTEM lookups, else 2. For example, a stored PART_CON that differs from the SYSTEM
			// CSSYM_CON value gives 2; the target layer is not compared.
			int is_lay = 0; 
			if (! parm.get("IS_LAY", ref is_lay)) {
				string part_con_0 = "";
				Main.matLayer("SYSTEM", "CSSYM_CON",     ref part_con_0);
				string part_sym_0 = ""; 
				Main.matLayer("SYSTEM", "CSSYM_SYM",     ref part_sym_0);
				is_lay = (part_con == part_con_0 && part_sym == part_sym_0) ? 0 : 2;
			}

			string dimblk  = "_Open90";  parm.get("DIMBLK", ref dimblk);
			int    align   =  1;         parm.get("ALIGN",  ref align  );

			// An ANNOSCALE stored in the item overrides the config value read when the item was
			// created.
			parm.get("ANNOSCALE", ref annoscale);

			int dimtfill = 1;
			// Without a stored DIMTFILL, the drawing variable is used but raised to at least 1: a
			// variable of 0 gives Max(0,1) = 1. The flag is then set true, so the later check
			// depends only on the value.
			bool fl_have_dimtfill = parm.get("DIMTFILL", ref dimtfill);
			if (! fl_have_dimtfill) {
				fl_have_dimtfill = true;
				dimtfill = Math.Max((int) Main.acadGetVar("dimtfill"), 1);
			}

			// SFILL has no fallback, so fl_have_sfill stays false when the key is absent.
			int sFill = 1; bool fl_have_sfill = parm.get("SFILL", ref sFill);

			// voreinstellung dimblk
			if (dimblk != "_None")  Main.acad_dimblk(dimblk);

			// layer in zeichnung anlegen
			if (part_con.Length > 0 ) Main.matLayerMake(part_con);
			// Layer creation is skipped for empty names, as on the con layer line above.
			if (part_sym.Length > 0 ) Main.matLayerMake(part_sym);
			if (part_target.Length > 0) Main.matLayerMake(part_target);


			double[] scales = {};
			parm.get("SCALES", ref scales);
			// In annotative mode with no stored scales, LDR_SCALES from config is tried. If that
			// also fails, the list becomes {1.0}.
			if (annoscale == 1 && scales.Length == 0 
					&& ! Main.cfgGet("LDR_SCALES", ref scales)
				) {
				scales = new double[] {1.0};
			}

			// Outside is_acad, a missing DIMTFILL or a value of 1 becomes 0, while other values
			// such as 2 are kept. SFILL below follows the same rule.
			if (! is_acad) {
				if (! fl_have_dimtfill || dimtfill == 1) {
					dimtfill = 0;
				}
			}

			if (! is_acad) {
				if (! fl_have_sfill || sFill == 1) {
					sFill = 0;
				}
			}
 

			// reset Werte, Übergabeparameter werden wieder reintransportiert
			parm.set("TYPE", "CSSYM");

			// Writing every resolved value back leaves the item complete for the dialog and for
			// the next call.
			parm.set("FRAME", frame);
			parm.set("START", start);
			parm.set("INCR", incr);
			parm.set("TXT", txt);
			parm.set("DRAW", draw);

			parm.set("DIMSTYLE", dimstyle);
			parm.set("DIMBLK", dimblk);
			parm.set("ALIGN", align);
			parm.set("IS_LAY", is_lay);
			
			parm.set("PART_CON", part_con);
			parm.set("PART_SYM", part_sym);
			parm.set("PART_TARGET", part_target);
			

			parm.set("DIMTFILL", dimtfill);

			parm.set("SFILL", sFill);


			// The annotative choice reads the global ANNOSCALE again, not the item's. If it is 1,
			// DIMSCALE is cleared and SCALES kept. Otherwise ANNOSCALE is forced to 0, DIMSCALE
			// stored and SCALES cleared, so an item saying 1 under a config of 0 is reset.
			if (Main.cfgGet("ANNOSCALE", ref annoscale) && annoscale == 1) {
				parm.set("DIMSCALE", null);
				parm.set("SCALES", scales);
			}
			else {
				parm.set("ANNOSCALE", 0);
				parm.set("DIMSCALE", dimscale);
				parm.set("SCALES", null);
			}

			// Saving under "*CSSYM*" makes the first lookup of the next call hit this item.
			Main.cfgSet("*CSSYM*", parm);

			return parm;

		}

		
		/// <summary>
		/// Clears the image, then fills b with outlines to draw as polylines and vl2 with outlines
		/// to draw as regions, chosen by the frame code. All of b and vl2 are drawn at the end
		/// before zooming.
		/// </summary>
		private void ldrFrameImage (CplDisplayImage img, DataItem parm )
		{
			int fl_base = 0;
			// A baseline counts only when BASELINE is present and nonzero.
			bool fl_have_baseline = parm.get("BASELINE", ref fl_base) && fl_base != 0;

			int frame = 0;
			parm.get("FRAME", ref frame);
			// Only the low six bits are used. Base shapes are 1–8, plus 16 for a stroke across the
			// shape and plus 32 for the crossing variant. For example, 17 = 1 + 16 is the square
			// with a midpoint stroke. Masked codes that match no branch, such as 9, leave b and
			// vl2 empty, so nothing is drawn.
			frame = frame & 63;

			// CMODE ends up in bits 8–11 of columnOption: cmode 3 gives (3 << 8) & 0xf00 = 0x300.
			int cmode = 3;
			parm.get("CMODE", ref cmode);

			// cs-sym image
			img.gdx().clear();

			uint columnOption = 0;

			Vertex2Array b    = new Vertex2Array();
			Vertex2Array vl2  = new Vertex2Array();

			// For frame 0 with a baseline, the text outline is shifted up 0.2 and drawn here. b
			// becomes one horizontal line as long as the text's x extent; without two extent
			// points, delta stays 0.
			if (frame == 0 && fl_have_baseline) {
				Vertex2Array strbc = gVllStrAbc();
				double delta = 0.0;
				System.Collections.ArrayList ext = Main.gVllExtmax(strbc);
				if (ext != null && ext.Count == 2)
					delta = ((Point3d) ext[1]).x - ((Point3d) ext[0]).x;

				strbc = strbc.move(new Point3d(0, 0.2, 0).asVector());
				b = new Vertex2Array(
				      new VertexArray(
				         new Vertex(new Point3d(0.0, 0, 0), new Point3d(delta, 0, 0))));

				for (int i = 0; i < strbc.len(); i++) {
					// Here cmode 3 maps to 0 column bits, and any other mode is shifted into bits
					// 8–11.
					columnOption = (uint)(((cmode == 3) ? 0 : cmode << 8) & 0xf00);
					img.gdx().imageVl(null, columnOption, strbc.getVertexArray(i));
				}
			}
			else if (frame == 0)  {
				// Without a baseline, cmode 3 is reset to 0 so the final loop draws the text with
				// no column bits.
				b = gVllStrAbc();
				cmode = (cmode == 3) ? 0 : cmode;
			}
			else if (frame == 1) {  // AnnotPolygon
				Main.gOutline(1,  new Point3d(-0.6, -0.6, 0).asVector(), 1.2, 1.2);
				b = new Vertex2Array(Main.gOutline(1,  new Point3d(-0.5, -0.5, 0).asVector(), 1.0, 1.0));
			}
			else if (frame == 17) {   // AnnotPolygon meet at corners
				// The added stroke joins the midpoints of outline segments 1 and 3; frame 33 uses
				// segments 0 and 2 instead.
				VertexArray col =  Main.gOutline(1,  new Point3d(-0.5, -0.5, 0).asVector(), 1.0, 1.0);
				Main.gOutline(1,  new Point3d(-0.6, -0.6, 0).asVector(), 1.2, 1.2);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(1).mid(), col.getVertex(3).mid())));
			}
			else if (frame == 33) {   // AnnotPolygon meet at corners  über Kreuz
				VertexArray col =  Main.gOutline(1,  new Point3d(-0.5, -0.5, 0).asVector(), 1.0, 1.0);
				Main.gOutline(1,  new Point3d(-0.6, -0.6, 0).asVector(), 1.2, 1.2);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(0).mid(), col.getVertex(2).mid())));
			}
			else if (frame == 2) {  // AnnotCircle
				b = new Vertex2Array();
				b.append(Main.gOutline(22,  new Point3d(0, 0, 0).asVector(), -1.0));
				Main.gOutline(22,  new Point3d(0, 0, 0).asVector(), -1.2);
			}
			else if (frame == 18) {   // AnnotCircle meet at corners
				// For circles the stroke joins the p1 points of segments 0 and 1, while frame 34
				// joins their midpoints.
				VertexArray col =  Main.gOutline(22,  new Point3d(0, 0, 0).asVector(), -1.0);
				Main.gOutline(22,  new Point3d(0, 0, 0).asVector(), -1.2);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(0).p1, col.getVertex(1).p1)));
			}
			else if (frame == 34) {   // AnnotCircle meet at corners über Kreuz
				VertexArray col =  Main.gOutline(22,  new Point3d(0, 0, 0).asVector(), -1.0);
				Main.gOutline(22,  new Point3d(0, 0, 0).asVector(), -1.2);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(0).mid(), col.getVertex(1).mid())));
			}
			else if (frame == 3) {  // AnnotTriangle
				VertexArray col =  Main.gOutline(28,  new Point3d(0, 0, 0).asVector(), -1.0);
				b = new Vertex2Array();
				b.append(col);
			}
			else if (frame == 19) {   // AnnotTriangle meet at corners
				VertexArray col =  Main.gOutline(28,  new Point3d(0, 0, 0).asVector(), -1.0);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(0).p1, col.getVertex(2).p1)));
			}
			else if (frame == 35) {   // AnnotTriangle meet at corners über Kreuz
				VertexArray col =  Main.gOutline(28,  new Point3d(0, 0, 0).asVector(), -1.0);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(1).p1, col.getVertex(3).p1)));
			}
			else if (frame == 4) {  // AnnotDiamant
				// Outline type 34 is rotated a quarter turn to stand as a diamond; the stretched
				// rectangles of frames 7, 23 and 39 start from the same rotated outline.
				VertexArray col =  Main.gOutline(34,  new Point3d(0, 0, 0).asVector(), 1.0);
				col.rotate(Math.PI/2);
				b = new Vertex2Array();
				b.append(col);
			}
			else if (frame == 20) {   // AnnotDiamant meet at corners
				VertexArray col =  Main.gOutline(34,  new Point3d(0, 0, 0).asVector(), 1.0);
				col.rotate(Math.PI/2);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(1).p1, col.getVertex(4).p1)));

				} else if (frame == 36) {   // AnnotDiamant meet at corners
				VertexArray col =  Main.gOutline(34,  new Point3d(0, 0, 0).asVector(), 1.0);
				col.rotate(Math.PI/2);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(2).mid(), col.getVertex(5).mid())));
			}
			else if (frame == 5) {  // quadratisch
				VertexArray vl =  Main.gOutline(
				                     1,  new Point3d(-1.0, -0.5, 0).asVector(), 2.0, 1.0);
				Main.gOutline(1,  new Point3d(-1.1, -0.6, 0).asVector(), 2.2, 1.2);
				b = new Vertex2Array();
				b.append(vl);
			}
			else if (frame == 21) {   // quadratisch meet at corners
				VertexArray col =  Main.gOutline(
				                      1,  new Point3d(-0.5, -0.6, 0).asVector(), 1.0, 1.2);
				Main.gOutline(1,  new Point3d(-0.6, -0.8, 0).asVector(), 1.2, 1.6);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(1).mid(), col.getVertex(3).mid())));
			}
			else if (frame == 37) {   // quadratisch meet at corners über Kreuz
				VertexArray col =  Main.gOutline(
				                      1,  new Point3d(-1.0, -0.5, 0).asVector(), 2.0, 1.0);
				Main.gOutline(1,  new Point3d(-1.1, -0.6, 0).asVector(), 2.2, 1.2);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(0).mid(), col.getVertex(2).mid())));
			}
			else if (frame == 6) {  // Rechteck normal
				VertexArray col =  Main.gOutline(
				                      33,  new Point3d(0.0, 0, 0).asVector(), 1.0, 2.0);
				col.rotate(Math.PI/2);
				b = new Vertex2Array();
				b.append(col);
			}
			else if (frame == 22) {   // Rechteck normal meet at corners
				VertexArray col =  Main.gOutline(
				                      33,  new Point3d(0.0, 0, 0).asVector(), 1.0, 1.6);
				col.rotate(Math.PI/2);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(0).mid(), col.getVertex(2).mid())));
			}
			else if (frame == 38) {   // Rechteck normal meet at corners
				VertexArray col =  Main.gOutline(
				                      33,  new Point3d(0.0, 0, 0).asVector(), 1.0, 2.0);
				col.rotate(Math.PI/2);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(1).mid(), col.getVertex(3).mid())));
			}
			else if (frame == 7) {  // Rechteck gestreckt
				VertexArray vl =  Main.gOutline(
				                     34,  new Point3d(0, 0, 0).asVector(), 1.0);
				vl.rotate(Math.PI/2);
				// The outline is stretched by 0.5 about the origin; frame 23 uses 0.40 instead.
				Main.gVlStretch(ref vl, new Point3d(0, 0, 0), 0.5, 0);
				b = new Vertex2Array();
				b.append(vl);
			}
			else if (frame == 23) {   // Rechteck gestreckt meet at corners
				VertexArray col =  Main.gOutline(
				                      34,  new Point3d(0, 0, 0).asVector(), 1.0);
				col.rotate(Math.PI/2);
				Main.gVlStretch(ref col, new Point3d(0, 0, 0), 0.40, 0);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(1).p1, col.getVertex(4).p1)));
			}
			else if (frame == 39) {   // Rechteck gestreckt meet at corners über Kreuz
				VertexArray col =  Main.gOutline(
				                      34,  new Point3d(0, 0, 0).asVector(), 1.0);
				col.rotate(Math.PI/2);
				Main.gVlStretch(ref col, new Point3d(0, 0, 0), 0.50, 0);
				b = new Vertex2Array();
				b.append(col);
				b.append(
				   new VertexArray(
				      new Vertex(col.getVertex(2).mid(), col.getVertex(5).mid())));
			}
			else if (frame == 8) {  // AsciiA-Z
				// Frame 8 draws gVllAscii65 without a surrounding outline.
				b = gVllAscii65();
			}
			else if (frame == 24) {   // AsciiA-Z
				VertexArray col =  Main.gOutline(10,  new Point3d(0, 0, 0).asVector(), 2.0, 1.0);
				b = new Vertex2Array();
				b.append(col);
			}
			else if (frame == 40) {   // AsciiA-Z
				// Frame 40 places its outline in vl2, so it is drawn as a filled region instead of
				// a polyline.
				VertexArray col =  Main.gOutline(10,  new Point3d(0, 0, 0).asVector(), 2.0, 1.0);
				vl2 = new Vertex2Array();
				vl2.append(col);
			}

			// This recomputes the column bits without the cmode 3 → 0 mapping used in the baseline
			// branch: cmode 3 gives 0x300 here.
			columnOption = (uint)((cmode << 8) & 0xf00);
			for (int i = 0; i < b.len(); i++) {
				img.gdx().imageVl( null, columnOption, b.getVertexArray(i));
			}
			for (int i = 0; i < vl2.len(); i++) {
				// Bit 0 marks region output; since |= accumulates, it stays set for every later
				// region, e.g. 0x300 becomes 0x301.
				columnOption |= 1;
				img.gdx().imageReg(null, columnOption, new Vertex2Array(vl2.getVertexArray(i)));
			}


			// zeichnung in bild einpassen
			img.zoomExtents();

		}

		#endregion DIMCSSYM

	}

}
