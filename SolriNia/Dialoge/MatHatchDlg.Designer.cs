namespace SolriNia.Dialoge
{
    partial class MatHatchDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatHatchDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.img_pb = new SolriNia.Controls.CplDisplayImage();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.h_rot_tb = new SolriNia.Controls.cplTextBox();
            this.h_scal_tb = new SolriNia.Controls.cplTextBox();
            this.h_pat_cb = new System.Windows.Forms.ComboBox();
            this.h_bez_lbl = new System.Windows.Forms.Label();
            this.mat_bez_lbl = new SolriNia.Controls.CplMatLongLabel();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_pb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(134, 249);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click_1);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.img_pb);
            this.gb1.Controls.Add(this.lbl3);
            this.gb1.Controls.Add(this.lbl4);
            this.gb1.Controls.Add(this.lbl5);
            this.gb1.Controls.Add(this.h_rot_tb);
            this.gb1.Controls.Add(this.h_scal_tb);
            this.gb1.Controls.Add(this.h_pat_cb);
            this.gb1.Controls.Add(this.h_bez_lbl);
            this.gb1.Location = new System.Drawing.Point(12, 47);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(352, 196);
            this.gb1.TabIndex = 2;
            this.gb1.TabStop = false;
            this.gb1.Text = "Schraffur";
            // 
            // img_pb
            // 
            this.img_pb.BackColor = System.Drawing.SystemColors.Control;
            this.img_pb.Cursor = System.Windows.Forms.Cursors.Default;
            this.img_pb.Location = new System.Drawing.Point(98, 99);
            this.img_pb.Name = "img_pb";
            this.img_pb.Size = new System.Drawing.Size(100, 85);
            this.img_pb.TabIndex = 7;
            this.img_pb.TabStop = false;
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(20, 23);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(39, 13);
            this.lbl3.TabIndex = 0;
            this.lbl3.Text = "Muster";
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(20, 50);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(40, 13);
            this.lbl4.TabIndex = 1;
            this.lbl4.Text = "Winkel";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(20, 76);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(57, 13);
            this.lbl5.TabIndex = 2;
            this.lbl5.Text = "Skalierung";
            // 
            // h_rot_tb
            // 
            this.h_rot_tb.Location = new System.Drawing.Point(98, 47);
            this.h_rot_tb.Name = "h_rot_tb";
            this.h_rot_tb.Size = new System.Drawing.Size(100, 20);
            this.h_rot_tb.TabIndex = 3;
            this.h_rot_tb.Validating += new System.ComponentModel.CancelEventHandler(this.h_rot_tb_Validating);
            // 
            // h_scal_tb
            // 
            this.h_scal_tb.Location = new System.Drawing.Point(98, 73);
            this.h_scal_tb.Name = "h_scal_tb";
            this.h_scal_tb.Size = new System.Drawing.Size(100, 20);
            this.h_scal_tb.TabIndex = 4;
            this.h_scal_tb.Validating += new System.ComponentModel.CancelEventHandler(this.h_scal_tb_Validating);
            // 
            // h_pat_cb
            // 
            this.h_pat_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.h_pat_cb.Location = new System.Drawing.Point(98, 20);
            this.h_pat_cb.Name = "h_pat_cb";
            this.h_pat_cb.Size = new System.Drawing.Size(100, 21);
            this.h_pat_cb.TabIndex = 5;
            this.h_pat_cb.SelectedIndexChanged += new System.EventHandler(this.h_pat_cb_SelectedIndexChanged);
            // 
            // h_bez_lbl
            // 
            this.h_bez_lbl.AutoSize = true;
            this.h_bez_lbl.Location = new System.Drawing.Point(204, 23);
            this.h_bez_lbl.Name = "h_bez_lbl";
            this.h_bez_lbl.Size = new System.Drawing.Size(28, 13);
            this.h_bez_lbl.TabIndex = 6;
            this.h_bez_lbl.Text = "XXX";
            // 
            // mat_bez_lbl
            // 
            this.mat_bez_lbl.Location = new System.Drawing.Point(11, 12);
            this.mat_bez_lbl.Name = "mat_bez_lbl";
            this.mat_bez_lbl.Size = new System.Drawing.Size(353, 28);
            this.mat_bez_lbl.TabIndex = 4;
            // 
            // AthMatHatchDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 281);
            this.Controls.Add(this.mat_bez_lbl);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AthMatHatchDlg";
            this.Text = "Schraffur";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.mat_bez_lbl, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_pb)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.Label lbl4;
        private System.Windows.Forms.Label lbl5;
        private SolriNia.Controls.cplTextBox h_rot_tb;
        private SolriNia.Controls.cplTextBox h_scal_tb;
        private System.Windows.Forms.ComboBox h_pat_cb;
        private System.Windows.Forms.Label h_bez_lbl;
        private SolriNia.Controls.CplDisplayImage img_pb;
        private SolriNia.Controls.CplMatLongLabel mat_bez_lbl;
    }
}
