/*
 * Builds the parameter set for the CSSYM symbol dialog and draws a preview of its frame shapes.
 * dimCssymInit looks up saved settings under several config keys and fills missing entries from
 * defaults, the current dimension style or the material layer table. It also makes sure the arrow
 * block and layers exist, then stores the normalized DataItem back under "*CSSYM*" so later calls
 * find it first. ldrFrameImage reads FRAME, BASELINE and CMODE from such a DataItem and paints the
 * matching outline into a CplDisplayImage, clearing it first and zooming to extents at the end.
 */
namespace SolriNia.Dialoge {
   using System;
   using System.Collections;
   using System.Windows.Forms;

   using Cpl_Net;

   public partial class DimCssymDlg: SolriNia.Basics.CplForm {

      /**
       * Erzeugt ein DataItem mit allen Angaben aus konfigerm Speicher oder Vorgabe.
       * @return DataItem mit allen Angaben.
       * @since 2018-06-12
       */
      private DataItem dimCssymInit() {
         // hide stays false when LDR_HIDE is not configured; it later decides whether fill values
         // of 1 are kept.
         bool hide = false;
         Main.cfgGet("LDR_HIDE", ref hide);
         DataItem parm = Main.cfgGet("*CSSYM*");

         if(parm == null) { parm = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*CSSYM*" }); }
         if(parm == null) {
            parm = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "CSSYM" });
         }

         // A fresh DataItem is created only when all three lookups fail; it gets ANNOSCALE only if
         // the global config has that value, otherwise perSc stays 0.
         int perSc = 0; if(parm == null) { // Erster Aufruf
            parm = new DataItem(); if(Main.cfgGet("ANNOSCALE", ref perSc))
               parm.set("ANNOSCALE", perSc);
         }

         // Each get leaves the default in place when the key is absent, so a fresh DataItem yields
         // FRAME 8, START "A", INCR 1, TXT empty and DRAW 3.
         int frame = 8; parm.get("FRAME", ref frame);
         string start = "A"; parm.get("START", ref start);
         int incr = 1; parm.get("INCR", ref incr);
         string txt = ""; parm.get("TXT", ref txt);
         int draw = 3; parm.get("DRAW", ref draw);

         string[] dimstyles = Main.acad_dimstyles(false);
         string dimstyle = ""; parm.get("DIMSTYLE", ref dimstyle);
         // A saved style that is not among the drawing's styles, including the empty default, is
         // replaced by the current dimstyle system variable.
         if(!CplArray.Contains(dimstyles, dimstyle))
            dimstyle = (string)Main.acadGetVar("dimstyle");

         // The scale falls back to the DIMSCALE of the chosen style, read only when the DataItem
         // has no DIMSCALE of its own.
         double scale = 0; if(!parm.get("DIMSCALE", ref scale))
            scale = (double)Main.acadDimstyleGet(dimstyle, "DIMSCALE", true);

         // Material:

         string consLay = ""; if(!parm.get("PART_CON", ref consLay))
            Main.matLayer("SYSTEM", "CSSYM_CON", ref consLay);

         string symLay = ""; if(!parm.get("PART_SYM", ref symLay))
            Main.matLayer("SYSTEM", "CSSYM_SYM", ref symLay);

         string targetLay = ""; if(!parm.get("PART_TARGET", ref targetLay))
            Main.matLayer("SYSTEM", "CSSYM_TARGET", ref targetLay);

         // When IS_LAY is absent it is derived: 0 when both the connection and symbol layers equal
         // the SYSTEM defaults, 2 otherwise; the target layer plays no part. A saved PART_SYM that
         // differs from the CSSYM_SYM default gives 2.
         int isLay = 0; if(!parm.get("IS_LAY", ref isLay)) {
            string consLayDef = ""; Main.matLayer("SYSTEM", "CSSYM_CON", ref consLayDef);
            string symLayDef = ""; Main.matLayer("SYSTEM", "CSSYM_SYM", ref symLayDef);
            isLay = ((consLay == consLayDef && symLay == symLayDef)? 0: 2);
         }

         // Layout:

