/*
 * Fills the dimension and leader tabs of the front dialog from settings stored on the FRONT
 * object, and writes leader-tab changes back to it. ath_front_setting_dim_defaults and
 * ath_front_setting_ldr_defaults each open the object's configuration read-write, read nested
 * SETTING keys, combine them with drawing variables, set check boxes, combos, text and enable
 * states, call cpl_dcl_image_front1 and close the pointer. ath_front_setting_ldr_action stores one
 * leader setting or runs the external leader editor, then calls ath_front_setting_ldr_defaults to
 * rebuild the tab. The shared m_defaults_is_running flag is raised during both refresh methods,
 * and the action method returns at once while it is set.
 */
using System;
using System.Windows.Forms;

using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class FrontDlg : SolriNia.Basics.CplForm
    {

        #region Cpl_SaveDcl_Source

        /// <summary>
        /// Rebuilds the dimension tab from the FRONT configuration and the drawing's dimension
        /// variables, with m_defaults_is_running held true for the whole run.
        /// </summary>
        private void ath_front_setting_dim_defaults()
        {

            //defaults for dim settings
            m_defaults_is_running = true;

            // _cfg is opened read-write only when Main.editObj finds the FRONT object; otherwise
            // the freshly constructed pointer is what the reads below go through.
            Ename _ename = new Ename();
            DtaFilePointer _cfg = new DtaFilePointer();

            if (Main.editObj(ref _ename, "FRONT"))
                _cfg = DtaFilePointer.open(DtaType.ENAME,
                    DtaFilePointer.kReadWrite, _ename);

            bool _drawing_the_profil = false;
            int _int = 0;

            // The profile flag becomes true only when the key exists and holds 0; a missing key or
            // any other value leaves it false.
            if (_cfg.lobjGet(new object[] { "SETTING", "DRAW", "PROFIL" }, ref _int) && _int == 0)
                _drawing_the_profil = true;

            int make_dim_axis = 1;
            // make_dim_axis ends as 0 only when the key is read and equals 0; a missing key or any
            // other value, such as 2, is normalised to 1. is_dim below follows the same rule.
            if (!(_cfg.lobjGet(new object[] { "SETTING", "DRAW", "AXIS" }, ref make_dim_axis) && make_dim_axis == 0))
                make_dim_axis = 1;

            int is_dim = 1;
            if (!(_cfg.lobjGet(new object[] { "SETTING", "DIM", "IS_DIM" }, ref is_dim) && is_dim == 0))
                is_dim = 1;

            bool is_ldr = false;
            if (_cfg.lobjGet(new object[] { "SETTING", "LDR", "IS_LDR" }, ref _int) && _int == 1)
                is_ldr = true;

            bool _is_annotative_scale = false;
            if (((int)Main.acadGetVar("dimanno")) == 1)
                _is_annotative_scale = true;

            // The effective scale is the reciprocal of cannoscalevalue when dimanno is 1 (0.02
            // gives 50); otherwise it is dimscale as is.
            double _scale = 0;
            _scale = _is_annotative_scale ?
                1 / ((double)Main.acadGetVar("cannoscalevalue")) : (double)Main.acadGetVar("dimscale");

            double _DIMTXT = 0;
            _DIMTXT = (double)Main.acadGetVar("DIMTXT");


            //dim_axis
            string dim_axis_style_name = "";
            // Each *_style_name flag records only that a per-dimension style name was stored;
            // whether the drawing still has that style is checked later against _dim_styles.
            bool is_dim_axis_style_name = false;
            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "AXIS", "DIMSTYLE" }, ref dim_axis_style_name))
                is_dim_axis_style_name = true;

            //dim_width
            string dim_width_style_name = "";
            bool is_dim_width_style_name = false;
            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "WIDTH", "DIMSTYLE" }, ref dim_width_style_name))
                is_dim_width_style_name = true;

            //dim_dlo
            string dim_dlo_style_name = "";
            bool is_dim_dlo_style_name = false;
            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "DLO", "DIMSTYLE" }, ref dim_dlo_style_name))
                is_dim_dlo_style_name = true;

            //dim_ro
            string dim_ro_style_name = "";
            bool is_dim_ro_style_name = false;
            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "RO", "DIMSTYLE" }, ref dim_ro_style_name))
                is_dim_ro_style_name = true;

            //dim_frame
            string dim_frame_style_name = "";
            bool is_dim_frame_style_name = false;
            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "FRAME", "DIMSTYLE" }, ref dim_frame_style_name))
                is_dim_frame_style_name = true;

            //dim_axro
            string dim_axro_style_name = "";
            bool is_dim_axro_style_name = false;
            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "AXRO", "DIMSTYLE" }, ref dim_axro_style_name))
                is_dim_axro_style_name = true;



            //dimstyles
            string[] _dim_styles = Main.acad_dimstyles(false);
            // The current dimstyle is the fallback selection for every style combo. lbl_heff shows
            // DIMTXT times the scale above, e.g. 2.5 × 50 = 125.0 with the "0.0" format.
            string _current_style = (string)Main.acadGetVar("dimstyle");

            //heff
            lbl_heff.Text = (_DIMTXT * _scale).ToString("0.0");

            // The annotation symbol is visible only when dimanno is 1.
            pb_annosymbol.Visible = _is_annotative_scale ? true : false;




            //dims

            _int = 0;
            // Each MAKE check box is assigned only when its key exists, so a missing key leaves
            // the box in the state it already had. _int is reset to 0 before each read.
            if (_cfg.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "MAKE" }, ref _int))
                chk_dim_axis.Checked = _int == 0 ? false : true;

            _int = 0;
            if (_cfg.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "MAKE" }, ref _int))
                chk_dim_width.Checked = _int == 0 ? false : true;

            _int = 0;
            if (_cfg.lobjGet(new object[] { "SETTING", "DIM", "DLO", "MAKE" }, ref _int))
                chk_dim_dlo.Checked = _int == 0 ? false : true;

            _int = 0;
            if (_cfg.lobjGet(new object[] { "SETTING", "DIM", "RO", "MAKE" }, ref _int))
                chk_dim_ro.Checked = _int == 0 ? false : true;

            _int = 0;
            if (_cfg.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "MAKE" }, ref _int))
                chk_dim_frame.Checked = _int == 0 ? false : true;

            _int = 0;
            if (_cfg.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "MAKE" }, ref _int))
                chk_dim_axro.Checked = _int == 0 ? false : true;


            //styles
            ComboBox[] _combos = {cb_style_axis, cb_style_width, cb_style_dlo,
                cb_style_ro, cb_style_frame, cb_style_axro};

            // Combos are cleared first so repeated refreshes don't duplicate entries. All six get
            // the same list in the same order, so an index found in _dim_styles is valid for any
            // of them.
            foreach (ComboBox _combo in _combos)
                _combo.Items.Clear();

            foreach (string _sname in _dim_styles)
            {
                foreach (ComboBox _combo in _combos)
                    _combo.Items.Add(_sname);
            }


            chk_is_style_axis.Checked = is_dim_axis_style_name;
            // A stored name selects its combo and enables it only if the drawing still has that
            // style. Otherwise the combo shows the current dimstyle, when listed, and is disabled,
            // while the check box still shows whether a name was stored. The five blocks below
            // repeat this per dimension.
            if (is_dim_axis_style_name && CplArray.Contains(_dim_styles, dim_axis_style_name))
            {
                cb_style_axis.SelectedIndex = CplArray.IndexOf(_dim_styles, dim_axis_style_name);
                cb_style_axis.Enabled = true;
            }
            else
            {
                if (CplArray.Contains(_dim_styles, _current_style))
                    cb_style_axis.SelectedIndex = CplArray.IndexOf(_dim_styles, _current_style);
                cb_style_axis.Enabled = false;
            }

            chk_is_style_width.Checked = is_dim_width_style_name;
            if (is_dim_width_style_name && CplArray.Contains(_dim_styles, dim_width_style_name))
            {
                cb_style_width.SelectedIndex = CplArray.IndexOf(_dim_styles, dim_width_style_name);
                cb_style_width.Enabled = true;
            }
            else
            {
                if (CplArray.Contains(_dim_styles, _current_style))
                    cb_style_width.SelectedIndex = CplArray.IndexOf(_dim_styles, _current_style);
                cb_style_width.Enabled = false;
            }

            chk_is_style_dlo.Checked = is_dim_dlo_style_name;
            if (is_dim_dlo_style_name && CplArray.Contains(_dim_styles, dim_dlo_style_name))
            {
                cb_style_dlo.SelectedIndex = CplArray.IndexOf(_dim_styles, dim_dlo_style_name);
                cb_style_dlo.Enabled = true;
            }
            else
            {
                if (CplArray.Contains(_dim_styles, _current_style))
                    cb_style_dlo.SelectedIndex = CplArray.IndexOf(_dim_styles, _current_style);
                cb_style_dlo.Enabled = false;
            }

            chk_is_style_ro.Checked = is_dim_ro_style_name;
            if (is_dim_ro_style_name && CplArray.Contains(_dim_styles, dim_ro_style_name))
            {
                cb_style_ro.SelectedIndex = CplArray.IndexOf(_dim_styles, dim_ro_style_name);
                cb_style_ro.Enabled = true;
            }
            else
            {
                if (CplArray.Contains(_dim_styles, _current_style))
                    cb_style_ro.SelectedIndex = CplArray.IndexOf(_dim_styles, _current_style);
                cb_style_ro.Enabled = false;
            }

            chk_is_style_frame.Checked = is_dim_frame_style_name;
            if (is_dim_frame_style_name && CplArray.Contains(_dim_styles, dim_frame_style_name))
            {
                cb_style_frame.SelectedIndex = CplArray.IndexOf(_dim_styles, dim_frame_style_name);
                cb_style_frame.Enabled = true;
            }
            else
            {
                if (CplArray.Contains(_dim_styles, _current_style))
                    cb_style_frame.SelectedIndex = CplArray.IndexOf(_dim_styles, _current_style);
                cb_style_frame.Enabled = false;
            }

            chk_is_style_axro.Checked = is_dim_axro_style_name;
            if (is_dim_axro_style_name && CplArray.Contains(_dim_styles, dim_axro_style_name))
            {
                cb_style_axro.SelectedIndex = CplArray.IndexOf(_dim_styles, dim_axro_style_name);
                cb_style_axro.Enabled = true;
            }
            else
            {
                if (CplArray.Contains(_dim_styles, _current_style))
                    cb_style_axro.SelectedIndex = CplArray.IndexOf(_dim_styles, _current_style);
                cb_style_axro.Enabled = false;
            }


            //suffixes

            string _suffix = "";

            // A suffix box is overwritten only when its key is found; otherwise it keeps its text.
            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "AXIS", "SUFFIX" }, ref _suffix))
                tb_suff_axis.Text = _suffix;

            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "WIDTH", "SUFFIX" }, ref _suffix))
                tb_suff_width.Text = _suffix;

            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "DLO", "SUFFIX" }, ref _suffix))
                tb_suff_dlo.Text = _suffix;

            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "RO", "SUFFIX" }, ref _suffix))
                tb_suff_ro.Text = _suffix;

            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "FRAME", "SUFFIX" }, ref _suffix))
                tb_suff_frame.Text = _suffix;

            if (_cfg.lobjGet(new object[]
                { "SETTING", "DIM", "AXRO", "SUFFIX" }, ref _suffix))
                tb_suff_axro.Text = _suffix;


            //enabled
            if (is_dim == 1)
            {
                // With dimensioning on, the axis box follows make_dim_axis. The other five make
                // boxes and all six suffix boxes are disabled whenever the profile flag is set.
                chk_dim_axis.Enabled = (make_dim_axis == 1) ? true : false;
                chk_dim_width.Enabled = (_drawing_the_profil) ? false : true;
                chk_dim_dlo.Enabled = (_drawing_the_profil) ? false : true;
                chk_dim_ro.Enabled = (_drawing_the_profil) ? false : true;
                chk_dim_frame.Enabled = (_drawing_the_profil) ? false : true;
                chk_dim_axro.Enabled = (_drawing_the_profil) ? false : true;
                if (chk_dim_axro.Enabled)
                {
                    // The axro box additionally needs the stored AXIS MAKE value to be 1, so it
                    // stays disabled while axis dimensions are off or unset.
                    if (_cfg.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "MAKE" }, ref _int)
                        && _int == 1)
                        chk_dim_axro.Enabled = true;
                    else
                        chk_dim_axro.Enabled = false;
                }

                tb_suff_axis.Enabled = (_drawing_the_profil) ? false : true;
                tb_suff_width.Enabled = (_drawing_the_profil) ? false : true;
                tb_suff_dlo.Enabled = (_drawing_the_profil) ? false : true;
                tb_suff_ro.Enabled = (_drawing_the_profil) ? false : true;
                tb_suff_frame.Enabled = (_drawing_the_profil) ? false : true;
                tb_suff_axro.Enabled = (_drawing_the_profil) ? false : true;


            }
            else
            {
                // With dimensioning off, every make box and suffix box is disabled regardless of
                // the other settings.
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



            // The preview update receives the still-open pointer, so it has to run before the
            // close below.
            cpl_dcl_image_front1(_cfg, null);

            DtaFilePointer.close(ref _cfg);

            // Clearing the flag last is what lets ath_front_setting_ldr_action write again.
            m_defaults_is_running = false;

        }


        /// <summary>
        /// Applies one leader-tab change, chosen by key, to the FRONT configuration and rebuilds
        /// the tab; a key matching no branch only opens and closes the pointer.
        /// </summary>
        private void ath_front_setting_ldr_action(string key)
        {

            // While a defaults method is filling controls, this returns without touching the
            // configuration, so values set by the refresh itself are not written back.
            if (m_defaults_is_running) return;

            Ename _ename = new Ename();
            DtaFilePointer _cfg = new DtaFilePointer();

            if (Main.editObj(ref _ename, "FRONT"))
                _cfg = DtaFilePointer.open(DtaType.ENAME,
                    DtaFilePointer.kReadWrite, _ename);

            //tag
            if (key == "tag")
            {
                string _tag_current = "";
                _cfg.lobjGet(new object[]
                    { "SETTING", "LDR", "PANEL", "TAG" }, ref _tag_current);

                string _tag_user = tb_tag.Text;

                // The tag is stored only when Main.strIncrement0 returns true, and what it leaves
                // in _tag_user is the value saved. On false, the text box reverts to the
                // previously stored tag.
                if (Main.strIncrement0(ref _tag_user))
                {
                    _cfg.lobjSet(new object[]
                        { "SETTING", "LDR", "PANEL", "TAG" }, _tag_user);
                }
                else
                    tb_tag.Text = _tag_current;

                // The refresh also re-evaluates the range radios, which are enabled only for a
                // non-empty tag.
                ath_front_setting_ldr_defaults();

            }

            //range
            if (key == "infill")
            {
                // The range is stored as the literal INFILL or ELEV, which
                // ath_front_setting_ldr_defaults maps back onto the two radio buttons.
                _cfg.lobjSet(new object[]
                    { "SETTING", "LDR", "PANEL", "RANGE" }, "INFILL");
                ath_front_setting_ldr_defaults();

            }
            if (key == "elev")
            {
                _cfg.lobjSet(new object[]
                    { "SETTING", "LDR", "PANEL", "RANGE" }, "ELEV");
                ath_front_setting_ldr_defaults();
            }


            //make
            else if (key == "ldr_panel")
            {
                // The make flag is stored as 1 or 0 from the check box.
                _cfg.lobjSet(new object[]
                    { "SETTING", "LDR", "PANEL", "MAKE" }, chk_ldr_panel.Checked ? 1 : 0);
                ath_front_setting_ldr_defaults();
            }
            else if (key == "ldr_splice")
            {
                _cfg.lobjSet(new object[]
                    { "SETTING", "LDR", "SPLICE", "MAKE" }, chk_ldr_splice.Checked ? 1 : 0);
                ath_front_setting_ldr_defaults();
            }


            //ldr
            else if (key == "ldr_panel_edit")
            {

                // The panel's stored GEN item is passed to the editor through the global
                // *DIM_FRONT_PANEL* entry, which is read back afterwards. The *LDR* entries set
                // the application, type and release list for this run.
                DataKey _key = new DataKey();
                _key.set("SETTING", "LDR", "PANEL", "GEN");
                DataItem _item = new DataItem();
                if (_cfg != null) _item = _cfg.get(_key);
                if (_item != null) Main.cfgSet("*DIM_FRONT_PANEL*", _item);

                Main.cfgSet(new object[] { "*LDR*", "APPL" }, "ATH");
                Main.cfgSet(new object[] { "*LDR*", "TYPE" }, "FRONT_PANEL");
                Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, new int[] { 2, 3 });





                // The editor is opened with this form's window handle. Only a true result copies
                // the global entry back into the object's GEN key, so a false result leaves the
                // stored panel settings unchanged.
                bool _is_LDR = false;

                //run LDR
                _is_LDR = LanlaVo.LspDlg.Ldr(true, (long)this.Handle.ToInt32());

                if (_is_LDR)
                {
                    //set panel
                    _item = new DataItem();
                    _item = Main.cfgGet("*DIM_FRONT_PANEL*");

                    _key = new DataKey();
                    _key.set("SETTING", "LDR", "PANEL", "GEN");
                    if (_item != null) _cfg.set(_key, _item);

                }



                // The tab is rebuilt whether or not the edit was accepted.
                ath_front_setting_ldr_defaults();

            }
            else if (key == "ldr_splice_edit")
            {

                // Same hand-over as the panel edit, using the *DIM_BAR_SPLICE* entry, type
                // BAR_SPLICE and release list {2, 3, 4}.
                DataKey _key = new DataKey();
                _key.set("SETTING", "LDR", "SPLICE", "GEN");
                DataItem _item = new DataItem();
                if (_cfg != null) _item = _cfg.get(_key);
                if (_item != null) Main.cfgSet("*DIM_BAR_SPLICE*", _item);




                Point3dArray _vl = new Point3dArray();
                _vl.append(new Point3d(-5, 0, 0)); _vl.append(new Point3d(0, 0, 0));
                VertexArray _vla = new VertexArray(); _vla.fromPoints(_vl);


                Main.cfgSet(new object[] { "*LDR*", "APPL" }, "ATH");
                Main.cfgSet(new object[] { "*LDR*", "TYPE" }, "BAR_SPLICE");
                Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, new int[] { 2, 3 ,4 });





                bool _is_LDR = false;

                //run LDR
                _is_LDR = LanlaVo.LspDlg.Ldr(true, (long)this.Handle.ToInt32());

                if (_is_LDR)
                {
                    //set splice
                    _item = new DataItem();
                    _item = Main.cfgGet("*DIM_BAR_SPLICE*");

                    _key = new DataKey();
                    _key.set("SETTING", "LDR", "SPLICE", "GEN");
                    if (_item != null) _cfg.set(_key, _item);

                }

                // After the editor returns, VL is cleared in both the global splice entry and the
                // stored GEN item, whether or not the edit was accepted.
                Main.cfgSet(new object[] { "*DIM_BAR_SPLICE*", "VL" }, null);
                _cfg.lobjSet(new object[]
                    { "SETTING", "LDR", "SPLICE", "GEN", "VL" }, null);






                ath_front_setting_ldr_defaults();


            }








            // This closes only this method's pointer; the refresh calls above open and close their
            // own.
            DtaFilePointer.close(ref _cfg);


        }

        /// <summary>
        /// Rebuilds the leader tab: tag, range, panel and splice flags, the splice text height, and
        /// enable states, which also depend on the elevation type.
        /// </summary>
        private void ath_front_setting_ldr_defaults()
        {

            //defaults for ldr settings
            m_defaults_is_running = true;

            Ename _ename = new Ename();
            DtaFilePointer _cfg = new DtaFilePointer();

            if (Main.editObj(ref _ename, "FRONT"))
                _cfg = DtaFilePointer.open(DtaType.ENAME,
                    DtaFilePointer.kReadWrite, _ename);

            bool _drawing_the_profil = false;
            int _int = 0;

            // These flags are read with the same rules as in ath_front_setting_dim_defaults.
            if (_cfg.lobjGet(new object[] { "SETTING", "DRAW", "PROFIL" }, ref _int) && _int == 0)
                _drawing_the_profil = true;

            int make_dim_axis = 1;
            if (!(_cfg.lobjGet(new object[] { "SETTING", "DRAW", "AXIS" }, ref make_dim_axis) && make_dim_axis == 0))
                make_dim_axis = 1;

            int is_dim = 1;
            if (!(_cfg.lobjGet(new object[] { "SETTING", "DIM", "IS_DIM" }, ref is_dim) && is_dim == 0))
                is_dim = 1;

            bool is_ldr = false;
            if (_cfg.lobjGet(new object[] { "SETTING", "LDR", "IS_LDR" }, ref _int) && _int == 1)
                is_ldr = true;



            //ldr

            string _ldr_tag = "";
            _cfg.lobjGet(new object[]
                { "SETTING", "LDR", "PANEL", "TAG" }, ref _ldr_tag);
            
            string _ldr_range = "";
            _cfg.lobjGet(new object[]
                { "SETTING", "LDR", "PANEL", "RANGE" }, ref _ldr_range);
            // An empty or missing range is written back as ELEV, so after a refresh the object
            // holds a range, and one radio is checked whenever that value is INFILL or ELEV.
            if (_ldr_range == "")
            {
                _cfg.lobjSet(new object[]
                    { "SETTING", "LDR", "PANEL", "RANGE" }, "ELEV");
                _ldr_range = "ELEV";
            }

            bool _ldr_panel = false;
            if (_cfg.lobjGet(new object[]
                { "SETTING", "LDR", "PANEL", "MAKE" }, ref _int) && _int == 1)
                _ldr_panel = true;

            bool _ldr_splice = false;
            if (_cfg.lobjGet(new object[]
                { "SETTING", "LDR", "SPLICE", "MAKE" }, ref _int) && _int == 1)
                _ldr_splice = true;

            // The check boxes are set from the stored flags; only a stored 1 counts as on.
            chk_ldr_panel.Checked = _ldr_panel ? true : false;
            chk_ldr_splice.Checked = _ldr_splice ? true : false;

            tb_tag.Text = _ldr_tag;
            radio_infill.Checked = _ldr_range == "INFILL" ? true : false;
            radio_elev.Checked = _ldr_range == "ELEV" ? true : false;







            // The leader controls are usable only when IS_LDR is stored as 1.
            if (is_ldr)
            {

                chk_ldr_panel.Enabled = true;
                btn_ldr_panel_edit.Enabled = _ldr_panel ? true : false;

                // The splice box is disabled by the profile flag; its edit button also needs the
                // splice make flag.
                chk_ldr_splice.Enabled = _drawing_the_profil ? false : true;
                btn_ldr_splice_edit.Enabled = _drawing_the_profil ? false :
                    _ldr_splice ? true : false;

                // The dimstyle defaults to the current one and is overridden by the splice GEN
                // item's DIMSTYLE. DIMTXT is taken from that style, then overridden by the item's
                // own DIMTXT when present.
                DataItem _item = _cfg.get(new object[] { "SETTING", "LDR", "SPLICE", "GEN" });

                string _dimstyle = (string)Main.acadGetVar("dimstyle");
                if (_item != null) _item.get("DIMSTYLE", ref _dimstyle);

                bool _is_annotative_scale = false;
                if (_item != null) _item.get("ANNOSCALE", ref _is_annotative_scale);

                double _annotative_scale = 1 / (double)Main.acadGetVar("cannoscalevalue");

                // Non-annotative: the scale is the item's DIMSCALE, defaulting to 1, so DIMSCALE
                // 20 with DIMTXT 2.5 gives 50.0. Annotative: the height uses 1 / cannoscalevalue
                // instead, so 0.04 with DIMTXT 2.5 gives 25 × 2.5 = 62.5.
                double _scale = 1;
                if (_is_annotative_scale)
                    _scale = (double)Main.acadGetVar("dimscale");
                else { if (_item != null) _item.get("DIMSCALE", ref _scale); }

                double _DIMTXT = (double)Main.acadDimstyleGet(_dimstyle, "DIMTXT", true);
                if (_item != null) _item.get("DIMTXT", ref _DIMTXT);

                double _heff = _is_annotative_scale ?
                     _annotative_scale * _DIMTXT : _scale * _DIMTXT;
                
                
                pb_splice.Visible = _is_annotative_scale;
                lbl_splice_heff.Text = _heff.ToString("0.0");

                //controls
                {
                    // The symbol and the height are hidden or blanked when splice leaders are off.
                    pb_splice.Visible = _ldr_splice && pb_splice.Visible ? true : false;
                    lbl_splice_heff.Text = _ldr_splice ? lbl_splice_heff.Text : "";
                }



            //enable/disable
                tb_tag.Enabled = _ldr_panel ? true : false;
                // The range radios need the panel flag and a non-empty tag.
                radio_infill.Enabled = _ldr_panel && _ldr_tag.Length > 0 ? true : false;
                radio_elev.Enabled = _ldr_panel && _ldr_tag.Length > 0 ? true : false;


            }
            else
            {

                // With leaders off, every leader control is disabled and the splice height is
                // hidden.
                chk_ldr_panel.Enabled = false;
                btn_ldr_panel_edit.Enabled = false;

                chk_ldr_splice.Enabled = false;
                btn_ldr_splice_edit.Enabled = false;

                pb_splice.Visible = false;
                lbl_splice_heff.Text = "";

                //enable/disable
                tb_tag.Enabled = false;
                radio_infill.Enabled = false;
                radio_elev.Enabled = false;




            }

            
            int _elevationtype = 0;
            Main.cfgGet("ELEVATIONTYPE", ref _elevationtype);

            Ename _ref = null;
            bool _is_orig = Main.cfgGet(new object[] { "*FRONT*", "ORIG" }, ref _ref);
            bool elevation_type = false; if (_is_orig) elevation_type = cpl.elevationType((Ename)_ref);

            if (_is_orig)
            {
                if (elevation_type)
                {
                    lbl_tag.Enabled = false;
                    tb_tag.Enabled = false;
                    gb_range.Enabled = false;
                }
            }
            else
            {
                if (_elevationtype == 1)
                {
                    lbl_tag.Enabled = false;
                    tb_tag.Enabled = false;
                    gb_range.Enabled = false;
                }
            }








            // The preview is drawn from the still-open pointer, before it is closed.
            cpl_dcl_image_front1(_cfg, null);

            DtaFilePointer.close(ref _cfg);

            // The flag is cleared only after every control is set, so the action method ignores
            // calls made during the refresh.
            m_defaults_is_running = false;

        }

        #endregion 

    }


}
