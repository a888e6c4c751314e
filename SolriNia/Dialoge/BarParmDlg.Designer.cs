namespace SolriNia.Dialoge {
    partial class BarParmDlg {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarParmDlg));
            this.dp_img = new SolriNia.Controls.CplDisplayImage();
            this.athFlowLayoutForPopup1 = new SolriNia.Controls.CplFlowLayoutForPopup();
            this.pop_planang = new SolriNia.Controls.CplModalPopup();
            this.btn_planang_get = new System.Windows.Forms.Button();
            this.tb_planang_set = new SolriNia.Controls.cplTextBox();
            this.tb_planang_min = new SolriNia.Controls.cplTextBox();
            this.tb_planang_max = new SolriNia.Controls.cplTextBox();
            this.pop_glazing = new SolriNia.Controls.CplModalPopup();
            this.cb_gd1 = new System.Windows.Forms.ComboBox();
            this.cb_gd2 = new System.Windows.Forms.ComboBox();
            this.chk_is_gd2 = new System.Windows.Forms.CheckBox();
            this.chk_is_gd1 = new System.Windows.Forms.CheckBox();
            this.pop_exchg = new SolriNia.Controls.CplModalPopup();
            this.lbl_exchg_lst = new System.Windows.Forms.Label();
            this.lbl_parts = new System.Windows.Forms.Label();
            this.lbl_cons = new System.Windows.Forms.Label();
            this.lb_exchg_lst = new System.Windows.Forms.ListBox();
            this.lb_parts = new System.Windows.Forms.ListBox();
            this.pop_stretch = new SolriNia.Controls.CplModalPopup();
            this.lbl_dd = new System.Windows.Forms.Label();
            this.lbl_db = new System.Windows.Forms.Label();
            this.btn_dd_get = new System.Windows.Forms.Button();
            this.tb_dd_set = new SolriNia.Controls.cplTextBox();
            this.tb_dd_min = new SolriNia.Controls.cplTextBox();
            this.tb_dd_max = new SolriNia.Controls.cplTextBox();
            this.btn_db_get = new System.Windows.Forms.Button();
            this.tb_db_set = new SolriNia.Controls.cplTextBox();
            this.tb_db_min = new SolriNia.Controls.cplTextBox();
            this.tb_db_max = new SolriNia.Controls.cplTextBox();
            this.pop_strut = new SolriNia.Controls.CplModalPopup();
            this.cb_cons = new System.Windows.Forms.ComboBox();
            this.btn_reset = new System.Windows.Forms.Button();
            this.lbl_label = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).BeginInit();
            this.athFlowLayoutForPopup1.SuspendLayout();
            this.pop_planang.InternalGroupBox.SuspendLayout();
            this.pop_planang.SuspendLayout();
            this.pop_glazing.InternalGroupBox.SuspendLayout();
            this.pop_glazing.SuspendLayout();
            this.pop_exchg.InternalGroupBox.SuspendLayout();
            this.pop_exchg.SuspendLayout();
            this.pop_stretch.InternalGroupBox.SuspendLayout();
            this.pop_stretch.SuspendLayout();
            this.pop_strut.InternalGroupBox.SuspendLayout();
            this.pop_strut.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(504, 510);
            this.panel4.TabIndex = 3;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // dp_img
            // 
            this.dp_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dp_img.BackColor = System.Drawing.SystemColors.Control;
            this.dp_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.dp_img.Location = new System.Drawing.Point(12, 31);
            this.dp_img.Name = "dp_img";
            this.dp_img.Size = new System.Drawing.Size(385, 459);
            this.dp_img.TabIndex = 3;
            this.dp_img.TabStop = false;
            // 
            // athFlowLayoutForPopup1
            // 
            this.athFlowLayoutForPopup1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athFlowLayoutForPopup1.Controls.Add(this.pop_planang);
            this.athFlowLayoutForPopup1.Controls.Add(this.pop_glazing);
            this.athFlowLayoutForPopup1.Controls.Add(this.pop_exchg);
            this.athFlowLayoutForPopup1.Controls.Add(this.pop_stretch);
            this.athFlowLayoutForPopup1.Controls.Add(this.pop_strut);
            this.athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.athFlowLayoutForPopup1.Location = new System.Drawing.Point(405, 27);
            this.athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
            this.athFlowLayoutForPopup1.Size = new System.Drawing.Size(335, 425);
            this.athFlowLayoutForPopup1.TabIndex = 1;
            // 
            // pop_planang
            // 
            this.pop_planang.AutoSize = true;
            this.pop_planang.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pop_planang.BackColor = System.Drawing.Color.Transparent;
            // 
            // pop_planang.InternalButton
            // 
            this.pop_planang.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_planang.InternalButton.Image = global::SolriNia.Properties.Resources.pfeil02;
            this.pop_planang.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pop_planang.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.pop_planang.InternalButton.Name = "InternalButton";
            this.pop_planang.InternalButton.Size = new System.Drawing.Size(323, 23);
            this.pop_planang.InternalButton.TabIndex = 0;
            this.pop_planang.InternalButton.Tag = "btn_planang";
            this.pop_planang.InternalButton.Text = "Flächenwinkel";
            this.pop_planang.InternalButton.UseVisualStyleBackColor = true;
            this.pop_planang.InternalButton.Click += new System.EventHandler(this.pop_planang_InternalButton_Click);
            // 
            // pop_planang.InternalGroupBox
            // 
            this.pop_planang.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_planang.InternalGroupBox.Controls.Add(this.btn_planang_get);
            this.pop_planang.InternalGroupBox.Controls.Add(this.tb_planang_set);
            this.pop_planang.InternalGroupBox.Controls.Add(this.tb_planang_min);
            this.pop_planang.InternalGroupBox.Controls.Add(this.tb_planang_max);
            this.pop_planang.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.pop_planang.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pop_planang.InternalGroupBox.Name = "InternalGroupBox";
            this.pop_planang.InternalGroupBox.Size = new System.Drawing.Size(323, 57);
            this.pop_planang.InternalGroupBox.TabIndex = 1;
            this.pop_planang.InternalGroupBox.TabStop = false;
            this.pop_planang.InternalGroupBox.Visible = false;
            this.pop_planang.Location = new System.Drawing.Point(3, 3);
            this.pop_planang.Name = "pop_planang";
            this.pop_planang.Size = new System.Drawing.Size(330, 86);
            this.pop_planang.TabIndex = 0;
            // 
            // btn_planang_get
            // 
            this.btn_planang_get.Location = new System.Drawing.Point(269, 22);
            this.btn_planang_get.Name = "btn_planang_get";
            this.btn_planang_get.Size = new System.Drawing.Size(40, 23);
            this.btn_planang_get.TabIndex = 3;
            this.btn_planang_get.Text = "<";
            this.btn_planang_get.UseVisualStyleBackColor = true;
            this.btn_planang_get.Click += new System.EventHandler(this.btn_planang_get_Click);
            // 
            // tb_planang_set
            // 
            this.tb_planang_set.Location = new System.Drawing.Point(182, 24);
            this.tb_planang_set.Name = "tb_planang_set";
            this.tb_planang_set.Size = new System.Drawing.Size(81, 20);
            this.tb_planang_set.TabIndex = 2;
            this.tb_planang_set.Validating += new System.ComponentModel.CancelEventHandler(this.tb_planang_set_Validating);
            // 
            // tb_planang_min
            // 
            this.tb_planang_min.Enabled = false;
            this.tb_planang_min.Location = new System.Drawing.Point(95, 24);
            this.tb_planang_min.Name = "tb_planang_min";
            this.tb_planang_min.Size = new System.Drawing.Size(81, 20);
            this.tb_planang_min.TabIndex = 1;
            // 
            // tb_planang_max
            // 
            this.tb_planang_max.Enabled = false;
            this.tb_planang_max.Location = new System.Drawing.Point(8, 24);
            this.tb_planang_max.Name = "tb_planang_max";
            this.tb_planang_max.Size = new System.Drawing.Size(81, 20);
            this.tb_planang_max.TabIndex = 0;
            // 
            // pop_glazing
            // 
            this.pop_glazing.AutoSize = true;
            this.pop_glazing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pop_glazing.BackColor = System.Drawing.Color.Transparent;
            // 
            // pop_glazing.InternalButton
            // 
            this.pop_glazing.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_glazing.InternalButton.Image = global::SolriNia.Properties.Resources.pfeil02;
            this.pop_glazing.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pop_glazing.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.pop_glazing.InternalButton.Name = "InternalButton";
            this.pop_glazing.InternalButton.Size = new System.Drawing.Size(323, 23);
            this.pop_glazing.InternalButton.TabIndex = 0;
            this.pop_glazing.InternalButton.Tag = "btn_glazing";
            this.pop_glazing.InternalButton.Text = "Einspannung";
            this.pop_glazing.InternalButton.UseVisualStyleBackColor = true;
            this.pop_glazing.InternalButton.Click += new System.EventHandler(this.pop_glazing_InternalButton_Click);
            // 
            // pop_glazing.InternalGroupBox
            // 
            this.pop_glazing.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_glazing.InternalGroupBox.Controls.Add(this.cb_gd1);
            this.pop_glazing.InternalGroupBox.Controls.Add(this.cb_gd2);
            this.pop_glazing.InternalGroupBox.Controls.Add(this.chk_is_gd2);
            this.pop_glazing.InternalGroupBox.Controls.Add(this.chk_is_gd1);
            this.pop_glazing.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.pop_glazing.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pop_glazing.InternalGroupBox.Name = "InternalGroupBox";
            this.pop_glazing.InternalGroupBox.Size = new System.Drawing.Size(323, 78);
            this.pop_glazing.InternalGroupBox.TabIndex = 1;
            this.pop_glazing.InternalGroupBox.TabStop = false;
            this.pop_glazing.InternalGroupBox.Visible = false;
            this.pop_glazing.Location = new System.Drawing.Point(3, 95);
            this.pop_glazing.Name = "pop_glazing";
            this.pop_glazing.Size = new System.Drawing.Size(330, 107);
            this.pop_glazing.TabIndex = 1;
            // 
            // cb_gd1
            // 
            this.cb_gd1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_gd1.FormattingEnabled = true;
            this.cb_gd1.Location = new System.Drawing.Point(100, 18);
            this.cb_gd1.Name = "cb_gd1";
            this.cb_gd1.Size = new System.Drawing.Size(70, 21);
            this.cb_gd1.TabIndex = 1;
            this.cb_gd1.SelectedIndexChanged += new System.EventHandler(this.cb_gd1_SelectedIndexChanged);
            // 
            // cb_gd2
            // 
            this.cb_gd2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_gd2.FormattingEnabled = true;
            this.cb_gd2.Location = new System.Drawing.Point(100, 45);
            this.cb_gd2.Name = "cb_gd2";
            this.cb_gd2.Size = new System.Drawing.Size(70, 21);
            this.cb_gd2.TabIndex = 3;
            this.cb_gd2.SelectedIndexChanged += new System.EventHandler(this.cb_gd2_SelectedIndexChanged);
            // 
            // chk_is_gd2
            // 
            this.chk_is_gd2.AutoSize = true;
            this.chk_is_gd2.Location = new System.Drawing.Point(8, 47);
            this.chk_is_gd2.Name = "chk_is_gd2";
            this.chk_is_gd2.Size = new System.Drawing.Size(60, 17);
            this.chk_is_gd2.TabIndex = 2;
            this.chk_is_gd2.Text = "Rechts";
            this.chk_is_gd2.UseVisualStyleBackColor = true;
            this.chk_is_gd2.CheckedChanged += new System.EventHandler(this.chk_is_gd2_CheckedChanged);
            // 
            // chk_is_gd1
            // 
            this.chk_is_gd1.AutoSize = true;
            this.chk_is_gd1.Location = new System.Drawing.Point(8, 20);
            this.chk_is_gd1.Name = "chk_is_gd1";
            this.chk_is_gd1.Size = new System.Drawing.Size(51, 17);
            this.chk_is_gd1.TabIndex = 0;
            this.chk_is_gd1.Text = "Links";
            this.chk_is_gd1.UseVisualStyleBackColor = true;
            this.chk_is_gd1.CheckedChanged += new System.EventHandler(this.chk_is_gd1_CheckedChanged);
            // 
            // pop_exchg
            // 
            this.pop_exchg.AutoSize = true;
            this.pop_exchg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pop_exchg.BackColor = System.Drawing.Color.Transparent;
            // 
            // pop_exchg.InternalButton
            // 
            this.pop_exchg.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_exchg.InternalButton.Image = global::SolriNia.Properties.Resources.pfeil02;
            this.pop_exchg.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pop_exchg.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.pop_exchg.InternalButton.Name = "InternalButton";
            this.pop_exchg.InternalButton.Size = new System.Drawing.Size(323, 23);
            this.pop_exchg.InternalButton.TabIndex = 0;
            this.pop_exchg.InternalButton.Tag = "btn_exchg";
            this.pop_exchg.InternalButton.Text = "Varianten";
            this.pop_exchg.InternalButton.UseVisualStyleBackColor = true;
            this.pop_exchg.InternalButton.Click += new System.EventHandler(this.pop_exchg_InternalButton_Click);
            // 
            // pop_exchg.InternalGroupBox
            // 
            this.pop_exchg.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_exchg.InternalGroupBox.Controls.Add(this.lbl_exchg_lst);
            this.pop_exchg.InternalGroupBox.Controls.Add(this.lbl_parts);
            this.pop_exchg.InternalGroupBox.Controls.Add(this.lb_exchg_lst);
            this.pop_exchg.InternalGroupBox.Controls.Add(this.lb_parts);
            this.pop_exchg.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.pop_exchg.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pop_exchg.InternalGroupBox.Name = "InternalGroupBox";
            this.pop_exchg.InternalGroupBox.Size = new System.Drawing.Size(323, 260);
            this.pop_exchg.InternalGroupBox.TabIndex = 1;
            this.pop_exchg.InternalGroupBox.TabStop = false;
            this.pop_exchg.InternalGroupBox.Visible = false;
            this.pop_exchg.Location = new System.Drawing.Point(339, 3);
            this.pop_exchg.Name = "pop_exchg";
            this.pop_exchg.Size = new System.Drawing.Size(330, 289);
            this.pop_exchg.TabIndex = 2;
            // 
            // lbl_exchg_lst
            // 
            this.lbl_exchg_lst.AutoSize = true;
            this.lbl_exchg_lst.Location = new System.Drawing.Point(8, 106);
            this.lbl_exchg_lst.Name = "lbl_exchg_lst";
            this.lbl_exchg_lst.Size = new System.Drawing.Size(52, 13);
            this.lbl_exchg_lst.TabIndex = 2;
            this.lbl_exchg_lst.Text = "Varianten";
            // 
            // lbl_parts
            // 
            this.lbl_parts.AutoSize = true;
            this.lbl_parts.Location = new System.Drawing.Point(8, 17);
            this.lbl_parts.Name = "lbl_parts";
            this.lbl_parts.Size = new System.Drawing.Size(45, 13);
            this.lbl_parts.TabIndex = 0;
            this.lbl_parts.Text = "Bauteile";
            // 
            // lbl_cons
            // 
            this.lbl_cons.AutoSize = true;
            this.lbl_cons.Location = new System.Drawing.Point(8, 17);
            this.lbl_cons.Name = "lbl_cons";
            this.lbl_cons.Size = new System.Drawing.Size(45, 13);
            this.lbl_cons.TabIndex = 0;
            this.lbl_cons.Text = "Konstruktion";
            // 
            // lb_exchg_lst
            // 
            this.lb_exchg_lst.FormattingEnabled = true;
            this.lb_exchg_lst.Location = new System.Drawing.Point(11, 124);
            this.lb_exchg_lst.Name = "lb_exchg_lst";
            this.lb_exchg_lst.Size = new System.Drawing.Size(300, 125);
            this.lb_exchg_lst.TabIndex = 3;
            this.lb_exchg_lst.Tag = "";
            this.lb_exchg_lst.SelectedIndexChanged += new System.EventHandler(this.lb_exchg_lst_SelectedIndexChanged);
            // 
            // lb_parts
            // 
            this.lb_parts.FormattingEnabled = true;
            this.lb_parts.Location = new System.Drawing.Point(11, 35);
            this.lb_parts.Name = "lb_parts";
            this.lb_parts.Size = new System.Drawing.Size(300, 65);
            this.lb_parts.TabIndex = 1;
            this.lb_parts.Tag = "";
            this.lb_parts.SelectedIndexChanged += new System.EventHandler(this.lb_parts_SelectedIndexChanged);
            // 
            // pop_stretch
            // 
            this.pop_stretch.AutoSize = true;
            this.pop_stretch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pop_stretch.BackColor = System.Drawing.Color.Transparent;
            // 
            // pop_stretch.InternalButton
            // 
            this.pop_stretch.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_stretch.InternalButton.Image = global::SolriNia.Properties.Resources.pfeil02;
            this.pop_stretch.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pop_stretch.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.pop_stretch.InternalButton.Name = "InternalButton";
            this.pop_stretch.InternalButton.Size = new System.Drawing.Size(323, 23);
            this.pop_stretch.InternalButton.TabIndex = 0;
            this.pop_stretch.InternalButton.Tag = "btn_stretch";
            this.pop_stretch.InternalButton.Text = "Strecken";
            this.pop_stretch.InternalButton.UseVisualStyleBackColor = true;
            this.pop_stretch.InternalButton.Click += new System.EventHandler(this.pop_stretch_InternalButton_Click);
            // 
            // pop_stretch.InternalGroupBox
            // 
            this.pop_stretch.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_stretch.InternalGroupBox.Controls.Add(this.lbl_dd);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.lbl_db);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.btn_dd_get);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_dd_set);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_dd_min);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_dd_max);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.btn_db_get);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_db_set);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_db_min);
            this.pop_stretch.InternalGroupBox.Controls.Add(this.tb_db_max);
            this.pop_stretch.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.pop_stretch.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pop_stretch.InternalGroupBox.Name = "InternalGroupBox";
            this.pop_stretch.InternalGroupBox.Size = new System.Drawing.Size(323, 118);
            this.pop_stretch.InternalGroupBox.TabIndex = 1;
            this.pop_stretch.InternalGroupBox.TabStop = false;
            this.pop_stretch.InternalGroupBox.Visible = false;
            this.pop_stretch.Location = new System.Drawing.Point(675, 3);
            this.pop_stretch.Name = "pop_stretch";
            this.pop_stretch.Size = new System.Drawing.Size(330, 147);
            this.pop_stretch.TabIndex = 3;
            // 
            // lbl_dd
            // 
            this.lbl_dd.AutoSize = true;
            this.lbl_dd.Location = new System.Drawing.Point(5, 66);
            this.lbl_dd.Name = "lbl_dd";
            this.lbl_dd.Size = new System.Drawing.Size(35, 13);
            this.lbl_dd.TabIndex = 5;
            this.lbl_dd.Text = "Dicke";
            // 
            // lbl_db
            // 
            this.lbl_db.AutoSize = true;
            this.lbl_db.Location = new System.Drawing.Point(5, 17);
            this.lbl_db.Name = "lbl_db";
            this.lbl_db.Size = new System.Drawing.Size(34, 13);
            this.lbl_db.TabIndex = 0;
            this.lbl_db.Text = "Breite";
            // 
            // btn_dd_get
            // 
            this.btn_dd_get.Location = new System.Drawing.Point(269, 82);
            this.btn_dd_get.Name = "btn_dd_get";
            this.btn_dd_get.Size = new System.Drawing.Size(40, 23);
            this.btn_dd_get.TabIndex = 9;
            this.btn_dd_get.Text = "<";
            this.btn_dd_get.UseVisualStyleBackColor = true;
            this.btn_dd_get.Click += new System.EventHandler(this.btn_dd_get_Click);
            // 
            // tb_dd_set
            // 
            this.tb_dd_set.Location = new System.Drawing.Point(182, 84);
            this.tb_dd_set.Name = "tb_dd_set";
            this.tb_dd_set.Size = new System.Drawing.Size(81, 20);
            this.tb_dd_set.TabIndex = 8;
            this.tb_dd_set.Validating += new System.ComponentModel.CancelEventHandler(this.tb_dd_set_Validating);
            // 
            // tb_dd_min
            // 
            this.tb_dd_min.Enabled = false;
            this.tb_dd_min.Location = new System.Drawing.Point(95, 84);
            this.tb_dd_min.Name = "tb_dd_min";
            this.tb_dd_min.Size = new System.Drawing.Size(81, 20);
            this.tb_dd_min.TabIndex = 7;
            // 
            // tb_dd_max
            // 
            this.tb_dd_max.Enabled = false;
            this.tb_dd_max.Location = new System.Drawing.Point(8, 84);
            this.tb_dd_max.Name = "tb_dd_max";
            this.tb_dd_max.Size = new System.Drawing.Size(81, 20);
            this.tb_dd_max.TabIndex = 6;
            // 
            // btn_db_get
            // 
            this.btn_db_get.Location = new System.Drawing.Point(269, 33);
            this.btn_db_get.Name = "btn_db_get";
            this.btn_db_get.Size = new System.Drawing.Size(40, 23);
            this.btn_db_get.TabIndex = 4;
            this.btn_db_get.Text = "<";
            this.btn_db_get.UseVisualStyleBackColor = true;
            this.btn_db_get.Click += new System.EventHandler(this.btn_db_get_Click);
            // 
            // tb_db_set
            // 
            this.tb_db_set.Location = new System.Drawing.Point(182, 35);
            this.tb_db_set.Name = "tb_db_set";
            this.tb_db_set.Size = new System.Drawing.Size(81, 20);
            this.tb_db_set.TabIndex = 3;
            this.tb_db_set.Validating += new System.ComponentModel.CancelEventHandler(this.tb_db_set_Validating);
            // 
            // tb_db_min
            // 
            this.tb_db_min.Enabled = false;
            this.tb_db_min.Location = new System.Drawing.Point(95, 35);
            this.tb_db_min.Name = "tb_db_min";
            this.tb_db_min.Size = new System.Drawing.Size(81, 20);
            this.tb_db_min.TabIndex = 2;
            // 
            // tb_db_max
            // 
            this.tb_db_max.Enabled = false;
            this.tb_db_max.Location = new System.Drawing.Point(8, 35);
            this.tb_db_max.Name = "tb_db_max";
            this.tb_db_max.Size = new System.Drawing.Size(81, 20);
            this.tb_db_max.TabIndex = 1;
            // 
            // pop_strut
            // 
            this.pop_strut.AutoSize = true;
            this.pop_strut.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pop_strut.BackColor = System.Drawing.Color.Transparent;
            // 
            // pop_strut.InternalButton
            // 
            this.pop_strut.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_strut.InternalButton.Image = global::SolriNia.Properties.Resources.pfeil02;
            this.pop_strut.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pop_strut.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.pop_strut.InternalButton.Name = "InternalButton";
            this.pop_strut.InternalButton.Size = new System.Drawing.Size(323, 23);
            this.pop_strut.InternalButton.TabIndex = 0;
            this.pop_strut.InternalButton.Tag = "btn_strut";
            this.pop_strut.InternalButton.Text = "Versteifung";
            this.pop_strut.InternalButton.UseVisualStyleBackColor = true;
            this.pop_strut.InternalButton.Click += new System.EventHandler(this.pop_strut_InternalButton_Click);
            // 
            // pop_strut.InternalGroupBox
            // 
            this.pop_strut.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pop_strut.InternalGroupBox.Controls.Add(this.lbl_cons);
            this.pop_strut.InternalGroupBox.Controls.Add(this.cb_cons);
            this.pop_strut.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.pop_strut.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pop_strut.InternalGroupBox.Name = "InternalGroupBox";
            this.pop_strut.InternalGroupBox.Size = new System.Drawing.Size(323, 68);
            this.pop_strut.InternalGroupBox.TabIndex = 1;
            this.pop_strut.InternalGroupBox.TabStop = false;
            this.pop_strut.InternalGroupBox.Visible = false;
            this.pop_strut.Location = new System.Drawing.Point(675, 156);
            this.pop_strut.Name = "pop_strut";
            this.pop_strut.Size = new System.Drawing.Size(330, 86);
            this.pop_strut.TabIndex = 4;
            // 
            // cb_cons
            // 
            this.cb_cons.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_cons.FormattingEnabled = true;
            this.cb_cons.Location = new System.Drawing.Point(9, 35);
            this.cb_cons.Name = "cb_cons";
            this.cb_cons.Size = new System.Drawing.Size(220, 21);
            this.cb_cons.TabIndex = 1;
            this.cb_cons.SelectedIndexChanged += new System.EventHandler(this.cb_cons_SelectedIndexChanged);
            // 
            // btn_reset
            // 
            this.btn_reset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_reset.Location = new System.Drawing.Point(411, 467);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.Size = new System.Drawing.Size(323, 23);
            this.btn_reset.TabIndex = 2;
            this.btn_reset.Text = "Rücksetzen";
            this.btn_reset.UseVisualStyleBackColor = true;
            this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
            // 
            // lbl_label
            // 
            this.lbl_label.AutoSize = true;
            this.lbl_label.Location = new System.Drawing.Point(9, 9);
            this.lbl_label.Name = "lbl_label";
            this.lbl_label.Size = new System.Drawing.Size(29, 13);
            this.lbl_label.TabIndex = 0;
            this.lbl_label.Text = "label";
            // 
            // AthBarParmDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 545);
            this.Controls.Add(this.athFlowLayoutForPopup1);
            this.Controls.Add(this.btn_reset);
            this.Controls.Add(this.lbl_label);
            this.Controls.Add(this.dp_img);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));     
            this.MinimumSize = new System.Drawing.Size(760, 580);
            this.Name = "AthBarParmDlg";
            this.Text = "Parameter Stabbaugruppe";
            this.Controls.SetChildIndex(this.dp_img, 0);
            this.Controls.SetChildIndex(this.lbl_label, 0);
            this.Controls.SetChildIndex(this.btn_reset, 0);
            this.Controls.SetChildIndex(this.athFlowLayoutForPopup1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).EndInit();
            this.athFlowLayoutForPopup1.ResumeLayout(false);
            this.athFlowLayoutForPopup1.PerformLayout();
            this.pop_planang.InternalGroupBox.ResumeLayout(false);
            this.pop_planang.InternalGroupBox.PerformLayout();
            this.pop_planang.ResumeLayout(false);
            this.pop_glazing.InternalGroupBox.ResumeLayout(false);
            this.pop_glazing.InternalGroupBox.PerformLayout();
            this.pop_glazing.ResumeLayout(false);
            this.pop_exchg.InternalGroupBox.ResumeLayout(false);
            this.pop_exchg.InternalGroupBox.PerformLayout();
            this.pop_exchg.ResumeLayout(false);
            this.pop_stretch.InternalGroupBox.ResumeLayout(false);
            this.pop_stretch.InternalGroupBox.PerformLayout();
            this.pop_stretch.ResumeLayout(false);
            this.pop_strut.InternalGroupBox.ResumeLayout(false);
            this.pop_strut.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private SolriNia.Controls.CplDisplayImage dp_img;
        private SolriNia.Controls.CplFlowLayoutForPopup athFlowLayoutForPopup1;
        private SolriNia.Controls.CplModalPopup pop_exchg;
        private SolriNia.Controls.CplModalPopup pop_planang;
        private SolriNia.Controls.CplModalPopup pop_glazing;
        private SolriNia.Controls.CplModalPopup pop_strut;      
        private System.Windows.Forms.ListBox lb_parts;
        private System.Windows.Forms.ListBox lb_exchg_lst;
        private System.Windows.Forms.Label lbl_exchg_lst;
        private System.Windows.Forms.Label lbl_parts;
        private System.Windows.Forms.Label lbl_cons;
        private SolriNia.Controls.cplTextBox tb_planang_min;
        private SolriNia.Controls.cplTextBox tb_planang_max;
        private System.Windows.Forms.Button btn_planang_get;
        private SolriNia.Controls.cplTextBox tb_planang_set;
        private System.Windows.Forms.ComboBox cb_gd1;
        private System.Windows.Forms.ComboBox cb_gd2;
        private System.Windows.Forms.CheckBox chk_is_gd2;
        private System.Windows.Forms.CheckBox chk_is_gd1;
        private System.Windows.Forms.ComboBox cb_cons;
        private SolriNia.Controls.CplModalPopup pop_stretch;
        private System.Windows.Forms.Label lbl_dd;
        private System.Windows.Forms.Label lbl_db;
        private System.Windows.Forms.Button btn_dd_get;
        private SolriNia.Controls.cplTextBox tb_dd_set;
        private SolriNia.Controls.cplTextBox tb_dd_min;
        private SolriNia.Controls.cplTextBox tb_dd_max;
        private System.Windows.Forms.Button btn_db_get;
        private SolriNia.Controls.cplTextBox tb_db_set;
        private SolriNia.Controls.cplTextBox tb_db_min;
        private SolriNia.Controls.cplTextBox tb_db_max;
        private System.Windows.Forms.Button btn_reset;
        private System.Windows.Forms.Label lbl_label;




    }
}
