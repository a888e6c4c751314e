using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    partial class St3dBarListDlg : CplForm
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(St3dBarListDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.radio_saw = new System.Windows.Forms.RadioButton();
            this.radio_baz = new System.Windows.Forms.RadioButton();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.chk_is_sheet = new System.Windows.Forms.CheckBox();
            this.lbl1 = new System.Windows.Forms.Label();
            this.lb_bt_lst = new System.Windows.Forms.ListBox();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(12, 375);
            this.panel4.Size = new System.Drawing.Size(289, 24);
            this.panel4.TabIndex = 0;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(106, 1);
            // 
            // btn_Help
            // 
            this.btn_Help.Location = new System.Drawing.Point(211, 1);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.gb3);
            this.gb1.Controls.Add(this.gb2);
            this.gb1.Controls.Add(this.lbl1);
            this.gb1.Controls.Add(this.lb_bt_lst);
            this.gb1.Location = new System.Drawing.Point(12, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(287, 352);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Auswerten";
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.radio_saw);
            this.gb3.Controls.Add(this.radio_baz);
            this.gb3.Location = new System.Drawing.Point(19, 285);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(250, 47);
            this.gb3.TabIndex = 3;
            this.gb3.TabStop = false;
            this.gb3.Text = "Maschinenauflage";
            // 
            // radio_saw
            // 
            this.radio_saw.AutoSize = true;
            this.radio_saw.Location = new System.Drawing.Point(147, 19);
            this.radio_saw.Name = "radio_saw";
            this.radio_saw.Size = new System.Drawing.Size(50, 17);
            this.radio_saw.TabIndex = 1;
            this.radio_saw.TabStop = true;
            this.radio_saw.Text = "Säge";
            this.radio_saw.UseVisualStyleBackColor = true;
            this.radio_saw.Click += new System.EventHandler(this.radio_saw_Click);
            // 
            // radio_baz
            // 
            this.radio_baz.AutoSize = true;
            this.radio_baz.Location = new System.Drawing.Point(16, 19);
            this.radio_baz.Name = "radio_baz";
            this.radio_baz.Size = new System.Drawing.Size(46, 17);
            this.radio_baz.TabIndex = 0;
            this.radio_baz.TabStop = true;
            this.radio_baz.Text = "BAZ";
            this.radio_baz.UseVisualStyleBackColor = true;
            this.radio_baz.Click += new System.EventHandler(this.radio_baz_Click);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.chk_is_sheet);
            this.gb2.Location = new System.Drawing.Point(19, 232);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(250, 47);
            this.gb2.TabIndex = 2;
            this.gb2.TabStop = false;
            this.gb2.Text = "Einbeziehen";
            // 
            // chk_is_sheet
            // 
            this.chk_is_sheet.AutoSize = true;
            this.chk_is_sheet.Location = new System.Drawing.Point(16, 19);
            this.chk_is_sheet.Name = "chk_is_sheet";
            this.chk_is_sheet.Size = new System.Drawing.Size(59, 17);
            this.chk_is_sheet.TabIndex = 2;
            this.chk_is_sheet.Text = "Bleche";
            this.chk_is_sheet.UseVisualStyleBackColor = true;
            this.chk_is_sheet.CheckedChanged += new System.EventHandler(this.chk_is_sheet_CheckedChanged);
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(16, 21);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(86, 13);
            this.lbl1.TabIndex = 1;
            this.lbl1.Text = "Zuschnittsklasse";
            // 
            // lb_bt_lst
            // 
            this.lb_bt_lst.FormattingEnabled = true;
            this.lb_bt_lst.Location = new System.Drawing.Point(19, 40);
            this.lb_bt_lst.Name = "lb_bt_lst";
            this.lb_bt_lst.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_bt_lst.Size = new System.Drawing.Size(250, 186);
            this.lb_bt_lst.TabIndex = 0;
            this.lb_bt_lst.SelectedIndexChanged += new System.EventHandler(this.lb_bt_lst_SelectedIndexChanged);
            // 
            // AthSt3dBarListDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(308, 407);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AthSt3dBarListDlg";
            this.Text = "Liste Stab";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.ResumeLayout(false);
            
        }

        #endregion

        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.ListBox lb_bt_lst;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.RadioButton radio_saw;
        private System.Windows.Forms.RadioButton radio_baz;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.CheckBox chk_is_sheet;

    }
}
