using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    partial class BarWorkshopFilesDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbl_pattern;
        private System.Windows.Forms.ListBox lb_files;
        private System.Windows.Forms.Button btn_cancel2;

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

        private void InitializeComponent()
        {
            this.lbl_pattern = new System.Windows.Forms.Label();
            this.lb_files = new System.Windows.Forms.ListBox();
            this.btn_cancel2 = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(187, 8);
            this.panel4.Visible = false;
            // 
            // lbl_pattern
            // 
            this.lbl_pattern.AutoSize = true;
            this.lbl_pattern.Location = new System.Drawing.Point(12, 9);
            this.lbl_pattern.Name = "lbl_pattern";
            this.lbl_pattern.Size = new System.Drawing.Size(56, 13);
            this.lbl_pattern.TabIndex = 1;
            this.lbl_pattern.Text = "lbl_pattern";
            // 
            // lb_files
            // 
            this.lb_files.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_files.FormattingEnabled = true;
            this.lb_files.Location = new System.Drawing.Point(15, 35);
            this.lb_files.Name = "lb_files";
            this.lb_files.Size = new System.Drawing.Size(395, 238);
            this.lb_files.TabIndex = 2;
            // 
            // btn_cancel2
            // 
            this.btn_cancel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel2.Location = new System.Drawing.Point(177, 281);
            this.btn_cancel2.Name = "btn_cancel2";
            this.btn_cancel2.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel2.TabIndex = 0;
            this.btn_cancel2.Text = "Abbrechen";
            this.btn_cancel2.UseVisualStyleBackColor = true;
            this.btn_cancel2.Click += new System.EventHandler(this.btn_cancel2_Click);
            // 
            // AthBarWorkshopFilesDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(429, 319);
            this.Controls.Add(this.lbl_pattern);
            this.Controls.Add(this.btn_cancel2);
            this.Controls.Add(this.lb_files);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MinimumSize = new System.Drawing.Size(435, 345);
            this.Name = "AthBarWorkshopFilesDlg";
            this.Controls.SetChildIndex(this.lb_files, 0);
            this.Controls.SetChildIndex(this.btn_cancel2, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.lbl_pattern, 0);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

            
        } // end InitializeComponent 
    } // END CLASS BarWorkshopFilesDlg
} // END NAMESPACE SolriNia.Dialoge
