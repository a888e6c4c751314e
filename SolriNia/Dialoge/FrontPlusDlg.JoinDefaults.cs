/*
 * Fills the join-defaults section of the front dialog from configuration and from a FULL data file
 * opened for the "FRONT" object, then writes the chosen values back into configuration. The data
 * is resolved as a chain: join type, bar type, continuous profile, adjoining profile and cut list,
 * where each level lists the entries beneath the choice above it. The chosen values set up the
 * combos, list boxes, check boxes, warning labels and cut radio buttons. The method ends by
 * drawing the join preview and closing the data file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class FrontPlusDlg : CplForm
    {
        /// <summary>
        /// Each selection is resolved in a fixed order: type, then bar type, then cont, then adj,
        /// then cuts. Each later directory path includes the earlier choices, so reordering the
        /// steps would read the wrong branch. m_defaults_is_running is set to true at the start and
        /// reset to false only on the last line.
        /// </summary>
        private void joinDefaults()
        {
            m_defaults_is_running = true;
            Ename fullEn = new Ename();
            // fullFp starts as a fresh pointer and is replaced by an opened one only when
            // Main.editObj succeeds for "FRONT".
            DtaFilePointer fullFp = new DtaFilePointer();

            if (Main.editObj(ref fullEn, "FRONT"))
                fullFp = DtaFilePointer.open(DtaType.FULL, DtaFilePointer.kReadWrite, fullEn, null);

            // "BAR" is the starting value; cfgGet receives it by ref and may replace it with the
            // configured bar type.
            string strBarType = "BAR";
            Main.cfgGet(new object[] { "*FRONT*", "ATTACH", "BAR_TYPE" }, ref strBarType);

            DataItem types = this.joinTypes();
            String strType = "";
            Main.cfgGet(new object[] { "*FRONT*", "JOIN", "TYPE" }, ref strType);
            object[] keys = new object[0];
            // keys stays empty when joinTypes() returns null, and in that case the configured type
            // is kept unchanged.
            if (types != null) types.getKeyList(ref keys);

            // An unknown configured type falls back to the first available key. For example,
            // config "X" with keys {"L","T"} gives "L".
            if (keys.Length > 0 && Array.IndexOf(keys, strType) == -1)
                strType = keys[0].ToString();

            // Only "L" and "I" have their own branch names. Every other value, including an empty
            // string, maps to "T_JOIN".
            string strTypeStr = "";
            if ("L" == strType) strTypeStr = "L_JOIN";
            else if ("I" == strType) strTypeStr = "I_JOIN";
            else strTypeStr = "T_JOIN";

            object[] contLst = new object[0];
            // The continuous profiles listed here are the entries under ATTACH/type/bar type. They
            // are the candidates for contEn.
            if (fullFp != null) fullFp.dir(new object[] { "ATTACH", strTypeStr, strBarType }, ref contLst);

            Ename contEn = new Ename();
            Main.cfgGet(new object[] { "*FRONT*", "JOIN", "CONT" }, ref contEn);
            // The same fallback as for the type applies here: a configured profile that is not
            // listed is replaced by the first listed one. An empty list leaves the configured
            // value as it is.
            if (!CplArray.Contains(contLst, contEn) && contLst.Length > 0)
                contEn = (Ename)contLst[0];

            object[] adjLst = new object[0];
            // The adjoining list depends on the resolved contEn, so contEn has to be settled
            // before this call.
            if (fullFp != null) fullFp.dir(new object[] { "ATTACH", strTypeStr, strBarType, contEn }, ref adjLst);

            Ename adjEn = new Ename();
            Main.cfgGet(new object[] { "*FRONT*", "JOIN", "ADJ" }, ref adjEn);
            if (!CplArray.Contains(adjLst, adjEn) && adjLst.Length > 0)
                adjEn = (Ename)adjLst[0];

            Ename contBgrEn = new Ename(), adjBgrEn = new Ename();
            // The background entries are only read when both profiles are set. Otherwise both stay
            // as new empty Enames, which unchecks both boxes below.
            if (fullFp != null && !Ename.isNullOrEmpty(contEn) && !Ename.isNullOrEmpty(adjEn))
            {
                fullFp.get(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "BGR_CONT" }, ref contBgrEn);
                fullFp.get(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "BGR_ADJ" }, ref adjBgrEn);
            }

            // Writes the resolved selections back so that configuration matches what the dialog
            // shows. The cut list is written separately once it has been filtered further down.
            Main.cfgSet(new object[] { "*FRONT*", "ATTACH", "BAR_TYPE" }, strBarType);
            Main.cfgSet(new object[] { "*FRONT*", "JOIN", "CONT" }, contEn);
            Main.cfgSet(new object[] { "*FRONT*", "JOIN", "ADJ" }, adjEn);
            Main.cfgSet(new object[] { "*FRONT*", "JOIN", "TYPE" }, strType);

            if (strType.Length > 0)
            {
                // The position of strType in keys is used directly as the combo index.
                int curIdx = CplArray.IndexOf(keys, strType);
                if (curIdx != -1) joinTypeCb.SelectedIndex = curIdx;
            }

            object[] barKeys = new object[0];
            // The position in barKeys is used as the combo index on the line below. That only
            // lines up while every barTypes().get call succeeds, because failed keys add no item.
            if (barTypes() != null) barTypes().getKeyList(ref barKeys);
            barTypeCb.Items.Clear();
            foreach (object key in barKeys)
            {
                string val = "";
                if (barTypes().get(key, ref val))
                    barTypeCb.Items.Add(val);
            }
            // A bar type that is not among the keys leaves the combo selection untouched.
            if (strBarType.Length > 0 && CplArray.Contains(barKeys, strBarType)) barTypeCb.SelectedIndex = CplArray.IndexOf(barKeys, strBarType);

            contLstCb.Items.Clear();
            foreach (object cont in contLst)
            {
                Ename contEn2 = (Ename)cont;
                DtaFilePointer contFp2 = new DtaFilePointer();
                if (!Ename.isNullOrEmpty(contEn2))
                {
                    // Each listed profile is opened just long enough to read its NAME and label,
                    // then closed. The item text is the name, a space and a tab, then the label.
                    contFp2 = DtaFilePointer.open(DtaType.FULL, DtaFilePointer.kReadWrite, contEn2, null);
                    string strName = "";
                    contFp2.lobjGet(new object[] { "", "NAME" }, ref strName);
                    contLstCb.Items.Add(strName + " \t" + cpl.lobj_label0(contFp2));
                    DtaFilePointer.close(ref contFp2);
                }
            }
            if (!Ename.isNullOrEmpty(contEn))
            {
                // The combo index is taken from contLst. Empty Enames in contLst are skipped when
                // items are added, so the two line up only when none of them is empty.
                if (contLst.Length > 0 && CplArray.Contains(contLst, contEn))
                    contLstCb.SelectedIndex = CplArray.IndexOf(contLst, contEn);
                contLstCb.Enabled = true;
            }
            else
            {
                // The continuous list is disabled when no profile is set, like the adjoining
                // list below.
                contLstCb.Enabled = false;
            }

            adjLstCb.Items.Clear();
            foreach (object adj in adjLst)
            {
                Ename adjEn2 = (Ename)adj;
                DtaFilePointer adjFp2 = new DtaFilePointer();
                if (!Ename.isNullOrEmpty(adjEn2))
                {
                    // Fills the adjoining combo the same way as the continuous one, with one
                    // open/read/close per profile.
                    adjFp2 = DtaFilePointer.open(DtaType.FULL, DtaFilePointer.kReadWrite, adjEn2, null);
                    string strName = "";
                    adjFp2.lobjGet(new object[] { "", "NAME" }, ref strName);
                    adjLstCb.Items.Add(strName + " \t" + cpl.lobj_label0(adjFp2));
                    DtaFilePointer.close(ref adjFp2);
                }
            }
            if (!Ename.isNullOrEmpty(adjEn))
            {
                if (adjLst.Length > 0 && CplArray.Contains(adjLst, adjEn))
                    adjLstCb.SelectedIndex = CplArray.IndexOf(adjLst, adjEn);
                adjLstCb.Enabled = true;
            }
            else
            {
                adjLstCb.Enabled = false;
            }

            // Both background check boxes only display state. They are disabled in either branch,
            // so the user cannot change them here.
            if (!Ename.isNullOrEmpty(contBgrEn))
            {
                isContBgrChk.Checked = true;
                isContBgrChk.Enabled = false;
            }
            else
            {
                isContBgrChk.Checked = false;
                isContBgrChk.Enabled = false;
            }

            if (!Ename.isNullOrEmpty(adjBgrEn))
            {
                isAdjBgrChk.Checked = true;
                isAdjBgrChk.Enabled = false;
            }
            else
            {
                isAdjBgrChk.Checked = false;
                isAdjBgrChk.Enabled = false;
            }

            object[] cutLst = new string[0];
            // cutLst holds the cuts stored under the ADJ branch for the chosen type, bar type,
            // cont and adj.
            if (fullFp != null) fullFp.dir(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "ADJ" }, ref cutLst);

            string[] strCutLst = new string[0];
            Main.cfgGet(new object[] { "*FRONT*", "JOIN", "CUT" }, ref strCutLst);

            // The loop enumerates the array that was captured when it started. Reassigning
            // strCutLst inside it does not disturb the iteration, and stale configured cuts are
            // dropped. For example, cutLst {A,B,C} and config {B,D} leave {B}.
            foreach (string strCut in strCutLst)
            {
                string cut = strCut;
                if (!CplArray.Contains(cutLst, cut))
                    strCutLst = CplArray.Remove(strCutLst, cut);
            }

            // When no configured cut survives the filter, the first available cut is selected. For
            // example, config {D} with cutLst {A,B} gives {A}.
            if (strCutLst.Length == 0 && cutLst.Length > 0)
                strCutLst = new string[] { (string)cutLst[0] };

            // cutLstIdx holds the list-box positions of the selected cuts. For example, {B} in
            // {A,B,C} gives {1}.
            int[] cutLstIdx = new int[0];
            foreach (string strCut in strCutLst)
            {
                string cut = strCut;
                if (CplArray.IndexOf(cutLst, cut) != -1)
                    cutLstIdx = CplArray.Append(cutLstIdx, CplArray.IndexOf(cutLst, cut));
            }

            Main.cfgSet(new object[] { "*FRONT*", "JOIN", "CUT" }, strCutLst);

            cutLstLb.Items.Clear();
            foreach (object obj in cutLst)
            {
                string cut = (string)obj;

                MatMgr mat = new MatMgr();
                // Each list-box row is the MatMgr label for the cut code, added in cutLst order so
                // that cutLstIdx positions match.
                string cutLabel = mat.cutLabel(cut, true, "-1");

                cutLstLb.Items.Add(cutLabel);
            }

            if (cutLst.Length > 0)
            {
                // Selection is applied after the items are filled, so every index in cutLstIdx
                // refers to an existing row.
                foreach (int idx in cutLstIdx)
                    cutLstLb.SetSelected(idx, true);
                cutLstLb.Enabled = true;
            }
            else
            {
                cutLstLb.Enabled = false;
            }

            // cut warning flags
            string[] prev = new string[0];
            // These flags drive the warning labels. The first four come from comparing values
            // across the selected cuts, and the two tool flags come from comparing stored
            // settings.
            bool isContCutMulti = false, isContDistMulti = false;
            bool isAdjCutMulti = false, isAdjDistMulti = false;
            bool isAdjToolMulti = false;
            bool isJoinToolMulti = false;
            // joinCut, the first selected cut, is the reference against which every other selected
            // cut's settings are compared.
            string joinCut = strCutLst.Length > 0 ? strCutLst[0] : "";

            double[] distData = new double[0];
            string[] cutData = new string[0];

            foreach (string strCut in strCutLst)
            {
                string joinCutCur = strCut;
                string cut = "";
                // This first pass reads the ADJ entries of each selected cut. It collects the cut
                // codes into cutData, keeps its latest value in prev, and appends every offset to
                // distData.
                fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "ADJ", joinCutCur, "CUT" }, ref cut);
                cutData = cpl.lst_cons_uniq(cut, cutData);
                prev = cutData;

                DataItem joinAssCur = fullFp.get(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "ADJ", joinCutCur });
                DataItem joinAssLast = fullFp.get(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "ADJ", joinCut });
                // The flag turns true as soon as any selected cut's ADJ entry is not equal to the
                // reference cut's entry according to Main.lstAssocEqual. Once true, it stays true.
                isJoinToolMulti = (!Main.lstAssocEqual(joinAssCur, joinAssLast)) ? true : isJoinToolMulti;
                object[] joinKeysCur = new object[0];
                if (joinAssCur != null) joinAssCur.getKeyList(ref joinKeysCur);
                if (joinKeysCur.Length > 0) Array.Sort(joinKeysCur);
                object[] joinKeysLast = new object[0];
                if (joinAssLast != null) joinAssLast.getKeyList(ref joinKeysLast);
                if (joinKeysLast.Length > 0) Array.Sort(joinKeysLast);

                double[] dist = new double[0];
                // A cut may contribute several offsets, and all of them are appended, so the
                // comparison below covers every offset of every selected cut.
                fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "ADJ", joinCutCur, "OFF" }, ref dist);
                distData = CplArray.Append(distData, dist);
            }

            // More than one entry collected in prev means the selected cuts do not share one cut
            // code.
            if (prev.Length > 1)
                isContCutMulti = true;
            // SetDiff of all offsets against the first offset is non-empty when any offset
            // differs. For example, offsets {5, 5, 8} set the flag and {5, 5} do not.
            if (distData.Length > 1 && CplArray.SetDiff(distData, new double[] { distData[0] }).Length > 0)
                isContDistMulti = true;

            // The arrays are reset so that the second pass, over the CONT entries, starts empty.
            prev = new string[0];
            distData = new double[0];
            cutData = new string[0];
            // The CONT pass is skipped for "T_JOIN". The arrays then stay empty, so both adjoining
            // flags stay false.
            if ("T_JOIN" != strTypeStr)
            {
                foreach (string strCut in strCutLst)
                {
                    string joinCutCur = strCut;
                    string cut = "";
                    fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "CONT", joinCutCur, "CUT" }, ref cut);
                    cutData = cpl.lst_cons_uniq(cut, cutData);
                    prev = cutData;

                    DataItem joinAssCur = fullFp.get(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "CONT", joinCutCur });
                    DataItem joinAssLast = fullFp.get(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "CONT", joinCut });
                    isAdjToolMulti = (!Main.lstAssocEqual(joinAssCur, joinAssLast)) ? true : isAdjToolMulti;

                    double[] dist = new double[0];
                    fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "CONT", joinCutCur, "OFF" }, ref dist);
                    distData = CplArray.Append(distData, dist);
                }
            }
            if (prev.Length > 1)
                isAdjCutMulti = true;
            if (distData.Length > 1 && CplArray.SetDiff(distData, new double[] { distData[0] }).Length > 0)
                isAdjDistMulti = true;

            // The detail controls are only filled when there are cuts and both profiles are set.
            // Otherwise the else branch clears and disables all of them.
            if (cutLst.Length > 0 && !Ename.isNullOrEmpty(contEn) && !Ename.isNullOrEmpty(adjEn))
            {
                // The detail controls show the first selected cut, the same one used as joinCut.
                string cutSelCur = strCutLst.Length > 0 ? strCutLst[0] : "";

                SortedList<string, string> modesAll = cpl.bar_cut_notch(adjEn);
                // The "Standard" entry is added under the key "" only when real entries exist.
                // Because SortedList orders its keys, "" sorts before any non-empty key and
                // becomes index 0. SortedList.Add throws if bar_cut_notch already returned a ""
                // key.
                if (modesAll.Count > 0) modesAll.Add("", Main.getMsg("ATH_C3D_008", "Standard"));
                SortedList<string, string> notchesAll = cpl.bar_cut_notch(contEn);
                if (notchesAll.Count > 0) notchesAll.Add("", Main.getMsg("ATH_C3D_008", "Standard"));

                string cut = "";
                fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "ADJ", cutSelCur, "CUT" }, ref cut);

                double[] dist = new double[0];
                double distVal = 0;
                // distVal stays 0 unless lobjGet reports success. When it does, only the first
                // stored offset is shown.
                if (fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "ADJ", cutSelCur, "OFF" }, ref dist))
                    distVal = dist[0];

                // cutOnDwg is true exactly when a CUTLINE entry exists for this cut. It is passed
                // on to choose the mode groups.
                bool cutOnDwg = (fullFp.get(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "ADJ", cutSelCur, "CUTLINE" }) != null) ? true : false;
                CplMap_Unsorted<string, string> groups = cpl.bar_cutline_modes(cut, cutOnDwg);
                string mode = "";
                fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "ADJ", cutSelCur, "MODE" }, ref mode);
                string notch = "";
                fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "ADJ", cutSelCur, "NOTCH" }, ref notch);

                joinEditBtn.Enabled = true;
                // Cut code "N" clears and disables the distance box. Any other code shows distVal.
                if ("N" == cut)
                {
                    dist0Tb.Text = "";
                    dist0Tb.Enabled = false;
                }
                else {
                    dist0Tb.setVal(distVal);
                    dist0Tb.Enabled = true;
                }

                // display warnings between CONT/ADJ
                if (isContCutMulti)
                {
                    // Only one warning is shown. A different cut code takes precedence over
                    // different settings, which in turn take precedence over different offsets.
                    sfErrorMsg.Text = Main.getMsg("ATH_BAR_152", "Zuschnitt verschieden");
                    sfErrorMsg.Visible = true;
                }
                else if (isJoinToolMulti)
                {
                    sfErrorMsg.Text = Main.getMsg("ATH_BAR_153", "Einstellungen verschieden");
                    sfErrorMsg.Visible = true;
                }
                else if (isContDistMulti)
                {
                    sfErrorMsg.Text = Main.getMsg("ATH_BAR_154", "Abstaende verschieden");
                    sfErrorMsg.Visible = true;
                }
                else {
                    sfErrorMsg.Text = "";
                    sfErrorMsg.Visible = false;
                }

                // CONT
                if (groups.Count > 0 && mode.Length > 0 && CplArray.Contains(groups.Keys, mode)) 
                {
                    // The mode combo is filled only when the stored mode is one of the group keys.
                    // Items are added in Values order, so the mode's index in Keys is the matching
                    // combo index.
                    mode0Cb.Enabled = true;
                    mode0Cb.Items.Clear();
                    for (int j = 0; j < groups.Values.Length; j++) mode0Cb.Items.Add(groups.Values[j]);
                    if (CplArray.Contains(groups.Keys, mode)) mode0Cb.SelectedIndex = CplArray.IndexOf(groups.Keys, mode);
                }
                else {
                    mode0Cb.Enabled = false;
                    mode0Cb.Items.Clear();
                }

                // The notch list for this side comes from the continuous profile and is filled in
                // every case. Only the enabled state and the selection depend on the checks below.
                notch0Cb.Items.Clear();
                foreach (string notchVal in notchesAll.Values)
                    notch0Cb.Items.Add(notchVal);
                // The combo is enabled only when notches exist, at most one cut is selected and
                // the cut code is "S" or "Z". All other cases leave it disabled with no new
                // selection.
                if (notchesAll.Count == 0)
                {
                    notch0Cb.Enabled = false;
                }
                else if (strCutLst.Length > 1)
                {
                    notch0Cb.Enabled = false;
                }
                else if (cut != "S" && cut != "Z")
                {
                    notch0Cb.Enabled = false;
                }
                else {
                    notch0Cb.Enabled = true;
                    if (notchesAll.Keys.Contains(notch)) notch0Cb.SelectedIndex = notchesAll.Keys.IndexOf(notch);
                }

                // ADJ
                wChk.Enabled = false;

                // This checks strType, not strTypeStr. For example, an empty strType maps to
                // "T_JOIN" but still takes the else branch and reads the CONT entries.
                if ("T" == strType)
                {
                    wChk.Checked = false;
                    dist1Tb.Text = "";
                    dist1Tb.Enabled = false;
                    ktErrorMsg.Text = "";
                    ktErrorMsg.Visible = false;
                    mode1Cb.Items.Clear();
                    mode1Cb.Enabled = false;
                    notch1Cb.Items.Clear();
                    notch1Cb.Enabled = false;
                }
                else {
                    wChk.Checked = true;
                    string cut1 = "";
                    // This side repeats the first side's steps against the CONT entries of the
                    // same reference cut.
                    fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "CONT", cutSelCur, "CUT" }, ref cut1);
                    double[] distArr = new double[0];
                    double dist1 = 0;
                    if (fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "CONT", cutSelCur, "OFF" }, ref distArr))
                        dist1 = distArr[0];
                    bool cutOnDwg1 = (fullFp.get(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "CONT", cutSelCur, "CUTLINE" }) != null) ? true : false;
                    CplMap_Unsorted<string, string> groups1 = cpl.bar_cutline_modes(cut1, cutOnDwg1);
                    string mode1 = "";
                    fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "CONT", cutSelCur, "MODE" }, ref mode1);
                    string notch1 = "";
                    fullFp.lobjGet(new object[] { "ATTACH", strTypeStr, strBarType, contEn, adjEn, "CONT", cutSelCur, "NOTCH" }, ref notch1);

                    if ("N" == cut1)
                    {
                        dist1Tb.Text = "";
                        dist1Tb.Enabled = false;
                    }
                    else {
                        dist1Tb.setVal(dist1);
                        dist1Tb.Enabled = true;
                    }

                    // display warnings between CONT/ADJ
                    if (isAdjCutMulti)
                    {
                        // The precedence is the same as for sfErrorMsg, but it uses the flags from
                        // the second pass.
                        ktErrorMsg.Text = Main.getMsg("ATH_BAR_152", "Zuschnitt verschieden");
                        ktErrorMsg.Visible = true;
                    }
                    else if (isAdjToolMulti)
                    {
                        ktErrorMsg.Text = Main.getMsg("ATH_BAR_153", "Einstellungen verschieden");
                        ktErrorMsg.Visible = true;
                    }
                    else if (isAdjDistMulti)
                    {
                        ktErrorMsg.Text = Main.getMsg("ATH_BAR_154", "Abstaende verschieden");
                        ktErrorMsg.Visible = true;
                    }
                    else {
                        ktErrorMsg.Text = "";
                        ktErrorMsg.Visible = false;
                    }

                    if (groups1.Count > 0 && mode1.Length > 0 && CplArray.Contains(groups1.Keys, mode1)) 
                    {
                        mode1Cb.Enabled = true;
                        mode1Cb.Items.Clear();
                        for (int j = 0; j < groups1.Values.Length; j++) mode1Cb.Items.Add(groups1.Values[j]);
                        if (CplArray.Contains(groups1.Keys, mode1)) mode1Cb.SelectedIndex = CplArray.IndexOf(groups1.Keys, mode1);
                    }
                    else {
                        mode1Cb.Enabled = false;
                        mode1Cb.Items.Clear();
                    }

                    notch1Cb.Items.Clear();
                    // The notch items on this side come from the adjoining profile's list and are
                    // added only for cut codes "S" and "Z".
                    if (cut1 == "S" || cut1 == "Z")
                    {
                        foreach (string notchVal in modesAll.Values)
                            notch1Cb.Items.Add(notchVal);
                    }
                    // The combo is disabled first and only re-enabled in the last branch, under
                    // the same three conditions as the first side's notch combo.
                    notch1Cb.Enabled = false;
                    if (modesAll.Count == 0)
                    {
                        notch1Cb.Enabled = false;
                    }
                    else if (strCutLst.Length > 1)
                    {
                        notch1Cb.Enabled = false;
                    }
                    else if (cut1 != "S" && cut1 != "Z")
                    {
                        notch1Cb.Enabled = false;
                    }
                    else {
                        notch1Cb.Enabled = true;
                        if (CplArray.Contains(modesAll.Keys, notch1)) notch1Cb.SelectedIndex = CplArray.IndexOf(modesAll.Keys, notch1);
                    }
                }

                // cut buttons
                RadioButton[] cutBtns;
                // All nine cut buttons are unchecked first, so a button the current type does not
                // map stays unchecked.
                cutBtns = new RadioButton[] { _0Radio, _1Radio, zRadio, sRadio, gRadio, xRadio, s2Radio, g2Radio, nRadio };
                foreach (RadioButton cutBtn in cutBtns)
                    cutBtn.Checked = false;

                if ("L" == strType)
                {
                    // Button i is paired with cutVals[i], and the one whose code equals the stored
                    // cut is checked. For L, the g2 and x buttons are disabled.
                    cutBtns = new RadioButton[] { _0Radio, _1Radio, zRadio, sRadio, gRadio, s2Radio, nRadio };
                    string[] cutVals = new string[] { "0", "1", "Z", "S", "G", "/", "N" };
                    for (int i = 0; i < cutBtns.Length; i++)
                    {
                        cutBtns[i].Enabled = true;
                        cutBtns[i].Checked = (cut == cutVals[i]);
                    }
                    g2Radio.Enabled = false;
                    xRadio.Enabled = false;
                }
                else if ("T" == strType)
                {
                    // For T, the g, s2 and x buttons are disabled instead, and "<" maps to
                    // g2Radio.
                    cutBtns = new RadioButton[] { _0Radio, _1Radio, zRadio, sRadio, g2Radio, nRadio };
                    string[] cutVals = new string[] { "0", "1", "Z", "S", "<", "N" };
                    for (int i = 0; i < cutBtns.Length; i++)
                    {
                        cutBtns[i].Enabled = true;
                        cutBtns[i].Checked = (cut == cutVals[i]);
                    }
                    gRadio.Enabled = false;
                    s2Radio.Enabled = false;
                    xRadio.Enabled = false;
                }
                else if ("I" == strType)
                {
                    // For I, every button is disabled and only shows which stored cut applies.
                    cutBtns = new RadioButton[] { _0Radio, _1Radio, zRadio, sRadio, gRadio, nRadio, xRadio, s2Radio, g2Radio, nRadio };
                    string[] cutVals = new string[] { "0", "1", "Z", "S", "G", "N", "X", "/", "<", "N" };
                    for (int i = 0; i < cutBtns.Length; i++)
                    {
                        cutBtns[i].Enabled = false;
                        cutBtns[i].Checked = (cut == cutVals[i]);
                    }
                }
            }
            else {
                // With no cuts or a missing profile, every detail control is cleared and disabled,
                // including the cut list filled above.
                joinEditBtn.Enabled = false;
                cutLstLb.Items.Clear();
                cutLstLb.Enabled = false;
                sfErrorMsg.Text = "";
                sfErrorMsg.Visible = false;
                dist0Tb.Text = "";
                dist0Tb.Enabled = false;
                mode0Cb.Items.Clear();
                mode0Cb.Enabled = false;
                notch0Cb.Items.Clear();
                notch0Cb.Enabled = false;

                // cut buttons
                RadioButton[] cutBtns;
                cutBtns = new RadioButton[] { _0Radio, _1Radio, zRadio, sRadio, gRadio, nRadio, xRadio, s2Radio, g2Radio };
                foreach (RadioButton cutBtn in cutBtns)
                    cutBtn.Enabled = false;

                wChk.Enabled = false;
                ktErrorMsg.Text = "";
                ktErrorMsg.Visible = false;
                dist1Tb.Text = "";
                dist1Tb.Enabled = false;
                mode1Cb.Items.Clear();
                mode1Cb.Enabled = false;
                notch1Cb.Items.Clear();
                notch1Cb.Enabled = false;
            }

            // view
            DataItem vw = new DataItem();
            // The preview is drawn in JOIN mode from fullFp while the file is still open.
            vw.set("MODE", "JOIN");
            imageFrontJoin(imgDp, fullFp, vw);

            // The file is closed only after the preview has been drawn. After that, the running
            // flag is cleared.
            DtaFilePointer.close(ref fullFp);
            m_defaults_is_running = false;
        }
    }
}