         string dimblk = "_Open90"; parm.get("DIMBLK", ref dimblk);
         int align = 1; parm.get("ALIGN", ref align);
         // An ANNOSCALE stored in the DataItem overrides the value taken from the global config on
         // a first call; if it is absent, perSc keeps that value.
         parm.get("ANNOSCALE", ref perSc);

         // When DIMTFILL is missing, the drawing's dimtfill variable is used but raised to at
         // least 1, so a variable of 0 gives 1, and hasTfill is then marked true.
         int dimtfill = 1; bool hasTfill = parm.get("DIMTFILL", ref dimtfill);
         if(!hasTfill) {
            hasTfill = true; dimtfill = Math.Max((int)Main.acadGetVar("dimtfill"), 1);
         }
         int sfill = 1; bool hasSfill = parm.get("SFILL", ref sfill);

         // These side effects run on every call, before the values are saved: the arrow block is
         // loaded unless it is "_None", and each non-empty layer name is created.
         if("_None" != dimblk)  Main.acad_dimblk(dimblk);
         if(consLay.Length > 0) Main.matLayerMake(consLay);
         if(symLay.Length > 0)  Main.matLayerMake(symLay);
         if(targetLay.Length > 0) Main.matLayerMake(targetLay);

         double[] scales = new double[] { };
         parm.get("SCALES", ref scales);
         // A per-scale setup with no saved scale list takes LDR_SCALES from the config, or else
         // the single scale 1.
         if(1 == perSc && scales.Length == 0) {
            if(!Main.cfgGet("LDR_SCALES", ref scales)) scales = new double[] { 1 };
         }

         // Without LDR_HIDE a fill value of 1 becomes 0. Because hasTfill is true by now, only a
         // dimtfill of 1 is cleared, while sfill is also cleared when SFILL was absent and kept
         // its default of 1. Other values, such as 2, stay.
         if(!hide && (!hasTfill || 1 == dimtfill)) dimtfill = 0;
         if(!hide && (!hasSfill || 1 == sfill)) sfill = 0;

         // Every setting is written back, so the stored DataItem is complete even when it was
         // loaded only partly.
         parm.set("TYPE", "CSSYM");
         parm.set("FRAME", frame);
         parm.set("START", start);
         parm.set("INCR", incr);
         parm.set("TXT", txt);
         parm.set("DRAW", draw);
         parm.set("DIMSTYLE", dimstyle);
         parm.set("DIMBLK", dimblk);
         parm.set("ALIGN", align);
         parm.set("IS_LAY", isLay);
         parm.set("PART_CON", consLay);
         parm.set("PART_SYM", symLay);
         parm.set("PART_TARGET", targetLay);
         parm.set("DIMTFILL", dimtfill);
         parm.set("SFILL", sfill);

         // The branch depends on the global ANNOSCALE config, which is read into perSc again here.
         // Only a config value of 1 keeps the scale list and drops the fixed DIMSCALE; anything
         // else stores ANNOSCALE 0 with the fixed scale and no list.
         if(Main.cfgGet("ANNOSCALE", ref perSc) && perSc == 1) {
            parm.set("DIMSCALE", (object)null);
            parm.set("SCALES", scales);
         } else {
            parm.set("ANNOSCALE", 0);
            parm.set("DIMSCALE", scale);
            parm.set("SCALES", (object)null);
         }

         // Saving under "*CSSYM*" lets the next call succeed on the first lookup and skip the
         // fallbacks.
         Main.cfgSet("*CSSYM*", parm);

         return parm;
      } /* dimCssymInit */

      // Bild der Rahmen:

