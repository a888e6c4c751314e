/*
 * Recomputes and converts the spacing of mullion and transom segments of a front object, whose
 * data lives in a keyed tree reached through obj, and adjusts related gap, layer and cell data.
 * Segment distances are kept under (typ, INT, DIST) and keyed by segment number. Profile widths
 * come from (typ, DIFFER, n, WIDTH) where a differing profile exists, and otherwise from the
 * shared OUT, INT, SILL or HEAD widths. Equalising a selection subtracts half the widths of each
 * segment's two bounding profiles to get a clear span, spreads the total evenly and writes the
 * list back; the mode conversion adds those half widths back or turns positions into differences.
 * None of the methods keeps state of its own; they share data only through obj, so each call sees
 * the values written by earlier ones.
 */
using System;
using System.Collections.Generic;
using Cpl_Net;
using LanlaVo;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// cpl_front_axis_equal
        /// Aufteilung der lichten Wanddicken (Uebersetzung der BricsCAD-Version)
        /// </summary>
        /// <param name="typ">(MULLION|TRANSOM)</param>
        /// <param name="mode">(DLO|DIA)</param>
        /// <param name="act">Nummer des aktiven Segments (0 fuer Pfosten; 1
        /// fuer Riegel Tisch oder Sturz; 2 fuer Riegel Deckel oder Kaempfer</param>
        public static void cpl_front_axis_equal(DtaFilePointer obj, string typ, string mode, int act)
        {
            // A null object leaves nothing to change, so the method returns at once.
            if (obj == null) return;
            // Here it collects, for each selected segment number, the sum of the half widths of
            // the two profiles bounding that segment; the DLO branch later adds the common clear
            // span to these sums.
            DataItem DOC_referenz = new DataItem();  // gemeinsamer Verbindungsraster (X-Positionen der MULLION, Y-Positionen der TRANSOM)
            DataItem OBJ_referenz = null;            // (Teil der) Referenz des Objekt-Typs (MULLION|TRANSOM)
            DataKey datakey = new DataKey();
            int out_right = 0;
            {
                // Current distances per segment number. An empty item is used when none are
                // stored, so every later lookup fails and leaves its default of 0.
                datakey.set(typ, "INT", "DIST");
                OBJ_referenz = obj.get(datakey);
                if (OBJ_referenz == null) OBJ_referenz = new DataItem();
            }
            {
                // (typ, INT, NBR) is taken as the number of the last segment. It selects the outer
                // or head profile for that segment's far side, and for transoms it marks the
                // topmost distance that is copied in and later set to null. It stays 0 when the
                // key is missing.
                object[] act_list_key = { typ, "INT", "NBR" };
                obj.lobjGet(act_list_key, ref out_right);
            }
            // The active segment's PREV and NEXT lists name the segments coupled to it; together
            // with act they form the selection that is equalised.
            DataItem act_segment = cpl_front_axis_modifiable(obj, typ, act);
            int[] sel_lst = new int[0];
            sel_lst = CplArray.Append(sel_lst, act);
            int[] PREV_SEGMENT = new int[0];
            // A missing PREV or NEXT list leaves the empty array, so that side adds no segments to
            // the selection.
            act_segment.get("PREV", ref PREV_SEGMENT);
            int[] NEXT_SEGMENT = new int[0];
            act_segment.get("NEXT", ref NEXT_SEGMENT);
            if (PREV_SEGMENT.Length > 0) sel_lst = CplArray.Append(sel_lst, PREV_SEGMENT);
            if (NEXT_SEGMENT.Length > 0) sel_lst = CplArray.Append(sel_lst, NEXT_SEGMENT);
            // Sorted ascending so segments are processed and written from first to last.
            Array.Sort(sel_lst);
            double target_length = 0.0; // Zielmass
            double gesamt_axis = 0.0; // aktuelles Masswerk inkl. aller Profilbreiten zwischen den Aussenkanten der Aussenholzer
            if (typ == "MULLION")
            {
                // ----- ----- Breite der Aussenholzer ermitteln ----- -----
                foreach (int int_list in sel_lst)
                {
                    // Each segment's stored distance adds to target_length, the total that is
                    // redistributed; a segment without a stored distance adds nothing.
                    double konstruction_dist = 0.0; // Rohmass - Profilmitte
                    if (OBJ_referenz.get(int_list, ref konstruction_dist)) target_length += konstruction_dist;
                    datakey = new DataKey();
                    datakey.set(typ, "DIFFER", int_list);
                    // A non-empty directory at (typ, DIFFER, n) marks a differing profile on the
                    // near side of segment n, whose own width then overrides the defaults.
                    object[] nachbar = Main.lobjDir(obj, datakey);
                    double nachbar_halbe_breite = 0.0;
                    if (nachbar != null && nachbar.Length > 0)
                    {
                        object[] act_list_key = { typ, "DIFFER", int_list, "WIDTH" };
                        double next_value = 0.0;
                        if (obj.lobjGet(act_list_key, ref next_value)) nachbar_halbe_breite = 0.5 * next_value;
                    }
                    else if (int_list == 0)
                    {
                        // Without a differing profile, segment 0's near side is the outer mullion
                        // and every other segment's near side is an inner mullion.
                        object[] act_list_key = { "MULLION", "OUT", "WIDTH" };
                        double act_wdth = 0.0;
                        if (obj.lobjGet(act_list_key, ref act_wdth))
                            nachbar_halbe_breite = 0.5 * act_wdth;
                    }
                    else
                    {
                        object[] act_list_key = { "MULLION", "INT", "WIDTH" };
                        double act_wdth = 0.0;
                        if (obj.lobjGet(act_list_key, ref act_wdth))
                            nachbar_halbe_breite = 0.5 * act_wdth;
                    }

                    datakey = new DataKey();
                    // The far side of segment n is boundary n+1, so boundary numbers run one ahead
                    // of segment numbers.
                    datakey.set(typ, "DIFFER", int_list + 1);
                    object[] dir = Main.lobjDir(obj, datakey);
                    double dir_halbe_breite = 0.0;
                    if (dir != null && dir.Length > 0)
                    {
                        object[] act_list_key = { typ, "DIFFER", int_list + 1, "WIDTH" };
                        double next_value = 0.0;
                        if (obj.lobjGet(act_list_key, ref next_value)) dir_halbe_breite = 0.5 * next_value;
                    }
                    else if (out_right == int_list)
                    {
                        // Only the last segment (out_right) uses the outer mullion width on its
                        // far side.
                        object[] act_list_key = { "MULLION", "OUT", "WIDTH" };
                        double act_wdth = 0.0;
                        if (obj.lobjGet(act_list_key, ref act_wdth))
                            dir_halbe_breite = 0.5 * act_wdth;
                    }
                    else
                    {
                        object[] act_list_key = { "MULLION", "INT", "WIDTH" };
                        double act_wdth = 0.0;
                        if (obj.lobjGet(act_list_key, ref act_wdth))
                            dir_halbe_breite = 0.5 * act_wdth;
                    }

                    // Example: OUT width 80, INT width 50 and no differing profiles give segment 0
                    // a sum of 40 + 25 = 65 and a middle segment 25 + 25 = 50; gesamt_axis totals
                    // these sums over the selection.
                    DOC_referenz.set(int_list, nachbar_halbe_breite + dir_halbe_breite);
                    gesamt_axis += nachbar_halbe_breite + dir_halbe_breite;
                }
                // ----- ----- ----- ----- ----- ----- ----- ----- ----- ----- -----

                if (mode == "DLO")
                {
                    // Das bestehende Masswerk wird auf die gefundenen externen
                    // lichten Abstaende verzogen
                    double val = (target_length - gesamt_axis) / sel_lst.Length;
                    // neues Masswerk der in eine Referenz kopieren
                    foreach (int int_list in sel_lst)
                    {
                        // Each new axis distance is the segment's half-width sum plus the common
                        // clear span val, so all selected clear openings become equal while the
                        // total stays target_length. Example: distances 1000 and 1200 with sums 65
                        // and 50 give val = (2200 - 115) / 2 = 1042.5 and new distances 1107.5 and
                        // 1092.5.
                        double value = 0.0;
                        if (DOC_referenz.get(int_list, ref value))
                            value = value + val;
                        // Entries of segments outside the selection are left as they were in
                        // OBJ_referenz.
                        OBJ_referenz.set(int_list, value);
                    }
                    // Masswerk eintragen
                    {
                        object[] act_list_key = { typ, "INT", "DIST" };
                        // The whole list, including unchanged segments, is written back under
                        // (typ, INT, DIST).
                        obj.lobjSet(act_list_key, OBJ_referenz);
                    }
                }
                else
                {
                    // set equal
                    double val = target_length / sel_lst.Length;
                    foreach (int int_list in sel_lst)
                    {
                        // Any mode other than DLO gives every selected segment the same axis
                        // distance, target_length divided by the count, and ignores profile
                        // widths; for example 1000 and 1200 both become 1100.
                        OBJ_referenz.set(int_list, val);
                    }
                    // Masswerk eintragen
                    {
                        object[] act_list_key = { typ, "INT", "DIST" };
                        obj.lobjSet(act_list_key, OBJ_referenz);
                    }
                }
            }
            else if (typ == "TRANSOM")
            {
                int nbr_mode = 0;
                bool sill_new = false;
                {
                    object[] act_list_key = { "TRANSOM", "SILL", "NBR" };
                    // A sill exists only when (TRANSOM, SILL, NBR) is read successfully as 1.
                    if (obj.lobjGet(act_list_key, ref nbr_mode) && nbr_mode == 1) sill_new = true;
                }
                bool sill_store = false;
                {
                    object[] act_list_key = { "TRANSOM", "SILL", "STYLE" };
                    string sill_style = "";
                    obj.lobjGet(act_list_key, ref sill_style);
                    // A sill in STORE style adds no offset below, even when it exists.
                    sill_store = sill_style == "STORE";
                }
                double sill_inset = 0.0;
                {
                    object[] act_list_key = { "TRANSOM", "SILL", "INSET" };
                    obj.lobjGet(act_list_key, ref sill_inset);
                }
                double sill_wdth = 0.0;
                {
                    object[] act_list_key = { "TRANSOM", "SILL", "WIDTH" };
                    // Sill width stays 0 without a sill, so segment 0's lower half width below is
                    // then 0 as well.
                    if (sill_new) obj.lobjGet(act_list_key, ref sill_wdth);
                }
                // Versatz des untersten Abstands durch die Schwelle
                double sill_offset = 0.0;
                // Example: inset 20 and sill width 60 give an offset of 20 + 30 = 50. It is taken
                // off segment 0 before equalising and added back afterwards.
                if (sill_new && !sill_store) sill_offset = sill_inset + 0.5 * sill_wdth;
                bool head_new = false;
                {
                    object[] act_list_key = { "TRANSOM", "HEAD", "NBR" };
                    // nbr_mode is reused here. Only a successful read equal to 1 marks a head
                    // profile; otherwise head width stays 0.
                    if (obj.lobjGet(act_list_key, ref nbr_mode) && nbr_mode == 1) head_new = true;
                }
                double head_wdth = 0.0;
                if (head_new)
                {
                    object[] act_list_key = { "TRANSOM", "HEAD", "WIDTH" };
                    obj.lobjGet(act_list_key, ref head_wdth);
                }
                // obersten Abstand aus den Abstaenden uebernehmen
                DataItem dist_ref = cpl_front_dist_to_mode(obj, "TRANSOM", "DIST");
                double last_dist = 0.0;
                if (dist_ref.get(out_right, ref last_dist)) OBJ_referenz.set(out_right, last_dist);

                foreach (int int_list in sel_lst)
                {
                    double konstruction_dist = 0.0;
                    OBJ_referenz.get(int_list, ref konstruction_dist);
                    // Segment 0 counts only its length above the sill offset.
                    if (int_list == 0) konstruction_dist -= sill_offset;
                    target_length += konstruction_dist;

                    datakey = new DataKey();
                    datakey.set(typ, "DIFFER", int_list);
                    object[] nachbar = Main.lobjDir(obj, datakey);
                    double nachbar_halbe_breite = 0.0;
                    // Segment 0 is bounded below by the sill and uses half its width, which is 0
                    // without a sill. Transoms have no OUT width fallback.
                    if (int_list == 0)
                    {
                        nachbar_halbe_breite = 0.5 * sill_wdth;
                    }
                    else if (nachbar != null && nachbar.Length > 0)
                    {
                        object[] act_list_key = { typ, "DIFFER", int_list, "WIDTH" };
                        double next_value = 0.0;
                        if (obj.lobjGet(act_list_key, ref next_value)) nachbar_halbe_breite = 0.5 * next_value;
                    }
                    else
                    {
                        object[] act_list_key = { "TRANSOM", "INT", "WIDTH" };
                        double act_wdth = 0.0;
                        if (obj.lobjGet(act_list_key, ref act_wdth))
                            nachbar_halbe_breite = 0.5 * act_wdth;
                    }

                    datakey = new DataKey();
                    datakey.set(typ, "DIFFER", int_list + 1);
                    object[] dir = Main.lobjDir(obj, datakey);
                    double dir_halbe_breite = 0.0;
                    // The last segment is bounded above by the head and uses half of head_wdth,
                    // which is 0 without a head profile. Other segments use the differing or inner
                    // transom width.
                    if (int_list == out_right)
                    {
                        dir_halbe_breite = 0.5 * head_wdth;
                    }
                    else if (dir != null && dir.Length > 0)
                    {
                        object[] act_list_key = { typ, "DIFFER", int_list + 1, "WIDTH" };
                        double next_value = 0.0;
                        if (obj.lobjGet(act_list_key, ref next_value)) dir_halbe_breite = 0.5 * next_value;
                    }
                    else
                    {
                        object[] act_list_key = { "TRANSOM", "INT", "WIDTH" };
                        double act_wdth = 0.0;
                        if (obj.lobjGet(act_list_key, ref act_wdth))
                            dir_halbe_breite = 0.5 * act_wdth;
                    }

                    // This is the same bookkeeping as for mullions: per-segment half-width sums go
                    // into DOC_referenz and their total into gesamt_axis.
                    DOC_referenz.set(int_list, nachbar_halbe_breite + dir_halbe_breite);
                    gesamt_axis += nachbar_halbe_breite + dir_halbe_breite;
                }

                if (mode == "DLO")
                {
                    double val = (target_length - gesamt_axis) / sel_lst.Length;
                    foreach (int int_list in sel_lst)
                    {
                        double value = 0.0;
                        if (DOC_referenz.get(int_list, ref value))
                            value = value + val;
                        // Segment 0 gets the sill offset back, so its stored value again includes
                        // the part subtracted before equalising.
                        if (int_list == 0) value += sill_offset;
                        OBJ_referenz.set(int_list, value);
                    }
                    // The out_right entry copied from dist_ref is set to null before the
                    // write-back, which undoes that copy.
                    OBJ_referenz.set(out_right, null);
                    // Masswerk eintragen
                    {
                        object[] act_list_key = { typ, "INT", "DIST" };
                        obj.lobjSet(act_list_key, OBJ_referenz);
                    }
                }
                else
                {
                    // set equal
                    double val = target_length / sel_lst.Length;
                    foreach (int int_list in sel_lst)
                    {
                        // Equal axis distances for all selected segments, with segment 0 again
                        // lengthened by the sill offset.
                        if (int_list == 0) OBJ_referenz.set(int_list, val + sill_offset);
                        else OBJ_referenz.set(int_list, val);
                    }
                    // As in DLO mode, the copied topmost entry is set to null before writing.
                    OBJ_referenz.set(out_right, null);
                    // Masswerk eintragen
                    {
                        object[] act_list_key = { typ, "INT", "DIST" };
                        obj.lobjSet(act_list_key, OBJ_referenz);
                    }
                }
            }
        }


        /// <summary>
        /// cpl_front_chk_gap
        /// </summary>
        /// <param name="side">(HEAD|LEFT|RIGHT)</param>
        public static double cpl_front_chk_gap(DtaFilePointer obj, string side)
        {
            // Without an object the method returns 0.0, unlike the -1.0 returned below when
            // nothing is adjusted.
            if (obj == null) return 0.0;
            // Any other side value is blanked. This skips the side-specific read and leaves
            // outSideKft at -1.0.
            if (side != "HEAD" && side != "LEFT" && side != "RIGHT") side = "";

            // All four gaps start at -1.0. outSideKft is compared against this value below to
            // decide whether a side-specific gap was given.
            double outSideKft = -1.0;
            double outLftKft = -1.0;
            double outRhtKft = -1.0;
            double outHedKft = -1.0;
            // Abstand Anschlag zu aeusserstem Elementkante inkl. vorhandener Laibung
            if (side.Length > 0)
            {
                object[] key = { "GAP", side };
                obj.lobjGet(key, ref outSideKft);
            }
            // Abstand Anschlag zu aeusserstem Elementkante inkl. vorhandener Laibung
            {
                object[] key = { "GAP", "LEFT" };
                obj.lobjGet(key, ref outLftKft);
            }
            // Abstand Anschlag zu aeusserstem Elementkante inkl. vorhandener Laibung
            {
                object[] key = { "GAP", "RIGHT" };
                obj.lobjGet(key, ref outRhtKft);
            }
            // Abstand Anschlag zu aeusserstem Elementkante inkl. vorhandener Laibung
            {
                object[] key = { "GAP", "HEAD" };
                obj.lobjGet(key, ref outHedKft);
            }


            Ename paramObj = new Ename();
            VertexArray elem_polywrk = new VertexArray();
            // The outline is computed only when Main.editObj succeeds for FRONT. Otherwise it
            // stays empty and both tangency flags remain false.
            if (Main.editObj(ref paramObj, "FRONT"))
                elem_polywrk = cpl_front_calc_outl(obj, false);
            bool isTang = false, isTangBtm = false;
            if (elem_polywrk.len() > 0)
            {
                // isTang applies Main.gVxIsTang to vertices 2 and 3, and isTangBtm to vertices 1
                // and 2, each with the first vertex's p2. The two flags choose which gaps are
                // merged below.
                isTang = Main.gVxIsTang(elem_polywrk.getVertex(2), elem_polywrk.getVertex(3), elem_polywrk.getVertex(2).p2);
                isTangBtm = Main.gVxIsTang(elem_polywrk.getVertex(1), elem_polywrk.getVertex(2), elem_polywrk.getVertex(1).p2);
            }
            double return_val = -1.0;
            // When head, left and right gaps already match, nothing is written and -1.0 is
            // returned. This check comes before the tangency cases.
            if (outHedKft == outRhtKft && outRhtKft == outLftKft)
            {
                return return_val;
            }
            else if (isTang && isTangBtm)
            {
                // With both flags set, head, left and right all receive one gap: the given side's
                // gap if it was read, else the largest of the three. Example: left 10, right 15,
                // head 20 and no side give 20 for all three.
                if (outSideKft != -1.0)
                    return_val = outSideKft;
                else
                {
                    return_val = Math.Max(outLftKft, outRhtKft);
                    return_val = Math.Max(return_val, outHedKft);
                }

                object[] key = { "GAP", "HEAD" };
                obj.lobjSet(key, return_val);
                key = new object[] { "GAP", "LEFT" };
                obj.lobjSet(key, return_val);
                key = new object[] { "GAP", "RIGHT" };
                obj.lobjSet(key, return_val);
            }
            else if (isTang && outHedKft != outLftKft)
            {
                // This case is reached only when isTang holds without isTangBtm. Head and left are
                // merged to the side gap or their maximum, and right is left as it is.
                if (outSideKft != -1.0)
                    return_val = outSideKft;
                else
                    return_val = Math.Max(outLftKft, outHedKft);

                object[] key = { "GAP", "HEAD" };
                obj.lobjSet(key, return_val);
                key = new object[] { "GAP", "LEFT" };
                obj.lobjSet(key, return_val);
            }
            else if (isTangBtm && outHedKft != outRhtKft)
            {
                // This case is reached only when isTangBtm holds without isTang. Head and right
                // are merged in the same way, and left is unchanged.
                if (outSideKft != -1.0)
                    return_val = outSideKft;
                else
                    return_val = Math.Max(outRhtKft, outHedKft);

                object[] key = { "GAP", "HEAD" };
                obj.lobjSet(key, return_val);
                key = new object[] { "GAP", "RIGHT" };
                obj.lobjSet(key, return_val);
            }
            // The merged value is returned when a case applied, else -1.0.
            return return_val;
        }


        /// <summary>
        /// ath_front_layer
        /// </summary>
        public static int ath_front_layer(DtaFilePointer obj)
        {
            // A null object returns 0, the same result as a cancelled dialog.
            if (obj == null) return 0;
            // Vorbesetzung der Ebenen
            {
                DataKey datakey = new DataKey();
                datakey.set("SETTING", "LAYER");
                // A working item built from the current layer settings, or an empty item, is
                // marked as a FRONT object. It is then passed through Main.objGen and
                // Main.matObjLayerInit before the layer dialog opens.
                DataItem ath_obj_layer = obj.get(datakey) ?? new DataItem();
                ath_obj_layer.set("TYPE", "FRONT");
                Main.objGen(ref ath_obj_layer, 0);
                Main.matObjLayerInit(ath_obj_layer);

                // Only a dialog result of 1 runs the steps below and returns 1; any other result
                // returns 0 without them.
                if (MfcDlg.Layer(new AthDlgEnv { typ = "FRONT" }) == 1)
                {
                    object[] cfg_key = { "*ATH_OBJ_LAY*", "IS_LAY" };
                    object[] cfg_key_lay;
                    int lay_art = int.MaxValue;
                    // IS_LAY selects which configured layer set is merged. 0 chooses LAY_SYS, 1
                    // chooses LAY_MAT, and any other value, including the initial int.MaxValue,
                    // chooses LAY_OWN.
                    Main.cfgGet(cfg_key, ref lay_art);
                    if (lay_art == 0) cfg_key_lay = new object[] { "*ATH_OBJ_LAY*", "LAY_SYS" };
                    else if (lay_art == 1) cfg_key_lay = new object[] { "*ATH_OBJ_LAY*", "LAY_MAT" };
                    else cfg_key_lay = new object[] { "*ATH_OBJ_LAY*", "LAY_OWN" };

                    DataItem lay_tmp = Main.cfgGet(cfg_key_lay);
                    datakey = new DataKey();
                    datakey.set("SETTING", "LAYER");
                    DataItem ath_obj_lay_wrk = new DataItem();
                    if (obj != null)
                        ath_obj_lay_wrk = obj.get(datakey) ?? new DataItem();
                    // The configured set is merged into the object's current layer settings using
                    // the true flag of mergeFrom. The result is then stored back under (SETTING,
                    // LAYER).
                    ath_obj_lay_wrk.mergeFrom(lay_tmp, true);
                    obj.set(datakey, ath_obj_lay_wrk);
                    object[] key = { "SETTING", "LAYER", "IS_LAY" };
                    // The chosen IS_LAY value is stored with the object alongside the merged
                    // layers.
                    obj.lobjSet(key, lay_art);

                    return 1;
                }
                else
                    return 0;
            }
        }


        /// <summary>
        /// cpl_front_dist_from_mode:
        /// Erzeugung der Innen/Aussenabstaende oder lichten Masse aus den
        /// vorhandenen Achsabstaenden anhand der jeweiligen Profilebreiten
        /// fuer oberleuchten bzw. Pfostenaufteilungen im Dialog.
        /// dist_lst enthaelt die vorhandenen Abstaende laut Masswerk
        /// ("AXIS" enthaelt eine Begrenzung weniger als "DIST").
        /// result (key/val) enthaelt die neuen Abstaende je nach (target_mode).
        /// </summary>
        /// <param name="typ">(MULLION|TRANSOM)</param>
        /// <param name="mode">(DIST|AXIS|PROP|DLO)</param>
        /// <param name="dist_lst">enthaelt die vorhandenen Abstaende laut
        /// Masswerk ("AXIS" enthaelt eine Begrenzung weniger als "DIST")</param>
        public static DataItem cpl_front_dist_from_mode(DtaFilePointer obj, string typ, string mode, DataItem dist_lst)
        {
            // result is the item that is returned; return_val is filled only by the transom
            // AXIS/PROP branch.
            DataItem result = new DataItem();
            DataItem return_val = new DataItem();
            // Null input gives an empty item. So do type and mode combinations not handled below,
            // such as MULLION with PROP.
            if (obj == null || dist_lst == null) return result;

            if (typ == "MULLION")
            {
                double out_right_wdth = double.MaxValue;   // Breite des aeusseren Pfostens
                {
                    object[] act_list_key = { "MULLION", "OUT", "WIDTH" };
                    obj.lobjGet(act_list_key, ref out_right_wdth);
                }
                double int_wdth = double.MaxValue;          // Breite der inneren Pfosten
                {
                    object[] act_list_key = { "MULLION", "INT", "WIDTH" };
                    obj.lobjGet(act_list_key, ref int_wdth);
                }
                // Nummer des letzten Segments
                int last_segment = int.MaxValue;
                {
                    object[] keyList = new object[0];
                    if (dist_lst != null)
                        dist_lst.getKeyList(ref keyList);
                    // A single key is taken as last_segment directly. With several keys, the loop
                    // leaves the larger of the last two keys in key-list order, which is the
                    // highest segment number when keys come in ascending order.
                    if (keyList.Length == 1)
                        last_segment = (int)keyList[0];
                    else if (keyList.Length > 1)
                    {
                        for (int iii = 0; iii < keyList.Length - 1; iii++)
                        {
                            if (keyList[iii].GetType() == typeof(int))
                                last_segment = Math.Max((int)keyList[iii], (int)keyList[iii + 1]);
                        }
                    }
                }

                if (mode == "DIST")
                {
                    // DIST input is already in target form and is returned as the same item, not a
                    // copy.
                    result = dist_lst;  // zurueckgeben fuer target_mode=="DIST"
                }
                else if (mode == "DLO")
                {
                    object[] keyList = new object[0];
                    if (dist_lst != null)
                        dist_lst.getKeyList(ref keyList);
                    // result fuer (DLO) berechnen
                    for (int int_list = 0; int_list < keyList.Length; int_list++)
                    {
                        // DLO turns clear spans into axis distances. Each segment, counted by
                        // position 0..n-1, gets half its near and half its far profile width
                        // added, which is the reverse of the DLO step in cpl_front_axis_equal.
                        bool dif_act = false;
                        DataKey datakey = new DataKey();
                        datakey.set(typ, "DIFFER", int_list);
                        if (Main.lobjDir(obj, datakey) != null && Main.lobjDir(obj, datakey).Length > 0)
                            dif_act = true;

                        double outerWidth = 0.0;
                        double innerWidth = 0.0;
                        if (dif_act)
                        {
                            object[] act_list_key = { typ, "DIFFER", int_list, "WIDTH" };
                            obj.lobjGet(act_list_key, ref outerWidth);
                        }
                        else if (int_list == 0)
                            outerWidth = out_right_wdth;
                        else
                            outerWidth = int_wdth;

                        dif_act = false;
                        datakey = new DataKey();
                        datakey.set(typ, "DIFFER", int_list + 1);
                        if (Main.lobjDir(obj, datakey) != null && Main.lobjDir(obj, datakey).Length > 0)
                            dif_act = true;

                        if (dif_act)
                        {
                            object[] act_list_key = { typ, "DIFFER", int_list + 1, "WIDTH" };
                            obj.lobjGet(act_list_key, ref innerWidth);
                        }
                        else if (last_segment == int_list)
                            innerWidth = out_right_wdth;
                        else
                            innerWidth = int_wdth;
                        // Example: a clear span of 1000 for segment 0, with OUT width 80, INT
                        // width 50 and no differing profiles, gives 1000 + 40 + 25 = 1065.
                        double dist_act = 0.0;
                        dist_lst.get(int_list, ref dist_act);
                        dist_act += 0.5 * outerWidth + 0.5 * innerWidth;
                        // dist_lst is updated in place, so the caller's item changes and is also
                        // the one returned.
                        dist_lst.set(int_list, dist_act);
                    }
                    result = dist_lst;
                }
                else if (mode == "AXIS")
                {
                    object[] keyList = new object[0];
                    if (dist_lst != null)
                    {
                        dist_lst.getKeyList(ref keyList);
                        // Keys are sorted and then copied into an int array, which unboxes each
                        // key.
                        Array.Sort(keyList);
                    }
                    int[] keyList2 = new int[keyList.Length];
                    if (keyList.Length > 0)
                        keyList.CopyTo(keyList2, 0);

                    // result fuer DIST-->(AXIS) berechnen
                    result = new DataItem();
                    // AXIS input holds positions. Each result entry is the difference between the
                    // next and the current position, stored under the lower key, so n positions
                    // give n-1 distances. Example: positions 0, 1000, 2500 give {0: 1000, 1:
                    // 1500}.
                    while (keyList2.Length > 1)
                    {
                        double dist_act = 0.0;
                        double dist_wrk = 0.0;
                        double dist_wrk_prev = 0.0;
                        dist_lst.get(keyList2[1], ref dist_wrk);
                        dist_lst.get(keyList2[0], ref dist_wrk_prev);
                        dist_act = dist_wrk - dist_wrk_prev;
                        result.set(keyList2[0], dist_act);
                        // Dropping the first key on each pass ends the loop when one key is left.
                        keyList2 = CplArray.RemoveAt(keyList2, 0);
                    }
                }
            }
            else if (typ == "TRANSOM")
            {
                double out_left = 0.0;
                DataKey datakey = new DataKey();
                // out_left is the width of the lowest boundary: the differing profile 0 if
                // present, else the sill width.
                datakey.set("TRANSOM", "DIFFER", 0);
                object[] dir = Main.lobjDir(obj, datakey);
                if (dir != null && dir.Length > 0)
                {
                    object[] act_list_key = { "TRANSOM", "DIFFER", 0, "WIDTH" };
                    obj.lobjGet(act_list_key, ref out_left);
                }
                else
                {
                    object[] act_list_key = { "TRANSOM", "SILL", "WIDTH" };
                    obj.lobjGet(act_list_key, ref out_left);
                }
                double int_dist = 0.0;
                {
                    object[] act_list_key = { "TRANSOM", "INT", "WIDTH" };
                    obj.lobjGet(act_list_key, ref int_dist);
                }
                bool sill_new = false;
                {
                    int sill_mode = 0;
                    object[] act_list_key = { "TRANSOM", "SILL", "NBR" };
                    if (obj.lobjGet(act_list_key, ref sill_mode) && sill_mode == 1) sill_new = true;
                }
                bool sill_store = false;
                {
                    object[] act_list_key = { "TRANSOM", "SILL", "STYLE" };
                    string sill_style = "";
                    obj.lobjGet(act_list_key, ref sill_style);
                    sill_store = sill_style == "STORE";
                }
                double sill_gap = 0.0;
                {
                    object[] act_list_key = { "GAP", "SILL" };
                    // sill_gap from (GAP, SILL) is used only in DIST mode when no sill exists.
                    obj.lobjGet(act_list_key, ref sill_gap);
                }
                double sill_min = 0.0;
                {
                    object[] act_list_key = { "TRANSOM", "SILL", "INSET" };
                    obj.lobjGet(act_list_key, ref sill_min);
                }
                // Nummer des letzten Segments
                int last_segment = 0;
                {
                    // Same rule as for mullions, but the default is 0.
                    object[] keyList = new object[0];
                    if (dist_lst != null)
                        dist_lst.getKeyList(ref keyList);
                    if (keyList.Length == 1)
                        last_segment = (int)keyList[0];
                    else if (keyList.Length > 1)
                    {
                        for (int iii = 0; iii < keyList.Length - 1; iii++)
                        {
                            if (keyList[iii].GetType() == typeof(int))
                                last_segment = Math.Max((int)keyList[iii], (int)keyList[iii + 1]);
                        }
                    }
                }

                if (mode == "DLO")
                {
                    // oberste DIST loeschen
                    int last_lst = int.MaxValue;
                    {
                        // last_lst is found by the same rule with default int.MaxValue. That entry
                        // is then set to null so the topmost distance is dropped before
                        // conversion.
                        object[] keyList = new object[0];
                        if (dist_lst != null)
                            dist_lst.getKeyList(ref keyList);
                        if (keyList.Length == 1)
                            last_lst = (int)keyList[0];
                        else if (keyList.Length > 1)
                        {
                            for (int iii = 0; iii < keyList.Length - 1; iii++)
                            {
                                if (keyList[iii].GetType() == typeof(int))
                                    last_lst = Math.Max((int)keyList[iii], (int)keyList[iii + 1]);
                            }
                        }
                    }
                    dist_lst.set(last_lst, null);
                    // result generieren fuer (DLO)
                    object[] keyList2 = new object[0];
                    // Keys are re-read after dropping the top entry, and segments are again
                    // counted by position 0..n-1.
                    if (dist_lst != null) dist_lst.getKeyList(ref keyList2);
                    for (int int_list = 0; int_list < keyList2.Length; int_list++)
                    {
                        bool dif_act = false;
                        datakey = new DataKey();
                        datakey.set(typ, "DIFFER", int_list);
                        if (Main.lobjDir(obj, datakey) != null && Main.lobjDir(obj, datakey).Length > 0)
                            dif_act = true;

                        double outerWidth = 0.0;
                        double innerWidth = 0.0;
                        double dist_tmp = 0.0;

                        if (int_list == 0)
                        {
                            // Segment 0 with a sill that is not STORE gets the full out_left width
                            // plus inset; with out_left equal to the sill width, this matches the
                            // inset, offset and half-width share that cpl_front_axis_equal
                            // subtracts. A STORE sill or no sill adds nothing. Example: width 60
                            // and inset 20 add 80.
                            if (sill_new && sill_store)
                                outerWidth = 0.0;
                            else if (sill_new)
                                outerWidth = out_left + sill_min;
                            else
                                outerWidth = 0.0;
                        }
                        else if (dif_act)
                        {
                            // The differing width is halved only after a successful read; a failed
                            // read leaves 0.
                            object[] act_list_key = { typ, "DIFFER", int_list, "WIDTH" };
                            if (obj.lobjGet(act_list_key, ref outerWidth))
                                outerWidth = outerWidth * 0.5;
                        }
                        else
                            outerWidth = 0.5 * int_dist;

                        dif_act = false;
                        datakey = new DataKey();
                        datakey.set(typ, "DIFFER", int_list + 1);
                        if (Main.lobjDir(obj, datakey) != null && Main.lobjDir(obj, datakey).Length > 0)
                            dif_act = true;

                        // The far side never uses a head width here, only a differing or inner
                        // transom width.
                        if (dif_act)
                        {
                            object[] act_list_key = { typ, "DIFFER", int_list + 1, "WIDTH" };
                            if (obj.lobjGet(act_list_key, ref innerWidth))
                                innerWidth = innerWidth * 0.5;
                        }
                        else
                            innerWidth = 0.5 * int_dist;

                        dist_lst.get(int_list, ref dist_tmp);
                        dist_tmp += outerWidth + innerWidth;
                        // As in the mullion branch, dist_lst itself is changed and returned.
                        dist_lst.set(int_list, dist_tmp);
                    }
                    result = dist_lst;
                }
                else if (mode == "DIST")
                {
                    // result generieren fuer (DIST)
                    object[] keyList = new object[0];
                    if (dist_lst != null) dist_lst.getKeyList(ref keyList);
                    for (int int_list = 0; int_list < keyList.Length; int_list++)
                    {
                        double tmp_dist = double.MaxValue;
                        // Segment 0 is shifted by the sill. A STORE sill subtracts half of
                        // out_left, a normal sill adds the inset plus half of out_left, and no
                        // sill subtracts the sill gap. Example: 1000 with inset 20 and width 60
                        // becomes 1050.
                        if (int_list == 0)
                        {
                            if (sill_new && sill_store)
                            {
                                dist_lst.get(int_list, ref tmp_dist);
                                tmp_dist -= 0.5 * out_left;
                            }
                            else if (sill_new)
                            {
                                dist_lst.get(int_list, ref tmp_dist);
                                tmp_dist = tmp_dist + sill_min + 0.5 * out_left;
                            }
                            else
                            {
                                dist_lst.get(int_list, ref tmp_dist);
                                tmp_dist -= sill_gap;
                            }
                        }
                        else if (int_list == last_segment)
                        {
                            // The last segment is marked with double.MaxValue, and its entry is
                            // set to null below, which drops the topmost distance.
                            tmp_dist = double.MaxValue;
                        }
                        else
                        {
                            dist_lst.get(int_list, ref tmp_dist);
                        }
                        // double.MaxValue marks entries to set to null; every other value is
                        // written back.
                        if (tmp_dist != double.MaxValue)
                            dist_lst.set(int_list, tmp_dist);
                        else
                            dist_lst.set(int_list, null);
                    }
                    result = dist_lst;
                }
                else if (mode == "AXIS" || mode == "PROP")
                {
                    double prev_dist = 0.0;
                    // prev_dist starts at segment 0's value. A normal sill reduces it by half of
                    // out_left and the inset; a STORE sill or no sill leaves it unchanged.
                    dist_lst.get(0, ref prev_dist);
                    if (sill_new && sill_store)
                    {
                    }
                    else if (sill_new)
                        prev_dist = prev_dist - 0.5 * out_left - sill_min;
                    int selected = 0;
                    object[] keyList = new object[0];
                    if (dist_lst != null)
                        dist_lst.getKeyList(ref keyList);
                    // The loop runs count-2 times. It reads segments 1..count-2 and stores each
                    // one's difference from the previous value under the key below it, so the last
                    // key is never read. Example: values 100, 1100, 2300, 3000 without a sill give
                    // {0: 1000, 1: 1200}.
                    for (int iii = 0; iii < keyList.Length - 2; iii++)
                    {
                        selected++;
                        double tmp_dist = 0.0;
                        dist_lst.get(selected, ref tmp_dist);
                        tmp_dist -= prev_dist;
                        int jjj = selected - 1;
                        return_val.set(jjj, tmp_dist);
                        dist_lst.get(selected, ref prev_dist);
                    }
                    // Unlike the other branches, this returns a new item and leaves dist_lst
                    // unchanged.
                    result = return_val;
                }
            }
            return result;
        }


        /// <summary>
        /// cpl_front_cell_base
        /// </summary>
        /// <param name="_class">(WING|SILL)</param>
        public static int[] cpl_front_cell_base(DtaFilePointer obj, string _class, int left, int sill)
        {
            // A null object returns null; otherwise the result is at least an empty array.
            if (obj == null) return null;

            int[] return_val = new int[0];

            DataKey datakey = new DataKey();
            datakey.set(_class);
            // The direct children of _class are taken as column numbers and each column's children
            // as row numbers, with keys cast to int.
            object[] partListKey = Main.lobjDir(obj, datakey);
            if (partListKey != null && partListKey.Length > 0)
            {
                foreach (int col in partListKey)
                {
                    datakey = new DataKey();
                    datakey.set(_class, col);
                    object[] rowListKey = Main.lobjDir(obj, datakey);
                    if (rowListKey != null && rowListKey.Length > 0)
                    {
                        foreach (int row in rowListKey)
                        {
                            object[] act_list_key;
                            int ver = 0;
                            {
                                act_list_key = new object[] { _class, col, row, "VER" };
                                // VER and HOR default to 0 and are passed to cpl_front_cell_own
                                // together with the column and row.
                                obj.lobjGet(act_list_key, ref ver);
                            }
                            int hor = 0;
                            {
                                act_list_key = new object[] { _class, col, row, "HOR" };
                                obj.lobjGet(act_list_key, ref hor);
                            }

                            int[][] own = cpl_front_cell_own(obj, _class, col, row, hor, ver);

                            int[] act = { left, sill };
                            // A cell matches when CplArray.Contains finds the pair {left, sill} in
                            // the list from cpl_front_cell_own. Its column and row are appended as
                            // two flat ints, so the result reads col, row, col, row, and so on.
                            if (own.Length > 0 && CplArray.Contains(own, act))
                                return_val = CplArray.Append(return_val, new int[] { col, row });
                        }
                    }
                }
            }
            // The array is empty when no cell matches.
            return return_val;
        }

    }
}
