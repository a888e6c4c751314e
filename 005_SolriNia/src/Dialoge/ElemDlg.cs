using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Basics;
using SolriNia.Commands;
using LanlaVo;

namespace SolriNia.Dialoge {
    /// <summary>
    /// Dialog for editing object of type ELEM
    /// </summary>
    public partial class ElemDlg : CplForm {
        #region Member Methods

        #region Cpl_Net migration methods
        #region TO_CHECK_pcl_migration.csv
        private void ath_elem_admin_action(string key) {
            // Changing the controls while the defaults are loading raises these events again; this
            // guard stops those events from writing back into the object.
            if (m_defaults_is_running)
                return;

            // When no ELEM object is being edited, data stays an unopened pointer and the reads
            // below run against it.
            Cpl_Net.Ename offset = new Ename();
            DtaFilePointer data = new DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref offset, "ELEM"))
                data = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, offset);

            string country = "";
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "COUNTRY" }, ref country);
            // The element's own country takes precedence; the global _COUNTRY is used only when
            // none is set.
            if (country.Length == 0)
                Cpl_Net.Main.cfgGet("_COUNTRY", ref country);

            string label = "";
            data.lobjGet(new object[] { "", "LABEL" }, ref label);

            // button restore 
            // reset field and get values of base object
            if (key == "restore") {
                int ret = 0;
                ret = LanlaVo.LspDlg.ObjRestore("ELEM", 1, this.Handle.ToInt32());
                // Only a confirmed restore (1) reinitializes. VL is read and written back so it
                // stays set after elemInit.
                if (ret == 1) {
                    Cpl_Net.VertexArray VL = new Cpl_Net.VertexArray();
                    Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "VL" }, ref VL);
                    Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "VL" }, VL);
                    Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "MODE" }, "ADMIN");

                    Cpl_Net.Main.elemInit();
                    ath_elem_admin_defaults();
                }
            }
            // button save
            // write values to db
            else if (key == "save") {

                Cpl_Net.DataItem gen = Cpl_Net.Main.cfgGet("*ELEM*");
                if (gen != null)
                    gen = cpl_elem_gen(gen);

                Cpl_Net.DataKey key_k = new Cpl_Net.DataKey();

                key_k.set("DATA");
                if (data != null)
                    data.set(key_k, gen);

                Cpl_Net.VertexArray VL = new Cpl_Net.VertexArray();
                if (Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "VL" }, ref VL)) {
                    key_k = new Cpl_Net.DataKey();
                    key_k.set("VL");
                    if (data != null)
                        data.set(key_k, VL);
                }
                if (LanlaVo.LspDlg.ObjSave("ELEM")) {
                    ath_elem_admin_defaults();
                }
            }
            // button object
            else if (key == "object") {
                // Return code 3 tells the caller to let the user pick an object after the dialog
                // closes.
                m_ret = 3;
                this.Close();
            }
            // button preset
            else if (key == "preset") {
                LanlaVo.LspFcn.elemPresetSave();
                ath_elem_admin_defaults();
            }
            // button preset remove
            else if (key == "preset_rem") {
                if (LanlaVo.Ath.ObjPresetRem("ELEM") == 1) {
                    String msg = Cpl_Net.Main.getMsg("ATH_CS_ELEM_034", "Element");
                    msg = msg + "\n" + Cpl_Net.Main.getMsg("ATH_ELEM_049", "Voreinstellungen entfernt");
                    MessageBox.Show(msg, "ATHENA",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                ath_elem_admin_defaults();
            }
            // button reset
            else if (key == "reset") {
                ath_elem_reset();
                // Reset reloads both the admin controls and the main controls, since the reset
                // affects values on both.
                ath_elem_admin_defaults();
                ath_elem_main_defaults();
            }

            else if (key == "country") {
                // Changing the country only shows the label in that language and stores the
                // country; the label itself stays unchanged.
                String country2 = cb_country.getCountryCode(cb_country.SelectedIndex);

                tb_label.Text = Cpl_Net.Main.bezGet(label, country2);

                Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "COUNTRY" }, country2);
            }

            else if (key == "label_edit") {
                String labelneu;
                labelneu = btn_label_edit.Clicked(label, country);
                // An empty result means the edit was cancelled, so the stored label is kept.
                if (labelneu.Length > 0) {

                    data.lobjSet(new object[] { "", "LABEL" }, labelneu);

                    tb_label.Text = Cpl_Net.Main.bezGet(labelneu, country);
                }
            }

            else if (key == "label") {
                tb_label.Validate(ref label, country);
                data.lobjSet(new object[] { "", "LABEL" }, label);
            }

            else if (key == "order") {
                String orderneu = tb_order.Text;

                // Trimming is written back to the text box so the box shows exactly what is
                // stored.
                orderneu = orderneu.Trim();

                tb_order.Text = orderneu;
                data.lobjSet(new object[] { "", "ORDER" }, orderneu);
            }
            // button txtgen
            else if (key == "txtgen") {
                DtaFilePointer gen = Cpl_Net.DtaFilePointer.open(DtaType.GEN, DtaFilePointer.kReadWrite, "*ELEM*");

                try
                {
                    this.txtgen_btn.openDlg("ELEM", gen);
                }
                finally
                {
                    // The generic pointer is released even when the text dialog throws.
                    if (gen != null) gen.Dispose();
                }
            }
            // Every branch above shares the object pointer, so it is closed once here.
            Cpl_Net.DtaFilePointer.close(ref data);
        }
        private void ath_elem_admin_defaults() {
            // This flag stays set while the controls are filled, so their change events do not
            // save back through ath_elem_admin_action.
            m_defaults_is_running = true;

            Cpl_Net.Ename offset = new Ename();
            DtaFilePointer data = new DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref offset, "ELEM"))
                data = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, offset);

            string order = "";
            data.lobjGet(new object[] { "", "ORDER" }, ref order);

            string country = "";
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "COUNTRY" }, ref country);
            if (country.Length == 0)
                Cpl_Net.Main.cfgGet("_COUNTRY", ref country);

            string label = "";
            data.lobjGet(new object[] { "", "LABEL" }, ref label);

            // Stores the resolved country, so a fallback taken from _COUNTRY is kept for the
            // element.
            Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "COUNTRY" }, country);

            // A sub-dialog cannot leave to pick an object, so that button is disabled there.
            btn_object.Enabled = !isSubDlg();

            cb_country.selectCountry(country);
            lbl_name.setTxt(data);
            lbl_prodsys.setTxt(data);

            tb_order.Text = order;
            tb_label.Text = Cpl_Net.Main.bezGet(label, country);

            lbl_msg.Text = "";
            Cpl_Net.DataItem field = Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ELEM*" });
            Object[] keys = new object[] { };
            if (field != null)
                field.getKeyList(ref keys);
            // Removing presets is offered only when stored presets exist for ELEM.
            btn_preset_rem.Enabled = keys.Length > 0;

            // Image(dcl)
            this.cpl_dcl_image_elem(Cpl_Net.Main.cfgGet("*ELEM*"), null);

            Cpl_Net.DtaFilePointer.close(ref data);

            m_defaults_is_running = false;
        }
        #endregion TO_CHECK_pcl_migration.csv
        #endregion Cpl_Net migration methods

        #region Elem Common Methods
        /// <summary>
        /// set defaults from generic database
        /// </summary>
        /// <param name="gen">The generic database</param>
        /// <returns></returns>
        public static DataItem cpl_elem_gen(DataItem gen) {
            if (gen == null) {
                return null;
            }

            // These keys hold per-session editing state. They are cleared before the generic data
            // is stored in the object, and NBR is set to 1 when it is missing.
            string[] xx = { "STACK", "VL", "MODE", "CONGENIAL", "FLD_LST", "FRM_LST", "AXIS", "PARM", "GDX", "MARK", "FIELD0" };
            foreach (string x in xx)
                gen.set(x, null);

            int bNbr = 1;
            if (!gen.get("NBR", ref bNbr))
                gen.set("NBR", 1);

            return gen;
        }

        /// <summary>
        /// List fields from generic database
        /// </summary>
        /// <param name="stack">the field stack</param>
        /// <returns>keys from data</returns>
        public static string[] cpl_elem_fields(string[] stack) {
            DataItem gen = Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "TREE" });
            Nullable<int> VIEW = new Nullable<int>();
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "VIEW" }, ref VIEW);

            // level 0
            object[] keys;
            // An empty stack means start at the top: the first key of the tree becomes the root
            // level. If the tree has no keys the stack stays empty.
            if (stack.Length == 0) {
                keys = (new object[] { });
                if (gen != null)
                    gen.getKeyList(ref keys);
                if (keys.Length > 0) {
                    stack = new string[] {(string) keys[0]};
                }
            }
            string cField = "";
            if (gen != null)
                gen.get(CplArray.Append(stack, ""), ref cField);
            string[] fields = new string[] { cField };

            // VIEW is nullable; if no VIEW is stored it prints as an empty string, so a field
            // named like "A\B" compares against the bare joined stack. When it does match, the
            // other view (1 - VIEW) is listed too, e.g. VIEW 0 lists both "...0" and "...1".
            if (cField == cpl.lst_key(stack, "\\") + VIEW.ToString()) { // dual
                fields = CplArray.Append(fields, cpl.lst_key(stack, "\\") + (1 - VIEW).ToString());
            }

            DataKey key = new DataKey();
            if (stack != null && stack.Length > 0)
                key.set(stack);
            DataItem data = null;
            if (gen != null)
                data = gen.get(key);

            if (data != null) {
                keys = new object[] { };
                if (data != null)
                    data.getKeyList(ref keys);
                keys = CplArray.Remove(keys, "");

                foreach (string cKey in keys) {
                    // Recurses into every non-empty child key, so the result lists this level's
                    // field first and then the fields of all nested levels, depth first.
                    string[] cFields = cpl_elem_fields(CplArray.Append(stack, cKey));
                    fields = CplArray.Append(fields, cFields);
                }
            }
            return fields;
        }

        /// <summary>
        /// List variants from elem object keys
        /// </summary>
        /// <param name="obj">The keyname</param>
        /// <returns>keys from data</returns>
        public static DataItem cpl_elem_variants(string obj) {
            if (obj == null || obj.Length == 0)
                obj = "";
            DataItem var = null;
            string cRef = "";
            if (Cpl_Net.Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", obj, "VARIANT", "REF" }, ref cRef)) {
                var = Cpl_Net.Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", cRef, "VARIANT" });
            }
            else
                var = Cpl_Net.Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", obj, "VARIANT" });
            if (var == null)
                return new DataItem();
            return var;
        }

        /// <summary>
        /// Remove unused fields from generic database
        /// </summary>
        public static void cpl_elem_field_purge() {
            string[] fields = cpl_elem_fields(new string[] { });
            DataItem gen_fields = Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD" });
            object[] keys = new object[] { };
            if (gen_fields != null)
                gen_fields.getKeyList(ref keys);

            foreach (string cKey in keys) {
                if (!CplArray.Contains(fields, cKey)) {
                    Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "FIELD", cKey }, null);
                }
            }
        }

        /// <summary>
        /// Axis parrallels for cutpart field
        /// </summary>
        /// <param name="obj">the original object</param>
        /// <param name="cfield">The checked elem field</param>
        /// <param name="axis">The axis</param>
        /// <returns>All parrallels for axis</returns>
        public static String[] cpl_elem_axis_parallel(DataItem obj, string cfield, string axis) {
            // Returns an empty array for a null object. The requested axis itself appears in the
            // result whenever it passes the same angle, start/end and divide checks.
            if (obj == null)
                return new string[] { };
            Nullable<double> dAngle = new Nullable<double>();
            obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "ANGLE" }, ref dAngle);
            string cStartAxis = "VL";
            obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "START" }, ref cStartAxis);
            string cEndAxis = "VL";
            obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "END" }, ref cEndAxis);

            DataItem axis_ = null;
            DataKey key = new DataKey();
            key.set(new object[] { "FIELD", cfield, "AXIS" });
            axis_ = null;
            if (obj != null)
                axis_ = obj.get(key);
            object[] keys = new object[] { };
            if (axis_ != null)
                axis_.getKeyList(ref keys);
            keys = CplArray.Remove(keys, "");

            string[] axis_lst = null;

            DataItem lst = new DataItem();

            foreach (string cKey in keys) {
                Nullable<double> dAngle_ = new Nullable<double>();
                obj.get(new object[] { "FIELD", cfield, "AXIS", cKey, "ANGLE" }, ref dAngle_);
                string cStartAxis_ = "VL";
                obj.get(new object[] { "FIELD", cfield, "AXIS", cKey, "START" }, ref cStartAxis_);
                string cEndAxis_ = "VL";
                obj.get(new object[] { "FIELD", cfield, "AXIS", cKey, "END" }, ref cEndAxis_);

                // DIVIDE may be stored as a string code or as a number. It is read as a string
                // first, then as a double, and becomes null when neither read succeeds.
                Object cDivide = "";
                if (obj.get(new object[] { "FIELD", cfield, "AXIS", cKey, "DIVIDE" }, ref cDivide)) {
                }
                else {
                    cDivide = (double)0;
                    if (obj.get(new object[] { "FIELD", cfield, "AXIS", cKey, "DIVIDE" }, ref cDivide)) {
                    }
                    else
                        cDivide = null;
                }
                if (cDivide != null) {
                    // The string codes map to a position along the axis: "CL" 0.0, "CC" 0.5, "CR"
                    // 1.0. Any other non-double value falls back to 0.5.
                    if (cDivide.GetType() == typeof(string) && (string)cDivide == "CC")
                        cDivide = (double)0.5;
                    else if (cDivide.GetType() == typeof(string) && (string)cDivide == "CL")
                        cDivide = (double)0.0;
                    else if (cDivide.GetType() == typeof(string) && (string)cDivide == "CR")
                        cDivide = (double)1.0;
                    else if (cDivide.GetType() != typeof(double))
                        cDivide = (double)0.5;
                }

                bool hasDivide = false;

                int is_div = 1;
                bool isDiv;
                if (obj.get(new object[] { "FIELD", cfield, "AXIS", cKey, "ISDIV" }, ref is_div)) {
                    isDiv = (is_div != 0);
                }
                else {
                    isDiv = true;
                }

                // An axis counts as dividing when it is the requested axis or its ISDIV flag is
                // unset or non-zero. A stored ISDIV of 0 excludes the axis.
                bool is_parallel = (cKey == axis) || isDiv;

                if (is_parallel) {
                    hasDivide = true;
                    }

                // The flag is reused here to mean "same angle". It is set only when both angles
                // exist and differ by no more than the _RNDA tolerance.
                is_parallel = false;
                if ((dAngle != null) && (dAngle_ != null)) {
                    double dFuzzy = 0.0;
                    Cpl_Net.Main.cfgGet("_RNDA", ref dFuzzy);

                    // With _RNDA at 0.001, angles of 1.5708 and 1.5712 differ by 0.0004 and count
                    // as parallel.
                    if (Math.Abs((dAngle_ ?? 0) - (dAngle ?? 0)) <= dFuzzy) {
                        is_parallel = true;
                    }

                    if (hasDivide) {
                        if (is_parallel) {
                            // Besides a matching angle, an axis must run between the same start
                            // and end axes to be listed. Both default to "VL" when unset.
                            if ((cStartAxis == cStartAxis_) && (cEndAxis == cEndAxis_)) {
                                axis_lst = CplArray.InsertAt(axis_lst, 0, cKey);
                                // Only axes whose DIVIDE resolved to a number end up in the
                                // result; a null factor is skipped when the sorted list is built.
                                lst.set(cKey, cDivide);
                            }
                        }
                    }
                }
            }
            SortedList<string, double> sorLst = new SortedList<string, double>();
            keys = new object[] { };
            if (lst != null)
                lst.getKeyList(ref keys);

            if (keys.Length > 0) {
                for (int i = 0; i < keys.Length; i++) {
                    Nullable<double> dDivFac = new Nullable<double>();
                    lst.get(keys[i], ref dDivFac);
                    if (dDivFac != null)
                        sorLst.Add((string)keys[i], dDivFac.Value);
                }
            }

            // The sorted list is ordered by axis key, not by divide factor. The values are sorted
            // separately and each is mapped back to its key, so the result is ordered by divide
            // factor.
            string[] vorDef = sorLst.Keys.ToArray();
            double[] results = sorLst.Values.ToArray();
            Array.Sort(results);

            axis_lst = new string[] { };
            for (int i = 0; i < results.Length; i++) {
                // IndexOfValue returns the first key holding that value, so two axes with the same
                // divide factor both resolve to the same key and that key is appended twice.
                int iTmp = sorLst.IndexOfValue(results[i]);
                axis_lst = CplArray.Append(axis_lst, vorDef[iTmp]);
            }


            return axis_lst;
        }

        /// <summary>
        /// Compare t/b => l/r [CUT part]
        /// </summary>
        /// <param name="key">The compare key</param>
        /// <param name="data">The fields to check</param>
        /// <returns>Are keys for different directions are equal</returns>
        public static bool cpl_elem_fb_equal(string key, DataItem data) {
            // Returns false for null data. If all five width keys are missing, every comparison is
            // null == null and the result is true.
            if (data == null)
                return false;
            string[] keys;
            Nullable<double> old_val, temp_val;
            // Key "B" compares the five B widths; any other key compares the FB values.
            if (key == "B") {
                keys = new string[] { "B0", "B1", "B2", "B3", "B4" };
                old_val = new Nullable<double>();
                temp_val = new Nullable<double>();
                for (int i = 0; i < keys.Length; i++) {
                    if (i == 0) {
                        data.get(keys[i], ref old_val);
                    } else {
                        // Each later key is compared with the last non-null value read. A missing
                        // value (null) still differs from a present one, so a gap among set values
                        // returns false.
                        if (temp_val != null)
                            old_val = temp_val;
                        data.get(keys[i], ref temp_val);
                        if (old_val != temp_val)
                            return false;
                    }
                }
            }
            else {
                keys = new string[] { "FB0", "FB1", "FB2", "FB3", "FB4" };
                old_val = new Nullable<double>();
                temp_val = new Nullable<double>();
                for (int i = 0; i < keys.Length; i++) {
                    if (i == 0) {
                        data.get(keys[i], ref old_val);
                    } else {
                        if (temp_val != null)
                            old_val = temp_val;
                        data.get(keys[i], ref temp_val);
                        if (old_val != temp_val)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Compare t/b => l/r [CUT part]
        /// </summary>
        /// <param name="data">The data to check</param>
        /// <returns>Are keys for different directions are equal</returns>
        public static bool cpl_elem_cut_equal(DataItem data) {
            // generic
            DataKey key = new DataKey();
            key.set("CUT");
            DataItem cut_g = null;
            if (data != null)
                cut_g = data.get(key);
            // When a generic CUT entry exists, "CUT" is compared along with the four corners;
            // otherwise only the four corners must match.
            if (cut_g != null) {
                string[] keys = new string[] { "CUT", "TL", "TR", "BL", "BR" };
                string old_val = "";
                string temp_val = "";
                for (int i = 0; i < keys.Length; i++) {
                    if (i == 0) {
                        if (data != null)
                            data.get(keys[i], ref old_val);
                    } else {
                        // Only a non-empty value replaces the reference, so an empty read is
                        // compared with the last non-empty one and counts as a difference.
                        if (0 < temp_val.Length)
                            old_val = temp_val;
                        if (data != null)
                            data.get(keys[i], ref temp_val);
                        if (old_val != temp_val) {
                            return false;
                        }
                    }
                }
            }
            // single
            else {
                string[] keys = new string[] { "TL", "TR", "BL", "BR" };
                string old_val = "";
                string temp_val = "";
                for (int i = 0; i < keys.Length; i++) {
                    if (i == 0) {
                        if (data != null)
                            data.get(keys[i], ref old_val);
                    } else {
                        if (0 < temp_val.Length)
                            old_val = temp_val;
                        if (data != null)
                            data.get(keys[i], ref temp_val);
                        if (old_val != temp_val) {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Get field for cut part
        /// </summary>
        /// <param name="field">The elem field</param>
        /// <returns>The related cut part</returns>
        public static DataItem cpl_elem_field_data(string field) {
            const string type = "ELEVATION";

            string obj = "";
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", field, "OBJ" }, ref obj);

            bool cf = false;
            Nullable<int> xx = new Nullable<int>();
            Cpl_Net.Main.cfgGet(new object[] { "*ATH_ELEM*", type, obj, "", "COMPOUND" }, ref xx);

            // The object counts as a compound only when COMPOUND is exactly 1. A missing or any
            // other value treats the field as simple and returns its stored data directly.
            if ((xx ?? 0) == 1)
                cf = true;

            DataItem data = new DataItem();

            if (cf) {
                DataItem sub = Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", field, "SUB" });
                object[] keys = new object[] { };
                if (sub != null)
                    sub.getKeyList(ref keys);
                // Sub-field values are gathered into one DataItem, so when several sub fields hold
                // the same key, the last sub field read wins.
                foreach (string cKey in keys) {
                    string key = field + "\\" + cKey;

                    string cObj = "";
                    Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", key, "OBJ" }, ref cObj);

                    string[] no_edits = new string[] { };
                    Cpl_Net.Main.cfgGet(new object[] { "*ATH_ELEM*", type, cObj, "", "NOT_EDIT" }, ref no_edits);

                    string[] fkeys = new string[] { "VT", "DEPTH", "B0", "B1", "B2", "B3", "B4", "FB0", "FB1", "FB2", "FB3", "FB4" };
                    foreach (string fkey in fkeys) {
                        // Keys listed in the object's NOT_EDIT entry are never copied from the sub
                        // field.
                        if (!CplArray.Contains(no_edits, fkey)) {
                            double fval = 0.0;
                            if (Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", key, fkey }, ref fval)) {
                                data.set(fkey, fval);
                            }
                        }
                    }
                    if (!CplArray.Contains(no_edits, "CUT")) {
                        sub = null;
                        // subkey
                        sub = Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", key, "CUT" });
                        if (sub != null) {
                            data.set("CUT", sub);
                        }
                    }
                    if (!CplArray.Contains(no_edits, "IS_SYMBOL")) {
                        xx = new Nullable<int>();
                        if (Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", key, "IS_SYMBOL" }, ref xx)) {
                            data.set("IS_SYMBOL", xx);
                        }
                    }

                    if (!CplArray.Contains(no_edits, "SYMBOL")) {
                        string slbl = "";
                        if (Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", key, "SYMBOL" }, ref slbl)) {
                            data.set("SYMBOL", slbl);
                        }
                    }

                    if (!CplArray.Contains(no_edits, "IS_FRAME")) {
                        xx = new Nullable<int>();
                        if (Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", key, "IS_FRAME" }, ref xx)) {
                            data.set("IS_FRAME", xx);
                        }
                    }
                }
            }
            else
                data = Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", field });

            return data;
        }

        /// <summary>
        /// Adjust internal values from external settings
        /// </summary>
        /// <param name="val">Original value</param>
        /// <returns>Adjusted value</returns>
        public static double cpl_elem_init_value(double val) {
            lUnit acad_unit = Cpl_Net.Main.acadUnitGet();
            // Only decimal and engineering units are converted; any other unit returns the value
            // unchanged.
            if (acad_unit == lUnit.acDecimal || acad_unit == lUnit.acEngineering) {
                // Exact matches of fixed default sizes are swapped for inch values, then converted
                // through the current unit into drawing units. A value not in this table passes
                // through unchanged; e.g. 80.0 becomes 3.0 before conversion.
                if (val == 80.0) {
                    val = 3.0;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == 70.0) {
                    val = 2.5;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == 60.0) {
                    val = 2.25;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == 50.0) {
                    val = 2.0;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == 40.0) {
                    val = 1.5;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == 30.0) {
                    val = 1.25;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == 26.0) {
                    val = 1.0;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == 20.0) {
                    val = 0.75;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == 15.0) {
                    val = 0.5;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == 13.0) {
                    // 15, 13 and 10 all map to the same 0.5 inch.
                    val = 0.5;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == 10.0) {
                    val = 0.5;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == 5.0) {
                    val = 0.25;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
                else if (val == -5.0) {
                    val = -0.25;
                    Cpl_Net.Main.acad_unit_cv(ref val, lUnit.acDecimal, acad_unit);
                    Cpl_Net.Main.acad_unit_cv(ref val, acad_unit, lUnit.acDrawingUnits);
                }
            }
            return val;
        }

        /// <summary>
        /// Get congenial fields
        /// </summary>
        /// <param name="field">The ELEM field</param>
        /// <returns>List of congenial fields</returns>
        public static string[] ath_elem_cogenial_lst(string field) {
            DataItem elev = Cpl_Net.Main.cfgGet("*ATH_ELEM*");
            object[] keys_elev = new object[] { };
            if (elev != null)
                elev.getKeyList(ref keys_elev);
            string cElev = "";
            if (keys_elev.Length > 0)
                cElev = (string)keys_elev[0];

            string[] list = new string[] { };
            // CONGENIAL may be stored as a list or as a single string; a single string is wrapped
            // into a one-item list. Only the first elevation key is searched.
            if (!Cpl_Net.Main.cfgGet(new object[] { "*ATH_ELEM*", cElev, field, "", "CONGENIAL" }, ref list)) {
                string cField = "";
                if (Cpl_Net.Main.cfgGet(new object[] { "*ATH_ELEM*", cElev, field, "", "CONGENIAL" }, ref cField)) {
                    list = new string[] { cField };
                }
            }
            return list;
        }

        /// <summary>
        /// Copy ELEM defaults to genric data
        /// </summary>
        public static void ath_elem_param_congenial() {
            const string type = "ELEVATION";

            DataItem gen = Cpl_Net.Main.cfgGet("*ELEM*");
            if (gen == null)
                gen = new DataItem();
            Nullable<int> VIEW = new Nullable<int>();

            gen.get("VIEW", ref VIEW);

            DataKey key_k = new DataKey();
            key_k.set("TREE");
            DataItem tree = null;
            if (gen != null)
                tree = gen.get(key_k);
            if (tree == null)
                tree = new DataItem();

            string[] stack = new string[] { };
            gen.get("STACK", ref stack);

            string cField = "";
            if (stack.Length == 0) {
                tree.get("", ref cField);
            } else {
                tree.get(CplArray.Append(stack, ""), ref cField);
            }

            // field
            string cObj = "";
            gen.get(new object[] { "FIELD", cField, "OBJ" }, ref cObj);

            DataItem field_orig = Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", cField });

            string[] cong = ath_elem_cogenial_lst(cObj);

            string[] congenial = null;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "CONGENIAL" }, ref congenial);

            // cogenial origin field settings
            DataItem cong_var = new DataItem();
            object[] cong_keys_ = new object[] { };
            if (field_orig != null)
                field_orig.getKeyList(ref cong_keys_);
            cong_keys_ = CplArray.Remove(cong_keys_, "");
            foreach (string cKey in cong_keys_) {
                Nullable<double> val = new Nullable<double>();
                if (field_orig.get(cKey, ref val)) {
                    cong_var.set(cKey, val);
                }
            }

            // set defaults
            foreach (string obj in congenial) {
                DataItem obj_var = Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD0", obj });
                cong_keys_ = new object[] { };
                if (obj_var != null)
                    obj_var.getKeyList(ref cong_keys_);
                // An object already present under FIELD0 keeps its values. Only an empty entry is
                // seeded from the elevation defaults.
                if (cong_keys_.Length == 0) {
                    Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "FIELD0", obj, "OBJ" }, obj);
                    obj_var = new DataItem();
                    obj_var = Cpl_Net.Main.cfgGet(new object[] { "*ATH_ELEM*", type, obj, "FIELD", "0" });
                    cong_keys_ = new object[] { };
                    if (obj_var != null)
                        obj_var.getKeyList(ref cong_keys_);
                    cong_keys_ = CplArray.Remove(cong_keys_, "");

                    foreach (string var in cong_keys_) {
                        Nullable<double> val = new Nullable<double>();
                        Cpl_Net.Main.cfgGet(new object[] { "*ATH_ELEM*", type, obj, "FIELD", "0", var }, ref val);
                        // ANGLE is passed through gRad; every other numeric default goes through
                        // unit adjustment.
                        if ((var == "ANGLE") && val != null)
                            val = Cpl_Net.Main.gRad((double)val);
                        else if (val != null)
                            val = cpl_elem_init_value((double)val);
                        Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "FIELD0", obj, var }, val);
                    }
                    // cut part
                    string cCut = "";
                    // Any corner cut that is not set takes the object's generic CUT value, or "G"
                    // when that is unset too.
                    if (!Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD0", obj, "CUT", "CUT" }, ref cCut)) {
                        cCut = "G";
                    }
                    string[] cut_keys = new string[] { "CUT", "TL", "TR", "BL", "BR" };
                    foreach (string cKey in cut_keys) {
                        string cVal = "";
                        if (!Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD0", obj, "CUT", cKey }, ref cVal)) {
                            Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "FIELD0", obj, "CUT", cKey }, cCut);
                        }
                    }
                }
            }

            // set settings
            foreach (string obj in congenial) {
                // Object default values 
                DataItem obj_gen = Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD0", obj });
                // Runs after the seeding loop, so the origin field's numeric values are laid over
                // the freshly seeded defaults of each congenial object.
                obj_gen.mergeFrom(cong_var, true);
                Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "FIELD0", obj }, obj_gen);

                //copy values to fields with this object
                DataItem field = Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD" });
                object[] ckeys = new object[] { };
                if (field != null)
                    field.getKeyList(ref ckeys);
                ckeys = CplArray.Remove(ckeys, "");
                foreach (string cKey in ckeys) {
                    string cVal = "";
                    if (Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", cKey, "OBJ" }, ref cVal)) {
                        // The same values are then copied to every field that uses this object,
                        // keeping fields and object defaults in step.
                        if (obj == cVal) {
                            DataItem field_data = Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", cKey });
                            field_data.mergeFrom(cong_var, true);
                            Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "FIELD", cKey }, field_data);
                        }
                    }
                }
            }
        }
        #endregion Common Methods

#pragma warning restore 1591
        #endregion Member Methods
    }
}
