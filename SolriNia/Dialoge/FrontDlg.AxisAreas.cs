/*
 * Checks and derives, for a facade object held in a DtaFilePointer, which mullion or transom axes
 * and fields are locked and which can still move. The completeness checks compare the fields
 * covered by HEADWALL or KNEWALL entries with the field count, which is MULLION/INT/NBR plus one.
 * cpl_front_locked_second adds the axes and fields that become blocked as a result of the stored
 * LOCK lists. cpl_front_axis_free_areas uses its AXIS result to cut the sorted field keys into
 * runs bounded by locked axes, and cpl_front_axis_modifiable picks the run around one key and
 * splits the rest into PREV and NEXT. The calls form a cycle: for mullions, locked_second in DLO
 * or DIST mode calls axis_modifiable, which calls axis_free_areas, which calls locked_second only
 * in AXIS mode, so the chain ends there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// FrontDlg class
    /// </summary>
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// testet ob ein Objekt eine durchgängige Sturzriegelzerglegung hat.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool isHeadwallContinuous(DtaFilePointer obj)
        {
            if (obj == null) { return false; }
            // NBR plus one is the field count that the HEADWALL entries must reach.
            int iMull1 = 0; obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref iMull1); iMull1++;
            // lobjDir returns the top-level HEADWALL keys; with none, the sum stays 0.
            int iMullH = 0; var aiKey1 = Main.lobjDir(obj, new DataKey("HEADWALL"));
            if (aiKey1 != null && aiKey1.Length > 0)
            {
                foreach (int iKey in aiKey1)
                {
                    // Only sub-entry 0 of each HEADWALL key is read, and its HOR value is added;
                    // entries where HOR cannot be read add nothing.
                    int iTemp = 0; if (obj.lobjGet(new object[] { "HEADWALL", iKey, 0, "HOR" }, ref iTemp)) { iMullH += iTemp; }
                }
            }
            // Example: NBR 2 gives 3 fields; HEADWALL 0 with HOR 2 and HEADWALL 1 with HOR 1 sum
            // to 3, so the result is true. With no HEADWALL keys and a non-negative NBR the sum 0
            // is below the field count and the result is false.
            return iMullH >= iMull1;
        }
        /// <summary>
        /// test ob die Gefachabteilungen vollständig sind
        /// </summary>
        /// <param name="obj">Objekt</param>
        /// <param name="old">aktuell betramtete Gefache</param>
        /// <param name="_new">zu prüfende Gefache</param>
        /// <returns>TRUE / FALSE</returns>
        public static bool cpl_front_knewall_full(DtaFilePointer obj, int[][] old, int[][] _new)
        {
            // Any null argument counts as incomplete.
            if (obj == null || old == null || _new == null) { return false; }
            int[] aiGefA = new int[] { };
            int iMull1 = 0; obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref iMull1); iMull1++;
            var pDla = new DataKey(); pDla.set(new object[] { "KNEWALL" });
            var piKey1 = Main.lobjDir(obj, pDla);
            if (piKey1 != null && piKey1.Length > 0)
            {
                foreach (int iKey1 in piKey1)
                {
                    pDla = new DataKey(); pDla.set(new object[] { "KNEWALL", iKey1 });
                    var piKey2 = Main.lobjDir(obj, pDla);
                    if (piKey2 != null && piKey2.Length > 0)
                    {
                        foreach (int iKey2 in piKey2)
                        {
                            int iTemp = 0; obj.lobjGet(new object[] { "KNEWALL", iKey1, iKey2, "HOR" }, ref iTemp);
                            // cpl_front_cell_own is asked for the rows belonging to this entry,
                            // starting from its HOR value with order 1; only column 0 of each row
                            // is kept and collected across every KNEWALL entry and sub-entry.
                            int iOrd = 1; int[][] aiGef = cpl_front_cell_own(obj, "KNEWALL", iKey1, iKey2, iTemp, iOrd);
                            int[] aiArr = new int[aiGef.GetLength(0)];
                            for (int iArr = 0; iArr < aiGef.GetLength(0); iArr++) { aiArr[iArr] = aiGef[iArr][0]; }
                            aiGefA = CplArray.Append(aiGefA, aiArr);
                        }
                    }
                }
            }
            int[] aiTemp1 = new int[old.GetLength(0)];
            for (int iArr = 0; iArr < old.GetLength(0); iArr++) { aiTemp1[iArr] = old[iArr][0]; }
            // The column-0 values of old are taken out with SetDiff and those of _new added with
            // SetUnion, so the count below describes the areas with old replaced by _new.
            aiGefA = CplArray.SetDiff(aiGefA, aiTemp1);
            int[] aiTemp2 = new int[_new.GetLength(0)];
            for (int iArr = 0; iArr < _new.GetLength(0); iArr++) { aiTemp2[iArr] = _new[iArr][0]; }
            aiGefA = CplArray.SetUnion(aiGefA, aiTemp2);
            // Complete when the resulting count reaches NBR plus one, e.g. NBR 3 needs at least 4
            // entries.
            if (aiGefA.GetLength(0) >= iMull1) { return true; }
            return false;
        }
        /// <summary>
        /// test ob die WSturzbereiche vollständig sind
        /// </summary>
        /// <param name="obj">Objekt</param>
        /// <param name="old">aktuell betramtete Gefache</param>
        /// <param name="_new">zu prüfende Gefache</param>
        /// <returns>TRUE / FALSE</returns>
        public static bool cpl_front_headwall_full(DtaFilePointer obj, int[][] old, int[][] _new)
        {
            // Same procedure as cpl_front_knewall_full, applied to the HEADWALL entries; any null
            // argument gives false.
            if (obj == null || old == null || _new == null) { return false; }
            int[] aiGefA = new int[] { };
            int iMull1 = 0; obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref iMull1); iMull1++;
            var pDla = new DataKey(); pDla.set(new object[] { "HEADWALL" });
            var piKey1 = Main.lobjDir(obj, pDla);
            if (piKey1 != null && piKey1.Length > 0)
            {
                foreach (int iKey1 in piKey1)
                {
                    pDla = new DataKey(); pDla.set(new object[] { "HEADWALL", iKey1 });
                    var piKey2 = Main.lobjDir(obj, pDla);
                    if (piKey2 != null && piKey2.Length > 0)
                    {
                        foreach (int iKey2 in piKey2)
                        {
                            int iTemp = 0; obj.lobjGet(new object[] { "HEADWALL", iKey1, iKey2, "HOR" }, ref iTemp);
                            // Unlike isHeadwallContinuous, every sub-key of every HEADWALL entry
                            // is visited and resolved through cpl_front_cell_own, instead of
                            // summing HOR of sub-entry 0.
                            int iOrd = 1; int[][] aiGef = cpl_front_cell_own(obj, "HEADWALL", iKey1, iKey2, iTemp, iOrd);
                            int[] aiArr = new int[aiGef.GetLength(0)];
                            for (int iArr = 0; iArr < aiGef.GetLength(0); iArr++) { aiArr[iArr] = aiGef[iArr][0]; }
                            aiGefA = CplArray.Append(aiGefA, aiArr);
                        }
                    }
                }
            }
            int[] aiTemp1 = new int[old.GetLength(0)];
            for (int iArr = 0; iArr < old.GetLength(0); iArr++) { aiTemp1[iArr] = old[iArr][0]; }
            aiGefA = CplArray.SetDiff(aiGefA, aiTemp1);
            int[] aiTemp2 = new int[_new.GetLength(0)];
            for (int iArr = 0; iArr < _new.GetLength(0); iArr++) { aiTemp2[iArr] = _new[iArr][0]; }
            aiGefA = CplArray.SetUnion(aiGefA, aiTemp2);
            // Example: NBR 1 needs 2 entries after old is removed and _new added.
            if (aiGefA.GetLength(0) >= iMull1) { return true; }
            return false;
        }
        /// <summary>
        /// ermittle die gegenseitigen, blockierenden Achsverhältnisse
        /// </summary>
        /// <param name="obj">Auftrag</param>
        /// <param name="typ">Kalkulationstyp</param>
        /// <param name="mode">Berechnungsmodus</param>
        /// <returns>gegenseitig blockierenden Achsen</returns>
        public static int[] cpl_front_locked_second(DtaFilePointer obj, string typ, string mode)
        {
            // Collects blocked axis numbers in AXIS mode and blocked field keys in DIST and DLO
            // mode; an unmatched typ or mode returns it empty, and a null obj returns before
            // anything is read.
            int[] aiSperre = new int[] { };
            DataItem pAxis = null;
            if (obj == null) { return aiSperre; }
            if (typ == "MULLION")
            {
                DataItem pTemp = cpl_front_dist_to_mode(obj, "MULLION", "AXIS");
                object[] aoKeys = new object[] { };
                pTemp.getKeyList(ref aoKeys);
                // iMax ends as the larger key of the last pair examined, whose first key is an
                // int; for ascending keys 0,1,2,3 that is 3. With fewer than two keys it stays
                // int.MaxValue, and that value is then used as the far boundary.
                int iMax = int.MaxValue;
                for (int iKey = 0; iKey < aoKeys.Length - 1; iKey++)
                {
                    if (aoKeys[iKey].GetType() == typeof(int)) { iMax = Math.Max((int)aoKeys[iKey], (int)aoKeys[iKey + 1]); }
                }
                int[] aiSperre1 = new int[] { }; var aobj = new object[] { "MULLION", "LOCK", "AXIS" };
                // LOCK/AXIS, LOCK/DIST and LOCK/DLO are read as doubles and converted to int; a
                // list that cannot be read leaves its array empty.
                double[] adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiSperre1 = CplArray.Append(aiSperre1, Convert.ToInt32(adSperre[iArr])); }
                }
                int[] aiDist = new int[] { }; aobj = new object[] { "MULLION", "LOCK", "DIST" };
                adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiDist = CplArray.Append(aiDist, Convert.ToInt32(adSperre[iArr])); }
                }
                int[] aiDlo = new int[] { }; aobj = new object[] { "MULLION", "LOCK", "DLO" };
                adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiDlo = CplArray.Append(aiDlo, Convert.ToInt32(adSperre[iArr])); }
                }
                if (mode == "AXIS")
                {
                    // AXIS mode starts with the outer axes 0 and iMax blocked and spreads the
                    // blocking across locked fields, where a field key k is paired with axes k and
                    // k+1.
                    aiSperre = new int[] { 0, iMax };
                    pTemp = cpl_front_dist_to_mode(obj, "MULLION", "DIST");
                    object[] aoGet = new object[] { };
                    if (pTemp != null) { pTemp.getKeyList(ref aoGet); Array.Sort(aoGet); }
                    // Forward pass over ascending keys: a field in LOCK/DIST or LOCK/DLO whose
                    // left axis k is blocked or locked blocks its right axis k+1, unless k+1 is
                    // already in LOCK/AXIS. Each insertion is seen by the next key, so a chain
                    // spreads rightwards: LOCK/DIST {0,1} with iMax 4 blocks 1, then 2, giving
                    // 0,1,2,4 after sorting.
                    foreach (var iKey1 in aoGet)
                    {
                        int iKey2 = (int)iKey1;
                        int[] aiInd = CplArray.Append(aiDist, aiDlo); if (aiInd.Length > 0 && Array.IndexOf(aiInd, iKey2) != -1)
                        {
                            int[] aiArr = CplArray.Append(aiSperre, aiSperre1); if (aiArr.Length > 0 && Array.IndexOf(aiArr, iKey2) != -1 && Array.IndexOf(aiSperre1, iKey2 + 1) == -1)
                            {
                                if (aiSperre.Length == 0) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2 + 1); }
                                else if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iKey2 + 1) == -1) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2 + 1); }
                            }
                        }
                    }
                    // Backward pass over descending keys mirrors this: a locked field whose right
                    // axis k+1 is blocked blocks its left axis k, spreading the blocking leftwards
                    // from iMax.
                    object[] aoRev = CplArray.Reverse(aoGet);
                    foreach (var iKey1 in aoRev)
                    {
                        int iKey2 = (int)iKey1;
                        int[] aiInd = CplArray.Append(aiDist, aiDlo);
                        if (aiInd.Length > 0 && Array.IndexOf(aiInd, iKey2) != -1)
                        {
                            int[] aiArr = CplArray.Append(aiSperre, aiSperre1); if (aiArr.Length > 0 && Array.IndexOf(aiArr, iKey2 + 1) != -1 && Array.IndexOf(aiSperre1, iKey2) == -1)
                            {
                                if (aiSperre.Length == 0) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                                else if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iKey2) == -1) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                            }
                        }
                    }
                }
                else if (mode == "DLO")
                {
                    // DLO mode starts from the fields in LOCK/DIST. A DLO field k is added when it
                    // is not in LOCK/DLO and either both its axes are locked or no free partner
                    // field is left in its run.
                    pTemp = cpl_front_dist_to_mode(obj, "MULLION", "DLO");
                    object[] aoGet = new object[] { };
                    if (pTemp != null) { pTemp.getKeyList(ref aoGet); }
                    // 0 and iMax are treated as locked axes here, so an edge field is pinned by
                    // one locked inner axis. Example: LOCK/AXIS {1} pins field 0, which lies
                    // between 0 and 1.
                    aiSperre1 = CplArray.Append(aiSperre1, 0);
                    aiSperre1 = CplArray.Append(aiSperre1, iMax);
                    aiSperre = aiDist;
                    foreach (var iKey1 in aoGet)
                    {
                        int iKey2 = (int)iKey1;
                        // Fields already listed or locked in LOCK/DLO are not examined further.
                        if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iKey2) != -1) { continue; }
                        if (aiDlo.Length > 0 && Array.IndexOf(aiDlo, iKey2) != -1) { continue; }
                        if (aiSperre1.Length > 0 && Array.IndexOf(aiSperre1, iKey2) != -1 && Array.IndexOf(aiSperre1, iKey2 + 1) != -1)
                        {
                            if (aiSperre.Length == 0) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                            else if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iKey2) == -1) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                            continue;
                        }
                        // Otherwise cpl_front_axis_modifiable lists the other unlocked fields of
                        // the same free run; if neither PREV nor NEXT holds any, only k itself
                        // remains and it is added.
                        pAxis = cpl_front_axis_modifiable(obj, typ, iKey2);
                        int[] aiPrev = new int[] { }; pAxis.get("PREV", ref aiPrev);
                        int[] aiNext = new int[] { }; pAxis.get("NEXT", ref aiNext);
                        int[] aiEmpty = new int[] { };
                        aiEmpty = CplArray.Append(aiEmpty, iKey2);
                        if (aiPrev.Length > 0) { aiEmpty = CplArray.Append(aiEmpty, aiPrev); }
                        if (aiNext.Length > 0) { aiEmpty = CplArray.Append(aiEmpty, aiNext); }
                        if (aiEmpty.Length == 1 && Array.IndexOf(aiSperre, iKey2) == -1) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                    }
                }
                else if (mode == "DIST")
                {
                    // DIST mode swaps the roles: it starts from LOCK/DLO, walks the DIST keys and
                    // skips fields in LOCK/DIST, with the same edge and partner tests.
                    DataItem pTemp1 = cpl_front_dist_to_mode(obj, "MULLION", "DIST");
                    object[] aoGet = new object[] { };
                    if (pTemp1 != null) { pTemp1.getKeyList(ref aoGet); }
                    aiSperre1 = CplArray.Append(aiSperre1, 0);
                    aiSperre1 = CplArray.Append(aiSperre1, iMax);
                    aiSperre = aiDlo;
                    foreach (var iKey1 in aoGet)
                    {
                        int iKey2 = (int)iKey1;
                        if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iKey2) != -1) { continue; }
                        if (aiDist.Length > 0 && Array.IndexOf(aiDist, iKey2) != -1) { continue; }
                        if (aiSperre1.Length > 0 && Array.IndexOf(aiSperre1, iKey2) != -1 && Array.IndexOf(aiSperre1, iKey2 + 1) != -1)
                        {
                            if (aiSperre.Length == 0) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                            else if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iKey2) == -1) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                            continue;
                        }
                        pAxis = cpl_front_axis_modifiable(obj, typ, iKey2);
                        int[] aiPrev = new int[] { }; pAxis.get("PREV", ref aiPrev);
                        int[] aiNext = new int[] { }; pAxis.get("NEXT", ref aiNext);
                        int[] aiEmpty = new int[] { };
                        aiEmpty = CplArray.Append(aiEmpty, iKey2);
                        if (aiPrev.Length > 0) { aiEmpty = CplArray.Append(aiEmpty, aiPrev); }
                        if (aiNext.Length > 0) { aiEmpty = CplArray.Append(aiEmpty, aiNext); }
                        if (aiEmpty.Length == 1 && Array.IndexOf(aiSperre, iKey2) == -1) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                    }
                }
            }
            else if (typ == "TRANSOM")
            {
                // The TRANSOM branch reads the same lists under TRANSOM; its AXIS mode works
                // exactly like the mullion one.
                DataItem pTemp = cpl_front_dist_to_mode(obj, "TRANSOM", "AXIS");
                object[] aoKeys = new object[] { };
                if (pTemp != null) { pTemp.getKeyList(ref aoKeys); }
                int iMax = int.MaxValue;
                for (int iKey = 0; iKey < aoKeys.Length - 1; iKey++)
                {
                    if (aoKeys[iKey].GetType() == typeof(int)) { iMax = Math.Max((int)aoKeys[iKey], (int)aoKeys[iKey + 1]); }
                }
                int[] aiSperre1 = new int[] { }; var aobj = new object[] { "TRANSOM", "LOCK", "AXIS" };
                double[] adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiSperre1 = CplArray.Append(aiSperre1, Convert.ToInt32(adSperre[iArr])); }
                }
                int[] aiDist = new int[] { }; aobj = new object[] { "TRANSOM", "LOCK", "DIST" };
                adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiDist = CplArray.Append(aiDist, Convert.ToInt32(adSperre[iArr])); }
                }
                int[] aiDlo = new int[] { }; aobj = new object[] { "TRANSOM", "LOCK", "DLO" };
                adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiDlo = CplArray.Append(aiDlo, Convert.ToInt32(adSperre[iArr])); }
                }
                if (mode == "AXIS")
                {
                    aiSperre = new int[] { 0, iMax };
                    pTemp = cpl_front_dist_to_mode(obj, "TRANSOM", "DIST");
                    object[] aoGet = new object[] { };
                    if (pTemp != null) { pTemp.getKeyList(ref aoGet); Array.Sort(aoGet); }
                    foreach (var iKey1 in aoGet)
                    {
                        int iKey2 = (int)iKey1;
                        int[] aiInd = CplArray.Append(aiDist, aiDlo); if (aiInd.Length > 0 && Array.IndexOf(aiInd, iKey2) != -1)
                        {
                            int[] aiArr = CplArray.Append(aiSperre, aiSperre1); if (aiArr.Length > 0 && Array.IndexOf(aiArr, iKey2) != -1 && Array.IndexOf(aiSperre1, iKey2 + 1) == -1)
                            {
                                if (aiSperre.Length == 0) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2 + 1); }
                                else if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iKey2 + 1) == -1) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2 + 1); }
                            }
                        }
                    }
                    object[] aoRev = CplArray.Reverse(aoGet);
                    foreach (var iKey1 in aoRev)
                    {
                        int iKey2 = (int)iKey1;
                        int[] aiInd = CplArray.Append(aiDist, aiDlo);
                        if (aiInd.Length > 0 && Array.IndexOf(aiInd, iKey2) != -1)
                        {
                            int[] aiArr = CplArray.Append(aiSperre, aiSperre1); if (aiArr.Length > 0 && Array.IndexOf(aiArr, iKey2 + 1) != -1 && Array.IndexOf(aiSperre1, iKey2) == -1)
                            {
                                if (aiSperre.Length == 0) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                                else if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iKey2) == -1) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                            }
                        }
                    }
                }
                else if (mode == "DIST")
                {
                    // For transoms, DIST mode starts from LOCK/DLO and adds only fields whose two
                    // axes are both locked or edges; it neither skips already locked fields nor
                    // queries cpl_front_axis_modifiable.
                    DataItem pTemp1 = cpl_front_dist_to_mode(obj, "TRANSOM", "DIST");
                    object[] aoGet = new object[] { };
                    if (pTemp1 != null) { pTemp1.getKeyList(ref aoGet); }
                    aiSperre1 = CplArray.Append(aiSperre1, 0);
                    aiSperre1 = CplArray.Append(aiSperre1, iMax);
                    aiSperre = aiDlo;
                    foreach (var iKey1 in aoGet)
                    {
                        int iKey2 = (int)iKey1;
                        if (aiSperre1.Length > 0 && Array.IndexOf(aiSperre1, iKey2) != -1 && Array.IndexOf(aiSperre1, iKey2 + 1) != -1)
                        {
                            if (aiSperre.Length == 0) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                            else if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iKey2) == -1) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                        }
                    }
                }
                else if (mode == "DLO")
                {
                    // DLO mode mirrors it, starting from LOCK/DIST and walking the DLO keys.
                    DataItem pTemp1 = cpl_front_dist_to_mode(obj, "TRANSOM", "DLO");
                    object[] aoGet = new object[] { };
                    if (pTemp1 != null) { pTemp1.getKeyList(ref aoGet); }
                    aiSperre1 = CplArray.Append(aiSperre1, 0);
                    aiSperre1 = CplArray.Append(aiSperre1, iMax);
                    aiSperre = aiDist;
                    foreach (var iKey1 in aoGet)
                    {
                        int iKey2 = (int)iKey1;
                        if (aiSperre1.Length > 0 && Array.IndexOf(aiSperre1, iKey2) != -1 && Array.IndexOf(aiSperre1, iKey2 + 1) != -1)
                        {
                            if (aiSperre.Length == 0) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                            else if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iKey2) == -1) { aiSperre = CplArray.InsertAt(aiSperre, 0, iKey2); }
                        }
                    }
                }
            }
            // Sorting returns the blocked numbers in ascending order, whatever order they were
            // inserted in.
            Array.Sort(aiSperre);
            return aiSperre;
        }
        /// <summary>
        /// frei bewegliche Zwischenposition
        /// </summary>
        /// <param name="obj">Auftrag</param>
        /// <param name="typ">Kalkulationstyp</param>
        /// <returns>freie Achsen zu Sperrkonen</returns>
        public static int[][] cpl_front_axis_free_areas(DtaFilePointer obj, string typ, bool all)
        {
            // Each returned row is one run of consecutive field keys lying between locked axes; a
            // null obj or an unmatched typ gives no runs.
            int[][] aiReturn = new int[][] { };
            if (obj == null) { return aiReturn;}
            if (typ == "MULLION")
            {
                int[] aiSperre = new int[] { }; var aobj = new object[] { "MULLION", "LOCK", "AXIS" };
                // Locked axes are LOCK/AXIS, read as int here, plus the blocked axes from
                // cpl_front_locked_second in AXIS mode, which include 0 and the last axis;
                // duplicates are harmless because only membership is tested.
                int[] aiTemp = new int[] { }; if (obj.lobjGet(aobj, ref aiTemp)) { aiSperre = aiTemp; }
                int[] aiTempA = cpl_front_locked_second(obj, "MULLION", "AXIS");
                if (aiTempA.Length > 0) { aiSperre = CplArray.Append(aiSperre, aiTempA); }
                int[] aiDist = new int[] { }; aobj = new object[] { "MULLION", "LOCK", "DIST" };
                double[] adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiDist = CplArray.Append(aiDist, Convert.ToInt32(adSperre[iArr])); }
                }
                aobj = new object[] { "MULLION", "LOCK", "DLO" };
                adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiDist = CplArray.Append(aiDist, Convert.ToInt32(adSperre[iArr])); }
                }
                int[] aiTemp1 = new int[] { };
                object[] aoGet = new object[] { };
                // Field keys of the DIST distribution are sorted ascending, so each run consists
                // of neighbouring fields.
                if (cpl_front_dist_to_mode(obj, "MULLION", "DIST") != null) { cpl_front_dist_to_mode(obj, "MULLION", "DIST").getKeyList(ref aoGet); Array.Sort(aoGet); }
                foreach (var oKey1 in aoGet)
                {
                    int iKey1 = (int)oKey1;
                    int iMin = iKey1;
                    int iMax = iKey1 + 1;
                    // Field k spans axes k and k+1. With both locked it joins no run; with only
                    // the left one locked it extends the current run; with only the right one
                    // locked it closes the run; with neither it extends the run. With no locked
                    // axes no run ever closes and the result is empty, and a run still open after
                    // the last key is dropped.
                    if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iMin) != -1 && Array.IndexOf(aiSperre, iMax) != -1) { continue; }
                    if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iMin) != -1) { aiTemp1 = CplArray.Append(aiTemp1, iKey1); continue; }
                    if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iMax) != -1)
                    {
                        aiTemp1 = CplArray.Append(aiTemp1, iKey1);
                        // When all is false, a closed run of a single field is dropped. Example:
                        // locked axes 0,2,4 and fields 0 to 3 give runs [0,1] and [2,3]; locked
                        // axes 0 and 4 give one run [0,1,2,3].
                        if (!all) { if (aiTemp1.Length <= 1) { aiTemp1 = new int[] { }; } }
                        if (aiTemp1.Length>0) { aiReturn = CplArray.Append(aiReturn, aiTemp1); }
                        aiTemp1 = new int[] { };
                        continue;
                    }
                    aiTemp1 = CplArray.Append(aiTemp1, iKey1);
                }
            }
            else if (typ == "TRANSOM")
            {
                // The TRANSOM branch builds the runs the same way but keeps single-field runs
                // whatever all is.
                int[] aiSperre = new int[] { }; var aobj = new object[] { "TRANSOM", "LOCK", "AXIS" };
                int[] aiTemp = new int[] { }; if (obj.lobjGet(aobj, ref aiTemp)) { aiSperre = aiTemp; }
                int[] aiTempA = cpl_front_locked_second(obj, "TRANSOM", "AXIS");
                if (aiTempA.Length > 0) { aiSperre = CplArray.Append(aiSperre, aiTempA); }
                int[] aiDist = new int[] { }; aobj = new object[] { "TRANSOM", "LOCK", "DIST" };
                double[] adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiDist = CplArray.Append(aiDist, Convert.ToInt32(adSperre[iArr])); }
                }
                aobj = new object[] { "TRANSOM", "LOCK", "DLO" };
                adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiDist = CplArray.Append(aiDist, Convert.ToInt32(adSperre[iArr])); }
                }
                int[] aiTemp1 = new int[] { };
                object[] aoGet = new object[] { };
                if (cpl_front_dist_to_mode(obj, "TRANSOM", "DIST") != null) { cpl_front_dist_to_mode(obj, "TRANSOM", "DIST").getKeyList(ref aoGet); Array.Sort(aoGet); }
                foreach (var oKey1 in aoGet)
                {
                    int iKey1 = (int)oKey1;
                    int iMin = iKey1;
                    int iMax = iKey1 + 1;
                    if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iMin) != -1 && Array.IndexOf(aiSperre, iMax) != -1) { continue; }
                    if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iMin) != -1) { aiTemp1 = CplArray.Append(aiTemp1, iKey1); continue; }
                    if (aiSperre.Length > 0 && Array.IndexOf(aiSperre, iMax) != -1)
                    {
                        aiTemp1 = CplArray.Append(aiTemp1, iKey1);
                        if (aiTemp1.Length > 0) { aiReturn = CplArray.Append(aiReturn, aiTemp1); }
                        aiTemp1 = new int[] { };
                        continue;
                    }
                    aiTemp1 = CplArray.Append(aiTemp1, iKey1);
                }
            }
            return aiReturn;
        }
        /// <summary>
        /// liefert das Objekt mit adaptierten DistDLO-Werten
        /// </summary>
        /// <param name="obj">Auftrag</param>
        /// <param name="typ">Kalkulationstyp</param>
        /// <param name="act">betrachtete Achse</param>
        /// <returns>Dataobjekt mit Werten</returns>
        public static DataItem cpl_front_axis_modifiable(DtaFilePointer obj, string typ, int act)
        {
            // The result holds PREV with the free keys below act and NEXT with those above it;
            // each is set only when non-empty, and a null obj returns an empty item.
            DataItem pDla = new DataItem();
            if (obj == null) { return pDla; }
            // All runs, including single-field ones, are searched; if act lies in several, the
            // last one is used, and if it lies in none, both lists stay empty.
            int[][] aiGap = cpl_front_axis_free_areas(obj, typ, true);
            int[] aiTemp = new int[] { };
            foreach (int[] aiArr in aiGap)
            {
                // Keeps the matched run without act itself.
                if (aiArr.Length > 0 && Array.IndexOf(aiArr, act) != -1) { aiTemp = new int[aiArr.Length]; aiTemp = aiArr; aiTemp = CplArray.Remove(aiArr, act); }
            }
            // Keys listed in LOCK/DIST or LOCK/DLO of the same typ are removed too; any other typ
            // keeps the whole run.
            if (typ == "MULLION" || typ == "TRANSOM")
            {
                int[] aiAx = new int[] { };
                var aobj = new object[] { typ, "LOCK", "DIST" };
                double[] adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiAx = CplArray.Append(aiAx, Convert.ToInt32(adSperre[iArr])); }
                }
                aobj = new object[] { typ, "LOCK", "DLO" };
                adSperre = new double[] { }; if (obj.lobjGet(aobj, ref adSperre))
                {
                    for (int iArr = 0; iArr < adSperre.Length; iArr++) { aiAx = CplArray.Append(aiAx, Convert.ToInt32(adSperre[iArr])); }
                }
                // foreach walks the array aiTemp referred to when the loop started, so reassigning
                // aiTemp inside the loop does not disturb the iteration.
                foreach (var iTemp1 in aiTemp)
                {
                    if (aiAx.Length > 0 && Array.IndexOf(aiAx, iTemp1) != -1) { aiTemp = CplArray.Remove(aiTemp, iTemp1); }
                }
            }
            int[] aiTempP = new int[] { };
            int[] aiTempN = new int[] { };
            // Example: run [0,1,2,3], act 2 and LOCK/DIST {1} leave [0,3], so PREV is [0] and NEXT
            // is [3].
            foreach (var iTemp1 in aiTemp)
            {
                if (iTemp1 < act) { aiTempP = CplArray.Append(aiTempP, iTemp1); }
                else { aiTempN = CplArray.Append(aiTempN, iTemp1); }
            }
            if (aiTempP.Length > 0) { pDla.set("PREV", aiTempP); }
            if (aiTempN.Length > 0) { pDla.set("NEXT", aiTempN); }
            return pDla;
        }
        /// <summary>
        /// liefert das Objekt mit adaptierten DistDLO-Werten
        /// </summary>
        /// <param name="obj">Auftrag</param>
        /// <param name="typ">Kalkulationstyp</param>
        /// <param name="act_axis">betrachtete Achse</param>
        /// <returns>Dataobjekt mit Werten</returns>
        public static DataItem cpl_front_DistDlo_modifiable(DtaFilePointer obj, string typ, int act_axis)
        {
            // Unlike cpl_front_axis_modifiable, this ignores the runs between locked axes: every
            // key from 0 to NBR that is not in LOCK/DIST or LOCK/DLO is a candidate, and act_axis
            // itself is not removed.
            DataItem pDla = new DataItem();
            if (obj == null) { return pDla; }
            int[] aiDist = new int[] { };
            // Keys run from 0 through NBR inclusive, so NBR 3 gives 0,1,2,3.
            int iMax = 0; obj.lobjGet(new object[] { typ, "INT", "NBR" }, ref iMax);
            for (int iAx = 0; iAx <= iMax; iAx++)
            {
                aiDist = CplArray.Append(aiDist, iAx);
            }
            int[] aiObstr = new int[] { };
            var aobj = new object[] { typ, "LOCK", "DIST" };
            // Here the lock lists are read directly as int arrays and merged into one blocking
            // list.
            obj.lobjGet(aobj, ref aiObstr);
            int[] aiDlo1 = new int[] { }; aobj = new object[] { typ, "LOCK", "DLO" };
            obj.lobjGet(aobj, ref aiDlo1);
            int[] aiBlock = new int[] { };
            foreach (int iTemp in aiObstr) { aiBlock = CplArray.Append(aiBlock, iTemp); }
            foreach (int iTemp in aiDlo1) { aiBlock = CplArray.Append(aiBlock, iTemp); }
            // The loop walks the full list captured when it started, while aiDist loses each
            // blocked key.
            foreach (var iTemp1 in aiDist)
            {
                if (aiBlock.Length > 0 && Array.IndexOf(aiBlock, iTemp1) != -1) { aiDist = CplArray.Remove(aiDist, iTemp1); }
            }
            int[] aiTempP = new int[] { };
            int[] aiTempN = new int[] { };
            // Keys below act_axis go to PREV; the rest, including act_axis when free, go to NEXT.
            // Example: NBR 3, LOCK/DIST {1}, LOCK/DLO {3} and act_axis 2 leave [0,2], so PREV is
            // [0] and NEXT is [2].
            foreach (var iTemp1 in aiDist)
            {
                if (iTemp1 < act_axis) { aiTempP = CplArray.Append(aiTempP, iTemp1); }
                else { aiTempN = CplArray.Append(aiTempN, iTemp1); }
            }
            if (aiTempP.Length > 0) { pDla.set("PREV", aiTempP); }
            if (aiTempN.Length > 0) { pDla.set("NEXT", aiTempN); }
            return pDla;
        }
    }
}
