/*
 * Reads and rewrites the layer entries of a panel for the panel edit dialog. Layers are stored
 * under the "SN" key with integer numbers, holding entries such as MAT, D, GEN, SEAL, RESIN and
 * the sandwich values SW_D, SW_T and SW_ANG. A layer whose MAT is "SPACE" is a gap, and the
 * sandwich, seal and resin rules decide by which neighbouring layers are SPACE. Helpers that open
 * object or definition data through DtaFilePointer close it again before they return.
 * ath_panel_sandwich_sn_init stores the chosen layer under the *PANEL_EDIT* SNR config key, and
 * image() reads that key back to mark the active layer in the preview.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;
using LanlaVo;

using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class PanelEditDlg : CplForm
    {
        //---------------------------------------------------------------------------
        /// <summary>
        /// sandwich lock
        /// </summary>
        int[] ath_panel_sandwich_enable(Ename obj)
        {
            // Collects the outer layer numbers that may become sandwich layers; it stays empty
            // when neither end qualifies.
            int[] ret = new int[0];

            DtaFilePointer p = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, obj);
            // SN holds the layers keyed by number; a missing SN is replaced by an empty item, so
            // the lookups below fail instead of reading null.
            DataItem sn_data = p.get("SN");
            if (sn_data == null) sn_data = new DataItem();

            object[] sn_key = new object[0];
            // Sorting puts the lowest layer number first and the highest last; with no layers both
            // ends stay 0.
            p.dir("SN", ref sn_key);
            Array.Sort(sn_key);
            int max_sn_key=0;
            int min_sn_key = 0;
            if ((sn_key != null) && (sn_key.Length > 0))
            {
                min_sn_key = (int)sn_key[0];
                max_sn_key = (int)sn_key[sn_key.Length - 1];
            }
            // This is false with no layers or only one, so a single layer is never offered as a
            // sandwich end.
            bool max_mor_min = !(max_sn_key == min_sn_key);

            // The top layer qualifies only when it has a MAT that matEdgeEnable accepts, a GEN
            // item that sheetCsR0 accepts, and a SPACE layer directly beneath it.
            string new_sn_mat=""; bool max_sn_is_din = sn_data.get(new object[]{max_sn_key,"MAT"},ref new_sn_mat);
            bool max_sn_mat_enable = Main.matEdgeEnable(new_sn_mat);
            DataItem max_sn_gen = null;
            if (sn_data != null) max_sn_gen = sn_data.get(new object[] { max_sn_key, "GEN" });
            double csr0 = Double.MaxValue;
            bool max_sn_csr0_enable = Main.sheetCsR0(ref csr0, max_sn_gen);

            bool max_sn_prev_is_space = false;
            // Reverse()[1] is the second-highest key, which is the layer next to the top one; the
            // lowest end below tests sn_key[1], the layer next to the bottom one.
            if (sn_key.Length > 1) max_sn_prev_is_space = sn_data.get(new object[] { sn_key.Reverse()[1], "MAT" }, ref new_sn_mat) && (new_sn_mat == "SPACE");

            // Both ends are inserted at index 0, so when both qualify the result is [min, max];
            // for example, layers 0 to 4 give {0, 4}.
            if (max_mor_min && max_sn_is_din && max_sn_mat_enable && max_sn_csr0_enable && max_sn_prev_is_space) ret = ret.InsertAt(0, max_sn_key);

            // The same test is run for the lowest layer, reusing the variables. new_sn_mat is
            // reset because the neighbour lookup above overwrote it.
            max_mor_min = !(max_sn_key == min_sn_key);

            new_sn_mat = ""; max_sn_is_din = sn_data.get(new object[] { min_sn_key, "MAT" }, ref new_sn_mat);
            max_sn_mat_enable = Main.matEdgeEnable(new_sn_mat);
            max_sn_gen = null;
            if (sn_data != null) max_sn_gen = sn_data.get(new object[] { min_sn_key, "GEN" });
            csr0 = Double.MaxValue;
            max_sn_csr0_enable = Main.sheetCsR0(ref csr0, max_sn_gen);

            max_sn_prev_is_space = false;
            if (sn_key.Length > 1) max_sn_prev_is_space = sn_data.get(new object[] { sn_key[1], "MAT" }, ref new_sn_mat) && (new_sn_mat == "SPACE");

            if (max_mor_min && max_sn_is_din && max_sn_mat_enable && max_sn_csr0_enable && max_sn_prev_is_space) ret = ret.InsertAt(0, min_sn_key);
            DtaFilePointer.close(ref p);
            return ret;
        }
        /// <summary>
        /// Returns the drawable material names from MatMgr combined with SPACE and sorted, so the
        /// gap material can be picked like any other.
        /// </summary>
        string[] ath_st3d_panel_mat()
        {
            string[] ret = new string[0];
            MatMgr mtMgr = new MatMgr();
            mtMgr.matDrawAll(ref ret, true);
            ret = cpl.lst_cons_uniq("SPACE", ret);
            Array.Sort(ret);
            return ret;
        }

        /// <summary>
        /// 0 ..nothing.
        /// 1 ..lower.
        /// 2 ..upper.
        /// 3 ..upper & lower.
        /// </summary>
        int ath_panel_space_chk(DtaFilePointer obj)
        {
            // With a null pointer the key list stays empty and the result is 0.
            object[] snr = new object[0];
            if (obj != null) obj.dir("SN", ref snr);
            System.Array.Sort(snr);
            int ret = 0;
            // Keys are walked in ascending order. Each SPACE layer ORs its bits into ret, so
            // several SPACE layers can combine.
            foreach (int i in snr)
            {
                string mat = "";
                obj.get(new object[] { "SN", i, "MAT" }, ref mat);
                if (mat == "SPACE")
                {
                    // Bit 1 is set when the SPACE layer is the first key or the last key.
                    ret = (i == (int)snr[0] ? ret | 1 : ret);
                    ret = (i == (int)snr[snr.Length - 1] ? ret | 1 : ret);

                    int indexOf_i = -1;
                    int indexOf_im1 = -1;
                    if (snr.Contains(i))
                    {
                        // The following key in sorted order is checked, and bit 2 is set if it is
                        // also SPACE. For example, with layers 0, 1 and 2, and 1 and 2 being
                        // SPACE: layer 1 adds 2 because SPACE follows it, and layer 2 adds 1 as
                        // the last key, giving 3.
                        indexOf_i = snr.IndexOf(i);
                        if ((indexOf_i != -1) && (snr.Length > indexOf_i + 1)) indexOf_im1 = (int)snr[indexOf_i + 1];

                        if ((indexOf_im1 != -1)) { if (obj.get(new object[] { "SN", indexOf_im1, "MAT" }, ref mat) && (mat == "SPACE")) ret |= 2; }
                    }
                }

            }
            return ret;
        }
        /// <summary>
        /// sandwich methods
        /// </summary>
        int[] ath_panel_sandwich_get(Ename obj_ename)
        {
            int[] ret = new int[0];
            DtaFilePointer obj = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, obj_ename);
            object[] snr = new object[0];
            obj.dir("SN", ref snr);
            // Every layer that holds an SW_D number counts as a sandwich layer. InsertAt(0)
            // reverses the order dir returns, and an empty result means no sandwich layer is set.
            foreach (int i in snr)
            {
                double swd = 0;
                if (obj.get(new object[] { "SN", i, "SW_D" }, ref swd)) ret = ret.InsertAt(0, i);
            }
            DtaFilePointer.close(ref obj);
            return ret;
        }
        /// <summary>
        /// Initialize sn_data in definition order before sndwich
        /// </summary>
        /// <param name="obj_ename"></param>
        /// <param name="snr"></param>
        /// <returns></returns>
        int ath_panel_sandwich_sn_init(Ename obj_ename, int snr)
        {
            DtaFilePointer def = DtaFilePointer.open(DtaType.kDCL, DtaFilePointer.kReadWrite, obj_ename, null);

            DtaFilePointer obj = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, obj_ename);

            // When no sandwich layer exists yet, defaults are derived for snr. Otherwise the
            // values of the first layer in _s are copied onto snr.
            int[] _s = ath_panel_sandwich_get(obj_ename);
            if (_s.Length == 0)
            {
                object[] snr_obj = new object[0];
                obj.dir("SN", ref snr_obj);
                double sw_d = 0;
                // SW_D comes from a neighbouring layer's D in dir order: from the second key when
                // snr is the first key, otherwise from the second-to-last key. For example, if dir
                // lists 0, 1, 2, 3, then snr 0 reads layer 1 and snr 3 reads layer 2.
                if ((snr_obj.Length > 0) && (snr == (int)snr_obj[0])) obj.get(new object[] { "SN", snr_obj[1], "D" }, ref sw_d);
                else obj.get(new object[] { "SN", snr_obj[snr_obj.Length - 2], "D" }, ref sw_d);

                // SW_T is the panel's top-level D, and SW_ANG starts at 0.
                double sw_t = 0; obj.get("D", ref sw_t);
                double sw_ang = 0;

                obj.set(new object[] { "SN", snr, "SW_D" }, sw_d);
                obj.set(new object[] { "SN", snr, "SW_T" }, sw_t);
                obj.set(new object[] { "SN", snr, "SW_ANG" }, sw_ang);

                // The chosen layer is stored in the dialog config; image() reads it back and
                // passes it on as ACT in PART and EXTEND mode.
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, snr);
            }
            else
            {
                string[] keys = new string[] { "SW_D", "SW_T", "SW_ANG" };
                foreach (string key in keys)
                {
                    double sw_ = 0;
                    // Only keys the source layer actually has are copied; missing ones leave snr
                    // unchanged.
                    if (obj.get(new object[] { "SN", _s[0], key }, ref sw_)) obj.set(new object[] { "SN", snr, key }, sw_);
                }

                // GEN is copied too, and snr's own D and MAT are then refreshed from the copied
                // GEN so that thickness and material match the source layer.
                DataItem _sn_gen = obj.get(new object[] { "SN", _s[0], "GEN" });
                if (_sn_gen != null) obj.set(new object[] { "SN", snr, "GEN" }, _sn_gen);

                double gend = 0; if (obj.get(new object[] { "SN", snr, "GEN", "D" }, ref gend)) obj.set(new object[] { "SN", snr, "D" }, gend);

                string genmat = ""; if (obj.get(new object[] { "SN", snr, "GEN", "MAT" }, ref genmat)) obj.set(new object[] { "SN", snr, "MAT" }, genmat);

                Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, snr);
            }
            DtaFilePointer.close(ref obj);
            DtaFilePointer.close(ref def);

            // snr is returned unchanged; the effect lies in the writes to the object data.
            return snr;
        }

        /// <summary>
        /// Recomputes the seal dimensions of layer snr from Ath.panelSealInit, converting from the
        /// panel's stored unit to the current drawing unit. The values are written only when the
        /// associated seal applies, or when the stored values are stale or fail the seal test.
        /// </summary>
        void ath_panel_seal_upd(DtaFilePointer obj, int snr)
        {
            if (obj == null) return;
            // CM is used only when the object has no INSUNIT under "". The target is the current
            // drawing unit, or millimetres when that unit is undefined.
            lUnit src_u = lUnit.CM;//reference cm=4
            lUnit curr_u = Main.acadUnitGet();
            lUnit trg_u = curr_u;
            if (curr_u == lUnit.UndefinedUnits) trg_u = lUnit.Millimeters;
            obj.get(new object[] { "", "INSUNIT" }, ref src_u);

            string new_mat = "";
            bool new_is_din = obj.get(new object[] { "SN", snr, "MAT" }, ref new_mat) && (new_mat == "SPACE");
            string new_type = "";
            bool is_seal = obj.get(new object[] { "SN", snr, "SEAL", "TYPE" }, ref new_type) && (new_type == "SEAL");

            string new_name = "";
            bool is_seal_name = obj.get(new object[] { "SN", snr, "SEAL", "NAME" }, ref new_name);

            // Nothing changes unless the layer is SPACE, its SEAL TYPE is SEAL and a seal NAME is
            // stored.
            if ((new_is_din && is_seal) && is_seal_name)
            {
                //DCL
                DataItem def_lst = PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");
                // SZR and ASSOC of the named seal come from the seal list. Without a list, SZR
                // stays -1 and ASSOC stays empty.
                int szr = -1;
                if (def_lst != null) def_lst.get(new object[] { new_name, "SZR" }, ref szr);

                string ass = "";
                if (def_lst != null) def_lst.get(new object[] { new_name, "ASSOC" }, ref ass);

                //OBJ
                double szr1 = 0;
                // These are the stored seal values of the layer; any that are absent read as 0.
                obj.get(new object[] { "SN", snr, "SEAL", "SZR" }, ref szr1);
                double ge1 = 0;
                obj.get(new object[] { "SN", snr, "SEAL", "GE1" }, ref ge1);
                double gd1 = 0;
                obj.get(new object[] { "SN", snr, "SEAL", "GD1" }, ref gd1);
                double szr2 = 0;
                obj.get(new object[] { "SN", snr, "SEAL", "SZR2" }, ref szr2);


                DataItem def_src = null;
                if (obj != null) def_src = obj.get("SN");
                // The result is read by position as SZR, GD1, GE1, SZR2 and an adjusted SZR; any
                // position the array lacks stays null.
                double[] ret = LanlaVo.Ath.panelSealInit(snr, src_u, trg_u, def_src);
                double? new_szr1 = null;
                if (ret.Length > 0) new_szr1 = ret[0];
                double? new_gd1 = null;
                if (ret.Length > 1) new_gd1 = ret[1];
                double? new_ge1 = null;
                if (ret.Length > 2) new_ge1 = ret[2];
                double? new_szr2 = null;
                if (ret.Length > 3) new_szr2 = ret[3];
                double? new_szr_adj = null;
                if (ret.Length > 4) new_szr_adj = ret[4];
                DataItem new_obj = new DataItem();
                // With an associated seal whose adjusted value is below the listed SZR, the new
                // values are written and the layer switches to the associated name. For example,
                // listed SZR 2 with adjusted 1 switches, while adjusted 2 falls through to the
                // next test.
                if (ass.Length > 0 && new_szr_adj.HasValue && new_szr_adj < szr) // assoc szr greater
                {
                    new_obj.set("NAME", ass);
                    new_obj.set("SZR", new_szr1);
                    new_obj.set("GE1", new_ge1);
                    new_obj.set("GD1", new_gd1);
                    new_obj.set("SZR2", new_szr2);


                    // Values pass through new_obj, and only keys that new_obj.get returns as a
                    // number are written to the layer.
                    foreach (string ky in new string[] { "SZR", "GD1", "GE1", "SZR2" })
                    {
                        double val = 0;
                        if (new_obj.get(ky, ref val))
                        {
                            obj.set(new object[] { "SN", snr, "SEAL", ky }, val);
                        }
                    }
                    obj.set(new object[] { "SN", snr, "SEAL", "NAME" }, ass);
                }
                else if ((szr1 != (double)new_szr1) || (2 == szr)// not-define && szr=0 (new) (set: 2==szr)
                    || (!Ath.panelTestSeal(CplArray.RemoveAt(ret, 0), szr1, ge1, gd1, szr2))
                    )
                { //szr differ
                    // In this case the name is kept, and the values are rewritten when the stored
                    // SZR differs from the new one, when the listed SZR is 2, or when
                    // panelTestSeal rejects the stored values against the computed ones minus
                    // their first entry.
                    new_obj.set("NAME", new_name);
                    new_obj.set("SZR", new_szr1);
                    new_obj.set("GE1", new_ge1);
                    new_obj.set("GD1", new_gd1);
                    new_obj.set("SZR2", new_szr2);

                    foreach (string ky in new string[] { "SZR", "GD1", "GE1", "SZR2" })
                    {
                        double val = 0;
                        if (new_obj.get(ky, ref val))
                        {
                            obj.set(new object[] { "SN", snr, "SEAL", ky }, val);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// check top-seal
        /// </summary>
        /// <param name="snr"></param>
        /// <returns></returns>
        int ath_panel_seal_top(DtaFilePointer obj, int snr)
        {
            // A null pointer gives -1, the same result as no match.
            if (obj == null) return -1;
            // The candidate is two layer numbers below snr; for example, snr 4 checks layer 2. It
            // is returned only when both layers are SPACE, the lower one has a named SEAL, and the
            // seal list gives that seal's SZR as 2.
            int top = snr - 2;
            string top_mat = ""; bool top_is_glass = obj.get(new object[] { "SN", snr, "MAT" }, ref top_mat) && (top_mat == "SPACE");
            string bot_mat = ""; bool bot_is_glass = obj.get(new object[] { "SN", top, "MAT" }, ref bot_mat) && (bot_mat == "SPACE");

            string bot_type = ""; bool bot_is_seal = obj.get(new object[] { "SN", top, "SEAL", "TYPE" }, ref bot_type) && (bot_type == "SEAL");
            string bot_name = ""; bool bot_is_seal_name = obj.get(new object[] { "SN", top, "SEAL", "NAME" }, ref bot_name);

            int szr = -1;
            DataItem def_lst = PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");
            bool bot_szr2 = (def_lst != null) && def_lst.get(new object[] { bot_name, "SZR" }, ref szr) && szr == 2;

            return (top_is_glass && bot_is_glass && bot_is_seal && bot_is_seal_name && bot_szr2) ? top : -1;
        }
        /// <summary>
        /// prepare
        /// </summary>
        /// <returns></returns>
        DataItem ath_st3d_panel_dict_data(object nam)
        {
            // Null gives null; a type other than Ename or string gives an empty item.
            if (nam == null) return null;
            DataItem ret = new DataItem();
            // The type comparison is exact. An Ename reads that entity's object data, a string
            // reads the object stored under ATH_PANEL with that name, and get(null) returns the
            // whole data.
            if (nam.GetType() == typeof(Ename))
            {
                DtaFilePointer fp = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kRead, nam);
                ret = fp.get(null);
                DtaFilePointer.close(ref fp);
            }
            else if (nam.GetType() == typeof(string))
            {
                DataKey key = new DataKey();
                key.set(new object[] { "ATH_PANEL", (string)nam });
                DtaFilePointer fp = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kRead, key, null);
                ret = fp.get(null);
                DtaFilePointer.close(ref fp);
            }
            return ret;
        }
        /// <summary>
        /// resin refresh.
        /// </summary>
        /// <param name="snr"></param>
        /// <param name="sn_data"></param>
        /// <returns></returns>
        bool ath_panel_resin_enable(int snr, DataItem sn_data)
        {
            if (sn_data == null) return false;
            string mat = "";

            // RESIN is allowed only on a non-SPACE layer whose neighbours snr-1 and snr+1 exist
            // and are not SPACE. Neighbours are found by arithmetic, so layer numbers must be
            // consecutive. For example, with non-SPACE layers 0, 1 and 2, only layer 1 passes.
            bool curr_is_din = sn_data.get(new object[] { snr, "MAT" }, ref mat) && ("SPACE" != mat);

            bool prev_is_ge0 = 0 < snr;

            bool prev_not_spc = sn_data.get(new object[] { snr - 1, "MAT" }, ref mat) && ("SPACE" != mat);

            bool next_exist = (sn_data != null) && (sn_data.get(snr + 1) != null);

            bool next_not_spc = sn_data.get(new object[] { snr + 1, "MAT" }, ref mat) && ("SPACE" != mat);

            return (curr_is_din && prev_is_ge0 && prev_not_spc && next_exist && next_not_spc) ? true : false;
        }
        /// <summary>
        /// Clears RESIN and GEN SUFFIX in place on every layer whose RESIN no longer passes
        /// ath_panel_resin_enable, for example after a neighbour became SPACE.
        /// </summary>
        void ath_panel_resin_enable_chk(DataItem sn_data)
        {
            if (sn_data == null) return;
            object[] snr = new object[0];
            sn_data.getKeyList(ref snr);
            foreach (int _snr in snr)
            {
                string resin = "";
                if (sn_data.get(new object[] { _snr, "RESIN" }, ref resin))
                {
                    if (!ath_panel_resin_enable(_snr, sn_data))
                    {
                        sn_data.set(new object[] { _snr, "RESIN" }, null);
                        sn_data.set(new object[] { _snr, "GEN", "SUFFIX" }, null);
                    }
                }
            }
        }
        //---------------------------------------------------------------------------
        /// <summary>
        /// return selected Element
        /// </summary>
        /// <returns></returns>
        Ename init()
        {
            // If editObj picks no panel, the pointer stays a fresh DtaFilePointer and a default
            // Ename is returned.
            Ename obj_ename = new Ename();
            DtaFilePointer obj = new DtaFilePointer();
            if (Main.editObj(ref obj_ename, "PANEL"))
                obj = DtaFilePointer.open(DtaType.kDCL, DtaFilePointer.kReadWrite, obj_ename, null);

            // NAME, LABEL and ORDER are read from the "" sub-item first and fall back to the top level.
            // They are then stored only under "" and cleared at the top level, which moves the old
            // layout into the new one.
            string name = ""; if (!obj.get( new object[] { "", "NAME" }, ref name)) obj.get("NAME", ref name);
            string label = ""; if (!obj.get( new object[] { "", "LABEL" }, ref label)) obj.get("LABEL", ref label);
            string order = ""; if (!obj.get( new object[] { "", "ORDER" }, ref order)) obj.get("ORDER", ref order);
            lUnit u = lUnit.CM;
            // INSUNIT falls back to the current drawing unit when the "" item has none.
            if (!obj.get( new object[] { "", "INSUNIT" }, ref u)) u = Main.acadUnitGet();

            obj.set(new object[] { "", "NAME" }, name);
            obj.set(new object[] { "", "ORDER" }, order);
            obj.set(new object[] { "", "LABEL" }, label);
            // VERS is rewritten with the current version on every call.
            obj.set(new object[] { "", "VERS" }, cpl.version());
            obj.set(new object[] { "", "INSUNIT" }, u);
            // Top-level header keys are cleared so they live only under ""; BST, SYS and PROD are
            // cleared without being carried over.
            foreach (string i in new string[] { "NAME", "ORDER", "BST", "LABEL", "SYS", "PROD", "VERS" })
                obj.set(i, null);

            // The "" item passes through Main.objGen and is written back before the pointer
            // closes.
            DataItem obj_data = obj.get("");
            Main.objGen(ref obj_data);
            obj.set("", obj_data);

            DtaFilePointer.close(ref obj);
            return obj_ename;
        }
        void image()
        {
            Ename obj_ename = new Ename();
            DtaFilePointer obj = new DtaFilePointer();
            if (Main.editObj(ref obj_ename, "PANEL"))
                obj = DtaFilePointer.open(DtaType.kDCL, DtaFilePointer.kReadWrite, obj_ename, null);

            // When the config holds an E entry or IS_GLPK is set, the stored PARM item becomes the
            // preview input; otherwise the input is an empty item.
            string mode = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "MODE" }, ref mode);
            bool _gl = false; Main.cfgGet(new object[] { "*PANEL_EDIT*", "IS_GLPK" }, ref _gl);
            Ename _obj = new Ename();
            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "E" }, ref _obj)) _gl = true;

            DataItem dialog_in = new DataItem();

            if (_gl)
            {
                dialog_in = Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM" });
            }
            // SNR, written by ath_panel_sandwich_sn_init, becomes ACT only in PART or EXTEND mode.
            int actSnr = -1;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref actSnr);
            if (actSnr != -1)
            {
                if (mode == "PART") dialog_in.set("ACT", actSnr);
                else if (mode == "EXTEND") dialog_in.set("ACT", actSnr);
            }
            object[] snr = new object[0];
            if (obj != null) obj.dir("SN", ref snr);
            // The preview is drawn only when the panel has layers. The input is written into a
            // config pointer for Main.gdx_image_panel, the display list is replaced and the view
            // is zoomed to fit; with no layers the preview is disabled.
            if (snr.Length > 0)
            {
                img_dp.Enabled = true;
                DtaFilePointer conf = DtaFilePointer.open(DtaType.kCONFIG, DtaFilePointer.kReadWrite);
                conf.set(null, dialog_in);
                img_dp.gdx().clear();
                img_dp.gdx().AddDisplayList(Main.gdx_image_panel(obj, conf));
                img_dp.zoomExtents();
                DtaFilePointer.close(ref conf);
            }
            else
            {
                img_dp.Enabled = false;
            }

            DtaFilePointer.close(ref obj);
        }


        /// <summary>
        /// With is_mir set, the two side captions are swapped between r_txt_lbl and w_txt_lbl.
        /// </summary>
        void ath_panel_edit_defaults_txt(bool is_mir)
        { //alternativ
            if (is_mir)
            {
                r_txt_lbl.Text = Main.getMsg("ATH_DCL_ST3D_079", "Wetter"); //mir
                w_txt_lbl.Text = Main.getMsg("ATH_DCL_ST3D_080", "Raum");
            }
            else
            {
                w_txt_lbl.Text = Main.getMsg("ATH_DCL_ST3D_079", "Wetter");
                r_txt_lbl.Text = Main.getMsg("ATH_DCL_ST3D_080", "Raum");
            }
        }

        /// <summary>
        /// Turns a GEN item into a sheet (TYPE BLECH) in place and returns the same item. A BOND
        /// construction drops its sheet geometry keys, and any other construction drops the BOND
        /// product keys and the second-hatch settings; null stays null.
        /// </summary>
        static DataItem ath_hz_bl_gen(DataItem gen)
        {
            if (gen == null) return null;
            string scons = "";
            gen.get("SCONS", ref scons);
            if (scons == "BOND")
            {
                foreach (string key in new string[] { "EDGE", "R", "COAT", "D", "MAT", "START", "END"})
                    gen.set(key, null);
            }
            else
            {
                foreach (string key in new string[] { "PROD", "SYS","NAM", "D1", "D2", "D3", "RA"
                ,"HATCH2","IS_HATCH2","HPNAME2","HPANG2","HPSCALE2","IS_LAY2","PART_FILL2"})
                    gen.set(key, null);
            }
            gen.set("TYPE", "BLECH");
            return gen;
        }
        
        
        
        /// <summary>
        /// SN renumbering 0,1,...,n-1.
        /// </summary>
        /// <param name="sn_data"></param>
        /// <returns></returns>
        static public DataItem ath_panel_sn_renumber(DataItem sn_data)
        {
            // Layers are renumbered in the order getKeyList returns them, skipping the "" header
            // entry; for example, keys 2, 5 and 9 become 0, 1 and 2 with the same values. A null
            // input gives an empty item.
            DataItem ret = new DataItem();
            int sn_add = 0;
            object[] sn_key = new object[0];
            if (sn_data != null) sn_data.getKeyList(ref sn_key);
            sn_key = CplArray.Remove(sn_key, "");
            foreach (int sn in sn_key)
            {
                DataItem sn_val = new DataItem();
                if (sn_data != null) sn_val = sn_data.get(sn);
                ret.set(sn_add, sn_val);
                ++sn_add;
            }
            return ret;
        }
        /// <summary>
        /// Only a BOND construction has a label: it is looked up in the config by PROD, SYS and
        /// NAM, then translated for the given country with the key itself as fallback. Anything
        /// else returns an empty string.
        /// </summary>
        string cpl_sheet_cs_bond_label(DataItem gen,string country)
        {
            if (gen == null) return "";
            string scons = "";
            gen.get("SCONS", ref scons);
            string label = "";
            if (scons == "BOND")
            { //alucobond
                string prod = "";
                gen.get( "PROD", ref prod);
                string sys = "";
                gen.get( "SYS", ref sys);
                string nam = "";
                gen.get("NAM", ref nam);
                double ra = 0;
                gen.get("RA", ref ra);
                object[] key1 = new object[] { "*ATH_ALUCOBOND*", prod, sys, "BOND", nam };
                Main.cfgGet(key1.Append("LABEL"), ref label);
                if (label.Length > 0) label = Main.getMsg(label, label, country);
            }
            return label;
        }


    }
}
