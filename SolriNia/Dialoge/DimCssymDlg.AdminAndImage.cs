/*
 * Builds the admin panel and the preview image for the cross-section symbol (CSSYM) leader dialog.
 * adminAction runs the action named by its key against the object being edited. It opens that
 * object's data pointer read/write, changes the object, the config or the controls, and closes the
 * pointer. adminDefaults reloads the same data into the admin controls and redraws the preview
 * through imageCssym, with m_defaults_is_running set so that adminAction ignores requests made
 * during the reload. imageCssym takes dimension values from the symbol config, the drawing's dim
 * style, the *DIMSTYLE* config or system variables, then draws a baseline, optional arrow blocks
 * and two leaders. ldrEditFrameDefaults0 draws the frame sample images and redraws the one that
 * matches the current frame.
 */
#pragma warning disable 1591

namespace SolriNia
{
    namespace Dialoge
    {
        using System;
        using System.Windows.Forms;

        using SolriNia.Basics;
        using SolriNia.Controls;
        using LanlaVo;
        using Cpl_Net;
        using HWND = System.Int32;

        /// <summary>
        /// Class implements the AutoCAD LISP dialog.
        /// </summary>
        public partial class DimCssymDlg: CplForm
        {
            /// <summary>
            /// Resolves the CSSYM subtype's config source and library type, opens the edited object
            /// when Main.editObj reports one, reads its label and the current country, then runs
            /// the branch named by key; an unknown key only opens and closes the pointer.
            /// </summary>
            void adminAction(string key)
            {
                // adminDefaults sets this flag while it fills the controls, so any action
                // requested during that reload returns here without touching data.
                if (m_defaults_is_running) return;

                string objTypeLsp;
                DataItem objType;
                string cfg;
                DataItem obj;
                string lib_type;
                Ename idu;
                int dirModified;
                string msg;
                DtaFilePointer iduDb;
                objTypeLsp = "CSSYM";
                objType = Main.ldrSubtypes();
                cfg = "";
                // The subtype table gives SOURCE, the config key that holds the symbol settings,
                // and LIB_TYPE, the library passed to editObj, ObjRestore and ObjSave.
                objType.get(new object[] { objTypeLsp, "SOURCE" }, ref cfg);
                lib_type = "";
                objType.get(new object[] { objTypeLsp, "LIB_TYPE" }, ref lib_type);
                obj = Main.cfgGet(cfg);
                // A missing config yields an empty DataItem, so the get and set calls below always
                // have a target.
                if (obj == null) obj = new DataItem();
                idu = new Ename();
                iduDb = new DtaFilePointer();
                // When editObj returns false, iduDb keeps the unopened pointer constructed above
                // and is still closed at the end.
                if (Main.editObj(ref idu, lib_type)) iduDb = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, idu);
                string label = "";
                string country;

                iduDb.get(new object[] { "", "LABEL" }, ref label);
                country = "";
                if (!Main.cfgGet(new object[] { "*LDR*", "COUNTRY" }, ref country))
                    Main.cfgGet("_COUNTRY", ref country);

                dirModified = 0;
                // INV is read before MODE and INV are cleared in obj, so the reset branch can
                // write the earlier INV value back after reinitialising.
                obj.get("INV", ref dirModified);
                obj.set("MODE", null);
                obj.set("INV", null);

