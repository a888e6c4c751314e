/*
 * Lets the user pick which tagged items of the current project to evaluate, for one of four kinds
 * chosen by m_obj_type, and keeps every choice in Cpl_Net configuration entries instead of
 * returning it. A static menu method per kind seeds those entries, shows the dialog modally and
 * reports whether m_ret ended as 1. DlgInit titles the form, hides the bar-only groups for other
 * kinds and calls defaults, which rebuilds all controls from configuration. Each control event
 * goes through action, which writes one setting and mostly refreshes through defaults again; two
 * flags keep the events raised by that refresh from re-entering action.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// All four kinds share these controls. The BAR, PANEL, FRONT and ELEM regions each add a
    /// static entry method, an action handler and a defaults method, and each of these works only
    /// with its own configuration sections.
    /// </summary>
    public class BarTaggingListDlg : SolriNia.Basics.CplForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Selects the kind: "BAR", "ELEM", "FRONT" or "PANEL". It must be set before the dialog is
        /// shown, because DlgInit, action and defaults all branch on it. Any other value leaves the
        /// title unset and makes action and defaults do nothing.
        /// </summary>
        public String m_obj_type = "";
        /// <summary>
        /// Project tree. Selecting a node runs the "project" action, which lets the tree handle the
        /// selection through its own action and defaults before the kind's list is rebuilt.
        /// </summary>
        private SolriNia.Controls.CplBuildTreeView project_tv;
        private GroupBox gb1;
        private RadioButton tagging_radio;
        private RadioButton position_radio;
        private RadioButton summe_radio;
        private GroupBox gb3;
        private GroupBox gb4;
        private CheckBox is_sheet_chk;
        private GroupBox gb5;
        private RadioButton baz_radio;
        private RadioButton saw_radio;
        private GroupBox gb6;
        private CheckBox group_include_chk;
        private CheckBox group_only_chk;
        private GroupBox gb7;
        /// <summary>
        /// Shows one line per key as key, tab, label. MultiExtended lets the user select several
        /// lines, and the selected lines become the ACT_ORDER entry of the kind's list section.
        /// </summary>
        private ListBox order_lst_lb;
        /// <summary>
        /// Shown together with error_pb when there is no project or no item to list. Both are
        /// hidden whenever a selection can be shown.
        /// </summary>
        private Label msg_lbl;
        private Label label1;
        private FlowLayoutPanel flowLayoutPanel1;
        private PictureBox error_pb;
        private Label label2;
        private RadioButton tag_positions_radio;
        /// <summary>
        /// Set while defaults selects list lines with SetSelected, so
        /// order_lst_lb_SelectedIndexChanged skips action for those changes made in code.
        /// </summary>
        private bool m_action_is_running = false;

        public BarTaggingListDlg()
        {

            InitializeComponent();
            // Set only after InitializeComponent, so the flag is true once every control exists.
            this.m_isInitialized = true;
        }

        #region DESIGNER-KRAM

        /// <summary>
        /// Disposes the designer container only when disposing is true, then lets the base form
        /// release its own resources.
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
        /// Builds the controls. Radio buttons react to Click and check boxes to CheckedChanged.
        /// Setting Checked in code therefore raises no Click on a radio, but it does raise
        /// CheckedChanged on a check box. gb4, gb5 and gb6 sit in a top-down flow panel that does
        /// not wrap, so hiding gb4 and gb5 moves gb6 up. gb3 and gb7 grow and shrink with their
        /// content.
        /// </summary>
        private void InitializeComponent()
        {
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.tag_positions_radio = new System.Windows.Forms.RadioButton();
            this.tagging_radio = new System.Windows.Forms.RadioButton();
            this.position_radio = new System.Windows.Forms.RadioButton();
            this.summe_radio = new System.Windows.Forms.RadioButton();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.is_sheet_chk = new System.Windows.Forms.CheckBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.baz_radio = new System.Windows.Forms.RadioButton();
            this.saw_radio = new System.Windows.Forms.RadioButton();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.group_include_chk = new System.Windows.Forms.CheckBox();
            this.group_only_chk = new System.Windows.Forms.CheckBox();
            this.project_tv = new SolriNia.Controls.CplBuildTreeView();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.error_pb = new System.Windows.Forms.PictureBox();
            this.order_lst_lb = new System.Windows.Forms.ListBox();
            this.msg_lbl = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb6.SuspendLayout();
            this.gb7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.panel4.Location = new System.Drawing.Point(320, 510);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.tag_positions_radio);
            this.gb1.Controls.Add(this.tagging_radio);
            this.gb1.Controls.Add(this.position_radio);
            this.gb1.Controls.Add(this.summe_radio);
            this.gb1.Location = new System.Drawing.Point(12, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(538, 57);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Art";
            // 
            // tag_positions_radio
            // 
            this.tag_positions_radio.AutoSize = true;
            this.tag_positions_radio.Location = new System.Drawing.Point(374, 20);
            this.tag_positions_radio.Name = "tag_positions_radio";
            this.tag_positions_radio.Size = new System.Drawing.Size(108, 17);
            this.tag_positions_radio.TabIndex = 3;
            this.tag_positions_radio.Text = "Kennung-Position";
            this.tag_positions_radio.Click += new System.EventHandler(this.tag_positions_radio_Click);
            // 
            // tagging_radio
            // 
            this.tagging_radio.AutoSize = true;
            this.tagging_radio.Location = new System.Drawing.Point(20, 20);
            this.tagging_radio.Name = "tagging_radio";
            this.tagging_radio.Size = new System.Drawing.Size(64, 17);
            this.tagging_radio.TabIndex = 0;
            this.tagging_radio.Text = "Tagging";
            this.tagging_radio.Click += new System.EventHandler(this.tagging_radio_Click);
            // 
            // position_radio
            // 
            this.position_radio.AutoSize = true;
            this.position_radio.Location = new System.Drawing.Point(136, 20);
            this.position_radio.Name = "position_radio";
            this.position_radio.Size = new System.Drawing.Size(74, 17);
            this.position_radio.TabIndex = 1;
            this.position_radio.Text = "Positionen";
            this.position_radio.Click += new System.EventHandler(this.position_radio_Click);
            // 
            // summe_radio
            // 
            this.summe_radio.AutoSize = true;
            this.summe_radio.Location = new System.Drawing.Point(262, 20);
            this.summe_radio.Name = "summe_radio";
            this.summe_radio.Size = new System.Drawing.Size(60, 17);
            this.summe_radio.TabIndex = 2;
            this.summe_radio.Text = "Summe";
            this.summe_radio.Click += new System.EventHandler(this.summe_radio_Click);
            // 
            // gb3
            // 
            this.gb3.AutoSize = true;
            this.gb3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb3.Controls.Add(this.label1);
            this.gb3.Controls.Add(this.flowLayoutPanel1);
            this.gb3.Controls.Add(this.project_tv);
            this.gb3.Location = new System.Drawing.Point(12, 75);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(286, 464);
            this.gb3.TabIndex = 2;
            this.gb3.TabStop = false;
            this.gb3.Text = "Bereich";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Projekt";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.gb4);
            this.flowLayoutPanel1.Controls.Add(this.gb5);
            this.flowLayoutPanel1.Controls.Add(this.gb6);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 233);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(277, 212);
            this.flowLayoutPanel1.TabIndex = 4;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.is_sheet_chk);
            this.gb4.Location = new System.Drawing.Point(3, 3);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(271, 57);
            this.gb4.TabIndex = 0;
            this.gb4.TabStop = false;
            this.gb4.Text = "Einbeziehen";
            // 
            // is_sheet_chk
            // 
            this.is_sheet_chk.AutoSize = true;
            this.is_sheet_chk.Location = new System.Drawing.Point(20, 20);
            this.is_sheet_chk.Name = "is_sheet_chk";
            this.is_sheet_chk.Size = new System.Drawing.Size(59, 17);
            this.is_sheet_chk.TabIndex = 0;
            this.is_sheet_chk.Text = "Bleche";
            this.is_sheet_chk.UseVisualStyleBackColor = true;
            this.is_sheet_chk.CheckedChanged += new System.EventHandler(this.is_sheet_chk_CheckedChanged);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.baz_radio);
            this.gb5.Controls.Add(this.saw_radio);
            this.gb5.Location = new System.Drawing.Point(3, 66);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(271, 57);
            this.gb5.TabIndex = 2;
            this.gb5.TabStop = false;
            this.gb5.Text = "Maschinenauflage";
            // 
            // baz_radio
            // 
            this.baz_radio.AutoSize = true;
            this.baz_radio.Location = new System.Drawing.Point(20, 20);
            this.baz_radio.Name = "baz_radio";
            this.baz_radio.Size = new System.Drawing.Size(46, 17);
            this.baz_radio.TabIndex = 0;
            this.baz_radio.Text = "BAZ";
            this.baz_radio.Click += new System.EventHandler(this.baz_radio_Click);
            // 
            // saw_radio
            // 
            this.saw_radio.AutoSize = true;
            this.saw_radio.Location = new System.Drawing.Point(126, 20);
            this.saw_radio.Name = "saw_radio";
            this.saw_radio.Size = new System.Drawing.Size(50, 17);
            this.saw_radio.TabIndex = 1;
            this.saw_radio.Text = "Säge";
            this.saw_radio.Click += new System.EventHandler(this.saw_radio_Click);
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.group_include_chk);
            this.gb6.Controls.Add(this.group_only_chk);
            this.gb6.Location = new System.Drawing.Point(3, 129);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(271, 80);
            this.gb6.TabIndex = 3;
            this.gb6.TabStop = false;
            this.gb6.Text = "Gruppen";
            // 
            // group_include_chk
            // 
            this.group_include_chk.AutoSize = true;
            this.group_include_chk.Location = new System.Drawing.Point(20, 20);
            this.group_include_chk.Name = "group_include_chk";
            this.group_include_chk.Size = new System.Drawing.Size(127, 17);
            this.group_include_chk.TabIndex = 0;
            this.group_include_chk.Text = "Gruppen einbeziehen";
            this.group_include_chk.UseVisualStyleBackColor = true;
            this.group_include_chk.CheckedChanged += new System.EventHandler(this.group_include_chk_CheckedChanged);
            // 
            // group_only_chk
            // 
            this.group_only_chk.AutoSize = true;
            this.group_only_chk.Location = new System.Drawing.Point(20, 43);
            this.group_only_chk.Name = "group_only_chk";
            this.group_only_chk.Size = new System.Drawing.Size(87, 17);
            this.group_only_chk.TabIndex = 1;
            this.group_only_chk.Text = "Nur Gruppen";
            this.group_only_chk.UseVisualStyleBackColor = true;
            this.group_only_chk.CheckedChanged += new System.EventHandler(this.group_only_chk_CheckedChanged);
            // 
            // project_tv
            // 
            this.project_tv.HideSelection = false;
            this.project_tv.Location = new System.Drawing.Point(9, 47);
            this.project_tv.Name = "project_tv";
            this.project_tv.Size = new System.Drawing.Size(271, 180);
            this.project_tv.TabIndex = 1;
            this.project_tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.project_tv_AfterSelect);
            // 
            // gb7
            // 
            this.gb7.AutoSize = true;
            this.gb7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb7.Controls.Add(this.label2);
            this.gb7.Controls.Add(this.error_pb);
            this.gb7.Controls.Add(this.order_lst_lb);
            this.gb7.Controls.Add(this.msg_lbl);
            this.gb7.Location = new System.Drawing.Point(304, 75);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(246, 340);
            this.gb7.TabIndex = 5;
            this.gb7.TabStop = false;
            this.gb7.Text = "Auswerten";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Artikel";
            // 
            // error_pb
            // 
            this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.error_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_pb.Image = global::SolriNia.Properties.Resources.attention;
            this.error_pb.Location = new System.Drawing.Point(6, 307);
            this.error_pb.Name = "error_pb";
            this.error_pb.Size = new System.Drawing.Size(14, 14);
            this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_pb.TabIndex = 21;
            this.error_pb.TabStop = false;
            // 
            // order_lst_lb
            // 
            this.order_lst_lb.Location = new System.Drawing.Point(6, 45);
            this.order_lst_lb.Name = "order_lst_lb";
            this.order_lst_lb.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.order_lst_lb.Size = new System.Drawing.Size(234, 251);
            this.order_lst_lb.TabIndex = 0;
            this.order_lst_lb.SelectedIndexChanged += new System.EventHandler(this.order_lst_lb_SelectedIndexChanged);
            // 
            // msg_lbl
            // 
            this.msg_lbl.AutoSize = true;
            this.msg_lbl.Location = new System.Drawing.Point(26, 308);
            this.msg_lbl.Name = "msg_lbl";
            this.msg_lbl.Size = new System.Drawing.Size(26, 13);
            this.msg_lbl.TabIndex = 2;
            this.msg_lbl.Text = "msg";
            // 
            // BarTaggingListDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(557, 542);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb7);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "AthBarTaggingListDlg";
            this.Text = "Liste Stab";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb7, 0);
            this.Controls.SetChildIndex(this.gb3, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Prepares the form for the kind in m_obj_type and fills it. The configuration seeding
        /// below repeats what the matching menu method does. A dialog created without going through
        /// that method therefore still starts with ACT_ORDER cleared and MODE, and for bars also
        /// MACHINING, given a value.
        /// </summary>
        public override void DlgInit()
        {            
            // Each kind has its own title resource key and fallback text. An unknown kind keeps
            // the designer title.
            if (m_obj_type == "BAR")
            {
                this.setFormText("ATH_DCL_ST3D_212", "Liste Stab");
            }
            else if (m_obj_type == "ELEM")
            {
                this.setFormText("ATH_BUILD_070", "Liste Einsatzelemente");
            }
            else if (m_obj_type == "FRONT")
            {
                this.setFormText("ATH_BUILD_073", "Liste Fassadenansichten");
            }
            else if (m_obj_type == "PANEL")
            {
                this.setFormText("ATH_DCL_ST3D_215", "Liste Füllung");
            }

            // The help topic and the resource name are built from the kind; for example, "BAR"
            // gives "ATH_BAR_LIST" for both.
            this.m_helpTopic = "ATH_" + m_obj_type + "_LIST";
            
            this.m_bez = "ATH_" + m_obj_type + "_LIST";            

            // setRscMAP registers the texts and applies them to the controls at once through upd.
            // setHelpMAP only registers help texts.
            this.setRscMAP();            
            this.setHelpMAP();

            // Sheets (gb4) and machining (gb5) apply only to bars. For other kinds they are hidden
            // and panel4 moves up, from below gb3 to just below gb7, into the space they leave.
            if (m_obj_type == "BAR")
            {
                gb4.Visible = true;
                gb5.Visible = true;
            }
            else
            {
                gb4.Visible = false;
                gb5.Visible = false;

                panel4.Top = gb7.Bottom + 6;
            }

            // For each kind, ACT_ORDER is cleared so defaults starts from its fallback of
            // selecting every listed key. MODE falls back to "POSITION" only when no mode is
            // stored, so the last chosen mode is kept between openings.
            if (m_obj_type == "BAR")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, null);

                string machining = "";
                // MACHINING gets "SAW" only when it is unset. Defaults shows any value other than
                // "BAZ" as saw anyway.
                if (!Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "MACHINING" }, ref machining))
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "SAW");
                }
                
                string mode = "";
                if (!Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref mode))
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "POSITION");
                }
            }
            else if (m_obj_type == "ELEM")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING_LIST*", "ACT_ORDER" }, null);
                
                string mode = "";
                if (!Cpl_Net.Main.cfgGet(new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, ref mode))
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "POSITION");
                }
            }
            else if (m_obj_type == "FRONT")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*FRONT_TAGGING_LIST*", "ACT_ORDER" }, null);

                string mode = "";
                if (!Cpl_Net.Main.cfgGet(new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, ref mode))
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, "POSITION");
                }
            }
            else if (m_obj_type == "PANEL")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, null);

                string mode = "";
                if (!Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref mode))
                {
                    Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "POSITION");
                }
            }

            // Reloads the project tree, then fills the remaining controls through the kind's
            // defaults method.
            project_tv.reload();
            this.defaults();            
        }

        #region RESOURCE- UND HELP-MAPS

        /// <summary>
        /// Registers a resource key and a German fallback text for each control. The indentation
        /// mirrors which group box holds each control. upd then applies the finished map to the
        /// form's controls.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_BUILD_067", "Art"));
                RSC_MAP.Add(new CtrlResourceItem(tagging_radio.Name, "ATH_BUILD_057", "Tagging"));
                RSC_MAP.Add(new CtrlResourceItem(position_radio.Name, "ATH_BUILD_034", "Positionen"));
                RSC_MAP.Add(new CtrlResourceItem(summe_radio.Name, "ATH_BUILD_068", "Summe"));
                RSC_MAP.Add(new CtrlResourceItem(tag_positions_radio.Name, "ATH_BUILD_076", "Kennung-Position"));

            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_BUILD_054", "Bereich"));
                RSC_MAP.Add(new CtrlResourceItem(label1.Name, "ATH_BUILD_027", "Projekt"));

                RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_BAR_237", "Einbeziehen"));
                    RSC_MAP.Add(new CtrlResourceItem(is_sheet_chk.Name, "ATH_BAR_236", "Bleche"));
                    
                RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_BAR_170", "Maschinenauflage"));
                    RSC_MAP.Add(new CtrlResourceItem(baz_radio.Name, "ATH_BAR_126", "BAZ"));
                    RSC_MAP.Add(new CtrlResourceItem(saw_radio.Name, "ATH_BAR_127", "Säge"));

                RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_BUILD_069", "Gruppen"));
                    RSC_MAP.Add(new CtrlResourceItem(group_include_chk.Name, "ATH_BUILD_059", "Gruppen einbeziehen"));
                    RSC_MAP.Add(new CtrlResourceItem(group_only_chk.Name, "ATH_BUILD_060", "Nur Gruppen"));

            RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_DCL_ST3D_213", "Auswerten"));
                RSC_MAP.Add(new CtrlResourceItem(label2.Name, "ATH_BAR_095", "Artikel"));

            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            
            
            this.upd("RSC", this.Controls);
        }

        /// <summary>
        /// Only the three buttons get help entries. Each entry pairs a help resource key with a
        /// fallback text.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name,
                "ATH_ES_H_0017", /* Ok */
                "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));

            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,
                "ATH_ES_H_0019", /* Abbrechen */
                "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));

            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name,
                "ATH_ES_H_0020", /* Hilfe */
                "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        #endregion


        #region OBJEKT-HANDLING

        #region EVENT-HANLDING

        /// <summary>
        /// Radio clicks only pass a key on. The action writes MODE and rebuilds the list, because
        /// the mode decides where the keys come from.
        /// </summary>
        private void tagging_radio_Click(object sender, EventArgs e)
        {
            this.action("tagging");
        }

        private void position_radio_Click(object sender, EventArgs e)
        {
            this.action("position");
        }

        private void summe_radio_Click(object sender, EventArgs e)
        {
            this.action("summe");
        }

        private void tag_positions_radio_Click(object sender, EventArgs e)
        {
            this.action("tag_positions");
        }

        /// <summary>
        /// A tree selection triggers a full refresh through the "project" action.
        /// </summary>
        private void project_tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.action("project");
        }

        /// <summary>
        /// CheckedChanged also fires when defaults sets Checked. The action then returns at once,
        /// because m_defaults_is_running is set.
        /// </summary>
        private void is_sheet_chk_CheckedChanged(object sender, EventArgs e)
        {
            this.action("is_sheet");
        }

        /// <summary>
        /// Only the bar action handles "baz", "saw" and "is_sheet". The other kinds' actions ignore
        /// these keys.
        /// </summary>
        private void baz_radio_Click(object sender, EventArgs e)
        {
            this.action("baz");
        }

        private void saw_radio_Click(object sender, EventArgs e)
        {
            this.action("saw");
        }

        private void group_include_chk_CheckedChanged(object sender, EventArgs e)
        {
            this.action("group_include");
        }

        private void group_only_chk_CheckedChanged(object sender, EventArgs e)
        {
            this.action("group_only");
        }

        /// <summary>
        /// Without this check, each SetSelected made by defaults would re-enter action once per
        /// restored line.
        /// </summary>
        private void order_lst_lb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_action_is_running)
            {
                this.action("order_lst");
            }
        }

        #endregion

        /// <summary>
        /// Passes the event key to the handler of the current kind. An unknown kind is ignored.
        /// </summary>
        private void action(String key)
        {
            if (m_obj_type == "ELEM")
            {
                this.ath_elem_list_action(key);
            }
            else if (m_obj_type == "FRONT")
            {
                this.ath_front_list_action(key);
            }
            else if (m_obj_type == "PANEL")
            {
                this.ath_panel_tagging_list_action(key);
            }
            else if (m_obj_type == "BAR")
            {
                this.ath_bar_tagging_list_action(key);
            }
        }

        /// <summary>
        /// Refreshes the controls through the current kind's defaults method. An unknown kind
        /// leaves them as built.
        /// </summary>
        private void defaults()
        {
            if (m_obj_type == "ELEM")
            {
                this.ath_elem_list_defaults();
            }
            else if (m_obj_type == "FRONT")
            {
                this.ath_front_list_defaults();
            }
            else if (m_obj_type == "PANEL")
            {
                this.ath_panel_tagging_list_defaults();
            }
            else if (m_obj_type == "BAR")
            {
                this.ath_bar_tagging_list_defaults();
            }
        }

        #endregion

        #region BAR

        /// <summary>
        /// Entry point for bars. It seeds configuration the same way DlgInit does, shows the dialog
        /// modally and returns true only when m_ret is 1 after it closes. Because m_ret starts at
        /// 99, a close that never sets it to 1 returns false.
        /// </summary>
        public static Boolean ath_bar_tagging_list_menu()
        {
            BarTaggingListDlg dlg = new BarTaggingListDlg();
            dlg.m_obj_type = "BAR";
            dlg.m_ret = 99;

            Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, null);

            string machining = "";
            if (!Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "MACHINING" }, ref machining))
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "SAW");
            }
            
            string mode = "";
            if(!Cpl_Net.Main.cfgGet(new object[]{"*BAR_TAGGING_LIST*", "MODE"}, ref mode))
            {
                Cpl_Net.Main.cfgSet(new object[]{"*BAR_TAGGING_LIST*", "MODE"}, "POSITION");
            }
            
            dlg.ShowDialog();
            return (dlg.m_ret == 1);
        }

        /// <summary>
        /// Handles one bar event. It first rebuilds bar_keys the same way
        /// ath_bar_tagging_list_defaults does, because "order_lst" maps selected list indices back
        /// to keys by position. Unlike defaults, it reads the project from
        /// "*BAR_TAGGING*"/"PROJECT". Each branch that changes what is listed ends by calling
        /// defaults to redraw.
        /// </summary>
        private void ath_bar_tagging_list_action(String key)
        {
            // Returns when the call comes from a control change that defaults itself made.
            if (m_defaults_is_running) return;

            String mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref mode);

            Cpl_Net.Ename project = new Cpl_Net.Ename();
            bool found_project = Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING*", "PROJECT" }, ref project);

            Cpl_Net.DtaFilePointer prj_fp = new Cpl_Net.DtaFilePointer();

            // The project file stays open for the whole method. It is closed at the end only if it
            // was opened here.
            if (found_project)
            {
                prj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, project);
            }

            Object[] bar_keys = new Object[] { };

            if (found_project)
            {
                // In TAGGING and TAG_POSITIONS modes the keys come from the project's TAG0/BAR
                // directory. In all other modes they come from the key list of the "*BAR_TAG*"
                // entry for the project.
                if (mode == "TAGGING" || mode == "TAG_POSITIONS")
                {
                    prj_fp.dir(new object[] { "TAG0", "BAR" }, ref bar_keys);
                }
                else
                {
                    Cpl_Net.DataItem prj_p = Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAG*", project });
                    if (prj_p != null) prj_p.getKeyList(ref bar_keys);
                }
            }

            // Drops every key that is not also listed under "*BAR_TAG*" for the project, so TAG0
            // keys without a tag entry are not shown. foreach evaluates bar_keys once, so the loop
            // walks the array it started with even though bar_keys is reassigned inside it.
            foreach (String bar_key in bar_keys)
            {
                Cpl_Net.DataItem prj_p = Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAG*", project });
                object[] lk = new Object[] { };
                if (prj_p != null) prj_p.getKeyList(ref lk);
                if(!CplArray.Contains<object>(lk, bar_key)) bar_keys = CplArray.Remove<object>(bar_keys, bar_key);
            }


            // Each mode key stores its mode and redraws. The stored mode picks the key source on
            // the next build.
            if (key == "tagging")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "TAGGING");
                this.ath_bar_tagging_list_defaults();
            }

            if (key == "position")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "POSITION");
                this.ath_bar_tagging_list_defaults();
            }

            if (key == "summe")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "SUMME");
                this.ath_bar_tagging_list_defaults();
            }
            
            if (key == "tag_positions")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "TAG_POSITIONS");
                this.ath_bar_tagging_list_defaults();
            }

            if (key == "project")
            {
                project_tv.action();
                project_tv.defaults();

                this.ath_bar_tagging_list_defaults();
            }

            // Check boxes store 1 when checked and null when cleared. Defaults reads these values
            // back as booleans.
            if (key == "is_sheet")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "IS_SHEET" }, is_sheet_chk.Checked ? 1 : (object)null);
            }

            // The machining choice is only stored. The listed keys do not depend on it, so no
            // redraw follows.
            if (key == "baz")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "BAZ");
            }

            if (key == "saw")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "SAW");
            }

            if (key == "group_include")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING*", "GROUP_INCLUDE" }, group_include_chk.Checked ? 1 : (object)null);
            }

            // Unlike GROUP_INCLUDE, GROUP_ONLY redraws, because defaults disables the include box
            // while GROUP_ONLY is set.
            if (key == "group_only")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING*", "GROUP_ONLY" }, group_only_chk.Checked ? 1 : (object)null);                
                this.ath_bar_tagging_list_defaults();
            }

            // Builds ACT_ORDER from the selected lines. Each key is inserted at the front, so the
            // stored order is the reverse of the order SelectedIndices yields; for example,
            // indices 0, 2, 3 give k3, k2, k0. An empty selection stores null and disables OK.
            // Defaults then sees no ACT_ORDER and selects every key again.
            if (key == "order_lst")
            {
                String[] keys = new String[] { };

                int[] idxs = new int[order_lst_lb.SelectedIndices.Count];
                order_lst_lb.SelectedIndices.CopyTo(idxs, 0);
                // The cast and the index lookup rely on bar_keys having the same order and length
                // as the lines that defaults added to order_lst_lb.
                foreach (int idx in idxs) keys = CplArray.InsertAt<string>(keys, 0, (String)bar_keys[idx]);

                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, keys.Length == 0 ? null : keys);
                btn_OK.Enabled = keys.Length > 0;
                this.ath_bar_tagging_list_defaults();                
            }

            if (found_project)
            {
                Cpl_Net.DtaFilePointer.close(ref prj_fp);
            }
        }


        /// <summary>
        /// Rebuilds the bar controls from configuration. It sets the mode radio, lists the
        /// project's keys with the ACT_ORDER selection, and sets the sheet, machining and group
        /// options. m_defaults_is_running stays set for the whole run, so the events that its
        /// assignments raise do nothing.
        /// </summary>
        private void ath_bar_tagging_list_defaults()
        {
            m_defaults_is_running = true;

            String mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref mode);

            // A "*BUILD*"/"ACT" value of 0 counts as building. The object file is opened only when
            // an object is stored and ACT is not 0.
            int act = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            bool building = (act == 0);

            Cpl_Net.Ename obj = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj_fp = new Cpl_Net.DtaFilePointer();
            bool found_obj = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
            if (found_obj && !building)
            {
                obj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, obj);
            }

            // The project is derived from the stored object, not read from
            // "*BAR_TAGGING*"/"PROJECT" as in the action. It counts as found only when it is
            // non-null and both e0 and e1 are non-zero.
            Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(obj);

            Cpl_Net.DtaFilePointer prj_fp = new Cpl_Net.DtaFilePointer();
            bool found_project = (project != null && project.e0 != 0 && project.e1 !=0);
            if (found_project)
            {
                prj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, project);
            }

            bool group_include = false;
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING*", "GROUP_INCLUDE" }, ref group_include);

            bool group_only = false;
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING*", "GROUP_ONLY" }, ref group_only);


            // An unknown or empty MODE falls into the last branch and shows as POSITION.
            tagging_radio.Checked = false;
            summe_radio.Checked = false;
            position_radio.Checked = false;

            if (mode == "TAGGING")
            {
                tagging_radio.Checked = true;
            }
            else if (mode == "SUMME")
            {
                summe_radio.Checked = true;
            }
            else if (mode == "TAG_POSITIONS")
            {
                tag_positions_radio.Checked = true;
            }
            else
            {
                position_radio.Checked = true;
            }


            Boolean is_sheet = false;            
            String machining = "";

            if (found_project)
            {
                Object[] bar_keys = new Object[] { };

                if(mode == "TAGGING" || mode == "TAG_POSITIONS")
                {
                    prj_fp.dir(new Object[] { "TAG0", "BAR" }, ref bar_keys);
                }
                else
                {
                    Cpl_Net.DataItem prj_p = Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAG*", project });
                    if(prj_p != null) prj_p.getKeyList(ref bar_keys);
                }

                // ACT_ORDER holds the keys chosen last time. Only the keys that are still listed
                // are kept.
                String[] bar_labels1 = new String[] { };
                Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, ref bar_labels1);

                foreach (String key in bar_keys)
                {
                    Cpl_Net.DataItem prj_p = Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAG*", project });
                    object[] lk = new Object[] { };
                    if (prj_p != null) prj_p.getKeyList(ref lk);
                    if (!CplArray.Contains<object>(lk, key)) bar_keys = CplArray.Remove<object>(bar_keys, key);
                }
                
                // Example: with keys A, B, C and ACT_ORDER C, X, the key X is dropped and C stays,
                // so list index 2 is selected.
                foreach (String key in bar_labels1)
                {
                    if(!CplArray.Contains<object>(bar_keys, key)) bar_labels1 = CplArray.Remove<string>(bar_labels1, key);
                }

                // When no stored key is left, every listed key becomes the selection, so a fresh
                // list starts fully selected.
                if (bar_labels1.Length == 0)
                {
                    bar_labels1 = new String[bar_keys.Length];
                    if(bar_keys.Length > 0) bar_keys.CopyTo(bar_labels1, 0);
                }


                Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "IS_SHEET" }, ref is_sheet);
                Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*", "MACHINING" }, ref machining);
                
                int[] selected_bar_idxs = new int[] { };

                // The cleaned selection is written back, so after each refresh with a project,
                // ACT_ORDER names only listed keys.
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, bar_labels1);
                                
                // Maps each selected key to its list index. The indices follow ACT_ORDER order,
                // which does not matter to SetSelected.
                foreach (String key in bar_labels1)
				{
				    selected_bar_idxs = CplArray.Append<int>(selected_bar_idxs, CplArray.IndexOf<object>(bar_keys, key));
				}

				// Each line shows the key and its "LABEL" from "*BAR_TAG*". Lines are added in
				// bar_keys order, which is what makes list index i stand for bar_keys[i] in the
				// action.
				order_lst_lb.Items.Clear();
                foreach (String key in bar_keys)
				{

				    String label = "";
                    Cpl_Net.Main.cfgGet(new object[] { "*BAR_TAG*", project, key, "LABEL" }, ref label);
				    order_lst_lb.Items.Add(key + "\t" + label);
				}

                // This branch is taken whenever bar_keys is not empty, because the fallback above
                // fills the selection from every key. The else branch therefore means the project
                // has no bar keys at all.
                if (bar_labels1.Length > 0)
				{
					// Clears the old selection first, because SetSelected only adds lines.
					order_lst_lb.SelectedItems.Clear();
            		m_action_is_running = true;
                    foreach (int idx in selected_bar_idxs)
					{
                        order_lst_lb.SetSelected(idx, true);
					}
                    m_action_is_running = false;
					order_lst_lb.Enabled = true;
					btn_OK.Enabled = true;
					error_pb.Visible = false;
					msg_lbl.Visible = false;
				}
				else
				{
					order_lst_lb.Enabled = false;
					btn_OK.Enabled = false;
					error_pb.Visible = msg_lbl.Visible = true;
					msg_lbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_071", "Keine Artikel");
				}
            }
            else
            {
                // Without a project, the list is emptied and disabled, and "ATH_BUILD_072" reports
                // the missing project.
                order_lst_lb.Items.Clear();
                order_lst_lb.Enabled = false;
                btn_OK.Enabled = false;
                error_pb.Visible = msg_lbl.Visible = true;
                msg_lbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_072", "Kein Auftrag gewählt");
            }

            // Sheet and machining values are read only when a project is found. Otherwise is_sheet
            // stays false and machining stays empty, which shows as unchecked and saw.
            is_sheet_chk.Checked = is_sheet;
            baz_radio.Checked = ("BAZ" == machining);
            saw_radio.Checked = ("BAZ" != machining);

            // The group options are usable only when frontNamesMap returns a map; without one,
            // both are cleared and disabled. While GROUP_ONLY is set, the include box shows its
            // stored state but is disabled.
            if (Cpl_Net.Main.frontNamesMap() != null)
            {
                group_include_chk.Checked = group_include;
                group_only_chk.Checked = group_only;
                group_include_chk.Enabled = !group_only;
            }
            else
            {
                group_include_chk.Checked = false;
                group_only_chk.Checked = false;
                group_include_chk.Enabled = false;
                group_only_chk.Enabled = false;
            }




            // Closes the files opened above before the flag is cleared.
            if (found_obj)
            {
                Cpl_Net.DtaFilePointer.close(ref obj_fp);
            }

            if (found_project)
            {
                Cpl_Net.DtaFilePointer.close(ref prj_fp);
            }

            m_defaults_is_running = false;
        }

        #endregion

        #region PANEL

        /// <summary>
        /// Entry point for panels. It follows the bar pattern but has no machining default.
        /// </summary>
        public static Boolean ath_panel_tagging_list_menu()
        {
            BarTaggingListDlg dlg = new BarTaggingListDlg();
            dlg.m_obj_type = "PANEL";
            dlg.m_ret = 99;

            Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, null);

            String mode = "";
            if (!Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref mode))
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "POSITION");
            }

            dlg.ShowDialog();
            return (dlg.m_ret == 1);
        }

        /// <summary>
        /// Handles one panel event. Like the bar action, it rebuilds panel_keys first so that list
        /// indices map back to keys. The project comes from "*PANEL_TAGGING*"/"PROJECT". The key
        /// source also depends on whether "*PANEL_TAGGING*"/"ELEVATION" is stored. Sheet and
        /// machining keys are not handled here.
        /// </summary>
        private void ath_panel_tagging_list_action(String key)
        {
            if (m_defaults_is_running) return;

            Cpl_Net.Ename elev = new Cpl_Net.Ename();

            String mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref mode);

            Cpl_Net.Ename project = new Cpl_Net.Ename();
            bool found_project = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING*", "PROJECT" }, ref project);

            Cpl_Net.DtaFilePointer prj_fp = new Cpl_Net.DtaFilePointer();

            if (found_project)
            {
                prj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, project);
            }

            // A stored elevation makes the "*PANEL_TAG*" key list the source in every mode.
            // Without one, TAGGING and TAG_POSITIONS read the TAG0/PANEL directory instead.
            bool found_elev = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING*", "ELEVATION" }, ref elev);

            Object[] panel_keys = new Object[] { };

            if (found_project)
            {
                if (found_elev)
                {
                    Cpl_Net.DataItem elev_p = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAG*", project });
                    if (elev_p != null) elev_p.getKeyList(ref panel_keys);
                }
                else
                {
                    if (mode == "TAGGING" || mode == "TAG_POSITIONS")
                    {
                        prj_fp.dir(new object[] { "TAG0", "PANEL" }, ref panel_keys);
                    }
                    else
                    {
                        Cpl_Net.DataItem prj_p = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAG*", project });
                        if (prj_p != null) prj_p.getKeyList(ref panel_keys);
                    }
                }
            }

            // Applies the same filter as for bars: keys that are absent from "*PANEL_TAG*" for the
            // project are dropped.
            foreach (String panel_key in panel_keys)
            {
                Cpl_Net.DataItem prj_p = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAG*", project });
                object[] lk = new Object[] { };
                if (prj_p != null) prj_p.getKeyList(ref lk);
                if (!CplArray.Contains<object>(lk, panel_key)) panel_keys = CplArray.Remove<object>(panel_keys, panel_key);
            }

            if (key == "tagging")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "TAGGING");
                this.ath_panel_tagging_list_defaults();
            }

            if (key == "position")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "POSITION");
                this.ath_panel_tagging_list_defaults();
            }

            if (key == "summe")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "SUMME");
                this.ath_panel_tagging_list_defaults();
            }
            
            if (key == "tag_positions")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "TAG_POSITIONS");
                this.ath_panel_tagging_list_defaults();
            }

            if (key == "project")
            {
                project_tv.action();
                project_tv.defaults();

                this.ath_panel_tagging_list_defaults();
            }

            if (key == "group_include")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING*", "GROUP_INCLUDE" }, group_include_chk.Checked ? 1 : (object)null);
            }

            if (key == "group_only")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING*", "GROUP_ONLY" }, group_only_chk.Checked ? 1 : (object)null);
                this.ath_panel_tagging_list_defaults();
            }

            // Reverses the selection into ACT_ORDER the same way as for bars. Here OK is left for
            // defaults to enable or disable.
            if (key == "order_lst")
            {
                String[] keys = new String[] { };

                int[] idxs = new int[order_lst_lb.SelectedIndices.Count];
                order_lst_lb.SelectedIndices.CopyTo(idxs, 0);
                foreach (int idx in idxs) keys = CplArray.InsertAt<string>(keys, 0, (String)panel_keys[idx]);

                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, keys.Length == 0 ? null : keys);
                this.ath_panel_tagging_list_defaults();
            }

            if (found_project)
            {
                Cpl_Net.DtaFilePointer.close(ref prj_fp);
            }
        }

        /// <summary>
        /// Panel version of defaults. Panel keys come from "*PANEL_TAG*" for the project, except in
        /// TAGGING and TAG_POSITIONS modes without an elevation, where they come from TAG0/PANEL as
        /// in the action.
        /// </summary>
        private void ath_panel_tagging_list_defaults()
        {
            // Set for the whole run so that check box events raised below return early in the
            // action.
            m_defaults_is_running = true;

            String mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref mode);

            int act = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            bool building = (act == 0);

            Cpl_Net.Ename obj = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj_fp = new Cpl_Net.DtaFilePointer();
            bool found_obj = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
            if (found_obj && !building)
            {
                obj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, obj);
            }

            // As for bars, the project comes from the stored object, and it counts as found only
            // when e0 and e1 are non-zero.
            Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(obj);

            Cpl_Net.DtaFilePointer prj_fp = new Cpl_Net.DtaFilePointer();
            bool found_project = (project != null && project.e0 != 0 && project.e1 !=0);
            if (found_project)
            {
                prj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, project);
            }

            bool group_include = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING*", "GROUP_INCLUDE" }, ref group_include);

            bool group_only = false;
            Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING*", "GROUP_ONLY" }, ref group_only);


            tagging_radio.Checked = false;
            summe_radio.Checked = false;
            position_radio.Checked = false;

            if (mode == "TAGGING")
            {
                tagging_radio.Checked = true;
            }
            else if (mode == "SUMME")
            {
                summe_radio.Checked = true;
            }
            else if (mode == "TAG_POSITIONS")
            {
                tag_positions_radio.Checked = true;
            }
            else
            {
                position_radio.Checked = true;
            }

            if (found_project)
            {
                Object[] panel_keys = new Object[] { };

                Cpl_Net.DataItem prj_p = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAG*", project });
                Cpl_Net.Ename elev = new Cpl_Net.Ename();
                // The ELEVATION lookup always runs first. When an elevation is stored but there is
                // no "*PANEL_TAG*" entry, panel_keys stays empty.
                if (!Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING*", "ELEVATION" }, ref elev) && (mode == "TAGGING" || mode == "TAG_POSITIONS")) prj_fp.dir(new object[] { "TAG0", "PANEL" }, ref panel_keys);
                else if (prj_p != null) prj_p.getKeyList(ref panel_keys);

                String[] panel_labels = new String[] { };
                Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, ref panel_labels);

                // Drops keys without an entry under "*PANEL_TAG*", matching the filter in the
                // action so that indices line up.
                foreach (String key in panel_keys)
                {
                    Cpl_Net.DataItem tag_p = Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAG*", project });
                    object[] lk = new Object[] { };
                    if (tag_p != null) tag_p.getKeyList(ref lk);
                    if (!CplArray.Contains<object>(lk, key)) panel_keys = CplArray.Remove<object>(panel_keys, key);
                }

                // Stale ACT_ORDER keys are dropped. If none remain, every listed panel key is
                // selected.
                foreach (String key in panel_labels)
                {
                    if (!CplArray.Contains<object>(panel_keys, key)) panel_labels = CplArray.Remove<string>(panel_labels, key);
                }

                if (panel_labels.Length == 0)
                {
                    panel_labels = new String[panel_keys.Length];
                    if (panel_keys.Length > 0) panel_keys.CopyTo(panel_labels, 0);
                }


                int[] selected_panel_idxs = new int[] { };

                // Writes the cleaned selection back before the lines are rebuilt.
                Cpl_Net.Main.cfgSet(new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, panel_labels);
                foreach (String key in panel_labels)
                {
                    selected_panel_idxs = CplArray.Append<int>(selected_panel_idxs, CplArray.IndexOf<object>(panel_keys, key));
                }

                order_lst_lb.Items.Clear();
                foreach (String key in panel_keys)
                {

                    String label = "";
                    Cpl_Net.Main.cfgGet(new object[] { "*PANEL_TAG*", project, key, "LABEL" }, ref label);
                    order_lst_lb.Items.Add(key + "\t" + label);
                }

                // This branch is reached whenever panel_keys is not empty, because of the fallback
                // above.
                if (panel_labels.Length > 0)
                {
                    order_lst_lb.SelectedItems.Clear();
                    m_action_is_running = true;
                    foreach (int idx in selected_panel_idxs)
                    {
                        order_lst_lb.SetSelected(idx, true);
                    }
                    m_action_is_running = false;
                    order_lst_lb.Enabled = true;
                    btn_OK.Enabled = true;
                    error_pb.Visible = false;
                    msg_lbl.Visible = false;
                }
                else
                {
                    order_lst_lb.Enabled = false;
                    btn_OK.Enabled = false;
                    error_pb.Visible = msg_lbl.Visible = true;
                    msg_lbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_071", "Kein Artikel");
                }
            }
            else
            {
                order_lst_lb.Items.Clear();
                order_lst_lb.Enabled = false;
                btn_OK.Enabled = false;
                error_pb.Visible = msg_lbl.Visible = true;
                msg_lbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_072", "Kein Auftrag gewählt");
            }

            // Group options follow the same rules as for bars, but they are read from the
            // "*PANEL_TAGGING*" section.
            if (Cpl_Net.Main.frontNamesMap() != null)
            {
                group_include_chk.Checked = group_include;
                group_only_chk.Checked = group_only;
                group_include_chk.Enabled = !group_only;
            }
            else
            {
                group_include_chk.Checked = false;
                group_only_chk.Checked = false;
                group_include_chk.Enabled = false;
                group_only_chk.Enabled = false;
            }


            if (found_obj)
            {
                Cpl_Net.DtaFilePointer.close(ref obj_fp);
            }

            if (found_project)
            {
                Cpl_Net.DtaFilePointer.close(ref prj_fp);
            }

            m_defaults_is_running = false;

        }

        #endregion

        #region FRONT

        /// <summary>
        /// Entry point for fronts. It clears ACT_ORDER and defaults MODE to "POSITION" when it is
        /// unset.
        /// </summary>
        public static bool ath_front_list_menu()
        {

            BarTaggingListDlg dlg = new BarTaggingListDlg();
            dlg.m_obj_type = "FRONT";
            dlg.m_ret = 99;

            Cpl_Net.Main.cfgSet(new object[] { "*FRONT_TAGGING_LIST*", "ACT_ORDER" }, null);

            String mode = "";
            if (!Cpl_Net.Main.cfgGet(new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, ref mode))
            {
                Cpl_Net.Main.cfgSet(new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, "POSITION");
            }

            dlg.ShowDialog();
            return (dlg.m_ret == 1);
        }

        /// <summary>
        /// Handles one front event. The project comes from "*TAGGING*"/"PROJECT", which
        /// ath_front_list_defaults writes on every refresh. Only TAGGING reads the TAG0/FRONT
        /// directory. Unlike bars and panels, keys are not filtered against the tag entry; only the
        /// key "" is taken out of the "*FRONT_TAG*" list.
        /// </summary>
        private void ath_front_list_action(String key)
        {

            if (m_defaults_is_running) return;

            String mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, ref mode);

            Cpl_Net.Ename project = new Cpl_Net.Ename();
            bool found_project = Cpl_Net.Main.cfgGet(new object[] { "*TAGGING*", "PROJECT" }, ref project);

            Cpl_Net.DtaFilePointer prj_fp = new Cpl_Net.DtaFilePointer();

            if (found_project)
            {
                prj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, project);
            }

            Object[] front_keys = new Object[] { };

            if (found_project)
            {
                if (mode == "TAGGING")
                {
                    prj_fp.dir(new object[] { "TAG0", "FRONT" }, ref front_keys);
                }
                else
                {
                    Cpl_Net.DataItem prj_p = Cpl_Net.Main.cfgGet(new object[] { "*FRONT_TAG*", project });
                    // The key "" is removed here and in the defaults alike, so the two key lists
                    // keep the same indices.
                    if (prj_p != null && prj_p.getKeyList(ref front_keys))
                    {
                        front_keys = CplArray.Remove<object>(front_keys, "");
                    }
                }
            }

            if (key == "tagging")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, "TAGGING");
                this.ath_front_list_defaults();
            }

            if (key == "position")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, "POSITION");
                this.ath_front_list_defaults();
            }

            if (key == "summe")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, "SUMME");
                this.ath_front_list_defaults();
            }

            if (key == "tag_positions")
            {
                // Fronts have no Kennung-Position mode; the refresh restores the radio of the stored mode.
                this.ath_front_list_defaults();
            }

            if (key == "project")
            {
                project_tv.action();
                project_tv.defaults();

                this.ath_front_list_defaults();
            }

            // Both group settings are stored, although the front defaults keeps both boxes
            // disabled.
            if (key == "group_include")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*FRONT_TAGGING*", "GROUP_INCLUDE" }, group_include_chk.Checked ? 1 : (object)null);
            }

            if (key == "group_only")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*FRONT_TAGGING*", "GROUP_ONLY" }, group_only_chk.Checked ? 1 : (object)null);
                this.ath_front_list_defaults();
            }

            if (key == "order_lst")
            {
                String[] keys = new String[] { };

                int[] idxs = new int[order_lst_lb.SelectedIndices.Count];
                order_lst_lb.SelectedIndices.CopyTo(idxs, 0);
                // Reverses the selected keys into ACT_ORDER, as for bars.
                foreach (int idx in idxs) keys = CplArray.InsertAt<string>(keys, 0, (String)front_keys[idx]);

                Cpl_Net.Main.cfgSet(new object[] { "*FRONT_TAGGING_LIST*", "ACT_ORDER" }, keys.Length == 0 ? null : keys);
                this.ath_front_list_defaults();
            }

            if (found_project)
            {
                Cpl_Net.DtaFilePointer.close(ref prj_fp);
            }
        }

        private void ath_front_list_defaults()
        {
            // Blocks the action while this method changes controls.
            m_defaults_is_running = true;

            String mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, ref mode);

            int act = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            bool building = (act == 0);

            Cpl_Net.Ename obj = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj_fp = new Cpl_Net.DtaFilePointer();
            bool found_obj = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
            if (found_obj && !building)
            {
                obj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, obj);
            }

            Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(obj);

            Cpl_Net.DtaFilePointer prj_fp = new Cpl_Net.DtaFilePointer();
            bool found_project = (project != null && project.e0 != 0 && project.e1 !=0);
            if (found_project)
            {
                prj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, project);
            }

            // Publishes the project and object on every refresh, whether or not a project was
            // found. The front and element actions read them back from here.
            Cpl_Net.Main.cfgSet(new object[] { "*TAGGING*", "PROJECT" }, project);
            Cpl_Net.Main.cfgSet(new object[] { "*TAGGING*", "LOT" }, obj);

            tagging_radio.Checked = false;
            summe_radio.Checked = false;
            position_radio.Checked = false;

            // Fronts have no TAG_POSITIONS branch, so that mode shows as POSITION.
            if (mode == "TAGGING")
            {
                tagging_radio.Checked = true;
            }
            else if (mode == "SUMME")
            {
                summe_radio.Checked = true;
            }
            else
            {
                position_radio.Checked = true;
            }

            if (found_project)
            {
                Object[] front_keys = new Object[] { };

                // Modes other than TAGGING read the "*FRONT_TAG*" key list without its "" key.
                // TAGGING reads the TAG0/FRONT directory.
                if (mode != "TAGGING")
                {
                    Cpl_Net.DataItem prj_p = Cpl_Net.Main.cfgGet(new object[] { "*FRONT_TAG*", project });
                    if (prj_p != null && prj_p.getKeyList(ref front_keys))
                    {
                        front_keys = CplArray.Remove<object>(front_keys, "");
                    }
                }
                else
                {
                    prj_fp.dir(new Object[] { "TAG0", "FRONT" }, ref front_keys);
                }

                String[] front_labels = new String[] { };
                Cpl_Net.Main.cfgGet(new object[] { "*FRONT_TAGGING_LIST*", "ACT_ORDER" }, ref front_labels);

                // Keeps only stored keys that are still listed. With none left, every front key is
                // selected.
                foreach (String key in front_labels)
                {
                    if (!CplArray.Contains<object>(front_keys, key)) front_labels = CplArray.Remove<string>(front_labels, key);
                }

                if (front_labels.Length == 0)
                {
                    front_labels = new String[front_keys.Length];
                    if(front_keys.Length > 0) front_keys.CopyTo(front_labels, 0);
                }

                int[] selected_front_idxs = new int[] { };

                Cpl_Net.Main.cfgSet(new object[] { "*FRONT_TAGGING_LIST*", "ACT_ORDER" }, front_labels);
                foreach (String key in front_labels)
                {
                    selected_front_idxs = CplArray.Append<int>(selected_front_idxs, CplArray.IndexOf<object>(front_keys, key));
                }

                order_lst_lb.Items.Clear();
                foreach (String key in front_keys)
                {

                    String label = "";
                    Cpl_Net.Main.cfgGet(new object[] { "*FRONT_TAG*", project, key, "LABEL" }, ref label);
                    order_lst_lb.Items.Add(key + "\t" + label);
                }

                // This branch is reached whenever front_keys is not empty, because of the fallback
                // above.
                if (front_labels.Length > 0)
                {
                    order_lst_lb.SelectedItems.Clear();
            		m_action_is_running = true;
                    foreach (int idx in selected_front_idxs)
                    {
                        order_lst_lb.SetSelected(idx, true);
                    }
                    m_action_is_running = false;
                    order_lst_lb.Enabled = true;
                    btn_OK.Enabled = true;
                    error_pb.Visible = false;
                    msg_lbl.Visible = false;
                }
                else
                {
                    order_lst_lb.Enabled = false;
                    btn_OK.Enabled = false;
                    error_pb.Visible = msg_lbl.Visible = true;
                    msg_lbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_071", "Kein Artikel");
                }
            }
            else
            {
                order_lst_lb.Items.Clear();
                order_lst_lb.Enabled = false;
                btn_OK.Enabled = false;
                error_pb.Visible = msg_lbl.Visible = true;
                msg_lbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_072", "Kein Auftrag gewählt");
            }

            // For fronts, the group boxes are always disabled and their checked state is left as
            // it was.
            group_include_chk.Enabled = false;
            group_only_chk.Enabled = false;

            if (found_obj)
            {
                Cpl_Net.DtaFilePointer.close(ref obj_fp);
            }

            if (found_project)
            {
                Cpl_Net.DtaFilePointer.close(ref prj_fp);
            }

            m_defaults_is_running = false;
        }

        #endregion

        #region ELEM

        /// <summary>
        /// Entry point for element lists. It seeds ACT_ORDER and MODE the same way as the other
        /// kinds.
        /// </summary>
        public static bool ath_elem_list_menu()
        {

            BarTaggingListDlg dlg = new BarTaggingListDlg();
            dlg.m_obj_type = "ELEM";
            dlg.m_ret = 99;

            Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING_LIST*", "ACT_ORDER" }, null);

            String mode = "";
            if (!Cpl_Net.Main.cfgGet(new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, ref mode))
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "POSITION");
            }

            dlg.ShowDialog();
            return (dlg.m_ret == 1);
        }

        /// <summary>
        /// Handles one element event. The project comes from "*TAGGING*"/"PROJECT", which
        /// ath_elem_list_defaults writes. TAGGING reads the TAG0/ELEM directory, and every other
        /// mode reads "*ELEM_TAG*", with no further filtering.
        /// </summary>
        private void ath_elem_list_action(String key)
        {

            if (m_defaults_is_running) return;

            String mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, ref mode);

            Cpl_Net.Ename project = new Cpl_Net.Ename();
            bool found_project = Cpl_Net.Main.cfgGet(new object[] { "*TAGGING*", "PROJECT" }, ref project);

            Cpl_Net.DtaFilePointer prj_fp = new Cpl_Net.DtaFilePointer();

            if (found_project)
            {
                prj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, project);
            }

            Object[] elem_keys = new Object[] { };

            if (found_project)
            {
                if (mode == "TAGGING")
                {
                    prj_fp.dir(new object[] { "TAG0", "ELEM" }, ref elem_keys);
                }
                else
                {
                    Cpl_Net.DataItem prj_p = Cpl_Net.Main.cfgGet(new object[] { "*ELEM_TAG*", project });
                    if (prj_p != null) prj_p.getKeyList(ref elem_keys);
                }
            }

            if (key == "tagging")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "TAGGING");
                this.ath_elem_list_defaults();
            }

            if (key == "position")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "POSITION");
                this.ath_elem_list_defaults();
            }

            if (key == "summe")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "SUMME");
                this.ath_elem_list_defaults();
            }
            
            if (key == "tag_positions")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "TAG_POSITIONS");
                this.ath_elem_list_defaults();
            }

            if (key == "project")
            {
                project_tv.action();
                project_tv.defaults();

                this.ath_elem_list_defaults();
            }

            if (key == "group_include")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING*", "GROUP_INCLUDE" }, group_include_chk.Checked ? 1 : (object)null);
            }

            if (key == "group_only")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING*", "GROUP_ONLY" }, group_only_chk.Checked ? 1 : (object)null);
                this.ath_elem_list_defaults();
            }

            if (key == "order_lst")
            {
                String[] keys = new String[] { };

                int[] idxs = new int[order_lst_lb.SelectedIndices.Count];
                order_lst_lb.SelectedIndices.CopyTo(idxs, 0);
                // Reverses the selected keys into ACT_ORDER; list index i is taken as
                // elem_keys[i].
                foreach (int idx in idxs) keys = CplArray.InsertAt<string>(keys, 0, (String)elem_keys[idx]);

                Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING_LIST*", "ACT_ORDER" }, keys.Length == 0 ? null : keys);
                this.ath_elem_list_defaults();
            }

            if (found_project)
            {
                Cpl_Net.DtaFilePointer.close(ref prj_fp);
            }
        }

        private void ath_elem_list_defaults()
        {
            // Keeps check box events raised during the refresh from running the action.
            m_defaults_is_running = true;

            String mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, ref mode);

            int act = 0;
            Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            bool building = (act == 0);

            Cpl_Net.Ename obj = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer obj_fp = new Cpl_Net.DtaFilePointer();
            bool found_obj = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
            if (found_obj && !building)
            {
                obj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, obj);
            }

            Cpl_Net.Ename project = Cpl_Net.Main.buildObjProject(obj);

            Cpl_Net.DtaFilePointer prj_fp = new Cpl_Net.DtaFilePointer();
            bool found_project = (project != null && project.e0 != 0 && project.e1 !=0);
            if (found_project)
            {
                prj_fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.CPL_OBJ, Cpl_Net.DtaFilePointer.kReadWrite, project);
            }

            bool group_include = false;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM_TAGGING*", "GROUP_INCLUDE" }, ref group_include);

            bool group_only = false;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM_TAGGING*", "GROUP_ONLY" }, ref group_only);

            // Publishes the project and object for the element action, as the front defaults does.
            Cpl_Net.Main.cfgSet(new object[] { "*TAGGING*", "PROJECT" }, project);
            Cpl_Net.Main.cfgSet(new object[] { "*TAGGING*", "LOT" }, obj);

            tagging_radio.Checked = false;
            summe_radio.Checked = false;
            position_radio.Checked = false;

            if (mode == "TAGGING")
            {
                tagging_radio.Checked = true;
            }
            else if (mode == "SUMME")
            {
                summe_radio.Checked = true;
            }
            else if (mode == "TAG_POSITIONS")
            {
                tag_positions_radio.Checked = true;
            }
            else
            {
                position_radio.Checked = true;
            }

            if (found_project)
            {
                Object[] elem_keys = new String[] { };

                Cpl_Net.DataItem prj_p = Cpl_Net.Main.cfgGet(new object[] { "*ELEM_TAG*", project });

                // In TAGGING mode the keys depend on the "*ELEM_TAG*" entry. If its key list holds
                // "", the TAG0/ELEM keys are passed together with "" through cpl.lst_cons_uniq. If
                // it does not, TAG0/ELEM alone is used. Without an "*ELEM_TAG*" entry, the list
                // stays empty even in TAGGING mode.
                if (mode == "TAGGING")
                {
                    if (prj_p != null)
                    {
                        prj_p.getKeyList(ref elem_keys);
                        if (CplArray.Contains<object>(elem_keys, ""))
                        {
                            prj_fp.dir(new Object[] { "TAG0", "ELEM" }, ref elem_keys);
                            elem_keys = cpl.lst_cons_uniq("", (string[])elem_keys);
                        }
                        else
                        {
                            elem_keys = new Object[] { };
                            prj_fp.dir(new Object[] { "TAG0", "ELEM" }, ref elem_keys);
                        }
                    }
                }
                else
                {
                    // In the other modes, the "*ELEM_TAG*" key list is used as it is, including
                    // any "" key.
                    if (prj_p != null) prj_p.getKeyList(ref elem_keys);
                }

                String[] elem_labels = new String[] { };
                Cpl_Net.Main.cfgGet(new object[] { "*ELEM_TAGGING_LIST*", "ACT_ORDER" }, ref elem_labels);

                // Stale ACT_ORDER keys are dropped. If none remain, every listed element key is
                // selected.
                foreach (String key in elem_labels)
                {
                    if (!CplArray.Contains<object>(elem_keys, key)) elem_labels = CplArray.Remove<string>(elem_labels, key);
                }

                if (elem_labels.Length == 0)
                {
                    elem_labels = new String[elem_keys.Length];
                    if (elem_keys.Length > 0) elem_keys.CopyTo(elem_labels, 0);
                }

                int[] selected_elem_idxs = new int[] { };

                Cpl_Net.Main.cfgSet(new object[] { "*ELEM_TAGGING_LIST*", "ACT_ORDER" }, elem_labels);
                foreach (String key in elem_labels)
                {
                    selected_elem_idxs = CplArray.Append<int>(selected_elem_idxs, CplArray.IndexOf<object>(elem_keys, key));
                }

                order_lst_lb.Items.Clear();
                foreach (String key in elem_keys)
                {

                    String label = "";
                    Cpl_Net.Main.cfgGet(new object[] { "*ELEM_TAG*", project, key, "LABEL" }, ref label);
                    order_lst_lb.Items.Add(key + "\t" + label);
                }

                // This branch is reached whenever elem_keys is not empty, because of the fallback
                // above.
                if (elem_labels.Length > 0)
                {
                    order_lst_lb.SelectedItems.Clear();
            		m_action_is_running = true;
                    foreach (int idx in selected_elem_idxs)
                    {
                        order_lst_lb.SetSelected(idx, true);
                    }
                    m_action_is_running = false;
                    order_lst_lb.Enabled = true;
                    btn_OK.Enabled = true;
                    error_pb.Visible = false;
                    msg_lbl.Visible = false;
                }
                else
                {
                    order_lst_lb.Enabled = false;
                    btn_OK.Enabled = false;
                    error_pb.Visible = msg_lbl.Visible = true;
                    msg_lbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_071", "Keine Artikel");
                }
            }
            else
            {
                order_lst_lb.Items.Clear();
                order_lst_lb.Enabled = false;
                btn_OK.Enabled = false;
                error_pb.Visible = msg_lbl.Visible = true;
                msg_lbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_072", "Kein Auftrag gewählt");
            }

            // Group options follow the same rules as for bars, read from the "*ELEM_TAGGING*"
            // section.
            if (Cpl_Net.Main.frontNamesMap() != null)
            {
                group_include_chk.Checked = group_include;
                group_only_chk.Checked = group_only;
                group_include_chk.Enabled = !group_only;
            }
            else
            {
                group_include_chk.Checked = false;
                group_only_chk.Checked = false;
                group_include_chk.Enabled = false;
                group_only_chk.Enabled = false;
            }


            if (found_obj)
            {
                Cpl_Net.DtaFilePointer.close(ref obj_fp);
            }

            if (found_project)
            {
                Cpl_Net.DtaFilePointer.close(ref prj_fp);
            }

            // Cleared last, after both files are closed, so later control events reach the action
            // again.
            m_defaults_is_running = false;
        }

        #endregion
    }
}
