/*
 * Partial dialog logic for editing an elevation element's profile settings (frame, sash, infill)
 * and its administrative data (label, order number, country, presets, save/restore). Each *_action
 * handler reads the stored value from _profileData, takes the edited control value, and on a real
 * change writes it back into _profileData, copies the profile into _elemData as "PROFILE", and
 * calls the matching *_defaults method. The *_defaults methods refill the controls from the data
 * and redraw the preview while m_defaults_is_running is set, and every action handler returns at
 * once while that flag is true. The static helpers walk the shared _treeData/_fieldData trees to
 * list valid field keys and prune stale fields.
 */
namespace SolriNia.Dialoge
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Linq;
    using Cpl_Net;
    using LanlaVo;
    using SolriNia.Basics;
    using SolriNia.Controls;

    public partial class ElemDlg_Elevation : CplForm
    {

        #region Profile-Frame

        /// <summary>
        /// Handles an edit on the frame page, where key names the control that changed ("sash",
        /// "bottom", "door", "fix", "bar", "is_fixing", "sill_fixing", "thick", "width", "vt");
        /// unknown keys change nothing.
        /// </summary>
        void profile_frame_action(string key)
        {
            // Set while a *_defaults method refills controls, so a control update made there
            // cannot loop back into this handler.
            if (m_defaults_is_running) return;

            // Each stored value starts at 0 and stays 0 when the path is absent from _profileData;
            // it is both the fallback for the text box and the baseline for change detection.
            var def_sash = 0d;
            _profileData.get(new object[] { "FRAME", "REBATE", "SASH" }, ref def_sash);

            var def_bottom = 0d;
            _profileData.get(new object[] { "FRAME", "REBATE", "BOTTOM" }, ref def_bottom);

            var def_door = 0d;
            _profileData.get(new object[] { "FRAME", "REBATE", "DOOR" }, ref def_door);

            var def_fix = 0d;
            _profileData.get(new object[] { "FRAME", "REBATE", "FIX" }, ref def_fix);

            var def_bar = 0d;
            _profileData.get(new object[] { "FRAME", "REBATE", "BAR" }, ref def_bar);

            var def_isfix = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "IS_FIXING" }, ref def_isfix);
            var is_def_isfix = (def_isfix == 1);

            var def_sillfix = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "SILL_FIXING" }, ref def_sillfix);
            var is_def_sillfix = (def_sillfix == 1);

            var def_thick = 0d;
            _profileData.get(new object[] { "FRAME", "FIXING", "THICK" }, ref def_thick);

            var def_width = 0d;
            _profileData.get(new object[] { "FRAME", "FIXING", "WIDTH" }, ref def_width);

            var def_vt = 0d;
            _profileData.get(new object[] { "FRAME", "FIXING", "VT" }, ref def_vt);

            if (key == "sash")
            {
                var val_sash = def_sash;
                // val_sash starts as the stored value, so if getVal leaves it untouched the
                // comparison below sees no change.
                tb_frame_sash.getVal(ref val_sash);
                // Writing the value back shows the parsed number in the box rather than the raw
                // typed text.
                tb_frame_sash.setVal(val_sash);
                // Only a real change is stored and redrawn; e.g. stored 12, typed 12 gives no
                // update and no redraw.
                if (val_sash != def_sash)
                {
                    _profileData.set(new object[] { "FRAME", "REBATE", "SASH" }, val_sash);
                    // The edited profile is copied into the element attributes after every change
                    // so the element always carries the current "PROFILE".
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "bottom")
            {
                var val_bottom = def_bottom;
                tb_frame_bottom.getVal(ref val_bottom);
                tb_frame_bottom.setVal(val_bottom);
                if (val_bottom != def_bottom)
                {
                    _profileData.set(new object[] { "FRAME", "REBATE", "BOTTOM" }, val_bottom);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "door")
            {
                var val_door = def_door;
                tb_frame_door.getVal(ref val_door);
                tb_frame_door.setVal(val_door);
                if (val_door != def_door)
                {
                    _profileData.set(new object[] { "FRAME", "REBATE", "DOOR" }, val_door);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "fix")
            {
                var val_fix = def_fix;
                tb_frame_fix.getVal(ref val_fix);
                tb_frame_fix.setVal(val_fix);
                if (val_fix != def_fix)
                {
                    _profileData.set(new object[] { "FRAME", "REBATE", "FIX" }, val_fix);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "bar")
            {
                var val_bar = def_bar;
                tb_frame_bar.getVal(ref val_bar);
                tb_frame_bar.setVal(val_bar);
                if (val_bar != def_bar)
                {
                    _profileData.set(new object[] { "FRAME", "REBATE", "BAR" }, val_bar);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "is_fixing")
            {
                // Checkbox values are stored as 1 when checked and null when not, never 0, and
                // unlike the numeric fields they refresh on every click without a change check.
                _profileData.set(new object[] { "FRAME", "FIXING", "IS_FIXING" }, chk_is_fixing.Checked ? 1 : (object)null);
                _elemData.att_set("PROFILE", _profileData);
                profile_frame_defaults();
            }
            else if (key == "sill_fixing")
            {
                _profileData.set(new object[] { "FRAME", "FIXING", "SILL_FIXING" }, this.chk_sill_fixing.Checked ? 1 : (object)null);
                _elemData.att_set("PROFILE", _profileData);
                profile_frame_defaults();
            }
            else if (key == "thick")
            {
                var val_thick = def_thick;
                tb_frame_thick.getVal(ref val_thick);
                tb_frame_thick.setVal(val_thick);
                if (val_thick != def_thick)
                {
                    _profileData.set(new object[] { "FRAME", "FIXING", "THICK" }, val_thick);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "width")
            {
                var val_width = def_width;
                tb_frame_width.getVal(ref val_width);
                tb_frame_width.setVal(val_width);
                if (val_width != def_width)
                {
                    _profileData.set(new object[] { "FRAME", "FIXING", "WIDTH" }, val_width);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "vt")
            {
                var val_vt = def_vt;
                tb_frame_vt.getVal(ref val_vt);
                tb_frame_vt.setVal(val_vt);
                if (val_vt != def_vt)
                {
                    _profileData.set(new object[] { "FRAME", "FIXING", "VT" }, val_vt);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
        }

        /// <summary>
        /// Refills the sash rebate boxes from _profileData (0 for missing paths), copies the frame
        /// data into the element when it is a directory, and redraws the preview showing the "SASH"
        /// profiles.
        /// </summary>
        void profile_sash_defaults()
        {
            // Raised before the setVal calls so profile_sash_action ignores anything they trigger;
            // it is lowered only at the end, after the redraw.
            m_defaults_is_running = true;

            var def_frame = 0d;
            _profileData.get(new object[] { "SASH", "REBATE", "FRAME" }, ref def_frame);

            var def_bottom = 0d;
            _profileData.get(new object[] { "SASH", "REBATE", "BOTTOM" }, ref def_bottom);

            var def_door = 0d;
            _profileData.get(new object[] { "SASH", "REBATE", "DOOR" }, ref def_door);

            var def_fix = 0d;
            _profileData.get(new object[] { "SASH", "REBATE", "FIX" }, ref def_fix);

            var def_bar = 0d;
            _profileData.get(new object[] { "SASH", "REBATE", "BAR" }, ref def_bar);

            tb_sash_frame.setVal(def_frame);
            tb_sash_bottom.setVal(def_bottom);
            tb_sash_door.setVal(def_door);
            tb_sash_fix.setVal(def_fix);
            tb_sash_bar.setVal(def_bar);

            // FRAME is only written when _frameData holds a directory, so an empty frame tree
            // never replaces the element's stored frame.
            if (_frameData.isDir()) _elemData.att_set("FRAME", _frameData);

            // The preview is cleared before drawing, so only the current profile set is shown, and
            // zoomExtents fits the view to the new drawing.
            this.dp_img.gdx().clear();
            cpl_gdx_image_elem_profiles(this.dp_img.gdx(), "SASH");
            this.dp_img.zoomExtents();

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Sash-page counterpart of profile_frame_action for the keys "frame", "bottom", "door",
        /// "fix" and "bar", all under SASH\REBATE.
        /// </summary>
        void profile_sash_action(string key)
        {
            if (m_defaults_is_running) return;

            var def_frame = 0d;
            _profileData.get(new object[] { "SASH", "REBATE", "FRAME" }, ref def_frame);

            var def_bottom = 0d;
            _profileData.get(new object[] { "SASH", "REBATE", "BOTTOM" }, ref def_bottom);

            var def_door = 0d;
            _profileData.get(new object[] { "SASH", "REBATE", "DOOR" }, ref def_door);

            var def_fix = 0d;
            _profileData.get(new object[] { "SASH", "REBATE", "FIX" }, ref def_fix);

            var def_bar = 0d;
            _profileData.get(new object[] { "SASH", "REBATE", "BAR" }, ref def_bar);

            // Same pattern per key: read the box starting from the stored value, echo it back, and
            // store plus redraw only when it differs.
            if (key == "frame")
            {
                var val_frame = def_frame;
                tb_sash_frame.getVal(ref val_frame);
                tb_sash_frame.setVal(val_frame);
                if (val_frame != def_frame)
                {
                    _profileData.set(new object[] { "SASH", "REBATE", "FRAME" }, val_frame);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_sash_defaults();
                }
            }
            else if (key == "bottom")
            {
                var val_bottom = def_bottom;
                tb_sash_bottom.getVal(ref val_bottom);
                tb_sash_bottom.setVal(val_bottom);
                if (val_bottom != def_bottom)
                {
                    _profileData.set(new object[] { "SASH", "REBATE", "BOTTOM" }, val_bottom);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_sash_defaults();
                }
            }
            else if (key == "door")
            {
                var val_door = def_door;
                tb_sash_door.getVal(ref val_door);
                tb_sash_door.setVal(val_door);
                if (val_door != def_door)
                {
                    _profileData.set(new object[] { "SASH", "REBATE", "DOOR" }, val_door);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_sash_defaults();
                }
            }
            else if (key == "fix")
            {
                var val_fix = def_fix;
                tb_sash_fix.getVal(ref val_fix);
                tb_sash_fix.setVal(val_fix);
                if (val_fix != def_fix)
                {
                    _profileData.set(new object[] { "SASH", "REBATE", "FIX" }, val_fix);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_sash_defaults();
                }
            }
            else if (key == "bar")
            {
                var val_bar = def_bar;
                tb_sash_bar.getVal(ref val_bar);
                tb_sash_bar.setVal(val_bar);
                if (val_bar != def_bar)
                {
                    _profileData.set(new object[] { "SASH", "REBATE", "BAR" }, val_bar);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_sash_defaults();
                }
            }
        }

        /// <summary>
        /// Refills the infill panel boxes (thick, inset, vt) from INFILL\PANEL and redraws the
        /// preview with the "INFILL" profiles, with the same guard flag as the sash page.
        /// </summary>
        void profile_infill_defaults()
        {
            m_defaults_is_running = true;

            var def_thick = 0d;
            _profileData.get(new object[] { "INFILL", "PANEL", "THICK" }, ref def_thick);

            var def_inset = 0d;
            _profileData.get(new object[] { "INFILL", "PANEL", "INSET" }, ref def_inset);

            var def_vt = 0d;
            _profileData.get(new object[] { "INFILL", "PANEL", "VT" }, ref def_vt);

            tb_infill_thick.setVal(def_thick);
            tb_infill_inset.setVal(def_inset);
            tb_infill_vt.setVal(def_vt);

            if (_frameData.isDir()) _elemData.att_set("FRAME", _frameData);

            this.dp_img.gdx().clear();
            cpl_gdx_image_elem_profiles(this.dp_img.gdx(), "INFILL");
            this.dp_img.zoomExtents();

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Infill-page handler for "thick", "inset" and "vt"; a changed value is written to
        /// INFILL\PANEL and profile_infill_defaults redraws.
        /// </summary>
        void profile_infill_action(string key)
        {
            if (m_defaults_is_running) return;

            var def_thick = 0d;
            _profileData.get(new object[] { "INFILL", "PANEL", "THICK" }, ref def_thick);

            var def_inset = 0d;
            _profileData.get(new object[] { "INFILL", "PANEL", "INSET" }, ref def_inset);

            var def_vt = 0d;
            _profileData.get(new object[] { "INFILL", "PANEL", "VT" }, ref def_vt);

            if (key == "thick")
            {
                var val_thick = def_thick;
                tb_infill_thick.getVal(ref val_thick);
                tb_infill_thick.setVal(val_thick);
                if (val_thick != def_thick)
                {
                    _profileData.set(new object[] { "INFILL", "PANEL", "THICK" }, val_thick);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_infill_defaults();
                }
            }
            else if (key == "inset")
            {
                var val_inset = def_inset;
                tb_infill_inset.getVal(ref val_inset);
                tb_infill_inset.setVal(val_inset);
                if (val_inset != def_inset)
                {
                    _profileData.set(new object[] { "INFILL", "PANEL", "INSET" }, val_inset);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_infill_defaults();
                }
            }
            else if (key == "vt")
            {
                var val_vt = def_vt;
                tb_infill_vt.getVal(ref val_vt);
                tb_infill_vt.setVal(val_vt);
                if (val_vt != def_vt)
                {
                    _profileData.set(new object[] { "INFILL", "PANEL", "VT" }, val_vt);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_infill_defaults();
                }
            }
        }

        #endregion

        /// <summary>
        /// Handles the admin page: label, order and country edits, restore, save, preset handling,
        /// reset and leaving the dialog via "object".
        /// </summary>
        void admin_action(string key)
        {
            if (m_defaults_is_running) return;

            // elem stays an unopened pointer when no element is being edited; it is only opened
            // read-write on the edited ELEM object.
            var e_elem = new Ename();
            var elem = new DtaFilePointer();
            if (Main.editObj(ref e_elem, "ELEM"))
                elem = DtaFilePointer.open(DtaType.cplDta_ENAME, DtaFilePointer.kReadWrite, e_elem);

            // The element's own COUNTRY wins; the configured "_COUNTRY" is used only when the
            // element has none.
            string country = "";
            if (!_elemData.att_get("COUNTRY", ref country)) Main.cfgGet("_COUNTRY", ref country);

            string label = "";
            // The label is read up front because several branches need the current text for
            // display or editing.
            elem.lobjGet(new[] { "", "LABEL" }, ref label);

            if (key == "country")
            {
                // Switching the country only changes which language of the same label is shown and
                // stores the new code; the label itself is not rewritten.
                var act_country_code = cb_country.getCountryCode(cb_country.SelectedIndex);
                tb_label.Text = Main.bezGet(label, act_country_code);
                _elemData.att_set("COUNTRY", act_country_code);
            }
            else if (key == "label")
            {
                // Validate receives the label by ref with the current country, and whatever it
                // leaves in label is stored.
                tb_label.Validate(ref label, country);
                elem.lobjSet(new[] { "", "LABEL" }, label);
            }

            else if (key == "label_edit")
            {
                var newLabel = btn_label_edit.Clicked(label, country);
                // An empty result from the edit button means nothing was chosen, so the stored
                // label and box stay as they are.
                if (newLabel.Length > 0)
                {
                    elem.lobjSet(new[] { "", "LABEL" }, newLabel);
                    tb_label.Text = Main.bezGet(newLabel, country);
                }
            }

            else if (key == "order")
            {
                // The order number is trimmed and shown trimmed, so the box and the stored ORDER
                // always match.
                string order = tb_order.Text;
                order = order.Trim();
                tb_order.Text = order;
                elem.lobjSet(new[] { "", "ORDER" }, order);
            }

            else if (key == "restore")
            {
                int m_ret = 0;
                // ObjRestore returns 1 when a restore took place; only then is the element
                // reinitialised and the page reloaded.
                m_ret = LspDlg.ObjRestore("ELEM", 1, this.Handle.ToInt32());
                if (m_ret == 1)
                {
                    var vl = new VertexArray();
                    // VL is read and written straight back so it is set again before MODE is
                    // switched to "ADMIN" and the element is reinitialised.
                    _elemData.att_get("VL", ref vl);
                    _elemData.att_set("VL", vl);
                    _elemData.att_set("MODE", "ADMIN");
                    Main.elemInit();
                    readDataItems();
                    admin_defaults();
                }
            }

            else if (key == "save")
            {
                // The whole element tree is rebuilt from the dialog config, then the generated GEN
                // is computed from it through a temporary REALDATE pointer that is closed right
                // after use.
                var new_gen = _elemData.gen_from_cfg(true);

                var ptr_dta = DtaFilePointer.open(DtaType.cplDta_REALDATE, DtaFilePointer.kReadWrite);
                ptr_dta.set(null, new_gen);
                elem.set("GEN", _elemData.gen(ptr_dta));
                DtaFilePointer.close(ref ptr_dta);

                // TREE, FIELD, PROFILE and DIMENSION are copied unconditionally, while VL is
                // copied only when the generated tree actually has one.
                elem.set("TREE", new_gen.get("TREE"));
                elem.set("FIELD", new_gen.get("FIELD"));
                elem.set("PROFILE", new_gen.get("PROFILE"));
                elem.set("DIMENSION", new_gen.get("DIMENSION"));
                var vl = new VertexArray();
                if (new_gen.get("VL", ref vl))
                    elem.set("VL", vl);

                // The page is reloaded only after a successful ObjSave; a failed save leaves the
                // controls as they are.
                if (LspDlg.ObjSave("ELEM"))
                {
                    readDataItems();
                    admin_defaults();
                }
            }

            else if (key == "object")
            {
                // Assigns 3 to the form-level m_ret, not the local of the restore branch, before
                // closing the dialog.
                m_ret = 3;
                this.Close();
            }

            else if (key == "preset")
            {
                LspFcn.elemPresetSave();
                readDataItems();
                admin_defaults();
            }

            else if (key == "preset_rem")
            {
                // The warning text is shown only when ObjPresetRem returns 1, but the page is
                // reloaded in either case so the remove button state is refreshed.
                if (Ath.ObjPresetRem("ELEM") == 1)
                {
                    string msg = Main.getMsg("ATH_CS_ELEM_034", "Element");
                    msg = msg + "\n" + Main.getMsg("ATH_ELEM_049", "Voreinstellungen entfernt");
                    MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                readDataItems();
                admin_defaults();
            }

            else if (key == "reset")
            {
                // Reset reloads the admin page and then runs defaults0 as well, so the other pages
                // are refilled too.
                ath_elem_reset();
                readDataItems();
                admin_defaults();
                defaults0();
            }
        }

        /// <summary>
        /// Loads the admin page from the edited element and _elemData, then draws the element
        /// preview in the view direction derived below.
        /// </summary>
        void admin_defaults()
        {
            m_defaults_is_running = true;

            var e_elem = new Ename();
            var elem = new DtaFilePointer();
            if (Main.editObj(ref e_elem, "ELEM"))
                elem = DtaFilePointer.open(DtaType.cplDta_ENAME, DtaFilePointer.kReadWrite, e_elem);

            string name = "";
            elem.lobjGet(new[] { "", "NAME" }, ref name);

            string order = ""; // Bestellnummer
            elem.lobjGet(new[] { "", "ORDER" }, ref order);

            string country = ""; // Laenderkennung
            if (!_elemData.att_get("COUNTRY", ref country)) Main.cfgGet("_COUNTRY", ref country);

            string label = ""; // Bezeichnungstext
            elem.lobjGet(new[] { "", "LABEL" }, ref label);

            // A missing VIEW stays null and counts as 0 in the calculation below.
            int? view = null; // 0 = von innen (Ausbau) | 1 = von aussen (Einbau)
            _elemData.att_get("VIEW", ref view);

            var orig = new Ename();
            // With an origin object, its elevation type or model decides whether the view is
            // mirrored; without one the config value ELEVATIONTYPE == 1 decides.
            var b_orig = _elemData.att_get("ORIG", ref orig);
            var b_orig_render_first = false;
            if (!Ename.isNullOrEmpty(orig))
                b_orig_render_first = (cpl.elevationType(orig) || cpl.elevationModel(orig));
            else
            {
                int col = 0;
                Main.cfgGet("ELEVATIONTYPE", ref col);
                b_orig_render_first = col == 1;
            }

            // Mirroring flips the view, e.g. VIEW 0 with b_orig_render_first gives dim_view 1, and
            // VIEW 1 gives 0; otherwise the view is used as is.
            var dim_view = b_orig_render_first ? 1 - view.GetValueOrDefault() : view.GetValueOrDefault();

            // Writing COUNTRY back means a config fallback becomes the element's own country from
            // now on.
            _elemData.att_set("COUNTRY", country);
            this.cb_country.selectCountry(country);

            this.lbl_name.setTxt(elem);
            this.tb_order.Text = order;
            this.tb_label.Text = Main.bezGet(label, country);

            this.lbl_prodsys.setTxt(elem);

            this.lbl_msg.Text = "";

            // The remove-preset button is enabled only when the config holds at least one ELEM
            // preset key; a missing config node gives an empty list.
            var preset0 = Main.cfgGet(new[] { "*ATH_OBJ_PROP*", "*ELEM*" });
            var preset = new object[0];
            if (preset0 != null) preset0.getKeyList(ref preset);
            btn_preset_rem.Enabled = preset.Length > 0;

            // The preview uses a freshly generated tree with VIEW overridden by dim_view;
            // _elemData's own VIEW is left untouched.
            var elem0 = _elemData.gen_from_cfg(true);
            elem0.set("VIEW", dim_view);
            cpl_dcl_image_elem(this.dp_img, elem0, null);

            // The element pointer opened above is closed before the guard flag is cleared.
            DtaFilePointer.close(ref elem);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Draws an octant selector: the vertices of an eight-sided shape around the origin, with
        /// the one whose octant number matches act_okt filled in MATERIAL colour and the rest in
        /// NONE.
        /// </summary>
        public void imageElemOktant(string act_okt)
        {
            this.dp_img_okt1.gdx().clear();

            // Points start at 22.5° and step by 45° on a radius of 100, so they lie between the
            // axes; the ninth point (22.5° + 360°) repeats the first direction and closes the
            // outline.
            double phi = Main.gRad(22.5);
            Point3dArray pts = new Point3dArray();
            for (int o = 0; o < 9; o++)
            {
                pts = pts.append(Main.polar(Point3d.kOrigin, phi, 100));
                phi = Main.gAng(phi + Main.gRad(45));
            }
            var vl = new VertexArray();
            vl.fromPoints(pts, true);

            // act_okt must be a numeric string; Convert.ToInt32 throws on other text and returns 0
            // for null.
            var act_okt_nr = Convert.ToInt32(act_okt);
            for (int k = 0; k < vl.len(); k++)
            {
                var vx = vl.getVertex(k);
                int okt = Main.gVxOktant(vx);
                // Each vertex is drawn on its own so it can get its own colour flag.
                var f1 = GdxBasics.flag_make(0, okt == act_okt_nr? Gdx.color.MATERIAL: Gdx.color.NONE);
                this.dp_img_okt1.gdx().imageVl(null, f1, new VertexArray(new[] { vx }));
            }
            this.dp_img_okt1.zoomExtents();
        }

        #region STATIC

        // für tree[]: return: {val} + valOther + childs
        public static string[] cpl_elem_dlg_fields(string[] stack)
        {
            // Collects valid field keys depending on VIEW from the shared _treeData: the node's
            // value, the mirrored-view key where it applies, then the same for every child, depth
            // first. A null VIEW makes both view additions below drop the number.
            int? view = null;
            _elemData.att_get("VIEW", ref view); // 0 = von innen (Ausbau) | 1 = von aussen (Einbau)

            // An empty stack starts from the first top-level key of the tree; an empty or missing
            // tree keeps the stack empty.
            if (stack.Length == 0)
            {
                object[] keys = new object[0];
                if (_treeData != null) _treeData.getKeyList(ref keys);
                if (keys.Length > 0) stack = new[] { (string)keys[0] };
            }

            var val = "";
            // A node's own value is stored under the "" child key, which is why that key is
            // skipped when listing children below.
            if (_treeData != null) _treeData.get(CplArray.Append(stack, ""), ref val);

            var fields = new[] { val };

            // If the value is the stack key with the current view digit appended, the key for the
            // other view is added; e.g. with view 0 a value ending in 0 also lists the same key
            // ending in 1.
            if (val == cpl.lst_key(stack, "\\") + view)
                fields = CplArray.Append(fields, cpl.lst_key(stack, "\\") + (1 - view));

            // The reverse case: a value carrying the other view's digit also lists the current
            // view's key, so both orientations stay valid.
            if (val == cpl.lst_key(stack, "\\") + (1 - view))
                fields = CplArray.Append(fields, cpl.lst_key(stack, "\\") + view);

            var path = new DataKey();
            if (stack != null && stack.Length > 0) path.set(stack);

            DataItem item = null;
            if (_treeData != null) item = _treeData.get(path);

            // Children are visited in the order getKeyList returns them, each adding its own list
            // after the parent's entries.
            if (item != null)
            {
                object[] keys = new object[0];
                if (item != null) item.getKeyList(ref keys);
                keys = (object[])CplArray.Remove(keys, "");
                foreach (string key in keys)
                {
                    var ff = cpl_elem_dlg_fields(CplArray.Append(stack, key));
                    fields = CplArray.Append(fields, ff);
                }
            }

            return fields;
        }

        // für fields[]: return: {val} + valOther + childs
        public static string[] cpl_elem_fields(DataItem tree, int view, string[] stack)
        {
            // Same walk as cpl_elem_dlg_fields but over a given tree and view; it only adds the
            // other-view key when the value carries the given view, not the reverse.
            if (stack.Length == 0)
            {
                object[] keys = new object[0];
                if (tree != null) tree.getKeyList(ref keys);
                if (keys.Length > 0) stack = new[] { (string)keys[0] };
            }

            var val = "";
            if (tree != null) tree.get(CplArray.Append(stack, ""), ref val);

            var fields = new[] { val };
            // E.g. view 1 and a value equal to the stack key plus "1" also adds the key plus "0".
            if (val.ToString() == cpl.lst_key(stack, "\\") + view)
                fields = CplArray.Append(fields, cpl.lst_key(stack, "\\") + (1 - view));

            var path = new DataKey();
            if (stack != null && stack.Length > 0) path.set(stack);

            DataItem item = null;
            if (tree != null) item = tree.get(path);

            if (item != null)
            {
                object[] keys = new object[0];
                if (item != null) item.getKeyList(ref keys);
                keys = (object[])CplArray.Remove(keys, "");
                // Keys are cast to string in the foreach, so the tree's child keys are expected to
                // be strings.
                foreach (string key in keys)
                {
                    var ff = cpl_elem_fields(tree, view, CplArray.Append(stack, key));
                    fields = CplArray.Append(fields, ff);
                }
            }
            return fields;
        }

        /// <summary>
        /// Returns the VARIANT node for an elevation object; when the object has VARIANT\REF, the
        /// referenced elevation's variants are returned instead (one level, the reference is not
        /// followed further).
        /// </summary>
        public static DataItem cpl_elem_variants(string obj)
        {
            // A null object name is turned into "" so the lookup paths never contain null.
            if (obj == null || obj.Length == 0) obj = "";

            var variants = new DataItem();

            var _elevation = "";
            // The DataItem created above is replaced in both branches, so the result is whatever
            // elemGet returns.
            if (Main.elemGet(new object[] { "ELEVATION", obj, "VARIANT", "REF" }, ref _elevation))
            {
                variants = Main.elemGet(new object[] { "ELEVATION", _elevation, "VARIANT" });
            }
            else
            {
                variants = Main.elemGet(new object[] { "ELEVATION", obj, "VARIANT" });
            }

            return variants;
        }

        /// <summary>
        /// Removes every entry of _fieldData whose key is not among the field keys listed by
        /// cpl_elem_dlg_fields for the whole tree, then writes FIELD back into the element.
        /// </summary>
        public static void cpl_elem_dlg_field_purge()
        {
            // An empty stack makes the walk start at the first top-level key of _treeData.
            var keys = cpl_elem_dlg_fields(new string[] { });

            object[] fields = new object[0];
            if (_fieldData != null) _fieldData.getKeyList(ref fields);
            foreach (string field in fields)
            {
                // Unknown fields are cleared by setting them to null, which also removes entries
                // that belong to a view no longer listed.
                if (!CplArray.Contains(keys, field)) _fieldData.set(field, null);
            }

            // FIELD is written back only when the pruned data is still a directory.
            if (_fieldData.isDir()) _elemData.att_set("FIELD", _fieldData);
        }

        #endregion
    }
}
