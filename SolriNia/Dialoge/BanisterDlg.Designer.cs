namespace SolriNia.Dialoge
{
	partial class BanisterDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BanisterDlg));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.propTab = new System.Windows.Forms.TabPage();
			this.gb6 = new System.Windows.Forms.GroupBox();
			this.outlRadio = new System.Windows.Forms.RadioButton();
			this.orthoRadio = new System.Windows.Forms.RadioButton();
			this.gb5 = new System.Windows.Forms.GroupBox();
			this.horRadio = new System.Windows.Forms.RadioButton();
			this.vertRadio = new System.Windows.Forms.RadioButton();
			this.gb2 = new System.Windows.Forms.GroupBox();
			this.gb3 = new System.Windows.Forms.GroupBox();
			this.lbl3 = new System.Windows.Forms.Label();
			this.nbrLbl = new System.Windows.Forms.Label();
			this.distTxtLbl = new System.Windows.Forms.Label();
			this.distLbl = new System.Windows.Forms.Label();
			this.axisRadio = new System.Windows.Forms.RadioButton();
			this.dloRadio = new System.Windows.Forms.RadioButton();
			this.lbl1 = new System.Windows.Forms.Label();
			this.dmaxTb = new SolriNia.Controls.cplTextBox();
			this.gb4 = new System.Windows.Forms.GroupBox();
			this.baselineRadio = new System.Windows.Forms.RadioButton();
			this.ucsRadio = new System.Windows.Forms.RadioButton();
			this.gb7 = new System.Windows.Forms.GroupBox();
			this.editBtn = new System.Windows.Forms.Button();
			this.labelLbl = new System.Windows.Forms.Label();
			this.sourceCb = new SolriNia.Controls.CplComboBox();
			this.profImgDp = new SolriNia.Controls.CplDisplayImage();
			this.projectS = new System.Windows.Forms.RadioButton();
			this.projectN = new System.Windows.Forms.RadioButton();
			this.projectU = new System.Windows.Forms.RadioButton();
			this.project0 = new System.Windows.Forms.RadioButton();
			this.adminTab = new System.Windows.Forms.TabPage();
			this.presetRemBtn = new System.Windows.Forms.Button();
			this.presetBtn = new System.Windows.Forms.Button();
			this.gb8 = new System.Windows.Forms.GroupBox();
			this.lbl5 = new System.Windows.Forms.Label();
			this.nameLbl = new SolriNia.Controls.CplNameLabel();
			this.txtgenBtn = new SolriNia.Controls.CplTxtgenButton();
			this.lbl6 = new System.Windows.Forms.Label();
			this.folderLbl = new SolriNia.Controls.CplProdSysLabel();
			this.countryCb = new SolriNia.Controls.CplCountryComboBox();
			this.lbl4 = new System.Windows.Forms.Label();
			this.labelEditBtn = new SolriNia.Controls.CplLabelEditButton();
			this.labelTb = new SolriNia.Controls.CplLabelTextBox();
			this.lbl7 = new System.Windows.Forms.Label();
			this.orderTb = new SolriNia.Controls.cplTextBox();
			this.resetBtn = new System.Windows.Forms.Button();
			this.objectBtn = new System.Windows.Forms.Button();
			this.saveBtn = new System.Windows.Forms.Button();
			this.restoreBtn = new System.Windows.Forms.Button();
			this.auxChk = new System.Windows.Forms.CheckBox();
			this.hiddenChk = new System.Windows.Forms.CheckBox();
			this.imgDp = new SolriNia.Controls.CplDisplayImage();
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.centerChk = new System.Windows.Forms.CheckBox();
			this.panel4.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.propTab.SuspendLayout();
			this.gb6.SuspendLayout();
			this.gb5.SuspendLayout();
			this.gb2.SuspendLayout();
			this.gb3.SuspendLayout();
			this.gb4.SuspendLayout();
			this.gb7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.profImgDp)).BeginInit();
			this.adminTab.SuspendLayout();
			this.gb8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
			this.gb1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(530, 471);
			this.panel4.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.propTab);
			this.tabControl1.Controls.Add(this.adminTab);
			this.tabControl1.Location = new System.Drawing.Point(389, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(374, 456);
			this.tabControl1.TabIndex = 2;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// propTab
			// 
			this.propTab.Controls.Add(this.gb6);
			this.propTab.Controls.Add(this.gb5);
			this.propTab.Controls.Add(this.gb2);
			this.propTab.Controls.Add(this.gb4);
			this.propTab.Controls.Add(this.gb7);
			this.propTab.Location = new System.Drawing.Point(4, 22);
			this.propTab.Name = "propTab";
			this.propTab.Padding = new System.Windows.Forms.Padding(3);
			this.propTab.Size = new System.Drawing.Size(366, 430);
			this.propTab.TabIndex = 0;
			this.propTab.Text = "Stakete";
			this.propTab.UseVisualStyleBackColor = true;
			// 
			// gb6
			// 
			this.gb6.Controls.Add(this.outlRadio);
			this.gb6.Controls.Add(this.orthoRadio);
			this.gb6.Location = new System.Drawing.Point(244, 139);
			this.gb6.Name = "gb6";
			this.gb6.Size = new System.Drawing.Size(113, 72);
			this.gb6.TabIndex = 3;
			this.gb6.TabStop = false;
			this.gb6.Text = "Zuschnitt";
			// 
			// outlRadio
			// 
			this.outlRadio.AutoSize = true;
			this.outlRadio.Location = new System.Drawing.Point(17, 42);
			this.outlRadio.Name = "outlRadio";
			this.outlRadio.Size = new System.Drawing.Size(56, 17);
			this.outlRadio.TabIndex = 1;
			this.outlRadio.Text = "Kontur";
			this.outlRadio.UseVisualStyleBackColor = true;
			this.outlRadio.CheckedChanged += new System.EventHandler(this.outlRadio_CheckedChanged);
			// 
			// orthoRadio
			// 
			this.orthoRadio.AutoSize = true;
			this.orthoRadio.Location = new System.Drawing.Point(17, 19);
			this.orthoRadio.Name = "orthoRadio";
			this.orthoRadio.Size = new System.Drawing.Size(77, 17);
			this.orthoRadio.TabIndex = 0;
			this.orthoRadio.TabStop = true;
			this.orthoRadio.Text = "Orthogonal";
			this.orthoRadio.UseVisualStyleBackColor = true;
			this.orthoRadio.CheckedChanged += new System.EventHandler(this.orthoRadio_CheckedChanged);
			// 
			// gb5
			// 
			this.gb5.Controls.Add(this.horRadio);
			this.gb5.Controls.Add(this.vertRadio);
			this.gb5.Location = new System.Drawing.Point(125, 139);
			this.gb5.Name = "gb5";
			this.gb5.Size = new System.Drawing.Size(113, 72);
			this.gb5.TabIndex = 2;
			this.gb5.TabStop = false;
			this.gb5.Text = "Richtung";
			// 
			// horRadio
			// 
			this.horRadio.AutoSize = true;
			this.horRadio.Location = new System.Drawing.Point(17, 42);
			this.horRadio.Name = "horRadio";
			this.horRadio.Size = new System.Drawing.Size(72, 17);
			this.horRadio.TabIndex = 1;
			this.horRadio.Text = "Horizontal";
			this.horRadio.UseVisualStyleBackColor = true;
			this.horRadio.CheckedChanged += new System.EventHandler(this.horRadio_CheckedChanged);
			// 
			// vertRadio
			// 
			this.vertRadio.AutoSize = true;
			this.vertRadio.Location = new System.Drawing.Point(17, 19);
			this.vertRadio.Name = "vertRadio";
			this.vertRadio.Size = new System.Drawing.Size(60, 17);
			this.vertRadio.TabIndex = 0;
			this.vertRadio.TabStop = true;
			this.vertRadio.Text = "Vertikal";
			this.vertRadio.UseVisualStyleBackColor = true;
			this.vertRadio.CheckedChanged += new System.EventHandler(this.vertRadio_CheckedChanged);
			// 
			// gb2
			// 
			this.gb2.Controls.Add(this.gb3);
			this.gb2.Location = new System.Drawing.Point(6, 3);
			this.gb2.Name = "gb2";
			this.gb2.Size = new System.Drawing.Size(351, 130);
			this.gb2.TabIndex = 0;
			this.gb2.TabStop = false;
			this.gb2.Text = "Teilung";
			// 
			// gb3
			// 
			this.gb3.Controls.Add(this.lbl3);
			this.gb3.Controls.Add(this.nbrLbl);
			this.gb3.Controls.Add(this.distTxtLbl);
			this.gb3.Controls.Add(this.distLbl);
			this.gb3.Controls.Add(this.axisRadio);
			this.gb3.Controls.Add(this.dloRadio);
			this.gb3.Controls.Add(this.lbl1);
			this.gb3.Controls.Add(this.dmaxTb);
			this.gb3.Location = new System.Drawing.Point(13, 19);
			this.gb3.Name = "gb3";
			this.gb3.Size = new System.Drawing.Size(328, 102);
			this.gb3.TabIndex = 0;
			this.gb3.TabStop = false;
			this.gb3.Text = "Abstand";
			// 
			// lbl3
			// 
			this.lbl3.AutoSize = true;
			this.lbl3.Location = new System.Drawing.Point(140, 73);
			this.lbl3.Name = "lbl3";
			this.lbl3.Size = new System.Drawing.Size(35, 13);
			this.lbl3.TabIndex = 7;
			this.lbl3.Text = "Stäbe";
			// 
			// nbrLbl
			// 
			this.nbrLbl.AutoSize = true;
			this.nbrLbl.Location = new System.Drawing.Point(180, 73);
			this.nbrLbl.Name = "nbrLbl";
			this.nbrLbl.Size = new System.Drawing.Size(19, 13);
			this.nbrLbl.TabIndex = 8;
			this.nbrLbl.Text = "27";
			// 
			// distTxtLbl
			// 
			this.distTxtLbl.AutoSize = true;
			this.distTxtLbl.Location = new System.Drawing.Point(12, 73);
			this.distTxtLbl.Name = "distTxtLbl";
			this.distTxtLbl.Size = new System.Drawing.Size(18, 13);
			this.distTxtLbl.TabIndex = 5;
			this.distTxtLbl.Text = "Ist";
			// 
			// distLbl
			// 
			this.distLbl.AutoSize = true;
			this.distLbl.Location = new System.Drawing.Point(52, 73);
			this.distLbl.Name = "distLbl";
			this.distLbl.Size = new System.Drawing.Size(28, 13);
			this.distLbl.TabIndex = 6;
			this.distLbl.Text = "99.1";
			// 
			// axisRadio
			// 
			this.axisRadio.AutoSize = true;
			this.axisRadio.Location = new System.Drawing.Point(142, 19);
			this.axisRadio.Name = "axisRadio";
			this.axisRadio.Size = new System.Drawing.Size(69, 17);
			this.axisRadio.TabIndex = 1;
			this.axisRadio.TabStop = true;
			this.axisRadio.Text = "Achsmaß";
			this.axisRadio.UseVisualStyleBackColor = true;
			this.axisRadio.CheckedChanged += new System.EventHandler(this.axisRadio_CheckedChanged);
			// 
			// dloRadio
			// 
			this.dloRadio.AutoSize = true;
			this.dloRadio.Location = new System.Drawing.Point(15, 19);
			this.dloRadio.Name = "dloRadio";
			this.dloRadio.Size = new System.Drawing.Size(68, 17);
			this.dloRadio.TabIndex = 0;
			this.dloRadio.TabStop = true;
			this.dloRadio.Text = "Lichtmaß";
			this.dloRadio.UseVisualStyleBackColor = true;
			this.dloRadio.CheckedChanged += new System.EventHandler(this.dloRadio_CheckedChanged);
			// 
			// lbl1
			// 
			this.lbl1.AutoSize = true;
			this.lbl1.Location = new System.Drawing.Point(12, 48);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(45, 13);
			this.lbl1.TabIndex = 2;
			this.lbl1.Text = "Maximal";
			// 
			// dmaxTb
			// 
			this.dmaxTb.Location = new System.Drawing.Point(74, 45);
			this.dmaxTb.Name = "dmaxTb";
			this.dmaxTb.Size = new System.Drawing.Size(100, 20);
			this.dmaxTb.TabIndex = 3;
			this.dmaxTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.dmaxTb.Validating += new System.ComponentModel.CancelEventHandler(this.dmaxTb_Validating);
			// 
			// gb4
			// 
			this.gb4.Controls.Add(this.baselineRadio);
			this.gb4.Controls.Add(this.ucsRadio);
			this.gb4.Location = new System.Drawing.Point(6, 139);
			this.gb4.Name = "gb4";
			this.gb4.Size = new System.Drawing.Size(113, 72);
			this.gb4.TabIndex = 1;
			this.gb4.TabStop = false;
			this.gb4.Text = "Ausrichtung";
			// 
			// baselineRadio
			// 
			this.baselineRadio.AutoSize = true;
			this.baselineRadio.Location = new System.Drawing.Point(17, 42);
			this.baselineRadio.Name = "baselineRadio";
			this.baselineRadio.Size = new System.Drawing.Size(68, 17);
			this.baselineRadio.TabIndex = 1;
			this.baselineRadio.Text = "Basislinie";
			this.baselineRadio.UseVisualStyleBackColor = true;
			this.baselineRadio.CheckedChanged += new System.EventHandler(this.baselineRadio_CheckedChanged);
			// 
			// ucsRadio
			// 
			this.ucsRadio.AutoSize = true;
			this.ucsRadio.Location = new System.Drawing.Point(17, 19);
			this.ucsRadio.Name = "ucsRadio";
			this.ucsRadio.Size = new System.Drawing.Size(46, 17);
			this.ucsRadio.TabIndex = 0;
			this.ucsRadio.TabStop = true;
			this.ucsRadio.Text = "BKS";
			this.ucsRadio.UseVisualStyleBackColor = true;
			this.ucsRadio.CheckedChanged += new System.EventHandler(this.ucsRadio_CheckedChanged);
			// 
			// gb7
			// 
			this.gb7.Controls.Add(this.editBtn);
			this.gb7.Controls.Add(this.labelLbl);
			this.gb7.Controls.Add(this.sourceCb);
			this.gb7.Controls.Add(this.profImgDp);
			this.gb7.Controls.Add(this.projectS);
			this.gb7.Controls.Add(this.projectN);
			this.gb7.Controls.Add(this.projectU);
			this.gb7.Controls.Add(this.project0);
			this.gb7.Location = new System.Drawing.Point(6, 217);
			this.gb7.Name = "gb7";
			this.gb7.Size = new System.Drawing.Size(351, 208);
			this.gb7.TabIndex = 0;
			this.gb7.TabStop = false;
			this.gb7.Text = "Profil";
			// 
			// editBtn
			// 
			this.editBtn.Location = new System.Drawing.Point(259, 17);
			this.editBtn.Name = "editBtn";
			this.editBtn.Size = new System.Drawing.Size(36, 23);
			this.editBtn.TabIndex = 1;
			this.editBtn.Text = "...";
			this.editBtn.UseVisualStyleBackColor = true;
			this.editBtn.Click += new System.EventHandler(this.editBtn_Click);
			// 
			// labelLbl
			// 
			this.labelLbl.AutoSize = true;
			this.labelLbl.Location = new System.Drawing.Point(14, 48);
			this.labelLbl.Name = "labelLbl";
			this.labelLbl.Size = new System.Drawing.Size(115, 13);
			this.labelLbl.TabIndex = 2;
			this.labelLbl.Text = "aaaaaaaaaaaaaaaaaa";
			// 
			// sourceCb
			// 
			this.sourceCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sourceCb.FormattingEnabled = true;
			this.sourceCb.Items.AddRange(new object[] {
			"Normteil",
			"Halbzeug",
			"Materialkontur"});
			this.sourceCb.Location = new System.Drawing.Point(13, 19);
			this.sourceCb.Name = "sourceCb";
			this.sourceCb.Size = new System.Drawing.Size(240, 21);
			this.sourceCb.TabIndex = 0;
			this.sourceCb.SelectedIndexChanged += new System.EventHandler(this.sourceCb_SelectedIndexChanged);
			// 
			// profImgDp
			// 
			this.profImgDp.BackColor = System.Drawing.SystemColors.Control;
			this.profImgDp.Cursor = System.Windows.Forms.Cursors.Default;
			this.profImgDp.Location = new System.Drawing.Point(52, 71);
			this.profImgDp.Name = "profImgDp";
			this.profImgDp.Size = new System.Drawing.Size(289, 126);
			this.profImgDp.TabIndex = 10;
			this.profImgDp.TabStop = false;
			// 
			// projectS
			// 
			this.projectS.Appearance = System.Windows.Forms.Appearance.Button;
			this.projectS.BackgroundImage = global::SolriNia.Properties.Resources.front_b_2d;
			this.projectS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.projectS.Location = new System.Drawing.Point(13, 135);
			this.projectS.Margin = new System.Windows.Forms.Padding(1);
			this.projectS.Name = "projectS";
			this.projectS.Size = new System.Drawing.Size(30, 30);
			this.projectS.TabIndex = 5;
			this.projectS.Tag = "";
			this.projectS.UseVisualStyleBackColor = true;
			this.projectS.CheckedChanged += new System.EventHandler(this.projectS_CheckedChanged);
			// 
			// projectN
			// 
			this.projectN.Appearance = System.Windows.Forms.Appearance.Button;
			this.projectN.BackgroundImage = global::SolriNia.Properties.Resources.back_b_2d;
			this.projectN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.projectN.Location = new System.Drawing.Point(13, 167);
			this.projectN.Margin = new System.Windows.Forms.Padding(1);
			this.projectN.Name = "projectN";
			this.projectN.Size = new System.Drawing.Size(30, 30);
			this.projectN.TabIndex = 6;
			this.projectN.Tag = "";
			this.projectN.UseVisualStyleBackColor = true;
			this.projectN.CheckedChanged += new System.EventHandler(this.projectN_CheckedChanged);
			// 
			// projectU
			// 
			this.projectU.Appearance = System.Windows.Forms.Appearance.Button;
			this.projectU.BackgroundImage = global::SolriNia.Properties.Resources.bottom_b_2d;
			this.projectU.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.projectU.Location = new System.Drawing.Point(13, 103);
			this.projectU.Margin = new System.Windows.Forms.Padding(1);
			this.projectU.Name = "projectU";
			this.projectU.Size = new System.Drawing.Size(30, 30);
			this.projectU.TabIndex = 4;
			this.projectU.Tag = "";
			this.projectU.UseVisualStyleBackColor = true;
			this.projectU.CheckedChanged += new System.EventHandler(this.projectU_CheckedChanged);
			// 
			// project0
			// 
			this.project0.Appearance = System.Windows.Forms.Appearance.Button;
			this.project0.BackgroundImage = global::SolriNia.Properties.Resources.top_b_2d;
			this.project0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project0.Location = new System.Drawing.Point(13, 71);
			this.project0.Margin = new System.Windows.Forms.Padding(1);
			this.project0.Name = "project0";
			this.project0.Size = new System.Drawing.Size(30, 30);
			this.project0.TabIndex = 3;
			this.project0.Tag = "";
			this.project0.UseVisualStyleBackColor = true;
			this.project0.CheckedChanged += new System.EventHandler(this.project0_CheckedChanged);
			// 
			// adminTab
			// 
			this.adminTab.Controls.Add(this.presetRemBtn);
			this.adminTab.Controls.Add(this.presetBtn);
			this.adminTab.Controls.Add(this.gb8);
			this.adminTab.Controls.Add(this.resetBtn);
			this.adminTab.Controls.Add(this.objectBtn);
			this.adminTab.Controls.Add(this.saveBtn);
			this.adminTab.Controls.Add(this.restoreBtn);
			this.adminTab.Location = new System.Drawing.Point(4, 22);
			this.adminTab.Name = "adminTab";
			this.adminTab.Padding = new System.Windows.Forms.Padding(3);
			this.adminTab.Size = new System.Drawing.Size(366, 430);
			this.adminTab.TabIndex = 1;
			this.adminTab.Text = "Verwaltung";
			this.adminTab.UseVisualStyleBackColor = true;
			// 
			// presetRemBtn
			// 
			this.presetRemBtn.Location = new System.Drawing.Point(230, 347);
			this.presetRemBtn.Name = "presetRemBtn";
			this.presetRemBtn.Size = new System.Drawing.Size(121, 23);
			this.presetRemBtn.TabIndex = 5;
			this.presetRemBtn.Tag = "";
			this.presetRemBtn.Text = "Vorgabe entfernen";
			this.presetRemBtn.UseVisualStyleBackColor = true;
			this.presetRemBtn.Click += new System.EventHandler(this.presetRemBtn_Click);
			// 
			// presetBtn
			// 
			this.presetBtn.Location = new System.Drawing.Point(230, 318);
			this.presetBtn.Name = "presetBtn";
			this.presetBtn.Size = new System.Drawing.Size(121, 23);
			this.presetBtn.TabIndex = 4;
			this.presetBtn.Tag = "";
			this.presetBtn.Text = "Als Vorgabe";
			this.presetBtn.UseVisualStyleBackColor = true;
			this.presetBtn.Click += new System.EventHandler(this.presetBtn_Click);
			// 
			// gb8
			// 
			this.gb8.Controls.Add(this.lbl5);
			this.gb8.Controls.Add(this.nameLbl);
			this.gb8.Controls.Add(this.txtgenBtn);
			this.gb8.Controls.Add(this.lbl6);
			this.gb8.Controls.Add(this.folderLbl);
			this.gb8.Controls.Add(this.countryCb);
			this.gb8.Controls.Add(this.lbl4);
			this.gb8.Controls.Add(this.labelEditBtn);
			this.gb8.Controls.Add(this.labelTb);
			this.gb8.Controls.Add(this.lbl7);
			this.gb8.Controls.Add(this.orderTb);
			this.gb8.Location = new System.Drawing.Point(7, 6);
			this.gb8.Name = "gb8";
			this.gb8.Size = new System.Drawing.Size(353, 200);
			this.gb8.TabIndex = 0;
			this.gb8.TabStop = false;
			this.gb8.Text = "Eigenschaften";
			// 
			// lbl5
			// 
			this.lbl5.AutoSize = true;
			this.lbl5.Location = new System.Drawing.Point(14, 46);
			this.lbl5.Name = "lbl5";
			this.lbl5.Size = new System.Drawing.Size(39, 13);
			this.lbl5.TabIndex = 2;
			this.lbl5.Text = "Ordner";
			// 
			// nameLbl
			// 
			this.nameLbl.AutoSize = true;
			this.nameLbl.Location = new System.Drawing.Point(116, 23);
			this.nameLbl.Name = "nameLbl";
			this.nameLbl.Size = new System.Drawing.Size(35, 13);
			this.nameLbl.TabIndex = 1;
			this.nameLbl.Tag = "";
			this.nameLbl.Text = "Name";
			// 
			// txtgenBtn
			// 
			this.txtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.txtgenBtn.Image = global::SolriNia.Properties.Resources.label_settings;
			this.txtgenBtn.Location = new System.Drawing.Point(304, 151);
			this.txtgenBtn.Margin = new System.Windows.Forms.Padding(1);
			this.txtgenBtn.Name = "txtgenBtn";
			this.txtgenBtn.Size = new System.Drawing.Size(40, 40);
			this.txtgenBtn.TabIndex = 9;
			this.txtgenBtn.Tag = "btn_txtgen";
			this.txtgenBtn.UseVisualStyleBackColor = true;
			this.txtgenBtn.Click += new System.EventHandler(this.txtgenBtn_Click);
			// 
			// lbl6
			// 
			this.lbl6.AutoSize = true;
			this.lbl6.Location = new System.Drawing.Point(14, 72);
			this.lbl6.Name = "lbl6";
			this.lbl6.Size = new System.Drawing.Size(69, 13);
			this.lbl6.TabIndex = 4;
			this.lbl6.Tag = "";
			this.lbl6.Text = "Bezeichnung";
			// 
			// folderLbl
			// 
			this.folderLbl.AutoSize = true;
			this.folderLbl.Location = new System.Drawing.Point(116, 46);
			this.folderLbl.Name = "folderLbl";
			this.folderLbl.Size = new System.Drawing.Size(43, 13);
			this.folderLbl.TabIndex = 3;
			this.folderLbl.Text = "prodsys";
			// 
			// countryCb
			// 
			this.countryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.countryCb.FormattingEnabled = true;
			this.countryCb.Location = new System.Drawing.Point(119, 70);
			this.countryCb.Name = "countryCb";
			this.countryCb.Size = new System.Drawing.Size(183, 21);
			this.countryCb.TabIndex = 5;
			this.countryCb.Tag = "";
			this.countryCb.SelectedIndexChanged += new System.EventHandler(this.countryCb_SelectedIndexChanged);
			// 
			// lbl4
			// 
			this.lbl4.AutoSize = true;
			this.lbl4.Location = new System.Drawing.Point(14, 23);
			this.lbl4.Name = "lbl4";
			this.lbl4.Size = new System.Drawing.Size(35, 13);
			this.lbl4.TabIndex = 0;
			this.lbl4.Tag = "";
			this.lbl4.Text = "Name";
			// 
			// labelEditBtn
			// 
			this.labelEditBtn.Location = new System.Drawing.Point(308, 70);
			this.labelEditBtn.Name = "labelEditBtn";
			this.labelEditBtn.Size = new System.Drawing.Size(36, 23);
			this.labelEditBtn.TabIndex = 6;
			this.labelEditBtn.Tag = "";
			this.labelEditBtn.Text = "...";
			this.labelEditBtn.UseVisualStyleBackColor = true;
			this.labelEditBtn.Click += new System.EventHandler(this.labelEditBtn_Click);
			// 
			// labelTb
			// 
			this.labelTb.Location = new System.Drawing.Point(119, 99);
			this.labelTb.Name = "labelTb";
			this.labelTb.Size = new System.Drawing.Size(225, 20);
			this.labelTb.TabIndex = 7;
			this.labelTb.Validating += new System.ComponentModel.CancelEventHandler(this.labelTb_Validating);
			// 
			// lbl7
			// 
			this.lbl7.AutoSize = true;
			this.lbl7.Location = new System.Drawing.Point(14, 128);
			this.lbl7.Name = "lbl7";
			this.lbl7.Size = new System.Drawing.Size(36, 13);
			this.lbl7.TabIndex = 4;
			this.lbl7.Tag = "";
			this.lbl7.Text = "Artikel";
			// 
			// orderTb
			// 
			this.orderTb.Location = new System.Drawing.Point(119, 125);
			this.orderTb.Name = "orderTb";
			this.orderTb.Size = new System.Drawing.Size(225, 20);
			this.orderTb.TabIndex = 8;
			this.orderTb.Validating += new System.ComponentModel.CancelEventHandler(this.orderTb_Validating);
			// 
			// resetBtn
			// 
			this.resetBtn.Location = new System.Drawing.Point(229, 374);
			this.resetBtn.Name = "resetBtn";
			this.resetBtn.Size = new System.Drawing.Size(121, 23);
			this.resetBtn.TabIndex = 6;
			this.resetBtn.Tag = "";
			this.resetBtn.Text = "Reset";
			this.resetBtn.UseVisualStyleBackColor = true;
			this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
			// 
			// objectBtn
			// 
			this.objectBtn.Location = new System.Drawing.Point(229, 289);
			this.objectBtn.Name = "objectBtn";
			this.objectBtn.Size = new System.Drawing.Size(121, 23);
			this.objectBtn.TabIndex = 3;
			this.objectBtn.Tag = "";
			this.objectBtn.Text = "Objekt";
			this.objectBtn.UseVisualStyleBackColor = true;
			this.objectBtn.Click += new System.EventHandler(this.objectBtn_Click);
			// 
			// saveBtn
			// 
			this.saveBtn.Location = new System.Drawing.Point(230, 260);
			this.saveBtn.Name = "saveBtn";
			this.saveBtn.Size = new System.Drawing.Size(121, 23);
			this.saveBtn.TabIndex = 2;
			this.saveBtn.Tag = "";
			this.saveBtn.Text = "Speichern";
			this.saveBtn.UseVisualStyleBackColor = true;
			this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
			// 
			// restoreBtn
			// 
			this.restoreBtn.Location = new System.Drawing.Point(230, 231);
			this.restoreBtn.Name = "restoreBtn";
			this.restoreBtn.Size = new System.Drawing.Size(120, 23);
			this.restoreBtn.TabIndex = 1;
			this.restoreBtn.Tag = "";
			this.restoreBtn.Text = "Holen";
			this.restoreBtn.UseVisualStyleBackColor = true;
			this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
			// 
			// auxChk
			// 
			this.auxChk.AutoSize = true;
			this.auxChk.Location = new System.Drawing.Point(165, 48);
			this.auxChk.Name = "auxChk";
			this.auxChk.Size = new System.Drawing.Size(82, 17);
			this.auxChk.TabIndex = 2;
			this.auxChk.Text = "Lichtkanten";
			this.auxChk.UseVisualStyleBackColor = true;
			this.auxChk.CheckedChanged += new System.EventHandler(this.auxChk_CheckedChanged);
			// 
			// hiddenChk
			// 
			this.hiddenChk.AutoSize = true;
			this.hiddenChk.Location = new System.Drawing.Point(165, 25);
			this.hiddenChk.Name = "hiddenChk";
			this.hiddenChk.Size = new System.Drawing.Size(106, 17);
			this.hiddenChk.TabIndex = 1;
			this.hiddenChk.Text = "Verdeckte Linien";
			this.hiddenChk.UseVisualStyleBackColor = true;
			this.hiddenChk.CheckedChanged += new System.EventHandler(this.hiddenChk_CheckedChanged);
			// 
			// imgDp
			// 
			this.imgDp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.imgDp.BackColor = System.Drawing.SystemColors.Control;
			this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
			this.imgDp.Location = new System.Drawing.Point(12, 34);
			this.imgDp.MinimumSize = new System.Drawing.Size(371, 342);
			this.imgDp.Name = "imgDp";
			this.imgDp.Size = new System.Drawing.Size(371, 342);
			this.imgDp.TabIndex = 40;
			this.imgDp.TabStop = false;
			this.imgDp.Click += new System.EventHandler(this.imgDp_Click);
			this.imgDp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgDp_MouseDown);
			// 
			// gb1
			// 
			this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gb1.Controls.Add(this.auxChk);
			this.gb1.Controls.Add(this.centerChk);
			this.gb1.Controls.Add(this.hiddenChk);
			this.gb1.Location = new System.Drawing.Point(12, 382);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(371, 82);
			this.gb1.TabIndex = 1;
			this.gb1.TabStop = false;
			this.gb1.Text = "Darstellung";
			// 
			// centerChk
			// 
			this.centerChk.AutoSize = true;
			this.centerChk.Checked = true;
			this.centerChk.CheckState = System.Windows.Forms.CheckState.Checked;
			this.centerChk.Location = new System.Drawing.Point(22, 25);
			this.centerChk.Name = "centerChk";
			this.centerChk.Size = new System.Drawing.Size(86, 17);
			this.centerChk.TabIndex = 0;
			this.centerChk.Text = "Mittelachsen";
			this.centerChk.UseVisualStyleBackColor = true;
			this.centerChk.CheckedChanged += new System.EventHandler(this.centerChk_CheckedChanged);
			// 
			// BanisterDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(767, 503);
			this.Controls.Add(this.gb1);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.imgDp);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(783, 541);
			this.Name = "BanisterDlg";
			this.Text = "Staketenteilung";
			this.Controls.SetChildIndex(this.imgDp, 0);
			this.Controls.SetChildIndex(this.tabControl1, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.gb1, 0);
			this.panel4.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.propTab.ResumeLayout(false);
			this.gb6.ResumeLayout(false);
			this.gb6.PerformLayout();
			this.gb5.ResumeLayout(false);
			this.gb5.PerformLayout();
			this.gb2.ResumeLayout(false);
			this.gb3.ResumeLayout(false);
			this.gb3.PerformLayout();
			this.gb4.ResumeLayout(false);
			this.gb4.PerformLayout();
			this.gb7.ResumeLayout(false);
			this.gb7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.profImgDp)).EndInit();
			this.adminTab.ResumeLayout(false);
			this.gb8.ResumeLayout(false);
			this.gb8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage propTab;
		private System.Windows.Forms.CheckBox auxChk;
		private System.Windows.Forms.CheckBox hiddenChk;
		private System.Windows.Forms.GroupBox gb7;
		private System.Windows.Forms.Label labelLbl;
		private SolriNia.Controls.CplComboBox sourceCb;
		private SolriNia.Controls.CplDisplayImage profImgDp;
		private System.Windows.Forms.RadioButton projectS;
		private System.Windows.Forms.RadioButton projectN;
		private System.Windows.Forms.RadioButton projectU;
		private System.Windows.Forms.RadioButton project0;
		private System.Windows.Forms.TabPage adminTab;
		private SolriNia.Controls.CplDisplayImage imgDp;
		private System.Windows.Forms.GroupBox gb4;
		private System.Windows.Forms.RadioButton baselineRadio;
		private System.Windows.Forms.RadioButton ucsRadio;
		private System.Windows.Forms.Button editBtn;
		private System.Windows.Forms.GroupBox gb2;
		private System.Windows.Forms.GroupBox gb1;
		private System.Windows.Forms.CheckBox centerChk;
		private System.Windows.Forms.GroupBox gb8;
		private System.Windows.Forms.Label lbl5;
		private SolriNia.Controls.CplNameLabel nameLbl;
		private SolriNia.Controls.CplTxtgenButton txtgenBtn;
		private System.Windows.Forms.Label lbl6;
		private SolriNia.Controls.CplProdSysLabel folderLbl;
		private SolriNia.Controls.CplCountryComboBox countryCb;
		private System.Windows.Forms.Label lbl4;
		private SolriNia.Controls.CplLabelEditButton labelEditBtn;
		private SolriNia.Controls.CplLabelTextBox labelTb;
		private System.Windows.Forms.Label lbl7;
		private SolriNia.Controls.cplTextBox orderTb;
		private System.Windows.Forms.Button resetBtn;
		private System.Windows.Forms.Button objectBtn;
		private System.Windows.Forms.Button saveBtn;
		private System.Windows.Forms.Button restoreBtn;
		private System.Windows.Forms.RadioButton axisRadio;
		private System.Windows.Forms.RadioButton dloRadio;
		private SolriNia.Controls.cplTextBox dmaxTb;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.GroupBox gb6;
		private System.Windows.Forms.RadioButton outlRadio;
		private System.Windows.Forms.RadioButton orthoRadio;
		private System.Windows.Forms.GroupBox gb5;
		private System.Windows.Forms.RadioButton horRadio;
		private System.Windows.Forms.RadioButton vertRadio;
		private System.Windows.Forms.GroupBox gb3;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label nbrLbl;
		private System.Windows.Forms.Label distTxtLbl;
		private System.Windows.Forms.Label distLbl;
		private System.Windows.Forms.Button presetRemBtn;
		private System.Windows.Forms.Button presetBtn;
	}
}
