/*
 * Renders an ELEM scheme object into a Gdx display list. Main.elemCalc first expands the object
 * into generated data plus a three-level vertex hierarchy, and the arrays are then drawn in passes
 * for tagged parts, generated entries, axes and symbols. The drawing options (matrix, selected and
 * field keys, axis, color mode) and four layer colors are resolved once up front and passed to
 * every pass, and image_elem_vl chooses the mode, flag and color for each part array.
 * cpl_elem_axis_filter and cpl_elem_symbol_filter regroup the hierarchy for the axis and symbol
 * passes. A wrapper returns the result as a GdxInterface, and a profile routine draws precomputed
 * BAR and PANEL entries through Main.
 */
using Cpl_Net;
using Cpl_NetBase;

using System;
using System.Collections.Generic;

using SolriNia.Basics;

namespace SolriNia.Dialoge
{
/**
 * Gdx Object, image ELEM scheme-object.
 * 
 * @param[in]	gdx			Gdx						Gdx output object
 * @param[in]   obj         DataItem/s              ELEM scheme object or directory with multiple ELEM scheme objects
 * @param[in]   parm		DataItem/x              optional arguments
 *					        MTX     Matrix3d        transformation matrix
 *					        ACT     DataItem.<str>/x selected part skeys (first is main part, subsequent parts are element of groups)
 *					        AXIS    int             optional axis number
 *					        AXIS_COLIN DataitemStr  optional list of other axis numbers highlight
 *					        FIELD   DataItem.<str>/x field part skeys (first is main field skey, subsequent parts are element of groups)
 *					        CMODE   Gdx::colortype  color mode
 *					        STYLE   DataItem/x      new defaults for layer
*/
#region cpl_dcl_image_elem

