/*
 * Builds the element dialog's tabbed form. DlgInit configures numeric and text input rules for the
 * edit boxes, registers localized captions and help texts for the controls, and picks the start
 * tab from the "*ELEM*"/"MODE" configuration value. Control events are forwarded as short string
 * tokens to the ath_elem_*_action dispatchers. Mouse clicks on the preview image go to the main or
 * axis action, depending on the mode read at the moment of the click. Validating handlers forward
 * edits only when the box text actually changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;

namespace SolriNia.Dialoge {
    public partial class ElemDlg : CplForm {

        /// <summary>
        /// DlgInit sets the selected page from the configured mode. Its SelectedIndexChanged
        /// handler forwards "tab_change" to ath_elem_action0, so switching tabs in code also
        /// reaches that dispatcher.
        /// </summary>
        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.TabPage tab_main;
        private System.Windows.Forms.TabPage tab_param;
        private System.Windows.Forms.TabPage tab_axis;
        private System.Windows.Forms.TabPage tab_admin;
        /// <summary>
        /// Preview image. Left clicks on it are routed by mode in displayImage1_MouseDown, and
        /// DlgInit calls zoomExtents on it as its final step, after all defaults are loaded.
        /// </summary>
        private SolriNia.Controls.CplDisplayImage displayImage1;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.RadioButton radio_room;
        private System.Windows.Forms.RadioButton radio_weather;
        private System.Windows.Forms.RadioButton radio_fld_var;
        private System.Windows.Forms.RadioButton radio_fld_v;
        private System.Windows.Forms.RadioButton radio_fld_h;
        private System.Windows.Forms.RadioButton radio_fld_g;
        private System.Windows.Forms.Button btn_fld_cut;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.CheckBox chk_is_symbol;
        private System.Windows.Forms.CheckBox chk_is_frame;
        private System.Windows.Forms.CheckBox chk_mark;
        private System.Windows.Forms.ListBox lb_obj;
        private System.Windows.Forms.ComboBox cb_variant;
        private System.Windows.Forms.Label lbl_variant;
        private System.Windows.Forms.ComboBox cb_field;
        private System.Windows.Forms.Label lbl_field;
        private System.Windows.Forms.GroupBox gb0;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.CheckBox chk_b_var;
        private System.Windows.Forms.Label lbl_b0;
        private SolriNia.Controls.cplTextBox tb_b0;
        private System.Windows.Forms.Label lbl_b4;
        private System.Windows.Forms.Label lbl_b3;
        private System.Windows.Forms.Label lbl_b2;
        private System.Windows.Forms.Label lbl_b1;
        private SolriNia.Controls.cplTextBox tb_b4;
        private SolriNia.Controls.cplTextBox tb_b3;
        private SolriNia.Controls.cplTextBox tb_b2;
        private SolriNia.Controls.cplTextBox tb_b1;
        private System.Windows.Forms.Button btn_take;
        private System.Windows.Forms.ListBox lb_cogenial;
        private System.Windows.Forms.Label lbl_vt;
        private SolriNia.Controls.cplTextBox tb_vt;
        private System.Windows.Forms.Label lbl_depth;
        private SolriNia.Controls.cplTextBox tb_depth;
        private System.Windows.Forms.GroupBox gb7;
        private System.Windows.Forms.CheckBox chk_fb_var;
        private SolriNia.Controls.cplTextBox tb_fb0;
        private SolriNia.Controls.cplTextBox tb_fb4;
        private SolriNia.Controls.cplTextBox tb_fb3;
        private SolriNia.Controls.cplTextBox tb_fb2;
        private SolriNia.Controls.cplTextBox tb_fb1;
        private System.Windows.Forms.Button btn_reset;
        private System.Windows.Forms.GroupBox gb_prop;
        private SolriNia.Controls.CplProdSysLabel lbl_prodsys;
        private SolriNia.Controls.CplLabelTextBox tb_label;
        private SolriNia.Controls.cplTextBox tb_order;
        private System.Windows.Forms.Label lbl_order;
        private SolriNia.Controls.CplLabelEditButton btn_label_edit;
        private SolriNia.Controls.CplCountryComboBox cb_country;
        private System.Windows.Forms.Label lbl_label;
        private System.Windows.Forms.Button btn_preset;
        private System.Windows.Forms.Label lbl100;
        private System.Windows.Forms.Button btn_object;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_restore;
        private System.Windows.Forms.GroupBox gb9;
        private System.Windows.Forms.GroupBox gb11;
        private System.Windows.Forms.CheckBox chk_all_equal;
        private System.Windows.Forms.GroupBox gb10;
        private System.Windows.Forms.CheckBox chk_colin_equal;
        private System.Windows.Forms.ListBox lb_ax_lst;
        private System.Windows.Forms.Label lbl_vt_2;
        private System.Windows.Forms.Label lbl_depth_2;
        private System.Windows.Forms.Label lbl_b0_2;
        /// <summary>
        /// tb_b0_2, tb_depth_2 and tb_vt_2 get their own edit flags in DlgInit, separate from
        /// tb_b0, tb_depth and tb_vt. The two sets are therefore configured independently.
        /// </summary>
        private SolriNia.Controls.cplTextBox tb_vt_2;
        private SolriNia.Controls.cplTextBox tb_depth_2;
        private SolriNia.Controls.cplTextBox tb_b0_2;
        private System.Windows.Forms.RadioButton radio_is_dlo;
        private System.Windows.Forms.RadioButton radio_div_mod;
        private System.Windows.Forms.Label lbl_offset;
        private System.Windows.Forms.Label lbl_abs;
        private System.Windows.Forms.Label lbl_rel;
        /// <summary>
        /// tb_abs is configured with display units kNONE, while tb_rel uses kMMI with the kBOTH
        /// format. The two position boxes do not share one input setup.
        /// </summary>
        private SolriNia.Controls.cplTextBox tb_offset;
        private SolriNia.Controls.cplTextBox tb_abs;
        private SolriNia.Controls.cplTextBox tb_rel;
        private System.Windows.Forms.Label lbl_msg;
        private SolriNia.Controls.CplLayerButton btn_layer;
        private System.Windows.Forms.Button btn_preset_rem;
        private System.Windows.Forms.TabPage tab_profile;
        private System.Windows.Forms.GroupBox gb13;
        private System.Windows.Forms.CheckBox chk_sill_fixing;
        private System.Windows.Forms.CheckBox chk_is_fixing;
        private System.Windows.Forms.Label lbl_frame_vt;
        private System.Windows.Forms.Label lbl_frame_width;
        private System.Windows.Forms.Label lbl_frame_thick;
        private SolriNia.Controls.cplTextBox tb_frame_vt;
        private SolriNia.Controls.cplTextBox tb_frame_width;
        private SolriNia.Controls.cplTextBox tb_frame_thick;
        private System.Windows.Forms.GroupBox gb12;
        private System.Windows.Forms.Label lbl_frame_sash;
        private SolriNia.Controls.cplTextBox tb_frame_sash;
        private System.Windows.Forms.Label lbl_frame_bar;
        private System.Windows.Forms.Label lbl_frame_fix;
        private System.Windows.Forms.Label lbl_frame_door;
        private System.Windows.Forms.Label lbl_frame_bottom;
        private SolriNia.Controls.cplTextBox tb_frame_bar;
        private SolriNia.Controls.cplTextBox tb_frame_fix;
        private SolriNia.Controls.cplTextBox tb_frame_door;
        private SolriNia.Controls.cplTextBox tb_frame_bottom;
        private System.Windows.Forms.Label lbl_sash_frame;
        private SolriNia.Controls.cplTextBox tb_sash_frame;
        private System.Windows.Forms.Label lbl_sash_bar;
        private System.Windows.Forms.Label lbl_sash_fix;
        private System.Windows.Forms.Label lbl_sash_door;
        private System.Windows.Forms.Label lbl_sash_bottom;
        private SolriNia.Controls.cplTextBox tb_sash_bar;
        private SolriNia.Controls.cplTextBox tb_sash_fix;
        private SolriNia.Controls.cplTextBox tb_sash_door;
        private SolriNia.Controls.cplTextBox tb_sash_bottom;
        private System.Windows.Forms.Label lbl_infill_thick;
        private SolriNia.Controls.cplTextBox tb_infill_thick;
        private System.Windows.Forms.Label lbl_infill_vt;
        private System.Windows.Forms.Label lbl_infill_inset;
        private SolriNia.Controls.cplTextBox tb_infill_vt;
        private SolriNia.Controls.cplTextBox tb_infill_inset;
        private SolriNia.Controls.CplFlowLayoutForPopup athFlowLayoutForPopup1;
        private SolriNia.Controls.CplTxtgenButton txtgen_btn;
        private SolriNia.Controls.CplModalPopup athModalPopup3;
        private SolriNia.Controls.CplModalPopup athModalPopup2;
        private SolriNia.Controls.CplModalPopup athModalPopup1;
        private System.Windows.Forms.Label lbl_folder;
        private SolriNia.Controls.CplNameLabel lbl_name;
        /// <summary>
        /// DlgInit hides this button. Its click handler closes the dialog with result code 2.
        /// </summary>
        private System.Windows.Forms.Button elemPlusBtn;
        /// <summary>
        /// Designer component container. It stays null unless the designer code assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent has to run first so that every designer-created control exists
        /// before DlgInit or any handler touches it.
        /// </summary>
        public ElemDlg() {
            InitializeComponent();
            // Set only after InitializeComponent has returned, so a true value means the controls
            // have been created.
            m_isInitialized = true;
        }

        /// <summary>
        /// Runs in a fixed order: captions and help first, then edit-box rules, then mode-specific
        /// defaults, then the shared defaults and the preview zoom. The edit rules are set before
        /// any defaults run, so values written by the defaults routines are handled under the final
        /// flags.
        /// </summary>
        public override void DlgInit() {
            // Form title from resource key "ATH_CS_ELEM_034", with "Element" as the fallback text.
            // The help topic and the m_bez tag are set next, before the maps are built.
            this.setFormText("ATH_CS_ELEM_034", "Element");
            this.m_helpTopic = "ath_elem";
            this.m_bez = "ELEM";
            this.setRscMAP();
            this.setHelpMAP();
            // TextBox Edit Properties
            cplEditProp EP = new cplEditProp();
            // One cplEditProp instance is reused for every box. Each setEditFlags call gets
            // whatever type, flag, precision and units were last assigned above it, so moving a
            // call up or down changes that box's configuration.
            EP.format = (lFormat)this.getFormat();
            EP.type  = cplTextBox.type.kFloat;
            // All boxes from here to tb_label are float boxes with precision 2 and base units
            // kMMI. Only the flag value switches between 71, 69 and 65 across the groups, and then
            // to 7 and 67 further down.
            EP.flag = 71;
            EP.prec = 2;
            EP.baseUnits = lUnit.kMMI;

            tb_depth.setEditFlags(EP);
            tb_b0.setEditFlags(EP);
            // The flag is lowered for tb_b1 alone and restored to 71 right after, so tb_b2 to
            // tb_b4 match tb_b0 and tb_depth while tb_b1 does not.
            EP.flag = 69;
            tb_b1.setEditFlags(EP);
            EP.flag = 71;
            tb_b2.setEditFlags(EP);
            tb_b3.setEditFlags(EP);
            tb_b4.setEditFlags(EP);
            EP.flag = 69;
            tb_vt.setEditFlags(EP);
            // All five overlap boxes tb_fb0 to tb_fb4 share flag 65. This differs from the
            // frame-width boxes tb_b0 to tb_b4, which use a mix of 71 and 69.
            EP.flag = 65;
            tb_fb0.setEditFlags(EP);
            tb_fb1.setEditFlags(EP);
            tb_fb2.setEditFlags(EP);
            tb_fb3.setEditFlags(EP);
            tb_fb4.setEditFlags(EP);
            // Profile-tab rebate boxes for the frame and the sash all use flag 69. Thickness and
            // width boxes switch to 71, and tb_infill_inset alone uses 65.
            EP.flag = 69;
            tb_frame_sash.setEditFlags(EP);
            tb_frame_bottom.setEditFlags(EP);
            tb_frame_door.setEditFlags(EP);
            tb_frame_fix.setEditFlags(EP);
            tb_frame_bar.setEditFlags(EP);


            EP.flag = 71;
            tb_frame_thick.setEditFlags(EP);
            tb_frame_width.setEditFlags(EP);
            EP.flag = 69;
            tb_frame_vt.setEditFlags(EP);

            EP.flag = 69;
            tb_sash_frame.setEditFlags(EP);
            tb_sash_bottom.setEditFlags(EP);
            tb_sash_door.setEditFlags(EP);
            tb_sash_fix.setEditFlags(EP);
            tb_sash_bar.setEditFlags(EP);


            EP.flag = 71;
            tb_infill_thick.setEditFlags(EP);

            EP.flag = 65;
            tb_infill_inset.setEditFlags(EP);

            EP.flag = 69;
            tb_infill_vt.setEditFlags(EP);
            // From here on dispUnits is set explicitly. Every box configured above this point uses
            // whatever dispUnits value EP held when it was constructed.
            EP.flag = 7;
            EP.baseUnits = lUnit.kMMI;
            EP.dispUnits = lUnit.kMMI;
            tb_rel.setEditFlags(EP);
            // Called after setEditFlags, so kBOTH is the last format applied to tb_rel. It
            // replaces the format taken from getFormat for this box.
            tb_rel.setFormat( lFormat.kBOTH );
            // dispUnits becomes kNONE here and is never reset. tb_abs, tb_offset, the three _2
            // boxes, tb_label and tb_order are all configured with kNONE display units.
            EP.flag = 67;
            EP.baseUnits = lUnit.kMMI;
            EP.dispUnits = lUnit.kNONE;
            tb_abs.setEditFlags(EP);

            EP.flag = 65;
            tb_offset.setEditFlags(EP);

            EP.flag = 69;
            tb_b0_2.setEditFlags(EP);
            tb_depth_2.setEditFlags(EP);
            EP.flag = 67;
            tb_vt_2.setEditFlags(EP);

            // The two text boxes switch to the string type with flag 0. Precision and units keep
            // their last values, because EP is not reset.
            EP.type = cplTextBox.type.kString;
            EP.flag = 0;
            tb_label.setEditFlags(EP);
            tb_order.setEditFlags(EP);

            // mode starts empty. If the configuration lookup leaves it unchanged, none of the four
            // branches below match.
            String mode =  "";
            Main.cfgGet(new object[] {"*ELEM*", "MODE"}, ref mode);
            // Each branch selects its tab before loading defaults. ath_elem_defaults0 is called
            // first in every branch, so the tab-specific defaults run after the common ones.
            if (mode == "MAIN") {
                this.TabCtrl.SelectedTab = this.tab_main;
                ath_elem_defaults0();
                ath_elem_main_defaults();
            }
            else if (mode == "AXIS") {
                this.TabCtrl.SelectedTab = this.tab_axis;
                ath_elem_defaults0();
                ath_elem_axis_defaults0();
                ath_elem_axis_defaults();
            }
            else if (mode == "PARAM") {
                this.TabCtrl.SelectedTab = this.tab_param;
                ath_elem_defaults0();
                ath_elem_param_defaults0();
                ath_elem_param_defaults();
            }
            else if (mode == "ADMIN") {
                this.TabCtrl.SelectedTab = this.tab_admin;
                ath_elem_defaults0();
                ath_elem_admin_defaults();

            }
            // These lines run for every mode, after the branch above. In MAIN mode,
            // ath_elem_defaults0 and ath_elem_main_defaults therefore run twice. In AXIS, PARAM
            // and ADMIN mode, the main defaults run after the tab-specific ones.
            elemPlusBtn.Visible = false;
            ath_elem_defaults0();
            ath_elem_main_defaults();
            this.displayImage1.zoomExtents();
        }

        /// <summary>
        /// Each entry pairs a control name with a resource key and a fallback caption. Entries are
        /// matched by name string, so a literal name such as "btn_frame" matches a control with
        /// that exact Name wherever it sits.
        /// </summary>
        private void setRscMAP() {

            // One resource key can serve several controls. "ATH_DCL_DRAW_022" captions tab_param,
            // gb5 and gb11, and "ATH_DCL_ST3D_285" captions radio_fld_var, chk_b_var and
            // chk_fb_var.
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb0.Name, "ATH_DCL_DRAW_091", "Darstellung"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_DCL_DRAW_002", "Ansicht"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_weather.Name, "ATH_DCL_DRAW_003", "Wetterseite"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_room.Name, "ATH_DCL_DRAW_004", "Raumseite"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb2.Name, "ATH_DCL_DRAW_005", "Zeichnen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_mark.Name, "ATH_DCL_DRAW_173", "Markieren"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb3.Name, "ATH_DCL_DRAW_013", "Feld"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_frame.Name, "ATH_DCL_DRAW_006", "Rahmen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_symbol.Name, "ATH_DCL_DRAW_020", "Symbol"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_field.Name, "ATH_DCL_DRAW_007", "Typ"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_variant.Name, "ATH_ELEM_047", "Teilung"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb4.Name, "ATH_DCL_DRAW_117", "Zuschnitt"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_fld_g.Name, "ATH_DCL_DRAW_010", "Gehrung"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_fld_h.Name, "ATH_DCL_DRAW_011", "Horizontal durchlaufend"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_fld_v.Name, "ATH_DCL_DRAW_012", "Vertikal durchlaufend"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_fld_var.Name, "ATH_DCL_ST3D_285", "Verschieden"));
            this.RSC_MAP.Add(new CtrlResourceItem(tab_param.Name, "ATH_DCL_DRAW_022", "Parameter"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb5.Name, "ATH_DCL_DRAW_022", "Parameter"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_depth.Name, "ATH_ELEM_022", "Tiefe"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_vt.Name, "ATH_DCL_DRAW_127", "Versatz"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb6.Name, "ATH_DCL_DRAW_023", "Rahmenbreite"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb7.Name, "ATH_DCL_DRAW_029", "Überschlag"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_b0.Name, "ATH_DCL_DRAW_055", "Vorgabe"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_b_var.Name, "ATH_DCL_ST3D_285", "Verschieden"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_fb_var.Name, "ATH_DCL_ST3D_285", "Verschieden"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_b1.Name, "ATH_DCL_DRAW_024", "Unten"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_b2.Name, "ATH_DCL_DRAW_025", "Rechts"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_b3.Name, "ATH_DCL_DRAW_026", "Oben"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_b4.Name, "ATH_DCL_DRAW_027", "Links"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb8.Name, "ATH_DCL_DRAW_179", "Gleichartig"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_take.Name, "ATH_DCL_DRAW_120", "Übernehmen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.tab_profile.Name, "ATH_CS_ELEM_002", "Profile"));
            // These entries use literal names instead of a field's Name property, so renaming the
            // matching control breaks the link without a compile error.
            this.RSC_MAP.Add(new CtrlResourceItem("btn_frame", "ATH_CS_ELEM_003", "Rahmen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb12.Name, "ATH_CS_ELEM_004", "Falztiefe"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_frame_sash.Name, "ATH_CS_ELEM_005", "zu Flügel"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_frame_bottom.Name, "ATH_CS_ELEM_006", "zu Flügel unten"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_frame_door.Name, "ATH_CS_ELEM_007", "zu Türflügel unten"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_frame_fix.Name, "ATH_CS_ELEM_008", "Glasfalz Rahmen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_frame_bar.Name, "ATH_CS_ELEM_009", "Glasfalz Rahmensprosse"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb13.Name, "ATH_CS_ELEM_010", "Einspanung Fassade"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_sill_fixing.Name, "ATH_CS_ELEM_026", "Unten"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_frame_thick.Name, "ATH_CS_ELEM_011", "Dicke"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_frame_width.Name, "ATH_CS_ELEM_012", "Breite"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_frame_vt.Name, "ATH_CS_ELEM_013", "Versatz"));
            this.RSC_MAP.Add(new CtrlResourceItem("btn_sash", "ATH_CS_ELEM_014", "Flügel"));
            this.RSC_MAP.Add(new CtrlResourceItem("gb_ig1", "ATH_CS_ELEM_015", "Falztiefe"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_sash_frame.Name, "ATH_CS_ELEM_016", "zu Rahmen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_sash_bottom.Name, "ATH_CS_ELEM_017", "zu Rahmen unten"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_sash_door.Name, "ATH_CS_ELEM_018", "zu Türrahmen unten"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_sash_fix.Name, "ATH_CS_ELEM_019", "Galsfalz Flügel"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_sash_bar.Name, "ATH_CS_ELEM_020", "Glasfalz Flügelsprosse"));
            this.RSC_MAP.Add(new CtrlResourceItem("btn_infill", "ATH_CS_ELEM_021", "Füllung"));
            this.RSC_MAP.Add(new CtrlResourceItem("gb_ig2", "ATH_CS_ELEM_022", "Füllung"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_infill_thick.Name, "ATH_CS_ELEM_023", "Dicke"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_infill_inset.Name, "ATH_CS_ELEM_024", "Einstand"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_infill_vt.Name, "ATH_CS_ELEM_025", "Versatz"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.tab_axis.Name, "ATH_DCL_DRAW_116", "Achsen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb9.Name, "ATH_DCL_DRAW_116", "Achsen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_colin_equal.Name, "ATH_ELEM_021", "Colinear gleich"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb10.Name, "ATH_DCL_DRAW_122", "Position"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_div_mod.Name, "ATH_DCL_DRAW_124", "Durch Punkt"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.radio_is_dlo.Name, "ATH_ELEM_023", "Gleiche Lichte"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_rel.Name, "ATH_DCL_DRAW_125", "Relativ"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_abs.Name, "ATH_DCL_DRAW_113", "Abstand"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_offset.Name, "ATH_DCL_BGR_028", "Verschiebung"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb11.Name, "ATH_DCL_DRAW_022", "Parameter"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.chk_all_equal.Name, "ATH_ELEM_020", "Alle gleich"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_b0_2.Name, "ATH_DCL_DRAW_126", "Breite"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_depth_2.Name, "ATH_ELEM_022", "Tiefe"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_vt_2.Name, "ATH_DCL_DRAW_127", "Versatz"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.tab_admin.Name, "ATH_DCL_BGR_073", "Verwaltung"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb_prop.Name, "ATH_DCL_ST3D_312", "Eigenschaften"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_folder.Name, "ATH_DCL_ST3D_461", "Ordner"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl100.Name, "ATH_DCL_ST3D_072", "Name"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_label.Name, "ATH_DCL_ST3D_288", "Bezeichnung"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_order.Name, "ATH_DCL_ST3D_289", "Artikel"));
            // Here the key string carries a suffix after a backslash, and the fallback text ends
            // with "...". The suffix is part of the key string passed to the map.
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_restore.Name, "ATH_DCL_BGR_003\\...", "Holen..."));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_save.Name, "ATH_DCL_BGR_004\\...", "Speichern..."));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_object.Name, "ATH_DCL_0000_115\\ <", "Objekt <"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_preset.Name, "ATH_ELEM_025", "Als Vorgabe"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_preset_rem.Name, "ATH_CS_ELEM_001", "Vorgabe entfernen"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_reset.Name, "ATH_DCL_ST3D_460", "Reset"));

            // Called only after every entry has been added, so the full map is in place when the
            // control tree is processed.
            this.upd("RSC", this.Controls);

        }

        /// <summary>
        /// Registers help texts for the OK, Cancel and Help buttons, keyed by control name in the
        /// same way as RSC_MAP.
        /// </summary>
        private void setHelpMAP() {
            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Set on every left mouse-down in the preview, before the main or axis action runs. The
        /// "img" action can then use the coordinates of that click.
        /// </summary>
        private Point m_clickedPoint = new Point();
        private bool m_action_is_running = false;

        /// <summary>
        /// m_ret is set to 2 before Close, so code that reads m_ret after closing sees this exit
        /// path as 2.
        /// </summary>
        private void elemPlusBtn_Click(object sender, EventArgs e) {
            this.m_ret = 2;
            this.Close();
        }

        /// <summary>
        /// Reacts only to the left button. Other buttons leave m_clickedPoint and the mode
        /// unchanged.
        /// </summary>
        private void displayImage1_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                this.m_clickedPoint = new Point(e.X, e.Y);
                // The mode is read again from the configuration on every click instead of being
                // cached from DlgInit. A mode change made while the dialog is open takes effect on
                // the next click.
                String mode = "";
                Main.cfgGet(new object[] {"*ELEM*", "MODE"}, ref mode);
                // Only MAIN and AXIS handle image clicks. In PARAM, ADMIN or an unmatched mode,
                // the point is still stored but no action runs.
                if (mode == "MAIN")
                    ath_elem_main_action("img");
                else if (mode == "AXIS")
                    ath_elem_axis_action("img");

            }
        }

        /// <summary>
        /// Layer and tab-change events go to ath_elem_action0 rather than to a tab-specific
        /// dispatcher, because they are not tied to one tab.
        /// </summary>
        private void btn_layer_Click(object sender, EventArgs e) {
            ath_elem_action0("layer");

        }

        /// <summary>
        /// Also fires when DlgInit sets SelectedTab to a different page, so "tab_change" can run
        /// during initialization.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            ath_elem_action0("tab_change");

        }

        /// <summary>
        /// Click fires on a user click, not when Checked is set in code. Loading defaults into
        /// these radio buttons therefore does not send "weather" or "room".
        /// </summary>
        private void radio_weather_Click(object sender, EventArgs e) {
            ath_elem_main_action("weather");

        }

        private void radio_room_Click(object sender, EventArgs e) {
            ath_elem_main_action("room");

        }

        /// <summary>
        /// SelectedIndexChanged also fires when the selection is changed in code, so filling or
        /// reselecting lb_obj from defaults can send "obj".
        /// </summary>
        private void lb_obj_SelectedIndexChanged(object sender, EventArgs e) {
            ath_elem_main_action("obj");

        }

        /// <summary>
        /// CheckedChanged fires for changes made in code as well as for user clicks. Setting
        /// chk_mark, chk_is_frame or chk_is_symbol in defaults routines forwards their tokens.
        /// </summary>
        private void chk_mark_CheckedChanged(object sender, EventArgs e) {
            ath_elem_main_action("mark");

        }

        private void chk_is_frame_CheckedChanged(object sender, EventArgs e) {
            ath_elem_main_action("is_frame");

        }

        private void chk_is_symbol_CheckedChanged(object sender, EventArgs e) {
            ath_elem_main_action("is_symbol");

        }

        private void cb_field_SelectedIndexChanged(object sender, EventArgs e) {
            ath_elem_main_action("field");

        }

        private void cb_variant_SelectedIndexChanged(object sender, EventArgs e) {
            ath_elem_main_action("variant");

        }

        /// <summary>
        /// The four cut-mode radio buttons each send their own token on Click. Changing their
        /// Checked state in code sends nothing.
        /// </summary>
        private void radio_fld_g_Click(object sender, EventArgs e) {
            ath_elem_main_action("fld_g");

        }

        private void radio_fld_h_Click(object sender, EventArgs e) {
            ath_elem_main_action("fld_h");

        }

        private void radio_fld_v_Click(object sender, EventArgs e) {
            ath_elem_main_action("fld_v");

        }

        private void radio_fld_var_Click(object sender, EventArgs e) {
            ath_elem_main_action("fld_var");

        }

        /// <summary>
        /// Sends "fld_cut" on every click, with no check of the current radio selection in this
        /// handler.
        /// </summary>
        private void btn_fld_cut_Click(object sender, EventArgs e) {
            ath_elem_main_action("fld_cut");

        }

        /// <summary>
        /// The cast assumes the sender is a cplTextBox and throws InvalidCastException
        /// otherwise. The action runs only when the text was edited, so tabbing through without
        /// changes does not trigger it. e.Cancel is never set, so focus always leaves the box.
        /// </summary>
        private void tb_depth_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) ath_elem_param_action("depth");
        }

        /// <summary>
        /// Same pattern as tb_depth_Validating. Casts the sender to cplTextBox and sends "b0" only
        /// when the text was modified, without ever cancelling focus change.
        /// </summary>
        private void tb_b0_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) ath_elem_param_action("b0");
        }

        /// <summary>
        /// Uses CheckedChanged, so toggling chk_b_var in code also sends "b_var" to
        /// ath_elem_param_action.
        /// </summary>
        private void chk_b_var_CheckedChanged(object sender, EventArgs e) {
            ath_elem_param_action("b_var");
        }
    }
}
