namespace SolriNia.Dialoge {
    partial class PanelWorkshopDlg {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelWorkshopDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.radio_sr = new System.Windows.Forms.RadioButton();
            this.radio_sw = new System.Windows.Forms.RadioButton();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.chk_is_rot = new System.Windows.Forms.CheckBox();
            this.lbl7 = new System.Windows.Forms.Label();
            this.chk_outl = new System.Windows.Forms.CheckBox();
            this.chk_sheet_only = new System.Windows.Forms.CheckBox();
            this.chk_sheet = new System.Windows.Forms.CheckBox();
            this.chk_eval = new System.Windows.Forms.CheckBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.error_tagging_pb = new System.Windows.Forms.PictureBox();
            this.error_tagging_lbl = new SolriNia.Controls.CplScrollLabel();
            this.athFlowLayoutForPopup1 = new SolriNia.Controls.CplFlowLayoutForPopup();
            this.athModalPopup_Check1 = new SolriNia.Controls.CplModalPopup_Check();
            this.gb14 = new System.Windows.Forms.GroupBox();
            this.chk_MO = new System.Windows.Forms.CheckBox();
            this.lbl_dimscale = new System.Windows.Forms.Label();
            this.chk_annoscale = new System.Windows.Forms.CheckBox();
            this.pb_annosymbol = new System.Windows.Forms.PictureBox();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.chk_RE = new System.Windows.Forms.CheckBox();
            this.chk_LE = new System.Windows.Forms.CheckBox();
            this.chk_CP = new System.Windows.Forms.CheckBox();
            this.chk_BU = new System.Windows.Forms.CheckBox();
            this.chk_RA = new System.Windows.Forms.CheckBox();
            this.chk_WI = new System.Windows.Forms.CheckBox();
            this.chk_KM = new System.Windows.Forms.CheckBox();
            this.chk_GM = new System.Windows.Forms.CheckBox();
            this.lbl_layer = new System.Windows.Forms.Label();
            this.pb_color = new System.Windows.Forms.PictureBox();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl_heff = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl_dimstyle = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.athModalPopup_Check2 = new SolriNia.Controls.CplModalPopup_Check();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.lbl_dimscale2 = new System.Windows.Forms.Label();
            this.chk_annoscale2 = new System.Windows.Forms.CheckBox();
            this.pb_annosymbol2 = new System.Windows.Forms.PictureBox();
            this.btn_format = new System.Windows.Forms.Button();
            this.lbl_layer2 = new System.Windows.Forms.Label();
            this.pb_color2 = new System.Windows.Forms.PictureBox();
            this.lbl6 = new System.Windows.Forms.Label();
            this.lbl_heff2 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.lbl_dimstyle2 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.pb_sym_img = new SolriNia.Controls.CplDisplayImage();
            this.cb_sym_lst = new System.Windows.Forms.ComboBox();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.chk_is_ext = new System.Windows.Forms.CheckBox();
            this.chk_is_name = new System.Windows.Forms.CheckBox();
            this.chk_is_label = new System.Windows.Forms.CheckBox();
            this.chk_is_order = new System.Windows.Forms.CheckBox();
            this.chk_is_pos = new System.Windows.Forms.CheckBox();
            this.chk_is_anr = new System.Windows.Forms.CheckBox();
            this.athModalPopup1 = new SolriNia.Controls.CplModalPopup();
            this.tb_page = new SolriNia.Controls.cplTextBox();
            this.lbl_page = new System.Windows.Forms.Label();
            this.gb13 = new System.Windows.Forms.GroupBox();
            this.btn_files = new System.Windows.Forms.Button();
            this.tb_prefix = new SolriNia.Controls.cplTextBox();
            this.btn_path_get = new System.Windows.Forms.Button();
            this.lbl_prefix = new System.Windows.Forms.Label();
            this.lbl_path = new SolriNia.Controls.CplScrollLabel();
            this.btn_att_attach = new System.Windows.Forms.Button();
            this.gb12 = new System.Windows.Forms.GroupBox();
            this.cb_scales = new System.Windows.Forms.ComboBox();
            this.radio_fix = new System.Windows.Forms.RadioButton();
            this.radio_fit = new System.Windows.Forms.RadioButton();
            this.gb11 = new System.Windows.Forms.GroupBox();
            this.cb_layout = new System.Windows.Forms.ComboBox();
            this.gb10 = new System.Windows.Forms.GroupBox();
            this.lbl_dwt_path = new SolriNia.Controls.CplScrollLabel();
            this.cb_dwt = new System.Windows.Forms.ComboBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.radio_wblock = new System.Windows.Forms.RadioButton();
            this.radio_ucs = new System.Windows.Forms.RadioButton();
            this.radio_wcs = new System.Windows.Forms.RadioButton();
            this.InternalGroupBox = new System.Windows.Forms.GroupBox();
            this.InternalCheckBox = new System.Windows.Forms.CheckBox();
            this.InternalButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbl_tag_pos = new System.Windows.Forms.Label();
            this.lb_tag_pos = new System.Windows.Forms.ListBox();
            this.tagging_radio = new System.Windows.Forms.RadioButton();
            this.position_radio = new System.Windows.Forms.RadioButton();
            this.error_pb = new System.Windows.Forms.PictureBox();
            this.lb_bt_lst = new System.Windows.Forms.ListBox();
            this.lbl_parts = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_tagging_pb)).BeginInit();
            this.athFlowLayoutForPopup1.SuspendLayout();
            this.athModalPopup_Check1.InternalGroupBox.SuspendLayout();
            this.athModalPopup_Check1.SuspendLayout();
            this.gb14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol)).BeginInit();
            this.gb7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color)).BeginInit();
            this.athModalPopup_Check2.InternalGroupBox.SuspendLayout();
            this.athModalPopup_Check2.SuspendLayout();
            this.gb9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_sym_img)).BeginInit();
            this.gb8.SuspendLayout();
            this.athModalPopup1.InternalGroupBox.SuspendLayout();
            this.athModalPopup1.SuspendLayout();
            this.gb13.SuspendLayout();
            this.gb12.SuspendLayout();
            this.gb11.SuspendLayout();
            this.gb10.SuspendLayout();
            this.gb6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(544, 609);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.radio_sr);
            this.gb1.Controls.Add(this.radio_sw);
            this.gb1.Location = new System.Drawing.Point(12, 222);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(410, 68);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Ansicht";
            // 
            // radio_sr
            // 
            this.radio_sr.AutoSize = true;
            this.radio_sr.Location = new System.Drawing.Point(16, 43);
            this.radio_sr.Name = "radio_sr";
            this.radio_sr.Size = new System.Drawing.Size(75, 17);
            this.radio_sr.TabIndex = 2;
            this.radio_sr.TabStop = true;
            this.radio_sr.Text = "Raumseite";
            this.radio_sr.UseVisualStyleBackColor = true;
            this.radio_sr.Click += new System.EventHandler(this.radio_sr_Click);
            // 
            // radio_sw
            // 
            this.radio_sw.AutoSize = true;
            this.radio_sw.Location = new System.Drawing.Point(16, 20);
            this.radio_sw.Name = "radio_sw";
            this.radio_sw.Size = new System.Drawing.Size(79, 17);
            this.radio_sw.TabIndex = 1;
            this.radio_sw.TabStop = true;
            this.radio_sw.Text = "Wetterseite";
            this.radio_sw.UseVisualStyleBackColor = true;
            this.radio_sw.Click += new System.EventHandler(this.radio_sw_Click);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.chk_is_rot);
            this.gb2.Controls.Add(this.lbl7);
            this.gb2.Controls.Add(this.chk_outl);
            this.gb2.Controls.Add(this.chk_sheet_only);
            this.gb2.Controls.Add(this.chk_sheet);
            this.gb2.Controls.Add(this.chk_eval);
            this.gb2.Location = new System.Drawing.Point(12, 299);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(410, 169);
            this.gb2.TabIndex = 2;
            this.gb2.TabStop = false;
            this.gb2.Text = "Erzeugen";
            // 
            // chk_is_rot
            // 
            this.chk_is_rot.AutoSize = true;
            this.chk_is_rot.Location = new System.Drawing.Point(16, 40);
            this.chk_is_rot.Name = "chk_is_rot";
            this.chk_is_rot.Size = new System.Drawing.Size(105, 17);
            this.chk_is_rot.TabIndex = 5;
            this.chk_is_rot.Text = "Konturen drehen";
            this.chk_is_rot.UseVisualStyleBackColor = true;
            this.chk_is_rot.CheckedChanged += new System.EventHandler(this.chk_is_rot_CheckedChanged);
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(13, 77);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(72, 13);
            this.lbl7.TabIndex = 1;
            this.lbl7.Text = "Kastenpaneel";
            // 
            // chk_outl
            // 
            this.chk_outl.AutoSize = true;
            this.chk_outl.Location = new System.Drawing.Point(16, 143);
            this.chk_outl.Name = "chk_outl";
            this.chk_outl.Size = new System.Drawing.Size(116, 17);
            this.chk_outl.TabIndex = 4;
            this.chk_outl.Text = "Fertigmaß einfügen";
            this.chk_outl.UseVisualStyleBackColor = true;
            this.chk_outl.CheckedChanged += new System.EventHandler(this.chk_outl_CheckedChanged);
            // 
            // chk_sheet_only
            // 
            this.chk_sheet_only.AutoSize = true;
            this.chk_sheet_only.Location = new System.Drawing.Point(16, 120);
            this.chk_sheet_only.Name = "chk_sheet_only";
            this.chk_sheet_only.Size = new System.Drawing.Size(150, 17);
            this.chk_sheet_only.TabIndex = 3;
            this.chk_sheet_only.Text = "nur Kantbleche auswerten";
            this.chk_sheet_only.UseVisualStyleBackColor = true;
            this.chk_sheet_only.CheckedChanged += new System.EventHandler(this.chk_sheet_only_CheckedChanged);
            // 
            // chk_sheet
            // 
            this.chk_sheet.AutoSize = true;
            this.chk_sheet.Location = new System.Drawing.Point(16, 97);
            this.chk_sheet.Name = "chk_sheet";
            this.chk_sheet.Size = new System.Drawing.Size(110, 17);
            this.chk_sheet.TabIndex = 2;
            this.chk_sheet.Text = "Bleche abwickeln";
            this.chk_sheet.UseVisualStyleBackColor = true;
            this.chk_sheet.CheckedChanged += new System.EventHandler(this.chk_sheet_CheckedChanged);
            // 
            // chk_eval
            // 
            this.chk_eval.AutoSize = true;
            this.chk_eval.Location = new System.Drawing.Point(16, 19);
            this.chk_eval.Name = "chk_eval";
            this.chk_eval.Size = new System.Drawing.Size(162, 17);
            this.chk_eval.TabIndex = 0;
            this.chk_eval.Text = "Schichten einzeln auswerten";
            this.chk_eval.UseVisualStyleBackColor = true;
            this.chk_eval.CheckedChanged += new System.EventHandler(this.chk_eval_CheckedChanged);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.error_tagging_pb);
            this.gb5.Controls.Add(this.error_tagging_lbl);
            this.gb5.Controls.Add(this.athFlowLayoutForPopup1);
            this.gb5.Controls.Add(this.gb6);
            this.gb5.Location = new System.Drawing.Point(428, 12);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(346, 585);
            this.gb5.TabIndex = 4;
            this.gb5.TabStop = false;
            this.gb5.Text = "Ausgabe";
            // 
            // error_tagging_pb
            // 
            this.error_tagging_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.error_tagging_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_tagging_pb.Image = global::SolriNia.Properties.Resources.attention;
            this.error_tagging_pb.Location = new System.Drawing.Point(12, 565);
            this.error_tagging_pb.Name = "error_tagging_pb";
            this.error_tagging_pb.Size = new System.Drawing.Size(14, 14);
            this.error_tagging_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_tagging_pb.TabIndex = 48;
            this.error_tagging_pb.TabStop = false;
            this.error_tagging_pb.Visible = false;
            // 
            // error_tagging_lbl
            // 
            this.error_tagging_lbl.BackColor = System.Drawing.SystemColors.Control;
            this.error_tagging_lbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.error_tagging_lbl.Location = new System.Drawing.Point(31, 566);
            this.error_tagging_lbl.Name = "error_tagging_lbl";
            this.error_tagging_lbl.ReadOnly = true;
            this.error_tagging_lbl.Size = new System.Drawing.Size(309, 13);
            this.error_tagging_lbl.TabIndex = 47;
            this.error_tagging_lbl.Text = "error";
            this.error_tagging_lbl.Visible = false;
            // 
            // athFlowLayoutForPopup1
            // 
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check1);
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check2);
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup1);
            this.athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.athFlowLayoutForPopup1.Location = new System.Drawing.Point(9, 76);
            this.athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
            this.athFlowLayoutForPopup1.Size = new System.Drawing.Size(331, 484);
            this.athFlowLayoutForPopup1.TabIndex = 1;
            // 
            // athModalPopup_Check1
            // 
            this.athModalPopup_Check1.AutoSize = true;
            this.athModalPopup_Check1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup_Check1.BackColor = System.Drawing.Color.Transparent;
            // 
            // athModalPopup_Check1.InternalButton
            // 
            this.athModalPopup_Check1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check1.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup_Check1.InternalButton.Image")));
            this.athModalPopup_Check1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup_Check1.InternalButton.Location = new System.Drawing.Point(24, 0);
            this.athModalPopup_Check1.InternalButton.Name = "InternalButton";
            this.athModalPopup_Check1.InternalButton.Size = new System.Drawing.Size(289, 23);
            this.athModalPopup_Check1.InternalButton.TabIndex = 0;
            this.athModalPopup_Check1.InternalButton.Tag = "btn_dimension";
            this.athModalPopup_Check1.InternalButton.Text = "Bemaßung";
            this.athModalPopup_Check1.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup_Check1.InternalButton.Click += new System.EventHandler(this.athModalPopup_Check1_InternalButton_Click);
            // 
            // athModalPopup_Check1.InternalCheckBox
            // 
            this.athModalPopup_Check1.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            this.athModalPopup_Check1.InternalCheckBox.Name = "InternalCheckBox";
            this.athModalPopup_Check1.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            this.athModalPopup_Check1.InternalCheckBox.TabIndex = 2;
            this.athModalPopup_Check1.InternalCheckBox.Tag = "mode2";
            this.athModalPopup_Check1.InternalCheckBox.UseVisualStyleBackColor = true;
            this.athModalPopup_Check1.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup_Check1_InternalCheckBox_CheckedChanged);
            // 
            // athModalPopup_Check1.InternalGroupBox
            // 
            this.athModalPopup_Check1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.gb14);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_dimscale);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.chk_annoscale);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.pb_annosymbol);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.gb7);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_layer);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.pb_color);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl3);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_heff);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl2);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_dimstyle);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl1);
            this.athModalPopup_Check1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup_Check1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup_Check1.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup_Check1.InternalGroupBox.Size = new System.Drawing.Size(310, 350);
            this.athModalPopup_Check1.InternalGroupBox.TabIndex = 1;
            this.athModalPopup_Check1.InternalGroupBox.TabStop = false;
            this.athModalPopup_Check1.InternalGroupBox.Visible = false;
            this.athModalPopup_Check1.Location = new System.Drawing.Point(3, 3);
            this.athModalPopup_Check1.Name = "athModalPopup_Check1";
            this.athModalPopup_Check1.Size = new System.Drawing.Size(317, 379);
            this.athModalPopup_Check1.TabIndex = 0;
            // 
            // gb14
            // 
            this.gb14.Controls.Add(this.chk_MO);
            this.gb14.Location = new System.Drawing.Point(153, 112);
            this.gb14.Name = "gb14";
            this.gb14.Size = new System.Drawing.Size(146, 228);
            this.gb14.TabIndex = 37;
            this.gb14.TabStop = false;
            this.gb14.Text = "Optional";
            // 
            // chk_MO
            // 
            this.chk_MO.AutoSize = true;
            this.chk_MO.Location = new System.Drawing.Point(6, 19);
            this.chk_MO.Name = "chk_MO";
            this.chk_MO.Size = new System.Drawing.Size(107, 17);
            this.chk_MO.TabIndex = 1;
            this.chk_MO.Text = "Modellbemaßung";
            this.chk_MO.UseVisualStyleBackColor = true;
            this.chk_MO.CheckedChanged += new System.EventHandler(this.chk_MO_CheckedChanged);
            // 
            // lbl_dimscale
            // 
            this.lbl_dimscale.AutoSize = true;
            this.lbl_dimscale.Location = new System.Drawing.Point(142, 43);
            this.lbl_dimscale.Name = "lbl_dimscale";
            this.lbl_dimscale.Size = new System.Drawing.Size(22, 13);
            this.lbl_dimscale.TabIndex = 3;
            this.lbl_dimscale.Text = "1.0";
            // 
            // chk_annoscale
            // 
            this.chk_annoscale.AutoSize = true;
            this.chk_annoscale.Enabled = false;
            this.chk_annoscale.Location = new System.Drawing.Point(20, 42);
            this.chk_annoscale.Name = "chk_annoscale";
            this.chk_annoscale.Size = new System.Drawing.Size(73, 17);
            this.chk_annoscale.TabIndex = 2;
            this.chk_annoscale.Text = "Skalierbar";
            this.chk_annoscale.UseVisualStyleBackColor = true;
            // 
            // pb_annosymbol
            // 
            this.pb_annosymbol.BackColor = System.Drawing.Color.Transparent;
            this.pb_annosymbol.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
            this.pb_annosymbol.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_annosymbol.Location = new System.Drawing.Point(119, 42);
            this.pb_annosymbol.Name = "pb_annosymbol";
            this.pb_annosymbol.Size = new System.Drawing.Size(17, 17);
            this.pb_annosymbol.TabIndex = 36;
            this.pb_annosymbol.TabStop = false;
            this.pb_annosymbol.Visible = false;
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.chk_RE);
            this.gb7.Controls.Add(this.chk_LE);
            this.gb7.Controls.Add(this.chk_CP);
            this.gb7.Controls.Add(this.chk_BU);
            this.gb7.Controls.Add(this.chk_RA);
            this.gb7.Controls.Add(this.chk_WI);
            this.gb7.Controls.Add(this.chk_KM);
            this.gb7.Controls.Add(this.chk_GM);
            this.gb7.Location = new System.Drawing.Point(14, 112);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(129, 229);
            this.gb7.TabIndex = 8;
            this.gb7.TabStop = false;
            this.gb7.Text = "Bemaßen";
            // 
            // chk_RE
            // 
            this.chk_RE.AutoSize = true;
            this.chk_RE.Location = new System.Drawing.Point(6, 203);
            this.chk_RE.Name = "chk_RE";
            this.chk_RE.Size = new System.Drawing.Size(73, 17);
            this.chk_RE.TabIndex = 7;
            this.chk_RE.Text = "Rechteck";
            this.chk_RE.UseVisualStyleBackColor = true;
            this.chk_RE.CheckedChanged += new System.EventHandler(this.chk_RE_CheckedChanged);
            // 
            // chk_LE
            // 
            this.chk_LE.AutoSize = true;
            this.chk_LE.Location = new System.Drawing.Point(6, 157);
            this.chk_LE.Name = "chk_LE";
            this.chk_LE.Size = new System.Drawing.Size(86, 17);
            this.chk_LE.TabIndex = 6;
            this.chk_LE.Text = "Kantenlänge";
            this.chk_LE.UseVisualStyleBackColor = true;
            this.chk_LE.CheckedChanged += new System.EventHandler(this.chk_LE_CheckedChanged);
            // 
            // chk_CP
            // 
            this.chk_CP.AutoSize = true;
            this.chk_CP.Location = new System.Drawing.Point(6, 134);
            this.chk_CP.Name = "chk_CP";
            this.chk_CP.Size = new System.Drawing.Size(97, 17);
            this.chk_CP.TabIndex = 5;
            this.chk_CP.Text = "Zentrumspunkt";
            this.chk_CP.UseVisualStyleBackColor = true;
            this.chk_CP.CheckedChanged += new System.EventHandler(this.chk_CP_CheckedChanged);
            // 
            // chk_BU
            // 
            this.chk_BU.AutoSize = true;
            this.chk_BU.Location = new System.Drawing.Point(6, 111);
            this.chk_BU.Name = "chk_BU";
            this.chk_BU.Size = new System.Drawing.Size(89, 17);
            this.chk_BU.TabIndex = 4;
            this.chk_BU.Text = "Ausbuchtung";
            this.chk_BU.UseVisualStyleBackColor = true;
            this.chk_BU.CheckedChanged += new System.EventHandler(this.chk_BU_CheckedChanged);
            // 
            // chk_RA
            // 
            this.chk_RA.AutoSize = true;
            this.chk_RA.Location = new System.Drawing.Point(6, 88);
            this.chk_RA.Name = "chk_RA";
            this.chk_RA.Size = new System.Drawing.Size(59, 17);
            this.chk_RA.TabIndex = 3;
            this.chk_RA.Text = "Radius";
            this.chk_RA.UseVisualStyleBackColor = true;
            this.chk_RA.CheckedChanged += new System.EventHandler(this.chk_RA_CheckedChanged);
            // 
            // chk_WI
            // 
            this.chk_WI.AutoSize = true;
            this.chk_WI.Location = new System.Drawing.Point(6, 65);
            this.chk_WI.Name = "chk_WI";
            this.chk_WI.Size = new System.Drawing.Size(59, 17);
            this.chk_WI.TabIndex = 2;
            this.chk_WI.Text = "Winkel";
            this.chk_WI.UseVisualStyleBackColor = true;
            this.chk_WI.CheckedChanged += new System.EventHandler(this.chk_WI_CheckedChanged);
            // 
            // chk_KM
            // 
            this.chk_KM.AutoSize = true;
            this.chk_KM.Location = new System.Drawing.Point(6, 42);
            this.chk_KM.Name = "chk_KM";
            this.chk_KM.Size = new System.Drawing.Size(77, 17);
            this.chk_KM.TabIndex = 1;
            this.chk_KM.Text = "Kettenmaß";
            this.chk_KM.UseVisualStyleBackColor = true;
            this.chk_KM.CheckedChanged += new System.EventHandler(this.chk_KM_CheckedChanged);
            // 
            // chk_GM
            // 
            this.chk_GM.AutoSize = true;
            this.chk_GM.Location = new System.Drawing.Point(6, 19);
            this.chk_GM.Name = "chk_GM";
            this.chk_GM.Size = new System.Drawing.Size(72, 17);
            this.chk_GM.TabIndex = 0;
            this.chk_GM.Text = "Größtmaß";
            this.chk_GM.UseVisualStyleBackColor = true;
            this.chk_GM.CheckedChanged += new System.EventHandler(this.chk_GM_CheckedChanged);
            // 
            // lbl_layer
            // 
            this.lbl_layer.AutoSize = true;
            this.lbl_layer.Location = new System.Drawing.Point(142, 86);
            this.lbl_layer.Name = "lbl_layer";
            this.lbl_layer.Size = new System.Drawing.Size(27, 13);
            this.lbl_layer.TabIndex = 7;
            this.lbl_layer.Text = "DIM";
            // 
            // pb_color
            // 
            this.pb_color.BackColor = System.Drawing.Color.OrangeRed;
            this.pb_color.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_color.Location = new System.Drawing.Point(119, 86);
            this.pb_color.Name = "pb_color";
            this.pb_color.Size = new System.Drawing.Size(14, 14);
            this.pb_color.TabIndex = 34;
            this.pb_color.TabStop = false;
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(17, 86);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(33, 13);
            this.lbl3.TabIndex = 6;
            this.lbl3.Text = "Layer";
            // 
            // lbl_heff
            // 
            this.lbl_heff.AutoSize = true;
            this.lbl_heff.Location = new System.Drawing.Point(142, 66);
            this.lbl_heff.Name = "lbl_heff";
            this.lbl_heff.Size = new System.Drawing.Size(22, 13);
            this.lbl_heff.TabIndex = 5;
            this.lbl_heff.Text = "3.5";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(17, 66);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(70, 13);
            this.lbl2.TabIndex = 4;
            this.lbl2.Text = "Texthöhe eff.";
            // 
            // lbl_dimstyle
            // 
            this.lbl_dimstyle.AutoSize = true;
            this.lbl_dimstyle.Location = new System.Drawing.Point(142, 22);
            this.lbl_dimstyle.Name = "lbl_dimstyle";
            this.lbl_dimstyle.Size = new System.Drawing.Size(51, 13);
            this.lbl_dimstyle.TabIndex = 1;
            this.lbl_dimstyle.Text = "ATHENA";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(17, 22);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(75, 13);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "Bemaßungsstil";
            // 
            // athModalPopup_Check2
            // 
            this.athModalPopup_Check2.AutoSize = true;
            this.athModalPopup_Check2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup_Check2.BackColor = System.Drawing.Color.Transparent;
            // 
            // athModalPopup_Check2.InternalButton
            // 
            this.athModalPopup_Check2.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check2.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup_Check2.InternalButton.Image")));
            this.athModalPopup_Check2.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup_Check2.InternalButton.Location = new System.Drawing.Point(24, 0);
            this.athModalPopup_Check2.InternalButton.Name = "InternalButton";
            this.athModalPopup_Check2.InternalButton.Size = new System.Drawing.Size(289, 23);
            this.athModalPopup_Check2.InternalButton.TabIndex = 0;
            this.athModalPopup_Check2.InternalButton.Tag = "btn_labeling";
            this.athModalPopup_Check2.InternalButton.Text = "Beschriftung";
            this.athModalPopup_Check2.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup_Check2.InternalButton.Click += new System.EventHandler(this.athModalPopup_Check2_InternalButton_Click);
            // 
            // athModalPopup_Check2.InternalCheckBox
            // 
            this.athModalPopup_Check2.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            this.athModalPopup_Check2.InternalCheckBox.Name = "InternalCheckBox";
            this.athModalPopup_Check2.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            this.athModalPopup_Check2.InternalCheckBox.TabIndex = 2;
            this.athModalPopup_Check2.InternalCheckBox.Tag = "mode2";
            this.athModalPopup_Check2.InternalCheckBox.UseVisualStyleBackColor = true;
            this.athModalPopup_Check2.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup_Check2_InternalCheckBox_CheckedChanged);
            // 
            // athModalPopup_Check2.InternalGroupBox
            // 
            this.athModalPopup_Check2.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.gb9);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.gb8);
            this.athModalPopup_Check2.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup_Check2.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup_Check2.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup_Check2.InternalGroupBox.Size = new System.Drawing.Size(310, 327);
            this.athModalPopup_Check2.InternalGroupBox.TabIndex = 1;
            this.athModalPopup_Check2.InternalGroupBox.TabStop = false;
            this.athModalPopup_Check2.InternalGroupBox.Visible = false;
            this.athModalPopup_Check2.Location = new System.Drawing.Point(326, 3);
            this.athModalPopup_Check2.Name = "athModalPopup_Check2";
            this.athModalPopup_Check2.Size = new System.Drawing.Size(317, 356);
            this.athModalPopup_Check2.TabIndex = 1;
            // 
            // gb9
            // 
            this.gb9.Controls.Add(this.lbl_dimscale2);
            this.gb9.Controls.Add(this.chk_annoscale2);
            this.gb9.Controls.Add(this.pb_annosymbol2);
            this.gb9.Controls.Add(this.btn_format);
            this.gb9.Controls.Add(this.lbl_layer2);
            this.gb9.Controls.Add(this.pb_color2);
            this.gb9.Controls.Add(this.lbl6);
            this.gb9.Controls.Add(this.lbl_heff2);
            this.gb9.Controls.Add(this.lbl5);
            this.gb9.Controls.Add(this.lbl_dimstyle2);
            this.gb9.Controls.Add(this.lbl4);
            this.gb9.Controls.Add(this.pb_sym_img);
            this.gb9.Controls.Add(this.cb_sym_lst);
            this.gb9.Location = new System.Drawing.Point(13, 105);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(285, 212);
            this.gb9.TabIndex = 1;
            this.gb9.TabStop = false;
            this.gb9.Text = "Format";
            // 
            // lbl_dimscale2
            // 
            this.lbl_dimscale2.AutoSize = true;
            this.lbl_dimscale2.Location = new System.Drawing.Point(131, 109);
            this.lbl_dimscale2.Name = "lbl_dimscale2";
            this.lbl_dimscale2.Size = new System.Drawing.Size(22, 13);
            this.lbl_dimscale2.TabIndex = 4;
            this.lbl_dimscale2.Text = "1.0";
            // 
            // chk_annoscale2
            // 
            this.chk_annoscale2.AutoSize = true;
            this.chk_annoscale2.Enabled = false;
            this.chk_annoscale2.Location = new System.Drawing.Point(9, 108);
            this.chk_annoscale2.Name = "chk_annoscale2";
            this.chk_annoscale2.Size = new System.Drawing.Size(73, 17);
            this.chk_annoscale2.TabIndex = 3;
            this.chk_annoscale2.Text = "Skalierbar";
            this.chk_annoscale2.UseVisualStyleBackColor = true;
            // 
            // pb_annosymbol2
            // 
            this.pb_annosymbol2.BackColor = System.Drawing.Color.Transparent;
            this.pb_annosymbol2.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
            this.pb_annosymbol2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_annosymbol2.Location = new System.Drawing.Point(106, 108);
            this.pb_annosymbol2.Name = "pb_annosymbol2";
            this.pb_annosymbol2.Size = new System.Drawing.Size(17, 17);
            this.pb_annosymbol2.TabIndex = 43;
            this.pb_annosymbol2.TabStop = false;
            this.pb_annosymbol2.Visible = false;
            // 
            // btn_format
            // 
            this.btn_format.Location = new System.Drawing.Point(9, 175);
            this.btn_format.Name = "btn_format";
            this.btn_format.Size = new System.Drawing.Size(186, 23);
            this.btn_format.TabIndex = 9;
            this.btn_format.Text = "Format...";
            this.btn_format.UseVisualStyleBackColor = true;
            this.btn_format.Click += new System.EventHandler(this.btn_format_Click);
            // 
            // lbl_layer2
            // 
            this.lbl_layer2.AutoSize = true;
            this.lbl_layer2.Location = new System.Drawing.Point(131, 148);
            this.lbl_layer2.Name = "lbl_layer2";
            this.lbl_layer2.Size = new System.Drawing.Size(27, 13);
            this.lbl_layer2.TabIndex = 8;
            this.lbl_layer2.Text = "DIM";
            // 
            // pb_color2
            // 
            this.pb_color2.BackColor = System.Drawing.Color.OrangeRed;
            this.pb_color2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_color2.Location = new System.Drawing.Point(108, 148);
            this.pb_color2.Name = "pb_color2";
            this.pb_color2.Size = new System.Drawing.Size(14, 14);
            this.pb_color2.TabIndex = 42;
            this.pb_color2.TabStop = false;
            // 
            // lbl6
            // 
            this.lbl6.AutoSize = true;
            this.lbl6.Location = new System.Drawing.Point(6, 148);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(33, 13);
            this.lbl6.TabIndex = 7;
            this.lbl6.Text = "Layer";
            // 
            // lbl_heff2
            // 
            this.lbl_heff2.AutoSize = true;
            this.lbl_heff2.Location = new System.Drawing.Point(131, 129);
            this.lbl_heff2.Name = "lbl_heff2";
            this.lbl_heff2.Size = new System.Drawing.Size(22, 13);
            this.lbl_heff2.TabIndex = 6;
            this.lbl_heff2.Text = "3.5";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(6, 128);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(70, 13);
            this.lbl5.TabIndex = 5;
            this.lbl5.Text = "Texthöhe eff.";
            // 
            // lbl_dimstyle2
            // 
            this.lbl_dimstyle2.AutoSize = true;
            this.lbl_dimstyle2.Location = new System.Drawing.Point(131, 86);
            this.lbl_dimstyle2.Name = "lbl_dimstyle2";
            this.lbl_dimstyle2.Size = new System.Drawing.Size(51, 13);
            this.lbl_dimstyle2.TabIndex = 2;
            this.lbl_dimstyle2.Text = "ATHENA";
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(6, 87);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(75, 13);
            this.lbl4.TabIndex = 1;
            this.lbl4.Text = "Bemaßungsstil";
            // 
            // pb_sym_img
            // 
            this.pb_sym_img.BackColor = System.Drawing.Color.Black;
            this.pb_sym_img.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_sym_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.pb_sym_img.Location = new System.Drawing.Point(201, 16);
            this.pb_sym_img.Name = "pb_sym_img";
            this.pb_sym_img.Size = new System.Drawing.Size(75, 69);
            this.pb_sym_img.TabIndex = 35;
            this.pb_sym_img.TabStop = false;
            this.pb_sym_img.Click += new System.EventHandler(this.pb_sym_img_Click);
            // 
            // cb_sym_lst
            // 
            this.cb_sym_lst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sym_lst.FormattingEnabled = true;
            this.cb_sym_lst.Location = new System.Drawing.Point(5, 43);
            this.cb_sym_lst.Name = "cb_sym_lst";
            this.cb_sym_lst.Size = new System.Drawing.Size(190, 21);
            this.cb_sym_lst.TabIndex = 0;
            this.cb_sym_lst.SelectedIndexChanged += new System.EventHandler(this.cb_sym_lst_SelectedIndexChanged);
            // 
            // gb8
            // 
            this.gb8.Controls.Add(this.chk_is_ext);
            this.gb8.Controls.Add(this.chk_is_name);
            this.gb8.Controls.Add(this.chk_is_label);
            this.gb8.Controls.Add(this.chk_is_order);
            this.gb8.Controls.Add(this.chk_is_pos);
            this.gb8.Controls.Add(this.chk_is_anr);
            this.gb8.Location = new System.Drawing.Point(12, 9);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(286, 90);
            this.gb8.TabIndex = 0;
            this.gb8.TabStop = false;
            this.gb8.Text = "Text";
            // 
            // chk_is_ext
            // 
            this.chk_is_ext.AutoSize = true;
            this.chk_is_ext.Location = new System.Drawing.Point(159, 65);
            this.chk_is_ext.Name = "chk_is_ext";
            this.chk_is_ext.Size = new System.Drawing.Size(65, 17);
            this.chk_is_ext.TabIndex = 5;
            this.chk_is_ext.Text = "Abmaße";
            this.chk_is_ext.UseVisualStyleBackColor = true;
            this.chk_is_ext.CheckedChanged += new System.EventHandler(this.chk_is_ext_CheckedChanged);
            // 
            // chk_is_name
            // 
            this.chk_is_name.AutoSize = true;
            this.chk_is_name.Location = new System.Drawing.Point(6, 65);
            this.chk_is_name.Name = "chk_is_name";
            this.chk_is_name.Size = new System.Drawing.Size(54, 17);
            this.chk_is_name.TabIndex = 2;
            this.chk_is_name.Text = "Name";
            this.chk_is_name.UseVisualStyleBackColor = true;
            this.chk_is_name.CheckedChanged += new System.EventHandler(this.chk_is_name_CheckedChanged);
            // 
            // chk_is_label
            // 
            this.chk_is_label.AutoSize = true;
            this.chk_is_label.Location = new System.Drawing.Point(159, 42);
            this.chk_is_label.Name = "chk_is_label";
            this.chk_is_label.Size = new System.Drawing.Size(88, 17);
            this.chk_is_label.TabIndex = 4;
            this.chk_is_label.Text = "Bezeichnung";
            this.chk_is_label.UseVisualStyleBackColor = true;
            this.chk_is_label.CheckedChanged += new System.EventHandler(this.chk_is_label_CheckedChanged);
            // 
            // chk_is_order
            // 
            this.chk_is_order.AutoSize = true;
            this.chk_is_order.Location = new System.Drawing.Point(159, 19);
            this.chk_is_order.Name = "chk_is_order";
            this.chk_is_order.Size = new System.Drawing.Size(55, 17);
            this.chk_is_order.TabIndex = 3;
            this.chk_is_order.Text = "Artikel";
            this.chk_is_order.UseVisualStyleBackColor = true;
            this.chk_is_order.CheckedChanged += new System.EventHandler(this.chk_is_order_CheckedChanged);
            // 
            // chk_is_pos
            // 
            this.chk_is_pos.AutoSize = true;
            this.chk_is_pos.Location = new System.Drawing.Point(6, 42);
            this.chk_is_pos.Name = "chk_is_pos";
            this.chk_is_pos.Size = new System.Drawing.Size(63, 17);
            this.chk_is_pos.TabIndex = 1;
            this.chk_is_pos.Text = "Position";
            this.chk_is_pos.UseVisualStyleBackColor = true;
            this.chk_is_pos.CheckedChanged += new System.EventHandler(this.chk_is_pos_CheckedChanged);
            // 
            // chk_is_anr
            // 
            this.chk_is_anr.AutoSize = true;
            this.chk_is_anr.Location = new System.Drawing.Point(6, 19);
            this.chk_is_anr.Name = "chk_is_anr";
            this.chk_is_anr.Size = new System.Drawing.Size(118, 17);
            this.chk_is_anr.TabIndex = 0;
            this.chk_is_anr.Text = "Auftrag/ Teilauftrag";
            this.chk_is_anr.UseVisualStyleBackColor = true;
            this.chk_is_anr.CheckedChanged += new System.EventHandler(this.chk_is_anr_CheckedChanged);
            // 
            // athModalPopup1
            // 
            this.athModalPopup1.AutoSize = true;
            this.athModalPopup1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup1.BackColor = System.Drawing.Color.Transparent;
            // 
            // athModalPopup1.InternalButton
            // 
            this.athModalPopup1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup1.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup1.InternalButton.Image")));
            this.athModalPopup1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup1.InternalButton.Location = new System.Drawing.Point(25, 0);
            this.athModalPopup1.InternalButton.Name = "InternalButton";
            this.athModalPopup1.InternalButton.Size = new System.Drawing.Size(288, 23);
            this.athModalPopup1.InternalButton.TabIndex = 0;
            this.athModalPopup1.InternalButton.Tag = "btn_drawing";
            this.athModalPopup1.InternalButton.Text = "Werkstattzeichnung";
            this.athModalPopup1.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup1.InternalButton.Click += new System.EventHandler(this.athModalPopup1_InternalButton_Click);
            // 
            // athModalPopup1.InternalGroupBox
            // 
            this.athModalPopup1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.tb_page);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.lbl_page);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb13);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.btn_att_attach);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb12);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb11);
            this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb10);
            this.athModalPopup1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup1.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup1.InternalGroupBox.Size = new System.Drawing.Size(310, 379);
            this.athModalPopup1.InternalGroupBox.TabIndex = 1;
            this.athModalPopup1.InternalGroupBox.TabStop = false;
            this.athModalPopup1.InternalGroupBox.Visible = false;
            this.athModalPopup1.Location = new System.Drawing.Point(649, 3);
            this.athModalPopup1.Name = "athModalPopup1";
            this.athModalPopup1.Size = new System.Drawing.Size(317, 408);
            this.athModalPopup1.TabIndex = 2;
            // 
            // tb_page
            // 
            this.tb_page.Location = new System.Drawing.Point(145, 232);
            this.tb_page.Name = "tb_page";
            this.tb_page.Size = new System.Drawing.Size(100, 20);
            this.tb_page.TabIndex = 7;
            this.tb_page.Validating += new System.ComponentModel.CancelEventHandler(this.tb_page_Validating);
            // 
            // lbl_page
            // 
            this.lbl_page.AutoSize = true;
            this.lbl_page.Location = new System.Drawing.Point(16, 237);
            this.lbl_page.Name = "lbl_page";
            this.lbl_page.Size = new System.Drawing.Size(56, 13);
            this.lbl_page.TabIndex = 6;
            this.lbl_page.Text = "Seitenzahl";
            // 
            // gb13
            // 
            this.gb13.Controls.Add(this.btn_files);
            this.gb13.Controls.Add(this.tb_prefix);
            this.gb13.Controls.Add(this.btn_path_get);
            this.gb13.Controls.Add(this.lbl_prefix);
            this.gb13.Controls.Add(this.lbl_path);
            this.gb13.Location = new System.Drawing.Point(13, 293);
            this.gb13.Name = "gb13";
            this.gb13.Size = new System.Drawing.Size(283, 74);
            this.gb13.TabIndex = 4;
            this.gb13.TabStop = false;
            this.gb13.Text = "Speichern";
            // 
            // btn_files
            // 
            this.btn_files.Location = new System.Drawing.Point(166, 44);
            this.btn_files.Name = "btn_files";
            this.btn_files.Size = new System.Drawing.Size(105, 23);
            this.btn_files.TabIndex = 4;
            this.btn_files.Text = "Dateien...";
            this.btn_files.UseVisualStyleBackColor = true;
            this.btn_files.Click += new System.EventHandler(this.btn_files_Click);
            // 
            // tb_prefix
            // 
            this.tb_prefix.Location = new System.Drawing.Point(60, 46);
            this.tb_prefix.Name = "tb_prefix";
            this.tb_prefix.Size = new System.Drawing.Size(100, 20);
            this.tb_prefix.TabIndex = 3;
            this.tb_prefix.Validating += new System.ComponentModel.CancelEventHandler(this.tb_prefix_Validating);
            // 
            // btn_path_get
            // 
            this.btn_path_get.Location = new System.Drawing.Point(235, 15);
            this.btn_path_get.Name = "btn_path_get";
            this.btn_path_get.Size = new System.Drawing.Size(36, 23);
            this.btn_path_get.TabIndex = 1;
            this.btn_path_get.Text = "...";
            this.btn_path_get.UseVisualStyleBackColor = true;
            this.btn_path_get.Click += new System.EventHandler(this.btn_path_get_Click);
            // 
            // lbl_prefix
            // 
            this.lbl_prefix.AutoSize = true;
            this.lbl_prefix.Location = new System.Drawing.Point(10, 49);
            this.lbl_prefix.Name = "lbl_prefix";
            this.lbl_prefix.Size = new System.Drawing.Size(33, 13);
            this.lbl_prefix.TabIndex = 2;
            this.lbl_prefix.Text = "Präfix";
            // 
            // lbl_path
            // 
            this.lbl_path.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_path.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbl_path.Location = new System.Drawing.Point(10, 20);
            this.lbl_path.Name = "lbl_path";
            this.lbl_path.ReadOnly = true;
            this.lbl_path.Size = new System.Drawing.Size(219, 13);
            this.lbl_path.TabIndex = 0;
            this.lbl_path.Text = "path";
            // 
            // btn_att_attach
            // 
            this.btn_att_attach.Location = new System.Drawing.Point(13, 258);
            this.btn_att_attach.Name = "btn_att_attach";
            this.btn_att_attach.Size = new System.Drawing.Size(284, 23);
            this.btn_att_attach.TabIndex = 3;
            this.btn_att_attach.Text = "Zuordnung Attribute...";
            this.btn_att_attach.UseVisualStyleBackColor = true;
            this.btn_att_attach.Click += new System.EventHandler(this.btn_att_attach_Click);
            // 
            // gb12
            // 
            this.gb12.Controls.Add(this.cb_scales);
            this.gb12.Controls.Add(this.radio_fix);
            this.gb12.Controls.Add(this.radio_fit);
            this.gb12.Location = new System.Drawing.Point(13, 153);
            this.gb12.Name = "gb12";
            this.gb12.Size = new System.Drawing.Size(284, 73);
            this.gb12.TabIndex = 2;
            this.gb12.TabStop = false;
            this.gb12.Text = "Maßstab";
            // 
            // cb_scales
            // 
            this.cb_scales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_scales.FormattingEnabled = true;
            this.cb_scales.Location = new System.Drawing.Point(132, 26);
            this.cb_scales.Name = "cb_scales";
            this.cb_scales.Size = new System.Drawing.Size(144, 21);
            this.cb_scales.TabIndex = 1;
            this.cb_scales.SelectedIndexChanged += new System.EventHandler(this.cb_scales_SelectedIndexChanged);
            // 
            // radio_fix
            // 
            this.radio_fix.AutoSize = true;
            this.radio_fix.Location = new System.Drawing.Point(6, 45);
            this.radio_fix.Name = "radio_fix";
            this.radio_fix.Size = new System.Drawing.Size(45, 17);
            this.radio_fix.TabIndex = 2;
            this.radio_fix.TabStop = true;
            this.radio_fix.Text = "Fest";
            this.radio_fix.UseVisualStyleBackColor = true;
            this.radio_fix.Click += new System.EventHandler(this.radio_fix_Click);
            // 
            // radio_fit
            // 
            this.radio_fit.AutoSize = true;
            this.radio_fit.Location = new System.Drawing.Point(6, 19);
            this.radio_fit.Name = "radio_fit";
            this.radio_fit.Size = new System.Drawing.Size(72, 17);
            this.radio_fit.TabIndex = 0;
            this.radio_fit.TabStop = true;
            this.radio_fit.Text = "Anpassen";
            this.radio_fit.UseVisualStyleBackColor = true;
            this.radio_fit.Click += new System.EventHandler(this.radio_fit_Click);
            // 
            // gb11
            // 
            this.gb11.Controls.Add(this.cb_layout);
            this.gb11.Location = new System.Drawing.Point(13, 92);
            this.gb11.Name = "gb11";
            this.gb11.Size = new System.Drawing.Size(284, 55);
            this.gb11.TabIndex = 1;
            this.gb11.TabStop = false;
            this.gb11.Text = "Layout";
            // 
            // cb_layout
            // 
            this.cb_layout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_layout.FormattingEnabled = true;
            this.cb_layout.Location = new System.Drawing.Point(9, 20);
            this.cb_layout.Name = "cb_layout";
            this.cb_layout.Size = new System.Drawing.Size(267, 21);
            this.cb_layout.TabIndex = 0;
            this.cb_layout.SelectedIndexChanged += new System.EventHandler(this.cb_layout_SelectedIndexChanged);
            // 
            // gb10
            // 
            this.gb10.Controls.Add(this.lbl_dwt_path);
            this.gb10.Controls.Add(this.cb_dwt);
            this.gb10.Location = new System.Drawing.Point(13, 14);
            this.gb10.Name = "gb10";
            this.gb10.Size = new System.Drawing.Size(284, 72);
            this.gb10.TabIndex = 0;
            this.gb10.TabStop = false;
            this.gb10.Text = "Prototyp";
            // 
            // lbl_dwt_path
            // 
            this.lbl_dwt_path.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_dwt_path.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbl_dwt_path.Location = new System.Drawing.Point(9, 49);
            this.lbl_dwt_path.Name = "lbl_dwt_path";
            this.lbl_dwt_path.ReadOnly = true;
            this.lbl_dwt_path.Size = new System.Drawing.Size(267, 13);
            this.lbl_dwt_path.TabIndex = 1;
            this.lbl_dwt_path.Text = "label14";
            // 
            // cb_dwt
            // 
            this.cb_dwt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dwt.FormattingEnabled = true;
            this.cb_dwt.Location = new System.Drawing.Point(9, 20);
            this.cb_dwt.Name = "cb_dwt";
            this.cb_dwt.Size = new System.Drawing.Size(267, 21);
            this.cb_dwt.TabIndex = 0;
            this.cb_dwt.SelectedIndexChanged += new System.EventHandler(this.cb_dwt_SelectedIndexChanged);
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.radio_wblock);
            this.gb6.Controls.Add(this.radio_ucs);
            this.gb6.Controls.Add(this.radio_wcs);
            this.gb6.Location = new System.Drawing.Point(13, 20);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(316, 48);
            this.gb6.TabIndex = 0;
            this.gb6.TabStop = false;
            this.gb6.Text = "Ziel";
            // 
            // radio_wblock
            // 
            this.radio_wblock.AutoSize = true;
            this.radio_wblock.Location = new System.Drawing.Point(177, 19);
            this.radio_wblock.Name = "radio_wblock";
            this.radio_wblock.Size = new System.Drawing.Size(114, 17);
            this.radio_wblock.TabIndex = 2;
            this.radio_wblock.TabStop = true;
            this.radio_wblock.Text = "Einzelzeichnungen";
            this.radio_wblock.UseVisualStyleBackColor = true;
            this.radio_wblock.Click += new System.EventHandler(this.radio_wblock_Click);
            // 
            // radio_ucs
            // 
            this.radio_ucs.AutoSize = true;
            this.radio_ucs.Location = new System.Drawing.Point(99, 19);
            this.radio_ucs.Name = "radio_ucs";
            this.radio_ucs.Size = new System.Drawing.Size(46, 17);
            this.radio_ucs.TabIndex = 1;
            this.radio_ucs.TabStop = true;
            this.radio_ucs.Text = "BKS";
            this.radio_ucs.UseVisualStyleBackColor = true;
            this.radio_ucs.Click += new System.EventHandler(this.radio_ucs_Click);
            // 
            // radio_wcs
            // 
            this.radio_wcs.AutoSize = true;
            this.radio_wcs.Location = new System.Drawing.Point(15, 19);
            this.radio_wcs.Name = "radio_wcs";
            this.radio_wcs.Size = new System.Drawing.Size(50, 17);
            this.radio_wcs.TabIndex = 0;
            this.radio_wcs.TabStop = true;
            this.radio_wcs.Text = "WKS";
            this.radio_wcs.UseVisualStyleBackColor = true;
            this.radio_wcs.Click += new System.EventHandler(this.radio_wcs_Click);
            // 
            // InternalGroupBox
            // 
            this.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.InternalGroupBox.Name = "InternalGroupBox";
            this.InternalGroupBox.Size = new System.Drawing.Size(310, 192);
            this.InternalGroupBox.TabIndex = 1;
            this.InternalGroupBox.TabStop = false;
            this.InternalGroupBox.Visible = false;
            // 
            // InternalCheckBox
            // 
            this.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            this.InternalCheckBox.Name = "InternalCheckBox";
            this.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            this.InternalCheckBox.TabIndex = 2;
            this.InternalCheckBox.Tag = "mode2";
            this.InternalCheckBox.UseVisualStyleBackColor = true;
            // 
            // InternalButton
            // 
            this.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("InternalButton.Image")));
            this.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.InternalButton.Location = new System.Drawing.Point(24, 0);
            this.InternalButton.Name = "InternalButton";
            this.InternalButton.Size = new System.Drawing.Size(289, 23);
            this.InternalButton.TabIndex = 0;
            this.InternalButton.Tag = "btn_dimension";
            this.InternalButton.Text = "Bemaßung";
            this.InternalButton.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbl_tag_pos);
            this.groupBox1.Controls.Add(this.lb_tag_pos);
            this.groupBox1.Controls.Add(this.tagging_radio);
            this.groupBox1.Controls.Add(this.position_radio);
            this.groupBox1.Controls.Add(this.error_pb);
            this.groupBox1.Controls.Add(this.lb_bt_lst);
            this.groupBox1.Controls.Add(this.lbl_parts);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 204);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Auswerten";
            // 
            // lbl_tag_pos
            // 
            this.lbl_tag_pos.AutoSize = true;
            this.lbl_tag_pos.Location = new System.Drawing.Point(257, 21);
            this.lbl_tag_pos.Name = "lbl_tag_pos";
            this.lbl_tag_pos.Size = new System.Drawing.Size(49, 13);
            this.lbl_tag_pos.TabIndex = 48;
            this.lbl_tag_pos.Text = "Tag/Pos";
            // 
            // lb_tag_pos
            // 
            this.lb_tag_pos.FormattingEnabled = true;
            this.lb_tag_pos.Location = new System.Drawing.Point(260, 42);
            this.lb_tag_pos.Name = "lb_tag_pos";
            this.lb_tag_pos.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_tag_pos.Size = new System.Drawing.Size(139, 134);
            this.lb_tag_pos.TabIndex = 47;
            this.lb_tag_pos.SelectedIndexChanged += new System.EventHandler(this.lb_tag_pos_SelectedIndexChanged);
            // 
            // tagging_radio
            // 
            this.tagging_radio.AutoSize = true;
            this.tagging_radio.Location = new System.Drawing.Point(16, 19);
            this.tagging_radio.Name = "tagging_radio";
            this.tagging_radio.Size = new System.Drawing.Size(64, 17);
            this.tagging_radio.TabIndex = 0;
            this.tagging_radio.Text = "Tagging";
            this.tagging_radio.Click += new System.EventHandler(this.tagging_radio_Click);
            // 
            // position_radio
            // 
            this.position_radio.AutoSize = true;
            this.position_radio.Location = new System.Drawing.Point(138, 19);
            this.position_radio.Name = "position_radio";
            this.position_radio.Size = new System.Drawing.Size(74, 17);
            this.position_radio.TabIndex = 1;
            this.position_radio.Text = "Positionen";
            this.position_radio.Click += new System.EventHandler(this.position_radio_Click);
            // 
            // error_pb
            // 
            this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.error_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_pb.Image = global::SolriNia.Properties.Resources.attention;
            this.error_pb.Location = new System.Drawing.Point(161, 182);
            this.error_pb.Name = "error_pb";
            this.error_pb.Size = new System.Drawing.Size(14, 14);
            this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_pb.TabIndex = 44;
            this.error_pb.TabStop = false;
            // 
            // lb_bt_lst
            // 
            this.lb_bt_lst.FormattingEnabled = true;
            this.lb_bt_lst.Location = new System.Drawing.Point(12, 42);
            this.lb_bt_lst.Name = "lb_bt_lst";
            this.lb_bt_lst.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_bt_lst.Size = new System.Drawing.Size(239, 134);
            this.lb_bt_lst.TabIndex = 1;
            this.lb_bt_lst.SelectedIndexChanged += new System.EventHandler(this.lb_bt_lst_SelectedIndexChanged);
            // 
            // lbl_parts
            // 
            this.lbl_parts.AutoSize = true;
            this.lbl_parts.Location = new System.Drawing.Point(32, 183);
            this.lbl_parts.Name = "lbl_parts";
            this.lbl_parts.Size = new System.Drawing.Size(45, 13);
            this.lbl_parts.TabIndex = 2;
            this.lbl_parts.Text = "1 Teil(e)";
            // 
            // PanelWorkshopDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(781, 641);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(570, 679);
            this.Name = "PanelWorkshopDlg";
            this.Text = "PANEL_WORKSHOP";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.Controls.SetChildIndex(this.gb5, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_tagging_pb)).EndInit();
            this.athFlowLayoutForPopup1.ResumeLayout(false);
            this.athFlowLayoutForPopup1.PerformLayout();
            this.athModalPopup_Check1.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup_Check1.InternalGroupBox.PerformLayout();
            this.athModalPopup_Check1.ResumeLayout(false);
            this.gb14.ResumeLayout(false);
            this.gb14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol)).EndInit();
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color)).EndInit();
            this.athModalPopup_Check2.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup_Check2.ResumeLayout(false);
            this.gb9.ResumeLayout(false);
            this.gb9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_color2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_sym_img)).EndInit();
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.athModalPopup1.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup1.InternalGroupBox.PerformLayout();
            this.athModalPopup1.ResumeLayout(false);
            this.gb13.ResumeLayout(false);
            this.gb13.PerformLayout();
            this.gb12.ResumeLayout(false);
            this.gb12.PerformLayout();
            this.gb11.ResumeLayout(false);
            this.gb10.ResumeLayout(false);
            this.gb10.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