    public partial class ElemDlg : CplForm
    {
        /// <summary>
        /// Draws all parts of obj onto gdx in four passes, and draws nothing when obj is null or
        /// Main.elemCalc reports failure. The later passes reuse the key strings and colors built
        /// in the setup steps, so the setup must run first.
        /// </summary>
        public static void cpl_dcl_image_elem(Gdx gdx, DataItem obj, DataItem parm)
        {
            if (obj == null)
                return;
            DataItem gen = new DataItem();
            Vertex3ArrayEx vlla2 = new Vertex3ArrayEx();
            // elemCalc fills gen and vlla2; a false return ends the call before anything is drawn.
            if (!Main.elemCalc(obj, ref gen, ref vlla2))
                return;
            Main.elemCalcSet(gen, vlla2);
            Matrix3d mtx0 = new Matrix3d();
            // These defaults stand when parm is missing, is not a directory or lacks the key:
            // empty key lists, no axis, and COLOR_PARM as the color mode.
            String[] skeys0_cp = {};
            int? axis_cp = null;
            String[] skeys_axis_colin_cp = {};
            String[] skeys_field_cp = {};
            Gdx.color cmode0 = Gdx.color.COLOR_PARM;
            if (parm != null && parm.isDir())
            {
                parm.get("MTX", ref mtx0);
                parm.get("ACT", ref skeys0_cp);
                parm.get("AXIS", ref axis_cp);
                parm.get("AXIS_COLIN", ref skeys_axis_colin_cp);
                parm.get("FIELD", ref skeys_field_cp);
                int cmode0v = 0;
                // CMODE arrives as an int and is cast to Gdx.color; C# accepts any int in this
                // cast, so the stored number is used as it is.
                if (parm.get("CMODE", ref cmode0v))
                {
                    cmode0 = (Gdx.color)cmode0v;
                }
            }
            // The ACT list is joined with backslashes into one key, e.g. {"W1","G2"} becomes
            // "W1\G2". An empty list gives "", which turns off the selection highlight in
            // image_elem_vl and in the symbol pass.
            String skey0 = skeys0_cp.Length != 0 ? skeys0_cp[0] : "";
            for (int i = 1; i < skeys0_cp.Length; i++)
            {
                skey0 += "\\" + skeys0_cp[i];
            }
            // FIELD is joined the same way, and image_elem_vl compares the result with the part
            // key of each FIELD array.
            String sfield0 = skeys_field_cp.Length != 0 ? skeys_field_cp[0] : "";
            for (int i = 1; i < skeys_field_cp.Length; i++)
            {
                sfield0 += "\\" + skeys_field_cp[i];
            }
            // Layer names default to "0". Frame, sash and symbol names are read from obj first,
            // then from the "*ELEM*" configuration section.
            String sframe = "0", ssash = "0", ssymbol = "0", snormal = "0";
            Color clr_normal = new Color(), clr_frame = new Color(), clr_sash = new Color(), clr_symbol = new Color();
            int clvlyr = 0;
            // When Main.layerColor cannot resolve a layer, the color index comes from parm
            // STYLE\LAYER\<name>\62; if that is absent too, the color stays as constructed. clvlyr
            // is shared by the four lookups, but each value is applied only right after its own
            // successful get.
            if (!Main.layerColor(ref clr_normal, snormal))
            {
                if (parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", snormal, 62 }, ref clvlyr))
                {
                    clr_normal.setColorIndex(clvlyr);
                }
            }
            if (!obj.get("PART_FRAME", ref sframe))
            {
                Main.cfgGet(new object[] { "*ELEM*", "PART_FRAME" }, ref sframe);
            }
            if (!Main.layerColor(ref clr_frame, sframe))
            {
                if (parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", sframe, 62 }, ref clvlyr))
                {
                    clr_frame.setColorIndex(clvlyr);
                }
            }
            if (!obj.get("PART_SASH", ref ssash))
            {
                Main.cfgGet(new object[] { "*ELEM*", "PART_SASH" }, ref ssash);
            }
            if (!Main.layerColor(ref clr_sash, ssash))
            {
                if (parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", ssash, 62 }, ref clvlyr))
                {
                    clr_sash.setColorIndex(clvlyr);
                }
            }
            if (!obj.get("PART_SYMBOL", ref ssymbol))
            {
                Main.cfgGet(new object[] { "*ELEM*", "PART_SYMBOL" }, ref ssymbol);
            }
            if (!Main.layerColor(ref clr_symbol, ssymbol))
            {
                if (parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", ssymbol, 62 }, ref clvlyr))
                {
                    clr_symbol.setColorIndex(clvlyr);
                }
            }
            // Pass 1 draws every non-empty array in the hierarchy. Each array's string is split at
            // its first backslash into a category and a part key, e.g. "FRAME\W1" gives key
            // "FRAME" and skey "W1"; image_elem_vl then skips AXIS, SYMBOL and the other excluded
            // categories.
            for (int i = 0; i < vlla2.len(); i++)
            {
                Vertex2ArrayEx vlla1 = vlla2.getVertex2ArrayEx(i);
                for (int j = 0; j < vlla1.len(); j++)
                {
                    VertexArrayEx vlla0 = vlla1.getVertexArrayEx(j);
                    VertexArray vl0 = vlla0.getVl();
                    if (vl0.len() > 0)
                    {
                        String skey = vlla0.getStr();
                        int ipos0 = skey.IndexOf("\\");
                        String skey0p = skey.Remove(ipos0);
                        String skey1p = skey.Substring(ipos0 + 1);
                        image_elem_vl(gdx, skey0, sfield0, axis_cp, cmode0, mtx0, clr_normal, clr_frame, clr_sash, vl0, skey0p, skey1p);
                    }
                }
            }
            // Pass 2 draws each string-keyed entry of gen that holds a non-empty vertex array. The
            // entry name is the category and the part key is empty, so these arrays never receive
            // COLOR_HL.
            object[] kvls = new object[] {};
            if (gen != null && gen.isDir())
            {
                gen.getKeyList(ref kvls);
            }
            for (int i = 0; i < kvls.Length; i++)
            {
                if (kvls[i].GetType() != typeof(string))
                {
                    continue;
                }
                VertexArray vlv = new VertexArray();
                if (gen.get(kvls[i], ref vlv) && vlv.len() > 0)
                {
                    String skey = (string)kvls[i];
                    image_elem_vl(gdx, skey0, sfield0, axis_cp, cmode0, mtx0, clr_normal, clr_frame, clr_sash, vlv, skey, "");
                }
            }
            // Pass 3 runs only when both AXIS and ACT are given. An axis whose part name equals
            // the joined ACT key and whose number equals AXIS gets COLOR_HL, one whose number is
            // listed in AXIS_COLIN gets COLOR_HL2, and all others get COLOR_STD; every axis is
            // drawn with color index 7.
            if (axis_cp.HasValue && skeys0_cp.Length != 0)
            {
                DataItem axlmp = cpl_elem_axis_filter(vlla2);
                object[] akeys = {};
                if (axlmp != null && axlmp.isDir())
                {
                    axlmp.getKeyList(ref akeys);
                }
                for (int i = 0; i < akeys.Length; i++)
                {
                    Object aid0 = akeys[i];
                    DataItem vl_ = axlmp.get(new DataKey(new object[] { akeys[i] }));
                    object[] akeys1 = new object[] { };
                    vl_.getKeyList(ref akeys1);
                    for (int j = 0; j < akeys1.Length; j++)
                    {
                        object skey = akeys1[j];
                        VertexArray vl0 = new VertexArray();
                        if (vl_.get(skey, ref vl0) && vl0.len() > 0)
                        {
                            // A one-vertex array whose only vertex has zero bulge length is not
                            // drawn.
                            if (!(vl0.len() == 1 && vl0.getVertex(0).bulgLen() == 0.0))
                            {
                                Gdx.color cmode1 = Gdx.color.COLOR_STD;
                                // AXIS_COLIN holds strings, so the integer axis number goes
                                // through ToString before the lookup, e.g. axis 3 matches "3".
                                if ((aid0.GetType() == typeof(string)) && ((string)skey0 == (string)aid0) && (skey.GetType() == typeof(int)) && ((int)axis_cp == (int)skey))
                                {
                                    cmode1 = Gdx.color.COLOR_HL;
                                }
                                else if ((aid0.GetType() == typeof(string)) && ((string)skey0 == (string)aid0) && (skey.GetType() == typeof(int)) && CplArray.Contains(skeys_axis_colin_cp, ((int)skey).ToString()))
                                {
                                    cmode1 = Gdx.color.COLOR_HL2;
                                }
                                Color clr_axis = new Color();
                                clr_axis.setColorIndex(7);
                                gdx.imageVl(null, GdxBasics.flag_make(0, cmode1), vl0, clr_axis, mtx0);
                            }
                        }
                    }
                }
            }
            // Pass 4 draws symbol outlines grouped by icon name. An icon equal to the joined ACT
            // key is highlighted, and all other icons use the requested mode.
            DataItem us = cpl_elem_symbol_filter(vlla2, obj);
            object[] _us = { };
            if (us != null && us.isDir()) us.getKeyList(ref _us);
            for (int i = 0; i < _us.Length; i++)
            {
                object skey = _us[i];
                Vertex2Array vl0 = new Vertex2Array();
                if (us.get(skey, ref vl0) && vl0.len() > 0)
                {
                    Gdx.color cmode1 = (skeys0_cp.Length != 0 && skey.GetType() == typeof(string) && ((string)skey == (string)skey0)) ? Gdx.color.COLOR_HL : cmode0;
                    // The matrix is applied to the vertices here, which is why imageVl below is
                    // called without mtx0.
                    vl0.transformBy(mtx0);
                    for (int j = 0; j < vl0.len(); j++)
                    {
                        VertexArray vl1 = vl0.getVertexArray(j);
                        if (vl1.len() > 0)
                        {
                            gdx.imageVl(null, GdxBasics.flag_make(0, cmode1), vl1, clr_symbol);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws one part array. The mode is chosen in this order: FIELD category gives COLOR_DEFI,
        /// any axis request gives COLOR_XYZ, a part key equal to a non-empty selection gives
        /// COLOR_HL, otherwise the caller's mode. E.g. key "FRAME", skey "W1", no axis and skey0
        /// "W1" give COLOR_HL with the frame color.
        /// </summary>
        private static void image_elem_vl(Gdx gdx, string skey0, string field0, int? axis, Gdx.color cmode0, Matrix3d mtx0, Color clr_std, Color clr_frame, Color clr_sash, VertexArray vl, string key, string skey)
        {
            if (!CplArray.Contains(new string[] { "AXIS", "ACHSE", "FRM_EXT", "FLD_EXT", "ERROR", "SYMBOL" }, key))
            {
                Gdx.color cmode1 = (key == "FIELD") ? Gdx.color.COLOR_DEFI :
                                   (axis.HasValue) ? Gdx.color.COLOR_XYZ :
                                   (skey0.Length > 0 && skey0 == skey) ? Gdx.color.COLOR_HL :
                                   cmode0;
                uint flg = GdxBasics.flag_make(0, cmode1);
                // && binds tighter than ||. Bit 4 is therefore set for a FIELD part other than the
                // selected field, or, when an axis is requested, for any part other than the
                // selected one.
                if (key == "FIELD" && field0 != skey ||
                     axis.HasValue && skey0 != skey)
                {
                    Main.setBits(ref flg, 4);
                }
                // Only FRAME and SASH have their own colors; every other category uses the normal
                // layer color.
                Color clr = (key == "FRAME") ? clr_frame :
                            (key == "SASH") ? clr_sash :
                            clr_std;
                gdx.imageVl(null, flg, vl, clr, mtx0);
            }
        }
        /// <summary>
        /// Renders into a fresh Gdx and returns null when nothing was drawn, so callers must check
        /// the result for null.
        /// </summary>
        public static GdxInterface cpl_dcl_image_elem_interface(DataItem obj, DataItem parm)
        {
            GdxInterface result = null;
            Gdx gdx = new Gdx();
            cpl_dcl_image_elem(gdx, obj, parm);
            if (gdx.lenGet() > 0)
            {
                result = new GdxInterface();
                result.setDisplayList(gdx.getDisplayList());
            }
            return result;
        }
        /// <summary>
        /// Collects AXIS\&lt;name&gt; arrays under the key pair of name and the integer from
        /// getData. When the same pair occurs more than once, only the first array is kept.
        /// </summary>
        public static DataItem cpl_elem_axis_filter(Vertex3ArrayEx vlla2)
        {
            DataItem axlmp = new DataItem();
            for (int i = 0; i < vlla2.len(); i++)
            {
                Vertex2ArrayEx vlla1 = vlla2.getVertex2ArrayEx(i);
                for (int j = 0; j < vlla1.len(); j++)
                {
                    VertexArrayEx vlla0 = vlla1.getVertexArrayEx(j);
                    String skey = vlla0.getStr();
                    if (skey.StartsWith("AXIS\\"))
                    {
                        int iaxis = vlla0.getData();
                        VertexArray vl_ = vlla0.getVl();
                        String axis = skey.Substring("AXIS\\".Length);
                        DataKey ik = new DataKey(new object[] { axis, iaxis });
                        if (axlmp.get(ik) == null)
                        {
                            axlmp.set(ik, vl_);
                        }
                    }
                }
            }
            return axlmp;
        }
        /// <summary>
        /// Collects non-empty SYMBOL\&lt;icon&gt; arrays, and arrays with the same icon are
        /// appended into one Vertex2Array. E.g. two "SYMBOL\S1" arrays give one entry "S1" holding
        /// two arrays.
        /// </summary>
        public static DataItem cpl_elem_symbol_filter(Vertex3ArrayEx vlla2, DataItem gen)
        {
            CplMap_Unsorted<String[], String> iconToTree = new CplMap_Unsorted<String[], String>();
            cpl_elem_tree_obj(gen.get(new DataKey("TREE")), new String[] {}, iconToTree);
            DataItem result = new DataItem();
            for (int i = 0; i < vlla2.len(); i++)
            {
                Vertex2ArrayEx vlla1 = vlla2.getVertex2ArrayEx(i);
                for (int j = 0; j < vlla1.len(); j++)
                {
                    VertexArrayEx vlla0 = vlla1.getVertexArrayEx(j);
                    String skey = vlla0.getStr();
                    if (skey.StartsWith("SYMBOL\\"))
                    {
                        VertexArray vl0 = vlla0.getVl();
                        if (vl0.len() != 0)
                        {
                            String sicon = skey.Substring("SYMBOL\\".Length);
                            Vertex2Array vl1 = new Vertex2Array();
                            // Reads the list already collected for this icon, so the append
                            // extends it rather than replacing it.
                            result.get(sicon, ref vl1);
                            vl1.append(vl0);
                            result.set(sicon, vl1);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Draws each precomputed profile entry, which carries OBJ, PARM and MTX, and for bars also
        /// MODE. Entries without an OBJ directory are skipped, and types other than BAR and PANEL
        /// produce no drawing.
        /// </summary>
        public static void cpl_gdx_image_elem_profiles(Gdx gdx, string mode)
        {
            DataItem allobjs = cpl_elem_profiles_calc();
            object[] allkeys = new object[] {};
            if (allobjs != null && allobjs.isDir())
            {
                allobjs.getKeyList(ref allkeys);
            }
            foreach (object key in allkeys)
            {
                DataItem obj = allobjs.get(new object[] { key, "OBJ" });
                if (obj != null && obj.isDir())
                {
                    string type = "";
                    // TYPE is read through the path {"", "TYPE"}; when it is missing, type stays
                    // "" and the entry draws nothing.
                    obj.get(new string[] { "", "TYPE" }, ref type);
                    DataItem parm = allobjs.get(new object[] { key, "PARM" });
                    if (parm == null || !parm.isDir())
                    {
                        parm = new DataItem();
                    }
                    Matrix3d mtx = new Matrix3d();
                    // The entry's MTX overrides any MTX already in parm. It is set before parm is
                    // stored into ptmp, so the matrix reaches the drawing call.
                    if (allobjs.get(new object[] { key, "MTX" }, ref mtx))
                    {
                        parm.set("MTX", mtx);
                    }
                    // obj and parm reach Main through DATAITEM pointers opened read-write. Both
                    // pointers are closed after drawing, whatever the type turned out to be.
                    DtaFilePointer itmp = DtaFilePointer.open(DtaType.DATAITEM, DtaFilePointer.kReadWrite);
                    itmp.set(null, obj);
                    DtaFilePointer ptmp = DtaFilePointer.open(DtaType.DATAITEM, DtaFilePointer.kReadWrite);
                    ptmp.set(null, parm);
                    if (type == "BAR")
                    {
                        string mode0 = "";
                        allobjs.get(new object[] { key, "MODE" }, ref mode0);
                        // A bar gets CMODE 1 only when the requested mode equals the bar's own
                        // MODE. The value is written into ptmp, not into parm.
                        if (mode == mode0) ptmp.set(new DataKey("CMODE"), 1);
                        gdx.AddDisplayList(Main.gdx_image_bar(itmp, ptmp));
                    }
                    else if (type == "PANEL")
                    {
                        // A panel gets CMODE 1 only in INFILL mode.
                        if (mode == "INFILL")
                            ptmp.set(new DataKey("CMODE"), 1);
                        gdx.AddDisplayList(Main.gdx_image_panel(itmp, ptmp));
                    }
                    DtaFilePointer.close(ref itmp);
                    DtaFilePointer.close(ref ptmp);
                }
            }
        }
	}
#endregion cpl_dcl_image_elem
}
