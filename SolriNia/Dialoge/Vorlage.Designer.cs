namespace SolriNia.Dialoge
{
    using CplForm = SolriNia.Basics.CplForm;
    partial class Vorlage : CplForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Controls.CplDisplayImage cplDisplayImage1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Vorlage));
            this.cplDisplayImage1 = new SolriNia.Controls.CplDisplayImage();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cplDisplayImage1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(407, 456);
            this.panel4.TabIndex = 0;
            // 
            // cplDisplayImage1
            // 
            this.cplDisplayImage1.BackColor = System.Drawing.SystemColors.Control;
            this.cplDisplayImage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.cplDisplayImage1.Location = new System.Drawing.Point(19, 15);
            this.cplDisplayImage1.Name = "cplDisplayImage1";
            this.cplDisplayImage1.Size = new System.Drawing.Size(334, 329);
            this.cplDisplayImage1.TabIndex = 1;
            this.cplDisplayImage1.TabStop = false;
            // 
            // Vorlage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 488);
            this.Controls.Add(this.cplDisplayImage1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Vorlage";
            this.Text = "Form1";
            this.Controls.SetChildIndex(this.cplDisplayImage1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cplDisplayImage1)).EndInit();
            this.ResumeLayout(false);

        }

        

        #endregion
    }
}
