/*
 * Refreshes the field section of the front dialog from the edited FRONT object. It opens that
 * object's data, reads the active field class (FIELD, KNEWALL or HEADWALL) and the stored active
 * field id from the config, and picks a valid field from the class's list. It then loads that
 * field's position and flags, fills the shared text boxes, check boxes and infill or frame
 * controls, and shows a status marker for the chosen class. Finally it redraws the front image,
 * closes the data pointer and enables the class popups according to the grid size.
 * m_defaults_is_running is true for the whole refresh, and m_elemValid is read after the redraw.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Color = System.Drawing.Color;
using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;
using SolriNia.Dialoge;
using LanlaVo;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// Rebuilds every field-related control from stored data. The order of steps matters: the
        /// active id must be settled before the field item is read, and the data pointer stays open
        /// until after the image call near the end, because the infill branch may write into it.
        /// </summary>
        private void ath_front_field_defaults()
        {
            // Set first and cleared only as the very last step, so it is true for every control
            // change made in this method.
            m_defaults_is_running = true;
            object[] lvar_CplDcl_arg2 = null;
            Ename lvar_Ename = new Ename();
            // lvar_OBJ is a fresh, unopened pointer. It is replaced by an opened read-write
            // pointer only when Main.editObj yields an Ename for "FRONT". Every later data call
            // goes through this one pointer.
            DtaFilePointer lvar_OBJ = new DtaFilePointer();
            if (Main.editObj(ref lvar_Ename, "FRONT"))
            {
                lvar_OBJ = DtaFilePointer.open(DtaType.kDbDir, DtaFilePointer.kReadWrite, lvar_Ename,
                                               null);
            }

            // The field class is stored in the config under "*FRONT*" / "FIELD_CLASS". lvar_modus
            // starts empty, and that value reaches the default branch of the switch below.
            lvar_CplDcl_arg2 = new object[] { "*FRONT*", "FIELD_CLASS" };
            string lvar_modus = "";
            Main.cfgGet(lvar_CplDcl_arg2, ref lvar_modus);
            // Each class opens its own popup section. FIELD opens Check5, KNEWALL opens Check7 and
            // HEADWALL opens Check6; any other value, including empty, closes them all.
            switch (lvar_modus)
            {
                case "FIELD":
                    athFlowLayoutForPopup3.UpdateView(athModalPopup_Check5);
                    break;
                case "KNEWALL":
                    athFlowLayoutForPopup3.UpdateView(athModalPopup_Check7);
                    break;
                case "HEADWALL":
                    athFlowLayoutForPopup3.UpdateView(athModalPopup_Check6);
                    break;
                default:
                    athFlowLayoutForPopup3.CloseAll();
                    break;
            }

            // The field list for the current class, keyed by field id; its keys decide which id
            // can be active.
            DataItem lvar_dimElemLst = cpl_front_field_lst(lvar_OBJ, lvar_modus);
            // int.MaxValue marks "no active field". The same sentinel is tested before the id is
            // saved back and again when the image arguments are built.
            int lvar_act_id = int.MaxValue;
            lvar_CplDcl_arg2 = new object[] { "*FRONT*", "ACT_FIELD" };
            Main.cfgGet(lvar_CplDcl_arg2, ref lvar_act_id);
            object[] keyList = new object[0];
            if (lvar_dimElemLst != null)
            {
                lvar_dimElemLst.getKeyList(ref keyList);
            }

            // If the stored id is not among the keys, the first key is used. Example: keys {3, 7}
            // with stored id 5 gives 3. With no keys the stored value, or the sentinel, is kept.
            if (keyList.Length > 0 && CplArray.Contains(keyList, (object)lvar_act_id) == false)
            {
                lvar_act_id = (int)keyList[0];
            }

            DataItem lvar_elemItem = new DataItem();
            DataKey lvar_key = new DataKey();
            lvar_key.set(lvar_act_id);
            // When no item exists for the id, an empty DataItem stands in. The reads below then
            // keep their 0/false defaults, and lvar_elemItemAvailable = false sends the control
            // setup into the branch that clears and disables everything.
            lvar_elemItem = lvar_dimElemLst.get(lvar_key);
            bool lvar_elemItemAvailable = true;
            if (lvar_elemItem == null)
            {
                lvar_elemItem = new DataItem();
                lvar_elemItemAvailable = false;
            }

            // Transoms and mullions are handled before the field values are read and before the
            // controls are filled.
            ath_front_field_transoms(lvar_OBJ);
            ath_front_field_mullions(lvar_OBJ);
            
            // LEFT and SILL address the field's entries under "FIELD", LEFT, SILL. SILL + VER is
            // compared with the row count to tell whether the field reaches the top row, and HOR >
            // 1 gates the transom control.
            int lvar_left = 0;
            lvar_elemItem.get("LEFT", ref lvar_left);
            int lvar_sill = 0;
            lvar_elemItem.get("SILL", ref lvar_sill);
            int lvar_hor = 0;
            lvar_elemItem.get("HOR", ref lvar_hor);
            int lvar_ver = 0;
            lvar_elemItem.get("VER", ref lvar_ver);

            bool lvar_is_sill = false;
            lvar_elemItem.get("IS_SILL", ref lvar_is_sill);
            bool lvar_is_head = false;
            lvar_elemItem.get("IS_HEAD", ref lvar_is_head);
            bool lvar_is_transom_cont = false;

            // IS_TRANSOM_CONT is read as an int; any nonzero value counts as set.
            int intWert = 0;
            if (lvar_elemItem.get("IS_TRANSOM_CONT", ref intWert) && intWert != 0)
            {
                lvar_is_transom_cont = true;
            }

            // IS_EXTEND and IS_EXTEND_FULL are read straight into their bools by the get calls.
            bool lvar_is_extend = false;
            intWert = 0;
            if (lvar_elemItem.get("IS_EXTEND", ref lvar_is_extend) && intWert == 1)
            {
                lvar_is_extend = true;
            }

            bool lvar_is_extend_full = false;
            intWert = 0;
            if (lvar_elemItem.get("IS_EXTEND_FULL", ref lvar_is_extend_full) && intWert == 1)
            {
                lvar_is_extend_full = true;
            }

            bool lvar_receptor_sill_nbr = false;
            intWert = 0;
            // The receptor flag counts only when RECEPTOR/SILL/NBR exists and equals exactly 1. It
            // gates chk_is_extend_full further down.
            if (lvar_OBJ.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref intWert) && intWert == 1)
            {
                lvar_receptor_sill_nbr = true;
            }

            // Stores the id actually used, possibly the fallback first key, so the next refresh
            // starts from it. The sentinel is never written.
            if (lvar_act_id != int.MaxValue)
            {
                lvar_CplDcl_arg2 = new object[] { "*FRONT*", "ACT_FIELD" };
                Main.cfgSet(lvar_CplDcl_arg2, lvar_act_id);
            }

            // Each class check box is ticked when lobjDir finds at least one entry under that
            // class key. Both a null result and an empty one leave it unticked.
            lvar_key = new DataKey();
            lvar_key.set(new object[] { "FIELD" });
            object[] lvar_PLST = Main.lobjDir(lvar_OBJ, lvar_key);
            athModalPopup_Check5.InternalCheckBox.Checked =
                (lvar_PLST != null && lvar_PLST.Length > 0);
            lvar_key = new DataKey();
            lvar_key.set(new object[] { "KNEWALL" });
            lvar_PLST = Main.lobjDir(lvar_OBJ, lvar_key);
            athModalPopup_Check7.InternalCheckBox.Checked =
                (lvar_PLST != null && lvar_PLST.Length > 0);
            lvar_key = new DataKey();
            lvar_key.set(new object[] { "HEADWALL" });
            lvar_PLST = Main.lobjDir(lvar_OBJ, lvar_key);
            athModalPopup_Check6.InternalCheckBox.Checked =
                (lvar_PLST != null && lvar_PLST.Length > 0);

            // Row and column counts are the interior transom and mullion counts plus one. Example:
            // 2 interior mullions give 3 columns; a missing key leaves 0 and gives 1.
            int lvar_max_col = 0;
            int lvar_max_row = 0;
            lvar_OBJ.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref lvar_max_col);
            lvar_max_col++;
            lvar_OBJ.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref lvar_max_row);
            lvar_max_row++;

            if (lvar_elemItemAvailable == true)
            {
                // The same HOR and VER values go into the text boxes of all three class panels.
                tb_hor_field.setVal(lvar_hor);
                tb_hor_knewall.setVal(lvar_hor);
                tb_hor_headwall.setVal(lvar_hor);
                tb_hor_field.Enabled = true;
                tb_hor_knewall.Enabled = true;
                tb_hor_headwall.Enabled = true;

                tb_ver_field.setVal(lvar_ver);
                tb_ver_knewall.setVal(lvar_ver);
                tb_ver_headwall.setVal(lvar_ver);
                tb_ver_field.Enabled = true;
                tb_ver_knewall.Enabled = true;
                tb_ver_headwall.Enabled = true;

                chk_is_head.Checked = lvar_is_head;
                // Head is offered only when the field ends at the top row. Example: max_row 3,
                // sill 1, ver 2 gives 3 - 3 = 0, so the box is enabled.
                chk_is_head.Enabled = (lvar_max_row - (lvar_sill + lvar_ver) == 0);

                chk_is_sill.Checked = lvar_is_sill;
                // Sill is offered only for fields starting on row 0.
                chk_is_sill.Enabled = (lvar_sill == 0);

                chk_is_extend.Checked = lvar_is_extend;
                chk_is_extend.Enabled = (lvar_sill == 0);
                // A ticked extend forces sill off and disables it. Otherwise sill is re-enabled on
                // row 0, restoring what the line above set.
                if (lvar_is_extend == true)
                {
                    chk_is_sill.Checked = false;
                    chk_is_sill.Enabled = false;
                }
                else if (lvar_sill == 0)
                {
                    chk_is_sill.Enabled = true;
                }

                chk_is_extend_full.Checked = lvar_is_extend_full;
                // Extend-full needs both a ticked extend flag and the receptor flag read earlier.
                chk_is_extend_full.Enabled = (lvar_is_extend != false
                                              && lvar_receptor_sill_nbr);
                btn_rem_field.Enabled = true;
                btn_rem_knewall.Enabled = true;
                btn_rem_headwall.Enabled = true;

                // Frame controls are turned off in KNEWALL mode. The infill, frame and empty
                // branches below set them again, so this value holds only until then.
                chk_is_frame.Enabled = (lvar_modus != "KNEWALL");
                btn_frame_edit.Enabled = (lvar_modus != "KNEWALL");
                chk_is_transom_cont.Checked = lvar_is_transom_cont;
                chk_is_transom_cont.Enabled = (1 < lvar_hor);

                // The field's INFILL and FRAME sub-entries share the "FIELD", LEFT, SILL prefix. A
                // null pointer leaves both null.
                lvar_key = new DataKey();
                lvar_key.set(new object[] { "FIELD", lvar_left, lvar_sill, "INFILL" });
                DataItem lvar_infill_field_item = null;
                if (lvar_OBJ != null)
                {
                    lvar_infill_field_item = lvar_OBJ.get(lvar_key);
                }

                lvar_key = new DataKey();
                lvar_key.set(new object[] { "FIELD", lvar_left, lvar_sill, "FRAME" });
                DataItem lvar_frame_field_item = null;
                if (lvar_OBJ != null)
                {
                    lvar_frame_field_item = lvar_OBJ.get(lvar_key);
                }

                // True when the field has neither an INFILL nor a FRAME entry. In that case
                // btn_multiple and btn_rem_group are disabled below.
                bool lvar_group_field = (lvar_infill_field_item == null
                                         && lvar_frame_field_item == null);

                cb_infill_txt.Items.Clear();
                // The combo items come from the infill text list, sorted with the default string
                // comparer, so "10" sorts before "2". The sorted array is also used later to find
                // the selected index.
                string[] arr_txt_lst =
                    cpl_front_infill_txt_lst(lvar_OBJ, cpl_front_infill_frame_lst(lvar_OBJ, "INFILL"));
                if (arr_txt_lst != null && arr_txt_lst.Length > 0)
                {
                    Array.Sort(arr_txt_lst);
                }

                foreach (string lvar_txt in arr_txt_lst)
                {
                    cb_infill_txt.Items.Add(lvar_txt);
                }

                // btn_multiple additionally needs cpl_front_updateable_fields to report true for
                // the object.
                btn_multiple.Enabled = ((lvar_group_field == false)
                                        && (cpl_front_updateable_fields(lvar_OBJ)));
                btn_rem_group.Enabled = (lvar_group_field == false);

                // The three cases are exclusive and tested in order, so a field holding both
                // INFILL and FRAME entries is shown as infill.
                if (lvar_infill_field_item != null)
                {
                    // => INFILL
                    chk_is_frame.Enabled = false;
                    chk_is_frame.Checked = false;
                    btn_frame_edit.Enabled = false;
                    lbl_frame_label.Text = "";
                    chk_is_infill.Enabled = true;
                    chk_is_infill.Checked = true;
                    cb_infill_txt.Enabled = true;

                    // Path of the infill name stored under the field.
                    lvar_CplDcl_arg2 = new object[]
                                           {
                                                   "FIELD", lvar_left, lvar_sill, "INFILL", "NAME"
                                           };
                    string lvar_txt = "";
                    // When no name is stored, one is chosen and written back into the object
                    // through the read-write pointer: the first infill text if that is non-empty,
                    // otherwise "1". This refresh can therefore change the data.
                    if (lvar_OBJ.lobjGet(lvar_CplDcl_arg2, ref lvar_txt) == false)
                    {
                        if (cpl_front_infill_frame_lst(lvar_OBJ, "INFILL") != null)
                        {
                            lvar_txt =
                                cpl_front_first_infill_txt(lvar_OBJ,
                                                                   cpl_front_infill_frame_lst(lvar_OBJ, "INFILL"));
                        }

                        if (lvar_txt.Length > 0)
                        {
                            lvar_OBJ.lobjSet(lvar_CplDcl_arg2, lvar_txt);
                        }
                        else
                        {
                            lvar_OBJ.lobjSet(lvar_CplDcl_arg2, "1");
                            lvar_txt = "1";
                        }
                    }

                    // A name present in the sorted list is selected by index; any other name is
                    // shown as free text in the combo.
                    if (CplArray.Contains(arr_txt_lst, lvar_txt))
                    {
                        cb_infill_txt.SelectedIndex = CplArray.IndexOf(arr_txt_lst, lvar_txt);
                    }
                    else
                    {
                        cb_infill_txt.Text = lvar_txt;
                    }

                    chk_is_head.Enabled = (lvar_max_row - (lvar_sill + lvar_ver) == 0);
                    chk_is_sill.Enabled = (lvar_sill == 0);
                    chk_is_transom_cont.Enabled = (1 < lvar_hor);
                    Ename lvar_infill_Ename = new Ename();
                    // When the infill entry carries an OBJ Ename, that object is opened for its
                    // label and panel image. The display list is cleared before adding, so images
                    // do not stack up. The object is closed right after the zoom.
                    bool lvar_infill_def = lvar_infill_field_item.get("OBJ", ref lvar_infill_Ename);
                    if (lvar_infill_def == true)
                    {
                        DtaFilePointer lvar_OBJ_infill = new DtaFilePointer();
                        lvar_OBJ_infill = DtaFilePointer.open(DtaType.kDbDir, DtaFilePointer.kReadWrite,
                                                              lvar_infill_Ename, null);
                        lbl_infill_label.Text = Main.lobjLabel(lvar_infill_Ename, "-1");

                        dp_infill_img.Visible = true;

                        dp_infill_img.gdx().clear();
                        dp_infill_img.gdx().AddDisplayList(Main.gdx_image_panel(lvar_OBJ_infill, null));
                        dp_infill_img.zoomExtents();

                        DtaFilePointer.close(ref lvar_OBJ_infill);
                    }
                    else
                    {
                        lbl_infill_label.Text = "";
                        dp_infill_img.Visible = false;
                    }
                }
                else if (lvar_frame_field_item != null)
                {
                    // => FRAME
                    chk_is_frame.Checked = true;
                    Ename lvar_def_Ename = new Ename();
                    // The frame definition is looked up by the Ename under FRAME/NAME. Without
                    // one, the label falls back to Ath.ObjLabel on the frame entry.
                    bool lvar_FRAME = lvar_OBJ.get(new object[] { "FIELD", lvar_left, lvar_sill, "FRAME", "NAME" },
                                                   ref lvar_def_Ename);
                    if (lvar_FRAME == true)
                    {
                        DtaFilePointer lvar_OBJ_frame = DtaFilePointer.open(DtaType.kDbDir, DtaFilePointer.kReadWrite,
                                                             lvar_def_Ename, null);
                        // NAME, ORDER and LABEL are read from the definition's "" entry, and LABEL
                        // is passed through Main.bezGet. The definition is closed before the label
                        // is built.
                        string lvar_profil_chart = "";
                        lvar_OBJ_frame.get(new object[] { "", "NAME" }, ref lvar_profil_chart);
                        string lvar_profil_order = "";
                        lvar_OBJ_frame.get(new object[] { "", "ORDER" }, ref lvar_profil_order);
                        string lvar_raw_txt = "";
                        lvar_OBJ_frame.get(new object[] { "", "LABEL" }, ref lvar_raw_txt);
                        lvar_raw_txt = Main.bezGet(lvar_raw_txt, "-1");
                        DtaFilePointer.close(ref lvar_OBJ_frame);
                        // Non-empty parts are joined, each followed by a space. Example: chart
                        // "A", empty order and label "B" give "A B ".
                        lbl_frame_label.Text =
                            (lvar_profil_chart.Length > 0 ? (lvar_profil_chart + " ") : "")
                            + (lvar_profil_order.Length > 0 ? (lvar_profil_order + " ") : "")
                            + (lvar_raw_txt.Length > 0 ? (lvar_raw_txt + " ") : "");
                    }
                    else
                    {
                        lbl_frame_label.Text = Ath.ObjLabel(lvar_frame_field_item);
                    }

                    // A frame field allows frame editing and blocks the infill controls, clearing
                    // their text and image.
                    btn_frame_edit.Enabled = true;
                    chk_is_infill.Enabled = false;
                    chk_is_infill.Checked = false;
                    cb_infill_txt.Enabled = false;
                    cb_infill_txt.Text = "";
                    lbl_infill_label.Text = "";
                    dp_infill_img.Visible = false;
                }
                else
                {
                    // => LEER
                    chk_is_frame.Enabled = true;
                    // An empty field lets the user tick frame or infill. The infill combo stays
                    // disabled until the field holds an infill.
                    chk_is_frame.Checked = false;
                    btn_frame_edit.Enabled = false;
                    lbl_frame_label.Text = "";
                    chk_is_infill.Enabled = true;
                    chk_is_infill.Checked = false;
                    cb_infill_txt.Text = "";
                    cb_infill_txt.Enabled = false;
                    lbl_infill_label.Text = "";
                    dp_infill_img.Visible = false;
                }
            }
            else
            {
                // No valid active field, so every field control is blanked and disabled.
                tb_hor_field.Text = "";
                tb_hor_knewall.Text = "";
                tb_hor_headwall.Text = "";
                tb_hor_field.Enabled = false;
                tb_hor_knewall.Enabled = false;
                tb_hor_headwall.Enabled = false;
                tb_ver_field.Text = "";
                tb_ver_headwall.Text = "";
                tb_ver_knewall.Text = "";
                tb_ver_field.Enabled = false;
                tb_ver_headwall.Enabled = false;
                tb_ver_knewall.Enabled = false;
                chk_is_head.Checked = false;
                chk_is_head.Enabled = false;
                chk_is_sill.Checked = false;
                chk_is_sill.Enabled = false;
                btn_rem_field.Enabled = false;
                btn_rem_knewall.Enabled = false;
                btn_rem_headwall.Enabled = false;
                chk_is_extend.Checked = false;
                chk_is_extend.Enabled = false;
                chk_is_extend_full.Checked = false;
                chk_is_extend_full.Enabled = false;
                chk_is_transom_cont.Checked = false;
                chk_is_transom_cont.Enabled = false;
                btn_multiple.Enabled = false;
                btn_rem_group.Enabled = false;
                chk_is_infill.Checked = false;
                chk_is_infill.Enabled = false;
                cb_infill_txt.Text = "";
                cb_infill_txt.Enabled = false;
                lbl_infill_label.Text = "";
                dp_infill_img.Visible = false;
                chk_is_frame.Checked = false;
                chk_is_frame.Enabled = false;
                btn_frame_edit.Enabled = false;
                lbl_frame_label.Text = "";
            }

            // Only the panel of the current class gets a status marker. A null directory result
            // shows the lime framed prompt. Otherwise cpl_front_field_chk decides between the
            // attention image and a hidden marker.
            if (lvar_modus == "FIELD")
            {
                lvar_key = new DataKey();
                lvar_key.set(new object[] { "FIELD" });
                lvar_PLST = Main.lobjDir(lvar_OBJ, lvar_key);
                if (lvar_PLST == null)
                {
                    pb_field.Visible = true;
                    pb_field.Image = null;
                    pb_field.BackColor = Color.Lime;
                    pb_field.BorderStyle = BorderStyle.FixedSingle;
                    lbl_field_msg_field.Text = Main.getMsg("ATH_FRONT_164", "Feld in Ansicht wählen");
                }
                else
                {
                    // A "HOR" tag wins over "VER". If the check result holds neither tag, the
                    // message label keeps its previous text.
                    if (cpl_front_field_chk(lvar_OBJ, lvar_left, lvar_sill, lvar_hor, lvar_ver).Length > 0)
                    {
                        string[] eb = cpl_front_field_chk(lvar_OBJ, lvar_left, lvar_sill, lvar_hor, lvar_ver);
                        pb_field.Visible = true;
                        pb_field.Image = Properties.Resources.attention;
                        pb_field.BackColor = Color.Transparent;
                        pb_field.BorderStyle = BorderStyle.None;
                        if (eb.Length > 0 && Array.IndexOf(eb, "HOR") != -1)
                        {
                            lbl_field_msg_field.Text = Main.getMsg("ATH_FRONT_145", "Anzahl horizontal zu gross");
                        }
                        else
                        {
                            if (eb.Length > 0 && Array.IndexOf(eb, "VER") != -1)
                            {
                                lbl_field_msg_field.Text = Main.getMsg("ATH_FRONT_146", "Anzahl vertikal zu gross");
                            }
                        }
                    }
                    else
                    {
                        pb_field.Visible = false;
                        lbl_field_msg_field.Text = "";
                    }
                }
            }
            else if (lvar_modus == "KNEWALL")
            {
                // Sonderfall: kein KNEWALL unter HEAD
                int[][] lvar_knewall_cells =
                    cpl_front_cell_own(lvar_OBJ, lvar_modus, lvar_left, lvar_sill, lvar_hor, lvar_ver);
                int[][] lvar_headwall_cells = new int[0][];
                bool lvar_knewall_ok = true;
                lvar_headwall_cells = cpl_front_elem_lst(lvar_OBJ, "HEADWALL");
                // lvar_cell_bot refers to the same array as the loop entry, so the increment also
                // changes the entry inside lvar_knewall_cells. Each owned cell is matched, with
                // index 1 raised by one, against the HEADWALL cells. Example: [2, 1] is looked up
                // as [2, 2]; any match makes the field not allowed.
                foreach (int[] lvar_act_cell in lvar_knewall_cells)
                {
                    int[] lvar_cell_bot = lvar_act_cell;
                    lvar_cell_bot[1]++;
                    if (CplArray.Contains(lvar_headwall_cells, lvar_cell_bot))
                    {
                        lvar_knewall_ok = false;
                    }
                }

                // A VER span equal to the row count is never allowed for this class.
                if (lvar_ver == lvar_max_row)
                {
                    lvar_knewall_ok = false;
                }

                lvar_key = new DataKey();
                lvar_key.set(new object[] { "KNEWALL" });
                lvar_PLST = Main.lobjDir(lvar_OBJ, lvar_key);
                // Order of the status cases: no entries shows the prompt, then field-check errors,
                // then the full-height span, then the continuous test, then the neighbour result
                // from the loop above.
                if (lvar_PLST == null)
                {
                    pb_knewall.Visible = true;
                    pb_knewall.Image = null;
                    pb_knewall.BackColor = Color.Lime;
                    pb_knewall.BorderStyle = BorderStyle.FixedSingle;
                    lbl_field_msg_knewall.Text = Main.getMsg("ATH_FRONT_164", "Feld in Ansicht wählen");
                }
                else
                {
                    if (cpl_front_field_chk(lvar_OBJ, lvar_left, lvar_sill, lvar_hor, lvar_ver).Length > 0)
                    {
                        string[] eb = cpl_front_field_chk(lvar_OBJ, lvar_left, lvar_sill, lvar_hor, lvar_ver);
                        pb_knewall.Visible = true;
                        pb_knewall.Image = Properties.Resources.attention;
                        pb_knewall.BackColor = Color.Transparent;
                        pb_knewall.BorderStyle = BorderStyle.None;
                        if (eb.Length > 0 && Array.IndexOf(eb, "HOR") != -1)
                        {
                            lbl_field_msg_knewall.Text = Main.getMsg("ATH_FRONT_145", "Anzahl horizontal zu gross");
                        }
                        else
                        {
                            if (eb.Length > 0 && Array.IndexOf(eb, "VER") != -1)
                            {
                                lbl_field_msg_knewall.Text = Main.getMsg("ATH_FRONT_146", "Anzahl vertikal zu gross");
                            }
                        }
                    }
                    else if (lvar_ver == lvar_max_row)
                    {
                        pb_knewall.Visible = true;
                        pb_knewall.Image = Properties.Resources.attention;
                        pb_knewall.BackColor = Color.Transparent;
                        pb_knewall.BorderStyle = BorderStyle.None;
                        lbl_field_msg_knewall.Text = Main.getMsg("ATH_FRONT_CS_005", "Unzulässig");
                    }
                    else if (isKnewallContinuous(lvar_OBJ))
                    {
                        pb_knewall.Visible = true;
                        pb_knewall.Image = Properties.Resources.attention;
                        pb_knewall.BackColor = Color.Transparent;
                        pb_knewall.BorderStyle = BorderStyle.None;
                        lbl_field_msg_knewall.Text = Main.getMsg("ATH_FRONT_156",
                                                                 "Brüstung darf nicht durchlaufend sein!");
                    }
                    else
                    {
                        if (!lvar_knewall_ok)
                        {
                            pb_knewall.Visible = true;
                            pb_knewall.Image = Properties.Resources.attention;
                            pb_knewall.BackColor = Color.Transparent;
                            pb_knewall.BorderStyle = BorderStyle.None;
                            lbl_field_msg_knewall.Text = Main.getMsg("ATH_FRONT_CS_005", "Unzulässig");
                        }
                        else
                        {
                            pb_knewall.Visible = false;
                            lbl_field_msg_knewall.Text = "";
                        }
                    }
                }
            }
            else if (lvar_modus == "HEADWALL")
            {
                // Sonderfall: kein HEADWALL über KNEWALL
                int[][] lvar_headwall_cells =
                    cpl_front_cell_own(lvar_OBJ, lvar_modus, lvar_left, lvar_sill, lvar_hor, lvar_ver);
                int[][] lvar_knewall_cells = new int[0][];
                bool lvar_headwall_ok = true;
                lvar_knewall_cells = cpl_front_elem_lst(lvar_OBJ, "KNEWALL");
                // Mirror of the KNEWALL test: index 1 is lowered by one and matched against the
                // KNEWALL cells. Example: [2, 2] is looked up as [2, 1]. The shared array is
                // changed in place here as well.
                foreach (int[] lvar_act_cell in lvar_headwall_cells)
                {
                    int[] lvar_cell_bot = lvar_act_cell;
                    lvar_cell_bot[1]--;
                    if (CplArray.Contains(lvar_knewall_cells, lvar_cell_bot))
                    {
                        lvar_headwall_ok = false;
                    }
                }

                // As with KNEWALL, a span over all rows marks this field as not allowed.
                if (lvar_ver == lvar_max_row)
                {
                    lvar_headwall_ok = false;
                }

                lvar_key = new DataKey();
                lvar_key.set(new object[] { "HEADWALL" });
                lvar_PLST = Main.lobjDir(lvar_OBJ, lvar_key);
                if (lvar_PLST == null)
                {
                    pb_headwall.Visible = true;
                    pb_headwall.Image = null;
                    pb_headwall.BackColor = Color.Lime;
                    pb_headwall.BorderStyle = BorderStyle.FixedSingle;
                    lbl_field_msg_headwall.Text = Main.getMsg("ATH_FRONT_164", "Feld in Ansicht wählen");
                }
                else
                {
                    if (cpl_front_field_chk(lvar_OBJ, lvar_left, lvar_sill, lvar_hor, lvar_ver).Length > 0)
                    {
                        // The prompt text is set first and is replaced only when the check result
                        // carries "HOR" or "VER". With neither tag, the prompt stays beside the
                        // attention image.
                        lbl_field_msg_headwall.Text = Main.getMsg("ATH_FRONT_164", "Feld in Ansicht wählen");
                        string[] eb = cpl_front_field_chk(lvar_OBJ, lvar_left, lvar_sill, lvar_hor, lvar_ver);
                        pb_headwall.Visible = true;
                        pb_headwall.Image = Properties.Resources.attention;
                        pb_headwall.BackColor = Color.Transparent;
                        pb_headwall.BorderStyle = BorderStyle.None;
                        if (eb.Length > 0 && Array.IndexOf(eb, "HOR") != -1)
                        {
                            lbl_field_msg_headwall.Text = Main.getMsg("ATH_FRONT_145", "Anzahl horizontal zu gross");
                        }
                        else
                        {
                            if (eb.Length > 0 && Array.IndexOf(eb, "VER") != -1)
                            {
                                lbl_field_msg_headwall.Text = Main.getMsg("ATH_FRONT_146", "Anzahl vertikal zu gross");
                            }
                        }
                    }
                    else if (lvar_ver == lvar_max_row)
                    {
                        pb_headwall.Visible = true;
                        pb_headwall.Image = Properties.Resources.attention;
                        pb_headwall.BackColor = Color.Transparent;
                        pb_headwall.BorderStyle = BorderStyle.None;
                        lbl_field_msg_headwall.Text = Main.getMsg("ATH_FRONT_CS_005", "Unzulässig");
                    }
                    else if (isHeadwallContinuous(lvar_OBJ))
                    {
                        pb_headwall.Visible = true;
                        pb_headwall.Image = Properties.Resources.attention;
                        pb_headwall.BackColor = Color.Transparent;
                        pb_headwall.BorderStyle = BorderStyle.None;
                        lbl_field_msg_headwall.Text = Main.getMsg("ATH_FRONT_CS_004",
                                                                  "Kopfmauerwerk darf nicht durchlaufend sein!");
                    }
                    else
                    {
                        if (!lvar_headwall_ok)
                        {
                            pb_headwall.Visible = true;
                            pb_headwall.Image = Properties.Resources.attention;
                            pb_headwall.BackColor = Color.Transparent;
                            pb_headwall.BorderStyle = BorderStyle.None;
                            lbl_field_msg_headwall.Text = Main.getMsg("ATH_FRONT_CS_005", "Unzulässig");
                        }
                        else
                        {
                            pb_headwall.Visible = false;
                            lbl_field_msg_headwall.Text = "";
                        }
                    }
                }
            }

            // Arguments for the image call. An empty class and the "no field" sentinel are both
            // passed as null rather than as their raw values.
            DataItem lvar_CplDcl_arg1 = new DataItem();
            lvar_CplDcl_arg1.set("MODE", "FIELD");
            if (lvar_modus.Length > 0)
            {
                lvar_CplDcl_arg1.set("FIELD_CLASS", lvar_modus);
            }
            else
            {
                lvar_CplDcl_arg1.set("FIELD_CLASS", null);
            }

            if (lvar_act_id != int.MaxValue)
                lvar_CplDcl_arg1.set("ACT_FIELD", lvar_act_id);
            else
                lvar_CplDcl_arg1.set("ACT_FIELD", null);

            // The image is drawn while lvar_OBJ is still open. m_elemValid is read right after
            // this call to pick the contour message.
            cpl_dcl_image_front1(lvar_OBJ, lvar_CplDcl_arg1);
            if (m_elemValid == false)
            {
                lbl_error.Text = Main.getMsg("ATH_ELEM013", "Kontur zu klein");
            }
            else
            {
                lbl_error.Text = "";
            }

            // All reads, and the possible write of the infill name, have happened by now. Any new
            // use of lvar_OBJ must come before this close.
            DtaFilePointer.close(ref lvar_OBJ);

            // With only one column or one row, only the FIELD popup stays enabled. Example: no
            // interior mullions gives lvar_max_col = 1.
            if (lvar_max_col == 1 || lvar_max_row == 1)
            {
                athModalPopup_Check5.Enabled = true;
                athModalPopup_Check7.Enabled = false;
                athModalPopup_Check6.Enabled = false;
            }
            else
            {
                athModalPopup_Check5.Enabled = true;
                athModalPopup_Check7.Enabled = true;
                athModalPopup_Check6.Enabled = true;
            }

            // Cleared only after the popup states are set, so those changes also fall inside the
            // running phase.
            this.m_defaults_is_running = false;
        }
    }
}
