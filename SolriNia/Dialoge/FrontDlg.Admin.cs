/*
 * Runs the administration panel of the facade element dialog and provides cell-list helpers for a
 * facade grid. ath_front_admin_action opens the FRONT object being edited and, when the
 * configuration names one, its build content. It then runs the one command chosen by a key string
 * and closes both pointers. ath_front_admin_defaults refills the panel controls from the object
 * and the configuration, and sets a shared flag that makes ath_front_admin_action return at once
 * until the refill is done. The helpers turn the object's FIELD, INFILL and FRAME entries into
 * lists of [mullion, transom] cell pairs, read or remove infill names over such lists, and decide
 * whether any cell still needs updating.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;
using SolriNia.Basics;
using SolriNia.Properties;
using SolriNia.Controls;
using Cpl = Cpl_Net.Main;
namespace SolriNia
{
    namespace Dialoge
    {
        public partial class FrontDlg : CplForm
        {
            /// <summary>
            /// Runs one admin command named by key: restore, save, object, preset, preset_rem,
            /// reset, country, label_edit, label, order or txtgen. Any other key only opens and
            /// closes the pointers. The object and the build content are opened read/write before
            /// the branch and closed after it, so every branch works on the same open handles and
            /// must not close them itself.
            /// </summary>
            private void ath_front_admin_action(string key)
            {
                // we ignore all user interaction, while defaults are being written
                if (m_defaults_is_running) return;
                // When no FRONT object is being edited, fe stays a fresh Ename and obj stays an
                // unopened pointer; the later reads and the final close still run on obj in that
                // case.
                Ename fe = new Ename();
                DtaFilePointer obj = new DtaFilePointer();
                // in principle this check which we do as well in
                // most ath_admincommon functions is absolutely redundant, since 
                // this call is protected from being called unless
                // there something edit-able
                // additionally this does not really cover the context dialoge
                if (Cpl.editObj(ref fe, "FRONT")) obj = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, fe);
                Ename ce = new Ename();
                DtaFilePointer content = new DtaFilePointer();
                // ce is filled only when the configuration names a BUILD entry for the front.
                // content_exists then gates both the opening here and the closing at the end, and
                // it picks the path taken by txtgen.
                bool content_exists = Cpl.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref ce);
                if (content_exists) content = DtaFilePointer.open(DtaType.BUILD_CONTENT, DtaFilePointer.kReadWrite, ce);
                // This is the country code in force before the command runs; the country branch
                // compares the newly selected code against it to decide whether the label text
                // must be translated again.
                string pr_lay_sys_lib_code = "";
                Cpl.cfgGet(new object[] { "*FRONT*", "COUNTRY" }, ref pr_lay_sys_lib_code);
                // init_label holds the stored label template, not the text shown; bezGet maps it
                // with a country code to the text put into tb_label.
                string init_label = "";
                obj.lobjGet(new object[] { "", "LABEL" }, ref init_label);
                if (key == "restore")
                {
                    // handling of three responses, no, yes, cancel
                    // -1 no, 1 yes, 0 cancel
                    int res = 0;
                    // Only a result of 1 changes anything; for the other answers the object and
                    // the panel are left as they are.
                    res = LspDlg.ObjRestore("FRONT", 1, Handle.ToInt32());
                    if (res == 1)
                    {
                        // resets config values according to the template
                        Cpl.frontInit();
                        // estimates the initial defaults and draws the label and ref point
                        ath_front_defaults0();
                        // shows the values in the dailoge
                        ath_front_admin_defaults();
                        // The preview is refitted after the redraw, so the restored geometry is
                        // fully in view.
                        displayImage1.zoomExtents();
                    }
                }
                else if (key == "save")
                {
                    // A false return skips the recompute and the refresh.
                    if (LspDlg.ObjSave("FRONT"))
                    {
                        ath_front_defaults0();
                        ath_front_admin_defaults();
                    }
                }
                else if (key == "object")
                {
                    // The form closes with m_ret set to 401; no object data is written in this
                    // branch.
                    m_ret = 401;
                    Close();
                }
                else if (key == "preset")
                {
                    Ath.ObjPresetSave("FRONT", obj.get());
                    ath_front_admin_defaults();
                }
                else if (key == "preset_rem")
                {
                    // The warning is shown only when ObjPresetRem returns 1, but the panel is
                    // refreshed in every case, so btn_preset_rem matches the presets that are
                    // left.
                    if (Ath.ObjPresetRem("FRONT") == 1)
                    {
                        string msg = Cpl.getMsg("ATH_FRONT_CS_034", "Fassadenelement");
                        msg += "\n" + Cpl.getMsg("ATH_ELEM_049", "Voreinstellungen entfernt");
                        MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    ath_front_admin_defaults();
                }
                else if (key == "reset")
                {
                    // Without attachments the full reset (option 1) runs directly. With
                    // attachments the user picks in FrontResetDlg, and any answer other than 1
                    // leads to attachReset instead of the full reset.
                    int option = hasAttach(obj) ? 2 : 1;
                    if (option == 2)
                    {
                        FrontResetDlg dlg = new FrontResetDlg();
                        // show the dialoge
                        dlg.ShowDialog();
                        // get dialoge answer
                        option = dlg.m_ret;
                    }
                    if (option == 1)
                    {
                        // Every top-level key except "" is set without a value. The "" key is
                        // taken out of the list so that its own entries are handled one by one
                        // below rather than cleared as a whole.
                        object[] content_lst = Cpl.lobjDir(obj, null);
                        content_lst = content_lst.Remove("");
                        if (content_lst != null && content_lst.Length > 0)
                            foreach (object el in content_lst)
                                obj.lobjSet(el);
                        // Under the "" key, PROD, SYS and OBJ are set without a value, while NAME,
                        // ORDER and LABEL are set to empty strings.
                        obj.lobjSet(new object[] { "", "PROD" });
                        obj.lobjSet(new object[] { "", "SYS" });
                        obj.lobjSet(new object[] { "", "NAME" }, "");
                        obj.lobjSet(new object[] { "", "ORDER" }, "");
                        obj.lobjSet(new object[] { "", "LABEL" }, "");
                        obj.lobjSet(new object[] { "", "OBJ" });
                        // resets config values according to the template
                        Cpl.frontInit();
                    }
                    else
                        attachReset(obj);
                    // Both reset paths end with the same recompute, panel refresh and zoom.
                    ath_front_defaults0();
                    ath_front_admin_defaults();
                    displayImage1.zoomExtents();
                }
                else if (key == "country")
                {
                    // getCountryCode maps the combo index to a code. The code is stored in the
                    // configuration before the label is translated again, so later reads of
                    // COUNTRY already see it.
                    string pr_lay_new = cb_country.getCountryCode(cb_country.SelectedIndex);
                    Cpl.cfgSet(new object[] { "*FRONT*", "COUNTRY" }, pr_lay_new);
                    // evt. auf Landessprache des Typicals umstellen
                    if (pr_lay_new != pr_lay_sys_lib_code)
                        tb_label.Text = Cpl.bezGet(init_label, pr_lay_new);
                }
                else if (key == "label_edit")
                {
                    // Clicked receives the current template and country code. An empty result
                    // means no new template, and label and drawing stay unchanged.
                    string new_template = btn_label_edit.Clicked(init_label, pr_lay_sys_lib_code);
                    if (new_template.Length > 0)
                    {
                        // The textbox gets the translated text, while the object stores the
                        // untranslated template.
                        tb_label.Text = Cpl.bezGet(new_template, pr_lay_sys_lib_code);
                        obj.lobjSet(new object[] { "", "LABEL" }, new_template);
                        // estimates the initial defaults and draws the label and ref point
                        ath_front_defaults0();
                    }
                }
                else if (key == "label")
                {
                    // syntax validation
                    tb_label.Validate(ref init_label, pr_lay_sys_lib_code);
                    // write the new value
                    obj.lobjSet(new object[] { "", "LABEL" }, init_label);
                    // estimates the initial defaults and draws the label and ref point
                    ath_front_defaults0();
                    // Unlike label_edit, this branch and the order branch also call
                    // cpl_build_front_upd. ce is still an empty Ename here when no BUILD entry is
                    // configured.
                    cpl_build_front_upd(ce, fe);
                }
                else if (key == "order")
                {
                    // The trimmed text is written back, so the textbox shows exactly what is
                    // stored. Example: "  A12 " is shown and stored as "A12".
                    string order = tb_order.Text.Trim();
                    tb_order.Text = order;
                    obj.lobjSet(new object[] { "", "ORDER" }, order);
                    // estimates the initial defaults and draws the label and ref point
                    ath_front_defaults0();
                    cpl_build_front_upd(ce, fe);
                }
                else if (key == "txtgen")
                {
                    bool updated = false;
                    // If build content exists, the text generator edits it. Otherwise a second
                    // pointer to the FRONT object is opened with an extra "" argument; the using
                    // block disposes it, and obj is not touched.
                    if (content_exists)
                        updated = txtgen_btn.openDlg("FRONT", content);
                    else
                    {
                        if (Cpl.editObj(ref fe, "FRONT"))
                        {
                            using (DtaFilePointer content_2 = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, fe, ""))
                                updated = txtgen_btn.openDlg("FRONT", content_2);
                        }
                    }
                    // Only a reported change triggers the recompute; this branch redraws with
                    // ath_front_setting_draw_defaults rather than refreshing the admin panel.
                    if (updated)
                    {
                        ath_front_defaults0();
                        ath_front_setting_draw_defaults();
                    }
                }
                // closes the objects, if they were opened before
                if (content_exists) DtaFilePointer.close(ref content);
                // obj is closed whether or not it was opened at the top of the method.
                DtaFilePointer.close(ref obj);
            }
            // refreshes stuff on admin dailoge
            private void ath_front_admin_defaults()
            {
                // Set before any control is touched, so ath_front_admin_action returns at once for
                // every call made while cb_country, tb_order and tb_label are being filled; it is
                // cleared only after the pointer is closed.
                m_defaults_is_running = true;
                Ename fe = new Ename();
                DtaFilePointer obj = new DtaFilePointer();
                if (Cpl.editObj(ref fe, "FRONT")) obj = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, fe);
                // refreshes data on dialog
                string pr_lay_sys_code = "";
                Cpl.cfgGet(new object[] { "*FRONT*", "COUNTRY" }, ref pr_lay_sys_code);
                string init_label = "";
                obj.lobjGet(new object[] { "", "LABEL" }, ref init_label);
                cb_country.selectCountry(pr_lay_sys_code);
                lbl_name.setTxt(obj);
                lbl_prodsys.setTxt(obj);
                string prodsys_order = "";
                obj.lobjGet(new object[] { "", "ORDER" }, ref prodsys_order);
                tb_order.Text = prodsys_order;
                // The label text follows the configured country, using the same mapping as the
                // country branch.
                tb_label.Text = Cpl.bezGet(init_label, pr_lay_sys_code);
                DataItem classified_typ = Cpl.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*FRONT*" });
                object[] typ_lst = { };
                if (classified_typ != null) classified_typ.getKeyList(ref typ_lst);
                btn_preset_rem.Enabled = typ_lst.Length > 0;
                // Draws the preview from the same open pointer before it is closed.
                cpl_dcl_image_front1(obj, null);
                DtaFilePointer.close(ref obj);
                m_defaults_is_running = false;
            }
            /// <summary>
            /// Shows a small modal choice of new (option 0), merge (option 1) and move (option 2)
            /// and returns the dialog result. option is both the preselection passed in and the
            /// answer passed out. In bitCodeLayout, bit 1 enables new, bit 2 enables merge and bit
            /// 4 enables move.
            /// </summary>
            public static DialogResult InputBox(string title, ref int option, int bitCodeLayout)
            {
                Form form = new Form();
                RadioButton rad1 = new RadioButton();
                RadioButton rad3 = new RadioButton();
                RadioButton rad2 = new RadioButton();
                Button buttonOk = new Button();
                Button buttonCancel = new Button();

                // 
                // rad_new
                // 
                rad1.AutoSize = true;
                rad1.Location = new Point(12, 12);
                rad1.Name = "radio_new";
                rad1.Size = new Size(45, 17);
                rad1.TabIndex = 0;
                rad1.TabStop = true;
                rad1.Text = Cpl.getMsg("ATH_FRONT_CS_027", "Neu");
                rad1.UseVisualStyleBackColor = true;
                // 
                // rad_move
                // 
                rad2.AutoSize = true;
                rad2.Location = new Point(12, 58);
                rad2.Name = "radio_move";
                rad2.Size = new Size(70, 17);
                rad2.TabIndex = 1;
                rad2.TabStop = true;
                rad2.Text = Cpl.getMsg("ATH_FRONT_CS_029", "Schieben");
                rad2.UseVisualStyleBackColor = true;
                // 
                // radio_merge
                // 
                rad3.AutoSize = true;
                // rad3 (merge) sits at y 35, between rad1 and rad2. The screen order is therefore
                // new, merge, move, while the variable numbering is not.
                rad3.Location = new Point(12, 35);
                rad3.Name = "radio_merge";
                rad3.Size = new Size(73, 17);
                rad3.TabIndex = 2;
                rad3.TabStop = true;
                rad3.Text = Cpl.getMsg("ATH_FRONT_CS_028", "Verbinden");
                rad3.UseVisualStyleBackColor = true;
                // 
                // buttonOk
                // 
                buttonOk.DialogResult = DialogResult.OK;
                buttonOk.Location = new Point(12, 88);
                buttonOk.Margin = new Padding(1);
                buttonOk.Name = "btn_OK";
                buttonOk.Size = new Size(75, 23);
                buttonOk.TabIndex = 3;
                buttonOk.Tag = "btn_OK";
                buttonOk.Text = Cpl.getMsg("DLG_001", "Ok");
                buttonOk.UseVisualStyleBackColor = true;
                // 
                // buttonCancel
                // 
                buttonCancel.DialogResult = DialogResult.Cancel;
                buttonCancel.Location = new Point(93, 88);
                buttonCancel.Margin = new Padding(1);
                buttonCancel.Name = "btn_Cancel";
                buttonCancel.Size = new Size(75, 23);
                buttonCancel.TabIndex = 4;
                buttonCancel.Tag = "btn_Cancel";
                buttonCancel.Text = Cpl.getMsg("DLG_002", "Abbrechen");
                buttonCancel.UseVisualStyleBackColor = true;

                form.Text = title;
                form.Icon = Icon.FromHandle(Resources.norsadex.GetHicon());
                form.AutoScaleDimensions = new SizeF(6F, 13F);
                form.AutoScaleMode = AutoScaleMode.Font;
                form.ClientSize = new Size(178, 124);
                form.Name = "Form1";
                // StartPosition Manual is what lets this Location at the mouse cursor take effect;
                // with the default start position Windows Forms places the form itself.
                form.Location = new Point(Cursor.Position.X, Cursor.Position.Y);
                form.StartPosition = FormStartPosition.Manual;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                // AcceptButton and CancelButton let Enter and Escape close the form with OK or
                // Cancel.
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;
                form.Controls.Add(rad3);
                form.Controls.Add(rad2);
                form.Controls.Add(rad1);
                form.Controls.Add(buttonOk);
                form.Controls.Add(buttonCancel);

                // only the options given in the bit code are enabled
                rad1.Enabled = (bitCodeLayout & 1) == 1;
                rad3.Enabled = (bitCodeLayout & 2) == 2;
                rad2.Enabled = (bitCodeLayout & 4) == 4;
                // if no init option has been provided we use the first enabled one
                // in the order merge, new, move
                if (option == -1)
                {
                    // Example: bitCodeLayout 5 (bits 1 and 4) with option -1 has no merge bit, so
                    // new is checked and option comes back as 0. With bitCodeLayout 0, move is
                    // checked even though all three buttons are disabled.
                    if ((bitCodeLayout & 2) == 2) rad3.Checked = true;
                    else if ((bitCodeLayout & 1) == 1) rad1.Checked = true;
                    else rad2.Checked = true;
                }
                else
                {
                    // An option outside -1 to 2 checks no button; if the user then picks none,
                    // option is returned unchanged.
                    rad1.Checked = option == 0;
                    rad3.Checked = option == 1;
                    rad2.Checked = option == 2;
                }
                // With bitCodeLayout -1 the form is never shown and None is returned, but option
                // is still resolved. Since -1 has every bit set, option -1 comes back as 1
                // (merge).
                DialogResult result = bitCodeLayout != -1 ? form.ShowDialog() : DialogResult.None;
                // Read after the form closes, so the user's pick replaces the preselection whether
                // OK or Cancel was pressed; callers must check the returned result.
                if (rad1.Checked) option = 0;
                else if (rad3.Checked) option = 1;
                else if (rad2.Checked) option = 2;
                return result;
            }
            /// <summary>
            /// Scales srcImg to width dblWidth and keeps the aspect ratio. Example: a 200x100 image
            /// at dblWidth 50 gives a proportion of 0.25 and a 50x25 bitmap. Both sizes are
            /// truncated to int, and a size below 1 pixel makes the Bitmap constructor throw. The
            /// caller owns the returned bitmap.
            /// </summary>
            private static Bitmap ResizeMe(Image srcImg, double dblWidth)
            {
                double ScaledHeight = 0;
                double ScaledWidth = 0;
                double srcImgWidth = srcImg.Width;
                double srcImgHeight = srcImg.Height;

                double ImageScaleProportion = dblWidth / srcImgWidth;

                ScaledHeight = ImageScaleProportion * srcImgHeight;
                ScaledWidth = dblWidth;

                //Create new dummy Bitmap with new scaled width and heights:
                Bitmap scaledBmp = new Bitmap((int)ScaledWidth, (int)ScaledHeight);

                //Scale old image into the new (possibly thumbnail size) image:
                using (Graphics grp = Graphics.FromImage(scaledBmp))
                {

                    // Determine a suitable interpolation mode 
                    grp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    // Fit source image to target rectangle 
                    grp.DrawImage(srcImg, new Rectangle(0, 0, (int)ScaledWidth, (int)ScaledHeight));
                }

                return scaledBmp;
            }
            /// <summary>
            /// Expands every block stored under _class into its single [mullion, transom] cells.
            /// Each block is keyed by its start mullion and start transom and carries HOR and VER
            /// spans. Returns null only for a null obj; otherwise it returns an array, which may be
            /// empty.
            /// </summary>
            public static int[][] cpl_front_elem_lst(DtaFilePointer obj, string _class)
            {
                if (obj == null) return null;

                int transom_size = 0;
                //bearbeite alle Felder
                obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref transom_size);
                int[][] elem_lst = new int[0][];
                DataKey data_key = new DataKey();
                data_key.set(new object[] { _class });
                object[] mullion_lst = Cpl.lobjDir(obj, data_key);
                if (mullion_lst != null && mullion_lst.Length > 0)
                {
                    // The foreach unboxes each key to int, so the keys under _class must be stored
                    // as ints or an InvalidCastException is thrown.
                    foreach (int mul_pos in mullion_lst)
                    {
                        // For HEADWALL the transom positions count down from transom_size and
                        // f_start is ignored. Example: mul_pos 2, transom_size 4, HOR 1, VER 2
                        // gives (2,4),(2,3).
                        if (_class == "HEADWALL")
                        {
                            data_key = new DataKey();
                            data_key.set(new object[] { _class, mul_pos });
                            object[] transom_lst = Cpl.lobjDir(obj, data_key);
                            if (transom_lst != null && transom_lst.Length > 0)
                                foreach (int f_start in transom_lst)
                                {
                                    int hor = 0;
                                    obj.lobjGet(new object[] { _class, mul_pos, f_start, "HOR" }, ref hor);
                                    int ver = 0;
                                    obj.lobjGet(new object[] { _class, mul_pos, f_start, "VER" }, ref ver);
                                    int mullion_pos = mul_pos;
                                    for (int i = 0; i < hor; ++i)
                                    {
                                        int transom_pos = transom_size;
                                        for (int j = 0; j < ver; ++j)
                                        {
                                            elem_lst = elem_lst.Append(new int[] { mullion_pos, transom_pos });
                                            --transom_pos;
                                        }
                                        ++mullion_pos;
                                    }
                                }
                        }
                        else
                        {
                            data_key = new DataKey();
                            data_key.set(new object[] { _class, mul_pos });
                            object[] transom_lst = Cpl.lobjDir(obj, data_key);
                            if (transom_lst != null && transom_lst.Length > 0)
                                foreach (int f_start in transom_lst)
                                {
                                    int hor = 0;
                                    obj.lobjGet(new object[] { _class, mul_pos, f_start, "HOR" }, ref hor);
                                    int ver = 0;
                                    obj.lobjGet(new object[] { _class, mul_pos, f_start, "VER" }, ref ver);
                                    int mullion_pos = mul_pos;
                                    for (int i = 0; i < hor; ++i)
                                    {
                                        // Other classes count up from f_start. Example: mul_pos 2,
                                        // f_start 1, HOR 2, VER 2 gives (2,1),(2,2),(3,1),(3,2).
                                        int transom_pos = f_start;
                                        for (int j = 0; j < ver; ++j)
                                        {
                                            elem_lst = elem_lst.Append(new int[] { mullion_pos, transom_pos });
                                            ++transom_pos;
                                        }
                                        ++mullion_pos;
                                    }
                                }
                        }
                    }
                }
                return elem_lst;
            }
            /// <summary>
            /// Returns the first infill name in list order that is neither empty nor "1". If none
            /// qualifies, the value read for the last cell is returned, so the result can still be
            /// "1". Example: names "", "1" give "1"; names "1", "X" give "X".
            /// </summary>
            private string cpl_front_first_infill_txt(DtaFilePointer obj, int[][] infill_lst)
            {
                if (obj == null || infill_lst == null || infill_lst.Length == 0) return "";

                string infill_txt = "";
                for (int i = 0; i < infill_lst.GetLength(0); ++i)
                {
                    int mullion_pos = infill_lst[i][0];
                    int transom_pos = infill_lst[i][1];
                    infill_txt = "";
                    obj.lobjGet(new object[] { "FIELD", mullion_pos, transom_pos, "INFILL","NAME" }, ref infill_txt);
                    if (infill_txt.Length > 0 && infill_txt != "1") return infill_txt;
                }
                return infill_txt;
            }
            /// <summary>
            /// Collects each distinct non-empty infill name once, in the order first met across the
            /// cells. The result is an empty array when nothing is found or the input is null or
            /// empty.
            /// </summary>
            private string[] cpl_front_infill_txt_lst(DtaFilePointer obj, int[][] infill_lst)
            {
                if (obj == null || infill_lst == null || infill_lst.Length == 0) return new string[0];
                // empty result set as default
                string[] infill_txt_lst = new string[0];
                for (int i = 0; i < infill_lst.GetLength(0); ++i)
                {
                    int mullion_pos = infill_lst[i][0];
                    int transom_pos = infill_lst[i][1];
                    string infill_txt = "";
                    obj.lobjGet(new object[] { "FIELD", mullion_pos, transom_pos, "INFILL", "NAME" }, ref infill_txt);
                    if (infill_txt.Length > 0)
                        if (!infill_txt_lst.Contains(infill_txt))
                            infill_txt_lst = infill_txt_lst.Append(infill_txt);
                }
                return infill_txt_lst;
            }
            // Definition: alle Felder (defined_lst), deren Lage übereinstimmt mit einem Infill
            //             jedoch unter Ausschluss von Feldern, die selbst als Frame oder 
            //             Inneinster Infill definierten sind
            public static int[][] cpl_front_infill_frame_lst(DtaFilePointer obj , string _class)
            {
                DataKey data_key = new DataKey();
                data_key.set("FIELD");
                DataItem item = null;
                if (obj != null) item = obj.get(data_key);
                object[] mul_lst = { };
                if (item != null) item.getKeyList(ref mul_lst);
                int[][] cell_lst = new int[0][];
                foreach (int mul_pos in mul_lst)
                {
                    data_key = new DataKey();
                    data_key.set(new object[] { "FIELD", mul_pos });
                    item = null;
                    if (obj != null) item = obj.get(data_key);
                    object[] trans_lst = { };
                    if (item != null) item.getKeyList(ref trans_lst);
                    foreach (int trans_pos in trans_lst)
                    {
                        data_key = new DataKey();
                        data_key.set(new object[] { "FIELD", mul_pos, trans_pos, _class });
                        item = null;
                        if (obj != null) item = obj.get(data_key);
                        if (item != null)
                        {
                            // HOR and VER start at int.MaxValue, which is what cpl_front_cell_own
                            // receives unless lobjGet replaces it.
                            int mul_dim = int.MaxValue;
                            obj.lobjGet(new object[] { "FIELD", mul_pos, trans_pos, "HOR" }, ref mul_dim);
                            int tran_dim = int.MaxValue;
                            obj.lobjGet(new object[] { "FIELD", mul_pos, trans_pos, "VER" }, ref tran_dim);
                            int[][] self_lst = new int[0][];
                            if (cpl_front_cell_own(obj, "FIELD", mul_pos, trans_pos, mul_dim, tran_dim) != null) self_lst = cpl_front_cell_own(obj, "FIELD", mul_pos, trans_pos, mul_dim, tran_dim);
                            if (self_lst.Length > 0) cell_lst = cell_lst.Append(self_lst);
                        }
                    }
                }
                return cell_lst.Length > 0 ? cell_lst : null;
            }
            /// <summary>
            /// For each listed cell whose infill name equals infill_name exactly, clears the whole
            /// FIELD cell entry, not just its INFILL part. An empty infill_name also matches cells
            /// whose name reads back empty.
            /// </summary>
            private void cpl_front_infill_rem(DtaFilePointer obj , int[][] infill_lst , string infill_name)
            {
                if (obj == null || infill_lst == null || infill_lst.Length == 0) return;

                for (int i = 0; i < infill_lst.GetLength(0); ++i)
                {
                    int mullion_pos = infill_lst[i][0];
                    int transom_pos = infill_lst[i][1];
                    string infill_txt = "";
                    obj.lobjGet(new object[] { "FIELD", mullion_pos, transom_pos, "INFILL", "NAME" }, ref infill_txt);
                    if (infill_txt == infill_name)
                        obj.lobjSet(new object[] { "FIELD", mullion_pos, transom_pos }, null);
                }
                return;
            }
            /// <summary>
            /// Clears the FIELD entry of every listed cell whatever it holds, with no name check.
            /// </summary>
            private void cpl_front_frame_rem(DtaFilePointer obj, int[][] frame_lst)
            {
                if (obj == null || frame_lst == null || frame_lst.Length == 0) return;

                for (int i = 0; i < frame_lst.GetLength(0); ++i)
                {
                    int mullion_pos = frame_lst[i][0];
                    int transom_pos = frame_lst[i][1];
                    obj.lobjSet(new object[] { "FIELD", mullion_pos, transom_pos }, null);
                }
                return;
            }
            /// <summary>
            /// Returns true when some grid cell is not locked, or when some block cell from FIELD
            /// is covered by neither the infill list nor the frame list. Returns false for a null
            /// obj.
            /// </summary>
            private bool cpl_front_updateable_fields(DtaFilePointer obj)
            {
                if (obj == null) return false;

                int mullion_size = 0;
                //bearbeite alle Felder
                obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mullion_size);
                // Positions run from 0 through NBR inclusive, hence the increment. Example:
                // MULLION NBR 2 and TRANSOM NBR 1 give 3 x 2 = 6 cells, (0,0) to (2,1).
                ++mullion_size;
                int transom_size = 0;
                //bearbeite alle Felder
                obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref transom_size);
                ++transom_size;
                // Liste aller möglichen Elemente
                int[][] all_elems = new int[0][];
                for (int mullion_pos = 0; mullion_pos < mullion_size; ++mullion_pos)
                {
                    for (int transom_pos = 0; transom_pos < transom_size; ++transom_pos)
                    {
                        all_elems = all_elems.Append(new int[] { mullion_pos, transom_pos });
                    }
                }
                int[][] lock_lst = cpl_front_cell_locked(obj);
                // req_upd_lst keeps the grid cells that cpl_front_cell_locked does not return.
                int[][] req_upd_lst = all_elems.SetDiff(lock_lst);
                int[][] large_element_lst = cpl_front_elem_lst(obj,"FIELD");
                int[][] infill_lst = cpl_front_infill_frame_lst(obj,"INFILL");
                int[][] frame_lst = cpl_front_infill_frame_lst(obj,"FRAME");
                // Block cells already covered by an INFILL or FRAME list do not count toward the
                // result.
                large_element_lst = large_element_lst.SetDiff(infill_lst);
                large_element_lst = large_element_lst.SetDiff(frame_lst);
                return (req_upd_lst.Length > 0 || large_element_lst.Length > 0);
            }
        }
    }
}
