/*
 * Normalises a panel's SN data, a DataItem whose entries are keyed by integer serial numbers, each
 * holding a material MAT, a thickness D and nested GEN and SEAL data. ath_panel_sn_gen resolves
 * its argument to a store or a copy and renumbers the entries. For each entry it fills defaults
 * and regenerates GEN when its material or sizes no longer match; for SPACE entries it also keeps
 * the seal or block data in step with D, then writes the result back. ath_panel_klotz_gen builds
 * the default block data that loop uses. Several steps borrow global configuration slots such as
 * *HZ_KLOTZ* as input and output of an init routine, restoring the previous value afterwards.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class PanelEditDlg:CplForm
    {
        #region path

        /// <summary>
        /// Values compared against the lunits system variable in ath_panel_klotz_gen.
        /// </summary>
        private const int LunitsEngineering = 3;
        private const int LunitsArchitectural = 4;

        /// <summary>
        /// Accepts an Ename, a string or a DataItem and returns the processed SN data. For an Ename
        /// or string, the matching store is opened read-write, and its SN data is processed and
        /// written back before the pointer is closed. A DataItem is copied instead, so the caller's
        /// instance is untouched and only the returned copy carries the updates.
        /// </summary>
        public static DataItem ath_panel_sn_gen(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            DtaFilePointer df = null;
            DataItem dd = null;
            // Branches are tried in order. An Ename passing lobjRefp opens as an object; any other
            // Ename falls to the XREC branch below. A string must pass lobjRefp and then ateRefp
            // or libRefp; any other non-empty string is looked up by name in the ATH_PANEL
            // dictionary.
            if (typeof(Ename) == obj.GetType() && Main.lobjRefp((Ename)obj))
            {
                df = DtaFilePointer.open(DtaType.DTAT_LOBJ, DtaFilePointer.kReadWrite, (Ename)obj, null);
            }
            else if (typeof(string) == obj.GetType() && Main.lobjRefp((string)obj) && Main.ateRefp((string)obj))
            {
                df = DtaFilePointer.open(DtaType.DTAT_ATTENT, DtaFilePointer.kReadWrite, (string)obj);
            }
            else if (typeof(string) == obj.GetType() && Main.lobjRefp((string)obj) && Main.libRefp((string)obj))
            {
                df = DtaFilePointer.open(DtaType.DTAT_FILE, DtaFilePointer.kReadWrite, (string)obj);
            }
            else if (typeof(string) == obj.GetType() && (string)obj != "")
            {
                Ename oP = Main.dictObj(new string[] { "ATH_PANEL", (string)obj });
                df = DtaFilePointer.open(DtaType.DTAT_LOBJ, DtaFilePointer.kReadWrite, oP, null);
            }
            else if (typeof(Ename) == obj.GetType())
            {
                df = DtaFilePointer.open(DtaType.DTAT_XREC, DtaFilePointer.kReadWrite, (Ename)obj);
            }
            else if (typeof(DataItem) == obj.GetType())
            {
                // The loop works on this copy; with obj cleared and df still null, nothing is
                // written back to a store.
                dd = new DataItem((DataItem)obj);
                obj = null;
            }
            // dd is still null here unless a DataItem was passed, so only a store-backed call
            // reads SN.
            if (df != null && dd == null)
            {
                dd = df.get("SN");
            }
            dd = ath_panel_sn_renumber(dd);
            object[] sn = new object[] { };
            if (dd != null)
            {
                dd.getKeyList(ref sn);
            }
            // Keys equal to "" are dropped, and every remaining key is cast to int below, so each
            // must be a boxed int.
            sn = CplArray.Remove(sn, "");
            for (int serienNummer = 0; serienNummer < sn.Length; serienNummer++)
            {
                int i = (int)sn[serienNummer];
                string fxt0 = "";
                dd.get(new object[] { i, "MAT" }, ref fxt0);
                double d0 = 0;
                dd.get(new object[] { i, "D" }, ref d0);
                // Mat ermitteln
                MatMgr mgr = new MatMgr();
                MatProp p0 = new MatProp();
                string[] edge;

                // The first material path whose properties load supplies p0 and with it the
                // allowed edge list used in the BLECH branch; if none loads, p0 keeps its
                // defaults.
                string[] paths = mgr.matPath(fxt0);
                if (paths != null && paths.Length != 0)
                    foreach (string path in paths)
                        if (mgr.propGet(path, ref p0)) break;
                edge = p0.edge;
                string suf0 = "";
                // The suffix is read before any regeneration so it can be reapplied after GEN is
                // replaced.
                dd.get(new object[] { i, "GEN", "SUFFIX" }, ref suf0);
                // An empty material defaults to AL and is stored back on the entry.
                if (fxt0.Length == 0)
                {
                    fxt0 = "AL";
                    dd.set(new object[] { i, "MAT" }, fxt0);
                }

                // Entries of an edge-capable material without GEN get sheet generator data here;
                // the change test below may still replace it.
                if (dd != null && dd.get(new object[] { i, "GEN" }) == null && Main.matEdgeEnable(fxt0))
                {
                    dd.set(new object[] { i, "GEN" }, Main.panelBlechGen(fxt0, d0, ""));
                }

                string fill = "";
                dd.get(new object[] { i, "FILL" }, ref fill);
                // FILL and the GEN suffix are kept only on SPACE entries.
                if (fxt0 != "SPACE" && fill.Length > 0)
                {
                    dd.set(new object[] { i, "FILL" }, null);
                    dd.set(new object[] { i, "GEN", "SUFFIX" }, null);
                }

                string type = "";
                dd.get(new object[] { i, "GEN", "TYPE" }, ref type);
                // type keeps the value read above, so the tests below still see KLOTZ after GEN is
                // replaced here.
                if (fxt0 == "SPACE" && type == "KLOTZ")
                {
                    dd.set(new object[] { i, "GEN" }, Main.panelFoGen(fxt0, d0, ""));
                }
                string sealTyp = "";
                dd.get(new object[] { i, "SEAL", "TYPE" }, ref sealTyp);
                double sealSzr = 0;
                dd.get(new object[] { i, "SEAL", "SZR" }, ref sealSzr);
                // A SEAL whose recorded SZR no longer equals D is rebuilt from D and the GE1, GD1
                // and SZR2 values; e.g. D 16 with SZR 12 triggers the rebuild and stores SZR 16.
                if (fxt0 == "SPACE" && sealTyp == "SEAL" && sealSzr != d0)
                {
                    Ename nam0 = new Ename();
                    if (dd.get(new object[] { i, "SEAL", "NAME" }, ref nam0))
                    {
                        DtaFilePointer df0 = DtaFilePointer.open(DtaType.DTAT_LOBJ, DtaFilePointer.kReadWrite, nam0, null);
                        string name = "";
                        // The seal name is taken from SOURCE, else NAME in the "" section, else
                        // the top-level NAME.
                        if (!df0.get(new object[] { "", "SOURCE" }, ref name) && !df0.get(new object[] { "", "NAME" }, ref name))
                        {
                            df0.get("NAME", ref name);
                        }
                        Ename xrec = null;
                        // Obtains a record under ATH_SEAL with key *U, passing true, and marks it
                        // TYPE BAR before panelSeal runs.
                        Main.dictXRec(ref xrec, new string[] { "ATH_SEAL", "*U" }, true);
                        DtaFilePointer df1 = DtaFilePointer.open(DtaType.DTAT_XREC, DtaFilePointer.kReadWrite, xrec);
                        df1.set(new object[] { "", "TYPE" }, "BAR");
                        DtaFilePointer.close(ref df1);
                        double e0 = 0;
                        dd.get(new object[] { i, "SEAL", "GE1" }, ref e0);
                        double ed0 = 0;
                        dd.get(new object[] { i, "SEAL", "GD1" }, ref ed0);
                        double szr2 = 0;
                        dd.get(new object[] { i, "SEAL", "SZR2" }, ref szr2);
                        DataItem q = Main.panelSeal(ref name, d0, e0, ed0, szr2).get(null);
                        dd.set(new object[] { i, "SEAL", "SZR" }, d0);
                        dd.set(new object[] { i, "SEAL", "NAME" }, nam0);
                        // A null key replaces the seal object's whole content with the regenerated
                        // data.
                        df0.set(null, q);
                        DtaFilePointer.close(ref df0);
                    }
                }
                double sealH = 0;
                dd.get(new object[] { i, "SEAL", "H" }, ref sealH);

                // A block-type seal simply takes D as its height H.
                if (fxt0 == "SPACE" && sealTyp == "KLOTZ" && sealH != d0)
                {
                    dd.set(new object[] { i, "SEAL", "H" }, d0);
                }
                // SPACE entries without SEAL data, other than type DM, get default block data of
                // height D and no label.
                if ( fxt0 == "SPACE"  && dd != null && dd.get(new object[] { i, "SEAL" }) == null && type != "DM" )
                {
                    DataItem xd0 = ath_panel_klotz_gen(d0, "");
                    dd.set(new object[] { i, "SEAL" }, xd0);
                }

                // Each flag marks GEN as stale: f0 when its material differs from MAT, f1 for a
                // SPACE foil whose GEN D differs from D, f2 for another SPACE type whose GEN H
                // differs from the seal height read before the update above, f3 for a non-SPACE
                // entry whose GEN D differs from D. Example: a non-SPACE entry with D 4 and GEN D
                // 3 sets f3.
                string mat0 = "";
                dd.get(new object[] { i, "GEN", "MAT" }, ref mat0);
                bool f0 = fxt0 != mat0;
                double z0 = 0;
                dd.get(new object[] { i, "GEN", "D" }, ref z0);
                bool f1 = fxt0 == "SPACE" && type == "FOLIE" && d0 != z0;
                double z1 = 0;
                dd.get(new object[] { i, "GEN", "H" }, ref z1);
                bool f2 = fxt0 == "SPACE" && type != "FOLIE" && sealH != z1;
                bool f3 = fxt0 != "SPACE" && d0 != z0;
                if (f0 || f1 || f2 || f3)
                {
                    // SPACE entries of type DM keep their GEN unchanged.
                    if (fxt0 == "SPACE" && type == "DM")
                    {
                    }
                    else if (fxt0 == "SPACE")
                    {
                        if (type != "FOLIE")
                        {
                            dd.set(new object[] { i, "GEN" }, Main.panelFoGen(fxt0, d0, ""));
                        }
                        else
                        {
                            // A SPACE foil keeps its existing GEN and only has MAT and D updated.
                            DataItem e0 = new DataItem();
                            if (dd != null)
                            {
                                e0 = dd.get(new object[] { i, "GEN" });
                            }
                            e0.set("MAT", fxt0);
                            e0.set("D", d0);
                            dd.set(new object[] { i, "GEN" }, e0);
                        }
                    }
                    else if (Main.matEdgeEnable(fxt0))
                    {
                        // Non-BLECH generator data is replaced by fresh sheet data, the saved
                        // suffix is reapplied (null when empty), and EDGE_ANG, EDGE and CHAMFER on
                        // the entry are cleared.
                        if (type != "BLECH")
                        {
                            dd.set(new object[] { i, "GEN" }, Main.panelBlechGen(fxt0, d0, ""));
                            dd.set(new object[] { i, "GEN", "SUFFIX" }, suf0.Length > 0 ? suf0 : null);
                            foreach ( string k in new string[] { "EDGE_ANG", "EDGE", "CHAMFER" }  )
                                dd.set(new object[] { i, k }, null);
                        }
                        else
                        {
                            // The *HZ_BLECH* slot serves as input and output for hzBlInit; its
                            // previous value is saved here and put back at the end of this branch.
                            DataItem e0 = Main.cfgGet("*HZ_BLECH*");
                            DataItem e1 = new DataItem();
                            if (dd != null)
                            {
                                e1 = dd.get(new object[] { i, "GEN" });
                                if (e1 == null)
                                {
                                    e1 = new DataItem();
                                }
                            }
                            string fxt1 = "";
                            dd.get(new object[] { i, "GEN", "EDGE" }, ref fxt1);
                            // When the material lists allowed edges and the stored EDGE is not
                            // among them, the first allowed edge is used; with allowed edges A and
                            // B and stored C, EDGE becomes A.
                            fxt1 = edge.Length > 0 && !CplArray.Contains(edge, fxt1) ? edge[0] : fxt1;
                            Main.cfgSet("*HZ_BLECH*", null);
                            e1.set("MAT", fxt0);
                            e1.set("D", d0);
                            e1.set("EDGE", fxt1.Length > 0 ? fxt1 : null);
                            e1.set("SUFFIX", suf0.Length > 0 ? suf0 : null);
                            Main.cfgSet("*HZ_BLECH*", e1);
                            Main.hzBlInit();
                            e1 = ath_hz_bl_gen(Main.cfgGet("*HZ_BLECH*"));
                            dd.set(new object[] { i, "GEN" }, e1);
                            double max0 = double.MaxValue;
                            // When sheetCsD0 yields a thickness from the generated data, it
                            // overrides D; MAT is likewise taken from that data.
                            if (Main.sheetCsD0(ref max0, e1))
                                dd.set(new object[] { i, "D" }, max0);
                            dd.set(new object[] { i, "MAT" }, Main.sheetCsMat0(e1));
                            Main.cfgSet("*HZ_BLECH*", e0);
                        }
                    }
                    else
                    {
                        // Other materials get foil generator data; here the suffix is written even
                        // when empty.
                        if (type != "FOLIE")
                        {
                            dd.set(new object[] { i, "GEN" }, Main.panelFoGen(fxt0, d0, ""));
                            dd.set(new object[] { i, "GEN", "SUFFIX" }, suf0);
                        }
                        else
                        {
                            // Same save, fill, init and restore pattern as the BLECH branch, on
                            // the *HZ_FOLIE* slot; the initialised data is read back and given SN
                            // 1 before the old slot value returns.
                            DataItem e0 = Main.cfgGet("*HZ_FOLIE*");
                            Main.cfgSet("*HZ_FOLIE*", null);
                            DataItem e1 = new DataItem();
                            if (dd != null)
                            {
                                e1 = dd.get(new object[] { i, "GEN" });
                            }
                            e1.set("MAT", fxt0);
                            e1.set("D", d0);
                            Main.cfgSet("*HZ_FOLIE*", e1);
                            Main.hzFoInit();
                            e1 = Main.cfgGet("*HZ_FOLIE*");
                            e1.set("SN", 1);
                            Main.cfgSet("*HZ_FOLIE*", e0);
                            dd.set(new object[] { i, "GEN" }, e1);
                        }
                    }
                }
                if ( fxt0 == "SPACE" && type == "FOLIE"  )
                {
                    // SPACE foils get DRAW K in GEN whether or not GEN was regenerated.
                    dd.set(new object[] { i, "GEN", "DRAW" }, "K");
                }
                // Materials without edge support have SW_D, SW_T and SW_ANG removed.
                if ( !Main.matEdgeEnable(fxt0) )
                {
                    foreach (string key in new string[] { "SW_D", "SW_T", "SW_ANG" } )
                        dd.set(new object[] { i, key }, null);
                }
                dd.get(new object[] { i, "MAT" }, ref fxt0);
            }
            // Only store-backed calls write the updated SN data back and close the pointer; a
            // DataItem argument is returned without being persisted.
            if (df != null)
            {
                df.set("SN", dd);
                DtaFilePointer.close(ref df);
            }
            return dd;
        }

        /// <summary>
        /// Builds block data for a spacer of height szr, storing label as SUFFIX when non-empty. It
        /// fills the *HZ_KLOTZ* slot, runs hzKlInit, reads the initialised data back, then restores
        /// the slot's previous value.
        /// </summary>
        public static DataItem ath_panel_klotz_gen( double szr, string label)
        {
            lUnit acadunits = Main.acadUnitGet();

            // flag ends true unless lunits matches an accepted format. For decimal or centimetre
            // drawing units both engineering and architectural count; for other units only
            // architectural does. Its value selects the TXTGEN value.
            bool flag;
            if (acadunits != lUnit.lumDeci && acadunits != lUnit.lumCent)
            {
                flag = (int)Main.acadGetVar("lunits") == LunitsArchitectural;
            }
            else
            {
                int lunits = (int)Main.acadGetVar("lunits");
                flag = lunits == LunitsEngineering || lunits == LunitsArchitectural;
            }
            flag = !flag;
            DataItem klotz = Main.cfgGet("*HZ_KLOTZ*");
            string klotz_mat = "SPACE";
            Main.cfgSet("*HZ_KLOTZ*", null);
            DataItem klotz_daten = new DataItem();
            klotz_daten.set("MAT", klotz_mat);
            // In lumReal units the width is capped at 7, so szr 12 gives B 7 and H 12; other units
            // use B equal to szr.
            klotz_daten.set("B", acadunits == lUnit.lumReal ? System.Math.Min(szr, 7.0) : szr);
            klotz_daten.set("H", szr);
            klotz_daten.set("HATCH", "N");
            klotz_daten.set("TXTGEN", 7690);
            klotz_daten.set("TXTGEN", flag ? 4618 : 4106);
            Main.cfgSet("*HZ_KLOTZ*", klotz_daten);
            Main.hzKlInit();
            klotz_daten = Main.cfgGet("*HZ_KLOTZ*");
            // B and H are set again after hzKlInit, so the returned data keeps exactly these
            // sizes.
            klotz_daten.set("B", acadunits == lUnit.lumReal ? System.Math.Min(szr, 7.0) : szr);
            klotz_daten.set("H", szr);
            Main.cfgSet("*HZ_KLOTZ*", klotz);
            if (label != null && label.Length > 0)
            {
                klotz_daten.set("SUFFIX", label);
            }
            return klotz_daten;
        }

        /// <summary>
        /// OK and Cancel both set the same PART mode in the *PANEL_EDIT* configuration.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "MODE" }, "PART");
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Main.cfgSet(new object[] { "*PANEL_EDIT*", "MODE" }, "PART");
        }

        /// <summary>
        /// Releases the designer components container when disposing from code, then defers to the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion path
    }
}
