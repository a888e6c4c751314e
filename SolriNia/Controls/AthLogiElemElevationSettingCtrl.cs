/*
 * A WinForms panel that edits the LOGI_ELEM attribute set for elevation views: symbol, layer,
 * dimensioning, labels, 2D/3D output and the APPLY bit mask. Every control event is funnelled
 * through action(), which maps a string key to one attribute write and may open a settings dialog.
 * defaults() reads the same attributes, plus the stored original element and the pending
 * LOGI_INPUT outline, back into the controls and decides which preview event to raise. The two
 * methods share m_defaults_is_running, which keeps control changes made by defaults() from
 * re-entering action(). A host has to call defaults() to fill the controls, because neither the
 * constructor nor Load does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;
using SolriNia.Basics;
using SolriNia.Dialoge;

namespace SolriNia.Controls
{
    /// <summary>
    /// Settings panel for elevation views. Every change is written directly to the LOGI_ELEM
    /// attributes; the preview is only updated through the events when do_image is true.
    /// </summary>
    public class AthLogiElemElevationSettingCtrl : CplDlgModul
    {
        /// <summary>
        /// True only while defaults() runs; action() checks it to ignore the CheckedChanged events
        /// that the refresh itself raises.
        /// </summary>
        private bool m_defaults_is_running = false;

        /// <summary>
        /// Host-set switch checked before each of the three preview events is raised. action()
        /// checks it only for the "is_symbol" and "layer" keys; defaults() checks it for whichever
        /// preview branch it takes.
        /// </summary>
        public bool do_image = false;

        /// <summary>
        /// Signature for previews of an existing element: the element plus a copy of the settings
        /// whose MTX entry has been cleared.
        /// </summary>
        public delegate void UpdateImage3EventHandler(Ename e,
                                                       DataItem parm);

        /// <summary>
        /// Raised by action() after a symbol or layer change and by defaults() when an original
        /// element is stored; in each case only when the original exists and do_image is true.
        /// </summary>
        public event UpdateImage3EventHandler UpdateImage;

        /// <summary>
        /// Signature for outline previews: the input vertex list and its offset outline, in that
        /// order.
        /// </summary>
        public delegate void UpdateImage4EventHandler(VertexArray vl, VertexArray outl,
                                                       DataItem parm);

        /// <summary>
        /// Raised only from defaults(), when no original is stored but the LOGI_INPUT "OUTL" mode
        /// yields a non-empty vertex list and offset list; the data argument is always a new, empty
        /// DataItem.
        /// </summary>
        public event UpdateImage4EventHandler UpdateImage2;

        /// <summary>
        /// Raised only from defaults(), when there is neither an original element nor an outline
        /// pair to show.
        /// </summary>
        public event EventHandler ClearImage;

        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer controls. gb4 holds symbol and layer, gb5 the dimension readouts, gb6 the label
        /// switches and buttons, gb2 the 2D/3D choice and gb3 the apply switches. flowLayoutPanel1
        /// stacks them top-down in that order and auto-sizes with GrowAndShrink, so groups hidden
        /// in Load take no space.
        /// </summary>
        private System.Windows.Forms.GroupBox gb6;
        private CplTxtgenButton btn_txtgen;
        private System.Windows.Forms.CheckBox chk_is_frame_label;
        private System.Windows.Forms.CheckBox chk_is_elem_label;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.PictureBox pb_dim_dimclrt;
        private System.Windows.Forms.CheckBox chk_is_dim;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.PictureBox pb_dim_annoscale;
        private System.Windows.Forms.Label lbl_dimstyle;
        private System.Windows.Forms.Label lbl_dim_layertxt;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.PictureBox pb_dim_lcolor;
        private System.Windows.Forms.Label lbl_dim_heff;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.GroupBox gb4;
        private CplLayerButton btn_layer;
        private System.Windows.Forms.CheckBox chk_is_symbol;
        private System.Windows.Forms.CheckBox chk_is_bar_label;
        /// <summary>
        /// Opens the bar-order dialog through action("bar_order"); defaults() enables it only for a
        /// stored logi element.
        /// </summary>
        private CplLabelEditButton btn_bar_order;
        private System.Windows.Forms.CheckBox chk_is_panel_label;
        private CplTxtgenButton btn_panel_label;
        private CplTxtgenButton btn_bar_label;
        private CplTxtgenButton btn_frame_label;
        private CplTxtgenButton btn_elem_label;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.RadioButton radio_3D;
        private System.Windows.Forms.RadioButton radio_2D;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.CheckBox chk_apply_new;
        private System.Windows.Forms.CheckBox chk_apply_act;
        private System.Windows.Forms.CheckBox chk_apply_all;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// Builds the controls with their designer captions and default states; no attribute is
        /// read until Load or defaults() runs.
        /// </summary>
        public AthLogiElemElevationSettingCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer captions with localised texts, with the German text as fallback.
        /// Which groups are shown depends on the original element: the 2D/3D choice only for a logi
        /// element, the apply switches only for elevation types or models, and neither when no
        /// original is stored.
        /// </summary>
        private void AthLogiElemElevationSettingCtrl_Load(object sender, EventArgs e)
        {
            // Each caption is looked up by message key, and the second argument is used when no
            // localised text is found.
            this.gb4.Text = Main.getMsg("ATH_LOGI_041", "Darstellen");
            this.chk_is_symbol.Text = Main.getMsg("ATH_LOGI_026", "Symbol");

            this.gb5.Text = Main.getMsg("ATH_LOGI_114", "Bemaßung");
            // The dimension checkbox and the element-label checkbox share the key ATH_LOGI_085, so
            // both show the same word.
            this.chk_is_dim.Text = Main.getMsg("ATH_LOGI_085", "Element");
            this.lbl1.Text = Main.getMsg("ATH_LOGI_127", "Bemaßungsstil");
            this.lbl2.Text = Main.getMsg("ATH_LOGI_128", "Texthöhe eff.");
            this.lbl3.Text = Main.getMsg("ATH_LOGI_129", "Layer");

            this.gb6.Text = Main.getMsg("ATH_LOGI_115", "Beschriftung");
            this.chk_is_elem_label.Text = Main.getMsg("ATH_LOGI_085", "Element");
            this.chk_is_frame_label.Text = Main.getMsg("ATH_LOGI_116", "Einsätze");
            this.chk_is_bar_label.Text = Main.getMsg("ATH_CS_LOGI_001", "Stäbe");
            this.chk_is_panel_label.Text = Main.getMsg("ATH_BIM_005", "Füllungen");

            this.gb2.Text = Main.getMsg("ATH_LOGI_025", "Erzeugen");
            this.radio_2D.Text = Main.getMsg("ATH_DCL_DRAW_002", "Ansicht");
            this.radio_3D.Text = Main.getMsg("ATH_DCL_ST3D_176", "Volumenkörper");

            this.gb3.Text = Main.getMsg("ATH_CS_LOGI_005", "Schalter anwenden");
            this.chk_apply_all.Text = Main.getMsg("ATH_DIM_419", "Alle");
            this.chk_apply_act.Text = Main.getMsg("ATH_DIM_420", "Aktuell");
            this.chk_apply_new.Text = Main.getMsg("ATH_DIM_421", "Neu");

            // A new manager is created per call here and in action() and defaults(); the state
            // lives in the LOGI_ELEM attributes, not in the manager.
            AttributeMgr amgr = new AttributeMgr("LOGI_ELEM");
            Ename e1 = new Ename();

            // att_get returns whether ORIG is stored and fills e1 only in that case.
            if (amgr.att_get("ORIG", ref e1))
            {
                // The checks run in this order and the first match wins. If ORIG holds an element
                // of none of the three kinds, neither group's visibility is touched, so both keep
                // the designer default of visible.
                if (ath.logiElemType(e1))
                {
                    this.gb2.Visible = true;
                    this.gb3.Visible = false;
                }
                else if (cpl.elevationType(e1))
                {
                    this.gb2.Visible = false;
                    this.gb3.Visible = true;
                }
                else if (cpl.elevationModel(e1))
                {
                    this.gb2.Visible = false;
                    this.gb3.Visible = true;
                }
            }
            else
            {
                this.gb2.Visible = false;
                this.gb3.Visible = false;
            }
        }

        /// <summary>
        /// Like every handler below, this one sends a fixed key to action() and holds no logic of
        /// its own; InitializeComponent wires the controls to these handlers.
        /// </summary>
        private void chk_is_symbol_CheckedChanged(object sender, EventArgs e)
        {
            action("is_symbol");
        }

        private void btn_layer_Click(object sender, EventArgs e)
        {
            action("layer");
        }

        private void chk_is_dim_CheckedChanged(object sender, EventArgs e)
        {
            action("is_dim");
        }

        private void AthLogiElemSettingCtrl_chk_is_elem_label_CheckedChanged(object sender, EventArgs e)
        {
            action("is_elem_label");
        }

        private void AthLogiElemSettingCtrl_btn_elem_label_Click(object sender, EventArgs e)
        {
            action("elem_label");
        }

        private void btn_txtgen_Click(object sender, EventArgs e)
        {
            action("txtgen");
        }

        private void AthLogiElemSettingCtrl_chk_is_frame_label_CheckedChanged(object sender, EventArgs e)
        {
            action("is_frame_label");
        }

        private void AthLogiElemSettingCtrl_btn_frame_label_Click(object sender, EventArgs e)
        {
            action("frame_label");
        }

        private void AthLogiElemSettingCtrl_chk_is_bar_label_CheckedChanged(object sender, EventArgs e)
        {
            action("is_bar_label");
        }

        /// <summary>
        /// Wired to btn_bar_order's Click and sends "bar_order", not a label key.
        /// </summary>
        private void AthLogiElemSettingCtrl_btn_elem_label_bar_Click(object sender, EventArgs e)
        {
            action("bar_order");
        }

        private void AthLogiElemSettingCtrl_btn_bar_label_Click(object sender, EventArgs e)
        {
            action("bar_label");
        }

        private void AthLogiElemSettingCtrl_chk_is_panel_label_CheckedChanged(object sender, EventArgs e)
        {
            action("is_panel_label");
        }

        private void AthLogiElemSettingCtrl_btn_panel_label_Click(object sender, EventArgs e)
        {
            action("panel_label");
        }

        /// <summary>
        /// The key is sent whether the button became checked or unchecked, so one switch between
        /// the radio buttons reaches action() once for each button.
        /// </summary>
        private void radio_2D_CheckedChanged(object sender, EventArgs e)
        {
            action("2D");
        }

        private void radio_3D_CheckedChanged(object sender, EventArgs e)
        {
            action("3D");
        }

        /// <summary>
        /// action() reads chk_apply_all.Checked itself, so the same key serves both checking and
        /// unchecking.
        /// </summary>
        private void chk_apply_all_CheckedChanged(object sender, EventArgs e)
        {
            action("apply_all");
        }

        private void chk_apply_act_CheckedChanged(object sender, EventArgs e)
        {
            action("apply_act");
        }

        private void chk_apply_new_CheckedChanged(object sender, EventArgs e)
        {
            action("apply_new");
        }

        /// <summary>
        /// Central handler for every control on the panel; each key writes one setting to the
        /// LOGI_ELEM attributes. Returns at once while defaults() is filling the controls, because
        /// setting Checked there raises CheckedChanged and would otherwise write the values just
        /// read straight back, or recurse through the keys that call defaults() themselves.
        /// </summary>
        public void action(string key)
        {
            // Nothing below runs while defaults() is filling the controls; that includes the
            // dialogs and the preview events.
            if (m_defaults_is_running) return;

            AttributeMgr amgr = new AttributeMgr("LOGI_ELEM");
            // Builds the current settings from the configuration; a null result is replaced by an
            // empty item so the set() calls below can still run.
            DataItem data = amgr.gen_from_cfg(true, true);

            if (data == null) data = new DataItem();

            Ename e1 = new Ename();
            // e1_exists gates both preview events in this method; e1 keeps its initial value when
            // ORIG is absent.
            bool e1_exists = amgr.att_get("ORIG", ref e1);

            // APPLY stays 0 when the attribute is missing, so the bit arithmetic below starts from
            // an empty mask.
            int e1_apply = 0;
            amgr.att_get("APPLY", ref e1_apply);

            string e1_subtype = "";

            // The subtype is read only for elevation types; for other elements it stays empty, so
            // the BIM checks below do not apply.
            if (cpl.elevationType(e1))
            {
                // Opens the original's BIM label data only to read SUBTYPE, then closes it again
                // straight away.
                DtaFilePointer eldp = DtaFilePointer.open(DtaType._BIM_LABEL,
                                                          DtaFilePointer.kReadWrite, e1, null);
                eldp.get("SUBTYPE", ref e1_subtype);
                DtaFilePointer.close(ref eldp);
            }

            if (key == "is_symbol")
            {
                // The attribute is the stored setting. The same value is also written into data on
                // the next line, so the preview copy carries the new symbol flag whatever
                // gen_from_cfg returned.
                amgr.att_set("SYMBOL", chk_is_symbol.Checked ? 1 : 0);

                data.set("SYMBOL", chk_is_symbol.Checked ? 1 : 0);

                if (e1_exists)
                {
                    if (do_image)
                    {
                        // A copy is passed to the preview with MTX cleared, so the stored data
                        // itself is left as it is.
                        DataItem data_img = new DataItem(data);
                        data_img.set("MTX", null);
                        if (UpdateImage != null) UpdateImage(e1, data_img);
                    }
                }
            }
            else if (key == "layer")
            {
                // The using block disposes the *LOGI_ELEM* config pointer after the layer dialog,
                // whether or not it was confirmed.
                using (DtaFilePointer layer_cfg_dp = DtaFilePointer.open(DtaType._MODEL_CFG,
                                                                         DtaFilePointer.kReadWrite, "*LOGI_ELEM*"))
                {
                    // openDlg returns true only on confirmation; on cancel no attribute or preview
                    // changes.
                    if (btn_layer.openDlg("LOGI_ELEM", layer_cfg_dp))
                    {
                        // After the layer dialog confirms, the preview data comes from the saved
                        // *LOGI_ELEM* config rather than from the attributes.
                        data = new DataItem();
                        data = Main.cfgGet("*LOGI_ELEM*");

                        if (e1_exists)
                        {
                            if (do_image)
                            {
                                DataItem data_img = new DataItem(data);
                                data_img.set("MTX", null);
                                if (UpdateImage != null) UpdateImage(e1, data_img);
                            }
                        }
                    }

                }
            }
            else if (key == "is_dim")
            {
                // Like the other label switches below, this stores 1 or 0; defaults() treats only
                // 1 as on, except for IS_DIM, where any non-zero value counts.
                amgr.att_set("IS_DIM", chk_is_dim.Checked ? 1 : 0);
            }
            else if (key == "is_elem_label")
            {
                amgr.att_set("IS_ELEM_LABEL", chk_is_elem_label.Checked ? 1 : 0);
            }
            else if (key == "is_frame_label")
            {
                amgr.att_set("IS_FRAME_LABEL", chk_is_frame_label.Checked ? 1 : 0);
            }
            else if (key == "is_panel_label")
            {
                amgr.att_set("IS_PANEL_LABEL", chk_is_panel_label.Checked ? 1 : 0);
            }
            else if (key == "is_bar_label")
            {
                // defaults() sets the guard, so the controls it changes during this refresh do not
                // call action() again.
                amgr.att_set("IS_BAR_LABEL", chk_is_bar_label.Checked ? 1 : 0);
                // Refreshing here updates the bar-order button, which depends on whether bar
                // labels are on.
                defaults();
            }
            else if (key == "elem_label" ||
                key == "frame_label" ||
                key == "panel_label" ||
                key == "bar_label")
            {
                // "elem_label" gives template "ELEM" and attribute path "LABEL_ELEM\LDR"; the
                // other keys follow the same pattern.
                string template_name = key.Replace("_label", "").ToUpper();
                // Reads the stored leader settings for this label kind, e.g. "LABEL_FRAME\LDR" for
                // "frame_label".
                DataItem label = amgr.att_get("LABEL_" + template_name + "\\LDR");

                string subtype = "";
                label.get("SUBTYPE", ref subtype);

                DataItem ldrsubtypes = Main.ldrSubtypes();

                string source = "";
                // The label's SUBTYPE is looked up in the leader subtype table to find the name of
                // the config entry (SOURCE) that the dialog edits.
                ldrsubtypes.get(new object[] { subtype, "SOURCE" }, ref source);

                // The stored label is copied into the config entry named by its subtype's SOURCE
                // before the dialog opens. Only if the dialog returns true is the edited config
                // written back; on cancel the attribute stays unchanged.
                Main.cfgSet(source, label);
                // These *LDR* entries are set before the dialog opens so that it starts with this
                // application, the label's subtype and the given release list.
                Main.cfgSet(new object[] { "*LDR*", "APPL" }, "ATH");
                Main.cfgSet(new object[] { "*LDR*", "TYPE" }, subtype);
                Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, new int[] { 2, 3 });

                bool ok = false;

                // Passes this control's window handle to the leader dialog; its return value alone
                // decides whether the edited config is written back.
                ok = LanlaVo.LspDlg.Ldr(true, this.Handle.ToInt32());

                if (ok)
                    amgr.att_set("LABEL_" + template_name + "\\LDR", Main.cfgGet(source));
            }
            else if (key == "bar_order")
            {
                // The dialog is created and run here, and its result is not used; no attribute
                // write or refresh follows in this method.
                LogiElemLabelBarDlg dlg = new LogiElemLabelBarDlg();
                dlg.menu();
            }
            else if (key == "txtgen")
            {
                using (DtaFilePointer layer_cfg_dp = DtaFilePointer.open(DtaType._MODEL_CFG,
                                                                          DtaFilePointer.kReadWrite, "*LOGI_ELEM*"))
                {
                    // The return value of the text-generator dialog is ignored, and unlike "layer"
                    // no preview follows.
                    btn_txtgen.openDlg("LOGI_ELEM", layer_cfg_dp);
                }
            }
            else if (key == "2D")
            {
                // Removing the attribute rather than storing 0 still reads back as 2D, because
                // defaults() starts SOLID at 0 and treats only 1 as 3D.
                amgr.att_remove("SOLID");
            }
            else if (key == "3D")
            {
                amgr.att_set("SOLID", 1);
            }
            else if (key == "apply_all")
            {
                // APPLY is a bit mask: 1 = current (Aktuell), 2 = new (Neu), 4 = all (Alle).
                // Checking sets bit 4, e.g. 3 becomes 7; unchecking subtracts 4 only when the bit
                // is set, e.g. 6 becomes 2 while 2 stays 2, so the value never goes negative.
                int bit = 0;

                if (chk_apply_all.Checked) bit = e1_apply | 4;
                else if (4 == (4 & e1_apply)) bit = e1_apply - 4;
                else bit = e1_apply;

                // Only bit 4 changes; bits 1 and 2 are carried over from the stored mask.
                amgr.att_set("APPLY", bit);

                // For a BIM subtype the enabled state of the label and dimension switches depends
                // on APPLY, so the panel is refreshed after every change.
                if ("BIM" == e1_subtype) defaults();
            }
            else if (key == "apply_act")
            {
                // The current-element bit is never written from here; defaults() derives it from
                // the subtype.
                return;
            }
            else if (key == "apply_new")
            {
                // Same rule for bit 2: checking turns 5 into 7, unchecking turns 6 into 4 and
                // leaves 4 as 4.
                int bit = 0;

                if (chk_apply_new.Checked) bit = e1_apply | 2;
                else if (2 == (2 & e1_apply)) bit = e1_apply - 2;
                else bit = e1_apply;

                // Only bit 2 changes; for an elevation model defaults() forces it back on and
                // disables this checkbox.
                amgr.att_set("APPLY", bit);

                if ("BIM" == e1_subtype) defaults();
            }
        }

        /// <summary>
        /// Reads the stored attributes and the original element, then sets every control's state,
        /// enabled flag and preview. It sets the guard first and clears it last, so the control
        /// changes made here never reach action().
        /// </summary>
        public void defaults()
        {
            // Raised before any control is touched, so every CheckedChanged below returns early in
            // action().
            m_defaults_is_running = true;

            AttributeMgr amgr = new AttributeMgr("LOGI_ELEM");
            AttributeMgr input_amgr = new AttributeMgr("LOGI_INPUT");
            // data is used only to build the preview copy for UpdateImage.
            DataItem data = amgr.gen_from_cfg(true, true);

            if (data == null) data = new DataItem();

            bool has_orig_exist;
            Ename e1_orig = new Ename();
            has_orig_exist = amgr.att_get("ORIG", ref e1_orig);
            string e1_orig_subtype = "";

            // The same subtype read as in action(); it stays empty for anything that is not an
            // elevation type and drives the APPLY rules at the end.
            if (cpl.elevationType(e1_orig))
            {
                DtaFilePointer eldp = DtaFilePointer.open(DtaType._BIM_LABEL,
                                                          DtaFilePointer.kReadWrite, e1_orig, null);
                eldp.get("SUBTYPE", ref e1_orig_subtype);
                DtaFilePointer.close(ref eldp);
            }

            int solid = 0;
            amgr.att_get("SOLID", ref solid);
            // Only the exact value 1 counts as solid; a missing attribute or any other value
            // selects 2D.
            bool is_solid = solid == 1;

            int sym = 0;
            amgr.att_get("SYMBOL", ref sym);
            bool is_symbol = sym == 1;

            bool has_dim = false;

            object[] keys = new object[] {};
            // Without an original element the panel is in creation mode, so dimensions count as
            // available. Otherwise the lookup depends on the kind of element.
            if (!has_orig_exist)
            {
                has_dim = true; // Erzeugungsmodus - immer AKTIV
            }
            else if (cpl.elevationType(e1_orig))
            {
                // For an elevation type, dimensions are found from the BIM_MODEL item's key list
                // under DIMENSION\DIM; a null pointer leaves has_dim false.
                DtaFilePointer eldp = DtaFilePointer.open(DtaType._BIM_MODEL,
                                                          DtaFilePointer.kReadWrite, e1_orig, null);
                if (eldp != null)
                    has_dim = eldp.get("BIM_MODEL").getKeyList(ref keys,
                                                                 new object[] { "DIMENSION", "DIM" });
                DtaFilePointer.close(ref eldp);
            }
            else if (cpl.elevationModel(e1_orig))
            {
                // For an elevation model, the directory under DIMENSION\DIM is read directly from
                // the element's BIM model data.
                DtaFilePointer dp = DtaFilePointer.open(DtaType._BIM_MODEL,
                                                        DtaFilePointer.kReadWrite, e1_orig, null);
                if (dp != null)
                    has_dim = dp.dir(new object[] { "DIMENSION", "DIM" }, ref keys);
                DtaFilePointer.close(ref dp);
            }
            else
            {
                DtaFilePointer dp = DtaFilePointer.open(DtaType._BIM_MODEL,
                                                        DtaFilePointer.kReadWrite, e1_orig, null);
                // For any other original, the lookup goes through Main.xrDir on the same
                // DIMENSION\DIM key.
                has_dim = Main.xrDir(dp, new DataKey(new string[] { "DIMENSION", "DIM" }), ref keys);
                DtaFilePointer.close(ref dp);
            }

            // A missing IS_DIM attribute keeps dc at 1, so dimensioning defaults to on; even so,
            // it can only be checked when the element actually has dimensions.
            int dc = 1;
            // Examples: IS_DIM = 0 gives false; IS_DIM = 2 gives true; IS_DIM = 1 with has_dim
            // false still ends as false on the next line.
            bool chk_dim = !amgr.att_get("IS_DIM", ref dc) || dc != 0;
            chk_dim = chk_dim && has_dim;

            // The dimension readouts come from the current drawing: the effective text height, and
            // the dimension layer chosen by whether the dimanno variable is 1.
            double heff = Main.dim_htxt();
            string dim_layer = Main.dimLayer(true,
                                (int)Main.acadGetVar("dimanno") == 1);

            Cpl_Net.Color dim_lcolor = new Cpl_Net.Color();
            Main.layerColor(ref dim_lcolor, dim_layer);

            Cpl_Net.Color dim_dimclr = new Cpl_Net.Color();
            Cpl_Net.Color dim_lcolor1 = new Cpl_Net.Color();

            // Colour index of the dimension text, read from the dimclrt drawing variable.
            int dim_dimclrt = (int)Main.acadGetVar("dimclrt");

            // Colour index 0 (ByBlock) or 256 (ByLayer) does not name a colour, so the swatch
            // shows the dimension layer's colour instead.
            if (Array.Exists(new int[] { 0, 256 }, i => i == dim_dimclrt))
                dim_dimclr = dim_lcolor;
            else
                dim_dimclr.setColorIndex(dim_dimclrt);

            bool annoscale = false;
            Main.cfgGet(new object[] { "*DIM_LDR*", "ANNOSCALE" }, ref annoscale);

            string layer = "";
            // The leader settings in *DIM_LDR* are read separately from the drawing's dimension
            // settings above.
            Main.cfgGet(new object[] { "*DIM_LDR*", "LAYER" }, ref layer);
            // An empty LAYER in *DIM_LDR* falls back to the default leader layer for the current
            // annotative setting.
            if (layer.Length == 0) layer = Main.ldrLayer(false, annoscale);

            Cpl_Net.Color lcolor = new Cpl_Net.Color();
            Main.layerColor(ref lcolor, layer);

            int dimclr_t = 0;

            // A DIMCLRT stored in *DIM_LDR* takes precedence; otherwise the leader text colour is
            // the dimension text colour found above.
            if (Main.cfgGet(new object[] { "*DIM_LDR*", "DIMCLRT" }, ref dimclr_t))
                dim_lcolor1.setColorIndex(dimclr_t);
            else
                dim_lcolor1 = dim_dimclr;

            double heff1 = cpl.ldrTxtHeff(Main.cfgGet("*DIM_LDR*"));

            string dim_style = (string)Main.acadGetVar("dimstyle");
            // Starts from the drawing's dimstyle and is replaced only when *DIM_LDR* holds a
            // DIMSTYLE entry.
            Main.cfgGet(new object[] { "*DIM_LDR*", "DIMSTYLE" }, ref dim_style);

            bool has_label = false;

            // Same creation-mode rule as for dimensions: without an original element, labels count
            // as available.
            if (!has_orig_exist) // KEIN Original vorhanden: Erzeugungsmodus - immer AKTIV
            {
                has_label = true;
            }
            else
            {
                if (cpl.elevationType(e1_orig))
                {
                    // For an elevation type, labels are looked up in two steps: the BIM_MODEL
                    // entry of the original names a second element, and that element's
                    // DIMENSION\LABEL objects decide has_label.
                    DtaFilePointer eldp = DtaFilePointer.open(DtaType._BIM_MODEL,
                                                              DtaFilePointer.kReadWrite, e1_orig, null);
                    if (eldp != null)
                    {
                        Ename e1_label = new Ename();

                        if (eldp.get("BIM_MODEL", ref e1_label))
                        {
                            DtaFilePointer dp = DtaFilePointer.open(DtaType._BIM_MODEL,
                                                                    DtaFilePointer.kReadWrite, e1_label, null);
                            has_label = dp.lobjDir(new object[] { "DIMENSION", "LABEL" }, ref keys);
                            DtaFilePointer.close(ref dp);
                        }
                    }
                    DtaFilePointer.close(ref eldp);
                }
                else if (cpl.elevationModel(e1_orig))
                {
                    // An elevation model is checked directly; a null pointer leaves has_label
                    // false.
                    DtaFilePointer eldp = DtaFilePointer.open(DtaType._BIM_MODEL,
                                                              DtaFilePointer.kReadWrite, e1_orig, null);
                    if (eldp != null)
                        has_label = eldp.dir(new object[] { "DIMENSION", "LABEL" }, ref keys);
                    DtaFilePointer.close(ref eldp);
                }
                else
                {
                    // Any other original goes through Main.xrDir on DIMENSION\LABEL, the same
                    // pattern as the dimension lookup.
                    DtaFilePointer dp = DtaFilePointer.open(DtaType._BIM_MODEL,
                                                            DtaFilePointer.kReadWrite, e1_orig, null);
                    has_label = Main.xrDir(dp, new DataKey(new string[] { "DIMENSION", "LABEL" }), ref keys);
                    DtaFilePointer.close(ref dp);
                }
            }

            int idum = 0;

            // idum is reset to 0 before each read, so a missing attribute cannot inherit the
            // previous flag's value.
            amgr.att_get("IS_ELEM_LABEL", ref idum);
            bool is_elem_label = idum == 1;

            idum = 0;
            amgr.att_get("IS_FRAME_LABEL", ref idum);
            // Only frame labels depend on has_label; the element, panel and bar flags come
            // straight from the attributes, and only the value 1 counts as on.
            bool is_frame_label = has_label && idum == 1;

            idum = 0;
            amgr.att_get("IS_PANEL_LABEL", ref idum);
            bool is_panel_label = idum == 1;

            idum = 0;
            amgr.att_get("IS_BAR_LABEL", ref idum);
            bool is_bar_label = idum == 1;

            int e1_apply = 0;
            amgr.att_get("APPLY", ref e1_apply);

            string draw_mode = "";
            // vl and draw_mode stay empty when an original is stored, so the outline branch below
            // applies only when there is no original.
            VertexArray vl = new VertexArray();

            // Without an original element, the outline comes from the pending LOGI_INPUT drawing
            // mode and vertex list.
            if (Ename.isNullOrEmpty(e1_orig))
            {
                input_amgr.att_get("MODE", ref draw_mode);
                input_amgr.att_get("VL", ref vl);
            }

            VertexArray olv = new VertexArray();

            // Only the "OUTL" input mode builds an offset outline; any other mode leaves olv
            // empty.
            if (draw_mode == "OUTL" && vl.len() > 0)
            {
                double[] dl = new double[] { };
                // Padding happens only when DL is empty. A stored DL is passed to offset() as it
                // is, even if it has fewer entries than vl has vertices.
                input_amgr.att_get("DL", ref dl);

                // If no offsets are stored, a zero offset is padded to one per vertex, e.g. 4
                // vertices give {0, 0, 0, 0}. The padding repeats the last value.
                if (dl.Length == 0)
                {
                    if (vl.len() > 0)
                    {
                        dl = new double[] { 0.0 };

                        while (dl.Length < vl.len())
                            dl = CplArray.Append(dl, dl[dl.Length - 1]);
                    }
                }

                if (vl.len() > 0 && dl.Length > 0)
                {
                    // olv starts as a copy of vl, so vl stays unchanged for UpdateImage2.
                    olv = new VertexArray(vl);
                    olv.offset(dl);
                }
            }

            // Preview choice: an existing original is drawn itself; otherwise an outline pair is
            // drawn when both lists have vertices; otherwise the preview is cleared. Bar labels
            // need an original element.
            if (has_orig_exist)
            {
                // The enabled flags set in these three branches are set again further down; those
                // later assignments decide the final state.
                chk_is_bar_label.Enabled = true;
                btn_bar_order.Enabled = is_bar_label && ath.logiElemType(e1_orig);

                if (do_image)
                {
                    // The same MTX-cleared copy as in action(), so the preview does not receive
                    // the stored transform.
                    DataItem data_img = new DataItem(data);
                    data_img.set("MTX", null);
                    if (UpdateImage != null) UpdateImage(e1_orig, data_img);
                }
            }
            else if (vl.len() > 0 && olv.len() > 0)
            {
                chk_is_bar_label.Enabled = false;
                btn_bar_order.Enabled = false;

                if (do_image)
                {
                    // Both lists are non-empty here, because the condition checks vl and olv
                    // before the event is raised.
                    if (UpdateImage2 != null) UpdateImage2(vl, olv, new DataItem());
                }
            }
            else
            {
                chk_is_bar_label.Enabled = false;
                btn_bar_order.Enabled = false;

                if (do_image)
                {
                    if (ClearImage != null)
                        ClearImage(this, EventArgs.Empty);
                }
            }

            // Both buttons are cleared first, then exactly one is set from the SOLID attribute (1
            // means 3D).
            radio_2D.Checked = false;
            radio_3D.Checked = false;
            
            if (is_solid) radio_3D.Checked = true;
            else radio_2D.Checked = true;

            chk_is_symbol.Checked = is_symbol;

            // The text height is formatted with the current culture's default number format.
            lbl_dim_heff.Text = heff.ToString();

            pb_dim_annoscale.Visible = (int)Main.acadGetVar("dimanno") == 1 ? true : false;
            // The annotative icon and the style label read the drawing variables directly at this
            // point.
            lbl_dimstyle.Text = (string)Main.acadGetVar("dimstyle");

            pb_dim_lcolor.Visible = true;
            // Converted to a System.Drawing colour so the swatch can show it.
            pb_dim_lcolor.BackColor = dim_lcolor.asColor();

            pb_dim_dimclrt.Enabled = true;
            pb_dim_dimclrt.BackColor = dim_dimclr.asColor();

            lbl_dim_layertxt.Text = dim_layer;
            chk_is_dim.Checked = chk_dim;
            // With no dimensions on the original, the box is disabled, and the checked state above
            // is already false, so the user cannot turn it on.
            chk_is_dim.Enabled = has_dim;

            chk_is_elem_label.Checked = is_elem_label;
            chk_is_frame_label.Checked = is_frame_label;
            // has_label both disables the box and, through is_frame_label, forces it unchecked.
            chk_is_frame_label.Enabled = has_label;
            chk_is_bar_label.Checked = is_bar_label;
            // These are the final enabled states unless the BIM rule below disables the checkbox:
            // the bar checkbox follows has_orig_exist, the bar-label button follows is_bar_label,
            // and the bar-order button follows has_orig_exist with a logi element.
            chk_is_bar_label.Enabled = has_orig_exist;
            btn_bar_label.Enabled = has_orig_exist;
            btn_bar_label.Enabled = is_bar_label;
            btn_bar_order.Enabled = has_orig_exist && ath.logiElemType(e1_orig);
            chk_is_panel_label.Checked = is_panel_label;

            // All three apply switches start enabled; only the elevation type and elevation model
            // branches below disable some of them. With no original or another kind of original,
            // all stay enabled and APPLY is not rewritten.
            chk_apply_all.Enabled = chk_apply_act.Enabled = chk_apply_new.Enabled = true;

            // A DRAW subtype always has the current bit (1) set; a BIM subtype always has it
            // cleared, e.g. 7 & 6 = 6. The corrected mask is stored back, and the current checkbox
            // stays disabled because the user cannot change it.
            if (cpl.elevationType(e1_orig))
            {
                // A subtype that is neither DRAW nor BIM leaves the mask as read, but it is still
                // written back and the current checkbox is still disabled.
                if ("DRAW" == e1_orig_subtype) e1_apply |= 1;
                else if ("BIM" == e1_orig_subtype) e1_apply &= 6;

                amgr.att_set("APPLY", e1_apply);
                chk_apply_act.Enabled = false;

                // With a BIM subtype and no apply bit left (APPLY == 0), the switches would not
                // apply to anything, so they are disabled.
                if ("BIM" == e1_orig_subtype)
                {
                    // Example: a stored APPLY of 1 becomes 1 & 6 = 0 for a BIM subtype, so every
                    // label and dimension switch is disabled until Neu or Alle is checked.
                    bool ok = e1_apply != 0;

                    chk_is_frame_label.Enabled = ok;
                    chk_is_dim.Enabled = ok;
                    chk_is_panel_label.Enabled = ok;
                    chk_is_elem_label.Enabled = ok;
                    chk_is_bar_label.Enabled = ok;
                }


            }
            else if (cpl.elevationModel(e1_orig))
            {
                // For an elevation model the current bit is cleared and the new bit forced on,
                // e.g. 5 becomes 4 | 2 = 6; both current and new are then locked.
                e1_apply &= 6;
                e1_apply |= 2;

                amgr.att_set("APPLY", e1_apply);

                chk_apply_act.Enabled = false;
                chk_apply_new.Enabled = false;
            }

            // Checkbox states are taken from the final mask, after the corrections above have been
            // stored.
            chk_apply_act.Checked = (1 == (e1_apply & 1));
            chk_apply_new.Checked = (2 == (e1_apply & 2));
            chk_apply_all.Checked = (4 == (e1_apply & 4));

            // Cleared only at the very end, after the last checkbox assignment, so every event
            // raised during the refresh has been ignored.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Standard designer disposal; the child controls are disposed through base.Dispose,
        /// because components is never created.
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
        /// Designer layout: creates the controls, sets the German captions that Load replaces,
        /// places the five groups in flowLayoutPanel1, and wires each CheckedChanged or Click event
        /// to its handler and Load to the Load handler. SuspendLayout and ResumeLayout wrap the
        /// setup so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.chk_is_panel_label = new System.Windows.Forms.CheckBox();
            this.btn_panel_label = new CplTxtgenButton();
            this.chk_is_elem_label = new System.Windows.Forms.CheckBox();
            this.btn_bar_label = new CplTxtgenButton();
            this.chk_is_frame_label = new System.Windows.Forms.CheckBox();
            this.btn_frame_label = new CplTxtgenButton();
            this.btn_txtgen = new CplTxtgenButton();
            this.btn_elem_label = new CplTxtgenButton();
            this.chk_is_bar_label = new System.Windows.Forms.CheckBox();
            this.btn_bar_order = new CplLabelEditButton();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.pb_dim_dimclrt = new System.Windows.Forms.PictureBox();
            this.chk_is_dim = new System.Windows.Forms.CheckBox();
            this.lbl1 = new System.Windows.Forms.Label();
            this.pb_dim_annoscale = new System.Windows.Forms.PictureBox();
            this.lbl_dimstyle = new System.Windows.Forms.Label();
            this.lbl_dim_layertxt = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.pb_dim_lcolor = new System.Windows.Forms.PictureBox();
            this.lbl_dim_heff = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.btn_layer = new CplLayerButton();
            this.chk_is_symbol = new System.Windows.Forms.CheckBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.radio_3D = new System.Windows.Forms.RadioButton();
            this.radio_2D = new System.Windows.Forms.RadioButton();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.chk_apply_new = new System.Windows.Forms.CheckBox();
            this.chk_apply_act = new System.Windows.Forms.CheckBox();
            this.chk_apply_all = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gb6.SuspendLayout();
            this.gb5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_dimclrt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_annoscale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_lcolor)).BeginInit();
            this.gb4.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.chk_is_panel_label);
            this.gb6.Controls.Add(this.btn_panel_label);
            this.gb6.Controls.Add(this.chk_is_elem_label);
            this.gb6.Controls.Add(this.btn_bar_label);
            this.gb6.Controls.Add(this.chk_is_frame_label);
            this.gb6.Controls.Add(this.btn_frame_label);
            this.gb6.Controls.Add(this.btn_txtgen);
            this.gb6.Controls.Add(this.btn_elem_label);
            this.gb6.Controls.Add(this.chk_is_bar_label);
            this.gb6.Controls.Add(this.btn_bar_order);
            this.gb6.Location = new System.Drawing.Point(3, 170);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(387, 216);
            this.gb6.TabIndex = 3;
            this.gb6.TabStop = false;
            this.gb6.Text = "Beschriftung";
            // 
            // chk_is_panel_label
            // 
            this.chk_is_panel_label.AutoSize = true;
            this.chk_is_panel_label.Location = new System.Drawing.Point(36, 123);
            this.chk_is_panel_label.Name = "chk_is_panel_label";
            this.chk_is_panel_label.Size = new System.Drawing.Size(72, 17);
            this.chk_is_panel_label.TabIndex = 48;
            this.chk_is_panel_label.Text = "Füllungen";
            this.chk_is_panel_label.UseVisualStyleBackColor = true;
            this.chk_is_panel_label.CheckedChanged += new System.EventHandler(this.AthLogiElemSettingCtrl_chk_is_panel_label_CheckedChanged);
            // 
            // btn_panel_label
            // 
            this.btn_panel_label.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_panel_label.Image = SolriNia.Properties.Resources.pos_settings;
            this.btn_panel_label.Location = new System.Drawing.Point(199, 110);
            this.btn_panel_label.Margin = new System.Windows.Forms.Padding(1);
            this.btn_panel_label.Name = "btn_panel_label";
            this.btn_panel_label.Size = new System.Drawing.Size(40, 40);
            this.btn_panel_label.TabIndex = 49;
            this.btn_panel_label.Tag = "btn_panel_label";
            this.btn_panel_label.UseVisualStyleBackColor = true;
            this.btn_panel_label.Click += new System.EventHandler(this.AthLogiElemSettingCtrl_btn_panel_label_Click);
            // 
            // chk_is_elem_label
            // 
            this.chk_is_elem_label.AutoSize = true;
            this.chk_is_elem_label.Location = new System.Drawing.Point(36, 39);
            this.chk_is_elem_label.Name = "chk_is_elem_label";
            this.chk_is_elem_label.Size = new System.Drawing.Size(64, 17);
            this.chk_is_elem_label.TabIndex = 0;
            this.chk_is_elem_label.Text = "Element";
            this.chk_is_elem_label.UseVisualStyleBackColor = true;
            this.chk_is_elem_label.CheckedChanged += new System.EventHandler(this.AthLogiElemSettingCtrl_chk_is_elem_label_CheckedChanged);
            // 
            // btn_bar_label
            // 
            this.btn_bar_label.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_bar_label.Image = SolriNia.Properties.Resources.pos_settings;
            this.btn_bar_label.Location = new System.Drawing.Point(199, 152);
            this.btn_bar_label.Margin = new System.Windows.Forms.Padding(1);
            this.btn_bar_label.Name = "btn_bar_label";
            this.btn_bar_label.Size = new System.Drawing.Size(40, 40);
            this.btn_bar_label.TabIndex = 52;
            this.btn_bar_label.Tag = "btn_bar_label";
            this.btn_bar_label.UseVisualStyleBackColor = true;
            this.btn_bar_label.Click += new System.EventHandler(this.AthLogiElemSettingCtrl_btn_bar_label_Click);
            // 
            // chk_is_frame_label
            // 
            this.chk_is_frame_label.AutoSize = true;
            this.chk_is_frame_label.Location = new System.Drawing.Point(36, 81);
            this.chk_is_frame_label.Name = "chk_is_frame_label";
            this.chk_is_frame_label.Size = new System.Drawing.Size(66, 17);
            this.chk_is_frame_label.TabIndex = 2;
            this.chk_is_frame_label.Text = "Einsätze";
            this.chk_is_frame_label.UseVisualStyleBackColor = true;
            this.chk_is_frame_label.CheckedChanged += new System.EventHandler(this.AthLogiElemSettingCtrl_chk_is_frame_label_CheckedChanged);
            // 
            // btn_frame_label
            // 
            this.btn_frame_label.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_frame_label.Image = SolriNia.Properties.Resources.pos_settings;
            this.btn_frame_label.Location = new System.Drawing.Point(199, 68);
            this.btn_frame_label.Margin = new System.Windows.Forms.Padding(1);
            this.btn_frame_label.Name = "btn_frame_label";
            this.btn_frame_label.Size = new System.Drawing.Size(40, 40);
            this.btn_frame_label.TabIndex = 51;
            this.btn_frame_label.Tag = "btn_frame_label";
            this.btn_frame_label.UseVisualStyleBackColor = true;
            this.btn_frame_label.Click += new System.EventHandler(this.AthLogiElemSettingCtrl_btn_frame_label_Click);
            // 
            // btn_txtgen
            // 
            this.btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_txtgen.Image = SolriNia.Properties.Resources.label_settings;
            this.btn_txtgen.Location = new System.Drawing.Point(271, 26);
            this.btn_txtgen.Margin = new System.Windows.Forms.Padding(1);
            this.btn_txtgen.Name = "btn_txtgen";
            this.btn_txtgen.Size = new System.Drawing.Size(40, 40);
            this.btn_txtgen.TabIndex = 1;
            this.btn_txtgen.Tag = "btn_txtgen";
            this.btn_txtgen.UseVisualStyleBackColor = true;
            this.btn_txtgen.Click += new System.EventHandler(this.btn_txtgen_Click);
            // 
            // btn_elem_label
            // 
            this.btn_elem_label.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_elem_label.Image = SolriNia.Properties.Resources.pos_settings1;
            this.btn_elem_label.Location = new System.Drawing.Point(199, 26);
            this.btn_elem_label.Margin = new System.Windows.Forms.Padding(1);
            this.btn_elem_label.Name = "btn_elem_label";
            this.btn_elem_label.Size = new System.Drawing.Size(40, 40);
            this.btn_elem_label.TabIndex = 50;
            this.btn_elem_label.Tag = "btn_elem_label";
            this.btn_elem_label.UseVisualStyleBackColor = true;
            this.btn_elem_label.Click += new System.EventHandler(this.AthLogiElemSettingCtrl_btn_elem_label_Click);
            // 
            // chk_is_bar_label
            // 
            this.chk_is_bar_label.AutoSize = true;
            this.chk_is_bar_label.Location = new System.Drawing.Point(36, 165);
            this.chk_is_bar_label.Name = "chk_is_bar_label";
            this.chk_is_bar_label.Size = new System.Drawing.Size(54, 17);
            this.chk_is_bar_label.TabIndex = 46;
            this.chk_is_bar_label.Text = "Stäbe";
            this.chk_is_bar_label.UseVisualStyleBackColor = true;
            this.chk_is_bar_label.CheckedChanged += new System.EventHandler(this.AthLogiElemSettingCtrl_chk_is_bar_label_CheckedChanged);
            // 
            // btn_bar_order
            // 
            this.btn_bar_order.Location = new System.Drawing.Point(121, 161);
            this.btn_bar_order.Name = "btn_bar_order";
            this.btn_bar_order.Size = new System.Drawing.Size(36, 23);
            this.btn_bar_order.TabIndex = 47;
            this.btn_bar_order.Tag = "";
            this.btn_bar_order.Text = "...";
            this.btn_bar_order.UseVisualStyleBackColor = true;
            this.btn_bar_order.Click += new System.EventHandler(this.AthLogiElemSettingCtrl_btn_elem_label_bar_Click);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.pb_dim_dimclrt);
            this.gb5.Controls.Add(this.chk_is_dim);
            this.gb5.Controls.Add(this.lbl1);
            this.gb5.Controls.Add(this.pb_dim_annoscale);
            this.gb5.Controls.Add(this.lbl_dimstyle);
            this.gb5.Controls.Add(this.lbl_dim_layertxt);
            this.gb5.Controls.Add(this.lbl2);
            this.gb5.Controls.Add(this.pb_dim_lcolor);
            this.gb5.Controls.Add(this.lbl_dim_heff);
            this.gb5.Controls.Add(this.lbl3);
            this.gb5.Location = new System.Drawing.Point(3, 76);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(387, 88);
            this.gb5.TabIndex = 2;
            this.gb5.TabStop = false;
            this.gb5.Text = "Bemaßung";
            // 
            // pb_dim_dimclrt
            // 
            this.pb_dim_dimclrt.BackColor = System.Drawing.Color.OrangeRed;
            this.pb_dim_dimclrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_dim_dimclrt.Location = new System.Drawing.Point(271, 39);
            this.pb_dim_dimclrt.Name = "pb_dim_dimclrt";
            this.pb_dim_dimclrt.Size = new System.Drawing.Size(14, 14);
            this.pb_dim_dimclrt.TabIndex = 45;
            this.pb_dim_dimclrt.TabStop = false;
            // 
            // chk_is_dim
            // 
            this.chk_is_dim.AutoSize = true;
            this.chk_is_dim.Location = new System.Drawing.Point(19, 20);
            this.chk_is_dim.Name = "chk_is_dim";
            this.chk_is_dim.Size = new System.Drawing.Size(64, 17);
            this.chk_is_dim.TabIndex = 0;
            this.chk_is_dim.Text = "Element";
            this.chk_is_dim.UseVisualStyleBackColor = true;
            this.chk_is_dim.CheckedChanged += new System.EventHandler(this.chk_is_dim_CheckedChanged);
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(169, 20);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(75, 13);
            this.lbl1.TabIndex = 1;
            this.lbl1.Text = "Bemaßungsstil";
            // 
            // pb_dim_annoscale
            // 
            this.pb_dim_annoscale.BackColor = System.Drawing.Color.Transparent;
            this.pb_dim_annoscale.BackgroundImage = SolriNia.Properties.Resources.annoscale;
            this.pb_dim_annoscale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_dim_annoscale.Location = new System.Drawing.Point(271, 18);
            this.pb_dim_annoscale.Name = "pb_dim_annoscale";
            this.pb_dim_annoscale.Size = new System.Drawing.Size(17, 17);
            this.pb_dim_annoscale.TabIndex = 44;
            this.pb_dim_annoscale.TabStop = false;
            // 
            // lbl_dimstyle
            // 
            this.lbl_dimstyle.AutoSize = true;
            this.lbl_dimstyle.Location = new System.Drawing.Point(294, 20);
            this.lbl_dimstyle.Name = "lbl_dimstyle";
            this.lbl_dimstyle.Size = new System.Drawing.Size(44, 13);
            this.lbl_dimstyle.TabIndex = 2;
            this.lbl_dimstyle.Text = "dimstyle";
            // 
            // lbl_dim_layertxt
            // 
            this.lbl_dim_layertxt.AutoSize = true;
            this.lbl_dim_layertxt.Location = new System.Drawing.Point(294, 60);
            this.lbl_dim_layertxt.Name = "lbl_dim_layertxt";
            this.lbl_dim_layertxt.Size = new System.Drawing.Size(29, 13);
            this.lbl_dim_layertxt.TabIndex = 6;
            this.lbl_dim_layertxt.Tag = "";
            this.lbl_dim_layertxt.Text = "layer";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(169, 40);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(70, 13);
            this.lbl2.TabIndex = 3;
            this.lbl2.Text = "Texthöhe eff.";
            // 
            // pb_dim_lcolor
            // 
            this.pb_dim_lcolor.BackColor = System.Drawing.Color.OrangeRed;
            this.pb_dim_lcolor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_dim_lcolor.Location = new System.Drawing.Point(271, 60);
            this.pb_dim_lcolor.Name = "pb_dim_lcolor";
            this.pb_dim_lcolor.Size = new System.Drawing.Size(14, 14);
            this.pb_dim_lcolor.TabIndex = 43;
            this.pb_dim_lcolor.TabStop = false;
            // 
            // lbl_dim_heff
            // 
            this.lbl_dim_heff.AutoSize = true;
            this.lbl_dim_heff.Location = new System.Drawing.Point(294, 40);
            this.lbl_dim_heff.Name = "lbl_dim_heff";
            this.lbl_dim_heff.Size = new System.Drawing.Size(25, 13);
            this.lbl_dim_heff.TabIndex = 4;
            this.lbl_dim_heff.Text = "heff";
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(169, 60);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(33, 13);
            this.lbl3.TabIndex = 5;
            this.lbl3.Text = "Layer";
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.btn_layer);
            this.gb4.Controls.Add(this.chk_is_symbol);
            this.gb4.Location = new System.Drawing.Point(3, 3);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(387, 67);
            this.gb4.TabIndex = 1;
            this.gb4.TabStop = false;
            this.gb4.Text = "Darstellen";
            // 
            // btn_layer
            // 
            this.btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_layer.Image = SolriNia.Properties.Resources.layer_settings;
            this.btn_layer.Location = new System.Drawing.Point(271, 17);
            this.btn_layer.Margin = new System.Windows.Forms.Padding(1);
            this.btn_layer.Name = "btn_layer";
            this.btn_layer.Size = new System.Drawing.Size(40, 40);
            this.btn_layer.TabIndex = 1;
            this.btn_layer.Tag = "btn_layer";
            this.btn_layer.UseVisualStyleBackColor = true;
            this.btn_layer.Click += new System.EventHandler(this.btn_layer_Click);
            // 
            // chk_is_symbol
            // 
            this.chk_is_symbol.AutoSize = true;
            this.chk_is_symbol.Location = new System.Drawing.Point(19, 30);
            this.chk_is_symbol.Name = "chk_is_symbol";
            this.chk_is_symbol.Size = new System.Drawing.Size(60, 17);
            this.chk_is_symbol.TabIndex = 0;
            this.chk_is_symbol.Text = "Symbol";
            this.chk_is_symbol.UseVisualStyleBackColor = true;
            this.chk_is_symbol.CheckedChanged += new System.EventHandler(this.chk_is_symbol_CheckedChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.radio_3D);
            this.gb2.Controls.Add(this.radio_2D);
            this.gb2.Location = new System.Drawing.Point(3, 392);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(387, 50);
            this.gb2.TabIndex = 7;
            this.gb2.TabStop = false;
            this.gb2.Text = "Erzeugen";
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
            this.radio_2D.Location = new System.Drawing.Point(38, 19);
            this.radio_2D.Name = "radio_2D";
            this.radio_2D.Size = new System.Drawing.Size(60, 17);
            this.radio_2D.TabIndex = 0;
            this.radio_2D.TabStop = true;
            this.radio_2D.Text = "Ansicht";
            this.radio_2D.UseVisualStyleBackColor = true;
            this.radio_2D.CheckedChanged += new System.EventHandler(this.radio_2D_CheckedChanged);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.chk_apply_new);
            this.gb3.Controls.Add(this.chk_apply_act);
            this.gb3.Controls.Add(this.chk_apply_all);
            this.gb3.Location = new System.Drawing.Point(3, 448);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(387, 50);
            this.gb3.TabIndex = 49;
            this.gb3.TabStop = false;
            this.gb3.Text = "Schalter anwenden";
            // 
            // chk_apply_new
            // 
            this.chk_apply_new.AutoSize = true;
            this.chk_apply_new.Location = new System.Drawing.Point(264, 19);
            this.chk_apply_new.Name = "chk_apply_new";
            this.chk_apply_new.Size = new System.Drawing.Size(46, 17);
            this.chk_apply_new.TabIndex = 2;
            this.chk_apply_new.Text = "Neu";
            this.chk_apply_new.UseVisualStyleBackColor = true;
            this.chk_apply_new.CheckedChanged += new System.EventHandler(this.chk_apply_new_CheckedChanged);
            // 
            // chk_apply_act
            // 
            this.chk_apply_act.AutoSize = true;
            this.chk_apply_act.Location = new System.Drawing.Point(144, 19);
            this.chk_apply_act.Name = "chk_apply_act";
            this.chk_apply_act.Size = new System.Drawing.Size(58, 17);
            this.chk_apply_act.TabIndex = 1;
            this.chk_apply_act.Text = "Aktuell";
            this.chk_apply_act.UseVisualStyleBackColor = true;
            this.chk_apply_act.CheckedChanged += new System.EventHandler(this.chk_apply_act_CheckedChanged);
            // 
            // chk_apply_all
            // 
            this.chk_apply_all.AutoSize = true;
            this.chk_apply_all.Location = new System.Drawing.Point(24, 19);
            this.chk_apply_all.Name = "chk_apply_all";
            this.chk_apply_all.Size = new System.Drawing.Size(43, 17);
            this.chk_apply_all.TabIndex = 0;
            this.chk_apply_all.Text = "Alle";
            this.chk_apply_all.UseVisualStyleBackColor = true;
            this.chk_apply_all.CheckedChanged += new System.EventHandler(this.chk_apply_all_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.gb4);
            this.flowLayoutPanel1.Controls.Add(this.gb5);
            this.flowLayoutPanel1.Controls.Add(this.gb6);
            this.flowLayoutPanel1.Controls.Add(this.gb2);
            this.flowLayoutPanel1.Controls.Add(this.gb3);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(393, 501);
            this.flowLayoutPanel1.TabIndex = 50;
            // 
            // AthLogiElemElevationSettingCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "AthLogiElemElevationSettingCtrl";
            this.Size = new System.Drawing.Size(399, 516);
            this.Load += new System.EventHandler(this.AthLogiElemElevationSettingCtrl_Load);
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_dimclrt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_annoscale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_lcolor)).EndInit();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
