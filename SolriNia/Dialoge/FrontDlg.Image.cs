/*
 * Draws the front view of a shading-frame object into the supplied Gdx display list. The method
 * first runs cpl_front_calc on the object and then reads the calculated geometry back from the
 * "*FRONT_CALC*" config entry. It draws the groups in a fixed order: rough axis lines, receptors,
 * transoms, head, sill, mullions, section members, field markers and outlines, join or splice
 * markers, and the filled field cells. The MODE value and the selection arrays in parm pick the
 * colour of each element. One DataKey is reused for every directory lookup, and m_elemValid is
 * reset here and cleared when a highlighted element cell renders nothing.
 */
using System;
using Cpl_Net;
using static SolriNia.Dialoge.ElemDlg;
using static SolriNia.GdxBasics;

namespace SolriNia.Dialoge {
    public partial class FrontDlg : Basics.CplForm {
        // 遮光フレーム画面図形作成
        public static void cpl_dcl_image_front(Gdx gdx, DtaFilePointer obj, DataItem parm, DataItem infill_gen)
        {
            // A null object returns before anything is drawn, so not even the origin marker at the
            // end is added to gdx.
            if (obj == null) {
                return;
            }
            // The calculation result is not returned; it is read back from the shared config entry
            // on the next line, so this call must come first or the drawing would use stale or
            // missing geometry.
            cpl_front_calc(obj);

            DataItem calc = Main.cfgGet("*FRONT_CALC*");
            // If the calculation left no directory, the method stops here and gdx receives
            // nothing.
            if (calc == null || !calc.isDir()) {        // 計算結果なし
                return;
            }
            int mullion_nbr = 0;
            int transom_nbr = 0;
            // The stored counts are incremented by one, so NBR 3 gives mullion_nbr 4, and a
            // missing key leaves 0, which becomes 1. For transoms this incremented value is the
            // index that marks the head in the TRANSOM selection arrays, while index 0 marks the
            // sill.
            obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mullion_nbr); mullion_nbr++;
            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref transom_nbr); transom_nbr++;
            // 種別、要素別情報
            string parm_mode = "", parm_class = "";
            int parm_field = 0;
            // The arrays start empty rather than null, so the Contains tests below work even when
            // parm is null or lacks these keys.
            int[] parm_mulact = new int[0], parm_tranact = new int[0], parm_mularea = new int[0], parm_tranarea = new int[0];
            bool head_act = false, head_area = false, sill_act = false, sill_area = false;
            if (parm != null && parm.isDir()) {
                parm.get("MODE", ref parm_mode);
                parm.get("FIELD_CLASS", ref parm_class);
                parm.get("ACT_FIELD", ref parm_field);
                parm.get(new object[] { "MULLION", "ACT" }, ref parm_mulact);
                parm.get(new object[] { "MULLION", "AREA" }, ref parm_mularea);
                parm.get(new object[] { "TRANSOM", "ACT" }, ref parm_tranact);
                parm.get(new object[] { "TRANSOM", "AREA" }, ref parm_tranarea);
                // Head and sill selection is only derived in TRANSOM mode. Example: with NBR 2,
                // transom_nbr is 3, so ACT {3} sets head_act and AREA {0} sets sill_area.
                if (parm_mode == "TRANSOM") {
                    if (CplArray.Contains(parm_tranact, transom_nbr)) {
                        head_act = true;
                    }
                    if (CplArray.Contains(parm_tranarea, transom_nbr)) {
                        head_area = true;
                    }
                    if (CplArray.Contains(parm_tranact, 0)) {
                        sill_act = true;
                    }
                    if (CplArray.Contains(parm_tranarea, 0)) {
                        sill_area = true;
                    }
                }
            }
            // 格子色
            string part_con = "", part_cen = "", part_hid = "", part_rough = "", part_panel = "";
            // Each part layer falls back when its stored name is missing or empty. The contour,
            // rough and panel layers fall back to "0", and the centre and hidden layers take the
            // system material layer.
            if (!obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_CON" }, ref part_con) || part_con.Length == 0) {
                part_con = "0";
            }
            if (!obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_CEN" }, ref part_cen) || part_cen.Length == 0) {
                Main.matLayer("SYSTEM", "PART_CEN", ref part_cen);
            }
            if (!obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_HID" }, ref part_hid) || part_hid.Length == 0) {
                Main.matLayer("SYSTEM", "PART_HID", ref part_hid);
            }
            if (!obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_ROUGH" }, ref part_rough) || part_rough.Length == 0) {
                part_rough = "0";
            }
            if (!obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_PANEL" }, ref part_panel) || part_panel.Length == 0) {
                part_panel = "0";
            }
            Color color_con = new Color(), color_cen = new Color(), color_hid = new Color(),
                    color_rough = new Color(), color_panel = new Color();
            // Each colour is filled from its layer name, so the five colours follow the layer
            // choices made just above.
            Main.layerColor(ref color_con, part_con);
            Main.layerColor(ref color_cen, part_cen);
            Main.layerColor(ref color_hid, part_hid);
            Main.layerColor(ref color_rough, part_rough);
            Main.layerColor(ref color_panel, part_panel);

