/*
 * Routes the front dialog's control events to a set of section action methods: popup checks, rough
 * opening, division, gap, receptor, splice, mullion and transom. Each method receives a string key
 * naming what changed. Text boxes dispatch from Validating only when their Modified flag is set,
 * while check boxes, buttons, combo boxes and menu items dispatch on every event. Before
 * dispatching, several handlers store context in shared state: m_curRow for the affected row,
 * m_chkState for an edited check cell, m_trigger for how a lock was requested, and the ACT
 * configuration entry for the active mullion or transom row. The flags rowChanged and
 * m_dist_lst_is_running are raised around some dispatches, and some RowEnter handlers return early
 * on rowChanged or m_dist_defaults_is_running.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// Each popup's internal button and internal check box share a section name. A button click
        /// sends the bare name ("receptor"), and a check box change sends the same name with an is_
        /// prefix ("is_receptor").
        /// </summary>
        private void athModalPopup_Check8_InternalButton_Click(object sender, EventArgs e) {
            ath_front_main_action0("receptor");
        }

        private void athModalPopup_Check2_InternalButton_Click(object sender, EventArgs e) {
            ath_front_main_action0("splice");
        }

        /// <summary>
        /// Only the check box of this popup is wired here, and it sends "is_gap".
        /// </summary>
        private void athModalPopup_Check1_InternalCheckBox_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_action0("is_gap");
        }

        private void athModalPopup_Check2_InternalCheckBox_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_action0("is_splice");
        }

        private void athModalPopup_Check8_InternalCheckBox_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_action0("is_receptor");
        }

        /// <summary>
        /// The rough-opening handlers pass their keys exactly as written, so a key changed here
        /// must match the spelling that ath_front_main_rough_action compares against. Pick buttons
        /// dispatch on every click, with no state passed beyond the key.
        /// </summary>
        private void btn_width_pick_Click(object sender, EventArgs e) {
            ath_front_main_rough_action("width_pick");
        }

        private void btn_height_pick_Click(object sender, EventArgs e) {
            ath_front_main_rough_action("heigth_pick");
        }

        /// <summary>
        /// CheckedChanged is raised when code sets Checked as well as when the user clicks, so the
        /// rough action also runs whenever the dialog changes this box itself.
        /// </summary>
        private void chk_is_left_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_rough_action("is_left");
        }

        private void btn_left_pick_Click(object sender, EventArgs e) {
            ath_front_main_rough_action("left_pick");
        }

        private void chk_is_right_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_rough_action("is_right");
        }

        private void btn_right_pick_Click(object sender, EventArgs e) {
            ath_front_main_rough_action("right_pick");
        }

        private void chk_is_ortho_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_rough_action("is_ortho");
        }

        private void chk_is_arch_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_rough_action("is_arch");
        }

        private void btn_arch_pick_Click(object sender, EventArgs e) {
            ath_front_main_rough_action("arch_pick");
        }

        /// <summary>
        /// Dispatches only when the box reports Modified, so tabbing through an unedited field
        /// triggers nothing. e.Cancel is never set, so focus always moves on. The sender is cast
        /// directly, so this handler may only be attached to cplTextBox controls; any other sender
        /// throws InvalidCastException.
        /// </summary>
        private void tb_rough_width_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_rough_action("rough_width");
        }

        private void tb_rough_height_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_rough_action("rough_height");
        }

        private void tb_rough_left_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_rough_action("rough_left");
        }

        private void tb_rough_right_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_rough_action("rough_right");
        }

        private void tb_rough_arch_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_rough_action("rough_arch");
        }


        /// <summary>
        /// Division section: the horizontal and vertical counts go to ath_front_main_div_action
        /// under the keys "hor_nbr" and "ver_nbr", with the same Modified guard as the rough
        /// fields.
        /// </summary>
        private void tb_hor_nbr_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_div_action("hor_nbr");
        }

        private void tb_ver_nbr_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_div_action("ver_nbr");
        }

        /// <summary>
        /// Head and sill settings form two parallel key sets (transom, continuous, inset_pick,
        /// inset, mitre_left, mitre_right) that differ only in their head_ or sill_ prefix.
        /// </summary>
        private void chk_head_transom_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_div_action("head_transom");
        }

        private void chk_head_continuous_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_div_action("head_continuous");
        }

        private void btn_head_inset_pick_Click(object sender, EventArgs e) {
            ath_front_main_div_action("head_inset_pick");
        }

        private void tb_head_inset_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_div_action("head_inset");
        }

        private void chk_head_mitre_left_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_div_action("head_mitre_left");
        }

        private void chk_head_mitre_right_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_div_action("head_mitre_right");
        }

        private void chk_sill_transom_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_div_action("sill_transom");
        }

        private void chk_sill_continuous_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_div_action("sill_continuous");
        }

        private void btn_sill_inset_pick_Click(object sender, EventArgs e) {
            ath_front_main_div_action("sill_inset_pick");
        }

        private void tb_sill_inset_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_div_action("sill_inset");
        }

        private void chk_sill_mitre_left_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_div_action("sill_mitre_left");
        }

        private void chk_sill_mitre_right_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_div_action("sill_mitre_right");
        }

        /// <summary>
        /// Gap section. The keys "left_pick" and "right_pick" are also sent by the rough section,
        /// but here they reach ath_front_main_gap_action. A key's meaning therefore depends on
        /// which dispatcher receives it.
        /// </summary>
        private void chk_gap_equal_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_gap_action("gap_equal");
        }

        private void btn_head_pick_Click(object sender, EventArgs e) {
            ath_front_main_gap_action("head_pick");
        }

        private void btn_sill_pick_Click(object sender, EventArgs e) {
            ath_front_main_gap_action("sill_pick");
        }

        private void btn_left_pick2_Click(object sender, EventArgs e) {
            ath_front_main_gap_action("left_pick");
        }

        private void btn_right_pick2_Click(object sender, EventArgs e) {
            ath_front_main_gap_action("right_pick");
        }

        private void tb_gap_head_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_gap_action("gap_head");
        }

        private void tb_gap_sill_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_gap_action("gap_sill");
        }

        private void tb_gap_left_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_gap_action("gap_left");
        }

        private void tb_gap_right_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_gap_action("gap_right");
        }

        /// <summary>
        /// Records the entered row in m_curRow and dispatches "types" to the receptor action, with
        /// rowChanged held true for the duration of the call.
        /// </summary>
        private void dgv_types_RowEnter(object sender, DataGridViewCellEventArgs e) {
            // Returns early while rowChanged is set. That is the case during this handler's own
            // dispatch and during dgv_types_CellEndEdit, so row entries raised while those calls
            // update the grid do not start a second "types" action.
            if (rowChanged) return;
            m_curRow = -1;
            m_curRow = e.RowIndex;
            rowChanged = true;
            ath_front_main_receptor_action("types");
            rowChanged = false;
        }

        /// <summary>
        /// Only edits in column 1 dispatch. The row selects the side: row 0 sends "is_head", 1
        /// "is_sill", 2 "is_left" and 3 "is_right". Rows above 3 and other columns dispatch
        /// nothing, but rowChanged is still raised and cleared.
        /// </summary>
        private void dgv_types_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            rowChanged = true;
            if (e.ColumnIndex == 1) {
                string service = "";
                Cpl_Net.Main.cfgGet(new object[] { "*FRONT*", "RECEPTOR" }, ref service);

                // The cell value is cast straight to bool, so column 1 must hold boolean check
                // values. The new state is stored in m_chkState before the call because the
                // dispatch key alone does not carry it.
                m_chkState = (bool) dgv_types.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (e.RowIndex == 0)
                    ath_front_main_receptor_action("is_head");
                else if (e.RowIndex == 1)
                    ath_front_main_receptor_action("is_sill");
                else if (e.RowIndex == 2)
                    ath_front_main_receptor_action("is_left");
                else if (e.RowIndex == 3)
                    ath_front_main_receptor_action("is_right");
            }
            rowChanged = false;
        }

        /// <summary>
        /// Receptor fields: "main_equal" is sent on every check change, and width, deduction, depth
        /// and over are sent only after an edit.
        /// </summary>
        private void chk_main_equal_CheckedChanged(object sender, EventArgs e) {
            ath_front_main_receptor_action("main_equal");
        }

        private void tb_width_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_receptor_action("width");
        }

        private void tb_deduction_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_receptor_action("deduction");
        }

        private void tb_depth_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_receptor_action("depth");
        }

        private void tb_over_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_main_receptor_action("over");
        }

        /// <summary>
        /// Captions are set each time the menu opens, by looking up a message key with
        /// Cpl_Net.Main.getMsg and passing German text as the second argument. The splice, head and
        /// sill menus each have a single remove item that shares key ATH_FRONT_141.
        /// </summary>
        private void context_splice_Opening(object sender, CancelEventArgs e) {
            context_splice_rem.Text = Cpl_Net.Main.getMsg("ATH_FRONT_141", "Entf");
        }

        private void context_head_Opening(object sender, CancelEventArgs e) {
            context_head_rem.Text = Cpl_Net.Main.getMsg("ATH_FRONT_141", "Entf");
        }

        private void context_sill_Opening(object sender, CancelEventArgs e) {
            context_sill_rem.Text = Cpl_Net.Main.getMsg("ATH_FRONT_141", "Entf");
        }

        /// <summary>
        /// Same pattern as the types grid, but with no early return on rowChanged. Every row entry
        /// dispatches "splice_lst", including entries raised while a splice action is running.
        /// </summary>
        private void dgv_splice_lst_RowEnter(object sender, DataGridViewCellEventArgs e) {
            m_curRow = -1;
            m_curRow = e.RowIndex;
            rowChanged = true;
            ath_front_main_splice_action("splice_lst");
            rowChanged = false;
        }

        /// <summary>
        /// Dispatches "splice_height" after an edit in any column, with rowChanged held true during
        /// the call so dgv_types_RowEnter ignores row entries raised meanwhile.
        /// </summary>
        private void dgv_splice_lst_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            rowChanged = true;
            ath_front_main_splice_action("splice_height");
            rowChanged = false;
        }

        /// <summary>
        /// Removal from the context menu takes the row of the grid's current cell. Removal by the
        /// grid itself arrives through RowsRemoved below. Both paths send "splice_rem", so the
        /// action runs whichever way the row disappears.
        /// </summary>
        private void context_splice_rem_Click(object sender, EventArgs e) {
            m_curRow = dgv_splice_lst.CurrentCell.RowIndex;
            ath_front_main_splice_action("splice_rem");
        }

        /// <summary>
        /// e.RowIndex is the index of the first removed row. When several rows go at once
        /// (e.RowCount &gt; 1), only that first index is recorded and one "splice_rem" dispatch is
        /// made.
        /// </summary>
        private void dgv_splice_lst_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
            m_curRow = e.RowIndex;
            ath_front_main_splice_action("splice_rem");
        }

        /// <summary>
        /// The head list mirrors the splice list: row entry sends "head_lst", an edit sends
        /// "head_dist", and both removal paths send "head_rem".
        /// </summary>
        private void dgv_head_lst_RowEnter(object sender, DataGridViewCellEventArgs e) {
            m_curRow = -1;
            m_curRow = e.RowIndex;
            rowChanged = true;
            ath_front_main_splice_action("head_lst");
            rowChanged = false;
        }

        private void dgv_head_lst_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            rowChanged = true;
            ath_front_main_splice_action("head_dist");
            rowChanged = false;
        }

        private void context_head_rem_Click(object sender, EventArgs e) {
            m_curRow = dgv_head_lst.CurrentCell.RowIndex;
            ath_front_main_splice_action("head_rem");
        }

        private void dgv_head_lst_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
            m_curRow = e.RowIndex;
            ath_front_main_splice_action("head_rem");
        }

        /// <summary>
        /// The sill list mirrors the head list with the sill_ keys ("sill_lst", "sill_dist",
        /// "sill_rem").
        /// </summary>
        private void dgv_sill_lst_RowEnter(object sender, DataGridViewCellEventArgs e) {
            m_curRow = -1;
            m_curRow = e.RowIndex;
            rowChanged = true;
            ath_front_main_splice_action("sill_lst");
            rowChanged = false;
        }

        private void dgv_sill_lst_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            rowChanged = true;
            ath_front_main_splice_action("sill_dist");
            rowChanged = false;
        }

        private void context_sill_rem_Click(object sender, EventArgs e) {
            m_curRow = dgv_sill_lst.CurrentCell.RowIndex;
            ath_front_main_splice_action("sill_rem");
        }

        private void dgv_sill_lst_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
            m_curRow = e.RowIndex;
            ath_front_main_splice_action("sill_rem");
        }

        /// <summary>
        /// Captions of the mullion distance-list menu. The pick item gets a trailing " &lt;", as do
        /// the pick items of the dlo and axis menus.
        /// </summary>
        private void context_dist_Opening(object sender, CancelEventArgs e) {
            context_dist_is_lock.Text = Cpl_Net.Main.getMsg("ATH_FRONT_122", "Sperren");
            context_dist_dist_pick.Text = Cpl_Net.Main.getMsg("ATH_FRONT_034", "Abstand") + " <";
            context_dist_axis_add.Text = Cpl_Net.Main.getMsg("ATH_FRONT_123", "Pfosten mittig hinzu");
            context_dist_equal_all.Text = Cpl_Net.Main.getMsg("ATH_FRONT_019", "Alle gleich");
            context_dist_unlock_all.Text = Cpl_Net.Main.getMsg("ATH_FRONT_121", "Alle entsperren");
        }

        /// <summary>
        /// Same layout as the distance menu, but the pick item uses the ATH_FRONT_113 caption
        /// instead of ATH_FRONT_034.
        /// </summary>
        private void context_dlo_Opening(object sender, CancelEventArgs e) {
            context_dlo_is_lock.Text = Cpl_Net.Main.getMsg("ATH_FRONT_122", "Sperren");
            context_dlo_dist_pick.Text = Cpl_Net.Main.getMsg("ATH_FRONT_113", "Lichte") + " <";
            context_dlo_axis_add.Text = Cpl_Net.Main.getMsg("ATH_FRONT_123", "Pfosten mittig hinzu");
            context_dlo_equal_all.Text = Cpl_Net.Main.getMsg("ATH_FRONT_019", "Alle gleich");
            context_dlo_unlock_all.Text = Cpl_Net.Main.getMsg("ATH_FRONT_121", "Alle entsperren");
        }

        /// <summary>
        /// The axis menu has a remove item (ATH_FRONT_120) in place of the add and equal-all items
        /// of the other two menus.
        /// </summary>
        private void context_axis_Opening(object sender, CancelEventArgs e) {
            context_axis_is_lock.Text = Cpl_Net.Main.getMsg("ATH_FRONT_122", "Sperren");
            context_axis_dist_pick.Text = Cpl_Net.Main.getMsg("ATH_FRONT_114", "Achsmaß") + " <";
            context_axis_axis_rem.Text = Cpl_Net.Main.getMsg("ATH_FRONT_120", "Entfernen");
            context_axis_unlock_all.Text = Cpl_Net.Main.getMsg("ATH_FRONT_121", "Alle entsperren");
        }

        /// <summary>
        /// Mullion property fields dispatch to ath_front_mullion_action with mullion_ keys. Edited
        /// text goes out only when Modified, and the type combo dispatches on every selection
        /// change.
        /// </summary>
        private void athModalPopup4_InternalButton_Click(object sender, EventArgs e) {
            ath_front_mullion_action("mullion_prop");
        }

        private void cb_mullion_type_SelectedIndexChanged(object sender, EventArgs e) {
            ath_front_mullion_action("mullion_type");
        }

        private void chk_mullion_equal_CheckedChanged(object sender, EventArgs e) {
            ath_front_mullion_action("mullion_equal");
        }

        private void tb_mullion_width_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_mullion_action("mullion_width");
        }

        private void tb_mullion_depth_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_mullion_action("mullion_depth");
        }

        private void tb_mullion_gap_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_mullion_action("mullion_gap");
        }

        private void tb_mullion_stock_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_mullion_action("mullion_stock");
        }

        /// <summary>
        /// chk_is_ssg1 sends "is_ssg" to the mullion action, while chk_is_ssg3 further down sends
        /// "is_ssg2" to the same action.
        /// </summary>
        private void chk_is_ssg1_CheckedChanged(object sender, EventArgs e) {
            ath_front_mullion_action("is_ssg");
        }

        private void athModalPopup5_InternalButton_Click(object sender, EventArgs e) {
            ath_front_mullion_action("mullion_axis");
        }

        private void dgv_dist_lst_axis_RowEnter(object sender, DataGridViewCellEventArgs e) {
            if (m_dist_defaults_is_running) return;
            int[] act = { e.RowIndex };
            Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "MULLION", "ACT" }, act);

            // m_dist_lst_is_running is raised only around the list dispatch, so it is true while
            // "dist_lst_axis" is being handled.
            m_dist_lst_is_running = true;
            ath_front_mullion_action("dist_lst_axis");
            m_dist_lst_is_running = false;
        }

        /// <summary>
        /// Any cell edit dispatches "dist_axis". The column is not checked here.
        /// </summary>
        private void dgv_dist_lst_axis_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            ath_front_mullion_action("dist_axis");
        }

        /// <summary>
        /// The column comes from the grid's current cell address rather than from the event
        /// arguments. Only double-clicks in column 2 request a lock toggle. m_trigger is set to
        /// "DBL_CLICK" so the shared "is_lock" key can tell this path from the context menu.
        /// </summary>
        private void dgv_dist_lst_axis_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            int col = dgv_dist_lst_axis.CurrentCellAddress.X;

            if (col == 2) {
                m_trigger = "DBL_CLICK";
                ath_front_mullion_action("is_lock");
            }
        }

        /// <summary>
        /// Same "is_lock" key as the double-click, marked with m_trigger = "CONTEXT_MENU".
        /// </summary>
        private void context_axis_is_lock_Click(object sender, EventArgs e) {
            m_trigger = "CONTEXT_MENU";
            ath_front_mullion_action("is_lock");
        }

        private void context_axis_dist_pick_Click(object sender, EventArgs e) {
            ath_front_mullion_action("dist_pick_axis");
        }

        /// <summary>
        /// Both the menu and the grid's own row removal send "axis_rem". m_curRow holds the current
        /// cell's row on one path and the first removed row on the other.
        /// </summary>
        private void context_axis_axis_rem_Click(object sender, EventArgs e) {
            m_curRow = dgv_dist_lst_axis.CurrentCell.RowIndex;
            ath_front_mullion_action("axis_rem");
        }

        private void dgv_dist_lst_axis_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
            m_curRow = e.RowIndex;
            ath_front_mullion_action("axis_rem");
        }

        private void context_axis_unlock_all_Click(object sender, EventArgs e) {
            ath_front_mullion_action("unlock_all");
        }

        /// <summary>
        /// Mullion differing-section fields use keys without the mullion_ prefix ("is_differ",
        /// "width", "depth", "gap", "stock"). The transom section sends the same keys to its own
        /// action.
        /// </summary>
        private void chk_is_differ_CheckedChanged(object sender, EventArgs e) {
            ath_front_mullion_action("is_differ");
        }

        private void tb_width4_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_mullion_action("width");
        }

        private void tb_depth4_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_mullion_action("depth");
        }

        private void tb_gap4_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_mullion_action("gap");
        }

        private void tb_stock4_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_mullion_action("stock");
        }

        private void chk_is_ssg3_CheckedChanged(object sender, EventArgs e) {
            ath_front_mullion_action("is_ssg2");
        }

        /// <summary>
        /// The clear-opening (dlo) list follows the axis list: the same ACT write, the same lock
        /// handling and the same "unlock_all" key. Its menu offers add, equal-all and pick in place
        /// of remove.
        /// </summary>
        private void athModalPopup7_InternalButton_Click(object sender, EventArgs e) {
            ath_front_mullion_action("mullion_dlo");
        }

        /// <summary>
        /// Writes the same MULLION ACT entry as the axis list, with an unreversed row index, then
        /// dispatches "dist_lst_dlo".
        /// </summary>
        private void dgv_dist_lst_dlo_RowEnter(object sender, DataGridViewCellEventArgs e) {
            if (m_dist_defaults_is_running) return;
            int[] act = { e.RowIndex };
            Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "MULLION", "ACT" }, act);

            m_dist_lst_is_running = true;
            ath_front_mullion_action("dist_lst_dlo");
            m_dist_lst_is_running = false;
        }

        private void dgv_dist_lst_dlo_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            ath_front_mullion_action("dist_dlo");
        }

        /// <summary>
        /// Only column 2 double-clicks dispatch "is_lock", with m_trigger set to "DBL_CLICK".
        /// </summary>
        private void dgv_dist_lst_dlo_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            int col = dgv_dist_lst_dlo.CurrentCellAddress.X;

            if (col == 2) {
                m_trigger = "DBL_CLICK";
                ath_front_mullion_action("is_lock");
            }
        }

        private void context_dlo_is_lock_Click(object sender, EventArgs e) {
            m_trigger = "CONTEXT_MENU";
            ath_front_mullion_action("is_lock");
        }

        private void context_dlo_dist_pick_Click(object sender, EventArgs e) {
            ath_front_mullion_action("dist_pick_dlo");
        }

        /// <summary>
        /// The add, equal-all and pick keys carry a _dlo suffix so the mullion action can tell
        /// which list the command came from. "unlock_all" carries no suffix.
        /// </summary>
        private void context_dlo_axis_add_Click(object sender, EventArgs e) {
            ath_front_mullion_action("axis_add_dlo");
        }

        private void context_dlo_equal_all_Click(object sender, EventArgs e) {
            ath_front_mullion_action("equal_all_dlo");
        }

        private void context_dlo_unlock_all_Click(object sender, EventArgs e) {
            ath_front_mullion_action("unlock_all");
        }

        /// <summary>
        /// The distance list repeats the dlo list's wiring with _dist keys.
        /// </summary>
        private void athModalPopup8_InternalButton_Click(object sender, EventArgs e) {
            ath_front_mullion_action("mullion_dist");
        }

        /// <summary>
        /// Writes the entered row, unreversed, to the shared MULLION ACT entry unless defaults are
        /// being applied.
        /// </summary>
        private void dgv_dist_lst_dist_RowEnter(object sender, DataGridViewCellEventArgs e) {
            if (m_dist_defaults_is_running) return;
            int[] act = { e.RowIndex };
            Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "MULLION", "ACT" }, act);

            m_dist_lst_is_running = true;
            ath_front_mullion_action("dist_lst_dist");
            m_dist_lst_is_running = false;
        }

        private void dgv_dist_lst_dist_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            ath_front_mullion_action("dist_dist");
        }

        /// <summary>
        /// The lock toggle on double-click is limited to column 2, as in the other lists.
        /// </summary>
        private void dgv_dist_lst_dist_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            int col = dgv_dist_lst_dist.CurrentCellAddress.X;

            if (col == 2) {
                m_trigger = "DBL_CLICK";
                ath_front_mullion_action("is_lock");
            }
        }

        private void context_dist_is_lock_Click(object sender, EventArgs e) {
            m_trigger = "CONTEXT_MENU";
            ath_front_mullion_action("is_lock");
        }

        private void context_dist_dist_pick_Click(object sender, EventArgs e) {
            ath_front_mullion_action("dist_pick_dist");
        }

        /// <summary>
        /// The add, equal-all and pick items send the _dist variants of their keys.
        /// </summary>
        private void context_dist_axis_add_Click(object sender, EventArgs e) {
            ath_front_mullion_action("axis_add_dist");
        }

        private void context_dist_equal_all_Click(object sender, EventArgs e) {
            ath_front_mullion_action("equal_all_dist");
        }

        private void context_dist_unlock_all_Click(object sender, EventArgs e) {
            ath_front_mullion_action("unlock_all");
        }

        /// <summary>
        /// The transom menus reuse the mullion captions, except that the add item uses
        /// ATH_FRONT_119 instead of ATH_FRONT_123.
        /// </summary>
        private void context_dist2_Opening(object sender, CancelEventArgs e) {
            context_dist2_is_lock.Text = Cpl_Net.Main.getMsg("ATH_FRONT_122", "Sperren");
            context_dist2_dist_pick.Text = Cpl_Net.Main.getMsg("ATH_FRONT_034", "Abstand") + " <";
            context_dist2_axis_add.Text = Cpl_Net.Main.getMsg("ATH_FRONT_119", "Riegel mittig hinzu");
            context_dist2_equal_all.Text = Cpl_Net.Main.getMsg("ATH_FRONT_019", "Alle gleich");
            context_dist2_unlock_all.Text = Cpl_Net.Main.getMsg("ATH_FRONT_121", "Alle entsperren");
        }

        private void context_dlo2_Opening(object sender, CancelEventArgs e) {
            context_dlo2_is_lock.Text = Cpl_Net.Main.getMsg("ATH_FRONT_122", "Sperren");
            context_dlo2_dist_pick.Text = Cpl_Net.Main.getMsg("ATH_FRONT_113", "Lichte") + " <";
            context_dlo2_axis_add.Text = Cpl_Net.Main.getMsg("ATH_FRONT_119", "Riegel mittig hinzu");
            context_dlo2_equal_all.Text = Cpl_Net.Main.getMsg("ATH_FRONT_019", "Alle gleich");
            context_dlo2_unlock_all.Text = Cpl_Net.Main.getMsg("ATH_FRONT_121", "Alle entsperren");
        }

        /// <summary>
        /// The transom axis menu mirrors the mullion axis menu: lock, pick, remove and unlock-all,
        /// with no add or equal-all item.
        /// </summary>
        private void context_axis2_Opening(object sender, CancelEventArgs e) {
            context_axis2_is_lock.Text = Cpl_Net.Main.getMsg("ATH_FRONT_122", "Sperren");
            context_axis2_dist_pick.Text = Cpl_Net.Main.getMsg("ATH_FRONT_114", "Achsmaß") + " <";
            context_axis2_axis_rem.Text = Cpl_Net.Main.getMsg("ATH_FRONT_120", "Entfernen");
            context_axis2_unlock_all.Text = Cpl_Net.Main.getMsg("ATH_FRONT_121", "Alle entsperren");
        }

        /// <summary>
        /// The transom section mirrors the mullion section key for key but dispatches to
        /// ath_front_transom_action.
        /// </summary>
        private void athModalPopup9_InternalButton_Click(object sender, EventArgs e) {
            ath_front_transom_action("transom_prop");
        }

        private void cb_transom_type_SelectedIndexChanged(object sender, EventArgs e) {
            ath_front_transom_action("transom_type");
        }

        private void chk_transom_equal_CheckedChanged(object sender, EventArgs e) {
            ath_front_transom_action("transom_equal");
        }

        private void tb_transom_width_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_transom_action("transom_width");
        }

        private void tb_transom_depth_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_transom_action("transom_depth");
        }

        private void tb_transom_gap_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_transom_action("transom_gap");
        }

        private void tb_transom_stock_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_transom_action("transom_stock");
        }

        /// <summary>
        /// chk_is_ssg2 sends "is_ssg" to the transom action, and chk_is_ssg4 sends "is_ssg2".
        /// </summary>
        private void chk_is_ssg2_CheckedChanged(object sender, EventArgs e) {
            ath_front_transom_action("is_ssg");
        }

        private void athModalPopup12_InternalButton_Click(object sender, EventArgs e) {
            ath_front_transom_action("transom_axis");
        }

        private void dgv_dist_lst_axis2_RowEnter(object sender, DataGridViewCellEventArgs e) {
            if (m_dist_defaults_is_running) return;
            int gridRow = ((CplDataGridView) sender).RowCount - 1 - e.RowIndex;
            int[] act = { gridRow };
            Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, act);

            m_dist_lst_is_running = true;
            ath_front_transom_action("dist_lst_axis");
            m_dist_lst_is_running = false;
        }

        private void dgv_dist_lst_axis2_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            ath_front_transom_action("dist_axis");
        }

        /// <summary>
        /// Only column 2 double-clicks request a transom lock toggle, flagged as "DBL_CLICK".
        /// </summary>
        private void dgv_dist_lst_axis2_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            int col = dgv_dist_lst_axis2.CurrentCellAddress.X;

            if (col == 2) {
                m_trigger = "DBL_CLICK";
                ath_front_transom_action("is_lock");
            }
        }

        private void context_axis2_is_lock_Click(object sender, EventArgs e) {
            m_trigger = "CONTEXT_MENU";
            ath_front_transom_action("is_lock");
        }

        private void context_axis2_dist_pick_Click(object sender, EventArgs e) {
            ath_front_transom_action("dist_pick_axis");
        }

        /// <summary>
        /// m_curRow takes the grid row index as is. Unlike the ACT value written on row entry, it
        /// is not reversed.
        /// </summary>
        private void context_axis2_axis_rem_Click(object sender, EventArgs e) {
            m_curRow = dgv_dist_lst_axis2.CurrentCell.RowIndex;
            ath_front_transom_action("axis_rem");
        }

        /// <summary>
        /// e.RowIndex, the first removed row, is also stored unreversed.
        /// </summary>
        private void dgv_dist_lst_axis2_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
            m_curRow = e.RowIndex;
            ath_front_transom_action("axis_rem");
        }

        private void context_axis2_unlock_all_Click(object sender, EventArgs e) {
            ath_front_transom_action("unlock_all");
        }

        /// <summary>
        /// Transom differing-section fields send the same keys as the mullion ones ("is_differ",
        /// "width", "depth", "gap", "stock"), but to the transom action.
        /// </summary>
        private void chk_is_differ2_CheckedChanged(object sender, EventArgs e) {
            ath_front_transom_action("is_differ");
        }

        private void tb_width5_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_transom_action("width");
        }

        private void tb_depth5_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_transom_action("depth");
        }

        private void tb_gap5_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_transom_action("gap");
        }

        private void tb_stock5_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox) sender).Modified)
                ath_front_transom_action("stock");
        }

        private void chk_is_ssg4_CheckedChanged(object sender, EventArgs e) {
            ath_front_transom_action("is_ssg2");
        }

        /// <summary>
        /// The transom clear-opening list follows the transom axis list, with the same reversed ACT
        /// write and the same lock handling.
        /// </summary>
        private void athModalPopup11_InternalButton_Click(object sender, EventArgs e) {
            ath_front_transom_action("transom_dlo");
        }

        /// <summary>
        /// Skipped while defaults are applied. Otherwise the entered row is stored bottom-up in
        /// TRANSOM ACT (RowCount - 1 - RowIndex) before "dist_lst_dlo" is dispatched with
        /// m_dist_lst_is_running raised.
        /// </summary>
        private void dgv_dist_lst_dlo2_RowEnter(object sender, DataGridViewCellEventArgs e) {
            if (m_dist_defaults_is_running) return;
            int gridRow = ((CplDataGridView) sender).RowCount - 1 - e.RowIndex;
            int[] act = { gridRow };
            Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, act);

            m_dist_lst_is_running = true;
            ath_front_transom_action("dist_lst_dlo");
            m_dist_lst_is_running = false;
        }

        private void dgv_dist_lst_dlo2_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            ath_front_transom_action("dist_dlo");
        }

        /// <summary>
        /// Column 2 double-clicks dispatch "is_lock" with m_trigger set to "DBL_CLICK".
        /// </summary>
        private void dgv_dist_lst_dlo2_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            int col = dgv_dist_lst_dlo2.CurrentCellAddress.X;

            if (col == 2) {
                m_trigger = "DBL_CLICK";
                ath_front_transom_action("is_lock");
            }
        }

        private void context_dlo2_is_lock_Click(object sender, EventArgs e) {
            m_trigger = "CONTEXT_MENU";
            ath_front_transom_action("is_lock");
        }

        private void context_dlo2_dist_pick_Click(object sender, EventArgs e) {
            ath_front_transom_action("dist_pick_dlo");
        }

        /// <summary>
        /// The add, equal-all and pick commands send _dlo keys to the transom action. "unlock_all"
        /// is shared with the transom axis menu.
        /// </summary>
        private void context_dlo2_axis_add_Click(object sender, EventArgs e) {
            ath_front_transom_action("axis_add_dlo");
        }

        private void context_dlo2_equal_all_Click(object sender, EventArgs e) {
            ath_front_transom_action("equal_all_dlo");
        }

        private void context_dlo2_unlock_all_Click(object sender, EventArgs e) {
            ath_front_transom_action("unlock_all");
        }

        /// <summary>
        /// The transom distance popup button dispatches "transom_dist".
        /// </summary>
        private void athModalPopup10_InternalButton_Click(object sender, EventArgs e) {
            ath_front_transom_action("transom_dist");
        }

        
    }
}
