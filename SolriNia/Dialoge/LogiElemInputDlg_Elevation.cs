/*
 * Edits the attributes of one element built from an input contour, keeping them in two attribute
 * sets: `_logiElemData` for the element and `_logiInputData` for the contour, its offsets and the
 * selected segment. `DlgInit` sets up the text boxes and chooses a tab from MODE.
 * `ath_logi_elem_input_defaults` then reads both sets, makes tag and position unique within the
 * resolved project, rebuilds the offset list and preview outline, writes the results back and
 * fills every control. Each control event passes a key string to `ath_logi_elem_input_action`,
 * which updates the attribute sets; keys that change geometry, mode or project run the defaults
 * again to refresh the form and the preview drawn by `cpl_dcl_image_logi_input`. The
 * `m_defaults_is_running` flag is shared state that keeps the control events raised while the
 * defaults are being written from feeding back into the action method.
 */
using System;
using System.Collections;
using Cpl_Net;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Dialog form based on CplForm. The dialog reads and writes element data only through the two
    /// public attribute sets and the project files it opens, so whatever the caller puts into those
    /// sets before DlgInit decides what the form shows.
    /// </summary>
    public class LogiElemInputDlg_Elevation : CplForm
    {
        #region- FIELDS -

        #region- General -
        /// <summary>
        /// Element attributes read or written here: MODE, COUNTRY, LABEL, VIEW, SOLID, BUILD, TAG,
        /// CPOS, NBR, OUTL and MTX.
        /// </summary>
        public AttributeMgr _logiElemData = new AttributeMgr("LOGI_ELEM");
        /// <summary>
        /// Contour attributes read or written here: DE, IS_VAR, MODE, VL, DL and IDX.
        /// </summary>
        public AttributeMgr _logiInputData = new AttributeMgr("LOGI_INPUT");
        #endregion
        #endregion
        
        #region- METHODS -

        #region- General -
        /// <summary>
        /// Switches between the main and setting tabs and stores the active tab as MODE so DlgInit
        /// reopens the same tab.
        /// </summary>
        private void ath_logi_elem_input_action0(string key)
        {
            // Called from TabCtrl_SelectedIndexChanged; any other key changes neither MODE nor the
            // controls.
            if (key == "main")
            {
                _logiElemData.att_set("MODE", "MAIN");
                ath_logi_elem_input_defaults();
            }
            else if (key == "setting")
            {
                _logiElemData.att_set("MODE", "SETTING");
                athLogiElemSettingCtrl1.defaults();
            }
        }
        /// <summary>
        /// Runs from DlgInit, from a switch to the main tab and after the action keys prev, next,
        /// de, is_var and project_edit. It reads stored values with fallbacks and resolves the
        /// project. It makes the tag and position unique, rebuilds DL and the preview outline, and
        /// writes TAG, COUNTRY, LABEL, DL, DE, IDX, OUTL and MTX back before filling the controls.
        /// Later action calls therefore always see the validated values.
        /// </summary>
        private void ath_logi_elem_input_defaults()
        {
            // Setting radio buttons, the check box and the country combo below raises their change
            // events; this flag makes ath_logi_elem_input_action return at once so those events do
            // not write back or re-enter this method.
            m_defaults_is_running = true;

            // RESOURCE
            int et = 0;
            // et stays 0 when the configuration has no ELEVATIONTYPE; only the value 1 switches
            // the 2D/3D radio texts below.
            Main.cfgGet("ELEVATIONTYPE", ref et);

            // COUNTRY
            string country = "";
            // The element's own COUNTRY wins; the configured _COUNTRY is used only when the
            // attribute is missing.
            if (!_logiElemData.att_get("COUNTRY", ref country)) Main.cfgGet("_COUNTRY", ref country);

            // LABEL
            string label = "";
            _logiElemData.att_get("LABEL", ref label);
            // A non-empty label without a backslash is passed through Main.bezSet with the
            // country. Empty labels and labels that already contain a backslash are kept as they
            // are.
            if (label.Length > 0 && label.IndexOf("\\") == -1) Main.bezSet(ref label, label, country);

            // DE
            double de = 0;
            _logiInputData.att_get("DE", ref de);

            // VIEW
            int view = 0;
            _logiElemData.att_get("VIEW", ref view);

            // IS_VAR
            int is_var0 = 0;
            _logiInputData.att_get("IS_VAR", ref is_var0);
            // Only the stored value 1 means variable mode; any other value, or none, means one
            // offset for all segments.
            bool is_var = (is_var0 == 1);

            // SOLID
            int solid0 = 0;
            _logiElemData.att_get("SOLID", ref solid0);
            bool solid = (solid0 == 1);

            // CAD -> FE
            lUnit insunit = lUnit.MM;
            // The MM start value is always overwritten by the current drawing unit.
            insunit = Main.acadUnitGet();
            // This scale matrix is applied only to the stored outline OUTL further down, not to
            // MTX.
            Matrix3d mtx_cad2fe = cpl_g_mtx_units(insunit, lUnit.MM);

            // VALIDATE POSITION
            Ename project0 = new Ename();
            // A stored BUILD is opened as exr, which is read only for the lot rows and is closed
            // at the end of the method.
            bool found_project0 = _logiElemData.att_get("BUILD", ref project0);
            DtaFilePointer exr = new DtaFilePointer();
            if (found_project0) exr = DtaFilePointer.open(DtaType.kObject, DtaFilePointer.kReadWrite, project0, null);
            // project1 is the key for both build-map lookups below and the source of the project
            // and offer labels.
            Ename project1 = Main.buildObjProject(project0);
            DtaFilePointer exr1 = new DtaFilePointer();
            bool is_exr1_open = false;
            // The project file is only opened when the resolved project has both ids non-zero; the
            // flag records this so the pointer is closed only if it was opened.
            if (project1 != null && project1.e0 != 0 && project1.e1 != 0)
            {
                is_exr1_open = true;

                exr1 = DtaFilePointer.open(DtaType.kObject, DtaFilePointer.kReadWrite, project1, null);
            }

            // Called even when the project file was not opened, in which case it receives an empty
            // file pointer.
            DataItem Data = cpl_elevation_tag_new(exr1);
            string tag = "";
            // A stored TAG wins; the default tag is used only when the stored one is empty.
            _logiElemData.att_get("TAG", ref tag);
            if (tag.Length == 0) Data.get("TAG", ref tag);
            string cpos = "";
            // Unlike TAG, CPOS falls back to the default only when the attribute is missing, so a
            // stored empty CPOS stays empty.
            if (!_logiElemData.att_get("CPOS", ref cpos)) Data.get("CPOS", ref cpos);
            int nbr = 0;
            _logiElemData.att_get("NBR", ref nbr);

            // VALIDATE
            object[] tagL = new object[0];
            // The loop ends only once the tag is absent from the project's TAG ELEM list, so even
            // the element's own stored tag is moved on if that list already holds it.
            Main.cfgDir(new object[] { "*BUILD_MAP*", project1, "TAG", "ELEM" }, ref tagL);
            while (CplArray.Contains(tagL, tag)) Main.strIncrement(ref tag, 1);
            // Same rule for the position against the project's POSITION list in the build map.
            tagL = new object[0];
            Main.cfgDir(new object[] { "*BUILD_MAP*", project1, "POSITION" }, ref tagL);
            while (CplArray.Contains(tagL, cpos)) Main.strIncrement(ref cpos, 1);

            // INPUT
            string mode = "";
            _logiInputData.att_get("MODE", ref mode);
            VertexArray vl = new VertexArray();
            _logiInputData.att_get("VL", ref vl);
            // Written back so that the action method, which reads TAG, COUNTRY and LABEL directly,
            // works with the validated values.
            _logiElemData.att_set("TAG", tag);
            _logiElemData.att_set("COUNTRY", country);
            _logiElemData.att_set("LABEL", label);

            // named views
            if (1 == et)
            {
                // Alternative texts used when ELEVATIONTYPE is 1; otherwise the radios get the
                // same keys and fallbacks as in setRscMAP.
                radio_2D.Text = Main.getMsg("ATH_BIM_002", "Fertigungszeichnung");
                radio_3D.Text = Main.getMsg("ATH_BIM_003", "CAD-Position");
            }
            else
            {
                radio_2D.Text = Main.getMsg("ATH_DCL_DRAW_002", "Ansicht");
                radio_3D.Text = Main.getMsg("ATH_DCL_ST3D_176", "Volumenkoerper");
            }

            // DIS COUNTRY
            cb_country.selectCountry(country);

            // DIS LABEL
            tb_label.Text = Main.bezGet(label, country);

            // IMAGE
            VertexArray dp_outl = new VertexArray();
            double[] dl = new double[] { };
            int idx = 0;
            // A contour needs at least two vertices. With fewer, dl stays empty and idx 0, dp_outl
            // stays empty, and the preview branch below disables the contour controls.
            if (vl != null && vl.len() > 1)
            {
                _logiInputData.att_get("DL", ref dl);
                if (dl.Length == 0)
                {
                    // With no stored per-segment offsets, every segment gets the single offset DE;
                    // e.g. DE = 50 and four segments gives {50, 50, 50, 50}.
                    double[] defaultDl = new double[]
					{
						de
					};
                    while (defaultDl.Length < vl.len())
                    {
                        defaultDl = CplArray.Append(defaultDl, defaultDl[defaultDl.Length - 1]);
                    }
                    dl = defaultDl;
                }
                idx = 0;
                _logiInputData.att_get("IDX", ref idx);
                // An out-of-range stored index falls back to the first segment, so dl[idx] below
                // stays within the offset list built above.
                idx = ((vl.len() > 0 && idx < vl.len()) ? idx : 0);
                dp_outl = new VertexArray(vl);
                dp_outl.offset(dl);
                // DE shown in the text box is always the offset of the selected segment, so
                // switching segments with prev/next changes the displayed value.
                de = dl[idx];
            }
            // Written even without a contour, in which case DL becomes empty and IDX 0. This also
            // overwrites any IDX of -1 left by "prev" on an empty contour.
            _logiInputData.att_set("DL", dl);
            _logiInputData.att_set("DE", de);
            _logiInputData.att_set("IDX", idx);

            // DP PREVIEW
            if (dp_outl.len() > 0)
            {
                Point3d origin = new Point3d();
                ArrayList list = Main.gVlExtmax(dp_outl);
                // If gVlExtmax returns an empty list, origin stays at the default Point3d, so the
                // contour is moved by a zero vector.
                if (list.Count > 0) origin = (Point3d)list[0];
                VertexArray trans_dp_outl = new VertexArray(dp_outl);
                // The preview contour is moved so that the first point returned by gVlExtmax
                // becomes the origin; that point, transformed into the UCS, becomes the origin of
                // the stored matrix.
                trans_dp_outl.move(origin.asVector().scale(-1.0));

                // MTX
                Matrix3d ucs = Main.gMtxUcs();
                // The preview origin is taken into the UCS, and the UCS matrix then gets that
                // point as its origin while keeping its own three axes.
                origin.transformBy(ucs);
                ucs.setCoordSystem(origin, ucs.axis(0), ucs.axis(1), ucs.axis(2));

                // SET
                _logiElemData.att_set("OUTL", trans_dp_outl.transformBy(mtx_cad2fe));
                _logiElemData.att_set("MTX", ucs);

                // DIS
                tb_de.setVal(de);
                // Segment navigation with prev/next is enabled only in variable mode.
                chk_is_var.Checked = is_var;
                btn_prev.Enabled = is_var;
                btn_next.Enabled = is_var;
            }
            else
            {
                // Without a contour the offset text is cleared, and the offset, mode, navigation,
                // pick and prototype controls are disabled.
                tb_de.Text = "";
                Control[] controls = new Control[]
				{
					tb_de,
					chk_is_var,
					btn_prev,
					btn_next,
					btn_de_inp,
					btn_prototype
				};
                for (int i = 0; i < controls.Length; i++)
                {
                    Control control = controls[i];
                    control.Enabled = false;
                }
            }

            // DIS VIEW
            radio_view0.Checked = false;
            // Both view radios are cleared first, so at most one is checked afterwards.
            radio_view1.Checked = false;
            // View values other than 0 and 1 leave both radio buttons unchecked.
            if (view == 0)
            {
                radio_view0.Checked = true;
            }
            else if (view == 1)
            {
                radio_view1.Checked = true;
            }

            // 2D/3D
            radio_2D.Checked = false;
            // SOLID selects radio_3D, otherwise radio_2D. The CheckedChanged events this raises
            // reach the action method while the flag is set, so SOLID is not rewritten here.
            radio_3D.Checked = false;
            // if SOLID == 1,  solid = true
            if (solid)
            {
                radio_3D.Checked = true;
            }
            else
            {
                radio_2D.Checked = true;
            }

            // DIS PROJECT
            string name = "";
            // Name and label come from the resolved project's file; when it was not opened, the
            // empty pointer is queried.
            exr1.lobjGet("NAME", ref name);
            project_lbl.Text = name;
            label = "";
            exr1.lobjGet("LABEL", ref label);
            project_label_lbl.Text = Main.bezGet(label, "-1");

            // DIS OFFER
            string offer = "";
            exr1.lobjGet("OFFER", ref offer);
            // The offer row is shown only when the project has a non-empty OFFER.
            if (offer.Length > 0)
            {
                offer_txt.Visible = true;
                offer_lbl.Visible = true;
                offer_txt.Text = Main.getMsg("ATH_LOGI_109", "Angebot");
                offer_lbl.Text = offer;
            }
            else
            {
                offer_txt.Visible = false;
                offer_lbl.Visible = false;
            }

            // DIS TAG
            tb_tag.Text = tag;

            // DIS NBR
            tb_nbr.setVal(nbr);

            // DIS POSITION
            tb_position.Text = cpos;

            // DIS LOT
            if (project1 != null && project1.Equals(project0))
            {
                // When the resolved project equals the stored BUILD the lot rows are hidden;
                // otherwise the lot rows show the name and label read from the BUILD file exr.
                lot_txt.Visible = false;
                lot_lbl.Visible = false;
                lot_label_lbl.Visible = false;
            }
            else
            {
                lot_txt.Visible = true;
                lot_lbl.Visible = true;
                lot_label_lbl.Visible = true;
                lot_txt.Text = Main.getMsg("ATH_LOGI_110", "Teilauftrag/Los");
                name = "";
                exr.lobjGet("NAME", ref name);
                lot_lbl.Text = name;
                label = "";
                exr.lobjGet("LABEL", ref label);
                lot_label_lbl.Text = Main.bezGet(label);
            }

            // DIS IMAGE
            if (dp_outl.len() > 0)
            {
                dp_img.Enabled = true;
                DataItem parm = new DataItem();
                // Only in variable mode is the selected segment highlighted in the preview.
                if (is_var) parm.set("IDX", idx);
                cpl_dcl_image_logi_input(vl, dp_outl, parm);
            }
            else
            {
                dp_img.Enabled = false;
            }

            // Both file pointers are closed in the reverse order of opening and only if they were
            // opened above.
            if (is_exr1_open) DtaFilePointer.close(ref exr1);
            if (found_project0) DtaFilePointer.close(ref exr);

            // Must be reset last; if an exception escapes before this line, every later user
            // action is ignored because the flag stays set.
            m_defaults_is_running = false;
        }
        /// <summary>
        /// Dispatches one control key. It first reads the current attributes and opens the project
        /// files, then applies the key. View, SOLID, tag, count, position, country and label keys
        /// only update attributes and their own controls. The keys prev, next, de, is_var and
        /// project_edit also re-run the defaults. The keys de_inp and prototype set m_ret and close
        /// the dialog.
        /// </summary>
        private void ath_logi_elem_input_action(string key)
        {
            // Ignores control events raised while the defaults are being written into the
            // controls.
            if (m_defaults_is_running) return;

            // COUNTRY
            string country = "";
            if (!_logiElemData.att_get("COUNTRY", ref country)) Main.cfgGet("_COUNTRY", ref country);

            // LABEL
            string label = "";
            _logiElemData.att_get("LABEL", ref label);

            // DE
            double de = 0;
            _logiInputData.att_get("DE", ref de);

            // VIEW
            int view = 0;
            _logiElemData.att_get("VIEW", ref view);

            // IS_VAR
            int is_var0 = 0;
            _logiInputData.att_get("IS_VAR", ref is_var0);
            bool is_var = (is_var0 == 1);

            // VL, DL and IDX are read here for the navigation and offset branches; the other keys
            // ignore them.
            VertexArray vl = new VertexArray();
            _logiInputData.att_get("VL", ref vl);

            double[] dl = new double[] { };
            _logiInputData.att_get("DL", ref dl);

            int idx = 0;
            _logiInputData.att_get("IDX", ref idx);

            // GET PROJECT
            Ename project0 = new Ename();
            bool found_project0 = _logiElemData.att_get("BUILD", ref project0);
            DtaFilePointer exr = new DtaFilePointer();
            if (found_project0) exr = DtaFilePointer.open(DtaType.kObject, DtaFilePointer.kReadWrite, project0, null);
            Ename project1 = Main.buildObjProject(project0);
            // project1 is the project whose TAG list and positions the tag and position branches
            // check against.
            DtaFilePointer exr1 = DtaFilePointer.open(DtaType.kObject, DtaFilePointer.kReadWrite, project1, null);

            string cpos = "";
            _logiElemData.att_get("CPOS", ref cpos);
            string tag = "";
            _logiElemData.att_get("TAG", ref tag);
            int nbr = 0;
            _logiElemData.att_get("NBR", ref nbr);
            if (key == "prev")
            {
                // E.g. idx 0 with four segments gives -1, which wraps to 3.
                int newIdx = idx - 1;
                // Segment navigation wraps around: before the first segment comes the last, and
                // after the last comes the first.
                newIdx = ((newIdx < 0) ? (vl.len() - 1) : newIdx);
                // IDX must be stored before the defaults run, because they take DE from dl at that
                // index.
                _logiInputData.att_set("IDX", newIdx);
                ath_logi_elem_input_defaults();
            }
            else if (key == "next")
            {
                int newIdx = idx + 1;
                // E.g. idx 3 with four segments gives 4, which wraps to 0.
                newIdx = ((newIdx >= vl.len()) ? 0 : newIdx);
                _logiInputData.att_set("IDX", newIdx);
                ath_logi_elem_input_defaults();
            }
            else if (key == "view0")
            {
                // VIEW is only stored; the preview is not redrawn for a view change.
                _logiElemData.att_set("VIEW", 0);
            }
            else if (key == "view1")
            {
                _logiElemData.att_set("VIEW", 1);
            }
            else if (key == "de_inp")
            {
                // Return code 3 tells the caller to let the user pick the offset in the drawing;
                // code 4 below requests a prototype pick.
                m_ret = 3;
                Close();
            }
            else if (key == "de")
            {
                // val starts as the stored DE, so if tb_de leaves it unchanged the comparison
                // below finds no change.
                double val = de;
                tb_de.getVal(ref val);
                // Only a changed value is written; an unchanged entry does not rebuild the offsets
                // or redraw.
                if (val != de)
                {
                    tb_de.setVal(val);
                    _logiInputData.att_set("DE", val);
                    // In variable mode only the selected segment's offset is replaced; e.g. dl
                    // {50, 50, 50}, idx 1, value 80 gives {50, 80, 50}.
                    if (is_var)
                    {
                        // The new list keeps the length of the stored DL; an empty DL stays empty,
                        // and the defaults then rebuild it from the new DE.
                        double[] newDl = new double[0];
                        for (int i = 0; i < dl.Length; i++)
                        {
                            if (idx == i)
                            {
                                newDl = CplArray.Append(newDl, val);
                            }
                            else
                            {
                                newDl = CplArray.Append(newDl, dl[i]);
                            }
                        }
                        dl = new double[newDl.Length];
                        dl = newDl;
                    }
                    else
                    {
                        // In fixed mode the new value is copied to every segment; e.g. value 80
                        // and three segments gives {80, 80, 80}.
                        dl = new double[]
						{
							val
						};
                        while (dl.Length < vl.len())
                        {
                            dl = CplArray.Append(dl, dl[dl.Length - 1]);
                        }
                    }
                    // The defaults then recompute the offset outline and set DE from dl at the
                    // selected index, which equals the value just entered.
                    _logiInputData.att_set("DL", dl);
                    ath_logi_elem_input_defaults();
                }
            }
            else if (key == "tag")
            {
                // Surrounding spaces are dropped before the tag is checked.
                string newTag = this.tb_tag.Text.Trim();
                string incrType = "";
                // Text that strIncrType rejects is replaced by the previous tag before the
                // uniqueness check.
                if (!Main.strIncrType(ref incrType, newTag)) newTag = tag;
                object[] tagL = new object[0];
                Main.cfgDir(new object[] { "*BUILD_MAP*", project1, "TAG", "ELEM" }, ref tagL);
                while (CplArray.Contains(tagL, newTag)) Main.strIncrement(ref newTag, 1);
                // TAG and the text box are written even when the tag did not change.
                _logiElemData.att_set("TAG", newTag);
                tb_tag.Text = newTag;
            }
            else if (key == "nbr")
            {
                // Starts as the stored NBR, so the stored count is kept if the box does not supply
                // a new value.
                int newNbr = nbr;
                this.tb_nbr.getVal(ref newNbr);
                _logiElemData.att_set("NBR", newNbr);
                this.tb_nbr.setVal(newNbr);
            }
            else if (key == "is_var")
            {
                // Turning variable mode on keeps DL, so every segment starts with the offset it
                // had in fixed mode, e.g. {50, 50, 50}.
                if (this.chk_is_var.Checked)
                {
                    _logiInputData.att_set("IS_VAR", 1);
                }
                else
                {
                    // Leaving variable mode discards per-segment offsets and spreads the current
                    // DE over all segments.
                    _logiInputData.att_set("IS_VAR", 0);
                    dl = new double[]
					{
						de
					};
                    while (dl.Length < vl.len())
                    {
                        dl = CplArray.Append(dl, dl[dl.Length - 1]);
                    }
                    _logiInputData.att_set("DL", dl);
                }
                // Re-running the defaults updates the prev/next buttons and switches the segment
                // highlight in the preview on or off.
                this.ath_logi_elem_input_defaults();
            }
            else if (key == "2D")
            {
                // SOLID is removed rather than set to 0; the defaults read a missing SOLID as 0
                // and check radio_2D.
                _logiElemData.att_remove("SOLID");
            }
            else if (key == "3D")
            {
                _logiElemData.att_set("SOLID", 1);
            }
            else if (key == "position")
            {
                // The text is normalised by Main.strName and then passed to strIncrement with a
                // step of 0 before the checks below.
                string newPos = this.tb_position.Text;
                newPos = Main.strName(newPos);
                Main.strIncrement(ref newPos, 0);
                // An empty position after normalising falls back to the current position before
                // the uniqueness check.
                newPos = ((newPos != "") ? newPos : cpos);
                // Here uniqueness is checked against Main.buildObjPositions, whereas the defaults
                // check the POSITION list in the build map.
                string[] positions = Main.buildObjPositions(project1);
                while (CplArray.Contains(positions, newPos)) Main.strIncrement(ref newPos, 1);
                this.tb_position.Text = newPos;
                _logiElemData.att_set("CPOS", newPos);
            }
            else if (key == "project_edit")
            {
                Ename ename = LanlaVo.LspDlg.buildSelectMenu();
                DtaFilePointer exr2 = new DtaFilePointer();
                if (ename != null) exr2 = DtaFilePointer.open(DtaType.kObject, DtaFilePointer.kReadWrite, ename, null);
                // The project is replaced only when one was picked and it differs from the current
                // one by either id; cancelling the selection leaves everything unchanged.
                bool isFirstProject = ename != null && project0 == null;
                bool isOtherProject = !isFirstProject && ename != null && (ename.e0 != project0.e0 || ename.e1 != project0.e1);
                if (isFirstProject || isOtherProject)
                {
                    // After BUILD changes, CPOS is moved past the new project's positions. The
                    // re-run defaults then also check the tag against the new project's TAG list
                    // and refresh the project, offer and lot rows.
                    _logiElemData.att_set("BUILD", ename);
                    project1 = new Ename();
                    project1 = Main.buildObjProject(ename);
                    string[] positions = Main.buildObjPositions(project1);
                    while (CplArray.Contains(positions, cpos)) Main.strIncrement(ref cpos, 1);
                    _logiElemData.att_set("CPOS", cpos);
                    ath_logi_elem_input_defaults();
                }
                // exr2 is closed only when a project was picked and opened.
                if (ename != null) DtaFilePointer.close(ref exr2);
            }
            else if (key == "country")
            {
                // Only the country and the shown label text change; the stored LABEL itself is
                // left as it is.
                string logiCountry = this.cb_country.getCountryCode(this.cb_country.SelectedIndex);
                this.tb_label.Text = Main.bezGet(label, logiCountry);
                _logiElemData.att_set("COUNTRY", logiCountry);
            }
            else if (key == "label_edit")
            {
                // An empty result from the edit button keeps the current label and text.
                string logiLabel = this.btn_label_edit.Clicked(label, country);
                if (logiLabel.Length > 0)
                {
                    tb_label.Text = Main.bezGet(logiLabel, country);
                    // The edited label is stored in this element's data.
                    _logiElemData.att_set("LABEL", logiLabel);
                }
            }
            else if (key == "label")
            {
                // Validate updates label through the ref argument using the current country, and
                // the result is stored as it comes back.
                tb_label.Validate(ref label, country);
                _logiElemData.att_set("LABEL", label);
            }
            else if (key == "prototype")
            {
                m_ret = 4;
                Close();
            }
            // Runs after every key, including the ones that closed the dialog, so the file
            // pointers opened at the top are always released.
            DtaFilePointer.close(ref exr1);
            DtaFilePointer.close(ref exr);
        }

        #region- Image -
        /// <summary>
        /// Replaces the preview with the display list from Main.gdx_image_logi for the element and
        /// fits the view. InitializeComponent wires it to the settings control's UpdateImage event.
        /// </summary>
        private void image_logi(Ename e, DataItem parm)
        {
            dp_img.gdx().clear();
            dp_img.gdx().AddDisplayList(Main.gdx_image_logi(e, parm));
            dp_img.zoomExtents();
        }
        private void athLogiElemSettingCtrl1_UpdateImage(object sender, Ename e, DataItem parm)
        {
            image_logi(e, parm);
        }
        private void athLogiElemSettingCtrl1_UpdateImage2(object sender, VertexArray vl, VertexArray outl, DataItem parm)
        {
            cpl_dcl_image_logi_input(vl, outl, parm);
        }
        /// <summary>
        /// The settings control can disable the preview; the defaults enable it again only when
        /// there is an offset outline.
        /// </summary>
        private void athLogiElemSettingCtrl1_ClearImage(object sender, EventArgs e)
        {
            dp_img.Enabled = false;
        }
        #endregion
        #region- Converter -
        /// <summary>
        /// Returns a uniform scaling matrix from the first unit to the second; e.g. metres to
        /// millimetres gives scale 1000 on all axes.
        /// </summary>
        private Matrix3d cpl_g_mtx_units(lUnit insunit0, lUnit insunit1)
        {
            // scale starts at 1.0 and is converted by acad_unit_cv; setToSRM then applies the same
            // factor on all three axes with no rotation.
            double scale = 1.0;
            Main.acad_unit_cv(ref scale, insunit0, insunit1);
            Matrix3d mtx = new Matrix3d();
            mtx.setToSRM(new Point3d(scale, scale, scale), 0.0);
            return mtx;
        }
        #endregion
        /// <summary>
        /// Returns true when the offer object for this offer and order has an ELEVATION entry whose
        /// NAME equals the given position; false if the offer object does not exist.
        /// </summary>
        private bool ath_logi_object_pos_exist(string offer, string order, string position)
        {
            bool result = false;
            // The library name is built from offer and order, and the object is opened only if the
            // LOGI_OFFER dictionary lists that name.
            string libname_logi_offer = LogiElemOfferDlg.ath_logi_object_libname(offer, order);
            if (CplArray.Contains(Main.dictDir("LOGI_OFFER"), libname_logi_offer))
            {
                Ename e = Main.dictObj("LOGI_OFFER", libname_logi_offer);
                DtaFilePointer exr = DtaFilePointer.open(DtaType.kObject, DtaFilePointer.kReadWrite, e, null);
                DataKey key = new DataKey();
                key.set("ELEVATION");
                if (exr != null)
                {
                    DataItem dataItem = exr.get(key);
                    object[] keys = new object[0];
                    if (dataItem != null) dataItem.getKeyList(ref keys);
                    // Empty keys are dropped before each remaining key is read as an elevation
                    // index.
                    keys = CplArray.Remove(keys, "");

                    // Every key is cast to int to address its ELEVATION entry. The loop does not
                    // stop early, and once a NAME matches, result stays true.
                    for (int i = 0; i < keys.Length; i++)
                    {
                        string name = "";
                        if (exr.lobjGet(new object[]
						{
							"ELEVATION",
							(int)keys[i],
							"NAME"
						}, ref name) && name == position) result = true;
                    }
                }
                // Closed whenever the dictionary entry existed, whether or not the open returned a
                // pointer.
                DtaFilePointer.close(ref exr);
            }
            return result;
        }
        /// <summary>
        /// Draws the segments of the base contour, a marker at the middle of the selected segment,
        /// then the offset contour; selIdx -1 means no segment is highlighted.
        /// </summary>
        private void cpl_dcl_image_logi_input(VertexArray outl0, VertexArray outl, DataItem parm)
        {
            this.dp_img.gdx().clear();
            // selIdx stays -1 when parm is null or carries no IDX; the defaults pass IDX only in
            // variable mode.
            int selIdx = -1;
            if (parm != null) parm.get("IDX", ref selIdx);
            int i = 0;
            while (i < outl0.len())
            {
                int colorIdx = (selIdx == -1 || i != selIdx) ? 1 : 2;
                // The colour index goes into bits 8 to 11 of the flags; e.g. index 2 gives 2 << 8
                // = 512, masked by 3840 (0xF00).
                uint flags = (uint)((long)colorIdx << 8 & 3840L);
                // Each segment is drawn as its own vertex array so that the selected segment can
                // get a different colour from the rest.
                this.dp_img.gdx().imageVl(null, new uint?(flags), new VertexArray(outl0.getVertex(i)), new Color());
                i++;
            }
            if (selIdx != -1)
            {
                // selIdx must be a valid segment of outl0; the defaults ensure this by resetting
                // an out-of-range IDX to 0.
                Point3d pt = new Point3d(outl0.getVertex(selIdx).mid());
                uint flags = 256u;
                double pdSize = 0.0;
                // The marker size is twice the configured point size; if none is configured it
                // stays 0.
                if (Main.cfgGet(new object[]
				{
					"ATH_MENU",
					"COLOR",
					"PDSIZE"
				}, ref pdSize)) pdSize *= 2.0;
                // Flags 256 equal 1 << 8, the colour index 1 in the same bit field used for the
                // segments.
                this.dp_img.gdx().imagePt(null, new uint?(flags), pt, new Color(), Matrix3d.kIdentity, new double?(pdSize), new int?(3));
            }
            i = 0;
            while (i < outl.len())
            {
                // In the offset contour the selected segment uses colour index 3 instead of the 2
                // used in the base contour.
                int colorIdx = (selIdx == -1 || i != selIdx) ? 1 : 3;
                uint flags = (uint)((long)colorIdx << 8 & 3840L);
                this.dp_img.gdx().imageVl(null, new uint?(flags), new VertexArray(outl.getVertex(i)), new Color());
                i++;
            }
            this.dp_img.zoomExtents();
        }
        #endregion

        #region- Project -
        /// <summary>
        /// Builds the default tag and position for a new element; if the given file is an
        /// elevation, the tag template is read from its project instead.
        /// </summary>
        private DataItem cpl_elevation_tag_new(DtaFilePointer exr)
        {
            // PROJECT
            Ename project = new Ename();
            DtaFilePointer exr2 = new DtaFilePointer();
            string type = "";
            // TYPE comes from the root entry of the given file. For an ELEVATION the file named by
            // its PROJECT is opened as exr2; otherwise the given file is used directly.
            exr.get(new object[] { "", "TYPE" }, ref type);

            if (type == ("ELEVATION"))
            {
                if (exr.get("PROJECT", ref project)) exr2 = DtaFilePointer.open(DtaType.kObject, DtaFilePointer.kReadWrite, project, null);
            }
            else exr2 = exr;

            string taga = "";
            // The default tag is read from the TAG ELEM entry of the file chosen above and then
            // moved past tags already in the build map.
            exr2.get(new object[] { "TAG", "ELEM" }, ref taga);
            object[] array = new object[0];
            Main.cfgDir(new object[] { "*BUILD_MAP*", project, "TAG", "ELEM" }, ref array);
            while (CplArray.Contains<object>(array, taga)) Main.strIncrement(ref taga, 1);

            // TAG
            string text = "";
            Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref text);
            // The configured last position is incremented once so the default starts after it,
            // then moved past positions already used in the project.
            Main.strIncrement(ref text, 1);
            array = new object[0];
            Main.cfgDir(new object[] { "*BUILD_MAP*", project, "POSITION" }, ref array);
            while (CplArray.Contains<object>(array, text)) Main.strIncrement(ref text, 1);

            // The defaults use TAG and CPOS from this item only as fallbacks when the element has
            // no usable values of its own.
            DataItem Data = new DataItem();
            Data.set("TAG", (taga));
            Data.set("CPOS", (text));
            return Data;
        }
        #endregion

        #endregion

        #region - Constructor -
        /// <summary>
        /// do_image is switched on for the settings control, whose image events InitializeComponent
        /// wires to this dialog's preview.
        /// </summary>
        public LogiElemInputDlg_Elevation()
        {
            InitializeComponent();
            m_isInitialized = true;
            athLogiElemSettingCtrl1.do_image = true;
        }
        #endregion

        #region- CplForm -
        /// <summary>
        /// Sets title, help and resource maps, configures the edit boxes, then fills whichever tab
        /// MODE selects.
        /// </summary>
        public override void DlgInit()
        {
            // FORM
            setFormText("ATH_LOGI_146", "LogiKal-Position");
            m_helpFile = "ATH_LOGI";
            m_helpTopic = "ath_logi_elem";

            // BEZEICHNUNG
            m_bez = "LOGI_ELEM";

            // MAP
            this.setRscMAP();

            // HELP MAP
            this.setHelpMAP();

            // INPUT
            cplEditProp edf = new cplEditProp();
            // Tag, position and label share one plain-string setup.
            edf.type = cplTextBox.type.kString;
            tb_tag.setEditFlags(edf);
            tb_position.setEditFlags(edf);
            tb_label.setEditFlags(edf);

            edf.baseUnits = lUnit.MM;
            edf.type = cplTextBox.type.kFloat;
            // Edit flags are reused between the text boxes; each assignment only changes the
            // fields listed, the rest carry over from the previous box.
            edf.flag = 65;
            edf.prec = 1;
            edf.format = (lFormat)getFormat();
            tb_de.setEditFlags(edf);

            edf.type = cplTextBox.type.kInt;
            edf.flag = 71;
            tb_nbr.setEditFlags(edf);

            // DEFAULTS
            string mode = "";
            // MODE is stored in the element data by the tab switches, so the dialog reopens on the
            // tab that was last active.
            _logiElemData.att_get("MODE", ref mode);
            // An unknown or missing MODE is treated as MAIN and stored so later switches see a
            // valid mode.
            if (mode == "MAIN")
            {
                TabCtrl.SelectedTab = tab_main;
                ath_logi_elem_input_defaults();
            }
            else if (mode == "SETTING")
            {
                TabCtrl.SelectedTab = tab_setting;
                athLogiElemSettingCtrl1.defaults();
            }
            else
            {
                _logiElemData.att_set( "MODE", "MAIN");
                ath_logi_elem_input_defaults();
            }

        }

        private void setRscMAP()
        {
            // Each entry maps a control name to a message key with its fallback text; upd is
            // called once, after all entries are added.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(tab_main.Name, "ATH_LOGI_023", "Eigenschaften"));

            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_BGLA_016", "Kontur"));
            RSC_MAP.Add(new CtrlResourceItem(radio_view0.Name, "ATH_MAT009", "Innenansicht"));
            RSC_MAP.Add(new CtrlResourceItem(radio_view1.Name, "ATH_LOGI_024", "Außenansicht"));
            RSC_MAP.Add(new CtrlResourceItem(btn_de_inp.Name, "ATH_DCL_ST3D_102\\ <", "Einstand <"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_var.Name, "ATH_DCL_BGLA_018", "Einstand variabel"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_BIM_001", "Einfügen"));
            RSC_MAP.Add(new CtrlResourceItem(radio_2D.Name, "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem(radio_3D.Name, "ATH_DCL_ST3D_176", "Volumenkörper"));

            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_LOGI_088", "Position"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_tag.Name, "ATH_BIM_004", "Kennung(Tag)"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_position.Name, "ATH_LOGI_145", "Positionsnummer"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_label.Name, "ATH_LOGI_060", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_nbr.Name, "ATH_CS_LOGI_004", "Stück"));

            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_LOGI_141", "Projekt"));
            RSC_MAP.Add(new CtrlResourceItem(project_txt.Name, "ATH_OBJ_113", "Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(offer_txt.Name, "ATH_LOGI_109", "Angebot"));
            RSC_MAP.Add(new CtrlResourceItem(lot_txt.Name, "ATH_LOGI_110", "Teilauftrag/Los"));
            RSC_MAP.Add(new CtrlResourceItem(project_edit_btn.Name, "ATH_LOGI_141\\...", "Projekt..."));

            RSC_MAP.Add(new CtrlResourceItem(btn_prototype.Name, "ATH_LOGI_051\\ <", "Prototyp <"));

            RSC_MAP.Add(new CtrlResourceItem(tab_setting.Name, "ATH_LOGI_126", "Einstellungen"));
            upd("RSC", base.Controls);
        }

        private void setHelpMAP()
        {
            // Help texts for the OK, Cancel and Help buttons only.
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
            return;
        }
        #endregion

        /// <summary>
        /// Every handler below only passes a fixed key to the action method, so all state changes
        /// happen there.
        /// </summary>
        private void btn_prev_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("prev");
        }
        private void btn_next_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("next");
        }
        
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabCtrl.SelectedTab == tab_main) ath_logi_elem_input_action0("main");
            else if (TabCtrl.SelectedTab == tab_setting) ath_logi_elem_input_action0("setting");
        }
        /// <summary>
        /// The view radios use Click, which the defaults' programmatic Checked changes do not
        /// raise; the 2D/3D radios use CheckedChanged and rely on the running flag instead.
        /// </summary>
        private void radio_view0_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("view0");
        }
        private void radio_view1_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("view1");
        }
        private void btn_de_inp_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("de_inp");
        }
        /// <summary>
        /// The Validating handlers act only when the text was modified, so leaving an unchanged box
        /// writes nothing.
        /// </summary>
        private void tb_de_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_logi_elem_input_action("de");
        }
        private void chk_is_var_CheckedChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("is_var");
        }
        private void radio_2D_CheckedChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("2D");
        }
        private void radio_3D_CheckedChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("3D");
        }
        private void tb_tag_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_logi_elem_input_action("tag");
        }
        private void tb_nbr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_logi_elem_input_action("nbr");
        }
        private void tb_position_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_logi_elem_input_action("position");
        }
        private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("country");
        }
        private void btn_label_edit_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("label_edit");
        }
        private void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_logi_elem_input_action("label");
        }

        private void project_edit_btn_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("project_edit");
        }
        private void btn_prototype_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("prototype");
        }

        #region- Designer -
        /// <summary>
        /// Designer-managed fields; components stays null unless the designer adds components to
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CplDisplayImage dp_img;
        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.TabPage tab_main;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.RadioButton radio_view1;
        private System.Windows.Forms.RadioButton radio_view0;
        private System.Windows.Forms.CheckBox chk_is_var;
        private System.Windows.Forms.Button btn_de_inp;
        private cplTextBox tb_de;
        private System.Windows.Forms.Button btn_prototype;
        private System.Windows.Forms.Button btn_prev;
        private System.Windows.Forms.Button btn_next;
        private System.Windows.Forms.GroupBox gb3;
        private cplTextBox tb_tag;
        private System.Windows.Forms.Label lbl_tag;
        private CplLabelTextBox tb_label;
        private CplLabelEditButton btn_label_edit;
        private CplCountryComboBox cb_country;
        private System.Windows.Forms.Label lbl_label;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.Label lot_txt;
        private System.Windows.Forms.Label offer_txt;
        private System.Windows.Forms.Label project_txt;
        private System.Windows.Forms.Button project_edit_btn;
        private System.Windows.Forms.Label lot_label_lbl;
        private System.Windows.Forms.Label project_label_lbl;
        private System.Windows.Forms.Label lot_lbl;
        private System.Windows.Forms.Label offer_lbl;
        private System.Windows.Forms.Label project_lbl;
        private System.Windows.Forms.Label lbl_nbr;
        private cplTextBox tb_nbr;
        private cplTextBox tb_position;
        private System.Windows.Forms.Label lbl_position;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.RadioButton radio_3D;
        private System.Windows.Forms.RadioButton radio_2D;
        private System.Windows.Forms.TabPage tab_setting;
        private AthLogiElemElevationSettingCtrl athLogiElemSettingCtrl1;

        /// <summary>
        /// components is disposed only when disposing and when it exists, before the base form
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control layout. The settings control's UpdateImage, UpdateImage2 and
        /// ClearImage events are bound here to image_logi, cpl_dcl_image_logi_input and the
        /// ClearImage handler. panel4 is inherited from CplForm.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogiElemInputDlg_Elevation));
            this.dp_img = new CplDisplayImage();
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_main = new System.Windows.Forms.TabPage();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.radio_3D = new System.Windows.Forms.RadioButton();
            this.radio_2D = new System.Windows.Forms.RadioButton();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.lot_label_lbl = new System.Windows.Forms.Label();
            this.project_label_lbl = new System.Windows.Forms.Label();
            this.lot_lbl = new System.Windows.Forms.Label();
            this.offer_lbl = new System.Windows.Forms.Label();
            this.project_lbl = new System.Windows.Forms.Label();
            this.project_edit_btn = new System.Windows.Forms.Button();
            this.lot_txt = new System.Windows.Forms.Label();
            this.offer_txt = new System.Windows.Forms.Label();
            this.project_txt = new System.Windows.Forms.Label();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.lbl_nbr = new System.Windows.Forms.Label();
            this.tb_nbr = new cplTextBox();
            this.tb_position = new cplTextBox();
            this.lbl_position = new System.Windows.Forms.Label();
            this.tb_tag = new cplTextBox();
            this.lbl_tag = new System.Windows.Forms.Label();
            this.tb_label = new CplLabelTextBox();
            this.btn_label_edit = new CplLabelEditButton();
            this.cb_country = new CplCountryComboBox();
            this.lbl_label = new System.Windows.Forms.Label();
            this.btn_prototype = new System.Windows.Forms.Button();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.tb_de = new cplTextBox();
            this.chk_is_var = new System.Windows.Forms.CheckBox();
            this.btn_de_inp = new System.Windows.Forms.Button();
            this.radio_view1 = new System.Windows.Forms.RadioButton();
            this.radio_view0 = new System.Windows.Forms.RadioButton();
            this.tab_setting = new System.Windows.Forms.TabPage();
            this.athLogiElemSettingCtrl1 = new AthLogiElemElevationSettingCtrl();
            this.btn_prev = new System.Windows.Forms.Button();
            this.btn_next = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).BeginInit();
            this.TabCtrl.SuspendLayout();
            this.tab_main.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb1.SuspendLayout();
            this.tab_setting.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(588, 521);
            this.panel4.TabIndex = 0;
            // 
            // dp_img
            // 
            this.dp_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dp_img.BackColor = System.Drawing.SystemColors.Control;
            this.dp_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.dp_img.Location = new System.Drawing.Point(12, 34);
            this.dp_img.MinimumSize = new System.Drawing.Size(385, 421);
            this.dp_img.Name = "dp_img";
            this.dp_img.Size = new System.Drawing.Size(385, 480);
            this.dp_img.TabIndex = 45;
            this.dp_img.TabStop = false;
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCtrl.Controls.Add(this.tab_main);
            this.TabCtrl.Controls.Add(this.tab_setting);
            this.TabCtrl.Location = new System.Drawing.Point(406, 12);
            this.TabCtrl.MinimumSize = new System.Drawing.Size(413, 443);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(413, 502);
            this.TabCtrl.TabIndex = 3;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // tab_main
            // 
            this.tab_main.Controls.Add(this.gb2);
            this.tab_main.Controls.Add(this.gb4);
            this.tab_main.Controls.Add(this.gb3);
            this.tab_main.Controls.Add(this.btn_prototype);
            this.tab_main.Controls.Add(this.gb1);
            this.tab_main.Location = new System.Drawing.Point(4, 22);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new System.Windows.Forms.Padding(3);
            this.tab_main.Size = new System.Drawing.Size(405, 476);
            this.tab_main.TabIndex = 0;
            this.tab_main.Text = "Eigenschaften";
            this.tab_main.UseVisualStyleBackColor = true;
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.radio_3D);
            this.gb2.Controls.Add(this.radio_2D);
            this.gb2.Location = new System.Drawing.Point(9, 110);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(387, 50);
            this.gb2.TabIndex = 5;
            this.gb2.TabStop = false;
            this.gb2.Text = "Einfügen";
            // 
            // radio_3D
            // 
            this.radio_3D.AutoSize = true;
            this.radio_3D.Location = new System.Drawing.Point(195, 19);
            this.radio_3D.Name = "radio_3D";
            this.radio_3D.Size = new System.Drawing.Size(96, 17);
            this.radio_3D.TabIndex = 1;
            this.radio_3D.TabStop = true;
            this.radio_3D.Text = "Volumenkörper";
            this.radio_3D.UseVisualStyleBackColor = true;
            this.radio_3D.CheckedChanged += new System.EventHandler(this.radio_3D_CheckedChanged);
            // 
            // radio_2D
            // 
            this.radio_2D.AutoSize = true;
            this.radio_2D.Location = new System.Drawing.Point(13, 19);
            this.radio_2D.Name = "radio_2D";
            this.radio_2D.Size = new System.Drawing.Size(60, 17);
            this.radio_2D.TabIndex = 0;
            this.radio_2D.TabStop = true;
            this.radio_2D.Text = "Ansicht";
            this.radio_2D.UseVisualStyleBackColor = true;
            this.radio_2D.CheckedChanged += new System.EventHandler(this.radio_2D_CheckedChanged);
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.lot_label_lbl);
            this.gb4.Controls.Add(this.project_label_lbl);
            this.gb4.Controls.Add(this.lot_lbl);
            this.gb4.Controls.Add(this.offer_lbl);
            this.gb4.Controls.Add(this.project_lbl);
            this.gb4.Controls.Add(this.project_edit_btn);
            this.gb4.Controls.Add(this.lot_txt);
            this.gb4.Controls.Add(this.offer_txt);
            this.gb4.Controls.Add(this.project_txt);
            this.gb4.Location = new System.Drawing.Point(9, 166);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(387, 137);
            this.gb4.TabIndex = 3;
            this.gb4.TabStop = false;
            this.gb4.Text = "Projekt";
            // 
            // lot_label_lbl
            // 
            this.lot_label_lbl.AutoSize = true;
            this.lot_label_lbl.Location = new System.Drawing.Point(266, 74);
            this.lot_label_lbl.Name = "lot_label_lbl";
            this.lot_label_lbl.Size = new System.Drawing.Size(46, 13);
            this.lot_label_lbl.TabIndex = 7;
            this.lot_label_lbl.Tag = "";
            this.lot_label_lbl.Text = "lot_label";
            // 
            // project_label_lbl
            // 
            this.project_label_lbl.AutoSize = true;
            this.project_label_lbl.Location = new System.Drawing.Point(266, 22);
            this.project_label_lbl.Name = "project_label_lbl";
            this.project_label_lbl.Size = new System.Drawing.Size(67, 13);
            this.project_label_lbl.TabIndex = 2;
            this.project_label_lbl.Tag = "";
            this.project_label_lbl.Text = "project_label";
            // 
            // lot_lbl
            // 
            this.lot_lbl.AutoSize = true;
            this.lot_lbl.Location = new System.Drawing.Point(135, 74);
            this.lot_lbl.Name = "lot_lbl";
            this.lot_lbl.Size = new System.Drawing.Size(18, 13);
            this.lot_lbl.TabIndex = 6;
            this.lot_lbl.Tag = "";
            this.lot_lbl.Text = "lot";
            // 
            // offer_lbl
            // 
            this.offer_lbl.AutoSize = true;
            this.offer_lbl.Location = new System.Drawing.Point(135, 48);
            this.offer_lbl.Name = "offer_lbl";
            this.offer_lbl.Size = new System.Drawing.Size(28, 13);
            this.offer_lbl.TabIndex = 4;
            this.offer_lbl.Tag = "";
            this.offer_lbl.Text = "offer";
            // 
            // project_lbl
            // 
            this.project_lbl.AutoSize = true;
            this.project_lbl.Location = new System.Drawing.Point(135, 22);
            this.project_lbl.Name = "project_lbl";
            this.project_lbl.Size = new System.Drawing.Size(39, 13);
            this.project_lbl.TabIndex = 1;
            this.project_lbl.Tag = "";
            this.project_lbl.Text = "project";
            // 
            // project_edit_btn
            // 
            this.project_edit_btn.Location = new System.Drawing.Point(269, 102);
            this.project_edit_btn.Name = "project_edit_btn";
            this.project_edit_btn.Size = new System.Drawing.Size(105, 23);
            this.project_edit_btn.TabIndex = 10;
            this.project_edit_btn.Tag = "";
            this.project_edit_btn.Text = "Projekt ...";
            this.project_edit_btn.UseVisualStyleBackColor = true;
            this.project_edit_btn.Click += new System.EventHandler(this.project_edit_btn_Click);
            // 
            // lot_txt
            // 
            this.lot_txt.AutoSize = true;
            this.lot_txt.Location = new System.Drawing.Point(10, 74);
            this.lot_txt.Name = "lot_txt";
            this.lot_txt.Size = new System.Drawing.Size(79, 13);
            this.lot_txt.TabIndex = 5;
            this.lot_txt.Tag = "";
            this.lot_txt.Text = "Teilauftrag/Los";
            // 
            // offer_txt
            // 
            this.offer_txt.AutoSize = true;
            this.offer_txt.Location = new System.Drawing.Point(10, 48);
            this.offer_txt.Name = "offer_txt";
            this.offer_txt.Size = new System.Drawing.Size(47, 13);
            this.offer_txt.TabIndex = 3;
            this.offer_txt.Tag = "";
            this.offer_txt.Text = "Angebot";
            // 
            // project_txt
            // 
            this.project_txt.AutoSize = true;
            this.project_txt.Location = new System.Drawing.Point(10, 22);
            this.project_txt.Name = "project_txt";
            this.project_txt.Size = new System.Drawing.Size(41, 13);
            this.project_txt.TabIndex = 0;
            this.project_txt.Tag = "";
            this.project_txt.Text = "Auftrag";
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.lbl_nbr);
            this.gb3.Controls.Add(this.tb_nbr);
            this.gb3.Controls.Add(this.tb_position);
            this.gb3.Controls.Add(this.lbl_position);
            this.gb3.Controls.Add(this.tb_tag);
            this.gb3.Controls.Add(this.lbl_tag);
            this.gb3.Controls.Add(this.tb_label);
            this.gb3.Controls.Add(this.btn_label_edit);
            this.gb3.Controls.Add(this.cb_country);
            this.gb3.Controls.Add(this.lbl_label);
            this.gb3.Location = new System.Drawing.Point(9, 309);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(387, 128);
            this.gb3.TabIndex = 2;
            this.gb3.TabStop = false;
            this.gb3.Text = "Position";
            // 
            // lbl_nbr
            // 
            this.lbl_nbr.AutoSize = true;
            this.lbl_nbr.Location = new System.Drawing.Point(328, 20);
            this.lbl_nbr.Name = "lbl_nbr";
            this.lbl_nbr.Size = new System.Drawing.Size(35, 13);
            this.lbl_nbr.TabIndex = 9;
            this.lbl_nbr.Tag = "";
            this.lbl_nbr.Text = "Stück";
            // 
            // tb_nbr
            // 
            this.tb_nbr.Location = new System.Drawing.Point(286, 17);
            this.tb_nbr.Name = "tb_nbr";
            this.tb_nbr.Size = new System.Drawing.Size(36, 20);
            this.tb_nbr.TabIndex = 8;
            this.tb_nbr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_nbr.Validating += new System.ComponentModel.CancelEventHandler(this.tb_nbr_Validating);
            // 
            // tb_position
            // 
            this.tb_position.Location = new System.Drawing.Point(138, 43);
            this.tb_position.Name = "tb_position";
            this.tb_position.Size = new System.Drawing.Size(142, 20);
            this.tb_position.TabIndex = 7;
            this.tb_position.Validating += new System.ComponentModel.CancelEventHandler(this.tb_position_Validating);
            // 
            // lbl_position
            // 
            this.lbl_position.AutoSize = true;
            this.lbl_position.Location = new System.Drawing.Point(7, 46);
            this.lbl_position.Name = "lbl_position";
            this.lbl_position.Size = new System.Drawing.Size(86, 13);
            this.lbl_position.TabIndex = 6;
            this.lbl_position.Tag = "";
            this.lbl_position.Text = "Positionsnummer";
            // 
            // tb_tag
            // 
            this.tb_tag.Location = new System.Drawing.Point(138, 17);
            this.tb_tag.Name = "tb_tag";
            this.tb_tag.Size = new System.Drawing.Size(142, 20);
            this.tb_tag.TabIndex = 1;
            this.tb_tag.Validating += new System.ComponentModel.CancelEventHandler(this.tb_tag_Validating);
            // 
            // lbl_tag
            // 
            this.lbl_tag.AutoSize = true;
            this.lbl_tag.Location = new System.Drawing.Point(7, 20);
            this.lbl_tag.Name = "lbl_tag";
            this.lbl_tag.Size = new System.Drawing.Size(78, 13);
            this.lbl_tag.TabIndex = 0;
            this.lbl_tag.Tag = "";
            this.lbl_tag.Text = "Kennung (Tag)";
            // 
            // tb_label
            // 
            this.tb_label.Location = new System.Drawing.Point(138, 99);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new System.Drawing.Size(184, 20);
            this.tb_label.TabIndex = 5;
            this.tb_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_label_Validating);
            // 
            // btn_label_edit
            // 
            this.btn_label_edit.Location = new System.Drawing.Point(286, 67);
            this.btn_label_edit.Name = "btn_label_edit";
            this.btn_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_label_edit.TabIndex = 4;
            this.btn_label_edit.Tag = "";
            this.btn_label_edit.Text = "...";
            this.btn_label_edit.UseVisualStyleBackColor = true;
            this.btn_label_edit.Click += new System.EventHandler(this.btn_label_edit_Click);
            // 
            // cb_country
            // 
            this.cb_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_country.FormattingEnabled = true;
            this.cb_country.Location = new System.Drawing.Point(138, 69);
            this.cb_country.Name = "cb_country";
            this.cb_country.Size = new System.Drawing.Size(142, 21);
            this.cb_country.TabIndex = 3;
            this.cb_country.Tag = "";
            this.cb_country.SelectedIndexChanged += new System.EventHandler(this.cb_country_SelectedIndexChanged);
            // 
            // lbl_label
            // 
            this.lbl_label.AutoSize = true;
            this.lbl_label.Location = new System.Drawing.Point(7, 73);
            this.lbl_label.Name = "lbl_label";
            this.lbl_label.Size = new System.Drawing.Size(69, 13);
            this.lbl_label.TabIndex = 2;
            this.lbl_label.Tag = "";
            this.lbl_label.Text = "Bezeichnung";
            // 
            // btn_prototype
            // 
            this.btn_prototype.Location = new System.Drawing.Point(9, 447);
            this.btn_prototype.Name = "btn_prototype";
            this.btn_prototype.Size = new System.Drawing.Size(387, 23);
            this.btn_prototype.TabIndex = 4;
            this.btn_prototype.Text = "Prototyp <";
            this.btn_prototype.UseVisualStyleBackColor = true;
            this.btn_prototype.Click += new System.EventHandler(this.btn_prototype_Click);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.tb_de);
            this.gb1.Controls.Add(this.chk_is_var);
            this.gb1.Controls.Add(this.btn_de_inp);
            this.gb1.Controls.Add(this.radio_view1);
            this.gb1.Controls.Add(this.radio_view0);
            this.gb1.Location = new System.Drawing.Point(9, 6);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(387, 98);
            this.gb1.TabIndex = 0;
            this.gb1.TabStop = false;
            this.gb1.Text = "Kontur";
            // 
            // tb_de
            // 
            this.tb_de.Location = new System.Drawing.Point(200, 44);
            this.tb_de.Name = "tb_de";
            this.tb_de.Size = new System.Drawing.Size(85, 20);
            this.tb_de.TabIndex = 3;
            this.tb_de.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_de.Validating += new System.ComponentModel.CancelEventHandler(this.tb_de_Validating);
            // 
            // chk_is_var
            // 
            this.chk_is_var.AutoSize = true;
            this.chk_is_var.Location = new System.Drawing.Point(13, 71);
            this.chk_is_var.Name = "chk_is_var";
            this.chk_is_var.Size = new System.Drawing.Size(107, 17);
            this.chk_is_var.TabIndex = 4;
            this.chk_is_var.Text = "Einstand variabel";
            this.chk_is_var.UseVisualStyleBackColor = true;
            this.chk_is_var.CheckedChanged += new System.EventHandler(this.chk_is_var_CheckedChanged);
            // 
            // btn_de_inp
            // 
            this.btn_de_inp.Location = new System.Drawing.Point(13, 42);
            this.btn_de_inp.Name = "btn_de_inp";
            this.btn_de_inp.Size = new System.Drawing.Size(105, 23);
            this.btn_de_inp.TabIndex = 2;
            this.btn_de_inp.Text = "Einstand <";
            this.btn_de_inp.UseVisualStyleBackColor = true;
            this.btn_de_inp.Click += new System.EventHandler(this.btn_de_inp_Click);
            // 
            // radio_view1
            // 
            this.radio_view1.AutoSize = true;
            this.radio_view1.Location = new System.Drawing.Point(195, 19);
            this.radio_view1.Name = "radio_view1";
            this.radio_view1.Size = new System.Drawing.Size(90, 17);
            this.radio_view1.TabIndex = 1;
            this.radio_view1.TabStop = true;
            this.radio_view1.Text = "Außenansicht";
            this.radio_view1.UseVisualStyleBackColor = true;
            this.radio_view1.Click += new System.EventHandler(this.radio_view1_Click);
            // 
            // radio_view0
            // 
            this.radio_view0.AutoSize = true;
            this.radio_view0.Location = new System.Drawing.Point(13, 19);
            this.radio_view0.Name = "radio_view0";
            this.radio_view0.Size = new System.Drawing.Size(86, 17);
            this.radio_view0.TabIndex = 0;
            this.radio_view0.TabStop = true;
            this.radio_view0.Text = "Innenansicht";
            this.radio_view0.UseVisualStyleBackColor = true;
            this.radio_view0.Click += new System.EventHandler(this.radio_view0_Click);
            // 
            // tab_setting
            // 
            this.tab_setting.Controls.Add(this.athLogiElemSettingCtrl1);
            this.tab_setting.Location = new System.Drawing.Point(4, 22);
            this.tab_setting.Name = "tab_setting";
            this.tab_setting.Padding = new System.Windows.Forms.Padding(3);
            this.tab_setting.Size = new System.Drawing.Size(405, 476);
            this.tab_setting.TabIndex = 1;
            this.tab_setting.Text = "Einstellungen";
            this.tab_setting.UseVisualStyleBackColor = true;
            // 
            // athLogiElemSettingCtrl1
            // 
            this.athLogiElemSettingCtrl1.Location = new System.Drawing.Point(7, 6);
            this.athLogiElemSettingCtrl1.Name = "athLogiElemSettingCtrl1";
            this.athLogiElemSettingCtrl1.Size = new System.Drawing.Size(399, 464);
            this.athLogiElemSettingCtrl1.TabIndex = 0;
            this.athLogiElemSettingCtrl1.UpdateImage += this.image_logi;
            this.athLogiElemSettingCtrl1.UpdateImage2 += this.cpl_dcl_image_logi_input;
            this.athLogiElemSettingCtrl1.ClearImage += this.athLogiElemSettingCtrl1_ClearImage;
            // 
            // btn_prev
            // 
            this.btn_prev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_prev.Location = new System.Drawing.Point(151, 520);
            this.btn_prev.Name = "btn_prev";
            this.btn_prev.Size = new System.Drawing.Size(40, 23);
            this.btn_prev.TabIndex = 1;
            this.btn_prev.Text = "<-";
            this.btn_prev.UseVisualStyleBackColor = true;
            this.btn_prev.Click += new System.EventHandler(this.btn_prev_Click);
            // 
            // btn_next
            // 
            this.btn_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_next.Location = new System.Drawing.Point(207, 520);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(40, 23);
            this.btn_next.TabIndex = 2;
            this.btn_next.Text = "->";
            this.btn_next.UseVisualStyleBackColor = true;
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            // 
            // LogiElemInputDlg_Elevation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(825, 553);
            this.Controls.Add(this.btn_next);
            this.Controls.Add(this.btn_prev);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.dp_img);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(841, 591);
            this.Name = "LogiElemInputDlg_Elevation";
            this.Text = "LogiKal-Element";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.dp_img, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.btn_prev, 0);
            this.Controls.SetChildIndex(this.btn_next, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).EndInit();
            this.TabCtrl.ResumeLayout(false);
            this.tab_main.ResumeLayout(false);
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.tab_setting.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