            double[] ltype_con = null, ltype_cen = null, ltype_hid = null, ltype_rough = null, ltype_panel = null;
            LayerMgr layer_mgr = new LayerMgr();
            LayerProp layer_prop = new LayerProp();
            string[] layer_name = new string[0];
            LayerProp[] layer_lst = null;
            // All defined layer names are collected in the same order as layer_lst, so an index
            // into layer_name also selects the matching LayerProp below.
            if (Main.layerGet(ref layer_lst)) {
                for (int i = 0; i < layer_lst.Length; i++) {
                    layer_name = CplArray.Append(layer_name, layer_lst[i].name());
                }
            }
            string[] part_layer = { part_con, part_cen, part_hid, part_rough, part_panel };
            for (int i = 0; i < part_layer.Length; i++) {
                // A part layer found among the defined layers uses its listed properties; any
                // other name is looked up as a physical layer through LayerMgr.
                if (CplArray.Contains(layer_name, part_layer[i])) {
                    layer_prop = layer_lst[CplArray.IndexOf(layer_name, part_layer[i])];
                } else {
                    layer_mgr.physLayerPropGet(part_layer[i], ref layer_prop);
                }
                // The loop index selects which line-type array is filled, in the order of
                // part_layer: 0 contour, 1 centre, 2 hidden, 3 rough, 4 panel.
                if (i == 0) {
                    Main.lineTypeGet(layer_prop.lineType(), ref ltype_con);
                } else if (i == 1) {
                    Main.lineTypeGet(layer_prop.lineType(), ref ltype_cen);
                } else if (i == 2) {
                    Main.lineTypeGet(layer_prop.lineType(), ref ltype_hid);
                } else if (i == 3) {
                    Main.lineTypeGet(layer_prop.lineType(), ref ltype_rough);
                } else if (i == 4) {
                    Main.lineTypeGet(layer_prop.lineType(), ref ltype_panel);
                }
            }
            // The drawing's LTSCALE is multiplied by the factor from the drawing unit to
            // millimetres. If the conversion call fails, the scale is used unchanged.
            double ltscale = (double)Main.acadGetVar("LTSCALE");
            double ltsconv = 1.0;
            if (Main.acad_unit_cv(ref ltsconv, Main.acadUnitGet(), lUnit.LTY_MILLI)) {
                ltscale *= ltsconv;     // 印刷縮尺補正
            }
            // 表示属性
            bool axis_is_disp = false, prof_is_disp = false, hide_is_disp = false,
                ldr_is_make = false, sect_is_make = false, splice_is_make = false,
                field_is_disp = false, panel_is_disp = false;
            // dmy starts at 1, and each flag below is off only when its key exists and holds 0; a
            // missing key short-circuits to true and the display is on.
            int dmy = 1;
            axis_is_disp = (!obj.lobjGet(new object[] { "SETTING", "DRAW", "AXIS" }, ref dmy) || dmy != 0);
            prof_is_disp = (!obj.lobjGet(new object[] { "SETTING", "DRAW", "PROFIL" }, ref dmy) || dmy != 0);
            // Hidden lines are only considered when profiles are drawn; otherwise hide_is_disp
            // stays false for the whole call.
            if (prof_is_disp) {
                hide_is_disp = (!obj.lobjGet(new object[] { "SETTING", "DRAW", "HIDE" }, ref dmy) || dmy != 0);
            }
            obj.lobjGet(new object[] { "SETTING", "LDR", "IS_LDR" }, ref ldr_is_make);
            obj.lobjGet(new object[] { "SETTING", "LDR", "SPLICE", "MAKE" }, ref splice_is_make);
            obj.lobjGet(new object[] { "SETTING", "LDR", "SECT", "MAKE" }, ref sect_is_make);
            // PANEL and INFILL modes always show panel markers. Other modes show them only when
            // leader output is on and the panel MAKE setting is not 0.
            if (parm_mode == "PANEL" || parm_mode == "INFILL") {
                panel_is_disp = true;
            } else if (ldr_is_make) {
                panel_is_disp = (!obj.lobjGet(new object[] { "SETTING", "LDR", "PANEL", "MAKE" }, ref dmy) || dmy != 0);
            }
            bool rough_is_disp = (!obj.lobjGet(new object[] { "SETTING", "DRAW", "ROUGH" }, ref dmy) || dmy != 0);
            // This flag is read straight as a bool with a default of false, so field outlines
            // appear only when the setting is present and true.
            obj.lobjGet(new object[] { "SETTING", "DRAW", "PANEL" }, ref field_is_disp);
            // 連結筐所/トランソム/受筐/マリオンレシーバー表示
            string mode_child = "";
            bool mode_transom = false;
            string recept_type = "", recept_br = "", recept_mode = "";
            if (parm != null && parm.isDir()) {
                // A non-empty ATTACH value turns on attach mode and forces profile display. This
                // happens after hide_is_disp was set, so hidden lines still follow the stored
                // PROFIL setting: if PROFIL is 0, profiles are drawn here without hidden lines.
                mode_transom = (parm.get("ATTACH", ref mode_child) && mode_child.Length > 0);
                if (mode_transom) {
                    prof_is_disp = true;
                }
                parm.get("ATTACH_TYPE", ref recept_type);
                parm.get("BAR_TYPE", ref recept_br);
                parm.get("MAIN_MODE", ref recept_mode);
            }
            int[] panel_hor = new int[0], panel_ver = new int[0];
            string[] panel_refer = new string[0];
            // Panel column and row indexes arrive as strings and are converted with cplAtoF, then
            // truncated to int. For example, "2" becomes 2. They are read only in PANEL and INFILL
            // modes.
            if (parm != null && parm.isDir() && (parm_mode == "PANEL" || parm_mode == "INFILL")) {
                string[] dmy_p_hor = new string[0], dmy_p_ver = new string[0];
                if (parm.get("PAN_HOR", ref dmy_p_hor)) {
                    panel_hor = new int[dmy_p_hor.Length];
                    for (int i = 0; i < dmy_p_hor.Length; i++) {
                        panel_hor[i] = (int)Main.cplAtoF(dmy_p_hor[i]);
                    }
                }
                if (parm.get("PAN_VER", ref dmy_p_ver)) {
                    panel_ver = new int[dmy_p_ver.Length];
                    for (int i = 0; i < dmy_p_ver.Length; i++) {
                        panel_ver[i] = (int)Main.cplAtoF(dmy_p_ver[i]);
                    }
                }
                parm.get("PANEL_REFS", ref panel_refer);
            }
            string glazing_type = "";       // ガラス区分
            obj.lobjGet(new object[] { "GLAZING", "TYPE" }, ref glazing_type);
            // SSG glazing changes how member outlines are drawn: the full VLL outline is skipped
            // whenever split visible or hidden lines exist.
            bool is_ssg = (glazing_type == "SSG");

