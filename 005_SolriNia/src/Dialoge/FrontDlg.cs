/*
 * Keeps the splice distance lists stored on the FRONT object (horizontal, head and sill) in step
 * with three grids in the dialog, and with one current value per list in the "*FRONT*" config.
 * ath_front_main_splice_action reads the lists and config values and handles one grid action named
 * by its key: pick a row, edit a value, or remove the current value. It writes any changed list
 * back with lobjSet and the new current value with cfgSet, then calls
 * ath_front_main_splice_defaults. That method rereads the same data, refills the grids in list
 * order, marks the row that matches each config value, and sets which menus and groups are
 * enabled. It holds m_defaults_is_running for its whole run; the action method returns at once
 * while that flag is set, and both share m_curRow and rowChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;
using static LanlaVo.Ath;
using static Cpl_Net.Cpl;
using static Cpl_Net.Main;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {

        /// <summary>
        /// Handles one splice action chosen by key, for the horizontal, head or sill list. Each
        /// branch changes the stored list and/or the config value, and each ends by calling
        /// ath_front_main_splice_defaults so the grids show the new state.
        /// </summary>
        private void ath_front_main_splice_action(string key)
        {
            // ath_front_main_splice_defaults sets this flag while it rewrites grid rows and
            // current cells, so any call that arrives during that refresh does nothing.
            if (m_defaults_is_running) return;

            object[] keys = new object[] { };

            Ename fnr = new Ename();
            DtaFilePointer rfp = new DtaFilePointer();

            // The read-write pointer is opened only when editObj succeeds; otherwise rfp stays the
            // default-constructed pointer made just above, and the reads and writes below go to
            // it.
            if (Main.editObj(out fnr, "FRONT"))
                rfp = DtaFilePointer.open(DtaType.LBL_OBJ, DtaFilePointer.kReadWrite, fnr, null);

            // double.MaxValue acts as the "no value" marker for every distance in this method;
            // later checks compare against it instead of testing for presence.
            double dFrontHgt = double.MaxValue;
            keys = new object[] { "ROUGH", "HEIGHT" };
            rfp.lobjGet(keys, out dFrontHgt);

            double dFrontWdt = double.MaxValue;
            keys = new object[] { "ROUGH", "WIDTH" };
            rfp.lobjGet(keys, out dFrontWdt);

            // 
            double[] dSpliceHor = new double[0] { };
            keys = new object[] { "ROUGH", "SPLICE", "HOR" };
            // The horizontal list is the only one cleaned of zeros and sorted here.
            rfp.lobjGet(keys, out dSpliceHor);
            // The loop removes zero entries until IndexOf finds none, and the sort then orders the
            // list ascending. For example {0, 1200, 800, 0} becomes {800, 1200}, so indexes line
            // up with the grid rows filled in ascending order by ath_front_main_splice_defaults.
            if (dSpliceHor.Length > 0)
                while (Array.IndexOf<double>(dSpliceHor, 0) != -1)
                    dSpliceHor = CplArray.Remove(dSpliceHor, 0);

            Array.Sort(dSpliceHor);

            // 
            double dSpliceHorCfg = double.MaxValue;
            keys = new object[] { "*FRONT*", "SPLICE", "HOR" };
            // Current horizontal distance from the "*FRONT*" config; the branches below compare
            // list entries and edited values with it.
            Main.cfgGet(keys, out dSpliceHorCfg);

            // 
            double[] dSpliceHead = new double[0] { };
            keys = new object[] { "ROUGH", "SPLICE", "HEAD" };
            // Unlike the horizontal list, the head list is read as stored, with no zero removal or
            // sorting; it is sorted only when a branch below writes it back.
            rfp.lobjGet(keys, out dSpliceHead);

            // 
            double dSpliceHeadCfg = double.MaxValue;
            keys = new object[] { "*FRONT*", "SPLICE", "HEAD" };
            // Current head distance from config; head_lst, head_rem and the defaults method use it
            // to find the selected entry.
            Main.cfgGet(keys, out dSpliceHeadCfg);

            // 
            double[] dSpliceSill = new double[0] { };
            keys = new object[] { "ROUGH", "SPLICE", "SILL" };
            // Sill list, also read without filtering or sorting.
            rfp.lobjGet(keys, out dSpliceSill);

            // 
            double dSpliceSillCfg = double.MaxValue;
            keys = new object[] { "*FRONT*", "SPLICE", "SILL" };
            // Current sill distance from config, used the same way as the head value.
            Main.cfgGet(keys, out dSpliceSillCfg);

            /* -----------------------------------------------*/

            if (key == "splice_lst")
            {
                // A row pick in the horizontal grid: m_curRow is mapped to the list entry at that
                // index, and that entry becomes the config value.
                double dSplice = double.MaxValue;
                int nCurIdx = -1;
                nCurIdx = m_curRow;

                // With list {800, 1200} and m_curRow 1, dSplice becomes 1200; an index of -1 falls
                // back to the first entry.
                if (dSpliceHor.Length > nCurIdx)
                    dSplice = (nCurIdx != -1) ? dSpliceHor[nCurIdx] : dSpliceHor[0];

                // The config is written only when a real entry was found and it differs from the
                // current value. With config 800 and pick 1200, config becomes 1200 and
                // ath_front_main_defaults0 runs; only the horizontal branches call that method.
                if (dSplice != double.MaxValue && dSplice != dSpliceHorCfg)
                {
                    keys = new object[] { "*FRONT*", "SPLICE", "HOR" };
                    Main.cfgSet(keys, dSplice);
                    ath_front_main_defaults0();
                }

                // An index equal to the list length points just past the stored entries, so no
                // distance is chosen and the config value is cleared by setting null.
                if (nCurIdx == dSpliceHor.Length)
                {
                    keys = new object[] { "*FRONT*", "SPLICE", "HOR" };
                    Main.cfgSet(keys, null);
                }

                // Runs even when nothing was written, so the grid marks and menu state are
                // refreshed after every pick.
                ath_front_main_splice_defaults();
            }


            /* -----------------------------------------------*/

            if (key == "splice_height") // data spliceDist geändert
            {
                // An edited horizontal value. The row's column-0 value is merged into the stored
                // list, the result is sorted, and it becomes both the stored list and the config
                // value.
                double dSpliceDist = dSpliceHorCfg;

                dgv_splice_lst.getVal(dgv_splice_lst.CurrentRow.Index, 0, out dSpliceDist); // Selektierte Zeile in Varianble scheiben

                // Keinen Error bei OK (reset)
                if (dSpliceDist != Double.MaxValue)
                {
                    double[] dNewArr = new double[0] { };
                    if (dSpliceDist != double.MaxValue)
                    {
                        if (dSpliceHor.Length > 0)
                        {
                            int nCol = int.MaxValue;
                            nCol = dgv_splice_lst.CurrentRow.Index;
                            // Editing an existing row to a new value replaces that slot: {800,
                            // 1200} with row 0 set to 900 gives {900, 1200}. If the new value
                            // already sits elsewhere in the list, the edited row is dropped
                            // instead, so no duplicate arises: row 0 set to 1200 gives {1200}.
                            if ((nCol < dSpliceHor.Length) && (dSpliceHor[nCol] != dSpliceDist))
                            {
                                dNewArr = new double[dSpliceHor.Length];
                                dSpliceHor.CopyTo(dNewArr, 0);

                                if (Array.IndexOf<double>(dSpliceHor, dSpliceDist) == -1)
                                {
                                    dNewArr[nCol] = dSpliceDist;
                                }
                                else
                                {
                                    dNewArr = CplArray.RemoveAt(dSpliceHor, nCol);
                                }
                            }
                            else if (Array.IndexOf<double>(dSpliceHor, dSpliceDist) == -1)
                            {
                                dNewArr = new double[dSpliceHor.Length + 1];
                                dNewArr = CplArray.InsertAt(dSpliceHor, 0, dSpliceDist);
                            }
                            else if (Array.IndexOf<double>(dSpliceHor, dSpliceDist) != -1)
                            {
                                dNewArr = new double[dSpliceHor.Length];
                                if (dSpliceHor.Length > 0) dSpliceHor.CopyTo(dNewArr, 0);
                            }
                        }
                        else dNewArr = new double[] { dSpliceDist };
                    }

                    // Every path is sorted, so grid row i again matches list entry i after the
                    // refresh.
                    Array.Sort(dNewArr);

                    // The edited value is also made the config value, so the refresh marks the row
                    // the user just edited.
                    if (dNewArr != dSpliceHor)
                    {
                        keys = new object[] { "*FRONT*", "SPLICE", "HOR" };
                        if (dSpliceDist != Double.MaxValue)
                            Main.cfgSet(keys, dSpliceDist);
                        keys = new object[] { "ROUGH", "SPLICE", "HOR" };
                        // The list is written before the refresh calls, because
                        // ath_front_main_splice_defaults rereads it from the object.
                        rfp.lobjSet(keys, dNewArr);

                        ath_front_main_defaults0();
                        ath_front_main_splice_defaults();
                    }
                }
            }

            /* -----------------------------------------------*/

            else if (key == "splice_rem") // data spliceDist geändert
            {
                // Removes the current config value from the horizontal list, not the grid row, and
                // moves the config to a neighbour entry.
                double dSpliceDist = dSpliceHorCfg;

                /* nachfolgender oder Letzter Wert als Curr für test ermitteln */
                double dValue = double.MaxValue;
                // The next entry is preferred, then the previous one. With {800, 1000, 1200} and
                // config 1000 the new config is 1200; with config 1200 it is 1000. The nCol == 0
                // case is reached only for a one-entry list, and it gives -1. A config value not
                // in the list leaves dValue at MaxValue, so the config is not touched.
                int nCol = Array.IndexOf(dSpliceHor, dSpliceDist);
                if (nCol != -1 && nCol != (dSpliceHor.Length - 1))
                    dValue = dSpliceHor[nCol + 1];
                else if (nCol == 0) dValue = -1;
                else if (nCol > 0) dValue = dSpliceHor[nCol - 1];

                // The list without the removed value is sorted again before it is stored.
                double[] dNewArr = CplArray.Remove(dSpliceHor, dSpliceDist);
                Array.Sort(dNewArr);


                keys = new object[] { "*FRONT*", "SPLICE", "HOR" };
                if (dValue != Double.MaxValue)
                    Main.cfgSet(keys, dValue);
                keys = new object[] { "ROUGH", "SPLICE", "HOR" };
                rfp.lobjSet(keys, dNewArr);

                ath_front_main_defaults0();
                ath_front_main_splice_defaults();
            }

            /* -----------------------------------------------*/
            else if (key == "head_lst")
            {
                // Head row pick, following splice_lst but without the ath_front_main_defaults0
                // call. The MaxValue check sits inside, so a missing entry writes nothing.
                double dSplice = double.MaxValue;
                int nCurIdx = -1;

                nCurIdx = m_curRow;

                // Same mapping as the horizontal pick: m_curRow selects the entry, and -1 takes
                // the first one.
                if (dSpliceHead.Length > nCurIdx)
                    dSplice = (nCurIdx != -1) ? dSpliceHead[nCurIdx] : dSpliceHead[0];

                if (dSplice != dSpliceHeadCfg)
                {
                    keys = new object[] { "*FRONT*", "SPLICE", "HEAD" };
                    if (dSplice != double.MaxValue)
                        Main.cfgSet(keys, dSplice);
                }

                // A row index equal to the head list length means no stored entry is chosen, and
                // the head config is cleared.
                if (nCurIdx == dSpliceHead.Length)
                {
                    keys = new object[] { "*FRONT*", "SPLICE", "HEAD" };
                    Main.cfgSet(keys, null);
                }

                ath_front_main_splice_defaults();
            }

            /* -----------------------------------------------*/
            else if (key == "head_dist") // data spliceDist geändert
            {
                // Edited head value, merged by the same rules as splice_height: replace in place,
                // drop a row that becomes a duplicate, put a new value at the front, or keep the
                // list as is.
                double dSpliceDist = dSpliceHeadCfg;

                dgv_head_lst.getVal(dgv_head_lst.CurrentRow.Index, 0, out dSpliceDist); // Selektierte Zeile in Varianble scheiben

                if (dSpliceDist != Double.MaxValue)
                {
                    double[] dNewArr = new double[] { };
                    if (dSpliceDist != double.MaxValue)
                    {
                        if (dSpliceHead.Length > 0)
                        {
                            int nCol = int.MaxValue;
                            nCol = dgv_head_lst.CurrentRow.Index; // Selektierte Spalte in Variable scheiben
                            // For example, head list {300, 500} with row 1 edited to 400 gives
                            // {300, 400}; with row 1 edited to 300 it gives {300}.
                            if ((nCol < dSpliceHead.Length) && (dSpliceHead[nCol] != dSpliceDist))
                            {
                                dNewArr = new double[dSpliceHead.Length];
                                dSpliceHead.CopyTo(dNewArr, 0);

                                if (Array.IndexOf<double>(dSpliceHead, dSpliceDist) == -1)
                                {
                                    dNewArr[nCol] = dSpliceDist;
                                }
                                else
                                {
                                    dNewArr = CplArray.RemoveAt(dSpliceHead, nCol);
                                }
                            }
                            else if (Array.IndexOf<double>(dSpliceHead, dSpliceDist) == -1)
                            {
                                dNewArr = new double[dSpliceHead.Length + 1];
                                dNewArr = CplArray.InsertAt(dSpliceHead, 0, dSpliceDist);
                            }
                            else if (Array.IndexOf<double>(dSpliceHead, dSpliceDist) != -1)
                            {
                                dNewArr = new double[dSpliceHead.Length];
                                if (dSpliceHead.Length > 0) dSpliceHead.CopyTo(dNewArr, 0);
                            }
                        }
                        else dNewArr = new double[] { dSpliceDist };
                    }

                    // Sorting here is what puts the head list in ascending order, since it is not
                    // sorted when read.
                    Array.Sort(dNewArr);

                    if (dNewArr != dSpliceHead)
                    {
                        // The edited value becomes the head config value, so the refresh marks it.
                        keys = new object[] { "*FRONT*", "SPLICE", "HEAD" };
                        if (dSpliceDist != double.MaxValue)
                            Main.cfgSet(keys, dSpliceDist);
                        keys = new object[] { "ROUGH", "SPLICE", "HEAD" };
                        rfp.lobjSet(keys, dNewArr);

                        ath_front_main_splice_defaults();
                    }
                }
            }

            /* -----------------------------------------------*/
            else if (key == "head_rem") // data spliceDist geändert
            {
                // Removes the current head config value and moves the config to the next entry,
                // else the previous one, else -1 for a one-entry list; a value not in the list
                // leaves the config unchanged.
                double dSpliceDist = dSpliceHeadCfg;

                /* nachfolgender oder Letzter Wert als Curr für test ermitteln */
                double dValue = double.MaxValue;
                // For example, head list {300, 400, 500} with config 500 gives config 400 and list
                // {300, 400}.
                int iCol = Array.IndexOf(dSpliceHead, dSpliceDist);
                if (iCol != -1 && iCol != (dSpliceHead.Length - 1))
                    dValue = dSpliceHead[iCol + 1];
                else if (iCol == 0) dValue = -1;
                else if (iCol > 0) dValue = dSpliceHead[iCol - 1];

                // The list is searched by value rather than by grid row, so the removed entry is
                // always the one equal to the head config.
                double[] dNewArr = CplArray.Remove(dSpliceHead, dSpliceDist);
                Array.Sort(dNewArr);

                keys = new object[] { "*FRONT*", "SPLICE", "HEAD" };
                if (dValue != double.MaxValue)
                    Main.cfgSet(keys, dValue);
                keys = new object[] { "ROUGH", "SPLICE", "HEAD" };
                rfp.lobjSet(keys, dNewArr);
                

                ath_front_main_splice_defaults();
            }

            /* -----------------------------------------------*/
            else if (key == "sill_lst")
            {
                // Sill row pick, the same as head_lst but for the sill grid and config key.
                double dSplice = double.MaxValue;
                int nCurIdx = -1;

                nCurIdx = m_curRow;


                // With sill list {50, 80} and m_curRow 0, dSplice is 50, and it is written to
                // config only if it differs from the current sill value.
                if (dSpliceSill.Length > nCurIdx)
                    dSplice = (nCurIdx != -1) ? dSpliceSill[nCurIdx] : dSpliceSill[0];

                if (dSplice != dSpliceSillCfg)
                {
                    keys = new object[] { "*FRONT*", "SPLICE", "SILL" };
                    if (dSplice != double.MaxValue)
                        Main.cfgSet(keys, dSplice);
                }

                // An index one past the last sill entry clears the sill config value.
                if (nCurIdx == dSpliceSill.Length)
                {
                    keys = new object[] { "*FRONT*", "SPLICE", "SILL" };
                    Main.cfgSet(keys, null);
                }

                ath_front_main_splice_defaults();
            }

            /* -----------------------------------------------*/
            else if (key == "sill_dist") // data spliceDist geändert
            {
                // Edited sill value, merged into the sill list with the same replace, drop, insert
                // or keep rules as the other two lists.
                double dSpliceDist = dSpliceSillCfg;

                dgv_sill_lst.getVal(dgv_sill_lst.CurrentRow.Index, 0, out dSpliceDist); // Selektierte Zeile in Varianble scheiben

                if (dSpliceDist != Double.MaxValue)
                {
                    double[] dNewArr = new double[] { };
                    if (dSpliceDist != double.MaxValue)
                    {
                        if (dSpliceSill.Length > 0)
                        {
                            int nCol = int.MaxValue;
                            nCol = dgv_sill_lst.CurrentRow.Index; // Selektierte Spalte in Variable scheiben
                            // For example, sill list {50, 80} with row 0 edited to 60 gives {60,
                            // 80}; with row 0 edited to 80 it gives {80}.
                            if ((nCol < dSpliceSill.Length) && (dSpliceSill[nCol] != dSpliceDist))
                            {
                                dNewArr = new double[dSpliceSill.Length];
                                dSpliceSill.CopyTo(dNewArr, 0);

                                if (Array.IndexOf<double>(dSpliceSill, dSpliceDist) == -1)
                                {
                                    dNewArr[nCol] = dSpliceDist;
                                }
                                else
                                {
                                    dNewArr = CplArray.RemoveAt(dSpliceSill, nCol);
                                }
                            }
                            else if (Array.IndexOf<double>(dSpliceSill, dSpliceDist) == -1)
                            {
                                dNewArr = new double[dSpliceSill.Length + 1];
                                dNewArr = CplArray.InsertAt(dSpliceSill, 0, dSpliceDist);
                            }
                            else if (Array.IndexOf<double>(dSpliceSill, dSpliceDist) != -1)
                            {
                                dNewArr = new double[dSpliceSill.Length];
                                if (dSpliceSill.Length > 0) dSpliceSill.CopyTo(dNewArr, 0);
                            }
                        }
                        else dNewArr = new double[] { dSpliceDist };
                    }

                    Array.Sort(dNewArr);

                    if (dNewArr != dSpliceSill)
                    {
                        // The edited value becomes the sill config value before the list is stored
                        // and the grids are refreshed.
                        keys = new object[] { "*FRONT*", "SPLICE", "SILL" };
                        if (dSpliceDist != Double.MaxValue)
                            Main.cfgSet(keys, dSpliceDist);
                        keys = new object[] { "ROUGH", "SPLICE", "SILL" };
                        rfp.lobjSet(keys, dNewArr);

                        ath_front_main_splice_defaults();
                    }
                }
            }

            /* -----------------------------------------------*/

            else if (key == "sill_rem") // data spliceDist geändert
            {

                // Removes the current sill config value. With {50, 70, 80} and config 70, the
                // config becomes 80 and the list {50, 80}; with only {50}, the config becomes -1
                // and the list is left empty.
                double dSpliceDist = dSpliceSillCfg;

                /* nachfolgender oder Letzter Wert als Curr für test ermitteln */
                double dValue = double.MaxValue;
                int iCol = Array.IndexOf(dSpliceSill, dSpliceDist);
                if (iCol != -1 && iCol != (dSpliceSill.Length - 1))
                    dValue = dSpliceSill[iCol + 1];
                else if (iCol == 0) dValue = -1;
                else if (iCol > 0) dValue = dSpliceSill[iCol - 1];

                // The search is by value, so a config value not in the list changes neither the
                // list nor the config.
                double[] dNewArr = CplArray.Remove(dSpliceSill, dSpliceDist);
                Array.Sort(dNewArr);

                keys = new object[] { "*FRONT*", "SPLICE", "SILL" };
                if (dValue != double.MaxValue)
                    Main.cfgSet(keys, dValue);
                keys = new object[] { "ROUGH", "SPLICE", "SILL" };
                rfp.lobjSet(keys, dNewArr);

                ath_front_main_splice_defaults();
            }

            // Every branch reaches this line, since the only early return comes before the pointer
            // is opened.
            DtaFilePointer.close(ref rfp);
        }

        /// <summary>
        /// Rebuilds the three grids from the lists stored on the FRONT object, marks the rows that
        /// match the config values, and sets which menus and groups are enabled. It is called after
        /// every change made by ath_front_main_splice_action.
        /// </summary>
        private void ath_front_main_splice_defaults()
        {
            // Set for the whole rebuild so that ath_front_main_splice_action does nothing while
            // grid rows and current cells are being changed.
            m_defaults_is_running = true;

            object[] keys = new object[] { };

            // FNR
            Ename fnr = new Ename();
            DtaFilePointer rfp = new DtaFilePointer();

            // This opens a separate pointer on the same object; it sees the lists that the action
            // method wrote before calling here.
            if (Main.editObj(out fnr, "FRONT"))
                rfp = DtaFilePointer.open(DtaType.LBL_OBJ, DtaFilePointer.kReadWrite, fnr, null);


            double dFrontHgt = double.MaxValue;
            keys = new object[] { "ROUGH", "HEIGHT" };
            rfp.lobjGet(keys, out dFrontHgt);

            double dFrontWdt = double.MaxValue;
            keys = new object[] { "ROUGH", "WIDTH" };
            rfp.lobjGet(keys, out dFrontWdt);

            // 
            double[] dSpliceHor = new double[0] { };
            keys = new object[] { "ROUGH", "SPLICE", "HOR" };
            rfp.lobjGet(keys, out dSpliceHor);
            // Zeros are removed and the list sorted with the same steps as the action method, so
            // row indexes match the indexes it computes.
            if (dSpliceHor.Length > 0)
                while (Array.IndexOf<double>(dSpliceHor, 0) != -1)
                    dSpliceHor = CplArray.Remove(dSpliceHor, 0);

            Array.Sort(dSpliceHor);

            // 
            double dSpliceHorCfg = double.MaxValue;
            keys = new object[] { "*FRONT*", "SPLICE", "HOR" };
            Main.cfgGet(keys, out dSpliceHorCfg);

            // 
            double[] dSpliceHead = new double[0] { };
            keys = new object[] { "ROUGH", "SPLICE", "HEAD" };
            rfp.lobjGet(keys, out dSpliceHead);

            // 
            double dSpliceHeadCfg = double.MaxValue;
            keys = new object[] { "*FRONT*", "SPLICE", "HEAD" };
            Main.cfgGet(keys, out dSpliceHeadCfg);

            // 
            double[] dSpliceSill = new double[0] { };
            keys = new object[] { "ROUGH", "SPLICE", "SILL" };
            rfp.lobjGet(keys, out dSpliceSill);

            // 
            double dSpliceSillCfg = double.MaxValue;
            keys = new object[] { "*FRONT*", "SPLICE", "SILL" };
            Main.cfgGet(keys, out dSpliceSillCfg);

            /* --------------------------------------------------------*/
            // cfg setting if db exists
            keys = new object[] { "*FRONT*", "SPLICE", "HOR" };
            // Each config value is written back only when it is not the MaxValue marker, so an
            // unset value is never stored as MaxValue.
            if (dSpliceHorCfg != Double.MaxValue)
                Main.cfgSet(keys, dSpliceHorCfg);

            keys = new object[] { "*FRONT*", "SPLICE", "HEAD" };
            if (dSpliceHeadCfg != Double.MaxValue)
                Main.cfgSet(keys, dSpliceHeadCfg);

            keys = new object[] { "*FRONT*", "SPLICE", "SILL" };
            if (dSpliceSillCfg != Double.MaxValue)
                Main.cfgSet(keys, dSpliceSillCfg);

            /* --------------------------------------------------------*/
            // Groupbox Eingabe deaktivieren

            // Head
            string store_transom = "";
            rfp.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, out store_transom);
            // The head group can be edited only when the head transom style reads exactly "STORE";
            // any other or empty value disables it further down.
            bool isStoreHead = store_transom == "STORE";

            // Sill
            store_transom = "";
            rfp.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, out store_transom);
            // The sill group follows the same rule with the sill transom style.
            bool isStoreSill = store_transom == "STORE";

            if (dSpliceHor.Length > 0)
            {
                // Grid row i gets list entry i in sorted order; both splice_lst and splice_height
                // map m_curRow and CurrentRow.Index back to the list through this order.
                for (int nCol = 0; nCol < dSpliceHor.Length; nCol++)
                {
                    dgv_splice_lst.UpdateLine(nCol, new object[] { dSpliceHor[nCol] });
                }


                dgv_splice_lst.RemoveLinesFrom(dSpliceHor.Length);  //  Max der Main-Tabelle, sonst headerText = "" - Zeilen vorhanden


                /* aktuell Zeile markieren wenn vorhanden */
                int nCur = -1;
                // The row whose value equals the config value becomes current, so the highlight
                // follows the stored selection. No row is marked when the config value is not in
                // the list.
                if (dSpliceHor.Length > 0 && Array.IndexOf<double>(dSpliceHor, dSpliceHorCfg) != -1)
                {
                    nCur = Array.IndexOf<double>(dSpliceHor, dSpliceHorCfg);
                }
                if (nCur != -1 && !rowChanged) // wenn neuer row wählt wird, nicht reset
                {
                    dgv_splice_lst.CurrentCell = dgv_splice_lst.Rows[nCur].Cells[0];
                    dgv_splice_lst.CurrentCell.Selected = true;
                }

                dgv_splice_lst.Enabled = true;
                // Remove is enabled only when a row is selected and it is not the grid's last row.
                if (m_curRow != -1 && m_curRow != dgv_splice_lst.RowCount - 1)
                {
                    context_splice_rem.Enabled = true;
                }
                else
                {
                    context_splice_rem.Enabled = false;
                }
            }
            else // aktuelle Tabelle komplett leeren/löschen wegen keinen Zeilen
            {
                // With no entries, every line from index 0 on is removed, and any row that is left
                // is deselected so nothing looks chosen.
                dgv_splice_lst.RemoveLinesFrom(dSpliceHor.Length);
                if (dgv_splice_lst.RowCount > 0)
                    dgv_splice_lst.Rows[0].Selected = false;

                context_splice_rem.Enabled = false;


            }
            /* -----------------------------------------------------------*/
            /* head */
            if (dSpliceHead.Length > 0)
            {
                // The head grid is filled in stored order; the list is sorted only when an edit or
                // removal writes it back.
                for (int nCol = 0; nCol < dSpliceHead.Length; nCol++)
                {
                    dgv_head_lst.UpdateLine(nCol, new object[] { dSpliceHead[nCol] });
                }


                dgv_head_lst.RemoveLinesFrom(dSpliceHead.Length);  //  Max der Main-Tabelle, sonst headerText = "" - Zeilen vorhanden


                /* aktuell Zeile markieren wenn vorhanden */
                int nCur = -1;
                // The head row equal to the head config value becomes current, unless rowChanged
                // shows a fresh user pick.
                if (dSpliceHead.Length > 0 && Array.IndexOf<double>(dSpliceHead, dSpliceHeadCfg) != -1)
                {
                    nCur = Array.IndexOf<double>(dSpliceHead, dSpliceHeadCfg);
                }
                if (nCur != -1 && !rowChanged) // wenn neuer row wählt wird, nicht reset
                {
                    dgv_head_lst.CurrentCell = dgv_head_lst.Rows[nCur].Cells[0];
                    dgv_head_lst.CurrentCell.Selected = true;
                }

                dgv_head_lst.Enabled = true;
                // The head remove menu uses the same rule: a selected row that is not the grid's
                // last row.
                if (m_curRow != -1 && m_curRow != dgv_head_lst.RowCount - 1)
                {
                    context_head_rem.Enabled = true;
                }
                else
                {
                    context_head_rem.Enabled = false;
                }
            }
            else // aktuelle Tabelle komplett leeren/löschen wegen keinen Zeilen
            {
                // An empty head list clears the grid and disables removal.
                dgv_head_lst.RemoveLinesFrom(dSpliceHead.Length);
                if (dgv_head_lst.RowCount > 0)
                    dgv_head_lst.Rows[0].Selected = false;

                context_head_rem.Enabled = false;


            }

            /* head Sperren */
            gb_splice_head.Enabled = isStoreHead;
            // This runs after the Enabled = true set above, so the transom style decides in the
            // end whether the head grid can be used.
            dgv_head_lst.Enabled = isStoreHead;
            
            foreach (Control dgv in new Control[] { gb_splice_head, dgv_head_lst })
            {
                dgv.Enabled = isStoreHead;
            }


            /* -----------------------------------------------------------*/
            /* sill */
            if (dSpliceSill.Length > 0)
            {
                // The sill grid is filled in stored order, as with the head grid.
                for (int nCol = 0; nCol < dSpliceSill.Length; nCol++)
                {
                    dgv_sill_lst.UpdateLine(nCol, new object[] { dSpliceSill[nCol] });
                }


                dgv_sill_lst.RemoveLinesFrom(dSpliceSill.Length);  //  Max der Main-Tabelle, sonst headerText = "" - Zeilen vorhanden


                /* aktuell Zeile markieren wenn vorhanden */
                int nCur = -1;
                if (dSpliceSill.Length > 0 && Array.IndexOf<double>(dSpliceSill, dSpliceSillCfg) != -1)
                {
                    nCur = Array.IndexOf<double>(dSpliceSill, dSpliceSillCfg);
                }
                // The sill row equal to the sill config value becomes current, unless rowChanged
                // is set.
                if (nCur != -1 && !rowChanged) // wenn neuer row wählt wird, nicht reset
                {
                    dgv_sill_lst.CurrentCell = dgv_sill_lst.Rows[nCur].Cells[0];
                    dgv_sill_lst.CurrentCell.Selected = true;
                }

                dgv_sill_lst.Enabled = true;
                // The sill remove menu follows the same selected-row rule as the other two.
                if (m_curRow != -1 && m_curRow != dgv_sill_lst.RowCount - 1)
                {
                    context_sill_rem.Enabled = true;
                }
                else
                {
                    context_sill_rem.Enabled = false;
                }
            }
            else // aktuelle Tabelle komplett leeren/löschen wegen keinen Zeilen
            {
                // An empty sill list clears the grid and disables removal.
                dgv_sill_lst.RemoveLinesFrom(dSpliceSill.Length);
                if (dgv_sill_lst.RowCount > 0)
                    dgv_sill_lst.Rows[0].Selected = false;

                context_sill_rem.Enabled = false;


            }

            /* sill Sperren */
            gb_splice_sill.Enabled = isStoreSill;
            // This overrides the Enabled = true set above, so only the "STORE" sill style leaves
            // the sill grid usable.
            dgv_sill_lst.Enabled = isStoreSill;

            /* -----------------------------------------------------------*/
           cpl_dcl_image_front1(rfp, Main.cfgGet("*FRONT*"));

            // The pointer is closed first and the flag cleared last, so the action method stays
            // blocked until the whole rebuild has finished.
            DtaFilePointer.close(ref rfp);
            m_defaults_is_running = false;

        }


    }
}
