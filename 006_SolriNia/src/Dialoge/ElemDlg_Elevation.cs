/*
 * Static helpers for the ELEVATION element dialog, built around the tree nodes in _treeData, the
 * per-field values in _fieldData and the per-type defaults in _field0Data. The value of a tree
 * node under the empty key "" is a field name, and each field's "OBJ" entry names its element
 * type. Type settings such as COMPOUND, NOT_EDIT, CONGENIAL, LABEL and LIST come from
 * Main.elemGet, and defaults come from Main.cfgGet; numeric defaults go through
 * cpl_elem_init_value and angles through Main.gRad. cpl_elem_tree_obj flattens a tree into a
 * path-to-field map, and cpl_elem_tree_txt turns that map into indented display lines. For a
 * compound type, the values live in sub-fields named "field\sub", which ath_elem_field_data and
 * ath_elem_field_set read and write. Changed data only reaches _elemData when it is written back
 * with att_set under FIELD, FIELD0 or TREE.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;
using NetBase;

namespace SolriNia.Dialoge
{
    public partial class ElemDlg_Elevation : CplForm
    {
        /// <summary>
        /// Attribute manager shared by all methods; it is regenerated with gen_from_cfg(true), read
        /// for VIEW, STACK and CONGENIAL, and receives FIELD, FIELD0 and TREE.
        /// </summary>
        private static AttributeMgr _elemData;

        /// <summary>
        /// Returns the axis keys of field cfield that run parallel to the given axis and share its
        /// START and END; they are ordered by ascending DIVIDE value, and axes without a usable
        /// DIVIDE are left out.
        /// </summary>
        public static string[] cpl_elem_axis_parallel(DataItem obj, string cfield, string axis)
        {
            // A null item yields an empty array rather than null, so callers can iterate the
            // result directly.
            if (obj == null) return new string[] { };

            var a_angle = new Double?();
            obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "ANGLE" }, ref a_angle);
            // START and END default to "VL" when absent, so axes that store neither still compare
            // equal to each other.
            string a_start = "VL", a_end = "VL";
            obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "START" }, ref a_start);
            obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "END" }, ref a_end);

            var axisData = new DataItem();
            var keyAxis = new DataKey();

            keyAxis.set(new object[] { "FIELD", cfield, "AXIS" });

            axisData = null;
            // The AXIS node of the field lists every axis of the field, including the requested
            // one, which is therefore tested against itself as well.
            if ((obj != null)) axisData = obj.get(keyAxis);
            var axis_keys = new object[] { };

            if (axisData != null)
                axisData.getKeyList(ref axis_keys);

            // The empty key holds a node's own value rather than a child, so it is removed before
            // the children are walked.
            axis_keys = CplArray.Remove(axis_keys, "");

            string [] all = null;
            var div = new DataItem();

            foreach (string key in axis_keys)
            {
                var ang = new Double?();
                obj.get(new object[] { "FIELD", cfield, "AXIS", key, "ANGLE" }, ref ang);
                string st = "VL", ed = "VL";
                obj.get(new object[] { "FIELD", cfield, "AXIS", key, "START" }, ref st);
                obj.get(new object[] { "FIELD", cfield, "AXIS", key, "END" }, ref ed);

                System.Object xc = "";
                // The first lookup is made with a string in xc and the second with a double; if
                // both fail, xc becomes null, which marks a missing DIVIDE.
                if (!obj.get(new object[] { "FIELD", cfield, "AXIS", key, "DIVIDE" }, ref xc))
                {
                    xc = 0.0;
                    if (!obj.get(new object[] { "FIELD", cfield, "AXIS", key, "DIVIDE" }, ref xc))
                    {
                        xc = null;
                    }
                }
                if (xc != null)
                {
                    // Text values map to numbers: "CC" to 0.5, "CL" to 0.0 and "CR" to 1.0; any
                    // other value that is not a double becomes 0.5, so every non-null xc ends up
                    // numeric.
                    if (xc.GetType() == typeof(string) && (string)xc == "CC")
                    {
                        xc = 0.5;
                    }
                    else if (xc.GetType() == typeof(string) && (string)xc == "CL")
                    {
                        xc = 0.0;
                    }
                    else if (xc.GetType() == typeof(string) && (string)xc == "CR")
                    {
                        xc = 1.0;
                    }
                    else if (xc.GetType() != typeof(double))
                    {
                        xc = 0.5;
                    }
                }

                var sel = false;
                // ISDIV defaults to 1 when it is absent, so an axis is treated as dividing unless
                // ISDIV is stored as 0.
                var def = 1; obj.get(new object[] { "FIELD", cfield, "AXIS", key, "ISDIV" }, ref def);
                var isDiv = def != 0;
                // An axis is selected when it is the requested axis itself or when its ISDIV flag
                // is set.
                if (key == axis | isDiv)
                {
                    sel = true;
                }

                // From here on, isDiv holds the angle test alone: true when the two angles differ
                // by no more than the configured tolerance.
                isDiv = false;

                if (a_angle != null && ang != null)
                {
                    var rnda = 0.0;
                    // The tolerance comes from the _RNDA setting and stays 0.0 when the setting is
                    // missing, in which case the angles must be exactly equal; for example, with
                    // _RNDA 0.001, angles 90.0 and 90.0005 match.
                    Main.cfgGet("_RNDA", ref rnda);
                    if (Math.Abs((double) ang - (double) a_angle) <= rnda)
                    {
                        isDiv = true;
                    }

                    // An axis is kept only when both angles exist, the axis is selected, it is
                    // parallel, and its START and END both equal those of the requested axis.
                    if (sel & isDiv && a_start == st && a_end == ed)
                    {
                        all = CplArray.InsertAt(all, 0,key);
                        // The axis key is stored together with its numeric DIVIDE value, which may
                        // be null, for the sort that follows.
                        div.set(key, xc);
                    }
                }
            }

            // The SortedList only serves to gather unique key/value pairs; the real ordering is
            // done by the Array.Sort on the values below.
            var sl = new SortedList<string, double>();

            object[] div_all = new object[] { };

            if (div != null)
                div.getKeyList(ref div_all);

            //Die Achsen nach den Teilungswerten sortieren.
            //----------------------------------------------
            if (div_all.Length != 0)
            {
                for (var i = 0; i < div_all.Length; i++)
                {
                    var a_div = new Double?();
                    // A null DIVIDE value is skipped here, so that axis is missing from the
                    // result.
                    div.get(div_all[i], ref a_div);

                    if (a_div != null)
                        sl.Add((string)div_all[i], (double)a_div);
                }
            }

            IList<string> keys0 = sl.Keys;
            var key1 = new string[keys0.Count];

            keys0.CopyTo(key1, 0);

            IList<double> vals0 = sl.Values;

            var vals1 = new double[vals0.Count];

            vals0.CopyTo(vals1, 0);
            // The key array is reordered in step with the values; for example, A=1.0, B=0.0 and
            // C=0.5 give the order B, C, A.
            Array.Sort(vals1, key1);

            // The result is rebuilt only from the sorted keys.
            all = new string[] { };

            for (var j = 0; j < vals1.Length; j++)
            {
                all = CplArray.Append(all, key1[j]);
            }
            return ( all );
        }

        /// <summary>
        /// Returns true when B0 to B4 hold the same value (key "B") or when FB0 to FB4 do (any
        /// other key); a null data item returns false.
        /// </summary>
        public static bool ath_elem_fb_equal(string key, DataItem data)
        {
            if ((data == null)) return (false);

            string[] arr;
            if (key == "B")
            {
                arr = new string[] {"B0","B1","B2","B3","B4"};
                Double? l0 =  new double?();
                Double? l = new double?();
                // The first value is read on its own; each later value is then compared with the
                // one read before it, and the first unequal pair returns false.
                for (var i = 0; i < arr.Length; i += 1)
                {
                    if (i == 0)
                    {
                        data.get(arr[i], ref l0);
                    }
                    else
                    {
                        if (l != null)
                        {
                            l0= l;
                        }
                        data.get(arr[i], ref l);
                        // This is a nullable comparison: two missing values count as equal, while
                        // a missing value and a present value do not.
                        if ((l0 != l)) return (false);
                    }
                }
            }
            else
            {
                // Any key other than "B" selects the FB0 to FB4 group.
                arr = new string[] {"FB0","FB1","FB2","FB3","FB4"};
                Double? l1 = new double?();
                Double? l = new double?();
                for (var i = 0; i < arr.Length; i += 1)
                {
                    if (i == 0)
                    {
                        data.get(arr[i], ref l1);
                    }
                    else
                    {
                        if (l != null)
                        {
                            l1= l;
                        }
                        data.get(arr[i], ref l);
                        if ((l1 != l)) return (false);
                    }
                }
            }
            return (true);
        }

        /// <summary>
        /// Returns true when the corner strings TL, TR, BL and BR all match, and also the CUT
        /// string when data holds a CUT node; a missing group of equal empty strings also counts as
        /// equal.
        /// </summary>
        public static bool ath_elem_cut_equal(DataItem data)
        {
            var keyCut = new DataKey();
            keyCut.set("CUT");

            DataItem cut = null;
            if ((data != null))
                cut = data.get(keyCut);

            string[] key;
            // The CUT string only joins the comparison when a CUT node exists in data.
            if ((cut != null))
            {
                key = new[] { "CUT", "TL", "TR", "BL", "BR" };
                string s0 = "", s = "";
                for (var i = 0; i < key.Length; i += 1)
                {
                    if ((i == 0 && data != null))
                        data.get(key[i], ref s0);
                    else
                    {
                        // The previous value is carried forward only when it is non-empty;
                        // otherwise s0 keeps the earlier reading.
                        if ((s.Length != 0))
                        {
                            s0 = s;
                        }
                        if (data != null)
                            data.get(key[i], ref s);
                        if ((s0 != s)) return ( false );
                    }
                }
            }
            else
            {
                key = new[] { "TL", "TR", "BL", "BR" };
                string s0 = "", s = "";
                for (var i = 0; i < key.Length; i += 1)
                {
                    if ((i == 0 && data != null))
                        data.get(key[i], ref s0);
                    else
                    {
                        if ((s.Length != 0))
                        {
                            s0 = s;
                        }
                        if (data != null)
                            data.get(key[i], ref s);
                        if ((s0 != s)) return ( false );
                    }
                }
            }
            return ( true );
        }

        /// <summary>
        /// Returns the editable values of a field: for a compound type it merges the sub-fields
        /// into a new item, and otherwise it returns the field's own node from _fieldData.
        /// </summary>
        public static DataItem ath_elem_field_data(string field)
        {
            var obj = "ELEVATION";
            var objektName = "";

            // The field's type name selects the type settings read from the ELEVATION element
            // configuration.
            _fieldData.get(new object[] {field, "OBJ"}, ref objektName);

            var cpd = new int?();
            Main.elemGet(new object[] {obj, objektName, "", "COMPOUND"}, ref cpd);

            DataItem ret;
            // Only a COMPOUND value of exactly 1 counts as compound; a missing value takes the
            // non-compound path.
            if (cpd == 1)
            {
                ret = new DataItem();
                object[] fld_keys = new object[] { };
                if (_fieldData != null)
                    _fieldData.getKeyList(ref fld_keys, new object[] { field, "SUB" });

                foreach (string fld_key in fld_keys)
                {
                    // Sub-fields are stored in _fieldData under the parent name, a backslash and
                    // the sub key.
                    var field_x = field + "\\" + fld_key;

                    var sub_obj = "";

                    _fieldData.get(new object[] { field_x, "OBJ" }, ref sub_obj);

                    // The NOT_EDIT list of the sub-field's own type decides which keys that
                    // sub-field may contribute.
                    string[] sub_keys = new string[] { }; Main.elemGet(new object[] { obj, sub_obj, "", "NOT_EDIT" }, ref sub_keys);
                    string[] keys = {"VT","DEPTH","B0","B1","B2","B3","B4","FB0","FB1","FB2","FB3","FB4"};
                    // Sub-fields are merged in key-list order, so a later sub-field overwrites a
                    // value set by an earlier one for the same key.
                    foreach (var key in keys)
                    {
                        if (!CplArray.Contains(sub_keys, key))
                        {
                            var val = 0.0;
                            if(_fieldData.get(new object[] {field_x, key}, ref val))
                            {
                                ret.set(key, val);
                            }
                        }
                    }
                    if (!CplArray.Contains(sub_keys, "CUT"))
                    {
                        // The CUT entry is copied as a whole item, not read as a single value.
                        var val = _fieldData.get(new object[] {field_x, "CUT"});
                        if(val != null)
                        {
                            ret.set("CUT", val);
                        }
                    }
                    if (!CplArray.Contains(sub_keys, "IS_SYMBOL"))
                    {
                        var val = new int?();
                        if(_fieldData.get(new object[] {field_x, "IS_SYMBOL"}, ref val))
                        {
                            ret.set("IS_SYMBOL", val);
                        }
                    }
                    if (!CplArray.Contains(sub_keys, "SYMBOL"))
                    {
                        var val = "";
                        if (_fieldData.get(new object[] {field_x, "SYMBOL"}, ref val))
                        {
                            ret.set("SYMBOL", val);
                        }
                    }
                    if (!CplArray.Contains(sub_keys, "IS_FRAME"))
                    {
                        var val = new int?();
                        if (_fieldData.get(new object[] {field_x, "IS_FRAME"}, ref val))
                        {
                            ret.set("IS_FRAME", val);
                        }
                    }
                }
            }
            else
            {
                // A non-compound field returns its stored node, which is null when the field is
                // absent.
                ret = _fieldData.get(field);
            }
            return ret;
        }

        /// <summary>
        /// Replaces certain preset input values with fixed amounts when the current unit is lUnit.C
        /// or lUnit.M; each amount is converted from lUnit.C to the current unit and then to
        /// lUnit.MM.
        /// </summary>
        public static double cpl_elem_init_value(double val)
        {
            lUnit unit = Main.acadUnitGet();

            if (unit == lUnit.C || unit == lUnit.M)
            {
                if (val == 80)
                {
                    // For example, an input of 80 becomes 3 in lUnit.C, which is then carried
                    // through the two conversions; 15, 13 and 10 all map to 0.5.
                    val = 3; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == 70)
                {
                    val = 2.5; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == 60)
                {
                    val = 2.25; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == 50)
                {
                    val = 2.0; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == 40)
                {
                    val = 1.5; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == 30)
                {
                    val = 1.25; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == 26)
                {
                    val = 1.0; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == 20)
                {
                    val = 0.75; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == 15)
                {
                    val = 0.5; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == 13)
                {
                    val = 0.5; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == 10)
                {
                    val = 0.5; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == 5)
                {
                    val = 0.25; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
                else if (val == -5)
                {
                    val = -0.25; Main.acad_unit_cv(ref val, lUnit.C, unit); Main.acad_unit_cv(ref val, unit, lUnit.MM);
                }
            }

            // Any other input, and any input under any other unit, is returned unchanged.
            return ( val );
        }

        /// <summary>
        /// Reads the CONGENIAL setting of the given type, accepting either a list or a single
        /// string, and returns an empty array when neither can be read.
        /// </summary>
        public static string[] cpl_elem_cogenial(string obj)
        {
            var obj0 = "ELEVATION";
            string[] stemp = new string[] { };

            // The single-string lookup is tried only when the list lookup fails; the string is
            // then wrapped in a one-element array.
            if (!Main.elemGet(new object [] {obj0, obj, "", "CONGENIAL"}, ref stemp))
            {
                string s = "";
                if (Main.elemGet(new object[] { obj0, obj, "", "CONGENIAL" } , ref s))
                    stemp = new[] {s};
            }

            return ( stemp );
        }

        /// <summary>
        /// Copies the current field's numeric values and frames to every type in the CONGENIAL list
        /// and seeds missing type defaults; the copies go into _field0Data and into every field
        /// whose type is one of those types, and both stores are then written back.
        /// </summary>
        public static void cpl_elem_dlg_param_congenial_set()
        {
            var obj = "ELEVATION";

            // _elemData is regenerated first, so the VIEW, STACK and CONGENIAL attributes read
            // below reflect the current configuration.
            _elemData.gen_from_cfg(true);

            var val = new int?();
            _elemData.att_get("VIEW", ref val);

            var stack = new string[] { };
            _elemData.att_get("STACK", ref stack);

            var cfield = "";
            // The field currently being edited is the value of the tree node at STACK; it stays
            // empty when STACK is missing or empty.
            if (stack != null && stack.Length != 0)
            {
                _treeData.get(CplArray.Append(stack, ""), ref cfield);
            }
            var cobj = "";

            _fieldData.get(new object[] { cfield, "OBJ" }, ref cobj);

            // subData is null when the field is missing from _fieldData, and then no values or
            // frames are copied.
            var subData = _fieldData.get(cfield);


            //parameterliste des verbundelements
            //-------------------------------

            cpl_elem_cogenial(cobj);

            var con_lst = new string[] { };
            // The list of types is taken from the CONGENIAL attribute of _elemData.
            _elemData.att_get("CONGENIAL", ref con_lst);

            var data0 = new DataItem();
            object[] subd_all = new object[] {};

            if (subData != null)
                subData.getKeyList(ref subd_all);

            subd_all = CplArray.Remove(subd_all, "");

            // Only entries that read as doubles go into data0, so nested nodes such as FRAME or
            // CUT are left out of it.
            foreach (var subd in subd_all)
            {
                Double? d0 = new Double?();
                if (subData.get(subd, ref d0))
                {
                    data0.set(subd, d0);
                }
            }

            //parameterliste auf verbundelementebene
            //-------------------------------
            foreach (var obj0 in con_lst)
            {
                // Defaults are seeded only for types that have no entry in _field0Data yet, so
                // existing type entries keep their values here.
                if ((_field0Data.get(obj0) == null))
                {
                    _field0Data.set(new object[] {obj0, "OBJ"}, obj0);

                    //Element
                    //allgemeine Elementparameter nur von der allgemeinen konfiguration holen
                    subd_all = Main.elemDir(new[] {obj,obj0,"FIELD","0"});
                    // elemDir can return null, which is replaced by an empty list so the loop
                    // below is skipped.
                    if (subd_all == null) subd_all = new object[] { };
                    if (subd_all.Length != 0)
                    {
                        // FRAME is removed here because frames are copied separately below, level
                        // by level.
                        subd_all = CplArray.Remove(subd_all, "FRAME");
                    }
                    foreach (string subd in subd_all)
                    {
                        Double? d0 = new Double?();
                        Main.elemGet(new object [] {obj, obj0, "FIELD", "0", subd}, ref d0);
                        // ANGLE defaults are converted with Main.gRad, and other numeric defaults
                        // go through cpl_elem_init_value.
                        if ((subd == "ANGLE" & d0 != null))
                        {
                            d0 = Main.gRad((double)d0);
                        }
                        else if (d0 != null)
                        {
                            d0 = cpl_elem_init_value((double) d0);
                        }
                        _field0Data.set(new object[] {obj0, subd}, d0);
                    }

                    //Rahmen uebernehmen
                    subd_all = new object[] { };

                    // Frame defaults are copied as FRAME/frame/key entries, converted the same way
                    // as the field values.
                    subd_all = Main.elemDir(new[] {obj,obj0,"FIELD","0", "FRAME"});

                    if (subd_all == null) subd_all = new object[] { };

                    foreach (string subd in subd_all)
                    {
                        foreach (string subd0 in Main.elemDir(new[] {obj,obj0,"FIELD","0", "FRAME", subd}))
                        {
                            Double? d0 = new Double?();
                            Main.elemGet(new object [] {obj, obj0, "FIELD", "0","FRAME", subd, subd0}, ref d0);
                            if ((subd0 == "ANGLE" & d0 != null))
                            {
                            d0 = Main.gRad((double)d0);
                            }
                            else if ((d0 != null))
                            {
                              d0 = cpl_elem_init_value((double)d0);
                            }
                            _field0Data.set(new object[] {obj0, "FRAME", subd, subd0}, d0);
                        }
                    }

                    //Schnitt
                    {
                        var s = "";
                        // The CUT/CUT value serves as the fallback for the missing cut keys; when
                        // it is absent too, the fallback is "G".
                        if ((!_field0Data.get(new object[] {obj0,"CUT","CUT"}, ref s))) s = "G";
                        foreach (var key in new[] {"CUT","TL","TR","BL","BR"})
                        {
                            var s0 = "";
                            if ((!_field0Data.get(new object[] {obj0,"CUT",key}, ref s0)))
                            {
                              // Only missing cut keys are filled, so values that are already
                              // present are kept.
                              _field0Data.set(new object[] {obj0,"CUT",key}, s);
                            }
                        }
                    }
                }
            }

            //parameterliste der verbundelement
            //------------------------------

            foreach (var obj0 in con_lst)
            {
                // Every type in CONGENIAL gets the current field's numeric values, overwriting the
                // defaults seeded above.
                subd_all = new object[] { };
                data0.getKeyList(ref subd_all);
                foreach (var key in subd_all)
                {
                    _field0Data.set(new object[] {obj0,key}, data0.get(key));
                }
                subd_all = new object[] { };
                // Frames are copied only when cfield exists in _fieldData.
                if (subData != null)
                    subData.getKeyList(ref subd_all, "FRAME");
                // The key list stays empty when subData is null, so subData is dereferenced only
                // when it exists.
                foreach (var key in subd_all)
                {
                    var subd_all1 = new object[] { };
                    subData.getKeyList(ref subd_all1, new object[] {"FRAME", key});
                    foreach (var subd in subd_all1)
                    {
                        _field0Data.set(new object[] {obj0,"FRAME",key,subd}, subData.get(new object[] {"FRAME",key,subd}));
                    }
                }

                //Elementparameter in Feldliste aktualisieren.
                //--------------------------------------------
                subd_all = new object[] { };
                // Every field in _fieldData whose OBJ matches this type receives the same values
                // and frames, so fields sharing a type stay in step with the field being edited.
                if (_fieldData != null)
                    _fieldData.getKeyList(ref subd_all);

                foreach (var csubd in subd_all)
                {
                    string s = "";
                    if (_fieldData.get(new object[] { csubd, "OBJ" }, ref s))
                    {
                        if ((s == obj0))
                        {
                            var data0_keys = new object[] { };
                            data0.getKeyList(ref data0_keys);
                            foreach (var key in data0_keys)
                            {
                                _fieldData.set(new object[] { csubd, key }, data0.get(key));
                            }
                            var frame_keys = new object[] { };
                            if (subData != null)
                                subData.getKeyList(ref frame_keys, "FRAME");
                            foreach (var key in frame_keys)
                            {
                                var subd_all1 =  new object[] { };
                                subData.getKeyList(ref subd_all1, new object[] { "FRAME", key });
                                foreach (var subd in subd_all1)
                                {
                                    _fieldData.set(new object[] { csubd, "FRAME", key, subd }, subData.get(new object[] { "FRAME", key, subd }));
                                }
                            }
                        }
                    }
                }
            }

            // The stores are written back as attributes only when they are directories, that is,
            // when they hold children.
            if (_fieldData.isDir())
            {
                _elemData.att_set("FIELD", _fieldData);
            }
            if (_field0Data.isDir())
            {
                _elemData.att_set("FIELD0", _field0Data);
            }
        }

        /// <summary>
        /// Returns true when all frames of cfield that carry key hold a single distinct value; if
        /// no frame has the key, the result is false.
        /// </summary>
        public static bool cpl_elem_dlg_frame_param_equal(string cfield, string key)
        {
            var subd_all = new object[] { };
            _fieldData.getKeyList(ref subd_all, new object[] { cfield, "FRAME" });

            var data0 = new double[] { };
            foreach (var key1 in subd_all)
            {
                var d0 = 0.0;
                if (_fieldData.get(new object[] { cfield, "FRAME", key1, key }, ref d0))
                {
                  // Each value found is passed through cpl.lst_cons_uniq into data0, and its final
                  // length decides the result.
                  data0 = cpl.lst_cons_uniq(d0, data0, 0.0);
                }
            }

            return (data0.Length == 1);
        }

        public static bool cpl_elem_init_field_value(string[] key, ref object val)
        {
            Main.acadUnitGet();
            var obj = "ELEVATION";

            var skey = "";
            if (key.Length != 0)
            {
                skey = key[key.Length - 1];
            }
            // Presets follow the last key part: TYPE and SYMBOL get "", the listed size keys get
            // 0.0, and any other key keeps the caller's val; the preset stays in place when the
            // lookup fails.
            if(skey == "TYPE" || skey == "SYMBOL")
            {
                val = "";
            }
            else if (skey == "VT" || skey == "FB0" || skey == "FB1" || skey == "FB2" || skey == "FB3" || skey == "FB4" || skey == "B0" || skey == "B1" || skey == "B2" || skey == "B3" || skey == "B4" || skey == "LENGTH")
            {
                val = 0.0;
            }
            var arr = new object[] {"*ATH_ELEM*", obj};
            var arr1 = new object[key.Length];
            key.CopyTo(arr1, 0);
            if (Main.cfgGet(CplArray.Append(arr,arr1), ref val))
            {
                // A double read for ANGLE goes through Main.gRad, and any other double goes
                // through cpl_elem_init_value; values of other types are left as read.
                if (skey == "ANGLE" && val.GetType() == typeof(double))
                {
                    val = Main.gRad((double)val);
                }
                else if (val.GetType() == typeof(double))
                {
                    val = cpl_elem_init_value((double)val);
                }
                return true;
            }
            return false;
        }

        public static bool cpl_elem_init_field_value(string[] key, ref DataItem val)
        {
            var has = false;
            var arr = new object[] { "*ATH_ELEM*", "ELEVATION" };
            var arr1 = new object[key.Length];
            key.CopyTo(arr1, 0);
            arr = CplArray.Append(arr, arr1);
            Main.cfgGet(new object[] { "*FRONT*", "MODE" });

            if (Main.cfgGet(arr) != null)
            {
                val = Main.cfgGet(arr);
                has = true;
            }

            return ( has );
        }

        /// <summary>
        /// Walks the tree from stack depth first and rewrites each node's field name as the node
        /// path followed by view, whenever the stored name is non-empty and differs from the bare
        /// path.
        /// </summary>
        public static void cpl_elem_tree_set(string[] stack, int view)
        {
            var obj = new object[] { };

            // An empty stack starts at the first top-level key of _treeData; when the tree is
            // empty, the stack stays empty.
            if (stack.Length == 0)
            {
                obj = new object[] { };
                if (_treeData != null)
                    _treeData.getKeyList(ref obj);

                if ((obj.Length != 0))
                {
                   stack = CplArray.Append(stack, (string)obj[0]);
                }
            }

            var cval = "";

            _treeData.get(CplArray.Append(stack, ""), ref cval);

            if (cval != "" && cval != cpl.lst_key(stack, "\\"))
            {
                var keyVal = new object[] { };
                keyVal = CplArray.Append(keyVal, stack);
                keyVal = CplArray.Append(keyVal, "");

                // For example, if cpl.lst_key gives "K" and view is 1, the node's value becomes
                // "K1"; the tree is stored in _elemData right after each change.
                _treeData.set(keyVal, cpl.lst_key(stack, "\\") + view.ToString());

                _elemData.att_set("TREE", _treeData);
            }

            var keyTree = new DataKey();
            keyTree.set(stack);

            DataItem treeData = null;

            if (_treeData != null)
                treeData = _treeData.get(keyTree);

            obj = new object[] { };
            if (treeData != null)
                treeData.getKeyList(ref obj);

            obj = CplArray.Remove(obj, "");

            // Each child key, with the empty self key removed, is handled by a recursive call on
            // the extended stack.
            foreach (string s in obj)
            {
                cpl_elem_tree_set(CplArray.Append(stack, s), view);
            }
        }

        /// <summary>
        /// Stores val under key for the field at stack, in both _fieldData and the type defaults.
        /// For a compound, the value goes to the last sub-field found under the tree node. It is
        /// written only when that sub-type's NOT_EDIT list lacks the key.
        /// </summary>
        public static object ath_elem_field_set(string[] stack, string[] key, object val)
        {
            var cfield = "";
            if (stack != null && stack.Length != 0)
            {
                _treeData.get(CplArray.Append(stack, ""), ref cfield);
            }

            var obj = "ELEVATION";
            var cObj = "";
            _fieldData.get(new object[] {cfield, "OBJ"}, ref cObj);
            var cpg = new int?();
            Main.elemGet(new object[] {obj, cObj, "", "COMPOUND"}, ref cpg);
            //compound?
            if (cpg == 1)
            {
                var fld_keys = new object[]{};
                object[] keyTree = CplArray.Append(new object[] { }, stack);
                if (_treeData != null)
                    _treeData.getKeyList(ref fld_keys, keyTree);
                fld_keys = CplArray.Remove(fld_keys, "");

                var sKey = "";
                foreach (string sub_key in fld_keys)
                {
                    keyTree = CplArray.Append(stack,sub_key);
                    keyTree = CplArray.Append(keyTree, "");
                    _treeData.get(keyTree, ref sKey);
                }

                var sub_obj = "";
                _fieldData.get(new object[] {sKey, "OBJ"}, ref sub_obj);
                var sub_keys = new string[] { };
                Main.elemGet(new object[] {obj, sub_obj, "", "NOT_EDIT"}, ref sub_keys);

                // Only the last part of key is checked against the sub-type's NOT_EDIT list.
                var ret = key [key.Length - 1];
                if (!CplArray.Contains(sub_keys, ret))
                {
                    _fieldData.set(CFG.Path(new object[] {sKey, key}), val);
                    _field0Data.set(CFG.Path(new object[] {sub_obj, key}), val);
                }
            }
            else
            {
                // A non-compound field writes to its own entry and to its type's default entry.
                _fieldData.set(CFG.Path(new object[] {cfield, key}), val);
                _field0Data.set(CFG.Path(new object[] {cObj, key}), val);
            }

            if (_fieldData.isDir())
            {
                _elemData.att_set("FIELD", _fieldData);
            }
            if (_field0Data.isDir())
            {
                _elemData.att_set("FIELD0", _field0Data);
            }

            // The given value is returned unchanged, whether it was stored or not.
            return ( val );
        }

        /// <summary>
        /// Lists the other fields that share cfield's type and sit at the same depth as stack; the
        /// list is empty when cfield equals the node path of stack.
        /// </summary>
        public static string[] cpl_elem_dlg_field_view_assoc(string[] stack, string cfield)
        {
            //'damit wird in der feldlist ein vet als verbunden gekennzeichnet, wenn fuer diesen elemententyp in der anderen richtung ein anderes Element mit gleichem Namen belegt ist.
            //'auf feldebene ist die variable cfield zu uebergeben.
            var cey = new string[] { };

            if (cfield != cpl.lst_key(stack, "\\"))
            {
                //Belegtes Element merken
                var cobj = "";
                _fieldData.get(new object[] {cfield, "OBJ"}, ref cobj);

                var iz = cpl.lst_key(stack, "\\");

                //alle elemente im feld abarbeiten
                var cey0 = new object[] { };

                if (_fieldData != null)
                    _fieldData.getKeyList(ref cey0);

                foreach (string ckey in cey0)
                {
                    // Depth is compared by splitting each field key on backslashes; for example,
                    // "a\b" has two parts and matches a stack of length 2.
                    var scey = ckey.Split('\\');

                    //belegtes element suchen und im ersten abarbeiten
                    var cobj0 = "";
                    _fieldData.get(new object[] {ckey, "OBJ"}, ref cobj0);

                    if (cfield != ckey && (stack.Length == scey.Length) && cobj == cobj0)
                    {
                        // Each match is inserted at the front, so the result comes out in reverse
                        // key-list order.
                        cey = CplArray.InsertAt(cey, 0, ckey);
                    }
                }
            }
            return ( cey );
        }

        /// <summary>
        /// Adds each tree node from stack downward to lst as a pair of node path and field name, in
        /// depth-first pre-order, and does not descend into compound fields.
        /// </summary>
        public static CplMap_Unsorted<string [],string> cpl_elem_tree_obj(DataItem tree, string[] stack, CplMap_Unsorted<string[],string> lst)
        {
            // Each call, including every recursive one, regenerates _elemData; if that yields null
            // or tree is null, a new empty map is returned in place of lst.
            if (_elemData.gen_from_cfg(true) == null || (tree == null))
            {
                return new CplMap_Unsorted<string [],string>();
            }

            var obj = "ELEVATION";

            // An empty stack starts at node "0".
            if (stack.Length == 0)
            {
              stack = CplArray.Append(stack, "0");
            }

            var scfield = "";
            if (stack != null && stack.Length != 0)
            {
                tree.get(CplArray.Append(stack, ""), ref scfield);
            }

            // The node is recorded before its children, so a parent always comes before its
            // descendants in the map.
            lst.Add(stack, scfield);

            var cobj = "";
            if (_fieldData != null)
            {
                _fieldData.get(new object[] { scfield, "OBJ" }, ref cobj);
            }

            var cpg = false;
            int? covalue = new int?();
            int? oMain;
            Main.elemGet(new object[] {obj, cobj, "", "COMPOUND"}, ref covalue);

            oMain = covalue;
            cpg = ((oMain.GetValueOrDefault()==1)&&oMain.HasValue);


            object[] subd_all;
            var keyTree = new DataKey();
            keyTree.set(stack);
            DataItem treeData = null;

            if (tree != null)
                treeData = tree.get(keyTree);

            subd_all = new object[] { };

            // A compound field's children stay out of the walk, because its sub-fields are handled
            // as one field.
            if (!cpg)
            {
                if (treeData != null)
                    treeData.getKeyList(ref subd_all);

                subd_all = CplArray.Remove (subd_all,"");
            }

            foreach (string subd in subd_all)
            {
                // The map returned by the recursive call replaces lst, so results are collected
                // across levels.
                lst = cpl_elem_tree_obj(tree, CplArray.Append(stack, subd), lst);
            }
            return ( lst );
        }

        /// <summary>
        /// Turns the path-to-field map into display lines: one indented label per node, with a "-"
        /// marker on non-compound fields that have a SUB node.
        /// </summary>
        public static string[] cpl_elem_tree_txt(DataItem gen, CplMap_Unsorted<string[], string> obj_lst)
        {
            var lst = new string[] { };

            if (gen == null)
            {
                return lst;
            }

            var obj = "ELEVATION";

            var val = new int?();
            gen.get("VIEW", ref val);

            //baumliste
            foreach (KeyValuePair<string[],string> e in obj_lst)
            {
                var key = e.Key;
                var scfield = e.Value;
                var subData = new DataItem();

                if (gen != null)
                    subData = gen.get(new object[] { "FIELD", scfield, "SUB" });

                // The "-" marker needs a SUB node under the field in gen and a COMPOUND value
                // other than 1, where a missing COMPOUND counts as other.
                var iz = subData == null ? 0 : 1;

                var iz0 = (iz != 0);

                var cobj = "";
                gen.get(new object[] { "FIELD", scfield, "OBJ" }, ref cobj);

                var cpg = new int?();
                Main.elemGet(new object[] {obj,cobj,"","COMPOUND"}, ref cpg);
                if (iz0 & cpg != 1) { iz0 = true; }else{ iz0 = false; }

                var cempty = "";
                // A field with no type shows the ATH_DRAW_014 message; otherwise it shows its
                // type's LABEL, which is then passed through Main.getMsg.
                if ((cobj.Length == 0))
                {
                    cempty = Main.getMsg("ATH_DRAW_014", "nicht zugeordnet");
                }
                else
                {
                    Main.elemGet(new object[] {obj, cobj, "", "LABEL"}, ref cempty);
                }

                var stx = "";
                // There is one tab per path level after the first; for example, path {"0","2","1"}
                // gets two tabs.
                for (var i = 0; i < key.Length - 1; i += 1)
                {
                    stx += "\t";
                }

                stx += iz0 ? "-" : "";
                stx += Main.getMsg(cempty, cempty);

                int? num_List = new int?();

                Main.elemGet(new object[] {obj, cobj, "", "LIST"}, ref num_List);
                var isList = num_List;
                // A line is left out only when the type's LIST value exists and equals 0; a
                // missing LIST still shows the line.
                if ((((isList.GetValueOrDefault()==0)&&(isList).HasValue)==false))
                {
                    lst = CplArray.Append(lst, stx);
                }
            }

            return ( lst );
        }
    }
}
