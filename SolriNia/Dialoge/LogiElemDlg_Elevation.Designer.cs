namespace SolriNia.Dialoge
{
    partial class LogiElemDlg_Elevation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogiElemDlg_Elevation));
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_main = new System.Windows.Forms.TabPage();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.lbl_nbr = new System.Windows.Forms.Label();
            this.lbl_nbr_txt = new System.Windows.Forms.Label();
            this.tb_nbr = new SolriNia.Controls.cplTextBox();
            this.tb_position = new SolriNia.Controls.cplTextBox();
            this.lbl_position = new System.Windows.Forms.Label();
            this.tb_tag = new SolriNia.Controls.cplTextBox();
            this.lbl_tag = new System.Windows.Forms.Label();
            this.btn_order_edit = new System.Windows.Forms.Button();
            this.lbl_subtype = new System.Windows.Forms.Label();
            this.lot_label_lbl = new System.Windows.Forms.Label();
            this.project_label_lbl = new System.Windows.Forms.Label();
            this.lbl_msg = new System.Windows.Forms.Label();
            this.lot_lbl = new System.Windows.Forms.Label();
            this.pb_error = new System.Windows.Forms.PictureBox();
            this.lbl_dim = new System.Windows.Forms.Label();
            this.project_lbl = new System.Windows.Forms.Label();
            this.lbl11 = new System.Windows.Forms.Label();
            this.lbl_serie = new System.Windows.Forms.Label();
            this.lbl10 = new System.Windows.Forms.Label();
            this.lot_txt = new System.Windows.Forms.Label();
            this.lbl_view = new System.Windows.Forms.Label();
            this.lbl7 = new System.Windows.Forms.Label();
            this.project_txt = new System.Windows.Forms.Label();
            this.tb_label = new SolriNia.Controls.CplLabelTextBox();
            this.btn_label_edit = new SolriNia.Controls.CplLabelEditButton();
            this.cb_country = new SolriNia.Controls.CplCountryComboBox();
            this.lbl12 = new System.Windows.Forms.Label();
            this.btn_logikal = new System.Windows.Forms.Button();
            this.tab_setting = new System.Windows.Forms.TabPage();
            this.athLogiElemSettingCtrl1 = new SolriNia.Controls.AthLogiElemElevationSettingCtrl();
            this.tab_panel = new System.Windows.Forms.TabPage();
            this.dp_panel_img = new SolriNia.Controls.CplDisplayImage();
            this.btn_edit = new System.Windows.Forms.Button();
            this.chk_is_attach = new System.Windows.Forms.CheckBox();
            this.lb_panel_lst = new System.Windows.Forms.ListBox();
            this.tab_admin = new System.Windows.Forms.TabPage();
            this.btn_preset_rem = new System.Windows.Forms.Button();
            this.btn_preset = new System.Windows.Forms.Button();
            this.btn_object = new System.Windows.Forms.Button();
            this.dp_img = new SolriNia.Controls.CplDisplayImage();
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_main.SuspendLayout();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).BeginInit();
            this.tab_setting.SuspendLayout();
            this.tab_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_panel_img)).BeginInit();
            this.tab_admin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(586, 497);
            this.panel4.TabIndex = 0;
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCtrl.Controls.Add(this.tab_main);
            this.TabCtrl.Controls.Add(this.tab_setting);
            this.TabCtrl.Controls.Add(this.tab_panel);
            this.TabCtrl.Controls.Add(this.tab_admin);
            this.TabCtrl.Location = new System.Drawing.Point(405, 9);
            this.TabCtrl.MinimumSize = new System.Drawing.Size(413, 452);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(413, 481);
            this.TabCtrl.TabIndex = 1;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // tab_main
            // 
            this.tab_main.Controls.Add(this.gb1);
            this.tab_main.Controls.Add(this.btn_logikal);
            this.tab_main.Location = new System.Drawing.Point(4, 22);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new System.Windows.Forms.Padding(3);
            this.tab_main.Size = new System.Drawing.Size(405, 455);
            this.tab_main.TabIndex = 0;
            this.tab_main.Text = "Eigenschaften";
            this.tab_main.UseVisualStyleBackColor = true;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.lbl_nbr);
            this.gb1.Controls.Add(this.lbl_nbr_txt);
            this.gb1.Controls.Add(this.tb_nbr);
            this.gb1.Controls.Add(this.tb_position);
            this.gb1.Controls.Add(this.lbl_position);
            this.gb1.Controls.Add(this.tb_tag);
            this.gb1.Controls.Add(this.lbl_tag);
            this.gb1.Controls.Add(this.btn_order_edit);
            this.gb1.Controls.Add(this.lbl_subtype);
            this.gb1.Controls.Add(this.lot_label_lbl);
            this.gb1.Controls.Add(this.project_label_lbl);
            this.gb1.Controls.Add(this.lbl_msg);
            this.gb1.Controls.Add(this.lot_lbl);
            this.gb1.Controls.Add(this.pb_error);
            this.gb1.Controls.Add(this.lbl_dim);
            this.gb1.Controls.Add(this.project_lbl);
            this.gb1.Controls.Add(this.lbl11);
            this.gb1.Controls.Add(this.lbl_serie);
            this.gb1.Controls.Add(this.lbl10);
            this.gb1.Controls.Add(this.lot_txt);
            this.gb1.Controls.Add(this.lbl_view);
            this.gb1.Controls.Add(this.lbl7);
            this.gb1.Controls.Add(this.project_txt);
            this.gb1.Controls.Add(this.tb_label);
            this.gb1.Controls.Add(this.btn_label_edit);
            this.gb1.Controls.Add(this.cb_country);
            this.gb1.Controls.Add(this.lbl12);
            this.gb1.Location = new System.Drawing.Point(14, 6);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(385, 414);
            this.gb1.TabIndex = 28;
            this.gb1.TabStop = false;
            this.gb1.Text = "Eigenschaften";
            // 
            // lbl_nbr
            // 
            this.lbl_nbr.AutoSize = true;
            this.lbl_nbr.Location = new System.Drawing.Point(17, 253);
            this.lbl_nbr.Name = "lbl_nbr";
            this.lbl_nbr.Size = new System.Drawing.Size(39, 13);
            this.lbl_nbr.TabIndex = 37;
            this.lbl_nbr.Tag = "";
            this.lbl_nbr.Text = "Anzahl";
            // 
            // lbl_nbr_txt
            // 
            this.lbl_nbr_txt.AutoSize = true;
            this.lbl_nbr_txt.Location = new System.Drawing.Point(268, 253);
            this.lbl_nbr_txt.Name = "lbl_nbr_txt";
            this.lbl_nbr_txt.Size = new System.Drawing.Size(41, 13);
            this.lbl_nbr_txt.TabIndex = 36;
            this.lbl_nbr_txt.Tag = "";
            this.lbl_nbr_txt.Text = "gesamt";
            // 
            // tb_nbr
            // 
            this.tb_nbr.Location = new System.Drawing.Point(148, 250);
            this.tb_nbr.Name = "tb_nbr";
            this.tb_nbr.Size = new System.Drawing.Size(114, 20);
            this.tb_nbr.TabIndex = 35;
            this.tb_nbr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_nbr.Validating += new System.ComponentModel.CancelEventHandler(this.tb_nbr_Validating);
            // 
            // tb_position
            // 
            this.tb_position.Location = new System.Drawing.Point(148, 224);
            this.tb_position.Name = "tb_position";
            this.tb_position.Size = new System.Drawing.Size(114, 20);
            this.tb_position.TabIndex = 34;
            this.tb_position.Validating += new System.ComponentModel.CancelEventHandler(this.tb_position_Validating);
            // 
            // lbl_position
            // 
            this.lbl_position.AutoSize = true;
            this.lbl_position.Location = new System.Drawing.Point(17, 227);
            this.lbl_position.Name = "lbl_position";
            this.lbl_position.Size = new System.Drawing.Size(44, 13);
            this.lbl_position.TabIndex = 33;
            this.lbl_position.Tag = "";
            this.lbl_position.Text = "Position";
            // 
            // tb_tag
            // 
            this.tb_tag.Location = new System.Drawing.Point(148, 198);
            this.tb_tag.Name = "tb_tag";
            this.tb_tag.Size = new System.Drawing.Size(114, 20);
            this.tb_tag.TabIndex = 32;
            // 
            // lbl_tag
            // 
            this.lbl_tag.AutoSize = true;
            this.lbl_tag.Location = new System.Drawing.Point(17, 201);
            this.lbl_tag.Name = "lbl_tag";
            this.lbl_tag.Size = new System.Drawing.Size(78, 13);
            this.lbl_tag.TabIndex = 31;
            this.lbl_tag.Tag = "";
            this.lbl_tag.Text = "Kennung (Tag)";
            // 
            // btn_order_edit
            // 
            this.btn_order_edit.Location = new System.Drawing.Point(274, 129);
            this.btn_order_edit.Name = "btn_order_edit";
            this.btn_order_edit.Size = new System.Drawing.Size(105, 23);
            this.btn_order_edit.TabIndex = 30;
            this.btn_order_edit.Tag = "";
            this.btn_order_edit.Text = "Projekt ...";
            this.btn_order_edit.UseVisualStyleBackColor = true;
            // 
            // lbl_subtype
            // 
            this.lbl_subtype.AutoSize = true;
            this.lbl_subtype.Location = new System.Drawing.Point(145, 28);
            this.lbl_subtype.Name = "lbl_subtype";
            this.lbl_subtype.Size = new System.Drawing.Size(44, 13);
            this.lbl_subtype.TabIndex = 29;
            this.lbl_subtype.Tag = "";
            this.lbl_subtype.Text = "subtype";
            // 
            // lot_label_lbl
            // 
            this.lot_label_lbl.AutoSize = true;
            this.lot_label_lbl.Location = new System.Drawing.Point(276, 98);
            this.lot_label_lbl.Name = "lot_label_lbl";
            this.lot_label_lbl.Size = new System.Drawing.Size(46, 13);
            this.lot_label_lbl.TabIndex = 7;
            this.lot_label_lbl.Tag = "";
            this.lot_label_lbl.Text = "lot_label";
            // 
            // project_label_lbl
            // 
            this.project_label_lbl.AutoSize = true;
            this.project_label_lbl.Location = new System.Drawing.Point(276, 72);
            this.project_label_lbl.Name = "project_label_lbl";
            this.project_label_lbl.Size = new System.Drawing.Size(67, 13);
            this.project_label_lbl.TabIndex = 2;
            this.project_label_lbl.Tag = "";
            this.project_label_lbl.Text = "project_label";
            // 
            // lbl_msg
            // 
            this.lbl_msg.AutoSize = true;
            this.lbl_msg.Location = new System.Drawing.Point(43, 382);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new System.Drawing.Size(28, 13);
            this.lbl_msg.TabIndex = 26;
            this.lbl_msg.Tag = "";
            this.lbl_msg.Text = "error";
            // 
            // lot_lbl
            // 
            this.lot_lbl.AutoSize = true;
            this.lot_lbl.Location = new System.Drawing.Point(145, 98);
            this.lot_lbl.Name = "lot_lbl";
            this.lot_lbl.Size = new System.Drawing.Size(18, 13);
            this.lot_lbl.TabIndex = 6;
            this.lot_lbl.Tag = "";
            this.lot_lbl.Text = "lot";
            // 
            // pb_error
            // 
            this.pb_error.BackColor = System.Drawing.Color.Transparent;
            this.pb_error.Image = global::SolriNia.Properties.Resources.attention;
            this.pb_error.Location = new System.Drawing.Point(20, 382);
            this.pb_error.Name = "pb_error";
            this.pb_error.Size = new System.Drawing.Size(14, 14);
            this.pb_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_error.TabIndex = 25;
            this.pb_error.TabStop = false;
            // 
            // lbl_dim
            // 
            this.lbl_dim.AutoSize = true;
            this.lbl_dim.Location = new System.Drawing.Point(148, 299);
            this.lbl_dim.Name = "lbl_dim";
            this.lbl_dim.Size = new System.Drawing.Size(24, 13);
            this.lbl_dim.TabIndex = 9;
            this.lbl_dim.Tag = "";
            this.lbl_dim.Text = "bxh";
            // 
            // project_lbl
            // 
            this.project_lbl.AutoSize = true;
            this.project_lbl.Location = new System.Drawing.Point(145, 72);
            this.project_lbl.Name = "project_lbl";
            this.project_lbl.Size = new System.Drawing.Size(39, 13);
            this.project_lbl.TabIndex = 1;
            this.project_lbl.Tag = "";
            this.project_lbl.Text = "project";
            // 
            // lbl11
            // 
            this.lbl11.AutoSize = true;
            this.lbl11.Location = new System.Drawing.Point(17, 299);
            this.lbl11.Name = "lbl11";
            this.lbl11.Size = new System.Drawing.Size(46, 13);
            this.lbl11.TabIndex = 8;
            this.lbl11.Tag = "";
            this.lbl11.Text = "Abmaße";
            // 
            // lbl_serie
            // 
            this.lbl_serie.AutoSize = true;
            this.lbl_serie.Location = new System.Drawing.Point(148, 277);
            this.lbl_serie.Name = "lbl_serie";
            this.lbl_serie.Size = new System.Drawing.Size(29, 13);
            this.lbl_serie.TabIndex = 7;
            this.lbl_serie.Tag = "";
            this.lbl_serie.Text = "serie";
            // 
            // lbl10
            // 
            this.lbl10.AutoSize = true;
            this.lbl10.Location = new System.Drawing.Point(17, 277);
            this.lbl10.Name = "lbl10";
            this.lbl10.Size = new System.Drawing.Size(31, 13);
            this.lbl10.TabIndex = 6;
            this.lbl10.Tag = "";
            this.lbl10.Text = "Serie";
            // 
            // lot_txt
            // 
            this.lot_txt.AutoSize = true;
            this.lot_txt.Location = new System.Drawing.Point(20, 98);
            this.lot_txt.Name = "lot_txt";
            this.lot_txt.Size = new System.Drawing.Size(79, 13);
            this.lot_txt.TabIndex = 5;
            this.lot_txt.Tag = "";
            this.lot_txt.Text = "Teilauftrag/Los";
            // 
            // lbl_view
            // 
            this.lbl_view.AutoSize = true;
            this.lbl_view.Location = new System.Drawing.Point(145, 50);
            this.lbl_view.Name = "lbl_view";
            this.lbl_view.Size = new System.Drawing.Size(68, 13);
            this.lbl_view.TabIndex = 1;
            this.lbl_view.Tag = "";
            this.lbl_view.Text = "Innenansicht";
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(20, 50);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(42, 13);
            this.lbl7.TabIndex = 0;
            this.lbl7.Tag = "";
            this.lbl7.Text = "Ansicht";
            // 
            // project_txt
            // 
            this.project_txt.AutoSize = true;
            this.project_txt.Location = new System.Drawing.Point(20, 72);
            this.project_txt.Name = "project_txt";
            this.project_txt.Size = new System.Drawing.Size(41, 13);
            this.project_txt.TabIndex = 0;
            this.project_txt.Tag = "";
            this.project_txt.Text = "Auftrag";
            // 
            // tb_label
            // 
            this.tb_label.Location = new System.Drawing.Point(148, 349);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new System.Drawing.Size(228, 20);
            this.tb_label.TabIndex = 13;
            this.tb_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_label_Validating);
            // 
            // btn_label_edit
            // 
            this.btn_label_edit.Location = new System.Drawing.Point(340, 316);
            this.btn_label_edit.Name = "btn_label_edit";
            this.btn_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_label_edit.TabIndex = 12;
            this.btn_label_edit.Tag = "";
            this.btn_label_edit.Text = "...";
            this.btn_label_edit.UseVisualStyleBackColor = true;
            this.btn_label_edit.Click += new System.EventHandler(this.btn_label_edit_Click);
            // 
            // cb_country
            // 
            this.cb_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_country.FormattingEnabled = true;
            this.cb_country.Location = new System.Drawing.Point(148, 318);
            this.cb_country.Name = "cb_country";
            this.cb_country.Size = new System.Drawing.Size(186, 21);
            this.cb_country.TabIndex = 11;
            this.cb_country.Tag = "";
            this.cb_country.SelectedIndexChanged += new System.EventHandler(this.cb_country_SelectedIndexChanged);
            // 
            // lbl12
            // 
            this.lbl12.AutoSize = true;
            this.lbl12.Location = new System.Drawing.Point(17, 321);
            this.lbl12.Name = "lbl12";
            this.lbl12.Size = new System.Drawing.Size(69, 13);
            this.lbl12.TabIndex = 10;
            this.lbl12.Tag = "";
            this.lbl12.Text = "Bezeichnung";
            // 
            // btn_logikal
            // 
            this.btn_logikal.Location = new System.Drawing.Point(12, 426);
            this.btn_logikal.Name = "btn_logikal";
            this.btn_logikal.Size = new System.Drawing.Size(387, 23);
            this.btn_logikal.TabIndex = 24;
            this.btn_logikal.Text = "LogiKal...";
            this.btn_logikal.UseVisualStyleBackColor = true;
            this.btn_logikal.Click += new System.EventHandler(this.btn_logikal_Click);
            // 
            // tab_setting
            // 
            this.tab_setting.Controls.Add(this.athLogiElemSettingCtrl1);
            this.tab_setting.Location = new System.Drawing.Point(4, 22);
            this.tab_setting.Name = "tab_setting";
            this.tab_setting.Padding = new System.Windows.Forms.Padding(3);
            this.tab_setting.Size = new System.Drawing.Size(405, 455);
            this.tab_setting.TabIndex = 1;
            this.tab_setting.Text = "Einstellungen";
            this.tab_setting.UseVisualStyleBackColor = true;
            // 
            // athLogiElemSettingCtrl1
            // 
            this.athLogiElemSettingCtrl1.Location = new System.Drawing.Point(6, 6);
            this.athLogiElemSettingCtrl1.Name = "athLogiElemSettingCtrl1";
            this.athLogiElemSettingCtrl1.Size = new System.Drawing.Size(399, 516);
            this.athLogiElemSettingCtrl1.TabIndex = 0;
            this.athLogiElemSettingCtrl1.UpdateImage += new SolriNia.Controls.AthLogiElemElevationSettingCtrl.UpdateImage3EventHandler(this.image_logi);
            // 
            // tab_panel
            // 
            this.tab_panel.Controls.Add(this.dp_panel_img);
            this.tab_panel.Controls.Add(this.btn_edit);
            this.tab_panel.Controls.Add(this.chk_is_attach);
            this.tab_panel.Controls.Add(this.lb_panel_lst);
            this.tab_panel.Location = new System.Drawing.Point(4, 22);
            this.tab_panel.Name = "tab_panel";
            this.tab_panel.Padding = new System.Windows.Forms.Padding(3);
            this.tab_panel.Size = new System.Drawing.Size(405, 455);
            this.tab_panel.TabIndex = 2;
            this.tab_panel.Text = "Füllungen";
            this.tab_panel.UseVisualStyleBackColor = true;
            // 
            // dp_panel_img
            // 
            this.dp_panel_img.BackColor = System.Drawing.SystemColors.Control;
            this.dp_panel_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.dp_panel_img.Location = new System.Drawing.Point(22, 195);
            this.dp_panel_img.Name = "dp_panel_img";
            this.dp_panel_img.Size = new System.Drawing.Size(360, 94);
            this.dp_panel_img.TabIndex = 28;
            this.dp_panel_img.TabStop = false;
            // 
            // btn_edit
            // 
            this.btn_edit.Location = new System.Drawing.Point(347, 155);
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_edit.TabIndex = 2;
            this.btn_edit.Tag = "";
            this.btn_edit.Text = "...";
            this.btn_edit.UseVisualStyleBackColor = true;
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // chk_is_attach
            // 
            this.chk_is_attach.AutoSize = true;
            this.chk_is_attach.Location = new System.Drawing.Point(18, 159);
            this.chk_is_attach.Name = "chk_is_attach";
            this.chk_is_attach.Size = new System.Drawing.Size(110, 17);
            this.chk_is_attach.TabIndex = 1;
            this.chk_is_attach.Text = "ATHENA- Füllung";
            this.chk_is_attach.UseVisualStyleBackColor = true;
            this.chk_is_attach.CheckedChanged += new System.EventHandler(this.chk_is_attach_CheckedChanged);
            // 
            // lb_panel_lst
            // 
            this.lb_panel_lst.FormattingEnabled = true;
            this.lb_panel_lst.Location = new System.Drawing.Point(18, 15);
            this.lb_panel_lst.Name = "lb_panel_lst";
            this.lb_panel_lst.Size = new System.Drawing.Size(365, 134);
            this.lb_panel_lst.TabIndex = 0;
            this.lb_panel_lst.SelectedIndexChanged += new System.EventHandler(this.lb_panel_lst_SelectedIndexChanged);
            // 
            // tab_admin
            // 
            this.tab_admin.Controls.Add(this.btn_preset_rem);
            this.tab_admin.Controls.Add(this.btn_preset);
            this.tab_admin.Controls.Add(this.btn_object);
            this.tab_admin.Location = new System.Drawing.Point(4, 22);
            this.tab_admin.Name = "tab_admin";
            this.tab_admin.Padding = new System.Windows.Forms.Padding(3);
            this.tab_admin.Size = new System.Drawing.Size(405, 455);
            this.tab_admin.TabIndex = 3;
            this.tab_admin.Text = "Verwaltung";
            this.tab_admin.UseVisualStyleBackColor = true;
            // 
            // btn_preset_rem
            // 
            this.btn_preset_rem.Location = new System.Drawing.Point(270, 209);
            this.btn_preset_rem.Name = "btn_preset_rem";
            this.btn_preset_rem.Size = new System.Drawing.Size(120, 23);
            this.btn_preset_rem.TabIndex = 13;
            this.btn_preset_rem.Tag = "";
            this.btn_preset_rem.Text = "Vorgabe entfernen";
            this.btn_preset_rem.UseVisualStyleBackColor = true;
            this.btn_preset_rem.Click += new System.EventHandler(this.btn_preset_rem_Click);
            // 
            // btn_preset
            // 
            this.btn_preset.Location = new System.Drawing.Point(270, 180);
            this.btn_preset.Name = "btn_preset";
            this.btn_preset.Size = new System.Drawing.Size(120, 23);
            this.btn_preset.TabIndex = 12;
            this.btn_preset.Tag = "";
            this.btn_preset.Text = "Als Vorgabe";
            this.btn_preset.UseVisualStyleBackColor = true;
            this.btn_preset.Click += new System.EventHandler(this.btn_preset_Click);
            // 
            // btn_object
            // 
            this.btn_object.Location = new System.Drawing.Point(270, 151);
            this.btn_object.Name = "btn_object";
            this.btn_object.Size = new System.Drawing.Size(120, 23);
            this.btn_object.TabIndex = 11;
            this.btn_object.Tag = "";
            this.btn_object.Text = "Objekt <";
            this.btn_object.UseVisualStyleBackColor = true;
            this.btn_object.Click += new System.EventHandler(this.btn_object_Click);
            // 
            // dp_img
            // 
            this.dp_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dp_img.BackColor = System.Drawing.SystemColors.Control;
            this.dp_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.dp_img.Location = new System.Drawing.Point(14, 31);
            this.dp_img.MinimumSize = new System.Drawing.Size(385, 430);
            this.dp_img.Name = "dp_img";
            this.dp_img.Size = new System.Drawing.Size(385, 459);
            this.dp_img.TabIndex = 47;
            this.dp_img.TabStop = false;
            this.dp_img.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dp_img_MouseDown);
            // 
            // LogiElemDlg_Elevation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(823, 529);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.dp_img);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(839, 567);
            this.Name = "LogiElemDlg_Elevation";
            this.Text = "LogiKal - Element";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.dp_img, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.tab_main.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).EndInit();
            this.tab_setting.ResumeLayout(false);
            this.tab_panel.ResumeLayout(false);
            this.tab_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_panel_img)).EndInit();
            this.tab_admin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.TabPage tab_main;
        private System.Windows.Forms.Button btn_logikal;
        private System.Windows.Forms.TabPage tab_setting;
        private System.Windows.Forms.TabPage tab_panel;
        private System.Windows.Forms.TabPage tab_admin;
        private SolriNia.Controls.CplDisplayImage dp_img;
        private SolriNia.Controls.CplLabelTextBox tb_label;
        private SolriNia.Controls.CplLabelEditButton btn_label_edit;
        private SolriNia.Controls.CplCountryComboBox cb_country;
        private System.Windows.Forms.Label lbl12;
        private System.Windows.Forms.Button btn_preset_rem;
        private System.Windows.Forms.Button btn_preset;
        private System.Windows.Forms.Button btn_object;
        private System.Windows.Forms.Label lbl7;
        private System.Windows.Forms.Label lbl_dim;
        private System.Windows.Forms.Label lbl11;
        private System.Windows.Forms.Label lbl_serie;
        private System.Windows.Forms.Label lbl10;
        private System.Windows.Forms.Label lbl_view;
        private System.Windows.Forms.Button btn_edit;
        private System.Windows.Forms.CheckBox chk_is_attach;
        private System.Windows.Forms.ListBox lb_panel_lst;
        private SolriNia.Controls.CplDisplayImage dp_panel_img;
        private System.Windows.Forms.Label lbl_msg;
        private System.Windows.Forms.PictureBox pb_error;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Label lot_label_lbl;
        private System.Windows.Forms.Label project_label_lbl;
        private System.Windows.Forms.Label lot_lbl;
        private System.Windows.Forms.Label project_lbl;
        private System.Windows.Forms.Label lot_txt;
        private System.Windows.Forms.Label project_txt;
        private System.Windows.Forms.Label lbl_subtype;
        private System.Windows.Forms.Button btn_order_edit;
        private System.Windows.Forms.Label lbl_nbr;
        private System.Windows.Forms.Label lbl_nbr_txt;
        private SolriNia.Controls.cplTextBox tb_nbr;
        private SolriNia.Controls.cplTextBox tb_position;
        private System.Windows.Forms.Label lbl_position;
        private SolriNia.Controls.cplTextBox tb_tag;
        private System.Windows.Forms.Label lbl_tag;
        private SolriNia.Controls.AthLogiElemElevationSettingCtrl athLogiElemSettingCtrl1;
    }
}
