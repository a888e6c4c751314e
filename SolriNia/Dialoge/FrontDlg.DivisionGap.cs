/*
 * Loads and edits the division and gap settings of the FRONT object being edited. Each method
 * opens its own read-write DtaFilePointer and closes it at the end, and it addresses properties by
 * arrays of string keys such as GAP/HEAD. ath_front_main_div_defaults fills the count, head and
 * sill transom, inset and mitre controls. ath_front_main_gap_defaults fills the four gap fields
 * and the equal-gap checkbox, and ath_front_main_gap_action handles one keyed user action per
 * call. Both defaults methods keep m_defaults_is_running set while they change controls, and the
 * action method returns at once while it is set. A gap edit writes the new value, runs the transom
 * and/or mullion recalculation, then calls ath_front_main_gap_defaults to redisplay.
 */
using System;
using System.Windows.Forms;

using SolriNia.Controls;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : SolriNia.Basics.CplForm
    {
        /// <summary>
        /// Reads the counts, head and sill transom options and the three lock lists per member type
        /// from the FRONT data, then sets the enabled, checked and visible state of the division
        /// controls and refreshes the preview image.
        /// </summary>
        void ath_front_main_div_defaults()
        {
            // While this flag is set, ath_front_main_gap_action returns immediately, so control
            // changes made below do not run any gap action.
            m_defaults_is_running = true;

          /*____ Parsen __________________*/

            object[] slist;
            Ename dwg_nam_edm = new Ename();
            DtaFilePointer dta_edm = new DtaFilePointer();
            // The pointer is opened only when editObj reports a FRONT object; otherwise the
            // freshly constructed pointer is used as is, and the same instance is closed at the
            // end.
            if (Main.editObj(ref dwg_nam_edm, "FRONT"))
                dta_edm = DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kReadWrite, dwg_nam_edm, null);

            //read props
            int hor_count = 0;
            slist = new object[] { "MULLION", "INT", "NBR" };
            dta_edm.lobjGet(slist, ref hor_count);

            int ver_count = 0;
            slist = new object[] { "TRANSOM", "INT", "NBR" };
            dta_edm.lobjGet(slist, ref ver_count);

            // The shown values are the stored counts plus one: a stored MULLION count of 2 puts 3
            // into tb_hor_nbr.
            int hor_nbr = hor_count + 1;
            int ver_nbr = ver_count + 1;

            //prep head
            bool with_head = false;
            int head_flag = 0;
            slist = new object[] { "TRANSOM", "HEAD", "NBR" };
            // Only an exact value of 1 from a successful read turns the option on; head_flag is
            // reused as the scratch value for every later flag read.
            if (dta_edm.lobjGet(slist, ref head_flag))
                if (head_flag == 1)
                    with_head = true;

            slist = new object[] { "TRANSOM", "HEAD", "STYLE" };
            string head_str = "";
            dta_edm.lobjGet(slist, ref head_str);
            bool head_inset_store = (head_str == "STORE");

            // Starts at double.MaxValue so that, unless the read replaces it, it can never equal
            // 0.0 in the test below.
            double head_inset = double.MaxValue;
            slist = new object[] { "TRANSOM", "HEAD", "INSET" };
            dta_edm.lobjGet(slist, ref head_inset);

            bool can_head_inset = false;
            // Mitres are offered only when a head transom exists and it is either STORE style or
            // has an inset of exactly 0.0.
            if (with_head && (head_inset_store || head_inset == 0.0))
                can_head_inset = true;

            //prep head mitre
            bool head_mitre_left = false;
            slist = new object[] { "TRANSOM", "HEAD", "MITRE", "LEFT" };
            // Each flag is inspected only inside a successful read, so a value left in head_flag
            // by an earlier read is never used here.
            if (dta_edm.lobjGet(slist, ref head_flag))
                if (head_flag == 1)
                    head_mitre_left = true;
            bool head_mitre_right = false;
            slist = new object[] { "TRANSOM", "HEAD", "MITRE", "RIGHT" };
            if (dta_edm.lobjGet(slist, ref head_flag))
                if (head_flag == 1)
                    head_mitre_right = true;

            //prep sill
            bool with_sill = false;
            slist = new object[] { "TRANSOM", "SILL", "NBR" };
            if (dta_edm.lobjGet(slist, ref head_flag))
                if (head_flag == 1)
                    with_sill = true;

            slist = new object[] { "TRANSOM", "SILL", "STYLE" };
            string sill_str = "";
            dta_edm.lobjGet(slist, ref sill_str);
            bool sill_inset_store = (sill_str == "STORE");

            double sill_inset = double.MaxValue;
            slist = new object[] { "TRANSOM", "SILL", "INSET" };
            dta_edm.lobjGet(slist, ref sill_inset);

            bool can_sill_inset = false;
            if (with_sill && (sill_inset_store || sill_inset == 0.0))
                can_sill_inset = true;

            //prep sill mitre
            bool sill_mitre_left = false;
            slist = new object[] { "TRANSOM", "SILL", "MITRE", "LEFT" };
            if (dta_edm.lobjGet(slist, ref head_flag))
                if (head_flag == 1)
                    sill_mitre_left = true;
            bool sill_mitre_right = false;
            slist = new object[] { "TRANSOM", "SILL", "MITRE", "RIGHT" };
            if (dta_edm.lobjGet(slist, ref head_flag))
                if (head_flag == 1)
                    sill_mitre_right = true;

            //prep axis lock
            int[] h_axis_list = { };
            h_axis_list = cpl_front_axis_locked(dta_edm, "TRANSOM");
            int[] h_dist_list = { };
            h_dist_list = cpl_front_dist_locked(dta_edm, "TRANSOM");
            int[] h_dlo_list = { };
            h_dlo_list = cpl_front_dlo_locked(dta_edm, "TRANSOM");
            // The axis counts as locked if any of the three lock lists for TRANSOM is non-empty.
            bool hor_axis_lock = (h_axis_list.Length > 0 ||
                                   h_dist_list.Length > 0 ||
                                   h_dlo_list.Length > 0) ? true : false;

            int[] v_axis_list = { };
            v_axis_list = cpl_front_axis_locked(dta_edm, "MULLION");
            int[] v_dist_list = { };
            v_dist_list = cpl_front_dist_locked(dta_edm, "MULLION");
            int[] v_dlo_list = { };
            v_dlo_list = cpl_front_dlo_locked(dta_edm, "MULLION");
            bool ver_axis_lock = (v_axis_list.Length > 0 ||
                                   v_dist_list.Length > 0 ||
                                   v_dlo_list.Length > 0) ? true : false;
            
            /*____ Anzeigen ________________*/

            //counts
            tb_hor_nbr.setVal(hor_nbr);
            // The count field is disabled by the lock on the same member type whose count it
            // shows, and pb1 is shown exactly when the field is disabled.
            tb_hor_nbr.Enabled = !ver_axis_lock;
            pb1.Visible = ver_axis_lock;

            tb_ver_nbr.setVal(ver_nbr);
            tb_ver_nbr.Enabled = !hor_axis_lock;
            pb2.Visible = hor_axis_lock;

            //head
            chk_head_transom.Enabled = true;
            if (with_head == true) {
                chk_head_transom.Checked = true;
                chk_head_continuous.Enabled = true;

                // STORE style means continuous: the inset field is blanked and disabled, while
                // other styles show the stored inset and allow editing or picking it.
                if (head_inset_store) {
                    chk_head_continuous.Checked = true;

                    tb_head_inset.Text = "";
                    tb_head_inset.Enabled = false;
                    btn_head_inset_pick.Enabled = false;
                } else {
                    chk_head_continuous.Checked = false;

                    tb_head_inset.setVal(head_inset);
                    tb_head_inset.Enabled = true;
                    btn_head_inset_pick.Enabled = true;
                }

            } else {
                chk_head_transom.Checked = false;

                chk_head_continuous.Enabled = false;
                chk_head_continuous.Checked = false;

                tb_head_inset.Text = "";
                tb_head_inset.Enabled = false;
                btn_head_inset_pick.Enabled = false;
            }

            //head inset default value
            int int_nbr = 0;
            // Reads the same TRANSOM/INT/NBR key as ver_count; the head test uses this count as a
            // lock-list index.
            dta_edm.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref int_nbr);
            // Example: with 2 transoms, int_nbr is 2, so a distance lock list of {0, 2} locks both
            // the head here and the sill through index 0 further down.
            bool head_nbr = h_dist_list.Length > 0 && CplArray.Contains<int>(h_dist_list, int_nbr);
            bool head_hold_dlo = h_dlo_list.Length > 0 && CplArray.Contains<int>(h_dlo_list, int_nbr);

            // Runs after the head branch so that a lock overrides any enabling done there.
            if (head_nbr || head_hold_dlo) {
                btn_head_inset_pick.Enabled = false;
                tb_head_inset.Enabled = false;
            }

            // pb5 appears only for a checked, non-continuous head whose inset is locked.
            pb5.Visible = (chk_head_transom.Checked &&
                           chk_head_continuous.Checked == false &&
                           (head_nbr || head_hold_dlo)) ? true : false;

            //head mitre
            if (can_head_inset) {
                chk_head_mitre_left.Checked = head_mitre_left;
                chk_head_mitre_left.Enabled = true;

                chk_head_mitre_right.Checked = head_mitre_right;
                chk_head_mitre_right.Enabled = true;
            } else {
                chk_head_mitre_left.Checked = false;
                chk_head_mitre_left.Enabled = false;

                chk_head_mitre_right.Checked = false;
                chk_head_mitre_right.Enabled = false;
            }

            //sill
            chk_sill_transom.Enabled = true;
            if (with_sill == true) {
                chk_sill_transom.Checked = true;
                chk_sill_continuous.Enabled = true;
                chk_sill_continuous.Checked = sill_inset_store;

                if (sill_inset_store) {
                    chk_sill_continuous.Checked = true;

                    //standard reduzieren
                    bool red_by_std = false;
                    // When RECEPTOR/SILL/NBR reads as true, the sill inset field is blanked and
                    // disabled, including its pick button.
                    dta_edm.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref red_by_std);
                    // A sill inset that was never read is displayed as 0 instead of
                    // double.MaxValue.
                    if (sill_inset == double.MaxValue) sill_inset = 0.0;
                    if (red_by_std) tb_sill_inset.Text = "";
                    else tb_sill_inset.setVal(sill_inset);
                    tb_sill_inset.Enabled = !red_by_std;
                    btn_sill_inset_pick.Enabled = !red_by_std;

                } else {
                    chk_sill_continuous.Checked = false;

                    if (sill_inset == double.MaxValue) sill_inset = 0.0;
                    tb_sill_inset.setVal(sill_inset);
                    tb_sill_inset.Enabled = true;
                    btn_sill_inset_pick.Enabled = true;
                }

            } else {
                chk_sill_transom.Checked = false;

                chk_sill_continuous.Enabled = false;
                chk_sill_continuous.Checked = false;

                tb_sill_inset.Text = "";
                tb_sill_inset.Enabled = false;
                btn_sill_inset_pick.Enabled = false;
            }

            //sill inset default value
            bool sill_nbr = h_dist_list.Length > 0 && CplArray.Contains<int>(h_dist_list, 0);
            bool sill_hold_dlo = h_dlo_list.Length > 0 && CplArray.Contains<int>(h_dlo_list, 0);

            if (sill_nbr || sill_hold_dlo) {
                btn_sill_inset_pick.Enabled = false;
                tb_sill_inset.Enabled = false;
            }

            // Unlike pb5, pb6 does not depend on the continuous checkbox; it only needs a checked
            // sill and a lock on index 0.
            pb6.Visible = (chk_sill_transom.Checked &&
                           (sill_nbr || sill_hold_dlo)) ? true : false;

            //slill mitre
            if (can_sill_inset) {
                chk_sill_mitre_left.Checked = sill_mitre_left;
                chk_sill_mitre_left.Enabled = true;

                chk_sill_mitre_right.Checked = sill_mitre_right;
                chk_sill_mitre_right.Enabled = true;
            } else {
                chk_sill_mitre_left.Checked = false;
                chk_sill_mitre_left.Enabled = false;

                chk_sill_mitre_right.Checked = false;
                chk_sill_mitre_right.Enabled = false;
            }

            //display image
            cpl_dcl_image_front1(dta_edm, Main.cfgGet("*FRONT*"));//*FRONT*

            //__________________

            DtaFilePointer.close(ref dta_edm);
            // Cleared only after the pointer is closed, so every control update above ran with the
            // guard in place.
            m_defaults_is_running = false;

        }

        /// <summary>
        /// Performs the action named by key: toggling equal gaps, editing one of the four gap
        /// values, or closing the dialog for a pick. Edits are validated, stored, recalculated and
        /// then redisplayed.
        /// </summary>
        void ath_front_main_gap_action(string key)
        {
            // Returns while a defaults method is filling the controls, so their programmatic
            // changes cause no data writes.
            if (m_defaults_is_running) return;

            object[] slist;
            Ename dwg_nam_edm = new Ename();
            DtaFilePointer dta_edm = new DtaFilePointer();
            if (Main.editObj(ref dwg_nam_edm, "FRONT"))
                dta_edm = DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kReadWrite, dwg_nam_edm, null);

            //read props
            bool gap_equal = false;
            int int_equal = 0;
            slist = new object[] { "GAP", "EQUAL" };
            // gap_equal reflects the stored state before this action; the gap_equal branch itself
            // does not use it.
            if (dta_edm.lobjGet(slist, ref int_equal))
                if (int_equal == 1)
                    gap_equal = true;

            /*__________ eintragen ______________*/

            if (key == "gap_equal") {

                // Turning equal on copies the current HEAD gap to SILL, LEFT and RIGHT, but only
                // if writing EQUAL=1 passes validation.
                if (chk_gap_equal.Checked == true) {//eintragen

          /*__________ setzen ______________*/

                    //alle auf equal setzen !!!!!!
                    double equal_val = 0.0;
                    slist = new object[] { "GAP", "HEAD" };
                    dta_edm.lobjGet(slist, ref equal_val);//wert-kopieren
                    slist = new object[] { "GAP", "EQUAL" };
                    dta_edm.lobjSet(slist, 1);//eintragen
                    // EQUAL is written before it is validated; on rejection it is reset to 0 and
                    // the checkbox is unchecked again.
                    if (cpl_front_chk_input(dta_edm, slist, 1)) {
                        //2D-sets org-pfade setzen !!

                        slist = new object[] { "GAP", "SILL" };
                        // Example: with HEAD at 8, the sill, left and right gaps all become 8
                        // before the full recalculation.
                        dta_edm.lobjSet(slist, equal_val);
                        slist = new object[] { "GAP", "LEFT" };
                        dta_edm.lobjSet(slist, equal_val);
                        slist = new object[] { "GAP", "RIGHT" };
                        dta_edm.lobjSet(slist, equal_val);

                        //3D-sets holen anhand org-pfade

                        cpl_front_recalc(dta_edm);

                        //display input
                        ath_front_main_gap_defaults();
                    } else {//eintrag zurücksetzen
                        slist = new object[] { "GAP", "EQUAL" };
                        dta_edm.lobjSet(slist, 0);

                        chk_gap_equal.Checked = false;
                    }

                } else {//rücksetzen

                    // Turning equal off only clears the flag and re-enables the three dependent
                    // fields; it does not recalculate or redisplay, and the head field is left as
                    // it is.
                    slist = new object[] { "GAP", "EQUAL" };
                    dta_edm.lobjSet(slist, 0);

                    //enable    

                    tb_gap_sill.Enabled = true;
                    btn_sill_pick.Enabled = true;

                    tb_gap_left.Enabled = true;
                    btn_left_pick2.Enabled = true;

                    tb_gap_right.Enabled = true;
                    btn_right_pick2.Enabled = true;


                }

            } else if (key == "head_pick") {

                // The pick keys store a code in m_ret and close the form; no gap value is written
                // in these branches.
                m_ret = 103;
                Close();

            } else if (key == "gap_head") {

                //alten wert holen
                double val_old = double.MaxValue;
                // The old value starts at double.MaxValue, so a gap that was never stored still
                // differs from any edited value.
                slist = new object[] { "GAP", "HEAD" };
                dta_edm.lobjGet(slist, ref val_old);


                // val is seeded with the stored value before the text box is read into it.
                double val = val_old;
                tb_gap_head.getVal(ref val);//wert-kopieren

                //eintragen
                bool chk_need_recalc = false;
                bool chk_min_max = false;
                // slist still holds the HEAD path, so validation is against that key; a rejected
                // value falls back to the old one, and the text box is rewritten either way.
                if (!cpl_front_chk_input(dta_edm, slist, val, ref chk_need_recalc, ref chk_min_max)) val = val_old;
                tb_gap_head.setVal(val);//wert anzeigen

                // An unchanged value writes nothing and triggers no recalculation or redisplay.
                if (val != val_old) {

                    //2D-sets org-pfade setzen !!
                    if (gap_equal == true) {

                        // In equal mode the head value is written to all four gaps: changing head
                        // from 10 to 12 sets sill, left and right to 12 as well.
                        slist = new object[] { "GAP", "HEAD" };
                        dta_edm.lobjSet(slist, val);

                        slist = new object[] { "GAP", "SILL" };
                        dta_edm.lobjSet(slist, val);
                        slist = new object[] { "GAP", "LEFT" };
                        dta_edm.lobjSet(slist, val);
                        slist = new object[] { "GAP", "RIGHT" };
                        dta_edm.lobjSet(slist, val);

                    } else {
                        slist = new object[] { "GAP", "HEAD" };
                        dta_edm.lobjSet(slist, val);
                    }

                    //3D-sets holen anhand org-pfade
                    cpl_front_recalc_transom(dta_edm);
                    // The mullions are recalculated as well when the side gaps changed through
                    // equal mode, or when validation reported a min/max case.
                    if (gap_equal || chk_min_max) cpl_front_recalc_mullion(dta_edm);

                    //display input
                    ath_front_main_gap_defaults();

                }
            } else if (key == "sill_pick") {

                m_ret = 104;
                Close();

            } else if (key == "gap_sill") {

                //alten wert holen
                double val_old = double.MaxValue;
                slist = new object[] { "GAP", "SILL" };
                dta_edm.lobjGet(slist, ref val_old);

                double val = val_old;
                // The sill uses the validation overload without flags, and a changed sill value
                // triggers only the transom recalculation.
                tb_gap_sill.getVal(ref val);//wert-kopieren

                //eintragen
                if (!cpl_front_chk_input(dta_edm, slist, val)) val = val_old;
                tb_gap_sill.setVal(val);//wert anzeigen
              

                if (val != val_old) {

                    //org-pfade 
                    slist = new object[] { "GAP", "SILL" };
                    dta_edm.lobjSet(slist, val);

                    //3D-sets holen anhand org-pfade
                    cpl_front_recalc_transom(dta_edm);

                    //display input
                    ath_front_main_gap_defaults();

                }
            } else if (key == "left_pick") {

                m_ret = 105;
                Close();

            } else if (key == "gap_left") {

                //alten wert holen
                double val_old = double.MaxValue;
                slist = new object[] { "GAP", "LEFT" };
                dta_edm.lobjGet(slist, ref val_old);


                double val = val_old;
                tb_gap_left.getVal(ref val);//wert-kopieren

                //eintragen
                 bool chk_need_recalc = false;
                 bool chk_min_max = false;
                // Left and right edits always recalculate the mullions, and they recalculate the
                // transoms as well when validation sets chk_need_recalc.
                if (!cpl_front_chk_input(dta_edm, slist, val, ref chk_need_recalc, ref chk_min_max)) val = val_old;
                tb_gap_left.setVal(val);//wert anzeigen

                if (val != val_old) {

                    //org-pfade setzen !!
                    slist = new object[] { "GAP", "LEFT" };
                        dta_edm.lobjSet(slist, val);     

                    //3D-sets holen anhand org-pfade
                    cpl_front_recalc_mullion(dta_edm);
                    if(chk_need_recalc)
                        cpl_front_recalc_transom(dta_edm);

                    //display input
                    ath_front_main_gap_defaults();

                }
            } else if (key == "right_pick") {

                m_ret = 106;
                Close();

            } else if (key == "gap_right") {

                //alten wert holen
                double val_old = double.MaxValue;
                slist = new object[] { "GAP", "RIGHT" };
                dta_edm.lobjGet(slist, ref val_old);


                double val = val_old;
                tb_gap_right.getVal(ref val);//wert-kopieren

                //eintragen
                bool chk_need_recalc = false;
                bool chk_min_max = false;
                // Same steps as the left gap, applied to the RIGHT key.
                if (!cpl_front_chk_input(dta_edm, slist, val, ref chk_need_recalc, ref chk_min_max)) val = val_old;
                tb_gap_right.setVal(val);//wert anzeigen

                if (val != val_old) {

                    //org-pfade setzen !!
                        slist = new object[] { "GAP", "RIGHT" };
                        dta_edm.lobjSet(slist, val);

                    //3D-sets holen anhand org-pfade
                    cpl_front_recalc_mullion(dta_edm);
                   if (chk_need_recalc == true)
                        cpl_front_recalc_transom(dta_edm);

                    //display input
                    ath_front_main_gap_defaults();

                }
            }

            // Runs for every key, including the pick keys after Close() has been called.
            DtaFilePointer.close(ref dta_edm);
           
        }

        /// <summary>
        /// Reads the equal flag and the four gap values, derives both axis locks, and then sets the
        /// gap fields, the popup checkbox and the enabled states.
        /// </summary>
        void ath_front_main_gap_defaults()
        {
            m_defaults_is_running = true;

            object[] slist;
            Ename dwg_nam_edm = new Ename();
            DtaFilePointer dta_edm = new DtaFilePointer();
            if (Main.editObj(ref dwg_nam_edm, "FRONT"))
                dta_edm = DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kReadWrite, dwg_nam_edm, null);

            //read props
            bool gap_equal = false;
            int int_equal = 0;
            slist = new object[] { "GAP", "EQUAL" };
            if (dta_edm.lobjGet(slist, ref int_equal))
                if (int_equal == 1)
                    gap_equal = true;

            // head starts at double.MaxValue while the others start at 0.0, so a head that is not
            // read counts as a non-zero gap below.
            double head = double.MaxValue;
            slist = new object[] { "GAP", "HEAD" };
            dta_edm.lobjGet(slist, ref head);

            double sill = 0.0;
            slist = new object[] { "GAP", "SILL" };
            dta_edm.lobjGet(slist, ref sill);

            double left = 0.0;
            slist = new object[] { "GAP", "LEFT" };
            dta_edm.lobjGet(slist, ref left);

            double right = 0.0;
            slist = new object[] { "GAP", "RIGHT" };
            dta_edm.lobjGet(slist, ref right);

            bool has_gap = false;
            // has_gap is true when any gap is non-zero. It drives the popup
            // checkbox as read.
            if (head != 0.0 || sill != 0.0 || left != 0.0 || right != 0) has_gap = true;

            //prep axis lock
            int[] h_axis_list = { };
            h_axis_list = cpl_front_axis_locked(dta_edm, "TRANSOM");
            int[] h_dist_list = { };
            h_dist_list = cpl_front_dist_locked(dta_edm, "TRANSOM");
            int[] h_dlo_list = { };
            h_dlo_list = cpl_front_dlo_locked(dta_edm, "TRANSOM");
            bool hor_axis_lock = (h_axis_list.Length > 0 ||
                                   h_dist_list.Length > 0 ||
                                   h_dlo_list.Length > 0) ? true : false;

            int[] v_axis_list = { };
            v_axis_list = cpl_front_axis_locked(dta_edm, "MULLION");
            int[] v_dist_list = { };
            v_dist_list = cpl_front_dist_locked(dta_edm, "MULLION");
            int[] v_dlo_list = { };
            v_dlo_list = cpl_front_dlo_locked(dta_edm, "MULLION");
            bool ver_axis_lock = (v_axis_list.Length > 0 ||
                                   v_dist_list.Length > 0 ||
                                   v_dlo_list.Length > 0) ? true : false;

            /*____ Anzeigen ________________*/

            //gap values
            tb_gap_head.setVal(head);
            tb_gap_sill.setVal(sill);
            tb_gap_left.setVal(left);
            tb_gap_right.setVal(right);

            athModalPopup_Check1.InternalCheckBox.Checked = has_gap;

            // When either axis is locked, equal mode is switched off in the data, not only in the
            // checkbox, and the popup checkbox is unchecked.
            if (hor_axis_lock || ver_axis_lock) {
                athModalPopup_Check1.InternalCheckBox.Checked = false;

                slist = new object[] { "GAP", "EQUAL" };
                dta_edm.lobjSet(slist, 0);

                chk_gap_equal.Checked = false;
                chk_gap_equal.Enabled = false;

                // The head and sill fields follow the TRANSOM lock and the left and right fields
                // follow the MULLION lock, with each pick button mirroring its field.
                tb_gap_sill.Enabled = !hor_axis_lock;
                btn_sill_pick.Enabled = tb_gap_sill.Enabled;

                tb_gap_head.Enabled = !hor_axis_lock;
                btn_head_pick.Enabled = tb_gap_head.Enabled;

                tb_gap_left.Enabled = !ver_axis_lock;
                btn_left_pick2.Enabled = tb_gap_left.Enabled;

                tb_gap_right.Enabled = !ver_axis_lock;
                btn_right_pick2.Enabled = tb_gap_right.Enabled;

            } else {
                // With no lock, the popup checkbox, the equal checkbox and the head field are all
                // enabled.
                athModalPopup_Check1.InternalCheckBox.Enabled = true;

                chk_gap_equal.Enabled = true;
                tb_gap_head.Enabled = true;
                btn_head_pick.Enabled = true;

                // In equal mode only the head field stays editable, because the sill, left and
                // right gaps are copies of the head value.
                if (gap_equal == true) {
                    chk_gap_equal.Checked = true;

                    tb_gap_sill.Enabled = false;
                    btn_sill_pick.Enabled = false;

                    tb_gap_left.Enabled = false;
                    btn_left_pick2.Enabled = false;

                    tb_gap_right.Enabled = false;
                    btn_right_pick2.Enabled = false;

                } else {
                    chk_gap_equal.Checked = false;

                    tb_gap_sill.Enabled = true;
                    btn_sill_pick.Enabled = true;

                    tb_gap_left.Enabled = true;
                    btn_left_pick2.Enabled = true;

                    tb_gap_right.Enabled = true;
                    btn_right_pick2.Enabled = true;
                }
            }

            //display image
            cpl_dcl_image_front1(dta_edm, Main.cfgGet("*FRONT*"));//*FRONT*

            //__________________

            DtaFilePointer.close(ref dta_edm);
            // Cleared after closing the pointer, so ath_front_main_gap_action stays inert for the
            // whole redisplay.
            m_defaults_is_running = false;

        }
    }
}