      private void ldrFrameImage(SolriNia.Controls.CplDisplayImage img, DataItem parm) {
         // BASELINE counts only when it is present and non-zero; bl is then 1.
         int baseline = 0; bool hasBl = parm.get("BASELINE", ref baseline);
         int bl = (hasBl && 0 != baseline)? 1: 0;
         int frame = 0; parm.get("FRAME", ref frame);
         // Only the low six bits matter: the low nibble selects the shape, and 0x10 or 0x20
         // selects a variant. For example, 0x51 & 0x3f = 0x11 takes the 1 + 0x10 branch. Values
         // without a branch, such as 9 or 0x30, leave imF and btF empty, so the image is only
         // cleared and zoomed.
         frame &= 0x3f;
         // CMODE defaults to 3 and becomes the colour index as consMode << 8.
         int consMode = 3; parm.get("CMODE", ref consMode);

         // Initialisieren:

         img.gdx().clear();
         uint color = 0u;
         // bg holds the current outline, imF collects the polylines drawn as foreground, and btF
         // collects the areas drawn as filled regions.
         VertexArray bg = new VertexArray(), bgOut;
         Vertex2Array imF = new Vertex2Array(), imT = new Vertex2Array();
         Vertex2Array btF = new Vertex2Array();

         if(frame == 0 && bl != 0) { // Normal mit Grundlinie:
            // With a baseline, the letter string is lifted by 0.2 and a segment from x 0 to the
            // string width w becomes the foreground, so the line sits under the letters. w stays 0
            // if the extents call does not return two points.
            Vertex2Array str = gVllStrAbc();
            double w = 0;
            ArrayList gmm = Main.gVllExtmax(str);
            if(gmm != null && gmm.Count == 2) {
               w = ((Point3d)gmm[1]).x - ((Point3d)gmm[0]).x;
            }
            str = str.move(new Point3d(0, 0.2, 0).asVector());

            imF = new Vertex2Array(new VertexArray(
               new Vertex(new Point3d(0, 0, 0), new Point3d(w, 0, 0))));

            for(int i = 0; i < str.len(); i++) {
               // The letters get their own colour: mode 3 maps to 0, and any other mode m maps to
               // m << 8 masked with Gdx.F_INDEX, so mode 1 gives 0x100 before masking.
               color = (uint)((consMode==3? 0: consMode << 8) & Gdx.F_INDEX);
               img.gdx().imageVl(null, (uint?)color, str.getVertexArray(i), new Color());
            }
         }
         else if(frame == 0) {
            // Without a baseline the letters themselves are the foreground.
            imF = gVllStrAbc();
            // The letters are drawn as the foreground below, with consMode 3 becoming 0.
            consMode = ((consMode==3)? 0: consMode); // Voller Umriss zur Anzeige wie Transparent.
         }
         else if(1 == frame) {
            // Frame 1 draws a unit square starting at (-0.5, -0.5), which centres it on the
            // origin; bg is a 1.2 square centred the same way.
            bg = Main.gOutline(0x01, new Point3d(-0.6, -0.6, 0).asVector(),
               new double[] { 1.2, 1.2 });
            imF = new Vertex2Array(
               Main.gOutline(0x01, new Point3d(-0.5, -0.5, 0).asVector(),
               new double[] { 1, 1 }));
         }
         else if(1 + 0x10 == frame) {
            // The 0x10 and 0x20 variants keep the base outline and add one segment across it: 0x10
            // joins the midpoints of vertices 1 and 3, and 0x20 those of vertices 0 and 2.
            bg = Main.gOutline(0x01, new Point3d(-0.5, -0.5, 0).asVector(),
               new double[] { 1, 1 });
            bgOut = Main.gOutline(0x01, new Point3d(-0.6, -0.6, 0).asVector(),
               new double[] { 1.2, 1.2 });
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(1).mid(), bg.getVertex(3).mid())));
         }
         else if(1 + 0x20 == frame) {
            bg = Main.gOutline(0x01, new Point3d(-0.5, -0.5, 0).asVector(),
               new double[] { 1, 1 });
            bgOut = Main.gOutline(0x01, new Point3d(-0.6, -0.6, 0).asVector(),
               new double[] { 1.2, 1.2 });
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(0).mid(), bg.getVertex(2).mid())));
         }
         else if(2 == frame) {
            // In frame 2 the foreground outline has size -1 and bg uses -1.2. The 2 + 0x10 variant
            // joins the start points of vertices 0 and 1, and 2 + 0x20 joins their midpoints.
            imF = new Vertex2Array();
            imF.append(Main.gOutline(0x16, new Point3d(0, 0, 0).asVector(),
               new double[] { -1 }));
            bg = Main.gOutline(0x16, new Point3d(0, 0, 0).asVector(),
               new double[] { -1.2 });
         }
         else if(2 + 0x10 == frame) {
            imF = new Vertex2Array();
            bg = Main.gOutline(0x16, new Point3d(0, 0, 0).asVector(),
               new double[] { -1 });
            imF.append(bg);
            bgOut = Main.gOutline(0x16, new Point3d(0, 0, 0).asVector(),
               new double[] { -1.2 });
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(0).p1, bg.getVertex(1).p1)));
         }
         else if(2 + 0x20 == frame) {
            imF = new Vertex2Array();
            bg = Main.gOutline(0x16, new Point3d(0, 0, 0).asVector(),
               new double[] { -1 });
            imF.append(bg);
            bgOut = Main.gOutline(0x16, new Point3d(0, 0, 0).asVector(),
               new double[] { -1.2 });
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(0).mid(), bg.getVertex(1).mid())));
         }
         else if(3 == frame) {
            // Frame 3 uses a single outline; its variants join the start points of vertices 0 and
            // 2, or of vertices 1 and 3.
            bg = Main.gOutline(0x1c, new Point3d(0, 0, 0).asVector(),
               new double[] { -1 });
            imF = new Vertex2Array();
            imF.append(bg);
         }
         else if(3 + 0x10 == frame) {
            bg = Main.gOutline(0x1c, new Point3d(0, 0, 0).asVector(),
               new double[] { -1 });
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(0).p1, bg.getVertex(2).p1)));
         }
         else if(3 + 0x20 == frame) {
            bg = Main.gOutline(0x1c, new Point3d(0, 0, 0).asVector(),
               new double[] { -1 });
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(1).p1, bg.getVertex(3).p1)));
         }
         else if(4 == frame) {
            // The frame 4 outline is rotated by a quarter turn, π/2, before use. Its variants join
            // the start points of vertices 1 and 4, or the midpoints of vertices 2 and 5.
            bg = Main.gOutline(0x22, new Point3d(0, 0, 0).asVector(),
               new double[] { 1 });
            bg.rotate(Math.PI / 2);
            imF = new Vertex2Array();
            imF.append(bg);
         }
         else if(4 + 0x10 == frame) {
            bg = Main.gOutline(0x22, new Point3d(0, 0, 0).asVector(),
               new double[] { 1 });
            bg.rotate(Math.PI / 2);
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(1).p1, bg.getVertex(4).p1)));
         }
         else if(4 + 0x20 == frame) {
            bg = Main.gOutline(0x22, new Point3d(0, 0, 0).asVector(),
               new double[] { 1 });
            bg.rotate(Math.PI / 2);
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(2).mid(), bg.getVertex(5).mid())));
         }
         else if(5 == frame) {
            // Frame 5 is a 2 by 1 rectangle starting at (-1, -0.5), centred on the origin; 5 +
            // 0x10 uses a 1 by 1.2 rectangle instead.
            bg = Main.gOutline(0x01, new Point3d(-1, -0.5, 0).asVector(),
               new double[] { 2.0, 1 });
            bgOut = Main.gOutline(0x01, new Point3d(-1.1, -0.6, 0).asVector(),
               new double[] { 2.2, 1.2 });
            imF = new Vertex2Array();
            imF.append(bg);
         }
         else if(5 + 0x10 == frame) {
            bg = Main.gOutline(0x01, new Point3d(-0.5, -0.6, 0).asVector(),
               new double[] { 1, 1.2 });
            bgOut = Main.gOutline(0x01, new Point3d(-0.6, -0.8, 0).asVector(),
               new double[] { 1.2, 1.6 });
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(1).mid(), bg.getVertex(3).mid())));
         }
         else if(5 + 0x20 == frame) {
            bg = Main.gOutline(0x01, new Point3d(-1, -0.5, 0).asVector(),
               new double[] { 2.0, 1 });
            bgOut = Main.gOutline(0x01, new Point3d(-1.1, -0.6, 0).asVector(),
               new double[] { 2.2, 1.2 });
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(0).mid(), bg.getVertex(2).mid())));
         }
         else if(6 == frame) {
            // Frame 6 uses an outline with parameters 1 and 2, rotated by π/2; only 6 + 0x10 uses
            // 1.6 in place of 2.
            bg = Main.gOutline(0x21, new Point3d(0.0, 0.0, 0).asVector(),
               new double[] { 1, 2 });
            bg.rotate(Math.PI / 2);
            imF = new Vertex2Array();
            imF.append(bg);
         }
         else if(6 + 0x10 == frame) {
            bg = Main.gOutline(0x21, new Point3d(0.0, 0.0, 0).asVector(),
               new double[] { 1, 1.6 });
            bg.rotate(Math.PI / 2);
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(0).mid(), bg.getVertex(2).mid())));
         }
         else if(6 + 0x20 == frame) {
            bg = Main.gOutline(0x21, new Point3d(0.0, 0.0, 0).asVector(),
               new double[] { 1, 2 });
            bg.rotate(Math.PI / 2);
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(1).mid(), bg.getVertex(3).mid())));
         }
         else if(7 == frame) {
            // Frame 7 takes the frame 4 outline, rotates it, and then stretches it by 0.5 about
            // the origin; 7 + 0x10 stretches by 0.4.
            bg = Main.gOutline(0x22, new Point3d(0, 0, 0).asVector(),
               new double[] { 1 });
            bg.rotate(Math.PI / 2);
            Main.gVlStretch(ref bg, new Point3d(0, 0, 0), 0.5, 0);
            imF = new Vertex2Array();
            imF.append(bg);
         }
         else if(7 + 0x10 == frame) {
            bg = Main.gOutline(0x22, new Point3d(0, 0, 0).asVector(),
               new double[] { 1 });
            bg.rotate(Math.PI / 2);
            Main.gVlStretch(ref bg, new Point3d(0, 0, 0), 0.4, 0);
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(1).p1, bg.getVertex(4).p1)));
         }
         else if(7 + 0x20 == frame) {
            bg = Main.gOutline(0x22, new Point3d(0, 0, 0).asVector(),
               new double[] { 1 });
            bg.rotate(Math.PI / 2);
            Main.gVlStretch(ref bg, new Point3d(0, 0, 0), 0.5, 0);
            imF = new Vertex2Array();
            imF.append(bg);
            imF.append(new VertexArray(
               new Vertex(bg.getVertex(2).mid(), bg.getVertex(5).mid())));
         }
         else if(8 == frame) {
            // Frame 8 is the default FRAME set by dimCssymInit, and its foreground comes from
            // gVllAscii65.
            imF = gVllAscii65();
            imT = new Vertex2Array(new VertexArray(
               new Vertex(new Point3d(-0.5, -0.5, 0), new Point3d(1.5, 1.5, 0))));
         }
         else if(8 + 0x10 == frame) {
            // 8 + 0x10 draws the outline as lines, while 8 + 0x20 puts the same outline into btF
            // so it is drawn as a filled region instead.
            bg = Main.gOutline(0x0a, new Point3d(0, 0, 0).asVector(),
               new double[] { 2, 1 });
            imF = new Vertex2Array();
            imF.append(bg);
         }
         else if(8 + 0x20 == frame) {
            bg = Main.gOutline(0x0a, new Point3d(0, 0, 0).asVector(),
               new double[] { 2, 1 });
            btF = new Vertex2Array();
            btF.append(bg);
         }

         // Zeichnen:

         color = (uint)((consMode << 8) & Gdx.F_INDEX); // Foreground-Farbe
         // The foreground colour uses consMode after the frame 0 branch may have changed it; the
         // default of 3 gives 3 << 8 = 0x300 before the mask.
         for(int i = 0; i < imF.len(); i++) // Vordergrund
            img.gdx().imageVl(null, (uint?)color, imF.getVertexArray(i), new Color());

         for(int i = 0; i < btF.len(); i++) {
            // Bit 0x1 switches drawing to background; since OR is idempotent, repeating it for
            // each area changes nothing after the first.
            color |= 0x1; // Hintergrund hinzu
            img.gdx().imageReg(null, color, new Vertex2Array(btF.getVertexArray(i)), new Color());
         }

         // Zooming to extents fits the preview to whatever was drawn, so the sizes above only
         // matter relative to each other.
         img.zoomExtents();
      } /* ldrFrameImage */

   } // Ende der Klasse
} // Ende des Namensraums
