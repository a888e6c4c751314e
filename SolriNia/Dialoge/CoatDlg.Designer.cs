#region

using System;
using System.Drawing;
using System.Windows.Forms;
using SolriNia.Controls;

#endregion

namespace SolriNia.Dialoge
{
    partial class CoatDlg
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolriNia.Dialoge.CoatDlg));
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_main = new System.Windows.Forms.TabPage();
            this.athFlowLayoutForPopup1 = new SolriNia.Controls.CplFlowLayoutForPopup();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.lbl_tot = new System.Windows.Forms.Label();
            this.lbl_len = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.athModalPopup_Check1 = new SolriNia.Controls.CplModalPopup_Check();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.tb_tot_label = new SolriNia.Controls.CplLabelTextBox();
            this.lbl6 = new System.Windows.Forms.Label();
            this.chk_is_tot = new System.Windows.Forms.CheckBox();
            this.btn_tot_label_edit = new System.Windows.Forms.Button();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.tb_len_label = new SolriNia.Controls.CplLabelTextBox();
            this.lbl5 = new System.Windows.Forms.Label();
            this.btn_len_label_edit = new System.Windows.Forms.Button();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.tb_label = new SolriNia.Controls.CplLabelTextBox();
            this.lbl4 = new System.Windows.Forms.Label();
            this.chk_is_label = new System.Windows.Forms.CheckBox();
            this.btn_label_edit = new SolriNia.Controls.CplLabelEditButton();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl_htxt = new System.Windows.Forms.Label();
            this.tb_scale = new SolriNia.Controls.cplTextBox();
            this.chk_is_scale = new System.Windows.Forms.CheckBox();
            this.cb_country = new SolriNia.Controls.CplCountryComboBox();
            this.athModalPopup_Check2 = new SolriNia.Controls.CplModalPopup_Check();
            this.btn_layer = new SolriNia.Controls.CplLayerButton();
            this.lbl7 = new System.Windows.Forms.Label();
            this.tb_off = new SolriNia.Controls.cplTextBox();
            this.tab_admin = new System.Windows.Forms.TabPage();
            this.btn_preset_rem = new System.Windows.Forms.Button();
            this.btn_reset = new System.Windows.Forms.Button();
            this.btn_preset = new System.Windows.Forms.Button();
            this.dp_img = new SolriNia.Controls.CplDisplayImage();
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_main.SuspendLayout();
            this.athFlowLayoutForPopup1.SuspendLayout();
            this.gb1.SuspendLayout();
            this.athModalPopup_Check1.InternalGroupBox.SuspendLayout();
            this.athModalPopup_Check1.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb2.SuspendLayout();
            this.athModalPopup_Check2.InternalGroupBox.SuspendLayout();
            this.athModalPopup_Check2.SuspendLayout();
            this.tab_admin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(490, 633);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.TabCtrl.Controls.Add(this.tab_main);
            this.TabCtrl.Controls.Add(this.tab_admin);
            this.TabCtrl.Location = new System.Drawing.Point(373, 12);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(349, 615);
            this.TabCtrl.TabIndex = 1;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // tab_main
            // 
            this.tab_main.Controls.Add(this.athFlowLayoutForPopup1);
            this.tab_main.Location = new System.Drawing.Point(4, 22);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new System.Windows.Forms.Padding(3);
            this.tab_main.Size = new System.Drawing.Size(341, 589);
            this.tab_main.TabIndex = 0;
            this.tab_main.Text = "Beschichtung";
            this.tab_main.UseVisualStyleBackColor = true;
            // 
            // athFlowLayoutForPopup1
            // 
            this.athFlowLayoutForPopup1.Controls.Add(this.gb1);
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check1);
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check2);
            this.athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.athFlowLayoutForPopup1.Location = new System.Drawing.Point(6, 10);
            this.athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
            this.athFlowLayoutForPopup1.Size = new System.Drawing.Size(331, 573);
            this.athFlowLayoutForPopup1.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.lbl_tot);
            this.gb1.Controls.Add(this.lbl_len);
            this.gb1.Controls.Add(this.lbl2);
            this.gb1.Controls.Add(this.lbl1);
            this.gb1.Location = new System.Drawing.Point(3, 3);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(320, 77);
            this.gb1.TabIndex = 0;
            this.gb1.TabStop = false;
            this.gb1.Text = "Abwicklung";
            // 
            // lbl_tot
            // 
            this.lbl_tot.AutoSize = true;
            this.lbl_tot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tot.Location = new System.Drawing.Point(217, 47);
            this.lbl_tot.Name = "lbl_tot";
            this.lbl_tot.Size = new System.Drawing.Size(31, 13);
            this.lbl_tot.TabIndex = 11;
            this.lbl_tot.Tag = "";
            this.lbl_tot.Text = "YYY";
            // 
            // lbl_len
            // 
            this.lbl_len.AutoSize = true;
            this.lbl_len.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_len.Location = new System.Drawing.Point(217, 21);
            this.lbl_len.Name = "lbl_len";
            this.lbl_len.Size = new System.Drawing.Size(31, 13);
            this.lbl_len.TabIndex = 10;
            this.lbl_len.Tag = "";
            this.lbl_len.Text = "XXX";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(16, 47);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(114, 13);
            this.lbl2.TabIndex = 8;
            this.lbl2.Tag = "";
            this.lbl2.Text = "Abwicklung umlaufend";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(16, 21);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(107, 13);
            this.lbl1.TabIndex = 6;
            this.lbl1.Tag = "";
            this.lbl1.Text = "Abwicklung selektiert";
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
            this.athModalPopup_Check1.InternalButton.Size = new System.Drawing.Size(297, 23);
            this.athModalPopup_Check1.InternalButton.TabIndex = 0;
            this.athModalPopup_Check1.InternalButton.Tag = "btn_txt";
            this.athModalPopup_Check1.InternalButton.Text = "Beschichtungslinie";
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
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.gb4);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.gb3);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.gb2);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl3);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_htxt);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.tb_scale);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.chk_is_scale);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.cb_country);
            this.athModalPopup_Check1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup_Check1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup_Check1.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup_Check1.InternalGroupBox.Size = new System.Drawing.Size(318, 406);
            this.athModalPopup_Check1.InternalGroupBox.TabIndex = 1;
            this.athModalPopup_Check1.InternalGroupBox.TabStop = false;
            this.athModalPopup_Check1.InternalGroupBox.Tag = "gb_txt";
            this.athModalPopup_Check1.InternalGroupBox.Text = "Text";
            this.athModalPopup_Check1.InternalGroupBox.Visible = false;
            this.athModalPopup_Check1.Location = new System.Drawing.Point(3, 86);
            this.athModalPopup_Check1.Name = "athModalPopup_Check1";
            this.athModalPopup_Check1.Size = new System.Drawing.Size(328, 435);
            this.athModalPopup_Check1.TabIndex = 1;
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.tb_tot_label);
            this.gb4.Controls.Add(this.lbl6);
            this.gb4.Controls.Add(this.chk_is_tot);
            this.gb4.Controls.Add(this.btn_tot_label_edit);
            this.gb4.Location = new System.Drawing.Point(16, 299);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(291, 99);
            this.gb4.TabIndex = 17;
            this.gb4.TabStop = false;
            this.gb4.Text = "Abwicklung umlaufend";
            // 
            // tb_tot_label
            // 
            this.tb_tot_label.Location = new System.Drawing.Point(16, 69);
            this.tb_tot_label.Name = "tb_tot_label";
            this.tb_tot_label.Size = new System.Drawing.Size(262, 20);
            this.tb_tot_label.TabIndex = 16;
            this.tb_tot_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_tot_label_Validating);
            // 
            // lbl6
            // 
            this.lbl6.AutoSize = true;
            this.lbl6.Location = new System.Drawing.Point(13, 45);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(69, 13);
            this.lbl6.TabIndex = 15;
            this.lbl6.Tag = "";
            this.lbl6.Text = "Bezeichnung";
            // 
            // chk_is_tot
            // 
            this.chk_is_tot.AutoSize = true;
            this.chk_is_tot.Location = new System.Drawing.Point(16, 24);
            this.chk_is_tot.Name = "chk_is_tot";
            this.chk_is_tot.Size = new System.Drawing.Size(15, 14);
            this.chk_is_tot.TabIndex = 7;
            this.chk_is_tot.Tag = "";
            this.chk_is_tot.UseVisualStyleBackColor = true;
            this.chk_is_tot.CheckedChanged += new System.EventHandler(this.chk_is_tot_CheckedChanged);
            // 
            // btn_tot_label_edit
            // 
            this.btn_tot_label_edit.Location = new System.Drawing.Point(242, 40);
            this.btn_tot_label_edit.Name = "btn_tot_label_edit";
            this.btn_tot_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_tot_label_edit.TabIndex = 2;
            this.btn_tot_label_edit.Text = "...";
            this.btn_tot_label_edit.UseVisualStyleBackColor = true;
            this.btn_tot_label_edit.Click += new System.EventHandler(this.btn_tot_label_edit_Click);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.tb_len_label);
            this.gb3.Controls.Add(this.lbl5);
            this.gb3.Controls.Add(this.btn_len_label_edit);
            this.gb3.Location = new System.Drawing.Point(16, 212);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(291, 81);
            this.gb3.TabIndex = 16;
            this.gb3.TabStop = false;
            this.gb3.Text = "Abwicklung selektiert";
            // 
            // tb_len_label
            // 
            this.tb_len_label.Location = new System.Drawing.Point(16, 48);
            this.tb_len_label.Name = "tb_len_label";
            this.tb_len_label.Size = new System.Drawing.Size(262, 20);
            this.tb_len_label.TabIndex = 16;
            this.tb_len_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_len_label_Validating);
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(13, 24);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(69, 13);
            this.lbl5.TabIndex = 15;
            this.lbl5.Tag = "";
            this.lbl5.Text = "Bezeichnung";
            // 
            // btn_len_label_edit
            // 
            this.btn_len_label_edit.Location = new System.Drawing.Point(242, 19);
            this.btn_len_label_edit.Name = "btn_len_label_edit";
            this.btn_len_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_len_label_edit.TabIndex = 2;
            this.btn_len_label_edit.Text = "...";
            this.btn_len_label_edit.UseVisualStyleBackColor = true;
            this.btn_len_label_edit.Click += new System.EventHandler(this.btn_len_label_edit_Click);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.tb_label);
            this.gb2.Controls.Add(this.lbl4);
            this.gb2.Controls.Add(this.chk_is_label);
            this.gb2.Controls.Add(this.btn_label_edit);
            this.gb2.Location = new System.Drawing.Point(16, 107);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(291, 99);
            this.gb2.TabIndex = 15;
            this.gb2.TabStop = false;
            this.gb2.Text = "Titelzeile";
            // 
            // tb_label
            // 
            this.tb_label.Location = new System.Drawing.Point(16, 69);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new System.Drawing.Size(262, 20);
            this.tb_label.TabIndex = 16;
            this.tb_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_label_Validating);
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(13, 45);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(28, 13);
            this.lbl4.TabIndex = 15;
            this.lbl4.Tag = "";
            this.lbl4.Text = "Text";
            // 
            // chk_is_label
            // 
            this.chk_is_label.AutoSize = true;
            this.chk_is_label.Location = new System.Drawing.Point(16, 24);
            this.chk_is_label.Name = "chk_is_label";
            this.chk_is_label.Size = new System.Drawing.Size(15, 14);
            this.chk_is_label.TabIndex = 7;
            this.chk_is_label.Tag = "";
            this.chk_is_label.UseVisualStyleBackColor = true;
            this.chk_is_label.CheckedChanged += new System.EventHandler(this.chk_is_label_CheckedChanged);
            // 
            // btn_label_edit
            // 
            this.btn_label_edit.Location = new System.Drawing.Point(242, 40);
            this.btn_label_edit.Name = "btn_label_edit";
            this.btn_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_label_edit.TabIndex = 2;
            this.btn_label_edit.Text = "...";
            this.btn_label_edit.UseVisualStyleBackColor = true;
            this.btn_label_edit.Click += new System.EventHandler(this.btn_label_edit_Click);
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(13, 77);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(70, 13);
            this.lbl3.TabIndex = 14;
            this.lbl3.Tag = "";
            this.lbl3.Text = "Texthöhe eff.";
            // 
            // lbl_htxt
            // 
            this.lbl_htxt.AutoSize = true;
            this.lbl_htxt.Location = new System.Drawing.Point(124, 77);
            this.lbl_htxt.Name = "lbl_htxt";
            this.lbl_htxt.Size = new System.Drawing.Size(22, 13);
            this.lbl_htxt.TabIndex = 13;
            this.lbl_htxt.Tag = "";
            this.lbl_htxt.Text = "xxx";
            // 
            // tb_scale
            // 
            this.tb_scale.Location = new System.Drawing.Point(122, 50);
            this.tb_scale.Name = "tb_scale";
            this.tb_scale.Size = new System.Drawing.Size(86, 20);
            this.tb_scale.TabIndex = 12;
            this.tb_scale.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_scale.Validating += new System.ComponentModel.CancelEventHandler(this.tb_scale_Validating);
            // 
            // chk_is_scale
            // 
            this.chk_is_scale.AutoSize = true;
            this.chk_is_scale.Location = new System.Drawing.Point(16, 52);
            this.chk_is_scale.Name = "chk_is_scale";
            this.chk_is_scale.Size = new System.Drawing.Size(76, 17);
            this.chk_is_scale.TabIndex = 11;
            this.chk_is_scale.Tag = "";
            this.chk_is_scale.Text = "Skalierung";
            this.chk_is_scale.UseVisualStyleBackColor = true;
            this.chk_is_scale.CheckedChanged += new System.EventHandler(this.chk_is_scale_CheckedChanged);
            // 
            // cb_country
            // 
            this.cb_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_country.FormattingEnabled = true;
            this.cb_country.Location = new System.Drawing.Point(16, 23);
            this.cb_country.Name = "cb_country";
            this.cb_country.Size = new System.Drawing.Size(142, 21);
            this.cb_country.TabIndex = 10;
            this.cb_country.Tag = "";
            this.cb_country.SelectedIndexChanged += new System.EventHandler(this.cb_country_SelectedIndexChanged);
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
            this.athModalPopup_Check2.InternalButton.Size = new System.Drawing.Size(300, 23);
            this.athModalPopup_Check2.InternalButton.TabIndex = 0;
            this.athModalPopup_Check2.InternalButton.Tag = "btn_line";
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
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.btn_layer);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.lbl7);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.tb_off);
            this.athModalPopup_Check2.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup_Check2.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup_Check2.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup_Check2.InternalGroupBox.Size = new System.Drawing.Size(321, 76);
            this.athModalPopup_Check2.InternalGroupBox.TabIndex = 1;
            this.athModalPopup_Check2.InternalGroupBox.TabStop = false;
            this.athModalPopup_Check2.InternalGroupBox.Tag = "gb_create";
            this.athModalPopup_Check2.InternalGroupBox.Text = "Erzeugen";
            this.athModalPopup_Check2.InternalGroupBox.Visible = false;
            this.athModalPopup_Check2.Location = new System.Drawing.Point(337, 3);
            this.athModalPopup_Check2.Name = "athModalPopup_Check2";
            this.athModalPopup_Check2.Size = new System.Drawing.Size(325, 105);
            this.athModalPopup_Check2.TabIndex = 0;
            // 
            // btn_layer
            // 
            this.btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_layer.Image = global::SolriNia.Properties.Resources.layer_settings;
            this.btn_layer.Location = new System.Drawing.Point(264, 21);
            this.btn_layer.Margin = new System.Windows.Forms.Padding(1);
            this.btn_layer.Name = "btn_layer";
            this.btn_layer.Size = new System.Drawing.Size(40, 40);
            this.btn_layer.TabIndex = 17;
            this.btn_layer.Tag = "btn_layer";
            this.btn_layer.UseVisualStyleBackColor = true;
            this.btn_layer.Click += new System.EventHandler(this.btn_layer_Click);
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(17, 18);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(46, 13);
            this.lbl7.TabIndex = 16;
            this.lbl7.Tag = "";
            this.lbl7.Text = "Abstand";
            // 
            // tb_off
            // 
            this.tb_off.Location = new System.Drawing.Point(120, 14);
            this.tb_off.Name = "tb_off";
            this.tb_off.Size = new System.Drawing.Size(86, 20);
            this.tb_off.TabIndex = 15;
            this.tb_off.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_off.Validating += new System.ComponentModel.CancelEventHandler(this.tb_off_Validating);
            // 
            // tab_admin
            // 
            this.tab_admin.Controls.Add(this.btn_preset_rem);
            this.tab_admin.Controls.Add(this.btn_reset);
            this.tab_admin.Controls.Add(this.btn_preset);
            this.tab_admin.Location = new System.Drawing.Point(4, 22);
            this.tab_admin.Name = "tab_admin";
            this.tab_admin.Padding = new System.Windows.Forms.Padding(3);
            this.tab_admin.Size = new System.Drawing.Size(341, 589);
            this.tab_admin.TabIndex = 1;
            this.tab_admin.Text = "Verwaltung";
            this.tab_admin.UseVisualStyleBackColor = true;
            // 
            // btn_preset_rem
            // 
            this.btn_preset_rem.Location = new System.Drawing.Point(204, 283);
            this.btn_preset_rem.Name = "btn_preset_rem";
            this.btn_preset_rem.Size = new System.Drawing.Size(120, 23);
            this.btn_preset_rem.TabIndex = 1;
            this.btn_preset_rem.Tag = "";
            this.btn_preset_rem.Text = "Vorgabe entfernen";
            this.btn_preset_rem.UseVisualStyleBackColor = true;
            this.btn_preset_rem.Click += new System.EventHandler(this.btn_preset_rem_Click);
            // 
            // btn_reset
            // 
            this.btn_reset.Location = new System.Drawing.Point(204, 312);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.Size = new System.Drawing.Size(120, 23);
            this.btn_reset.TabIndex = 2;
            this.btn_reset.Tag = "";
            this.btn_reset.Text = "Reset";
            this.btn_reset.UseVisualStyleBackColor = true;
            this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
            // 
            // btn_preset
            // 
            this.btn_preset.Location = new System.Drawing.Point(204, 254);
            this.btn_preset.Name = "btn_preset";
            this.btn_preset.Size = new System.Drawing.Size(120, 23);
            this.btn_preset.TabIndex = 0;
            this.btn_preset.Tag = "";
            this.btn_preset.Text = "Als Vorgabe";
            this.btn_preset.UseVisualStyleBackColor = true;
            this.btn_preset.Click += new System.EventHandler(this.btn_preset_Click);
            // 
            // dp_img
            // 
            this.dp_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dp_img.BackColor = System.Drawing.SystemColors.Control;
            this.dp_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.dp_img.Location = new System.Drawing.Point(12, 34);
            this.dp_img.Name = "dp_img";
            this.dp_img.Size = new System.Drawing.Size(355, 593);
            this.dp_img.TabIndex = 2;
            this.dp_img.TabStop = false;
            // 
            // CoatDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(727, 665);
            this.Controls.Add(this.dp_img);
            this.Controls.Add(this.TabCtrl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(743, 701);
            this.Name = "AthCoatDlg";
            this.Text = "Beschichtungsumfang";
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.dp_img, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.tab_main.ResumeLayout(false);
            this.athFlowLayoutForPopup1.ResumeLayout(false);
            this.athFlowLayoutForPopup1.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.athModalPopup_Check1.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup_Check1.InternalGroupBox.PerformLayout();
            this.athModalPopup_Check1.ResumeLayout(false);
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.athModalPopup_Check2.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup_Check2.InternalGroupBox.PerformLayout();
            this.athModalPopup_Check2.ResumeLayout(false);
            this.tab_admin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