                if(key=="restore")
                {
                    // Only a result of 1 refreshes anything: the leader data is loaded into the
                    // dialog, the header label is rebuilt, the controls and preview are reloaded,
                    // and the preview is zoomed to fit.
                    if (1 == LanlaVo.LspDlg.ObjRestore(lib_type, 1, Handle.ToInt32())) {
                        dimLdrFromEdit();
                        objLabelLbl.Text = Main.lobjLabel(iduDb.get(null), "-1");
                        adminDefaults();
                        imgDp.zoomExtents();
                    }
                }
                else if(key=="save")
                {
                    // The dialog values are pushed to the edit data before ObjSave, so the save
                    // stores what is currently shown.
                    dimLdrToEdit();
                    if (LanlaVo.LspDlg.ObjSave(lib_type))
                    {
                        objLabelLbl.Text = Main.lobjLabel(iduDb.get(null), "-1");
                        adminDefaults();
                    }
                }
                else if(key=="object")
                {
                    // m_ret is set to 2 before Close so the caller can tell that the dialog was
                    // left through the object button.
                    m_ret = 2;

                    Close();
                }
                else if(key=="preset")
                {
                    // Saves obj as the CSSYM preset, then reloads the controls so presetRemBtn
                    // reflects that a preset now exists.
                    LanlaVo.Ath.ObjPresetSave("CSSYM", obj);
                    adminDefaults();
                }
                else if(key=="presetRem")
                {
                    // The message appears only when ObjPresetRem returns 1, but the controls are
                    // reloaded either way so presetRemBtn is re-evaluated.
                    if (1 == LanlaVo.Ath.ObjPresetRem("CSSYM"))
                    {
                        msg = Main.getMsg("ATH_DIM_286", "Schnittsymbol");
                        msg += "\n" + Main.getMsg("ATH_ELEM_049", "Voreinstellungen entfernt");
                        MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    adminDefaults();
                }
                else if(key=="reset")
                {
                    // Resets the object type to WALL, clears the whole *CSSYM* config and
                    // reinitialises it; MODE and the saved INV are written after dimCssymInit so
                    // those two values are set once the reinitialisation has run.
                    DataItem parm = new DataItem();
                    parm.set(new object[] { "", "TYPE" }, "WALL");
                    iduDb.set(null, parm);
                    Main.cfgSet("*CSSYM*", null);
                    dimCssymInit();
                    Main.cfgSet(new object[] { "*LDR*", "MODE" }, "ADMIN");
                    Main.cfgSet(new object[] { "*CSSYM*", "INV" }, dirModified);
                    objLabelLbl.Text = Main.lobjLabel(iduDb.get(null), "-1");
                    adminDefaults();
                }
                else if(key=="country")
                {
                    string cc = countryCb.getCountryCode(countryCb.SelectedIndex);
                    // The label is reloaded only when the chosen country differs from the current
                    // one. The choice is then stored under the *LDR* config.
                    if(cc!=country) labelTb.Text = Main.bezGet(label, cc);
                    Main.cfgSet(new object[] { "*LDR*", "COUNTRY" }, cc);
                }
                else if(key=="labelEdit")
                {
                    // Clicked returns the edited label; an empty string leaves the object and the
                    // controls unchanged.
                    string lbl = labelEditBtn.Clicked(label, country);
                    if(lbl.Length>0)
                    {
                        labelTb.Text = Main.bezGet(lbl, country);
                        iduDb.lobjSet(new object[] { "", "LABEL" }, lbl);
                        objLabelLbl.Text = Main.lobjLabel(iduDb.get(null), "-1");
                    }
                }
                else if(key=="label")
                {
                    // Validate can rewrite label through its ref parameter, and the resulting
                    // value is what gets stored on the object.
                    labelTb.Validate(ref label, country);
                    iduDb.lobjSet(new object[] { "", "LABEL" }, label);
                    objLabelLbl.Text = Main.lobjLabel(iduDb.get(null), "-1");
                }
                else if(key=="order")
                {
                    // The trimmed order is written back into the text box, so the box shows
                    // exactly the value stored on the object.
                    string order = orderTb.Text.Trim();
                    orderTb.Text = order;
                    iduDb.lobjSet(new object[] { "", "ORDER" }, order);
                    objLabelLbl.Text = Main.lobjLabel(iduDb.get(null), "-1");
                }

                // Reached after every branch, including the one that calls Close, so the pointer
                // opened above is released on each call.
                DtaFilePointer.close(ref iduDb);
            }

            /// <summary>
            /// Reloads the admin controls from the edited object and the config, then redraws the
            /// preview with an empty parameter item; m_defaults_is_running is true for the whole
            /// run so adminAction ignores actions requested meanwhile.
            /// </summary>
            void adminDefaults()
            {
                m_defaults_is_running = true;

                string objTypeLsp;
                DataItem objType;
                string cfg;
                DataItem obj;
                string lib_type;
                Ename idu;
                DtaFilePointer iduDb;
                string country;
                Ename objEn;
                bool ok;
                string order;
                string label;
                object[] presets;

                objTypeLsp = "CSSYM";
                objType = Main.ldrSubtypes();
                cfg = "";
                objType.get(new object[] { objTypeLsp, "SOURCE" }, ref cfg);
                lib_type = "";
                objType.get(new object[] { objTypeLsp, "LIB_TYPE" }, ref lib_type);
                obj = Main.cfgGet(cfg);
                if (obj == null) obj = new DataItem();
                idu = new Ename();
                iduDb = new DtaFilePointer();
                if (Main.editObj(ref idu, lib_type)) iduDb = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kReadWrite, idu);
                country = "";
                if (!Main.cfgGet(new object[] { "*LDR*", "COUNTRY" }, ref country))
                    Main.cfgGet("_COUNTRY", ref country);
                // Writing the resolved country back makes a value that came from the _COUNTRY
                // fallback the stored *LDR* choice for later lookups.
                Main.cfgSet(new object[] { "*LDR*", "COUNTRY" }, country);

