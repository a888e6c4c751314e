namespace SolriNia.Dialoge
{
    partial class ObjLibTopDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjLibTopDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.changeLbl = new System.Windows.Forms.RichTextBox();
            this.createLbl = new System.Windows.Forms.RichTextBox();
            this.refLbl = new SolriNia.Controls.CplScrollLabel();
            this.topsLv = new System.Windows.Forms.ListView();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(276, 381);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.label1);
            this.gb1.Controls.Add(this.changeLbl);
            this.gb1.Controls.Add(this.createLbl);
            this.gb1.Controls.Add(this.refLbl);
            this.gb1.Controls.Add(this.topsLv);
            this.gb1.Location = new System.Drawing.Point(12, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(495, 363);
            this.gb1.TabIndex = 0;
            this.gb1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "referenziert von";
            // 
            // changeLbl
            // 
            this.changeLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.changeLbl.Location = new System.Drawing.Point(33, 68);
            this.changeLbl.Name = "changeLbl";
            this.changeLbl.ReadOnly = true;
            this.changeLbl.Size = new System.Drawing.Size(357, 25);
            this.changeLbl.TabIndex = 6;
            this.changeLbl.Text = "change";
            // 
            // createLbl
            // 
            this.createLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.createLbl.Location = new System.Drawing.Point(33, 43);
            this.createLbl.Name = "createLbl";
            this.createLbl.ReadOnly = true;
            this.createLbl.Size = new System.Drawing.Size(357, 25);
            this.createLbl.TabIndex = 5;
            this.createLbl.Text = "create";
            // 
            // refLbl
            // 
            this.refLbl.BackColor = System.Drawing.SystemColors.Control;
            this.refLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.refLbl.Location = new System.Drawing.Point(17, 16);
            this.refLbl.Name = "refLbl";
            this.refLbl.ReadOnly = true;
            this.refLbl.Size = new System.Drawing.Size(472, 13);
            this.refLbl.TabIndex = 0;
            this.refLbl.Text = "ref";
            // 
            // topsLv
            // 
            this.topsLv.FullRowSelect = true;
            this.topsLv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.topsLv.Location = new System.Drawing.Point(6, 120);
            this.topsLv.Name = "topsLv";
            this.topsLv.Size = new System.Drawing.Size(483, 233);
            this.topsLv.TabIndex = 3;
            this.topsLv.UseCompatibleStateImageBehavior = false;
            this.topsLv.View = System.Windows.Forms.View.Details;
            this.topsLv.SelectedIndexChanged += new System.EventHandler(this.topsLv_SelectedIndexChanged);
            // 
            // ObjLibTopDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 413);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjLibTopDlg";
            this.Text = "Bauteile";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gb1;
        private Controls.CplScrollLabel refLbl;
        private System.Windows.Forms.ListView topsLv;
        private System.Windows.Forms.RichTextBox createLbl;
        private System.Windows.Forms.RichTextBox changeLbl;
        private System.Windows.Forms.Label label1;
    }
}
