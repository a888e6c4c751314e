/*
 * Runs the admin page of the ELEM edit dialog. ath_elem_admin_action takes a key from a button or
 * field and acts on it, touching the edited object's LABEL and ORDER, the "*ELEM*" config entry,
 * presets and the saved database object. ath_elem_admin_defaults refills the page controls from
 * those same sources. While it runs it sets m_defaults_is_running, so control events raised by the
 * refill return early instead of writing back. Both methods open the edited object through editObj
 * and close that pointer before returning. cpl_elem_gen prepares the "*ELEM*" item before it is
 * stored under DATA.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Basics;
using LanlaVo;

namespace SolriNia.Dialoge {
    /// <summary>
    /// Dialog for editing object of type ELEM
    /// </summary>
    public partial class ElemDlg : CplForm {
        #region Member Methods

        /// <summary>
        /// The key picks one branch; a key that matches no branch only opens and closes the edited
        /// object.
        /// </summary>
        private void ath_elem_admin_action(string key) {
            // Events fired while ath_elem_admin_defaults fills the controls stop here, so filling
            // the page never writes values back.
            if (m_defaults_is_running)
                return;

            Cpl_Net.Ename ename = new Ename();
            DtaFilePointer data = new DtaFilePointer();
            // The object is opened read-write only when editObj yields a name; otherwise data
            // keeps the freshly constructed pointer.
            if (Cpl_Net.Main.editObj(ref ename, "ELEM"))
                data = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, ename);

            string country = "";
            // The language comes from the "*ELEM*" COUNTRY entry and falls back to the global
            // "_COUNTRY" only when that is empty.
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "COUNTRY" }, ref country);
            if (country.Length == 0)
                Cpl_Net.Main.cfgGet("_COUNTRY", ref country);

            string label = "";
            data.lobjGet(new object[] { "", "LABEL" }, ref label);

            // button restore 
            // reset field and get values of base object
            if (key == "restore") {
                int ret = 0;
                ret = LanlaVo.LspDlg.ObjRestore("ELEM", 1, this.Handle.ToInt32());
                // Nothing is reset unless ObjRestore returns 1.
                if (ret == 1) {
                    Cpl_Net.VertexArray VL = new Cpl_Net.VertexArray();
                    Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "VL" }, ref VL);
                    Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "VL" }, VL);
                    Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "MODE" }, "ADMIN");

                    // After elemInit rebuilds the element, the page is refilled so its controls
                    // show the restored values.
                    Cpl_Net.Main.elemInit();
                    ath_elem_admin_defaults();
                }
            }
            // button save
            // write values to db
            else if (key == "save") {

                // The "*ELEM*" item is passed through cpl_elem_gen and stored under DATA; VL is
                // stored separately only when cfgGet finds it.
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
                // The page is refreshed only when ObjSave reports success.
                if (LanlaVo.LspDlg.ObjSave("ELEM")) {
                    ath_elem_admin_defaults();
                }
            }
            // button object
            else if (key == "object") {
                // The dialog closes with m_ret set to 3.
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
                // The message appears only when ObjPresetRem returns 1, but the refill runs either
                // way and re-evaluates btn_preset_rem.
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
                // After the reset both the admin page and the main page are refilled.
                ath_elem_reset();
                ath_elem_admin_defaults();
                ath_elem_main_defaults();
            }

            else if (key == "country") {
                // The label is shown in the chosen language, and that code becomes the "*ELEM*"
                // COUNTRY read by later actions.
                String country2 = cb_country.getCountryCode(cb_country.SelectedIndex);

                tb_label.Text = Cpl_Net.Main.bezGet(label, country2);

                Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "COUNTRY" }, country2);
            }

            else if (key == "label_edit") {
                String labelneu;
                labelneu = btn_label_edit.Clicked(label, country);
                // An empty result from Clicked means the edit was not applied, so nothing is
                // written.
                if (labelneu.Length > 0) {

                    data.lobjSet(new object[] { "", "LABEL" }, labelneu);

                    tb_label.Text = Cpl_Net.Main.bezGet(labelneu, country);
                }
            }

            else if (key == "label") {
                // Validate can change label through ref; whatever it leaves is written to LABEL.
                tb_label.Validate(ref label, country);
                data.lobjSet(new object[] { "", "LABEL" }, label);
            }

            else if (key == "order") {
                String orderneu = tb_order.Text;

                // The trimmed text goes back to both the box and the object, so " 10 " is stored
                // as "10".
                orderneu = orderneu.Trim();

                tb_order.Text = orderneu;
                data.lobjSet(new object[] { "", "ORDER" }, orderneu);
            }
            // button txtgen
            else if (key == "txtgen") {
                // The generic "*ELEM*" record gets its own pointer; the finally block disposes it
                // even when openDlg throws.
                DtaFilePointer gen = Cpl_Net.DtaFilePointer.open(DtaType.GEN, DtaFilePointer.kReadWrite, "*ELEM*");

                try
                {
                    this.txtgen_btn.openDlg("ELEM", gen);
                }
                finally
                {
                    if (gen != null) gen.Dispose();
                }
            }
            // Runs after every branch, including "object" after Close.
            Cpl_Net.DtaFilePointer.close(ref data);
        }
        private void ath_elem_admin_defaults() {
            m_defaults_is_running = true;

            Cpl_Net.Ename ename = new Ename();
            DtaFilePointer data = new DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref ename, "ELEM"))
                data = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, ename);

            string order = "";
            data.lobjGet(new object[] { "", "ORDER" }, ref order);

            string country = "";
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "COUNTRY" }, ref country);
            if (country.Length == 0)
                Cpl_Net.Main.cfgGet("_COUNTRY", ref country);

            string label = "";
            data.lobjGet(new object[] { "", "LABEL" }, ref label);

            // The resolved country is written back, so later actions find it without the
            // "_COUNTRY" fallback.
            Cpl_Net.Main.cfgSet(new object[] { "*ELEM*", "COUNTRY" }, country);

            // The object button is disabled when the dialog runs as a sub-dialog.
            btn_object.Enabled = !isSubDlg();

            cb_country.selectCountry(country);
            lbl_name.setTxt(data);
            lbl_prodsys.setTxt(data);

            tb_order.Text = order;
            tb_label.Text = Cpl_Net.Main.bezGet(label, country);

            lbl_msg.Text = "";
            // Preset removal is enabled only when the "*ATH_OBJ_PROP*" / "*ELEM*" entry has at
            // least one key; with no entry, keys stays empty.
            Cpl_Net.DataItem field = Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ELEM*" });
            Object[] keys = new object[] { };
            if (field != null)
                field.getKeyList(ref keys);
            btn_preset_rem.Enabled = keys.Length > 0;

            // Image(dcl)
            this.cpl_dcl_image_elem(Cpl_Net.Main.cfgGet("*ELEM*"), null);

            Cpl_Net.DtaFilePointer.close(ref data);

            m_defaults_is_running = false;
        }

        #region Elem Common Methods
        /// <summary>
        /// set defaults from generic database
        /// </summary>
        /// <param name="gen">The generic database</param>
        /// <returns></returns>
        public static DataItem cpl_elem_gen(DataItem gen) {
            // A null item is returned as null.
            if (gen == null) {
                return null;
            }

            // Each listed key is set to null on gen, so none of these values reach the stored DATA
            // item.
            string[] session_keys = { "STACK", "VL", "MODE", "CONGENIAL", "FLD_LST", "FRM_LST", "AXIS", "PARM", "GDX", "MARK", "FIELD0" };
            foreach (string key in session_keys)
                gen.set(key, null);

            // NBR is set to 1 only when get fails; an existing value such as 4 is kept.
            int bNbr = 1;
            if (!gen.get("NBR", ref bNbr))
                gen.set("NBR", 1);

            // The same instance is returned, changed in place, so the caller's item is modified as
            // well.
            return gen;
        }
        #endregion Common Methods

#pragma warning restore 1591
        #endregion Member Methods
    }
}
