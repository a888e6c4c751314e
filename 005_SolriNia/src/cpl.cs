using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// CPL C#-DLL
/// </summary>
namespace SolriNia
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is kept between calls except what the
    /// methods write into the Cpl_Net.Main configuration store.
    /// </summary>
    public class cpl
    {
        /// <summary>
        /// CPL: acad_scales
        /// </summary>
        public static Cpl_Net.DataItem acad_scales1()
        {
            Cpl_Net.lUnit unit = Cpl_Net.lUnit.kUnitless;

            // The drawing unit only decides which of the two scale groups comes first in the
            // result; it does not filter any scale out.
            unit = Cpl_Net.Main.acadUnitGet();

            // True exactly when the unit is meters, centimeters or millimeters, i.e. when IndexOf
            // finds it in the three-element array.
            bool xeUnits = CplArray.IndexOf(new Cpl_Net.lUnit[] { Cpl_Net.lUnit.kMeters, Cpl_Net.lUnit.kCentimeters, Cpl_Net.lUnit.kMillimeters, }, unit) == -1 ? false : true;

            // When acad_scales returns null, keyScale stays empty, both groups stay empty and the
            // method returns an empty DataItem instead of null.
            Cpl_Net.DataItem scales = Cpl_Net.Main.acad_scales();
            object[] keyScale = new object[0];
            if (scales != null) scales.getKeyList(ref keyScale);

            var nsc = new Cpl_Net.DataItem();
            var csc = new Cpl_Net.DataItem();
            // Splits the scales into two groups by whether the key text contains "="; because
            // every key lands in exactly one group, the two groups can never share a key and the
            // merge below never overwrites an entry.
            for (int i = 0; i < keyScale.Length; i++)
            {
                string key = (string)keyScale[i];
                if (key.IndexOf("=") != -1)
                {
                    var dblValue = 0.0;
                    // Entries whose value cannot be read as a double are dropped from both groups.
                    if (scales.get(key, ref dblValue))
                    {
                        nsc.set(key, dblValue);
                    }
                }
                else
                {
                    var dblValue = 0.0;
                    if (scales.get(key, ref dblValue))
                    {
                        csc.set(key, dblValue);
                    }
                }
            }

            Cpl_Net.DataItem sc = null;
            // With a metric unit the result starts as a copy of the "=" group and then receives
            // the other entries; otherwise the order is reversed.
            if (xeUnits)
            {
                // Built from a copy of nsc, so adding the csc entries below does not change nsc.
                sc = new Cpl_Net.DataItem(nsc);
                keyScale = new object[0];
                if (csc != null) csc.getKeyList(ref keyScale);
                for (int i = 0; i < keyScale.Length; i++)
                {
                    var dblValue = 0.0;
                    if (csc.get(keyScale[i], ref dblValue))
                    {
                        sc.set(keyScale[i], dblValue);
                    }
                }
            }
            else
            {
                sc = new Cpl_Net.DataItem(csc);
                keyScale = new object[0];
                if (nsc != null) nsc.getKeyList(ref keyScale);
                for (int i = 0; i < keyScale.Length; i++)
                {
                    var dblValue = 0.0;
                    if (nsc.get(keyScale[i], ref dblValue))
                    {
                        sc.set(keyScale[i], dblValue);
                    }
                }
            }
            return sc;
        }


        /// <summary>
        /// CPL: acad_scale_search
        /// </summary>
        public static string acad_scale_search(double scale)
        {
            Cpl_Net.lUnit unit = Cpl_Net.lUnit.kUnitless;

            unit = Cpl_Net.Main.acadUnitGet();

            // The key list is only used for its length; entries are then read by integer position
            // 0..n-1 with the subkeys "NAME" and "SCALE".
            Cpl_Net.DataItem list = Cpl_Net.Main.acad_scale_list();
            object[] keyList = new object[0];
            if (list != null) list.getKeyList(ref keyList);

            var nList = new int[0];
            var cList = new int[0];
            for (int i = 0; i < keyList.Length; i++)
            {
                var keyName = "";
                list.get(new object[] { i, "NAME" }, ref keyName);

                // InsertAt position 0 collects indices in reverse order; for example entries 0, 1
                // and 2 with "=" in the names of 0 and 2 give nList [2, 0] and cList [1].
                if (keyName.IndexOf("=") != -1) nList = CplArray.InsertAt(nList, 0, i);
                else cList = CplArray.InsertAt(cList, 0, i);
            }
            var name = "";

            var xList = new int[0];
            // Same unit rule as acad_scales1: with meters, centimeters or millimeters the "="
            // entries are searched first, so they win when both groups contain a matching scale.
            if (CplArray.Contains(new Cpl_Net.lUnit[] { Cpl_Net.lUnit.kMeters, Cpl_Net.lUnit.kCentimeters, Cpl_Net.lUnit.kMillimeters }, unit))
            {
                xList = CplArray.Append(nList, cList);
            }
            else
            {
                xList = CplArray.Append(cList, nList);
            }
            // mTol stays 0.0 when "_RNDL" is missing; the strict comparisons below then can never
            // be true and the method returns an empty string.
            double mTol = 0.0;
            Cpl_Net.Main.cfgGet("_RNDL", ref mTol);

            foreach (var k in xList)
            {
                var scaleValue = 0.0;
                if (list == null) break;
                var scaleIx = new object[] { k, "SCALE", };
                list.get(scaleIx, ref scaleValue);
                // Matches on the open interval (scaleValue - mTol, scaleValue + mTol); the
                // name.Length check keeps the first match in xList order. Example: mTol 0.01 and
                // scale 50.0 match an entry with SCALE 50.005 but not one with 50.01.
                if (scale > scaleValue - mTol && scale < scaleValue + mTol && name.Length == 0)
                {
                    list.get(new object[] { k, "NAME" }, ref name);
                }
            }
            // Empty string when no entry matched or when the matching entry had no readable NAME.
            return name;
        }

        /// <summary>
        /// CPL: ate_subtypes
        /// </summary>
        public static Cpl_Net.DataItem ateSubtypes()
        {
            // Maps each subtype key to its display label; the leader subtypes added below use the
            // same key names that objLeaderSubtypes maps to ldrSubtypes keys.
            Cpl_Net.DataItem st = new Cpl_Net.DataItem();
            st.set("BLECH", Cpl_Net.Main.objTypeLabel("BLECH"));
            st.set("FOLIE", Cpl_Net.Main.objTypeLabel("FOLIE"));
            st.set("SILIKON", Cpl_Net.Main.objTypeLabel("SILIKON"));
            st.set("KLOTZ", Cpl_Net.Main.objTypeLabel("KLOTZ"));
            st.set("DICHT", Cpl_Net.Main.objTypeLabel("DICHT"));
            st.set("REGION", Cpl_Net.Main.objTypeLabel("REGION"));
            st.set("HLBZ", Cpl_Net.Main.objTypeLabel("HLBZ"));
            st.set("DM", Cpl_Net.Main.objTypeLabel("DM"));
            st.set("DIN", Cpl_Net.Main.objTypeLabel("DIN"));
            // PIECE receives the label looked up for DIN, so both keys show the same text.
            st.set("PIECE", Cpl_Net.Main.objTypeLabel("DIN"));
            st.set("FSHEET", Cpl_Net.Main.objTypeLabel("FSHEET"));
            st.set("DRILL", Cpl_Net.Main.objTypeLabel("DRILL"));
            // EXTR has no object-type label and takes its text from the message catalog, with
            // "Extrusion" as fallback.
            st.set("EXTR", Cpl_Net.Main.getMsg("ATH_E_EXTRUSION", "Extrusion"));

            // Each leader entry is added only when ldrSubtypes has a LABEL under that subtype, so
            // a missing subtype leaves its key out of the result rather than adding an empty
            // label.
            Cpl_Net.DataItem ldrSt = Cpl_Net.Main.ldrSubtypes();
            string ldr = "";
            if (ldrSt.get(new object[] { "LDR", "LABEL" }, ref ldr))
                st.set("LDR", ldr);

            string panel = "";
            if (ldrSt.get(new object[] { "PANEL", "LABEL" }, ref panel))
                st.set("PANEL_LDR", panel);

            string bar = "";
            if (ldrSt.get(new object[] { "BAR", "LABEL" }, ref bar))
                st.set("BAR_LDR", bar);

            string splice = "";
            if (ldrSt.get(new object[] { "BAR_SPLICE", "LABEL" }, ref splice))
                st.set("BAR_SPLICE", splice);

            string fpanel = "";
            if (ldrSt.get(new object[] { "FRONT_PANEL", "LABEL" }, ref fpanel))
                st.set("FRONT_PANEL", fpanel);

            string pos = "";
            if (ldrSt.get(new object[] { "POS", "LABEL" }, ref pos))
                st.set("POS", pos);

            string grid = "";
            if (ldrSt.get(new object[] { "GRID", "LABEL" }, ref grid))
                st.set("GRID_LDR", grid);

            string grido = "";
            if (ldrSt.get(new object[] { "GRID_OUTL", "LABEL" }, ref grido))
                st.set("GRID_OUTL", grido);

            string cs = "";
            if (ldrSt.get(new object[] { "CSSYM", "LABEL" }, ref cs))
                st.set("CSSYM", cs);

            string sheet = "";
            if (ldrSt.get(new object[] { "SHEET_UNFOLD", "LABEL" }, ref sheet))
                st.set("SHEET_UNFOLD", sheet);

            string build = "";
            if (ldrSt.get(new object[] { "BUILD", "LABEL" }, ref build))
                st.set("BUILD_LDR", build);

            string front = "";
            if (ldrSt.get(new object[] { "FRONT", "LABEL" }, ref front))
                st.set("FRONT_LDR", front);

            return st;
        }

        /// <summary>
        /// CPL: bar_bt_label0
        /// </summary>
        public static string bar_bt_label0(Cpl_Net.DtaFilePointer obj, string grp, string bt, string country)
        {
            // Entries are checked in a fixed order (TOP, FROMGRP, XREF, FROMOBJ, plain LABEL); the
            // first test that finds data decides how the label is built.
            string label = "";
            if (obj == null) return label;

            // A TOP entry holds the name of another bar type in the same group, and the method
            // recurses on that name until it reaches an entry of one of the other kinds.
            if (obj.get(new object[] { grp, bt, "", "TOP" }) != null)
            {
                string child = "";
                if (obj.lobjGet(new object[] { grp, bt, "", "TOP" }, ref child))
                    label = bar_bt_label0(obj, grp, child, country);
            }
            else
            if (obj.get(new object[] { grp, bt, "", "FROMGRP" }) != null)
            {
                // FROMGRP ignores the bar type and takes the object's own label, first from the
                // path ["", "LABEL"] and then from the top-level "LABEL".
                if (!obj.lobjGet(new object[] { "", "LABEL" }, ref label))
                {
                    obj.lobjGet("LABEL", ref label);
                }
                label = Cpl_Net.Main.bezGet(label, country);
            }
            else
            if (obj.get(new object[] { grp, bt, "XREF" }) != null)
            {
                // ateRefSearch receives the name by ref and must return true before the referenced
                // object is opened; the using block disposes the pointer opened by lobjOpen.
                var lobjName = obj.get(new object[] { grp, bt, "XREF" });
                if (lobjName != null && Cpl_Net.Main.ateRefSearch(ref lobjName, "BAR"))
                {
                    using (Cpl_Net.DtaFilePointer lobj = Cpl_Net.DtaFilePointer.lobjOpen(lobjName))
                    {
                        if (lobj != null)
                        {
                            lobj.lobjGet(new object[] { "", "LABEL" }, ref label);
                            label = Cpl_Net.Main.bezGet(label, country);
                        }
                    }
                }
            }
            else
            if (obj.get(new object[] { grp, bt, "", "FROMOBJ" }) != null)
            {
                // FROMOBJ uses the GEN entry of the bar type only when it is a directory;
                // otherwise the label stays empty.
                var gen = obj.get(new object[] { grp, bt, "GEN" });
                if (gen != null && gen.isDir())
                {
                    label = Cpl_Net.Main.objLabel(gen, country);
                }
            }
            else
            {
                // Default case: the bar type's own LABEL, passed through bezGet with the given
                // country.
                obj.lobjGet(new object[] { grp, bt, "LABEL" }, ref label);
                label = Cpl_Net.Main.bezGet(label, country);
            }
            return label;
        }

        /// <summary>
        /// CPL: bar_bt_order0
        /// </summary>
        public static string bar_bt_order0(Cpl_Net.DtaFilePointer obj, string grp, string bt)
        {
            // Same branch order as bar_bt_label0, but returns an order code; no bezGet conversion
            // is applied in any branch.
            string order = "";
            if (obj == null) return order;

            if (obj.get(new object[] { grp, bt, "", "TOP" }) != null)
            {
                string child = "";
                if (obj.lobjGet(new object[] { grp, bt, "", "TOP" }, ref child))
                    order = bar_bt_order0(obj, grp, child);
            }
            else
            if (obj.get(new object[] { grp, bt, "", "FROMGRP" }) != null)
            {
                // FROMGRP reads the object's own ORDER, first from ["", "ORDER"] and then from the
                // top-level "ORDER".
                if (!obj.lobjGet(new object[] { "", "ORDER" }, ref order))
                {
                    obj.lobjGet("ORDER", ref order);
                }
            }
            else
            if (obj.get(new object[] { grp, bt, "XREF" }) != null)
            {
                // For an XREF the order is read from the referenced object after ateRefSearch has
                // resolved the name.
                var name = obj.get(new object[] { grp, bt, "XREF" });
                if (name != null && Cpl_Net.Main.ateRefSearch(ref name, "BAR"))
                {
                    using (Cpl_Net.DtaFilePointer lobj = Cpl_Net.DtaFilePointer.lobjOpen(name))
                    {
                        if (lobj != null) lobj.lobjGet(new object[] { "", "ORDER" }, ref order);
                    }
                }

            }
            else
            if (obj.get(new object[] { grp, bt, "", "FROMOBJ" }) != null)
            {
                var gen = obj.get(new object[] { grp, bt, "GEN" });
                if (gen != null && gen.isDir())
                {
                    // FROMOBJ prefers GEN/ORDER and falls back to GEN/BST when ORDER is missing.
                    if (!obj.lobjGet(new object[] { grp, bt, "GEN", "ORDER" }, ref order))
                        obj.lobjGet(new object[] { grp, bt, "GEN", "BST" }, ref order);
                }
            }
            else obj.lobjGet(new object[] { grp, bt, "ORDER" }, ref order);

            return order;
        }

        /// <summary>
        /// CPL: bar_cut_classes
        /// </summary>
        public static List<string> bar_cut_classes(object obj, bool all)
        {
            // Accepts a string name or reference, an Ename, or a DataItem; the GetType()
            // comparisons are exact, so any other type, including derived types, leaves lobj null
            // and yields an empty list.
            var cls = new List<string>();
            if (obj == null) return cls;

            Cpl_Net.DtaFilePointer lobj = null;
            if (obj.GetType() == typeof(string))
            {
                string s = (string)obj;
                // Reference strings open a library group (Bgru) when libRefp is true, otherwise a
                // block when ateRefp is true; a plain name is looked up in the "ATH_BAR"
                // dictionary instead.
                if (Cpl_Net.Main.lobjRefp(s))
                {
                    if (Cpl_Net.Main.libRefp(s))
                        lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Bgru, Cpl_Net.DtaFilePointer.kRead, s);

                    else if (Cpl_Net.Main.ateRefp(s))
                        lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Block, Cpl_Net.DtaFilePointer.kRead, s);
                }
                else
                {
                    var dict = Cpl_Net.Main.dictDir("ATH_BAR");
                    if (CplArray.Contains(dict, s))
                    {
                        var ena = Cpl_Net.Main.dictObj(new string[] { "ATH_BAR", s });
                        // The dictionary entry is used only when both parts of its Ename are
                        // non-zero.
                        if (ena != null && ena.e0 != 0 && ena.e1 != 0)
                            lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, ena);
                    }
                }
            }
            else if (obj.GetType() == typeof(Cpl_Net.Ename))
            {
                var ena = (Cpl_Net.Ename)obj;
                if (Cpl_Net.Main.lobjRefp(ena))
                {
                    lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, ena);
                }
                else
                {
                    // For an Ename that is not a lobj reference, its type handle is read; only
                    // entities of TYPE "BAR" are followed further.
                    var th = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Thandle, Cpl_Net.DtaFilePointer.kRead, ena);
                    var type = "";
                    if (th.get("TYPE", ref type) && type == "BAR")
                    {
                        var son = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, ena);
                        object[] list = new object[0];
                        // A non-empty "XR" directory on the entity means it carries its own data,
                        // so the entity itself is opened; otherwise the bar is located by its
                        // NAME.
                        if (son.dir("XR", ref list) && list.Length > 0)
                        {
                            lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, ena);
                        }
                        else
                        {
                            // NAME is first read as a string and looked up in "ATH_BAR"; only if
                            // that read fails is it read as an Ename and opened directly.
                            var dname = "";
                            var adoo = new Cpl_Net.Ename();
                            if (th.get("NAME", ref dname))
                            {
                                var dict = Cpl_Net.Main.dictDir("ATH_BAR");
                                if (CplArray.Contains(dict, dname))
                                {
                                    var ena2 = Cpl_Net.Main.dictObj(new string[] { "ATH_BAR", dname });
                                    if (ena2 != null && ena2.e0 != 0 && ena2.e1 != 0)
                                        lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, dname);
                                }
                            }
                            else if (th.get("NAME", ref adoo))
                            {
                                lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, adoo);
                            }
                        }
                        Cpl_Net.DtaFilePointer.close(ref son);
                    }
                    Cpl_Net.DtaFilePointer.close(ref th);
                }
            }
            else if (obj.GetType() == typeof(Cpl_Net.DataItem))
            {
                lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Dr, Cpl_Net.DtaFilePointer.kRead, (Cpl_Net.DataItem)obj);
            }
            // Nothing could be opened, so nothing is left to close.
            if (lobj == null) return cls;

            // Cut classes are gathered from the three sections BT, ZZ and UG; empty CUT values and
            // repeats are skipped.
            foreach (var lbt in new[] { "BT", "ZZ", "UG", })
            {
                object[] bts = new object[0];
                lobj.dir(lbt, ref bts);
                foreach (object bt in bts)
                {
                    var c = "";
                    if (lobj.lobjGet(new object[] { lbt, bt, "CUT" }, ref c)
                        && c != "" && !cls.Contains(c))
                    {
                        cls.Add(c);
                    }
                }
            }
            // Unless all is true, every class that bar_cut_notch reports as a notch is removed
            // from the result.
            if (!all)
            {
                // bar_cut_notch reads the sections again through this same pointer and closes it
                // at its end.
                var notches = bar_cut_notch(lobj);
                foreach (string notch in notches.Keys) cls.Remove(notch);
            }

            Cpl_Net.DtaFilePointer.close(ref lobj);

            // Sorted with the default string comparer, so the result order does not depend on
            // section order.
            cls.Sort();
            return cls;
        }

        /// <summary>
        /// CPL: bar_cut_notch
        /// </summary>
        public static SortedList<string, string> bar_cut_notch(object obj)
        {
            // Opens the object the same way as bar_cut_classes and also accepts an already open
            // DtaFilePointer, which it uses as is.
            var notches = new SortedList<string, string>();
            if (obj == null) return notches;

            Cpl_Net.DtaFilePointer lobj = null;
            if (obj.GetType() == typeof(string))
            {
                string s = (string)obj;
                if (Cpl_Net.Main.lobjRefp(s))
                {
                    if (Cpl_Net.Main.libRefp(s))
                        lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Bgru, Cpl_Net.DtaFilePointer.kRead, s);

                    else if (Cpl_Net.Main.ateRefp(s))
                        lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Block, Cpl_Net.DtaFilePointer.kRead, s);
                }
                else
                {
                    var dict = Cpl_Net.Main.dictDir("ATH_BAR");
                    if (CplArray.Contains(dict, s))
                    {
                        var ena = Cpl_Net.Main.dictObj(new string[] { "ATH_BAR", s });
                        if (ena != null && ena.e0 != 0 && ena.e1 != 0)
                            lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, ena);
                    }
                }
            }
            else if (obj.GetType() == typeof(Cpl_Net.Ename))
            {
                var ena = (Cpl_Net.Ename)obj;
                if (Cpl_Net.Main.lobjRefp(ena))
                {
                    lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, ena);
                }
                else
                {
                    var th = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Thandle, Cpl_Net.DtaFilePointer.kRead, ena);
                    var type = "";
                    if (th.get("TYPE", ref type) && type == "BAR")
                    {
                        var son = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, ena);
                        object[] list = new object[0];
                        if (son.dir("XR", ref list) && list.Length > 0)
                        {
                            lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, ena);
                        }
                        else
                        {
                            var dname = "";
                            var adoo = new Cpl_Net.Ename();
                            if (th.get("NAME", ref dname))
                            {
                                var dict = Cpl_Net.Main.dictDir("ATH_BAR");
                                if (CplArray.Contains(dict, dname))
                                {
                                    var ena2 = Cpl_Net.Main.dictObj(new string[] { "ATH_BAR", dname });
                                    if (ena2 != null && ena2.e0 != 0 && ena2.e1 != 0)
                                        lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, dname);
                                }
                            }
                            else if (th.get("NAME", ref adoo))
                            {
                                lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kRead, adoo);
                            }
                        }
                        Cpl_Net.DtaFilePointer.close(ref son);
                    }
                    Cpl_Net.DtaFilePointer.close(ref th);
                }
            }
            else if (obj.GetType() == typeof(Cpl_Net.DataItem))
            {
                lobj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Dr, Cpl_Net.DtaFilePointer.kRead, (Cpl_Net.DataItem)obj);
            }
            else if (obj.GetType() == typeof(Cpl_Net.DtaFilePointer))
            {
                lobj = (Cpl_Net.DtaFilePointer)obj;
            }
            // When nothing could be opened the result is an empty map.
            if (lobj == null) return notches;

            // First pass: collects the distinct, non-empty CUT values of all BT, ZZ and UG
            // entries; each becomes a candidate notch with an empty label.
            var cuts = new List<string>();
            foreach (var lbt in new[] { "BT", "ZZ", "UG", })
            {
                object[] bts = new object[0];
                lobj.dir(lbt, ref bts);
                foreach (object bt in bts)
                {
                    var c = "";
                    if (lobj.lobjGet(new object[] { lbt, bt, "CUT" }, ref c)
                        && c != "" && !cuts.Contains(c))
                    {
                        cuts.Add(c);
                    }
                }
            }
            foreach (var cut in cuts) notches.Add(cut, "");

            // Second pass: a cut class stays only if each entry carrying it has SUBTRACT set; the
            // first entry without SUBTRACT removes the key, and later entries with that cut are
            // then skipped by ContainsKey.
            foreach (var lbt in new[] { "BT", "ZZ", "UG", })
            {
                object[] bts = new object[0];
                lobj.dir(lbt, ref bts);
                foreach (object bt in bts)
                {
                    var cut = "";
                    lobj.lobjGet(new object[] { lbt, bt, "CUT" }, ref cut);

                    if (notches.ContainsKey(cut))
                    {
                        bool subtract = false;
                        // subtract stays false when SUBTRACT cannot be read, which removes the cut
                        // class.
                        lobj.lobjGet(new object[] { lbt, bt, "SUBTRACT" }, ref subtract);
                        if (cut != "" && subtract != false)
                        {
                            // Appending a tab and splitting keeps only the text before the first
                            // tab of the label; a label "A\tB" becomes "A", a label without a tab
                            // is kept whole. Each later subtracting entry with the same cut
                            // overwrites the value.
                            string s = ath.bar_bt_label(lobj, lbt, bt.ToString(), "-1");
                            s += '\t'.ToString() + cut;
                            var toks = s.Split('\t');
                            s = toks[0].Trim();
                            notches[cut] = s;
                        }
                        else notches.Remove(cut);
                    }
                }
            }
            // Also closes a DtaFilePointer that the caller passed in, so the caller must not keep
            // using it afterwards.
            Cpl_Net.DtaFilePointer.close(ref lobj);
            return notches;
        }

        /// <summary>
        /// CPL: bar_cut_data_set
        /// </summary>
        public static void bar_cut_data_set(Cpl_Net.DataItem data, string cut)
        {
            // Brings a cut data item into a consistent state for the cut class cut, clearing
            // entries that the class does not use.
            if (data == null) return;
            data.set("CUT", cut);

            // OFF defaults to [0.0] when missing.
            var off = new[] { 0.0 };
            data.get("OFF", ref off);
            // Single-character cuts among 0, 1, G, /, < and N keep only the first offset; all
            // other cuts keep the whole array. Example: cut "G" with OFF [5.0, 7.0] stores [5.0].
            data.set("OFF", ("01G/<N".Contains(cut) && cut.Length == 1 ? new[] { off[0] } : off));
            data.set("ORIG", null);
            data.set("SOURCE", null);

            // NOTCH is kept only for the cuts S and Z.
            if (cut != "S" && cut != "Z")
                data.set("NOTCH", null);

            // RECT, UNION and GROUP are kept only for the single-character cuts S, Z, 0 and 1.
            if (!(cut.Length == 1 && "SZ01".Contains(cut))) // S, Z, 0, 1
            {
                data.set("RECT", null);
                data.set("UNION", null);
                data.set("GROUP", null);
            }

            // FACADE is the assumed mode when the item has none.
            var mode = "FACADE";
            data.get("MODE", ref mode);

            // The mode list depends on whether CUTLINE is present, so it is computed before
            // CUTLINE is cleared below.
            var modes = bar_cutline_modes(cut, data.get("CUTLINE") != null);
            if (!CplArray.Contains(modes.Keys, mode))
            {
                // An invalid mode is replaced by the first listed mode, which bar_cutline_modes
                // always adds as BASIC; with no modes at all MODE is set to null. Example: cut "0"
                // with mode FACADE becomes BASIC.
                mode = modes.Count > 0 ? modes.Keys[0] : null;
            }
            data.set("MODE", mode);

            // CUTLINE and SHADOW survive only for cut Z, and Z gets SHADOW 1 when none is set.
            if (cut != "Z")
            {
                data.set("CUTLINE", null);
                data.set("SHADOW", null);
            }
            else
            {
                if (data.get("SHADOW") == null) data.set("SHADOW", 1);
            }
        }


        /// <summary>
        /// CPL: bar_cut_data_set
        /// </summary>
        /// !!static overload
        public static Cpl_Net.DataItem bar_cut_data_set(string cut)
        {
            // Starts from an empty item, so OFF ends up as [0.0] and MODE as the first allowed
            // mode or null.
            var data = new Cpl_Net.DataItem();
            bar_cut_data_set(data, cut);
            return data;
        }


        /// <summary>
        /// CPL: bar_cutline_modes
        /// </summary>
        public static CplMap_Unsorted<string, string> bar_cutline_modes(string cut, bool cutline)
        {
            // Returns the modes a cut class allows, keyed by mode code with a localized label as
            // value.
            var modesLst = new CplMap_Unsorted<string, string>();
            // Any cut other than exactly Z, S, 0 or 1 ends with an empty map, either here or
            // because no branch below matches (for example "" or "S0" pass this substring test).
            if (!"ZS01".Contains(cut)) return modesLst;

            // BASIC is added first in every non-empty case: for Z, for S with a cutline, and for 0
            // and 1.
            if (cut == "Z" ||
                (cut == "S" && cutline != false) ||
                (cut == "0" || cut == "1"))
            {
                modesLst.Add("BASIC", Cpl_Net.Main.getMsg("ATH_BAR_156", "Basis"));
            }
            // FACADE is allowed for Z and for S with a cutline; S without a cutline gets no modes
            // at all.
            if (cut == "Z" || (cut == "S" && cutline != false))
            {
                modesLst.Add("FACADE", Cpl_Net.Main.getMsg("ATH_BAR_157", "Fassade"));
            }
            // SPECIFIC is offered for Z only when a cutline exists.
            if (cut == "Z")
            {
                if (cutline) modesLst.Add("SPECIFIC", Cpl_Net.Main.getMsg("ATH_BAR_158", "Extern"));
            }
            // AXIS is offered for 0 and 1, and GLASS only for 1; so 0 yields BASIC, AXIS and 1
            // yields BASIC, AXIS, GLASS.
            if (cut == "0" || cut == "1")
            {
                modesLst.Add("AXIS", Cpl_Net.Main.getMsg("ATH_BAR_160", "Achse"));
            }
            if (cut == "1")
            {
                modesLst.Add("GLASS", Cpl_Net.Main.getMsg("ATH_BAR_159", "Füllung"));
            }
            return modesLst;
        }


        /// <summary>
        /// CPLARG_LISTDCL1
        /// </summary>
        public static string[] dim_dec_lst(bool is_imp)
        {
            // Returns nine precision patterns in ascending precision, so index i means i decimal
            // places in the metric list and the i-th fraction step in the imperial list.
            string[] list = null;
            if (is_imp)
            {
                // Imperial patterns halve the fraction each step, from whole inches at index 0 to
                // 1/256 at index 8.
                list = new[]{"0'-0\"", "0'-0 1/2\"", "0'-0 1/4\"", "0'-0 1/8\"", "0'-0 1/16\"",
                            "0'-0 1/32\"", "0'-0 1/64\"", "0'-0 1/128\"", "0'-0 1/256\"" };
            }
            else
            {
                list = new[] {  "0", "0.0", "0.00", "0.000", "0.0000",
                                "0.00000", "0.000000", "0.0000000", "0.00000000" };
            }
            return list;
        }

        /// <summary>
        /// CPLARG_LISTDCL2
        /// </summary>
        public static Cpl_Net.DataItem dim_dsep_lst()
        {
            // Keys are the separator characters themselves; each label shows the quoted character
            // followed by its localized name.
            Cpl_Net.DataItem list = new Cpl_Net.DataItem();
            string label = "\".\" (" + Cpl_Net.Main.getMsg("CPL_DIM_021", "Punkt") + ")";
            list.set(".", label);

            label = "\",\" (" + Cpl_Net.Main.getMsg("CPL_DIM_022", "Komma") + ")";
            list.set(",", label);

            label = "\" \" (" + Cpl_Net.Main.getMsg("CPL_DIM_023", "Leerzeichen") + ")";
            list.set(" ", label);

            return list;
        }

        /// <summary>
        /// CPLARG_MODEGET
        /// </summary>
        public static Cpl_Net.DataItem dim_mode_get(string asz, string[] key)
        {
            // An empty key array is replaced by one empty key so that key[0] can be read safely
            // below.
            asz = asz.Length > 0 ? asz : "";
            key = key.Length > 0 ? key : new[] { "" };

            Cpl_Net.MatMgr ctm = new Cpl_Net.MatMgr();
            // Determines the fallback material: the configured "*ATL_SYS*" MAT, read as a string
            // or else as a string array whose first element is taken.
            string[] material = ctm.matExAll();

            string[] config = new string[0];
            string mat = "";
            if (!Cpl_Net.Main.cfgGet(new object[] { "*ATL_SYS*", "MAT" }, ref mat))
                Cpl_Net.Main.cfgGet(new object[] { "*ATL_SYS*", "MAT" }, ref config);

            mat = config.Length > 0 ? config[0] : mat;
            // A configured material that exists is passed through mat_subst; otherwise the first
            // known material is used, and if none is known the configured text stays.
            if (CplArray.Contains(material, mat)) mat = mat_subst(mat);
            else if (material.Length > 0) mat = material[0];


            // Builds the configuration path DIM_MODE, asz, key...; for asz "A3" and key ["OFFS"]
            // it is ["DIM_MODE", "A3", "OFFS"].
            var ix = new object[key.Length + 2];
            ix[0] = "DIM_MODE";
            ix[1] = asz;
            for (int i = 0; i < key.Length; i++) ix[i + 2] = key[i];

            Cpl_Net.DataItem mode = Cpl_Net.Main.cfgGet(ix);
            // Falls back to the entry stored under an empty asz when the specific entry is
            // missing.
            if (mode == null)
            {
                ix[1] = "";
                mode = Cpl_Net.Main.cfgGet(ix);
            }
            // Without any stored entry, OFFS defaults to 150.0 and MAT to the material found
            // above; other keys get an empty DataItem.
            if (mode == null)
            {
                mode = new Cpl_Net.DataItem();
                if (key[0] == "OFFS") mode.set(null, 150.0);
                else if (key[0] == "MAT") mode.set(null, mat);
            }

            // The path is rebuilt because ix[1] may have been cleared above; the value is then
            // written under the original asz, so a general or default value becomes a stored entry
            // for that asz on the first call.
            ix = new object[key.Length + 2];
            ix[0] = "DIM_MODE";
            ix[1] = asz;
            for (int i = 0; i < key.Length; i++) ix[i + 2] = key[i];

            // Reading back after cfgSet returns the stored copy rather than the local mode object.
            Cpl_Net.Main.cfgSet(ix, mode);
            return Cpl_Net.Main.cfgGet(ix);
        }

        /// <summary>
        /// CPLARG_STRTYP_ATT_INF0
        /// </summary>
        public static Cpl_Net.DataItem dl_vl_base()
        {
            // Keys combine a vertical letter (T, C, B) and a horizontal letter (L, C, R), giving
            // nine placements, plus the extra key "00".
            Cpl_Net.DataItem base1 = new Cpl_Net.DataItem();
            base1.set("TL", Cpl_Net.Main.getMsg("CPL163", "oben links"));
            base1.set("TC", Cpl_Net.Main.getMsg("CPL164", "oben mitte"));
            base1.set("TR", Cpl_Net.Main.getMsg("CPL165", "oben rechts"));
            base1.set("CL", Cpl_Net.Main.getMsg("CPL166", "mitte links"));
            base1.set("CC", Cpl_Net.Main.getMsg("CPL167", "zentriert"));
            base1.set("CR", Cpl_Net.Main.getMsg("CPL168", "mitte rechts"));
            base1.set("BL", Cpl_Net.Main.getMsg("CPL169", "unten links"));
            base1.set("BC", Cpl_Net.Main.getMsg("CPL170", "unten mitte"));
            base1.set("BR", Cpl_Net.Main.getMsg("CPL171", "unten rechts"));
            base1.set("00", Cpl_Net.Main.getMsg("CPL_DL_062", "0,0"));
            return base1;
        }


        /// <summary>
        /// CPL: dwg_bkr_layouts
        /// </summary>
        public static string[] dwg_bkr_layouts(string dwt)
        {
            // Returns the layout names stored for the template, read from what dwg_bkr_read placed
            // under "*DWT*"; an unknown template gives an empty array.
            var lays = Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT" });
            object[] ly = new object[0];
            if (lays != null)
                lays.getKeyList(ref ly);

            string[] npl = new string[0];
            for (int i = 0; i < ly.Length; i++)
            {
                // The comparison is case-sensitive, so only a layout named exactly "Model" is left
                // out.
                if ((string)ly[i] != "Model")
                    npl = CplArray.Append(npl, (string)ly[i]);
            }
            return npl;
        }


        /// <summary>
        /// CPL: dwg_bkr_scales
        /// </summary>
        public static Cpl_Net.DataItem dwg_bkr_scales(string dwt)
        {
            // Returns the stored SCALES entry directly, which is null when dwg_bkr_read has not
            // stored one for this template.
            var scl = Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "SCALES" });
            return scl;
        }


        /// <summary>
        /// CPL: dwg_bkr_read
        /// </summary>
        public static void dwg_bkr_read(string dwt, string dwt_path)
        {

            // Works as a cache: the template file is read only when no configuration entry with
            // keys exists for dwt yet.
            var scl = Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt });
            object[] scl_keyList = new object[0];
            if (scl != null)
                scl.getKeyList(ref scl_keyList);

            if (scl_keyList.Length == 0)
            {
                // The whole dwgInfo result is stored under "*DWT*", dwt; a null result stores
                // nothing, and the later reads then find no data.
                var ldata = Cpl_Net.Main.dwgInfo(dwt_path);

                if (ldata != null) Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt }, ldata);

                // Copies each DIMENSION value into HEADER under the same key, so later reads only
                // need to look at HEADER.
                ldata = Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "DIMENSION" });
                object[] keyList = new object[0];
                if (ldata != null)
                    ldata.getKeyList(ref keyList);

                foreach (var key in keyList)
                {
                    object value = new object();
                    if (Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "DIMENSION", key }, ref value))
                    {
                        Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "HEADER", key }, value);
                    }
                }

                bool frame = false;
                {
                    // double.MaxValue marks "no value"; when HEADER lacks DIMTXT the current
                    // dimtxt system variable is stored in its place.
                    double dimTxt = double.MaxValue;
                    if (!Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "HEADER", "DIMTXT" }, ref dimTxt))
                    {
                        dimTxt = (double)Cpl_Net.Main.acadGetVar("dimtxt");
                        if (dimTxt != double.MaxValue)
                        {
                            Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "HEADER", "DIMTXT" }, dimTxt);
                        }
                    }
                }


                // Each layout's blocks are scanned twice: once for a title frame and once for a
                // caption block.
                ldata = Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT" });
                keyList = new object[0];
                if (ldata != null)
                    ldata.getKeyList(ref keyList);

                // foreach iterates the array that keyList held when the loop started, so
                // reassigning keyList inside the loop does not change which layouts are visited.
                foreach (string pl in keyList)
                {
                    ldata = Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "BLOCK" });
                    keyList = new object[0];
                    if (ldata != null)
                        ldata.getKeyList(ref keyList);

                    foreach (string blk in keyList)
                    {
                        // A block counts as a frame when its upper-cased name starts with
                        // ATH_FRAME.
                        frame = (blk.ToUpper().StartsWith("ATH_FRAME")) ? true : false;

                        ldata = Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "BLOCK", blk, "ATT" });
                        object[] att = new object[0];
                        if (ldata != null)
                            ldata.getKeyList(ref att);

                        // Frame and caption data are written only for blocks that have at least
                        // one attribute.
                        var atm = (att.Length > 0) ? true : false;

                        if (blk.Length > 0)
                        {
                            if (frame == true)
                            {
                                if (atm == true)
                                {
                                    // NAME is set and ATT cleared before the attributes are
                                    // copied, so with several frame blocks in one layout the last
                                    // one processed replaces the earlier ones.
                                    Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "FRAME", "NAME" }, blk);
                                    Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "FRAME", "ATT" }, null);

                                    foreach (string adata in att)
                                    {
                                        var aval = "";
                                        Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "BLOCK", blk, "ATT", adata, "VALUE" }, ref aval);

                                        var ada = "";
                                        Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "BLOCK", blk, "ATT", adata, "PROMPT" }, ref ada);

                                        var ca = "";
                                        // The attribute ATH_PATH_PL maps to the caption name
                                        // PATH_FULL; all others are named by
                                        // ath.plan_caption_att_name.
                                        if (adata.ToUpper() == "ATH_PATH_PL")
                                        {
                                            ca = "PATH_FULL";
                                        }
                                        else
                                        {
                                            ca = ath.plan_caption_att_name(adata);
                                        }

                                        var be = "";
                                        // The label comes from ath.plan_att_label0 under the
                                        // caption name; when none is found the attribute tag is
                                        // used instead.
                                        var be_obj = ath.plan_att_label0();
                                        if (be_obj != null)
                                            be_obj.get(ca, ref be);

                                        if (be.Length == 0)
                                        {
                                            ada = ada.Replace(":", "");
                                            ada = ada.Trim();
                                        }

                                        if (be.Length == 0) be = adata;
                                        // A value of "_" is stored as an empty string.
                                        if (aval == "_") aval = "";
                                        // Each attribute is stored under its caption name with its
                                        // TAG, LABEL and VALUE.
                                        Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "FRAME", "ATT", ca, "TAG" }, adata);
                                        Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "FRAME", "ATT", ca, "LABEL" }, be);
                                        Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "FRAME", "ATT", ca, "VALUE" }, aval);
                                    }
                                }
                            }
                        }
                        // Caption blocks are those whose upper-cased name starts with SCHRIFT or
                        // LEGEND; no such name also starts with ATH_FRAME, so a block gets at most
                        // one of the two roles.
                        if (!(blk.ToUpper().StartsWith("SCHRIFT") || blk.ToUpper().StartsWith("LEGEND")))
                            frame = false;
                        else
                            frame = true;

                        ldata = Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "BLOCK", blk, "ATT" });
                        att = new object[0];
                        if (ldata != null)
                            ldata.getKeyList(ref att);

                        atm = (att.Length > 0) ? true : false;

                        if (blk.Length > 0)
                        {
                            if (frame == true)
                            {
                                if (atm == true)
                                {
                                    // Same scheme as the frame: NAME set, ATT cleared, then TAG,
                                    // LABEL and VALUE per attribute.
                                    Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "CAPTION", "NAME" }, blk);
                                    Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "CAPTION", "ATT" }, null);

                                    foreach (string adata in att)
                                    {
                                        var aval = "";
                                        Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "BLOCK", blk, "ATT", adata, "VALUE" }, ref aval);

                                        var ada = "";
                                        Cpl_Net.Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "BLOCK", blk, "ATT", adata, "PROMPT" }, ref ada);

                                        // Unlike the frame branch, ATH_PATH_PL gets no special
                                        // caption name here.
                                        var ca = ath.plan_caption_att_name(adata);

                                        var be = "";
                                        var be_obj = ath.plan_att_label0();
                                        if (be_obj != null)
                                            be_obj.get(ca, ref be);

                                        if (be.Length == 0)
                                        {
                                            ada = ada.Replace(":", "");
                                            ada = ada.Trim();
                                        }

                                        if (be.Length == 0) be = adata;

                                        if (aval == "_") aval = "";
                                        Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "CAPTION", "ATT", ca, "TAG" }, adata);
                                        Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "CAPTION", "ATT", ca, "LABEL" }, be);
                                        Cpl_Net.Main.cfgSet(new object[] { "*DWT*", dwt, "LAYOUT", pl, "CAPTION", "ATT", ca, "VALUE" }, aval);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// CPL: elevationType
        /// </summary>
        public static bool elevationType(Cpl_Net.Ename ex)
        {
            // All three conditions must hold: entity type CPL_ELEVATION, a TYPE of FRONT, ELEM or
            // LOGI_ELEM, and a SUBTYPE of BIM or DRAW.
            var type = "";
            Cpl_Net.Main.objectType(ex, ref type);
            bool elStr = (type == "CPL_ELEVATION");

            // The type handle is closed before the result is returned.
            var th = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Thandle, Cpl_Net.DtaFilePointer.kReadWrite, ex, null);
            var evType = "";
            th.get("TYPE", ref evType);
            bool frLeFr = CplArray.Contains(new[] { "FRONT", "ELEM", "LOGI_ELEM" }, evType);

            var evSubType = "";
            th.get("SUBTYPE", ref evSubType);
            bool bimDraw = CplArray.Contains(new[] { "BIM", "DRAW" }, evSubType);

            Cpl_Net.DtaFilePointer.close(ref th);

            if (elStr && frLeFr && bimDraw) return true;

            return false;
        }


        /// <summary>
        /// CPL: elevationModel
        /// </summary>
        public static bool elevationModel(Cpl_Net.Ename ex)
        {
            // True only for an XRECORD entity whose data has TYPE "ELEVATION".
            var type = "";
            Cpl_Net.Main.objectType(ex, ref type);
            bool elStr = (type == "XRECORD");


            var son = new Cpl_Net.DtaFilePointer();
            type = "";
            // A null or empty Ename is not opened; type stays empty and the result is false.
            if (!Cpl_Net.Ename.isNullOrEmpty(ex))
            {
                son = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kReadWrite, ex, null);
                son.get(new object[] { "", "TYPE" }, ref type);
                Cpl_Net.DtaFilePointer.close(ref son);
            }
            return (elStr && type == "ELEVATION");
        }


        /// <summary>
        /// CPL: g_vl_bulgp
        /// </summary>
        public static bool g_vl_bulgp(Cpl_Net.VertexArray vl)
        {
            // True as soon as one vertex has a non-zero bulge; an empty list gives false.
            for (int i = 0; i < vl.len(); i++)
            {
                if (vl.getVertex(i).bulg != 0.0) return true;
            }
            return false;
        }


        /// <summary>
        /// CPL: g_vl_geom
        /// </summary>
        public static int g_vl_geom(Cpl_Net.VertexArray vl)
        {
            // Appends vertex 0 at the end so the test also covers the closing step of the list.
            if (vl.len() > 0) vl = vl.append(vl.getVertex(0));

            // Bit flags: 2 is set when any vertex is an arc (non-zero bulge), 1 when any straight
            // vertex is in an octant other than 0, 2, 4 or 6 as reported by gVxOktant; the result
            // is 0 to 3, e.g. an arc together with such a straight vertex gives 3.
            var geom = 0;
            for (int i = 0; i < vl.len(); i++)
            {
                var v = vl.getVertex(i);
                if (v.bulg != 0.0) geom = geom | 2;
                else
                {
                    if (!CplArray.Contains(new[] { 0, 2, 4, 6 }, Cpl_Net.Main.gVxOktant(v))) geom = geom | 1;
                }
            }
            return geom;
        }

        /// <summary>
        /// CPL: g_vl_slantp
        /// </summary>
        public static bool g_vl_slantp(Cpl_Net.VertexArray vl)
        {
            // True when gVlOktant reports at least one of the odd octants 1, 3, 5 or 7 for the
            // list.
            var oktants = Cpl_Net.Main.gVlOktant(vl);
            var ix = CplArray.SetSect(new[] { 1, 3, 5, 7 }, oktants);
            return (ix.Length > 0);
        }


        /// <summary>
        /// CPL: g_vl_divide1
        /// </summary>
        public static Cpl_Net.Vertex2Array g_vl_divide1(Cpl_Net.VertexArray vl0, int n)
        {
            // Splits the path into about n pieces of equal length by repeated trial; null, empty
            // or zero-length input and n == 0 give an empty result.
            var vl = new Cpl_Net.Vertex2Array();
            if (vl0 == null || vl0.len() == 0 || vl0.geomLength() == 0.0) return vl;
            if (n == 0) return vl;

            // A negative count is used as its absolute value; n == 1 returns the whole path as a
            // single piece.
            if (n < 0) n = -n;
            if (n == 1) return new Cpl_Net.Vertex2Array(vl0);

            // Start with the exact share length; example: length 100 and n 4 give dist 25.
            var dist = vl0.geomLength() / n;
            var rest = dist;
            // 1e-5 is kept as tolerance when "_RNDL" is not configured.
            double mTol = 1e-5;
            Cpl_Net.Main.cfgGet("_RNDL", ref mTol);

            var ptList = new Cpl_Net.Point3dArray();
            // After each pass rest becomes the distance from the last point reached to the path
            // end, then dist is corrected using that new rest: with dist 25, n 4 and rest 6, dist
            // becomes 25 - (25 - 6) / 8 = 22.625. Passes repeat while rest exceeds the tolerance.
            for (int count = 0; rest > mTol; rest = Cpl_Net.Main.disTance(ptList.getPt(-1), vl0.getVertex(-1).p2), dist = dist - ((dist - rest) / (2 * n)))
            {
                // After more than 10000 passes without reaching the end the method gives up and
                // returns an empty result.
                if (count++ > 10000) return vl;

                // Each pass restarts at the first point of the path and moves the outline built by
                // gOutline from the current step length along the path.
                var grid = Cpl_Net.Main.gOutline(22, new[] { -dist });
                var pt = vl0.getVertex(0).p1;

                ptList = new Cpl_Net.Point3dArray();
                ptList.append(pt);

                var iL = new Cpl_Net.Point3dArray();
                // Each intersection of the path with the outline placed at the current point gives
                // the next division point; the loop ends when no intersection is found.
                while ((iL = vl0.intersectWith(new Cpl_Net.VertexArray(grid).move(pt.asVector()), Cpl_Net.VertexIntFlag.kVertexNormal)).len() > 0)
                {
                    var attached = false;
                    var iPt = iL.getPt(0);
                    // A point that matches an earlier division point within the tolerance on all
                    // three axes counts as already used, and the second intersection is taken
                    // instead.
                    for (int i = ptList.len() - 1; i >= 0; i--)
                    {
                        if (Math.Abs(ptList.getPt(i).x - iPt.x) < mTol &&
                            Math.Abs(ptList.getPt(i).y - iPt.y) < mTol &&
                            Math.Abs(ptList.getPt(i).z - iPt.z) < mTol)
                        {
                            attached = true;
                            break;
                        }
                    }
                    if (!attached) pt = iL.getPt(0);
                    else
                    {
                        // With only one intersection and that one already used, the walk cannot
                        // advance and the pass ends.
                        if (iL.len() <= 1) break;
                        pt = iL.getPt(1);
                    }

                    ptList.append(pt);
                }
            }
            // Cuts the path between consecutive division points; the number of pieces is one less
            // than the number of points, which need not equal n.
            for (int i = 0; i < ptList.len() - 1; i++)
            {
                var vlTmp = Cpl_Net.Main.gVlCut(vl0, ptList.getPt(i), ptList.getPt(i + 1));
                vl.append(vlTmp.norm());
            }
            return vl;
        }

        /// <summary>
        /// CPL: g_vx_int_vl_near
        /// </summary>
        public static Cpl_Net.Point3d g_vx_int_vl_near(Cpl_Net.Vertex vx, Cpl_Net.VertexArray vl, Cpl_Net.Point3d px)
        {
            // Returns null when no vertex of vl is found near px.
            Cpl_Net.Vertex v1 = null;
            if (!Cpl_Net.Main.gVxSearch(vl, px, ref v1)) return null;

            // Takes the intersection of vx with the found vertex nearest to px; when that point
            // lies on vl it is returned as is.
            var i1 = Cpl_Net.Main.gVxIntNear(vx, v1, px);
            if (!vl.isPoint(i1))
            {
                // Otherwise vx is extended by half its arc length at each end, along the tangent
                // direction at its midpoint, and intersected with the whole list.
                var angVx = vx.wTan(vx.mid());
                var halfLenVx = 0.5 * vx.bulgLen();

                var vxc = new Cpl_Net.Vertex(Cpl_Net.Main.polar(vx.p1, angVx, -halfLenVx), Cpl_Net.Main.polar(vx.p2, angVx, halfLenVx));
                var iL = vl.intersectWith(new Cpl_Net.VertexArray(vxc), Cpl_Net.VertexIntFlag.kVertexNormal);
                // The intersection nearest to px replaces the earlier result; with no
                // intersections the earlier result is returned unchanged.
                if (iL.len() > 0) i1 = Cpl_Net.Main.gNearP1(px, iL);
            }
            return i1;
        }

        /// <summary>
        /// CPL: g_rndl
        /// </summary>
        public static double g_rndl(double r)
        {
            // Rounds r to a multiple of the "_RNDL" tolerance, halves away from zero; without a
            // tolerance, or with 0.0, r is returned unchanged.
            var mTol = 0.0;
            // The (int) cast truncates toward zero, so adding half a tolerance with r's sign
            // rounds both ways. Example with 0.01: 1.234 gives (1.239 / 0.01) → 123 → 1.23, and
            // -1.236 gives -124.1 → -124 → -1.24.
            if (Cpl_Net.Main.cfgGet("_RNDL", ref mTol) && mTol != 0.0)
                return mTol * (int)((r + mTol * (r < 0.0 ? -0.5 : 0.5)) / mTol);

            return r;
        }


        /// <summary>
        /// CPL: g_vl_divide_arc
        /// </summary>
        public static Cpl_Net.Vertex2Array g_vl_divide_arc(Cpl_Net.VertexArray vl, int n)
        {
            // Splits an arc chain into n arcs of equal angle; n == 0 or a negative n gives an
            // empty result.
            var vl2 = new Cpl_Net.Vertex2Array();
            if (n == 0) return vl2;

            // The total sweep is the sum of the absolute bulge angles of all vertices; example:
            // two quarter arcs with n 3 give a total of π and steps of π/3.
            double ovr = 0.0;
            int v = 0;
            for (v = 0; v < vl.len(); v++)
            {
                ovr += Math.Abs(Cpl_Net.Main.gBulgAng(vl.getVertex(v).bulg));
            }
            // Centre, radius, start point and direction come from vertex 0 only, so the pieces
            // follow vertex 0's circle.
            var cen = vl.getVertex(0).cen();
            var pt = new Cpl_Net.Point3d(vl.getVertex(0).p1);
            var sign = vl.getVertex(0).bulg < 0.0 ? -1 : 1;
            var len = cen.distanceTo(pt);

            var a = ovr / n;
            var aa = Cpl_Net.Main.angle(cen, pt);
            var b = Cpl_Net.Main.gAngBulg(a);

            // A zero radius yields an empty result.
            if (len == 0.0) return vl2;

            // The sign of vertex 0's bulge sets the direction of both the angle step and the bulge
            // of each new arc.
            a *= sign;
            b *= sign;
            // Each piece runs from the previous end point to the point one step further around the
            // centre, and each is appended as its own VertexArray.
            for (int i = 0; i < n; i++)
            {
                aa = aa + a;
                var p2 = Cpl_Net.Main.polar(cen, aa, len);

                vl2.append(new Cpl_Net.VertexArray(new Cpl_Net.Vertex(pt, p2, b)));
                pt = p2;
            }
            return vl2;
        }


        /// <summary>
        /// CPL: ldr_txt_he_ff
        /// </summary>
        public static double ldrTxtHeff(Cpl_Net.DataItem gen)
        {
            // Effective text height = DIMTXT times the scale factor; a null item gives 0.0.
            if (gen == null) return 0.0;

            // ANNOSCALE 1 marks annotative text; any other value or a missing entry means
            // non-annotative.
            var is_annotative = false;
            var annoscale = 0;
            if (gen.get("ANNOSCALE", ref annoscale) && annoscale == 1)
                is_annotative = true;

            var style = "";
            gen.get("DIMSTYLE", ref style);

            // A DIMTXT missing on the item is read from the dimension style named in DIMSTYLE.
            double dimtxt = 0.0;
            if (!gen.get("DIMTXT", ref dimtxt))
                dimtxt = (double)Cpl_Net.Main.acadDimstyleGet(style, "DIMTXT", true);

            // Non-annotative text uses the item's DIMSCALE or the dimscale system variable;
            // annotative text uses the inverse of cannoscalevalue. Example: DIMTXT 2.5 with
            // cannoscalevalue 0.02 gives 2.5 × 50 = 125.
            var dimscale = 0.0;
            if (!(is_annotative == true))
            {
                if (!gen.get("DIMSCALE", ref dimscale))
                    dimscale = (double)Cpl_Net.Main.acadGetVar("dimscale");
            }
            else
                dimscale = 1.0 / (double)Cpl_Net.Main.acadGetVar("cannoscalevalue");

            var heff = dimtxt * dimscale;
            return heff;
        }


        /// <summary>
        /// CPL: libDwgIsTree
        /// </summary>
        public static bool libDwgIsTree()
        {
            // The result is computed only when "*OBJ_DICT_TREE*" is missing and then cached as 1
            // or 0, so later calls just read the stored flag.
            var isTree = false;
            // Starts from true and becomes false as soon as one object type's dictionary has a
            // lobj reference as its first entry.
            if (Cpl_Net.Main.cfgGet("*OBJ_DICT_TREE*") == null)
            {
                isTree = true;

                var st = Cpl_Net.Main.atetypes();
                object[] typeList = new object[0];
                if (st != null)
                    st.getKeyList(ref typeList);

                // Object types whose dictionary is empty do not affect the result.
                foreach (string type in typeList)
                {
                    var d1 = Cpl_Net.Main.objDict(type);
                    var ena = Cpl_Net.Main.objDictDir(d1);
                    var ename = ena.Length > 0 ? ena[0] : null;
                    if (ename != null && Cpl_Net.Main.lobjRefp(ename))
                    {
                        isTree = false;
                    }
                }
                Cpl_Net.Main.cfgSet("*OBJ_DICT_TREE*", (isTree ? 1 : 0));
            }
            // The flag is always read back from the configuration, whether it was just computed or
            // already cached.
            var flag = 0;
            Cpl_Net.Main.cfgGet("*OBJ_DICT_TREE*", ref flag);
            return (flag == 1);
        }


        /// <summary>
        /// CPL: libTmpName
        /// </summary>
        public static string libTmpName(string libtype, string[] folder, string prefix)
        {
            // Finds the first unused temporary library name in the form prefix plus a four-digit
            // counter.
            var path = new string[0];

            // In tree mode the search path starts at CPL_OBJ and adds the FOLDER name of each
            // given folder; empty folder names are skipped.
            if (libDwgIsTree())
            {
                path = new[] { "CPL_OBJ", };
                if (folder != null)
                {
                    foreach (var fol in folder)
                    {
                        var fo = Cpl_Net.Main.strLibName(fol);
                        var sf = Cpl_Net.Main.strLib("FOLDER", fo);
                        if (sf.Length > 0)
                        {
                            path = CplArray.Append(path, sf);
                        }
                    }
                }
            }
            else
            {
                // Outside tree mode the names are searched in the dictionary of the library type.
                path = new[] { Cpl_Net.Main.objDict(libtype), };
            }


            // Existing names are upper-cased so the comparison below ignores case.
            var onr = 1;
            var t = new string[0];
            if (path.Length > 0)
            {
                string[] libList = Cpl_Net.Main.dictDir(path);
                foreach (string n in libList)
                {
                    t = CplArray.Append(t, n.ToUpper());
                }
            }
            // An empty prefix becomes TMP; the counter is zero-padded to four digits, so the first
            // candidate is TMP0001, and counters above 9999 simply get more digits.
            prefix = prefix.Length > 0 ? prefix.ToUpper() : "TMP";
            string s = onr.ToString();
            int sLen = 4 - s.Length;
            for (int i = 0; i < sLen; i++) s = s.Insert(0, "0");
            s = prefix + s;
            // In tree mode the candidate is turned into a library name with strLib before it is
            // compared with the existing names.
            s = libDwgIsTree() ? Cpl_Net.Main.strLib(libtype, s) : s;

            // Counts up until the candidate is unused; with TMP0001 and TMP0002 taken the result
            // is built from TMP0003.
            while (CplArray.Contains(t, s))
            {
                onr++;
                s = onr.ToString();
                sLen = 4 - s.Length;
                for (int i = 0; i < sLen; i++) s = s.Insert(0, "0");
                s = prefix + s;
                s = libDwgIsTree() ? Cpl_Net.Main.strLib(libtype, s) : s;
            }
            return Cpl_Net.Main.strLibName(s);
        }

        /// <summary>
        /// CPL: lobj_label0
        /// </summary>
        public static string lobj_label0(Cpl_Net.DtaFilePointer lobj)
        {
            // Uses "-1" as the country argument.
            return lobj_label0(lobj, "-1");
        }

        /// <summary>
        /// CPL: lobj_label0
        /// </summary>
        // !!Function overload
        public static string lobj_label0(Cpl_Net.DtaFilePointer lobj, string country)
        {
            // Chooses the label source by TYPE and SUBTYPE; a null pointer gives an empty label.
            string label = "";
            if (lobj == null) return label;

            var typ = "";
            var styp = "";
            lobj.get(new object[] { "", "TYPE" }, ref typ);
            lobj.get(new object[] { "", "SUBTYPE" }, ref styp);

            // PIPE, HALF and SCORD/PIECE objects take the label of a GEN or BT entry through
            // objLabel, without bezGet.
            if (typ == "PIPE")
            {
                {
                    // von der Stange
                    Cpl_Net.DataItem bt0 = lobj.get(new object[] { 0, "GEN" });
                    label = Cpl_Net.Main.objLabel(bt0, country);
                }
            }
            else if (typ == "HALF")
            {
                {
                    // von der Stange
                    Cpl_Net.DataItem gen = lobj.get("GEN");
                    label = Cpl_Net.Main.objLabel(gen, country);
                }
            }
            else if (typ == "SCORD" && styp == "PIECE")
            {
                {
                    // von der Stange geschnittenes Rahmenteil
                    Cpl_Net.DataItem bt0 = lobj.get(new object[] { "BT", 0, "BT" });
                    label = Cpl_Net.Main.objLabel(bt0, country);
                }
            }
            else
            {
                // All other objects use ["", "LABEL"], then the top-level "LABEL", passed through
                // bezGet with the country.
                string s = "";
                if (!lobj.get(new object[] { "", "LABEL" }, ref s))
                {
                    lobj.get("LABEL", ref s);
                }
                label = Cpl_Net.Main.bezGet(s, country);
            }
            return label;
        }


        /// <summary>
        /// CPL: lobj_rename
        /// </summary>
        public static void lobj_rename(Cpl_Net.Ename obj)
        {
            // Finds every reference to obj in the CPL_LOBJ/REF sort table and calls objUpd on each
            // entity listed under BOT of the plan master it points to; it does not change any name
            // itself.
            var refs = new Cpl_Net.Ename[0];
            var np = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.SortTable, Cpl_Net.DtaFilePointer.kReadWrite, new object[] { "CPL_LOBJ", "REF" }, null);
            np.get(obj, ref refs);
            foreach (var ref1 in refs)
            {
                // Each plan master is closed before the next reference is opened.
                var pl = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.PlanMaster, Cpl_Net.DtaFilePointer.kReadWrite, ref1, null);
                var bots = new Cpl_Net.Ename[0];
                pl.get("BOT", ref bots);
                foreach (var bot in bots)
                {
                    Cpl_Net.Main.objUpd(bot);
                }
                Cpl_Net.DtaFilePointer.close(ref pl);
            }
            Cpl_Net.DtaFilePointer.close(ref np);
        }


        /// <summary>
        /// CPL: lobj_time_stamp
        /// </summary>
        public static void lobj_time_stamp(Cpl_Net.DtaFilePointer obj)
        {
            // A null pointer is ignored.
            if (obj == null) return;

            double date = 0.0;
            // CREATE is written only when it is missing, so the first stamp is kept; CHANGE is
            // overwritten on every call, both with the cdate system variable.
            if (!obj.lobjGet(new object[] { "", "CREATE" }, ref date))
            {
                obj.lobjSet(new object[] { "", "CREATE" }, (double)Cpl_Net.Main.acadGetVar("cdate"));
            }
            obj.lobjSet(new object[] { "", "CHANGE" }, (double)Cpl_Net.Main.acadGetVar("cdate"));
        }


        /// <summary>
        /// CPL: lobj_filterp
        /// </summary>
        public static bool lobjFilterp(string typ, bool all)
        {
            // Six types pass in any case; with all set, HALF, WORK and LEADER pass too. The
            // comparison is case-sensitive.
            var opl = new[] {   "BAR", "BGR", "FRAME", "HOLE",
                                "SECTION", "SYMBOL" };
            if (all) opl = CplArray.Append(opl, new[] { "HALF", "WORK", "LEADER" });

            return (CplArray.Contains(opl, typ));
        }


        /// <summary>
        /// CPL: lst_cons_uniq
        /// </summary>
        public static double[] lst_cons_uniq(double p, double[] pl, double diff)
        {
            // ## Funktion: lst_cons_uniq
            // ##
            // ## Parameter:  p              ,  Double
            // ##             pl()           ,  Double
            // ##             diff           ,  Double
            // ##
            // ## Beschreibung: Vergleicht einen Wert mit den Werten einer Liste von Werten
            // ##               mit einer gegebenen Genauigkeit und erweitert die Liste um
            // ##               den Wert falls dieser eindeutig ist, d.h. die Liste und der
            // ##               verwendete Vergleichswert nicht innerhalb der gegebenen
            // ##               Grenzen liegen.
            // ##

            if (pl.Length == 0) return new[] { p };

            // Works on a copy, so the caller's array is never changed; an empty list returns a new
            // one-element array.
            var x = new double[pl.Length];
            pl.CopyTo(x, 0);

            bool flag = false;
            foreach (var xVar in x)
            {
                var pVar = (double)xVar;
                // With a tolerance the test is the open interval (value - diff, value + diff);
                // with diff 0.0 it is exact equality. A negative diff makes the interval empty, so
                // p is always added.
                if (diff != 0.0)
                {
                    var comp1 = pVar - diff;
                    var comp2 = pVar + diff;
                    flag = (comp1 < p && p < comp2);
                }
                else flag = (pVar == p);

                if (flag) break;
            }

            // A new value goes to the front. Example: [1.0, 2.0] with diff 0.1 keeps p 1.05 out
            // but gives [1.2, 1.0, 2.0] for p 1.2.
            if (!flag) x = CplArray.InsertAt(x, 0, p);

            return x;
        }


        /// <summary>
        /// CPL: lst_cons_uniq
        /// </summary>
        // !!overload
        public static Cpl_Net.Ename[] lst_cons_uniq(Cpl_Net.Ename e, Cpl_Net.Ename[] e_arr)
        {
            // Prepends e when absent; when present, the same array is returned.
            if (!CplArray.Contains(e_arr, e))
                e_arr = CplArray.InsertAt(e_arr, 0, e);

            return e_arr;
        }


        /// <summary>
        /// CPL: lst_cons_uniq
        /// </summary>
        //!!overload
        public static string[] lst_cons_uniq(string s, string[] s_arr)
        {
            // Prepends s when absent; when present, the same array is returned.
            if (!CplArray.Contains(s_arr, s))
                s_arr = CplArray.InsertAt(s_arr, 0, s);

            return s_arr;
        }

        /// <summary>
        /// CPL: lst_cut
        /// </summary>
        public static string[] lst_cut(string[] lst, int n)
        {
            // n == 0 returns null; n > 0 drops the first n elements; n < 0 drops the last |n| by
            // reversing, removing from the front and reversing back. Example: ["A","B","C"] with
            // -1 gives ["A","B"].
            if (n == 0) lst = null;
            else if (n < 0)
            {
                lst = CplArray.Reverse(lst);
                for (int i = 0; i < Math.Abs(n); i++)
                    lst = CplArray.RemoveAt(lst, 0);
                lst = CplArray.Reverse(lst);
            }
            else
            {
                for (int i = 0; i < Math.Abs(n); i++)
                    lst = CplArray.RemoveAt(lst, 0);
            }

            return lst;
        }

        /// <summary>
        /// CPL: lst_key
        /// </summary>
        public static string lst_key(string[] lst, string sep)
        {
            // Joins with sep and adds no separator at the ends; ["A","B","C"] with "/" gives
            // "A/B/C", and an empty array gives "".
            if (lst.Length == 0) return "";
            string key = lst[0];
            for (int i = 1; i < lst.Length; i++)
                key += sep + lst[i];

            return key;
        }


        /// <summary>
        /// CPL: lst_rem
        /// </summary>
        public static Cpl_Net.Point3dArray lst_rem(Cpl_Net.Point3d elem, Cpl_Net.Point3dArray lst, double tol)
        {
            // Builds a new array holding the points of lst that differ from elem by more than tol
            // on at least one axis; lst itself is only read.
            var lst2 = new Cpl_Net.Point3dArray();
            for (int i = 0; i < lst.len(); i++)
            {
                var p = lst.getPt(i);
                var xf = Math.Abs(p.x - elem.x) <= tol;
                var yf = Math.Abs(p.y - elem.y) <= tol;
                var zf = Math.Abs(p.z - elem.z) <= tol;
                // The tolerance is inclusive: a point exactly tol away on every axis is removed.
                if (!xf || !yf || !zf) lst2 = lst2.append(p);
            }
            return lst2;
        }

        /// <summary>
        /// CPL: mat_long
        /// </summary>
        public static string mat_long(string mat, string country)
        {
            // Joins the labels of the material path with " <- " after reversing it; for a path [A,
            // B, C] the text reads label(C) <- label(B) <- label(A). A null path gives "".
            Cpl_Net.MatMgr ctm = new Cpl_Net.MatMgr();
            var matLst = new string[0];

            matLst = ctm.matPath(mat);
            if (matLst == null) return "";
            matLst = CplArray.Reverse(matLst);

            Cpl_Net.MatMgr matMgr = new Cpl_Net.MatMgr();
            var mat_lng = "";
            // The separator is appended only while more than one element remains, so the text
            // never ends with " <- ".
            while (matLst.Length > 0)
            {
                var item = (matLst.Length > 1 ? " <- " : "");
                mat_lng = mat_lng + matMgr.matLabel(matLst[0], country) + item;
                matLst = CplArray.RemoveAt(matLst, 0);
            }
            return mat_lng;
        }


        /// <summary>
        /// CPL: mat_long
        /// </summary>
        /// !!Overload Function with params
        public static string[] mat_long(string mat, string country, string key, ref int index)
        {
            // Returns the labels of the material path in path order, not reversed as in the other
            // overload, and reports through index where the property named by key first has MODE2.
            Cpl_Net.MatMgr ctm = new Cpl_Net.MatMgr();
            var matLst = new string[0];

            matLst = ctm.matPath(mat);
            if (matLst == null) return new string[0];

            // index is reset only after the null check, so a null path leaves the caller's value
            // unchanged.
            index = -1;

            for (int i = 0; i < matLst.Length; i++)
            {
                var matProp = new Cpl_Net.MatProp();
                ctm.propGet(matLst[i], ref matProp);

                var cmode = Cpl_Net.PropMode.MODE0;
                // An unknown key leaves cmode at MODE0, so index stays -1.
                if (key == "IS_LAY") cmode = matProp.is_lay;
                else if (key == "IS_HATCH") cmode = matProp.is_hatch;
                else if (key == "IS_FORM") cmode = matProp.is_form;
                else if (key == "IS_PHYS") cmode = matProp.is_phys;
                else if (key == "IS_EDGE") cmode = matProp.is_edge;

                // Only the first path position with MODE2 is kept.
                if (index == -1 && cmode == Cpl_Net.PropMode.MODE2)
                    index = i;
            }

            var mat_lng = new string[0];

            while (matLst.Length > 0)
            {
                mat_lng = CplArray.Append(mat_lng, Cpl_Net.Main.matBez(matLst[0], country));
                matLst = CplArray.RemoveAt(matLst, 0);
            }
            return mat_lng;
        }


        /// <summary>
        /// CPL: mat_subst
        /// </summary>
        public static string mat_subst(string mat)
        {
            // Upper-cases the name and maps the aliases ALU and ALUMINIUM to AL, STAHL to STEEL
            // and LUFT to SPACE; null gives "".
            if (mat == null)
                return "";
            else
            {
                var lst = new Cpl_Net.DataItem();
                lst.set("ALU", "AL");
                lst.set("ALUMINIUM", "AL");
                lst.set("STAHL", "STEEL");
                lst.set("LUFT", "SPACE");
                // kw starts as the upper-cased name, so that text is the result whenever the
                // lookup does not replace it.
                string kw = mat.ToUpper();
                lst.get(mat.ToUpper(), ref kw);
                return kw;
            }
        }


        /// <summary>
        /// CPL: objDictLst
        /// </summary>
        public static Cpl_Net.Ename[] objDictLst(string libtype, string[] folder)
        {
            // Lists library objects of type libtype, scanning a folder path in tree mode and the
            // type dictionary otherwise.
            var list = new Cpl_Net.Ename[0];
            if (libDwgIsTree())
            {
                var path = new string[0];
                // The path is always resolved from a BAR reference, whatever libtype is; its first
                // element is then replaced by CPL_OBJ.
                Cpl_Net.Main.atePath(Cpl_Net.Main.ateRef("BAR", folder), ref path, false);
                path = lst_cut(path, 1);
                path = CplArray.InsertAt(path, 0, "CPL_OBJ");

                Cpl_Net.Ename[] elems;
                elems = Cpl_Net.Main.objDictDir(path);
                foreach (var elem in elems)
                {
                    // Each entry is opened to read its TYPE and closed again; only entries whose
                    // TYPE equals libtype are kept.
                    var sf = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Lobj, Cpl_Net.DtaFilePointer.kReadWrite, elem, null);
                    var type = "";
                    sf.get(new object[] { "", "TYPE" }, ref type);

                    if (type == libtype) list = CplArray.Append(list, elem);
                    Cpl_Net.DtaFilePointer.close(ref sf);
                }
            }
            else
            {
                // Outside tree mode every entry of the type dictionary is returned without a type
                // check.
                var bezn = Cpl_Net.Main.objDict(libtype);
                list = Cpl_Net.Main.objDictDir(bezn);
            }
            return list;
        }

        /// <summary>
        /// CPL: objLeaderSubtypes
        /// </summary>
        public static Cpl_Net.DataItem objLeaderSubtypes()
        {
            // Maps each leader type to its subtype key in ldrSubtypes; ateSubtypes uses the
            // reverse direction, and objLeaderTypes lists the same twelve keys in the same order.
            var st = new Cpl_Net.DataItem();
            st.set("LDR", "LDR");
            st.set("PANEL_LDR", "PANEL");
            st.set("BAR_LDR", "BAR");
            st.set("BAR_SPLICE", "BAR_SPLICE");
            st.set("FRONT_PANEL", "FRONT_PANEL");
            st.set("POS", "POS");
            st.set("GRID_LDR", "GRID");
            st.set("GRID_OUTL", "GRID_OUTL");
            st.set("CSSYM", "CSSYM");
            st.set("SHEET_UNFOLD", "SHEET_UNFOLD");
            st.set("BUILD_LDR", "BUILD");
            st.set("FRONT_LDR", "FRONT");
            return st;
        }

        /// <summary>
        /// CPL: objLeaderSubtypeEnable
        /// </summary>
        public static string[] objLeaderSubtypeEnable(string libtype)
        {
            // The nine listed types all enable the same nine subtypes; PANEL_LDR, POS and CSSYM
            // enable only their own subtype, and an unknown type enables none.
            var subTyp = new string[0];
            if (CplArray.Contains(new[] {   "LDR", "BAR_SPLICE", "GRID_LDR", "GRID_OUTL",
                                            "FRONT_PANEL", "BAR_LDR", "SHEET_UNFOLD", "BUILD_LDR", "FRONT_LDR"}, libtype))
            {
                subTyp = new[] {            "LDR", "BAR", "BAR_SPLICE", "GRID", "GRID_OUTL",
                                            "FRONT_PANEL", "SHEET_UNFOLD", "BUILD", "FRONT" };
            }
            else
            {
                var stmp = "";
                if (objLeaderSubtypes().get(libtype, ref stmp))
                    subTyp = new[] { stmp, };
            }
            return subTyp;
        }

        /// <summary>
        /// CPL: objLeaderTypes
        /// </summary>
        public static string[] objLeaderTypes()
        {
            // Same twelve keys, in the same order, as objLeaderSubtypes.
            return new[]    {
                            "LDR", "PANEL_LDR", "BAR_LDR", "BAR_SPLICE", "FRONT_PANEL", "POS",
                            "GRID_LDR", "GRID_OUTL", "CSSYM", "SHEET_UNFOLD", "BUILD_LDR", "FRONT_LDR"
                            };
        }

        /// <summary>
        /// CPL: objTmpName
        /// </summary>
        public static string objTmpName(string typ, string prefix)
        {
            // Finds the first unused name of the form prefix plus a four-digit counter in the type
            // dictionary, without the tree-mode handling of libTmpName.
            var path = Cpl_Net.Main.objDict(typ);
            var onr = 1;

            var t = new string[0];
            // Existing names are upper-cased in place so the comparison ignores case; a null or
            // empty dictionary path leaves the list empty.
            if (path != null && path.Length > 0)
            {
                t = Cpl_Net.Main.dictDir(path);
                for (int i = 0; i < t.Length; i++)
                {
                    t[i] = t[i].ToUpper();
                }
            }
            // A null or empty prefix becomes TMP; strLFill pads the counter to width 4 with "0",
            // so the first candidate is TMP0001.
            prefix = (prefix != null && prefix.Length > 0) ? prefix.ToUpper() : "TMP";
            var s = prefix + Cpl_Net.Main.strLFill(onr.ToString(), 4, "0");
            while (CplArray.Contains(t, s))
            {
                onr++;
                s = prefix + Cpl_Net.Main.strLFill(onr.ToString(), 4, "0");
            }
            return s;
        }


        /// <summary>
        /// CPL: objWorkTypes
        /// </summary>
        public static string[] objWorkTypes()
        {
            // Both codes are also keys of ateSubtypes.
            return new[] { "DRILL", "EXTR" };
        }


        /// <summary>
        /// CPL: str_path_display
        /// </summary>
        public static string str_path_display(string path)
        {
            // Adds a space after each backslash and slash; "C:\a/b" becomes "C:\ a/ b".
            path = path.Replace("\\", "\\ ");
            path = path.Replace("/", "/ ");
            return path;
        }


        /// <summary>
        /// CPL: str_fromscale
        /// </summary>
        public static string str_fromscale(double m)
        {
            // dimzin is set to 8 only while the number is formatted and then restored to its
            // previous value.
            var dimz = (int)Cpl_Net.Main.acadGetVar("dimzin");
            Cpl_Net.Main.acadSetVar("dimzin", 8);

            string maasstab = "";
            // Both 0 and 1 give "1:1".
            if (m == 0) maasstab = "1:1";
            else if (m == 1) maasstab = "1:1";
            else if (m > 1)
            {
                // Scales above 1 become "1:" plus the formatted value, e.g. 50 gives "1:" followed
                // by the formatting of 50.
                var sVirgin = "";
                Cpl_Net.Main.cplRtoS(ref sVirgin, m, Cpl_Net.lFormat.kArchF, 2);
                maasstab = "1:" + sVirgin;
            }
            else
            {
                var sVirgin = "";
                // Scales below 1, including negative values, use the inverse on the left; 0.2
                // gives the formatting of 5 followed by ":1".
                Cpl_Net.Main.cplRtoS(ref sVirgin, 1 / m, Cpl_Net.lFormat.kArchF, 2);
                maasstab = sVirgin + ":1";
            }
            Cpl_Net.Main.acadSetVar("dimzin", dimz);

            return maasstab;
        }


        /// <summary>
        /// CPL: version
        /// </summary>
        public static string version()
        {
            // Returns the first six characters of the executing assembly's version text.
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return version.Substring(0, 6);
        }
    }
}