                objEn = new Ename();
                // ok is true only when the object holds an OBJ entry; only then are the name and
                // production-system labels filled from the object, otherwise they are blanked.
                ok = iduDb.get(new object[] { "", "OBJ" }, ref objEn);

                countryCb.selectCountry(country);

                if (ok)
                {
                    nameLbl.setTxt(iduDb);
                    prodsysLbl.setTxt(iduDb);
                }
                else
                {
                    nameLbl.Text = "";
                    prodsysLbl.Text = "";
                }

                order = "";
                iduDb.get(new object[] { "", "ORDER" }, ref order);
                orderTb.Text = order;

                label = "";
                iduDb.get(new object[] { "", "LABEL" }, ref label);
                labelTb.Text = Main.bezGet(label, country);

                // The object button is disabled when the dialog runs as a sub-dialog.
                objectBtn.Enabled = !isSubDlg();
                presets = new object[0];
                presetRemBtn.Enabled = Main.cfgDir(new object[] { "*ATH_OBJ_PROP*", "*CSSYM*" }, ref presets);

                imageCssym(obj, new DataItem());

                DtaFilePointer.close(ref iduDb);

                m_defaults_is_running = false;
            }

            /// <summary>
            /// Clears the preview and redraws it from obj: a baseline, optional arrow blocks at its
            /// ends and up to two leaders, each value resolved in the order obj, the named dim
            /// style, the *DIMSTYLE* config copy, then the AutoCAD system variable.
            /// </summary>
            void imageCssym(DataItem obj, DataItem parm)
            {
                double DIMTXT, DIMASZ;
                double DIMGAP;
                int DIMCLRT;
                DataItem DIMCLRTd;
                Color DIMCLRTc;
                bool ALIGN;
                string DIMBLK;
                bool DIMBLK_exists;
                string PART_CON, PART_SYM;
                VertexArray S;
                int DRAW;
                int FRAME;
                Color SDIMCLRTc;
                string dimStyle;
                bool isDimStyle;

                imgDp.gdx().clear();

                dimStyle = "";
                obj.get("DIMSTYLE", ref dimStyle);
                // isDimStyle is true when the name exists in the drawing's DIMSTYLE table; it
                // decides whether style values come from the drawing or from the *DIMSTYLE*
                // config.
                isDimStyle = (Main.tblsearch("DIMSTYLE", dimStyle, false) != null);

                // DIMTXT
                DIMTXT = 0d;
                if (!obj.get("DIMTXT", ref DIMTXT))
                {
                    if (isDimStyle) DIMTXT = (double)Main.acadDimstyleGet(dimStyle, "DIMTXT", true);
                    else
                    {
                        if (!Main.cfgGet(new object[] { "*DIMSTYLE*", dimStyle, "DIMTXT" }, ref DIMTXT))
                            DIMTXT = (double)Main.acadGetVar("dimtxt");
                    }
                }
                obj.get("DIMTXT", ref DIMTXT);

                // DIMASZ
                DIMASZ = 0d;
                // Unlike DIMTXT, the style or config value is always resolved first and kept in
                // DIMASZstyle before obj may override it; the later comparison of the two chooses
                // how the arrow blocks are scaled.
                if (isDimStyle) { object o = Main.acadDimstyleGet(dimStyle, "DIMASZ", true); if (o != null) DIMASZ = (double)o; }
                else
                {
                    if (!Main.cfgGet(new object[] { "*DIMSTYLE*", dimStyle, "DIMASZ" }, ref DIMASZ))
                        DIMASZ = (double)Main.acadGetVar("dimasz");
                }
                double DIMASZstyle = DIMASZ;
                obj.get("DIMASZ", ref DIMASZ);
                // PART_CON
                PART_CON = "";
                obj.get("PART_CON", ref PART_CON);
                // c is the colour of the PART_CON layer and is used only for the baseline.
                Color c = new Color(); Main.layerColor(ref c, PART_CON);
                // PART_SYM
                PART_SYM = "";
                // PART_SYM is the layer of the leaders and arrow blocks; the baseline that follows
                // runs along x from 0 to 20×DIMTXT, for example 0 to 50 when DIMTXT is 2.5.
                obj.get("PART_SYM", ref PART_SYM);
                // S
                S = new VertexArray(new Vertex(new Point3d(0, 0, 0), new Point3d(20.0 * DIMTXT, 0, 0)));

                // DRAW
                DRAW = 0;
                obj.get("DRAW", ref DRAW);
                // Bit 1 of DRAW enables the left end (p1, Tlinks) and bit 2 the right end (p2,
                // Trechts); DRAW 3 draws both, 0 draws neither arrows nor leaders.
                bool drawGr = (1 == (1 & DRAW));
                bool drawBl = (2 == (2 & DRAW));

                // FRAME
                FRAME = 0;
                obj.get("FRAME", ref FRAME);

                // DIMGAP
                object gap = Main.acadDimstyleGet(dimStyle, "DIMGAP", true);
                // DIMGAP is queried from the style in every case, but that value is used only when
                // the style exists and returns non-null.
                DIMGAP = 0d;
                if (isDimStyle && gap != null) DIMGAP = (double)gap;
                else
                {
                    if (!Main.cfgGet(new object[] { "*DIMSTYLE*", dimStyle, "DIMGAP" }, ref DIMGAP))
                        DIMGAP = (double)Main.acadGetVar("dimgap");
                }

                // DIMCLRT
                DIMCLRTc = new Color(); DIMCLRT = 0;
                if (isDimStyle)
                {
                    object o = Main.acadDimstyleGet(dimStyle, "DIMCLRT", true);
                    if (o != null) DIMCLRT = (int)o;
                }
                else
                {
                    if (!Main.cfgGet(new object[] { "*DIMSTYLE*", dimStyle, "DIMCLRT" }, ref DIMCLRT))
                        DIMCLRT = (int)Main.acadGetVar("DIMCLRT");
                }
                DIMCLRTc.setColorIndex(DIMCLRT);

                // SDIMCLRT
                DIMCLRTd = obj.get("SDIMCLRT");
                // When obj has no SDIMCLRT, the style's DIMCLRT index is wrapped in a DataItem so
                // the leader parameters always carry a colour item.
                if (DIMCLRTd == null)
                {
                    DIMCLRTd = new DataItem();
                    DIMCLRTd.set(null, DIMCLRT);
                }
                SDIMCLRTc = new Color(); Main.colorFromData(ref SDIMCLRTc, DIMCLRTd);

                // ALIGN
                ALIGN = false;
                obj.get("ALIGN", ref ALIGN);

                // DIMBLK
                string d = Main.acadDimblkGet(dimStyle); if(d==null) d = "";
                DIMBLK = "";
                DIMBLK_exists = obj.get("DIMBLK", ref DIMBLK);
                if (!DIMBLK_exists) DIMBLK = d;

                DIMBLK_exists = ("_NONE" != DIMBLK.ToUpper());

                // SP
                double SP = 0d;
                // SP is the offset between a baseline end and its leader: 0 when FRAME has bit 8
                // plus other bits (e.g. 24 or 40), DIMGAP when aligned, DIMGAP+DIMASZ with an
                // arrow block (0.625+2.5 = 3.125), and DIMGAP otherwise.
                if (8 != FRAME && 8 == (8 & FRAME)) SP = 0.0; // Rahmen
                else if (ALIGN) SP = DIMGAP;
                else if (DIMBLK_exists) SP = DIMGAP + DIMASZ;
                else SP = DIMGAP;

                // INV
                bool INV = false;
                // INV is read only when FRAME has bit 8 plus other bits or when not aligned; for
                // an aligned symbol with FRAME exactly 8 or without bit 8, INV stays false.
                if (8 == (8 & FRAME) && 8 != FRAME) obj.get("INV", ref INV);
                else if (!ALIGN) obj.get("INV", ref INV);

                #region
                // Shared leader settings copied into both sides; an aligned symbol always gets the
                // _None arrow block on its leaders.
                DataItem ldr = new DataItem();
                ldr.set("TYPE", "LDR");
                ldr.set("DIR", "H");
                ldr.set("BASELINE", 0);
                ldr.set("LAYER", PART_SYM);
                ldr.set("FRAME", FRAME);
                ldr.set("DIMBLK", ALIGN ? "_None" : DIMBLK);
                ldr.set("SDIMCLRT", DIMCLRTd);
                ldr.set("DIMASZ", DIMASZ);
                ldr.set("DIMTXT", DIMTXT);

                DataItem LDRLinks = new DataItem(ldr);
                string wn;
                // Text alignment of the left leader: CR for FRAME 8 aligned, TL for a bit-8 frame
                // with INV, BL for a bit-8 frame otherwise, else CR; for example FRAME 24 without
                // INV gives BL.
                if (8 == FRAME && ALIGN) wn = "CR";
                else if (8 == (8 & FRAME) && INV) wn = "TL";
                else if (8 == (8 & FRAME)) wn = "BL";
                else wn = "CR";

                LDRLinks.set("ALIGN", wn);

                VertexArray VLlinks;
                // Left leader line: empty for bit-8 frames with extra bits, a horizontal SP-long
                // segment ending at the origin when aligned, otherwise a vertical one from y=−SP
                // or from y=+SP with INV; a zero-length line is stored as null.
                if (8 != FRAME && 8 == (8 & FRAME)) VLlinks = new VertexArray();
                else if (ALIGN) VLlinks = new VertexArray(new Vertex(new Point3d(SP, 0, 0), new Point3d(0, 0, 0)));
                else VLlinks = new VertexArray(new Vertex(new Point3d(0, INV ? SP : -SP, 0), new Point3d(0, 0, 0)));
                LDRLinks.set("VL", VLlinks.geomLength()>0.0 ? VLlinks : null);

                DataItem LDRRechts = new DataItem(ldr);
                // Mirror of the left side: CL, TR and BR take the place of CR, TL and BL.
                if (8 == FRAME && ALIGN) wn = "CL";
                else if (8 == (8 & FRAME) && INV) wn = "TR";
                else if (8 == (8 & FRAME)) wn = "BR";
                else wn = "CR";

                LDRRechts.set("ALIGN", wn);

                VertexArray VLrechts;
                // The aligned right leader starts at −SP, so it points the opposite way from the
                // left one.
                if (8 != FRAME && 8 == (8 & FRAME)) VLrechts = new VertexArray();
                else if (ALIGN) VLrechts = new VertexArray(new Vertex(new Point3d(-SP, 0, 0), new Point3d(0, 0, 0)));
                else VLrechts = new VertexArray(new Vertex(new Point3d(0, INV ? SP : -SP, 0), new Point3d(0, 0, 0)));
                LDRRechts.set("VL", VLrechts.geomLength()>0.0 ? VLrechts : null);

                // Pure translation (unit scale, no rotation) to the baseline start: shifted −SP in
                // x when aligned with FRAME 8 or with no bit-8 frame, otherwise shifted in y by
                // +SP, or −SP with INV; e.g. SP 3.125 without INV gives (0, 3.125).
                Matrix3d Tlinks = new Matrix3d();
                if (8 == FRAME && ALIGN)
                {
                    Vector3d v = new Point3d(S.getVertex(0).p1).move(new Vector3d(-SP, 0.0, 0.0)).asVector();
                    Tlinks.setToSRM(new Point3d(1, 1, 1), 0, v);
                }
                else if (8 == (8 & FRAME))
                {
                    Vector3d v = new Point3d(S.getVertex(0).p1).move(new Vector3d(0.0, INV ? -SP : SP, 0.0)).asVector();
                    Tlinks.setToSRM(new Point3d(1, 1, 1), 0, v);
                }
                else if(ALIGN)
                {
                    Vector3d v = new Point3d(S.getVertex(0).p1).move(new Vector3d(-SP, 0.0, 0.0)).asVector();
                    Tlinks.setToSRM(new Point3d(1, 1, 1), 0, v);
                }
                else
                {
                    Vector3d v = new Point3d(S.getVertex(0).p1).move(new Vector3d(0.0, INV ? -SP : SP, 0.0)).asVector();
                    Tlinks.setToSRM(new Point3d(1, 1, 1), 0, v);
                }

                // Same rules as Tlinks applied to the baseline end, with the aligned shift going
                // +SP in x.
                Matrix3d Trechts = new Matrix3d();
                if (8 == FRAME && ALIGN)
                {
                    Vector3d v = new Point3d(S.getVertex(0).p2).move(new Vector3d(SP, 0.0, 0.0)).asVector();
                    Trechts.setToSRM(new Point3d(1, 1, 1), 0, v);
                }
                else if (8 == (8 & FRAME))
                {
                    Vector3d v = new Point3d(S.getVertex(0).p2).move(new Vector3d(0.0, INV ? -SP : SP, 0.0)).asVector();
                    Trechts.setToSRM(new Point3d(1, 1, 1), 0, v);
                }
                else if(ALIGN)
                {
                    Vector3d v = new Point3d(S.getVertex(0).p2).move(new Vector3d(SP, 0.0, 0.0)).asVector();
                    Trechts.setToSRM(new Point3d(1, 1, 1), 0, v);
                }
                else
                {
                    Vector3d v = new Point3d(S.getVertex(0).p2).move(new Vector3d(0.0, INV ? -SP : SP, 0.0)).asVector();
                    Trechts.setToSRM(new Point3d(1, 1, 1), 0, v);
                }
                #endregion

                // Schnittsymbol zeichnen
                imgDp.gdx().imageVl(null, 0, S, c);

                // DIMBLK-Pfeil zeichnen
                if (!((8 != FRAME || !DIMBLK_exists) && (!((8 == FRAME || (8 & FRAME) == 0) && (ALIGN != false)) || !DIMBLK_exists)))
                {
                    // This block runs only when an arrow block exists and FRAME is exactly 8, or
                    // the symbol is aligned with no bit-8 frame; its colour comes from the
                    // PART_SYM layer.
                    Color RDCLR_acad = new Color(); Main.layerColor(ref RDCLR_acad, PART_SYM);
                    // With a 50-long baseline and DIMASZ 2.5, dx = min(2.5, 2.5) = 2.5, so p1 is
                    // at x 1.25 and p2 at x 48.75; dx then becomes max(2.5, 3.25) = 3.25, negated
                    // when INV.
                    double dx = Math.Min(0.05 * S.geomLength(), DIMASZ);
                    Point3d p1 = new Point3d(0.5 * dx, 0, 0);
                    Point3d p2 = new Point3d(S.geomLength() - 0.5 * dx, 0, 0);

                    dx = Math.Max(dx, 1.3 * DIMASZ);
                    bool inv = false;
                    obj.get("INV", ref inv);
                    dx = inv ? -dx : dx;

                    Matrix3d mp1 = new Matrix3d();
                    Matrix3d mp2 = new Matrix3d();
                    obj.get("INV", ref inv);
                    // When obj keeps the style's arrow size, the blocks are scaled by DIMASZ,
                    // otherwise drawn at unit scale; rotation is +90° with INV and −90° without.
                    if (DIMASZ == DIMASZstyle)
                    {
                        mp1.setToSRM(new Point3d(DIMASZ, DIMASZ, DIMASZ), inv ? 0.5 * Math.PI : -0.5 * Math.PI, p1.asVector());
                        mp2.setToSRM(new Point3d(DIMASZ, DIMASZ, DIMASZ), inv ? 0.5 * Math.PI : -0.5 * Math.PI, p2.asVector());
                    }
                    else
                    {
                        mp1.setToSRM(new Point3d(1, 1, 1), inv ? 0.5 * Math.PI : -0.5 * Math.PI, p1.asVector());
                        mp2.setToSRM(new Point3d(1, 1, 1), inv ? 0.5 * Math.PI : -0.5 * Math.PI, p2.asVector());
                    }

                    DataItem db;

                    // The first gdx_image_dimblk call only returns the block point P through ref,
                    // the second one supplies the display list; S is then reused for a line from P
                    // to dx above or below p1, after the leader matrices were already taken from
                    // the baseline.
                    if (drawGr)
                    {
                        db = obj == null ? new DataItem() : new DataItem(obj.get(null));
                        db.set("DIMBLK", DIMBLK);
                        parm = new DataItem();
                        parm.set("MTX", mp1);
                        parm.set("COLOR", RDCLR_acad.colorIndex());
                        Point3d P = new Point3d();
                        Main.gdx_image_dimblk(db, parm, ref P);
                        imgDp.gdx().AddDisplayList(Main.gdx_image_dimblk(db, parm));
                        imgDp.zoomExtents();

                        S = new VertexArray(new Vertex(P, Main.polar(p1, 0.5 * Math.PI, dx)));
                        imgDp.gdx().imageVl(null, 0, S, RDCLR_acad);
                    }

                    // Same as the left end, using mp2 and the point p2.
                    if (drawBl)
                    {
                        db = obj == null ? new DataItem() : new DataItem(obj.get(null));
                        db.set("DIMBLK", DIMBLK);
                        parm = new DataItem();
                        parm.set("MTX", mp2);
                        parm.set("COLOR", RDCLR_acad.colorIndex());
                        Point3d P = new Point3d();
                        Main.gdx_image_dimblk(db, parm, ref P);
                        imgDp.gdx().AddDisplayList(Main.gdx_image_dimblk(db, parm));
                        imgDp.zoomExtents();

                        S = new VertexArray(new Vertex(P, Main.polar(p2, 0.5 * Math.PI, dx)));
                        imgDp.gdx().imageVl(null, 0, S, RDCLR_acad);
                    }
                }

                // Leader parameters reach gdx_image_ldr through the *LDR_PARM* GEN and PARM config
                // entries, so each side writes them right before its call and the right side
                // overwrites the left side's entries.
                if (drawGr)
                {
                    parm = new DataItem();
                    parm.set("MTX", Tlinks);
                    parm.set("TYPE", "CSSYM");

                    Main.cfgSet(new object[] { "*LDR_PARM*", "GEN" }, LDRLinks);
                    Main.cfgSet(new object[] { "*LDR_PARM*", "PARM" }, parm);
                    imgDp.gdx().AddDisplayList(Main.gdx_image_ldr());
                }
                if (drawBl)
                {
                    parm = new DataItem();
                    parm.set("MTX", Trechts);
                    parm.set("TYPE", "CSSYM");

                    Main.cfgSet(new object[] { "*LDR_PARM*", "GEN" }, LDRRechts);
                    Main.cfgSet(new object[] { "*LDR_PARM*", "PARM" }, parm);
                    imgDp.gdx().AddDisplayList(Main.gdx_image_ldr());
                }
                imgDp.zoomExtents();
            }

