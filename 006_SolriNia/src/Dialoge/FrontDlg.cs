/*
 * Handles the front dialog's edits, which arrive as a string key from its controls, against the
 * FRONT object's data opened in memory for read and write. A shared preamble reads the active
 * element class (FIELD, KNEWALL or HEADWALL) and the current element index from the *FRONT*
 * configuration, then reads that element's LEFT, SILL, HOR and VER. Depending on the key, the
 * method toggles flags, sets infills and frames, changes spans, removes entries or groups, or
 * turns an image click into selecting, creating, growing or moving an element on the cell grid.
 * Element entries live in the data under [class, LEFT, SILL], while the active class and index
 * live in shared configuration that other methods read back. Most branches write through lobjSet
 * and then call ath_front_field_defaults to refresh, and the data view is closed once at the end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanlaVo;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : SolriNia.Basics.CplForm
    {
        /// <summary>
        /// Every key first runs the shared preamble, so each branch below addresses the same entry
        /// [class, LEFT, SILL] in dta. A key that matches no branch still runs the preamble,
        /// including the transom and mullion calls, and the final close.
        /// </summary>
        private void ath_front_field_action(string key)
        {
            // While m_defaults_is_running is true the method returns before anything is opened, so
            // on this path there is no data view to close.
            if (m_defaults_is_running)
            {
                return;
            }

            // current
            Cpl_Net.Ename obj = new Cpl_Net.Ename();
            // If editObj returns false, this pointer is never replaced by an opened one; the rest
            // of the method works with it and closes it as it is.
            DtaFilePointer dta = new DtaFilePointer();
            if(Cpl_Net.Main.editObj(ref obj, "FRONT"))
            {
                // An in-memory, read-write view of the FRONT object. Writes made below through
                // lobjSet and set go into this view, and the DtaFilePointer.close at the end of
                // the method is its matching close.
                dta = DtaFilePointer.open(DtaType.TYPE_MEM, DtaFilePointer.kReadWrite, obj);
            }
            // The active class starts as an empty string before the configuration lookup; the
            // branches compare it against FIELD, KNEWALL and HEADWALL.
            string act_class = "";
            // FIELD_CLASS in the shared *FRONT* configuration selects which element family the
            // dialog edits. The checkbox and mode branches below rewrite it, and writing null
            // there clears the choice.
            Cpl_Net.Main.cfgGet(new object[] { "*FRONT*", "FIELD_CLASS" }, ref act_class);
            // Elements of the active class, keyed by element index. The result may be null, in
            // which case the key list below stays empty and no current element is found.
            Cpl_Net.DataItem field_lst = cpl_front_field_lst(dta, act_class);
            int act_field = 0;
            // ACT_FIELD is the index of the current element, starting at 0 before the lookup.
            // Branches that select, create or move an element write it back from
            // cpl_front_field_act.
            Cpl_Net.Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref act_field);
            // The key list starts empty so the length test below works when field_lst is null.
            object[] field_lst2 = new object[0];
            if (field_lst != null)
            {
                field_lst.getKeyList(ref field_lst2);
            }
            // When the stored index is not among the existing keys, the first key is used instead.
            // Example: keys 3 and 5 with ACT_FIELD 7 give act_field 3. The fallback lives in this
            // local only; the configuration still holds 7.
            if (field_lst2.Length > 0 && !CplArray.Contains(field_lst2, act_field))
            {
                // The key is unboxed as int, so the key list is expected to hold boxed integers.
                act_field = (int)field_lst2[0];
            }
            Cpl_Net.DataItem act_field1 = new Cpl_Net.DataItem();
            Cpl_Net.DataKey k = new Cpl_Net.DataKey();
            k.set(act_field);
            // Lookup by a DataKey built from the index; with no list the result is set to null
            // directly.
            act_field1 = field_lst != null ? field_lst.get(k) : null;
            if (act_field1 == null)
            {
                // An empty item stands in for a missing one so the reads below need no null check.
                act_field1 = new Cpl_Net.DataItem();
            }

            // Both calls run for every key after the guard, before any branch and whatever the key
            // is.
            ath_front_field_transoms(dta);
            ath_front_field_mullions(dta);
            // int.MaxValue is the starting value for the current element's coordinates and spans;
            // the img branch compares LEFT and SILL against it to decide whether a current element
            // exists.
            int act_field_left = int.MaxValue;
            act_field1.get("LEFT", ref act_field_left);
            int act_field_sill = int.MaxValue;
            act_field1.get("SILL", ref act_field_sill);
            // HOR and VER are the element's spans in grid cells, horizontally and vertically; the
            // grow paths write them back as the old value plus one, the span boxes as the typed
            // value.
            int act_field_hor = int.MaxValue;
            act_field1.get("HOR", ref act_field_hor);
            int act_field_ver = int.MaxValue;
            act_field1.get("VER", ref act_field_ver);
            bool act_field_is_sill = false;
            act_field1.get("IS_SILL", ref act_field_is_sill);
            bool act_field_is_head = false;
            act_field1.get("IS_HEAD", ref act_field_is_head);

            // is_field handles the FIELD checkbox (athModalPopup_Check5): checking it makes FIELD
            // the active class, unchecking it offers to delete all FIELD entries. Whatever the
            // outcome, both refresh calls at the end of the branch run.
            if (key == "is_field")
            {
                // Checked: if FIELD is already the active class, the box is reset from the data;
                // otherwise the class switches to FIELD and the data is left untouched.
                if (athModalPopup_Check5.InternalCheckBox.Checked)
                {
                    // switch to field
                    if (act_class == "FIELD")
                    {
                        k = new Cpl_Net.DataKey();
                        k.set(new object[] { "FIELD" });
                        // lobjDir lists the entries under the FIELD key. A null or empty result
                        // means no fields exist, and the box is cleared again, so it stays checked
                        // only while at least one field exists.
                        object[] field_list = Cpl_Net.Main.lobjDir(dta, k);
                        if(field_list != null && field_list.Length > 0)
                        {
                            athModalPopup_Check5.InternalCheckBox.Checked = true;
                        }
                        else
                        {
                            athModalPopup_Check5.InternalCheckBox.Checked = false;
                        }
                    }
                    else
                    {
                        // Switching the class writes the configuration only; the refresh calls
                        // after this if/else rebuild the dialog for the new class.
                        Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, "FIELD");
                    }
                }
                else
                {
                    // Unchecked: when dta holds no FIELD entry nothing is asked or removed;
                    // otherwise the user confirms removal of all elements.
                    k = new Cpl_Net.DataKey();
                    k.set("FIELD");
                    if (dta.get(k) != null)
                    {
                        if (act_class == "FIELD")
                        {
                            // When FIELD is the active class, a confirmed removal also clears
                            // FIELD_CLASS, because the class on display has just been emptied.
                            if (MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_147", "Alle Elemente entfernen"), "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Writing null at the FIELD key removes the FIELD subtree together
                                // with every entry under it, infill and frame data included.
                                dta.lobjSet("FIELD", null);
                                Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, null);
                            }
                            else
                            {
                                // Declining re-checks the box, so the checkbox keeps matching the
                                // data that was kept.
                                athModalPopup_Check5.InternalCheckBox.Checked = true;
                            }
                        }
                        else
                        {
                            // Same confirmation when another class is active; the fields are
                            // removed but FIELD_CLASS is left as it is.
                            if (MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_147", "Alle Elemente entfernen"), "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                dta.lobjSet("FIELD", null);
                                // This path refreshes at once, and the two refresh calls after the
                                // branch then run as well.
                                ath_front_field_defaults();
                            }
                            else
                            {
                                athModalPopup_Check5.InternalCheckBox.Checked = true;
                            }
                        }
                    }
                }
                // ath_front_defaults0 runs before ath_front_field_defaults on every path of this
                // branch, including the declined and no-data paths.
                ath_front_defaults0();
                ath_front_field_defaults();
            }
            else if(key == "field_mode")
            {
                // field_mode toggles FIELD as the active class: any other class, or none, becomes
                // FIELD, and FIELD becomes null. The data itself is not changed.
                if (act_class != "FIELD")
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, "FIELD");
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, null);
                }
                // Both refresh calls follow the toggle, in the same order as in is_field.
                ath_front_defaults0();
                ath_front_field_defaults();
            }
            else if (key == "is_head")
            {
                // The flag keys use the literal FIELD path rather than act_class, so they write
                // into a FIELD entry whatever class is active; the checkbox state is stored as 1
                // or 0.
                dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "IS_HEAD" }, (chk_is_head.Checked ? 1 : 0));
                ath_front_field_defaults();
            }
            else if (key == "is_sill")
            {
                // IS_SILL is stored the same way and refreshed at once; is_extend below clears it
                // again.
                dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "IS_SILL" }, (chk_is_sill.Checked ? 1 : 0));
                ath_front_field_defaults();
            }
            else if (key == "is_extend")
            {
                dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "IS_EXTEND" }, (chk_is_extend.Checked ? 1 : 0));
                // Setting IS_EXTEND also removes the element's IS_SILL value, whether the extend
                // box was checked or unchecked.
                dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "IS_SILL" }, null);
                ath_front_field_defaults();
            }
            else if (key == "is_extend_full")
            {
                // IS_EXTEND_FULL and IS_TRANSOM_CONT below are plain 1 or 0 writes, each followed
                // by a refresh.
                dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "IS_EXTEND_FULL" }, (chk_is_extend_full.Checked ? 1 : 0));
                ath_front_field_defaults();
            }
            else if (key == "is_transom_cont")
            {
                dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "IS_TRANSOM_CONT" }, (chk_is_transom_cont.Checked ? 1 : 0));
                ath_front_field_defaults();
            }
            else if (key == "is_infill")
            {
                // is_infill: checking the box gives the current field an infill and removes its
                // FRAME; unchecking removes the whole INFILL subtree.
                if (chk_is_infill.Checked)
                {
                    string inf_name = "";
                    dta.lobjGet(new object[] { "FIELD", act_field_left, act_field_sill, "INFILL", "NAME" }, ref inf_name);
                    // An existing infill name is kept; a default is chosen only when the stored
                    // name is empty.
                    if(inf_name.Length == 0)
                    { 
                        Cpl_Net.DataItem dta_forms = cpl_front_infill_frame_lst(dta, "INFILL");
                        // The default name comes from the infill list that
                        // cpl_front_infill_frame_lst builds for INFILL, passed to
                        // cpl_front_first_infill_txt.
                        inf_name = cpl_front_first_infill_txt(dta, dta_forms);

                        // find_frontplus_infill may return null; null is then written as OBJ, so
                        // an entry can carry a name without an object.
                        Cpl_Net.Ename inf_obj = find_frontplus_infill(dta, inf_name);
                        dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "INFILL", "OBJ" }, (inf_obj != null ? inf_obj : null));
                        // NAME is written through set with an explicit DataKey; an empty default
                        // name is stored as 1.
                        dta.set(new Cpl_Net.DataKey(new object[] { "FIELD", act_field_left, act_field_sill, "INFILL", "NAME" }), (inf_name.Length > 0 ? inf_name : "1"));
                    }
                    // Adding an infill clears the FRAME subtree before the refresh, so a field
                    // does not keep both.
                    dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "FRAME" }, null);
                    ath_front_field_defaults();
                    // Focus moves to the infill text box after the refresh, ready for the name to
                    // be changed.
                    cb_infill_txt.Focus();
                }
                else
                {
                    // Unchecking removes INFILL with its NAME and OBJ in one write.
                    dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "INFILL" }, null);
                    ath_front_field_defaults();
                }
            }
            else if (key == "infill_txt")
            {
                // infill_txt: an empty box removes the infill; any other text is trimmed, passed
                // through strName, written back to the box and stored as NAME with the matching
                // object.
                string inf_name = cb_infill_txt.Text;
                if (inf_name == "")
                {
                    dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "INFILL", "OBJ" }, null);
                    // OBJ is cleared before the whole INFILL subtree is removed; the refresh after
                    // the if/else runs in both cases.
                    dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "INFILL" }, null);
                }
                else
                {
                    if (inf_name.Length > 0)
                    {
                        inf_name = inf_name.Trim();
                        // strName gives the stored form of the name; the box is set to the same
                        // value, so what the user sees matches what is stored.
                        inf_name = Cpl_Net.Main.strName(inf_name);
                    }
                    cb_infill_txt.Text = inf_name;
                    // The object is looked up by the normalised name, and a null result is stored
                    // as OBJ as it is.
                    Cpl_Net.Ename inf_obj = find_frontplus_infill(dta, inf_name); ;
                    dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "INFILL", "OBJ" }, (inf_obj != null ? inf_obj : null));
                    // NAME is written after OBJ, both under the current field's INFILL key.
                    dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "INFILL", "NAME" }, inf_name);
                }
                ath_front_field_defaults();
            }
            else if (key == "is_frame")
            {
                // is_frame: checking opens the ELEM restore dialog through LspDlg.ObjRestore with
                // this window's handle; unchecking removes FRAME.
                if (chk_is_frame.Checked)
                {                    
                    int res = LspDlg.ObjRestore("ELEM", 1, this.Handle.ToInt64());
                    // Only a result of 1 stores a frame; for any other result the refresh still
                    // runs and the field keeps whatever FRAME it had.
                    if (res == 1)
                    {
                        Cpl_Net.Ename new_obj = new Cpl_Net.Ename();
                        Cpl_Net.DtaFilePointer new_dta = new Cpl_Net.DtaFilePointer();
                        // editObj fetches the ELEM object; when it returns false nothing is
                        // written and new_dta is neither opened nor closed.
                        if (Cpl_Net.Main.editObj(ref new_obj, "ELEM"))
                        {
                            new_dta = DtaFilePointer.open(DtaType.TYPE_MEM, DtaFilePointer.kReadWrite, new_obj);
                            Cpl_Net.Ename inf_obj = new Cpl_Net.Ename();
                            // The ELEM data holds the object reference under the key ["", "OBJ"];
                            // it becomes FRAME NAME of the current field.
                            new_dta.get(new object[] { "", "OBJ" }, ref inf_obj);
                            dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "FRAME", "NAME"  }, inf_obj);
                            // The ELEM view is closed right after the single read and write,
                            // before the refresh.
                            Cpl_Net.DtaFilePointer.close(ref new_dta);                           
                        }
                    }
                    // The refresh runs after the restore whatever ObjRestore returned.
                    ath_front_field_defaults();
                }
                else
                {
                    // Unchecking removes the FRAME subtree of the current field.
                    dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "FRAME" }, null);
                    ath_front_field_defaults();
                }
            }
            else if (key == "frame_edit")
            {
                // frame_edit reopens the ELEM restore dialog for the field's current frame and
                // replaces the frame with its result.
                Ename cobj3 = new Cpl_Net.Ename();
                if(dta.get(new object[] { "FIELD", act_field_left, act_field_sill, "FRAME", "NAME"}, ref cobj3))
                {
                    // A present frame is handed to the restore dialog through the shared *RESTORE*
                    // BGR configuration entry before ObjRestore runs; with no frame, nothing is
                    // set here.
                    Main.cfgSet(new object[] { "*RESTORE*", "BGR" }, cobj3);
                }
                int res = LspDlg.ObjRestore("ELEM", 1, this.Handle.ToInt64());
                if (res == 1)
                {
                    Cpl_Net.Ename new_obj = new Cpl_Net.Ename();
                    Cpl_Net.DtaFilePointer new_dta = new Cpl_Net.DtaFilePointer();
                    // Same ELEM read as in is_frame; when editObj fails nothing is written, but
                    // the refresh below still runs because res was 1.
                    if (Cpl_Net.Main.editObj(ref new_obj, "ELEM"))
                    {
                        new_dta = DtaFilePointer.open(DtaType.TYPE_MEM, DtaFilePointer.kReadWrite, new_obj);
                        Ename inf_obj = new Cpl_Net.Ename();
                        new_dta.get(new object[] { "", "OBJ" }, ref inf_obj);
                        // FRAME is cleared before NAME is written, so any other entries under
                        // FRAME are dropped and only the new NAME remains.
                        dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "FRAME" }, null);
                        dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill, "FRAME", "NAME" }, inf_obj);                        
                        Cpl_Net.DtaFilePointer.close(ref new_dta);
                    }
                    // Unlike is_frame, the refresh here runs only when ObjRestore returned 1.
                    ath_front_field_defaults();
                }
            }
            else if (key == "multiple")
            {
                // multiple shows FrontInfillDlg modally; its m_ret field is read after ShowDialog
                // returns, and only a value of 1 triggers a refresh.
                var g = new FrontInfillDlg();
                g.ShowDialog();
                if (g.m_ret == 1)
                {
                    ath_front_field_defaults();
                }
            }
            else if (key == "rem_group")
            {
                // rem_group removes the current field's infill group when it has an INFILL entry,
                // otherwise its frame group when it has a FRAME entry; with neither, only the
                // refresh runs.
                Cpl_Net.DataItem infill_item = null;
                if (dta != null)
                { 
                    infill_item = dta.get(new object[] { "FIELD", act_field_left, act_field_sill, "INFILL" });
                }
                Cpl_Net.DataItem frame_item = null;
                if (dta != null)
                {
                    frame_item = dta.get(new object[] { "FIELD", act_field_left, act_field_sill, "FRAME" });
                }
                // Infill takes precedence: a field holding both has only its infill group removed
                // by this call.
                bool chk_lock_infill = infill_item != null;
                bool chk_lock_frame = frame_item != null;
                bool chk_lock = (infill_item == null && frame_item == null);
                if (chk_lock_infill)
                {                  
                    string inf_name = "";
                    dta.lobjGet(new object[] { "FIELD", act_field_left, act_field_sill, "INFILL", "NAME" }, ref inf_name);

                    // The infill is removed by name, so the call gets both the INFILL list from
                    // cpl_front_infill_frame_lst and the stored NAME.
                    cpl_front_infill_rem(dta, cpl_front_infill_frame_lst(dta, "INFILL"), inf_name);
                }
                else if (chk_lock_frame)
                {
                    // The frame removal is given the FRAME list, without a name.
                    cpl_front_frame_rem(dta, cpl_front_infill_frame_lst(dta, "FRAME"));
                }
                ath_front_field_defaults();
            }

            else if (key == "is_knewall")
            {
                // is_knewall repeats the is_field pattern for the KNEWALL class, with
                // athModalPopup_Check7 and its own confirmation text.
                if (athModalPopup_Check7.InternalCheckBox.Checked)
                {
                    // switch to field
                    if (act_class == "KNEWALL")
                    {
                        k = new Cpl_Net.DataKey();
                        k.set(new object[] { "KNEWALL" });
                        // As for fields, the box stays checked while KNEWALL already active only
                        // if at least one KNEWALL entry exists.
                        object[] field_list = Cpl_Net.Main.lobjDir(dta, k);
                        if (field_list != null && field_list.Length > 0)
                        {
                            athModalPopup_Check7.InternalCheckBox.Checked = true;
                        }
                        else
                        {
                            athModalPopup_Check7.InternalCheckBox.Checked = false;
                        }
                    }
                    else
                    {
                        // Switching to KNEWALL leaves the data untouched; the refresh calls below
                        // rebuild the dialog.
                        Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, "KNEWALL");
                    }
                }
                else
                {
                    k = new Cpl_Net.DataKey();
                    k.set("KNEWALL");
                    // Nothing is asked when dta holds no KNEWALL entry; a decline re-checks
                    // Check7.
                    if (dta.get(k) != null)
                    {
                        if (act_class == "KNEWALL")
                        {
                            if (MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_148", "Alle Brüstungen entfernen"), "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // A confirmed removal drops the KNEWALL subtree, and when KNEWALL
                                // was active also clears FIELD_CLASS.
                                dta.lobjSet("KNEWALL", null);
                                Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, null);
                            }
                            else
                            {
                                athModalPopup_Check7.InternalCheckBox.Checked = true;
                            }
                        }
                        else
                        {
                            if (MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_148", "Alle Brüstungen entfernen"), "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                dta.lobjSet("KNEWALL", null);
                                ath_front_field_defaults();
                            }
                            else
                            {
                                athModalPopup_Check7.InternalCheckBox.Checked = true;
                            }
                        }
                    }
                }
                // Both refresh calls run on every path of this branch.
                ath_front_defaults0();
                ath_front_field_defaults();
            }
            else if (key == "knewall_mode")
            {
                // knewall_mode toggles KNEWALL as the active class without changing data, like
                // field_mode.
                if (act_class != "KNEWALL")
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, "KNEWALL");
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, null);
                }
                ath_front_defaults0();
                ath_front_field_defaults();
            }

            else if (key == "is_headwall")
            {
                // is_headwall repeats the same pattern for HEADWALL, with athModalPopup_Check6 and
                // message ATH_FRONT_157.
                if (athModalPopup_Check6.InternalCheckBox.Checked)
                {
                    // switch to field
                    if (act_class == "HEADWALL")
                    {
                        k = new Cpl_Net.DataKey();
                        k.set(new object[] { "HEADWALL" });
                        object[] field_list = Cpl_Net.Main.lobjDir(dta, k);
                        if (field_list != null && field_list.Length > 0)
                        {
                            athModalPopup_Check6.InternalCheckBox.Checked = true;
                        }
                        else
                        {
                            athModalPopup_Check6.InternalCheckBox.Checked = false;
                        }
                    }
                    else
                    {
                        Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, "HEADWALL");
                    }
                }
                else
                {
                    k = new Cpl_Net.DataKey();
                    k.set("HEADWALL");
                    // With no HEADWALL entry in dta nothing is asked; a decline re-checks Check6.
                    if (dta.get(k) != null)
                    {
                        if (act_class == "HEADWALL")
                        {
                            if (MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_157", "Alle entfernen"), "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // A confirmed removal drops the HEADWALL subtree, and when
                                // HEADWALL was active also clears FIELD_CLASS.
                                dta.lobjSet("HEADWALL", null);
                                Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, null);
                            }
                            else
                            {
                                athModalPopup_Check6.InternalCheckBox.Checked = true;
                            }
                        }
                        else
                        {
                            if (MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_157", "Alle entfernen"), "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                dta.lobjSet("HEADWALL", null);
                                ath_front_field_defaults();
                            }
                            else
                            {
                                athModalPopup_Check6.InternalCheckBox.Checked = true;
                            }
                        }
                    }
                }
                ath_front_defaults0();
                ath_front_field_defaults();
            }
            else if (key == "headwall_mode")
            {
                // headwall_mode toggles HEADWALL as the active class without changing data.
                if (act_class != "HEADWALL")
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, "HEADWALL");
                }
                else
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "FIELD_CLASS" }, null);
                }
                ath_front_defaults0();
                ath_front_field_defaults();
            }

            else if (key == "hor_field" || key == "hor_knewall" || key == "hor_headwall")
            {
                // Horizontal span change for the current element of the active class. The typed
                // value passes a chain of checks; a failing check warns and restores the old span,
                // and the entry is written only if the value still differs at the end.
                int new_act_field_hor = act_field_hor;

                // Each key reads its own text box, but the write below goes under act_class, so
                // the entry edited is that of the active class.
                if (key == "hor_field") { tb_hor_field.getVal(ref new_act_field_hor); }
                else if (key == "hor_knewall") { tb_hor_knewall.getVal(ref new_act_field_hor); }
                else if (key == "hor_headwall") { tb_hor_headwall.getVal(ref new_act_field_hor); }

                // lock0 is the cell set the element would cover with the new horizontal span and
                // its old vertical span.
                int[][] lock0 = cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, new_act_field_hor, act_field_ver);

                int[][] elem_lst = new int[0][];
                bool elem_chk = true;

                // A KNEWALL may not have HEADWALL cells directly above: each cell of lock0 is
                // moved one row up (SILL plus one) and looked up in the HEADWALL cell list.
                if (key == "hor_knewall")
                {
                    elem_lst = cpl_front_elem_lst(dta, "HEADWALL");
                    foreach (int[] cell in lock0)
                    {
                        // The cells are shifted in place; lock0 is not read after this loop, and
                        // the later checks build their own cell sets.
                        cell[1] = cell[1] + 1;
                        if (CplArray.Contains(elem_lst, cell))
                        {
                            elem_chk = false;
                        }
                    }
                }
                else if (key == "hor_headwall")
                {
                    // For HEADWALL the same test runs one row down (SILL minus one) against the
                    // KNEWALL cells.
                    elem_lst = cpl_front_elem_lst(dta, "KNEWALL");
                    foreach (int[] cell in lock0)
                    {
                        cell[1] = cell[1] - 1;
                        if (CplArray.Contains(elem_lst, cell))
                        {
                            elem_chk = false;
                        }
                    }
                }

                if (!elem_chk)
                {
                    // The neighbour failure restores the old span, and the checks below then run
                    // with that old span.
                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    new_act_field_hor = act_field_hor;
                }

                int[][] get_occ = new int[0][];
                // The remaining checks form an else-if chain: the first that applies decides and
                // the rest are skipped. cpl_front_field_chk is called a second time inside to keep
                // its result.
                if (cpl_front_field_chk(dta, act_field_left, act_field_sill, new_act_field_hor, act_field_ver).Length != 0)
                {
                    string[] err = cpl_front_field_chk(dta, act_field_left, act_field_sill, new_act_field_hor, act_field_ver);
                    // A non-empty result that does not name HOR ends the chain without restoring
                    // the span, so the later checks do not run for that value.
                    if (err.Length > 0 && Array.IndexOf(err, "HOR") != -1)
                    {
                        MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_145", "Anzahl horizontal zu gross"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        new_act_field_hor = act_field_hor;
                    }
                }
                else if (act_class == "KNEWALL" && cpl_front_knewall_full(dta, cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver), cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, new_act_field_hor, act_field_ver)))
                {
                    // Reached for KNEWALL when cpl_front_knewall_full, given the cells before and
                    // after the change, returns true; the change is refused.
                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_156", "Brüstung darf nicht durchlaufend sein"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    new_act_field_hor = act_field_hor;
                }
                else if (act_class == "HEADWALL" && cpl_front_headwall_full(dta, cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver), cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, new_act_field_hor, act_field_ver)))
                {
                    // The HEADWALL counterpart, using cpl_front_headwall_full on the same before
                    // and after cell sets.
                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_004", "Kopfmauerwerk darf nicht durchlaufend sein"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    new_act_field_hor = act_field_hor;
                }
                else if (cpl_front_cell_islocked(dta, cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver), cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, new_act_field_hor, act_field_ver), ref get_occ))
                {
                    // cpl_front_cell_islocked compares the old and new cell sets; a true result
                    // refuses the change with the overlap message ATH_FRONT_155.
                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_155", "Felder überschneiden sich"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    new_act_field_hor = act_field_hor;
                }
                else if(!cpl_front_chk_bar_redundant(dta, act_class, act_field_left, act_field_sill, hor0: new_act_field_hor, ver0: act_field_ver))
                {
                    // Last check: cpl_front_chk_bar_redundant with the new horizontal span; a
                    // false result refuses the change.
                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    new_act_field_hor = act_field_hor;
                }
                // The box is rewritten with the accepted or restored value, so a refused entry is
                // replaced in the box.
                if (key == "hor_field") { tb_hor_field.setVal(new_act_field_hor); }
                else if (key == "hor_knewall") { tb_hor_knewall.setVal(new_act_field_hor); }
                else if (key == "hor_headwall") { tb_hor_headwall.setVal(new_act_field_hor); }

                // Writing only on change also means no refresh after a refusal, since each refusal
                // restores the old value.
                if (new_act_field_hor != act_field_hor)
                {
                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "HOR" }, new_act_field_hor);
                    ath_front_field_defaults();
                }
            }
            else if (key == "ver_field" || key == "ver_knewall" || key == "ver_headwall")
            {                
                // Vertical span change, built like the horizontal one but with the checks in a
                // different order and without the knewall_full and headwall_full tests.
                int new_act_field_ver = act_field_ver;
                if (key == "ver_field") { tb_ver_field.getVal(ref new_act_field_ver); }
                else if (key == "ver_knewall") { tb_ver_knewall.getVal(ref new_act_field_ver); }
                else if (key == "ver_headwall") { tb_ver_headwall.getVal(ref new_act_field_ver); }

                // lock0 here keeps the old horizontal span and takes the new vertical one.
                int[][] lock0 = cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, new_act_field_ver);

                int[][] elem_lst = new int[0][];
                bool elem_chk = true;

                if (key == "ver_knewall")
                {
                    elem_lst = cpl_front_elem_lst(dta, "HEADWALL");
                    foreach (int[] cell in lock0)
                    {
                        // Same neighbour tests as for HOR: a KNEWALL may not reach HEADWALL cells
                        // one row up, nor a HEADWALL reach KNEWALL cells one row down.
                        cell[1] = cell[1] + 1;
                        if (CplArray.Contains(elem_lst, cell))
                        {
                            elem_chk = false;
                        }
                    }
                }
                else if (key == "ver_headwall")
                {
                    elem_lst = cpl_front_elem_lst(dta, "KNEWALL");
                    foreach (int[] cell in lock0)
                    {
                        cell[1] = cell[1] - 1;
                        if (CplArray.Contains(elem_lst, cell))
                        {
                            elem_chk = false;
                        }
                    }
                }
                if (key == "ver_knewall" || key == "ver_headwall")
                {
                    int amount = 0;
                    // For KNEWALL and HEADWALL the vertical span may not equal TRANSOM INT NBR
                    // plus one. Example: with 3 stored there, amount is 4, so a VER of 4 is
                    // refused while 3 passes this test.
                    dta.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref amount);
                    amount = amount + 1;
                    if (new_act_field_ver == amount)
                    {
                        elem_chk = false;
                    }
                }

                // Neighbour and transom failures share the same warning and restore the old span.
                if (!elem_chk)
                {
                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    new_act_field_ver = act_field_ver;
                }

                int[][] get_occ = new int[0][];
                // Here the overlap check comes first and the field check second.
                if (cpl_front_cell_islocked(dta, cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver), cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, new_act_field_ver), ref get_occ))
                {
                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_155", "Felder überschneiden sich"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    new_act_field_ver = act_field_ver;
                }
                else if (cpl_front_field_chk(dta, act_field_left, act_field_sill, act_field_hor, new_act_field_ver).Length != 0)
                {
                    string[] err = cpl_front_field_chk(dta, act_field_left, act_field_sill, act_field_hor, new_act_field_ver);
                    // A field check result that does not name VER ends the chain without restoring
                    // the span.
                    if (err.Length > 0 && Array.IndexOf(err, "VER") != -1)
                    {
                        MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_146", "Anzahl vertikal zu gross"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        new_act_field_ver = act_field_ver;
                    }
                }
                else if (!cpl_front_chk_bar_redundant(dta, act_class, act_field_left, act_field_sill, hor0: act_field_hor, ver0: new_act_field_ver))
                {
                    // The bar check with the new vertical span is the last one, reached only when
                    // the two checks before it pass.
                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    new_act_field_ver = act_field_ver;
                }

                // The box for the key shows the accepted or restored value afterwards.
                if (key == "ver_field") { tb_ver_field.setVal(new_act_field_ver); }
                else if (key == "ver_knewall") { tb_ver_knewall.setVal(new_act_field_ver); }
                else if (key == "ver_headwall") { tb_ver_headwall.setVal(new_act_field_ver); }

                // Written under act_class like the HOR branch, and only when the final value
                // differs.
                if (new_act_field_ver != act_field_ver)
                {
                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "VER" }, new_act_field_ver);
                    ath_front_field_defaults();
                }
            }
            
            else if (key == "rem")
            {
                // rem deletes the current element's entry of the active class, then picks a new
                // current element if the old index no longer exists.
                dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill }, null);

                field_lst = new Cpl_Net.DataItem();
                // The list is rebuilt from dta after the removal, so its keys reflect the data
                // without the deleted entry.
                field_lst = cpl_front_field_lst(dta, act_class);
                field_lst2 = new object[0];
                if (field_lst != null)
                {
                    field_lst.getKeyList(ref field_lst2);
                }
                // When the index is gone, the last remaining key becomes ACT_FIELD, unlike the
                // preamble, which falls back to the first. With no keys left, ACT_FIELD keeps its
                // old value.
                if (field_lst2.Length > 0 && !CplArray.Contains(field_lst2, act_field))
                {
                    int actfieldnew = (int)field_lst2[field_lst2.Length - 1];
                    Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, actfieldnew);
                }
                ath_front_field_defaults();
            }
            else if (key == "img")
            {
                // img turns the last click on displayImage1 (clickedPoint) into a point, and with
                // the cached layout in *FRONT_CALC* into a grid cell, then selects, creates, grows
                // or moves an element depending on the active class and where the click lands.
                Cpl_Net.Point3d pt_imgclick = displayImage1.GetPoint(clickedPoint);
                Cpl_Net.DataItem calcCache = Cpl_Net.Main.cfgGet("*FRONT_CALC*");

                Cpl_Net.DataItem act_field_dta = null;
                // The current element's whole entry is fetched only when a current element exists;
                // act_field_dta is what a move copies to the new key.
                if (act_field_left != int.MaxValue)
                {
                    k = new Cpl_Net.DataKey();
                    k.set(new object[] { act_class, act_field_left, act_field_sill });
                    if (dta != null)
                    {
                        act_field_dta = dta.get(k);
                    }
                }

                // select field by point
                if (cpl_front_img_get_field(calcCache, pt_imgclick) != null)
                {
                    // new_key is [column, row] of the clicked cell; cpl_front_img_get_field is
                    // called twice, once to test for null and once to take the value.
                    int[] new_key = cpl_front_img_get_field(calcCache, pt_imgclick);
                    int new_key_left = new_key[0];
                    int new_key_sill = new_key[1];

                    // lock1 holds the cells of the current element at its present place and span,
                    // and stays null when there is no current element.
                    int[][] lock1 = null;
                    if (act_field_dta != null)
                    {
                        lock1 = cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver);
                    }

                    int[][] lock2 = null;
                    if (act_field_dta != null)
                    {
                        // lock2 holds the cells the current element would cover with its base
                        // moved to the clicked cell and the same span.
                        lock2 = cpl_front_cell_own(dta, act_class, new_key_left, new_key_sill, act_field_hor, act_field_ver);
                    }
                    else
                    {
                        // With no current element, lock2 uses a 1 by 1 span at the clicked cell.
                        lock2 = cpl_front_cell_own(dta, act_class, new_key_left, new_key_sill, 1, 1);
                    }

                    // get_occ receives output from the cpl_front_cell_islocked calls and is later
                    // intersected with candidate growth cells.
                    int[][] get_occ = new int[0][];
                    // elem_flag is built from the values 1, 2 and 4 and handed to InputBox. The
                    // index chosen there is acted on after each class block: 0 creates a new
                    // element at the clicked cell, 1 grows the current one, 2 moves it.
                    int elem_flag = 0;
                    if (act_class == "FIELD")
                    {
                        // emptyFrame ends true when the current field has an INFILL or FRAME
                        // entry, and stays true when no current item is found.
                        bool emptyFrame = true;
                        // ACT_FIELD is read again here, so this uses the stored index rather than
                        // the fallback chosen in the preamble.
                        Cpl_Net.Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref act_field);
                        if (field_lst != null)
                        {
                            act_field1 = field_lst.get(act_field);
                            if (act_field1 != null)
                            {
                                int[] lockAct = new int[] { 0, 0 };
                                // lockAct is the base cell [LEFT, SILL] of the item found under
                                // the stored index.
                                act_field1.get("LEFT", ref lockAct[0]);
                                act_field1.get("SILL", ref lockAct[1]);
                                bool chk_lock_infill = (dta.get(new object[] { "FIELD", lockAct[0], lockAct[1], "INFILL" }) != null);
                                bool chk_lock_frame = (dta.get(new object[] { "FIELD", lockAct[0], lockAct[1], "FRAME" }) != null);
                                emptyFrame = (chk_lock_infill || chk_lock_frame);
                            }
                        }

                        int ret_inp_radioBox = -1;
                        bool popup = false;
                        bool chk_move = false;
                        bool chk_add_ver = false;
                        bool chk_add_hor = false;
                        // new_key_xy is the current field's base cell, and stays null when there
                        // is no current element.
                        int[] new_key_xy = null;
                        if (act_field_left != int.MaxValue && act_field_sill != int.MaxValue)
                        {
                            new_key_xy = new int[] { act_field_left, act_field_sill };
                        }
                        // Clicking the current field's own base cell skips the whole block, so
                        // nothing happens.
                        if (!CplArray.Equals(new_key, new_key_xy))
                        {
                            // Click inside the current field: when the field, moved so its base
                            // sits on the clicked cell, overlaps nothing, the user is asked
                            // whether to move it.
                            if (CplArray.Contains(lock1, new_key))
                            {
                                if (!cpl_front_cell_islocked(dta, lock1, cpl_front_cell_own(dta, act_class, new_key_left, new_key_sill, act_field_hor, act_field_ver), ref get_occ))
                                {
                                    if (MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_149", "Feld schieben"), "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        // The move removes the old entry, stores the saved
                                        // act_field_dta under the new key, then makes the element
                                        // at the new key current.
                                        dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill }, null);
                                        k = new Cpl_Net.DataKey();
                                        k.set(new object[] { "FIELD", new_key_left, new_key_sill });
                                        if (act_field_dta != null)
                                        {
                                            dta.set(k, act_field_dta);
                                        }
                                        // cpl_front_field_act maps the new base cell back to an
                                        // element index, which becomes ACT_FIELD before the
                                        // refresh.
                                        int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, new_key_sill);
                                        Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);

                                        ath_front_field_defaults();
                                    }
                                }
                            }
                            else if (CplArray.Contains(cpl_front_cell_locked(dta), new_key))
                            {
                                // Click on a cell held by another element: cpl_front_cell_base
                                // gives that element's base cell, which becomes current; an empty
                                // result changes nothing.
                                new_key = cpl_front_cell_base(dta, act_class, new_key_left, new_key_sill);
                                if (new_key.Length != 0)
                                {
                                    new_key_left = new_key[0];
                                    new_key_sill = new_key[1];
                                    int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, new_key_sill);
                                    Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);

                                    ath_front_field_defaults();
                                }
                            }
                            else if (cpl_front_cell_islocked(dta, lock1, lock2, ref get_occ))
                            {
                                // Moving onto the clicked cell would overlap. adc, rgt and top are
                                // the cells the field would gain by growing one column and one
                                // row, one column, or one row, each without the cells it holds
                                // now.
                                int[][] adc = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver + 1), lock1);
                                int[][] rgt = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver), lock1);
                                if (rgt.Length > 0 && CplArray.Contains(rgt, new int[] { new_key_left, new_key_sill }))
                                {
                                    // chk_move, applied later as HOR plus one, needs the clicked
                                    // cell in rgt and rgt sharing no cell with get_occ or with the
                                    // locked cells.
                                    chk_move = CplArray.SetSect(rgt, get_occ).Length > 0 ? false : true;
                                    if (CplArray.SetSect(rgt, cpl_front_cell_locked(dta)).Length > 0)
                                    {
                                        chk_move = false;
                                    }
                                }
                                int[][] top = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver + 1), lock1);
                                if (top.Length > 0 && CplArray.Contains(top, new int[] { new_key_left, new_key_sill }))
                                {
                                    // chk_add_ver, applied as VER plus one, follows the same rule
                                    // on top.
                                    chk_add_ver = CplArray.SetSect(top, get_occ).Length > 0 ? false : true;
                                    if (CplArray.SetSect(top, cpl_front_cell_locked(dta)).Length > 0)
                                    {
                                        chk_add_ver = false;
                                    }
                                }
                                // chk_add_hor needs the click exactly on the diagonal cell past
                                // the field. Example: LEFT 2, SILL 1, HOR 2, VER 1 require cell
                                // (4, 2); it is applied as HOR 3 and VER 2.
                                if (new_key_left == act_field_left + act_field_hor && new_key_sill == act_field_sill + act_field_ver)
                                {
                                    chk_add_hor = CplArray.SetSect(adc, get_occ).Length > 0 ? false : true;
                                }
                                // popup3 is the bar check for the single growth that would apply,
                                // tested in diagonal, row, column order.
                                bool popup3 = false;
                                if (chk_add_hor)
                                {
                                    popup3 = cpl_front_chk_bar_redundant(dta, "FIELD", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver + 1);
                                }
                                else if (chk_add_ver)
                                {
                                    popup3 = cpl_front_chk_bar_redundant(dta, "FIELD", act_field_left, act_field_sill, hor0: act_field_hor, ver0: act_field_ver + 1);
                                }
                                else if (chk_move)
                                {
                                    popup3 = cpl_front_chk_bar_redundant(dta, "FIELD", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver);
                                }
                                // With a growth allowed, a passing bar check gives 3 and a failing
                                // one 1; with no growth the value is 1.
                                if (chk_move || chk_add_ver || chk_add_hor)
                                {
                                    elem_flag = popup3 ? 3 : 1;
                                }
                                else
                                {
                                    elem_flag = 1;
                                }

                                if (!emptyFrame)
                                {
                                    // A field with neither infill nor frame has elem_flag passed
                                    // through delBits with 1 before the dialog, so the flag
                                    // offered depends on the field's contents.
                                    Cpl_Net.Main.delBits(ref elem_flag, 1);
                                }

                                ret_inp_radioBox = -1;
                                // ret_inp_radioBox is reset to -1 before InputBox fills it, and
                                // the choice is acted on only when the dialog returns OK.
                                if (InputBox("ATHENA", ref ret_inp_radioBox, elem_flag) == System.Windows.Forms.DialogResult.OK)
                                {
                                    popup = true;
                                }
                            }
                            else
                            {
                                // No overlap at the clicked position. When the click lies in adc,
                                // the growth options are worked out against the locked cells
                                // rather than get_occ.
                                int[][] adc = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver + 1), lock1);
                                if (adc.Length > 0 && CplArray.Contains(adc, new int[] { new_key_left, new_key_sill }))
                                {
                                    int[][] s_lock = cpl_front_cell_locked(dta);
                                    bool s_adc_locked = false;
                                    // s_adc_locked becomes true as soon as any cell of adc is held
                                    // by an element.
                                    foreach (int[] pt in adc)
                                    {
                                        if (CplArray.Contains(s_lock, pt))
                                        {
                                            s_adc_locked = true;
                                            break;
                                        }
                                    }
                                    bool s_chk_go_right = false;
                                    bool s_chk_go_up = false;
                                    int[][] rgt = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver), lock1);
                                    // A direction is ruled out as soon as one of its new cells is
                                    // locked, even when the clicked cell itself is free.
                                    foreach (int[] pt in rgt)
                                    {
                                        if (CplArray.Contains(s_lock, pt))
                                        {
                                            s_chk_go_right = true;
                                            break;
                                        }
                                    }
                                    if (rgt.Length > 0 && CplArray.Contains(rgt, new int[] { new_key_left, new_key_sill }) && !s_chk_go_right)
                                    {
                                        chk_move = true;
                                    }
                                    int[][] up = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver + 1), lock1);
                                    foreach (int[] pt in up)
                                    {
                                        if (CplArray.Contains(s_lock, pt))
                                        {
                                            s_chk_go_up = true;
                                            break;
                                        }
                                    }
                                    if (up.Length > 0 && CplArray.Contains(up, new int[] { new_key_left, new_key_sill }) && !s_chk_go_up)
                                    {
                                        chk_add_ver = true;
                                    }
                                    // Diagonal growth is allowed only when no cell of adc is
                                    // locked.
                                    if (new_key_left == act_field_left + act_field_hor && new_key_sill == act_field_sill + act_field_ver)
                                    {
                                        chk_add_hor = CplArray.SetSect(adc, s_lock).Length > 0 ? false : true;
                                    }
                                    // s_chk_add: a field of the current span at the clicked cell
                                    // passes cpl_front_field_chk with no errors; s_blk_add is the
                                    // bar check for that position. Both are needed for the value
                                    // 4.
                                    bool s_chk_add = cpl_front_field_chk(dta, new_key_left, new_key_sill, act_field_hor, act_field_ver).Length == 0;
                                    bool s_blk_add = cpl_front_chk_bar_redundant(dta, "FIELD", act_field_left, act_field_sill, new_key_left, new_key_sill);
                                    bool s_redundant = false;
                                    // The bar check follows the first growth found, in diagonal,
                                    // row, column order, as above.
                                    if (chk_add_hor)
                                    {
                                        s_redundant = cpl_front_chk_bar_redundant(dta, "FIELD", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver + 1);
                                    }
                                    else if (chk_add_ver)
                                    {
                                        s_redundant = cpl_front_chk_bar_redundant(dta, "FIELD", act_field_left, act_field_sill, hor0: act_field_hor, ver0: act_field_ver + 1);
                                    }
                                    else if (chk_move)
                                    {
                                        s_redundant = cpl_front_chk_bar_redundant(dta, "FIELD", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver);
                                    }
                                    // Example: both create checks true with a passing bar check
                                    // give 7, without it 5; with a create check false, 3 or 1.
                                    // When adc holds a locked cell, no growth applies and the
                                    // clicked cell is locked too, elem_flag stays 0.
                                    if (s_adc_locked)
                                    {
                                        if (chk_move || chk_add_ver || chk_add_hor)
                                        {
                                            elem_flag = s_chk_add && s_blk_add ? (s_redundant ? 7 : 5) : (s_redundant ? 3 : 1);
                                        }
                                        else if (!CplArray.Contains(cpl_front_cell_locked(dta), new_key))
                                        {
                                            elem_flag = (s_chk_add && s_blk_add ? 5 : 1);
                                        }
                                    }
                                    else
                                    {
                                        elem_flag = s_chk_add && s_blk_add ? (s_redundant ? 7 : 5) : (s_redundant ? 3 : 1);
                                    }
                                    if (!emptyFrame)
                                    {
                                        Cpl_Net.Main.delBits(ref elem_flag, 1);
                                    }
                                    ret_inp_radioBox = -1;
                                    if (InputBox("ATHENA", ref ret_inp_radioBox, elem_flag) == System.Windows.Forms.DialogResult.OK)
                                    {
                                        popup = true;
                                    }
                                }
                                else if (act_field_dta != null)
                                {
                                    // Click outside adc with a current field: only the create
                                    // checks are made, giving 5 or 1.
                                    bool s_chk_add = cpl_front_field_chk(dta, new_key_left, new_key_sill, act_field_hor, act_field_ver).Length == 0;
                                    bool s_blk_add = cpl_front_chk_bar_redundant(dta, "FIELD", act_field_left, act_field_sill, new_key_left, new_key_sill);
                                    elem_flag = (s_chk_add && s_blk_add ? 5 : 1);
                                    if (!emptyFrame)
                                    {
                                        Cpl_Net.Main.delBits(ref elem_flag, 1);
                                    }
                                    ret_inp_radioBox = -1;
                                    if (InputBox("ATHENA", ref ret_inp_radioBox, elem_flag) == System.Windows.Forms.DialogResult.OK)
                                    {
                                        popup = true;
                                    }
                                }
                                else
                                {
                                    // No current element: the click creates a new field at once
                                    // without a dialog, as if index 0 had been chosen.
                                    popup = true;
                                    ret_inp_radioBox = 0;
                                }
                            }
                        }
                        if (popup)
                        {
                            if (ret_inp_radioBox == 0)
                            {
                                // A new field starts with a 1 by 1 span and IS_SILL, IS_HEAD,
                                // IS_EXTEND_FULL and IS_TRANSOM_CONT set to 1.
                                dta.lobjSet(new object[] { "FIELD", new_key_left, new_key_sill, "HOR" }, 1);
                                dta.lobjSet(new object[] { "FIELD", new_key_left, new_key_sill, "VER" }, 1);
                                dta.lobjSet(new object[] { "FIELD", new_key_left, new_key_sill, "IS_SILL" }, 1);
                                dta.lobjSet(new object[] { "FIELD", new_key_left, new_key_sill, "IS_HEAD" }, 1);
                                dta.lobjSet(new object[] { "FIELD", new_key_left, new_key_sill, "IS_EXTEND_FULL" }, 1);
                                dta.lobjSet(new object[] { "FIELD", new_key_left, new_key_sill, "IS_TRANSOM_CONT" }, 1);
                                // The new field becomes current before the refresh.
                                int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, new_key_sill);
                                Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);

                                ath_front_field_defaults();
                            }
                            else if (ret_inp_radioBox == 1)
                            {
                                // Growth is applied in diagonal, column, row order; with none of
                                // the flags set, index 1 only triggers the refresh.
                                if (chk_add_hor)
                                {
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "HOR" }, act_field_hor + 1);
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "VER" }, act_field_ver + 1);
                                }
                                else if (chk_move)
                                {
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "HOR" }, act_field_hor + 1);
                                }
                                else if (chk_add_ver)
                                {
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "VER" }, act_field_ver + 1);
                                }
                                ath_front_field_defaults();
                            }
                            else if (ret_inp_radioBox == 2)
                            {
                                // Index 2 moves the current field: the old key is removed and the
                                // saved data stored under the clicked cell.
                                dta.lobjSet(new object[] { "FIELD", act_field_left, act_field_sill }, null);
                                k = new Cpl_Net.DataKey();
                                k.set(new object[] { "FIELD", new_key_left, new_key_sill });
                                if (act_field_dta != null)
                                {
                                    dta.set(k, act_field_dta);
                                }
                                int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, new_key_sill);
                                Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);

                                ath_front_field_defaults();
                            }
                        }
                    }
                    else if (act_class == "KNEWALL")
                    {
                        // KNEWALL handling mirrors FIELD but ties moves and new elements to row 0,
                        // checks HEADWALL cells in the row above, and returns the choice in
                        // ret_inp_lstBox.
                        bool popup = false;
                        int ret_inp_lstBox = -1;
                        bool chk_move = false;
                        bool chk_add_ver = false;
                        bool chk_add_hor = false;
                        int[] new_key_xy = null;
                        if (act_field_left != int.MaxValue && act_field_sill != int.MaxValue)
                        {
                            new_key_xy = new int[] { act_field_left, act_field_sill };
                        }
                        int[][] lock_elem = null;
                        if (act_field_dta != null)
                        {
                            // lock_elem is the cell set a KNEWALL at the clicked cell would cover,
                            // with the current span.
                            lock_elem = cpl_front_cell_own(dta, "KNEWALL", new_key_left, new_key_sill, act_field_hor, act_field_ver);
                        }
                        else
                        {
                            // With no current element a 1 by 1 span is used.
                            lock_elem = cpl_front_cell_own(dta, "KNEWALL", new_key_left, new_key_sill, 1, 1);
                        }

                        int[][] headwall_lst = new int[0][];
                        bool headwall_chk = true;

                        headwall_lst = cpl_front_elem_lst(dta, "HEADWALL");
                        // When the clicked cell is free, each of those cells is shifted one row up
                        // in place and looked up among the HEADWALL cells; a hit fails the check.
                        if (!CplArray.Contains(cpl_front_cell_locked(dta), new_key))
                        {
                            foreach (int[] cell in lock_elem)
                            {
                                cell[1] = cell[1]+1;
                                if (CplArray.Contains(headwall_lst, cell))
                                {
                                    headwall_chk = false;
                                }
                            }
                        }

                        if(!headwall_chk)
                        {
                            // On a failed check, row 0 with no HEADWALL directly above the clicked
                            // cell still gets an InputBox with flag 1; no growth flag is set, so
                            // index 1 there only refreshes.
                            if(new_key_sill == 0 && !CplArray.Contains(headwall_lst, new int[] { new_key_left, new_key_sill+1 }))
                            {
                                elem_flag = 1;
                                ret_inp_lstBox = -1;
                                if (InputBox("ATHENA", ref ret_inp_lstBox, elem_flag) == System.Windows.Forms.DialogResult.OK)
                                {
                                    popup = true;
                                }
                            }
                            else
                            {
                                // Any other failed neighbour check is refused with the
                                // ATH_FRONT_CS_005 warning.
                                MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else if (!CplArray.Equals(new_key, new_key_xy))
                        {                    
                            if (CplArray.Contains(lock1, new_key))
                            {
                                // A KNEWALL is moved only to a row 0 cell and only when the moved
                                // cells overlap nothing.
                                bool ki_islocked = cpl_front_cell_islocked(dta, lock1, cpl_front_cell_own(dta, act_class, new_key_left, new_key_sill, act_field_hor, act_field_ver), ref get_occ);
                                // move KNEWALL
                                if (new_key_sill == 0 && !ki_islocked)
                                {
                                    if (MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_151", "Bruestung schieben"), "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        // The move deletes the old key and stores the saved data
                                        // at the clicked cell, which becomes current.
                                        dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill }, null);
                                        k = new Cpl_Net.DataKey();
                                        k.set(new object[] { act_class, new_key_left, new_key_sill });
                                        if (act_field_dta != null)
                                        {
                                            dta.set(k, act_field_dta);
                                        }
                                        int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, new_key_sill);
                                        Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);

                                        ath_front_field_defaults();
                                    }
                                }

                            }
                            else if (CplArray.Contains(cpl_front_cell_locked(dta), new_key))
                            {
                                // Click on a cell held by another element selects that element
                                // through its base cell, as for fields.
                                new_key = cpl_front_cell_base(dta, act_class, new_key_left, new_key_sill);
                                if (new_key.Length != 0)
                                {
                                    new_key_left = new_key[0];
                                    new_key_sill = new_key[1];
                                    int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, new_key_sill);
                                    Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);

                                    ath_front_field_defaults();                                    
                                }
                            }
                            else if(cpl_front_cell_islocked(dta, lock1, lock2, ref get_occ))
                            {
                                // Same growth analysis as for FIELD, on the KNEWALL cells and with
                                // get_occ from the overlap check.
                                int[][] adc = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver + 1), lock1);
                                int[][] rgt = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver), lock1);
                                if (rgt.Length > 0 && CplArray.Contains(rgt, new int[] { new_key_left, new_key_sill }))
                                {
                                    chk_move = CplArray.SetSect(rgt, get_occ).Length > 0 ? false : true;
                                    if (CplArray.SetSect(rgt, cpl_front_cell_locked(dta)).Length > 0)
                                    {
                                        chk_move = false;
                                    }
                                }
                                int[][] top = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver + 1), lock1);
                                if (top.Length > 0 && CplArray.Contains(top, new int[] { new_key_left, new_key_sill }))
                                {
                                    chk_add_ver = CplArray.SetSect(top, get_occ).Length > 0 ? false : true;
                                    if (CplArray.SetSect(top, cpl_front_cell_locked(dta)).Length > 0)
                                    {
                                        chk_add_ver = false;
                                    }
                                }
                                if (new_key_left == act_field_left + act_field_hor && new_key_sill == act_field_sill + act_field_ver)
                                {
                                    chk_add_hor = CplArray.SetSect(adc, get_occ).Length > 0 ? false : true;
                                }
                                bool ki_redundant = false;
                                bool ki_chk_rem = false;
                                if (chk_add_hor)
                                {
                                    ki_redundant = cpl_front_chk_bar_redundant(dta, "KNEWALL", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver + 1);
                                }
                                else if (chk_add_ver)
                                {
                                    ki_redundant = cpl_front_chk_bar_redundant(dta, "KNEWALL", act_field_left, act_field_sill, hor0: act_field_hor, ver0: act_field_ver + 1);
                                }
                                else if (chk_move)
                                {
                                    ki_redundant = cpl_front_chk_bar_redundant(dta, "KNEWALL", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver);
                                }
                                // ki_chk_rem is the bar check at the clicked cell with no span
                                // given; it supplies the 1 in elem_flag, while ki_redundant
                                // supplies the 2.
                                ki_chk_rem = cpl_front_chk_bar_redundant(dta, act_class, new_key_left, new_key_sill);
                                if (chk_move || chk_add_ver || chk_add_hor)
                                {
                                    // Example: ki_redundant true and ki_chk_rem false give 2; both
                                    // false give -1, which is still passed to InputBox.
                                    elem_flag = ki_redundant ? (ki_chk_rem ? 3 : 2) : (ki_chk_rem ? 1 : -1);
                                    ret_inp_lstBox = -1;
                                    if (InputBox("ATHENA", ref ret_inp_lstBox, elem_flag) == System.Windows.Forms.DialogResult.OK)
                                    {
                                        popup = true;
                                    }
                                }
                                else if (new_key_sill == 0 & ki_chk_rem)
                                {
                                    // No growth, but row 0 with a passing bar check: InputBox with
                                    // flag 1. Both sides of the & are evaluated, with the same
                                    // result as &&.
                                    ret_inp_lstBox = -1;
                                    if (InputBox("ATHENA", ref ret_inp_lstBox, 1) == System.Windows.Forms.DialogResult.OK)
                                    {
                                        popup = true;
                                    }
                                }
                            }
                            else if (new_key_sill == 0)
                            {
                                // Row 0 click without overlap: s_chk_add runs
                                // cpl_front_knewall_chk for a KNEWALL of the current span at the
                                // clicked cell.
                                bool s_chk_add = cpl_front_knewall_chk(dta, new_key_left, new_key_sill, act_field_hor, act_field_ver).Length == 0;
                                bool s_blk_add = cpl_front_chk_bar_redundant(dta, "KNEWALL", act_field_left, act_field_sill, new_key_left, new_key_sill);
                                bool ki_chk_rem = cpl_front_chk_bar_redundant(dta, act_class, new_key_left, new_key_sill); 
                                // up is the one-column growth set, the same cells as rgt below;
                                // the growth flags are examined only when the clicked cell lies in
                                // it.
                                int[][] up = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver), lock1);
                                bool ki_redundant = false;
                                if (up.Length > 0 && CplArray.Contains(up, new int[] { new_key_left, 0 }))
                                {
                                    int[][] s_lock = cpl_front_cell_locked(dta);
                                    bool s_chk_go_right = false;
                                    bool s_chk_go_up = false;
                                    int[][] rgt = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver), lock1);
                                    foreach (int[] pt in rgt)
                                    {
                                        if (CplArray.Contains(s_lock, pt))
                                        {
                                            s_chk_go_right = true;
                                            break;
                                        }
                                    }
                                    if (rgt.Length > 0 && CplArray.Contains(rgt, new int[] { new_key_left, new_key_sill }) && !s_chk_go_right)
                                    {
                                        chk_move = true;
                                    }
                                    int[][] up_vor = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver + 1), lock1);
                                    foreach (int[] pt in up_vor)
                                    {
                                        if (CplArray.Contains(s_lock, pt))
                                        {
                                            s_chk_go_up = true;
                                            break;
                                        }
                                    }
                                    if (up_vor.Length > 0 && CplArray.Contains(up_vor, new int[] { new_key_left, new_key_sill }) && !s_chk_go_up)
                                    {
                                        chk_add_ver = true;
                                    }
                                    if (new_key_left == act_field_left + act_field_hor && new_key_sill == act_field_sill + act_field_ver)
                                    {
                                        chk_add_hor = CplArray.SetSect(up, s_lock).Length > 0 ? false : true;
                                    }
                                    if (up.Length > 0 && CplArray.Contains(up, new int[] { new_key_left, 0 }))
                                    {
                                        // The bar check for one more column runs when up shares
                                        // nothing with get_occ, whichever growth flag was set.
                                        if (CplArray.SetSect(up, get_occ).Length > 0 ? false : true)
                                        {
                                            ki_redundant = cpl_front_chk_bar_redundant(dta, "KNEWALL", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver);
                                        }
                                    }

                                    if (s_chk_add && s_blk_add)
                                    {
                                        // Values: 4 for a new element passing both create checks,
                                        // plus 2 for ki_redundant and 1 for ki_chk_rem; without
                                        // the create checks the value is 3, 2, 1 or -1.
                                        elem_flag = ki_redundant ? (ki_chk_rem ? 7 : 6) : (ki_chk_rem ? 5 : 4);
                                    }
                                    else
                                    {
                                        elem_flag = ki_redundant ? (ki_chk_rem ? 3 : 2) : (ki_chk_rem ? 1 : -1);
                                    }
                                    ret_inp_lstBox = -1;
                                    if (InputBox("ATHENA", ref ret_inp_lstBox, elem_flag) == System.Windows.Forms.DialogResult.OK)
                                    {
                                        popup = true;
                                    }

                                }
                                else if (act_field_dta != null)
                                {
                                    // Outside the growth set with a current element: 5 when both
                                    // create checks pass, else 1.
                                    elem_flag = s_chk_add && s_blk_add ? 5 : 1;
                                    ret_inp_lstBox = -1;
                                    if (InputBox("ATHENA", ref ret_inp_lstBox, elem_flag) == System.Windows.Forms.DialogResult.OK)
                                    {
                                        popup = true;
                                    }
                                }
                                else
                                {
                                    // No current KNEWALL: a new one is created at the row 0 cell
                                    // without a dialog.
                                    popup = true;
                                    ret_inp_lstBox = 0;
                                }
                            }              
                            else if(new_key_sill > 0)
                            {
                                // Clicks above row 0 can only grow the current KNEWALL; up here is
                                // the diagonal growth set, and a click outside it is refused.
                                int[][] up = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver + 1), lock1);
                                if (up.Length > 0 && CplArray.Contains(up, new int[] { new_key_left, new_key_sill }))
                                {
                                    int active_field = int.MaxValue;
                                    // Nothing happens unless ACT_FIELD can be read from the
                                    // configuration.
                                    if (Cpl_Net.Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref active_field))
                                    {
                                        // The span from the current base stretched to the clicked
                                        // cell is tested against HEADWALL cells one row up.
                                        // Example: base (1, 0) and click (3, 1) give a span of 3
                                        // by 2.
                                        int[][] elem_lst_below = cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, new_key_left - act_field_left + 1, new_key_sill - act_field_sill + 1);

                                        headwall_lst = new int[0][];
                                        headwall_chk = true;

                                        headwall_lst = cpl_front_elem_lst(dta, "HEADWALL");
                                        foreach (int[] cell in elem_lst_below)
                                        {
                                            cell[1] = cell[1] + 1;
                                            if (CplArray.Contains(headwall_lst, cell))
                                            {
                                                headwall_chk = false;
                                            }
                                        }
                                        if (!headwall_chk)
                                        {
                                            MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                        else
                                        {
                                            // Growth flags are then worked out against the locked
                                            // cells, as in the row 0 path.
                                            int[][] s_lock = cpl_front_cell_locked(dta);
                                            bool s_chk_go_right = false;
                                            bool s_chk_go_up = false;
                                            int[][] rgt = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver), lock1);
                                            int[][] up_vor;
                                            foreach (int[] pt in rgt)
                                            {
                                                if (CplArray.Contains(s_lock, pt))
                                                {
                                                    s_chk_go_right = true;
                                                    break;
                                                }
                                            }
                                            if (rgt.Length > 0 && CplArray.Contains(rgt, new int[] { new_key_left, new_key_sill }) && !s_chk_go_right)
                                            {
                                                chk_move = true;
                                            }
                                            up_vor = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver + 1), lock1);
                                            foreach (int[] pt in up_vor)
                                            {
                                                if (CplArray.Contains(s_lock, pt))
                                                {
                                                    s_chk_go_up = true;
                                                    break;
                                                }
                                            }
                                            if (up_vor.Length > 0 && CplArray.Contains(up_vor, new int[] { new_key_left, new_key_sill }) && !s_chk_go_up)
                                            {
                                                chk_add_ver = true;
                                            }
                                            if (new_key_left == act_field_left + act_field_hor && new_key_sill == act_field_sill + act_field_ver)
                                            {
                                                chk_add_hor = CplArray.SetSect(up, s_lock).Length > 0 ? false : true;
                                            }

                                            // The bar check again follows the first growth found,
                                            // in diagonal, row, column order.
                                            bool redundant = false;
                                            if (chk_add_hor)
                                            {
                                                redundant = cpl_front_chk_bar_redundant(dta, "KNEWALL", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver + 1);
                                            }
                                            else if (chk_add_ver)
                                            {
                                                redundant = cpl_front_chk_bar_redundant(dta, "KNEWALL", act_field_left, act_field_sill, hor0: act_field_hor, ver0: act_field_ver + 1);
                                            }
                                            else if (chk_move)
                                            {
                                                redundant = cpl_front_chk_bar_redundant(dta, "KNEWALL", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver);
                                            }
                                            cpl_front_chk_bar_redundant(dta, act_class, new_key_left, new_key_sill);
                                            if (chk_move || chk_add_ver || chk_add_hor)
                                            {                                                
                                                int s_mul_nbr = 0;
                                                int s_tra_nbr = 0;
                                                dta.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref s_mul_nbr);
                                                dta.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref s_tra_nbr);
                                                // Growth is refused at the grid edge: one more
                                                // column when HOR equals MULLION INT NBR, one more
                                                // row when VER equals TRANSOM INT NBR, and the
                                                // diagonal when either equals. && binds tighter than
                                                // ||, so each growth pairs with its own limit.
                                                if (act_field_hor == s_mul_nbr && chk_move || act_field_ver == s_tra_nbr && chk_add_ver || chk_add_hor && (act_field_hor == s_mul_nbr || act_field_ver == s_tra_nbr))
                                                {
                                                    headwall_chk = false;
                                                }

                                                // A refused growth warns; an allowed growth with a
                                                // passing bar check opens InputBox with flag 2; an
                                                // allowed growth whose bar check fails does nothing.
                                                if (!headwall_chk)
                                                {
                                                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                }
                                                else if (redundant)
                                                {
                                                    ret_inp_lstBox = -1;
                                                    if (InputBox("ATHENA", ref ret_inp_lstBox, 2) == System.Windows.Forms.DialogResult.OK)
                                                    {
                                                        popup = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A click in the growth set that allows no growth is
                                                // refused.
                                                MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                        
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }
                        if (popup)
                        {
                            if (ret_inp_lstBox == 0)
                            {
                                // A new KNEWALL gets only HOR and VER of 1, without the flags a
                                // new FIELD receives.
                                dta.lobjSet(new object[] { "KNEWALL", new_key_left, new_key_sill, "HOR" }, 1);
                                dta.lobjSet(new object[] { "KNEWALL", new_key_left, new_key_sill, "VER" }, 1);
                                int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, new_key_sill);
                                Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);

                                ath_front_field_defaults();
                            }
                            else if (ret_inp_lstBox == 1)
                            {
                                // Index 1 applies growth in diagonal, column, row order, as for
                                // fields.
                                if (chk_add_hor)
                                {
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "HOR" }, act_field_hor + 1);
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "VER" }, act_field_ver + 1);
                                }
                                else if (chk_move)
                                {
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "HOR" }, act_field_hor + 1);
                                }
                                else if (chk_add_ver)
                                {
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "VER" }, act_field_ver + 1);
                                }
                                ath_front_field_defaults();
                            }
                            else if (ret_inp_lstBox == 2)
                            {
                                // The move removes the old KNEWALL key and stores the saved data
                                // at the clicked cell.
                                dta.lobjSet(new object[] { "KNEWALL", act_field_left, act_field_sill }, null);
                                k = new Cpl_Net.DataKey();
                                k.set(new object[] { "KNEWALL", new_key_left, new_key_sill });
                                if (act_field_dta != null)
                                {
                                    dta.set(k, act_field_dta);
                                }
                                int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, new_key_sill);
                                Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);

                                ath_front_field_defaults();
                            }
                        }
                    }

                    // headwall
                    else if (act_class == "HEADWALL")
                    {
                        // HEADWALL entries are stored with SILL 0 but matched against clicks on
                        // the row whose index is TRANSOM INT NBR; rows below it are counted down
                        // from that row.
                        bool popup = false;
                        int ret_inp_lstBox = -1;
                        bool chk_move = false;
                        bool chk_add_ver = false;
                        bool chk_add_hor = false;
                        int[] new_key_xy = null;
                        var field_transom = 0;
                        dta.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref field_transom);

                        if (act_field_left != int.MaxValue && act_field_sill != int.MaxValue)
                        {
                            // Example: with TRANSOM INT NBR 3, a current HEADWALL stored at LEFT 2
                            // compares as cell (2, 3), so clicking that cell does nothing.
                            new_key_xy = new int[] { act_field_left, field_transom};
                        } 
                        int[][] lock_elem = null;
                        if (act_field_dta != null)
                        {
                            // lock_elem is the cell set a HEADWALL at the clicked cell would
                            // cover, with the current span or 1 by 1.
                            lock_elem = cpl_front_cell_own(dta, "HEADWALL", new_key_left, new_key_sill, act_field_hor, act_field_ver);
                        }
                        else
                        {
                            lock_elem = cpl_front_cell_own(dta, "HEADWALL", new_key_left, new_key_sill, 1, 1);
                        }

                        int[][] knewall_lst = new int[0][];
                        bool knewall_chk = true;

                        knewall_lst = cpl_front_elem_lst(dta, "KNEWALL");
                        if (!CplArray.Contains(cpl_front_cell_locked(dta), new_key))
                        {
                            foreach (int[] cell in lock_elem)
                            {
                                // HEADWALL cells are shifted one row down in place and looked up
                                // among the KNEWALL cells.
                                cell[1] = cell[1] - 1;
                                if (CplArray.Contains(knewall_lst, cell))
                                {
                                    knewall_chk = false;
                                }
                            }
                        }

                        if (!knewall_chk)
                        {
                            // Flag 1 is still offered when the click is on the transom row and no
                            // KNEWALL sits directly below it.
                            if (new_key_sill == field_transom && !CplArray.Contains(knewall_lst, new int[] { new_key_left, new_key_sill - 1 }))
                            {
                                elem_flag = 1;
                                ret_inp_lstBox = -1;
                                if (InputBox("ATHENA", ref ret_inp_lstBox, elem_flag) == System.Windows.Forms.DialogResult.OK)
                                {
                                    popup = true;
                                }
                            }
                            else
                            {
                                MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else if (!CplArray.Equals(new_key, new_key_xy))
                        {
                            if (CplArray.Contains(lock1, new_key))
                            {                            
                                // A HEADWALL moves only when the click is on the transom row and
                                // the moved cells overlap nothing.
                                bool ki_islocked = cpl_front_cell_islocked(dta, lock1, cpl_front_cell_own(dta, act_class, new_key_left, new_key_sill, act_field_hor, act_field_ver), ref get_occ);
                                // move HEADWALL
                                if (field_transom == new_key_sill && !ki_islocked)
                                {
                                    if (MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_153", "Mauerwerk schieben"), "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill }, null);
                                        k = new Cpl_Net.DataKey();
                                        // The moved HEADWALL is stored with SILL 0 at the clicked
                                        // column, not at the clicked row.
                                        k.set(new object[] { act_class, new_key_left, 0 });
                                        if (act_field_dta != null)
                                        {
                                            dta.set(k, act_field_dta);
                                        }
                                        int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, 0);
                                        Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);

                                        ath_front_field_defaults();
                                    }
                                }

                            }
                            else if (CplArray.Contains(cpl_front_cell_locked(dta), new_key))
                            {
                                // Click on a cell held by another element selects that element
                                // through its base cell.
                                new_key = cpl_front_cell_base(dta, act_class, new_key_left, new_key_sill);
                                if (new_key.Length != 0)
                                {
                                    new_key_left = new_key[0];
                                    new_key_sill = new_key[1];
                                    int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, new_key_sill);
                                    Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);
                                    ath_front_field_defaults();
                                }
                            }                            
                            else if (field_transom == new_key_sill && cpl_front_cell_islocked(dta, lock1, lock2, ref get_occ))
                            {
                                // The overlap growth analysis applies only on the transom row; up
                                // here is the diagonal growth set.
                                int[][] up = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver + 1), lock1);
                                int[][] rgt = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver), lock1);
                                if (rgt.Length > 0 && CplArray.Contains(rgt, new int[] { new_key_left, new_key_sill }))
                                {
                                    chk_move = CplArray.SetSect(rgt, get_occ).Length > 0 ? false : true;
                                    if (CplArray.SetSect(rgt, cpl_front_cell_locked(dta)).Length > 0)
                                    {
                                        chk_move = false;
                                    }
                                }
                                int[][] top = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver + 1), lock1);
                                if (top.Length > 0 && CplArray.Contains(top, new int[] { new_key_left, new_key_sill }))
                                {
                                    chk_add_ver = CplArray.SetSect(top, get_occ).Length > 0 ? false : true;
                                    if (CplArray.SetSect(top, cpl_front_cell_locked(dta)).Length > 0)
                                    {
                                        chk_add_ver = false;
                                    }
                                }
                                if (new_key_left == act_field_left + act_field_hor && new_key_sill == act_field_sill + act_field_ver)
                                {
                                    chk_add_hor = CplArray.SetSect(up, get_occ).Length > 0 ? false : true;
                                }
                                bool ki_redundant = false;
                                if (chk_add_hor)
                                {
                                    ki_redundant = cpl_front_chk_bar_redundant(dta, "HEADWALL", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver + 1);
                                }
                                else if (chk_add_ver)
                                {
                                    ki_redundant = cpl_front_chk_bar_redundant(dta, "HEADWALL", act_field_left, act_field_sill, hor0: act_field_hor, ver0: act_field_ver + 1);
                                }
                                else if (chk_move)
                                {
                                    ki_redundant = cpl_front_chk_bar_redundant(dta, "HEADWALL", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver);
                                }
                                // ki_chk_rem supplies the 1 and ki_redundant the 2 in elem_flag,
                                // as for KNEWALL.
                                bool ki_chk_rem = cpl_front_chk_bar_redundant(dta, act_class, new_key_left, new_key_sill);
                                if (chk_move || chk_add_ver || chk_add_hor)
                                {                                    
                                    elem_flag = ki_redundant ? (ki_chk_rem ? 3 : 2) : (ki_chk_rem ? 1 : -1);                                                                        
                                    ret_inp_lstBox = -1;
                                    if (InputBox("ATHENA", ref ret_inp_lstBox, elem_flag) == System.Windows.Forms.DialogResult.OK)
                                    {
                                        popup = true;
                                    }
                                }
                                else if (field_transom == new_key_sill & ki_chk_rem)
                                {
                                    // No growth on the transom row with a passing bar check opens
                                    // InputBox with flag 1.
                                    ret_inp_lstBox = -1;
                                    if (InputBox("ATHENA", ref ret_inp_lstBox, 1) == System.Windows.Forms.DialogResult.OK)
                                    {
                                        popup = true;
                                    }
                                }
                            }
                            else if (field_transom == new_key_sill)
                            {
                                // Create checks for a HEADWALL use SILL 0 in place of the clicked
                                // row.
                                bool s_chk_add = cpl_front_headwall_chk(dta, new_key_left, 0, act_field_hor, act_field_ver).Length == 0;
                                bool s_blk_add = cpl_front_chk_bar_redundant(dta, "HEADWALL", act_field_left, act_field_sill, new_key_left, 0);
                                bool ki_chk_rem = cpl_front_chk_bar_redundant(dta, act_class, new_key_left, new_key_sill);
                                int[][] up = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver), lock1);
                                bool ki_redundant = false;
                                // up is the one-column growth set; the growth flags are examined
                                // only when the clicked cell lies in it.
                                if (up.Length > 0 && CplArray.Contains(up, new int[] { new_key_left, new_key_sill }))
                                {
                                    int[][] s_lock = cpl_front_cell_locked(dta);
                                    bool s_chk_go_right = false;
                                    bool s_chk_go_up = false;
                                    int[][] rgt = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver), lock1);
                                    foreach (int[] pt in rgt)
                                    {
                                        if (CplArray.Contains(s_lock, pt))
                                        {
                                            s_chk_go_right = true;
                                            break;
                                        }
                                    }
                                    if (rgt.Length > 0 && CplArray.Contains(rgt, new int[] { new_key_left, new_key_sill }) && !s_chk_go_right)
                                    {
                                        chk_move = true;
                                    }
                                    int[][] up_vor = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver + 1), lock1);
                                    foreach (int[] pt in up_vor)
                                    {
                                        if (CplArray.Contains(s_lock, pt))
                                        {
                                            s_chk_go_up = true;
                                            break;
                                        }
                                    }
                                    if (up_vor.Length > 0 && CplArray.Contains(up_vor, new int[] { new_key_left, new_key_sill }) && !s_chk_go_up)
                                    {
                                        chk_add_ver = true;
                                    }
                                    if (new_key_left == act_field_left + act_field_hor && new_key_sill == act_field_sill + act_field_ver)
                                    {
                                        chk_add_hor = CplArray.SetSect(up, s_lock).Length > 0 ? false : true;
                                    }
                                    // The bar check for one more column runs when up shares
                                    // nothing with get_occ.
                                    if (CplArray.SetSect(up, get_occ).Length > 0 ? false : true)
                                    {
                                        ki_redundant = cpl_front_chk_bar_redundant(dta, "HEADWALL", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver);
                                    }

                                    // 4 for passing both create checks, plus 2 for ki_redundant
                                    // and 1 for ki_chk_rem; otherwise 3, 2, 1 or -1.
                                    if (s_chk_add && s_blk_add)
                                    {
                                        elem_flag = ki_redundant ? (ki_chk_rem ? 7 : 6) : (ki_chk_rem ? 5 : 4);
                                    }                                    
                                    else
                                    {
                                        elem_flag = ki_redundant ? (ki_chk_rem ? 3 : 2) : (ki_chk_rem ? 1 : -1);
                                    }
                                    ret_inp_lstBox = -1;
                                    if (InputBox("ATHENA", ref ret_inp_lstBox, elem_flag) == System.Windows.Forms.DialogResult.OK)
                                    {
                                        popup = true;
                                    }
                                }
                                else if (act_field_dta != null)
                                {   
                                    // Unlike KNEWALL, this path keeps ki_chk_rem: 5 or 4 when both
                                    // create checks pass, else 1 or -1.
                                    elem_flag = s_chk_add && s_blk_add ? (ki_chk_rem ? 5 : 4) : (ki_chk_rem ? 1 : -1);
                                    ret_inp_lstBox = -1;
                                    if (InputBox("ATHENA", ref ret_inp_lstBox, elem_flag) == System.Windows.Forms.DialogResult.OK)
                                    {
                                        popup = true;
                                    }
                                }
                                else
                                {
                                    // No current HEADWALL: a new one is created at once, stored at
                                    // SILL 0 of the clicked column.
                                    popup = true;
                                    ret_inp_lstBox = 0;
                                }
                            }
                            else if (field_transom > new_key_sill)
                            {
                                // Clicks on rows below the transom row can only grow the current
                                // HEADWALL; a click outside the diagonal growth set is refused.
                                int[][] up = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver + 1), lock1);
                                if (up.Length > 0 && CplArray.Contains(up, new int[] { new_key_left, new_key_sill }))
                                {
                                    int active_field = int.MaxValue;
                                    if (Cpl_Net.Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref active_field))
                                    {
                                        int mul_nbr = 0;
                                        int tra_nbr = 0;
                                        dta.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mul_nbr);
                                        dta.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref tra_nbr);
                                        // The vertical span counts rows down from the transom row.
                                        // Example: TRANSOM INT NBR 3 and a click on row 2 give 3 -
                                        // 2 + 1 = 2 rows; the column span is the click column
                                        // minus LEFT plus one.
                                        int[][] elem_lst_below = cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, new_key_left - act_field_left + 1, tra_nbr - new_key_sill + 1);

                                        knewall_lst = new int[0][];
                                        knewall_chk = true;

                                        knewall_lst = cpl_front_elem_lst(dta, "KNEWALL");
                                        foreach (int[] cell in elem_lst_below)
                                        {
                                            // Those cells are shifted one row down and looked up
                                            // among the KNEWALL cells; a hit refuses the click.
                                            cell[1] = cell[1] - 1;
                                            if (CplArray.Contains(knewall_lst, cell))
                                            {
                                                knewall_chk = false;
                                            }
                                        }    
                                        if (!knewall_chk)
                                        {
                                            MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                        else
                                        {
                                            int[][] s_lock = cpl_front_cell_locked(dta);
                                            bool s_chk_go_right = false;
                                            bool s_chk_go_up = false;
                                            int[][] rgt = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor + 1, act_field_ver), lock1);                                            
                                            foreach (int[] pt in rgt)
                                            {
                                                if (CplArray.Contains(s_lock, pt))
                                                {
                                                    s_chk_go_right = true;
                                                    break;
                                                }
                                            }
                                            if (rgt.Length > 0 && CplArray.Contains(rgt, new int[] { new_key_left, new_key_sill }) && !s_chk_go_right)
                                            {
                                                chk_move = true;
                                            }
                                            int[][] up_vor = CplArray.SetDiff(cpl_front_cell_own(dta, act_class, act_field_left, act_field_sill, act_field_hor, act_field_ver + 1), lock1);
                                            foreach (int[] pt in up_vor)
                                            {
                                                if (CplArray.Contains(s_lock, pt))
                                                {
                                                    s_chk_go_up = true;
                                                    break;
                                                }
                                            }
                                            if (up_vor.Length > 0 && CplArray.Contains(up_vor, new int[] { new_key_left, new_key_sill }) && !s_chk_go_up)
                                            {
                                                chk_add_ver = true;
                                            }
                                            // The diagonal test uses the downward row count: with
                                            // TRANSOM INT NBR 3, SILL 0 and VER 1, a click on row
                                            // 2 gives 3 - 2 = 1, matching SILL plus VER.
                                            if (new_key_left == act_field_left + act_field_hor && tra_nbr - new_key_sill == act_field_sill + act_field_ver)
                                            {
                                                chk_add_hor = CplArray.SetSect(up, s_lock).Length > 0 ? false : true;
                                            }

                                            bool redundant = false;
                                            if (chk_add_hor)
                                            {
                                                redundant = cpl_front_chk_bar_redundant(dta, "HEADWALL", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver + 1);
                                            }
                                            else if (chk_add_ver)
                                            {
                                                redundant = cpl_front_chk_bar_redundant(dta, "HEADWALL", act_field_left, act_field_sill, hor0: act_field_hor, ver0: act_field_ver + 1);
                                            }
                                            else if (chk_move)
                                            {
                                                redundant = cpl_front_chk_bar_redundant(dta, "HEADWALL", act_field_left, act_field_sill, hor0: act_field_hor + 1, ver0: act_field_ver);
                                            }
                                            cpl_front_chk_bar_redundant(dta, act_class, new_key_left, new_key_sill);
                                            if (chk_move || chk_add_ver || chk_add_hor)
                                            {                                                
                                                // Same edge limits as for KNEWALL, against MULLION
                                                // INT NBR and TRANSOM INT NBR.
                                                if (act_field_hor == mul_nbr && chk_move || act_field_ver == tra_nbr && chk_add_ver || chk_add_hor && (act_field_hor == mul_nbr || act_field_ver == tra_nbr))
                                                {
                                                    knewall_chk = false;
                                                }
                                                if (!knewall_chk)
                                                {
                                                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                }
                                                else if (redundant)
                                                {
                                                    // An allowed growth with a passing bar check opens
                                                    // InputBox with flag 2; a failing bar check does
                                                    // nothing.
                                                    ret_inp_lstBox = -1;
                                                    if (InputBox("ATHENA", ref ret_inp_lstBox, 2) == System.Windows.Forms.DialogResult.OK)
                                                    {
                                                        popup = true;
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(Cpl_Net.Main.getMsg("ATH_FRONT_CS_005", "Unzulässig"), "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }
                        if (popup)
                        {
                            if (ret_inp_lstBox == 0)
                            {
                                // New HEADWALL entries use SILL 0 and the clicked column, with a 1
                                // by 1 span.
                                dta.lobjSet(new object[] { act_class, new_key_left, 0, "HOR" }, 1);
                                dta.lobjSet(new object[] { act_class, new_key_left, 0, "VER" }, 1);
                                int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, 0);
                                Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);

                                ath_front_field_defaults();
                            }
                            else if (ret_inp_lstBox == 1)
                            {
                                // Growth is applied in diagonal, column, row order, under the
                                // stored SILL of the current HEADWALL.
                                if (chk_add_hor)
                                {
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "HOR" }, act_field_hor + 1);
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "VER" }, act_field_ver + 1);
                                }
                                else if (chk_move)
                                {
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "HOR" }, act_field_hor + 1);
                                }
                                else if (chk_add_ver)
                                {
                                    dta.lobjSet(new object[] { act_class, act_field_left, act_field_sill, "VER" }, act_field_ver + 1);
                                }
                                ath_front_field_defaults();
                            }
                            else if (ret_inp_lstBox == 2)
                            {
                                // The move removes the old HEADWALL key and stores the saved data
                                // at SILL 0 of the clicked column, which becomes current.
                                dta.lobjSet(new object[] { "HEADWALL", act_field_left, act_field_sill }, null);
                                k = new Cpl_Net.DataKey();
                                k.set(new object[] { "HEADWALL", new_key_left, 0 });
                                if (act_field_dta != null)
                                {
                                    dta.set(k, act_field_dta);
                                }
                                int new_act_field = cpl_front_field_act(dta, act_class, new_key_left, 0);
                                Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "ACT_FIELD" }, new_act_field);
                                ath_front_field_defaults();
                            }
                        }
                    }
                }
                // Focus returns to the image after any img outcome.
                displayImage1.Focus();

            }
            // Closes the FRONT view for every key once the guard has passed, whether or not
            // editObj opened it.
            DtaFilePointer.close(ref dta);
        }
    }
}
