/*
 * Draws a preview of a window or door elevation into a dialog image and builds profile display
 * lists for bars and panels. cpl_dcl_image_elem first settles which data to show: a stored
 * element, an unsaved elevation whose view is toggled, or the plain object. It then has elemCalc
 * produce tagged outline arrays and draws them with colours from the part layers and highlight
 * modes from the dialog parameters. cpl_elem_field_inverse, image_elem_vl and the two filter
 * methods support that drawing path, while cpl_gdx_image_elem_profiles renders profiles separately
 * through temporary PLINE file pointers.
 */
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;
using static Cpl_Net.Main;

namespace SolriNia.Dialoge
{
    public partial class
    ElemDlg_Elevation
    : CplForm
    {
    //--- Class methods -------------------------------------------------------------
    public static void
    cpl_dcl_image_elem
    (   CplDisplayImage img,
        DataItem        obj,
        DataItem        parm
    )   //-----------------------------------------------------------------------------
    {   // Deklaration einer aktiven DialogControlLanguage-Elevation im Dialog
        // call cpl_dcl_image_elem (img, obj, parm)
        // image : Image
        // obj   : Wert
        // parm  : Parameter
        Ename ename0 = new Ename(); obj.get("ELEVATION", ref ename0);
        bool is_elev = false; obj.get("IS_ELEV", ref is_elev);
        object[] skeys = new object[0]; Matrix3d mtx_mir = new Matrix3d();

        // A non-empty ELEVATION name means the element is stored: its ELEM record becomes qobj,
        // and obj is replaced by the CPL record under the same name, so every value read below
        // comes from the stored data.
        if (!Ename.isNullOrEmpty(ename0))
        {
            // Element existiert in DB: query_elem Ausführung erforderlich
            DtaFilePointer dbf = DtaFilePointer.open(DtaType.ELEM, DtaFilePointer.kReadWrite, ename0);
            DataItem qobj = dbf.get(null);
            DtaFilePointer qfp = DtaFilePointer.open(DtaType.CPL, DtaFilePointer.kReadWrite, ename0);
            obj = qfp.get(null); DtaFilePointer.close(ref qfp);

            int view = 0; qobj.get("VIEW", ref view);
            int view0 = 0; obj.get("VIEW0", ref view0);

            VertexArray outl = new VertexArray();
            bool outl_ok = false;

            // VIEW0 picks which stored outline becomes VL: VIEW0 = 1 takes OUTL1, any other value
            // takes OUTL0.
            if (view0 == 1) outl_ok = obj.get("OUTL1", ref outl); else outl_ok = obj.get("OUTL0", ref outl);
            if (outl_ok) obj.set("VL", outl);        // Vertices werden gesetzt

            // Ansicht mit Außenwirkung wird umgeschaltet
            qobj.set("VIEW", 1 - view0);

            // When the ELEM record's VIEW differs from the CPL record's VIEW0, the outline is
            // shown mirrored, so a mirror matrix is built from it and the field directions are
            // negated to match.
            bool do_inversion = view != view0;

            if (do_inversion)   elevationOutlInverseMtx(ref mtx_mir, outl);
            else                mtx_mir.setToIdentity();

            DataItem fields = obj.get("FIELD");
            if (do_inversion)     fields = cpl_elem_field_inverse(fields);
            obj.set("FIELD", fields);

            skeys = new object[0];
            // Every top-level entry of the ELEM record is copied over obj, so ELEM values win over
            // CPL values with the same key.
            if (qobj != null && qobj.get(null) != null) qobj.get(null).getKeyList(ref skeys);
            foreach (string skey in skeys) obj.set(skey, qobj.get(skey));
            DtaFilePointer.close(ref dbf);
        }
        else if (is_elev)
        {
            // Without a stored element, an object flagged IS_ELEV only has its own VIEW toggled
            // and is drawn unmirrored.
            int view0 = 0; obj.get("VIEW", ref view0);

            // Ansicht mit Außenwirkung wird umgeschaltet
            obj.set("VIEW", 1 - view0);
            mtx_mir.setToIdentity();
        }
        else
        {
            mtx_mir.setToIdentity();
        }

        // MTX_MIR is written into parm so it can be multiplied into MTX further down, which is why
        // parm is created here when the caller passes none.
        if (parm == null) parm = new DataItem();
        parm.set("MTX_MIR", mtx_mir);


        // Each entry under GEN is lifted to the top level of obj, overwriting any entry of the
        // same name, so elemCalc finds the generator values directly.
        skeys = new object[0]; if (obj.get("GEN") != null) obj.get("GEN").getKeyList(ref skeys);
        foreach (string skey in skeys) obj.set(skey, obj.get(new object[] { "GEN", skey }));

        VertexArray vla2 = new VertexArray();
        // VL is left alone when it exists; otherwise OUTL, if present, is copied to VL as the
        // outline.
        if (!obj.get("VL", ref vla2)) { if (obj.get("OUTL", ref vla2)) obj.set("VL", vla2); }

        img.gdx().clear(); if (obj == null) return;

        DataItem frgl = new DataItem();
        Vertex3ArrayEx vlla2 = new Vertex3ArrayEx();

        // elemCalc fills frgl with outlines keyed by name and vlla2 with nested tagged arrays; if
        // it fails the image stays cleared and nothing is drawn.
        if (!elemCalc(obj, ref frgl, ref vlla2)) return;
        elemCalcSet(frgl, vlla2);


        //----- Parameter holen --------------------------------------
        Matrix3d mtx = new Matrix3d();
        Matrix3d mtx_u = new Matrix3d();
        string[] field0 = new string[0];
        int? axis = null;
        string[] axis_colin = new string[0];
        string[] field = new string[0];
        Gdx.color cmode0 = Gdx.color.COLOR_PARM;

        if (parm != null && parm.isDir())
        {
            parm.get("MTX", ref mtx);
            parm.get("MTX_MIR", ref mtx_u);
            // The final transform is MTX followed by the mirror matrix; on the unmirrored paths
            // MTX_MIR is the identity, so mtx stays equal to MTX.
            mtx = mtx.multiply(mtx_u);

            parm.get("ACT", ref field0);
            parm.get("AXIS", ref axis);
            parm.get("AXIS_COLIN", ref axis_colin);
            parm.get("FIELD", ref field);

            int icolor = 0;
            // CMODE is read as an integer and cast to the Gdx colour mode used for elements that
            // are not highlighted.
            if (parm.get("CMODE", ref icolor)) cmode0 = (Gdx.color)icolor;
        }

        string skey0 = field0.Length > 0 ? field0[0] : "";
        // The ACT path parts are joined with backslashes to match the tag strings of the arrays,
        // e.g. ACT = {"F1","S2"} gives "F1\S2"; an empty ACT gives "", which never highlights.
        for (int i0 = 1; i0 < field0.Length; ++i0) skey0 += "\\" + field0[i0];

        string skey1 = field.Length > 0 ? field[0] : "";
        for (int i0 = 1; i0 < field.Length; ++i0) skey1 += "\\" + field[i0];

        // All part layers start as layer "0", which is used when neither obj nor the configuration
        // names a part layer.
        string lay_std = "0";
        string lay_frame = "0";
        string lay_sash = "0";
        string lay_symbol = "0";

        Color clr_std     = new Color();
        Color clr_frame   = new Color();
        Color clr_sash    = new Color();
        Color clr_symbol  = new Color();

        int idx = 0;
        // A layer's own colour is used when layerColor finds it; otherwise the colour index is
        // read from STYLE\LAYER\<layer>\62 in parm, and if that is missing too the colour keeps
        // its default.
        if (!layerColor(ref clr_std, lay_std)) { if (parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", lay_std, 62 }, ref idx)) clr_std.setColorIndex(idx); }

        // The frame layer comes from the object first and from the *ELEM* configuration only when
        // the object has no PART_FRAME; sash and symbol layers follow the same order.
        if (!obj.get("PART_FRAME", ref lay_frame)) cfgGet(new object[] { "*ELEM*", "PART_FRAME" }, ref lay_frame);
        if (!layerColor(ref clr_frame, lay_frame)) { if (parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", lay_frame, 62 }, ref idx)) clr_frame.setColorIndex(idx); }

        if (!obj.get("PART_SASH", ref lay_sash)) cfgGet(new object[] { "*ELEM*", "PART_SASH" }, ref lay_sash);
        if (!layerColor(ref clr_sash, lay_sash)) { if (parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", lay_sash, 62 }, ref idx)) clr_sash.setColorIndex(idx); }

        if (!obj.get("PART_SYMBOL", ref lay_symbol)) cfgGet(new object[] { "*ELEM*", "PART_SYMBOL" }, ref lay_symbol);
        if (!layerColor(ref clr_symbol, lay_symbol)) { if (parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", lay_symbol, 62 }, ref idx)) clr_symbol.setColorIndex(idx); }

        //----- Anzeige der Vertices am Bildschirm -------------------
        for (int i1 = 0; i1 < vlla2.len(); ++i1) {
        // vlla2 is a two-level list of tagged arrays; each tag holds a kind and a sub key
        // separated by the first backslash.
        Vertex2ArrayEx vla1 = vlla2.getVertex2ArrayEx(i1);
        for (int i0 = 0; i0 < vla1.len(); ++i0) {
        VertexArrayEx wla0 = vla1.getVertexArrayEx(i0);
        vla2 = new VertexArray(); vla2 = wla0.getVl();

        if (vla2.len() > 0)
        {
            string str = wla0.getStr();
            // Only the first backslash splits the tag, e.g. "FRAME\F1\S2" gives key "FRAME" and
            // skey "F1\S2", so skey can be compared with the joined ACT path.
            int end_of_key = str.IndexOf("\\");
            string key  = str.Remove(end_of_key);
            string skey = str.Substring(end_of_key + 1);

            // Beschreibung: wird in image_elem_vl analysiert und angezeigt
            image_elem_vl(img.gdx(), skey0, skey1, axis, cmode0, mtx, clr_std, clr_frame, clr_sash, vla2, key, skey);
        } } }

        object[] keys = new object[0];
        if (frgl != null && frgl.isDir()) frgl.getKeyList(ref keys);
        for (int i0 = 0; i0 < keys.Length; ++i0)
        {
            // frgl may hold non-string keys; only string-keyed entries are treated as outlines, so
            // other entries are skipped.
            if (keys[i0].GetType() != typeof(string)) continue;     // Fall TREE muss abgefangen werden
            vla2 = new VertexArray();
            if (frgl.get(keys[i0], ref vla2) && vla2.len() > 0)
            {
                // Beschreibung: wird in image_elem_vl analysiert und angezeigt
                string key = (string)keys[i0];
                // Outlines from frgl carry no sub key, so they are passed an empty skey and are
                // highlighted only through the FIELD or axis rules in image_elem_vl.
                image_elem_vl(img.gdx(), skey0, skey1, axis, cmode0, mtx, clr_std, clr_frame, clr_sash, vla2, key, "");
            }
        }


        //----- Anzeige der AXIS im derzeit aktiven Flügel -----------
        if (axis.HasValue && field0.Length > 0)
        {
            // Axes are drawn only when both an AXIS number and an active field are given; the
            // filter groups axis outlines by field key and axis number.
            DataItem frgla1 = cpl_elem_axis_filter(vlla2);
            object[] ka1 = new object[0];
            if (frgla1 != null && frgla1.isDir()) frgla1.getKeyList(ref ka1);

            for (int i0 = 0; i0 < ka1.Length; ++i0)
            {
                object key0 = ka1[i0];
                DataItem frgla0 = frgla1.get(new DataKey(new object[] { ka1[i0] }));
                object[] ka0 = new object[0]; frgla0.getKeyList(ref ka0);

                for (int i1 = 0; i1 < ka0.Length; ++i1)
                {
                    object axis1 = ka0[i1];
                    vla2 = new VertexArray();
                    if (!frgla0.get(axis1, ref vla2) || vla2.len() == 0) continue;
                    // A single vertex with zero bulge length is only a point, so it is skipped.
                    if (vla2.len() == 1 && vla2.getVertex(0).bulgLen() == 0) continue;

                    Gdx.color cmode = Gdx.color.COLOR_AXIS;
                    // The axis matching both the active field and the AXIS number gets COLOR_HL;
                    // axes of the active field whose number is listed in AXIS_COLIN get
                    // COLOR_HL_COLIN; all others get COLOR_AXIS.
                    if (key0.GetType() == typeof(string) && skey0 == (string)key0
                    &&  axis1.GetType() == typeof(int) && axis.Value == (int)axis1) cmode = Gdx.color.COLOR_HL;
                    else if (key0.GetType() == typeof(string) && skey0 == (string)key0
                    &&       axis1.GetType() == typeof(int)
                    &&       CplArray.Contains(axis_colin, ((int)axis1).ToString())) cmode = Gdx.color.COLOR_HL_COLIN;

                    // Axes use the fixed colour index 7 rather than a part layer colour.
                    Color clr = new Color(); clr.setColorIndex(7);

                    img.gdx().imageVl(null, GdxBasics.flag_make(0, cmode), vla2, clr, mtx);
                }
            }
        }

        //----- Anzeige der SYMBOLS ----------------------------------
        int symbol0 = 1; obj.get("SYMBOL", ref symbol0);
        // SYMBOL defaults to 1, so symbols are shown unless the object sets SYMBOL to 0.
        bool show_symbol0 = symbol0 != 0;
        DataItem symbols = cpl_elem_symbol_filter(vlla2, obj);
        if (show_symbol0)
        {
            keys = new object[0];
            if (symbols != null && symbols.isDir()) symbols.getKeyList(ref keys);

            for (int i0 = 0; i0 < keys.Length; ++i0)
            {
                object key0 = keys[i0];

                Vertex2Array vla2_1 = new Vertex2Array();
                if (symbols.get(key0, ref vla2_1) && vla2_1.len() > 0)
                {
                    // Beschreibung: wird in image_elem_vl analysiert und angezeigt
                    Gdx.color cmode_0 = (field0.Length > 0 && key0.GetType() == typeof(string) && (string)key0 == skey0)
                        ? Gdx.color.COLOR_HL : cmode0;

                    // The symbol arrays are transformed by mtx here, so imageVl is called without
                    // a matrix for them below.
                    vla2_1.transformBy(mtx);
                    for (int i1 = 0; i1 < vla2_1.len(); ++i1)
                    {
                        vla2 = new VertexArray(); vla2 = vla2_1.getVertexArray(i1);
                        if (vla2.len() > 0) img.gdx().imageVl(null, GdxBasics.flag_make(0, cmode_0), vla2, clr_symbol);
                    }
                }
            }
        }

        // Zooming to extents after all drawing fits the whole preview, including axes and symbols,
        // into the image.
        img.zoomExtents();
    }


    //--- Class help methods --------------------------------------------------------
    private static DataItem
    cpl_elem_field_inverse
    (   DataItem fields
    )   //-----------------------------------------------------------------------------
    {   // Invertierung der Elementfelder bei Spiegelung der 2D-Kontur
        //     fields : Field-Objekt
        // return Field-Objekt
        object[] skeys = new object[0]; fields.getKeyList(ref skeys);
        // Each field's VT is negated, e.g. 0.25 becomes -0.25, and so is the VT of every axis
        // under that field's AXIS entry; entries without VT are left unchanged.
        foreach (string skey in skeys)
        {
            double vt = 0; if (fields.get(new object[] { skey, "VT" }, ref vt)) fields.set(new object[] { skey, "VT" }, -vt);
            DataItem fieldi = fields.get(new object[] { skey, "AXIS" });
            object[] skeysi = new object[0]; if (fieldi != null) fieldi.getKeyList(ref skeysi);
            foreach (string skeyi in skeysi)
            {
                double vt2 = 0; if (fields.get(new object[] { skey, "AXIS", skeyi, "VT" }, ref vt2)) fields.set(new object[] { skey, "AXIS", skeyi, "VT" }, -vt2);
            }
        }
        // The fields item is changed in place, and that same object is returned.
        return fields;
    }

    /// <summary>
    /// Draws one outline with a colour mode and part colour chosen from its kind key and sub key;
    /// field0 here is the joined FIELD path, not the ACT array.
    /// </summary>
    private static void
    image_elem_vl
    (   Gdx             gdx,
        string          skey0,  string  field0,
        int?            axis,   Gdx.color   cmode0,
        Matrix3d        mtx0,
        Color           clr_std,    Color   clr_frame,  Color   clr_sash,
        VertexArray     vl,
        string          key,    string  skey
    )   //-----------------------------------------------------------------------------
    {   // Anzeige in diversen Modi
        string[] axi = { "AXIS", "ACHSE", "FRM_EXT", "FLD_EXT", "ERROR", "SYMBOL" };
        
        // Axes, error markers, symbols and the listed extent outlines are skipped here, since the
        // axis and symbol passes draw them or they are not shown.
        if (CplArray.Contains(axi, key)) return;

        // Mode precedence: FIELD outlines always get COLOR_AREA; otherwise any given AXIS gives
        // COLOR_HL_AXIS; otherwise a sub key equal to the active ACT path gives COLOR_HL; else the
        // caller's mode is used.
        Gdx.color cmode = key == "FIELD" ? Gdx.color.COLOR_AREA
            : axis.HasValue ? Gdx.color.COLOR_HL_AXIS
            : (skey0.Length > 0 && skey0 == skey) ? Gdx.color.COLOR_HL : cmode0;

        uint flag = GdxBasics.flag_make(0, cmode);
        
        // A FIELD outline is drawn normally only when its sub key equals the FIELD path, or when
        // an axis is given and it is the active field; any other FIELD outline gets setBits with 4
        // on its flag.
        bool draw = !(key == "FIELD" && field0 != skey) || (axis.HasValue && skey0 == skey);
        if (!draw) setBits(ref flag, 4);

        // FRAME uses the frame colour, SASH the sash colour, and every other kind the standard
        // layer colour.
        Color clrs = (key == "FRAME") ? clr_frame
            : (key == "SASH") ? clr_sash : clr_std;

        gdx.imageVl(null, flag, vl, clrs, mtx0);
    }


    /// <summary>
    /// Collects the outlines tagged "AXIS\&lt;field&gt;" into an item keyed by field and by the
    /// axis number stored with each array.
    /// </summary>
    public static DataItem
    cpl_elem_axis_filter  // filtert AXIS-Punkte (VertexArrayEx mit SubStr AXIS\)
    (   Vertex3ArrayEx  vlla2
    )   //-----------------------------------------------------------------------------
    {   //     return Vertex-Objekt mit Nummer der Achse, vlla2
        const string ext = "AXIS\\";
        DataItem res = new DataItem();

        for (int i0 = 0; i0 < vlla2.len(); ++i0)
        {
            Vertex2ArrayEx vla1 = vlla2.getVertex2ArrayEx(i0);

            for (int i1 = 0; i1 < vla1.len(); ++i1)
            {
                VertexArrayEx wla0 = vla1.getVertexArrayEx(i1);
                string str = wla0.getStr();
                if (!str.StartsWith(ext)) continue;
                int axis = wla0.getData();
                VertexArray vla = wla0.getVl();
                // Five characters skip the "AXIS\" prefix, leaving the field key.
                string key = str.Substring(5);  // entspricht "AXIS\"

                DataKey key1 = new DataKey(new object[] { key, axis });
                // When two arrays share the same field and axis number, the first one found is
                // kept.
                if (res.get(key1) == null) res.set(key1, vla);
            }
        }

        return res;
    }

    /// <summary>
    /// Groups every non-empty outline tagged "SYMBOL\&lt;key&gt;" under its key.
    /// </summary>
    public static DataItem
    cpl_elem_symbol_filter  // filtert Symbol-Array
    (   Vertex3ArrayEx  vlla2,
        DataItem        gen
    )   //-----------------------------------------------------------------------------
    {   //     vlla2 : Vertices
        //     return Vertex-Objekt je Symbolschlüssel
        const string ext = "SYMBOL\\";
        DataItem res = new DataItem();

        DataItem elem_tree = gen.get(new DataKey("TREE"));
        CplMap_Unsorted<string[], string> tree_map = cpl_elem_tree_obj(elem_tree, new string[0], new CplMap_Unsorted<string[], string>());

        for (int i0 = 0; i0 < vlla2.len(); ++i0)
        {
            Vertex2ArrayEx vla1 = vlla2.getVertex2ArrayEx(i0);

            for (int i1 = 0; i1 < vla1.len(); ++i1)
            {
                VertexArrayEx wla0 = vla1.getVertexArrayEx(i1);
                string str = wla0.getStr();
                if (!str.StartsWith(ext)) continue;
                VertexArray vla = wla0.getVl(); if (vla.len() == 0) continue;
                // Seven characters skip the "SYMBOL\" prefix; the rest, which may contain further
                // backslashes, is the grouping key.
                string skey = str.Substring(7);    // entspricht "SYMBOL\"

                string[] zx_key = skey.Split("\\".ToCharArray());

                Vertex2Array vla_0 = new Vertex2Array();
                res.get(skey, ref vla_0);    // null möglich, Fehler werden unterdrückt
                // Arrays with the same key are appended in the order they appear in vlla2, so one
                // key can hold several symbol outlines.
                vla_0.append(vla);
                res.set(skey, vla_0);
            }
        }

        return res;
    }

    /// <summary>
    /// Draws every bar or panel from cpl_elem_profiles_calc, marking with CMODE 1 the bars whose
    /// MODE equals mode, or all panels when mode is "INFILL".
    /// </summary>
    public static void
    cpl_gdx_image_elem_profiles
    (   Gdx     gdx,
        string  mode
    )   //-----------------------------------------------------------------------------
    {   // Herstellung von Profilen
        //     gdx  : GDX-Objekt
        DataItem frgl = cpl_elem_profiles_calc();
        object[] keys = new object[0];
        if (frgl != null && frgl.isDir()) frgl.getKeyList(ref keys);

        foreach (object key in keys)
        {
            // Entries without an OBJ directory are skipped; TYPE is read from the "" sub entry of
            // OBJ.
            DataItem bar = frgl.get(new object[] { key, "OBJ" }); if (bar == null || !bar.isDir()) continue;
            string type = ""; bar.get(new string[] { "", "TYPE" }, ref type);

            DataItem bar_prm = frgl.get(new object[] { key, "PARM" });
            if (bar_prm == null || !bar_prm.isDir()) bar_prm = new DataItem();
            // A MTX stored with the entry is copied into the parameters so the drawing routine
            // positions the profile with it.
            Matrix3d mtx = new Matrix3d(); if (frgl.get(new object[] { key, "MTX" }, ref mtx)) bar_prm.set("MTX", mtx);

            DtaFilePointer dbf  = DtaFilePointer.open(DtaType.PLINE, DtaFilePointer.kReadWrite);
            DtaFilePointer dbf1 = DtaFilePointer.open(DtaType.PLINE, DtaFilePointer.kReadWrite);
            // The profile and its parameters are placed in two new PLINE file pointers, which is
            // how they are handed to gdx_image_bar and gdx_image_panel.
            dbf.set(null, bar); dbf1.set(null, bar_prm);
            if (type == "BAR")
            {
                string bar_mode = "";
                frgl.get(new object[] { key, "MODE" }, ref bar_mode);
                if (mode == bar_mode) dbf1.set(new DataKey("CMODE"), 1);
                gdx.AddDisplayList(gdx_image_bar(dbf, dbf1));
            }
            else if (type == "PANEL")
            {
                if (mode == "INFILL") dbf1.set(new DataKey("CMODE"), 1);
                gdx.AddDisplayList(gdx_image_panel(dbf, dbf1));
            }
            // Both pointers are closed for each entry, including entries of any other type, which
            // are not drawn.
            DtaFilePointer.close(ref dbf); DtaFilePointer.close(ref dbf1);
        }
    }
    }
}