            // This reference-colour flag is shared by the splice, section-point and panel markers
            // drawn later.
            uint dmy_flag = flag_make(Gdx.color.COLOR_REF);
            DataKey key = new DataKey();
            // ロック情報
            if (parm != null && parm.isDir()) {
                // Lock symbols are scaled by the object's lock size and moved to each AXIS point;
                // each FIELD polyline in the lock entry is drawn highlighted.
                key.set("LOCKED");
                DataItem locked = parm.get(key);
                if (locked != null && locked.isDir()) {
                    Point3dArray axis_lck = new Point3dArray();
                    if (locked.get("AXIS", ref axis_lck) && axis_lck.len() > 0) {   // ロック中心
                        double size_lock = cpl_front_lock_size(obj);       // ロック図形サイズ
                        Matrix3d mtx_lock = new Matrix3d();
                        DataItem parm_lock = new DataItem();
                        parm_lock.set("CMODE", 1);
                        for (int i = 0; i < axis_lck.len(); i++) {
                            // The matrix scales uniformly by size_lock, applies no rotation and
                            // translates to the lock point. It is rebuilt for each point before
                            // being stored in parm_lock.
                            mtx_lock.setToSRM(new Point3d(size_lock, size_lock, size_lock), 0.0, axis_lck.getPt(i).asVector());
                            parm_lock.set("MTX", mtx_lock);
                            cpl_gdx_image_lock(gdx, parm_lock);
                        }
                    }
                    VertexArray lln_lck = new VertexArray();        // ロックフィールド
                    if (locked.get("FIELD", ref lln_lck) && lln_lck.len() > 0) {
                        uint hl_flag = flag_make(Gdx.color.COLOR_HL);
                        for (int i = 0; i < lln_lck.len(); i++) {
                            gdx.imageVl(null, hl_flag, new VertexArray(lln_lck.getVertex(i)), null);
                        }
                    }
                }
            }
            // 軸
            VertexArray lln_axis = new VertexArray();
            // Rough axis lines are drawn whether or not axis display is on. The ROUGH setting only
            // switches them between the parameter colour and the dimmed colour.
            if (calc.get(new object[] { "ROUGH", "VL" }, ref lln_axis) && lln_axis.len() > 0) {
                Gdx.color dmy_rgh = (rough_is_disp) ? Gdx.color.COLOR_PARM : Gdx.color.COLOR_DIM;
                gdx.imageVl(null, GdxBasics.flag_make(dmy_rgh), lln_axis, color_rough, null, ltype_rough, ltscale);
            }
            //部材表示
            string receptor = "";        // レシーバならレシーバ位置
            if (parm != null && parm.isDir()) parm.get("RECEPTOR", ref receptor);
            // レシーバ
            string[] receptor_sides = { "LEFT", "RIGHT" ,"HEAD", "SILL" };
            for (int i = 0; i < receptor_sides.Length; i++) {
                string span = receptor_sides[i];
                key.set(new object[] { "RECEPTOR", span });
                DataItem recept = calc.get(key);
                if (recept == null || !recept.isDir()) continue;
                // A receptor is highlighted only in MAIN mode with MAIN_MODE "RECEPTOR" and a
                // matching RECEPTOR side. For example, RECEPTOR "HEAD" highlights only the head
                // receptor.
                Gdx.color color_main = (parm_mode == "MAIN" && recept_mode == "RECEPTOR" && span == receptor) ? Gdx.color.COLOR_HL : Gdx.color.COLOR_PARM;
                uint flag_main = flag_make(color_main);
                Vertex2Array llln_main = new Vertex2Array();
                bool chk = recept.get("VLL", ref llln_main);
                Vertex vx_main = new Vertex();
                // When the highlighted side has no VLL outline, its VX centre line is drawn
                // instead so the selection stays visible.
                if (color_main == Gdx.color.COLOR_HL && !chk && recept.get("VX", ref vx_main)) {      // 変更対象かつ中心線あり
                    gdx.imageVl(null, flag_main, new VertexArray(vx_main), color_con, null, ltype_con, ltscale);
                }

                // With profiles on, hidden lines are drawn first and then the outline in contour
                // style. With profiles off, only the AXIS line is drawn in centre style.
                if (prof_is_disp) {         // 図形あり
                    Vertex2Array llln_hid = new Vertex2Array();
                    if (recept.get("HIDDEN", ref llln_hid)) {                           // 見え消し線
                        for (int j = 0; j < llln_hid.len(); j++) {
                            gdx.imageVl(null, flag_main, llln_hid.getVertexArray(j), color_hid, null, ltype_hid, ltscale);
                        }
                    }
                    for (int j = 0; j < llln_main.len(); j++) {                         // 図形
                        gdx.imageVl(null, flag_main, llln_main.getVertexArray(j), color_con, null, ltype_con, ltscale);
                    }
                } else {                    // 図形なし
                    VertexArray vl_axis = new VertexArray();
                    if (recept.get("AXIS", ref vl_axis) && vl_axis.len() > 0) {         // 軸線
                        gdx.imageVl(null, flag_main, vl_axis, color_cen, null, ltype_cen, ltscale);
                    }
                }
            }
            // トランソム
            key.set("TRANSOM");
            // Transom results are two levels deep: the outer key is the vertical position and the
            // inner key the horizontal one, and each leaf holds that member's geometry.
            DataItem transom = calc.get(key);
            object[] tkey_vert = new object[0];
            if (transom != null && transom.isDir()) {
                transom.getKeyList(ref tkey_vert);
            }
            for (int i = 0; i < tkey_vert.Length; i++) {
                key.set(tkey_vert[i]);
                DataItem tr_vert = transom.get(key);
                object[] tkey_horz = new object[0];
                if (tr_vert != null && tr_vert.isDir()) {
                    tr_vert.getKeyList(ref tkey_horz);
                }
                for (int j = 0; j < tkey_horz.Length; j++) {
                    key.set(tkey_horz[j]);
                    DataItem colFld = tr_vert.get(key);
                    if (colFld == null || !colFld.isDir()) continue;
                    // An entry is skipped only when IS_TRANSOM exists and is 0; a missing key
                    // keeps the entry.
                    if (colFld.get("IS_TRANSOM", ref dmy) && dmy == 0) continue;     // トランソム対象外
                    key.set("ERROR");
                    // Any ERROR entry, whatever its content, makes the member use the reference
                    // colour and takes priority over the selection colours.
                    bool is_error = (colFld.get(key) != null);
                    Gdx.color color_main = Gdx.color.COLOR_PARM;
                    if (is_error) {
                        color_main = Gdx.color.COLOR_REF;
                    } else if (parm_mode == "TRANSOM" && tkey_horz[j].GetType() == typeof(int)) {
                        // Only integer keys are compared, and one is added before the test. For
                        // example, horizontal key 1 is highlighted when ACT contains 2, and it
                        // matches AREA 2 only if ACT does not contain it.
                        if (CplArray.Contains(parm_tranact, (int)tkey_horz[j] + 1)) {
                            color_main = Gdx.color.COLOR_HL;
                        } else if (CplArray.Contains(parm_tranarea, (int)tkey_horz[j] + 1)) {
                            color_main = Gdx.color.COLOR_REF;
                        }
                    }
                    uint flag_main = flag_make(color_main);
                    if (axis_is_disp) {         // 軸表示
                        VertexArray lln_axs_main = new VertexArray();
                        if (colFld.get("AXIS", ref lln_axs_main) && lln_axs_main.len() > 0) {      // 軸
                            gdx.imageVl(null, flag_main, lln_axs_main, color_cen, null, ltype_cen, ltscale);
                        }
                    }
                    if (prof_is_disp) {          // 部材表示
                        Vertex2Array llln_main = new Vertex2Array();
                        if (colFld.get("VLL", ref llln_main) && llln_main.len() > 0) {   // 頂点群
                            bool dmy_attach = false;
                            // In attach mode, a member whose result holds a child under the ATTACH
                            // name is drawn as filled regions instead of lines.
                            if (mode_transom && parm_mode == "TRANSOM") {
                                key.set(mode_child);        // 参照したマリオン/トランソム
                                dmy_attach = (colFld.get(key) != null);
                            }
                            if (dmy_attach) {                      // 連結筐所指定部材
                                // A filled transom is highlighted only when ATTACH_TYPE is "INT";
                                // otherwise it uses the reference colour.
                                Gdx.color color = (recept_type == "INT") ? Gdx.color.COLOR_HL : Gdx.color.COLOR_REF;
                                uint flag = GdxBasics.flag_make(Gdx.F_FILL, color);
                                for (int k = 0; k < llln_main.len(); k++) {
                                    gdx.imageReg(null, flag, new Vertex2Array(llln_main.getVertexArray(k)), null, null, ltype_con, ltscale);
                                }
                            } else {
                                VertexArray vl_vis = new VertexArray();
                                VertexArray vl_hid = new VertexArray();
                                // Hidden lines are drawn with flag 0, so they never take the
                                // selection colour. They are fetched only when hidden display is
                                // on, so vl_hid stays empty otherwise, which affects the SSG test
                                // below.
                                if (hide_is_disp && colFld.get("HID", ref vl_hid) && vl_hid.len() > 0) {     // 見え消し線
                                    gdx.imageVl(null, 0, vl_hid, color_hid, null, ltype_hid, ltscale);
                                }
                                if (colFld.get("VIS", ref vl_vis) && vl_vis.len() > 0) {    // 見え線
                                    gdx.imageVl(null, flag_main, vl_vis, color_con, null, ltype_con, ltscale);
                                }
                                // Because && binds tighter than ||, the full outline is drawn for
                                // non-SSG glazing, or for SSG glazing when neither VIS nor HID
                                // produced lines. For example, SSG with VIS lines draws only those
                                // VIS lines.
                                if (!is_ssg || vl_vis.len() == 0 && vl_hid.len() == 0) {    // 線表示
                                    for (int k = 0; k < llln_main.len(); k++) {
                                        gdx.imageVl(null, flag_main, llln_main.getVertexArray(k), color_con, null, ltype_con, ltscale);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // ヘッド
            key.set("HEAD");
            DataItem head = calc.get(key);
            object[] hkey_vert = new object[0];
            if (head != null && head.isDir()) {
                head.getKeyList(ref hkey_vert);
            }
            for (int i = 0; i < hkey_vert.Length; i++) {
                key.set(hkey_vert[i]);
                DataItem colFld = head.get(key);
                if (colFld == null || !colFld.isDir()) continue;
                if (colFld.get("IS_TRANSOM", ref dmy) && dmy == 0) continue;     // トランソム対象外
                // The head colour comes from the flags set in TRANSOM mode, and the active flag
                // wins over the area flag, so every head entry shares one colour.
                Gdx.color color_main = head_act ? Gdx.color.COLOR_HL : head_area ? Gdx.color.COLOR_REF : Gdx.color.COLOR_PARM;
                uint flag_main = flag_make(color_main);
                if (axis_is_disp) {         // 軸表示
                    VertexArray lln_axs_main = new VertexArray();
                    if (colFld.get("AXIS", ref lln_axs_main) && lln_axs_main.len() > 0) {      // 軸
                        gdx.imageVl(null, flag_main, lln_axs_main, color_cen, null, ltype_cen, ltscale);
                    }
                }
                if (prof_is_disp) {          // 部材表示
                    Vertex2Array llln_main = new Vertex2Array();
                    if (colFld.get("VLL", ref llln_main) && llln_main.len() > 0) {   // 頂点群
                        bool dmy_attach = false;
                        if (mode_transom && parm_mode == "TRANSOM") {
                            key.set(mode_child);        // 参照したマリオン/トランソム
                            dmy_attach = (colFld.get(key) != null);
                        }
                        if (dmy_attach) {                      // 連結筐所指定部材
                            // A filled head member is highlighted only when ATTACH_TYPE is "HEAD".
                            Gdx.color color = (recept_type == "HEAD") ? Gdx.color.COLOR_HL : Gdx.color.COLOR_REF;
                            uint flag = GdxBasics.flag_make(Gdx.F_FILL, color);
                            for (int j = 0; j < llln_main.len(); j++) {
                                gdx.imageReg(null, flag, new Vertex2Array(llln_main.getVertexArray(j)), null, null, ltype_con, ltscale);
                            }
                        } else {
                            VertexArray vl_vis = new VertexArray();
                            VertexArray vl_hid = new VertexArray();
                            if (hide_is_disp && colFld.get("HID", ref vl_hid) && vl_hid.len() > 0) {     // 見え消し線
                                gdx.imageVl(null, 0, vl_hid, color_hid, null, ltype_hid, ltscale);
                            }
                            if (colFld.get("VIS", ref vl_vis) && vl_vis.len() > 0) {    // 見え線
                                gdx.imageVl(null, flag_main, vl_vis, color_con, null, ltype_con, ltscale);
                            }
                            // Same rule as for transoms: SSG glazing suppresses the full outline
                            // when split lines were found.
                            if (!is_ssg || vl_vis.len() == 0 && vl_hid.len() == 0) {    // 線表示
                                for (int j = 0; j < llln_main.len(); j++) {
                                    gdx.imageVl(null, flag_main, llln_main.getVertexArray(j), color_con, null, ltype_con, ltscale);
                                }
                            }
                        }
                    }
                }
            }
            // シル
            key.set("SILL");
            DataItem sill_itm = calc.get(key);
            object[] skey_vert = new object[0];
            if (sill_itm != null && sill_itm.isDir()) {
                sill_itm.getKeyList(ref skey_vert);
            }
            for (int i = 0; i < skey_vert.Length; i++) {
                key.set(skey_vert[i]);
                DataItem colFld = sill_itm.get(key);
                if (colFld == null || !colFld.isDir()) continue;
                if (colFld.get("IS_TRANSOM", ref dmy) && dmy == 0) continue;     // トランソム対象外
                // The sill colour follows sill_act and then sill_area, both derived from index 0
                // in the TRANSOM arrays.
                Gdx.color color_main = sill_act ? Gdx.color.COLOR_HL : sill_area ? Gdx.color.COLOR_REF : Gdx.color.COLOR_PARM;
                uint flag_main = flag_make(color_main);
                if (axis_is_disp) {         // 軸表示
                    VertexArray lln_axs_main = new VertexArray();
                    if (colFld.get("AXIS", ref lln_axs_main) && lln_axs_main.len() > 0) {      // 軸
                        gdx.imageVl(null, flag_main, lln_axs_main, color_cen, null, ltype_cen, ltscale);
                    }
                }
                if (prof_is_disp) {          // 部材表示
                    Vertex2Array llln_main = new Vertex2Array();
                    // Unlike the other groups, there is no length test here; an empty outline list
                    // simply makes both branches draw nothing.
                    if (colFld.get("VLL", ref llln_main)) {   // 頂点群
                        bool dmy_attach = false;
                        if (mode_transom && parm_mode == "TRANSOM") {
                            key.set(mode_child);        // 参照したマリオン/トランソム
                            dmy_attach = (colFld.get(key) != null);
                        }
                        if (dmy_attach) {                      // 連結筐所指定部材
                            // A filled sill member is highlighted only when ATTACH_TYPE is "SILL".
                            Gdx.color color = (recept_type == "SILL") ? Gdx.color.COLOR_HL : Gdx.color.COLOR_REF;
                            uint flag = GdxBasics.flag_make(Gdx.F_FILL, color);
                            for (int j = 0; j < llln_main.len(); j++) {
                                gdx.imageReg(null, flag, new Vertex2Array(llln_main.getVertexArray(j)), null, null, ltype_con, ltscale);
                            }
                        } else {
                            VertexArray vl_vis = new VertexArray();
                            VertexArray vl_hid = new VertexArray();
                            if (hide_is_disp && colFld.get("HID", ref vl_hid) && vl_hid.len() > 0) {     // 見え消し線
                                gdx.imageVl(null, 0, vl_hid, color_hid, null, ltype_hid, ltscale);
                            }
                            if (colFld.get("VIS", ref vl_vis) && vl_vis.len() > 0) {    // 見え線
                                gdx.imageVl(null, flag_main, vl_vis, color_con, null, ltype_con, ltscale);
                            }
                            if (!is_ssg || vl_vis.len() == 0 && vl_hid.len() == 0) {    // 線表示
                                for (int j = 0; j < llln_main.len(); j++) {
                                    gdx.imageVl(null, flag_main, llln_main.getVertexArray(j), color_con, null, ltype_con, ltscale);
                                }
                            }
                        }
                    }
                }
            }
            // マリオン
            key.set("MULLION");
            DataItem mullion = calc.get(key);
            object[] mkey_vert = new object[0];
            if (mullion != null && mullion.isDir()) {
                mullion.getKeyList(ref mkey_vert);
            }
            for (int i = 0; i < mkey_vert.Length; i++) {
                key.set(mkey_vert[i]);
                DataItem colFld = mullion.get(key);
                if (colFld == null || !colFld.isDir()) continue;
                Gdx.color color_main = Gdx.color.COLOR_PARM;
                // Mullion keys are compared directly with the selection arrays, with no offset,
                // unlike transom keys.
                if (parm_mode == "MULLION" && mkey_vert[i].GetType() == typeof(int)) {
                    if (CplArray.Contains(parm_mulact, (int)mkey_vert[i])) {
                        color_main = Gdx.color.COLOR_HL;
                    } else if (CplArray.Contains(parm_mularea, (int)mkey_vert[i])) {
                        color_main = Gdx.color.COLOR_REF;
                    }
                }
                uint flag_main = flag_make(color_main);
                // Outer ends are judged by loop position, not by key. Example: NBR 2 gives
                // mullion_nbr 3, so the entries at positions 0 and 3 count as outer.
                bool is_out = (i == 0 || i == mullion_nbr);   // 外端かつ左か右
                // A member counts as inside when it is outer and ATTACH_TYPE is "OUT", or inner
                // and ATTACH_TYPE is "INT". Only such members get the highlighted fill below.
                bool is_inside = (is_out && recept_type == "OUT") || (!is_out && recept_type == "INT");
                if (axis_is_disp) {         // 軸表示
                    VertexArray lln_axs_main = new VertexArray();
                    if (colFld.get("AXIS", ref lln_axs_main) && lln_axs_main.len() > 0) {      // 軸
                        gdx.imageVl(null, flag_main, lln_axs_main, color_cen, null, ltype_cen, ltscale);
                    }
                }
                if (prof_is_disp) {          // 部材表示
                    Vertex2Array llln_main = new Vertex2Array();
                    if (colFld.get("VLL", ref llln_main) && llln_main.len() > 0) {   // 頂点群
                        bool dmy_attach = false;
                        // For mullions the attach fill applies in MULLION mode, while the transom,
                        // head and sill groups use TRANSOM mode.
                        if (mode_transom && parm_mode == "MULLION") {
                            key.set(mode_child);        // 参照したマリオン/トランソム
                            dmy_attach = (colFld.get(key) != null);
                        }
                        if (dmy_attach) {                      // 連結筐所指定部材
                            Gdx.color color = (is_inside) ? Gdx.color.COLOR_HL : Gdx.color.COLOR_REF;
                            uint flag = GdxBasics.flag_make(Gdx.F_FILL, color);
                            for (int j = 0; j < llln_main.len(); j++) {
                                gdx.imageReg(null, flag, new Vertex2Array(llln_main.getVertexArray(j)), null, null, ltype_con, ltscale);
                            }
                        } else {
                            VertexArray vl_vis = new VertexArray();
                            VertexArray vl_hid = new VertexArray();
                            if (hide_is_disp && colFld.get("HID", ref vl_hid) && vl_hid.len() > 0) {     // 見え消し線
                                gdx.imageVl(null, 0, vl_hid, color_hid, null, ltype_hid, ltscale);
                            }
                            if (colFld.get("VIS", ref vl_vis) && vl_vis.len() > 0) {    // 見え線
                                gdx.imageVl(null, flag_main, vl_vis, color_con, null, ltype_con, ltscale);
                            }
                            if (!is_ssg || vl_vis.len() == 0 && vl_hid.len() == 0) {    // 線表示
                                for (int j = 0; j < llln_main.len(); j++) {
                                    gdx.imageVl(null, flag_main, llln_main.getVertexArray(j), color_con, null, ltype_con, ltscale);
                                }
                            }
                        }
                    }
                }
                // Splice symbols are drawn only when leader output and splice making are both on.
                if (ldr_is_make && splice_is_make) {              // LDR結果表示
                    Point3dArray pt3a_splice = new Point3dArray();
                    if (colFld.get("SPLICE", ref pt3a_splice) && pt3a_splice.len() > 0) {
                        for (int j = 0; j < pt3a_splice.len(); j++) {
                            gdx.imagePt(null, dmy_flag, pt3a_splice.getPt(j), null, null, -10, (int)_symbol._SYMBOL_TYPE.LDR_SPLICE);
                        }
                    }
                }
            }
            // 断面部材
            if (prof_is_disp) {
                // The horizontal and vertical section results each hold member subdirectories.
                // These are handed to add_geos_of_subdir, and only the MULLION call passes true.
                string[] vec = { "SECT_HOR", "SECT_VERT" };
                foreach (string axis in vec) {
                    key.set(axis);
                    DataItem sect = calc.get(key);
                    if (sect == null || !sect.isDir()) continue;
                    Vertex vx_sect = new Vertex();
                    // The selected calculation point is drawn only when leader output and section
                    // making are both on.
                    if (ldr_is_make && sect_is_make && sect.get("AXIS", ref vx_sect)) {        // 計算結果選択点
                        gdx.imageVl(null, dmy_flag, new VertexArray(vx_sect), null);
                    }
                    add_geos_of_subdir("MULLION", sect, true, gdx, color_con, ltype_con, color_cen, ltype_cen, ltscale, axis_is_disp);
                    add_geos_of_subdir("TRANSOM", sect, false, gdx, color_con, ltype_con, color_cen, ltype_cen, ltscale, axis_is_disp);
                    add_geos_of_subdir("SILL", sect, false, gdx, color_con, ltype_con, color_cen, ltype_cen, ltscale, axis_is_disp);
                    add_geos_of_subdir("HEAD", sect, false, gdx, color_con, ltype_con, color_cen, ltype_cen, ltscale, axis_is_disp);
                    add_geos_of_subdir("RECEPTOR", sect, false, gdx, color_con, ltype_con, color_cen, ltype_cen, ltscale, axis_is_disp);
                }
            }
            // 遮光フレーム要素図形
            key.set("FIELD");
            DataItem field = calc.get(key);
            bool valid_field = false;
            string curr_ifl = "";
            int e_mullion = -1, e_sill = -1;
            // INFILL mode resolves the selected ACT_FIELD entry to its LEFT and SILL grid indexes
            // through the field list. If the entry is not found, both stay -1, and the lookups at
            // that position decide valid_field and curr_ifl.
            if (parm_mode == "INFILL") {
                DataItem field_lst = cpl_front_field_lst(obj, "FIELD");
                object[] key_mullion = new object[0];
                if (field_lst != null && field_lst.isDir()) {
                    field_lst.getKeyList(ref key_mullion);
                }
                if (key_mullion.Length > 0 && CplArray.Contains(key_mullion, (object)parm_field)) {
                    field_lst.get(new object[] { parm_field, "LEFT" }, ref e_mullion);
                    field_lst.get(new object[] { parm_field, "SILL" }, ref e_sill);
                }
                valid_field = (obj.get(new object[] { "FIELD", e_mullion, e_sill, "INFILL" }) != null);
                obj.get(new object[] { "FIELD", e_mullion, e_sill, "INFILL", "NAME" }, ref curr_ifl);
            }
            object[] fkey_vert = new object[0];
            if (field != null && field.isDir()) {
                field.getKeyList(ref fkey_vert);
            }
            // Field results are keyed first by column and then by row. The grid indexes used for
            // matching come from these keys.
            for (int i = 0; i < fkey_vert.Length; i++) {
                key.set(fkey_vert[i]);
                DataItem fl_vert = field.get(key);
                // Entries with non-integer keys are skipped because the keys are cast to int
                // below.
                if (fl_vert == null || !fl_vert.isDir() || fkey_vert[i].GetType() != typeof(int)) continue;
                object[] fkey_horz = new object[0];
                fl_vert.getKeyList(ref fkey_horz);
                for (int j = 0; j < fkey_horz.Length; j++) {
                    key.set(fkey_horz[j]);
                    DataItem colFld = fl_vert.get(key);
                    if (colFld == null || !colFld.isDir() || fkey_horz[j].GetType() != typeof(int)) continue;
                    // In INFILL mode, a marker is placed at each field's PX point. Fields holding
                    // an infill or a frame are candidates; other fields qualify only when their
                    // column is in PAN_HOR and their row is in PAN_VER.
                    if (parm_mode == "INFILL") {                 // 充填図区画図作成
                        bool parm_select = true;
                        bool curr_select = false;
                        if (obj.get(new object[] { "FIELD", fkey_vert[i], fkey_horz[j], "INFILL" }) != null) {       // インフィル記号あり
                            string ifl_name = "";
                            if (valid_field && obj.get(new object[] { "FIELD", fkey_vert[i], fkey_horz[j], "INFILL", "NAME" }, ref ifl_name)) {
                                // A field is marked current only when the selected field had an
                                // infill and both infill names match.
                                if (curr_ifl == ifl_name) {
                                    curr_select = true;
                                }
                            }
                        } else if (obj.get(new object[] { "FIELD", fkey_vert[i], fkey_horz[j], "FRAME" }) != null) { // 遮光フレームあり
                            // A frame field is current only when it is the selected field itself.
                            if ((int)fkey_vert[i] == e_mullion && (int)fkey_horz[j] == e_sill) {
                                curr_select = true;
                            }
                        } else {
                            parm_select = false;
                        }
                        bool panel_select = CplArray.Contains(panel_hor, (int)fkey_vert[i]) && CplArray.Contains(panel_ver, (int)fkey_horz[j]);
                        if (parm_select || panel_select) {
                            Point3d pt3_field = new Point3d();
                            if (colFld.get("PX", ref pt3_field)) {
                                // Current fields, and fields picked only through the panel lists,
                                // use the reference colour; other candidates are dimmed. Example:
                                // a field without infill or frame at a listed column and row gets
                                // the reference colour.
                                Gdx.color color = (curr_select || (panel_select && !parm_select)) ? Gdx.color.COLOR_REF : Gdx.color.COLOR_DIM;
                                gdx.imagePt(null, GdxBasics.flag_make(color), pt3_field, null, null, -20, (int)_symbol._SYMBOL_TYPE.INFILL_UPDATE);
                            }
                        }
                    } else if (parm_mode != "PANEL") {      // 印刷図、施工図
                        // PANEL mode draws neither panel markers nor field outlines here. Other
                        // modes follow the panel and field display flags.
                        if (panel_is_disp) {               // パネル図表示
                            Point3d pt3_field = new Point3d();
                            if (colFld.get("PX", ref pt3_field)) {
                                gdx.imagePt(null, dmy_flag, pt3_field, null, null, -20, (int)_symbol._SYMBOL_TYPE.PANEL_RECT);
                            }
                        }
                        if (field_is_disp) {                 // 区画図表示
                            VertexArray lln_field = new VertexArray();
                            if (colFld.get("PANEL", ref lln_field)) {         // パネル外形線
                                gdx.imageVl(null, 0, lln_field, color_panel, null, ltype_panel, ltscale);
                            }
                        }
                    }
                }
            }
            // 連結箇所
            if (parm_mode == "JOIN") {
                string join_type = "";
                Ename join_adj = new Ename();
                Ename join_cont = new Ename();
                if (parm != null && parm.isDir()) {
                    parm.get(new object[] { "JOIN", "TYPE" }, ref join_type);
                    parm.get(new object[] { "JOIN", "ADJ" }, ref join_adj);
                    parm.get(new object[] { "JOIN", "CONT" }, ref join_cont);
                }
                // A T join walks four key levels under NODES down to LEFT and RIGHT entries, and
                // each entry with a PX point gets a marker.
                if (join_type == "T") {
                    key.set("NODES");
                    DataItem nodes = calc.get(key);
                    object[] nkey_lv1 = new object[0];
                    nodes.getKeyList(ref nkey_lv1);
                    for (int m = 0; m < nkey_lv1.Length; m++) {
                        key.set(nkey_lv1[m]);
                        DataItem node_lv1 = nodes.get(key);
                        if (node_lv1 == null || !node_lv1.isDir()) continue;
                        object[] nkey_lv2 = new object[0];
                        node_lv1.getKeyList(ref nkey_lv2);
                        for (int i = 0; i < nkey_lv2.Length; i++) {
                            key.set(nkey_lv2[i]);
                            DataItem node_lv2 = node_lv1.get(key);
                            if (node_lv2 == null || !node_lv2.isDir()) continue;
                            object[] nkey_lv3 = new object[0];
                            node_lv2.getKeyList(ref nkey_lv3);
                            for (int k = 0; k < nkey_lv3.Length; k++) {
                                key.set(nkey_lv3[k]);
                                DataItem node_lv3 = node_lv2.get(key);
                                if (node_lv3 == null || !node_lv3.isDir()) continue;
                                object[] nkey_lv4 = new object[0];
                                node_lv3.getKeyList(ref nkey_lv4);
                                for (int j = 0; j < nkey_lv4.Length; j++) {
                                    key.set(nkey_lv4[j]);
                                    DataItem node_lv4 = node_lv3.get(key);
                                    if (node_lv4 == null || !node_lv4.isDir()) continue;
                                    string[] sides = { "LEFT", "RIGHT" };
                                    foreach (string leftright in sides) {
                                        key.set(leftright);
                                        DataItem objLD = node_lv4.get(key);
                                        if (objLD == null || !objLD.isDir()) continue;

                                        Point3d pt3_recep = new Point3d();
                                        if (objLD.get("PX", ref pt3_recep)) {
                                            Ename buff_main = new Ename();
                                            Ename buff_stop = new Ename();
                                            // The adjacent and continuing members are read under
                                            // the BAR_TYPE value from parm, so that value selects
                                            // which bar's links are compared.
                                            objLD.get(new object[] { recept_br, "ADJ" }, ref buff_main);     // 接続部材
                                            bool dmy_cnt = objLD.get(new object[] { recept_br, "CONT" }, ref buff_stop); // 隣接部材
                                            // The marker is highlighted only when CONT was read
                                            // and both members equal the JOIN ADJ and CONT values;
                                            // otherwise a plain splice symbol is drawn.
                                            bool recep_valid = dmy_cnt && (buff_main == join_adj) && (buff_stop == join_cont);    // 連結図示
                                            if (recep_valid) {
                                                gdx.imagePt(null, GdxBasics.flag_make(Gdx.color.COLOR_HL), pt3_recep, null, null, -11, (int)_symbol._SYMBOL_TYPE.UDO_RECEP);  // 連結位置
                                            } else {
                                                gdx.imagePt(null, dmy_flag, pt3_recep, null, null, 0, (int)_symbol._SYMBOL_TYPE.LDR_SPLICE);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } else if (join_type == "I") {
                    for (int i = 0; i < mkey_vert.Length; i++) {
                        key.set(mkey_vert[i]);
                        DataItem colFld = mullion.get(key);
                        if (colFld == null || !colFld.isDir()) continue;
                        Ename bar_obj = new Ename();
                        colFld.get(new object[] { "BAR", "OBJ" }, ref bar_obj);
                        bool join_valid = (bar_obj == join_cont);
                        Point3dArray pt3a_splice = new Point3dArray();
                        colFld.get("SPLICE", ref pt3a_splice);
                        // Every splice point of a matching mullion is highlighted; points on other
                        // mullions get the plain splice symbol.
                        for (int j = 0; j < pt3a_splice.len(); j++) {
                            if (join_valid) {
                                gdx.imagePt(null, GdxBasics.flag_make(Gdx.color.COLOR_HL), pt3a_splice.getPt(j), null, null, -11, (int)_symbol._SYMBOL_TYPE.UDO_RECEP);
                            } else {
                                gdx.imagePt(null, dmy_flag, pt3a_splice.getPt(j), null, null, 0, (int)_symbol._SYMBOL_TYPE.LDR_SPLICE);
                            }
                        }
                    }
                }
            } else if (parm_mode == "MAIN" && recept_mode == "SPLICE") {
                // In MAIN mode with MAIN_MODE "SPLICE", the VX line of each splice entry under
                // ROUGH SPLICE is drawn for the three axes.
                string[] splice_axes = { "HOR", "HEAD", "SILL" };
                foreach (string axis in splice_axes) {
                    key.set(new object[] { "ROUGH", "SPLICE", axis });
                    DataItem buff = calc.get(key);
                    if (buff == null || !buff.isDir()) continue;

                    bool dmy_pick = false;
                    double val_conn = 0;
                    if (parm != null && parm.isDir()) {
                        // dmy_pick records whether parm supplied a connection value for this axis,
                        // so a missing value never highlights anything.
                        dmy_pick = parm.get(new object[] { "SPLICE", axis }, ref val_conn);          // ロックファイル情報
                    }

                    object[] fkeys = new object[0];
                    buff.getKeyList(ref fkeys);
                    for (int i = 0; i < fkeys.Length; i++) {
                        key.set(fkeys[i]);
                        DataItem flds = buff.get(key);
                        if (flds == null || !flds.isDir()) continue;
                        Vertex vx_ld = new Vertex();
                        if (flds.get("VX", ref vx_ld)) {
                            double val_fl = 0;
                            // HOR splices are compared by HEIGHT, and HEAD and SILL splices by X.
                            // Entries without that value are not drawn.
                            bool chk = flds.get((axis == "HOR") ? "HEIGHT" : "X", ref val_fl);
                            if (chk) {
                                // The comparison is an exact double equality, so a splice is
                                // highlighted only when its value matches the stored one exactly.
                                Gdx.color color = (dmy_pick && val_fl == val_conn) ? Gdx.color.COLOR_HL : Gdx.color.COLOR_REF;  // 連結対象
                                gdx.imageVl(null, GdxBasics.flag_make(color), new VertexArray(vx_ld), null);
                            }
                        }
                    }
                }
            }
            // 欠損チェック
            m_elemValid = true;
            // Field cells come from three lists, and each list entry covers a rectangle of grid
            // cells that is filled with its element drawing or a plain region.
            string[] vec1 = { "FIELD", "KNEWALL", "HEADWALL" };
            foreach (string field_key in vec1) {
                DataItem fl_lst = cpl_front_field_lst(obj, field_key);
                if (fl_lst == null || !fl_lst.isDir()) continue;

                int fl_nbr = 0;        // トランソム流用時の階数
                // This uses the stored transom count without the increment applied to transom_nbr.
                obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref fl_nbr);

                object[] fkeys = new object[0];
                fl_lst.getKeyList(ref fkeys);
                for (int i = 0; i < fkeys.Length; i++) {
                    key.set(fkeys[i]);
                    DataItem colFld = fl_lst.get(key);
                    if (colFld == null || !colFld.isDir()) continue;

                    int hl = 0, vl = 0, left = 0, sill = 0;
                    colFld.get("HOR", ref hl);
                    colFld.get("VER", ref vl);
                    colFld.get("LEFT", ref left);
                    if (field_key == "HEADWALL") {
                        // HEADWALL rows are counted down from the top. Example: NBR 3 and VER 2
                        // give sill 2, so rows 2 and 3 are covered; a result below 0 is clamped to
                        // 0.
                        sill = Math.Max(fl_nbr - (vl - 1), 0);      // トランソム配管の場合は遮光フレームを流用
                    } else {
                        colFld.get("SILL", ref sill);
                    }
                    // Example: LEFT 1, HOR 2, SILL 0 and VER 1 cover cells (1,0) and (2,0).
                    for (int x = left; x < (left + hl); x++) {          // 左から
                        for (int y = sill; y < (sill + vl); y++) {      // 下から
                            VertexArray lln_field = new VertexArray();
                            // Only cells whose calculation result has a non-empty DLO polyline are
                            // drawn.
                            if (calc.get(new object[] { "FIELD", x, y, "DLO" }, ref lln_field) && lln_field.len() > 0) {  // 欠損対象節点
                                // A cell is highlighted in FIELD mode when the list key matches
                                // FIELD_CLASS and the entry's position i equals ACT_FIELD. In
                                // PANEL mode it is highlighted when "x y", such as "1 0", is in
                                // PANEL_REFS.
                                bool buff_chk = (parm_mode == "FIELD") && (field_key == parm_class) && i == parm_field;
                                bool is_valid_chk = buff_chk || (parm_mode == "PANEL" && CplArray.Contains(panel_refer, "" + x + " " + y));
                                Gdx.color color = is_valid_chk ? Gdx.color.COLOR_HL : Gdx.color.COLOR_DIM;
                                DataItem buff = null;
                                // For a frame cell, a name resolved as ELEM opens that element and
                                // uses its GEN data with FIELD, TREE and PROFILE copied in; a
                                // frame without a resolvable name uses the frame entry itself.
                                if (obj.get(new object[] { "FIELD", x, y, "FRAME" }) != null) {
                                    DataItem colName = obj.get(new object[] { "FIELD", x, y, "FRAME", "NAME" });
                                    if (colName != null && Main.ateRefSearch(ref colName, "ELEM")) {
                                        // The using block disposes of the opened element pointer
                                        // once its data has been taken.
                                        using (DtaFilePointer elem = DtaFilePointer.lobjOpen(colName)) {
                                            if (elem != null) {
                                                buff = elem.get("GEN");
                                                if (buff != null) {
                                                    buff.set("FIELD", elem.get("FIELD"));
                                                    buff.set("TREE", elem.get("TREE"));
                                                    buff.set("PROFILE", elem.get("PROFILE"));
                                                }
                                            }
                                        }
                                    } else {
                                        buff = obj.get(new object[] { "FIELD", x, y, "FRAME" });
                                    }
                                } else if (obj.get(new object[] { "FIELD", x, y, "INFILL" }) != null) {      // インフィル記号に対応する図示
                                    // For infill cells, the PANEL outline from the calculation
                                    // replaces the DLO polyline that was read above.
                                    calc.get(new object[] { "FIELD", x, y, "PANEL" }, ref lln_field);   // パネル外形で上書き
                                    // Without a supplied infill definition, a default is built by
                                    // saving the *ELEM* config entry, clearing it, initialising
                                    // and restoring it. The restore must follow the build so the
                                    // caller's element config survives, and the built value stays
                                    // in infill_gen for later cells in this call.
                                    if (infill_gen == null) {           // エレメント定義取得
                                        DataItem buffalt = Main.cfgGet("*ELEM*");
                                        Main.cfgSet("*ELEM*", null);
                                        Main.elemInit();
                                        ElemDlg.cpl_elem_field_set(new string[] { "0" }, new string[] { "IS_FRAME" }, 0);
                                        infill_gen = ElemDlg.cpl_elem_init_field(new string[] { "0", "0" }, "FV", "", "");
                                        Main.cfgSet("*ELEM*", buffalt);
                                    }
                                    buff = new DataItem(infill_gen);    // 参照コピー
                                }
                                // A missing source, a non-directory source or a type other than
                                // ELEM falls back to a plain filled region in the cell colour.
                                if (buff != null && buff.isDir()) {
                                    string type = "";
                                    buff.get("TYPE", ref type);
                                    // ELEM sources are rendered through gdx_image_obj with VL set
                                    // to the cell outline and CMODE set to the cell colour.
                                    if (type == "ELEM") {
                                        buff.set("VL", lln_field);
                                        DataItem parm_gdx = new DataItem();
                                        parm_gdx.set("CMODE", color);
                                        GdxInterface gdx_field = Main.gdx_image_obj(buff, parm_gdx);
                                        if (gdx_field.getDisplayList().Count > 0) {
                                            bool atte_disp = true;
                                            obj.get(new object[] { "SETTING", "DRAW", "SYMBOL" }, ref atte_disp);
                                            // Infill cells are added only when SETTING DRAW SYMBOL
                                            // is true, which is the default when unset; frame
                                            // cells are always added.
                                            if (obj.get(new object[] { "FIELD", x, y, "INFILL" }) == null || atte_disp) {
                                                gdx.AddDisplayList(gdx_field);
                                            }
                                        } else {
                                            // An empty rendering clears m_elemValid only for a
                                            // highlighted cell, and the cell is still shown as a
                                            // filled region.
                                            if (is_valid_chk) m_elemValid = false;
                                            gdx.imageReg(null, GdxBasics.flag_make(Gdx.F_FILL, color), new Vertex2Array(lln_field), null);
                                        }
                                    } else {
                                        gdx.imageReg(null, GdxBasics.flag_make(Gdx.F_FILL, color), new Vertex2Array(lln_field), null);
                                    }
                                } else gdx.imageReg(null, GdxBasics.flag_make(Gdx.F_FILL, color), new Vertex2Array(lln_field), null);
                            }
                        }
                    }
                }
            }
            // 原点
            gdx.imagePt(null, flag_make(Gdx.color.COLOR_BASE), Point3d.kOrigin, null);
        }
    }
}
