using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Dialoge {
    public partial class ElemPlusDlg_Elevation : SolriNia.Basics.CplForm {
        private bool m_action_is_running = false;
        private IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ElemPlusDlg_Elevation));
            this.dp_img = new SolriNia.Controls.CplDisplayImage();
            this.btn_elem_plus = new Button();
            this.frameTab = new TabPage();
            this.gb1 = new GroupBox();
            this.gb3 = new GroupBox();
            this.barEditBtn = new Button();
            this.isBarChk = new CheckBox();
            this.barLabelLbl = new Label();
            this.gb4 = new GroupBox();
            this.glazingEditBtn = new Button();
            this.isGlazingChk = new CheckBox();
            this.glazingLabelLbl = new Label();
            this.fillBtn = new Button();
            this.resetBtn = new Button();
            this.imgBarDp = new PictureBox();
            this.obj_lb_tab_frame = new ListBox();
            this.gb2 = new GroupBox();
            this.widthLbl = new Label();
            this.allEqualChk = new CheckBox();
            this.radio_7 = new RadioButton();
            this.radio_0 = new RadioButton();
            this.radio_1 = new RadioButton();
            this.radio_5 = new RadioButton();
            this.radio_2 = new RadioButton();
            this.dp_img_okt1 = new SolriNia.Controls.CplDisplayImage();
            this.radio_3 = new RadioButton();
            this.radio_4 = new RadioButton();
            this.radio_6 = new RadioButton();
            this.TabCtrl = new TabControl();
            this.barTab = new TabPage();
            this.gb5 = new GroupBox();
            this.gb7 = new GroupBox();
            this.barEditBtn2 = new Button();
            this.isBarChk2 = new CheckBox();
            this.barLabelLbl2 = new Label();
            this.gb8 = new GroupBox();
            this.isCenterChk = new CheckBox();
            this.glazingEditBtn2 = new Button();
            this.isGlazingChk2 = new CheckBox();
            this.glazingLabelLbl2 = new Label();
            this.fillBtn2 = new Button();
            this.resetBtn2 = new Button();
            this.imgBarDp2 = new PictureBox();
            this.obj_lb_tab_bar = new ListBox();
            this.gb6 = new GroupBox();
            this.axisLb = new ListBox();
            this.widthLbl2 = new Label();
            this.allEqualChk2 = new CheckBox();
            this.joinTab = new TabPage();
            this.gb9 = new GroupBox();
            this.joinEditBtn = new Button();
            this.barTypeCb = new SolriNia.Controls.CplComboBox();
            this.joinTypeCb = new SolriNia.Controls.CplComboBox();
            this.gb10 = new GroupBox();
            this.label7 = new Label();
            this.contLstCb = new SolriNia.Controls.CplComboBox();
            this.isContBgrChk = new CheckBox();
            this.gb11 = new GroupBox();
            this.label10 = new Label();
            this.adjLstCb = new SolriNia.Controls.CplComboBox();
            this.isAdjBgrChk = new CheckBox();
            this.gb13 = new GroupBox();
            this.sfErrorMsg = new SolriNia.Controls.CplErrorMsg();
            this.pictureBox8 = new PictureBox();
            this.pictureBox9 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.pictureBox6 = new PictureBox();
            this.pictureBox7 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.label13 = new Label();
            this.dist0Tb = new SolriNia.Controls.cplTextBox();
            this.mode0Cb = new SolriNia.Controls.CplComboBox();
            this.notch0Cb = new SolriNia.Controls.CplComboBox();
            this.nRadio = new RadioButton();
            this.g2Radio = new RadioButton();
            this.zRadio = new RadioButton();
            this.gRadio = new RadioButton();
            this.s2Radio = new RadioButton();
            this.sRadio = new RadioButton();
            this._0Radio = new RadioButton();
            this._1Radio = new RadioButton();
            this.xRadio = new RadioButton();
            this.gb12 = new GroupBox();
            this.cutLstLb = new ListBox();
            this.gb14 = new GroupBox();
            this.ktErrorMsg = new SolriNia.Controls.CplErrorMsg();
            this.wChk = new CheckBox();
            this.lbl18 = new Label();
            this.dist1Tb = new SolriNia.Controls.cplTextBox();
            this.mode1Cb = new SolriNia.Controls.CplComboBox();
            this.notch1Cb = new SolriNia.Controls.CplComboBox();
            this.rasterTab = new TabPage();
            this.gb15 = new GroupBox();
            this.rstLstLbl = new Label();
            this.barLstLbl = new Label();
            this.barImgDp = new SolriNia.Controls.CplDisplayImage();
            this.rstImgDp = new SolriNia.Controls.CplDisplayImage();
            this.rstLb = new ListBox();
            this.contextMnu = new ContextMenuStrip(this.components);
            this.addContextMnu = new ToolStripMenuItem();
            this.remContextMnu = new ToolStripMenuItem();
            this.editContextMnu = new ToolStripMenuItem();
            this.errMsg = new SolriNia.Controls.CplErrorMsg();
            this.barLstLb = new ListBox();
            this.panelTab = new TabPage();
            this.gb16 = new GroupBox();
            this.fillBtn3 = new Button();
            this.resetBtn3 = new Button();
            this.panImgDp = new SolriNia.Controls.CplDisplayImage();
            this.panelLabelLbl = new Label();
            this.cposLb = new ListBox();
            this.isPanelChk = new CheckBox();
            this.panEditBtn = new Button();
            this.panLabelLbl = new Label();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)(this.dp_img)).BeginInit();
            this.frameTab.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb4.SuspendLayout();
            ((ISupportInitialize)(this.imgBarDp)).BeginInit();
            this.gb2.SuspendLayout();
            ((ISupportInitialize)(this.dp_img_okt1)).BeginInit();
            this.TabCtrl.SuspendLayout();
            this.barTab.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb7.SuspendLayout();
            this.gb8.SuspendLayout();
            ((ISupportInitialize)(this.imgBarDp2)).BeginInit();
            this.gb6.SuspendLayout();
            this.joinTab.SuspendLayout();
            this.gb9.SuspendLayout();
            this.gb10.SuspendLayout();
            this.gb11.SuspendLayout();
            this.gb13.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gb12.SuspendLayout();
            this.gb14.SuspendLayout();
            this.rasterTab.SuspendLayout();
            this.gb15.SuspendLayout();
            ((ISupportInitialize)(this.barImgDp)).BeginInit();
            ((ISupportInitialize)(this.rstImgDp)).BeginInit();
            this.contextMnu.SuspendLayout();
            this.panelTab.SuspendLayout();
            this.gb16.SuspendLayout();
            ((ISupportInitialize)(this.panImgDp)).BeginInit();
            this.SuspendLayout();

            this.panel4.Location = new System.Drawing.Point(855, 610);
            this.panel4.TabIndex = 0;

            // dp_img
            this.dp_img.Anchor = AnchorStyles.None;
            this.dp_img.BackColor = SystemColors.Control;
            this.dp_img.Cursor = Cursors.Default;
            this.dp_img.Location = new Point(12, 56);
            this.dp_img.Name = "dp_img";
            this.dp_img.Size = new Size(419, 466);
            this.dp_img.TabIndex = 38;
            this.dp_img.TabStop = false;

            // btn_elem_plus
            this.btn_elem_plus.BackgroundImageLayout = ImageLayout.Center;
            this.btn_elem_plus.Location = new Point(371, 12);
            this.btn_elem_plus.Name = "btn_elem_plus";
            this.btn_elem_plus.Size = new Size(30, 30);
            this.btn_elem_plus.TabIndex = 48;
            this.btn_elem_plus.UseVisualStyleBackColor = true;
            this.btn_elem_plus.Click += new System.EventHandler(this.btn_elem_plus_Click);

            // frameTab
            this.frameTab.Controls.Add((Control)this.gb1);
            this.frameTab.Location = new System.Drawing.Point(4, 22);
            this.frameTab.Name = "frameTab";
            this.frameTab.Padding = new Padding(3);
            this.frameTab.Size = new System.Drawing.Size(580, 555);
            this.frameTab.TabIndex = 1;
            this.frameTab.Text = "Rahmen";
            this.frameTab.UseVisualStyleBackColor = true;

            // gb1
            this.gb1.Controls.Add((Control)this.gb3);
            this.gb1.Controls.Add((Control)this.gb4);
            this.gb1.Controls.Add((Control)this.fillBtn);
            this.gb1.Controls.Add((Control)this.resetBtn);
            this.gb1.Controls.Add((Control)this.imgBarDp);
            this.gb1.Controls.Add((Control)this.obj_lb_tab_frame);
            this.gb1.Controls.Add((Control)this.gb2);
            this.gb1.Location = new Point(6, 6);
            this.gb1.Name = "gb1";
            this.gb1.Size = new Size(345, 467);
            this.gb1.TabIndex = 17;
            this.gb1.TabStop = false;
            this.gb1.Text = "Rahmen";

            // gb3
            this.gb3.Controls.Add((Control)this.barEditBtn);
            this.gb3.Controls.Add((Control)this.isBarChk);
            this.gb3.Controls.Add((Control)this.barLabelLbl);
            this.gb3.Location = new Point(12, 252);
            this.gb3.Name = "gb3";
            this.gb3.Size = new Size(246, 86);
            this.gb3.TabIndex = 15;
            this.gb3.TabStop = false;
            this.gb3.Text = "Stabbaugruppe";

            // barEditBtn
            this.barEditBtn.Location = new Point(20, 43);
            this.barEditBtn.Name = "barEditBtn";
            this.barEditBtn.Size = new Size(100, 23);
            this.barEditBtn.TabIndex = 0;
            this.barEditBtn.Text = "...";

            // isBarChk
            this.isBarChk.AutoSize = true;
            this.isBarChk.Location = new Point(20, 20);
            this.isBarChk.Name = "isBarChk";
            this.isBarChk.Size = new Size(15, 14);
            this.isBarChk.TabIndex = 1;
            this.isBarChk.UseVisualStyleBackColor = true;

            // barLabelLbl
            this.barLabelLbl.AutoSize = true;
            this.barLabelLbl.Location = new Point(57, 20);
            this.barLabelLbl.Name = "barLabelLbl";
            this.barLabelLbl.Size = new Size(50, 13);
            this.barLabelLbl.TabIndex = 2;
            this.barLabelLbl.Text = "bar_label";

            // gb4
            this.gb4.Controls.Add((Control)this.glazingEditBtn);
            this.gb4.Controls.Add((Control)this.isGlazingChk);
            this.gb4.Controls.Add((Control)this.glazingLabelLbl);
            this.gb4.Location = new Point(12, 344);
            this.gb4.Name = "gb4";
            this.gb4.Size = new Size(246, 86);
            this.gb4.TabIndex = 16;
            this.gb4.TabStop = false;
            this.gb4.Text = "Verglasung";

            // glazingEditBtn
            this.glazingEditBtn.Location = new Point(20, 43);
            this.glazingEditBtn.Name = "glazingEditBtn";
            this.glazingEditBtn.Size = new Size(100, 23);
            this.glazingEditBtn.TabIndex = 0;
            this.glazingEditBtn.Text = "...";

            // isGlazingChk
            this.isGlazingChk.AutoSize = true;
            this.isGlazingChk.Location = new Point(20, 20);
            this.isGlazingChk.Name = "isGlazingChk";
            this.isGlazingChk.Size = new Size(15, 14);
            this.isGlazingChk.TabIndex = 1;
            this.isGlazingChk.UseVisualStyleBackColor = true;

            // glazingLabelLbl
            this.glazingLabelLbl.AutoSize = true;
            this.glazingLabelLbl.Location = new Point(57, 20);
            this.glazingLabelLbl.Name = "glazingLabelLbl";
            this.glazingLabelLbl.Size = new Size(68, 13);
            this.glazingLabelLbl.TabIndex = 2;
            this.glazingLabelLbl.Text = "glazing_label";

            // fillBtn
            this.fillBtn.Location = new Point(12, 436);
            this.fillBtn.Name = "fillBtn";
            this.fillBtn.Size = new Size(100, 23);
            this.fillBtn.TabIndex = 17;
            this.fillBtn.Text = "Auffuellen";

            // resetBtn
            this.resetBtn.Location = new Point(118, 436);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new Size(100, 23);
            this.resetBtn.TabIndex = 18;
            this.resetBtn.Text = "Alle rueckseten";

            // imgBarDp
            this.imgBarDp.Location = new Point(264, 252);
            this.imgBarDp.Name = "imgBarDp";
            this.imgBarDp.Size = new Size(75, 86);
            this.imgBarDp.TabIndex = 19;
            this.imgBarDp.TabStop = false;
            this.imgBarDp.Text = "XXX";

            // obj_lb_tab_frame
            this.obj_lb_tab_frame.Location = new Point(12, 19);
            this.obj_lb_tab_frame.Name = "obj_lb_tab_frame";
            this.obj_lb_tab_frame.Size = new Size(327, 108);
            this.obj_lb_tab_frame.TabIndex = 14;

            // gb2
            this.gb2.Controls.Add((Control)this.widthLbl);
            this.gb2.Controls.Add((Control)this.allEqualChk);
            this.gb2.Controls.Add((Control)this.radio_7);
            this.gb2.Controls.Add((Control)this.radio_0);
            this.gb2.Controls.Add((Control)this.radio_1);
            this.gb2.Controls.Add((Control)this.radio_5);
            this.gb2.Controls.Add((Control)this.radio_2);
            this.gb2.Controls.Add((Control)this.dp_img_okt1);
            this.gb2.Controls.Add((Control)this.radio_3);
            this.gb2.Controls.Add((Control)this.radio_4);
            this.gb2.Controls.Add((Control)this.radio_6);
            this.gb2.Location = new Point(12, 133);
            this.gb2.Name = "gb2";
            this.gb2.Size = new Size(328, 113);
            this.gb2.TabIndex = 2;
            this.gb2.TabStop = false;
            this.gb2.Tag = "";
            this.gb2.Text = "Profile";

            // widthLbl
            this.widthLbl.AutoSize = true;
            this.widthLbl.Location = new Point(157, 27);
            this.widthLbl.Name = "widthLbl";
            this.widthLbl.Size = new Size(32, 13);
            this.widthLbl.TabIndex = 16;
            this.widthLbl.Text = "width";

            // allEqualChk
            this.allEqualChk.AutoSize = true;
            this.allEqualChk.Location = new Point(232, 26);
            this.allEqualChk.Name = "allEqualChk";
            this.allEqualChk.Size = new Size(74, 17);
            this.allEqualChk.TabIndex = 17;
            this.allEqualChk.Text = "Alle gleich";
            this.allEqualChk.UseVisualStyleBackColor = true;

            // radio_7
            this.radio_7.AutoSize = true;
            this.radio_7.Location = new Point(10, 85);
            this.radio_7.Name = "radio_7";
            this.radio_7.Size = new Size(14, 13);
            this.radio_7.TabIndex = 15;
            this.radio_7.TabStop = true;
            this.radio_7.UseVisualStyleBackColor = true;

            // radio_0
            this.radio_0.AutoSize = true;
            this.radio_0.Location = new Point(43, 85);
            this.radio_0.Name = "radio_0";
            this.radio_0.Size = new Size(14, 13);
            this.radio_0.TabIndex = 14;
            this.radio_0.TabStop = true;
            this.radio_0.UseVisualStyleBackColor = true;

            // radio_1
            this.radio_1.AutoSize = true;
            this.radio_1.Location = new Point(76, 85);
            this.radio_1.Name = "radio_1";
            this.radio_1.Size = new Size(14, 13);
            this.radio_1.TabIndex = 13;
            this.radio_1.TabStop = true;
            this.radio_1.UseVisualStyleBackColor = true;

            // radio_5
            this.radio_5.AutoSize = true;
            this.radio_5.Location = new Point(10, 20);
            this.radio_5.Name = "radio_5";
            this.radio_5.Size = new Size(14, 13);
            this.radio_5.TabIndex = 9;
            this.radio_5.TabStop = true;
            this.radio_5.UseVisualStyleBackColor = true;

            // radio_2
            this.radio_2.AutoSize = true;
            this.radio_2.Location = new Point(76, 52);
            this.radio_2.Name = "radio_2";
            this.radio_2.Size = new Size(14, 13);
            this.radio_2.TabIndex = 12;
            this.radio_2.TabStop = true;
            this.radio_2.UseVisualStyleBackColor = true;

            // dp_img_okt1
            this.dp_img_okt1.BackColor = SystemColors.Control;
            this.dp_img_okt1.Cursor = Cursors.Default;
            this.dp_img_okt1.Location = new Point(30, 39);
            this.dp_img_okt1.Name = "dp_img_okt1";
            this.dp_img_okt1.Size = new Size(40, 40);
            this.dp_img_okt1.TabIndex = 7;
            this.dp_img_okt1.TabStop = false;

            // radio_3
            this.radio_3.AutoSize = true;
            this.radio_3.Location = new Point(76, 20);
            this.radio_3.Name = "radio_3";
            this.radio_3.Size = new Size(14, 13);
            this.radio_3.TabIndex = 11;
            this.radio_3.TabStop = true;
            this.radio_3.UseVisualStyleBackColor = true;

            // radio_4
            this.radio_4.AutoSize = true;
            this.radio_4.Location = new Point(43, 20);
            this.radio_4.Name = "radio_4";
            this.radio_4.Size = new Size(14, 13);
            this.radio_4.TabIndex = 8;
            this.radio_4.TabStop = true;
            this.radio_4.UseVisualStyleBackColor = true;

            // radio_6
            this.radio_6.AutoSize = true;
            this.radio_6.Location = new Point(10, 52);
            this.radio_6.Name = "radio_6";
            this.radio_6.Size = new Size(14, 13);
            this.radio_6.TabIndex = 10;
            this.radio_6.TabStop = true;
            this.radio_6.UseVisualStyleBackColor = true;

            // TabCtrl
            this.TabCtrl.Anchor = AnchorStyles.None;
            this.TabCtrl.Controls.Add((Control)this.frameTab);
            this.TabCtrl.Controls.Add((Control)this.barTab);
            this.TabCtrl.Controls.Add((Control)this.joinTab);
            this.TabCtrl.Controls.Add((Control)this.rasterTab);
            this.TabCtrl.Controls.Add((Control)this.panelTab);
            this.TabCtrl.Location = new Point(437, 12);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new Size(588, 581);
            this.TabCtrl.TabIndex = 3;

            // barTab
            this.barTab.Controls.Add((Control)this.gb5);
            this.barTab.Location = new Point(4, 22);
            this.barTab.Name = "barTab";
            this.barTab.Padding = new Padding(3);
            this.barTab.Size = new Size(580, 555);
            this.barTab.TabIndex = 2;
            this.barTab.Text = "Sprossen";
            this.barTab.UseVisualStyleBackColor = true;

            // gb5
            this.gb5.Controls.Add((Control)this.gb7);
            this.gb5.Controls.Add((Control)this.gb8);
            this.gb5.Controls.Add((Control)this.fillBtn2);
            this.gb5.Controls.Add((Control)this.resetBtn2);
            this.gb5.Controls.Add((Control)this.imgBarDp2);
            this.gb5.Controls.Add((Control)this.obj_lb_tab_bar);
            this.gb5.Controls.Add((Control)this.gb6);
            this.gb5.Location = new Point(6, 5);
            this.gb5.Name = "gb5";
            this.gb5.Size = new Size(345, 467);
            this.gb5.TabIndex = 18;
            this.gb5.TabStop = false;
            this.gb5.Text = "Rahmen";

            // gb7
            this.gb7.Controls.Add((Control)this.barEditBtn2);
            this.gb7.Controls.Add((Control)this.isBarChk2);
            this.gb7.Controls.Add((Control)this.barLabelLbl2);
            this.gb7.Location = new Point(12, 252);
            this.gb7.Name = "gb7";
            this.gb7.Size = new Size(246, 86);
            this.gb7.TabIndex = 15;
            this.gb7.TabStop = false;
            this.gb7.Text = "Stabbaugruppe";

            // barEditBtn2
            this.barEditBtn2.Location = new Point(20, 43);
            this.barEditBtn2.Name = "barEditBtn2";
            this.barEditBtn2.Size = new Size(100, 23);
            this.barEditBtn2.TabIndex = 0;
            this.barEditBtn2.Text = "...";

            // isBarChk2
            this.isBarChk2.AutoSize = true;
            this.isBarChk2.Location = new Point(20, 20);
            this.isBarChk2.Name = "isBarChk2";
            this.isBarChk2.Size = new Size(15, 14);
            this.isBarChk2.TabIndex = 1;
            this.isBarChk2.UseVisualStyleBackColor = true;

            // barLabelLbl2
            this.barLabelLbl2.AutoSize = true;
            this.barLabelLbl2.Location = new Point(56, 20);
            this.barLabelLbl2.Name = "barLabelLbl2";
            this.barLabelLbl2.Size = new Size(50, 13);
            this.barLabelLbl2.TabIndex = 2;
            this.barLabelLbl2.Text = "bar_label";

            // gb8
            this.gb8.Controls.Add((Control)this.isCenterChk);
            this.gb8.Controls.Add((Control)this.glazingEditBtn2);
            this.gb8.Controls.Add((Control)this.isGlazingChk2);
            this.gb8.Controls.Add((Control)this.glazingLabelLbl2);
            this.gb8.Location = new Point(12, 344);
            this.gb8.Name = "gb8";
            this.gb8.Size = new Size(246, 86);
            this.gb8.TabIndex = 16;
            this.gb8.TabStop = false;
            this.gb8.Text = "Verglasung";

            // isCenterChk
            this.isCenterChk.AutoSize = true;
            this.isCenterChk.Location = new Point(20, 51);
            this.isCenterChk.Name = "isCenterChk";
            this.isCenterChk.Size = new Size(51, 17);
            this.isCenterChk.TabIndex = 4;
            this.isCenterChk.Text = "Mittig";
            this.isCenterChk.UseVisualStyleBackColor = true;

            // glazingEditBtn2
            this.glazingEditBtn2.Location = new Point(125, 47);
            this.glazingEditBtn2.Name = "glazingEditBtn2";
            this.glazingEditBtn2.Size = new Size(100, 23);
            this.glazingEditBtn2.TabIndex = 0;
            this.glazingEditBtn2.Text = "...";

            // isGlazingChk2
            this.isGlazingChk2.AutoSize = true;
            this.isGlazingChk2.Location = new Point(20, 20);
            this.isGlazingChk2.Name = "isGlazingChk2";
            this.isGlazingChk2.Size = new Size(15, 14);
            this.isGlazingChk2.TabIndex = 1;
            this.isGlazingChk2.UseVisualStyleBackColor = true;

            // glazingLabelLbl2
            this.glazingLabelLbl2.AutoSize = true;
            this.glazingLabelLbl2.Location = new Point(56, 20);
            this.glazingLabelLbl2.Name = "glazingLabelLbl2";
            this.glazingLabelLbl2.Size = new Size(68, 13);
            this.glazingLabelLbl2.TabIndex = 2;
            this.glazingLabelLbl2.Text = "glazing_label";

            // fillBtn2
            this.fillBtn2.Location = new Point(12, 436);
            this.fillBtn2.Name = "fillBtn2";
            this.fillBtn2.Size = new Size(100, 23);
            this.fillBtn2.TabIndex = 17;
            this.fillBtn2.Text = "Auffuellen";

            // resetBtn2
            this.resetBtn2.Location = new Point(118, 436);
            this.resetBtn2.Name = "resetBtn2";
            this.resetBtn2.Size = new Size(100, 23);
            this.resetBtn2.TabIndex = 18;
            this.resetBtn2.Text = "Alle rueckseten";

            // imgBarDp2
            this.imgBarDp2.Location = new Point(264, 252);
            this.imgBarDp2.Name = "imgBarDp2";
            this.imgBarDp2.Size = new Size(75, 86);
            this.imgBarDp2.TabIndex = 19;
            this.imgBarDp2.TabStop = false;
            this.imgBarDp2.Text = "XXX";

            // obj_lb_tab_bar
            this.obj_lb_tab_bar.Location = new Point(12, 19);
            this.obj_lb_tab_bar.Name = "obj_lb_tab_bar";
            this.obj_lb_tab_bar.Size = new Size(327, 108);
            this.obj_lb_tab_bar.TabIndex = 14;

            // gb6
            this.gb6.Controls.Add((Control)this.axisLb);
            this.gb6.Controls.Add((Control)this.widthLbl2);
            this.gb6.Controls.Add((Control)this.allEqualChk2);
            this.gb6.Location = new Point(12, 133);
            this.gb6.Name = "gb6";
            this.gb6.Size = new Size(328, 113);
            this.gb6.TabIndex = 2;
            this.gb6.TabStop = false;
            this.gb6.Tag = "";
            this.gb6.Text = "Profile";

            // axisLb
            this.axisLb.Location = new Point(20, 19);
            this.axisLb.Name = "axisLb";
            this.axisLb.Size = new Size(136, 82);
            this.axisLb.TabIndex = 18;

            // widthLbl2
            this.widthLbl2.AutoSize = true;
            this.widthLbl2.Location = new Point(162, 27);
            this.widthLbl2.Name = "widthLbl2";
            this.widthLbl2.Size = new Size(32, 13);
            this.widthLbl2.TabIndex = 16;
            this.widthLbl2.Text = "width";

            // allEqualChk2
            this.allEqualChk2.AutoSize = true;
            this.allEqualChk2.Location = new Point(232, 26);
            this.allEqualChk2.Name = "allEqualChk2";
            this.allEqualChk2.Size = new Size(74, 17);
            this.allEqualChk2.TabIndex = 17;
            this.allEqualChk2.Text = "Alle gleich";
            this.allEqualChk2.UseVisualStyleBackColor = true;

            // joinTab
            this.joinTab.Controls.Add((Control)this.gb9);
            this.joinTab.Location = new Point(4, 22);
            this.joinTab.Name = "joinTab";
            this.joinTab.Padding = new Padding(3);
            this.joinTab.Size = new Size(580, 555);
            this.joinTab.TabIndex = 3;
            this.joinTab.Text = "Verbinder";
            this.joinTab.UseVisualStyleBackColor = true;

            // gb9
            this.gb9.Controls.Add((Control)this.joinEditBtn);
            this.gb9.Controls.Add((Control)this.barTypeCb);
            this.gb9.Controls.Add((Control)this.joinTypeCb);
            this.gb9.Controls.Add((Control)this.gb10);
            this.gb9.Controls.Add((Control)this.gb11);
            this.gb9.Controls.Add((Control)this.gb13);
            this.gb9.Controls.Add((Control)this.gb12);
            this.gb9.Controls.Add((Control)this.gb14);
            this.gb9.Location = new Point(6, 6);
            this.gb9.Name = "gb9";
            this.gb9.Size = new Size(507, 526);
            this.gb9.TabIndex = 1;
            this.gb9.TabStop = false;
            this.gb9.Text = "Stoss";

            // joinEditBtn
            this.joinEditBtn.Location = new Point(370, 497);
            this.joinEditBtn.Name = "joinEditBtn";
            this.joinEditBtn.Size = new Size(128, 23);
            this.joinEditBtn.TabIndex = 7;
            this.joinEditBtn.Text = "Erweitert...";

            // barTypeCb
            this.barTypeCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.barTypeCb.Location = new Point(26, 18);
            this.barTypeCb.Name = "barTypeCb";
            this.barTypeCb.Size = new Size(206, 21);
            this.barTypeCb.TabIndex = 0;

            // joinTypeCb
            this.joinTypeCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.joinTypeCb.Location = new Point(278, 18);
            this.joinTypeCb.Name = "joinTypeCb";
            this.joinTypeCb.Size = new Size(206, 21);
            this.joinTypeCb.TabIndex = 1;

            // gb10
            this.gb10.Controls.Add((Control)this.label7);
            this.gb10.Controls.Add((Control)this.contLstCb);
            this.gb10.Controls.Add((Control)this.isContBgrChk);
            this.gb10.Location = new Point(6, 46);
            this.gb10.Name = "gb10";
            this.gb10.Size = new Size(240, 92);
            this.gb10.TabIndex = 2;
            this.gb10.TabStop = false;
            this.gb10.Text = "Stab 2";

            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new Point(20, 20);
            this.label7.Name = "label7";
            this.label7.Size = new Size(71, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Durchlaufend";

            // contLstCb
            this.contLstCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.contLstCb.Location = new Point(20, 39);
            this.contLstCb.Name = "contLstCb";
            this.contLstCb.Size = new Size(206, 21);
            this.contLstCb.TabIndex = 1;

            // isContBgrChk
            this.isContBgrChk.AutoSize = true;
            this.isContBgrChk.Location = new Point(20, 66);
            this.isContBgrChk.Name = "isContBgrChk";
            this.isContBgrChk.Size = new Size(78, 17);
            this.isContBgrChk.TabIndex = 2;
            this.isContBgrChk.Text = "Baugruppe";
            this.isContBgrChk.UseVisualStyleBackColor = true;

            // gb11
            this.gb11.Controls.Add((Control)this.label10);
            this.gb11.Controls.Add((Control)this.adjLstCb);
            this.gb11.Controls.Add((Control)this.isAdjBgrChk);
            this.gb11.Location = new Point(258, 46);
            this.gb11.Name = "gb11";
            this.gb11.Size = new Size(240, 92);
            this.gb11.TabIndex = 3;
            this.gb11.TabStop = false;
            this.gb11.Text = "Stab 1";

            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new Point(20, 20);
            this.label10.Name = "label10";
            this.label10.Size = new Size(70, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Stab stoßend";

            // adjLstCb
            this.adjLstCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.adjLstCb.Location = new Point(20, 39);
            this.adjLstCb.Name = "adjLstCb";
            this.adjLstCb.Size = new Size(206, 21);
            this.adjLstCb.TabIndex = 1;

            // isAdjBgrChk
            this.isAdjBgrChk.AutoSize = true;
            this.isAdjBgrChk.Location = new Point(20, 66);
            this.isAdjBgrChk.Name = "isAdjBgrChk";
            this.isAdjBgrChk.Size = new Size(78, 17);
            this.isAdjBgrChk.TabIndex = 2;
            this.isAdjBgrChk.Text = "Baugruppe";
            this.isAdjBgrChk.UseVisualStyleBackColor = true;

            // gb13
            this.gb13.Controls.Add((Control)this.sfErrorMsg);
            this.gb13.Controls.Add((Control)this.pictureBox8);
            this.gb13.Controls.Add((Control)this.pictureBox9);
            this.gb13.Controls.Add((Control)this.pictureBox5);
            this.gb13.Controls.Add((Control)this.pictureBox6);
            this.gb13.Controls.Add((Control)this.pictureBox7);
            this.gb13.Controls.Add((Control)this.pictureBox4);
            this.gb13.Controls.Add((Control)this.pictureBox3);
            this.gb13.Controls.Add((Control)this.pictureBox2);
            this.gb13.Controls.Add((Control)this.label13);
            this.gb13.Controls.Add((Control)this.dist0Tb);
            this.gb13.Controls.Add((Control)this.mode0Cb);
            this.gb13.Controls.Add((Control)this.notch0Cb);
            this.gb13.Controls.Add((Control)this.nRadio);
            this.gb13.Controls.Add((Control)this.g2Radio);
            this.gb13.Controls.Add((Control)this.zRadio);
            this.gb13.Controls.Add((Control)this.gRadio);
            this.gb13.Controls.Add((Control)this.s2Radio);
            this.gb13.Controls.Add((Control)this.sRadio);
            this.gb13.Controls.Add((Control)this._0Radio);
            this.gb13.Controls.Add((Control)this._1Radio);
            this.gb13.Controls.Add((Control)this.xRadio);
            this.gb13.Location = new Point(258, 144);
            this.gb13.Name = "gb13";
            this.gb13.Size = new Size(240, 347);
            this.gb13.TabIndex = 6;
            this.gb13.TabStop = false;
            this.gb13.Text = "Zuschnitt";

            // sfErrorMsg
            this.sfErrorMsg.AutoSize = true;
            this.sfErrorMsg.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.sfErrorMsg.Location = new Point(2, 233);
            this.sfErrorMsg.Name = "sfErrorMsg";
            this.sfErrorMsg.Size = new Size(32, 26);
            this.sfErrorMsg.TabIndex = 9;

            // pictureBox8
            this.pictureBox8.BackgroundImage = SolriNia.Properties.Resources.img_G2;
            this.pictureBox8.Location = new Point(193, 181);
            this.pictureBox8.Margin = new Padding(3, 1, 3, 3);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new Size(32, 20);
            this.pictureBox8.TabIndex = 25;
            this.pictureBox8.TabStop = false;

            // pictureBox9
            this.pictureBox9.BackgroundImage = SolriNia.Properties.Resources.img_S2;
            this.pictureBox9.Location = new Point(193, 158);
            this.pictureBox9.Margin = new Padding(3, 1, 3, 3);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new Size(32, 20);
            this.pictureBox9.TabIndex = 24;
            this.pictureBox9.TabStop = false;

            // pictureBox5
            this.pictureBox5.BackgroundImage = SolriNia.Properties.Resources.img_G;
            this.pictureBox5.Location = new Point(193, 135);
            this.pictureBox5.Margin = new Padding(3, 1, 3, 3);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(32, 20);
            this.pictureBox5.TabIndex = 23;
            this.pictureBox5.TabStop = false;

            // pictureBox6
            this.pictureBox6.BackgroundImage = SolriNia.Properties.Resources.img_1;
            this.pictureBox6.Location = new Point(193, 112);
            this.pictureBox6.Margin = new Padding(3, 1, 3, 3);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Size(32, 20);
            this.pictureBox6.TabIndex = 22;
            this.pictureBox6.TabStop = false;

            // pictureBox7
            this.pictureBox7.BackgroundImage = SolriNia.Properties.Resources.img_0;
            this.pictureBox7.Location = new Point(193, 89);
            this.pictureBox7.Margin = new Padding(3, 1, 3, 3);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new Size(32, 20);
            this.pictureBox7.TabIndex = 21;
            this.pictureBox7.TabStop = false;

            // pictureBox4
            this.pictureBox4.BackgroundImage = SolriNia.Properties.Resources.img_X;
            this.pictureBox4.Location = new Point(193, 66);
            this.pictureBox4.Margin = new Padding(3, 1, 3, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(32, 20);
            this.pictureBox4.TabIndex = 20;
            this.pictureBox4.TabStop = false;

            // pictureBox3
            this.pictureBox3.BackgroundImage = SolriNia.Properties.Resources.img_S;
            this.pictureBox3.Location = new Point(193, 43);
            this.pictureBox3.Margin = new Padding(3, 1, 3, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(32, 20);
            this.pictureBox3.TabIndex = 19;
            this.pictureBox3.TabStop = false;

            // pictureBox2
            this.pictureBox2.BackgroundImage = SolriNia.Properties.Resources.img_Z;
            this.pictureBox2.Location = new Point(193, 20);
            this.pictureBox2.Margin = new Padding(3, 1, 3, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(32, 20);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;

            // label13
            this.label13.AutoSize = true;
            this.label13.Location = new Point(6, 262);
            this.label13.Name = "label13";
            this.label13.Size = new Size(46, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Abstand";

            // dist0Tb
            this.dist0Tb.Location = new Point(112, 262);
            this.dist0Tb.Name = "dist0Tb";
            this.dist0Tb.Size = new Size(100, 20);
            this.dist0Tb.TabIndex = 11;

            // mode0Cb
            this.mode0Cb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mode0Cb.Location = new Point(112, 288);
            this.mode0Cb.Name = "mode0Cb";
            this.mode0Cb.Size = new Size(100, 21);
            this.mode0Cb.TabIndex = 12;

            // notch0Cb
            this.notch0Cb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.notch0Cb.Location = new Point(112, 315);
            this.notch0Cb.Name = "notch0Cb";
            this.notch0Cb.Size = new Size(100, 21);
            this.notch0Cb.TabIndex = 13;

            // nRadio
            this.nRadio.AutoSize = true;
            this.nRadio.Location = new Point(21, 204);
            this.nRadio.Name = "nRadio";
            this.nRadio.Size = new Size(46, 17);
            this.nRadio.TabIndex = 8;
            this.nRadio.Text = "Kein";

            // g2Radio
            this.g2Radio.AutoSize = true;
            this.g2Radio.Location = new Point(21, 181);
            this.g2Radio.Name = "g2Radio";
            this.g2Radio.Size = new Size(95, 17);
            this.g2Radio.TabIndex = 7;
            this.g2Radio.Text = "Gehrungsstoss";

            // zRadio
            this.zRadio.AutoSize = true;
            this.zRadio.Location = new Point(21, 20);
            this.zRadio.Name = "zRadio";
            this.zRadio.Size = new Size(90, 17);
            this.zRadio.TabIndex = 0;
            this.zRadio.Text = "Stoss profiliert";

            // gRadio
            this.gRadio.AutoSize = true;
            this.gRadio.Location = new Point(21, 135);
            this.gRadio.Name = "gRadio";
            this.gRadio.Size = new Size(66, 17);
            this.gRadio.TabIndex = 5;
            this.gRadio.Text = "Gehrung";

            // s2Radio
            this.s2Radio.AutoSize = true;
            this.s2Radio.Location = new Point(21, 158);
            this.s2Radio.Name = "s2Radio";
            this.s2Radio.Size = new Size(59, 17);
            this.s2Radio.TabIndex = 6;
            this.s2Radio.Text = "Schräg";

            // sRadio
            this.sRadio.AutoSize = true;
            this.sRadio.Location = new Point(21, 43);
            this.sRadio.Name = "sRadio";
            this.sRadio.Size = new Size(128, 17);
            this.sRadio.TabIndex = 1;
            this.sRadio.Text = "Durchlaufend profiliert";

            // _0Radio
            this._0Radio.AutoSize = true;
            this._0Radio.Location = new Point(21, 89);
            this._0Radio.Name = "_0Radio";
            this._0Radio.Size = new Size(74, 17);
            this._0Radio.TabIndex = 3;
            this._0Radio.Text = "Stoss glatt";

            // _1Radio
            this._1Radio.AutoSize = true;
            this._1Radio.Location = new Point(21, 112);
            this._1Radio.Name = "_1Radio";
            this._1Radio.Size = new Size(112, 17);
            this._1Radio.TabIndex = 4;
            this._1Radio.Text = "Durchlaufend glatt";

            // xRadio
            this.xRadio.AutoSize = true;
            this.xRadio.Location = new Point(21, 66);
            this.xRadio.Name = "xRadio";
            this.xRadio.Size = new Size(129, 17);
            this.xRadio.TabIndex = 2;
            this.xRadio.Text = "Durchlaufend geklinkt";

            // gb12
            this.gb12.Controls.Add((Control)this.cutLstLb);
            this.gb12.Location = new Point(6, 144);
            this.gb12.Name = "gb12";
            this.gb12.Size = new Size(240, 151);
            this.gb12.TabIndex = 4;
            this.gb12.TabStop = false;
            this.gb12.Text = "Klasse";

            // cutLstLb
            this.cutLstLb.Location = new Point(20, 19);
            this.cutLstLb.Name = "cutLstLb";
            this.cutLstLb.SelectionMode = SelectionMode.MultiExtended;
            this.cutLstLb.Size = new Size(206, 121);
            this.cutLstLb.TabIndex = 0;

            // gb14
            this.gb14.Controls.Add((Control)this.ktErrorMsg);
            this.gb14.Controls.Add((Control)this.wChk);
            this.gb14.Controls.Add((Control)this.lbl18);
            this.gb14.Controls.Add((Control)this.dist1Tb);
            this.gb14.Controls.Add((Control)this.mode1Cb);
            this.gb14.Controls.Add((Control)this.notch1Cb);
            this.gb14.Location = new Point(6, 335);
            this.gb14.Name = "gb14";
            this.gb14.Size = new Size(240, 156);
            this.gb14.TabIndex = 5;
            this.gb14.TabStop = false;

            // ktErrorMsg
            this.ktErrorMsg.AutoSize = true;
            this.ktErrorMsg.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ktErrorMsg.Location = new Point(14, 42);
            this.ktErrorMsg.Name = "ktErrorMsg";
            this.ktErrorMsg.Size = new Size(32, 26);
            this.ktErrorMsg.TabIndex = 1;

            // wChk
            this.wChk.AutoSize = true;
            this.wChk.Location = new Point(20, 20);
            this.wChk.Name = "wChk";
            this.wChk.Size = new Size(92, 17);
            this.wChk.TabIndex = 0;
            this.wChk.Text = "Wechselseitig";
            this.wChk.UseVisualStyleBackColor = true;

            // lbl18
            this.lbl18.AutoSize = true;
            this.lbl18.Location = new Point(20, 71);
            this.lbl18.Name = "lbl18";
            this.lbl18.Size = new Size(46, 13);
            this.lbl18.TabIndex = 2;
            this.lbl18.Text = "Abstand";

            // dist1Tb
            this.dist1Tb.Location = new Point(126, 71);
            this.dist1Tb.Name = "dist1Tb";
            this.dist1Tb.Size = new Size(100, 20);
            this.dist1Tb.TabIndex = 3;

            // mode1Cb
            this.mode1Cb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mode1Cb.Location = new Point(126, 97);
            this.mode1Cb.Name = "mode1Cb";
            this.mode1Cb.Size = new Size(100, 21);
            this.mode1Cb.TabIndex = 4;

            // notch1Cb
            this.notch1Cb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.notch1Cb.Location = new Point(126, 124);
            this.notch1Cb.Name = "notch1Cb";
            this.notch1Cb.Size = new Size(100, 21);
            this.notch1Cb.TabIndex = 5;

            // rasterTab
            this.rasterTab.Controls.Add((Control)this.gb15);
            this.rasterTab.Location = new Point(4, 22);
            this.rasterTab.Name = "rasterTab";
            this.rasterTab.Padding = new Padding(3);
            this.rasterTab.Size = new Size(580, 555);
            this.rasterTab.TabIndex = 4;
            this.rasterTab.Text = "Baugruppen";
            this.rasterTab.UseVisualStyleBackColor = true;

            // gb15
            this.gb15.Controls.Add((Control)this.rstLstLbl);
            this.gb15.Controls.Add((Control)this.barLstLbl);
            this.gb15.Controls.Add((Control)this.barImgDp);
            this.gb15.Controls.Add((Control)this.rstImgDp);
            this.gb15.Controls.Add((Control)this.rstLb);
            this.gb15.Controls.Add((Control)this.errMsg);
            this.gb15.Controls.Add((Control)this.barLstLb);
            this.gb15.Location = new Point(6, 6);
            this.gb15.Name = "gb15";
            this.gb15.Size = new Size(506, 526);
            this.gb15.TabIndex = 1;
            this.gb15.TabStop = false;
            this.gb15.Text = "Anordnung anwenden";

            // rstLstLbl
            this.rstLstLbl.AutoSize = true;
            this.rstLstLbl.Location = new Point(13, 192);
            this.rstLstLbl.Name = "rstLstLbl";
            this.rstLstLbl.Size = new Size(71, 13);
            this.rstLstLbl.TabIndex = 6;
            this.rstLstLbl.Text = "Anordnungen";

            // barLstLbl
            this.barLstLbl.AutoSize = true;
            this.barLstLbl.Location = new Point(13, 19);
            this.barLstLbl.Name = "barLstLbl";
            this.barLstLbl.Size = new Size(80, 13);
            this.barLstLbl.TabIndex = 5;
            this.barLstLbl.Text = "Stabbaugruppe";

            // barImgDp
            this.barImgDp.BackColor = SystemColors.Control;
            this.barImgDp.Cursor = Cursors.Default;
            this.barImgDp.Location = new Point(325, 369);
            this.barImgDp.Name = "barImgDp";
            this.barImgDp.Size = new Size(162, 147);
            this.barImgDp.TabIndex = 4;
            this.barImgDp.TabStop = false;

            // rstImgDp
            this.rstImgDp.BackColor = SystemColors.Control;
            this.rstImgDp.Cursor = Cursors.Default;
            this.rstImgDp.Location = new Point(16, 369);
            this.rstImgDp.Name = "rstImgDp";
            this.rstImgDp.Size = new Size(303, 147);
            this.rstImgDp.TabIndex = 3;
            this.rstImgDp.TabStop = false;

            // rstLb
            this.rstLb.ContextMenuStrip = this.contextMnu;
            this.rstLb.FormattingEnabled = true;
            this.rstLb.Location = new Point(16, 213);
            this.rstLb.Name = "rstLb";
            this.rstLb.Size = new Size(471, 147);
            this.rstLb.TabIndex = 2;

            // contextMnu
            this.contextMnu.Items.AddRange(new ToolStripItem[] {
            this.addContextMnu,
            this.remContextMnu,
            this.editContextMnu});
            this.contextMnu.Name = "contextMnu";
            this.contextMnu.Size = new Size(123, 70);
            this.contextMnu.Opening += new CancelEventHandler(this.contextMnu_Opening);

            // addContextMnu
            this.addContextMnu.Name = "addContextMnu";
            this.addContextMnu.ShortcutKeys = Keys.Insert;
            this.addContextMnu.ShowShortcutKeys = false;
            this.addContextMnu.Size = new Size(122, 22);
            this.addContextMnu.Text = "Hinzu";

            // remContextMnu
            this.remContextMnu.Name = "remContextMnu";
            this.remContextMnu.ShortcutKeys = Keys.Delete;
            this.remContextMnu.ShowShortcutKeys = false;
            this.remContextMnu.Size = new Size(122, 22);
            this.remContextMnu.Text = "Entf";

            // editContextMnu
            this.editContextMnu.Name = "editContextMnu";
            this.editContextMnu.Size = new Size(122, 22);
            this.editContextMnu.Text = "Ändern...";

            // errMsg
            this.errMsg.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.errMsg.Location = new Point(16, 185);
            this.errMsg.Name = "errMsg";
            this.errMsg.Size = new Size(471, 26);
            this.errMsg.TabIndex = 1;

            // barLstLb
            this.barLstLb.FormattingEnabled = true;
            this.barLstLb.Location = new Point(16, 37);
            this.barLstLb.Name = "barLstLb";
            this.barLstLb.Size = new Size(471, 147);
            this.barLstLb.TabIndex = 0;

            // panelTab
            this.panelTab.Controls.Add((Control)this.gb16);
            this.panelTab.Controls.Add((Control)this.panLabelLbl);
            this.panelTab.Location = new Point(4, 22);
            this.panelTab.Name = "panelTab";
            this.panelTab.Padding = new Padding(3);
            this.panelTab.Size = new Size(580, 555);
            this.panelTab.TabIndex = 5;
            this.panelTab.Text = "Füllungen";
            this.panelTab.UseVisualStyleBackColor = true;

            // gb16
            this.gb16.Controls.Add((Control)this.fillBtn3);
            this.gb16.Controls.Add((Control)this.resetBtn3);
            this.gb16.Controls.Add((Control)this.panImgDp);
            this.gb16.Controls.Add((Control)this.panelLabelLbl);
            this.gb16.Controls.Add((Control)this.cposLb);
            this.gb16.Controls.Add((Control)this.isPanelChk);
            this.gb16.Controls.Add((Control)this.panEditBtn);
            this.gb16.Location = new Point(6, 8);
            this.gb16.Name = "gb16";
            this.gb16.Size = new Size(510, 349);
            this.gb16.TabIndex = 4;
            this.gb16.TabStop = false;
            this.gb16.Text = "Füllung";

            // fillBtn3
            this.fillBtn3.Location = new Point(6, 312);
            this.fillBtn3.Name = "fillBtn3";
            this.fillBtn3.Size = new Size(100, 23);
            this.fillBtn3.TabIndex = 19;
            this.fillBtn3.Text = "Auffuellen";

            // resetBtn3
            this.resetBtn3.Location = new Point(112, 312);
            this.resetBtn3.Name = "resetBtn3";
            this.resetBtn3.Size = new Size(100, 23);
            this.resetBtn3.TabIndex = 20;
            this.resetBtn3.Text = "Alle rueckseten";

            // panImgDp
            this.panImgDp.BackColor = SystemColors.Control;
            this.panImgDp.Cursor = Cursors.Default;
            this.panImgDp.Location = new Point(6, 164);
            this.panImgDp.Name = "panImgDp";
            this.panImgDp.Size = new Size(369, 142);
            this.panImgDp.TabIndex = 0;
            this.panImgDp.TabStop = false;
            this.panImgDp.Text = "XXX";

            // panelLabelLbl
            this.panelLabelLbl.AutoSize = true;
            this.panelLabelLbl.Location = new Point(42, 138);
            this.panelLabelLbl.Name = "panelLabelLbl";
            this.panelLabelLbl.Size = new Size(71, 13);
            this.panelLabelLbl.TabIndex = 7;
            this.panelLabelLbl.Text = "Anordnungen";

            // cposLb
            this.cposLb.Location = new Point(6, 19);
            this.cposLb.Name = "cposLb";
            this.cposLb.Size = new Size(498, 108);
            this.cposLb.TabIndex = 0;

            // isPanelChk
            this.isPanelChk.AutoSize = true;
            this.isPanelChk.Location = new Point(6, 137);
            this.isPanelChk.Name = "isPanelChk";
            this.isPanelChk.Size = new Size(15, 14);
            this.isPanelChk.TabIndex = 0;
            this.isPanelChk.UseVisualStyleBackColor = true;

            // panEditBtn
            this.panEditBtn.Location = new Point(339, 133);
            this.panEditBtn.Name = "panEditBtn";
            this.panEditBtn.Size = new Size(36, 23);
            this.panEditBtn.TabIndex = 2;
            this.panEditBtn.Text = "...";

            // panLabelLbl
            this.panLabelLbl.AutoSize = true;
            this.panLabelLbl.Location = new Point(138, 135);
            this.panLabelLbl.Name = "panLabelLbl";
            this.panLabelLbl.Size = new Size(29, 13);
            this.panLabelLbl.TabIndex = 1;
            this.panLabelLbl.Text = "label";

            // ElemPlusDlg_Elevation
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1092, 642);
            this.Controls.Add((Control)this.btn_elem_plus);
            this.Controls.Add((Control)this.dp_img);
            this.Controls.Add((Control)this.TabCtrl);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(805, 594);
            this.Name = "ElemPlusDlg_Elevation";
            this.Text = "Element";
            this.Controls.SetChildIndex((Control)this.TabCtrl, 0);
            this.Controls.SetChildIndex((Control)this.dp_img, 0);
            this.Controls.SetChildIndex((Control)this.btn_elem_plus, 0);
            this.Controls.SetChildIndex((Control)this.panel4, 0);
            this.panel4.ResumeLayout(false);
            ((ISupportInitialize)(this.dp_img)).EndInit();
            this.frameTab.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            ((ISupportInitialize)(this.imgBarDp)).EndInit();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            ((ISupportInitialize)(this.dp_img_okt1)).EndInit();
            this.TabCtrl.ResumeLayout(false);
            this.barTab.ResumeLayout(false);
            this.gb5.ResumeLayout(false);
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            ((ISupportInitialize)(this.imgBarDp2)).EndInit();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.joinTab.ResumeLayout(false);
            this.gb9.ResumeLayout(false);
            this.gb10.ResumeLayout(false);
            this.gb10.PerformLayout();
            this.gb11.ResumeLayout(false);
            this.gb11.PerformLayout();
            this.gb13.ResumeLayout(false);
            this.gb13.PerformLayout();
            ((ISupportInitialize)(this.pictureBox8)).EndInit();
            ((ISupportInitialize)(this.pictureBox9)).EndInit();
            ((ISupportInitialize)(this.pictureBox5)).EndInit();
            ((ISupportInitialize)(this.pictureBox6)).EndInit();
            ((ISupportInitialize)(this.pictureBox7)).EndInit();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gb12.ResumeLayout(false);
            this.gb14.ResumeLayout(false);
            this.gb14.PerformLayout();
            this.rasterTab.ResumeLayout(false);
            this.gb15.ResumeLayout(false);
            this.gb15.PerformLayout();
            ((ISupportInitialize)(this.barImgDp)).EndInit();
            ((ISupportInitialize)(this.rstImgDp)).EndInit();
            this.contextMnu.ResumeLayout(false);
            this.panelTab.ResumeLayout(false);
            this.panelTab.PerformLayout();
            this.gb16.ResumeLayout(false);
            this.gb16.PerformLayout();
            ((ISupportInitialize)(this.panImgDp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
