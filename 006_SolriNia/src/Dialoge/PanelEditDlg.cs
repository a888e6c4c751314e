using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolriNia.Controls;
using Cpl_Net;
using static Cpl_Net.Dlg;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Zusammengesetztes Bauteil
    /// </summary>
    public partial class PanelEditDlg : SolriNia.Basics.CplForm
    {
        /// <summary>
        /// Bauteil/Biegung editieren
        /// </summary>
        public void part_action(string key)
        {
            // Any change that part_defaults makes to the controls can fire events that land here,
            // so those calls are dropped while the refresh is running.
            if (m_defaults_is_running)
                return;

            const string cns = "PANEL";
            Ename e0 = new Cpl_Net.Ename();
            DtaFilePointer f0 = new Cpl_Net.DtaFilePointer();
            // Main.editObj fills e0 with the object being edited. If it reports none, f0 stays a
            // freshly built pointer, while f1 is still opened with the unfilled e0.
            if (Main.editObj(ref e0, cns))
                f0 = Cpl_Net.DtaFilePointer.open(DtaType.kWholeAthlon, Cpl_Net.DtaFilePointer.kReadWrite, e0, null);
            // Most branches read through f0 and write layer changes through f1. The mat_tree and
            // eval branches and the seal updates write through f0.
            DtaFilePointer f1 = Cpl_Net.DtaFilePointer.open(DtaType.kSheetSetAthlon, Cpl_Net.DtaFilePointer.kReadWrite, e0);
            lUnit eUnit = lUnit.kMm;  // INSUNIT im ssetf
            // The unit comes from the object's INSUNIT entry if it has one, otherwise from the
            // drawing unit. It is used only when the edit branch converts a sheet thickness.
            if (!f0.lobjGet(new object[] { "", "INSUNIT" }, ref eUnit))
                eUnit = Main.acadUnitGet();

            DataItem sn = (DataItem)(f0.get("SN"));
            if (sn == null)
                sn = new DataItem();

            object[] snk0 = new object[0];
            if (sn != null)
                sn.getKeyList(ref snk0);
            // Empty-string keys are dropped and the rest are sorted, so a position in snk follows
            // layer order. Later code casts every entry to int.
            snk0 = CplArray.Remove(snk0, "");
            Array.Sort(snk0);

            object[] snk = snk0;
            int iSnr = -1;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref iSnr);
            // Selection rule: the stored index is kept when it is one of the layer keys, otherwise
            // the lowest key is used. Example: keys [0,1,2] with stored 5 give 0. With no layers
            // the stored value is left as it is.
            if (snk.Length != 0 && !(Array.IndexOf(snk, iSnr) >= 0)) // this one is for the first time where the cfg is not available
                iSnr = (int)(snk[0]);

            string matName = "";
            string[] matNames = new string[0];
            new MatMgr().matDrawAll(ref matNames, true);
            // Default material for new layers: the current layer's MAT if a layer is selected,
            // else GLASS when matDrawAll lists it, else AL.
            if (iSnr != -1)
                f0.get(new object[] { "SN", iSnr, "MAT" }, ref matName);
            else if (Array.IndexOf(matNames, "GLASS") >= 0)
                matName = "GLASS";
            else
                matName = "AL";

            
            // d, swT, swD, swAng and dx hold the current layer's stored values from before any
            // change. The branches compare new input against them and skip the write and the
            // refresh when nothing changed. Lookups that find nothing leave the zero defaults.
            double d = 0;
            sn.get(new object[] { iSnr, "D" }, ref d);

            double swT = 0;
            bool bSwT = f0.get(new object[] { "SN", iSnr, "SW_T" }, ref swT);

            double swD = 0;
            bool bSwD = f0.get(new object[] { "SN", iSnr, "SW_D" }, ref swD);

            double swAng = 0;
            bool bSwAng = f0.get(new object[] { "SN", iSnr, "SW_ANG" }, ref swAng);

            // A layer counts as a sandwich only when all three keys SW_T, SW_D and SW_ANG are
            // present.
            bool bSandwich = bSwT && bSwD && bSwAng;


            double dx = 0;
            sn.get(new object[] { iSnr, "DX" }, ref dx);

            if (key == "sn_lst")
            {
                int row0 = m_curRow;
                // m_curRow is a grid row and maps to a layer key through the sorted snk, with -1
                // meaning the first layer. If the row lies beyond the list, iSnr keeps its
                // configured value. Example: snk [0,1,2] and row 2 select layer 2.
                if (snk.Length > row0 && snk.Length != 0)
                    iSnr = row0 != -1 ? (int)(snk[row0]) : (int)(snk[0]);

                Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, iSnr);
                part_defaults();
            }
            else if (key == "sn_add")
            {
                // With existing layers, the list is rebuilt into sn2. A copy of the current layer
                // is inserted right after it, and every later layer moves up by one index.
                if (snk.Length != 0)
                {
                    int i2 = 0;
                    DataItem sn2 = new DataItem();
                    int iSnrNew = -1;
                    // Layers are read by position i, which matches their keys when they are
                    // numbered 0 to n-1. Trace with keys [0,1,2] and iSnr 1: layer 0 goes to 0,
                    // layer 1 to 1, its copy to 2 (iSnrNew), and layer 2 to 3.
                    for (int i = 0; i < snk.Length; i++)
                    {
                        DataItem sn_i = sn.get(i);
                        if (sn_i != null)
                            sn2.set(i2, sn_i);
                        i2++;
                        if (iSnr == i)
                        {
                            // When the duplicated layer is the first one and a sandwich, its three
                            // sandwich keys are cleared on sn_i before sn_i is stored under the
                            // new index.
                            if (i == 0 & bSandwich)
                            {
                                sn_i.set("SW_T", null);
                                sn_i.set("SW_D", null);
                                sn_i.set("SW_ANG", null);
                            }
                            // The copy goes into slot i2, directly after the original. The EASY
                            // side is set only when the list held one layer that has EASY data.
                            if (sn_i != null)
                            {
                                sn2.set(i2, sn_i);
                                if (snk.Length == 1 && sn_i.get("EASY") != null)
                                {
                                    /** Single Layer => flakes at front side */
                                    sn2.set(new object[] { i2, "EASY", "SIDE" }, 1);
                                }
                            }
                            // When the duplicated layer is the last one and a sandwich, the
                            // sandwich keys are removed from the original at i2 - 1. Only the copy
                            // at i2, now the last layer, keeps them. Example: keys [0,1,2] and
                            // iSnr 2 leave the sandwich on layer 3.
                            if (i == snk.Length - 1 & bSandwich)
                            {
                                sn2.set(new object[] { i2 - 1, "SW_T" }, null);
                                sn2.set(new object[] { i2 - 1, "SW_D" }, null);
                                sn2.set(new object[] { i2 - 1, "SW_ANG" }, null);
                            }

                            // i2 is advanced a second time, so all following layers shift up by
                            // one.
                            iSnrNew = i2; // neue Schicht
                            i2++;
                        }
                    }
                    // sn2 is sorted before it is written, and the new layer becomes the configured
                    // current layer, so the refresh selects it.
                    sn2.sort();
                    f1.set("SN", sn2);
                    if (iSnrNew != -1)
                        Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, iSnrNew);

                    defaults0();
                    part_defaults();
                }
                else
                {
                    // first SNR
                    iSnr = 0;
                    // No layers yet: layer 0 is created with the default material and thickness 0,
                    // EASY/SIDE is cleared, and the layer is made current.
                    sn = new DataItem();
                    sn.set(new object[] { iSnr, "MAT" }, matName);
                    double d0 = 0;
                    sn.set(new object[] { iSnr, "D" }, d0);
                    sn.set(new object[] { 0, "EASY", "SIDE" }, null);
                    f1.set("SN", sn);
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, iSnr);
                    defaults0();
                    part_defaults();

                    // In the rebuilt grid, the first cell of row 0 is made current and opened for
                    // editing, and NaN is put into it in place of the stored thickness 0.
                    if (sn_lst_dgv.Rows.Count > 0)
                    {
                        sn_lst_dgv.CurrentCell = sn_lst_dgv.Rows[0].Cells[0];
                        sn_lst_dgv.CurrentCell.Value = null;
                        sn_lst_dgv.BeginEdit(true);
                        sn_lst_dgv.CurrentCell.Value = Double.NaN;
                    }
                }
            }
            else if (key == "sn_rem")
            {
                // The seal of the removed layer's neighbour is fixed up first. That neighbour is
                // the layer ath_panel_seal_top returns, or, when it returns -1, the layer directly
                // below. The seal's name is looked up in the seal list, and when its SZR is 2 the
                // name is replaced by its ASSOC entry.
                int iq = ath_panel_seal_top(f0, iSnr);
                string seal = "";
                DataItem seal_lst = PanelSealSelectDlg.ath_panel_seal_lst(2, "-1");
                if (iq != -1)
                {
                    sn.get(new object[] { iq, "SEAL", "NAME" }, ref seal);
                }
                else
                {
                    iq = iSnr - 1;
                    sn.get(new object[] { iSnr - 1, "SEAL", "NAME" }, ref seal);
                }
                int sealSzr = 0;
                seal_lst.get(new object[] { seal, "SZR" }, ref sealSzr);
                if (sealSzr == 2)
                {
                    string assoc = "";
                    seal_lst.get(new object[] { seal, "ASSOC" }, ref assoc);
                    sn.set(new object[] { iq, "SEAL", "NAME" }, assoc);
                }

                // After the entry is removed, the list returned by ath_panel_sn_renumber is used
                // from here on. iq0 is the index below the removed layer. Example: removing layer
                // 2 from [0,1,2] makes iq0 1, the new last layer.
                sn.set(iSnr, null);
                sn = ath_panel_sn_renumber(sn);
                int iq0 = iSnr - 1;
                // snk still holds the count from before the removal. More than 2 means at least
                // two layers remain; exactly 2 means one remains.
                if (snk.Length > 2)
                {
                    /** two or more layers => no flakes at front side */
                    if (sn.get(new object[] { 0, "EASY" }) != null)
                        sn.set(new object[] { 0, "EASY", "SIDE" }, null);
                    /** two or more layers => flakes at front side */
                    if (sn.get(new object[] { iq0, "EASY" }) != null)
                        sn.set(new object[] { iq0, "EASY", "SIDE" }, 1);
                }
                else if (snk.Length == 2)
                {
                    /** Single Layer => no flakes at front side */
                    sn.set(new object[] { 0, "EASY", "SIDE" }, null);
                }

                // The list is written through f1. The seal of the layer below the removed one is
                // then updated through f0 before the refresh.
                f1.set("SN", sn);

                string mat1 = "";
                f0.get(new object[] { "SN", iq0, "MAT" }, ref mat1);
                string sealType1 = "";
                f0.get(new object[] { "SN", iq0, "SEAL", "TYPE" }, ref sealType1);
                ath_panel_seal_upd(f0, iq0);
                defaults0();
                part_defaults();
            }
            else if (key == "edit")
            {
                /** Vorhandenes Objekt editieren */
                DataItem li0 = null;
                // The layer's GEN entry is the definition passed to the editor. A missing one is
                // replaced by an empty item, whose TYPE reads as empty.
                if (sn != null)
                    li0 = sn.get(new object[] { iSnr, "GEN" });
                if (li0 == null)
                    li0 = new DataItem();
                string sform = "";
                li0.get("TYPE", ref sform);
                // A FOLIE definition has SN set to 1 before editing, and again on the result.
                if (sform == "FOLIE")
                    li0.set("SN", 1);
                // athObjEdit returns the edited definition. Nothing is stored when it returns null
                // or when the old definition had no TYPE.
                DataItem li1 = (DataItem)(LanlaVo.LspFcn.athObjEdit(li0, 1));
                if (sform.Length > 0 && li1 != null)
                {
                    // BLECH: the result is passed through ath_hz_bl_gen, and the layer's material
                    // and thickness are then derived from that result.
                    if (sform == "BLECH")
                    {
                        // Dicke eintragen
                        li1 = ath_hz_bl_gen(li1);

                        matName = Main.sheetCsMat0(li1);
                        double d2 = 0d;
                        // A thickness taken from the sheet is in metres and is converted to the
                        // panel unit, whether or not the layer had a D yet.
                        if (!f1.get(new object[] { "SN", iSnr, "D" }, ref d2))
                        {
                            Main.sheetCsD0(ref d2, li1);
                            Main.acad_unit_cv(ref d2, lUnit.kM, eUnit);
                            f1.set(new object[] { "SN", iSnr, "D" }, d2);
                        }
                        else
                        {
                            Main.sheetCsD0(ref d2, li1);
                            Main.acad_unit_cv(ref d2, lUnit.kM, eUnit);
                            f1.set(new object[] { "SN", iSnr, "D" }, d2);
                        }
                        f1.set(new object[] { "SN", iSnr, "MAT" }, matName);

                        // The old definition's SUFFIX is copied onto the edited one only when it
                        // exists.
                        string suffix = "";
                        if (li0.get("SUFFIX", ref suffix))
                            li1.set("SUFFIX", suffix);
                    }
                    // FOLIE: D and MAT are copied to the layer only when the edited definition
                    // contains them. SUFFIX is carried over, or removed when the old definition
                    // had none.
                    if (sform == "FOLIE")
                    {
                        // Dicke eintragen
                        if (li1.get("D", ref d))
                            f1.set(new object[] { "SN", iSnr, "D" }, d);
                        if (li1.get("MAT", ref matName))
                            f1.set(new object[] { "SN", iSnr, "MAT" }, matName);

                        string suffix = "";
                        if (li0.get("SUFFIX", ref suffix))
                            li1.set("SUFFIX", suffix);
                        else
                            li1.set("SUFFIX", null);

                        li1.set("SN", 1);
                    }
                    // For every non-empty TYPE, including types other than BLECH and FOLIE, the
                    // edited definition replaces the layer's GEN.
                    f1.set(new object[] { "SN", iSnr, "GEN" }, li1);
                    part_defaults();
                }
            }
            else if (key == "d")
            {
                /** Dicke */
                double d1 = 0;
                // The thickness is read from column 0 of the grid's current row. A value of 0 is
                // treated as no entry and changes nothing.
                int row = sn_lst_dgv.CurrentCellAddress.Y;
                sn_lst_dgv.getVal(row, 0, ref d1);

                if (d1 != 0 && iSnr != -1)
                {
                    sn.set(new object[] { iSnr, "D" }, d1);
                    f1.set("SN", sn);
                    // Seal updates and the refresh run only when the thickness really differs from
                    // the stored d.
                    if (d1 != d)
                    {
                        string mat = "";
                        f0.get(new object[] { "SN", iSnr, "MAT" }, ref mat);
                        string sealType = "";
                        f0.get(new object[] { "SN", iSnr, "SEAL", "TYPE" }, ref sealType);
                        int iq1 = ath_panel_seal_top(f0, iSnr);

                        string mat1 = "";
                        f0.get(new object[] { "SN", iq1, "MAT" }, ref mat1);
                        string sealType1 = "";
                        f0.get(new object[] { "SN", iq1, "SEAL", "TYPE" }, ref sealType1);

                        // If the layer is SPACE with its own SEAL type, its own seal is updated.
                        // Otherwise a SPACE layer updates the seal of the layer ath_panel_seal_top
                        // returned, if any. Layers of any other material trigger no seal update.
                        if (mat == "SPACE" && sealType == "SEAL")
                            ath_panel_seal_upd(f0, iSnr);
                        else if (mat == "SPACE" && iq1 != -1)
                            ath_panel_seal_upd(f0, iq1);
                        else if (mat == "SPACE" && iq1 != -1 && mat1 == "SPACE" && sealType1 == "SEAL")
                            ath_panel_seal_upd(f0, iq1);
                        part_defaults();
                    }
                }
                else if (d1 != 0 && e0.e0 != 0L && e0.e1 != 0L)
                {
                    /** Erste Dicke */
                    iSnr = 0;
                    // No layer is selected but an object is being edited (both members of e0 are
                    // nonzero): the first thickness entered creates layer 0 with the default
                    // material.
                    sn.set(new object[] { iSnr, "MAT" }, matName);
                    sn.set(new object[] { iSnr, "D" }, d1);
                    f1.set("SN", sn);
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, (iSnr));
                    defaults0();
                    part_defaults();
                }
            }
            else if (key == "dx")
            {
                /** DX */
                double d1 = dx;
                // d1 starts at the stored DX and is replaced only if getVal yields a value from
                // the current cell. setVal then writes the value back into the cell.
                int row = sn_lst_dgv.CurrentCellAddress.Y;
                int col = sn_lst_dgv.CurrentCellAddress.X;
                sn_lst_dgv.getVal(row, col, ref d1);
                int iq = iSnr - 1;
                sn_lst_dgv.setVal(row, col, d1);
                // When DX changed, the layer directly below (iSnr - 1) gets its seal updated, but
                // only if it is SPACE with SEAL type.
                if (d1 != dx)
                {
                    f1.set(new object[] { "SN", iSnr, "DX" }, d1);

                    string mat = "";
                    f0.get(new object[] { "SN", iq, "MAT" }, ref mat);
                    string sealType = "";
                    f0.get(new object[] { "SN", iq, "SEAL", "TYPE" }, ref sealType);

                    if (mat == "SPACE" && sealType == "SEAL")
                        ath_panel_seal_upd(f0, iq);
                    part_defaults();
                }
            }
            else if (key == "dxe")
            {
                /** DXE */
                double dxe = 0;
                // A layer without DXE uses its DX, so the grid value is compared with the value
                // that is effectively in use.
                if (!sn.get(new object[] { iSnr, "DXE" }, ref dxe))
                    sn.get(new object[] { iSnr, "DX" }, ref dxe);
                double dxe_dgv = dxe;

                int row = sn_lst_dgv.CurrentCellAddress.Y;
                int col = sn_lst_dgv.CurrentCellAddress.X;
                sn_lst_dgv.getVal(row, col, ref dxe_dgv);
                if (dxe != dxe_dgv)
                {
                    f1.set(new object[] { "SN", iSnr, "DXE" }, (dxe_dgv));
                    part_defaults();
                }
            }
            else if (key == "mat_tree")
            {
                // The material dialog opens only when layers exist. It shows all materials with no
                // filter.
                if (snk.Length != 0)
                {
                    DlgEnvMatTree dlg = new DlgEnvMatTree();
                    string helpPath = "";
                    Dlg.helpFind("ATH", ref helpPath);
                    dlg.helpFile = helpPath;
                    dlg.helpTopic = "ATH_MAT_SELECT";
                    dlg.filter = new string[0];
                    dlg.bFull = false;
                    dlg.bAll = true;

                    // iq is taken before the material changes, from the data as it stands.
                    int iq = ath_panel_seal_top(f0, iSnr);
                    string mat1 = matName;
                    // Only a confirmed dialog (result 1) that picks a different material changes
                    // anything.
                    if (Dlg.MatTree(dlg, ref mat1) == 1 && mat1 != matName)
                    {
                        // wg. SPACE, SPACE+D>0, BOND und EASY
                        if (matName == "SPACE")
                        {
                            // Dicke gilt wenn SPACE+SEAL
                            string seal_type = "";
                            // When the layer leaves SPACE and carries a seal of type SEAL, that
                            // seal is replaced by one from ath_panel_klotz_gen, built from the
                            // layer's stored thickness d.
                            sn.get(new object[] { iSnr, "SEAL", "TYPE" }, ref seal_type);
                            if (seal_type == "SEAL")
                            {
                                // Klotz generieren
                                DataItem seal = ath_panel_klotz_gen(d, null);
                                sn.set(new object[] { iSnr, "SEAL" }, seal);
                            }
                        }
                        string sCons = "";
                        sn.get(new object[] { iSnr, "GEN", "SCONS" }, ref sCons);
                        // A BOND construction is switched to SHEET when the new material passes
                        // matEdgeEnable.
                        if (sCons == "BOND" && Main.matEdgeEnable(mat1))
                            sn.set(new object[] { iSnr, "GEN", "SCONS" }, "SHEET");

                        int iEval = -1;
                        // EVAL becomes 0 for SPACE. For any other material the key is removed by
                        // storing null.
                        iEval = mat1 == "SPACE" ? 0 : -1; // Wenn MAT==SPACE auf EVAL=0 setzen
                        sn.set(new object[] { iSnr, "MAT" }, mat1);
                        sn.set(new object[] { iSnr, "EVAL" }, (iEval != -1 ? iEval : (Int32?)null));

                        // This branch writes the whole list through f0, not f1.
                        f0.set("SN", sn);
                        
                        // EASY data is dropped when the new material fails matEdgeEnable.
                        if (!Main.matEdgeEnable(mat1))
                            f0.set(new object[] { "SN", iSnr, "EASY" }, null);
                        // The seal update uses the iq found before the change, so it is skipped
                        // when ath_panel_seal_top returned -1.
                        if (iq != -1)
                            ath_panel_seal_upd(f0, iq);
                        part_defaults();
                    }
                }
            }
            else if (key == "is_sandwich")
            {
                // Checking the box hands setup to ath_panel_sandwich_sn_init. Unchecking removes
                // all three sandwich keys, so the layer stops counting as a sandwich.
                if (is_sandwich_chk.Checked)
                {
                    /** Sandwich initialisieren */
                    ath_panel_sandwich_sn_init(e0, iSnr);
                }
                else
                {
                    /** Sandwich zurücksetzen */
                    string[] swk = new[] { "SW_D", "SW_T", "SW_ANG" };
                    for (int isw = 0; isw < swk.Length; isw++)
                        f1.set(new object[] { "SN", iSnr, swk[isw] }, null);
                }

                part_defaults();
            }
            else if (key == "sw_t")
            {
                /** SW_T */
                DataItem gen = null;
                if (sn != null)
                    gen = sn.get(new object[] { iSnr, "GEN" });
                // swR comes from the layer's GEN through sheetCsR0. SW_T is held to at least d +
                // swR: with d 2 and swR 1, an entry of 2.5 becomes 3 and is shown back in the
                // textbox.
                double swR = 0;
                Main.sheetCsR0(ref swR, gen);
                double swt_dlg = 0;
                sw_t_tb.getVal(ref swt_dlg);
                swt_dlg = Math.Max(swt_dlg, d + swR);
                sw_t_tb.setVal(swt_dlg);
                if (swt_dlg != swT)
                {
                    f1.set(new object[] { "SN", iSnr, "SW_T" }, swt_dlg);
                    part_defaults();
                }
            }
            else if (key == "sw_d")
            {
                /** SW_D */
                DataItem gen = null;
                if (sn != null)
                    gen = sn.get(new object[] { iSnr, "GEN" });
                double swR = 0;
                Main.sheetCsR0(ref swR, gen);
                double swd_dlg = 0;
                sw_d_tb.getVal(ref swd_dlg);
                // SW_D is held to at least twice (d + swR): with d 2 and swR 1 the minimum is 6.
                swd_dlg = Math.Max(swd_dlg, d + d + swR + swR);
                sw_d_tb.setVal(swd_dlg);
                if (swd_dlg != swD)
                {
                    f1.set(new object[] { "SN", iSnr, "SW_D" }, swd_dlg);
                    part_defaults();
                }
            }
            else if (key == "sw_ang")
            {
                /** SW_ANG */
                swAng = 0;
                f0.get(new object[] { "SN", iSnr, "SW_ANG" }, ref swAng);

                double swang_dlg = swAng;
                sw_ang_tb.getVal(ref swang_dlg);
                // SW_ANG is capped at Math.PI / 4, about 0.785; an entry of 1.0 becomes that value
                // and is written back to the textbox.
                swang_dlg = Math.Min(Math.PI / 4, swang_dlg);
                sw_ang_tb.setVal(swang_dlg);
                if (swang_dlg != swAng)
                {
                    f1.set(new object[] { "SN", iSnr, "SW_ANG" }, swang_dlg);
                    part_defaults();
                }
            }
            else if (key == "eval")
            {
                /** EVAL */
                int iEval = 1;
                sn.get(new object[] { iSnr, "EVAL" }, ref iEval);
                // The checkbox is written as 1 or 0 through f0; the value read just before is not
                // used.
                f0.set(new object[] { "SN", iSnr, "EVAL" }, eval_chk.Checked ? 1 : 0);
                part_defaults();
            }

            // Both pointers are closed on every path, including unknown keys, f1 before f0.
            DtaFilePointer.close(ref f1);
            DtaFilePointer.close(ref f0);
        }

        /// <summary>
        /// Without a flag the grid keeps its columns and only its rows are updated.
        /// </summary>
        public void part_defaults()
        {
            part_defaults(false);
        }

        /// <param name="dgv_updated">DataGridView vorher mit den Units formatierten Werten füllen</param>
        public void part_defaults(bool dgv_updated)
        {
            // The flag stays set for the whole refresh and is cleared only at the very end.
            m_defaults_is_running = true;

            const string cns = "PANEL";
            Ename e0 = new Ename();
            DtaFilePointer f0 = new Cpl_Net.DtaFilePointer();
            if (Main.editObj(ref e0, cns))
                f0 = Cpl_Net.DtaFilePointer.open(DtaType.kWholeAthlon, Cpl_Net.DtaFilePointer.kReadWrite, e0, null);
            DtaFilePointer f1 = Cpl_Net.DtaFilePointer.open(DtaType.kSheetSetAthlon, Cpl_Net.DtaFilePointer.kReadWrite, e0);

            // ath_panel_sn_gen runs first. The list read afterwards goes through
            // ath_panel_resin_enable_chk and is written back to f0 before its keys are taken.
            ath_panel_sn_gen(e0);

            DataItem sn = (DataItem)(f0.get("SN"));
            if (sn == null)
                sn = new DataItem();
            ath_panel_resin_enable_chk(sn);
            f0.set("SN", sn);

            object[] snk0 = new object[0];
            if (sn != null)
                sn.getKeyList(ref snk0);
            snk0 = CplArray.Remove(snk0, "");
            Array.Sort(snk0);

            object[] snk = snk0;
            int iSnr = -1;
            // The same selection rule as in part_action, so both methods agree on the current
            // layer.
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref iSnr);
            if (snk.Length != 0 && !(Array.IndexOf(snk, iSnr) >= 0)) // this one is for the first time where the cfg is not available
                iSnr = (int)(snk[0]);

            string maat = "AL";
            if (iSnr != -1)
                sn.get(new object[] { iSnr, "MAT" }, ref maat);

            double refa = 0;
            if (f0 != null)
                f0.get("REF", ref refa);  // bisl sinnfrei

            double dx = 0;
            if (iSnr != -1)
                sn.get(new object[] { iSnr, "DX" }, ref dx);
            double dxe = dx;
            if (iSnr != -1)
                sn.get(new object[] { iSnr, "DXE" }, ref dxe);

            double d = 0;
            // A layer without a stored D gets its thickness derived from its GEN definition
            // through sheetCsD0.
            if (iSnr != -1 && sn != null && !sn.get(new object[] { iSnr, "D" }, ref d))
            {
                DataKey subkey = new DataKey();
                subkey.set(new object[] { iSnr, "GEN" });
                DataItem li = sn.get(subkey);
                Main.sheetCsD0(ref d, li);
            }

            bool bSwT = false;
            bool bSwD = false;
            bool bSwAng = false;

            double swT = 0;
            double swD = 0;
            double swAng = 0;
            // The sandwich values are read only for a selected layer; otherwise all flags stay
            // false.
            if (iSnr != -1)
            {
                bSwT = f0.get(new object[] { "SN", iSnr, "SW_T" }, ref swT);
                bSwD = f0.get(new object[] { "SN", iSnr, "SW_D" }, ref swD);
                bSwAng = f0.get(new object[] { "SN", iSnr, "SW_ANG" }, ref swAng);
            }
            bool bSandwich = bSwT && bSwD && bSwAng;

            bool glpk = false;
            // glpk is set either by the IS_GLPK config flag or by the mere presence of an E entry
            // in the config.
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_EDIT*", "IS_GLPK" }, ref glpk);
            {
                Ename e = new Ename();
                if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "E" }, ref e))
                {
                    glpk = true;
                }
            }

            int iEval = 0;
            // A selected layer without an EVAL key counts as evaluated (1). Without a selection
            // iEval stays 0.
            if (iSnr != -1 && !sn.get(new object[] { iSnr, "EVAL" }, ref iEval))
            {
                iEval = iSnr == -1 ? 0 : 1;
            }

            bool bSandwichEnable = false;
            // The sandwich checkbox is enabled only for a selected layer that is the first or last
            // key, when ath_panel_sandwich_enable returns something and the material passes
            // matEdgeEnable. With keys [0,1,2], only layers 0 and 2 qualify.
            bool cmp1 = !(iSnr == -1);
            bool cmp2 = ath_panel_sandwich_enable(e0).Length != 0;
            bool cmp3 = Cpl_Net.Main.matEdgeEnable(maat);
            bool cmp4 = false;
            if (snk.Length != 0)
                cmp4 = iSnr == (int)(snk[0]) || iSnr == (int)(snk[snk.Length - 1]);
            bSandwichEnable = (cmp1 & cmp2 & cmp3 & cmp4);



            // eUnit0 starts as the drawing unit and is then given to Main.lobjUnit together with
            // the object data. It is used for display conversion and for the unit warning below.
            lUnit eUnit0 = Main.acadUnitGet();
            Main.lobjUnit(f0.get(null), ref eUnit0);

            // The resolved index is stored back, so the next part_action starts from the same
            // layer.
            if (iSnr != -1)
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, iSnr);

            string cns0 = "";
            // When glpk is set, the CNS value V, L or R picks the row layout and the overhang
            // columns. Any other case uses the default layout and one overhang column.
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "CNS" }, ref cns0);

            ArrayList snk1 = new ArrayList();
            if (glpk && cns0 == "V")
                snk1 = ath_panel_sn_lst(f0.get(null), false, 13);
            else if (glpk && cns0 == "L")
                snk1 = ath_panel_sn_lst(f0.get(null), false, 5);
            else if (glpk && cns0 == "R")
                snk1 = ath_panel_sn_lst(f0.get(null), false, 9);
            else
                snk1 = ath_panel_sn_lst(f0.get(null), false, 5);

            // Columns are rebuilt only when asked for; otherwise the existing columns are reused
            // and only the rows change.
            if (dgv_updated)
            {
                // DataGridView vor gleich den Units formatierten Werten abfüllen
                CplColumnProp cp = new SolriNia.Controls.CplColumnProp();
                cp.baseUnits = eUnit0;
                cp.format = Main.lunits();
                cp.type = CplDataGridView.DataType.kFloat;
                cp.prec = 2;
                cp.flag = 79;
                cp.align = SolriNia.Controls.CplColumnProp.ColumnAlign.A_MiddleCenter;
                // Layer column first, then one or two overhang columns sharing the float settings
                // with flag 73, then a material column.
                sn_lst_dgv.Clear();
                sn_lst_dgv.InsertColumn(Main.getMsg("ATH_DCL_ST3D_081", "Schicht"), 70,
                    CplDataGridView.ColumnType.kTextbox, null, cp);
                if (glpk && cns0 == "V")
                {
                    cp.flag = 73;
                    sn_lst_dgv.InsertColumn(Main.getMsg("ATH_PANEL_015", "Überstand links"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 50, 70 }, CplDataGridView.ColumnType.kTextbox, null, cp);
                    sn_lst_dgv.InsertColumn(Main.getMsg("ATH_PANEL_016", "Überstand rechts"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 50, 70 }, CplDataGridView.ColumnType.kTextbox, null, cp);
                }
                else if (glpk && cns0 == "L")
                {
                    cp.flag = 73;
                    sn_lst_dgv.InsertColumn(Main.getMsg("ATH_PANEL_015", "Überstand links"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 50, 70 }, CplDataGridView.ColumnType.kTextbox, null, cp);
                }
                else if (glpk && cns0 == "R")
                {
                    cp.flag = 73;
                    sn_lst_dgv.InsertColumn(Main.getMsg("ATH_PANEL_016", "Überstand rechts"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 50, 70 }, CplDataGridView.ColumnType.kTextbox, null, cp);
                }
                else
                {
                    cp.flag = 73;
                    sn_lst_dgv.InsertColumn(Main.getMsg("ATH_PANEL_017", "Überstand"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 50, 70 }, CplDataGridView.ColumnType.kTextbox, null, cp);
                }
                // The material column is plain left-aligned text with flag 0.
                cp.flag = 0;
                cp.type = CplDataGridView.DataType.kString;
                cp.align = SolriNia.Controls.CplColumnProp.ColumnAlign.A_MiddleLeft;
                sn_lst_dgv.InsertColumn(Main.getMsg("ATH_DCL_ST3D_036", "Material"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 50, 120 }, CplDataGridView.ColumnType.kTextbox, null, cp);
            }

            // Rows are overwritten in place, and any rows beyond the new count are removed, so a
            // shorter list leaves no stale lines.
            for (int i = 0; i < snk1.Count; i++)
                sn_lst_dgv.UpdateLine((int)(i), (object[])((object[])(snk1[i])));
            sn_lst_dgv.RemoveLinesFrom(snk1.Count);
            // This has to be set after change or new row, to avoid unwanted event calls
            int row_idx = Array.IndexOf(snk, iSnr) != -1 ? Array.IndexOf(snk, iSnr) : -1;
            // The row is not reselected while rowChanged is set.
            if (row_idx != -1 && !rowChanged)
            {
                sn_lst_dgv.CurrentCell = sn_lst_dgv.Rows[row_idx].Cells[0];
                sn_lst_dgv.Rows[row_idx].Selected = true;
            }

            // d0 sums all layer thicknesses; d01 also adds each SW_D. Example: D 4 and 2 with SW_D
            // 10 on one layer give d0 6 and d01 16.
            double d0 = 0;
            double d01 = 0;
            foreach (int isn in snk)
            {
                double d1 = 0;
                sn.get(new object[] { isn, "D" }, ref d1);
                d0 += d1;
                d01 += d1;
                double dsw = 0;
                sn.get(new object[] { isn, "SW_D" }, ref dsw);
                d01 += dsw;
            }
            // The total is stored unconverted. Only the label values pass through acad_unit_cv
            // with eUnit0.
            if (f1 != null)
                f1.set("D", d0);
            string buf = "";
            double format_val = d0;
            Main.acad_unit_cv(ref format_val, eUnit0);
            Methods.LabelFormatVal(ref buf, (format_val), CplDataGridView.DataType.kFloat.ToString(), 1, Main.lunits(), false);
            gd_lbl.Text = buf;
            // The second total is shown only when some sandwich depth makes it differ from the
            // plain sum.
            if (d0 != d01)
            {
                buf = "";
                double format_val0 = d01;
                Main.acad_unit_cv(ref format_val0, eUnit0);
                Methods.LabelFormatVal(ref buf, (format_val0), CplDataGridView.DataType.kFloat.ToString(), 1, Main.lunits(), false);
                gds_lbl.Text = buf;
            }
            else
            {
                gds_lbl.Text = "";
            }

            // With layers, the context actions are enabled, column 1 is read-only when no layer is
            // selected, and column 0 is read-only when the layer's construction is BOND.
            if (snk.Length != 0)
            {
                sn_rem_context_item.Enabled = true;
                edit_context_item.Enabled = true;
                mat_tree_context_item.Enabled = true;

                for (int i = 0; i < sn_lst_dgv.RowCount; i++)
                    sn_lst_dgv.setReadOnly(i, 1, iSnr == -1);

                eval_chk.Checked = iEval == 1;

                defaults0();

                is_sandwich_chk.Enabled = bSandwichEnable;
                string cons = "";
                sn.get(new object[] { iSnr, "GEN", "SCONS" }, ref cons);
                for (int i = 0; i < sn_lst_dgv.RowCount; i++)
                    sn_lst_dgv.setReadOnly(i, 0, iSnr != -1 && cons == "BOND");

                // The sandwich textboxes show stored values only when all three keys exist;
                // otherwise they are cleared and disabled.
                if (bSandwich)
                {
                    is_sandwich_chk.Checked = true;

                    sw_t_tb.setVal(swT);
                    sw_t_tb.Enabled = true;

                    sw_d_tb.setVal(swD);
                    sw_d_tb.Enabled = true;

                    sw_ang_tb.setVal(swAng);
                    sw_ang_tb.Enabled = true;
                }
                else
                {
                    is_sandwich_chk.Checked = false;

                    sw_t_tb.Text = "";
                    sw_t_tb.Enabled = false;

                    sw_d_tb.Text = "";
                    sw_d_tb.Enabled = false;

                    sw_ang_tb.Text = "";
                    sw_ang_tb.Enabled = false;
                }

                eval_chk.Enabled = true;
            }
            else
            {
                sn_rem_context_item.Enabled = false;
                edit_context_item.Enabled = false;
                mat_tree_context_item.Enabled = false;

                // Without layers, the first three grid columns become read-only and all sandwich
                // and eval controls are cleared or disabled.
                for (int i = 0; i < sn_lst_dgv.RowCount; i++)
                    sn_lst_dgv.setReadOnly(i, 0, true);

                for (int i = 0; i < sn_lst_dgv.RowCount; i++)
                    sn_lst_dgv.setReadOnly(i, 1, true);

                for (int i = 0; i < sn_lst_dgv.RowCount; i++)
                    sn_lst_dgv.setReadOnly(i, 2, true);

                is_sandwich_chk.Checked = false;
                is_sandwich_chk.Enabled = false;

                sw_t_tb.Text = "";
                sw_t_tb.Enabled = false;

                sw_d_tb.Text = "";
                sw_d_tb.Enabled = false;

                sw_ang_tb.Text = "";
                sw_ang_tb.Enabled = false;

                eval_chk.Enabled = false;
            }

            bool bEval = false;

            // ath_panel_space_chk returns bit flags that are tested below. A layer with no EVAL
            // key reads as -1, so it counts as evaluable.
            int ret = ath_panel_space_chk(f0);
            foreach (int isn in snk)
            {
                int bEvaluate = -1;
                sn.get(new object[] { isn, "EVAL" }, ref bEvaluate);
                if (bEvaluate != 0)
                    bEval = true;
            }

            // Error message/picture
            string msg = "";
            MatMgr matMgr = new MatMgr();
            // Only the first matching problem is shown, in this order: no layers, SPACE bit
            // 0x0001, SPACE bit 0x0002, no evaluable layer, unit mismatch.
            if (snk.Length == 0)
            {
                msg_lbl.Text = Main.getMsg("ATH_PANEL_010", "Keine Schichten definiert");
                error_pb.Visible = true;
            }
            else if ((ret & 0x0001) == 0x0001)
            {
                msg = matMgr.matLabel("SPACE") + " " + Main.getMsg("ATH_PANEL_011", "als äußere Schicht");
                msg_lbl.Text = msg;
                error_pb.Visible = true;
            }
            else if ((ret & 0x0002) == 0x0002)
            {
                msg = matMgr.matLabel("SPACE") + " " + Main.getMsg("ATH_PANEL_012", "als benachbarte Schicht");
                msg_lbl.Text = msg;
                error_pb.Visible = true;
            }
            else if (!bEval)
            {
                msg_lbl.Text = Main.getMsg("ATH_PANEL_013", "Keine auswertbare Schicht");
                error_pb.Visible = true;
            }
            else if (Main.acadUnitGet() != eUnit0)
            {
                // The unit name is found by using eUnit0 as an index into Main.acadUnits().
                msg_lbl.Text = Main.getMsg("ATH_PANEL_018", "Einheit Baugruppe") + ": " + Main.acadUnits()[(int)(eUnit0)];
                error_pb.Visible = true;
            }
            else
            {
                msg_lbl.Text = "";
                error_pb.Visible = false;
            }

            // image() runs while both pointers are still open.
            image();

            DtaFilePointer.close(ref f1);
            DtaFilePointer.close(ref f0);

            // The flag is cleared only after the pointers are closed, so part_action stays blocked
            // until the refresh is fully done.
            m_defaults_is_running = false;
        }
    }
}
