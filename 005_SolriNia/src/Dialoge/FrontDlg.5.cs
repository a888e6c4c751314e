/*
 * Handles the dimension and leader settings panels of the front dialog by reading and writing
 * entries under SETTING in the data file of the object that Main.editObj finds for "FRONT". Each
 * action method opens that file and applies the one change named by its key string, taken from a
 * control. Most branches then call ath_front_setting_dim_defaults or
 * ath_front_setting_ldr_defaults to rebuild the controls from what is stored. The dim defaults
 * routine fills six style combo boxes from one list of dimension styles, so combo indexes line up
 * with that list. It then sets checkboxes, suffix boxes, enable states and the text height label,
 * and redraws the preview. The shared m_defaults_is_running flag is set during that refresh, so
 * both action methods return at once if called while controls are being filled.
 */
using System;
using System.Windows.Forms;
using Cpl_Dcl_Net;
using Cpl_Extern_Net;
using Cpl_Gui_Net;
using Cpl_Net;
using LanlaVo;
using SolriNia;
using SolriNia.Basics;
using SolriNia.Dialoge;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : SolriNia.Basics.CplForm
    {
        #region ACTION

        /// <summary>
        /// Applies one dimension setting change, chosen by key, to the FRONT data file. MAKE keys
        /// store the matching checkbox as 1 or 0. is_style keys store or clear the chosen style
        /// name. style keys store the combo selection when it differs from the stored style. suff
        /// keys store trimmed suffix text. dim_prop opens a sub dialog and can roll its edits back.
        /// An unknown key changes nothing and only opens and closes the file.
        /// </summary>
        private void ath_front_setting_dim_action(String key)
        {
            // The defaults routine sets Checked, SelectedIndex and Text on the controls this
            // method reads, so while it runs any call here returns without writing, and values
            // just loaded are not written straight back.
            if (m_defaults_is_running == true) return;

            Ename en = new Ename();

            DtaFilePointer dtp = new DtaFilePointer();
            // The file is opened read/write only when Main.editObj reports success for "FRONT";
            // otherwise dtp stays the freshly constructed pointer, and the reads and writes below
            // go through that unopened pointer.
            if (Main.editObj(ref en, "FRONT")) dtp = DtaFilePointer.open(DtaType.DI_FILE, DtaFilePointer.kReadWrite, en, null);

            // The six stored style names are read once up front so the style_* branches can skip
            // writing when the selection already matches; a missing entry leaves the local as "".
            String f_im_main_dimsty = "";
            dtp.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "DIMSTYLE" }, ref f_im_main_dimsty);

            String f_im_width_dimsty = "";
            dtp.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "DIMSTYLE" }, ref f_im_width_dimsty);

            String f_im_dlo_dimsty = "";
            dtp.lobjGet(new object[] { "SETTING", "DIM", "DLO", "DIMSTYLE" }, ref f_im_dlo_dimsty);

            String f_im_main_ro_dimsty = "";
            dtp.lobjGet(new object[] { "SETTING", "DIM", "RO", "DIMSTYLE" }, ref f_im_main_ro_dimsty);

            String f_im_main_frame_dimsty = "";
            dtp.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "DIMSTYLE" }, ref f_im_main_frame_dimsty);

            String f_im_main_axro_dimsty = "";
            dtp.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "DIMSTYLE" }, ref f_im_main_axro_dimsty);

            // The same list, from the same call, is used by the defaults routine to fill every
            // style combo, so an index taken from a combo can be used directly as an index into
            // this array.
            String[] dimstyles = Main.acad_dimstyles(false);
            String f_im_acad_dimsty = (String)Main.acadGetVar("dimstyle");

            if (key == "dim_axis")
            {
                // The flag is stored as an int, 1 when checked and 0 when not, which is the form
                // the defaults routine reads back with lobjGet into an int.
                dtp.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "MAKE" }, chk_dim_axis.Checked ? 1 : 0);

                // Unchecking the axis flag also writes 0 to the AXRO flag, because the defaults
                // routine enables the AXRO checkbox only while AXIS MAKE is 1, so AXRO must not
                // stay on once it can no longer be changed.
                if (!chk_dim_axis.Checked)
                {
                    dtp.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "MAKE" }, chk_dim_axis.Checked ? 1 : 0);
                }

                // Reloading the controls redraws the preview through cpl_dcl_image_front1, and
                // zooming to extents afterwards fits the preview to whatever dimensions were added
                // or removed.
                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }
            else if (key == "dim_width")
            {
                // Same pattern as the axis branch but with no dependent flag: store 1 or 0,
                // refresh the controls, refit the preview.
                dtp.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "MAKE" }, chk_dim_width.Checked ? 1 : 0);

                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }
            else if (key == "dim_dlo")
            {
                dtp.lobjSet(new object[] { "SETTING", "DIM", "DLO", "MAKE" }, chk_dim_dlo.Checked ? 1 : 0);

                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }
            else if (key == "dim_ro")
            {
                dtp.lobjSet(new object[] { "SETTING", "DIM", "RO", "MAKE" }, chk_dim_ro.Checked ? 1 : 0);

                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }
            else if (key == "dim_frame")
            {
                dtp.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "MAKE" }, chk_dim_frame.Checked ? 1 : 0);

                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }
            else if (key == "dim_axro")
            {
                dtp.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "MAKE" }, chk_dim_axro.Checked ? 1 : 0);

                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }
            else if (key == "is_style_axis")
            {
                // Checking the box stores the style currently shown in the combo; unchecking, or
                // an empty name, stores null. For example, with "ISO-25" selected and the box
                // checked, "ISO-25" is written, and with the box unchecked null is written
                // whatever the combo shows.
                String dimsty = cb_style_axis.SelectedItem.ToString();
                dtp.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "DIMSTYLE" }, chk_is_style_axis.Checked ? (dimsty.Length > 0 ? dimsty : null) : null);

                // The refresh runs without a zoom because a style change alone does not switch any
                // dimension on or off.
                ath_front_setting_dim_defaults();
            }
            else if (key == "is_style_width")
            {
                String dimsty = cb_style_width.SelectedItem.ToString();
                dtp.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "DIMSTYLE" }, chk_is_style_width.Checked ? (dimsty.Length > 0 ? dimsty : null) : null);

                ath_front_setting_dim_defaults();
            }
            else if (key == "is_style_dlo")
            {
                String dimsty = cb_style_dlo.SelectedItem.ToString();
                dtp.lobjSet(new object[] { "SETTING", "DIM", "DLO", "DIMSTYLE" }, chk_is_style_dlo.Checked ? (dimsty.Length > 0 ? dimsty : null) : null);

                ath_front_setting_dim_defaults();
            }
            else if (key == "is_style_ro")
            {
                String dimsty = cb_style_ro.SelectedItem.ToString();
                dtp.lobjSet(new object[] { "SETTING", "DIM", "RO", "DIMSTYLE" }, chk_is_style_ro.Checked ? (dimsty.Length > 0 ? dimsty : null) : null);

                ath_front_setting_dim_defaults();
            }
            else if (key == "is_style_frame")
            {
                String dimsty = cb_style_frame.SelectedItem.ToString();
                dtp.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "DIMSTYLE" }, chk_is_style_frame.Checked ? (dimsty.Length > 0 ? dimsty : null) : null);

                ath_front_setting_dim_defaults();
            }
            else if (key == "is_style_axro")
            {
                String dimsty = cb_style_axro.SelectedItem.ToString();
                dtp.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "DIMSTYLE" }, chk_is_style_axro.Checked ? (dimsty.Length > 0 ? dimsty : null) : null);

                ath_front_setting_dim_defaults();
            }
            else if (key == "style_axis")
            {
                String dimsty = "";

                // SelectedIndex is mapped back through the dimstyles array rather than read from
                // the combo's text, which relies on the combo having been filled from that same
                // list in the same order.
                int comboId = cb_style_axis.SelectedIndex;
                // The Items.Count check guards against an index beyond the combo's items; when it
                // fails dimsty stays "" and, if the stored style is not "", null is written.
                dimsty = cb_style_axis.Items.Count > comboId ? dimstyles[comboId] : "";
                // Writing only on a real change avoids rewriting the entry when the selection
                // event fires with the value already stored. Example: stored "A", list {"A","B"},
                // index 1 gives "B", which differs, so "B" is written.
                if (dimsty != f_im_main_dimsty) 
                {
                    dtp.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "DIMSTYLE" }, (dimsty.Length > 0 ? dimsty : null)); 
                }
            }
            else if (key == "style_width")
            {
                String dimsty = "";

                int comboId = cb_style_width.SelectedIndex;
                // Same index-to-name mapping and change check as the axis style branch, applied to
                // the WIDTH entry.
                dimsty = cb_style_width.Items.Count > comboId ? dimstyles[comboId] : "";
                if (dimsty != f_im_width_dimsty) 
                {
                    dtp.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "DIMSTYLE" }, (dimsty.Length > 0 ? dimsty : null)); 
                }
            }
            else if (key == "style_dlo")
            {
                String dimsty = "";

                int comboId = cb_style_dlo.SelectedIndex;
                dimsty = cb_style_dlo.Items.Count > comboId ? dimstyles[comboId] : "";
                if (dimsty != f_im_dlo_dimsty) 
                {
                    dtp.lobjSet(new object[] { "SETTING", "DIM", "DLO", "DIMSTYLE" }, (dimsty.Length > 0 ? dimsty : null)); 
                }
            }
            else if (key == "style_ro")
            {
                String dimsty = "";

                int comboId = cb_style_ro.SelectedIndex;
                // Compared against the RO style read at the top of the method; an empty name is
                // stored as null.
                dimsty = cb_style_ro.Items.Count > comboId ? dimstyles[comboId] : "";
                if (dimsty != f_im_main_ro_dimsty) 
                {
                    dtp.lobjSet(new object[] { "SETTING", "DIM", "RO", "DIMSTYLE" }, (dimsty.Length > 0 ? dimsty : null)); 
                }
            }
            else if (key == "style_frame")
            {
                String dimsty = "";

                int comboId = cb_style_frame.SelectedIndex;
                dimsty = cb_style_frame.Items.Count > comboId ? dimstyles[comboId] : "";
                if (dimsty != f_im_main_frame_dimsty) 
                {
                    dtp.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "DIMSTYLE" }, (dimsty.Length > 0 ? dimsty : null)); 
                }
            }
            else if (key == "style_axro")
            {
                String dimsty = "";

                int comboId = cb_style_axro.SelectedIndex;
                dimsty = cb_style_axro.Items.Count > comboId ? dimstyles[comboId] : "";
                // Unlike the MAKE and is_style branches, the style_* branches do not call the
                // defaults routine, so the combo enable states and the preview stay as they are.
                if (dimsty != f_im_main_axro_dimsty) { dtp.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "DIMSTYLE" }, (dimsty.Length > 0 ? dimsty : null)); }
            }
            else if (key == "suff_axis")
            {
                String suff = "";

                // The text is trimmed and written back into the box, so the box shows exactly what
                // is stored. For example " mm " becomes "mm", while a box of only spaces becomes
                // "" and is stored as null.
                suff = tb_suff_axis.Text.Trim();
                tb_suff_axis.Text = suff;

                // Suffix branches do not refresh the other controls or the preview.
                dtp.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "SUFFIX" }, (suff.Length > 0 ? suff : null));
            }
            else if (key == "suff_width")
            {
                String suff = "";

                suff = tb_suff_width.Text.Trim();
                tb_suff_width.Text = suff;

                dtp.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "SUFFIX" }, (suff.Length > 0 ? suff : null));
            }
            else if (key == "suff_dlo")
            {
                String suff = "";

                suff = tb_suff_dlo.Text.Trim();
                tb_suff_dlo.Text = suff;

                dtp.lobjSet(new object[] { "SETTING", "DIM", "DLO", "SUFFIX" }, (suff.Length > 0 ? suff : null));
            }
            else if (key == "suff_ro")
            {
                String suff = "";

                suff = tb_suff_ro.Text.Trim();
                tb_suff_ro.Text = suff;

                dtp.lobjSet(new object[] { "SETTING", "DIM", "RO", "SUFFIX" }, (suff.Length > 0 ? suff : null));
            }
            else if (key == "suff_frame")
            {
                String suff = "";

                suff = tb_suff_frame.Text.Trim();
                tb_suff_frame.Text = suff;

                dtp.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "SUFFIX" }, (suff.Length > 0 ? suff : null));
            }
            else if (key == "suff_axro")
            {
                String suff = "";

                suff = tb_suff_axro.Text.Trim();
                tb_suff_axro.Text = suff;

                dtp.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "SUFFIX" }, (suff.Length > 0 ? suff : null));
            }
            else if (key == "dim_prop")
            {
                // A snapshot of the whole SETTING/DIM subtree is taken before the sub dialog
                // opens, so it can be put back if the dialog is not confirmed.
                DataItem data = null;
                if (dtp != null)
                {
                    data = new DataItem();
                    data = dtp.get(new object[] { "SETTING", "DIM" });
                }

                // The sub dialog is created without arguments and shown modally; control returns
                // here only after it closes.
                FrontDimControlDlg dlg = new FrontDimControlDlg();
                DialogResult dlgRet = dlg.ShowDialog();

                // On OK the controls and preview are rebuilt from the file. On any other result
                // the snapshot is written back under SETTING/DIM, returning the subtree to its
                // state before the dialog opened.
                if (dlgRet == DialogResult.OK)
                {
                    ath_front_setting_dim_defaults();
                    displayImage1.zoomExtents();
                }
                else
                {
                    dtp.set(new object[] { "SETTING", "DIM" }, data);
                }
            }

            // The pointer is closed by ref after whichever branch ran, including the unknown-key
            // case.
            DtaFilePointer.close(ref dtp);
        }


        /// <summary>
        /// Rebuilds every dimension control from the FRONT data file and the drawing variables. It
        /// reads the draw, dim and style settings, computes the effective text height, refills the
        /// style combos and selects stored or current styles. It then loads the MAKE flags and
        /// suffixes, sets which controls are enabled and redraws the preview. The flag is set at
        /// the start and cleared at the end, so action calls triggered by these control changes do
        /// nothing.
        /// </summary>
        private void ath_front_setting_dim_defaults()
        {
            m_defaults_is_running = true;
            Ename en = new Ename();

            DtaFilePointer dtp = new DtaFilePointer();
            // Opened the same way as in the action methods; when editObj fails, every lobjGet
            // below goes through the unopened pointer.
            if (Main.editObj(ref en, "FRONT")) dtp = DtaFilePointer.open(DtaType.DI_FILE, DtaFilePointer.kReadWrite, en, null);

            Boolean ims_no_profil = false;
            int f_im_no_profil = 0;
            // The no-profile state is true only when the PROFIL entry exists and equals 0; a
            // missing entry or any other value leaves it false, which keeps the width, DLO, RO,
            // FRAME and AXRO controls usable.
            if (dtp.lobjGet(new object[] { "SETTING", "DRAW", "PROFIL" }, ref f_im_no_profil) && f_im_no_profil == 0) ims_no_profil = true;

            int f_im_draw_axis = 1;
            // Both flags default to true. The ternary tests (found && value == 0), so only an
            // existing entry equal to 0 turns them off. The IS_DIM read reuses f_im_draw_axis as
            // its target, so ims_dim depends only on whether IS_DIM is found and what it holds.
            Boolean ims_draw_axis = dtp.lobjGet(new object[] { "SETTING", "DRAW", "AXIS" }, ref f_im_draw_axis) && f_im_draw_axis == 0 ? false : true;
            Boolean ims_dim = dtp.lobjGet(new object[] { "SETTING", "DIM", "IS_DIM" }, ref f_im_draw_axis) && f_im_draw_axis == 0 ? false : true;

            int f_im_ldr_bool = 0;
            Boolean ims_ldr = dtp.lobjGet(new object[] { "SETTING", "LDR", "IS_LDR" }, ref f_im_ldr_bool) ? true : false;

            // The drawing's dimanno value selects the scale. When it is 1 the scale is the inverse
            // of cannoscalevalue, and otherwise dimscale is used. Example: cannoscalevalue 0.02
            // gives 1 / 0.02 = 50, the same as dimscale 50 in the other case.
            int amNnoscaleThenNow = (int)Main.acadGetVar("dimanno");

            Boolean act_dim_assoc_scale = false;
            if (amNnoscaleThenNow == 1) act_dim_assoc_scale = true;
            double acd_scale = (act_dim_assoc_scale == true) ? 1 / ((double)Main.acadGetVar("cannoscalevalue")) : (double)Main.acadGetVar("dimscale");

            double f_im_dim_txt_heigt = 0.0;
            f_im_dim_txt_heigt = (double)Main.acadGetVar("DIMTXT");

            String f_im_main_dimsty = "";
            Boolean ims_main_dimsty = dtp.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "DIMSTYLE" }, ref f_im_main_dimsty) ? true : false;

            String f_im_width_dimsty = "";
            Boolean ims_width_dimsty = dtp.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "DIMSTYLE" }, ref f_im_width_dimsty) ? true : false;

            String f_im_dlo_dimsty = "";
            Boolean ims_dlo_dimsty = dtp.lobjGet(new object[] { "SETTING", "DIM", "DLO", "DIMSTYLE" }, ref f_im_dlo_dimsty) ? true : false;

            String f_im_main_ro_dimsty = "";
            Boolean ims_main_ro_dimsty = dtp.lobjGet(new object[] { "SETTING", "DIM", "RO", "DIMSTYLE" }, ref f_im_main_ro_dimsty) ? true : false;

            String f_im_main_frame_dimsty = "";
            Boolean ims_main_frame_dimsty = dtp.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "DIMSTYLE" }, ref f_im_main_frame_dimsty) ? true : false;

            String f_im_main_axro_dimsty = "";
            Boolean ims_main_axro_dimsty = dtp.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "DIMSTYLE" }, ref f_im_main_axro_dimsty) ? true : false;

            String[] dimsty = Main.acad_dimstyles(false);
            String f_im_acad_dimsty = (String)Main.acadGetVar("dimstyle");

            // The label shows text height times scale to one decimal place. For example DIMTXT 2.5
            // with scale 50 gives 125.0, and with scale 1 it gives 2.5.
            lbl_heff.Text = (f_im_dim_txt_heigt * acd_scale).ToString("0.0");
            // The symbol is shown exactly when the scale came from the annotation scale branch.
            pb_annosymbol.Visible = act_dim_assoc_scale;

            int i_val = 0;

            // A MAKE entry that is missing leaves its checkbox as it was; a found entry checks it
            // for any nonzero value.
            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "MAKE" }, ref i_val)) chk_dim_axis.Checked = (i_val == 0) ? false : true;
            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "MAKE" }, ref i_val)) chk_dim_width.Checked = (i_val == 0) ? false : true;
            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "DLO", "MAKE" }, ref i_val)) chk_dim_dlo.Checked = (i_val == 0) ? false : true;
            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "RO", "MAKE" }, ref i_val)) chk_dim_ro.Checked = (i_val == 0) ? false : true;
            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "MAKE" }, ref i_val)) chk_dim_frame.Checked = (i_val == 0) ? false : true;
            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "MAKE" }, ref i_val)) chk_dim_axro.Checked = (i_val == 0) ? false : true;

            // All six combos are cleared and then filled from the same list in the same order, so
            // index i means the same style name in every combo and in the dimstyles array used by
            // the action method.
            ComboBox[] cb_group = { cb_style_axis, cb_style_width, cb_style_dlo, cb_style_ro, cb_style_frame, cb_style_axro };

            foreach (ComboBox cb in cb_group)
            {
                cb.Items.Clear();
            }

            foreach (String dmsty in dimsty)
            {
                foreach (ComboBox cb in cb_group)
                {
                    cb.Items.Add(dmsty);
                }
            }

            // The is_style checkbox reflects only whether a style entry was found. The combo is
            // enabled and shows the stored style only when that style is also in the list.
            // Otherwise it shows the drawing's current dimstyle, if listed, and is disabled.
            // Example: list {"A","B","C"}, stored "B" selects index 1 and enables the combo, while
            // stored "Z" falls back to the current style.
            chk_is_style_axis.Checked = ims_main_dimsty;
            if (ims_main_dimsty == true && CplArray.Contains<String>(dimsty, f_im_main_dimsty))
            {
                cb_style_axis.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_main_dimsty);
                cb_style_axis.Enabled = true;
            }
            else
            {
                // When neither the stored nor the current style is in the list, SelectedIndex is
                // left unset, which after the Clear above means no item is selected.
                if (CplArray.Contains<String>(dimsty, f_im_acad_dimsty)) cb_style_axis.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_acad_dimsty);
                cb_style_axis.Enabled = false;
            }

            chk_is_style_width.Checked = ims_width_dimsty;
            if (ims_width_dimsty == true && CplArray.Contains<String>(dimsty, f_im_width_dimsty))
            {
                cb_style_width.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_width_dimsty);
                cb_style_width.Enabled = true;
            }
            else
            {
                if (CplArray.Contains<String>(dimsty, f_im_acad_dimsty)) cb_style_width.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_acad_dimsty);
                cb_style_width.Enabled = false;
            }

            chk_is_style_dlo.Checked = ims_dlo_dimsty;
            if (ims_dlo_dimsty == true && CplArray.Contains<String>(dimsty, f_im_dlo_dimsty))
            {
                cb_style_dlo.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_dlo_dimsty);
                cb_style_dlo.Enabled = true;
            }
            else
            {
                if (CplArray.Contains<String>(dimsty, f_im_acad_dimsty)) cb_style_dlo.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_acad_dimsty);
                cb_style_dlo.Enabled = false;
            }

            chk_is_style_ro.Checked = ims_main_ro_dimsty;
            if (ims_main_ro_dimsty == true && CplArray.Contains<String>(dimsty, f_im_main_ro_dimsty))
            {
                cb_style_ro.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_main_ro_dimsty);
                cb_style_ro.Enabled = true;
            }
            else
            {
                if (CplArray.Contains<String>(dimsty, f_im_acad_dimsty)) cb_style_ro.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_acad_dimsty);
                cb_style_ro.Enabled = false;
            }

            chk_is_style_frame.Checked = ims_main_frame_dimsty;
            if (ims_main_frame_dimsty == true && CplArray.Contains<String>(dimsty, f_im_main_frame_dimsty))
            {
                cb_style_frame.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_main_frame_dimsty);
                cb_style_frame.Enabled = true;
            }
            else
            {
                if (CplArray.Contains<String>(dimsty, f_im_acad_dimsty)) cb_style_frame.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_acad_dimsty);
                cb_style_frame.Enabled = false;
            }

            chk_is_style_axro.Checked = ims_main_axro_dimsty;
            if (ims_main_axro_dimsty == true && CplArray.Contains<String>(dimsty, f_im_main_axro_dimsty))
            {
                cb_style_axro.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_main_axro_dimsty);
                cb_style_axro.Enabled = true;
            }
            else
            {
                if (CplArray.Contains<String>(dimsty, f_im_acad_dimsty)) cb_style_axro.SelectedIndex = CplArray.IndexOf<String>(dimsty, f_im_acad_dimsty);
                cb_style_axro.Enabled = false;
            }

            String suff = "";

            // suff is reused for all six reads. A missing entry leaves its text box unchanged
            // rather than clearing it.
            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "SUFFIX" }, ref suff))
            {
                tb_suff_axis.Text = suff;
            }

            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "SUFFIX" }, ref suff))
            {
                tb_suff_width.Text = suff;
            }

            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "DLO", "SUFFIX" }, ref suff))
            {
                tb_suff_dlo.Text = suff;
            }

            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "RO", "SUFFIX" }, ref suff))
            {
                tb_suff_ro.Text = suff;
            }

            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "SUFFIX" }, ref suff))
            {
                tb_suff_frame.Text = suff;
            }

            if (dtp.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "SUFFIX" }, ref suff))
            {
                tb_suff_axro.Text = suff;
            }

            // With dimensioning on, the axis checkbox follows the draw-axis flag and the other
            // five checkboxes and all six suffix boxes are disabled when no profile is drawn. With
            // dimensioning off, all twelve are disabled.
            if (ims_dim)
            {
                chk_dim_axis.Enabled = ims_draw_axis ? true : false;
                chk_dim_width.Enabled = ims_no_profil ? false : true;
                chk_dim_dlo.Enabled = ims_no_profil ? false : true;
                chk_dim_ro.Enabled = ims_no_profil ? false : true;
                chk_dim_frame.Enabled = ims_no_profil ? false : true;
                chk_dim_axro.Enabled = ims_no_profil ? false : true;

                // AXRO is enabled only when it passed the profile test and AXIS MAKE is stored as
                // exactly 1. This pairs with the action method writing AXRO MAKE 0 whenever the
                // axis box is unchecked.
                if (chk_dim_axro.Enabled == true)
                {
                    if (dtp.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "MAKE" }, ref i_val) && i_val == 1)
                    {
                        chk_dim_axro.Enabled = true;
                    }
                    else
                    {
                        chk_dim_axro.Enabled = false;
                    }
                }

                tb_suff_axis.Enabled = ims_no_profil ? false : true;
                tb_suff_width.Enabled = ims_no_profil ? false : true;
                tb_suff_dlo.Enabled = ims_no_profil ? false : true;
                tb_suff_ro.Enabled = ims_no_profil ? false : true;
                tb_suff_frame.Enabled = ims_no_profil ? false : true;
                tb_suff_axro.Enabled = ims_no_profil ? false : true;
            }
            else
            {
                chk_dim_axis.Enabled = false;
                chk_dim_width.Enabled = false;
                chk_dim_dlo.Enabled = false;
                chk_dim_ro.Enabled = false;
                chk_dim_frame.Enabled = false;
                chk_dim_axro.Enabled = false;

                tb_suff_axis.Enabled = false;
                tb_suff_width.Enabled = false;
                tb_suff_dlo.Enabled = false;
                tb_suff_ro.Enabled = false;
                tb_suff_frame.Enabled = false;
                tb_suff_axro.Enabled = false;
            }

            // The preview is redrawn while dtp is still open, since it is passed in as the data
            // source; it must run before the close below.
            cpl_dcl_image_front1(dtp, null);

            // The guard flag is cleared only after the file is closed and all controls are set, so
            // control events raised anywhere in this method are ignored by the action methods.
            DtaFilePointer.close(ref dtp);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Applies one leader setting change, chosen by key, to the FRONT data file. tag stores an
        /// accepted panel tag, infill and elev store the panel RANGE, the MAKE keys store checkbox
        /// flags, and the edit keys hand a GEN subtree to the leader dialog through the shared
        /// configuration.
        /// </summary>
        private void ath_front_setting_ldr_action(String key)
        {
            if (m_defaults_is_running == true) return;

            Ename en = new Ename();

            DtaFilePointer dtp = new DtaFilePointer();
            if (Main.editObj(ref en, "FRONT")) dtp = DtaFilePointer.open(DtaType.DI_FILE, DtaFilePointer.kReadWrite, en, null);

            if (key == "tag")
            {
                String f_im_dl_panel_tag = "";
                dtp.lobjGet(new object[] { "SETTING", "LDR", "PANEL", "TAG" }, ref f_im_dl_panel_tag);

                String text = tb_tag.Text;
                // Main.strIncrement0 works on the text by ref. When it returns true, the text it
                // leaves is stored as the tag; otherwise the box is reset to the tag read from the
                // file, so rejected input never reaches the file.
                if (Main.strIncrement0(ref text, 0))
                {
                    dtp.lobjSet(new object[] { "SETTING", "LDR", "PANEL", "TAG" }, text);
                }
                else
                {
                    tb_tag.Text = f_im_dl_panel_tag;
                }
                ath_front_setting_ldr_defaults();
            }


            if (key == "infill")
            {
                // RANGE holds one of the two strings "INFILL" or "ELEV", set here from the key.
                dtp.lobjSet(new object[] { "SETTING", "LDR", "PANEL", "RANGE" }, "INFILL");
                ath_front_setting_ldr_defaults();
            }

            if (key == "elev")
            {
                dtp.lobjSet(new object[] { "SETTING", "LDR", "PANEL", "RANGE" }, "ELEV");
                ath_front_setting_ldr_defaults();
            }

            else if (key == "ldr_panel")
            {
                // Stored as 1 or 0 in the same form as the dimension MAKE flags.
                dtp.lobjSet(new object[] { "SETTING", "LDR", "PANEL", "MAKE" }, chk_ldr_panel.Checked ? 1 : 0);
                ath_front_setting_ldr_defaults();
            }
            else if (key == "ldr_splice")
            {
                dtp.lobjSet(new object[] { "SETTING", "LDR", "SPLICE", "MAKE" }, chk_ldr_splice.Checked ? 1 : 0);
                ath_front_setting_ldr_defaults();
            }
            else if (key == "ldr_panel_edit")
            {
                // The current panel GEN subtree is copied into the configuration under
                // "*DIM_FRONT_PANEL*" for the leader dialog to edit; when the file has no such
                // subtree nothing is copied there.
                DataKey dtk = new DataKey();
                dtk.set(new object[] { "SETTING", "LDR", "PANEL", "GEN" });

                DataItem di = new DataItem();
                if (dtp != null) di = dtp.get(dtk);

                if (di != null) Main.cfgSet("*DIM_FRONT_PANEL*", di);

                // APPL, TYPE and RELEASE under "*LDR*" are set before the dialog opens, since
                // LspDlg.Ldr reads its context from the configuration; the values are passed as
                // they stand.
                Main.cfgSet(new object[] { "*LDR*", "APPL" }, "ATH");
                Main.cfgSet(new object[] { "*LDR*", "TYPE" }, "FRONT_PANEL");
                Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, new int[2] { 2, 3 });

                Boolean editState = false;

                // The dialog is opened modally with this form's window handle and returns true
                // when its edits should be kept.
                editState = LspDlg.Ldr(true, this.Handle.ToInt32());

                if (editState == true)
                {
                    // On success the edited subtree is read back from the same configuration key
                    // and written over SETTING/LDR/PANEL/GEN; a null result leaves the file
                    // unchanged.
                    di = new DataItem();
                    di = Main.cfgGet("*DIM_FRONT_PANEL*");

                    dtk = new DataKey();
                    dtk.set(new object[] { "SETTING", "LDR", "PANEL", "GEN" });

                    if (di != null) dtp.set(dtk, di);
                }

                // The refresh runs whether or not the edit was accepted.
                ath_front_setting_ldr_defaults();
            }
            else if (key == "ldr_splice_edit")
            {
                DataKey dtk = new DataKey();
                dtk.set(new object[] { "SETTING", "LDR", "SPLICE", "GEN" });

                DataItem di = new DataItem();
                if (dtp != null) di = dtp.get(dtk);

                // Same hand-off as the panel edit but through "*DIM_BAR_SPLICE*", with TYPE
                // "BAR_SPLICE" and a three-element RELEASE array.
                if (di != null) Main.cfgSet("*DIM_BAR_SPLICE*", di);

                Point3dArray pa = new Point3dArray();

                pa.append(new Point3d(-5, 0, 0));
                pa.append(new Point3d(0, 0, 0));

                VertexArray va = new VertexArray();
                va.fromPoints(pa); 

                Main.cfgSet(new object[] { "*LDR*", "APPL" }, "ATH");
                Main.cfgSet(new object[] { "*LDR*", "TYPE" }, "BAR_SPLICE");

                Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, new int[3] { 2, 3, 4 });

                Boolean editState = false;
                editState = LspDlg.Ldr(true, this.Handle.ToInt32());

                if (editState == true)
                {
                    di = new DataItem();
                    di = Main.cfgGet("*DIM_BAR_SPLICE*");

                    dtk = new DataKey();
                    dtk.set(new object[] { "SETTING", "LDR", "SPLICE", "GEN" });

                    if (di != null) dtp.set(dtk, di);
                }

                // After the dialog, whatever its result, the VL entry is set to null both in the
                // configuration copy and in the file's splice GEN subtree.
                Main.cfgSet(new object[] { "*DIM_BAR_SPLICE*", "VL" }, null);
                dtp.lobjSet(new object[] { "SETTING", "LDR", "SPLICE", "GEN", "VL" }, null);

                ath_front_setting_ldr_defaults();
            }

            // Closes the pointer after whichever branch ran; the tag, infill and elev keys are
            // tested by separate if statements, so at most one of them matches.
            DtaFilePointer.close(ref dtp);
        }

        #endregion

        #region INITIAL DIALOG
        /// <summary>
        /// Six checkboxes, one per dimension group, each mirroring the
        /// SETTING/DIM/&lt;group&gt;/MAKE flag as 1 or 0.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_dim_axro;
        private System.Windows.Forms.CheckBox chk_dim_frame;
        private System.Windows.Forms.CheckBox chk_dim_ro;
        private System.Windows.Forms.CheckBox chk_dim_dlo;
        private System.Windows.Forms.CheckBox chk_dim_width;
        private System.Windows.Forms.CheckBox chk_dim_axis;
        /// <summary>
        /// Suffix text boxes, one per group, stored trimmed under SETTING/DIM/&lt;group&gt;/SUFFIX,
        /// with an empty box stored as null.
        /// </summary>
        private SolriNia.Controls.cplTextBox tb_suff_axro;
        private SolriNia.Controls.cplTextBox tb_suff_frame;
        private SolriNia.Controls.cplTextBox tb_suff_ro;
        private SolriNia.Controls.cplTextBox tb_suff_dlo;
        /// <summary>
        /// Leader checkboxes mirroring SETTING/LDR/PANEL/MAKE and SETTING/LDR/SPLICE/MAKE.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_ldr_splice;
        private System.Windows.Forms.CheckBox chk_ldr_panel;
        /// <summary>
        /// Preview of the front, redrawn by the defaults routine and zoomed to extents after a MAKE
        /// change.
        /// </summary>
        private SolriNia.Controls.CplDisplayImage displayImage1;
        /// <summary>
        /// Style combo boxes, each refilled by the defaults routine from the same dimension style
        /// list so their indexes match it.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_style_axro;
        private System.Windows.Forms.ComboBox cb_style_frame;
        /// <summary>
        /// Each is_style checkbox decides whether its group stores a style name or null.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_is_style_axro;
        private System.Windows.Forms.CheckBox chk_is_style_frame;
        private System.Windows.Forms.ComboBox cb_style_ro;
        private System.Windows.Forms.ComboBox cb_style_dlo;
        private System.Windows.Forms.CheckBox chk_is_style_ro;
        private System.Windows.Forms.CheckBox chk_is_style_dlo;
        private System.Windows.Forms.ComboBox cb_style_width;
        private System.Windows.Forms.ComboBox cb_style_axis;
        private System.Windows.Forms.CheckBox chk_is_style_width;
        private System.Windows.Forms.CheckBox chk_is_style_axis;
        /// <summary>
        /// Visible only when the drawing's dimanno value is 1.
        /// </summary>
        private System.Windows.Forms.PictureBox pb_annosymbol;
        /// <summary>
        /// Shows the effective dimension text height, DIMTXT times the current scale, to one
        /// decimal place.
        /// </summary>
        private System.Windows.Forms.Label lbl_heff;
        /// <summary>
        /// Panel tag entry, kept only when Main.strIncrement0 accepts it; otherwise it is reset to
        /// the stored tag.
        /// </summary>
        private SolriNia.Controls.cplTextBox tb_tag;
        private SolriNia.Controls.cplTextBox tb_suff_width;
        private SolriNia.Controls.cplTextBox tb_suff_axis;
        #endregion
    }

}