            /// <summary>
            /// Maps the arrow block names used in DIMBLK to localized display texts with German
            /// defaults; the empty key stands for the closed filled arrow.
            /// </summary>
            DataItem cplAcadDimblkTxt()
            {
                DataItem o = new DataItem();
                o.set("", Main.getMsg("CPL_DIM_001", "Geschlossen/gefuellt")); // CLOSED-FILLED
                o.set("_ClosedBlank", Main.getMsg("CPL_DIM_002", "Geschlossen leer")); // CLOSED-EMPTY
                o.set("_Closed", Main.getMsg("CPL_DIM_003", "Geschlossen")); // CLOSED
                o.set("_Dot", Main.getMsg("CPL_DIM_004", "Punkt")); // DOT
                o.set("_ArchTick", Main.getMsg("CPL_DIM_005", "Architektonisch")); // ARCHTICK
                o.set("_Oblique", Main.getMsg("CPL_DIM_006", "Schraeg")); // OBLIQUE
                o.set("_Open", Main.getMsg("CPL_DIM_007", "Geoeffnet")); // OPEN
                o.set("_Origin", Main.getMsg("CPL_DIM_008", "Ausgangspunkt")); // ORIGIN
                o.set("_Origin2", Main.getMsg("CPL_DIM_009", "Ausgangspunkt 2")); // ORIGIN2
                o.set("_Open90", Main.getMsg("CPL_DIM_010", "Rechter Winkel")); // OPEN90
                o.set("_Open30", Main.getMsg("CPL_DIM_011", "Offen 30")); // OPEN30
                o.set("_DotSmall", Main.getMsg("CPL_DIM_012", "Punkt klein")); // DOTSMALL
                o.set("_DotBlank", Main.getMsg("CPL_DIM_013", "Punkt leer")); // DOTBLANK
                o.set("_Small", Main.getMsg("CPL_DIM_014", "Punkt klein leer")); // SMALL
                o.set("_BoxBlank", Main.getMsg("CPL_DIM_015", "Quadrat")); // BOXBLANK
                o.set("_BoxFilled", Main.getMsg("CPL_DIM_016", "Quadrat gefuellt")); // BOXFILLED
                o.set("_DatumBlank", Main.getMsg("CPL_DIM_017", "Bezugsdreieck")); // DATUMBLANK
                o.set("_DatumFilled", Main.getMsg("CPL_DIM_018", "Bezugsdreieck gefuellt")); // DATUMFILLED
                o.set("_Integral", Main.getMsg("CPL_DIM_019", "Integral")); // INTEGRAL
                o.set("_None", Main.getMsg("CPL_DIM_020", "Kein")); // NONE

                return o;
            }

