namespace SolriNia.Dialoge
{
    partial class RegionDlg
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegionDlg));
            this.imgDp = new SolriNia.Controls.CplDisplayImage();
            this.view32Btn = new System.Windows.Forms.RadioButton();
            this.view2Btn = new System.Windows.Forms.RadioButton();
            this.view34Btn = new System.Windows.Forms.RadioButton();
            this.view3Btn = new System.Windows.Forms.RadioButton();
            this.view33Btn = new System.Windows.Forms.RadioButton();
            this.view0Btn = new System.Windows.Forms.RadioButton();
            this.view1Btn = new System.Windows.Forms.RadioButton();
            this.propTab = new System.Windows.Forms.TabPage();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.cm1Lbl = new System.Windows.Forms.Label();
            this.cm2Lbl = new System.Windows.Forms.Label();
            this.mm1Lbl = new System.Windows.Forms.Label();
            this.mm2Lbl = new System.Windows.Forms.Label();
            this.uLbl = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.areaLbl = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.xLbl = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.labelEditBtn = new SolriNia.Controls.CplLabelEditButton();
            this.yLbl = new System.Windows.Forms.Label();
            this.bezLbl = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.labelTb = new SolriNia.Controls.CplLabelTextBox();
            this.countryCb = new SolriNia.Controls.CplCountryComboBox();
            this.orderLbl = new System.Windows.Forms.Label();
            this.matEditBtn = new System.Windows.Forms.Button();
            this.orderEditBtn = new System.Windows.Forms.Button();
            this.matLbl = new System.Windows.Forms.Label();
            this.errorMsg1 = new SolriNia.Controls.CplErrorMsg();
            this.adminTab = new System.Windows.Forms.TabPage();
            this.presetRemBtn = new System.Windows.Forms.Button();
            this.resetBtn = new System.Windows.Forms.Button();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.fLbl = new System.Windows.Forms.Label();
            this.nameLbl = new SolriNia.Controls.CplNameLabel();
            this.order2Lbl = new System.Windows.Forms.Label();
            this.labelLbl = new System.Windows.Forms.Label();
            this.folderLbl = new SolriNia.Controls.CplProdSysLabel();
            this.oLbl = new System.Windows.Forms.Label();
            this.lLbl = new System.Windows.Forms.Label();
            this.nLbl = new System.Windows.Forms.Label();
            this.presetBtn = new System.Windows.Forms.Button();
            this.objectBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.restoreBtn = new System.Windows.Forms.Button();
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.advTab = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.miryChk = new System.Windows.Forms.CheckBox();
            this.mirxChk = new System.Windows.Forms.CheckBox();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.tDyLbl = new System.Windows.Forms.Label();
            this.tDxLbl = new System.Windows.Forms.Label();
            this.dyTb = new SolriNia.Controls.cplTextBox();
            this.dxTb = new SolriNia.Controls.cplTextBox();
            this.xyRadio = new System.Windows.Forms.RadioButton();
            this.polarRadio = new System.Windows.Forms.RadioButton();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.rotTb = new SolriNia.Controls.cplTextBox();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.errorMsg2 = new SolriNia.Controls.CplErrorMsg();
            this.detailsBtn = new System.Windows.Forms.Button();
            this.sourceCb = new SolriNia.Controls.CplComboBox();
            this.btLstLb = new SolriNia.Controls.CplListbox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.remContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.hatchBtn = new SolriNia.Controls.CplHatchButton();
            this.txtgenBtn = new SolriNia.Controls.CplTxtgenButton();
            this.layerBtn = new SolriNia.Controls.CplLayerButton();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.auxChk = new System.Windows.Forms.CheckBox();
            this.hidChk = new System.Windows.Forms.CheckBox();
            this.cenChk = new System.Windows.Forms.CheckBox();
            this.sRadio = new System.Windows.Forms.RadioButton();
            this.fRadio = new System.Windows.Forms.RadioButton();
            this.kRadio = new System.Windows.Forms.RadioButton();
            this.objInsBtn = new System.Windows.Forms.Button();
            this.obj_label = new SolriNia.Controls.CplScrollLabel();
            this.athFavoritCtrl1 = new SolriNia.Controls.AthFavoritCtrl();
            this.newBtn = new System.Windows.Forms.Button();
            this.infoTxtView = new SolriNia.Controls.CplErrorMsg();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            this.propTab.SuspendLayout();
            this.gb2.SuspendLayout();
            this.adminTab.SuspendLayout();
            this.gb7.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.advTab.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gb6.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.gb1.SuspendLayout();
            this.athFavoritCtrl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(581, 529);
            this.panel4.TabIndex = 0;
            // 
            // imgDp
            // 
            this.imgDp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imgDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDp.Location = new System.Drawing.Point(54, 46);
            this.imgDp.MinimumSize = new System.Drawing.Size(363, 305);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new System.Drawing.Size(363, 305);
            this.imgDp.TabIndex = 1;
            this.imgDp.TabStop = false;
            // 
            // view32Btn
            // 
            this.view32Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view32Btn.BackgroundImage = global::SolriNia.Properties.Resources.right_b_2d;
            this.view32Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.view32Btn.Location = new System.Drawing.Point(10, 175);
            this.view32Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view32Btn.Name = "view32Btn";
            this.view32Btn.Size = new System.Drawing.Size(40, 40);
            this.view32Btn.TabIndex = 5;
            this.view32Btn.UseVisualStyleBackColor = true;
            this.view32Btn.Click += new System.EventHandler(this.view32Btn_Click);
            // 
            // view2Btn
            // 
            this.view2Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view2Btn.BackgroundImage = global::SolriNia.Properties.Resources.front_b_2d;
            this.view2Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.view2Btn.Location = new System.Drawing.Point(10, 222);
            this.view2Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view2Btn.Name = "view2Btn";
            this.view2Btn.Size = new System.Drawing.Size(40, 40);
            this.view2Btn.TabIndex = 6;
            this.view2Btn.UseVisualStyleBackColor = true;
            this.view2Btn.Click += new System.EventHandler(this.view2Btn_Click);
            // 
            // view34Btn
            // 
            this.view34Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view34Btn.BackgroundImage = global::SolriNia.Properties.Resources.back_b_2d;
            this.view34Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.view34Btn.Location = new System.Drawing.Point(10, 267);
            this.view34Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view34Btn.Name = "view34Btn";
            this.view34Btn.Size = new System.Drawing.Size(40, 40);
            this.view34Btn.TabIndex = 7;
            this.view34Btn.UseVisualStyleBackColor = true;
            this.view34Btn.Click += new System.EventHandler(this.view34Btn_Click);
            // 
            // view3Btn
            // 
            this.view3Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view3Btn.BackgroundImage = global::SolriNia.Properties.Resources.iso_sw_b_3d;
            this.view3Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.view3Btn.Location = new System.Drawing.Point(10, 311);
            this.view3Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view3Btn.Name = "view3Btn";
            this.view3Btn.Size = new System.Drawing.Size(40, 40);
            this.view3Btn.TabIndex = 8;
            this.view3Btn.UseVisualStyleBackColor = true;
            this.view3Btn.Click += new System.EventHandler(this.view3Btn_Click);
            // 
            // view33Btn
            // 
            this.view33Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view33Btn.BackgroundImage = global::SolriNia.Properties.Resources.bottom_b_2d;
            this.view33Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.view33Btn.Location = new System.Drawing.Point(10, 88);
            this.view33Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view33Btn.Name = "view33Btn";
            this.view33Btn.Size = new System.Drawing.Size(40, 40);
            this.view33Btn.TabIndex = 3;
            this.view33Btn.UseVisualStyleBackColor = true;
            this.view33Btn.Click += new System.EventHandler(this.view33Btn_Click);
            // 
            // view0Btn
            // 
            this.view0Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view0Btn.BackgroundImage = global::SolriNia.Properties.Resources.left_b_2d;
            this.view0Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.view0Btn.Location = new System.Drawing.Point(10, 132);
            this.view0Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view0Btn.Name = "view0Btn";
            this.view0Btn.Size = new System.Drawing.Size(40, 40);
            this.view0Btn.TabIndex = 4;
            this.view0Btn.UseVisualStyleBackColor = true;
            this.view0Btn.Click += new System.EventHandler(this.view0Btn_Click);
            // 
            // view1Btn
            // 
            this.view1Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view1Btn.BackgroundImage = global::SolriNia.Properties.Resources.top_b_2d;
            this.view1Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.view1Btn.Location = new System.Drawing.Point(10, 46);
            this.view1Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view1Btn.Name = "view1Btn";
            this.view1Btn.Size = new System.Drawing.Size(40, 40);
            this.view1Btn.TabIndex = 2;
            this.view1Btn.UseVisualStyleBackColor = true;
            this.view1Btn.Click += new System.EventHandler(this.view1Btn_Click);
            // 
            // propTab
            // 
            this.propTab.Controls.Add(this.gb2);
            this.propTab.Location = new System.Drawing.Point(4, 22);
            this.propTab.Name = "propTab";
            this.propTab.Padding = new System.Windows.Forms.Padding(3);
            this.propTab.Size = new System.Drawing.Size(380, 454);
            this.propTab.TabIndex = 3;
            this.propTab.Text = "Eigenschaften";
            this.propTab.UseVisualStyleBackColor = true;
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.cm1Lbl);
            this.gb2.Controls.Add(this.cm2Lbl);
            this.gb2.Controls.Add(this.mm1Lbl);
            this.gb2.Controls.Add(this.mm2Lbl);
            this.gb2.Controls.Add(this.uLbl);
            this.gb2.Controls.Add(this.lbl4);
            this.gb2.Controls.Add(this.areaLbl);
            this.gb2.Controls.Add(this.lbl3);
            this.gb2.Controls.Add(this.xLbl);
            this.gb2.Controls.Add(this.lbl1);
            this.gb2.Controls.Add(this.labelEditBtn);
            this.gb2.Controls.Add(this.yLbl);
            this.gb2.Controls.Add(this.bezLbl);
            this.gb2.Controls.Add(this.lbl2);
            this.gb2.Controls.Add(this.labelTb);
            this.gb2.Controls.Add(this.countryCb);
            this.gb2.Controls.Add(this.orderLbl);
            this.gb2.Controls.Add(this.matEditBtn);
            this.gb2.Controls.Add(this.orderEditBtn);
            this.gb2.Controls.Add(this.matLbl);
            this.gb2.Location = new System.Drawing.Point(16, 16);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(347, 233);
            this.gb2.TabIndex = 0;
            this.gb2.TabStop = false;
            this.gb2.Text = "Eigenschaften";
            // 
            // cm1Lbl
            // 
            this.cm1Lbl.AutoSize = true;
            this.cm1Lbl.Location = new System.Drawing.Point(141, 204);
            this.cm1Lbl.Name = "cm1Lbl";
            this.cm1Lbl.Size = new System.Drawing.Size(21, 13);
            this.cm1Lbl.TabIndex = 20;
            this.cm1Lbl.Text = "cm";
            // 
            // cm2Lbl
            // 
            this.cm2Lbl.AutoSize = true;
            this.cm2Lbl.Location = new System.Drawing.Point(141, 186);
            this.cm2Lbl.Name = "cm2Lbl";
            this.cm2Lbl.Size = new System.Drawing.Size(21, 13);
            this.cm2Lbl.TabIndex = 19;
            this.cm2Lbl.Text = "cm";
            // 
            // mm1Lbl
            // 
            this.mm1Lbl.AutoSize = true;
            this.mm1Lbl.Location = new System.Drawing.Point(141, 150);
            this.mm1Lbl.Name = "mm1Lbl";
            this.mm1Lbl.Size = new System.Drawing.Size(23, 13);
            this.mm1Lbl.TabIndex = 18;
            this.mm1Lbl.Text = "mm";
            // 
            // mm2Lbl
            // 
            this.mm2Lbl.AutoSize = true;
            this.mm2Lbl.Location = new System.Drawing.Point(141, 168);
            this.mm2Lbl.Name = "mm2Lbl";
            this.mm2Lbl.Size = new System.Drawing.Size(23, 13);
            this.mm2Lbl.TabIndex = 17;
            this.mm2Lbl.Text = "mm";
            // 
            // uLbl
            // 
            this.uLbl.AutoSize = true;
            this.uLbl.Location = new System.Drawing.Point(78, 204);
            this.uLbl.Name = "uLbl";
            this.uLbl.Size = new System.Drawing.Size(13, 13);
            this.uLbl.TabIndex = 16;
            this.uLbl.Text = "u";
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(18, 204);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(44, 13);
            this.lbl4.TabIndex = 15;
            this.lbl4.Text = "Umfang";
            // 
            // areaLbl
            // 
            this.areaLbl.AutoSize = true;
            this.areaLbl.Location = new System.Drawing.Point(78, 186);
            this.areaLbl.Name = "areaLbl";
            this.areaLbl.Size = new System.Drawing.Size(28, 13);
            this.areaLbl.TabIndex = 14;
            this.areaLbl.Text = "area";
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(18, 186);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(39, 13);
            this.lbl3.TabIndex = 13;
            this.lbl3.Text = "Fläche";
            // 
            // xLbl
            // 
            this.xLbl.AutoSize = true;
            this.xLbl.Location = new System.Drawing.Point(78, 150);
            this.xLbl.Name = "xLbl";
            this.xLbl.Size = new System.Drawing.Size(12, 13);
            this.xLbl.TabIndex = 12;
            this.xLbl.Text = "x";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(18, 150);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(34, 13);
            this.lbl1.TabIndex = 11;
            this.lbl1.Text = "Breite";
            // 
            // labelEditBtn
            // 
            this.labelEditBtn.Location = new System.Drawing.Point(275, 17);
            this.labelEditBtn.Name = "labelEditBtn";
            this.labelEditBtn.Size = new System.Drawing.Size(36, 23);
            this.labelEditBtn.TabIndex = 2;
            this.labelEditBtn.Text = "...";
            this.labelEditBtn.UseVisualStyleBackColor = true;
            this.labelEditBtn.Click += new System.EventHandler(this.labelEditBtn_Click);
            // 
            // yLbl
            // 
            this.yLbl.AutoSize = true;
            this.yLbl.Location = new System.Drawing.Point(78, 168);
            this.yLbl.Name = "yLbl";
            this.yLbl.Size = new System.Drawing.Size(12, 13);
            this.yLbl.TabIndex = 10;
            this.yLbl.Text = "y";
            // 
            // bezLbl
            // 
            this.bezLbl.AutoSize = true;
            this.bezLbl.Location = new System.Drawing.Point(18, 22);
            this.bezLbl.Name = "bezLbl";
            this.bezLbl.Size = new System.Drawing.Size(69, 13);
            this.bezLbl.TabIndex = 0;
            this.bezLbl.Text = "Bezeichnung";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(18, 168);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(33, 13);
            this.lbl2.TabIndex = 9;
            this.lbl2.Text = "Höhe";
            // 
            // labelTb
            // 
            this.labelTb.Location = new System.Drawing.Point(144, 48);
            this.labelTb.Name = "labelTb";
            this.labelTb.Size = new System.Drawing.Size(167, 20);
            this.labelTb.TabIndex = 3;
            this.labelTb.Validating += new System.ComponentModel.CancelEventHandler(this.labelTb_Validating);
            // 
            // countryCb
            // 
            this.countryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryCb.FormattingEnabled = true;
            this.countryCb.Location = new System.Drawing.Point(144, 19);
            this.countryCb.Name = "countryCb";
            this.countryCb.Size = new System.Drawing.Size(125, 21);
            this.countryCb.TabIndex = 1;
            this.countryCb.SelectedIndexChanged += new System.EventHandler(this.countryCb_SelectedIndexChanged);
            // 
            // orderLbl
            // 
            this.orderLbl.AutoSize = true;
            this.orderLbl.Location = new System.Drawing.Point(141, 108);
            this.orderLbl.Name = "orderLbl";
            this.orderLbl.Size = new System.Drawing.Size(25, 13);
            this.orderLbl.TabIndex = 7;
            this.orderLbl.Text = "123";
            // 
            // matEditBtn
            // 
            this.matEditBtn.Location = new System.Drawing.Point(21, 74);
            this.matEditBtn.Name = "matEditBtn";
            this.matEditBtn.Size = new System.Drawing.Size(105, 23);
            this.matEditBtn.TabIndex = 4;
            this.matEditBtn.Text = "Material...";
            this.matEditBtn.UseVisualStyleBackColor = true;
            this.matEditBtn.Click += new System.EventHandler(this.matEditBtn_Click);
            // 
            // orderEditBtn
            // 
            this.orderEditBtn.Location = new System.Drawing.Point(21, 103);
            this.orderEditBtn.Name = "orderEditBtn";
            this.orderEditBtn.Size = new System.Drawing.Size(105, 23);
            this.orderEditBtn.TabIndex = 6;
            this.orderEditBtn.Tag = "btn_bst";
            this.orderEditBtn.Text = "Artikel";
            this.orderEditBtn.UseVisualStyleBackColor = true;
            this.orderEditBtn.Click += new System.EventHandler(this.orderEditBtn_Click);
            // 
            // matLbl
            // 
            this.matLbl.AutoSize = true;
            this.matLbl.Location = new System.Drawing.Point(141, 79);
            this.matLbl.Name = "matLbl";
            this.matLbl.Size = new System.Drawing.Size(51, 13);
            this.matLbl.TabIndex = 5;
            this.matLbl.Text = "SYSTEM";
            // 
            // errorMsg1
            // 
            this.errorMsg1.AutoSize = true;
            this.errorMsg1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.errorMsg1.Location = new System.Drawing.Point(14, 504);
            this.errorMsg1.Name = "errorMsg1";
            this.errorMsg1.Size = new System.Drawing.Size(32, 26);
            this.errorMsg1.TabIndex = 8;
            // 
            // adminTab
            // 
            this.adminTab.Controls.Add(this.presetRemBtn);
            this.adminTab.Controls.Add(this.resetBtn);
            this.adminTab.Controls.Add(this.gb7);
            this.adminTab.Controls.Add(this.presetBtn);
            this.adminTab.Controls.Add(this.objectBtn);
            this.adminTab.Controls.Add(this.saveBtn);
            this.adminTab.Controls.Add(this.restoreBtn);
            this.adminTab.Location = new System.Drawing.Point(4, 22);
            this.adminTab.Name = "adminTab";
            this.adminTab.Padding = new System.Windows.Forms.Padding(3);
            this.adminTab.Size = new System.Drawing.Size(380, 454);
            this.adminTab.TabIndex = 2;
            this.adminTab.Text = "Verwaltung";
            this.adminTab.UseVisualStyleBackColor = true;
            // 
            // presetRemBtn
            // 
            this.presetRemBtn.Location = new System.Drawing.Point(251, 341);
            this.presetRemBtn.Name = "presetRemBtn";
            this.presetRemBtn.Size = new System.Drawing.Size(120, 23);
            this.presetRemBtn.TabIndex = 9;
            this.presetRemBtn.Text = "Vorgabe entfernen";
            this.presetRemBtn.UseVisualStyleBackColor = true;
            this.presetRemBtn.Click += new System.EventHandler(this.presetRemBtn_Click);
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new System.Drawing.Point(251, 370);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(120, 23);
            this.resetBtn.TabIndex = 10;
            this.resetBtn.Text = "Reset";
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.fLbl);
            this.gb7.Controls.Add(this.nameLbl);
            this.gb7.Controls.Add(this.order2Lbl);
            this.gb7.Controls.Add(this.labelLbl);
            this.gb7.Controls.Add(this.folderLbl);
            this.gb7.Controls.Add(this.oLbl);
            this.gb7.Controls.Add(this.lLbl);
            this.gb7.Controls.Add(this.nLbl);
            this.gb7.Location = new System.Drawing.Point(12, 9);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(359, 155);
            this.gb7.TabIndex = 0;
            this.gb7.TabStop = false;
            this.gb7.Text = "Eigenschaften";
            // 
            // fLbl
            // 
            this.fLbl.AutoSize = true;
            this.fLbl.Location = new System.Drawing.Point(19, 59);
            this.fLbl.Name = "fLbl";
            this.fLbl.Size = new System.Drawing.Size(39, 13);
            this.fLbl.TabIndex = 2;
            this.fLbl.Text = "Ordner";
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(128, 33);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(35, 13);
            this.nameLbl.TabIndex = 1;
            this.nameLbl.Text = "Name";
            // 
            // order2Lbl
            // 
            this.order2Lbl.AutoSize = true;
            this.order2Lbl.Location = new System.Drawing.Point(128, 118);
            this.order2Lbl.Name = "order2Lbl";
            this.order2Lbl.Size = new System.Drawing.Size(31, 13);
            this.order2Lbl.TabIndex = 7;
            this.order2Lbl.Text = "order";
            // 
            // labelLbl
            // 
            this.labelLbl.AutoSize = true;
            this.labelLbl.Location = new System.Drawing.Point(128, 92);
            this.labelLbl.Name = "labelLbl";
            this.labelLbl.Size = new System.Drawing.Size(69, 13);
            this.labelLbl.TabIndex = 5;
            this.labelLbl.Text = "Bezeichnung";
            // 
            // folderLbl
            // 
            this.folderLbl.AutoSize = true;
            this.folderLbl.Location = new System.Drawing.Point(128, 59);
            this.folderLbl.Name = "folderLbl";
            this.folderLbl.Size = new System.Drawing.Size(43, 13);
            this.folderLbl.TabIndex = 3;
            this.folderLbl.Text = "prodsys";
            // 
            // oLbl
            // 
            this.oLbl.AutoSize = true;
            this.oLbl.Location = new System.Drawing.Point(19, 118);
            this.oLbl.Name = "oLbl";
            this.oLbl.Size = new System.Drawing.Size(36, 13);
            this.oLbl.TabIndex = 6;
            this.oLbl.Text = "Artikel";
            // 
            // lLbl
            // 
            this.lLbl.AutoSize = true;
            this.lLbl.Location = new System.Drawing.Point(19, 92);
            this.lLbl.Name = "lLbl";
            this.lLbl.Size = new System.Drawing.Size(69, 13);
            this.lLbl.TabIndex = 4;
            this.lLbl.Text = "Bezeichnung";
            // 
            // nLbl
            // 
            this.nLbl.AutoSize = true;
            this.nLbl.Location = new System.Drawing.Point(19, 33);
            this.nLbl.Name = "nLbl";
            this.nLbl.Size = new System.Drawing.Size(35, 13);
            this.nLbl.TabIndex = 0;
            this.nLbl.Text = "Name";
            // 
            // presetBtn
            // 
            this.presetBtn.Location = new System.Drawing.Point(251, 312);
            this.presetBtn.Name = "presetBtn";
            this.presetBtn.Size = new System.Drawing.Size(120, 23);
            this.presetBtn.TabIndex = 8;
            this.presetBtn.Text = "Als Vorgabe";
            this.presetBtn.UseVisualStyleBackColor = true;
            this.presetBtn.Click += new System.EventHandler(this.presetBtn_Click);
            // 
            // objectBtn
            // 
            this.objectBtn.Location = new System.Drawing.Point(251, 283);
            this.objectBtn.Name = "objectBtn";
            this.objectBtn.Size = new System.Drawing.Size(120, 23);
            this.objectBtn.TabIndex = 6;
            this.objectBtn.Text = "Objekt <";
            this.objectBtn.UseVisualStyleBackColor = true;
            this.objectBtn.Click += new System.EventHandler(this.objectBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(251, 254);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(120, 23);
            this.saveBtn.TabIndex = 2;
            this.saveBtn.Text = "Speichern...";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // restoreBtn
            // 
            this.restoreBtn.Location = new System.Drawing.Point(251, 225);
            this.restoreBtn.Name = "restoreBtn";
            this.restoreBtn.Size = new System.Drawing.Size(120, 23);
            this.restoreBtn.TabIndex = 1;
            this.restoreBtn.Text = "Holen...";
            this.restoreBtn.UseVisualStyleBackColor = true;
            this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.TabCtrl.Controls.Add(this.propTab);
            this.TabCtrl.Controls.Add(this.advTab);
            this.TabCtrl.Controls.Add(this.adminTab);
            this.TabCtrl.Location = new System.Drawing.Point(423, 24);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(388, 480);
            this.TabCtrl.TabIndex = 13;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // advTab
            // 
            this.advTab.Controls.Add(this.groupBox1);
            this.advTab.Controls.Add(this.gb3);
            this.advTab.Location = new System.Drawing.Point(4, 22);
            this.advTab.Name = "advTab";
            this.advTab.Padding = new System.Windows.Forms.Padding(3);
            this.advTab.Size = new System.Drawing.Size(380, 454);
            this.advTab.TabIndex = 4;
            this.advTab.Text = "Erweitert";
            this.advTab.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gb6);
            this.groupBox1.Controls.Add(this.gb4);
            this.groupBox1.Controls.Add(this.gb5);
            this.groupBox1.Location = new System.Drawing.Point(6, 179);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(366, 104);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Position";
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.miryChk);
            this.gb6.Controls.Add(this.mirxChk);
            this.gb6.Location = new System.Drawing.Point(275, 19);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(78, 74);
            this.gb6.TabIndex = 3;
            this.gb6.TabStop = false;
            this.gb6.Text = "Spiegelung";
            // 
            // miryChk
            // 
            this.miryChk.AutoSize = true;
            this.miryChk.Location = new System.Drawing.Point(7, 43);
            this.miryChk.Name = "miryChk";
            this.miryChk.Size = new System.Drawing.Size(33, 17);
            this.miryChk.TabIndex = 1;
            this.miryChk.Text = "Y";
            this.miryChk.UseVisualStyleBackColor = true;
            this.miryChk.CheckedChanged += new System.EventHandler(this.miryChk_CheckedChanged);
            // 
            // mirxChk
            // 
            this.mirxChk.AutoSize = true;
            this.mirxChk.Location = new System.Drawing.Point(7, 20);
            this.mirxChk.Name = "mirxChk";
            this.mirxChk.Size = new System.Drawing.Size(33, 17);
            this.mirxChk.TabIndex = 0;
            this.mirxChk.Text = "X";
            this.mirxChk.UseVisualStyleBackColor = true;
            this.mirxChk.CheckedChanged += new System.EventHandler(this.mirxChk_CheckedChanged);
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.tDyLbl);
            this.gb4.Controls.Add(this.tDxLbl);
            this.gb4.Controls.Add(this.dyTb);
            this.gb4.Controls.Add(this.dxTb);
            this.gb4.Controls.Add(this.xyRadio);
            this.gb4.Controls.Add(this.polarRadio);
            this.gb4.Location = new System.Drawing.Point(14, 19);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(144, 74);
            this.gb4.TabIndex = 1;
            this.gb4.TabStop = false;
            this.gb4.Text = "Verschiebung";
            // 
            // tDyLbl
            // 
            this.tDyLbl.AutoSize = true;
            this.tDyLbl.Location = new System.Drawing.Point(51, 46);
            this.tDyLbl.Name = "tDyLbl";
            this.tDyLbl.Size = new System.Drawing.Size(13, 13);
            this.tDyLbl.TabIndex = 3;
            this.tDyLbl.Text = "<";
            // 
            // tDxLbl
            // 
            this.tDxLbl.AutoSize = true;
            this.tDxLbl.Location = new System.Drawing.Point(51, 21);
            this.tDxLbl.Name = "tDxLbl";
            this.tDxLbl.Size = new System.Drawing.Size(13, 13);
            this.tDxLbl.TabIndex = 1;
            this.tDxLbl.Text = "--";
            // 
            // dyTb
            // 
            this.dyTb.Location = new System.Drawing.Point(68, 43);
            this.dyTb.Name = "dyTb";
            this.dyTb.Size = new System.Drawing.Size(70, 20);
            this.dyTb.TabIndex = 9;
            this.dyTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dyTb.Validating += new System.ComponentModel.CancelEventHandler(this.dyTb_Validating);
            // 
            // dxTb
            // 
            this.dxTb.Location = new System.Drawing.Point(68, 18);
            this.dxTb.Name = "dxTb";
            this.dxTb.Size = new System.Drawing.Size(70, 20);
            this.dxTb.TabIndex = 8;
            this.dxTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dxTb.Validating += new System.ComponentModel.CancelEventHandler(this.dxTb_Validating);
            // 
            // xyRadio
            // 
            this.xyRadio.AutoSize = true;
            this.xyRadio.Location = new System.Drawing.Point(6, 19);
            this.xyRadio.Name = "xyRadio";
            this.xyRadio.Size = new System.Drawing.Size(39, 17);
            this.xyRadio.TabIndex = 0;
            this.xyRadio.TabStop = true;
            this.xyRadio.Text = "XY";
            this.xyRadio.UseVisualStyleBackColor = true;
            this.xyRadio.CheckedChanged += new System.EventHandler(this.xyRadio_CheckedChanged);
            // 
            // polarRadio
            // 
            this.polarRadio.AutoSize = true;
            this.polarRadio.Location = new System.Drawing.Point(6, 42);
            this.polarRadio.Name = "polarRadio";
            this.polarRadio.Size = new System.Drawing.Size(34, 17);
            this.polarRadio.TabIndex = 2;
            this.polarRadio.TabStop = true;
            this.polarRadio.Text = "->";
            this.polarRadio.UseVisualStyleBackColor = true;
            this.polarRadio.CheckedChanged += new System.EventHandler(this.polarRadio_CheckedChanged);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.rotTb);
            this.gb5.Location = new System.Drawing.Point(164, 19);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(105, 74);
            this.gb5.TabIndex = 2;
            this.gb5.TabStop = false;
            this.gb5.Text = "Drehung";
            // 
            // rotTb
            // 
            this.rotTb.Location = new System.Drawing.Point(18, 17);
            this.rotTb.Name = "rotTb";
            this.rotTb.Size = new System.Drawing.Size(70, 20);
            this.rotTb.TabIndex = 0;
            this.rotTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.rotTb.Validating += new System.ComponentModel.CancelEventHandler(this.rotTb_Validating);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.errorMsg2);
            this.gb3.Controls.Add(this.detailsBtn);
            this.gb3.Controls.Add(this.sourceCb);
            this.gb3.Controls.Add(this.btLstLb);
            this.gb3.Location = new System.Drawing.Point(6, 6);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(366, 167);
            this.gb3.TabIndex = 0;
            this.gb3.TabStop = false;
            this.gb3.Text = "Konturen";
            // 
            // errorMsg2
            // 
            this.errorMsg2.AutoSize = true;
            this.errorMsg2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.errorMsg2.Location = new System.Drawing.Point(13, 132);
            this.errorMsg2.Name = "errorMsg2";
            this.errorMsg2.Size = new System.Drawing.Size(32, 26);
            this.errorMsg2.TabIndex = 3;
            // 
            // detailsBtn
            // 
            this.detailsBtn.Location = new System.Drawing.Point(175, 105);
            this.detailsBtn.Name = "detailsBtn";
            this.detailsBtn.Size = new System.Drawing.Size(36, 23);
            this.detailsBtn.TabIndex = 2;
            this.detailsBtn.Text = "...";
            this.detailsBtn.UseVisualStyleBackColor = true;
            this.detailsBtn.Click += new System.EventHandler(this.detailsBtn_Click);
            // 
            // sourceCb
            // 
            this.sourceCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceCb.FormattingEnabled = true;
            this.sourceCb.Location = new System.Drawing.Point(13, 105);
            this.sourceCb.Name = "sourceCb";
            this.sourceCb.Size = new System.Drawing.Size(156, 21);
            this.sourceCb.TabIndex = 1;
            this.sourceCb.SelectedIndexChanged += new System.EventHandler(this.sourceCb_SelectedIndexChanged);
            // 
            // btLstLb
            // 
            this.btLstLb.ContextMenuStrip = this.contextMenuStrip1;
            this.btLstLb.FormattingEnabled = true;
            this.btLstLb.Location = new System.Drawing.Point(13, 17);
            this.btLstLb.Name = "btLstLb";
            this.btLstLb.Size = new System.Drawing.Size(342, 82);
            this.btLstLb.TabIndex = 0;
            this.btLstLb.SelectedIndexChanged += new System.EventHandler(this.btLstLb_SelectedIndexChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addContextMenu,
            this.remContextMenu});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(99, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // addContextMenu
            // 
            this.addContextMenu.Name = "addContextMenu";
            this.addContextMenu.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.addContextMenu.ShowShortcutKeys = false;
            this.addContextMenu.Size = new System.Drawing.Size(98, 22);
            this.addContextMenu.Text = "Hinzu";
            this.addContextMenu.Click += new System.EventHandler(this.addContextMenu_Click);
            // 
            // remContextMenu
            // 
            this.remContextMenu.Name = "remContextMenu";
            this.remContextMenu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.remContextMenu.ShowShortcutKeys = false;
            this.remContextMenu.Size = new System.Drawing.Size(98, 22);
            this.remContextMenu.Text = "Entf";
            this.remContextMenu.Click += new System.EventHandler(this.remContextMenu_Click);
            // 
            // hatchBtn
            // 
            this.hatchBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.hatchBtn.Image = global::SolriNia.Properties.Resources.hatch_settings;
            this.hatchBtn.Location = new System.Drawing.Point(349, 56);
            this.hatchBtn.Margin = new System.Windows.Forms.Padding(1);
            this.hatchBtn.Name = "hatchBtn";
            this.hatchBtn.Size = new System.Drawing.Size(40, 40);
            this.hatchBtn.TabIndex = 10;
            this.hatchBtn.UseVisualStyleBackColor = true;
            this.hatchBtn.Click += new System.EventHandler(this.hatchBtn_Click);
            // 
            // txtgenBtn
            // 
            this.txtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.txtgenBtn.Image = global::SolriNia.Properties.Resources.label_settings;
            this.txtgenBtn.Location = new System.Drawing.Point(349, 98);
            this.txtgenBtn.Margin = new System.Windows.Forms.Padding(1);
            this.txtgenBtn.Name = "txtgenBtn";
            this.txtgenBtn.Size = new System.Drawing.Size(40, 40);
            this.txtgenBtn.TabIndex = 11;
            this.txtgenBtn.UseVisualStyleBackColor = true;
            this.txtgenBtn.Click += new System.EventHandler(this.txtgenBtn_Click);
            // 
            // layerBtn
            // 
            this.layerBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.layerBtn.Image = global::SolriNia.Properties.Resources.layer_settings;
            this.layerBtn.Location = new System.Drawing.Point(349, 14);
            this.layerBtn.Margin = new System.Windows.Forms.Padding(1);
            this.layerBtn.Name = "layerBtn";
            this.layerBtn.Size = new System.Drawing.Size(40, 40);
            this.layerBtn.TabIndex = 9;
            this.layerBtn.UseVisualStyleBackColor = true;
            this.layerBtn.Click += new System.EventHandler(this.layerBtn_Click);
            // 
            // gb1
            // 
            this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb1.Controls.Add(this.auxChk);
            this.gb1.Controls.Add(this.hidChk);
            this.gb1.Controls.Add(this.cenChk);
            this.gb1.Controls.Add(this.sRadio);
            this.gb1.Controls.Add(this.hatchBtn);
            this.gb1.Controls.Add(this.fRadio);
            this.gb1.Controls.Add(this.txtgenBtn);
            this.gb1.Controls.Add(this.kRadio);
            this.gb1.Controls.Add(this.layerBtn);
            this.gb1.Location = new System.Drawing.Point(12, 357);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(405, 147);
            this.gb1.TabIndex = 9;
            this.gb1.TabStop = false;
            this.gb1.Text = "Darstellung";
            // 
            // auxChk
            // 
            this.auxChk.AutoSize = true;
            this.auxChk.Location = new System.Drawing.Point(34, 82);
            this.auxChk.Name = "auxChk";
            this.auxChk.Size = new System.Drawing.Size(82, 17);
            this.auxChk.TabIndex = 2;
            this.auxChk.Text = "Lichtkanten";
            this.auxChk.UseVisualStyleBackColor = true;
            this.auxChk.CheckedChanged += new System.EventHandler(this.auxChk_CheckedChanged);
            // 
            // hidChk
            // 
            this.hidChk.AutoSize = true;
            this.hidChk.Location = new System.Drawing.Point(34, 56);
            this.hidChk.Name = "hidChk";
            this.hidChk.Size = new System.Drawing.Size(106, 17);
            this.hidChk.TabIndex = 1;
            this.hidChk.Text = "Verdeckte Linien";
            this.hidChk.UseVisualStyleBackColor = true;
            this.hidChk.CheckedChanged += new System.EventHandler(this.hidChk_CheckedChanged);
            // 
            // cenChk
            // 
            this.cenChk.AutoSize = true;
            this.cenChk.Location = new System.Drawing.Point(34, 30);
            this.cenChk.Name = "cenChk";
            this.cenChk.Size = new System.Drawing.Size(86, 17);
            this.cenChk.TabIndex = 0;
            this.cenChk.Text = "Mittelachsen";
            this.cenChk.UseVisualStyleBackColor = true;
            this.cenChk.CheckedChanged += new System.EventHandler(this.cenChk_CheckedChanged);
            // 
            // sRadio
            // 
            this.sRadio.AutoSize = true;
            this.sRadio.Location = new System.Drawing.Point(203, 82);
            this.sRadio.Name = "sRadio";
            this.sRadio.Size = new System.Drawing.Size(73, 17);
            this.sRadio.TabIndex = 5;
            this.sRadio.TabStop = true;
            this.sRadio.Text = "Schraffiert";
            this.sRadio.UseVisualStyleBackColor = true;
            this.sRadio.CheckedChanged += new System.EventHandler(this.sRadio_CheckedChanged);
            // 
            // fRadio
            // 
            this.fRadio.AutoSize = true;
            this.fRadio.Location = new System.Drawing.Point(203, 56);
            this.fRadio.Name = "fRadio";
            this.fRadio.Size = new System.Drawing.Size(55, 17);
            this.fRadio.TabIndex = 4;
            this.fRadio.TabStop = true;
            this.fRadio.Text = "Gefüllt";
            this.fRadio.UseVisualStyleBackColor = true;
            this.fRadio.CheckedChanged += new System.EventHandler(this.fRadio_CheckedChanged);
            // 
            // kRadio
            // 
            this.kRadio.AutoSize = true;
            this.kRadio.Location = new System.Drawing.Point(203, 30);
            this.kRadio.Name = "kRadio";
            this.kRadio.Size = new System.Drawing.Size(56, 17);
            this.kRadio.TabIndex = 3;
            this.kRadio.TabStop = true;
            this.kRadio.Text = "Kontur";
            this.kRadio.UseVisualStyleBackColor = true;
            this.kRadio.CheckedChanged += new System.EventHandler(this.kRadio_CheckedChanged);
            // 
            // objInsBtn
            // 
            this.objInsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.objInsBtn.Location = new System.Drawing.Point(12, 530);
            this.objInsBtn.Name = "objInsBtn";
            this.objInsBtn.Size = new System.Drawing.Size(120, 23);
            this.objInsBtn.TabIndex = 38;
            this.objInsBtn.Text = "Objekt <";
            this.objInsBtn.UseVisualStyleBackColor = true;
            this.objInsBtn.Click += new System.EventHandler(this.objInsBtn_Click);
            // 
            // obj_label
            // 
            this.obj_label.BackColor = System.Drawing.SystemColors.Control;
            this.obj_label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.obj_label.Location = new System.Drawing.Point(132, 20);
            this.obj_label.Name = "obj_label";
            this.obj_label.ReadOnly = true;
            this.obj_label.Size = new System.Drawing.Size(285, 13);
            this.obj_label.TabIndex = 43;
            this.obj_label.Text = "obj_label";
            // 
            // athFavoritCtrl1
            // 
            this.athFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athFavoritCtrl1.Location = new System.Drawing.Point(54, 9);
            this.athFavoritCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.athFavoritCtrl1.Name = "athFavoritCtrl1";
            this.athFavoritCtrl1.ObjType = "REGION";
            // 
            // athFavoritCtrl1.RestoreBtn
            // 
            this.athFavoritCtrl1.RestoreBtn.BackgroundImage = global::SolriNia.Properties.Resources.favour_restore;
            this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point(36, 0);
            this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
            this.athFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
            this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.RestoreBtn.Click += new System.EventHandler(this.athFavoritCtrl1_RestoreBtn_Click_2);
            // 
            // athFavoritCtrl1.SaveBtn
            // 
            this.athFavoritCtrl1.SaveBtn.BackgroundImage = global::SolriNia.Properties.Resources.favour_save;
            this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point(0, 0);
            this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
            this.athFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
            this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.Size = new System.Drawing.Size(66, 31);
            this.athFavoritCtrl1.TabIndex = 42;
            // 
            // newBtn
            // 
            this.newBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.newBtn.Location = new System.Drawing.Point(138, 530);
            this.newBtn.Name = "newBtn";
            this.newBtn.Size = new System.Drawing.Size(120, 23);
            this.newBtn.TabIndex = 44;
            this.newBtn.Text = "Neu";
            this.newBtn.UseVisualStyleBackColor = true;
            this.newBtn.Click += new System.EventHandler(this.newBtn_Click);
            // 
            // infoTxtView
            // 
            this.infoTxtView.AutoSize = true;
            this.infoTxtView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.infoTxtView.Location = new System.Drawing.Point(276, 505);
            this.infoTxtView.Name = "infoTxtView";
            this.infoTxtView.Size = new System.Drawing.Size(32, 26);
            this.infoTxtView.TabIndex = 52;
            // 
            // RegionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(818, 561);
            this.Controls.Add(this.infoTxtView);
            this.Controls.Add(this.newBtn);
            this.Controls.Add(this.obj_label);
            this.Controls.Add(this.athFavoritCtrl1);
            this.Controls.Add(this.objInsBtn);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.imgDp);
            this.Controls.Add(this.view32Btn);
            this.Controls.Add(this.view2Btn);
            this.Controls.Add(this.view34Btn);
            this.Controls.Add(this.view3Btn);
            this.Controls.Add(this.view33Btn);
            this.Controls.Add(this.view0Btn);
            this.Controls.Add(this.view1Btn);
            this.Controls.Add(this.errorMsg1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(834, 599);
            this.Name = "RegionDlg";
            this.Text = "Materialkontur";
            this.Controls.SetChildIndex(this.errorMsg1, 0);
            this.Controls.SetChildIndex(this.view1Btn, 0);
            this.Controls.SetChildIndex(this.view0Btn, 0);
            this.Controls.SetChildIndex(this.view33Btn, 0);
            this.Controls.SetChildIndex(this.view3Btn, 0);
            this.Controls.SetChildIndex(this.view34Btn, 0);
            this.Controls.SetChildIndex(this.view2Btn, 0);
            this.Controls.SetChildIndex(this.view32Btn, 0);
            this.Controls.SetChildIndex(this.imgDp, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.objInsBtn, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.athFavoritCtrl1, 0);
            this.Controls.SetChildIndex(this.obj_label, 0);
            this.Controls.SetChildIndex(this.newBtn, 0);
            this.Controls.SetChildIndex(this.infoTxtView, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            this.propTab.ResumeLayout(false);
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.adminTab.ResumeLayout(false);
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.TabCtrl.ResumeLayout(false);
            this.advTab.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.athFavoritCtrl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SolriNia.Controls.CplDisplayImage imgDp;
        private System.Windows.Forms.RadioButton view32Btn;
        private System.Windows.Forms.RadioButton view2Btn;
        private System.Windows.Forms.RadioButton view34Btn;
        private System.Windows.Forms.RadioButton view3Btn;
        private System.Windows.Forms.RadioButton view33Btn;
        private System.Windows.Forms.RadioButton view0Btn;
        private System.Windows.Forms.RadioButton view1Btn;
        private System.Windows.Forms.TabPage propTab;
        private System.Windows.Forms.TabPage adminTab;
        private System.Windows.Forms.Button presetRemBtn;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.GroupBox gb7;
        private System.Windows.Forms.Label fLbl;
        private SolriNia.Controls.CplNameLabel nameLbl;
        private System.Windows.Forms.Label order2Lbl;
        private System.Windows.Forms.Label labelLbl;
        private SolriNia.Controls.CplProdSysLabel folderLbl;
        private System.Windows.Forms.Label oLbl;
        private System.Windows.Forms.Label lLbl;
        private System.Windows.Forms.Label nLbl;
        private System.Windows.Forms.Button presetBtn;
        private System.Windows.Forms.Button objectBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.Button restoreBtn;
        private System.Windows.Forms.TabControl TabCtrl;
        private SolriNia.Controls.CplHatchButton hatchBtn;
        private SolriNia.Controls.CplTxtgenButton txtgenBtn;
        private SolriNia.Controls.CplLayerButton layerBtn;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.RadioButton sRadio;
        private System.Windows.Forms.RadioButton fRadio;
        private System.Windows.Forms.RadioButton kRadio;
        private System.Windows.Forms.CheckBox auxChk;
        private System.Windows.Forms.CheckBox hidChk;
        private System.Windows.Forms.CheckBox cenChk;
        private System.Windows.Forms.TabPage advTab;
        private System.Windows.Forms.Button objInsBtn;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addContextMenu;
        private System.Windows.Forms.ToolStripMenuItem remContextMenu;
        private System.Windows.Forms.GroupBox gb3;
        private SolriNia.Controls.CplErrorMsg errorMsg2;
        private System.Windows.Forms.Button detailsBtn;
        private SolriNia.Controls.CplComboBox sourceCb;
        private SolriNia.Controls.CplListbox btLstLb;
        private System.Windows.Forms.RadioButton polarRadio;
        private System.Windows.Forms.RadioButton xyRadio;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.GroupBox gb5;
        private SolriNia.Controls.cplTextBox rotTb;
        private SolriNia.Controls.cplTextBox dyTb;
        private SolriNia.Controls.cplTextBox dxTb;
        private System.Windows.Forms.CheckBox miryChk;
        private System.Windows.Forms.CheckBox mirxChk;
        private Cpl_Net.AttributeMgr _regionData = new Cpl_Net.AttributeMgr("REGION");
        private System.Windows.Forms.Label bezLbl;
        private SolriNia.Controls.CplCountryComboBox countryCb;
        private SolriNia.Controls.CplLabelTextBox labelTb;
        private System.Windows.Forms.Label matLbl;
        private System.Windows.Forms.Button matEditBtn;
        private System.Windows.Forms.Label orderLbl;
        private System.Windows.Forms.Button orderEditBtn;
        private SolriNia.Controls.CplErrorMsg errorMsg1;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.Label yLbl;
        private System.Windows.Forms.Label tDyLbl;
        private System.Windows.Forms.Label tDxLbl;
        private SolriNia.Controls.CplLabelEditButton labelEditBtn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label uLbl;
        private System.Windows.Forms.Label lbl4;
        private System.Windows.Forms.Label areaLbl;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.Label xLbl;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.Label cm1Lbl;
        private System.Windows.Forms.Label cm2Lbl;
        private System.Windows.Forms.Label mm1Lbl;
        private System.Windows.Forms.Label mm2Lbl;
        private SolriNia.Controls.CplScrollLabel obj_label;
        private SolriNia.Controls.AthFavoritCtrl athFavoritCtrl1;
        private System.Windows.Forms.Button newBtn;
        private SolriNia.Controls.CplErrorMsg infoTxtView;
    }
}
