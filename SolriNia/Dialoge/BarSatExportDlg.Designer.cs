namespace SolriNia.Dialoge
{
	partial class BarSatExportDlg
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarSatExportDlg));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.mainTab = new System.Windows.Forms.TabPage();
			this.gb4 = new System.Windows.Forms.GroupBox();
			this.fullLbl = new SolriNia.Controls.CplScrollLabel();
			this.targetLbl = new SolriNia.Controls.CplScrollLabel();
			this.lbl5 = new System.Windows.Forms.Label();
			this.lbl6 = new System.Windows.Forms.Label();
			this.openBtn = new System.Windows.Forms.Button();
			this.lbl7 = new System.Windows.Forms.Label();
			this.jobTb = new SolriNia.Controls.CplLabelTextBox();
			this.labelTb = new SolriNia.Controls.cplTextBox();
			this.gb2 = new System.Windows.Forms.GroupBox();
			this.lotLabelLbl = new System.Windows.Forms.Label();
			this.projectLabelLbl = new System.Windows.Forms.Label();
			this.lotLbl = new System.Windows.Forms.Label();
			this.offerLbl = new System.Windows.Forms.Label();
			this.projectLbl = new System.Windows.Forms.Label();
			this.lbl4 = new System.Windows.Forms.Label();
			this.lbl3 = new System.Windows.Forms.Label();
			this.lbl2 = new System.Windows.Forms.Label();
			this.gb3 = new System.Windows.Forms.GroupBox();
			this.sawRadio = new System.Windows.Forms.RadioButton();
			this.bazRadio = new System.Windows.Forms.RadioButton();
			this.optionsTab = new System.Windows.Forms.TabPage();
			this.gb5 = new System.Windows.Forms.GroupBox();
			this.lbl8 = new System.Windows.Forms.Label();
			this.lenUnitLbl = new System.Windows.Forms.Label();
			this.barlengthTb = new SolriNia.Controls.cplTextBox();
			this.gb6 = new System.Windows.Forms.GroupBox();
			this.tooldefErrorMsg = new SolriNia.Controls.CplErrorMsg();
			this.lbl10 = new System.Windows.Forms.Label();
			this.tooldefGetBtn = new System.Windows.Forms.Button();
			this.tooldefTb = new SolriNia.Controls.CplLabelTextBox();
			this.iniErrorMsg = new SolriNia.Controls.CplErrorMsg();
			this.lbl9 = new System.Windows.Forms.Label();
			this.iniGetBtn = new System.Windows.Forms.Button();
			this.iniTb = new SolriNia.Controls.CplLabelTextBox();
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.orderDgv = new SolriNia.Controls.CplDataGridView();
			this.errorMsg = new SolriNia.Controls.CplErrorMsg();
			this.positionRadio = new System.Windows.Forms.RadioButton();
			this.tagRadio = new System.Windows.Forms.RadioButton();
			this.axisLbl = new System.Windows.Forms.Label();
			this.lbl1 = new System.Windows.Forms.Label();
			this.panel4.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.mainTab.SuspendLayout();
			this.gb4.SuspendLayout();
			this.gb2.SuspendLayout();
			this.gb3.SuspendLayout();
			this.optionsTab.SuspendLayout();
			this.gb5.SuspendLayout();
			this.gb6.SuspendLayout();
			this.gb1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.orderDgv)).BeginInit();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(492, 356);
			this.panel4.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.mainTab);
			this.tabControl1.Controls.Add(this.optionsTab);
			this.tabControl1.Location = new System.Drawing.Point(337, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(385, 339);
			this.tabControl1.TabIndex = 38;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// mainTab
			// 
			this.mainTab.Controls.Add(this.gb4);
			this.mainTab.Controls.Add(this.gb2);
			this.mainTab.Controls.Add(this.gb3);
			this.mainTab.Location = new System.Drawing.Point(4, 22);
			this.mainTab.Name = "mainTab";
			this.mainTab.Padding = new System.Windows.Forms.Padding(3);
			this.mainTab.Size = new System.Drawing.Size(377, 313);
			this.mainTab.TabIndex = 0;
			this.mainTab.Text = "Ausgabe";
			this.mainTab.UseVisualStyleBackColor = true;
			// 
			// gb4
			// 
			this.gb4.Controls.Add(this.fullLbl);
			this.gb4.Controls.Add(this.targetLbl);
			this.gb4.Controls.Add(this.lbl5);
			this.gb4.Controls.Add(this.lbl6);
			this.gb4.Controls.Add(this.openBtn);
			this.gb4.Controls.Add(this.lbl7);
			this.gb4.Controls.Add(this.jobTb);
			this.gb4.Controls.Add(this.labelTb);
			this.gb4.Location = new System.Drawing.Point(6, 175);
			this.gb4.Name = "gb4";
			this.gb4.Size = new System.Drawing.Size(365, 132);
			this.gb4.TabIndex = 29;
			this.gb4.TabStop = false;
			this.gb4.Text = "Job";
			// 
			// fullLbl
			// 
			this.fullLbl.BackColor = System.Drawing.SystemColors.Control;
			this.fullLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.fullLbl.Location = new System.Drawing.Point(26, 104);
			this.fullLbl.Name = "fullLbl";
			this.fullLbl.ReadOnly = true;
			this.fullLbl.Size = new System.Drawing.Size(319, 13);
			this.fullLbl.TabIndex = 16;
			this.fullLbl.Tag = "";
			this.fullLbl.Text = "fullname";
			// 
			// targetLbl
			// 
			this.targetLbl.BackColor = System.Drawing.SystemColors.Control;
			this.targetLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.targetLbl.Location = new System.Drawing.Point(133, 77);
			this.targetLbl.Name = "targetLbl";
			this.targetLbl.ReadOnly = true;
			this.targetLbl.Size = new System.Drawing.Size(170, 13);
			this.targetLbl.TabIndex = 15;
			this.targetLbl.Tag = "";
			this.targetLbl.Text = "target";
			// 
			// lbl5
			// 
			this.lbl5.AutoSize = true;
			this.lbl5.Location = new System.Drawing.Point(24, 23);
			this.lbl5.Name = "lbl5";
			this.lbl5.Size = new System.Drawing.Size(35, 13);
			this.lbl5.TabIndex = 0;
			this.lbl5.Tag = "";
			this.lbl5.Text = "Name";
			// 
			// lbl6
			// 
			this.lbl6.AutoSize = true;
			this.lbl6.Location = new System.Drawing.Point(24, 49);
			this.lbl6.Name = "lbl6";
			this.lbl6.Size = new System.Drawing.Size(69, 13);
			this.lbl6.TabIndex = 9;
			this.lbl6.Tag = "";
			this.lbl6.Text = "Bezeichnung";
			// 
			// openBtn
			// 
			this.openBtn.Location = new System.Drawing.Point(309, 72);
			this.openBtn.Name = "openBtn";
			this.openBtn.Size = new System.Drawing.Size(36, 23);
			this.openBtn.TabIndex = 11;
			this.openBtn.Tag = "";
			this.openBtn.Text = "...";
			this.openBtn.UseVisualStyleBackColor = true;
			this.openBtn.Click += new System.EventHandler(this.openBtn_Click);
			// 
			// lbl7
			// 
			this.lbl7.AutoSize = true;
			this.lbl7.Location = new System.Drawing.Point(26, 77);
			this.lbl7.Name = "lbl7";
			this.lbl7.Size = new System.Drawing.Size(54, 13);
			this.lbl7.TabIndex = 13;
			this.lbl7.Tag = "";
			this.lbl7.Text = "Zielordner";
			// 
			// jobTb
			// 
			this.jobTb.Location = new System.Drawing.Point(136, 20);
			this.jobTb.Name = "jobTb";
			this.jobTb.Size = new System.Drawing.Size(209, 20);
			this.jobTb.TabIndex = 12;
			this.jobTb.Validating += new System.ComponentModel.CancelEventHandler(this.jobTb_Validating);
			// 
			// labelTb
			// 
			this.labelTb.Location = new System.Drawing.Point(136, 46);
			this.labelTb.Name = "labelTb";
			this.labelTb.Size = new System.Drawing.Size(209, 20);
			this.labelTb.TabIndex = 14;
			this.labelTb.Validating += new System.ComponentModel.CancelEventHandler(this.labelTb_Validating);
			// 
			// gb2
			// 
			this.gb2.Controls.Add(this.lotLabelLbl);
			this.gb2.Controls.Add(this.projectLabelLbl);
			this.gb2.Controls.Add(this.lotLbl);
			this.gb2.Controls.Add(this.offerLbl);
			this.gb2.Controls.Add(this.projectLbl);
			this.gb2.Controls.Add(this.lbl4);
			this.gb2.Controls.Add(this.lbl3);
			this.gb2.Controls.Add(this.lbl2);
			this.gb2.Location = new System.Drawing.Point(6, 6);
			this.gb2.Name = "gb2";
			this.gb2.Size = new System.Drawing.Size(365, 110);
			this.gb2.TabIndex = 28;
			this.gb2.TabStop = false;
			this.gb2.Text = "Auswerten";
			// 
			// lotLabelLbl
			// 
			this.lotLabelLbl.AutoSize = true;
			this.lotLabelLbl.Location = new System.Drawing.Point(266, 74);
			this.lotLabelLbl.Name = "lotLabelLbl";
			this.lotLabelLbl.Size = new System.Drawing.Size(44, 13);
			this.lotLabelLbl.TabIndex = 7;
			this.lotLabelLbl.Tag = "";
			this.lotLabelLbl.Text = "lotLabel";
			// 
			// projectLabelLbl
			// 
			this.projectLabelLbl.AutoSize = true;
			this.projectLabelLbl.Location = new System.Drawing.Point(266, 22);
			this.projectLabelLbl.Name = "projectLabelLbl";
			this.projectLabelLbl.Size = new System.Drawing.Size(65, 13);
			this.projectLabelLbl.TabIndex = 2;
			this.projectLabelLbl.Tag = "";
			this.projectLabelLbl.Text = "projectLabel";
			// 
			// lotLbl
			// 
			this.lotLbl.AutoSize = true;
			this.lotLbl.Location = new System.Drawing.Point(135, 74);
			this.lotLbl.Name = "lotLbl";
			this.lotLbl.Size = new System.Drawing.Size(18, 13);
			this.lotLbl.TabIndex = 6;
			this.lotLbl.Tag = "";
			this.lotLbl.Text = "lot";
			// 
			// offerLbl
			// 
			this.offerLbl.AutoSize = true;
			this.offerLbl.Location = new System.Drawing.Point(135, 48);
			this.offerLbl.Name = "offerLbl";
			this.offerLbl.Size = new System.Drawing.Size(28, 13);
			this.offerLbl.TabIndex = 4;
			this.offerLbl.Tag = "";
			this.offerLbl.Text = "offer";
			// 
			// projectLbl
			// 
			this.projectLbl.AutoSize = true;
			this.projectLbl.Location = new System.Drawing.Point(135, 22);
			this.projectLbl.Name = "projectLbl";
			this.projectLbl.Size = new System.Drawing.Size(39, 13);
			this.projectLbl.TabIndex = 1;
			this.projectLbl.Tag = "";
			this.projectLbl.Text = "project";
			// 
			// lbl4
			// 
			this.lbl4.AutoSize = true;
			this.lbl4.Location = new System.Drawing.Point(10, 74);
			this.lbl4.Name = "lbl4";
			this.lbl4.Size = new System.Drawing.Size(79, 13);
			this.lbl4.TabIndex = 5;
			this.lbl4.Tag = "";
			this.lbl4.Text = "Teilauftrag/Los";
			// 
			// lbl3
			// 
			this.lbl3.AutoSize = true;
			this.lbl3.Location = new System.Drawing.Point(10, 48);
			this.lbl3.Name = "lbl3";
			this.lbl3.Size = new System.Drawing.Size(47, 13);
			this.lbl3.TabIndex = 3;
			this.lbl3.Tag = "";
			this.lbl3.Text = "Angebot";
			// 
			// lbl2
			// 
			this.lbl2.AutoSize = true;
			this.lbl2.Location = new System.Drawing.Point(10, 22);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(41, 13);
			this.lbl2.TabIndex = 0;
			this.lbl2.Tag = "";
			this.lbl2.Text = "Auftrag";
			// 
			// gb3
			// 
			this.gb3.Controls.Add(this.sawRadio);
			this.gb3.Controls.Add(this.bazRadio);
			this.gb3.Location = new System.Drawing.Point(6, 122);
			this.gb3.Name = "gb3";
			this.gb3.Size = new System.Drawing.Size(365, 47);
			this.gb3.TabIndex = 4;
			this.gb3.TabStop = false;
			this.gb3.Text = "Auflage";
			// 
			// sawRadio
			// 
			this.sawRadio.AutoSize = true;
			this.sawRadio.Location = new System.Drawing.Point(136, 19);
			this.sawRadio.Name = "sawRadio";
			this.sawRadio.Size = new System.Drawing.Size(50, 17);
			this.sawRadio.TabIndex = 1;
			this.sawRadio.TabStop = true;
			this.sawRadio.Text = "Säge";
			this.sawRadio.UseVisualStyleBackColor = true;
			this.sawRadio.Click += new System.EventHandler(this.sawRadio_Click);
			// 
			// bazRadio
			// 
			this.bazRadio.AutoSize = true;
			this.bazRadio.Location = new System.Drawing.Point(16, 19);
			this.bazRadio.Name = "bazRadio";
			this.bazRadio.Size = new System.Drawing.Size(46, 17);
			this.bazRadio.TabIndex = 0;
			this.bazRadio.TabStop = true;
			this.bazRadio.Text = "BAZ";
			this.bazRadio.UseVisualStyleBackColor = true;
			this.bazRadio.Click += new System.EventHandler(this.bazRadio_Click);
			// 
			// optionsTab
			// 
			this.optionsTab.Controls.Add(this.gb5);
			this.optionsTab.Controls.Add(this.gb6);
			this.optionsTab.Location = new System.Drawing.Point(4, 22);
			this.optionsTab.Name = "optionsTab";
			this.optionsTab.Padding = new System.Windows.Forms.Padding(3);
			this.optionsTab.Size = new System.Drawing.Size(377, 313);
			this.optionsTab.TabIndex = 1;
			this.optionsTab.Text = "Optionen";
			this.optionsTab.UseVisualStyleBackColor = true;
			// 
			// gb5
			// 
			this.gb5.Controls.Add(this.lbl8);
			this.gb5.Controls.Add(this.lenUnitLbl);
			this.gb5.Controls.Add(this.barlengthTb);
			this.gb5.Location = new System.Drawing.Point(6, 15);
			this.gb5.Name = "gb5";
			this.gb5.Size = new System.Drawing.Size(365, 53);
			this.gb5.TabIndex = 33;
			this.gb5.TabStop = false;
			this.gb5.Text = "Vorgabe";
			// 
			// lbl8
			// 
			this.lbl8.AutoSize = true;
			this.lbl8.Location = new System.Drawing.Point(24, 22);
			this.lbl8.Name = "lbl8";
			this.lbl8.Size = new System.Drawing.Size(59, 13);
			this.lbl8.TabIndex = 10;
			this.lbl8.Tag = "";
			this.lbl8.Text = "Lieferlänge";
			// 
			// lenUnitLbl
			// 
			this.lenUnitLbl.Location = new System.Drawing.Point(227, 22);
			this.lenUnitLbl.Name = "lenUnitLbl";
			this.lenUnitLbl.Size = new System.Drawing.Size(22, 13);
			this.lenUnitLbl.TabIndex = 32;
			this.lenUnitLbl.Text = "m";
			// 
			// barlengthTb
			// 
			this.barlengthTb.Location = new System.Drawing.Point(136, 19);
			this.barlengthTb.Name = "barlengthTb";
			this.barlengthTb.Size = new System.Drawing.Size(85, 20);
			this.barlengthTb.TabIndex = 31;
			this.barlengthTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.barlengthTb.Validating += new System.ComponentModel.CancelEventHandler(this.barlengthTb_Validating);
			// 
			// gb6
			// 
			this.gb6.Controls.Add(this.tooldefErrorMsg);
			this.gb6.Controls.Add(this.lbl10);
			this.gb6.Controls.Add(this.tooldefGetBtn);
			this.gb6.Controls.Add(this.tooldefTb);
			this.gb6.Controls.Add(this.iniErrorMsg);
			this.gb6.Controls.Add(this.lbl9);
			this.gb6.Controls.Add(this.iniGetBtn);
			this.gb6.Controls.Add(this.iniTb);
			this.gb6.Location = new System.Drawing.Point(6, 74);
			this.gb6.Name = "gb6";
			this.gb6.Size = new System.Drawing.Size(365, 116);
			this.gb6.TabIndex = 30;
			this.gb6.TabStop = false;
			this.gb6.Text = "Anwenden";
			// 
			// tooldefErrorMsg
			// 
			this.tooldefErrorMsg.AutoSize = true;
			this.tooldefErrorMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tooldefErrorMsg.Location = new System.Drawing.Point(21, 85);
			this.tooldefErrorMsg.Name = "tooldefErrorMsg";
			this.tooldefErrorMsg.Size = new System.Drawing.Size(32, 26);
			this.tooldefErrorMsg.TabIndex = 17;
			// 
			// lbl10
			// 
			this.lbl10.AutoSize = true;
			this.lbl10.Location = new System.Drawing.Point(24, 69);
			this.lbl10.Name = "lbl10";
			this.lbl10.Size = new System.Drawing.Size(71, 13);
			this.lbl10.TabIndex = 14;
			this.lbl10.Tag = "";
			this.lbl10.Text = "Tooldef-Datei";
			// 
			// tooldefGetBtn
			// 
			this.tooldefGetBtn.Location = new System.Drawing.Point(323, 64);
			this.tooldefGetBtn.Name = "tooldefGetBtn";
			this.tooldefGetBtn.Size = new System.Drawing.Size(36, 23);
			this.tooldefGetBtn.TabIndex = 15;
			this.tooldefGetBtn.Tag = "";
			this.tooldefGetBtn.Text = "...";
			this.tooldefGetBtn.UseVisualStyleBackColor = true;
			this.tooldefGetBtn.Click += new System.EventHandler(this.tooldefGetBtn_Click);
			// 
			// tooldefTb
			// 
			this.tooldefTb.Location = new System.Drawing.Point(136, 66);
			this.tooldefTb.Name = "tooldefTb";
			this.tooldefTb.Size = new System.Drawing.Size(181, 20);
			this.tooldefTb.TabIndex = 16;
			this.tooldefTb.Validating += new System.ComponentModel.CancelEventHandler(this.tooldefTb_Validating);
			// 
			// iniErrorMsg
			// 
			this.iniErrorMsg.AutoSize = true;
			this.iniErrorMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.iniErrorMsg.Location = new System.Drawing.Point(21, 39);
			this.iniErrorMsg.Name = "iniErrorMsg";
			this.iniErrorMsg.Size = new System.Drawing.Size(32, 26);
			this.iniErrorMsg.TabIndex = 13;
			// 
			// lbl9
			// 
			this.lbl9.AutoSize = true;
			this.lbl9.Location = new System.Drawing.Point(24, 23);
			this.lbl9.Name = "lbl9";
			this.lbl9.Size = new System.Drawing.Size(46, 13);
			this.lbl9.TabIndex = 0;
			this.lbl9.Tag = "";
			this.lbl9.Text = "Ini-Datei";
			// 
			// iniGetBtn
			// 
			this.iniGetBtn.Location = new System.Drawing.Point(323, 18);
			this.iniGetBtn.Name = "iniGetBtn";
			this.iniGetBtn.Size = new System.Drawing.Size(36, 23);
			this.iniGetBtn.TabIndex = 11;
			this.iniGetBtn.Tag = "";
			this.iniGetBtn.Text = "...";
			this.iniGetBtn.UseVisualStyleBackColor = true;
			this.iniGetBtn.Click += new System.EventHandler(this.iniGetBtn_Click);
			// 
			// iniTb
			// 
			this.iniTb.Location = new System.Drawing.Point(136, 20);
			this.iniTb.Name = "iniTb";
			this.iniTb.Size = new System.Drawing.Size(181, 20);
			this.iniTb.TabIndex = 12;
			this.iniTb.Validating += new System.ComponentModel.CancelEventHandler(this.iniTb_Validating);
			// 
			// gb1
			// 
			this.gb1.Controls.Add(this.orderDgv);
			this.gb1.Controls.Add(this.errorMsg);
			this.gb1.Controls.Add(this.positionRadio);
			this.gb1.Controls.Add(this.tagRadio);
			this.gb1.Controls.Add(this.axisLbl);
			this.gb1.Controls.Add(this.lbl1);
			this.gb1.Location = new System.Drawing.Point(12, 30);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(319, 321);
			this.gb1.TabIndex = 39;
			this.gb1.TabStop = false;
			this.gb1.Text = "Auswerten";
			// 
			// orderDgv
			// 
			this.orderDgv.AllowUserToAddRows = false;
			this.orderDgv.AllowUserToDeleteRows = false;
			this.orderDgv.AllowUserToResizeRows = false;
			this.orderDgv.BackgroundColor = System.Drawing.SystemColors.Window;
			this.orderDgv.ColumnHeadersVisible = false;
			this.orderDgv.Location = new System.Drawing.Point(16, 65);
			this.orderDgv.Name = "orderDgv";
			this.orderDgv.ReadOnly = true;
			this.orderDgv.RowTemplate.Height = 24;
			this.orderDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.orderDgv.Size = new System.Drawing.Size(291, 204);
			this.orderDgv.TabIndex = 10;
			this.orderDgv.SelectionChanged += new System.EventHandler(this.orderDgv_SelectionChanged);
			// 
			// errorMsg
			// 
			this.errorMsg.AutoSize = true;
			this.errorMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.errorMsg.Location = new System.Drawing.Point(11, 289);
			this.errorMsg.Name = "errorMsg";
			this.errorMsg.Size = new System.Drawing.Size(32, 26);
			this.errorMsg.TabIndex = 9;
			// 
			// positionRadio
			// 
			this.positionRadio.AutoSize = true;
			this.positionRadio.Location = new System.Drawing.Point(16, 19);
			this.positionRadio.Name = "positionRadio";
			this.positionRadio.Size = new System.Drawing.Size(62, 17);
			this.positionRadio.TabIndex = 0;
			this.positionRadio.Text = "Position";
			this.positionRadio.Click += new System.EventHandler(this.positionRadio_Click);
			// 
			// tagRadio
			// 
			this.tagRadio.AutoSize = true;
			this.tagRadio.Location = new System.Drawing.Point(138, 19);
			this.tagRadio.Name = "tagRadio";
			this.tagRadio.Size = new System.Drawing.Size(68, 17);
			this.tagRadio.TabIndex = 1;
			this.tagRadio.Text = "Kennung";
			this.tagRadio.Click += new System.EventHandler(this.tagRadio_Click);
			// 
			// axisLbl
			// 
			this.axisLbl.AutoSize = true;
			this.axisLbl.Location = new System.Drawing.Point(13, 276);
			this.axisLbl.Name = "axisLbl";
			this.axisLbl.Size = new System.Drawing.Size(25, 13);
			this.axisLbl.TabIndex = 2;
			this.axisLbl.Text = "axis";
			// 
			// lbl1
			// 
			this.lbl1.AutoSize = true;
			this.lbl1.Location = new System.Drawing.Point(13, 46);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(39, 13);
			this.lbl1.TabIndex = 0;
			this.lbl1.Text = "Bauteil";
			// 
			// BarSatExportDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(729, 388);
			this.Controls.Add(this.gb1);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AthBarSatExportDlg";
			this.Text = "Export NC-X";
			this.Controls.SetChildIndex(this.tabControl1, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.gb1, 0);
			this.panel4.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.mainTab.ResumeLayout(false);
			this.gb4.ResumeLayout(false);
			this.gb4.PerformLayout();
			this.gb2.ResumeLayout(false);
			this.gb2.PerformLayout();
			this.gb3.ResumeLayout(false);
			this.gb3.PerformLayout();
			this.optionsTab.ResumeLayout(false);
			this.gb5.ResumeLayout(false);
			this.gb5.PerformLayout();
			this.gb6.ResumeLayout(false);
			this.gb6.PerformLayout();
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.orderDgv)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage mainTab;
		private System.Windows.Forms.TabPage optionsTab;
		private System.Windows.Forms.GroupBox gb1;
		private System.Windows.Forms.RadioButton positionRadio;
		private System.Windows.Forms.RadioButton tagRadio;
		private System.Windows.Forms.Label axisLbl;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.GroupBox gb3;
		private System.Windows.Forms.RadioButton sawRadio;
		private System.Windows.Forms.RadioButton bazRadio;
		private System.Windows.Forms.GroupBox gb2;
		private System.Windows.Forms.Label lotLabelLbl;
		private System.Windows.Forms.Label projectLabelLbl;
		private System.Windows.Forms.Label lotLbl;
		private System.Windows.Forms.Label offerLbl;
		private System.Windows.Forms.Label projectLbl;
		private System.Windows.Forms.Label lbl4;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.GroupBox gb4;
		private System.Windows.Forms.Label lbl5;
		private System.Windows.Forms.Label lbl6;
		private System.Windows.Forms.Button openBtn;
		private System.Windows.Forms.Label lbl7;
		private SolriNia.Controls.CplLabelTextBox jobTb;
		private SolriNia.Controls.cplTextBox labelTb;
		private SolriNia.Controls.CplErrorMsg errorMsg;
		private SolriNia.Controls.CplScrollLabel fullLbl;
		private SolriNia.Controls.CplScrollLabel targetLbl;
		private System.Windows.Forms.GroupBox gb6;
		private System.Windows.Forms.Label lbl9;
		private System.Windows.Forms.Button iniGetBtn;
		private SolriNia.Controls.CplLabelTextBox iniTb;
		private System.Windows.Forms.GroupBox gb5;
		private System.Windows.Forms.Label lbl8;
		private System.Windows.Forms.Label lenUnitLbl;
		private SolriNia.Controls.cplTextBox barlengthTb;
		private SolriNia.Controls.CplErrorMsg iniErrorMsg;
		private SolriNia.Controls.CplErrorMsg tooldefErrorMsg;
		private System.Windows.Forms.Label lbl10;
		private System.Windows.Forms.Button tooldefGetBtn;
		private SolriNia.Controls.CplLabelTextBox tooldefTb;
		private SolriNia.Controls.CplDataGridView orderDgv;
	}
}
