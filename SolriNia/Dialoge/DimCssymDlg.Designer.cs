using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Dialoge {
	//##############################################################################
	//##	
	//##	class DimCssymDlg
	//##	

	public partial class DimCssymDlg: SolriNia.Basics.CplForm {
        
        /// <summary>
        /// Builds the controls; panel4 must already exist and ends frontmost.
        /// </summary>
        private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DimCssymDlg));
			this.annoImgPb = new System.Windows.Forms.PictureBox();
			this.objLabelLbl = new System.Windows.Forms.Label();
			this.layerBtn = new SolriNia.Controls.CplLayerButton();
			this.scalesBtn = new System.Windows.Forms.Button();
			this.saveBtn = new System.Windows.Forms.Button();
			this.dimtxtTb = new SolriNia.Controls.cplTextBox();
			this.lbl7 = new System.Windows.Forms.Label();
			this.restoreBtn = new System.Windows.Forms.Button();
			this.imgDp = new SolriNia.Controls.CplDisplayImage();
			this.presetBtn = new System.Windows.Forms.Button();
			this.resetBtn = new System.Windows.Forms.Button();
			this.objectBtn = new System.Windows.Forms.Button();
			this.tabCrtl = new System.Windows.Forms.TabControl();
			this.textTab = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.isOrderChk = new System.Windows.Forms.CheckBox();
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.startLbl = new System.Windows.Forms.Label();
			this.isIncrChk = new System.Windows.Forms.CheckBox();
			this.txtLbl = new System.Windows.Forms.Label();
			this.startTb = new SolriNia.Controls.cplTextBox();
			this.incrTb = new SolriNia.Controls.cplTextBox();
			this.txtTb = new SolriNia.Controls.cplTextBox();
			this.symbolTab = new System.Windows.Forms.TabPage();
			this.gb14 = new System.Windows.Forms.GroupBox();
			this.isStartChk = new System.Windows.Forms.CheckBox();
			this.isEndChk = new System.Windows.Forms.CheckBox();
			this.gb3 = new System.Windows.Forms.GroupBox();
			this._8Img = new SolriNia.Controls.CplDisplayImage();
			this._8_16Img = new SolriNia.Controls.CplDisplayImage();
			this._8_32Img = new SolriNia.Controls.CplDisplayImage();
			this._1Img = new SolriNia.Controls.CplDisplayImage();
			this._1_16Img = new SolriNia.Controls.CplDisplayImage();
			this._1_32Img = new SolriNia.Controls.CplDisplayImage();
			this._2Img = new SolriNia.Controls.CplDisplayImage();
			this._2_16Img = new SolriNia.Controls.CplDisplayImage();
			this._2_32Img = new SolriNia.Controls.CplDisplayImage();
			this._3Img = new SolriNia.Controls.CplDisplayImage();
			this._3_16Img = new SolriNia.Controls.CplDisplayImage();
			this._3_32Img = new SolriNia.Controls.CplDisplayImage();
			this._4Img = new SolriNia.Controls.CplDisplayImage();
			this._4_16Img = new SolriNia.Controls.CplDisplayImage();
			this._4_32Img = new SolriNia.Controls.CplDisplayImage();
			this.gb11 = new System.Windows.Forms.GroupBox();
			this.align0Radio = new System.Windows.Forms.RadioButton();
			this.align1Radio = new System.Windows.Forms.RadioButton();
			this.isInvBtn = new System.Windows.Forms.Button();
			this.gb13 = new System.Windows.Forms.GroupBox();
			this.sdimclrtTxtLbl = new System.Windows.Forms.Label();
			this.isSdimClrtChk = new System.Windows.Forms.CheckBox();
			this.sdimclrtPb = new System.Windows.Forms.PictureBox();
			this.isDimaszChk = new System.Windows.Forms.CheckBox();
			this.dimaszTb = new SolriNia.Controls.cplTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.dimblkDp = new SolriNia.Controls.CplDisplayImage();
			this.isDimblkChk = new System.Windows.Forms.CheckBox();
			this.blkLstCb = new SolriNia.Controls.CplComboBox();
			this.isDimstyleChk = new System.Windows.Forms.CheckBox();
			this.dimstyleCb = new System.Windows.Forms.ComboBox();
			this.adminTab = new System.Windows.Forms.TabPage();
			this.presetRemBtn = new System.Windows.Forms.Button();
			this.propGb = new System.Windows.Forms.GroupBox();
			this.folderLbl = new System.Windows.Forms.Label();
			this.nameLbl = new SolriNia.Controls.CplNameLabel();
			this.prodsysLbl = new SolriNia.Controls.CplProdSysLabel();
			this.labelTb = new SolriNia.Controls.CplLabelTextBox();
			this.orderTb = new SolriNia.Controls.cplTextBox();
			this.orderLbl = new System.Windows.Forms.Label();
			this.labelEditBtn = new SolriNia.Controls.CplLabelEditButton();
			this.countryCb = new SolriNia.Controls.CplCountryComboBox();
			this.labelLbl = new System.Windows.Forms.Label();
			this.lbl100 = new System.Windows.Forms.Label();
			this.dimscaleTb = new SolriNia.Controls.cplTextBox();
			this.htxtLbl = new System.Windows.Forms.Label();
			this.isDimscaleChk = new System.Windows.Forms.CheckBox();
			this.isDimtxtChk = new System.Windows.Forms.CheckBox();
			this.annoError = new SolriNia.Controls.CplErrorMsg();
			this.gb2 = new System.Windows.Forms.GroupBox();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.annoImgPb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
			this.tabCrtl.SuspendLayout();
			this.textTab.SuspendLayout();
			this.gb1.SuspendLayout();
			this.symbolTab.SuspendLayout();
			this.gb14.SuspendLayout();
			this.gb3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._8Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._8_16Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._8_32Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._1Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._1_16Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._1_32Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._2Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._2_16Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._2_32Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._3Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._3_16Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._3_32Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._4Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._4_16Img)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._4_32Img)).BeginInit();
			this.gb11.SuspendLayout();
			this.gb13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sdimclrtPb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dimblkDp)).BeginInit();
			this.adminTab.SuspendLayout();
			this.propGb.SuspendLayout();
			this.gb2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(495, 555);
			this.panel4.TabIndex = 0;
			// 
			// annoImgPb
			// 
			this.annoImgPb.BackColor = System.Drawing.Color.Transparent;
			this.annoImgPb.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
			this.annoImgPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.annoImgPb.Location = new System.Drawing.Point(139, 19);
			this.annoImgPb.Name = "annoImgPb";
			this.annoImgPb.Size = new System.Drawing.Size(17, 17);
			this.annoImgPb.TabIndex = 37;
			this.annoImgPb.TabStop = false;
			this.annoImgPb.Visible = false;
			// 
			// objLabelLbl
			// 
			this.objLabelLbl.AutoSize = true;
			this.objLabelLbl.Location = new System.Drawing.Point(16, 12);
			this.objLabelLbl.Name = "objLabelLbl";
			this.objLabelLbl.Size = new System.Drawing.Size(28, 13);
			this.objLabelLbl.TabIndex = 1;
			this.objLabelLbl.Text = "XXX";
			// 
			// layerBtn
			// 
			this.layerBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.layerBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.layerBtn.Image = global::SolriNia.Properties.Resources.layer_settings;
			this.layerBtn.Location = new System.Drawing.Point(294, 78);
			this.layerBtn.Margin = new System.Windows.Forms.Padding(1);
			this.layerBtn.Name = "layerBtn";
			this.layerBtn.Size = new System.Drawing.Size(40, 40);
			this.layerBtn.TabIndex = 10;
			this.layerBtn.Tag = "";
			this.layerBtn.UseVisualStyleBackColor = true;
			this.layerBtn.Click += new System.EventHandler(this.layerBtn_Click);
			// 
			// scalesBtn
			// 
			this.scalesBtn.Location = new System.Drawing.Point(298, 17);
			this.scalesBtn.Name = "scalesBtn";
			this.scalesBtn.Size = new System.Drawing.Size(36, 23);
			this.scalesBtn.TabIndex = 2;
			this.scalesBtn.Text = "...";
			this.scalesBtn.Click += new System.EventHandler(this.scalesBtn_Click);
			// 
			// dimscaleTb
			// 
			this.dimscaleTb.Location = new System.Drawing.Point(192, 19);
			this.dimscaleTb.Name = "dimscaleTb";
			this.dimscaleTb.Size = new System.Drawing.Size(100, 20);
			this.dimscaleTb.TabIndex = 1;
			this.dimscaleTb.Validating += new System.ComponentModel.CancelEventHandler(this.dimscaleTb_Validating);
			// 
			// saveBtn
			// 
			this.saveBtn.Location = new System.Drawing.Point(223, 275);
			this.saveBtn.Name = "saveBtn";
			this.saveBtn.Size = new System.Drawing.Size(120, 23);
			this.saveBtn.TabIndex = 3;
			this.saveBtn.Tag = "";
			this.saveBtn.Text = "Speichern...";
			this.saveBtn.UseVisualStyleBackColor = true;
			this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
			// 
			// dimtxtTb
			// 
			this.dimtxtTb.Location = new System.Drawing.Point(192, 45);
			this.dimtxtTb.Name = "dimtxtTb";
			this.dimtxtTb.Size = new System.Drawing.Size(100, 20);
			this.dimtxtTb.TabIndex = 6;
			this.dimtxtTb.Validating += new System.ComponentModel.CancelEventHandler(this.dimtxtTb_Validating);
			// 
			// lbl7
			// 
			this.lbl7.AutoSize = true;
			this.lbl7.Location = new System.Drawing.Point(16, 78);
			this.lbl7.Name = "lbl7";
			this.lbl7.Size = new System.Drawing.Size(42, 13);
			this.lbl7.TabIndex = 7;
			this.lbl7.Text = "effektiv";
			// 
			// restoreBtn
			// 
			this.restoreBtn.Location = new System.Drawing.Point(223, 246);
			this.restoreBtn.Name = "restoreBtn";
			this.restoreBtn.Size = new System.Drawing.Size(120, 23);
			this.restoreBtn.TabIndex = 2;
			this.restoreBtn.Tag = "";
			this.restoreBtn.Text = "Holen...";
			this.restoreBtn.UseVisualStyleBackColor = true;
			this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
			// 
			// imgDp
			// 
			this.imgDp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.imgDp.BackColor = System.Drawing.SystemColors.Control;
			this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
			this.imgDp.Location = new System.Drawing.Point(19, 34);
			this.imgDp.MinimumSize = new System.Drawing.Size(340, 291);
			this.imgDp.Name = "imgDp";
			this.imgDp.Size = new System.Drawing.Size(340, 291);
			this.imgDp.TabIndex = 1;
			this.imgDp.TabStop = false;
			// 
			// presetBtn
			// 
			this.presetBtn.Location = new System.Drawing.Point(223, 333);
			this.presetBtn.Name = "presetBtn";
			this.presetBtn.Size = new System.Drawing.Size(120, 23);
			this.presetBtn.TabIndex = 8;
			this.presetBtn.Tag = "";
			this.presetBtn.Text = "Als Vorgabe";
			this.presetBtn.UseVisualStyleBackColor = true;
			this.presetBtn.Click += new System.EventHandler(this.presetBtn_Click);
			// 
			// presetRemBtn
			// 
			this.presetRemBtn.Location = new System.Drawing.Point(223, 362);
			this.presetRemBtn.Name = "presetRemBtn";
			this.presetRemBtn.Size = new System.Drawing.Size(120, 23);
			this.presetRemBtn.TabIndex = 9;
			this.presetRemBtn.Tag = "";
			this.presetRemBtn.Text = "Vorgabe entfernen";
			this.presetRemBtn.UseVisualStyleBackColor = true;
			this.presetRemBtn.Click += new System.EventHandler(this.presetRemBtn_Click);
			// 
			// resetBtn
			// 
			this.resetBtn.Location = new System.Drawing.Point(223, 391);
			this.resetBtn.Name = "resetBtn";
			this.resetBtn.Size = new System.Drawing.Size(120, 23);
			this.resetBtn.TabIndex = 10;
			this.resetBtn.Tag = "";
			this.resetBtn.Text = "Reset";
			this.resetBtn.UseVisualStyleBackColor = true;
			this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
			// 
			// objectBtn
			// 
			this.objectBtn.Location = new System.Drawing.Point(223, 304);
			this.objectBtn.Name = "objectBtn";
			this.objectBtn.Size = new System.Drawing.Size(120, 23);
			this.objectBtn.TabIndex = 7;
			this.objectBtn.Tag = "";
			this.objectBtn.Text = "Objekt <";
			this.objectBtn.UseVisualStyleBackColor = true;
			this.objectBtn.Click += new System.EventHandler(this.objectBtn_Click);
			// 
			// tabCrtl
			// 
			this.tabCrtl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabCrtl.Controls.Add(this.textTab);
			this.tabCrtl.Controls.Add(this.symbolTab);
			this.tabCrtl.Controls.Add(this.adminTab);
			this.tabCrtl.Location = new System.Drawing.Point(365, 12);
			this.tabCrtl.MinimumSize = new System.Drawing.Size(361, 482);
			this.tabCrtl.Name = "tabCrtl";
			this.tabCrtl.SelectedIndex = 0;
			this.tabCrtl.Size = new System.Drawing.Size(361, 536);
			this.tabCrtl.TabIndex = 3;
			this.tabCrtl.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// textTab
			// 
			this.textTab.Controls.Add(this.groupBox1);
			this.textTab.Controls.Add(this.gb1);
			this.textTab.Location = new System.Drawing.Point(4, 22);
			this.textTab.Name = "textTab";
			this.textTab.Padding = new System.Windows.Forms.Padding(3);
			this.textTab.Size = new System.Drawing.Size(353, 510);
			this.textTab.TabIndex = 0;
			this.textTab.Text = "Text";
			this.textTab.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.isOrderChk);
			this.groupBox1.Location = new System.Drawing.Point(15, 135);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(323, 52);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Schnitt";
			// 
			// isOrderChk
			// 
			this.isOrderChk.AutoSize = true;
			this.isOrderChk.Location = new System.Drawing.Point(23, 19);
			this.isOrderChk.Name = "isOrderChk";
			this.isOrderChk.Size = new System.Drawing.Size(118, 17);
			this.isOrderChk.TabIndex = 2;
			this.isOrderChk.Text = "Objekte beschriften";
			this.isOrderChk.UseVisualStyleBackColor = true;
			this.isOrderChk.CheckedChanged += new System.EventHandler(this.isOrderChk_CheckedChanged);
			// 
			// gb1
			// 
			this.gb1.Controls.Add(this.startLbl);
			this.gb1.Controls.Add(this.isIncrChk);
			this.gb1.Controls.Add(this.txtLbl);
			this.gb1.Controls.Add(this.startTb);
			this.gb1.Controls.Add(this.incrTb);
			this.gb1.Controls.Add(this.txtTb);
			this.gb1.Location = new System.Drawing.Point(15, 17);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(323, 112);
			this.gb1.TabIndex = 0;
			this.gb1.TabStop = false;
			this.gb1.Text = "Name";
			// 
			// startLbl
			// 
			this.startLbl.AutoSize = true;
			this.startLbl.Location = new System.Drawing.Point(20, 23);
			this.startLbl.Name = "startLbl";
			this.startLbl.Size = new System.Drawing.Size(29, 13);
			this.startLbl.TabIndex = 0;
			this.startLbl.Text = "Start";
			// 
			// isIncrChk
			// 
			this.isIncrChk.AutoSize = true;
			this.isIncrChk.Location = new System.Drawing.Point(23, 48);
			this.isIncrChk.Name = "isIncrChk";
			this.isIncrChk.Size = new System.Drawing.Size(75, 17);
			this.isIncrChk.TabIndex = 2;
			this.isIncrChk.Text = "Zählschritt";
			this.isIncrChk.UseVisualStyleBackColor = true;
			this.isIncrChk.CheckedChanged += new System.EventHandler(this.isIncrChk_CheckedChanged);
			// 
			// txtLbl
			// 
			this.txtLbl.AutoSize = true;
			this.txtLbl.Location = new System.Drawing.Point(20, 75);
			this.txtLbl.Name = "txtLbl";
			this.txtLbl.Size = new System.Drawing.Size(39, 13);
			this.txtLbl.TabIndex = 4;
			this.txtLbl.Text = "Zusatz";
			// 
			// startTb
			// 
			this.startTb.Location = new System.Drawing.Point(126, 20);
			this.startTb.Name = "startTb";
			this.startTb.Size = new System.Drawing.Size(100, 20);
			this.startTb.TabIndex = 1;
			this.startTb.Validating += new System.ComponentModel.CancelEventHandler(this.startTb_Validating);
			// 
			// incrTb
			// 
			this.incrTb.Location = new System.Drawing.Point(126, 46);
			this.incrTb.Name = "incrTb";
			this.incrTb.Size = new System.Drawing.Size(100, 20);
			this.incrTb.TabIndex = 3;
			this.incrTb.Validating += new System.ComponentModel.CancelEventHandler(this.incrTb_Validating);
			// 
			// txtTb
			// 
			this.txtTb.Location = new System.Drawing.Point(126, 72);
			this.txtTb.Name = "txtTb";
			this.txtTb.Size = new System.Drawing.Size(100, 20);
			this.txtTb.TabIndex = 5;
			this.txtTb.Validating += new System.ComponentModel.CancelEventHandler(this.txtTb_Validating);
			// 
			// symbolTab
			// 
			this.symbolTab.Controls.Add(this.gb14);
			this.symbolTab.Controls.Add(this.gb3);
			this.symbolTab.Controls.Add(this.gb11);
			this.symbolTab.Controls.Add(this.gb13);
			this.symbolTab.Location = new System.Drawing.Point(4, 22);
			this.symbolTab.Name = "symbolTab";
			this.symbolTab.Padding = new System.Windows.Forms.Padding(3);
			this.symbolTab.Size = new System.Drawing.Size(353, 510);
			this.symbolTab.TabIndex = 1;
			this.symbolTab.Text = "Symbol";
			this.symbolTab.UseVisualStyleBackColor = true;
			// 
			// gb14
			// 
			this.gb14.Controls.Add(this.isStartChk);
			this.gb14.Controls.Add(this.isEndChk);
			this.gb14.Location = new System.Drawing.Point(6, 448);
			this.gb14.Name = "gb14";
			this.gb14.Size = new System.Drawing.Size(341, 57);
			this.gb14.TabIndex = 1;
			this.gb14.TabStop = false;
			this.gb14.Text = "Darstellen";
			// 
			// isStartChk
			// 
			this.isStartChk.AutoSize = true;
			this.isStartChk.Location = new System.Drawing.Point(51, 23);
			this.isStartChk.Name = "isStartChk";
			this.isStartChk.Size = new System.Drawing.Size(48, 17);
			this.isStartChk.TabIndex = 0;
			this.isStartChk.Text = "Start";
			this.isStartChk.UseVisualStyleBackColor = true;
			this.isStartChk.CheckedChanged += new System.EventHandler(this.isStartChk_CheckedChanged);
			// 
			// isEndChk
			// 
			this.isEndChk.AutoSize = true;
			this.isEndChk.Location = new System.Drawing.Point(178, 23);
			this.isEndChk.Name = "isEndChk";
			this.isEndChk.Size = new System.Drawing.Size(51, 17);
			this.isEndChk.TabIndex = 1;
			this.isEndChk.Text = "Ende";
			this.isEndChk.UseVisualStyleBackColor = true;
			this.isEndChk.CheckedChanged += new System.EventHandler(this.isEndChk_CheckedChanged);
			// 
			// gb3
			// 
			this.gb3.Controls.Add(this._8Img);
			this.gb3.Controls.Add(this._8_16Img);
			this.gb3.Controls.Add(this._8_32Img);
			this.gb3.Controls.Add(this._1Img);
			this.gb3.Controls.Add(this._1_16Img);
			this.gb3.Controls.Add(this._1_32Img);
			this.gb3.Controls.Add(this._2Img);
			this.gb3.Controls.Add(this._2_16Img);
			this.gb3.Controls.Add(this._2_32Img);
			this.gb3.Controls.Add(this._3Img);
			this.gb3.Controls.Add(this._3_16Img);
			this.gb3.Controls.Add(this._3_32Img);
			this.gb3.Controls.Add(this._4Img);
			this.gb3.Controls.Add(this._4_16Img);
			this.gb3.Controls.Add(this._4_32Img);
			this.gb3.Location = new System.Drawing.Point(6, 6);
			this.gb3.Name = "gb3";
			this.gb3.Size = new System.Drawing.Size(172, 236);
			this.gb3.TabIndex = 0;
			this.gb3.TabStop = false;
			this.gb3.Text = "Symbol";
			// 
			// _8Img
			// 
			this._8Img.BackColor = System.Drawing.SystemColors.Control;
			this._8Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._8Img.Location = new System.Drawing.Point(20, 20);
			this._8Img.Name = "_8Img";
			this._8Img.Size = new System.Drawing.Size(35, 35);
			this._8Img.TabIndex = 0;
			this._8Img.TabStop = false;
			this._8Img.Click += new System.EventHandler(this._8Img_Click);
			// 
			// _8_16Img
			// 
			this._8_16Img.BackColor = System.Drawing.SystemColors.Control;
			this._8_16Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._8_16Img.Location = new System.Drawing.Point(61, 20);
			this._8_16Img.Name = "_8_16Img";
			this._8_16Img.Size = new System.Drawing.Size(35, 35);
			this._8_16Img.TabIndex = 1;
			this._8_16Img.TabStop = false;
			this._8_16Img.Click += new System.EventHandler(this._8Minus16Img_Click);
			// 
			// _8_32Img
			// 
			this._8_32Img.BackColor = System.Drawing.SystemColors.Control;
			this._8_32Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._8_32Img.Location = new System.Drawing.Point(102, 21);
			this._8_32Img.Name = "_8_32Img";
			this._8_32Img.Size = new System.Drawing.Size(35, 35);
			this._8_32Img.TabIndex = 2;
			this._8_32Img.TabStop = false;
			this._8_32Img.Click += new System.EventHandler(this._8Minus32Img_Click);
			// 
			// _1Img
			// 
			this._1Img.BackColor = System.Drawing.SystemColors.Control;
			this._1Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._1Img.Location = new System.Drawing.Point(20, 61);
			this._1Img.Name = "_1Img";
			this._1Img.Size = new System.Drawing.Size(35, 35);
			this._1Img.TabIndex = 3;
			this._1Img.TabStop = false;
			this._1Img.Click += new System.EventHandler(this._1Img_Click);
			// 
			// _1_16Img
			// 
			this._1_16Img.BackColor = System.Drawing.SystemColors.Control;
			this._1_16Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._1_16Img.Location = new System.Drawing.Point(61, 61);
			this._1_16Img.Name = "_1_16Img";
			this._1_16Img.Size = new System.Drawing.Size(35, 35);
			this._1_16Img.TabIndex = 4;
			this._1_16Img.TabStop = false;
			this._1_16Img.Click += new System.EventHandler(this._1Minus16Img_Click);
			// 
			// _1_32Img
			// 
			this._1_32Img.BackColor = System.Drawing.SystemColors.Control;
			this._1_32Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._1_32Img.Location = new System.Drawing.Point(102, 61);
			this._1_32Img.Name = "_1_32Img";
			this._1_32Img.Size = new System.Drawing.Size(35, 35);
			this._1_32Img.TabIndex = 5;
			this._1_32Img.TabStop = false;
			this._1_32Img.Click += new System.EventHandler(this._1Minus32Img_Click);
			// 
			// _2Img
			// 
			this._2Img.BackColor = System.Drawing.SystemColors.Control;
			this._2Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._2Img.Location = new System.Drawing.Point(20, 102);
			this._2Img.Name = "_2Img";
			this._2Img.Size = new System.Drawing.Size(35, 35);
			this._2Img.TabIndex = 6;
			this._2Img.TabStop = false;
			this._2Img.Click += new System.EventHandler(this._2Img_Click);
			// 
			// _2_16Img
			// 
			this._2_16Img.BackColor = System.Drawing.SystemColors.Control;
			this._2_16Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._2_16Img.Location = new System.Drawing.Point(61, 102);
			this._2_16Img.Name = "_2_16Img";
			this._2_16Img.Size = new System.Drawing.Size(35, 35);
			this._2_16Img.TabIndex = 7;
			this._2_16Img.TabStop = false;
			this._2_16Img.Click += new System.EventHandler(this._2Minus16Img_Click);
			// 
			// _2_32Img
			// 
			this._2_32Img.BackColor = System.Drawing.SystemColors.Control;
			this._2_32Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._2_32Img.Location = new System.Drawing.Point(102, 102);
			this._2_32Img.Name = "_2_32Img";
			this._2_32Img.Size = new System.Drawing.Size(35, 35);
			this._2_32Img.TabIndex = 8;
			this._2_32Img.TabStop = false;
			this._2_32Img.Click += new System.EventHandler(this._2Minus32Img_Click);
			// 
			// _3Img
			// 
			this._3Img.BackColor = System.Drawing.SystemColors.Control;
			this._3Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._3Img.Location = new System.Drawing.Point(20, 143);
			this._3Img.Name = "_3Img";
			this._3Img.Size = new System.Drawing.Size(35, 35);
			this._3Img.TabIndex = 9;
			this._3Img.TabStop = false;
			this._3Img.Click += new System.EventHandler(this._3Img_Click);
			// 
			// _3_16Img
			// 
			this._3_16Img.BackColor = System.Drawing.SystemColors.Control;
			this._3_16Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._3_16Img.Location = new System.Drawing.Point(61, 143);
			this._3_16Img.Name = "_3_16Img";
			this._3_16Img.Size = new System.Drawing.Size(35, 35);
			this._3_16Img.TabIndex = 10;
			this._3_16Img.TabStop = false;
			this._3_16Img.Click += new System.EventHandler(this._3Minus16Img_Click);
			// 
			// _3_32Img
			// 
			this._3_32Img.BackColor = System.Drawing.SystemColors.Control;
			this._3_32Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._3_32Img.Location = new System.Drawing.Point(102, 143);
			this._3_32Img.Name = "_3_32Img";
			this._3_32Img.Size = new System.Drawing.Size(35, 35);
			this._3_32Img.TabIndex = 11;
			this._3_32Img.TabStop = false;
			this._3_32Img.Click += new System.EventHandler(this._3Minus32Img_Click);
			// 
			// _4Img
			// 
			this._4Img.BackColor = System.Drawing.SystemColors.Control;
			this._4Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._4Img.Location = new System.Drawing.Point(20, 184);
			this._4Img.Name = "_4Img";
			this._4Img.Size = new System.Drawing.Size(35, 35);
			this._4Img.TabIndex = 12;
			this._4Img.TabStop = false;
			this._4Img.Click += new System.EventHandler(this._4Img_Click);
			// 
			// _4_16Img
			// 
			this._4_16Img.BackColor = System.Drawing.SystemColors.Control;
			this._4_16Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._4_16Img.Location = new System.Drawing.Point(61, 184);
			this._4_16Img.Name = "_4_16Img";
			this._4_16Img.Size = new System.Drawing.Size(35, 35);
			this._4_16Img.TabIndex = 13;
			this._4_16Img.TabStop = false;
			this._4_16Img.Click += new System.EventHandler(this._4Minus16Img_Click);
			// 
			// _4_32Img
			// 
			this._4_32Img.BackColor = System.Drawing.SystemColors.Control;
			this._4_32Img.Cursor = System.Windows.Forms.Cursors.Default;
			this._4_32Img.Location = new System.Drawing.Point(102, 184);
			this._4_32Img.Name = "_4_32Img";
			this._4_32Img.Size = new System.Drawing.Size(35, 35);
			this._4_32Img.TabIndex = 14;
			this._4_32Img.TabStop = false;
			this._4_32Img.Click += new System.EventHandler(this._4Minus32Img_Click);
			// 
			// gb11
			// 
			this.gb11.Controls.Add(this.align0Radio);
			this.gb11.Controls.Add(this.align1Radio);
			this.gb11.Controls.Add(this.isInvBtn);
			this.gb11.Location = new System.Drawing.Point(184, 6);
			this.gb11.Name = "gb11";
			this.gb11.Size = new System.Drawing.Size(163, 111);
			this.gb11.TabIndex = 1;
			this.gb11.TabStop = false;
			this.gb11.Text = "Position";
			// 
			// align0Radio
			// 
			this.align0Radio.Location = new System.Drawing.Point(20, 21);
			this.align0Radio.Name = "align0Radio";
			this.align0Radio.Size = new System.Drawing.Size(100, 17);
			this.align0Radio.TabIndex = 0;
			this.align0Radio.Text = "Auf Linie";
			this.align0Radio.Click += new System.EventHandler(this.align0Radio_Click);
			// 
			// align1Radio
			// 
			this.align1Radio.Location = new System.Drawing.Point(20, 44);
			this.align1Radio.Name = "align1Radio";
			this.align1Radio.Size = new System.Drawing.Size(100, 17);
			this.align1Radio.TabIndex = 1;
			this.align1Radio.Text = "An Linie";
			this.align1Radio.Click += new System.EventHandler(this.align1Radio_Click);
			// 
			// isInvBtn
			// 
			this.isInvBtn.Location = new System.Drawing.Point(84, 73);
			this.isInvBtn.Name = "isInvBtn";
			this.isInvBtn.Size = new System.Drawing.Size(36, 23);
			this.isInvBtn.TabIndex = 2;
			this.isInvBtn.Text = "<->";
			this.isInvBtn.Click += new System.EventHandler(this.isInvBtn_Click);
			// 
			// gb13
			// 
			this.gb13.Controls.Add(this.sdimclrtTxtLbl);
			this.gb13.Controls.Add(this.isSdimClrtChk);
			this.gb13.Controls.Add(this.sdimclrtPb);
			this.gb13.Controls.Add(this.isDimaszChk);
			this.gb13.Controls.Add(this.dimaszTb);
			this.gb13.Controls.Add(this.label1);
			this.gb13.Controls.Add(this.dimblkDp);
			this.gb13.Controls.Add(this.isDimblkChk);
			this.gb13.Controls.Add(this.blkLstCb);
			this.gb13.Controls.Add(this.isDimstyleChk);
			this.gb13.Controls.Add(this.dimstyleCb);
			this.gb13.Location = new System.Drawing.Point(6, 248);
			this.gb13.Name = "gb13";
			this.gb13.Size = new System.Drawing.Size(341, 194);
			this.gb13.TabIndex = 0;
			this.gb13.TabStop = false;
			this.gb13.Text = "Format";
			// 
			// sdimclrtTxtLbl
			// 
			this.sdimclrtTxtLbl.AutoSize = true;
			this.sdimclrtTxtLbl.Location = new System.Drawing.Point(218, 72);
			this.sdimclrtTxtLbl.Name = "sdimclrtTxtLbl";
			this.sdimclrtTxtLbl.Size = new System.Drawing.Size(30, 13);
			this.sdimclrtTxtLbl.TabIndex = 4;
			this.sdimclrtTxtLbl.Text = "color";
			// 
			// isSdimClrtChk
			// 
			this.isSdimClrtChk.AutoSize = true;
			this.isSdimClrtChk.Location = new System.Drawing.Point(20, 71);
			this.isSdimClrtChk.Name = "isSdimClrtChk";
			this.isSdimClrtChk.Size = new System.Drawing.Size(71, 17);
			this.isSdimClrtChk.TabIndex = 3;
			this.isSdimClrtChk.Text = "Textfarbe";
			this.isSdimClrtChk.UseVisualStyleBackColor = true;
			this.isSdimClrtChk.CheckedChanged += new System.EventHandler(this.isSdimClrtChk_CheckedChanged);
			// 
			// sdimclrtPb
			// 
			this.sdimclrtPb.BackColor = System.Drawing.Color.OrangeRed;
			this.sdimclrtPb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.sdimclrtPb.Location = new System.Drawing.Point(178, 71);
			this.sdimclrtPb.Name = "sdimclrtPb";
			this.sdimclrtPb.Size = new System.Drawing.Size(18, 17);
			this.sdimclrtPb.TabIndex = 35;
			this.sdimclrtPb.TabStop = false;
			this.sdimclrtPb.Click += new System.EventHandler(this.sdimclrtPb_Click);
			// 
			// isDimaszChk
			// 
			this.isDimaszChk.AutoSize = true;
			this.isDimaszChk.Location = new System.Drawing.Point(20, 167);
			this.isDimaszChk.Name = "isDimaszChk";
			this.isDimaszChk.Size = new System.Drawing.Size(73, 17);
			this.isDimaszChk.TabIndex = 7;
			this.isDimaszChk.Text = "Pfeilgröße";
			this.isDimaszChk.UseVisualStyleBackColor = true;
			this.isDimaszChk.CheckedChanged += new System.EventHandler(this.isDimaszChk_CheckedChanged);
			// 
			// dimaszTb
			// 
			this.dimaszTb.Location = new System.Drawing.Point(178, 165);
			this.dimaszTb.Name = "dimaszTb";
			this.dimaszTb.Size = new System.Drawing.Size(100, 20);
			this.dimaszTb.TabIndex = 8;
			this.dimaszTb.Validating += new System.ComponentModel.CancelEventHandler(this.dimaszTb_Validating);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 47);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(91, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Stil überschreiben";
			// 
			// dimblkDp
			// 
			this.dimblkDp.BackColor = System.Drawing.SystemColors.Control;
			this.dimblkDp.Cursor = System.Windows.Forms.Cursors.Default;
			this.dimblkDp.Location = new System.Drawing.Point(178, 124);
			this.dimblkDp.Name = "dimblkDp";
			this.dimblkDp.Size = new System.Drawing.Size(35, 35);
			this.dimblkDp.TabIndex = 8;
			this.dimblkDp.TabStop = false;
			// 
			// isDimblkChk
			// 
			this.isDimblkChk.AutoSize = true;
			this.isDimblkChk.Location = new System.Drawing.Point(20, 97);
			this.isDimblkChk.Name = "isDimblkChk";
			this.isDimblkChk.Size = new System.Drawing.Size(73, 17);
			this.isDimblkChk.TabIndex = 5;
			this.isDimblkChk.Text = "Pfeilspitze";
			this.isDimblkChk.UseVisualStyleBackColor = true;
			this.isDimblkChk.CheckedChanged += new System.EventHandler(this.isDimblkChk_CheckedChanged);
			// 
			// blkLstCb
			// 
			this.blkLstCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.blkLstCb.Location = new System.Drawing.Point(178, 97);
			this.blkLstCb.Name = "blkLstCb";
			this.blkLstCb.Size = new System.Drawing.Size(157, 21);
			this.blkLstCb.TabIndex = 6;
			this.blkLstCb.SelectedIndexChanged += new System.EventHandler(this.blkLstCb_SelectedIndexChanged);
			// 
			// isDimstyleChk
			// 
			this.isDimstyleChk.AutoSize = true;
			this.isDimstyleChk.Location = new System.Drawing.Point(20, 19);
			this.isDimstyleChk.Name = "isDimstyleChk";
			this.isDimstyleChk.Size = new System.Drawing.Size(98, 17);
			this.isDimstyleChk.TabIndex = 0;
			this.isDimstyleChk.Text = "Bemassungsstil";
			this.isDimstyleChk.UseVisualStyleBackColor = true;
			this.isDimstyleChk.CheckedChanged += new System.EventHandler(this.isDimstyleChk_CheckedChanged);
			// 
			// dimstyleCb
			// 
			this.dimstyleCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dimstyleCb.Location = new System.Drawing.Point(178, 17);
			this.dimstyleCb.Name = "dimstyleCb";
			this.dimstyleCb.Size = new System.Drawing.Size(157, 21);
			this.dimstyleCb.TabIndex = 1;
			this.dimstyleCb.SelectedIndexChanged += new System.EventHandler(this.dimstyleCb_SelectedIndexChanged);
			// 
			// adminTab
			// 
			this.adminTab.Controls.Add(this.presetRemBtn);
			this.adminTab.Controls.Add(this.resetBtn);
			this.adminTab.Controls.Add(this.propGb);
			this.adminTab.Controls.Add(this.presetBtn);
			this.adminTab.Controls.Add(this.objectBtn);
			this.adminTab.Controls.Add(this.saveBtn);
			this.adminTab.Controls.Add(this.restoreBtn);
			this.adminTab.Location = new System.Drawing.Point(4, 22);
			this.adminTab.Name = "adminTab";
			this.adminTab.Padding = new System.Windows.Forms.Padding(3);
			this.adminTab.Size = new System.Drawing.Size(353, 510);
			this.adminTab.TabIndex = 2;
			this.adminTab.Text = "Verwaltung";
			this.adminTab.UseVisualStyleBackColor = true;
			// 
			// propGb
			// 
			this.propGb.Controls.Add(this.folderLbl);
			this.propGb.Controls.Add(this.nameLbl);
			this.propGb.Controls.Add(this.prodsysLbl);
			this.propGb.Controls.Add(this.labelTb);
			this.propGb.Controls.Add(this.orderTb);
			this.propGb.Controls.Add(this.orderLbl);
			this.propGb.Controls.Add(this.labelEditBtn);
			this.propGb.Controls.Add(this.countryCb);
			this.propGb.Controls.Add(this.labelLbl);
			this.propGb.Controls.Add(this.lbl100);
			this.propGb.Location = new System.Drawing.Point(11, 13);
			this.propGb.Name = "propGb";
			this.propGb.Size = new System.Drawing.Size(332, 163);
			this.propGb.TabIndex = 11;
			this.propGb.TabStop = false;
			this.propGb.Tag = "";
			this.propGb.Text = "Eigenschaften";
			// 
			// folderLbl
			// 
			this.folderLbl.AutoSize = true;
			this.folderLbl.Location = new System.Drawing.Point(20, 55);
			this.folderLbl.Name = "folderLbl";
			this.folderLbl.Size = new System.Drawing.Size(39, 13);
			this.folderLbl.TabIndex = 9;
			this.folderLbl.Tag = "";
			this.folderLbl.Text = "Ordner";
			// 
			// nameLbl
			// 
			this.nameLbl.AutoSize = true;
			this.nameLbl.Location = new System.Drawing.Point(101, 27);
			this.nameLbl.Name = "nameLbl";
			this.nameLbl.Size = new System.Drawing.Size(35, 13);
			this.nameLbl.TabIndex = 8;
			this.nameLbl.Tag = "";
			this.nameLbl.Text = "Name";
			// 
			// prodsysLbl
			// 
			this.prodsysLbl.AutoSize = true;
			this.prodsysLbl.Location = new System.Drawing.Point(101, 55);
			this.prodsysLbl.Name = "prodsysLbl";
			this.prodsysLbl.Size = new System.Drawing.Size(43, 13);
			this.prodsysLbl.TabIndex = 7;
			this.prodsysLbl.Text = "prodsys";
			// 
			// labelTb
			// 
			this.labelTb.Location = new System.Drawing.Point(104, 108);
			this.labelTb.Name = "labelTb";
			this.labelTb.Size = new System.Drawing.Size(214, 20);
			this.labelTb.TabIndex = 3;
			this.labelTb.Validating += new System.ComponentModel.CancelEventHandler(this.labelTb_Validating);
			// 
			// orderTb
			// 
			this.orderTb.Location = new System.Drawing.Point(104, 134);
			this.orderTb.Name = "orderTb";
			this.orderTb.Size = new System.Drawing.Size(214, 20);
			this.orderTb.TabIndex = 5;
			this.orderTb.Validating += new System.ComponentModel.CancelEventHandler(this.orderTb_Validating);
			// 
			// orderLbl
			// 
			this.orderLbl.AutoSize = true;
			this.orderLbl.Location = new System.Drawing.Point(19, 137);
			this.orderLbl.Name = "orderLbl";
			this.orderLbl.Size = new System.Drawing.Size(36, 13);
			this.orderLbl.TabIndex = 4;
			this.orderLbl.Tag = "";
			this.orderLbl.Text = "Artikel";
			// 
			// labelEditBtn
			// 
			this.labelEditBtn.Location = new System.Drawing.Point(282, 77);
			this.labelEditBtn.Name = "labelEditBtn";
			this.labelEditBtn.Size = new System.Drawing.Size(36, 23);
			this.labelEditBtn.TabIndex = 2;
			this.labelEditBtn.Text = "...";
			this.labelEditBtn.UseVisualStyleBackColor = true;
			this.labelEditBtn.Click += new System.EventHandler(this.labelEditBtn_Click);
			// 
			// countryCb
			// 
			this.countryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.countryCb.FormattingEnabled = true;
			this.countryCb.Location = new System.Drawing.Point(104, 79);
			this.countryCb.Name = "countryCb";
			this.countryCb.Size = new System.Drawing.Size(172, 21);
			this.countryCb.TabIndex = 1;
			this.countryCb.SelectedIndexChanged += new System.EventHandler(this.countryCb_SelectedIndexChanged);
			// 
			// labelLbl
			// 
			this.labelLbl.AutoSize = true;
			this.labelLbl.Location = new System.Drawing.Point(19, 82);
			this.labelLbl.Name = "labelLbl";
			this.labelLbl.Size = new System.Drawing.Size(69, 13);
			this.labelLbl.TabIndex = 0;
			this.labelLbl.Tag = "";
			this.labelLbl.Text = "Bezeichnung";
			// 
			// lbl100
			// 
			this.lbl100.AutoSize = true;
			this.lbl100.Location = new System.Drawing.Point(19, 27);
			this.lbl100.Name = "lbl100";
			this.lbl100.Size = new System.Drawing.Size(35, 13);
			this.lbl100.TabIndex = 0;
			this.lbl100.Tag = "";
			this.lbl100.Text = "Name";
			// 
			// gb2
			// 
			this.gb2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gb2.Controls.Add(this.layerBtn);
			this.gb2.Controls.Add(this.annoError);
			this.gb2.Controls.Add(this.annoImgPb);
			this.gb2.Controls.Add(this.isDimtxtChk);
			this.gb2.Controls.Add(this.isDimscaleChk);
			this.gb2.Controls.Add(this.lbl7);
			this.gb2.Controls.Add(this.dimtxtTb);
			this.gb2.Controls.Add(this.htxtLbl);
			this.gb2.Controls.Add(this.dimscaleTb);
			this.gb2.Controls.Add(this.scalesBtn);
			this.gb2.Location = new System.Drawing.Point(19, 414);
			this.gb2.Name = "gb2";
			this.gb2.Size = new System.Drawing.Size(340, 125);
			this.gb2.TabIndex = 2;
			this.gb2.TabStop = false;
			this.gb2.Text = "Darstellung";
			// 
			// annoError
			// 
			this.annoError.AutoSize = true;
			this.annoError.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.annoError.Location = new System.Drawing.Point(125, 73);
			this.annoError.Name = "annoError";
			this.annoError.Size = new System.Drawing.Size(32, 26);
			this.annoError.TabIndex = 8;
			// 
			// isDimtxtChk
			// 
			this.isDimtxtChk.AutoSize = true;
			this.isDimtxtChk.Location = new System.Drawing.Point(19, 47);
			this.isDimtxtChk.Name = "isDimtxtChk";
			this.isDimtxtChk.Size = new System.Drawing.Size(77, 17);
			this.isDimtxtChk.TabIndex = 5;
			this.isDimtxtChk.Text = "Texthoehe";
			this.isDimtxtChk.UseVisualStyleBackColor = true;
			this.isDimtxtChk.CheckedChanged += new System.EventHandler(this.isDimtxtChk_CheckedChanged);
			// 
			// isDimscaleChk
			// 
			this.isDimscaleChk.AutoSize = true;
			this.isDimscaleChk.Location = new System.Drawing.Point(19, 21);
			this.isDimscaleChk.Name = "isDimscaleChk";
			this.isDimscaleChk.Size = new System.Drawing.Size(73, 17);
			this.isDimscaleChk.TabIndex = 0;
			this.isDimscaleChk.Text = "Skalierbar";
			this.isDimscaleChk.UseVisualStyleBackColor = true;
			this.isDimscaleChk.CheckedChanged += new System.EventHandler(this.isDimscaleChk_CheckedChanged);
			// 
			// htxtLbl
			// 
			this.htxtLbl.AutoSize = true;
			this.htxtLbl.Location = new System.Drawing.Point(195, 81);
			this.htxtLbl.Name = "htxtLbl";
			this.htxtLbl.Size = new System.Drawing.Size(22, 13);
			this.htxtLbl.TabIndex = 9;
			this.htxtLbl.Text = "xxx";
			// 
			// DimCssymDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(732, 587);
			this.Controls.Add(this.imgDp);
			this.Controls.Add(this.objLabelLbl);
			this.Controls.Add(this.tabCrtl);
			this.Controls.Add(this.gb2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(748, 625);
			this.Name = "DimCssymDlg";
			this.Text = "Schnittsymbol";
			this.Controls.SetChildIndex(this.gb2, 0);
			this.Controls.SetChildIndex(this.tabCrtl, 0);
			this.Controls.SetChildIndex(this.objLabelLbl, 0);
			this.Controls.SetChildIndex(this.imgDp, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.annoImgPb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
			this.tabCrtl.ResumeLayout(false);
			this.textTab.ResumeLayout(false);
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			this.symbolTab.ResumeLayout(false);
			this.gb14.ResumeLayout(false);
			this.gb14.PerformLayout();
			this.gb3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._8Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._8_16Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._8_32Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._1Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._1_16Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._1_32Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._2Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._2_16Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._2_32Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._3Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._3_16Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._3_32Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._4Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._4_16Img)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._4_32Img)).EndInit();
			this.gb11.ResumeLayout(false);
			this.gb13.ResumeLayout(false);
			this.gb13.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sdimclrtPb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dimblkDp)).EndInit();
			this.adminTab.ResumeLayout(false);
			this.propGb.ResumeLayout(false);
			this.propGb.PerformLayout();
			this.gb2.ResumeLayout(false);
			this.gb2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
	}
}
