namespace SolriNia.Dialoge
{
    partial class WeldDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeldDlg));
            this.imgDp = new SolriNia.Controls.CplDisplayImage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.simpleTab = new System.Windows.Forms.TabPage();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.orderLbl2 = new System.Windows.Forms.Label();
            this.orderDefBtn2 = new System.Windows.Forms.Button();
            this.qualifiedTab = new System.Windows.Forms.TabPage();
            this.orderLbl = new System.Windows.Forms.Label();
            this.orderDefBtn = new System.Windows.Forms.Button();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.endRadio = new System.Windows.Forms.RadioButton();
            this.centerRadio = new System.Windows.Forms.RadioButton();
            this.startRadio = new System.Windows.Forms.RadioButton();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.mm_4 = new System.Windows.Forms.Label();
            this.mm_3 = new System.Windows.Forms.Label();
            this.mm_2 = new System.Windows.Forms.Label();
            this.zLbl = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.breakChk = new System.Windows.Forms.CheckBox();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.eTb = new SolriNia.Controls.cplTextBox();
            this.lTb = new SolriNia.Controls.cplTextBox();
            this.sTb = new SolriNia.Controls.cplTextBox();
            this.szRadio = new System.Windows.Forms.RadioButton();
            this.saRadio = new System.Windows.Forms.RadioButton();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.slideDp = new SolriNia.Controls.CplDisplayImage();
            this.swArtCb = new System.Windows.Forms.ComboBox();
            this.adminTab = new System.Windows.Forms.TabPage();
            this.presetRemBtn = new System.Windows.Forms.Button();
            this.resetBtn = new System.Windows.Forms.Button();
            this.presetBtn = new System.Windows.Forms.Button();
            this.objectBtn = new System.Windows.Forms.Button();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.pRadio = new System.Windows.Forms.RadioButton();
            this.nRadio = new System.Windows.Forms.RadioButton();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.txtgenBtn = new SolriNia.Controls.CplTxtgenButton();
            this.layerBtn = new SolriNia.Controls.CplLayerButton();
            this.lbl6 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.mm_1 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.dTb = new SolriNia.Controls.cplTextBox();
            this.aTb = new SolriNia.Controls.cplTextBox();
            this.bgTb = new SolriNia.Controls.cplTextBox();
            this.bTb = new SolriNia.Controls.cplTextBox();
            this.zbBtn = new System.Windows.Forms.Button();
            this.crossRadio = new System.Windows.Forms.RadioButton();
            this.lineRadio = new System.Windows.Forms.RadioButton();
            this.arcRadio = new System.Windows.Forms.RadioButton();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.simpleTab.SuspendLayout();
            this.gb5.SuspendLayout();
            this.qualifiedTab.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slideDp)).BeginInit();
            this.adminTab.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(516, 540);
            this.panel4.TabIndex = 0;
            // 
            // imgDp
            // 
            this.imgDp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imgDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDp.Location = new System.Drawing.Point(19, 37);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new System.Drawing.Size(334, 257);
            this.imgDp.TabIndex = 1;
            this.imgDp.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.simpleTab);
            this.tabControl1.Controls.Add(this.qualifiedTab);
            this.tabControl1.Controls.Add(this.adminTab);
            this.tabControl1.Location = new System.Drawing.Point(359, 15);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(387, 454);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // simpleTab
            // 
            this.simpleTab.Controls.Add(this.gb5);
            this.simpleTab.Location = new System.Drawing.Point(4, 22);
            this.simpleTab.Name = "simpleTab";
            this.simpleTab.Padding = new System.Windows.Forms.Padding(3);
            this.simpleTab.Size = new System.Drawing.Size(379, 428);
            this.simpleTab.TabIndex = 0;
            this.simpleTab.Text = "Einfach";
            this.simpleTab.UseVisualStyleBackColor = true;
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.orderLbl2);
            this.gb5.Controls.Add(this.orderDefBtn2);
            this.gb5.Location = new System.Drawing.Point(6, 16);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(367, 62);
            this.gb5.TabIndex = 3;
            this.gb5.TabStop = false;
            this.gb5.Text = "Eigenschaften";
            // 
            // orderLbl2
            // 
            this.orderLbl2.Location = new System.Drawing.Point(157, 27);
            this.orderLbl2.Name = "orderLbl2";
            this.orderLbl2.Size = new System.Drawing.Size(170, 13);
            this.orderLbl2.TabIndex = 1;
            this.orderLbl2.Text = "123";
            // 
            // orderDefBtn2
            // 
            this.orderDefBtn2.Location = new System.Drawing.Point(21, 22);
            this.orderDefBtn2.Name = "orderDefBtn2";
            this.orderDefBtn2.Size = new System.Drawing.Size(105, 23);
            this.orderDefBtn2.TabIndex = 0;
            this.orderDefBtn2.Tag = "";
            this.orderDefBtn2.Text = "Artikel...";
            this.orderDefBtn2.UseVisualStyleBackColor = true;
            this.orderDefBtn2.Click += new System.EventHandler(this.orderDefBtn2_Click);
            // 
            // qualifiedTab
            // 
            this.qualifiedTab.Controls.Add(this.orderLbl);
            this.qualifiedTab.Controls.Add(this.orderDefBtn);
            this.qualifiedTab.Controls.Add(this.gb4);
            this.qualifiedTab.Controls.Add(this.gb3);
            this.qualifiedTab.Controls.Add(this.gb2);
            this.qualifiedTab.Location = new System.Drawing.Point(4, 22);
            this.qualifiedTab.Name = "qualifiedTab";
            this.qualifiedTab.Padding = new System.Windows.Forms.Padding(3);
            this.qualifiedTab.Size = new System.Drawing.Size(379, 428);
            this.qualifiedTab.TabIndex = 1;
            this.qualifiedTab.Text = "Erweitert";
            this.qualifiedTab.UseVisualStyleBackColor = true;
            // 
            // orderLbl
            // 
            this.orderLbl.AutoSize = true;
            this.orderLbl.Location = new System.Drawing.Point(144, 360);
            this.orderLbl.Name = "orderLbl";
            this.orderLbl.Size = new System.Drawing.Size(25, 13);
            this.orderLbl.TabIndex = 4;
            this.orderLbl.Text = "123";
            // 
            // orderDefBtn
            // 
            this.orderDefBtn.Location = new System.Drawing.Point(6, 355);
            this.orderDefBtn.Name = "orderDefBtn";
            this.orderDefBtn.Size = new System.Drawing.Size(105, 23);
            this.orderDefBtn.TabIndex = 3;
            this.orderDefBtn.Tag = "";
            this.orderDefBtn.Text = "Artikel...";
            this.orderDefBtn.UseVisualStyleBackColor = true;
            this.orderDefBtn.Click += new System.EventHandler(this.orderDefBtn_Click);
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.endRadio);
            this.gb4.Controls.Add(this.centerRadio);
            this.gb4.Controls.Add(this.startRadio);
            this.gb4.Location = new System.Drawing.Point(6, 288);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(367, 54);
            this.gb4.TabIndex = 2;
            this.gb4.TabStop = false;
            this.gb4.Text = "Ausrichtung";
            // 
            // endRadio
            // 
            this.endRadio.AutoSize = true;
            this.endRadio.Location = new System.Drawing.Point(250, 27);
            this.endRadio.Name = "endRadio";
            this.endRadio.Size = new System.Drawing.Size(50, 17);
            this.endRadio.TabIndex = 22;
            this.endRadio.TabStop = true;
            this.endRadio.Text = "Ende";
            this.endRadio.UseVisualStyleBackColor = true;
            this.endRadio.Click += new System.EventHandler(this.endRadio_Click);
            // 
            // centerRadio
            // 
            this.centerRadio.AutoSize = true;
            this.centerRadio.Location = new System.Drawing.Point(121, 27);
            this.centerRadio.Name = "centerRadio";
            this.centerRadio.Size = new System.Drawing.Size(64, 17);
            this.centerRadio.TabIndex = 21;
            this.centerRadio.TabStop = true;
            this.centerRadio.Text = "Zentriert";
            this.centerRadio.UseVisualStyleBackColor = true;
            this.centerRadio.Click += new System.EventHandler(this.centerRadio_Click);
            // 
            // startRadio
            // 
            this.startRadio.AutoSize = true;
            this.startRadio.Location = new System.Drawing.Point(9, 27);
            this.startRadio.Name = "startRadio";
            this.startRadio.Size = new System.Drawing.Size(47, 17);
            this.startRadio.TabIndex = 20;
            this.startRadio.TabStop = true;
            this.startRadio.Text = "Start";
            this.startRadio.UseVisualStyleBackColor = true;
            this.startRadio.Click += new System.EventHandler(this.startRadio_Click);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.mm_4);
            this.gb3.Controls.Add(this.mm_3);
            this.gb3.Controls.Add(this.mm_2);
            this.gb3.Controls.Add(this.zLbl);
            this.gb3.Controls.Add(this.lbl1);
            this.gb3.Controls.Add(this.breakChk);
            this.gb3.Controls.Add(this.lbl3);
            this.gb3.Controls.Add(this.lbl2);
            this.gb3.Controls.Add(this.eTb);
            this.gb3.Controls.Add(this.lTb);
            this.gb3.Controls.Add(this.sTb);
            this.gb3.Controls.Add(this.szRadio);
            this.gb3.Controls.Add(this.saRadio);
            this.gb3.Location = new System.Drawing.Point(6, 125);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(367, 157);
            this.gb3.TabIndex = 1;
            this.gb3.TabStop = false;
            this.gb3.Text = "Abmaße";
            // 
            // mm_4
            // 
            this.mm_4.AutoSize = true;
            this.mm_4.Location = new System.Drawing.Point(233, 130);
            this.mm_4.Name = "mm_4";
            this.mm_4.Size = new System.Drawing.Size(23, 13);
            this.mm_4.TabIndex = 33;
            this.mm_4.Text = "mm";
            // 
            // mm_3
            // 
            this.mm_3.AutoSize = true;
            this.mm_3.Location = new System.Drawing.Point(233, 102);
            this.mm_3.Name = "mm_3";
            this.mm_3.Size = new System.Drawing.Size(23, 13);
            this.mm_3.TabIndex = 32;
            this.mm_3.Text = "mm";
            // 
            // mm_2
            // 
            this.mm_2.AutoSize = true;
            this.mm_2.Location = new System.Drawing.Point(233, 26);
            this.mm_2.Name = "mm_2";
            this.mm_2.Size = new System.Drawing.Size(23, 13);
            this.mm_2.TabIndex = 31;
            this.mm_2.Text = "mm";
            // 
            // zLbl
            // 
            this.zLbl.AutoSize = true;
            this.zLbl.Location = new System.Drawing.Point(109, 26);
            this.zLbl.Name = "zLbl";
            this.zLbl.Size = new System.Drawing.Size(12, 13);
            this.zLbl.TabIndex = 30;
            this.zLbl.Text = "s";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(6, 26);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(53, 13);
            this.lbl1.TabIndex = 29;
            this.lbl1.Text = "Nennmaß";
            // 
            // breakChk
            // 
            this.breakChk.AutoSize = true;
            this.breakChk.Location = new System.Drawing.Point(9, 72);
            this.breakChk.Name = "breakChk";
            this.breakChk.Size = new System.Drawing.Size(91, 17);
            this.breakChk.TabIndex = 28;
            this.breakChk.Text = "Unterbrochen";
            this.breakChk.UseVisualStyleBackColor = true;
            this.breakChk.CheckedChanged += new System.EventHandler(this.breakChk_CheckedChanged);
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(6, 130);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(46, 13);
            this.lbl3.TabIndex = 27;
            this.lbl3.Text = "Abstand";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(6, 102);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(37, 13);
            this.lbl2.TabIndex = 26;
            this.lbl2.Text = "Länge";
            // 
            // eTb
            // 
            this.eTb.Location = new System.Drawing.Point(141, 127);
            this.eTb.Name = "eTb";
            this.eTb.Size = new System.Drawing.Size(85, 20);
            this.eTb.TabIndex = 24;
            this.eTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.eTb.Validating += new System.ComponentModel.CancelEventHandler(this.eTb_Validating);
            // 
            // lTb
            // 
            this.lTb.Location = new System.Drawing.Point(141, 99);
            this.lTb.Name = "lTb";
            this.lTb.Size = new System.Drawing.Size(85, 20);
            this.lTb.TabIndex = 23;
            this.lTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lTb.Validating += new System.ComponentModel.CancelEventHandler(this.lTb_Validating);
            // 
            // sTb
            // 
            this.sTb.Location = new System.Drawing.Point(141, 23);
            this.sTb.Name = "sTb";
            this.sTb.Size = new System.Drawing.Size(85, 20);
            this.sTb.TabIndex = 20;
            this.sTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sTb.Validating += new System.ComponentModel.CancelEventHandler(this.sTb_Validating);
            // 
            // szRadio
            // 
            this.szRadio.AutoSize = true;
            this.szRadio.Location = new System.Drawing.Point(220, 49);
            this.szRadio.Name = "szRadio";
            this.szRadio.Size = new System.Drawing.Size(30, 17);
            this.szRadio.TabIndex = 19;
            this.szRadio.TabStop = true;
            this.szRadio.Text = "z";
            this.szRadio.UseVisualStyleBackColor = true;
            this.szRadio.Click += new System.EventHandler(this.szRadio_Click);
            // 
            // saRadio
            // 
            this.saRadio.AutoSize = true;
            this.saRadio.Location = new System.Drawing.Point(112, 49);
            this.saRadio.Name = "saRadio";
            this.saRadio.Size = new System.Drawing.Size(31, 17);
            this.saRadio.TabIndex = 18;
            this.saRadio.TabStop = true;
            this.saRadio.Text = "a";
            this.saRadio.UseVisualStyleBackColor = true;
            this.saRadio.Click += new System.EventHandler(this.saRadio_Click);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.slideDp);
            this.gb2.Controls.Add(this.swArtCb);
            this.gb2.Location = new System.Drawing.Point(6, 6);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(367, 113);
            this.gb2.TabIndex = 0;
            this.gb2.TabStop = false;
            this.gb2.Text = "Art";
            // 
            // slideDp
            // 
            this.slideDp.BackColor = System.Drawing.SystemColors.Control;
            this.slideDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.slideDp.Location = new System.Drawing.Point(189, 19);
            this.slideDp.Name = "slideDp";
            this.slideDp.Size = new System.Drawing.Size(172, 81);
            this.slideDp.TabIndex = 8;
            this.slideDp.TabStop = false;
            // 
            // swArtCb
            // 
            this.swArtCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.swArtCb.FormattingEnabled = true;
            this.swArtCb.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.swArtCb.Location = new System.Drawing.Point(6, 19);
            this.swArtCb.Name = "swArtCb";
            this.swArtCb.Size = new System.Drawing.Size(167, 21);
            this.swArtCb.TabIndex = 7;
            this.swArtCb.SelectedIndexChanged += new System.EventHandler(this.swArtCb_SelectedIndexChanged);
            // 
            // adminTab
            // 
            this.adminTab.Controls.Add(this.presetRemBtn);
            this.adminTab.Controls.Add(this.resetBtn);
            this.adminTab.Controls.Add(this.presetBtn);
            this.adminTab.Controls.Add(this.objectBtn);
            this.adminTab.Location = new System.Drawing.Point(4, 22);
            this.adminTab.Name = "adminTab";
            this.adminTab.Padding = new System.Windows.Forms.Padding(3);
            this.adminTab.Size = new System.Drawing.Size(379, 428);
            this.adminTab.TabIndex = 2;
            this.adminTab.Text = "Verwaltung";
            this.adminTab.UseVisualStyleBackColor = true;
            // 
            // presetRemBtn
            // 
            this.presetRemBtn.Location = new System.Drawing.Point(231, 78);
            this.presetRemBtn.Name = "presetRemBtn";
            this.presetRemBtn.Size = new System.Drawing.Size(120, 23);
            this.presetRemBtn.TabIndex = 13;
            this.presetRemBtn.Text = "Vorgabe entfernen";
            this.presetRemBtn.UseVisualStyleBackColor = true;
            this.presetRemBtn.Click += new System.EventHandler(this.presetRemBtn_Click);
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new System.Drawing.Point(231, 107);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(120, 23);
            this.resetBtn.TabIndex = 14;
            this.resetBtn.Text = "Reset";
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // presetBtn
            // 
            this.presetBtn.Location = new System.Drawing.Point(231, 49);
            this.presetBtn.Name = "presetBtn";
            this.presetBtn.Size = new System.Drawing.Size(120, 23);
            this.presetBtn.TabIndex = 12;
            this.presetBtn.Text = "Als Vorgabe";
            this.presetBtn.UseVisualStyleBackColor = true;
            this.presetBtn.Click += new System.EventHandler(this.presetBtn_Click);
            // 
            // objectBtn
            // 
            this.objectBtn.Location = new System.Drawing.Point(231, 20);
            this.objectBtn.Name = "objectBtn";
            this.objectBtn.Size = new System.Drawing.Size(120, 23);
            this.objectBtn.TabIndex = 11;
            this.objectBtn.Text = "Objekt <";
            this.objectBtn.UseVisualStyleBackColor = true;
            this.objectBtn.Click += new System.EventHandler(this.objectBtn_Click);
            // 
            // gb1
            // 
            this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb1.Controls.Add(this.pRadio);
            this.gb1.Controls.Add(this.nRadio);
            this.gb1.Location = new System.Drawing.Point(19, 475);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(722, 50);
            this.gb1.TabIndex = 3;
            this.gb1.TabStop = false;
            this.gb1.Text = "Konstruktion";
            // 
            // pRadio
            // 
            this.pRadio.AutoSize = true;
            this.pRadio.Location = new System.Drawing.Point(382, 19);
            this.pRadio.Name = "pRadio";
            this.pRadio.Size = new System.Drawing.Size(78, 17);
            this.pRadio.TabIndex = 3;
            this.pRadio.TabStop = true;
            this.pRadio.Text = "Objektwahl";
            this.pRadio.UseVisualStyleBackColor = true;
            this.pRadio.Click += new System.EventHandler(this.pRadio_Click);
            // 
            // nRadio
            // 
            this.nRadio.AutoSize = true;
            this.nRadio.Location = new System.Drawing.Point(186, 19);
            this.nRadio.Name = "nRadio";
            this.nRadio.Size = new System.Drawing.Size(58, 17);
            this.nRadio.TabIndex = 2;
            this.nRadio.TabStop = true;
            this.nRadio.Text = "Normal";
            this.nRadio.UseVisualStyleBackColor = true;
            this.nRadio.Click += new System.EventHandler(this.nRadio_Click);
            // 
            // gb6
            // 
            this.gb6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb6.Controls.Add(this.txtgenBtn);
            this.gb6.Controls.Add(this.layerBtn);
            this.gb6.Controls.Add(this.lbl6);
            this.gb6.Controls.Add(this.lbl5);
            this.gb6.Controls.Add(this.mm_1);
            this.gb6.Controls.Add(this.lbl4);
            this.gb6.Controls.Add(this.dTb);
            this.gb6.Controls.Add(this.aTb);
            this.gb6.Controls.Add(this.bgTb);
            this.gb6.Controls.Add(this.bTb);
            this.gb6.Controls.Add(this.zbBtn);
            this.gb6.Controls.Add(this.crossRadio);
            this.gb6.Controls.Add(this.lineRadio);
            this.gb6.Controls.Add(this.arcRadio);
            this.gb6.Location = new System.Drawing.Point(19, 300);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(334, 169);
            this.gb6.TabIndex = 4;
            this.gb6.TabStop = false;
            this.gb6.Text = "Darstellung";
            // 
            // txtgenBtn
            // 
            this.txtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.txtgenBtn.Image = global::SolriNia.Properties.Resources.label_settings;
            this.txtgenBtn.Location = new System.Drawing.Point(268, 114);
            this.txtgenBtn.Margin = new System.Windows.Forms.Padding(1);
            this.txtgenBtn.Name = "txtgenBtn";
            this.txtgenBtn.Size = new System.Drawing.Size(40, 40);
            this.txtgenBtn.TabIndex = 19;
            this.txtgenBtn.Tag = "txtgenBtn";
            this.txtgenBtn.UseVisualStyleBackColor = true;
            this.txtgenBtn.Click += new System.EventHandler(this.txtgenBtn_Click);
            // 
            // layerBtn
            // 
            this.layerBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.layerBtn.Image = global::SolriNia.Properties.Resources.layer_settings;
            this.layerBtn.Location = new System.Drawing.Point(268, 72);
            this.layerBtn.Margin = new System.Windows.Forms.Padding(1);
            this.layerBtn.Name = "layerBtn";
            this.layerBtn.Size = new System.Drawing.Size(40, 40);
            this.layerBtn.TabIndex = 18;
            this.layerBtn.Tag = "layerBtn";
            this.layerBtn.UseVisualStyleBackColor = true;
            this.layerBtn.Click += new System.EventHandler(this.layerBtn_Click);
            // 
            // lbl6
            // 
            this.lbl6.AutoSize = true;
            this.lbl6.Location = new System.Drawing.Point(22, 138);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(78, 13);
            this.lbl6.TabIndex = 17;
            this.lbl6.Text = "Abstandsfaktor";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(22, 110);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(67, 13);
            this.lbl5.TabIndex = 16;
            this.lbl5.Text = "Breitenfaktor";
            // 
            // mm_1
            // 
            this.mm_1.Location = new System.Drawing.Point(248, 52);
            this.mm_1.Name = "mm_1";
            this.mm_1.Size = new System.Drawing.Size(35, 13);
            this.mm_1.TabIndex = 15;
            this.mm_1.Text = "mm";
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(22, 81);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(70, 13);
            this.lbl4.TabIndex = 14;
            this.lbl4.Tag = "";
            this.lbl4.Text = "Ausbuchtung";
            // 
            // dTb
            // 
            this.dTb.Location = new System.Drawing.Point(157, 135);
            this.dTb.Name = "dTb";
            this.dTb.Size = new System.Drawing.Size(85, 20);
            this.dTb.TabIndex = 13;
            this.dTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dTb.Validating += new System.ComponentModel.CancelEventHandler(this.dTb_Validating);
            // 
            // aTb
            // 
            this.aTb.Location = new System.Drawing.Point(157, 107);
            this.aTb.Name = "aTb";
            this.aTb.Size = new System.Drawing.Size(85, 20);
            this.aTb.TabIndex = 12;
            this.aTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.aTb.Validating += new System.ComponentModel.CancelEventHandler(this.aTb_Validating);
            // 
            // bgTb
            // 
            this.bgTb.Location = new System.Drawing.Point(157, 78);
            this.bgTb.Name = "bgTb";
            this.bgTb.Size = new System.Drawing.Size(85, 20);
            this.bgTb.TabIndex = 11;
            this.bgTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bgTb.Validating += new System.ComponentModel.CancelEventHandler(this.bgTb_Validating);
            // 
            // bTb
            // 
            this.bTb.Location = new System.Drawing.Point(157, 49);
            this.bTb.Name = "bTb";
            this.bTb.Size = new System.Drawing.Size(85, 20);
            this.bTb.TabIndex = 9;
            this.bTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bTb.Validating += new System.ComponentModel.CancelEventHandler(this.bTb_Validating);
            // 
            // zbBtn
            // 
            this.zbBtn.Location = new System.Drawing.Point(25, 47);
            this.zbBtn.Name = "zbBtn";
            this.zbBtn.Size = new System.Drawing.Size(105, 23);
            this.zbBtn.TabIndex = 10;
            this.zbBtn.Tag = "";
            this.zbBtn.Text = "Breite <";
            this.zbBtn.UseVisualStyleBackColor = true;
            this.zbBtn.Click += new System.EventHandler(this.zbBtn_Click);
            // 
            // crossRadio
            // 
            this.crossRadio.AutoSize = true;
            this.crossRadio.Location = new System.Drawing.Point(247, 19);
            this.crossRadio.Name = "crossRadio";
            this.crossRadio.Size = new System.Drawing.Size(52, 17);
            this.crossRadio.TabIndex = 2;
            this.crossRadio.TabStop = true;
            this.crossRadio.Text = "Kreuz";
            this.crossRadio.UseVisualStyleBackColor = true;
            this.crossRadio.Click += new System.EventHandler(this.crossRadio_Click);
            // 
            // lineRadio
            // 
            this.lineRadio.AutoSize = true;
            this.lineRadio.Location = new System.Drawing.Point(133, 19);
            this.lineRadio.Name = "lineRadio";
            this.lineRadio.Size = new System.Drawing.Size(47, 17);
            this.lineRadio.TabIndex = 1;
            this.lineRadio.TabStop = true;
            this.lineRadio.Text = "Linie";
            this.lineRadio.UseVisualStyleBackColor = true;
            this.lineRadio.Click += new System.EventHandler(this.lineRadio_Click);
            // 
            // arcRadio
            // 
            this.arcRadio.AutoSize = true;
            this.arcRadio.Location = new System.Drawing.Point(25, 19);
            this.arcRadio.Name = "arcRadio";
            this.arcRadio.Size = new System.Drawing.Size(56, 17);
            this.arcRadio.TabIndex = 0;
            this.arcRadio.TabStop = true;
            this.arcRadio.Text = "Bogen";
            this.arcRadio.UseVisualStyleBackColor = true;
            this.arcRadio.Click += new System.EventHandler(this.arcRadio_Click);
            // 
            // WeldDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 572);
            this.Controls.Add(this.imgDp);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.gb6);
            this.Controls.Add(this.gb1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(769, 610);
            this.Name = "AthWeldDlg";
            this.Text = "Schweißnaht";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.gb6, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.imgDp, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.simpleTab.ResumeLayout(false);
            this.gb5.ResumeLayout(false);
            this.qualifiedTab.ResumeLayout(false);
            this.qualifiedTab.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.slideDp)).EndInit();
            this.adminTab.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private SolriNia.Controls.CplDisplayImage imgDp;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage simpleTab;
        private System.Windows.Forms.TabPage qualifiedTab;
        private System.Windows.Forms.TabPage adminTab;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.RadioButton crossRadio;
        private System.Windows.Forms.RadioButton lineRadio;
        private System.Windows.Forms.RadioButton arcRadio;
        private System.Windows.Forms.Label lbl6;
        private System.Windows.Forms.Label lbl5;
        private System.Windows.Forms.Label mm_1;
        private System.Windows.Forms.Label lbl4;
        private SolriNia.Controls.cplTextBox dTb;
        private SolriNia.Controls.cplTextBox aTb;
        private SolriNia.Controls.cplTextBox bgTb;
        private SolriNia.Controls.cplTextBox bTb;
        private System.Windows.Forms.Button zbBtn;
        private SolriNia.Controls.CplTxtgenButton txtgenBtn;
        private SolriNia.Controls.CplLayerButton layerBtn;
        private System.Windows.Forms.RadioButton pRadio;
        private System.Windows.Forms.RadioButton nRadio;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.Label orderLbl2;
        private System.Windows.Forms.Button orderDefBtn2;
        private System.Windows.Forms.GroupBox gb2;
        private SolriNia.Controls.CplDisplayImage slideDp;
        private System.Windows.Forms.ComboBox swArtCb;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.Label lbl2;
        private SolriNia.Controls.cplTextBox eTb;
        private SolriNia.Controls.cplTextBox lTb;
        private SolriNia.Controls.cplTextBox sTb;
        private System.Windows.Forms.RadioButton szRadio;
        private System.Windows.Forms.RadioButton saRadio;
        private System.Windows.Forms.Label mm_4;
        private System.Windows.Forms.Label mm_3;
        private System.Windows.Forms.Label mm_2;
        private System.Windows.Forms.Label zLbl;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.CheckBox breakChk;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.RadioButton endRadio;
        private System.Windows.Forms.RadioButton centerRadio;
        private System.Windows.Forms.RadioButton startRadio;
        private System.Windows.Forms.Label orderLbl;
        private System.Windows.Forms.Button orderDefBtn;
        private System.Windows.Forms.Button presetRemBtn;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.Button presetBtn;
        private System.Windows.Forms.Button objectBtn;
    }
}
