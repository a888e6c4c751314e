/*
 * Edits the dimensioning settings of the FRONT drawing object currently under edit and previews
 * the result. For six dimension chains (Profilbreite, Lichtmaß, Achsen, Achse --> Rohmaß,
 * Außenmaß, Rohmaß) it switches each chain on or off, picks its sides and text position, and sets
 * a first-distance factor per side. Every control event goes through ath_front_dim_control_action
 * with a string key; that method opens the object, writes one value under SETTING/DIM and calls
 * ath_front_dim_control_defaults. The refresh reads all settings back into the controls and
 * redraws the preview, and it sets m_defaults_is_running so the control events it raises itself
 * are ignored. The preview combines cpl_front_dim_points, which builds the two-point segments per
 * side and chain, with cpl_front_dim_dist, the base spacing between dimension rows taken from the
 * dimension styles in use. DlgInit configures the factor boxes and then runs the first refresh;
 * until then the text-position combos have no items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// The form keeps no copy of the settings apart from what its controls show. Each refresh fills
    /// the controls from the drawing object, and each user change is written back to that object at
    /// once.
    /// </summary>
    public class FrontDimControlDlg : CplForm
    {
        /// <summary>
        /// Preview canvas. cpl_dcl_image_front_dim clears it and redraws the outline, the frame and
        /// the dimension rows listed by FrontDlg.cpl_front_dim_sort on every refresh.
        /// </summary>
        private SolriNia.Controls.CplDisplayImage displayImage1;
        /// <summary>
        /// One text-position combo per chain. Their items are rebuilt on every refresh in the key
        /// order of ath_front_dim_txt_locations, and the selected index is the only link between a
        /// combo and its stored TXTLOC key.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_axro_loc;
        private System.Windows.Forms.ComboBox cb_frame_loc;
        /// <summary>
        /// Side checkboxes follow the pattern chk_&lt;chain&gt;_&lt;side&gt;. Each maps to the leaf
        /// SETTING/DIM/&lt;CHAIN&gt;/SIDE/&lt;SIDE&gt;, stored as 1 when checked and 0 when not.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_axro_right;
        private System.Windows.Forms.CheckBox chk_frame_right;
        private System.Windows.Forms.ComboBox cb_ro_loc;
        private System.Windows.Forms.ComboBox cb_dlo_loc;
        private System.Windows.Forms.CheckBox chk_ro_right;
        private System.Windows.Forms.CheckBox chk_dlo_right;
        private System.Windows.Forms.ComboBox cb_width_loc;
        private System.Windows.Forms.ComboBox cb_axis_loc;
        private System.Windows.Forms.CheckBox chk_width_right;
        private System.Windows.Forms.CheckBox chk_axis_right;
        private System.Windows.Forms.Label lbl_right1;
        /// <summary>
        /// Chain switches chk_is_&lt;chain&gt; map to SETTING/DIM/&lt;CHAIN&gt;/MAKE. Through the
        /// refresh, each switch also enables or disables the four side checkboxes of its chain.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_is_axro;
        private System.Windows.Forms.CheckBox chk_is_frame;
        private System.Windows.Forms.CheckBox chk_is_ro;
        private System.Windows.Forms.CheckBox chk_is_dlo;
        private System.Windows.Forms.CheckBox chk_is_width;
        private System.Windows.Forms.CheckBox chk_is_axis;
        /// <summary>
        /// gb1 holds the chain grid: one row per chain with its switch, four side columns (Rechts,
        /// Links, Oben, Unten) and the text-position combo at the end of the row.
        /// </summary>
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Label lbl_left1;
        private System.Windows.Forms.CheckBox chk_axro_left;
        private System.Windows.Forms.CheckBox chk_frame_left;
        private System.Windows.Forms.CheckBox chk_axis_left;
        private System.Windows.Forms.CheckBox chk_ro_left;
        private System.Windows.Forms.CheckBox chk_width_left;
        private System.Windows.Forms.CheckBox chk_dlo_left;
        private System.Windows.Forms.Label lbl_loc1;
        private System.Windows.Forms.Label lbl_bot1;
        private System.Windows.Forms.CheckBox chk_axro_bot;
        private System.Windows.Forms.CheckBox chk_frame_bot;
        private System.Windows.Forms.CheckBox chk_axis_bot;
        private System.Windows.Forms.CheckBox chk_ro_bot;
        private System.Windows.Forms.CheckBox chk_width_bot;
        private System.Windows.Forms.CheckBox chk_dlo_bot;
        private System.Windows.Forms.Label lbl_top1;
        private System.Windows.Forms.CheckBox chk_axro_top;
        private System.Windows.Forms.CheckBox chk_frame_top;
        private System.Windows.Forms.CheckBox chk_axis_top;
        private System.Windows.Forms.CheckBox chk_ro_top;
        private System.Windows.Forms.CheckBox chk_width_top;
        private System.Windows.Forms.CheckBox chk_dlo_top;
        /// <summary>
        /// gb2 holds the per-side first-distance factors, each beside the effective distance it
        /// produces.
        /// </summary>
        private System.Windows.Forms.GroupBox gb2;
        /// <summary>
        /// Effective-distance labels. Their designer texts are placeholders, which the refresh
        /// replaces with the base row distance times the side factor.
        /// </summary>
        private System.Windows.Forms.Label lbl_eff_bot;
        private System.Windows.Forms.Label lbl_eff_top;
        private System.Windows.Forms.Label lbl_eff_left;
        private System.Windows.Forms.Label lbl_eff_right;
        private System.Windows.Forms.Label lbl_eff;
        private System.Windows.Forms.Label lbl_fac;
        private System.Windows.Forms.Label lbl_side;
        private System.Windows.Forms.Label lbl_bot2;
        private System.Windows.Forms.Label lbl_top2;
        private System.Windows.Forms.Label lbl_left2;
        private System.Windows.Forms.Label lbl_right2;
        /// <summary>
        /// Factor boxes react on Validating instead of on each keystroke. A factor is therefore
        /// committed only when focus leaves the box.
        /// </summary>
        private SolriNia.Controls.cplTextBox tb_fac_bot;
        private SolriNia.Controls.cplTextBox tb_fac_top;
        private SolriNia.Controls.cplTextBox tb_fac_left;
        private SolriNia.Controls.cplTextBox tb_fac_right;
        /// <summary>
        /// Designer container. Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrontDimControlDlg()
        {
            // Builds all controls and hooks every change handler. No drawing data is read here, so
            // the controls keep their designer state until DlgInit runs the first refresh.
            InitializeComponent();
            // Marks the form as constructed; DlgInit, not the constructor, loads the drawing
            // values.
            m_isInitialized = true;

        }

        /// <summary>
        /// Initialisierung bei 1. Aufruf
        /// </summary>
        public override void DlgInit()
        {
            // Passes a resource key and a German fallback title. The same key-and-fallback pairing
            // is used for every entry in the resource and help maps below.
            setFormText("ATH_FRONT_193", "Bemaßungseinstellungen");
            // The help topic and the dialog identifier are kept in base-class fields.
            m_helpTopic = "ath_front_dim_control";
            m_bez       = "FRONT_DIM_CONTROL";

            // Resource texts are mapped before the first refresh runs. Labels that are not in the
            // map, such as the effective-distance labels, get their text from the refresh instead.
            setRscMAP();
            // Help entries are registered after the resource texts. Both maps are lists keyed by
            // control name.
            setHelpMAP();

            //cplEditProps
            cplEditProp props   = new cplEditProp();

            //fac_right
            props.type          = cplTextBox.type.kFloat;
            // Same edit settings are reused for all four factor boxes: three decimals, decimal
            // units.
            props.flag          = 7;
            // Three decimals is the same precision the refresh uses for the effective-distance
            // labels, so a factor and its effective value show equal detail.
            props.prec          = 3;
            // Base and display units are both kDecimal. The factor is therefore handled as a plain
            // number, with no unit conversion between entry and storage.
            props.baseUnits     = lUnit.kDecimal;
            props.dispUnits     = lUnit.kDecimal;
            // The right box is configured first. The left, top and bottom boxes repeat the same
            // two calls with the same props instance.
            this.tb_fac_right.setEditFlags(props);
            this.tb_fac_right.setFormat(lFormat.kSemicolon);

            //fac_left
            this.tb_fac_left.setEditFlags(props);
            this.tb_fac_left.setFormat(lFormat.kSemicolon);

            //fac_top
            this.tb_fac_top.setEditFlags(props);
            this.tb_fac_top.setFormat(lFormat.kSemicolon);

            //fac_bot
            this.tb_fac_bot.setEditFlags(props);
            // The last box is configured before the refresh below writes the first stored factors
            // into all four boxes.
            this.tb_fac_bot.setFormat(lFormat.kSemicolon);

            //Defaults
            this.ath_front_dim_control_defaults();
 
        }

        /// <summary>
        /// Resourcen setzen
        /// </summary>
        private void setRscMAP()
        {
            // Each entry pairs a control name with a resource key and a German fallback. btn_OK
            // and btn_Cancel belong to the base form, not to the fields declared here.
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            //gb_seite
            RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_FRONT_194", "Seite"));
            // Column headers for the side checkboxes. The side checkboxes carry no text of their
            // own and are identified only by these headers and their row.
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_right1.Name, "ATH_FRONT_196", "Rechts"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_left1.Name, "ATH_FRONT_197", "Links"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_top1.Name, "ATH_FRONT_198", "Oben"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_bot1.Name, "ATH_FRONT_199", "Unten"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_loc1.Name, "ATH_FRONT_200", "Textposition"));
            // The six chain switches get their visible names here, one entry per grid row of gb1.
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_width.Name, "ATH_FRONT_051", "Profilbreite"));
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_dlo.Name, "ATH_FRONT_052", "Lichtmaß"));
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_axis.Name, "ATH_FRONT_195", "Achsen"));
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_axro.Name, "ATH_FRONT_055", "Achse --> Rohmaß"));
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_frame.Name, "ATH_FRONT_054", "Außenmaß"));
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_ro.Name, "ATH_FRONT_053", "Rohmaß"));
            
            //gb_1.dimabstand
            RSC_MAP.Add(new CtrlResourceItem(this.gb2.Name, "ATH_FRONT_201", "Erster Bemaßungsabstand"));
            // The gb2 side labels reuse the keys of the gb1 headers (ATH_FRONT_194 and 196 to
            // 199), so both groups show the same side names in any language.
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_side.Name, "ATH_FRONT_194", "Seite"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_fac.Name, "ATH_FRONT_202", "Faktor"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_eff.Name, "ATH_FRONT_203", "Effektiv"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_right2.Name, "ATH_FRONT_196", "Rechts"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_left2.Name, "ATH_FRONT_197", "Links"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_top2.Name, "ATH_FRONT_198", "Oben"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl_bot2.Name, "ATH_FRONT_199", "Unten"));

            // Applies the mapped texts to the controls once all entries are registered.
            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Hilfe setzen
        /// </summary>
        private void setHelpMAP()
        {
            // Only the three base-form buttons receive help texts. None of the dimension controls
            // has a help entry.
            HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));

        }

        #region checkBoxen
        //==================================================================================================================
        // Control-Events -> Checkboxen 
        //==================================================================================================================

        private void chk_is_width_CheckedChanged(object sender, EventArgs e)
        {
            // Each handler in this region only forwards a fixed key. The spelling must match a
            // branch of ath_front_dim_control_action; otherwise the call just opens the object,
            // reads the four factors and closes it again.
            ath_front_dim_control_action("is_width");
        }

        private void chk_is_dlo_CheckedChanged(object sender, EventArgs e)
        {
            // Switch keys have the form is_<chain>. The chain part selects which MAKE leaf is
            // written.
            ath_front_dim_control_action("is_dlo");
        }

        private void chk_is_axis_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("is_axis");
        }

        private void chk_is_axro_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("is_axro");
        }

        private void chk_is_frame_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("is_frame");
        }

        private void chk_is_ro_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("is_ro");
        }

        /// <summary>
        /// Side keys combine chain and side, for example width_right. The chain part picks the SIDE
        /// subtree and the side part the leaf that is written.
        /// </summary>
        private void chk_width_right_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("width_right");
        }

        private void chk_dlo_right_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("dlo_right");
        }

        private void chk_axis_right_CheckedChanged(object sender, EventArgs e)
        {
            // The axis side keys also drive the matching AXRO side leaf inside the dispatcher.
            ath_front_dim_control_action("axis_right");
        }

        private void chk_axro_right_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("axro_right");
        }

        private void chk_frame_right_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("frame_right");
        }

        private void chk_ro_right_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("ro_right");
        }

        private void chk_width_left_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("width_left");
        }

        private void chk_dlo_left_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("dlo_left");
        }

        private void chk_axis_left_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("axis_left");
        }

        private void chk_axro_left_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("axro_left");
        }

        private void chk_frame_left_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("frame_left");
        }

        private void chk_ro_left_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("ro_left");
        }

        private void chk_width_top_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("width_top");
        }

        private void chk_dlo_top_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("dlo_top");
        }

        private void chk_axis_top_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("axis_top");
        }

        private void chk_axro_top_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("axro_top");
        }

        private void chk_frame_top_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("frame_top");
        }

        private void chk_ro_top_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("ro_top");
        }

        private void chk_width_bot_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("width_bot");
            
        }

        private void chk_dlo_bot_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("dlo_bot");
        }

        private void chk_axis_bot_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("axis_bot");
        }

        private void chk_axro_bot_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("axro_bot");
        }

        private void chk_frame_bot_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("frame_bot");
        }

        private void chk_ro_bot_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("ro_bot");
        }

        private void cb_width_loc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo handlers also fire when the refresh clears the items or sets SelectedIndex.
            // The running flag turns those calls into an immediate return.
            ath_front_dim_control_action("width_loc");
        }

        private void cb_dlo_loc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("dlo_loc");
        }

        private void cb_axis_loc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("axis_loc");
        }

        private void cb_axro_loc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("axro_loc");
        }

        private void cb_frame_loc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("frame_loc");
        }

        private void cb_ro_loc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_front_dim_control_action("ro_loc");
        }

        private void tb_fac_right_Validating(object sender, CancelEventArgs e)
        {
            // The handler never sets e.Cancel, so focus always leaves the box, even when the typed
            // text does not yield a new number.
            ath_front_dim_control_action("fac_right");
        }

        private void tb_fac_left_Validating(object sender, CancelEventArgs e)
        {
            ath_front_dim_control_action("fac_left");
        }

        private void tb_fac_top_Validating(object sender, CancelEventArgs e)
        {
            ath_front_dim_control_action("fac_top");
        }

        private void tb_fac_bot_Validating(object sender, CancelEventArgs e)
        {
            ath_front_dim_control_action("fac_bot");
        }
        /// <summary>
        /// Die zum Fenster gehörende Image wird je nach den Aktionen sortiert
        /// </summary>
        /// <param name="key">Der Schlüssel, der vom Knopf, TextboxName, oder Checkboxen aufgerufen wird.</param>
        private void ath_front_dim_control_action(String key)
        {
            // Re-entrancy guard: ath_front_dim_control_defaults sets checkboxes and combo boxes
            // programmatically, which fires these handlers again; without this early return every
            // refresh would write the refreshed values back into the drawing object and recurse.
            if (m_defaults_is_running) return;

            //edit
            Ename ent = new Ename();
            DtaFilePointer obj = new DtaFilePointer();
            // When no FRONT object is being edited the pointer stays unopened and the reads below
            // keep their defaults.
            if (Main.editObj(ref ent, "FRONT")) obj = DtaFilePointer.open(DtaType.kObject, DtaFilePointer.kReadWrite, ent, null);
           
            //deffaults
            DataItem keys = this.ath_front_dim_txt_locations();
            // The text-position key list is needed only by the *_loc branches, which turn a combo
            // index back into a key. It is rebuilt on every call, just as the combos are.
            object[] txsWke = new object[0];
            if (keys != null) keys.getKeyList(ref txsWke);

            #region Sortierung
            //fac_right
            double fac_right = 1;
            // Defaults to 1 when the drawing has no stored factor for this side; these values are
            // the baseline the factor branches compare against.
            obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC", "RIGHT" }, ref fac_right);
            //fac_left
            double fac_left = 1;
            // All four factors are read on every call, but only the matching fac_<side> branch
            // compares against them.
            obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC", "LEFT" }, ref fac_left);
            //fac_top
            double fac_top = 1;
            obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC", "TOP" }, ref fac_top);
            //fac_bot
            double fac_bot = 1;
            obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC", "BOT" }, ref fac_bot);

            #region Checkboxen
            //Profilbreite
            if (key == "is_width")
            {
                // Stores 1 or 0, not a bool. The refresh treats only a stored 1 as switched on.
                obj.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "MAKE" }, chk_is_width.Checked == true ? 1 : 0);
                // The refresh enables or disables this chain's side checkboxes from the MAKE value
                // just written, then redraws the preview.
                this.ath_front_dim_control_defaults();
                
            }
                //Lichtmaß
            else if (key == "is_dlo")
            {
                // Lichtmaß switch. Same pattern, with MAKE under DLO.
                obj.lobjSet(new object[] { "SETTING", "DIM", "DLO", "MAKE" }, chk_is_dlo.Checked == true ? 1 : 0);
                this.ath_front_dim_control_defaults();
            }
                //Achsen
            else if (key == "is_axis")
            {
                obj.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "MAKE" }, chk_is_axis.Checked == true ? 1 : 0);
                // Switching the axes off also switches the axis-to-rough-opening chain off,
                // because that chain is measured from the axes; switching axes on leaves AXRO as
                // it was.
                if (chk_is_axis.Checked == false)
                {
                    // Inside this branch the box is unchecked, so the ternary yields 0 and AXRO
                    // MAKE is written as off.
                    obj.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "MAKE" }, chk_is_axis.Checked == true ? 1 : 0);
                }
                this.ath_front_dim_control_defaults();
            }
                //Achse --> Rohmaß
            else if (key == "is_axro")
            {
                // This switch can be toggled only while axes are on, because the refresh disables
                // chk_is_axro otherwise.
                obj.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "MAKE" }, chk_is_axro.Checked == true ? 1 : 0);
                this.ath_front_dim_control_defaults();
            }
            //Außenmaß
            else if (key == "is_frame")
            {
                // Write and refresh share one line here. The order is the same as in the other
                // switch branches.
                obj.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "MAKE" }, chk_is_frame.Checked == true ? 1 : 0); this.ath_front_dim_control_defaults();
            }
                //Rohmaß
            else if (key == "is_ro")
            {
                // Rohmaß switch. MAKE is written under RO.
                obj.lobjSet(new object[] { "SETTING", "DIM", "RO", "MAKE" }, chk_is_ro.Checked == true ? 1 : 0);
                this.ath_front_dim_control_defaults();
            }

            #region Seiten_Rechts
            //Profilbreite Rechts
            else if (key == "width_right") 
            {
                // In every side branch, dlo holds the snapshot of the chain's SIDE subtree,
                // whatever the chain is.
                DataItem dlo = null;
                DataKey key3 = new DataKey();
                key3.set("SETTING", "DIM", "WIDTH", "SIDE");
                if (obj != null) dlo = obj.get(key3);

                // The written leaf is SIDE/RIGHT, but the snapshot key is its parent SIDE. A
                // rollback therefore resets all four sides of the chain together, not just RIGHT.
                obj.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "RIGHT" }, chk_width_right.Checked == true ? 1 : 0);
                key3.set("SETTING", "DIM", "WIDTH", "SIDE");
                // A side change is rolled back when it would leave this chain with no side at all:
                // the SIDE subtree read before the write is put back whole, so at least one side
                // stays set while the chain exists.
                if (!cpl_front_dim_control_pos_chk(obj, "WIDTH")) obj.set(key3, dlo);
                // The refresh runs on both paths, and after a rollback it re-checks the box from
                // the restored value. Example: WIDTH has RIGHT=1 and the other sides 0. Unchecking
                // Rechts writes RIGHT=0, the sum is 0, RIGHT=1 is restored, and the box shows
                // checked again.
                this.ath_front_dim_control_defaults();
            }
                //Lichtmaß
            else if (key == "dlo_right")
            {
                DataItem dlo = null;
                DataKey key4 = new DataKey();
                key4.set("SETTING", "DIM", "DLO", "SIDE");
                if (obj != null) dlo = obj.get(key4);

                obj.lobjSet(new object[] { "SETTING", "DIM", "DLO", "SIDE", "RIGHT" }, chk_dlo_right.Checked == true ? 1 : 0);
                key4.set("SETTING", "DIM", "DLO", "SIDE");
                // Lichtmaß right uses the same snapshot, write, check and restore, applied to the
                // DLO subtree.
                if (!cpl_front_dim_control_pos_chk(obj, "DLO")) obj.set(key4, dlo);
                this.ath_front_dim_control_defaults();
            }
            //Achsen
            else if (key == "axis_right")
            {
                DataItem dlo = null;
                DataKey key2 = new DataKey();
                key2.set("SETTING", "DIM", "AXIS", "SIDE");
                if (obj != null) dlo = obj.get(key2);

                // The axis leaf is written first. The AXRO copy follows, so both are in place
                // before the side check runs.
                obj.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "SIDE", "RIGHT" }, chk_axis_right.Checked == true ? 1 : 0);
                // The axis and axis-to-rough-opening chains share their side choice: the axis side
                // is copied into AXRO so both chains stay on the same sides.
                obj.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "SIDE", "RIGHT" }, chk_axis_right.Checked == true ? 1 : 0);
                // Only AXIS is checked, and on failure both AXIS and AXRO are restored from the
                // AXIS SIDE subtree read above, so AXRO ends up mirroring the axis sides.
                if (!cpl_front_dim_control_pos_chk(obj, "AXIS"))
                {
                    // Restoring both paths from the single AXIS snapshot resets the AXRO sides to
                    // the axis sides as they stood before this change. Any AXRO side values that
                    // differed are discarded.
                    key2.set("SETTING", "DIM", "AXIS", "SIDE");
                    obj.set(key2, dlo);
                    key2.set("SETTING", "DIM", "AXRO", "SIDE");
                    obj.set(key2, dlo);

                }
                this.ath_front_dim_control_defaults();
            }

                //Achse-->Rohmaß
            else if (key == "axro_right")
            {
                DataItem dlo = null;
                DataKey key1 = new DataKey();
                key1.set("SETTING", "DIM", "AXRO", "SIDE");
                if (obj != null) dlo = obj.get(key1);

                // Writes only AXRO's own side leaf. Unlike the axis branches, nothing is copied
                // back into AXIS.
                obj.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "SIDE", "RIGHT" }, chk_axro_right.Checked == true ? 1 : 0);
                key1.set("SETTING", "DIM", "AXRO", "SIDE");
                // The check runs against AXRO's own four sides, so the axis sides play no part in
                // this rollback.
                if (!cpl_front_dim_control_pos_chk(obj, "AXRO")) obj.set(key1, dlo);
                this.ath_front_dim_control_defaults();
             
            }
                //Außenmaß
            else if (key == "frame_right")
            {
                DataItem dlo = null;
                DataKey key6 = new DataKey();
                key6.set("SETTING", "DIM", "FRAME", "SIDE");
                if (obj != null) dlo = obj.get(key6);
                                // Außenmaß right works on the FRAME subtree. The rollback rule is
                                // per chain, so the sides of other chains are never touched here.
                                obj.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "SIDE", "RIGHT" }, chk_frame_right.Checked == true ? 1 : 0);
                key6.set("SETTING", "DIM", "FRAME", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "FRAME")) obj.set(key6, dlo);
                this.ath_front_dim_control_defaults();
            }
                //Rohmaß
            else if (key == "ro_right")
            {
                DataItem dlo = null;
                DataKey key7 = new DataKey();
                key7.set("SETTING", "DIM", "RO", "SIDE");
                if (obj != null) dlo = obj.get(key7);

                obj.lobjSet(new object[] { "SETTING", "DIM", "RO", "SIDE", "RIGHT" }, chk_ro_right.Checked == true ? 1 : 0);
                key7.set("SETTING", "DIM", "RO", "SIDE");
                // Rohmaß right works on the RO subtree, following the same one-side-minimum rule.
                if (!cpl_front_dim_control_pos_chk(obj, "RO")) obj.set(key7, dlo);
                this.ath_front_dim_control_defaults();
            }
            #endregion
            #region Seiten_Links
            //Profilbreite Links
            else if (key == "width_left")
            {
                DataItem dlo = null;
                DataKey key3 = new DataKey();
                key3.set("SETTING", "DIM", "WIDTH", "SIDE");
                if (obj != null) dlo = obj.get(key3);

                // The left-column branches repeat the right-column ones leaf for leaf. Only the
                // side name changes to LEFT.
                obj.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "LEFT" }, chk_width_left.Checked == true ? 1 : 0);
                key3.set("SETTING", "DIM", "WIDTH", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "WIDTH")) obj.set(key3, dlo);
                this.ath_front_dim_control_defaults();
            }
            //Lichtmaß
            else if (key == "dlo_left")
            {
                DataItem dlo = null;
                DataKey key4 = new DataKey();
                key4.set("SETTING", "DIM", "DLO", "SIDE");
                if (obj != null) dlo = obj.get(key4);

                obj.lobjSet(new object[] { "SETTING", "DIM", "DLO", "SIDE", "LEFT" }, chk_dlo_left.Checked == true ? 1 : 0);
                key4.set("SETTING", "DIM", "DLO", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "DLO")) obj.set(key4, dlo);
                this.ath_front_dim_control_defaults();
            }
            //Achsen
            else if (key == "axis_left")
            {
                DataItem dlo = null;
                DataKey key2 = new DataKey();
                key2.set("SETTING", "DIM", "AXIS", "SIDE");
                if (obj != null) dlo = obj.get(key2);

                obj.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "SIDE", "LEFT" }, chk_axis_left.Checked == true ? 1 : 0);
                // As in the right column, the AXRO left leaf follows the axis left box.
                obj.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "SIDE", "LEFT" }, chk_axis_left.Checked == true ? 1 : 0);
                if (!cpl_front_dim_control_pos_chk(obj, "AXIS"))
                {
                    key2.set("SETTING", "DIM", "AXIS", "SIDE");
                    obj.set(key2, dlo);
                    key2.set("SETTING", "DIM", "AXRO", "SIDE");
                    obj.set(key2, dlo);

                }
                this.ath_front_dim_control_defaults();
            }

            //Achse-->Rohmaß
            else if (key == "axro_left")
            {
                DataItem dlo = null;
                DataKey key1 = new DataKey();
                key1.set("SETTING", "DIM", "AXRO", "SIDE");
                if (obj != null) dlo = obj.get(key1);

                obj.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "SIDE", "LEFT" }, chk_axro_left.Checked == true ? 1 : 0);
                key1.set("SETTING", "DIM", "AXRO", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "AXRO")) obj.set(key1, dlo);
                this.ath_front_dim_control_defaults();
            }

            //Außenmaß
            else if (key == "frame_left")
            {
                DataItem dlo = null;
                DataKey key5 = new DataKey();
                key5.set("SETTING", "DIM", "FRAME", "SIDE");
                if (obj != null) dlo = obj.get(key5);

                obj.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "SIDE", "LEFT" }, chk_frame_left.Checked == true ? 1 : 0);
                key5.set("SETTING", "DIM", "FRAME", "SIDE");
                // Außenmaß left: a rollback restores the whole FRAME SIDE subtree read before the
                // write.
                if (!cpl_front_dim_control_pos_chk(obj, "FRAME")) obj.set(key5, dlo);
                this.ath_front_dim_control_defaults();
            }
            //Rohmaß
            else if (key == "ro_left")
            {
                DataItem dlo = null;

                DataKey key7 = new DataKey();
                key7.set("SETTING", "DIM", "RO", "SIDE");
                if (obj != null) dlo = obj.get(key7);

                obj.lobjSet(new object[] { "SETTING", "DIM", "RO", "SIDE", "LEFT" }, chk_ro_left.Checked == true ? 1 : 0);
                key7.set("SETTING", "DIM", "RO", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "RO")) obj.set(key7, dlo);
                this.ath_front_dim_control_defaults();
            }
            #endregion
            #region Seiten_top
            //Profilbreite top
            else if (key == "width_top")
            {
                DataItem dlo = null;
                DataKey key3 = new DataKey();
                key3.set("SETTING", "DIM", "WIDTH", "SIDE");
                if (obj != null) dlo = obj.get(key3);

                // Top column: same pattern with the leaf TOP, which is also the key FIRSTFAC and
                // the preview use for this side.
                obj.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "TOP" }, chk_width_top.Checked == true ? 1 : 0);
                key3.set("SETTING", "DIM", "WIDTH", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "WIDTH")) obj.set(key3, dlo);
                this.ath_front_dim_control_defaults();
            }
            //Lichtmaß
            else if (key == "dlo_top")
            {
                DataItem dlo = null;
                DataKey key4 = new DataKey();
                key4.set("SETTING", "DIM", "DLO", "SIDE");
                if (obj != null) dlo = obj.get(key4);

                obj.lobjSet(new object[] { "SETTING", "DIM", "DLO", "SIDE", "TOP" }, chk_dlo_top.Checked == true ? 1 : 0);
                key4.set("SETTING", "DIM", "DLO", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "DLO")) obj.set(key4, dlo);
                this.ath_front_dim_control_defaults();
            }
            //Achsen
            else if (key == "axis_top")
            {
                DataItem dlo = null;
                DataKey key2 = new DataKey();
                key2.set("SETTING", "DIM", "AXIS", "SIDE");
                if (obj != null) dlo = obj.get(key2);

                obj.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "SIDE", "TOP" }, chk_axis_top.Checked == true ? 1 : 0);
                // AXRO top mirrors axis top. A rollback below restores both from the AXIS
                // snapshot.
                obj.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "SIDE", "TOP" }, chk_axis_top.Checked == true ? 1 : 0);
                if (!cpl_front_dim_control_pos_chk(obj, "AXIS"))
                {
                    key2.set("SETTING", "DIM", "AXIS", "SIDE");
                    obj.set(key2, dlo);
                    key2.set("SETTING", "DIM", "AXRO", "SIDE");
                    obj.set(key2, dlo);

                }
                this.ath_front_dim_control_defaults();
            }
            //Achse-->Rohmaß
            else if (key == "axro_top")
            {
                DataItem dlo = null;
                DataKey key1 = new DataKey();
                key1.set("SETTING", "DIM", "AXRO", "SIDE");
                if (obj != null) dlo = obj.get(key1);

                obj.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "SIDE", "TOP" }, chk_axro_top.Checked == true ? 1 : 0);
                key1.set("SETTING", "DIM", "AXRO", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "AXRO")) obj.set(key1, dlo);
                this.ath_front_dim_control_defaults();
            }

            //Außenmaß
            else if (key == "frame_top")
            {
                DataItem dlo = null;
                DataKey key5 = new DataKey();
                key5.set("SETTING", "DIM", "FRAME", "SIDE");
                if (obj != null) dlo = obj.get(key5);

                obj.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "SIDE", "TOP" }, chk_frame_top.Checked == true ? 1 : 0);
                key5.set("SETTING", "DIM", "FRAME", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "FRAME")) obj.set(key5, dlo);
                this.ath_front_dim_control_defaults();
            }
            //Rohmaß
            else if (key == "ro_top")
            {
                DataItem dlo = null;

                DataKey key7 = new DataKey();
                key7.set("SETTING", "DIM", "RO", "SIDE");
                if (obj != null) dlo = obj.get(key7);

                obj.lobjSet(new object[] { "SETTING", "DIM", "RO", "SIDE", "TOP" }, chk_ro_top.Checked == true ? 1 : 0);
                key7.set("SETTING", "DIM", "RO", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "RO")) obj.set(key7, dlo);
                this.ath_front_dim_control_defaults();
            }
            #endregion
            #region Seiten_bot
            //Profilbreite bot
            else if (key == "width_bot")
            {
                DataItem dlo = null;
                DataKey key3 = new DataKey();
                key3.set("SETTING", "DIM", "WIDTH", "SIDE");
                if (obj != null) dlo = obj.get(key3);

                // Bottom column: same pattern with the leaf BOT.
                obj.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "BOT" }, chk_width_bot.Checked == true ? 1 : 0);
                key3.set("SETTING", "DIM", "WIDTH", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "WIDTH")) obj.set(key3, dlo);
                this.ath_front_dim_control_defaults();
            }
            //Lichtmaß
            else if (key == "dlo_bot")
            {
                DataItem dlo = null;
                DataKey key4 = new DataKey();
                key4.set("SETTING", "DIM", "DLO", "SIDE");
                if (obj != null) dlo = obj.get(key4);

                obj.lobjSet(new object[] { "SETTING", "DIM", "DLO", "SIDE", "BOT" }, chk_dlo_bot.Checked == true ? 1 : 0);
                key4.set("SETTING", "DIM", "DLO", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "DLO")) obj.set(key4, dlo);
                this.ath_front_dim_control_defaults();
            }
            //Achsen
            else if (key == "axis_bot")
            {
                DataItem dlo = null;
                DataKey key2 = new DataKey();
                key2.set("SETTING", "DIM", "AXIS", "SIDE");
                if (obj != null) dlo = obj.get(key2);

                obj.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "SIDE", "BOT" }, chk_axis_bot.Checked == true ? 1 : 0);
                // AXRO bottom mirrors axis bottom, just as in the other three columns.
                obj.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "SIDE", "BOT" }, chk_axis_bot.Checked == true ? 1 : 0);
                if (!cpl_front_dim_control_pos_chk(obj, "AXIS"))
                {
                    key2.set("SETTING", "DIM", "AXIS", "SIDE");
                    obj.set(key2, dlo);
                    key2.set("SETTING", "DIM", "AXRO", "SIDE");
                    obj.set(key2, dlo);

                }
                this.ath_front_dim_control_defaults();
            }
            //Achse-->Rohmaß
            else if (key == "axro_bot")
            {
                DataItem dlo = null;
                DataKey key1 = new DataKey();
                key1.set("SETTING", "DIM", "AXRO", "SIDE");
                if (obj != null) dlo = obj.get(key1);

                obj.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "SIDE", "BOT" }, chk_axro_bot.Checked == true ? 1 : 0);
                key1.set("SETTING", "DIM", "AXRO", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "AXRO")) obj.set(key1, dlo);
                this.ath_front_dim_control_defaults();
            }

            //Außenmaß
            else if (key == "frame_bot")
            {
                DataItem dlo = null;
                DataKey key5 = new DataKey();
                key5.set("SETTING", "DIM", "FRAME", "SIDE");
                if (obj != null) dlo = obj.get(key5);
                                obj.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "SIDE", "BOT" }, chk_frame_bot.Checked == true ? 1 : 0);
                key5.set("SETTING", "DIM", "FRAME", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "FRAME")) obj.set(key5, dlo);
                this.ath_front_dim_control_defaults();
            }
            //Rohmaß
            else if (key == "ro_bot")
            {
                DataItem dlo = null;

                DataKey key7 = new DataKey();
                key7.set("SETTING", "DIM", "RO", "SIDE");
                if (obj != null) dlo = obj.get(key7);

                obj.lobjSet(new object[] { "SETTING", "DIM", "RO", "SIDE", "BOT" }, chk_ro_bot.Checked == true ? 1 : 0);
                key7.set("SETTING", "DIM", "RO", "SIDE");
                if (!cpl_front_dim_control_pos_chk(obj, "RO")) obj.set(key7, dlo);
                this.ath_front_dim_control_defaults();
            }
            #endregion
            #region Textpositionen
            else if (key == "width_loc")
            {
                // These branches run only outside a refresh, that is, after the user picks an
                // entry in a DropDownList combo. SelectedIndex therefore points at an existing
                // item.
                int idx = cb_width_loc.SelectedIndex;
                // The combo index maps to a key by position: the combo items were inserted in the
                // same order as the key list of ath_front_dim_txt_locations, so index i stores key
                // i (e.g. index 1 stores "SUFFIX" as produced by that list), not the translated
                // text shown.
                String txtWke = (String)txsWke[idx];
                // TXTLOC stores the untranslated key, so the stored value does not depend on the
                // UI language. No refresh follows, because the preview draws only lines and is
                // unaffected by the text position.
                obj.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "TXTLOC" }, txtWke);
            }
            else if (key == "dlo_loc")
            {
                int idx = cb_dlo_loc.SelectedIndex;
                String txtWke = (String)txsWke[idx];
                // Same index-to-key mapping for the Lichtmaß text position.
                obj.lobjSet(new object[] { "SETTING", "DIM", "DLO", "TXTLOC" }, txtWke);
            }
            else if (key == "axis_loc")
            {
                int idx = cb_axis_loc.SelectedIndex;
                String txtWke = (String)txsWke[idx];
                // Same mapping for the axis chain. This is independent of the AXRO text position,
                // which has its own combo and leaf.
                obj.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "TXTLOC" }, txtWke);
            }
            else if (key == "axro_loc")
            {
                int idx = cb_axro_loc.SelectedIndex;
                String txtWke = (String)txsWke[idx];
                // The AXRO text position is stored separately, although its sides follow the axis
                // sides.
                obj.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "TXTLOC" }, txtWke);
            }
            else if (key == "frame_loc")
            {
                int idx = cb_frame_loc.SelectedIndex;
                String txtWke = (String)txsWke[idx];
                // Außenmaß text position under FRAME/TXTLOC.
                obj.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "TXTLOC" }, txtWke);
            }
            else if (key == "ro_loc")
            {
                int idx = cb_ro_loc.SelectedIndex;
                String txtWke = (String)txsWke[idx];
                // Rohmaß text position under RO/TXTLOC, the last of the six combos.
                obj.lobjSet(new object[] { "SETTING", "DIM", "RO", "TXTLOC" }, txtWke);
            }
            #endregion
            #region fac_Right
            else if (key == "fac_right")
            {
                // Seeded with the stored value so an empty or unparsable entry keeps the stored
                // factor; setVal then writes the accepted value back into the box.
                double temp1 = fac_right;
                // getVal fills temp1 from the box text. temp1 enters with the stored factor.
                tb_fac_right.getVal(ref temp1);
                // setVal puts the number back into the box, so the displayed text matches the
                // value compared below.
                tb_fac_right.setVal(temp1);
                

                // Writes and refreshes only on a real change, so leaving the box without editing
                // does not rebuild the preview.
                if (temp1 != fac_right)
                {
                    // The comparison is exact on doubles. For example, a stored 1.0 and a typed
                    // 1.000 are equal, so nothing is written; 1.25 differs and is stored under
                    // FIRSTFAC/RIGHT.
                    obj.lobjSet(new object[] { "SETTING", "DIM", "FIRSTFAC", "RIGHT" }, temp1);
                    // The refresh rewrites this side's effective-distance label and moves this
                    // side's first dimension row in the preview.
                    this.ath_front_dim_control_defaults();
                }
            }
            //fac_left
            else if (key == "fac_left")
            {
                double temp1 = fac_left;
                tb_fac_left.getVal(ref temp1);
                tb_fac_left.setVal(temp1);

                if (temp1 != fac_left)
                {
                    // Stored under FIRSTFAC/LEFT. The leaf name matches the side key the preview
                    // uses when it reads faca.
                    obj.lobjSet(new object[] { "SETTING", "DIM", "FIRSTFAC", "LEFT" }, temp1);
                    this.ath_front_dim_control_defaults();
                }

            }
            //fac_top
            else if (key == "fac_top")
            {
                double temp1 = fac_top;
                tb_fac_top.getVal(ref temp1);
                tb_fac_top.setVal(temp1);

                if (temp1 != fac_top)
                {
                    // Stored under FIRSTFAC/TOP, then the refresh updates the label and preview
                    // for that side.
                    obj.lobjSet(new object[] { "SETTING", "DIM", "FIRSTFAC", "TOP" }, temp1);
                    this.ath_front_dim_control_defaults();
                }
            }
            //fac_bot
            else if (key == "fac_bot")
            {
                double temp1 = fac_bot;
                tb_fac_bot.getVal(ref temp1);
                tb_fac_bot.setVal(temp1);

                if (temp1 != fac_bot)
                {
                    // Stored under FIRSTFAC/BOT, the last of the four per-side factors.
                    obj.lobjSet(new object[] { "SETTING", "DIM", "FIRSTFAC", "BOT" }, temp1);
                    this.ath_front_dim_control_defaults();
                }
            }

            #endregion
            #endregion
            #endregion

            //close
            DtaFilePointer.close(ref obj);
        }
        #endregion checkBoxen
        #region Functionen

        /// <summary>
        /// Sichert die Defaults der FrontDRW + ruft das Image auf.
        /// </summary>
        private void ath_front_dim_control_defaults()
        {
            // Must be set before any control is touched below, because every Checked,
            // SelectedIndex and Items change here raises a handler that would otherwise write into
            // the drawing object.
            this.m_defaults_is_running = true;
            

            // Same key list as in the dispatcher, built anew. Both the combo items below and the
            // dispatcher's index lookup follow its order.
            DataItem keys = this.ath_front_dim_txt_locations();
            object[] txsWke = new object[0];
            if (keys != null) keys.getKeyList(ref txsWke);

            // Clearing first keeps one item per key. Without it, each refresh would insert another
            // full set into every combo.
            cb_width_loc.Items.Clear();
            cb_dlo_loc.Items.Clear();
            cb_axis_loc.Items.Clear();
            cb_axro_loc.Items.Clear();
            cb_frame_loc.Items.Clear();
            cb_ro_loc.Items.Clear();

            // Items are inserted only when the translated text can be read; a missing entry would
            // shift later indices and break the index-to-key mapping used when saving the text
            // position.
            for (int i = 0; i < txsWke.Length; i++)
            {
                // Inserting at index i is the same as appending while every text is found, so item
                // i corresponds to key i.
                String txtWke = "";
                // The values stored in the key list are the translated labels, so get returns the
                // visible text for key txsWke[i].
                if (keys.get(txsWke[i], ref txtWke))
                {
                    cb_width_loc.Items.Insert(i, txtWke);
                    cb_dlo_loc.Items.Insert(i, txtWke);
                    cb_axis_loc.Items.Insert(i, txtWke);
                    cb_axro_loc.Items.Insert(i, txtWke);
                    cb_frame_loc.Items.Insert(i, txtWke);
                    cb_ro_loc.Items.Insert(i, txtWke);
                }
            }

            //edit
            Ename ent = new Ename();
            DtaFilePointer obj = new DtaFilePointer();
            // The refresh opens a pointer of its own to the edited object, even while the
            // dispatcher's pointer is still open, and reads every value below through it.
            if (Main.editObj(ref ent, "FRONT")) obj = DtaFilePointer.open(DtaType.kObject, DtaFilePointer.kReadWrite, ent, null);

            //isAxis
            int is_axis = 0;
            Boolean isAxis = false;
            // A missing MAKE leaf, or any value other than 1, leaves the chain switched off.
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "MAKE" }, ref is_axis))
            {
                if (is_axis == 1) isAxis = true;
            }
            //isWidth
            int is_width = 0;
            Boolean isWidth = false;
            // Profile-width switch state. Only a stored 1 counts as on.
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "MAKE" }, ref is_width))
            {
                if (is_width == 1) isWidth = true;
            }
            //isDlo
            int is_dlo = 0;
            Boolean isDlo = false;
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "DLO", "MAKE" }, ref is_dlo))
            {
                if (is_dlo == 1) isDlo = true;
            }
            //isRo
            int is_ro = 0;
            Boolean isRo = false;
            // Rohmaß switch state, read the same way as the others.
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "RO", "MAKE" }, ref is_ro))
            {
                if (is_ro == 1) isRo = true;
            }
            //isFrame
            int is_frame = 0;
            Boolean isFrame = false;
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "MAKE" }, ref is_frame))
            {
                if (is_frame == 1) isFrame = true;
            }
            //isAxro
            int is_axro = 0;
            Boolean isAxro = false;
            // The AXRO switch state is read on its own. Switching axes off writes AXRO MAKE as 0,
            // so both read as off afterwards.
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "MAKE" }, ref is_axro))
            {
                if (is_axro == 1) isAxro = true;
            }
            #region fac
            //fac
            double fac = cpl_front_dim_dist(obj);

            //fac_right
            double fac_right = 1;
            // A missing FIRSTFAC leaf shows as factor 1, which gives an effective distance equal
            // to the base distance.
            obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC", "RIGHT" }, ref fac_right);
            //fac_left
            double fac_left = 1;
            obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC", "LEFT" }, ref fac_left);
            //fac_top
            double fac_top = 1;
            obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC", "TOP" }, ref fac_top);
            //fac_bot
            double fac_bot = 1;
            obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC", "BOT" }, ref fac_bot);

            #endregion
            #region TextPositionen
            //Textwks
            DataItem wTWke = this.ath_front_dim_txt_locations();
            object[] wSWke = new object[0];
            // A third copy of the text-position keys is used for the reverse lookup from stored
            // key to combo index.
            if (wTWke != null) wTWke.getKeyList(ref wSWke);
            
            //WidthLoc
            String wWke = "";
            // The seed is an empty string, which is not among the keys. A chain without a stored
            // TXTLOC therefore ends up with no selection after the items were cleared.
            obj.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "TXTLOC" }, ref wWke);
            // A stored key not among the known text positions leaves the combo without a selection
            // rather than guessing one.
            if (wSWke.Contains(wWke)) this.cb_width_loc.SelectedIndex = Array.IndexOf(wSWke, wWke);

            //dloLoc
            String dloWke = "";
            obj.lobjGet(new object[] { "SETTING", "DIM", "DLO", "TXTLOC" }, ref dloWke);
            if (wSWke.Contains(dloWke)) this.cb_dlo_loc.SelectedIndex = Array.IndexOf(wSWke, dloWke);

            //axisLoc
            String axisWke = "";
            obj.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "TXTLOC" }, ref axisWke);
            if (wSWke.Contains(axisWke)) this.cb_axis_loc.SelectedIndex = Array.IndexOf(wSWke, axisWke);

            //axroLoc
            String axroWke = "";
            obj.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "TXTLOC" }, ref axroWke);
            if (wSWke.Contains(axroWke)) this.cb_axro_loc.SelectedIndex = Array.IndexOf(wSWke, axroWke);

            //frameLoc
            String frameWke = "";
            obj.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "TXTLOC" }, ref frameWke);
            if (wSWke.Contains(frameWke)) this.cb_frame_loc.SelectedIndex = Array.IndexOf(wSWke, frameWke);

            //roLoc
            String roWke = "";
            obj.lobjGet(new object[] { "SETTING", "DIM", "RO", "TXTLOC" }, ref roWke);
            // After the last text position, the side checkboxes are set from their SIDE leaves. A
            // leaf that cannot be read leaves its checkbox as it was.
            if (wSWke.Contains(roWke)) this.cb_ro_loc.SelectedIndex = Array.IndexOf(wSWke, roWke);

            #region Sites

            //AchsenRechts
            if(obj.lobjGet(new object[]{"SETTING","DIM","AXIS","SIDE","RIGHT"}, ref is_axis))
            chk_axis_right.Checked = (is_axis == 1 ? true : false);

            //AchsenLinks
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "SIDE", "LEFT" }, ref is_axis))
            chk_axis_left.Checked = (is_axis == 1 ? true : false);

            //AchsenTop
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "SIDE", "TOP" }, ref is_axis))
            chk_axis_top.Checked = (is_axis == 1 ? true : false);
            
            //AchsenBot
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "SIDE", "BOT" }, ref is_axis))
            chk_axis_bot.Checked = (is_axis == 1 ? true : false);

            //breiteRechts
            if(obj.lobjGet(new object[]{"SETTING","DIM","WIDTH","SIDE","RIGHT"}, ref is_width))
            chk_width_right.Checked = (is_width == 1 ? true : false);

            //breiteLinks
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "LEFT" }, ref is_width))
            chk_width_left.Checked = (is_width == 1 ? true : false);

            //breiteTop
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "TOP" }, ref is_width))
            chk_width_top.Checked = (is_width == 1 ? true : false);

            //breiteBot
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "SIDE", "BOT" }, ref is_width))
            chk_width_bot.Checked = (is_width == 1 ? true : false);

            //dloRechts
            if(obj.lobjGet(new object[]{"SETTING","DIM","DLO","SIDE","RIGHT"},ref is_dlo))
            chk_dlo_right.Checked =(is_dlo == 1 ? true : false);

            //dloLinks
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "DLO", "SIDE", "LEFT" }, ref is_dlo))
            chk_dlo_left.Checked = (is_dlo == 1 ? true : false);

            //dloTop
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "DLO", "SIDE", "TOP" }, ref is_dlo))
            chk_dlo_top.Checked = (is_dlo == 1 ? true : false);

            //dloBot
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "DLO", "SIDE", "BOT" }, ref is_dlo))
            chk_dlo_bot.Checked = (is_dlo == 1 ? true : false);

            //roRechts
            if(obj.lobjGet(new object[]{"SETTING","DIM","RO","SIDE","RIGHT"}, ref is_ro))
            chk_ro_right.Checked = (is_ro == 1 ? true : false);

            //roLinks
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "RO", "SIDE", "LEFT" }, ref is_ro))
            chk_ro_left.Checked = (is_ro == 1 ? true : false);

            //roTop
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "RO", "SIDE", "TOP" }, ref is_ro))
            chk_ro_top.Checked = (is_ro == 1 ? true : false);

            //roBot
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "RO", "SIDE", "BOT" }, ref is_ro))
            chk_ro_bot.Checked = (is_ro == 1 ? true : false);
          
            //frameRechts
            if(obj.lobjGet(new object[]{"SETTING","DIM","FRAME","SIDE","RIGHT"}, ref is_frame))
            chk_frame_right.Checked = (is_frame == 1 ? true : false);

            //frameLinks
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "SIDE", "LEFT" }, ref is_frame))
            chk_frame_left.Checked = (is_frame == 1 ? true : false);

            //frameTop
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "SIDE", "TOP" }, ref is_frame))
            chk_frame_top.Checked = (is_frame == 1 ? true : false);

            //frameBot
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "SIDE", "BOT" }, ref is_frame))
            chk_frame_bot.Checked = (is_frame == 1 ? true : false);
            
            //axroRechts
            if(obj.lobjGet(new object[]{"SETTING","DIM","AXRO","SIDE","RIGHT"}, ref is_axro))
            chk_axro_right.Checked = (is_axro == 1 ? true : false);

            //axroLinks
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "SIDE", "LEFT" }, ref is_axro))
            chk_axro_left.Checked = (is_axro == 1 ? true : false);

            //axroTop
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "SIDE", "TOP" }, ref is_axro))
            chk_axro_top.Checked = (is_axro == 1 ? true : false);

            //axroBot
            if (obj.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "SIDE", "BOT" }, ref is_axro))
            chk_axro_bot.Checked = (is_axro == 1 ? true : false);

            #endregion
            #endregion
            #region Farben

            //isAxS
            if (isAxis)
            {
                // The side reads above reused the is_* ints. The enabling here therefore relies on
                // the booleans computed from MAKE earlier, not on those ints. Setting Checked
                // raises the switch handlers, which the running flag makes return at once.
                chk_is_axis.Checked = true;
                // Side boxes are enabled only while their chain is on. Disabled boxes still show
                // their stored side values.
                chk_axis_right.Enabled = true;
                chk_axis_left.Enabled = true;
                chk_axis_top.Enabled = true;
                chk_axis_bot.Enabled = true;
                // The axis-to-rough-opening toggle is only usable while axes are on, matching the
                // rule enforced when axes are switched off.
                chk_is_axro.Enabled = true;
            }
            else
            {
                // With axes off, the AXRO switch is disabled as well, but its checked state is
                // still taken from AXRO MAKE further down.
                chk_is_axis.Checked = false;
                chk_axis_right.Enabled = false;
                chk_axis_left.Enabled = false;
                chk_axis_top.Enabled = false;
                chk_axis_bot.Enabled = false;
                chk_is_axro.Enabled = false;
            }


            //isWidthS
            if (isWidth)
            {
                // Profilbreite on: its four side boxes become editable.
                chk_is_width.Checked = true;
                chk_width_right.Enabled = true;
                chk_width_left.Enabled = true;
                chk_width_top.Enabled = true;
                chk_width_bot.Enabled = true;
            }
            else
            {
                // Profilbreite off: the side boxes are locked but keep their stored values, so
                // switching the chain on again restores the earlier sides.
                chk_is_width.Checked = false;
                chk_width_right.Enabled = false;
                chk_width_left.Enabled = false;
                chk_width_top.Enabled = false;
                chk_width_bot.Enabled = false;
            }

            //DLoS
            if (isDlo)
            {
                // Lichtmaß follows the same on/off pattern for its four side boxes.
                chk_is_dlo.Checked = true;
                chk_dlo_right.Enabled = true;
                chk_dlo_left.Enabled = true;
                chk_dlo_top.Enabled = true;
                chk_dlo_bot.Enabled = true;
            }
            else
            {
                chk_is_dlo.Checked = false;
                chk_dlo_right.Enabled = false;
                chk_dlo_left.Enabled = false;
                chk_dlo_top.Enabled = false;
                chk_dlo_bot.Enabled = false;
            }

            //isRos
            if (isRo)
            {
                // Rohmaß follows the same on/off pattern.
                chk_is_ro.Checked = true;
                chk_ro_right.Enabled = true;
                chk_ro_left.Enabled = true;
                chk_ro_top.Enabled = true;
                chk_ro_bot.Enabled = true;
            }
            else
            {
                chk_is_ro.Checked = false;
                chk_ro_right.Enabled = false;
                chk_ro_left.Enabled = false;
                chk_ro_top.Enabled = false;
                chk_ro_bot.Enabled = false;
            }

            //isframe
            if (isFrame)
            {
                // Außenmaß follows the same on/off pattern.
                chk_is_frame.Checked = true;
                chk_frame_right.Enabled = true;
                chk_frame_left.Enabled = true;
                chk_frame_top.Enabled = true;
                chk_frame_bot.Enabled = true;
            }
            else
            {
                chk_is_frame.Checked = false;
                chk_frame_right.Enabled = false;
                chk_frame_left.Enabled = false;
                chk_frame_top.Enabled = false;
                chk_frame_bot.Enabled = false;
            }

            //isAxro
            if (isAxro)
            {
                // Only the AXRO switch reflects MAKE here. Its side boxes stay disabled in both
                // branches.
                chk_is_axro.Checked = true;
                // The AXRO side boxes are disabled in both branches; their values follow the axis
                // side boxes, which write AXRO together with AXIS.
                chk_axro_right.Enabled = false;
                chk_axro_left.Enabled = false;
                chk_axro_top.Enabled = false;
                chk_axro_bot.Enabled = false;
            }
            else
            {
                // AXRO off: the switch is unchecked, and whether it can be clicked again depends
                // on the axis block above.
                chk_is_axro.Checked = false;
                chk_axro_right.Enabled = false;
                chk_axro_left.Enabled = false;
                chk_axro_top.Enabled = false;
                chk_axro_bot.Enabled = false;
            }
            #endregion
#region TextBoxen
            // The factor boxes are set from the stored values. A factor the dispatcher did not
            // write therefore shows the stored value again.
            tb_fac_right.setVal(fac_right);

            String effText = "";
            // Effective first distance shown next to each factor, e.g. a base distance of 8.0 with
            // factor 1.5 shows 12.000.
            Methods.LabelFormatVal(ref effText, fac * fac_right, "kFloat", 3, (lFormat)this.getFormat());
            // The label text is replaced in full on every refresh, so the designer placeholder
            // never survives the first refresh.
            lbl_eff_right.Text = effText;
            //Links
            tb_fac_left.setVal(fac_left);
            effText = "";
            // The label format comes from the form's getFormat, while the factor boxes use
            // kSemicolon, set in DlgInit.
            Methods.LabelFormatVal(ref effText, fac * fac_left, "kFloat", 3, (lFormat)this.getFormat());
            lbl_eff_left.Text = effText;

            //Top
            tb_fac_top.setVal(fac_top);
            effText = "";
            // Top effective distance: base distance times fac_top, formatted like the others.
            Methods.LabelFormatVal(ref effText, fac * fac_top, "kFloat", 3, (lFormat)this.getFormat());
            lbl_eff_top.Text = effText;

            //Bot
            tb_fac_bot.setVal(fac_bot);
            effText = "";
            // Bottom effective distance: base distance times fac_bot.
            Methods.LabelFormatVal(ref effText, fac * fac_bot, "kFloat", 3, (lFormat)this.getFormat());
            lbl_eff_bot.Text = effText;


            #endregion

            // The preview is redrawn from the state just written, so it always matches the
            // checkboxes after any change.
            this.cpl_dcl_image_front_dim(obj, new DataItem());

            //close
            DtaFilePointer.close(ref obj);

            // Cleared only at the very end; an exception before this line leaves the flag set and
            // every later user action in the dialog is ignored.
            this.m_defaults_is_running = false;
        }
        #region Image

        /// <summary>
        /// Fenster fals keine Eingaben exestieren sortiert , sonst sortiert dieses image.
        /// </summary>
        /// <param name="obj">DtaFilePointer (Object)</param>
        /// <param name="parm">DataItem</param>
        private void cpl_dcl_image_front_dim(DtaFilePointer obj, DataItem parm)
        {
            // Without a drawing object there is nothing to preview; the image keeps whatever it
            // showed before.
            if (obj == null) return;

            //clear
            this.displayImage1.gdx().clear();

            //outl
            VertexArray outl = FrontDlg.cpl_front_calc_outl(obj, false);
            // rOutl provides the edges that place the dimension rows. outl itself is drawn
            // unchanged at the end.
            VertexArray rOutl = Main.gVlExtrect(outl, 0.0);

            //frame
            VertexArray frame = FrontDlg.cpl_front_calc_frame(obj, outl);

            //Mindestabstand
            double dist = cpl_front_dim_dist(obj);

           //dims
            DataItem dims = FrontDlg.cpl_front_dim_sort(obj);

            //pts
            DataItem pts = cpl_front_dim_points(obj, outl, frame);
            // A null result is replaced by an empty item so the lookups below simply find no
            // points.
            if (pts == null) pts = new DataItem();

            //layer + color
            String wke = "";
            // Layer names stored in the drawing object pick the colors: PART_CON for the frame and
            // PART_ROUGH for the outline. Both are drawn after the dimension lines.
            obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_CON" }, ref wke);
            Color cCon = new Color();
            Main.layerColor(ref cCon, wke);

            wke = "";
            obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_ROUGH" }, ref wke);
            Color cRo = new Color();
            Main.layerColor(ref cRo, wke);

            //dimexe
            double scl = 1.0;
            // Converts drawing units to decimal units so offsets scale the same way regardless of
            // the drawing's unit setting.
            Main.acad_unit_cv(ref scl, Main.acadUnitGet(), lUnit.kDecimal);

            // For example, dimexe 1.25 with dimscale 10 and no annotation scaling becomes 12.5,
            // and it is multiplied by scl where it is used.
            double dimexe = (double)Main.acadGetVar("dimexe");

            // Extension-line overshoot follows the dimension scaling: annotative dimensions divide
            // by the annotation scale, others multiply by dimscale.
            if ((int)Main.acadGetVar("dimanno") == 1)
                dimexe = dimexe * 1.0 / ((double)Main.acadGetVar("cannoscalevalue"));
            else
                dimexe = dimexe * (double)Main.acadGetVar("dimscale");


            //loop sides
            object[] wWke1 = new object[0];
            // The outer loop covers only the sides that dims holds. With dims null, only the
            // outline and the frame are drawn.
            if (dims != null) dims.getKeyList(ref wWke1);

            for (int i = 0; i < wWke1.Length; i++)
            {
                // The side key also reads FIRSTFAC below, so dims has to use the same four names:
                // RIGHT, LEFT, TOP and BOT.
                String side = (String)wWke1[i];
                Vertex vtx = new Vertex();
                // Sides are taken from the bounding rectangle of the outline: vertex 0 is the
                // bottom edge, 1 right, 2 top, 3 left.
                if (side == "BOT") vtx = rOutl.getVertex(0);
                else if (side == "LEFT") vtx = rOutl.getVertex(3);
                else if (side == "TOP") vtx = rOutl.getVertex(2);
                else if (side == "RIGHT") vtx = rOutl.getVertex(1);

                // faca starts at 1.0, so a side without a stored factor places its first row one
                // base distance out.
                double faca = 1.0;
                obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC", side }, ref faca);
                // The first row sits at factor times the base distance from the edge; each later
                // row adds one more base distance, e.g. factor 1.5 and distance 8 give rows at 12,
                // 20, 28.
                double dstTotal = faca * dist;

                DataItem vtcs = null;
                DataKey fKey = new DataKey();
                fKey.set(side);
                // dims is read as side, then row number, then chain names. dims.get(side) lists
                // the row numbers, and dims.get({side, row}) gives the chain names in that row.
                if (dims != null) vtcs = dims.get(fKey);

                object[] wWke = new object[0];
                if (vtcs != null) vtcs.getKeyList(ref wWke);

                // Rows are walked in key-list order, and dstTotal grows per row in that same
                // order.
                for (int a = 0; a < wWke.Length; a++)
                {
                    int vtx_nbr = (int)wWke[a];

                    //drwg Point
                    Vertex aVtx = new Vertex(vtx);
                    // Dimension line for this row, parallel to the outline edge.
                    aVtx.offset(dstTotal * scl);

                    //Hilfslinien
                    Vertex aVtx1 = new Vertex(aVtx);
                    // Extension lines start at the outline edge and run past the dimension line by
                    // dimexe.
                    aVtx1.offset(dimexe * scl);

                    //drwg_objs
                    String[] obj_names = new String[0];
                    // The names in a row must match the chain keys that cpl_front_dim_points
                    // stores (RO, FRAME, AXIS, AXRO, WIDTH, DLO), because they select the segments
                    // in pts.
                    dims.get(new Object[] { side, vtx_nbr }, ref obj_names);

                    for (int e = 0; e < obj_names.Length; e++)
                    {
                        String obj_name = obj_names[e];

                        //pts
                        Point3dArray[] ptss1 = new Point3dArray[0];
                        // Each entry of ptss1 is one two-point segment of that chain on this side.
                        // Several segments in one row are drawn side by side on the same line.
                        pts.get(new object[] { side, obj_name }, ref ptss1);

                        for (int x = 0; x < ptss1.Length; x++)
                        {
                            Point3dArray pnts = ptss1[x];
                            // Both segment ends go through aVtx.lotp, which gives the piece of the
                            // dimension line drawn for this segment.
                            Point3d aP1 = aVtx.lotp(pnts.getPt(0));
                            Point3d aP2 = aVtx.lotp(pnts.getPt(1));

                            VertexArray arc = new VertexArray();
                            Point3dArray vtcs1 = new Point3dArray();
                            vtcs1.append(aP1);
                            vtcs1.append(aP2);
                            arc.fromPoints(vtcs1);

                            UInt32 wke1 = 0x0100;
                            // The dimension piece and its two extension lines are all drawn with
                            // the same flag value, 0x0100.
                            this.displayImage1.gdx().imageVl(null, wke1, arc);



                            aP1 = aVtx1.lotp(pnts.getPt(0));
                            // Each extension line joins the point from aVtx1, beyond the dimension
                            // line, to the matching point from the edge vtx.
                            Point3d oP1 = vtx.lotp(pnts.getPt(0));

                            aP2 = aVtx1.lotp(pnts.getPt(1));
                            Point3d oP2 = vtx.lotp(pnts.getPt(1));

                            arc = new VertexArray();
                            vtcs1 = new Point3dArray();
                            vtcs1.append(aP1);
                            vtcs1.append(oP1);
                            arc.fromPoints(vtcs1);

                            // Extension line at the first segment end.
                            this.displayImage1.gdx().imageVl(null, wke1, arc);

                            arc = new VertexArray();
                            vtcs1 = new Point3dArray();
                            vtcs1.append(aP2);
                            vtcs1.append(oP2);
                            arc.fromPoints(vtcs1);

                            // Extension line at the second segment end. The two extension lines
                            // frame the dimension piece drawn above.
                            this.displayImage1.gdx().imageVl(null, wke1, arc);
                        }
                    }

                    // Advances one base distance per row, independent of how many chains share the
                    // row.
                    dstTotal = dstTotal + dist;
                }
            }

            //frames
            this.displayImage1.gdx().imageVl(null, 0x0000, outl, cRo);

            // The frame is drawn after the outline, so where they overlap the frame color shows.
            this.displayImage1.gdx().imageVl(null, 0x0000, frame, cCon);

            // The zoom runs last, so the view includes dimension rows that lie outside the
            // outline.
            this.displayImage1.zoomExtents();
        }

        #endregion image

        /// <summary>
        /// Sortiert die dimpunkte
        /// </summary>
        /// <param name="obj">DtaFilePointer(Object) der FRONTDRW</param>
        /// <param name="outl">VertexArray outl</param>
        /// <param name="frame">VertexArray frame</param>
        /// <returns></returns>
        public static DataItem cpl_front_dim_points(DtaFilePointer obj, VertexArray outl, VertexArray frame)
        {
            // Returns null when there is no object. The preview replaces that null with an empty
            // item.
            if (obj == null) return null;
            //epsilon
            double eps = 0.0;
            // Tolerance for treating two points or distances as equal; segments shorter than this
            // are not dimensioned.
            Main.cfgGet("_RNDL", ref eps);

            //Calc
            DataItem calc = Main.cfgGet("*FRONT_CALC*");

            //outl
            VertexArray rOutl = Main.gVlExtrect(outl, 0.0);

            //frame
            VertexArray rFrame = Main.gVlExtrect(frame, 0.0);

            //trsNbr
            int trans_nbr = 0;
            Boolean has_trans1 = false;
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref trans_nbr);
            // Only a value of exactly 1 counts as having a head transom; any other count is
            // treated as none.
            if (trans_nbr == 1) has_trans1 = true;

            trans_nbr = 0;
            Boolean has_trans2 = false;
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref trans_nbr);
            if (trans_nbr == 1) has_trans2 = true;

            //distsOBJs
            double[] mull = new double[0];

            DataItem mullsN = new DataItem();
            // Mullion axis distances come keyed by object number. The values are collected into
            // mull and the numbers are dropped.
            mullsN = FrontDlg.cpl_front_dist_to_mode(obj, "MULLION", "AXIS");

            object[] wWke = new object[0];
            if (mullsN != null) mullsN.getKeyList(ref wWke);
            for (int i = 0; i < wWke.Length; i++)
            {
                int obj_nbr = (int)wWke[i];

                double x = 0;
                // An entry whose value cannot be read is skipped, so mull can hold fewer values
                // than there are keys.
                if (mullsN.get(obj_nbr, ref x))
                    mull = CplArray.Append(mull, x);
            }

            // Axis distances must be ascending, since consecutive pairs below become the axis
            // dimension segments.
            Array.Sort(mull);

            double[] trans = new double[0];

            DataItem tranN = new DataItem();
            // Transom axis distances are collected the same way into trans.
            tranN = FrontDlg.cpl_front_dist_to_mode(obj, "TRANSOM", "AXIS");

            wWke = new object[0];
            if (tranN != null) tranN.getKeyList(ref wWke);

            for (int i = 0; i < wWke.Length; i++)
            {
                int obj_nbr = (int)wWke[i];

                double x = 0;
                if (tranN.get(obj_nbr, ref x))
                    trans = CplArray.Append(trans, x);
            }

           Array.Sort(trans);

            // Worked case with transom axes at 800, 1600 and 2400: with both head and sill, all
            // three are kept; with neither, only 1600 remains; with a head but no sill, 1600 and
            // 2400 remain.
            double[] sills = new double[0];
            
            // With a head transom all transom axes are kept; otherwise the last one is dropped.
            if(has_trans1)
            {
                if (trans.Length > 0)
                {
                    sills = new double[trans.Length];
                    trans.CopyTo(sills, 0);
                }
            }
            else
            {
                sills = CplArray.RemoveAt(trans, trans.Length-1);
            }

            // Without a sill transom the first (lowest) axis is dropped as well, on top of the
            // result of the head-transom step above.
            if (!has_trans2 && sills.Length > 0)
                 sills = CplArray.RemoveAt(sills, 0);



            //locWke
            Point3dArray[] ptss4 = new Point3dArray[0];
            // a collects the result. Every side receives all six chain entries, some of which may
            // be empty lists.
            DataItem a = new DataItem();

            //DimBereiche
            String[] wert = new String[] { "BOT", "RIGHT", "TOP", "LEFT" };
            for (int i = 0; i < wert.Length; i++)
            {
                String side = wert[i];
                Vertex vtx = new Vertex();
                // Reversing the TOP and LEFT edges makes each edge run in the same direction as
                // its opposite side, so distances stepped from p1 land at matching places on both
                // sides.
                if (side == "BOT") vtx = rOutl.getVertex(0);
                else if (side == "RIGHT") vtx = rOutl.getVertex(1);
                else if (side == "TOP") vtx = rOutl.getVertex(2).reverse();
                else if (side == "LEFT") vtx = rOutl.getVertex(3).reverse();

                // oVtx is the outline edge, fVtx the frame edge, and rFVtx the matching edge of
                // the rectangle that Main.gVlExtrect derives from the frame.
                Vertex oVtx = new Vertex();
                if (side == "BOT") oVtx = outl.getVertex(0);
                else if (side == "RIGHT") oVtx = outl.getVertex(1);
                else if (side == "TOP") oVtx = outl.getVertex(2).reverse();
                else if (side == "LEFT") oVtx = outl.getVertex(3).reverse();

                Vertex fVtx = new Vertex();
                if (side == "BOT") fVtx = frame.getVertex(0);
                else if (side == "RIGHT") fVtx = frame.getVertex(1);
                else if (side == "TOP") fVtx = frame.getVertex(2).reverse();
                else if (side == "LEFT") fVtx = frame.getVertex(3).reverse();

                Vertex rFVtx = new Vertex();
                if (side == "BOT") rFVtx = rFrame.getVertex(0);
                else if (side == "RIGHT") rFVtx = rFrame.getVertex(1);
                else if (side == "TOP") rFVtx = rFrame.getVertex(2).reverse();
                else if (side == "LEFT") rFVtx = rFrame.getVertex(3).reverse();

                //rough
                Point3dArray rVtcs = new Point3dArray();
                // The first RO segment spans the whole outline edge, from p1 to p2.
                rVtcs.append(oVtx.p1);
                rVtcs.append(oVtx.p2);

                Point3dArray[] ptss1 ={ rVtcs };
                ptss4 = ptss1;

                //Winkel
                if (!(Math.Abs(oVtx.p2.x - vtx.p2.x) <= eps) || !(Math.Abs(oVtx.p2.y - vtx.p2.y) <= eps))
                {
                    // For example, if the outline edge ends 50 short of the rectangle's edge end,
                    // a second segment 50 long, from oVtx.p2 to vtx.p2, is appended.
                    rVtcs = new Point3dArray();
                    rVtcs.append(oVtx.p2);
                    rVtcs.append(vtx.p2);

                    ptss4 = CplArray.Append(ptss4, rVtcs);

                }

                a.set(new object[] { side, "RO" }, ptss4);

                //frames
                Point3d frms = vtx.lotp(fVtx.p1);
                // frms and frmo are the frame edge ends, and frml is the end of the frame
                // rectangle edge. All three are mapped onto the rectangle edge vtx through lotp.
                Point3d frmo = vtx.lotp(fVtx.p2);
                Point3d frml = vtx.lotp(rFVtx.p2);

                rVtcs = new Point3dArray();
                rVtcs.append(frms);
                rVtcs.append(frmo);

                ptss1 = new Point3dArray[] { rVtcs };
                ptss4 = ptss1;

                // Same rule for the frame: the gap between frame end and rectangle frame end gets
                // its own segment only if larger than the tolerance.
                if (!(Math.Abs(frmo.x - frml.x) <= eps) || !(Math.Abs(frmo.y - frml.y) <= eps))
                {
                    rVtcs = new Point3dArray();
                    rVtcs.append(frmo);
                    rVtcs.append(frml);


                    ptss4 = CplArray.Append(ptss4, rVtcs);
                }

                a.set(new object[] { side, "FRAME" }, ptss4);

                //AXIS
                double[] vtxs = new double[0];

                //vertical
                if (side == "RIGHT" || side == "LEFT")
                {
                    // Vertical sides step along the transom axes kept in sills. Horizontal sides
                    // step along the mullion axes.
                    if (sills.Length > 0)
                    {
                        vtxs = new double[sills.Length];
                        sills.CopyTo(vtxs, 0);
                    }
                }
                //horizontal
                else
                {
                    if (mull.Length > 0)
                    {
                        vtxs = new double[mull.Length];
                        mull.CopyTo(vtxs, 0);
                    }
                }

                // ang is the edge direction at p1 as returned by vtx.wTan. Main.polar steps along
                // it from vtx.p1 by each axis distance.
                double ang = vtx.wTan(vtx.p1);
                ptss4 = new Point3dArray[0];
                // Builds one segment per pair of consecutive axes, e.g. axes at 0, 1200, 2400 give
                // 0–1200 and 1200–2400; identical neighbours are skipped.
                while (vtxs.Length > 1)
                {
                    rVtcs = new Point3dArray();

                    Point3d aPt1 = Main.polar(vtx.p1, ang, vtxs[0]);
                    Point3d aPt2 = Main.polar(vtx.p1, ang, vtxs[1]);

                    if (!(Math.Abs(aPt1.distanceTo(aPt2)) <= eps))
                    {
                        rVtcs.append(aPt1);
                        rVtcs.append(aPt2);


                        ptss4 = CplArray.Append(ptss4, rVtcs);
                    }
                    // Dropping the first element on each pass walks the list pairwise. The loop
                    // stops with one element left, so a single axis produces no segment.
                    vtxs = CplArray.RemoveAt(vtxs, 0);
                }

                a.set(new object[] { side, "AXIS" }, ptss4);



                //Axro

                //distances
                vtxs = new double[0];
                // AXRO uses the same axis distances as AXIS, taken afresh from sills or mull.
                if (side == "RIGHT" || side == "LEFT")
                {
                    if (sills.Length > 0)
                    {
                        vtxs = new double[sills.Length];
                        sills.CopyTo(vtxs, 0);
                    }
                }
                else
                {
                    if (mull.Length > 0)
                    {
                        vtxs = new double[mull.Length];
                        mull.CopyTo(vtxs, 0);
                    }
                }

                ang = vtx.wTan(vtx.p1);
                rVtcs = new Point3dArray();


                //wke 2-pts
                ptss4 = new Point3dArray[0];

                //start
                Point3d startPt = new Point3d(vtx.p1);

                // endPt starts at frmo, the frame edge end, and is replaced by the first axis
                // point when one exists.
                Point3d endPt = frmo;
                // The axis-to-rough-opening chain runs from the edge start to the first axis and
                // from the last axis to the edge end; without axes the first segment ends at the
                // frame point.
                if (vtxs.Length > 0)
                    endPt = Main.polar(vtx.p1, ang, vtxs[0]);

                // Zero-length segments are left out; here the test is exact, not within the
                // tolerance.
                if (!(startPt.distanceTo(endPt) == 0.0))
                {
                    rVtcs = new Point3dArray();
                    rVtcs.append(startPt);
                    rVtcs.append(endPt);

                    ptss4 = CplArray.Append(ptss4, rVtcs);
                }

                //end
                if (vtxs.Length > 0)
                    startPt = Main.polar(vtx.p1, ang, vtxs[vtxs.Length - 1]);

                // Without axes, startPt is still vtx.p1, so the second segment spans the whole
                // edge. For example, an edge from 0 to 3000 with no axes gives p1 to frmo and p1
                // to p2.
                endPt = new Point3d(vtx.p2);

                if (!(startPt.distanceTo(endPt) == 0.0))
                {
                    rVtcs = new Point3dArray();
                    rVtcs.append(startPt);
                    rVtcs.append(endPt);

                    ptss4 = CplArray.Append(ptss4, rVtcs);
                }

                a.set(new object[] { side, "AXRO" }, ptss4);


                //width
                rVtcs = new Point3dArray();
                ptss4 = new Point3dArray[0];

                //vertikal
                if (side == "BOT" || side == "TOP")
                {
                    // Profile widths on horizontal sides come from the mullions in the
                    // *FRONT_CALC* configuration, not from the drawing object.
                    DataKey keyWke = new DataKey();
                    keyWke.set("MULLION");

                    mullsN = null;
                    if (calc != null) mullsN = calc.get(keyWke);

                    wWke = new object[0];
                    if (mullsN != null) mullsN.getKeyList(ref wWke);
                    // Empty keys are removed before sorting and before the int casts below.
                    wWke = CplArray.Remove(wWke, "");

                    if (wWke != null)
                    {
                        Array.Sort(wWke);
                    }

                    for (int nbr = 0; nbr < wWke.Length; nbr++)
                    {
                        int mullNr = (int)wWke[nbr];

                        Vertex mullaxis = new Vertex();
                        // calc is used here without a null test. This loop is reached only when
                        // calc was non-null, because otherwise the key list stays empty.
                        calc.get(new object[] { "MULLION", mullNr, "AXIS0" }, ref mullaxis);

                        double mullwidth = 0.0;
                        calc.get(new object[] { "MULLION", mullNr, "WIDTH" }, ref mullwidth);

                        Point3d mullaxis2 = vtx.lotp(mullaxis.p1);

                        // The profile width segment is centred on the axis, half the width on each
                        // side, e.g. axis at 600 with width 60 gives 570–630.
                        Point3d mullpoint1 = Main.polar(mullaxis2, ang, -0.5 * mullwidth);
                        Point3d mullpoint2 = Main.polar(mullaxis2, ang, 0.5 * mullwidth);

                        if (mullwidth != 0.0)
                        {
                            rVtcs = new Point3dArray();
                            rVtcs.append(mullpoint1);
                            rVtcs.append(mullpoint2);

                            ptss4 = CplArray.Append(ptss4, rVtcs);
                        }
                        else
                        {
                            ptss4 = new Point3dArray[0];
                            ptss4 = CplArray.Append(ptss4, rVtcs);
                        }

                    }
                }
                //horizontal
                else
                {

                    // On vertical sides, the sill width is listed first, then the transoms in key
                    // order, then the head, each only when present.
                    if (has_trans2)
                    {
                        Vertex sillaxis = new Vertex();
                        // The sill is read at index 0 only, matching the single sill that
                        // has_trans2 stands for.
                        calc.get(new object[] { "SILL", 0, "AXIS0" }, ref sillaxis);

                        double sillwidth = 0.0;
                        calc.get(new object[] { "SILL", 0, "WIDTH" }, ref sillwidth);

                        Point3d sillaxis2 = vtx.lotp(sillaxis.p1);

                        Point3d sillpoint1 = Main.polar(sillaxis2, ang, -0.5 * sillwidth);
                        Point3d sillpoint2 = Main.polar(sillaxis2, ang, 0.5 * sillwidth);


                        if (sillwidth != 0.0)
                        {
                            rVtcs = new Point3dArray();
                            rVtcs.append(sillpoint1);
                            rVtcs.append(sillpoint2);

                            ptss4 = CplArray.Append(ptss4, rVtcs);
                        }
                        else
                        {
                            ptss4 = new Point3dArray[0];
                            ptss4 = CplArray.Append(ptss4, rVtcs);
                        }
                    }

                    DataKey keyWke = new DataKey();
                    // Transom entries sit one level deeper, under TRANSOM/0/<number>.
                    keyWke.set("TRANSOM", 0);

                    tranN = null;
                    if (calc != null) tranN = calc.get(keyWke);

                    wWke = new object[0];
                    if (tranN != null) tranN.getKeyList(ref wWke);
                    wWke = CplArray.Remove(wWke, "");

                    if (wWke != null)
                    {
                        Array.Sort(wWke);
                    }

                    // trans_nbr is reused as the loop counter, since its earlier role as a read
                    // count is finished.
                    for (trans_nbr = 0; trans_nbr < wWke.Length; trans_nbr++)
                    {
                        int trnr = (int)wWke[trans_nbr];

                        Vertex transaxis = new Vertex();
                        calc.get(new object[] { "TRANSOM", 0, trnr, "AXIS0" }, ref transaxis);

                        double transwidth = 0.0;
                        calc.get(new object[] { "TRANSOM", 0, trnr, "WIDTH" }, ref transwidth);

                        Point3d transaxis2 = vtx.lotp(transaxis.p1);

                        Point3d transpoint1 = Main.polar(transaxis2, ang, -0.5 * transwidth);
                        Point3d transpoint2 = Main.polar(transaxis2, ang, 0.5 * transwidth);

                        if (transwidth != 0.0)
                        {
                            rVtcs = new Point3dArray();
                            rVtcs.append(transpoint1);
                            rVtcs.append(transpoint2);

                            ptss4 = CplArray.Append(ptss4, rVtcs);
                        }
                        else
                        {
                            ptss4 = new Point3dArray[0];
                            ptss4 = CplArray.Append(ptss4, rVtcs);
                        }
                    }

                    if (has_trans1)
                    {
                        Vertex headaxis = new Vertex();
                        // The head is read at HEAD/0, matching the single head that has_trans1
                        // stands for.
                        calc.get(new object[] { "HEAD", 0, "AXIS0" }, ref headaxis);

                        double headwidth = 0.0;
                        calc.get(new object[] { "HEAD", 0, "WIDTH" }, ref headwidth);

                        Point3d headaxis2 = vtx.lotp(headaxis.p1);

                        Point3d headpoint1 = Main.polar(headaxis2, ang, -0.5 * headwidth);
                        Point3d headpoint2 = Main.polar(headaxis2, ang, 0.5 * headwidth);

                        if (headwidth != 0.0)
                        {
                            rVtcs = new Point3dArray();
                            rVtcs.append(headpoint1);
                            rVtcs.append(headpoint2);

                            ptss4 = CplArray.Append(ptss4, rVtcs);
                        }
                        else
                        {
                            ptss4 = new Point3dArray[0];
                            ptss4 = CplArray.Append(ptss4, rVtcs);
                        }
                    }
                }

                //einsetzen
                a.set(new object[] { side, "WIDTH" }, ptss4);

                //DlO
                rVtcs = new Point3dArray();
                ptss4 = new Point3dArray[0];

                // iPt1 and iPt2 are the ends of the frame rectangle edge, mapped onto vtx. They
                // bound the first and last clear openings on vertical sides.
                Point3d iPt1 = vtx.lotp(rFVtx.p1);
                Point3d iPt2 = vtx.lotp(rFVtx.p2);


                if (side == "BOT" || side == "TOP")
                {
                    DataKey keyWke = new DataKey();
                    keyWke.set("MULLION");

                    mullsN = null;
                    if (calc != null)
                        mullsN = calc.get(keyWke);

                    wWke = new object[0];
                    if (mullsN != null) mullsN.getKeyList(ref wWke);
                    wWke = CplArray.Remove(wWke, "");

                    if (wWke != null)
                    {
                        Array.Sort(wWke);
                    }
                    for (int nbr = 0; nbr < wWke.Length; nbr++)
                    {
                        int mullNr = (int)wWke[nbr];
                        Vertex mullaxis = new Vertex();
                        // Each mullion's axis and width are read again from calc, as in the width
                        // block above.
                        calc.get(new object[] { "MULLION", mullNr, "AXIS0" }, ref mullaxis);

                        double mullwidth = 0.0;
                        calc.get(new object[] { "MULLION", mullNr, "WIDTH" }, ref mullwidth);

                        Vertex mullaxisr = new Vertex();

                        Point3d mullaxis2 = vtx.lotp(mullaxis.p1);

                        Point3d mullpoint1 = Main.polar(mullaxis2, ang, -0.5 * mullwidth);
                        Point3d mullpoint2 = Main.polar(mullaxis2, ang, 0.5 * mullwidth);

                        // The clear opening between two mullions runs from the right face of this
                        // one to the left face of the next; the last mullion has no successor and
                        // adds nothing.
                        if (calc.get(new object[] { "MULLION", mullNr + 1, "AXIS0" }, ref mullaxisr))
                        {
                            // Example: mullion 1 has axis 600 and width 60, mullion 2 has axis
                            // 1800 and width 60. This gives an opening from 630 to 1770, 1140
                            // long.
                            double mullrwidth = 0.0;
                            calc.get(new object[] { "MULLION", mullNr + 1, "WIDTH" }, ref mullrwidth);

                            Point3d mullaxisr2 = vtx.lotp(mullaxisr.p1);

                            Point3d mullpoint1r = Main.polar(mullaxisr2, ang, -0.5 * mullrwidth);

                            // Neighbours that touch within eps add no segment.
                            if (!(Math.Abs(mullpoint2.distanceTo(mullpoint1r)) <= eps))
                            {
                                rVtcs = new Point3dArray();
                                rVtcs.append(mullpoint2);
                                rVtcs.append(mullpoint1r);

                                ptss4 = CplArray.Append(ptss4, rVtcs);
                            }
                        }
                    }
                }
                //horizontal
                else
                {
                    DataKey keyWke = new DataKey();
                    keyWke.set("TRANSOM", 0);

                    tranN = null;
                    if (calc != null)
                        tranN = calc.get(keyWke);

                    wWke = new object[0];
                    if (tranN != null) tranN.getKeyList(ref wWke);
                    wWke = CplArray.Remove(wWke, "");

                    if (wWke != null)
                    {
                        Array.Sort(wWke);
                    }

                    for (trans_nbr = 0; trans_nbr < wWke.Length; trans_nbr++)
                    {
                        int trnr = (int)wWke[trans_nbr];

                        Vertex transaxis = new Vertex();
                        // Transom axis and width are read per number, as in the width block.
                        calc.get(new object[] { "TRANSOM", 0, trnr, "AXIS0" }, ref transaxis);

                        double transwidth = 0.0;
                        calc.get(new object[] { "TRANSOM", 0, trnr, "WIDTH" }, ref transwidth);

                        Vertex transaxisr = new Vertex();

                        Point3d transaxis2 = vtx.lotp(transaxis.p1);

                        Point3d transpoint1 = Main.polar(transaxis2, ang, -0.5 * transwidth);
                        Point3d transpoint2 = Main.polar(transaxis2, ang, 0.5 * transwidth);

                        // The first transom also gets a clear opening from the inner frame start
                        // to its lower face, and the last one from its upper face to the inner
                        // frame end.
                        if (trnr == (int)wWke[0])
                        {
                            if (!(Math.Abs(transpoint1.x - iPt1.x) <= eps) || !(Math.Abs(transpoint1.y - iPt1.y) <= eps))
                            {
                                rVtcs = new Point3dArray();
                                rVtcs.append(iPt1);
                                rVtcs.append(transpoint1);

                                ptss4 = CplArray.Append(ptss4, rVtcs);
                            }
                        }

                        // Example with transoms at 1000 and 2000, each 80 wide, and inner frame
                        // ends at 50 and 2950 along the edge: this gives segments 50–960,
                        // 1040–1960 and 2040–2950.
                        if (trnr == (int)wWke[wWke.Length - 1] && (!(Math.Abs(transpoint2.x - iPt2.x) <= eps) || !(Math.Abs(transpoint2.y - iPt2.y) <= eps)))
                        {
                            rVtcs = new Point3dArray();
                            rVtcs.append(transpoint2);
                            rVtcs.append(iPt2);

                            ptss4 = CplArray.Append(ptss4, rVtcs);
                        }
                        else
                        {
                            // The neighbour is read as trnr + 1, so transom numbers under
                            // TRANSOM/0 are expected to be consecutive.
                            calc.get(new object[] { "TRANSOM", 0, trnr + 1, "AXIS0" }, ref transaxisr);

                            double transrwidth = 0.0;
                            calc.get(new object[] { "TRANSOM", 0, trnr + 1, "WIDTH" }, ref transrwidth);

                            Point3d transaxisr2 = vtx.lotp(transaxisr.p1);

                            Point3d transpoint1r = Main.polar(transaxisr2, ang, -0.5 * transrwidth);

                            if (!(Math.Abs(transpoint2.x - transpoint1r.x) <= eps) || !(Math.Abs(transpoint2.y - transpoint1r.y) <= eps))
                            {
                                rVtcs = new Point3dArray();
                                rVtcs.append(transpoint2);
                                rVtcs.append(transpoint1r);

                                ptss4 = CplArray.Append(ptss4, rVtcs);
                            }
                        }
                    }
                }

                //einsetzen
                a.set(new object[] { side, "DLO" }, ptss4);
                

            }
      
            // Result is keyed by side and chain name, each holding a list of two-point segments.
            return a;
            
        }

        /// <summary>
        /// Überprüft ob centerlines as mulliontikness onescho som SideLines (rechts,links) existieren
        /// </summary>
        /// <param name="obj">Der Actuelle DRW-Name</param>
        /// <param name="typ">Breite, Licht, Achsen, Außen, Rohmaß </param>
        /// <returns>Ja oder Nein></returns>
        private Boolean cpl_front_dim_control_pos_chk(DtaFilePointer obj, string typ)
        {
            // Reads the four leaves through the caller's pointer right after the caller's write.
            // For example, RIGHT=0, LEFT=1, TOP=0, BOT=0 sums to 1 and passes.
            int wert1 = 0;
            obj.lobjGet(new object[] { "SETTING", "DIM", typ, "SIDE", "RIGHT" }, ref wert1);
            int wert2 = 0;
            obj.lobjGet(new object[] { "SETTING", "DIM", typ, "SIDE", "LEFT" }, ref wert2);
            int wert3 = 0;
            obj.lobjGet(new object[] { "SETTING", "DIM", typ, "SIDE", "TOP" }, ref wert3);
            int wert4 = 0;
            obj.lobjGet(new object[] { "SETTING", "DIM", typ, "SIDE", "BOT" }, ref wert4);

            // True when at least one of the four sides holds a positive value; a side that was
            // never stored reads as 0, so a chain with no side keys counts as having no side.
            return (0 < wert1 + wert2 + wert3 + wert4 ? true : false);
        }
        /// <summary>
        /// Erstellt Dic. mit traslations von Preffix, Suffix, und darunterstehenden Text.
        /// </summary>
        /// <returns>DataItem</returns>
        private DataItem ath_front_dim_txt_locations()
        {
            // A new item is built on every call. Its three keys are the only text positions the
            // dialog can store.
            DataItem pair = new DataItem();            
            
            // Key order here fixes the order of the text-position combo items and thus the stored
            // key per index.
            pair.set("PREFIX", Main.getMsg("ATH_FRONT_204", "Prefix"));
            // Each value is the translated label from Main.getMsg, with the English fallback given
            // after the resource key.
            pair.set("SUFFIX", Main.getMsg("ATH_FRONT_205", "Suffix"));
            pair.set("UNDER", Main.getMsg("ATH_FRONT_206", "Under text"));

            // The caller reads the keys in order for the combo indices and the values for the
            // visible item texts.
            return pair;
        }

        /// <summary>
        /// Ermittelt die verwendeten Bemaßungsstile.
        /// </summary>
        /// <param name="obj">Die actuelle Tür (DtaFilePointer)</param>
        /// <param name="all">ob "all" angeschlatet wird.</param>
        /// <returns></returns>
        public static string[] cpl_front_dimstyles(DtaFilePointer obj, Boolean all)
        {
            // calc is the SETTING/DIM subtree. Its keys are the chain names plus entries such as
            // IS_DIM.
            DataItem calc = null;
            DataKey key = new DataKey();
            key.set("SETTING", "DIM");
            if (obj != null) calc = obj.get(key);


                  

            object[] wke2 = new object[0];
            if (calc != null) calc.getKeyList(ref wke2);
            wke2 = CplArray.Remove(wke2, "");
            // IS_DIM is a flag at this level, not a chain, so it is excluded from the style
            // lookup.
            wke2 = CplArray.Remove(wke2, "IS_DIM");

            string[] wke1 = new string[0];
            object[] fWke = wke2;
            // Each remaining key is cast to string and used as a chain name for the DIMSTYLE
            // lookup.
            foreach (string wkKey in fWke)
            {
                string stb = "";
                // Without an object, calc stays null, the key list stays empty and this loop never
                // runs, so the result is empty.
                obj.lobjGet(new object[] { "SETTING", "DIM", wkKey, "DIMSTYLE" }, ref stb);

                // With all set, chains without their own style fall back to the current drawing
                // style.
                if (stb.Length == 0 && all == true)
                    stb = (string)Main.acadGetVar("dimstyle");

                // Inserts each style once, newest at the front.
                if (!wke1.Contains(stb) || wke1.Length == 0)
                    wke1 = CplArray.InsertAt(wke1, 0, stb);
            }
            // Worked case with all set: WIDTH uses style A, DLO has none and AXIS uses A, with
            // current dimstyle B. The result is [B, A]. With all false, an empty style name can
            // enter the list.
            return wke1;
        }

        /// <summary>
        /// Sichert den dist.
        /// </summary>
        /// <param name="obj">Actuell DtaFilePointer</param>
        /// <returns></returns>
        public static double cpl_front_dim_dist(DtaFilePointer obj)
        {
            //dimstyles
            string[] wke1 = cpl_front_dimstyles(obj, true);

            double dimtxt = 0.0;
            double dimei = 0.0;

            //calc dimtexts
            double[] wke2 = new double[0];
            double[] wke3 = new double[0];

            // DIMTXT and DIMGAP are read per style. With no styles, both stay 0 and the returned
            // distance is 0.
            foreach (string stb in wke1)
            {
                // The value returned by acadDimstyleGet is cast straight to double.
                dimtxt = (double)Main.acadDimstyleGet(stb, "DIMTXT", true);
                wke2 = CplArray.InsertAt(wke2, 0, dimtxt);

                dimei = (double)Main.acadDimstyleGet(stb, "DIMGAP", true);
                wke3 = CplArray.InsertAt(wke3, 0, dimei);
            }

            // Uses the largest text height and gap among all styles in use so rows never overlap.
            if (wke2.Length == 1) dimtxt = wke2[0];
            else if (wke2.Length > 1)
            {
                dimtxt = wke2.Max();
            }

            if (wke3.Length == 1) dimei = wke3[0];
            else if (wke3.Length > 1)
            {
                dimei = wke3.Max();
            }

            //acadAnno
            Boolean is_anno = false;
            // With annotative dimensions the scale is inverted. For example, cannoscalevalue 0.02
            // gives scl = 1 / 0.02 = 50.
            if ((int)Main.acadGetVar("dimanno") == 1) is_anno = true;

            //dist calc
            double scl = (is_anno == true
                ? 1.0 / (double)Main.acadGetVar("cannoscalevalue")
                : (double)Main.acadGetVar("dimscale"));

            double dist = 0.0;

            // When DIM_DIST is not configured the distance stays 0 and all rows sit on the
            // outline.
            Main.cfgGet("DIM_DIST", ref dist);

            // Row spacing is the configured DIM_DIST times scale times text height plus a gap on
            // each side, e.g. 1.5 × 1 × (1 + 2.5 + 1) = 6.75.
            dist = dist * scl * (dimei + dimtxt + dimei);

            // The result is in drawing units. The preview and the effective-distance labels
            // multiply it by the side factors.
            return dist;
        }

#endregion

        /// <summary>
        /// Standard form disposal: the designer components are released only on explicit disposal,
        /// and the base form then disposes the rest.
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
        /// Designer layout. It creates every control, places the chain grid in gb1 and the factors
        /// in gb2, and subscribes each checkbox to CheckedChanged, each combo to
        /// SelectedIndexChanged and each factor box to Validating. panel4 and the buttons come from
        /// the base form, and the combos use DropDownList, so only listed items can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrontDimControlDlg));
            this.displayImage1 = new SolriNia.Controls.CplDisplayImage();
            this.cb_axro_loc = new System.Windows.Forms.ComboBox();
            this.cb_frame_loc = new System.Windows.Forms.ComboBox();
            this.chk_axro_right = new System.Windows.Forms.CheckBox();
            this.chk_frame_right = new System.Windows.Forms.CheckBox();
            this.cb_ro_loc = new System.Windows.Forms.ComboBox();
            this.cb_dlo_loc = new System.Windows.Forms.ComboBox();
            this.chk_ro_right = new System.Windows.Forms.CheckBox();
            this.chk_dlo_right = new System.Windows.Forms.CheckBox();
            this.cb_width_loc = new System.Windows.Forms.ComboBox();
            this.cb_axis_loc = new System.Windows.Forms.ComboBox();
            this.chk_width_right = new System.Windows.Forms.CheckBox();
            this.chk_axis_right = new System.Windows.Forms.CheckBox();
            this.lbl_right1 = new System.Windows.Forms.Label();
            this.chk_is_axro = new System.Windows.Forms.CheckBox();
            this.chk_is_frame = new System.Windows.Forms.CheckBox();
            this.chk_is_ro = new System.Windows.Forms.CheckBox();
            this.chk_is_dlo = new System.Windows.Forms.CheckBox();
            this.chk_is_width = new System.Windows.Forms.CheckBox();
            this.chk_is_axis = new System.Windows.Forms.CheckBox();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.lbl_loc1 = new System.Windows.Forms.Label();
            this.lbl_bot1 = new System.Windows.Forms.Label();
            this.chk_axro_bot = new System.Windows.Forms.CheckBox();
            this.chk_frame_bot = new System.Windows.Forms.CheckBox();
            this.chk_axis_bot = new System.Windows.Forms.CheckBox();
            this.chk_ro_bot = new System.Windows.Forms.CheckBox();
            this.chk_width_bot = new System.Windows.Forms.CheckBox();
            this.chk_dlo_bot = new System.Windows.Forms.CheckBox();
            this.lbl_top1 = new System.Windows.Forms.Label();
            this.chk_axro_top = new System.Windows.Forms.CheckBox();
            this.chk_frame_top = new System.Windows.Forms.CheckBox();
            this.chk_axis_top = new System.Windows.Forms.CheckBox();
            this.chk_ro_top = new System.Windows.Forms.CheckBox();
            this.chk_width_top = new System.Windows.Forms.CheckBox();
            this.chk_dlo_top = new System.Windows.Forms.CheckBox();
            this.lbl_left1 = new System.Windows.Forms.Label();
            this.chk_axro_left = new System.Windows.Forms.CheckBox();
            this.chk_frame_left = new System.Windows.Forms.CheckBox();
            this.chk_axis_left = new System.Windows.Forms.CheckBox();
            this.chk_ro_left = new System.Windows.Forms.CheckBox();
            this.chk_width_left = new System.Windows.Forms.CheckBox();
            this.chk_dlo_left = new System.Windows.Forms.CheckBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.lbl_eff_bot = new System.Windows.Forms.Label();
            this.lbl_eff_top = new System.Windows.Forms.Label();
            this.lbl_eff_left = new System.Windows.Forms.Label();
            this.lbl_eff_right = new System.Windows.Forms.Label();
            this.lbl_eff = new System.Windows.Forms.Label();
            this.lbl_fac = new System.Windows.Forms.Label();
            this.lbl_side = new System.Windows.Forms.Label();
            this.lbl_bot2 = new System.Windows.Forms.Label();
            this.lbl_top2 = new System.Windows.Forms.Label();
            this.lbl_left2 = new System.Windows.Forms.Label();
            this.lbl_right2 = new System.Windows.Forms.Label();
            this.tb_fac_bot = new SolriNia.Controls.cplTextBox();
            this.tb_fac_top = new SolriNia.Controls.cplTextBox();
            this.tb_fac_left = new SolriNia.Controls.cplTextBox();
            this.tb_fac_right = new SolriNia.Controls.cplTextBox();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).BeginInit();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(652, 407);
            this.panel4.TabIndex = 0;
            // 
            // displayImage1
            // 
            this.displayImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.displayImage1.BackColor = System.Drawing.SystemColors.Control;
            this.displayImage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.displayImage1.Location = new System.Drawing.Point(12, 12);
            this.displayImage1.Name = "displayImage1";
            this.displayImage1.Size = new System.Drawing.Size(410, 388);
            this.displayImage1.TabIndex = 1;
            this.displayImage1.TabStop = false;
            // 
            // cb_axro_loc
            // 
            this.cb_axro_loc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_axro_loc.FormattingEnabled = true;
            this.cb_axro_loc.Location = new System.Drawing.Point(358, 124);
            this.cb_axro_loc.Name = "cb_axro_loc";
            this.cb_axro_loc.Size = new System.Drawing.Size(79, 21);
            this.cb_axro_loc.TabIndex = 48;
            this.cb_axro_loc.SelectedIndexChanged += new System.EventHandler(this.cb_axro_loc_SelectedIndexChanged);
            // 
            // cb_frame_loc
            // 
            this.cb_frame_loc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_frame_loc.FormattingEnabled = true;
            this.cb_frame_loc.Location = new System.Drawing.Point(358, 151);
            this.cb_frame_loc.Name = "cb_frame_loc";
            this.cb_frame_loc.Size = new System.Drawing.Size(79, 21);
            this.cb_frame_loc.TabIndex = 47;
            this.cb_frame_loc.SelectedIndexChanged += new System.EventHandler(this.cb_frame_loc_SelectedIndexChanged);
            // 
            // chk_axro_right
            // 
            this.chk_axro_right.AutoSize = true;
            this.chk_axro_right.Location = new System.Drawing.Point(143, 127);
            this.chk_axro_right.Name = "chk_axro_right";
            this.chk_axro_right.Size = new System.Drawing.Size(15, 14);
            this.chk_axro_right.TabIndex = 46;
            this.chk_axro_right.Tag = "";
            this.chk_axro_right.UseVisualStyleBackColor = true;
            this.chk_axro_right.CheckedChanged += new System.EventHandler(this.chk_axro_right_CheckedChanged);
            // 
            // chk_frame_right
            // 
            this.chk_frame_right.AutoSize = true;
            this.chk_frame_right.Location = new System.Drawing.Point(143, 154);
            this.chk_frame_right.Name = "chk_frame_right";
            this.chk_frame_right.Size = new System.Drawing.Size(15, 14);
            this.chk_frame_right.TabIndex = 45;
            this.chk_frame_right.Tag = "";
            this.chk_frame_right.UseVisualStyleBackColor = true;
            this.chk_frame_right.CheckedChanged += new System.EventHandler(this.chk_frame_right_CheckedChanged);
            // 
            // cb_ro_loc
            // 
            this.cb_ro_loc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ro_loc.FormattingEnabled = true;
            this.cb_ro_loc.Location = new System.Drawing.Point(358, 178);
            this.cb_ro_loc.Name = "cb_ro_loc";
            this.cb_ro_loc.Size = new System.Drawing.Size(79, 21);
            this.cb_ro_loc.TabIndex = 44;
            this.cb_ro_loc.SelectedIndexChanged += new System.EventHandler(this.cb_ro_loc_SelectedIndexChanged);
            // 
            // cb_dlo_loc
            // 
            this.cb_dlo_loc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dlo_loc.FormattingEnabled = true;
            this.cb_dlo_loc.Location = new System.Drawing.Point(358, 69);
            this.cb_dlo_loc.Name = "cb_dlo_loc";
            this.cb_dlo_loc.Size = new System.Drawing.Size(79, 21);
            this.cb_dlo_loc.TabIndex = 43;
            this.cb_dlo_loc.SelectedIndexChanged += new System.EventHandler(this.cb_dlo_loc_SelectedIndexChanged);
            // 
            // chk_ro_right
            // 
            this.chk_ro_right.AutoSize = true;
            this.chk_ro_right.Location = new System.Drawing.Point(143, 181);
            this.chk_ro_right.Name = "chk_ro_right";
            this.chk_ro_right.Size = new System.Drawing.Size(15, 14);
            this.chk_ro_right.TabIndex = 42;
            this.chk_ro_right.Tag = "";
            this.chk_ro_right.UseVisualStyleBackColor = true;
            this.chk_ro_right.CheckedChanged += new System.EventHandler(this.chk_ro_right_CheckedChanged);
            // 
            // chk_dlo_right
            // 
            this.chk_dlo_right.AutoSize = true;
            this.chk_dlo_right.Location = new System.Drawing.Point(143, 72);
            this.chk_dlo_right.Name = "chk_dlo_right";
            this.chk_dlo_right.Size = new System.Drawing.Size(15, 14);
            this.chk_dlo_right.TabIndex = 41;
            this.chk_dlo_right.Tag = "";
            this.chk_dlo_right.UseVisualStyleBackColor = true;
            this.chk_dlo_right.CheckedChanged += new System.EventHandler(this.chk_dlo_right_CheckedChanged);
            // 
            // cb_width_loc
            // 
            this.cb_width_loc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_width_loc.FormattingEnabled = true;
            this.cb_width_loc.Location = new System.Drawing.Point(358, 42);
            this.cb_width_loc.Name = "cb_width_loc";
            this.cb_width_loc.Size = new System.Drawing.Size(79, 21);
            this.cb_width_loc.TabIndex = 40;
            this.cb_width_loc.SelectedIndexChanged += new System.EventHandler(this.cb_width_loc_SelectedIndexChanged);
            // 
            // cb_axis_loc
            // 
            this.cb_axis_loc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_axis_loc.FormattingEnabled = true;
            this.cb_axis_loc.Location = new System.Drawing.Point(358, 96);
            this.cb_axis_loc.Name = "cb_axis_loc";
            this.cb_axis_loc.Size = new System.Drawing.Size(79, 21);
            this.cb_axis_loc.TabIndex = 39;
            this.cb_axis_loc.SelectedIndexChanged += new System.EventHandler(this.cb_axis_loc_SelectedIndexChanged);
            // 
            // chk_width_right
            // 
            this.chk_width_right.AutoSize = true;
            this.chk_width_right.Location = new System.Drawing.Point(143, 45);
            this.chk_width_right.Name = "chk_width_right";
            this.chk_width_right.Size = new System.Drawing.Size(15, 14);
            this.chk_width_right.TabIndex = 38;
            this.chk_width_right.Tag = "";
            this.chk_width_right.UseVisualStyleBackColor = true;
            this.chk_width_right.CheckedChanged += new System.EventHandler(this.chk_width_right_CheckedChanged);
            // 
            // chk_axis_right
            // 
            this.chk_axis_right.AutoSize = true;
            this.chk_axis_right.Location = new System.Drawing.Point(143, 99);
            this.chk_axis_right.Name = "chk_axis_right";
            this.chk_axis_right.Size = new System.Drawing.Size(15, 14);
            this.chk_axis_right.TabIndex = 37;
            this.chk_axis_right.Tag = "";
            this.chk_axis_right.UseVisualStyleBackColor = true;
            this.chk_axis_right.CheckedChanged += new System.EventHandler(this.chk_axis_right_CheckedChanged);
            // 
            // lbl_right1
            // 
            this.lbl_right1.AutoSize = true;
            this.lbl_right1.Location = new System.Drawing.Point(140, 16);
            this.lbl_right1.Name = "lbl_right1";
            this.lbl_right1.Size = new System.Drawing.Size(41, 13);
            this.lbl_right1.TabIndex = 36;
            this.lbl_right1.Tag = "";
            this.lbl_right1.Text = "Rechts";
            // 
            // chk_is_axro
            // 
            this.chk_is_axro.AutoSize = true;
            this.chk_is_axro.Location = new System.Drawing.Point(12, 126);
            this.chk_is_axro.Name = "chk_is_axro";
            this.chk_is_axro.Size = new System.Drawing.Size(114, 17);
            this.chk_is_axro.TabIndex = 35;
            this.chk_is_axro.Tag = "";
            this.chk_is_axro.Text = "Achse --> Rohmaß";
            this.chk_is_axro.UseVisualStyleBackColor = true;
            this.chk_is_axro.CheckedChanged += new System.EventHandler(this.chk_is_axro_CheckedChanged);
            // 
            // chk_is_frame
            // 
            this.chk_is_frame.AutoSize = true;
            this.chk_is_frame.Location = new System.Drawing.Point(12, 153);
            this.chk_is_frame.Name = "chk_is_frame";
            this.chk_is_frame.Size = new System.Drawing.Size(77, 17);
            this.chk_is_frame.TabIndex = 34;
            this.chk_is_frame.Tag = "";
            this.chk_is_frame.Text = "Außenmaß";
            this.chk_is_frame.UseVisualStyleBackColor = true;
            this.chk_is_frame.CheckedChanged += new System.EventHandler(this.chk_is_frame_CheckedChanged);
            // 
            // chk_is_ro
            // 
            this.chk_is_ro.AutoSize = true;
            this.chk_is_ro.Location = new System.Drawing.Point(12, 180);
            this.chk_is_ro.Name = "chk_is_ro";
            this.chk_is_ro.Size = new System.Drawing.Size(66, 17);
            this.chk_is_ro.TabIndex = 33;
            this.chk_is_ro.Tag = "";
            this.chk_is_ro.Text = "Rohmaß";
            this.chk_is_ro.UseVisualStyleBackColor = true;
            this.chk_is_ro.CheckedChanged += new System.EventHandler(this.chk_is_ro_CheckedChanged);
            // 
            // chk_is_dlo
            // 
            this.chk_is_dlo.AutoSize = true;
            this.chk_is_dlo.Location = new System.Drawing.Point(12, 71);
            this.chk_is_dlo.Name = "chk_is_dlo";
            this.chk_is_dlo.Size = new System.Drawing.Size(69, 17);
            this.chk_is_dlo.TabIndex = 32;
            this.chk_is_dlo.Tag = "";
            this.chk_is_dlo.Text = "Lichtmaß";
            this.chk_is_dlo.UseVisualStyleBackColor = true;
            this.chk_is_dlo.CheckedChanged += new System.EventHandler(this.chk_is_dlo_CheckedChanged);
            // 
            // chk_is_width
            // 
            this.chk_is_width.AutoSize = true;
            this.chk_is_width.Location = new System.Drawing.Point(12, 44);
            this.chk_is_width.Name = "chk_is_width";
            this.chk_is_width.Size = new System.Drawing.Size(75, 17);
            this.chk_is_width.TabIndex = 31;
            this.chk_is_width.Tag = "";
            this.chk_is_width.Text = "Profilbreite";
            this.chk_is_width.UseVisualStyleBackColor = true;
            this.chk_is_width.CheckedChanged += new System.EventHandler(this.chk_is_width_CheckedChanged);
            // 
            // chk_is_axis
            // 
            this.chk_is_axis.AutoSize = true;
            this.chk_is_axis.Location = new System.Drawing.Point(12, 98);
            this.chk_is_axis.Name = "chk_is_axis";
            this.chk_is_axis.Size = new System.Drawing.Size(62, 17);
            this.chk_is_axis.TabIndex = 30;
            this.chk_is_axis.Tag = "";
            this.chk_is_axis.Text = "Achsen";
            this.chk_is_axis.UseVisualStyleBackColor = true;
            this.chk_is_axis.CheckedChanged += new System.EventHandler(this.chk_is_axis_CheckedChanged);
            // 
            // gb1
            // 
            this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb1.Controls.Add(this.lbl_loc1);
            this.gb1.Controls.Add(this.lbl_bot1);
            this.gb1.Controls.Add(this.chk_axro_bot);
            this.gb1.Controls.Add(this.chk_frame_bot);
            this.gb1.Controls.Add(this.chk_axis_bot);
            this.gb1.Controls.Add(this.chk_ro_bot);
            this.gb1.Controls.Add(this.chk_width_bot);
            this.gb1.Controls.Add(this.chk_dlo_bot);
            this.gb1.Controls.Add(this.lbl_top1);
            this.gb1.Controls.Add(this.chk_axro_top);
            this.gb1.Controls.Add(this.chk_frame_top);
            this.gb1.Controls.Add(this.chk_axis_top);
            this.gb1.Controls.Add(this.chk_ro_top);
            this.gb1.Controls.Add(this.chk_width_top);
            this.gb1.Controls.Add(this.chk_dlo_top);
            this.gb1.Controls.Add(this.lbl_left1);
            this.gb1.Controls.Add(this.chk_axro_left);
            this.gb1.Controls.Add(this.chk_frame_left);
            this.gb1.Controls.Add(this.chk_axis_left);
            this.gb1.Controls.Add(this.chk_ro_left);
            this.gb1.Controls.Add(this.chk_width_left);
            this.gb1.Controls.Add(this.chk_dlo_left);
            this.gb1.Controls.Add(this.chk_is_width);
            this.gb1.Controls.Add(this.lbl_right1);
            this.gb1.Controls.Add(this.cb_axro_loc);
            this.gb1.Controls.Add(this.chk_is_axis);
            this.gb1.Controls.Add(this.cb_frame_loc);
            this.gb1.Controls.Add(this.chk_is_dlo);
            this.gb1.Controls.Add(this.chk_axro_right);
            this.gb1.Controls.Add(this.chk_is_ro);
            this.gb1.Controls.Add(this.chk_frame_right);
            this.gb1.Controls.Add(this.chk_is_frame);
            this.gb1.Controls.Add(this.cb_ro_loc);
            this.gb1.Controls.Add(this.chk_is_axro);
            this.gb1.Controls.Add(this.cb_dlo_loc);
            this.gb1.Controls.Add(this.chk_axis_right);
            this.gb1.Controls.Add(this.chk_ro_right);
            this.gb1.Controls.Add(this.chk_width_right);
            this.gb1.Controls.Add(this.chk_dlo_right);
            this.gb1.Controls.Add(this.cb_axis_loc);
            this.gb1.Controls.Add(this.cb_width_loc);
            this.gb1.Location = new System.Drawing.Point(428, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(453, 214);
            this.gb1.TabIndex = 49;
            this.gb1.TabStop = false;
            this.gb1.Text = "Seite";
            // 
            // lbl_loc1
            // 
            this.lbl_loc1.AutoSize = true;
            this.lbl_loc1.Location = new System.Drawing.Point(355, 16);
            this.lbl_loc1.Name = "lbl_loc1";
            this.lbl_loc1.Size = new System.Drawing.Size(64, 13);
            this.lbl_loc1.TabIndex = 70;
            this.lbl_loc1.Tag = "";
            this.lbl_loc1.Text = "Textposition";
            // 
            // lbl_bot1
            // 
            this.lbl_bot1.AutoSize = true;
            this.lbl_bot1.Location = new System.Drawing.Point(305, 16);
            this.lbl_bot1.Name = "lbl_bot1";
            this.lbl_bot1.Size = new System.Drawing.Size(36, 13);
            this.lbl_bot1.TabIndex = 63;
            this.lbl_bot1.Tag = "";
            this.lbl_bot1.Text = "Unten";
            // 
            // chk_axro_bot
            // 
            this.chk_axro_bot.AutoSize = true;
            this.chk_axro_bot.Location = new System.Drawing.Point(308, 127);
            this.chk_axro_bot.Name = "chk_axro_bot";
            this.chk_axro_bot.Size = new System.Drawing.Size(15, 14);
            this.chk_axro_bot.TabIndex = 69;
            this.chk_axro_bot.Tag = "";
            this.chk_axro_bot.UseVisualStyleBackColor = true;
            this.chk_axro_bot.CheckedChanged += new System.EventHandler(this.chk_axro_bot_CheckedChanged);
            // 
            // chk_frame_bot
            // 
            this.chk_frame_bot.AutoSize = true;
            this.chk_frame_bot.Location = new System.Drawing.Point(308, 154);
            this.chk_frame_bot.Name = "chk_frame_bot";
            this.chk_frame_bot.Size = new System.Drawing.Size(15, 14);
            this.chk_frame_bot.TabIndex = 68;
            this.chk_frame_bot.Tag = "";
            this.chk_frame_bot.UseVisualStyleBackColor = true;
            this.chk_frame_bot.CheckedChanged += new System.EventHandler(this.chk_frame_bot_CheckedChanged);
            // 
            // chk_axis_bot
            // 
            this.chk_axis_bot.AutoSize = true;
            this.chk_axis_bot.Location = new System.Drawing.Point(308, 99);
            this.chk_axis_bot.Name = "chk_axis_bot";
            this.chk_axis_bot.Size = new System.Drawing.Size(15, 14);
            this.chk_axis_bot.TabIndex = 64;
            this.chk_axis_bot.Tag = "";
            this.chk_axis_bot.UseVisualStyleBackColor = true;
            this.chk_axis_bot.CheckedChanged += new System.EventHandler(this.chk_axis_bot_CheckedChanged);
            // 
            // chk_ro_bot
            // 
            this.chk_ro_bot.AutoSize = true;
            this.chk_ro_bot.Location = new System.Drawing.Point(308, 181);
            this.chk_ro_bot.Name = "chk_ro_bot";
            this.chk_ro_bot.Size = new System.Drawing.Size(15, 14);
            this.chk_ro_bot.TabIndex = 67;
            this.chk_ro_bot.Tag = "";
            this.chk_ro_bot.UseVisualStyleBackColor = true;
            this.chk_ro_bot.CheckedChanged += new System.EventHandler(this.chk_ro_bot_CheckedChanged);
            // 
            // chk_width_bot
            // 
            this.chk_width_bot.AutoSize = true;
            this.chk_width_bot.Location = new System.Drawing.Point(308, 45);
            this.chk_width_bot.Name = "chk_width_bot";
            this.chk_width_bot.Size = new System.Drawing.Size(15, 14);
            this.chk_width_bot.TabIndex = 65;
            this.chk_width_bot.Tag = "";
            this.chk_width_bot.UseVisualStyleBackColor = true;
            this.chk_width_bot.CheckedChanged += new System.EventHandler(this.chk_width_bot_CheckedChanged);
            // 
            // chk_dlo_bot
            // 
            this.chk_dlo_bot.AutoSize = true;
            this.chk_dlo_bot.Location = new System.Drawing.Point(308, 72);
            this.chk_dlo_bot.Name = "chk_dlo_bot";
            this.chk_dlo_bot.Size = new System.Drawing.Size(15, 14);
            this.chk_dlo_bot.TabIndex = 66;
            this.chk_dlo_bot.Tag = "";
            this.chk_dlo_bot.UseVisualStyleBackColor = true;
            this.chk_dlo_bot.CheckedChanged += new System.EventHandler(this.chk_dlo_bot_CheckedChanged);
            // 
            // lbl_top1
            // 
            this.lbl_top1.AutoSize = true;
            this.lbl_top1.Location = new System.Drawing.Point(247, 16);
            this.lbl_top1.Name = "lbl_top1";
            this.lbl_top1.Size = new System.Drawing.Size(33, 13);
            this.lbl_top1.TabIndex = 56;
            this.lbl_top1.Tag = "";
            this.lbl_top1.Text = "Oben";
            // 
            // chk_axro_top
            // 
            this.chk_axro_top.AutoSize = true;
            this.chk_axro_top.Location = new System.Drawing.Point(250, 127);
            this.chk_axro_top.Name = "chk_axro_top";
            this.chk_axro_top.Size = new System.Drawing.Size(15, 14);
            this.chk_axro_top.TabIndex = 62;
            this.chk_axro_top.Tag = "";
            this.chk_axro_top.UseVisualStyleBackColor = true;
            this.chk_axro_top.CheckedChanged += new System.EventHandler(this.chk_axro_top_CheckedChanged);
            // 
            // chk_frame_top
            // 
            this.chk_frame_top.AutoSize = true;
            this.chk_frame_top.Location = new System.Drawing.Point(250, 154);
            this.chk_frame_top.Name = "chk_frame_top";
            this.chk_frame_top.Size = new System.Drawing.Size(15, 14);
            this.chk_frame_top.TabIndex = 61;
            this.chk_frame_top.Tag = "";
            this.chk_frame_top.UseVisualStyleBackColor = true;
            this.chk_frame_top.CheckedChanged += new System.EventHandler(this.chk_frame_top_CheckedChanged);
            // 
            // chk_axis_top
            // 
            this.chk_axis_top.AutoSize = true;
            this.chk_axis_top.Location = new System.Drawing.Point(250, 99);
            this.chk_axis_top.Name = "chk_axis_top";
            this.chk_axis_top.Size = new System.Drawing.Size(15, 14);
            this.chk_axis_top.TabIndex = 57;
            this.chk_axis_top.Tag = "";
            this.chk_axis_top.UseVisualStyleBackColor = true;
            this.chk_axis_top.CheckedChanged += new System.EventHandler(this.chk_axis_top_CheckedChanged);
            // 
            // chk_ro_top
            // 
            this.chk_ro_top.AutoSize = true;
            this.chk_ro_top.Location = new System.Drawing.Point(250, 181);
            this.chk_ro_top.Name = "chk_ro_top";
            this.chk_ro_top.Size = new System.Drawing.Size(15, 14);
            this.chk_ro_top.TabIndex = 60;
            this.chk_ro_top.Tag = "";
            this.chk_ro_top.UseVisualStyleBackColor = true;
            this.chk_ro_top.CheckedChanged += new System.EventHandler(this.chk_ro_top_CheckedChanged);
            // 
            // chk_width_top
            // 
            this.chk_width_top.AutoSize = true;
            this.chk_width_top.Location = new System.Drawing.Point(250, 45);
            this.chk_width_top.Name = "chk_width_top";
            this.chk_width_top.Size = new System.Drawing.Size(15, 14);
            this.chk_width_top.TabIndex = 58;
            this.chk_width_top.Tag = "";
            this.chk_width_top.UseVisualStyleBackColor = true;
            this.chk_width_top.CheckedChanged += new System.EventHandler(this.chk_width_top_CheckedChanged);
            // 
            // chk_dlo_top
            // 
            this.chk_dlo_top.AutoSize = true;
            this.chk_dlo_top.Location = new System.Drawing.Point(250, 72);
            this.chk_dlo_top.Name = "chk_dlo_top";
            this.chk_dlo_top.Size = new System.Drawing.Size(15, 14);
            this.chk_dlo_top.TabIndex = 59;
            this.chk_dlo_top.Tag = "";
            this.chk_dlo_top.UseVisualStyleBackColor = true;
            this.chk_dlo_top.CheckedChanged += new System.EventHandler(this.chk_dlo_top_CheckedChanged);
            // 
            // lbl_left1
            // 
            this.lbl_left1.AutoSize = true;
            this.lbl_left1.Location = new System.Drawing.Point(198, 16);
            this.lbl_left1.Name = "lbl_left1";
            this.lbl_left1.Size = new System.Drawing.Size(32, 13);
            this.lbl_left1.TabIndex = 49;
            this.lbl_left1.Tag = "";
            this.lbl_left1.Text = "Links";
            // 
            // chk_axro_left
            // 
            this.chk_axro_left.AutoSize = true;
            this.chk_axro_left.Location = new System.Drawing.Point(201, 127);
            this.chk_axro_left.Name = "chk_axro_left";
            this.chk_axro_left.Size = new System.Drawing.Size(15, 14);
            this.chk_axro_left.TabIndex = 55;
            this.chk_axro_left.Tag = "";
            this.chk_axro_left.UseVisualStyleBackColor = true;
            this.chk_axro_left.CheckedChanged += new System.EventHandler(this.chk_axro_left_CheckedChanged);
            // 
            // chk_frame_left
            // 
            this.chk_frame_left.AutoSize = true;
            this.chk_frame_left.Location = new System.Drawing.Point(201, 154);
            this.chk_frame_left.Name = "chk_frame_left";
            this.chk_frame_left.Size = new System.Drawing.Size(15, 14);
            this.chk_frame_left.TabIndex = 54;
            this.chk_frame_left.Tag = "";
            this.chk_frame_left.UseVisualStyleBackColor = true;
            this.chk_frame_left.CheckedChanged += new System.EventHandler(this.chk_frame_left_CheckedChanged);
            // 
            // chk_axis_left
            // 
            this.chk_axis_left.AutoSize = true;
            this.chk_axis_left.Location = new System.Drawing.Point(201, 99);
            this.chk_axis_left.Name = "chk_axis_left";
            this.chk_axis_left.Size = new System.Drawing.Size(15, 14);
            this.chk_axis_left.TabIndex = 50;
            this.chk_axis_left.Tag = "";
            this.chk_axis_left.UseVisualStyleBackColor = true;
            this.chk_axis_left.CheckedChanged += new System.EventHandler(this.chk_axis_left_CheckedChanged);
            // 
            // chk_ro_left
            // 
            this.chk_ro_left.AutoSize = true;
            this.chk_ro_left.Location = new System.Drawing.Point(201, 181);
            this.chk_ro_left.Name = "chk_ro_left";
            this.chk_ro_left.Size = new System.Drawing.Size(15, 14);
            this.chk_ro_left.TabIndex = 53;
            this.chk_ro_left.Tag = "";
            this.chk_ro_left.UseVisualStyleBackColor = true;
            this.chk_ro_left.CheckedChanged += new System.EventHandler(this.chk_ro_left_CheckedChanged);
            // 
            // chk_width_left
            // 
            this.chk_width_left.AutoSize = true;
            this.chk_width_left.Location = new System.Drawing.Point(201, 45);
            this.chk_width_left.Name = "chk_width_left";
            this.chk_width_left.Size = new System.Drawing.Size(15, 14);
            this.chk_width_left.TabIndex = 51;
            this.chk_width_left.Tag = "";
            this.chk_width_left.UseVisualStyleBackColor = true;
            this.chk_width_left.CheckedChanged += new System.EventHandler(this.chk_width_left_CheckedChanged);
            // 
            // chk_dlo_left
            // 
            this.chk_dlo_left.AutoSize = true;
            this.chk_dlo_left.Location = new System.Drawing.Point(201, 72);
            this.chk_dlo_left.Name = "chk_dlo_left";
            this.chk_dlo_left.Size = new System.Drawing.Size(15, 14);
            this.chk_dlo_left.TabIndex = 52;
            this.chk_dlo_left.Tag = "";
            this.chk_dlo_left.UseVisualStyleBackColor = true;
            this.chk_dlo_left.CheckedChanged += new System.EventHandler(this.chk_dlo_left_CheckedChanged);
            // 
            // gb2
            // 
            this.gb2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb2.Controls.Add(this.lbl_eff_bot);
            this.gb2.Controls.Add(this.lbl_eff_top);
            this.gb2.Controls.Add(this.lbl_eff_left);
            this.gb2.Controls.Add(this.lbl_eff_right);
            this.gb2.Controls.Add(this.lbl_eff);
            this.gb2.Controls.Add(this.lbl_fac);
            this.gb2.Controls.Add(this.lbl_side);
            this.gb2.Controls.Add(this.lbl_bot2);
            this.gb2.Controls.Add(this.lbl_top2);
            this.gb2.Controls.Add(this.lbl_left2);
            this.gb2.Controls.Add(this.lbl_right2);
            this.gb2.Controls.Add(this.tb_fac_bot);
            this.gb2.Controls.Add(this.tb_fac_top);
            this.gb2.Controls.Add(this.tb_fac_left);
            this.gb2.Controls.Add(this.tb_fac_right);
            this.gb2.Location = new System.Drawing.Point(428, 232);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(453, 168);
            this.gb2.TabIndex = 50;
            this.gb2.TabStop = false;
            this.gb2.Text = "Erster Bemaßungsabstand";
            // 
            // lbl_eff_bot
            // 
            this.lbl_eff_bot.AutoSize = true;
            this.lbl_eff_bot.Location = new System.Drawing.Point(204, 140);
            this.lbl_eff_bot.Name = "lbl_eff_bot";
            this.lbl_eff_bot.Size = new System.Drawing.Size(13, 13);
            this.lbl_eff_bot.TabIndex = 63;
            this.lbl_eff_bot.Tag = "";
            this.lbl_eff_bot.Text = "u";
            // 
            // lbl_eff_top
            // 
            this.lbl_eff_top.AutoSize = true;
            this.lbl_eff_top.Location = new System.Drawing.Point(204, 111);
            this.lbl_eff_top.Name = "lbl_eff_top";
            this.lbl_eff_top.Size = new System.Drawing.Size(13, 13);
            this.lbl_eff_top.TabIndex = 62;
            this.lbl_eff_top.Tag = "";
            this.lbl_eff_top.Text = "o";
            // 
            // lbl_eff_left
            // 
            this.lbl_eff_left.AutoSize = true;
            this.lbl_eff_left.Location = new System.Drawing.Point(204, 82);
            this.lbl_eff_left.Name = "lbl_eff_left";
            this.lbl_eff_left.Size = new System.Drawing.Size(9, 13);
            this.lbl_eff_left.TabIndex = 61;
            this.lbl_eff_left.Tag = "";
            this.lbl_eff_left.Text = "l";
            // 
            // lbl_eff_right
            // 
            this.lbl_eff_right.AutoSize = true;
            this.lbl_eff_right.Location = new System.Drawing.Point(204, 53);
            this.lbl_eff_right.Name = "lbl_eff_right";
            this.lbl_eff_right.Size = new System.Drawing.Size(10, 13);
            this.lbl_eff_right.TabIndex = 60;
            this.lbl_eff_right.Tag = "";
            this.lbl_eff_right.Text = "r";
            // 
            // lbl_eff
            // 
            this.lbl_eff.AutoSize = true;
            this.lbl_eff.Location = new System.Drawing.Point(202, 28);
            this.lbl_eff.Name = "lbl_eff";
            this.lbl_eff.Size = new System.Drawing.Size(43, 13);
            this.lbl_eff.TabIndex = 59;
            this.lbl_eff.Tag = "";
            this.lbl_eff.Text = "Effektiv";
            // 
            // lbl_fac
            // 
            this.lbl_fac.AutoSize = true;
            this.lbl_fac.Location = new System.Drawing.Point(87, 28);
            this.lbl_fac.Name = "lbl_fac";
            this.lbl_fac.Size = new System.Drawing.Size(37, 13);
            this.lbl_fac.TabIndex = 58;
            this.lbl_fac.Tag = "";
            this.lbl_fac.Text = "Faktor";
            // 
            // lbl_side
            // 
            this.lbl_side.AutoSize = true;
            this.lbl_side.Location = new System.Drawing.Point(16, 28);
            this.lbl_side.Name = "lbl_side";
            this.lbl_side.Size = new System.Drawing.Size(31, 13);
            this.lbl_side.TabIndex = 57;
            this.lbl_side.Tag = "";
            this.lbl_side.Text = "Seite";
            // 
            // lbl_bot2
            // 
            this.lbl_bot2.AutoSize = true;
            this.lbl_bot2.Location = new System.Drawing.Point(16, 140);
            this.lbl_bot2.Name = "lbl_bot2";
            this.lbl_bot2.Size = new System.Drawing.Size(36, 13);
            this.lbl_bot2.TabIndex = 14;
            this.lbl_bot2.Tag = "";
            this.lbl_bot2.Text = "Unten";
            // 
            // lbl_top2
            // 
            this.lbl_top2.AutoSize = true;
            this.lbl_top2.Location = new System.Drawing.Point(16, 111);
            this.lbl_top2.Name = "lbl_top2";
            this.lbl_top2.Size = new System.Drawing.Size(33, 13);
            this.lbl_top2.TabIndex = 12;
            this.lbl_top2.Tag = "";
            this.lbl_top2.Text = "Oben";
            // 
            // lbl_left2
            // 
            this.lbl_left2.AutoSize = true;
            this.lbl_left2.Location = new System.Drawing.Point(16, 82);
            this.lbl_left2.Name = "lbl_left2";
            this.lbl_left2.Size = new System.Drawing.Size(32, 13);
            this.lbl_left2.TabIndex = 10;
            this.lbl_left2.Tag = "";
            this.lbl_left2.Text = "Links";
            // 
            // lbl_right2
            // 
            this.lbl_right2.AutoSize = true;
            this.lbl_right2.Location = new System.Drawing.Point(16, 53);
            this.lbl_right2.Name = "lbl_right2";
            this.lbl_right2.Size = new System.Drawing.Size(41, 13);
            this.lbl_right2.TabIndex = 8;
            this.lbl_right2.Tag = "";
            this.lbl_right2.Text = "Rechts";
            // 
            // tb_fac_bot
            // 
            this.tb_fac_bot.Location = new System.Drawing.Point(90, 137);
            this.tb_fac_bot.Name = "tb_fac_bot";
            this.tb_fac_bot.Size = new System.Drawing.Size(81, 20);
            this.tb_fac_bot.TabIndex = 15;
            this.tb_fac_bot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_fac_bot.Validating += new System.ComponentModel.CancelEventHandler(this.tb_fac_bot_Validating);
            // 
            // tb_fac_top
            // 
            this.tb_fac_top.Location = new System.Drawing.Point(90, 108);
            this.tb_fac_top.Name = "tb_fac_top";
            this.tb_fac_top.Size = new System.Drawing.Size(81, 20);
            this.tb_fac_top.TabIndex = 13;
            this.tb_fac_top.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_fac_top.Validating += new System.ComponentModel.CancelEventHandler(this.tb_fac_top_Validating);
            // 
            // tb_fac_left
            // 
            this.tb_fac_left.Location = new System.Drawing.Point(90, 79);
            this.tb_fac_left.Name = "tb_fac_left";
            this.tb_fac_left.Size = new System.Drawing.Size(81, 20);
            this.tb_fac_left.TabIndex = 11;
            this.tb_fac_left.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_fac_left.Validating += new System.ComponentModel.CancelEventHandler(this.tb_fac_left_Validating);
            // 
            // tb_fac_right
            // 
            this.tb_fac_right.Location = new System.Drawing.Point(90, 50);
            this.tb_fac_right.Name = "tb_fac_right";
            this.tb_fac_right.Size = new System.Drawing.Size(81, 20);
            this.tb_fac_right.TabIndex = 9;
            this.tb_fac_right.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_fac_right.Validating += new System.ComponentModel.CancelEventHandler(this.tb_fac_right_Validating);
            // 
            // FrontDimControlDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(889, 439);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.displayImage1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(905, 475);
            this.Name = "AthFrontDimControlDlg";
            this.Text = "Bemaßungseinstellungen";
            this.Controls.SetChildIndex(this.displayImage1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).EndInit();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