            /// <summary>
            /// Draws the fifteen frame sample images (FRAME 1, 2, 3, 4 and 8, each plain, +16 and
            /// +32) from fixed data items, then redraws the sample matching the current leader
            /// subtype's FRAME.
            /// </summary>
            void ldrEditFrameDefaults0()
            {
                string ldrSubtype = "LDR";
                Main.cfgGet(new object[] { "*LDR*", "TYPE" }, ref ldrSubtype);

                DataItem ldrTypesDd = Main.ldrSubtypes();
                string s = "";
                ldrTypesDd.get(new object[] { ldrSubtype, "SOURCE" }, ref s);
                DataItem runData = Main.cfgGet(s);
                if (runData == null) runData = new DataItem();

                // DIMCLRS falls back to 256 when the run data lacks it and is copied to the
                // top-level config before the samples are drawn.
                int value_coming_from_DIMCLRS = 256;
                runData.get("DIMCLRS", ref value_coming_from_DIMCLRS);
                Main.cfgSet("DIMCLRS", value_coming_from_DIMCLRS);

                DataItem o = new DataItem();
                o.set("FRAME", 1);
                ldrFrameImage(_1Img, o);
                o = new DataItem();
                o.set("FRAME", 17);
                ldrFrameImage(_1_16Img, o);
                o = new DataItem();
                o.set("FRAME", 33);
                ldrFrameImage(_1_32Img, o);
                o = new DataItem();
                o.set("FRAME", 2);
                ldrFrameImage(_2Img, o);
                o = new DataItem();
                o.set("FRAME", 18);
                ldrFrameImage(_2_16Img, o);
                o = new DataItem();
                o.set("FRAME", 34);
                ldrFrameImage(_2_32Img, o);
                o = new DataItem();
                o.set("FRAME", 3);
                ldrFrameImage(_3Img, o);
                o = new DataItem();
                o.set("FRAME", 19);
                ldrFrameImage(_3_16Img, o);
                o = new DataItem();
                o.set("FRAME", 35);
                ldrFrameImage(_3_32Img, o);
                o = new DataItem();
                o.set("FRAME", 4);
                ldrFrameImage(_4Img, o);
                o = new DataItem();
                o.set("FRAME", 20);
                ldrFrameImage(_4_16Img, o);
                o = new DataItem();
                o.set("FRAME", 36);
                ldrFrameImage(_4_32Img, o);
                o = new DataItem();
                o.set("FRAME", 8);
                ldrFrameImage(_8Img, o);
                o = new DataItem();
                o.set("FRAME", 24);
                ldrFrameImage(_8_16Img, o);
                o = new DataItem();
                o.set("FRAME", 40);
                ldrFrameImage(_8_32Img, o);

                // The highlight uses a copy of the run data with CMODE 1; a FRAME value not among
                // the fifteen, e.g. 0, leaves every sample in its plain form, while 24 redraws
                // _8_16Img.
                DataItem id = new DataItem(runData);
                id.set("CMODE", 1);
                int frame = 0;
                runData.get("FRAME", ref frame);
                if (frame == 8)  ldrFrameImage(_8Img, id);
                else if (frame == 24) ldrFrameImage(_8_16Img, id);
                else if (frame == 40) ldrFrameImage(_8_32Img, id);
                else if (frame == 1) ldrFrameImage(_1Img, id);
                else if (frame == 17) ldrFrameImage(_1_16Img, id);
                else if (frame == 33) ldrFrameImage(_1_32Img, id);
                else if (frame == 2) ldrFrameImage(_2Img, id);
                else if (frame == 18) ldrFrameImage(_2_16Img, id);
                else if (frame == 34) ldrFrameImage(_2_32Img, id);
                else if (frame == 3) ldrFrameImage(_3Img, id);
                else if (frame == 19) ldrFrameImage(_3_16Img, id);
                else if (frame == 35) ldrFrameImage(_3_32Img, id);
                else if (frame == 4) ldrFrameImage(_4Img, id);
                else if (frame == 20) ldrFrameImage(_4_16Img, id);
                else if (frame == 36) ldrFrameImage(_4_32Img, id);
            }
        }
    }
}
