/*
 * Reads and rewrites the layered data of a panel object. Each layer sits under "SN", keyed by an
 * integer layer number, and carries fields such as "MAT", "D", "GEN", "SEAL" and "RESIN". Some
 * helpers open the object's data with Net.DtaFilePointer, change layer fields and close the
 * pointer again; others work on a Net.DataItem that already holds the "SN" map. The "SPACE"
 * material marks a gap layer, and the space, seal and resin checks all depend on it. init prepares
 * the edited object's header, image draws a preview from the object and the "*PANEL_EDIT*"
 * configuration, and ath_panel_sn_lst turns the layers into list rows.
 */
using System;
using System.Windows.Forms;
using SolriNia.Controls;
using SolriNia.Basics;
using Net = Cpl_Net;
using LanlaVo;
using CSharp = SolriNia;

namespace SolriNia.Dialoge
{
    public partial class PanelEditDlg : CplForm
    {
        /// <summary>
        /// Returns a bit set over the sorted layer numbers. 0x1 means a "SPACE" layer is the first
        /// or last layer; 0x2 means a "SPACE" layer is directly followed by another "SPACE" layer.
        /// Example: layers 0, 1 and 2 with SPACE at 1 and 2 give 0x1 | 0x2 = 3. A null pointer
        /// leaves the list empty and returns 0.
        /// </summary>
        private int ath_panel_space_chk(Net.DtaFilePointer obj)
        {
            object[] snL = new object[] { };
            if (obj != null)
                obj.dir("SN", ref snL);
            // Sorting puts the outermost layers at the first and last index, so the next index is
            // always the neighbouring layer.
            Array.Sort(snL);
            int result = 0;
            foreach (int snr in snL)
            {
                string mat = "";
                obj.get(new object[] { "SN", snr, "MAT" }, ref mat);
                if (mat == "SPACE")
                {
                    // The first and the last layer set the same 0x1 bit, so a caller can't tell
                    // which edge matched.
                    result = (snr == (int)snL[0]) ? result | 0x1 : result;
                    result = (snr == (int)snL[snL.Length - 1]) ? result | 0x1 : result;
                    int cur = -1, next = -1;
                    if (CplArray.Contains(snL, snr))
                    {
                        cur = CplArray.IndexOf(snL, snr); ;
                        // The last layer has no successor, so next stays -1 and the pair check is
                        // skipped.
                        if (cur != -1 && snL.Length > cur + 1)
                            next = (int)snL[cur + 1];
                        if (next != -1)
                            if (obj.get(new object[] { "SN", next, "MAT" }, ref mat) && mat == "SPACE")
                                result |= 0x2;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Collects the numbers of the layers that already hold a "SW_D" value, using a pointer it
        /// opens and closes itself. Inserting at index 0 reverses the listing order, so isL[0] is
        /// the last such layer that dir returned.
        /// </summary>
        private int[] ath_panel_sandwich_get(Net.Ename obj_ename)
        {
            int[] isL = new int[] { };
            Net.DtaFilePointer obj = Net.DtaFilePointer.open(Net.DtaType.APPLICATION, Net.DtaFilePointer.kReadWrite, obj_ename);
            object[] snL = new object[] { };
            obj.dir("SN", ref snL);
            foreach (int snr in snL)
            {
                double sw = 0.0;
                if (obj.get(new object[] { "SN", snr, "SW_D" }, ref sw))
                    isL = CplArray.InsertAt(isL, 0, snr);
            }
            Net.DtaFilePointer.close(ref obj);
            return isL;
        }

        /// <summary>
        /// Fills in the sandwich values for layer snr and records snr as the active layer under
        /// "*PANEL_EDIT*"/"SNR", then returns snr unchanged. If no layer has sandwich values yet,
        /// SW_D is taken from a neighbouring layer's thickness, SW_T from the object's own "D", and
        /// SW_ANG starts at 0. Otherwise SW_D, SW_T, SW_ANG and GEN are copied from the sandwich
        /// layer isL[0].
        /// </summary>
        private int ath_panel_sandwich_sn_init(Net.Ename obj_ename, int snr)
        {
            Net.DtaFilePointer rltp = Net.DtaFilePointer.open(Net.DtaType.DATA_TYPE_OBJECT, Net.DtaFilePointer.kReadWrite, obj_ename);
            Net.DtaFilePointer obj = Net.DtaFilePointer.open(Net.DtaType.APPLICATION, Net.DtaFilePointer.kReadWrite, obj_ename);
            int[] isL = ath_panel_sandwich_get(obj_ename);
            if (isL.Length == 0)
            {
                object[] snL = new object[] { };
                obj.dir("SN", ref snL);
                double sw_d = 0.0;
                // When snr is the first listed layer, the second layer's D is used; otherwise the
                // second-to-last layer's D is used. Example: with layers 0 to 4, snr 0 takes D
                // from layer 1, and snr 4 takes D from layer 3.
                if (snL.Length > 0 && snr == (int)snL[0])
                    obj.get(new object[] { "SN", snL[1], "D" }, ref sw_d);
                else
                    obj.get(new object[] { "SN", snL[snL.Length - 2], "D" }, ref sw_d);
                double sw_t = 0.0;
                obj.get("D", ref sw_t);
                double sw_ang = 0.0;
                obj.set(new object[] { "SN", snr, "SW_D" }, sw_d); ;
                obj.set(new object[] { "SN", snr, "SW_T" }, sw_t);
                obj.set(new object[] { "SN", snr, "SW_ANG" }, sw_ang);
                Net.Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, snr);
            }
            else
            {
                string[] keys = new string[] { "SW_D", "SW_T", "SW_ANG" };
                foreach (string key in keys)
                {
                    double d = 0;
                    if (obj.get(new object[] { "SN", isL[0], key }, ref d))
                        obj.set(new object[] { "SN", snr, key }, d);
                }
                // GEN is copied first, so the two reads below find the copied block and set the
                // layer's own D and MAT from it.
                Net.DataItem tmpgen = obj.get(new object[] { "SN", isL[0], "GEN" });
                if (tmpgen != null)
                    obj.set(new object[] { "SN", snr, "GEN" }, tmpgen);
                double tmpd = 0.0;
                if (obj.get(new object[]{"SN", snr, "GEN", "D"}, ref tmpd))
                    obj.set(new object[] { "SN", snr, "D" }, tmpd);
                string tmpmat = "";
                if (obj.get(new object[]{"SN", snr, "GEN", "MAT"}, ref tmpmat))
                    obj.set(new object[] { "SN", snr, "MAT" }, tmpmat);
                Net.Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, snr);
            }
            Net.DtaFilePointer.close(ref obj);
            Net.DtaFilePointer.close(ref rltp);
            return snr;
        }

        /// <summary>
        /// Updates the seal of a "SPACE" layer whose seal has type "SEAL" and a name. It looks up
        /// the listed size "SZR" and "ASSOC" for that name, then computes fresh values with
        /// Ath.panelSealInit over the whole "SN" map. It writes SZR, GD1, GE1 and SZR2 back under
        /// the layer's "SEAL" block. Any missing condition leaves the layer untouched.
        /// </summary>
        private void ath_panel_seal_upd(Net.DtaFilePointer obj, int snr)
        {
            if (obj == null)
                return;
            Net.lUnit acadunit = Net.Main.acadUnitGet();
            Net.lUnit objunit = acadunit;
            obj.get(new object[] { "", "INSUNIT" }, ref objunit);
            string mat = "";
            bool spacechk = obj.get(new object[] { "SN", snr, "MAT" }, ref mat) ? mat == "SPACE" : false;
            string type = "";
            bool sealchk = obj.get(new object[] { "SN", snr, "SEAL", "TYPE" }, ref type) ? type == "SEAL" : false;
            string name = "";
            bool named = obj.get(new object[] { "SN", snr, "SEAL", "NAME" }, ref name);
            if (spacechk && sealchk && named)
            {
                Net.DataItem tmpdi = PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");
                int sealsize = -1;
                if (tmpdi != null)
                    tmpdi.get(new object[] { name, "SZR" }, ref sealsize);
                string assoc = "";
                if (tmpdi != null)
                    tmpdi.get(new object[] { name, "ASSOC" }, ref assoc);

                double sealsize2 = 0;
                obj.get(new object[] { "SN", snr, "SEAL", "SZR" }, ref sealsize2);
                double dge1 = 0;
                obj.get(new object[] { "SN", snr, "SEAL", "GE1" }, ref dge1);
                double dgd1 = 0;
                obj.get(new object[] { "SN", snr, "SEAL", "GD1" }, ref dgd1);
                double sealsize3 = 0;
                obj.get(new object[] { "SN", snr, "SEAL", "SZR2" }, ref sealsize3);

                Net.DataItem data = null;
                if (obj != null) 
                    data = obj.get("SN");
                double[] initvalues = Ath.panelSealInit(snr, data);
                // The result array is read by position: [0] is compared with the listed size, [1]
                // becomes SZR, [2] GD1, [3] GE1 and [4] SZR2. A shorter array leaves the trailing
                // values null.
                double? szr1 = initvalues.Length > 0 ? new double?(initvalues[0]) : null;
                double? szr3 = initvalues.Length > 1 ? new double?(initvalues[1]) : null;
                double? gd1 = initvalues.Length > 2 ? new double?(initvalues[2]) : null;
                double? ge1 = initvalues.Length > 3 ? new double?(initvalues[3]) : null;
                double? szr2 = initvalues.Length > 4 ? new double?(initvalues[4]) : null;

                Net.DataItem ndata = new Net.DataItem();
                // Example: the named seal lists SZR 3 and has an ASSOC, and the first computed
                // value is 2. Since 2 < 3, the associated seal's name and the computed values
                // replace the current ones, and the method returns before the comparison below.
                if (assoc.Length > 0 && szr1.HasValue && szr1.Value < sealsize && szr1.HasValue)
                {
                    ndata.set("NAME", assoc);
                    ndata.set("SZR", szr3);
                    ndata.set("GE1", ge1);
                    ndata.set("GD1", gd1);
                    ndata.set("SZR2", szr2);
                    string[] keylist = {"SZR", "GD1", "GE1", "SZR2" };
                    foreach (string key in keylist)
                    {
                        double d = 0;
                        // Only keys that ndata can return as a number are written to the layer.
                        if (ndata.get(key, ref d))
                            obj.set(new object[] { "SN", snr, "SEAL", key }, d);
                    }
                    obj.set(new object[] { "SN", snr, "SEAL", "NAME" }, assoc);
                    return;
                }
                // Values are rewritten when the stored SZR differs from the computed one. For a
                // listed size of 2, the whole stored set {SZR, GD1, GE1, SZR2} is also compared
                // with the computed values minus the first, so a change in any one of them
                // triggers a rewrite. The layer's seal name is not rewritten in this branch.
                if (sealsize2 != szr3 || (2 == sealsize && !CplArray.Equals(CplArray.RemoveAt(initvalues, 0), new double[] { sealsize2, dgd1, dge1, sealsize3 })))
                {
                    ndata.set("NAME", name);
                    ndata.set("SZR", szr3);
                    ndata.set("GE1", ge1);
                    ndata.set("GD1", gd1);
                    ndata.set("SZR2", szr2);
                    string[] keylist = { "SZR", "GD1", "GE1", "SZR2" };
                    foreach (string key in keylist)
                    {
                        double d = 0;
                        if (ndata.get(key, ref d))
                            obj.set(new object[] { "SN", snr, "SEAL", key }, d);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the layer two below snr when snr and that layer are both "SPACE" and the lower
        /// layer has a named seal of type "SEAL" whose listed SZR is 2. Otherwise, or for a null
        /// pointer, it returns -1. Example: for snr 4, layer 2 is checked.
        /// </summary>
        private int ath_panel_seal_top(Net.DtaFilePointer obj, int snr)
        {
            if (obj == null)
                return -1;
            int prev = snr - 2;
            string mat = "";
            bool spacechk = obj.get(new object[] { "SN", snr, "MAT" }, ref mat) ? mat == "SPACE" : false;
            mat = "";
            bool prevspacechk = obj.get(new object[] { "SN", prev, "MAT" }, ref mat) ? mat == "SPACE" : false;
            string type = "";
            bool prevsealchk = obj.get(new object[] { "SN", prev, "SEAL", "TYPE" }, ref type) ? type == "SEAL" : false;
            string name = "";
            bool named = obj.get(new object[] { "SN", prev, "SEAL", "NAME" }, ref name);
            int dim = -1;
            Net.DataItem seallst = PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");
            // A name missing from the seal list, or a null list, counts as not matching.
            bool dcomp = seallst != null && seallst.get(new object[]{ name, "SZR" }, ref dim) ? dim == 2 : false;
            if (!spacechk || !prevspacechk || !prevsealchk || !named || !dcomp)
                return -1;
            return prev;
        }

        /// <summary>
        /// Loads the whole application data of a panel, either from an entity or from the entry
        /// keyed "ATH_PANEL" plus the given name. The type test uses exact GetType equality. Any
        /// other argument type returns an empty DataItem, and null returns null.
        /// </summary>
        private Net.DataItem ath_st3d_panel_dict_data(object nam)
        {
            if (nam == null)
                return null;
            Net.DataItem data = new Net.DataItem();
            if (nam.GetType() == typeof(Net.Ename))
            {
                Net.DtaFilePointer obj = Net.DtaFilePointer.open(Net.DtaType.APPLICATION, Net.DtaFilePointer.kRead, nam);
                data = obj.get(null);
                Net.DtaFilePointer.close(ref obj);
            }
            else if (nam.GetType() == typeof(string))
            {
                Net.DataKey dkey = new Net.DataKey();
                dkey.set(new object[] { "ATH_PANEL", nam });
                Net.DtaFilePointer obj = Net.DtaFilePointer.open(Net.DtaType.APPLICATION, Net.DtaFilePointer.kRead, dkey);
                data = obj.get(null);
                Net.DtaFilePointer.close(ref obj);
            }
            return data;
        }

        /// <summary>
        /// Resin is allowed on a layer only if the layer is not "SPACE", is not layer 0, and has
        /// both neighbours present and not "SPACE". A missing MAT on any of them disallows it.
        /// Example: layers 0 glass, 1 foil, 2 glass allow resin on layer 1 but not on layer 2,
        /// which has no layer 3.
        /// </summary>
        private bool ath_panel_resin_enable(int snr, Net.DataItem sn_data)
        {
            if (sn_data == null)
                return false;
            string mat = "";
            // mat is shared by the three reads; each check uses it only when its own get
            // succeeded.
            bool notcurrentspace = sn_data.get(new object[] { snr, "MAT" }, ref mat) ? "SPACE" != mat : false;
            bool notfirst = 0 < snr;
            bool notprevspace = sn_data.get(new object[] { snr - 1, "MAT" }, ref mat) ? "SPACE" != mat : false;
            bool nextexist = sn_data != null && sn_data.get(snr + 1) != null;
            bool notnextspace = sn_data.get(new object[] { snr + 1, "MAT" }, ref mat) ? "SPACE" != mat : false;
            if (notcurrentspace && notfirst && notprevspace && nextexist)
                return notnextspace;
            return false;
        }

        /// <summary>
        /// Works in place: clears RESIN and the GEN suffix on every layer that has resin set but is
        /// no longer allowed it, for example after a neighbour became "SPACE".
        /// </summary>
        private void ath_panel_resin_enable_chk(Net.DataItem sn_data)
        {
            if (sn_data == null)
                return;
            object[] snL = new object[] { };
            sn_data.getKeyList(ref snL);
            // Every key is cast to int, so sn_data must hold only integer layer keys.
            foreach (int snr in snL)
            {
                string rtxt = "";
                if (sn_data.get(new object[] { snr, "RESIN" }, ref rtxt) && !ath_panel_resin_enable(snr, sn_data))
                {
                    sn_data.set(new object[] { snr, "RESIN" }, null);
                    sn_data.set(new object[] { snr, "GEN", "SUFFIX" }, null);
                }
            }
        }

        /// <summary>
        /// Asks the host for the "PANEL" object being edited. It moves NAME, LABEL and ORDER into
        /// the "" block, using the top-level values when the block lacks them, stamps VERS and
        /// INSUNIT there, and deletes the top-level keys. The "" block then goes through
        /// Net.Main.objGen and is written back. Returns the chosen entity.
        /// </summary>
        private Net.Ename init()
        {
            Net.Ename obj_ename = new Net.Ename();
            Net.DtaFilePointer tm_obj = new Net.DtaFilePointer();
            if (Net.Main.editObj(ref obj_ename, "PANEL"))
                tm_obj = Net.DtaFilePointer.open(Net.DtaType.DATA_TYPE_OBJECT, Net.DtaFilePointer.kReadWrite, obj_ename);
            string tmp = "";
            if (!tm_obj.get(new object[] { "", "NAME" }, ref tmp))
                tm_obj.get("NAME", ref tmp);
            string label = "";
            if (!tm_obj.get(new object[] { "", "LABEL" }, ref label))
                tm_obj.get("LABEL", ref label);
            string order = "";
            if (!tm_obj.get(new object[] { "", "ORDER" }, ref order))
                tm_obj.get("ORDER", ref order);
            Net.lUnit objunit = Net.lUnit.InsUnitUndefined;
            // Without a stored unit, the current drawing unit is used, so the "" block always
            // receives an INSUNIT.
            if (!tm_obj.get(new object[] { "", "INSUNIT" }, ref objunit))
                objunit = Net.Main.acadUnitGet();
            tm_obj.set(new object[] { "", "NAME" }, tmp);
            tm_obj.set(new object[] { "", "ORDER" }, order);
            tm_obj.set(new object[] { "", "LABEL" }, label);
            tm_obj.set(new object[] { "", "VERS" }, cpl.version());
            tm_obj.set(new object[] { "", "INSUNIT" }, objunit);
            // The deletion runs only after the values were copied into "", so the values read
            // above are kept.
            string[] _delL = new string[] { "NAME", "ORDER", "BST", "LABEL", "SYS", "PROD", "VERS" };
            foreach (string _del in _delL)
                tm_obj.set(_del, null);
            Net.DataItem tm_data = tm_obj.get("");
            Net.Main.objGen(ref tm_data);
            tm_obj.set("", tm_data);
            Net.DtaFilePointer.close(ref tm_obj);
            return obj_ename;
        }

        /// <summary>
        /// Redraws the preview control from the edited panel. Drawing parameters come from
        /// "*PANEL_EDIT*"/"PARM" when IS_GLPK is set or an entity "E" is stored. In PART or EXTEND
        /// mode, the active layer from "SNR" is added as "ACT". A panel without layers disables the
        /// control.
        /// </summary>
        private void image()
        {
            Net.Ename obj_ename = new Net.Ename();
            Net.DtaFilePointer obj = new Net.DtaFilePointer();
            if (Net.Main.editObj(ref obj_ename, "PANEL"))
                obj = Net.DtaFilePointer.open(Net.DtaType.DATA_TYPE_OBJECT, Net.DtaFilePointer.kReadWrite, obj_ename);
            string mode = "";
            Net.Main.cfgGet(new object[] { "*PANEL_EDIT*", "MODE" }, ref mode);
            bool is_glpk = false;
            Net.Main.cfgGet(new object[] { "*PANEL_EDIT*", "IS_GLPK" }, ref is_glpk);
            Net.Ename glpobj_ename = new Net.Ename();
            // A stored entity alone switches is_glpk on, whatever the IS_GLPK flag says.
            if (Net.Main.cfgGet(new object[] { "*PANEL_EDIT*", "E" }, ref glpobj_ename))
                is_glpk = true;
            Net.DataItem glp_data = new Net.DataItem();
            if (is_glpk)
                glp_data = Net.Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM" });
            int act_snr = -1;
            Net.Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref act_snr);
            // -1 means no active layer was recorded under "SNR".
            if (act_snr != -1)
            {
                if (mode == "PART")
                    glp_data.set("ACT", act_snr);
                else if (mode == "EXTEND")
                    glp_data.set("ACT", act_snr);
            }
            object[] snL = new object[] { };
            if (obj != null)
                obj.dir("SN", ref snL);
            if (snL.Length > 0)
            {
                img_dp.Enabled = true;
                // A temporary pointer carries glp_data into the drawing call and is closed once
                // the display list is built.
                Net.DtaFilePointer glp_obj = Net.DtaFilePointer.open(Net.DtaType.LISP, Net.DtaFilePointer.kReadWrite);
                glp_obj.set(null, glp_data);
                img_dp.gdx().clear();
                img_dp.gdx().AddDisplayList(Net.Main.gdx_image_panel(obj, glp_obj));
                img_dp.zoomExtents();
                Net.DtaFilePointer.close(ref glp_obj);
            }
            else
                img_dp.Enabled = false;
            Net.DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// For a mirrored panel the two side labels swap messages: normally w_txt_lbl shows
        /// ATH_DCL_ST3D_079 and r_txt_lbl shows ATH_DCL_ST3D_080, and is_mir reverses this.
        /// </summary>
        private void ath_panel_edit_defaults_txt(bool is_mir)
        {
            if (is_mir)
            {
                r_txt_lbl.Text = Net.Main.getMsg("ATH_DCL_ST3D_079", "Wetter");
                w_txt_lbl.Text = Net.Main.getMsg("ATH_DCL_ST3D_080", "Raum");
            }
            else
            {
                w_txt_lbl.Text = Net.Main.getMsg("ATH_DCL_ST3D_079", "Wetter");
                r_txt_lbl.Text = Net.Main.getMsg("ATH_DCL_ST3D_080", "Raum");
            }
        }

        /// <summary>
        /// Turns a GEN block into type "BLECH" in place and returns the same item. When SCONS is
        /// "BOND", the keys EDGE through END are cleared. Otherwise PROD, SYS, NAM, D1 to D3, RA
        /// and the "2"-suffixed hatch keys are cleared.
        /// </summary>
        private static Net.DataItem ath_hz_bl_gen(Net.DataItem gen)
        {
            if (gen == null)
                return null;
            string cons = "";
            gen.get("SCONS", ref cons);
            if (cons == "BOND")
            {
                string[] keyLst = { "EDGE", "R", "COAT", "D", "MAT", "START", "END" };
                foreach (string key in keyLst)
                    gen.set(key, null);
            }
            else
            {
                string[] keyLst = { "PROD", "SYS", "NAM", "D1", "D2", "D3", "RA", "HATCH2", "IS_HATCH2", "HPNAME2", "HPANG2", "HPSCALE2", "IS_LAY2", "PART_FILL2" };
                foreach (string key in keyLst)
                    gen.set(key, null);
            }
            gen.set("TYPE", "BLECH");
            return gen;
        }

        /// <summary>
        /// Copies the layers into a new item numbered 0, 1, 2 and so on, in the order getKeyList
        /// returns them, so gaps disappear. Example: keys 0, 2 and 5 become 0, 1 and 2. The order
        /// is not sorted here.
        /// </summary>
        public static Net.DataItem ath_panel_sn_renumber(Net.DataItem sn_data)
        {
            Net.DataItem result = new Net.DataItem();
            int nid = 0;
            object[] snL = new object[] { };
            if (sn_data != null)
                sn_data.getKeyList(ref snL);
            // The "" key is not a layer number, and the loop casts every key to int.
            snL = CplArray.Remove(snL, "");
            foreach (int snr in snL)
            {
                Net.DataItem tmpdat = new Net.DataItem();
                if (sn_data != null)
                    tmpdat = sn_data.get(snr);
                result.set(nid, tmpdat);
                ++nid;
            }
            return result;
        }

        /// <summary>
        /// Returns a label only for GEN blocks with SCONS "BOND". The label is looked up in the
        /// configuration by PROD, SYS and NAM and then translated with getMsg, with the key itself
        /// as the fallback. Other constructions, or a missing label, give "".
        /// </summary>
        private string cpl_sheet_cs_bond_label(Net.DataItem gen, string country)
        {
            if (gen == null)
                return "";
            string cons = "";
            gen.get("SCONS", ref cons);
            string result = "";
            if (cons == "BOND")
            {
                string prod = "";
                gen.get("PROD", ref prod);
                string sys = "";
                gen.get("SYS", ref sys);
                string name = "";
                gen.get("NAM", ref name);
                double weight = 0.0;
                gen.get("RA", ref weight);
                object[] lkeyLst = { "*ATH_ALUCOBOND*", prod, sys, "BOND", name };
                Net.Main.cfgGet(CplArray.Append(lkeyLst, "LABEL"), ref result);
                if (result.Length > 0)
                    result = Net.Main.getMsg(result, result, country);
            }
            return result;
        }

        /// <summary>
        /// Builds one row per layer in sorted order. Each row is an object[] holding the thickness
        /// D, then optionally DX and DXE, then a text made of markers, a label and extra texts.
        /// When ges is set, a last row carries the total thickness. data's "SN" is regenerated by
        /// ath_panel_sn_gen first and written back, so the caller's item changes.
        /// </summary>
        private System.Collections.ArrayList ath_panel_sn_lst(Net.DataItem data, bool ges, int flag)
        {
            if (data == null)
                return null;
            data.set("SN", ath_panel_sn_gen(data.get("SN")));
            Net.lUnit acadunit = Net.Main.acadUnitGet();
            Net.lUnit objunit = acadunit;
            data.get(new object[] { "", "INSUNIT" }, ref objunit);
            Net.DataItem uparm = new Net.DataItem();
            uparm.set("TYPE", "F");
            uparm.set("WIDTH", 8);
            uparm.set("EDITDEC", 2);
            uparm.set("DEFUNIT", objunit);
            uparm.set("INSUNIT", acadunit);
            uparm.set("DIMZIN", 8);
            object[] snL = new object[] { };
            if (data.get("SN") != null)
                data.get("SN").getKeyList(ref snL);
            snL = CplArray.Remove(snL, "");
            Array.Sort(snL);
            // DIMZIN is saved here, set to 0 while the rows are built, and restored at the end.
            int pre = (int)Net.Main.acadGetVar("DIMZIN");
            double gesD = 0;
            // Bits of flag: 1 adds the evaluation marker, 2 the hatch marker, 4 a DX column, 8 a
            // DXE column, and 16 reads EFIX from the configuration. A flag of -1 counts as 0.
            // Example: flag 6 adds the DX column and the '#'/'-' marker.
            flag = flag == -1 ? 0 : flag;
            bool is_evalhatch = (1 == (1 & flag));
            bool is_hatch = (2 == (2 & flag));
            bool is_lagei = (4 == (4 & flag));
            bool is_resin = (8 == (8 & flag));
            // With bit 16 clear, efix is 1 and DX appears without brackets. With bit 16 set, a
            // stored EFIX other than 1, or none, puts DX in brackets.
            int efix = 0;
            if (16 == (16 & flag))
                Net.Main.cfgGet(new object[] { "*PANEL_EDIT*", "EFIX" }, ref efix);
            else
                efix = 1;
            bool b_eFix = (1 == efix);
            Net.Main.acadSetVar("DIMZIN", 0);
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            foreach (int snr in snL)
            {
                Net.DataItem tgen = data.get(new object[] { "SN", snr, "GEN" });
                int txtgen = 0;
                data.get(new object[] { "SN", snr, "GEN", "TXTGEN" }, ref txtgen);
                string prefix = "";
                // The txtgen bits 1024, 2048 and 8192 select the prefix, the suffix and the BST
                // text. The text is appended as prefix, then BST, then suffix.
                if (1024 == (1024 & txtgen))
                    if (data.get(new object[] { "SN", snr, "GEN", "PREFIX" }, ref prefix))
                        prefix = Net.Main.dLabel(prefix);
                string ptxt = "";
                if (2048 == (2048 & txtgen))
                    if (data.get(new object[] { "SN", snr, "GEN", "SUFFIX" }, ref ptxt))
                        ptxt = Net.Main.dLabel(ptxt);
                string suffix = "";
                if (8192 == (8192 & txtgen))
                    data.get(new object[] { "SN", snr, "GEN", "BST" }, ref suffix);
                int listWidth = 1;
                data.get(new object[] { "SN", snr, "EVAL" }, ref listWidth);
                int wasHatch = 0;
                bool hlp_wasHatch = data.get(new object[] { "SN", snr, "HATCH" }, ref wasHatch) ? 1 == wasHatch : false;
                double itemWidth = 0;
                // A missing D falls back to sheetCsD0 over GEN; the value goes into both the row
                // and the total.
                if (!data.get(new object[] { "SN", snr, "D" }, ref itemWidth))
                    Net.Main.sheetCsD0(ref itemWidth, tgen);
                gesD += itemWidth;
                double itemWidth2 = 0;
                data.get(new object[] { "SN", snr, "DX" }, ref itemWidth2);
                double itemWidth3 = itemWidth2;
                // DXE defaults to DX when absent.
                data.get(new object[] { "SN", snr, "DXE" }, ref itemWidth3);
                string itemWidth4 = "";
                data.get(new object[] { "SN", snr, "MAT" }, ref itemWidth4);
                // The "SYSTEM" material produces no material label.
                itemWidth4 = itemWidth4 == "SYSTEM" ? "" : itemWidth4;
                string pathLabel = cpl_sheet_cs_bond_label(tgen, "-1");
                object[] line = new object[] { };
                line = CplArray.Append(line, itemWidth);
                string itemText;
                if (is_lagei)
                {
                    itemText = "";
                    itemText += b_eFix ? "" : "[";
                    itemText += itemWidth2.ToString();
                    itemText += b_eFix ? "" : "]";
                    line = CplArray.Append(line, itemText);
                }
                if (is_resin)
                    line = CplArray.Append(line, itemWidth3);
                itemText = "";
                // Example: with flag 3, EVAL 1 and HATCH 1, the text starts with "* #"; EVAL 0 and
                // HATCH 0 give "- -".
                itemText += (is_evalhatch) ? (1 == listWidth) ? "* " : "- " : "";
                itemText += (is_hatch) ? hlp_wasHatch ? "#" : "-" : "";
                // The bond label takes precedence; the material manager's label is used only when
                // there is no bond label.
                if (pathLabel.Length > 0)
                    itemText += pathLabel;
                else if (pathLabel.Length == 0 && itemWidth4 != "")
                {
                    Net.MatMgr mm = new Net.MatMgr();
                    itemText += mm.matLabel(itemWidth4, "-1");
                }
                itemText += (prefix.Length > 0) ? " " + prefix : "";
                itemText += (suffix.Length > 0) ? " " + suffix : "";
                itemText += (ptxt.Length > 0) ? " " + ptxt : "";
                line = CplArray.Append(line, itemText);
                result.Add(line);
            }
            if (ges)
                result.Add(new object[] { "\"---------------\"" + gesD.ToString() + "\t" + Net.Main.getMsg("ST3D111", "gesamt") });
            Net.Main.acadSetVar("DIMZIN", pre);
            return result;
        }
    }
}
