/*
 * Builds preview drawings of an element and offers a confirmed reset of the element configuration.
 * The instance cpl_dcl_image_elem prepares the object and redraws the dialog's image control. The
 * static overload does the drawing: it runs Main.elemCalc, picks a colour for each part layer, and
 * draws each computed outline through image_elem_vl. It then draws axis highlights and symbols,
 * which it groups with cpl_elem_axis_filter and cpl_elem_symbol_filter.
 * cpl_dcl_image_elem_interface wraps the same drawing in a GdxInterface, and
 * cpl_gdx_image_elem_profiles draws bars and panels from cpl_elem_profiles_calc through temporary
 * ASTK pointers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge {
    public partial class ElemDlg : CplForm {

        /// <summary>
        /// Does nothing unless the user answers Yes. It then replaces the whole *ELEM*
        /// configuration with the result of Main.elemUpd2011, clears the stored element object and
        /// calls Main.elemInit so the new settings take effect.
        /// </summary>
        public static void ath_elem_reset() {

            String gentree = "ELEVATION";
            String gen = "";

            DataItem item = Main.cfgGet("*ATH_ELEM*");

            Object[] keys = { };
            if (item != null)
                item.getKeyList(ref keys);
            if (keys.Length > 0)
                gen = (String) keys[0];




            String msg = Main.getMsg("ATH_DRAW_020", "Alle Einstellungen zuruecksetzen");
            DialogResult ret = MessageBox.Show(msg, "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (ret == DialogResult.Yes) {
                // The VL vertex list is read before *ELEM* is overwritten and written back
                // afterwards, so the reset keeps the stored outline.
                VertexArray vl = new VertexArray();
                Main.cfgGet(new Object[] { "*ELEM*", "VL" }, ref vl);

                DataItem d_elem_update = Main.elemUpd2011();
                Main.cfgSet("*ELEM*", d_elem_update);
                Main.cfgSet(new Object[] { "*ELEM*", "VL" }, vl);

                Ename ename = new Ename();
                DtaFilePointer f = new DtaFilePointer();
                // The CFG file is only opened when Main.editObj returns true. NAME, ORDER and
                // LABEL are emptied, OBJ is cleared, and CREATE and CHANGE both get the same cdate
                // value.
                if (Main.editObj(ref ename, "ELEM")) {
                    f = DtaFilePointer.open(DtaType.CFG, DtaFilePointer.kReadWrite, ename);
                    f.set(new Object[] { "", "NAME" }, "");
                    f.set(new Object[] { "", "ORDER" }, "");
                    f.set(new Object[] { "", "LABEL" }, "");
                    f.set(new Object[] { "", "OBJ" }, null);
                    f.lobjSet(new Object[] { "", "CREATE" }, (double) Main.acadGetVar("cdate"));
                    f.lobjSet(new Object[] { "", "CHANGE" }, (double) Main.acadGetVar("cdate"));
                    DtaFilePointer.close(ref f);
                }
                Main.elemInit();
            }
        }



        /// <summary>
        /// Changes obj in place before drawing. Each entry under GEN is copied to the top level and
        /// overwrites any key of the same name; for example, a GEN\WIDTH value becomes obj WIDTH.
        /// If VL is missing, OUTL is copied to VL. The display list is cleared first so old
        /// geometry does not remain, and Invalidate makes the control repaint.
        /// </summary>
        public void cpl_dcl_image_elem(DataItem obj, DataItem parm) { 
            if (obj == null)
                return;

            Object[] gen = { };
            if (obj.get("GEN") != null)
                obj.get("GEN").getKeyList(ref gen);
            foreach (String key in gen)
                obj.set(key, obj.get(new Object[] { "GEN", key }));

            VertexArray vl = new VertexArray();
            if (!obj.get("VL", ref vl)) {
                if (obj.get("OUTL", ref vl))
                    obj.set("VL", vl);
            }


            this.displayImage1.gdx().clear();
            cpl_dcl_image_elem(this.displayImage1.gdx(), obj, parm);
            this.displayImage1.Invalidate();
        }


        /// <summary>
        /// Draws nothing when obj is null or Main.elemCalc fails. Otherwise elem holds plain vertex
        /// lists by key, and vlla holds a three-level tree of tagged lists, which elemCalcSet
        /// receives before drawing starts.
        /// </summary>
        public static void cpl_dcl_image_elem(Gdx gdx, DataItem obj, DataItem parm) {
            if (obj == null)
                return;

            DataItem elem = new DataItem();
            Vertex3ArrayEx vlla = new Vertex3ArrayEx();
            if (!Main.elemCalc(obj, ref elem, ref vlla))
                return;
            Main.elemCalcSet(elem, vlla);
            
            Matrix3d mtx0 = new Matrix3d();
            string[] skeys0 = { };
            int? axis = null;
            string[] axisColin = { };
            string[] fields = { };
            Gdx.color cmode0 = Gdx.color.COLOR_PARM;
            // Without a directory parm, defaults apply: a fresh matrix, no active key, no axis, no
            // fields and COLOR_PARM.
            if (parm != null && parm.isDir()) {
                parm.get("MTX", ref mtx0);
                parm.get("ACT", ref skeys0);
                parm.get("AXIS", ref axis);
                parm.get("AXIS_COLIN", ref axisColin);
                parm.get("FIELD", ref fields);
                int cmode = 0;
                if (parm.get("CMODE", ref cmode))
                    cmode0 = (Gdx.color) cmode;
            }

            // Joins the ACT path with backslashes so it can be compared with the sub-key of a
            // tagged list; for example, { "A", "2" } becomes "A\2". FIELD is joined the same way.
            String skey0 = (skeys0.Length > 0) ? skeys0[0] : "";
            for (int n = 1; n < skeys0.Length; ++n)
                skey0 += "\\" + skeys0[n];
            string field0 = (fields.Length > 0) ? fields[0] : "";
            for (int n = 1; n < fields.Length; ++n)
                field0 += "\\" + fields[n];

            // Each part layer starts as "0". It is taken from obj when present there, otherwise
            // from the *ELEM* configuration.
            String layer = "0";
            String part_fr = "0";
            String part_sh = "0";
            String part_sym = "0";
            Color clr_std = new Color();
            Color clr_frame = new Color();
            Color clr_sash = new Color();
            Color clr_symb = new Color();
            int colorIndex = 0;

            // x_standard
            if (!Main.layerColor(ref clr_std, layer)) {
                // When Main.layerColor finds no colour for the layer, the fallback is the colour
                // index at STYLE\LAYER\<layer>\62 in parm. colorIndex is shared by all four
                // lookups but is only applied right after a successful read.
                if (parm != null && parm.isDir() && parm.get(new Object[] { "STYLE", "LAYER", layer, 62 }, ref colorIndex))
                    clr_std.setColorIndex(colorIndex);
            }
            // x_part_frame
            if (!obj.get("PART_FRAME", ref part_fr))
                Main.cfgGet(new Object[] { "*ELEM*", "PART_FRAME" }, ref part_fr);
            if (!Main.layerColor(ref clr_frame, part_fr)) {
                if (parm != null && parm.isDir() && parm.get(new Object[] { "STYLE", "LAYER", part_fr, 62 }, ref colorIndex))
                    clr_frame.setColorIndex(colorIndex);
            }
            // x_part_sash
            if (!obj.get("PART_SASH", ref part_sh))
                Main.cfgGet(new Object[] { "*ELEM*", "PART_SASH" }, ref part_sh);
            if (!Main.layerColor(ref clr_sash, part_sh)) {
                if (parm != null && parm.isDir() && parm.get(new Object[] { "STYLE", "LAYER", part_sh, 62 }, ref colorIndex))
                    clr_sash.setColorIndex(colorIndex);
            }
            // x_part_symbol
            if (!obj.get("PART_SYMBOL", ref part_sym))
                Main.cfgGet(new Object[] { "*ELEM*", "PART_SYMBOL" }, ref part_sym);
            if (!Main.layerColor(ref clr_symb, part_sym)) {
                if (parm != null && parm.isDir() && parm.get(new Object[] { "STYLE", "LAYER", part_sym, 62 }, ref colorIndex))
                    clr_symb.setColorIndex(colorIndex);
            }

            
            // The string of each non-empty leaf is split at its first backslash. For example,
            // "FRAME\A\2" gives key "FRAME" and sub-key "A\2", which is later compared with the
            // joined ACT path.
            for (int n = 0; n < vlla.len(); ++n) 
            {
                Vertex2ArrayEx vlla2 = vlla.getVertex2ArrayEx(n);
                for (int m = 0; m < vlla2.len(); ++m) 
                {
                    VertexArrayEx vlla3 = vlla2.getVertexArrayEx(m);
                    VertexArray vl = vlla3.getVl();
                    if (vl.len() > 0) 
                    {
                        String keyFull = vlla3.getStr();
                        Int32 ik = keyFull.IndexOf("\\");
                        String key = keyFull.Remove(ik);
                        String skey = keyFull.Substring(ik+1);
                        image_elem_vl(gdx, skey0, field0, axis, cmode0, mtx0, clr_std, clr_frame, clr_sash, vl, key, skey);
                    }
                }
            }

            // Top-level string keys of elem are drawn with an empty sub-key. They therefore never
            // get COLOR_HL, and a FIELD entry among them is active only when field0 is also empty
            // or an axis is set with an empty ACT path.
            Object[] keys = { };
            if (elem != null && elem.isDir())
                elem.getKeyList(ref keys);
            for (int m = 0; m < keys.Length; ++m) {
                if (keys[m].GetType() != typeof(String))
                    continue;
                VertexArray vl = new VertexArray();
                if (elem.get(keys[m], ref vl) && vl.len()>0) {
                    String key = (String) keys[m];
                    image_elem_vl(gdx, skey0, field0, axis, cmode0, mtx0, clr_std, clr_frame, clr_sash, vl, key, "");
                }
            }

            // axis - hl
            if (axis != null && skeys0.Length > 0) {
                DataItem elem_axis_filter = cpl_elem_axis_filter(vlla);
                Object[] axisKeys = { };
                if (elem_axis_filter != null && elem_axis_filter.isDir())
                    elem_axis_filter.getKeyList(ref axisKeys);
                for (int n = 0; n < axisKeys.Length; ++n) {
                    Object skey = axisKeys[n];
                    DataItem d = elem_axis_filter.get(new DataKey(new Object[] { axisKeys[n] }));
                    Object[] axisIdxs = { };
                    d.getKeyList(ref axisIdxs);
                    for (int m = 0; m < axisIdxs.Length; ++m) {
                        Object idx = axisIdxs[m];
                        VertexArray vl = new VertexArray();
                        if (d.get(idx, ref vl) && vl.len()>0) {
                            // A list with a single vertex whose bulge length is zero is skipped.
                            if (vl.len() == 1 && vl.getVertex(0).bulgLen() == 0)
                                continue;
                            // COLOR_HL is used when the group name equals the ACT path and the
                            // index equals AXIS. COLOR_COLINHL is used when the name matches and
                            // the index, as text, is listed in AXIS_COLIN. Every other outline
                            // gets COLOR_COLIN. All axis lines use colour index 7.
                            Gdx.color axisCmode = (skey.GetType() == typeof(String) && skey0 == (String) skey && idx.GetType() == typeof(int) && axis == (int) idx) ? Gdx.color.COLOR_HL : (!(skey.GetType() == typeof(String) && skey0 == (String) skey && idx.GetType() == typeof(int) && axisColin.Contains<String>((String) idx.ToString()))) ? Gdx.color.COLOR_COLIN : Gdx.color.COLOR_COLINHL;
                            Color clr_axis = new Color();
                            clr_axis.setColorIndex(7);
                            gdx.imageVl(null, GdxBasics.flag_make(0, axisCmode), vl, clr_axis, mtx0);
                        }
                    }
                }
            }

            // symbols 
            DataItem symb_filter = cpl_elem_symbol_filter(vlla, obj);
            // Symbol outlines are grouped by sub-key and drawn in the symbol part's colour. A
            // group is highlighted only when its key equals the joined ACT path.
            Object[] symbKeys = { };
            if (symb_filter != null && symb_filter.isDir())
                symb_filter.getKeyList(ref symbKeys);
            for (int n = 0; n < symbKeys.Length; ++n) { 
                Object skey = symbKeys[n];
                Vertex2Array vlla2 = new Vertex2Array();
                if (symb_filter.get(skey, ref vlla2) && vlla2.len() > 0) {
                    Gdx.color cmode = (skeys0.Length > 0 && skey.GetType() == typeof(String) && (String) skey == skey0) ? Gdx.color.COLOR_HL : cmode0;
                    // Symbols are moved by the matrix here and then drawn without one, while the
                    // other outlines pass mtx0 to imageVl.
                    vlla2.transformBy(mtx0);
                    for (int m = 0; m < vlla2.len(); ++m) {
                        VertexArray vl = vlla2.getVertexArray(m);
                        if (vl.len() > 0)
                            gdx.imageVl(null, GdxBasics.flag_make(0, cmode), vl, clr_symb);
                    }
                }
            }
        }

        /// <summary>
        /// Keys in the skip list are not drawn here; axes and symbols have their own passes. The
        /// colour mode is chosen in order: FIELD gets COLOR_FIELD, otherwise any axis gives
        /// COLOR_AXIS, otherwise a sub-key equal to the ACT path gives COLOR_HL, otherwise cmode0.
        /// </summary>
        private static void image_elem_vl
        (Gdx gdx, String skey0, String field0, int? axis, Gdx.color cmode0, Matrix3d mtx0
        , Color clr_std, Color clr_frame, Color clr_sash, VertexArray vl, String key, String skey) 
        {
            String[] skip = { "AXIS", "ACHSE", "FRM_EXT", "FLD_EXT", "ERROR", "SYMBOL" };
            if (!skip.Contains<String>(key)) {
                Gdx.color cmode = (key == "FIELD") ? Gdx.color.COLOR_FIELD : (axis != null) ? Gdx.color.COLOR_AXIS : (skey0.Length > 0 && skey0 == skey) ? Gdx.color.COLOR_HL : cmode0;
                uint flag = GdxBasics.flag_make(0, cmode);
                // Non-field outlines are always active. A FIELD outline is active when its sub-key
                // equals field0, or when an axis is set and the sub-key equals the ACT path.
                // Inactive outlines get bit 4 set in the flag.
                bool active = !(key == "FIELD" && field0 != skey) || (axis != null && skey0 == skey);
                if (!active)
                    Main.setBits(ref flag, 4);

                // FRAME and SASH use their part colours; every other key uses the standard layer
                // colour.
                Color cstd = (key == "FRAME") ? clr_frame : (key == "SASH") ? clr_sash : clr_std;
                gdx.imageVl(null, flag, vl, cstd, mtx0);
            }
            return;
        }


        /// <summary>
        /// Draws into a fresh Gdx and returns null when nothing was drawn, so callers get an
        /// interface only for non-empty previews.
        /// </summary>
        public static GdxInterface cpl_dcl_image_elem_interface(DataItem obj, DataItem parm) {
            GdxInterface gi = null;
            Gdx gdx = new Gdx();
            cpl_dcl_image_elem(gdx, obj, parm);
            if (gdx.lenGet() > 0) {
                gi = new GdxInterface();
                gi.setDisplayList(gdx.getDisplayList());
            }
            return gi;
        }


        /// <summary>
        /// Collects leaves tagged "AXIS\...", keyed by the rest of the tag and the leaf's integer
        /// data. For example, "AXIS\FRAME\1" with data 2 is stored under ("FRAME\1", 2). When two
        /// leaves share a key, the first one wins.
        /// </summary>
        public static DataItem cpl_elem_axis_filter(Vertex3ArrayEx vlla2) {
            DataItem d = new DataItem();
            for (int n = 0; n < vlla2.len(); ++n) {
                Vertex2ArrayEx vlla3 = vlla2.getVertex2ArrayEx(n);
                for (int m = 0; m < vlla3.len(); ++m) {
                    VertexArrayEx vlla = vlla3.getVertexArrayEx(m);
                    String keyFull = vlla.getStr();
                    if (!keyFull.StartsWith("AXIS\\"))
                        continue;
                    int idx = vlla.getData();
                    VertexArray vl = vlla.getVl();
                    String skey = keyFull.Substring(5);
                    DataKey key = new DataKey(new Object[] { skey, idx });
                    if (d.get(key) == null)
                        d.set(key, vl);
                }
            }
            return d;
        }


        /// <summary>
        /// Collects non-empty leaves tagged "SYMBOL\..." under the text after that 7-character
        /// prefix. Lists with the same sub-key are appended to one Vertex2Array, so a symbol built
        /// from several outlines stays one group.
        /// </summary>
        public static DataItem cpl_elem_symbol_filter(Vertex3ArrayEx vlla2, DataItem gen) {
            DataItem d = new DataItem();
            DataItem tree = gen.get(new DataKey("TREE"));

            CplMap_Unsorted<String[], String> m = cpl_elem_tree_obj(tree, new String[] { }, new CplMap_Unsorted<String[], String>());

            for (int n = 0; n < vlla2.len(); ++n) {
                Vertex2ArrayEx vlla3 = vlla2.getVertex2ArrayEx(n);
                for (int k = 0; k < vlla3.len(); ++k) {
                    VertexArrayEx vlla = vlla3.getVertexArrayEx(k);
                    String keyFull = vlla.getStr();
                    if (!keyFull.StartsWith("SYMBOL\\"))
                        continue;
                    VertexArray vl = vlla.getVl();
                    if (vl.len() == 0)
                        continue;
                    String skey = keyFull.Substring(7);
                    String[] keys = skey.Split("\\".ToCharArray());
                    Vertex2Array vlla4 = new Vertex2Array();
                    d.get(skey, ref vlla4);
                    vlla4.append(vl);
                    d.set(skey, vlla4);
                }
            }
            return d;
        }


        /// <summary>
        /// Each entry of the profile calculation needs a directory OBJ. Its TYPE selects the bar or
        /// panel drawer, and any other type draws nothing. PARM defaults to an empty item, and the
        /// entry's MTX is copied into it.
        /// </summary>
        public static void cpl_gdx_image_elem_profiles(Gdx gdx, String mode) { 
            DataItem d = cpl_elem_profiles_calc();
            Object[] gen_list = { };
            if (d != null && d.isDir())
                d.getKeyList(ref gen_list);

            foreach (Object gen in gen_list) {
                DataItem r = d.get(new Object[] { gen, "OBJ" });
                if (r == null || !(r.isDir()))
                    continue;
                String type = "";
                r.get(new String[] { "", "TYPE" }, ref type);
                DataItem parm = d.get(new Object[] { gen, "PARM" });
                if (parm == null || !parm.isDir())
                    parm = new DataItem();
                Matrix3d mtx = new Matrix3d();
                if (d.get(new Object[] { gen, "MTX" }, ref mtx))
                    parm.set("MTX", mtx);
                // Two read-write ASTK pointers hold the object and its parameters for the drawer.
                // Both are closed at the end of each pass.
                DtaFilePointer hobj = DtaFilePointer.open(DtaType.ASTK, DtaFilePointer.kReadWrite);
                hobj.set(null, r);
                DtaFilePointer hparm = DtaFilePointer.open(DtaType.ASTK, DtaFilePointer.kReadWrite);
                hparm.set(null, parm);
                // A bar is drawn with CMODE 1 when the requested mode equals the entry's MODE. A
                // panel gets CMODE 1 only when the mode is "INFILL".
                if (type == "BAR") {
                    String mode_0 = "";
                    d.get(new Object[] { gen, "MODE" }, ref mode_0);
                    if (mode == mode_0)
                        hparm.set(new DataKey("CMODE"), 1);
                    gdx.AddDisplayList(Main.gdx_image_bar(hobj, hparm));
                } else if (type == "PANEL") {
                    if (mode == "INFILL")
                        hparm.set(new DataKey("CMODE"), 1);
                    gdx.AddDisplayList(Main.gdx_image_panel(hobj, hparm));
                }
                DtaFilePointer.close(ref hobj);
                DtaFilePointer.close(ref hparm);
            }
        }
    }


}
